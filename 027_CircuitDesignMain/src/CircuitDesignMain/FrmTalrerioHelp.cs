/*
 * Shows the bundled package manual PDF in a viewer inside a resizable tool window. If the file is
 * absent from the HelpFile folder beside the executable, the viewer stays empty.
 */
using System.Windows.Forms;
using CircuitDesignMain;

namespace CircuitDesignMain
{
    public partial class FrmTalrerioHelp : DevExpress.XtraEditors.XtraForm
    {
        public FrmTalrerioHelp()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            var appPath = Application.StartupPath;
            var mngPath = System.IO.Path.Combine(appPath, "HelpFile");
            var filePath = mngPath + "\\TorroRo Package Manual (Mix).pdf";
            if (!System.IO.File.Exists(filePath)) return;
            this.pdfViewer1.LoadDocument(filePath);
        }
    }


}
