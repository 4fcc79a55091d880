/*
 * Zooms the view onto a square area centred on a chosen point. The base class receives the view's
 * surface width and height, and this class supplies the world box through GetZoomArea.
 */
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Action
{
	/// <summary>
	/// 局部放大缩小的视图动作
	/// </summary>
	public class ZoomAreaAction : BaseZoomAreaAction
	{
		PointD m_centerPoint;
		readonly double m_width;
		readonly double m_height;

		public ZoomAreaAction(IView view, PointD centerPoint, double width, double height)
            : base(view, view.SurfaceWidth, view.SurfaceHeight)
		{
			m_centerPoint = centerPoint;
			m_width = width;
			m_height = height;
		}

        public override IMinMaxBox GetZoomArea()
        {
			// The half side is half of the larger of width and height. For example, width 10 and
			// height 4 give 5, so the box spans ±5 around the centre on both axes.
			var farDis = System.Math.Max(m_width, m_height) * 0.5;
			return new MinMaxBox(m_centerPoint.X - farDis, m_centerPoint.X + farDis,
					m_centerPoint.Y - farDis, m_centerPoint.Y + farDis);
        }
	}
}
