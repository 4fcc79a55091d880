// Written from their callers because no served package holds them: the Excel automation types
// that FrmECDTable (export of the ECD table) and SubHelper.Drawing (reading a sub list workbook)
// name. The Excel primary interop assembly (Microsoft.Office.Interop.Excel, which the original
// referenced with EmbedInteropTypes) is not served here, so, like the embedded interop types of
// WiringSystem.Presentor, these are embedded (NoPIA) views holding only the members the program
// calls. They are dispatch interfaces (InterfaceType 2): each call reaches Excel through IDispatch
// by the DispId of the Excel type library, and the GUIDs are those of the Excel type library.
// new Application() starts Excel through its class id, so these calls need Excel (COM) and fail
// where it is not installed.
namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(2), Guid("000208D5-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Application
    {
        [DispId(0x23c)]
        Workbooks Workbooks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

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

    [ComImport, InterfaceType(2), Guid("000208DB-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbooks
    {
        [DispId(0xb5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Template);

        [DispId(0x783), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename);
    }

    [ComImport, InterfaceType(2), Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbook
    {
        [DispId(0x1e5)]
        Sheets Sheets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x785), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveAs([In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FileFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In, Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local);
    }

    /// <summary>
    /// The sheets of a workbook; the default member takes a name or a position starting at 1.
    /// </summary>
    [ComImport, InterfaceType(2), Guid("000208D7-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Sheets
    {
        [IndexerName("_Default"), DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    [ComImport, InterfaceType(2), Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Worksheet
    {
        [DispId(0xee)]
        Range Cells { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// A range of cells; the default member takes a row and a column offset starting at 1.
    /// </summary>
    [ComImport, InterfaceType(2), Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Range
    {
        [IndexerName("_Default"), DispId(0)]
        object this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, Optional, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// The cell value (DispId 6 with its optional data type argument left out).
        /// </summary>
        [DispId(6)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }

    [TypeIdentifier, Guid("00020813-0000-0000-c000-000000000046")]
    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3,
        xlNoChange = 1,
        xlShared = 2
    }
}
