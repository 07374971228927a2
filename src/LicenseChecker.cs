/*
 * Tracks a trial period and an activation state in one registry subkey of HKEY_LOCAL_MACHINE, and
 * derives 12-character codes from input text. The three Derive methods and BuildActivationCode
 * share one scheme: fit the input to 12 characters, then use a running character sum to pick each
 * output character from an alphabet. The Match methods and IsActivated compare a derived code with
 * a supplied one, ignoring case. StoreActivation and MarkActivated write the values that
 * IsActivated and GetStoredCode read back. Registry failures are caught, and the readers then
 * return false, zero or an empty string.
 */
using System;
using Microsoft.Win32;

public sealed class LicenseChecker {
    public LicenseChecker() {
         
    }

    /// <summary>
    /// Output alphabet shared by the three Derive methods.
    /// </summary>
    static string codeAlphabet = StringResources.LookupString(-345311081) ;
    static int codeLength = 12 ;

    /// <summary>
    /// Uses offset 8. DeriveCodeA and DeriveCodeC differ from this method only in their offsets, 9
    /// and 11.
    /// </summary>
    static string DeriveCodeB(string input) {
        // A 12-character input is used as is and a longer one keeps its first 12 characters. A
        // shorter input repeats cyclically, so "ABCDE" becomes "ABCDEABCDEAB".
        string padded = string.Empty ;
        if (input.Length == 12) {
            padded = input ;
        }
        else if (input.Length > 12) {
            padded = input.Remove (12) ;
        }
        else {
            int pos = 0 ;
            while (padded.Length != 12) {
                padded += input [pos] ;
                pos++ ;
                if (pos == input.Length) {
                    pos = 0 ;
                }
            }
        }
        string result = string.Empty ;
        int index = 0 ;
        // The index is a running sum, so each output character depends on every earlier one. With
        // 'A' (65) first, the index becomes 73 and is then reduced below the alphabet length by
        // repeated subtraction.
        for (int i = 0 ; i < codeLength ; i++) {
            index += padded [i] + 8 ;
            while (index >= codeAlphabet.Length) {
                index -= codeAlphabet.Length ;
            }
            result += codeAlphabet [index] ;
        }
        return result ;
    }
    /// <summary>
    /// IsActivated and MatchCodeA depend on offset 9, so changing it makes existing stored code
    /// pairs fail to match.
    /// </summary>
    static string DeriveCodeA(string input) {
        string padded = string.Empty ;
        if (input.Length == 12) {
            padded = input ;
        }
        else if (input.Length > 12) {
            padded = input.Remove (12) ;
        }
        else {
            int pos = 0 ;
            while (padded.Length != 12) {
                padded += input [pos] ;
                pos++ ;
                if (pos == input.Length) {
                    pos = 0 ;
                }
            }
        }
        string result = string.Empty ;
        int index = 0 ;
        for (int i = 0 ; i < codeLength ; i++) {
            index += padded [i] + 9 ;
            while (index >= codeAlphabet.Length) {
                index -= codeAlphabet.Length ;
            }
            result += codeAlphabet [index] ;
        }
        return result ;
    }

    public static string DeriveCodeC(string input) {
        string padded = string.Empty ;
        if (input.Length == 12) {
            padded = input ;
        }
        else if (input.Length > 12) {
            padded = input.Remove (12) ;
        }
        else {
            int pos = 0 ;
            while (padded.Length != 12) {
                padded += input [pos] ;
                pos++ ;
                if (pos == input.Length) {
                    pos = 0 ;
                }
            }
        }
        string result = string.Empty ;
        int index = 0 ;
        for (int i = 0 ; i < codeLength ; i++) {
            index += padded [i] + 11 ;
            while (index >= codeAlphabet.Length) {
                index -= codeAlphabet.Length ;
            }
            result += codeAlphabet [index] ;
        }
        return result ;
    }

    /// <summary>
    /// The first call stores the current time as a file time and returns 14. Later calls return 15
    /// minus the elapsed days rounded up, floored at 0. For example, 0.3 days gives 14 and 3.2 days
    /// gives 11.
    /// </summary>
    public static int GetTrialDaysLeft() {

        int daysleft ;
        try {

            RegistryKey r = Registry.LocalMachine ;
            // CreateSubKey opens the subkey or creates it, so the first-run path also works when
            // the subkey is absent.
            RegistryKey r1 = r.CreateSubKey (a.ai) ;

            if (r1.GetValue (StringResources.LookupString(-345310982)) == null) {

                r1.SetValue (StringResources.LookupString(-345310982), System.DateTime.Now.ToFileTime ()) ;
                daysleft = 14 ;
            }
            else {

                long x = long.Parse (r1.GetValue (StringResources.LookupString(-345310982)).ToString ()) ;

                DateTime Date1 = DateTime.FromFileTime (x) ;
                TimeSpan t = DateTime.Now - Date1 ;
                double NrOfDays = Math.Ceiling (t.TotalDays) ;
                double DaysLeft = 15 - NrOfDays ;

                if (DaysLeft <= 0) {

                    daysleft = 0 ;
                }
                else {

                    daysleft = (int)DaysLeft ;
                }
            }

        }
        catch (Exception ) {

            // Any failure, such as a stored value that cannot be parsed, is reported as no days
            // left.
            return 0 ;
        }

        return daysleft ;
    }

