using System;

namespace ExpressionReducer
{
    /// <summary>
    /// Character tests for the expression syntax. OR is '+' or '|', XOR is '#', AND is '*' or
    /// '&amp;', NOT is '^' or '-'. Operator codes are 0 for OR, 1 for XOR and 2 for AND throughout,
    /// with -1 for none.
    /// </summary>
    public class BExprParser
    {
        

        private string expression = "";
        /// <summary>
        /// Get the next operator in the expression starting at startAt.
        /// </summary>
        /// <param name="startAt">Specifies where to start looking for an 
        /// operator.</param>
        /// <param name="expression">Specifies the expression to search.</param>
        /// <returns>Integer value representing the next operator in our 
        /// expression.</returns>
        public static int nextOp(int startAt, string expression)
        {
            // Returns the code of the first operator at or after startAt. A ')' means the scan has
            // reached the end of the current group, so it returns -1.
            char c;
            int i = startAt;
            for (; i < expression.Length; i++)
            {
                c = expression[i];
                if (isOR(c)) return 0;
                else if (isXOR(c)) return 1;
                else if (isAND(c)) return 2;
                // On '(' the scan jumps to the matching ')', and the loop increment then
                // steps past that bracket. So nextOp(0, "(A+B)*C") returns 2.
                if (c == '(')
                {
                    int depth = 1;
                    while (depth > 0 && ++i < expression.Length)
                    {
                        if (expression[i] == '(') depth++;
                        else if (expression[i] == ')') depth--;
                    }
                }

                if (c == ')') return -1;
            }

            return -1;
        }

        /// <summary>
        /// Overloads to allow it to work 'normally' and with the BExprParser.
        /// </summary>
        public static int nextOp(string expression)
        {
           return nextOp(0, expression);
        }

        public int nextOp()
        {
            return nextOp(0, expression);
        }

        /// <summary>
        /// Returns an integer representation of an operator if the char is a 
        /// valid operator, otherwise returns -1.
        /// </summary>
        /// <param name="aChar">Value to check for valid operator.</param>
        /// <returns>The integer representation of the operator.</returns>
        public static int getOp(char aChar)
        {
            // The symbol sets do not overlap, so the test order does not matter. These codes must
            // match getStringOp and the m_operator checks in BExprNode.
            if (isOR(aChar)) return 0;
            else if (isXOR(aChar)) return 1;
            else if (isAND(aChar)) return 2;
            else return -1;
        }

        /// <summary>
        /// Returns the number of valid operators in aStr.
        /// </summary>
        /// <param name="aStr">The string to check for operators.</param>
        /// <returns></returns>
        public static int opCount(String aStr)
        {
            // Counts every operator character, including those inside brackets. NOT symbols are
            // not counted.
            int res = 0;
            for (int i = 0; i < aStr.Length; i++)
            {
                if (isOp(aStr[i])) res++;
            }
            return res;
        }

        /// <summary>
        /// Standard method for determining number of operators as this class 
        /// inherits from Node.
        /// </summary>
        /// <returns></returns>
        public int opCount()
        {
            return opCount(expression);
        }

        /// <summary>
        /// Returns true or false depending whether the char is a + | # * &amp; 
        /// symbol.
        /// </summary>
        /// <param name="aChar">The character to check for being an operator.
        /// </param>
        /// <returns></returns>
        public static bool isOp(char aChar)
        {
            // NOT symbols are not operators here; isNOT tests them separately.
            return (isAND(aChar) || isOR(aChar) || isXOR(aChar));
        }

        /// <summary>
        /// Returns true or false depending whether the string has a + | # * &amp; 
        /// symbol as the first char.
        /// </summary>
        /// <param name="aStr">The string to check for operator.</param>
        /// <returns></returns>
        public static bool isOp(string aStr)
        {
            // Only the first character is tested. An empty string gives false.
            if (aStr.Length > 0)
            {
                char c = aStr[0];
                return (isAND(c) || isOR(c) || isXOR(c));
            }
            else return false;
        }

        /// <summary>
        /// Standard method call to determine if our Node has an + | # * &amp; 
        /// symbol as the first char.
        /// </summary>
        /// <returns></returns>
        public bool isOp()
        {
            if (expression.Length > 0)
            {
                char c = expression[0];
                return (isAND(c) || isOR(c) || isXOR(c));
            }
            else return false;
        }

