/*
 * Turns a splice element of the imported XML into two outputs. ConvertSchem builds a
 * CHS_SchemSplice whose figures are placed by the element's location and transform.
 * AddConnectivityEntity records the splice, its pins and its symbol reference in a connectivity
 * document. Both walk the element's direct children and dispatch on each child's name.
 * ConvertSchem reuses the geometry, matrix and text fields as scratch buffers that helper calls
 * overwrite by reference, so calls on one instance must not overlap.
 */
namespace Migration.Logic.IO
{
    using Migration.Logic.Connectivity;
    using Migration.Logic.Container;
    using Migration.Logic.Model;
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using System.Drawing;
    using System.Collections.Generic;
    using System;
    using System.Linq;

    /// <summary>
    /// Converts splice nodes to schematic splices and connectivity entities.
    /// </summary>
    public class CHS_SpliceConvertor : CHS_BaseConvertor
    {
        /// <summary>
        /// Location read from the node; ConvertSchem copies it into the matrix translation on each
        /// call.
        /// </summary>
        private Vector2D m_moveOffset;

        private Vector2D m_centerPoint;

        /// <summary>
        /// Scratch shapes that CHS_Convertor getters fill and transform by reference before each
        /// one is wrapped in a figure.
        /// </summary>
        private Circle m_circle;

        /// <summary>
        /// Placement matrix rebuilt on each ConvertSchem call and handed to the pin convertor and
        /// the text helpers.
        /// </summary>
        private CHS_Matrix m_matrix;

        /// <summary>
        /// Pin convertor built with the same project, design, diagram and cad presentor and used
        /// for pin children.
        /// </summary>
        private CHS_PinConvertor m_pinConvertor;

        private Rectangle2D m_rectangle;

        private Arc m_arc;

        private CHS_PropertiedText m_propertiedTxt;

        private CHS_PropertyText m_propertyTxt;

        private CHS_AttributeText m_attributeTxt;

        private LineSegment m_line;

