/*
 * Declares the two Excel workbook COM methods used here, Close and SaveAs, matched by GUID and
 * called by dispatch id, with nearly every argument passed as an optional variant.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [TypeIdentifier]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    public interface _Workbook
    {
        /// <summary>
        /// LCIDConversion(3) passes the locale id after the three Close arguments; an optional
        /// object argument left out is sent as a missing value.
        /// </summary>
        [DispId(277)]
        [LCIDConversion(3)]
        void Close([MarshalAs(UnmanagedType.Struct)][In][Optional] object SaveChanges, [Optional][MarshalAs(UnmanagedType.Struct)][In] object Filename, [MarshalAs(UnmanagedType.Struct)][In][Optional] object RouteWorkbook);

        /// <summary>
        /// LCIDConversion(12) passes the locale id after all twelve SaveAs arguments; only
        /// AccessMode is an enum rather than a variant, and it defaults to xlNoChange.
        /// </summary>
        [LCIDConversion(12)]
        [DispId(1925)]
        void SaveAs([Optional][MarshalAs(UnmanagedType.Struct)][In] object Filename, [Optional][MarshalAs(UnmanagedType.Struct)][In] object FileFormat, [Optional][MarshalAs(UnmanagedType.Struct)][In] object Password, [MarshalAs(UnmanagedType.Struct)][In][Optional] object WriteResPassword, [MarshalAs(UnmanagedType.Struct)][Optional][In] object ReadOnlyRecommended, [In][Optional][MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In][Optional][DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [MarshalAs(UnmanagedType.Struct)][Optional][In] object ConflictResolution, [Optional][MarshalAs(UnmanagedType.Struct)][In] object AddToMru, [Optional][MarshalAs(UnmanagedType.Struct)][In] object TextCodepage, [MarshalAs(UnmanagedType.Struct)][Optional][In] object TextVisualLayout, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Local);
    }

}
