/*
 * Supplies the three square grips for the arc controller's rectangle mode, tagged 1, 2 and 3 for
 * the start, radius and end categories that the centre-point strategy handles.
 */
using System.Collections.Generic;

namespace ZenbeNex.Controller
{
    public class ArcRectGripCreator : IGripCreator
    {
        private readonly float m_gripSize;

        public ArcRectGripCreator(float gripSize)
        {
            m_gripSize = gripSize;
        }
              
        public List<IGripPoint> ControlGrips
        {
            get
            {
                // Each read builds a new list of new grips.
                var grips = new List<IGripPoint>()
                {
                    new RectGripPoint(m_gripSize, 1),
                    new RectGripPoint(m_gripSize, 2),
                    new RectGripPoint(m_gripSize, 3)
                };
                return grips;
            }
        }
    }
}
