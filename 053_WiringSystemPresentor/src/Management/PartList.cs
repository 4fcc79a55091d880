/*
 * Evaluates and simplifies Boolean option expressions for a part, and holds the part's own data as
 * a MongoRepository Entity. In these expressions option names are joined by + (OR), * (AND) and ^
 * or - (prefix NOT), with parentheses for grouping. Every calculation follows the same path:
 * option names are replaced with digits, Parser turns the text into tokens, InfixToPostfix
 * reorders them, and PostFixEvaluator reduces them to a result. Pass and OptionReducer use 0/1
 * values. Pass2, StdOptionChecker and ReverseOptionChecker give each name a one-hot bit string and
 * compare the bit strings that result. Parser and InfixToPostfix return their own internal lists,
 * which are cleared on the next call, and the evaluator's stack keeps its contents between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Lemonade;
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using MongoRepository;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.MongoDB; (no file declares this namespace)

#pragma warning disable 612, 618
namespace WiringSystem.Presentor.Management    
{       
    public partial class PartList : Entity
    {

        #region 필드

        #region ElementClasses

        /// <summary>
        /// SUBTRACT is never assigned by OperatorElement, and OPAREN and CPAREN exist only so the
        /// converter can match parentheses.
        /// </summary>
        public enum OperatorType
        {
            MULTIPLY, DIVIDE, ADD, SUBTRACT, EXPONENTIAL, OPAREN, CPAREN
        }

        /// <summary>
        /// Operand token for 0/1 evaluation. Evaluate and calculate only ever push values of 0 or
        /// 1.
        /// </summary>
        public class NumberElement : IElement
        {
            readonly double number;

            /// <summary>
            /// 단순 숫자 값을 가져온다. 
            /// </summary>
            ///   <returns><c>number</c>단순 숫자</returns>
            public double getNumber()
            {
                return number;
            }



            public NumberElement(string number)
            {
                // Double.Parse follows the current culture, so only plain digit strings such as
                // the Parser produces are expected here.
                this.number = Double.Parse(number);
            }

            public override string ToString()
            {
                // Prints the value truncated to an integer, so 1.0 shows as "1" in
                // InfixToPostfix.ToString output.
                return ((int) number).ToString();
            }
        }

        /// <summary>
        /// Operand token for bit-string evaluation. It keeps the text of a 0/1 string unchanged,
        /// and EvaluateBitArray converts that text to a BitArray only when an operator needs it.
        /// </summary>
        public class NumberElement_BitArray : IElement
        {
            readonly string number;

            /// <summary>
            /// 단순 숫자 값을 가져온다. 
            /// </summary>
            ///   <returns><c>number</c>단순 숫자</returns>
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

        /// <summary>
        /// Operator token. Its type decides precedence in InfixToPostfix and the operation chosen
        /// in PostFixEvaluator.
        /// </summary>
        public class OperatorElement : IElement
        {
            readonly char c;
            public OperatorType type;

            public OperatorElement(char op)
            {
                c = op;
                // Characters not listed, and the ',' and '.' cases, leave type at its default
                // value, the first member MULTIPLY.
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
                    // '-' gets the same type as '^', so both act as the prefix negation operator
                    // in Evaluate and EvaluateBitArray.
                    case '-':
                        type = OperatorType.EXPONENTIAL;
                        break;
                    case '(':
                        type = OperatorType.OPAREN;
                        break;
                    case ')':
                        type = OperatorType.CPAREN;
                        break;
                    case ',':
                        break;
                    case '.':
                        break;
                }
            }

            public override string ToString()
            {
                return c.ToString();
            }
        }

        #endregion

        #region 파서

        /// <summary>
        /// Turns an expression whose option names are already replaced by digits into tokens. Any
        /// character that is neither a digit nor one of + * ^ - ( ) is dropped.
        /// </summary>
        public class Parser
        {
            /// <summary>
            /// The same list instance is returned by every call and cleared at the start of the
            /// next one, so a caller must use or copy the result before parsing again.
            /// </summary>
            readonly List<IElement> e = new List<IElement>();

            /// <summary>
            /// Collects runs of digits into one NumberElement each. For example, "1*^0" gives [1,
            /// *, ^, 0].
            /// </summary>
            public List<IElement> Parse(string s)
            {
                e.Clear();
                var sb = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    var c = s[i];
                    if (Char.IsDigit(c)) sb.Append(c);
                    if (i + 1 < s.Length)
                    {
                        char c2 = s[i + 1];
                        // A pending number is flushed as soon as the next character is not a
                        // digit, which puts it ahead of the operator handled just below.
                        if (!Char.IsDigit(c2) && sb.Length > 0)
                        {
                            e.Add(new NumberElement(sb.ToString()));
                            sb.Remove(0, sb.Length);
                        }
                    }

                    if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')') e.Add(new OperatorElement(c));
                }
                // A number that runs to the end of the string has no following character to
                // trigger the flush, so it is added here.
                if (sb.Length > 0) e.Add(new NumberElement(sb.ToString()));
                return e;
            }

            /// <summary>
            /// Works the same way as Parse, but wraps digit runs as NumberElement_BitArray so that
            /// long 0/1 strings stay text and are never parsed as doubles.
            /// </summary>
            public List<IElement> Parse2(string s)
            {
                e.Clear();
                var sb = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    var c = s[i];
                    if (Char.IsDigit(c)) sb.Append(c);
                    if (i + 1 < s.Length)
                    {
                        char c2 = s[i + 1];
                        if (!Char.IsDigit(c2) && sb.Length > 0)
                        {
                            e.Add(new NumberElement_BitArray(sb.ToString()));
                            sb.Remove(0, sb.Length);
                        }
                    }

                    if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')') e.Add(new OperatorElement(c));
                }
                if (sb.Length > 0) e.Add(new NumberElement_BitArray(sb.ToString()));
                return e;
            }
        }

        #endregion

        #region Infix To Postfix

        /// <summary>
        /// Shunting-yard conversion from infix to postfix. Operands are written to the output as
        /// they arrive, and operators are held on a stack until an operator of equal or looser
        /// binding, or a closing parenthesis, flushes them.
        /// </summary>
        public class InfixToPostfix
        {
            /// <summary>
            /// Result list owned by the converter. It is cleared and refilled on every call, and
            /// callers such as Pass2 edit it in place after conversion.
            /// </summary>
            readonly List<IElement> converted = new List<IElement>();

	        /// <summary>
	        /// A smaller number binds tighter: ^ binds tighter than *, and * tighter than +.
	        /// </summary>
	        static int Precedence(OperatorElement c)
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

		        // Parentheses fall through to the largest value. An operator arriving on top of an
		        // open parenthesis is therefore always pushed, and a closing parenthesis pops
		        // everything above its match.
		        return Int32.MaxValue;
	        }

	        /// <summary>
	        /// Pops operators into the output while the incoming operator's precedence number is at
	        /// least the top's. An open parenthesis ends the loop and is discarded rather than
	        /// written out.
	        /// </summary>
	        public void ProcessOperators(Stack<IElement> st, IElement element, IElement top)
	        {
		        while (st.Count > 0 && Precedence((OperatorElement)element) >= Precedence((OperatorElement)top))
		        {
			        var x = st.Pop();
			        if (((OperatorElement) x).type == OperatorType.OPAREN) return;
			        converted.Add(x);

			        // Enumerating a Stack starts at the top, so First() returns the new top
			        // without removing it.
			        if (st.Count > 0)
				        top = st.First();
		        }
	        }

            /// <summary>
            /// Example: tokens "(1+0)*1" become 1 0 + 1 *. The '+' is pushed above '(', the ')'
            /// pops '+' and then discards '(', and '*' is pushed onto the empty stack and popped at
            /// the end.
            /// </summary>
            public List<IElement> ConvertFromInfixToPostFix(List<IElement> e)
            {
                converted.Clear();
                // Works on a copy, so passing Parser's shared list is allowed even though
                // converted may be cleared later.
                var list = new List<IElement>(e);

                var operatorStack = new Stack<IElement>();
                int numParents = 0;

                foreach (var iElement in list)
                {
                    if (iElement.GetType() != typeof (OperatorElement))
                    {
                        converted.Add(iElement);
                        continue;
                    }

                    // An open parenthesis, or any operator on an empty stack, is pushed as is.
                    // numParents counts open parentheses minus closed ones.
                    if (operatorStack.Count == 0 || ((OperatorElement) iElement).type == OperatorType.OPAREN)
                    {
                        operatorStack.Push(iElement);
                        if (((OperatorElement) iElement).type == OperatorType.OPAREN) numParents++;
                        continue;
                    }

                    var top = operatorStack.First();

                    // A closing parenthesis is never pushed. ProcessOperators flushes up to the
                    // matching open parenthesis, and the counter is decremented.
                    if (((OperatorElement) iElement).type == OperatorType.CPAREN)
                    {
                        ProcessOperators(operatorStack, iElement, top);

                        numParents--;
                    }
                    else if (Precedence((OperatorElement) iElement) < Precedence((OperatorElement) top))
                        operatorStack.Push(iElement);
                    else
                    {
                        // Operators binding at least as loosely as the top flush the stack first
                        // and are then pushed, which gives left-to-right grouping for equal
                        // operators.
                        ProcessOperators(operatorStack, iElement, top);

                        operatorStack.Push(iElement);
                    }
                }

                // With unbalanced parentheses the result is an empty list. Evaluate then returns
                // false and EvaluateBitArray returns "".
                if (numParents != 0)
                {
                    converted.Clear();
                    return converted;
                }

                // Operators still on the stack are written out from the top down.
                while (operatorStack.Count > 0)
                {
                    var x = operatorStack.Pop();
                    converted.Add(x);
                }
                return converted;
            }

            /// <summary>
            /// Postfix tokens separated by spaces, each followed by one space.
            /// </summary>
            public override string ToString()
            {
                var sb = new StringBuilder();
                foreach (var element in converted) sb.Append(element.ToString() + " ");
                return sb.ToString();
            }
        }

        #endregion

        #region PostFixEvaluator

        /// <summary>
        /// Reduces postfix token lists either to a 0/1 truth value (Evaluate) or to a bit string
        /// (EvaluateBitArray).
        /// </summary>
        public class PostFixEvaluator
        {
            /// <summary>
            /// Shared by every call on the same instance and never cleared. Each call pops only the
            /// final value, so anything else left over stays beneath the next call's values.
            /// </summary>
            readonly Stack<IElement> stack = new Stack<IElement>();

	        /// <summary>
	        /// Applies one operator to two 0/1 operands and clamps the result back to 0 or 1.
	        /// </summary>
	        NumberElement calculate(NumberElement left, NumberElement right, OperatorElement op)
	        {
		        double value = Double.MaxValue;

	            if (left.getNumber().Equals("9999"))
	            {
	                left = new NumberElement("0");
	            }

                if (right.getNumber().Equals("9999"))
	            {
	                right = new NumberElement("0");
	            }

		        // ADD gives 1 when the sum is positive (OR). MULTIPLY gives 1 when the product is
		        // positive (AND).
		        switch (op.type)
		        {
			        case OperatorType.ADD:
				        value = left.getNumber() + right.getNumber();
				        value = (value > 0)?1:0;
				        break;
			        case OperatorType.MULTIPLY:
				        value = (left.getNumber() * right.getNumber()) ;
                        value = (value > 0) ? 1 : 0;
				        break;
			        // Evaluate always supplies left as the complement of right for this operator.
			        // So left - right > 0 holds exactly when right is 0, which makes it a NOT:
			        // right 0 gives 1 - 0 > 0, which is 1, and right 1 gives 0 - 1, which is 0.
			        case OperatorType.EXPONENTIAL:
				        value = left.getNumber() - right.getNumber();
                        value = (value > 0) ? 1 : 0;
				        break;
		        }

		        return new NumberElement(value.ToString());
	        }

	        NumberElement calculate2(NumberElement left, NumberElement right, OperatorElement op)
	        {
		        var value = 0L;

		        switch (op.type)
		        {
			        case OperatorType.ADD:
				        value = (long) left.getNumber() | (long) right.getNumber();
				        break;
			        case OperatorType.MULTIPLY:
				        value = (long) left.getNumber() & (long) right.getNumber();
				        break;
			        case OperatorType.EXPONENTIAL:
				        value = (long) left.getNumber() ^ (long) right.getNumber();
				        break;
                    case OperatorType.SUBTRACT:
				        value = (long) left.getNumber() ^ (long) right.getNumber();
				        break;
                }

		        return new NumberElement(value.ToString());
	        }
            /// <summary>
            /// BitArray.Or, And and Xor change left in place and return it. The fresh 100-bit array
            /// is returned only when the operator matches none of the cases.
            /// </summary>
            BitArray calculate_BitArray(BitArray left, BitArray right, OperatorElement op)
            {
                var value = new BitArray(100);
                switch (op.type)
                {
                    case OperatorType.ADD:
                        value = left.Or(right);
                        break;
                    case OperatorType.MULTIPLY:
                        value = left.And(right);
                        break;
                    case OperatorType.EXPONENTIAL:
                        value = left.Xor(right);
                        break;
                    case OperatorType.SUBTRACT:
                        value = left.Xor(right);
                        break;
                }

                return value;
            }

            /// <summary>
            /// Truth-value evaluation of a 0/1 postfix list. The result is true when the final
            /// value is 1. Example: 1 0 ^ * evaluates NOT 0 to 1, then 1 AND 1 to 1, so the result
            /// is true.
            /// </summary>
            public bool Evaluate(List<IElement> e)
            {
                var list = new List<IElement>(e);

                foreach (var iElement in list)
                {
                    // Only NumberElement operands are pushed here, so NumberElement_BitArray
                    // tokens are ignored by this method.
                    if (iElement.GetType() == typeof(NumberElement))
                        stack.Push(iElement);

                    if (iElement.GetType() != typeof (OperatorElement))
                        continue;

                    // An operator that arrives with nothing on the stack is skipped.
                    if (stack.Count == 0)
                    {
                        continue;
                    }

                    var right = (NumberElement)stack.Pop();

                    NumberElement left = null;

                    var op = iElement as OperatorElement;

                    // For a negation the left operand is never popped. It is made up as the
                    // complement of right, so ^ uses only one operand.
                    if (stack.Count > 0)
                    {
	                    if (OperatorType.EXPONENTIAL.Equals(op.type) && right.Equals("9999"))
	                    {
	                        left = new NumberElement("0");
	                    }
	                    else if (OperatorType.EXPONENTIAL.Equals(op.type) && !right.Equals("9999"))
		                    left = (right.getNumber() == 1) ? new NumberElement("0") : new NumberElement("1");
	                    else 
							left = (NumberElement)stack.Pop();
					}
					else
					{
						// With only one value available, a negation still works, but a binary + or
						// * has no left operand and the whole expression is reported as false.
						if (OperatorType.EXPONENTIAL.Equals(op.type))
							left = (right.getNumber() == 1) ? new NumberElement("0") : new NumberElement("1");
						else if (OperatorType.ADD.Equals(op.type))
						{
						    return false;
					    }
						else if (OperatorType.MULTIPLY.Equals(op.type))
						{
						    return false;
						}
					}

                    // The clamped result goes back on the stack and becomes an operand for later
                    // operators.
                    var val = calculate(left, right, op);

                    stack.Push(val);
                }
                // An empty stack, for example after an empty list from an unbalanced expression,
                // counts as false.
                if (stack.Count == 0)  return false;
                return ((NumberElement)stack.Pop()).getNumber() >= 0.9999;
            }

            /// <summary>
            /// Bit-string evaluation. Each operand is read into a 200-bit BitArray, and the result
            /// of each operator is pushed back as a 200-character string. An expression that is a
            /// bare operand with no operator returns that operand's text as given, so its length
            /// can differ from 200.
            /// </summary>
            public string EvaluateBitArray(List<IElement> e)
            {
                var list = new List<IElement>(e);
                var notFlag = false;

                foreach (var iElement in list)
                {
                    if (iElement.GetType() == typeof(NumberElement))
                        stack.Push(iElement);
                    if (iElement.GetType() == typeof(NumberElement_BitArray))
                        stack.Push(iElement);

                    if (iElement.GetType() != typeof(OperatorElement))
                        continue;

                    // A PartList instance is created only to reach its string and BitArray
                    // conversion methods. Constructing it also generates a new Id.
                    var m = new PartList();
                    var right = m.StringToBitArray(stack.Pop().ToString());
                    BitArray left = null;
                    var op = iElement as OperatorElement;

                    if (stack.Count > 0)
                    {
                        // ^ and - invert all 200 bits of the right operand and push that result
                        // without touching left.
                        if (OperatorType.EXPONENTIAL.Equals(op.type) || OperatorType.SUBTRACT.Equals(op.type))
                        {
                            right = right.Not();
                            notFlag = true;
                        }
                        else
                            left = m.StringToBitArray(stack.Pop().ToString());
                    }
                    else
                    {
                        if (OperatorType.EXPONENTIAL.Equals(op.type) || OperatorType.SUBTRACT.Equals(op.type))
                        {
                            right = right.Not();
                            notFlag = true;
                        }
                        else if (OperatorType.ADD.Equals(op.type))
                            Debug.Assert(false, "+ 연산자는 처음에 나올 수 없다.");
                        else if (OperatorType.MULTIPLY.Equals(op.type))
                            Debug.Assert(false, "* 연산자는 처음에 나올 수 없다.");
                    }

                    // Negations take the inverted right operand directly. All other operators
                    // combine left and right bitwise, so + is OR and * is AND.
                    var val = notFlag ? right: calculate_BitArray(left, right, op);

                    stack.Push(new NumberElement_BitArray(m.BitArrayToString(val)));
                    notFlag = false;
                }
                // Returns "" when nothing is left on the stack. Otherwise it returns the top
                // value's text.
                if (stack.Count == 0) return "";
                return stack.Pop().ToString();
            }
        }

        #endregion

        #endregion

        #region 필드 선언

        /// <summary>
        /// Part data stored with the entity. Description, Alias and Selected are plain values
        /// copied by the copy constructor.
        /// </summary>
        public string PartNumber;
        public string Description;
        public string Alias;
        public bool Selected;
        /// <summary>
        /// Each dictionary maps an option name to whether it is set. Pass and ContainsOption read
        /// only the first dictionary in the list.
        /// </summary>
        public List<Dictionary<string, bool>> OptionFair; //옵션 리스트
      
        #endregion

        #region 생성자

        /// <summary>
        /// Every new part gets a freshly generated ObjectId string as its Id and starts with empty
        /// strings, no options and zero circuits.
        /// </summary>
        public PartList()
        {
            OptionFair = new List<Dictionary<string, bool>>();
            Id = ObjectId.GenerateNewId().ToString();
            PartNumber = "";
            Description = "";
            Alias = "";
            Selected = false;
            OptionFair = new List<Dictionary<string, bool>>();
            NumberOfCircuits = 0;
        }

        /// <summary>
        /// The copy keeps the source's values but gets a new Id of its own, so it is a separate
        /// entity when saved.
        /// </summary>
        public PartList(PartList partList)
        {
            OptionFair = new List<Dictionary<string, bool>>();
            Id = ObjectId.GenerateNewId().ToString();
            PartNumber = partList.PartNumber;
            Description = partList.Description;
            Alias = partList.Alias;
            Selected = partList.Selected;
            // Replaces the empty list assigned above with a copy made up of new dictionary
            // instances. Later edits to the copy's options therefore do not change the source's
            // dictionaries.
            OptionFair = CopyOptionFair(partList);
            NumberOfCircuits = partList.NumberOfCircuits;
        }

        #endregion

        #region 메소드

        /// <summary>
        /// Builds one new dictionary per source dictionary and fills it with DictionaryUtil.Copy,
        /// keeping the list order.
        /// </summary>
        List<Dictionary<string, bool>> CopyOptionFair(PartList partList)
        {
            var tList = new List<Dictionary<string, bool>>();

            foreach (var item in partList.OptionFair)
            {
                var tDic = new Dictionary<string, bool>();
                DictionaryUtil.Copy(item, tDic);
                tList.Add(tDic);
            }

            return tList;
        }

        #endregion

        public int NumberOfCircuits { get; set; }

        #region 옵션 계산기
        /// <summary>
        /// Decides whether this part's options satisfy an expression. Names in the first OptionFair
        /// dictionary become 1 or 0, all other names become 0, and the digit expression is then
        /// evaluated. Example: with {A: true, AB: false}, "AB+^A" becomes "0+^1", which is false.
        /// </summary>
        public bool Pass(string optionExpression, bool alwaysStdTrue = true)
        {
            // An empty or null expression always passes, and "STD" passes unless alwaysStdTrue is
            // false.
            if (string.IsNullOrEmpty(optionExpression)) return true;

            if (alwaysStdTrue)
                if (optionExpression.Equals("STD")) return true;

            var tempStr = String.Copy(optionExpression.Trim());
            // Splitting on the operator and parenthesis characters leaves only the option names.
            var element = tempStr.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            // With no option data at all, every non-empty, non-STD expression fails.
            if(OptionFair.Count == 0) return false;
            var resultExcept = element.Except(OptionFair.First().Keys);

            if (resultExcept.Count() != 0)
            {
                // Names that are not in the option dictionary are replaced by "0", so they count
                // as unset.
                tempStr = resultExcept.Aggregate(tempStr, (current, option) => current.Replace(option.ToString(), "0"));
            }

            // Longer names are replaced first, so a short name that is part of a longer one, such
            // as A inside AB, cannot overwrite part of the longer name.
            foreach (var option in OptionFair.First().OrderByDescending(x => x.Key.Length))
            {
                string val = "";

                val = option.Value ? "1" : "0";
                tempStr = tempStr.Replace(option.Key, val);
            }

            // If no name was replaced, the text holds no digits to evaluate and the result is
            // false.
            if (optionExpression.Equals(tempStr)) return false;

            var str = tempStr;

            var parser = new Parser();
            var e = parser.Parse(str);

            var i = new InfixToPostfix();
            e = i.ConvertFromInfixToPostFix(e);

            var pf = new PostFixEvaluator();
            var result = pf.Evaluate(e);

            return result;
        }

        /// <summary>
        /// Returns the first option name in the expression that is missing from the first
        /// OptionFair dictionary, or "" when every name is present or the expression is empty. When
        /// OptionFair has no dictionaries, the first name is returned.
        /// </summary>
        public string ContainsOption(string optionExpression)
        {
            if (string.IsNullOrEmpty(optionExpression)) return "";

            var element = optionExpression.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            foreach (var e in element)
            {
                // When OptionFair is empty, the first name found is returned straight away.
                if (OptionFair.Count == 0 || !OptionFair.First().ContainsKey(e)) return e;
            }

            return "";
        }

        /// <summary>
        /// Writes one character per bit, highest index first, so bit 0 is the last character. A
        /// 100-bit array with only bit 1 set gives 98 zeros, then "10".
        /// </summary>
        public string BitArrayToString(BitArray bits)
        {
            var sb = new StringBuilder(200);

            for (int i = bits.Length - 1; i >= 0; i--)
            {
                bool bit = bits[i];
                sb.Append(Convert.ToInt32(bit));
            }

            return sb.ToString();
        }
        /// <summary>
        /// Reverses BitArrayToString, so the last character becomes bit 0. The result always has
        /// 200 bits, so a 100-character string comes back with 100 extra leading zero bits.
        /// </summary>
        public BitArray StringToBitArray(string str)
        {
            var bits = new BitArray(200);
            for (int i = 0; i <= str.Length - 1; i++)
            {
                if (str[i].Equals('1'))
                {
                    // i - (Length - 1) is never positive, so Math.Abs gives Length - 1 - i. A
                    // string longer than 200 characters would therefore index past the array.
                    bits.Set(Math.Abs(i - (str.Length - 1)), true);
                }
            }

            return bits;
        }

        /// <summary>
        /// optionReducer
        /// </summary>
        /// <param name="absoluteExecute">강제 실행 여부</param>
        /// <param name="optionExpression"></param>
        /// <param name="ignoreOptCnt">강제 실행을 위한 Opt의 개수</param>
        /// <returns></returns>
        public string OptionReducer(bool absoluteExecute, string optionExpression, int ignoreOptCnt = 8)
        {
            // Simplifies an option expression. It evaluates the expression for each true/false
            // assignment of its options, collects the assignments that make it true, and turns
            // them back into a sum of products. It returns null for a blank expression.
            if (string.IsNullOrEmpty(optionExpression.Trim())) return null;
            // Literal STD and ERROR, with or without parentheses, are returned as the canonical
            // words without any calculation.
            if (optionExpression.Equals("STD") || optionExpression.Equals("(STD)")) return "STD";
            if (optionExpression.Equals("ERROR") || optionExpression.Equals("(ERROR)")) return "ERROR";

            var returnVal = "";

            bool checker = true;
            string expr = string.Copy(optionExpression).Trim();
            // Square brackets are treated as parentheses and '-' as '^', so the evaluators see
            // only one negation symbol.
            expr = expr.Replace("[", "(");
            expr = expr.Replace("]", ")");
            expr = expr.Replace("-", "^");

            // element keeps repeated names, while optList holds each name once, in first-seen
            // order.
            var element = expr.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            var optList = element.Distinct().ToList();

            if (!absoluteExecute)
            {
                // Unless forced, an expression in which every name appears only once is returned
                // unchanged. For example, "A+B*C" is returned as given, but "A+A*B" (three names,
                // two distinct) goes on to be reduced.
                if (element.Count() == optList.Count) return optionExpression;
            }

            //ignoreOptCnt보다 낮을 경우에만 kmap을 통해 계산 실행
            if (optList.Count >= ignoreOptCnt) return optionExpression;

            //0101. 옵션 조합을 순서대로 모두 뽑음
            //번호는 조합row를 컨트롤
            var treament = FindHelper.GetOptionCombinationList(optList);

            //체커는 조건식 row를 컨트롤
            var treamentChecker = treament.Select(o => new { o, checker }).ToList();
            //최종 체커를 결정할때 사용. optionExpression의식의 row상태를 전부 컨트롤
            var finalChecker = treamentChecker.Select(opt => opt.checker).ToList();
            // Maps a row index to the names set true in that row. It is filled only for rows that
            // evaluate to true.
            var mappingOption = new Dictionary<int, List<string>>();

            var comboIndex = 0;

            var parser = new Parser();
            var pf = new PostFixEvaluator();
            var inifix = new InfixToPostfix();

            var allStdResult = new List<object>();//combo에 포함된 모든 필수옵션
            var allErrResult = new List<object>();//combo에 포함된 모든 error옵션

            var alwaysTrue = new List<string>();//항상 참인 옵션 리스트
            var alwaysFalse = new List<string>();//항상 거짓인 옵션 리스트

            //0101....0101----수식을 체킹
            //0011....0011
            //0000....1111
            foreach (var opt in treamentChecker)
            {
                // Replaces each name with 1 or 0 for this row, longest names first. Example: row
                // {A: true, B: false} turns "A+^B" into "1+^0", which evaluates to true.
                var parseExpr = opt.o.Keys.OrderByDescending(key => key.Length).Aggregate(expr, (current, key) => current.Replace(key.ToString(), opt.o[key].Equals(true) ? 1.ToString() : 0.ToString()));
                var tempiElement = parser.Parse(parseExpr);
                tempiElement = inifix.ConvertFromInfixToPostFix(tempiElement);

                // The parser, converter and evaluator instances are reused for every row. This
                // works because Parse clears its list, the converter copies its input, and
                // Evaluate pops its final value.
                if (pf.Evaluate(tempiElement).Equals(true) && finalChecker[comboIndex].Equals(true))//계산이되고 나온값이 true면
                {
                    var temp = opt.o.Where(dic => dic.Value.Equals(true)).Select(dic => dic.Key).ToList();
                    mappingOption.Add(comboIndex, temp);
                }
                else
                {
                    // A false row is marked so that it is left out of the minterm list.
                    finalChecker[comboIndex] = false;
                }
                comboIndex++;
            }

            //마지막 상태 비교
            if (finalChecker.All(val => !val.Equals(false))) return "STD";
            // When every row is true the expression is always true and "STD" is returned; when
            // every row is false, "ERROR" is returned.
            if (finalChecker.All(val => !val.Equals(true))) return "ERROR";
            //항상 1인 numOfOpt 찾아내기
            if (optList.Count >= 6)
            {
                // Runs only with six or more options. It counts, for each option, the true rows in
                // which that option is set.
                foreach (var s in optList)
                {
                    allStdResult.Clear();
                    allErrResult.Clear();

                    for (int i = 0; i < treamentChecker.Count; i++)
                    {
                        var opt = treamentChecker[i];

                        if (finalChecker[i].Equals(true))
                        {
                            foreach (var o in opt.o)
                            {
                                if (o.Key.Equals(s) && o.Value.Equals(true))
                                {
                                    allStdResult.Add(o.Key);
                                }
                                if (o.Key.Equals(s) && o.Value.Equals(false))
                                {
                                    allErrResult.Add(o.Key);
                                }
                            }
                        }
                    }

                    // If the true rows with option s set make up half of all rows, every
                    // assignment with s set satisfies the expression, so s becomes a term of its
                    // own. Example: with 6 options there are 64 rows, and s qualifies when 32 true
                    // rows have it set.
                    if (treamentChecker.Count / 2 == allStdResult.Count())
                    {
                        alwaysTrue.Add(s);
                    }
                    else if (treament.Count / 2 == allErrResult.Count())
                    {
                        alwaysFalse.Add(s);
                    }
                }
            }

            //true와 false인 옵션 제거
            List<string> finalResult = new List<string>();
            // finalResult is the same list object as alwaysTrue, not a copy.
            finalResult = alwaysTrue;

            var except = optList.Except(finalResult).ToList();
            // A second truth table is built over the options that were not split off, so it has
            // half as many rows for each option removed.
            treament = FindHelper.GetOptionCombinationList(except);

            //체커는 조건식 row를 컨트롤
            treamentChecker = treament.Select(o => new { o, checker }).ToList();
            //최종 체커를 결정할때 사용. optionExpression의식의 row상태를 전부 컨트롤
            finalChecker = treamentChecker.Select(opt => opt.checker).ToList();

            comboIndex = 0;
            mappingOption.Clear();

            //0101....0101----수식을 체킹
            //0011....0011
            //0000....1111
            foreach (var opt in treamentChecker)
            {
                var parseExpr = opt.o.Keys.OrderByDescending(key => key.Length).Aggregate(expr, (current, key) => current.Replace(key.ToString(), opt.o[key].Equals(true) ? 1.ToString() : 0.ToString()));

                // Options split off are forced to 0. This table then covers only the cases those
                // options do not already make true, and they are added back as separate "+name"
                // terms at the end.
                foreach (var el in finalResult) parseExpr = parseExpr.Replace(el.ToString(), "0");
                var tempiElement = parser.Parse(parseExpr);
                tempiElement = inifix.ConvertFromInfixToPostFix(tempiElement);

                var pfResult = pf.Evaluate(tempiElement);
                if (pfResult.Equals(true) && finalChecker[comboIndex].Equals(true))
                {
                    var temp = opt.o.Where(dic => dic.Value.Equals(true)).Select(dic => dic.Key).ToList();
                    mappingOption.Add(comboIndex, temp);
                }
                else
                {
                    finalChecker[comboIndex] = false;
                }
                comboIndex++;
            }

            //Kmap으로 직접 계산해준다.
            var strResult = new string[mappingOption.Count * 10];

            // The array has ten slots per true row, but only the first mappingOption.Count slots
            // are filled. The rest stay null and are skipped when the result is read.
            int index = 0;
            foreach (var kvp in mappingOption)
            {
                var optCombo = treamentChecker[kvp.Key];
                string comboToBit = null;

                // Builds one character per option in the dictionary's enumeration order. Later,
                // position j of a term is read back as except[j].
                foreach (var v in optCombo.o)
                {
                    string value;
                    value = v.Value ? "1" : "0";
                    comboToBit = (comboToBit == null) ? value : comboToBit + value;
                }

                strResult[index] = comboToBit;
                index++;
            }

            // The minterm strings are loaded as etape[0]. reshape is then called with the row
            // count until it no longer returns 1, and the strings at etape[crtPoz] are read as the
            // reduced terms.
            var qmalg = new QM.qmAlg();
            qmalg.etape[0] = strResult;
            while (qmalg.reshape(treament.Count) == 1)
            {
            }

            // Repeated terms are dropped, and the order is reversed before the terms are turned
            // back into text.
            var lastCondition = qmalg.etape[qmalg.crtPoz].ToList().Distinct().Reverse();

            foreach (var element1 in lastCondition)
            {
                // Unused null slots are skipped. Positions holding '0' become negated names,
                // positions holding '1' become plain names, and any other character adds nothing
                // to the term.
                if (element1 == null) continue;
                int index0 = element1.IndexOf('0');
                int index1 = element1.IndexOf('1');

                List<int> izeroList = new List<int>();
                List<int> ioneList = new List<int>();

                var first = false;

                while (index0 != -1)
                {
                    if (!first)
                    {
                        izeroList.Add(index0);
                        index0 = element1.IndexOf('0', index0 + 1);
                    }
                    else
                    {
                        izeroList.Add(index0);
                        index0 = element1.IndexOf('0', index0 + 1);
                    }
                    first = true;
                }

                first = false;

                while (index1 != -1)
                {
                    if (!first)
                    {
                        ioneList.Add(index1);
                        index1 = element1.IndexOf('1', index1 + 1);

                    }
                    else
                    {
                        ioneList.Add(index1);
                        index1 = element1.IndexOf('1', index1 + 1);
                    }
                    first = true;
                }

                string temp = "";

                // Negated names come first, joined with "*^". Example: with except [A, B], the
                // term "10" gives "^B*A".
                foreach (var izero in izeroList)
                {
                    if (temp.Equals(""))
                    {
                        temp = temp + "^" + except[izero];
                    }
                    else
                    {
                        temp = temp + "*^" + except[izero];
                    }
                }
                foreach (var ione in ioneList)
                {
                    if (temp.Equals(""))
                    {
                        temp = temp + except[ione];
                    }
                    else
                    {
                        temp = temp + "*" + except[ione];
                    }

                }

                // A single name is added bare; a product is wrapped in parentheses. Each is
                // followed by a '+', and the last '+' is cut off below.
                if (temp.IndexOf("*") == -1)
                {
                    returnVal = returnVal + temp + "+";
                }
                else
                {
                    returnVal = returnVal + "(" + temp + ")+";
                }
            }

            if (!returnVal.Equals(""))
            {
                returnVal = returnVal.Remove(returnVal.Length - 1, 1);
            }

            // Options split off earlier are appended with '+'. If no product terms were produced,
            // the first of them starts the result.
            if (alwaysTrue.Count() != 0)
            {
	            foreach (var s in alwaysTrue)
                {
                    if (returnVal.Equals(""))
                    {
                        returnVal = s.ToString();
                    }
                    else
                    {
                        returnVal = returnVal + "+" + s;
                    }
	            }
            }

            if (returnVal.Equals(null))
            {
                returnVal = "ERROR";
            }

            return returnVal;
        }

        /// <summary>
        /// Compares two expressions by evaluating both on one-hot bit strings, once as written and
        /// once with * and + swapped in their postfix lists. It returns true only when both pairs
        /// of results match.
        /// </summary>
        public bool Pass2(string optionExpression1, string optionExpression2)
        {
            // A blank expression on either side is false. The two expressions must also use
            // exactly the same set of names; the non-short-circuit | evaluates both differences.
            if (string.IsNullOrEmpty(optionExpression1.Trim())) return false;
            if (string.IsNullOrEmpty(optionExpression2.Trim())) return false;

            var result = false;
            var mappingDic = new Dictionary<string, string>();

            var tempExpr1 = string.Copy(optionExpression1);
            var tempExpr2 = string.Copy(optionExpression2);
            var expr1Element = tempExpr1.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            var expr2Element = tempExpr2.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);

            var firstOptList = expr1Element.ToList();
            var lastOptList = expr2Element.ToList();

            var except1 = firstOptList.Except(lastOptList);
            var except2 = lastOptList.Except(firstOptList);

            if (except1.Count() != 0 | except2.Count() != 0) return false;

            // Each distinct name gets a 100-character string with only its own bit set, numbered
            // in first-seen order. For example, the first name ends in "1" and the second ends in
            // "10".
            foreach (var s in expr1Element)
            {
                if (!mappingDic.ContainsKey(s))
                {
                    var temp = new BitArray(100);
                    temp.Set(mappingDic.Count(), true);
                    var strTemp = BitArrayToString(temp);
                    mappingDic.Add(s, strTemp);
                }
            }

            foreach (var s in expr2Element)
            {
                if (!mappingDic.ContainsKey(s))
                {
                    var temp = new BitArray(100);
                    temp.Set(mappingDic.Count(), true);
                    var strTemp = BitArrayToString(temp);
                    mappingDic.Add(s, strTemp);
                }
            }

            if (mappingDic.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }
            else
            {
	            // The same mapping is used for both expressions, so a shared name stands for the
	            // same bit on both sides.
	            foreach (var dic in mappingDic)
                {
                    tempExpr1 = tempExpr1.Replace(dic.Key.ToString(), dic.Value.ToString());
                    tempExpr2 = tempExpr2.Replace(dic.Key.ToString(), dic.Value.ToString());
                }
            }

            // If no replacement happened in either expression, the result is false.
            if (optionExpression1.Equals(tempExpr1)) return false;
			if (optionExpression2.Equals(tempExpr2)) return false;

            var expression1 = tempExpr1;

            var parser1 = new Parser();
            // Parse2 keeps each 100-character string as a single token instead of parsing it as a
            // number.
            var e1 = parser1.Parse2(expression1);

            var inifix1 = new InfixToPostfix();
            e1 = inifix1.ConvertFromInfixToPostFix(e1);

            var pf1 = new PostFixEvaluator();
            var boolExpr1 = pf1.EvaluateBitArray(e1);

            // Swaps AND and OR in place in the converted postfix list, so the second evaluation
            // reads the same structure with the two operators exchanged.
            for (int i = 0; i < e1.Count(); i++)
            {
	            if (e1[i].GetType() != typeof (OperatorElement))
		            continue;

	            if (e1[i].ToString().Equals("*"))
	            {
		            e1[i] = new OperatorElement('+');
	            }
	            else if (e1[i].ToString().Equals("+"))
	            {
		            e1[i] = new OperatorElement('*');
	            }
            }

            // pf1 is reused for all four evaluations, so its stack carries over from one call to
            // the next.
            var strBoolExpr1 = pf1.EvaluateBitArray(e1);

            var expression2 = tempExpr2;

            var parser2 = new Parser();
            var e2 = parser2.Parse2(expression2);

            var inifix2 = new InfixToPostfix();
            e2 = inifix2.ConvertFromInfixToPostFix(e2);

            var boolExpr2 = pf1.EvaluateBitArray(e2);

            for (int i = 0; i < e2.Count(); i++)
            {
                if (e2[i].GetType() != typeof(OperatorElement))
                    continue;

                if (e2[i].ToString().Equals("*"))
                {
                    e2[i] = new OperatorElement('+');
                }
                else if (e2[i].ToString().Equals("+"))
                {
                    e2[i] = new OperatorElement('*');
                }
            }

            var strBoolExpr2 = pf1.EvaluateBitArray(e2);

            // Both the direct results and the swapped results must be equal strings.
            if (boolExpr1.Equals(boolExpr2) && strBoolExpr1.Equals(strBoolExpr2))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reports whether an expression is always true. It must evaluate to 200 one bits on
        /// one-hot operands, and it must do so again after every operand's bits are inverted.
        /// </summary>
        public bool StdOptionChecker(string optionExpression)
        {
            if (string.IsNullOrEmpty(optionExpression.Trim())) return false;

            var mappingDic = new Dictionary<string, string>();

            string tempExpr = string.Copy(optionExpression).Trim();
            var expr = tempExpr.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            // Names get one-hot strings in first-seen order, as in Pass2.
            foreach (var s in expr)
            {
                if (!mappingDic.ContainsKey(s))
                {
                    var temp = new BitArray(100);
                    temp.Set(mappingDic.Count(), true);
                    var strTemp = BitArrayToString(temp);
                    mappingDic.Add(s, strTemp);
                }

            }

            if (mappingDic.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }
            else
            {
                foreach (var dic in mappingDic)
                {
                    tempExpr = tempExpr.Replace(dic.Key, dic.Value);
                }
            }

            // Text with no names to replace cannot be evaluated, so the result is false.
            if (optionExpression.Equals(tempExpr)) return false;

            var expression = tempExpr;

            var parser1 = new Parser();
            var e1 = parser1.Parse2(expression);
            var boolInput = new List<IElement>();
            var basic = new InfixToPostfix();
            e1 = basic.ConvertFromInfixToPostFix(e1);

            var pf1 = new PostFixEvaluator();
            // Example: "A+^A" is evaluated as A OR NOT A, and the NOT inverts all 200 bits, so the
            // result is 200 ones.
            var boolExpr = (string)pf1.EvaluateBitArray(e1);

            // All 200 bits set is the target that counts as an always-true result.
            var stdOptionArray = new BitArray(200, true);

            if (boolExpr.Equals(BitArrayToString(stdOptionArray)))
            {
                // The operand tokens are taken from the postfix list e1, and the operator tokens
                // are copied unchanged.
                foreach (var iElement in e1)
                {
                    if (iElement.GetType().Name.Equals("NumberElement_BitArray"))
                    {
                        // Swaps the 0 and 1 characters using 2 as a placeholder. For example,
                        // "0010" becomes "2212", then "2202", then "1101".
                        var temp = iElement.ToString();
                        temp= temp.Replace("0", "2");
                        temp = temp.Replace("1", "0");
                        temp = temp.Replace("2", "1");
                        boolInput.Add(new NumberElement_BitArray(temp));
                    }
                    else
                    {
                        boolInput.Add(iElement);
                    }
                }

                // The inverted list is passed through the converter again before it is evaluated.
                var inifix = new InfixToPostfix();
                boolInput = inifix.ConvertFromInfixToPostFix(boolInput);

                var returnVal = pf1.EvaluateBitArray(boolInput);

                // The expression passes only if the inverted operands also give all 200 bits set.
                if (returnVal.Equals(BitArrayToString(stdOptionArray)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports whether the second expression's bit-string result is the exact bitwise inverse
        /// of the first's. Names that appear in both expressions are given the same one-hot string.
        /// </summary>
        public bool ReverseOptionChecker(string optExp1, string optExp2)
        {
            // Returns false only when both expressions are blank; a single blank side continues.
            if(string.IsNullOrEmpty(optExp1.Trim()) && string.IsNullOrEmpty(optExp2.Trim())) return false;

            Dictionary<string, string> expr1Dic = new Dictionary<string, string>();
            Dictionary<string, string> expr2Dic = new Dictionary<string, string>();

            string tempExpr1 = string.Copy(optExp1).Trim();
            string tempExpr2 = string.Copy(optExp2).Trim();

            string temp1 = string.Copy(optExp1).Trim();
            string temp2 = string.Copy(optExp2).Trim();

            var firstElement = tempExpr1.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var lastElement = tempExpr2.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            // Names in the first expression get one-hot strings in first-seen order.
            foreach (var s in firstElement)
            {
                if (!expr1Dic.ContainsKey(s))
                {
                    var temp = new BitArray(100);
                    temp.Set(expr1Dic.Count(), true);
                    var strTemp = BitArrayToString(temp);
                    expr1Dic.Add(s, strTemp);
                }

            }
            // A name shared with the first expression reuses that expression's string. A name
            // found only in the second expression gets a string whose position is counted within
            // the second dictionary.
            foreach (var s in lastElement)
            {
                if (!expr2Dic.ContainsKey(s) && expr1Dic.ContainsKey(s))
                {
                    expr2Dic.Add(s, expr1Dic[s]);
                }
                else if (!expr2Dic.ContainsKey(s))
                {
                    var temp = new BitArray(100);
                    temp.Set(expr2Dic.Count(), true);
                    var strTemp = BitArrayToString(temp);
                    expr2Dic.Add(s, strTemp);
                }

            }

            // When both expressions have the same number of distinct names, every name of the
            // first must also appear in the second.
            if (expr1Dic.Count().Equals(expr2Dic.Count()))
            {
                foreach (var dic in expr1Dic)
                {
                    if (!expr2Dic.Keys.Contains(dic.Key))
                    {
                        return false;
                    }
                }
            }


            if (expr1Dic.Count() > 100 || expr2Dic.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }
            else
            {
                // Each expression's names are replaced using that expression's own dictionary.
                foreach (var dic in expr1Dic)
                {
                    tempExpr1 = tempExpr1.Replace(dic.Key, dic.Value);
                }

                foreach (var dic in expr2Dic)
                {
                    tempExpr2 = tempExpr2.Replace(dic.Key, dic.Value);
                }
            }

            // An expression with no names replaced makes the result false.
            if (optExp1.Equals(tempExpr1)) return false;
            if (optExp2.Equals(tempExpr2)) return false;

            var expression1 = tempExpr1;
            var expression2 = tempExpr2;

            var parser1 = new Parser();
            var parser2 = new Parser();

            // Each expression uses its own parser and converter, so e1 is not cleared when e2 is
            // produced.
            var e1 = parser1.Parse2(expression1);
            var e2 = parser2.Parse2(expression2);

            var basic1 = new InfixToPostfix();
            var basic2 = new InfixToPostfix();

            e1 = basic1.ConvertFromInfixToPostFix(e1);
            e2 = basic2.ConvertFromInfixToPostFix(e2);

            var pf1 = new PostFixEvaluator();

            // Both results come from the same evaluator, so the second call runs on the stack left
            // by the first.
            var boolExpr1 = pf1.EvaluateBitArray(e1);
            var boolExpr2 = pf1.EvaluateBitArray(e2);

            var copy_boolExpr1 = boolExpr1;
            
            // Inverts the first result character by character, using 2 as a placeholder so that
            // the two replacements do not undo each other.
            copy_boolExpr1 = boolExpr1.Replace("1", "2");
            copy_boolExpr1 = copy_boolExpr1.Replace("0", "1");
            copy_boolExpr1 = copy_boolExpr1.Replace("2", "0");

            // Strings of different lengths never match, so both results must have the same length
            // for the expressions to count as inverses.
            if (copy_boolExpr1.Equals(boolExpr2))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        #endregion

    }
}

#pragma warning restore 612, 618
