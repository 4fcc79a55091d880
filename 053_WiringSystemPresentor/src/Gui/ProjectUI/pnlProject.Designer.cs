namespace WiringSystem.Presentor.Gui.ProjectUI
{
	partial class pnlProject
	{
		/// <summary>
		/// Designer에서 사용하는 변수입니다.
		/// </summary>
		private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		/// <param name="disposing">관리형 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// 디자이너에서 사용하는 메서드입니다.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGridControl1 = new DevExpress.XtraVerticalGrid.VGridControl();
			this.m_riteName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_ricbClient = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.m_ricbClass = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.m_ricbProjectManager = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.m_ricbProjectAssistant = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.m_rideCreationDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.m_rimeDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.m_rideCompletionDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.m_riteERPCode = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_rowName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.m_rowERPCode = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.m_rowClient = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.m_rowClass = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.m_rowProjectManager = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.m_rowProjectAssistant = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.m_rowCreationDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.m_rowCompletionDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.m_rowDescription = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_riteName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ricbClient)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ricbClass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ricbProjectManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ricbProjectAssistant)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rideCreationDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rideCreationDate.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rimeDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rideCompletionDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rideCompletionDate.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_riteERPCode)).BeginInit();
			this.SuspendLayout();
			// 
			// vGridControl1
			// 
			this.vGridControl1.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.vGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGridControl1.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
			this.vGridControl1.Location = new System.Drawing.Point(0, 0);
			this.vGridControl1.Name = "vGridControl1";
			this.vGridControl1.RecordWidth = 129;
			this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_riteName,
            this.m_ricbClient,
            this.m_ricbClass,
            this.m_ricbProjectManager,
            this.m_ricbProjectAssistant,
            this.m_rideCreationDate,
            this.m_rimeDescription,
            this.repositoryItemDateEdit1,
            this.m_rideCompletionDate,
            this.m_riteERPCode});
			this.vGridControl1.RowHeaderWidth = 71;
			this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.m_rowName,
            this.m_rowERPCode,
            this.m_rowClient,
            this.m_rowClass,
            this.m_rowProjectManager,
            this.m_rowProjectAssistant,
            this.m_rowCreationDate,
            this.m_rowCompletionDate,
            this.m_rowDescription});
			this.vGridControl1.Size = new System.Drawing.Size(280, 230);
			this.vGridControl1.TabIndex = 0;
			// 
			// m_riteName
			// 
			this.m_riteName.AutoHeight = false;
			this.m_riteName.Name = "m_riteName";
			// 
			// m_ricbClient
			// 
			this.m_ricbClient.AutoHeight = false;
			this.m_ricbClient.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_ricbClient.Name = "m_ricbClient";
			// 
			// m_ricbClass
			// 
			this.m_ricbClass.AutoHeight = false;
			this.m_ricbClass.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_ricbClass.Name = "m_ricbClass";
			// 
			// m_ricbProjectManager
			// 
			this.m_ricbProjectManager.AutoHeight = false;
			this.m_ricbProjectManager.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_ricbProjectManager.Name = "m_ricbProjectManager";
			// 
			// m_ricbProjectAssistant
			// 
			this.m_ricbProjectAssistant.AutoHeight = false;
			this.m_ricbProjectAssistant.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_ricbProjectAssistant.Name = "m_ricbProjectAssistant";
			// 
			// m_rideCreationDate
			// 
			this.m_rideCreationDate.AutoHeight = false;
			this.m_rideCreationDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_rideCreationDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_rideCreationDate.Name = "m_rideCreationDate";
			// 
			// m_rimeDescription
			// 
			this.m_rimeDescription.Name = "m_rimeDescription";
			// 
			// repositoryItemDateEdit1
			// 
			this.repositoryItemDateEdit1.AutoHeight = false;
			this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
			// 
			// m_rideCompletionDate
			// 
			this.m_rideCompletionDate.AutoHeight = false;
			this.m_rideCompletionDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_rideCompletionDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_rideCompletionDate.Name = "m_rideCompletionDate";
			// 
			// m_riteERPCode
			// 
			this.m_riteERPCode.AutoHeight = false;
			this.m_riteERPCode.MaxLength = 10;
			this.m_riteERPCode.Name = "m_riteERPCode";
			// 
			// m_rowName
			// 
			this.m_rowName.Name = "m_rowName";
			this.m_rowName.Properties.Caption = "차   종";
			this.m_rowName.Properties.FieldName = "Name";
			this.m_rowName.Properties.RowEdit = this.m_riteName;
			// 
			// m_rowERPCode
			// 
			this.m_rowERPCode.Name = "m_rowERPCode";
			this.m_rowERPCode.Properties.Caption = "ERP 차종코드";
			this.m_rowERPCode.Properties.FieldName = "ERPCode";
			this.m_rowERPCode.Properties.RowEdit = this.m_riteERPCode;
			// 
			// m_rowClient
			// 
			this.m_rowClient.Name = "m_rowClient";
			this.m_rowClient.Properties.Caption = "고   객";
			this.m_rowClient.Properties.FieldName = "Client";
			this.m_rowClient.Properties.RowEdit = this.m_ricbClient;
			// 
			// m_rowClass
			// 
			this.m_rowClass.Name = "m_rowClass";
			this.m_rowClass.Properties.Caption = "분   류";
			this.m_rowClass.Properties.FieldName = "Class";
			this.m_rowClass.Properties.RowEdit = this.m_ricbClass;
			// 
			// m_rowProjectManager
			// 
			this.m_rowProjectManager.Height = 18;
			this.m_rowProjectManager.Name = "m_rowProjectManager";
			this.m_rowProjectManager.Properties.Caption = "관리자";
			this.m_rowProjectManager.Properties.FieldName = "ProjectManager";
			this.m_rowProjectManager.Properties.RowEdit = this.m_ricbProjectManager;
			// 
			// m_rowProjectAssistant
			// 
			this.m_rowProjectAssistant.Height = 18;
			this.m_rowProjectAssistant.Name = "m_rowProjectAssistant";
			this.m_rowProjectAssistant.Properties.Caption = "담당자";
			this.m_rowProjectAssistant.Properties.FieldName = "ProjectAssistant";
			this.m_rowProjectAssistant.Properties.RowEdit = this.m_ricbProjectAssistant;
			// 
			// m_rowCreationDate
			// 
			this.m_rowCreationDate.Name = "m_rowCreationDate";
			this.m_rowCreationDate.Properties.Caption = "시작일";
			this.m_rowCreationDate.Properties.FieldName = "CreationDate";
			this.m_rowCreationDate.Properties.RowEdit = this.m_rideCreationDate;
			// 
			// m_rowCompletionDate
			// 
			this.m_rowCompletionDate.Name = "m_rowCompletionDate";
			this.m_rowCompletionDate.Properties.Caption = "종료일";
			this.m_rowCompletionDate.Properties.FieldName = "CompletionDate";
			this.m_rowCompletionDate.Properties.RowEdit = this.m_rideCompletionDate;
			// 
			// m_rowDescription
			// 
			this.m_rowDescription.Height = 76;
			this.m_rowDescription.Name = "m_rowDescription";
			this.m_rowDescription.Properties.Caption = "설   명";
			this.m_rowDescription.Properties.FieldName = "Description";
			this.m_rowDescription.Properties.RowEdit = this.m_rimeDescription;
			// 
			// pnlProject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.vGridControl1);
			this.Name = "pnlProject";
			this.Size = new System.Drawing.Size(280, 230);
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_riteName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ricbClient)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ricbClass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ricbProjectManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ricbProjectAssistant)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rideCreationDate.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rideCreationDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rimeDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rideCompletionDate.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rideCompletionDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_riteERPCode)).EndInit();
			this.ResumeLayout(false);

		}

		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_riteName;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_ricbClient;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_ricbClass;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_ricbProjectManager;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_ricbProjectAssistant;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit m_rideCreationDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit m_rimeDescription;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowName;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowClient;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowClass;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowProjectManager;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowProjectAssistant;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowCreationDate;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowDescription;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit m_rideCompletionDate;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowCompletionDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_riteERPCode;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowERPCode;
	}
}
