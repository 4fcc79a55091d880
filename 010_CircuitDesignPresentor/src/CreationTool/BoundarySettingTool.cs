/*
 * Interactive tool that lets the user draw cavity boundary rectangles with two left clicks and
 * numbers each one. The first click fixes a start corner and mouse moves track the opposite
 * corner. The second click creates the boundary through CircuitBoundaryCreation, resets the click
 * counter and advances the hole number. Points come from the grid when Ctrl is held, otherwise
 * from the snap controller's point if it has one, otherwise from the cursor. Once the number of
 * drawn boxes reaches the form's cavity count, further clicks only show a message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using ZenbeNex.Util;

using System.Drawing;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.Symbol;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.CreationTool
{
    public class BoundarySettingTool
        : BaseDrawTool, IController
    {
        private ICircuitDesign _diagram;
        private RectangleFigure _rectF;
        private ISnapController _sc;
        private PointD _startPoint;
        private PointD _endPoint;
        /// <summary>
        /// Grid step used for both axes when snapping with Ctrl; it stays 1.0 unless the diagram
        /// has a symbol document.
        /// </summary>
        private double _gridX = 1.0;
        private Color _drawColor;
        private Color _gripColor;
        private Color _gridColor;
        /// <summary>
        /// Number shown on the box being drawn and given to the created boundary; incremented after
        /// each completed box.
        /// </summary>
        private int _holeNumber;
        /// <summary>
        /// _ongs is drawn on every redraw, _tngs only while the click counter is 0.
        /// </summary>
        private List<NoteGraphics> _ongs;
        private List<NoteGraphics> _tngs;
        /// <summary>
        /// _drawCount starts from the value passed in and counts finished boxes; once it reaches
        /// _cavityCount, no more can be drawn.
        /// </summary>
        private int _cavityCount;
        private int _drawCount;
        private bool _isAlpha;

        public BoundarySettingTool(ICircuitDesign diagram,
                                  FrmHoleNumber hole,
                                  int drawCount)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            this._diagram = diagram;
            this._rectF = new RectangleFigure(0.0, 0.0, 0.0, 0.0);
            this._sc = diagram.Presentor.SnapController;
            this._startPoint = PointD.Empty;
            this._endPoint = PointD.Empty;
            this._drawColor = System.Drawing.Color.Yellow;
            this._gripColor = System.Drawing.Color.Red;
            this._gridColor = System.Drawing.Color.LimeGreen;
            this._holeNumber = hole.GetHoleNumber();
            this._cavityCount = hole.CavityCount;
            this._drawCount = drawCount;
            this._isAlpha = hole.IsAlpha;
            if (diagram.SymDocument != null)
                this._gridX = diagram.SymDocument.Sheet.GridStepX;

            var prjSetting = new CircuitDesignPackage.Setting.ProjectSetting();
            this._ongs = NoteCreator.CreateBoundaryOneClick(prjSetting);
            this._tngs = NoteCreator.CreateBoundaryTwoClick(prjSetting);
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Limit reached: for example, cavity count 4 with 4 boxes drawn shows the message and
            // returns the view to selection mode without touching the counter.
            if (this._cavityCount <= this._drawCount)
            {
                this._diagram.App.AppendOutputTxt(LocalizationPackage.MenuStrings.NotUseBoundaryBox);
                this._diagram.Presentor.View.RestoreSelectionMode();
            }
            else
            {
                // The counter is advanced before the checks, so its new value says which click
                // this is. A value of 0 fixes the start corner, with the end set to the same
                // point. A value of 1 fixes the end corner and completes the box.
                IncreaseClickCounter();
                if (this.StartPoint)
                {
                    SetStartPoint(e.Location);
                    SetRectPoint();
                }
                if (EndPoint)
                {
                    SetEndPoint(e.Location);
                    SetRectPoint();
                    // Creation uses the rectangle and hole number as they are now. Initialize then
                    // resets the counter and advances the number for the next box, and _drawCount
                    // is raised so the limit check sees it.
                    this.ExcuteCavityBox();
                    Initialize();
                    this._drawCount++;
                    this._diagram.Presentor.View.RenderAll(true);
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // The snap controller is checked first so GetPoint can use its point. The end corner
            // follows the cursor even before a start exists, but SetRectPoint only copies it into
            // the rectangle while DrawMode holds.
            this._sc.Check(e.Location);
            this.SetEndPoint(e.Location);
            this.SetRectPoint();
            this.m_view.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        /// <summary>
        /// Layer order: notes, then the snap marker, then the label and rectangle on top.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, this._ongs);
            if (StartPoint)
            {
                EditHelper.DrawNoteGraphics(graphics, this._tngs);
            }
            this.DrawSnapPoint(graphics);
            this.DrawHoleRect(graphics);

        }
        protected override void Initialize()
        {
            this.InitClickCounter();
            this._holeNumber++;
        }

        private void DrawAnchorPoint(Graphics graphics)
        {
            if (!this.DrawMode)
                return;
            this.m_defaultPen.Color = this._gripColor;
            float cx = (float)this.m_view.ViewHandler.XPositionToPixel(this._startPoint.X);
            float cy = (float)this.m_view.ViewHandler.YPositionToPixel(this._startPoint.Y);
            float rectSize = 12f;
            float halfRect = rectSize * 0.5f;
            graphics.DrawRectangle(this.m_defaultPen, cx - halfRect, cy - halfRect, rectSize, rectSize);
        }

        private void DrawSnapPoint(Graphics graphics)
        {
            // The marker mirrors the point choice in GetPoint. With Ctrl it is a crossed 12-pixel
            // square at the end point in the grid color; otherwise the snap controller draws its
            // own point if it has one.
            bool isSnap = (Control.ModifierKeys & Keys.Control) == Keys.Control;

            if (isSnap)
            {
                this.m_defaultPen.Color = this._gridColor;
                float cx = (float)this.m_view.ViewHandler.XPositionToPixel(this._endPoint.X);
                float cy = (float)this.m_view.ViewHandler.YPositionToPixel(this._endPoint.Y);
                float rectSize = 12f;
                float halfRect = rectSize * 0.5f;
                graphics.DrawRectangle(this.m_defaultPen, cx - halfRect, cy - halfRect, rectSize, rectSize);
                float lx = cx - halfRect;
                float ty = cy - halfRect;
                float rx = cx + halfRect;
                float by = cy + halfRect;
                graphics.DrawLine(this.m_defaultPen, lx, ty, rx, by);
                graphics.DrawLine(this.m_defaultPen, lx, by, rx, ty);
            }
            else if (this._sc.ExistSnapPoint)
                this._sc.Draw(graphics);
        }


        /// <summary>
        /// The label sits at X1 + 0.2, Y2 - 2.5 in model coordinates, so it moves with the
        /// normalized rectangle.
        /// </summary>
        private void DrawHoleRect(Graphics graphics)
        {
            if (!this.DrawMode)
                return;

            // グループ番号を表示する
            PointD p = new PointD(_rectF.X1 + 0.2, _rectF.Y2 - 2.5);
            TextFigure textFigure = null;
            if (this._isAlpha)
            {
                // Alphabetic numbering maps 1 to 'A' through character code 65; for example, hole
                // 3 gives code 67, 'C'.
                var s = Convert.ToChar(this._holeNumber + 65 - 1 );
                textFigure = new TextFigure(s.ToString(), p, 2.2);
            }
            else
            {
                textFigure = new TextFigure(this._holeNumber.ToString(), p, 2.2);
            }
            
            this.m_defaultPen.Color = System.Drawing.Color.Red;
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            textFigure.HighlightDraw(graphics, this.m_view.ViewHandler, m_defaultPen, brush);

            this.m_defaultPen.Color = this._drawColor;
            this._rectF.HighlightDraw(graphics, this.m_view.ViewHandler, m_defaultPen, null);
        }

        /// <summary>
        /// Copies the corners into the figure with X1 &lt;= X2 and Y1 &lt;= Y2; for example, start
        /// (5, 8) and end (2, 3) give X1 2, X2 5, Y1 3, Y2 8. Returns false and leaves the figure
        /// alone when DrawMode is off.
        /// </summary>
        private bool SetRectPoint()
        {
            if (!this.DrawMode)
                return false;
            this._rectF.X1 = this._startPoint.X;
            this._rectF.Y1 = this._startPoint.Y;
            this._rectF.X2 = this._endPoint.X;
            this._rectF.Y2 = this._endPoint.Y;

            if (this._startPoint.X > this._endPoint.X)
            {
                this._rectF.X1 = this._endPoint.X;
                this._rectF.X2 = this._startPoint.X;
            }
            if (this._startPoint.Y > this._endPoint.Y)
            {
                this._rectF.Y1 = this._endPoint.Y;
                this._rectF.Y2 = this._startPoint.Y;
            }
            return true;
        }

        private void SetStartPoint(System.Drawing.Point mouseLocation)
        {
            this._startPoint = this.GetPoint(mouseLocation);
            this._endPoint = this._startPoint;
        }

        private void SetEndPoint(System.Drawing.Point mouseLocation)
        {
            this._endPoint = this.GetPoint(mouseLocation);
        }

        /// <summary>
        /// Converts pixels to model coordinates, then picks the point. With Ctrl, both axes go
        /// through SnapToGrid on the X grid step; otherwise a pending snap-controller point
        /// replaces the cursor position.
        /// </summary>
        private PointD GetPoint(System.Drawing.Point mouseLocation)
        {
            double pixelX = this.m_view.ViewHandler.XPixelToPosition((double)mouseLocation.X);
            double pixelY = this.m_view.ViewHandler.YPixelToPosition((double)mouseLocation.Y);
            double pointX = pixelX;
            double pointY = pixelY;

            bool isSnap = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            if (isSnap)
            {
                double gridX = this._gridX;
                double gridY = this._gridX;

                pointX = GeometryUtil.SnapToGrid(pixelX, gridX);
                pointY = GeometryUtil.SnapToGrid(pixelY, gridY);
            }
            else
            {
                if (this._sc.ExistSnapPoint)
                {
                    pointX = this._sc.SnapPointX;
                    pointY = this._sc.SnapPointY;
                }
            }
            return new Lemonade.Mathmatics.PointD(pointX, pointY);
        }
        private void ExcuteCavityBox()
        {
            RectangleFigure figure = new RectangleFigure(this._rectF);
            string holeNumber = this._holeNumber.ToString();
            // The boundary's hole label uses the same numeric or letter form as the on-screen
            // label in DrawHoleRect.
            if (this._isAlpha)
            {
                holeNumber = Convert.ToChar(this._holeNumber + 65 - 1).ToString();
            }
            CircuitBoundaryCreation cb = new CircuitBoundaryCreation(this._diagram, figure, holeNumber);
            cb.Actions();
        }

        private bool StartPoint
        {
            get
            {
                if (this.m_clickCounter == 0)
                    return true;
                else
                    return false;
            }
        }
        private bool EndPoint
        {
            get
            {
                if (this.m_clickCounter == 1)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// False while the counter is negative; this blocks rectangle updates, the label and the
        /// anchor marker.
        /// </summary>
        private bool DrawMode
        {
            get
            {
                if (this._rectF != null && 0 <= this.m_clickCounter)
                    return true;
                else
                    return false;
            }
        }
    }
}
