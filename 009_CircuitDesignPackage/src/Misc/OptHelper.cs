// using CircuitDesignPackage.Enum; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CircuitDesignPackage.Misc
{
    /// <summary>
    /// Simplifies and compares boolean option expressions held as strings, where '*' is AND, '+' is
    /// OR, '^' or '-' is NOT, brackets group terms, and "STD" is the all-covering value that AND
    /// drops and OR absorbs. OptReducer_Ics normalizes the text and calls RunReculsiveOptTree until
    /// a pass returns its input unchanged. Each pass has GetOptOrTree build a list of OptData nodes
    /// by splitting top-level OR terms and then AND factors. The levels are then folded from the
    /// deepest upward with Sum, which calls GetOptStrByOptList_Or or GetOptStrByOptList_And. The
    /// subset checks reduce both sides and their OR, then compare the resulting strings, so they
    /// depend on the reducer always writing equal expressions as the same text. The timed variant
    /// shares one static timer and one elapsed counter, and smaller helpers handle validation,
    /// bracket indexing and drawing highlights on a TextBox.
    /// </summary>
    public class OptHelper
    {
        #region Timer

        /// <summary>
        /// Ticks the shared elapsed counter once a second; only OptReducer_Ics_timer starts and
        /// stops it, so every timed reduction in the process uses this one instance.
        /// </summary>
        static System.Timers.Timer _timer;
        /// <summary>
        /// Milliseconds counted for the running timed reduction, advancing in whole interval steps;
        /// OptReducer_Ics_timer resets it to zero before each run and compares it against 5000.
        /// </summary>
        static double _elapseTime;

        /// <summary>
        /// Runs once before the class is first used; it creates and wires the timer but does not
        /// start it.
        /// </summary>
        static OptHelper()
        {
            _elapseTime = 0;
            _timer = new System.Timers.Timer();
            _timer.Interval = 1000;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the counter is
            // updated concurrently with the reduction loop that reads it.
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Elapsed);
        }
        static void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Because each tick adds 1000, the counter reads 5000 after five ticks, which is not
            // above 5000, so the timeout check first fires after the sixth tick, about six seconds
            // in.
            _elapseTime += _timer.Interval;
        }
        #endregion

        /// <summary>
        /// 檢查registerExp與conditionExp的Sub集合關係
        /// </summary>
        /// <param name="pivotExp">判斷基準Option</param>
        /// <param name="compExp">判斷比較Option</param>
        public static bool IsSubset(string pivotExp, string compExp, out string reducedPivotExp, out string reducedCompExp)
        {
            //Output Reduced Exp
            reducedPivotExp = string.Empty;
            // The out values are reassigned just below; these assignments only give them a value
            // on every path.
            reducedCompExp = string.Empty;

            // Both sides are reduced on their own first, so the caller gets the reduced forms even
            // when the check returns false.
            reducedPivotExp = OptReducer_Ics(pivotExp);
            reducedCompExp = OptReducer_Ics(compExp);

            // If every case of compExp is already covered by pivotExp, then pivot OR comp equals
            // pivot. For example, pivot "A+B" and comp "A" should combine back to the pivot's
            // reduced text.
            string combineExp = OptReducer_Ics(reducedPivotExp + "+" + reducedCompExp); //ICS化簡規則並不完整求解析度不佳
            // Plain string equality is used, so the result is true only when the reducer writes
            // the combined expression with exactly the same text and term order as the reduced
            // pivot.
            if (combineExp.Equals(reducedPivotExp))
                return true;
            return false;
        }

        /// <summary>
        /// Same test as the overload above, without handing back the reduced forms.
        /// </summary>
        public static bool IsSubset(string pivotExp, string compExp)
        {
            string reducedPivotExp;
            string reducedCompExp;

            reducedPivotExp = OptReducer_Ics(pivotExp);
            reducedCompExp = OptReducer_Ics(compExp);

            // Pivot OR comp must reduce to the pivot's own reduced text for comp to count as
            // contained.
            string combineExp = OptReducer_Ics(reducedPivotExp + "+" + reducedCompExp); //ICS化簡規則並不完整求解析度不佳
            if (combineExp.Equals(reducedPivotExp))
                return true;
            return false;
        }

        /// <summary>
        /// 檢查LogicDrc的Sub集合關係
        /// </summary>
        /// <param name="pivotExp">判斷基準LogicDrc</param>
        /// <param name="compExp">判斷比較LogicDrc</param>
        public static bool IsLogicDRCSubset(string pivotExp, string compExp, out bool timeOver)
        {
            // Set up front so every early return below reports a definite timeout state.
            timeOver = false;

            string reducedPivotExp;
            string reducedCompExp;

            // Each of the three reductions restarts the shared timer, so the time limit applies to
            // each step on its own and not to the whole check.
            reducedPivotExp = OptReducer_Ics_timer(pivotExp, out timeOver);
            // On timeout the method returns false without having decided the relation; callers
            // must read timeOver to tell "not a subset" from "gave up".
            if (timeOver)
                return false;

            reducedCompExp = OptReducer_Ics_timer(compExp, out timeOver);
            if (timeOver)
                return false;

            // The operands are already reduced, so this third pass mostly has to merge the two
            // sides.
            string combineExp = OptReducer_Ics_timer(reducedPivotExp + "+" + reducedCompExp, out timeOver); //ICS化簡規則並不完整求解析度不佳
            if (timeOver)
                return false;

            // The combined form is compared with the comparison side here. The result is true when
            // the pivot adds nothing to compExp, which is the opposite direction from IsSubset.
            if (combineExp.Equals(reducedCompExp))
                return true;
            return false;
        }

        #region Reducer Function

        /// <summary>
        /// EC組合定理
        /// </summary>
        public static string AssociatedLaw_OR(string expression)
        {
            // Top-level OR terms of the input, with outer brackets removed and duplicates dropped.
            List<string> optList = GetLowLevelOptionList_Or(expression);
            List<string> optListAnd = new List<string>();
            List<string> optListOther = new List<string>();

            foreach (string opt in optList)
            {
                string tmpOpt = opt;
                if (string.IsNullOrEmpty(tmpOpt))
                    continue;
                // Terms with brackets or a nested OR cannot be factored by the plain split below,
                // so they are kept aside unchanged.
                if (tmpOpt.Contains('+') || tmpOpt.Contains('(') || tmpOpt.Contains(')'))
                {
                    optListOther.Add(tmpOpt);
                }
                else
                {
                    // Only flat products such as "A*B" take part in factoring; a lone option goes
                    // with the untouched terms.
                    if (tmpOpt.Contains('*'))
                        optListAnd.Add(tmpOpt);
                    else
                        optListOther.Add(tmpOpt);
                }
            }

            //Count Opt
            Dictionary<string, int> optCntMap = new Dictionary<string, int>();
            // Counts, across all flat products, how many products each factor appears in; a factor
            // repeated inside one product is counted again.
            foreach (string opt in optListAnd)
            {
                List<string> andOptList = opt.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                foreach (string opt2 in andOptList)
                {
                    string tmpOpt = opt2;
                    if (optCntMap.ContainsKey(tmpOpt))
                        optCntMap[tmpOpt] = optCntMap[tmpOpt] + 1;
                    else
                        optCntMap.Add(tmpOpt, 1);
                }
            }
            List<string> optCntMapKeySort = optCntMap.Keys.ToList();
            // Orders the factors by descending count, then by string CompareTo, so
            // optCntMapKeySort[0] is the factor shared by the most products.
            optCntMapKeySort.Sort(delegate(string p1, string p2)
            {
                if (optCntMap[p2] != optCntMap[p1])
                    return optCntMap[p2].CompareTo(optCntMap[p1]);
                return p1.CompareTo(p2);
            });
            //Add Opt
            List<string> optListMax = new List<string>();
            // Each product that contains the top factor is turned into its quotient by blanking
            // that factor. GetOptStrByOptList_And then drops the blank and gives "STD" if nothing
            // is left. Products without the factor go back to the untouched terms.
            foreach (string opt in optListAnd)
            {
                List<string> andOptList = opt.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                bool hasMaxAndOpt = false;
                foreach (string opt2 in andOptList)
                {
                    string tmpOpt = opt2;
                    if (tmpOpt.Equals(optCntMapKeySort[0]))
                    {
                        hasMaxAndOpt = true;
                        break;
                    }
                }
                // Example: "A*B+A*C+D" makes A the top factor, gives the quotients "B" and "C",
                // and leaves "D" untouched.
                if (hasMaxAndOpt)
                {
                    for (int i = 0; i < andOptList.Count; i++)
                    {
                        if (andOptList[i].Equals(optCntMapKeySort[0]))
                        {
                            andOptList[i] = "";
                        }
                    }
                    string tmpStr = GetOptStrByOptList_And(andOptList);
                    optListMax.Add(tmpStr);
                }
                else
                {
                    optListOther.Add(opt);
                }
            }

            // The top factor comes from the products themselves, so this list is empty exactly
            // when there were no flat products.
            if (optListMax.Count == 0)
            {
                // With no flat products, bracketed terms are regrouped instead. Each term must
                // split into exactly two AND factors and is filed under the second one; any other
                // shape returns the input unchanged.
                if((optListAnd.Count == 0) || (optListOther.Count > 1))
                {
                    //Finalize Value...
                    Dictionary<string, List<string>> tmpMap = new Dictionary<string, List<string>>();
                    foreach (string opt in optListOther)
                    {
                        List<string> andOptList = GetLowLevelOptionList_And(opt);
                        if (andOptList.Count != 2)
                            return expression;
                        // The key is the second factor in the length-then-text order that
                        // GetLowLevelOptionList_And returns. For example, "X*(A+B)+Y*(A+B)" files
                        // X and Y under "A+B".
                        if (tmpMap.ContainsKey(andOptList[1]))
                            tmpMap[andOptList[1]].Add(andOptList[0]);
                        else
                            tmpMap.Add(andOptList[1], new List<string> { andOptList[0] });
                    }
                    List<string> ls_opt = new List<string>();
                    foreach (var kvp in tmpMap)
                    {
                        string key = kvp.Key;
                        string tmpOpt = GetOptStrByOptList_Or(kvp.Value.ToList());
                        ls_opt.Add(GetOptStrByOptList_And(new List<string> { tmpOpt, key }));
                    }
                    // Each group is rebuilt as (OR of first factors)*key, so the example above
                    // becomes "(A+B)*(X+Y)".
                    return GetOptStrByOptList_Or(ls_opt);
                }
                else
                {
                    return expression;
                }
            }
            else
            {
                // The OR of the quotients; GetOptStrByOptList_Or turns it into "STD" when two
                // quotients complement each other. For example, "A*B+A*^B" gives quotients B and
                // ^B, and so "STD".
                string maxAndStr = GetOptStrByOptList_Or(optListMax);

                maxAndStr = DeleteTotalBracket(maxAndStr);

                // The quotient sum may itself share factors, so it is factored again until it
                // stops changing.
                if (maxAndStr.Contains('+'))
                {
                    maxAndStr = RecusiveAssociatedLaw(maxAndStr);
                }

                // Brackets are needed only when the quotient still has several top-level OR terms.
                // For example, "B+C" gives "A*(B+C)", while a single quotient B gives "A*B".
                if (GetLowLevelOptionList_Or(maxAndStr).Count > 1)
                {
                    maxAndStr = optCntMapKeySort[0] + "*(" + maxAndStr + ")";
                }
                else
                {
                    // A quotient of "STD" means the factor alone covers those products, so
                    // "A*B+A*^B" ends up as just "A".
                    if (maxAndStr != "STD")
                        maxAndStr = optCntMapKeySort[0] + "*" + maxAndStr;
                    else
                        maxAndStr = optCntMapKeySort[0];
                }
                // The factored group is put back beside the untouched terms. For example,
                // "A*B+A*C+D" becomes "D+A*(B+C)" after the OR helper sorts its terms by length.
                List<string> tmpLst = new List<string>();
                tmpLst.AddRange(optListOther);
                tmpLst.Add(maxAndStr);

                string str = GetOptStrByOptList_Or(tmpLst);

                return str;
            }
        }

        /// <summary>
        /// Applies AssociatedLaw_OR repeatedly and returns the first result that a further pass
        /// leaves unchanged.
        /// </summary>
        public static string RecusiveAssociatedLaw(string input)
        {
            string reduceResult = input;
            string previousString = "";

            bool finishLoop = false;

            while (!finishLoop)
            {
                previousString = AssociatedLaw_OR(reduceResult);
                // Ordinal string equality decides convergence, so the loop ends only when a pass
                // reproduces its input character for character.
                if (reduceResult == previousString)
                    finishLoop = true;
                else
                    reduceResult = previousString;
            }

            return previousString;
        }

        /// <summary>
        /// 判斷兩個Option互斥
        /// </summary>
        public static bool isExclusiveOption(string opt1, string opt2)
        {
            // Empty or null options are treated as never exclusive, and this check also keeps the
            // index reads below in range.
            if (string.IsNullOrEmpty(opt1) || string.IsNullOrEmpty(opt2))
                return false;

            // Both notations for NOT are unified so that "-A" and "^A" compare alike.
            opt1 = opt1.Replace('-', '^');
            opt2 = opt2.Replace('-', '^');

            // Checks in order: an explicit "^(...)" negation of the other text; any compound
            // expression, which is otherwise not exclusive; the two fixed name pairs listed, whose
            // members complement each other; and finally a single leading NOT.
            if (opt1 == "^(" + opt2 + ")")
                return true;
            else if (opt2 == "^(" + opt1 + ")")
                return true;
            else if (opt1.Contains('*') || opt1.Contains('+'))
                return false;
            else if (opt2.Contains('*') || opt2.Contains('+'))
                return false;
            else if (opt1 == "LHD" && opt2 == "RHD")
                return true;
            else if (opt1 == "RHD" && opt2 == "LHD")
                return true;
            else if (opt1 == "TA8" && opt2 == "TD2")
                return true;
            else if (opt1 == "TD2" && opt2 == "TA8")
                return true;
            else
            {
                // A single leading NOT against the same bare name is exclusive, as in "^A" against
                // "A". When both are negated, as in "^^A" against "^A", neither branch applies and
                // the result is false.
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
                // Different names are treated as independent, so "A" against "^B" is not
                // exclusive.
                return false;
            }
        }

        /// <summary>
        /// 取得互斥的Option
        /// </summary>
        public static string GetExclusiveOption(string optionStr)
        {
            // This one pair has a fixed mapping and is returned before any generic negation is
            // built.
            if (optionStr == "LHD")
                return "RHD";
            else if (optionStr == "RHD")
                return "LHD";

            // Callers must pass a non-empty string, because the code below reads optionStr[0]
            // without a length check.
            string exclusiveOpt = "";

            // An expression whose operators all sit inside brackets is negated as a whole, so
            // "(A*B)" becomes "^(A*B)".
            if (IsTotalBracket(optionStr))
            {
                if (optionStr[0].Equals('^') || optionStr[0].Equals('-'))
                {
                    exclusiveOpt = optionStr.Remove(0, 1);
                }
                else
                {
                    exclusiveOpt = "^" + optionStr;
                }
            }
            else
            {
                // A single option toggles its leading NOT: "A" becomes "^A", while "^A" and "-A"
                // both become "A".
                if (!optionStr.Contains('*') && !optionStr.Contains('+'))
                {
                    if (optionStr[0].Equals('^') || optionStr[0].Equals('-'))
                    {
                        exclusiveOpt = optionStr.Remove(0, 1);
                    }
                    else
                    {
                        exclusiveOpt = "^" + optionStr;
                    }
                }
                else
                {
                    // A compound expression without an outer bracket is wrapped before negating,
                    // so "A*B" becomes "^(A*B)".
                    exclusiveOpt = "^(" + optionStr + ")";
                }
            }
            return exclusiveOpt;
        }

        /// <summary>
        /// 增加Option至OptionList
        /// </summary>
        public static void AddOptionInOptionList(List<string> optionList, string opt)
        {
            // An empty entry stands for the all-covering "STD".
            if (string.IsNullOrEmpty(opt))
                opt = "STD";
            opt = opt.Replace('-', '^');
            // The false flag strips outer brackets without applying De Morgan's rewrite, so
            // "^(A*B)" keeps its bracket and is caught by the check below.
            opt = DeleteTotalBracket(opt, false);

            // An expression with no OR is a plain product, so its factors can be recorded one by
            // one; any OR makes the expression be kept whole.
            if (!opt.Contains('+'))
            {
                //沒有or
                if (opt.Contains("^("))
                {
                    // A negated bracket is kept intact, because splitting it into factors would
                    // lose the negation of the group.
                    if (!optionList.Contains(opt))
                        optionList.Add(opt);
                }
                else
                {
                    // Every bracket is stripped before splitting, so "A*(B*C)" adds A, B and C as
                    // separate entries; names already in the list are skipped.
                    opt = opt.Replace("(", "");
                    opt = opt.Replace(")", "");
                    opt = opt.Replace("[", "");
                    opt = opt.Replace("]", "");
                    List<string> andList = opt.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    foreach (string andOpt in andList)
                    {
                        if (!optionList.Contains(andOpt))
                            optionList.Add(andOpt);
                    }
                }
            }
            else
            {
                //有or
                if (!optionList.Contains(opt))
                    optionList.Add(opt);
            }
        }

        /// <summary>
        /// 將字串中出現的Opt數量 -
        /// </summary>
        public static int GetOptionCount(string str)
        {
            // string.Copy throws on null, so the input must be non-null.
            string optStr = string.Copy(str).Trim();
            optStr = optStr.Replace(" ", "");
            optStr = optStr.Replace("{", "(");
            optStr = optStr.Replace("[", "(");
            optStr = optStr.Replace("}", ")");
            optStr = optStr.Replace("]", ")");
            optStr = optStr.Replace("-", "^");
            // Every bracket, operator and NOT marker acts as a separator, so only option names
            // remain; "A*^B+A" yields A, B, A.
            string[] tmpStr = optStr.Split(new char[] { '(', ')', '+', '*', '^' }, StringSplitOptions.RemoveEmptyEntries);

            List<string> optionList = new List<string>();
            foreach (string opt in tmpStr)
            {
                if (!optionList.Contains(opt))
                {
                    optionList.Add(opt);
                }
            }
            // Distinct names are counted with the NOT ignored, so "A*^B+A" counts 2 and "A+^A"
            // counts 1.
            return optionList.Count;
        }

        /// <summary>
        /// 根據字串抓取OptionList
        /// </summary>
        public static void GetOptionListByOptionStr(ref List<string> optList, string optStr)
        {
            // Tokenizes the same way as GetOptionCount, but appends the distinct names into the
            // caller's list and leaves its existing entries in place.
            string tmpOptStr = string.Copy(optStr).Trim();
            tmpOptStr = tmpOptStr.Replace(" ", "");
            tmpOptStr = tmpOptStr.Replace("{", "(");
            tmpOptStr = tmpOptStr.Replace("[", "(");
            tmpOptStr = tmpOptStr.Replace("}", ")");
            tmpOptStr = tmpOptStr.Replace("]", ")");
            tmpOptStr = tmpOptStr.Replace("-", "^");
            string[] tmpStr = tmpOptStr.Split(new char[] { '(', ')', '+', '*', '^' }, StringSplitOptions.RemoveEmptyEntries);

            // Names the list already holds are not added again, so repeated calls build a union
            // across expressions.
            foreach (string opt in tmpStr)
            {
                if (!optList.Contains(opt))
                {
                    optList.Add(opt);
                }
            }
        }

        /// <summary>
        /// 檢查是否為合法的Option表達式
        /// </summary>
        public static bool InvalidOptionExpressionCheck(string optionStr)
        {
            // Returns true for an acceptable expression and false for a broken one; only local
            // shape is checked, not whether the options exist. An empty string passes every check.
            string tmpOptStr = optionStr;

            // Round, curly and square brackets are pooled, so the counts below do not check that
            // each kind is closed by the same kind.
            List<int> left = LeftBraIndex(tmpOptStr);
            List<int> right = RightBraIndex(tmpOptStr);

            List<int> and = AndIndex(tmpOptStr);
            List<int> or = OrIndex(tmpOptStr);
            List<int> not = NotIndex(tmpOptStr);

            //check 左右括號數量一致
            if (left.Count != right.Count)
                return false;

            // Beyond equal counts, the first opening must come before the first closing and the
            // last opening before the last closing; full nesting is not verified.
            if (left.Count != 0)
            {
                if (left[left.Count - 1] > right[right.Count - 1])
                    return false;

                if (left[0] > right[0])
                    return false;
            }

            //括號左右需為 * + - ^ 符號
            foreach (int leftID in left)
            {
                // A bracket at the very start has no left neighbour to check.
                if (leftID == 0)
                    continue;

                // An opening bracket may follow only a space, an operator, a NOT or another
                // opening bracket, so "A(B)" is rejected.
                if (tmpOptStr[leftID - 1] == ' ' ||
                    tmpOptStr[leftID - 1] == '*' ||
                    tmpOptStr[leftID - 1] == '+' ||
                    tmpOptStr[leftID - 1] == '^' ||
                    tmpOptStr[leftID - 1] == '-' ||
                    tmpOptStr[leftID - 1] == '(' ||
                    tmpOptStr[leftID - 1] == '{' ||
                    tmpOptStr[leftID - 1] == '[')
                {
                    //可以接受的運算子
                }
                else
                {
                    return false;
                }
            }

            foreach (int rightID in right)
            {
                // A closing bracket at the very end has no right neighbour to check.
                if (rightID == tmpOptStr.Length - 1)
                    continue;

                // A closing bracket may be followed only by a space, an operator, a NOT or another
                // closing bracket.
                if (tmpOptStr[rightID + 1] == ' ' ||
                    tmpOptStr[rightID + 1] == '*' ||
                    tmpOptStr[rightID + 1] == '+' ||
                    tmpOptStr[rightID + 1] == '^' ||
                    tmpOptStr[rightID + 1] == '-' ||
                    tmpOptStr[rightID + 1] == ')' ||
                    tmpOptStr[rightID + 1] == '}' ||
                    tmpOptStr[rightID + 1] == ']')
                {
                    //可以接受的運算子
                }
                else
                {
                    return false;
                }
            }

            //AND符號必須被包夾
            foreach (int andID in and)
            {
                // An AND at either end, or next to another AND or OR, is rejected; "A**B" and
                // "A*+B" both fail.
                if (andID == 0 || andID == tmpOptStr.Length - 1)
                {
                    return false;
                }
                else
                {
                    // Only '*' and '+' are refused as neighbours, so a bracket or NOT next to an
                    // AND is accepted here.
                    if (tmpOptStr[andID - 1] == '*' || tmpOptStr[andID - 1] == '+')
                    {
                        return false;
                    }
                    if (tmpOptStr[andID + 1] == '*' || tmpOptStr[andID + 1] == '+')
                    {
                        return false;
                    }
                }
            }

            //OR符號必須被包夾
            foreach (int orID in or)
            {
                if (orID == 0 || orID == tmpOptStr.Length - 1)
                {
                    return false;
                }
                else
                {
                    if (tmpOptStr[orID - 1] == '*' || tmpOptStr[orID - 1] == '+')
                    {
                        return false;
                    }
                    if (tmpOptStr[orID + 1] == '*' || tmpOptStr[orID + 1] == '+')
                    {
                        return false;
                    }
                }
            }

            //NOT符號
            foreach (int notID in not)
            {
                // A NOT at index 0 skips every check, including the one on the following
                // character, so the string "^" alone passes.
                if (notID == 0)
                    continue;
                // A NOT cannot be the last character, because it must have something to negate.
                if (notID == tmpOptStr.Length - 1)
                {
                    return false;
                }
                else
                {
                    // A NOT in the middle may follow only a space, an operator or an opening
                    // bracket, so "A^B" is rejected.
                    if (tmpOptStr[notID - 1] == ' ' ||
                    tmpOptStr[notID - 1] == '*' ||
                    tmpOptStr[notID - 1] == '+' ||
                    tmpOptStr[notID - 1] == '(' ||
                    tmpOptStr[notID - 1] == '{' ||
                    tmpOptStr[notID - 1] == '[')
                    {
                        //可以接受的運算子
                    }
                    else
                    {
                        return false;
                    }

                    // A NOT must be followed by an operand, so "^*", "^+" and "^)" are rejected.
                    if (tmpOptStr[notID + 1] == '*' ||
                    tmpOptStr[notID + 1] == '+' ||
                    tmpOptStr[notID + 1] == ')' ||
                    tmpOptStr[notID + 1] == '}' ||
                    tmpOptStr[notID + 1] == ']')
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 刮取Bracket的Index
        /// </summary>
        public static Dictionary<int, int> GetBracketIndexMap(string optionStr)
        {
            // Matches each ')' with the most recent '(' that is still unmatched, and returns a map
            // from the opening index to the closing index. Only round brackets count. A ')' with
            // no open partner is skipped.
            // Brackets left open are simply left out of the result.
            Dictionary<int, int> lInd = new Dictionary<int, int>();
            // Holds the finished pairs keyed by opening index; lInd holds only the brackets that
            // are still open.
            Dictionary<int, int> rInd = new Dictionary<int, int>();
            List<int> opInd = new List<int>();

            int index = -1;

            foreach (char c in optionStr)
            {
                index++;
                if (c.Equals('('))
                {
                    // The value is a placeholder; only the key, the position of a bracket still
                    // waiting for its ')', is used.
                    lInd.Add(index, -999);
                }
                else if (c.Equals(')'))
                {
                    int ll = -1;

                    // Scans the open keys for the largest index, which is the innermost unmatched
                    // '('. For example, "(A*(B+C))" gives {3:7, 0:8}.
                    foreach (int i in lInd.Keys)
                    {
                        if (i > ll)
                            ll = i;
                    }

                    if (ll == -1)
                        continue;
                    lInd.Remove(ll);
                    // The pair moves from the open set to the result, so a later ')' can only
                    // close an outer bracket.
                    rInd.Add(ll, index);
                }
                else if (c.Equals('*') || c.Equals('+'))
                {
                    opInd.Add(index);
                }
            }
            return rInd;
        }

        /// <summary>
        /// 刮取邏輯符號的Index
        /// </summary>
        public static List<int> GetLogicalOperatorIndexList(string optionStr)
        {
            // Only AND and OR positions are collected; NOT markers and brackets are not included.
            List<int> opInd = new List<int>();
            int index = -1;
            foreach (char c in optionStr)
            {
                index++;
                if (c.Equals('*') || c.Equals('+'))
                {
                    opInd.Add(index);
                }
            }
            return opInd;
        }

        /// <summary>
        /// 檢查是否為YURA Option表示式的總括號
        /// </summary>
        /// <returns>檢查是否為MFG規格的總括號</returns>
        public static bool IsTotalBracket(string optionStr)
        {
            // A leading NOT makes the outer bracket part of a negation and not a removable
            // grouping, so "^(A+B)" is never total.
            if (optionStr[0].Equals('^') || optionStr[0].Equals('-'))
                return false;
            Dictionary<int, int> lr = GetBracketIndexMap(optionStr);
            // Without a matched round bracket there is nothing to remove. Curly and square
            // brackets are invisible here, because GetBracketIndexMap pairs only round ones.
            if (lr.Count == 0)
                return false;
            // Every AND and OR must lie strictly inside some matched pair. "(A+B)" qualifies, but
            // "(A+B)*(C+D)" does not, because its '*' is outside.
            List<int> op = GetLogicalOperatorIndexList(optionStr);

            foreach (int i in op)
            {
                bool isInBracket = false;
                foreach (KeyValuePair<int, int> pair in lr)
                {
                    // Any enclosing pair will do, not only an outermost one, and a bracketed
                    // string with no operators, such as "(A)", also counts as total.
                    if (i > pair.Key && i < pair.Value)
                    {
                        isInBracket = true;
                    }
                }
                if (!isInBracket)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Rewrites a single negated bracket with De Morgan's law when the inside is purely AND or
        /// purely OR; anything else is returned unchanged.
        /// </summary>
        public static string RemoveNotOperationBracket(string optionStr)
        {
            // Requires at least two characters, since indexes 0 and 1 are read without a length
            // check.
            if (optionStr[0] == '^' && optionStr[1] == '(')
            {
                Dictionary<int, int> lr = GetBracketIndexMap(optionStr);

                // Exactly one round pair must exist, it must open at index 1 and close at the last
                // character, so nested groups such as "^((A+B)*C)" are left alone.
                if (lr.Count == 1)
                {
                    if (lr.ContainsKey(1))
                    {
                        if (optionStr.Length - 1 == lr[1])
                        {
                            // For "^(A*B)", removing the '(' and ')' gives "^A*B", '*' becomes
                            // "+^" to give "^A+^B", and "^^" pairs cancel. So "^(A*^B)" becomes
                            // "^A+B".
                            if (optionStr.Contains('*') && !optionStr.Contains('+'))
                            {
                                optionStr = optionStr.Remove(1, 1);
                                optionStr = optionStr.Replace(")", "");
                                optionStr = optionStr.Replace("*", "+^");
                                optionStr = optionStr.Replace("^^", "");
                            }
                            else if (optionStr.Contains('+') && !optionStr.Contains('*'))
                            {
                                // The OR form mirrors it: "^(A+B)" becomes "^A*^B".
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
        /// 刪除總括號
        /// </summary>
        public static string DeleteTotalBracket(string optionStr, bool removeNotOperationBracket = true)
        {
            // Null and empty input come back as they are, which keeps the index reads in
            // IsTotalBracket from failing.
            if (string.IsNullOrEmpty(optionStr))
                return optionStr;
            string tmpOptStr = string.Copy(optionStr);
            // With the default flag, "^(A*B)" is first rewritten to "^A+^B"; AddOptionInOptionList
            // passes false to keep the negated group.
            if (removeNotOperationBracket)
                tmpOptStr = RemoveNotOperationBracket(tmpOptStr);
            // Repeats while a total bracket remains, so "((A+B))" loses both layers and becomes
            // "A+B".
            while (IsTotalBracket(tmpOptStr))
            {
                int firstIndex = 99999;
                int lastIndex = -1;
                // Takes the first '(' and the last ')' in the text, which is the outermost round
                // pair when the whole string is bracketed.
                for (int i = 0; i < tmpOptStr.Length; i++)
                {
                    if (tmpOptStr[i].Equals('('))
                    {
                        if (i < firstIndex)
                        {
                            firstIndex = i;
                        }
                    }
                    else if (tmpOptStr[i].Equals(')'))
                    {
                        if (i > lastIndex)
                        {
                            lastIndex = i;
                        }
                    }
                }
                // The later index is removed first so that firstIndex still points at the same
                // character afterwards.
                tmpOptStr = tmpOptStr.Remove(lastIndex, 1);
                tmpOptStr = tmpOptStr.Remove(firstIndex, 1);
            }
            return tmpOptStr;
        }

        private static bool IsOptNameChar(char c)
        {
            // True for characters that can be part of an option name. Callers use it to reject a
            // match of "A" that is really part of a longer name such as "AB".
            return c != '*' && c != '+' && c != '^' && c != '-' && c != '(' && c != ')' &&
                c != '[' && c != ']' && c != '{' && c != '}' && c != ' ';
        }

        public static List<int> IndexOfOpt(string opt, string expression)
        {
            List<int> indexArray = new List<int>();
            // '^' is a regular-expression anchor, so it is swapped for another single character on
            // both sides; the lengths stay equal and the returned indexes still fit the original
            // text.
            string tmpExpression = expression.Replace('^', '★');
            string tmpOpt = opt.Replace('^', '★');

            try
            {
                // The option text is used as a regex pattern, so it is meant for option names; if
                // Regex rejects the pattern, the empty catch returns an empty list. Matches do not
                // overlap.
                MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(tmpExpression, tmpOpt);

                foreach (Match m in mc)
                {
                    indexArray.Add(m.Index);
                }
            }
            catch
            {

            }

            return indexArray;
        }

        public static int CountOfNot(string expression)
        {
            // Both NOT notations are counted, so "^A*-B" gives 2.
            string tmpExpression = expression.Replace("-", "^");
            int count = 0;
            foreach (char c in tmpExpression)
            {
                if (c == '^')
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Paints a translucent yellow box over every character of each occurrence of opt; the
        /// paint is not kept and vanishes on the control's next repaint.
        /// </summary>
        public static void TextBoxHightText(TextBox tb, string opt)
        {
            // Occurrences are found through the regex helper above, so a NOT written with '^' is
            // matched literally.
            List<int> idArray = IndexOfOpt(opt, tb.Text);
            Graphics g = tb.CreateGraphics();

            foreach (int pivotID in idArray)
            {
                for (int i = 0; i < opt.Length; i++)
                {
                    // Each character's width is taken from the distance to the next character's
                    // position.
                    Point p = tb.GetPositionFromCharIndex(pivotID + i);
                    Point p2 = tb.GetPositionFromCharIndex(pivotID + i + 1);
                    int width = p2.X - p.X;

                    SolidBrush br = new SolidBrush(Color.FromArgb(150, Color.Yellow));
                    // The box height is a fixed 15 pixels and does not follow the control's font.
                    g.FillRectangle(br, p.X, p.Y, width, 15);
                }
            }
        }

        /// <summary>
        /// Reacts to the caret. Next to a bracket, it marks the bracket and its partner in red and
        /// returns "". Otherwise it highlights every occurrence of the option name under the caret
        /// and returns that name.
        /// </summary>
        public static string TextBoxHightBracket(TextBox tb)
        {
            // Repainting first clears the highlights drawn by the previous call, since they live
            // only on the screen.
            tb.Refresh();
            if (string.IsNullOrEmpty(tb.Text))
                return "";
            int selectIndex = tb.SelectionStart;
            int selectLength = tb.SelectionLength;
            // A character that does not appear in expressions marks "no character on this side".
            char nextChar = '♥';
            // The following character is read only when selectIndex < Length - 1, so at least one
            // more character must come after the caret position.
            if (tb.Text.Length - 1 > selectIndex)
                nextChar = tb.Text[selectIndex];
            char beforeChar = '♥';
            if (selectIndex > 0)
                beforeChar = tb.Text[selectIndex - 1];
            // Only round brackets are paired here, so curly and square brackets never get the red
            // marks.
            Dictionary<int, int> brac = GetBracketIndexMap(tb.Text);

            List<int> textIndex = new List<int>();
            // With the caret just before a '(', the pair opening at that index is found.
            if (nextChar == '(')
            {
                foreach (KeyValuePair<int, int> pair in brac)
                {
                    if (pair.Key == selectIndex)
                    {
                        textIndex.Add(pair.Key);
                        textIndex.Add(pair.Value);
                        break;
                    }
                }
            }
            // With the caret just after a ')', the pair closing at the previous index is found;
            // both matches can apply at once.
            if (beforeChar == ')')
            {
                foreach (KeyValuePair<int, int> pair in brac)
                {
                    if (pair.Value == selectIndex - 1)
                    {
                        textIndex.Add(pair.Key);
                        textIndex.Add(pair.Value);
                        break;
                    }
                }
            }

            if (textIndex.Count == 0)
            {
                //後面不是左括號 也不是右括號
                int cursor = selectIndex;
                // Walks left from the caret until a bracket, operator or NOT; if it reaches the
                // start without one, the name begins at index 0.
                bool findStart = false;
                while (!findStart)
                {
                    if (cursor <= 0)
                        break;
                    cursor--;
                    char tmpChar = tb.Text[cursor];
                    if (tmpChar.Equals('[') ||
                        tmpChar.Equals('{') ||
                        tmpChar.Equals('(') ||
                        tmpChar.Equals('*') ||
                        tmpChar.Equals('+') ||
                        tmpChar.Equals('^') ||
                        tmpChar.Equals('-'))
                    {
                        findStart = true;
                    }
                }
                // Walks right until a closing bracket or operator. A NOT is not a stop here,
                // unlike in the left scan.
                int cursor2 = selectIndex;
                bool findEnd = false;
                while (!findEnd)
                {
                    if (cursor2 >= tb.Text.Length)
                        break;
                    char tmpChar = tb.Text[cursor2];
                    if (tmpChar.Equals(']') ||
                        tmpChar.Equals('}') ||
                        tmpChar.Equals(')') ||
                        tmpChar.Equals('*') ||
                        tmpChar.Equals('+'))
                    {
                        findEnd = true;
                    }
                    cursor2++;
                }
                // The right scan moves one step past the delimiter it stops on, so the end is
                // taken one step back in that case.
                int startIndex = findStart ? cursor + 1 : cursor;
                int endIndex = findEnd ? cursor2 - 1 : cursor2;
                // Example: in "A*BC+D" with the caret at 3, the left scan stops on '*' at 1 and
                // the right scan on '+' at 4, giving "BC".
                string startOpt = tb.Text.Substring(startIndex, endIndex - startIndex);
                // Every occurrence of the name is painted, not only the one under the caret.
                TextBoxHightText(tb, startOpt);

                return startOpt;
            }
            else
            {
                // Each bracket position gets a 5-pixel-wide red bar at the top-left of its
                // character.
                Graphics g = tb.CreateGraphics();

                foreach (int pivotID in textIndex)
                {
                    Point p = tb.GetPositionFromCharIndex(pivotID);
                    SolidBrush br = new SolidBrush(Color.FromArgb(150, Color.Red));
                    g.FillRectangle(br, p.X, p.Y, 5, 15);
                }
                return "";
            }
        }

        public static List<int> LeftBraIndex(string text)
        {
            // Every kind of opening bracket is collected, unlike GetBracketIndexMap, which uses
            // round ones only.
            List<int> lIndex = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '(' || text[i] == '{' || text[i] == '[')
                    lIndex.Add(i);
            }
            return lIndex;
        }

        public static List<int> RightBraIndex(string text)
        {
            List<int> rIndex = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == ')' || text[i] == '}' || text[i] == ']')
                    rIndex.Add(i);
            }
            return rIndex;
        }

        public static List<int> AndIndex(string text)
        {
            List<int> andIndex = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '*')
                    andIndex.Add(i);
            }
            return andIndex;
        }

        public static List<int> OrIndex(string text)
        {
            List<int> orIndex = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '+')
                    orIndex.Add(i);
            }
            return orIndex;
        }

        public static List<int> NotIndex(string text)
        {
            List<int> notIndex = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                // Both NOT notations count, matching CountOfNot.
                if (text[i] == '^' || text[i] == '-')
                    notIndex.Add(i);
            }
            return notIndex;
        }

        /// <summary>
        /// 將Yura格式化為MFG規格
        /// </summary>
        public static string ChangeOptionExpressionDigitByTalrimex(string optionStr)
        {
            // An empty or null expression means the all-covering "STD".
            if (string.IsNullOrEmpty(optionStr))
                return "STD";
            else
            {
                string tmpOptionStr = string.Copy(optionStr);
                // Brings input into the one form the reducers expect: no spaces, '^' for NOT and
                // round brackets only. For example, "-A*[B+C]" becomes "^A*(B+C)".
                tmpOptionStr = tmpOptionStr.Replace(" ", "");
                tmpOptionStr = tmpOptionStr.Replace("-", "^");
                tmpOptionStr = tmpOptionStr.Replace("{", "(");
                tmpOptionStr = tmpOptionStr.Replace("}", ")");
                tmpOptionStr = tmpOptionStr.Replace("[", "(");
                tmpOptionStr = tmpOptionStr.Replace("]", ")");
                return tmpOptionStr;
            }
        }

        /// <summary>
        /// 將MFG表示式轉成Yura規格
        /// </summary>
        public static string ChangeOptionExpressionDigitByMFG(string optionStr)
        {
            // string.Copy throws on null, so unlike the opposite conversion this one needs a
            // non-null input.
            string tmpOptionStr = string.Copy(optionStr);
            tmpOptionStr = tmpOptionStr.Replace(" ", "");

            // NOT is written as '-' and square brackets are deleted outright; round and curly
            // brackets are left as they are, so "^A*(B)" becomes "-A*(B)".
            tmpOptionStr = tmpOptionStr.Replace("^", "-");
            tmpOptionStr = tmpOptionStr.Replace("[", "");
            tmpOptionStr = tmpOptionStr.Replace("]", "");
            return tmpOptionStr;
        }
        #endregion

        /// <summary>
        /// 拆解Option表示式中的OR符號
        /// </summary>
        public static List<string> GetLowLevelOptionList_Or(string opt)
        {
            // An outer bracket is stripped first, and with the default flag a negated bracket is
            // rewritten, so "^(A*B)" splits into "^A" and "^B".
            string optStr = DeleteTotalBracket(opt);

            List<int> left = LeftBraIndex(optStr);
            List<int> right = RightBraIndex(optStr);

            List<int> and = AndIndex(optStr);
            List<int> or = OrIndex(optStr);
            List<int> not = NotIndex(optStr);

            // A '+' is at top level when the number of brackets opened before it equals the number
            // closed before it. In "A+(B+C)*D" only the first '+' qualifies.
            for (int i = 0; i < or.Count; i++)
            {
                int orNumLeft = 0;
                int orNumRight = 0;
                foreach (int a in left)
                {
                    if (a < or[i])
                        orNumLeft++;
                }
                foreach (int b in right)
                {
                    if (b < or[i])
                        orNumRight++;
                }

                // The OR is swapped for a marker character of the same length, so the positions in
                // the or list still fit the text for the following iterations.
                if (orNumLeft == orNumRight)
                    optStr = optStr.Remove(or[i], 1).Insert(or[i], "♥");
            }

            // An empty input gives an empty list, and each piece loses its own outer bracket.
            // "A+(B+C)*D+A" gives "A" and "(B+C)*D", with the duplicate A dropped.
            List<string> strList = optStr.Split(new char[] { '♥' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            List<string> final = new List<string>();
            foreach (string s in strList)
            {
                string tmpStr = DeleteTotalBracket(string.Copy(s));
                if (!final.Contains(tmpStr))
                {
                    final.Add(tmpStr);
                }
            }
            // Sorted only by length, and List.Sort is not stable, so equal-length terms come back
            // in no guaranteed order.
            final.Sort(delegate(string p1, string p2)
            {
                return p1.Length.CompareTo(p2.Length);
            });
            return final;
        }

        /// <summary>
        /// Simplifies the terms of one OR. It detects a set of terms that covers everything,
        /// applies absorption between lone options and products, and then merges pairs of products.
        /// </summary>
        public static List<string> GetReduceOptionList_Or(List<string> orOptList)
        {
            // Lone options go in singleOpts; anything containing '*' or '+' goes in andOpts.
            // Duplicates are dropped in both lists.
            List<string> singleOpts = new List<string>();
            List<string> andOpts = new List<string>();

            foreach (string s in orOptList)
            {
                string tmpStr = DeleteTotalBracket(s);
                if (!tmpStr.Contains('*') && !tmpStr.Contains('+'))
                {
                    if (!singleOpts.Contains(tmpStr))
                        singleOpts.Add(tmpStr);
                }
                else
                {
                    if (!andOpts.Contains(tmpStr))
                        andOpts.Add(tmpStr);
                }
            }

            // If some flat product has every factor's complement present as a lone term, the OR
            // covers every case. For example, "^A + ^B + A*B" returns just "STD".
            if (andOpts.Count != 0 && singleOpts.Count != 0)
            {
                //檢查不包含Or的opts是否存在於And之中
                foreach (string andOpt in andOpts)
                {
                    // Only flat products are tested; a product that holds a nested OR is skipped.
                    if (!andOpt.Contains('+') && andOpt.Contains('*'))
                    {
                        List<string> andList = andOpt.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        bool isTotal = true;
                        foreach (string a in andList)
                        {
                            string s = GetExclusiveOption(a);
                            if (!singleOpts.Contains(s))
                            {
                                isTotal = false;
                                break;
                            }
                        }
                        if (isTotal)
                        {
                            return new List<string> { "STD" };
                        }
                    }
                }
            }

            // Each product is checked against each lone option to apply A + A*X = A, or A + ^A*X =
            // A + X.
            for (int i = 0; i < andOpts.Count; i++)
            {
                foreach (string s2 in singleOpts)
                {
                    if (andOpts[i].Contains(s2))
                    {
                        int matchCounter = 0;
                        while (true)
                        {
                            // Matches are searched again on every pass, because the product text
                            // can shrink inside this loop.
                            List<int> matchIndexList = IndexOfOpt(s2, andOpts[i]);
                            if (matchIndexList.Count == 0)
                                break;
                            if (matchCounter >= matchIndexList.Count)
                                break;

                            bool removeOpt = true;
                            int leftIndex = int.MaxValue;
                            int rightIndex = int.MaxValue;
                            leftIndex = matchIndexList[matchCounter];
                            rightIndex = leftIndex + s2.Length;

                            // A match that sits inside a longer name, such as "A" in "AB*C", is
                            // stepped over.
                            if ((leftIndex > 0 && IsOptNameChar(andOpts[i][leftIndex - 1])) ||
                                (rightIndex < andOpts[i].Length && IsOptNameChar(andOpts[i][rightIndex])))
                            {
                                matchCounter++;
                                continue;
                            }

                            // A match beside a '+' belongs to a nested OR, so removing the whole
                            // product would be wrong there.
                            if (leftIndex != 0)
                            {
                                char left = andOpts[i][leftIndex - 1];
                                char right = '■';
                                if (rightIndex <= andOpts[i].Length - 1)
                                    right = andOpts[i][rightIndex];
                                if (left == '+' || right == '+')
                                {
                                    removeOpt = false;
                                    matchCounter++;
                                    continue;
                                }
                                // The product has "^A" where the lone term is "A", so A + ^A*B = A
                                // + B: the "^A" and its separator are cut out of the product.
                                if (left == '^' && s2[0] != '^')
                                {
                                    removeOpt = false;
                                    matchCounter++;
                                    // The cut is made only when the product has at most one NOT,
                                    // so a product with several negations is left untouched.
                                    if (CountOfNot(andOpts[i]) > 1)
                                        continue;
                                    // Example: "^A*B" has "^A" removed, leaving "*B", and the
                                    // leading '*' is trimmed below, giving "B".
                                    andOpts[i] = andOpts[i].Remove(leftIndex - 1, s2.Length + 1).Replace("**", "*").Replace("(*", "(");
                                    if (andOpts[i].Length == 0)
                                        break;
                                    if (andOpts[i][0] == '*')
                                        andOpts[i] = andOpts[i].Remove(0, 1);
                                    if (andOpts[i][andOpts[i].Length - 1] == '*')
                                        andOpts[i] = andOpts[i].Remove(andOpts[i].Length - 1, 1);
                                    continue;
                                }
                            }
                            // This looks only at a '+' to the right that is not the last
                            // character; other right-hand neighbours allow absorption.
                            if (rightIndex < andOpts[i].Length - 1)
                            {
                                char right = andOpts[i][rightIndex];
                                if (right == '+')
                                {
                                    removeOpt = false;
                                    matchCounter++;
                                    continue;
                                }
                            }
                            // The lone option appears as a plain AND factor, so the product is
                            // absorbed: "A + A*B" keeps only "A".
                            if (removeOpt)
                            {
                                andOpts[i] = "";
                                break;
                            }
                        }
                    }
                    else
                    {                        
                        //detect -OPT
                        if (s2.Contains('^'))
                        {
                            //包含And
                            if (!andOpts[i].Contains('+'))
                            {
                                // Reached when the product does not contain the negated lone term
                                // at all. Here ^A + A*B = ^A + B, so the first "A" is cut out of
                                // the product and the leftover separators are tidied.
                                if (andOpts[i].Contains(s2.Replace("^", "")))
                                {
                                    int leftIndex = andOpts[i].IndexOf(s2.Replace("^", ""));
                                    andOpts[i] = andOpts[i].Remove(leftIndex, s2.Replace("^", "").Length);
                                    andOpts[i] = andOpts[i].Replace("**", "*").Replace("(*", "(");
                                    if (andOpts[i].Length == 0)
                                        continue;
                                    if (andOpts[i][0] == '*')
                                        andOpts[i] = andOpts[i].Remove(0, 1);
                                    if (andOpts[i][andOpts[i].Length - 1] == '*')
                                        andOpts[i] = andOpts[i].Remove(andOpts[i].Length - 1, 1);
                                }
                            }
                        }
                    }
                }
            }
            // Products absorbed above were set to ""; they are dropped here together with
            // duplicates.
            andOpts = andOpts.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();

            //和And項目比對化簡
            for (int i = 0; i < andOpts.Count; i++)
            {
                for (int j = 0; j < andOpts.Count; j++)
                {
                    if (i == j)
                        continue;
                    if (string.IsNullOrEmpty(andOpts[i]) || string.IsNullOrEmpty(andOpts[j]))
                        continue;
                    if (andOpts[i].Contains('+') || andOpts[j].Contains('+'))
                        continue;

                    // Round brackets are stripped from each factor so that "(A)" and "A" compare
                    // as equal.
                    List<string> leftOpts = andOpts[i].Split(new char[] { '*' }).ToList();
                    List<string> rightOpts = andOpts[j].Split(new char[] { '*' }).ToList();
                    for (int k = 0; k < leftOpts.Count; k++)
                    {
                        leftOpts[k] = leftOpts[k].Replace("(", "");
                        leftOpts[k] = leftOpts[k].Replace(")", "");
                    }
                    for (int k = 0; k < rightOpts.Count; k++)
                    {
                        rightOpts[k] = rightOpts[k].Replace("(", "");
                        rightOpts[k] = rightOpts[k].Replace(")", "");
                    }
                    int leftCount = leftOpts.Count;
                    int rightCount = rightOpts.Count;
                    // Factors are sorted by name with the NOT ignored, so A and ^A land in the
                    // same position in both lists.
                    leftOpts.Sort(delegate(string p1, string p2)
                    {
                        string tmp1 = string.Copy(p1).Replace("^", "");
                        string tmp2 = string.Copy(p2).Replace("^", "");
                        return tmp1.CompareTo(tmp2);
                    });
                    rightOpts.Sort(delegate(string p1, string p2)
                    {
                        string tmp1 = string.Copy(p1).Replace("^", "");
                        string tmp2 = string.Copy(p2).Replace("^", "");
                        return tmp1.CompareTo(tmp2);
                    });

                    // Two-factor products: if both factors match, the second product is dropped.
                    // If one matches and the other is complemented, they merge, so "A*B" and
                    // "A*^B" become "A".
                    if (leftCount == 2 && rightCount == 2)
                    {
                        if (leftOpts[0] == rightOpts[0])
                        {
                            if (leftOpts[1] == rightOpts[1])
                            {
                                andOpts[j] = "";
                            }
                            else if (leftOpts[1] == "^" + rightOpts[1] || "^" + leftOpts[1] == rightOpts[1])
                            {
                                andOpts[i] = leftOpts[0];
                                andOpts[j] = "";
                            }
                        }
                        else if (leftOpts[0] == rightOpts[1])
                        {
                            if (leftOpts[1] == rightOpts[0])
                            {
                                andOpts[j] = "";
                            }
                            else if (leftOpts[1] == "^" + rightOpts[0] || "^" + leftOpts[1] == rightOpts[0])
                            {
                                andOpts[i] = leftOpts[0];
                                andOpts[j] = "";
                            }
                        }
                        else if (leftOpts[1] == rightOpts[0])
                        {
                            if (leftOpts[0] == rightOpts[1])
                            {
                                andOpts[j] = "";
                            }
                            else if (leftOpts[0] == "^" + rightOpts[1] || "^" + leftOpts[0] == rightOpts[1])
                            {
                                andOpts[i] = leftOpts[1];
                                andOpts[j] = "";
                            }
                        }
                        else if (leftOpts[1] == rightOpts[1])
                        {
                            if (leftOpts[0] == rightOpts[0])
                            {
                                andOpts[j] = "";
                            }
                            else if (leftOpts[0] == "^" + rightOpts[0] || "^" + leftOpts[0] == rightOpts[0])
                            {
                                andOpts[i] = leftOpts[1];
                                andOpts[j] = "";
                            }
                        }
                    }

                    // Products of equal length with one complementary position and every other
                    // position equal merge into the shared factors. For example, "A*B*C" and
                    // "A*^B*C" give "A*C".
                    if (leftCount == rightCount)
                    {
                        List<string> sameOpts = new List<string>();
                        List<string> exclusiveOpts = new List<string>();
                        List<string> otherOpts = new List<string>();
                        for (int k = 0; k < leftCount; k++)
                        {
                            if (leftOpts[k] == rightOpts[k])
                            {
                                sameOpts.Add(leftOpts[k]);
                            }
                            else
                            {
                                if (isExclusiveOption(leftOpts[k], rightOpts[k]))
                                {
                                    exclusiveOpts.Add(leftOpts[k]);
                                    exclusiveOpts.Add(rightOpts[k]);
                                }
                                else
                                {
                                    otherOpts.Add(leftOpts[k]);
                                    otherOpts.Add(rightOpts[k]);
                                }
                            }
                        }
                        // The pair must contain exactly one complement pair and no other mismatch;
                        // any other difference leaves both products alone.
                        if (sameOpts.Count != 0 && exclusiveOpts.Count == 2 && otherOpts.Count == 0)
                        {
                            andOpts[i] = GetOptStrByOptList_And(sameOpts);
                            andOpts[j] = "";
                        }
                    }
                    else if (leftCount < rightCount)
                    {
                        bool isContained = true;
                        bool isAllExclusive = true;
                        List<string> exclusiveOpts = new List<string>();
                        foreach (string leftOpt in leftOpts)
                        {
                            bool found = false;
                            foreach (string rightOpt in rightOpts)
                            {
                                if (rightOpt == leftOpt)
                                {
                                    found = true;
                                    break;
                                }
                                if (isExclusiveOption(leftOpt, rightOpt))
                                {
                                    exclusiveOpts.Add(rightOpt);
                                    isContained = false;
                                }
                                else
                                {
                                    isAllExclusive = false;
                                }
                            }
                            if (!found)
                            {
                                isContained = false;
                                break;
                            }
                        }
                        // Once every shorter factor is found, the longer product is dropped as
                        // redundant.
                        if (isContained)
                        {
                            andOpts[j] = "";
                        }
                        else
                        {
                            // Otherwise the complementary factors are removed from the longer
                            // product, but only when every mismatched comparison was a complement
                            // and exactly two were collected.
                            if (isAllExclusive && exclusiveOpts.Count == 2)
                            {
                                rightOpts = rightOpts.Except(exclusiveOpts).ToList();
                                andOpts[j] = GetOptStrByOptList_And(rightOpts);
                            }
                        }
                    }
                }
            }
            andOpts = andOpts.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();

            // Lone options come first, then the surviving products.
            List<string> optList = new List<string>();
            optList.AddRange(singleOpts);
            optList.AddRange(andOpts);

            return optList;
        }

        /// <summary>
        /// 將Option表示式中的Or符號加總
        /// 輸入gate的Option List
        /// 輸出可以代表的Opt List
        /// 舉例LHD + RHD等於STD
        /// </summary>
        public static string GetOptStrByOptList_Or(List<string> optList)
        {
            // "STD" absorbs any other OR term.
            if (optList.Contains("STD"))
                return "STD";
            // Any two complementary terms cover all cases, so [A, ^A] or [A*B, ^(A*B)] give "STD".
            for (int opt1 = 0; opt1 < optList.Count; opt1++)
            {
                for (int opt2 = 0; opt2 < optList.Count; opt2++)
                {
                    if (opt1 == opt2)
                        continue;
                    else if (isExclusiveOption(optList[opt1], optList[opt2]))
                        return "STD";
                }
            }
            // Each item is flattened to its own top-level OR terms, so nested sums merge into one
            // list without duplicates.
            List<string> beforeList = new List<string>();
            foreach (string s in optList)
            {
                List<string> optStrList = GetLowLevelOptionList_Or(s);
                foreach (string s2 in optStrList)
                {
                    if (!beforeList.Contains(s2))
                        beforeList.Add(s2);
                }
            }
            // Sorting by length and then by text gives a fixed term order, which the string
            // comparisons in the subset checks and the fixed-point loops depend on.
            beforeList.Sort(delegate(string p1, string p2)
            {
                if (p1.Length != p2.Length)
                    return p1.Length.CompareTo(p2.Length);
                return p1.CompareTo(p2);
            });

            // The loop reads beforeList[0] without a check, so the list passed in must not be
            // empty.
            string sumOfOpt = beforeList[0];
            for (int i = 0; i < beforeList.Count - 1; i++)
            {
                if (string.IsNullOrEmpty(beforeList[i + 1]))
                    continue;
                // A product term is bracketed when its factors, after distribution and reduction,
                // still number more than one; the first term never gets a bracket.
                if (beforeList[i + 1].Contains('*'))
                {
                    List<string> andOpts = GetLowLevelOptionList_And(beforeList[i + 1]);
                    andOpts = GetOptListByOptList_And(andOpts);
                    andOpts = GetReduceOptionList_And(andOpts);
                    if (andOpts.Count > 1)
                        beforeList[i + 1] = "(" + beforeList[i + 1] + ")";
                }
                sumOfOpt = sumOfOpt + "+" + beforeList[i + 1];
            }
            // Drops a bracket that now wraps everything and, with the default flag, applies De
            // Morgan's rewrite to a lone negated group.
            sumOfOpt = DeleteTotalBracket(sumOfOpt);
            return sumOfOpt;
        }




        /// <summary>
        /// 拆解Option表示式中的AND符號
        /// </summary>
        public static List<string> GetLowLevelOptionList_And(string opt)
        {
            // Meant for one OR term: a top-level '+' is not a split point, so "A+B*C" would split
            // into "A+B" and "C".
            string optStr = DeleteTotalBracket(opt);

            List<int> left = LeftBraIndex(optStr);
            List<int> right = RightBraIndex(optStr);

            List<int> and = AndIndex(optStr);
            List<int> not = NotIndex(optStr);

            // Same depth test as the OR split. An AND counts only where the brackets opened and
            // closed before it are equal, so "A*(B*C)" splits only at its first '*'.
            for (int i = 0; i < and.Count; i++)
            {
                int andNumLeft = 0;
                int andNumRight = 0;
                foreach (int a in left)
                {
                    if (a < and[i])
                        andNumLeft++;
                }
                foreach (int b in right)
                {
                    if (b < and[i])
                        andNumRight++;
                }

                if (andNumLeft == andNumRight)
                    optStr = optStr.Remove(and[i], 1).Insert(and[i], "♣");
            }

            List<string> strList = optStr.Split(new char[] { '♣' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            List<string> final = new List<string>();
            foreach (string s in strList)
            {
                string tmpString = DeleteTotalBracket(string.Copy(s));
                if (!final.Contains(tmpString))
                {
                    final.Add(tmpString);
                }
            }


            // Sorted by length and then text; "A*(B+C)" gives "A" and "B+C".
            List<string> finalResult = final;
            finalResult.Sort(delegate(string p1, string p2)
            {
                if (p1.Length != p2.Length)
                    return p1.Length.CompareTo(p2.Length);
                return p1.CompareTo(p2);
            });
            return finalResult;
        }

        /// <summary>
        /// 從AndString取得完全分配的Or表示式
        /// </summary>
        public static List<string> GetOptListByOptList_And(List<string> andList)
        {
            // Distributes the lone factors over each OR factor. Empty entries are skipped, and
            // factors are sorted by whether they contain '+'.
            List<string> optSingle = new List<string>();
            List<string> optOr = new List<string>();
            foreach (string str in andList)
            {
                string opt = str;
                if (string.IsNullOrEmpty(opt))
                    continue;
                else if (!opt.Contains('+'))
                    optSingle.Add(opt);
                else
                    optOr.Add(opt);
            }

            // Without an OR factor there is nothing to distribute, and the lone factors are
            // returned as they are.
            if (optOr.Count == 0)
            {
                return optSingle;
            }
            else
            {
                // The lone factors become one product prefix. For [A, B+C] the prefix is "A".
                string optAndStr = "";
                for (int i = 0; i < optSingle.Count; i++)
                {
                    if (i == 0)
                        optAndStr = optSingle[i];
                    else
                        optAndStr = optAndStr + "*" + optSingle[i];
                }
                List<string> optFinal = new List<string>();
                // Each OR factor is expanded on its own against the prefix, not against the other
                // OR factors, so [A+B, C+D] comes back as two entries.
                foreach (string s in optOr)
                {
                    string opt = s;
                    List<string> optOrSingle = new List<string>();
                    List<string> optOrList = GetLowLevelOptionList_Or(opt);
                    for (int i = 0; i < optOrList.Count; i++)
                    {
                        if (string.IsNullOrEmpty(optOrList[i]))
                            continue;
                        string tmpStr = string.Copy(optAndStr);
                        if (!string.IsNullOrEmpty(tmpStr))
                        {
                            // A term still holding a nested OR is bracketed before it is joined.
                            // For [A, B+C] the terms are "A*B" and "A*C".
                            if (optOrList[i].Contains('+'))
                                tmpStr = tmpStr + "*(" + optOrList[i] + ")";
                            else
                                tmpStr = tmpStr + "*" + optOrList[i];
                        }
                        else
                        {
                            tmpStr = optOrList[i];
                        }
                        tmpStr = DeleteTotalBracket(tmpStr);

                        if (!optOrSingle.Contains(tmpStr))
                            optOrSingle.Add(tmpStr);
                    }
                    // The expanded terms are summed again through the OR helper, which may itself
                    // reduce them.
                    string orString = GetOptStrByOptList_Or(optOrSingle);
                    if (!optFinal.Contains(orString))
                        optFinal.Add(orString);
                }
                optFinal.Sort(delegate(string p1, string p2)
                {
                    if (p1.Length != p2.Length)
                        return p1.Length.CompareTo(p2.Length);
                    return p1.CompareTo(p2);
                });
                return optFinal;
            }
        }

        /// <summary>
        /// 將Option表示式中的And符號檢查 針對Exclusive選項檢查
        /// </summary>
        public static List<string> GetReduceOptionList_And(List<string> andOptList)
        {
            // A one-element list is returned as the same list instance, with nothing to compare
            // against.
            if (andOptList.Count == 1)
                return andOptList;
            //and的字串化簡
            List<string> singleOpts = new List<string>();
            List<string> andOpts = new List<string>();

            foreach (string s in andOptList)
            {
                string tmpStr = DeleteTotalBracket(s);
                if (!tmpStr.Contains('*') && !tmpStr.Contains('+'))
                {
                    if (!singleOpts.Contains(tmpStr))
                        singleOpts.Add(tmpStr);
                }
                else
                {
                    if (!andOpts.Contains(tmpStr))
                        andOpts.Add(tmpStr);
                }
            }
            // Within an AND, a lone factor already present in a flat product is redundant (A * A*B
            // = A*B), so the lone factor is blanked.
            for (int i = 0; i < singleOpts.Count; i++)
            {
                for (int i2 = 0; i2 < andOpts.Count; i2++)
                {
                    string left = singleOpts[i];
                    string right = andOpts[i2];

                    // Products holding an OR are skipped; the second loop below handles OR
                    // entries.
                    if (right.Contains('+'))
                        continue;
                    if (right.Contains(left))
                    {
                        bool removeOpt = true;
                        int leftIndex = int.MaxValue;
                        leftIndex = right.IndexOf(left);
                        // Steps over occurrences that are part of a longer name until a standalone
                        // match or no match is left.
                        while (leftIndex >= 0 && leftIndex < right.Length &&
                            ((leftIndex > 0 && IsOptNameChar(right[leftIndex - 1])) ||
                            (leftIndex + left.Length < right.Length && IsOptNameChar(right[leftIndex + left.Length]))))
                            leftIndex = right.IndexOf(left, leftIndex + 1);
                        if (leftIndex < 0)
                            continue;
                        // A match preceded by '^' is the complement, not the same factor, so A
                        // next to ^A*B is kept.
                        if (leftIndex != 0)
                        {
                            char leftStr = right[leftIndex - 1];
                            if (leftStr == '^' && left[0] != '^')
                            {
                                removeOpt = false;
                            }
                        }
                        if (removeOpt) singleOpts[i] = "";
                    }
                }
            }
            singleOpts = singleOpts.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            // Entries without '*' here are OR expressions. If a lone factor appears in one,
            // A*(A+B) = A, so the OR entry is dropped. Only the first occurrence is checked.
            for (int i2 = 0; i2 < andOpts.Count; i2++)
            {
                if (andOpts[i2].Contains('*'))
                    continue;
                foreach (string s2 in singleOpts)
                {
                    // Example: [A, A+B] reduces to [A].
                    if (andOpts[i2].Contains(s2))
                    {
                        bool removeOpt = true;
                        int leftIndex = int.MaxValue;
                        int rightIndex = int.MaxValue;
                        leftIndex = andOpts[i2].IndexOf(s2);
                        rightIndex = leftIndex + s2.Length;

                        if (leftIndex != 0)
                        {
                            char leftStr = andOpts[i2][leftIndex - 1];
                            if (leftStr == '^' && s2[0] != '^')
                            {
                                removeOpt = false;
                            }
                        }
                        if (removeOpt) andOpts[i2] = "";
                    }
                }
            }
            andOpts = andOpts.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            // Lone factors and remaining entries are merged and sorted by length and then text, so
            // equal inputs give the same order.
            List<string> optList = new List<string>();
            optList.AddRange(singleOpts);
            optList.AddRange(andOpts);
            optList.Sort(delegate(string p1, string p2)
            {
                if (p1.Length != p2.Length)
                    return p1.Length.CompareTo(p2.Length);
                return p1.CompareTo(p2);
            });

            return optList;
        }

        /// <summary>
        /// 將Option表示式中的And符號加總
        /// 輸入gate的Option List
        /// 輸出可以代表的Opt List
        /// 舉例RLHD * BWD = RHD * BWD
        /// </summary>
        public static string GetOptStrByOptList_And(List<string> andList)
        {
            // Null and empty lists give "", not "STD"; a list made up only of STD entries gives
            // "STD" below.
            if (andList == null)
                return "";
            if (andList.Count == 0)
                return "";

            // The caller's list is sorted in place, so callers see their list reordered.
            andList.Sort(delegate(string p1, string p2)
            {
                if (p1.Length != p2.Length)
                    return p1.Length.CompareTo(p2.Length);
                return p1.CompareTo(p2);
            });

            //檢查ANDList是否含有STD 如果有則剔除
            for (int i = 0; i < andList.Count; i++)
            {
                // "STD" is the identity of AND and is removed, while "ERROR" overrides the whole
                // product.
                if (andList[i].Equals("STD") || andList[i].Equals("(STD)"))
                    andList[i] = "";
                if (andList[i].Equals("ERROR"))
                    return "ERROR";
            }
            andList = andList.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            // Example: [STD, (STD)] leaves nothing, so the product is "STD".
            if (andList.Count == 0)
                return "STD";

            string andString = "";
            int counter = 0;
            foreach (string str in andList)
            {
                counter++;
                string tmpStr = string.Copy(str);
                tmpStr = ChangeOptionExpressionDigitByTalrimex(tmpStr);
                tmpStr = DeleteTotalBracket(tmpStr);
                // A factor with more than one top-level OR term is bracketed when there is more
                // than one factor. For example, [B+C, A, STD] gives "A*(B+C)".
                if (andList.Count > 1)
                {
                    if (GetLowLevelOptionList_Or(tmpStr).Count > 1)
                    {
                        tmpStr = "(" + tmpStr + ")";
                    }
                }
                if (counter == 1)
                    andString = tmpStr;
                else
                    andString = andString + "*" + tmpStr;
            }
            return andString;
        }

        #region Recursive
        public static void GetOptOrTree(ref List<OptData> result, OptData optData)
        {
            // Every visited node is appended to the shared result list before its children, so
            // parents come before children in the list.
            result.Add(optData);
            // The node's text is split into top-level OR terms and simplified; children point back
            // to the node through ParentId.
            List<string> orList = GetLowLevelOptionList_Or(optData.Option);
            orList = GetReduceOptionList_Or(orList);
            // Several OR terms each become a child one level deeper, and each is expanded in turn.
            if (orList.Count != 1)
            {
                foreach (string opt in orList)
                {
                    OptData subData = new OptData();
                    subData.Option = opt;
                    subData.ParentId = optData.Id;
                    subData.Level = optData.Level + 1;
                    GetOptOrTree(ref result, subData);
                }
            }
            else
            {
                // A single term that changed under reduction, for example to "STD", becomes the
                // node's only child and is expanded again.
                if (orList[0] != optData.Option)
                {
                    OptData subData = new OptData();
                    subData.Option = orList[0];
                    subData.ParentId = optData.Id;
                    subData.Level = optData.Level + 1;
                    result.Add(subData);
                    GetOptOrTree(ref result, subData);
                }
                else
                {
                    // A term the OR step left unchanged is split into AND factors, distributed and
                    // reduced.
                    List<string> andList = GetLowLevelOptionList_And(orList[0]);
                    andList = GetOptListByOptList_And(andList);
                    andList = GetReduceOptionList_And(andList);
                    if (andList.Count != 1)
                    {
                        foreach (string opt in andList)
                        {
                            OptData subData = new OptData();
                            subData.Option = opt;
                            subData.ParentId = optData.Id;
                            subData.Level = optData.Level + 1;
                            // AND children are flagged so that Sum rebuilds their parent with AND
                            // rather than OR.
                            subData.Or = false;
                            GetOptOrTree(ref result, subData);
                        }
                    }
                    else
                    {
                        // The recursion stops when neither the OR step nor the AND step changes
                        // the node's text; that node is a leaf.
                        if (orList[0] != andList[0])
                        {
                            OptData subData = new OptData();
                            subData.Option = andList[0];
                            subData.ParentId = optData.Id;
                            subData.Level = optData.Level + 1;
                            result.Add(subData);
                            GetOptOrTree(ref result, subData);
                        }
                    }
                }
            }
        }

        public static string RunReculsiveOptTree(string option)
        {
            List<OptData> optTree = new List<OptData>();
            // The root is level 0 with Id "start"; the rest of the tree hangs off it through
            // ParentId.
            GetOptOrTree(ref optTree, new OptData() { Option = option, Id = "start", Level = 0, });
            // Nodes are sorted by length and then text, so siblings are combined in a fixed order.
            optTree.Sort(delegate(OptData p1, OptData p2)
            {
                if (p1.Option.Length != p2.Option.Length)
                    return p1.Option.Length.CompareTo(p2.Option.Length);
                return p1.Option.CompareTo(p2.Option);
            });

            // Groups the nodes by level and then by parent, so each group holds the children of
            // one parent.
            Dictionary<int, Dictionary<string, List<OptData>>> ordTree = new Dictionary<int, Dictionary<string, List<OptData>>>();
            foreach (OptData opt2 in optTree)
            {
                if (ordTree.ContainsKey(opt2.Level))
                {
                    if (ordTree[opt2.Level].ContainsKey(opt2.ParentId))
                    {
                        ordTree[opt2.Level][opt2.ParentId].Add(opt2);
                    }
                    else
                    {
                        ordTree[opt2.Level].Add(opt2.ParentId, new List<OptData> { opt2 });
                    }
                }
                else
                {
                    Dictionary<string, List<OptData>> tmp = new Dictionary<string, List<OptData>>();
                    tmp.Add(opt2.ParentId, new List<OptData> { opt2 });
                    ordTree.Add(opt2.Level, tmp);
                }
            }

            // Every child is one level below its parent, so the levels are the numbers from 0 to
            // Count-1. Walking from the deepest level up means each parent is rewritten before its
            // own level is combined.
            for (int level = ordTree.Count - 1; level > -1; level--)
            {
                Dictionary<string, List<OptData>> tmpDict = ordTree[level];
                foreach (var kvp in tmpDict)
                {
                    string key = kvp.Key;
                    // The group's children are combined with OR or AND according to their flag.
                    string result = Sum(kvp.Value);
                    // The combined text replaces the Option of the parent whose Id is the group
                    // key.
                    foreach (OptData opt in optTree)
                    {
                        if (opt.Id == key)
                        {
                            opt.Option = result;
                            break;
                        }
                    }
                }
            }

            // The last level-0 node's Option holds the rebuilt expression.
            string final = "";
            foreach (OptData opt in optTree)
            {
                if (opt.Level == 0)
                    final = opt.Option;
            }
            return final;
        }

        /// <summary>
        /// 依ICS化簡規則進行化簡
        /// </summary>
        public static string OptReducer_Ics(string input)
        {
            bool finish = false;
            // Input is normalized first, so "-A" and "{...}" reach the tree as "^A" and "(...)",
            // and empty input becomes "STD".
            string optStr = ChangeOptionExpressionDigitByTalrimex(input);
            // A single option with no operator cannot be simplified and is returned after
            // normalization.
            if (!optStr.Contains('*') && !optStr.Contains('+'))
                return optStr;

            // Passes repeat until one returns exactly its input.
            while (!finish)
            {
                string tmp = RunReculsiveOptTree(optStr);
                if (optStr == tmp)
                    finish = true;
                optStr = tmp;
            }
            return optStr;
        }

        /// <summary>
        /// 依ICS化簡規則進行化簡, 並加入Timeout設定
        /// </summary>
        public static string OptReducer_Ics_timer(string input, out bool timeOver)
        {
            // The shared counter is reset and the shared timer restarted, so the limit runs from
            // this call.
            _elapseTime = 0;
            _timer.Start();
            timeOver = false;

            bool finish = false;
            string optStr = ChangeOptionExpressionDigitByTalrimex(input);
            // The early return for a plain option skips the stop at the end of the method.
            if (!optStr.Contains('*') && !optStr.Contains('+'))
                return optStr;

            while (!finish)
            {
                string tmp = RunReculsiveOptTree(optStr);
                if (optStr == tmp)
                    finish = true;

                //5秒Timeout
                if (_elapseTime > 5000)
                {
                    timeOver = true;
                    break;
                }
                // On timeout the loop breaks before this line, so the result is the text fed into
                // the last pass and not that pass's output.
                optStr = tmp;
            }
            // Stopped on both the converged and the timed-out path, though the counter keeps its
            // value until the next run resets it.
            _timer.Stop();
            return optStr;
        }

        private static string Sum(List<OptData> optList)
        {
            string result = "";
            // The first node's flag decides for the whole group, since GetOptOrTree sets all
            // children of a parent together; the list must not be empty.
            if (optList[0].Or)
            {
                List<string> tmpOptList = new List<string>();
                foreach (OptData o in optList)
                {
                    tmpOptList.Add(o.Option);
                }
                return result = GetOptStrByOptList_Or(tmpOptList);
            }
            else
            {
                List<string> tmpOptList = new List<string>();
                foreach (OptData o in optList)
                {
                    tmpOptList.Add(o.Option);
                }
                return result = GetOptStrByOptList_And(tmpOptList);
            }
        }
        #endregion
    }
}
