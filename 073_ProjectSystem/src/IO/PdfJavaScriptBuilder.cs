/*
 * Produces JavaScript for a PDF viewer that shows a popup menu of the given texts. It maps the
 * chosen text back to a named destination and jumps there.
 */
using System.Collections.Generic;
using System.Text;
using Lemonade;
using MongoDB.Bson;

namespace ProjectSystem.IO
{
    public static class PdfJavaScriptBuilder
    {
        private const string Apostrophe = "'";
        private const string Comma = ",";
        private const string SemiColon = ";";
        private const string OpenBracketSmall = "(";
        private const string OpenBracketMiddle = "{";
        private const string OpenBracketLarge = "[";
        private const string CloseBracketSmall = ")";
        private const string CloseBracketMiddle = "}";
        private const string CloseBracketLarge = "]";
        private const string Equal = " = ";
        private const string DictVal = "dict";

        /// <summary>
        /// This builder is shared by all calls and cleared at the start of each one, so the
        /// returned string holds only that call's script.
        /// </summary>
        private static StringBuilder _sb = new StringBuilder();


        private const string PopupSentence1 = "var cRtn = app.popUpMenu(";
        private const string PopupSentence2 = "var dict = {};";
        private const string PopupSentence3 = "if (cRtn != null)";
        private const string PopupSentence4 = "    var command = dict[cRtn];";
        private const string PopupSentence5 = "    this.gotoNamedDest(command);";

        /// <summary>
        /// Each pair is a menu text and a named destination. Both are inserted verbatim between
        /// apostrophes.
        /// </summary>
        public static string PopupMenu(List<Pair<string, string>> menuAndGotoPairs)
        {
            _sb.Clear();
            _sb.Append(PopupSentence1);

            var count = menuAndGotoPairs.Count;
            var last = count - 1;

            // For example, pairs ("A","d1") and ("B","d2") produce: var cRtn =
            // app.popUpMenu('A','B'); var dict = {}; dict['A'] = 'd1'; dict['B'] = 'd2'; followed
            // by the if block.
            for (var i = 0; i < count; i++)
            {
                var menuText = menuAndGotoPairs[i].FirstItem;
                _sb.Append(Apostrophe);
                _sb.Append(menuText);
                _sb.Append(Apostrophe);

                // Only the last text closes the call and ends the statement, while every earlier
                // text is followed by a comma.
                if (i == last)
                {
                    _sb.Append(CloseBracketSmall);
                    _sb.AppendLine(SemiColon);
                }
                else
                {
                    _sb.Append(Comma);
                }
            }
            _sb.AppendLine(PopupSentence2);
            // The dictionary is keyed by the menu text the popup returns. If two pairs share a
            // text, the later assignment wins.
            for (var i = 0; i < count; i++)
            {
                var menuText = menuAndGotoPairs[i].FirstItem;
                var destination = menuAndGotoPairs[i].SecondItem;
                _sb.Append(DictVal);
                _sb.Append(OpenBracketLarge);
                _sb.Append(Apostrophe);
                _sb.Append(menuText);
                _sb.Append(Apostrophe);
                _sb.Append(CloseBracketLarge);
                _sb.Append(Equal);
                _sb.Append(Apostrophe);
                _sb.Append(destination);
                _sb.Append(Apostrophe);
                _sb.Append(SemiColon);
                _sb.AppendLine("");
            }
            // The jump runs only when the popup returned a non-null value.
            _sb.AppendLine(PopupSentence3);
            _sb.AppendLine("{");
            _sb.AppendLine(PopupSentence4);
            _sb.AppendLine(PopupSentence5);
            _sb.AppendLine("}");
            return _sb.ToString();
        }
    }

}
