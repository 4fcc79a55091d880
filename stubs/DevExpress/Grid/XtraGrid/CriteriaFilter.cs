// Stand-in for DevExpress XtraGrid (not the real library): the view's active filter and a small reader of
// criteria text ("[Field] <> 'x' And Not IsNullOrEmpty([Other])") used to filter rows, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ViewFilter
    {
        private readonly ColumnView view;

        public ViewFilter(ColumnView view) { this.view = view; }

        public void Add(GridColumn column, ColumnFilterInfo filterInfo)
        {
            column.FilterInfo = filterInfo;
            view.RaiseColumnFilterChanged();
        }

        public void Clear() => view.ClearColumnsFilter();

        public bool IsEmpty
        {
            get
            {
                foreach (var column in view.Columns) if (!string.IsNullOrEmpty(column.FilterInfo?.FilterString)) return false;
                return string.IsNullOrEmpty(view.ActiveFilterString);
            }
        }
    }

    internal static partial class CriteriaFilter
    {
        public static string Literal(object value)
        {
            if (value is string s) return "'" + s.Replace("'", "''") + "'";
            if (value is DateTime d) return "#" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (value is bool b) return b ? "True" : "False";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        // Returns a row predicate, or null when the text can't be read.
        public static Predicate<object> Build(string criteria, ColumnView view)
        {
            try
            {
                var parser = new Parser(Tokenize(criteria), view);
                var node = parser.ParseExpression();
                if (!parser.AtEnd) return null;
                return row => IsTrue(node(row));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static bool IsTrue(object value) => value is bool b && b;

        private enum TokenKind { Field, Text, Number, Date, Word, Symbol, End }

        private partial struct Token
        {
            public TokenKind Kind;
            public string Text;
            public override string ToString() => Text;
        }

        private static List<Token> Tokenize(string text)
        {
            var tokens = new List<Token>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '[')
                {
                    int end = text.IndexOf(']', i);
                    if (end < 0) throw new FormatException();
                    tokens.Add(new Token { Kind = TokenKind.Field, Text = text.Substring(i + 1, end - i - 1) });
                    i = end + 1;
                }
                else if (c == '\'')
                {
                    var value = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= text.Length) throw new FormatException();
                        if (text[i] == '\'')
                        {
                            if (i + 1 < text.Length && text[i + 1] == '\'') { value.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        value.Append(text[i++]);
                    }
                    tokens.Add(new Token { Kind = TokenKind.Text, Text = value.ToString() });
                }
                else if (c == '#')
                {
                    int end = text.IndexOf('#', i + 1);
                    if (end < 0) throw new FormatException();
                    tokens.Add(new Token { Kind = TokenKind.Date, Text = text.Substring(i + 1, end - i - 1) });
                    i = end + 1;
                }
                else if (char.IsDigit(c) || (c == '-' && i + 1 < text.Length && char.IsDigit(text[i + 1]) && PrevIsOperator(tokens)))
                {
                    int start = i++;
                    while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.')) i++;
                    if (i < text.Length && "mMdDfFlL".IndexOf(text[i]) >= 0) i++;
                    // The type suffix is only dropped here, so 1.5m gives a double and 10L a long,
                    // whereas the DevExpress criteria parser gives the type the suffix names, such
                    // as decimal for m.
                    tokens.Add(new Token { Kind = TokenKind.Number, Text = text.Substring(start, i - start).TrimEnd('m', 'M', 'd', 'D', 'f', 'F', 'l', 'L') });
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int start = i;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                    tokens.Add(new Token { Kind = TokenKind.Word, Text = text.Substring(start, i - start) });
                }
                else
                {
                    string two = i + 1 < text.Length ? text.Substring(i, 2) : string.Empty;
                    if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "==" || two == "&&" || two == "||")
                    {
                        tokens.Add(new Token { Kind = TokenKind.Symbol, Text = two });
                        i += 2;
                    }
                    else
                    {
                        tokens.Add(new Token { Kind = TokenKind.Symbol, Text = c.ToString() });
                        i++;
                    }
                }
            }
            tokens.Add(new Token { Kind = TokenKind.End, Text = string.Empty });
            return tokens;
        }

        private static bool PrevIsOperator(List<Token> tokens) =>
            tokens.Count == 0 || tokens[tokens.Count - 1].Kind == TokenKind.Symbol && tokens[tokens.Count - 1].Text != ")"
            || tokens[tokens.Count - 1].Kind == TokenKind.Word;

        private sealed partial class Parser
        {
            private readonly List<Token> tokens;
            private readonly ColumnView view;
            private int position;

            public Parser(List<Token> tokens, ColumnView view)
            {
                this.tokens = tokens;
                this.view = view;
            }

            public bool AtEnd => tokens[position].Kind == TokenKind.End;

            private Token Peek => tokens[position];

            private bool IsWord(string word) => Peek.Kind == TokenKind.Word && string.Equals(Peek.Text, word, StringComparison.OrdinalIgnoreCase);

            private bool IsSymbol(string symbol) => Peek.Kind == TokenKind.Symbol && Peek.Text == symbol;

            private void Expect(string symbol)
            {
                if (!IsSymbol(symbol)) throw new FormatException();
                position++;
            }

            public Func<object, object> ParseExpression()
            {
                var left = ParseAnd();
                while (IsWord("Or") || IsSymbol("||"))
                {
                    position++;
                    var l = left;
                    var r = ParseAnd();
                    left = row => IsTrue(l(row)) || IsTrue(r(row));
                }
                return left;
            }

            private Func<object, object> ParseAnd()
            {
                var left = ParseNot();
                while (IsWord("And") || IsSymbol("&&"))
                {
                    position++;
                    var l = left;
                    var r = ParseNot();
                    left = row => IsTrue(l(row)) && IsTrue(r(row));
                }
                return left;
            }

            private Func<object, object> ParseNot()
            {
                if (IsWord("Not") || IsSymbol("!"))
                {
                    position++;
                    var inner = ParseNot();
                    return row => !IsTrue(inner(row));
                }
                return ParseComparison();
            }

            private Func<object, object> ParseComparison()
            {
                var left = ParseOperand();
                if (IsWord("Is"))
                {
                    position++;
                    bool negate = false;
                    if (IsWord("Not")) { negate = true; position++; }
                    if (!IsWord("Null")) throw new FormatException();
                    position++;
                    return row => IsNull(left(row)) != negate;
                }
                bool notIn = false;
                if (IsWord("Not") && tokens[position + 1].Kind == TokenKind.Word
                    && (string.Equals(tokens[position + 1].Text, "In", StringComparison.OrdinalIgnoreCase) || string.Equals(tokens[position + 1].Text, "Like", StringComparison.OrdinalIgnoreCase)))
                {
                    notIn = true;
                    position++;
                }
                if (IsWord("In"))
                {
                    position++;
                    Expect("(");
                    var items = new List<Func<object, object>>();
                    while (!IsSymbol(")"))
                    {
                        items.Add(ParseOperand());
                        if (IsSymbol(",")) position++;
                    }
                    Expect(")");
                    return row =>
                    {
                        object value = left(row);
                        foreach (var item in items) if (ColumnView.CompareValues(value, item(row)) == 0) return !notIn;
                        return notIn;
                    };
                }
                if (IsWord("Like"))
                {
                    position++;
                    var pattern = ParseOperand();
                    return row => Like(Convert.ToString(left(row), CultureInfo.CurrentCulture), Convert.ToString(pattern(row), CultureInfo.CurrentCulture)) != notIn;
                }
                if (IsWord("Between"))
                {
                    position++;
                    Expect("(");
                    var low = ParseOperand();
                    Expect(",");
                    var high = ParseOperand();
                    Expect(")");
                    return row => ColumnView.CompareValues(left(row), low(row)) >= 0 && ColumnView.CompareValues(left(row), high(row)) <= 0;
                }
                if (Peek.Kind == TokenKind.Symbol && (Peek.Text == "=" || Peek.Text == "==" || Peek.Text == "<>" || Peek.Text == "!="
                    || Peek.Text == "<" || Peek.Text == ">" || Peek.Text == "<=" || Peek.Text == ">="))
                {
                    string op = Peek.Text;
                    position++;
                    var right = ParseOperand();
                    return row =>
                    {
                        object a = left(row), b = right(row);
                        if (IsNull(a) || IsNull(b))
                        {
                            bool bothNull = IsNull(a) && IsNull(b);
                            if (op == "=" || op == "==") return bothNull;
                            if (op == "<>" || op == "!=") return !bothNull;
                            return false;
                        }
                        int c = ColumnView.CompareValues(a, Coerce(b, a));
                        switch (op)
                        {
                            case "=": case "==": return c == 0;
                            case "<>": case "!=": return c != 0;
                            case "<": return c < 0;
                            case ">": return c > 0;
                            case "<=": return c <= 0;
                            default: return c >= 0;
                        }
                    };
                }
                return left;
            }

            private Func<object, object> ParseOperand()
            {
                var token = Peek;
                position++;
                switch (token.Kind)
                {
                    case TokenKind.Field:
                        var column = view.Columns.ColumnByFieldName(token.Text) ?? view.Columns.Transient(token.Text);
                        return row => view.GetValue(row, column);
                    case TokenKind.Text:
                        return row => token.Text;
                    case TokenKind.Number:
                        object number = token.Text.Contains(".") ? (object)double.Parse(token.Text, CultureInfo.InvariantCulture) : long.Parse(token.Text, CultureInfo.InvariantCulture);
                        return row => number;
                    case TokenKind.Date:
                        object date = DateTime.Parse(token.Text, CultureInfo.InvariantCulture);
                        return row => date;
                    case TokenKind.Symbol when token.Text == "(":
                        var inner = ParseExpression();
                        Expect(")");
                        return inner;
                    case TokenKind.Word:
                        return ParseWord(token.Text);
                }
                throw new FormatException();
            }

            private Func<object, object> ParseWord(string word)
            {
                if (string.Equals(word, "True", StringComparison.OrdinalIgnoreCase)) return row => true;
                if (string.Equals(word, "False", StringComparison.OrdinalIgnoreCase)) return row => false;
                if (string.Equals(word, "Null", StringComparison.OrdinalIgnoreCase)) return row => null;
                Expect("(");
                var args = new List<Func<object, object>>();
                while (!IsSymbol(")"))
                {
                    args.Add(ParseExpression());
                    if (IsSymbol(",")) position++;
                    else if (!IsSymbol(")")) throw new FormatException();
                }
                Expect(")");
                Func<object, int, string> text = (row, i) => i < args.Count ? Convert.ToString(args[i](row), CultureInfo.CurrentCulture) ?? string.Empty : string.Empty;
                switch (word.ToLowerInvariant())
                {
                    case "isnullorempty": return row => IsNull(args[0](row)) || text(row, 0).Length == 0;
                    case "isnull": return args.Count == 1 ? (row => IsNull(args[0](row))) : row => IsNull(args[0](row)) ? args[1](row) : args[0](row);
                    case "contains": return row => text(row, 0).IndexOf(text(row, 1), StringComparison.CurrentCultureIgnoreCase) >= 0;
                    case "startswith": return row => text(row, 0).StartsWith(text(row, 1), StringComparison.CurrentCultureIgnoreCase);
                    case "endswith": return row => text(row, 0).EndsWith(text(row, 1), StringComparison.CurrentCultureIgnoreCase);
                    case "len": return row => text(row, 0).Length;
                    case "lower": return row => text(row, 0).ToLower();
                    case "upper": return row => text(row, 0).ToUpper();
                    case "trim": return row => text(row, 0).Trim();
                    case "iif": return row => IsTrue(args[0](row)) ? args[1](row) : args[2](row);
                    // Only the functions listed above are known in this stub, so a name like
                    // Concat or Substring makes Build return null, while the DevExpress criteria
                    // language evaluates those functions.
                    default: throw new FormatException();
                }
            }

            private static object Coerce(object value, object like)
            {
                if (value == null || like == null || value.GetType() == like.GetType()) return value;
                try
                {
                    if (like is string) return Convert.ToString(value, CultureInfo.CurrentCulture);
                    if (like is Enum) return value is string s ? Enum.Parse(like.GetType(), s) : Enum.ToObject(like.GetType(), value);
                    if (like is IConvertible) return Convert.ChangeType(value, like.GetType(), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                }
                return value;
            }

            private static bool IsNull(object value) => value == null || value == DBNull.Value;

            private static bool Like(string value, string pattern)
            {
                var regex = new StringBuilder("^");
                foreach (char c in pattern)
                {
                    if (c == '%') regex.Append(".*");
                    else if (c == '_') regex.Append('.');
                    else regex.Append(System.Text.RegularExpressions.Regex.Escape(c.ToString()));
                }
                regex.Append('$');
                return System.Text.RegularExpressions.Regex.IsMatch(value ?? string.Empty, regex.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
        }
    }
}
