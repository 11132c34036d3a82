/*
 * Drives Excel through COM interop: one member reads the installed version, the other creates an
 * empty workbook file. Each call starts its own Excel instance from a fixed class id and quits it
 * when done.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop;

namespace zenbetec {
  public static class CExcelLib {
    public static string Version {
      get {
        // Starts Excel only to read its version string, then quits; every read of this property
        // repeats that.
        Application xlApp = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
        string ver = xlApp.Version;
        xlApp.Quit();
        return ver;
      }
    }

    public static string CreateFile(string filename) {
      // Returns filename on success and an empty string on any exception.
      try {
        Application xlApp = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
        xlApp.Visible = false;
        Workbook xlBook = xlApp.Workbooks.Add(Missing.Value);
        // Default values are passed everywhere except the access mode. The cast before Close
        // selects the Close method, since Workbook also exposes an event named Close.
        xlBook.SaveAs(filename, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
          XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
        ((_Workbook)xlBook).Close(Missing.Value, Missing.Value, Missing.Value);
        xlApp.Quit();
        return filename;
      }
      catch {
        return "";
      }
    }
  }
}
