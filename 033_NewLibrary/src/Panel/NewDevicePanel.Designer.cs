namespace NewLibrary.Panel
{
    partial class NewDevicePanel
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDevicePanel));
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layout = new DevExpress.XtraDataLayout.DataLayoutControl();
            this.partNumCheckLabel = new DevExpress.XtraEditors.LabelControl();
            this.TitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.Btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.DescriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            this.StatusComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.InternalNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.CustomerNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.PartNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.CostEdit = new DevExpress.XtraEditors.TextEdit();
            this.CurrentRatingEdit = new DevExpress.XtraEditors.TextEdit();
            this.UnitResistanceEdit = new DevExpress.XtraEditors.TextEdit();
            this.RatedVoltageEdit = new DevExpress.XtraEditors.TextEdit();
            this.AllowableCurrentEdit = new DevExpress.XtraEditors.TextEdit();
            this.ContactResistanceEdit = new DevExpress.XtraEditors.TextEdit();
            this.WattEdit = new DevExpress.XtraEditors.TextEdit();
            this.WeightEdit = new DevExpress.XtraEditors.TextEdit();
            this.ManufacturerEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.TypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.Label_CustomerNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_InternalNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.Label_CurrentRating = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_RatedVoltage = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_AllowableCurrent = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_ContactResistance = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.Label_PartNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem45 = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Manufacturer = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Description = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_UnitResistance = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Watt = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.Label_Cost = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Weight = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Status = new DevExpress.XtraLayout.LayoutControlItem();
            this.Label_Type = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.textEdit5 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit7 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit9 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit6 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit10 = new DevExpress.XtraEditors.TextEdit();
            this.emptySpaceItem16 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem44 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout)).BeginInit();
            this.layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternalNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CostEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentRatingEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitResistanceEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RatedVoltageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowableCurrentEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContactResistanceEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WattEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WeightEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManufacturerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_CustomerNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_InternalNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_CurrentRating)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_RatedVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_AllowableCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_ContactResistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_PartNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Manufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_UnitResistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Watt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Cost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Weight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Type)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            this.SuspendLayout();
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
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 24;
            this.layoutControlGroup2.Size = new System.Drawing.Size(1002, 531);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 55);
            this.layoutControlItem5.Name = "layoutControlItem1";
            this.layoutControlItem5.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 101);
            this.layoutControlItem6.Name = "layoutControlItem2";
            this.layoutControlItem6.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem7
            // 
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 147);
            this.layoutControlItem7.Name = "layoutControlItem4";
            this.layoutControlItem7.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem6, "emptySpaceItem6");
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 193);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(0, 24);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem6.Name = "emptySpaceItem2";
            this.emptySpaceItem6.Size = new System.Drawing.Size(335, 24);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 217);
            this.layoutControlItem8.Name = "layoutControlItem5";
            this.layoutControlItem8.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem9
            // 
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 263);
            this.layoutControlItem9.Name = "layoutControlItem6";
            this.layoutControlItem9.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem7, "emptySpaceItem7");
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 309);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(0, 24);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem7.Name = "emptySpaceItem1";
            this.emptySpaceItem7.Size = new System.Drawing.Size(335, 24);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem10
            // 
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 333);
            this.layoutControlItem10.Name = "layoutControlItem7";
            this.layoutControlItem10.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem11
            // 
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 379);
            this.layoutControlItem11.Name = "layoutControlItem8";
            this.layoutControlItem11.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem12
            // 
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 55);
            this.layoutControlItem12.Name = "layoutControlItem1";
            this.layoutControlItem12.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem13
            // 
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 101);
            this.layoutControlItem13.Name = "layoutControlItem2";
            this.layoutControlItem13.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem14
            // 
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 147);
            this.layoutControlItem14.Name = "layoutControlItem4";
            this.layoutControlItem14.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem5, "emptySpaceItem5");
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 193);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 24);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem5.Name = "emptySpaceItem2";
            this.emptySpaceItem5.Size = new System.Drawing.Size(335, 24);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem15
            // 
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 217);
            this.layoutControlItem15.Name = "layoutControlItem5";
            this.layoutControlItem15.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem16
            // 
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 263);
            this.layoutControlItem16.Name = "layoutControlItem6";
            this.layoutControlItem16.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem8, "emptySpaceItem8");
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 309);
            this.emptySpaceItem8.MaxSize = new System.Drawing.Size(0, 24);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem8.Name = "emptySpaceItem1";
            this.emptySpaceItem8.Size = new System.Drawing.Size(335, 24);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem17
            // 
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 333);
            this.layoutControlItem17.Name = "layoutControlItem7";
            this.layoutControlItem17.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem18
            // 
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 379);
            this.layoutControlItem18.Name = "layoutControlItem8";
            this.layoutControlItem18.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem19
            // 
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 55);
            this.layoutControlItem19.Name = "layoutControlItem1";
            this.layoutControlItem19.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem20
            // 
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 101);
            this.layoutControlItem20.Name = "layoutControlItem2";
            this.layoutControlItem20.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem20.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem21
            // 
            resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 147);
            this.layoutControlItem21.Name = "layoutControlItem4";
            this.layoutControlItem21.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem21.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem9, "emptySpaceItem9");
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 193);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(0, 24);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem9.Name = "emptySpaceItem2";
            this.emptySpaceItem9.Size = new System.Drawing.Size(335, 24);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem22
            // 
            resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 217);
            this.layoutControlItem22.Name = "layoutControlItem5";
            this.layoutControlItem22.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem22.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem23
            // 
            resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 263);
            this.layoutControlItem23.Name = "layoutControlItem6";
            this.layoutControlItem23.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem23.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem10, "emptySpaceItem10");
            this.emptySpaceItem10.Location = new System.Drawing.Point(0, 309);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(0, 24);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem10.Name = "emptySpaceItem1";
            this.emptySpaceItem10.Size = new System.Drawing.Size(335, 24);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem24
            // 
            resources.ApplyResources(this.layoutControlItem24, "layoutControlItem24");
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 333);
            this.layoutControlItem24.Name = "layoutControlItem7";
            this.layoutControlItem24.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem24.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem25
            // 
            resources.ApplyResources(this.layoutControlItem25, "layoutControlItem25");
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 379);
            this.layoutControlItem25.Name = "layoutControlItem8";
            this.layoutControlItem25.Size = new System.Drawing.Size(335, 46);
            this.layoutControlItem25.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layout
            // 
            this.layout.AllowCustomization = false;
            resources.ApplyResources(this.layout, "layout");
            this.layout.Controls.Add(this.partNumCheckLabel);
            this.layout.Controls.Add(this.TitleLabel);
            this.layout.Controls.Add(this.Btn_Cancel);
            this.layout.Controls.Add(this.Btn_Save);
            this.layout.Controls.Add(this.DescriptionEdit);
            this.layout.Controls.Add(this.StatusComboBoxEdit);
            this.layout.Controls.Add(this.InternalNumberEdit);
            this.layout.Controls.Add(this.CustomerNumberEdit);
            this.layout.Controls.Add(this.PartNumberEdit);
            this.layout.Controls.Add(this.CostEdit);
            this.layout.Controls.Add(this.CurrentRatingEdit);
            this.layout.Controls.Add(this.UnitResistanceEdit);
            this.layout.Controls.Add(this.RatedVoltageEdit);
            this.layout.Controls.Add(this.AllowableCurrentEdit);
            this.layout.Controls.Add(this.ContactResistanceEdit);
            this.layout.Controls.Add(this.WattEdit);
            this.layout.Controls.Add(this.WeightEdit);
            this.layout.Controls.Add(this.ManufacturerEdit);
            this.layout.Controls.Add(this.TypeEdit);
            this.layout.Name = "layout";
            this.layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1028, 259, 781, 781);
            this.layout.OptionsFocus.EnableAutoTabOrder = false;
            this.layout.Root = this.layoutControlGroup3;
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
            // DescriptionEdit
            // 
            resources.ApplyResources(this.DescriptionEdit, "DescriptionEdit");
            this.DescriptionEdit.Name = "DescriptionEdit";
            this.DescriptionEdit.Properties.NullValuePrompt = resources.GetString("DescriptionEdit.Properties.NullValuePrompt");
            this.DescriptionEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("DescriptionEdit.Properties.NullValuePromptShowForEmptyValue")));
            this.DescriptionEdit.StyleController = this.layout;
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
            // InternalNumberEdit
            // 
            resources.ApplyResources(this.InternalNumberEdit, "InternalNumberEdit");
            this.InternalNumberEdit.Name = "InternalNumberEdit";
            this.InternalNumberEdit.StyleController = this.layout;
            this.InternalNumberEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.InternalNumberEdit_EditValueChanging);
            // 
            // CustomerNumberEdit
            // 
            resources.ApplyResources(this.CustomerNumberEdit, "CustomerNumberEdit");
            this.CustomerNumberEdit.Name = "CustomerNumberEdit";
            this.CustomerNumberEdit.StyleController = this.layout;
            // 
            // PartNumberEdit
            // 
            resources.ApplyResources(this.PartNumberEdit, "PartNumberEdit");
            this.PartNumberEdit.Name = "PartNumberEdit";
            this.PartNumberEdit.StyleController = this.layout;
            this.PartNumberEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ManufacturerNumberEdit_EditValueChanging);
            // 
            // CostEdit
            // 
            resources.ApplyResources(this.CostEdit, "CostEdit");
            this.CostEdit.Name = "CostEdit";
            this.CostEdit.Properties.Mask.EditMask = resources.GetString("CostEdit.Properties.Mask.EditMask");
            this.CostEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("CostEdit.Properties.Mask.MaskType")));
            this.CostEdit.StyleController = this.layout;
            // 
            // CurrentRatingEdit
            // 
            resources.ApplyResources(this.CurrentRatingEdit, "CurrentRatingEdit");
            this.CurrentRatingEdit.Name = "CurrentRatingEdit";
            this.CurrentRatingEdit.Properties.Mask.EditMask = resources.GetString("CurrentRatingEdit.Properties.Mask.EditMask");
            this.CurrentRatingEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("CurrentRatingEdit.Properties.Mask.MaskType")));
            this.CurrentRatingEdit.StyleController = this.layout;
            // 
            // UnitResistanceEdit
            // 
            resources.ApplyResources(this.UnitResistanceEdit, "UnitResistanceEdit");
            this.UnitResistanceEdit.Name = "UnitResistanceEdit";
            this.UnitResistanceEdit.Properties.Mask.EditMask = resources.GetString("UnitResistanceEdit.Properties.Mask.EditMask");
            this.UnitResistanceEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("UnitResistanceEdit.Properties.Mask.MaskType")));
            this.UnitResistanceEdit.StyleController = this.layout;
            // 
            // RatedVoltageEdit
            // 
            resources.ApplyResources(this.RatedVoltageEdit, "RatedVoltageEdit");
            this.RatedVoltageEdit.Name = "RatedVoltageEdit";
            this.RatedVoltageEdit.Properties.Mask.EditMask = resources.GetString("RatedVoltageEdit.Properties.Mask.EditMask");
            this.RatedVoltageEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("RatedVoltageEdit.Properties.Mask.MaskType")));
            this.RatedVoltageEdit.StyleController = this.layout;
            // 
            // AllowableCurrentEdit
            // 
            resources.ApplyResources(this.AllowableCurrentEdit, "AllowableCurrentEdit");
            this.AllowableCurrentEdit.Name = "AllowableCurrentEdit";
            this.AllowableCurrentEdit.Properties.Mask.EditMask = resources.GetString("AllowableCurrentEdit.Properties.Mask.EditMask");
            this.AllowableCurrentEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("AllowableCurrentEdit.Properties.Mask.MaskType")));
            this.AllowableCurrentEdit.StyleController = this.layout;
            // 
            // ContactResistanceEdit
            // 
            resources.ApplyResources(this.ContactResistanceEdit, "ContactResistanceEdit");
            this.ContactResistanceEdit.Name = "ContactResistanceEdit";
            this.ContactResistanceEdit.Properties.Mask.EditMask = resources.GetString("ContactResistanceEdit.Properties.Mask.EditMask");
            this.ContactResistanceEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("ContactResistanceEdit.Properties.Mask.MaskType")));
            this.ContactResistanceEdit.StyleController = this.layout;
            // 
            // WattEdit
            // 
            resources.ApplyResources(this.WattEdit, "WattEdit");
            this.WattEdit.Name = "WattEdit";
            this.WattEdit.Properties.Mask.EditMask = resources.GetString("WattEdit.Properties.Mask.EditMask");
            this.WattEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("WattEdit.Properties.Mask.MaskType")));
            this.WattEdit.StyleController = this.layout;
            // 
            // WeightEdit
            // 
            resources.ApplyResources(this.WeightEdit, "WeightEdit");
            this.WeightEdit.Name = "WeightEdit";
            this.WeightEdit.Properties.Mask.EditMask = resources.GetString("WeightEdit.Properties.Mask.EditMask");
            this.WeightEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("WeightEdit.Properties.Mask.MaskType")));
            this.WeightEdit.StyleController = this.layout;
            // 
            // ManufacturerEdit
            // 
            resources.ApplyResources(this.ManufacturerEdit, "ManufacturerEdit");
            this.ManufacturerEdit.Name = "ManufacturerEdit";
            this.ManufacturerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ManufacturerEdit.Properties.Buttons"))))});
            this.ManufacturerEdit.StyleController = this.layout;
            // 
            // TypeEdit
            // 
            resources.ApplyResources(this.TypeEdit, "TypeEdit");
            this.TypeEdit.Name = "TypeEdit";
            this.TypeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TypeEdit.Properties.Buttons"))))});
            this.TypeEdit.StyleController = this.layout;
            this.TypeEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TypeEdit_EditValueChanging);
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
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.Label_CustomerNumber,
            this.emptySpaceItem3,
            this.layoutControlItem32,
            this.layoutControlItem33,
            this.Label_InternalNumber,
            this.emptySpaceItem1,
            this.emptySpaceItem15,
            this.Label_CurrentRating,
            this.Label_RatedVoltage,
            this.Label_AllowableCurrent,
            this.Label_ContactResistance,
            this.emptySpaceItem13,
            this.Label_PartNumber,
            this.emptySpaceItem4,
            this.layoutControlItem45,
            this.Label_Manufacturer,
            this.Label_Description,
            this.Label_UnitResistance,
            this.Label_Watt,
            this.emptySpaceItem14,
            this.Label_Cost,
            this.Label_Weight,
            this.Label_Status,
            this.Label_Type,
            this.emptySpaceItem2,
            this.layoutControlItem34});
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 24;
            this.layoutControlGroup3.Size = new System.Drawing.Size(816, 505);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // Label_CustomerNumber
            // 
            this.Label_CustomerNumber.Control = this.CustomerNumberEdit;
            resources.ApplyResources(this.Label_CustomerNumber, "Label_CustomerNumber");
            this.Label_CustomerNumber.Location = new System.Drawing.Point(0, 226);
            this.Label_CustomerNumber.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_CustomerNumber.MinSize = new System.Drawing.Size(350, 28);
            this.Label_CustomerNumber.Name = "Label_CustomerNumber";
            this.Label_CustomerNumber.Size = new System.Drawing.Size(350, 28);
            this.Label_CustomerNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_CustomerNumber.TextSize = new System.Drawing.Size(93, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 446);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(574, 39);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(574, 39);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(574, 39);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.Btn_Save;
            resources.ApplyResources(this.layoutControlItem32, "layoutControlItem32");
            this.layoutControlItem32.Location = new System.Drawing.Point(574, 446);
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
            this.layoutControlItem33.Location = new System.Drawing.Point(691, 446);
            this.layoutControlItem33.MaxSize = new System.Drawing.Size(105, 39);
            this.layoutControlItem33.MinSize = new System.Drawing.Size(105, 39);
            this.layoutControlItem33.Name = "layoutControlItem16";
            this.layoutControlItem33.Size = new System.Drawing.Size(105, 39);
            this.layoutControlItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextVisible = false;
            // 
            // Label_InternalNumber
            // 
            this.Label_InternalNumber.Control = this.InternalNumberEdit;
            resources.ApplyResources(this.Label_InternalNumber, "Label_InternalNumber");
            this.Label_InternalNumber.Location = new System.Drawing.Point(0, 198);
            this.Label_InternalNumber.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_InternalNumber.MinSize = new System.Drawing.Size(350, 28);
            this.Label_InternalNumber.Name = "Label_InternalNumber";
            this.Label_InternalNumber.Size = new System.Drawing.Size(350, 28);
            this.Label_InternalNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_InternalNumber.TextSize = new System.Drawing.Size(93, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 254);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(350, 24);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem15, "emptySpaceItem15");
            this.emptySpaceItem15.Location = new System.Drawing.Point(679, 446);
            this.emptySpaceItem15.MaxSize = new System.Drawing.Size(12, 0);
            this.emptySpaceItem15.MinSize = new System.Drawing.Size(12, 34);
            this.emptySpaceItem15.Name = "emptySpaceItem9";
            this.emptySpaceItem15.Size = new System.Drawing.Size(12, 39);
            this.emptySpaceItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_CurrentRating
            // 
            this.Label_CurrentRating.Control = this.CurrentRatingEdit;
            resources.ApplyResources(this.Label_CurrentRating, "Label_CurrentRating");
            this.Label_CurrentRating.Location = new System.Drawing.Point(446, 146);
            this.Label_CurrentRating.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_CurrentRating.MinSize = new System.Drawing.Size(350, 28);
            this.Label_CurrentRating.Name = "Label_CurrentRating";
            this.Label_CurrentRating.Size = new System.Drawing.Size(350, 28);
            this.Label_CurrentRating.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_CurrentRating.TextSize = new System.Drawing.Size(93, 13);
            // 
            // Label_RatedVoltage
            // 
            this.Label_RatedVoltage.Control = this.RatedVoltageEdit;
            resources.ApplyResources(this.Label_RatedVoltage, "Label_RatedVoltage");
            this.Label_RatedVoltage.Location = new System.Drawing.Point(446, 174);
            this.Label_RatedVoltage.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_RatedVoltage.MinSize = new System.Drawing.Size(350, 28);
            this.Label_RatedVoltage.Name = "Label_RatedVoltage";
            this.Label_RatedVoltage.Size = new System.Drawing.Size(350, 28);
            this.Label_RatedVoltage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_RatedVoltage.TextSize = new System.Drawing.Size(93, 13);
            // 
            // Label_AllowableCurrent
            // 
            this.Label_AllowableCurrent.Control = this.AllowableCurrentEdit;
            resources.ApplyResources(this.Label_AllowableCurrent, "Label_AllowableCurrent");
            this.Label_AllowableCurrent.Location = new System.Drawing.Point(446, 202);
            this.Label_AllowableCurrent.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_AllowableCurrent.MinSize = new System.Drawing.Size(350, 28);
            this.Label_AllowableCurrent.Name = "Label_AllowableCurrent";
            this.Label_AllowableCurrent.Size = new System.Drawing.Size(350, 28);
            this.Label_AllowableCurrent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_AllowableCurrent.TextSize = new System.Drawing.Size(93, 13);
            // 
            // Label_ContactResistance
            // 
            this.Label_ContactResistance.Control = this.ContactResistanceEdit;
            resources.ApplyResources(this.Label_ContactResistance, "Label_ContactResistance");
            this.Label_ContactResistance.Location = new System.Drawing.Point(446, 230);
            this.Label_ContactResistance.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_ContactResistance.MinSize = new System.Drawing.Size(350, 28);
            this.Label_ContactResistance.Name = "Label_ContactResistance";
            this.Label_ContactResistance.Size = new System.Drawing.Size(350, 28);
            this.Label_ContactResistance.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_ContactResistance.TextSize = new System.Drawing.Size(93, 13);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem13, "emptySpaceItem13");
            this.emptySpaceItem13.Location = new System.Drawing.Point(350, 146);
            this.emptySpaceItem13.MinSize = new System.Drawing.Size(50, 24);
            this.emptySpaceItem13.Name = "emptySpaceItem7";
            this.emptySpaceItem13.Size = new System.Drawing.Size(96, 280);
            this.emptySpaceItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_PartNumber
            // 
            this.Label_PartNumber.Control = this.PartNumberEdit;
            resources.ApplyResources(this.Label_PartNumber, "Label_PartNumber");
            this.Label_PartNumber.Location = new System.Drawing.Point(0, 146);
            this.Label_PartNumber.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_PartNumber.MinSize = new System.Drawing.Size(350, 28);
            this.Label_PartNumber.Name = "Label_PartNumber";
            this.Label_PartNumber.Size = new System.Drawing.Size(350, 28);
            this.Label_PartNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_PartNumber.TextSize = new System.Drawing.Size(93, 13);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem4, "emptySpaceItem4");
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 174);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(121, 24);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem45
            // 
            this.layoutControlItem45.Control = this.partNumCheckLabel;
            resources.ApplyResources(this.layoutControlItem45, "layoutControlItem45");
            this.layoutControlItem45.Location = new System.Drawing.Point(121, 174);
            this.layoutControlItem45.Name = "layoutControlItem45";
            this.layoutControlItem45.Size = new System.Drawing.Size(229, 24);
            this.layoutControlItem45.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem45.TextVisible = false;
            // 
            // Label_Manufacturer
            // 
            this.Label_Manufacturer.Control = this.ManufacturerEdit;
            resources.ApplyResources(this.Label_Manufacturer, "Label_Manufacturer");
            this.Label_Manufacturer.Location = new System.Drawing.Point(0, 306);
            this.Label_Manufacturer.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Manufacturer.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Manufacturer.Name = "Label_Manufacturer";
            this.Label_Manufacturer.Size = new System.Drawing.Size(350, 28);
            this.Label_Manufacturer.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Manufacturer.TextSize = new System.Drawing.Size(93, 13);
            // 
            // Label_Description
            // 
            this.Label_Description.AppearanceItemCaption.Options.UseTextOptions = true;
            this.Label_Description.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.Label_Description.Control = this.DescriptionEdit;
            resources.ApplyResources(this.Label_Description, "Label_Description");
            this.Label_Description.Location = new System.Drawing.Point(0, 334);
            this.Label_Description.MaxSize = new System.Drawing.Size(350, 92);
            this.Label_Description.MinSize = new System.Drawing.Size(350, 92);
            this.Label_Description.Name = "Label_Description";
            this.Label_Description.Size = new System.Drawing.Size(350, 92);
            this.Label_Description.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Description.TextSize = new System.Drawing.Size(93, 13);
            // 
            // Label_UnitResistance
            // 
            this.Label_UnitResistance.Control = this.UnitResistanceEdit;
            resources.ApplyResources(this.Label_UnitResistance, "Label_UnitResistance");
            this.Label_UnitResistance.Location = new System.Drawing.Point(446, 258);
            this.Label_UnitResistance.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_UnitResistance.MinSize = new System.Drawing.Size(350, 28);
            this.Label_UnitResistance.Name = "Label_UnitResistance";
            this.Label_UnitResistance.Size = new System.Drawing.Size(350, 28);
            this.Label_UnitResistance.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_UnitResistance.TextSize = new System.Drawing.Size(93, 13);
            // 
            // Label_Watt
            // 
            this.Label_Watt.Control = this.WattEdit;
            resources.ApplyResources(this.Label_Watt, "Label_Watt");
            this.Label_Watt.Location = new System.Drawing.Point(446, 286);
            this.Label_Watt.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Watt.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Watt.Name = "Label_Watt";
            this.Label_Watt.Size = new System.Drawing.Size(350, 28);
            this.Label_Watt.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Watt.TextSize = new System.Drawing.Size(93, 13);
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem14, "emptySpaceItem14");
            this.emptySpaceItem14.Location = new System.Drawing.Point(446, 314);
            this.emptySpaceItem14.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem14.Name = "emptySpaceItem8";
            this.emptySpaceItem14.Size = new System.Drawing.Size(350, 28);
            this.emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_Cost
            // 
            this.Label_Cost.Control = this.CostEdit;
            resources.ApplyResources(this.Label_Cost, "Label_Cost");
            this.Label_Cost.Location = new System.Drawing.Point(446, 342);
            this.Label_Cost.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Cost.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Cost.Name = "Label_Cost";
            this.Label_Cost.Size = new System.Drawing.Size(350, 28);
            this.Label_Cost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Cost.TextSize = new System.Drawing.Size(93, 13);
            this.Label_Cost.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // Label_Weight
            // 
            this.Label_Weight.Control = this.WeightEdit;
            resources.ApplyResources(this.Label_Weight, "Label_Weight");
            this.Label_Weight.Location = new System.Drawing.Point(446, 370);
            this.Label_Weight.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Weight.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Weight.Name = "Label_Weight";
            this.Label_Weight.Size = new System.Drawing.Size(350, 28);
            this.Label_Weight.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Weight.TextSize = new System.Drawing.Size(93, 13);
            this.Label_Weight.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // Label_Status
            // 
            this.Label_Status.Control = this.StatusComboBoxEdit;
            resources.ApplyResources(this.Label_Status, "Label_Status");
            this.Label_Status.Location = new System.Drawing.Point(446, 398);
            this.Label_Status.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Status.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Status.Name = "Label_Status";
            this.Label_Status.Size = new System.Drawing.Size(350, 28);
            this.Label_Status.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Status.TextSize = new System.Drawing.Size(93, 13);
            // 
            // Label_Type
            // 
            this.Label_Type.Control = this.TypeEdit;
            resources.ApplyResources(this.Label_Type, "Label_Type");
            this.Label_Type.Location = new System.Drawing.Point(0, 278);
            this.Label_Type.MaxSize = new System.Drawing.Size(350, 28);
            this.Label_Type.MinSize = new System.Drawing.Size(350, 28);
            this.Label_Type.Name = "Label_Type";
            this.Label_Type.Size = new System.Drawing.Size(350, 28);
            this.Label_Type.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.Label_Type.TextSize = new System.Drawing.Size(93, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 426);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(781, 20);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(781, 20);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(796, 20);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.TitleLabel;
            resources.ApplyResources(this.layoutControlItem34, "layoutControlItem34");
            this.layoutControlItem34.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem34.MaxSize = new System.Drawing.Size(781, 146);
            this.layoutControlItem34.MinSize = new System.Drawing.Size(781, 146);
            this.layoutControlItem34.Name = "layoutControlItem17";
            this.layoutControlItem34.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 10, 10);
            this.layoutControlItem34.Size = new System.Drawing.Size(796, 146);
            this.layoutControlItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem34.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.StatusComboBoxEdit;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 198);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(292, 25);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(292, 25);
            this.layoutControlItem4.Name = "layoutControlItem7";
            this.layoutControlItem4.Size = new System.Drawing.Size(292, 25);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(105, 13);
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.Control = this.PartNumberEdit;
            resources.ApplyResources(this.layoutControlItem35, "layoutControlItem35");
            this.layoutControlItem35.Location = new System.Drawing.Point(0, 105);
            this.layoutControlItem35.MaxSize = new System.Drawing.Size(292, 25);
            this.layoutControlItem35.MinSize = new System.Drawing.Size(292, 25);
            this.layoutControlItem35.Name = "layoutControlItem1";
            this.layoutControlItem35.Size = new System.Drawing.Size(292, 25);
            this.layoutControlItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem35.TextSize = new System.Drawing.Size(105, 13);
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.PartNumberEdit;
            resources.ApplyResources(this.layoutControlItem36, "layoutControlItem36");
            this.layoutControlItem36.Location = new System.Drawing.Point(0, 105);
            this.layoutControlItem36.MaxSize = new System.Drawing.Size(292, 25);
            this.layoutControlItem36.MinSize = new System.Drawing.Size(292, 25);
            this.layoutControlItem36.Name = "layoutControlItem1";
            this.layoutControlItem36.Size = new System.Drawing.Size(292, 25);
            this.layoutControlItem36.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem36.TextSize = new System.Drawing.Size(105, 13);
            // 
            // textEdit5
            // 
            resources.ApplyResources(this.textEdit5, "textEdit5");
            this.textEdit5.Name = "textEdit5";
            // 
            // textEdit7
            // 
            resources.ApplyResources(this.textEdit7, "textEdit7");
            this.textEdit7.Name = "textEdit7";
            // 
            // textEdit9
            // 
            resources.ApplyResources(this.textEdit9, "textEdit9");
            this.textEdit9.Name = "textEdit9";
            // 
            // textEdit6
            // 
            resources.ApplyResources(this.textEdit6, "textEdit6");
            this.textEdit6.Name = "textEdit6";
            // 
            // textEdit10
            // 
            resources.ApplyResources(this.textEdit10, "textEdit10");
            this.textEdit10.Name = "textEdit10";
            // 
            // emptySpaceItem16
            // 
            this.emptySpaceItem16.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem16, "emptySpaceItem16");
            this.emptySpaceItem16.Location = new System.Drawing.Point(0, 382);
            this.emptySpaceItem16.Name = "emptySpaceItem16";
            this.emptySpaceItem16.Size = new System.Drawing.Size(793, 15);
            this.emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem27
            // 
            resources.ApplyResources(this.layoutControlItem27, "layoutControlItem27");
            this.layoutControlItem27.Location = new System.Drawing.Point(342, 243);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(313, 24);
            this.layoutControlItem27.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem44
            // 
            resources.ApplyResources(this.layoutControlItem44, "layoutControlItem44");
            this.layoutControlItem44.Location = new System.Drawing.Point(342, 132);
            this.layoutControlItem44.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItem44.MinSize = new System.Drawing.Size(183, 24);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(313, 24);
            this.layoutControlItem44.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem44.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(105, 13);
            this.layoutControlItem44.TextToControlDistance = 25;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.UnitResistanceEdit;
            resources.ApplyResources(this.layoutControlItem29, "layoutControlItem29");
            this.layoutControlItem29.Location = new System.Drawing.Point(373, 322);
            this.layoutControlItem29.Name = "layoutControlItem30";
            this.layoutControlItem29.Size = new System.Drawing.Size(282, 24);
            this.layoutControlItem29.TextSize = new System.Drawing.Size(105, 13);
            // 
            // NewDevicePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layout);
            this.Name = "NewDevicePanel";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout)).EndInit();
            this.layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternalNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CostEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentRatingEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitResistanceEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RatedVoltageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowableCurrentEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContactResistanceEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WattEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WeightEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManufacturerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_CustomerNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_InternalNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_CurrentRating)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_RatedVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_AllowableCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_ContactResistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_PartNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Manufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_UnitResistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Watt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Cost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Weight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_Type)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraDataLayout.DataLayoutControl layout;
        private DevExpress.XtraEditors.LabelControl TitleLabel;
        private DevExpress.XtraEditors.SimpleButton Btn_Cancel;
        public DevExpress.XtraEditors.SimpleButton Btn_Save;
        private DevExpress.XtraEditors.MemoEdit DescriptionEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit StatusComboBoxEdit;
        private DevExpress.XtraEditors.TextEdit InternalNumberEdit;
        private DevExpress.XtraEditors.TextEdit CustomerNumberEdit;
        private DevExpress.XtraEditors.TextEdit PartNumberEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem Label_CustomerNumber;
        private DevExpress.XtraLayout.LayoutControlItem Label_Description;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraLayout.LayoutControlItem Label_InternalNumber;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;
        private DevExpress.XtraLayout.LayoutControlItem Label_PartNumber;
        private DevExpress.XtraLayout.LayoutControlItem Label_Status;
        private DevExpress.XtraEditors.TextEdit CostEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_Type;
        private DevExpress.XtraLayout.LayoutControlItem Label_Cost;
        private DevExpress.XtraLayout.LayoutControlItem Label_Manufacturer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraEditors.TextEdit textEdit5;
        private DevExpress.XtraEditors.TextEdit textEdit7;
        private DevExpress.XtraEditors.TextEdit textEdit9;
        private DevExpress.XtraEditors.TextEdit textEdit6;
        private DevExpress.XtraEditors.TextEdit textEdit10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem16;
        private DevExpress.XtraEditors.TextEdit CurrentRatingEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_CurrentRating;
        private DevExpress.XtraEditors.TextEdit UnitResistanceEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_UnitResistance;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;
        private DevExpress.XtraEditors.TextEdit RatedVoltageEdit;
        private DevExpress.XtraEditors.TextEdit AllowableCurrentEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_RatedVoltage;
        private DevExpress.XtraLayout.LayoutControlItem Label_AllowableCurrent;
        private DevExpress.XtraEditors.TextEdit ContactResistanceEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_ContactResistance;
        private DevExpress.XtraEditors.TextEdit WattEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_Watt;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraEditors.TextEdit WeightEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_Weight;
        private DevExpress.XtraEditors.LabelControl partNumCheckLabel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem45;
        private DevExpress.XtraEditors.ComboBoxEdit ManufacturerEdit;
        private DevExpress.XtraEditors.ComboBoxEdit TypeEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
