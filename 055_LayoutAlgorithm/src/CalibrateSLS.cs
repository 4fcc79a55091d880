/*
 * Sorts a group's routes by source from left to right, then sets result points 1 and 2 to the
 * source y minus (i+1) grid steps. With grid 10, the offsets are 10, 20 and 30. Each ResultPath
 * needs at least three points.
 */
using System;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Data;

namespace LayoutAlgorithm
{
	/// <summary>
	/// SLS stand for "Source Left Side"
	/// </summary>
	class CalibrateSLS : IRouteCalibrate
	{
		#region IRouteCalibrate Members

		public void Calibrate(CalibrateGroup cg)
		{
			cg.Routes.Sort(RouteCalibrateHelper.CompareLeftToRightSrc);
			int count = cg.Routes.Count;
			double grid = cg.Grid;
			for (int i = 0; i < count; ++i)
			{
				RouteInfo info = cg.Routes[i];
				double offy = (i + 1) * grid;
				double y = info.Src.Location.Y - offy;
				for (int j = 1; j <= 2; ++j)
				{
					PointD p = info.ResultPath[j];
					double x = p.X;
					info.ResultPath[j] = new PointD(x, y);
				}
			}
			RouteCalibrateHelper.SetPivotTxtHori4Points(cg);
		}
		#endregion
	}
}
