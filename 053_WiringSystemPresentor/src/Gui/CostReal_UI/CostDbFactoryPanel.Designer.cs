namespace WiringSystem.Presentor.Gui.CostReal_UI
{
	partial class CostDbFactoryPanel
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

		#region 구성 요소 디자이너에서 생성한 코드

		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostDbFactoryPanel));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelControl해외판매_전사 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit해외판매_전사 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl공장매출_전사 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit공장매출_전사 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl총매출액_전사 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit총매출액_전사 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl공장이름 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit공장이름 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl공장매출액 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit공장매출액 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl공장인원 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit공장인원 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl연도 = new DevExpress.XtraEditors.LabelControl();
			this.textEdit연도 = new DevExpress.XtraEditors.TextEdit();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.tl_plant = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.PlantimageCollection16 = new DevExpress.Utils.ImageCollection(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.groupControl직접경비 = new DevExpress.XtraEditors.GroupControl();
			this.gridControl직접경비 = new DevExpress.XtraGrid.GridControl();
			this.gridView직접경비 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.groupControl간접경비 = new DevExpress.XtraEditors.GroupControl();
			this.gridControl간접경비 = new DevExpress.XtraGrid.GridControl();
			this.gridView간접경비 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.splitContainer5 = new System.Windows.Forms.SplitContainer();
			this.groupControl판관비 = new DevExpress.XtraEditors.GroupControl();
			this.gridControl판관비 = new DevExpress.XtraGrid.GridControl();
			this.gridView판관비 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.groupControl간접노무비 = new DevExpress.XtraEditors.GroupControl();
			this.splitContainer6 = new System.Windows.Forms.SplitContainer();
			this.groupControl인당인건비실적 = new DevExpress.XtraEditors.GroupControl();
			this.gridControl인당인건비실적 = new DevExpress.XtraGrid.GridControl();
			this.gridView인당인건비실적 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.groupControl공장세부인원 = new DevExpress.XtraEditors.GroupControl();
			this.gridControl공장세부인원 = new DevExpress.XtraGrid.GridControl();
			this.gridView공장세부인원 = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEdit해외판매_전사.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit공장매출_전사.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit총매출액_전사.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit공장이름.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit공장매출액.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit공장인원.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit연도.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tl_plant)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PlantimageCollection16)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl직접경비)).BeginInit();
			this.groupControl직접경비.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl직접경비)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView직접경비)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl간접경비)).BeginInit();
			this.groupControl간접경비.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl간접경비)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView간접경비)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
			this.splitContainer5.Panel1.SuspendLayout();
			this.splitContainer5.Panel2.SuspendLayout();
			this.splitContainer5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl판관비)).BeginInit();
			this.groupControl판관비.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl판관비)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView판관비)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl간접노무비)).BeginInit();
			this.groupControl간접노무비.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
			this.splitContainer6.Panel1.SuspendLayout();
			this.splitContainer6.Panel2.SuspendLayout();
			this.splitContainer6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl인당인건비실적)).BeginInit();
			this.groupControl인당인건비실적.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl인당인건비실적)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView인당인건비실적)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl공장세부인원)).BeginInit();
			this.groupControl공장세부인원.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl공장세부인원)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView공장세부인원)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
			this.splitContainer1.Size = new System.Drawing.Size(1040, 573);
			this.splitContainer1.SplitterDistance = 226;
			this.splitContainer1.TabIndex = 0;
			// 
			// splitContainer2
			// 
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.groupControl2);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.groupControl3);
			this.splitContainer2.Size = new System.Drawing.Size(226, 573);
			this.splitContainer2.SplitterDistance = 333;
			this.splitContainer2.TabIndex = 0;
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.groupBox1);
			this.groupControl2.Controls.Add(this.labelControl4);
			this.groupControl2.Controls.Add(this.labelControl3);
			this.groupControl2.Controls.Add(this.labelControl1);
			this.groupControl2.Controls.Add(this.labelControl공장이름);
			this.groupControl2.Controls.Add(this.textEdit공장이름);
			this.groupControl2.Controls.Add(this.labelControl공장매출액);
			this.groupControl2.Controls.Add(this.textEdit공장매출액);
			this.groupControl2.Controls.Add(this.labelControl공장인원);
			this.groupControl2.Controls.Add(this.textEdit공장인원);
			this.groupControl2.Controls.Add(this.labelControl연도);
			this.groupControl2.Controls.Add(this.textEdit연도);
			this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl2.Location = new System.Drawing.Point(0, 0);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(224, 331);
			this.groupControl2.TabIndex = 2;
			this.groupControl2.Text = "Plant Infomation";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelControl해외판매_전사);
			this.groupBox1.Controls.Add(this.textEdit해외판매_전사);
			this.groupBox1.Controls.Add(this.labelControl8);
			this.groupBox1.Controls.Add(this.labelControl공장매출_전사);
			this.groupBox1.Controls.Add(this.textEdit공장매출_전사);
			this.groupBox1.Controls.Add(this.labelControl6);
			this.groupBox1.Controls.Add(this.labelControl총매출액_전사);
			this.groupBox1.Controls.Add(this.textEdit총매출액_전사);
			this.groupBox1.Controls.Add(this.labelControl2);
			this.groupBox1.Location = new System.Drawing.Point(5, 38);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(214, 118);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "전사 매출실적";
			// 
			// labelControl해외판매_전사
			// 
			this.labelControl해외판매_전사.Location = new System.Drawing.Point(16, 82);
			this.labelControl해외판매_전사.Name = "labelControl해외판매_전사";
			this.labelControl해외판매_전사.Size = new System.Drawing.Size(48, 14);
			this.labelControl해외판매_전사.TabIndex = 20;
			this.labelControl해외판매_전사.Text = "해외판매";
			// 
			// textEdit해외판매_전사
			// 
			this.textEdit해외판매_전사.Location = new System.Drawing.Point(70, 79);
			this.textEdit해외판매_전사.Name = "textEdit해외판매_전사";
			this.textEdit해외판매_전사.Size = new System.Drawing.Size(88, 20);
			this.textEdit해외판매_전사.TabIndex = 19;
			this.textEdit해외판매_전사.TextChanged += new System.EventHandler(this.textEdit해외판매_전사_TextChanged);
			// 
			// labelControl8
			// 
			this.labelControl8.Location = new System.Drawing.Point(164, 82);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(36, 14);
			this.labelControl8.TabIndex = 21;
			this.labelControl8.Text = "백만원";
			// 
			// labelControl공장매출_전사
			// 
			this.labelControl공장매출_전사.Location = new System.Drawing.Point(16, 56);
			this.labelControl공장매출_전사.Name = "labelControl공장매출_전사";
			this.labelControl공장매출_전사.Size = new System.Drawing.Size(48, 14);
			this.labelControl공장매출_전사.TabIndex = 17;
			this.labelControl공장매출_전사.Text = "공장매출";
			// 
			// textEdit공장매출_전사
			// 
			this.textEdit공장매출_전사.Location = new System.Drawing.Point(70, 53);
			this.textEdit공장매출_전사.Name = "textEdit공장매출_전사";
			this.textEdit공장매출_전사.Size = new System.Drawing.Size(88, 20);
			this.textEdit공장매출_전사.TabIndex = 16;
			this.textEdit공장매출_전사.TextChanged += new System.EventHandler(this.textEdit공장매출_전사_TextChanged);
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(164, 56);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(36, 14);
			this.labelControl6.TabIndex = 18;
			this.labelControl6.Text = "백만원";
			// 
			// labelControl총매출액_전사
			// 
			this.labelControl총매출액_전사.Location = new System.Drawing.Point(16, 30);
			this.labelControl총매출액_전사.Name = "labelControl총매출액_전사";
			this.labelControl총매출액_전사.Size = new System.Drawing.Size(48, 14);
			this.labelControl총매출액_전사.TabIndex = 7;
			this.labelControl총매출액_전사.Text = "총매출액";
			// 
			// textEdit총매출액_전사
			// 
			this.textEdit총매출액_전사.Location = new System.Drawing.Point(70, 27);
			this.textEdit총매출액_전사.Name = "textEdit총매출액_전사";
			this.textEdit총매출액_전사.Size = new System.Drawing.Size(88, 20);
			this.textEdit총매출액_전사.TabIndex = 6;
			this.textEdit총매출액_전사.TextChanged += new System.EventHandler(this.textEdit총매출액_TextChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(164, 30);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(36, 14);
			this.labelControl2.TabIndex = 15;
			this.labelControl2.Text = "백만원";
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(193, 225);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(12, 14);
			this.labelControl4.TabIndex = 17;
			this.labelControl4.Text = "명";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(169, 250);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(36, 14);
			this.labelControl3.TabIndex = 16;
			this.labelControl3.Text = "백만원";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(193, 199);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(12, 14);
			this.labelControl1.TabIndex = 14;
			this.labelControl1.Text = "년";
			// 
			// labelControl공장이름
			// 
			this.labelControl공장이름.Location = new System.Drawing.Point(21, 173);
			this.labelControl공장이름.Name = "labelControl공장이름";
			this.labelControl공장이름.Size = new System.Drawing.Size(48, 14);
			this.labelControl공장이름.TabIndex = 13;
			this.labelControl공장이름.Text = "공장이름";
			// 
			// textEdit공장이름
			// 
			this.textEdit공장이름.Enabled = false;
			this.textEdit공장이름.Location = new System.Drawing.Point(75, 170);
			this.textEdit공장이름.Name = "textEdit공장이름";
			this.textEdit공장이름.Size = new System.Drawing.Size(130, 20);
			this.textEdit공장이름.TabIndex = 12;
			// 
			// labelControl공장매출액
			// 
			this.labelControl공장매출액.Location = new System.Drawing.Point(9, 250);
			this.labelControl공장매출액.Name = "labelControl공장매출액";
			this.labelControl공장매출액.Size = new System.Drawing.Size(60, 14);
			this.labelControl공장매출액.TabIndex = 11;
			this.labelControl공장매출액.Text = "공장매출액";
			// 
			// textEdit공장매출액
			// 
			this.textEdit공장매출액.Location = new System.Drawing.Point(75, 247);
			this.textEdit공장매출액.Name = "textEdit공장매출액";
			this.textEdit공장매출액.Size = new System.Drawing.Size(88, 20);
			this.textEdit공장매출액.TabIndex = 10;
			this.textEdit공장매출액.TextChanged += new System.EventHandler(this.textEdit공장매출액_TextChanged);
			// 
			// labelControl공장인원
			// 
			this.labelControl공장인원.Location = new System.Drawing.Point(21, 225);
			this.labelControl공장인원.Name = "labelControl공장인원";
			this.labelControl공장인원.Size = new System.Drawing.Size(48, 14);
			this.labelControl공장인원.TabIndex = 9;
			this.labelControl공장인원.Text = "공장인원";
			// 
			// textEdit공장인원
			// 
			this.textEdit공장인원.Location = new System.Drawing.Point(75, 222);
			this.textEdit공장인원.Name = "textEdit공장인원";
			this.textEdit공장인원.Size = new System.Drawing.Size(112, 20);
			this.textEdit공장인원.TabIndex = 8;
			this.textEdit공장인원.TextChanged += new System.EventHandler(this.textEdit공장인원_TextChanged);
			// 
			// labelControl연도
			// 
			this.labelControl연도.Location = new System.Drawing.Point(45, 199);
			this.labelControl연도.Name = "labelControl연도";
			this.labelControl연도.Size = new System.Drawing.Size(24, 14);
			this.labelControl연도.TabIndex = 5;
			this.labelControl연도.Text = "연도";
			// 
			// textEdit연도
			// 
			this.textEdit연도.Location = new System.Drawing.Point(75, 196);
			this.textEdit연도.Name = "textEdit연도";
			this.textEdit연도.Size = new System.Drawing.Size(112, 20);
			this.textEdit연도.TabIndex = 4;
			this.textEdit연도.TextChanged += new System.EventHandler(this.textEdit연도_TextChanged);
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.tl_plant);
			this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl3.Location = new System.Drawing.Point(0, 0);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(224, 234);
			this.groupControl3.TabIndex = 11;
			this.groupControl3.Text = "Plant List";
			// 
			// tl_plant
			// 
			this.tl_plant.ActiveFilterEnabled = false;
			this.tl_plant.Appearance.Empty.BackColor = System.Drawing.Color.White;
			this.tl_plant.Appearance.Empty.Options.UseBackColor = true;
			this.tl_plant.Appearance.FocusedCell.BackColor = System.Drawing.Color.Silver;
			this.tl_plant.Appearance.FocusedCell.Options.UseBackColor = true;
			this.tl_plant.Appearance.FocusedRow.BackColor = System.Drawing.Color.Silver;
			this.tl_plant.Appearance.FocusedRow.Options.UseBackColor = true;
			this.tl_plant.Appearance.Row.BackColor = System.Drawing.Color.White;
			this.tl_plant.Appearance.Row.Options.UseBackColor = true;
			this.tl_plant.Appearance.SelectedRow.BackColor = System.Drawing.Color.Silver;
			this.tl_plant.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tl_plant.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3});
			this.tl_plant.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tl_plant.Location = new System.Drawing.Point(2, 22);
			this.tl_plant.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tl_plant.Name = "tl_plant";
			this.tl_plant.OptionsBehavior.AllowExpandOnDblClick = false;
			this.tl_plant.OptionsBehavior.Editable = false;
			this.tl_plant.OptionsView.ShowColumns = false;
			this.tl_plant.OptionsView.ShowHorzLines = false;
			this.tl_plant.OptionsView.ShowIndentAsRowStyle = true;
			this.tl_plant.OptionsView.ShowIndicator = false;
			this.tl_plant.Size = new System.Drawing.Size(220, 210);
			this.tl_plant.StateImageList = this.PlantimageCollection16;
			this.tl_plant.TabIndex = 9;
			this.tl_plant.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
			this.tl_plant.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.tl_plant_GetStateImage);
			this.tl_plant.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tl_plant_MouseDoubleClick);
			this.tl_plant.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tl_plant_MouseDown);
			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Caption = "ID";
			this.treeListColumn1.FieldName = "ID";
			this.treeListColumn1.MinWidth = 33;
			this.treeListColumn1.Name = "treeListColumn1";
			// 
			// treeListColumn2
			// 
			this.treeListColumn2.Caption = "Name";
			this.treeListColumn2.FieldName = "Name";
			this.treeListColumn2.MinWidth = 33;
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.Visible = true;
			this.treeListColumn2.VisibleIndex = 0;
			this.treeListColumn2.Width = 81;
			// 
			// treeListColumn3
			// 
			this.treeListColumn3.Caption = "Description";
			this.treeListColumn3.FieldName = "Description";
			this.treeListColumn3.Name = "treeListColumn3";
			this.treeListColumn3.Width = 64;
			// 
			// PlantimageCollection16
			// 
			this.PlantimageCollection16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("PlantimageCollection16.ImageStream")));
			this.PlantimageCollection16.Images.SetKeyName(0, "Plant.png");
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.panelControl3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.splitContainer3, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(808, 571);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// panelControl3
			// 
			this.panelControl3.Controls.Add(this.simpleButtonSave);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl3.Location = new System.Drawing.Point(3, 514);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(802, 54);
			this.panelControl3.TabIndex = 22;
			// 
			// simpleButtonSave
			// 
			this.simpleButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonSave.Location = new System.Drawing.Point(657, 7);
			this.simpleButtonSave.Name = "simpleButtonSave";
			this.simpleButtonSave.Size = new System.Drawing.Size(130, 37);
			this.simpleButtonSave.TabIndex = 7;
			this.simpleButtonSave.Text = "DB Save";
			this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
			// 
			// splitContainer3
			// 
			this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.Location = new System.Drawing.Point(3, 3);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.splitContainer4);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.splitContainer5);
			this.splitContainer3.Size = new System.Drawing.Size(802, 505);
			this.splitContainer3.SplitterDistance = 241;
			this.splitContainer3.TabIndex = 23;
			// 
			// splitContainer4
			// 
			this.splitContainer4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer4.Location = new System.Drawing.Point(0, 0);
			this.splitContainer4.Name = "splitContainer4";
			// 
			// splitContainer4.Panel1
			// 
			this.splitContainer4.Panel1.Controls.Add(this.groupControl직접경비);
			// 
			// splitContainer4.Panel2
			// 
			this.splitContainer4.Panel2.Controls.Add(this.groupControl간접경비);
			this.splitContainer4.Size = new System.Drawing.Size(802, 241);
			this.splitContainer4.SplitterDistance = 375;
			this.splitContainer4.TabIndex = 0;
			// 
			// groupControl직접경비
			// 
			this.groupControl직접경비.Controls.Add(this.gridControl직접경비);
			this.groupControl직접경비.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl직접경비.Location = new System.Drawing.Point(0, 0);
			this.groupControl직접경비.Name = "groupControl직접경비";
			this.groupControl직접경비.Size = new System.Drawing.Size(373, 239);
			this.groupControl직접경비.TabIndex = 23;
			this.groupControl직접경비.Text = "직접경비 (단위 : 백만원)";
			// 
			// gridControl직접경비
			// 
			this.gridControl직접경비.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl직접경비.Location = new System.Drawing.Point(2, 22);
			this.gridControl직접경비.MainView = this.gridView직접경비;
			this.gridControl직접경비.Name = "gridControl직접경비";
			this.gridControl직접경비.Size = new System.Drawing.Size(369, 215);
			this.gridControl직접경비.TabIndex = 20;
			this.gridControl직접경비.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView직접경비});
			// 
			// gridView직접경비
			// 
			this.gridView직접경비.GridControl = this.gridControl직접경비;
			this.gridView직접경비.Name = "gridView직접경비";
			this.gridView직접경비.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
			this.gridView직접경비.OptionsSelection.MultiSelect = true;
			this.gridView직접경비.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
			this.gridView직접경비.OptionsView.ColumnAutoWidth = false;
			this.gridView직접경비.OptionsView.ShowGroupPanel = false;
			this.gridView직접경비.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView직접경비_CellValueChanged);
			// 
			// groupControl간접경비
			// 
			this.groupControl간접경비.Controls.Add(this.gridControl간접경비);
			this.groupControl간접경비.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl간접경비.Location = new System.Drawing.Point(0, 0);
			this.groupControl간접경비.Name = "groupControl간접경비";
			this.groupControl간접경비.Size = new System.Drawing.Size(421, 239);
			this.groupControl간접경비.TabIndex = 24;
			this.groupControl간접경비.Text = "간접경비 (단위 : 백만원)";
			// 
			// gridControl간접경비
			// 
			this.gridControl간접경비.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl간접경비.Location = new System.Drawing.Point(2, 22);
			this.gridControl간접경비.MainView = this.gridView간접경비;
			this.gridControl간접경비.Name = "gridControl간접경비";
			this.gridControl간접경비.Size = new System.Drawing.Size(417, 215);
			this.gridControl간접경비.TabIndex = 20;
			this.gridControl간접경비.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView간접경비});
			// 
			// gridView간접경비
			// 
			this.gridView간접경비.GridControl = this.gridControl간접경비;
			this.gridView간접경비.Name = "gridView간접경비";
			this.gridView간접경비.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
			this.gridView간접경비.OptionsSelection.MultiSelect = true;
			this.gridView간접경비.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
			this.gridView간접경비.OptionsView.ColumnAutoWidth = false;
			this.gridView간접경비.OptionsView.ShowGroupPanel = false;
			this.gridView간접경비.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView간접경비_CellValueChanged);
			// 
			// splitContainer5
			// 
			this.splitContainer5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer5.Location = new System.Drawing.Point(0, 0);
			this.splitContainer5.Name = "splitContainer5";
			// 
			// splitContainer5.Panel1
			// 
			this.splitContainer5.Panel1.Controls.Add(this.groupControl판관비);
			// 
			// splitContainer5.Panel2
			// 
			this.splitContainer5.Panel2.Controls.Add(this.groupControl간접노무비);
			this.splitContainer5.Size = new System.Drawing.Size(802, 260);
			this.splitContainer5.SplitterDistance = 375;
			this.splitContainer5.TabIndex = 0;
			// 
			// groupControl판관비
			// 
			this.groupControl판관비.Controls.Add(this.gridControl판관비);
			this.groupControl판관비.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl판관비.Location = new System.Drawing.Point(0, 0);
			this.groupControl판관비.Name = "groupControl판관비";
			this.groupControl판관비.Size = new System.Drawing.Size(373, 258);
			this.groupControl판관비.TabIndex = 24;
			this.groupControl판관비.Text = "일반관리비 (단위 : 백만원)";
			// 
			// gridControl판관비
			// 
			this.gridControl판관비.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl판관비.Location = new System.Drawing.Point(2, 22);
			this.gridControl판관비.MainView = this.gridView판관비;
			this.gridControl판관비.Name = "gridControl판관비";
			this.gridControl판관비.Size = new System.Drawing.Size(369, 234);
			this.gridControl판관비.TabIndex = 20;
			this.gridControl판관비.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView판관비});
			// 
			// gridView판관비
			// 
			this.gridView판관비.GridControl = this.gridControl판관비;
			this.gridView판관비.Name = "gridView판관비";
			this.gridView판관비.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
			this.gridView판관비.OptionsSelection.MultiSelect = true;
			this.gridView판관비.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
			this.gridView판관비.OptionsView.ColumnAutoWidth = false;
			this.gridView판관비.OptionsView.ShowGroupPanel = false;
			this.gridView판관비.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView판관비_CellValueChanged);
			// 
			// groupControl간접노무비
			// 
			this.groupControl간접노무비.Controls.Add(this.splitContainer6);
			this.groupControl간접노무비.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl간접노무비.Location = new System.Drawing.Point(0, 0);
			this.groupControl간접노무비.Name = "groupControl간접노무비";
			this.groupControl간접노무비.Size = new System.Drawing.Size(421, 258);
			this.groupControl간접노무비.TabIndex = 24;
			this.groupControl간접노무비.Text = "간접노무비 (단위 : 백만원)";
			// 
			// splitContainer6
			// 
			this.splitContainer6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer6.Location = new System.Drawing.Point(2, 22);
			this.splitContainer6.Name = "splitContainer6";
			this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer6.Panel1
			// 
			this.splitContainer6.Panel1.Controls.Add(this.groupControl인당인건비실적);
			// 
			// splitContainer6.Panel2
			// 
			this.splitContainer6.Panel2.Controls.Add(this.groupControl공장세부인원);
			this.splitContainer6.Size = new System.Drawing.Size(417, 234);
			this.splitContainer6.SplitterDistance = 107;
			this.splitContainer6.TabIndex = 0;
			// 
			// groupControl인당인건비실적
			// 
			this.groupControl인당인건비실적.Controls.Add(this.gridControl인당인건비실적);
			this.groupControl인당인건비실적.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl인당인건비실적.Location = new System.Drawing.Point(0, 0);
			this.groupControl인당인건비실적.Name = "groupControl인당인건비실적";
			this.groupControl인당인건비실적.Size = new System.Drawing.Size(415, 105);
			this.groupControl인당인건비실적.TabIndex = 25;
			this.groupControl인당인건비실적.Text = "인당 인건비 실적";
			// 
			// gridControl인당인건비실적
			// 
			this.gridControl인당인건비실적.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl인당인건비실적.Location = new System.Drawing.Point(2, 22);
			this.gridControl인당인건비실적.MainView = this.gridView인당인건비실적;
			this.gridControl인당인건비실적.Name = "gridControl인당인건비실적";
			this.gridControl인당인건비실적.Size = new System.Drawing.Size(411, 81);
			this.gridControl인당인건비실적.TabIndex = 20;
			this.gridControl인당인건비실적.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView인당인건비실적});
			// 
			// gridView인당인건비실적
			// 
			this.gridView인당인건비실적.GridControl = this.gridControl인당인건비실적;
			this.gridView인당인건비실적.Name = "gridView인당인건비실적";
			this.gridView인당인건비실적.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
			this.gridView인당인건비실적.OptionsSelection.MultiSelect = true;
			this.gridView인당인건비실적.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
			this.gridView인당인건비실적.OptionsView.ColumnAutoWidth = false;
			this.gridView인당인건비실적.OptionsView.ShowGroupPanel = false;
			this.gridView인당인건비실적.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView인당인건비실적_CellValueChanged);
			// 
			// groupControl공장세부인원
			// 
			this.groupControl공장세부인원.Controls.Add(this.gridControl공장세부인원);
			this.groupControl공장세부인원.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl공장세부인원.Location = new System.Drawing.Point(0, 0);
			this.groupControl공장세부인원.Name = "groupControl공장세부인원";
			this.groupControl공장세부인원.Size = new System.Drawing.Size(415, 121);
			this.groupControl공장세부인원.TabIndex = 26;
			this.groupControl공장세부인원.Text = "공장 세부 인원";
			// 
			// gridControl공장세부인원
			// 
			this.gridControl공장세부인원.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl공장세부인원.Location = new System.Drawing.Point(2, 22);
			this.gridControl공장세부인원.MainView = this.gridView공장세부인원;
			this.gridControl공장세부인원.Name = "gridControl공장세부인원";
			this.gridControl공장세부인원.Size = new System.Drawing.Size(411, 97);
			this.gridControl공장세부인원.TabIndex = 21;
			this.gridControl공장세부인원.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView공장세부인원});
			// 
			// gridView공장세부인원
			// 
			this.gridView공장세부인원.GridControl = this.gridControl공장세부인원;
			this.gridView공장세부인원.Name = "gridView공장세부인원";
			this.gridView공장세부인원.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
			this.gridView공장세부인원.OptionsSelection.MultiSelect = true;
			this.gridView공장세부인원.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
			this.gridView공장세부인원.OptionsView.ColumnAutoWidth = false;
			this.gridView공장세부인원.OptionsView.ShowGroupPanel = false;
			this.gridView공장세부인원.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView공장세부인원_CellValueChanged);
			// 
			// CostDbFactoryPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "CostDbFactoryPanel";
			this.Size = new System.Drawing.Size(1040, 573);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEdit해외판매_전사.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit공장매출_전사.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit총매출액_전사.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit공장이름.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit공장매출액.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit공장인원.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit연도.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tl_plant)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PlantimageCollection16)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
			this.splitContainer4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl직접경비)).EndInit();
			this.groupControl직접경비.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl직접경비)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView직접경비)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl간접경비)).EndInit();
			this.groupControl간접경비.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl간접경비)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView간접경비)).EndInit();
			this.splitContainer5.Panel1.ResumeLayout(false);
			this.splitContainer5.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
			this.splitContainer5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl판관비)).EndInit();
			this.groupControl판관비.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl판관비)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView판관비)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl간접노무비)).EndInit();
			this.groupControl간접노무비.ResumeLayout(false);
			this.splitContainer6.Panel1.ResumeLayout(false);
			this.splitContainer6.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
			this.splitContainer6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl인당인건비실적)).EndInit();
			this.groupControl인당인건비실적.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl인당인건비실적)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView인당인건비실적)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl공장세부인원)).EndInit();
			this.groupControl공장세부인원.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl공장세부인원)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView공장세부인원)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		public DevExpress.XtraTreeList.TreeList tl_plant;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.LabelControl labelControl공장매출액;
		private DevExpress.XtraEditors.TextEdit textEdit공장매출액;
		private DevExpress.XtraEditors.LabelControl labelControl공장인원;
		private DevExpress.XtraEditors.TextEdit textEdit공장인원;
		private DevExpress.XtraEditors.LabelControl labelControl총매출액_전사;
		private DevExpress.XtraEditors.TextEdit textEdit총매출액_전사;
		private DevExpress.XtraEditors.LabelControl labelControl연도;
		private DevExpress.XtraEditors.TextEdit textEdit연도;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private DevExpress.XtraEditors.GroupControl groupControl직접경비;
		private DevExpress.XtraGrid.GridControl gridControl직접경비;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView직접경비;
		private DevExpress.XtraEditors.GroupControl groupControl간접경비;
		private DevExpress.XtraGrid.GridControl gridControl간접경비;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView간접경비;
		private DevExpress.XtraEditors.GroupControl groupControl판관비;
		private DevExpress.XtraGrid.GridControl gridControl판관비;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView판관비;
		private DevExpress.XtraEditors.LabelControl labelControl공장이름;
		private DevExpress.XtraEditors.TextEdit textEdit공장이름;
		private DevExpress.Utils.ImageCollection PlantimageCollection16;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.Windows.Forms.SplitContainer splitContainer4;
		private System.Windows.Forms.SplitContainer splitContainer5;
		private DevExpress.XtraEditors.GroupControl groupControl간접노무비;
		private DevExpress.XtraGrid.GridControl gridControl인당인건비실적;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView인당인건비실적;
		private System.Windows.Forms.SplitContainer splitContainer6;
		private DevExpress.XtraEditors.GroupControl groupControl인당인건비실적;
		private DevExpress.XtraEditors.GroupControl groupControl공장세부인원;
		private DevExpress.XtraGrid.GridControl gridControl공장세부인원;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView공장세부인원;
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraEditors.LabelControl labelControl해외판매_전사;
		private DevExpress.XtraEditors.TextEdit textEdit해외판매_전사;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.LabelControl labelControl공장매출_전사;
		private DevExpress.XtraEditors.TextEdit textEdit공장매출_전사;
		private DevExpress.XtraEditors.LabelControl labelControl6;
	}
}
