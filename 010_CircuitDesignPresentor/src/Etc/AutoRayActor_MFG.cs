/*
 * Produces dotted cyan alignment guides for a figure in the MFG module. Build caches the figures
 * of the MfgCutDB layer in static state. Do then lays six candidate lines through the given
 * figure's fit box and stretches each to cover the cached figures that line up with it within the
 * tolerance. Draw paints the result. Because all three share the static lists, calls must run
 * Build, then Do, then Draw, and each Do replaces the previous guides.
 */
#region using;

using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Drawing.Drawing2D;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;
// using ZenbeNex.Util.Display; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Mathmatics.Util; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex.Controller;

#endregion;

namespace CircuitDesignPresentor.Etc
{
    public static class AutoRayActor_MFG
    {
        #region Variables;

        /// <summary>
        /// Figures tested for alignment. Build fills it from the MfgCutDB layer, and InitAll clears
        /// it.
        /// </summary>
        static private List<IFigure> _segmentFigures = new List<IFigure>();

        /// <summary>
        /// Guide segments produced by the last Do, which Draw paints.
        /// </summary>
        static private List<SegmentFigure> _raySegments = new List<SegmentFigure>();

        static private ICircuitDesign _design;

        static private double _grid;

        /// <summary>
        /// Alignment tolerance, equal to the grid step, or 1 when the design has no sheet. For
        /// example, a grid step of 5 lets edges within 5 units count as aligned.
        /// </summary>
        static private double _tor;

        /// <summary>
        /// Dotted cyan pen, one unit wide, created anew by each Build.
        /// </summary>
        static private Pen _pen;

        #endregion;

        #region Process Method;

        /// <summary>
        /// Does nothing unless the active module is MFG. When the design has no CDocument, it
        /// returns after clearing the lists, so Do later finds nothing to align with.
        /// </summary>
        static public void Build(ICircuitDesign design)
        {
            if (design == null) return;
            if (AccessConfigService.AccessConfiguration.ActiveModule != CommPackage.Apps.MFG.ToString()) return;

            _design = design;

            if (design.Sheet != null) _grid = design.Sheet.GridStepX;

            else _grid = 1;

            _tor = _grid;

            _pen = new Pen(Color.Cyan) { Width = 1, DashStyle = DashStyle.Dot };
            InitAll();
            SelectionInfo();
            
            {
                if (_design.CDocument == null) return;

                if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.MFG.ToString())
                {
                    _segmentFigures.AddRange(
                        AppHelper.GetLayer(
                            design, CircuitLayerCategory.MfgCutDB.ToString()).Figures);
                }
            }
        }

        static public void InitAll()
        {
            _segmentFigures.Clear();
            _raySegments.Clear();
        }


        #endregion;

        static private void SelectionInfo()
        {
            ISelectionService svc = _design.Presentor.SelectionService;
            IFigure selection = svc.ClickFigure;
            if (selection == null) selection = svc.CollisionFigure;
            if (selection == null) return;
        }

