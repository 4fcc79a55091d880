/*
 * Decides whether a part with a set of named on/off options meets boolean option expressions, and
 * compares such expressions with each other. Expressions use + for OR, * for AND, and ^ or - for
 * negation, with parentheses. Every check runs the same pipeline: option names in the text are
 * replaced by numbers, Parser tokenizes the text, InfixToPostfix reorders the tokens with an
 * operator stack, and PostFixEvaluator reduces them. Pass puts 1 or 0 for each name and evaluates
 * one scalar result. Pass2, StdOptionChecker and ReverseOptionChecker give each distinct name a
 * one-hot 100-bit string and evaluate all 100 positions at once through BitArrayToString and
 * StringToBitArray.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using MongoRepository;

namespace CircuitDesignPackage.Manager.List
{
    public partial class PartNumber : CircuitDesignPackage.Document.ICircuitEntity, IEntity
    {
        #region 속성

        private string id;
        private string partNo;
        private string description;
        /// <summary>
        /// Backing store for Options: keys are option names exactly as they appear in expressions,
        /// values say whether this part has the option; Pass and ContainsOption read it.
        /// </summary>
        private Dictionary<string, bool> options;
        #endregion

        #region 생성자

        /// <summary>
        ///     생성자
        /// </summary>
        public PartNumber()
        {
            Id = Generator.NewId();
            PartNo = string.Empty;
            Description = string.Empty;
            // The parameterless and two-argument constructors start Options as an empty
            // dictionary, so Pass and ContainsOption can read Options.Keys on such instances.
            Options = new Dictionary<string, bool>();
        }

        /// <summary>
        ///     생성자
        /// </summary>
        /// <param name="partnumber">품번</param>
        /// <param name="description">특이사항</param>
        public PartNumber(string partnumber, string description)
        {
            Id = Generator.NewId();
            PartNo = partnumber;
            Description = description;
            Options = new Dictionary<string, bool>();
        }

        /// <summary>
        ///     생성자
        /// </summary>
        /// <param name="partnumber">품번</param>
        /// <param name="description">설명</param>
        /// <param name="options">옵션 리스트</param>
        public PartNumber(string partnumber, string description,
            Dictionary<string, bool> options)
        {
            Id = Generator.NewId();
            PartNo = partnumber;
            Description = description;
            // The caller's dictionary is stored by reference, not copied, so later changes the
            // caller makes to it show up in Options.
            Options = options;
        }
        #endregion 생성자

        #region 프로퍼티
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        ///     품번
        /// </summary>
        public string PartNo
        {
            get { return partNo; }
            set { partNo = value; }
        }

        /// <summary>
        ///     특이사항
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        ///     옵션별 포함 여부를 담는 Dictionary
        /// </summary>
        public Dictionary<string, bool> Options
        {
            get { return options; }
            set { options = value; }
        }
        #endregion 프로퍼티

        /// <summary>
        /// Token kinds for the expression pipeline; InfixToPostfix ranks them in Precedence. With
        /// balanced parentheses, OPAREN and CPAREN are dropped by the converter and do not reach
        /// the evaluators.
        /// </summary>
        public enum OperatorType
        {
            MULTIPLY = 0,
            DIVIDE = 1,
            ADD = 2,
            SUBTRACT = 3,
            EXPONENTIAL = 4,
            OPAREN = 5,
            CPAREN = 6
        }

        /// <summary>
        /// Numeric operand for the scalar evaluators; the digit text is parsed once into a double
        /// when the element is built.
        /// </summary>
        public class NumberElement : IElement
        {
            public NumberElement(string number)
            {
                this.number = Double.Parse(number);
            }

            public double getNumber()
            {
                return number;
            }

            private readonly double number;

            public override string ToString()
            {
                // The double is truncated through Int32, so 1.0 prints as "1" and 0.7 as "0"; the
                // bit-string path reads operands through this text.
                return ((Int32)number).ToString();
            }
        }
        /// <summary>
        /// Operand for the bit-string path: the digit run is kept as text, such as a 100-character
        /// string of 0s and 1s, so it can be turned into a BitArray or read in base 2 later.
        /// </summary>
        public class NumberElement_BitArray : IElement
        {
            public NumberElement_BitArray(string number)
            {
                this.number = number;
            }

            public string getString()
            {
                return number;
            }

            private readonly string number;

            public override string ToString()
            {
                return number;
            }
        }
        /// <summary>
        /// Keeps the source character for ToString, which Pass2 compares against "*" and "+" when
        /// it swaps operators.
        /// </summary>
        public class OperatorElement : IElement
        {
            public OperatorType type;

            private readonly char c;

            public OperatorElement(char op)
            {
                c = op;
                // Both '^' and '-' yield EXPONENTIAL, so precedence and the evaluators' negation
                // branches handle them alike. '/' gives DIVIDE but Parser does not emit it, and
                // any other character leaves type at its default value, MULTIPLY (0).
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
                    case '-':
                        type = OperatorType.EXPONENTIAL;
                        break;
                    case '(':
                        type = OperatorType.OPAREN;
                        break;
                    case ')':
                        type = OperatorType.CPAREN;
                        break;
                }
            }

            public override string ToString()
            {
                return c.ToString();
            }
        }

        /// <summary>
        /// Tokenizer used by Pass (Parse) and by the bit-string checkers (Parse2); the two methods
        /// differ only in the operand type they produce.
        /// </summary>
        public class Parser
        {
            /// <summary>
            /// The token list is a field that each call clears and then returns, so a second Parse
            /// on the same instance empties the list handed out by the first.
            /// </summary>
            private readonly List<IElement> e = new List<IElement>();

            /// <summary>
            /// Collects consecutive digits into one operand and flushes it when the next character
            /// is not a digit. Operator characters become OperatorElement, and every other
            /// character, such as letters, spaces or '.', is dropped. Example: "1*(0+1)" gives 1,
            /// *, (, 0, +, 1, ).
            /// </summary>
            public List<IElement> Parse(string s)
            {
                e.Clear();
                var numberString = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    if (Char.IsDigit(c)) numberString.Append(c);

                    if (i + 1 < s.Length)
                    {
                        char ch1 = s[i + 1];

                        // The flush happens while the operator at i+1 is still unread, which keeps
                        // operands and operators in source order.
                        if (!Char.IsDigit(ch1) && numberString.Length > 0)
                        {
                            e.Add(new NumberElement(numberString.ToString()));
                            numberString.Remove(0, numberString.Length);
                        }
                    }
                    if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')')
                        e.Add(new OperatorElement(c));
                }

                // The final digit run has no following character to trigger the flush above, so it
                // is added here.
                if (numberString.Length > 0) e.Add(new NumberElement(numberString.ToString()));
                return e;
            }

            /// <summary>
            /// Same scan as Parse, but each digit run stays as text in a NumberElement_BitArray. A
            /// 100-digit one-hot string therefore passes through without being parsed as a number.
            /// </summary>
            public List<IElement> Parse2(string s)
            {
                e.Clear();
                var numberString = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    if (Char.IsDigit(c)) numberString.Append(c);

                    if (i + 1 < s.Length)
                    {
                        char ch1 = s[i + 1];

                        if (!Char.IsDigit(ch1) && numberString.Length > 0)
                        {
                            e.Add(new NumberElement_BitArray(numberString.ToString()));
                            numberString.Remove(0, numberString.Length);
                        }
                    }
                    if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')')
                        e.Add(new OperatorElement(c));
                }

                if (numberString.Length > 0) e.Add(new NumberElement_BitArray(numberString.ToString()));
                return e;
            }
        }

        /// <summary>
        /// Converts a token list to postfix order with an operator stack. Lower Precedence values
        /// bind tighter, and an incoming operator pops stacked operators that bind equally or
        /// tighter, so operators of equal precedence group left to right.
        /// </summary>
        public class InfixToPostfix
        {
            /// <summary>
            /// Output list kept as a field: ConvertFromInfixToPostFix clears and returns this same
            /// object, and ToString prints it.
            /// </summary>
            private readonly List<IElement> converted = new List<IElement>();

            /// <summary>
            /// Scale: EXPONENTIAL 2 (tightest), MULTIPLY/DIVIDE 3, ADD/SUBTRACT 4. Parentheses get
            /// int.MaxValue, so an operator goes straight on top of '(' and ')' can pop everything
            /// down to it. OperatorElement never produces SUBTRACT, so '-' ranks with '^' at 2.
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
            /// Moves operators from st to the output while the incoming element binds no tighter
            /// than top. Meeting '(' ends the call and discards that '('. For ')' (precedence
            /// MaxValue) this unwinds to the matching '('; for other operators the loop condition
            /// stops before '('. top is refreshed from st.First(), which for a Stack is the most
            /// recently pushed item.
            /// </summary>
            public void ProcessOperators(Stack<IElement> st, IElement element, IElement top)
            {
                while (st.Count > 0 && Precedence((OperatorElement)element) >= Precedence((OperatorElement)top))
                {
                    var c = st.Pop();
                    if (((OperatorElement)c).type == OperatorType.OPAREN) return;
                    converted.Add(c);
                    if (st.Count > 0) top = st.First();
                }
            }

            public List<IElement> ConvertFromInfixToPostFix(List<IElement> e)
            {
                converted.Clear();
                var list = new List<IElement>(e);

                var st = new Stack<IElement>();
                // Trace for 1 * ( 0 + 1 ): 1 goes out; * is pushed on the empty stack; ( is
                // pushed; 0 goes out; + is pushed because 4 < MaxValue of '('; 1 goes out; ) pops
                // + and drops (. At the end * is popped, giving 1 0 1 + *.
                foreach (var element in list)
                {
                    if (element.GetType() == typeof(OperatorElement))
                    {
                        // A ')' that arrives on an empty stack is pushed like '(' and is later
                        // emitted by the final drain.
                        if (st.Count == 0 || ((OperatorElement)element).type == OperatorType.OPAREN)
                            st.Push(element);
                        else
                        {
                            IElement top = st.First();
                            // ')' is not pushed here; it only drives the unwind to '('.
                            if (((OperatorElement)element).type == OperatorType.CPAREN)
                                ProcessOperators(st, element, top);
                            else if (Precedence((OperatorElement)element) < Precedence((OperatorElement)top))
                                st.Push(element);
                            else
                            {
                                // The incoming operator goes on the stack only after the operators
                                // that bind equally or tighter have been emitted.
                                ProcessOperators(st, element, top);
                                st.Push(element);
                            }
                        }
                    }
                    else
                        converted.Add(element);
                }

                // The remaining operators are emitted from the top down, so the most recently
                // pushed ones come out first.
                while (st.Count > 0)
                {
                    IElement c = st.Pop();
                    converted.Add(c);
                }

                return converted;
            }

            public override string ToString()
            {
                var sb = new StringBuilder();
                foreach (var c in converted) sb.Append(c + " ");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Stack machine over postfix tokens with three modes: Evaluate (0/1 doubles, boolean
        /// result), Evaluate2 (Int64 masks) and EvaluateBitArray (100-bit strings). The stack is a
        /// field that persists across calls on one instance. Each mode pops one final value, and
        /// Pass2 and the checkers reuse one instance for several expressions.
        /// </summary>
        public class PostFixEvaluator
        {
            private readonly Stack<IElement> stack = new Stack<IElement>();

            /// <summary>
            /// Scalar boolean step on 0/1 inputs, with every result clamped to 0 or 1. ADD is OR
            /// via sum &gt; 0 (1+0 → 1), MULTIPLY is AND via product &gt; 0 (1*0 → 0), and
            /// EXPONENTIAL is left − right &gt; 0 (1−0 → 1, 0−1 → 0). Any other type leaves number
            /// at double.MaxValue.
            /// </summary>
            private NumberElement calculate(NumberElement left, NumberElement right, OperatorElement op)
            {
                double number = double.MaxValue;
                if (left.getNumber().Equals("9999"))
                {
                    left = new NumberElement("0");
                }
                if (right.getNumber().Equals("9999"))
                {
                    right = new NumberElement("0");
                }
                switch (op.type)
                {
                    case OperatorType.ADD:
                        number = left.getNumber() + right.getNumber(); //or
                        number = number > 0 ? 1 : 0;
                        break;
                    case OperatorType.MULTIPLY:
                        number = left.getNumber() * right.getNumber(); //and
                        number = number > 0 ? 1 : 0;
                        break;
                    case OperatorType.EXPONENTIAL:
                        number = left.getNumber() - right.getNumber(); //xor
                        number = number > 0 ? 1 : 0;
                        break;
                }
                return new NumberElement(number.ToString());
            }
            /// <summary>
            /// Bitwise step on Int64 masks, with both doubles truncated to Int64 first. ADD is OR,
            /// MULTIPLY is AND, and EXPONENTIAL and SUBTRACT are XOR; any other type returns 0.
            /// </summary>
            private NumberElement calculate2(NumberElement left, NumberElement right, OperatorElement op)
            {
                Int64 number = 0;

                switch (op.type)
                {
                    case OperatorType.ADD:
                        number = (Int64)left.getNumber() | (Int64)right.getNumber(); // or 연산
                        break;
                    case OperatorType.MULTIPLY:
                        number = (Int64)left.getNumber() & (Int64)right.getNumber(); // and 연산
                        break;
                    case OperatorType.EXPONENTIAL:
                        number = (Int64)left.getNumber() ^ (Int64)right.getNumber(); // xor 연산
                        break;
                    case OperatorType.SUBTRACT:
                        number = (Int64)left.getNumber() ^ (Int64)right.getNumber(); // xor 연산
                        break;
                }
                return new NumberElement(number.ToString());
            }

            /// <summary>
            /// BitArray.Or, And and Xor modify left in place and return it, so the array passed as
            /// left is overwritten with the result. The 100-bit array made first is returned only
            /// for an operator type outside these cases.
            /// </summary>
            private System.Collections.BitArray calculate_BitArray(System.Collections.BitArray left, System.Collections.BitArray right, OperatorElement op)
            {
                System.Collections.BitArray Result = new System.Collections.BitArray(100);

                switch (op.type)
                {
                    case OperatorType.ADD:
                        Result = left.Or(right); // or 연산
                        break;
                    case OperatorType.MULTIPLY:
                        Result = left.And(right); // and 연산
                        break;
                    case OperatorType.EXPONENTIAL:
                        Result = left.Xor(right); // xor 연산
                        break;
                    case OperatorType.SUBTRACT:
                        Result = left.Xor(right); // xor 연산
                        break;
                }
                return Result;
            }
            /// <summary>
            /// Scalar evaluation for Pass. Operands are pushed. Each operator pops the top operand
            /// as left and, for binary operators, the one below as right, then pushes
            /// calculate(right, left), so the earlier operand is the first argument. Returns true
            /// when the final value is at least 0.9999, i.e. 1, and false on an empty stack.
            /// </summary>
            public bool Evaluate(List<IElement> e)
            {
                var list = new List<IElement>(e);
                foreach (var c in list)
                {
                    // The type comparison is exact: NumberElement_BitArray tokens are not pushed
                    // here, so Evaluate works on the output of Parse, not Parse2.
                    if (c.GetType() == typeof(NumberElement)) stack.Push(c);
                    if (c.GetType() == typeof(OperatorElement))
                    {
                        // An operator with no operand to work on is skipped instead of failing.
                        if (stack.Count == 0)
                        {
                            continue;
                        }
                        NumberElement left = (NumberElement)stack.Pop();
                        NumberElement right = null;
                        var o = c as OperatorElement;
                        NumberElement tmp;

                        // In the EXPONENTIAL branch the operand below is not popped; right becomes
                        // the complement of left. calculate(right, left) then gives right − left >
                        // 0: left 1 → 0 − 1 → 0, and left 0 → 1 − 0 → 1, which is a logical NOT of
                        // the top operand.
                        if (stack.Count > 0)
                        {
                            if (OperatorType.EXPONENTIAL.Equals(o.type) && left.Equals("9999"))
                            {
                                right = new NumberElement("0");
                            }
                            else if (OperatorType.EXPONENTIAL.Equals(o.type) && !left.Equals("9999"))
                                right = left.getNumber() == 1 ? new NumberElement("0") : new NumberElement("1");
                            else
                                right = (NumberElement)stack.Pop();
                        }
                        else
                        {
                            // With an empty stack only EXPONENTIAL has a defined meaning, and it
                            // uses the same complement step. ADD or MULTIPLY here hits a
                            // Debug.Assert in debug builds.
                            if (OperatorType.EXPONENTIAL.Equals(o.type))
                                right = left.getNumber() == 1 ? new NumberElement("0") : new NumberElement("1");
                            //반전 [1-a] = 0
                            //반전 [0-a] = 1
                            else if (OperatorType.ADD.Equals(o.type))
                                Debug.Assert(false, @"+ 연산자는 처음에 나올 수 없다.");
                            else if (OperatorType.MULTIPLY.Equals(o.type))
                                Debug.Assert(false, @"* 연산자는 처음에 나올 수 없다.");
                        }

                        // Worked example for postfix 1 0 1 + *: '+' pops left 1 and right 0 and
                        // pushes 1; '*' pops left 1 and right 1 and pushes 1.
                        tmp = calculate(right, left, o);
                        stack.Push(tmp);
                    }
                }
                if (stack.Count == 0) return false;
                return ((NumberElement)stack.Pop()).getNumber() >= 0.9999;
            }

            /// <summary>
            /// Int64 variant. Binary-text operands are converted with Convert.ToInt64(text, 2), so
            /// each NumberElement_BitArray must fit in 64 bits; for example "101" becomes 5.
            /// </summary>
            public long Evaluate2(List<IElement> e)
            {
                var list = new List<IElement>(e);
                bool flag = false;
                foreach (var c in list)
                {
                    if (c.GetType() == typeof(NumberElement))
                    {
                        stack.Push(c);
                    }

                    if (c.GetType() == typeof(NumberElement_BitArray))
                    {
                        stack.Push(new NumberElement(Convert.ToInt64(c.ToString(), 2).ToString()));
                    }

                    if (c.GetType() == typeof(OperatorElement))
                    {
                        NumberElement left = (NumberElement)stack.Pop();
                        NumberElement right = null;
                        var o = c as OperatorElement;
                        NumberElement tmp;

                        if (stack.Count > 0)
                        {
                            // x ^ -1 flips every bit, so right becomes ~left, and the operand
                            // below stays on the stack.
                            if (OperatorType.EXPONENTIAL.Equals(o.type) || OperatorType.SUBTRACT.Equals(o.type))
                            {
                                Int64 l = (Int64)left.getNumber() ^ -1;
                                right = new NumberElement(l.ToString());
                            }
                            else
                                right = (NumberElement)stack.Pop();
                        }
                        else
                        {
                            // With nothing below, '^' or '-' replaces left with its complement,
                            // and flag sends it straight to the stack instead of through
                            // calculate2; for example 5 becomes -6.
                            flag = false;
                            if (OperatorType.EXPONENTIAL.Equals(o.type) || OperatorType.SUBTRACT.Equals(o.type))
                            {
                                var tmp2 = ~(Int64)left.getNumber();
                                left = new NumberElement(tmp2.ToString());
                                flag = true;
                            }
                            else if (OperatorType.ADD.Equals(o.type))
                                Debug.Assert(false, @"+ 연산자는 처음에 나올 수 없다.");
                            else if (OperatorType.MULTIPLY.Equals(o.type))
                                Debug.Assert(false, @"* 연산자는 처음에 나올 수 없다.");
                        }

                        tmp = flag ? left : calculate2(right, left, o);
                        stack.Push(tmp);
                        flag = false;
                    }
                }
                // The final value is popped here; an empty stack at this point makes Pop throw.
                Int64 result = (Int64)((NumberElement)stack.Pop()).getNumber();

                return result;
            }
            /// <summary>
            /// Bit-string evaluation used by Pass2 and the checkers. Operands stay as text until an
            /// operator needs them. Each operand is then turned into a 100-bit BitArray, combined,
            /// and pushed back as a new 100-character NumberElement_BitArray, so every step works
            /// on all 100 positions at once.
            /// </summary>
            public string EvaluateBitArray(List<IElement> e)
            {
                var list = new List<IElement>(e);
                bool flag = false;
                foreach (var c in list)
                {
                    if (c.GetType() == typeof(NumberElement))
                    {
                        stack.Push(c);
                    }

                    if (c.GetType() == typeof(NumberElement_BitArray))
                    {
                        stack.Push(c);
                    }

                    if (c.GetType() == typeof(OperatorElement))
                    {
                        // A throwaway PartNumber only supplies the instance helpers
                        // StringToBitArray and BitArrayToString; its new Id and empty Options are
                        // not used.
                        PartNumber tmp_algorithm = new PartNumber();
                        // ToString of either operand type returns its text: the digit string for
                        // NumberElement_BitArray, and a truncated integer for NumberElement.
                        System.Collections.BitArray left = tmp_algorithm.StringToBitArray(stack.Pop().ToString());
                        System.Collections.BitArray right = null;
                        
                        var o = c as OperatorElement;

                        if (stack.Count > 0)
                        {
                            // '^' and '-' act as a unary NOT on the top operand whether or not
                            // anything lies below it. flag makes the negated value skip
                            // calculate_BitArray.
                            if (OperatorType.EXPONENTIAL.Equals(o.type) || OperatorType.SUBTRACT.Equals(o.type))
                            {
                                left = left.Not();
                                flag = true;
                            }
                            else
                                right = tmp_algorithm.StringToBitArray(stack.Pop().ToString());
                        }
                        else
                        {
                            if (OperatorType.EXPONENTIAL.Equals(o.type) || OperatorType.SUBTRACT.Equals(o.type))
                            {
                                left = left.Not();
                                flag = true;
                            }
                            else if (OperatorType.ADD.Equals(o.type))
                                Debug.Assert(false, @"+ 연산자는 처음에 나올 수 없다.");
                            else if (OperatorType.MULTIPLY.Equals(o.type))
                                Debug.Assert(false, @"* 연산자는 처음에 나올 수 없다.");
                        }

                        // For binary operators the earlier operand (right) is the array that the
                        // in-place Or, And or Xor overwrites.
                        System.Collections.BitArray tmp = flag ? left : calculate_BitArray(right, left, o);
                        stack.Push(new NumberElement_BitArray(tmp_algorithm.BitArrayToString(tmp)));
                        flag = false;
                    }
                }
                // Returns the final 100-character string with the highest bit first. Popping it
                // keeps it out of the stack used by the next call on this instance.
                string result = stack.Pop().ToString();
                return result;
            }
        }
        /// <summary>
        /// Decides whether this part meets an option expression. Known names are replaced by 1 or 0
        /// from Options and unknown names by 0. The text then goes through Parser.Parse,
        /// InfixToPostfix and Evaluate. A null or empty opt passes.
        /// </summary>
        public bool Pass(string opt)
        {
            if (string.IsNullOrEmpty(opt)) return true;

            string optExpression = string.Copy(opt.Trim());

            // Splitting on the operator and parenthesis characters leaves only the operand names;
            // spaces stay inside the names.
            List<string> foundOptions = optExpression.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            //opt에서 검사하고 있는 목록 추출
            if (!foundOptions.Count.Equals(Options.Keys.Count))
            {
                // opt 항목의 갯수가 total에 포함된 total opt 항목의 갯수가 다르면 등록되지 않은 옵션이 있는지 확인하고 0으로 판정
                var notFoundOptions = foundOptions.Except(Options.Keys);
                // Names absent from Options are replaced by 0, so an unregistered option counts as
                // off. This runs only when the name count differs from the key count, and repeated
                // names in foundOptions each count toward that number.
                if (notFoundOptions.Count() != 0)
                {
                    optExpression = notFoundOptions.Aggregate(optExpression, (current, option) => current.Replace(option.ToString(), "0"));
                }
            }

            // Longer keys are replaced first so that a key contained in another key is not
            // replaced inside it: with keys "A" and "AB", replacing "A" first would turn "AB" into
            // "1B".
            foreach (var e in Options.OrderByDescending(x => x.Key.Length))
            {
                string optValue = e.Value ? "1" : "0";
                optExpression = optExpression.Replace(e.Key, optValue);
            }

            // If nothing was replaced, the expression held no option names, and the part fails.
            if (opt.Equals(optExpression))
                return false;

            // Example: Options {A: true, B: false} and "A*(B+A)" become "1*(0+1)", which has
            // postfix 1 0 1 + *, evaluates to 1 and returns true.
            var p = new Parser();
            var i = new InfixToPostfix();
            var o = new PostFixEvaluator();
            List<IElement> converted = p.Parse(optExpression);
            converted = i.ConvertFromInfixToPostFix(converted);

            return o.Evaluate(converted);
        }
        /// <summary>
        /// Returns the first operand name in optionExpression that has no key in Options, or an
        /// empty string when every name is known or the expression is null or empty. With Options
        /// {A, B}, "A+C*B" returns "C".
        /// </summary>
        public string ContainsOption(string optionExpression)
        {
            if (string.IsNullOrEmpty(optionExpression)) return "";

            //total에 체크된 옵션 항목 추출
            List<string> foundOptions = optionExpression.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            //option 목록에서 total에 체크된 옵션 항목을 찾아서 없는게 있으면 반환
            foreach (string e in foundOptions)
            {
                if (!Options.ContainsKey(e))
                    return e;
            }
            return "";
        }

        //연산을 용이하게 만들기 위해 bitarray를 string으로 변환하는 메서드 구현
        public string BitArrayToString(System.Collections.BitArray bits)
        {
            // Writes bits from the highest index down, so bit 0 is the last character: a 100-bit
            // array with only bit 0 set becomes ninety-nine '0's followed by '1'. StringToBitArray
            // reverses this.
            StringBuilder bitString = new StringBuilder(bits.Length);

            for (int i = bits.Length - 1; i >= 0; i--)
            {
                bool bit = bits[i];
                // Convert.ToInt32(bool) gives 1 or 0, which is appended as a digit.
                bitString.Append(Convert.ToInt32(bit));
            }
            return bitString.ToString();
        }

        //연산을 용이하게 만들기 위해 string을 bitarray로 변환하는 메서드 구현_BitArray's Length fixed to 100
        public System.Collections.BitArray StringToBitArray(string str)
        {
            // The array is 100 bits whatever the length of str; characters other than '1' leave
            // their bit false.
            System.Collections.BitArray bitString = new System.Collections.BitArray(100);

            for (int i = 0; i <= str.Length - 1; i++)
            {
                if (str[i].Equals('1'))
                {
                    // Character i maps to bit Length − 1 − i (the Math.Abs of a non-positive
                    // value), so the last character is bit 0. A string longer than 100 would need
                    // an index past 99, which makes Set throw.
                    bitString.Set(Math.Abs(i - (str.Length - 1)), true);
                }
            }
            return bitString;
        }

        /// <summary>
        /// Checks whether two option expressions are equivalent by evaluating both on bit strings.
        /// Both must use the same set of names. Each distinct name gets a one-hot 100-bit string in
        /// order of first appearance, first in expression 1 and then in expression 2. The results
        /// are compared once with the original operators and once with + and * swapped, and the
        /// method returns true only if both pairs match.
        /// </summary>
        public bool Pass2(string optionExpression1, string optionExpression2)
        {
            if (string.IsNullOrEmpty(optionExpression1.Trim())) return false;
            if (string.IsNullOrEmpty(optionExpression2.Trim())) return false;

            bool isok = false; // true : optionExpression1 합격, false : optionExpression2 합격

            Dictionary<string, string> bitArray = new Dictionary<string, string>();

            string optExp1 = string.Copy(optionExpression1);
            string optExp2 = string.Copy(optionExpression2);

            string[] optItemsExp1 = optExp1.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            string[] optItemsExp2 = optExp2.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);

            List<string> optItemList1 = optItemsExp1.ToList();
            List<string> optItemList2 = optItemsExp2.ToList();

            // Except is taken in both directions: a name that appears in only one expression makes
            // the method return false.
            IEnumerable<string> opt_4_optItemList1 = optItemList1.Except(optItemList2);
            IEnumerable<string> opt_4_optItemList2 = optItemList2.Except(optItemList1);

            if (!(opt_4_optItemList1.Count() == 0) | !(opt_4_optItemList2.Count() == 0))
                return false;

            #region 옵션 전체 아이템 bitArray 변환

            foreach (string e in optItemsExp1) //total 에 있는 옵션을 bitarray로 전환(이미 변환된 옵션은 건너뜀)
            {
                string tmp = e;
                if (!bitArray.ContainsKey(tmp))
                {
                    System.Collections.BitArray msg = new System.Collections.BitArray(100);
                    // bitArray.Count() before the add is the next free index, so the first name
                    // gets bit 0, the second bit 1, and so on: A → ...0001, B → ...0010.
                    msg.Set(bitArray.Count(), true);
                    string Result = BitArrayToString(msg);
                    bitArray.Add(tmp, Result);
                }
            }

            foreach (string e in optItemsExp2) //total 에 있는 옵션을 bitarray로 전환(이미 변환된 옵션은 건너뜀)
            {
                string tmp = e;
                if (!bitArray.ContainsKey(tmp))
                {
                    System.Collections.BitArray msg = new System.Collections.BitArray(100);
                    msg.Set(bitArray.Count(), true);
                    string Result = BitArrayToString(msg);
                    bitArray.Add(tmp, Result);
                }
            }

            #endregion


            if (bitArray.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }

            #region 옵션 아이템 bitArray 변환한 bit array 식 변환
            //합격 옵션 변환(옵션을 bit array로 변환하여 합격 옵션식 재구성)
            foreach (KeyValuePair<string, string> pair in bitArray)
            {
                // Dictionary order sets the replacement order; each name is replaced everywhere in
                // both strings by its 100-digit string.
                optExp1 = optExp1.Replace(pair.Key.ToString(), pair.Value.ToString());
                optExp2 = optExp2.Replace(pair.Key.ToString(), pair.Value.ToString());
            }

            // An expression left unchanged contained no names that were replaced, so the
            // comparison fails.
            if (optionExpression1.Equals(optExp1))
                return false;
            if (optionExpression2.Equals(optExp2))
                return false;

            #endregion

            #region optExp1 (- 를 제외한) bit 계산

            string optExpression = optExp1;

            var p = new Parser();
            // Parse2 keeps each 100-digit run as a NumberElement_BitArray.
            List<IElement> converted = p.Parse2(optExpression);
            var i = new InfixToPostfix();
            converted = i.ConvertFromInfixToPostFix(converted);
            var o = new PostFixEvaluator();
            string Result1 = o.EvaluateBitArray(converted);

            // The postfix list is edited in place to swap * and +, then evaluated again to give a
            // second result for the comparison.
            for (int j = 0; j < converted.Count(); j++)
            {
                if (converted[j].GetType().Equals(typeof(OperatorElement)))
                {
                    if (converted[j].ToString().Equals("*"))
                    {
                        converted[j] = new OperatorElement('+');
                    }
                    else if (converted[j].ToString().Equals("+"))
                    {
                        converted[j] = new OperatorElement('*');
                    }
                }
            }

            string ResultCase1 = o.EvaluateBitArray(converted);

            #endregion

            #region optExp2 (- 를 제외한) bit 계산

            string optExpression2 = optExp2;

            var p2 = new Parser();
            List<IElement> converted2 = p2.Parse2(optExpression2);
            var i2 = new InfixToPostfix();
            converted2 = i2.ConvertFromInfixToPostFix(converted2);
            // The same evaluator o is reused; each EvaluateBitArray call pops its own result.
            string Result2 = o.EvaluateBitArray(converted2);

            for (int j = 0; j < converted2.Count(); j++)
            {
                if (converted2[j].GetType().Equals(typeof(OperatorElement)))
                {
                    if (converted2[j].ToString().Equals("*"))
                    {
                        converted2[j] = new OperatorElement('+');
                    }
                    else if (converted2[j].ToString().Equals("+"))
                    {
                        converted2[j] = new OperatorElement('*');
                    }
                }
            }

            string ResultCase2 = o.EvaluateBitArray(converted2);

            #endregion

            #region agg
            //Result1 == Result2 && ResultCase1 == ResultCase2 일때 두 옵션식이 같은 것으로 판단

            if ((Result1 == Result2) && (ResultCase1 == ResultCase2))
            {
                // Example: "A*B" and "B*A" map A to bit 0 and B to bit 1. Both give all zeros with
                // *, and both give ...0011 after the swap to +, so they match.
                isok = true;
            }
            else
            {
                isok = false;
            }

            return isok;

            #endregion
        }

        /// <summary>
        /// Tests one expression with one-hot operands. Bit k of the result is the expression's
        /// value when only the k-th name is 1 and the rest are 0; positions at or beyond the name
        /// count hold its value with every name at 0. The result must be 1 at all 100 positions.
        /// Every operand is then complemented, so position k means only the k-th name is 0, and
        /// that result must also be all ones.
        /// </summary>
        public bool StdOptionChecker(string optionExpression)
        {
            if (string.IsNullOrEmpty(optionExpression.Trim())) return false;

            Dictionary<string, string> bitArray = new Dictionary<string, string>();

            string OptionExpression = string.Copy(optionExpression).Trim();

            string[] optItems = OptionExpression.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);

            #region 옵션 아이템 BitArray_On 리스트 생성

            foreach (string e in optItems)
            {
                if (!bitArray.ContainsKey(e))
                {
                    System.Collections.BitArray msg = new System.Collections.BitArray(100);
                    // bitArray.Count() before the add gives the next free bit, so names are
                    // numbered in order of first appearance.
                    msg.Set(bitArray.Count(), true);
                    string msgResult = BitArrayToString(msg);
                    bitArray.Add(e, msgResult);
                }
            }

            #endregion

            if (bitArray.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }

            foreach (KeyValuePair<string, string> pair in bitArray)
            {
                OptionExpression = OptionExpression.Replace(pair.Key, pair.Value);
            }

            // No replacement means the expression holds no names, and the check fails.
            if (optionExpression.Equals(OptionExpression)) return false;

            #region BitArray_On 리스트를 바탕으로 연산 후 반전 시킨 후 Off 리스트 생성

            string optExpression = OptionExpression;

            var p = new Parser();
            List<IElement> converted = p.Parse2(optExpression);
            List<IElement> LastConverted = new List<IElement>();
            var i = new InfixToPostfix();
            converted = i.ConvertFromInfixToPostFix(converted);
            var o = new PostFixEvaluator();
            string Result = o.EvaluateBitArray(converted);

            System.Collections.BitArray msg2 = new System.Collections.BitArray(100, true);
            // Evaluation goes on only when the result equals BitArrayToString of a 100-bit
            // all-ones array, which is a string of 100 '1' characters.
            if (Result.Equals(BitArrayToString(msg2))) // Result값이 On 이여야만 계산 시작
            {
                // Operands are complemented by a three-step swap through '2': 0 → 2, 1 → 0, 2 → 1.
                // Operators are copied unchanged.
                foreach (IElement e in converted)
                {
                    if (e.GetType() == typeof(NumberElement_BitArray))
                    {
                        string tmp1 = e.ToString();
                        tmp1 = tmp1.Replace("0", "2");
                        tmp1 = tmp1.Replace("1", "0");
                        tmp1 = tmp1.Replace("2", "1");

                        LastConverted.Add(new NumberElement_BitArray(tmp1));
                    }
                    else
                    {
                        LastConverted.Add(e);
                    }
                }
                // LastConverted is already in postfix order and goes through a fresh
                // InfixToPostfix before it is evaluated.
                var i2 = new InfixToPostfix();
                LastConverted = i2.ConvertFromInfixToPostFix(LastConverted);

                string ResultCase = o.EvaluateBitArray(LastConverted);

                #region agg
                // Both the original and the complemented evaluation must be all ones for the
                // expression to be accepted.
                if (ResultCase.Equals(BitArrayToString(msg2))) // Reult값 On 이면 옵션식이 true 아니면 false
                {
                    return true;
                }
                else
                {
                    return false;
                }

                #endregion
            }
            else
            {
                return false;
            }

            #endregion
        }

        /// <summary>
        /// Returns true when the second expression evaluates to the bitwise complement of the
        /// first. Each expression gets its own one-hot numbering in order of first appearance.
        /// Example: "A" and "-A" both map A to ...0001. The first evaluates to ...0001 and the
        /// second to ...1110, because '-' negates its operand; complementing the first gives
        /// ...1110, so the result is true.
        /// </summary>
        public bool ReverseOptionChecker(string optExp1, string optExp2)
        {
            // The early return needs both expressions to be empty. An empty one alone is rejected
            // later, because replacement leaves its text unchanged.
            if (string.IsNullOrEmpty(optExp1.Trim()) && string.IsNullOrEmpty(optExp2.Trim())) return false;

            Dictionary<string, string> bitArray1 = new Dictionary<string, string>();
            Dictionary<string, string> bitArray2 = new Dictionary<string, string>();

            #region 옵션 String 복사


            string optionExpression1 = string.Copy(optExp1).Trim();
            string optionExpression2 = string.Copy(optExp2).Trim();

            string Result1 = string.Copy(optExp1).Trim();
            string Result2 = string.Copy(optExp2).Trim();

            #endregion

            #region option 아이템 split
            string[] optItems1 = optionExpression1.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            string[] optItems2 = optionExpression2.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);

            #endregion

            #region 옵션 전체 아이템 bitArray 변환

            foreach (string e in optItems1)
            {
                string tmp = e;
                if (!bitArray1.ContainsKey(tmp))
                {
                    System.Collections.BitArray msg = new System.Collections.BitArray(100);
                    msg.Set(bitArray1.Count(), true);
                    string Result = BitArrayToString(msg);
                    bitArray1.Add(tmp, Result);
                }
            }

            foreach (string e in optItems2)
            {
                string tmp = e;
                if (!bitArray2.ContainsKey(tmp))
                {
                    System.Collections.BitArray msg = new System.Collections.BitArray(100);
                    msg.Set(bitArray2.Count(), true);
                    string Result = BitArrayToString(msg);
                    bitArray2.Add(tmp, Result);
                }
            }

            #endregion

            #region 옵션 아이템 갯수 비교

            // Name sets are compared only when the counts match; with different counts this check
            // is skipped.
            if (bitArray1.Count().Equals(bitArray2.Count()))
            {
                foreach (KeyValuePair<string, string> outer in bitArray1)
                {
                    if (!bitArray2.Keys.Contains(outer.Key))
                    {
                        return false;
                    }
                }
            }

            #endregion

            if (bitArray1.Count() > 100 || bitArray2.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }

            #region 옵션 아이템 bitArray 변환한 bit array 식 변환

            // Each expression is rewritten with its own mapping, so the same name can get
            // different bits in the two expressions.
            foreach (var pair in bitArray1)
            {
                optionExpression1 = optionExpression1.Replace(pair.Key, pair.Value);
            }
            foreach (var pair in bitArray2)
            {
                optionExpression2 = optionExpression2.Replace(pair.Key, pair.Value);
            }

            if (optExp1.Equals(optionExpression1))
                return false;
            if (optExp2.Equals(optionExpression2))
                return false;

            #endregion
            #region Result Case 1 & Result Case 2

            Parser p = new Parser();
            Parser p2 = new Parser();

            List<IElement> converted = p.Parse2(optionExpression1);
            List<IElement> converted2 = p2.Parse2(optionExpression2);


            var i = new InfixToPostfix();
            var i2 = new InfixToPostfix();

            converted = i.ConvertFromInfixToPostFix(converted);
            converted2 = i2.ConvertFromInfixToPostFix(converted2);


            var o = new PostFixEvaluator();
            string Case1 = o.EvaluateBitArray(converted);
            string Case2 = o.EvaluateBitArray(converted2);

            string Case3 = Case1;

            // Case1 is complemented through the same '2' swap: 1 → 2, 0 → 1, 2 → 0.
            Case3 = Case1.Replace("1", "2");
            Case3 = Case3.Replace("0", "1");
            Case3 = Case3.Replace("2", "0");

            if (Case3.Equals(Case2))
            {
                return true;
            }
            else
            {
                return false;
            }

            #endregion
        }
    }
}
