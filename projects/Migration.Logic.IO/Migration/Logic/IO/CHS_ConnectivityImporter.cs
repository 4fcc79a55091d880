// Written from its caller (CHS_ProjectImporter.CreateProject of 019_MigrationLogicIO, which turns each "connectivity"
// element of a design into the design's L_ConnectivityDocument): no file of the tree held it. Splices, wires, shields,
// nets and multicores go through the converters of this assembly that already add them to a connectivity document.
using System.Collections.Generic;
using System.Xml;
using Migration.Logic.Connectivity;
using Migration.Logic.Container;

namespace Migration.Logic.IO
{
    /// <summary>
    /// Reads the "connectivity" element of a CHS logical design into a connectivity document:
    /// connectors and devices with their pins, splices, wires, shields, nets, multicores and
    /// indicators, each keyed by its id.
    /// </summary>
    public class CHS_ConnectivityImporter
    {
        private readonly CHS_ConductorConvertor m_conductorConvertor = new CHS_ConductorConvertor();
        private readonly CHS_SpliceConvertor m_spliceConvertor = new CHS_SpliceConvertor();
        private readonly CHS_MulticoreConvertor m_multicoreConvertor = new CHS_MulticoreConvertor();

        /// <summary>
        /// Builds the document of one connectivity element. Its id (or base id) becomes the id of
        /// the document; elements of other kinds are skipped.
        /// </summary>
        public L_ConnectivityDocument CreateDocument(XmlElement cvtyElement)
        {
            var doc = new L_ConnectivityDocument();
            if (cvtyElement == null) return doc;

            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(cvtyElement);
            if (attrs.ContainsKey(CHS_Attrs.BaseId)) doc.BaseId = attrs[CHS_Attrs.BaseId];
            else if (attrs.ContainsKey(CHS_ConnectivityAttrs.Id)) doc.BaseId = attrs[CHS_ConnectivityAttrs.Id];

            foreach (var item in cvtyElement.ChildNodes)
            {
                XmlElement node = item as XmlElement;
                if (node == null) continue;

                string name = node.Name;
                if (name.Equals(CHS_ConnectivityNodes.Connector))
                {
                    AddConnector(node, doc);
                }
                else if (name.Equals(CHS_ConnectivityNodes.Device) || name.Equals(CHS_ConnectivityNodes.GroundDevice))
                {
                    AddDevice(node, doc);
                }
                else if (name.Equals(CHS_ConnectivityNodes.Splice))
                {
                    m_spliceConvertor.AddConnectivityEntity(node, doc);
                }
                else if (name.Equals(CHS_ConnectivityNodes.Wire))
                {
                    m_conductorConvertor.AddConnectivityEntityForWire(node, doc);
                }
                else if (name.Equals(CHS_ConnectivityNodes.Shield))
                {
                    m_conductorConvertor.AddConnectivityEntityForShield(node, doc);
                }
                else if (name.Equals(CHS_ConnectivityNodes.Net))
                {
                    m_conductorConvertor.AddConnectivityEntityForNet(node, doc);
                }
                else if (name.Equals(CHS_ConnectivityNodes.Multicore))
                {
                    m_multicoreConvertor.AddConnectivityEntity(node, doc);
                }
                else if (name.Equals(CHS_ConnectivityNodes.Indicator))
                {
                    AddIndicator(node, doc);
                }
            }

            // Every pin can be traced back to its owner by the pin id.
            foreach (var kv in doc.LC_Pins)
            {
                if (!doc.LC_ParentInfos.ContainsKey(kv.Key)) doc.LC_ParentInfos.Add(kv.Key, kv.Value.Parent);
            }
            return doc;
        }

