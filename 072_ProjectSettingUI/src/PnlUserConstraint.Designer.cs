using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

namespace ProjectSettingUI
{
    public partial class PnlUserConstraint : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlUserConstraint));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ceAllowAllUser = new DevExpress.XtraEditors.CheckEdit();
            this.ceSelectAll = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceAllowAllUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSelectAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gc, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gc
            // 
            resources.ApplyResources(this.gc, "gc");
            this.gc.EmbeddedNavigator.AccessibleDescription = resources.GetString("gc.EmbeddedNavigator.AccessibleDescription");
            this.gc.EmbeddedNavigator.AccessibleName = resources.GetString("gc.EmbeddedNavigator.AccessibleName");
            this.gc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gc.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gc.EmbeddedNavigator.Anchor")));
            this.gc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gc.EmbeddedNavigator.BackgroundImage")));
            this.gc.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gc.EmbeddedNavigator.BackgroundImageLayout")));
            this.gc.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gc.EmbeddedNavigator.ImeMode")));
            this.gc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gc.EmbeddedNavigator.MaximumSize")));
            this.gc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gc.EmbeddedNavigator.TextLocation")));
            this.gc.EmbeddedNavigator.ToolTip = resources.GetString("gc.EmbeddedNavigator.ToolTip");
            this.gc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gc.EmbeddedNavigator.ToolTipIconType")));
            this.gc.EmbeddedNavigator.ToolTipTitle = resources.GetString("gc.EmbeddedNavigator.ToolTipTitle");
            this.gc.MainView = this.gv;
            this.gc.Name = "gc";
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});
            // 
            // gv
            // 
            resources.ApplyResources(this.gv, "gv");
            this.gv.GridControl = this.gc;
            this.gv.Name = "gv";
            this.gv.OptionsView.ShowGroupPanel = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ceAllowAllUser, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.ceSelectAll, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ceAllowAllUser
            // 
            resources.ApplyResources(this.ceAllowAllUser, "ceAllowAllUser");
            this.ceAllowAllUser.Name = "ceAllowAllUser";
            this.ceAllowAllUser.Properties.AccessibleDescription = resources.GetString("ceAllowAllUser.Properties.AccessibleDescription");
            this.ceAllowAllUser.Properties.AccessibleName = resources.GetString("ceAllowAllUser.Properties.AccessibleName");
            this.ceAllowAllUser.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ceAllowAllUser.Properties.Appearance.Font")));
            this.ceAllowAllUser.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("ceAllowAllUser.Properties.Appearance.FontSizeDelta")));
            this.ceAllowAllUser.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ceAllowAllUser.Properties.Appearance.FontStyleDelta")));
            this.ceAllowAllUser.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ceAllowAllUser.Properties.Appearance.GradientMode")));
            this.ceAllowAllUser.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ceAllowAllUser.Properties.Appearance.Image")));
            this.ceAllowAllUser.Properties.Appearance.Options.UseFont = true;
            this.ceAllowAllUser.Properties.AutoHeight = ((bool)(resources.GetObject("ceAllowAllUser.Properties.AutoHeight")));
            this.ceAllowAllUser.Properties.Caption = resources.GetString("ceAllowAllUser.Properties.Caption");
            this.ceAllowAllUser.Properties.DisplayValueChecked = resources.GetString("ceAllowAllUser.Properties.DisplayValueChecked");
            this.ceAllowAllUser.Properties.DisplayValueGrayed = resources.GetString("ceAllowAllUser.Properties.DisplayValueGrayed");
            this.ceAllowAllUser.Properties.DisplayValueUnchecked = resources.GetString("ceAllowAllUser.Properties.DisplayValueUnchecked");
            // 
            // ceSelectAll
            // 
            resources.ApplyResources(this.ceSelectAll, "ceSelectAll");
            this.ceSelectAll.Name = "ceSelectAll";
            this.ceSelectAll.Properties.AccessibleDescription = resources.GetString("ceSelectAll.Properties.AccessibleDescription");
            this.ceSelectAll.Properties.AccessibleName = resources.GetString("ceSelectAll.Properties.AccessibleName");
            this.ceSelectAll.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ceSelectAll.Properties.Appearance.Font")));
            this.ceSelectAll.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("ceSelectAll.Properties.Appearance.FontSizeDelta")));
            this.ceSelectAll.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ceSelectAll.Properties.Appearance.FontStyleDelta")));
            this.ceSelectAll.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ceSelectAll.Properties.Appearance.GradientMode")));
            this.ceSelectAll.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ceSelectAll.Properties.Appearance.Image")));
            this.ceSelectAll.Properties.Appearance.Options.UseFont = true;
            this.ceSelectAll.Properties.AutoHeight = ((bool)(resources.GetObject("ceSelectAll.Properties.AutoHeight")));
            this.ceSelectAll.Properties.Caption = resources.GetString("ceSelectAll.Properties.Caption");
            this.ceSelectAll.Properties.DisplayValueChecked = resources.GetString("ceSelectAll.Properties.DisplayValueChecked");
            this.ceSelectAll.Properties.DisplayValueGrayed = resources.GetString("ceSelectAll.Properties.DisplayValueGrayed");
            this.ceSelectAll.Properties.DisplayValueUnchecked = resources.GetString("ceSelectAll.Properties.DisplayValueUnchecked");
            // 
            // PnlUserConstraint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlUserConstraint";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceAllowAllUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSelectAll.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit ceSelectAll;
        private DevExpress.XtraEditors.CheckEdit ceAllowAllUser;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        public DevExpress.XtraGrid.GridControl gc;
        public DevExpress.XtraGrid.Views.Grid.GridView gv;

    }
}
