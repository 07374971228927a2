/*
 * Keeps the vertical scroll bar shown: each time it becomes hidden, it is moved to the client
 * area's right edge and shown again.
 */
using System.Windows.Forms;
using System.Drawing;
public sealed class GridWithScrollBar : DataGridView {
    public GridWithScrollBar() {
        VerticalScrollBar.Visible = true;
        VerticalScrollBar.VisibleChanged += new System.EventHandler(OnVerticalScrollBarVisibleChanged);
    }
    private void OnVerticalScrollBarVisibleChanged(object sender, System.EventArgs e) {
        try {
            if (!VerticalScrollBar.Visible) {
                int width = VerticalScrollBar.Width;
                VerticalScrollBar.Location = new System.Drawing.Point(this.ClientRectangle.Width - width, 24);
                // Height is the client height less the horizontal bar's height and 8 more pixels.
                VerticalScrollBar.Size = new System.Drawing.Size(width, this.ClientRectangle.Height - 1 - HorizontalScrollBar.Height - 7);
                VerticalScrollBar.Show();
            }
        } catch {
        }
    }
}
