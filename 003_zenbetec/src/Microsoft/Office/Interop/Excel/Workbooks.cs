/*
 * Declares the part of Excel's Workbooks COM interface that is used here, with Add as its only
 * method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("_Default")]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// LCIDConversion(1) makes the marshaller insert the locale id as the second native
        /// argument, right after Template.
        /// </summary>
        [LCIDConversion(1)]
        [DispId(181)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([Optional][MarshalAs(UnmanagedType.Struct)][In] object Template);
    }
}
