using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Excel's _Application interface, embedded like Workbooks and _Workbook: only the members
    /// that CExcelLib calls, matched to Excel by GUID and DispId.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    public interface Application
    {
        [DispId(392)]
        string Version { get; }

        [DispId(302)]
        void Quit();

        [DispId(558)]
        bool Visible { get; set; }

        [DispId(572)]
        Workbooks Workbooks { get; }
    }
}
