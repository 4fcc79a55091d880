// Written from its caller because no file of the tree held it: the window CrimpDiagram (053
// Bom/CrimpDiagram.cs) shows a binding (crimp) drawing in. It adds the drawing's panel as a document
// of tabbedView (caption and tag set by the caller), sets the window's caption and shows it
// modeless. The window is one tabbed document area; layout in code.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Gui
{
    public class MFGCadViewer : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DocumentManager documentManager;
        public TabbedView tabbedView;

        public MFGCadViewer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            documentManager = new DocumentManager(components);
            tabbedView = new TabbedView(components);
            ((System.ComponentModel.ISupportInitialize)documentManager).BeginInit();
            documentManager.ContainerControl = this;
            documentManager.View = tabbedView;
            ((System.ComponentModel.ISupportInitialize)documentManager).EndInit();
            ClientSize = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Drawing Viewer";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
