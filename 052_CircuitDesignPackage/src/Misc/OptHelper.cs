/*
 * Simplifies boolean option expressions written with '*' for AND, '+' for OR, '^' or '-' for NOT
 * and brackets, uses that simplification to compare two expressions, and highlights parts of an
 * expression in a TextBox. OptReducer_Ics normalises the text and repeats RunReculsiveOptTree
 * until the string stops changing. Each pass builds a tree with GetOptOrTree by splitting into
 * top-level OR terms and AND factors, simplifies each list with the GetReduce and GetOptList
 * helpers, and rejoins the levels bottom-up through Sum. The subset tests reduce two expressions
 * and check whether reducing their OR gives one of them back unchanged. The timed reducer and
 * IsLogicDRCSubset share one static timer and one elapsed counter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;

namespace CircuitDesignPackage.Misc
{
    /// <summary>
    /// Every member is static, so the timer and counter below are shared by all callers in the
    /// process.
    /// </summary>
    public class OptHelper
    {
        /// <summary>
        /// The static constructor configures this timer, and OptReducer_Ics_timer starts and stops
        /// it around each timed run, so all timed runs use the same instance.
        /// </summary>
        static System.Timers.Timer _timer;
        /// <summary>
        /// Counts milliseconds only in whole steps of the timer interval: each tick adds 1000, so
        /// after three ticks it reads 3000 whatever the exact time passed. OptReducer_Ics_timer
        /// resets it to 0 at the start of each run.
        /// </summary>
        private static double _elapseTime = 0; //단위ms

        /// <summary>
        /// Sets up the timer without starting it. The 1000 ms interval is both the tick period and
        /// the amount each tick adds to the counter, so changing it changes the resolution of the
        /// time limit in OptReducer_Ics_timer.
        /// </summary>
        static OptHelper()
        {
            _timer = new System.Timers.Timer();
            _timer.Interval = 1000;
            _timer.Elapsed += _timer_Elapsed;


        }

        private static void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Adds the configured interval rather than measuring real time. System.Timers.Timer
            // raises Elapsed on a thread-pool thread, so this write happens at the same time as
            // the reduction loop that reads the counter.
            _elapseTime += _timer.Interval;
        }

        #region Check가 부분집합인지

        /// <summary>
        /// pivotExp가 compExp의 부분 집합인지 확인한다.
        /// </summary>
        /// <param name="pivotExp"></param>
        /// <param name="compExp"></param>
        /// <param name="reducedPivotExp"></param>
        /// <param name="reducedCompExp"></param>
        /// <returns></returns>
        public static bool IsSubset(string pivotExp, string compExp, out string reducedPivotExp, out string reducedCompExp)
        {
            // Out parameters must be assigned before any return. Here they end up holding the
            // reduced forms, so callers can reuse them without reducing again.
            reducedPivotExp = string.Empty;
            reducedCompExp = string.Empty;

            reducedPivotExp = OptReducer_Ics(pivotExp);
            reducedCompExp = OptReducer_Ics(compExp);


            // Reduces the OR of both reduced forms and returns true when the result is exactly
            // reducedPivotExp, that is, when OR-ing compExp in leaves the pivot unchanged. The
            // comparison is plain string equality, so equivalent forms that reduce to differently
            // ordered strings count as different. For pivot A and comp A*B, GetReduceOptionList_Or
            // lets A absorb A*B, so A+A*B can come back as A.
            string result = OptReducer_Ics(reducedPivotExp + "+" + reducedCompExp);
            if (result.Equals(reducedPivotExp))
                return true;
            else
                return false;
        }

        /// <summary>
        /// pivotExp가 compExp의 부분 집합인지 확인한다.
        /// </summary>
        /// <param name="pivotExp"></param>
        /// <param name="compExp"></param>
        /// <returns></returns>
        public static bool IsSubset(string pivotExp, string compExp)
        {
            // Same test as the overload with out parameters, for callers that do not need the
            // reduced forms.
            string reducedPivotExp = string.Empty;
            string reducedCompExp = string.Empty;
            reducedPivotExp = OptReducer_Ics(pivotExp);
            reducedCompExp = OptReducer_Ics(compExp);


            string result = OptReducer_Ics(reducedPivotExp + "+" + reducedCompExp);
            if (result.Equals(reducedPivotExp))
                return true;
            else
                return false;
        }


        /// <summary>
        /// DRC성능 향상을 위해 Timer를 추가하여 5초 이상이면 timeover 처리 한다. 
        /// </summary>
        /// <param name="pivotExp"></param>
        /// <param name="compExp"></param>
        /// <param name="timeOver"></param>
        /// <returns></returns>
        public static bool IsLogicDRCSubset(string pivotExp, string compExp, out bool timeOver)
        {
            // Each of the three reductions below gets its own time budget, because
            // OptReducer_Ics_timer resets the shared counter on every call, so the total time can
            // reach about three times the limit. A timeout at any stage returns false with
            // timeOver set, so callers can tell a timeout apart from a real negative answer.
            timeOver = false;

            string reducedPivotExp = OptReducer_Ics_timer(pivotExp, out timeOver);
            if (timeOver)
                return false;

            string reducedCompExp = OptReducer_Ics_timer(compExp, out timeOver);
            if (timeOver)
                return false;

            string result = OptReducer_Ics_timer(reducedPivotExp + "+" + reducedCompExp, out timeOver);
            if (timeOver)
                return false;

            // The result is compared with the reduced compExp. The answer is true when OR-ing the
            // pivot in leaves compExp unchanged. For pivot A*B and comp A, the OR A*B+A has A*B
            // absorbed by A when the OR terms are reduced.
            if (result.Equals(reducedCompExp))
                return true;
            else
                return false;
        }
        #endregion
        /// <summary>
        /// 결합 법칙
        /// 방법 2 추가 결합법칙
        /// 이항을 할 수 있는 분배법칙을 찾아서 이항.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static string AssociatedLaw_OR(string expression)
        {

            // Works on the top-level OR terms only, so any OR nested inside brackets stays within
            // one term. It pulls the most frequent AND factor out of the flat products: for
            // example, ST*TW+ST*TF+TD becomes TD+ST*(TF+TW).
            List<string> OptList = GetLowLevelOptionList_Or(expression);
            List<string> AndList = new List<string>();
            List<string> ElseList = new List<string>();

            foreach (string s in OptList)
            {
                if (string.IsNullOrEmpty(s))
                    continue;

                // True for any term that contains '+', '(' or ')', so only flat terms are
                // classified further. A flat term with '*' is a plain product and goes to AndList.
                // A lone option goes to ElseList.
                if (!((!s.Contains('+')) && (!s.Contains('('))) || s.Contains(')'))
                {
                    ElseList.Add(s);
                    continue;
                }
                if (s.Contains('*'))
                    AndList.Add(s);
                else
                    ElseList.Add(s);
            }

            // Counts how often each factor occurs across the plain products. A factor repeated
            // inside one product is counted once per occurrence.
            Dictionary<string, int> OptCntMap = new Dictionary<string, int>();
            foreach (string s in AndList)
            {
                List<string> temp = s.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                foreach (string s1 in temp)
                {
                    if (OptCntMap.ContainsKey(s1))
                        OptCntMap[s1] += 1;
                    else
                        OptCntMap.Add(s1, 1);
                }
            }
            List<string> OptList_Orderd = OptCntMap.Keys.ToList();
            // Orders factors by count, highest first, and breaks ties alphabetically, so the
            // chosen factor is deterministic. With ST*TW and ST*TF, ST (count 2) comes before TF
            // and TW (count 1 each).
            OptList_Orderd.Sort((p1, p2) =>
            {
                if (OptCntMap[p2] != OptCntMap[p1])
                    return OptCntMap[p2].CompareTo(OptCntMap[p1]);
                else return p1.CompareTo(p2);
            });
            List<string> AssociatedList = new List<string>();
            // OptList_Orderd[0] is read only in this loop and in the branch that follows it. Both
            // run only when AndList is non-empty, and then the count map holds at least one
            // factor.
            foreach (string s in AndList)
            {
                List<string> temp = s.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                bool haveMax = false;
                foreach (string s1 in temp)
                {
                    if (s1.Equals(OptList_Orderd[0]))
                    {
                        haveMax = true;
                        break;
                    }
                }

                if (haveMax)
                {
                    // Blanks every occurrence of the extracted factor. GetOptStrByOptList_And
                    // drops blank entries and returns STD if nothing remains, so ST*ST leaves STD,
                    // and the code below turns that back into the factor alone.
                    for (int i = 0; i < temp.Count; i++)
                    {
                        if (temp[i].Equals(OptList_Orderd[0]))
                        {
                            temp[i] = "";
                        }
                    }
                    string OptStr = GetOptStrByOptList_And(temp);
                    AssociatedList.Add(OptStr);
                }
                else
                {
                    // Products that lack the extracted factor are kept whole and rejoined later
                    // with the other untouched terms.
                    ElseList.Add(s);
                }
            }
            string finalExp;
            // When no product carried the extracted factor, a second grouping is tried on the
            // remaining terms.
            if (AssociatedList.Count == 0)
            {
                if (AndList.Count == 0 || ElseList.Count > 1)
                {
                    // Groups terms that split into exactly two AND factors by their second factor,
                    // which is the longer or alphabetically later one after
                    // GetLowLevelOptionList_And sorts them. The first factors within each group
                    // are ORed together. For example, X*(A+B)+Y*(A+B) gives the group A+B holding
                    // X and Y, which yields (A+B)*(X+Y).
                    Dictionary<string, List<string>> AssociatedList2 = new Dictionary<string, List<string>>();
                    foreach (string s in ElseList)
                    {
                        List<string> temp = GetLowLevelOptionList_And(s);
                        // Any term that is not a two-factor product makes the grouping impossible,
                        // so the input is returned unchanged. RecusiveAssociatedLaw uses that
                        // unchanged result to stop.
                        if (temp.Count != 2)
                        {
                            return expression;
                        }
                        if (AssociatedList2.ContainsKey(temp[1]))
                            AssociatedList2[temp[1]].Add(temp[0]);
                        else
                            AssociatedList2.Add(temp[1], new List<string>() { temp[0] });
                    }
                    List<string> FinalList = new List<string>();
                    foreach (var kv in AssociatedList2)
                    {
                        string OptStr = kv.Key;
                        string ReducedStr = GetOptStrByOptList_Or(kv.Value.ToList());
                        FinalList.Add(GetOptStrByOptList_And(new List<string>() { ReducedStr, OptStr }));
                    }
                    finalExp = GetOptStrByOptList_Or(FinalList);
                }
                else
                {
                    finalExp = expression;
                }
            }
            else
            {
                // The leftovers of the extracted products are ORed together and unwrapped. If they
                // still form an OR, they are factored again recursively, so nested common factors
                // are pulled out as well.
                string ReducedStr = GetOptStrByOptList_Or(AssociatedList);//ST*(TW+TF+TD)
                ReducedStr = DeleteTotalBracket(ReducedStr, true);
                if (ReducedStr.Contains('+'))
                {
                    ReducedStr = RecusiveAssociatedLaw(ReducedStr);
                }
                // A remainder with several top-level OR terms needs brackets after the factor, and
                // a single term is simply multiplied on. STD means the factor stood alone in every
                // product, so the factor itself becomes the term.
                if (GetLowLevelOptionList_Or(ReducedStr).Count > 1)
                {
                    ReducedStr = OptList_Orderd[0] + "*(" + ReducedStr + ")";
                }
                else
                {
                    if (ReducedStr == "STD")
                        ReducedStr = OptList_Orderd[0];
                    else
                        ReducedStr = OptList_Orderd[0] + "*" + ReducedStr;
                }
                // The factored term is ORed back with the untouched terms. GetOptStrByOptList_Or
                // returns STD instead if any two of those terms are exclusive.
                List<string> FinalList = new List<string>();
                FinalList.AddRange(ElseList);
                FinalList.Add(ReducedStr);
                string FinalExpression = GetOptStrByOptList_Or(FinalList);
                finalExp = FinalExpression;
            }

            return finalExp;

        }

        /// <summary>
        /// Applies AssociatedLaw_OR until its output equals its input. There is no iteration limit,
        /// so the loop ends only when AssociatedLaw_OR returns its argument unchanged, as it does
        /// when no factoring applies.
        /// </summary>
        public static string RecusiveAssociatedLaw(string input)
        {
            string temp = input;
            string rst = "";
            bool isEnd = false;
            while (!isEnd)
            {
                rst = AssociatedLaw_OR(temp);
                if (temp == rst)
                    isEnd = true;
                else
                    temp = rst;
            }
            return rst;
        }

        #region 배타 관계 확인/배타 Option 구하기

        /// <summary>
        /// 두 Option의 배타 관계를 확인한다.
        ///  e.g opt1 : LHD, opt2 : RHD
        /// </summary>
        /// <param name="opt1"></param>
        /// <param name="opt2"></param>
        /// <returns></returns>
        public static bool isExclusiveOption(string opt1, string opt2)
        {
            // Null or empty input is never exclusive. This check also ensures both strings have a
            // first character for the tests at the end.
            if (string.IsNullOrEmpty(opt1) || string.IsNullOrEmpty(opt2))
                return false;

            // Both NOT spellings are normalised, so ^A and -A compare alike.
            opt1 = opt1.Replace('-', '^');
            opt2 = opt2.Replace('-', '^');

            if (opt1 == "^(" + opt2 + ")")  //~(A)와 A
                return true;
            if (opt2 == "^(" + opt1 + ")")  // A와 ~(A)
                return true;

            // Apart from the whole negated bracket case above, any compound expression gives
            // false, even where the two are logically opposite: A*B against ^A+^B is false.
            if (opt1.Contains('*') || opt1.Contains('+'))
                return false;
            if (opt2.Contains('*') || opt2.Contains('+'))
                return false;
            // Besides negation, only these fixed name pairs are treated as mutually exclusive, in
            // either order. Any other two distinct names give false.
            if (opt1 == "LHD" && opt2 == "RHD")
                return true;

            if (opt1 == "RHD" && opt2 == "LHD")
                return true;

            if (opt1 == "TA8" && opt2 == "TD2")
                return true;

            if (opt1 == "TD2" && opt2 == "TA8")
                return true;

            // Single-option negation: ^A against A is exclusive. ^^A against ^A is not, because
            // both start with '^' and neither branch runs.
            if (opt1[0] == '^' && opt2[0] != '^')
            {
                if (opt1.Remove(0, 1).Equals(opt2))
                    return true;
            }

            if (opt2[0] == '^' && opt1[0] != '^')
            {
                if (opt2.Remove(0, 1).Equals(opt1))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 주어진 Option의 배타 Option을 리턴한다.
        ///  e.g 원본 : LHD, 배타 Option : RHD
        /// </summary>
        /// <param name="optionStr"></param>
        /// <returns></returns>
        public static string GetExclusiveOption(string optionStr)
        {
            // Only the LHD/RHD pair is swapped directly. Every other input is negated by the rules
            // below.
            if (optionStr == "LHD")
                return "RHD";

            if (optionStr == "RHD")
                return "LHD";

            string result = "";
            // A fully bracketed expression is negated as a whole, so (A+B) becomes ^(A+B).
            // IsTotalBracket returns false for anything that starts with '^' or '-', so such
            // inputs go to the branch below.
            if (IsTotalBracket(optionStr))
            {
                if (optionStr[0].Equals('^') || optionStr[0].Equals('-'))
                {
                    result = optionStr.Remove(0, 1);
                }
                else
                {
                    result = "^" + optionStr;
                }
            }
            else
            {
                // A single option toggles its leading NOT: A gives ^A, while ^A or -A gives A. A
                // compound without a wrapping bracket is wrapped and negated, so A*B gives ^(A*B).
                if (!(optionStr.Contains('*') || optionStr.Contains('+')))
                {
                    if (optionStr[0].Equals('^') || optionStr[0].Equals('-'))
                    {
                        result = optionStr.Remove(0, 1);
                    }
                    else
                    {
                        result = "^" + optionStr;
                    }
                }
                else
                {

                    result = "^(" + optionStr + ")";
                }
            }

            return result;
        }
        #endregion

        #region 수식 관련 도구..

        public static void AddOptionInOptionList(List<string> optionList, string opt)
        {
            // Null or empty input is recorded as STD, matching how
            // ChangeOptionExpressionDigitByTalrimex treats empty input.
            if (string.IsNullOrEmpty(opt))
                opt = "STD";

            string tempOpt = opt.Replace('-', '^');
            // Removes a wrapping bracket without applying De Morgan, so ^(...) forms reach the
            // check below intact.
            tempOpt = DeleteTotalBracket(tempOpt, false);
            // Any '+' keeps the expression whole, and so does a negated bracket. A pure product is
            // split into its factors after every bracket character is stripped: (A*[B]) adds A and
            // B. An entry already in the list is never added again.
            if (!tempOpt.Contains('+'))
            {
                if (tempOpt.Contains("^("))
                {
                    if (!optionList.Contains(tempOpt))
                        optionList.Add(tempOpt);
                }
                else
                {
                    tempOpt = tempOpt.Replace("(", "");
                    tempOpt = tempOpt.Replace(")", "");
                    tempOpt = tempOpt.Replace("[", "");
                    tempOpt = tempOpt.Replace("]", "");
                    var tempOpts = tempOpt.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                    foreach (string s in tempOpts)
                    {
                        if (!optionList.Contains(s))
                            optionList.Add(s);
                    }
                }
            }
            else
            {
                if (!optionList.Contains(tempOpt))
                    optionList.Add(tempOpt);
            }
        }

        /// <summary>
        /// OptionStr의 Option 종류 개수를 반환
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetOptionCount(string str)
        {
            // Normalises spaces, bracket kinds and NOT signs, then treats every operator and
            // bracket as a separator, so only option names remain. A*(B+^A) yields A, B and A,
            // giving a count of 2.
            string temp = string.Copy(str).Trim();
            temp = temp.Replace(" ", "");
            temp = temp.Replace("{", "(");
            temp = temp.Replace("[", "(");
            temp = temp.Replace("}", ")");
            temp = temp.Replace("]", ")");
            temp = temp.Replace("-", "^");


            string[] optionList = temp.Split(new char[] { '(', ')', '+', '*', '^' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> runningOptionList = new List<string>();
            foreach (string opt in optionList)
            {
                if (!runningOptionList.Contains(opt))
                {
                    runningOptionList.Add(opt);
                }
            }
            return runningOptionList.Count;
        }

        /// <summary>
        /// OptionStr을 분석하여, 전체 Option을 OptionList로 반환
        /// </summary>
        /// <param name="optList"></param>
        /// <param name="optStr"></param>
        public static void GetOptionListByOptionStr(ref List<string> optList, string optStr)
        {
            // Uses the same splitting as GetOptionCount. It appends only names not already in
            // optList and keeps the caller's existing entries and their order.
            string temp = string.Copy(optStr).Trim();
            temp = temp.Replace(" ", "");
            temp = temp.Replace("{", "(");
            temp = temp.Replace("[", "(");
            temp = temp.Replace("}", ")");
            temp = temp.Replace("]", ")");
            temp = temp.Replace("-", "^");
            string[] optionList = temp.Split(new char[] { '(', ')', '+', '*', '^' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string opt in optionList)
            {
                if (!optList.Contains(opt))
                {
                    optList.Add(opt);
                }
            }
        }

        /// <summary>
        /// 입력 받은 Option Expression에 허용 되지 않는 Pattern이 있으면 false, 아니면 true
        /// </summary>
        /// <param name="optionStr"></param>
        /// <returns></returns>
        public static bool InvalidOptionExpressionCheck(string optionStr)
        {
            // Returns true when the expression passes every rule below and false at the first rule
            // it breaks. Each rule is a local test on neighbouring characters; the expression is
            // never parsed as a whole.
            string temp = optionStr;
            //표현법 확인.
            List<int> LeftBraIndex_List = LeftBraIndex(temp);
            List<int> RightBraIndex_List = RightBraIndex(temp);
            List<int> And_List = AndIndex(temp);
            List<int> Or_List = OrIndex(temp);
            List<int> Not_List = NotIndex(temp);

            //()개수 같아야 함.
            if (LeftBraIndex_List.Count != RightBraIndex_List.Count)
                return false;


            //(( ))같이 중첩 인지.
            if (LeftBraIndex_List.Count != 0)
            {
                // Compares only the first and last positions. This catches a closing bracket
                // before every opening one, or an opening bracket after the last closing one. For
                // example, (A))( fails because its last opening bracket at index 4 follows its
                // last closing bracket at index 3.
                if (LeftBraIndex_List[LeftBraIndex_List.Count - 1] > RightBraIndex_List[RightBraIndex_List.Count - 1])
                    return false;

                if (LeftBraIndex_List[0] > RightBraIndex_List[0])
                    return false;
            }


            //왼쪽 괄호 앞에는 연산자 또는 공백인지? 또는 비문 일경우 Return false
            foreach (int LeftBraIndex in LeftBraIndex_List)
            {
                if (LeftBraIndex == 0)
                    continue;

                // The character before an opening bracket must be a space, '*', '+', '^', '-' or
                // another opening bracket of any kind, so a name directly before it, as in A(B),
                // fails. A bracket at index 0 is skipped.
                if ((!((temp[LeftBraIndex - 1] != ' ') && (temp[LeftBraIndex - 1] != '*') && (temp[LeftBraIndex - 1] != '+') && (temp[LeftBraIndex - 1] != '^') && (temp[LeftBraIndex - 1] != '-') &&
                    (temp[LeftBraIndex - 1] != '(') && (temp[LeftBraIndex - 1] != '{'))) || (temp[LeftBraIndex - 1] == '['))
                    continue;
                else
                    return false;
            }

            //오른쪽 괄호 뒤에는 연산자 또는 공백인지? 또는 비문 일경우 Return false
            foreach (int RightBraIndex in RightBraIndex_List)
            {
                if (RightBraIndex == temp.Length - 1)
                    continue;
                // The character after a closing bracket must be a space, '*', '+', '^', '-' or
                // another closing bracket of any kind, so (A)B fails. A bracket at the last index
                // is skipped.
                if ((!((temp[RightBraIndex + 1] != ' ') && (temp[RightBraIndex + 1] != '*') && (temp[RightBraIndex + 1] != '+') && (temp[RightBraIndex + 1] != '^') && (temp[RightBraIndex + 1] != '-') &&
                    (temp[RightBraIndex + 1] != ')') && (temp[RightBraIndex + 1] != '}'))) || (temp[RightBraIndex + 1] == ']'))
                    continue;
                else
                    return false;
            }

            //곱연산 앞 뒤에 다른 연산자가 있는지 또는 비문 일경우 Return false
            foreach (int Index in And_List)
            {
                // An operator at either end fails, and so do two adjacent '*' or '+' operators, as
                // in A+*B. The end test runs first, so temp[Index - 1] and temp[Index + 1] are
                // always in range.
                if (Index == 0 || Index == temp.Length - 1)
                {
                    return false;
                }
                //첫문자 또는 마지막 문자가 연산자 이면 비문이다.

                if (temp[Index - 1] == '*' || temp[Index - 1] == '+')
                {
                    return false;
                }

                if (temp[Index + 1] == '*' || temp[Index + 1] == '+')
                {
                    return false;
                }
            }

            //합연산 앞 뒤에 다른 연산자가 있는지 또는 비문 일경우 Return false
            foreach (int Index in Or_List)
            {
                // Same rules as for '*': A+ or +A fails, and so does A*+B.
                if (Index == 0 || Index == temp.Length - 1)
                {
                    return false;
                }

                if (temp[Index - 1] == '*' || temp[Index - 1] == '+')
                {
                    return false;
                }

                if (temp[Index + 1] == '*' || temp[Index + 1] == '+')
                {
                    return false;
                }
            }

            //부정 앞 또는 뒤에 다른 연산자가 있는지 또는 비문 일경우 Return false
            foreach (int Index in Not_List)
            {
                //~과 ~(는 된다
                if (Index == 0)
                {
                    continue;
                }

                // A trailing NOT has nothing to negate, so it fails.
                if (Index == temp.Length - 1)
                {
                    return false;
                }

                // A NOT must follow a space, '*', '+' or an opening bracket, so A^B and ^^A fail.
                // It must not be followed by '*', '+' or a closing bracket, so ^*A fails.
                if (!((!((temp[Index - 1] != ' ') && (temp[Index - 1] != '*') && (temp[Index - 1] != '+') && (temp[Index - 1] != '(') && (temp[Index - 1] != '{'))) || (temp[Index - 1] == '[')))
                    return false;

                if ((!((temp[Index + 1] != '*') && (temp[Index + 1] != '+') && (temp[Index + 1] != ')') && (temp[Index + 1] != '}'))) || (temp[Index + 1] == ']'))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Pairs each '(' with its ')' by matching every ')' to the most recent still-open '(',
        /// found as the largest open index. Only round brackets count. For (A*(B+C)) the map is
        /// {3:7, 0:8}, and an '(' that is never closed is left out.
        /// </summary>
        public static Dictionary<int, int> GetBracketIndexMap(string optionStr)
        {

            //괄호 인덱스 맵, key : 왼쪽, value : 오른쪽.

            Dictionary<int, int> result = new Dictionary<int, int>();

            Dictionary<int, int> temp = new Dictionary<int, int>();
            int Index = -1;

            foreach (char c in optionStr)
            {
                Index++;
                if (c.Equals('('))
                {
                    // The value is a placeholder only. temp serves as the set of open positions,
                    // and its values are never read.
                    temp.Add(Index, -999);
                }
                else if (c.Equals(')'))
                {
                    int MaxIndex = -1;
                    foreach (int n in temp.Keys)
                    {
                        if (n > MaxIndex)
                            MaxIndex = n;
                    }
                    temp.Remove(MaxIndex);
                    result.Add(MaxIndex, Index);
                }
            }
            return result;
        }
        /// <summary>
        /// Positions of every '*' and '+', in string order and at any bracket depth.
        /// </summary>
        public static List<int> GetLogicalOperatorIndexList(string optionStr)
        {
            List<int> logicalIndex = new List<int>();
            int Index = -1;

            foreach (char c in optionStr)
            {
                Index++;
                if (c.Equals('*') || c.Equals('+'))
                {
                    logicalIndex.Add(Index);
                }
            }
            return logicalIndex;
        }

        /// <summary>
        /// 전체가 하나의 괄호로 쌓여있는지 확인
        /// </summary>
        /// <param name="optionStr"></param>
        /// <returns></returns>
        public static bool IsTotalBracket(string optionStr)
        {
            // Reads the first character, so the string must be non-empty. A leading NOT means the
            // brackets belong to a negation, so the expression is not treated as one bracket
            // group.
            if (optionStr[0].Equals('^') || optionStr[0].Equals('-'))
                return false;

            Dictionary<int, int> BracketIndexMap = GetBracketIndexMap(optionStr);
            // Without round brackets nothing can wrap the expression. Square and curly brackets
            // are not seen here.
            if (BracketIndexMap.Count == 0)
            {
                return false;
            }

            List<int> LogicalOperatooInexList = GetLogicalOperatorIndexList(optionStr);

            // True when every '*' and '+' lies strictly inside some round bracket pair. (A+B) and
            // ((A)*(B)) pass, but (A)*(B) fails because its '*' at index 3 lies outside both
            // pairs. An expression with brackets and no operators, such as (A), passes.
            foreach (int Index in LogicalOperatooInexList)
            {
                bool haveOneBracket = false;
                //괄호 쌍 갯수 검사.
                foreach (var kv in BracketIndexMap)
                {
                    if (Index > kv.Key && Index < kv.Value)
                    {
                        haveOneBracket = true;//왼쪽 괄호(n) 오른쪽 괄호(m) 이 있다.
                    }
                }
                if (!haveOneBracket)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// ~(A*B)  =>  ~A+~B 로 변경.
        /// 전체가 하나의 괄호인데, 이부정이 아닌 ~(~A)의 형태의 괄호의 경우 
        /// </summary>
        /// <param name="optionStr"></param>
        public static string RemoveNotOperationBracket(string optionStr)
        {
            // Applies De Morgan only to ^(...) where that is the only round bracket pair, it
            // closes at the last character, and the inside is all '*' or all '+'. Mixed contents
            // and other shapes are returned unchanged. NOT must be spelled '^', and a leading '^'
            // needs a second character.
            if (optionStr[0] == '^' && optionStr[1] == '(')
            {
                Dictionary<int, int> BracketIndexMap = GetBracketIndexMap(optionStr);

                if (BracketIndexMap.Count == 1)//괄호 한개
                {
                    if (BracketIndexMap.ContainsKey(1))//괄호 왼쪽 인덱스  1
                    {
                        if (optionStr.Length - 1 == BracketIndexMap[1])// 괄호 오른쪽 인덱스 전체 길이 - 1
                        {
                            if (optionStr.Contains('*') && !optionStr.Contains('+'))
                            {
                                // Drops the '(' and the ')', flips each operator and negates every
                                // following name. Removing "^^" cancels a double negation: ^(A*^B)
                                // becomes ^A+^^B and then ^A+B.
                                optionStr = optionStr.Remove(1, 1);
                                optionStr = optionStr.Replace(")", "");
                                optionStr = optionStr.Replace("*", "+^");
                                optionStr = optionStr.Replace("^^", "");
                            }
                            else if (optionStr.Contains('+') && !optionStr.Contains('*'))
                            {
                                optionStr = optionStr.Remove(1, 1);
                                optionStr = optionStr.Replace(")", "");
                                optionStr = optionStr.Replace("+", "*^");
                                optionStr = optionStr.Replace("^^", "");
                            }
                        }
                    }
                }
            }
            return optionStr;
        }

        /// <summary>
        /// 전체 괄호 제거
        /// </summary>
        /// <param name="optionStr"></param>
        /// <returns></returns>
        public static string DeleteTotalBracket(string optionStr, bool removeNotOperationBracket = true)
        {
            // Null and empty input are returned as they are, so IsTotalBracket never has to read a
            // missing first character.
            if (string.IsNullOrEmpty(optionStr))
                return optionStr;


            string ResultStr = string.Copy(optionStr);
            // De Morgan is applied once, before any unwrapping. An expression that only becomes
            // ^(...) after its outer bracket is removed keeps that negated bracket: (^(A*B)) ends
            // as ^(A*B).
            if (removeNotOperationBracket)
                ResultStr = RemoveNotOperationBracket(ResultStr);
            // Each pass removes the first '(' and the last ')', which IsTotalBracket has just
            // shown to enclose every operator. ((A+B)) takes two passes to reach A+B.
            while (IsTotalBracket(ResultStr))
            {
                int MinIndex = 99999;
                int MaxIndex = -1;

                //제일 바깥 인덱스 왼쪽 괄호 찾기.
                for (int Index = 0; Index < ResultStr.Length; Index++)
                {
                    if (ResultStr[Index].Equals('('))
                    {
                        if (Index < MinIndex)
                        {
                            MinIndex = Index;
                        }
                    }
                    else if (ResultStr[Index].Equals(')'))
                    {
                        if (Index > MaxIndex)
                        {
                            MaxIndex = Index;
                        }
                    }

                }

                // The later index is removed first, so MinIndex still points at the same character
                // when it is removed.
                ResultStr = ResultStr.Remove(MaxIndex, 1);
                ResultStr = ResultStr.Remove(MinIndex, 1);
            }
            return ResultStr;
        }

        /// <summary>
        /// 특정 Option의 인덱스 찾기
        /// </summary>
        /// <param name="opt"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static List<int> IndexOfOpt(string opt, string expression)
        {
            List<int> IndexList = new List<int>();
            // Swaps '^' for another character in both strings, so a NOT in the option is not read
            // as the regex start anchor. Every other character keeps its regex meaning, and
            // matches are plain substrings, so A is also found inside AB. GetReduceOptionList_Or
            // checks the characters around each match. For A in A*^A the indices are 0 and 3.
            string tempStr = expression.Replace('^', '★');
            string tempOpt = opt.Replace('^', '★');
            // A pattern the regex engine rejects, such as one with an unmatched bracket, throws an
            // exception that is swallowed here, leaving the list empty.
            try
            {
                MatchCollection matchCol = Regex.Matches(tempStr, tempOpt);
                foreach (Match match in matchCol)
                {
                    IndexList.Add(match.Index);
                }
            }
            catch
            { }

            return IndexList;
        }

        /// <summary>
        /// Option의 ~ 개수
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static int CountOfNot(string expression)
        {
            // Counts both NOT spellings wherever they occur, including before brackets: ^A*-B
            // gives 2, and so does ^(^A).
            string exp = expression.Replace("-", "^");
            int result = 0;
            foreach (char c in exp)
            {
                if (c == '^')
                    result++;
            }
            return result;
        }

        /// <summary>
        /// Option의 문자들이 있으면 해당 Text를 Highlight.
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="opt"></param>
        public static void TextBoxHightText(TextBox tb, string opt)
        {
            // Paints directly on the control through CreateGraphics, so the marks vanish at the
            // next repaint. TextBoxHightBracket calls Refresh first to clear older marks. Each
            // matched character gets a translucent yellow box as wide as the gap to the next
            // character's position and a fixed 15 pixels high.
            List<int> founded = IndexOfOpt(opt, tb.Text);
            Graphics g = tb.CreateGraphics();
            foreach (int found in founded)
            {
                for (int i = 0; i < opt.Length; i++)
                {
                    Point a = tb.GetPositionFromCharIndex(found + i);
                    Point b = tb.GetPositionFromCharIndex(found + i + 1);
                    int width = b.X - a.X;
                    SolidBrush b2 = new SolidBrush(Color.FromArgb(150, Color.Yellow));
                    g.FillRectangle(b2, a.X, a.Y, width, 15);
                }
            }
        }



        public static string TextBoxHightBracket(TextBox tb)
        {
            // Repainting first erases marks drawn by earlier calls before new ones are added.
            tb.Refresh();

            if (string.IsNullOrEmpty(tb.Text))
                return "";

            // The cursor sits between characters: the character to its right is at cursorIndex and
            // the one to its left is at cursorIndex - 1.
            int cursorIndex = tb.SelectionStart;

            char rightSideChar = '♥';
            // The right-hand character is read only when cursorIndex is at most Length - 2.
            // Otherwise the placeholder stays, and it matches no bracket.
            if (tb.Text.Length - 1 > cursorIndex)
                rightSideChar = tb.Text[cursorIndex];

            char leftSideChar = '♥';
            if (cursorIndex > 0)
                leftSideChar = tb.Text[cursorIndex - 1];

            //오른쪽 또는 왼쪽 괄호가 있으면.
            Dictionary<int, int> BracketIndexMap = GetBracketIndexMap(tb.Text);
            List<int> HightIndeies = new List<int>();
            // If a '(' is to the right of the cursor, its pair from GetBracketIndexMap is marked.
            // If a ')' is to the left, its pair is found by its closing index. Both can apply at
            // once, for example with the cursor between ) and (.
            if (rightSideChar == '(')
            {
                foreach (var kv in BracketIndexMap)
                {
                    if (kv.Key == cursorIndex)
                    {
                        HightIndeies.Add(kv.Key);
                        HightIndeies.Add(kv.Value);
                        break;
                    }
                }
            }
            if (leftSideChar == ')')
            {
                foreach (var kv in BracketIndexMap)
                {
                    if (kv.Value == (cursorIndex - 1))
                    {
                        HightIndeies.Add(kv.Key);
                        HightIndeies.Add(kv.Value);
                        break;
                    }
                }
            }

            //왼쪽 오른쪽 괄호 없으면.
            if (HightIndeies.Count == 0)
            {
                // With no bracket next to the cursor, the token around it is found instead. The
                // left scan stops at an opening bracket, '*', '+' or a NOT, and the right scan
                // stops at a closing bracket, '*' or '+'. Reaching the start sets the left index
                // to -1, and reaching the end sets the right index to Length + 1, so the substring
                // then runs to that end.
                int LeftSearchIndex = cursorIndex;
                bool foundedLeft =false;
                while (!foundedLeft)
                {
                    if(LeftSearchIndex>0)
                    {
                        LeftSearchIndex--;
                        char temp = tb.Text[LeftSearchIndex];
                        if (temp.Equals('[') ||
                         temp.Equals('{') ||
                         temp.Equals('(') ||
                         temp.Equals('*') ||
                         temp.Equals('+') ||
                         temp.Equals('^') ||
                         temp.Equals('-'))
                        {
                            foundedLeft = true;
                        }
                    }
                    else
                    {
                        LeftSearchIndex = -1;
                        break;
                    }
                }
                int RightSearchIndex = cursorIndex;
                bool foundedRight = false;
                while (!foundedRight)
                {
                    if (RightSearchIndex < tb.Text.Length)
                    {
                        char temp = tb.Text[RightSearchIndex];
                        if (temp.Equals(']') ||
                         temp.Equals('}') ||
                         temp.Equals(')') ||
                         temp.Equals('*') ||
                         temp.Equals('+') ) 
                        {
                            foundedRight = true;
                        }
                        RightSearchIndex++;
                    }
                    else
                    {
                        RightSearchIndex = tb.Text.Length + 1;
                        break;
                    }
                }
                // The token lies between the two stops. For A*BC+D with the cursor between B and
                // C, the left stop is 1 and the right index ends at 5, one past the '+', so the
                // substring is BC. That token is highlighted everywhere it occurs and returned.
                string findStr = tb.Text.Substring(LeftSearchIndex+1, RightSearchIndex-LeftSearchIndex-2);
                TextBoxHightText(tb, findStr);
                return findStr;
            }
            else
            {
                // Draws a 5-pixel red bar at each bracket of the matched pair or pairs. An empty
                // string is returned in this case.
                Graphics g = tb.CreateGraphics();
                foreach (int wall in HightIndeies)
                {
                    Point point = tb.GetPositionFromCharIndex(wall);
                    SolidBrush brush = new SolidBrush(Color.FromArgb(150, Color.Red));
                    g.FillRectangle(brush, point.X, point.Y, 5, 15);
                }
            }
            return "";
        }

        /// <summary>
        /// Positions of any opening bracket: '(', '{' or '['. All three kinds count here, unlike in
        /// GetBracketIndexMap.
        /// </summary>
        public static List<int> LeftBraIndex(string text)
        {
            List<int> IndexList = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (!(text[i] != '(' && text[i] != '{') ||
                    text[i] == '[')
                    IndexList.Add(i);
            }
            return IndexList;
        }

        /// <summary>
        /// Positions of any closing bracket: ')', '}' or ']'.
        /// </summary>
        public static List<int> RightBraIndex(string text)
        {
            List<int> IndexList = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (!(text[i] != ')' && text[i] != '}') ||
                    text[i] == ']')
                    IndexList.Add(i);
            }
            return IndexList;
        }

        public static List<int> AndIndex(string text)
        {
            List<int> IndexList = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '*')
                    IndexList.Add(i);
            }
            return IndexList;
        }

        public static List<int> OrIndex(string text)
        {
            List<int> IndexList = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '+')
                    IndexList.Add(i);
            }
            return IndexList;
        }

        /// <summary>
        /// Both NOT spellings, '^' and '-', are reported.
        /// </summary>
        public static List<int> NotIndex(string text)
        {
            List<int> IndexList = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '^' || text[i] == '-')
                    IndexList.Add(i);
            }
            return IndexList;
        }


        public static string ChangeOptionExpressionDigitByTalrimex(string optionStr)
        {
            // Produces the normal form the reducers work in: no spaces, '^' for NOT and only round
            // brackets. Null or empty input becomes STD. For example, [A] * -B becomes (A)*^B.
            if (string.IsNullOrEmpty(optionStr))
                return "STD";
            string ResultStr = string.Copy(optionStr);
            ResultStr = ResultStr.Replace(" ", "");
            ResultStr = ResultStr.Replace("-", "^");
            ResultStr = ResultStr.Replace("{", "(");
            ResultStr = ResultStr.Replace("}", ")");
            ResultStr = ResultStr.Replace("[", "(");
            ResultStr = ResultStr.Replace("]", ")");
            return ResultStr;
        }

        /// <summary>
        /// Converts the other way for output: spaces are removed, NOT is written '-', and square
        /// brackets are dropped while round and curly ones stay. [A]*^B becomes A*-B.
        /// </summary>
        public static string ChangeOptionExpressionDigitByMFG(string optionStr)
        {
            string ResultStr = string.Copy(optionStr);
            ResultStr = ResultStr.Replace(" ", "");
            ResultStr = ResultStr.Replace("^", "-");
            ResultStr = ResultStr.Replace("[", "");
            ResultStr = ResultStr.Replace("]", "");
            return ResultStr;
        }


        #endregion

        #region 최하위 OptionList 구하기

        public static List<string> GetLowLevelOptionList_Or(string opt)
        {
            // Unwraps a whole-expression bracket first and applies De Morgan, so ^(A*B) is split
            // as ^A+^B into ^A and ^B.
            string work = DeleteTotalBracket(opt);
            List<int> LeftBraIndex_List = LeftBraIndex(work);
            List<int> RightBraIndex_List = RightBraIndex(work);
            List<int> Or_List = OrIndex(work);

            // 괄호 안에 존재하는 Or는 찾지 말자...
            for (int i = 0; i < Or_List.Count; i++)
            {
                // A '+' is at top level when as many brackets of any kind have opened as have
                // closed before it, and only those are split on. In A+(B+C)*D only the first '+'
                // qualifies.
                int Lefts = 0;
                int Rights = 0;
                foreach (int LeftIndex in LeftBraIndex_List)
                {
                    if (LeftIndex < Or_List[i])
                        Lefts++;
                }

                foreach (int RightIndex in RightBraIndex_List)
                {
                    if (RightIndex < Or_List[i])
                        Rights++;
                }

                // Replacing the '+' with a single marker character keeps the string length the
                // same, so the positions already in Or_List stay valid for later iterations.
                if (Lefts == Rights)
                    work = work.Remove(Or_List[i], 1).Insert(Or_List[i], "♥");
            }

            List<string> frag = work.Split(new char[] { '♥' }, StringSplitOptions.RemoveEmptyEntries).ToList();



            // Each part is unwrapped again, duplicates are dropped, and the parts are sorted by
            // length only. A+(B+C)*D+A gives A and (B+C)*D.
            List<string> temp = new List<string>();
            foreach (string s in frag)
            {
                string f = DeleteTotalBracket(string.Copy(s));
                if (!temp.Contains(f))
                {
                    temp.Add(f);
                }
            }

            List<string> result = temp;
            result.Sort((p1, p2) => p1.Length.CompareTo(p2.Length));

            return result;
        }


        public static List<string> GetReduceOptionList_Or(List<string> orOptList)
        {


            // Splits the OR terms into single options and compound terms, unwrapping each and
            // dropping duplicates. It then simplifies the compounds against the singles and
            // against each other. The result lists the singles first, then the surviving
            // compounds.
            List<string> SingleOptionList = new List<string>();
            List<string> multipleOptionList = new List<string>();
            //합으로 표현 되어 있는 OPTION 은 다시 재 귀를 돌려야 한다. => 괄호 상위 단계로.
            //하지만 곱은 바로 축하 시켜도 된다. => 미리 편집.
            foreach (string s in orOptList)
            {
                string ss = DeleteTotalBracket(s);
                if ((!ss.Contains("*")) && (!ss.Contains("+")))
                {
                    if (!SingleOptionList.Contains(ss))
                        SingleOptionList.Add(ss);
                }
                else
                {
                    if (!multipleOptionList.Contains(ss))
                        multipleOptionList.Add(ss);
                }
            }


            //Exclusive 한 것이 있으면 무조건 "STD"
            if (multipleOptionList.Count > 0 && SingleOptionList.Count > 0)
            {
                // If every factor of a product has its negation among the singles, together they
                // cover all cases, so the whole OR is just STD: ^A, ^B and A*B return STD alone.
                foreach (string s in multipleOptionList)
                {
                    if (!s.Contains("+") && s.Contains("*"))
                    {
                        bool IsCanFindExclusive = true;
                        List<string> ItemList = s.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                        foreach (string ss in ItemList)
                        {
                            string exOpt = GetExclusiveOption(ss);
                            if (!SingleOptionList.Contains(exOpt))
                            {
                                IsCanFindExclusive = false;
                                break;
                            }
                        }

                        if (IsCanFindExclusive)
                        {
                            List<string> resultList = new List<string>();
                            resultList.Add("STD");
                            return resultList;
                        }
                    }
                }
            }

            // Absorbs compounds using each single s. An occurrence of s next to a '+' is skipped,
            // because it sits inside an OR. An occurrence preceded by '^' when s is not negated is
            // removed together with its NOT, since s + ^s*B = s + B. That happens only when the
            // compound holds at most one NOT. Any other occurrence empties the whole compound,
            // since s + s*X = s.
            for (int i = 0; i < multipleOptionList.Count; i++)
            {
                foreach (string s in SingleOptionList)
                {
                    if (multipleOptionList[i].Contains(s))
                    {
                        bool canRemove = true;
                        int indexer = 0;
                        while (canRemove)
                        {
                            // Indices are recomputed on every pass because the compound may have
                            // been shortened, and indexer moves past occurrences that were
                            // skipped.
                            List<int> idices = IndexOfOpt(s, multipleOptionList[i]);
                            if (idices.Count == 0)
                            {
                                break;
                            }
                            else
                            {
                                if (indexer >= idices.Count)
                                {
                                    break;
                                }

                                bool isCanRemove = true;
                                int index = int.MaxValue;
                                int index2 = int.MaxValue;

                                index = idices[indexer];
                                index2 = index + s.Length;

                                if (index != 0)
                                {
                                    char aaa = multipleOptionList[i][index - 1];
                                    char aaaa = '■';
                                    if (index2 <= multipleOptionList[i].Length - 1)
                                        aaaa = multipleOptionList[i][(index2)];

                                    if (aaa == '+' || aaaa == '+')
                                    {
                                        isCanRemove = false;
                                        indexer++;
                                        continue;
                                    }

                                    if (aaa == '^' && s[0] != '^')
                                    {
                                        isCanRemove = false;
                                        indexer++;
                                        if (CountOfNot(multipleOptionList[i]) > 1)
                                        {
                                            continue;
                                        }
                                        //A * (~A*B) (STD)
                                        multipleOptionList[i] = multipleOptionList[i].Remove(index - 1, s.Length + 1).Replace("**", "*").Replace("(*", "(");
                                        // Removing the negated occurrence can leave a '*' at
                                        // either end or a doubled one, which the replacements and
                                        // trims remove. With A as the single, ^A*B becomes B.
                                        if (multipleOptionList[i].Length == 0)
                                            break;

                                        if (multipleOptionList[i][0] == '*')
                                            multipleOptionList[i] = multipleOptionList[i].Remove(0, 1);
                                        if (multipleOptionList[i][multipleOptionList[i].Length - 1] == '*')
                                            multipleOptionList[i] = multipleOptionList[i].Remove(multipleOptionList[i].Length - 1, 1);
                                        continue;
                                    }
                                }
                                if (index2 < multipleOptionList[i].Length - 1)
                                {
                                    char aaa = multipleOptionList[i][index2];
                                    if (aaa == '+')
                                    {
                                        isCanRemove = false;
                                        indexer++;
                                        continue;
                                    }
                                }


                                if (isCanRemove)
                                {
                                    multipleOptionList[i] = "";//제거..
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the compound does not contain s but s is negated, the plain option
                        // is removed from an OR-free compound: ^A with A*B leaves B, since ^A +
                        // A*B = ^A + B. Only the first occurrence is removed.
                        if (s.Contains('^'))
                        {
                            if (!multipleOptionList[i].Contains("+"))
                            {
                                if (multipleOptionList[i].Contains(s.Replace("^", "")))
                                {
                                    int replacedIndex = multipleOptionList[i].IndexOf(s.Replace("^", ""));

                                    multipleOptionList[i] = multipleOptionList[i].Remove(replacedIndex, s.Replace("^", "").Length).Replace("**", "*").Replace("(*", "(");
                                    if (multipleOptionList[i].Length == 0)
                                        continue;

                                    if (multipleOptionList[i][0] == '*')
                                        multipleOptionList[i] = multipleOptionList[i].Remove(0, 1);
                                    if (multipleOptionList[i][multipleOptionList[i].Length - 1] == '*')
                                        multipleOptionList[i] = multipleOptionList[i].Remove(multipleOptionList[i].Length - 1, 1);
                                }
                            }
                        }
                    }
                }
            }
            // Empties and duplicates are dropped before the compounds are merged pairwise.
            multipleOptionList = multipleOptionList.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            // Compares every ordered pair of OR-free compounds. Each is split on '*', round
            // brackets are stripped from its factors, and the factors are sorted by name ignoring
            // '^', so A*^B and ^B*A line up as A, ^B.
            for (int i = 0; i < multipleOptionList.Count; i++)
            {
                for (int j = 0; j < multipleOptionList.Count; j++)
                {
                    if (i == j)
                        continue;
                    if (string.IsNullOrEmpty(multipleOptionList[i]) || string.IsNullOrEmpty(multipleOptionList[j]))
                        continue;
                    //OR 식은 패스
                    if (multipleOptionList[i].Contains('+') || multipleOptionList[j].Contains('+'))
                        continue;

                    List<string> opt1 = multipleOptionList[i].Split(new char[] { '*' }).ToList();
                    List<string> opt2 = multipleOptionList[j].Split(new char[] { '*' }).ToList();

                    for (int ii = 0; ii < opt1.Count; ii++)
                    {
                        opt1[ii] = opt1[ii].Replace("(", "");
                        opt1[ii] = opt1[ii].Replace(")", "");
                    }

                    for (int ii = 0; ii < opt2.Count; ii++)
                    {
                        opt2[ii] = opt2[ii].Replace("(", "");
                        opt2[ii] = opt2[ii].Replace(")", "");
                    }

                    int length1 = opt1.Count;
                    int length2 = opt2.Count;

                    opt1.Sort((p1, p2) =>
                    {
                        string t1 = string.Copy(p1).Replace("^", "");
                        string t2 = string.Copy(p2).Replace("^", "");
                        return t1.CompareTo(t2);
                    });

                    opt2.Sort((p1, p2) =>
                    {
                        string t1 = string.Copy(p1).Replace("^", "");
                        string t2 = string.Copy(p2).Replace("^", "");
                        return t1.CompareTo(t2);
                    });

                    //-* KO KK 1개와 2개 
                    //-* KO KK
                    //-* KO KK GK
                    //ST AJ AJ 
                    if (length1 == 2 && length2 == 2)
                    {
                        //AjJ + AjJK = AjJ
                        //첫문자가 같고
                        if (opt1[0] == opt2[0])
                        {
                            // Handles two-factor products that share a factor. Identical products
                            // drop the second one. Products that differ only by a negated factor
                            // collapse to the shared factor, so A*B + A*^B gives A. The branches
                            // cover the shared factor in either position.
                            if (opt1[1] == opt2[1])
                            {
                                multipleOptionList[j] = "";
                            }
                            else if (opt1[1] == "^" + opt2[1] || "^" + opt1[1] == opt2[1])
                            {
                                multipleOptionList[i] = opt1[0];
                                multipleOptionList[j] = "";
                            }
                        }
                        else if (opt1[0] == opt2[1])
                        {
                            if (opt1[1] == opt2[0])
                            {
                                multipleOptionList[j] = "";
                            }
                            else if (opt1[1] == "^" + opt2[0] || "^" + opt1[1] == opt2[0])
                            {
                                multipleOptionList[i] = opt1[0];
                                multipleOptionList[j] = "";
                            }
                        }
                        //둘째문자가 같으면
                        else if (opt1[1] == opt2[0])
                        {
                            //AjJ + AJj = A
                            if (opt1[0] == opt2[1])
                            {
                                multipleOptionList[j] = "";
                            }
                            //2. 부정 관계 일 경우
                            else if (opt1[0] == "^" + opt2[1] || "^" + opt1[0] == opt2[1])
                            {
                                multipleOptionList[i] = opt1[1];
                                multipleOptionList[j] = "";
                            }
                        }
                        //둘째 문자가 같으면
                        else if (opt1[1] == opt2[1])
                        {
                            //AjS + AJs = A
                            if (opt1[0] == opt2[0])
                            {
                                multipleOptionList[j] = "";
                            }
                            //2. 부정 관계 일 경우
                            else if (opt1[0] == "^" + opt2[0] || "^" + opt1[0] == opt2[0])
                            {
                                multipleOptionList[i] = opt1[1];
                                multipleOptionList[j] = "";
                            }
                        }
                    }
                    // For equal lengths, factors are compared position by position. If at least
                    // one position matches, exactly one holds an exclusive pair, and nothing else
                    // differs, the pair merges into the common factors: A*B*C + A*B*^C gives A*B.
                    if (length1 == length2)
                    {
                        List<string> sameList = new List<string>();
                        List<string> exclusiveList = new List<string>();
                        List<string> diffrentList = new List<string>();

                        for (int index = 0; index < length1; ++index)
                        {
                            if (opt1[index] == opt2[index])
                            {
                                sameList.Add(opt1[index]);
                            }
                            else
                            {
                                if (isExclusiveOption(opt1[index], opt2[index]))
                                {
                                    exclusiveList.Add(opt1[index]);
                                    exclusiveList.Add(opt2[index]);
                                }
                                else
                                {
                                    diffrentList.Add(opt1[index]);
                                    diffrentList.Add(opt2[index]);
                                }
                            }
                        }
                        if (sameList.Count != 0 && exclusiveList.Count == 2 && diffrentList.Count == 0)
                        {
                            multipleOptionList[i] = GetOptStrByOptList_And(sameList);
                            multipleOptionList[j] = "";
                            continue;
                        }
                    }
                    else if (length1 < length2)
                    {
                        // A shorter product whose factors all occur in the longer one absorbs it,
                        // so A*B + A*B*C keeps A*B. Otherwise, if every mismatch found during the
                        // scan was an exclusive pair and exactly two such factors were collected,
                        // those two are removed from the longer product.
                        bool isCanDel = true;
                        bool chkExclusive = true;
                        List<string> exlist = new List<string>();

                        foreach (string s1 in opt1)
                        {
                            bool foundedSame = false;
                            foreach (string s2 in opt2)
                            {
                                if (s2 == s1) //두 항목이 같으면?
                                {
                                    foundedSame = true;
                                    break;
                                }
                                else
                                {
                                    if (isExclusiveOption(s1, s2))
                                    {
                                        exlist.Add(s2);
                                        isCanDel = false;
                                    }
                                    else
                                    {
                                        chkExclusive = false;
                                    }
                                }
                            }
                            if (!foundedSame)
                            {
                                isCanDel = false;
                                break;
                            }
                        }

                        if (isCanDel)
                        {
                            multipleOptionList[j] = "";
                            continue;
                        }
                        else
                        {
                            if (chkExclusive)
                            {
                                if (exlist.Count == 2)
                                {
                                    opt2 = opt2.Except(exlist).ToList<string>();
                                    multipleOptionList[j] = GetOptStrByOptList_And(opt2);
                                    continue;
                                }
                            }
                        }
                    }
                }
            }

            // Singles come first, then compounds, each in the order they appeared in the input.
            multipleOptionList = multipleOptionList.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            List<string> result = new List<string>();
            result.AddRange(SingleOptionList);
            result.AddRange(multipleOptionList);
            return result;
        }

        /// <summary>
        /// Joins OR terms into one string. STD in the list, or any exclusive pair such as A and ^A,
        /// makes the whole result STD. Otherwise every term is split into its top-level OR parts,
        /// duplicates are dropped, and the parts are sorted by length and then alphabetically
        /// before being joined with '+'. At least one term is expected.
        /// </summary>
        public static string GetOptStrByOptList_Or(List<string> optList)
        {
            //어떤 옵션 이 배타 관계 에 있을 때 1 + A + ~A(배타)


            if (optList.Contains("STD"))
                return ("STD");

            for (int i = 0; i < optList.Count; i++)
            {
                for (int j = 0; j < optList.Count; j++)
                {
                    if (i == j)
                        continue;
                    if (isExclusiveOption(optList[i], optList[j]))
                        return ("STD");
                }
            }

            //석차 [A*(A*(ST+TV)+TT)] + [A*(TV+TT)]...
            List<string> runningOptionList = new List<string>();
            foreach (string opt in optList)
            {
                List<string> tList = GetLowLevelOptionList_Or(opt);
                foreach (string s in tList)
                {
                    if (!runningOptionList.Contains(s))
                        runningOptionList.Add(s);
                }
            }

            // Sorting makes the output independent of input order, so the string comparisons in
            // the fixed-point loops see equal sets of parts as equal.
            runningOptionList.Sort((p1, p2) => p1.Length == p2.Length ? p1.CompareTo(p2) : p1.Length.CompareTo(p2.Length));
            string expStr = runningOptionList[0];
            for (int i = 0; i < runningOptionList.Count - 1; i++)
            {
                if (string.IsNullOrEmpty(runningOptionList[i + 1]))
                    continue;

                // A product part after the first is bracketed when it still has more than one
                // factor after its ORs are distributed and its factors reduced. The first part is
                // never bracketed, so joining A*B and A*C gives A*B+(A*C).
                if (runningOptionList[i + 1].Contains('*'))
                {
                    List<string> temp = GetLowLevelOptionList_And(runningOptionList[i + 1]);
                    temp = GetOptListByOptList_And(temp);
                    temp = GetReduceOptionList_And(temp);

                    if (temp.Count > 1)
                        runningOptionList[i + 1] = "(" + runningOptionList[i + 1] + ")";
                }
                expStr = expStr + '+' + runningOptionList[i + 1];
            }
            // The final unwrap can also apply De Morgan to the joined string.
            expStr = DeleteTotalBracket(expStr);
            return expStr;
        }

        

        public static List<string> GetLowLevelOptionList_And(string opt)
        {

            // Same top-level splitting as GetLowLevelOptionList_Or, but on '*' and with its own
            // marker character. A*(B+C)*A gives A and B+C, sorted by length and then
            // alphabetically.
            string work = DeleteTotalBracket(opt);
            List<int> LeftBraIndex_List = LeftBraIndex(work);
            List<int> RightBraIndex_List = RightBraIndex(work);
            List<int> And_List = AndIndex(work);

            //상위 레벨 Option은 차단...
            for (int i = 0; i < And_List.Count; i++)
            {
                int Lefts = 0;
                int Rights = 0;
                foreach (int LeftIndex in LeftBraIndex_List)
                {
                    if (LeftIndex < And_List[i])
                        Lefts++;
                }

                foreach (int RightIndex in RightBraIndex_List)
                {
                    if (RightIndex < And_List[i])
                        Rights++;
                }

                if (Lefts == Rights)
                    work = work.Remove(And_List[i], 1).Insert(And_List[i], "♣");

            }

            List<string> frag = work.Split(new char[] { '♣' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            List<string> temp = new List<string>();
            foreach (string s in frag)
            {
                string f = DeleteTotalBracket(string.Copy(s));
                if (!temp.Contains(f))
                {
                    temp.Add(f);
                }
            }

            List<string> result = temp;
            result.Sort((p1, p2) => p1.Length == p2.Length ? p1.CompareTo(p2) : p1.Length.CompareTo(p2.Length));
            return result;

        }
        public static List<string> GetOptListByOptList_And(List<string> andList)
        {
            // Distributes the plain factors over each OR factor. Plain factors, those without '+',
            // are joined into one product. That product is placed before each part of an OR
            // factor, and the results are ORed back together, so A with B+C becomes the OR of A*B
            // and A*C. Each OR factor is handled separately, giving one entry per OR factor.
            List<string> TrueElement = new List<string>();
            List<string> OrElement = new List<string>();
            foreach (string s in andList)
            {
                if (string.IsNullOrEmpty(s))
                    continue;

                if (!s.Contains('+'))
                    TrueElement.Add(s);
                else
                    OrElement.Add(s);
            }

            // With no OR factor, the plain factors are returned as they are, minus empty entries.
            if (OrElement.Count == 0)
                return TrueElement;

            string truStr = "";
            for (int i = 0; i < TrueElement.Count; i++)
            {
                if (i == 0)
                    truStr = TrueElement[i];
                else
                    truStr = truStr + "*" + TrueElement[i];
            }
            List<string> resultList = new List<string>();

            foreach (string s in OrElement)
            {
                List<string> subOptList = new List<string>();
                List<string> test = GetLowLevelOptionList_Or(s);
                foreach (string str in test)
                {
                    if (string.IsNullOrEmpty(str))
                        continue;
                    string finalStr = string.Copy(truStr);
                    if (!string.IsNullOrEmpty(finalStr))
                    {
                        // A part that still contains '+' is bracketed so the product applies to
                        // all of it.
                        if (str.Contains('+'))
                            finalStr = finalStr + "*(" + str + ")";
                        else
                            finalStr = finalStr + "*" + str;
                    }
                    else
                    {
                        finalStr = str;
                    }

                    finalStr = DeleteTotalBracket(finalStr);
                    if (!subOptList.Contains(finalStr))
                        subOptList.Add(finalStr);
                }

                string finalResult = GetOptStrByOptList_Or(subOptList);
                if (!resultList.Contains(finalResult))
                    resultList.Add(finalResult);
            }

            resultList.Sort((p1, p2) =>
            {
                if (p1.Length == p2.Length)
                    return p1.CompareTo(p2);
                else
                    return p1.Length.CompareTo(p2.Length);
            });

            return resultList;
        }

        public static List<string> GetReduceOptionList_And(List<string> andOptList)
        {
            // A single factor is returned unchanged, as the same list object.
            if (andOptList.Count == 1)
                return andOptList;

            List<string> SingleOptionList = new List<string>();
            List<string> multipleOptionList = new List<string>();

            foreach (string s in andOptList)
            {
                string ss = DeleteTotalBracket(s);
                if ((!ss.Contains("*")) && (!ss.Contains("+")))
                {
                    if (!SingleOptionList.Contains(ss))
                        SingleOptionList.Add(ss);
                }
                else
                {
                    if (!multipleOptionList.Contains(ss))
                        multipleOptionList.Add(ss);
                }
            }

            // Drops a single factor that already occurs inside an OR-free compound, so A with A*B
            // leaves A*B. The exception is when that first occurrence is preceded by '^' and the
            // single is not negated, as with A and ^A*B.
            for (int i = 0; i < SingleOptionList.Count; ++i)
            {
                for (int j = 0; j < multipleOptionList.Count; ++j)
                {
                    //assign
                    string opt = SingleOptionList[i];
                    string approachOpt = multipleOptionList[j];

                    if (approachOpt.Contains('+'))
                    {
                        continue;
                    }

                    if (approachOpt.Contains(opt))
                    {
                        bool canRemove = true;
                        int index = Int32.MaxValue;
                        index = approachOpt.IndexOf(opt);

                        if (index != 0)
                        {
                            if (approachOpt[index - 1] == '^' && opt[0] != '^')
                            {
                                canRemove = false;
                            }
                        }

                        if (canRemove)
                            SingleOptionList[i] = "";
                    }
                }
            }


            SingleOptionList = SingleOptionList.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();

            // An OR compound that contains a remaining single is absorbed, so A with A+B leaves A.
            // Only compounds without '*' are tested, and the same NOT check applies to the first
            // occurrence.
            for (int j = 0; j < multipleOptionList.Count; ++j)
            {
                if (multipleOptionList[j].Contains('*'))
                    continue;

                foreach (string opt in SingleOptionList)
                {
                    if (multipleOptionList[j].Contains(opt))
                    {
                        bool canRemove = true;
                        int index = Int32.MaxValue;
                        index = multipleOptionList[j].IndexOf(opt);

                        if (index != 0)
                        {
                            if (multipleOptionList[j][index - 1] == '^' && opt[0] != '^')
                            {
                                canRemove = false;
                            }
                        }

                        if (canRemove)
                            multipleOptionList[j] = "";
                    }
                }
            }

            multipleOptionList = multipleOptionList.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            List<string> result = new List<string>();
            result.AddRange(SingleOptionList);
            result.AddRange(multipleOptionList);

            result.Sort((p1, p2) =>
            {
                if (p1.Length == p2.Length)
                    return p1.CompareTo(p2);
                else
                    return p1.Length.CompareTo(p2.Length);
            });
            return result;
        }


        public static string GetOptStrByOptList_And(List<string> andList)
        {

            // Null or empty input gives an empty string, not STD.
            if (andList == null)
                return "";

            if (andList.Count == 0)
                return "";

            // Sorts the list passed in and blanks its STD entries in place, so the caller's list
            // is changed too. ERROR in any entry makes the whole result ERROR.
            andList.Sort((p1, p2) => p1.Length == p2.Length ? p1.CompareTo(p2) : p1.Length.CompareTo(p2.Length));
            for (int i = 0; i < andList.Count; ++i)
            {
                if (andList[i].Equals("STD") || andList[i].Equals("(STD)"))
                    andList[i] = "";

                if (andList[i].Equals("ERROR"))
                    return ("ERROR");
            }

            // Blank entries and duplicates are removed. If nothing remains, every factor was STD,
            // so the result is STD.
            andList = andList.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            if (andList.Count == 0)
                return ("STD");

            string result = "";
            int cnt = 0;
            foreach (string opt in andList)
            {
                cnt++;
                string optemp = string.Copy(opt);

                // Each factor is normalised and unwrapped. It is bracketed again only when it has
                // several top-level OR parts and there are other factors, so B+C with A gives
                // A*(B+C), while B+C alone stays bare.
                optemp = ChangeOptionExpressionDigitByTalrimex(optemp);
                optemp = DeleteTotalBracket(optemp);
                //이부분 단일 항일 떄는 () 필요시 추가 해 줌.
                if (andList.Count > 1)
                {
                    if (GetLowLevelOptionList_Or(optemp).Count > 1)
                    {
                        optemp = "(" + optemp + ")";
                    }
                }

                if (cnt == 1)
                    result = optemp;
                else
                    result = result + "*" + optemp;

            }
            return (result);
        }

        #endregion

        #region 1. Recursive Tree 형성

        /// <summary>
        /// 전체 논리식을 Basis로 표시하기 위해 애매한 논리식들을 Pull Tree로 형성
        /// </summary>
        /// <param name="result"></param>
        /// <param name="optData"></param>
        public static void GetOptOrTree(ref List<OptData> result, OptData optData)
        {
            // Adds the node, then expands it. Several reduced OR terms become children. A single
            // term that differs from the node becomes one child and is expanded further. A term
            // equal to the node is split into AND factors instead and expanded the same way, with
            // Or set to false. A node that neither split changes stays a leaf.
            result.Add(optData);

            List<string> orList = GetLowLevelOptionList_Or(optData.Option);
            orList = GetReduceOptionList_Or(orList);

            if (orList.Count != 1)//복수개 최종 항목이면 아래 레벨 확인할 필요 없음.
            {

                foreach (string newOpt in orList)
                {
                    OptData newOptData = new OptData();
                    newOptData.Option = newOpt;
                    // Children record the parent's Id and sit one level deeper.
                    // RunReculsiveOptTree groups nodes by these two values.
                    newOptData.ParentId = optData.Id;
                    newOptData.Level = optData.Level + 1;
                    GetOptOrTree(ref result, newOptData);
                }
            }
            else
            {
                if (orList[0] != (optData.Option))
                {
                    OptData newOptData = new OptData();
                    newOptData.Option = orList[0];
                    newOptData.ParentId = optData.Id;
                    newOptData.Level = optData.Level + 1;
                    result.Add(newOptData);
                    GetOptOrTree(ref result, newOptData);
                }
                else
                {
                    // Distribution and factor reduction run before counting the factors, so
                    // A*(B+C) turns into one child holding the OR of A*B and A*C.
                    List<string> andList = GetLowLevelOptionList_And(orList[0]);
                    andList = GetOptListByOptList_And(andList);
                    andList = GetReduceOptionList_And(andList);

                    if (andList.Count != 1)//복수개 최종 항목이면 아래 레벨 확인할 필요 없음.
                    {

                        foreach (string newOpt in andList)
                        {
                            OptData newOptData = new OptData();
                            newOptData.Option = newOpt;
                            newOptData.ParentId = optData.Id;
                            newOptData.Level = optData.Level + 1;
                            newOptData.Or = false;
                            GetOptOrTree(ref result, newOptData);
                        }
                    }
                    else
                    {
                        if (orList[0] != andList[0])
                        {
                            OptData newOptData = new OptData();
                            newOptData.Option = andList[0];
                            newOptData.ParentId = optData.Id;
                            newOptData.Level = optData.Level + 1;
                            result.Add(newOptData);
                            GetOptOrTree(ref result, newOptData);
                        }
                    }
                }

            }

        }


        #endregion

        #region 2. Lowest -> Root로 올라가면서 Data경신.
        /// <summary>
        /// Option을 Recursive하게 Reduce하는 Function
        /// </summary>
        /// <param name="opt"></param>
        /// <returns></returns>
        public static string RunReculsiveOptTree(string opt)
        {
            List<OptData> result = new List<OptData>();
            OptData optData = new OptData();
            optData.Option = opt;
            // The root's Id is start and its level is 0.
            optData.Id = "start";
            optData.Level = 0;
            GetOptOrTree(ref result, optData);

            // Sorting by option length and then text fixes the order in which siblings reach Sum.
            // Sum takes the OR-or-AND choice from the first sibling.
            result.Sort((p1, p2) => p1.Option.Length == p2.Option.Length ? p1.Option.CompareTo(p2.Option) : p1.Option.Length.CompareTo(p2.Option.Length));
            // Groups nodes first by level and then by parent Id.
            Dictionary<int, Dictionary<string, List<OptData>>> LevelMap = new Dictionary<int, Dictionary<string, List<OptData>>>();

            foreach (OptData s in result)
            {
                if (LevelMap.ContainsKey(s.Level))
                {
                    if (LevelMap[s.Level].ContainsKey(s.ParentId))
                    {
                        LevelMap[s.Level][s.ParentId].Add(s);
                    }
                    else
                    {
                        LevelMap[s.Level].Add(s.ParentId, new List<OptData>() { s });
                    }
                }
                else
                {
                    Dictionary<string, List<OptData>> stgMap = new Dictionary<string, List<OptData>>();
                    stgMap.Add(s.ParentId, new List<OptData>() { s });
                    LevelMap.Add(s.Level, stgMap);
                }

            }

            // Works from the deepest level up. Each sibling group is combined and written into its
            // parent's Option, so the parent already holds its simplified children when its own
            // level is processed. Levels run consecutively from 0 because every child is one level
            // below its parent, so LevelMap.Count - 1 is the deepest level.
            for (int i = LevelMap.Count - 1; i > -1; i--)
            {
                Dictionary<string, List<OptData>> LvMap = LevelMap[i];

                foreach (KeyValuePair<string, List<OptData>> ss in LvMap) //ss.Key == ID, ss.value == Option들
                {
                    string ParentId = ss.Key;
                    string sumOption = Sum(ss.Value);

                    // Only the first node whose Id matches is updated.
                    foreach (OptData s in result)
                    {
                        if (s.Id == ParentId)
                        {
                            s.Option = sumOption;
                            break;
                        }
                    }
                }
            }

            string rootOpt = "";
            // The level-0 node holds the combined result. If several nodes sit at level 0, the
            // last one in sorted order wins.
            foreach (OptData o in result)
            {
                if (o.Level == 0)
                    rootOpt = o.Option;
            }
            return rootOpt;
        }

        /// <summary>
        /// Option Reducer
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string OptReducer_Ics(string input)
        {
            bool bExit = false;

            // Input with no '*' or '+' is only normalised: empty input gives STD, and [A] gives
            // (A) with its brackets kept.
            string inputOptionStr = ChangeOptionExpressionDigitByTalrimex(input);
            if (!inputOptionStr.Contains('*') && !inputOptionStr.Contains('+'))
                return inputOptionStr;

            // Repeats full tree passes until a pass leaves the string unchanged. There is no pass
            // limit, so run time grows with the number of passes the expression needs.
            while (!bExit)
            {
                string temp = RunReculsiveOptTree(inputOptionStr);
                if (inputOptionStr == temp)
                    bExit = true;

                inputOptionStr = temp;
            }

            return inputOptionStr;
        }



        /// <summary>
        /// Option Reducer
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string OptReducer_Ics_timer(string input, out bool timeOver)
        {
            // Resets the shared counter and starts the shared timer, so the limit is measured from
            // this call.
            _elapseTime = 0;
            _timer.Start();
            timeOver = false;
            bool bExit = false;

            string inputOptionStr = ChangeOptionExpressionDigitByTalrimex(input);
            // Input without operators is returned right after normalising.
            if (!inputOptionStr.Contains('*') && !inputOptionStr.Contains('+'))
                return inputOptionStr;

            while (!bExit)
            {
                string temp = RunReculsiveOptTree(inputOptionStr);
                if (inputOptionStr == temp)
                    bExit = true;

                // The limit is checked only between passes, so a long pass is never interrupted.
                // The counter moves in 1000 ms steps and must exceed 5000, so the limit is reached
                // on the sixth tick, about six seconds after the start. On timeout, timeOver is
                // set and the expression from before the last pass is returned.
                if (_elapseTime > 5*1000)
                {
                    timeOver = true;
                    break;
                }

                inputOptionStr = temp;
            }

            // Stopping leaves the counter at its last value until the next timed run resets it.
            _timer.Stop();
            return inputOptionStr;
        }

        /// <summary>
        /// Combines a sibling group into one string, using OR or AND according to the first
        /// member's Or flag. Each group is created with one member, so the list is never empty.
        /// </summary>
        private static string Sum(List<OptData> optList)
        {
            string result = "";
            if (optList[0].Or)
            {
                List<string> opts = new List<string>();
                foreach (OptData opt in optList)
                {
                    opts.Add(opt.Option);
                }
                return result = GetOptStrByOptList_Or(opts);
            }
            else
            {
                List<string> opts = new List<string>();
                foreach (OptData opt in optList)
                {
                    opts.Add(opt.Option);
                }
                return result = GetOptStrByOptList_And(opts);
            }
        }


        #endregion
    }
}
