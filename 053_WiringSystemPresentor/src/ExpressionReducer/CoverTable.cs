/*
 * Picks a small set of implicants covering every minterm, from a chart whose rows are the
 * QMGroup's items and whose columns are the distinct row numbers in their coveredRows. The
 * constructor builds the chart once; reduce first takes each implicant that alone covers some
 * column, then greedily adds the one covering the most still-uncovered columns until all are
 * covered. usedCols holds covered column indices and is cleared at the start of reduce.
 */
using System.Collections;

namespace ExpressionReducer
{
    public class CoverTable
    {
        private bool[,] table;
        private QMGroup minterms;
        private ArrayList cols = new ArrayList();
        private ArrayList usedCols = new ArrayList();
        private Hashtable colIndices = new Hashtable();
          
          public CoverTable(QMGroup minterms) {
              this.minterms = minterms;
              //Get the columns
              for (int i = 0; i < minterms.size(); i++)
              {
                  copyCoveredRows(minterms.get(i).coveredRows, this.cols);
              }
              int rows = minterms.size();
              int cols = this.cols.Count;
              table = new bool[rows, cols];
              for (int i = 0; i < rows; i++)
              {
                  for (int j = 0; j < cols; j++)
                  {
                      table[i, j] = false;
                  }
              }
              for (int i = 0; i < minterms.size(); i++)
              {
                  for (int j = 0; j < minterms.get(i).coveredRows.Count; j++)
                  {
                      table[i, (int)(colIndices[minterms.get(i).coveredRows[j]])] = true;
                  }
              }
          }

          private void copyCoveredRows(ArrayList from, ArrayList to)
          {
              for (int i = 0; i < from.Count; i++)
              {
                  // The Contains check keeps cols free of duplicates and keeps Hashtable.Add from
                  // throwing on a repeated key; each new row number gets the next column index,
                  // matching its position in cols.
                  if (!to.Contains(from[i]))
                  {
                      to.Add(from[i]);
                      colIndices.Add(from[i], colIndices.Count);
                  }
              }
          }
          
          /// <summary>
          /// For rows P covering {0,1}, Q covering {1,3} and R covering {3}: column 0 makes P
          /// essential, then Q and R each have one uncovered column and Q, met first, is chosen.
          /// </summary>
          public QMGroup reduce() {
              QMGroup retVal = new QMGroup();
              int uCount, maxUncovered;
              int maxIndex = -1;
              usedCols.Clear();
              int rows = table.GetLength(0);
              int cols = table.GetLength(1);
              //Get the essentials
              for (int i = 0; i < cols; i++)
              {
                  uCount = 0;
                  for (int j = 0; j < rows; j++)
                  {
                      if (table[j, i])
                      {
                          maxIndex = j;
                          uCount++;
                      }
                  }
                  //We have the only 1 in this column
                  if (uCount == 1)
                  {
                      // maxIndex holds the last row with a mark, so with exactly one mark it is
                      // the essential row; re-adding an already chosen item has no effect because
                      // QMGroup.add skips equal items.
                      cover(maxIndex);
                      retVal.add(minterms.get(maxIndex));
                  }
              }

              //Cover the rest
              while (usedCols.Count != this.cols.Count)
              {
                  // Every column came from some row's coveredRows, so while one is uncovered some
                  // row has a positive count and each pass covers at least one more column. Ties
                  // go to the lowest row index because the test is strictly greater.
                  uCount = 0;
                  maxUncovered = 0;
                  for (int i = 0; i < rows; i++)
                  {
                      uCount = uncoveredCount(i);
                      if (uCount > maxUncovered)
                      {
                          maxUncovered = uCount;
                          maxIndex = i;
                      }
                  }
                  if (maxUncovered > 0)
                  {
                      cover(maxIndex);
                      retVal.add(minterms.get(maxIndex));
                  }
              }
              bool[,] real = new bool[rows, cols];
              int realRows = real.GetLength(0);
              int realCols = real.GetLength(1);
              for (int i = 0; i < realRows; i++)
              {
                  for (int j = 0; j < realCols; j++)
                  {
                      real[i, j] = table[i, j];
                  }
              }
              return retVal;
          }

          private int uncoveredCount(int row)
          {
              int cols = table.GetLength(1);
              int res = 0;
              for (int i = 0; i < cols; i++)
              {
                  if (table[row, i] && (!usedCols.Contains(i)))
                  {
                      res++;
                  }
              }
              return res;
          }
          
          private void cover(int row)
          {
              int cols;

              for (int i = 0, length = cols = table.GetLength(1); i < length; i++)
              {
                  if (table[row, i] && (!usedCols.Contains(i))) usedCols.Add(i);
              }
          }
    }
}
