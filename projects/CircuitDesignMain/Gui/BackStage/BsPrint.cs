// Written from its caller because no file of the tree held it: the backstage's Print tab.
// BackStageMain creates it with the application core and the tab's index, docks it in the tab and
// hands its MainPanelControl to the application core (Guis.BackStageTabIndexToPanelCtrls); the
// print command (PrintCmdMgr.Excute) puts the print panel into that control and reads the tab index
// from its Tag, as AboveApp.PrintProject does.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ProjectSystem;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsPrint : XtraUserControl, IStageControl
    {
        private readonly AboveApp _app;

        public BsPrint(AboveApp app, int tabIndex)
        {
            _app = app;
            Name = "BsPrint";
            MainPanelControl = new PanelControl { Dock = DockStyle.Fill, Tag = tabIndex, Name = "MainPanelControl" };
            Controls.Add(MainPanelControl);
        }

        /// <summary>The control the print panel is shown in; its Tag is the Print tab's index.</summary>
        public PanelControl MainPanelControl { get; }

        public void TableLayoutForeColor(Control ctrl, Color color)
        {
        }

        public void BottomPanelForeColor(Control ctrl, Color color)
        {
        }
    }
}
