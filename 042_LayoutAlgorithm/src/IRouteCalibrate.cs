namespace LayoutAlgorithm
{
	internal interface IRouteCalibrate
	{
		void Calibrate(CalibrateGroup cg);
	}

	/// <summary>
	/// Enum names are a compass side plus the direction of the first turn; None marks a port side
	/// that maps to no direction.
	/// </summary>
	internal enum RouteDirection
	{
		EUS = 0, // Left to Right, Up to down Start.
		EDS, // Left to Right, Down to up Start.
		WUS, // Right to Left, Up to down Start.
		WDS, // Right to Left, Down to up Start.
		NLS, // North to South, Left to right Start.
		NRS, // North to South, Right to left Start.
		SLS, // South to North, Left to right Start.
		SRS, // South to North, Right to left Start.
		None, // None Orthogonal
	}
}
