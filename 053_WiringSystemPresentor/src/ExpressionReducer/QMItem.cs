/*
 * One term of the reduction: row holds 1, 0 or -1 per variable, with -1 marking a variable merged
 * away, and coveredRows lists the truth-table row numbers the term stands for. A term built from a
 * truth-table row covers just that row's number; reduceWith merges two terms differing in one
 * position into a new term covering both lists and marks the pair used. Equality and hashing look
 * only at row.
 */
using System;
using System.Collections;

namespace ExpressionReducer
{
    public class QMItem
    {
        private int[] row;
        private int oneCount = 0;
        private bool used = false;

        public ArrayList coveredRows = new ArrayList();
          
          public QMItem()
		  {
            this.row = null;
          }

        public QMItem(bool[] aRow, bool includesOutput)
        { 
            int row_num = 0;
            // With includesOutput the last element, the output column, is left out.
            if (includesOutput)
                row = new int[aRow.Length - 1];
            else 
                row = new int[aRow.Length];

            for (int i = 0; i < row.Length; i++)
            {
                if (aRow[i]) 
                {
                    oneCount++;
                    row[i] = 1;
                    // The first variable is the most significant bit: [1,0,1] gives 4 + 1 = 5.
                    row_num += (int)Math.Pow(2, row.Length - 1 - i);
                }
                else
                {
                    row[i] = 0;
                }
            }
            coveredRows.Add(row_num);
        }
          
        public QMItem(QMItem anItem)
        {
            coveredRows = new ArrayList();
            foreach(object i in anItem.coveredRows){
                coveredRows.Add(i);
            }
            this.row = new int[anItem.row.Length];
            // oneCount is counted from the copied row, before any caller writes a -1 into it.
            for (int i = 0; i < this.row.Length; i++)
            {
                this.row[i] = anItem.row[i];
                if (row[i] == 1) oneCount++;
            }
        }

        public int getOneCount()
        {
            return oneCount;
        }

        public bool isUsed()
        {
            return used;
        }

        public void setUsed(bool used)
        {
            this.used = used;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            if (this.row != null)
                foreach (int v in this.row) hash = hash * 31 + v;
            return hash;
        }

        public override bool Equals( object o )
        {
            QMItem item = o as QMItem;
            if (item == null) 
                return false;
            if (this.row == null || item.row == null)
                return this.row == item.row;
            if (this.row.Length != item.row.Length)
                return false;
            for (int i = 0; i < this.row.Length; i++)
            {
                if (this.row[i] != item.row[i]) return false;
            }
            return true;
        }

        public bool reduceWith(QMItem anItem, QMGroup reducedGroup)
        { 
            int unmatched = -1;
            for (int i = 0; i < row.Length; i++)
            {
                // A -1 in this item where the other has 0 or 1 stops the merge; otherwise exactly
                // one position may differ. Rows [0,1,1] and [1,1,1] differ only at index 0 and
                // give [-1,1,1].
                if (row[i] < 0 && !(anItem.row[i] < 0)) return false;
                if (row[i] != anItem.row[i])
                {
                    if (unmatched != -1) return false;
                    unmatched = i;
                }
            }
            // Identical rows have no differing position and do not merge.
            if (unmatched == -1) return false;
            else
            {
                // The copy starts with anItem's coveredRows and copyCoveredRows adds this item's;
                // its oneCount is not recomputed after the -1 is written. Marking both used tells
                // QMReducer not to keep them as final terms.
                QMItem newItem = new QMItem(anItem); 
                newItem.row[unmatched] = -1;
                reducedGroup.add(newItem);
                copyCoveredRows(newItem);
                anItem.setUsed(true);
                setUsed(true);
                return true;
            }
        }

        private void copyCoveredRows(QMItem to)
        {
            for (int i = 0; i < this.coveredRows.Count; i++)
            {
                if (!to.coveredRows.Contains(this.coveredRows[i])) to.coveredRows.Add(this.coveredRows[i]);
            }
        }
        
        public int[] getRow()
        {
            return row;
        }
    }
}