        /// <summary>
        /// constructor for the given project, design, diagram and cad presentor
        /// </summary>
        public CHS_SpliceConvertor(
            L_Project project,
            L_Design design,
            L_Diagram diagram,
            ZenbeNex.ICadPresentor cad)
            : base(project, design, diagram, cad)
        {
            m_moveOffset = new Vector2D(0, 0);
            m_centerPoint = new Vector2D(0, 0);
            m_rectangle = new Rectangle2D(0, 0, 0, 0);
            m_circle = new Circle(0, 0, 0);
            m_line = new LineSegment(0, 0, 0, 0);
            m_arc = new Arc(0, 0, 0, 0, 0);
            m_matrix = new CHS_Matrix(0, 1, 0, 1, 0, 0);
            m_pinConvertor = new CHS_PinConvertor(project, design, diagram, cad);
            m_propertiedTxt = new CHS_PropertiedText();
            m_propertyTxt = new CHS_PropertyText();
            m_attributeTxt = new CHS_AttributeText();
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public CHS_SpliceConvertor()
            : this(null, null, null, null)
        { }

        /// <summary>
        /// Convert xml node which is a splice schemtic to CHS_SchemSplice
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public CHS_SchemSplice ConvertSchem(System.Xml.XmlNode node)
        {
            CHS_SchemSplice chsSchemSplice = new CHS_SchemSplice();
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            chsSchemSplice.Set(attrs);
            // One stroke color shared by every geometry figure of the splice.
            Color color = Color.Cyan;
            // Requires the cad presentor passed to the constructor, because the view handler is
            // needed to build text figures.
            ZenbeNex.View.IViewHandler vh = this.m_cad.View.ViewHandler;
            CHS_Convertor.GetLocation(node, this.m_diagram, ref m_moveOffset);

            // The translation is overwritten after the transform is read, so the node's location
            // replaces any offset GetTransform wrote.
            CHS_Convertor.GetTransform(node, this.m_diagram, ref m_matrix);
            CHS_PinOwnerCategory pinCategory = CHS_Convertor.GetPinOwnerCategory(node.Name);
            m_matrix.DV.X = m_moveOffset.X;
            m_matrix.DV.Y = m_moveOffset.Y;
            // Direction is read from the final matrix, after the offset is set, and propertied
            // texts receive it as OwnerDirection.
            CHS_Direction dir = CHS_AttrTextConvertor.GetDirection(m_matrix);
            // Geometry children are collected here and merged into one compound figure after the
            // loop, while pin and text figures go straight into the splice's figure list.
            List<ZenbeNex.IFigure> geomFigures = new List<ZenbeNex.IFigure>();
            foreach (var subnode in node.ChildNodes)
            {
                System.Xml.XmlNode sub = subnode as System.Xml.XmlNode;
                if (null == sub)
                {
                    continue;
                }

                if (sub.Name.Equals(CHS_SchemNodes.Pin))
                {
                    // Each pin child is converted with the splice matrix. If there are several,
                    // SchemPin keeps the last one, but the figures of every pin are kept.
                    CHS_SchemPin schemPin = m_pinConvertor.ConvertSchem(sub, m_matrix);

                    chsSchemSplice.SchemPin = schemPin;

                    chsSchemSplice.Figures.AddRange(schemPin.Figures);
                }
                else if (sub.Name.Equals(CHS_GeomNodes.Circle))
                {
                    CHS_Convertor.GetCircle(sub, m_diagram, ref m_circle);

                    CHS_Convertor.Transform(ref m_circle, m_matrix);
                    geomFigures.Add(new ZenbeNex.CircleFigure(m_circle) { StrokeColor = color});
                }
                else if (sub.Name.Equals(CHS_GeomNodes.Rectangle))
                {
                    CHS_Convertor.GetRectangle(sub, m_diagram, ref m_rectangle);

                    CHS_Convertor.Transform(ref m_rectangle, m_matrix);

                    geomFigures.Add(new ZenbeNex.RectangleFigure(m_rectangle) { StrokeColor = color }); 
                }
                else if (sub.Name.Equals(CHS_GeomNodes.Arc))
                {
                    CHS_Convertor.GetArc(sub, m_diagram, ref m_arc);

                    CHS_Convertor.Transform(ref m_arc, m_matrix);
                    geomFigures.Add(new ZenbeNex.ArcFigure(m_arc) { StrokeColor = color });  
                }
                else if (sub.Name.Equals(CHS_GeomNodes.Polyline))
                {
                    PointD[] pts = CHS_Convertor.GetPolylinePoints(sub, m_diagram);
                   
                    CHS_Convertor.Transform(ref pts, m_matrix);

                    geomFigures.Add(new ZenbeNex.PolylineFigure(pts) { StrokeColor = color });

                }
                else if (sub.Name.Equals(CHS_GeomNodes.Line))
                {
                    CHS_Convertor.GetLineSegment(sub, m_diagram, ref m_line);

                    CHS_Convertor.Transform(ref m_line, m_matrix);

                    geomFigures.Add(new ZenbeNex.SegmentFigure(m_line) { StrokeColor = color });
                }


                //add text type

                else if (sub.Name.Equals(CHS_TextNodes.Propertied))
                {
                    CHS_Convertor.GetPropertiedTextInfo(sub, m_diagram, ref m_propertiedTxt);

                    m_propertiedTxt.AppliedMatrix = m_matrix;
                    m_propertiedTxt.OwnerDirection = dir;

                    // Text helpers receive the figure list built so far, which holds pin figures
                    // and earlier texts but no geometry, since the compound figure is added only
                    // after the loop.
                    ZenbeNex.IFigure fig = CHS_AttrTextConvertor.ToPropertiedText(m_propertiedTxt, vh, chsSchemSplice.Figures);
                    fig.Tag = chsSchemSplice.Id;
                    chsSchemSplice.Figures.Add(fig);

                }
                else if (sub.Name.Equals(CHS_TextNodes.PropertyText))
                {
                    CHS_Convertor.GetPropertyTextInfo(sub, m_diagram, ref m_propertyTxt);

                    // Hidden property texts produce no figure.
                    if (!m_propertyTxt.Visibility)
                    {
                        continue;
                    }

                    string propName = m_propertyTxt.PropName;

                    L_Base logicObj =null;
                    // The owning logic object is looked up by ConnectionReferenceId according to
                    // the owner category taken from the node name. Categories other than Connector
                    // and Device leave it null, so no text is made.
                    if (pinCategory == CHS_PinOwnerCategory.Connector)
                    {
                        Lemonade.Pair<LC_Connector, L_Connector> info = L_Helper.GetModel<LC_Connector, L_Connector>(m_project, m_design, chsSchemSplice.ConnectionReferenceId, "LC_Connector");
                        logicObj=info.SecondItem;
                    }
                    else if (pinCategory == CHS_PinOwnerCategory.Device)
                    {
                        Lemonade.Pair<LC_Device, L_Device> info = L_Helper.GetModel<LC_Device, L_Device>(m_project, m_design, chsSchemSplice.ConnectionReferenceId, "LC_Device");
                        logicObj=info.SecondItem;
                    }

                    if (logicObj != null)
                    {
                        // Text is made only when the object carries the named attribute, and the
                        // stored newline marker is replaced by the platform newline.
                        if (logicObj.Attributes.ContainsKey(propName))
                        {
                            string text = logicObj.Attributes[propName].Replace(CHS_Constants.NewLine, Environment.NewLine);
                            m_propertyTxt.Text = text;

                            ZenbeNex.IFigure fig = CHS_AttrTextConvertor.ToPinContainerAttachedText(m_propertyTxt, m_matrix, vh, chsSchemSplice.Figures);
                            fig.Tag = chsSchemSplice.Id;
                            chsSchemSplice.Figures.Add(fig);
                        }
                    }

                }
            }

            // When there are no geometry children, no compound figure is added.
            if (geomFigures.Count()!=0)
            {
                ZenbeNex.CompoundFigure fig = new ZenbeNex.CompoundFigure(geomFigures);
                // The compound figure carries the splice Id as its unique name.
                fig.UniqueName = chsSchemSplice.Id;
                fig.Category = -9967;

                chsSchemSplice.Figures.Add(fig);
            }

            // A splice with no pin child still gets an empty CHS_SchemPin, so SchemPin is never
            // null on return.
            if (chsSchemSplice.SchemPin == null)
            {
                chsSchemSplice.SchemPin = new CHS_SchemPin();
            }


            return chsSchemSplice;            
        }

        /// <summary>
        /// Registers the splice under its BaseId, then registers each pin child under its own
        /// BaseId with the splice as parent, and stores the symbol reference.
        /// </summary>
        public void AddConnectivityEntity(System.Xml.XmlNode node, L_ConnectivityDocument cvtyDoc)
        {
            Dictionary<string, string> attrMap = CHS_Convertor.ToDictionary(node);

            LC_Splice logSplice = new LC_Splice();
            CHS_Convertor.SetLogicConnectivityAttributes(logSplice, attrMap);
            // An owner attribute makes the splice a child of an indicator with that id. Without
            // it, Parent is left as the new LC_Splice set it.
            if (attrMap.ContainsKey(CHS_ConnectivityAttrs.Owner))
            {
                logSplice.Parent.BaseId = attrMap[CHS_ConnectivityAttrs.Owner];
                logSplice.Parent.TypeName = LC_Types.Indicator;
            }
            cvtyDoc.LC_Splices.Add(logSplice.BaseId, logSplice);

            foreach (var subnode in node.ChildNodes)
            {
                System.Xml.XmlNode sub = subnode as System.Xml.XmlNode;
                if (null == sub)
                {
                    continue;
                }

                // The first pin child becomes PinId, and every pin, the first included, is listed
                // in Pinids. For example, children pin A, symbolref, pin B give PinId A and Pinids
                // [A, B]. If a pin's BaseId is empty, PinId stays empty and the next pin is again
                // treated as the first.
                if (string.IsNullOrEmpty(logSplice.PinId))
                {
                    if (sub.Name.Equals(CHS_ConnectivityNodes.Pin))
                    {                        
                        LC_Pin logPin = new LC_Pin();
                        Dictionary<string, string> attrDict = CHS_Convertor.ToDictionary(sub);
                        CHS_Convertor.SetLogicConnectivityAttributes(logPin, attrDict);

                        logPin.Parent.BaseId =logSplice.BaseId;
                        logPin.Parent.TypeName = LC_Types.Splice;
                        logSplice.PinId = logPin.BaseId;
                        logSplice.Pinids.Add(logPin.BaseId);
                        cvtyDoc.LC_Pins.Add(logPin.BaseId, logPin);                        
                    }
                }
                else if (sub.Name.Equals(CHS_ConnectivityNodes.Pin))
                {
                    LC_Pin logPin = new LC_Pin();
                    Dictionary<string, string> attrDict = CHS_Convertor.ToDictionary(sub);
                    CHS_Convertor.SetLogicConnectivityAttributes(logPin, attrDict);

                    logPin.Parent.BaseId = logSplice.BaseId;
                    logPin.Parent.TypeName = LC_Types.Splice;
                    logSplice.Pinids.Add(logPin.BaseId);
                    cvtyDoc.LC_Pins.Add(logPin.BaseId, logPin);
                }


                // Checked independently of the pin branches; a later symbolref overwrites an
                // earlier one.
                if (sub.Name.Equals(CHS_ConnectivityNodes.Symbolref))
                {
                    Dictionary<string, string> attrDict = CHS_Convertor.ToDictionary(sub);
                    // The indexer throws KeyNotFoundException when the symbolref has no symbol
                    // attribute.
                    string symbol = attrDict[CHS_Attrs.Symbol];
                    logSplice.SymbolId = symbol;
                }
            }
        }
    }

}
