/*
 * Holds a four-cornered polygon, built either from a box given by two corners and rotated about
 * the first corner, or from points supplied by the caller, and tests it for crossing edges against
 * another four-point outline. The corner array is shared state: Points hands it out as is and Move
 * shifts it in place, while RotatePoints and Copy return new arrays without touching it. ClipTest
 * walks the other outline's edges, and for each edge IntersectionWithHitTestPolygon checks it
 * against this polygon's four edges by segment intersection. Two outlines where one lies wholly
 * inside the other, with no edges crossing, therefore give false.
 */
using System;
using Lemonade.Mathmatics;
using ZenbeNex.Util;

namespace ZenbeNex.Kernel
{
	#region BoxPolygon Class
	public class BoxPolygon
	{
		private PointD[] m_points;
		private Rectangle2D m_rect;		// 테두리 사각형

		#region Constructor
		/// <summary>
		/// Width and height come from x2 - x1 and y2 - y1, so x1,y1 is the corner every point turns
		/// about, and rotAngle is taken in degrees.
		/// </summary>
		public BoxPolygon(double x1, double y1, double x2, double y2, double rotAngle)
		{
			m_rect = new Rectangle2D(x1, y1, x2 - x1, y2 - y1);

			PointD[] pointsTmp = GeometryUtil.GetImgHitTestRect4Points(m_rect);
			PointD rotAt = new PointD(x1, y1);

			int pLen = pointsTmp.Length;

			double radian = MathUtil.DegreeToRadian(rotAngle);

			for (int i = 0; i < pLen; i++)
			{
				pointsTmp[i] = GeometryUtil.GetRotatePointByRadian(rotAt, pointsTmp[i], radian);
			}
			m_points = pointsTmp;
		}

		/// <summary>
		/// Keeps the caller's array itself rather than a copy, so later Move calls change that
		/// array too; the rectangle is stored but is not checked against the points.
		/// </summary>
		public BoxPolygon(double x1, double y1, double x2, double y2, PointD[] points)
		{
			m_rect = new Rectangle2D(x1, y1, x2 - x1, y2 - y1);
			m_points = points;
		}
		#endregion // Constructor

		public PointD[] Points { get { return m_points; } }

		/// <summary>
		/// Points returns the live array; this returns a new array of equal length holding the same
		/// elements, so replacing entries in it leaves m_points untouched.
		/// </summary>
		public PointD[] Copy()
		{
			PointD[] points = Points;

			int pLen = points.Length;
			PointD[] points2 = new PointD[pLen];

			points.CopyTo(points2, 0);

			return points2;
		}

		public void Move(Vector2D delta)
		{
			int pLen = m_points.Length;

			for (int i = 0; i < pLen; i++)
			{
				m_points[i].X += delta.X;
				m_points[i].Y += delta.Y;
			}
		}

		/// <summary>
		/// Needs at least four points. When oldAngle is nonzero, the corners are first turned back
		/// by it about rotAt, then all four are turned by newAngle; for example, old 30 and new 45
		/// amount to a net turn of 15 degrees about rotAt. The result is a new array and m_points
		/// is not changed.
		/// </summary>
		public PointD[] RotatePoints(PointD rotAt, double oldAngle, double newAngle)
		{
			double oldRadian = MathUtil.DegreeToRadian(oldAngle);
			PointD[] tempPoints = new PointD[4];
			double newRadian = MathUtil.DegreeToRadian(newAngle);

			// Any angle other than exactly zero takes the undo path; zero copies the corners as
			// they are.
			if (Math.Abs(oldAngle) > 0.0000)
			{
				tempPoints[0] = GeometryUtil.GetRotatePointByRadian(rotAt, m_points[0], -oldRadian);
				tempPoints[1] = GeometryUtil.GetRotatePointByRadian(rotAt, m_points[1], -oldRadian);
				tempPoints[2] = GeometryUtil.GetRotatePointByRadian(rotAt, m_points[2], -oldRadian);
				tempPoints[3] = GeometryUtil.GetRotatePointByRadian(rotAt, m_points[3], -oldRadian);
			}
			else
			{
				for (int i = 0; i < 4; i++)
				{
					tempPoints[i] = m_points[i];
				}
			}
			PointD[] rotPoints = new PointD[4];
			int pLen = tempPoints.Length;

			for (int i = 0; i < pLen; i++)
			{
				PointD rotPoint = GeometryUtil.GetRotatePointByRadian(rotAt, tempPoints[i], newRadian);
				rotPoints[i].X = rotPoint.X;
				rotPoints[i].Y = rotPoint.Y;

			}
			return rotPoints;
		}

		/// <summary>
		/// Returns true at the first edge of clipRectPoints that crosses this polygon. With four
		/// points of its own, the loop checks edges 0-1, 1-2 and 2-3, and the closing edge 3-0
		/// follows; clipRectPoints needs at least four entries.
		/// </summary>
		public bool ClipTest(ref PointD[] clipRectPoints)
		{
			double x0, y0;
			double x1, y1;

			int length = this.m_points.Length - 1;

			for (int i = 0; i < length; i++)
			{
				x0 = clipRectPoints[i].X;
				y0 = clipRectPoints[i].Y;
				x1 = clipRectPoints[i + 1].X;
				y1 = clipRectPoints[i + 1].Y;

				if (IntersectionWithHitTestPolygon(x0, y0, x1, y1) == true)
				{
					return true;
				}
			}

			x0 = clipRectPoints[3].X;
			y0 = clipRectPoints[3].Y;
			x1 = clipRectPoints[0].X;
			y1 = clipRectPoints[0].Y;

			if (IntersectionWithHitTestPolygon(x0, y0, x1, y1) == true)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks one segment against this polygon's edges 0-1, 1-2, 2-3 and 3-0 in turn, stopping
		/// at the first IsExist result from SegmentSegment; only the first four points are read.
		/// </summary>
		private bool IntersectionWithHitTestPolygon(double x0, double y0, double x1, double y1)
		{
			double xx0, yy0;
			double xx1, yy1;

			#region polygon1
			xx0 = 0.0000;
			yy0 = 0.0000;
			xx1 = 0.0000;
			yy1 = 0.0000;

			for (int i = 0; i < 3; i++)
			{
				xx0 = this.m_points[i].X;
				yy0 = this.m_points[i].Y;
				xx1 = this.m_points[i + 1].X;
				yy1 = this.m_points[i + 1].Y;

				PointD ret = IntersectionAlgorithm.SegmentSegment(x0, y0, x1, y1, xx0, yy0, xx1, yy1);
				if (ret.IsExist == true)
				{
					return true;
				}
			}
			#endregion

			#region polygon2
			xx0 = this.m_points[3].X;
			yy0 = this.m_points[3].Y;
			xx1 = this.m_points[0].X;
			yy1 = this.m_points[0].Y;
			PointD ret2 = IntersectionAlgorithm.SegmentSegment(x0, y0, x1, y1, xx0, yy0, xx1, yy1);
			if (ret2.IsExist == true)
			{
				return true;
			}
			#endregion

			return false;
		}

	}
	#endregion // BoxPolygon Class
}
