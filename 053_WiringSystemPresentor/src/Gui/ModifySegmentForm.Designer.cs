using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
namespace WiringSystem.Presentor.Gui
{
    partial class ModifySegmentForm
    {
        private SimpleButton simpleButton_add;
        private SimpleButton simpleButton_del;
        private SimpleButton simpleButton_OK;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn LengthColumn;
        private RepositoryItemTextEdit LengthTextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn TapeColumn;
        private RepositoryItemComboBox TapeCombobox;
        private DevExpress.XtraGrid.Columns.GridColumn MethodColumn;
        private RepositoryItemComboBox MethodCombobox;
        private DevExpress.XtraGrid.Columns.GridColumn OptionColumn;
        private RepositoryItemTextEdit AddWidthTextEdit;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButton_add = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_del = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_OK = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TapeCombobox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.MethodCombobox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.LengthTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.AddWidthTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.LengthColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TapeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MethodColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TapeCombobox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MethodCombobox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LengthTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddWidthTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton_add
            // 
            this.simpleButton_add.Location = new System.Drawing.Point(331, 12);
            this.simpleButton_add.Name = "simpleButton_add";
            this.simpleButton_add.Size = new System.Drawing.Size(41, 28);
            this.simpleButton_add.TabIndex = 3;
            this.simpleButton_add.Text = "+";
            this.simpleButton_add.Click += new System.EventHandler(this.m_btnAddRow_Click);
            this.simpleButton_add.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // simpleButton_del
            // 
            this.simpleButton_del.Location = new System.Drawing.Point(331, 44);
            this.simpleButton_del.Name = "simpleButton_del";
            this.simpleButton_del.Size = new System.Drawing.Size(41, 29);
            this.simpleButton_del.TabIndex = 4;
            this.simpleButton_del.Text = "-";
            this.simpleButton_del.Click += new System.EventHandler(this.m_btnDeleteRow_Click);
            this.simpleButton_del.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // simpleButton_OK
            // 
            this.simpleButton_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton_OK.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButton_OK.Appearance.Options.UseFont = true;
            this.simpleButton_OK.Location = new System.Drawing.Point(150, 83);
            this.simpleButton_OK.Name = "simpleButton_OK";
            this.simpleButton_OK.Size = new System.Drawing.Size(75, 36);
            this.simpleButton_OK.TabIndex = 2;
            this.simpleButton_OK.Text = "OK";
            this.simpleButton_OK.Click += new System.EventHandler(this.simpleButton_OK_Click);
            this.simpleButton_OK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.Location = new System.Drawing.Point(12, 12);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.TapeCombobox,
            this.MethodCombobox,
            this.LengthTextEdit,
            this.AddWidthTextEdit});
            this.gridControl.Size = new System.Drawing.Size(310, 59);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // gridView
            // 
            this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.RowHeight = 18;
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // TapeCombobox
            // 
            this.TapeCombobox.Appearance.Options.UseTextOptions = true;
            this.TapeCombobox.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TapeCombobox.AutoHeight = false;
            this.TapeCombobox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TapeCombobox.Name = "TapeCombobox";
            this.TapeCombobox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // MethodCombobox
            // 
            this.MethodCombobox.Appearance.Options.UseTextOptions = true;
            this.MethodCombobox.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MethodCombobox.AutoHeight = false;
            this.MethodCombobox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MethodCombobox.Items.AddRange(new object[] {
            "B",
            "A",
            "C",
            "M"});
            this.MethodCombobox.Name = "MethodCombobox";
            this.MethodCombobox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // LengthTextEdit
            // 
            this.LengthTextEdit.Appearance.Options.UseTextOptions = true;
            this.LengthTextEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LengthTextEdit.AutoHeight = false;
            this.LengthTextEdit.Mask.EditMask = "D";
            this.LengthTextEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.LengthTextEdit.Mask.UseMaskAsDisplayFormat = true;
            this.LengthTextEdit.Name = "LengthTextEdit";
            this.LengthTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // AddWidthTextEdit
            // 
            this.AddWidthTextEdit.Appearance.Options.UseTextOptions = true;
            this.AddWidthTextEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AddWidthTextEdit.AutoHeight = false;
            this.AddWidthTextEdit.Mask.EditMask = "n2";
            this.AddWidthTextEdit.Mask.UseMaskAsDisplayFormat = true;
            this.AddWidthTextEdit.Name = "AddWidthTextEdit";
            // 
            // LengthColumn
            // 
            this.LengthColumn.Name = "LengthColumn";
            // 
            // TapeColumn
            // 
            this.TapeColumn.Name = "TapeColumn";
            // 
            // MethodColumn
            // 
            this.MethodColumn.Name = "MethodColumn";
            // 
            // OptionColumn
            // 
            this.OptionColumn.Name = "OptionColumn";
            // 
            // ModifySegmentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 131);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.simpleButton_OK);
            this.Controls.Add(this.simpleButton_del);
            this.Controls.Add(this.simpleButton_add);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifySegmentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Segment modify";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TapeCombobox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MethodCombobox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LengthTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddWidthTextEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
