using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The workbook that Workbooks.Add returns. It carries the GUID of _Workbook, whose members it
    /// exposes.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    public interface Workbook : _Workbook
    {
    }
}
