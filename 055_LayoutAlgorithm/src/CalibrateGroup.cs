/*
 * Bundles the routes that one calibrator processes together with the grid step used to space them.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Data;

namespace LayoutAlgorithm
{
	class CalibrateGroup
	{
		private List<RouteInfo> _routes;
		private double _grid;

		public CalibrateGroup()
		{
			this.Routes = new List<RouteInfo>();
		}

		public List<RouteInfo> Routes
		{
			get { return _routes; }
			set { _routes= value; }
		}

		public double Grid
		{
			get { return _grid; }
			set { _grid = value; }
		}
	}
}
