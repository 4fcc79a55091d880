// Written from its caller because no file of the tree holds it: PnlGraphicMainTab hosts it for text
// figures (Do, IsChanged, FontEdit, HeightEdit, ColorEdit, GetFontStyle), beside its sibling
// PnlGraphicFigureEditor, which it follows.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// The graphic tab's editor for text figures: font family, height, colour and the bold,
    /// italic, underline and strike-out styles.
    /// </summary>
    public class PnlGraphicTextEditor : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shows a text figure's font family, height, colour and four style toggles, and reports
        /// whether the user has changed them since loading. Do must run first: it finds the
        /// enclosing PnlPropertyMainTab, keeps a copy of the GraphicInfo in _cacheInfo and then
        /// fills the editors. IsChanged compares each editor against that copy, as text for font
        /// and height, by value for the colour and as a flag set for the styles. Every editor
        /// change is forwarded to the parent's IsChanged. Until Do has found a parent, edits are
        /// not forwarded and IsChanged reports false.
        /// </summary>
        GraphicInfo _cacheInfo;
        /// <summary>
        /// Set by Do from the control chain; while it is null, Edit_ValueChanged forwards nothing.
        /// </summary>
        PnlPropertyMainTab _parent;
        private DevExpress.XtraEditors.LabelControl lb_Font;
        private DevExpress.XtraEditors.LabelControl lb_Height;
        private DevExpress.XtraEditors.LabelControl lb_Color;
        private DevExpress.XtraEditors.FontEdit Font_Edit;
        private DevExpress.XtraEditors.TextEdit Height_Edit;
        private DevExpress.XtraEditors.ColorPickEdit Color_Edit;
        private DevExpress.XtraEditors.CheckButton Bold_Check;
        private DevExpress.XtraEditors.CheckButton Italic_Check;
        private DevExpress.XtraEditors.CheckButton Underline_Check;
        private DevExpress.XtraEditors.CheckButton Strikeout_Check;
        private System.ComponentModel.IContainer components = null;

        public PnlGraphicTextEditor()
        {
            InitializeComponent();

            // All seven editors share one handler, attached once here, so reloading with Do adds
            // no duplicate subscriptions, but each value Do assigns raises it.
            FontEdit.EditValueChanged += Edit_ValueChanged;
            HeightEdit.EditValueChanged += Edit_ValueChanged;
            ColorEdit.EditValueChanged += Edit_ValueChanged;
            Bold_Check.CheckedChanged += Edit_ValueChanged;
            Italic_Check.CheckedChanged += Edit_ValueChanged;
            Underline_Check.CheckedChanged += Edit_ValueChanged;
            Strikeout_Check.CheckedChanged += Edit_ValueChanged;
        }

        /// <summary>
        /// Loads the text settings of gi. Without a parent PnlPropertyMainTab nothing is loaded.
        /// </summary>
        public void Do(GraphicInfo gi)
        {
            // The lookup happens at load time because a newly constructed control has no Parent
            // yet.
            _parent = FindParent(this);
            if (_parent == null) return;

            // A copy is kept so IsChanged compares against the values at load time.
            _cacheInfo = new GraphicInfo(gi);

            // _parent and _cacheInfo are already set, so each assignment below fires
            // Edit_ValueChanged and reaches the parent while loading is still under way.
            FontEdit.Text = gi.Font.FontFamily;
            // Height is shown as the text of gi.Size.ToString(), and IsChanged matches the box's
            // text against that same string, so typing "12.0" where the copy gives "12" counts as
            // a change.
            HeightEdit.Text = gi.Size.ToString();
            ColorEdit.Color = gi.Color;
            Bold_Check.Checked = gi.GetFontStyle(FontStyle.Bold);
            Italic_Check.Checked = gi.GetFontStyle(FontStyle.Italic);
            Underline_Check.Checked = gi.GetFontStyle(FontStyle.Underline);
            Strikeout_Check.Checked = gi.GetFontStyle(FontStyle.Strikeout);
        }

        /// <summary>
        /// The style flags of the checked buttons; Regular when none is checked.
        /// </summary>
        public FontStyle GetFontStyle()
        {
            // Flags are OR-ed onto Regular. For example, Bold and Underline checked gives Bold |
            // Underline, and nothing checked leaves Regular.
            FontStyle style = FontStyle.Regular;
            if (Bold_Check.Checked) style |= FontStyle.Bold;
            if (Italic_Check.Checked) style |= FontStyle.Italic;
            if (Underline_Check.Checked) style |= FontStyle.Underline;
            if (Strikeout_Check.Checked) style |= FontStyle.Strikeout;
            return style;
        }

        public bool IsChanged()
        {
            // Before any load there is nothing to compare against, so no change is reported.
            if (_cacheInfo == null) return false;
            if (_cacheInfo.Color != ColorEdit.Color) return true;
            if (_cacheInfo.Size.ToString() != HeightEdit.Text) return true;
            if (_cacheInfo.Font.FontFamily != FontEdit.Text) return true;
            // The whole flag set is compared, so switching a style off and on again counts as
            // unchanged.
            if (_cacheInfo.Font.FontStyle != GetFontStyle()) return true;

            return false;
        }

        private void Edit_ValueChanged(object sender, EventArgs e)
        {
            // Only notifies the parent tab; nothing is stored here.
            if (_parent != null) _parent.IsChanged();
        }

        /// <summary>
        /// Walks up the control chain; returns the first PnlPropertyMainTab found, or null.
        /// </summary>
        private PnlPropertyMainTab FindParent(Control childCtrl)
        {
            // The walk starts at the control itself and climbs Parent until it reaches null.
            for (Control c = childCtrl; c != null; c = c.Parent)
            {
                if (c is PnlPropertyMainTab parent) return parent;
            }
            return null;
        }

        /// <summary>
        /// The setters are empty, so assigning these properties has no effect; they only expose the
        /// designer fields to the host.
        /// </summary>
        public DevExpress.XtraEditors.FontEdit FontEdit { get => Font_Edit; set { } }
        public DevExpress.XtraEditors.TextEdit HeightEdit { get => Height_Edit; set { } }
        public DevExpress.XtraEditors.ColorPickEdit ColorEdit { get => Color_Edit; set { } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb_Font = new DevExpress.XtraEditors.LabelControl();
            this.lb_Height = new DevExpress.XtraEditors.LabelControl();
            this.lb_Color = new DevExpress.XtraEditors.LabelControl();
            this.Font_Edit = new DevExpress.XtraEditors.FontEdit();
            this.Height_Edit = new DevExpress.XtraEditors.TextEdit();
            this.Color_Edit = new DevExpress.XtraEditors.ColorPickEdit();
            this.Bold_Check = new DevExpress.XtraEditors.CheckButton();
            this.Italic_Check = new DevExpress.XtraEditors.CheckButton();
            this.Underline_Check = new DevExpress.XtraEditors.CheckButton();
            this.Strikeout_Check = new DevExpress.XtraEditors.CheckButton();
            this.SuspendLayout();

            this.lb_Font.Text = "Font";
            this.lb_Font.Location = new Point(10, 13);
            this.Font_Edit.Name = "Font_Edit";
            this.Font_Edit.Location = new Point(80, 10);
            this.Font_Edit.Size = new Size(150, 20);

            this.lb_Height.Text = "Height";
            this.lb_Height.Location = new Point(10, 43);
            this.Height_Edit.Name = "Height_Edit";
            this.Height_Edit.Location = new Point(80, 40);
            this.Height_Edit.Size = new Size(150, 20);
            this.Height_Edit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            this.lb_Color.Text = "Color";
            this.lb_Color.Location = new Point(10, 73);
            this.Color_Edit.Name = "Color_Edit";
            this.Color_Edit.Location = new Point(80, 70);
            this.Color_Edit.Size = new Size(150, 20);
            this.Color_Edit.Properties.AutomaticColor = Color.Black;

            this.Bold_Check.Text = "B";
            this.Bold_Check.Location = new Point(80, 100);
            this.Bold_Check.Size = new Size(30, 23);
            this.Italic_Check.Text = "I";
            this.Italic_Check.Location = new Point(114, 100);
            this.Italic_Check.Size = new Size(30, 23);
            this.Underline_Check.Text = "U";
            this.Underline_Check.Location = new Point(148, 100);
            this.Underline_Check.Size = new Size(30, 23);
            this.Strikeout_Check.Text = "S";
            this.Strikeout_Check.Location = new Point(182, 100);
            this.Strikeout_Check.Size = new Size(30, 23);

            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lb_Font);
            this.Controls.Add(this.Font_Edit);
            this.Controls.Add(this.lb_Height);
            this.Controls.Add(this.Height_Edit);
            this.Controls.Add(this.lb_Color);
            this.Controls.Add(this.Color_Edit);
            this.Controls.Add(this.Bold_Check);
            this.Controls.Add(this.Italic_Check);
            this.Controls.Add(this.Underline_Check);
            this.Controls.Add(this.Strikeout_Check);
            this.Name = "PnlGraphicTextEditor";
            this.Size = new Size(240, 135);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
