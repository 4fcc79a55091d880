// Written from its callers because no file of the tree held it: AttributeEntity stores one per
// attribute, defaults to String, and IsProperValue/DefaultValue switch on the other three.
namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// Value type of an electrical, environmental or other attribute; String accepts any text.
    /// </summary>
    public enum AttributeType
    {
        String,
        Decimal,
        Integer,
        Bool
    }
}
