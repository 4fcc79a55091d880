/*
 * Field name strings for design rule check results. Some constant names differ from their text:
 * Msg holds "Message" and ObjType holds "Type".
 */
using System;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    public class DrcField
    {
        public const string Icon = "Icon";
        public const string DesignId = "DesignId";
        public const string ObjId = "ObjId";
        public const string Category = "Category";
        public const string Name = "Name";
        public const string Msg = "Message";
        public const string ObjType = "Type";
        public const string RefVal = "RefVal";
        public const string RowId = "RowId";
    }
}
