namespace WiringSystem.Presentor.Gui
{
    partial class Mh_ResultForm_Crimp
    {
#if DUPLICATE_COPY // second copy: builds from Mh_ResultForm_Crimp.cs (fields) and Mh_ResultForm_Crimp.AllResultsGridAndSettingLists.cs (Dispose)
        /// <summary>
        /// 설계 도구에 필요한 변수입니다.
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

#endif
        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControlEquipDetail = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewEquipDetail = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.labelControlDetail = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEquipDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewEquipDetail)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlEquipDetail
            // 
            this.gridControlEquipDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlEquipDetail.Location = new System.Drawing.Point(3, 23);
            this.gridControlEquipDetail.MainView = this.bandedGridViewEquipDetail;
            this.gridControlEquipDetail.Name = "gridControlEquipDetail";
            this.gridControlEquipDetail.Size = new System.Drawing.Size(373, 351);
            this.gridControlEquipDetail.TabIndex = 0;
            this.gridControlEquipDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridViewEquipDetail});
            // 
            // bandedGridViewEquipDetail
            // 
            this.bandedGridViewEquipDetail.GridControl = this.gridControlEquipDetail;
            this.bandedGridViewEquipDetail.Name = "bandedGridViewEquipDetail";
            this.bandedGridViewEquipDetail.OptionsPrint.AllowMultilineHeaders = true;
            this.bandedGridViewEquipDetail.OptionsView.ShowGroupPanel = false;
            // 
            // labelControlDetail
            // 
            this.labelControlDetail.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlDetail.Appearance.Options.UseFont = true;
            this.labelControlDetail.Appearance.Options.UseTextOptions = true;
            this.labelControlDetail.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControlDetail.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlDetail.Location = new System.Drawing.Point(3, 3);
            this.labelControlDetail.Name = "labelControlDetail";
            this.labelControlDetail.Size = new System.Drawing.Size(373, 14);
            this.labelControlDetail.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.gridControlEquipDetail, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControlDetail, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(379, 377);
            this.tableLayoutPanel1.TabIndex = 36;
            // 
            // Mh_ResultForm_Crimp
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 20F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 377);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Mh_ResultForm_Crimp";
            this.Text = "ResultDetail";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEquipDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewEquipDetail)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
#if DUPLICATE_COPY // second copy: builds from Mh_ResultForm_Crimp.cs (fields) and Mh_ResultForm_Crimp.AllResultsGridAndSettingLists.cs (Dispose)
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewEquipDetail;
        private DevExpress.XtraEditors.LabelControl labelControlDetail;
#endif
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
#if DUPLICATE_COPY // second copy: builds from Mh_ResultForm_Crimp.cs
        private DevExpress.XtraGrid.GridControl gridControlEquipDetail;
#endif

    }
}
