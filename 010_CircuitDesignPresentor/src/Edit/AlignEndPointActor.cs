using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using ZenbeNex.View;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// Static state shared by one align session: Build fills it from the current selection, Do
    /// picks the reference end, Draw shows it and Create turns it into undoable actions. Build must
    /// run before Do, Draw or Create.
    /// </summary>
#if DUPLICATE_COPY // AlignEndPointActor builds from 051_CircuitDesignPresentor/src/Edit/AlignEndPointActor.cs
    public static class AlignEndPointActor
    {
        private const int HORI = 0;
        private const int VERT = 1;

        private static ICircuitDesign _design;
        private static IViewHandler _vh;
        private static WireCollisionChecker _wcc;
        private static Dictionary<string, IFigure> _segments;
        private static Pair<IFigure, PointD> _selSegment;
        private static double _minTor;

        private static Pen _dotPen;
        private static Pen _pen;

        public static void Build(ICircuitDesign design)
        { 
            if (design == null)
                return; 
            
            _design = design;
            _vh = design.Presentor.View.ViewHandler;
            _wcc = new WireCollisionChecker(design);
            _segments = new Dictionary<string, IFigure>();
            // Geometric tolerance is a tenth of the minimum grid; with a grid of 10 it is 1.0. It
            // decides horizontal versus vertical and the hit radius when finding attached symbols.
            _minTor = CircuitAppSettings.MinGrid * 0.1;
	
            ColorSet set = FindSettings.ColorSet(design.Project.Setting, "");	
            Color c = Color.FromArgb(set.GhostColor);
            _dotPen = new Pen(c) { Width = 1, DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
            _pen = new Pen(c) { Width = 2, DashStyle = System.Drawing.Drawing2D.DashStyle.Solid };
	
            InitAll();

            SelectionInfo();
        }

        public static void InitAll()
        {
            _segments.Clear();
            _selSegment = null;
        }

        /// <summary>
        /// Keeps only wires that have exactly one selected segment, so every candidate is
        /// identified by its own wire. A wire with two or more selected segments contributes none
        /// of them.
        /// </summary>
        private static void SelectionInfo()
        {
            IDictionary<string, IFigure> map = _design.Presentor.SelectionService.SelectionFigures;

            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();

            foreach (KeyValuePair<string, IFigure> pair in map)
            {
                if ((pair.Value.Category == (int)CircuitFigureCategory.LineSegment) ||
                    (pair.Value.Category == (int)CircuitFigureCategory.MultiWire))
                {
                    SchmConn schm = FindQueries.Schm(_design, pair.Key);
                    if (schm == null)
                        continue;

                    if (!dic.ContainsKey(schm.ParentId)) dic.Add(schm.ParentId, new List<string> { schm.Id });
                    else dic[schm.ParentId].Add(schm.Id);
                }
            }

            string s;

            foreach (KeyValuePair<string, List<string>> pair in dic)
            {
                if (pair.Value.Count != 1) continue;
                
                s = pair.Value.First();
                if (_segments.ContainsKey(s))
                    continue;


                _segments.Add(s, map[s]);
            }
        }

        /// <summary>
        /// Clears the previous pick first, so any early return leaves nothing selected and Draw and
        /// Create do nothing.
        /// </summary>
        public static void Do(Point mouseLocation, bool snap = true)
        {
            _selSegment = null;
            if (_wcc == null) return; 
          
            List<IFigure> ptHits = _wcc.Hits(mouseLocation);
            IFigure selSegment = null;

            foreach (IFigure fig in ptHits)
            {
                if (!_segments.ContainsKey(fig.UniqueName))
                    continue;

                selSegment = _segments[fig.UniqueName];
                break;
            }

            if (selSegment == null) return; 
            
            PointD pt = _wcc.LogicalPoint(mouseLocation);
            if (snap) pt = AppHelper.GetSnapPoint(_design, pt); 
            
            Pair<IFigure, PointD> pair = new Pair<IFigure, PointD>(selSegment, pt);
            SchmConn schm = FindQueries.Schm(_design, selSegment.UniqueName);

            // Six screen pixels converted to a model distance, so the end point catch zone stays
            // the same size on screen at any zoom.
            double pixel = 6;
            double PIXEL_TOL = _vh.XPixelToPosition(pixel) - _vh.XPixelToPosition(0);
            PointType pType = _wcc.IsSegmentEndPoint(pair, PIXEL_TOL, schm);
            if (pType == PointType.Outer) return; 

            ILineSegment segment = selSegment as ILineSegment;

            // The snapped mouse point is replaced by the exact segment end, so alignment uses the
            // real end and not the cursor position.
            if (pType == PointType.P1) pair.SecondItem = new PointD(segment.X1, segment.Y1);
            if (pType == PointType.P2) pair.SecondItem = new PointD(segment.X2, segment.Y2);

            // An end that lies in a pin area is rejected as a reference point.
            Pair<IFigure, PointD> resF = _wcc.IsPointInPinAreaFromSegInfo(pair, schm);
            if (resF != null) return;
            
            _selSegment = pair;
        }

        public static void Draw(System.Drawing.Graphics graphics)
        {
            if (_selSegment == null)
             return;

            double xMin = _vh.MinX;
            double xMax = _vh.MaxX;
            double yMin = _vh.MinY;
            double yMax = _vh.MaxY;

            IFigure segment = _selSegment.FirstItem;
            PointD pt = _selSegment.SecondItem;
           
            // The guide runs across the segment's direction: a horizontal segment gets a vertical
            // guide through the chosen point, and the reverse. Segments that are neither give -1
            // and nothing is drawn.
            int lineType = LineType(segment);
            lineType = CvtLineType(lineType);
            if (lineType == -1) return;

            IFigure line = null;
            if (lineType == HORI)
                line = new SegmentFigure(xMin, pt.Y, xMax, pt.Y);
            if (lineType == VERT)
                line = new SegmentFigure(pt.X, yMin, pt.X, yMax);
            line.HighlightDraw(graphics, _vh, _dotPen, null);
             
            // The marker is a 24 by 24 pixel square centered on the point, drawn in screen units
            // so zoom does not change its size.
            float r = 12;      
		    float d = 2 * r;
            float x = (float)_vh.XPositionToPixel(pt.X);
            float y = (float)_vh.YPositionToPixel(pt.Y);
            x -= r;
            y -= r;
            graphics.DrawRectangle(_pen, x, y, d, d);            
        }

        public static List<IAction> Create()
        {
            List<IAction> actions = new List<IAction>();        
            if (_selSegment == null) return actions;
                    
            IFigure segment = _selSegment.FirstItem;
            PointD point = _selSegment.SecondItem;
            int lineType = LineType(segment);
            if (lineType == -1) return actions;
            // Only segments parallel to the reference segment are aligned; the reference segment
            // itself is skipped below.
            List<IFigure> segs = SortSegment(lineType);
           
            ILayer lyr = AppHelper.GetLayer(_design, ((int)CircuitLayerCategory.Wiring).ToString());
            foreach(IFigure fig in segs)
            {
                if (fig.UniqueName.Equals(segment.UniqueName))
                    continue;
                
                SchmConn schm = FindQueries.Schm(_design, fig.UniqueName);
                if (schm == null)
                    continue;

                ILineSegment target = fig as ILineSegment;
                if (target == null)
                    continue;

                double len1 = 0, len2 = 0;

                Pair<IFigure, PointD> res1 = _wcc.IsPointInPinAreaFromSegInfo(new Pair<IFigure,PointD> (fig ,new PointD(target.X1, target.Y1)), schm);
                Pair<IFigure, PointD> res2 = _wcc.IsPointInPinAreaFromSegInfo(new Pair<IFigure,PointD> (fig, new PointD(target.X2, target.Y2)) , schm);

                // A distance stays 0 when that end is in a pin area. If both ends are in pin
                // areas, both stay 0 and the segment is skipped. An end that already lies exactly
                // on the point is also skipped.
                if (res1 == null)
                    len1 = System.Math.Sqrt(System.Math.Pow(point.X - target.X1, 2) + System.Math.Pow(point.Y - target.Y1, 2));

                if (res2 == null)
                    len2 = System.Math.Sqrt(System.Math.Pow(point.X - target.X2, 2) + System.Math.Pow(point.Y - target.Y2, 2));

                if ((len1 == 0) && (len2 == 0))
                    continue;

                // An end in a pin area is never moved, so the other end is chosen. If neither end
                // is in a pin area, the end nearer the point moves; a tie picks P1.
                PointType pType = PointType.Outer;
                if ((res1 != null) && (res2 == null))
                    pType = PointType.P2;
                else if ((res1 == null) && (res2 != null))
                    pType = PointType.P1;
                else
                {
                    if (len1 <= len2) pType = PointType.P1;
                    else pType = PointType.P2;
                }

                IFigure seg = AlignSegment(fig, point, pType, lineType);
                if (seg == null)
                    continue;

                GuiLabs.Undo.IAction action = EditHelper.GetChangeGeomAction(_design, lyr, fig, seg);
                actions.Add(action);

                // Follow Move Symbols and Text
                Lemonade.Mathmatics.Vector2D moveVec = MoveVector(fig, seg, pType);
                PointD pointAtPType = Point(fig, pType);
                actions.AddRange(FollowSymbolAndTextMoveActions(schm, pointAtPType, moveVec));
                SchmConn wireSchm = FindQueries.Schm(_design, schm.ParentId);
                if (wireSchm == null) continue;

                // Update Text
                List<IFigure> wires = WireSegments(lyr, wireSchm, seg);
                CircuitDesignPresentor.Create.Text.WireTextCreator wtc = new CircuitDesignPresentor.Create.Text.WireTextCreator(_design, wireSchm, wires);
                actions.AddRange(wtc.UpdateRepositionActions("Name"));
            }
                        
            return actions;
        }

        private static List<IAction> FollowSymbolAndTextMoveActions(SchmConn schm, PointD pt, Vector2D moveVec)
		{
            List<IAction> actions = new List<IAction>();
            ILayer sLyr = AppHelper.GetLayer(_design, ((int)CircuitLayerCategory.SymbolShape).ToString());
            string sid = "";
            foreach (KeyValuePair<string, string> pair in schm.FollowSchms)    
            {
                IFigure fig = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, pair.Value , sLyr);
                if (fig == null)
                    continue;

                CompoundFigure cfig = fig as CompoundFigure;
                foreach (IFigure cf in cfig.Figures)
                {
                    ILineSegment segment = cf as ILineSegment;
                    if (segment == null)
                        continue;

                    List<PointD> list = IntersectionAlgorithm.CircleSegmentIntersection(pt.X, pt.Y, _minTor, segment.X1, segment.Y1, segment.X2, segment.Y2);
                    if (list.Count > 0)
                    {
                        sid = pair.Key;
                        actions.Add(new MoveAction((IMovable)fig, moveVec));
                        break;
                    }
                }
            }

            // Only the text of the last matched symbol is moved. With no match, sid is empty and a
            // text is moved only if one is keyed by the empty string.
            if (!schm.FollowTexts.ContainsKey(sid))
                return actions;

            ILayer lyr = AppHelper.GetLayer(_design, ((int)CircuitLayerCategory.PlacedInstanceName).ToString());
            string textId = schm.FollowTexts[sid];
            IFigure text = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, textId, lyr);
            if (text == null)
                return actions;

            actions.Add(new MoveAction((IMovable)text, moveVec));

            return actions;
		}

        /// <summary>
        /// Works on a copy that keeps the name and category of the original, so the change-geometry
        /// action can swap it in. Only the coordinate along the segment's axis changes: horizontal
        /// segments take the point's X, vertical ones its Y.
        /// </summary>
        private static IFigure AlignSegment(IFigure segment, PointD point, PointType pType, int lineType)
        {
            SegmentFigure seg = segment.Copy() as SegmentFigure;
            seg.UniqueName = segment.UniqueName;
            seg.Category = segment.Category;
            if (lineType == HORI)
            {
                if (pType == PointType.P1) seg.X1 = point.X;
                if (pType == PointType.P2) seg.X2 = point.X;
            }
            else 
            {
                if (pType == PointType.P1) seg.Y1 = point.Y;
                if (pType == PointType.P2) seg.Y2 = point.Y;
            }

            // Bounds must be recomputed after moving the end, or hit testing and redraw use the
            // old extent.
            seg.SetBoundBoxes();

            return seg;
        }

        private static List<IFigure> WireSegments(ILayer lyr, SchmConn wireSchm, IFigure refSegment = null)
        {
            List<IFigure> list = new List<IFigure>();
            if (wireSchm == null)
                return list;

            if (refSegment != null)
            {
                // The replacement segment goes first and its stored copy is excluded, so the text
                // creator sees the new geometry once.
                list.Add(refSegment);                
            }

            foreach (KeyValuePair<string, string> pair in wireSchm.ChildIds)
            {
                if ((refSegment != null) && (pair.Key.Equals(refSegment.UniqueName))) continue;
                IFigure fig = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, pair.Key, lyr);
                if (fig == null)
                    continue;
                
                list.Add(fig);
            }

            return list;
        }

        private static List<IFigure> SortSegment( int lineType)
        {
            List<IFigure> segs = new List<IFigure>();
            int gap;
            foreach (KeyValuePair<string, IFigure> pair in _segments)
            {
                gap = LineType(pair.Value);
                if (lineType != gap) continue;
                segs.Add(pair.Value);
            }

            return segs;
        }

        /// <summary>
        /// Returns a zero vector for missing segments or an Outer point type.
        /// </summary>
        private static Vector2D MoveVector(IFigure segment, IFigure cSegment , PointType pType)
        { 
            Vector2D vec = new Vector2D();
            if ((segment == null) || (cSegment == null))
                return vec;
            ILineSegment seg = segment as ILineSegment;
            ILineSegment cSeg = cSegment as ILineSegment;
            if (pType == PointType.P1)
                return new Vector2D(cSeg.X1 - seg.X1, cSeg.Y1 - seg.Y1);
            else if (pType == PointType.P2)
                return new Vector2D(cSeg.X2 - seg.X2, cSeg.Y2 - seg.Y2);

            return vec;
        }

        private static PointD Point(IFigure segment, PointType pType)
        {
            ILineSegment seg = segment as ILineSegment;
            if (pType == PointType.P1)
                return new PointD(seg.X1, seg.Y1);
            else if (pType == PointType.P2)
                return new PointD(seg.X2, seg.Y2);
            else
                return new PointD();
        }

        private static int CvtLineType(int lineType)
        {
            if (lineType == HORI) return VERT;
            else if (lineType == VERT) return HORI;
            else return -1;
        }

        /// <summary>
        /// Horizontal requires dy below the tolerance and dx above it; vertical is the reverse.
        /// Points and slanted segments give -1.
        /// </summary>
        private static int LineType(IFigure segment)
        {
            if (segment == null) return -1;

            ILineSegment seg = segment as ILineSegment;
            if (seg == null) return -1;

            double deltaX = System.Math.Abs(seg.X2 - seg.X1);
            double deltaY = System.Math.Abs(seg.Y2 - seg.Y1);

            if ((deltaY < _minTor) && (deltaX > _minTor)) return HORI;
            else if ((deltaY > _minTor) && (deltaX < _minTor)) return VERT;
            else return -1;
        }
    }
#endif

    /// <summary>
    /// Accepts every actor id.
    /// </summary>
    class EndPointDatas : IContainsActor
    {
        public EndPointDatas() 
        {
        }

        public bool ContainsActor(string id)
        {
            return true;
        }
    }
}
