/*
 * Base for interactive drawing tools on a circuit design canvas. The constructor turns on the
 * app's draw mode, builds pens and a brush from the project's colour set, and wires a hover
 * detector to the presentor's snap controller. Subclasses track their input through a click
 * counter and start and end points. Helpers here turn screen points into snapped CAD points,
 * hit-test figures through the presentor's CadControl, record new figures as undoable actions, and
 * draw ghosts, snap markers and crosshairs. The constructor sets _design, which every helper
 * reads, and it has no other setter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Helper;
// using CircuitDesignManager.Connectors; (no file declares this namespace)
using CircuitDesignPackage;
// using CircuitDesignPackage.CircuitChild; (no file declares this namespace)
// using CircuitDesignPackage.CircuitConnect; (no file declares this namespace)
// using CircuitDesignPackage.CircuitPin; (no file declares this namespace)
// using CircuitDesignPackage.Constant; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CommPackage;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.CreationTool
{
    public abstract class CreateHarnessTool
    {
        #region field
        /// <summary>
        /// Both points start as PointD.Empty, and DrawSnapPoint and DrawCrossHair return early on
        /// an empty point, so nothing is drawn for a point a subclass has not set.
        /// </summary>
        protected PointD _startPoint = PointD.Empty;
        protected PointD _endPoint = PointD.Empty;
        /// <summary>
        /// A value of -1 means no click has been recorded; CanDraw becomes true when
        /// IncreaseClickCounter first raises it to 0.
        /// </summary>
        protected int _clickCounter = -1;
        /// <summary>
        /// Built once in the constructor and shared by Hit and Hits, which overwrite only its
        /// screen point before each test.
        /// </summary>
        protected HitTestInfo _hitInfo;
        #endregion

        #region painting

        /// <summary>
        /// These are set only by SetPenResources, so they stay null if the constructor skips that
        /// call.
        /// </summary>
        protected SolidBrush _brush;
        protected Pen _defaultPen;
        protected Pen _drawPen;
        protected Pen _ghostPen;
        protected Pen _errorPen;
        protected Pen _collisionPen;
        #endregion

        #region snap controller field
        protected ISnapController _snapController;
        private ICircuitDesign _circuitDesign;

        protected MouseHoverDetector _mouseHoverDetector;



        /// <summary>
        /// Uses the sheet's horizontal grid step, or the app's minimum grid when the design has no
        /// sheet.
        /// </summary>
        protected double Grid
        {
            get
            {
                if (_design.Sheet != null)
                    return _design.Sheet.GridStepX;
                else return CircuitAppSettings.MinGrid;
            }
        }

        /// <summary>
        /// Tolerance is a tenth of the current grid, so a grid step of 5 gives 0.5.
        /// </summary>
        protected double Tor
        {
            get
            {
                return Grid * 0.1;

            }
        }

        /// <summary>
        /// Same ratio as Tor, but taken from the minimum grid, so it does not change with the
        /// sheet.
        /// </summary>
        protected double MinTor
        {
            get { return CircuitAppSettings.MinGrid * 0.1; }
        }
        #endregion

        #region init
        /// <summary>
        /// Requires design.App and design.Presentor to be set, since both are dereferenced here.
        /// </summary>
        protected CreateHarnessTool(ICircuitDesign design)
        {
            _design = design;
            _design.App.DrawMode = true;
            // When the project exists but has no Setting, neither branch builds pens, so every pen
            // and the brush stay null.
            if (design.Project != null)
            {
                if (design.Project.Setting != null)
                    SetPenResources(design.Project.Setting);
            }
            else
            {
                ProjectSetting project = new ProjectSetting();
                SetPenResources(project);
            }

            // The hit rectangle is 12 pixels wide, with a half-width of 6 on each side of the
            // screen point.
            _hitInfo = new HitTestInfo(new System.Drawing.Point(0, 0), new PointD(0, 0), new Rectangle2D(0, 0, 0, 0))
            {
                HitTestRectHalfPixelWidth = 6,
                HitTestRectPixelWidth = 12
            };
            _snapController = _design.Presentor.SnapController;
            _mouseHoverDetector = new MouseHoverDetector(_design.Presentor as Control, 99);
            // When the mouse stops over the presentor, the snap controller checks that point and
            // the dynamic view is redrawn so a snap marker can appear.
            _mouseHoverDetector.MouseStoped += _mouseHoverDetector_MouseStoped;

            // Only when the active module is the LmdMFC app is Stop called on
            // Helper.MFG.GridUpdateMFG_JointLen.
            if (AccessConfigService.AccessConfiguration.ActiveModule.Equals(Apps.LmdMFC.ToString()))
                Helper.MFG.GridUpdateMFG_JointLen.Stop();
        }

        void _mouseHoverDetector_MouseStoped(int x, int y)
        {
            _snapController.Check(new System.Drawing.Point(x, y));
            _design.Presentor.View.UpdateDynamicView();
        }

        protected void SetPenResources(ProjectSetting ps)
        {
            // No file holds SettingDefaultObject; the twin of this method (051) reads the project's
            // default colour set here, with an empty key.
            var colorSet = FindSettings.ColorSet(ps, string.Empty);
            // The background's complementary colour gives the default pen and the ghost pen a
            // colour that contrasts with the canvas.
            System.Drawing.Color back = System.Drawing.Color.FromArgb(colorSet.BackgroundColor);
            System.Drawing.Color complementary = GraphicsHelper.GetComplementaryColor(back);
            _brush = new SolidBrush(System.Drawing.Color.FromArgb(colorSet.ToolColor));
            _defaultPen = GraphicsConfigHelper.GetPen(ps, "CircuitDefalutPenID");
            _defaultPen.Color = complementary;
            _drawPen = GraphicsConfigHelper.GetPen(ps, "CircuitDrawPenID");
            _drawPen.Color = System.Drawing.Color.FromArgb(colorSet.ToolColor);
            _ghostPen = GraphicsConfigHelper.GetPen(ps, "CircuitArrowPenID");
            // The ghost pen keeps the alpha of its configured colour and takes the complementary
            // RGB values.
            _ghostPen.Color = System.Drawing.Color.FromArgb(_ghostPen.Color.A, complementary.R, complementary.G, complementary.B);
            _errorPen= GraphicsConfigHelper.GetPen(ps, "CircuitErrorPenID");
            
            _collisionPen = GraphicsConfigHelper.GetPen(ps, "CircuitCollisionPenID");
            // The collision pen takes the tool colour only for this one background value; for any
            // other background it keeps its configured colour.
            if (colorSet.BackgroundColor == -65536)
                _collisionPen.Color = System.Drawing.Color.FromArgb(colorSet.ToolColor);
        }
        #endregion
        protected ICircuitDesign _design
        {
            get => _circuitDesign;
            // The setter is private and is called only from the constructor.
            private set => _circuitDesign = value;
        }
        #region record action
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
        /// The figure is first made visible at index 0, then recorded with the action manager so
        /// the creation can be undone.
        /// </summary>
        protected void CreateFigureAction(IFigure figure)
        {
            _design.Presentor.View.AddVisibleFigure(figure, 0);
            _design.Presentor.FigureContainer.ActionManager.RecordAction(new CreateFigureAction(figure,
                _design.Presentor.FigureContainer, _design.Presentor.SelectionService, -1));
        }
        #endregion
        #region initial virtual function

        protected virtual void Initialize()
        {
        }

        protected virtual bool CPSettingSnapPoint(System.Drawing.Point mouseLocation)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// True after the first recorded click, that is, once the counter is at 0 or above.
        /// </summary>
        public virtual bool CanDraw
        {
            get
            {
                return _clickCounter >= 0;
            }
        }

        protected void SetPoint(System.Drawing.Point mouseLocation, ref PointD point)
        {
            AppHelper.SetPoint(_design, mouseLocation, ref point);
        }

        protected void SetSnapPoint(System.Drawing.Point mouseLocation, ref PointD point)
        {
            AppHelper.SetSnapPoint(_design, mouseLocation, ref point);
        }

        protected PointD GetSnapPoint(PointD cadLocation)
        {
            return AppHelper.GetSnapPoint(_design, cadLocation);
        }

        /// <summary>
        /// Converts the mouse pixel to CAD coordinates before snapping, so it gives the same result
        /// as the PointD overload given that converted point.
        /// </summary>
        protected PointD GetSnapPoint(System.Drawing.Point mouseLocation)
        {
            PointD cadLocation = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref cadLocation);
            return AppHelper.GetSnapPoint(_design, cadLocation);
        }

        /// <summary>
        /// Returns null when the presentor is not a CadControl or hit testing is turned off.
        /// </summary>
        protected IFigure Hit(System.Drawing.Point mouseLocation)
        {
            CadControl cad = _design.Presentor as CadControl;
            if (cad == null) return null;
            if (!cad.HitTester.CanHitTest) return null;

            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;
            IFigure fig = cad.HitTester.Hit(_hitInfo);

            return fig;
        }

        /// <summary>
        /// Returns an empty list instead of null in the same cases where Hit returns null, so
        /// callers can iterate the result directly.
        /// </summary>
        protected List<IFigure> Hits(System.Drawing.Point mouseLocation)
        {
            CadControl cad = _design.Presentor as CadControl;
            if (cad == null) return new List<IFigure>();
            if (!cad.HitTester.CanHitTest) return new List<IFigure>();

            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;
            return cad.HitTester.Hits(_hitInfo);
        }

        /// <summary>
        /// The casts to int truncate fractional pixel positions.
        /// </summary>
        protected System.Drawing.Point ScreenPoint(PointD p)
        {
            int x = (int)_design.Presentor.View.ViewHandler.XPositionToPixel(p.X);
            int y = (int)_design.Presentor.View.ViewHandler.YPositionToPixel(p.Y);
            return new System.Drawing.Point(x, y);
        }

        protected IViewHandler CadView
        {
            get
            {
                return _design.Presentor.View.ViewHandler;
            }
        }      
        #region sharing in graphic mode

        /// <summary>
        /// Saves the diagrams queued for forced saving and clears undo history for those marked as
        /// not undoable. Both queues are then emptied, even when nothing was queued, so the next
        /// batch starts empty.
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
        #endregion
        #region draw
        protected void DrawGhost(Graphics graphics, IFigure f, Pen pen, Brush brush)
        {
            if (f == null)
                return;
            IViewHandler vh = _design.Presentor.View.ViewHandler;
            f.HighlightDraw(graphics, vh, pen, brush);
        }

        protected void DrawSnapPoint(Graphics graphics, PointD point)
        {
            if (point.IsEmpty)
                return;
            // While Ctrl is held, the snap controller draws its own marker if it has a snap point;
            // otherwise a plain square is drawn.
            bool isSnapController = (Keys.Control & Control.ModifierKeys) == Keys.Control;
            if (isSnapController)
            {
                if (_snapController.ExistSnapPoint)
                    _snapController.Draw(graphics);
            }
            else
            {
                var bgColor = _design.Presentor.View.SurfaceColor;
                System.Drawing.Color color = System.Drawing.Color.LimeGreen;
                color = CircuitDrawingColors.ApplyComplementaryColor(bgColor, color);
                System.Drawing.Pen pen = new System.Drawing.Pen(color, 1);
                float x = (float)CadView.XPositionToPixel(point.X);
                float y = (float)CadView.YPositionToPixel(point.Y);
                // The square is 8 pixels wide and centred on the point, so a point at pixel (100,
                // 50) gives a rectangle from (96, 46) to (104, 54).
                const float wh = 8f;
                const float mag = 0.5f * wh;
                graphics.DrawRectangle(pen, x - mag, y - mag, wh, wh);
            }
        }

        protected void DrawCrossHair(Graphics graphics, PointD point)
        {
            if (point.IsEmpty)
                return;
            // Requires the presentor to be a CadControl, because its width and height are read
            // without a null check.
            CadControl cad = _design.Presentor as CadControl;
            int w=cad.Width;
            int h=cad.Height;
            float x = (float)CadView.XPositionToPixel(point.X);
            float y = (float)CadView.YPositionToPixel(point.Y);
            var bgColor = _design.Presentor.View.SurfaceColor;
            System.Drawing.Color color = System.Drawing.Color.LimeGreen;
            color = CircuitDrawingColors.ApplyComplementaryColor(bgColor, color);
            System.Drawing.Pen pen = new System.Drawing.Pen(color, 1);
            pen.DashStyle=System.Drawing.Drawing2D.DashStyle.Dot;
            // Dotted lines span the whole control, one horizontal and one vertical, and cross at
            // the point.
            graphics.DrawLine(pen, 0, y, w, y);
            graphics.DrawLine(pen, x, 0, x, h);
        }
        #endregion
    }
}
