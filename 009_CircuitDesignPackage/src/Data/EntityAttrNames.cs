/*
 * Attribute names for entities; each value is the same text as its constant's name, for example
 * Pins is "Pins".
 */
namespace CircuitDesignPackage.Data
{
    public class EntityAttrNames
    {
        public const string PrimaryKey = "PrimaryKey";
        public const string LabelName = "LabelName";
        public const string Value = "Value";
        public const string Visible = "Visible";
        public const string Direction = "Direction";
        public const string Pins = "Pins";
    }
}
