/*
 * Shows a borderless progress form, set above other windows once its designer controls are built.
 */
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class HsgProgress : DevExpress.XtraEditors.XtraForm
    {
       public HsgProgress()
        {
            this.InitializeComponent();
            // Set after InitializeComponent so the form stays above windows that are not topmost.
            this.TopMost = true;
        }
    }
}
