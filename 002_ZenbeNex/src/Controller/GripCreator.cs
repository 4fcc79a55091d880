/*
 * Two grip factories. The rectangle factory gives four grips numbered 1 to 4 and builds a fresh
 * list on each read. The polyline factory gives one grip per point, numbered from 0, building its
 * list once from the point count at construction and returning that same list every time.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;

namespace ZenbeNex.Controller
{
    public class RectGripCreator : IGripCreator
    {
        #region - Constructors -
        public RectGripCreator(float gripSize)
        {
            m_gripSize = gripSize;
        }
        #endregion
        #region - Functions -
        public List<IGripPoint> ControlGrips
        {
            get
            {
                // A new list is made on every read, so callers can change it without affecting
                // later reads.
                var grips = new List<IGripPoint>
                                             {
                                                 new RectGripPoint(m_gripSize, 1),
                                                 new RectGripPoint(m_gripSize, 2),
                                                 new RectGripPoint(m_gripSize, 3),
                                                 new RectGripPoint(m_gripSize, 4)
                                             };
                return grips;
            }
        }
        #endregion

        #region - Members -
        private readonly float m_gripSize;
        #endregion
    }
    public class PolylineGripCreator : IGripCreator
    {
        #region - Constructor -

        public PolylineGripCreator(IPolyPoint poly, float gripSize)
        {
            Create(poly, gripSize);
        }
        #endregion

        #region - Functions -
        public List<IGripPoint> ControlGrips
        {
            get
            {
                return m_controlGrips;
            }
        }

        void Create(IPolyPoint poly, float gripSize)
        {
            int cnt = poly.NumOfPoints;
            for (int i = 0; i < cnt; i++)
            {
                // The grip index matches the point index, so a 3-point polyline gets grips 0, 1
                // and 2. Points added later get no grip.
                m_controlGrips.Add(new RectGripPoint(gripSize, i));
            }
        }

        #endregion
        #region - Members -
        private readonly List<IGripPoint> m_controlGrips = new List<IGripPoint>();
        #endregion
    }
}
