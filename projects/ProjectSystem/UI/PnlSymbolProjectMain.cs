// Written from its callers because no file of the tree held it: the project panel of the Symbol
// module. PackageEditor and CircuitEditorApp create it, dock it in the project-tree container,
// localize it, and hand its tree to the application core as SymbolProjectTree. The tree is the 037
// ProjectSystem.DevxSymbolMainTree: the symbol actions (SymbolProjectCreator, SymbolProjectEditor,
// NewSymbolDiagramCreator, FolderDeletor ...) cast SymbolProjectTree to that class.
using System.ComponentModel;
using System.Windows.Forms;
using CircuitDesignPackage.Document;

namespace ProjectSystem.UI
{
    public class PnlSymbolProjectMain : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components = null;
        public ProjectSystem.DevxSymbolMainTree SymbolMainTree;

        public PnlSymbolProjectMain()
        {
            InitializeComponent();
        }

        public IApp App { get; set; }

        public void Localize(IApp app)
        {
            App = app;
            SymbolMainTree.App = app;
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
            this.SymbolMainTree = new ProjectSystem.DevxSymbolMainTree();
            ((ISupportInitialize)(this.SymbolMainTree)).BeginInit();
            this.SuspendLayout();
            //
            // SymbolMainTree
            //
            this.SymbolMainTree.Dock = DockStyle.Fill;
            this.SymbolMainTree.Name = "SymbolMainTree";
            //
            // PnlSymbolProjectMain
            //
            this.Controls.Add(this.SymbolMainTree);
            this.Name = "PnlSymbolProjectMain";
            this.Size = new System.Drawing.Size(300, 600);
            ((ISupportInitialize)(this.SymbolMainTree)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
