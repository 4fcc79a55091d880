/*
 * Turns a table with a Cost column into per-group totals, grouped by the Sq, Mat or Manufacturer
 * column. Each cost method returns a new two-column table of group key and summed integer cost.
 * The helper can also add a string column with a default value and return a sorted copy of a
 * table. All three cost methods follow one pattern: a single pass fills a dictionary with running
 * sums, then each dictionary entry becomes one output row. The class keeps no state, so its calls
 * are independent.
 */
using CircuitDesignPresentor.Gui.Compare;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.Data;

namespace CircuitDesignPresentor.Gui.Compare
{
    public class ECDHelper
    {
        /// <summary>
        /// New rows get val in column col unless they set it themselves; adding a name that already
        /// exists in dt makes DataTable throw.
        /// </summary>
        public void NewDataColumn(DataTable dt,string col,string val)
        {
            DataColumn dc = new DataColumn(col, typeof(string));
            dc.DefaultValue = val;
            dt.Columns.Add(dc);
        }

        /// <summary>
        /// Groups by the text of the Sq column and sums Cost; for example, rows (1.25, 3), (0.5,
        /// 2), (1.25, 4) give 1.25 → 7 and 0.5 → 2.
        /// </summary>
        public DataTable SqCost(DataTable dt)
        {

            Dictionary<string, int> sqinfo = new Dictionary<string, int>();

            foreach (DataRow row in dt.Rows)
            {
                string sSq=row["Sq"].ToString();
                // Cost is parsed from its text form, so an empty, DBNull or non-integer value
                // makes Convert.ToInt32 throw and no table is returned.
                int iCost = Convert.ToInt32(row["Cost"].ToString());

                // A repeated key adds to its existing total, so each distinct Sq text yields
                // exactly one output row.
                if (sqinfo.ContainsKey(sSq))
                {
                    sqinfo[sSq] += iCost;
                }
                else 
                { 
                    sqinfo.Add(sSq, iCost);
                }
            }

            // The output key column is untyped and therefore string, while Cost is typed Int32 so
            // that sorting by it is numeric.
            DataTable dtCost = new DataTable();
            dtCost.Columns.Add("Sq");
            DataColumn dc = new DataColumn("Cost",typeof(Int32));
            dtCost.Columns.Add(dc);

            foreach (KeyValuePair<string,int> kv in sqinfo)
            {
                DataRow row = dtCost.NewRow();
                row[0] = kv.Key;
                row[1] = kv.Value;
                dtCost.Rows.Add(row);
            }
            return dtCost;                    
        }

        /// <summary>
        /// Same grouping as SqCost, but keyed on the Mat column, and the output key column is named
        /// "Mat".
        /// </summary>
        public DataTable MatCost(DataTable dt)
        {

            Dictionary<string, int> sqinfo = new Dictionary<string, int>();

            foreach (DataRow row in dt.Rows)
            {
                string sSq = row["Mat"].ToString();
                int iCost = Convert.ToInt32(row["Cost"].ToString());

                if (sqinfo.ContainsKey(sSq))
                {
                    sqinfo[sSq] += iCost;
                }
                else
                {
                    sqinfo.Add(sSq, iCost);
                }
            }

            DataTable dtCost = new DataTable();
            dtCost.Columns.Add("Mat");
            DataColumn dc = new DataColumn("Cost", typeof(Int32));
            dtCost.Columns.Add(dc);

            foreach (KeyValuePair<string, int> kv in sqinfo)
            {
                DataRow row = dtCost.NewRow();
                row[0] = kv.Key;
                row[1] = kv.Value;
                dtCost.Rows.Add(row);
            }
            return dtCost;
        }

        /// <summary>
        /// Same grouping again, keyed on the Manufacturer column, which the input table must
        /// contain.
        /// </summary>
        public DataTable MfcCost(DataTable dt)
        {

            Dictionary<string, int> sqinfo = new Dictionary<string, int>();

            foreach (DataRow row in dt.Rows)
            {
                string sSq = row["Manufacturer"].ToString();
                int iCost = Convert.ToInt32(row["Cost"].ToString());

                if (sqinfo.ContainsKey(sSq))
                {
                    sqinfo[sSq] += iCost;
                }
                else
                {
                    sqinfo.Add(sSq, iCost);
                }
            }

            DataTable dtCost = new DataTable();
            dtCost.Columns.Add("Manufacturer");
            DataColumn dc = new DataColumn("Cost", typeof(Int32));
            dtCost.Columns.Add(dc);

            foreach (KeyValuePair<string, int> kv in sqinfo)
            {
                DataRow row = dtCost.NewRow();
                row[0] = kv.Key;
                row[1] = kv.Value;
                dtCost.Rows.Add(row);
            }
            return dtCost;
        }



        /// <summary>
        /// s is a DataView sort expression such as "Cost DESC"; it is set on dt's own DefaultView,
        /// so the source view stays sorted, and ToTable returns a separate copy.
        /// </summary>
        public DataTable DtSort(DataTable dt,string s)
        {
            DataView dv = dt.DefaultView;
            dv.Sort = s;
            return dv.ToTable();
        }
    }
}
