namespace NewLibrary.Panel
{
    partial class NewCablePanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCablePanel));
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layout = new DevExpress.XtraDataLayout.DataLayoutControl();
            this.WeightEdit = new DevExpress.XtraEditors.TextEdit();
            this.groupNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.gc_color = new DevExpress.XtraGrid.GridControl();
            this.gv_color = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.partNumCheckLabel = new DevExpress.XtraEditors.LabelControl();
            this.TitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.Btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.StatusComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.CostEdit = new DevExpress.XtraEditors.TextEdit();
            this.MaterialEdit = new DevExpress.XtraEditors.TextEdit();
            this.ODEdit = new DevExpress.XtraEditors.TextEdit();
            this.ManufacturerEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.PartNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.InternalNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.ColorEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.DescriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.Label_Material = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.Label_Description = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_PartNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_InternalNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_ODR = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Status = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Cost = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.Label_Color = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_GroupName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.Label_Manufacturer = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Weight = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout)).BeginInit();
            this.layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WeightEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CostEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManufacturerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternalNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Material)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_PartNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_InternalNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_ODR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Cost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_GroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Manufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Weight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlGroup3.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlGroup3.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.layoutControlGroup3.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup3.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 24;
            this.layoutControlGroup3.Size = new System.Drawing.Size(659, 429);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlGroup1.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlGroup1.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 24;
            this.layoutControlGroup1.Size = new System.Drawing.Size(659, 429);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layout
            // 
            this.layout.AllowCustomization = false;
            this.layout.Controls.Add(this.WeightEdit);
            this.layout.Controls.Add(this.groupNameEdit);
            this.layout.Controls.Add(this.popupContainerControl1);
            this.layout.Controls.Add(this.partNumCheckLabel);
            this.layout.Controls.Add(this.TitleLabel);
            this.layout.Controls.Add(this.Btn_Cancel);
            this.layout.Controls.Add(this.Btn_Save);
            this.layout.Controls.Add(this.StatusComboBoxEdit);
            this.layout.Controls.Add(this.CostEdit);
            this.layout.Controls.Add(this.MaterialEdit);
            this.layout.Controls.Add(this.ODEdit);
            this.layout.Controls.Add(this.ManufacturerEdit);
            this.layout.Controls.Add(this.PartNumberEdit);
            this.layout.Controls.Add(this.InternalNumberEdit);
            this.layout.Controls.Add(this.ColorEdit);
            this.layout.Controls.Add(this.DescriptionEdit);
            resources.ApplyResources(this.layout, "layout");
            this.layout.Name = "layout";
            this.layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1028, 259, 781, 781);
            this.layout.OptionsFocus.EnableAutoTabOrder = false;
            this.layout.Root = this.layoutControlGroup2;
            // 
            // WeightEdit
            // 
            resources.ApplyResources(this.WeightEdit, "WeightEdit");
            this.WeightEdit.Name = "WeightEdit";
            this.WeightEdit.Properties.Mask.EditMask = resources.GetString("WeightEdit.Properties.Mask.EditMask");
            this.WeightEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("WeightEdit.Properties.Mask.MaskType")));
            this.WeightEdit.StyleController = this.layout;
            // 
            // groupNameEdit
            // 
            resources.ApplyResources(this.groupNameEdit, "groupNameEdit");
            this.groupNameEdit.Name = "groupNameEdit";
            this.groupNameEdit.StyleController = this.layout;
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.gc_color);
            resources.ApplyResources(this.popupContainerControl1, "popupContainerControl1");
            this.popupContainerControl1.Name = "popupContainerControl1";
            // 
            // gc_color
            // 
            resources.ApplyResources(this.gc_color, "gc_color");
            this.gc_color.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gc_color.EmbeddedNavigator.Margin")));
            this.gc_color.MainView = this.gv_color;
            this.gc_color.Name = "gc_color";
            this.gc_color.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_color});
            // 
            // gv_color
            // 
            this.gv_color.GridControl = this.gc_color;
            this.gv_color.Name = "gv_color";
            this.gv_color.OptionsView.ShowGroupPanel = false;
            // 
            // partNumCheckLabel
            // 
            this.partNumCheckLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.partNumCheckLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.partNumCheckLabel, "partNumCheckLabel");
            this.partNumCheckLabel.Name = "partNumCheckLabel";
            this.partNumCheckLabel.StyleController = this.layout;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("TitleLabel.Appearance.Font")));
            this.TitleLabel.Appearance.FontSizeDelta = ((int)(resources.GetObject("TitleLabel.Appearance.FontSizeDelta")));
            this.TitleLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.TitleLabel, "TitleLabel");
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.StyleController = this.layout;
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Btn_Cancel, "Btn_Cancel");
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.StyleController = this.layout;
            this.Btn_Cancel.Click += new System.EventHandler(this.cancelSimpleButton_Click);
            // 
            // Btn_Save
            // 
            this.Btn_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.Btn_Save, "Btn_Save");
            this.Btn_Save.Name = "Btn_Save";
            this.Btn_Save.StyleController = this.layout;
            this.Btn_Save.Click += new System.EventHandler(this.saveSimpleButton_Click);
            // 
            // StatusComboBoxEdit
            // 
            resources.ApplyResources(this.StatusComboBoxEdit, "StatusComboBoxEdit");
            this.StatusComboBoxEdit.Name = "StatusComboBoxEdit";
            this.StatusComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("StatusComboBoxEdit.Properties.Buttons"))))});
            this.StatusComboBoxEdit.Properties.DropDownRows = 2;
            this.StatusComboBoxEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("StatusComboBoxEdit.Properties.Items"), resources.GetObject("StatusComboBoxEdit.Properties.Items1"), ((int)(resources.GetObject("StatusComboBoxEdit.Properties.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("StatusComboBoxEdit.Properties.Items3"), resources.GetObject("StatusComboBoxEdit.Properties.Items4"), ((int)(resources.GetObject("StatusComboBoxEdit.Properties.Items5"))))});
            this.StatusComboBoxEdit.Properties.PopupSizeable = true;
            this.StatusComboBoxEdit.StyleController = this.layout;
            // 
            // CostEdit
            // 
            resources.ApplyResources(this.CostEdit, "CostEdit");
            this.CostEdit.Name = "CostEdit";
            this.CostEdit.Properties.Mask.EditMask = resources.GetString("CostEdit.Properties.Mask.EditMask");
            this.CostEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("CostEdit.Properties.Mask.MaskType")));
            this.CostEdit.StyleController = this.layout;
            // 
            // MaterialEdit
            // 
            resources.ApplyResources(this.MaterialEdit, "MaterialEdit");
            this.MaterialEdit.Name = "MaterialEdit";
            this.MaterialEdit.StyleController = this.layout;
            this.MaterialEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.MaterialEdit_EditValueChanging);
            // 
            // ODEdit
            // 
            resources.ApplyResources(this.ODEdit, "ODEdit");
            this.ODEdit.Name = "ODEdit";
            this.ODEdit.Properties.Mask.EditMask = resources.GetString("ODEdit.Properties.Mask.EditMask");
            this.ODEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("ODEdit.Properties.Mask.MaskType")));
            this.ODEdit.StyleController = this.layout;
            // 
            // ManufacturerEdit
            // 
            resources.ApplyResources(this.ManufacturerEdit, "ManufacturerEdit");
            this.ManufacturerEdit.Name = "ManufacturerEdit";
            this.ManufacturerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ManufacturerEdit.Properties.Buttons"))))});
            this.ManufacturerEdit.StyleController = this.layout;
            // 
            // PartNumberEdit
            // 
            resources.ApplyResources(this.PartNumberEdit, "PartNumberEdit");
            this.PartNumberEdit.Name = "PartNumberEdit";
            this.PartNumberEdit.StyleController = this.layout;
            this.PartNumberEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.PartNumberEdit_EditValueChanging);
            // 
            // InternalNumberEdit
            // 
            resources.ApplyResources(this.InternalNumberEdit, "InternalNumberEdit");
            this.InternalNumberEdit.Name = "InternalNumberEdit";
            this.InternalNumberEdit.StyleController = this.layout;
            // 
            // ColorEdit
            // 
            resources.ApplyResources(this.ColorEdit, "ColorEdit");
            this.ColorEdit.Name = "ColorEdit";
            this.ColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ColorEdit.Properties.Buttons"))))});
            this.ColorEdit.StyleController = this.layout;
            this.ColorEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ColorEdit_EditValueChanging);
            // 
            // DescriptionEdit
            // 
            resources.ApplyResources(this.DescriptionEdit, "DescriptionEdit");
            this.DescriptionEdit.Name = "DescriptionEdit";
            this.DescriptionEdit.StyleController = this.layout;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlGroup2.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlGroup2.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.layoutControlGroup2.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup2.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem3,
            this.layoutControlItem32,
            this.layoutControlItem33,
            this.layoutControlItem34,
            this.emptySpaceItem13,
            this.emptySpaceItem15,
            this.Label_Material,
            this.emptySpaceItem14,
            this.Label_Description,
            this.Label_PartNumber,
            this.Label_InternalNumber,
            this.emptySpaceItem1,
            this.layoutControlItem8,
            this.Label_ODR,
            this.Label_Status,
            this.Label_Cost,
            this.emptySpaceItem2,
            this.Label_Color,
            this.Label_GroupName,
            this.emptySpaceItem4,
            this.Label_Manufacturer,
            this.Label_Weight});
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 24;
            this.layoutControlGroup2.Size = new System.Drawing.Size(811, 494);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 435);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 39);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(104, 39);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(569, 39);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.Btn_Save;
            resources.ApplyResources(this.layoutControlItem32, "layoutControlItem32");
            this.layoutControlItem32.Location = new System.Drawing.Point(569, 435);
            this.layoutControlItem32.MaxSize = new System.Drawing.Size(105, 39);
            this.layoutControlItem32.MinSize = new System.Drawing.Size(105, 39);
            this.layoutControlItem32.Name = "layoutControlItem15";
            this.layoutControlItem32.Size = new System.Drawing.Size(105, 39);
            this.layoutControlItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem32.TextVisible = false;
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.Btn_Cancel;
            resources.ApplyResources(this.layoutControlItem33, "layoutControlItem33");
            this.layoutControlItem33.Location = new System.Drawing.Point(686, 435);
            this.layoutControlItem33.MaxSize = new System.Drawing.Size(105, 39);
            this.layoutControlItem33.MinSize = new System.Drawing.Size(105, 39);
            this.layoutControlItem33.Name = "layoutControlItem16";
            this.layoutControlItem33.Size = new System.Drawing.Size(105, 39);
            this.layoutControlItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.TitleLabel;
            resources.ApplyResources(this.layoutControlItem34, "layoutControlItem34");
            this.layoutControlItem34.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem34.MaxSize = new System.Drawing.Size(781, 167);
            this.layoutControlItem34.MinSize = new System.Drawing.Size(781, 167);
            this.layoutControlItem34.Name = "layoutControlItem17";
            this.layoutControlItem34.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 10, 10);
            this.layoutControlItem34.Size = new System.Drawing.Size(791, 167);
            this.layoutControlItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem34.TextVisible = false;
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem13, "emptySpaceItem13");
            this.emptySpaceItem13.Location = new System.Drawing.Point(350, 167);
            this.emptySpaceItem13.MinSize = new System.Drawing.Size(50, 24);
            this.emptySpaceItem13.Name = "emptySpaceItem7";
            this.emptySpaceItem13.Size = new System.Drawing.Size(91, 248);
            this.emptySpaceItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem15, "emptySpaceItem15");
            this.emptySpaceItem15.Location = new System.Drawing.Point(674, 435);
            this.emptySpaceItem15.MaxSize = new System.Drawing.Size(12, 0);
            this.emptySpaceItem15.MinSize = new System.Drawing.Size(12, 34);
            this.emptySpaceItem15.Name = "emptySpaceItem9";
            this.emptySpaceItem15.Size = new System.Drawing.Size(12, 39);
            this.emptySpaceItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_Material
            // 
            this.Label_Material.Control = this.MaterialEdit;
            resources.ApplyResources(this.Label_Material, "Label_Material");
            this.Label_Material.Location = new System.Drawing.Point(0, 359);
            this.Label_Material.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Material.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Material.Name = "Label_Material";
            this.Label_Material.Size = new System.Drawing.Size(350, 28);
            this.Label_Material.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Material.TextSize = new System.Drawing.Size(83, 13);
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem14, "emptySpaceItem14");
            this.emptySpaceItem14.Location = new System.Drawing.Point(441, 309);
            this.emptySpaceItem14.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem14.Name = "emptySpaceItem8";
            this.emptySpaceItem14.Size = new System.Drawing.Size(350, 26);
            this.emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_Description
            // 
            this.Label_Description.Control = this.DescriptionEdit;
            resources.ApplyResources(this.Label_Description, "Label_Description");
            this.Label_Description.Location = new System.Drawing.Point(441, 223);
            this.Label_Description.MaxSize = new System.Drawing.Size(350, 86);
            this.Label_Description.MinSize = new System.Drawing.Size(350, 86);
            this.Label_Description.Name = "Label_Description";
            this.Label_Description.Size = new System.Drawing.Size(350, 86);
            this.Label_Description.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Description.TextSize = new System.Drawing.Size(83, 13);
            // 
            // Label_PartNumber
            // 
            this.Label_PartNumber.Control = this.PartNumberEdit;
            resources.ApplyResources(this.Label_PartNumber, "Label_PartNumber");
            this.Label_PartNumber.Location = new System.Drawing.Point(0, 167);
            this.Label_PartNumber.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_PartNumber.MinSize = new System.Drawing.Size(350, 28);
            this.Label_PartNumber.Name = "Label_PartNumber";
            this.Label_PartNumber.Size = new System.Drawing.Size(350, 28);
            this.Label_PartNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_PartNumber.TextSize = new System.Drawing.Size(83, 13);
            // 
            // Label_InternalNumber
            // 
            this.Label_InternalNumber.Control = this.InternalNumberEdit;
            resources.ApplyResources(this.Label_InternalNumber, "Label_InternalNumber");
            this.Label_InternalNumber.Location = new System.Drawing.Point(0, 219);
            this.Label_InternalNumber.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_InternalNumber.MinSize = new System.Drawing.Size(350, 28);
            this.Label_InternalNumber.Name = "Label_InternalNumber";
            this.Label_InternalNumber.Size = new System.Drawing.Size(350, 28);
            this.Label_InternalNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_InternalNumber.TextSize = new System.Drawing.Size(83, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 195);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.partNumCheckLabel;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(104, 195);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(246, 24);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // Label_ODR
            // 
            this.Label_ODR.Control = this.ODEdit;
            resources.ApplyResources(this.Label_ODR, "Label_ODR");
            this.Label_ODR.Location = new System.Drawing.Point(441, 195);
            this.Label_ODR.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_ODR.MinSize = new System.Drawing.Size(350, 28);
            this.Label_ODR.Name = "Label_ODR";
            this.Label_ODR.Size = new System.Drawing.Size(350, 28);
            this.Label_ODR.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_ODR.TextSize = new System.Drawing.Size(83, 13);
            // 
            // Label_Status
            // 
            this.Label_Status.Control = this.StatusComboBoxEdit;
            resources.ApplyResources(this.Label_Status, "Label_Status");
            this.Label_Status.Location = new System.Drawing.Point(441, 387);
            this.Label_Status.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Status.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Status.Name = "Label_Status";
            this.Label_Status.Size = new System.Drawing.Size(350, 28);
            this.Label_Status.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Status.TextSize = new System.Drawing.Size(83, 13);
            // 
            // Label_Cost
            // 
            this.Label_Cost.Control = this.CostEdit;
            resources.ApplyResources(this.Label_Cost, "Label_Cost");
            this.Label_Cost.Location = new System.Drawing.Point(441, 359);
            this.Label_Cost.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Cost.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Cost.Name = "Label_Cost";
            this.Label_Cost.Size = new System.Drawing.Size(350, 28);
            this.Label_Cost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Cost.TextSize = new System.Drawing.Size(83, 13);
            this.Label_Cost.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 247);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(350, 84);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_Color
            // 
            this.Label_Color.Control = this.ColorEdit;
            this.Label_Color.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.Label_Color, "Label_Color");
            this.Label_Color.Location = new System.Drawing.Point(0, 331);
            this.Label_Color.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Color.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Color.Name = "Label_Color";
            this.Label_Color.Size = new System.Drawing.Size(350, 28);
            this.Label_Color.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Color.TextSize = new System.Drawing.Size(83, 13);
            // 
            // Label_GroupName
            // 
            this.Label_GroupName.Control = this.groupNameEdit;
            resources.ApplyResources(this.Label_GroupName, "Label_GroupName");
            this.Label_GroupName.Location = new System.Drawing.Point(441, 167);
            this.Label_GroupName.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_GroupName.MinSize = new System.Drawing.Size(350, 28);
            this.Label_GroupName.Name = "Label_GroupName";
            this.Label_GroupName.Size = new System.Drawing.Size(350, 28);
            this.Label_GroupName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_GroupName.TextSize = new System.Drawing.Size(83, 13);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem4, "emptySpaceItem4");
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 415);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(781, 20);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(781, 20);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(791, 20);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_Manufacturer
            // 
            this.Label_Manufacturer.Control = this.ManufacturerEdit;
            resources.ApplyResources(this.Label_Manufacturer, "Label_Manufacturer");
            this.Label_Manufacturer.Location = new System.Drawing.Point(0, 387);
            this.Label_Manufacturer.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Manufacturer.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Manufacturer.Name = "Label_Manufacturer";
            this.Label_Manufacturer.Size = new System.Drawing.Size(350, 28);
            this.Label_Manufacturer.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Manufacturer.TextSize = new System.Drawing.Size(83, 13);
            // 
            // Label_Weight
            // 
            this.Label_Weight.Control = this.WeightEdit;
            resources.ApplyResources(this.Label_Weight, "Label_Weight");
            this.Label_Weight.Location = new System.Drawing.Point(441, 335);
            this.Label_Weight.Name = "Label_Weight";
            this.Label_Weight.Size = new System.Drawing.Size(350, 24);
            this.Label_Weight.TextSize = new System.Drawing.Size(83, 13);
            this.Label_Weight.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.MaterialEdit;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 162);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(50, 25);
            this.layoutControlItem1.Name = "layoutControlItem6";
            this.layoutControlItem1.Size = new System.Drawing.Size(292, 25);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(83, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.MaterialEdit;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 162);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(50, 25);
            this.layoutControlItem2.Name = "layoutControlItem6";
            this.layoutControlItem2.Size = new System.Drawing.Size(292, 25);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(83, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.PartNumberEdit;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 181);
            this.layoutControlItem5.Name = "layoutControlItem4";
            this.layoutControlItem5.Size = new System.Drawing.Size(297, 24);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(83, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.PartNumberEdit;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 181);
            this.layoutControlItem6.Name = "layoutControlItem4";
            this.layoutControlItem6.Size = new System.Drawing.Size(297, 24);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(83, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.CostEdit;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(431, 389);
            this.layoutControlItem10.MaxSize = new System.Drawing.Size(350, 28);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(350, 28);
            this.layoutControlItem10.Name = "layoutControlItem40";
            this.layoutControlItem10.Size = new System.Drawing.Size(350, 28);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(99, 16);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.CostEdit;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(431, 377);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(350, 28);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(350, 28);
            this.layoutControlItem11.Name = "layoutControlItem40";
            this.layoutControlItem11.Size = new System.Drawing.Size(350, 28);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(99, 16);
            // 
            // NewCablePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layout);
            this.Name = "NewCablePanel";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout)).EndInit();
            this.layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WeightEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CostEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaterialEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManufacturerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternalNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Material)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_PartNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_InternalNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_ODR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Cost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_GroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Manufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Weight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraDataLayout.DataLayoutControl layout;
        private DevExpress.XtraEditors.LabelControl TitleLabel;
        private DevExpress.XtraEditors.SimpleButton Btn_Cancel;
        public DevExpress.XtraEditors.SimpleButton Btn_Save;
        private DevExpress.XtraEditors.ImageComboBoxEdit StatusComboBoxEdit;
        private DevExpress.XtraEditors.TextEdit CostEdit;
        private DevExpress.XtraEditors.TextEdit MaterialEdit;
        private DevExpress.XtraEditors.TextEdit ODEdit;
        private DevExpress.XtraEditors.ComboBoxEdit ManufacturerEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;
        private DevExpress.XtraLayout.LayoutControlItem Label_Material;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        private DevExpress.XtraLayout.LayoutControlItem Label_Manufacturer;
        private DevExpress.XtraLayout.LayoutControlItem Label_Cost;
        private DevExpress.XtraLayout.LayoutControlItem Label_Description;
        private DevExpress.XtraLayout.LayoutControlItem Label_Color;
        private DevExpress.XtraLayout.LayoutControlItem Label_Status;
        private DevExpress.XtraLayout.LayoutControlItem Label_ODR;
        private DevExpress.XtraEditors.TextEdit PartNumberEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_PartNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.TextEdit InternalNumberEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_InternalNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.LabelControl partNumCheckLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.PopupContainerEdit ColorEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraGrid.GridControl gc_color;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_color;
        private DevExpress.XtraEditors.MemoEdit DescriptionEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit groupNameEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_GroupName;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.TextEdit WeightEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_Weight;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
    }
}
