/*
 * Zooms the view to a square around a given point, sized by the larger of the given width and
 * height. The view's surface size serves as the control size.
 */
using System;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Action
{
    public class ZoomAreaAction : BaseZoomAreaAction
    {
        PointD m_centerPoint;
        readonly double m_width;
        readonly double m_height;

        public ZoomAreaAction(IView view, PointD centerPoint, double width, double height) : base(view, view.SurfaceWidth, view.SurfaceHeight)
        {
            m_centerPoint = centerPoint;
            m_width = width;
            m_height = height;
        }

        public override IMinMaxBox GetZoomArea()
        {
            // Width 10 and height 4 give range 5, so each axis spans 10 around the centre.
            double range = System.Math.Max(m_width, m_height) * 0.5f;
            return new MinMaxBox(
                m_centerPoint.X - range, m_centerPoint.X + range,
                m_centerPoint.Y - range, m_centerPoint.Y + range);
        }
    }
}
