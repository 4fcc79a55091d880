/*
 * Checks a comma-separated list of harness codes against a list of allowed codes. Parsing follows
 * a shunting-yard style loop in which ',' is the only operator, producing a postfix list such as
 * A, B, "," for "A,B". Each parsed code goes through the ProcessHarnessCode event. The handler
 * wired in the constructor marks a code undefined when it is not allowed, and duplicated when it
 * was already accepted. Errors collect in an EvalException, whose message Execute returns in place
 * of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LocalizationPackage;
using Localization;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper
{
    //하네스코드 수식 연산자. ","
    // - "," 는 'and' 관계로 결과를 추가한다.
    // - preceidence = 1

    public class HarnessCodeEvalChecker
    {
        public delegate void ProcessHarnessCodeHandler(object sender, HarnesscodeEventArgs e);

        /// <summary>
        /// Remembers every code the default handler accepts for the life of the instance. A code
        /// seen in an earlier Execute call therefore counts as duplicated in a later one.
        /// </summary>
        private Dictionary<string, string> _dupHncs = null;
        private List<string> HarnessCodes = null;

        /// <summary>
        /// These message templates are static and reloaded by every constructor, so all instances
        /// share the captions from the most recent construction.
        /// </summary>
        private static string UndefinedHarnessCode = null;
        private static string DuplicatedHarnessCode = null;
        private static string ErrHncExpected = null;
        private static string ErrCommaExpected = null;

        public event ProcessHarnessCodeHandler ProcessHarnessCode;

        private MenuLocalizer _lcz;

        /// <summary>
        /// Constructor
        /// </summary>
        public HarnessCodeEvalChecker(List<string> hncs)
        {
            _lcz = LocalizerUtil.GetMenuLocalizer();

            UndefinedHarnessCode = _lcz.GetCaption(MenuStrings.UndefinedHarnessCode);
            DuplicatedHarnessCode = _lcz.GetCaption(MenuStrings.DuplicatedHarnessCode);
            ErrHncExpected = _lcz.GetCaption(MenuStrings.ErrHncExpected);
            ErrCommaExpected = _lcz.GetCaption(MenuStrings.ErrCommaExpected);

            _dupHncs = new Dictionary<string, string>();
            HarnessCodes = hncs;

            // Subscribing the default handler here means every parsed code is checked. Any other
            // subscriber runs after it and can overwrite Status.
            ProcessHarnessCode += HarnessCodeEvalChecker_ProcessHarnessCode;
        }

        /// <summary>
        /// 하네스코드 수식을 분석(계산)한다.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="result"></param>
        public bool Execute(string expression, ref List<string> result)
        {
            // result is written only on failure, where it is cleared and receives the single error
            // message. On success it is left untouched and true is returned.
            string errorMsg = string.Empty;
            List<string> evaluatedExpression = EvaluateHarnessCodeExpression(expression, ref errorMsg);
            if (!string.IsNullOrEmpty(errorMsg))
            {
                result.Clear();
                result.Add(errorMsg);
                return false;
            }

            return true;
        }

        #region Internal APIs
        /// <summary>
        /// 하네스코드 수식을 분석(계산)한다.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        protected List<string> EvaluateHarnessCodeExpression(string expression, ref string errorMsg)
        {
            List<string> result = new List<string>();
            Stack<string> stack = new Stack<string>();           // for operator stack
            // estate records whether the last item read was a code (Operand) or a comma
            // (Operator). A comma must follow a code, and a code must follow a comma or the start.
            State estate = State.None;
            string token;
            EvalException ee = new EvalException();
            TextParser parser = new TextParser(expression);
            string allOperators = ','.ToString();

            while (!parser.EndOfText)
            {
                if (char.IsWhiteSpace(parser.Peek()))
                {
                    // skip whitespace
                }
                else if (allOperators.Contains(parser.Peek()))
                {
                    // Precedence popping: in "A,B,C" the second comma pops the first, giving A, B,
                    // ",", C, "," after the final drain.
                    if (estate == State.Operand)
                    {
                        int nPrecedence = GetPrecedence(parser.Peek().ToString());
                        while (stack.Count > 0 && GetPrecedence(stack.Peek()) >= nPrecedence)
                            result.Add(stack.Pop());
                        stack.Push(parser.Peek().ToString());
                        estate = State.Operator;
                    }
                    else
                    {
                        // A comma at the start or right after another comma stops parsing with
                        // ErrHncExpected at that comma's position.
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrHncExpected;
                        break;
                    }
                }
                else
                {
                    // A code directly after a code means the previous token ended at a character
                    // outside the accepted set, such as '*' in "A*B". That stops parsing with
                    // ErrCommaExpected.
                    if (estate == State.Operand)
                    {
                        ee.IsValid = false;
                        ee.Column = parser.Position;
                        ee.ErroMsg = ErrCommaExpected;
                        break;
                    }

                    // The token is read, whitespace after it is skipped, and then the code is
                    // checked. continue skips MoveAhead because the parser already sits past the
                    // token. Checking does not stop the loop, so with several bad codes the later
                    // error overwrites the earlier one in ee.
                    int nPos = parser.Position;
                    token = ParseHarnessCodeToken(parser);
                    parser.MovePastWhitespace();
                    EvaluateHarnessCode(token, nPos, ee);
                    result.Add(token.ToString());
                    estate = State.Operand;
                    continue;
                }

                parser.MoveAhead();
            }

            // A trailing comma, as in "A,", leaves estate at Operator and is reported with
            // ErrHncExpected at the end position.
            if (estate == State.Operator)
            {
                ee.IsValid = false;
                ee.Column = parser.Position;
                ee.ErroMsg = ErrHncExpected;
            }

            if (!ee.IsValid)
                errorMsg = ee.ErroMsg;

            while (stack.Count > 0)
                result.Add(stack.Pop());

            return result;
        }

        /// <summary>
        /// Raises ProcessHarnessCode with Status preset to OK. An Undefined or Duplicated status
        /// becomes an error at the code's start position, with the code formatted into the
        /// localized template.
        /// </summary>
        void EvaluateHarnessCode(string hnc, int pos, EvalException ee)
        {
            if (ProcessHarnessCode != null)
            {
                HarnesscodeEventArgs e = new HarnesscodeEventArgs();
                e.Name = hnc;
                e.Pos = pos;
                e.Status = HarnesscodeStatus.OK;

                ProcessHarnessCode(this, e);

                if (e.Status == HarnesscodeStatus.UndefinedHarnesscode)
                {
                    ee.IsValid = false;
                    ee.Column = pos;
                    ee.ErroMsg = string.Format(UndefinedHarnessCode, hnc);
                }
                else if (e.Status == HarnesscodeStatus.DuplicatedHarnesscode)
                {
                    ee.IsValid = false;
                    ee.Column = pos;
                    ee.ErroMsg = string.Format(DuplicatedHarnessCode, hnc);
                }
            }
        }

        /// <summary>
        /// A code is undefined unless it appears in a non-empty HarnessCodes list. An allowed code
        /// is duplicated on its second appearance: "A,A" accepts the first A and rejects the
        /// second.
        /// </summary>
        private void HarnessCodeEvalChecker_ProcessHarnessCode(object sender, HarnesscodeEventArgs e)
        {
            // 허용하지 않는 하네스 코드..
            if (HarnessCodes == null)
                e.Status = HarnesscodeStatus.UndefinedHarnesscode;
            else if (HarnessCodes.Count == 0)
                e.Status = HarnesscodeStatus.UndefinedHarnesscode;
            else if (!HarnessCodes.Contains(e.Name))
            {
                e.Status = HarnesscodeStatus.UndefinedHarnesscode;
            }
            else
            {
                // 하네스 코드가 중복 선언되었다.
                if (_dupHncs.ContainsKey(e.Name))
                    e.Status = HarnesscodeStatus.DuplicatedHarnesscode;
                else
                    _dupHncs.Add(e.Name, e.Name);
            }
        }

        /// <summary>
        /// Consumes characters from the listed ranges plus letters, digits and whitespace, and
        /// stops at ',' or any unlisted character. Because whitespace is accepted, "A ,B" yields
        /// the token "A " with its space. If the first character is unlisted, the token is empty
        /// and the parser does not move.
        /// </summary>
        private string ParseHarnessCodeToken(TextParser parser)
        {
            int start = parser.Position;

            while ((parser.Peek() >= '!' && parser.Peek() <= '&') ||
                  (parser.Peek() == '(' || parser.Peek() == ')' || parser.Peek() == '+' || parser.Peek() == '-' || parser.Peek() == '.') ||
                  (parser.Peek() >= ';' && parser.Peek() <= '>') ||
                  (parser.Peek() == '@' || parser.Peek() == '^' || parser.Peek() == '`') ||
                  (parser.Peek() >= '{' && parser.Peek() <= '~') ||
                   char.IsLetterOrDigit(parser.Peek()) || char.IsWhiteSpace(parser.Peek()))
                parser.MoveAhead();      // !, ", #, $, &, (,  ),  +,  -, .   , ;,<,=,>, @, ^,  `, ~... digits...  alphas...  whitespaces

            return parser.Extract(start, parser.Position);
        }

        private int GetPrecedence(string s)
        {
            switch (s)
            {
                case ",":
                    return 1;
                default:
                    return 0;
            }
        }
        #endregion
    }
}
