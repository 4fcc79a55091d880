// Written from its caller because no file of the tree held it: PartDesignGenerator (053
// Bom/PartDesignGenerator.cs) names it only in typeof(...), to get through ItemCategoryConverter the
// category its figures carry (ItemCategory.ColorManagementAnnotation).
namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// The kind of the colour-management annotations drawn over harness parts (a part design drops
    /// those that overlap a grommet it no longer holds). Its name is the key of its ItemCategory.
    /// </summary>
    public class ColorManagementAnnotation
    {
    }
}
