using System;
using System.Collections;

namespace ExpressionReducer
{
    /// <summary>
    /// Parses an expression into a BExprNode tree, keeps the sorted list of distinct variable names
    /// and builds a truth table for them. Names are upper-cased unless case_sensitive is set.
    /// </summary>
    public class BExprTree
    {
        private string expression;
        public string orig_expression;
        private int var_count;
        private ArrayList vars;
        private BExprNode root;
        private bool case_sensitive = false;

        public TruthTable truth_table;

        /// <summary>
        /// The default constructor.
        /// Sets sensitive to default of false.
        /// </summary>
        public BExprTree()
        {
            // This leaves root, vars and truth_table null, so setExpression must be called before
            // evaluate or ToString.
            var_count = 0;
        }

        /// <summary>
        /// An overload allowing you to specify a BExprTree.
        /// </summary>
        /// <param name="expression">The expression for your tree.</param>
        public BExprTree(string expression)
        {
            setExpression(expression);
        }

        /// <summary>
        /// The overload that allows you to specify case sensitivity.
        /// </summary>
        /// <param name="expression">Your expression.</param>
        /// <param name="case_sensitive">True if you want case sensitivity, 
        /// false otherwise.</param>
        public BExprTree(string expression, bool case_sensitive)
        {
            // case_sensitive must be set before setExpression, because updateVars reads it.
            this.case_sensitive = case_sensitive;
            setExpression(expression);
        }

        /// <summary>
        /// Get the truth table for the BExprTree.
        /// </summary>
        /// <returns>Returns the truth table.</returns>
        public TruthTable getTruthTable()
        {
            return truth_table;
        }

        /// <summary>
        /// This method takes a string and parses it into a BExprTree.
        /// </summary>
        /// <param name="expression">The expression you want to turn into a 
        /// BExprTree.</param>
        public void setExpression(string expression)
        {
            //Save the original string
            orig_expression = expression;
            this.expression = expression.Trim();
            try
            {
                // Pre-parse first, then collect the variables, then build the tree from the same
                // upper-cased text, so leaf names match the keys used in evaluate. TruthTable is
                // given this tree only after vars and root are set.
                BExprPreParser bp = new BExprPreParser(this.expression);
                this.expression = bp.getExpression();
                var_count = updateVars();
                root = new BExprNode(this.expression);
                root.setInverted(bp.isInverted() || root.isInverted());
                truth_table = new TruthTable(this);
            }
            catch (BExprPreParseException e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                // vars and var_count are cleared before the exception is passed on. root and
                // truth_table keep any earlier values.
                vars = new ArrayList();
                var_count = 0;
                throw e;
            }
        }

        /// <summary>
        /// Get an ArrayList of our variables in the expression.
        /// </summary>
        /// <returns>Returns the ArrayList of variables.</returns>
        public ArrayList getVars()
        {
            return vars;
        }

        /// <summary>
        /// Returns the variable count of the expression.
        /// </summary>
        /// <returns>Returns the number of variables.</returns>
        public int getVarCount()
        {
            return var_count;
        }

        /// <summary>
        /// Gets the variable names and count inside our expression.
        /// </summary>
        /// <returns>The number of variables in our expression.</returns>
        private int updateVars()
        {
            // Collects the distinct variable names into vars. When case_sensitive is false it also
            // upper-cases expression, and the tree built next relies on that.
            char c;
            string sVar = "";
            ArrayList newVars = new ArrayList();
            bool varFound = false, curIsVarChar = true, varExists = false;

            //If not case sensitive, make everything uppercase.
            if (!case_sensitive)
            {
                expression = expression.ToUpper();
            }

            // The trailing space ensures that the last name is ended and stored inside the loop.
            expression = expression + " ";
            for (int i = 0; i < expression.Length; i++)
            {
                c = expression[i];
                curIsVarChar = BExprParser.isVarChar(c);
                if (!(varFound) & curIsVarChar)
                {
                    varFound = true;
                    sVar = sVar + c;
                }
                else if (varFound)
                {
                    if (!curIsVarChar)
                    {
                        varFound=false;
                        // A name is added only the first time it is seen.
                        for (int j = 0; j < newVars.Count; j++)
                        {
                            if (sVar.CompareTo(newVars[j]) == 0)
                                varExists = true;
                        }
                        if (!varExists)
                            newVars.Add(sVar);
                        else
                            varExists = false;
                        sVar = "";
                    }
                    else
                    {
                        sVar = sVar + c;
                    }
               }
           }

           Object[] RealVarsArray = newVars.ToArray();
           // Sorted with the default string comparer, so the order is alphabetical, not order of
           // appearance: "B*A" gives A, B.
           Array.Sort(RealVarsArray);
           vars = new ArrayList(RealVarsArray);

           return vars.Count;

        }

        /// <summary>
        /// Evaluate the current tree using a Hashtable.
        /// </summary>
        /// <param name="values">A Hashtable with variables as keys and 
        /// "1" or "0" as the values.</param>
        /// <returns>Returns true or false depending how the logic flows.
        /// </returns>
        public bool evaluate(Hashtable values)
        {
            return root.evaluate(values);
        }

        /// <summary>
        /// Evaluate the current tree using a boolean array.
        /// </summary>
        /// <param name="values">An array of boolean values.</param>
        /// <returns>True false depending on how your tree evaluates.</returns>
        public bool evaluate(bool[] values)
        {
            // values[i] is the value of vars[i] in sorted order, so values must be at least
            // var_count long. The booleans become the "1" and "0" strings that BExprNode.evaluate
            // expects.
            Hashtable table = new Hashtable(var_count);

            for (int i = 0; i < var_count; i++)
            {
                table.Add((string)vars[i], values[i]?"1":"0");
            }
            return evaluate(table);
        }

        /// <summary>
        /// Compare this BExprTree's truth table to our current truth table.
        /// </summary>
        /// <param name="aTree">The truth table to compare against.</param>
        /// <returns>Returns true or false depending upon whether the two
        /// truth tables match.</returns>
        public bool compareTo(BExprTree aTree)
        {
            if (getVarCount() == aTree.getVarCount())
                return (sameVars(getVars(), aTree.getVars()) && getTruthTable().Equals(aTree.getTruthTable()));
            else
            {
                // With different variable counts both truth tables are reduced before comparing.
                // This changes the tables of both trees.
                getTruthTable().reduceVars();
                aTree.getTruthTable().reduceVars();
                return getTruthTable().Equals(aTree.getTruthTable());
            }
        }

        private static bool sameVars(ArrayList a, ArrayList b)
        {
            if (a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
            {
                if (!a[i].Equals(b[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Works only on trees of ANDs and ORs, because BExprNode.invert throws on XOR.
        /// </summary>
        public void invert()
        {
            root.invert();
        }

        /// <summary>
        /// Get the string value of this tree.
        /// </summary>
        /// <returns>Returns the string value.</returns>
        public override string ToString()
        {
            return root.ToString(); 
        }
    }
}
