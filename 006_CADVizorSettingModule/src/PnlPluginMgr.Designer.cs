namespace CADVizorSetting.Module
{
    partial class PnlPluginMgr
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPluginMgr));
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.DomainName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Dll = new DevExpress.XtraEditors.GroupControl();
            this.imageListCheck = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dll)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.DomainName});
            this.treeList1.Name = "treeList1";
            // 
            // DomainName
            // 
            resources.ApplyResources(this.DomainName, "DomainName");
            this.DomainName.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("DomainName.AppearanceHeader.Font")));
            this.DomainName.AppearanceHeader.FontSizeDelta = ((int)(resources.GetObject("DomainName.AppearanceHeader.FontSizeDelta")));
            this.DomainName.AppearanceHeader.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("DomainName.AppearanceHeader.FontStyleDelta")));
            this.DomainName.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("DomainName.AppearanceHeader.GradientMode")));
            this.DomainName.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("DomainName.AppearanceHeader.Image")));
            this.DomainName.AppearanceHeader.Options.UseFont = true;
            this.DomainName.FieldName = "Name";
            this.DomainName.Name = "DomainName";
            this.DomainName.OptionsColumn.AllowEdit = false;
            this.DomainName.OptionsColumn.ReadOnly = true;
            // 
            // Dll
            // 
            resources.ApplyResources(this.Dll, "Dll");
            this.Dll.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("Dll.AppearanceCaption.Font")));
            this.Dll.AppearanceCaption.FontSizeDelta = ((int)(resources.GetObject("Dll.AppearanceCaption.FontSizeDelta")));
            this.Dll.AppearanceCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Dll.AppearanceCaption.FontStyleDelta")));
            this.Dll.AppearanceCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Dll.AppearanceCaption.GradientMode")));
            this.Dll.AppearanceCaption.Image = ((System.Drawing.Image)(resources.GetObject("Dll.AppearanceCaption.Image")));
            this.Dll.AppearanceCaption.Options.UseFont = true;
            this.Dll.Name = "Dll";
            // 
            // imageListCheck
            // 
            this.imageListCheck.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCheck.ImageStream")));
            this.imageListCheck.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListCheck.Images.SetKeyName(0, "Check-icon.png");
            this.imageListCheck.Images.SetKeyName(1, "lock.png");
            this.imageListCheck.Images.SetKeyName(2, "unlock.png");
            this.imageListCheck.Images.SetKeyName(3, "uncheckbox.png");
            this.imageListCheck.Images.SetKeyName(4, "checkbox.png");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.treeList1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Dll, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PnlPluginMgr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlPluginMgr";
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dll)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl Dll;

        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DomainName;
        private System.Windows.Forms.ImageList imageListCheck;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

    }
}