    /// <summary>
    /// Activation holds if the permanent flag value exists, whatever its content, or if DeriveCodeA
    /// of the stored code equals the stored answer, ignoring case.
    /// </summary>
    public static bool IsActivated() {
        try {
            RegistryKey r = Registry.LocalMachine ;
            RegistryKey r1 = r.OpenSubKey (a.ai) ;

            // OpenSubKey returns null when the subkey is absent, which is read as not activated.
            if (r1 == null) {
                return false ;
            }

            //Permanent key
            if (r1.GetValue (StringResources.LookupString(-345311006)) != null) {

                return true ;
            }

            // If either value is missing, ToString throws on null, and the catch turns that into
            // false.
            string s = r1.GetValue (StringResources.LookupString(-345310998)).ToString () ;
            string s1 = r1.GetValue (StringResources.LookupString(-345311013)).ToString ().ToUpper () ;

            return DeriveCodeA (s).ToUpper () == s1.ToUpper () ;

        }
        catch (Exception ) {
            return false ;
        }
    }

    /// <summary>
    /// Each Match method upper-cases both sides, so the comparison ignores case.
    /// </summary>
    public static bool MatchCodeA(string s, string s1) {
        return DeriveCodeA (s).ToUpper () == s1.ToUpper () ;
    }

    public static bool MatchCodeB(string s, string s1) {
        if (DeriveCodeB (s).ToUpper () == s1.ToUpper ()) {
            return true ;
        }
        return false ;
    }

    public static bool MatchCodeC(string s, string s1) {
        return DeriveCodeC (s).ToUpper () == s1.ToUpper () ;
    }


    /// <summary>
    /// Returns an empty string when the subkey is missing, or when the value is missing and reading
    /// it throws.
    /// </summary>
    public static string GetStoredCode() {
        string s = string.Empty ;
        try {
            RegistryKey r = Registry.LocalMachine ;
            RegistryKey r1 = r.OpenSubKey (a.ai) ;

            if (r1 == null) {
                 
                s = string.Empty ;
            } else {

                s = r1.GetValue (StringResources.LookupString(-345310998)).ToString () ;
            }
        } catch (Exception ) {
            s = string.Empty ;
        }

        return s ;
    }

    /// <summary>
    /// Writes the code and its answer under the names IsActivated reads. Any exception, for example
    /// from lacking write access to HKEY_LOCAL_MACHINE, is ignored without notice.
    /// </summary>
    public static void StoreActivation(String s, String s1) {
        try {
            RegistryKey r = Registry.LocalMachine ;
            RegistryKey r1 = r.CreateSubKey (a.ai) ;
            r1.SetValue (StringResources.LookupString(-345310998), s) ;
            r1.SetValue (StringResources.LookupString(-345311013), s1) ;
            

        } catch (Exception ) {
             
        }
    }

    /// <summary>
    /// Sets the flag that IsActivated checks first, so activation then no longer depends on the
    /// stored code pair.
    /// </summary>
    public static void MarkActivated() {
        try {

            RegistryKey r = Registry.LocalMachine ;
            RegistryKey r1 = r.CreateSubKey (a.ai) ;

            r1.SetValue (StringResources.LookupString(-345311006), true) ;

        } catch (Exception ) {
             
        }
    }

    /// <summary>
    /// The seed is the first non-empty result of four j calls, tried in order, with a looked-up
    /// string as the last fallback.
    /// </summary>
    public static string BuildActivationCode() {
        string s = j.hx() ;
        if (s.Length == 0) {
            s = j.hw() ;
        }
        if (s.Length == 0) {
            s = j.hv() ;
        }
        if (s.Length == 0) {
            s = j.hy() ;
        }
        if (s.Length == 0) {
            s = StringResources.LookupString(-345311035) ;
        }

        // Uses a separately looked-up alphabet rather than codeAlphabet.
        string alphabet = StringResources.LookupString(-345311072) ;
        int length = 12 ;
        string padded = string.Empty ;
        if (s.Length == 12) {
            padded = s ;
        }
        else if (s.Length > 12) {
            padded = s.Remove (12) ;
        }
        else {
            int pos = 0 ;
            while (padded.Length != 12) {
                // Unlike the Derive methods, padding shifts each repeated character by 12, so "AB"
                // pads to "MNMNMNMNMNMN". Seeds of 12 or more characters are not shifted.
                padded += (char)(s [pos] + 12) ;
                pos++ ;
                if (pos == s.Length) {
                    pos = 0 ;
                }
            }
        }
        string result = string.Empty ;
        int index = 0 ;
        for (int i = 0 ; i < length ; i++) {
            // No offset is added here, so the running sum alone selects each character.
            index += padded [i] ;
            while (index >= alphabet.Length) {
                index -= alphabet.Length ;
            }
            result += alphabet [index] ;
        }
        return result ;
    }
}
