/*
 * Creates or edits a multi-line text figure through a modal MultiLineTextForm, with a live preview
 * held in _newTxtFigure. Two constructors wait for a left click to set the insert point. The
 * point-and-angle constructor opens the form at once and rotates the text. The edit constructor
 * copies an existing TextFigure and opens the form at once. Each form event writes its value into
 * _currentTxtInfo and calls ApplyTextFigure, which rebuilds or updates the preview. When the form
 * closes with OK, CreateTextFigureAction records a delete of the edited figure, a creation of a
 * copy of the preview, or both, through the figure container's action manager.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using WiringSystem.Model.FbdBundle; (no file declares this namespace)
using WiringSystem.Presentor.Gui.FBD_UI;

namespace WiringSystem.Presentor.CreationTool
{
    public class MultiLineTextTool : CreateHarnessTool, IController
    {
        /// <summary>  멀티라인 textForm </summary>
        private MultiLineTextForm _mltf = null;
        /// <summary>
        /// Current form values; the TextInfo constructor supplies the defaults: Arial, white,
        /// height 7, width ratio 1, no style flags.
        /// </summary>
        private TextInfo _currentTxtInfo = new TextInfo();
        
        /// <summary>
        /// The figure being edited; only the edit constructor sets it.
        /// </summary>
        private TextFigure _oldTxtFigure = null;
        /// <summary>
        /// Preview figure; insert mode replaces it on each change, while edit mode changes it in
        /// place.
        /// </summary>
        private TextFigure _newTxtFigure = new TextFigure();
        #region 모드별 변수
        /// <summary> Left Down Point </summary>
        private PointD _mouseClickPoint = new PointD(0, 0);
        /// <summary>
        /// Set only by the edit constructor; it makes ApplyTextFigure update the preview in place
        /// and stops Redraw from drawing the insert prompt.
        /// </summary>
        private bool _editModeChk = false;
        /// <summary>
        /// Set only by the point-and-angle constructor; Redraw uses it to leave the tool once
        /// drawing is no longer possible.
        /// </summary>
        private bool _dimModeChk = false;
        /// <summary>
        /// When nonzero, ApplyTextFigure rotates the preview by this angle at the end of every
        /// call.
        /// </summary>
        private double _angle = 0.0;
        #endregion

        /// <summary>
        /// Form colour used when no figure is being edited; the first constructor leaves it at
        /// default(Color).
        /// </summary>
        private Color _Color;

        public MultiLineTextTool(IHarnessDesign design)
            : base(design)
        {
            InitClickCounter();
            UISetting(null);
        }

        public MultiLineTextTool(IHarnessDesign design, Color strockColor)
            : base(design)
        {
            _Color = strockColor;
            InitClickCounter();
            UISetting(null);
        }

        /// <summary>
        /// Sets the point and angle before opening the form, because ApplyTextFigure places new
        /// figures at _mouseClickPoint and rotates them by _angle.
        /// </summary>
        public MultiLineTextTool(IHarnessDesign design, PointD pt, double angle, Color strockColor)
            : base(design)
        {
            _Color = strockColor;
            InitClickCounter();
            UISetting(null);

            _mouseClickPoint = pt;
            _dimModeChk = true;
            _angle = angle;

            CreateTextFigureAction();
        }

        /// <summary>
        /// The existing figure's values are copied into _currentTxtInfo before UISetting, so edits
        /// start from them; the style flags come from UISetting, not from fontstyle.
        /// </summary>
        public MultiLineTextTool(IHarnessDesign design, TextFigure tf)
            : base(design)
        {
            InitClickCounter();
            _editModeChk = true;
            _oldTxtFigure = tf;
            _currentTxtInfo.memo = tf.Text;
            _currentTxtInfo.color = tf.FillColor;
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so a height of 7.6
            // becomes 8 and 6.5 becomes 6.
            _currentTxtInfo.height = Convert.ToInt32(tf.Height);
            _currentTxtInfo.fontname = tf.FontFamilyName;
            _currentTxtInfo.fontstyle = tf.FontStyle;
            _currentTxtInfo.FontWidthRatio = tf.FontWidthRatio;

            UISetting(tf);

            if (_oldTxtFigure != null)
            {
                // The fresh preview is rotated by the old figure's angle about its bottom-left
                // FitBox corner; edit-mode updates then change this object in place, so the
                // rotation is kept.
                _newTxtFigure = _newTxtFigure.RotateAt(_oldTxtFigure.RotationAngle, new PointD(_newTxtFigure.FitBox.Left, _newTxtFigure.FitBox.Bottom)) as TextFigure;
                _newTxtFigure.Text = _oldTxtFigure.Text;
                _newTxtFigure.Tag = _oldTxtFigure.Tag;
                _newTxtFigure.Height = _oldTxtFigure.Height;
                _newTxtFigure.FontWidthRatio = _oldTxtFigure.FontWidthRatio;
            }
            CreateTextFigureAction();
        }

        private void UISetting(TextFigure tf)
        {
            // An edited figure's own colour wins over the colour passed to the constructor.
            Color strockColor = tf != null ? tf.FillColor : _Color;

            // A new form is built on each call, and the handlers below are attached to that
            // instance.
            _mltf = new MultiLineTextForm(strockColor);

            #region UI Initialise
            if (tf != null)
            {
                _mltf.te_content.EditValue = tf.Text;
                _mltf.edit_color.Color = tf.FillColor;
                _mltf.te_height.EditValue = Convert.ToInt32(tf.Height).ToString();
                _mltf.edit_font.EditValue = tf.FontFamilyName;
                _mltf.te_ratio.EditValue = Convert.ToDouble(tf.FontWidthRatio).ToString("0.0");

                // Each flag of the stored style checks its box, so a combined style such as
                // Bold|Italic checks both.
                if ((tf.FontStyle & FontStyle.Bold) != 0) { _mltf.chb_bold.Checked = true; _currentTxtInfo.bold = true; }
                if ((tf.FontStyle & FontStyle.Italic) != 0) { _mltf.chb_italic.Checked = true; _currentTxtInfo.italic = true; }
                if ((tf.FontStyle & FontStyle.Strikeout) != 0) { _mltf.chb_strikeout.Checked = true; _currentTxtInfo.strikeout = true; }
                if ((tf.FontStyle & FontStyle.Underline) != 0) { _mltf.chb_underline.Checked = true; _currentTxtInfo.underline = true; }
            }
            #endregion

            //  This Form Working Event Method.
            _mltf.chb_bold.CheckedChanged += chb_bold_CheckedChanged;
            _mltf.chb_italic.CheckedChanged += chb_italic_CheckedChanged;
            _mltf.chb_underline.CheckedChanged += chb_underline_CheckedChanged;
            _mltf.chb_strikeout.CheckedChanged += chb_strikeout_CheckedChanged;
            _mltf.te_height.EditValueChanged += te_height_EditValueChanged;
            _mltf.te_ratio.EditValueChanged += te_widthRatio_EditValueChanged;
            _mltf.edit_color.ColorChanged += edit_color_ColorChanged;
            _mltf.edit_font.EditValueChanged += edit_font_EditValueChanged;
            _mltf.te_content.EditValueChanged += te_content_EditValueChanged;
        }

        /// <summary>
        /// Shows the form modally and acts on OK only; every path then restores selection mode and
        /// redraws.
        /// </summary>
        private void CreateTextFigureAction()
        {
            _mltf.ShowDialog();
            if (_mltf.DialogResult == DialogResult.OK)
            {
                // In edit mode, clearing all the text means the edited figure is deleted and
                // nothing is created.
                if (_oldTxtFigure != null && string.IsNullOrEmpty(_mltf.te_content.Text))
                {
                    Design.Presentor.FigureContainer.ActionManager.RecordAction(
                            new DeleteFigureAction(_oldTxtFigure, Design.Presentor.FigureContainer, Design.Presentor.SelectionService,-1));
                }
                else
                {
                    // The preview is rebuilt once more so the committed figure reflects the last
                    // form values.
                    ApplyTextFigure();
                    if (!string.IsNullOrEmpty(_newTxtFigure.Text))
                    {
                        _newTxtFigure.FillColor = _mltf.edit_color.Color;
                        _newTxtFigure.StrokeColor = _mltf.edit_color.Color;

                        // The recorded figure is the Copy result, not the preview object that
                        // later form events keep changing.
                        IFigure figure = _newTxtFigure.Copy();
                        if (_editModeChk)
                        {
                            // Aligns the bottom-left FitBox corners: if the old figure has left
                            // 100 and bottom 50, and the copy has left 0 and bottom 10, the copy
                            // moves by (100, 40) before the old figure is deleted.
                            figure.Move(new Vector2D(_oldTxtFigure.FitBox.Left - figure.FitBox.Left, _oldTxtFigure.FitBox.Bottom - figure.FitBox.Bottom));
                            Design.Presentor.FigureContainer.ActionManager.RecordAction(
                                    new DeleteFigureAction(_oldTxtFigure, Design.Presentor.FigureContainer, Design.Presentor.SelectionService,-1));
                        }
                        Design.Presentor.FigureContainer.ActionManager.RecordAction(
                                new CreateFigureAction(figure, Design.Presentor.FigureContainer, Design.Presentor.SelectionService,-1));
                    }
                }
            }
            Design.Presentor.View.RestoreSelectionMode();
            Design.Presentor.View.RenderAll(true);
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            if (_mltf.btn_cancel.DialogResult == DialogResult.Cancel)
            {
                _mltf.Close();
                Design.Presentor.View.RestoreSelectionMode();
                Design.Presentor.View.RenderAll(true);
            }
        }

        private void te_content_EditValueChanged(object sender, EventArgs e)
        {
            string memo = (sender as MemoEdit).EditValue.ToString();
            // An empty memo is stored as "", which makes ApplyTextFigure clear the preview text.
            if (!string.IsNullOrEmpty(memo)) _currentTxtInfo.memo = memo;
            else _currentTxtInfo.memo = "";

            ApplyTextFigure();
        }

        private void edit_font_EditValueChanged(object sender, EventArgs e)
        {
            string fontname = (sender as FontEdit).EditValue.ToString();
            // A blank font name keeps the previous font.
            if (!string.IsNullOrEmpty(fontname))
                _currentTxtInfo.fontname = fontname;

            ApplyTextFigure();
        }

        private void edit_color_ColorChanged(object sender, EventArgs e)
        {
            Color color = (sender as ColorEdit).Color;

            _currentTxtInfo.color = color;

            ApplyTextFigure();
        }

        private void te_height_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit te = sender as TextEdit;
            string height = te.EditValue.ToString();

            // An empty field is ignored, so the stored height stays unchanged while the user
            // clears it to type a new value.
            if (string.IsNullOrEmpty(height)) return;

            // Values that round to zero or below are clamped to 1. Text that is not a number is
            // ignored. A fractional height such as 2.5 is rounded by Convert.ToInt32.
            double parsedHeight;
            if (!double.TryParse(height, out parsedHeight)) return;
            if (Convert.ToInt32(parsedHeight) <= 0)
            {
                height = "1";
                te.Text = "1";
            }
            // The value is read again from the string so that the clamped "1" is the one stored.
            _currentTxtInfo.height = Convert.ToInt32(Convert.ToDouble(height));

            ApplyTextFigure();
        }

        private void te_widthRatio_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit te = sender as TextEdit;
            string ratio = te.EditValue.ToString();

            if (string.IsNullOrEmpty(ratio)) return;

            double parsedRatio;
            if (!double.TryParse(ratio, out parsedRatio)) return;
            // Non-positive ratios are clamped: "-2" or "0" stores 0.1 and rewrites the editor; the
            // stored value is cast to float.
            if (parsedRatio <= 0)
            {
                ratio = "0.1";
                te.Text = "0.1";
            }
            _currentTxtInfo.FontWidthRatio = (float)Convert.ToDouble(ratio);
            ApplyTextFigure();
        }

        private void chb_strikeout_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = (sender as CheckButton).Checked;

            _currentTxtInfo.strikeout = enabled;

            ApplyTextFigure();
        }

        private void chb_underline_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = (sender as CheckButton).Checked;

            _currentTxtInfo.underline = enabled;

            ApplyTextFigure();
        }

        private void chb_italic_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = (sender as CheckButton).Checked;

            _currentTxtInfo.italic = enabled;

            ApplyTextFigure();
        }

        private void chb_bold_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = (sender as CheckButton).Checked;

            _currentTxtInfo.bold = enabled;

            ApplyTextFigure();
        }

        #region InputsMouse

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the first left click, while the counter is -1, sets the insert point and opens
            // the form; later clicks do nothing.
            if (m_clickCounter == -1)
            {
                if (e.Button == MouseButtons.Left)
                {
                    IncreaseClickCounter();
                    SetPoint(e.Location, ref _mouseClickPoint);
                    CreateTextFigureAction();
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { }
        public void OnMouseMove(MouseEventArgs e)
        { }
        public void OnMouseUp(MouseEventArgs e)
        { }
        public void OnKeyDown(KeyEventArgs e)
        { }
        public void Update()
        {
        }
        /// <summary>
        /// In insert mode it draws the preview when CanDraw holds and text exists, then the prompt.
        /// In edit or point-and-angle mode, once CanDraw is false, it returns to selection mode.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (!_editModeChk)
            {
                if (CanDraw)
                {
                    if (!string.IsNullOrEmpty(_currentTxtInfo.memo))
                    {
                        var textPen = GraphicsFactory.GetPen("textPen");
                        textPen.Color = _newTxtFigure.FillColor;
                        // A new SolidBrush in the preview colour is created on each redraw.
                        var textBrush = new SolidBrush(_newTxtFigure.FillColor);
                        _newTxtFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, textPen, textBrush);
                    }
                }

                graphics.ScaleTransform(15, 15);
                double y = 0.0;
                graphics.DrawString("[Insert Mode]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, (float)y);
                y += 1.2d;
                graphics.DrawString("Please select Insert Point.", GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0, (float)y);
                y += 1.2d;
                graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, (float)y);
                graphics.ResetTransform();
            }
            if ((_editModeChk && !CanDraw) || (_dimModeChk && !CanDraw))
            {
                Design.Presentor.View.RestoreSelectionMode();
                Design.Presentor.View.RenderAll(true);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the preview from _currentTxtInfo. Empty text clears the preview text.
        /// </summary>
        private void ApplyTextFigure()
        {
            FontStyle fs = FontStyle.Regular;

            // Each checked flag adds its style, so the styles combine.
            if (_currentTxtInfo.bold) fs |= FontStyle.Bold;
            if (_currentTxtInfo.italic) fs |= FontStyle.Italic;
            if (_currentTxtInfo.underline) fs |= FontStyle.Underline;
            if (_currentTxtInfo.strikeout) fs |= FontStyle.Strikeout;

            if (!string.IsNullOrEmpty(_currentTxtInfo.memo))
            {
                // Edit mode changes the existing preview so its earlier rotation and position
                // stay; insert mode builds a new figure at the click point.
                if (_editModeChk)
                {
                    _newTxtFigure.Text = _currentTxtInfo.memo;
                    _newTxtFigure.FillColor = _currentTxtInfo.color;
                    _newTxtFigure.Height = _currentTxtInfo.height;
                    _newTxtFigure.FontFamilyName = _currentTxtInfo.fontname;
                    _newTxtFigure.FontStyle = fs;
                    _newTxtFigure.FontWidthRatio = _currentTxtInfo.FontWidthRatio;
                }
                else
                {
                    _newTxtFigure = new TextFigure(_currentTxtInfo.memo, _currentTxtInfo.fontname, fs,
                                                                                    new PointD(_mouseClickPoint.X, _mouseClickPoint.Y), _currentTxtInfo.height)
                                    { FillColor = _currentTxtInfo.color, FontWidthRatio = _currentTxtInfo.FontWidthRatio };
                }
                // Text bounds are recomputed so the FitBox used by rotation and by the edit-mode
                // move matches the new text.
                FigureItemUtil.SetTextBoundBoxes(_newTxtFigure, Design.Presentor.View.ViewHandler);
                Design.Presentor.View.UpdateDynamicView();
            }
            else _newTxtFigure.Text = "";
            // Rotation uses the bottom-left FitBox corner as its centre, the same corner the
            // edit-mode move aligns.
            if (_angle != 0) _newTxtFigure = _newTxtFigure.RotateAt(_angle, new PointD(_newTxtFigure.FitBox.Left, _newTxtFigure.FitBox.Bottom)) as TextFigure;
        }
        #endregion

        /// <summary>
        /// Plain holder for the form values that ApplyTextFigure reads; style is kept as four
        /// separate flags.
        /// </summary>
        public class TextInfo
        {
            public TextInfo()
            {
                fontname = "Arial";
                color = Color.White;
                height = 7;
                memo = "";
                bold = false;
                italic = false;
                underline = false;
                strikeout = false;
                FontWidthRatio = (float)1;
            }

            public string fontname { get; set; }
            public Color color { get; set; }
            public int height { get; set; }
            public string memo { get; set; }
            public bool bold { get; set; }
            public bool italic { get; set; }
            public bool underline { get; set; }
            public bool strikeout { get; set; }
            public FontStyle fontstyle { get; set; }
            public float FontWidthRatio { get; set; }
        }
    }
}
