/*
 * Builds the line figures that mark where a wire leaves the sheet and where a figure is shared.
 * CreateOffPageSymbol takes a line segment and picks the endpoint named by the pivot type. It
 * sorts the line's angle into one of four sectors and passes the endpoint to the matching
 * directional builder. That builder draws two identical chevrons a fixed gap apart and returns the
 * second chevron's tip with its direction. The gap and the arm size are both fixed in the
 * constructor from the sheet's horizontal grid step. CreateSharedSymbol works on its own: it puts
 * a pair of short parallel slashes on one edge of a figure's fit box, drawn in that figure's
 * stroke.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.Create
{
    public class OffPageSymbolCreator
    {
        /// <summary>
        /// Gap between the two chevrons of an off-page symbol, one eighth of the grid step;
        /// OffpageDistance computes the same value statically.
        /// </summary>
        private double _arrowDist;
        /// <summary>
        /// Each chevron arm moves this far in both X and Y, so the arms run at 45 degrees to the
        /// axes.
        /// </summary>
        private double _arrowSize;
        public OffPageSymbolCreator(ICircuitDesign icd)
        {
            // Example: a grid step of 8 gives a gap of 1, and each arm spans 2 units in X and 2 in
            // Y.
            _arrowDist = icd.Sheet.GridStepX * 0.125;
            _arrowSize = icd.Sheet.GridStepX * 0.25;

        }

        #region Offpage Symbol
        
        /// <summary>
        /// Returns null when the figure is not an ILineSegment. Otherwise the result pairs the
        /// second chevron's tip and its direction with the compound figure of both chevrons, four
        /// segments in all.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> CreateOffPageSymbol(IFigure f, PointType pivotPntType)
        {
            ILineSegment line = f as ILineSegment;
            if (line == null)return null;
            PointD fixedPoint = new PointD(0, 0);
            // The sectors below include their upper bound: 45 is Right, 135 is Up, 225 is Left and
            // 315 is Down. Any angle above 315 or below 0 falls through to the final Right branch.
            double angle = GeometryUtil.GetAngle(line.X1, line.Y1, line.X2, line.Y2);

            // Passed to the builders as dir. A value of +1 puts the second chevron ahead of the
            // endpoint, on the side its tip faces, and -1 puts it behind. For example, Right from
            // (10,5) with a gap of 1 gives a second tip at (11,5) with +1 or (9,5) with -1.
            double pointSignifier = 1;
            if (pivotPntType == PointType.StartPoint)
            {
                // Reverse the last pivotting point, which means we have to change the direction of arrows
                pointSignifier = -1;

                // The chevrons' orientation still comes from the start-to-end angle computed
                // above; pivoting on the start point changes only the anchor and the sign of the
                // gap.
                fixedPoint = new PointD(line.X1, line.Y1);
            }
            else
            {
                fixedPoint =  new PointD(line.X2, line.Y2);
            }
            
            if (angle >= 0 && angle <= 45)
            {

                // Right
                return RightOffPageSymbol(fixedPoint, pointSignifier);
            }
            else if (angle > 45 && angle <= 135)
            {
                // Up
                var r = TopOffPageSymbol(fixedPoint, pointSignifier);
                // TopOffPageSymbol already labels its result Top; the direction is set here as well.
                // The arrow shapes point up.
                r.FirstItem.SecondItem = Direction.Top;
                return r;
            }
            else if (angle > 135 && angle <= 225)
            {
                // Left
                var r = LeftOffPageSymbol(fixedPoint, pointSignifier);
                // LeftOffPageSymbol already labels its result Left; the direction is set here as
                // well. The arrow shapes point left.
                r.FirstItem.SecondItem = Direction.Left;
                return r;
            }
            else if (angle > 225 && angle <= 315)
            {
                // Down
                return BottomOffPageSymbol(fixedPoint, pointSignifier);
            }
            else
            {
                // Right
                return RightOffPageSymbol(fixedPoint, pointSignifier);
            }
        }

        #endregion

        #region Shared Offpage Symbol



        /// <summary>
        /// Draws two parallel slashes, each 4/3 of grid long across the edge. They are centred on
        /// the bottom edge of the figure's fit box for None, Right and Left, and on its right edge
        /// for Top and Down. Any other direction gives an empty compound figure.
        /// </summary>
        public IFigure CreateSharedSymbol(IFigure figure, Direction direct, double grid)
        {
            double rightPos = figure.FitBox.Right;
            double leftPos = figure.FitBox.Left;
            double topPos = figure.FitBox.Top;
            double bottomPos = figure.FitBox.Bottom;
            // One third of grid. Each slash reaches two of these to either side of the edge, and
            // the two slashes sit one apart; grid 3 gives 1.
            double grid4 = grid / 3;
            double x = 0;
            double y = 0;
            // Only the centres of these two edges are read; the segments themselves are not added
            // to the result.
            var horizontal = new LineSegment(new PointD(leftPos, bottomPos), new PointD(rightPos, bottomPos));
            var vertical = new LineSegment(new PointD(rightPos, bottomPos), new PointD(rightPos, topPos));
            List<IFigure> figures = new List<IFigure>();
            Color strokeColor = figure.StrokeColor;
            float strokeThiness = figure.StrokeThickness;
            System.Drawing.Drawing2D.DashStyle strokestyle = figure.StrokeDashStyle;
            // For a compound figure with children, the slashes take the first child's colour,
            // thickness and dash style instead of the compound's own.
            CompoundFigure compound = figure as CompoundFigure;
            if (compound != null && compound.Figures.Count > 0)
            {
                strokeColor = compound.Figures[0].StrokeColor;
                strokeThiness = compound.Figures[0].StrokeThickness;
                strokestyle = compound.Figures[0].StrokeDashStyle;
            }
            switch (direct)
            {
                case Direction.None:
                case Direction.Right:
                case Direction.Left:
                    x = horizontal.CenterX;
                    y = horizontal.CenterY;
                    // Example with grid 3 and centre (10,0): the slashes run from (10,-2) to (9,2)
                    // and from (11,-2) to (10,2), both leaning the same way.
                    figures.Add(new SegmentFigure(x, y - (grid4 * 2), x - grid4, y + (grid4 * 2)));
                    figures.Add(new SegmentFigure(x + grid4, y - (grid4 * 2), x, y + (grid4 * 2)));
                    break;
                case Direction.Top:
                case Direction.Down:
                    x = vertical.CenterX;
                    y = vertical.CenterY;
                    // The same pair turned to lie across the right edge: with grid 3 and centre
                    // (0,10), the slashes run from (-2,10) to (2,11) and from (-2,9) to (2,10).
                    figures.Add(new SegmentFigure(x - (grid4 * 2), y, x + (grid4 * 2), y + grid4));
                    figures.Add(new SegmentFigure(x - (grid4 * 2), y - grid4, x + (grid4 * 2), y));
                    break;
                default:
                    break;
            }
            foreach (IFigure f in figures)
            {
                f.StrokeColor = strokeColor;
                f.StrokeThickness = strokeThiness;
                f.StrokeDashStyle = strokestyle;
            }
            // The stroke is set on the compound as well as on each segment, so both levels carry
            // the same style.
            CompoundFigure c = new CompoundFigure(figures);
            c.StrokeColor = strokeColor;
            c.StrokeThickness = strokeThiness;
            c.StrokeDashStyle = strokestyle;
            return c;
        }

        #endregion


        #region Direction Offpage Symble

        /// <summary>
        /// Puts one chevron's tip at p and a second tip _arrowDist along X, scaled by dir, and
        /// returns that second tip labelled Right.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> RightOffPageSymbol(PointD p, double dir = 1)
        {
            List<IFigure> figures = new List<IFigure>();
            


            PointD np = new PointD(p.X + _arrowDist * dir, p.Y);

         

            List<IFigure> rightArrow = RightArrow(p);
            List<IFigure> rightArrow1 = RightArrow(np);
            

            figures.AddRange(rightArrow);
            figures.AddRange(rightArrow1);

            return new Pair<Pair<PointD, Direction>, CompoundFigure>()
            {
                FirstItem = new Pair<PointD, Direction>(np, Direction.Right),
                SecondItem = new CompoundFigure(figures)
            };
        }

        /// <summary>
        /// Mirror of RightOffPageSymbol along X: a positive dir moves the second chevron toward
        /// smaller X, the way its tip points.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> LeftOffPageSymbol(PointD p, double dir = 1)
        {
            List<IFigure> figures = new List<IFigure>();
            PointD np = new PointD(p.X - _arrowDist * dir, p.Y);

        

            List<IFigure> leftArrow = LeftArrow(p);
            List<IFigure> leftArrow1 =  LeftArrow(np);
            

            figures.AddRange(leftArrow);
            figures.AddRange(leftArrow1);

            return new Pair<Pair<PointD, Direction>, CompoundFigure>()
            {
                FirstItem = new Pair<PointD, Direction>(np, Direction.Left),
                SecondItem = new CompoundFigure(figures)
            };
        }

        /// <summary>
        /// A positive dir moves the second chevron toward larger Y, the side that TopArrow's tip
        /// faces.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> TopOffPageSymbol(PointD p, double dir = 1)
        {
            List<IFigure> figures = new List<IFigure>();

           PointD np = new PointD(p.X, p.Y + _arrowDist * dir);

           

            List<IFigure> topArrow = TopArrow(p);
            List<IFigure> toprrow1 = TopArrow(np);
            

            figures.AddRange(topArrow);
            figures.AddRange(toprrow1);

            return new Pair<Pair<PointD, Direction>, CompoundFigure>()
            {
                FirstItem = new Pair<PointD, Direction>(np, Direction.Top),
                SecondItem = new CompoundFigure(figures)
            };
        }

        /// <summary>
        /// Returns the second tip labelled Down; the shapes come from BottomArrow, whose tip faces
        /// smaller Y.
        /// </summary>
        public Pair<Pair<PointD, Direction>, CompoundFigure> BottomOffPageSymbol(PointD p, double dir = 1)
        {
            List<IFigure> figures = new List<IFigure>();
            // A positive dir shifts the second arrow toward smaller Y. CreateOffPageSymbol uses
            // this builder for the Down case.
            PointD np = new PointD(p.X, p.Y - _arrowDist * dir);

            List<IFigure> bottomArrow = BottomArrow(p);
            List<IFigure> bottomArrow1 = BottomArrow(np);
            

            figures.AddRange(bottomArrow);
            figures.AddRange(bottomArrow1);

            return new Pair<Pair<PointD, Direction>, CompoundFigure>()
            {
                FirstItem = new Pair<PointD, Direction>(np, Direction.Down),
                SecondItem = new CompoundFigure(figures)
            };
        }

        #endregion

        #region Direction Arrow

        /// <summary>
        /// Both arms run from the tip at p toward smaller X, one toward larger Y and one toward
        /// smaller Y, so the chevron points toward larger X.
        /// </summary>
        public List<IFigure> RightArrow(PointD p)
        {
            List<IFigure> figures = new List<IFigure>();
            
            var x = p.X;
            var y = p.Y;
            figures.Add(new SegmentFigure(x, y, x - _arrowSize, y + _arrowSize));
            figures.Add(new SegmentFigure(x, y, x - _arrowSize, y - _arrowSize));
            return figures;
        }

         /// <summary>
         /// Both arms run toward larger X, which leaves the tip as the leftmost point.
         /// </summary>
         public List<IFigure> LeftArrow(PointD p)
        {
            List<IFigure> figures = new List<IFigure>();
            var x = p.X;
            var y = p.Y;
            figures.Add(new SegmentFigure(x, y, x + _arrowSize, y + _arrowSize));
            figures.Add(new SegmentFigure(x, y, x + _arrowSize, y - _arrowSize));
            return figures;
        }

        /// <summary>
        /// Both arms run toward smaller Y, which leaves the tip at the largest Y.
        /// </summary>
        public List<IFigure> TopArrow(PointD p)
        {
            List<IFigure> figures = new List<IFigure>();
            var x = p.X;
            var y = p.Y;
            figures.Add(new SegmentFigure(x, y, x - _arrowSize, y - _arrowSize));
            figures.Add(new SegmentFigure(x, y, x + _arrowSize, y - _arrowSize));
            return figures;
        }

        /// <summary>
        /// Both arms run toward larger Y, which leaves the tip at the smallest Y.
        /// </summary>
        public List<IFigure> BottomArrow(PointD p)
        {
            List<IFigure> figures = new List<IFigure>();
            var x = p.X;
            var y = p.Y;
            figures.Add(new SegmentFigure(x, y, x - _arrowSize, y + _arrowSize));
            figures.Add(new SegmentFigure(x, y, x + _arrowSize, y + _arrowSize));
            return figures;
        }

        #endregion


        /// <summary>
        /// Gives the same one-eighth gap as _arrowDist without an instance; a grid step of 16 gives
        /// 2.
        /// </summary>
        public static double OffpageDistance(ICircuitDesign icd)
        {
            return icd.Sheet.GridStepX * 0.125;
        }
    }
}
