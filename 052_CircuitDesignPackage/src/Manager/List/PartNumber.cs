/*
 * Decides whether boolean option expressions hold. An expression is built from option names joined
 * by + (OR) and * (AND), with ^ or - negating the operand that follows, and with parentheses. Each
 * check first rewrites the option names in the text as digits. Pass uses 1 or 0 from the part's
 * Options map. Pass2, StdOptionChecker and ReverseOptionChecker give each distinct name a one-hot
 * 100-bit string, so one evaluation covers every name at once. The digit text then goes through
 * Parser (tokens), InfixToPostfix (shunting-yard reordering) and PostFixEvaluator (stack
 * evaluation), in that order.
 */
namespace CircuitDesignPackage.Manager.List
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;

    [DataContract]
    public partial class PartNumber : Document.ICircuitEntity
    {
        /// <summary>
        /// Starts with empty strings and an empty Options map, so Pass and ContainsOption can read
        /// Options without a null check.
        /// </summary>
        public PartNumber()
        {
            this.Id = Generator.NewId();
            this.PartNo = string.Empty;
            this.Description = string.Empty;
            this.Options = new Dictionary<string, bool>();
        }

        public PartNumber(string partnumber, string description)
        {
            this.Id = Generator.NewId();
            this.PartNo = partnumber;
            this.Description = description;
            this.Options = new Dictionary<string, bool>();
        }

        /// <summary>
        /// The dictionary is stored by reference, not copied, so later changes made by the caller
        /// are seen by Pass. If null is passed, Pass and ContainsOption throw when they read
        /// Options.
        /// </summary>
        public PartNumber(string partnumber, string description, Dictionary<string, bool> options)
        {
            this.Id = Generator.NewId();
            this.PartNo = partnumber;
            this.Description = description;
            this.Options = options;
        }

        /// <summary>
        /// With EmitDefaultValue false, a member left null is omitted from the serialized data
        /// instead of being written as null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Id { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string PartNo { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Maps an option name to whether it is switched on. Pass substitutes 1 for true and 0 for
        /// false.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Dictionary<string, bool> Options { get; set; }

        /// <summary>
        /// Returns true for a null or empty expression. Otherwise the names are replaced by 1 or 0
        /// and the resulting arithmetic string is evaluated. For example, with Options {A:true,
        /// B:false}, "A+B" becomes "1+0", which evaluates to true, and "A*B" becomes "1*0", which
        /// evaluates to false.
        /// </summary>
        public bool Pass(string opt)
        {
            if (string.IsNullOrEmpty(opt))
                return true;

            string partNumber = string.Copy(opt.Trim());
            // Splitting on the operator and parenthesis characters leaves only the option names.
            // Empty pieces between adjacent operators are dropped.
            List<string> elements = partNumber.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            // This step runs only when the name count differs from the key count. Except yields
            // each distinct name that has no key, and each such name is rewritten as 0 (off).
            if (!elements.Count.Equals(this.Options.Keys.Count))
            {
                var expect = elements.Except(this.Options.Keys);
                if (expect.Count() != 0)
                {
                    partNumber = expect.Aggregate(partNumber, (current, option) => current.Replace(option.ToString(), "0"));
                }
            }

            // Example: with A true, "(A+B)" becomes "(1+B)". Any other key in the map is replaced
            // wherever its text occurs.
            foreach (KeyValuePair<string, bool> pair in this.Options)
            {
                var value = pair.Value ? "1" : "0";
                partNumber = partNumber.Replace(pair.Key, value);
            }

            // If no replacement changed the text, no known option name was present, so the result
            // is false without any evaluation.
            if (opt.Equals(partNumber))
                return false;


            // Fresh instances are used because Parser and InfixToPostfix return lists that they
            // clear on their next call.
            Parser parser = new Parser();
            InfixToPostfix itop = new InfixToPostfix();
            PostFixEvaluator evaluate = new PostFixEvaluator();
            var list = parser.Parse(partNumber);
            list = itop.ConvertFromInfixToPostFix(list);
            return evaluate.Evaluate(list);
        }

        /// <summary>
        /// Returns the first name in the expression, in order of appearance, that has no key in
        /// Options. Returns "" when every name is known or the expression is null or empty.
        /// </summary>
        public string ContainsOption(string optionExpression)
        {
            if (string.IsNullOrEmpty(optionExpression))
                return "";
            List<string> elements = optionExpression.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();


            foreach (string option in elements)
            {
                if (!this.Options.ContainsKey(option))
                    return option;
            }
            return "";
        }

        /// <summary>
        /// Writes the bits from the highest index down to index 0, so bit 0 is the rightmost
        /// character. Example: a 100-bit array with only bit 2 set gives 97 zeros, then "1", then
        /// "00".
        /// </summary>
        public string BitArrayToString(BitArray bits)
        {
            StringBuilder str = new StringBuilder(bits.Length);

            for (int i = bits.Length - 1; i >= 0; i--)
            {
                bool b = bits[i];
                str.Append(Convert.ToInt32(b));
            }

            return str.ToString();
        }

        /// <summary>
        /// Inverse of BitArrayToString: the character at position i sets bit (Length-1-i), so the
        /// rightmost character is bit 0. Example: "101" sets bits 0 and 2. Only '1' sets a bit, and
        /// the array is always 100 bits long.
        /// </summary>
        public BitArray StringToBitArray(string str)
        {
            BitArray bits = new BitArray(100);

            for (int i = 0; i <= str.Length - 1; i++)
            {
                if (str[i].Equals('1'))
                {
                    bits.Set(Math.Abs(i - (str.Length - 1)), true);
                }
            }
            return bits;
        }

        /// <summary>
        /// Tests whether two expressions over the same option names give the same bit results. Both
        /// are evaluated, and so are their duals with + and * swapped. The result is true only when
        /// both pairs match. A blank expression gives false.
        /// </summary>
        public bool Pass2(string optionExpression1, string optionExpression2)
        {
            if (string.IsNullOrEmpty(optionExpression1.Trim()))
                return false;

            if (string.IsNullOrEmpty(optionExpression2.Trim()))
                return false;


            bool bEquals = false;
            Dictionary<string, string> newoptions = new Dictionary<string, string>();
            string pn1 = string.Copy(optionExpression1);
            string pn2 = string.Copy(optionExpression2);
            string[] option1 = pn1.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            string[] option2 = pn2.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> pn1_option_list = option1.ToList();
            List<string> pn2_option_list = option2.ToList();


            // Checking Except in both directions requires the same set of distinct names, whatever
            // their order or repetition. "A+B" and "B*A" pass this check, but "A+B" and "A+C" do
            // not.
            var result1 = pn1_option_list.Except(pn2_option_list);
            var result2 = pn2_option_list.Except(pn1_option_list);


            if (result1.Count() != 0 || result2.Count() != 0)
                return false;

            // Gives each distinct name a one-hot 100-character string, with the first name at bit
            // 0, the next at bit 1, and so on. For "A+B", A ends in "…001" and B ends in "…010".
            // Both expressions share this one map, so a name gets the same bits in each.
            foreach (string option in option1)
            {
                if (!newoptions.ContainsKey(option))
                {
                    var temp = new BitArray(100);
                    temp.Set(newoptions.Count(), true);
                    string str = BitArrayToString(temp);

                    newoptions.Add(option, str);
                }
            }

            foreach (string option in option2)
            {
                if (!newoptions.ContainsKey(option))
                {
                    var temp = new BitArray(100);
                    temp.Set(newoptions.Count(), true);
                    string str = BitArrayToString(temp);

                    newoptions.Add(option, str);
                }
            }


            if (newoptions.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }

            // Both strings are rewritten from the same map, so equal names become equal bit
            // strings on both sides.
            foreach (var option in newoptions)
            {
                pn1 = pn1.Replace(option.Key.ToString(), option.Value.ToString());
                pn2 = pn2.Replace(option.Key.ToString(), option.Value.ToString());
            }

            // Unchanged text means no name was replaced, so there is nothing to compare.
            if (optionExpression1.Equals(pn1))
                return false;

            if (optionExpression2.Equals(pn2))
                return false;

            // Evaluate 1
            string partNumber = pn1;
            // Parse produces NumberElement tokens. Their ToString gives an integer whose digits
            // EvaluateBitArray reads back through StringToBitArray. For example, "10" becomes bit
            // 1.
            Parser parser = new Parser();
            var list = parser.Parse(partNumber);
            InfixToPostfix itop = new InfixToPostfix();
            list = itop.ConvertFromInfixToPostFix(list);
            PostFixEvaluator evaluate = new PostFixEvaluator();

            string resultStr1 = evaluate.EvaluateBitArray(list);

            // The swap happens after conversion to postfix, so the grouping of the original
            // expression is kept and only AND and OR trade places. For "1 0 +", the swap gives "1
            // 0 *".
            for (int i = 0; i < list.Count(); i++)
            {
                if (list[i].GetType().Equals(typeof(OperatorElement)))
                {
                    if (list[i].ToString().Equals("*"))
                    {
                        list[i] = new OperatorElement('+');
                    }
                    else if (list[i].ToString().Equals("+"))
                    {
                        list[i] = new OperatorElement('*');
                    }
                }
            }

            // Result of the dual of the first expression, evaluated on the same one-hot inputs.
            string Revresult1 = evaluate.EvaluateBitArray(list);
            string qwqw1 = pn2;
            Parser parser1 = new Parser();
            var list1 = parser1.Parse(qwqw1);
            InfixToPostfix itop1 = new InfixToPostfix();
            list1 = itop1.ConvertFromInfixToPostFix(list1);

            // The same evaluator is reused. Each EvaluateBitArray call pops its own final result
            // from the shared stack.
            string resultStr2 = evaluate.EvaluateBitArray(list1);

            for (int i = 0; i < list1.Count(); i++)
            {
                if (list1[i].GetType().Equals(typeof(OperatorElement)))
                {
                    if (list1[i].ToString().Equals("*"))
                    {
                        list1[i] = new OperatorElement('+');
                    }
                    else if (list1[i].ToString().Equals("+"))
                    {
                        list1[i] = new OperatorElement('*');
                    }
                }
            }

            string Revresult2 = evaluate.EvaluateBitArray(list1);


            // Equal only when the expressions agree and their duals also agree.
            if (resultStr1 == resultStr2 && Revresult1 == Revresult2)
            {
                bEquals = true;
            }
            else
            {
                bEquals = false;
            }

            return bEquals;
        }

        /// <summary>
        /// Encodes every distinct name as a one-hot bit string, ORs and ANDs them as written, and
        /// compares the result with a string whose bits are all set. A second check runs on
        /// inverted inputs, and true comes back only when both comparisons match.
        /// </summary>
        public bool StdOptionChecker(string optionExpression)
        {
            if (string.IsNullOrEmpty(optionExpression.Trim()))
                return false;

            // Option 중복 체크용
            Dictionary<string, string> newoptions = new Dictionary<string, string>();
            string str = string.Copy(optionExpression).Trim();
            string[] option = str.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);

            // Names are numbered in order of first appearance. A repeated name keeps its first bit
            // string.
            foreach (string opt in option)
            {
                if (!newoptions.ContainsKey(opt))
                {
                    var bits = new BitArray(100);
                    bits.Set(newoptions.Count(), true);
                    var bitstr = BitArrayToString(bits);

                    newoptions.Add(opt, bitstr);
                }
            }

            if (newoptions.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }

            foreach (var opt in newoptions)
            {
                str = str.Replace(opt.Key, opt.Value);
            }

            // Unchanged text means the expression had no name to encode, so the result is false.
            if (optionExpression.Equals(str))
                return false;

            string partNumber = str;
            Parser parser = new Parser();
            // Parse2 keeps each 100-character bit string intact as a NumberElement_BitArray token,
            // where Parse would turn the digits into a number.
            var list = parser.Parse2(partNumber);

            // 원래 설계에서 += *= bundle initial
            List<IElement> ConvertList = new List<IElement>();
            InfixToPostfix itop = new InfixToPostfix();
            list = itop.ConvertFromInfixToPostFix(list);
            PostFixEvaluator evaluate = new PostFixEvaluator();

            string resultStr = evaluate.EvaluateBitArray(list); // OR
            // Every bit of tempbit is set, and its string form is the target that both evaluations
            // are compared against.
            BitArray tempbit = new BitArray(200, true);

            if (resultStr.Equals(BitArrayToString(tempbit)))
            {
                // 거꾸로 계산 0을 1로, 1을 0으로 변경 계산
                foreach (IElement element in list)
                {
                    // Only tokens whose type name is exactly NumberElement are inverted. Other
                    // tokens are copied unchanged.
                    if (element.GetType().Name.Equals("NumberElement"))
                    {
                        string element_temp = element.ToString();
                        // Swaps 0 and 1 through a temporary 2 so that the two replacements do not
                        // undo each other: "0101" becomes "2121", then "2020", then "1010".
                        element_temp = element_temp.Replace("0", "2");
                        element_temp = element_temp.Replace("1", "0");
                        element_temp = element_temp.Replace("2", "1");

                        ConvertList.Add(new NumberElement_BitArray(element_temp));
                    }
                    else
                    {
                        ConvertList.Add(element);
                    }
                }

                InfixToPostfix itop_temp = new InfixToPostfix();
                ConvertList = itop_temp.ConvertFromInfixToPostFix(ConvertList);
                string resultStr_con = evaluate.EvaluateBitArray(ConvertList); // OR
                if (resultStr_con.Equals(BitArrayToString(tempbit)))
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
        /// Returns true when the bit result of the second expression is the bitwise complement of
        /// the first. This holds, for example, for "A+B" and "-A*-B".
        /// </summary>
        public bool ReverseOptionChecker(string optExp1, string optExp2)
        {
            // Returns false only when both expressions are blank. If just one is blank, the method
            // goes on.
            if (string.IsNullOrEmpty(optExp1.Trim()) && string.IsNullOrEmpty(optExp2.Trim()))
                return false;

            // Option 중복 체크용_
            Dictionary<string, string> newoptions1 = new Dictionary<string, string>();
            Dictionary<string, string> newoptions2 = new Dictionary<string, string>();
            string str1 = string.Copy(optExp1).Trim();
            string str2 = string.Copy(optExp2).Trim();
            string str1_copy = string.Copy(optExp1).Trim();
            string str2_copy = string.Copy(optExp2).Trim();

            string[] option1 = str1.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            string[] option2 = str2.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);

            // Each expression gets its own map, so bit positions follow the order of first
            // appearance within that expression alone. In "A+B" A is bit 0, while in "B*A" B is
            // bit 0.
            foreach (string opt in option1)
            {
                if (!newoptions1.ContainsKey(opt))
                {
                    var bits = new BitArray(100);
                    bits.Set(newoptions1.Count(), true);
                    var bitstr = BitArrayToString(bits);

                    newoptions1.Add(opt, bitstr);
                }
            }

            foreach (string opt in option2)
            {
                if (!newoptions2.ContainsKey(opt))
                {
                    var bits = new BitArray(100);
                    bits.Set(newoptions2.Count(), true);
                    var bitstr = BitArrayToString(bits);

                    newoptions2.Add(opt, bitstr);
                }
            }

            // When the two maps have equal counts, every name of the first must appear in the
            // second. When the counts differ, the method continues to evaluation.
            if (newoptions1.Count().Equals(newoptions2.Count()))
            { // 개수가 다르면 비교할 필요가 없다.
                foreach (var entry in newoptions1)
                {
                    if (!newoptions2.Keys.Contains(entry.Key))
                    {
                        return false;
                    }
                }
            }

            if (newoptions1.Count() > 100 || newoptions2.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }


            foreach (var option in newoptions1)
            {
                str1 = str1.Replace(option.Key, option.Value);
            }

            foreach (var option in newoptions2)
            {
                str2 = str2.Replace(option.Key, option.Value);
            }

            // If either text is unchanged, nothing was encoded, so no comparison is made.
            if (optExp1.Equals(str1))
                return false;

            if (optExp2.Equals(str2))
                return false;


            string partNumber1 = str1;
            Parser parser = new Parser();

            Parser parser_rev = new Parser();
            var list = parser.Parse2(partNumber1);
            var listRev = parser_rev.Parse2(str2);

            // 원래 설계에서 += *= bundle initial
            InfixToPostfix itop = new InfixToPostfix();
            InfixToPostfix itop_rev = new InfixToPostfix();
            list = itop.ConvertFromInfixToPostFix(list);
            listRev = itop_rev.ConvertFromInfixToPostFix(listRev);

            PostFixEvaluator evaluate = new PostFixEvaluator();

            string resultStr = evaluate.EvaluateBitArray(list); // OR
            string resultStr_rev = evaluate.EvaluateBitArray(listRev); // OR


            // Inverts the first result by swapping 1 and 0 through 2, in the same way
            // StdOptionChecker inverts its tokens.
            string Org_temp = resultStr;
            Org_temp = resultStr.Replace("1", "2");
            Org_temp = Org_temp.Replace("0", "1");
            Org_temp = Org_temp.Replace("2", "0");

            // Example: "A+B" ORs bit 0 and bit 1, giving a string ending in "11", and its
            // inversion ends in "00" with ones everywhere else. "-A*-B" ANDs the complements of A
            // and B, which gives the same string, so the result is true.
            if (Org_temp.Equals(resultStr_rev))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Numeric token produced by Parser. The value is read with double.Parse, so the token text
        /// must be digits that parse as a number.
        /// </summary>
        public class NumberElement : IElement
        {
            private readonly double number;

            public NumberElement(string number)
            {
                this.number = double.Parse(number);
            }

            public double getNumber() { return this.number; }
            /// <summary>
            /// Truncates to int before printing, so 1.0 prints as "1". EvaluateBitArray reads this
            /// text as bits.
            /// </summary>
            public override string ToString()
            {
                return ((int)this.number).ToString();
            }
        }

        /// <summary>
        /// Token that keeps its digit text exactly as given. Parse2 uses it so that long bit
        /// strings are not converted to numbers.
        /// </summary>
        public class NumberElement_BitArray : IElement
        {
            private readonly string number;

            public NumberElement_BitArray(string number)
            {
                this.number = number;
            }

            public string getString() { return this.number; }
            public override string ToString()
            {
                return this.number;
            }
        }

        /// <summary>
        /// Token for one operator or parenthesis character. The type field drives precedence and
        /// evaluation.
        /// </summary>
        public class OperatorElement : IElement
        {
            private readonly char c;
            public OperatorType type;

            public OperatorElement(char op)
            {
                this.c = op;
                // '-' maps to EXPONENTIAL, the same as '^'. Both therefore share one precedence
                // and the same negation handling in the evaluators.
                switch (op)
                {
                    case '+':
                        this.type = PartNumber.OperatorType.ADD;
                        break;
                    case '*':
                        this.type = PartNumber.OperatorType.MULTIPLY;
                        break;
                    case '/':
                        this.type = PartNumber.OperatorType.DIVIDE;
                        break;
                    case '^':
                        this.type = PartNumber.OperatorType.EXPONENTIAL;
                        break;
                    case '-':
                        this.type = PartNumber.OperatorType.EXPONENTIAL;
                        break;
                    case '(':
                        this.type = PartNumber.OperatorType.OPAREN;
                        break;
                    case ')':
                        this.type = PartNumber.OperatorType.CPAREN;
                        break;
                    // ',' and '.', like any character with no case, leave type at the enum
                    // default, MULTIPLY.
                    case ',':
                        break;
                    case '.':
                        break;
                }
            }

            public override string ToString()
            {
                return this.c.ToString();
            }
        }

        /// <summary>
        /// Turns digit-and-operator text into tokens. The elements list is a field, so each Parse
        /// or Parse2 call clears and refills the list returned by the previous call.
        /// </summary>
        public class Parser
        {
            private readonly List<IElement> elements = new List<IElement>();

            /// <summary>
            /// Digits are collected into one number until the next character is not a digit.
            /// Example: "10*1" gives the tokens 10, *, 1. Letters, spaces and other characters are
            /// skipped.
            /// </summary>
            public List<IElement> Parse(string s)
            {
                this.elements.Clear();
                var number = new StringBuilder();

                for (int i = 0; i < s.Length; i++)
                {
                    var c = s[i];
                    if (char.IsDigit(c))
                        number.Append(c);

                    // The number is flushed before the operator at position i+1 is added, which
                    // keeps the tokens in their text order.
                    if (i + 1 < s.Length)
                    {
                        var temp = s[i + 1];
                        if (!char.IsDigit(temp) && number.Length > 0)
                        {
                            this.elements.Add(new NumberElement(number.ToString()));
                            number.Remove(0, number.Length);
                        }
                    }

                    if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')')
                        this.elements.Add(new OperatorElement(c));
                }

                // The last number has no following character to trigger the flush above, so it is
                // added here.
                if (number.Length > 0)
                    this.elements.Add(new NumberElement(number.ToString()));

                return this.elements;
            }

            /// <summary>
            /// Same scan as Parse, but numbers stay as text in NumberElement_BitArray tokens, which
            /// keeps leading zeros and long bit strings.
            /// </summary>
            public List<IElement> Parse2(string s)
            {
                this.elements.Clear();
                var number = new StringBuilder();

                for (int i = 0; i < s.Length; i++)
                {
                    var c = s[i];

                    if (char.IsDigit(c))
                    {
                        number.Append(c);
                    }

                    if (i + 1 < s.Length)
                    {
                        var temp = s[i + 1];
                        if (!char.IsDigit(temp) && number.Length > 0)
                        {
                            this.elements.Add(new NumberElement_BitArray(number.ToString()));
                            number.Remove(0, number.Length);
                        }
                    }

                    if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')')
                        this.elements.Add(new OperatorElement(c));
                }

                if (number.Length > 0)
                    this.elements.Add(new NumberElement_BitArray(number.ToString()));

                return this.elements;
            }
        }

        /// <summary>
        /// Reorders infix tokens into postfix order. The converted list is a field, so a later call
        /// on the same instance changes a list that was returned earlier.
        /// </summary>
        public class InfixToPostfix
        {
            private readonly List<IElement> converted = new List<IElement>();

            /// <summary>
            /// A smaller number binds tighter: ^ and - bind tightest, then *, then +. Parentheses
            /// get int.MaxValue, so no operator pops past them by precedence.
            /// </summary>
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
                    default:
                        return int.MaxValue;
                }
            }

            /// <summary>
            /// Pops operators to the output while the incoming operator binds no tighter than the
            /// top of the stack. Equal precedence pops, which makes operators left-associative.
            /// Reaching an opening parenthesis removes it from the stack and stops.
            /// </summary>
            public void ProcessOperators(Stack<IElement> st, IElement element, IElement top)
            {
                while (st.Count > 0 && (Precedence((OperatorElement)element) >= Precedence((OperatorElement)top)))
                {
                    IElement c = st.Pop();
                    if (((OperatorElement)c).type == OperatorType.OPAREN)
                        return;
                    this.converted.Add(c);
                    if (st.Count > 0)
                        top = st.First(); // peek
                }
            }

            /// <summary>
            /// Based on pseudo code from http://en.wikipedia.org/wiki/Shunting_yard_algorithm
            /// </summary>
            public List<IElement> ConvertFromInfixToPostFix(List<IElement> e)
            {
                // Example: tokens 1 + 0 * 1. The + is pushed, then * binds tighter and is pushed
                // above it, and the final flush yields "1 0 1 * +".
                this.converted.Clear();
                List<IElement> elements = new List<IElement>(e);
                Stack<IElement> st = new Stack<IElement>();

                foreach (var element in elements)
                {
                    if (element.GetType() == typeof(OperatorElement))
                    {
                        // Operator
                        if (st.Count == 0 || ((OperatorElement)element).type == OperatorType.OPAREN)
                            st.Push(element);
                        else
                        {
                            var top = st.First(); // peek
                            // A closing parenthesis has the highest number, so it pops everything
                            // down to the matching '(' and is never pushed itself.
                            if (((OperatorElement)element).type == OperatorType.CPAREN)
                                this.ProcessOperators(st, element, top);
                            else if (Precedence((OperatorElement)element) < Precedence((OperatorElement)top))
                                st.Push(element);
                            else
                            {
                                this.ProcessOperators(st, element, top);
                                st.Push(element);
                            }
                        }
                    }
                    else
                    {
                        this.converted.Add(element);
                    }
                }

                // Operators still on the stack go to the output, the most recently pushed first.
                while (st.Count > 0)
                {
                    IElement i = st.Pop();
                    this.converted.Add(i);
                }
                return this.converted;
            }
            /// <summary>
            /// Tokens separated by spaces, with a trailing space, for example "1 0 1 * + ".
            /// </summary>
            public override string ToString()
            {
                StringBuilder retval = new StringBuilder();
                foreach (var s in this.converted)
                    retval.Append(s.ToString() + " ");
                return retval.ToString();
            }
        }

        /// <summary>
        /// Evaluates postfix token lists. The stack is a field, so anything one call leaves on it
        /// is still there for the next call on the same instance.
        /// </summary>
        public class PostFixEvaluator
        {
            private readonly Stack<IElement> stack = new Stack<IElement>();

            private NumberElement calculate(NumberElement left, NumberElement right, OperatorElement op)
            {
                // 만약 마지막에 9999가 존재 하면 false;
                double result = double.MaxValue;

                if (left.getNumber().Equals("9999"))
                {
                    left = new NumberElement("0");
                }

                if (right.getNumber().Equals("9999"))
                {
                    right = new NumberElement("0");
                }

                // Results are clamped to 0 or 1. ADD acts as OR (1+1=2 becomes 1), MULTIPLY acts
                // as AND (1*0 becomes 0), and EXPONENTIAL subtracts (1-0 gives 1, 0-1 gives 0).
                switch (op.type)
                {
                    case OperatorType.ADD:
                        result = (left.getNumber() + right.getNumber());
                        result = result > 0 ? 1 : 0;
                        break;
                    case OperatorType.MULTIPLY:
                        result = (left.getNumber() * right.getNumber());
                        result = result > 0 ? 1 : 0;
                        break;
                    case OperatorType.EXPONENTIAL:
                        result = (left.getNumber() - right.getNumber());
                        result = result > 0 ? 1 : 0;
                        break;
                }

                return new NumberElement(result.ToString());
            }

            /// <summary>
            /// Bitwise version on whole numbers: + is OR, * is AND, and ^ and - are XOR.
            /// </summary>
            private NumberElement calculate2(NumberElement left, NumberElement right, OperatorElement op)
            {
                long result = 0;
                switch (op.type)
                {
                    case OperatorType.ADD:
                        result = (long)left.getNumber() | (long)right.getNumber();
                        break;
                    case OperatorType.MULTIPLY:
                        result = (long)left.getNumber() & (long)right.getNumber();
                        break;
                    case OperatorType.EXPONENTIAL:
                        result = (long)left.getNumber() ^ (long)right.getNumber();
                        break;
                    case OperatorType.SUBTRACT:
                        result = (long)left.getNumber() ^ (long)right.getNumber();
                        break;
                }
                return new NumberElement(result.ToString());
            }

            /// <summary>
            /// BitArray Or, And and Xor change left in place and return it. Here left is always a
            /// fresh array built from a string, so no token is altered.
            /// </summary>
            private BitArray calculate_BitArray(BitArray left, BitArray right, OperatorElement op)
            {
                BitArray result = new BitArray(100);
                switch (op.type)
                {
                    case OperatorType.ADD:
                        result = left.Or(right);
                        break;
                    case OperatorType.MULTIPLY:
                        result = left.And(right);
                        break;
                    case OperatorType.EXPONENTIAL:
                        result = left.Xor(right);
                        break;
                    case OperatorType.SUBTRACT:
                        result = left.Xor(right);
                        break;
                }

                return result;
            }

            /// <summary>
            /// Evaluates 0/1 numbers from Parse. The result is true when the final value is at
            /// least 0.9999, which in practice means 1.
            /// </summary>
            public bool Evaluate(List<IElement> e)
            {
                List<IElement> elements = new List<IElement>(e);

                foreach (var element in elements)
                {
                    if (element.GetType() == typeof(NumberElement))
                        this.stack.Push(element);
                    if (element.GetType() == typeof(OperatorElement))
                    {
                        // An operator with no operand available is skipped.
                        if (this.stack.Count == 0)
                        {
                            continue;
                        }
                        var right = (NumberElement)this.stack.Pop();
                        NumberElement left = null;
                        OperatorElement op = element as OperatorElement;

                        // For ^ or -, nothing more is popped. The missing left value is set to the
                        // complement of right, so the subtraction in calculate gives NOT right.
                        // Right 1 gives left 0 and 0-1 becomes 0, while right 0 gives left 1 and
                        // 1-0 becomes 1.
                        if (this.stack.Count > 0)
                        {
                            if (OperatorType.EXPONENTIAL.Equals(op.type) && right.Equals("9999"))
                            {
                                left = new NumberElement("0");
                            }
                            else if (OperatorType.EXPONENTIAL.Equals(op.type) && !right.Equals("9999"))
                                left = right.getNumber() == 1 ? new NumberElement("0") : new NumberElement("1");
                            else
                                left = (NumberElement)this.stack.Pop();
                        }
                        else
                        {
                            if (OperatorType.EXPONENTIAL.Equals(op.type))
                                left = right.getNumber() == 1 ? new NumberElement("0") : new NumberElement("1");
                            else if (OperatorType.ADD.Equals(op.type))
                                Debug.Assert(false, "+ 연산자는 처음에 나올 수 없다.");
                            else if (OperatorType.MULTIPLY.Equals(op.type))
                                Debug.Assert(false, "* 연산자는 처음에 나올 수 없다.");
                        }
                        NumberElement n = calculate(left, right, op);
                        this.stack.Push(n);
                    }
                }

                // An empty stack, for example from input with no numbers, counts as false.
                if (this.stack.Count == 0)
                    return false;

                var result = ((NumberElement)this.stack.Pop()).getNumber() >= 0.9999;

                return result;
            }

            public long Evaluate2(List<IElement> e)
            {
                List<IElement> elements = new List<IElement>(e);
                bool Exsistence = false;

                foreach (var element in elements)
                {
                    if (element.GetType() == typeof(NumberElement_BitArray))
                    {
                        this.stack.Push(element);
                    }

                    if (element.GetType() == typeof(OperatorElement))
                    {
                        var right = (NumberElement)this.stack.Pop();
                        NumberElement left = null;
                        OperatorElement op = element as OperatorElement;


                        if (this.stack.Count > 0)
                        {
                            if (OperatorType.EXPONENTIAL.Equals(op.type) || OperatorType.SUBTRACT.Equals(op.type))
                            {
                                // XOR with -1 flips every bit of the 64-bit value, the same as ~.
                                left = new NumberElement(((long)right.getNumber() ^ -1).ToString());
                            }
                            else
                                left = (NumberElement)this.stack.Pop();
                        }
                        else
                        {
                            Exsistence = false;
                            if (OperatorType.EXPONENTIAL.Equals(op.type) || OperatorType.SUBTRACT.Equals(op.type))
                            {
                                // ~ flips all 64 bits, so 5 becomes -6. This negated value is
                                // pushed directly, without a call to calculate2.
                                right = new NumberElement((~(long)right.getNumber()).ToString());
                                Exsistence = true;
                            }
                            else if (OperatorType.ADD.Equals(op.type))
                                Debug.Assert(false, "+ 연산자는 처음에 나올 수 없다.");
                            else if (OperatorType.MULTIPLY.Equals(op.type))
                                Debug.Assert(false, "* 연산자는 처음에 나올 수 없다.");
                        }
                        NumberElement n = Exsistence ? right : calculate2(left, right, op);
                        this.stack.Push(n);
                        Exsistence = false;
                    }
                }

                long result = (long)((NumberElement)this.stack.Pop()).getNumber();

                return result;
            }

            /// <summary>
            /// Evaluates tokens as bit strings and returns the final result as a string, using the
            /// BitArrayToString layout. Example: the one-hot strings for A and B under + give a
            /// string ending in "11".
            /// </summary>
            public string EvaluateBitArray(List<IElement> e)
            {
                List<IElement> elements = new List<IElement>(e);
                bool Exsistence = false;

                foreach (var element in elements)
                {
                    if (element.GetType() == typeof(NumberElement))
                    {
                        this.stack.Push(element);
                    }

                    if (element.GetType() == typeof(NumberElement_BitArray))
                    {
                        this.stack.Push(element);
                    }

                    if (element.GetType() == typeof(OperatorElement))
                    {
                        // A PartNumber is created only to reach its conversion methods. Its
                        // constructor also calls Generator.NewId.
                        var StrToBitArray = new PartNumber();
                        var right = StrToBitArray.StringToBitArray(this.stack.Pop().ToString());
                        BitArray left = null;
                        OperatorElement op = element as OperatorElement;

                        if (this.stack.Count > 0)
                        {
                            // ^ and - are unary here: only the top operand is inverted, and any
                            // operand below it stays on the stack.
                            if (OperatorType.EXPONENTIAL.Equals(op.type) || OperatorType.SUBTRACT.Equals(op.type))
                            {
                                right = right.Not();
                                Exsistence = true;
                            }
                            else
                                left = StrToBitArray.StringToBitArray(this.stack.Pop().ToString());
                        }
                        else
                        {
                            if (OperatorType.EXPONENTIAL.Equals(op.type) || OperatorType.SUBTRACT.Equals(op.type))
                            {
                                right = right.Not();
                                Exsistence = true;
                            }
                            else if (OperatorType.ADD.Equals(op.type))
                                Debug.Assert(false, "+ 연산자는 처음에 나올 수 없다.");
                            else if (OperatorType.MULTIPLY.Equals(op.type))
                                Debug.Assert(false, "* 연산자는 처음에 나올 수 없다.");
                        }
                        // A negation result is pushed as it is. Otherwise both operands are
                        // combined.
                        BitArray n = Exsistence ? right : this.calculate_BitArray(left, right, op);
                        // The result goes back onto the stack as text, so later operators read it
                        // the same way as input tokens.
                        this.stack.Push(new NumberElement_BitArray(StrToBitArray.BitArrayToString(n)));
                        Exsistence = false;
                    }
                }

                // The top of the stack is the value of the whole expression.
                string result = this.stack.Pop().ToString();

                return result;
            }
        }

        /// <summary>
        /// MULTIPLY is the first member and so the default value. OperatorElement keeps that
        /// default for characters with no case.
        /// </summary>
        public enum OperatorType
        {
            MULTIPLY,
            DIVIDE,
            ADD,
            SUBTRACT,
            EXPONENTIAL,
            OPAREN,
            CPAREN
        }
    }
}
