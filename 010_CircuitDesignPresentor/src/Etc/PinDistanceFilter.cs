/*
 * Builds dimension annotations for a target point on a schematic edge. Do finds the owning
 * schematic, takes the pins that EdgeSidePins keeps, and picks the nearest pin on each side of the
 * target along the edge. It passes each pin and target pair to DistanceArrow, which returns
 * arrowheads, a connecting segment and a label giving the distance in grid steps. Do returns null
 * when there is no input, no schematic, a pin on the target, or no pin on either side.
 */
using System;
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;
using ZenbeNex.Finish;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create;
using ZenbeNex.Util.PathFinder;

namespace CircuitDesignPresentor.Etc
{
	public class PinDistanceFilter : EdgeCollisionChecker
	{

		public PinDistanceFilter(ICircuitDesign design) : base(design, false) { }

		public CompoundFigure Do(Pair<EdgeInfo, PointD> edgeInfo)
		{
			if (edgeInfo == null)
				return null;

			SchmConn schm = FindQueries.Schm(_design, edgeInfo.FirstItem.OwnerFigureId);
			if (schm == null)
				return null;

			ILineSegment edge = edgeInfo.FirstItem.Edge;
			PointD target = edgeInfo.SecondItem;
			double x1 = edge.X1;
			double y1 = edge.Y1;
			double x2 = edge.X2;
			double y2 = edge.Y2;
			// Sorting each coordinate pair lets the parameters below be measured from the low end,
			// whichever way the edge was drawn.
			if (x1 > x2) GeometryUtil.Swap(ref x1, ref x2);
			if (y1 > y2) GeometryUtil.Swap(ref y1, ref y2);
			// target : target의 시작점에서 Edge 시작점과 끝점을 1.0 비율 놓았을 때의 target의 위치
			// ex) Edge에서 target의 비율이 가장 가까운 Pin greater, Edge : |-------target|--------|
			// ex) Edge에서 target의 비율이 가장 먼 Pin smaller,   Edge : |--------|target------| 
			double target_P = GeometryUtil.LinearParameter(target.X, target.Y, x1, y1, x2, y2);

			List<IFigure> childPins = ChildPins(schm);
			List<IFigure> filtedPin = EdgeSidePins(edgeInfo.FirstItem, childPins);
			ICircle smaller = null, greater = null;
			double d_smaller = 0, d_greater = 0;
			foreach (IFigure fig in filtedPin)
			{
				ICircle Pin = fig as ICircle;
				if (Pin == null)
					continue;

				// A target sitting on a pin within _minTor cancels the whole annotation, not just
				// that side.
				if (GeometryUtil.AreEqual(target, new PointD(Pin.CenterX, Pin.CenterY), _minTor))
					return null;

				double pin_P = GeometryUtil.LinearParameter(Pin.CenterX, Pin.CenterY, x1, y1, x2, y2);
				double d = Math.Sqrt(Math.Pow(Pin.CenterX - target.X, 2) + Math.Pow(Pin.CenterY - target.Y, 2));

				// The strict bounds drop pins exactly at an endpoint or at the target's own
				// parameter. For example, with edge x 0..10 and target x 4 (0.4), a pin at x 7
				// (0.7) is a greater candidate and a pin at x 2 (0.2) is a smaller one. A distance
				// of 0 marks "none yet"; a zero distance cannot reach here because the check above
				// returns first.
				if (1 > pin_P && pin_P > target_P)
				{
					if (d_greater == 0)
					{
						greater = Pin;
						d_greater = d;
					}
					if (d < d_greater)
					{
						greater = Pin;
						d_greater = d;
					}
				}
				if (0 < pin_P && pin_P < target_P)
				{
					if (d_smaller == 0)
					{
						smaller = Pin;
						d_smaller = d;
					}
					if (d < d_smaller)
					{
						smaller = Pin;
						d_smaller = d;
					}
				}
			}

			List<IFigure> figures = new List<IFigure>();
			Direction direction = edgeInfo.FirstItem.Dir;
			if (greater != null)
			{
				PointD AA = new PointD(greater.CenterX, greater.CenterY);
				figures.AddRange(DistanceArrow(target, AA, d_greater, direction));
			}

			if (smaller != null)
			{
				PointD AA = new PointD(smaller.CenterX, smaller.CenterY);
				// The smaller pin is passed first, so both arrows run from the lower to the higher
				// parameter.
				figures.AddRange(DistanceArrow(AA, target, d_smaller, direction));
			}


			if (figures.Count != 0)
				return new CompoundFigure(figures);
			return null;
		}

		public List<IFigure> DistanceArrow(PointD firPoint, PointD secPoint, double distance, Direction dir, bool tol = true)
		{
			List<IFigure> figures = new List<IFigure>();
			if (firPoint.IsEmpty || secPoint.IsEmpty)
				return figures;

			OffPageSymbolCreator creator = new OffPageSymbolCreator(_design);
			// Adding _minTor before truncating keeps a distance of about 19.9999 on a 10 grid from
			// giving 1 instead of 2.
			distance += _minTor;
			int d = (int)(distance / _grid);
			// Shifts both ends one grid step across the edge, so the dimension line sits beside
			// the edge rather than on it.
			if(tol)
			{
				switch (dir)
				{
					case Direction.North:
						firPoint.X += _grid;
						secPoint.X += _grid;
						break;
					case Direction.South:
						firPoint.X -= _grid;
						secPoint.X -= _grid;
						break;
					case Direction.East:
						firPoint.Y += _grid;
						secPoint.Y += _grid;
						break;
					case Direction.West:
						firPoint.Y -= _grid;
						secPoint.Y -= _grid;
						break;
				}
			}
			// A direction outside these four gets no arrowheads but still gets the segment and
			// label.
			switch (dir)
			{
				case Direction.North:
				case Direction.South:
					figures.AddRange(creator.BottomArrow(firPoint));
					figures.AddRange(creator.TopArrow(secPoint));
					break;
				case Direction.East:
				case Direction.West:
					figures.AddRange(creator.LeftArrow(firPoint));
					figures.AddRange(creator.RightArrow(secPoint));
					break;
			}
			SegmentFigure aa = new SegmentFigure(firPoint, secPoint);
			IFigure text = new Create.Text.WireTextCreator(_design, null, null, aa).Create(d.ToString(), "Name", null);
			figures.Add(aa);
			figures.Add(text);

			return figures;
		}
	}
}
