/*
 * Builds dimension figures that show how far a point on a device edge is from the nearest pins on
 * either side of it. Do looks up the schematic of the edge's owner and gets the point's parameter
 * along the edge. It then uses the base class to gather that owner's pins on the edge. It picks
 * the closest pin ahead of the point and the closest one behind it, and turns each pair into
 * arrows, a line and a grid-count label through DistanceArrow.
 */
using Lemonade;
using ZenbeNex;
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create;
using ZenbeNex.Util;
using LocalizationPackage;

namespace CircuitDesignPresentor.Etc
{
    public class PinDistanceFilter : EdgeCollisionChecker
    {
        public PinDistanceFilter(ICircuitDesign design) : base(design, false)
        {
        }

        public CompoundFigure Do(Pair<EdgeInfo, PointD> edgeInfo)  
        {
            if (edgeInfo == null) return null;

            var schConn = FindQueries.Schm(_design, edgeInfo.FirstItem.OwnerFigureId);
            if (schConn == null) return null;

            var edge = edgeInfo.FirstItem.Edge;
            var point = edgeInfo.SecondItem;
            var ex1 = edge.X1;var ey1 = edge.Y1; var ex2 = edge.X2; var ey2 = edge.Y2;
            // Each coordinate pair is put in ascending order, so the parameters grow from the
            // smaller coordinates toward the larger, whatever way the edge was drawn.
            if (ex1 > ex2) GeometryUtil.Swap(ref ex1, ref ex2);
            if (ey1 > ey2) GeometryUtil.Swap(ref ey1, ref ey2);
            var targetParameter = GeometryUtil.LinearParameter(point.X, point.Y, ex1, ey1, ex2, ey2);

            //조건 비교
            //핀한정 - 타원은 불가
            var pins = ChildPins(schConn);
            var allPin = EdgeSidePins(edgeInfo.FirstItem, pins);
            //결선 비교
            ICircle firPin = null; ICircle secPin = null;
            double firDiff = 0; double secDiff = 0;
            foreach (var pin in allPin)
            {
                var circle = pin as ICircle;
                if(circle == null) continue;
                //핀과 좌표 겹치면 생성 불가
                if (GeometryUtil.AreEqual(point, new PointD(circle.CenterX, circle.CenterY) , _minTor)) return null;
                //핀과의 거리 - LinearParameter and Length
                var parameter = GeometryUtil.LinearParameter(circle.CenterX, circle.CenterY, ex1 , ey1, ex2 , ey2);
                var length = Math.Sqrt(Math.Pow(circle.CenterX - point.X, 2) + Math.Pow(circle.CenterY - point.Y, 2));
                // Pins with a parameter between the point's and 1 are candidates ahead of the
                // point; pins between 0 and the point's parameter are candidates behind it. Pins
                // at exactly 0, at 1 or at the target parameter are ignored. For example, with the
                // point at 0.4 and pins at 0.2, 0.7 and 0.9, the pin at 0.7 is the nearest ahead
                // and the pin at 0.2 is the nearest behind.
                if (1 > parameter && parameter > targetParameter)
                {
                    // A distance of 0 marks that no candidate has been found yet. The first
                    // qualifying pin is taken, and later ones replace it only when they are
                    // closer.
                    if (firDiff == 0)
                    {
                        firPin = circle; firDiff = length;
                    }
                    if (length < firDiff)
                    {
                        firPin = circle; firDiff = length;
                    }
                }
                if (0 < parameter && parameter < targetParameter)
                {
                    if (secDiff == 0)
                    {
                        secPin = circle; secDiff = length;
                    }
                    if (length < secDiff)
                    {
                        secPin = circle; secDiff = length;
                    }
                }
            }

            //Create Figures
            var figures = new List<IFigure>();
            var direction = edgeInfo.FirstItem.Dir;
            if (firPin != null)
            {
                var firLoc = new PointD(firPin.CenterX, firPin.CenterY);
                figures.AddRange(DistanceArrow(point, firLoc, firDiff, direction));
            }
            if (secPin != null)
            {
                var secLoc = new PointD(secPin.CenterX, secPin.CenterY);
                // The pin behind is passed first, so both dimensions run in the same direction
                // along the edge: behind pin to point, then point to ahead pin.
                figures.AddRange(DistanceArrow(secLoc, point, secDiff, direction));
            }
            if (figures.Count != 0)
                return new CompoundFigure(figures);
            else
                return null;

        }

        public List<IFigure> DistanceArrow(PointD firPoint, PointD secPoint, double distance, Direction dir , bool tol = true)
        {
            var cds = new List<IFigure>();
            // If either point is empty, an empty list is returned and nothing is drawn.
            if (firPoint.IsEmpty || secPoint.IsEmpty) return cds;
            //for caculate distance
            var osCreator = new OffPageSymbolCreator(_design);
            // _minTor is added before the truncating division, so a distance a hair below a whole
            // number of grid steps still counts that step. With a grid of 10, a distance of 30
            // gives 3 and a distance of 35 also gives 3.
            distance += _minTor;
            var text = (int)(distance / _grid);
            //tolerance
            if (tol)
            {
                switch (dir)
                {
                    case Direction.East: firPoint.X += _grid; secPoint.X += _grid; break;
                    case Direction.West: firPoint.X -= _grid; secPoint.X -= _grid; break;
                    case Direction.South: firPoint.Y += _grid; secPoint.Y += _grid; break;
                    case Direction.North: firPoint.Y -= _grid; secPoint.Y -= _grid; break;
                }
            }
            //show between distance arrow
            switch (dir)
            {
                case Direction.East:
                case Direction.West:
                    cds.AddRange(osCreator.BottomArrow(firPoint));
                    cds.AddRange(osCreator.TopArrow(secPoint)); break;
                case Direction.South:
                case Direction.North:
                    cds.AddRange(osCreator.LeftArrow(firPoint));
                    cds.AddRange(osCreator.RightArrow(secPoint)); break;
            }
            var distanceLine = new SegmentFigure(firPoint, secPoint);
            // The label is the grid-step count as an integer string, attached to the dimension
            // line with the "Name" style.
            var textCreater = new WireTextCreator(_design , null, null , distanceLine);
            var text1 = textCreater.Create(text.ToString(), "Name");
            //result
            cds.Add(distanceLine);
            cds.Add(text1);
            return cds;
        }
    }
}
