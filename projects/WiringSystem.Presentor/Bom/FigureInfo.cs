// Written from its caller because no file of the tree held it: PartDesignGenerator (053
// Bom/PartDesignGenerator.cs) names it only in typeof(...), to get through ItemCategoryConverter the
// category its figures carry (ItemCategory.FigureInfo).
namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// The kind of the information figures tied one-to-one to a part of the design (a part design
    /// drops those whose part it no longer holds). Its name is the key of its ItemCategory.
    /// </summary>
    public class FigureInfo
    {
    }
}
