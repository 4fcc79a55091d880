// Written from its caller because no file of the tree held it: FindHelper (053 Helper/FindHelper.CostPositionAndCircuitHighlight.cs,
// "FCIR (Find circuit)") asks for a line of text with it. The caller hides the complete-match check box,
// shows the note label with an example and reads InputString after OK.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor
{
    /// <summary>
    /// A dialog for one line of text, with a note under it and a "complete match" check box.
    /// </summary>
    public class Insert_Text : XtraForm
    {
        public TextEdit textEditInput;
        public CheckEdit checkEditCompleteMatch;
        public LabelControl labelControlNote;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;

        public Insert_Text()
        {
            textEditInput = new TextEdit { Location = new Point(12, 12), Width = 300 };
            labelControlNote = new LabelControl { Location = new Point(12, 40), AutoSize = true, Visible = false };
            checkEditCompleteMatch = new CheckEdit { Location = new Point(12, 62), Width = 200, Text = "Complete match" };
            simpleButtonOk = new SimpleButton { Text = "OK", Location = new Point(156, 92), DialogResult = DialogResult.OK };
            simpleButtonCancel = new SimpleButton { Text = "Cancel", Location = new Point(237, 92), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { textEditInput, labelControlNote, checkEditCompleteMatch, simpleButtonOk, simpleButtonCancel });
            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            ClientSize = new Size(324, 124);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        /// <summary>The text entered.</summary>
        public string InputString
        {
            get { return textEditInput.Text; }
        }

        /// <summary>Whether the text must match completely.</summary>
        public bool CompleteMatch
        {
            get { return checkEditCompleteMatch.Checked; }
        }
    }
}
