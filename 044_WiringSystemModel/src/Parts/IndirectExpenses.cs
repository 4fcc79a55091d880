/*
 * Builds a blank indirect-expense sheet as a DataTable with 31 fixed rows. The rows fall into four
 * groups: 10 headcount-linked (인원연동), 3 variable (변동성), 15 fixed (고정성) and 3 under 화성공통 배부. The
 * 계정코드 column holds item names as text. The amount column 간접경비 is left empty for the caller to
 * fill.
 */
using System.Data;

namespace WiringSystem.Model.Parts
{
    public class IndirectExpenses
    {
        public IndirectExpenses()
        {

        }
        /// <summary>
        /// Each call returns a new table with rows in the same order, so row positions are stable
        /// from one call to the next.
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("구분");
            // Columns.Add with only a name makes a string column; despite its label, 계정코드 is
            // filled with item names rather than numeric codes.
            dataTable.Columns.Add("계정코드");
            // 간접경비 is never set here, so it stays DBNull on every row until filled.
            dataTable.Columns.Add("간접경비");

            // One DataRow variable is reused; each NewRow must be followed by Rows.Add, or the row
            // is dropped.
            DataRow dr;

            //인원연동
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "사내식당운영비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "피복,안전";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "부서운영비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "식대";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "기타복리비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "소모품비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "교육훈련비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "국내출장비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "기타교통비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["계정코드"] = "지방소득세";
            dataTable.Rows.Add(dr);

            //변동성
            dr = dataTable.NewRow();
            // The variable group starts at index 10 and has only three items, fewer than the seven
            // variable items in the direct-expense table.
            dr["구분"] = "변동성";
            dr["계정코드"] = "전력비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dr["계정코드"] = "수도광열비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dr["계정코드"] = "운반비";
            dataTable.Rows.Add(dr);

            //고정성
            dr = dataTable.NewRow();
            // The fixed group spans indexes 13 to 27.
            dr["구분"] = "고정성";
            dr["계정코드"] = "기숙사비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "의료비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "수선비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "회의비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "도서인쇄비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "해외출장경비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "접대비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "통신비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "세금과공과";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "차량유지비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "지급수수료";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "지급임차료";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "보험료";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["계정코드"] = "샘플출고";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            // 감가상각비 appears here and again in the last group, so a lookup by 계정코드 alone finds two
            // rows; match on 구분 as well.
            dr["계정코드"] = "감가상각비";
            dataTable.Rows.Add(dr);


            //화성공통배부
            dr = dataTable.NewRow();
            // The last group's 구분 text contains a space, so it must be matched exactly as "화성공통
            // 배부".
            dr["구분"] = "화성공통 배부";
            dr["계정코드"] = "인건비";
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "화성공통 배부";
            dr["계정코드"] = "제조경비";
            
            // Rows.Add is needed here as for every other row; leaving it out would silently drop
            // 제조경비.
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr["구분"] = "화성공통 배부";
            dr["계정코드"] = "감가상각비";
            dataTable.Rows.Add(dr);

            return dataTable;
        }
    }
}
