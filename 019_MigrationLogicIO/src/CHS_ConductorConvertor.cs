/*
 * Converts a CHS conductor XML element into a schematic conductor with its drawable figures, and
 * turns CHS connectivity elements into wire, shield or net entities in a connectivity document.
 * ConvertSchem reads the child elements in two passes. The first pass builds segment lines with
 * their figures and texts, and collects each port's reference text nodes by port id. The second
 * pass attaches each port to a segment whose end point coincides with it, then draws the port
 * symbol and its texts. The text info fields are shared scratch objects that every text node of
 * every call fills by ref, so one convertor instance should not convert two conductors at the same
 * time.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Migration.Logic.Connectivity;
using Migration.Logic.Container;
using Migration.Logic.Model;

namespace Migration.Logic.IO
{
    /// <summary>
    /// Provide to convert the XML representation of a conductor from CHS format to the Lemonade IO format.
    /// </summary>
    public class CHS_ConductorConvertor : CHS_BaseConvertor
    {
        Vector2D m_portPoint;
        Vector2D m_moveVector;
        LineSegment m_line;
        CHS_CompositeText m_compositeTxt;
        CHS_AttributeText m_attributeTxt;
        CHS_BlockText m_blockTxt;
        /// <summary>
        /// Constructor.
        /// </summary>
        public CHS_ConductorConvertor(L_Project project, L_Design design, L_Diagram diagram, ICadPresentor cad)
            : base(project, design, diagram, cad)
        {
            m_portPoint = new Vector2D(0, 0);
            m_moveVector = new Vector2D(0, 0);
            m_line = new LineSegment(0, 0, 0, 0);
            // These text holders are created once here and then refilled by ref for each text
            // node, so all texts converted by this instance reuse the same three objects.
            m_compositeTxt = new CHS_CompositeText();
            m_attributeTxt = new CHS_AttributeText();
            m_blockTxt = new CHS_BlockText();
        }

        /// <summary>
        /// Passes nulls to the base, so ConvertSchem cannot be used on an instance built this way
        /// until a CAD presentor is present, because it reads m_cad.View.
        /// </summary>
        public CHS_ConductorConvertor()
            : this(null, null, null, null)
        {
        }

        /// <summary>
        /// Convert the XML representation of a schematic conductor from CHS format to the Lemonade IO format
        /// </summary>
        /// <param name="node">The XML node repsenting to a schematic conductor</param>
        /// <returns>An <see cref="CHS_SchemConductor "/> object representation.</returns>
        public CHS_SchemConductor ConvertSchem(XmlNode node)
        {
            CHS_SchemConductor conductor = new CHS_SchemConductor();
            Dictionary<string, string> atts = CHS_Convertor.ToDictionary(node);
            conductor.Set(atts);

            // the node name is the conductor category
            string nodeName = node.Name;
            // The category picks the pen, decides whether segments get the wire figure category,
            // and chooses which model (wire, net or shield) attribute texts read their values
            // from.
            CHS_ConductorCategory category = CHS_Convertor.GetConductorCategory(nodeName);

            IViewHandler viewHandler = m_cad.View.ViewHandler;
            Color bgColor = m_cad.View.SurfaceColor;

            // get the pen properties used for the segments
            Color penColor = Color.Yellow;
            // Yellow at width 2 is the starting pen, passed by ref so the category lookup can
            // replace it.
            float penWidth = 2;
            CHS_FigureGetter.GetConductorPenProperty(category, ref penColor, ref penWidth);

            // store ports which reference to pin and each of them will be connected to a block text 
            Dictionary<string, List<XmlNode>> pinPortNodeMap = new Dictionary<string, List<XmlNode>>();

            // Only Segment and Port children are handled; any other child element is ignored.
            foreach (var child in node.ChildNodes)
            {
                XmlNode childNode = (child as XmlNode);
                if (childNode == null) continue;

                Dictionary<string, string> childAtts = CHS_Convertor.ToDictionary(childNode);
                
                // A new LineSegment is made for every child because the schematic segment keeps
                // this object as its Line, and the port pass later compares port locations against
                // it; a single shared object would leave every segment with the last line read.
                LineSegment line = new LineSegment(0, 0, 0, 0);
                if (childNode.Name.Equals(CHS_SchemNodes.Segment))
                {
                    // the start and end points of a line cannot be converted directly.
                    // because the client area will be changed by the frame size
                    CHS_Convertor.GetLineSegment(childNode, m_diagram, ref line);

                    CHS_SchemSegment schemSegment = new CHS_SchemSegment() { Line = line };
                    schemSegment.Set(childAtts);
                    conductor.SchemSegments.Add(schemSegment);

                    IFigure figure = CHS_FigureGetter.Segment(line, penColor, penWidth);
                    // The figure carries the segment id as its unique name, which links the drawn
                    // line back to its schematic segment.
                    figure.UniqueName = schemSegment.Id;

                    if (category == CHS_ConductorCategory.Wire)
                    {
                        // Only wire segments get this figure category; net and shield segments
                        // keep the default.
                        figure.Category = -9993;
                    }

                    // The segment figure is added before its texts, and the growing figure list is
                    // passed to the text convertors, so each text is built with the figures
                    // created so far in view.
                    conductor.Figures.Add(figure);

                    // create composite text for display
                    foreach (var entityNode in childNode.ChildNodes)
                    {
                        XmlNode attrTxtNode = entityNode as XmlNode;
                        if (attrTxtNode == null) continue;

                        string attrTxtNodeName = attrTxtNode.Name;

                        // composite text node
                        if (attrTxtNodeName.Equals(CHS_TextNodes.Composite))
                        {
                            // The back colour is set before the info is read, so composite texts
                            // are drawn on the view's surface colour.
                            m_compositeTxt.BackColor = bgColor;
                            CHS_Convertor.GetCompositeTextInfo(attrTxtNode, m_diagram, line, ref m_compositeTxt);

                            // create text figure with a given composite text
                            IFigure txtFig = CHS_AttrTextConvertor.ToBlockText(m_compositeTxt, viewHandler, conductor.Figures);
                            conductor.Figures.Add(txtFig);
                        }
                        // attribute text node
                        else if (attrTxtNodeName.Equals(CHS_TextNodes.Attribute))
                        {
                            CHS_Convertor.GetAttributeTextInfo(attrTxtNode, m_diagram, ref m_attributeTxt);

                            // not to generate any figure if it cannot be displayed
                            if (!m_attributeTxt.Visibility)
                            {
                                // An invisible attribute text yields no figure and moves on to the
                                // next child of the segment.
                                continue;
                            }

                            // for wire
                            string txtValue = "";
                            // The text value comes from the connection model found by the
                            // conductor's ConnectionReferenceId; any category other than Wire or
                            // Net is treated as a shield.
                            if (category == CHS_ConductorCategory.Wire)
                            {
                                Pair<LC_Wire, L_Wire> itfPair = L_Helper.GetModel<LC_Wire, L_Wire>(m_project,
                                    m_design, conductor.ConnectionReferenceId, "LC_Wire");
                                txtValue = CHS_AttrTxtGetter.GetWireValue(itfPair.FirstItem, itfPair.SecondItem,
                                    m_attributeTxt.NameReference);
                            }
                            else if (category == CHS_ConductorCategory.Net)
                            {
                                Pair<LC_Net, L_Net> lpPair = L_Helper.GetModel<LC_Net, L_Net>(m_project, m_design,
                                    conductor.ConnectionReferenceId, "LC_Net");
                                txtValue = CHS_AttrTxtGetter.GetNetValue(lpPair.FirstItem, lpPair.SecondItem,
                                    m_attributeTxt.NameReference);
                            }
                            else
                            {
                                Pair<LC_Shield, L_Shield> sdPair = L_Helper.GetModel<LC_Shield, L_Shield>(m_project, m_design,
                                    conductor.ConnectionReferenceId, "LC_Shield");
                                txtValue = CHS_AttrTxtGetter.GetShieldValue(sdPair.FirstItem, sdPair.SecondItem,
                                    m_attributeTxt.NameReference);
                            }

                            // An empty or null value produces no figure, so attributes without a
                            // value are not drawn.
                            if (!string.IsNullOrEmpty(txtValue))
                            {
                                // The CHS newline marker is replaced with the platform newline so
                                // that multi-line values appear on separate lines.
                                txtValue = txtValue.Replace(CHS_Constants.NewLine, System.Environment.NewLine);

                                m_attributeTxt.Text = txtValue;
                                m_attributeTxt.BackColor = bgColor;
                                IFigure txtFig = CHS_AttrTextConvertor.ToConductorAttachedText(m_attributeTxt, viewHandler, line, conductor.Figures);
                                // The tag records which conductor owns this attached text.
                                txtFig.Tag = conductor.Id;
                                conductor.Figures.Add(txtFig);
                            }
                        }
                    }
                }
                else if (childNode.Name.Equals(CHS_SchemNodes.Port))
                {
                    // get the point where the port is located
                    Vector2D point = new Vector2D(0, 0);
                    // The port location is mapped through the diagram in the same way as segment
                    // end points, so the two can be compared in the second pass.
                    CHS_Convertor.GetLocation(childNode, m_diagram, ref point);

                    // apply to the conductor
                    CHS_SchemPort schemPort = new CHS_SchemPort();
                    schemPort.Set(childAtts);
                    schemPort.Location = point;
                    conductor.SchemPorts.Add(schemPort);

                    // Reference texts inside a reference text container are only collected here
                    // and become figures in the second pass, once every segment of the conductor
                    // is known.
                    foreach (var c in childNode.ChildNodes)
                    {
                        XmlNode refTxtCtnNode = c as XmlNode;
                        if (refTxtCtnNode.Name.Equals(CHS_TextNodes.ReferenceTextContainer))
                        {
                            foreach (var c2 in refTxtCtnNode.ChildNodes)
                            {
                                XmlNode refTxtNode = c2 as XmlNode;
                                if (refTxtNode.Name.Equals(CHS_TextNodes.ReferenceText))
                                {
                                    // A port can own several reference texts, and each one is
                                    // appended to that port's list.
                                    if (!pinPortNodeMap.ContainsKey(schemPort.Id))
                                        pinPortNodeMap.Add(schemPort.Id, new List<XmlNode>());
                                    pinPortNodeMap[schemPort.Id].Add(refTxtNode);
                                }
                            }
                        }
                    }
                }
            }

            // the port is expected to coincide with an end point of a segment.
            Vector2D ptTemp = new Vector2D(0, 0);
            // These two points are allocated once and overwritten for every segment end to avoid
            // making new vectors inside the loop.
            Vector2D lnPt = new Vector2D(0, 0);
            foreach (CHS_SchemPort schemPort in conductor.SchemPorts)
            {
                // get the point of the port
                Vector2D portPt = schemPort.Location;

                // find the segment to which the port is attached to.
                LineSegment masterLine = null;
                // The first segment whose start or end lies within 0.0001 of the port wins; for
                // example, a port at (10,5) matches segment (0,5)-(10,5) on its end point.
                foreach (CHS_SchemSegment schemSegment in conductor.SchemSegments)
                {
                    LineSegment itfLine = schemSegment.Line;
                    lnPt.X = itfLine.X1;
                    lnPt.Y = itfLine.Y1;

                    ptTemp.X = itfLine.X2;
                    ptTemp.Y = itfLine.Y2;

                    if (GeometryUtil.AreEqual(portPt, lnPt, 0.0001) || GeometryUtil.AreEqual(portPt, ptTemp, 0.0001))
                    {
                        masterLine = itfLine;
                        break;
                    }
                }

                // A port that touches no segment end gets no symbol, and its collected reference
                // texts are never drawn.
                if (masterLine != null)
                {
                    // create port based on the location of port and the direction of the segment attached.
                    CompoundFigure prtFig = CHS_Convertor.GetPortSymbol(m_diagram, portPt, masterLine, penColor, penWidth);
                    prtFig.UniqueName = schemPort.Id;
                    conductor.Figures.Add(prtFig);

                    // create text figure if it exists
                    if (pinPortNodeMap.ContainsKey(schemPort.Id))
                    {
                        List<XmlNode> pinNodes = pinPortNodeMap[schemPort.Id];
                        foreach (XmlNode pinNode in pinNodes)
                        {
                            Vector2D location = schemPort.Location;
                            CHS_Convertor.GetBlockTextInfo(pinNode, m_diagram, ref m_blockTxt);

                            // Each reference text is anchored at the port's location rather than
                            // at its own position.
                            IFigure txtFig = CHS_AttrTextConvertor.ToLocationBaseAttachedText(m_blockTxt,
                                new PointD(location.X, location.Y), viewHandler, conductor.Figures);
                            conductor.Figures.Add(txtFig);
                        }
                    }
                }
            }

            return conductor;
        }

        /// <summary>
        /// Builds one LC_Wire from a CHS wire element and stores it under its BaseId before its
        /// connections are read.
        /// </summary>
        public void AddConnectivityEntityForWire(XmlNode node, L_ConnectivityDocument cvtyDoc)
        {
            Dictionary<string, string> atts = CHS_Convertor.ToDictionary(node);

            LC_Wire wire = new LC_Wire();
            CHS_Convertor.SetLogicConnectivityAttributes(wire, atts);
            cvtyDoc.LC_Wires.Add(wire.BaseId, wire);

            // The start pin reference, when present, sets the wire's from-pin; connection pins are
            // then compared against it.
            if (atts.ContainsKey(CHS_ConnectivityAttrs.StartPinReference))
                wire.FromPinId = atts[CHS_ConnectivityAttrs.StartPinReference];

            foreach (var child in node.ChildNodes)
            {
                XmlNode childNode = (child as XmlNode);
                if (childNode == null) continue;

                if (childNode.Name.Equals(CHS_ConnectivityNodes.Connection))
                {
                    Dictionary<string, string> childAtts = CHS_Convertor.ToDictionary(childNode);
                    // Indexing the attribute dictionary directly throws KeyNotFoundException when
                    // a Connection has no pin reference.
                    string pinId = childAtts[CHS_ConnectivityAttrs.PinReference];
                    // Any connected pin other than the from-pin becomes the to-pin, and a later
                    // one overwrites an earlier one; with from-pin P1 and connections P1 then P2,
                    // ToPinId ends as P2.
                    if (!wire.FromPinId.Equals(pinId)) wire.ToPinId = pinId;
                }

                if (childNode.Name.Equals(CHS_ConnectivityNodes.CenterStripSplice))
                {
                    Dictionary<string, string> childAtts = CHS_Convertor.ToDictionary(childNode);
                    string spliceId = childAtts[CHS_ConnectivityAttrs.SpliceReference];
                    // Splice references are kept without duplicates, so a splice listed twice is
                    // stored once.
                    if (!wire.CenterStripSplice.Contains(spliceId))
                    {
                        wire.CenterStripSplice.Add(spliceId);
                    }                    
                }
            }
        }

        /// <summary>
        /// Builds one LC_Shield from a CHS shield element, taking the shield body reference as its
        /// indicator when present, and stores it under its BaseId.
        /// </summary>
        public void AddConnectivityEntityForShield(XmlNode node, L_ConnectivityDocument cvtyDoc)
        {
            Dictionary<string, string> atts = CHS_Convertor.ToDictionary(node);

            LC_Shield shield = new LC_Shield();
            CHS_Convertor.SetLogicConnectivityAttributes(shield, atts);

            if (atts.ContainsKey(CHS_ConnectivityAttrs.ShieldBody))
                shield.IndicatorId = atts[CHS_ConnectivityAttrs.ShieldBody];

            cvtyDoc.LC_Shields.Add(shield.BaseId, shield);

            foreach (var child in node.ChildNodes)
            {
                XmlNode childNode = (child as XmlNode);
                if (childNode == null) continue;

                if (childNode.Name.Equals(CHS_ConnectivityNodes.Connection))
                {
                    Dictionary<string, string> childAtts = CHS_Convertor.ToDictionary(childNode);
                    string pinId = childAtts[CHS_ConnectivityAttrs.PinReference];
                    // Every connection pin is appended in document order with no duplicate check.
                    shield.PindIds.Add(pinId);
                }
            }
        }

        /// <summary>
        /// Builds one LC_Net from a CHS net element, stores it under its BaseId, and appends every
        /// connection pin in document order without removing duplicates.
        /// </summary>
        public void AddConnectivityEntityForNet(XmlNode node, L_ConnectivityDocument cvtyDoc)
        {
            Dictionary<string, string> atts = CHS_Convertor.ToDictionary(node);

            LC_Net net = new LC_Net();
            CHS_Convertor.SetLogicConnectivityAttributes(net, atts);
            cvtyDoc.LC_Nets.Add(net.BaseId, net);

            foreach (var child in node.ChildNodes)
            {
                XmlNode childNode = (child as XmlNode);
                if (childNode == null) continue;

                if (childNode.Name.Equals(CHS_ConnectivityNodes.Connection))
                {
                    Dictionary<string, string> childAtts = CHS_Convertor.ToDictionary(childNode);
                    string pinId = childAtts[CHS_ConnectivityAttrs.PinReference];
                    net.PinIds.Add(pinId);
                }
            }
        }
    }
}
