/*
 * Supplies three circular control grips that share one diameter and one pair of stroke and fill
 * colors. They differ only in their ids, 1, 2 and 3.
 */
namespace ZenbeNex.Controller
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// 원 형태의 컨트롤 그립 3개를 생성
    /// </summary>
    public class ArcCircleGripCreator : IGripCreator
    {
        readonly float m_diameter;
        readonly Color m_circleGripFillColor;
        readonly Color m_circleGripStrokeColor;

        /// <summary>
        /// Stroke color comes before fill color in this signature. The same stroke-then-fill order
        /// is passed to each CircleGripPoint.
        /// </summary>
        public ArcCircleGripCreator(float gripDiameter, Color circleGripStrokeColor, Color circleGripFillColor)
        {
            m_diameter = gripDiameter;
            m_circleGripStrokeColor = circleGripStrokeColor;
            m_circleGripFillColor = circleGripFillColor;
        }

        /// <summary>
        /// A fresh list with new grip objects is built on each read. A caller that changes the list
        /// it got does not affect later reads.
        /// </summary>
        public List<IGripPoint> ControlGrips
        {
            get
            {
                int firstGripId = 1;
                int secondGripId = 2;
                int thirdGripId = 3;

                List<IGripPoint> grips = new List<IGripPoint>()
                {
                    new CircleGripPoint(m_diameter, firstGripId, m_circleGripStrokeColor, m_circleGripFillColor),
                    new CircleGripPoint(m_diameter, secondGripId, m_circleGripStrokeColor, m_circleGripFillColor),
                    new CircleGripPoint(m_diameter, thirdGripId, m_circleGripStrokeColor, m_circleGripFillColor)
                };

                return grips;
            }
        }
    }
}
