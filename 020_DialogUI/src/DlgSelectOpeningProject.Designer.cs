using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Windows.Forms;
using Localization;
using LocalizationPackage;

namespace DialogUI
{
    /// <summary>
    /// 選擇要開啟的專案
    /// </summary>
    public partial class DlgSelectOpeningProject : XtraForm
    {
        #region constructor/ destructor
        /// <summary>
        /// 選擇要開啟的專案
        /// </summary>
        public DlgSelectOpeningProject()
        {
            InitializeComponent();

            MenuLocalizer msgMLR = LocalizerUtil.GetMenuLocalizer();
            this.btnOk.Text = msgMLR.GetCaption(MenuStrings.BtnOK);
            this.btnCancel.Text = msgMLR.GetCaption(MenuStrings.BtnCancel);

            this.gvProject.ShowFindPanel();
            this.SelectedRowHandle = -1;
            gvProject.MouseDown += GvProject_MouseDown;
        }
        #endregion

        #region protected methods
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape) this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region private methods
        private bool _doubleClicked = false;
        private void GvProject_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (e.Clicks > 1)
            {
                GridHitInfo hit = gvProject.CalcHitInfo(e.X, e.Y);
                if (!hit.InRow) return;
                _doubleClicked = true;
                this.SelectedRowHandle = hit.RowHandle;
                btnOk.PerformClick();
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            if(!_doubleClicked) this.SelectedRowHandle = gvProject.FocusedRowHandle;
            _doubleClicked = false;
            this.CheckUserCanOpenProject();
        }
        public delegate bool DeleCanOpenProject(string projectId, string user);
        public DeleCanOpenProject CanOpenProjectCallback;
        private void CheckUserCanOpenProject()
        {
            string projectId = this.SelectedProjectId;
            if (string.IsNullOrEmpty(projectId))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
            {
                if (this.CanOpenProjectCallback != null)
                {
                    bool canOpen = this.CanOpenProjectCallback(projectId, this.User);
                    if (!canOpen)
                    {
                        MenuLocalizer msgMLR = LocalizerUtil.GetMenuLocalizer();
                        string captionNotCreator = msgMLR.GetCaption(MenuStrings.Msg_AccessRightIsReadOnly);
                        string captionOpenAsReadOnly = msgMLR.GetCaption(MenuStrings.OpenAsReadOnly);
                        string message = captionNotCreator + "\r\n" + captionOpenAsReadOnly;
                        string captionConfirm = msgMLR.GetCaption(MenuStrings.Btn_Confirm);
                        if (DevExpress.XtraEditors.XtraMessageBox.Show(message, captionConfirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                            == DialogResult.Cancel)
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.None;
                            this.ReadOnly = false;
                        }
                        else
                        {
                            this.ReadOnly = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region public properties
        public int SelectedRowHandle
        {
            get;
            private set;
        }
        public string SelectedProjectId
        {
            get
            {
                int handle = this.SelectedRowHandle;
                GridView gv = this.gvProject;
                string projectId = gv.GetRowCellValue(handle, "ID") as string;
                if (string.IsNullOrEmpty(projectId)) return "";
                else return projectId;
            }
        }
        public bool ReadOnly
        {
            get;
            private set;
        }
        public string User
        {
            get;
            set;
        }
        #endregion

        #region Dispose
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSelectOpeningProject));
            this.gcProject = new DevExpress.XtraGrid.GridControl();
            this.gvProject = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gcProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProject)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcProject
            // 
            resources.ApplyResources(this.gcProject, "gcProject");
            // 
            // gcProject.EmbeddedNavigator
            // 
            this.gcProject.EmbeddedNavigator.AccessibleDescription = resources.GetString("gcProject.EmbeddedNavigator.AccessibleDescription");
            this.gcProject.EmbeddedNavigator.AccessibleName = resources.GetString("gcProject.EmbeddedNavigator.AccessibleName");
            this.gcProject.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gcProject.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gcProject.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcProject.EmbeddedNavigator.Anchor")));
            this.gcProject.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcProject.EmbeddedNavigator.BackgroundImage")));
            this.gcProject.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gcProject.EmbeddedNavigator.BackgroundImageLayout")));
            this.gcProject.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcProject.EmbeddedNavigator.ImeMode")));
            this.gcProject.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gcProject.EmbeddedNavigator.MaximumSize")));
            this.gcProject.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gcProject.EmbeddedNavigator.TextLocation")));
            this.gcProject.EmbeddedNavigator.ToolTip = resources.GetString("gcProject.EmbeddedNavigator.ToolTip");
            this.gcProject.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gcProject.EmbeddedNavigator.ToolTipIconType")));
            this.gcProject.EmbeddedNavigator.ToolTipTitle = resources.GetString("gcProject.EmbeddedNavigator.ToolTipTitle");
            this.gcProject.MainView = this.gvProject;
            this.gcProject.Name = "gcProject";
            this.gcProject.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvProject});
            // 
            // gvProject
            // 
            resources.ApplyResources(this.gvProject, "gvProject");
            this.gvProject.GridControl = this.gcProject;
            this.gvProject.Name = "gvProject";
            this.gvProject.OptionsView.ShowGroupPanel = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnOk.Appearance.Font")));
            this.btnOk.Appearance.Options.UseFont = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gcProject, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Appearance.Font")));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // DlgSelectOpeningProject
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "DlgSelectOpeningProject";
            ((System.ComponentModel.ISupportInitialize)(this.gcProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProject)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public GridControl gcProject;
        public GridView gvProject;
        private SimpleButton btnOk;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private SimpleButton btnCancel;
    }
}
