// Written from their callers because no file of the tree held them: the Excel automation types that
// 053_WiringSystemPresentor/src/Microsoft/Office/Interop/Excel/DefinedNameRanges.cs (Workbooks,
// Shapes) and the Excel savers of this assembly (ExcelWriteUtil, CommonExclusivePrtExcelSaver,
// CommonExclusiveSubDrawingInfoExcelSaver, MBomAlternative.ExcelSaver, CostRateSettingPanel,
// CostReportPanel, CommonForAS) name but that the embedded interop types of the tree lack.
// Like Borders, Font and Range there, they are embedded (NoPIA) views holding only the members the
// program calls; they are dispatch interfaces (InterfaceType 2), so each call reaches Excel through
// IDispatch by the DispId of the Excel type library, and the GUIDs are those of the Excel type
// library. new Application() starts Excel through its class id (CoClass ApplicationClass).
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(2), Guid("000208D5-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Application
    {
        [DispId(0x23c)]
        Workbooks Workbooks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x134)]
        Workbook ActiveWorkbook { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x22e)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x157)]
        bool DisplayAlerts { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Quit();
    }

    /// <summary>
    /// The Excel application object; new Application() creates the COM class Excel.Application.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass)), TypeIdentifier]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// The COM class Excel.Application (CLSID 00024500-0000-0000-C000-000000000046).
    /// </summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }

    [ComImport, InterfaceType(2), Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbook
    {
        [DispId(0x1ee)]
        Sheets Worksheets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x1e5)]
        Sheets Sheets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x785), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveAs([In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FileFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In, Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local);

        [DispId(0x115), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
    }

    [ComImport, InterfaceType(2), Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Worksheet
    {
        [DispId(0x6e)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0xee)]
        Range Cells { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0xf1)]
        Range Columns { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x561)]
        Shapes Shapes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0xc5), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Range get_Range([In, MarshalAs(UnmanagedType.Struct)] object Cell1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Cell2);

        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Delete();
    }

    /// <summary>
    /// The values of a range as the Excel savers write them (CommonExclusivePrtExcelSaver): Value2
    /// takes a value or an array the size of the range, without currency or date conversion.
    /// </summary>
    public partial interface Range
    {
        [DispId(0x56c)]
        object Value2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }

    /// <summary>
    /// A shape on a sheet, as Shapes gives it out; the program calls none of its members.
    /// </summary>
    [ComImport, InterfaceType(2), Guid("0002443B-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Shape
    {
    }

    [TypeIdentifier, Guid("00020813-0000-0000-c000-000000000046")]
    public enum XlFileFormat
    {
        xlWorkbookNormal = -4143,
        xlExcel8 = 56,
        xlOpenXMLWorkbook = 51
    }

    [TypeIdentifier, Guid("00020813-0000-0000-c000-000000000046")]
    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3,
        xlNoChange = 1,
        xlShared = 2
    }

    [TypeIdentifier, Guid("00020813-0000-0000-c000-000000000046")]
    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlDash = -4115,
        xlDashDot = 4,
        xlDashDotDot = 5,
        xlDot = -4118,
        xlDouble = -4119,
        xlLineStyleNone = -4142,
        xlSlantDashDot = 13
    }

    [TypeIdentifier, Guid("00020813-0000-0000-c000-000000000046")]
    public enum XlOrientation
    {
        xlDownward = -4170,
        xlHorizontal = -4128,
        xlUpward = -4171,
        xlVertical = -4166
    }
}
