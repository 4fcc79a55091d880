/*
 * Finds the point that the cursor should snap to in a CAD view, marks it on screen, and can move
 * the system cursor onto it. Check and GetSnapPoint map a mouse pixel to a gravity box and world
 * point, ask the control's hit tester for nearby figures, and pass them to DoSnap. DoSnap works in
 * one of three modes: parallel, perpendicular, or ordinary point snapping, which picks the nearest
 * candidate. The result is kept in shared fields (flag, category, figure, world X/Y) that Draw,
 * FitMousePosition and Init read later. Center figures and parallel reference lines collect across
 * calls until InitGuideGraphics or the mode setters clear them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Model;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class GripPointSnapController : BaseController, ISnapController
    {
        /// <summary>
        /// Every snap category in the enum starts out enabled, and the default gravity box half
        /// size is 11. The rectangle, hit info, four box-edge segments and two ray vectors are
        /// placeholders that later calls overwrite in place. The snap pen is fetched from
        /// GraphicsFactory by key and then restyled. The draw pen takes the complementary color of
        /// the view, which DrawCenterCircles and DrawGravityBox set again before each use.
        /// </summary>
        public GripPointSnapController(IFigureContainer ctner, IView view)
            : base(ctner, view)
        {
            m_snapPointX = 0d;
            m_snapPointY = 0d;

            m_gravityBox = new Rectangle2D(0, 0, 0, 0);
            m_prevGravityBox = new Rectangle2D(0, 0, 0, 0);

            m_hitInfo = new HitTestInfo(new System.Drawing.Point(0, 0), new PointD(0, 0), new Rectangle2D(0, 0, 0, 0));

            m_snapPen = GraphicsFactory.GetPen("GripPointSnapController");
            m_snapPen.Width = 1.5f;
            m_snapPen.Color = Color.Magenta;

            m_drawPen = GraphicsFactory.GetPen("CenterPointSnapPen");
            m_drawPen.Width = 1.0f;
            m_drawPen.Color = GraphicsHelper.GetComplementaryColor(view as ICadPresentor);

            m_centers = new Dictionary<string, ICenter>();
            m_centerFigures = new Dictionary<string, IFigure>();

            m_gravityBoxLines.Add(new LineSegment(new PointD(0, 0), new PointD(0, 0)));
            m_gravityBoxLines.Add(new LineSegment(new PointD(0, 0), new PointD(0, 0)));
            m_gravityBoxLines.Add(new LineSegment(new PointD(0, 0), new PointD(0, 0)));
            m_gravityBoxLines.Add(new LineSegment(new PointD(0, 0), new PointD(0, 0)));

            m_rayDirs.Add(new Vector2D(0, 0));
            m_rayDirs.Add(new Vector2D(0, 0));

            Array ary = Enum.GetValues(typeof(SnapPointCategory));
            foreach (object o in ary)
            {
                m_snaps.Add((SnapPointCategory)o, true);
            }

            GravityBoxHalfSize = 11;

        }

        public GripPointSnapController(CadControl cad)
            : this(cad.FigureContainer, cad.View)
        {
        }

        /// <summary>
        /// Half the gravity box side, in pixels. It is passed to the collision-rect builder and the
        /// hit tester, and the marker drawing methods use it to scale their shapes.
        /// </summary>
        public int GravityBoxHalfSize
        {
            get { return mt; }
            set { mt = value; }
        }

        /// <summary>
        /// Does nothing when the pixel matches the last checked pixel. FitMousePosition sets that
        /// pixel to the snap point, so moving the cursor onto a snap does not start a new search.
        /// InitCollision clears the snap flag first, which means an early return for no hit test or
        /// no hits leaves no snap.
        /// </summary>
        public void Check(System.Drawing.Point mouseLocation)
        {
            if (m_prevCheckPoint.X == mouseLocation.X && m_prevCheckPoint.Y == mouseLocation.Y)
                return;
            m_prevCheckPoint.X = mouseLocation.X;
            m_prevCheckPoint.Y = mouseLocation.Y;

            InitCollision(mouseLocation);

            CadControl cad = m_view as CadControl;
            if (cad == null) return;
            if (cad.HitTester.CanHitTest == false)
                return;
            List<IFigure> lstHitFigures = cad.HitTester.ForSnapHits(m_hitInfo, GravityBoxHalfSize);
            if (lstHitFigures == null || lstHitFigures.Count == 0)
                return;
            DoSnap(lstHitFigures, m_hitInfo.WorldPointX, m_hitInfo.WorldPointY);

            WriteLineWrapper.Println("Before SNC Check {0}, {1}", m_isSnapExist, m_snapCatg);

            WriteLineWrapper.Println("After SNC Check {0}, {1}", m_isSnapExist, m_snapCatg);

            // The box is recorded only after a successful snap. Init compares later mouse
            // positions against it.
            FitMousePosition();
            if (m_isSnapExist)
            {
                m_prevGravityBox.X = m_gravityBox.X;
                m_prevGravityBox.Y = m_gravityBox.Y;
                m_prevGravityBox.Width = m_gravityBox.Width;
                m_prevGravityBox.Height = m_gravityBox.Height;
            }
        }


        /// <summary>
        /// Runs the same hit test and DoSnap as Check but works as a query. Every piece of snap
        /// state it can change is saved first and put back afterwards, so the current snap, gravity
        /// box, parallel reference data and perpendicular line are not disturbed. It does not move
        /// the cursor or update the last checked pixel.
        /// </summary>
        public bool GetSnapPoint(System.Drawing.Point mouseLocation, out PointD snapPoint)
        {
            snapPoint = new PointD(0, 0);

            CadControl cad = m_view as CadControl;
            if (cad == null) return false;

            if (cad.HitTester.CanHitTest == false)
                return false;

            bool bSnapLast = m_isSnapExist;
            double xlast = m_snapPointX;
            double ylast = m_snapPointY;
            SnapPointCategory catgLast = m_snapCatg;
            IFigure figureLast = m_snapFigure;
            var boxXLast = m_gravityBox.X;
            var boxYLast = m_gravityBox.Y;
            var boxWLast = m_gravityBox.Width;
            var boxHLast = m_gravityBox.Height;
            // The reference dictionaries are copied because DoParallelSnap adds entries to them.
            // The copies are then assigned back, so any entries added here are dropped.
            var refLinesLast = new Dictionary<string, ILineSegment>(m_parallelRefLines);
            var refPointsLast = new Dictionary<string, PointD>(m_parallelRefPoints);
            var perpLineLast = m_perpendicularRefLine;

            // ForSnapHits and DoSnap both see the collision rectangle and world point of this
            // mouse location.
            InitCollision(mouseLocation);
            List<IFigure> lstHitFigures = cad.HitTester.ForSnapHits(m_hitInfo, GravityBoxHalfSize);
            if (lstHitFigures != null && lstHitFigures.Count > 0)
                DoSnap(lstHitFigures, m_hitInfo.WorldPointX, m_hitInfo.WorldPointY);

            bool bSnapExists = m_isSnapExist;

            if (bSnapExists)
            {
                snapPoint.X = m_snapPointX;
                snapPoint.Y = m_snapPointY;
            }

                // The saved values are put back whether or not a snap was found.
                m_isSnapExist = bSnapLast;
                m_snapPointX = xlast;
                m_snapPointY = ylast;
                m_snapCatg = catgLast;
                m_snapFigure = figureLast;
                m_gravityBox.X = boxXLast;
                m_gravityBox.Y = boxYLast;
                m_gravityBox.Width = boxWLast;
                m_gravityBox.Height = boxHLast;
                m_parallelRefLines = refLinesLast;
                m_parallelRefPoints = refPointsLast;
                m_perpendicularRefLine = perpLineLast;

            return bSnapExists;
        }

        /// <summary>
        /// Moves the system cursor onto the snapped point. Near snaps are skipped because they
        /// follow the cursor itself. The last-checked pixel is updated before the
        /// ShowGravitySnapbox test, so the next Check at that pixel is skipped even when the cursor
        /// is not moved.
        /// </summary>
        public void FitMousePosition()
        {
            CadControl cad = m_view as CadControl;
            if (cad == null) return;

            if (m_isSnapExist == false)
                return;
            if (m_snapCatg == SnapPointCategory.Near)
                return;

            int x = (int)m_view.ViewHandler.XPositionToPixel(m_snapPointX);
            int y = (int)m_view.ViewHandler.YPositionToPixel(m_snapPointY);
            if (m_prevCheckPoint.X == x && m_prevCheckPoint.Y == y)
                return;

            m_prevCheckPoint.X = x;
            m_prevCheckPoint.Y = y;
            if (cad.ShowGravitySnapbox == false)
                return;

            POINT point = new POINT(x, y);
            // SetCursorPos takes screen coordinates, so the client pixel of the control is
            // converted first.
            WinAPI.ClientToScreen(cad.Handle, ref point);
            WinAPI.SetCursorPos(point.X, point.Y);
        }

        public SnapPointCategory SnapCategory
        {
            get { return m_snapCatg; }
        }

        /// <summary>
        /// True while at least one category is enabled. Entries in m_snaps are removed on disable,
        /// not set to false.
        /// </summary>
        public bool CanSnap
        {
            get { return m_snaps.Count > 0; }
        }

        /// <summary>
        /// Setting this in either direction clears the collected parallel reference lines and
        /// points, so each parallel session starts empty.
        /// </summary>
        public bool OnParallelSnap
        {
            get { return m_onParallelSnap; }
            set 
            { 
                bool bSet = value;
                m_onParallelSnap = bSet;

                m_parallelRefLines.Clear();
                m_parallelRefPoints.Clear();
            }
        }

        /// <summary>
        /// Setting this in either direction drops the stored perpendicular reference line.
        /// </summary>
        public bool OnPostponementPerpendicularSnap
        {
            get { return m_onPostponementPerpendicularSnap; }
            set 
            {
                bool bSet = value;
                m_onPostponementPerpendicularSnap = bSet;

                m_perpendicularRefLine = null;
            }
        }

        /// <summary>
        /// Finds where a line drawn from (x1, y1) parallel to a collected reference line enters the
        /// current gravity box. The four box edges are rebuilt in place: bottom, top, left, right.
        /// For each reference line, a ray along its direction and one against it are cast from the
        /// start point against each edge. The first hit ends the search, so dictionary order and
        /// edge order decide between several hits.
        /// </summary>
        public bool GetParallelSnapEndPoint(double x1, double y1, out PointD snapEndPoint)
        {
            snapEndPoint = PointD.Empty;
            if (OnParallelSnap == false || m_parallelRefLines.Count == 0)
                return false;

            Vector2D startPoint = new Vector2D(x1, y1);
            double l = m_gravityBox.Left;
            double r = m_gravityBox.Right;
            double t = m_gravityBox.Top;
            double b = m_gravityBox.Bottom;
            m_gravityBoxLines[0].X1 = l;
            m_gravityBoxLines[0].X2 = r;
            m_gravityBoxLines[0].Y1 = b;
            m_gravityBoxLines[0].Y2 = b;

            m_gravityBoxLines[1].X1 = l;
            m_gravityBoxLines[1].X2 = r;
            m_gravityBoxLines[1].Y1 = t; 
            m_gravityBoxLines[1].Y2 = t;

            m_gravityBoxLines[2].X1 = l;
            m_gravityBoxLines[2].X2 = l;
            m_gravityBoxLines[2].Y1 = b;
            m_gravityBoxLines[2].Y2 = t;

            m_gravityBoxLines[3].X1 = r;
            m_gravityBoxLines[3].X2 = r;
            m_gravityBoxLines[3].Y1 = b;
            m_gravityBoxLines[3].Y2 = t;

            foreach (KeyValuePair<string, ILineSegment> pair in m_parallelRefLines)
            {
                ILineSegment tmp = pair.Value;
                if (tmp == null)
                    continue;

                // The two directions let the parallel run either way from the start point. For a
                // reference segment from (0,0) to (3,1), the vectors are (3,1) and (-3,-1).
                m_rayDirs[0].X = tmp.X2 - tmp.X1;
                m_rayDirs[0].Y = tmp.Y2 - tmp.Y1;

                m_rayDirs[1].X = tmp.X1 - tmp.X2;
                m_rayDirs[1].Y = tmp.Y1 - tmp.Y2;

                foreach(Vector2D ray in m_rayDirs)
                {
                    foreach(ILineSegment line in m_gravityBoxLines)
                    {
                        PointD it = IntersectionAlgorithm.RayLineSegment(startPoint, ray, line.X1, line.Y1, line.X2, line.Y2);
                        if (it.IsEmpty == false)
                        {
                            // The edge hit is projected back onto the ray through the start point,
                            // so the returned end point lies on the parallel line.
                            PointD calculated = GeometryUtil.ClosestPointOnRay(it.X, it.Y, x1, y1, ray);
                            snapEndPoint = calculated;

                            // Sets the current snap to the reference point stored for this line,
                            // not to the end point just found. The Parallel marker is then drawn
                            // at the reference line.
                            if (m_parallelRefPoints.ContainsKey(pair.Key))
                            {
                                PointD tmpPoint = m_parallelRefPoints[pair.Key];
                                SetParallelSnap(tmp as IFigure, tmpPoint.X, tmpPoint.Y);
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the foot of the perpendicular from (x2, y2) onto the infinite line through the
        /// stored reference segment. The ray direction is the segment direction turned a quarter
        /// turn, (-dy, dx). When the forward ray gives no point, the reversed ray is tried.
        /// Example: reference from (0,0) to (4,0) and point (2,3). The normal is (0,4), which
        /// points away from the line. The reverse (0,-4) meets it at (2,0).
        /// </summary>
        public bool GetPerpendicularSnapStartPoint(double x2, double y2, out PointD snapStartPoint)
        {
            snapStartPoint = PointD.Empty;
            if (OnPostponementPerpendicularSnap == false || m_perpendicularRefLine == null)
                return false;

            double dx = m_perpendicularRefLine.X2 - m_perpendicularRefLine.X1;
            double dy = m_perpendicularRefLine.Y2 - m_perpendicularRefLine.Y1;
            Vector2D startPoint = new Vector2D(x2, y2);
            double x1 = m_perpendicularRefLine.X1;
            double y1 = m_perpendicularRefLine.Y1;
            double x3 = m_perpendicularRefLine.X2;
            double y3 = m_perpendicularRefLine.Y2;
            Vector2D ray = new Vector2D(-dy, dx);
            Vector2D ray_rev = new Vector2D(-ray.X, -ray.Y);

            PointD it = IntersectionAlgorithm.RayLine(startPoint, ray, x1, y1, x3, y3);
            if (it.IsEmpty == false)
            {
                snapStartPoint = it;
                return true;
            }
            else
            {
                PointD it2 = IntersectionAlgorithm.RayLine(startPoint, ray_rev, x1, y1, x3, y3);
                if (it2.IsEmpty == false)
                {
                    snapStartPoint = it2;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks a Parallel snap on the given figure at a world point without touching the
        /// reference collections.
        /// </summary>
        private void SetParallelSnap(IFigure f, double x, double y)
        {
            m_isSnapExist = true;
            m_snapCatg = SnapPointCategory.Parallel;
            m_snapFigure = f;
            m_snapPointX = x;
            m_snapPointY = y;
        }

        /// <summary>
        /// Clears the snap flag and recomputes the gravity box around the mouse pixel through the
        /// view transform. The same box object is shared with the hit info, so the hit tester and
        /// the Check* methods test against the same rectangle. The world point stored here is what
        /// DoSnap and CheckNear measure from.
        /// </summary>
        private void InitCollision(System.Drawing.Point mouseLocation)
        {
            m_isSnapExist = false;

            FigureItemUtil.GetPointCollisionRect(mouseLocation, GravityBoxHalfSize, m_view.ViewHandler, m_gravityBox);
            m_hitInfo.CollisionRectangle = m_gravityBox;
            m_hitInfo.ScreenPoint = mouseLocation;
            m_hitInfo.WorldPointX = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            m_hitInfo.WorldPointY = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);
        }

        /// <summary>
        /// Caches hit figures that expose a center, keyed by UniqueName so each figure is added
        /// once. These caches are only emptied by InitGuideGraphics, so center candidates and drawn
        /// center crosses include figures hit on earlier calls.
        /// </summary>
        private void AddHasCenterPointFigures(List<IFigure> hfs)
        {
            ICenter center = null;

            foreach (IFigure f in hfs)
            {
                if (m_centers.ContainsKey(f.UniqueName))
                    continue;

                center = f as ICenter;
                if (center != null)
                {
                    m_centers.Add(f.UniqueName, center);
                    m_centerFigures.Add(f.UniqueName, f);
                }
            }
        }

        /// <summary>
        /// Parallel mode takes precedence over perpendicular mode, and either one bypasses ordinary
        /// point snapping. In ordinary mode, candidates are gathered in this order: centers, other
        /// snap points, intersections. Near points are only considered when none of those exist.
        /// The candidate closest to (x, y) wins.
        /// </summary>
        private void DoSnap(List<IFigure> hfs, double x, double y)
        {
            if (OnParallelSnap)
            {
                DoParallelSnap(hfs, x, y);
                return;
            }
            else if (OnPostponementPerpendicularSnap)
            {
                DoPerpendicularSnap(hfs, x, y);
                return;
            }

            AddHasCenterPointFigures(hfs);
            List<SnapData> originalSnapDatas = new List<SnapData>();

            List<SnapData> centerSnapDatas = CheckCenterPoint();
            originalSnapDatas.AddRange(centerSnapDatas);

            List<SnapData> snapCandidates = CheckElsePoints(hfs);
            originalSnapDatas.AddRange(snapCandidates);

            List<SnapData> snapIntersect = CheckIntersection(hfs);
            originalSnapDatas.AddRange(snapIntersect);

            if (originalSnapDatas.Count == 0)
            {
                List<SnapData> snapCandidates3 = CheckNear(hfs);
                originalSnapDatas.AddRange(snapCandidates3);
            }

            double distance = Double.MaxValue;
            SnapData resultData = null;
            foreach (SnapData sd in originalSnapDatas)
            {
                double dist = GeometryUtil.GetDistance(sd.X, sd.Y, x, y);
                // A candidate replaces the current best only if it is closer by at least 0.0001.
                // For near ties, the earlier candidate is kept, so list order gives priority.
                // Example: a center at distance 2.00005 beats an end point at 2.0, because the gap
                // is 0.00005. The first candidate always passes, since the gap from
                // Double.MaxValue is huge.
                double gap = Math.Abs(dist - distance);
                if (dist < distance && gap >= 0.0001)
                {
                    distance = dist;
                    resultData = sd;
                }
            }

            if (resultData != null)
            {
                m_isSnapExist = true;
                m_snapCatg = resultData.Category;
                m_snapFigure = resultData.Figure;
                m_snapPointX = resultData.X;
                m_snapPointY = resultData.Y;
            }
        }

        /// <summary>
        /// Snaps to the closest point on a hit line segment and records that line as a parallel
        /// reference with that point. Lines already recorded still overwrite the snap state, and
        /// the loop continues past them. The loop stops at the first newly recorded line, so each
        /// call adds at most one reference. Non-line figures are ignored.
        /// </summary>
        private void DoParallelSnap(List<IFigure> hfs, double x, double y)
        {
            foreach (IFigure f in hfs)
            {
                ILineSegment l = f as ILineSegment;
                if (l == null)
                    continue;

                Lemonade.Mathmatics.PointD tmp = GeometryUtil.ClosestPointOnLineSegment(x, y, l.X1, l.Y1, l.X2, l.Y2);
                m_isSnapExist = true;
                m_snapCatg = SnapPointCategory.Parallel;
                m_snapFigure = f;
                m_snapPointX = tmp.X;
                m_snapPointY = tmp.Y;

                if (m_parallelRefLines.ContainsKey(f.UniqueName))
                    continue;

                m_parallelRefLines.Add(f.UniqueName, l);

                if (!m_parallelRefPoints.ContainsKey(f.UniqueName))
                    m_parallelRefPoints.Add(f.UniqueName, tmp);

                break;
            }
        }

        /// <summary>
        /// Uses only the first hit line segment. The reference is reset to null first, so a call
        /// with no line segment leaves GetPerpendicularSnapStartPoint returning false.
        /// </summary>
        private void DoPerpendicularSnap(List<IFigure> hfs, double x, double y)
        {
            m_perpendicularRefLine = null;

            foreach (IFigure f in hfs)
            {
                ILineSegment l = f as ILineSegment;
                if (l == null)
                    continue;

                Lemonade.Mathmatics.PointD tmp = GeometryUtil.ClosestPointOnLineSegment(x, y, l.X1, l.Y1, l.X2, l.Y2);
                m_isSnapExist = true;
                m_snapCatg = SnapPointCategory.Perpendicular;
                m_snapFigure = f;
                m_snapPointX = tmp.X;
                m_snapPointY = tmp.Y;

                m_perpendicularRefLine = l;

                break;
            }
        }

        /// <summary>
        /// Checks the cached center figures rather than the current hits, and accepts a point only
        /// when the figure reports it as Center. The category is passed by ref, so each call can
        /// change spc. The filter keeps only Center results.
        /// </summary>
        private List<SnapData> CheckCenterPoint()
        {
            List<SnapData> result = new List<SnapData>();

            if (!m_snaps.ContainsKey(SnapPointCategory.Center))
                return result;

            double px = 0, py = 0;
            SnapPointCategory spc = SnapPointCategory.Center;
            foreach(IFigure f in m_centerFigures.Values)
            {
                bool found = f.IsPointInSnapRectangle(m_gravityBox, ref px, ref py, ref spc);
                if (found)
                {
                    if (spc != SnapPointCategory.Center)
                        continue;

                    SnapData sd = new SnapData { X = px, Y = py, Category = spc, Figure = f };
                    result.Add(sd);
                }
            }

            return result;
        }

        /// <summary>
        /// Asks each hit figure for a snap point inside the gravity box and keeps it only if the
        /// reported category is enabled. spc starts as Quad and is passed by ref without reset, so
        /// each figure receives whatever category the previous figure reported.
        /// </summary>
        private List<SnapData> CheckElsePoints(List<IFigure> hfs)
        {
            List<SnapData> result = new List<SnapData>();

            double px = 0, py = 0;

            SnapPointCategory spc = SnapPointCategory.Quad;
            foreach(IFigure f in hfs)
            {
                bool found = f.IsPointInSnapRectangle(m_gravityBox, ref px, ref py, ref spc);
                if (found)
                {
                    if (!m_snaps.ContainsKey(spc))
                        continue;

                    SnapData sd = new SnapData { X = px, Y = py, Category = spc, Figure = f };
                    result.Add(sd);
                }
            }

            return result;
        }

        /// <summary>
        /// Takes each figure's nearest point to the mouse world point and keeps it only if it lies
        /// inside the gravity box.
        /// </summary>
        private List<SnapData> CheckNear(List<IFigure> hfs)
        {
            List<SnapData> result = new List<SnapData>();
            if (!m_snaps.ContainsKey(SnapPointCategory.Near))
                return result;

            Lemonade.Mathmatics.PointD nearPoint;
            foreach (IFigure f in hfs)
            {
                nearPoint = f.NearPoint(m_hitInfo.WorldPointX, m_hitInfo.WorldPointY);
                if (m_gravityBox.Contains(nearPoint))
                {
                    result.Add(new SnapData { X = nearPoint.X, Y = nearPoint.Y, Category = SnapPointCategory.Near, Figure = f });
                }
            }
            return result;
        }

        /// <summary>
        /// Tests every unordered pair of hit figures, so n hits give n(n-1)/2 pairs. With the cap
        /// at 10 hits, that is at most 45 pairs. More than 10 hits returns no intersections. Each
        /// point inside the box is recorded against the first figure of its pair.
        /// </summary>
        private List<SnapData> CheckIntersection(List<IFigure> hfs)
        {
            List<SnapData> result = new List<SnapData>();
            if (!m_snaps.ContainsKey(SnapPointCategory.Intersect) || hfs.Count < 2)
                return result;

            int cnt = hfs.Count;
            if (cnt > 10)
                return result;

            int maxIndex = cnt - 1;
            List<PointD> intersects = new List<PointD>();
            for (int i = 0; i < maxIndex; i++)
            {
                for (int j = i + 1; j < cnt; j++)
                {
                    intersects.Clear();
                    IFigure f1 = hfs[i];
                    IFigure f2 = hfs[j];
                    Intersectors.Intersect(f1, f2, intersects);
                    if (intersects.Count == 0)
                        continue;

                    foreach (PointD pd in intersects)
                    {
                        if (m_gravityBox.Contains(pd))
                        {
                            result.Add(new SnapData { Figure = f1, X = pd.X, Y = pd.Y, Category = SnapPointCategory.Intersect });
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Center crosses and parallel reference points are drawn even when no snap exists. The
        /// marker is drawn at the snap point converted to pixels, with a shape chosen by category.
        /// End and any unlisted category both use the square.
        /// </summary>
        public void Draw(Graphics graphics)
        {
            WriteLineWrapper.Println("SNC DRAW({0})", m_isSnapExist);
            DrawCenterCircles(graphics);
            DrawParallRefPoints(graphics);

            if (m_isSnapExist == false)
                return;

            float x = (float)m_view.ViewHandler.XPositionToPixel(m_snapPointX);
            float y = (float)m_view.ViewHandler.YPositionToPixel(m_snapPointY);
            switch(m_snapCatg)
            {
                case SnapPointCategory.Center:
                    DrawSnapCenter(graphics, x, y);
                    break;
                case SnapPointCategory.Near:
                    DrawSnapNear(graphics, x, y);
                    break;
                case SnapPointCategory.Intersect:
                    DrawSnapIntersect(graphics, x, y);
                    break;
                case SnapPointCategory.Middle:
                    DrawSnapMiddle(graphics, x, y);
                    break;
                case SnapPointCategory.Parallel:
                    DrawParallel(graphics, x, y);
                    break;
                case SnapPointCategory.Perpendicular:
                    DrawPerpendicular(graphics, x, y);
                    break;
                case SnapPointCategory.Quad:
                    DrawSnapQuad(graphics, x, y);
                    break;
                case SnapPointCategory.End:
                    DrawSnapRect(graphics, x, y);
                    break;
                default:
                    DrawSnapRect(graphics, x, y);
                    break;
            }
        }

        public bool ExistSnapPoint
        {
            get { return m_isSnapExist; }
        }

        public IFigure Snapped
        {
            get { return m_snapFigure; }
        }

        public double SnapPointX
        {
            get { return m_snapPointX; }
        }

        public double SnapPointY
        {
            get { return m_snapPointY; }
        }

        /// <summary>
        /// Decides whether a held snap must be dropped for a new mouse position. It keeps the snap
        /// and returns false when the pixel is unchanged, or when the new world point is still
        /// inside the box recorded by the last successful Check (Near snaps excepted). Otherwise it
        /// clears the snap flag and returns true.
        /// </summary>
        public bool Init(int mouseX, int mouseY)
        {
            WriteLineWrapper.Println("SNC Init {0}", m_isSnapExist);
            WriteLineWrapper.Println("Init prev X:{0},Y:{1}, curr X:{2},Y:{3}", m_prevCheckPoint.X, m_prevCheckPoint.Y, mouseX, mouseY);
            if (m_prevCheckPoint.X == mouseX && m_prevCheckPoint.Y == mouseY && m_isSnapExist)
             return false;

            CadControl cad = m_view as CadControl;
            double worldX = m_view.ViewHandler.XPixelToPosition(mouseX);
            double worldY = m_view.ViewHandler.YPixelToPosition(mouseY);

            // This makes point snaps sticky: the snap holds while the cursor stays within the
            // previous gravity box.
            if (m_isSnapExist && m_snapCatg != SnapPointCategory.Near && m_prevGravityBox.Contains(worldX, worldY))
                return false;

            m_isSnapExist = false;
            WriteLineWrapper.Println("Execute SNC Init...");
            return true;
        }

        /// <summary>
        /// Empties the center caches filled by AddHasCenterPointFigures, which removes the center
        /// crosses from later Draw calls.
        /// </summary>
        public void InitGuideGraphics()
        {
            m_centers.Clear();
            m_centerFigures.Clear();
        }

        /// <summary>
        /// Enables a category. Returns true only if it was not already enabled.
        /// </summary>
        public bool AddSnap(SnapPointCategory spc)
        {
            if (m_snaps.ContainsKey(spc) == false)
            {
                m_snaps.Add(spc, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disables a category. Returns true only if it was enabled.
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
        /// Square of side 1.8 × half size, centered on the point. With half size 11, that is a
        /// 19.8-pixel square.
        /// </summary>
        private void DrawSnapRect(Graphics g, float x, float y)
        {
            float gb = GravityBoxHalfSize * 0.9f;
            float gbd = gb * 2.0f;
            g.DrawRectangle(m_snapPen, x - gb, y - gb, gbd, gbd);
        }

        /// <summary>
        /// Triangle with its apex above the point and its base below it, spanning 0.95 × half size
        /// each way.
        /// </summary>
        private void DrawSnapMiddle(Graphics g, float x, float y)
        {
            float gb = GravityBoxHalfSize * 0.95f;
            float xl = x - gb;
            float xr = x + gb;
            float yt = y - gb;
            float yb = y + gb;
            g.DrawLine(m_snapPen, x, yt, xl, yb);
            g.DrawLine(m_snapPen, x, yt, xr, yb);
            g.DrawLine(m_snapPen, xl, yb, xr, yb);
        }

        /// <summary>
        /// Circle with radius half size minus half a pixel, so the 1.5-pixel pen stays close to the
        /// box outline.
        /// </summary>
        private void DrawSnapCenter(Graphics g, float x, float y)
        {
            float gb = GravityBoxHalfSize - 0.5f;
            float gbd = gb * 2.0f;
            g.DrawEllipse(m_snapPen, x - gb, y - gb, gbd, gbd);
        }

        /// <summary>
        /// Diamond whose four corners sit 0.95 × half size from the point along each axis.
        /// </summary>
        private void DrawSnapQuad(Graphics g, float x, float y)
        {
            float gb = GravityBoxHalfSize * 0.95f;
            float xl = x - gb;
            float xr = x + gb;
            float yt = y - gb;
            float yb = y + gb;

            g.DrawLine(m_snapPen, x, yt, xl, y);
            g.DrawLine(m_snapPen, xl, y, x, yb);
            g.DrawLine(m_snapPen, x, yb, xr, y);
            g.DrawLine(m_snapPen, xr, y, x, yt);
        }
        /// <summary>
        /// Two vertical bars at the box sides, plus the intersect X drawn by DrawSnapIntersect.
        /// </summary>
        private void DrawSnapNear(Graphics g, float x, float y)
        {
            float gb = GravityBoxHalfSize * 0.95f;
            float xl = x - gb;
            float xr = x + gb;
            float yt = y - gb;
            float yb = y + gb;

            g.DrawLine(m_snapPen, xl, yt, xl, yb);
            g.DrawLine(m_snapPen, xr, yt, xr, yb);

            DrawSnapIntersect(g, x, y);
        }

        /// <summary>
        /// Two slanted strokes, each 20 pixels wide with a 2-pixel drop, centered 5 pixels above
        /// and below the point. The size is fixed and does not follow GravityBoxHalfSize.
        /// </summary>
        private void DrawParallel(Graphics g, float x, float y)
        {
            float bw = 10f;
            float gp = 1f;
            float py = 5f;

            float cx = x;
            float cy1 = y + py;
            float cy2 = y - py;

            float xl = cx - bw;
            float xr = cx + bw;
            float yt = cy1 + gp;
            float yb = cy1 - gp;

            g.DrawLine(m_snapPen, xl, yt, xr, yb);

            cy1 = y - py;
            yt = cy1 + gp;
            yb = cy1 - gp;

            g.DrawLine(m_snapPen, xl, yt, xr, yb);
        }
        /// <summary>
        /// Right-angle symbol drawn from gb = half size − 1, clamped to at least 2. Example: half
        /// size 11 gives gb 10. That draws a small corner from (x-10, y) to (x, y) to (x, y+10),
        /// plus an L with a vertical leg at x-10 from y+10 to y-10 and a base at y+10 from x-10 to
        /// x+10.
        /// </summary>
        private void DrawPerpendicular(Graphics g, float x, float y)
        {
            float gb = GravityBoxHalfSize - 1f;
            if (gb < 2f) gb = 2f;

            float gbd = gb * 2.0f;
            float lrx = x - gb;

            float sx = lrx;
            float sy = y;
            float ex = x;
            float ey = y;

            g.DrawLine(m_snapPen, sx, sy, ex, ey);

            sx = x; sy = y; ex = x; ey = y + gb;
            g.DrawLine(m_snapPen, sx, sy, ex, ey);

            float ex1 = x - gb;

            float ex2 = x + gb;
            float by = y + gb;

            sx = ex1; sy = by; ex = ex1; ey = by - gbd;
            g.DrawLine(m_snapPen, sx, sy, ex, ey);

            sx = ex1; sy = by; ex = ex1 + gbd; ey = by;
            g.DrawLine(m_snapPen, sx, sy, ex, ey);
        }

        /// <summary>
        /// Marks each stored parallel reference point with a small cross. The shared snap pen is
        /// set to cyan for the loop and restored afterwards, so later markers keep their usual
        /// color.
        /// </summary>
        private void DrawParallRefPoints(Graphics g)
        {
            if (m_parallelRefPoints.Count == 0)
                return;

            float lw = 3f;

            Color orginColor = m_snapPen.Color;
            m_snapPen.Color = System.Drawing.Color.Cyan;
            foreach (PointD p in m_parallelRefPoints.Values)
            {
                DrawCross(g, m_snapPen, p.X, p.Y, lw);
            }
            m_snapPen.Color = orginColor;
        }


        /// <summary>
        /// X whose arms reach 0.95 × half size from the point to each corner.
        /// </summary>
        private void DrawSnapIntersect(Graphics g, float x, float y)
        {
            float gb = GravityBoxHalfSize * 0.95f;
            float xl = x - gb;
            float xr = x + gb;
            float yt = y - gb;
            float yb = y + gb;

            g.DrawLine(m_snapPen, xl, yt, xr, yb);
            g.DrawLine(m_snapPen, xr, yt, xl, yb);
        }

        /// <summary>
        /// The pen color is recomputed on every draw because DrawGravityBox leaves the shared pen
        /// set to green. The cross half width is a quarter of the box half size, with a minimum of
        /// 1.5 pixels.
        /// </summary>
        private void DrawCenterCircles(Graphics g)
        {
            m_drawPen.Color = GraphicsHelper.GetComplementaryColor(m_view as ICadPresentor);
            float hw = GravityBoxHalfSize * 0.25f;
            if (hw < 1.5f) hw = 1.5f;
            foreach (ICenter cn in m_centers.Values)
            {
                DrawCross(g, m_drawPen, cn.CenterX, cn.CenterY, hw);
            }
        }

        /// <summary>
        /// Cross of half width hw, in pixels, at a world point converted through the view
        /// transform.
        /// </summary>
        private void DrawCross(Graphics g, Pen p, double cx, double cy, float hw)
        {
            float x = (float)m_view.ViewHandler.XPositionToPixel(cx);
            float y = (float)m_view.ViewHandler.YPositionToPixel(cy);
            float xl = x - hw;
            float xr = x + hw;
            float yt = y - hw;
            float yb = y + hw;

            g.DrawLine(p, xl, y, xr, y);
            g.DrawLine(p, x, yt, x, yb);
        }

        /// <summary>
        /// Takes pixel coordinates, unlike most helpers here, which take world points. Draws the
        /// full gravity box, then 7-pixel red ticks out of the left and right sides and green ticks
        /// out of the top and bottom.
        /// </summary>
        public void DrawGravityBox(Graphics g, float x, float y)
        {
            m_drawPen.Color = GraphicsHelper.GetComplementaryColor(m_view as ICadPresentor);
            float hw = GravityBoxHalfSize;
            float fw = hw * 2.0f;
            g.DrawRectangle(m_drawPen, x - hw, y - hw, fw, fw);

            float extendLength = 7;
            m_drawPen.Color = Color.Red;
            g.DrawLine(m_drawPen, x - hw, y, x - (hw +extendLength), y);
            g.DrawLine(m_drawPen, x + hw, y, x + (hw + extendLength), y);

            m_drawPen.Color = Color.LawnGreen;
            g.DrawLine(m_drawPen, x, y + hw, x, y + (hw + extendLength));
            g.DrawLine(m_drawPen, x, y - hw, x, y - (hw + extendLength));

        }

        /// <summary>
        /// Enabled snap categories. Only key presence matters, and every stored value is true.
        /// </summary>
        private Dictionary<SnapPointCategory, bool> m_snaps = new Dictionary<SnapPointCategory, bool>();
        private bool m_isSnapExist = false;
        private SnapPointCategory m_snapCatg = SnapPointCategory.End;
        /// <summary>
        /// Gravity box of the latest collision test. The same object is assigned to m_hitInfo, and
        /// world points are tested against it.
        /// </summary>
        private IRectangle2D m_gravityBox;
        /// <summary>
        /// Copy of the gravity box from the last Check that found a snap. Init reads it.
        /// </summary>
        private IRectangle2D m_prevGravityBox;
        private IFigure m_snapFigure;
        private double m_snapPointX;
        private double m_snapPointY;
        /// <summary>
        /// Four reusable box edges, overwritten on each GetParallelSnapEndPoint call.
        /// </summary>
        private List<ILineSegment> m_gravityBoxLines = new List<ILineSegment>();

        private HitTestInfo m_hitInfo;
        private bool m_isPreviewSnapDraw = false;

        private bool m_onParallelSnap = false;
        /// <summary>
        /// Parallel reference lines and their first snap points, both keyed by figure UniqueName.
        /// </summary>
        private Dictionary<string, ILineSegment> m_parallelRefLines = new Dictionary<string,ILineSegment>();
        private Dictionary<string, PointD> m_parallelRefPoints = new Dictionary<string,PointD>();
        /// <summary>
        /// Two reusable ray directions, one along a reference line and one against it.
        /// </summary>
        private List<Vector2D> m_rayDirs = new List<Vector2D>();

        private bool m_onPostponementPerpendicularSnap = false;
        private ILineSegment m_perpendicularRefLine = null;

        private Pen m_snapPen;
        private Pen m_drawPen;
        /// <summary>
        /// Last pixel checked, or the pixel of the last cursor fit. It starts at Int32.MinValue so
        /// the first Check always runs.
        /// </summary>
        private System.Drawing.Point m_prevCheckPoint = new System.Drawing.Point(Int32.MinValue, Int32.MinValue);

        /// <summary>
        /// Center cache and the matching figures, both keyed by UniqueName and always added
        /// together.
        /// </summary>
        private Dictionary<string, ICenter> m_centers;
        private Dictionary<string, IFigure> m_centerFigures;

        private int mt;

    }
}
