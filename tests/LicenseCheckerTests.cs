/*
 * Tests LicenseChecker against its licence subkey of Registry.LocalMachine, starting every test
 * with that subkey removed. The tests cover the trial count from a stored first-run time, the
 * twelve-character machine code, storing and marking activation, and the key checks.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using Xunit;

public class LicenseCheckerTests {
    static readonly string firstRun = StringResources.LookupString (-345310982) ;

    public LicenseCheckerTests() {
        // xUnit makes a new instance for each test, so this runs before every test; false stops it
        // throwing when the subkey is absent.
        Registry.LocalMachine.DeleteSubKeyTree (a.ai, false) ;
    }

    static void SetFirstRun(object value) {
        Registry.LocalMachine.CreateSubKey (a.ai).SetValue (firstRun, value) ;
    }

    [Fact]
    public void TrialCountsFromTheFirstRun() {
        // With no stored value the first call gives the full 14 days and writes a first-run value,
        // checked next.
        Assert.Equal (14, LicenseChecker.GetTrialDaysLeft ()) ;
        Assert.NotNull (Registry.LocalMachine.OpenSubKey (a.ai).GetValue (firstRun)) ;
        // Half a day ago still gives 14 while 14.2 days ago gives 0, and an unreadable value also
        // gives 0.
        SetFirstRun (DateTime.Now.AddDays (-0.5).ToFileTime ()) ;
        Assert.Equal (14, LicenseChecker.GetTrialDaysLeft ()) ;
        SetFirstRun (DateTime.Now.AddDays (-14.2).ToFileTime ()) ;
        Assert.Equal (0, LicenseChecker.GetTrialDaysLeft ()) ;
        SetFirstRun ("not a date") ;
        Assert.Equal (0, LicenseChecker.GetTrialDaysLeft ()) ;
    }

    [Fact]
    public void MachineCodeIsTwelveCharsOfItsAlphabet() {
        string code = LicenseChecker.BuildActivationCode () ;
        Assert.Equal (12, code.Length) ;
        Assert.True (code.All (c => StringResources.LookupString (-345311072).IndexOf (c) >= 0)) ;
        // The code must be the same on a second call.
        Assert.Equal (code, LicenseChecker.BuildActivationCode ()) ;
    }

    [Fact]
    public void ActivationIsStoredAndChecked() {
        Assert.False (LicenseChecker.IsActivated ()) ;
        Assert.Equal (string.Empty, LicenseChecker.GetStoredCode ()) ;
        string code = LicenseChecker.BuildActivationCode () ;
        // A wrong key still stores the machine code but leaves the machine unactivated until
        // MarkActivated is called.
        LicenseChecker.StoreActivation (code, "WRONGKEY") ;
        Assert.Equal (code, LicenseChecker.GetStoredCode ()) ;
        Assert.False (LicenseChecker.IsActivated ()) ;
        LicenseChecker.MarkActivated () ;
        Assert.True (LicenseChecker.IsActivated ()) ;
    }

    [Fact]
    public void KeyChecksUseTheirOwnOffsets() {
        string key = LicenseChecker.DeriveCodeC ("MACHINE12345") ;
        Assert.True (LicenseChecker.MatchCodeC ("MACHINE12345", key)) ;
        // Matching ignores letter case, and a key made for the C check fails the A and B checks.
        Assert.True (LicenseChecker.MatchCodeC ("MACHINE12345", key.ToLower ())) ;
        Assert.False (LicenseChecker.MatchCodeA ("MACHINE12345", key)) ;
        Assert.False (LicenseChecker.MatchCodeB ("MACHINE12345", key)) ;
    }

    [Fact]
    public void InputIsRepeatedOrCutToTwelve() {
        // Shorter input is repeated and longer input cut to twelve characters, so both give the
        // key for ABCDEABCDEAB.
        Assert.Equal (LicenseChecker.DeriveCodeC ("ABCDEABCDEAB"), LicenseChecker.DeriveCodeC ("ABCDE")) ;
        Assert.Equal (LicenseChecker.DeriveCodeC ("ABCDEABCDEAB"), LicenseChecker.DeriveCodeC ("ABCDEABCDEABXYZ")) ;
    }
}
