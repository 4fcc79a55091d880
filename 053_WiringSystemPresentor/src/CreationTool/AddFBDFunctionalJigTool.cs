/*
 * Places a jig from a two-click rectangle that typed numbers can resize. The first left click
 * records the start point and adds a TextBox to the active CadControl. Mouse moves then stretch a
 * preview rectangle to the cursor and keep the box beside it with focus. A second click, or a
 * second accepted Enter in the box (width first, then height), calls CreateFigure. CreateFigure
 * builds the outline chosen by the jig name, positions it, runs FBDJigCreation, disposes the box
 * and restores selection mode. Escape in the view or in the box disposes the box and restores
 * selection mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Labeling; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
// using Lemonade.Shape2d; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// 지그 를 추가 하는 CreationTool 입니다.
    /// </summary>
    public class AddFBDFunctionalJigTool : CreateHarnessTool, IController
    {
        #region constructor
        public AddFBDFunctionalJigTool(IHarnessDesign design, Jig jigDB, IFigure nodeF, double rotAngle)
            : base(design)
        {
            m_movePoint = new PointD(0, 0);
            m_font = new Font("Arial", 15);
            m_jigDB = jigDB;
            m_nodeF = nodeF;
            m_rotAngle = rotAngle;
            // Cast with as, so it is null when the presentor is not a CadControl; OnMouseDown adds
            // the text box to it.
            m_activeCadcontrol = Design.Presentor as CadControl;
            // The preview rectangle starts with zero size at the origin and is reshaped by
            // MakeFigure.
            m_rectFig = new RectangleFigure(0, 0, 0, 0);
            m_rectFig.StrokeColor = Color.White;
        }
        #endregion
        #region private member
        private PointD m_movePoint;
        private Jig m_jigDB;
        private Font m_font;
        private IFigure m_nodeF;
        private double m_rotAngle;
        private TextBox m_textBox;
        private CadControl m_activeCadcontrol;
        private RectangleFigure m_rectFig;
        /// <summary>
        /// Counts accepted Enter presses in the text box: 1 after a valid width, 2 after a valid
        /// height.
        /// </summary>
        private int m_enterCount = 0;
        /// <summary>
        /// Typed width and height; when both are 0, CreateFigure uses the dragged rectangle as it
        /// is.
        /// </summary>
        private double m_width = 0;
        private double m_height = 0;
        #endregion

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            IncreaseClickCounter();
            // After IncreaseClickCounter, 0 marks the first click and 1 the second.
            if (m_clickCounter == 0)
            {
                SetPoint(e.Location, ref m_startPoint);
                // The end point starts equal to the start, so the preview has zero size until the
                // mouse moves.
                m_endPoint.X = m_startPoint.X;
                m_endPoint.Y = m_startPoint.Y;
                m_textBox = new TextBox();
                m_textBox.Text = "0";
                m_textBox.Size = new Size(70, 30);
                m_textBox.KeyDown += m_textBox_KeyDown;
                m_activeCadcontrol.Controls.Add(m_textBox);
            }

            // Second click: resets the counter, takes the click point as the end point and creates
            // the jig, with typed sizes taking precedence over the drag.
            if (m_clickCounter == 1)
            {
                InitClickCounter();
                MakeFigure(e.Location);
                CreateFigure();
                m_textBox.Dispose();
                Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);
            // CanDraw holds from the first click on (counter >= 0), which is also when m_textBox
            // exists.
            if (CanDraw)
            {
                MakeFigure(e.Location);
                // Keeps the box 20 pixels right of the cursor and reselects its text, so typing
                // replaces the value shown.
                m_textBox.Location = new Point(e.X + 20, e.Y);
                m_textBox.SelectAll();
                m_textBox.Focus();
                m_textBox.Refresh();
                Design.Presentor.View.UpdateDynamicView();

            }
            m_toolSnapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (m_textBox != null) m_textBox.Dispose();
                Design.Presentor.View.RestoreSelectionMode();
            }

        }
        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {
            Font font = GraphicsFactory.GetFont("Arial");
            // Redraw treats -1 as no click yet and 0 as one click; the preview rectangle is drawn
            // in every state.
            if (m_clickCounter == -1)
            {
                string str = "JIG Insert Mode";
                string strS1 = "[Select First Node]";
                string strS2 = "[        ]";
                string strS3 = "ESC : Cancel";
                graphics.ScaleTransform(15, 15);
                graphics.DrawString(str, font, Brushes.White, 0, 0);
                graphics.DrawString(strS1, font, Brushes.Yellow, 0, 1.2f);
                graphics.DrawString(strS2, font, Brushes.Yellow, 0, 2.4f);
                graphics.DrawString(strS3, font, Brushes.White, 0, 3.6f);
                graphics.ResetTransform();
            }
            else if (m_clickCounter == 0)
            {
                string str = "JIG Insert Mode";
                string strS1 = "[Complete]";
                string strS2 = "[Select Second Node]";
                string strS3 = "ESC : Cancel";
                graphics.ScaleTransform(15, 15);
                graphics.DrawString(str, font, Brushes.White, 0, 0);
                graphics.DrawString(strS1, font, Brushes.Yellow, 0, 1.2f);
                graphics.DrawString(strS2, font, Brushes.Yellow, 0, 2.4f);
                graphics.DrawString(strS3, font, Brushes.White, 0, 3.6f);
                graphics.ResetTransform();
            }
            if (m_rectFig != null) m_rectFig.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
        }
        /// <summary>
        /// Normalises the rectangle so X1 ≤ X2 and Y1 ≤ Y2 whichever way the drag went; e.g. start
        /// (10, 5) and end (2, 8) give X1 2, X2 10, Y1 5, Y2 8.
        /// </summary>
        private void MakeFigure(Point mouseLocation)
        {
            SetPoint(mouseLocation, ref m_endPoint);

            m_rectFig.X1 = m_startPoint.X;
            m_rectFig.Y1 = m_startPoint.Y;
            m_rectFig.X2 = m_endPoint.X;
            m_rectFig.Y2 = m_endPoint.Y;

            if (m_startPoint.X > m_endPoint.X)
            {
                m_rectFig.X1 = m_endPoint.X;
                m_rectFig.X2 = m_startPoint.X;
            }
            if (m_startPoint.Y > m_endPoint.Y)
            {
                m_rectFig.Y1 = m_endPoint.Y;
                m_rectFig.Y2 = m_startPoint.Y;
            }
        }
        public override bool CanDraw
        {
            get { return m_clickCounter >= 0; }
        }

        /// <summary>
        /// The first Enter parses the width and resets the text to "0" for the height; the second
        /// parses the height and creates the figure. A value that fails to parse undoes the count,
        /// so the same entry is asked for again.
        /// </summary>
        void m_textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                m_enterCount++;
                if (m_enterCount == 1)
                {
                    if (!double.TryParse(m_textBox.Text, out m_width)) { m_enterCount--; return; }
                    m_textBox.Text = "0";
                    
                }
                if (m_enterCount == 2)
                {
                    if (!double.TryParse(m_textBox.Text, out m_height)) { m_enterCount--; return; }
                    CreateFigure();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                m_textBox.Dispose();
                Design.Presentor.View.RestoreSelectionMode();
            }
        }
        private void CreateFigure()
        {
            List<IFigure> fig_Arr = new List<IFigure>();
            // Inset between the two outlines of the "끝단지그" shape, also subtracted when aligning to
            // m_nodeF; it stays 0 for other names.
            double bias = 0.0;
            Color lineColor = Color.White;
            string jigForm = string.Empty;
            m_rectFig.X1 = m_startPoint.X;
            m_rectFig.Y1 = m_startPoint.Y;
            // With no typed size the rectangle spans start to end. Otherwise it runs from the
            // start by the typed amounts; e.g. start (100, 50), width 30 and height 20 give a far
            // corner of (130, 70).
            if (m_width == 0 && m_height == 0)
            {
                m_rectFig.X2 = m_endPoint.X;
                m_rectFig.Y2 = m_endPoint.Y;
            }
            else
            {
                m_rectFig.X2 = m_startPoint.X+ m_width;
                m_rectFig.Y2 = m_startPoint.Y + m_height;
            }
            
            

            // For "성형지그", a single closed outline is built directly at the rectangle's drawing
            // coordinates.
            if (m_jigDB.Name.Equals("성형지그"))
            {
                PointD[] points_Arr = new PointD[4]{new PointD(m_rectFig.X1,m_rectFig.Y1), new PointD(m_rectFig.X2, m_rectFig.Y1), 
                    new PointD(m_rectFig.X2, m_rectFig.Y2),new PointD(m_rectFig.X1, m_rectFig.Y2)};
                PolylineFigure polyF = new PolylineFigure(points_Arr, true);
                polyF.StrokeColor = lineColor;
                polyF.SetBoundBoxes();
                fig_Arr.Add(polyF);
                jigForm = "성형지그";
            }
            else if (m_jigDB.Name.Equals("끝단지그"))
            {
                // This shape is built at the origin from absolute sizes, with an inner outline
                // inset by bias on every side; e.g. width 40 and height 20 give an inner rectangle
                // from (5, 5) to (35, 15). It is moved into place below.
                double height = Math.Abs(m_rectFig.Height);
                double width = Math.Abs(m_rectFig.Width);
                
                bias = 5;
                PointD[] out_points_Arr = new PointD[4]{new PointD(0,0), new PointD(width, 0), 
                    new PointD(width,height),new PointD(0, height)};
                PointD[] in_points_Arr = new PointD[4]{new PointD(0 + bias,0 + bias), new PointD(width - bias, 0 + bias), 
                    new PointD(width- bias,height- bias), new PointD(0+ bias, height-bias)};

                PolylineFigure out_polyF = new PolylineFigure(out_points_Arr, true);
                out_polyF.StrokeColor = lineColor;
                out_polyF.SetBoundBoxes();
                fig_Arr.Add(out_polyF);

                PolylineFigure in_polyF = new PolylineFigure(in_points_Arr, true);
                in_polyF.StrokeColor = lineColor;
                in_polyF.SetBoundBoxes();
                fig_Arr.Add(in_polyF);
                jigForm = "끝단지그";
            }

            CompoundFigure compF = new CompoundFigure(fig_Arr);
            compF.SetBoundBoxes();
            // With a node figure, the move puts the compound's left edge bias units left of the
            // node's centre X and its centre Y on the node's centre Y; e.g. node centre (200,
            // 100), left 0, centre Y 10 and bias 5 give a move of (195, 90).
            if (m_nodeF != null && compF != null)
            {
                Vector2D dir = new Vector2D((m_nodeF.FitBox.CenterX) - compF.FitBox.Left-bias, m_nodeF.FitBox.CenterY - compF.FitBox.CenterY);
                compF.Move(dir);
                compF.Tag = jigForm;
                compF.SetBoundBoxes();
            }
            else
            {
                // Without a node, only the "끝단지그" shape, built at the origin, needs moving, to the
                // smaller X and smaller Y of the rectangle.
                if (jigForm == "끝단지그")
                    compF.Move(new Vector2D(Math.Min(m_rectFig.X1, m_rectFig.X2), Math.Min(m_rectFig.Y1, m_rectFig.Y2)));
                compF.Tag = jigForm;
                compF.SetBoundBoxes();
            }

            // The creation action receives the node figure and angle given to the constructor.
            FBDJigCreation jigCreation = new FBDJigCreation(Design, m_jigDB, compF, m_nodeF, m_rotAngle, string.Empty);
            jigCreation.Execute();
            m_textBox.Dispose();
            Design.Presentor.View.RenderAll(true);
            Design.Presentor.View.RestoreSelectionMode();
        }
    }
}
