/*
 * Computes the offset that moves a shared symbol onto an edge of its owner figure. Do tests the
 * symbol box's top, bottom, left and right edges in that order against the owner box. It keeps the
 * first owner side that any of them meets. Only an owner side of Top or Left yields a move, which
 * centres the symbol on the owner's bottom or right edge; every other case returns a zero vector.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;

// internal class!! don't edit!!
namespace CircuitDesignPresentor.Edit
{
    class SharedSymbolArrangerComponent
    {
        private readonly IFigure _ownerF;
        private readonly IFigure _sharedSymbolF;
        /// <summary>
        /// A scratch segment that is overwritten for each box side tested.
        /// </summary>
        private LineSegment _bls;

        public SharedSymbolArrangerComponent(IFigure ownerF, IFigure sharedSymbolF)
        {
            _ownerF = ownerF;
            _sharedSymbolF = sharedSymbolF;
            _bls = new LineSegment(0, 0, 0, 0);
        }

        public Vector2D Do()
        {
            var otherFit = _ownerF.FitBox;
            var shareFit = _sharedSymbolF.FitBox;

            var lss = new List<ILineSegment>();
            lss.Add(new LineSegment(shareFit.Left, shareFit.Top, shareFit.Right, shareFit.Top));
            lss.Add(new LineSegment(shareFit.Left, shareFit.Bottom, shareFit.Right, shareFit.Bottom));
            lss.Add(new LineSegment(shareFit.Left, shareFit.Bottom, shareFit.Left, shareFit.Top));
            lss.Add(new LineSegment(shareFit.Right, shareFit.Bottom, shareFit.Right, shareFit.Top));

            var dir = Direction.Unknown;
            foreach (var ls in lss)
            {
                dir = IntersectBoxWithLineSegment(otherFit, ls);
                if (dir != Direction.Unknown)
                    break;
            }

            var x = 0.0;
            var y = 0.0;

            if (dir != Direction.Unknown)
            {
                if (dir == Direction.Top)
                {
                    var commonLine = new LineSegment(otherFit.Left, otherFit.Bottom, otherFit.Right, otherFit.Bottom);
                    // Example: for an owner box spanning 0 to 10 in X with its bottom at 0, and a
                    // symbol centred at (2,3), the offset is (5-2, 0-3) = (3,-3).
                    x = commonLine.CenterX - shareFit.CenterX;
                    y = commonLine.CenterY - shareFit.CenterY;
                }
                if (dir == Direction.Left)
                {
                    var commonLine = new LineSegment(otherFit.Right, otherFit.Bottom, otherFit.Right, otherFit.Top);
                    x = commonLine.CenterX - shareFit.CenterX;
                    y = commonLine.CenterY - shareFit.CenterY;
                }
            }
            return new Vector2D(x, y);
        }

        /// <summary>
        /// Tests the box's top, bottom, left and right sides in that order and returns the first
        /// that meets ls, or Unknown. The right test reuses the Y values set for the left side.
        /// </summary>
        private Direction IntersectBoxWithLineSegment(IRectangle2D box, ILineSegment ls)
        {
            _bls.X1 = box.Left;
            _bls.X2 = box.Right;
            _bls.Y1 = box.Top;
            _bls.Y2 = box.Top;
            if (IntersectLsLs(_bls, ls))
                return Direction.Top;

            _bls.Y1 = box.Bottom;
            _bls.Y2 = box.Bottom;
            if (IntersectLsLs(_bls, ls))
                return Direction.Bottom;

            _bls.X1 = box.Left;
            _bls.X2 = box.Left;
            _bls.Y1 = box.Bottom;
            _bls.Y2 = box.Top;
            if (IntersectLsLs(_bls, ls))
                return Direction.Left;

            _bls.X1 = box.Right;
            _bls.X2 = box.Right;
            if (IntersectLsLs(_bls, ls))
                return Direction.Right;

            return Direction.Unknown;
        }

        private bool IntersectLsLs(ILineSegment ls1, ILineSegment ls2)
        {
            // Two segments count as meeting whenever the intersection result is not empty.
            return !ZenbeNex.Kernel.IntersectionAlgorithm.SegmentSegment(ls1.X1, ls1.Y1, ls1.X2, ls1.Y2,
                ls2.X1, ls2.Y1, ls2.X2, ls2.Y2).IsEmpty;
        }
    }
}
