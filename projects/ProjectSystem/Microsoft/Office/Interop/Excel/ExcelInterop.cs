// Written from their caller because no served package holds them: the Excel automation types that
// 073 LibraryUploader names for its workbook fields (it reads its workbooks through NPOI and only
// clears these fields). The Excel primary interop assembly is not served here, so, like the
// embedded interop types of CircuitDesignPresentor and WiringSystem.Presentor (embedded types are
// not shared between assemblies), these are embedded (NoPIA) views with the GUIDs of the Excel type
// library; they hold no members because the program calls none.
namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(2), Guid("000208D5-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Application
    {
    }

    [ComImport, InterfaceType(2), Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbook
    {
    }

    [ComImport, InterfaceType(2), Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Worksheet
    {
    }

    [ComImport, InterfaceType(2), Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Range
    {
    }
}
