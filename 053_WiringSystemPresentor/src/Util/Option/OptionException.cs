/*
 * Checks option expressions built from option names, '+', '*', '-' and parentheses, and converts
 * them into postfix token order. OptionEvalProcessor takes its allowed names from the first part
 * list entry. Execute runs TokenizeExpression, a shunting-yard pass that reads names through
 * TextParser and raises ProcessOption for each one so the attached handler can reject unknown
 * names. Errors are gathered in an OptionException that serves as a holder and is not thrown.
 * ValidOption is a separate split-based check against the same name list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WiringSystem.Presentor.Util.Option
{
    /// <summary>
    /// Carries the error state of one tokenizing pass: IsValid starts true, and each error path
    /// sets it to false together with Column and ErroMsg.
    /// </summary>
    public class OptionException : System.Exception
    {
        private string msg;
        public int Column { get; set; }
        public bool IsValid { get; set; }
        public OptionException() { Column = -1; IsValid = true; }
        public OptionException(string message, int position)
            : base(message)
        {
            Column = position;
            IsValid = true;
        }
        /// <summary>
        /// The setter stores only the raw text, and the getter appends the 0-based Column as a
        /// 1-based position, so "Operand expected" at Column 4 reads "Operand expected (Position
        /// 5)".
        /// </summary>
        public string ErroMsg { get { return string.Format("{0} (Position {1})",msg, Column + 1); } set { msg = value; } }
    }

    /// <summary>
    /// Passed to ProcessOption handlers: Name is the option token, Pos is its start offset, and
    /// Status is set to OK before raising, so a handler rejects a name by changing it.
    /// </summary>
    public class OptionEventArgs : System.EventArgs
    {
        public string Name { get; set; }
        public int Pos { get; set; }
        public OptionStatus Status { get; set; }
    }

    public class OptionEvalProcessor
    {
        private const string ErrOperandExpected = "Operand expected";
        private const string ErrOperatorExpected = "Operator expected";
        private const string ErrUnmatchedClosingParen = "닫는 괄호만 존재합니다.";
        private const string ErrClosingParenExpected = "여는 괄호만 존재합니다.";
        private const string ErrUnexpectedCharacter = "입력할 수 없는 문자를 입력했습니다. \"{0}\"";
        private const string ErrUndefinedOption = "사용할수 없는 옵션을 사용하셨습니다. \"{0}\"";
        /// <summary>
        /// Allowed option names; tokens are upper-cased before lookup, so only names stored in
        /// upper case can match.
        /// </summary>
        List<string> _opts;
        public OptionEvalProcessor(IList<WiringSystem.Presentor.Management.PartList> pl)
        {
            _opts = GetOptionList(pl);  // 옵션체크하기 위해 옵션목록 가져
            ProcessOption += OptionEvalProcessor_ProcessOption;
        }
        /// <summary>
        /// Reads only the keys of OptionFair[0] on the first PartList; an empty list gives no
        /// allowed names, and every name is then rejected.
        /// </summary>
        public List<string> GetOptionList(IList<WiringSystem.Presentor.Management.PartList> pl)
        {
            List<string> opts = new List<string>();
            if (pl.Count > 0)   // gridView에 얻은 자료가 1개 이상이면
            {
                Dictionary<string, bool> x = pl[0].OptionFair[0];
                foreach (string s in x.Keys)
                    opts.Add(s);
            }
            return opts;
        }
        /// <summary>
        /// On success, result holds the postfix tokens and the method returns true; on any error,
        /// the list is replaced by a single entry, the error text with its position, and the method
        /// returns false.
        /// </summary>
        public bool Execute(string expression, ref List<string> result)
        {
            string message = "";
            result = TokenizeExpression(expression, ref message);
            if (!string.IsNullOrEmpty(message))
            {
                result.Clear();
                result.Add(message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Splits on '*', '+' and parentheses, skips empty pieces, and requires each trimmed,
        /// upper-cased piece to be an allowed name; "A+(B)" checks A and B. '-' is not a separator,
        /// so "A-B" is checked as one name.
        /// </summary>
        public bool ValidOption(string option)
        {
            char[] separators = { '*', '+', '(', ')' };
            string[] opArr = option.Split(separators);
            if (opArr.Count() == 1 && opArr[0] == ")")
                return false;

            foreach (string op in opArr)
            {
                if (string.IsNullOrEmpty(op))
                {
                    continue;
                }
                string op0 = op.Trim();
                if (_opts.Contains(op0.ToUpper())) // 옵션 체크를 위해
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Names go straight to tokens, while operators wait on opStack until an operator of equal
        /// or lower precedence arrives; precedence is '-' 3, '*' 2, '+' 1. For "A*B+C" the '+' pops
        /// the '*', giving A B * C +; for "A+B*C" the result is A B C * +.
        /// </summary>
        protected List<string> TokenizeExpression(string expression, ref string errorMsg)
        {
            List<string> tokens = new List<string>();
            Stack<string> opStack = new Stack<string>();
            State state = State.None;
            int parenCount = 0;
            string comment;
            OptionException ee = new OptionException();
            TextParser parser = new TextParser(expression);
            while (!parser.EndOfText)
            {
                if (char.IsWhiteSpace(parser.Peek()))
                {
                }
                else if (parser.Peek() == '(')
                {
                    if (state == State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperatorExpected;
                        break;
                    }
                    // Switching from UnaryOperator to Operator lets a sign follow the '(' again,
                    // as in "-(-A)".
                    if (state == State.UnaryOperator)
                        state = State.Operator;
                    opStack.Push(parser.Peek().ToString());
                    parenCount++;
                }
                else if (parser.Peek() == ')')
                {
                    // Make sure the closing paren is preceded by an operand.
                    if (state != State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperandExpected;
                        break;
                    }
                    if (parenCount == 0)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrUnmatchedClosingParen;
                        break;
                    }

                    // Moves operators into tokens back to the matching '(', which is dropped;
                    // parenCount above zero means a '(' is on the stack.
                    comment = opStack.Pop();
                    while (comment != "(")
                    {
                        tokens.Add(comment);
                        comment = opStack.Pop();
                    }
                    parenCount--;
                }
                else if ("+*-".Contains(parser.Peek()))
                {
                    if (state == State.Operand)
                    {
                        int prec = GetPrecedence(parser.Peek().ToString());
                        while (opStack.Count > 0 && GetPrecedence(opStack.Peek()) >= prec)
                            tokens.Add(opStack.Pop());
                        // Add this operator to the stack.
                        opStack.Push(parser.Peek().ToString());
                        state = State.Operator;

                    }
                    else if (state == State.UnaryOperator)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperandExpected;
                    }
                    else
                    {
                        // With no name before it, '-' becomes a unary sign that stays on opStack
                        // and is emitted like an operator; a leading '+' is dropped, and a leading
                        // '*' is an error.
                        if (parser.Peek() == '-')
                        {
                            opStack.Push(parser.Peek().ToString());
                            state = State.UnaryOperator;
                        }
                        else if (parser.Peek() == '+')
                        {
                            state = State.UnaryOperator;
                        }
                        else
                        {
                            ee.IsValid = false;
                            ee.Column = parser.Position;
                            ee.ErroMsg = ErrOperandExpected;
                            break;
                        }
                    }
                }
                else
                {
                    // Make sure the state is valid.
                    if (state == State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperatorExpected;
                        break;
                    }
                    if (!char.IsLetter(parser.Peek()) && parser.Peek() != '_')
                    {
                        comment = string.Format(ErrUnexpectedCharacter,parser.Peek());
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = comment;
                        break;
                    }
                    int pos = parser.Position;
                    comment = ParseOptionToken(parser);
                    parser.MovePastWhitespace();
                    EvaluateOption(comment,pos,ee);
                    tokens.Add(comment.ToString());
                    state = State.Operand;
                    // continue skips the one-character advance at the loop end, because the name
                    // and the whitespace after it were already consumed.
                    continue;
                }
                parser.MoveAhead();
            }
            // 마지막 문자가 연산자 이면 문제(예를 들어, "((1 +"도 잘못된 수식임)
            if (state == State.Operator || state == State.UnaryOperator)
            {
                ee.IsValid = false;
                ee.Column = parser.Position;
                ee.ErroMsg = ErrOperandExpected;
            }
            // Make sure we don't end with an unclosed parenthetic expression.
            if (parenCount > 0)
            {
                ee.IsValid = false;
                ee.Column = parser.Position;
                ee.ErroMsg = ErrClosingParenExpected;
            }
            if (!ee.IsValid)
            {
                errorMsg = ee.ErroMsg;
            }
            while (opStack.Count > 0)
                tokens.Add(opStack.Pop());

            return tokens;
        }
        /// <summary>
        /// If a handler sets UndefinedOption, the error is recorded with the enum member's name as
        /// its text, but tokenizing goes on, so a later error in the same pass replaces it.
        /// </summary>
        private void EvaluateOption(string name, int pos, OptionException ee)
        {
            if (ProcessOption != null)
            {
                OptionEventArgs arg = new OptionEventArgs();
                arg.Name = name;
                arg.Pos = pos;
                arg.Status = OptionStatus.OK;
                ProcessOption(this, arg);

                if (arg.Status == OptionStatus.UndefinedOption)
                {
                    ee.IsValid = false;
                    ee.Column = pos;
                    ee.ErroMsg = OptionStatus.UndefinedOption.ToString();
                }
            }
        }
        public delegate void ProcessOptionHandler(object sender, OptionEventArgs e);
        public event ProcessOptionHandler ProcessOption;
        private void OptionEvalProcessor_ProcessOption(Object sender, OptionEventArgs e)
        {
            if (_opts.Contains(e.Name.ToUpper())){ 
            }
            else
            {
                e.Status = OptionStatus.UndefinedOption;
            }
        }
        /// <summary>
        /// Reads letters, digits and underscores from the current position, so "Opt_2+B" yields
        /// "Opt_2" and leaves the parser on '+'.
        /// </summary>
        private string ParseOptionToken(TextParser parser)
        {
            int startPos = parser.Position;
            while (char.IsLetterOrDigit(parser.Peek()) || parser.Peek() == '_')
                parser.MoveAhead();
            return parser.Extract(startPos, parser.Position);
        }
        /// <summary>
        /// '(' and any other string get 0, which stops the popping loop at an open parenthesis.
        /// </summary>
        private int GetPrecedence(string s)
        {
            switch (s)
            {
                case "+":
                    return 1;
                case "*":
                    return 2;
                case "-":
                    return 3;
                default:
                    return 0;
            }
        }
    }
}
