namespace CircuitDesignPresentor.Gui.PropertyM
{
    partial class PnlLogicPinTable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlLogicPinTable));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.TcPinTable = new DevExpress.XtraTab.XtraTabControl();
            this.TpOnPinTable = new DevExpress.XtraTab.XtraTabPage();
            this.GcOnPinTable = new DevExpress.XtraGrid.GridControl();
            this.GvOnPinTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TpOffPinTable = new DevExpress.XtraTab.XtraTabPage();
            this.GcOffPinTable = new DevExpress.XtraGrid.GridControl();
            this.GvOffPinTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.TcPinTable)).BeginInit();
            this.TcPinTable.SuspendLayout();
            this.TpOnPinTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcOnPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOnPinTable)).BeginInit();
            this.TpOffPinTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcOffPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOffPinTable)).BeginInit();
            this.SuspendLayout();
            // 
            // TcPinTable
            // 
            resources.ApplyResources(this.TcPinTable, "TcPinTable");
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            resources.ApplyResources(editorButtonImageOptions2, "editorButtonImageOptions2");
            resources.ApplyResources(editorButtonImageOptions3, "editorButtonImageOptions3");
            this.TcPinTable.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons"))), resources.GetString("TcPinTable.CustomHeaderButtons1"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons2"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons3"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons4"))), editorButtonImageOptions1, serializableAppearanceObject1, resources.GetString("TcPinTable.CustomHeaderButtons5"), ((object)(resources.GetString("TcPinTable.CustomHeaderButtons6"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons7")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons8"))), resources.GetString("TcPinTable.CustomHeaderButtons9"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons10"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons11"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons12"))), editorButtonImageOptions2, serializableAppearanceObject2, resources.GetString("TcPinTable.CustomHeaderButtons13"), ((object)(resources.GetString("TcPinTable.CustomHeaderButtons14"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons15")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons16"))), resources.GetString("TcPinTable.CustomHeaderButtons17"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons18"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons19"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons20"))), editorButtonImageOptions3, serializableAppearanceObject3, resources.GetString("TcPinTable.CustomHeaderButtons21"), ((object)(resources.GetString("TcPinTable.CustomHeaderButtons22"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons23"))))});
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
            // 
            // 
            // 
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
            // 
            // 
            // 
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
            // 
            // PnlLogicPinTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TcPinTable);
            this.Name = "PnlLogicPinTable";
            ((System.ComponentModel.ISupportInitialize)(this.TcPinTable)).EndInit();
            this.TcPinTable.ResumeLayout(false);
            this.TpOnPinTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcOnPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOnPinTable)).EndInit();
            this.TpOffPinTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcOffPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOffPinTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabPage TpOnPinTable;
        private DevExpress.XtraGrid.Views.Grid.GridView GvOnPinTable;
        private DevExpress.XtraTab.XtraTabPage TpOffPinTable;
        private DevExpress.XtraGrid.GridControl GcOffPinTable;
        private DevExpress.XtraGrid.Views.Grid.GridView GvOffPinTable;
        public DevExpress.XtraTab.XtraTabControl TcPinTable;
        private DevExpress.XtraGrid.GridControl GcOnPinTable;
    }
}
