namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class ConnectorConvertForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_each = new System.Windows.Forms.ToolStripMenuItem();
            this.locationNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manufacturerNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_all = new System.Windows.Forms.ToolStripMenuItem();
            this.cadControl_connectorConvert = new ZenbeNex.CadControl();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_edit});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1014, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_edit
            // 
            this.ToolStripMenuItem_edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_each,
            this.ToolStripMenuItem_all});
            this.ToolStripMenuItem_edit.Name = "ToolStripMenuItem_edit";
            this.ToolStripMenuItem_edit.Size = new System.Drawing.Size(47, 20);
            this.ToolStripMenuItem_edit.Text = "(Edit)";
            // 
            // ToolStripMenuItem_each
            // 
            this.ToolStripMenuItem_each.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.locationNameToolStripMenuItem,
            this.partNumberToolStripMenuItem,
            this.manufacturerNumberToolStripMenuItem});
            this.ToolStripMenuItem_each.Name = "ToolStripMenuItem_each";
            this.ToolStripMenuItem_each.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItem_each.Text = "Convert_each";
            // 
            // locationNameToolStripMenuItem
            // 
            this.locationNameToolStripMenuItem.Name = "locationNameToolStripMenuItem";
            this.locationNameToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.locationNameToolStripMenuItem.Text = "LocationName";
            this.locationNameToolStripMenuItem.Click += new System.EventHandler(this.locationNameToolStripMenuItem_Click);
            // 
            // partNumberToolStripMenuItem
            // 
            this.partNumberToolStripMenuItem.Name = "partNumberToolStripMenuItem";
            this.partNumberToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.partNumberToolStripMenuItem.Text = "PartNumber";
            this.partNumberToolStripMenuItem.Click += new System.EventHandler(this.partNumberToolStripMenuItem_Click);
            // 
            // manufacturerNumberToolStripMenuItem
            // 
            this.manufacturerNumberToolStripMenuItem.Name = "manufacturerNumberToolStripMenuItem";
            this.manufacturerNumberToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.manufacturerNumberToolStripMenuItem.Text = "ManufacturerNumber";
            this.manufacturerNumberToolStripMenuItem.Click += new System.EventHandler(this.manufacturerNumberToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_all
            // 
            this.ToolStripMenuItem_all.Name = "ToolStripMenuItem_all";
            this.ToolStripMenuItem_all.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItem_all.Text = "Convert_all";
            this.ToolStripMenuItem_all.Click += new System.EventHandler(this.ToolStripMenuItem_all_Click);
            // 
            // cadControl_connectorConvert
            // 
            this.cadControl_connectorConvert.ApplySkipBlocksWhileCameraControlled = false;
            this.cadControl_connectorConvert.BackColor = System.Drawing.Color.Black;
            this.cadControl_connectorConvert.CanDrawHitTestBitmap = true;
            this.cadControl_connectorConvert.CrossHairColor = System.Drawing.Color.WhiteSmoke;
            this.cadControl_connectorConvert.CrossHairStyle = ((ZenbeNex.CrossHairStyle)(2));
            this.cadControl_connectorConvert.Cursor = System.Windows.Forms.Cursors.Default;
            this.cadControl_connectorConvert.CursorShown = true;
            this.cadControl_connectorConvert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cadControl_connectorConvert.Id = null;
            this.cadControl_connectorConvert.Location = new System.Drawing.Point(0, 24);
            this.cadControl_connectorConvert.Name = "cadControl_connectorConvert";
            this.cadControl_connectorConvert.ShowGravitySnapbox = false;
            this.cadControl_connectorConvert.Size = new System.Drawing.Size(1014, 643);
            this.cadControl_connectorConvert.SizeControlTriggered = false;
            this.cadControl_connectorConvert.SurfaceColor = System.Drawing.Color.Black;
            this.cadControl_connectorConvert.TabIndex = 4;
            // 
            // ConnectorConvertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 667);
            this.Controls.Add(this.cadControl_connectorConvert);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConnectorConvertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ConnectorConvertForm";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_edit;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_each;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_all;
        private ZenbeNex.CadControl cadControl_connectorConvert;
        private System.Windows.Forms.ToolStripMenuItem locationNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem partNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manufacturerNumberToolStripMenuItem;
    }
}
