// Written from its callers because no file of the tree held it: the project panel of the Sub/Work
// module. PackageEditor creates it, docks it in the project-tree container when the Sub module is
// active, localizes it and its tree, and hands the tree to the application core as ProjectTree;
// AppGuis keeps it as SubProjectPanel and AboveApp binds its tree to the SubProjectTreeController.
// The tree is the 037 DevxSubMainTree (SubTreeCompositor works on it); it keeps the name
// MfgProjectMainTree that the callers read, as on the manufacturing panel this one mirrors.
using System.ComponentModel;
using System.Windows.Forms;
using CircuitDesignPackage.Document;

namespace ProjectSystem
{
    public class PnlSubProjectMain : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components = null;
        public DevxSubMainTree MfgProjectMainTree;

        public PnlSubProjectMain()
        {
            InitializeComponent();
        }

        public IApp App { get; set; }

        public void Localize(IApp app)
        {
            App = app;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MfgProjectMainTree = new DevxSubMainTree();
            ((ISupportInitialize)(this.MfgProjectMainTree)).BeginInit();
            this.SuspendLayout();
            //
            // MfgProjectMainTree
            //
            this.MfgProjectMainTree.Dock = DockStyle.Fill;
            this.MfgProjectMainTree.Name = "MfgProjectMainTree";
            //
            // PnlSubProjectMain
            //
            this.Controls.Add(this.MfgProjectMainTree);
            this.Name = "PnlSubProjectMain";
            this.Size = new System.Drawing.Size(300, 600);
            ((ISupportInitialize)(this.MfgProjectMainTree)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
