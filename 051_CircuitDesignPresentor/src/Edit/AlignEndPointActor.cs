using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Collision;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Kernel;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Edit
{
    public static class AlignEndPointActor
    {
        static CircuitDesignPackage.Document.ICircuitDesign _design;
        static IViewHandler _vh;
        static WireCollisionChecker _wcc;

        static Dictionary<string, IFigure> _segments;
        static Pair<IFigure, PointD> _selSegment = null;
        static double _minTor;
        private static Pen _dotPen;
        private static Pen _pen;
        const int HORI = 0;
        const int VERT = 1;

        public static void Build(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            if (design == null) return;
            _design = design;
            _vh = design.Presentor.View.ViewHandler;
            _wcc = new WireCollisionChecker(design);
            _segments = new Dictionary<string, IFigure>();
            // Build resets all per-session state and reads the current selection once. Candidates
            // do not follow later selection changes until Build runs again.
            _minTor = CircuitDesignPackage.CircuitAppSettings.MinGrid * 0.1;

            CircuitDesignPackage.Setting.ColorSet defColorSet = CircuitDesignPackage.Setting.FindSettings.ColorSet(design.Project.Setting, "");
            System.Drawing.Color ghostCol = System.Drawing.Color.FromArgb(defColorSet.GhostColor);
            _dotPen = new System.Drawing.Pen(ghostCol) { Width = 1, DashStyle = DashStyle.Dot };
            _pen = new System.Drawing.Pen(ghostCol) { Width = 2, DashStyle = DashStyle.Solid };
            InitAll();

            SelectionInfo();
        }

        public static void InitAll()
        {
            _segments.Clear();
            _selSegment = null;
        }

        static void SelectionInfo()
        {
            IDictionary<string, IFigure> selFigures = _design.Presentor.SelectionService.SelectionFigures;
            Dictionary<string, List<string>> wireSchm_childSchms = new Dictionary<string, List<string>>();

            foreach (KeyValuePair<string, IFigure> kvp in selFigures)
            {
                if (kvp.Value.Category == MfgConstant.CT_WIRE || kvp.Value.Category == MfgConstant.CT_NET)
                {
                    SchmConn schm = FindQueries.Schm(_design, kvp.Key);
                    if (schm == null)
                    {
                        continue;
                    }

                    if (!wireSchm_childSchms.ContainsKey(schm.ParentId))
                        wireSchm_childSchms.Add(schm.ParentId, new List<string>() { schm.Id });
                    else
                        wireSchm_childSchms[schm.ParentId].Add(schm.Id);
                }
            }

            foreach (KeyValuePair<string, List<string>> kvp in wireSchm_childSchms)
            {
                // Only a wire with exactly one selected segment joins the candidate set. A wire
                // with two or more selected children is dropped whole, because no single segment
                // of it could be called its actor.
                if (kvp.Value.Count != 1) continue; // actor segment는 1개여야 한다.

                string id = kvp.Value.First();
                if (_segments.ContainsKey(id)) continue;
                _segments.Add(id, selFigures[id]);
            }
        }

        /// <summary>
        /// Selection Service에 대한 정보를 가지고 움직일 객체를 선별한다...
        /// </summary>
        /// <param name="mouseLocation"></param>
        public static void Do(Point mouseLocation, bool snap = true)
        {
            // The target is cleared on every call, so a pointer away from any candidate end leaves
            // nothing to draw or apply.
            _selSegment = null;

            if (_wcc == null) return;
            List<IFigure> hitFigs = _wcc.Hits(mouseLocation);
            IFigure hSeg = null; // Hit Segment
            // 선분 있나..?
            foreach (IFigure fig in hitFigs)
            {
                if (!_segments.ContainsKey(fig.UniqueName)) continue;

                hSeg = _segments[fig.UniqueName];
                break;
            }
            if (hSeg == null) return;

            PointD pt = _wcc.LogicalPoint(mouseLocation);
            // With snapping, the logical point is rounded to the snap grid before the end test.
            if (snap) pt = AppHelper.GetSnapPoint(_design, pt);
            Pair<IFigure, PointD> segInfo = new Pair<IFigure, PointD>(hSeg, pt);
            SchmConn schm = FindQueries.Schm(_design, hSeg.UniqueName);
            double dist = 6d; // click distance..
            // This converts a fixed 6-pixel pick radius into drawing units, so end picking feels
            // the same at any zoom.
            double sensToler = _vh.XPixelToPosition(dist) - _vh.XPixelToPosition(0d);
            PointType pType = _wcc.IsSegmentEndPoint(segInfo, sensToler, schm);
            if (pType == PointType.NONE) return;

            ILineSegment line = hSeg as ILineSegment;

            // The pointer position is replaced by the exact end coordinate, so alignment uses the
            // segment end rather than the cursor.
            if (pType == PointType.FIRST) segInfo.SecondItem = new PointD(line.X1, line.Y1);
            if (pType == PointType.SECOND) segInfo.SecondItem = new PointD(line.X2, line.Y2);

            Pair<IFigure, PointD> pinInfo = _wcc.IsPointInPinAreaFromSegInfo(segInfo, schm);
            // An end that already sits in a pin area is treated as aligned and offers no target.
            if (pinInfo != null) return; // 선택되었다면.. 이미 정렬되어 있는 상태인 것이다..
            _selSegment = segInfo;
        }

        public static void Draw(Graphics graphics)
        {
            if (_selSegment == null) return;
            double minX = _vh.MinX;
            double maxX = _vh.MaxX;
            double minY = _vh.MinY;
            double maxY = _vh.MaxY;

            IFigure hSeg = _selSegment.FirstItem;
            PointD hPt = _selSegment.SecondItem;
            int lineType = LineType(hSeg);
            // The guide runs across the segment's direction. For a horizontal segment it is a
            // vertical line through the picked end, because only the X of the other horizontal
            // ends will change.
            lineType = CvtLineType(lineType);
            if (lineType == -1) return;

            IFigure dLine = null;
            if (lineType == HORI) dLine = new SegmentFigure(minX, hPt.Y, maxX, hPt.Y);
            if (lineType == VERT) dLine = new SegmentFigure(hPt.X, minY, hPt.X, maxY);

            dLine.HighlightDraw(graphics, _vh, _dotPen, null);

            // The marker is a 24-pixel square centred on the end. It is sized in pixels, so it
            // stays the same on screen at any zoom.
            float cRDst = 12;
            float dsVal = cRDst;
            float dsX = (float)_vh.XPositionToPixel(hPt.X);
            float dsY = (float)_vh.YPositionToPixel(hPt.Y);

            dsX -= dsVal;
            dsY -= dsVal;

            graphics.DrawRectangle(_pen, dsX, dsY, cRDst * 2, cRDst * 2);
        }

        public static List<GuiLabs.Undo.IAction> Create()
        {
            List<IAction> actions = new List<IAction>();

            if (_selSegment == null) return actions;
            IFigure hSeg = _selSegment.FirstItem;
            PointD hPt = _selSegment.SecondItem;
            int lineType = LineType(hSeg);
            if (lineType == -1) return actions;
            // Only selected segments of the same orientation as the pointed one are candidates, so
            // horizontal ends never align to a vertical reference.
            List<IFigure> sSegs = SortSegment(lineType);
            ILayer lyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Wire.ToString());

            foreach (IFigure sSeg in sSegs)
            {
                // The pointed segment is the reference, so it is never moved itself.
                if (sSeg.UniqueName.Equals(hSeg.UniqueName)) continue;
                SchmConn schm = FindQueries.Schm(_design, sSeg.UniqueName);
                if (schm == null)
                {
                    continue; // 있을 수 없다..
                }
                ILineSegment line = sSeg as ILineSegment;
                if (line == null)
                {
                    continue; // 있을 수 없다...
                }

                double distP1 = 0;
                double distP2 = 0;

                Pair<IFigure, PointD> p1Info = _wcc.IsPointInPinAreaFromSegInfo(new Pair<IFigure, PointD>(sSeg, new PointD(line.X1, line.Y1)), schm);
                Pair<IFigure, PointD> p2Info = _wcc.IsPointInPinAreaFromSegInfo(new Pair<IFigure, PointD>(sSeg, new PointD(line.X2, line.Y2)), schm);
                if (p1Info == null) distP1 = Math.Sqrt(Math.Pow(hPt.X - line.X1, 2) + Math.Pow(hPt.Y - line.Y1, 2));
                if (p2Info == null) distP2 = Math.Sqrt(Math.Pow(hPt.X - line.X2, 2) + Math.Pow(hPt.Y - line.Y2, 2));

                // Both distances stay 0 when both ends sit in pin areas, and also when the free
                // end already lies exactly on the target point. Either way there is nothing to
                // move.
                if (distP1 == 0 && distP2 == 0)
                {
                    continue;
                }

                PointType pType = PointType.None;
                if (p1Info != null && p2Info == null)
                {
                    pType = PointType.P2;
                }
                else if (p1Info == null && p2Info != null)
                {
                    pType = PointType.P1;
                }
                else
                {
                    // Neither end is pinned here, so the end nearer the pointed point moves. On a
                    // tie, P1 wins.
                    if (distP1 <= distP2) pType = PointType.P1;
                    else pType = PointType.P2;
                }

                IFigure csSeg = AlignSegment(sSeg, hPt, pType, lineType);
                if (csSeg == null)
                {
                    continue;
                }

                IAction action = EditHelper.GetChangeGeomAction(_design, lyr, sSeg, csSeg);
                actions.Add(action);
                // The vector and point come from the uncopied segment and its aligned copy. They
                // must be read before any action runs, or the old end would be lost.
                Vector2D moveVec = MoveVector(sSeg, csSeg, pType);
                PointD pt = Point(sSeg, pType);
                actions.AddRange(FollowSymbolAndTextMoveActions(schm, pt, moveVec));

                // Wire의 Text는 Minimum.. 정렬하자...
                SchmConn parSchm = FindQueries.Schm(_design, schm.ParentId);
                if (parSchm == null)
                {
                    continue;
                }

                // The changed copy stands in for its old geometry, so name labels are placed
                // against the aligned wire rather than the stored one.
                List<IFigure> figs = WireSegments(lyr, parSchm, csSeg);
                WireTextCreator creator = new WireTextCreator(_design, parSchm, figs, null);
                actions.AddRange(creator.UpdateRepositionActions("Name"));
            }

            return actions;
        }

        private static List<IAction> FollowSymbolAndTextMoveActions(SchmConn schm, PointD pt, Vector2D moveVec)
        {
            List<IAction> actions = new List<IAction>();
            ILayer lyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Circuit.ToString());
            string key = "";
            foreach (KeyValuePair<string, string> kvp in schm.FollowSchms)
            {
                IFigure fig = CircuitFindHelper.FindFigure(_design, kvp.Value, lyr);
                if (fig == null)
                {
                    continue;
                }

                CompoundFigure cf = fig as CompoundFigure;

                foreach (IFigure f in cf.Figures)
                {
                    ILineSegment seg = f as ILineSegment;
                    if (seg == null)
                    {
                        continue;
                    }

                    // A symbol is taken as attached when one of its line parts passes within
                    // _minTor of the old end point.
                    List<PointD> cells = IntersectionAlgorithm.CircleSegmentIntersection(pt.X, pt.Y, _minTor, seg.X1, seg.Y1, seg.X2, seg.Y2);
                    if (cells.Count > 0)
                    {
                        key = kvp.Key;
                        actions.Add(new MoveAction((IMovable)fig, moveVec));
                        break;
                    }
                }
            }

            // key is set only by the last follow symbol that touched the old end point. If no
            // symbol matched, it stays empty and only a text registered under that empty key would
            // move.
            if (!schm.FollowTexts.ContainsKey(key)) return actions;
            ILayer lyrt = AppHelper.GetLayer(_design, CircuitLayerCategory.Text.ToString());
            string txtId = schm.FollowTexts[key];
            IFigure text = CircuitFindHelper.FindFigure(_design, txtId, lyrt);
            if (text == null) return actions;
            actions.Add(new MoveAction((IMovable)text, moveVec));

            return actions;
        }

        private static IFigure AlignSegment(IFigure segment, PointD point, PointType pType, int lineType)
        {
            // The copy keeps the original's name and category so the change-geometry action
            // replaces the same figure.
            SegmentFigure newSeg = segment.Copy() as SegmentFigure;
            newSeg.UniqueName = segment.UniqueName;
            newSeg.Category = segment.Category;

            // Only the coordinate along the segment's axis changes. A horizontal segment keeps its
            // Y values, so the move stays on the same line.
            if (lineType == HORI)
            {
                if (pType == PointType.P1) newSeg.X1 = point.X;
                if (pType == PointType.P2) newSeg.X2 = point.X;
            }
            else
            {
                if (pType == PointType.P1) newSeg.Y1 = point.Y;
                if (pType == PointType.P2) newSeg.Y2 = point.Y;
            }

            newSeg.SetBoundBoxes();

            return newSeg;
        }

        private static List<IFigure> WireSegments(ILayer lyr, SchmConn wireSchm, IFigure refSegment = null)
        {
            List<IFigure> figs = new List<IFigure>();
            if (wireSchm == null) return figs;

            if (refSegment != null)
            {
                figs.Add(refSegment);
            }

            foreach (KeyValuePair<string, string> kvp in wireSchm.ChildIds)
            {
                if (refSegment != null)
                {
                    if (kvp.Key.Equals(refSegment.UniqueName))
                    {
                        continue;
                    }
                }
                IFigure fig = CircuitFindHelper.FindFigure(_design, kvp.Key, lyr);
                if (fig == null)
                {
                    continue;
                }

                figs.Add(fig);
            }

            return figs;
        }

        private static List<IFigure> SortSegment(int lineType)
        {
            List<IFigure> figs = new List<IFigure>();

            foreach (KeyValuePair<string, IFigure> kvp in _segments)
            {
                int curType = LineType(kvp.Value);
                if (lineType != curType) continue;
                figs.Add(kvp.Value);
            }

            return figs;
        }

        private static Vector2D MoveVector(IFigure segment, IFigure cSegment, PointType pType)
        {
            Vector2D vec = new Vector2D();
            if (segment == null || cSegment == null) return vec;

            ILineSegment cs1 = segment as ILineSegment;
            ILineSegment cs2 = cSegment as ILineSegment;

            if (pType == PointType.P1) return new Vector2D(cs2.X1 - cs1.X1, cs2.Y1 - cs1.Y1);
            if (pType == PointType.P2) return new Vector2D(cs2.X2 - cs1.X2, cs2.Y2 - cs1.Y2);

            return vec;
        }

        private static PointD Point(IFigure segment, PointType pType)
        {
            ILineSegment line = segment as ILineSegment;
            if (pType == PointType.P1) return new PointD(line.X1, line.Y1);
            if (pType == PointType.P2) return new PointD(line.X2, line.Y2);
            return new PointD();
        }

        /// <summary>
        /// HORI는 VERT로, VERT는 HORI로 바꾸어 넘겨준다...
        /// </summary>
        /// <param name="lineType"></param>
        /// <returns></returns>
        private static int CvtLineType(int lineType)
        {
            if (lineType == HORI) return VERT;
            else if (lineType == VERT) return HORI;
            else return -1;
        }

        /// <summary>
        /// 선분 이지만.. 각도에 대해 HORI, VERT에 해당하는 지 확인한다.
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        private static int LineType(IFigure segment)
        {
            if (segment == null) return -1; // error..
            ILineSegment line = segment as ILineSegment;
            if (line == null) return -1; // error..
            double dx = Math.Abs(line.X2 - line.X1);
            double dy = Math.Abs(line.Y2 - line.Y1);

            // The tolerance is a tenth of the minimum grid. A segment shorter than that in both
            // axes, or longer than it in both (a diagonal), gets -1 and is never aligned.
            if (dy < _minTor && dx > _minTor) return HORI; // 수평선
            else if (dy > _minTor && dx < _minTor) return VERT;// 수직선
            else return -1;
        }
    }

    /// <summary>
    /// Reports every id as contained.
    /// </summary>
#if DUPLICATE_COPY // EndPointDatas builds from 010_CircuitDesignPresentor/src/Edit/AlignEndPointActor.cs
    internal class EndPointDatas : IContainsActor
    {
        public EndPointDatas() { }

        public bool ContainsActor(string id)
        {
            return true;
        }
    }
#endif
}
