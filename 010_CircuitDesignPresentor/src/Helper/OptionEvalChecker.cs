/*
 * Checks an option expression such as "A + B * C" against a list of defined option names and
 * rewrites it in postfix order. Execute runs EvaluateOptionExpression, a shunting-yard pass driven
 * by a small state (None, Operand, Operator, UnaryOperator) that records an error message and
 * stops at most syntax errors. Each option name is checked by raising ProcessOption; the
 * constructor wires that event to a handler that flags names missing from the list. "+" binds
 * weaker than "*", and "^" is a prefix operator that binds strongest. ValidOption is a separate
 * quick check that splits out the names and looks each up in uppercase. Error texts come from the
 * menu localizer.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CommPackage;
// using Lemonade.Node; (no file declares this namespace)
using LocalizationPackage;
using Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using NetDataPkg;

namespace CircuitDesignPresentor.Helper
{
    public class OptionEvalChecker
    {
        public delegate void ProcessOptionHandler(object sender, OptionEventArgs e);
        public event ProcessOptionHandler ProcessOption;
        /// <summary>
        /// These message fields are static, so each new checker reloads them from the localizer and
        /// the latest texts are shared by all instances.
        /// </summary>
        private static string ErrOperandExpected;
        private static string ErrOperatorExpected;
        private static string ErrUnmatchedClosingParen;
        private static string ErrClosingParenExpected;
        private static string ErrUnexpectedCharacter;
        private static string ErrUndefinedOption;

        /// <summary>
        /// Defined option names; the event handler compares names exactly, while ValidOption
        /// compares the uppercased name.
        /// </summary>
        private List<string> Options;
        MenuLocalizer _lcz;
        public OptionEvalChecker(List<string> opts)
        {
            _lcz = LocalizerUtil.GetMenuLocalizer();

            ErrOperandExpected = _lcz.GetCaption(MenuStrings.CircuitOptErrOperandExpected);
            ErrOperatorExpected = _lcz.GetCaption(MenuStrings.CircuitOptErrOperatorExpected);
            ErrUnmatchedClosingParen = _lcz.GetCaption(MenuStrings.CircuitOptErrUnmatchedClosingParen);
            ErrClosingParenExpected = _lcz.GetCaption(MenuStrings.CircuitOptErrClosingParenExpected);
            ErrUnexpectedCharacter = _lcz.GetCaption(MenuStrings.CircuitOptErrUnexpectedCharacter);
            ErrUndefinedOption = _lcz.GetCaption(MenuStrings.CircuitOptErrUndefinedOption);

            Options = opts;

            // The checker subscribes its own handler, so every parsed name is checked against
            // Options; any other handler added later also runs and can set the status.
            ProcessOption += new ProcessOptionHandler(this.OptionEvalProcessor_ProcessOption);
        }

        /// <summary>
        /// 執行選項檢查器
        /// </summary>
        public bool Execute(string expression, ref List<string> result)
        {
            // On error the postfix list is replaced by the single message, so callers must rely on
            // the return value to tell the two apart; "A +" gives false with the operand-expected
            // text in result.
            string errorMsg = "";
            result = EvaluateOptionExpression(expression, ref errorMsg);

            if (!string.IsNullOrEmpty(errorMsg))
            {
                result.Clear();
                result.Add(errorMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 檢查選項是否存在
        /// </summary>
        public bool ValidOption(string option)
        {
            char[] data = new char[] { '*', '+', '(', ')' };
            var opts = option.Split(data);

            if (opts.Count() == 1 && opts[0] == ")")
                return false;

            string p2 = String.Empty; 
            // Empty pieces from adjacent separators are skipped, and each other piece is trimmed,
            // uppercased and must be in Options, so "()" with no names at all returns true.
            foreach (var opt in opts)
            {
                if (string.IsNullOrEmpty(opt))
                    continue;
                else
                    p2 = opt.Trim();
                
                if (Options.Contains(p2.ToUpper()))
                    continue;
                else
                    return false;
            }  
                       
            return true;
        }

        protected List<string> EvaluateOptionExpression(string expression, ref string errorMsg)
        {
            // postfix receives names and operators in evaluation order, while stack holds pending
            // operators and "(" markers.
            List<string> postfix = new List<string>();
            Stack<string> stack = new Stack<string>();

            // State records what the previous token was, which decides whether an operand or an
            // operator may come next.
            State state = State.None;
            int numParens = 0;
            string s;
            EvalException ee = new EvalException();
            TextParser parser = new TextParser(expression);
            while (!parser.EndOfText)
            {
                if (Char.IsWhiteSpace(parser.Peek()))
                {
                    parser.MoveAhead();
                    continue;
                }

                int pos;

                if (parser.Peek() == '(')
                {
                    if (state == State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperatorExpected;
                        break;
                    }

                    // After "^" the parenthesised group becomes its operand, so the state moves to
                    // Operator.
                    if (state == State.UnaryOperator)
                        state = State.Operator;

                    stack.Push(parser.Peek().ToString());
                    ++numParens;
                }
                else if (parser.Peek() == ')')
                {
                    if (state != State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperandExpected;
                        break;
                    }
                    if (numParens == 0)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrUnmatchedClosingParen;
                        break;
                    }

                    // Operators are moved to postfix until the matching "(", which is dropped;
                    // numParens > 0 ensures one is on the stack. The state stays Operand, so "(A)"
                    // counts as a single operand.
                    s = stack.Pop();
                    while (s != "(")
                    {
                        postfix.Add(s);
                        s = stack.Pop();
                    }
                    --numParens;
                }
                else if ("+*^".Contains(parser.Peek()))
                {
                    if (state == State.Operand)
                    {
                        // After an operand only "+" and "*" may follow, because "^" is prefix
                        // only.
                        if ("^".Contains(parser.Peek()))
                        {
                            ee.IsValid = false;
                            ee.Column = parser.Position;
                            ee.ErroMsg = ErrOperatorExpected;
                            break;
                        }

                        int precedence = GetPrecedence(parser.Peek().ToString());
                        // Pending operators of equal or higher precedence are output first, which
                        // gives left-to-right order; "(" has precedence 0, so popping stops at a
                        // group boundary. "A + B * C" gives A B C * +, and "A * B + C" gives A B *
                        // C +.
                        while (stack.Count > 0 && GetPrecedence(stack.Peek()) >= precedence)
                            postfix.Add(stack.Pop());
                        stack.Push(parser.Peek().ToString());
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
                        // Where an operand is expected only "^" is accepted; it waits on the stack
                        // until its operand is output, so "^A + B" gives A ^ B +.
                        if (parser.Peek() == '^')
                        {
                            stack.Push(parser.Peek().ToString());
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
                    if (state == State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrOperatorExpected;
                        break;
                    }
                    // A name must start with a letter or underscore; digits are accepted only
                    // after the first character.
                    if (!Char.IsLetter(parser.Peek()) && parser.Peek() != '_')
                    {
                        s = String.Format(ErrUnexpectedCharacter, parser.Peek());
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = s;
                        break;
                    }

                    // Start column of the name, used as the error column if the name turns out
                    // undefined.
                    pos = parser.Position;
                    // A token may hold inner spaces, e.g. "OPT A", and its trailing whitespace is
                    // dropped from the name.
                    s = ParseOptionToken(parser);
                    parser.MovePastWhitespace();

                    // An undefined name marks the error but parsing continues, so a later syntax
                    // error can replace this message.
                    EvaluateOption(s, pos, ee);
                    postfix.Add(s.ToString());
                    state = State.Operand;

                    // The name is already consumed, so the MoveAhead at the loop end is skipped.
                    continue;
                }

                parser.MoveAhead();
            }

            // An expression that ends right after "+", "*" or "^" lacks its final operand.
            if (state == State.Operator || state == State.UnaryOperator)
            {
                ee.IsValid = false;
                ee.Column = parser.Position;
                ee.ErroMsg = ErrOperandExpected;
            }

            // A missing ")" is reported only if no earlier error was found, so the earlier message
            // is kept.
            if (ee.IsValid && numParens > 0)
            {
                ee.IsValid = false;
                ee.Column = parser.Position;
                ee.ErroMsg = ErrClosingParenExpected;
            }

            if (!ee.IsValid)
                errorMsg = ee.ErroMsg;

            // Leftover operators are flushed even when an error was found; Execute then discards
            // the list.
            while (stack.Count > 0)
                postfix.Add(stack.Pop());

            return postfix;
        }

        private void EvaluateOption(string name, int pos, EvalException ee)
        {
            // With no subscribers no name is checked and every name passes.
            if (ProcessOption != null)
            {
                OptionEventArgs args = new OptionEventArgs();
                args.Name = name;
                args.Pos = pos;
                // Status starts as OK, and a handler downgrades it to UndefinedOption.
                args.Status = OptionStatus.OK;

                ProcessOption(this, args);

                if (args.Status == OptionStatus.UndefinedOption)
                {
                    ee.IsValid = false;
                    ee.Column = pos;
                    ee.ErroMsg = String.Format(ErrUndefinedOption, name);
                }
            }
        }

        #region Event Handle
        private void OptionEvalProcessor_ProcessOption(object sender, OptionEventArgs e)
        {
            // List<string>.Contains uses ordinal, case-sensitive equality, so "opt" does not match
            // "OPT".
            if (!Options.Contains(e.Name))
                e.Status = OptionStatus.UndefinedOption;
        }
        #endregion

        /// <summary>
        /// Looks up the project's option manager by OptionMgrId; if none is found it sends the
        /// project record through NetObjUtil.Send and, when that returns a non-null message,
        /// creates an EntityManager holding the same id. Otherwise it returns null.
        /// </summary>
        private EntityManager OptionManager(ProjectDB project)
        {
            var mgrId = project.OptionMgrId;
            EntityManager optionManager = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityManagers, mgrId, Apps.Circuit.ToString());

            if (optionManager == null)
            {
                var netInfoList = new List<NetUpdateInfo>();
                netInfoList.Add(new NetUpdateInfo(project, Tables.Projects));

                var msg2 = NetObjUtil.Send(true, null, netInfoList, null);
                if (msg2 != null)
                    optionManager = new EntityManager() { Id = mgrId };
            }

            return optionManager;
        }

        private string ParseOptionToken(TextParser parser)
        {
            int pos = parser.Position;

            // Letters, digits, underscores and whitespace are all read for one option name; the
            // trailing whitespace is dropped.
            while (Char.IsLetterOrDigit(parser.Peek()) || Char.IsWhiteSpace(parser.Peek()) || parser.Peek() == '_')
                parser.MoveAhead();

            // From "OPT A * B" the scan reads "OPT A " and stops at "*", returning "OPT A".
            return parser.Extract(pos, parser.Position).TrimEnd();
        }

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
            }
            // Any other token, "(" included, gets 0, so the operator loop never pops it.
            return 0;
        }
    }
}
