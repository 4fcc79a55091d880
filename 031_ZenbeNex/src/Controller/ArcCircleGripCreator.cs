/*
 * Builds the circular grips that serve as control points, one for each of the indices 1, 2 and 3
 * (named start, mid and end). All of them share the diameter and the stroke and fill colors given
 * to the constructor.
 */
using System.Collections.Generic;
using ZenbeNex;

namespace ZenbeNex.Controller
{
    public class ArcCircleGripCreator : IGripCreator
    {
        private readonly float m_diameter;
        private readonly System.Drawing.Color m_circleGripFillColor;
        private readonly System.Drawing.Color m_circleGripStrokeColor;

        public ArcCircleGripCreator(float gripDiameter, System.Drawing.Color circleGripStrokeColor, System.Drawing.Color circleGripFillColor)
        {
            m_diameter = gripDiameter;
            m_circleGripStrokeColor = circleGripStrokeColor;
            m_circleGripFillColor = circleGripFillColor;
        }

        /// <summary>
        /// Each read builds a new list of new grip objects, so a caller can change the returned
        /// list without affecting later reads. The list order follows the indices 1, 2, 3.
        /// </summary>
        public List<IGripPoint> ControlGrips
        {
            get
            {
                int startPtIndex = 1;
                int midPtIndex = 2;
                int endPtIndex = 3;

                var ctrlGrips = new List<IGripPoint>()
                {
                     new CircleGripPoint(m_diameter, startPtIndex, m_circleGripStrokeColor, m_circleGripFillColor)
                     ,new CircleGripPoint(m_diameter, midPtIndex, m_circleGripStrokeColor, m_circleGripFillColor)
                     ,new CircleGripPoint(m_diameter, endPtIndex, m_circleGripStrokeColor, m_circleGripFillColor)
                };

                return ctrlGrips;
            }
        } 
    }
}
