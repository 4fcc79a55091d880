/*
 * Sorts a Bezier spline's point indices into two grip lists, built once in the constructor. End
 * points and points the share-point checker reports as through on the left side get square control
 * grips. Other points get round sub-control grips unless they are through on the right side, in
 * which case they get no grip. Each grip keeps its point index, and callers read the lists
 * directly.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;
using System.Drawing;

namespace ZenbeNex.Controller
{
    public class CurveGripCreator : IGripCreator
    {
        private readonly BezierSplineFigure m_spline;
        private readonly CurveSharePointChecker m_sharePointChecker;
        private readonly List<IGripPoint> m_controlGrips;
        private readonly List<IGripPoint> m_subControlGrips;

        private readonly float m_size;
        private readonly Color m_gripFillColor;
        private readonly Color m_gripStrokeColor;

        public CurveGripCreator(BezierSplineFigure spline, CurveSharePointChecker sharePointChecker, float gripSize, Color gripStrokeColor, Color gripFillColor)
        {
            m_spline = spline;
            m_sharePointChecker = sharePointChecker;

            m_controlGrips = new List<IGripPoint>();
            m_subControlGrips = new List<IGripPoint>();

            m_size = gripSize;
            m_gripStrokeColor = gripStrokeColor;
            m_gripFillColor = gripFillColor;

            // The grips are built here, so the lists are filled before any caller can read them.
            Create();
        }

        public List<IGripPoint> ControlGrips
        {
            get { return m_controlGrips; }
        }
        public List<IGripPoint> SubControlGrips
        {
            get { return m_subControlGrips; }
        }

        private void Create()
        {
            int len = m_spline.NumOfPoints;
            for (int i = 0; i < len; i++)
            {
                if (m_sharePointChecker.IsFirstPoint(i) || m_sharePointChecker.IsLastPoint(i))
                {
                    // Both end points always become main control grips, whatever the side checks
                    // would say.
                    m_controlGrips.Add(new RectGripPoint(m_size, i));
                }
                else
                {
                    if (m_sharePointChecker.IsThroughOnLeftSide(i))
                    {
                        m_controlGrips.Add(new RectGripPoint(m_size, i));
                    }
                    else if (!m_sharePointChecker.IsThroughOnRightSide(i))
                    {
                        m_subControlGrips.Add(new CircleGripPoint(m_size, i, m_gripStrokeColor, m_gripFillColor));
                    }
                }
            }
        }

    }
}
