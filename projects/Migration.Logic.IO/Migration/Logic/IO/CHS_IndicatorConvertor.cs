// Written from its caller (CHS_Importer.LoadDiagramGraphics of 019_MigrationLogicIO, which converts every
// schemindicator of a diagram through it and keeps each hookup's line as an LSC_Hook): no file of the tree held it. It
// follows its sibling CHS_SpliceConvertor; the element shape is the one Migration.XMLPackage's schemindicator describes
// and XML_Reading.ArrangeLogicalDesign reads (id, x, y, transform, connref; arc and line children), plus the
// schemhookup children (CHS_SchemNodes.Hookup), each with its id and the line that reaches a shield segment end.
namespace Migration.Logic.IO
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Xml;
    using Lemonade.Mathmatics;
    using Migration.Logic.Container;
    using ZenbeNex;
    using ZenbeNex.Kernel;

    /// <summary>
    /// Converts the indicator of a multicore (twist or shield mark) to a schematic indicator: its
    /// body of arcs and lines and its hookups, placed at the node's location by its transform.
    /// </summary>
    public class CHS_IndicatorConvertor : CHS_BaseConvertor
    {
        private Vector2D m_moveOffset;

        private CHS_Matrix m_matrix;

        private Arc m_arc;

        private LineSegment m_line;

        /// <summary>
        /// constructor for the given project, design, diagram and cad presentor
        /// </summary>
        public CHS_IndicatorConvertor(
            L_Project project,
            L_Design design,
            L_Diagram diagram,
            ICadPresentor cad)
            : base(project, design, diagram, cad)
        {
            m_moveOffset = new Vector2D(0, 0);
            m_matrix = new CHS_Matrix();
            m_arc = new Arc(0, 0, 0, 0, 0);
            m_line = new LineSegment(0, 0, 0, 0);
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public CHS_IndicatorConvertor()
            : this(null, null, null, null)
        { }

        /// <summary>
        /// Convert xml node which is an indicator schematic to CHS_SchemIndicator
        /// </summary>
        public CHS_SchemIndicator ConvertSchem(XmlNode node)
        {
            CHS_SchemIndicator indicator = new CHS_SchemIndicator();
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            indicator.Set(attrs);
            Color color = Color.Cyan;
            Color hookColor = Color.Yellow;
            float hookWidth = 2;
            // Hookups are drawn with the pen of the shield they reach.
            CHS_FigureGetter.GetConductorPenProperty(CHS_ConductorCategory.Shield, ref hookColor, ref hookWidth);

            CHS_Convertor.GetLocation(node, m_diagram, ref m_moveOffset);
            CHS_Convertor.GetTransform(node, m_diagram, ref m_matrix);
            m_matrix.DV.X = m_moveOffset.X;
            m_matrix.DV.Y = m_moveOffset.Y;

            List<IFigure> geomFigures = new List<IFigure>();
            foreach (var subnode in node.ChildNodes)
            {
                XmlNode sub = subnode as XmlNode;
                if (sub == null) continue;

                string name = sub.Name;
                if (name.Equals(CHS_SchemNodes.Hookup))
                {
                    CHS_SchemHookup hook = new CHS_SchemHookup();
                    hook.Set(CHS_Convertor.ToDictionary(sub));

                    // The hookup's line, placed like the body; a hookup without one is left out,
                    // because CHS_Importer reads the line's end points.
                    List<XmlNode> lineNodes = CHS_XmlHelper.GetChildNodes(sub, CHS_GeomNodes.Line);
                    if (lineNodes.Count == 0) continue;

                    // Each hook keeps its own line (the shared buffer would change under it).
                    LineSegment line = new LineSegment(0, 0, 0, 0);
                    CHS_Convertor.GetLineSegment(lineNodes[0], m_diagram, ref line);
                    CHS_Convertor.Transform(ref line, m_matrix);
                    hook.HookLine = line;

                    IFigure fig = CHS_FigureGetter.Segment(line, hookColor, hookWidth);
                    fig.UniqueName = hook.Id;
                    hook.Figures.Add(fig);

                    indicator.SchemHookups.Add(hook);
                    indicator.Figures.AddRange(hook.Figures);
                }
                else if (name.Equals(CHS_GeomNodes.Arc))
                {
                    CHS_Convertor.GetArc(sub, m_diagram, ref m_arc);
                    CHS_Convertor.Transform(ref m_arc, m_matrix);
                    geomFigures.Add(new ArcFigure(m_arc) { StrokeColor = color });
                }
                else if (name.Equals(CHS_GeomNodes.Line))
                {
                    CHS_Convertor.GetLineSegment(sub, m_diagram, ref m_line);
                    CHS_Convertor.Transform(ref m_line, m_matrix);
                    geomFigures.Add(new SegmentFigure(m_line) { StrokeColor = color });
                }
            }

            // The body is one compound figure named by the indicator's schematic id.
            if (geomFigures.Count != 0)
            {
                CompoundFigure fig = new CompoundFigure(geomFigures);
                fig.UniqueName = indicator.Id;
                indicator.Figures.Add(fig);
            }

            return indicator;
        }
    }
}
