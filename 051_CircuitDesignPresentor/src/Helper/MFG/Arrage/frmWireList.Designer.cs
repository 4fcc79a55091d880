namespace CircuitDesignPresentor.Helper.MFG.Arrage
{
    partial class frmWireList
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWireList));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            this.btnValidationChk = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.bntOpenFile = new System.Windows.Forms.Button();
            this.btnSaveTemplateFile = new System.Windows.Forms.Button();
            this.gridConnector = new DevExpress.XtraGrid.GridControl();
            this.gridConnectorView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemPopupContainerEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.WireListGrid = new DevExpress.XtraGrid.GridControl();
            this.WireListGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cb_plate = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cb_pinType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cb_eDevLibrary = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btn_harnessCode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.txt_wireTemperture = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.txt_wireLength = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.txt_name = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.puc_optionCode = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.puc_library = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.cb_wireCSA = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cb_wireColor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridConnector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConnectorView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireListGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_plate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_pinType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_eDevLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_harnessCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_wireTemperture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_wireLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.puc_optionCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.puc_library)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_wireCSA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_wireColor)).BeginInit();
            this.SuspendLayout();
            // 
            // btnValidationChk
            // 
            resources.ApplyResources(this.btnValidationChk, "btnValidationChk");
            this.btnValidationChk.Name = "btnValidationChk";
            this.btnValidationChk.UseVisualStyleBackColor = true;
            this.btnValidationChk.Click += new System.EventHandler(this.btnValidationChk_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bntOpenFile
            // 
            resources.ApplyResources(this.bntOpenFile, "bntOpenFile");
            this.bntOpenFile.Name = "bntOpenFile";
            this.bntOpenFile.UseVisualStyleBackColor = true;
            this.bntOpenFile.Click += new System.EventHandler(this.bntOpenFile_Click);
            // 
            // btnSaveTemplateFile
            // 
            resources.ApplyResources(this.btnSaveTemplateFile, "btnSaveTemplateFile");
            this.btnSaveTemplateFile.Name = "btnSaveTemplateFile";
            this.btnSaveTemplateFile.UseVisualStyleBackColor = true;
            this.btnSaveTemplateFile.Click += new System.EventHandler(this.btnSaveTemplateFile_Click);
            // 
            // gridConnector
            // 
            resources.ApplyResources(this.gridConnector, "gridConnector");
            this.gridConnector.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridConnector.EmbeddedNavigator.AccessibleDescription");
            this.gridConnector.EmbeddedNavigator.AccessibleName = resources.GetString("gridConnector.EmbeddedNavigator.AccessibleName");
            this.gridConnector.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridConnector.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridConnector.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridConnector.EmbeddedNavigator.Anchor")));
            this.gridConnector.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridConnector.EmbeddedNavigator.BackgroundImage")));
            this.gridConnector.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridConnector.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridConnector.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridConnector.EmbeddedNavigator.ImeMode")));
            this.gridConnector.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridConnector.EmbeddedNavigator.MaximumSize")));
            this.gridConnector.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridConnector.EmbeddedNavigator.TextLocation")));
            this.gridConnector.EmbeddedNavigator.ToolTip = resources.GetString("gridConnector.EmbeddedNavigator.ToolTip");
            this.gridConnector.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridConnector.EmbeddedNavigator.ToolTipIconType")));
            this.gridConnector.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridConnector.EmbeddedNavigator.ToolTipTitle");
            this.gridConnector.MainView = this.gridConnectorView;
            this.gridConnector.Name = "gridConnector";
            this.gridConnector.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemComboBox3,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemPopupContainerEdit2,
            this.repositoryItemComboBox4,
            this.repositoryItemComboBox5});
            this.gridConnector.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridConnectorView});
            // 
            // gridConnectorView
            // 
            resources.ApplyResources(this.gridConnectorView, "gridConnectorView");
            this.gridConnectorView.GridControl = this.gridConnector;
            this.gridConnectorView.Name = "gridConnectorView";
            this.gridConnectorView.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemComboBox2
            // 
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons"))))});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox3.Buttons"))))});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            this.repositoryItemComboBox3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons"))), resources.GetString("repositoryItemButtonEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("repositoryItemButtonEdit1.Buttons6"), resources.GetString("repositoryItemButtonEdit1.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit1.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonEdit1.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons10"))), resources.GetString("repositoryItemButtonEdit1.Buttons11"), ((int)(resources.GetObject("repositoryItemButtonEdit1.Buttons12"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons13"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons14"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons15"))), editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("repositoryItemButtonEdit1.Buttons16"), resources.GetString("repositoryItemButtonEdit1.Buttons17"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit1.Buttons18"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("repositoryItemButtonEdit1.Buttons19"))))});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // repositoryItemPopupContainerEdit1
            // 
            resources.ApplyResources(this.repositoryItemPopupContainerEdit1, "repositoryItemPopupContainerEdit1");
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemPopupContainerEdit1.Buttons"))))});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            // 
            // repositoryItemPopupContainerEdit2
            // 
            resources.ApplyResources(this.repositoryItemPopupContainerEdit2, "repositoryItemPopupContainerEdit2");
            this.repositoryItemPopupContainerEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemPopupContainerEdit2.Buttons"))))});
            this.repositoryItemPopupContainerEdit2.Name = "repositoryItemPopupContainerEdit2";
            // 
            // repositoryItemComboBox4
            // 
            resources.ApplyResources(this.repositoryItemComboBox4, "repositoryItemComboBox4");
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox4.Buttons"))))});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            this.repositoryItemComboBox4.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemComboBox5
            // 
            resources.ApplyResources(this.repositoryItemComboBox5, "repositoryItemComboBox5");
            this.repositoryItemComboBox5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox5.Buttons"))))});
            this.repositoryItemComboBox5.Name = "repositoryItemComboBox5";
            this.repositoryItemComboBox5.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // WireListGrid
            // 
            resources.ApplyResources(this.WireListGrid, "WireListGrid");
            this.WireListGrid.EmbeddedNavigator.AccessibleDescription = resources.GetString("WireListGrid.EmbeddedNavigator.AccessibleDescription");
            this.WireListGrid.EmbeddedNavigator.AccessibleName = resources.GetString("WireListGrid.EmbeddedNavigator.AccessibleName");
            this.WireListGrid.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("WireListGrid.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.WireListGrid.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WireListGrid.EmbeddedNavigator.Anchor")));
            this.WireListGrid.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WireListGrid.EmbeddedNavigator.BackgroundImage")));
            this.WireListGrid.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("WireListGrid.EmbeddedNavigator.BackgroundImageLayout")));
            this.WireListGrid.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WireListGrid.EmbeddedNavigator.ImeMode")));
            this.WireListGrid.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("WireListGrid.EmbeddedNavigator.MaximumSize")));
            this.WireListGrid.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("WireListGrid.EmbeddedNavigator.TextLocation")));
            this.WireListGrid.EmbeddedNavigator.ToolTip = resources.GetString("WireListGrid.EmbeddedNavigator.ToolTip");
            this.WireListGrid.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("WireListGrid.EmbeddedNavigator.ToolTipIconType")));
            this.WireListGrid.EmbeddedNavigator.ToolTipTitle = resources.GetString("WireListGrid.EmbeddedNavigator.ToolTipTitle");
            this.WireListGrid.MainView = this.WireListGridView;
            this.WireListGrid.Name = "WireListGrid";
            this.WireListGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_plate,
            this.cb_pinType,
            this.cb_eDevLibrary,
            this.btn_harnessCode,
            this.txt_wireTemperture,
            this.txt_wireLength,
            this.txt_name,
            this.puc_optionCode,
            this.puc_library,
            this.cb_wireCSA,
            this.cb_wireColor});
            this.WireListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WireListGridView});
            // 
            // WireListGridView
            // 
            resources.ApplyResources(this.WireListGridView, "WireListGridView");
            this.WireListGridView.GridControl = this.WireListGrid;
            this.WireListGridView.Name = "WireListGridView";
            this.WireListGridView.OptionsView.ShowGroupPanel = false;
            // 
            // cb_plate
            // 
            resources.ApplyResources(this.cb_plate, "cb_plate");
            this.cb_plate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_plate.Buttons"))))});
            this.cb_plate.Name = "cb_plate";
            this.cb_plate.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // cb_pinType
            // 
            resources.ApplyResources(this.cb_pinType, "cb_pinType");
            this.cb_pinType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_pinType.Buttons"))))});
            this.cb_pinType.Name = "cb_pinType";
            this.cb_pinType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // cb_eDevLibrary
            // 
            this.cb_eDevLibrary.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_eDevLibrary.Buttons"))))});
            this.cb_eDevLibrary.Name = "cb_eDevLibrary";
            this.cb_eDevLibrary.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // btn_harnessCode
            // 
            resources.ApplyResources(this.btn_harnessCode, "btn_harnessCode");
            this.btn_harnessCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btn_harnessCode.Buttons"))), resources.GetString("btn_harnessCode.Buttons1"), ((int)(resources.GetObject("btn_harnessCode.Buttons2"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons3"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons4"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons5"))), editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, resources.GetString("btn_harnessCode.Buttons6"), resources.GetString("btn_harnessCode.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("btn_harnessCode.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("btn_harnessCode.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btn_harnessCode.Buttons10"))), resources.GetString("btn_harnessCode.Buttons11"), ((int)(resources.GetObject("btn_harnessCode.Buttons12"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons13"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons14"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons15"))), editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, resources.GetString("btn_harnessCode.Buttons16"), resources.GetString("btn_harnessCode.Buttons17"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("btn_harnessCode.Buttons18"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("btn_harnessCode.Buttons19"))))});
            this.btn_harnessCode.Name = "btn_harnessCode";
            this.btn_harnessCode.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // txt_wireTemperture
            // 
            resources.ApplyResources(this.txt_wireTemperture, "txt_wireTemperture");
            this.txt_wireTemperture.Name = "txt_wireTemperture";
            // 
            // txt_wireLength
            // 
            resources.ApplyResources(this.txt_wireLength, "txt_wireLength");
            this.txt_wireLength.Name = "txt_wireLength";
            // 
            // txt_name
            // 
            resources.ApplyResources(this.txt_name, "txt_name");
            this.txt_name.Name = "txt_name";
            // 
            // puc_optionCode
            // 
            resources.ApplyResources(this.puc_optionCode, "puc_optionCode");
            this.puc_optionCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("puc_optionCode.Buttons"))))});
            this.puc_optionCode.Name = "puc_optionCode";
            // 
            // puc_library
            // 
            resources.ApplyResources(this.puc_library, "puc_library");
            this.puc_library.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("puc_library.Buttons"))))});
            this.puc_library.Name = "puc_library";
            // 
            // cb_wireCSA
            // 
            resources.ApplyResources(this.cb_wireCSA, "cb_wireCSA");
            this.cb_wireCSA.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_wireCSA.Buttons"))))});
            this.cb_wireCSA.Name = "cb_wireCSA";
            this.cb_wireCSA.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // cb_wireColor
            // 
            resources.ApplyResources(this.cb_wireColor, "cb_wireColor");
            this.cb_wireColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_wireColor.Buttons"))))});
            this.cb_wireColor.Name = "cb_wireColor";
            this.cb_wireColor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // frmWireList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WireListGrid);
            this.Controls.Add(this.gridConnector);
            this.Controls.Add(this.btnSaveTemplateFile);
            this.Controls.Add(this.bntOpenFile);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnValidationChk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWireList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWireList_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridConnector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConnectorView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireListGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_plate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_pinType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_eDevLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_harnessCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_wireTemperture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_wireLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.puc_optionCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.puc_library)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_wireCSA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_wireColor)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnValidationChk;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button bntOpenFile;
        private System.Windows.Forms.Button btnSaveTemplateFile;
        private DevExpress.XtraGrid.GridControl gridConnector;
        private DevExpress.XtraGrid.Views.Grid.GridView gridConnectorView;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox5;
        private DevExpress.XtraGrid.GridControl WireListGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView WireListGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cb_plate;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cb_pinType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cb_eDevLibrary;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btn_harnessCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txt_wireTemperture;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txt_wireLength;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txt_name;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit puc_optionCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit puc_library;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cb_wireCSA;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cb_wireColor;
    }
}
