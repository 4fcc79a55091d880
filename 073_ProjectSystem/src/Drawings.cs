/*
 * Drawing primitive kinds, with filled variants of closed shapes and two ways to define an arc.
 */
using System.Drawing;

namespace ProjectSystem
{
	internal enum Drawings
	{
		Line,
		ArcFromCenterRadiusAngle,
		ArcFromStartEndMiddle,
		Polyline,
		FillPolyline,
		Circle,
		FillCircle,
		Ellipse,
		FillEllipse,
		Polygon,
		FillPolygon,
		Curve,
		Text,
		Image,
		Rectangle,
		FillRectangle,
	}
}
