/*
 * Works out and draws dotted cyan guide lines that show how a figure lines up with nearby figures
 * in a circuit design. All state is static and shared, so Build must run first. It clears the
 * lists, records the clicked figure (or the collided one) and, for a symbol, its glued segment
 * ids, then gathers candidate figures from several layers. Do, called with the figure being moved,
 * collects the candidates whose centre or edges line up with it within a tolerance. It fills six
 * point lists (horizontal centre, vertical centre, bottom, top, left, right) and turns each list
 * that gained points into one segment covering all of them. Draw paints those segments, and both
 * Do and Draw act only for figures in the recorded selection.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CommPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace CircuitDesignPresentor.Etc
{
    public static class AutoRayActor
    {
        #region *** 멤버 변수 ***
        private static ICircuitDesign _design;
        private static double _grid;
        /// <summary>
        /// Tolerance for treating two coordinates as equal; Build sets it from the grid step.
        /// </summary>
        private static double _tor;
        private static List<IFigure> _circuitFigures = new List<IFigure>();
        private static List<SegmentFigure> _raySegments = new List<SegmentFigure>();
        /// <summary>
        /// Used as a set (values are always 0): ids of the figures being moved and the texts and
        /// schematics that follow them, which are never used as alignment targets.
        /// </summary>
        private static Dictionary<string, int> _notUpdateIds = new Dictionary<string, int>();
        /// <summary>
        /// Used as a set: only figures whose UniqueName is here get guides computed and drawn.
        /// </summary>
        private static Dictionary<string, int> _selectedFigureIds = new Dictionary<string, int>();
        private static Pen _pen;
        #endregion

        #region *** 함수 ***
        public static void Build(ICircuitDesign design)
        {
            if (design == null)
                return;

            _design = design;

            if (design.Sheet != null)
                _grid = design.Sheet.GridStepX;
            else _grid = 1;

            // Tolerance is 4% of the grid step; with a grid of 10 it is 0.4, so 50 and 50.3 count
            // as equal.
            _tor = _grid * 0.04;
            _pen = new Pen(Color.Cyan) { Width = 1f, DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };

            // Clearing first keeps ids and figures from an earlier Build from carrying over.
            InitAll();

            SelectionInfo();
            // With nothing selected, CanDraw fails for every figure, so Do and Draw do nothing and
            // the candidate list is left empty.
            if (_selectedFigureIds.Count == 0)
                return;

            if (_design.CDocument == null)
                return;

            // Candidate figures come only from these layers, and only in the Logic module. In
            // other modules the list stays empty and no guides are produced.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
            {
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.CircuitGraph.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.Circuit.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.ParentNameText.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.GlueElement.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.VTable.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.Symbol.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.WireNo.ToString()).Figures);
            }
        }

        /// <summary>
        /// Empties the four collections; grid, tolerance and pen keep their last values.
        /// </summary>
        public static void InitAll()
        {
            _circuitFigures.Clear();
            _raySegments.Clear();
            _notUpdateIds.Clear();
            _selectedFigureIds.Clear();
        }

        private static void SelectionInfo()
        {
            ISelectionService ss = _design.Presentor.SelectionService;
            // The clicked figure is preferred and the collision figure is only a fallback.
            IFigure fig = ss.ClickFigure;
            if (fig == null)
                fig = ss.CollisionFigure;
            if (fig == null)
                return;

            if (!_selectedFigureIds.ContainsKey(fig.UniqueName))
                _selectedFigureIds.Add(fig.UniqueName, 0);
            // For a symbol, the ids of the segments glued to its glue points are added too, so Do
            // and Draw also accept figures with those UniqueNames.
            if (fig.Category == FigureType.SchmSymbolFigure)
            {
                SchmConn schm = FindQueries.Schm(_design, fig.UniqueName);
                if (schm == null)
                    return;
                if (!schm.ExistGluier)
                    return;

                foreach (var gluePoint in schm.GluePoints)
                {
                    foreach (var val in gluePoint.Glueiers)
                    {
                        if (!_selectedFigureIds.ContainsKey(val.SchemSegmentId))
                            _selectedFigureIds.Add(val.SchemSegmentId, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the exclusion set from the current selection, with each selected connectivity
        /// object plus its follow texts and follow schematics.
        /// </summary>
        private static void NotUpdatelds()
        {
            ISelectionService ss = _design.Presentor.SelectionService;
            List<string> ids = ss.SelectionFigures.Keys.ToList<string>();
            SchmConn schmConn;

            foreach (string id in ids)
            {
                schmConn = FindQueries.Schm(_design, id);

                if (schmConn == null)
                    continue;

                if (!_notUpdateIds.ContainsKey(schmConn.Id))
                    _notUpdateIds.Add(schmConn.Id, 0);

                if (schmConn.ExistParent)
                {
                    // A part text with a parent is swapped for that parent, so the parent's
                    // followers are excluded; the part text's own id was already added above.
                    if (schmConn.Type == (int)ConnectivityType.SchmPartText)
                    {
                        schmConn = FindQueries.Schm(_design, schmConn.ParentId);
                    }
                }

                foreach (var pair in schmConn.FollowTexts)
                {
                    if (!_notUpdateIds.ContainsKey(pair.Value))
                        _notUpdateIds.Add(pair.Value, 0);
                }

                foreach (var pair in schmConn.FollowSchms)
                {
                    if (!_notUpdateIds.ContainsKey(pair.Value))
                        _notUpdateIds.Add(pair.Value, 0);
                }
            }
        }

        public static void Do(IFigure cf, bool canBodyMove)
        {
            if (cf == null)
                return;

            if (!CanDraw(cf.UniqueName))
                return;

            // Built lazily on the first Do after Build, since InitAll emptied it; if no selected
            // id resolves, it is tried again on each call.
            if (_notUpdateIds.Count == 0)
                NotUpdatelds();

            // Only the guides for the current position are kept.
            _raySegments.Clear();

            // The bounding boxes are refreshed so FitBox reflects the figure's current position.
            cf.SetBoundBoxes();

            IRectangle2D rect = cf.FitBox;
            double left = rect.Left;
            double bottom = rect.Bottom;
            double right = rect.Right;
            double top = rect.Top;
            double cx = rect.CenterX;
            double cy = rect.CenterY;

            // Each list starts with the figure's own two points, and Convert ignores a list with
            // fewer than 3. So a guide appears only when some candidate added points.
            List<PointD> pts1 = new List<PointD> { new PointD(left, cy) };
            pts1.Add(new PointD(right, cy));

            List<PointD> pts2 = new List<PointD> { new PointD(cx, bottom) };
            pts2.Add(new PointD(cx, top));

            List<PointD> pts3 = new List<PointD> { new PointD(left, bottom) };
            pts3.Add(new PointD(right, bottom));

            List<PointD> pts4 = new List<PointD> { new PointD(left, top) };
            pts4.Add(new PointD(right, top));

            List<PointD> pts5 = new List<PointD> { new PointD(left, bottom) };
            pts5.Add(new PointD(left, top));

            List<PointD> pts6 = new List<PointD> { new PointD(right, bottom) };
            pts6.Add(new PointD(right, top));

            foreach (var f in _circuitFigures)
            {
                if (f == null)
                    continue;

                // Excluded figures move along with the dragged one, so they are never used as
                // targets.
                if (_notUpdateIds.ContainsKey(f.UniqueName))
                {
                    continue;
                }

                IRectangle2D rect1 = f.FitBox;
                double left1 = rect1.Left;
                double bottom1 = rect1.Bottom;
                double right1 = rect1.Right;
                double top1 = rect1.Top;
                double cx1 = rect1.CenterX;
                double cy1 = rect1.CenterY;

                // When the centres differ in x and canBodyMove is true, a shared centre y adds the
                // candidate's horizontal extent to the centre line and skips the remaining tests.
                // Otherwise the bottom and top edges are matched against the candidate's bottom or
                // top. Example with tolerance 0.4: bottom 50 and candidate top 50.2 add (left1,
                // 50) and (right1, 50) to pts3.
                if (!GeometryUtil.AreEqual(cx, cx1, _tor))
                {
                    if (GeometryUtil.AreEqual(cy, cy1, _tor) && canBodyMove)
                    {
                        pts1.Add(new PointD(left1, cy));
                        pts1.Add(new PointD(right1, cy));
                        continue;
                    }
                    else
                    {
                        if (GeometryUtil.AreEqual(bottom, bottom1, _tor) || GeometryUtil.AreEqual(bottom, top1, _tor))
                        {
                            pts3.Add(new PointD(left1, bottom));
                            pts3.Add(new PointD(right1, bottom));
                        }

                        if (GeometryUtil.AreEqual(top, bottom1, _tor) || GeometryUtil.AreEqual(top, top1, _tor))
                        {
                            pts4.Add(new PointD(left1, top));
                            pts4.Add(new PointD(right1, top));
                        }
                    }
                }

                // Mirror of the test above for vertical guides. A candidate whose centre matches
                // in both x and y passes neither test and adds no points.
                if (!GeometryUtil.AreEqual(cy, cy1, _tor))
                {
                    if (GeometryUtil.AreEqual(cx, cx1, _tor) && canBodyMove)
                    {
                        pts2.Add(new PointD(cx, bottom1));
                        pts2.Add(new PointD(cx, top1));
                    }
                    else
                    {
                        if (GeometryUtil.AreEqual(left, left1, _tor) || GeometryUtil.AreEqual(left, right1, _tor))
                        {
                            pts5.Add(new PointD(left, bottom1));
                            pts5.Add(new PointD(left, top1));
                        }

                        if (GeometryUtil.AreEqual(right, left1, _tor) || GeometryUtil.AreEqual(right, right1, _tor))
                        {
                            pts6.Add(new PointD(right, bottom1));
                            pts6.Add(new PointD(right, top1));
                        }
                    }
                }
            }

            Convert(pts1);
            Convert(pts2);
            Convert(pts3);
            Convert(pts4);
            Convert(pts5);
            Convert(pts6);
        }

        public static void Draw(Graphics graphics, IViewHandler vh, IFigure cf)
        {
            if (cf == null)
                return;

            if (!CanDraw(cf.UniqueName))
                return;

            // Draws the segments left by the last Do call.
            foreach (var line in _raySegments)
            {
                line.HighlightDraw(graphics, vh, _pen, null);
            }
        }

        /// <summary>
        /// Folds a list into one segment from its smallest to its largest coordinate along its
        /// direction. Example: (0,5),(10,5),(-3,5),(14,5) gives x2=10, then x1=-3, then x2=14, so
        /// the segment runs from (-3,5) to (14,5).
        /// </summary>
        private static void Convert(List<PointD> pts)
        {
            if (pts.Count < 3)
                return;

            double x1 = pts.First().X;
            double y1 = pts.First().Y;
            double x2 = pts.First().X;
            double y2 = pts.First().Y;

            foreach (var p in pts)
            {
                double x = p.X;
                double y = p.Y;

                // Each point is classified against the current start (x1, y1), so the direction
                // can be set by any point that differs from it.
                var type = LineType(x1, y1, x, y);

                if (type == Axis.X)
                {
                    // The swaps widen the range: x1 keeps the minimum and x2 the maximum; the Y
                    // branch does the same for y.
                    if (x < x1) GeometryUtil.Swap(ref x, ref x1);
                    if (x > x2) GeometryUtil.Swap(ref x, ref x2);
                }
                if (type == Axis.Y)
                {
                    if (y < y1) GeometryUtil.Swap(ref y, ref y1);
                    if (y > y2) GeometryUtil.Swap(ref y, ref y2);
                }
            }
            _raySegments.Add(new SegmentFigure(x1, y1, x2, y2));
        }

        /// <summary>
        /// A point pair is horizontal only when y differs by less than the tolerance and x by more.
        /// Everything else counts as Y, including coincident points, which then swap nothing.
        /// </summary>
        private static Axis LineType(double x1, double y1, double x2, double y2)
        {
            double tx = Math.Abs(x2 - x1);
            double ty = Math.Abs(y2 - y1);

            if (ty < _tor && tx > _tor)
                return Axis.X;
            else
                return Axis.Y;
        }

        /// <summary>
        /// Returns false for a null or empty id, and true only for ids recorded during Build.
        /// </summary>
        private static bool CanDraw(string figureId)
        {
            if (string.IsNullOrEmpty(figureId))
                return false;

            if (_selectedFigureIds.ContainsKey(figureId))
                return true;

            return false;
        }
        #endregion
    }
}
