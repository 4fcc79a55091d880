/*
 * Carries a table's index, category and segment figure as a record that both Json.NET and
 * MessagePack can serialize.
 */
using System;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// OptIn keeps every member out of the JSON except those marked JsonProperty.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TableInfo
    {
        public TableInfo(int idx, TableCatg tc, SegmentFigure sf)
        {
            Index = idx;
            TableCatg = tc;
            Figure = sf;
        }

        /// <summary>
        /// Leaves all three properties at their defaults until the setters fill them.
        /// </summary>
        public TableInfo()
        {
        }

        [JsonProperty]
        [MessagePackMember(1)]
        public int Index { get; set; }
        [JsonProperty]
        [MessagePackMember(2)]
        public TableCatg TableCatg { get; set; }
        [JsonProperty]
        [MessagePackMember(3)]
        public SegmentFigure Figure { get; set; }
    }
}
