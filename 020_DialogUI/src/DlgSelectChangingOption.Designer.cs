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

namespace DialogUI
{
    /// <summary>
    /// 選擇要修改的選項
    /// </summary>
    public partial class DlgSelectChangingOption : XtraForm
    {
        #region constructor/ destructor
        /// <summary>
        /// 選擇要修改的選項
        /// </summary>
        public DlgSelectChangingOption()
        {
            InitializeComponent();
        }
        #endregion

        #region private methods
        private void ceSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            if (checkEdit == null) return;
            bool chk = checkEdit.Checked;
            if (OnSelectAll != null)
            {
                OnSelectAll(chk);
            }
        }
        #endregion

        #region public events
        public delegate void SelectAllHandler(bool chk);
        public event SelectAllHandler OnSelectAll;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSelectChangingOption));
            this.gcOption = new DevExpress.XtraGrid.GridControl();
            this.gvOption = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.ceSelectAll = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSelectAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcOption
            // 
            resources.ApplyResources(this.gcOption, "gcOption");
            // 
            // gcOption.EmbeddedNavigator
            // 
            this.gcOption.EmbeddedNavigator.AccessibleDescription = resources.GetString("gcOption.EmbeddedNavigator.AccessibleDescription");
            this.gcOption.EmbeddedNavigator.AccessibleName = resources.GetString("gcOption.EmbeddedNavigator.AccessibleName");
            this.gcOption.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gcOption.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gcOption.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcOption.EmbeddedNavigator.Anchor")));
            this.gcOption.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcOption.EmbeddedNavigator.BackgroundImage")));
            this.gcOption.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gcOption.EmbeddedNavigator.BackgroundImageLayout")));
            this.gcOption.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcOption.EmbeddedNavigator.ImeMode")));
            this.gcOption.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gcOption.EmbeddedNavigator.MaximumSize")));
            this.gcOption.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gcOption.EmbeddedNavigator.TextLocation")));
            this.gcOption.EmbeddedNavigator.ToolTip = resources.GetString("gcOption.EmbeddedNavigator.ToolTip");
            this.gcOption.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gcOption.EmbeddedNavigator.ToolTipIconType")));
            this.gcOption.EmbeddedNavigator.ToolTipTitle = resources.GetString("gcOption.EmbeddedNavigator.ToolTipTitle");
            this.gcOption.MainView = this.gvOption;
            this.gcOption.Name = "gcOption";
            this.gcOption.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOption});
            // 
            // gvOption
            // 
            resources.ApplyResources(this.gvOption, "gvOption");
            this.gvOption.GridControl = this.gcOption;
            this.gvOption.Name = "gvOption";
            this.gvOption.OptionsView.ShowGroupPanel = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // ceSelectAll
            // 
            resources.ApplyResources(this.ceSelectAll, "ceSelectAll");
            this.ceSelectAll.Name = "ceSelectAll";
            this.ceSelectAll.Properties.Caption = resources.GetString("ceSelectAll.Properties.Caption");
            this.ceSelectAll.Properties.DisplayValueChecked = resources.GetString("ceSelectAll.Properties.DisplayValueChecked");
            this.ceSelectAll.Properties.DisplayValueGrayed = resources.GetString("ceSelectAll.Properties.DisplayValueGrayed");
            this.ceSelectAll.Properties.DisplayValueUnchecked = resources.GetString("ceSelectAll.Properties.DisplayValueUnchecked");
            this.ceSelectAll.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ceSelectAll.Properties.GlyphVerticalAlignment")));
            this.ceSelectAll.CheckedChanged += new System.EventHandler(this.ceSelectAll_CheckedChanged);
            // 
            // DlgSelectChangingOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ceSelectAll);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gcOption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DlgSelectChangingOption";
            ((System.ComponentModel.ISupportInitialize)(this.gcOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSelectAll.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public GridControl gcOption;
        public GridView gvOption;
        private SimpleButton btnOk;
        private CheckEdit ceSelectAll;
    }
}
