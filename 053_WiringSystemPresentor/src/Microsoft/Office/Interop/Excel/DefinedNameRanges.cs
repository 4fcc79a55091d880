/*
 * Declares the parts of the Excel object model the program drives: workbook and sheet collections,
 * cell ranges with their fonts and borders, and pictures placed on a sheet. Each interface is
 * matched to Excel's own type by its Guid together with TypeIdentifier. Each member reaches Excel
 * through its DispId. Cell contents, sizes and similar values travel as VARIANTs typed object or
 * dynamic, so Excel checks their types only at run time. A caller starts from a Range and goes to
 * its cells, rows, Font or Borders.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With no InterfaceType attribute this interface is dual, unlike the IDispatch-only interfaces
    /// below.
    /// </summary>
    [ComImport, Guid("000208D7-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Sheets : IEnumerable
    {
        /// <summary>
        /// LCIDConversion(4) puts the caller's locale ID fifth in the unmanaged call, after Before,
        /// After, Count and Type. Omitted optional arguments are sent as missing VARIANTs. The new
        /// sheet comes back as IDispatch typed dynamic, so its members are bound at run time.
        /// </summary>
        [DispId(181), LCIDConversion(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        dynamic Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Before, [In, Optional, MarshalAs(UnmanagedType.Struct)] object After, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Count, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type);
        /// <summary>
        /// DispId 0 is Excel's default member. Both this method and the Item indexer below return a
        /// sheet for an Index that Excel accepts either as a 1-based position or as a sheet name.
        /// </summary>
        [DispId(0), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get__Default([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// DispId -4 is the standard enumerator ID. The custom marshaler wraps the IEnumVARIANT
        /// that Excel returns as an IEnumerator, which is what lets foreach run over the sheets.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Each read is a call into Excel, so Count reflects sheets added since the previous read.
        /// </summary>
        [DispId(0x76)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Index is marshaled as a VARIANT, so either an int or a string can be passed.
        /// </summary>
        [DispId(170)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType(2) is ComInterfaceType.InterfaceIsIDispatch, so every call goes through
    /// IDispatch::Invoke with the member's DispId. Only the DispIds, not the member order, must
    /// match Excel.
    /// </summary>
    [ComImport, InterfaceType(2), Guid("00020855-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Borders
    {
        /// <summary>
        /// Picks one edge or diagonal by an XlBordersIndex value, for example
        /// range.Borders[XlBordersIndex.xlEdgeBottom], whose Border then takes a Weight.
        /// </summary>
        [IndexerName("_Default"), DispId(0)]
        Border this[[In] XlBordersIndex Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

}

namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual, like Sheets, because no InterfaceType is given.
    /// </summary>
    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default"), TypeIdentifier]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// LCIDConversion(1) passes the locale ID right after Template. If Template is left out, a
        /// missing VARIANT is sent and Excel creates a new default workbook.
        /// </summary>
        [DispId(181), LCIDConversion(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Template);
        /// <summary>
        /// Filename is the only required argument and travels as a BSTR; the other fourteen are
        /// optional VARIANTs. LCIDConversion(15) places the locale ID after all fifteen managed
        /// parameters. Adding or removing a parameter here would shift the locale ID into the wrong
        /// slot.
        /// </summary>
        [DispId(1923), LCIDConversion(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [Optional, In, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Format, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Password, [Optional, In, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [Optional, In, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Origin, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Delimiter, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Editable, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Notify, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Converter, [Optional, In, MarshalAs(UnmanagedType.Struct)] object AddToMru, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Local, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }
}

namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(2), Guid("0002084D-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Font
    {
        /// <summary>
        /// Size is a VARIANT, so a value such as 11 or 14.5 can be assigned. Read across cells with
        /// different sizes, it returns DBNull instead of a number.
        /// </summary>
        [DispId(104)]
        object Size { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Takes a bool boxed as object, e.g. font.Bold = true.
        /// </summary>
        [DispId(0x60)]
        object Bold { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(2), Guid("00020854-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Border
    {
        /// <summary>
        /// Set from Excel's border weight constants passed as a boxed value.
        /// </summary>
        [DispId(120)]
        object Weight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, Guid("00020846-0000-0000-C000-000000000046"), InterfaceType(2)]
    public partial interface Range
    {
        /// <summary>
        /// Returns a Range over every cell of this range, which the two-argument indexer narrows.
        /// For example, Cells[2, 3] is the cell in row 2, column 3, counted from the range's
        /// top-left cell.
        /// </summary>
        [DispId(0xee)]
        Range Cells { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Widens the range to the full sheet rows it touches: B2:C3 gives rows 2 to 3.
        /// </summary>
        [DispId(247)]
        Range EntireRow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Takes one of Excel's alignment constants as a boxed value; Excel rejects an unknown
        /// value and the call fails with a COMException.
        /// </summary>
        [DispId(0x88)]
        object HorizontalAlignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Widens the range to whole sheet columns: B2:C3 gives columns B to C.
        /// </summary>
        [DispId(246)]
        Range EntireColumn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns a live Font object, so setting range.Font.Bold changes the cells at once, with
        /// no separate apply step.
        /// </summary>
        [DispId(0x92)]
        Font Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(435)]
        Borders Borders { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Holds the text rotation as a VARIANT, either an angle in degrees or one of Excel's
        /// orientation constants.
        /// </summary>
        [DispId(0x86)]
        object Orientation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Joins the range into one cell. With Across set to true, each row is merged separately
        /// instead, so A1:C2 becomes A1:C1 and A2:C2.
        /// </summary>
        [DispId(564), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] void Merge([In, Optional, MarshalAs(UnmanagedType.Struct)] object Across);
        /// <summary>
        /// Excel raises an error unless the range is made of whole rows or columns, so widen it
        /// with EntireColumn or EntireRow first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)] [DispId(0xed), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] object AutoFit();
        /// <summary>
        /// Resize is a parameterized property exposed as a SpecialName getter. From A1,
        /// get_Resize(2, 3) returns A1:C2, and an omitted argument keeps that dimension unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x100)] [return: MarshalAs(UnmanagedType.Interface)] Range get_Resize([In, Optional, MarshalAs(UnmanagedType.Struct)] object RowSize, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnSize);
        /// <summary>
        /// Reads or writes a cell's content as dynamic. A number, text or an empty cell comes back
        /// as a double, a string or null, with no cast needed.
        /// </summary>
        [IndexerName("_Default"), DispId(0)]
        dynamic this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, Optional, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Value takes a parameter, so it appears as get_Value/set_Value methods rather than as a
        /// C# property. With RangeValueDataType omitted it reads plain values. For a multi-cell
        /// range Excel returns an object[,] that is 1-based in both dimensions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)] [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] object get_Value([In, Optional, MarshalAs(UnmanagedType.Struct)] object RangeValueDataType);
        /// <summary>
        /// The data type argument comes first and the value second, so the value to store goes in
        /// p1. For example, set_Value(Type.Missing, array) writes a two-dimensional array across
        /// the whole range in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)] void set_Value([In, Optional, MarshalAs(UnmanagedType.Struct)] object RangeValueDataType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object p1);
    }
}

namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// These numbers are passed to Excel unchanged through the Borders indexer, so they must not be
    /// renumbered. Their declaration order does not follow numeric order.
    /// </summary>
    [TypeIdentifier, Guid("00020813-0000-0000-c000-000000000046")]
    public enum XlBordersIndex
    {
        xlDiagonalDown = 5,
        xlDiagonalUp = 6,
        xlEdgeBottom = 9,
        xlEdgeLeft = 7,
        xlEdgeRight = 10,
        xlEdgeTop = 8,
        /// <summary>
        /// Inside lines apply only to borders between the cells of a multi-cell range.
        /// </summary>
        xlInsideHorizontal = 12,
        xlInsideVertical = 11
    }
}

namespace Microsoft.Office.Interop.Excel
{
    using Microsoft.Office.Core;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Uses Microsoft.Office.Core because AddPicture's flags are MsoTriState values.
    /// </summary>
    [ComImport, Guid("0002443A-0000-0000-C000-000000000046"), InterfaceType(2), DefaultMember("_Default"), TypeIdentifier]
    public interface Shapes
    {
        /// <summary>
        /// Declared as a method with DispId 0 rather than as an indexer, so a shape is fetched by
        /// calling _Default(index) with a 1-based position or a shape name.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        Shape _Default([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Filename goes as a BSTR, and LinkToFile and SaveWithDocument take MsoTriState values.
        /// Left, Top, Width and Height are in points, measured from the sheet's top-left corner.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(1723), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Shape AddPicture([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In] MsoTriState LinkToFile, [In] MsoTriState SaveWithDocument, [In] float Left, [In] float Top, [In] float Width, [In] float Height);
    }
}
