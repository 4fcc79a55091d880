/*
 * Builds grip points for an ellipse. ControlGrips returns four rectangle grips, each sized by the
 * constructor's grip size and numbered 2, 3, 1, 4 in that order. GetCircleGripPoints builds circle
 * grips with the same sizes and order.
 */
using System.Collections.Generic;

namespace ZenbeNex.Controller
{
	public class EllipseGripCreator : IGripCreator
	{
		public EllipseGripCreator(float gripSize)
		{
			m_gripSize = gripSize;

		}
		readonly private float m_gripSize;
		/// <summary>
		/// Each read builds a new list and new grip objects, so changes a caller makes to one
		/// result do not affect later reads.
		/// </summary>
		public List<IGripPoint> ControlGrips
		{
			get
			{
				return this.GetRectGripPoints();
			}
		}


		List<IGripPoint> GetCircleGripPoints()
		{
			List<IGripPoint> grp = new List<IGripPoint>()
				                       {
					                       new CircleGripPoint(m_gripSize, 2),
					                       new CircleGripPoint(m_gripSize, 3),
					                       new CircleGripPoint(m_gripSize, 1),
					                       new CircleGripPoint(m_gripSize, 4),
				                       };
			return grp;
		}
		List<IGripPoint> GetRectGripPoints()
		{
			List<IGripPoint> grp = new List<IGripPoint>()
				                       {
					                       new RectGripPoint(m_gripSize, 2),
					                       new RectGripPoint(m_gripSize, 3),
					                       new RectGripPoint(m_gripSize, 1),
					                       new RectGripPoint(m_gripSize, 4),
				                       };
			return grp;
		}

	}

}
