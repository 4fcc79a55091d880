using System;
using System.Collections;

namespace ExpressionReducer
{
    /// <summary>
    /// One node of the parse tree. node_type 0 is a leaf holding var_name, 1 is an operator node
    /// with left and right children, and -1 is an empty node. inverted negates this node's result.
    /// </summary>
    class BExprNode
    {
        /// <summary>
        /// The original expression.
        /// </summary>
        public string orig_expression;

        /// <summary>
        /// Our copy of the expression to work with.
        /// </summary>
        private string expression;

        /// <summary>
        /// Children.
        /// </summary>
        private BExprNode left;
        private BExprNode right;

        /// <summary>
        /// Node types: 0 - variable, 1 - operator
        /// </summary>
        private int node_type = -1;

        /// <summary>
        /// Parsed operator (-1 if no operator in node).
        /// </summary>
        private int m_operator = -1;

        /// <summary>
        /// The variable name if this node is a leaf (variable).
        /// </summary>
        private string var_name = "";

        /// <summary>
        /// If the variable is inverted or not.
        /// </summary>
        private bool inverted = false;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BExprNode()
        {
            expression = "";
            orig_expression = "";
            left = null;
            right = null;
            inverted = false;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="expression">A single variable or an 
        /// operator between variables.</param>
        public BExprNode(string expression)
        {
            left = null;
            right = null;
            inverted = false;
            // The text is trimmed, saved, then regrouped before parse, so each node sees at most
            // one top-level operator with its operands in parentheses.
            this.expression = expression.Trim();

            //Save the original string
            orig_expression = expression.Trim();

            //This removes any grouping we've done and does proper grouping
            this.expression = BExprPreParser.getGroupedExpr(this.expression);

            //Parse the expression into individual tokens
            parse();
        }

        /// <summary>
        /// This method checks for parentheses around the string sent in and 
        /// strips them if found.
        /// </summary>
        /// <param name="aStr">The string to check and strip the 
        /// parentheses for.</param>
        /// <returns>The stripped string (if stripped)</returns>
        public static String stripParentheses(String aStr)
        {
            // Leading '(' and trailing ')' are counted separately, not matched as pairs, so "((A)"
            // gives "A". An empty string comes back empty.
            int start = 0, end = aStr.Length;
            for (int i = 0; i < aStr.Length; i++)
            {
                if (aStr[i] != '(')
                {
                    start = i;
                    break;
                }
            }

            for (int i = aStr.Length-1; i >= 0; i--)
            {
                if (aStr[i] != ')')
                {
                    end = i+1;
                    break;
                }
            }

            int length = end-start;

            return aStr.Substring(start, length);
        }

        /// <summary>
        /// This method parses the expression into nodes and their children.
        /// </summary>
        private void parse()
        {
            if (expression.Length > 0) //check to make sure we're not done
            {

                // Leading NOTs are read before the first operand, so "^A+B" inverts only the left
                // child A.
                bool node_inverted = checkInverted();
                string v = parseVar();

                //But if we're here it could be of the form 
                //(A+B)....or(A)...or....A +(B) or (A)+B
                //We've stripped parenthesis and have (A+B)...(A)...... etc.
                //so if left and right are empty here and it's a variable
                //we finish parsing.

                if (expression.Length != 0) //If there's any expression left..
                {
                    //.. then this node has children

                    node_type = 1;

                    // Each child is built through the constructor, so its text is regrouped and
                    // parsed recursively.
                    left = new BExprNode(v);
                    left.setInverted(node_inverted);

                    m_operator = parseOp();

                    node_inverted = checkInverted();
                    v = parseVar();

                    right = new BExprNode(v);
                    right.setInverted(node_inverted);
                }
                else
                {
                    node_type = 0;
                    var_name = v;
                    // XOR keeps a NOT picked up in an earlier pass of parse on this same node (see
                    // the re-parse below) instead of overwriting it.
                    setInverted(isInverted() ^ node_inverted);
                }

                //if there are no children, but we have a variable
                //parse the variable again (something is HERE).
                if ((right == null) && (left == null) && (node_type == 0))
                {
                    // A leaf whose name still holds an operator or NOT is a whole group taken by
                    // parseVar. For example, "(A+B)" yields the leaf "A+B". It is regrouped and
                    // parsed again in place.
                    if (BExprParser.hasOp(var_name) || 
                        BExprParser.hasNOT(var_name))
                    {
                        expression = BExprPreParser.getGroupedExpr(var_name);
                        parse();
                    }
                    else
                    {
                        var_name = stripParentheses(var_name);
                    }
                }
            }
            else
            {
                // An empty expression gives an empty node that evaluates to false and prints as
                // "".
                node_type = -1;
                var_name = "";
            }
        }

        /// <summary>
        /// This method parses the first variable in the expression.
        /// </summary>
        /// <returns>The first variable found by parsing the expression.
        /// The expression has the variable removed.</returns>
        private String parseVar()
        {
            // Removes the first operand from expression and returns it. A group that starts with
            // '(' is returned without its outer pair: "(A+B)*C" returns "A+B" and leaves "*C".
            // Otherwise the run of variable characters is returned.
            int par_count = 0;
            int i = 0;
            char c;
            String retVal = "";

            if (expression.Length > 0)
            {

                if (expression.StartsWith("("))
                {
                    par_count = 1;
                    for (i = 1; i < expression.Length; i++)
                    {
                        c = expression[i];

                        // ')' is counted before the zero test and '(' after it. Inner brackets are
                        // therefore kept, and only the group's own closing bracket is left out.
                        if (c == ')') par_count--;

                        if (par_count == 0)
                        {
                            break;
                        }

                        if (c == '(') par_count++;

                        retVal += c;
                    }

                    // i is the index of the closing bracket, so the rest starts just past it. With
                    // no closing bracket the whole text is used up.
                    if (i + 1 < expression.Length)
                    {
                        expression = expression.Substring(i + 1);
                    }
                    else
                    {
                        expression = "";
                    }
                }
                else
                {

                    for (i = 0; i < expression.Length; i++)
                    {
                        c = expression[i];
                        if (!BExprParser.isVarChar(c))
                        {
                            break;
                        }
                        retVal += c;
                    }

                    // The first non-name character (operator, NOT, bracket or space) stays in
                    // expression for the next step.
                    if (i < expression.Length)
                        expression = expression.Substring(i);
                    else expression = "";
                }

            }
            return retVal;
        }

        /// <summary>
        /// This method parses the first operator in the expression.
        /// </summary>
        /// <returns>The first operator found by parsing the expression.  
        /// The expression has the operator removed.</returns>
        private int parseOp()
        {
            // Removes and returns the leading operator code (0 OR, 1 XOR, 2 AND). If the first
            // character is not an operator, returns -1 and leaves expression as it is.
            char c;
            int retVal;

            if (expression.Length > 0)
            {

                c = expression[0];

                retVal = BExprParser.getOp(c);

                if (retVal == -1) return -1;
            }
            else
            {
                return -1;
            }

            expression = expression.Substring(1);

            return retVal;
        }

        /// <summary>
        /// Calls evaluate for this node or one of its children and returns 
        /// the result.
        /// </summary>
        /// <param name="values"></param>
        /// <returns>The boolean result for the expression as evaluated 
        /// starting at this node.</returns>
        public bool evaluate(Hashtable values)
        {
            // values maps each leaf name to the string "1" or "0", and any other value counts as
            // false. Every leaf name must be a key, because a missing key gives null and Equals is
            // then called on it.
            if (node_type == -1) return false;

            if (node_type == 0) return (values[var_name].Equals("1") ^ inverted);

            if (node_type == 1)
            {
                bool leftVal = left.evaluate(values);
                bool rightVal = right.evaluate(values);

                // inverted is applied after the operator, so an inverted OR node yields NOR.
                if (m_operator == 0) return ((leftVal | rightVal) ^ inverted);

                if (m_operator == 1) return (leftVal ^ rightVal ^ inverted);

                if (m_operator == 2) return ((leftVal & rightVal) ^ inverted);

                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns true if this node is inverted
        /// </summary>
        /// <returns>Returns true or false, uses C# convention</returns>
        public bool isInverted()
        {
            return inverted;
        }

        /// <summary>
        /// This method makes this node inverted or not inverted.
        /// </summary>
        /// <param name="inverted">true if you want this to 
        /// node to be inverted</param>
        public void setInverted(bool inverted)
        {
            this.inverted = inverted;
        }

        /// <summary>
        /// This allows us to check to make sure the variable 
        /// isn't inverted before proceeding.
        /// </summary>
        /// <returns>Returns true or false, uses C# standard.</returns>
        private bool checkInverted()
        {
            // Each leading NOT toggles the result, so "^^A" is not inverted.
            bool retVal = false;

            while (expression.Length > 0 && BExprParser.isNOT(expression[0]))
            {
                expression = expression.Substring(1);
                retVal = !retVal;
            }

            return retVal;
        }

        /// <summary>
        /// Invert this node.
        /// </summary>
        public void invert()
        {
            // De Morgan: an operator node swaps OR and AND and inverts both children, and its own
            // inverted flag is left alone. XOR has no such swap, so it throws. An empty node is
            // left as it is.
            if (node_type == 0)
            {
                inverted = !inverted;
            }
            else if (node_type == 1)
            {
                if (m_operator == 0)
                {
                    m_operator = 2;
                }
                else if (m_operator == 2)
                {
                    m_operator = 0;
                }
                else
                {
                    throw new Exception(
                    "Can only invert trees with ANDs and ORs exclusively");
                }
                left.invert();
                right.invert();
            }
            
        }
        /// <summary>
        /// This returns a string representation of this node and all of it's 
        /// children.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A leaf with the same operator as its parent prints without brackets, and any other
            // operator child is bracketed. OR is spaced and the rest are not, for example "A*B +
            // ^C".
            if (node_type == 0) return (inverted ? "^" + var_name : var_name);

            if (node_type == 1)
            {
                string lStr, rStr;
                if (left.node_type == 0 || left.m_operator == m_operator)
                    lStr = left.ToString();
                else lStr = "(" + left.ToString() + ")";
                if (right.node_type == 0 || right.m_operator == m_operator)
                    rStr = right.ToString();
                else rStr = "(" + right.ToString() + ")";
                string s;
                if (m_operator == 0)
                    s = lStr + " " + BExprParser.getStringOp(m_operator) + 
                        " " + rStr;
                else s = lStr + BExprParser.getStringOp(m_operator) + rStr;
                return (inverted ? "^(" + s + ")" : s);
            }

            return "";
        }
    }
}
