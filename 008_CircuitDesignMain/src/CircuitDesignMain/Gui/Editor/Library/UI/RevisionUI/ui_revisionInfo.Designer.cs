namespace CircuitDesignMain.Gui.Editor.Library.UI.RevisionUI
{
    partial class ui_revisionInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ui_revisionInfo));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.AdditionalTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gcTerminal = new DevExpress.XtraGrid.GridControl();
            this.gvTerminal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcWireseal = new DevExpress.XtraGrid.GridControl();
            this.gvWireseal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcBlankseal = new DevExpress.XtraGrid.GridControl();
            this.gvBlankseal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Terminal = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Wireseal = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Blankseal = new DevExpress.XtraEditors.LabelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Relation = new DevExpress.XtraEditors.LabelControl();
            this.gcRelation = new DevExpress.XtraGrid.GridControl();
            this.gvRelation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gcLibraryBasis = new DevExpress.XtraGrid.GridControl();
            this.gvLibraryBasis = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcPhysical = new DevExpress.XtraGrid.GridControl();
            this.gvPhysical = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcElectrical = new DevExpress.XtraGrid.GridControl();
            this.gvElectrical = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcETC = new DevExpress.XtraGrid.GridControl();
            this.gvETC = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.AdditionalTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTerminal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTerminal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcWireseal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWireseal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBlankseal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBlankseal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRelation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRelation)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLibraryBasis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLibraryBasis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPhysical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPhysical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcElectrical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElectrical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcETC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvETC)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.AdditionalTableLayout);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // AdditionalTableLayout
            // 
            resources.ApplyResources(this.AdditionalTableLayout, "AdditionalTableLayout");
            this.AdditionalTableLayout.Controls.Add(this.gcTerminal, 0, 1);
            this.AdditionalTableLayout.Controls.Add(this.gcWireseal, 1, 1);
            this.AdditionalTableLayout.Controls.Add(this.gcBlankseal, 2, 1);
            this.AdditionalTableLayout.Controls.Add(this.panelControl2, 0, 0);
            this.AdditionalTableLayout.Controls.Add(this.panelControl3, 1, 0);
            this.AdditionalTableLayout.Controls.Add(this.panelControl4, 2, 0);
            this.AdditionalTableLayout.Controls.Add(this.panelControl5, 3, 0);
            this.AdditionalTableLayout.Controls.Add(this.gcRelation, 3, 1);
            this.AdditionalTableLayout.Name = "AdditionalTableLayout";
            // 
            // gcTerminal
            // 
            resources.ApplyResources(this.gcTerminal, "gcTerminal");
            this.gcTerminal.MainView = this.gvTerminal;
            this.gcTerminal.Name = "gcTerminal";
            this.gcTerminal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTerminal});
            // 
            // gvTerminal
            // 
            this.gvTerminal.GridControl = this.gcTerminal;
            this.gvTerminal.Name = "gvTerminal";
            this.gvTerminal.OptionsBehavior.Editable = false;
            this.gvTerminal.OptionsBehavior.ReadOnly = true;
            this.gvTerminal.OptionsView.AllowCellMerge = true;
            this.gvTerminal.OptionsView.ShowGroupPanel = false;
            this.gvTerminal.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvTerminal_CellMerge);
            // 
            // gcWireseal
            // 
            resources.ApplyResources(this.gcWireseal, "gcWireseal");
            this.gcWireseal.MainView = this.gvWireseal;
            this.gcWireseal.Name = "gcWireseal";
            this.gcWireseal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvWireseal});
            // 
            // gvWireseal
            // 
            this.gvWireseal.GridControl = this.gcWireseal;
            this.gvWireseal.Name = "gvWireseal";
            this.gvWireseal.OptionsBehavior.Editable = false;
            this.gvWireseal.OptionsBehavior.ReadOnly = true;
            this.gvWireseal.OptionsView.AllowCellMerge = true;
            this.gvWireseal.OptionsView.ShowGroupPanel = false;
            this.gvWireseal.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvWireseal_CellMerge);
            // 
            // gcBlankseal
            // 
            resources.ApplyResources(this.gcBlankseal, "gcBlankseal");
            this.gcBlankseal.MainView = this.gvBlankseal;
            this.gcBlankseal.Name = "gcBlankseal";
            this.gcBlankseal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBlankseal});
            // 
            // gvBlankseal
            // 
            this.gvBlankseal.GridControl = this.gcBlankseal;
            this.gvBlankseal.Name = "gvBlankseal";
            this.gvBlankseal.OptionsBehavior.Editable = false;
            this.gvBlankseal.OptionsBehavior.ReadOnly = true;
            this.gvBlankseal.OptionsView.AllowCellMerge = true;
            this.gvBlankseal.OptionsView.ShowGroupPanel = false;
            this.gvBlankseal.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvBlankseal_CellMerge);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl2.Controls.Add(this.lb_Terminal);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // lb_Terminal
            // 
            resources.ApplyResources(this.lb_Terminal, "lb_Terminal");
            this.lb_Terminal.Name = "lb_Terminal";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl3.Controls.Add(this.lb_Wireseal);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // lb_Wireseal
            // 
            resources.ApplyResources(this.lb_Wireseal, "lb_Wireseal");
            this.lb_Wireseal.Name = "lb_Wireseal";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl4.Controls.Add(this.lb_Blankseal);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // lb_Blankseal
            // 
            resources.ApplyResources(this.lb_Blankseal, "lb_Blankseal");
            this.lb_Blankseal.Name = "lb_Blankseal";
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.lb_Relation);
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Name = "panelControl5";
            // 
            // lb_Relation
            // 
            resources.ApplyResources(this.lb_Relation, "lb_Relation");
            this.lb_Relation.Name = "lb_Relation";
            // 
            // gcRelation
            // 
            resources.ApplyResources(this.gcRelation, "gcRelation");
            this.gcRelation.MainView = this.gvRelation;
            this.gcRelation.Name = "gcRelation";
            this.gcRelation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRelation});
            // 
            // gvRelation
            // 
            this.gvRelation.GridControl = this.gcRelation;
            this.gvRelation.Name = "gvRelation";
            this.gvRelation.OptionsBehavior.Editable = false;
            this.gvRelation.OptionsBehavior.ReadOnly = true;
            this.gvRelation.OptionsView.AllowCellMerge = true;
            this.gvRelation.OptionsView.ShowGroupPanel = false;
            this.gvRelation.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvRelation_CellMerge);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.gcLibraryBasis, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.gcPhysical, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.gcElectrical, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.gcETC, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // gcLibraryBasis
            // 
            resources.ApplyResources(this.gcLibraryBasis, "gcLibraryBasis");
            this.gcLibraryBasis.MainView = this.gvLibraryBasis;
            this.gcLibraryBasis.Name = "gcLibraryBasis";
            this.gcLibraryBasis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLibraryBasis});
            // 
            // gvLibraryBasis
            // 
            this.gvLibraryBasis.GridControl = this.gcLibraryBasis;
            this.gvLibraryBasis.Name = "gvLibraryBasis";
            this.gvLibraryBasis.OptionsBehavior.Editable = false;
            this.gvLibraryBasis.OptionsBehavior.ReadOnly = true;
            this.gvLibraryBasis.OptionsView.ShowColumnHeaders = false;
            this.gvLibraryBasis.OptionsView.ShowGroupPanel = false;
            // 
            // gcPhysical
            // 
            resources.ApplyResources(this.gcPhysical, "gcPhysical");
            this.gcPhysical.MainView = this.gvPhysical;
            this.gcPhysical.Name = "gcPhysical";
            this.gcPhysical.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPhysical});
            // 
            // gvPhysical
            // 
            this.gvPhysical.GridControl = this.gcPhysical;
            this.gvPhysical.Name = "gvPhysical";
            this.gvPhysical.OptionsBehavior.Editable = false;
            this.gvPhysical.OptionsBehavior.ReadOnly = true;
            this.gvPhysical.OptionsView.ShowColumnHeaders = false;
            this.gvPhysical.OptionsView.ShowGroupPanel = false;
            // 
            // gcElectrical
            // 
            resources.ApplyResources(this.gcElectrical, "gcElectrical");
            this.gcElectrical.MainView = this.gvElectrical;
            this.gcElectrical.Name = "gcElectrical";
            this.gcElectrical.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvElectrical});
            // 
            // gvElectrical
            // 
            this.gvElectrical.GridControl = this.gcElectrical;
            this.gvElectrical.Name = "gvElectrical";
            this.gvElectrical.OptionsBehavior.Editable = false;
            this.gvElectrical.OptionsBehavior.ReadOnly = true;
            this.gvElectrical.OptionsView.ShowColumnHeaders = false;
            this.gvElectrical.OptionsView.ShowGroupPanel = false;
            // 
            // gcETC
            // 
            resources.ApplyResources(this.gcETC, "gcETC");
            this.gcETC.MainView = this.gvETC;
            this.gcETC.Name = "gcETC";
            this.gcETC.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvETC});
            // 
            // gvETC
            // 
            this.gvETC.GridControl = this.gcETC;
            this.gvETC.Name = "gvETC";
            this.gvETC.OptionsBehavior.Editable = false;
            this.gvETC.OptionsBehavior.ReadOnly = true;
            this.gvETC.OptionsView.ShowColumnHeaders = false;
            this.gvETC.OptionsView.ShowGroupPanel = false;
            // 
            // ui_revisionInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ui_revisionInfo";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.AdditionalTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTerminal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTerminal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcWireseal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWireseal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBlankseal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBlankseal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRelation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRelation)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcLibraryBasis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLibraryBasis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPhysical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPhysical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcElectrical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElectrical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcETC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvETC)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.TableLayoutPanel AdditionalTableLayout;
        public DevExpress.XtraGrid.GridControl gcTerminal;
        public DevExpress.XtraGrid.Views.Grid.GridView gvTerminal;
        public DevExpress.XtraGrid.GridControl gcWireseal;
        public DevExpress.XtraGrid.Views.Grid.GridView gvWireseal;
        public DevExpress.XtraGrid.GridControl gcBlankseal;
        public DevExpress.XtraGrid.Views.Grid.GridView gvBlankseal;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl lb_Terminal;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl lb_Wireseal;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl lb_Blankseal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraGrid.GridControl gcLibraryBasis;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLibraryBasis;
        private DevExpress.XtraGrid.GridControl gcPhysical;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPhysical;
        private DevExpress.XtraGrid.GridControl gcElectrical;
        private DevExpress.XtraGrid.Views.Grid.GridView gvElectrical;
        private DevExpress.XtraGrid.GridControl gcETC;
        private DevExpress.XtraGrid.Views.Grid.GridView gvETC;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.LabelControl lb_Relation;
        private DevExpress.XtraGrid.GridControl gcRelation;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRelation;
    }
}
