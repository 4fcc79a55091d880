namespace CircuitDesignMain.Gui.Editor.Library.UI.Mvc.Input
{
    partial class PnlPartStandardInfo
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPartStandardInfo));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.detailTree = new global::CircuitDesignMain.Gui.Etc.LibraryDetailTree();
            this.dataLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this.ce_Obsolete = new DevExpress.XtraEditors.CheckEdit();
            this.te_Location = new DevExpress.XtraEditors.TextEdit();
            this.popupCtrl_SimpleLibrary = new DevExpress.XtraEditors.PopupContainerControl();
            this.popupEdit_SimpleLibrary = new DevExpress.XtraEditors.PopupContainerEdit();
            this.cb_SubType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.te_Cost = new DevExpress.XtraEditors.TextEdit();
            this.te_Description = new DevExpress.XtraEditors.TextEdit();
            this.te_CustomerNo = new DevExpress.XtraEditors.TextEdit();
            this.te_Manufacturer = new DevExpress.XtraEditors.TextEdit();
            this.te_Cavity = new DevExpress.XtraEditors.TextEdit();
            this.te_PartNo = new DevExpress.XtraEditors.TextEdit();
            this.te_SerialNo = new DevExpress.XtraEditors.TextEdit();
            this.te_Rev = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_SerialNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_PartNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Cavity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Manufacturer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_CustomerNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Description = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Cost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Rev = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_SubType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Location = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Status = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lci_SimpleLibrary = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.errProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.galleryControlGallery1 = new DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery();
            this.galleryControlGallery2 = new DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery();
            this.totalLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.detailPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataLayout)).BeginInit();
            this.dataLayout.SuspendLayout();
            this.layoutPanelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Obsolete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Location.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl_SimpleLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEdit_SimpleLibrary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SubType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CustomerNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cavity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Rev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_SerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_PartNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Cavity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Manufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_CustomerNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Cost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Rev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_SubType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Location)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_SimpleLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.layoutPanel.SuspendLayout();
            this.totalLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // detailTree
            // 
            this.detailTree.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("detailTree.Appearance.Row.Font")));
            resources.ApplyResources(this.detailTree, "detailTree");
            this.detailTree.Manager = null;
            this.detailTree.Name = "detailTree";
            this.detailTree.OptionsSelection.MultiSelect = true;
            this.detailTree.OptionsView.ShowColumns = false;
            // 
            // dataLayout
            // 
            this.dataLayout.Controls.Add(this.layoutPanelStatus);
            this.dataLayout.Controls.Add(this.te_Location);
            this.dataLayout.Controls.Add(this.popupCtrl_SimpleLibrary);
            this.dataLayout.Controls.Add(this.popupEdit_SimpleLibrary);
            this.dataLayout.Controls.Add(this.cb_SubType);
            this.dataLayout.Controls.Add(this.te_Cost);
            this.dataLayout.Controls.Add(this.te_Description);
            this.dataLayout.Controls.Add(this.te_CustomerNo);
            this.dataLayout.Controls.Add(this.te_Manufacturer);
            this.dataLayout.Controls.Add(this.te_Cavity);
            this.dataLayout.Controls.Add(this.te_PartNo);
            this.dataLayout.Controls.Add(this.te_SerialNo);
            this.dataLayout.Controls.Add(this.te_Rev);
            resources.ApplyResources(this.dataLayout, "dataLayout");
            this.dataLayout.Name = "dataLayout";
            this.dataLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(851, 390, 250, 350);
            this.dataLayout.OptionsFocus.EnableAutoTabOrder = false;
            this.dataLayout.Root = this.layoutControlGroup1;
            // 
            // layoutPanelStatus
            // 
            resources.ApplyResources(this.layoutPanelStatus, "layoutPanelStatus");
            this.layoutPanelStatus.Controls.Add(this.ce_Obsolete, 0, 0);
            this.layoutPanelStatus.Name = "layoutPanelStatus";
            // 
            // ce_Obsolete
            // 
            resources.ApplyResources(this.ce_Obsolete, "ce_Obsolete");
            this.ce_Obsolete.Name = "ce_Obsolete";
            this.ce_Obsolete.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ce_Obsolete.Properties.Appearance.Font")));
            this.ce_Obsolete.Properties.Appearance.Options.UseFont = true;
            this.ce_Obsolete.Properties.Caption = resources.GetString("ce_Obsolete.Properties.Caption");
            this.ce_Obsolete.TabStop = false;
            // 
            // te_Location
            // 
            resources.ApplyResources(this.te_Location, "te_Location");
            this.te_Location.Name = "te_Location";
            this.te_Location.StyleController = this.dataLayout;
            // 
            // popupCtrl_SimpleLibrary
            // 
            resources.ApplyResources(this.popupCtrl_SimpleLibrary, "popupCtrl_SimpleLibrary");
            this.popupCtrl_SimpleLibrary.Name = "popupCtrl_SimpleLibrary";
            // 
            // popupEdit_SimpleLibrary
            // 
            resources.ApplyResources(this.popupEdit_SimpleLibrary, "popupEdit_SimpleLibrary");
            this.popupEdit_SimpleLibrary.Name = "popupEdit_SimpleLibrary";
            this.popupEdit_SimpleLibrary.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons"))), resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons1"), ((int)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons2"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons3"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons4"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons8"), resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons10"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons11"))))});
            this.popupEdit_SimpleLibrary.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.popupEdit_SimpleLibrary_Properties_ButtonClick);
            this.popupEdit_SimpleLibrary.StyleController = this.dataLayout;
            this.popupEdit_SimpleLibrary.KeyUp += new System.Windows.Forms.KeyEventHandler(this.popupEdit_SimpleLibrary_KeyUp);
            // 
            // cb_SubType
            // 
            resources.ApplyResources(this.cb_SubType, "cb_SubType");
            this.cb_SubType.Name = "cb_SubType";
            this.cb_SubType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_SubType.Properties.Buttons"))))});
            this.cb_SubType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_SubType.StyleController = this.dataLayout;
            // 
            // te_Cost
            // 
            resources.ApplyResources(this.te_Cost, "te_Cost");
            this.te_Cost.Name = "te_Cost";
            this.te_Cost.Properties.Mask.EditMask = resources.GetString("te_Cost.Properties.Mask.EditMask");
            this.te_Cost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Cost.Properties.Mask.MaskType")));
            this.te_Cost.StyleController = this.dataLayout;
            // 
            // te_Description
            // 
            resources.ApplyResources(this.te_Description, "te_Description");
            this.te_Description.Name = "te_Description";
            this.te_Description.StyleController = this.dataLayout;
            // 
            // te_CustomerNo
            // 
            resources.ApplyResources(this.te_CustomerNo, "te_CustomerNo");
            this.te_CustomerNo.Name = "te_CustomerNo";
            this.te_CustomerNo.StyleController = this.dataLayout;
            // 
            // te_Manufacturer
            // 
            resources.ApplyResources(this.te_Manufacturer, "te_Manufacturer");
            this.te_Manufacturer.Name = "te_Manufacturer";
            this.te_Manufacturer.StyleController = this.dataLayout;
            // 
            // te_Cavity
            // 
            resources.ApplyResources(this.te_Cavity, "te_Cavity");
            this.te_Cavity.Name = "te_Cavity";
            this.te_Cavity.Properties.Mask.EditMask = resources.GetString("te_Cavity.Properties.Mask.EditMask");
            this.te_Cavity.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Cavity.Properties.Mask.MaskType")));
            this.te_Cavity.StyleController = this.dataLayout;
            this.te_Cavity.EditValueChanged += new System.EventHandler(this.te_Cavity_EditValueChanged);
            // 
            // te_PartNo
            // 
            resources.ApplyResources(this.te_PartNo, "te_PartNo");
            this.te_PartNo.Name = "te_PartNo";
            this.te_PartNo.StyleController = this.dataLayout;
            // 
            // te_SerialNo
            // 
            resources.ApplyResources(this.te_SerialNo, "te_SerialNo");
            this.te_SerialNo.Name = "te_SerialNo";
            this.te_SerialNo.StyleController = this.dataLayout;
            // 
            // te_Rev
            // 
            resources.ApplyResources(this.te_Rev, "te_Rev");
            this.te_Rev.Name = "te_Rev";
            this.te_Rev.StyleController = this.dataLayout;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_SerialNo,
            this.lci_PartNo,
            this.lci_Cavity,
            this.lci_Manufacturer,
            this.lci_CustomerNo,
            this.lci_Description,
            this.lci_Cost,
            this.lci_Rev,
            this.lci_SubType,
            this.lci_Location,
            this.lci_Status,
            this.emptySpaceItem1,
            this.lci_SimpleLibrary});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(388, 368);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lci_SerialNo
            // 
            this.lci_SerialNo.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_SerialNo.AppearanceItemCaption.Font")));
            this.lci_SerialNo.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_SerialNo.AppearanceItemCaption.ForeColor")));
            this.lci_SerialNo.AppearanceItemCaption.Options.UseFont = true;
            this.lci_SerialNo.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_SerialNo.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_SerialNo.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_SerialNo.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lci_SerialNo.Control = this.te_SerialNo;
            resources.ApplyResources(this.lci_SerialNo, "lci_SerialNo");
            this.lci_SerialNo.Location = new System.Drawing.Point(0, 0);
            this.lci_SerialNo.Name = "lci_SerialNo";
            this.lci_SerialNo.Size = new System.Drawing.Size(368, 24);
            this.lci_SerialNo.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_PartNo
            // 
            this.lci_PartNo.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_PartNo.AppearanceItemCaption.Font")));
            this.lci_PartNo.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_PartNo.AppearanceItemCaption.ForeColor")));
            this.lci_PartNo.AppearanceItemCaption.Options.UseFont = true;
            this.lci_PartNo.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_PartNo.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_PartNo.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_PartNo.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lci_PartNo.Control = this.te_PartNo;
            resources.ApplyResources(this.lci_PartNo, "lci_PartNo");
            this.lci_PartNo.Location = new System.Drawing.Point(0, 24);
            this.lci_PartNo.Name = "lci_PartNo";
            this.lci_PartNo.Size = new System.Drawing.Size(368, 24);
            this.lci_PartNo.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_Cavity
            // 
            this.lci_Cavity.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Cavity.AppearanceItemCaption.Font")));
            this.lci_Cavity.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_Cavity.AppearanceItemCaption.ForeColor")));
            this.lci_Cavity.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Cavity.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_Cavity.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Cavity.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Cavity.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lci_Cavity.Control = this.te_Cavity;
            resources.ApplyResources(this.lci_Cavity, "lci_Cavity");
            this.lci_Cavity.Location = new System.Drawing.Point(0, 48);
            this.lci_Cavity.Name = "lci_Cavity";
            this.lci_Cavity.Size = new System.Drawing.Size(368, 24);
            this.lci_Cavity.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_Manufacturer
            // 
            this.lci_Manufacturer.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Manufacturer.AppearanceItemCaption.Font")));
            this.lci_Manufacturer.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Manufacturer.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Manufacturer.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Manufacturer.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lci_Manufacturer.Control = this.te_Manufacturer;
            resources.ApplyResources(this.lci_Manufacturer, "lci_Manufacturer");
            this.lci_Manufacturer.Location = new System.Drawing.Point(0, 72);
            this.lci_Manufacturer.Name = "lci_Manufacturer";
            this.lci_Manufacturer.Size = new System.Drawing.Size(368, 24);
            this.lci_Manufacturer.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_CustomerNo
            // 
            this.lci_CustomerNo.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_CustomerNo.AppearanceItemCaption.Font")));
            this.lci_CustomerNo.AppearanceItemCaption.Options.UseFont = true;
            this.lci_CustomerNo.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_CustomerNo.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_CustomerNo.Control = this.te_CustomerNo;
            resources.ApplyResources(this.lci_CustomerNo, "lci_CustomerNo");
            this.lci_CustomerNo.Location = new System.Drawing.Point(0, 96);
            this.lci_CustomerNo.Name = "lci_CustomerNo";
            this.lci_CustomerNo.Size = new System.Drawing.Size(368, 24);
            this.lci_CustomerNo.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_Description
            // 
            this.lci_Description.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Description.AppearanceItemCaption.Font")));
            this.lci_Description.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Description.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Description.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Description.Control = this.te_Description;
            resources.ApplyResources(this.lci_Description, "lci_Description");
            this.lci_Description.Location = new System.Drawing.Point(0, 120);
            this.lci_Description.Name = "lci_Description";
            this.lci_Description.Size = new System.Drawing.Size(368, 24);
            this.lci_Description.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_Cost
            // 
            this.lci_Cost.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Cost.AppearanceItemCaption.Font")));
            this.lci_Cost.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Cost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Cost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Cost.Control = this.te_Cost;
            resources.ApplyResources(this.lci_Cost, "lci_Cost");
            this.lci_Cost.Location = new System.Drawing.Point(0, 144);
            this.lci_Cost.Name = "lci_Cost";
            this.lci_Cost.Size = new System.Drawing.Size(368, 24);
            this.lci_Cost.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_Rev
            // 
            this.lci_Rev.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Rev.AppearanceItemCaption.Font")));
            this.lci_Rev.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_Rev.AppearanceItemCaption.ForeColor")));
            this.lci_Rev.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Rev.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_Rev.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Rev.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Rev.Control = this.te_Rev;
            resources.ApplyResources(this.lci_Rev, "lci_Rev");
            this.lci_Rev.Location = new System.Drawing.Point(0, 250);
            this.lci_Rev.Name = "lci_Rev";
            this.lci_Rev.Size = new System.Drawing.Size(368, 24);
            this.lci_Rev.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_SubType
            // 
            this.lci_SubType.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_SubType.AppearanceItemCaption.Font")));
            this.lci_SubType.AppearanceItemCaption.Options.UseFont = true;
            this.lci_SubType.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_SubType.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_SubType.Control = this.cb_SubType;
            resources.ApplyResources(this.lci_SubType, "lci_SubType");
            this.lci_SubType.Location = new System.Drawing.Point(0, 168);
            this.lci_SubType.Name = "lci_SubType";
            this.lci_SubType.Size = new System.Drawing.Size(368, 24);
            this.lci_SubType.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_Location
            // 
            this.lci_Location.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Location.AppearanceItemCaption.Font")));
            this.lci_Location.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Location.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Location.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Location.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lci_Location.Control = this.te_Location;
            resources.ApplyResources(this.lci_Location, "lci_Location");
            this.lci_Location.Location = new System.Drawing.Point(0, 192);
            this.lci_Location.Name = "lci_Location";
            this.lci_Location.Size = new System.Drawing.Size(368, 24);
            this.lci_Location.TextSize = new System.Drawing.Size(69, 18);
            // 
            // lci_Status
            // 
            this.lci_Status.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Status.AppearanceItemCaption.Font")));
            this.lci_Status.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Status.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Status.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Status.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lci_Status.Control = this.layoutPanelStatus;
            resources.ApplyResources(this.lci_Status, "lci_Status");
            this.lci_Status.Location = new System.Drawing.Point(0, 216);
            this.lci_Status.Name = "lci_Status";
            this.lci_Status.Size = new System.Drawing.Size(368, 34);
            this.lci_Status.TextSize = new System.Drawing.Size(69, 18);
            this.lci_Status.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 298);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(368, 50);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lci_SimpleLibrary
            // 
            this.lci_SimpleLibrary.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_SimpleLibrary.AppearanceItemCaption.Font")));
            this.lci_SimpleLibrary.AppearanceItemCaption.Options.UseFont = true;
            this.lci_SimpleLibrary.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_SimpleLibrary.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_SimpleLibrary.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lci_SimpleLibrary.Control = this.popupEdit_SimpleLibrary;
            resources.ApplyResources(this.lci_SimpleLibrary, "lci_SimpleLibrary");
            this.lci_SimpleLibrary.Location = new System.Drawing.Point(0, 274);
            this.lci_SimpleLibrary.Name = "lci_SimpleLibrary";
            this.lci_SimpleLibrary.Size = new System.Drawing.Size(368, 24);
            this.lci_SimpleLibrary.TextSize = new System.Drawing.Size(69, 18);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlItem12.AppearanceItemCaption.Font")));
            this.layoutControlItem12.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("layoutControlItem12.AppearanceItemCaption.ForeColor")));
            this.layoutControlItem12.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem12.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlItem12.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem12.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItem12.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControlItem12.Control = this.te_Cavity;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem12.Name = "layoutControlItem4";
            this.layoutControlItem12.Size = new System.Drawing.Size(332, 24);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(112, 18);
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.layoutPanel, "layoutPanel");
            this.layoutPanel.Controls.Add(this.dataLayout, 0, 1);
            this.layoutPanel.Name = "layoutPanel";
            // 
            // totalLayoutPanel
            // 
            resources.ApplyResources(this.totalLayoutPanel, "totalLayoutPanel");
            this.totalLayoutPanel.Controls.Add(this.layoutPanel, 0, 0);
            this.totalLayoutPanel.Controls.Add(this.detailPanel, 1, 0);
            this.totalLayoutPanel.Name = "totalLayoutPanel";
            // 
            // detailPanel
            // 
            resources.ApplyResources(this.detailPanel, "detailPanel");
            this.detailPanel.Name = "detailPanel";
            // 
            // PnlPartStandardInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.totalLayoutPanel);
            this.Name = "PnlPartStandardInfo";
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataLayout)).EndInit();
            this.dataLayout.ResumeLayout(false);
            this.layoutPanelStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ce_Obsolete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Location.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl_SimpleLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEdit_SimpleLibrary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SubType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CustomerNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cavity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Rev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_SerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_PartNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Cavity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Manufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_CustomerNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Cost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Rev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_SubType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Location)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_SimpleLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.layoutPanel.ResumeLayout(false);
            this.totalLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl dataLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit te_Manufacturer;
        private DevExpress.XtraEditors.TextEdit te_Cavity;
        private DevExpress.XtraEditors.TextEdit te_PartNo;
        private DevExpress.XtraEditors.TextEdit te_SerialNo;
        private DevExpress.XtraEditors.TextEdit te_Rev;
        private DevExpress.XtraLayout.LayoutControlItem lci_Rev;
        private DevExpress.XtraLayout.LayoutControlItem lci_SerialNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_PartNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_Cavity;
        private DevExpress.XtraLayout.LayoutControlItem lci_Manufacturer;
        private DevExpress.XtraEditors.TextEdit te_Cost;
        private DevExpress.XtraEditors.TextEdit te_Description;
        private DevExpress.XtraEditors.TextEdit te_CustomerNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_CustomerNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_Description;
        private DevExpress.XtraLayout.LayoutControlItem lci_Cost;
        private DevExpress.XtraEditors.ComboBoxEdit cb_SubType;
        private DevExpress.XtraLayout.LayoutControlItem lci_SubType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errProvider;
        private DevExpress.XtraEditors.PopupContainerControl popupCtrl_SimpleLibrary;
        private DevExpress.XtraEditors.PopupContainerEdit popupEdit_SimpleLibrary;
        private DevExpress.XtraLayout.LayoutControlItem lci_SimpleLibrary;
        private DevExpress.XtraEditors.TextEdit te_Location;
        private DevExpress.XtraLayout.LayoutControlItem lci_Location;
        private System.Windows.Forms.TableLayoutPanel layoutPanelStatus;
        private DevExpress.XtraLayout.LayoutControlItem lci_Status;
        private DevExpress.XtraEditors.CheckEdit ce_Obsolete;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery galleryControlGallery1;
        private DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery galleryControlGallery2;
        private System.Windows.Forms.TableLayoutPanel totalLayoutPanel;
        private global::CircuitDesignMain.Gui.Etc.LibraryDetailTree detailTree;
        private DevExpress.XtraEditors.PanelControl detailPanel;
    }
}
