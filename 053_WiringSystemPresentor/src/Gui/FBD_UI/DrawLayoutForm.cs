/*
 * Collects a harness layout's length, angle, base tape, up to three tape materials with diameters
 * and options, a color and an image flag in a modal dialog, and returns them to the caller as a
 * LayoutUIInfo. The caller fills the fields through SetLayoutInfo, SetLayoutAngle or the
 * Layoutinfo constructor, shows the dialog, and reads the values back with GetLayoutInfo or
 * GetLayoutLength once the dialog result is OK. Enter in the main fields closes the dialog with OK
 * only when the length parses as an integer and all three diameters parse as numbers. Escape
 * cancels. Choosing a tape material looks up its symbol in the part, symbol-manager and symbol
 * databases and draws it in the preview CAD control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Helper;
using Newtonsoft.Json;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class DrawLayoutForm : DevExpress.XtraEditors.XtraForm
    {

        public DrawLayoutForm()
        {
            InitializeComponent();
            // Fills the material combo boxes from the part database before any field is set.
            TubeNameSort();
            // Selecting the whole length text lets the first keystroke replace it.
            LayoutLengthBox.SelectAll();

            // The designer also wires this box's KeyDown to Tape1MatBox_KeyDown, which runs the
            // same Enter and Escape checks.
            LayoutLengthBox.KeyDown += new KeyEventHandler(LayoutLengthBox_KeyDown);
            Tape1MatBox.KeyDown += new KeyEventHandler(Tape1MatBox_KeyDown);
        }
        public void SetLayoutAngle(double angle)
        {
            // Rounds to one decimal and drops the sign, so -45.04 shows as 45 and -359.96 rounds
            // to -360.0, whose absolute value 360 is then shown as 0.
            double convertAngle = System.Math.Abs(System.Math.Round(angle, 1));
            if (convertAngle == 360)
            {
                convertAngle = 0;
            }
            LayoutAngleBox.Text = convertAngle.ToString();
        }


        public void SetLayoutInfo(LayoutUIInfo layoutinfo)
        {
            double convertAngle = System.Math.Abs(System.Math.Round(layoutinfo.LayoutAngle, 1));
            if (convertAngle == 360)
            {
                convertAngle = 0;
            }
            LayoutAngleBox.Text = convertAngle.ToString();
            // The length always starts at 0 rather than coming from layoutinfo, so the user types
            // a new length each time.
            LayoutLengthBox.Text = "0";
            BaseTapeBox.Text = layoutinfo.BaseTape.ToString();
            LayoutOptionBox.Text = layoutinfo.LayoutOption;
            colorBox.Color = layoutinfo.Color;
            Tape1MatBox.Text = layoutinfo.Tape1Material;
            Tape2MatBox.Text = layoutinfo.Tape2Material;
            Tape3MatBox.Text = layoutinfo.Tape3Material;
            Diameter1Box.Text = layoutinfo.Diameter1.ToString();
            Diameter2Box.Text = layoutinfo.Diameter2.ToString();
            Diameter3Box.Text = layoutinfo.Diameter3.ToString();
            Option1Box.Text = layoutinfo.Option1.ToString();
            Option2Box.Text = layoutinfo.Option2.ToString();
            Option3Box.Text = layoutinfo.Option3.ToString();
            LayoutLengthBox.SelectAll();

        }


        /// <summary>
        /// Opens the dialog prefilled from a stored Layoutinfo, including its length. Unlike the
        /// parameterless constructor, it attaches no key handlers beyond those wired in the
        /// designer.
        /// </summary>
        public DrawLayoutForm(WiringSystem.Presentor.Helper.Layoutinfo layoutinfo)
        {
            InitializeComponent();
            TubeNameSort();
            LayoutLengthBox.Text = layoutinfo.LayoutLength.ToString();
            LayoutAngleBox.Text = layoutinfo.LayoutAngle.ToString();
            BaseTapeBox.Text = layoutinfo.LayoutBaseTape.ToString();
            LayoutOptionBox.Text = layoutinfo.Option;
            colorBox.Color = layoutinfo.Color;
            Tape1MatBox.Text = layoutinfo.Tapping1Material;
            Tape2MatBox.Text = layoutinfo.Tapping2Material;
            Tape3MatBox.Text = layoutinfo.Tapping3Material;
            Diameter1Box.Text = layoutinfo.Diameter1.ToString();
            Diameter2Box.Text = layoutinfo.Diameter2.ToString();
            Diameter3Box.Text = layoutinfo.Diameter3.ToString();
            Option1Box.Text = layoutinfo.Option1.ToString();
            Option2Box.Text = layoutinfo.Option2.ToString();
            Option3Box.Text = layoutinfo.Option3.ToString();
            LayoutLengthBox.SelectAll();
        }
        /// <summary>
        /// Enter accepts the dialog only if the length text is an integer and all three diameters
        /// are numeric. Setting DialogResult closes the modal form. For example, a length of "12.5"
        /// fails int.TryParse, so the dialog stays open.
        /// </summary>
        private void LayoutLengthBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int length;
                var result = int.TryParse(this.LayoutLengthBox.Text, out length);
                if (false == result)
                    return;
                if (!DiametersValid())
                    return;
                // Empty text has already failed TryParse above, so this branch is reached only
                // with a parsed length.
                if (string.IsNullOrEmpty(this.LayoutLengthBox.Text))
                    return;
                else this.DialogResult = DialogResult.OK;

            }
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Same accept and cancel logic as LayoutLengthBox_KeyDown. The designer wires it to both
        /// the length box and Tape1MatBox.
        /// </summary>
        private void Tape1MatBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int length;
                var result = int.TryParse(this.LayoutLengthBox.Text, out length);
                if (false == result)
                    return;
                if (!DiametersValid())
                    return;
                if (string.IsNullOrEmpty(this.LayoutLengthBox.Text))
                    return;
                else this.DialogResult = DialogResult.OK;
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Same accept and cancel logic, triggered from the base tape box.
        /// </summary>
        private void BaseTapeBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int length;
                var result = int.TryParse(this.LayoutLengthBox.Text, out length);
                if (false == result)
                    return;
                if (!DiametersValid())
                    return;
                if (string.IsNullOrEmpty(this.LayoutLengthBox.Text))
                    return;
                else this.DialogResult = DialogResult.OK;

            }
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }

        }
        /// <summary>
        /// Same accept and cancel logic, triggered from the angle box. The angle itself is not
        /// checked here.
        /// </summary>
        private void LayoutAngleBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                int length;
                var result = int.TryParse(this.LayoutLengthBox.Text, out length);
                if (false == result)
                    return;
                if (!DiametersValid())
                    return;
                if (string.IsNullOrEmpty(this.LayoutLengthBox.Text))
                    return;
                else this.DialogResult = DialogResult.OK;

            }
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }

        }

        public int GetLayoutLength()
        {
            // Convert.ToInt32 throws on non-numeric text, so call this only after the dialog has
            // closed with OK.
            int length = Convert.ToInt32(this.LayoutLengthBox.Text);
            return length;
        }

        /// <summary>
        /// Requires all three diameter texts to parse as double. The checks stop at the first
        /// failure, and the parsed values are discarded.
        /// </summary>
        private bool DiametersValid()
        {
            double d;
            return double.TryParse(this.Diameter1Box.Text, out d)
                && double.TryParse(this.Diameter2Box.Text, out d)
                && double.TryParse(this.Diameter3Box.Text, out d);
        }


        /// <summary>
        /// Each tape combo shows the symbol of its newly selected material, so the preview always
        /// reflects the last combo changed.
        /// </summary>
        private void BaseTapeBox_SelectedValueChanged(object sender, EventArgs e)
        {
            this.TapeMaterialChangeEvent(BaseTapeBox.Text);

        }
        private void Tape1MatBox_SelectedValueChanged(object sender, EventArgs e)
        {
            this.TapeMaterialChangeEvent(Tape1MatBox.Text);

        }
        private void Tape2MatBox_SelectedValueChanged(object sender, EventArgs e)
        {
            this.TapeMaterialChangeEvent(Tape2MatBox.Text);

        }
        private void Tape3MatBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TapeMaterialChangeEvent(Tape3MatBox.Text);
        }

        private void TapeMaterialChangeEvent(string tapeMaterialName)
        {
            // Matches tubes by exact FBDName. When several share the name, only the first one's
            // symbol is used.
            var partlist = HarnessAppSettings.PartDB.Parts<Tube>(m => m.FBDName.Equals(tapeMaterialName));
            if (partlist.Count == 0)
            {
                // An unknown name clears the preview so no stale symbol remains.
                SubmaterialCadControl.FigureContainer.Clear();
                SubmaterialCadControl.View.RenderAll(true);
                return;
            }
            var symbolManager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(partlist[0].FBDSymbolid);
            if (symbolManager != null)
            {
                var symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolManager.SymbolId);
                if (symbol != null)
                {
                    // TypeNameHandling.Objects lets the JSON's embedded type names rebuild the
                    // concrete figure and container types behind the interfaces.
                    var content = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });

                    var figurecontainer_eo = new BasicFigureContainer(SubmaterialCadControl);
                    // Copies the default figures into a new list so the preview container does not
                    // share the deserialized list.
                    figurecontainer_eo.SaveFigures = new List<IFigure>(content.DefaultFigures);
                    figurecontainer_eo.Layers = content.Layers;
                    SubmaterialCadControl.FigureContainer = figurecontainer_eo;
                    // Layers are initialised after the container is attached to the control, then
                    // the view zooms to fit the symbol and redraws.
                    FigureLoaderHelper.InitLayers(SubmaterialCadControl, figurecontainer_eo);
                    SubmaterialCadControl.ZoomDocumentArea();
                    SubmaterialCadControl.View.RenderAll(true);

                    // Removing the handler before adding it keeps exactly one subscription,
                    // however many times a material is chosen.
                    SubmaterialCadControl.Resize -= SubmaterialCadControl_Resize;
                    SubmaterialCadControl.Resize += SubmaterialCadControl_Resize;

                }
                else if (symbol == null)
                {
                    // A manager that points to a missing symbol clears the preview, just as a
                    // missing manager does below.
                    SubmaterialCadControl.FigureContainer.Clear();
                    SubmaterialCadControl.View.RenderAll(true);
                }
            }
            else if (symbolManager == null)
            {
                SubmaterialCadControl.FigureContainer.Clear();
                SubmaterialCadControl.View.RenderAll(true);
            }

        }

        /// <summary>
        /// Refits and redraws the symbol whenever the preview changes size.
        /// </summary>
        private void SubmaterialCadControl_Resize(object sender, EventArgs e)
        {
            SubmaterialCadControl.ZoomDocumentArea();
            SubmaterialCadControl.RenderAll(true);
        }

        public LayoutUIInfo GetLayoutInfo()
        {
            LayoutUIInfo layoutInfo = new LayoutUIInfo();
            // A length of 0 sets the result to Cancel and leaves LayoutLength at its default, but
            // the remaining fields are still filled. Non-numeric length text throws a
            // FormatException.
            if (Convert.ToInt32(this.LayoutLengthBox.Text) == 0) this.DialogResult = DialogResult.Cancel;
            else layoutInfo.LayoutLength = Convert.ToInt32(this.LayoutLengthBox.Text);

            // The angle and the diameters are parsed with the current culture and throw on
            // non-numeric text.
            layoutInfo.LayoutAngle = Convert.ToDouble(this.LayoutAngleBox.Text);
            layoutInfo.BaseTape = Convert.ToString(this.BaseTapeBox.Text);
            layoutInfo.LayoutOption = this.LayoutOptionBox.Text;
            layoutInfo.Tape1Material = this.Tape1MatBox.Text;
            layoutInfo.Diameter1 = Convert.ToDouble(this.Diameter1Box.Text);
            layoutInfo.Option1 = Option1Box.Text;
            layoutInfo.Tape2Material = this.Tape2MatBox.Text;
            layoutInfo.Diameter2 = Convert.ToDouble(this.Diameter2Box.Text);
            layoutInfo.Option2 = Option2Box.Text;
            layoutInfo.Tape3Material = this.Tape3MatBox.Text;
            layoutInfo.Diameter3 = Convert.ToDouble(this.Diameter3Box.Text);
            layoutInfo.Option3 = Option3Box.Text;
            layoutInfo.Color = this.colorBox.Color;
            layoutInfo.ImageFigure = ImageFigureCheckBox.Checked;
            return layoutInfo;
        }

        /// <summary>
        /// Lists every tube with a non-empty FBDName in all three tape material boxes, and only
        /// FBD_TAPE subtypes in the base tape box. Tapes 2 and 3 are sorted by the designer, while
        /// Tape 1 and the base tape keep database order. A name shared by several parts appears
        /// once per part.
        /// </summary>
        private void TubeNameSort()
        {
            IList<Tube> wirelist = HarnessAppSettings.PartDB.Parts<Tube>();
            foreach (Tube part in wirelist)
            {
                if (!string.IsNullOrEmpty(part.FBDName))
                {

                    if (part.SubType.Equals("FBD_TAPE"))
                    {
                        BaseTapeBox.Items.Add(part.FBDName );
                    }
                    Tape1MatBox.Items.Add(part.FBDName);
                    Tape2MatBox.Items.Add(part.FBDName);
                    Tape3MatBox.Items.Add(part.FBDName);
                }

            }
        }

        /// <summary>
        /// Only Escape is handled here. The designer also wires this handler to several labels.
        /// </summary>
        private void LayoutOptionBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Upper-cases each typed character, so typed text is matched against the material names in
        /// upper case for append autocompletion.
        /// </summary>
        private void Tape1MatBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            string keyString = e.KeyChar.ToString();
            keyString = keyString.ToUpper();
            e.KeyChar = Convert.ToChar(keyString);
        }

        private void Tape2MatBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            string keyString = e.KeyChar.ToString();
            keyString = keyString.ToUpper();
            e.KeyChar = Convert.ToChar(keyString);
        }

        private void Tape3MatBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            string keyString = e.KeyChar.ToString();
            keyString = keyString.ToUpper();
            e.KeyChar = Convert.ToChar(keyString);
        }

        /// <summary>
        /// The option boxes only cancel on Escape. Enter in them does not accept the dialog.
        /// </summary>
        private void Option1Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.DialogResult = DialogResult.Cancel;
        }

        private void Option2Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.DialogResult = DialogResult.Cancel;
        }

        private void Option3Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.DialogResult = DialogResult.Cancel;

        }

        /// <summary>
        /// Restores the designer's starting values: zero length, angle and diameters, empty texts,
        /// white color and image unchecked. Refresh repaints the preview but does not clear its
        /// figure container.
        /// </summary>
        private void simpleButton_reset_Click(object sender, EventArgs e)
        {
            LayoutLengthBox.Text = "0";
            LayoutAngleBox.Text = "0";
            BaseTapeBox.Text = "";
            LayoutOptionBox.Text = "";
            colorBox.Color = System.Drawing.Color.White;
            Tape1MatBox.Text = "";
            Diameter1Box.Text = "0";
            Option1Box.Text = "";
            Tape2MatBox.Text = "";
            Diameter2Box.Text = "0";
            Option2Box.Text = "";
            Tape3MatBox.Text = "";
            Diameter3Box.Text = "0";
            Option3Box.Text = "";
            ImageFigureCheckBox.Checked = false;
            SubmaterialCadControl.Refresh();
        }

    }
}
