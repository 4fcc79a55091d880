/*
 * Builds the small line-segment symbols drawn where a wire leaves the sheet and where a wire joins
 * a shared bundle, with sizes scaled from the sheet's horizontal grid step. CreateOffPageSymbol
 * reads a wire segment's angle and chosen end, picks the right- or bottom-facing builder and, for
 * two of the angle ranges, relabels the direction it reports. Each XxxOffPageSymbol builder draws
 * the same two-stroke arrow twice: once at the given point and once an arrow distance further
 * along its axis. It returns that second point with a direction, plus the compound figure.
 * CreateSharedSymbol stands apart: it draws two short slanted strokes on an edge of an existing
 * figure's box, copying that figure's stroke style.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Create;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create
{
    public class OffPageSymbolCreator
    {
        /// <summary>
        /// Gap between the two arrows of an off-page symbol, one eighth of GridStepX; for a grid
        /// step of 8 it is 1.
        /// </summary>
        private double _arrowDist;
        /// <summary>
        /// Length of each arrow arm along both axes, a quarter of GridStepX; for a grid step of 8
        /// an arm runs 2 along x and 2 along y.
        /// </summary>
        private double _arrowSize;

        /// <summary>
        /// Both sizes are fixed from the sheet here, so symbols made by this instance keep the grid
        /// step read at construction.
        /// </summary>
        public OffPageSymbolCreator(ICircuitDesign icd)
        {
            _arrowDist = icd.Sheet.GridStepX * 0.125;
            _arrowSize = icd.Sheet.GridStepX * 0.25;
        }

        /// <summary>
        /// Returns null when f is not a line segment. Otherwise the outer pair holds the next
        /// drawing point and the direction it faces, plus the four-stroke symbol, placed at the
        /// segment's start when pivotPntType is Start and at its end otherwise.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> CreateOffPageSymbol(IFigure f, PointType pivotPntType)
        {
            ILineSegment seg = f as ILineSegment;
            if (seg == null) return null;

            PointD startPoint = new PointD(0, 0); //포인터를 방향으로 움직일 위치
            double angle = ZenbeNex.Util.GeometryUtil.GetAngle(seg.X1, seg.Y1, seg.X2, seg.Y2);
            double dir = 1; //x축 또는 y축 양의 방향이면 1, 음의 방향이면 -1
            if (pivotPntType == PointType.Start)
            {
                // Starting at X1,Y1 flips the sign of the step, so the second arrow moves the
                // other way; e.g. with an arrow distance of 1 and X1 = 10, the first band's
                // right-facing symbol puts its second arrow at x = 9.
                dir = -1; //음의 방향
                startPoint = new PointD(seg.X1, seg.Y1);
            }
            else
                startPoint = new PointD(seg.X2, seg.Y2);

            // Angles from 0 to 45, and any angle the later bands do not catch (the final else),
            // use the right-facing builder with dir unchanged.
            if (angle >= 0 && angle <= 45)
            {
                return RightOffPageSymbol(startPoint, dir);
            }
            else if (angle > 45 && angle <= 135)
            {
                // From 45 to 135 the bottom builder runs with the sign reversed, so for an end
                // pivot the second point is Y2 plus the distance. Its reported Bottom is
                // overwritten with Top, while the strokes keep the bottom-arrow shape.
                Pair<Pair<PointD, Direction>, CompoundFigure> ret = BottomOffPageSymbol(startPoint, -dir);
                ret.FirstItem.SecondItem = Direction.Top;
                return ret;
            }
            else if (angle > 135 && angle <= 225)
            {
                // From 135 to 225 the right builder runs with the sign reversed, so for an end
                // pivot the second point lands at X2 minus the distance. The reported direction
                // becomes Left while the strokes keep the right-arrow shape.
                Pair<Pair<PointD, Direction>, CompoundFigure> ret = RightOffPageSymbol(startPoint, -dir);
                ret.FirstItem.SecondItem = Direction.Left;
                return ret;
            }
            else if (angle > 225 && angle <= 315)
            {
                // From 225 to 315 the bottom builder runs with dir unchanged and keeps its own
                // Bottom direction; for an end pivot the second point is Y2 minus the distance.
                return BottomOffPageSymbol(startPoint, dir);
            }
            else
            {
                return RightOffPageSymbol(startPoint, dir);
            }
        }

        /// <summary>
        /// Draws two parallel slanted strokes sized from grid divided by 3 (halfGrid). None, Right
        /// and Left centre them on the bottom edge of figure's fit box; Top and Bottom centre them
        /// on its right edge. Any Direction value not listed in the switch adds no strokes and
        /// yields an empty compound figure.
        /// </summary>
        public IFigure CreateSharedSymbol(IFigure figure, Direction direct, double grid)
        {
            double right = figure.FitBox.Right;
            double left = figure.FitBox.Left;
            double top = figure.FitBox.Top;
            double bottom = figure.FitBox.Bottom;

            double halfGrid = grid / 3;
            double centerX = 0;
            double centerY = 0;
            LineSegment lrSeg = new LineSegment(new PointD(left, bottom), new PointD(right, bottom));
            LineSegment tbSeg = new LineSegment(new PointD(right, bottom), new PointD(right, top));
            List<IFigure> figs = new List<IFigure>();



            var figureColor = figure.StrokeColor;
            var figureThick = figure.StrokeThickness;
            var figureDash = figure.StrokeDashStyle;

            // When the figure is a compound with children, the first child's stroke settings
            // replace the container's, so the mark matches the drawn lines.
            CompoundFigure cFigure = figure as CompoundFigure;
            if(cFigure!=null && cFigure.Figures.Count > 0)
            {
                figureColor = cFigure.Figures[0].StrokeColor;
                figureThick = cFigure.Figures[0].StrokeThickness;
                figureDash = cFigure.Figures[0].StrokeDashStyle;
            }

            switch (direct)
            {
                case Direction.None:
                case Direction.Right:
                case Direction.Left:
                    centerX = lrSeg.CenterX;
                    centerY = lrSeg.CenterY;
                    // Example with grid 3 (halfGrid 1) and edge centre (10, 0): the strokes run
                    // (10,-2)–(9,2) and (11,-2)–(10,2), each 4 tall and one unit apart in x.
                    figs.Add(new SegmentFigure(centerX, centerY - (halfGrid * 2), centerX - halfGrid, centerY + (halfGrid * 2)));
                    figs.Add(new SegmentFigure(centerX + halfGrid, centerY - (halfGrid * 2), centerX, centerY + (halfGrid * 2)));
                    break;
                case Direction.Top:
                case Direction.Bottom:
                    centerX = tbSeg.CenterX;
                    centerY = tbSeg.CenterY;
                    // Here the strokes span 4 in x and rise 1 in y, the second shifted down by
                    // halfGrid; with halfGrid 1 at (10, 0) they are (8,0)–(12,1) and
                    // (8,-1)–(12,0).
                    figs.Add(new SegmentFigure(centerX - (halfGrid * 2), centerY, centerX + (halfGrid * 2), centerY + halfGrid));
                    figs.Add(new SegmentFigure(centerX - (halfGrid * 2), centerY - halfGrid, centerX + (halfGrid * 2), centerY));
                    break;
            }
            
            foreach(IFigure fig in figs)
            {
                //figure의 색깔 속성으로 통일
                fig.StrokeColor = figureColor;
                fig.StrokeThickness = figureThick;
                fig.StrokeDashStyle = figureDash;
            }

            // The style is set on the container as well as on each stroke.
            CompoundFigure ret = new CompoundFigure(figs);
            ret.StrokeColor = figureColor;
            ret.StrokeThickness = figureThick;
            ret.StrokeDashStyle = figureDash;
            return ret;
        }

        /// <summary>
        /// dir scales the step along x: 1 puts the second arrow one arrow distance toward +x, and
        /// -1 puts it toward -x. The returned point is that second arrow's tip, tagged Right; e.g.
        /// p = (10, 5) with distance 1 gives (11, 5).
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> RightOffPageSymbol(PointD p, double dir = 1)
        {
            List<IFigure> list = new List<IFigure>();
            PointD pnt = new PointD(p.X + (_arrowDist * dir), p.Y);
            List<IFigure> arrowFrom = RightArrow(p);
            List<IFigure> arrowTo = RightArrow(pnt);
            list.AddRange(arrowFrom);
            list.AddRange(arrowTo);

            var ret = new Pair<Pair<PointD, Direction>, CompoundFigure>();
            ret.FirstItem = new Pair<PointD, Direction>(pnt, Direction.Right); //to position, Direction
            ret.SecondItem = new CompoundFigure(list); //fromArrow + toArrow

            return ret;
        }

        /// <summary>
        /// Mirror of RightOffPageSymbol: dir = 1 moves the second arrow toward -x, and the point is
        /// tagged Left.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> LeftOffPageSymbol(PointD p, double dir = 1)
        {
            List<IFigure> list = new List<IFigure>();
            PointD pnt = new PointD(p.X - (_arrowDist * dir), p.Y);
            List<IFigure> arrowFrom = LeftArrow(p);
            List<IFigure> arrowTo = LeftArrow(pnt);
            list.AddRange(arrowFrom);
            list.AddRange(arrowTo);

            var ret = new Pair<Pair<PointD, Direction>, CompoundFigure>();
            ret.FirstItem = new Pair<PointD, Direction>(pnt, Direction.Left);  //to position, Direction
            ret.SecondItem = new CompoundFigure(list); //fromArrow + toArrow

            return ret;
        }

        /// <summary>
        /// dir = 1 moves the second arrow toward +y; the point is tagged Top.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> TopOffPageSymbol(PointD p, double dir = 1)
        {
            List<IFigure> list = new List<IFigure>();
            PointD pnt = new PointD(p.X, p.Y + (_arrowDist * dir));
            List<IFigure> arrowFrom = TopArrow(p);
            List<IFigure> arrowTo = TopArrow(pnt);
            list.AddRange(arrowFrom);
            list.AddRange(arrowTo);

            var ret = new Pair<Pair<PointD, Direction>, CompoundFigure>();
            ret.FirstItem = new Pair<PointD, Direction>(pnt, Direction.Top); //to position, Direction
            ret.SecondItem = new CompoundFigure(list); //fromArrow + toArrow

            return ret;
        }

        /// <summary>
        /// dir = 1 moves the second arrow toward -y; the point is tagged Bottom, though
        /// CreateOffPageSymbol relabels it Top for its 45 to 135 band.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> BottomOffPageSymbol(PointD p, double dir = 1)
        {
            List<IFigure> list = new List<IFigure>();
            PointD pnt = new PointD(p.X, p.Y - (_arrowDist * dir));
            List<IFigure> arrowFrom = BottomArrow(p);
            List<IFigure> arrowTo = BottomArrow(pnt);
            list.AddRange(arrowFrom);
            list.AddRange(arrowTo);

            var ret = new Pair<Pair<PointD, Direction>, CompoundFigure>();
            ret.FirstItem = new Pair<PointD, Direction>(pnt, Direction.Bottom); //to position, Direction
            ret.SecondItem = new CompoundFigure(list); //fromArrow + toArrow

            return ret;
        }

        /// <summary>
        /// Two arms run from the tip p back to x - _arrowSize, one on each side in y, so the open
        /// side faces -x; e.g. size 2 at (10, 5) gives arms to (8, 7) and (8, 3).
        /// </summary>
        public List<IFigure> RightArrow(PointD p)
        {
            List<IFigure> ret = new List<IFigure>();
            double x = p.X;
            double y = p.Y;
            ret.Add(new SegmentFigure(x, y, x - _arrowSize, y + _arrowSize));
            ret.Add(new SegmentFigure(x, y, x - _arrowSize, y - _arrowSize));
            return ret;
        }

        /// <summary>
        /// Arms end at x + _arrowSize and y ± _arrowSize, opening toward +x.
        /// </summary>
        public List<IFigure> LeftArrow(PointD p)
        {
            List<IFigure> ret = new List<IFigure>();
            double x = p.X;
            double y = p.Y;
            ret.Add(new SegmentFigure(x, y, x + _arrowSize, y + _arrowSize));
            ret.Add(new SegmentFigure(x, y, x + _arrowSize, y - _arrowSize));
            return ret;
        }

        /// <summary>
        /// Both arms end at y - _arrowSize, one on each side in x, opening toward -y.
        /// </summary>
        public List<IFigure> TopArrow(PointD p)
        {
            List<IFigure> ret = new List<IFigure>();
            double x = p.X;
            double y = p.Y;
            ret.Add(new SegmentFigure(x, y, x - _arrowSize, y - _arrowSize));
            ret.Add(new SegmentFigure(x, y, x + _arrowSize, y - _arrowSize));
            return ret;
        }

        /// <summary>
        /// Both arms end at y + _arrowSize, one on each side in x, opening toward +y.
        /// </summary>
        public List<IFigure> BottomArrow(PointD p)
        {
            List<IFigure> ret = new List<IFigure>();
            double x = p.X;
            double y = p.Y;
            ret.Add(new SegmentFigure(x, y, x - _arrowSize, y + _arrowSize));
            ret.Add(new SegmentFigure(x, y, x + _arrowSize, y + _arrowSize));
            return ret;
        }

        /// <summary>
        /// Gives the same gap as _arrowDist without needing an instance.
        /// </summary>
        public static double OffpageDistance(ICircuitDesign icd)
        {
            return icd.Sheet.GridStepX * 0.125;
        }
    }

}
