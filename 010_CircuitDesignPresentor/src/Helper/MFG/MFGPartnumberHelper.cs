/*
 * Evaluates a boolean option expression against a part number's OptionFair flags, and separately
 * checks the raw syntax of such expressions. Pass replaces each option name with 1 or 0, then
 * passes the digit string through Parser, InfixToPostfix and PostFixEvaluator, in that order. '+'
 * acts as OR and '*' as AND, while '^' or '-' negates the operand after it; every intermediate
 * value is clamped to 0 or 1. Parser, InfixToPostfix and PostFixEvaluator keep their working list
 * or stack in a field, so Pass creates a fresh instance of each per call.
 * InvalidOptionExpressionCheck works only on character positions and never evaluates anything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Misc;
using System.Text.RegularExpressions;
using System;
using System.Text;
using CircuitDesignPackage.Manager.List;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static class MFGPartnumberHelper
    {
        /// <summary>
        /// Example: flags {A:true, B:false} and "A*(B+C)". C is not a key, so it becomes "A*(B+0)",
        /// then "1*(0+0)", then postfix "1 0 0 + *". The OR gives 0 and the AND gives 0, so the
        /// result is false. An empty expression imposes no condition and passes.
        /// </summary>
        public static bool Pass(MFGPartNumberData partnumber, string optionExpression)
        {
            if (string.IsNullOrEmpty(optionExpression))
                return true;

            // A non-empty expression cannot be satisfied when the part number has no flags at all.
            if (partnumber.OptionFair.Count == 0)
                return false;

            string optionExpressionTmp = string.Copy(optionExpression.Trim());
            // Splitting on the operator and bracket characters leaves only the option names.
            // Surrounding spaces are trimmed from each name.
            List<string> elements = optionExpressionTmp.Split(new char[] { '(', ')', '+', '*', '^', '-', '[', ']' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            // Names absent from OptionFair are set to "0", so an unknown option counts as not
            // selected. Except yields each such name once.
            IEnumerable<string> reploaceList = elements.Except(partnumber.OptionFair.Keys);
            if (reploaceList.Count() != 0)
            {
                // Substitution replaces whole option names only, never part of a longer name.
                optionExpressionTmp = reploaceList.Aggregate(optionExpressionTmp, (string current, string option) => ReplaceToken(current, option.ToString(), "0"));
            }

            // Every key is substituted, including keys the expression never mentions; ReplaceToken
            // simply finds nothing for those.
            foreach (var item in partnumber.OptionFair.OrderByDescending(x => x.Key.Length))
            {
                string replaceValue = "";
                if (item.Value == true)
                    replaceValue = "1";
                else
                    replaceValue = "0";
                optionExpressionTmp = ReplaceToken(optionExpressionTmp, item.Key, replaceValue);
            }

            // An expression that contains no option names, such as "()", reaches this point
            // unchanged (when it has no surrounding spaces) and is rejected.
            if (optionExpression.Equals(optionExpressionTmp))
                return false;
            //transform to post fix
            string str = optionExpressionTmp;

            Parser parser = new Parser();
            List<IElement> elementsresult = parser.Parse(str);

            InfixToPostfix infixToPostfix = new InfixToPostfix();
            // When the parentheses do not balance, the conversion returns an empty list, and
            // Evaluate turns that into false.
            elementsresult = infixToPostfix.ConvertFromInfixToPostFix(elementsresult);

            PostFixEvaluator postFixEvaluator = new PostFixEvaluator();
            bool evaluateResult = postFixEvaluator.Evaluate(elementsresult);

            return evaluateResult;
        }

        /// <summary>
        /// Replaces a token only when it stands alone: it must be preceded by the start of the
        /// text, whitespace or one of ()+*^-[], and followed by the end or one of the same. For
        /// example, token "A" in "AB+A" gives "AB+1".
        /// </summary>
        private static string ReplaceToken(string text, string token, string value)
        {
            string pattern = @"(?<=^|[\s()+*^\-\[\]])" + Regex.Escape(token) + @"(?=$|[\s()+*^\-\[\]])";
            return Regex.Replace(text, pattern, value);
        }


        /// <summary>
        /// Returns false at the first rule broken, otherwise true. The OptHelper lists are used as
        /// character positions in str, and every neighbour check guards against indexing past
        /// either end.
        /// </summary>
        public static bool InvalidOptionExpressionCheck(string optionStr)
        {

            string str = optionStr;
            // A one-character expression must be an ASCII letter or digit. A null string throws
            // here on Length.
            if (str.Length == 1)
            {
                if (!CheckEnglishNumber(str))
                    return false;
            }
            List<int> leftBraIndex = OptHelper.LeftBraIndex(str);
            List<int> rightBraIndex = OptHelper.RightBraIndex(str);
            List<int> andIndex = OptHelper.AndIndex(str);
            List<int> orIndex = OptHelper.OrIndex(str);
            List<int> notIndex = OptHelper.NotIndex(str);
            // Only the bracket counts and the first and last positions are compared, not every
            // pair. For example, ")(" fails because the first '(' comes after the first ')'.
            if (leftBraIndex.Count != rightBraIndex.Count)
                return false;

            if (leftBraIndex.Count != 0)
            {
                if (leftBraIndex[leftBraIndex.Count - 1] > rightBraIndex[rightBraIndex.Count - 1])
                    return false;
                if (leftBraIndex[0] > rightBraIndex[0])
                    return false;

            }

            // A bracket other than at position 0 must follow a space, an operator, or another
            // opening bracket of any kind, so "A(" is rejected.
            foreach (int a in leftBraIndex)
            {
                if (a == 0)//因為是表達式
                    continue;
                if (str[a - 1] == ' ' || str[a - 1] == '*' || str[a - 1] == '+' || str[a - 1] == '^' || str[a - 1] == '-' || str[a - 1] == '(' || str[a - 1] == '{' || str[a - 1] == '[')
                    continue;
                else
                    return false;
            }
            // Mirrors the rule above: a bracket not at the end must be followed by a space, an
            // operator or a closing bracket.
            foreach (int a in rightBraIndex)
            {
                if (a == str.Length - 1)
                    continue;
                if (str[a + 1] == ' ' || str[a + 1] == '*' || str[a + 1] == '+' || str[a + 1] == '^' || str[a + 1] == '-' || str[a + 1] == ')' || str[a + 1] == '}' || str[a + 1] == ']')
                    continue;
                else
                    return false;
            }

            // Such an operator may not sit at either end and may not touch '*' or '+' on either
            // side, so "A**B" fails.
            foreach (int a in andIndex)//前後不能是計算子
            {
                if (a == 0 || a == str.Length - 1)
                {
                    return false;
                }
                if (str[a - 1] == '*' || str[a - 1] == '+')
                    return false;
                if (str[a + 1] == '*' || str[a + 1] == '+')
                    return false;
            }
            // Same neighbour rules as the loop above, applied to the OrIndex positions.
            foreach (int a in orIndex)
            {
                if (a == 0 || a == str.Length - 1)
                {
                    return false;
                }
                if (str[a - 1] == '*' || str[a - 1] == '+')
                    return false;
                if (str[a + 1] == '*' || str[a + 1] == '+')
                    return false;
            }
            // A position at the very start is allowed. Elsewhere it must follow a space, '*', '+'
            // or an opening bracket, must not be last, and must not be followed by '*', '+' or a
            // closing bracket.
            foreach (int a in notIndex)
            {
                if (a == 0)
                    continue;
                if (a == str.Length - 1)
                {
                    return false;
                }
                if (!(str[a - 1] == ' ' || str[a - 1] == '*' || str[a - 1] == '+' || str[a - 1] == '(' || str[a - 1] == '{' || str[a - 1] == '['))
                    return false;
                if (str[a + 1] == '*' || str[a + 1] == '+' || str[a + 1] == ')' || str[a + 1] == '}' || str[a + 1] == ']')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when the text contains at least one ASCII letter or digit anywhere; other
        /// characters do not matter.
        /// </summary>
        public static bool CheckEnglishNumber(string str)
        {
            bool flag = true;
            Regex reg2 = new Regex("[a-zA-Z]");
            bool b = reg2.IsMatch(str);
            Regex reg3 = new Regex("[0-9]");
            bool c = reg3.IsMatch(str);
            if (!b && !c)
                flag = false;
            return flag;
        }
    }

    /// <summary>
    /// Tokenizes a 0/1 expression. Parse and Parse2 both clear and return the same field list, so a
    /// second call on one Parser overwrites the list returned by the first.
    /// </summary>
    public class Parser
    {
        private readonly List<IElement> e = new List<IElement>();

        /// <summary>
        /// Runs of digits become one NumberElement, and the six operator characters become
        /// OperatorElements. Spaces, letters, '[', ']' and '/' are dropped. For example, "1 *(0+1)"
        /// gives 1, *, (, 0, +, 1, ).
        /// </summary>
        public List<IElement> Parse(string s)
        {
            e.Clear();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; ++i)
            {
                char c = s[i];
                if (char.IsDigit(c))
                    sb.Append(c);
                if (i + 1 < s.Length)
                {
                    char c2 = s[i + 1];
                    // The digit run is flushed by looking one character ahead, so a number is
                    // emitted before any operator that directly follows it.
                    if (!char.IsDigit(c2) && sb.Length > 0)
                    {
                        e.Add(new NumberElement(sb.ToString()));
                        sb.Remove(0, sb.Length);
                    }
                }
                if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')')
                    e.Add(new OperatorElement(c));
            }
            // A number at the very end has no following character to trigger the look-ahead flush,
            // so it is emitted here.
            if (sb.Length > 0)
                e.Add(new NumberElement(sb.ToString()));
            return e;
        }

        /// <summary>
        /// Same scan as Parse, but each digit run is kept as an unparsed string in
        /// NumberElement_BitArray.
        /// </summary>
        public List<IElement> Parse2(string s)
        {
            e.Clear();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; ++i)
            {
                char c = s[i];
                if (char.IsDigit(c))
                    sb.Append(c);
                if (i + 1 < s.Length)
                {
                    char c2 = s[i + 1];
                    if (!char.IsDigit(c2) && sb.Length > 0)
                    {
                        e.Add(new NumberElement_BitArray(sb.ToString()));
                        sb.Remove(0, sb.Length);
                    }
                }
                if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')')
                    e.Add(new OperatorElement(c));
            }
            if (sb.Length > 0)
                e.Add(new NumberElement_BitArray(sb.ToString()));
            return e;
        }
    }

    /*
     *  An implementation of shunting-yard algorithm to convert
     *  infix expressions to postfix.
     */
    public class InfixToPostfix
    {
        /// <summary>
        /// Holds the result of the last conversion; it is cleared at the start of each conversion
        /// and read by ToString.
        /// </summary>
        private readonly List<IElement> converted = new List<IElement>();

        /**	Returns the precedence of the operator. The smaller
         *	the value, the higher the precedence. */
        private static int Precedence(OperatorElement c)
        {
            switch (c.type)
            {
                case OperatorType.EXPONENTIAL:
                    return 2;
                case OperatorType.MULTIPLY:
                case OperatorType.DIVIDE:
                    return 3;
                case OperatorType.ADD:
                case OperatorType.SUBTRACT:
                    return 4;
            }
            // Both parentheses get int.MaxValue, so an ordinary operator always ranks above '('
            // and never pops past it. Because '-' is typed EXPONENTIAL, it shares the top
            // precedence with '^'.
            return int.MaxValue;
        }

        /// <summary>
        /// Moves operators from the stack to the output while the incoming one does not outrank the
        /// top. For ')', nothing outranks MaxValue, so popping continues until '('.
        /// </summary>
        public void ProcessOperators(Stack<IElement> st, IElement element, IElement top)
        {
            while (st.Count > 0 && !(Precedence((OperatorElement)element) < Precedence((OperatorElement)top)))
            {  // pop stacks while precedence of the top is more or equal to the operator
                IElement op = st.Pop();
                // The '(' is removed from the stack but not output, which consumes the matching
                // pair.
                if (((OperatorElement)op).type == OperatorType.OPAREN)
                    break;
                converted.Add(op);
                if (st.Count > 0)
                    top = st.First();
            }
        }

        /// <summary>
        /// Shunting-yard over a copy of the input. Example: 1, +, 0, *, 1 gives "1 0 1 * +",
        /// because '*' (3) outranks '+' (4) and is pushed on top of it.
        /// </summary>
        public List<IElement> ConvertFromInfixToPostFix(List<IElement> e)
        {
            converted.Clear();

            List<IElement> input = new List<IElement>(e);
            Stack<IElement> st = new Stack<IElement>();
            int count = 0;
            // take each token from the input
            foreach (IElement element in input)
            {
                if (element.GetType() == typeof(OperatorElement))
                {
                    // count tracks open parentheses: it rises for each '(' and falls for each ')'
                    // handled against a non-empty stack.
                    if (st.Count == 0 || ((OperatorElement)element).type == OperatorType.OPAREN)
                    {
                        st.Push(element);
                        if (((OperatorElement)element).type == OperatorType.OPAREN)
                            count++;
                    }
                    else
                    {
                        IElement top = st.First();
                        if (((OperatorElement)element).type == OperatorType.CPAREN)
                        {
                            ProcessOperators(st, element, top);
                            count--;
                        }
                        else if (Precedence((OperatorElement)element) < Precedence((OperatorElement)top))  // push operators if stack is empty or incoming operator has higher precedence than top
                            st.Push(element);
                        else
                        {
                            // Equal precedence pops first, so a chain like 1+0+1 is grouped left
                            // to right.
                            ProcessOperators(st, element, top);
                            st.Push(element);
                        }
                    }
                }
                else
                    converted.Add(element);
            }

            // Unbalanced open parentheses discard all output and return an empty list.
            if (count != 0)
            {
                converted.Clear();
                return converted;
            }

            while (st.Count > 0)
            {
                IElement op = st.Pop();
                converted.Add(op);
            }
            return converted;
        }

        /// <summary>
        /// Space-separated postfix of the last conversion, for example "1 0 1 * + ".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (IElement element in converted)
                sb.Append(element.ToString() + " ");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Holds a number parsed with double.Parse from the digit text.
    /// </summary>
    public class NumberElement : IElement
    {
        private readonly double number;

        public double getNumber()
        {
            return number;
        }

        public NumberElement(string number)
        {
            this.number = double.Parse(number);
        }

        public override string ToString()
        {
            // Truncates to an integer, so 1.9 would print as "1".
            return ((int)number).ToString();
        }
    }

    /// <summary>
    /// Keeps the digit text as given, without parsing it. Evaluate does not push elements of this
    /// type.
    /// </summary>
    public class NumberElement_BitArray : IElement
    {
        private readonly string number;

        public string getString()
        {
            return number;
        }

        public NumberElement_BitArray(string number)
        {
            this.number = number;
        }

        public override string ToString()
        {
            return number;
        }
    }

    public class OperatorElement : IElement
    {
        // the operator represented by a char and its type
        public OperatorType type;
        private readonly char c;

        public OperatorElement(char op)
        {
            c = op;
            switch (op)
            {
                case '+':
                    type = OperatorType.ADD;
                    break;
                case '*':
                    type = OperatorType.MULTIPLY;
                    break;
                case '/':
                    type = OperatorType.DIVIDE;
                    break;
                case '^':
                    type = OperatorType.EXPONENTIAL;
                    break;
                // '-' and '^' get the same type, and the evaluator handles that type as negation
                // of a single operand.
                case '-':
                    type = OperatorType.EXPONENTIAL;
                    break;
                case '(':
                    type = OperatorType.OPAREN;
                    break;
                case ')':
                    type = OperatorType.CPAREN;
                    break;
                // ',' and '.' keep the character but leave type at its default value.
                case ',': break;
                case '.': break;
            }
        }

        public override string ToString()
        {
            return c.ToString();
        }
    }

    /// <summary>
    /// Evaluates a postfix list of 0/1 values. The stack is a field and is not cleared by Evaluate,
    /// so each evaluation needs a new instance.
    /// </summary>
    public class PostFixEvaluator
    {
        private readonly Stack<IElement> stack = new Stack<IElement>();

        private NumberElement calculate(NumberElement left, NumberElement right, OperatorElement op)
        {
            double d = double.MaxValue;
            if (left.getNumber().Equals("9999"))
            {
                left = new NumberElement("0");
            }
            if (right.getNumber().Equals("9999"))
            {
                right = new NumberElement("0");
            }

            // The "left" parameter receives the value pushed earlier. ADD gives 1 when either side
            // is positive (OR), and MULTIPLY when both are (AND). EXPONENTIAL computes left minus
            // right, so a constant of 1 minus an operand of 0 gives 1, and 0 minus 1 gives 0. Any
            // other type leaves d at double.MaxValue.
            switch (op.type)
            {
                case OperatorType.ADD:
                    d = left.getNumber() + right.getNumber();
                    d = d > 0 ? 1 : 0;
                    break;
                case OperatorType.MULTIPLY:
                    d = left.getNumber() * right.getNumber();
                    d = d > 0 ? 1 : 0;
                    break;
                case OperatorType.EXPONENTIAL:
                    d = left.getNumber() - right.getNumber();
                    d = d > 0 ? 1 : 0;
                    break;
            }
            // The result goes through ToString and double.Parse again, which round-trips the
            // values 0 and 1.
            return new NumberElement(d.ToString());
        }

        public bool Evaluate(List<IElement> e)
        {
            List<IElement> elements = new List<IElement>(e);
            NumberElement left;
            NumberElement right;
            NumberElement number;
            OperatorElement op;
            foreach (IElement element in elements)
            {
                // The test matches the exact type only, so NumberElement_BitArray and any subclass
                // are ignored.
                if (element.GetType() == typeof(NumberElement))
                    stack.Push(element);
                if (element.GetType() == typeof(OperatorElement))
                {
                    // An operator with no operand on the stack is skipped rather than failing.
                    if (stack.Count == 0)
                    {
                        continue;
                    }
                    left = (NumberElement)stack.Pop();
                    right = null;
                    op = element as OperatorElement;
                    // For EXPONENTIAL, the second operand is a constant opposite to the popped
                    // value, not a second stack value. Anything lower on the stack stays in place,
                    // which makes '-' and '^' unary.
                    if (stack.Count > 0)
                    {
                        if (OperatorType.EXPONENTIAL.Equals(op.type) && left.Equals("9999"))
                        {
                            right = new NumberElement("0");
                        }
                        else if (OperatorType.EXPONENTIAL.Equals(op.type) && !left.Equals("9999"))
                            right = (left.getNumber() == 1) ? new NumberElement("0") : new NumberElement("1");
                        else
                            right = (NumberElement)stack.Pop();
                    }
                    else
                    {
                        // With only one value on the stack, negation still works. A binary '+' or
                        // '*' missing an operand makes the whole expression false.
                        if (OperatorType.EXPONENTIAL.Equals(op.type))
                            right = (left.getNumber() == 1) ? new NumberElement("0") : new NumberElement("1");
                        else
                        {
                            if (OperatorType.ADD.Equals(op.type))
                            {
                                return false;
                            }
                            else if (OperatorType.MULTIPLY.Equals(op.type))
                            {
                                return false;
                            }
                        }
                    }
                    // Arguments are swapped so the earlier-pushed value is calculate's left. This
                    // matters only for the subtraction used by EXPONENTIAL, since '+' and '*' are
                    // symmetric.
                    number = calculate(right, left, op);
                    stack.Push(number);
                }
            }

            // An empty stack, such as after an empty postfix list, gives false.
            if (stack.Count == 0)
                return false;
            var result = ((NumberElement)stack.Pop()).getNumber();
            // Only the top value counts; with the 0/1 results above, true means the result is 1.
            bool b = result >= 0.9999;
            return b;
        }
    }
}
