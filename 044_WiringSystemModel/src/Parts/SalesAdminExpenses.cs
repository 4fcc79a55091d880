/*
 * Builds a blank selling and admin expense table with seven category rows. Each row has only 구분
 * set. The single value column 판관비 is left empty for the caller to fill.
 */
using System.Data;

namespace WiringSystem.Model.Parts
{
    public class SalesAdminExpenses
    {
        public SalesAdminExpenses()
        {
        }
        public DataTable GetDataTable()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("구분");
            // 판관비 is a string column and is never set here, so it stays DBNull on all seven rows.
            dataTable.Columns.Add("판관비");

            DataRow dr;

            dr = dataTable.NewRow();
            dr["구분"] = "인건비";
            dataTable.Rows.Add(dr);

            //인원연동
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dataTable.Rows.Add(dr);

            //변동
            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dataTable.Rows.Add(dr);

            // The fixed row sits under the same group comment as the variable row, but it is a
            // separate row at index 3.
            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dataTable.Rows.Add(dr);

            //기타
            dr = dataTable.NewRow();
            dr["구분"] = "기타";
            dataTable.Rows.Add(dr);

            // The two 지원부분 rows differ only in the text in parentheses, so match the whole string
            // when looking one up.
            dr = dataTable.NewRow();
            dr["구분"] = "지원부분(일반)";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "지원부분(경상)";
            dataTable.Rows.Add(dr);
            return dataTable;
        }
    }
}
