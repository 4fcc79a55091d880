namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmAddBunchCircuit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddBunchCircuit));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riPceWireSpec = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.riPceOptExp = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.rileName = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.pccWireSpecInput = new DevExpress.XtraEditors.PopupContainerControl();
            this.btnSpecOk = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lueCol = new DevExpress.XtraEditors.LookUpEdit();
            this.lueCSA = new DevExpress.XtraEditors.LookUpEdit();
            this.lueMat = new DevExpress.XtraEditors.LookUpEdit();
            this.pccOptExpInput = new DevExpress.XtraEditors.PopupContainerControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPceWireSpec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPceOptExp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccWireSpecInput)).BeginInit();
            this.pccWireSpecInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueCol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCSA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueMat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccOptExpInput)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riPceWireSpec,
            this.riPceOptExp,
            this.rileName});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.Name = "gridColumn5";
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.Name = "gridColumn6";
            // 
            // gridColumn7
            // 
            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.Name = "gridColumn7";
            // 
            // gridColumn8
            // 
            resources.ApplyResources(this.gridColumn8, "gridColumn8");
            this.gridColumn8.Name = "gridColumn8";
            // 
            // riPceWireSpec
            // 
            resources.ApplyResources(this.riPceWireSpec, "riPceWireSpec");
            this.riPceWireSpec.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riPceWireSpec.Buttons"))))});
            this.riPceWireSpec.Name = "riPceWireSpec";
            // 
            // riPceOptExp
            // 
            resources.ApplyResources(this.riPceOptExp, "riPceOptExp");
            this.riPceOptExp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riPceOptExp.Buttons"))))});
            this.riPceOptExp.Name = "riPceOptExp";
            // 
            // rileName
            // 
            this.rileName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rileName.Buttons"))))});
            this.rileName.Name = "rileName";
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // pccWireSpecInput
            // 
            this.pccWireSpecInput.Controls.Add(this.btnSpecOk);
            this.pccWireSpecInput.Controls.Add(this.labelControl3);
            this.pccWireSpecInput.Controls.Add(this.labelControl2);
            this.pccWireSpecInput.Controls.Add(this.labelControl1);
            this.pccWireSpecInput.Controls.Add(this.lueCol);
            this.pccWireSpecInput.Controls.Add(this.lueCSA);
            this.pccWireSpecInput.Controls.Add(this.lueMat);
            resources.ApplyResources(this.pccWireSpecInput, "pccWireSpecInput");
            this.pccWireSpecInput.Name = "pccWireSpecInput";
            // 
            // btnSpecOk
            // 
            this.btnSpecOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnSpecOk, "btnSpecOk");
            this.btnSpecOk.Name = "btnSpecOk";
            this.btnSpecOk.Click += new System.EventHandler(this.btnSpecOk_Click);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // lueCol
            // 
            resources.ApplyResources(this.lueCol, "lueCol");
            this.lueCol.Name = "lueCol";
            this.lueCol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueCol.Properties.Buttons"))))});
            // 
            // lueCSA
            // 
            resources.ApplyResources(this.lueCSA, "lueCSA");
            this.lueCSA.Name = "lueCSA";
            this.lueCSA.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueCSA.Properties.Buttons"))))});
            // 
            // lueMat
            // 
            resources.ApplyResources(this.lueMat, "lueMat");
            this.lueMat.Name = "lueMat";
            this.lueMat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueMat.Properties.Buttons"))))});
            // 
            // pccOptExpInput
            // 
            resources.ApplyResources(this.pccOptExpInput, "pccOptExpInput");
            this.pccOptExpInput.Name = "pccOptExpInput";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gridControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FrmAddBunchCircuit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pccOptExpInput);
            this.Controls.Add(this.pccWireSpecInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmAddBunchCircuit";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPceWireSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPceOptExp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccWireSpecInput)).EndInit();
            this.pccWireSpecInput.ResumeLayout(false);
            this.pccWireSpecInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueCol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueCSA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueMat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccOptExpInput)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.PopupContainerControl pccWireSpecInput;
        private DevExpress.XtraEditors.SimpleButton btnSpecOk;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit lueCol;
        private DevExpress.XtraEditors.LookUpEdit lueCSA;
        private DevExpress.XtraEditors.LookUpEdit lueMat;
        private DevExpress.XtraEditors.PopupContainerControl pccOptExpInput;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit riPceWireSpec;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit riPceOptExp;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rileName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
    }
}
