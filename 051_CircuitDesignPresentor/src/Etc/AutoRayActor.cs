/*
 * Computes and draws dotted cyan alignment guides for a figure being moved in a schematic. A guide
 * is drawn when the figure's center lines or edges line up, within a small tolerance, with other
 * circuit figures, and it spans all of them. Build must run first: it stores the design, derives
 * the tolerance, records the clicked figure plus any segments glued to it, and, only in the
 * CADvizor module, gathers candidate figures from seven schematic layers. Do then rebuilds the
 * guide segments from the figure's current box, and Draw renders them; both act only for figures
 * recorded by Build. All state is static and shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.Common;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.Interactors;

namespace CircuitDesignPresentor.Etc
{
    public static class AutoRayActor
    {
        private static ICircuitDesign _design;
        private static double _grid;
        /// <summary>
        /// Alignment tolerance, 4% of the horizontal grid step: with a step of 10, coordinates
        /// within 0.4 of each other count as aligned. LineType also uses it to tell horizontal
        /// point pairs from the rest.
        /// </summary>
        private static double _tor;
        private static Pen _pen;

        /// <summary>
        /// Candidate figures the moving figure is compared against. Build fills it only when a
        /// figure is selected and the CADvizor module is active; otherwise it stays empty and Do
        /// produces no guides.
        /// </summary>
        private static List<IFigure> _circuitFigures = new List<IFigure>();
        /// <summary>
        /// Guide segments produced by the last Do call and rendered by Draw.
        /// </summary>
        private static List<SegmentFigure> _raySegments = new List<SegmentFigure>();

        /// <summary>
        /// Ids skipped during comparison, so the selection and its attached texts and symbols never
        /// align with themselves. Filled lazily on the first Do after Build.
        /// </summary>
        private static Dictionary<string, int> _notUpdateIds = new Dictionary<string, int>();
        /// <summary>
        /// Ids for which Do and Draw act: the clicked figure and, for a symbol, the segments glued
        /// to it. Used as a set; the int values are always 0.
        /// </summary>
        private static Dictionary<string, int> _selectedFigureIds = new Dictionary<string, int>();


        public static void Build(ICircuitDesign design)
        {
            if (design == null) return;

            _design = design;

            // Without a sheet the grid step falls back to 1, giving a tolerance of 0.04.
            if (design.Sheet != null) _grid = design.Sheet.GridStepX;
            else _grid = 1;

            _tor = _grid * 0.04;

            _pen = new Pen(Color.Cyan)
            {
                Width = 1,
                DashStyle = System.Drawing.Drawing2D.DashStyle.Dot,
            };

            // Clearing first keeps figures and ids from a previous Build out of this one;
            // SelectionInfo then repopulates the selected ids.
            InitAll();
            SelectionInfo();
            // With no clicked or collision figure nothing further is gathered, so later Do and
            // Draw calls do nothing.
            if (_selectedFigureIds.Count == 0) return;

            if (_design.CDocument == null) return;

            // Candidate figures come only from these layers, and only in the CADvizor module.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.CADvizor.ToString())
            {
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.SchmFillDrawFigure.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.SchmSymbolFigure.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.SchmMultiFigure.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.SchmFollowText.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.SchmContactLine.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.SchmTerminalLabel.ToString()).Figures);
                _circuitFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.CompositeNoLayer.ToString()).Figures);
            }
        }

        public static void InitAll()
        {
            _circuitFigures.Clear(); 
            _raySegments.Clear();
            _notUpdateIds.Clear();
            _selectedFigureIds.Clear();
        }

        /// <summary>
        /// Prefers the clicked figure and falls back to the collision figure. For a symbol with
        /// glued elements, the glued segment ids are added too, so dragging those segments also
        /// produces guides.
        /// </summary>
        private static void SelectionInfo()
        {
            ISelectionService selectionService = _design.Presentor.SelectionService;
            IFigure cf = selectionService.ClickFigure;
            if (cf == null) cf = selectionService.CollisionFigure;
            if (cf == null) return;

            if (!_selectedFigureIds.ContainsKey(cf.UniqueName))
                _selectedFigureIds.Add(cf.UniqueName, 0);

            if (cf.Category == (int)FigureType.SchmSymbolFigure)
            {
                SchmConn scnn = FindQueries.Schm(_design, cf.UniqueName);

                if (scnn == null) return;
                if (!scnn.ExistGluier) return;
                foreach (GluePoint gp in scnn.GluePoints)
                    foreach (GlueElement gl in gp.Glueiers)
                        if (!_selectedFigureIds.ContainsKey(gl.SchemSegmentId))
                            _selectedFigureIds.Add(gl.SchemSegmentId, 0);
            }
        }

        /// <summary>
        /// Collects the ids of everything currently selected, plus each selection's follow texts
        /// and follow symbols, so none of them is treated as an alignment target. A part text with
        /// a parent is swapped for its parent before its followers are read, so the parent's
        /// followers are the ones excluded.
        /// </summary>
        private static void NotUpdatelds()
        {
            ISelectionService service = _design.Presentor.SelectionService;
            List<string> keys = service.SelectionFigures.Keys.ToList();
            foreach (string id in keys)
            {
                SchmConn conn = FindQueries.Schm(_design, id);
                if (conn == null) continue;

                if (!_notUpdateIds.ContainsKey(conn.Id))
                    _notUpdateIds.Add(conn.Id, 0);

                if (conn.ExistParent && conn.Type == (int)ConnectivityType.SchmPartText)
                    conn = FindQueries.Schm(_design, conn.ParentId);

                foreach (KeyValuePair<string, string> keyValue in conn.FollowTexts)
                    if (!_notUpdateIds.ContainsKey(keyValue.Value))
                        _notUpdateIds.Add(keyValue.Value, 0);

                foreach (KeyValuePair<string, string> keyValue in conn.FollowSchms)
                    if (!_notUpdateIds.ContainsKey(keyValue.Value))
                        _notUpdateIds.Add(keyValue.Value, 0);
            }
        }

        public static void Do(IFigure cf, bool canBodyMove)
        {
            if (cf == null) return;
            if (!CanDraw(cf.UniqueName)) return;
            // Exclusions are computed once per Build: InitAll empties them, and this line refills
            // them only when empty.
            if (_notUpdateIds.Count == 0) NotUpdatelds();

            _raySegments.Clear();

            // Refreshes the bounding boxes so FitBox reflects the figure's current, possibly
            // dragged, position.
            cf.SetBoundBoxes();

            IRectangle2D selectionBox = cf.FitBox;

            double l1 = selectionBox.Left;
            double b1 = selectionBox.Bottom;
            double r1 = selectionBox.Right;
            double t1 = selectionBox.Top;
            double cx1 = selectionBox.CenterX;
            double cy1 = selectionBox.CenterY;

            // Each list starts with the two ends of one reference line of the selection box:
            // horizontal center, vertical center, bottom, top, left and right edges. Matches from
            // other figures extend a list, and Convert turns any list longer than two points into
            // one guide.
            List<PointD> pointsHy1 = new List<PointD> { new PointD(l1, cy1) };
            pointsHy1.Add(new PointD(r1, cy1));

            List<PointD> pointsVx1 = new List<PointD> { new PointD(cx1, b1) };
            pointsVx1.Add(new PointD(cx1, t1));

            List<PointD> points1 = new List<PointD> { new PointD(l1, b1) };
            points1.Add(new PointD(r1, b1));

            List<PointD> points2 = new List<PointD> { new PointD(l1, t1) };
            points2.Add(new PointD(r1, t1));

            List<PointD> points3 = new List<PointD> { new PointD(l1, b1) };
            points3.Add(new PointD(l1, t1));

            List<PointD> points4 = new List<PointD> { new PointD(r1, b1) };
            points4.Add(new PointD(r1, t1));

            foreach (IFigure ff in _circuitFigures)
            {
                if (ff == null) continue;

                if (_notUpdateIds.ContainsKey(ff.UniqueName)) continue;

                IRectangle2D box = ff.FitBox;
                double l = box.Left;
                double b = box.Bottom;
                double r = box.Right;
                double t = box.Top;
                double cx = box.CenterX;
                double cy = box.CenterY;

                // A figure whose center matches on both axes, such as one concentric with the
                // selection, passes neither test and adds nothing.
                if (!cx1.AreEqual(cx, _tor))
                {
                    // When canBodyMove is set and the centers share a y, the figure only extends
                    // the horizontal center guide; the continue skips every edge test for it,
                    // including the vertical ones below.
                    if (cy1.AreEqual(cy, _tor) & canBodyMove)
                    {
                        pointsHy1.Add(new PointD(l, cy1));
                        pointsHy1.Add(new PointD(r, cy1));
                        continue;
                    }
                    // The bottom edge matches when it lines up with either the figure's bottom or
                    // its top; the guide is then extended across the figure's full width.
                    if (b1.AreEqual(b, _tor) || b1.AreEqual(t, _tor))
                    {
                        points1.Add(new PointD(l, b1));
                        points1.Add(new PointD(r, b1));
                    }

                    if (t1.AreEqual(b, _tor) || t1.AreEqual(t, _tor))
                    {
                        points2.Add(new PointD(l, t1));
                        points2.Add(new PointD(r, t1));
                    }
                }
                if (!cy1.AreEqual(cy, _tor))
                {
                    if (cx1.AreEqual(cx, _tor) & canBodyMove)
                    {
                        pointsVx1.Add(new PointD(cx1, b));
                        pointsVx1.Add(new PointD(cx1, t));
                        continue;
                    }
                    if (l1.AreEqual(l, _tor) || l1.AreEqual(r, _tor))
                    {
                        points3.Add(new PointD(l1, b));
                        points3.Add(new PointD(l1, t));
                    }

                    if (r1.AreEqual(l, _tor) || r1.AreEqual(r, _tor))
                    {
                        points4.Add(new PointD(r1, b));
                        points4.Add(new PointD(r1, t));
                    }
                }
            }

            Convert(pointsHy1);
            Convert(pointsVx1);
            Convert(points1);
            Convert(points2);
            Convert(points3);
            Convert(points4);
        }

        public static void Draw(Graphics graphics, IViewHandler vh, IFigure cf)
        {
            if (cf == null) return;
            if (!CanDraw(cf.UniqueName)) return;

            foreach (var p in _raySegments)
                p.HighlightDraw(graphics, vh, _pen, null);
        }

        /// <summary>
        /// Collapses a point list into one segment from its lowest to its highest extent. x1/y1 and
        /// x3/y3 start at the first point. Each point LineType classes as horizontal from (x1,y1)
        /// swaps into x1 if smaller and then into x3 if larger; otherwise y is tracked the same
        /// way. With tolerance 0.4, the points (0,0),(10,0),(20,0),(30,0) move x3 to 10, 20, 30,
        /// giving (0,0)-(30,0).
        /// </summary>
        private static void Convert(List<PointD> points)
        {
            // Only the two seed points means no figure matched, so no guide is made.
            if (points.Count < 3) return;
            double x1 = points.First().X;
            double y1 = points.First().Y;
            double x3 = points.First().X;
            double y3 = points.First().Y;

            foreach (PointD point in points)
            {
                double x = point.X;
                double y = point.Y;

                Axis ret = LineType(x1, y1, x, y);
                if (ret == Axis.X)
                {
                    if (x < x1) GeometryUtil.Swap(ref x, ref x1);
                    if (x > x3) GeometryUtil.Swap(ref x, ref x3);
                }
                if (ret == Axis.Y)
                {
                    if (y < y1) GeometryUtil.Swap(ref y, ref y1);
                    if (y > y3) GeometryUtil.Swap(ref y, ref y3);
                }
            }
            _raySegments.Add(new SegmentFigure(x1, y1, x3, y3));
        }

        /// <summary>
        /// Returns X when the points differ in x by more than the tolerance while their y stays
        /// within it, so the pair lies on a horizontal line. Every other case, including coincident
        /// points, returns Y. Note that dsY holds the x distance and dsX the y distance.
        /// </summary>
        private static Axis LineType(double x1, double y1, double x2, double y2)
        {
            double dsY = Math.Abs(x2 - x1);
            double dsX = Math.Abs(y2 - y1);
            if (dsX < _tor && dsY > _tor)
                return Axis.X;
            return Axis.Y;
        }

        /// <summary>
        /// True only for a non-empty id recorded by SelectionInfo.
        /// </summary>
        private static bool CanDraw(string figureId)
        {
            if (string.IsNullOrEmpty(figureId)) return false;
            else if (_selectedFigureIds.ContainsKey(figureId)) return true;

            else return false;
        }
    }
}