        /// <summary>
        /// Returns true or false depending whether the char is a + | # * &amp; 
        /// symbol.
        /// </summary>
        /// <param name="aChar">The character to check for being an operator.
        /// </param>
        /// <returns></returns>
        public static bool hasOp(char aChar)
        {
            return isOp(aChar);
        }

        /// <summary>
        /// Returns true or false depending whether the string contains 
        /// a + | # * &amp; symbol.
        /// </summary>
        /// <param name="aStr">The string to check for operator.</param>
        /// <returns></returns>
        public static bool hasOp(string aStr)
        {

            // Finds an operator anywhere, including inside brackets. BExprNode.parse relies on
            // this to spot a leaf that still holds a sub-expression.
            for (int i = 0; i < aStr.Length; i++)
            {
                if (isOp(aStr[i])) return true;
            }

            return false;
        }

        public bool hasOp()
        {
            return hasOp(expression);
        }

        /// <summary>
        /// Determines if a passed char is the 'AND' operator.
        /// </summary>
        /// <param name="aChar">The char to check for 'AND' in.</param>
        /// <returns>Returns true or false based on whether the passed char is 
        /// the 'AND' operator.</returns>
        public static bool isAND(char aChar)
        {
            // Both '*' and '&' mean AND. getStringOp always writes '*' back.
            if (aChar == '*' || aChar == '&') return true;
            else return false;
        }

        /// <summary>
        /// Determines if a passed string is the 'AND' operator.
        /// </summary>
        /// <param name="aStr">The string to check for 'AND' in.</param>
        /// <returns>Returns true or false based on whether the passed string is the 'AND' operator.</returns>
        public static bool isAND(string aStr)
        {
            if (aStr.Length > 0) return isAND(aStr[0]);
            else return false;
        }

        /// <summary>
        /// Determines if our Node is the 'AND' operator.
        /// </summary>
        /// <returns>Returns true or false based on whether our Node is the 
        /// 'AND' operator.</returns>
        public bool isAND()
        {
            if (expression.Length > 0) return isAND(expression[0]);
            else return false;
        }

        /// <summary>
        /// Determines if a passed char is the 'OR' operator.
        /// </summary>
        /// <param name="aChar">The char to check for 'OR' in.</param>
        /// <returns>Returns true or false based on whether the passed char is 
        /// the 'OR' operator.</returns>
        public static bool isOR(char aChar)
        {
            if (aChar == '+' || aChar == '|') return true;
            else return false;
        }

        /// <summary>
        /// Determines if a passed string is the 'OR' operator.
        /// </summary>
        /// <param name="aStr">The string to check for 'OR' in.</param>
        /// <returns>Returns true or false based on whether the 
        /// passed string is the 'OR' operator.</returns>
        public static bool isOR(string aStr)
        {
            if (aStr.Length > 0) return isOR(aStr[0]);
            else return false;
        }

        /// <summary>
        /// Determines if our Node is the 'OR' operator.
        /// </summary>
        /// <returns>Returns true or false based on whether our Node is the 
        /// 'OR' operator.</returns>
        public bool isOR()
        {
            if (expression.Length > 0) return isOR(expression[0]);
            else return false;
        }

        /// <summary>
        /// Determines if a passed char is the 'XOR' operator.
        /// </summary>
        /// <param name="aChar">The char to check for 'XOR' in.</param>
        /// <returns>Returns true or false based on whether the passed 
        /// char is the 'XOR' operator.</returns>
        public static bool isXOR(char aChar)
        {
            if (aChar == '#') return true;
            else return false;
        }

        /// <summary>
        /// Determines if a passed string is the 'XOR' operator.
        /// </summary>
        /// <param name="aStr">The string to check for 'XOR' in.</param>
        /// <returns>Returns true or false based on whether 
        /// the passed string is the 'XOR' operator.</returns>
        public static bool isXOR(string aStr)
        {
            if (aStr.Length > 0) return isXOR(aStr[0]);
            else return false;
        }

