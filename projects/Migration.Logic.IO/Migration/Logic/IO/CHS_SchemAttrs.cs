// Written from its caller (CHS_PropertiedGraphicConvertor.Convert of 019_MigrationLogicIO, which reads the id of each
// child of a propertied graphic through it): no file of the tree held it. It sits with CHS_ConnectivityAttrs,
// CHS_DiagramAttrs, CHS_GeomAttrs and CHS_TextAttrs, whose "id" attribute it shares.
namespace Migration.Logic.IO
{
    /// <summary>
    /// Attribute names of the schematic elements of a diagram; lookups compare them
    /// case-sensitively with these lowercase forms.
    /// </summary>
    public class CHS_SchemAttrs
    {
        public static readonly string Id = "id";
    }
}