        /// <summary>
        /// Rebuilds _raySegments for cf. canBodyMove lets matching centers extend the center lines;
        /// without it, only edge lines are extended.
        /// </summary>
        static public void Do(IFigure cf, bool canBodyMove)
        {
            if (cf == null) return;

            if (!CanDraw(cf.UniqueName)) return;

            // Guides from an earlier figure are dropped first, so Draw shows only cf's guides.
            _raySegments.Clear();

            cf.SetBoundBoxes();

            IRectangle2D box = cf.FitBox;

            #region cf fitbox;

            double mLeft = box.Left;

            double mBottom = box.Bottom;

            double mRight = box.Right;

            double mTop = box.Top;

            double mX = box.CenterX;

            double mY = box.CenterY;

            #endregion;

            // Each list starts with the two end points of one guide on cf itself: points1 is the
            // horizontal center line, points2 the vertical center line, and points3 to points6 the
            // Bottom, Top, Left and Right lines.
            List<PointD> points1 = new List<PointD> 
            {
                new PointD(mLeft,mY),
                new PointD(mRight, mY)
            };

            List<PointD> points2 = new List<PointD>
            {
                new PointD(mX,mBottom), 
                new PointD(mX,mTop)
            };

            List<PointD> points3 = new List<PointD> 
            {
                new PointD(mLeft,mBottom),
                new PointD(mRight, mBottom)
            };

            List<PointD> points4 = new List<PointD> 
            {
                new PointD(mLeft,mTop),
                new PointD(mRight,mTop)
            };

            List<PointD> points5 = new List<PointD>
            {
                new PointD(mLeft,mBottom), 
                new PointD(mLeft,mTop)
            };

            List<PointD> points6 = new List<PointD>
            {
                new PointD(mRight,mBottom), 
                new PointD(mRight,mTop)
            };


            #region Ray;

            foreach (IFigure f in _segmentFigures)
            {
                if (f == null) continue;

                #region segment fitbox;

                box = f.FitBox;

                double sLeft = box.Left;

                double sBottom = box.Bottom;

                double sRight = box.Right;

                double sTop = box.Top;

                double sX = box.CenterX;

                double sY = box.CenterY;

                #endregion;

                // Horizontal guides are tested only for figures whose center X differs from cf's.
                // A figure with both centers matching, such as cf itself if it is in the list,
                // adds nothing.
                if (!mX.AreEqual(sX, _tor))
                {
                    // With canBodyMove, a figure whose center Y matches extends the horizontal
                    // center line across its width. Otherwise, cf's Bottom and Top lines are
                    // extended when either horizontal edge of the figure matches them.
                    if (mY.AreEqual(sY, _tor) && canBodyMove)
                    {
                        points1.Add(new PointD(sLeft, mY));
                        points1.Add(new PointD(sRight, mY));
                    }
                    else
                    {
                        if (mBottom.AreEqual(sBottom, _tor) || mBottom.AreEqual(sTop, _tor))
                        {
                            points3.Add(new PointD(sLeft, mBottom));
                            points3.Add(new PointD(sRight, mBottom));
                        }

                        if (mTop.AreEqual(sBottom, _tor) || mTop.AreEqual(sTop, _tor))
                        {
                            points4.Add(new PointD(sLeft, mTop));
                            points4.Add(new PointD(sRight, mTop));
                        }
                    }


                }

                // The same test is used for the vertical guides: a matching center X extends
                // points2, and matching edges extend the Left and Right lines in points5 and
                // points6.
                if (!mY.AreEqual(sY, _tor))
                {
                    if (mX.AreEqual(sX, _tor) && canBodyMove)
                    {
                        points2.Add(new PointD(mX, sBottom));
                        points2.Add(new PointD(mX, sTop));
                    }
                    else
                    {
                        if (mLeft.AreEqual(sLeft, _tor) || mLeft.AreEqual(sRight, _tor))
                        {
                            points5.Add(new PointD(mLeft, sBottom));
                            points5.Add(new PointD(mLeft, sTop));
                        }

                        if (mRight.AreEqual(sLeft, _tor) || mRight.AreEqual(sRight, _tor))
                        {
                            points6.Add(new PointD(mRight, sBottom));
                            points6.Add(new PointD(mRight, sTop));
                        }
                    }
                }
            }
            #endregion;

            // A list still holding only its two starting points yields no guide.
            Convert(points1);
            Convert(points2);
            Convert(points3);
            Convert(points4);
            Convert(points5);
            Convert(points6);



        }

        /// <summary>
        /// Paints the guides from the last Do with the dotted pen. It does not recompute them, so
        /// Do must have run for the same figure.
        /// </summary>
        static public void Draw(Graphics graphics, IViewHandler vh, IFigure cf)
        {
            if (cf == null) return;

            if (!CanDraw(cf.UniqueName)) return;

            foreach (SegmentFigure figure in _raySegments)
            {
                figure.HighlightDraw(graphics, vh, _pen, null);
            }
        }

        /// <summary>
        /// Collapses points on one line into a single segment from the smallest to the largest
        /// coordinate. Take tolerance 5 and the points (0,0), (20,0), (30,0), (40,0). Each later
        /// point differs from the current minimum by more than 5 in X and not in Y, so it counts as
        /// Axis.X, and maxX grows to 20, then 30, then 40. The result is the segment (0,0)-(40,0).
        /// </summary>
        static private void Convert(List<PointD> points)
        {
            if (points.Count < 3) return;

            double minX = points.First().X;

            double minY = points.First().Y;

            double maxX = points.First().X;

            double maxY = points.First().Y;

            foreach (PointD p in points)
            {
                double x = p.X;
                double y = p.Y;

                Axis type = LineType(minX, minY, x, y);
                if (type == Axis.X)
                {
                    // Swapping puts a new extreme into minX or maxX. A point inside the current
                    // range changes nothing.
                    if (x < minX) GeometryUtil.Swap(ref x, ref minX);
                    if (x > maxX) GeometryUtil.Swap(ref x, ref maxX);
                }

                if (type == Axis.Y)
                {
                    if (y < minY) GeometryUtil.Swap(ref y, ref minY);
                    if (y > maxY) GeometryUtil.Swap(ref y, ref maxY);
                }
            }

            _raySegments.Add(new SegmentFigure(minX, minY, maxX, maxY));
        }

        /// <summary>
        /// Classifies the step from (x1,y1) to (x2,y2). It returns Axis.X only when Y changes by
        /// less than the tolerance and X by more; everything else, including a repeat of the first
        /// point, is Axis.Y.
        /// </summary>
        static private Axis LineType(double x1, double y1, double x2, double y2)
        {
            double tx = Math.Abs(x2 - x1);
            double ty = Math.Abs(y2 - y1);
            if (ty < _tor && tx > _tor) return Axis.X;
            else return Axis.Y;
        }

        static private bool CanDraw(string figureId)
        {
            return true;
        }
    }
}
