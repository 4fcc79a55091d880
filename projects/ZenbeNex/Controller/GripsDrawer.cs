// Written from its callers (SplineFigureController, for the spline's sub control grips) because no
// file of the tree held it.
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Draws a list of grips, each with its own shape and colour, through the view's current
    /// handler. Unlike PolylineRectGripsDrawer and SplineRectGripsDrawer it draws no pen of its own.
    /// </summary>
    public class GripsDrawer : IDrawer
    {
        readonly IView m_view;
        readonly IList<IGripPoint> m_grips;

        public GripsDrawer(IView view, IList<IGripPoint> grips)
        {
            m_view = view;
            m_grips = grips;
        }

        public void Draw(Graphics graphics)
        {
            if (m_grips == null) return;
            foreach (IGripPoint grip in m_grips)
            {
                grip.Draw(graphics, m_view.ViewHandler);
            }
        }
    }
}
