// Written from its callers (041/072 SettingController.cs, 041 Utility.cs) because no file of the tree
// held it. It is the editor of one background colour scheme (node 6 of the settings tree): a
// preview of the drawing background with its dot grid, the dot, tool, ghost and selection
// colours, and the switch that makes the scheme the project's basic one.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    [Localizable(true)]
    public class PnlDrawingBackgroundColor : DevExpress.XtraEditors.XtraUserControl
    {
        public PanelControlDotGridCanvasPreview pnlBackground;
        public DevExpress.XtraEditors.ColorEdit dotColorEdit;
        public DevExpress.XtraEditors.ColorEdit toolColorEdit;
        public DevExpress.XtraEditors.ColorEdit ghostColorEdit;
        public DevExpress.XtraEditors.ColorEdit selectionColorEdit;
        public DevExpress.XtraEditors.ToggleSwitch tsBasicDrawingColor;
        private DevExpress.XtraEditors.LabelControl lblDot;
        private DevExpress.XtraEditors.LabelControl lblTool;
        private DevExpress.XtraEditors.LabelControl lblGhost;
        private DevExpress.XtraEditors.LabelControl lblSelection;
        private DevExpress.XtraEditors.LabelControl lblBasic;
        private IContainer components = null;

        public PnlDrawingBackgroundColor()
        {
            // The editors are created here, so the handlers below can only be attached after this
            // call; attaching them earlier would hit null fields.
            InitializeComponent();
            // Only the dot colour repaints the preview; changes to the tool, ghost and selection
            // editors do not touch it.
            this.dotColorEdit.EditValueChanged += (s, e) => RefreshPreview();
            this.tsBasicDrawingColor.Toggled += tsBasicDrawingColor_Toggled;
        }

        /// <summary>ARGB string of the scheme's background colour; the key of PDBCollection.</summary>
        public string ColorKey { get; set; }

        /// <summary>Name of the scheme's node in the settings tree.</summary>
        public string NodeKey { get; set; }

        /// <summary>The schemes of the project keyed by ColorKey, shared by all their panels.</summary>
        public Dictionary<string, PnlDrawingBackgroundColor> PDBCollection { get; set; }

        /// <summary>
        /// The setter writes EditValue, so it raises EditValueChanged and the preview repaints as
        /// well.
        /// </summary>
        public Color DotColor
        {
            get { return this.dotColorEdit.Color; }
            set { this.dotColorEdit.EditValue = value; }
        }

        public bool IsBasicBackground
        {
            get { return this.tsBasicDrawingColor.IsOn; }
        }

        /// <summary>Switches the scheme to be (or not be) the basic one.</summary>
        public void ToggleSwitch(bool on)
        {
            // Setting IsOn raises Toggled again. Switching a panel off ends early in the handler,
            // so the handlers do not call each other in a loop.
            this.tsBasicDrawingColor.IsOn = on;
        }

        /// <summary>Repaints the preview with the current dot colour.</summary>
        public void RefreshPreview()
        {
            this.pnlBackground.DotColor = this.DotColor;
        }

        /// <summary>
        /// For example, with schemes A, B and C where B is basic, switching A on turns B off. B's
        /// own handler then sees IsOn false and returns, so A stays the only basic scheme.
        /// </summary>
        private void tsBasicDrawingColor_Toggled(object sender, System.EventArgs e)
        {
            // Only one scheme is basic: switching this one on switches the others off.
            if (!this.tsBasicDrawingColor.IsOn || PDBCollection == null) return;
            // PDBCollection holds this panel too, so the loop skips it by reference. If
            // PDBCollection is null, no other scheme is switched off.
            foreach (PnlDrawingBackgroundColor other in PDBCollection.Values)
            {
                if (other != this && other.IsBasicBackground) other.ToggleSwitch(false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout places the rows 26 pixels apart, with the labels at x 12 and the editors at x
        /// 120 under the 300 by 160 preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBackground = new PanelControlDotGridCanvasPreview();
            this.dotColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.toolColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.ghostColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.selectionColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.tsBasicDrawingColor = new DevExpress.XtraEditors.ToggleSwitch();
            this.lblDot = new DevExpress.XtraEditors.LabelControl();
            this.lblTool = new DevExpress.XtraEditors.LabelControl();
            this.lblGhost = new DevExpress.XtraEditors.LabelControl();
            this.lblSelection = new DevExpress.XtraEditors.LabelControl();
            this.lblBasic = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.Location = new Point(12, 12);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new Size(300, 160);
            // 
            // labels and editors
            // 
            this.lblDot.Location = new Point(12, 187);
            this.lblDot.Name = "lblDot";
            this.lblDot.Text = "Dot";
            this.dotColorEdit.Location = new Point(120, 184);
            this.dotColorEdit.Name = "dotColorEdit";
            this.dotColorEdit.Size = new Size(192, 20);
            this.lblTool.Location = new Point(12, 213);
            this.lblTool.Name = "lblTool";
            this.lblTool.Text = "Tool";
            this.toolColorEdit.Location = new Point(120, 210);
            this.toolColorEdit.Name = "toolColorEdit";
            this.toolColorEdit.Size = new Size(192, 20);
            this.lblGhost.Location = new Point(12, 239);
            this.lblGhost.Name = "lblGhost";
            this.lblGhost.Text = "Ghost";
            this.ghostColorEdit.Location = new Point(120, 236);
            this.ghostColorEdit.Name = "ghostColorEdit";
            this.ghostColorEdit.Size = new Size(192, 20);
            this.lblSelection.Location = new Point(12, 265);
            this.lblSelection.Name = "lblSelection";
            this.lblSelection.Text = "Selection";
            this.selectionColorEdit.Location = new Point(120, 262);
            this.selectionColorEdit.Name = "selectionColorEdit";
            this.selectionColorEdit.Size = new Size(192, 20);
            this.lblBasic.Location = new Point(12, 291);
            this.lblBasic.Name = "lblBasic";
            this.lblBasic.Text = "Basic";
            this.tsBasicDrawingColor.Location = new Point(120, 288);
            this.tsBasicDrawingColor.Name = "tsBasicDrawingColor";
            this.tsBasicDrawingColor.Size = new Size(192, 24);
            // 
            // PnlDrawingBackgroundColor
            // 
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.lblDot);
            this.Controls.Add(this.dotColorEdit);
            this.Controls.Add(this.lblTool);
            this.Controls.Add(this.toolColorEdit);
            this.Controls.Add(this.lblGhost);
            this.Controls.Add(this.ghostColorEdit);
            this.Controls.Add(this.lblSelection);
            this.Controls.Add(this.selectionColorEdit);
            this.Controls.Add(this.lblBasic);
            this.Controls.Add(this.tsBasicDrawingColor);
            this.Name = "PnlDrawingBackgroundColor";
            this.Size = new Size(330, 330);
            this.ResumeLayout(false);
        }
    }
}
