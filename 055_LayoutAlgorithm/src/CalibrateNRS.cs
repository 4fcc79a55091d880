/*
 * Sorts a group's routes by source from left to right, then sets result points 1 and 2 to the
 * source y plus (count-i) grid steps. With three routes and grid 10, the offsets are 30, 20 and
 * 10. Each ResultPath needs at least three points.
 */
using System;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Data;

namespace LayoutAlgorithm
{
	/// <summary>
	/// NRS stand for "Near Right Side"
	/// </summary>
	class CalibrateNRS : IRouteCalibrate
	{
		#region IRouteCalibrate Members

		public void Calibrate(CalibrateGroup cg)
		{
			cg.Routes.Sort(RouteCalibrateHelper.CompareLeftToRightSrc);
			int count = cg.Routes.Count;
			double grid = cg.Grid;
			int i = 0;
			int j = count - 1;
			while (j >= 0)
			{
				RouteInfo info = cg.Routes[i];
				double offy = (j + 1) * grid;
				double y = info.Src.Location.Y + offy;
				for (int k = 1; k <= 2; ++k)
				{
					PointD p = info.ResultPath[k];
					double x = p.X;
					info.ResultPath[k] = new PointD(x, y);
				}
				++i;
				--j;
			}

			RouteCalibrateHelper.SetPivotTxtHori4Points(cg);
		}

		#endregion
	}
}
