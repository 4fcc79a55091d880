/*
 * Holds the routes calibrated together as one group and the grid step used to space them.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;

namespace LayoutAlgorithm
{
	internal class CalibrateGroup
	{
		public CalibrateGroup()
		{
			Routes = new List<RouteInfo>();
		}

		public List<RouteInfo> Routes
		{
			get;
			set;
		}

		public double Grid
		{
			get;
			set;
		}
	}
}
