/*
 * Holds a Boolean truth table whose last column is the output and whose other columns are inputs,
 * one per variable, with row i carrying the bits of i and the first column as the most significant
 * bit. The BExprTree constructor fills it by evaluating the tree on every row. reduceVars drops
 * input columns the output does not depend on through removeCol, and getSOP and getPOS hand the
 * grid to QMReducer for minimized expressions. The grid, row_count and col_count must stay
 * consistent, so removeCol updates all three together.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;

namespace ExpressionReducer
{
    public class TruthTable
    {
        /// <summary>
        /// Grid indexed [row, column]; column col_count - 1 is the output and the columns before it
        /// are the inputs in variable order.
        /// </summary>
        private Boolean[,] tt;
        private int row_count;
        private int col_count;
        private ArrayList vars;

        //variable voor check initializevalues geslaagd
        public bool isInitialized = false;
        public TruthTable() : this(0, 0) { }

        /// <summary>
        /// Allocates an all-false grid of the given size with an empty variable list; if allocation
        /// fails, tt stays null and isInitialized stays false.
        /// </summary>
        public TruthTable(int rows, int cols)
        {            
            this.row_count = rows;
            this.col_count = cols;
            this.vars = new ArrayList();
            
            //check in initializeTT catch voor out of memory exception
            if (initializeTT())
            {
                isInitialized = true;
            }
        }

        /// <summary>
        /// Builds the full table for the tree: 2^varCount rows, and one column per variable plus
        /// the output column.
        /// </summary>
        public TruthTable(BExprTree aTree)
        {
            int varCount = aTree.getVarCount();
            this.row_count = two_exp(varCount);
            this.col_count = varCount + 1; //number of vars + out col
            this.vars = new ArrayList(aTree.getVars()); 

            //check in initializeTT catch voor out of memory exception
            if (initializeTT())
            {
                // Sized col_count so that the same array can go to setRow once its last slot holds
                // the output.
                bool[] inputs = new bool[this.col_count]; 

                //temp variables voor iteratie en bit russings
                int col;
                for (int i = 0; i < this.row_count; i++ ) 
                {
                    col = 0;

                    // Writes row index i in binary, highest bit first: with 3 variables, row 5
                    // (101) gives true, false, true.
                    for (int j = varCount - 1; j >= 0; j-- )
                        inputs[col++] = (i >> j & 1) == 1;//bit shit row i alle bits nummer j

                    // setRow copies the values, so the same inputs array can be reused for the
                    // next row.
                    inputs[this.col_count - 1] = aTree.evaluate(inputs);
                    this.setRow(i, inputs);
                }
                isInitialized = true;
            }
        }

        /// <summary>
        /// Returns the internal grid itself, so changes made by the caller change this table.
        /// </summary>
        public Boolean[,] getTT() { return this.tt; }

        /// <summary>
        /// Copy of the grid with only the output column negated, so the true rows of the copy are
        /// the false rows here; getPOS reduces this.
        /// </summary>
        public Boolean[,] getInvertedTT()
        {
            Boolean[,] ret = new Boolean[this.row_count, this.col_count];

            for (int i = 0; i < row_count; i++)
            {
                for (int j = 0; j < col_count; j++ )
                    ret[i, j] = this.tt[i, j];

                ret[i, col_count - 1] = !this.tt[i, col_count - 1];
            }

            return ret;
        }

        public ArrayList getVars() { return this.vars; }

        /// <summary>
        /// row must lie in [0, row_count); the result is a fresh copy.
        /// </summary>
        public Boolean[] getRow(int row)
        {
            Boolean[] ret = new Boolean[this.col_count];
            for (int i = 0; i < this.col_count; i++ )
                ret[i] = this.tt[row, i];

            return ret;
        }

        /// <summary>
        /// aRow needs at least col_count entries; any extra entries are ignored.
        /// </summary>
        public void setRow(int row, Boolean[] aRow)
        {
            for (int i = 0; i < this.col_count; i++)
                this.tt[row,i] = aRow[i];
        }

        //calculates pow(2,x) integer
        public static int two_exp(int exp)
        {
            // Doubles result exp times, so exp 0 or less gives 1 and exp 3 gives 8; exp 31 shifts
            // into the sign bit, giving int.MinValue, and larger values give 0.
            int result = 1; //base value
            for (int i = 1; i <= exp; i++)
                result <<= 1; //same as result *= 2;

            return result;
        }

        //initialiseert de tt array met width&height aan de hand van de af te teleiden waardes
        private bool initializeTT()
        {
            //catch voor out of memory exception
            try{this.tt = new Boolean[this.row_count, this.col_count];}
            catch (OutOfMemoryException exOOM)
            {
                // Shows the exception text with a note appended; returning false keeps the
                // constructors from setting isInitialized.
                DevExpress.XtraEditors.XtraMessageBox.Show(exOOM.Message + "메모리부족");
                return false;
            }

            //initialize all values to false
            for (int i = 0; i < this.row_count; i++)
                for (int j = 0; j < col_count; j++)
                    this.tt[i, j] = false;

            return true;
        }//end initializeTT

        /// <summary>
        /// Minimizes the true rows with a QMReducer sized by varNames.Count and given the grid
        /// itself.
        /// </summary>
        public String getSOP(ArrayList varNames)
        {
            QMReducer reducer = new QMReducer(varNames.Count);
            reducer.setBoolTT(this.getTT());
            return reducer.reduce(varNames);
        }

        public String getPOS(ArrayList varNames)
        {
            BExprTree tree;
            QMReducer reducer = new QMReducer(varNames.Count);
            // With more than one variable the complement is reduced and the parsed tree is
            // inverted afterwards; a single variable reduces the table as it is.
            if (varNames.Count > 1)
                reducer.setBoolTT(this.getInvertedTT());
            else
                reducer.setBoolTT(this.getTT());

            // Any exception from reducing, parsing or inverting is written to the debug output and
            // replaced by a fixed error string.
            try
            {
                tree = new BExprTree(reducer.reduce(varNames));

                if (varNames.Count > 1)
                    tree.invert();
                return tree.ToString();
            }
            catch (Exception _exception)
            {
                Debug.WriteLine(_exception.StackTrace);
                return "AN ERROR OCCURED";
            }
        }

        /// <summary>
        /// One row per table row and one column per input, each cell holding that row's output
        /// value.
        /// </summary>
        private Boolean[,] initVarTable()
        {
            Boolean[,] varTable = new Boolean[this.row_count, this.col_count - 1];
            Boolean val;

            for (int i = 0; i < this.row_count; i++)
            {
                val = this.tt[i, this.col_count - 1];
                for (int j = 0; j < this.col_count - 1; j++)
                    varTable[i, j] = val;
            }
            return varTable;
        }

        /// <summary>
        /// Looks at rows that lie a power-of-two offset away, based on a column's position and this
        /// row's bit in it, combined with the stored offsets; at the first such row whose output is
        /// true and whose varTable row matches, it clears that column's flag for this row, records
        /// the other row once in usedLines and returns true.
        /// </summary>
        private Boolean dropVars(int row, Boolean[,] varTable, ArrayList usedLines)
        {
            int exponent, shifter, local;

            ArrayList valStore = new ArrayList();//test voor integers
            ArrayList xtra = new ArrayList();
            valStore.Add(0);

            for (int i = 0; i < this.col_count - 1; i++)
            {
                exponent = this.col_count - 2 - i;
                shifter = (int)Math.Pow(2, exponent);
                if (varTable[row, i] == false)
                {
                    if (this.tt[row, i] == true) shifter = -shifter;
                    for (int j = 0; j < valStore.Count; j++)
                    {
                        xtra.Add((int)valStore[j] + shifter);
                    }
                    valStore.AddRange(xtra);
                }
            }
            for (int i = 0; i < this.col_count - 1; i++)
            {
                exponent = this.col_count - 2 - i;
                shifter = (int)Math.Pow(2, exponent);
                if (varTable[row, i] == true)
                {
                    if (this.tt[row, i] == true) shifter = -shifter;
                    for (int j = 0; j < valStore.Count; j++)
                    {
                        local = row + shifter + (int)valStore[j];
                        if ((this.tt[local, this.col_count - 1] == true) && (ArrayHelper.EqualsRowRecord(varTable, row, local)))
                        {
                            varTable[row, i] = false;
                            if (!usedLines.Contains(local)) usedLines.Add(local);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a product term from the masked columns, with "^" before a false value: names A,
        /// B, C, mask true, false, true and values true, any, false give "A*^C".
        /// </summary>
        private String strExpression(Boolean[] colMask, Boolean[] colVals, ArrayList colNames)
        {
            String expression = "";
            for (int i = 0; i < colMask.Length; i++)
            {
                if (colMask[i] == true)
                {
                    if (!colVals[i]) expression += "^";
                    expression += (String)colNames[i] + "*";
                }
            }
            // Drops the trailing "*" left by the last included column.
            while (expression.EndsWith("*"))
                expression = expression.Substring(0, expression.Length - 1);

            return expression;
        }

        /// <summary>
        /// Independent copy of the grid, unlike getTT.
        /// </summary>
        public Boolean[,] getWrappedTable()
        {
            Boolean[,] tt = new Boolean[this.row_count, this.col_count];

            for (int i = 0; i < this.row_count; i++)
                    for(int j=0;j<this.col_count;j++)
                        tt[i, j] = this.tt[i, j];

            return tt;

        }

        public ArrayList reduceVars()
        {
            return this.reduceVars(null);
        }

        /// <summary>
        /// Input column i holds one value for blocks of row_count / 2^(i+1) rows. It is removed
        /// when each block's output bits equal those of the block that follows it, so flipping that
        /// variable never changes the output.
        /// </summary>
        public ArrayList reduceVars(ArrayList varNames)
        {
            int steps;
            int counter = 0;
            String output = "";
            String lastOut = "";

            Boolean flag = true;
            ArrayList removedVars = new ArrayList();

            //basis voor analyse
            //kan in principe per kolom afzonderlijk
            //kolom loop is nog niet echt straight forward
            for (int i = 0; i < this.col_count - 1; i++)
            {
                output = "";
                lastOut = "";
                // With 4 rows: column 0 compares rows 0-1 with rows 2-3, and column 1 compares row
                // 0 with row 1 and row 2 with row 3.
                steps = this.row_count / (int)Math.Pow(2, i + 1);
                flag = true;
                for (int j = 0; j < this.row_count; j++)
                {
                    if (flag)
                    {
                        output += this.tt[j, this.col_count - 1] ? "1" : "0";
                        if ((j + 1) % steps == 0)
                        {
                            counter++;
                            if (counter % 2 == 0)
                            {
                                // Each finished block is compared with the block just before it on
                                // even counts; one mismatch rules the column out and stops further
                                // collection for it.
                                if (!lastOut.Equals(output)) flag = false;
                            }
                            lastOut = output;
                            output = "";
                        }
                    }
                }
                if (flag)
                {
                    removedVars.Add(i);
                }
            }
            for (int i = 0; i < removedVars.Count; i++)
            {
                // Every earlier removal shifts later columns one to the left, so stored indices 0
                // and 2 become removals at 0 and then 1.
                int j = (int)removedVars[i]-i;
                if(varNames != null && j < varNames.Count)
                    varNames.RemoveAt(j);
                this.removeCol(j);
            }
            return varNames;
        }

        /// <summary>
        /// Keeps only the rows where column idx is false and copies every column except idx,
        /// halving the rows. The variable list is left unchanged.
        /// </summary>
        public void removeCol(int idx)
        {
            Boolean[,] tmp = new Boolean[this.row_count / 2, this.col_count - 1];

            int step = row_count / (int)Math.Pow(2, (idx + 1));
            Boolean include = false;
            int n = 0;

            for (int i = 0; i < this.row_count; i++)
            {
                // include flips every step rows and starts true, so with 4 rows idx 0 keeps rows 0
                // and 1, and idx 1 keeps rows 0 and 2.
                if (i % step == 0) include = !include;
                if (include)
                {
                    for (int j = 0; j < idx; j++)
                    {
                        tmp[n, j] = this.tt[i, j];
                    }
                    for (int j = idx + 1; j < this.col_count; j++)
                    {
                        tmp[n, j - 1] = this.tt[i, j];
                    }
                    n++;
                }
            }
            // The sizes are updated together with the new grid so that later loops stay in bounds.
            this.row_count /= 2;
            this.col_count--;
            this.tt = tmp;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Equal when both sizes match and the output columns agree row by row; input values and
        /// variable lists are not compared.
        /// </summary>
        public override Boolean Equals(object o)
        {
            TruthTable ttable;
            ttable = o as TruthTable;
            if (o == null || ttable == null) return false;
            else
            {
                TruthTable tt = (TruthTable)o;
                if ((tt.row_count != this.row_count) || (tt.col_count != this.col_count)) return false;
                else
                {
                    for (int i = 0; i < this.row_count; i++)
                    {    
                            if (this.tt[i, this.col_count - 1] != tt.tt[i, this.col_count - 1])
                                return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns the single index where a and b differ, for example 1 for true, false, true
        /// against true, true, true; returns -1 for different lengths, for no difference or for
        /// more than one.
        /// </summary>
        public static int singleVarChange(bool[] a, bool[] b)
        {
            int diffIdx = -1;
            if (a.Length != b.Length) return -1;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    if (diffIdx != -1) return -1;
                    diffIdx = i;
                }
            }
            return diffIdx;
        }

        public static void initBoolArray(Boolean[] bArray, Boolean initVal)
        {
            for (int i = 0; i < bArray.Length; i++)
                bArray[i] = initVal;
        }


    }//end of class tt
}
