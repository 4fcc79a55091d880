namespace WiringSystem.Presentor.Gui
{
    partial class GetMultiConnListForm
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
        /// 디자이너 지원에 필요한 메서드입니다. 이 메서드의 내용을 
        /// 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiringSystem.Presentor.Gui.GetMultiConnListForm));
            this.cadControl_Symbol = new ZenbeNex.CadControl();
            this.gridControl_ConnList = new DevExpress.XtraGrid.GridControl();
            this.gridView_ConnList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryPopupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridControl_ConnLib = new DevExpress.XtraGrid.GridControl();
            this.gridView_ConnLib = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.getDWG = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_ConnList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ConnList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryPopupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
            this.popupContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_ConnLib)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ConnLib)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cadControl_Symbol
            // 
            this.cadControl_Symbol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cadControl_Symbol.BackColor = System.Drawing.Color.Black;
            this.cadControl_Symbol.CanDrawHitTestBitmap = true;
            this.cadControl_Symbol.CrossHairColor = System.Drawing.Color.WhiteSmoke;
            this.cadControl_Symbol.CrossHairStyle = ZenbeNex.CrossHairStyle.LargeCross;
            this.cadControl_Symbol.Id = null;
            this.cadControl_Symbol.Location = new System.Drawing.Point(374, 50);
            this.cadControl_Symbol.Name = "cadControl_Symbol";
            this.cadControl_Symbol.Size = new System.Drawing.Size(203, 150);
            this.cadControl_Symbol.SurfaceColor = System.Drawing.Color.Black;
            this.cadControl_Symbol.TabIndex = 0;
            // 
            // gridControl_ConnList
            // 
            this.gridControl_ConnList.Location = new System.Drawing.Point(12, 12);
            this.gridControl_ConnList.MainView = this.gridView_ConnList;
            this.gridControl_ConnList.Name = "gridControl_ConnList";
            this.gridControl_ConnList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryPopupEdit,
            this.repositoryItemComboBox});
            this.gridControl_ConnList.Size = new System.Drawing.Size(356, 449);
            this.gridControl_ConnList.TabIndex = 1;
            this.gridControl_ConnList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_ConnList});
            this.gridControl_ConnList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_ConnList_MouseClick);
            // 
            // gridView_ConnList
            // 
            this.gridView_ConnList.GridControl = this.gridControl_ConnList;
            this.gridView_ConnList.Name = "gridView_ConnList";
            this.gridView_ConnList.OptionsView.ShowGroupPanel = false;
            this.gridView_ConnList.ShownEditor += new System.EventHandler(this.gridView_ConnList_ShownEditor);
            this.gridView_ConnList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_ConnList_FocusedRowChanged);
            // 
            // repositoryPopupEdit
            // 
            this.repositoryPopupEdit.AutoHeight = false;
            this.repositoryPopupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryPopupEdit.Name = "repositoryPopupEdit";
            this.repositoryPopupEdit.PopupControl = this.popupContainerControl;
            this.repositoryPopupEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.popUpConnEdit_ButtonClick);
            this.repositoryPopupEdit.Click += new System.EventHandler(this.popUpConnEdit_Click);
            // 
            // popupContainerControl
            // 
            this.popupContainerControl.Controls.Add(this.gridControl_ConnLib);
            this.popupContainerControl.Location = new System.Drawing.Point(12, 307);
            this.popupContainerControl.Name = "popupContainerControl";
            this.popupContainerControl.Size = new System.Drawing.Size(356, 154);
            this.popupContainerControl.TabIndex = 2;
            // 
            // gridControl_ConnLib
            // 
            this.gridControl_ConnLib.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_ConnLib.Location = new System.Drawing.Point(0, 0);
            this.gridControl_ConnLib.MainView = this.gridView_ConnLib;
            this.gridControl_ConnLib.Name = "gridControl_ConnLib";
            this.gridControl_ConnLib.Size = new System.Drawing.Size(356, 154);
            this.gridControl_ConnLib.TabIndex = 0;
            this.gridControl_ConnLib.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_ConnLib});
            // 
            // gridView_ConnLib
            // 
            this.gridView_ConnLib.GridControl = this.gridControl_ConnLib;
            this.gridView_ConnLib.Name = "gridView_ConnLib";
            this.gridView_ConnLib.OptionsFind.AlwaysVisible = true;
            this.gridView_ConnLib.OptionsView.ShowGroupPanel = false;
            this.gridView_ConnLib.OptionsView.ShowIndicator = false;
            this.gridView_ConnLib.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_ConnLib_KeyDown);
            this.gridView_ConnLib.DoubleClick += new System.EventHandler(this.gridView_ConnLib_DoubleClick);
            // 
            // repositoryItemComboBox
            // 
            this.repositoryItemComboBox.AutoHeight = false;
            this.repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.repositoryItemComboBox.Name = "repositoryItemComboBox";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Location = new System.Drawing.Point(374, 429);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(203, 32);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "커넥터 입력";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // getDWG
            // 
            this.getDWG.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("getDWG.BackgroundImage")));
            this.getDWG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.getDWG.Location = new System.Drawing.Point(374, 12);
            this.getDWG.Name = "getDWG";
            this.getDWG.Size = new System.Drawing.Size(32, 32);
            this.getDWG.TabIndex = 9;
            this.getDWG.Click += new System.EventHandler(this.getDWG_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(412, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 14);
            this.label1.TabIndex = 10;
            this.label1.Text = "심볼도면 참조";
            // 
            // GetMultiConnListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 473);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.getDWG);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.popupContainerControl);
            this.Controls.Add(this.gridControl_ConnList);
            this.Controls.Add(this.cadControl_Symbol);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GetMultiConnListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Multi Connector";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_ConnList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ConnList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryPopupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
            this.popupContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_ConnLib)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ConnLib)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZenbeNex.CadControl cadControl_Symbol;
        private DevExpress.XtraGrid.GridControl gridControl_ConnList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_ConnList;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryPopupEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;
        private DevExpress.XtraGrid.GridControl gridControl_ConnLib;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_ConnLib;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
        private System.Windows.Forms.Button getDWG;
        private System.Windows.Forms.Label label1;

    }
}
