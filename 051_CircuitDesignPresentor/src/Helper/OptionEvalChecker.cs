/*
 * Checks an option expression (names joined by + and *, grouped with parentheses, with ^ as a
 * prefix operator) and turns it into postfix order with an operator stack. Execute runs
 * EvaluateOptionExpression. That method scans the text with a TextParser, tracks whether an
 * operand or an operator may come next, and raises ProcessOption for each name it reads. The
 * constructor hooks its own handler, which marks names missing from Options as undefined. Errors
 * gather in one EvalException, and Execute returns its message instead of the postfix list.
 * ValidOption is a separate, looser check that only looks the names up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
// using ZenbeNex.Print; (no file declares this namespace)
using DevExpress.XtraBars; 
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Document; (no file declares this namespace)
// using CircuitDesignPresentor.View; (no file declares this namespace)
// using LemonadeDialogUI; (no file declares this namespace)
// using ZenbeNex.Figures; (no file declares this namespace)
using Localization;
using LocalizationPackage;

namespace CircuitDesignPresentor.Helper
{
    public class OptionEvalChecker
    {
        /// <summary>
        /// These are static but reloaded from the menu localizer by every constructor call, so all
        /// instances share the captions loaded last.
        /// </summary>
        private static string ErrOperandExpected;
        private static string ErrOperatorExpected;
        private static string ErrUnmatchedClosingParen;
        private static string ErrClosingParenExpected;
        private static string ErrUnexpectedCharacter;
        private static string ErrUndefinedOption;
        /// <summary>
        /// This is the caller's list itself, not a copy, so later changes by the caller affect
        /// every lookup.
        /// </summary>
        private List<string> Options;
        private MenuLocalizer _lcz;

        public OptionEvalChecker(List<string> opts)
        {
            _lcz = LocalizerUtil.GetMenuLocalizer();
            ErrOperandExpected = this._lcz.GetCaption((MenuStrings)1222);
            ErrOperatorExpected =this._lcz.GetCaption((MenuStrings)1223);
            ErrUnmatchedClosingParen = this._lcz.GetCaption((MenuStrings)1224);
            ErrClosingParenExpected =this._lcz.GetCaption((MenuStrings)1225);
            ErrUnexpectedCharacter =this._lcz.GetCaption((MenuStrings)1226);
            ErrUndefinedOption =this._lcz.GetCaption((MenuStrings)1227);

            Options = opts;
            // EvaluateOption reports undefined names only through this event, so without this
            // subscription no name would be rejected unless another handler were added.
            ProcessOption += new ProcessOptionHandler(OptionEvalProcessor_ProcessOption);
        }

        /// <summary>
        /// Returns true with the postfix tokens in result, or false with result holding only the
        /// error message; the list passed in is replaced, not filled.
        /// </summary>
        public bool Execute(string expression, ref List<string> result)
        {
            string errMsg="";
            result = EvaluateOptionExpression(expression, ref errMsg);
            // After an error the postfix list may be partial, so it is cleared before the message
            // goes in.
            if (!string.IsNullOrEmpty(errMsg))
            {
                result.Clear();
                result.Add(errMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits on *, +, ( and ), and requires every non-empty word, trimmed and upper-cased, to
        /// be in Options; ^ is not a separator and stays inside a word. Example: "a+(b)" splits
        /// into a, "", b, "", so A and B are checked. Unlike the event handler, this lookup
        /// upper-cases the name.
        /// </summary>
        public bool ValidOption(string option)
        {
            char[] splitChars = new[] { '*', '+', '(', ')' };
            string[] words = option.Split(splitChars);
            if (words.Count() == 1 && words[0] == ")")
                return false;
            foreach (var word in words)
            {
                if (string.IsNullOrEmpty(word))
                    continue;
                var str = word.Trim();
                if (this.Options.Contains(str.ToUpper()))
                    continue;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Operands go straight to the output, and operators wait on the stack until an operator of
        /// lower precedence arrives. Example: "A + B * C" yields A B C * +, and "(A+B)*C" yields A
        /// B + C *.
        /// </summary>
        protected List<string> EvaluateOptionExpression(string expression, ref string errorMsg)
        {
            List<string> postfix = new List<string>();
            Stack<string> stack = new Stack<string>();
            // Records what came last and so decides what may follow: None at the start, Operand
            // after a name or ')', Operator after a binary operator, UnaryOperator after a prefix
            // ^. A '(' leaves it None or Operator.
            State status = State.None;
            int openParen = 0;
            string token;
            // Branches that break stop the scan, but EvaluateOption and the operator-after-^ case
            // mark this invalid and let scanning go on, so a later message can replace theirs.
            // Only ErroMsg leaves this method; Column is just recorded.
            EvalException ee = new EvalException();
            TextParser parser = new TextParser(expression);
            while (!parser.EndOfText)
            {
                if (char.IsWhiteSpace(parser.Peek()))
                {
                    // Ignore whitespace
                }
                else if (parser.Peek() == '(')
                {
                    if (status == State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperatorExpected;
                        break;
                    }
                    else if (status == State.UnaryOperator)
                        status = State.Operator;

                    stack.Push(parser.Peek().ToString());
                    openParen++;
                }
                else if (parser.Peek() == ')')
                {
                    if (status != State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperandExpected;
                        break;
                    }

                    if (openParen == 0)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrUnmatchedClosingParen;
                        break;
                    }

                    // Pops operators back to the matching "(", which is dropped rather than
                    // output.
                    token = stack.Pop();
                    while (token != "(")
                    {
                        postfix.Add(token);
                        token = stack.Pop();
                    }
                    openParen--;
                }
                else if ("+*^".Contains(parser.Peek()))
                {
                    if (status == State.Operand)
                    {
                        // ^ is prefix-only, so it is rejected directly after an operand.
                        if ("^".Contains(parser.Peek()))
                        {
                            ee.IsValid = false;
                            ee.Column = parser.Position;
                            ee.ErroMsg = ErrOperatorExpected;
                            break;
                        }

                        int precedence = GetPrecedence(parser.Peek().ToString());
                        // Operators of equal or higher precedence are popped first, so repeated
                        // operators group left: "A+B+C" gives A B + C +.
                        while (stack.Count > 0 && GetPrecedence(stack.Peek()) >= precedence)
                            postfix.Add(stack.Pop());

                        stack.Push(parser.Peek().ToString());
                        status = State.Operator;
                    }
                    else if (status == State.UnaryOperator)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperandExpected;
                    }
                    else
                    {
                        // At the start or after an operator only ^ may appear. It has precedence
                        // 3, so it is output right after its operand: "^A+B" gives A ^ B +.
                        if (parser.Peek() == '^')
                        {
                            stack.Push(parser.Peek().ToString());
                            status = State.UnaryOperator;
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
                    //operand
                    if (status == State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperatorExpected;
                        break;
                    }

                    // A character that is not a letter, digit, whitespace or underscore yields an
                    // empty token without moving the parser. Status then becomes Operand, so the
                    // next pass breaks with ErrOperatorExpected.
                    int start = parser.Position;
                    // Whitespace is accepted while reading, so spaces inside a name become part of
                    // the token; spaces after it are dropped before the lookup.
                    token = ParseOptionToken(parser);
                    //Remove the white space after a token name;
                    parser.MovePastWhitespace();
                    EvaluateOption(token, start, ee);
                    postfix.Add(token.ToString());

                    status = State.Operand;
                    // continue skips MoveAhead, because ParseOptionToken has already moved past
                    // the name.
                    continue;
                }
                parser.MoveAhead();
            }

            // An expression that ends on an operator lacks its operand; this message replaces any
            // earlier one.
            if (status == State.Operator || status == State.UnaryOperator)
            {
                ee.IsValid = false;
                ee.Column = parser.Position;
                ee.ErroMsg = ErrOperandExpected;
            }

            // A missing ')' is reported only when nothing else has failed.
            if (ee.IsValid && openParen > 0)
            {
                ee.IsValid = false;
                ee.Column = parser.Position;
                ee.ErroMsg = ErrClosingParenExpected;
            }

            if (!ee.IsValid)
                errorMsg = ee.ErroMsg;

            // Remaining operators are flushed even after an error; Execute then discards them.
            while (stack.Count > 0)
                postfix.Add(stack.Pop());

            return postfix;
        }

        /// <summary>
        /// Raises ProcessOption with Status OK. If a handler sets UndefinedOption, ee becomes
        /// invalid with the name formatted into the message, but the scan goes on.
        /// </summary>
        private void EvaluateOption(string name, int pos, EvalException ee)
        {
            if (ProcessOption != null)
            {
                OptionEventArgs eve = new OptionEventArgs();
                eve.Name = name;
                eve.Pos = pos;
                eve.Status = OptionStatus.OK;
                ProcessOption(this, eve);
                if (eve.Status == OptionStatus.UndefinedOption)
                {
                    ee.IsValid = false;
                    ee.Column = pos;
                    ee.ErroMsg = string.Format(ErrUndefinedOption, name);
                }
            }
        }

        /// <summary>
        /// List.Contains uses exact, case-sensitive string equality, so "a" is undefined when
        /// Options holds "A".
        /// </summary>
        private void OptionEvalProcessor_ProcessOption(object sender, OptionEventArgs e)
        {
            if (!Options.Contains(e.Name))
                e.Status = OptionStatus.UndefinedOption;
        }

        /// <summary>
        /// Returns the run of letters, digits, underscores and whitespace starting at the current
        /// position, with trailing spaces trimmed.
        /// </summary>
        private string ParseOptionToken(TextParser parser)
        {
            int pos = parser.Position;
            while (char.IsLetterOrDigit(parser.Peek()) || char.IsWhiteSpace(parser.Peek()) || parser.Peek() == '_')
                parser.MoveAhead();
            return parser.Extract(pos, parser.Position).TrimEnd();
        }

        /// <summary>
        /// Because "(" gets 0, the popping loop in the operator branch stops at the nearest open
        /// parenthesis.
        /// </summary>
        private int GetPrecedence(string s)
        {
            switch (s)
            {
                case "+":
                    return 1;
                case "*":
                    return 2;
                case "^":
                    return 3;
                default:
                    return 0;
            }
        }
       
        /// <summary>
        /// All subscribers receive the same args object and may set Status, so the last one to set
        /// it decides.
        /// </summary>
        public delegate void ProcessOptionHandler(object sender, OptionEventArgs e);
        public event ProcessOptionHandler ProcessOption;
    }
}
