/*
 * Stores a part-number record as a MongoRepository entity and evaluates boolean option expressions
 * for it. In these expressions, names are joined by + (or), * (and) and a unary ^ or - (not), and
 * grouped with parentheses. Every evaluation takes the same path: names become numbers, Parser
 * splits the text into NumberElement and OperatorElement tokens, InfixToPostfix reorders them, and
 * PostFixEvaluator computes the value. Pass substitutes 1 or 0 from the first OptionFair map;
 * Pass2 and StdOptionChecker give each distinct name its own bit in a 100-character bit string and
 * compare bitwise results. OptionReducer substitutes each combination from Helper.FindHelper and
 * rewrites the passing ones as a shorter expression. Parser and InfixToPostfix return lists they
 * keep and clear on their next call, and PostFixEvaluator keeps its stack between calls, so a
 * result must be used before the same instance is called again.
 */
namespace WiringSystem.Presentor.Management
{
    using System.Collections.Generic;
    using System;
    using System.Text;
    using System.Linq;
    using System.Diagnostics;

    #region Association Files

    using MongoRepository;
    using MongoDB.Bson;
    using System.Collections;
    #endregion // Association Files

    public partial class PartNumberList : Entity
    {
        /// <summary>
        /// The constructor starts PartNumber, Description and Alias as empty strings and Selected
        /// as true, so a new record never holds null text.
        /// </summary>
        public String PartNumber;
        public String Description;
        public String Alias;
        public Boolean Selected;

        /// <summary>
        /// Each map pairs an option name with a code; Pass reads only the first map, where "O"
        /// counts as 1 and any other code as 0.
        /// </summary>
        public List<Dictionary<string,string>> OptionFair;
        /// <summary>
        /// Gives every new instance a fresh ObjectId string as its Id, so each record created here
        /// has its own key before it is stored; EvaluateBitArray and StdOptionChecker also create
        /// throwaway instances only to reach the bit-string helpers.
        /// </summary>
        public PartNumberList()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.PartNumber = "";
            this.Description = "";
            this.Alias = "";
            this.Selected = true;
            this.OptionFair = new List<Dictionary<string, string>>();
            this.NumberOfCircuits = 0;
        }

        public int NumberOfCircuits { get; set; }

        /// <summary>
        /// Decides whether the option expression holds for this part's first option map. Empty
        /// input passes; otherwise each name becomes 1 or 0 and the digit expression is evaluated.
        /// OptionFair must hold at least one map, since First throws InvalidOperationException on
        /// an empty list. Example: with {A:"O", B:"X"}, "A*^B" becomes "1*^0" and evaluates true,
        /// while "^A" becomes "^1" and evaluates false.
        /// </summary>
        public bool Pass(string optionExpression)
        {
            if (String.IsNullOrEmpty(optionExpression))
                return true;
            string expression = String.Copy(optionExpression.Trim());
            
            // Splitting on the operator and parenthesis characters leaves only the option names,
            // repeats included; "(A+B)*^A" gives A, B, A.
            var operators = expression.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            
            // Only when the number of names differs from the number of keys in the first map are
            // names missing from that map turned into 0; Except works as a set, so each unknown
            // name is handled once and replaced everywhere it appears.
            if (!(operators.Count.Equals(this.OptionFair.First().Count)))
            {
                var quaryResult = operators.Except(this.OptionFair.First().Keys);
                if(quaryResult.Count() != 0)
                    expression =quaryResult.Aggregate(expression, (current, option) => current.Replace(option.ToString(), "0"));
            }

            // Only "O" becomes 1, and every other value, "X" included, becomes 0. Longer keys are
            // replaced first, so a key contained in another key does not change that longer name.
            foreach (var keyValue in this.OptionFair.First().OrderByDescending(x => x.Key.Length))
            {
                string replaceString = "";
                if (keyValue.Value.Equals("O"))
                    replaceString = "1";
                else if (keyValue.Value.Equals("X"))
                    replaceString = "0";
                else
                    replaceString = "0";
                expression = expression.Replace(keyValue.Key, replaceString);
            }

           
            // An unchanged string means no known name was found; this is reported as a failure
            // without evaluation. The comparison is made against the untrimmed input.
            if (optionExpression.Equals(expression))
                return false;

            // Digits now stand for the names, so the shared pipeline applies: tokens, postfix
            // order, then a final value of at least 0.9999 counts as true.
            var stringExpression = expression;
            var parser = new Parser();
            var elements = parser.Parse(stringExpression);
            var ifpOperator = new InfixToPostfix();
            elements = ifpOperator.ConvertFromInfixToPostFix(elements);
            var evaluator = new PostFixEvaluator();
            return evaluator.Evaluate(elements);
        }


