// Written from its caller because no file of the tree held it: the library viewer (ucNew) shows
// this panel in its detail area while no part's details are shown, and hides it when a part's
// detail panel comes up. Layout in code, caption plain English.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignMain.Gui.Editor.Library.UC.View
{
    public class PnlEmpty : XtraUserControl
    {
        public PnlEmpty()
        {
            var label = new Label();
            SuspendLayout();
            label.Name = "LblEmpty";
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "Select a part to show its details.";
            Controls.Add(label);
            Name = "PnlEmpty";
            Size = new Size(300, 200);
            ResumeLayout(false);
        }
    }
}
