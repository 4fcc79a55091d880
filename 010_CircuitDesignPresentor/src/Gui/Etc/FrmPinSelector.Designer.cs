using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using ZenbeNex;
// using Lemonade.Collections; (no file declares this namespace)
using Localization;
using CircuitDesignPackage;
// using CircuitDesignPackage.Util; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper.Library;


namespace CircuitDesignPresentor.Gui.Etc
{
    partial class FrmPinSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPinSelector));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl_Title = new DevExpress.XtraEditors.LabelControl();
            this.Gc_PinSelection = new DevExpress.XtraGrid.GridControl();
            this.Gv_PinSelection = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this._dataSet = new System.Data.DataSet();
            this._dataTable = new System.Data.DataTable();
            this._colId = new System.Data.DataColumn();
            this._colName = new System.Data.DataColumn();
            this._colEnable = new System.Data.DataColumn();
            this._colSchmId = new System.Data.DataColumn();
            this._colSort = new System.Data.DataColumn();
            this._colDiagram = new System.Data.DataColumn();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gc_PinSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_PinSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutControl1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btn_Ok);
            this.panel2.Name = "panel2";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btn_Ok
            // 
            resources.ApplyResources(this.btn_Ok, "btn_Ok");
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.Image")));
            this.layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta")));
            this.layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta")));
            this.layoutControl1.Appearance.DisabledLayoutItem.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.GradientMode")));
            this.layoutControl1.Appearance.DisabledLayoutItem.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.Image")));
            this.layoutControl1.Controls.Add(this.labelControl_Title);
            this.layoutControl1.Controls.Add(this.Gc_PinSelection);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // labelControl_Title
            // 
            resources.ApplyResources(this.labelControl_Title, "labelControl_Title");
            this.labelControl_Title.Name = "labelControl_Title";
            this.labelControl_Title.StyleController = this.layoutControl1;
            // 
            // Gc_PinSelection
            // 
            resources.ApplyResources(this.Gc_PinSelection, "Gc_PinSelection");
            this.Gc_PinSelection.AllowDrop = true;
            this.Gc_PinSelection.Cursor = System.Windows.Forms.Cursors.Default;
            // 
            // 
            // 
            this.Gc_PinSelection.EmbeddedNavigator.AccessibleDescription = resources.GetString("Gc_PinSelection.EmbeddedNavigator.AccessibleDescription");
            this.Gc_PinSelection.EmbeddedNavigator.AccessibleName = resources.GetString("Gc_PinSelection.EmbeddedNavigator.AccessibleName");
            this.Gc_PinSelection.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.Gc_PinSelection.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.Anchor")));
            this.Gc_PinSelection.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.BackgroundImage")));
            this.Gc_PinSelection.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.BackgroundImageLayout")));
            this.Gc_PinSelection.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.ImeMode")));
            this.Gc_PinSelection.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.MaximumSize")));
            this.Gc_PinSelection.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.TextLocation")));
            this.Gc_PinSelection.EmbeddedNavigator.ToolTip = resources.GetString("Gc_PinSelection.EmbeddedNavigator.ToolTip");
            this.Gc_PinSelection.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.ToolTipIconType")));
            this.Gc_PinSelection.EmbeddedNavigator.ToolTipTitle = resources.GetString("Gc_PinSelection.EmbeddedNavigator.ToolTipTitle");
            this.Gc_PinSelection.MainView = this.Gv_PinSelection;
            this.Gc_PinSelection.Name = "Gc_PinSelection";
            this.Gc_PinSelection.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv_PinSelection});
            // 
            // Gv_PinSelection
            // 
            this.Gv_PinSelection.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("Gv_PinSelection.Appearance.FocusedCell.BackColor")));
            this.Gv_PinSelection.Appearance.FocusedCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("Gv_PinSelection.Appearance.FocusedCell.BackColor2")));
            this.Gv_PinSelection.Appearance.FocusedCell.FontSizeDelta = ((int)(resources.GetObject("Gv_PinSelection.Appearance.FocusedCell.FontSizeDelta")));
            this.Gv_PinSelection.Appearance.FocusedCell.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Gv_PinSelection.Appearance.FocusedCell.FontStyleDelta")));
            this.Gv_PinSelection.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Gv_PinSelection.Appearance.FocusedCell.GradientMode")));
            this.Gv_PinSelection.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("Gv_PinSelection.Appearance.FocusedCell.Image")));
            this.Gv_PinSelection.Appearance.FocusedCell.Options.UseBackColor = true;
            this.Gv_PinSelection.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("Gv_PinSelection.Appearance.FocusedRow.BackColor")));
            this.Gv_PinSelection.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("Gv_PinSelection.Appearance.FocusedRow.BackColor2")));
            this.Gv_PinSelection.Appearance.FocusedRow.FontSizeDelta = ((int)(resources.GetObject("Gv_PinSelection.Appearance.FocusedRow.FontSizeDelta")));
            this.Gv_PinSelection.Appearance.FocusedRow.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Gv_PinSelection.Appearance.FocusedRow.FontStyleDelta")));
            this.Gv_PinSelection.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Gv_PinSelection.Appearance.FocusedRow.GradientMode")));
            this.Gv_PinSelection.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("Gv_PinSelection.Appearance.FocusedRow.Image")));
            this.Gv_PinSelection.Appearance.FocusedRow.Options.UseBackColor = true;
            this.Gv_PinSelection.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("Gv_PinSelection.Appearance.HorzLine.BackColor")));
            this.Gv_PinSelection.Appearance.HorzLine.BackColor2 = ((System.Drawing.Color)(resources.GetObject("Gv_PinSelection.Appearance.HorzLine.BackColor2")));
            this.Gv_PinSelection.Appearance.HorzLine.FontSizeDelta = ((int)(resources.GetObject("Gv_PinSelection.Appearance.HorzLine.FontSizeDelta")));
            this.Gv_PinSelection.Appearance.HorzLine.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Gv_PinSelection.Appearance.HorzLine.FontStyleDelta")));
            this.Gv_PinSelection.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Gv_PinSelection.Appearance.HorzLine.GradientMode")));
            this.Gv_PinSelection.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("Gv_PinSelection.Appearance.HorzLine.Image")));
            this.Gv_PinSelection.Appearance.HorzLine.Options.UseBackColor = true;
            this.Gv_PinSelection.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("Gv_PinSelection.Appearance.SelectedRow.BackColor")));
            this.Gv_PinSelection.Appearance.SelectedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("Gv_PinSelection.Appearance.SelectedRow.BackColor2")));
            this.Gv_PinSelection.Appearance.SelectedRow.FontSizeDelta = ((int)(resources.GetObject("Gv_PinSelection.Appearance.SelectedRow.FontSizeDelta")));
            this.Gv_PinSelection.Appearance.SelectedRow.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Gv_PinSelection.Appearance.SelectedRow.FontStyleDelta")));
            this.Gv_PinSelection.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Gv_PinSelection.Appearance.SelectedRow.GradientMode")));
            this.Gv_PinSelection.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("Gv_PinSelection.Appearance.SelectedRow.Image")));
            this.Gv_PinSelection.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(this.Gv_PinSelection, "Gv_PinSelection");
            this.Gv_PinSelection.GridControl = this.Gc_PinSelection;
            this.Gv_PinSelection.Name = "Gv_PinSelection";
            this.Gv_PinSelection.OptionsBehavior.Editable = false;
            this.Gv_PinSelection.OptionsView.ShowGroupPanel = false;
            this.Gv_PinSelection.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Gv_PinSelection_MouseDown);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(288, 240);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.Gc_PinSelection;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 18);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(268, 202);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.labelControl_Title;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(268, 18);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // _dataSet
            // 
            this._dataSet.DataSetName = "NewDataSet";
            this._dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this._dataTable});
            // 
            // _dataTable
            // 
            this._dataTable.Columns.AddRange(new System.Data.DataColumn[] {
            this._colId,
            this._colName,
            this._colEnable,
            this._colSchmId,
            this._colSort,
            this._colDiagram});
            this._dataTable.TableName = "Table1";
            // 
            // _colId
            // 
            this._colId.Caption = "ID";
            this._colId.ColumnName = "_colId";
            this._colId.DataType = typeof(int);
            // 
            // _colName
            // 
            this._colName.Caption = "Pin";
            this._colName.ColumnName = "_colName";
            // 
            // _colEnable
            // 
            this._colEnable.Caption = "Enable";
            this._colEnable.ColumnName = "_colEnable";
            this._colEnable.DataType = typeof(bool);
            // 
            // _colSchmId
            // 
            this._colSchmId.Caption = "SchmId";
            this._colSchmId.ColumnName = "_colSchmId";
            // 
            // _colSort
            // 
            this._colSort.Caption = "Sort";
            this._colSort.ColumnName = "_colSort";
            this._colSort.DataType = typeof(int);
            // 
            // _colDiagram
            // 
            this._colDiagram.Caption = "Diagram";
            this._colDiagram.ColumnName = "_colDiagram";
            // 
            // FrmPinSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.Name = "FrmPinSelector";
            this.Load += new System.EventHandler(this.FrmPinSelector_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Gc_PinSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_PinSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataTable)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        private DataSet _dataSet;
        private DataTable _dataTable;
        private DataColumn _colId;
        private DataColumn _colName;
        private DataColumn _colEnable;
        private DataColumn _colSchmId;
        private DataColumn _colSort;
        private DevExpress.XtraGrid.GridControl Gc_PinSelection;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv_PinSelection;
        private DataColumn _colDiagram;
        private Panel panel2;
        private SimpleButton btn_Ok;
        private SimpleButton btnCancel;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LabelControl labelControl_Title;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        
    }
}
