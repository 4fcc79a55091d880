/*
 * Builds a blank labour-cost table keyed by job category. It has two rows, 관리직 and 생산직. The
 * average-pay column and the four insurance columns are left empty for the caller to fill.
 */
using System.Data;

namespace WiringSystem.Model.Parts
{
    public class LaborExpenses
    {
        public LaborExpenses()
        {

        }
        public DataTable GetDataTable()
        {
            DataTable dataTable = new DataTable();
            // All six columns are strings, since Columns.Add was given only names; numeric values
            // must be parsed before use.
            dataTable.Columns.Add("구분");
            dataTable.Columns.Add("평균급여(퇴충포함)");
            dataTable.Columns.Add("국민");
            dataTable.Columns.Add("건강");
            dataTable.Columns.Add("고용");
            dataTable.Columns.Add("산재");
            
            DataRow dr;
            
            // Only 구분 is set, so every other cell in both rows is DBNull.
            dr = dataTable.NewRow();
            dr["구분"] = "관리직";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "생산직";
            dataTable.Rows.Add(dr);


            return dataTable;
        }
    }
}
