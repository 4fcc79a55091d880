/*
 * Abstract base for creation tools. It holds the design, click counter, start and end points and
 * pens, and supplies snapping, hit testing, coordinate conversion and drawing of the snap marker
 * and crosshair. Construction puts the application into draw mode, builds pens from the project's
 * color set, and hooks a hover detector that re-checks snapping when the mouse stops. Subclasses
 * advance the counter from -1 on each click, may override CPSettingSnapPoint and CanDraw, and call
 * DiagramSaverWhenShared after a creation to process the batch pool's lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using GuiLabs.Undo;

using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
// using ZenbeNex.Text; (no file declares this namespace)
using ZenbeNex.Command;

using CommPackage;
using CircuitDesignPresentor.GraphicsConfig;
using AppHelper = CircuitDesignPackage.AppHelper;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Edit;

namespace CircuitDesignPresentor.CreationTool
{
    public abstract class CreateHarnessTool
    {
        /// <summary>
        /// The current sheet's horizontal grid step, or the application minimum grid when no sheet
        /// is open.
        /// </summary>
        protected double Grid
        {
            get
            {
                if (_design.Sheet != null)
                {
                    return _design.Sheet.GridStepX;
                }
                else return CircuitDesignPackage.CircuitAppSettings.MinGrid;
            }
        }
        /// <summary>
        /// Tolerance is a tenth of the grid, so a grid of 5 gives 0.5.
        /// </summary>
        protected double Tor
        {
            get { return Grid * 0.1; }
        }
        protected double MinTor
        {
            get { return CircuitDesignPackage.CircuitAppSettings.MinGrid * 0.1; }
        }

        #region 필드

        protected CircuitDesignPackage.Document.ICircuitDesign _design { get; private set; }
        protected HitTestInfo _hitInfo;
        protected PointD _startPoint = PointD.Empty;
        protected PointD _endPoint = PointD.Empty;
        /// <summary>
        /// -1 means no click yet, and each click adds one; subclasses read 0 as the start point and
        /// positive as the end point.
        /// </summary>
        protected int _clickCounter = -1;

        protected SolidBrush _brush;
        protected Pen _defaultPen;
        protected Pen _drawPen;
        protected Pen _ghostPen;
        protected Pen _errorPen;
        protected Pen _collistionPen;
        protected ISnapController _snapController;
        protected MouseHoverDetector _mouseHoverDetector;

        #endregion

        /// <summary>
        /// Pens come from the project setting, or from a new default setting when there is no
        /// project. With a project but no setting, SetPenResources is not called and the pens stay
        /// null.
        /// </summary>
        protected CreateHarnessTool(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            _design = design;

            _design.App.DrawMode = true;
            if (design.Project != null)
            {
                if (design.Project.Setting != null)
                    SetPenResources(design.Project.Setting);
            }
            else
            {
                var ps = new CircuitDesignPackage.Setting.ProjectSetting();
                SetPenResources(ps);
            }

            _hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0, 0), new ZenbeNex.Kernel.Rectangle2D(0, 0, 0, 0));
            // A half width of 6 pixels gives a 12-pixel hit-test square.
            _hitInfo.HitTestRectHalfPixelWidth = 6;
            _hitInfo.HitTestRectPixelWidth = (int)(_hitInfo.HitTestRectHalfPixelWidth * 2);
            _snapController = _design.Presentor.SnapController;
            _mouseHoverDetector = new MouseHoverDetector(_design.Presentor as Control, 99);
            // When the mouse rests, the snap controller re-checks that position and the dynamic
            // view is redrawn.
            _mouseHoverDetector.MouseStoped += new MouseHoverDetector.MouseStopHandler(_mouseHoverDetector_MouseStoped);
            if (AccessConfigService.AccessConfiguration.ActiveModule.Equals(Apps.Mfg.ToString()))
                Helper.MFG.GridUpdateMFG_JointLen.Stop();
        }

        void _mouseHoverDetector_MouseStoped(int x, int y)
        {
            _snapController.Check(new Point(x, y));
            _design.Presentor.View.UpdateDynamicView();
        }

        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// The brush and draw pen take the color set's tool color. The default and arrow pens use
        /// the complement of the background color, and the arrow pen keeps its configured alpha.
        /// The collision pen switches to the tool color only when the background is exactly red.
        /// </summary>
        protected void SetPenResources(ProjectSetting ps)
        {
            var cs = FindSettings.ColorSet(ps, string.Empty);
            var bkColor = Color.FromArgb(cs.BackgroundColor);
            var complementaryBkColor = GraphicsHelper.GetComplementaryColor(bkColor);
            _brush = new SolidBrush(Color.FromArgb(cs.ToolColor));

            _defaultPen = GraphicsConfigHelper.GetPen(ps, "CircuitDefalutPenID");
            _defaultPen.Color = complementaryBkColor;
            _drawPen = GraphicsConfigHelper.GetPen(ps, "CircuitDrawPenID");
            _drawPen.Color = Color.FromArgb(cs.ToolColor);
            _ghostPen = GraphicsConfigHelper.GetPen(ps, "CircuitArrowPenID");
            _ghostPen.Color = Color.FromArgb(_ghostPen.Color.A, complementaryBkColor.R, complementaryBkColor.G, complementaryBkColor.B);
            _errorPen = GraphicsConfigHelper.GetPen(ps, "CircuitErrorPenID");
            _collistionPen = GraphicsConfigHelper.GetPen(ps, "CircuitCollisionPenID");

            if (cs.BackgroundColor == Color.Red.ToArgb())
                _collistionPen.Color = Color.FromArgb(cs.ToolColor);
        }
        protected void DrawSnapPoint(Graphics graphics, PointD point)
        {
            if (point.IsEmpty)
                return;
            // With Ctrl held, the snap controller draws its own snap point if it has one.
            // Otherwise an 8-pixel square is centered on the point, so at pixel (100, 50) it spans
            // 96–104 across and 46–54 down.
            bool isControlKeyDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;

            if (isControlKeyDown)
            {
                if (_snapController.ExistSnapPoint)
                    _snapController.Draw(graphics);
            }
            else
            {
                Color vcol = _design.Presentor.View.SurfaceColor;
                Color col = Color.LimeGreen;
                col = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(vcol, col);
                var pen = new Pen(col, 1);
                float xp = (float)CadView.XPositionToPixel(point.X);
                float yp = (float)CadView.YPositionToPixel(point.Y);
                float w = 8;
                float hw = w / 2.0f;
                graphics.DrawRectangle(pen, xp - hw, yp - hw, w, w);
            }
        }
        /// <summary>
        /// Draws dotted lines through the point across the control's full width and height, in lime
        /// green adjusted against the surface color. Nothing is drawn for an empty point.
        /// </summary>
        protected void DrawCrossHair(Graphics graphics, PointD point)
        {
            if (point.IsEmpty)
                return;
            var c = _design.Presentor as CadControl;
            int w = c.Width;
            int h = c.Height;

            float xp = (float)CadView.XPositionToPixel(point.X);
            float yp = (float)CadView.YPositionToPixel(point.Y);

            Color vcol = _design.Presentor.View.SurfaceColor;
            Color col = Color.LimeGreen;
            col = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(vcol, col);
            var pen = new Pen(col, 1);
            pen.DashStyle = DashStyle.Dot;

            graphics.DrawLine(pen, 0, yp, w, yp);
            graphics.DrawLine(pen, xp, 0, xp, h);
        }
        /// <summary>
        /// Back to -1, so the next click starts a new figure.
        /// </summary>
        protected void InitClickCounter()
        {
            _clickCounter = -1;
        }

        protected void IncreaseClickCounter()
        {
            _clickCounter++;
        }

        protected void DecreaseClickCounter()
        {
            _clickCounter--;
        }

        /// <summary>
        /// Makes the figure visible first, then records a creation action in the figure container's
        /// action manager so the addition is undoable.
        /// </summary>
        protected void CreateFigureAction(IFigure figure)
        {
            _design.Presentor.View.AddVisibleFigure(figure, 0);
            _design.Presentor.FigureContainer.ActionManager.RecordAction(new CreateFigureAction(figure, _design.Presentor.FigureContainer
                , _design.Presentor.SelectionService, -1));
        }

        /// <summary>
        /// The base leaves every point untouched and returns false; tools that stretch a figure
        /// override it.
        /// </summary>
        protected virtual bool CPSettingSnapPoint(Point mouseLocation)
        {
            // 필요시 오버라이드.

            return false;
        }

        public virtual bool CanDraw
        {
            get { return _clickCounter >= 0; }
        }

        #region 포인트 설정 함수

        protected void SetPoint(Point mouseLocation, ref PointD point)
        {
            AppHelper.SetPoint(_design, mouseLocation, ref point);
        }

        protected void SetSnapPoint(Point mouseLocation, ref PointD point)
        {
            AppHelper.SetSnapPoint(_design, mouseLocation, ref point);
        }

        protected PointD GetSnapPoint(PointD cadLocation)
        {
            return AppHelper.GetSnapPoint(_design, cadLocation);
        }

        /// <summary>
        /// The screen point is converted to CAD coordinates first, then snapped.
        /// </summary>
        protected PointD GetSnapPoint(Point mouseLocation)
        {
            PointD c = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref c);
            return AppHelper.GetSnapPoint(_design, c);
        }

        #endregion

        #region Hittest 작업

        /// <summary>
        /// Returns null when the presentor is not a CadControl or cannot hit-test right now. The
        /// screen point is written into the shared _hitInfo, so each call overwrites the previous
        /// one.
        /// </summary>
        protected IFigure Hit(Point mouseLocation)
        {
            var c = _design.Presentor as CadControl;
            if (c == null) return null;
            if (!c.HitTester.CanHitTest)
                return null;
            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;
            var figure = c.HitTester.Hit(_hitInfo);
            return figure;
        }

        /// <summary>
        /// Same checks as Hit, but yields an empty list instead of null.
        /// </summary>
        protected List<IFigure> Hits(Point mouseLocation)
        {
            var c = _design.Presentor as CadControl;
            if (c == null) return new List<IFigure>();
            if (!c.HitTester.CanHitTest)
                return new List<IFigure>();
            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;
            return c.HitTester.Hits(_hitInfo);
        }

        #endregion

        /// <summary>
        /// Pixel coordinates are truncated to int by the casts.
        /// </summary>
        protected Point ScreenPoint(PointD p)
        {
            int X = (int)_design.Presentor.View.ViewHandler.XPositionToPixel(p.X);
            int Y = (int)_design.Presentor.View.ViewHandler.YPositionToPixel(p.Y);
            return new Point(X, Y);
        }

        protected IViewHandler CadView
        {
            get { return _design.Presentor.View.ViewHandler; }
        }

        /// <summary>
        /// Saves every design listed for forced saving and clears undo history for every design
        /// listed as not undoable. Both lists are then emptied so the next creation starts with
        /// none.
        /// </summary>
        protected void DiagramSaverWhenShared()
        {
            if (_design.BatchActionPool.EnforceSaveDesignIds.Count != 0)
                _design.App.SaveDiagramsEnforceably(_design.BatchActionPool.EnforceSaveDesignIds.Keys, true);
            if (_design.BatchActionPool.CanNotUndoDesignIds.Count != 0)
                _design.App.ClearUndoHistory(_design.BatchActionPool.CanNotUndoDesignIds.Keys);
            _design.BatchActionPool.EnforceSaveDesignIds.Clear();
            _design.BatchActionPool.CanNotUndoDesignIds.Clear();
        }

        /// <summary>
        /// A null figure is ignored; otherwise it is drawn highlighted through the current view
        /// handler.
        /// </summary>
        protected void DrawGhost(Graphics graphics, IFigure f, Pen pen, Brush brush = null)
        {
            if (f is null) return;
            var viewHandler = _design.Presentor.View.ViewHandler;
            f.HighlightDraw(graphics, viewHandler, pen, brush);
        }
    }
}
