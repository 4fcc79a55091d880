/*
 * Supplies the four corner grips for a rectangle controller: square grips of one pixel size,
 * tagged 1 to 4 in list order.
 */
using System.Collections.Generic;


namespace ZenbeNex.Controller
{
    public class RectGripCreator : IGripCreator
    {
        private readonly float m_gripSize;

        public RectGripCreator(float gripSize)
        {
            m_gripSize = gripSize;
        }
        
        #region IGripCreator Members

        /// <summary>
        /// Each read builds a new list of new grips, so two reads give separate grip objects.
        /// </summary>
        public List<IGripPoint> ControlGrips
        {
            get
            {
                List<IGripPoint> l = new List<IGripPoint>
                {
                    new RectGripPoint(m_gripSize, 1),
                    new RectGripPoint(m_gripSize, 2),
                    new RectGripPoint(m_gripSize, 3),
                    new RectGripPoint(m_gripSize, 4)
                };
                return l;                
            }
        }
        #endregion
    }
}
