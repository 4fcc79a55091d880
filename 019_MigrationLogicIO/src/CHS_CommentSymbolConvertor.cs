/*
 * Turns a comment-symbol XML node into a single compound figure. It reads the node's own
 * transform, multiplies in the caller's matrix and adds the caller's translation. Each child whose
 * element name has a registered converter is then converted with that combined matrix. Children
 * with any other name are skipped. The matrix lives in a field and is passed by ref, so every call
 * writes into the same instance.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Migration.Logic.IO
{
    public class CHS_CommentSymbolConvertor : CHS_GeomConverter
    {
        /// <summary>
        /// Converters keyed by XML element name; a child is converted only when its name is a key
        /// here.
        /// </summary>
        private Dictionary<string, CHS_GeomConverter> m_cvts;
        private CHS_Matrix m_mat;

        public CHS_CommentSymbolConvertor()
        {
            m_mat = new CHS_Matrix();
            m_cvts = new Dictionary<string, CHS_GeomConverter>();
            m_cvts.Add(CHS_GeomNodes.Line, new CHS_LineSegmentConverter());
            m_cvts.Add(CHS_GeomNodes.Circle, new CHS_CircleConverter());
            m_cvts.Add(CHS_GeomNodes.Arc, new CHS_ArcConverter());
            m_cvts.Add(CHS_GeomNodes.Rectangle, new CHS_RectConverter());

            m_cvts.Add(CHS_GeomNodes.Polyline, new CHS_PolylineConverter());
            m_cvts.Add(CHS_GeomNodes.Polygon, new CHS_PolygonConverter());
        }

        public IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            CHS_Convertor.GetTransform(node, d, ref m_mat);
            // The caller's offset is added after the multiply, so both offsets end up in m_mat.DV.
            CHS_Convertor.GetMultiply(mat, ref m_mat);

            m_mat.DV.X += mat.DV.X;
            m_mat.DV.Y += mat.DV.Y;

            List<IFigure> fs = new List<IFigure>();
            foreach (XmlNode n in node.ChildNodes)
            {
                XmlNode child = (n as XmlNode);
                if (child == null) continue;

                string nodeName = child.Name;
                // Unregistered elements, such as text or nested groups, contribute nothing to the
                // compound.
                if (!m_cvts.ContainsKey(nodeName)) continue;

                CHS_GeomConverter cvt = m_cvts[nodeName];
                IFigure cf = cvt.Convert(child, d, m_mat);
                fs.Add(cf);
            }

            CompoundFigure f = new CompoundFigure(fs);
            return f;
        }

    }
}
