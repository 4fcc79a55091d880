/*
 * Builds the text of a PDF JavaScript snippet that shows a popup menu of labels and jumps to the
 * named destination paired with the chosen label. PopupMenu writes three parts, in order, into one
 * shared StringBuilder. First comes the app.popUpMenu call listing each label, then a dict object
 * literal mapping each label to its destination, and last a guarded lookup that passes the mapped
 * value to gotoNamedDest. Each label and destination goes through EscapeLiteral before it is
 * placed inside single quotes.
 */
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ProjectSystem.IO
{
    /// <summary>
    /// Plain holder that pairs a page number with a menu name and a command id; all three can be
    /// set after construction.
    /// </summary>
    public class PdfGoToMenu
    {
        public PdfGoToMenu(int pageNumber, string name, string command)
        {
            this.PageNumber = pageNumber;
            this.Name = name;
            this.CommandId = command;
        }

        public int PageNumber { get; set; }
        public string Name { get; set; }
        public string CommandId { get; set; }
    }

    public static class PdfJavaScriptBuilder
    {
        const string Apostrophe = "'";
        const string Comma = ",";
        const string SemiColon = ";";
        const string OpenBracketSmall = "(";
        const string OpenBracketMiddle = "{";
        const string OpenBracketLarge = "[";
        const string CloseBracketSmall = ")";
        const string CloseBracketMiddle = "}";
        const string CloseBracketLarge = "]";
        const string Equal = " = ";
        const string DictVal = "dict";

        const string PopupSentence1 = "var cRtn = app.popUpMenu(";
        const string PopupSentence2 = "var dict = {};";
        const string PopupSentence3 = "if (cRtn != null)";
        const string PopupSentence4 = @"    var command = dict[cRtn];";
        const string PopupSentence5 = @"    this.gotoNamedDest(command);";

        /// <summary>
        /// Reused across calls and cleared at the start of PopupMenu, so each returned string holds
        /// only the output of that call.
        /// </summary>
        static StringBuilder _sb = new StringBuilder();
        public static string PopupMenu(List<Pair<string, string>> menuAndGotoPairs)
        {
            _sb.Clear();
            _sb.Append(PopupSentence1);
            int pairCount = menuAndGotoPairs.Count;
            // Index of the last pair, whose label closes the argument list with ");" instead of a
            // comma. For the pairs A, B and C the first line becomes var cRtn =
            // app.popUpMenu('A','B','C');
            int menuLoopCount = pairCount - 1;
            for (int i = 0; i < pairCount; i++)
            {
                string menu = EscapeLiteral(menuAndGotoPairs[i].FirstItem);
                _sb.Append(Apostrophe);
                _sb.Append(menu);
                _sb.Append(Apostrophe);
                if (i == menuLoopCount)
                {
                    _sb.Append(CloseBracketSmall);
                    _sb.AppendLine(SemiColon);
                }                    
                else
                    _sb.Append(Comma);
            }

            // Labels are repeated as dict keys so the label the popup returns can be mapped back
            // to its destination. When labels repeat, the last assignment wins in the script.
            _sb.AppendLine(PopupSentence2);
            for (int i = 0; i < pairCount; i++)
            {
                string menu = EscapeLiteral(menuAndGotoPairs[i].FirstItem);
                string gotoName = EscapeLiteral(menuAndGotoPairs[i].SecondItem);
                _sb.Append(DictVal);
                _sb.Append(OpenBracketLarge);
                _sb.Append(Apostrophe);
                _sb.Append(menu);
                _sb.Append(Apostrophe);
                _sb.Append(CloseBracketLarge);
                _sb.Append(Equal);
                _sb.Append(Apostrophe);
                _sb.Append(gotoName);
                _sb.Append(Apostrophe);
                _sb.Append(SemiColon);
                _sb.AppendLine("");
            }

            _sb.AppendLine(PopupSentence3);
            _sb.AppendLine(OpenBracketMiddle);
            _sb.AppendLine(PopupSentence4);
            _sb.AppendLine(PopupSentence5);
            _sb.AppendLine(CloseBracketMiddle);
            return _sb.ToString();
        }

        private static string EscapeLiteral(string value)
        {
            if (value == null)
                return null;
            // Backslashes are doubled first so the backslashes added for quotes and line breaks
            // are not doubled again. For example a'b becomes a\'b, and a line break becomes \n
            // inside the quoted literal. Null is returned as null.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
