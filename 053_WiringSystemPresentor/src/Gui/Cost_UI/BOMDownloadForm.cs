/*
 * Empty DevExpress form; its size and caption are set entirely by InitializeComponent.
 */
namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class BOMDownloadForm : DevExpress.XtraEditors.XtraForm
    {
        public BOMDownloadForm()
        {
            InitializeComponent();
        }
    }
}
