// Written from its callers because no file of the tree held it: the symbol panel. CircuitEditorApp
// and PackageEditor (027) create it in the symbol-tree container, localize it and hand its tree to
// the application core as SymbolTree; RequestController (037) shows it in a dialog to pick a symbol
// of one part type for a unit request, taking its tree (GetTree) and its preview canvas
// (symCadcontrol), on which it draws the focused symbol. The tree is ProjectSystem.DevxSymbolMainTree,
// filled as the symbol panel PnlNewSymbol fills its tree (the stored symbol tree, else SymbolProjectTreeBuilder:
// projects, folders and their symbol documents). The class stands in this assembly under the namespace its callers name:
// RequestController takes GetTree() as a DevxSymbolMainTree, which the PanelUI.ProjectMgr assembly
// can't reference. Layout in code.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using DevExpress.XtraTreeList.Nodes;

namespace PanelUI.ProjectMgr
{
    public class PnlSymbol : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components = null;
        private SplitContainer split;
        public ProjectSystem.DevxSymbolMainTree SymbolMainTree;
        public ZenbeNex.CadControl symCadcontrol;

        public PnlSymbol()
        {
            PartType = PartType.Undefined;
            InitializeComponent();
        }

        /// <summary>When set, only the symbols of this part type stay in the tree.</summary>
        public PartType PartType { get; set; }

        public IApp App { get; set; }

        public ProjectSystem.DevxSymbolMainTree GetTree()
        {
            return SymbolMainTree;
        }

        public void Localize(IApp app)
        {
            App = app;
            SymbolMainTree.App = app;
            SymbolMainTree.ClearNodes();
            // As the symbol panel (PnlNewSymbol.SymbolTreeBuilder) does: the stored symbol tree
            // when there is one, else the tree built from the symbol folders.
            var cvt = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CircuitDesignPackage.Misc.CVTreeStructure>(NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString()), NetDataPkg.CollectionNames.CVTreeStructure, "SymbolTree");
            if (cvt != null)
                new CircuitDesignPresentor.Action.CVTreeBuilder(cvt, SymbolMainTree, CircuitDesignPresentor.Action.CVTreeBuilder.GetSymbolTreeNodeLevelToImgIdxMap(), new ProjectSystem.Action.SymbolTreeCompositor(SymbolMainTree, true)).Build();
            else
                new ProjectSystem.Action.SymbolProjectTreeBuilder(app, SymbolMainTree).Do();
            if (PartType == PartType.Undefined) return;

            // The symbols (level 2) of other part types are taken out.
            var others = new List<TreeListNode>();
            CollectOtherSymbols(SymbolMainTree.Nodes, others);
            foreach (var node in others) SymbolMainTree.DeleteNode(node);
        }

        private void CollectOtherSymbols(TreeListNodes nodes, List<TreeListNode> others)
        {
            foreach (TreeListNode node in nodes)
            {
                if (SymbolMainTree.GetLevel(node) == 2 && SymbolMainTree.GetCategory(node) != (int)PartType)
                    others.Add(node);
                else
                    CollectOtherSymbols(node.Nodes, others);
            }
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
            this.split = new SplitContainer();
            this.SymbolMainTree = new ProjectSystem.DevxSymbolMainTree();
            this.symCadcontrol = new ZenbeNex.CadControl();
            ((ISupportInitialize)(this.SymbolMainTree)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.SuspendLayout();
            //
            // split
            //
            this.split.Dock = DockStyle.Fill;
            this.split.Orientation = Orientation.Horizontal;
            this.split.Name = "split";
            this.split.Panel1.Controls.Add(this.SymbolMainTree);
            this.split.Panel2.Controls.Add(this.symCadcontrol);
            this.split.Size = new System.Drawing.Size(300, 600);
            this.split.SplitterDistance = 400;
            //
            // SymbolMainTree
            //
            this.SymbolMainTree.Dock = DockStyle.Fill;
            this.SymbolMainTree.Name = "SymbolMainTree";
            //
            // symCadcontrol: the preview starts with an empty drawing, which the preview clears
            // before it draws a symbol.
            //
            this.symCadcontrol.Dock = DockStyle.Fill;
            this.symCadcontrol.Name = "symCadcontrol";
            this.symCadcontrol.FigureContainer = new ZenbeNex.BasicFigureContainer(this.symCadcontrol);
            //
            // PnlSymbol
            //
            this.Controls.Add(this.split);
            this.Name = "PnlSymbol";
            this.Size = new System.Drawing.Size(300, 600);
            ((ISupportInitialize)(this.SymbolMainTree)).EndInit();
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            this.split.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
