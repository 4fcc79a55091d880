/*
 * Builds a blank headcount table for plant teams. It has five rows, all with 구분 set to 제조, each
 * naming a team. The three headcount columns, 관리직, 생산직 and 전문직, are left empty for the caller to
 * fill.
 */
using System.Data;

namespace WiringSystem.Model.Parts
{
    public class PlantPersonnelDescription
    {
        public PlantPersonnelDescription()
        {

        }
        public DataTable GetDataTable()
        {
            DataTable dataTable = new DataTable();
            // All columns are strings; any count typed into a cell must be parsed before
            // totalling.
            dataTable.Columns.Add("구분");
            dataTable.Columns.Add("팀");
            dataTable.Columns.Add("관리직");
            dataTable.Columns.Add("생산직");
            dataTable.Columns.Add("전문직");

            DataRow dr;

            // Every row shares the same 구분, so the team name in 팀 is what tells the rows apart.
            dr = dataTable.NewRow();
            dr["구분"] = "제조";
            dr["팀"] = "생산관리팀";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "제조";
            dr["팀"] = "생산팀";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "제조";
            dr["팀"] = "품질관리팀";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "제조";
            dr["팀"] = "품질운영팀";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "제조";
            dr["팀"] = "임원,공장장";
            dataTable.Rows.Add(dr);

            return dataTable;
        }
    }
}
