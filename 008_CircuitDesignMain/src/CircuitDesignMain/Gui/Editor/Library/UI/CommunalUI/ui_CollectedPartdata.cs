/*
 * Shows two user controls side by side in a maximized tool window: a ucShapedata in the left panel
 * and a ucPartdata in the right, both created with the same AboveApp. Closing the window sets the
 * library manager's Customview back to null.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ProjectSystem;
using CircuitDesignMain.Gui.Editor.Library.UC.CommunalUC;

namespace CircuitDesignMain.Gui.Editor.Library.UI.CommunalUI
{
    public partial class ui_CollectedPartdata : DevExpress.XtraEditors.XtraForm
    {
        #region Property

        AboveApp _app;

        ucPartdata dataUI;
        ucShapedata shapeUI;

        #endregion

        #region Construct

        public ui_CollectedPartdata(AboveApp app)
        {
            InitializeComponent();

            _app = app;

            // Runs after InitializeComponent, which creates the host panels, and after _app is
            // set, because both controls take it.
            InitPanelUI();
        }

        #endregion

        #region Method

        private void InitPanelUI()
        {
            // Clearing first means a repeat call replaces the hosted control instead of stacking a
            // second one.
            dataPanel.Controls.Clear();
            dataUI = new ucPartdata(_app);
            dataPanel.Controls.Add(dataUI);
            dataUI.Dock = DockStyle.Fill;

            shapePanel.Controls.Clear();
            shapeUI = new ucShapedata(_app);
            shapePanel.Controls.Add(shapeUI);
            shapeUI.Dock = DockStyle.Fill;
        }

        #endregion

        #region Event

        private void ui_CollectedPartdata_FormClosed(object sender, FormClosedEventArgs e)
        {
            _app.LibraryManager.Gui.Customview = null;
        }

        #endregion


    }
}
