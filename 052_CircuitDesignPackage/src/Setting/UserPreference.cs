using System.Collections.Generic;
using MongoRepository;

namespace CircuitDesignPackage.Setting
{
    /// <summary>
    /// Per-user display preferences; both flags start off so a new record shows no output animation
    /// and no pin-allocation UI on wire connect.
    /// </summary>
#if DUPLICATE_COPY // UserPreference builds from 009_CircuitDesignPackage/src/Setting/UserPreference.cs
    public class UserPreference : IEntity        
    {                       
        public UserPreference()
        {
            Id = Generator.NewId();
            ShowOutputTxtAnimation = false;
            ShowPinAllocationUiWhenWireConnected = false;
        }

        public string Id { get; set; }
        public bool ShowOutputTxtAnimation { get; set; }
        public bool ShowPinAllocationUiWhenWireConnected { get; set; }
    }
#endif

    /// <summary>
    /// Code words that a wire-name pattern is built from; a pattern is these codes, optionally
    /// wrapped in single front/rear characters, separated by single spaces.
    /// </summary>
    public class WireNameCompositionCodes
    {
        public const string Name = "NAME";
        public const string HarnessCode = "HARCODE";
        public const string Square = "SQ";
        public const string Color = "COLOR";
        public const string OptionExpression = "OPTIONEXP";
        public const string Material = "MAT";
        public const string Space = " ";

        /// <summary>
        /// Yields "NAME HARCODE SQ COLOR [OPTIONEXP] MAT", so the option expression is the only
        /// code wrapped in brackets.
        /// </summary>
        public static string Default()
        {
            var pattern = Name + Space + HarnessCode + Space +
                Square + Space + Color + Space + "[" + OptionExpression + "]" + Space + Material;

            return pattern;
        }

        /// <summary>
        /// Splits on single spaces, so two spaces in a row produce an empty part, which becomes an
        /// item with an empty Code. Order is the part's position, which ToPatternize sorts on.
        /// </summary>
        public static List<WireNameCompositionItem> Parse(string pattern)
        {
            // OPTIONEXP is listed before SQ nowhere, so a part containing a longer code is matched
            // by the first code in this list it contains.
            var codes = new List<string>() { Name, HarnessCode, Square, Color , OptionExpression, Material };
            var dicCodes = new Dictionary<string, int>();
            dicCodes.Add(Name, 0);
            dicCodes.Add(HarnessCode, 0);
            dicCodes.Add(Square, 0);
            dicCodes.Add(Color, 0);
            dicCodes.Add(OptionExpression, 0);
            dicCodes.Add(Material, 0);

            // An empty pattern gives one empty part and so one item with an empty Code.
            var parts = pattern.Split(Space[0]);
            var count = parts.Length;
            var results = new List<WireNameCompositionItem>();

            for(int i=0;i< count;i++)
            {
                var part = parts[i];
                var code = Code(part, codes, dicCodes);
                var front = FrontChar(part, code);
                var rear = RearChar(part, code);

                results.Add(new WireNameCompositionItem() { Code = code, Order=i, FrontChar = front, RearChar = rear });
            }
            return results;
        }

        /// <summary>
        /// Sorts the caller's list in place by Order, then joins the items with single spaces; no
        /// trailing space is added.
        /// </summary>
        public static string ToPatternize(List<WireNameCompositionItem> wncis)
        {
            wncis.Sort(SortWireNameCompositionItem);
            var count = wncis.Count;
            var last = count - 1;
            var pattern = string.Empty;

            for(var i=0;i< count;i++)
            {
                pattern += wncis[i].ToString();

                if(i< last)
                {
                    pattern += " ";
                }
            }

            return pattern;
        }

        public static int SortWireNameCompositionItem(WireNameCompositionItem wnci1, WireNameCompositionItem wnci2)
        {
            return wnci1.Order.CompareTo(wnci2.Order);
        }