        /// <summary>A connector, its pins, its symbol, its kind (the "type" attribute) and its mate.</summary>
        private void AddConnector(XmlElement node, L_ConnectivityDocument doc)
        {
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            var connector = new LC_Connector();
            CHS_Convertor.SetLogicConnectivityAttributes(connector, attrs);
            if (attrs.ContainsKey(CHS_ConnectivityAttrs.Type)) connector.SubType = attrs[CHS_ConnectivityAttrs.Type];
            if (attrs.ContainsKey(CHS_ConnectivityAttrs.MateReference)) connector.MateConnectorId = attrs[CHS_ConnectivityAttrs.MateReference];
            if (attrs.ContainsKey(CHS_ConnectivityAttrs.Owner))
            {
                connector.Parent.BaseId = attrs[CHS_ConnectivityAttrs.Owner];
                connector.Parent.TypeName = LC_Types.Indicator;
            }
            doc.LC_Connectors.Add(connector.BaseId, connector);

            foreach (var item in node.ChildNodes)
            {
                XmlElement sub = item as XmlElement;
                if (sub == null) continue;

                if (sub.Name.Equals(CHS_ConnectivityNodes.Pin))
                {
                    LC_Pin pin = AddPin(sub, connector.BaseId, LC_Types.Connector, doc);
                    connector.PinIds.Add(pin.BaseId);
                }
                else if (sub.Name.Equals(CHS_ConnectivityNodes.Symbolref))
                {
                    connector.SymbolId = CHS_Convertor.ToDictionary(sub)[CHS_Attrs.Symbol];
                }
                else if (sub.Name.Equals(CHS_ConnectivityNodes.ReferenceMate))
                {
                    Dictionary<string, string> mate = CHS_Convertor.ToDictionary(sub);
                    if (mate.ContainsKey(CHS_ConnectivityAttrs.Reference)) connector.MateConnectorId = mate[CHS_ConnectivityAttrs.Reference];
                }
            }
        }

        /// <summary>A device (or ground device), its pins and its symbol.</summary>
        private void AddDevice(XmlElement node, L_ConnectivityDocument doc)
        {
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            var device = new LC_Device();
            CHS_Convertor.SetLogicConnectivityAttributes(device, attrs);
            doc.LC_Devices.Add(device.BaseId, device);

            foreach (var item in node.ChildNodes)
            {
                XmlElement sub = item as XmlElement;
                if (sub == null) continue;

                if (sub.Name.Equals(CHS_ConnectivityNodes.Pin))
                {
                    LC_Pin pin = AddPin(sub, device.BaseId, LC_Types.Device, doc);
                    device.PinIds.Add(pin.BaseId);
                }
                else if (sub.Name.Equals(CHS_ConnectivityNodes.Symbolref))
                {
                    device.SymbolId = CHS_Convertor.ToDictionary(sub)[CHS_Attrs.Symbol];
                }
            }
        }

        /// <summary>A pin of a connector or device, with the pin it is connected to (if any).</summary>
        private LC_Pin AddPin(XmlElement node, string parentId, string parentType, L_ConnectivityDocument doc)
        {
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            var pin = new LC_Pin();
            CHS_Convertor.SetLogicConnectivityAttributes(pin, attrs);
            pin.Parent.BaseId = parentId;
            pin.Parent.TypeName = parentType;
            if (attrs.ContainsKey(CHS_ConnectivityAttrs.ConnectedPin)) pin.ConnectedPinId = attrs[CHS_ConnectivityAttrs.ConnectedPin];
            doc.LC_Pins.Add(pin.BaseId, pin);
            return pin;
        }

        /// <summary>An indicator that stands on its own (indicators inside multicores come with them).</summary>
        private void AddIndicator(XmlElement node, L_ConnectivityDocument doc)
        {
            Dictionary<string, string> attrs = CHS_Convertor.ToDictionary(node);
            var indicator = new LC_Indicator();
            CHS_Convertor.SetLogicConnectivityAttributes(indicator, attrs);
            if (attrs.ContainsKey(CHS_ConnectivityAttrs.Type)) indicator.Type = attrs[CHS_ConnectivityAttrs.Type];
            if (!doc.LC_Indicators.ContainsKey(indicator.BaseId)) doc.LC_Indicators.Add(indicator.BaseId, indicator);
        }
    }
}
