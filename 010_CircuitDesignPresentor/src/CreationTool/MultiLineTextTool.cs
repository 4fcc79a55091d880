/*
 * Creates or edits a multi-line text figure through the modal FrmMultiLineText dialog. The plain
 * constructor waits for one left click to fix the insertion point and then opens the dialog. The
 * point-and-angle constructor opens the dialog at once at a given point and rotates the text by
 * that angle. The edit constructor loads an existing figure into the dialog and, on OK, replaces
 * that figure. Every change in a dialog control updates the shared TextInfo and rebuilds the
 * preview figure in ApplyTextFigure. On OK, a copy of the preview is recorded as a create action.
 * Redraw shows the preview and instructions, or leaves the tool once drawing is no longer allowed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui.MFG;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.View;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using DevExpress.XtraEditors;
using CircuitDesignPackage;
using LocalizationPackage;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Edit;

namespace CircuitDesignPresentor.CreationTool
{
    public class MultiLineTextTool : CreateHarnessTool, IController
    {
        #region Field
        private FrmMultiLineText _mltf;
        private TextFigure _editTxtFigure;
        /// <summary>
        /// Holds the dialog's current values between change events; ApplyTextFigure builds the
        /// preview from it.
        /// </summary>
        private TextInfo _currentTxtInfo = new TextInfo();
        /// <summary>
        /// Preview figure that is redrawn live and copied when the dialog closes with OK.
        /// </summary>
        private TextFigure _redrawTextFigure = new TextFigure();
        private PointD _mouseClickPoint = new PointD(0, 0);
        /// <summary>
        /// True only when an existing figure is being edited; it switches ApplyTextFigure to update
        /// the preview in place and makes OK replace the old figure.
        /// </summary>
        private bool _editModeChk = false;
        private bool _dimModeChk = false;
        /// <summary>
        /// Rotation applied to the preview after each rebuild; zero leaves the preview unrotated.
        /// </summary>
        private double _angle = 0;
        #endregion

        #region Constructor
        public MultiLineTextTool(ICircuitDesign design)
            : base(design)
        {
            // The dialog is created and wired here but not shown until the first left click.
            UISetting();
            // OnMouseDown acts only while the counter reads -1, so just one click opens the
            // dialog.
            InitClickCounter();
        }

        public MultiLineTextTool(ICircuitDesign design, PointD pt, double angle)
            : base(design)
        {
            InitClickCounter();
            _mltf = new FrmMultiLineText();

            // event setting
            _mltf.chb_bold.CheckedChanged += new EventHandler(chb_bold_CheckedChanged);
            _mltf.chb_italic.CheckedChanged += new EventHandler(chb_italic_CheckedChanged);
            _mltf.chb_underline.CheckedChanged += new EventHandler(chb_underline_CheckedChanged);
            _mltf.chb_strikeout.CheckedChanged += new EventHandler(chb_strikeout_CheckedChanged);
            _mltf.te_height.EditValueChanged += new EventHandler(te_height_EditValueChanged);
            _mltf.edit_color.ColorChanged += new EventHandler(edit_color_ColorChanged);
            _mltf.edit_font.EditValueChanged += new EventHandler(edit_font_EditValueChanged);
            _mltf.te_content.EditValueChanged += new EventHandler(te_content_EditValueChanged);

            // The insertion point is given directly, so no click is needed, and the dialog opens
            // before the constructor returns.
            _mouseClickPoint = pt;
            _dimModeChk = true;
            _angle = angle;
            // The handlers and the angle are set before the dialog opens, so each edit rebuilds
            // and rotates the preview.
            CreateTextFigureAction();
        }

        public MultiLineTextTool(ICircuitDesign design, TextFigure tf)
            : base(design)
        {
            InitClickCounter();
            _editModeChk = true;
            _editTxtFigure = tf;
            // The existing figure's values are copied into TextInfo and the dialog before any
            // handler is attached, so these assignments do not trigger ApplyTextFigure.
            _currentTxtInfo.memo = tf.Text;
            _currentTxtInfo.color = tf.FillColor;
            // Convert.ToInt32 rounds a fractional height to the nearest integer, with halves going
            // to the even number, so 7.5 becomes 8 and 6.5 becomes 6.
            _currentTxtInfo.height = Convert.ToInt32(tf.Height);
            _currentTxtInfo.fontname = tf.FontFamilyName;
            _currentTxtInfo.fontstyle = tf.FontStyle;
            _mltf = new FrmMultiLineText();
            _mltf.te_content.EditValue = tf.Text;
            _mltf.edit_color.Color = tf.FillColor;
            _mltf.te_height.EditValue = Convert.ToInt32(tf.Height).ToString();
            _mltf.edit_font.EditValue = tf.FontFamilyName;
            // Each flag of the stored style checks its button, so a combined style such as Bold
            // plus Italic checks both.
            if ((tf.FontStyle & System.Drawing.FontStyle.Bold) != 0) { _mltf.chb_bold.Checked = true; _currentTxtInfo.bold = true; }
            if ((tf.FontStyle & System.Drawing.FontStyle.Italic) != 0) { _mltf.chb_italic.Checked = true; _currentTxtInfo.italic = true; }
            if ((tf.FontStyle & System.Drawing.FontStyle.Strikeout) != 0) { _mltf.chb_strikeout.Checked = true; _currentTxtInfo.strikeout = true; }
            if ((tf.FontStyle & System.Drawing.FontStyle.Underline) != 0) { _mltf.chb_underline.Checked = true; _currentTxtInfo.underline = true; }


            // event setting
            _mltf.chb_bold.CheckedChanged += new EventHandler(chb_bold_CheckedChanged);
            _mltf.chb_italic.CheckedChanged += new EventHandler(chb_italic_CheckedChanged);
            _mltf.chb_underline.CheckedChanged += new EventHandler(chb_underline_CheckedChanged);
            _mltf.chb_strikeout.CheckedChanged += new EventHandler(chb_strikeout_CheckedChanged);
            _mltf.te_height.EditValueChanged += new EventHandler(te_height_EditValueChanged);
            _mltf.edit_color.ColorChanged += new EventHandler(edit_color_ColorChanged);
            _mltf.edit_font.EditValueChanged += new EventHandler(edit_font_EditValueChanged);
            _mltf.te_content.EditValueChanged += new EventHandler(te_content_EditValueChanged);
            if (_editTxtFigure != null)
            {
                // The empty preview takes the edited figure's rotation and tag now; edit mode
                // later changes this same object in place, so both carry into the copy recorded on
                // OK.
                _redrawTextFigure = _redrawTextFigure.RotateAt(_editTxtFigure.RotationAngle, new PointD(_redrawTextFigure.FitBox.Left, _redrawTextFigure.FitBox.Bottom)) as TextFigure;
                _redrawTextFigure.Tag = _editTxtFigure.Tag;
            }

            CreateTextFigureAction();
        }
        #endregion

        #region Method
        private void UISetting()
        {
            _mltf = new FrmMultiLineText();

            // event setting
            _mltf.chb_bold.CheckedChanged += new EventHandler(chb_bold_CheckedChanged);
            _mltf.chb_italic.CheckedChanged += new EventHandler(chb_italic_CheckedChanged);
            _mltf.chb_underline.CheckedChanged += new EventHandler(chb_underline_CheckedChanged);
            _mltf.chb_strikeout.CheckedChanged += new EventHandler(chb_strikeout_CheckedChanged);
            _mltf.te_height.EditValueChanged += new EventHandler(te_height_EditValueChanged);
            _mltf.edit_color.ColorChanged += new EventHandler(edit_color_ColorChanged);
            _mltf.edit_font.EditValueChanged += new EventHandler(edit_font_EditValueChanged);
            _mltf.te_content.EditValueChanged += new EventHandler(te_content_EditValueChanged);
        }

        private void CreateTextFigureAction()
        {
            // ShowDialog blocks until the dialog closes; the change handlers keep the preview
            // current while it is open.
            DialogResult dialogResult = _mltf.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // OK with empty text records nothing and only restores selection mode.
                if (!string.IsNullOrEmpty(_redrawTextFigure.Text))
                {
                    IFigure textFigure = _redrawTextFigure.Copy();
                    
                    if (_editModeChk)
                    {
                        // The copy is shifted so its box's left-bottom corner matches the old
                        // figure's; with the old corner at (10,20) and the copy's at (4,5), the
                        // move is (6,15).
                        textFigure.Move(new Vector2D(_editTxtFigure.FitBox.Left - textFigure.FitBox.Left,_editTxtFigure.FitBox.Bottom - textFigure.FitBox.Bottom));
                        // The old figure is deleted before the replacement is created, so only one
                        // version stays in the container.
                        _design.Presentor.FigureContainer.ActionManager.RecordAction(new DeleteFigureAction(_editTxtFigure, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));
                    }

                    _design.Presentor.FigureContainer.ActionManager.RecordAction(new CreateFigureAction(textFigure, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));
                }
                
            }
            // Runs whatever the dialog result, so the tool always ends after the dialog closes.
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
            // Clearing the text also clears the preview's text in ApplyTextFigure.
            if (!string.IsNullOrEmpty(memo)) _currentTxtInfo.memo = memo;
            else _currentTxtInfo.memo = "";
            ApplyTextFigure(); 
        }

        private void edit_font_EditValueChanged(object sender, EventArgs e)
        {
            string fontname = (sender as FontEdit).EditValue.ToString();
            // An empty font name keeps the previous font.
            if (!string.IsNullOrEmpty(fontname)) _currentTxtInfo.fontname = fontname;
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
            string heightval = (sender as TextEdit).EditValue.ToString();
            // An empty height keeps the previous value; text that is not a whole number, such as
            // "7.5", makes Convert.ToInt32 throw FormatException.
            if (!string.IsNullOrEmpty(heightval)) _currentTxtInfo.height = Convert.ToInt32(heightval);
            ApplyTextFigure();
        }

        private void chb_strikeout_CheckedChanged(object sender, EventArgs e)
        {
             // Each style button stores its own flag, and ApplyTextFigure combines all four flags.
             bool strikeout = (sender as CheckButton).Checked;
             _currentTxtInfo.strikeout = strikeout;
             ApplyTextFigure();
            
        }

        private void chb_underline_CheckedChanged(object sender, EventArgs e)
        {
            bool underline =  (sender as CheckButton).Checked;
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

        #endregion

        #region IController Members

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the first left click is handled; the counter moves off -1, so later clicks are
            // ignored.
            if (_clickCounter == -1)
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

        #endregion

        #region Graphics Redraw
#region For Graphics TextInfo
        /// <summary>
        /// Defaults are Arial, white, height 7, empty text and no styles; fontstyle is left at its
        /// zero value, FontStyle.Regular.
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
	        public FontStyle fontstyle { get; set; }
        }
#endregion
        public void Redraw(Graphics graphics)
        {
            // Insertion mode, which includes the point-and-angle case, draws the preview and the
            // instructions; edit mode draws neither.
            if (!_editModeChk)
            {
                if (CanDraw)
                {
                    //figure
                    if (!string.IsNullOrEmpty(_currentTxtInfo.memo))
                    {
                        // The shared "textPen" is recoloured to the text's fill colour before the
                        // highlight draw.
                        Pen p = GraphicsFactory.GetPen("textPen");
                        p.Color = _redrawTextFigure.FillColor;
                        SolidBrush b = new SolidBrush(_redrawTextFigure.FillColor);
                        _redrawTextFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler,p,b);
                    }
                }
                
                // The 15x scale turns each 1.2 line step into 18 pixels; ResetTransform removes it
                // afterwards.
                graphics.ScaleTransform(15.0f, 15.0f);
                double ypos = 0.0;
                graphics.DrawString("[Insert Mode]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, (float)ypos); ypos += 1.2;
                graphics.DrawString("Please select Insert Point.", GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0, (float)ypos); ypos += 1.2;
                graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, (float)ypos);
                graphics.ResetTransform();
            }

            // && binds tighter than ||, so the tool leaves when drawing is no longer allowed in
            // either edit mode or point-and-angle mode.
            if (_editModeChk && (!CanDraw) || (_dimModeChk && (!CanDraw)))
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }
        }

        private void ApplyTextFigure()
        {
            FontStyle fstype = FontStyle.Regular;
            // Each checked flag adds its style, so the styles combine.
            if (_currentTxtInfo.bold) fstype |= FontStyle.Bold;
            if (_currentTxtInfo.italic) fstype |= FontStyle.Italic;
            if (_currentTxtInfo.underline) fstype |= FontStyle.Underline;
            if (_currentTxtInfo.strikeout) fstype |= FontStyle.Strikeout;


            // With empty text, only the preview's text is cleared, so OK then records nothing.
            if (!string.IsNullOrEmpty(_currentTxtInfo.memo))
            {
                // Editing changes the existing preview in place, keeping the rotation and tag set
                // in the edit constructor.
                if (_editModeChk)
                {
                    _redrawTextFigure.Text = _currentTxtInfo.memo;
                    _redrawTextFigure.FillColor = _currentTxtInfo.color;
                    _redrawTextFigure.Height = _currentTxtInfo.height;
                    _redrawTextFigure.FontFamilyName = _currentTxtInfo.fontname;
                    _redrawTextFigure.FontStyle = fstype;

                }
                else
                {
                    // In insert mode a new figure is built at the click point on every change, so
                    // any earlier rotation is dropped and reapplied below.
                    _redrawTextFigure = new TextFigure(_currentTxtInfo.memo, _currentTxtInfo.fontname, fstype, new PointD(_mouseClickPoint.X,_mouseClickPoint.Y),_currentTxtInfo.height);
                    _redrawTextFigure.FillColor = _currentTxtInfo.color;
                    
                }
                
                // Text bound boxes are measured through the view handler, so FitBox is correct
                // before the rotation below and the alignment on OK.
                FigureItemUtil.SetTextBoundBoxes(_redrawTextFigure, _design.Presentor.View.ViewHandler);
                _design.Presentor.View.UpdateDynamicView();

            }
            else _redrawTextFigure.Text = "";
            // Rotation turns around the box's left-bottom corner, which stays fixed, so the text
            // starts at the leader line's bend point.
            if (_angle != 0) _redrawTextFigure = _redrawTextFigure.RotateAt(_angle, new PointD(_redrawTextFigure.FitBox.Left, _redrawTextFigure.FitBox.Bottom)) as TextFigure;



        }
#endregion
        
    }
}
