/*
 * Checks that GridWithScrollBar keeps its vertical scroll bar shown: once the form is up, setting
 * the bar's Visible to false still reads back true.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class GridWithScrollBarTests {
    [Fact]
    public void HiddenVerticalBarIsShownAgain() {
        using (Form form = new Form ()) {
            GridWithScrollBar grid = new GridWithScrollBar () ;
            form.Controls.Add (grid) ;
            form.Show () ;
            VScrollBar bar = grid.Controls.OfType<VScrollBar> ().First () ;
            bar.Visible = false ;
            Assert.True (bar.Visible) ;
        }
    }
}
