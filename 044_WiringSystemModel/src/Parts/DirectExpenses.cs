/*
 * Builds a blank direct-expense sheet as a DataTable. It has 19 fixed rows in three groups: 7
 * headcount-linked (인원연동), 7 variable (변동성) and 5 fixed (고정성). Each row names an item and a text
 * basis for working out its cost. The amount column 직접경비 is left empty for the caller to fill.
 */
using System.Data;

namespace WiringSystem.Model.Parts
{
    public class DirectExpenses
    {
        public DirectExpenses()
        {
        }
        /// <summary>
        /// Each call returns a new, independent table, so a caller may edit or fill it without
        /// affecting later calls.
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable dataTable = new DataTable();
            // Columns.Add with only a name makes a string column, so 직접경비 holds text and any
            // amount must be parsed before doing arithmetic on it.
            dataTable.Columns.Add("구분");
            dataTable.Columns.Add("항목");
            dataTable.Columns.Add("산출근거");
            dataTable.Columns.Add("직접경비");

            // One DataRow variable is reused for every row; each NewRow must be followed by
            // Rows.Add, or that row never enters the table.
            DataRow dr;

            //인원연동
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["항목"] = "사내식당운영비";
            // 산출근거 is descriptive text only and nothing here evaluates it; 직접경비 stays DBNull on
            // every row.
            dr["산출근거"] = "식단가x2식x22일x12개월x인원";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["항목"] = "피복,안전";
            dr["산출근거"] = "피복비(동복,하복 외)x인원";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["항목"] = "부서운영비";
            // This basis text gives a fixed monthly rate; for example, 10 people at 30,000 per
            // month for 12 months comes to 3,600,000, but that figure is computed elsewhere if at
            // all.
            dr["산출근거"] = "30,000원/월x12개월x인원";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["항목"] = "식대";
            dr["산출근거"] = "인당비용x인원";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["항목"] = "기타복리비";
            dr["산출근거"] = "인당비용x인원";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["항목"] = "소모품비";
            dr["산출근거"] = "인당비용x인원";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "인원연동";
            dr["항목"] = "지방소득세";
            dr["산출근거"] = "인당비용x인원";
            dataTable.Rows.Add(dr);
            
            //변동성
            dr = dataTable.NewRow();
            // The variable group starts at row index 7, after the seven headcount rows; every row
            // in this group and the next uses the sales-proportional basis text (매출비례 배부).
            dr["구분"] = "변동성";
            dr["항목"] = "소모공구비";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dr["항목"] = "생산소모품";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dr["항목"] = "전력비";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dr["항목"] = "수도광열비";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dr["항목"] = "운반비";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dr["항목"] = "도급용역료";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "변동성";
            dr["항목"] = "포장비";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);

            //고정성
            dr = dataTable.NewRow();
            // The fixed group occupies indexes 14 to 18; rows are always added in the same order,
            // so positions are stable across calls.
            dr["구분"] = "고정성";
            dr["항목"] = "수선비";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["항목"] = "도서인쇄비";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["항목"] = "지급수수료";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["항목"] = "지급임차료";
            dr["산출근거"] = "매출비례 배부";
            dataTable.Rows.Add(dr);
            
            dr = dataTable.NewRow();
            dr["구분"] = "고정성";
            dr["항목"] = "감가상각비";
            dr["산출근거"] = "매출비례 배부";

            // Rows.Add is what makes this last row part of the table; without it the table would
            // end at 18 rows.
            dataTable.Rows.Add(dr);

            return dataTable;
        }
    }
}
