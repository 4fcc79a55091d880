// Written from its callers (019 CHS_SpliceConvertor.cs) because no file of the tree held it. It does
// for the pin child of an owner what CHS_SpliceConvertor does for the splice itself: the pin's
// geometry and propertied texts are placed by the owner's matrix (the owner's location already sits
// in its translation), and the figures are kept on the CHS_SchemPin.
namespace Migration.Logic.IO
{
    using Migration.Logic.Container;
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using System.Drawing;
    using System.Collections.Generic;

    /// <summary>
    /// Converts a schempin node of a pin owner (splice, connector, device) to a CHS_SchemPin.
    /// </summary>
    public class CHS_PinConvertor : CHS_BaseConvertor
    {
        private Circle m_circle;

        private Rectangle2D m_rectangle;

        private Arc m_arc;

        private LineSegment m_line;

        private CHS_PropertiedText m_propertiedTxt;

        /// <summary>
        /// constructor for the given project, design, diagram and cad presentor
        /// </summary>
        public CHS_PinConvertor(
            L_Project project,
            L_Design design,
            L_Diagram diagram,
            ZenbeNex.ICadPresentor cad)
            : base(project, design, diagram, cad)
        {
            // Geometry buffers are refilled for every child, as in CHS_SpliceConvertor.
            m_rectangle = new Rectangle2D(0, 0, 0, 0);
            m_circle = new Circle(0, 0, 0);
            m_line = new LineSegment(0, 0, 0, 0);
            m_arc = new Arc(0, 0, 0, 0, 0);
            m_propertiedTxt = new CHS_PropertiedText();
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public CHS_PinConvertor()
            : this(null, null, null, null)
        { }

        /// <summary>
        /// Convert xml node which is a pin schematic to CHS_SchemPin, placing its figures with the
        /// owner's matrix.
        /// </summary>
        public CHS_SchemPin ConvertSchem(System.Xml.XmlNode node, CHS_Matrix ownerMatrix)
        {
            CHS_SchemPin chsSchemPin = new CHS_SchemPin();
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            chsSchemPin.Set(attrs);
            Color color = Color.Cyan;
            ZenbeNex.View.IViewHandler vh = this.m_cad == null ? null : this.m_cad.View.ViewHandler;
            CHS_Direction dir = CHS_AttrTextConvertor.GetDirection(ownerMatrix);
            List<ZenbeNex.IFigure> geomFigures = new List<ZenbeNex.IFigure>();

            foreach (var subnode in node.ChildNodes)
            {
                System.Xml.XmlNode sub = subnode as System.Xml.XmlNode;
                if (null == sub)
                {
                    continue;
                }

                if (sub.Name.Equals(CHS_GeomNodes.Circle))
                {
                    CHS_Convertor.GetCircle(sub, m_diagram, ref m_circle);
                    CHS_Convertor.Transform(ref m_circle, ownerMatrix);
                    geomFigures.Add(new ZenbeNex.CircleFigure(m_circle) { StrokeColor = color });
                }
                else if (sub.Name.Equals(CHS_GeomNodes.Rectangle))
                {
                    CHS_Convertor.GetRectangle(sub, m_diagram, ref m_rectangle);
                    CHS_Convertor.Transform(ref m_rectangle, ownerMatrix);
                    geomFigures.Add(new ZenbeNex.RectangleFigure(m_rectangle) { StrokeColor = color });
                }
                else if (sub.Name.Equals(CHS_GeomNodes.Arc))
                {
                    CHS_Convertor.GetArc(sub, m_diagram, ref m_arc);
                    CHS_Convertor.Transform(ref m_arc, ownerMatrix);
                    geomFigures.Add(new ZenbeNex.ArcFigure(m_arc) { StrokeColor = color });
                }
                else if (sub.Name.Equals(CHS_GeomNodes.Polyline))
                {
                    PointD[] pts = CHS_Convertor.GetPolylinePoints(sub, m_diagram);
                    CHS_Convertor.Transform(ref pts, ownerMatrix);
                    geomFigures.Add(new ZenbeNex.PolylineFigure(pts) { StrokeColor = color });
                }
                else if (sub.Name.Equals(CHS_GeomNodes.Line))
                {
                    CHS_Convertor.GetLineSegment(sub, m_diagram, ref m_line);
                    CHS_Convertor.Transform(ref m_line, ownerMatrix);
                    geomFigures.Add(new ZenbeNex.SegmentFigure(m_line) { StrokeColor = color });
                }
                else if (sub.Name.Equals(CHS_TextNodes.Propertied))
                {
                    // The text buffer is shared across children, so matrix and direction are set
                    // again each time.
                    CHS_Convertor.GetPropertiedTextInfo(sub, m_diagram, ref m_propertiedTxt);
                    m_propertiedTxt.AppliedMatrix = ownerMatrix;
                    m_propertiedTxt.OwnerDirection = dir;

                    ZenbeNex.IFigure fig = CHS_AttrTextConvertor.ToPropertiedText(m_propertiedTxt, vh, chsSchemPin.Figures);
                    fig.Tag = chsSchemPin.Id;
                    chsSchemPin.Figures.Add(fig);
                }
            }

            // The pin's plain geometry is grouped into one compound figure named by the pin id.
            if (geomFigures.Count != 0)
            {
                ZenbeNex.CompoundFigure fig = new ZenbeNex.CompoundFigure(geomFigures);
                fig.UniqueName = chsSchemPin.Id;
                chsSchemPin.Figures.Add(fig);
            }

            return chsSchemPin;
        }
    }
}
