/*
 * Builds parallel hatch segments over a polygon. Figures returns an empty list for a boundary of
 * fewer than five points; otherwise AddSlashElements steps across the boundary by the slope
 * vector. Each step clips a longer diagonal segment against the polygon and hands the result to
 * the base class's AddSlashFigure.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)

namespace ZenbeNex.Kernel
{
	public class ReverseSlashHatch : BaseSlashHatch, IHatchInstance
	{
		public ReverseSlashHatch(Vector2D slope, PointD[] polyPoints)
			: base(slope, polyPoints)
		{
		}

		#region IHatchInstance

		public List<IFigure> Figures
		{
			get
			{
				var figures = new List<IFigure>();

				if (m_polyPoints == null || m_polyPoints.Length < 5) 
					return figures;


				AddSlashElements(figures);

				return figures;
			}
		}

		protected override void AddSlashElements(IList<IFigure> figures)
		{
			// The start point is the boundary corner moved back by one slope vector.
			PointD p = new PointD(m_polyBoundary.X - m_slope.X, m_polyBoundary.Y - m_slope.Y);

			double limitRightPos = LimitRightPosition(m_polyBoundary, m_slope);

			double dx = 0.0, dy = 0.0;

			double polyRight = (m_polyBoundary.X + m_polyBoundary.Width);
			double startX = (p.X);
			for (double x = startX; x < limitRightPos; x += m_slope.X)
			{
				dx += m_slope.X;
				dy += m_slope.Y;

				// Each segment runs from (p.X+dx, p.Y) to (p.X, p.Y+dy) and grows by one slope
				// step per pass. With slope (2,3) the first runs (p.X+2, p.Y) to (p.X, p.Y+3), the
				// next (p.X+4, p.Y) to (p.X, p.Y+6).
				var pts = Lemonade.Mathmatics.Geometry.IntersectionAlgorithm.SegmentPolylineIntersection(
					p.X + dx,p.Y,p.X,p.Y + dy,m_polyPoints);

				if (!AddSlashFigure(figures, pts))
				{
					// When AddSlashFigure returns false, the loop stops only once x is past the
					// boundary's right edge; earlier misses are skipped.
					if (x > polyRight)	return;
				}
			}
		}


		/// <summary>
		/// Sets the loop's X limit from a ray along the boundary edge at Y and a slope-direction
		/// ray from the right edge. It returns their intersection's X, or Right + Width + slope.X
		/// when they do not meet.
		/// </summary>
		protected double LimitRightPosition(IRectangle2D r, Vector2D slope)
		{
			Ray2D t = new Ray2D(new PointD(r.X, r.Y), new PointD(r.X + r.Width, r.Y));
			Ray2D s = new Ray2D(new PointD(r.Right, r.Top + slope.Y), new PointD(r.Right + slope.X, r.Top));
			var pInt = IntersectionAlgorithm.RayRayIntersection(t, s);
			if (!pInt.IsEmpty)
			{
				return pInt.X;
			}
			else
			{
				return r.Right + r.Width + slope.X;
			}
		}

		#endregion IHatchInstance
	}
}
