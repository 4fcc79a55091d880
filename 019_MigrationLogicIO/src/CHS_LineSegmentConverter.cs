/*
 * Reads a line segment from an XML node into a LineSegment that is reused across calls, applies
 * the given matrix when there is one, and wraps the segment in a SegmentFigure.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Xml;

namespace Migration.Logic.IO
{
    public class CHS_LineSegmentConverter : CHS_GeomConverter
    {
        private LineSegment m_line;

        public CHS_LineSegmentConverter()
        {
            m_line = new LineSegment(0, 0, 0, 0);
        }

        public IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            CHS_Convertor.GetLineSegment(node, d, ref m_line);
            // With a null matrix the segment keeps its coordinates exactly as read.
            if (mat != null) CHS_Convertor.Transform(ref m_line, mat);

            SegmentFigure f = new SegmentFigure(m_line);
            return f;
        }

    }
}
