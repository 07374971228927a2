/*
 * Builds this machine's activation code and stores a key given as the first argument. It then
 * exits with status 1 and prints the code when the machine is not activated and no trial days
 * remain. Otherwise it shows the codes and licence state in a grid.
 */
using System;
using System.Windows.Forms;

static class Program {
    [STAThread]
    static int Main(string[] args) {
        string code = LicenseChecker.BuildActivationCode () ;
        if (args.Length > 0) {
            LicenseChecker.StoreActivation (code, args [0]) ;
        }
        // The key is stored before the activation state is read.
        bool activated = LicenseChecker.IsActivated () ;
        int daysLeft = LicenseChecker.GetTrialDaysLeft () ;
        if (!activated && daysLeft == 0) {
            Console.WriteLine ("The trial has ended. Send this machine code for a key: " + code) ;
            return 1 ;
        }
        GridWithScrollBar grid = new GridWithScrollBar () ;
        grid.Dock = DockStyle.Fill ;
        grid.Columns.Add ("name", "Name") ;
        grid.Columns.Add ("value", "Value") ;
        grid.Rows.Add ("Machine code", code) ;
        grid.Rows.Add ("Stored code", LicenseChecker.GetStoredCode ()) ;
        grid.Rows.Add ("Activated", activated) ;
        grid.Rows.Add ("Trial days left", daysLeft) ;
        Form form = new Form () ;
        form.Controls.Add (grid) ;
        Application.Run (form) ;
        return 0 ;
    }
}
