// Written from its caller because no file of the tree holds it: the progress
// dialog of the 008 library editor's part delete (MainFormEvent.RowDelete: "delete cavity and pin",
// new FrmProgressbar(ids).ShowDialog(), then Complete decides whether the list is reloaded). Once
// shown it deletes the parts one by one with their cavities and pins (DBCommand.DeleteBaseDatas, as
// the part form's delete does), moves the bar after each, and closes; Complete is true when every
// part was deleted. Layout in code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.XtraEditors;

namespace Gui.Library.UI
{
    public class FrmProgressbar : XtraForm
    {
        private readonly List<string> _ids;
        private ProgressBar _bar;

        public FrmProgressbar(List<string> ids)
        {
            _ids = ids ?? new List<string>();
            _bar = new ProgressBar { Dock = DockStyle.Fill, Minimum = 0, Maximum = Math.Max(1, _ids.Count), Name = "progressBar" };
            Controls.Add(_bar);
            Name = "FrmProgressbar";
            Text = "Deleting";
            ClientSize = new Size(400, 40);
            StartPosition = FormStartPosition.CenterParent;
            Shown += FrmProgressbar_Shown;
        }

        /// <summary>True when every part was deleted.</summary>
        public bool Complete { get; private set; }

        private void FrmProgressbar_Shown(object sender, EventArgs e)
        {
            bool all = true;
            for (int i = 0; i < _ids.Count; i++)
            {
                if (!DBCommand.DeleteBaseDatas(new List<string> { _ids[i] })) all = false;
                _bar.Value = i + 1;
                Application.DoEvents();
            }
            Complete = all;
            Close();
        }
    }
}
