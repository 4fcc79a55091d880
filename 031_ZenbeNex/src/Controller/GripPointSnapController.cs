/*
 * Finds and draws the snap point under the mouse in a CAD view. Each check builds a gravity box
 * around the cursor, asks the control's hit tester for figures inside it, and picks the closest
 * candidate point. Candidates come from cached center figures, the figures' own snap points and
 * pairwise intersections; nearest points on figures are used only when none of those exist.
 * Parallel and perpendicular modes replace this search and record a reference line segment
 * instead. The chosen point, category and figure stay in fields that Draw, FitMousePosition, Init
 * and the properties read, so a Check must run before they mean anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Lemonade.Mathmatics;
using System.Linq;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.CadSytemInterface.Command; (no file declares this namespace)

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Keeps one current snap result between calls; the category set m_snaps decides which kinds of
    /// snap points are looked for.
    /// </summary>
    public class GripPointSnapController : BaseController, ISnapController
    {
        /// <summary>
        /// m_gravityBox is the world-space rectangle around the latest checked cursor position.
        /// m_prevGravityBox keeps the box from the last Check that found a snap, and Init keeps
        /// that snap while the cursor stays inside it.
        /// </summary>
        private readonly IRectangle2D m_gravityBox, m_prevGravityBox;

        private bool m_isSnapExist = false;
        private IFigure m_snapFigure;
        private double m_snapPointX = 0, m_snapPointY = 0;
        private bool m_onParallelSnap = false;
        private bool m_onPostponementPerpendicularSnap = false;
        private SnapPointCategory m_snapCatg = SnapPointCategory.SnapNone;
         /// <summary>
         /// Enabled snap categories. A category counts as enabled only by being a key here, and
         /// every stored value is true. RmvSnap disables a category by removing its key, and
         /// CanSnap reports whether any keys remain.
         /// </summary>
         private Dictionary<SnapPointCategory, bool> m_snaps = new Dictionary<SnapPointCategory, bool>();
        /// <summary>
        /// Reference line segments for parallel snapping and the point picked on each, both keyed
        /// by the figure's UniqueName. They fill during DoParallelSnap and are emptied whenever
        /// OnParallelSnap is set.
        /// </summary>
        private Dictionary<string, ILineSegment> m_parallelRefLines = new Dictionary<string, ILineSegment>();
        private Dictionary<string, PointD> m_parallelRefPoints = new  Dictionary<string, PointD>();
        /// <summary>
        /// Line segment picked by the last DoPerpendicularSnap and read by
        /// GetPerpendicularSnapStartPoint; it is reset to null whenever
        /// OnPostponementPerpendicularSnap is set.
        /// </summary>
        private ILineSegment m_perpendicularRefLine = null;
        /// <summary>
        /// Starts at int.MinValue, so the first Check never matches a real pixel and always runs.
        /// </summary>
        private Point m_prevCheckPoint = new Point(int.MinValue, int.MinValue);
        /// <summary>
        /// Four edge segments and two ray directions that GetParallelSnapEndPoint overwrites on
        /// each call instead of allocating new ones.
        /// </summary>
        private readonly List<ILineSegment> m_gravityBoxLines = new List<ILineSegment>();
        private readonly List<Vector2D> m_rayDirs = new List<Vector2D>();
        private readonly HitTestInfo m_hitInfo;
        private readonly Pen m_snapPen;
        private readonly Pen m_drawPen;
        /// <summary>
        /// Figures that expose a center, collected from every hit list passed to DoSnap and kept,
        /// keyed by UniqueName, until InitGuideGraphics clears them. Both dictionaries always hold
        /// the same keys.
        /// </summary>
        private Dictionary<string, ICenter> m_centers;
        private Dictionary<string, IFigure> m_centerFigures;
        
        public GripPointSnapController(IFigureContainer ctner, IView view)
            : base(ctner, view)
        {
            m_snapPointX = 0;
            m_snapPointY = 0;
            m_gravityBox = new Rectangle2D(0, 0, 0, 0);
            m_prevGravityBox = new Rectangle2D(0, 0, 0, 0);
            m_hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0, 0), new Rectangle2D(0, 0, 0, 0));
            // The snap pen marks the current snap point. The draw pen, in the view's complementary
            // color, draws center crosses and the gravity box.
            m_snapPen = GraphicsFactory.GetPen("GripPointSnapController");
            m_snapPen.Width = 1.5f;
            m_snapPen.Color = Color.Magenta;
            m_drawPen = GraphicsFactory.GetPen("CenterPointSnapPen");
            m_drawPen.Width = 1f;
            m_drawPen.Color = GraphicsHelper.GetComplementaryColor(view as ICadPresentor);
            m_centers = new Dictionary<string, ICenter>();
            m_centerFigures = new Dictionary<string, IFigure>();
            // Exactly four box edges and two ray directions are created, because
            // GetParallelSnapEndPoint writes to indexes 0 to 3 and 0 to 1.
            m_gravityBoxLines.Add(new LineSegment(new PointD(0, 0), new PointD(0, 0)));
            m_gravityBoxLines.Add(new LineSegment(new PointD(0, 0), new PointD(0, 0)));
            m_gravityBoxLines.Add(new LineSegment(new PointD(0, 0), new PointD(0, 0)));
            m_gravityBoxLines.Add(new LineSegment(new PointD(0, 0), new PointD(0, 0)));
            m_rayDirs.Add(new Vector2D(0, 0));
            m_rayDirs.Add(new Vector2D(0, 0));
            // Every category of the enum starts enabled.
            var arrayOfSPC = Enum.GetValues(typeof(SnapPointCategory));
            foreach (var spc in arrayOfSPC)
                m_snaps.Add((SnapPointCategory)spc, true);
            // The drawing methods use the half size directly as a pixel distance; with 11,
            // DrawGravityBox draws a 22 pixel square.
            GravityBoxHalfSize = 11;
        }

        public GripPointSnapController(CadControl cad)
            : this(cad.FigureContainer, cad.View)
        {
        }

        public int GravityBoxHalfSize { get; set; }

        /// <summary>
        /// Runs a full snap search for a cursor pixel and leaves the result in the snap fields. It
        /// returns early, without touching state, when the pixel equals the last checked one, which
        /// includes the pixel FitMousePosition moved the cursor to. InitCollision runs before the
        /// view and hit-tester tests, so the previous snap is cleared even when no search follows.
        /// </summary>
        public void Check(Point mouseLocation)
        {
            if (m_prevCheckPoint.X == mouseLocation.X && m_prevCheckPoint.Y == mouseLocation.Y)
                return;
            m_prevCheckPoint.X = mouseLocation.X;
            m_prevCheckPoint.Y = mouseLocation.Y;
            InitCollision(mouseLocation);
            var cad = m_view as CadControl;
            if (cad == null) return;
            if (!cad.HitTester.CanHitTest) return;
            var hitFigures = cad.HitTester.ForSnapHits(m_hitInfo, GravityBoxHalfSize);
            // With no figures in the box, the snap flag stays false from InitCollision.
            if (hitFigures == null || hitFigures.Count == 0) return;
            DoSnap(hitFigures, m_hitInfo.WorldPointX, m_hitInfo.WorldPointY);
            WriteLineWrapper.Println("Before SNC Check {0}, {1}", m_isSnapExist, m_snapCatg);
            WriteLineWrapper.Println("After SNC Check {0}, {1}",m_isSnapExist, m_snapCatg);
            // Moving the cursor onto the snap point also sets m_prevCheckPoint to that pixel.
            FitMousePosition();
            // Only a successful check replaces the remembered box, so Init keeps comparing against
            // the box of the last real snap.
            if (m_isSnapExist)
            {
                m_prevGravityBox.X = m_gravityBox.X;
                m_prevGravityBox.Y = m_gravityBox.Y;
                m_prevGravityBox.Width = m_gravityBox.Width;
                m_prevGravityBox.Height = m_gravityBox.Height;
            }
        }

        /// <summary>
        /// Asks what would snap at a position without changing the shown snap. The snap state (flag,
        /// point, category, figure, gravity box and reference lines) is saved first and put back
        /// afterwards; the found point is returned only through the out value.
        /// </summary>
        public bool GetSnapPoint(Point mouseLocation, out PointD snapPoint)
        {
            // Returns false with (0,0) when the view is not a CadControl or hit testing is
            // unavailable, and no state is touched in that case.
            snapPoint = new PointD(0, 0);
            var cad = m_view as CadControl;
            if (cad == null) return false;
            if (!cad.HitTester.CanHitTest) return false;

            var snapped = m_isSnapExist;
            var x = m_snapPointX;
            var y = m_snapPointY;
            var catg = m_snapCatg;
            var fig = m_snapFigure;
            var gbX = m_gravityBox.X;
            var gbY = m_gravityBox.Y;
            var gbW = m_gravityBox.Width;
            var gbH = m_gravityBox.Height;
            // Copies are taken because DoParallelSnap adds to these dictionaries; the copies
            // replace the live ones afterwards.
            var refLines = new Dictionary<string, ILineSegment>(m_parallelRefLines);
            var refPoints = new Dictionary<string, PointD>(m_parallelRefPoints);
            var perpLine = m_perpendicularRefLine;
            // InitCollision overwrites the gravity box and hit info. The box is put back below,
            // but m_hitInfo keeps the values for this position, and center figures cached by
            // DoSnap stay cached.
            InitCollision(mouseLocation);
            var hitFigures = cad.HitTester.ForSnapHits(m_hitInfo, GravityBoxHalfSize);
            var success = false;
            if (hitFigures != null && hitFigures.Count > 0)
            {
                DoSnap(hitFigures, m_hitInfo.WorldPointX, m_hitInfo.WorldPointY);
                success = m_isSnapExist;
                if (success)
                {
                    snapPoint.X = m_snapPointX;
                    snapPoint.Y = m_snapPointY;
                }
            }
            m_isSnapExist = snapped;
            m_snapPointX = x;
            m_snapPointY = y;
            m_snapCatg = catg;
            m_snapFigure = fig;
            m_gravityBox.X = gbX;
            m_gravityBox.Y = gbY;
            m_gravityBox.Width = gbW;
            m_gravityBox.Height = gbH;
            m_parallelRefLines = refLines;
            m_parallelRefPoints = refPoints;
            m_perpendicularRefLine = perpLine;
            return success;
        }

        /// <summary>
        /// Moves the system cursor onto the current snap point, skipping Near snaps. The world
        /// point is converted to pixels and truncated to int. If that pixel equals m_prevCheckPoint
        /// nothing happens. Otherwise m_prevCheckPoint is set to it before the ShowGravitySnapbox
        /// test, so the next Check at that pixel is skipped even when the cursor is not moved.
        /// </summary>
        public void FitMousePosition()
        {
            var cad = m_view as CadControl;
            if (cad == null) return;
            if (!m_isSnapExist) return;
            if (m_snapCatg == SnapPointCategory.SnapNear) return;
            var ptX = (int)m_view.ViewHandler.XPositionToPixel(m_snapPointX);
            var ptY = (int)m_view.ViewHandler.YPositionToPixel(m_snapPointY);
            if (m_prevCheckPoint.X == ptX && m_prevCheckPoint.Y == ptY) return;
            m_prevCheckPoint.X = ptX;
            m_prevCheckPoint.Y = ptY;
            if (!cad.ShowGravitySnapbox) return;
            // The client pixel is turned into screen coordinates because SetCursorPos works in
            // screen coordinates.
            var gravityBoxScreenPoint = new POINT(ptX, ptY);
            WinAPI.ClientToScreen(cad.Handle, ref gravityBoxScreenPoint);
            WinAPI.SetCursorPos(gravityBoxScreenPoint.X, gravityBoxScreenPoint.Y);
        }

        public SnapPointCategory SnapCategory
        {
            get { return m_snapCatg; }
        }

        public bool CanSnap
        {
            // True while at least one category is enabled, whatever the hit figures are.
            get { return m_snaps.Count > 0; }
        }

        /// <summary>
        /// Setting this, even to the same value, clears all parallel reference lines and points.
        /// </summary>
        public bool OnParallelSnap
        {
            get { return m_onParallelSnap; }
            set
            {
                m_onParallelSnap = value;
                m_parallelRefLines.Clear();
                m_parallelRefPoints.Clear();
            }
        }

        /// <summary>
        /// Setting this, even to the same value, drops the perpendicular reference line.
        /// </summary>
        public bool OnPostponementPerpendicularSnap
        {
            get { return m_onPostponementPerpendicularSnap; }
            set
            {
                m_onPostponementPerpendicularSnap = value;
                m_perpendicularRefLine = null;
            }
        }


        /// <summary>
        /// Given a start point (x1,y1), finds where the line through it parallel to a recorded
        /// reference line leaves the current gravity box. For each reference line the ray is cast
        /// in both senses against the four box edges, and the first hit, projected onto the ray, is
        /// returned. The snap state then becomes a parallel snap at the reference point stored for
        /// that line. Returns false when parallel mode is off, no reference line exists or no ray
        /// meets the box.
        /// </summary>
        public bool GetParallelSnapEndPoint(double x1, double y1, out PointD snapEndPoint)
        {
            snapEndPoint = PointD.Empty;
            if (!OnParallelSnap || m_parallelRefLines.Count == 0) return false;

            var ray1Org = new Vector2D(x1, y1);
            var xmin = m_gravityBox.Left;
            var xmax = m_gravityBox.Right;
            // Top is taken as ymax and Bottom as ymin, so the edges below are built with y growing
            // upward.
            var ymax = m_gravityBox.Top;
            var ymin = m_gravityBox.Bottom;

            // Edges in order: bottom, top, left, right.
            m_gravityBoxLines[0].X1 = xmin;  m_gravityBoxLines[0].X2 = xmax;  m_gravityBoxLines[0].Y1 = ymin;  m_gravityBoxLines[0].Y2 = ymin;
            m_gravityBoxLines[1].X1 = xmin;  m_gravityBoxLines[1].X2 = xmax;  m_gravityBoxLines[1].Y1 = ymax;  m_gravityBoxLines[1].Y2 = ymax;
            m_gravityBoxLines[2].X1 = xmin;  m_gravityBoxLines[2].X2 = xmin;  m_gravityBoxLines[2].Y1 = ymin;  m_gravityBoxLines[2].Y2 = ymax;
            m_gravityBoxLines[3].X1 = xmax;  m_gravityBoxLines[3].X2 = xmax;  m_gravityBoxLines[3].Y1 = ymin;  m_gravityBoxLines[3].Y2 = ymax;

            foreach (var kvp in m_parallelRefLines)
            {
                var prlLine = kvp.Value;
                if (prlLine == null) continue;
                // Both senses of the reference direction are tried. For a reference line from
                // (0,0) to (4,0) the rays point along (4,0) and (-4,0).
                m_rayDirs[0].X = prlLine.X2 - prlLine.X1;  m_rayDirs[0].Y = prlLine.Y2 - prlLine.Y1;
                m_rayDirs[1].X = prlLine.X1 - prlLine.X2;  m_rayDirs[1].Y = prlLine.Y1 - prlLine.Y2;
                foreach (var dir in m_rayDirs)
                {
                    foreach (var gl in m_gravityBoxLines)
                    {
                        var epAtGb = IntersectionAlgorithm.RayLineSegment(ray1Org, dir, gl.X1, gl.Y1, gl.X2, gl.Y2, 0.0001);
                        if (!epAtGb.IsEmpty)
                        {
                            // Projecting onto the ray makes the returned point lie on the ray
                            // through (x1,y1).
                            var epAtLine = GeometryUtil.ClosestPointOnRay(epAtGb.X, epAtGb.Y, x1, y1, dir);
                            snapEndPoint = epAtLine;
                            if (m_parallelRefPoints.ContainsKey(kvp.Key))
                            {
                                var rp = m_parallelRefPoints[kvp.Key];
                                SetParallelSnap(prlLine as IFigure, rp.X, rp.Y);
                            }
                            // The first edge hit ends the search, so with several reference lines
                            // the dictionary's enumeration order decides which one is used.
                            return true;    
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the foot of the perpendicular from (x2,y2) onto the infinite line through the
        /// reference segment. (-ds, dr) is the reference direction (dr, ds) turned by 90 degrees,
        /// and its opposite is tried as well. Example: reference (0,0)-(10,0) gives dir1 (0,10) and
        /// dir2 (0,-10); from (3,4) only dir2 reaches the line, at (3,0).
        /// </summary>
        public bool GetPerpendicularSnapStartPoint(double x2, double y2, out PointD snapStartPoint)
        {
            snapStartPoint = PointD.Empty;
            if (!OnPostponementPerpendicularSnap || m_perpendicularRefLine == null) return false;

            var dr = m_perpendicularRefLine.X2 - m_perpendicularRefLine.X1;
            var ds = m_perpendicularRefLine.Y2 - m_perpendicularRefLine.Y1;
            var ray1Org = new Vector2D(x2, y2);
            var x1 = m_perpendicularRefLine.X1;
            var y1 = m_perpendicularRefLine.Y1;
            var x2a = m_perpendicularRefLine.X2;
            var y2a = m_perpendicularRefLine.Y2;
            var dir1 = new Vector2D(-ds, +dr);
            var dir2 = new Vector2D(-dir1.X, -dir1.Y);
            var spPoint1 = IntersectionAlgorithm.RayLine(ray1Org, dir1, x1, y1, x2a, y2a, 0.0001);
            if (!spPoint1.IsEmpty)
            {
                snapStartPoint = spPoint1;
                return true;
            }

            var spPoint2 = IntersectionAlgorithm.RayLine(ray1Org, dir2, x1, y1, x2a, y2a, 0.0001);
            if (!spPoint2.IsEmpty)
            {
                snapStartPoint = spPoint2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites the current snap with a parallel snap at (x,y) on f; f is null when the
        /// reference line is not an IFigure.
        /// </summary>
        private void SetParallelSnap(IFigure f, double x, double y)
        {
            m_isSnapExist = true;
            m_snapCatg = SnapPointCategory.SnapParallel;
            m_snapFigure = f;
            m_snapPointX = x;
            m_snapPointY = y;
        }

        /// <summary>
        /// Clears the snap flag and rebuilds the gravity box and hit info for a cursor pixel.
        /// GetPointCollisionRect fills m_gravityBox in place from the pixel, GravityBoxHalfSize and
        /// the view handler, and the hit info gets the cursor's world point converted through the
        /// same handler.
        /// </summary>
        private void InitCollision(Point mouseLocation)
        {
            m_isSnapExist = false;

            FigureItemUtil.GetPointCollisionRect(mouseLocation, GravityBoxHalfSize,
                                                          m_view.ViewHandler, m_gravityBox, 0.0001);
            m_hitInfo.CollisionRectangle = m_gravityBox;
            m_hitInfo.ScreenPoint = mouseLocation;
            m_hitInfo.WorldPointX = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            m_hitInfo.WorldPointY = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);
        }

        /// <summary>
        /// Caches each hit figure that implements ICenter, keyed by UniqueName. A name already
        /// present is skipped, so the first figure seen under a name stays.
        /// </summary>
        private void AddHasCenterPointFigures(List<IFigure> hfs)
        {
            foreach (var f in hfs)
            {
                if (m_centers.ContainsKey(f.UniqueName)) continue;
                var cp = f as ICenter;
                if (cp == null) continue;
                m_centers.Add(f.UniqueName, cp);
                m_centerFigures.Add(f.UniqueName, f);
            }
        }

        /// <summary>
        /// Picks one snap point from the hit figures and the cursor's world point (x,y). Parallel
        /// and perpendicular modes take over completely. Otherwise candidates come from centers,
        /// figure snap points and intersections, and Near points are gathered only when those three
        /// give nothing, so a Near snap never beats another kind. With no candidate the fields are
        /// left alone, which after InitCollision means no snap.
        /// </summary>
        private void DoSnap(List<IFigure> hfs, double x, double y)
        {
            if (OnParallelSnap)
            {
                DoParallelSnap(hfs, x, y);
                return;
            }

            if (OnPostponementPerpendicularSnap)
            {
                DoPerpendicularSnap(hfs, x, y);
                return;
            }

            AddHasCenterPointFigures(hfs);

            var allSnaps = new List<SnapData>();
            var cps = CheckCenterPoint();
            allSnaps.AddRange(cps);
            var eps = CheckElsePoints(hfs);
            allSnaps.AddRange(eps);
            var itps = CheckIntersection(hfs);
            allSnaps.AddRange(itps);
            if (allSnaps.Count == 0)
            {
                var crnts = CheckNear(hfs);
                allSnaps.AddRange(crnts);
            }


            // A candidate replaces the best one only when it is closer by at least 0.0001, so near
            // ties keep the earlier candidate in list order: centers, figure points,
            // intersections. Distances 2.0 then 1.99995 keep the first; 2.0 then 1.5 take the
            // second.
            var gap = double.MaxValue;
            SnapData closestSD = null;
            foreach (var sp in allSnaps)
            {
                var gped = GeometryUtil.GetDistance(sp.X, sp.Y, x, y);
                var gapAbs = Math.Abs(gped - gap);
                if (gped < gap && gapAbs >= 0.0001)
                {
                    gap = gped; closestSD = sp;
                }
            }

            if (closestSD != null)
            {
                m_isSnapExist = true;
                m_snapCatg = closestSD.Category;
                m_snapFigure = closestSD.Figure;
                m_snapPointX = closestSD.X;
                m_snapPointY = closestSD.Y;
            }
        }

        /// <summary>
        /// Snaps to the closest point on a hit line segment and records that segment as a parallel
        /// reference. A segment already recorded still sets the snap state, but the loop goes on,
        /// so the search stops at the first segment not yet recorded. If all are recorded, the last
        /// line segment in the list sets the state. The reference point for a name is stored once
        /// and never updated.
        /// </summary>
        private void DoParallelSnap(List<IFigure> hfs, double x, double y)
        {
            foreach (var f in hfs)
            {
                var ls = f as ILineSegment;
                if (ls == null) continue;
                var rp = GeometryUtil.ClosestPointOnLineSegment(x, y, ls.X1, ls.Y1, ls.X2, ls.Y2, 1e-08);
                m_isSnapExist = true;
                m_snapCatg = SnapPointCategory.SnapParallel;
                m_snapFigure = f;
                m_snapPointX = rp.X;
                m_snapPointY = rp.Y;
                if (m_parallelRefLines.ContainsKey(f.UniqueName)) continue;
                m_parallelRefLines.Add(f.UniqueName, ls);
                if (!m_parallelRefPoints.ContainsKey(f.UniqueName))
                    m_parallelRefPoints.Add(f.UniqueName, rp);
                break;
            }
        }

        /// <summary>
        /// Snaps to the closest point on the first line segment among the hits and keeps that
        /// segment as the perpendicular reference. With no segment among the hits, the reference
        /// stays null and no snap is set.
        /// </summary>
        private void DoPerpendicularSnap(List<IFigure> hfs, double x, double y)
        {
            m_perpendicularRefLine = null;
            foreach (var f in hfs)
            {
                var ls = f as ILineSegment;
                if (ls == null) continue;
                var rp = GeometryUtil.ClosestPointOnLineSegment(x, y, ls.X1, ls.Y1, ls.X2, ls.Y2, 1e-08);
                m_isSnapExist = true;
                m_snapCatg = SnapPointCategory.SnapPerpendicular;
                m_snapFigure = f;
                m_snapPointX = rp.X;
                m_snapPointY = rp.Y;
                m_perpendicularRefLine = ls;
                break;
            }
        }

        /// <summary>
        /// Searches the cached center figures rather than the current hits, so a center found
        /// earlier still counts while its figure stays cached. A figure counts only when it reports
        /// a point inside the gravity box with category SnapCenter.
        /// </summary>
        private List<SnapData> CheckCenterPoint()
        {
            var sds = new List<SnapData>();
            if (!m_snaps.ContainsKey(SnapPointCategory.SnapCenter)) return sds;
            double px = 0;
            double py = 0;
            var cat = SnapPointCategory.SnapCenter;
            foreach (var f in m_centerFigures.Values)
            {
                if (!f.IsPointInSnapRectangle(m_gravityBox, ref px, ref py, ref cat)) continue;
                if (cat != SnapPointCategory.SnapCenter) continue;
                sds.Add(new SnapData() { X = px, Y = py, Category = cat, Figure = f });
            }
            return sds;
        }
        /// <summary>
        /// Asks each hit figure for a snap point inside the gravity box and keeps it only when the
        /// category the figure reports is enabled; each figure gives at most one point.
        /// </summary>
        private List<SnapData> CheckElsePoints(List<IFigure> hfs)
        {
            var sds = new List<SnapData>();
            double px = 0;
            double py = 0;
            var cat = SnapPointCategory.SnapOther;
            foreach (var f in hfs)
            {
                if (!f.IsPointInSnapRectangle(m_gravityBox, ref px, ref py, ref cat)) continue;
                if (!m_snaps.ContainsKey(cat)) continue;
                sds.Add(new SnapData() { X = px, Y = py, Category = cat, Figure = f });
            }
            return sds;
        }
        /// <summary>
        /// Nearest point on each hit figure to the cursor's world point, kept only if it falls
        /// inside the gravity box.
        /// </summary>
        private List<SnapData> CheckNear(List<IFigure> hfs)
        {
            var sds = new List<SnapData>();
            if (!m_snaps.ContainsKey(SnapPointCategory.SnapNear)) return sds;
            foreach (var f in hfs)
            {
                var pt = f.NearPoint(m_hitInfo.WorldPointX, m_hitInfo.WorldPointY);
                if (!m_gravityBox.Contains(pt)) continue;
                sds.Add(new SnapData() { X = pt.X, Y = pt.Y, Category = SnapPointCategory.SnapNear, Figure = f });
            }
            return sds;
        }
        /// <summary>
        /// Intersects every pair of hits once (i &lt; j), only for 2 to 10 figures, so at most 45
        /// pairs; 4 hits give 6 pairs. Only points inside the gravity box are kept, and each is
        /// credited to the first figure of its pair.
        /// </summary>
        private List<SnapData> CheckIntersection(List<IFigure> hfs)
        {
            var sds = new List<SnapData>();
            if (!m_snaps.ContainsKey(SnapPointCategory.SnapIntersect)) return sds;
            if (hfs.Count < 2) return sds;
            var n = hfs.Count;
            if (n > 10) return sds;
            var n1 = n - 1;
            var pds = new List<PointD>();
            for (var i = 0; i < n1; ++i)
            {
                for (var j = i + 1; j < n; ++j)
                {
                    // pds is reused across pairs and is cleared before each Intersect call.
                    pds.Clear();
                    var f1 = hfs[i];
                    var f2 = hfs[j];
                    Intersectors.Intersect(f1, f2, pds);
                    if (pds.Count == 0) continue;
                    foreach (var ip in pds)
                    {
                        if (!m_gravityBox.Contains(ip)) continue;
                        sds.Add(new SnapData() { Figure = f1, X = ip.X, Y = ip.Y, Category = SnapPointCategory.SnapIntersect });
                    }
                }

            }
            return sds;
        }

        /// <summary>
        /// Center crosses and parallel reference points are drawn on every call. The snap marker is
        /// drawn only when a snap exists, shaped by its category and placed at the snap point's
        /// pixel position.
        /// </summary>
        public void Draw(System.Drawing.Graphics graphics)
        {
            WriteLineWrapper.Println("SNC DRAW({0})", m_isSnapExist);            
            DrawCenterCircles(graphics);
            DrawParallRefPoints(graphics);
            if (!m_isSnapExist) return;

            float gpx = (float)m_view.ViewHandler.XPositionToPixel(m_snapPointX);
            float gpy = (float)m_view.ViewHandler.YPositionToPixel(m_snapPointY);
            switch (m_snapCatg)
            {
                // SnapNone and any unlisted category use the square marker.
                case SnapPointCategory.SnapNone:
                    DrawSnapRect(graphics, gpx, gpy);
                    break;
                case SnapPointCategory.SnapMiddle:
                    DrawSnapMiddle(graphics, gpx, gpy);
                    break;
                case SnapPointCategory.SnapCenter:
                    DrawSnapCenter(graphics, gpx, gpy);
                    break;
                case SnapPointCategory.SnapOther:
                    DrawSnapQuad(graphics, gpx, gpy);
                    break;
                case SnapPointCategory.SnapIntersect:
                    DrawSnapIntersect(graphics, gpx, gpy);
                    break;
                case SnapPointCategory.SnapNear:
                    DrawSnapNear(graphics, gpx, gpy);
                    break;
                case SnapPointCategory.SnapParallel:
                    DrawParallel(graphics, gpx, gpy);
                    break;
                case SnapPointCategory.SnapPerpendicular:
                    DrawPerpendicular(graphics, gpx, gpy);
                    break;
                default:
                    DrawSnapRect(graphics, gpx, gpy);
                    break;
            }            
        }

        public bool ExistSnapPoint
        {
            get
            {
                return m_isSnapExist;
            }
        }

        public IFigure Snapped
        {
            get
            {
                return m_snapFigure;
            }
        }

        public double SnapPointX
        {
            get
            {
                return m_snapPointX;
            }
        }

        public double SnapPointY
        {
            get
            {
                return m_snapPointY;
            }
        }

        /// <summary>
        /// Decides whether a new search is needed at a cursor pixel. It returns false, keeping the
        /// current snap, when the pixel is the last checked one and a snap exists. It also returns
        /// false when a non-Near snap exists and the cursor's world point lies inside the box of
        /// the last successful Check. Otherwise it clears the snap flag and returns true.
        /// </summary>
        public bool Init(int mouseX, int mouseY)
        {
            WriteLineWrapper.Println("SNC Init {0}", m_isSnapExist);
            WriteLineWrapper.Println("Init prev X:{0},Y:{1}, curr X:{2},Y:{3}", m_prevCheckPoint.X, m_prevCheckPoint.Y, mouseX, mouseY);
            if (m_prevCheckPoint.X == mouseX && m_prevCheckPoint.Y == mouseY && m_isSnapExist)
                return false;
            var cad = m_view as CadControl;

            var worldPointX = m_view.ViewHandler.XPixelToPosition(mouseX);
            var worldPointY = m_view.ViewHandler.YPixelToPosition(mouseY);
            
            if (m_isSnapExist && m_snapCatg != SnapPointCategory.SnapNear)
            {
                if (m_prevGravityBox.Contains(worldPointX, worldPointY))
                    return false;
            }
            
            m_isSnapExist = false;
            WriteLineWrapper.Println("Execute SNC Init...");
            return true;
        }

        /// <summary>
        /// Forgets all cached center figures, so their crosses are no longer drawn and they stop
        /// being center candidates.
        /// </summary>
        public void InitGuideGraphics()
        {
            m_centers.Clear();
            m_centerFigures.Clear();
        }

        /// <summary>
        /// Returns true only when the category was not already enabled.
        /// </summary>
        public bool AddSnap(SnapPointCategory spc)
        {
            if (!m_snaps.ContainsKey(spc))
            {
                m_snaps.Add(spc, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the category was enabled and is now removed.
        /// </summary>
        public bool RmvSnap(SnapPointCategory spc)
        {
            if (m_snaps.ContainsKey(spc))
            {
                m_snaps.Remove(spc);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Square whose half width is 0.9 times the half size: a half size of 11 gives a 19.8 pixel
        /// square.
        /// </summary>
        private void DrawSnapRect(System.Drawing.Graphics g, float x, float y)
        {
            var hwFloat = GravityBoxHalfSize * 0.9f;
            var whFloat = hwFloat * 2;
            g.DrawRectangle(m_snapPen, x - hwFloat, y - hwFloat, whFloat, whFloat);
        }

        /// <summary>
        /// Triangle with its apex above the point and its base below.
        /// </summary>
        private void DrawSnapMiddle(System.Drawing.Graphics g, float x, float y)
        {
            var hwFloat = GravityBoxHalfSize * 0.95f;
            var left = x - hwFloat;
            var right = x + hwFloat;
            var top = y - hwFloat;
            var bottom = y + hwFloat;
            g.DrawLine(m_snapPen, x, top, left, bottom);
            g.DrawLine(m_snapPen, x, top, right, bottom);
            g.DrawLine(m_snapPen, left, bottom, right, bottom);
        }

        /// <summary>
        /// Circle with a radius of half size minus 0.5, so 10.5 pixels for a half size of 11.
        /// </summary>
        private void DrawSnapCenter(System.Drawing.Graphics g, float x, float y)
        {
            var hwFloat = GravityBoxHalfSize - 0.5f;
            var whFloat = hwFloat * 2;
            g.DrawEllipse(m_snapPen, x - hwFloat, y - hwFloat, whFloat, whFloat);
        }

        /// <summary>
        /// Diamond with its corners at the midpoints of the marker box's edges.
        /// </summary>
        private void DrawSnapQuad(System.Drawing.Graphics g, float x, float y)
        {
            var hwFloat = GravityBoxHalfSize * 0.95f;
            var left = x - hwFloat;
            var right = x + hwFloat;
            var top = y - hwFloat;
            var bottom = y + hwFloat;
            g.DrawLine(m_snapPen, x, top, left, y);
            g.DrawLine(m_snapPen, left, y, x, bottom);
            g.DrawLine(m_snapPen, x, bottom, right, y);
            g.DrawLine(m_snapPen, right, y, x, top);
        }

        /// <summary>
        /// Two vertical side lines plus the diagonal cross from DrawSnapIntersect.
        /// </summary>
        private void DrawSnapNear(System.Drawing.Graphics g, float x, float y)
        {
            var hwFloat = GravityBoxHalfSize * 0.95f;
            var left = x - hwFloat;
            var right = x + hwFloat;
            var top = y - hwFloat;
            var bottom = y + hwFloat;
            g.DrawLine(m_snapPen, left, top, left, bottom);
            g.DrawLine(m_snapPen, right, top, right, bottom);
            DrawSnapIntersect(g, x, y);
        }

        /// <summary>
        /// Two slanted strokes 20 pixels long, 5 pixels above and below the point, each rising 2
        /// pixels from left to right on screen. These sizes are fixed and do not follow
        /// GravityBoxHalfSize.
        /// </summary>
        private void DrawParallel(System.Drawing.Graphics g, float x, float y)
        {
            var hw = 10f;
            var hh = 1f;
            var yh = 5f;
            var cx = x;
            var cy = y + yh;
            var left = cx - hw;
            var right = cx + hw;
            var top = cy + hh;
            var bottom = cy - hh;
            g.DrawLine(m_snapPen, left, top, right, bottom);
            cy = y - yh;
            top = cy + hh;
            bottom = cy - hh;
            g.DrawLine(m_snapPen, left, top, right, bottom);
        }

        /// <summary>
        /// Right-angle mark: a small L from (x-d,y) through the point to (x,y+d), and a larger L
        /// with its corner at (x-d,y+d) that reaches up to y-d and right to x+d. d is half size
        /// minus 1 with a floor of 2, so 10 for a half size of 11.
        /// </summary>
        private void DrawPerpendicular(System.Drawing.Graphics g, float x, float y)
        {
            var d = GravityBoxHalfSize - 1f;
            if (d < 2f) d = 2f;
            var d2 = d * 2f;
            var x1 = x - d;
            var y1 = y;
            var x2 = x;
            var y2 = y;
            g.DrawLine(m_snapPen, x1, y1, x2, y2);
            x1 = x;
            y1 = y;
            x2 = x;
            y2 = y + d;
            g.DrawLine(m_snapPen, x1, y1, x2, y2);

            var sx = x - d;
            var sy = y + d;
            x1 = sx;
            y1 = sy;
            x2 = sx;
            y2 = sy - d2;
            g.DrawLine(m_snapPen, x1, y1, x2, y2);
            x1 = sx;
            y1 = sy;
            x2 = sx + d2;
            y2 = sy;
            g.DrawLine(m_snapPen, x1, y1, x2, y2);
        }

        /// <summary>
        /// Switches the pen to cyan and back afterwards, because m_snapPen is shared with the snap
        /// markers.
        /// </summary>
        private void DrawParallRefPoints(Graphics g)
        {
            if (m_parallelRefPoints.Count == 0) return;
            
            var hw = 3f;
            var oldColor = m_snapPen.Color;
            m_snapPen.Color = Color.Cyan;
            foreach(var p in m_parallelRefPoints.Values)
            {
                DrawCross(g, m_snapPen, p.X, p.Y, hw);
            }
            m_snapPen.Color = oldColor;
        }

        private void DrawSnapIntersect(System.Drawing.Graphics g, float x, float y)
        {
            var hwFloat = GravityBoxHalfSize * 0.95f;
            var left = x - hwFloat;
            var right = x + hwFloat;
            var top = y - hwFloat;
            var bottom = y + hwFloat;
            g.DrawLine(m_snapPen, left, top, right, bottom);
            g.DrawLine(m_snapPen, right, top, left, bottom);
        }


        /// <summary>
        /// Cross half width is a quarter of the half size, at least 1.5 pixels, so 2.75 for a half
        /// size of 11. The pen color is taken from the view again on every draw.
        /// </summary>
        private void DrawCenterCircles(Graphics g)
        {
            m_drawPen.Color = GraphicsHelper.GetComplementaryColor(m_view as ICadPresentor);
            var hw = GravityBoxHalfSize * 0.25f;
            if (hw < 1.5f) hw = 1.5f;
            foreach (var e in m_centers.Values)
            {
                DrawCross(g, m_drawPen, e.CenterX, e.CenterY, hw);                
            }
        }

        /// <summary>
        /// cx and cy are world coordinates and are converted to pixels here, while hw is already in
        /// pixels.
        /// </summary>
        private void DrawCross(Graphics g, Pen p, double cx, double cy, float hw)
        {
            var xc = (float)m_view.ViewHandler.XPositionToPixel(cx);
            var yc = (float)m_view.ViewHandler.YPositionToPixel(cy);
            var xLeft = xc - hw;
            var xRight = xc + hw;
            var yBottom = yc - hw;
            var yTop = yc + hw;
            g.DrawLine(p, xLeft, yc, xRight, yc);
            g.DrawLine(p, xc, yBottom, xc, yTop);
        }

        /// <summary>
        /// Unlike the other drawing methods, x and y are pixels. Draws a box of half size
        /// GravityBoxHalfSize, red 7 pixel ticks outside its left and right sides and green ticks
        /// above and below.
        /// </summary>
        public void DrawGravityBox(Graphics g, float x, float y)
        {
            m_drawPen.Color = GraphicsHelper.GetComplementaryColor(m_view as ICadPresentor);
            var hw = GravityBoxHalfSize;
            var wh = hw * 2;
            g.DrawRectangle(m_drawPen, x-hw,y-hw, wh, wh);

            var d = 7f;
            
            m_drawPen.Color = Color.Red;
            g.DrawLine(m_drawPen, x - hw, y, x - (hw + d), y);
            g.DrawLine(m_drawPen, x + hw, y, x + (hw + d), y);

            m_drawPen.Color = Color.LawnGreen;
            g.DrawLine(m_drawPen, x, y + hw, x, y + (hw + d));
            g.DrawLine(m_drawPen, x, y - hw, x, y - (hw + d));
        }
    }
}
