using System;
using System.IO;
using System.Net.NetworkInformation;

/// <summary>
/// Identifiers of this machine; each gives empty when it cannot be read.
/// </summary>
internal static class j {
    // The physical address of the first network adapter that has one.
    internal static string hx() {
        try {
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces ()) {
                string s = n.GetPhysicalAddress ().ToString () ;
                if (s.Trim ('0').Length != 0) {
                    return s ;
                }
            }
        } catch (Exception ) {
        }
        return string.Empty ;
    }

    internal static string hw() {
        try {
            return Environment.MachineName ;
        } catch (Exception ) {
            return string.Empty ;
        }
    }

    // The DNS domain of this machine.
    internal static string hv() {
        try {
            return IPGlobalProperties.GetIPGlobalProperties ().DomainName ;
        } catch (Exception ) {
            return string.Empty ;
        }
    }

    // The size of the first fixed drive.
    internal static string hy() {
        try {
            foreach (DriveInfo d in DriveInfo.GetDrives ()) {
                if (d.DriveType == DriveType.Fixed && d.IsReady) {
                    return d.TotalSize.ToString () ;
                }
            }
        } catch (Exception ) {
        }
        return string.Empty ;
    }
}
