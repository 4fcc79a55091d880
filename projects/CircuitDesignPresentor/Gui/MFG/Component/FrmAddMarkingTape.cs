// Written from its caller because no file of the tree held it: the object command
// (CircuitDesignCommands' CreateObjectCommand) shows it before a marking tape is placed and, on OK,
// hands _colorName to MarkingTapeCreator, which looks the colour up by that name in the library's
// colour codes (MFGMemCachedLib.LibColor); so the list offers those names.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Colour of a new marking tape, chosen from the library's colour codes.
    /// </summary>
    public class FrmAddMarkingTape : XtraForm
    {
        /// <summary>
        /// The chosen colour code name; read by the caller after OK.
        /// </summary>
        public string _colorName = string.Empty;
        private ICircuitDesign _design;
        private LabelControl lb_color;
        private ListBoxControl lb_colors;
        private Panel pnl_swatch;
        private SimpleButton btn_ok;
        private SimpleButton btn_cancel;

        /// <summary>
        /// The colour names are the keys of MFGMemCachedLib.LibColor, sorted by name; when LibColor
        /// is null the list stays empty and OK can never be enabled, so only Cancel closes the
        /// form.
        /// </summary>
        public FrmAddMarkingTape(ICircuitDesign design)
        {
            _design = design;
            InitializeComponent();
            if (MFGMemCachedLib.LibColor != null)
            {
                foreach (string name in MFGMemCachedLib.LibColor.Keys.OrderBy(k => k))
                    lb_colors.Items.Add(name);
            }
        }

        /// <summary>
        /// OK is enabled only while a non-empty name is selected; a name missing from LibColor
        /// leaves the swatch showing the previous colour.
        /// </summary>
        private void lb_colors_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = lb_colors.SelectedItem as string;
            btn_ok.Enabled = !string.IsNullOrEmpty(name);
            // FromArgb reads the packed value with alpha in the high byte, so 0xFFFF0000 gives
            // opaque red.
            if (name != null && MFGMemCachedLib.LibColor.ContainsKey(name))
                pnl_swatch.BackColor = Color.FromArgb(MFGMemCachedLib.LibColor[name].Argb);
        }

        /// <summary>
        /// OK has DialogResult OK, so this runs as the dialog is confirmed; a missing selection is
        /// stored as an empty string, never null.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            _colorName = lb_colors.SelectedItem as string ?? string.Empty;
        }

        /// <summary>
        /// OK starts disabled so nothing can be confirmed before a colour is picked; Enter and
        /// Escape map to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_color = new LabelControl();
            this.lb_colors = new ListBoxControl();
            this.pnl_swatch = new Panel();
            this.btn_ok = new SimpleButton();
            this.btn_cancel = new SimpleButton();
            this.SuspendLayout();

            this.lb_color.Name = "lb_color";
            this.lb_color.Text = "Colour";
            this.lb_color.Location = new Point(12, 12);
            this.lb_color.Size = new Size(80, 20);

            this.lb_colors.Name = "lb_colors";
            this.lb_colors.Location = new Point(12, 36);
            this.lb_colors.Size = new Size(200, 200);
            this.lb_colors.SelectedIndexChanged += new EventHandler(this.lb_colors_SelectedIndexChanged);

            this.pnl_swatch.Name = "pnl_swatch";
            this.pnl_swatch.BorderStyle = BorderStyle.FixedSingle;
            this.pnl_swatch.Location = new Point(222, 36);
            this.pnl_swatch.Size = new Size(40, 40);

            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Text = "OK";
            this.btn_ok.Enabled = false;
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new Point(106, 248);
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);

            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(187, 248);
            this.btn_cancel.Size = new Size(75, 23);

            this.Controls.Add(this.lb_color);
            this.Controls.Add(this.lb_colors);
            this.Controls.Add(this.pnl_swatch);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);

            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(274, 283);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmAddMarkingTape";
            this.Text = "Add marking tape";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
