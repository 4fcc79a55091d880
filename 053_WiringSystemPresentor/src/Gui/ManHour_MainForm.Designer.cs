namespace WiringSystem.Presentor.Gui
{
    partial class ManHour_MainForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManHour_MainForm));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlManHourDataMap = new DevExpress.XtraGrid.GridControl();
            this.gridViewManHourDataMap = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.simpleButtonNew = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.tx_Description = new DevExpress.XtraEditors.TextEdit();
            this.tx_Date = new DevExpress.XtraEditors.TextEdit();
            this.tx_userName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.crimpMHCreateButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlCrimpList = new DevExpress.XtraGrid.GridControl();
            this.gridViewCrimpList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEditsCrimp = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.tx_CLot = new DevExpress.XtraEditors.TextEdit();
            this.tx_CPlant = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tx_COfficeDay = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tx_CChange = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.tx_CWorkTime = new DevExpress.XtraEditors.TextEdit();
            this.groupControlAssyList = new DevExpress.XtraEditors.GroupControl();
            this.tx_AUserLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.assyMHCreateButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlAssyList = new DevExpress.XtraGrid.GridControl();
            this.gridViewAssyList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEditAssy = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ItemComboBoxItemClass = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ItemComboBoxItemFbdSize = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ItemComboBoxVision = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ItemTextEditAirBag = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ItemComboBoxStructure = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.tx_ALot = new DevExpress.XtraEditors.TextEdit();
            this.tx_AChange = new DevExpress.XtraEditors.TextEdit();
            this.tx_AWorkTime = new DevExpress.XtraEditors.TextEdit();
            this.tx_APlant = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.tx_AOfficeDay = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlManHourDataMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewManHourDataMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Date.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_userName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCrimpList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCrimpList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEditsCrimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_CLot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_CPlant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_COfficeDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_CChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_CWorkTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAssyList)).BeginInit();
            this.groupControlAssyList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AUserLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAssyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAssyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEditAssy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxItemClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxItemFbdSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxVision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTextEditAirBag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxStructure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_ALot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AWorkTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_APlant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AOfficeDay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gridControlManHourDataMap);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(321, 545);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "공수산출 Data Map";
            // 
            // gridControlManHourDataMap
            // 
            this.gridControlManHourDataMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlManHourDataMap.Location = new System.Drawing.Point(2, 22);
            this.gridControlManHourDataMap.MainView = this.gridViewManHourDataMap;
            this.gridControlManHourDataMap.Name = "gridControlManHourDataMap";
            this.gridControlManHourDataMap.Size = new System.Drawing.Size(317, 521);
            this.gridControlManHourDataMap.TabIndex = 4;
            this.gridControlManHourDataMap.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewManHourDataMap});
            this.gridControlManHourDataMap.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControlManHourDataMap_MouseClick);
            // 
            // gridViewManHourDataMap
            // 
            this.gridViewManHourDataMap.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewManHourDataMap.GridControl = this.gridControlManHourDataMap;
            this.gridViewManHourDataMap.Name = "gridViewManHourDataMap";
            this.gridViewManHourDataMap.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewManHourDataMap.OptionsView.ShowGroupPanel = false;
            this.gridViewManHourDataMap.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewManHourDataMap.OptionsView.ShowIndicator = false;
            this.gridViewManHourDataMap.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewManHourDataMap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewManHourDataMap_KeyDown);
            this.gridViewManHourDataMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewManHourDataMap_MouseDown);
            // 
            // simpleButtonNew
            // 
            this.simpleButtonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonNew.Location = new System.Drawing.Point(915, 12);
            this.simpleButtonNew.Name = "simpleButtonNew";
            this.simpleButtonNew.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonNew.TabIndex = 1;
            this.simpleButtonNew.Text = "새로 만들기";
            this.simpleButtonNew.Click += new System.EventHandler(this.simpleButtonNew_Click);
            // 
            // simpleButtonSave
            // 
            this.simpleButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSave.Location = new System.Drawing.Point(996, 12);
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonSave.TabIndex = 2;
            this.simpleButtonSave.Text = "저장하기";
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            // 
            // tx_Description
            // 
            this.tx_Description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_Description.Location = new System.Drawing.Point(587, 63);
            this.tx_Description.Name = "tx_Description";
            this.tx_Description.Size = new System.Drawing.Size(484, 20);
            this.tx_Description.TabIndex = 12;
            // 
            // tx_Date
            // 
            this.tx_Date.Location = new System.Drawing.Point(415, 63);
            this.tx_Date.Name = "tx_Date";
            this.tx_Date.Size = new System.Drawing.Size(166, 20);
            this.tx_Date.TabIndex = 11;
            // 
            // tx_userName
            // 
            this.tx_userName.Location = new System.Drawing.Point(344, 63);
            this.tx_userName.Name = "tx_userName";
            this.tx_userName.Size = new System.Drawing.Size(65, 20);
            this.tx_userName.TabIndex = 10;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(587, 43);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(20, 14);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "설명";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(415, 43);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(40, 14);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "생성일자";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(344, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(30, 14);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "작성자";
            // 
            // groupControl3
            // 
            this.groupControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl3.Controls.Add(this.crimpMHCreateButton);
            this.groupControl3.Controls.Add(this.gridControlCrimpList);
            this.groupControl3.Controls.Add(this.labelControl8);
            this.groupControl3.Controls.Add(this.tx_CLot);
            this.groupControl3.Controls.Add(this.tx_CPlant);
            this.groupControl3.Controls.Add(this.labelControl5);
            this.groupControl3.Controls.Add(this.tx_COfficeDay);
            this.groupControl3.Controls.Add(this.labelControl7);
            this.groupControl3.Controls.Add(this.tx_CChange);
            this.groupControl3.Controls.Add(this.labelControl6);
            this.groupControl3.Controls.Add(this.tx_CWorkTime);
            this.groupControl3.Location = new System.Drawing.Point(339, 89);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(732, 231);
            this.groupControl3.TabIndex = 5;
            this.groupControl3.Text = "가공 공수 품번 리스트";
            // 
            // crimpMHCreateButton
            // 
            this.crimpMHCreateButton.Location = new System.Drawing.Point(615, 25);
            this.crimpMHCreateButton.Name = "crimpMHCreateButton";
            this.crimpMHCreateButton.Size = new System.Drawing.Size(112, 21);
            this.crimpMHCreateButton.TabIndex = 34;
            this.crimpMHCreateButton.Text = "가공 원수산출";
            this.crimpMHCreateButton.Click += new System.EventHandler(this.crimpMHCreateButton_Click);
            // 
            // gridControlCrimpList
            // 
            this.gridControlCrimpList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlCrimpList.Location = new System.Drawing.Point(5, 51);
            this.gridControlCrimpList.MainView = this.gridViewCrimpList;
            this.gridControlCrimpList.Name = "gridControlCrimpList";
            this.gridControlCrimpList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEditsCrimp});
            this.gridControlCrimpList.Size = new System.Drawing.Size(722, 175);
            this.gridControlCrimpList.TabIndex = 3;
            this.gridControlCrimpList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCrimpList});
            this.gridControlCrimpList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridViewCrimpList
            // 
            this.gridViewCrimpList.GridControl = this.gridControlCrimpList;
            this.gridViewCrimpList.Name = "gridViewCrimpList";
            this.gridViewCrimpList.OptionsView.AllowCellMerge = true;
            this.gridViewCrimpList.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewCrimpList.OptionsView.ShowGroupPanel = false;
            this.gridViewCrimpList.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewCrimpList.OptionsView.ShowIndicator = false;
            this.gridViewCrimpList.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewCrimpList.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            // 
            // ItemCheckEditsCrimp
            // 
            this.ItemCheckEditsCrimp.AutoHeight = false;
            this.ItemCheckEditsCrimp.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ItemCheckEditsCrimp.ImageIndexChecked = 0;
            this.ItemCheckEditsCrimp.ImageIndexGrayed = 1;
            this.ItemCheckEditsCrimp.ImageIndexUnchecked = 1;
            this.ItemCheckEditsCrimp.Images = this.imageCollection;
            this.ItemCheckEditsCrimp.Name = "ItemCheckEditsCrimp";
            this.ItemCheckEditsCrimp.EditValueChanged += new System.EventHandler(this.CrimpItemCheckEdits_EditValueChanged);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "checked.png");
            this.imageCollection.Images.SetKeyName(1, "unchecked2.png");
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(532, 28);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(21, 14);
            this.labelControl8.TabIndex = 22;
            this.labelControl8.Text = "Lot\'";
            // 
            // tx_CLot
            // 
            this.tx_CLot.Location = new System.Drawing.Point(559, 25);
            this.tx_CLot.Name = "tx_CLot";
            this.tx_CLot.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tx_CLot.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_CLot.Size = new System.Drawing.Size(50, 20);
            this.tx_CLot.TabIndex = 21;
            // 
            // tx_CPlant
            // 
            this.tx_CPlant.Location = new System.Drawing.Point(5, 25);
            this.tx_CPlant.Name = "tx_CPlant";
            this.tx_CPlant.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_CPlant.Properties.NullValuePrompt = "작업장 선택";
            this.tx_CPlant.Size = new System.Drawing.Size(100, 20);
            this.tx_CPlant.TabIndex = 13;
            this.tx_CPlant.SelectedValueChanged += new System.EventHandler(this.tx_CPlant_SelectedValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(271, 28);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(40, 14);
            this.labelControl5.TabIndex = 16;
            this.labelControl5.Text = "근무일수";
            // 
            // tx_COfficeDay
            // 
            this.tx_COfficeDay.Location = new System.Drawing.Point(325, 25);
            this.tx_COfficeDay.Name = "tx_COfficeDay";
            this.tx_COfficeDay.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tx_COfficeDay.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_COfficeDay.Size = new System.Drawing.Size(31, 20);
            this.tx_COfficeDay.TabIndex = 15;
            this.tx_COfficeDay.EditValueChanged += new System.EventHandler(this.Ctx_OfficeDay_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(453, 28);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(30, 14);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "교대수";
            // 
            // tx_CChange
            // 
            this.tx_CChange.Location = new System.Drawing.Point(495, 25);
            this.tx_CChange.Name = "tx_CChange";
            this.tx_CChange.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tx_CChange.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_CChange.Size = new System.Drawing.Size(31, 20);
            this.tx_CChange.TabIndex = 19;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(362, 28);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(40, 14);
            this.labelControl6.TabIndex = 18;
            this.labelControl6.Text = "근무시간";
            // 
            // tx_CWorkTime
            // 
            this.tx_CWorkTime.Location = new System.Drawing.Point(416, 25);
            this.tx_CWorkTime.Name = "tx_CWorkTime";
            this.tx_CWorkTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tx_CWorkTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_CWorkTime.Size = new System.Drawing.Size(31, 20);
            this.tx_CWorkTime.TabIndex = 17;
            // 
            // groupControlAssyList
            // 
            this.groupControlAssyList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlAssyList.Controls.Add(this.tx_AUserLevel);
            this.groupControlAssyList.Controls.Add(this.labelControl9);
            this.groupControlAssyList.Controls.Add(this.assyMHCreateButton);
            this.groupControlAssyList.Controls.Add(this.gridControlAssyList);
            this.groupControlAssyList.Controls.Add(this.labelControl10);
            this.groupControlAssyList.Controls.Add(this.tx_ALot);
            this.groupControlAssyList.Controls.Add(this.tx_AChange);
            this.groupControlAssyList.Controls.Add(this.tx_AWorkTime);
            this.groupControlAssyList.Controls.Add(this.tx_APlant);
            this.groupControlAssyList.Controls.Add(this.labelControl11);
            this.groupControlAssyList.Controls.Add(this.labelControl12);
            this.groupControlAssyList.Controls.Add(this.tx_AOfficeDay);
            this.groupControlAssyList.Location = new System.Drawing.Point(339, 326);
            this.groupControlAssyList.Name = "groupControlAssyList";
            this.groupControlAssyList.Size = new System.Drawing.Size(732, 231);
            this.groupControlAssyList.TabIndex = 6;
            this.groupControlAssyList.Text = "서브/조립 공수 품번 리스트";
            // 
            // tx_AUserLevel
            // 
            this.tx_AUserLevel.Location = new System.Drawing.Point(111, 25);
            this.tx_AUserLevel.Name = "tx_AUserLevel";
            this.tx_AUserLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_AUserLevel.Properties.NullValuePrompt = "숙련도 선택";
            this.tx_AUserLevel.Size = new System.Drawing.Size(100, 20);
            this.tx_AUserLevel.TabIndex = 33;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(532, 28);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(21, 14);
            this.labelControl9.TabIndex = 32;
            this.labelControl9.Text = "Lot\'";
            // 
            // assyMHCreateButton
            // 
            this.assyMHCreateButton.Location = new System.Drawing.Point(615, 25);
            this.assyMHCreateButton.Name = "assyMHCreateButton";
            this.assyMHCreateButton.Size = new System.Drawing.Size(112, 21);
            this.assyMHCreateButton.TabIndex = 4;
            this.assyMHCreateButton.Text = "서브조립 원수산출";
            this.assyMHCreateButton.Click += new System.EventHandler(this.assyMHCreateButton_Click);
            // 
            // gridControlAssyList
            // 
            this.gridControlAssyList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlAssyList.Location = new System.Drawing.Point(5, 52);
            this.gridControlAssyList.MainView = this.gridViewAssyList;
            this.gridControlAssyList.Name = "gridControlAssyList";
            this.gridControlAssyList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEditAssy,
            this.ItemComboBoxItemClass,
            this.ItemComboBoxItemFbdSize,
            this.ItemComboBoxVision,
            this.ItemTextEditAirBag,
            this.ItemComboBoxStructure});
            this.gridControlAssyList.Size = new System.Drawing.Size(722, 174);
            this.gridControlAssyList.TabIndex = 3;
            this.gridControlAssyList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAssyList});
            this.gridControlAssyList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridViewAssyList
            // 
            this.gridViewAssyList.GridControl = this.gridControlAssyList;
            this.gridViewAssyList.Name = "gridViewAssyList";
            this.gridViewAssyList.OptionsView.AllowCellMerge = true;
            this.gridViewAssyList.OptionsView.ColumnAutoWidth = false;
            this.gridViewAssyList.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAssyList.OptionsView.ShowGroupPanel = false;
            this.gridViewAssyList.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAssyList.OptionsView.ShowIndicator = false;
            this.gridViewAssyList.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAssyList.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            // 
            // ItemCheckEditAssy
            // 
            this.ItemCheckEditAssy.AutoHeight = false;
            this.ItemCheckEditAssy.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ItemCheckEditAssy.ImageIndexChecked = 0;
            this.ItemCheckEditAssy.ImageIndexGrayed = 1;
            this.ItemCheckEditAssy.ImageIndexUnchecked = 1;
            this.ItemCheckEditAssy.Images = this.imageCollection;
            this.ItemCheckEditAssy.Name = "ItemCheckEditAssy";
            this.ItemCheckEditAssy.EditValueChanged += new System.EventHandler(this.AssyItemCheckEdits_EditValueChanged);
            // 
            // ItemComboBoxItemClass
            // 
            this.ItemComboBoxItemClass.AutoHeight = false;
            this.ItemComboBoxItemClass.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemComboBoxItemClass.Items.AddRange(new object[] {
            "대물류",
            "중물류",
            "소물류",
            "단선류"});
            this.ItemComboBoxItemClass.Name = "ItemComboBoxItemClass";
            this.ItemComboBoxItemClass.EditValueChanged += new System.EventHandler(this.ItemComboBoxItemClass_EditValueChanged);
            // 
            // ItemComboBoxItemFbdSize
            // 
            this.ItemComboBoxItemFbdSize.AutoHeight = false;
            this.ItemComboBoxItemFbdSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemComboBoxItemFbdSize.Items.AddRange(new object[] {
            "2440",
            "3660",
            "4880"});
            this.ItemComboBoxItemFbdSize.Name = "ItemComboBoxItemFbdSize";
            this.ItemComboBoxItemFbdSize.EditValueChanged += new System.EventHandler(this.ItemComboBoxItemFbdSize_EditValueChanged);
            // 
            // ItemComboBoxVision
            // 
            this.ItemComboBoxVision.AutoHeight = false;
            this.ItemComboBoxVision.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemComboBoxVision.Items.AddRange(new object[] {
            "비젼검사기",
            "로봇비젼검사기",
            "비젼릴레이일체형"});
            this.ItemComboBoxVision.Name = "ItemComboBoxVision";
            this.ItemComboBoxVision.EditValueChanged += new System.EventHandler(this.ItemComboBoxVision_EditValueChanged);
            // 
            // ItemTextEditAirBag
            // 
            this.ItemTextEditAirBag.AutoHeight = false;
            this.ItemTextEditAirBag.Name = "ItemTextEditAirBag";
            this.ItemTextEditAirBag.DoubleClick += new System.EventHandler(this.ItemTextEditAirBag_DoubleClick);
            // 
            // ItemComboBoxStructure
            // 
            this.ItemComboBoxStructure.AutoHeight = false;
            this.ItemComboBoxStructure.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemComboBoxStructure.Items.AddRange(new object[] {
            "구조검사",
            "클립구조일체형",
            "회로구조일체형"});
            this.ItemComboBoxStructure.Name = "ItemComboBoxStructure";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(453, 28);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(30, 14);
            this.labelControl10.TabIndex = 30;
            this.labelControl10.Text = "교대수";
            // 
            // tx_ALot
            // 
            this.tx_ALot.Location = new System.Drawing.Point(559, 25);
            this.tx_ALot.Name = "tx_ALot";
            this.tx_ALot.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tx_ALot.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_ALot.Size = new System.Drawing.Size(50, 20);
            this.tx_ALot.TabIndex = 31;
            // 
            // tx_AChange
            // 
            this.tx_AChange.Location = new System.Drawing.Point(495, 25);
            this.tx_AChange.Name = "tx_AChange";
            this.tx_AChange.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tx_AChange.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_AChange.Size = new System.Drawing.Size(31, 20);
            this.tx_AChange.TabIndex = 29;
            // 
            // tx_AWorkTime
            // 
            this.tx_AWorkTime.Location = new System.Drawing.Point(416, 25);
            this.tx_AWorkTime.Name = "tx_AWorkTime";
            this.tx_AWorkTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tx_AWorkTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_AWorkTime.Size = new System.Drawing.Size(31, 20);
            this.tx_AWorkTime.TabIndex = 27;
            // 
            // tx_APlant
            // 
            this.tx_APlant.Location = new System.Drawing.Point(5, 25);
            this.tx_APlant.Name = "tx_APlant";
            this.tx_APlant.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_APlant.Properties.NullValuePrompt = "작업장 선택";
            this.tx_APlant.Size = new System.Drawing.Size(100, 20);
            this.tx_APlant.TabIndex = 23;
            this.tx_APlant.SelectedValueChanged += new System.EventHandler(this.tx_APlant_SelectedValueChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(362, 28);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(40, 14);
            this.labelControl11.TabIndex = 28;
            this.labelControl11.Text = "근무시간";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(271, 28);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(40, 14);
            this.labelControl12.TabIndex = 26;
            this.labelControl12.Text = "근무일수";
            // 
            // tx_AOfficeDay
            // 
            this.tx_AOfficeDay.Location = new System.Drawing.Point(325, 25);
            this.tx_AOfficeDay.Name = "tx_AOfficeDay";
            this.tx_AOfficeDay.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tx_AOfficeDay.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_AOfficeDay.Size = new System.Drawing.Size(31, 20);
            this.tx_AOfficeDay.TabIndex = 25;
            this.tx_AOfficeDay.EditValueChanged += new System.EventHandler(this.Atx_OfficeDay_EditValueChanged);
            // 
            // ManHour_MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1087, 570);
            this.Controls.Add(this.tx_Description);
            this.Controls.Add(this.tx_Date);
            this.Controls.Add(this.tx_userName);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.simpleButtonSave);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.simpleButtonNew);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupControlAssyList);
            this.Controls.Add(this.groupControl3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ManHour_MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "공수산출";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlManHourDataMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewManHourDataMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Date.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_userName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCrimpList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCrimpList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEditsCrimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_CLot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_CPlant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_COfficeDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_CChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_CWorkTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAssyList)).EndInit();
            this.groupControlAssyList.ResumeLayout(false);
            this.groupControlAssyList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AUserLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAssyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAssyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEditAssy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxItemClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxItemFbdSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxVision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTextEditAirBag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxStructure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_ALot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AWorkTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_APlant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AOfficeDay.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private object pTreeData;

        private WiringSystem.Presentor.Management.ManHourDataPool m_MHData;
        private WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M m_UserInfo;
        private System.Collections.Generic.IList<WiringSystem.Presentor.Management.ManHourDataPool> m_ManHourDataPool;
        private System.Collections.Generic.IList<WiringSystem.Presentor.Management.ManHourUphDataPool> m_ManHourUPHdata;
        private System.Collections.Generic.IList<Place_Info_Assembly> m_PlaceInfo_Assy;
        private System.Collections.Generic.IList<WiringSystem.Presentor.Management.STUserLevel> m_UserLevel;


        private DevExpress.XtraGrid.GridControl CurrGridControl;
        private System.Windows.Forms.ContextMenu m_cxtMenu;

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl gridControlManHourDataMap;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewManHourDataMap;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNew;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
        private DevExpress.XtraEditors.SimpleButton assyMHCreateButton;


        private DevExpress.XtraEditors.GroupControl groupControlAssyList;
        private DevExpress.XtraGrid.GridControl gridControlAssyList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAssyList;


        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraGrid.GridControl gridControlCrimpList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCrimpList;
        private DevExpress.XtraEditors.TextEdit tx_Description;
        private DevExpress.XtraEditors.TextEdit tx_Date;
        private DevExpress.XtraEditors.TextEdit tx_userName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit tx_ALot;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit tx_AChange;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit tx_AWorkTime;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit tx_AOfficeDay;


        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit tx_CLot;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit tx_CChange;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit tx_CWorkTime;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit tx_COfficeDay;
        private DevExpress.XtraEditors.ComboBoxEdit tx_CPlant;
        private DevExpress.XtraEditors.ComboBoxEdit tx_APlant;
        private DevExpress.XtraEditors.ComboBoxEdit tx_AUserLevel;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEditsCrimp;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEditAssy;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxItemClass;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxItemFbdSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxVision;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ItemTextEditAirBag;
        private DevExpress.XtraEditors.SimpleButton crimpMHCreateButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxStructure;
    }
}
