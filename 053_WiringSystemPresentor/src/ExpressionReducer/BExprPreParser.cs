/*
 * Checks and normalises a boolean expression string, then regroups it so its top-level operator is
 * explicit. setExpression runs validate before group, so grouping always sees the cleaned string:
 * spaces removed, implicit ANDs inserted and one whole-expression bracket pair stripped. A broken
 * rule throws BExprPreParseException before grouping starts. The static getGroupedExpr is also
 * called on its own by BExprNode.
 */
using System;

namespace ExpressionReducer
{
    public class BExprPreParser
    {
        private string expression;
        /// <summary>
        /// Set by validate only when the whole expression was wrapped in one pair of brackets;
        /// otherwise an odd count of leading NOTs stays in the string as a single '^'.
        /// </summary>
        private bool inverted = false;

        public BExprPreParser() : this("")
        {
        }
        public BExprPreParser(string expression)
        {
            this.setExpression(expression);
        }

        public bool isInverted()
        {
            return inverted;
        }

        public void setExpression(string expression)
        {
            this.expression = expression;
            this.validate();
            this.group();
        }

        public string getExpression()
        {
            return expression;
        }

        private void validate()
        {
            int parCount = 0;
            int expLastIndex;
            char curChar, lastChar = '\0';
            string newExpr = "";
            // Tested before leading NOTs are removed, so "^(A+B)" counts as not surrounded and
            // keeps its brackets.
            bool paramIsSurrounded = expression.IndexOf("(") == 0;

            bool expressionInvert = false;

            if (expression.Length > 0)
            {
                // An odd number of leading NOTs leaves expressionInvert true, and "^^A" cancels
                // out. The check for a leading or trailing operator runs after the NOTs are removed.
                if (BExprParser.isNOT(expression[0]))
                {
                    while (expression.Length > 0 && BExprParser.isNOT(expression[0]))
                    {
                        expressionInvert = !expressionInvert;
                        expression = expression.Substring(1);
                    }
                    if (expression.Length == 0) throw new BExprPreParseException("Empty expression");
                }
                if (BExprParser.isOp(expression[0]) || BExprParser.isOp(expression[expression.Length - 1]))
                {
                    throw new BExprPreParseException("Expression cannot start or end with an operator");
                }
            }
            else
            {
                throw new BExprPreParseException("Empty expression");
            }

            expLastIndex = expression.Length - 1;

            //Check for balanced parentheses
            for (int i = 0; i < expression.Length; i++)
            {
                curChar = expression[i];
                if (curChar == '(') parCount++;
                else if (curChar == ')')
                {
                    parCount--;
                    if (parCount < 0) throw new BExprPreParseException("Unbalanced closing bracket at character " + i);
                    // The first point where depth returns to zero must be the last character for
                    // the brackets to wrap everything; "(A)+(B)" closes at index 2, so it is not
                    // surrounded.
                    if (parCount == 0 && paramIsSurrounded)
                    {
                        if (i != expLastIndex)
                        {
                            paramIsSurrounded = false;
                        }
                    }
                }
            }

            if (parCount != 0) throw new BExprPreParseException("The expression is missing a closing bracket somewhere");

            // This pass rebuilds the string, inserting '*' where two operands touch: "A(B+C)"
            // becomes "A*(B+C)" and "(A)(B)" becomes "(A)*(B)". An operator or ')' right after '('
            // throws, so "()" is rejected. Spaces are dropped without updating lastChar, so "A+
            // *B" still counts as two consecutive operators.
            for (int i = 0; i < expression.Length; i++)
            {
                curChar = expression[i];
                if (curChar == ' ') continue;
                //check for parenthesis
                if (curChar == '(' && i != 0 && lastChar != '(' && (!BExprParser.isOp(lastChar) && !BExprParser.isNOT(lastChar)))
                    newExpr += "*";
                //Check for A(B+C) or (B*C)A
                else if ((lastChar == ')' && (curChar != '(' && curChar != ')' && !BExprParser.isOp(curChar))))
                    newExpr += "*";
                //Check for operators in invalid locations
                else if ((BExprParser.isOp(curChar) || curChar == ')') && lastChar == '(')
                    throw new BExprPreParseException("The expression is invalid near character " + i);
                //Check for consecutive operators
                else if (BExprParser.isOp(curChar) && BExprParser.isOp(lastChar))
                    throw new BExprPreParseException("Two consecutive operators near character " + i);

                newExpr += curChar;
                lastChar = curChar;
            }
            // The NOT parity goes into the inverted flag and the first and last characters are
            // cut: "(A+B)" has length 5, so Substring(1, 3) gives "A+B". Only one pair is removed,
            // so "((A))" becomes "(A)".
            if (paramIsSurrounded)
            {
                inverted = expressionInvert;
                if (newExpr.Length > 1)
                {
                    int length = newExpr.Length - 1;
                    newExpr = newExpr.Substring(1, length - 1);
                }
            }
            else if (expressionInvert)
            {
                newExpr = "^" + newExpr;
            }
            expression = newExpr;

        }

