/*
 * Names the columns of the voltage and short-current result table and adds them to a DataTable in
 * display order.
 */
using System.Data;
namespace Simulation.Table
{
    public static class VoltageShortSimCol
    {
        /// <summary>
        /// Adds eight columns by name, so each one is string-typed. Calling this twice on the same
        /// table throws, because a DataColumnCollection rejects duplicate column names.
        /// </summary>
        public static void ColumnSetting(DataTable dt)
        {
            dt.Columns.Add(Fuse);
            dt.Columns.Add(Load);
            dt.Columns.Add(VoltageCriteria);
            dt.Columns.Add(VoltageValue);
            dt.Columns.Add(VoltageResult);
            dt.Columns.Add(CurrentCriteria);
            dt.Columns.Add(CurrentValue);
            dt.Columns.Add(CurrentResult);
        }
        public static readonly string Fuse = "Fuse Name";
        public static readonly string Load = "Load Name";
        public static readonly string LoadId = "Load Id";
        public static readonly string VoltageCriteria = "Voltage Criteria";
        public static readonly string VoltageValue = "Voltage Value";
        public static readonly string VoltageResult = "Voltage Result";
        public static readonly string CurrentCriteria = "Current Criteria";
        public static readonly string CurrentValue = "Current Value";
        public static readonly string CurrentResult = "Current Result";
    }
}
