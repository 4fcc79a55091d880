/*
 * Edits one SzUser record through DevExpress editors arranged by a LayoutControl. A host calls Set
 * to load an existing user, or no user for a new one, together with the user and user-group lists.
 * It can instead call SetMySelf to show one user whose password and contact boxes open only when
 * its Id matches a given login Id. Before saving, SetObjBeforeSave validates the boxes, checks a
 * new Id against the loaded users and writes the values into the same SzUser that User returns.
 * Pressing Enter fires the constructor's save callback, and the password changes only through
 * FrmPwChange.
 */
namespace CADVizorSetting.Module.Sub.User
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LocalizationPackage;
    using Localization;
    using DevExpress.XtraEditors;
    using AccessConfigService;
    using CircuitDesignPresentor.Network;
    using NetDataPkg;
    using NetDataAccess;
    using DevExpress.XtraEditors.Controls;
    using CADVizorSetting.Module.Edit;
    using CircuitDesignPackage;

    /// <summary>
    /// Captions, fonts and editor settings are read from the panel's resource file in
    /// InitializeComponent.
    /// </summary>
    [Localizable(true)]
    public class PnlUser :XtraUserControl
    {
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        /// <summary>
        /// Root group stacks the items at fixed offsets: Id at y=0, Name 24, Password 48 (26 high),
        /// Phone 74, Email 98, Domain 122, UserGroup 146, the admin box 170, and empty space from
        /// 196 down to 604.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Admin check box; SetUserInfo derives it from Role and SetSzUser writes Role back from
        /// it.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ceAdmin;
        private DevExpress.XtraEditors.TextEdit teEmail;
        private DevExpress.XtraEditors.TextEdit tePhone;
        /// <summary>
        /// Password box: the designer masks its characters and disables typing, so its text changes
        /// only in code, mainly when the change dialog returns OK.
        /// </summary>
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
        /// <summary>
        /// Shows validation messages beside editors; ProperInput clears it before each check and
        /// Set clears it on every load.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errProvider;
        /// <summary>
        /// Domain box stays disabled in every path; its text is copied into _u.Domain on save.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit teDomain;
        private DevExpress.XtraLayout.LayoutControlItem lciDomain;
        /// <summary>
        /// Typing is disabled, so only items built by SetCombo can be chosen.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbUserGroup;
        private DevExpress.XtraLayout.LayoutControlItem UserGroup;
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
            // Only designer components are released here; base.Dispose handles the control and its
            // children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 컴포넌트 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlUser));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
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
            this.errProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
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
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.Image")));
            this.layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta")));
            this.layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta")));
            this.layoutControl1.Appearance.DisabledLayoutItem.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.GradientMode")));
            this.layoutControl1.Appearance.DisabledLayoutItem.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.Image")));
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
            this.cbUserGroup.Properties.AccessibleDescription = resources.GetString("cbUserGroup.Properties.AccessibleDescription");
            this.cbUserGroup.Properties.AccessibleName = resources.GetString("cbUserGroup.Properties.AccessibleName");
            this.cbUserGroup.Properties.AutoHeight = ((bool)(resources.GetObject("cbUserGroup.Properties.AutoHeight")));
            this.cbUserGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUserGroup.Properties.Buttons"))))});
            this.cbUserGroup.Properties.NullValuePrompt = resources.GetString("cbUserGroup.Properties.NullValuePrompt");
            this.cbUserGroup.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbUserGroup.Properties.NullValuePromptShowForEmptyValue")));
            this.cbUserGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbUserGroup.StyleController = this.layoutControl1;
            // 
            // teDomain
            // 
            resources.ApplyResources(this.teDomain, "teDomain");
            this.teDomain.Name = "teDomain";
            this.teDomain.Properties.AccessibleDescription = resources.GetString("teDomain.Properties.AccessibleDescription");
            this.teDomain.Properties.AccessibleName = resources.GetString("teDomain.Properties.AccessibleName");
            this.teDomain.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.teDomain.Properties.AutoHeight = ((bool)(resources.GetObject("teDomain.Properties.AutoHeight")));
            this.teDomain.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teDomain.Properties.Mask.AutoComplete")));
            this.teDomain.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teDomain.Properties.Mask.BeepOnError")));
            this.teDomain.Properties.Mask.EditMask = resources.GetString("teDomain.Properties.Mask.EditMask");
            this.teDomain.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teDomain.Properties.Mask.IgnoreMaskBlank")));
            this.teDomain.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teDomain.Properties.Mask.MaskType")));
            this.teDomain.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teDomain.Properties.Mask.PlaceHolder")));
            this.teDomain.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teDomain.Properties.Mask.SaveLiteral")));
            this.teDomain.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teDomain.Properties.Mask.ShowPlaceHolders")));
            this.teDomain.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teDomain.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teDomain.Properties.NullValuePrompt = resources.GetString("teDomain.Properties.NullValuePrompt");
            this.teDomain.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teDomain.Properties.NullValuePromptShowForEmptyValue")));
            this.teDomain.StyleController = this.layoutControl1;
            // 
            // ceAdmin
            // 
            resources.ApplyResources(this.ceAdmin, "ceAdmin");
            this.ceAdmin.Name = "ceAdmin";
            this.ceAdmin.Properties.AccessibleDescription = resources.GetString("ceAdmin.Properties.AccessibleDescription");
            this.ceAdmin.Properties.AccessibleName = resources.GetString("ceAdmin.Properties.AccessibleName");
            this.ceAdmin.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ceAdmin.Properties.Appearance.Font")));
            this.ceAdmin.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("ceAdmin.Properties.Appearance.FontSizeDelta")));
            this.ceAdmin.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ceAdmin.Properties.Appearance.FontStyleDelta")));
            this.ceAdmin.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ceAdmin.Properties.Appearance.GradientMode")));
            this.ceAdmin.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ceAdmin.Properties.Appearance.Image")));
            this.ceAdmin.Properties.Appearance.Options.UseFont = true;
            this.ceAdmin.Properties.AutoHeight = ((bool)(resources.GetObject("ceAdmin.Properties.AutoHeight")));
            this.ceAdmin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.ceAdmin.Properties.Caption = resources.GetString("ceAdmin.Properties.Caption");
            this.ceAdmin.Properties.DisplayValueChecked = resources.GetString("ceAdmin.Properties.DisplayValueChecked");
            this.ceAdmin.Properties.DisplayValueGrayed = resources.GetString("ceAdmin.Properties.DisplayValueGrayed");
            this.ceAdmin.Properties.DisplayValueUnchecked = resources.GetString("ceAdmin.Properties.DisplayValueUnchecked");
            this.ceAdmin.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("ceAdmin.Properties.GlyphAlignment")));
            this.ceAdmin.StyleController = this.layoutControl1;
            // 
            // teEmail
            // 
            resources.ApplyResources(this.teEmail, "teEmail");
            this.teEmail.Name = "teEmail";
            this.teEmail.Properties.AccessibleDescription = resources.GetString("teEmail.Properties.AccessibleDescription");
            this.teEmail.Properties.AccessibleName = resources.GetString("teEmail.Properties.AccessibleName");
            this.teEmail.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.teEmail.Properties.AutoHeight = ((bool)(resources.GetObject("teEmail.Properties.AutoHeight")));
            this.teEmail.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teEmail.Properties.Mask.AutoComplete")));
            this.teEmail.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teEmail.Properties.Mask.BeepOnError")));
            this.teEmail.Properties.Mask.EditMask = resources.GetString("teEmail.Properties.Mask.EditMask");
            this.teEmail.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teEmail.Properties.Mask.IgnoreMaskBlank")));
            this.teEmail.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teEmail.Properties.Mask.MaskType")));
            this.teEmail.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teEmail.Properties.Mask.PlaceHolder")));
            this.teEmail.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teEmail.Properties.Mask.SaveLiteral")));
            this.teEmail.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teEmail.Properties.Mask.ShowPlaceHolders")));
            this.teEmail.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teEmail.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teEmail.Properties.NullValuePrompt = resources.GetString("teEmail.Properties.NullValuePrompt");
            this.teEmail.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teEmail.Properties.NullValuePromptShowForEmptyValue")));
            this.teEmail.StyleController = this.layoutControl1;
            // 
            // tePhone
            // 
            resources.ApplyResources(this.tePhone, "tePhone");
            this.tePhone.Name = "tePhone";
            this.tePhone.Properties.AccessibleDescription = resources.GetString("tePhone.Properties.AccessibleDescription");
            this.tePhone.Properties.AccessibleName = resources.GetString("tePhone.Properties.AccessibleName");
            this.tePhone.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.tePhone.Properties.AutoHeight = ((bool)(resources.GetObject("tePhone.Properties.AutoHeight")));
            this.tePhone.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tePhone.Properties.Mask.AutoComplete")));
            this.tePhone.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tePhone.Properties.Mask.BeepOnError")));
            this.tePhone.Properties.Mask.EditMask = resources.GetString("tePhone.Properties.Mask.EditMask");
            this.tePhone.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tePhone.Properties.Mask.IgnoreMaskBlank")));
            this.tePhone.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tePhone.Properties.Mask.MaskType")));
            this.tePhone.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tePhone.Properties.Mask.PlaceHolder")));
            this.tePhone.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tePhone.Properties.Mask.SaveLiteral")));
            this.tePhone.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tePhone.Properties.Mask.ShowPlaceHolders")));
            this.tePhone.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tePhone.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tePhone.Properties.NullValuePrompt = resources.GetString("tePhone.Properties.NullValuePrompt");
            this.tePhone.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("tePhone.Properties.NullValuePromptShowForEmptyValue")));
            this.tePhone.StyleController = this.layoutControl1;
            // 
            // bePw
            // 
            resources.ApplyResources(this.bePw, "bePw");
            this.bePw.Name = "bePw";
            this.bePw.Properties.AccessibleDescription = resources.GetString("bePw.Properties.AccessibleDescription");
            this.bePw.Properties.AccessibleName = resources.GetString("bePw.Properties.AccessibleName");
            this.bePw.Properties.AutoHeight = ((bool)(resources.GetObject("bePw.Properties.AutoHeight")));
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            this.bePw.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("bePw.Properties.Buttons"))), resources.GetString("bePw.Properties.Buttons1"), ((int)(resources.GetObject("bePw.Properties.Buttons2"))), ((bool)(resources.GetObject("bePw.Properties.Buttons3"))), ((bool)(resources.GetObject("bePw.Properties.Buttons4"))), ((bool)(resources.GetObject("bePw.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("bePw.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("bePw.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("bePw.Properties.Buttons8"), resources.GetObject("bePw.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("bePw.Properties.Buttons10"))), ((bool)(resources.GetObject("bePw.Properties.Buttons11"))))});
            this.bePw.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("bePw.Properties.Mask.AutoComplete")));
            this.bePw.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("bePw.Properties.Mask.BeepOnError")));
            this.bePw.Properties.Mask.EditMask = resources.GetString("bePw.Properties.Mask.EditMask");
            this.bePw.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("bePw.Properties.Mask.IgnoreMaskBlank")));
            this.bePw.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("bePw.Properties.Mask.MaskType")));
            this.bePw.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("bePw.Properties.Mask.PlaceHolder")));
            this.bePw.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("bePw.Properties.Mask.SaveLiteral")));
            this.bePw.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("bePw.Properties.Mask.ShowPlaceHolders")));
            this.bePw.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("bePw.Properties.Mask.UseMaskAsDisplayFormat")));
            this.bePw.Properties.NullValuePrompt = resources.GetString("bePw.Properties.NullValuePrompt");
            this.bePw.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("bePw.Properties.NullValuePromptShowForEmptyValue")));
            this.bePw.Properties.PasswordChar = '●';
            this.bePw.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.bePw.StyleController = this.layoutControl1;
            this.bePw.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.bePw_ButtonClick);
            // 
            // teName
            // 
            resources.ApplyResources(this.teName, "teName");
            this.teName.Name = "teName";
            this.teName.Properties.AccessibleDescription = resources.GetString("teName.Properties.AccessibleDescription");
            this.teName.Properties.AccessibleName = resources.GetString("teName.Properties.AccessibleName");
            this.teName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.teName.Properties.AutoHeight = ((bool)(resources.GetObject("teName.Properties.AutoHeight")));
            this.teName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teName.Properties.Mask.AutoComplete")));
            this.teName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teName.Properties.Mask.BeepOnError")));
            this.teName.Properties.Mask.EditMask = resources.GetString("teName.Properties.Mask.EditMask");
            this.teName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teName.Properties.Mask.IgnoreMaskBlank")));
            this.teName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teName.Properties.Mask.MaskType")));
            this.teName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teName.Properties.Mask.PlaceHolder")));
            this.teName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teName.Properties.Mask.SaveLiteral")));
            this.teName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teName.Properties.Mask.ShowPlaceHolders")));
            this.teName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teName.Properties.NullValuePrompt = resources.GetString("teName.Properties.NullValuePrompt");
            this.teName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teName.Properties.NullValuePromptShowForEmptyValue")));
            this.teName.StyleController = this.layoutControl1;
            // 
            // teId
            // 
            resources.ApplyResources(this.teId, "teId");
            this.teId.Name = "teId";
            this.teId.Properties.AccessibleDescription = resources.GetString("teId.Properties.AccessibleDescription");
            this.teId.Properties.AccessibleName = resources.GetString("teId.Properties.AccessibleName");
            this.teId.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.teId.Properties.AutoHeight = ((bool)(resources.GetObject("teId.Properties.AutoHeight")));
            this.teId.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teId.Properties.Mask.AutoComplete")));
            this.teId.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teId.Properties.Mask.BeepOnError")));
            this.teId.Properties.Mask.EditMask = resources.GetString("teId.Properties.Mask.EditMask");
            this.teId.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teId.Properties.Mask.IgnoreMaskBlank")));
            this.teId.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teId.Properties.Mask.MaskType")));
            this.teId.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teId.Properties.Mask.PlaceHolder")));
            this.teId.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teId.Properties.Mask.SaveLiteral")));
            this.teId.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teId.Properties.Mask.ShowPlaceHolders")));
            this.teId.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teId.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teId.Properties.NullValuePrompt = resources.GetString("teId.Properties.NullValuePrompt");
            this.teId.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teId.Properties.NullValuePromptShowForEmptyValue")));
            this.teId.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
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
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(330, 624);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciId
            // 
            this.lciId.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciId.AppearanceItemCaption.Font")));
            this.lciId.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lciId.AppearanceItemCaption.FontSizeDelta")));
            this.lciId.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lciId.AppearanceItemCaption.FontStyleDelta")));
            this.lciId.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lciId.AppearanceItemCaption.GradientMode")));
            this.lciId.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lciId.AppearanceItemCaption.Image")));
            this.lciId.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciId, "lciId");
            this.lciId.Control = this.teId;
            this.lciId.Location = new System.Drawing.Point(0, 0);
            this.lciId.Name = "lciId";
            this.lciId.Size = new System.Drawing.Size(310, 24);
            this.lciId.TextSize = new System.Drawing.Size(60, 16);
            // 
            // lciName
            // 
            this.lciName.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciName.AppearanceItemCaption.Font")));
            this.lciName.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lciName.AppearanceItemCaption.FontSizeDelta")));
            this.lciName.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lciName.AppearanceItemCaption.FontStyleDelta")));
            this.lciName.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lciName.AppearanceItemCaption.GradientMode")));
            this.lciName.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lciName.AppearanceItemCaption.Image")));
            this.lciName.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciName, "lciName");
            this.lciName.Control = this.teName;
            this.lciName.Location = new System.Drawing.Point(0, 24);
            this.lciName.Name = "lciName";
            this.lciName.Size = new System.Drawing.Size(310, 24);
            this.lciName.TextSize = new System.Drawing.Size(60, 16);
            // 
            // lciPassword
            // 
            this.lciPassword.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciPassword.AppearanceItemCaption.Font")));
            this.lciPassword.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lciPassword.AppearanceItemCaption.FontSizeDelta")));
            this.lciPassword.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lciPassword.AppearanceItemCaption.FontStyleDelta")));
            this.lciPassword.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lciPassword.AppearanceItemCaption.GradientMode")));
            this.lciPassword.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lciPassword.AppearanceItemCaption.Image")));
            this.lciPassword.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciPassword, "lciPassword");
            this.lciPassword.Control = this.bePw;
            this.lciPassword.Location = new System.Drawing.Point(0, 48);
            this.lciPassword.Name = "lciPassword";
            this.lciPassword.Size = new System.Drawing.Size(310, 26);
            this.lciPassword.TextSize = new System.Drawing.Size(60, 16);
            // 
            // lciPhone
            // 
            this.lciPhone.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciPhone.AppearanceItemCaption.Font")));
            this.lciPhone.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lciPhone.AppearanceItemCaption.FontSizeDelta")));
            this.lciPhone.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lciPhone.AppearanceItemCaption.FontStyleDelta")));
            this.lciPhone.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lciPhone.AppearanceItemCaption.GradientMode")));
            this.lciPhone.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lciPhone.AppearanceItemCaption.Image")));
            this.lciPhone.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciPhone, "lciPhone");
            this.lciPhone.Control = this.tePhone;
            this.lciPhone.Location = new System.Drawing.Point(0, 74);
            this.lciPhone.Name = "lciPhone";
            this.lciPhone.Size = new System.Drawing.Size(310, 24);
            this.lciPhone.TextSize = new System.Drawing.Size(60, 16);
            // 
            // lciEmail
            // 
            this.lciEmail.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciEmail.AppearanceItemCaption.Font")));
            this.lciEmail.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lciEmail.AppearanceItemCaption.FontSizeDelta")));
            this.lciEmail.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lciEmail.AppearanceItemCaption.FontStyleDelta")));
            this.lciEmail.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lciEmail.AppearanceItemCaption.GradientMode")));
            this.lciEmail.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lciEmail.AppearanceItemCaption.Image")));
            this.lciEmail.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciEmail, "lciEmail");
            this.lciEmail.Control = this.teEmail;
            this.lciEmail.Location = new System.Drawing.Point(0, 98);
            this.lciEmail.Name = "lciEmail";
            this.lciEmail.Size = new System.Drawing.Size(310, 24);
            this.lciEmail.TextSize = new System.Drawing.Size(60, 16);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Control = this.ceAdmin;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 170);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(310, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 196);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(310, 408);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciDomain
            // 
            this.lciDomain.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lciDomain.AppearanceItemCaption.Font")));
            this.lciDomain.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lciDomain.AppearanceItemCaption.FontSizeDelta")));
            this.lciDomain.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lciDomain.AppearanceItemCaption.FontStyleDelta")));
            this.lciDomain.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lciDomain.AppearanceItemCaption.GradientMode")));
            this.lciDomain.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("lciDomain.AppearanceItemCaption.Image")));
            this.lciDomain.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.lciDomain, "lciDomain");
            this.lciDomain.Control = this.teDomain;
            this.lciDomain.Location = new System.Drawing.Point(0, 122);
            this.lciDomain.Name = "lciDomain";
            this.lciDomain.Size = new System.Drawing.Size(310, 24);
            this.lciDomain.TextSize = new System.Drawing.Size(60, 16);
            // 
            // UserGroup
            // 
            this.UserGroup.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("UserGroup.AppearanceItemCaption.Font")));
            this.UserGroup.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("UserGroup.AppearanceItemCaption.FontSizeDelta")));
            this.UserGroup.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("UserGroup.AppearanceItemCaption.FontStyleDelta")));
            this.UserGroup.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("UserGroup.AppearanceItemCaption.GradientMode")));
            this.UserGroup.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("UserGroup.AppearanceItemCaption.Image")));
            this.UserGroup.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(this.UserGroup, "UserGroup");
            this.UserGroup.Control = this.cbUserGroup;
            this.UserGroup.Location = new System.Drawing.Point(0, 146);
            this.UserGroup.Name = "UserGroup";
            this.UserGroup.Size = new System.Drawing.Size(310, 24);
            this.UserGroup.TextSize = new System.Drawing.Size(60, 16);
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // PnlUser
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PnlUser.Appearance.BackColor")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("PnlUser.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("PnlUser.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("PnlUser.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("PnlUser.Appearance.Image")));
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

        /// <summary>
        /// The panel invokes it with a null sender and null args, so handlers must not rely on
        /// either.
        /// </summary>
        public delegate void SaveEvt(object sender, EventArgs e);
        SaveEvt SaveEvent;
        /// <summary>
        /// The localizer must be set here because SetObjBeforeSave and ProperInput read captions
        /// from it.
        /// </summary>
        public PnlUser(SaveEvt se, bool IsAdmin)
        {
            InitializeComponent();
            this.SaveEvent = se;
            _loc = LocalizerUtil.GetMenuLocalizer();
            EnabledUI(IsAdmin);
        }
        /// <summary>
        /// True only after Set without a user; it turns on the Id checks and the RegisteredDate
        /// stamp.
        /// </summary>
        public bool New { get; set; }
        /// <summary>
        /// Set by the dialog's OK and reset by Set; while false, SetSzUser leaves _u.Password
        /// untouched, so the shown stored value is never re-encrypted.
        /// </summary>
        bool ChangePw = false;
        /// <summary>
        /// Returns the object SetSzUser edits in place, not a copy.
        /// </summary>
        public SzUser User { get { return _u; } }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The key is still passed to base processing after the callback runs.
            if (keyData == Keys.Return)
            {
                if (this.SaveEvent != null)
                    this.SaveEvent(null, null);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Snapshot taken before editing; only HasUpdatedValue reads it, and New short-circuits
        /// that read when no user was loaded.
        /// </summary>
        SzUser _oldU = null;
        SzUser _u = null;
        List<SzUser> _eus;
        List<SzUserGroup> _eugs;
        MenuLocalizer _loc;
        public void Set(List<SzUser> eus, List<SzUserGroup> eugs, SzUser u = null)
        {
            // Cleared so a password chosen for the previous user is not encrypted into this one.
            ChangePw = false;
            if (u != null)
            {
                New = false;
                // The copy must be taken because _u itself is the object edited in place.
                _oldU = u.Copy();
                _u = u;
            }
            else
            {
                New = true;
                _u = new SzUser();
            }

            errProvider.ClearErrors();
            _eus = eus;
            _eugs = eugs;
            SetUserInfo();
            SetCombo();
        }
        /// <summary>
        /// Unlike Set, this leaves New, ChangePw, the lists and the combo items alone. For example,
        /// user Id "u01" with luId "u01" opens the three boxes; a null user or a different Id keeps
        /// them disabled.
        /// </summary>
        public void SetMySelf(SzUser u, string luId)
        {
            _u = u;
            this.bePw.Enabled = false;
            this.tePhone.Enabled = false;
            this.teEmail.Enabled = false;

            if (_u != null)
            {
                if (_u.Id == luId)
                {
                    this.bePw.Enabled = true;
                    this.tePhone.Enabled = true;
                    this.teEmail.Enabled = true;
                }
            }
            SetUserInfoMySelf();
        }

        /// <summary>
        /// Non-admins get every editor disabled; the domain box is disabled for everyone.
        /// </summary>
        private void EnabledUI(bool IsAdmin)
        {
            this.teId.Enabled = IsAdmin;
            this.teName.Enabled = IsAdmin;
            this.bePw.Enabled = IsAdmin;
            this.tePhone.Enabled = IsAdmin;
            this.teEmail.Enabled = IsAdmin;
            this.teDomain.Enabled = false;
            this.cbUserGroup.Enabled = IsAdmin;
            this.ceAdmin.Enabled = IsAdmin;
        }

        /// <summary>
        /// False means either a failed check, shown beside the field, or an exception, shown in a
        /// box titled with the ERR_NOT_SAVE_USER caption; true means _u now holds the panel's
        /// values.
        /// </summary>
        public bool SetObjBeforeSave()
        {
            try
            {
                if (!EditUser()) return false;
            }
            catch (Exception ex)
            {
                string t = _loc.GetCaption(MenuStrings.ERR_NOT_SAVE_USER);
                XtraMessageBox.Show(ex.Message, t, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Rebuilds the list with an empty item first, then the user's current code, then the other
        /// codes. For current "B" and groups A, B, C the items are "", "B", "A", "C".
        /// </summary>
        private void SetCombo()
        {
            this.cbUserGroup.Properties.Items.Clear();
            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = this.cbUserGroup.Properties.Items;
            items.BeginUpdate();

            // The empty item lets a user be saved without a group.
            items.Add(string.Empty);
            if (string.IsNullOrEmpty(_u.UserGroupCd) == false)
            {
                items.Add(_u.UserGroupCd);
            }
            foreach (SzUserGroup eusg in _eugs)
            {
                if (_u.UserGroupCd == eusg.Code) continue;
                items.Add(eusg.Code);
            }

            items.EndUpdate();
            this.cbUserGroup.Text = _u.UserGroupCd;
        }

        //전체 화면의 유저 정보 set
        private void SetUserInfo()
        {
            // Here the domain always comes from AccessConfiguration.Domain, not from the user
            // record.
            this.teDomain.Enabled = false;
            this.teDomain.Text = AccessConfiguration.Domain;

            // An empty Id marks new-user mode; the Id box is enabled even if the constructor
            // disabled it.
            if (string.IsNullOrEmpty(_u.Id))
            {
                this.teId.Enabled = true;
                this.teId.Text = string.Empty;
                this.bePw.Text = string.Empty;
                this.teName.Text = string.Empty;
                this.tePhone.Text = string.Empty;
                this.teEmail.Text = string.Empty;
                this.cbUserGroup.Text = string.Empty;

                this.ceAdmin.Checked = false;
                this.teId.Focus();
                SetNullValuePrompt(true);
            }
            else
            {
                // The Id of an existing user cannot be edited, matching ProperInput ignoring Id
                // errors when New is false.
                this.teId.Enabled = false;
                this.teId.Text = _u.Id;
                // Shows the stored Password as is; it is only rewritten when ChangePw is set.
                this.bePw.Text = _u.Password;
                this.teName.Text = _u.Name;
                this.tePhone.Text = _u.Phone;
                this.teEmail.Text = _u.Email;
                this.cbUserGroup.Text = _u.UserGroupCd;

                // The box is checked when Role is AuthUserCol.Admin or AuthUserCol.SuperAdmin.
                // SetSzUser writes an empty Role when it is unchecked.
                if (!string.IsNullOrEmpty(_u.Role) && (_u.Role == CircuitDesignPackage.Data.AuthUserCol.Admin || _u.Role == CircuitDesignPackage.Data.AuthUserCol.SuperAdmin))
                    this.ceAdmin.Checked = true;
                else
                    this.ceAdmin.Checked = false;
                this.teName.Focus();
                SetNullValuePrompt(false);
            }
        }

        //현재 자신의 화면에 로그인 유저 정보 set
        private void SetUserInfoMySelf()
        {
            // Id is always locked, and the domain comes from the user's Domain rather than the
            // configuration.
            this.teId.Enabled = false;
            // The admin box follows the user's role, and is cleared when there is no user.
            this.ceAdmin.Checked = _u != null && (_u.Role == CircuitDesignPackage.Data.AuthUserCol.Admin || _u.Role == CircuitDesignPackage.Data.AuthUserCol.SuperAdmin);

            if (_u == null)
            {
                this.teDomain.Text = string.Empty;
                this.teId.Text = string.Empty;
                this.bePw.Text = string.Empty;
                this.teName.Text = string.Empty;
                this.tePhone.Text = string.Empty;
                this.teEmail.Text = string.Empty;
                this.cbUserGroup.Text = string.Empty;
            }
            else
            {
                this.teDomain.Text = _u.Domain;
                this.teId.Text = _u.Id;
                this.bePw.Text = _u.Password;
                this.teName.Text = _u.Name;
                this.tePhone.Text = _u.Phone;
                this.teEmail.Text = _u.Email;
                this.cbUserGroup.Text = _u.UserGroupCd;
            }
        }

        /// <summary>
        /// Domain and user-group prompts are not touched.
        /// </summary>
        private void SetNullValuePrompt(bool Show)
        {
            this.teId.Properties.NullValuePromptShowForEmptyValue = Show;
            this.bePw.Properties.NullValuePromptShowForEmptyValue = Show;
            this.teName.Properties.NullValuePromptShowForEmptyValue = Show;
            this.tePhone.Properties.NullValuePromptShowForEmptyValue = Show;
            this.teEmail.Properties.NullValuePromptShowForEmptyValue = Show;
        }
        /// <summary>
        /// Validation runs before SetSzUser so a failed check leaves _u unchanged.
        /// </summary>
        private bool EditUser()
        {
            if (_u == null) return false;
            if (!ProperInput()) return false;
            SetSzUser();
            return true;
        }
        private bool ProperInput()
        {
            // Errors come back keyed "Id", "PassWord" and "Name"; only the first in that order is
            // shown.
            Dictionary<string, string> er = BoolQueries.CheckInputToRegister(this.teId.Text, this.bePw.Text, this.teName.Text);

            this.errProvider.ClearErrors();
            if (er.ContainsKey("Id") && New)
            {
                this.errProvider.SetError(this.teId, er["Id"]);
                return false;
            }
            else if (er.ContainsKey("PassWord"))
            {
                this.errProvider.SetError(this.bePw, er["PassWord"]);
                return false;
            }
            else if (er.ContainsKey("Name"))
            {
                this.errProvider.SetError(this.teName, er["Name"]);
                return false;
            }
            else
            {
                string msg = string.Empty;
                if (New)
                {
                    // Exact, case-sensitive Id match against the users passed to Set.
                    if (_eus.Exists(eu => eu.Id == this.teId.Text))
                    {
                        msg = _loc.GetCaption(MenuStrings.ERR_EXIST_ID);
                        this.errProvider.SetError(this.teId, msg);
                        return false;
                    }
                }

                return true;
            }
        }
        /// <summary>
        /// RegisteredDate is local time formatted as yyyy-MM-dd HH:mm:ss, set for new users only.
        /// </summary>
        private void SetSzUser()
        {
            if (this.New)
                _u.RegisteredDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (this.ChangePw)
                _u.Password = NetObjUtil.EncryptPassword(this.bePw.Text);

            _u.Id = this.teId.Text;
            _u.Name = this.teName.Text;
            _u.Phone = this.tePhone.Text;
            _u.Email = this.teEmail.Text;
            _u.Domain = this.teDomain.Text;
            _u.UserGroupCd = this.cbUserGroup.Text;
            // Checked keeps SuperAdmin and turns any other role into Admin; unchecked writes an
            // empty Role, dropping SuperAdmin too.
            _u.Role = this.ceAdmin.Checked ? (_u.Role == CircuitDesignPackage.Data.AuthUserCol.SuperAdmin ? _u.Role : CircuitDesignPackage.Data.AuthUserCol.Admin) : string.Empty;
        }

        /// <summary>
        /// Depends on SzUser.Equals comparing _u with the copy taken in Set; new users always count
        /// as changed.
        /// </summary>
        private bool HasUpdatedValue()
        {
            if (New) return true;
            if (_oldU.Equals(_u)) return false;
            return true;
        }

        /// <summary>
        /// Sums Left/Top from bePw up to the top-level control, then converts from that control's
        /// client area to screen. For example, bePw at (75,50) in a layout at (0,0) in this panel
        /// at (10,30) gives (85,80) before PointToScreen.
        /// </summary>
        Point GetLocation()
        {
            Point pt = new Point();
            Control c = this.bePw;
            for (; c.Parent != null; c = c.Parent)
            {
                pt.Offset(c.Left, c.Top);
            }
            pt = c.PointToScreen(pt);
            return pt;
        }

        /// <summary>
        /// The dialog opens at the password box's top-left; on OK the plain new password goes into
        /// the box and SetSzUser encrypts it later, while Cancel changes nothing.
        /// </summary>
        private void bePw_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FrmPwChange frm = new FrmPwChange(_u);

            frm.Location = GetLocation();

            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ChangePw = true;
                bePw.Text = frm.NewPassword;
            }
        }

    }
}
