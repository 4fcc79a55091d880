/*
 * Converts a propertied-graphics XML subtree into figures. Convert(XmlNode) reads the node's
 * transform into m_parentMat. It then sends each child, by element name, to the registered
 * geometry, text or comment converter, and tags each resulting figure with the child's id.
 * Graphics groups are handled recursively as compound figures. The three-argument Convert is used
 * when this class acts as a child converter: it combines its own transform with the caller's
 * matrix and returns one compound figure. IgnoreText affects only the first path.
 */
using ZenbeNex;
using Migration.Logic.Container;
using System.Collections.Generic;
using System.Xml;

namespace Migration.Logic.IO
{

    public class CHS_PropertiedGraphicConvertor : CHS_BaseConvertor, CHS_GeomConverter
    {
        /// <summary>
        /// Rewritten by each top-level Convert call and passed to every child converter in that
        /// call.
        /// </summary>
        private CHS_Matrix m_parentMat;
        private Dictionary<string, CHS_GeomConverter> m_cvts;

        public CHS_PropertiedGraphicConvertor(L_Project project, L_Design design, L_Diagram diagram, ICadPresentor  cad)
            : base(project, design, diagram, cad)
        {
            m_parentMat = new CHS_Matrix();

            m_cvts = new Dictionary<string, CHS_GeomConverter>();
            m_cvts.Add(CHS_GeomNodes.Line, new CHS_LineSegmentConverter());
            m_cvts.Add(CHS_GeomNodes.Circle, new CHS_CircleConverter());

            m_cvts.Add(CHS_GeomNodes.Arc, new CHS_ArcConverter());
            m_cvts.Add(CHS_GeomNodes.Rectangle, new CHS_RectConverter());
            m_cvts.Add(CHS_GeomNodes.Polyline, new CHS_PolylineConverter());
            m_cvts.Add(CHS_GeomNodes.Polygon, new CHS_PolygonConverter());

            // Without a CAD presenter, the text converter gets a null view handler.
            if (cad != null)
                m_cvts.Add(CHS_TextNodes.Propertied, new CHS_PropertiedTextConverter(cad.View.ViewHandler));
            else
                m_cvts.Add(CHS_TextNodes.Propertied, new CHS_PropertiedTextConverter(null));

            m_cvts.Add(CHS_GeomNodes.Comment, new CHS_CommentSymbolConvertor());

            IgnoreText = false;
        }

        public bool IgnoreText { get; set; }

        public List<IFigure> Convert(XmlNode node)
        {
            List<IFigure> fs = new List<IFigure>();

            CHS_Convertor.GetTransform(node, m_diagram, ref m_parentMat);
            foreach (var n in node.ChildNodes)
            {
                XmlNode child = (n as XmlNode);
                if (child == null) continue;
                
                var atts = CHS_Convertor.ToDictionary(child);
                var elementId = CHS_XmlHelper.GetAttrVal(atts, CHS_SchemAttrs.Id);
                var nodeName = child.Name;
                // Names with no converter are skipped, except graphics groups, which become nested
                // compounds.
                if (!m_cvts.ContainsKey(nodeName))
                {
                    //next level
                    if (nodeName.Equals(CHS_GeomNodes.GraphicsGroup))
                    {
                        var cf = ToCompoundF(child);
                        // The group figure takes the group element's id, read from the same
                        // attribute used for the other children.
                        cf.UniqueName = elementId;
                        fs.Add(cf);
                    }
                    continue;
                }
                // This check runs after the converter lookup, so only registered propertied-text
                // children are dropped.
                if (IgnoreText  && nodeName.Equals(CHS_TextNodes.Propertied))
                { 
                    continue;
                }
                CHS_GeomConverter cvt = m_cvts[nodeName];
                IFigure cf1 = cvt.Convert(child, m_diagram, m_parentMat);
                // The id may be whatever CHS_XmlHelper.GetAttrVal returns when the attribute is
                // missing.
                cf1.UniqueName = elementId;
                fs.Add(cf1);
            }
            return fs;
        }

        private IFigure ToCompoundF(XmlNode node)
        {
            // A fresh converter per group keeps the nested transform out of this one's
            // m_parentMat, and the nested converter takes this one's IgnoreText.
            var cvt = new CHS_PropertiedGraphicConvertor(m_project, m_design, m_diagram, m_cad);
            // A nested group converter reads its own transform from the group node.
            cvt.IgnoreText = IgnoreText;
            var fs = cvt.Convert(node);
            
            CompoundFigure f = new CompoundFigure(fs);
            return f;
        }

        public ZenbeNex.IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            // Unlike m_parentMat, this matrix is local, so repeated calls do not share transform
            // state.
            CHS_Matrix localMat = new CHS_Matrix();
            CHS_Convertor.GetTransform(node, d, ref localMat);
            
            CHS_Convertor.GetMultiply(mat, ref localMat);

            // The caller's translation is added after the multiply, in the same way as the
            // comment-symbol converter.
            localMat.DV.X += mat.DV.X;
            localMat.DV.Y += mat.DV.Y;

            List<IFigure> fs = new List<IFigure>();
            foreach (XmlNode n in node.ChildNodes)
            {
                XmlNode child = (n as XmlNode);
                if (child == null) continue;

                string nodeName = child.Name;
                // Graphics groups are not unfolded here, and IgnoreText is not applied.
                if (!m_cvts.ContainsKey(nodeName)) continue;

                CHS_GeomConverter cvt = m_cvts[nodeName];
                IFigure cf = cvt.Convert(child, d, localMat);
                fs.Add(cf);
            }

            CompoundFigure f = new CompoundFigure(fs);
            return f;
        }
    }
}