        /// <summary>
        /// An exact match wins first; otherwise the first listed code that the part contains is
        /// taken, e.g. "[OPTIONEXP]" yields OPTIONEXP. Returns empty when no code is present.
        /// </summary>
        public static string Code(string s, List<string> codes, Dictionary<string, int> dicCodes)
        {
            if (dicCodes.ContainsKey(s)) return s;

            foreach (var code in codes)
            {
                if (s.Contains(code)) return code;
            }
            return string.Empty;
        }

        /// <summary>
        /// vs must hold at least six values in the order name, mat, color, sq, optionExp,
        /// harnessCode, which differs from the order of the codes in the default pattern.
        /// </summary>
        public static string Composite(string pattern, List<string> vs)
        {
            return Composite(pattern, vs[0], vs[1], vs[2], vs[3], vs[4], vs[5]);
        }

        public static string Composite(string pattern, string name, string mat, string color, string sq, string optionExp, string harnessCode)
        {
            // Replacement order matters: NAME, MAT, COLOR and SQ are replaced before OPTIONEXP and
            // HARCODE, so a value inserted earlier that contains a later code word would be
            // replaced again.
            var output = pattern;
            var output1 = Replace(output, Name, name);
            var output2 = Replace(output1, Material, mat);
            var output3 = Replace(output2, Color, color);
            var output4 = Replace(output3, Square, sq);
            var output5 = Replace(output4, OptionExpression, optionExp);
            var output6 = Replace(output5, HarnessCode, harnessCode);

            // An empty last value leaves a trailing space, trimmed here; leading spaces are kept.
            output = output6.TrimEnd();

            // Collapses runs left by empty values, longest first: four, then three, then two
            // spaces. A run of five spaces becomes two after the four-space pass, then one after
            // the two-space pass.
            var patterns = new List<string>() {  "  ", "   ", "    " };
            var count = patterns.Count;
            for (int i = count-1; i >= 0 ; i--)
            {
                var pattern1 = patterns[i];
                var output7 = output.Replace(pattern1, Space);
                if(!output.Equals(output7)) 
                {
                    output = output7;
                }
            }
            return output;
        }

        /// <summary>
        /// With an empty value the code's bracketing characters are removed too, so "[OPTIONEXP]"
        /// vanishes entirely instead of leaving "[]".
        /// </summary>
        private static string Replace(string s, string code, string repValue)
        {
            var src = code;

            if(string.IsNullOrEmpty(repValue))
            {
                var front = FrontChar(s, code);
                var rear = RearChar(s, code);

                src = front + src + rear;
            }

            var output = s.Replace(src, repValue);

            return output;
        }

        /// <summary>
        /// Returns the single character just before the first occurrence of code, or empty when the
        /// code is absent, at the start, or preceded by a space.
        /// </summary>
        public static string FrontChar(string s, string code)
        {
            var idx = s.IndexOf(code);
            if (idx <= 0) return string.Empty;

            var c = s[idx - 1];
            var output = c.ToString();
            if (output.Contains(Space)) return string.Empty;

            return output;
        }
        /// <summary>
        /// Returns the single character just after the first occurrence of code, or empty when the
        /// code is absent, ends the string, or is followed by a space.
        /// </summary>
        public static string RearChar(string s, string code)
        {
            var idx = s.IndexOf(code);
            var length = code.Length;

            // An absent or empty code yields no rear character.
            if (idx < 0 || length == 0) return string.Empty;
            if (idx + length >= s.Length) return string.Empty;

            var c = s[idx + length];
            var output = c.ToString();
            if (output.Contains(Space)) return string.Empty;

            return output;
        }
    }

#if DUPLICATE_COPY // WireNameCompositionItem builds from 009_CircuitDesignPackage/src/Setting/WireNameCompositionItem.cs
    public class WireNameCompositionItem
    {
        public WireNameCompositionItem()
        {
            FrontChar = string.Empty;
            Code = string.Empty;
            RearChar = string.Empty;
            Order = -1;
        }

        public string FrontChar { get; set; }
        public string Code { get; set; }
        public string RearChar { get; set; }
        public int Order { get; set; }

        public override string ToString()
        {
            var output = FrontChar + Code + RearChar;
            return output;
        }
    }
#endif
}
