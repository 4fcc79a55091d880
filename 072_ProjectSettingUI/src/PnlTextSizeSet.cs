/*
 * Shows text size settings in a grid and passes key-down events to a KeyEditController built for
 * PanelKeys.TxtSize.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    [Localizable(true)]
    public partial class PnlTextSizeSet : DevExpress.XtraEditors.XtraUserControl
    {
        KeyEditController _kec;

        public PnlTextSizeSet()
        {
            InitializeComponent();

            _kec = new KeyEditController(PanelKeys.TxtSize, this.gc, this.gv);

            this.gv.KeyDown += new KeyEventHandler(gv_KeyDown);
            this.gv.KeyUp += new KeyEventHandler(gv_KeyUp);
        }

        /// <summary>
        /// Posts the active editor's value after every key release, so typed values reach the grid
        /// without leaving the cell.
        /// </summary>
        void gv_KeyUp(object sender, KeyEventArgs e)
        {
            this.gv.PostEditor();
        }

        void gv_KeyDown(object sender, KeyEventArgs e)
        {
            _kec.Do(e);
        }
    }
}
