// Written from its callers (010 Create/Text/TextCreator.cs, PinOwnerTextCreator.cs) because no
// file of the tree held it. The newer copy of TextCreator (051) gives a created text figure the
// category -1000 where the older one names ExtendFigureCategory.CategoryFigure.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Figure categories (IFigure.Category, SchmConn.Type) of figures that are not entities of
    /// their own, such as the label texts the text creators add.
    /// </summary>
    public enum ExtendFigureCategory
    {
        CategoryFigure = -1000,
    }
}
