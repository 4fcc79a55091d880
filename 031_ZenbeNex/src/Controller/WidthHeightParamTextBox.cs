/*
 * A text box holding a "w=...,h=..." pair for entering width and height, which protects its label
 * characters w, h, comma and equals from deletion. KeyPress jumps the caret to a value when 'w' or
 * 'h' is typed, and otherwise admits only digits, at most two dots, and backspaces that leave
 * labels intact. KeyDown checks Delete the same way because Delete raises no KeyPress.
 * GetParameters parses the two values, and RefreshParameters writes them back and resizes the box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace ZenbeNex.Controller
{
    public class WidthHeightParamTextBox : TextBox
    {
        /// <summary>
        /// Only the keys are used. They are the characters that Backspace and Delete may not
        /// remove.
        /// </summary>
        private Dictionary<char, bool> _noneDelChars = new Dictionary<char, bool>();

        public WidthHeightParamTextBox()
            : base()
        {
            _noneDelChars.Add('w', true);
            _noneDelChars.Add('h', true);
            _noneDelChars.Add(',', true);
            _noneDelChars.Add('=', true);

            this.Text = "w=,h=";
            this.SelectionStart = this.Text.Length;
            this.SelectionLength = 0;

            this.KeyDown += new KeyEventHandler(WidthHeightParamTextBox_KeyDown);
            this.KeyPress += new KeyPressEventHandler(WidthHeightParamTextBox_KeyPress);
        }

        /// <summary>
        /// Both values stay -1 when the text does not split into exactly two comma parts. Otherwise
        /// TryParse sets its output to 0 on failure, and h is parsed only after w succeeds, so a
        /// bad width gives w = 0 and h = -1. "w=12.5,h=3" gives 12.5 and 3.
        /// </summary>
        public void GetParameters(out double w, out double h)
        {
            w = -1;
            h = -1;
                        
            var txtLine = this.Text;
            string lineTrim = txtLine.Trim();

            string[] parameters = lineTrim.Split(new char[] { ',' });
            if (parameters.Length != 2)
                return;

            string wStr = parameters[0].Replace("w=", "");
            string hStr = parameters[1].Replace("h=", "");

            if (double.TryParse(wStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out w))
            {
                double.TryParse(hStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out h);
            }
        }

        public void RefreshParameters(double w, double h)
        {
            // Writes both values with three decimals in the invariant culture, so 2 and 0.5 become
            // "w=2.000,h=0.500". The box width is then set to the measured text width.
            this.Text = "w=" + w.ToString("0.000", CultureInfo.InvariantCulture) + ",h=" + h.ToString("0.000", CultureInfo.InvariantCulture);
            using (Graphics g = this.CreateGraphics())
            {
                this.Width = (int)g.MeasureString(this.Text, this.Font).Width;
            }
        }

        private void WidthHeightParamTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing 'w' or 'h' moves the caret two places past that letter, just after its '='.
            // In "w=,h=", typing 'h' gives CaretPos 4 and a caret at 5. If the letter is absent,
            // the key falls through and is refused as a non-digit.
            int caretPos = -1;
            if (e.KeyChar == 'w')
                caretPos = CaretPos('w');
            if (e.KeyChar == 'h')
                caretPos = CaretPos('h');

            if (caretPos >= 0)
            {
                this.SelectionStart = caretPos + 1;
                e.Handled = true;
                return;
            }

            int len = this.Text.Length;
            int selStart = this.SelectionStart; // caret position
            
            int leftIndex = selStart - 1;
            int rightIndex = selStart;

            // A caret at either end leaves the missing neighbour as a space, which none of the
            // checks below match.
            char leftChar = ' ', rightChar = ' ';
            if (leftIndex >= 0) leftChar = this.Text[leftIndex];
            if (rightIndex < len) rightChar = this.Text[rightIndex];

            // Backspace is blocked when the selection holds a label character or, with no selection,
            // when the character left of the caret is a label character.
            if (e.KeyChar == 8) // backspace
            {
                // With a selection, any label character inside it blocks the whole backspace.
                if (this.SelectionLength > 0)
                {
                    foreach (char c in this.SelectedText)
                    {
                        if (_noneDelChars.ContainsKey(c))
                            e.Handled = true;
                    }
                    return;
                }

                // At the start of the text there is nothing to the left, so the key passes.
                if (leftIndex < 0)
                    return;

                if (_noneDelChars.ContainsKey(leftChar))
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '.')
            {
                // A dot is refused once the text already holds two dots, one per value, or when it
                // would follow w, h or a comma.
                bool removeKeyEvent = false;
                if (TwoMoreDots())
                    removeKeyEvent = true;
                if (removeKeyEvent == false && leftChar != ' ')
                {
                    switch (leftChar)
                    {
                        case 'w':
                        case 'h':
                        case ',':
                            removeKeyEvent = true;
                            break;
                    }
                }

                if (removeKeyEvent) e.Handled = true;
            }
            else
            {
                // Anything other than a numeric character is refused, and so is any character
                // directly after w, h or a comma, which keeps digits out of the labels.
                if (!Char.IsNumber(e.KeyChar))
                    e.Handled = true;

                if (leftChar != ' ')
                {
                    switch (leftChar)
                    {
                         case 'w':
                         case 'h':
                         case ',':
                            e.Handled = true;
                            break;
                    }
                }
            }
        }

        private void WidthHeightParamTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // With a selection, any label character in it suppresses Delete. Without one, the
            // character right of the caret is checked, since that is the one Delete would remove.
            if (e.KeyCode == Keys.Delete)
            {
                var selText = this.SelectedText;
                if (!string.IsNullOrEmpty(selText))
                {
                    for (int i = 0, n = selText.Length; i < n; i++)
                    {
                        char c = selText[i];

                        if (_noneDelChars.ContainsKey(c))
                            e.SuppressKeyPress = true;
                    }
                }
                else
                {
                    int selStart = this.SelectionStart; // caret position
                    if (selStart < this.Text.Length)
                    {
                        char c = this.Text[selStart];
                        if (_noneDelChars.ContainsKey(c))
                            e.SuppressKeyPress = true;
                    }

                }
            }
        }

        /// <summary>
        /// Counts dots over the whole text and stops at the second.
        /// </summary>
        private bool TwoMoreDots()
        {
            var len = this.Text.Length;
            int dotCount = 0;
            for (int i = 0; i < len; i++)
            {
                if (this.Text[i] == '.')
                {
                    dotCount++;
                    if (dotCount >= 2)
                        return true;
                }
            }

            return false;
        }

       /// <summary>
       /// Returns the index just after the first occurrence of the character, or -1 when it is
       /// absent.
       /// </summary>
       private int CaretPos(char c)
        {
            int n = this.Text.Length;

            for (int i = 0; i < n; i++)
            {    
                if (this.Text[i] == c)
                    return i + 1;
            }

            return -1;
        }
    }
}
