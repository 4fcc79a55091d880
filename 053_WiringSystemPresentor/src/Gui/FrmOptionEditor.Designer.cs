namespace WiringSystem.Presentor.Gui {
    partial class FrmOptionEditor {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.InputPanel = new DevExpress.XtraEditors.PanelControl();
            this.lb_error = new DevExpress.XtraEditors.LabelControl();
            this.Tx_Option = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.OperatorPanel = new DevExpress.XtraEditors.PanelControl();
            this.Btn_ParenOpen = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_ParenClose = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_And = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Not = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Or = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.Gc_Option = new DevExpress.XtraGrid.GridControl();
            this.Gv_Option = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.InputPanel)).BeginInit();
            this.InputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorPanel)).BeginInit();
            this.OperatorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gc_Option)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_Option)).BeginInit();
            this.SuspendLayout();
            // 
            // InputPanel
            // 
            this.InputPanel.Appearance.BackColor = System.Drawing.Color.DimGray;
            this.InputPanel.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.InputPanel.Appearance.BorderColor = System.Drawing.Color.Yellow;
            this.InputPanel.Appearance.Options.UseBackColor = true;
            this.InputPanel.Appearance.Options.UseBorderColor = true;
            this.InputPanel.Controls.Add(this.lb_error);
            this.InputPanel.Controls.Add(this.Tx_Option);
            this.InputPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.InputPanel.Location = new System.Drawing.Point(0, 0);
            this.InputPanel.Name = "InputPanel";
            this.InputPanel.Size = new System.Drawing.Size(260, 31);
            this.InputPanel.TabIndex = 0;
            // 
            // lb_error
            // 
            this.lb_error.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lb_error.Location = new System.Drawing.Point(5, 35);
            this.lb_error.Name = "lb_error";
            this.lb_error.Size = new System.Drawing.Size(0, 14);
            this.lb_error.TabIndex = 84;
            // 
            // Tx_Option
            // 
            this.Tx_Option.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_Option.Location = new System.Drawing.Point(5, 5);
            this.Tx_Option.Name = "Tx_Option";
            this.Tx_Option.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Tx_Option.Size = new System.Drawing.Size(251, 20);
            this.Tx_Option.TabIndex = 1;
            this.Tx_Option.EditValueChanged += new System.EventHandler(this.Tx_Option_EditValueChanged);
            this.Tx_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tx_Option_KeyDown);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.OperatorPanel);
            this.panelControl1.Controls.Add(this.Btn_Ok);
            this.panelControl1.Controls.Add(this.Gc_Option);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 31);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(260, 126);
            this.panelControl1.TabIndex = 0;
            // 
            // OperatorPanel
            // 
            this.OperatorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OperatorPanel.Controls.Add(this.Btn_ParenOpen);
            this.OperatorPanel.Controls.Add(this.Btn_ParenClose);
            this.OperatorPanel.Controls.Add(this.Btn_And);
            this.OperatorPanel.Controls.Add(this.Btn_Not);
            this.OperatorPanel.Controls.Add(this.Btn_Or);
            this.OperatorPanel.Location = new System.Drawing.Point(135, 5);
            this.OperatorPanel.Name = "OperatorPanel";
            this.OperatorPanel.Size = new System.Drawing.Size(120, 64);
            this.OperatorPanel.TabIndex = 2;
            //
            // Btn_ParenOpen
            //
            this.Btn_ParenOpen.Location = new System.Drawing.Point(5, 34);
            this.Btn_ParenOpen.Name = "Btn_ParenOpen";
            this.Btn_ParenOpen.Size = new System.Drawing.Size(31, 23);
            this.Btn_ParenOpen.TabIndex = 6;
            this.Btn_ParenOpen.TabStop = false;
            this.Btn_ParenOpen.Text = "(";
            // 
            // Btn_ParenClose
            // 
            this.Btn_ParenClose.Location = new System.Drawing.Point(42, 34);
            this.Btn_ParenClose.Name = "Btn_ParenClose";
            this.Btn_ParenClose.Size = new System.Drawing.Size(31, 23);
            this.Btn_ParenClose.TabIndex = 7;
            this.Btn_ParenClose.TabStop = false;
            this.Btn_ParenClose.Text = ")";
            // 
            // Btn_And
            // 
            this.Btn_And.Location = new System.Drawing.Point(42, 5);
            this.Btn_And.Name = "Btn_And";
            this.Btn_And.Size = new System.Drawing.Size(31, 23);
            this.Btn_And.TabIndex = 4;
            this.Btn_And.TabStop = false;
            this.Btn_And.Text = "*";
            // 
            // Btn_Not
            // 
            this.Btn_Not.Location = new System.Drawing.Point(79, 5);
            this.Btn_Not.Name = "Btn_Not";
            this.Btn_Not.Size = new System.Drawing.Size(31, 23);
            this.Btn_Not.TabIndex = 5;
            this.Btn_Not.TabStop = false;
            this.Btn_Not.Text = "-";
            // 
            // Btn_Or
            // 
            this.Btn_Or.Location = new System.Drawing.Point(5, 5);
            this.Btn_Or.Name = "Btn_Or";
            this.Btn_Or.Size = new System.Drawing.Size(31, 23);
            this.Btn_Or.TabIndex = 3;
            this.Btn_Or.TabStop = false;
            this.Btn_Or.Text = "+";
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Ok.Location = new System.Drawing.Point(135, 75);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(120, 46);
            this.Btn_Ok.TabIndex = 2;
            this.Btn_Ok.TabStop = false;
            this.Btn_Ok.Text = "Ok";
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // Gc_Option
            // 
            this.Gc_Option.Cursor = System.Windows.Forms.Cursors.Default;
            this.Gc_Option.Location = new System.Drawing.Point(5, 5);
            this.Gc_Option.MainView = this.Gv_Option;
            this.Gc_Option.Name = "Gc_Option";
            this.Gc_Option.Size = new System.Drawing.Size(124, 116);
            this.Gc_Option.TabIndex = 0;
            this.Gc_Option.TabStop = false;
            this.Gc_Option.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv_Option});
            // 
            // Gv_Option
            // 
            this.Gv_Option.GridControl = this.Gc_Option;
            this.Gv_Option.Name = "Gv_Option";
            this.Gv_Option.OptionsFind.ShowClearButton = false;
            this.Gv_Option.OptionsFind.ShowCloseButton = false;
            this.Gv_Option.OptionsFind.ShowFindButton = false;
            this.Gv_Option.OptionsView.ShowGroupPanel = false;
            this.Gv_Option.OptionsView.ShowIndicator = false;
            this.Gv_Option.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.Gv_Option_CustomDrawCell);
            this.Gv_Option.ShownEditor += new System.EventHandler(this.Gv_Option_ShownEditor);
            // 
            // FrmOptionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 157);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.InputPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOptionEditor";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = " Option editor";
            ((System.ComponentModel.ISupportInitialize)(this.InputPanel)).EndInit();
            this.InputPanel.ResumeLayout(false);
            this.InputPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OperatorPanel)).EndInit();
            this.OperatorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Gc_Option)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_Option)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl InputPanel;
        private DevExpress.XtraEditors.LabelControl lb_error;
        private DevExpress.XtraEditors.SimpleButton Btn_Ok;
        private DevExpress.XtraEditors.TextEdit Tx_Option;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl OperatorPanel;
        private DevExpress.XtraEditors.SimpleButton Btn_ParenOpen;
        private DevExpress.XtraEditors.SimpleButton Btn_ParenClose;
        private DevExpress.XtraEditors.SimpleButton Btn_And;
        private DevExpress.XtraEditors.SimpleButton Btn_Not;
        private DevExpress.XtraEditors.SimpleButton Btn_Or;
        private DevExpress.XtraGrid.GridControl Gc_Option;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv_Option;
    }
}
