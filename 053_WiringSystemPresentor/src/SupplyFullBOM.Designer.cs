namespace WiringSystem.Presentor
{
	partial class SupplyFullBOM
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplyFullBOM));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.gridControlConnList = new DevExpress.XtraGrid.GridControl();
			this.gridViewConnList = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.getDWG = new System.Windows.Forms.Button();
			this.ViewWireList = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.ViewPartList = new System.Windows.Forms.Button();
			this.uploadECD = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.uploadPartList = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.btn_FullBom = new System.Windows.Forms.Button();
			this.label_Step1 = new DevExpress.XtraEditors.LabelControl();
			this.label_Step2 = new DevExpress.XtraEditors.LabelControl();
			this.saveXls = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlConnList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewConnList)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.gridControlConnList);
			this.groupBox2.Location = new System.Drawing.Point(12, 103);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(840, 396);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "커넥터리스트";
			// 
			// gridControlConnList
			// 
			this.gridControlConnList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControlConnList.Location = new System.Drawing.Point(6, 21);
			this.gridControlConnList.MainView = this.gridViewConnList;
			this.gridControlConnList.Name = "gridControlConnList";
			this.gridControlConnList.Size = new System.Drawing.Size(826, 369);
			this.gridControlConnList.TabIndex = 7;
			this.gridControlConnList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewConnList});
			// 
			// gridViewConnList
			// 
			this.gridViewConnList.GridControl = this.gridControlConnList;
			this.gridViewConnList.Name = "gridViewConnList";
			this.gridViewConnList.OptionsPrint.AutoWidth = false;
			this.gridViewConnList.OptionsView.ColumnAutoWidth = false;
			this.gridViewConnList.OptionsView.ShowGroupPanel = false;
			// 
			// getDWG
			// 
			this.getDWG.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("getDWG.BackgroundImage")));
			this.getDWG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.getDWG.Location = new System.Drawing.Point(7, 21);
			this.getDWG.Name = "getDWG";
			this.getDWG.Size = new System.Drawing.Size(60, 58);
			this.getDWG.TabIndex = 8;
			this.getDWG.UseVisualStyleBackColor = true;
			this.getDWG.Click += new System.EventHandler(this.getDWG_Click);
			// 
			// ViewWireList
			// 
			this.ViewWireList.Enabled = false;
			this.ViewWireList.Location = new System.Drawing.Point(6, 21);
			this.ViewWireList.Name = "ViewWireList";
			this.ViewWireList.Size = new System.Drawing.Size(67, 58);
			this.ViewWireList.TabIndex = 0;
			this.ViewWireList.Text = "Wire List";
			this.ViewWireList.UseVisualStyleBackColor = true;
			this.ViewWireList.Click += new System.EventHandler(this.ViewWireList_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.ViewPartList);
			this.groupBox3.Controls.Add(this.ViewWireList);
			this.groupBox3.Location = new System.Drawing.Point(260, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(153, 85);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "ECD 확인";
			// 
			// ViewPartList
			// 
			this.ViewPartList.Enabled = false;
			this.ViewPartList.Location = new System.Drawing.Point(79, 21);
			this.ViewPartList.Name = "ViewPartList";
			this.ViewPartList.Size = new System.Drawing.Size(67, 58);
			this.ViewPartList.TabIndex = 0;
			this.ViewPartList.Text = "Part List";
			this.ViewPartList.UseVisualStyleBackColor = true;
			this.ViewPartList.Click += new System.EventHandler(this.ViewPartList_Click);
			// 
			// uploadECD
			// 
			this.uploadECD.Location = new System.Drawing.Point(20, 21);
			this.uploadECD.Name = "uploadECD";
			this.uploadECD.Size = new System.Drawing.Size(100, 58);
			this.uploadECD.TabIndex = 2;
			this.uploadECD.Text = "ECD 원본";
			this.uploadECD.UseVisualStyleBackColor = true;
			this.uploadECD.Click += new System.EventHandler(this.uploadECD_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.groupBox5);
			this.groupBox4.Controls.Add(this.uploadECD);
			this.groupBox4.Location = new System.Drawing.Point(12, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(242, 85);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "ECD Upload";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.uploadPartList);
			this.groupBox5.Controls.Add(this.button4);
			this.groupBox5.Location = new System.Drawing.Point(126, 12);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(110, 67);
			this.groupBox5.TabIndex = 3;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "개별 Upload";
			// 
			// uploadPartList
			// 
			this.uploadPartList.Location = new System.Drawing.Point(58, 21);
			this.uploadPartList.Name = "uploadPartList";
			this.uploadPartList.Size = new System.Drawing.Size(46, 39);
			this.uploadPartList.TabIndex = 2;
			this.uploadPartList.Text = "Part List";
			this.uploadPartList.UseVisualStyleBackColor = true;
			this.uploadPartList.Click += new System.EventHandler(this.uploadPartList_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(6, 21);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(46, 39);
			this.button4.TabIndex = 2;
			this.button4.Text = "Wire List";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.uploadWireList_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.getDWG);
			this.groupBox1.Location = new System.Drawing.Point(437, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(73, 85);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "심볼분석";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.btn_FullBom);
			this.groupBox6.Location = new System.Drawing.Point(534, 12);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(111, 85);
			this.groupBox6.TabIndex = 4;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Full BOM 생성";
			// 
			// btn_FullBom
			// 
			this.btn_FullBom.Location = new System.Drawing.Point(6, 21);
			this.btn_FullBom.Name = "btn_FullBom";
			this.btn_FullBom.Size = new System.Drawing.Size(99, 58);
			this.btn_FullBom.TabIndex = 0;
			this.btn_FullBom.Text = "Full BOM";
			this.btn_FullBom.UseVisualStyleBackColor = true;
			this.btn_FullBom.Click += new System.EventHandler(this.supplyFBom_Click);
			// 
			// label_Step1
			// 
			this.label_Step1.Enabled = false;
			this.label_Step1.Location = new System.Drawing.Point(419, 55);
			this.label_Step1.Name = "label_Step1";
			this.label_Step1.Size = new System.Drawing.Size(12, 14);
			this.label_Step1.TabIndex = 5;
			this.label_Step1.Text = "▶";
			// 
			// label_Step2
			// 
			this.label_Step2.Enabled = false;
			this.label_Step2.Location = new System.Drawing.Point(516, 57);
			this.label_Step2.Name = "label_Step2";
			this.label_Step2.Size = new System.Drawing.Size(12, 14);
			this.label_Step2.TabIndex = 6;
			this.label_Step2.Text = "▶";
			// 
			// saveXls
			// 
			this.saveXls.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.saveXls.Enabled = false;
			this.saveXls.Image = ((System.Drawing.Image)(resources.GetObject("saveXls.Image")));
			this.saveXls.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.saveXls.Location = new System.Drawing.Point(807, 75);
			this.saveXls.Name = "saveXls";
			this.saveXls.Size = new System.Drawing.Size(37, 33);
			this.saveXls.TabIndex = 7;
			this.saveXls.Click += new System.EventHandler(this.saveXLS_Click);
			// 
			// SupplyFullBOM
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(864, 511);
			this.Controls.Add(this.saveXls);
			this.Controls.Add(this.label_Step2);
			this.Controls.Add(this.label_Step1);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SupplyFullBOM";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "  자재수급용 Full BOM 생성";
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlConnList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewConnList)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button ViewWireList;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button ViewPartList;
		private System.Windows.Forms.Button uploadECD;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button uploadPartList;
		private System.Windows.Forms.Button button4;
		public DevExpress.XtraGrid.GridControl gridControlConnList;
		private System.Windows.Forms.Button getDWG;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox6;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewConnList;
		private System.Windows.Forms.Button btn_FullBom;
		private DevExpress.XtraEditors.LabelControl label_Step1;
		private DevExpress.XtraEditors.LabelControl label_Step2;
		private DevExpress.XtraEditors.SimpleButton saveXls;
	}
}
