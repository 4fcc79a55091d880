// Written from its callers (CHS_SpliceConvertor and CHS_PinContainerConvertor) because no file of the tree held it.
// A schempin element (as Migration.XMLPackage's schempin and XML_Reading.ArrangeLogicalDesign read it: id, x, y,
// visibility, transform, connref and one attributetext) sits at x, y in its owner's frame. It is drawn as the pin
// circle of CHS_FigureGetter.Pin, named by the pin id, because CHS_Importer finds pins by schematic id as ICircle
// (their centre is the connection point) and hides connected pins through IVisible.
namespace Migration.Logic.IO
{
    using System;
    using System.Collections.Generic;
    using Lemonade;
    using Lemonade.Mathmatics;
    using Migration.Logic.Connectivity;
    using Migration.Logic.Container;
    using Migration.Logic.Model;
    using ZenbeNex;

    /// <summary>
    /// Converts a schempin node of a pin owner (splice, connector, device) to a CHS_SchemPin.
    /// </summary>
    public class CHS_PinConvertor : CHS_BaseConvertor
    {
        private Vector2D m_location;

        private CHS_AttributeText m_attributeTxt;

        /// <summary>
        /// constructor for the given project, design, diagram and cad presentor
        /// </summary>
        public CHS_PinConvertor(
            L_Project project,
            L_Design design,
            L_Diagram diagram,
            ICadPresentor cad)
            : base(project, design, diagram, cad)
        {
            m_location = new Vector2D(0, 0);
            m_attributeTxt = new CHS_AttributeText();
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public CHS_PinConvertor()
            : this(null, null, null, null)
        { }

        /// <summary>
        /// Convert xml node which is a pin schematic to CHS_SchemPin: the pin circle at the pin's
        /// location placed by the owner's matrix, and the pin's attribute text.
        /// </summary>
        public CHS_SchemPin ConvertSchem(System.Xml.XmlNode node, CHS_Matrix ownerMatrix)
        {
            CHS_SchemPin chsSchemPin = new CHS_SchemPin();
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            chsSchemPin.Set(attrs);
            ZenbeNex.View.IViewHandler vh = this.m_cad == null ? null : this.m_cad.View.ViewHandler;

            // x and y are in the owner's frame; the owner's matrix (its location in DV) places them.
            CHS_Convertor.GetLocation(node, m_diagram, ref m_location);
            PointD location = ownerMatrix.Transform(m_location.X, m_location.Y);

            IFigure pinFig = CHS_FigureGetter.Pin(location);
            pinFig.UniqueName = chsSchemPin.Id;
            // A pin written as hidden stays hidden; CHS_Importer later hides the pins a conductor
            // ends on as well.
            IVisible vis = pinFig as IVisible;
            if (vis != null && attrs.ContainsKey(CHS_TextAttrs.Visibility))
                vis.CanSee = Convert.ToBoolean(attrs[CHS_TextAttrs.Visibility]);
            chsSchemPin.Figures.Add(pinFig);

            foreach (var subnode in node.ChildNodes)
            {
                System.Xml.XmlNode sub = subnode as System.Xml.XmlNode;
                if (sub == null || !sub.Name.Equals(CHS_TextNodes.Attribute)) continue;

                CHS_Convertor.GetAttributeTextInfo(sub, m_diagram, ref m_attributeTxt);
                // Hidden texts keep their previous fields (see GetAttributeTextInfo), so they are
                // skipped before anything else is read.
                if (!m_attributeTxt.Visibility) continue;

                // The text shows an attribute of the pin's model (its name, for example).
                Pair<LC_Pin, L_Pin> info = L_Helper.GetModel<LC_Pin, L_Pin>(m_project, m_design, chsSchemPin.ConnectionReferenceId, LC_Types.Pin);
                string value = CHS_AttrTxtGetter.GetValue(info.FirstItem, info.SecondItem, m_attributeTxt.NameReference);
                if (string.IsNullOrEmpty(value)) continue;

                m_attributeTxt.Text = value;
                IFigure txtFig = CHS_AttrTextConvertor.ToPinAttachedText(m_attributeTxt, ownerMatrix, location, vh, chsSchemPin.Figures);
                txtFig.Tag = chsSchemPin.Id;
                chsSchemPin.Figures.Add(txtFig);
            }

            return chsSchemPin;
        }
    }
}
