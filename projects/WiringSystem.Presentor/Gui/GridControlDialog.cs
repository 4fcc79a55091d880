// Written from its caller because no file of the tree held it: ConvertHelper (053
// Helper/ConvertHelper.DrawingBlocksAndTapes.cs) lists the connectors of an import that the library lacks in this
// dialog: it sets the caption, builds the columns of gridView, binds a table to gridControl and
// carries on with the import only when the dialog closes with OK. Layout in code; captions plain
// English.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace WiringSystem.Presentor.Gui
{
    public class GridControlDialog : XtraForm
    {
        public GridControl gridControl;
        public GridView gridView;
        private SimpleButton m_ok;
        private SimpleButton m_cancel;

        public GridControlDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            gridControl = new GridControl { Dock = DockStyle.Fill };
            gridView = new GridView();
            gridControl.MainView = gridView;
            gridControl.ViewCollection.Add(gridView);
            gridView.GridControl = gridControl;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsView.ShowGroupPanel = false;
            m_ok = new SimpleButton { Text = "Continue", Width = 90, DialogResult = DialogResult.OK };
            m_cancel = new SimpleButton { Text = "Cancel", Width = 90, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { m_cancel, m_ok });
            Controls.Add(gridControl);
            Controls.Add(buttons);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            ClientSize = new Size(560, 400);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
