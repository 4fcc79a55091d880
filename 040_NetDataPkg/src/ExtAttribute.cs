/*
 * Holds one extended attribute as three strings. ExtAttributeTypes gives constant names (Int,
 * Bool, Decimal, Text) for the Type field, while the value itself is always stored as text.
 */
using System;

namespace NetDataPkg
{
    public class ExtAttribute
    {
        public ExtAttribute()
        {
            this.Name = "";
            this.Type = "";
            this.Value = "";
        }
        
        public string Name { get; set; }
        public string Type { get; set; }        
        public string Value { get; set; }
    }

    public class ExtAttributeTypes
    {
        public const string Int = "Int";
        public const string Bool = "Bool";
        public const string Decimal = "Decimal";
        public const string Text = "Text";
    }
}
