namespace PelmeBex.Module.Sub.User {
    partial class PnlUser {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlUser));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cbUserGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teDomain = new DevExpress.XtraEditors.TextEdit();
            this.ceAdmin = new DevExpress.XtraEditors.CheckEdit();
            this.teEmail = new DevExpress.XtraEditors.TextEdit();
            this.tePhone = new DevExpress.XtraEditors.TextEdit();
            this.bePw = new DevExpress.XtraEditors.ButtonEdit();
            this.teName = new DevExpress.XtraEditors.TextEdit();
            this.teId = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciId = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPhone = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciDomain = new DevExpress.XtraLayout.LayoutControlItem();
            this.UserGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.errProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUserGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAdmin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bePw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Controls.Add(this.cbUserGroup);
            this.layoutControl1.Controls.Add(this.teDomain);
            this.layoutControl1.Controls.Add(this.ceAdmin);
            this.layoutControl1.Controls.Add(this.teEmail);
            this.layoutControl1.Controls.Add(this.tePhone);
            this.layoutControl1.Controls.Add(this.bePw);
            this.layoutControl1.Controls.Add(this.teName);
            this.layoutControl1.Controls.Add(this.teId);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(692, 247, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // cbUserGroup
            // 
            resources.ApplyResources(this.cbUserGroup, "cbUserGroup");
            this.cbUserGroup.Name = "cbUserGroup";
            this.cbUserGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUserGroup.Properties.Buttons")))),
            });
            this.cbUserGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbUserGroup.StyleController = this.layoutControl1;
            // 
            // teDomain
            // 
            resources.ApplyResources(this.teDomain, "teDomain");
            this.teDomain.Name = "teDomain";
            this.teDomain.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.teDomain.StyleController = this.layoutControl1;
            // 
            // ceAdmin
            // 
            resources.ApplyResources(this.ceAdmin, "ceAdmin");
            this.ceAdmin.Name = "ceAdmin";
            this.ceAdmin.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ceAdmin.Properties.Appearance.Font")));
            this.ceAdmin.Properties.Appearance.Options.UseFont = true;
            this.ceAdmin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.ceAdmin.Properties.Caption = resources.GetString("ceAdmin.Properties.Caption");
            this.ceAdmin.Properties.DisplayValueChecked = resources.GetString("ceAdmin.Properties.DisplayValueChecked");
            this.ceAdmin.Properties.DisplayValueGrayed = resources.GetString("ceAdmin.Properties.DisplayValueGrayed");
            this.ceAdmin.Properties.DisplayValueUnchecked = resources.GetString("ceAdmin.Properties.DisplayValueUnchecked");
            this.ceAdmin.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("ceAdmin.Properties.GlyphAlignment")));
            this.ceAdmin.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ceAdmin.Properties.GlyphVerticalAlignment")));
            this.ceAdmin.StyleController = this.layoutControl1;
            // 
            // teEmail
            // 
            resources.ApplyResources(this.teEmail, "teEmail");
            this.teEmail.Name = "teEmail";
            this.teEmail.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.teEmail.Properties.NullValuePrompt = resources.GetString("teEmail.Properties.NullValuePrompt");
            this.teEmail.StyleController = this.layoutControl1;
            // 
            // tePhone
            // 
            resources.ApplyResources(this.tePhone, "tePhone");
            this.tePhone.Name = "tePhone";
            this.tePhone.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.tePhone.Properties.NullValuePrompt = resources.GetString("tePhone.Properties.NullValuePrompt");
            this.tePhone.StyleController = this.layoutControl1;
            // 
            // bePw
            // 
            resources.ApplyResources(this.bePw, "bePw");
            this.bePw.Name = "bePw";
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            this.bePw.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("bePw.Properties.Buttons"))), resources.GetString("bePw.Properties.Buttons1"), ((int)(resources.GetObject("bePw.Properties.Buttons2"))), ((bool)(resources.GetObject("bePw.Properties.Buttons3"))), ((bool)(resources.GetObject("bePw.Properties.Buttons4"))), ((bool)(resources.GetObject("bePw.Properties.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("bePw.Properties.Buttons6"), resources.GetObject("bePw.Properties.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("bePw.Properties.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("bePw.Properties.Buttons9")))),
            });
            this.bePw.Properties.NullValuePrompt = resources.GetString("bePw.Properties.NullValuePrompt");
            this.bePw.Properties.PasswordChar = '●';
            this.bePw.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.bePw.StyleController = this.layoutControl1;
            this.bePw.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.bePw_ButtonClick);
            // 
            // teName
            // 
            resources.ApplyResources(this.teName, "teName");
            this.teName.Name = "teName";
            this.teName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.teName.Properties.NullValuePrompt = resources.GetString("teName.Properties.NullValuePrompt");
            this.teName.StyleController = this.layoutControl1;
            // 
            // teId
            // 
            resources.ApplyResources(this.teId, "teId");
            this.teId.Name = "teId";
            this.teId.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.teId.Properties.Mask.EditMask = resources.GetString("teId.Properties.Mask.EditMask");
            this.teId.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teId.Properties.Mask.MaskType")));
            this.teId.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teId.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teId.Properties.NullValuePrompt = resources.GetString("teId.Properties.NullValuePrompt");
            this.teId.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciId,
            this.lciName,
            this.lciPassword,
            this.lciPhone,
            this.lciEmail,
            this.layoutControlItem6,
            this.emptySpaceItem1,
            this.lciDomain,
            this.UserGroup});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(330, 624);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciId
            // 
            this.lciId.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciId.AppearanceItemCaption.Font")));
            this.lciId.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciId, "lciId");
            this.lciId.Control = this.teId;
            this.lciId.Location = new System.Drawing.Point(0, 0);
            this.lciId.Name = "lciId";
            this.lciId.Size = new System.Drawing.Size(310, 24);
            this.lciId.TextSize = new System.Drawing.Size(56, 17);
            // 
            // lciName
            // 
            this.lciName.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciName.AppearanceItemCaption.Font")));
            this.lciName.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciName, "lciName");
            this.lciName.Control = this.teName;
            this.lciName.Location = new System.Drawing.Point(0, 24);
            this.lciName.Name = "lciName";
            this.lciName.Size = new System.Drawing.Size(310, 24);
            this.lciName.TextSize = new System.Drawing.Size(56, 17);
            // 
            // lciPassword
            // 
            this.lciPassword.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciPassword.AppearanceItemCaption.Font")));
            this.lciPassword.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciPassword, "lciPassword");
            this.lciPassword.Control = this.bePw;
            this.lciPassword.Location = new System.Drawing.Point(0, 48);
            this.lciPassword.Name = "lciPassword";
            this.lciPassword.Size = new System.Drawing.Size(310, 26);
            this.lciPassword.TextSize = new System.Drawing.Size(56, 17);
            // 
            // lciPhone
            // 
            this.lciPhone.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciPhone.AppearanceItemCaption.Font")));
            this.lciPhone.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciPhone, "lciPhone");
            this.lciPhone.Control = this.tePhone;
            this.lciPhone.Location = new System.Drawing.Point(0, 74);
            this.lciPhone.Name = "lciPhone";
            this.lciPhone.Size = new System.Drawing.Size(310, 24);
            this.lciPhone.TextSize = new System.Drawing.Size(56, 17);
            // 
            // lciEmail
            // 
            this.lciEmail.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciEmail.AppearanceItemCaption.Font")));
            this.lciEmail.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciEmail, "lciEmail");
            this.lciEmail.Control = this.teEmail;
            this.lciEmail.Location = new System.Drawing.Point(0, 98);
            this.lciEmail.Name = "lciEmail";
            this.lciEmail.Size = new System.Drawing.Size(310, 24);
            this.lciEmail.TextSize = new System.Drawing.Size(56, 17);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Control = this.ceAdmin;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 170);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(310, 27);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 197);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(310, 407);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciDomain
            // 
            this.lciDomain.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciDomain.AppearanceItemCaption.Font")));
            this.lciDomain.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciDomain, "lciDomain");
            this.lciDomain.Control = this.teDomain;
            this.lciDomain.Location = new System.Drawing.Point(0, 122);
            this.lciDomain.Name = "lciDomain";
            this.lciDomain.Size = new System.Drawing.Size(310, 24);
            this.lciDomain.TextSize = new System.Drawing.Size(56, 17);
            // 
            // UserGroup
            // 
            this.UserGroup.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("UserGroup.AppearanceItemCaption.Font")));
            this.UserGroup.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.UserGroup, "UserGroup");
            this.UserGroup.Control = this.cbUserGroup;
            this.UserGroup.Location = new System.Drawing.Point(0, 146);
            this.UserGroup.Name = "UserGroup";
            this.UserGroup.Size = new System.Drawing.Size(310, 24);
            this.UserGroup.TextSize = new System.Drawing.Size(56, 17);
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // PnlUser
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "PnlUser";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbUserGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAdmin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bePw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.CheckEdit ceAdmin;
        private DevExpress.XtraEditors.TextEdit teEmail;
        private DevExpress.XtraEditors.TextEdit tePhone;
        private DevExpress.XtraEditors.ButtonEdit bePw;
        private DevExpress.XtraEditors.TextEdit teName;
        private DevExpress.XtraEditors.TextEdit teId;
        private DevExpress.XtraLayout.LayoutControlItem lciId;
        private DevExpress.XtraLayout.LayoutControlItem lciName;
        private DevExpress.XtraLayout.LayoutControlItem lciPassword;
        private DevExpress.XtraLayout.LayoutControlItem lciPhone;
        private DevExpress.XtraLayout.LayoutControlItem lciEmail;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errProvider;
        private DevExpress.XtraEditors.TextEdit teDomain;
        private DevExpress.XtraLayout.LayoutControlItem lciDomain;
        private DevExpress.XtraEditors.ComboBoxEdit cbUserGroup;
        private DevExpress.XtraLayout.LayoutControlItem UserGroup;
    }
}
