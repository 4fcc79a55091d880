/*
 * Edits a figure's line color, thickness, dash style and arrow size in a DevExpress user control.
 * Do walks up the Parent chain to the enclosing PnlPropertyMainTab, stores a baseline GraphicInfo
 * built from the one it receives, fills the editors, and shows the arrow size editor only when a
 * compound figure in that tab holds a fill polyline. Each subscribed editor event notifies the tab
 * through its IsChanged, and this control's IsChanged compares the editors with the baseline. Do
 * must have found the tab before any editor event fires, because the handlers and
 * CheckFillPolyLineFigure dereference _parent.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPresentor.Gui.Graphic;
using ZenbeNex;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    [Localizable(true)]
    public class PnlGraphicFigureEditor : DevExpress.XtraEditors.XtraUserControl
    {
        LineStyleComboBox _dashStyleCombo;
        /// <summary>
        /// Baseline built in Do from the incoming GraphicInfo; IsChanged compares the editors
        /// against it.
        /// </summary>
        GraphicInfo _cacheInfo;
        /// <summary>
        /// Nearest PnlPropertyMainTab ancestor, found in Do; null until then.
        /// </summary>
        PnlPropertyMainTab _parent;
        private DevExpress.XtraEditors.ColorPickEdit Color_Edit;
        private DevExpress.XtraEditors.LabelControl lb_LineStyle;
        private DevExpress.XtraEditors.LabelControl lb_Thickness;
        private DevExpress.XtraEditors.LabelControl lb_Color;
        private DevExpress.XtraEditors.TextEdit Thickness_Edit;
        private DevExpress.XtraEditors.ColorPickEdit FillColor_Edit;
        private DevExpress.XtraEditors.LabelControl lb_FillColor;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit Arrow_Size_Edit;
        private DevExpress.XtraEditors.ColorPickEdit Arrow_Color_Edit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl label_Arrow_Size;
        private DevExpress.XtraEditors.LabelControl label_Arrow_Color;
        private System.ComponentModel.IContainer components = null;

        public PnlGraphicFigureEditor()
        {
            InitializeComponent();

            // The dash style combo is built in code rather than by the designer, placed 30 pixels
            // below the thickness editor (thickness at (x, 40) gives (x, 70)), and added to
            // Controls at the end of the constructor.
            _dashStyleCombo = new LineStyleComboBox(new System.Drawing.Point(ThicknessEdit.Location.X, ThicknessEdit.Location.Y + 30));

            ColorEdit.EditValueChanged += ColorEdit_EditValueChanged;
            ThicknessEdit.EditValueChanged += ThicknessEdit_EditValueChanged;
            DashStyleCombo.SelectedValueChanged += LineStyleEdit_SelectedValueChanged;

            ArrowSizeEdit.EditValueChanged += ArrowSizeEdit_EditValueChanged;

            Controls.Add(DashStyleCombo);
        }


        public void Do(GraphicInfo gi)
        {
            _parent = FindParent(this);
            // Outside a PnlPropertyMainTab nothing is loaded, so _cacheInfo keeps its previous
            // value, which is null on the first call.
            if (_parent == null) return;

            _cacheInfo = new GraphicInfo(gi);

            FillLabel.Visible = false;
            FillColorEdit.Visible = false;

            // Runs after _parent is set, because the figure scan reads the tab's figures.
            ArrowOptionVisible();

            ColorEdit.Color = gi.Color;
            // Sizes are shown as their ToString text, and IsChanged compares the same text, so a
            // loaded size of 2 shows "2" and counts as unchanged until the text differs.
            ThicknessEdit.Text = gi.Size.ToString();
            DashStyleCombo.SelectedItem = gi.Dashstyle;
            ArrowSizeEdit.Text = gi.ArrowSize.ToString();
            DashStyleCombo.TabIndex = 3;
        }

        /// <summary>
        /// Toggles only the arrow size editor and its label; the arrow color controls are left as
        /// they are.
        /// </summary>
        private void ArrowOptionVisible()
        {
            if (!CheckFillPolyLineFigure())
            {
                Arrow_Size_Edit.Visible = false;
                label_Arrow_Size.Visible = false;
            }
            else
            {
                Arrow_Size_Edit.Visible = true;
                label_Arrow_Size.Visible = true;
            }
        }

        /// <summary>
        /// Examines only the entries listed directly in each CompoundFigure's Figures; top-level
        /// figures that are not compound are skipped.
        /// </summary>
        public bool CheckFillPolyLineFigure()
        {
            // The result is true as soon as any compound figure contains a fill polyline;
            // otherwise it is false. An empty dictionary gives false.
            Dictionary<string, IFigure> figureList = _parent.GetFigures();
            foreach (KeyValuePair<string, IFigure> entry in figureList)
            {
                IFigure fg = entry.Value;
                var cmp = fg as CompoundFigure;
                if(cmp != null)
                {
                    foreach (var fig in (fg as CompoundFigure).Figures)
                    {
                        if(fig is ZenbeNex.FillPolylineFigure)
                        {
                            // The first fill polyline found decides the result; no further entries
                            // are scanned.
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool IsChanged()
        {
            // Any single differing field makes the result true; the checks stop at the first
            // difference.
            if (_cacheInfo.Color != ColorEdit.Color) return true;
            if (_cacheInfo.Size.ToString() != ThicknessEdit.Text) return true;
            if (_cacheInfo.ArrowSize.ToString() != ArrowSizeEdit.Text) return true;
            // An empty dash style combo never counts as a change, whatever the baseline style is.
            if (DashStyleCombo.EditValue != null)
            {
                if( _cacheInfo.Dashstyle !=(DashStyle) DashStyleCombo.EditValue) return true;

            }

            return false;
        }

        /// <summary>
        /// Each handler only forwards the edit to the parent tab, which decides what to do with the
        /// change.
        /// </summary>
        private void ColorEdit_EditValueChanged(object sender, EventArgs e)
        {
            _parent.IsChanged();
        }

        private void ThicknessEdit_EditValueChanged(object sender, EventArgs e)
        {
            _parent.IsChanged();
        }

        private void LineStyleEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            _parent.IsChanged();
        }
        private void ArrowSizeEdit_EditValueChanged(object sender, EventArgs e)
        {
            _parent.IsChanged();
        }

        private void ArrowColorEdit_EditValueChanged(object sender, EventArgs e)
        {
            _parent.IsChanged();
        }

        /// <summary>
        /// Returns the control itself when it is a tab, otherwise recurses through Parent, giving
        /// null at the top. For an editor inside a panel inside a tab, the editor and then the
        /// panel are checked before the tab is returned.
        /// </summary>
        private PnlPropertyMainTab FindParent(Control childCtrl)
        {
            if (childCtrl == null) return null;

            PnlPropertyMainTab parent = childCtrl as PnlPropertyMainTab;
            if (parent != null)
            {
                return parent;
            }

            if (childCtrl.Parent == null) return null;

            PnlPropertyMainTab loopParent = FindParent(childCtrl.Parent);
            if (loopParent != null) return loopParent;

            return null;
        }

        /// <summary>
        /// The setters discard whatever is assigned, so these properties only expose the
        /// designer-created controls.
        /// </summary>
        public DevExpress.XtraEditors.TextEdit ThicknessEdit { get => Thickness_Edit; set { } }
        public DevExpress.XtraEditors.ColorPickEdit ColorEdit { get => Color_Edit; set { } }
        public DevExpress.XtraEditors.LabelControl FillLabel { get => lb_FillColor; }
        public DevExpress.XtraEditors.ColorPickEdit FillColorEdit { get => FillColor_Edit; set { } }
        public LineStyleComboBox DashStyleCombo { get => _dashStyleCombo; set { } }
        public DevExpress.XtraEditors.ColorPickEdit ArrowColorEdit { get => Arrow_Color_Edit; set { } }
        public DevExpress.XtraEditors.TextEdit ArrowSizeEdit { get => Arrow_Size_Edit; set { } }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; child controls are
            // released by the base class.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlGraphicFigureEditor));
            this.Color_Edit = new DevExpress.XtraEditors.ColorPickEdit();
            this.lb_LineStyle = new DevExpress.XtraEditors.LabelControl();
            this.lb_Thickness = new DevExpress.XtraEditors.LabelControl();
            this.lb_Color = new DevExpress.XtraEditors.LabelControl();
            this.Thickness_Edit = new DevExpress.XtraEditors.TextEdit();
            this.FillColor_Edit = new DevExpress.XtraEditors.ColorPickEdit();
            this.lb_FillColor = new DevExpress.XtraEditors.LabelControl();
            this.colorPickEdit1 = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.Arrow_Size_Edit = new DevExpress.XtraEditors.TextEdit();
            this.Arrow_Color_Edit = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label_Arrow_Size = new DevExpress.XtraEditors.LabelControl();
            this.label_Arrow_Color = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.Color_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Thickness_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillColor_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Arrow_Size_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Arrow_Color_Edit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Color_Edit
            // 
            resources.ApplyResources(this.Color_Edit, "Color_Edit");
            this.Color_Edit.Name = "Color_Edit";
            this.Color_Edit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.Color_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Color_Edit.Properties.Buttons"))))});
            // 
            // lb_LineStyle
            // 
            resources.ApplyResources(this.lb_LineStyle, "lb_LineStyle");
            this.lb_LineStyle.Name = "lb_LineStyle";
            // 
            // lb_Thickness
            // 
            resources.ApplyResources(this.lb_Thickness, "lb_Thickness");
            this.lb_Thickness.Name = "lb_Thickness";
            // 
            // lb_Color
            // 
            resources.ApplyResources(this.lb_Color, "lb_Color");
            this.lb_Color.Name = "lb_Color";
            // 
            // Thickness_Edit
            // 
            resources.ApplyResources(this.Thickness_Edit, "Thickness_Edit");
            this.Thickness_Edit.Name = "Thickness_Edit";
            this.Thickness_Edit.Properties.Appearance.Options.UseTextOptions = true;
            this.Thickness_Edit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Thickness_Edit.Properties.Mask.EditMask = resources.GetString("Thickness_Edit.Properties.Mask.EditMask");
            this.Thickness_Edit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("Thickness_Edit.Properties.Mask.MaskType")));
            this.Thickness_Edit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("Thickness_Edit.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // FillColor_Edit
            // 
            resources.ApplyResources(this.FillColor_Edit, "FillColor_Edit");
            this.FillColor_Edit.Name = "FillColor_Edit";
            this.FillColor_Edit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.FillColor_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("FillColor_Edit.Properties.Buttons"))))});
            // 
            // lb_FillColor
            // 
            resources.ApplyResources(this.lb_FillColor, "lb_FillColor");
            this.lb_FillColor.LineVisible = true;
            this.lb_FillColor.Name = "lb_FillColor";
            // 
            // colorPickEdit1
            // 
            resources.ApplyResources(this.colorPickEdit1, "colorPickEdit1");
            this.colorPickEdit1.Name = "colorPickEdit1";
            this.colorPickEdit1.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorPickEdit1.Properties.Buttons"))))});
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.LineVisible = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // Arrow_Size_Edit
            // 
            resources.ApplyResources(this.Arrow_Size_Edit, "Arrow_Size_Edit");
            this.Arrow_Size_Edit.Name = "Arrow_Size_Edit";
            this.Arrow_Size_Edit.Properties.Appearance.Options.UseTextOptions = true;
            this.Arrow_Size_Edit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Arrow_Size_Edit.Properties.Mask.EditMask = resources.GetString("Arrow_Size_Edit.Properties.Mask.EditMask");
            this.Arrow_Size_Edit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("Arrow_Size_Edit.Properties.Mask.MaskType")));
            this.Arrow_Size_Edit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("Arrow_Size_Edit.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // Arrow_Color_Edit
            // 
            resources.ApplyResources(this.Arrow_Color_Edit, "Arrow_Color_Edit");
            this.Arrow_Color_Edit.Name = "Arrow_Color_Edit";
            this.Arrow_Color_Edit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.Arrow_Color_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Arrow_Color_Edit.Properties.Buttons"))))});
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // label_Arrow_Size
            // 
            resources.ApplyResources(this.label_Arrow_Size, "label_Arrow_Size");
            this.label_Arrow_Size.Name = "label_Arrow_Size";
            // 
            // label_Arrow_Color
            // 
            resources.ApplyResources(this.label_Arrow_Color, "label_Arrow_Color");
            this.label_Arrow_Color.Name = "label_Arrow_Color";
            // 
            // PnlGraphicFigureEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorPickEdit1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.Arrow_Size_Edit);
            this.Controls.Add(this.Arrow_Color_Edit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.label_Arrow_Size);
            this.Controls.Add(this.label_Arrow_Color);
            this.Controls.Add(this.FillColor_Edit);
            this.Controls.Add(this.lb_FillColor);
            this.Controls.Add(this.Thickness_Edit);
            this.Controls.Add(this.Color_Edit);
            this.Controls.Add(this.lb_LineStyle);
            this.Controls.Add(this.lb_Thickness);
            this.Controls.Add(this.lb_Color);
            this.Name = "PnlGraphicFigureEditor";
            ((System.ComponentModel.ISupportInitialize)(this.Color_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Thickness_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillColor_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Arrow_Size_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Arrow_Color_Edit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
