using System.Collections.Generic;
using System.Text;
using Localization;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Property.Panel
{
    partial class PnlTextGraphic 
    {
         #region Component Designer generated code

        private DevExpress.XtraEditors.ColorPickEdit Color_Edit;
        private DevExpress.XtraEditors.LabelControl lb_Font;
        private DevExpress.XtraEditors.LabelControl lb_Height;
        private DevExpress.XtraEditors.LabelControl lb_Color;
        private LabelControl lb_FontStyle;
        private FontEdit Font_Edit;
        private CheckButton Chb_Bold;
        private CheckButton Chb_Italic;
        private CheckButton Chb_underline;
        private CheckButton Chb_strike;
        TextEdit Height_Edit;
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlTextGraphic));
            Color_Edit = new DevExpress.XtraEditors.ColorPickEdit();
            lb_Font = new DevExpress.XtraEditors.LabelControl();
            lb_Height = new DevExpress.XtraEditors.LabelControl();
            lb_Color = new DevExpress.XtraEditors.LabelControl();
            this.lb_FontStyle = new DevExpress.XtraEditors.LabelControl();
            this.Font_Edit = new DevExpress.XtraEditors.FontEdit();
            this.Chb_Bold = new DevExpress.XtraEditors.CheckButton();
            this.Chb_Italic = new DevExpress.XtraEditors.CheckButton();
            this.Chb_underline = new DevExpress.XtraEditors.CheckButton();
            this.Chb_strike = new DevExpress.XtraEditors.CheckButton();
            this.Height_Edit = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.Color_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Font_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Height_Edit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Color_Edit
            // 
            resources.ApplyResources(this.Color_Edit, "Color_Edit");
            this.Color_Edit.Name = "Color_Edit";
            this.Color_Edit.Properties.AccessibleDescription = resources.GetString("Color_Edit.Properties.AccessibleDescription");
            this.Color_Edit.Properties.AccessibleName = resources.GetString("Color_Edit.Properties.AccessibleName");
            this.Color_Edit.Properties.AutoHeight = ((bool)(resources.GetObject("Color_Edit.Properties.AutoHeight")));
            this.Color_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Color_Edit.Properties.Buttons"))))});
            this.Color_Edit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("Color_Edit.Properties.Mask.AutoComplete")));
            this.Color_Edit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("Color_Edit.Properties.Mask.BeepOnError")));
            this.Color_Edit.Properties.Mask.EditMask = resources.GetString("Color_Edit.Properties.Mask.EditMask");
            this.Color_Edit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("Color_Edit.Properties.Mask.IgnoreMaskBlank")));
            this.Color_Edit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("Color_Edit.Properties.Mask.MaskType")));
            this.Color_Edit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("Color_Edit.Properties.Mask.PlaceHolder")));
            this.Color_Edit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("Color_Edit.Properties.Mask.SaveLiteral")));
            this.Color_Edit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("Color_Edit.Properties.Mask.ShowPlaceHolders")));
            this.Color_Edit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("Color_Edit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.Color_Edit.Properties.NullValuePrompt = resources.GetString("Color_Edit.Properties.NullValuePrompt");
            this.Color_Edit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("Color_Edit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lb_Font
            // 
            resources.ApplyResources(this.lb_Font, "lb_Font");
            this.lb_Font.Name = "lb_Font";
            // 
            // lb_Height
            // 
            resources.ApplyResources(this.lb_Height, "lb_Height");
            this.lb_Height.Name = "lb_Height";
            // 
            // lb_Color
            // 
            resources.ApplyResources(this.lb_Color, "lb_Color");
            this.lb_Color.Name = "lb_Color";
            // 
            // lb_FontStyle
            // 
            resources.ApplyResources(this.lb_FontStyle, "lb_FontStyle");
            this.lb_FontStyle.Name = "lb_FontStyle";
            // 
            // Font_Edit
            // 
            resources.ApplyResources(this.Font_Edit, "Font_Edit");
            this.Font_Edit.Name = "Font_Edit";
            this.Font_Edit.Properties.AccessibleDescription = resources.GetString("Font_Edit.Properties.AccessibleDescription");
            this.Font_Edit.Properties.AccessibleName = resources.GetString("Font_Edit.Properties.AccessibleName");
            this.Font_Edit.Properties.AutoHeight = ((bool)(resources.GetObject("Font_Edit.Properties.AutoHeight")));
            this.Font_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Font_Edit.Properties.Buttons"))))});
            this.Font_Edit.Properties.NullValuePrompt = resources.GetString("Font_Edit.Properties.NullValuePrompt");
            this.Font_Edit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("Font_Edit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // Chb_Bold
            // 
            resources.ApplyResources(this.Chb_Bold, "Chb_Bold");
            this.Chb_Bold.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.Chb_Bold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chb_Bold.Image = ((System.Drawing.Image)(resources.GetObject("Chb_Bold.Image")));
            this.Chb_Bold.Name = "Chb_Bold";
            // 
            // Chb_Italic
            // 
            resources.ApplyResources(this.Chb_Italic, "Chb_Italic");
            this.Chb_Italic.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.Chb_Italic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chb_Italic.Image = ((System.Drawing.Image)(resources.GetObject("Chb_Italic.Image")));
            this.Chb_Italic.Name = "Chb_Italic";
            // 
            // Chb_underline
            // 
            resources.ApplyResources(this.Chb_underline, "Chb_underline");
            this.Chb_underline.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Chb_underline.Appearance.Font")));
            this.Chb_underline.Appearance.FontSizeDelta = ((int)(resources.GetObject("Chb_underline.Appearance.FontSizeDelta")));
            this.Chb_underline.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Chb_underline.Appearance.FontStyleDelta")));
            this.Chb_underline.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Chb_underline.Appearance.GradientMode")));
            this.Chb_underline.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("Chb_underline.Appearance.Image")));
            this.Chb_underline.Appearance.Options.UseFont = true;
            this.Chb_underline.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.Chb_underline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chb_underline.Image = ((System.Drawing.Image)(resources.GetObject("Chb_underline.Image")));
            this.Chb_underline.Name = "Chb_underline";
            // 
            // Chb_strike
            // 
            resources.ApplyResources(this.Chb_strike, "Chb_strike");
            this.Chb_strike.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Chb_strike.Appearance.Font")));
            this.Chb_strike.Appearance.FontSizeDelta = ((int)(resources.GetObject("Chb_strike.Appearance.FontSizeDelta")));
            this.Chb_strike.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Chb_strike.Appearance.FontStyleDelta")));
            this.Chb_strike.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Chb_strike.Appearance.GradientMode")));
            this.Chb_strike.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("Chb_strike.Appearance.Image")));
            this.Chb_strike.Appearance.Options.UseFont = true;
            this.Chb_strike.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.Chb_strike.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chb_strike.Image = ((System.Drawing.Image)(resources.GetObject("Chb_strike.Image")));
            this.Chb_strike.Name = "Chb_strike";
            // 
            // Height_Edit
            // 
            resources.ApplyResources(this.Height_Edit, "Height_Edit");
            this.Height_Edit.Name = "Height_Edit";
            this.Height_Edit.Properties.AccessibleDescription = resources.GetString("Height_Edit.Properties.AccessibleDescription");
            this.Height_Edit.Properties.AccessibleName = resources.GetString("Height_Edit.Properties.AccessibleName");
            this.Height_Edit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.Height_Edit.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("Height_Edit.Properties.Appearance.FontSizeDelta")));
            this.Height_Edit.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Height_Edit.Properties.Appearance.FontStyleDelta")));
            this.Height_Edit.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Height_Edit.Properties.Appearance.GradientMode")));
            this.Height_Edit.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("Height_Edit.Properties.Appearance.Image")));
            this.Height_Edit.Properties.Appearance.Options.UseTextOptions = true;
            this.Height_Edit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Height_Edit.Properties.AutoHeight = ((bool)(resources.GetObject("Height_Edit.Properties.AutoHeight")));
            this.Height_Edit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("Height_Edit.Properties.Mask.AutoComplete")));
            this.Height_Edit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("Height_Edit.Properties.Mask.BeepOnError")));
            this.Height_Edit.Properties.Mask.EditMask = resources.GetString("Height_Edit.Properties.Mask.EditMask");
            this.Height_Edit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("Height_Edit.Properties.Mask.IgnoreMaskBlank")));
            this.Height_Edit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("Height_Edit.Properties.Mask.MaskType")));
            this.Height_Edit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("Height_Edit.Properties.Mask.PlaceHolder")));
            this.Height_Edit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("Height_Edit.Properties.Mask.SaveLiteral")));
            this.Height_Edit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("Height_Edit.Properties.Mask.ShowPlaceHolders")));
            this.Height_Edit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("Height_Edit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.Height_Edit.Properties.NullValuePrompt = resources.GetString("Height_Edit.Properties.NullValuePrompt");
            this.Height_Edit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("Height_Edit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // PnlTextGraphic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Height_Edit);
            this.Controls.Add(this.Chb_strike);
            this.Controls.Add(this.Chb_underline);
            this.Controls.Add(this.Chb_Italic);
            this.Controls.Add(this.Chb_Bold);
            this.Controls.Add(this.Font_Edit);
            this.Controls.Add(this.lb_FontStyle);
            this.Controls.Add(this.Color_Edit);
            this.Controls.Add(this.lb_Font);
            this.Controls.Add(this.lb_Height);
            this.Controls.Add(this.lb_Color);
            this.Name = "PnlTextGraphic";
            ((System.ComponentModel.ISupportInitialize)(this.Color_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Font_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Height_Edit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
