/*
 * Lets the user move and rotate selected text figures on the circuit canvas. A mouse press resets
 * state, hit-tests the figure body and two rotation images, and works out a guide segment from the
 * text to the figure it belongs to. Moving the mouse drags a ghost copy and pulls the segment's
 * end along with it. Release either rotates every selected text by 90 degrees or commits the move,
 * snapped to the grid when Shift is held; _imgHitCatg, set on press and read on release, decides
 * which. Redraw shows the selection box, the ghost and segment while dragging, and the rotation
 * images beside the figure.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPresentor.Actions; (no file declares this namespace)
using Lemonade;
using ZenbeNex.View;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPresentor.Etc;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Controller
{
    public class AnnotationController : BaseCircuitController
    {
        /// <summary>
        /// Guide segment: (X1,Y1) is the centre of the related figure or nearest wire, and (X2,Y2)
        /// is the centre of this text, or of the ghost while dragging.
        /// </summary>
        private readonly SegmentFigure _linkFig;
        /// <summary>
        /// True only when SetRelationFigure found something to link to; it gates both updating and
        /// drawing the segment.
        /// </summary>
        private bool _showLink;

        /// <summary>
        /// Taken from the first two images of the shared ImagePool; when either is null the images
        /// are neither drawn nor hit-tested.
        /// </summary>
        private Image _ccwImg;
        private Image _cwImg;

        /// <summary>
        /// 0 when the last press missed both images, 1 for the clockwise image's area, 2 for the
        /// counter-clockwise one; OnMouseUp and SelectedTextRotationByImageClick branch on it.
        /// </summary>
        private int _imgHitCatg = 0;

        #region Constructin and Destruction

        public AnnotationController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            _linkFig = new SegmentFigure(0, 0, 0, 0);
            _showLink = false;

            // The images are loaded only when the pool holds any; otherwise both fields stay null.
            if (ImagePool.Collection.Images.Count != 0)
            {
                _ccwImg = ImagePool.Collection.Images[0];
                _cwImg = ImagePool.Collection.Images[1];
            }
        }

        #endregion


        #region Override

        public override void Initialize()
        {
            base.Initialize();
            // Recomputed on each call so the segment follows figures that have moved since the
            // last one.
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
            // Clears the previous gesture's state first, including the image hit category.
            Initialize();

            if (IsNotSizeControlling)
            {
                // Only a press on the figure body starts a drag; the image test below runs whether
                // or not the body was hit.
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
                // With Shift held the ghost moves by one grid step per tick, otherwise by the free
                // step; the same key picks AddGridAction over AddFreeAction on release.
                if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                    GhostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                else
                    GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);

                // Only the text end of the segment follows the ghost; the related figure's end
                // stays where SetRelationFigure put it.
                if (_showLink)
                {
                    _linkFig.X2 = GhostFigure.FitBox.CenterX;
                    _linkFig.Y2 = GhostFigure.FitBox.CenterY;
                }

                AutoRayActor.Do(_ghostFigure, CanBodyMove);
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // A release after a press on a rotation image rotates the selection instead of
            // committing a move.
            if (_imgHitCatg > 0)
            {
                SelectedTextRotationByImageClick();
            }
            else
            {
                if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                    AddGridAction();
                else
                    AddFreeAction();
            }
        }


        public override void Redraw(Graphics graphics)
        {
            // The box is drawn around the committed figure, not the ghost.
            DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);

            if (IsControllingTriggered)
            {
                GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _textSelectPen, _brush);

                if (_showLink)
                    _linkFig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen);
            }

            // draw reverse ccw, cw image
            if (_cwImg != null && _ccwImg != null)
            {
                // Logical-coordinate positions of the two images, filled in by ImgPivotPoint.
                double px1 = 0;
                double py1 = 0;
                double px2 = 0;
                double py2 = 0;

                // Both images are sized from _cwImg, so they share one width and height.
                double imgW = _cwImg.Width;
                double imgH = _cwImg.Height;
                double ra = Figure.RotationAngle;
                ImgPivotPoint(imgW, imgH, ra, ref px1, ref py1, ref px2, ref py2);

                // The clockwise image appears only when the angle is above 0; a clockwise click at
                // 0 would give -90, which SelectedTextRotationByImageClick skips.
                if (ra > 0)
                {
                    DrawUtil.DrawImage(graphics, View.ViewHandler, _cwImg, px1, py1, ra);
                }

                DrawUtil.DrawImage(graphics, View.ViewHandler, _ccwImg, px2, py2, ra);
            }


            AutoRayActor.Draw(graphics, _view.ViewHandler, Figure);
        }

        #endregion


        #region Private Property


        protected bool OnlyTextSelection
        {
            get
            {
                // Checks the whole selection, not just this figure; an empty selection counts as
                // text only.
                IDictionary<string, IFigure> selFigures = _design.Presentor.SelectionService.SelectionFigures;

                foreach (KeyValuePair<string, IFigure> sel in selFigures)
                {
                    IText text = sel.Value as IText;
                    if (text == null) return false;
                }

                return true;
            }
        }

        #endregion


        #region Private functions

        /// <summary>
        /// Places the two images: the first at corner 1 of the figure's rotated hit path and the
        /// second at corner 2, falling back to the fit box's bottom-right and top-right when there
        /// is no path. Both are then shifted by half the image size according to the angle, each
        /// band reaching 1 degree either side; an angle of 90.4, for example, falls in the 89..91
        /// band and moves both points left by half the image width.
        /// </summary>
        private void ImgPivotPoint(double imgW, double imgH, double ra, ref double x1, ref double y1, ref double x2, ref double y2)
        {
            x1 = Figure.FitBox.Right;
            x2 = Figure.FitBox.Right;
            y1 = Figure.FitBox.Bottom;
            y2 = Figure.FitBox.Top;

            // Converts the image's pixel size to logical units from the positions of pixel 0 and
            // pixel imgW; Abs keeps the size positive whatever the axis direction. For a 16-pixel
            // image at 0.5 units per pixel, gw is 8 and rferGW is 4.
            double gw = Math.Abs(View.ViewHandler.XPixelToPosition(imgW) - View.ViewHandler.XPixelToPosition(0));
            double gh = Math.Abs(View.ViewHandler.YPixelToPosition(imgH) - View.ViewHandler.YPixelToPosition(0));

            double rferGW = gw * 0.5;
            double rferGH = gh * 0.5;


            IHitTestBoundary hit = Figure as IHitTestBoundary;
            if (hit != null)
            {
                if (hit.PathPoints != null)
                {
                    x1 = hit.PathPoints[1].X;
                    y1 = hit.PathPoints[1].Y;
                    x2 = hit.PathPoints[2].X;
                    y2 = hit.PathPoints[2].Y;
                }
            }


            // Any angle outside the three bands, including 0, is treated like 180: both points
            // move by half the height.
            if (ra > 89 && ra < 91)
            {
                x1 = x1 - rferGW;
                x2 = x2 - rferGW;
            }
            else if (ra > 179 && ra < 181)
            {
                y1 = y1 - rferGH;
                y2 = y2 - rferGH;
            }
            else if (ra > 269 && ra < 271)
            {
                x1 = x1 + rferGW;
                x2 = x2 + rferGW;
            }
            else
            {
                y1 = y1 - rferGH;
                y2 = y2 - rferGH;
            }
        }

        /// <summary>
        /// Same pivots as ImgPivotPoint but shifted for the clickable rectangles, which
        /// ImgHitTestPolygon grows from the pivot by +gw and +gh. At 180 and 270 the offsets differ
        /// from the drawing ones, so changing only one of the two methods moves either an image or
        /// its clickable area, not both.
        /// </summary>
        private void ImgHitTestPivotPoint(double imgW, double imgH, double ra, ref double x1, ref double y1, ref double x2, ref double y2)
        {
            x1 = Figure.FitBox.Right;
            x2 = Figure.FitBox.Right;
            y1 = Figure.FitBox.Bottom;
            y2 = Figure.FitBox.Top;

            double gw = Math.Abs(View.ViewHandler.XPixelToPosition(imgW) - View.ViewHandler.XPixelToPosition(0));
            double gh = Math.Abs(View.ViewHandler.YPixelToPosition(imgH) - View.ViewHandler.YPixelToPosition(0));

            double rferGW = gw * 0.5;
            double rferGH = gh * 0.5;


            IHitTestBoundary hit = Figure as IHitTestBoundary;
            if (hit != null)
            {
                if (hit.PathPoints != null)
                {
                    x1 = hit.PathPoints[1].X;
                    y1 = hit.PathPoints[1].Y;
                    x2 = hit.PathPoints[2].X;
                    y2 = hit.PathPoints[2].Y;
                }
            }


            if (ra > 89 && ra < 91)
            {
                x1 = x1 - rferGW;
                x2 = x2 - rferGW;
            }
            else if (ra > 179 && ra < 181)
            {
                // Near 180 the rectangle starts a full image width left of the pivot and half a
                // height below it.
                x1 = x1 - gw;
                x2 = x2 - gw;

                y1 = y1 - rferGH;
                y2 = y2 - rferGH;
            }
            else if (ra > 269 && ra < 271)
            {
                x1 = x1 - rferGW;
                x2 = x2 - rferGW;

                // Near 270 the start moves back by a full image height and half a width.
                y1 = y1 - gh;
                y2 = y2 - gh;
            }
            else
            {
                y1 = y1 - rferGH;
                y2 = y2 - rferGH;
            }
        }

        /// <summary>
        /// Converts the press to logical coordinates and records which image area contains it. The
        /// clockwise polygon is tested first, so it wins where the two overlap, and the base
        /// SizeCatagory gets the same value, 1 or 2.
        /// </summary>
        private void ImgHitTest(Point mouseLocation)
        {
            if (_cwImg == null || _ccwImg == null) return;

            double hx = View.ViewHandler.XPixelToPosition(mouseLocation.X);
            double hy = View.ViewHandler.YPixelToPosition(mouseLocation.Y);

            // Null graphics means no debug markers are drawn.
            Pair<PointD[], PointD[]> polygons = ImgHitTestPolygons(null);

            // Reset before testing, so a miss leaves 0 and the release commits a move.
            _imgHitCatg = 0;
            if (GeometryUtil.IsPointInPolygon(hx, hy, polygons.FirstItem))
            {
                _imgHitCatg = 1;
                SizeCatagory = 1;
            }
            else if (GeometryUtil.IsPointInPolygon(hx, hy, polygons.SecondItem))
            {
                _imgHitCatg = 2;
                SizeCatagory = 2;
            }

        }

        /// <summary>
        /// return pair of two polygon FirstItem: CW, SecondItem: CCW
        /// </summary>
        private Pair<PointD[], PointD[]> ImgHitTestPolygons(Graphics dbgGraphics)
        {
            double ra = Figure.RotationAngle;

            double px1 = 0;
            double py1 = 0;
            double px2 = 0;
            double py2 = 0;

            double imgW = _cwImg.Width;
            double imgH = _cwImg.Height;
            ImgHitTestPivotPoint(imgW, imgH, ra, ref px1, ref py1, ref px2, ref py2);

            // When a Graphics is passed, both pivots are marked with X crosses in the ghost pen.
            if(dbgGraphics != null)
            {
                DrawUtil.DrawX(dbgGraphics, _ghostPen, View.ViewHandler, px1, py1);
                DrawUtil.DrawX(dbgGraphics, _ghostPen, View.ViewHandler, px2, py2);
            }
            
            // Same pixel-to-logical conversion as in the pivot methods, used here as the
            // rectangle's full size.
            double gw = Math.Abs(View.ViewHandler.XPixelToPosition(imgW) - View.ViewHandler.XPixelToPosition(0));
            double gh = Math.Abs(View.ViewHandler.YPixelToPosition(imgH) - View.ViewHandler.YPixelToPosition(0));

            return new Pair<PointD[], PointD[]>
                (ImgHitTestPolygon(px1, py1, gw, gh), ImgHitTestPolygon(px2, py2, gw, gh));
        }

        /// <summary>
        /// Builds an axis-aligned rectangle from (x,y) going +w and +h, with its corners in order;
        /// x=10, y=20, w=8, h=6 gives (10,20), (18,20), (18,26), (10,26). The rectangle does not
        /// follow the text's rotation.
        /// </summary>
        private PointD[] ImgHitTestPolygon(double x, double y, double w, double h)
        {
            PointD[] polygon = new PointD[4];
            polygon[0] = new PointD(x, y);
            polygon[1] = new PointD(x + w, y);
            polygon[2] = new PointD(x + w, y + h);
            polygon[3] = new PointD(x, y + h);
            return polygon;
        }

        /// <summary>
        /// Determine whether can render wireLkPen dist line
        /// </summary>
        private bool SetRelationFigure()
        {
            // Each step that cannot find the next link returns false, so no segment is shown. That
            // covers a non-text selection, a figure with no connectivity record or no parent id, a
            // missing parent record, layer category or layer, and a parent figure found nowhere
            // whose type is neither 5003 nor 5001.
            if (!OnlyTextSelection) return false;

            SchmConn conn = FindQueries.Schm(_design, Figure.UniqueName);
            if (conn == null) return false;

            if (string.IsNullOrEmpty(conn.ParentId)) return false;

            SchmConn parentConn = FindQueries.Schm(_design, conn.ParentId);
            if (parentConn == null) return false;

            string layerCatgr = AppHelper.GetLayerCategory(parentConn.Type);

            if (layerCatgr.Equals("")) return false;

            ILayer layer = AppHelper.GetLayer(_design, layerCatgr);
            if (layer == null) return false;

            IFigure figure = layer.FindFigure(parentConn.Id);
            // Falls back to the whole figure container when the parent's layer does not hold it.
            if (figure == null) figure = _design.Presentor.FigureContainer.FindFigure(parentConn.Id);

            if (figure != null)
            {
                _linkFig.X1 = figure.FitBox.CenterX;
                _linkFig.Y1 = figure.FitBox.CenterY;
                _linkFig.X2 = Figure.FitBox.CenterX;
                _linkFig.Y2 = Figure.FitBox.CenterY;

                return true;
            }
            else if (figure == null)
            {
                // Parents of these two types are not looked up as figures; the segment goes to the
                // nearest of their child wires instead.
                if (parentConn.Type == 5003 || parentConn.Type == 5001)
                {
                    this.SetRelationFigureForWire(parentConn);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Picks the child wire whose fit-box centre lies closest to this text's centre; only a
        /// strictly smaller distance replaces the best so far, so the first wire found wins ties.
        /// With the text at (0,0) and wires at (3,4) and (6,8), the distances are 5 and 10, so
        /// (3,4) is used. Every child id is expected on the wire layer, and with no children the
        /// start stays at double.MaxValue.
        /// </summary>
        private void SetRelationFigureForWire(SchmConn sc)
        {
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Wire);

            double minDist = double.MaxValue;
            double x1 = double.MaxValue;
            double y1 = double.MaxValue;

            double anoX = Figure.FitBox.CenterX;
            double anoY = Figure.FitBox.CenterY;

            foreach (string childId in sc.ChildIds.Keys)
            {
                IFigure wire = layer.FindFigure(childId);
                System.Diagnostics.Debug.Assert(wire != null);

                double x = wire.FitBox.CenterX;
                double y = wire.FitBox.CenterY;
                double dist = GeometryUtil.GetDistance(anoX, anoY, x, y);

                if (dist < minDist)
                {
                    minDist = dist;
                    x1 = x;
                    y1 = y;
                }
            }

            _linkFig.X1 = x1;
            _linkFig.Y1 = y1;
            _linkFig.X2 = anoX;
            _linkFig.Y2 = anoY;
        }


        /// <summary>
        /// Rotates each selected text whose controller is an AnnotationController by 90 degrees and
        /// hides the segment; the clockwise image (category 1) subtracts and the other adds. Angles
        /// near 360 wrap to 0, and a result below 0 becomes 0 only when within 1 degree of it;
        /// otherwise that figure is skipped. So 270 plus 90 gives 360, stored as 0; 0 minus 90
        /// gives -90 and is skipped; 90 minus 90 gives 0.
        /// </summary>
        private void SelectedTextRotationByImageClick()
        {
            _showLink = false;

            ICollection<IFigure> selFigures = _selService.SelectionFigures.Values;

            List<AbstractAction> anAcntList = new List<AbstractAction>();

            foreach (IFigure figure in selFigures)
            {
                if (!_selService.FigureControllers.ContainsKey(figure.UniqueName)) continue;

                AnnotationController ctr = _selService.FigureControllers[figure.UniqueName] as AnnotationController;
                if (ctr == null) continue;

                double ra = ctr.Figure.RotationAngle;
                if (_imgHitCatg == 1) ra -= 90;
                else ra += 90;

                if (ra > 359 && ra < 361) ra = 0;
                if (ra < 0)
                {
                    ra = Math.Abs(ra);
                    if (ra < 1) ra = 0;
                    else continue;
                }


                // Figures whose ghost is not a TextFigure are skipped, after the angle has been
                // worked out.
                if (!(ctr.GhostFigure is TextFigure)) continue;

                RotateTextAction<TextFigure> frtRtAcnt = new RotateTextAction<TextFigure>(ctr.Figure as TextFigure, ra, View.ViewHandler);

                anAcntList.Add(frtRtAcnt);

                // The ghost gets its own copy of the action's hit path, so later edits to the
                // ghost's points leave the action's array unchanged.
                if (frtRtAcnt.HitTestPath != null)
                {
                    PointD[] ps = frtRtAcnt.HitTestPath;
                    int c = ps.Length;
                    PointD[] np = new PointD[c];

                    ps.CopyTo(np, 0);

                    (ctr.GhostFigure as TextFigure).PathPoints = np;
                }

                (ctr.GhostFigure as TextFigure).RotationAngle = ra;


            }

            // All rotations are recorded on the action manager inside one transaction, so they are
            // grouped rather than added one by one.
            using (Transaction.Create(_selService.FigureContainer.ActionManager))
            {
                foreach (var anAcnt in anAcntList)
                {
                    _selService.FigureContainer.ActionManager.RecordAction(anAcnt);
                }
            }

            // Redraws everything, since several figures may have changed.
            _view.RenderAll(true);
        }

        #endregion
    }   // public class AnnotationController : BaseCircuitController
}   // namespace CircuitDesignPresentor.Controller
