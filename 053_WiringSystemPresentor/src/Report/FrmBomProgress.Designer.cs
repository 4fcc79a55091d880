namespace WiringSystem.Presentor.Report
{
	partial class FrmBomProgress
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
			this.m_lblBomStatus = new System.Windows.Forms.Label();
			this.m_BomProgress = new System.Windows.Forms.ProgressBar();
			this.m_lblBomMsg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblBomStatus
			// 
			this.m_lblBomStatus.AutoSize = true;
			this.m_lblBomStatus.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblBomStatus.Location = new System.Drawing.Point(312, 58);
			this.m_lblBomStatus.Name = "m_lblBomStatus";
			this.m_lblBomStatus.Size = new System.Drawing.Size(72, 15);
			this.m_lblBomStatus.TabIndex = 8;
			this.m_lblBomStatus.Text = "00001/00001";
			// 
			// m_BomProgress
			// 
			this.m_BomProgress.Location = new System.Drawing.Point(12, 27);
			this.m_BomProgress.Name = "m_BomProgress";
			this.m_BomProgress.Size = new System.Drawing.Size(369, 23);
			this.m_BomProgress.TabIndex = 7;
			// 
			// m_lblBomMsg
			// 
			this.m_lblBomMsg.AutoSize = true;
			this.m_lblBomMsg.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblBomMsg.Location = new System.Drawing.Point(12, 9);
			this.m_lblBomMsg.Name = "m_lblBomMsg";
			this.m_lblBomMsg.Size = new System.Drawing.Size(82, 15);
			this.m_lblBomMsg.TabIndex = 9;
			this.m_lblBomMsg.Text = "데이터 생성중";
			// 
			// FrmBomProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(393, 76);
			this.ControlBox = false;
			this.Controls.Add(this.m_lblBomMsg);
			this.Controls.Add(this.m_lblBomStatus);
			this.Controls.Add(this.m_BomProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmBomProgress";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "제조데이터 파일 생성중...";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label m_lblBomStatus;
		private System.Windows.Forms.ProgressBar m_BomProgress;
		public System.Windows.Forms.Label m_lblBomMsg;
	}
}
