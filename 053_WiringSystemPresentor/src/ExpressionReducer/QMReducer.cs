/*
 * Turns a truth table into a sum-of-products string. setBoolTT must run first: it files each row
 * whose output is true as a QMItem in groups[k], k being its count of ones, and notes whether
 * every output is the same. reduce then merges neighbouring groups pass after pass, keeps the
 * items no pass merged, chooses among them with CoverTable and writes the chosen terms using
 * varNames in column order.
 */
using System.Collections;

namespace ExpressionReducer
{
    public class QMReducer
    {
        private QMGroup[] groups;
        private bool isConst = false;
        private bool constVal;
          
          public QMReducer() : this(0){
          }
        
        public QMReducer(int varCount) {
            // One group per possible count of ones, 0 through varCount; the last index also names
            // the output column in setBoolTT.
            groups = new QMGroup[varCount + 1];
            for (int i = 0; i < groups.Length; i++)
            {
                groups[i] = new QMGroup();
            }
        }

        public void setBoolTT(bool[,] aTT) {
            QMItem item;
            bool constant = true;

            // -1 until the first row is read; the output is constant only if it never switches
            // between 0 and 1. A table with no rows leaves it at -1, so constVal ends false.
            int currentConstVal = -1;

            int aTTIndices = aTT.GetLength(0);
            for (int i = 0; i < aTTIndices; i++)
            {
                if (aTT[i,groups.Length-1])
                {
                    if (constant)
                    {
                        if (currentConstVal == 0)
                            constant = false;
                    }
                    currentConstVal = 1;
                    item = new QMItem(ArrayHelper.CopyRow(aTT, i), true);
                    groups[item.getOneCount()].add(item);
                }
                else
                {
                    if (constant)
                    {
                        if (currentConstVal == 1)
                            constant = false;
                    }
                    currentConstVal = 0; 
                }
            }
            if (constant)
            {
                this.isConst = true;
                this.constVal = currentConstVal == 1;
            }
        }
        public string reduce(ArrayList varNames)
        {
            if (isConst) return (constVal ? "TRUE" : "FALSE");
            QMGroup newGroup = new QMGroup();
            QMGroup minterms = new QMGroup();
            // Each pass merges groups i and i+1, collects items left unused as final terms, then
            // refills groups with the merged items by their oneCount; it stops once a pass
            // produces nothing.
            do
            {
                newGroup.clear();
                for (int i = 0; i < groups.Length - 1; i++)
                {
                    groups[i].reduceWith(groups[i + 1], newGroup);
                }
                for (int i = 0; i < groups.Length; i++)
                {
                    for (int j = 0; j < groups[i].size(); j++)
                    {
                        if (!groups[i].get(j).isUsed())
                            minterms.add(groups[i].get(j));
                    }
                    groups[i].clear();
                }
                for (int i = 0; i < newGroup.size(); i++)
                {
                    groups[newGroup.get(i).getOneCount()].add(newGroup.get(i));
                }

            } while (newGroup.size() != 0);
            //Now reduce our minterms using the minimized cover table
            QMGroup reducedMinterms = new CoverTable(minterms).reduce();
            string retVal = "";
            for (int i = 0; i < reducedMinterms.size(); i++)
            {
                int[] row = reducedMinterms.get(i).getRow();
                string s = "";
                for (int j = 0; j < row.Length; j++)
                {
                    // A -1 variable is dropped and a 0 gets a leading '^': with varNames A, B, C
                    // the row [1,-1,0] becomes "A*^C", and terms are joined by " + ".
                    if (row[j] != -1)
                    {
                        if (s.Length != 0)
                            s = s + "*";
                        s = s + (row[j] == 1 ? (string)varNames[j] : "^" + (string)varNames[j]);
                    }
                }
                if (retVal.Length != 0) retVal += " + ";
                retVal += s;
            }
            return retVal;
        }

    }
}
