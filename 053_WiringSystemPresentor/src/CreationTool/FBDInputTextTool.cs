/*
 * Places a free text figure. The first left click fixes an anchor at the last mouse position,
 * creates an empty TextFigure there and opens a TextInputForm whose editors are wired to handlers.
 * Every edit calls ApplyText, which rebuilds the figure from the form values and recomputes the
 * caret through GetCursorPosition. A 200 ms timer flips m_timerBool and repaints, so Redraw blinks
 * the caret beside a crosshair at the anchor. Closing the form with OK deletes any figure with the
 * same unique name and creates the non-empty text through recorded actions; the timer then stops
 * and selection mode returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using ZenbeNex.View;
using ZenbeNex;
using DevExpress.XtraEditors;
using WiringSystem.Presentor.Gui.FBD_UI;
// using WiringSystem.Model.HarnessBoards; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.Kernel;

namespace WiringSystem.Presentor.CreationTool
{
    public class FBDInputTextTool : BaseDrawTool, IController
    {
        /// <summary>
        /// Created in the constructor, but shown with its events subscribed only on the first pick.
        /// </summary>
        TextInputForm m_textform = null;

        /// <summary>
        /// Last mouse position in CAD coordinates, updated by OnMouseMove.
        /// </summary>
        PointD m_mousePt;
        /// <summary>
        /// m_selectPt stays empty until the first left click. Because m_typechk is never set to true
        /// here, that click always sets the anchor from the last mouse position.
        /// </summary>
        PointD m_selectPt = PointD.Empty;
        TextFigure m_text = null;
        /// <summary>
        /// Set by the first left click; later clicks are ignored, so the tool takes only one
        /// anchor.
        /// </summary>
        bool m_picking;
        /// <summary>
        /// Caret index within the memo text, in characters; GetCursorPosition measures the text in
        /// front of it.
        /// </summary>
        int m_cursorIndex;
        /// <summary>
        /// Caret line length in CAD units, taken from the text's fit-box height; Redraw draws the
        /// caret from m_cursorPt by this amount.
        /// </summary>
        double m_cursorHeight;
        PointD m_cursorPt;
        bool m_typechk = false;
        Timer m_timer;
        /// <summary>
        /// Caret visibility, flipped on each timer tick, giving 200 ms on and 200 ms off.
        /// </summary>
        bool m_timerBool;

        public FBDInputTextTool(ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            m_mousePt = new PointD(0, 0);
            m_picking = false;
            m_cursorIndex = 0;
            m_cursorHeight = 10;
            m_cursorPt = new PointD(0, 0);

            // Set the cursor
            m_view.CurrentCursor = Cursors.UpArrow;


            // Timer here resolves to the Windows Forms timer, so ticks run on the UI thread; it
            // starts before any click and is stopped only in fbdTextUI_FormClosed.
            m_timer = new Timer();
            m_timer.Interval = 200;
            m_timer.Tick += m_timer_Tick;
            m_timer.Start();

            m_textform = new TextInputForm();
        }

        public FBDInputTextTool(ICadPresentor cp) : this(cp.SelectionService, cp.FigureContainer, cp.View, Color.WhiteSmoke)
        {
        }

        void m_timer_Tick(object sender, EventArgs e)
        {
            if (m_timerBool)
                m_timerBool = false;
            else
                m_timerBool = true;

            // Any exception from the repaint is swallowed so the blinking carries on.
            try { if (m_view != null) m_view.UpdateDynamicView(); }
            catch { }
        }

        /// <summary>
        /// Each attached handler calls ApplyText, so a change in text, caret click, font, size,
        /// colour or bold rebuilds the preview.
        /// </summary>
        private void ShowUIAndEvent()
        {
            m_textform.Show();
            m_textform.FormClosing += new FormClosingEventHandler(fbdTextUI_FormClosing);
            m_textform.FormClosed += new FormClosedEventHandler(fbdTextUI_FormClosed);

            m_textform._memoEdit.EditValueChanged += new EventHandler(_memoEdit_EditValueChanged);
            m_textform._memoEdit.MouseClick += new MouseEventHandler(_memoEdit_MouseClick);
            m_textform._checkButtonBold.CheckedChanged += new EventHandler(_checkButtonBold_CheckedChanged);
            m_textform._colorEditFontColor.EditValueChanged += new EventHandler(_colorEditFontColor_EditValueChanged);
            m_textform._comboBoxFontSize.EditValueChanged += new EventHandler(_comboBoxFontSize_EditValueChanged);
            m_textform._fontEdit.EditValueChanged += new EventHandler(_fontEdit_EditValueChanged);
        }

        #region IController 멤버
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The anchor comes from the last position stored by OnMouseMove, not from e.Location.
            if (!m_picking)
            {
                m_picking = true;
                if (!m_typechk)
                {
                    m_selectPt = new PointD(m_mousePt.X, m_mousePt.Y);
                }
                // The empty figure gives ApplyText a position to reuse; its bound boxes are set so
                // FitBox.Height can seed the caret height.
                m_text = new TextFigure("", m_selectPt, 10);
                m_text.SetTextBoundBoxes(m_view.ViewHandler);
                m_text.SetBoundBoxes();

                ShowUIAndEvent();

                m_cursorIndex = m_textform._memoEdit.SelectionStart;
                m_cursorHeight = m_text.FitBox.Height;
                // Arial, regular, size 10 match the values used for the empty figure.
                m_cursorPt = GetCursorPosition(@"Arial", FontStyle.Regular, m_selectPt, 10);

                m_view.CurrentCursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Replaces m_text with a new TextFigure built from the form, keeping the old position, tag
        /// and rotation, then refreshes the caret index, height and position and repaints.
        /// </summary>
        private void ApplyText()
        {
            string valueText = m_textform.m_memoTxt;
            string fontFamilyName = m_textform._fontEdit.Text;
            FontStyle fontStyle = FontStyle.Regular;
            if (m_textform._checkButtonBold.Checked)
                fontStyle = FontStyle.Bold;
            double fontSize = 1.0;
            try
            {
                // A size that does not parse as a number leaves the default of 1.0, since the
                // exception is swallowed.
                fontSize = Convert.ToDouble(m_textform._comboBoxFontSize.Text);
            }
            catch { }
            Color fontColor = m_textform._colorEditFontColor.Color;

            PointD pt = new PointD(m_text.X, m_text.Y);

            var tag = m_text.Tag;
            var angle = m_text.RotationAngle;
            m_text = new TextFigure(valueText, fontFamilyName, fontStyle, pt, fontSize);
            m_text.Tag = tag;
            m_text.RotationAngle = angle;
            m_text.FillColor = fontColor;
            // Both bound-box calls must run before FitBox is read for the caret height below.
            m_text.SetTextBoundBoxes(m_view.ViewHandler);
            m_text.SetBoundBoxes();

            m_cursorIndex = m_textform._memoEdit.SelectionStart;
            m_cursorHeight = m_text.FitBox.Height;
            m_cursorPt = GetCursorPosition(fontFamilyName, fontStyle, pt, fontSize);
            m_view.UpdateDynamicView();
        }

        /// <summary>
        /// Measures a figure of the text in front of m_cursorIndex at the same font and position;
        /// with text "ABCD" and index 2 it measures "AB" and returns the bottom-right of its fit
        /// box. An empty prefix measures a single space and returns its bottom-left, putting the
        /// caret at the start.
        /// </summary>
        PointD GetCursorPosition(string fontFamilyName, FontStyle fontStyle, PointD pt, double fontSize)
        {
            string cutText = m_text.Text;
            // Remove(index) keeps the first index characters; an index at or past the end keeps
            // the whole text.
            if (m_cursorIndex < cutText.Length)
                cutText = m_text.Text.Remove(m_cursorIndex);

            if (string.IsNullOrEmpty(cutText))
            {
                // A zero height falls back to the font size box value, or to 1 if that does not
                // parse.
                if (m_cursorHeight == 0)
                {
                    m_cursorHeight = 1;
                    try
                    {
                        m_cursorHeight = Convert.ToDouble(m_textform._comboBoxFontSize.Text);
                    }
                    catch { }
                }

                cutText = " ";
                TextFigure cutFigure = new TextFigure(cutText, fontFamilyName, fontStyle, pt, fontSize);
                cutFigure.SetTextBoundBoxes(m_view.ViewHandler);
                cutFigure.SetBoundBoxes();
                return new PointD(cutFigure.FitBox.Left, cutFigure.FitBox.Bottom);
            }
            else
            {
                TextFigure cutFigure = new TextFigure(cutText, fontFamilyName, fontStyle, pt, fontSize);
                cutFigure.SetTextBoundBoxes(m_view.ViewHandler);
                cutFigure.SetBoundBoxes();
                return new PointD(cutFigure.FitBox.Right, cutFigure.FitBox.Bottom);
            }
        }

        private void fbdTextUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without an OK result is cancelled, so the form stays open until OK.
            if (m_textform.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
        }

        private void fbdTextUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_textform.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                //instead, repalce the figure
                IFigure deleteFigure = m_figureCtner.FindFigure(m_text.UniqueName);
                if (deleteFigure != null)
                {
                    GuiLabs.Undo.IAction action;
                    action = new DeleteFigureAction(deleteFigure, m_figureCtner, m_selService, -1);
                    m_figureCtner.ActionManager.RecordAction(action);
                }

                if (!string.IsNullOrEmpty(m_text.Text))
                {
                    GuiLabs.Undo.IAction action;
                    action = new CreateFigureAction(m_text, m_figureCtner, m_selService, -1);
                    m_figureCtner.ActionManager.RecordAction(action);
                }

                m_view.RenderAll(true);
            }

            // The timer is disposed and cleared here, so the blink stops and m_timer cannot be
            // used after the form closes.
            m_timer.Stop();
            m_timer.Dispose();
            m_timer = null;
            
            // Returning to selection mode ends the tool.
            m_view.RestoreSelectionMode();
        }

        private void _fontEdit_EditValueChanged(object sender, EventArgs e)
        {
            ApplyText();
        }

        private void _comboBoxFontSize_EditValueChanged(object sender, EventArgs e)
        {
            ApplyText();
        }

        private void _colorEditFontColor_EditValueChanged(object sender, EventArgs e)
        {
            ApplyText();
        }

        private void _checkButtonBold_CheckedChanged(object sender, EventArgs e)
        {
            ApplyText();
        }

        private void _memoEdit_EditValueChanged(object sender, EventArgs e)
        {
            ApplyText();
        }

        private void _memoEdit_MouseClick(object sender, MouseEventArgs e)
        {
            ApplyText();
        }

        private void _memoEdit_KeyDown(object sender, KeyEventArgs e)
        {
            ApplyText();
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Only stores the converted position; the next first click takes it as the anchor.
            ViewUtil.ConvertToCadCoord(m_view, e.Location, ref m_mousePt);
            m_view.UpdateDynamicView();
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
            if (m_text != null)
            {
                // Pen and brush both use the text's fill colour; empty text is not drawn.
                if (!string.IsNullOrEmpty(m_text.Text))
                {
                    Pen pen = GraphicsFactory.GetPen("textPen");
                    pen.Color = m_text.FillColor;
                    SolidBrush fillBrush = new SolidBrush(m_text.FillColor);
                    m_text.HighlightDraw(graphics, m_view.ViewHandler, pen, fillBrush);
                }
            }

            if (!m_typechk)
            {
                if (m_picking)
                {
                    //기준점 선그리기
                    float fPosX = (float)m_view.ViewHandler.XPositionToPixel(m_selectPt.X);
                    float fPosY = (float)m_view.ViewHandler.YPositionToPixel(m_selectPt.Y);

                    // After the pick, a solid yellow-green crosshair reaching 14 pixels each way
                    // marks the anchor.
                    Pen tracePen1 = new Pen(System.Drawing.Color.YellowGreen, 2);
                    graphics.DrawLine(tracePen1, fPosX - 14, fPosY, fPosX + 14, fPosY);
                    graphics.DrawLine(tracePen1, fPosX, fPosY - 14, fPosX, fPosY + 14);

                    // While the blink flag is on, a vertical caret line runs from m_cursorPt to
                    // m_cursorPt.Y plus m_cursorHeight, converted from CAD units to pixels.
                    if (m_timerBool)
                    {
                        float fCurPosX = (float)m_view.ViewHandler.XPositionToPixel(m_cursorPt.X);
                        float fCurPosY = (float)m_view.ViewHandler.YPositionToPixel(m_cursorPt.Y);
                        float fCurPos2X = (float)m_view.ViewHandler.XPositionToPixel(m_cursorPt.X);
                        float fCurPos2Y = (float)m_view.ViewHandler.YPositionToPixel(m_cursorPt.Y + m_cursorHeight);
                        graphics.DrawLine(tracePen1, fCurPosX, fCurPosY, fCurPos2X, fCurPos2Y);

                    }
                }

                else
                {
                    // Before the pick, a red dotted crosshair follows the mouse.
                    float fPosX = (float)m_view.ViewHandler.XPositionToPixel(m_mousePt.X);
                    float fPosY = (float)m_view.ViewHandler.YPositionToPixel(m_mousePt.Y);

                    Pen tracePen2 = new Pen(System.Drawing.Color.Red, 2);
                    tracePen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    graphics.DrawLine(tracePen2, fPosX - 14, fPosY, fPosX + 14, fPosY);
                    graphics.DrawLine(tracePen2, fPosX, fPosY - 14, fPosX, fPosY + 14);
                }
            }


            // draw screen text
            string text1 = "Cancel : ESC";
            string text2 = "Input Text!";

            System.Drawing.Font font = GraphicsFactory.GetFont("Arial");
            // Scaling by 15 puts the second line's 1.2 offset at 18 pixels; ResetTransform keeps
            // later drawing unscaled.
            graphics.ScaleTransform(15.0f, 15.0f);
            graphics.DrawString(text1, font, Brushes.White, 0.0f, 0.0f);
            graphics.DrawString(text2, font, Brushes.White, 0.0f, 1.2f);
            graphics.ResetTransform();
        }

        #endregion

        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= -1 ;
            }
        }

        private bool CanCreate
        {
            get
            {
                // True only while the click counter is exactly zero.
                return m_clickCounter == 0;
            }
        }
    }
}
