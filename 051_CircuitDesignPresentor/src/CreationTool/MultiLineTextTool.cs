/*
 * A dialog-driven tool that creates or replaces a text figure. A FrmMultiLineText dialog is wired
 * so that each change to its controls updates a TextInfo record and rebuilds a preview TextFigure.
 * When the dialog closes with OK, a copy of that preview is recorded as a new figure. The
 * constructors choose the mode. The plain constructor waits for a left click to set the insertion
 * point and then opens the dialog. The point-and-angle constructor opens the dialog at once with a
 * fixed point and rotation. The TextFigure constructor fills the dialog from an existing figure,
 * and on OK records a delete of that figure followed by a create of the edited copy.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.MFG;
using DevExpress.XtraEditors;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace CircuitDesignPresentor.CreationTool
{
    public class MultiLineTextTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Modal dialog whose control events feed _currentTxtInfo through the handlers below.
        /// </summary>
        FrmMultiLineText _mltf;
        TextFigure _editTxtFigure;

        /// <summary>
        /// Accumulated text settings, starting from the TextInfo defaults. ApplyTextFigure reads it
        /// to rebuild the preview.
        /// </summary>
        TextInfo _currentTxtInfo = new TextInfo();
        /// <summary>
        /// Preview figure drawn by Redraw and copied on OK. Insert mode replaces it on every
        /// change; edit mode changes it in place.
        /// </summary>
        TextFigure _redrawTextFigure = new TextFigure();

        /// <summary>
        /// Insertion anchor given to each new preview figure; it is set by a click or by the
        /// point-and-angle constructor.
        /// </summary>
        PointD _mouseClickPoint = new PointD(0, 0);

        /// <summary>
        /// Set only by the TextFigure constructor. It makes ApplyTextFigure edit the preview in
        /// place and makes CreateTextFigureAction replace the original figure.
        /// </summary>
        bool _editModeChk = false;
        /// <summary>
        /// Set only by the point-and-angle constructor; together with CanDraw in Redraw it decides
        /// when the tool leaves itself.
        /// </summary>
        bool _dimModeChk = false;
        /// <summary>
        /// Rotation in the angle's units, applied to each rebuilt preview; zero skips rotation.
        /// </summary>
        double _angle =0;
        /// <summary>
        /// Sets up the dialog but does not show it; OnMouseDown opens it on the first left click.
        /// </summary>
        public MultiLineTextTool(ICircuitDesign design)
            :base(design)
        {
            UISetting();
            InitClickCounter();
        }

        /// <summary>
        /// Insertion point and angle are fixed before the dialog opens, so the first rebuild
        /// already uses them. The constructor does not return until the modal dialog closes.
        /// </summary>
        public MultiLineTextTool(ICircuitDesign design, PointD pt, double angle)
            :base(design)
        {
            InitClickCounter();

            _mltf = new FrmMultiLineText();
            _mltf.chb_bold.CheckedChanged += chb_bold_CheckedChanged;
            _mltf.chb_italic.CheckedChanged += chb_italic_CheckedChanged;
            _mltf.chb_underline.CheckedChanged += chb_underline_CheckedChanged;
            _mltf.chb_strikeout.CheckedChanged += chb_strikeout_CheckedChanged;
            _mltf.te_height.EditValueChanged += te_height_EditValueChanged;
            _mltf.edit_color.ColorChanged += edit_color_ColorChanged;
            _mltf.edit_font.EditValueChanged += edit_font_EditValueChanged;
            _mltf.te_content.EditValueChanged += te_content_EditValueChanged;

            _mouseClickPoint = pt;
            _dimModeChk = true;
            _angle = angle;

            CreateTextFigureAction();
        }
        /// <summary>
        /// Edit mode: the existing figure's text, colour, height, font and style flags are loaded
        /// into _currentTxtInfo before the dialog is shown.
        /// </summary>
        public MultiLineTextTool(ICircuitDesign design, TextFigure tf)
            :base(design)
        {
            InitClickCounter();

            _editModeChk = true;
            _editTxtFigure = tf;

            _currentTxtInfo.memo = tf.Text;
            _currentTxtInfo.color = tf.FillColor;
            // Convert.ToInt32 rounds a double to the nearest integer, with ties going to the even
            // value, so a height of 7.5 loads as 8 and 6.5 as 6.
            _currentTxtInfo.height = Convert.ToInt32(tf.Height);
            _currentTxtInfo.fontname = tf.FontFamilyName;
            _currentTxtInfo.fontstyle = tf.FontStyle;
            _currentTxtInfo.bold = (tf.FontStyle & FontStyle.Bold) != 0;
            _currentTxtInfo.italic = (tf.FontStyle & FontStyle.Italic) != 0;
            _currentTxtInfo.underline = (tf.FontStyle & FontStyle.Underline) != 0;
            _currentTxtInfo.strikeout = (tf.FontStyle & FontStyle.Strikeout) != 0;

            // Controls are filled before the handlers are attached below, so pre-filling does not
            // fire ApplyTextFigure.
            _mltf = new FrmMultiLineText();
            _mltf.te_content.EditValue = tf.Text;
            _mltf.edit_color.Color = tf.FillColor;
            _mltf.te_height.EditValue = Convert.ToInt32(tf.Height).ToString();
            _mltf.edit_font.EditValue = tf.FontFamilyName;
            if (tf.FontStyle.Equals(FontStyle.Bold))
                _mltf.chb_bold.Checked = true;
            else if (tf.FontStyle.Equals(FontStyle.Italic))
                _mltf.chb_italic.Checked = true;
            else if (tf.FontStyle.Equals(FontStyle.Strikeout))
                _mltf.chb_strikeout.Checked = true;
            else if (tf.FontStyle.Equals(FontStyle.Underline))
                _mltf.chb_underline.Checked = true;

            _mltf.chb_bold.CheckedChanged += chb_bold_CheckedChanged;
            _mltf.chb_italic.CheckedChanged += chb_italic_CheckedChanged;
            _mltf.chb_underline.CheckedChanged += chb_underline_CheckedChanged;
            _mltf.chb_strikeout.CheckedChanged += chb_strikeout_CheckedChanged;
            _mltf.te_height.EditValueChanged += te_height_EditValueChanged;
            _mltf.edit_color.ColorChanged += edit_color_ColorChanged;
            _mltf.edit_font.EditValueChanged += edit_font_EditValueChanged;
            _mltf.te_content.EditValueChanged += te_content_EditValueChanged;

            if (_editTxtFigure != null)
            {
                // The preview takes the original figure's rotation, about its bottom-left corner,
                // and its Tag. Because edit mode later changes this object in place instead of
                // recreating it, both are kept through every rebuild.
                _redrawTextFigure = _redrawTextFigure.RotateAt(_editTxtFigure.RotationAngle, new PointD(_redrawTextFigure.FitBox.Left, _redrawTextFigure.FitBox.Bottom)) as TextFigure;
                _redrawTextFigure.Tag = _editTxtFigure.Tag;
            }

            CreateTextFigureAction();
        }

        void UISetting()
        {  
            _mltf = new FrmMultiLineText();
            _mltf.chb_bold.CheckedChanged += chb_bold_CheckedChanged;
            _mltf.chb_italic.CheckedChanged += chb_italic_CheckedChanged;
            _mltf.chb_underline.CheckedChanged += chb_underline_CheckedChanged;
            _mltf.chb_strikeout.CheckedChanged += chb_strikeout_CheckedChanged;
            _mltf.te_height.EditValueChanged += te_height_EditValueChanged;
            _mltf.edit_color.ColorChanged += edit_color_ColorChanged;
            _mltf.edit_font.EditValueChanged += edit_font_EditValueChanged;
            _mltf.te_content.EditValueChanged += te_content_EditValueChanged;
        }

        void CreateTextFigureAction()
        {
            // The dialog is modal; every preview update happens through the control handlers while
            // it is open.
            if (_mltf.ShowDialog() == DialogResult.OK)
            {
                // Nothing is recorded unless both the typed content and the preview text are
                // non-empty, so an OK with empty text adds nothing.
                if (!String.IsNullOrEmpty(_currentTxtInfo.memo) && !String.IsNullOrEmpty(_redrawTextFigure.Text))
                {
                    IFigure ff = _redrawTextFigure.Copy();
                    
                    if (_editModeChk)
                    {
                        // The copy is moved so its bottom-left corner lands on the original's
                        // bottom-left corner. For example, an original at (20, 10) and a copy at
                        // (0, 0) give a move of (20, 10).
                        ff.Move(new Vector2D(_editTxtFigure.FitBox.Left - ff.FitBox.Left, _editTxtFigure.FitBox.Bottom - ff.FitBox.Bottom));
                        // The original is deleted before the copy is created, so the edit is
                        // recorded as a replacement.
                        _design.Presentor.FigureContainer.ActionManager.RecordAction(new DeleteFigureAction(_editTxtFigure, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));
                    }

                    _design.Presentor.FigureContainer.ActionManager.RecordAction(new CreateFigureAction(ff, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));
                }
            }
            
            // Selection mode is restored whether the dialog ended with OK or not.
            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll(true);
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            if (_mltf.btn_cancel.DialogResult == DialogResult.Cancel)
            {
                _mltf.Close();
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }
        }

        private void te_content_EditValueChanged(object sender, EventArgs e)
        {
            string memo = (sender as MemoEdit).EditValue.ToString();
            // Line breaks are removed, so "AB\r\nCD" becomes "ABCD" and the preview holds a single
            // line.
            memo = memo.Replace("\r\n", "");

            if (!string.IsNullOrEmpty(memo))
                _currentTxtInfo.memo = memo;
            else
                _currentTxtInfo.memo = "";
            ApplyTextFigure();
        }

        private void edit_font_EditValueChanged(object sender, EventArgs e)
        {
            string fontname = (sender as FontEdit).EditValue.ToString();
            // An empty font name keeps the previous font.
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
            string height = (sender as TextEdit).EditValue.ToString();
            // An empty height keeps the previous height; a non-empty value must parse as an
            // integer for Convert.ToInt32.
            if (!string.IsNullOrEmpty(height))
                _currentTxtInfo.height = Convert.ToInt32(height);
            ApplyTextFigure();
        }

        private void chb_strikeout_CheckedChanged(object sender, EventArgs e)
        {
            bool strikeout = (sender as CheckButton).Checked;
            _currentTxtInfo.strikeout = strikeout;
            ApplyTextFigure();
        }

        private void chb_underline_CheckedChanged(object sender, EventArgs e)
        {
            bool underline = (sender as CheckButton).Checked;
            _currentTxtInfo.underline = underline;
            ApplyTextFigure();
        }

        private void chb_italic_CheckedChanged(object sender, EventArgs e)
        {
            bool italic = (sender as CheckButton).Checked;
            _currentTxtInfo.italic = italic;
            ApplyTextFigure();
        }

        private void chb_bold_CheckedChanged(object sender, EventArgs e)
        {
            bool bold = (sender as CheckButton).Checked;
            _currentTxtInfo.bold = bold;
            ApplyTextFigure();
        }
        public void OnMouseDown(MouseEventArgs e)
        {
            // The tool responds only while _clickCounter is -1; raising it on the first left click
            // stops later clicks from reopening the dialog.
            if (_clickCounter == -1)
            {
                if (e.Button == MouseButtons.Left)
                {
                    IncreaseClickCounter();
                    // The click position is stored before the dialog opens, so each preview
                    // rebuilt while the dialog is open is anchored there.
                    SetPoint(e.Location, ref _mouseClickPoint);
                    CreateTextFigureAction();
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            // The preview and the legend are drawn only in insert mode; edit mode draws nothing
            // here.
            if (!_editModeChk)
            {
                if (CanDraw)
                {
                    if (!String.IsNullOrEmpty(_currentTxtInfo.memo))
                    {
                        Pen textPen = GraphicsFactory.GetPen("textPen");
                        textPen.Color = _redrawTextFigure.FillColor;
                        SolidBrush textBrush = new SolidBrush(_redrawTextFigure.FillColor);
                        _redrawTextFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, textPen, textBrush);
                    }
                }

                // The legend is drawn at 15× scale, with 1.2-unit steps giving rows about 18
                // pixels apart, and the transform is reset afterwards.
                graphics.ScaleTransform(15f, 15f);
                double y = 0;
                graphics.DrawString("[Insert Mode]", GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, (float)y);
                y = y + 1.2;
                graphics.DrawString("Please select Insert Point.", GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.Yellow, 0, (float)y);
                y = y + 1.2;
                graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, (float)y);
                graphics.ResetTransform();
            }
            // In edit or point-and-angle mode, once CanDraw is false the view goes back to
            // selection mode and is redrawn.
            if((_editModeChk && !CanDraw) || (_dimModeChk && !CanDraw))
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }

        }
        void ApplyTextFigure()
        {
            // The style flags are combined, so every checked flag is applied.
            FontStyle fs = FontStyle.Regular;
            if (_currentTxtInfo.bold)
                fs |= FontStyle.Bold;
            if (_currentTxtInfo.italic)
                fs |= FontStyle.Italic;
            if (_currentTxtInfo.underline)
                fs |= FontStyle.Underline;
            if (_currentTxtInfo.strikeout)
                fs |= FontStyle.Strikeout;

            // With empty content the preview keeps its last text and settings.
            if (!string.IsNullOrEmpty(_currentTxtInfo.memo))
            {
                // Changing the preview in place keeps the rotation and Tag copied from the
                // original in the constructor.
                if (_editModeChk)
                {
                    _redrawTextFigure.Text = _currentTxtInfo.memo;
                    _redrawTextFigure.FillColor = _currentTxtInfo.color;
                    _redrawTextFigure.Height = _currentTxtInfo.height;
                    _redrawTextFigure.FontFamilyName = _currentTxtInfo.fontname;
                    _redrawTextFigure.FontStyle = fs;
                }
                else
                {
                    // Each rebuild makes a new figure at the insertion point, so any earlier
                    // rotation is dropped before _angle is applied again below.
                    _redrawTextFigure = new TextFigure(_currentTxtInfo.memo, _currentTxtInfo.fontname, fs, new PointD(_mouseClickPoint.X, _mouseClickPoint.Y), _currentTxtInfo.height);
                    _redrawTextFigure.FillColor = _currentTxtInfo.color;
                }

                // Text bound boxes depend on the view handler, so they are recomputed before the
                // preview's FitBox is used for rotation or drawing.
                FigureItemUtil.SetTextBoundBoxes(_redrawTextFigure, _design.Presentor.View.ViewHandler);
                _design.Presentor.View.UpdateDynamicView();
            }
            // Rotation is about the preview's bottom-left corner, the same corner
            // CreateTextFigureAction aligns in edit mode.
            if (_angle != 0)
                _redrawTextFigure = _redrawTextFigure.RotateAt(_angle, new PointD(_redrawTextFigure.FitBox.Left, _redrawTextFigure.FitBox.Bottom)) as TextFigure;
        }
        /// <summary>
        /// Dialog state with defaults: Arial, white, height 7, empty text, no style flags.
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
            }
            public string fontname { get; set; }
            public Color color { get; set; }
            public int height { get; set; }
            public string memo { get; set; }
            public bool bold { get; set; }
            public bool italic { get; set; }
            public bool underline { get; set; }
            public bool strikeout { get; set; }
            /// <summary>
            /// ApplyTextFigure builds the style from the four flags above rather than from this
            /// value, which only the TextFigure constructor sets.
            /// </summary>
            public FontStyle fontstyle { get; set; }
        }
    }
}