        /// <summary>
        /// Determines if our Node is the 'XOR' operator.
        /// </summary>
        /// <returns>Returns true or false based on whether our Node is the 
        /// 'XOR' operator.</returns>
        public bool isXOR()
        {
            if (expression.Length > 0) return isXOR(expression[0]);
            else return false;
        }

        /// <summary>
        /// Determines if a passed char is the 'NOT' operator.
        /// </summary>
        /// <param name="aChar">The char to check for '^' or '-' in.</param>
        /// <returns>Returns true or false based on whether the passed char is 
        /// the 'NOT' operator.</returns>
        public static bool isNOT(char aChar)
        {
            // '-' means NOT, not a binary operator, so it can never occur inside a variable name.
            if ( aChar == '^' || aChar == '-') return true;
            else return false;
        }

        /// <summary>
        /// Determines if a passed string is the 'NOT' operator.
        /// </summary>
        /// <param name="aStr">The string to check for '^' or '-' in.</param>
        /// <returns>Returns true or false based on whether the 
        /// passed string is the 'NOT' operator.</returns>
        public static bool isNOT(string aStr)
        {
            if (aStr.Length > 0) return isNOT(aStr[0]);
            else return false;
        }

        /// <summary>
        /// Determines if our Node is the 'NOT' operator.
        /// </summary>
        /// <returns>Returns true or false based on whether our Node is the
        /// 'NOT' operator.</returns>
        public bool isNOT()
        {
            if (expression.Length > 0) return isNOT(expression[0]);
            else return false;
        }

        /// <summary>
        /// Returns true or false if the passed char is the 'NOT' operator.
        /// </summary>
        /// <param name="aChar">The char to check for being 
        /// the 'NOT' operator.</param>
        /// <returns></returns>
        public static bool hasNOT(char aChar)
        {
            return isNOT(aChar);
        }

        /// <summary>
        /// Returns true or false if the passed string contains the 
        /// 'NOT' operator.
        /// </summary>
        /// <param name="aStr">The string to check for the 'NOT' operator.
        /// </param>
        /// <returns></returns>
        public static bool hasNOT(string aStr)
        {

            // Finds a NOT anywhere in the string, not only at the start.
            for (int i = 0; i < aStr.Length; i++)
            {
                if (isNOT(aStr[i])) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true or false if our Node contains the 'NOT' operator.
        /// </summary>
        /// <returns></returns>
        public bool hasNOT()
        {
            return hasNOT(expression);
        }

        /// <summary>
        /// Returns true if aChar is not an operator, a 'NOT' symbol, 
        /// whitespace or a parenthesis.
        /// </summary>
        /// <param name="aChar">The char to check for variable validity.</param>
        /// <returns></returns>
        public static bool isVarChar(char aChar)
        {
            // Any other character is a name character, including letters, digits and other
            // punctuation, so "X1" is one variable. Only the plain space is excluded among
            // whitespace characters.
            return (!isOp(aChar) && !isNOT(aChar) && aChar!=' '
                && aChar!='(' && aChar != ')');
        }

        /// <summary>
        /// Returns true if aStr's first character is a valid variable 
        /// character (not an operator, etc.).
        /// </summary>
        /// <param name="aStr">The string to check for validity.</param>
        /// <returns></returns>
        public static bool isVarChar(string aStr)
        {
            if (aStr.Length > 0)
            {
                char c = aStr[0];
                return (!isOp(c) && !isNOT(c) && c != ' '
                && c != '(' && c != ')');
            }
            else return false;
        }

        /// <summary>
        /// Returns true if expression's first character is a valid variable 
        /// character (not an operator, etc.).
        /// </summary>
        /// <returns></returns>
        public bool isVarChar()
        {
            if (expression.Length > 0)
            {
                char c = expression[0];
                return (!isOp(c) && !isNOT(c) && c != ' '
                && c != '(' && c != ')');
            }
            else return false;
        }

        /// <summary>
        /// The inverse of getOp, using the first spelling of each operator. An unknown code gives
        /// an empty string.
        /// </summary>
        public static string getStringOp(int anOp)
        {
            if (anOp == 0) return "+";
            else if (anOp == 1) return "#";
            else if (anOp == 2) return "*";
            else return "";
        }
    }
}
