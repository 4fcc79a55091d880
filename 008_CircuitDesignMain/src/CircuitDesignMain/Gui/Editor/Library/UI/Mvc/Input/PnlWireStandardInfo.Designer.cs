namespace CircuitDesignMain.Gui.Editor.Library.UI.Mvc.Input
{
    partial class PnlWireStandardInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlWireStandardInfo));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            this.detailTree = new CircuitDesignMain.Gui.Etc.LibraryDetailTree();
            this.dataLayout = new DevExpress.XtraLayout.LayoutControl();
            this.te_AWG = new DevExpress.XtraEditors.TextEdit();
            this.te_CSA = new DevExpress.XtraEditors.TextEdit();
            this.layoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this.ce_Obsolete = new DevExpress.XtraEditors.CheckEdit();
            this.te_Location = new DevExpress.XtraEditors.TextEdit();
            this.popupCtrl_SimpleLibrary = new DevExpress.XtraEditors.PopupContainerControl();
            this.popupEdit_SimpleLibrary = new DevExpress.XtraEditors.PopupContainerEdit();
            this.cb_SubType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.te_Cost = new DevExpress.XtraEditors.TextEdit();
            this.te_Description = new DevExpress.XtraEditors.TextEdit();
            this.te_InSideDiameter = new DevExpress.XtraEditors.TextEdit();
            this.te_OutSideDiameter = new DevExpress.XtraEditors.TextEdit();
            this.te_Manufacturer = new DevExpress.XtraEditors.TextEdit();
            this.te_PartNo = new DevExpress.XtraEditors.TextEdit();
            this.te_Material = new DevExpress.XtraEditors.TextEdit();
            this.te_Rev = new DevExpress.XtraEditors.TextEdit();
            this.te_Color = new DevExpress.XtraEditors.ButtonEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_Material = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Color = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_PartNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Manufacturer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_OutSideDia = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_InSideDia = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Description = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Cost = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Rev = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lci_SubType = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Location = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Status = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_CSA = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.errProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.galleryControlGallery1 = new DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery();
            this.totalLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataLayout)).BeginInit();
            this.dataLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_AWG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CSA.Properties)).BeginInit();
            this.layoutPanelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Obsolete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Location.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl_SimpleLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEdit_SimpleLibrary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SubType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_InSideDiameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_OutSideDiameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Material.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Rev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Color.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Material)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_PartNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Manufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_OutSideDia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_InSideDia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Cost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Rev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_SubType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Location)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_CSA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.layoutPanel.SuspendLayout();
            this.totalLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // detailTree
            // 
            resources.ApplyResources(this.detailTree, "detailTree");
            this.detailTree.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("detailTree.Appearance.Row.Font")));
            this.detailTree.Appearance.Row.FontSizeDelta = ((int)(resources.GetObject("detailTree.Appearance.Row.FontSizeDelta")));
            this.detailTree.Appearance.Row.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("detailTree.Appearance.Row.FontStyleDelta")));
            this.detailTree.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("detailTree.Appearance.Row.GradientMode")));
            this.detailTree.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("detailTree.Appearance.Row.Image")));
            this.detailTree.Manager = null;
            this.detailTree.Name = "detailTree";
            this.detailTree.OptionsSelection.MultiSelect = true;
            this.detailTree.OptionsView.ShowColumns = false;
            // 
            // dataLayout
            // 
            resources.ApplyResources(this.dataLayout, "dataLayout");
            this.dataLayout.Appearance.DisabledLayoutGroupCaption.FontSizeDelta = ((int)(resources.GetObject("dataLayout.Appearance.DisabledLayoutGroupCaption.FontSizeDelta")));
            this.dataLayout.Appearance.DisabledLayoutGroupCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("dataLayout.Appearance.DisabledLayoutGroupCaption.FontStyleDelta")));
            this.dataLayout.Appearance.DisabledLayoutGroupCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("dataLayout.Appearance.DisabledLayoutGroupCaption.GradientMode")));
            this.dataLayout.Appearance.DisabledLayoutGroupCaption.Image = ((System.Drawing.Image)(resources.GetObject("dataLayout.Appearance.DisabledLayoutGroupCaption.Image")));
            this.dataLayout.Appearance.DisabledLayoutItem.FontSizeDelta = ((int)(resources.GetObject("dataLayout.Appearance.DisabledLayoutItem.FontSizeDelta")));
            this.dataLayout.Appearance.DisabledLayoutItem.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("dataLayout.Appearance.DisabledLayoutItem.FontStyleDelta")));
            this.dataLayout.Appearance.DisabledLayoutItem.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("dataLayout.Appearance.DisabledLayoutItem.GradientMode")));
            this.dataLayout.Appearance.DisabledLayoutItem.Image = ((System.Drawing.Image)(resources.GetObject("dataLayout.Appearance.DisabledLayoutItem.Image")));
            this.dataLayout.Controls.Add(this.te_AWG);
            this.dataLayout.Controls.Add(this.te_CSA);
            this.dataLayout.Controls.Add(this.layoutPanelStatus);
            this.dataLayout.Controls.Add(this.te_Location);
            this.dataLayout.Controls.Add(this.popupCtrl_SimpleLibrary);
            this.dataLayout.Controls.Add(this.popupEdit_SimpleLibrary);
            this.dataLayout.Controls.Add(this.cb_SubType);
            this.dataLayout.Controls.Add(this.te_Cost);
            this.dataLayout.Controls.Add(this.te_Description);
            this.dataLayout.Controls.Add(this.te_InSideDiameter);
            this.dataLayout.Controls.Add(this.te_OutSideDiameter);
            this.dataLayout.Controls.Add(this.te_Manufacturer);
            this.dataLayout.Controls.Add(this.te_PartNo);
            this.dataLayout.Controls.Add(this.te_Material);
            this.dataLayout.Controls.Add(this.te_Rev);
            this.dataLayout.Controls.Add(this.te_Color);
            this.dataLayout.Name = "dataLayout";
            this.dataLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(778, 390, 474, 350);
            this.dataLayout.Root = this.layoutControlGroup1;
            // 
            // te_AWG
            // 
            resources.ApplyResources(this.te_AWG, "te_AWG");
            this.te_AWG.Name = "te_AWG";
            this.te_AWG.Properties.AccessibleDescription = resources.GetString("te_AWG.Properties.AccessibleDescription");
            this.te_AWG.Properties.AccessibleName = resources.GetString("te_AWG.Properties.AccessibleName");
            this.te_AWG.Properties.AutoHeight = ((bool)(resources.GetObject("te_AWG.Properties.AutoHeight")));
            this.te_AWG.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_AWG.Properties.Mask.AutoComplete")));
            this.te_AWG.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_AWG.Properties.Mask.BeepOnError")));
            this.te_AWG.Properties.Mask.EditMask = resources.GetString("te_AWG.Properties.Mask.EditMask");
            this.te_AWG.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_AWG.Properties.Mask.IgnoreMaskBlank")));
            this.te_AWG.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_AWG.Properties.Mask.MaskType")));
            this.te_AWG.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_AWG.Properties.Mask.PlaceHolder")));
            this.te_AWG.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_AWG.Properties.Mask.SaveLiteral")));
            this.te_AWG.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_AWG.Properties.Mask.ShowPlaceHolders")));
            this.te_AWG.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_AWG.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_AWG.Properties.NullText = resources.GetString("te_AWG.Properties.NullText");
            this.te_AWG.Properties.NullValuePrompt = resources.GetString("te_AWG.Properties.NullValuePrompt");
            this.te_AWG.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_AWG.Properties.NullValuePromptShowForEmptyValue")));
            this.te_AWG.StyleController = this.dataLayout;
            this.te_AWG.EditValueChanged += new System.EventHandler(this.te_AWG_EditValueChanged);
            // 
            // te_CSA
            // 
            resources.ApplyResources(this.te_CSA, "te_CSA");
            this.te_CSA.Name = "te_CSA";
            this.te_CSA.Properties.AccessibleDescription = resources.GetString("te_CSA.Properties.AccessibleDescription");
            this.te_CSA.Properties.AccessibleName = resources.GetString("te_CSA.Properties.AccessibleName");
            this.te_CSA.Properties.AutoHeight = ((bool)(resources.GetObject("te_CSA.Properties.AutoHeight")));
            this.te_CSA.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_CSA.Properties.Mask.AutoComplete")));
            this.te_CSA.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_CSA.Properties.Mask.BeepOnError")));
            this.te_CSA.Properties.Mask.EditMask = resources.GetString("te_CSA.Properties.Mask.EditMask");
            this.te_CSA.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_CSA.Properties.Mask.IgnoreMaskBlank")));
            this.te_CSA.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_CSA.Properties.Mask.MaskType")));
            this.te_CSA.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_CSA.Properties.Mask.PlaceHolder")));
            this.te_CSA.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_CSA.Properties.Mask.SaveLiteral")));
            this.te_CSA.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_CSA.Properties.Mask.ShowPlaceHolders")));
            this.te_CSA.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_CSA.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_CSA.Properties.NullText = resources.GetString("te_CSA.Properties.NullText");
            this.te_CSA.Properties.NullValuePrompt = resources.GetString("te_CSA.Properties.NullValuePrompt");
            this.te_CSA.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_CSA.Properties.NullValuePromptShowForEmptyValue")));
            this.te_CSA.StyleController = this.dataLayout;
            this.te_CSA.EditValueChanged += new System.EventHandler(this.te_CSA_EditValueChanged);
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
            this.ce_Obsolete.Properties.AccessibleDescription = resources.GetString("ce_Obsolete.Properties.AccessibleDescription");
            this.ce_Obsolete.Properties.AccessibleName = resources.GetString("ce_Obsolete.Properties.AccessibleName");
            this.ce_Obsolete.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ce_Obsolete.Properties.Appearance.Font")));
            this.ce_Obsolete.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("ce_Obsolete.Properties.Appearance.FontSizeDelta")));
            this.ce_Obsolete.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ce_Obsolete.Properties.Appearance.FontStyleDelta")));
            this.ce_Obsolete.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ce_Obsolete.Properties.Appearance.GradientMode")));
            this.ce_Obsolete.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ce_Obsolete.Properties.Appearance.Image")));
            this.ce_Obsolete.Properties.Appearance.Options.UseFont = true;
            this.ce_Obsolete.Properties.AutoHeight = ((bool)(resources.GetObject("ce_Obsolete.Properties.AutoHeight")));
            this.ce_Obsolete.Properties.Caption = resources.GetString("ce_Obsolete.Properties.Caption");
            this.ce_Obsolete.Properties.DisplayValueChecked = resources.GetString("ce_Obsolete.Properties.DisplayValueChecked");
            this.ce_Obsolete.Properties.DisplayValueGrayed = resources.GetString("ce_Obsolete.Properties.DisplayValueGrayed");
            this.ce_Obsolete.Properties.DisplayValueUnchecked = resources.GetString("ce_Obsolete.Properties.DisplayValueUnchecked");
            this.ce_Obsolete.TabStop = false;
            // 
            // te_Location
            // 
            resources.ApplyResources(this.te_Location, "te_Location");
            this.te_Location.Name = "te_Location";
            this.te_Location.Properties.AccessibleDescription = resources.GetString("te_Location.Properties.AccessibleDescription");
            this.te_Location.Properties.AccessibleName = resources.GetString("te_Location.Properties.AccessibleName");
            this.te_Location.Properties.AutoHeight = ((bool)(resources.GetObject("te_Location.Properties.AutoHeight")));
            this.te_Location.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Location.Properties.Mask.AutoComplete")));
            this.te_Location.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Location.Properties.Mask.BeepOnError")));
            this.te_Location.Properties.Mask.EditMask = resources.GetString("te_Location.Properties.Mask.EditMask");
            this.te_Location.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Location.Properties.Mask.IgnoreMaskBlank")));
            this.te_Location.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Location.Properties.Mask.MaskType")));
            this.te_Location.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Location.Properties.Mask.PlaceHolder")));
            this.te_Location.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Location.Properties.Mask.SaveLiteral")));
            this.te_Location.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Location.Properties.Mask.ShowPlaceHolders")));
            this.te_Location.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Location.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Location.Properties.NullValuePrompt = resources.GetString("te_Location.Properties.NullValuePrompt");
            this.te_Location.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Location.Properties.NullValuePromptShowForEmptyValue")));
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
            this.popupEdit_SimpleLibrary.Properties.AccessibleDescription = resources.GetString("popupEdit_SimpleLibrary.Properties.AccessibleDescription");
            this.popupEdit_SimpleLibrary.Properties.AccessibleName = resources.GetString("popupEdit_SimpleLibrary.Properties.AccessibleName");
            this.popupEdit_SimpleLibrary.Properties.AutoHeight = ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.AutoHeight")));
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
            resources.ApplyResources(serializableAppearanceObject3, "serializableAppearanceObject3");
            this.popupEdit_SimpleLibrary.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons"))), resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons1"), ((int)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons2"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons3"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons4"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons8"), resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons10"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons12"))), resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons13"), ((int)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons14"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons15"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons16"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons20"), resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons22"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons23")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons24"))), resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons25"), ((int)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons26"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons27"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons28"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons29"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons30"))), ((System.Drawing.Image)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons31"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons32"), resources.GetString("popupEdit_SimpleLibrary.Properties.Buttons33"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons34"))), ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Buttons35"))))});
            this.popupEdit_SimpleLibrary.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Mask.AutoComplete")));
            this.popupEdit_SimpleLibrary.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Mask.BeepOnError")));
            this.popupEdit_SimpleLibrary.Properties.Mask.EditMask = resources.GetString("popupEdit_SimpleLibrary.Properties.Mask.EditMask");
            this.popupEdit_SimpleLibrary.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Mask.IgnoreMaskBlank")));
            this.popupEdit_SimpleLibrary.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Mask.MaskType")));
            this.popupEdit_SimpleLibrary.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Mask.PlaceHolder")));
            this.popupEdit_SimpleLibrary.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Mask.SaveLiteral")));
            this.popupEdit_SimpleLibrary.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Mask.ShowPlaceHolders")));
            this.popupEdit_SimpleLibrary.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.Mask.UseMaskAsDisplayFormat")));
            this.popupEdit_SimpleLibrary.Properties.NullValuePrompt = resources.GetString("popupEdit_SimpleLibrary.Properties.NullValuePrompt");
            this.popupEdit_SimpleLibrary.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("popupEdit_SimpleLibrary.Properties.NullValuePromptShowForEmptyValue")));
            this.popupEdit_SimpleLibrary.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.popupEdit_SimpleLibrary_Properties_ButtonPressed);
            this.popupEdit_SimpleLibrary.StyleController = this.dataLayout;
            this.popupEdit_SimpleLibrary.KeyUp += new System.Windows.Forms.KeyEventHandler(this.popupEdit_SimpleLibrary_KeyUp);
            // 
            // cb_SubType
            // 
            resources.ApplyResources(this.cb_SubType, "cb_SubType");
            this.cb_SubType.Name = "cb_SubType";
            this.cb_SubType.Properties.AccessibleDescription = resources.GetString("cb_SubType.Properties.AccessibleDescription");
            this.cb_SubType.Properties.AccessibleName = resources.GetString("cb_SubType.Properties.AccessibleName");
            this.cb_SubType.Properties.AutoHeight = ((bool)(resources.GetObject("cb_SubType.Properties.AutoHeight")));
            this.cb_SubType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_SubType.Properties.Buttons"))))});
            this.cb_SubType.Properties.NullValuePrompt = resources.GetString("cb_SubType.Properties.NullValuePrompt");
            this.cb_SubType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cb_SubType.Properties.NullValuePromptShowForEmptyValue")));
            this.cb_SubType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_SubType.StyleController = this.dataLayout;
            // 
            // te_Cost
            // 
            resources.ApplyResources(this.te_Cost, "te_Cost");
            this.te_Cost.Name = "te_Cost";
            this.te_Cost.Properties.AccessibleDescription = resources.GetString("te_Cost.Properties.AccessibleDescription");
            this.te_Cost.Properties.AccessibleName = resources.GetString("te_Cost.Properties.AccessibleName");
            this.te_Cost.Properties.AutoHeight = ((bool)(resources.GetObject("te_Cost.Properties.AutoHeight")));
            this.te_Cost.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Cost.Properties.Mask.AutoComplete")));
            this.te_Cost.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Cost.Properties.Mask.BeepOnError")));
            this.te_Cost.Properties.Mask.EditMask = resources.GetString("te_Cost.Properties.Mask.EditMask");
            this.te_Cost.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Cost.Properties.Mask.IgnoreMaskBlank")));
            this.te_Cost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Cost.Properties.Mask.MaskType")));
            this.te_Cost.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Cost.Properties.Mask.PlaceHolder")));
            this.te_Cost.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Cost.Properties.Mask.SaveLiteral")));
            this.te_Cost.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Cost.Properties.Mask.ShowPlaceHolders")));
            this.te_Cost.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Cost.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Cost.Properties.NullValuePrompt = resources.GetString("te_Cost.Properties.NullValuePrompt");
            this.te_Cost.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Cost.Properties.NullValuePromptShowForEmptyValue")));
            this.te_Cost.StyleController = this.dataLayout;
            // 
            // te_Description
            // 
            resources.ApplyResources(this.te_Description, "te_Description");
            this.te_Description.Name = "te_Description";
            this.te_Description.Properties.AccessibleDescription = resources.GetString("te_Description.Properties.AccessibleDescription");
            this.te_Description.Properties.AccessibleName = resources.GetString("te_Description.Properties.AccessibleName");
            this.te_Description.Properties.AutoHeight = ((bool)(resources.GetObject("te_Description.Properties.AutoHeight")));
            this.te_Description.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Description.Properties.Mask.AutoComplete")));
            this.te_Description.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Description.Properties.Mask.BeepOnError")));
            this.te_Description.Properties.Mask.EditMask = resources.GetString("te_Description.Properties.Mask.EditMask");
            this.te_Description.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Description.Properties.Mask.IgnoreMaskBlank")));
            this.te_Description.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Description.Properties.Mask.MaskType")));
            this.te_Description.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Description.Properties.Mask.PlaceHolder")));
            this.te_Description.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Description.Properties.Mask.SaveLiteral")));
            this.te_Description.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Description.Properties.Mask.ShowPlaceHolders")));
            this.te_Description.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Description.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Description.Properties.NullValuePrompt = resources.GetString("te_Description.Properties.NullValuePrompt");
            this.te_Description.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Description.Properties.NullValuePromptShowForEmptyValue")));
            this.te_Description.StyleController = this.dataLayout;
            // 
            // te_InSideDiameter
            // 
            resources.ApplyResources(this.te_InSideDiameter, "te_InSideDiameter");
            this.te_InSideDiameter.Name = "te_InSideDiameter";
            this.te_InSideDiameter.Properties.AccessibleDescription = resources.GetString("te_InSideDiameter.Properties.AccessibleDescription");
            this.te_InSideDiameter.Properties.AccessibleName = resources.GetString("te_InSideDiameter.Properties.AccessibleName");
            this.te_InSideDiameter.Properties.AutoHeight = ((bool)(resources.GetObject("te_InSideDiameter.Properties.AutoHeight")));
            this.te_InSideDiameter.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_InSideDiameter.Properties.Mask.AutoComplete")));
            this.te_InSideDiameter.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_InSideDiameter.Properties.Mask.BeepOnError")));
            this.te_InSideDiameter.Properties.Mask.EditMask = resources.GetString("te_InSideDiameter.Properties.Mask.EditMask");
            this.te_InSideDiameter.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_InSideDiameter.Properties.Mask.IgnoreMaskBlank")));
            this.te_InSideDiameter.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_InSideDiameter.Properties.Mask.MaskType")));
            this.te_InSideDiameter.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_InSideDiameter.Properties.Mask.PlaceHolder")));
            this.te_InSideDiameter.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_InSideDiameter.Properties.Mask.SaveLiteral")));
            this.te_InSideDiameter.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_InSideDiameter.Properties.Mask.ShowPlaceHolders")));
            this.te_InSideDiameter.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_InSideDiameter.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_InSideDiameter.Properties.NullValuePrompt = resources.GetString("te_InSideDiameter.Properties.NullValuePrompt");
            this.te_InSideDiameter.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_InSideDiameter.Properties.NullValuePromptShowForEmptyValue")));
            this.te_InSideDiameter.StyleController = this.dataLayout;
            // 
            // te_OutSideDiameter
            // 
            resources.ApplyResources(this.te_OutSideDiameter, "te_OutSideDiameter");
            this.te_OutSideDiameter.Name = "te_OutSideDiameter";
            this.te_OutSideDiameter.Properties.AccessibleDescription = resources.GetString("te_OutSideDiameter.Properties.AccessibleDescription");
            this.te_OutSideDiameter.Properties.AccessibleName = resources.GetString("te_OutSideDiameter.Properties.AccessibleName");
            this.te_OutSideDiameter.Properties.AutoHeight = ((bool)(resources.GetObject("te_OutSideDiameter.Properties.AutoHeight")));
            this.te_OutSideDiameter.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_OutSideDiameter.Properties.Mask.AutoComplete")));
            this.te_OutSideDiameter.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_OutSideDiameter.Properties.Mask.BeepOnError")));
            this.te_OutSideDiameter.Properties.Mask.EditMask = resources.GetString("te_OutSideDiameter.Properties.Mask.EditMask");
            this.te_OutSideDiameter.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_OutSideDiameter.Properties.Mask.IgnoreMaskBlank")));
            this.te_OutSideDiameter.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_OutSideDiameter.Properties.Mask.MaskType")));
            this.te_OutSideDiameter.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_OutSideDiameter.Properties.Mask.PlaceHolder")));
            this.te_OutSideDiameter.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_OutSideDiameter.Properties.Mask.SaveLiteral")));
            this.te_OutSideDiameter.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_OutSideDiameter.Properties.Mask.ShowPlaceHolders")));
            this.te_OutSideDiameter.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_OutSideDiameter.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_OutSideDiameter.Properties.NullValuePrompt = resources.GetString("te_OutSideDiameter.Properties.NullValuePrompt");
            this.te_OutSideDiameter.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_OutSideDiameter.Properties.NullValuePromptShowForEmptyValue")));
            this.te_OutSideDiameter.StyleController = this.dataLayout;
            // 
            // te_Manufacturer
            // 
            resources.ApplyResources(this.te_Manufacturer, "te_Manufacturer");
            this.te_Manufacturer.Name = "te_Manufacturer";
            this.te_Manufacturer.Properties.AccessibleDescription = resources.GetString("te_Manufacturer.Properties.AccessibleDescription");
            this.te_Manufacturer.Properties.AccessibleName = resources.GetString("te_Manufacturer.Properties.AccessibleName");
            this.te_Manufacturer.Properties.AutoHeight = ((bool)(resources.GetObject("te_Manufacturer.Properties.AutoHeight")));
            this.te_Manufacturer.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Manufacturer.Properties.Mask.AutoComplete")));
            this.te_Manufacturer.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.BeepOnError")));
            this.te_Manufacturer.Properties.Mask.EditMask = resources.GetString("te_Manufacturer.Properties.Mask.EditMask");
            this.te_Manufacturer.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.IgnoreMaskBlank")));
            this.te_Manufacturer.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Manufacturer.Properties.Mask.MaskType")));
            this.te_Manufacturer.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Manufacturer.Properties.Mask.PlaceHolder")));
            this.te_Manufacturer.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.SaveLiteral")));
            this.te_Manufacturer.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.ShowPlaceHolders")));
            this.te_Manufacturer.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Manufacturer.Properties.NullValuePrompt = resources.GetString("te_Manufacturer.Properties.NullValuePrompt");
            this.te_Manufacturer.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Manufacturer.Properties.NullValuePromptShowForEmptyValue")));
            this.te_Manufacturer.StyleController = this.dataLayout;
            // 
            // te_PartNo
            // 
            resources.ApplyResources(this.te_PartNo, "te_PartNo");
            this.te_PartNo.Name = "te_PartNo";
            this.te_PartNo.Properties.AccessibleDescription = resources.GetString("te_PartNo.Properties.AccessibleDescription");
            this.te_PartNo.Properties.AccessibleName = resources.GetString("te_PartNo.Properties.AccessibleName");
            this.te_PartNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_PartNo.Properties.AutoHeight")));
            this.te_PartNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_PartNo.Properties.Mask.AutoComplete")));
            this.te_PartNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_PartNo.Properties.Mask.BeepOnError")));
            this.te_PartNo.Properties.Mask.EditMask = resources.GetString("te_PartNo.Properties.Mask.EditMask");
            this.te_PartNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_PartNo.Properties.Mask.IgnoreMaskBlank")));
            this.te_PartNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_PartNo.Properties.Mask.MaskType")));
            this.te_PartNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_PartNo.Properties.Mask.PlaceHolder")));
            this.te_PartNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_PartNo.Properties.Mask.SaveLiteral")));
            this.te_PartNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_PartNo.Properties.Mask.ShowPlaceHolders")));
            this.te_PartNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_PartNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_PartNo.Properties.NullValuePrompt = resources.GetString("te_PartNo.Properties.NullValuePrompt");
            this.te_PartNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_PartNo.Properties.NullValuePromptShowForEmptyValue")));
            this.te_PartNo.StyleController = this.dataLayout;
            // 
            // te_Material
            // 
            resources.ApplyResources(this.te_Material, "te_Material");
            this.te_Material.Name = "te_Material";
            this.te_Material.Properties.AccessibleDescription = resources.GetString("te_Material.Properties.AccessibleDescription");
            this.te_Material.Properties.AccessibleName = resources.GetString("te_Material.Properties.AccessibleName");
            this.te_Material.Properties.AutoHeight = ((bool)(resources.GetObject("te_Material.Properties.AutoHeight")));
            this.te_Material.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Material.Properties.Mask.AutoComplete")));
            this.te_Material.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Material.Properties.Mask.BeepOnError")));
            this.te_Material.Properties.Mask.EditMask = resources.GetString("te_Material.Properties.Mask.EditMask");
            this.te_Material.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Material.Properties.Mask.IgnoreMaskBlank")));
            this.te_Material.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Material.Properties.Mask.MaskType")));
            this.te_Material.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Material.Properties.Mask.PlaceHolder")));
            this.te_Material.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Material.Properties.Mask.SaveLiteral")));
            this.te_Material.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Material.Properties.Mask.ShowPlaceHolders")));
            this.te_Material.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Material.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Material.Properties.NullValuePrompt = resources.GetString("te_Material.Properties.NullValuePrompt");
            this.te_Material.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Material.Properties.NullValuePromptShowForEmptyValue")));
            this.te_Material.StyleController = this.dataLayout;
            this.te_Material.EditValueChanged += new System.EventHandler(this.te_Material_EditValueChanged);
            // 
            // te_Rev
            // 
            resources.ApplyResources(this.te_Rev, "te_Rev");
            this.te_Rev.Name = "te_Rev";
            this.te_Rev.Properties.AccessibleDescription = resources.GetString("te_Rev.Properties.AccessibleDescription");
            this.te_Rev.Properties.AccessibleName = resources.GetString("te_Rev.Properties.AccessibleName");
            this.te_Rev.Properties.AutoHeight = ((bool)(resources.GetObject("te_Rev.Properties.AutoHeight")));
            this.te_Rev.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Rev.Properties.Mask.AutoComplete")));
            this.te_Rev.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Rev.Properties.Mask.BeepOnError")));
            this.te_Rev.Properties.Mask.EditMask = resources.GetString("te_Rev.Properties.Mask.EditMask");
            this.te_Rev.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Rev.Properties.Mask.IgnoreMaskBlank")));
            this.te_Rev.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Rev.Properties.Mask.MaskType")));
            this.te_Rev.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Rev.Properties.Mask.PlaceHolder")));
            this.te_Rev.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Rev.Properties.Mask.SaveLiteral")));
            this.te_Rev.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Rev.Properties.Mask.ShowPlaceHolders")));
            this.te_Rev.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Rev.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Rev.Properties.NullValuePrompt = resources.GetString("te_Rev.Properties.NullValuePrompt");
            this.te_Rev.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Rev.Properties.NullValuePromptShowForEmptyValue")));
            this.te_Rev.StyleController = this.dataLayout;
            // 
            // te_Color
            // 
            resources.ApplyResources(this.te_Color, "te_Color");
            this.te_Color.Name = "te_Color";
            this.te_Color.Properties.AccessibleDescription = resources.GetString("te_Color.Properties.AccessibleDescription");
            this.te_Color.Properties.AccessibleName = resources.GetString("te_Color.Properties.AccessibleName");
            this.te_Color.Properties.AutoHeight = ((bool)(resources.GetObject("te_Color.Properties.AutoHeight")));
            resources.ApplyResources(serializableAppearanceObject4, "serializableAppearanceObject4");
            resources.ApplyResources(serializableAppearanceObject5, "serializableAppearanceObject5");
            this.te_Color.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("te_Color.Properties.Buttons"))), resources.GetString("te_Color.Properties.Buttons1"), ((int)(resources.GetObject("te_Color.Properties.Buttons2"))), ((bool)(resources.GetObject("te_Color.Properties.Buttons3"))), ((bool)(resources.GetObject("te_Color.Properties.Buttons4"))), ((bool)(resources.GetObject("te_Color.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("te_Color.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("te_Color.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("te_Color.Properties.Buttons8"), resources.GetString("te_Color.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("te_Color.Properties.Buttons10"))), ((bool)(resources.GetObject("te_Color.Properties.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("te_Color.Properties.Buttons12"))), resources.GetString("te_Color.Properties.Buttons13"), ((int)(resources.GetObject("te_Color.Properties.Buttons14"))), ((bool)(resources.GetObject("te_Color.Properties.Buttons15"))), ((bool)(resources.GetObject("te_Color.Properties.Buttons16"))), ((bool)(resources.GetObject("te_Color.Properties.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("te_Color.Properties.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("te_Color.Properties.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("te_Color.Properties.Buttons20"), resources.GetString("te_Color.Properties.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("te_Color.Properties.Buttons22"))), ((bool)(resources.GetObject("te_Color.Properties.Buttons23"))))});
            this.te_Color.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Color.Properties.Mask.AutoComplete")));
            this.te_Color.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Color.Properties.Mask.BeepOnError")));
            this.te_Color.Properties.Mask.EditMask = resources.GetString("te_Color.Properties.Mask.EditMask");
            this.te_Color.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Color.Properties.Mask.IgnoreMaskBlank")));
            this.te_Color.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Color.Properties.Mask.MaskType")));
            this.te_Color.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Color.Properties.Mask.PlaceHolder")));
            this.te_Color.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Color.Properties.Mask.SaveLiteral")));
            this.te_Color.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Color.Properties.Mask.ShowPlaceHolders")));
            this.te_Color.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Color.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Color.Properties.NullValuePrompt = resources.GetString("te_Color.Properties.NullValuePrompt");
            this.te_Color.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Color.Properties.NullValuePromptShowForEmptyValue")));
            this.te_Color.StyleController = this.dataLayout;
            this.te_Color.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.te_Color_ButtonClick);
            this.te_Color.EditValueChanged += new System.EventHandler(this.te_Color_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_Material,
            this.lci_Color,
            this.lci_PartNo,
            this.lci_Manufacturer,
            this.lci_OutSideDia,
            this.lci_InSideDia,
            this.lci_Description,
            this.lci_Cost,
            this.lci_Rev,
            this.emptySpaceItem1,
            this.lci_SubType,
            this.layoutControlItem1,
            this.lci_Location,
            this.lci_Status,
            this.lci_CSA,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(388, 378);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lci_Material
            // 
            this.lci_Material.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Material.AppearanceItemCaption.Font")));
            this.lci_Material.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_Material.AppearanceItemCaption.FontSizeDelta")));
            this.lci_Material.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_Material.AppearanceItemCaption.FontStyleDelta")));
            this.lci_Material.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_Material.AppearanceItemCaption.ForeColor")));
            this.lci_Material.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_Material.AppearanceItemCaption.GradientMode")));
            this.lci_Material.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_Material.AppearanceItemCaption.Image")));
            this.lci_Material.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Material.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_Material.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Material.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Material.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_Material, "lci_Material");
            this.lci_Material.Control = this.te_Material;
            this.lci_Material.Location = new System.Drawing.Point(0, 26);
            this.lci_Material.Name = "lci_Material";
            this.lci_Material.Size = new System.Drawing.Size(368, 24);
            this.lci_Material.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_Color
            // 
            this.lci_Color.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Color.AppearanceItemCaption.Font")));
            this.lci_Color.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_Color.AppearanceItemCaption.FontSizeDelta")));
            this.lci_Color.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_Color.AppearanceItemCaption.FontStyleDelta")));
            this.lci_Color.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_Color.AppearanceItemCaption.ForeColor")));
            this.lci_Color.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_Color.AppearanceItemCaption.GradientMode")));
            this.lci_Color.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_Color.AppearanceItemCaption.Image")));
            this.lci_Color.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Color.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_Color.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Color.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Color.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_Color, "lci_Color");
            this.lci_Color.Control = this.te_Color;
            this.lci_Color.Location = new System.Drawing.Point(0, 74);
            this.lci_Color.Name = "lci_Color";
            this.lci_Color.Size = new System.Drawing.Size(368, 26);
            this.lci_Color.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_PartNo
            // 
            this.lci_PartNo.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_PartNo.AppearanceItemCaption.Font")));
            this.lci_PartNo.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_PartNo.AppearanceItemCaption.FontSizeDelta")));
            this.lci_PartNo.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_PartNo.AppearanceItemCaption.FontStyleDelta")));
            this.lci_PartNo.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_PartNo.AppearanceItemCaption.ForeColor")));
            this.lci_PartNo.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_PartNo.AppearanceItemCaption.GradientMode")));
            this.lci_PartNo.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_PartNo.AppearanceItemCaption.Image")));
            this.lci_PartNo.AppearanceItemCaption.Options.UseFont = true;
            this.lci_PartNo.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_PartNo.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_PartNo.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_PartNo.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_PartNo, "lci_PartNo");
            this.lci_PartNo.Control = this.te_PartNo;
            this.lci_PartNo.Location = new System.Drawing.Point(0, 100);
            this.lci_PartNo.Name = "lci_PartNo";
            this.lci_PartNo.Size = new System.Drawing.Size(368, 24);
            this.lci_PartNo.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_Manufacturer
            // 
            this.lci_Manufacturer.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Manufacturer.AppearanceItemCaption.Font")));
            this.lci_Manufacturer.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_Manufacturer.AppearanceItemCaption.FontSizeDelta")));
            this.lci_Manufacturer.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_Manufacturer.AppearanceItemCaption.FontStyleDelta")));
            this.lci_Manufacturer.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_Manufacturer.AppearanceItemCaption.GradientMode")));
            this.lci_Manufacturer.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_Manufacturer.AppearanceItemCaption.Image")));
            this.lci_Manufacturer.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Manufacturer.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Manufacturer.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Manufacturer.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_Manufacturer, "lci_Manufacturer");
            this.lci_Manufacturer.Control = this.te_Manufacturer;
            this.lci_Manufacturer.Location = new System.Drawing.Point(0, 124);
            this.lci_Manufacturer.Name = "lci_Manufacturer";
            this.lci_Manufacturer.Size = new System.Drawing.Size(368, 24);
            this.lci_Manufacturer.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_OutSideDia
            // 
            this.lci_OutSideDia.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_OutSideDia.AppearanceItemCaption.Font")));
            this.lci_OutSideDia.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_OutSideDia.AppearanceItemCaption.FontSizeDelta")));
            this.lci_OutSideDia.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_OutSideDia.AppearanceItemCaption.FontStyleDelta")));
            this.lci_OutSideDia.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_OutSideDia.AppearanceItemCaption.GradientMode")));
            this.lci_OutSideDia.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_OutSideDia.AppearanceItemCaption.Image")));
            this.lci_OutSideDia.AppearanceItemCaption.Options.UseFont = true;
            this.lci_OutSideDia.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_OutSideDia.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_OutSideDia.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_OutSideDia, "lci_OutSideDia");
            this.lci_OutSideDia.Control = this.te_OutSideDiameter;
            this.lci_OutSideDia.Location = new System.Drawing.Point(0, 148);
            this.lci_OutSideDia.Name = "lci_OutSideDia";
            this.lci_OutSideDia.Size = new System.Drawing.Size(368, 24);
            this.lci_OutSideDia.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_InSideDia
            // 
            this.lci_InSideDia.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_InSideDia.AppearanceItemCaption.Font")));
            this.lci_InSideDia.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_InSideDia.AppearanceItemCaption.FontSizeDelta")));
            this.lci_InSideDia.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_InSideDia.AppearanceItemCaption.FontStyleDelta")));
            this.lci_InSideDia.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_InSideDia.AppearanceItemCaption.GradientMode")));
            this.lci_InSideDia.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_InSideDia.AppearanceItemCaption.Image")));
            this.lci_InSideDia.AppearanceItemCaption.Options.UseFont = true;
            this.lci_InSideDia.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_InSideDia.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_InSideDia.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_InSideDia, "lci_InSideDia");
            this.lci_InSideDia.Control = this.te_InSideDiameter;
            this.lci_InSideDia.Location = new System.Drawing.Point(0, 172);
            this.lci_InSideDia.Name = "lci_InSideDia";
            this.lci_InSideDia.Size = new System.Drawing.Size(368, 24);
            this.lci_InSideDia.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_Description
            // 
            this.lci_Description.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Description.AppearanceItemCaption.Font")));
            this.lci_Description.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_Description.AppearanceItemCaption.FontSizeDelta")));
            this.lci_Description.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_Description.AppearanceItemCaption.FontStyleDelta")));
            this.lci_Description.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_Description.AppearanceItemCaption.GradientMode")));
            this.lci_Description.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_Description.AppearanceItemCaption.Image")));
            this.lci_Description.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Description.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Description.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Description.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_Description, "lci_Description");
            this.lci_Description.Control = this.te_Description;
            this.lci_Description.Location = new System.Drawing.Point(0, 196);
            this.lci_Description.Name = "lci_Description";
            this.lci_Description.Size = new System.Drawing.Size(368, 24);
            this.lci_Description.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_Cost
            // 
            this.lci_Cost.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Cost.AppearanceItemCaption.Font")));
            this.lci_Cost.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_Cost.AppearanceItemCaption.FontSizeDelta")));
            this.lci_Cost.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_Cost.AppearanceItemCaption.FontStyleDelta")));
            this.lci_Cost.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_Cost.AppearanceItemCaption.GradientMode")));
            this.lci_Cost.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_Cost.AppearanceItemCaption.Image")));
            this.lci_Cost.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Cost.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Cost.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Cost.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_Cost, "lci_Cost");
            this.lci_Cost.Control = this.te_Cost;
            this.lci_Cost.Location = new System.Drawing.Point(0, 220);
            this.lci_Cost.Name = "lci_Cost";
            this.lci_Cost.Size = new System.Drawing.Size(368, 24);
            this.lci_Cost.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_Rev
            // 
            this.lci_Rev.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Rev.AppearanceItemCaption.Font")));
            this.lci_Rev.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_Rev.AppearanceItemCaption.FontSizeDelta")));
            this.lci_Rev.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_Rev.AppearanceItemCaption.FontStyleDelta")));
            this.lci_Rev.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_Rev.AppearanceItemCaption.ForeColor")));
            this.lci_Rev.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_Rev.AppearanceItemCaption.GradientMode")));
            this.lci_Rev.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_Rev.AppearanceItemCaption.Image")));
            this.lci_Rev.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Rev.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_Rev.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Rev.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Rev.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_Rev, "lci_Rev");
            this.lci_Rev.Control = this.te_Rev;
            this.lci_Rev.Location = new System.Drawing.Point(0, 324);
            this.lci_Rev.Name = "lci_Rev";
            this.lci_Rev.Size = new System.Drawing.Size(368, 24);
            this.lci_Rev.TextSize = new System.Drawing.Size(108, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 348);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(368, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lci_SubType
            // 
            this.lci_SubType.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_SubType.AppearanceItemCaption.Font")));
            this.lci_SubType.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_SubType.AppearanceItemCaption.FontSizeDelta")));
            this.lci_SubType.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_SubType.AppearanceItemCaption.FontStyleDelta")));
            this.lci_SubType.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_SubType.AppearanceItemCaption.GradientMode")));
            this.lci_SubType.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_SubType.AppearanceItemCaption.Image")));
            this.lci_SubType.AppearanceItemCaption.Options.UseFont = true;
            this.lci_SubType.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_SubType.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_SubType.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_SubType, "lci_SubType");
            this.lci_SubType.Control = this.cb_SubType;
            this.lci_SubType.Location = new System.Drawing.Point(0, 244);
            this.lci_SubType.Name = "lci_SubType";
            this.lci_SubType.Size = new System.Drawing.Size(368, 24);
            this.lci_SubType.TextSize = new System.Drawing.Size(108, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.Font")));
            this.layoutControlItem1.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlItem1.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlItem1.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.GradientMode")));
            this.layoutControlItem1.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.Image")));
            this.layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.popupEdit_SimpleLibrary;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(368, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(108, 16);
            this.layoutControlItem1.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lci_Location
            // 
            this.lci_Location.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Location.AppearanceItemCaption.Font")));
            this.lci_Location.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_Location.AppearanceItemCaption.FontSizeDelta")));
            this.lci_Location.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_Location.AppearanceItemCaption.FontStyleDelta")));
            this.lci_Location.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_Location.AppearanceItemCaption.GradientMode")));
            this.lci_Location.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_Location.AppearanceItemCaption.Image")));
            this.lci_Location.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Location.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Location.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Location.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_Location, "lci_Location");
            this.lci_Location.Control = this.te_Location;
            this.lci_Location.Location = new System.Drawing.Point(0, 268);
            this.lci_Location.Name = "lci_Location";
            this.lci_Location.Size = new System.Drawing.Size(368, 24);
            this.lci_Location.TextSize = new System.Drawing.Size(108, 16);
            // 
            // lci_Status
            // 
            this.lci_Status.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_Status.AppearanceItemCaption.Font")));
            this.lci_Status.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_Status.AppearanceItemCaption.FontSizeDelta")));
            this.lci_Status.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_Status.AppearanceItemCaption.FontStyleDelta")));
            this.lci_Status.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_Status.AppearanceItemCaption.GradientMode")));
            this.lci_Status.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_Status.AppearanceItemCaption.Image")));
            this.lci_Status.AppearanceItemCaption.Options.UseFont = true;
            this.lci_Status.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_Status.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_Status.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_Status, "lci_Status");
            this.lci_Status.Control = this.layoutPanelStatus;
            this.lci_Status.Location = new System.Drawing.Point(0, 292);
            this.lci_Status.Name = "lci_Status";
            this.lci_Status.Size = new System.Drawing.Size(368, 32);
            this.lci_Status.TextSize = new System.Drawing.Size(108, 16);
            this.lci_Status.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lci_CSA
            // 
            this.lci_CSA.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lci_CSA.AppearanceItemCaption.Font")));
            this.lci_CSA.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lci_CSA.AppearanceItemCaption.FontSizeDelta")));
            this.lci_CSA.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lci_CSA.AppearanceItemCaption.FontStyleDelta")));
            this.lci_CSA.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("lci_CSA.AppearanceItemCaption.ForeColor")));
            this.lci_CSA.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lci_CSA.AppearanceItemCaption.GradientMode")));
            this.lci_CSA.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lci_CSA.AppearanceItemCaption.Image")));
            this.lci_CSA.AppearanceItemCaption.Options.UseFont = true;
            this.lci_CSA.AppearanceItemCaption.Options.UseForeColor = true;
            this.lci_CSA.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lci_CSA.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lci_CSA.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lci_CSA, "lci_CSA");
            this.lci_CSA.Control = this.te_CSA;
            this.lci_CSA.Location = new System.Drawing.Point(0, 50);
            this.lci_CSA.MaxSize = new System.Drawing.Size(213, 24);
            this.lci_CSA.MinSize = new System.Drawing.Size(213, 24);
            this.lci_CSA.Name = "lci_CSA";
            this.lci_CSA.Size = new System.Drawing.Size(213, 24);
            this.lci_CSA.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lci_CSA.TextSize = new System.Drawing.Size(108, 14);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlItem3.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlItem3.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlItem3.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlItem3.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlItem3.AppearanceItemCaption.GradientMode")));
            this.layoutControlItem3.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlItem3.AppearanceItemCaption.Image")));
            this.layoutControlItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem3.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.te_AWG;
            this.layoutControlItem3.Location = new System.Drawing.Point(213, 50);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(54, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(155, 24);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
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
            this.totalLayoutPanel.Name = "totalLayoutPanel";
            // 
            // PnlWireStandardInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.totalLayoutPanel);
            this.Name = "PnlWireStandardInfo";
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataLayout)).EndInit();
            this.dataLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_AWG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CSA.Properties)).EndInit();
            this.layoutPanelStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ce_Obsolete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Location.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl_SimpleLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEdit_SimpleLibrary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SubType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_InSideDiameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_OutSideDiameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Material.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Rev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Color.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Material)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_PartNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Manufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_OutSideDia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_InSideDia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Cost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Rev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_SubType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Location)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_CSA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.layoutPanel.ResumeLayout(false);
            this.totalLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl dataLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit te_InSideDiameter;
        private DevExpress.XtraEditors.TextEdit te_OutSideDiameter;
        private DevExpress.XtraEditors.TextEdit te_Manufacturer;
        private DevExpress.XtraEditors.TextEdit te_PartNo;
        private DevExpress.XtraEditors.TextEdit te_Material;
        private DevExpress.XtraEditors.TextEdit te_Rev;
        private DevExpress.XtraLayout.LayoutControlItem lci_Rev;
        private DevExpress.XtraLayout.LayoutControlItem lci_Material;
        private DevExpress.XtraLayout.LayoutControlItem lci_Color;
        private DevExpress.XtraLayout.LayoutControlItem lci_PartNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_Manufacturer;
        private DevExpress.XtraLayout.LayoutControlItem lci_OutSideDia;
        private DevExpress.XtraLayout.LayoutControlItem lci_InSideDia;
        private DevExpress.XtraEditors.TextEdit te_Cost;
        private DevExpress.XtraEditors.TextEdit te_Description;
        private DevExpress.XtraLayout.LayoutControlItem lci_Description;
        private DevExpress.XtraLayout.LayoutControlItem lci_Cost;
        private DevExpress.XtraEditors.ComboBoxEdit cb_SubType;
        private DevExpress.XtraLayout.LayoutControlItem lci_SubType;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit te_CSA;
        private DevExpress.XtraEditors.TextEdit te_AWG;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errProvider;
        private DevExpress.XtraEditors.PopupContainerEdit popupEdit_SimpleLibrary;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.PopupContainerControl popupCtrl_SimpleLibrary;
        private DevExpress.XtraEditors.TextEdit te_Location;
        private DevExpress.XtraLayout.LayoutControlItem lci_Location;
        private System.Windows.Forms.TableLayoutPanel layoutPanelStatus;
        private DevExpress.XtraLayout.LayoutControlItem lci_Status;
        private DevExpress.XtraEditors.CheckEdit ce_Obsolete;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
        private DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery galleryControlGallery1;
        private DevExpress.XtraEditors.ButtonEdit te_Color;
        private CircuitDesignMain.Gui.Etc.LibraryDetailTree detailTree;
        private System.Windows.Forms.TableLayoutPanel totalLayoutPanel;
        private DevExpress.XtraLayout.LayoutControlItem lci_CSA;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    }
}
