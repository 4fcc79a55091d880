namespace CircuitDesignPresentor.Gui.PropertyM
{
    partial class PnlGeneralSymbol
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlGeneralSymbol));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.TcPinTable = new DevExpress.XtraTab.XtraTabControl();
            this.TpOnPinTable = new DevExpress.XtraTab.XtraTabPage();
            this.GcOnPinTable = new DevExpress.XtraGrid.GridControl();
            this.GvOnPinTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TpOffPinTable = new DevExpress.XtraTab.XtraTabPage();
            this.GcOffPinTable = new DevExpress.XtraGrid.GridControl();
            this.GvOffPinTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.GcGenSymbolData = new DevExpress.XtraGrid.GridControl();
            this.GvGenSymbolData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.defaultPinNameRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pinStartNumRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.libraryIdsRepoItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.seriesRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.manufacturerRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.partNumberRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.customerNumberRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.cavityCountRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.revisionRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.viewTypeRepoItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pinNameRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pinNumberRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.categoryRepoItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pinTypeRepoItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pintableRepoItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.pintableRepoItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TcPinTable)).BeginInit();
            this.TcPinTable.SuspendLayout();
            this.TpOnPinTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcOnPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOnPinTable)).BeginInit();
            this.TpOffPinTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcOffPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOffPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcGenSymbolData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvGenSymbolData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultPinNameRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinStartNumRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.libraryIdsRepoItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seriesRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manufacturerRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partNumberRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerNumberRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cavityCountRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.revisionRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTypeRepoItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinNameRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinNumberRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryRepoItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinTypeRepoItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pintableRepoItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pintableRepoItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Controls.Add(this.panelControl3);
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // panelControl3
            // 
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Controls.Add(this.TcPinTable);
            this.panelControl3.Name = "panelControl3";
            // 
            // TcPinTable
            // 
            resources.ApplyResources(this.TcPinTable, "TcPinTable");
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            resources.ApplyResources(editorButtonImageOptions2, "editorButtonImageOptions2");
            resources.ApplyResources(editorButtonImageOptions3, "editorButtonImageOptions3");
            this.TcPinTable.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons"))), resources.GetString("TcPinTable.CustomHeaderButtons1"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons2"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons3"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons4"))), editorButtonImageOptions1, serializableAppearanceObject1, resources.GetString("TcPinTable.CustomHeaderButtons5"), resources.GetString("TcPinTable.CustomHeaderButtons6"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons7")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons8"))), resources.GetString("TcPinTable.CustomHeaderButtons9"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons10"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons11"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons12"))), editorButtonImageOptions2, serializableAppearanceObject2, resources.GetString("TcPinTable.CustomHeaderButtons13"), resources.GetString("TcPinTable.CustomHeaderButtons14"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons15")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons16"))), resources.GetString("TcPinTable.CustomHeaderButtons17"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons18"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons19"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons20"))), editorButtonImageOptions3, serializableAppearanceObject3, resources.GetString("TcPinTable.CustomHeaderButtons21"), resources.GetString("TcPinTable.CustomHeaderButtons22"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons23"))))});
            this.TcPinTable.Name = "TcPinTable";
            this.TcPinTable.SelectedTabPage = this.TpOnPinTable;
            this.TcPinTable.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TpOnPinTable,
            this.TpOffPinTable});
            // 
            // TpOnPinTable
            // 
            resources.ApplyResources(this.TpOnPinTable, "TpOnPinTable");
            this.TpOnPinTable.Controls.Add(this.GcOnPinTable);
            this.TpOnPinTable.Name = "TpOnPinTable";
            // 
            // GcOnPinTable
            // 
            resources.ApplyResources(this.GcOnPinTable, "GcOnPinTable");
            this.GcOnPinTable.EmbeddedNavigator.AccessibleDescription = resources.GetString("GcOnPinTable.EmbeddedNavigator.AccessibleDescription");
            this.GcOnPinTable.EmbeddedNavigator.AccessibleName = resources.GetString("GcOnPinTable.EmbeddedNavigator.AccessibleName");
            this.GcOnPinTable.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("GcOnPinTable.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.GcOnPinTable.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GcOnPinTable.EmbeddedNavigator.Anchor")));
            this.GcOnPinTable.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GcOnPinTable.EmbeddedNavigator.BackgroundImage")));
            this.GcOnPinTable.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("GcOnPinTable.EmbeddedNavigator.BackgroundImageLayout")));
            this.GcOnPinTable.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GcOnPinTable.EmbeddedNavigator.ImeMode")));
            this.GcOnPinTable.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("GcOnPinTable.EmbeddedNavigator.MaximumSize")));
            this.GcOnPinTable.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("GcOnPinTable.EmbeddedNavigator.TextLocation")));
            this.GcOnPinTable.EmbeddedNavigator.ToolTip = resources.GetString("GcOnPinTable.EmbeddedNavigator.ToolTip");
            this.GcOnPinTable.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("GcOnPinTable.EmbeddedNavigator.ToolTipIconType")));
            this.GcOnPinTable.EmbeddedNavigator.ToolTipTitle = resources.GetString("GcOnPinTable.EmbeddedNavigator.ToolTipTitle");
            this.GcOnPinTable.MainView = this.GvOnPinTable;
            this.GcOnPinTable.Name = "GcOnPinTable";
            this.GcOnPinTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvOnPinTable});
            // 
            // GvOnPinTable
            // 
            resources.ApplyResources(this.GvOnPinTable, "GvOnPinTable");
            this.GvOnPinTable.GridControl = this.GcOnPinTable;
            this.GvOnPinTable.Name = "GvOnPinTable";
            this.GvOnPinTable.OptionsView.ShowGroupPanel = false;
            this.GvOnPinTable.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GvPinTable_CellValueChanging);
            this.GvOnPinTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GenSymbolGridView_KeyDown);
            // 
            // TpOffPinTable
            // 
            resources.ApplyResources(this.TpOffPinTable, "TpOffPinTable");
            this.TpOffPinTable.Controls.Add(this.GcOffPinTable);
            this.TpOffPinTable.Name = "TpOffPinTable";
            // 
            // GcOffPinTable
            // 
            resources.ApplyResources(this.GcOffPinTable, "GcOffPinTable");
            this.GcOffPinTable.EmbeddedNavigator.AccessibleDescription = resources.GetString("GcOffPinTable.EmbeddedNavigator.AccessibleDescription");
            this.GcOffPinTable.EmbeddedNavigator.AccessibleName = resources.GetString("GcOffPinTable.EmbeddedNavigator.AccessibleName");
            this.GcOffPinTable.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("GcOffPinTable.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.GcOffPinTable.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GcOffPinTable.EmbeddedNavigator.Anchor")));
            this.GcOffPinTable.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GcOffPinTable.EmbeddedNavigator.BackgroundImage")));
            this.GcOffPinTable.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("GcOffPinTable.EmbeddedNavigator.BackgroundImageLayout")));
            this.GcOffPinTable.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GcOffPinTable.EmbeddedNavigator.ImeMode")));
            this.GcOffPinTable.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("GcOffPinTable.EmbeddedNavigator.MaximumSize")));
            this.GcOffPinTable.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("GcOffPinTable.EmbeddedNavigator.TextLocation")));
            this.GcOffPinTable.EmbeddedNavigator.ToolTip = resources.GetString("GcOffPinTable.EmbeddedNavigator.ToolTip");
            this.GcOffPinTable.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("GcOffPinTable.EmbeddedNavigator.ToolTipIconType")));
            this.GcOffPinTable.EmbeddedNavigator.ToolTipTitle = resources.GetString("GcOffPinTable.EmbeddedNavigator.ToolTipTitle");
            this.GcOffPinTable.MainView = this.GvOffPinTable;
            this.GcOffPinTable.Name = "GcOffPinTable";
            this.GcOffPinTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvOffPinTable});
            // 
            // GvOffPinTable
            // 
            resources.ApplyResources(this.GvOffPinTable, "GvOffPinTable");
            this.GvOffPinTable.GridControl = this.GcOffPinTable;
            this.GvOffPinTable.Name = "GvOffPinTable";
            this.GvOffPinTable.OptionsView.ShowGroupPanel = false;
            this.GvOffPinTable.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GvPinTable_CellValueChanging);
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Controls.Add(this.GcGenSymbolData);
            this.panelControl2.Name = "panelControl2";
            // 
            // GcGenSymbolData
            // 
            resources.ApplyResources(this.GcGenSymbolData, "GcGenSymbolData");
            this.GcGenSymbolData.EmbeddedNavigator.AccessibleDescription = resources.GetString("GcGenSymbolData.EmbeddedNavigator.AccessibleDescription");
            this.GcGenSymbolData.EmbeddedNavigator.AccessibleName = resources.GetString("GcGenSymbolData.EmbeddedNavigator.AccessibleName");
            this.GcGenSymbolData.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("GcGenSymbolData.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.GcGenSymbolData.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GcGenSymbolData.EmbeddedNavigator.Anchor")));
            this.GcGenSymbolData.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GcGenSymbolData.EmbeddedNavigator.BackgroundImage")));
            this.GcGenSymbolData.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("GcGenSymbolData.EmbeddedNavigator.BackgroundImageLayout")));
            this.GcGenSymbolData.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GcGenSymbolData.EmbeddedNavigator.ImeMode")));
            this.GcGenSymbolData.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("GcGenSymbolData.EmbeddedNavigator.MaximumSize")));
            this.GcGenSymbolData.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("GcGenSymbolData.EmbeddedNavigator.TextLocation")));
            this.GcGenSymbolData.EmbeddedNavigator.ToolTip = resources.GetString("GcGenSymbolData.EmbeddedNavigator.ToolTip");
            this.GcGenSymbolData.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("GcGenSymbolData.EmbeddedNavigator.ToolTipIconType")));
            this.GcGenSymbolData.EmbeddedNavigator.ToolTipTitle = resources.GetString("GcGenSymbolData.EmbeddedNavigator.ToolTipTitle");
            this.GcGenSymbolData.MainView = this.GvGenSymbolData;
            this.GcGenSymbolData.Name = "GcGenSymbolData";
            this.GcGenSymbolData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameRepoItemText,
            this.defaultPinNameRepoItemText,
            this.pinStartNumRepoItemText,
            this.libraryIdsRepoItemComboBox,
            this.seriesRepoItemText,
            this.manufacturerRepoItemText,
            this.partNumberRepoItemText,
            this.customerNumberRepoItemText,
            this.cavityCountRepoItemText,
            this.revisionRepoItemText,
            this.viewTypeRepoItemComboBox,
            this.pinNameRepoItemText,
            this.pinNumberRepoItemText,
            this.categoryRepoItemComboBox,
            this.pinTypeRepoItemComboBox});
            this.GcGenSymbolData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvGenSymbolData});
            // 
            // GvGenSymbolData
            // 
            resources.ApplyResources(this.GvGenSymbolData, "GvGenSymbolData");
            this.GvGenSymbolData.GridControl = this.GcGenSymbolData;
            this.GvGenSymbolData.Name = "GvGenSymbolData";
            this.GvGenSymbolData.OptionsView.ShowGroupPanel = false;
            this.GvGenSymbolData.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GensymbolDataGridView_CellValueChanging);
            this.GvGenSymbolData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GenSymbolGridView_KeyDown);
            // 
            // nameRepoItemText
            // 
            resources.ApplyResources(this.nameRepoItemText, "nameRepoItemText");
            this.nameRepoItemText.Name = "nameRepoItemText";
            // 
            // defaultPinNameRepoItemText
            // 
            resources.ApplyResources(this.defaultPinNameRepoItemText, "defaultPinNameRepoItemText");
            this.defaultPinNameRepoItemText.Name = "defaultPinNameRepoItemText";
            // 
            // pinStartNumRepoItemText
            // 
            resources.ApplyResources(this.pinStartNumRepoItemText, "pinStartNumRepoItemText");
            this.pinStartNumRepoItemText.Name = "pinStartNumRepoItemText";
            // 
            // libraryIdsRepoItemComboBox
            // 
            resources.ApplyResources(this.libraryIdsRepoItemComboBox, "libraryIdsRepoItemComboBox");
            this.libraryIdsRepoItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("libraryIdsRepoItemComboBox.Buttons"))))});
            this.libraryIdsRepoItemComboBox.Name = "libraryIdsRepoItemComboBox";
            this.libraryIdsRepoItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // seriesRepoItemText
            // 
            resources.ApplyResources(this.seriesRepoItemText, "seriesRepoItemText");
            this.seriesRepoItemText.Name = "seriesRepoItemText";
            // 
            // manufacturerRepoItemText
            // 
            resources.ApplyResources(this.manufacturerRepoItemText, "manufacturerRepoItemText");
            this.manufacturerRepoItemText.Name = "manufacturerRepoItemText";
            // 
            // partNumberRepoItemText
            // 
            resources.ApplyResources(this.partNumberRepoItemText, "partNumberRepoItemText");
            this.partNumberRepoItemText.Name = "partNumberRepoItemText";
            // 
            // customerNumberRepoItemText
            // 
            resources.ApplyResources(this.customerNumberRepoItemText, "customerNumberRepoItemText");
            this.customerNumberRepoItemText.Name = "customerNumberRepoItemText";
            // 
            // cavityCountRepoItemText
            // 
            resources.ApplyResources(this.cavityCountRepoItemText, "cavityCountRepoItemText");
            this.cavityCountRepoItemText.Name = "cavityCountRepoItemText";
            // 
            // revisionRepoItemText
            // 
            resources.ApplyResources(this.revisionRepoItemText, "revisionRepoItemText");
            this.revisionRepoItemText.Name = "revisionRepoItemText";
            // 
            // viewTypeRepoItemComboBox
            // 
            resources.ApplyResources(this.viewTypeRepoItemComboBox, "viewTypeRepoItemComboBox");
            this.viewTypeRepoItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("viewTypeRepoItemComboBox.Buttons"))))});
            this.viewTypeRepoItemComboBox.Name = "viewTypeRepoItemComboBox";
            this.viewTypeRepoItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // pinNameRepoItemText
            // 
            resources.ApplyResources(this.pinNameRepoItemText, "pinNameRepoItemText");
            this.pinNameRepoItemText.Name = "pinNameRepoItemText";
            // 
            // pinNumberRepoItemText
            // 
            resources.ApplyResources(this.pinNumberRepoItemText, "pinNumberRepoItemText");
            this.pinNumberRepoItemText.Name = "pinNumberRepoItemText";
            this.pinNumberRepoItemText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pinNumberRepoItemText_KeyPress);
            // 
            // categoryRepoItemComboBox
            // 
            resources.ApplyResources(this.categoryRepoItemComboBox, "categoryRepoItemComboBox");
            this.categoryRepoItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("categoryRepoItemComboBox.Buttons"))))});
            this.categoryRepoItemComboBox.Name = "categoryRepoItemComboBox";
            // 
            // pinTypeRepoItemComboBox
            // 
            resources.ApplyResources(this.pinTypeRepoItemComboBox, "pinTypeRepoItemComboBox");
            this.pinTypeRepoItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("pinTypeRepoItemComboBox.Buttons"))))});
            this.pinTypeRepoItemComboBox.Name = "pinTypeRepoItemComboBox";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(386, 604);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.panelControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(213, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(366, 24);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Control = this.panelControl2;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(366, 280);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.panelControl3;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 304);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(366, 280);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // pintableRepoItemCheckEdit
            // 
            resources.ApplyResources(this.pintableRepoItemCheckEdit, "pintableRepoItemCheckEdit");
            this.pintableRepoItemCheckEdit.Name = "pintableRepoItemCheckEdit";
            // 
            // pintableRepoItemButtonEdit
            // 
            resources.ApplyResources(this.pintableRepoItemButtonEdit, "pintableRepoItemButtonEdit");
            this.pintableRepoItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pintableRepoItemButtonEdit.Name = "pintableRepoItemButtonEdit";
            this.pintableRepoItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.pintableRepoItemButtonEdit_ButtonClick);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "add.png");
            this.imageCollection1.Images.SetKeyName(1, "cancel.png");
            // 
            // PnlGeneralSymbol
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "PnlGeneralSymbol";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TcPinTable)).EndInit();
            this.TcPinTable.ResumeLayout(false);
            this.TpOnPinTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcOnPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOnPinTable)).EndInit();
            this.TpOffPinTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcOffPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOffPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcGenSymbolData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvGenSymbolData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultPinNameRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinStartNumRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.libraryIdsRepoItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seriesRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manufacturerRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partNumberRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerNumberRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cavityCountRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.revisionRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTypeRepoItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinNameRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinNumberRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryRepoItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinTypeRepoItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pintableRepoItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pintableRepoItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl GcGenSymbolData;
        private DevExpress.XtraGrid.Views.Grid.GridView GvGenSymbolData;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit defaultPinNameRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pinStartNumRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox libraryIdsRepoItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit seriesRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit manufacturerRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit partNumberRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit customerNumberRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit cavityCountRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit revisionRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox viewTypeRepoItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pinNameRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pinNumberRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit pintableRepoItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit pintableRepoItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox categoryRepoItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox pinTypeRepoItemComboBox;
        private DevExpress.XtraTab.XtraTabControl TcPinTable;
        private DevExpress.XtraTab.XtraTabPage TpOnPinTable;
        private DevExpress.XtraTab.XtraTabPage TpOffPinTable;
        private DevExpress.XtraGrid.GridControl GcOnPinTable;
        private DevExpress.XtraGrid.Views.Grid.GridView GvOnPinTable;
        private DevExpress.XtraGrid.GridControl GcOffPinTable;
        private DevExpress.XtraGrid.Views.Grid.GridView GvOffPinTable;
        private DevExpress.Utils.ImageCollection imageCollection1;
        #endregion
    }
}