        private void group()
        {
            expression = getGroupedExpr(expression);
        }
        
        /// <summary>
        /// Copies characters into grp1 until it meets the operator to split on, which goes to grp2;
        /// everything after goes to grp3. An operator becomes the split when no operator follows it
        /// at this level, or when the next one is AND and it is not, so AND binds tighter.
        /// Bracketed groups are copied whole and never split.
        /// </summary>
        public static string getGroupedExpr(string expression)
        {
            string grp1 = "", grp2 = "", grp3 = "";
            string par;
            char c, c1;
            bool opIsOr = false;
            int nextOpValue, currentOpValue;

            // or_count above 1 means grp1 holds an operator; expr_count starts at 1 and grows with
            // each operator copied into grp3.
            int or_count = 0;
            int expr_count = 1;

            int endIndex, pars;
            int expLastIndex = expression.Length-1;
            for (int i = 0; i < expression.Length; i++)
            {
                c = expression[i];
                if (BExprParser.isOp(c))
                {
                    currentOpValue = BExprParser.getOp(c);
                    if (!opIsOr)
                    {
                        or_count++;
                        nextOpValue = BExprParser.nextOp(i + 1, expression);
                        // For "A+B*C" the '+' sees '*' next and splits, giving "A+(B*C)"; for
                        // "A*B+C" the '*' stays in grp1 and the last '+' splits, giving "(A*B)+C";
                        // "A+B+C" becomes "(A+B)+C".
                        if ((nextOpValue == 2 && currentOpValue != 2) || nextOpValue == -1)
                        {
                            grp2 = grp2 + c;
                            opIsOr = true;
                        }
                        else
                        {
                            grp1 = grp1 + c;
                        }
                    }
                    else
                    {
                        grp3 = grp3 + c;
                        expr_count++;
                    }
                }
                else if (c == '(')
                {
                    pars = 0;
                    endIndex = expression.Length;
                    for (int j = i; j < expression.Length; j++)
                    {
                        c1 = expression[j];
                        if (c1 == '(')
                        {
                            pars++;
                        }
                        else if (c1 == ')')
                        {
                            --pars;
                            if (pars == 0)
                            {
                                endIndex = j;
                                break;
                            }
                        }
                    }

                    int length = endIndex - (i + 1);
                    par = "(" + expression.Substring(i + 1, length) + ")";
                    // Jumping i to the closing bracket lets the loop's increment step past it;
                    // with no match, endIndex stays at the string length and the rest of the
                    // string is taken.
                    i = endIndex;
                    if (opIsOr)
                        grp3 = grp3 + par;
                    else grp1 = grp1 + par;
                }
                else
                {
                    if (opIsOr)
                    {
                        grp3 = grp3 + c;
                    }
                    else
                    {
                        grp1 = grp1 + c;
                    }
                }
            }
            // With no top-level operator, such as "A" or "(A+B)", grp3 is empty and the string
            // comes back unchanged.
            if ((!String.IsNullOrEmpty(grp1)) && (!String.IsNullOrEmpty(grp3)))
            {
                if (or_count > 1)
                    grp1 = "(" + grp1 + ")";
                if (expr_count > 1)
                    grp3 = "(" + grp3 + ")";
            }
            return grp1 + grp2 + grp3;
        }
    }
}