        /// <summary>
        /// Writes one character per bit, starting from the highest index, so bit 0 becomes the last
        /// character. Example: a 100-bit array with only bit 0 set gives 99 zeros followed by "1";
        /// StringToBitArray reads this layout back.
        /// </summary>
        public string BitArrayToString(BitArray bits)
        {
            StringBuilder builder = new StringBuilder(bits.Length);
            for (int i = bits.Length - 1; i >= 0; i--)
            {
                bool bit = bits[i];
                builder.Append(Convert.ToInt32(bit));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reverses BitArrayToString: the last character is bit 0, so "101" sets bits 2 and 0. The
        /// array is always 100 bits whatever the string length, characters other than '1' leave
        /// their bit clear, and a '1' that would land beyond bit 99 makes Set throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BitArray StringToBitArray(string str)
        {
            BitArray temp = new BitArray(100);
            for (int i = 0; !(str.Length - 1 < i); i++)
            {
                if (str[i].Equals('1'))
                {
                    temp.Set(Math.Abs(i - (str.Length - 1)), true);
                }
            }

            return temp;
        }

        /// <summary>
        /// Rewrites an option expression as a sum of products read from the name combinations under
        /// which it evaluates true, or returns a fixed word. Blank input gives null, and a null
        /// argument throws at Trim. "STD" comes back when every tried combination passes and
        /// "ERROR" when none does. Square brackets are read as parentheses and '-' as '^'.
        /// </summary>
        public string OptionReducer(bool absoluteExecute, string optionExpression)
        {
            if (String.IsNullOrEmpty(optionExpression.Trim()))
                return null;
            else if (optionExpression.Equals("STD") || optionExpression.Equals("(STD)"))
                return "STD";
            else if (optionExpression.Equals("ERROR") || optionExpression.Equals("(ERROR)"))
                return "ERROR";
            else
            {
                var result = "";
                var checker = true;
                var abbreviation = string.Copy(optionExpression).Trim();
                abbreviation = abbreviation.Replace("[", "(");
                abbreviation = abbreviation.Replace("]", ")");
                abbreviation = abbreviation.Replace("-", "^");
                // operators keeps repeated names and opts keeps each distinct name once, so
                // comparing their counts shows whether a name is used more than once.
                var operators = abbreviation.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
                var opts = operators.ToList().Distinct().ToList();

                
                // Unless absoluteExecute is set, an expression with no repeated name comes back
                // unchanged: "A*B+C" is returned as is, while "A*B+A*C" (four names, three
                // distinct) is reduced.
                if (!absoluteExecute)
                {
                    if (operators.Count() == opts.Count)
                    {
                        return optionExpression;
                    }
                }
                
                // More than eight distinct names also returns the input unchanged.
                if(opts.Count > 8)
                {
                    return optionExpression;
                }
                
                    
                
                // Each entry from GetOptionCombinationList maps names to bools. Pairing every
                // entry with checker (true) starts booleanList as all true, with one flag per
                // combination, so indexes in booleanList, optCombinations and the result
                // dictionary line up.
                var optcombi = Helper.FindHelper.GetOptionCombinationList(opts);
                var optCombinations = optcombi.Select(o => new { o, checker }).ToList();

                List<bool> booleanList = optCombinations.Select(opt => opt.checker).ToList();

                // Keyed by combination index; holds the names set true in each combination that
                // passed.
                Dictionary<int, List<string>> OptionCombinationSearchResultDictionary = new Dictionary<int, List<string>>();
                var m = 0;
                var ifp = new PartNumberList.Parser();
                var pe = new PartNumberList.PostFixEvaluator();
                var ifpOperator = new InfixToPostfix();

                List<Object> trueEqTrueList = new List<object>();
                List<Object> trueEqFalseList = new List<Object>();

                List<string> alliedOptionPassList = new List<string>();
                List<string> unAlliedOptionPassList = new List<string>();

                
                // First pass: each combination is substituted into the normalised expression and
                // evaluated, and booleanList[m] is left true only when combination m passes.
                foreach (var opt in optCombinations)
                {
                    // Longer names are replaced first, so a name inside another, like A inside AB,
                    // cannot break it; true becomes 1 and false 0. Example: {A:true, B:false}
                    // turns "A*^B" into "1*^0".
                    string expStr = opt.o.Keys.OrderByDescending(key => key.Length).Aggregate(abbreviation, (current, key) =>
                                current.Replace(key.ToString(), (opt.o[key]).Equals(true) ? 1.ToString() : 0.ToString()));

                    var evaluationElements = ifp.Parse(expStr);
                    evaluationElements = ifpOperator.ConvertFromInfixToPostFix(evaluationElements);

                    if (pe.Evaluate(evaluationElements).Equals(true) && booleanList[m].Equals(true))
                    {
                        var trueOption = opt.o.Where(dic => (dic).Value.Equals(true)).Select(dic => (dic).Key).ToList();
                        OptionCombinationSearchResultDictionary.Add(m, trueOption);
                    }
                    else
                    {
                        booleanList[m] = false;
                    }
                    ++m;
                }

                // Every combination passed, so the expression is reported as "STD"; if none
                // passed, the next check reports "ERROR".
                var checkStd = booleanList.All(val => !val.Equals(false));
                if (checkStd)
                {
                    return "STD";
                }

                var checkError = booleanList.All(val => !val.Equals(true));
                if (checkError)
                {
                    return "ERROR";
                }
                
                // With six or more distinct names, an option is set aside as allied when the
                // passing combinations that have it true number half of all combinations; with 64
                // combinations, that means 32 passing ones. The integer division rounds an odd
                // count down.
                if(opts.Count >= 6) 
                {
                    foreach (var option in opts)
                    {
                        trueEqTrueList.Clear();
                        trueEqFalseList.Clear();

                        for (var optCnt = 0; optCnt < optCombinations.Count; optCnt++)
                        {
                            var opt = optCombinations[optCnt];
                            if (booleanList[optCnt].Equals(true))
                            {
                                foreach (var s in opt.o)
                                {
                                    if (s.Key.Equals(option) && s.Value.Equals(true))
                                    {
                                        trueEqTrueList.Add(s.Key);
                                    }
                                    if (s.Key.Equals(option) && s.Value.Equals(false))
                                    {
                                        trueEqFalseList.Add(s.Key);
                                    }
                                }
                            }
                        }

                        if (optCombinations.Count() / 2 == trueEqTrueList.Count())
                        {
                            alliedOptionPassList.Add(option);
                        }
                        else if (optcombi.Count() / 2 == trueEqFalseList.Count())
                        {
                            unAlliedOptionPassList.Add(option);
                        }
                    }
                }


                // resultAddList is the same list object as alliedOptionPassList, not a copy.
                // Allied options are removed from the name set, the rest are tried again with
                // every allied name forced to 0, and the allied ones return at the end as separate
                // terms.
                var resultAddList = new List<string>();
                resultAddList = alliedOptionPassList;
                var alterOpt = opts.Except(resultAddList).ToList();

                // optCombinations and booleanList are rebuilt for the reduced name set, so indexes
                // from here on refer to the second combination list.
                var optcombi2 = Helper.FindHelper.GetOptionCombinationList(alterOpt);
                optCombinations = optcombi2.Select(o => new { o, checker }).ToList();
                booleanList = optCombinations.Select(opt => opt.checker).ToList();

                var k = 0;
                OptionCombinationSearchResultDictionary.Clear();


  
                
                // Second pass over the reduced name set, with the same substitution and evaluation
                // as the first pass.
                foreach (var o in optCombinations)
                {
                    string expStr = o.o.Keys.OrderByDescending(key => key.Length).Aggregate(abbreviation, (current, key) =>
                                        current.Replace(key.ToString(), (o.o[key]).Equals(true) ? 1.ToString() : 0.ToString()));

                    // Allied names are still text after the first substitution and become 0 here,
                    // so the string holds only digits and operators when it is parsed.
                    foreach (var la in resultAddList)
                        expStr = expStr.Replace(la.ToString(), 0.ToString());

                    var evaluationElements = ifp.Parse(expStr);
                    evaluationElements = ifpOperator.ConvertFromInfixToPostFix(evaluationElements);
                    var evaluation = pe.Evaluate(evaluationElements);
                    if (evaluation.Equals(true) && booleanList[k].Equals(true))
                    {
                        var trueOption = o.o.Where(dic => (dic).Value.Equals(true)).Select(dic => (dic).Key).ToList();
                        OptionCombinationSearchResultDictionary.Add(k, trueOption);
                    }
                    else
                    {
                        booleanList[k] = false;
                    }
                    ++k;
                }
                
                // One row per passing combination, written as 1s and 0s in the combination's key
                // order; {A:true, B:false} gives "10". The array is ten times the row count, and
                // the unused slots stay null, which the term loop later skips.
                string[] restrictedStringArray = new string[OptionCombinationSearchResultDictionary.Count * 10];
                var count = 0;
                foreach (KeyValuePair<int, List<string>> item in OptionCombinationSearchResultDictionary)
                {
                    var optlist = optCombinations[item.Key];
                    string str = null;
                    foreach (var VARIABLE in optlist.o)
                    {
                        var x = null as string;
                        x = VARIABLE.Value ? 1.ToString() : 0.ToString();
                        str = (str == null) ?  x : str + x;
                    }
                    restrictedStringArray[count] = str;
                    count++;
                }
                


                // The rows go into etape[0] of a qmAlg object, and reshape is called with the
                // combination count until it returns something other than 1; the terms are then
                // read from etape at index crtPoz.
                QM.qmAlg myObj = new QM.qmAlg();
                myObj.etape[0] = restrictedStringArray;

                while (myObj.reshape(optCombinations.Count) == 1)
                {
                };


                
                
                // Duplicate terms are dropped and the order reversed before each term string is
                // translated back into names.
                var myObjResult = myObj.etape[myObj.crtPoz].ToList().Distinct().Reverse();

                foreach (var bit in myObjResult)
                {

                    if (bit == null)
                    {
                        continue;
                    }
                    // Each position holding '0' is recorded in notReturn and each '1' in @return;
                    // any other character is recorded in neither, so its name drops out of the
                    // term. Position i is read as alterOpt[i].
                    var returnWord = bit.IndexOf('0');
                    var notReturnWord = bit.IndexOf('1');
                    var notReturn = new List<int>();
                    var @return = new List<int>();
                    

                    bool isIndex = false;
                    while (!(returnWord == -1))
                    {
                        if (!isIndex)
                        {
                            notReturn.Add(returnWord);
                            returnWord = bit.IndexOf('0', returnWord + 1);
                        }
                        else
                        {
                            notReturn.Add(returnWord);
                            returnWord = bit.IndexOf('0', returnWord + 1);
                        }
                        isIndex = true;
                    }

                    isIndex = false;
                    while (!(notReturnWord == -1))
                    {
                        if (!isIndex)
                        {
                            @return.Add(notReturnWord);
                            notReturnWord = bit.IndexOf('1', notReturnWord + 1);
                        }
                        else
                        {
                            @return.Add(notReturnWord);
                            notReturnWord = bit.IndexOf('1', notReturnWord + 1);
                        }
                        isIndex = true;
                    }

                    // Negated names come first, each written as ^name and joined by *, then the
                    // plain names. Example: with alterOpt [A, B], term "10" gives notReturn [1]
                    // and @return [0], so the cell is "^B*A".
                    string cell = "";
                    foreach (var inde in notReturn)
                    {
                        if (cell.Equals(""))
                        {
                            cell = cell + "^" + alterOpt[inde];
                        }
                        else
                        {
                            cell = cell + "*^" + alterOpt[inde];
                        }
                    }

                    foreach (var inde in @return)
                    {
                        if (cell.Equals(""))
                        {
                            cell += alterOpt[inde];
                        }
                        else
                        {
                            cell = cell + "*" + alterOpt[inde];
                        }
                    }


                    // A single literal stays bare, while a term containing * is wrapped, so "^B*A"
                    // is added as "(^B*A)+".
                    if (cell.IndexOf("*") == -1)
                    {
                        result = result + cell + "+";
                    }
                    else
                    {
                        result = result + "(" + cell + ")" + "+";
                    }
                }

                // Drops the trailing '+' left by the last term.
                if (!result.Equals(""))
                {
                    result = result.Remove(result.Length - 1, 1);
                }

                // Each allied option is ORed on as a term of its own, giving for example
                // "(^B*A)+C" when C was allied.
                if (resultAddList.Count() != 0)
                {
                    foreach (var re in resultAddList)
                    {
                        if (result.Equals("") == true)
                        {
                            result = re.ToString();
                        }
                        else
                        {
                            result = result + "+" + re.ToString();
                        }
                    }
                }

                if (result.Equals(null))
                {
                    return "ERROR";
                }
                else return result;
            }
        }

        /// <summary>
        /// Compares two option expressions by a bitwise fingerprint. Both must use the same set of
        /// names, and each distinct name gets its own one-hot 100-character bit string. Each
        /// expression is evaluated once as written and once with * and + swapped, and true comes
        /// back only when both pairs of results match. Blank input gives false, and null input
        /// throws at Trim.
        /// </summary>
        public bool Pass2(string optionExpression1, string optionExpression2)
        {
            if (String.IsNullOrEmpty(optionExpression1.Trim()))
                return false;
            if (String.IsNullOrEmpty(optionExpression2.Trim()))
                return false;

            bool result = false;
            Dictionary<string, string> optionBitDictionary = new Dictionary<string, string>();
            string str = string.Copy(optionExpression1);
            string str2 = string.Copy(optionExpression2);

            // Name lists from both expressions; repeats are kept here, but Except and the
            // dictionary below treat them as sets.
            string[] match1 = str.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            string[] match2 = str2.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list1 = match1.ToList();
            List<string> list2 = match2.ToList();


            var companderOption1 = list1.Except(list2);
            var companderOption2 = list2.Except(list1);

            // A name that appears in only one expression makes the result false without any
            // evaluation.
            if (companderOption1.Count() != 0 | companderOption2.Count() != 0)
                return false;
            else
            {
                // The dictionary's count before each insertion is the new name's bit index, so the
                // first name gets bit 0 (a string ending in "1"), the second bit 1, and so on;
                // after the set check above, every name in match2 is already present.
                foreach (var item in match1)
                {
                    if (!optionBitDictionary.ContainsKey(item))
                    {
                        BitArray temp = new BitArray(100);
                        temp.Set(optionBitDictionary.Count(), true);
                        var data = BitArrayToString(temp);
                        optionBitDictionary.Add(item, data);
                    }
                    else
                    {
                    }
                }
                foreach (var item in match2)
                {
                    if (!optionBitDictionary.ContainsKey(item))
                    {
                        BitArray temp = new BitArray(100);
                        temp.Set(optionBitDictionary.Count(), true);
                        var data = BitArrayToString(temp);
                        optionBitDictionary.Add(item, data);
                    }
                    else
                    {
                    }
                }
                if (optionBitDictionary.Count() > 100)
                {
                    Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                    return false;
                }

                // Each name is replaced by its bit string in both expressions, so every name
                // becomes one long number token for Parser.
                foreach (var item in optionBitDictionary)
                {
                    str = str.Replace(item.Key.ToString(), item.Value.ToString());
                    str2 = str2.Replace(item.Key.ToString(), item.Value.ToString());
                }
                // An unchanged string means no name was substituted, which is reported as false.
                if (optionExpression1.Equals(str))
                    return false;
                if (optionExpression2.Equals(str2))
                    return false;

                var stringExpression1 = str;
                var parser1 = new Parser();
                var elements1 = parser1.Parse(stringExpression1);
                var ifpOperator1 = new InfixToPostfix();
                elements1 = ifpOperator1.ConvertFromInfixToPostFix(elements1);
                var evaluator1 = new PostFixEvaluator();
                // r1 is the 100-character result of the bitwise evaluation, with + as OR, * as AND
                // and ^ as complement.
                string r1 = evaluator1.EvaluateBitArray(elements1);


                // Swapping * and + in the postfix list gives a second fingerprint, with AND and OR
                // exchanged; the swap edits elements1 in place. Example: with A as bit 0 and B as
                // bit 1, "A*B" gives all zeros as written and a string ending in "11" when
                // swapped, and "B*A" gives the same pair.
                for (int i = 0; i < elements1.Count(); i++)
                {
                    if (elements1[i].GetType().Equals(typeof(OperatorElement)))
                    {
                        if (elements1[i].ToString().Equals("*"))
                        {
                            elements1[i] = new OperatorElement('+');
                        }
                        else if (elements1[i].ToString().Equals("+"))
                        {
                            elements1[i] = new OperatorElement('*');
                        }

                    }
                }

                string reverseResult1 = evaluator1.EvaluateBitArray(elements1);

                var stringExpression2 = str2;
                var parser2 = new Parser();
                var elements2 = parser2.Parse(stringExpression2);
                var ifpOperator2 = new InfixToPostfix();
                elements2 = ifpOperator2.ConvertFromInfixToPostFix(elements2);
                // The same evaluator serves both expressions; each EvaluateBitArray call ends by
                // popping its final value, which leaves the stack empty after a well-formed
                // expression.
                string r2 = evaluator1.EvaluateBitArray(elements2);

                for (int i = 0; i < elements2.Count(); i++)
                {
                    if (elements2[i].GetType().Equals(typeof(OperatorElement)))
                    {
                        if (elements2[i].ToString().Equals("*"))
                        {
                            elements2[i] = new OperatorElement('+');
                        }
                        else if (elements2[i].ToString().Equals("+"))
                        {
                            elements2[i] = new OperatorElement('*');
                        }

                    }
                }

                string reverseResult2 = evaluator1.EvaluateBitArray(elements2);


            // Both the direct and the swapped fingerprints must agree for the expressions to count
            // as equal.
            if (r1 == r2 && reverseResult1 == reverseResult2)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        }

        /// <summary>
        /// Reports whether an expression holds whatever its options are. Each distinct name gets a
        /// one-hot 100-bit string, the expression is evaluated bitwise, and the result must have
        /// all 100 bits set. Because ^ complements every bit, including bits no name owns, "A+^A"
        /// reaches all ones and returns true, while "A" alone returns false. Blank input gives
        /// false, and null input throws at Trim.
        /// </summary>
        public bool StdOptionChecker(string optionExpression)
        {
            if(String.IsNullOrEmpty(optionExpression.Trim()))
                return false;

            Dictionary<string, string> optionBitDictionary = new Dictionary<string, string>();
            string str = string.Copy(optionExpression).Trim();

            string[] match1 = str.Split(new char[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list1 = match1.ToList();

            foreach (var item in match1)
            {
                if (!optionBitDictionary.ContainsKey(item))
                {
                    BitArray temp = new BitArray(100);
                    temp.Set(optionBitDictionary.Count(), true);
                    var data = BitArrayToString(temp);
                    optionBitDictionary.Add(item, data);
                }
                else
                {
                }
            }
            
            if (optionBitDictionary.Count() > 100)
            {
                Debug.Assert(true, "옵션 갯수가 100개가 넘으면 계산 불가");
                return false;
            }

            foreach (var item in optionBitDictionary)
            {
                str = str.Replace(item.Key.ToString(), item.Value.ToString());
            }

            // Nothing replaced means no name was found, which is reported as false.
            if (optionExpression.Equals(str))
                return false;
            
                
            var stringExpression1 = str;
            var parser1 = new Parser();
            var elements1 = parser1.Parse(stringExpression1);
            var ifpOperator1 = new InfixToPostfix();
            elements1 = ifpOperator1.ConvertFromInfixToPostFix(elements1);
            var evaluator1 = new PostFixEvaluator();
            var r1 = evaluator1.EvaluateBitArray(elements1);
            PartNumberList tempList = new PartNumberList();

            // Reference string of 100 ones, built through the same BitArrayToString layout as r1.
            if (r1.Equals(tempList.BitArrayToString(new BitArray(100,true))))
            {
                return true;
            }
            else {
                return false;
            }
            
        }

        /// <summary>
        /// Holds a numeric operand, and ToString returns the text it was built from.
        /// </summary>
        public class NumberElement : IElement
        {
            private double number;
            private string text;

            public double getNumber()
            {
                return number;
            }

            /// <summary>
            /// The text is kept beside the parsed double, so a 100-digit bit string keeps its exact
            /// digits through ToString even though the double cannot hold them; text that is not a
            /// number throws FormatException.
            /// </summary>
            public NumberElement(string number)
            {
                this.number = double.Parse(number);
                this.text = number;
            }

            public override string ToString()
            {
                return text;
            }
        }

        /// <summary>
        /// Holds an intermediate result of EvaluateBitArray as text only, with no numeric parse;
        /// ToString hands the string back to StringToBitArray.
        /// </summary>
        public class NumberElement_BitArray : IElement
        {
            private string number;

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
            public OperatorType type;
            private char c;

            /// <summary>
            /// Maps '+' to ADD, '*' to MULTIPLY, '/' to DIVIDE, and both '^' and '-' to
            /// EXPONENTIAL, so the evaluators treat '-' as the same unary complement as '^'. No
            /// character gives SUBTRACT here, and an unlisted character leaves type at its default,
            /// MULTIPLY. ToString returns the character itself, which Pass2 relies on when it swaps
            /// * and +.
            /// </summary>
            public OperatorElement(char op)
            {
                c = op;
                if (op == '+')
                    type = OperatorType.ADD;
                else if (op == '*')
                    type = OperatorType.MULTIPLY;
                else if (op == '/')
                    type = OperatorType.DIVIDE;
                else if (op == '^')
                    type = OperatorType.EXPONENTIAL;
                else if (op == '-')
                    type = OperatorType.EXPONENTIAL;
                else if (op == '(')
                    type = OperatorType.OPAREN;
                else if (op == ')')
                    type = OperatorType.CPAREN;
            }

            public override string ToString()
            {
                return c.ToString();
            }
        }

        /// <summary>
        /// Turns a string of digits and operator characters into tokens: each run of digits becomes
        /// one NumberElement, and each of + * ^ - ( ) becomes an OperatorElement. Any other
        /// character, such as a letter or a space, is skipped but still ends a digit run. Example:
        /// "10+(0*1)" gives 10, +, (, 0, *, 1, ).
        /// </summary>
        public class Parser
        {
            /// <summary>
            /// Parse clears and refills this list and returns the list itself, so a returned list
            /// changes on the next Parse call on the same instance.
            /// </summary>
            private List<IElement> elements = new List<IElement>();

            public List<IElement> Parse(string s)
            {
                elements.Clear();
                StringBuilder digits = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    if (char.IsDigit(c))
                        digits.Append(c);
                    // Looks one character ahead and emits the collected digits as soon as the next
                    // character is not a digit; the check after the loop emits a run that reaches
                    // the end of the string.
                    if (i + 1 < s.Length)
                    {
                        char next = s[i + 1];
                        if (!char.IsDigit(next) && digits.Length > 0)
                        {
                            elements.Add(new NumberElement(digits.ToString()));
                            digits.Remove(0, digits.Length);
                        }
                    }
                    if (c == '+' || c == '*' || c == '^' || c == '-' || c == '(' || c == ')')
                        elements.Add(new OperatorElement(c));
                }
                if (digits.Length > 0)
                    elements.Add(new NumberElement(digits.ToString()));
                return elements;
            }
        }

        /// <summary>
        /// Reorders tokens from infix to postfix with an operator stack. A smaller Precedence
        /// number binds tighter (^ 2, * 3, + 4, parentheses int.MaxValue), so "1+0*1" comes out as
        /// 1 0 1 * +, and operators of equal rank leave left to right, so "1+0+1" gives 1 0 + 1 +.
        /// </summary>
        public class InfixToPostfix
        {
            /// <summary>
            /// Cleared and returned by each conversion, so like Parser's list it changes on the
            /// next call to the same instance.
            /// </summary>
            private List<IElement> converted = new List<IElement>();

            /// <summary>
            /// DIVIDE and SUBTRACT share the ranks of * and +; anything else, including both
            /// parentheses, ranks int.MaxValue.
            /// </summary>
            private int Precedence(OperatorElement c)
            {
                if (c.type == OperatorType.EXPONENTIAL)
                    return 2;
                else if (c.type == OperatorType.MULTIPLY || c.type == OperatorType.DIVIDE)
                    return 3;
                else if (c.type == OperatorType.ADD || c.type == OperatorType.SUBTRACT)
                    return 4;
                else
                    return int.MaxValue;
            }

            /// <summary>
            /// Pops operators into the output while the incoming one binds no tighter than the top
            /// of the stack. An opening parenthesis on top ranks int.MaxValue, so an ordinary
            /// operator stops there. A closing parenthesis, also int.MaxValue, keeps popping until
            /// it reaches '(' and then discards it; the ')' itself is never pushed. Stack.First
            /// returns the element Pop would return next.
            /// </summary>
            public void ProcessOperators(Stack<IElement> st, IElement element, IElement top)
            {
                while (st.Count > 0 && Precedence((OperatorElement)element) >= Precedence((OperatorElement)top))
                {
                    IElement item = st.Pop();
                    if (((OperatorElement)item).type == OperatorType.OPAREN)
                        return;
                    converted.Add(item);
                    if (st.Count > 0)
                        top = st.First();
                }
            }

            /// <summary>
            /// Works on a copy of e, so the caller's list is left as it was. Example: "(1+0)*1":
            /// '(' is pushed, + goes above it, ')' pops + and then the '(', * is pushed on the
            /// empty stack and popped at the end, giving 1 0 + 1 *.
            /// </summary>
            public List<IElement> ConvertFromInfixToPostFix(List<IElement> e)
            {
                converted.Clear();
                List<IElement> elements = new List<IElement>(e);
                Stack<IElement> stack = new Stack<IElement>();
                for (int i = 0; i < elements.Count; i++)
                {
                    IElement element = elements[i];
                    if (element.GetType().Equals(typeof(OperatorElement)))
                    {
                        // An empty stack or an opening parenthesis always leads to a push;
                        // otherwise an operator that binds tighter than the top is pushed, and any
                        // other operator first pops the stack.
                        if (stack.Count == 0 || ((OperatorElement)element).type == OperatorType.OPAREN)
                            stack.Push(element);
                        else
                        {
                            IElement top = stack.First();
                            if (((OperatorElement)element).type == OperatorType.CPAREN)
                                ProcessOperators(stack, element, top);
                            else if (Precedence((OperatorElement)element) < Precedence((OperatorElement)top))
                                stack.Push(element);
                            else
                            {
                                ProcessOperators(stack, element, top);
                                stack.Push(element);
                            }
                        }
                    }
                    else
                        converted.Add(element);
                }
                // Operators still on the stack are appended, top first.
                while (stack.Count > 0)
                {
                    IElement item = stack.Pop();
                    converted.Add(item);
                }
                return converted;
            }

            /// <summary>
            /// Lists the last conversion with a space after each token, for example "1 0 + 1 * ".
            /// </summary>
            public override string ToString()
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < converted.Count; i++)
                    builder.Append(converted[i].ToString() + " ");
                return builder.ToString();
            }
        }

        /// <summary>
        /// Evaluates postfix token lists: Evaluate works on 0/1 numbers and EvaluateBitArray on bit
        /// strings. The stack is a field that persists between calls, so values left behind by one
        /// call are still there for the next call on the same instance.
        /// </summary>
        public class PostFixEvaluator
        {
            private Stack<IElement> stack = new Stack<IElement>();

            /// <summary>
            /// Folds each operation onto 0 or 1: + gives 1 when the sum is positive (OR), * when
            /// the product is positive (AND), and EXPONENTIAL when left minus right is positive.
            /// Evaluate passes the complement of right as left for EXPONENTIAL, so 1 - 0 gives 1
            /// and 0 - 1 gives 0, which makes ^ a NOT. Any other type returns double.MaxValue.
            /// </summary>
            private NumberElement calculate(NumberElement left, NumberElement right, OperatorElement op)
            {
                double value = double.MaxValue;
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
                        value = left.getNumber() + right.getNumber();
                        value = value > 0d ? 1 : 0;
                        break;
                    case OperatorType.MULTIPLY:
                        value = left.getNumber() * right.getNumber();
                        value = value > 0d ? 1 : 0;
                        break;
                    case OperatorType.EXPONENTIAL:
                        value = left.getNumber() - right.getNumber();
                        value = value > 0d ? 1 : 0;
                        break;
                }
                return new NumberElement(value.ToString());
            }

            /// <summary>
            /// Whole-number counterpart of calculate: + is OR, * is AND, and both EXPONENTIAL and
            /// SUBTRACT are XOR, each applied to the operands truncated to long.
            /// </summary>
            private NumberElement calculate2(NumberElement left, NumberElement right, OperatorElement op)
            {
                long value = 0L;
                switch (op.type)
                {
                    case OperatorType.ADD:
                        value = (long)left.getNumber() | (long)right.getNumber();
                        break;
                    case OperatorType.MULTIPLY:
                        value = (long)left.getNumber() & (long)right.getNumber();
                        break;
                    case OperatorType.EXPONENTIAL:
                        value = (long)left.getNumber() ^ (long)right.getNumber();
                        break;
                    case OperatorType.SUBTRACT:
                        value = (long)left.getNumber() ^ (long)right.getNumber();
                        break;
                }
                return new NumberElement(value.ToString());
            }

            /// <summary>
            /// Applies the operator bit by bit over the arrays: + is Or, * is And, EXPONENTIAL and
            /// SUBTRACT are Xor. BitArray's Or, And and Xor change left in place and return it; an
            /// unlisted type returns a fresh all-zero 100-bit array.
            /// </summary>
            private BitArray calculate_BitArray(BitArray left, BitArray right, OperatorElement op)
            {
                BitArray value = new BitArray(100);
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
            /// Runs a postfix list of 0/1 NumberElements and returns whether the final value is at
            /// least 0.9999. An operator met with an empty stack is skipped, and an empty stack at
            /// the end gives false.
            /// </summary>
            public bool Evaluate(List<IElement> e)
            {
                List<IElement> elements = new List<IElement>(e);
                for (int i = 0; i < elements.Count; i++)
                {
                    IElement element = elements[i];
                    if (element.GetType().Equals(typeof(NumberElement)))
                        stack.Push(element);
                    if (element.GetType().Equals(typeof(OperatorElement)))
                    {
                        if (stack.Count == 0)
                            continue;
                        NumberElement right = (NumberElement)stack.Pop();
                        NumberElement left = null;
                        OperatorElement op = element as OperatorElement;
                        // For EXPONENTIAL ('^' or '-'), only right is popped and left is built as
                        // its complement (0 when right is 1, else 1), so any value beneath stays
                        // for the next operator. Example: for 1 0 ^ *, ^ takes the 0 and pushes 1,
                        // then * combines that 1 with the 1 still below it.
                        if (stack.Count > 0)
                        {
                            if (op.type == OperatorType.EXPONENTIAL && right.Equals("9999"))
                            {
                                left = new NumberElement("0");
                            }
                            else if (op.type == OperatorType.EXPONENTIAL && !right.Equals("9999"))
                                left = right.getNumber() == 1d ? new NumberElement("0") : new NumberElement("1");
                            else
                                left = (NumberElement)stack.Pop();
                        }
                        else
                        {
                            // With nothing below, ^ still works as a unary operator, while a
                            // leading + or * only triggers a debug assertion.
                            if (op.type == OperatorType.EXPONENTIAL)
                                left = right.getNumber() == 1d ? new NumberElement("0") : new NumberElement("1");
                            else if (op.type == OperatorType.ADD)
                                Debug.Assert(false, "+ 연산자는 처음에 나올 수 없다.");
                            else if (op.type == OperatorType.MULTIPLY)
                                Debug.Assert(false, "* 연산자는 처음에 나올 수 없다.");
                        }
                        NumberElement value = calculate(left, right, op);
                        stack.Push(value);
                    }
                }
                if (stack.Count == 0)
                    return false;
                // The 0.9999 threshold counts 1, and any larger number, as true.
                return ((NumberElement)stack.Pop()).getNumber() >= 0.9999;
            }

            public long Evaluate2(List<IElement> e)
            {
                List<IElement> elements = new List<IElement>(e);
                bool negated = false;
                for (int i = 0; i < elements.Count; i++)
                {
                    IElement element = elements[i];
                    if (element.GetType().Equals(typeof(NumberElement_BitArray)))
                    {
                        stack.Push(element);
                    }
                    if (element.GetType().Equals(typeof(OperatorElement)))
                    {
                        NumberElement right = (NumberElement)stack.Pop();
                        NumberElement left = null;
                        OperatorElement op = element as OperatorElement;
                        if (stack.Count > 0)
                        {
                            if (op.type == OperatorType.EXPONENTIAL || op.type == OperatorType.SUBTRACT)
                            {
                                left = new NumberElement(((long)right.getNumber() ^ -1L).ToString());
                            }
                            else
                                left = (NumberElement)stack.Pop();
                        }
                        else
                        {
                            negated = false;
                            if (op.type == OperatorType.EXPONENTIAL || op.type == OperatorType.SUBTRACT)
                            {
                                right = new NumberElement((~(long)right.getNumber()).ToString());
                                negated = true;
                            }
                            else if (op.type == OperatorType.ADD)
                                Debug.Assert(false, "+ 연산자는 처음에 나올 수 없다.");
                            else if (op.type == OperatorType.MULTIPLY)
                                Debug.Assert(false, "* 연산자는 처음에 나올 수 없다.");
                        }
                        NumberElement value;
                        if (negated)
                        {
                            value = right;
                        }
                        else
                        {
                            value = calculate2(left, right, op);
                        }
                        stack.Push(value);
                        negated = false;
                    }
                }
                return (long)((NumberElement)stack.Pop()).getNumber();
            }

            /// <summary>
            /// Runs a postfix list whose numbers are bit strings in BitArrayToString layout and
            /// returns the result as a 100-character string. + is OR, * is AND, and ^ or '-'
            /// complements all 100 bits of its single operand, including bits no name uses.
            /// </summary>
            public string EvaluateBitArray(List<IElement> e)
            {
                List<IElement> elements = new List<IElement>(e);
                bool negated = false;
                for (int i = 0; i < elements.Count; i++)
                {
                    IElement element = elements[i];
                    if (element.GetType().Equals(typeof(NumberElement)))
                    {
                        stack.Push(element);
                    }
                    if (element.GetType().Equals(typeof(OperatorElement)))
                    {
                        PartNumberList helper = new PartNumberList();
                        // Original NumberElements and pushed NumberElement_BitArray results are
                        // both read back through ToString, so it is the exact digit text that gets
                        // converted.
                        BitArray right = helper.StringToBitArray(stack.Pop().ToString());
                        BitArray left = null;
                        OperatorElement op = element as OperatorElement;
                        // A complement only replaces right and leaves the value below it on the
                        // stack; the negated flag makes right itself the result instead of a
                        // binary combination.
                        if (stack.Count > 0)
                        {
                            if (op.type == OperatorType.EXPONENTIAL || op.type == OperatorType.SUBTRACT)
                            {
                                right = right.Not();
                                negated = true;
                            }
                            else
                                left = helper.StringToBitArray(stack.Pop().ToString());
                        }
                        else
                        {
                            negated = false;
                            if (op.type == OperatorType.EXPONENTIAL || op.type == OperatorType.SUBTRACT)
                            {
                                right = right.Not();
                                negated = true;
                            }
                            else if (op.type == OperatorType.ADD)
                                Debug.Assert(false, "+ 연산자는 처음에 나올 수 없다.");
                            else if (op.type == OperatorType.MULTIPLY)
                                Debug.Assert(false, "* 연산자는 처음에 나올 수 없다.");
                        }
                        BitArray value;
                        if (negated)
                        {
                            value = right;
                        }
                        else
                        {
                            value = calculate_BitArray(left, right, op);
                        }
                        // The result is stored as text again, so the next operator reads it the
                        // same way as an input token.
                        stack.Push(new NumberElement_BitArray(helper.BitArrayToString(value)));
                        negated = false;
                    }
                }
                // Pops the final value, which empties the stack after a well-formed expression.
                return stack.Pop().ToString();
            }
        }

        /// <summary>
        /// MULTIPLY, the first member, is the value an OperatorElement keeps for an unlisted
        /// character; OPAREN and CPAREN are used by InfixToPostfix to group tokens.
        /// </summary>
        public enum OperatorType
        {
            MULTIPLY,
            DIVIDE,
            ADD,
            SUBTRACT,
            EXPONENTIAL,
            OPAREN,
            CPAREN,
        }
    }
}
