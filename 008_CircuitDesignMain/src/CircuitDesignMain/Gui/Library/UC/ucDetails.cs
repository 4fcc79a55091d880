/*
 * Lays out a library detail panel as a vertical split. The upper pane holds Symbol and Image tabs,
 * and the lower pane holds a tree list. The constructor only builds these controls.
 */
namespace CircuitDesignMain.Gui.Library.UC
{
    using CircuitDesignPackage.Data;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ucDetails : UserControl
    {
        private IContainer components = null;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabPage TabImage;
        private DevExpress.XtraTab.XtraTabPage TabSymbol;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;

        public ucDetails(string Id, string module)
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The split fills the control, the tab control opens on Symbol, and the picture edit fills
        /// the Image tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabSymbol = new DevExpress.XtraTab.XtraTabPage();
            this.TabImage = new DevExpress.XtraTab.XtraTabPage();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            ((ISupportInitialize)this.splitContainerControl1).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)this.xtraTabControl1).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabImage.SuspendLayout();
            ((ISupportInitialize)this.treeList1).BeginInit();
            ((ISupportInitialize)this.pictureEdit1.Properties).BeginInit();
            base.SuspendLayout();
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(0x15d, 0x2af);
            this.splitContainerControl1.SplitterPosition = 0xe0;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabSymbol;
            this.xtraTabControl1.Size = new System.Drawing.Size(0x15d, 0xe0);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.TabSymbol, this.TabImage });
            this.TabSymbol.Name = "TabSymbol";
            this.TabSymbol.Size = new System.Drawing.Size(0x157, 0xc1);
            this.TabSymbol.Text = "Symbol";
            this.TabImage.Controls.Add(this.pictureEdit1);
            this.TabImage.Name = "TabImage";
            this.TabImage.Size = new System.Drawing.Size(0x157, 0xc1);
            this.TabImage.Text = "Image";
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.Size = new System.Drawing.Size(0x15d, 0x1ca);
            this.treeList1.TabIndex = 0;
            this.pictureEdit1.Dock = DockStyle.Fill;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(0x157, 0xc1);
            this.pictureEdit1.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.splitContainerControl1);
            base.Name = "ucDetails";
            base.Size = new System.Drawing.Size(0x15d, 0x2af);
            ((ISupportInitialize)this.splitContainerControl1).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)this.xtraTabControl1).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabImage.ResumeLayout(false);
            ((ISupportInitialize)this.treeList1).EndInit();
            ((ISupportInitialize)this.pictureEdit1.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
