/*
 * Local COM declarations for a small part of the Excel object model. Code can reach Workbooks
 * through _Application, open a workbook, and walk its Sheets. On a _Worksheet it can set PageSetup
 * and read Rows.Count. It can then save or export the workbook as PDF or XPS and quit Excel.
 * TypeIdentifier marks each type as equivalent to the Excel type with the same GUID or name.
 * Because of this, objects Excel returns can be cast to these interfaces without a separate
 * interop assembly.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so every call goes through
    /// IDispatch using the DispId on each member rather than vtable slots.
    /// </summary>
    [ComImport, Guid("000208b4-0000-0000-C000-000000000046"), InterfaceType((short) 2), TypeIdentifier]
    public interface PageSetup
    {
        /// <summary>
        /// This is declared as object and marshalled as a VARIANT so it can carry values of
        /// different types. FitToPagesWide and Zoom follow the same pattern.
        /// </summary>
        [DispId(0x3f5)]
        object FitToPagesTall { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f5)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f5)] set; }
        [DispId(0x3f6)]
        object FitToPagesWide { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f6)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f6)] set; }
        /// <summary>
        /// The type is the local XlPageOrientation, whose explicit values are what Excel receives.
        /// </summary>
        [DispId(0x86)]
        XlPageOrientation Orientation { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x86)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x86)] set; }
        [DispId(0x297)]
        object Zoom { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x297)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x297)] set; }
    }

    /// <summary>
    /// This is a dispatch-only view of an Excel range that exposes just Count. For example,
    /// _Worksheet.Rows.Count gives the number of rows in a sheet.
    /// </summary>
    [DefaultMember("_Default"), ComImport, Guid("00020846-0000-0000-C000-000000000046"), InterfaceType((short) 2), TypeIdentifier]
    public interface Range
    {
        [DispId(0x76)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x76)] get; }
    }

    /// <summary>
    /// This is declared without InterfaceType, so it uses the default dual interface. The only
    /// member it adds is enumeration.
    /// </summary>
    [DefaultMember("_Default"), ComImport, TypeIdentifier, Guid("000208D7-0000-0000-C000-000000000046")]
    public interface Sheets : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler turns Excel's
        /// IEnumVARIANT into a .NET IEnumerator, which lets foreach run over the sheets. The new
        /// keyword hides IEnumerable.GetEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Here TypeIdentifier takes a scope GUID and a full type name, and equivalence matches on
    /// both. Renaming the enum or changing that string breaks the match.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlFixedFormatQuality")]
    public enum XlFixedFormatQuality
    {
        /// <summary>
        /// The values are explicit, so reordering members does not change the numbers sent to
        /// Excel.
        /// </summary>
        xlQualityMinimum = 1,
        xlQualityStandard = 0
    }

    /// <summary>
    /// There are no explicit values, so xlTypePDF is 0 and xlTypeXPS is 1. Reordering these members
    /// would swap the formats Excel receives.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlFixedFormatType")]
    public enum XlFixedFormatType
    {
        xlTypePDF,
        xlTypeXPS
    }

    /// <summary>
    /// The member order differs from the numbers. Only the explicit values matter: xlPortrait is
    /// sent as 1.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPageOrientation")]
    public enum XlPageOrientation
    {
        xlLandscape = 2,
        xlPortrait = 1
    }

    /// <summary>
    /// Entry point to a running Excel instance. It exposes Workbooks, a version string, switches
    /// for alerts and screen redraw, and Quit.
    /// </summary>
    [TypeIdentifier, Guid("000208D5-0000-0000-C000-000000000046"), DefaultMember("_Default"), ComImport]
    public interface _Application
    {
        [DispId(0x23c)]
        Workbooks Workbooks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23c)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId 0 is the standard DISPID_VALUE, which makes _Default the member named in
        /// DefaultMember.
        /// </summary>
        [DispId(0)]
        string _Default { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// LCIDConversion(0) tells the runtime to insert a locale ID as the first unmanaged
        /// argument. The same applies to ScreenUpdating and Version.
        /// </summary>
        [DispId(0x157)]
        bool DisplayAlerts { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x157), LCIDConversion(0)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), LCIDConversion(0), DispId(0x157)] set; }
        /// <summary>
        /// Ends the Excel process behind this object. Workbooks still open at that point are not
        /// closed by any code shown here.
        /// </summary>
        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Quit();
        [DispId(0x17e)]
        bool ScreenUpdating { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17e), LCIDConversion(0)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), LCIDConversion(0), DispId(0x17e)] set; }
        [DispId(0x188)]
        string Version { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x188), LCIDConversion(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Workbook operations. Most parameters are optional VARIANTs, so callers can leave them out.
    /// </summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Workbook
    {
        /// <summary>
        /// LCIDConversion(3) puts the locale ID after the three declared parameters, as the fourth
        /// unmanaged argument.
        /// </summary>
        [LCIDConversion(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x115)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, MarshalAs(UnmanagedType.Struct), Optional] object Filename, [MarshalAs(UnmanagedType.Struct), In, Optional] object RouteWorkbook);
        /// <summary>
        /// Here the locale ID follows the single Filename argument. This writes a copy while the
        /// open workbook stays as it is.
        /// </summary>
        [DispId(0xaf), LCIDConversion(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveCopyAs([In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename);
        [DispId(0x1e5)]
        Sheets Sheets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1e5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// There are twelve declared parameters and LCIDConversion(12) appends the locale ID after
        /// them. AccessMode is the only one typed as an enum with a default, xlNoChange, rather
        /// than a VARIANT.
        /// </summary>
        [LCIDConversion(12), DispId(0x785), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveAs([Optional, In, MarshalAs(UnmanagedType.Struct)] object Filename, [MarshalAs(UnmanagedType.Struct), Optional, In] object FileFormat, [MarshalAs(UnmanagedType.Struct), Optional, In] object Password, [MarshalAs(UnmanagedType.Struct), Optional, In] object WriteResPassword, [MarshalAs(UnmanagedType.Struct), In, Optional] object ReadOnlyRecommended, [In, MarshalAs(UnmanagedType.Struct), Optional] object CreateBackup, [Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange), In] XlSaveAsAccessMode AccessMode, [MarshalAs(UnmanagedType.Struct), In, Optional] object ConflictResolution, [MarshalAs(UnmanagedType.Struct), Optional, In] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [Optional, MarshalAs(UnmanagedType.Struct), In] object TextVisualLayout, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local);
        /// <summary>
        /// Only Type is required. Quality takes an XlFixedFormatQuality value boxed in object, and
        /// From and To limit the exported page range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9bd)]
        void ExportAsFixedFormat([In] XlFixedFormatType Type, [MarshalAs(UnmanagedType.Struct), In, Optional] object Filename, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Quality, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IncludeDocProperties, [Optional, In, MarshalAs(UnmanagedType.Struct)] object IgnorePrintAreas, [MarshalAs(UnmanagedType.Struct), Optional, In] object From, [Optional, In, MarshalAs(UnmanagedType.Struct)] object To, [Optional, In, MarshalAs(UnmanagedType.Struct)] object OpenAfterPublish, [Optional, In, MarshalAs(UnmanagedType.Struct)] object FixedFormatExtClassPtr);
    }

    /// <summary>
    /// Worksheet view limited to its page setup and its Rows range.
    /// </summary>
    [Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface _Worksheet
    {
        /// <summary>
        /// Returns the sheet's PageSetup. Orientation, fit-to-pages and zoom are then set on that
        /// object.
        /// </summary>
        [DispId(0x3e6)]
        PageSetup PageSetup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x102)]
        Range Rows { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Collection of open workbooks, reached through _Application.Workbooks.
    /// </summary>
    [Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default"), TypeIdentifier, ComImport]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Filename is the only required argument and is marshalled as a BSTR. With fifteen
        /// declared parameters, LCIDConversion(15) places the locale ID sixteenth.
        /// </summary>
        [LCIDConversion(15), DispId(0x783), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([MarshalAs(UnmanagedType.BStr), In] string Filename, [Optional, In, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [MarshalAs(UnmanagedType.Struct), Optional, In] object Format, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Password, [MarshalAs(UnmanagedType.Struct), Optional, In] object WriteResPassword, [MarshalAs(UnmanagedType.Struct), Optional, In] object IgnoreReadOnlyRecommended, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Origin, [MarshalAs(UnmanagedType.Struct), Optional, In] object Delimiter, [MarshalAs(UnmanagedType.Struct), Optional, In] object Editable, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Notify, [MarshalAs(UnmanagedType.Struct), Optional, In] object Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Local, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }
}
