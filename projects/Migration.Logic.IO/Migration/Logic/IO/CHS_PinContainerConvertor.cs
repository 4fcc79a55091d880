// Written from its caller (CHS_Importer.LoadDiagramGraphics of 019_MigrationLogicIO, which converts every
// schemconnector, schemdevice and schemgrounddevice of a diagram through it): no file of the tree held it. It follows
// its sibling CHS_SpliceConvertor; the element shape is the one Migration.XMLPackage's schemconnector / schemdevice
// describe and XML_Reading.ArrangeLogicalDesign reads (id, x, y, transform, connref; schempin, attributetext, arc,
// line, polyline children), plus the refattachschem child (CHS_SchemNodes.Attachment) naming the schematic part the
// connector is drawn on.
namespace Migration.Logic.IO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Xml;
    using Lemonade;
    using Lemonade.Mathmatics;
    using Migration.Logic.Connectivity;
    using Migration.Logic.Container;
    using Migration.Logic.Model;
    using ZenbeNex;
    using ZenbeNex.Kernel;

    /// <summary>
    /// Converts connector and device nodes of a diagram to schematic pin containers: their pins,
    /// their outline and their texts, placed at the node's location by its transform.
    /// </summary>
    public class CHS_PinContainerConvertor : CHS_BaseConvertor
    {
        private Vector2D m_moveOffset;

        private CHS_Matrix m_matrix;

        private CHS_PinConvertor m_pinConvertor;

        private Circle m_circle;

        private Rectangle2D m_rectangle;

        private Arc m_arc;

        private LineSegment m_line;

        private CHS_AttributeText m_attributeTxt;

        private CHS_PropertyText m_propertyTxt;

        private CHS_PropertiedText m_propertiedTxt;

        /// <summary>
        /// constructor for the given project, design, diagram and cad presentor
        /// </summary>
        public CHS_PinContainerConvertor(
            L_Project project,
            L_Design design,
            L_Diagram diagram,
            ICadPresentor cad)
            : base(project, design, diagram, cad)
        {
            m_moveOffset = new Vector2D(0, 0);
            m_matrix = new CHS_Matrix();
            m_pinConvertor = new CHS_PinConvertor(project, design, diagram, cad);
            m_circle = new Circle(0, 0, 0);
            m_rectangle = new Rectangle2D(0, 0, 0, 0);
            m_arc = new Arc(0, 0, 0, 0, 0);
            m_line = new LineSegment(0, 0, 0, 0);
            m_attributeTxt = new CHS_AttributeText();
            m_propertyTxt = new CHS_PropertyText();
            m_propertiedTxt = new CHS_PropertiedText();
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public CHS_PinContainerConvertor()
            : this(null, null, null, null)
        { }

        /// <summary>
        /// Convert xml node which is a connector or device schematic to CHS_SchemPinContainer
        /// </summary>
        public CHS_SchemPinContainer ConvertSchem(XmlNode node)
        {
            CHS_SchemPinContainer container = new CHS_SchemPinContainer();
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            container.Set(attrs);
            Color color = Color.Cyan;
            ZenbeNex.View.IViewHandler vh = this.m_cad == null ? null : this.m_cad.View.ViewHandler;

            // As for splices: the transform gives the turn, the node location the translation, so
            // every pin, outline and text of the part moves with it.
            CHS_Convertor.GetLocation(node, m_diagram, ref m_moveOffset);
            CHS_Convertor.GetTransform(node, m_diagram, ref m_matrix);
            m_matrix.DV.X = m_moveOffset.X;
            m_matrix.DV.Y = m_moveOffset.Y;
            CHS_Direction dir = CHS_AttrTextConvertor.GetDirection(m_matrix);
            CHS_PinOwnerCategory category = CHS_Convertor.GetPinOwnerCategory(node.Name);

            List<IFigure> geomFigures = new List<IFigure>();
            foreach (var subnode in node.ChildNodes)
            {
                XmlNode sub = subnode as XmlNode;
                if (sub == null) continue;

                string name = sub.Name;
                if (name.Equals(CHS_SchemNodes.Pin))
                {
                    CHS_SchemPin pin = m_pinConvertor.ConvertSchem(sub, m_matrix);
                    container.SchemPins.Add(pin);
                    container.Figures.AddRange(pin.Figures);
                }
                else if (name.Equals(CHS_SchemNodes.Attachment))
                {
                    // The schematic part this connector is drawn on (a device), by its schematic id.
                    container.SchemAttachmentId = CHS_XmlHelper.GetAttrVal(CHS_Convertor.ToDictionary(sub), CHS_ConnectivityAttrs.Reference);
                }
                else if (name.Equals(CHS_GeomNodes.Circle))
                {
                    CHS_Convertor.GetCircle(sub, m_diagram, ref m_circle);
                    CHS_Convertor.Transform(ref m_circle, m_matrix);
                    geomFigures.Add(new CircleFigure(m_circle) { StrokeColor = color });
                }
                else if (name.Equals(CHS_GeomNodes.Rectangle))
                {
                    CHS_Convertor.GetRectangle(sub, m_diagram, ref m_rectangle);
                    CHS_Convertor.Transform(ref m_rectangle, m_matrix);
                    geomFigures.Add(new RectangleFigure(m_rectangle) { StrokeColor = color });
                }
                else if (name.Equals(CHS_GeomNodes.Arc))
                {
                    CHS_Convertor.GetArc(sub, m_diagram, ref m_arc);
                    CHS_Convertor.Transform(ref m_arc, m_matrix);
                    geomFigures.Add(new ArcFigure(m_arc) { StrokeColor = color });
                }
                else if (name.Equals(CHS_GeomNodes.Polyline))
                {
                    PointD[] pts = CHS_Convertor.GetPolylinePoints(sub, m_diagram);
                    CHS_Convertor.Transform(ref pts, m_matrix);
                    geomFigures.Add(new PolylineFigure(pts) { StrokeColor = color });
                }
                else if (name.Equals(CHS_GeomNodes.Line))
                {
                    CHS_Convertor.GetLineSegment(sub, m_diagram, ref m_line);
                    CHS_Convertor.Transform(ref m_line, m_matrix);
                    geomFigures.Add(new SegmentFigure(m_line) { StrokeColor = color });
                }
                else if (name.Equals(CHS_TextNodes.Attribute))
                {
                    // The part's label: the value of the attribute named by nameref, from the
                    // part's model.
                    CHS_Convertor.GetAttributeTextInfo(sub, m_diagram, ref m_attributeTxt);
                    if (!m_attributeTxt.Visibility) continue;

                    Pair<LC_Base, L_Base> info = GetEntity(category, container.ConnectionReferenceId);
                    string value = CHS_AttrTxtGetter.GetValue(info.FirstItem, info.SecondItem, m_attributeTxt.NameReference);
                    if (string.IsNullOrEmpty(value)) continue;

                    m_attributeTxt.Text = value.Replace(CHS_Constants.NewLine, Environment.NewLine);
                    IFigure fig = CHS_AttrTextConvertor.ToPinContainerAttachedText(m_attributeTxt, m_matrix, vh, container.Figures);
                    fig.Tag = container.Id;
                    container.Figures.Add(fig);
                }
                else if (name.Equals(CHS_TextNodes.PropertyText))
                {
                    CHS_Convertor.GetPropertyTextInfo(sub, m_diagram, ref m_propertyTxt);
                    if (!m_propertyTxt.Visibility) continue;

                    // A property text shows the value of a named attribute of the part's model;
                    // a part without that attribute shows nothing.
                    L_Base model = GetEntity(category, container.ConnectionReferenceId).SecondItem;
                    if (model == null || !model.Attributes.ContainsKey(m_propertyTxt.PropName)) continue;

                    m_propertyTxt.Text = model.Attributes[m_propertyTxt.PropName].Replace(CHS_Constants.NewLine, Environment.NewLine);
                    IFigure fig = CHS_AttrTextConvertor.ToPinContainerAttachedText(m_propertyTxt, m_matrix, vh, container.Figures);
                    fig.Tag = container.Id;
                    container.Figures.Add(fig);
                }
                else if (name.Equals(CHS_TextNodes.Propertied))
                {
                    CHS_Convertor.GetPropertiedTextInfo(sub, m_diagram, ref m_propertiedTxt);
                    m_propertiedTxt.AppliedMatrix = m_matrix;
                    m_propertiedTxt.OwnerDirection = dir;

                    IFigure fig = CHS_AttrTextConvertor.ToPropertiedText(m_propertiedTxt, vh, container.Figures);
                    fig.Tag = container.Id;
                    container.Figures.Add(fig);
                }
            }

            // The outline is one compound figure named by the part's schematic id.
            if (geomFigures.Count != 0)
            {
                CompoundFigure fig = new CompoundFigure(geomFigures);
                fig.UniqueName = container.Id;
                container.Figures.Add(fig);
            }

            return container;
        }

        /// <summary>
        /// The connectivity entry of the connector or device the schematic part shows, and its
        /// model (either null when there is none).
        /// </summary>
        private Pair<LC_Base, L_Base> GetEntity(CHS_PinOwnerCategory category, string connectivityId)
        {
            string type = category == CHS_PinOwnerCategory.Connector ? LC_Types.Connector : LC_Types.Device;
            return L_Helper.GetModel<LC_Base, L_Base>(m_project, m_design, connectivityId, type);
        }
    }
}
