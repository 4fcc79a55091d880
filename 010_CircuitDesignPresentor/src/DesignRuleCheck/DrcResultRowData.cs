/*
 * Plain data holder with eleven settable auto-properties, ten strings and one integer, no logic or
 * validation; unset strings stay null.
 */
using CircuitDesignPackage;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    public class DrcResultRowData
    {
        public string KeyID { get; set; }
        public string Nothing { get; set; }
        public string Icon { get; set; }
        public string Category { get; set; }
        public string DesignId { get; set; }
        public string EntityId { get; set; }
        public string Name { get; set; }
        public string Msg { get; set; }
        public string Type { get; set; }
        public string RefVal { get; set; }
        /// <summary>
        /// The only non-string property; reads as 0 until assigned.
        /// </summary>
        public int RowId { get; set; }
    }
}
