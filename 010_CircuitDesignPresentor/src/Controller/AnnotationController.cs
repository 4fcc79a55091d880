/*
 * Handles mouse editing of a selected annotation figure. A press records whether the body or one
 * of two rotation icons beside the figure was hit. A drag moves the ghost figure by free or grid
 * steps. The release either rotates the selected annotations by 90 degrees or hands the move to
 * AddGridAction or AddFreeAction. When only text is selected and the figure's schematic has a
 * parent, a guide segment links the parent figure, or the nearest child of a parent wire or net,
 * to the figure's center, and Redraw paints it with the ghost while controlling.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Controller
{
    public class AnnotationController : BaseCircuitController
    {
        /// <summary>
        /// Guide segment whose first end sits on the related figure's center and whose second end
        /// follows this figure's center, or the ghost's center while dragging.
        /// </summary>
        readonly SegmentFigure _linkFig;
        /// <summary>
        /// True when SetRelationFigure placed the guide, so drags update it and Redraw paints it.
        /// </summary>
        bool _showLink;
        Image _ccwImg;
        Image _cwImg;
        /// <summary>
        /// Icon hit of the last press: 0 for none, 1 for the first hit rectangle, 2 for the second;
        /// OnMouseUp rotates instead of moving when it is above 0.
        /// </summary>
        int _imgHitCatg = 0;
        /// <summary>
        /// True when every selected figure's value is IText; an empty selection also yields true
        /// because the loop never runs.
        /// </summary>
        protected bool OnlyTextSelection
        {
            get
            {
                var figs = _design.Presentor.SelectionService.SelectionFigures;
                foreach (var fig in figs)
                {
                    var text = fig.Value as IText;
                    if (text == null) 
                        return false;
                }
                return true;
            }
        }

        public AnnotationController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            _linkFig = new SegmentFigure(0, 0, 0, 0);
            _showLink = false;

            // With an empty pool both icons stay null, and Redraw and ImgHitTest then skip all
            // icon work.
            if (ImagePool.Collection.Images.Count != 0)
            {
                _ccwImg = ImagePool.Collection.Images[0];
                _cwImg = ImagePool.Collection.Images[1];
            }
        }
        /// <summary>
        /// Runs at the start of each press, so the guide is rebuilt for current positions and an
        /// earlier icon hit cannot carry over into the next release.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _showLink = SetRelationFigure();

            _imgHitCatg = 0;
        }
        public override void SetRelationControllers()
        {
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            // Body and icon hits are only tested when no resize handle is active.
            if (IsNotSizeControlling)
            {
                if (HitTest(e.X, e.Y))
                {
                    CanBodyMove = true;
                    _showLink = SetRelationFigure();
                }
                ImgHitTest(e.Location);
            }
        }
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (CanBodyMove)
            {
                if (Control.ModifierKeys == Keys.Shift)
                    GhostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                else
                    GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);

                if (_showLink)
                {
                    // Only the guide's far end tracks the ghost; the end on the related figure
                    // stays where SetRelationFigure put it.
                    _linkFig.X2 = GhostFigure.FitBox.CenterX;
                    _linkFig.Y2 = GhostFigure.FitBox.CenterY;
                }

                CircuitDesignPresentor.Etc.AutoRayActor.Do(_ghostFigure, CanBodyMove);
            }
        }
        public override void OnMouseUp(MouseEventArgs e)
        {
            // An icon hit takes precedence over Shift, so such a release rotates and adds no move
            // action.
            if (_imgHitCatg > 0)
            {
                SelectedTextRotationByImageClick();
            }
            else if (Control.ModifierKeys == Keys.Shift)
                AddGridAction();
            else
                AddFreeAction();

        }

        public override void Redraw(Graphics graphics)
        {
            DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);

            if (IsControllingTriggered)
            {
                GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _textSelectPen, _brush);

                if (_showLink)
                    ((BaseFigure)_linkFig).HighlightDraw(graphics, _view.ViewHandler, _textGuidePen, null);
            }

            // Both icons are sized from _cwImg; the first is drawn only when the angle is above 0,
            // the second always.
            if (_cwImg != null && _ccwImg != null)
            {
                double imgPivotX = 0;
                double imgPivotY = 0;
                double imgPivotX2 = 0;
                double imgPivotY2 = 0;
                double imgW = _cwImg.Width;
                double imgH = _cwImg.Height;
                double ra = Figure.RotationAngle;
                ImgPivotPoint(imgW, imgH, ra, ref imgPivotX, ref imgPivotY, ref imgPivotX2, ref imgPivotY2);

                if (ra > 0)
                {
                    DrawUtil.DrawImage(graphics, View.ViewHandler, _cwImg, imgPivotX, imgPivotY, ra);
                }
                    
                DrawUtil.DrawImage(graphics, View.ViewHandler, _ccwImg, imgPivotX2, imgPivotY2, ra);
            }

            CircuitDesignPresentor.Etc.AutoRayActor.Draw(graphics, _view.ViewHandler, Figure);
        }

        /// <summary>
        /// Computes the icon draw anchors in logical units, starting from the fit box's
        /// right-bottom and right-top corners, or from PathPoints[1] and [2] when the figure has a
        /// boundary path. Near 90 degrees both x values move back by half the icon width, near 270
        /// forward by half, and near 180 or any other angle y moves back by half the icon height.
        /// Each window is open and 2 degrees wide, so 90.5 counts as 90 but 91 takes the default.
        /// </summary>
        private void ImgPivotPoint(double imgW, double imgH, double ra
            , ref double x1, ref double y1
            , ref double x2, ref double y2)
        {
            x1 = Figure.FitBox.Right;
            x2 = Figure.FitBox.Right;
            y1 = Figure.FitBox.Bottom;
            y2 = Figure.FitBox.Top;

            // Differencing two converted positions turns the icon's pixel size into a
            // zoom-dependent logical span; if the view maps 16 pixels to 8 units, the half gap is
            // 4.
            double imgHorGap = Math.Abs(View.ViewHandler.XPixelToPosition(imgW) - View.ViewHandler.XPixelToPosition(0));
            double imgVerGap = Math.Abs(View.ViewHandler.YPixelToPosition(imgH) - View.ViewHandler.YPixelToPosition(0));
            double hg = imgHorGap * 0.5;
            double vg = imgVerGap * 0.5;

            IHitTestBoundary b = Figure as IHitTestBoundary;
            if (b != null)
            {
                if (b.PathPoints != null)
                {
                    x1 = b.PathPoints[1].X;
                    y1 = b.PathPoints[1].Y;
                    x2 = b.PathPoints[2].X;
                    y2 = b.PathPoints[2].Y;
                }
            }

            // <0
            //          <90
            // <180
            //          <270
            if (ra > 89 && ra < 91)
            {
                x1 = x1 - hg;
                x2 = x2 - hg;
                return;
            }

            if (ra > 179 && ra < 181)
            {
                y1 = y1 - vg;
                y2 = y2 - vg;
                return;
            }

            if (ra > 269 && ra < 271)
            {
                x1 = x1 + hg;
                x2 = x2 + hg;
                return;
            }

            y1 = y1 - vg;
            y2 = y2 - vg;
        }
        /// <summary>
        /// Finds the corners of the icon hit rectangles, which ImgHitTestPolygon extends by +width
        /// and +height. Starting corners and the offsets near 90 and at other angles match
        /// ImgPivotPoint, but near 180 x also moves back a full width, and near 270 x moves back
        /// half a width and y a full height.
        /// </summary>
        private void ImgHitTestPivotPoint(double imgW, double imgH, double ra
            , ref double x1, ref double y1
            , ref double x2, ref double y2)
        {
            x1 = Figure.FitBox.Right;
            x2 = Figure.FitBox.Right;
            y1 = Figure.FitBox.Bottom;
            y2 = Figure.FitBox.Top;

            double imgHorGap = Math.Abs(View.ViewHandler.XPixelToPosition(imgW) - View.ViewHandler.XPixelToPosition(0));
            double imgVerGap = Math.Abs(View.ViewHandler.YPixelToPosition(imgH) - View.ViewHandler.YPixelToPosition(0));
            double hg = imgHorGap * 0.5;
            double vg = imgVerGap * 0.5;

            IHitTestBoundary b = Figure as IHitTestBoundary;
            if (b != null)
            {
                if (b.PathPoints != null)
                {
                    x1 = b.PathPoints[1].X;
                    y1 = b.PathPoints[1].Y;
                    x2 = b.PathPoints[2].X;
                    y2 = b.PathPoints[2].Y;
                }
            }

            // <0
            //          <90
            // <180
            //          <270
            if (ra > 89 && ra < 91)
            {
                x1 = x1 - hg;
                x2 = x2 - hg;
                return;
            }

            if (ra > 179 && ra < 181)
            {
                x1 = x1 - imgHorGap;
                x2 = x2 - imgHorGap;
                y1 = y1 - vg;
                y2 = y2 - vg;
                return;
            }

            if (ra > 269 && ra < 271)
            {
                x1 = x1 - hg;
                x2 = x2 - hg;
                y1 = y1 - imgVerGap;
                y2 = y2 - imgVerGap;
                return;
            }

            y1 = y1 - vg;
            y2 = y2 - vg;
        }
        /// <summary>
        /// Maps the mouse from pixels to logical units and tests the first rectangle before the
        /// second; a hit sets both _imgHitCatg and SizeCatagory, and a miss leaves SizeCatagory
        /// unchanged.
        /// </summary>
        private void ImgHitTest(Point mouseLocation)
        {
            if (_cwImg == null || _ccwImg == null) return;

            double x = View.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = View.ViewHandler.YPixelToPosition(mouseLocation.Y);
            
            Pair<PointD[], PointD[]> polygons = ImgHitTestPolygons(null);

            _imgHitCatg = 0;
            if (GeometryUtil.IsPointInPolygon(x, y, polygons.FirstItem))
            {
                _imgHitCatg = 1;
                SizeCatagory = 1;
            }
            else if (GeometryUtil.IsPointInPolygon(x, y, polygons.SecondItem))
            {
                _imgHitCatg = 2;
                SizeCatagory = 2;
            }
        }
        /// <summary>
        /// Builds both rectangles at the icon's logical size from the hit pivots; a non-null
        /// Graphics also gets an X at each pivot, and ImgHitTest passes null.
        /// </summary>
        private Pair<PointD[], PointD[]> ImgHitTestPolygons(Graphics dbgGraphics)
        {
            double ra = Figure.RotationAngle;
            double imgX1 = 0;
            double imgY1 = 0;
            double imgX2 = 0;
            double imgY2 = 0;
            double imgW = _cwImg.Width;
            double imgH = _cwImg.Height;
            ImgHitTestPivotPoint(imgW, imgH, ra
                , ref imgX1, ref imgY1
                , ref imgX2, ref imgY2);

            if (dbgGraphics != null)
            {
                DrawUtil.DrawX(dbgGraphics, _ghostPen, View.ViewHandler, imgX1, imgY1);
                DrawUtil.DrawX(dbgGraphics, _ghostPen, View.ViewHandler, imgX2, imgY2);
            }

            double imgHorGap = Math.Abs(View.ViewHandler.XPixelToPosition(imgW) - View.ViewHandler.XPixelToPosition(0));
            double imgVerGap = Math.Abs(View.ViewHandler.YPixelToPosition(imgH) - View.ViewHandler.YPixelToPosition(0));

            return new Pair<PointD[], PointD[]>(
                ImgHitTestPolygon(imgX1, imgY1, imgHorGap, imgVerGap)
                ,ImgHitTestPolygon(imgX2, imgY2, imgHorGap, imgVerGap)
                );
        }
        /// <summary>
        /// Corners in order; for example (10, 20, 4, 2) gives (10,20), (14,20), (14,22), (10,22).
        /// </summary>
        private PointD[] ImgHitTestPolygon(double x, double y, double w, double h)
        {
            return new PointD[]
            {
                new PointD(x, y),
                new PointD(x+w, y),
                new PointD(x+w, y+h),
                new PointD(x, y+h),
            };
        }
        /// <summary>
        /// Places the guide and reports whether one exists. It needs a text-only selection, a
        /// schematic entry with a parent id, and a parent entry whose type maps to an existing
        /// layer. The parent figure is looked up in that layer and then in the whole container;
        /// when found the guide joins both centers, otherwise a parent wire or net links through
        /// its nearest child. Every other miss returns false and leaves the guide as it was.
        /// </summary>
        bool SetRelationFigure()
        {
            if (OnlyTextSelection == false) return false;

            // ParentID가 있드면 그것과 연결하고 없으면 Wire에 걸리는 것을..
            SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);
            if (schm == null) return false;

            if (string.IsNullOrEmpty(schm.ParentId)) return false;

            Array enums = Enum.GetValues(typeof(CircuitLayerCategory));

            SchmConn parSchm = FindQueries.Schm(_design, schm.ParentId);
            if (parSchm == null) return false;
            String parIdLayerName = AppHelper.GetLayerCategory(parSchm.Type);
            if (parIdLayerName.Equals("")) return false;
            
            ILayer parIdLayer = AppHelper.GetLayer(_design, parIdLayerName);
            if (parIdLayer == null) return false;
            
            IFigure parFigure = parIdLayer.FindFigure(parSchm.Id);

            if (parFigure == null) parFigure = _design.Presentor.FigureContainer.FindFigure(parSchm.Id);

            if (parFigure != null)
            {
                _linkFig.X1 = parFigure.FitBox.CenterX;
                _linkFig.Y1 = parFigure.FitBox.CenterY;
                _linkFig.X2 = Figure.FitBox.CenterX;
                _linkFig.Y2 = Figure.FitBox.CenterY;
                return true;
               
            }
            else
            {
                if (parFigure == null)
                {
                    if ((EntityType)parSchm.Type == EntityType.CircuitL
                    || (EntityType)parSchm.Type == EntityType.NetSchem)
                    {
                        SetRelationFigureForWire(parSchm );
                        return true;
                    }

                }
                return false;
            }
        }
        /// <summary>
        /// Keeps the child on the wire layer with the smallest GetDistance to this figure's center,
        /// e.g. distances 5 and 10 pick the one at 5; with no children the guide start stays at
        /// double.MaxValue.
        /// </summary>
        void SetRelationFigureForWire(SchmConn sc)
        {
            ILayer wireLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.WireLayer);
            double dis = double.MaxValue;
            double relX = double.MaxValue;
            double relY = double.MaxValue;

            double thisX = Figure.FitBox.CenterX;
            double thisY = Figure.FitBox.CenterY;

            foreach (string parStr in sc.ChildIds.Keys)
            {
                IFigure wireFig = wireLayer.FindFigure(parStr);
                Debug.Assert(wireFig != null);
                double x = wireFig.FitBox.CenterX;
                double y = wireFig.FitBox.CenterY;

                double thisDis = GeometryUtil.GetDistance(thisX,thisY , x, y);
                if (thisDis < dis)
                {
                    dis = thisDis;
                    relX = x;
                    relY = y;
                }
            }
            _linkFig.X1 = relX;
            _linkFig.Y1 = relY;
            _linkFig.X2 = thisX;
            _linkFig.Y2 = thisY;
        }
        /// <summary>
        /// Hides the guide, then for each selected figure owned by an AnnotationController
        /// subtracts 90 degrees for icon 1 or adds 90 for icon 2, creates a RotateTextAction on the
        /// real figure and applies the new angle and hit path to its ghost at once.
        /// </summary>
        void SelectedTextRotationByImageClick()
        {
            _showLink = false;

            ICollection<IFigure> figs = _selService.SelectionFigures.Values;
            List<AbstractAction> actions = new List<AbstractAction>();

            foreach (IFigure fig in figs)
            {
                if (!_selService.FigureControllers.ContainsKey(fig.UniqueName)) continue;

                IFigureController con = _selService.FigureControllers[fig.UniqueName];
                AnnotationController ctrl = con as AnnotationController;
                if (ctrl == null) continue;

                double ra = ctrl.Figure.RotationAngle;
                if (_imgHitCatg == 1) ra -= 90;
                else ra += 90;

                // Near-360 results wrap to 0, so 270 + 90 gives 0. A negative result survives only
                // within 1 degree of 0, becoming 0; otherwise, as with 0 - 90 = -90, that figure
                // is skipped.
                if (ra > 359 && ra < 361) ra = 0;
                if (ra < 0)
                {
                    ra = Math.Abs(ra);
                    if (ra < 1) ra = 0;
                    else continue;
                }

                {
                    TextFigure fig2 = ctrl.GhostFigure as TextFigure;
                    if (fig2 == null) continue;

                    RotateTextAction<TextFigure> action = new RotateTextAction<TextFigure>(ctrl.Figure as TextFigure, ra, View.ViewHandler);

                    actions.Add(action);
                    if (action.HitTestPath != null)
                    {
                        PointD[] paths = action.HitTestPath;
                        int length = paths.Length;
                        PointD[] routs = new PointD[length];
                        paths.CopyTo(routs, 0);
                        fig2.PathPoints = routs;
                    }

                    fig2.RotationAngle = ra;
                }
            }

            // All rotations are recorded inside one transaction on the container's action manager,
            // so they form a single undo step.
            using (Transaction tr = Transaction.Create(_selService.FigureContainer.ActionManager))
            {
                foreach (AbstractAction a in actions)
                {
                    _selService.FigureContainer.ActionManager.RecordAction(a);
                }
            }

            _view.RenderAll(true);
        }
    }
}
