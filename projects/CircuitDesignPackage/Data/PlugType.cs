// Written from its callers because no file of the tree held it: the sub-types of a housing part
// (LibraryBasis.SubType, stored as the member's name). The library editor lists them for a housing
// (PnlPartStandardInfo) and gives a new housing None (ucNew); a Line housing must have exactly one
// cavity; the XML import stores Mountable, and the importers store a housing as "Plug" (XmlHelper,
// ExcelUploader, BeforDataConvert). Order: None first, the others as the callers first name them.
namespace CircuitDesignPackage.Data
{
    public enum PlugType
    {
        None,
        Plug,
        Line,
        Mountable,
    }
}
