/*
 * Takes the wire-with-device list panel and the connector list panel, checks each input, and reads
 * the wires and connectors grouped per key from them. If any check fails it shows a localized
 * caption for the screen concerned and stops. Otherwise it creates an empty connector-id list for
 * each key of the wire map and builds an XML element name for each.
 */
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using MongoDB.Bson;
using ReportResult.Gui;
using System.Collections.Generic;
using System.Xml;

namespace CircuitDesignPresentor.Gui.Report.UI
{
    public class XMLHelper
    {
        public XMLHelper()
        {
        }

        /// <summary>
        /// Each failed check shows the caption for the wire screen or the connector screen and
        /// returns, so later steps always have non-null panels and maps.
        /// </summary>
        public void Run(XtraUserControl ucWireDevlist, XtraUserControl ucConnlist)
        {
            Dictionary<string, List<WireData>> wirePerHncMap = new Dictionary<string, List<WireData>>();
            Dictionary<string, List<ConnectorData>> connPerHncMap = new Dictionary<string, List<ConnectorData>>();

            Dictionary<string, List<string>> connectorIdPerHncMap = new Dictionary<string, List<string>>();

            Localization.MenuLocalizer menuLocal = Localization.LocalizerUtil.GetMenuLocalizer();

            if (ucWireDevlist == null)
            {
                string capWDL = menuLocal.GetCaption(LocalizationPackage.MenuStrings.WIRE_DEVICE_LIST_SCREEN);
                XtraMessageBox.Show(capWDL);
                return;
            }
            if (ucConnlist == null)
            {
                string capCL = menuLocal.GetCaption(LocalizationPackage.MenuStrings.CONNECTOR_LIST_SCREEN);
                XtraMessageBox.Show(capCL);
                return;
            }

            // The as casts give null when a control is of another type; the checks below treat
            // that like a missing control.
            PnlWireListWithDevice ucW = ucWireDevlist as PnlWireListWithDevice;
            PnlConnectorList ucC = ucConnlist as PnlConnectorList;

            if (ucW == null)
            {
                string capWDL = menuLocal.GetCaption(LocalizationPackage.MenuStrings.WIRE_DEVICE_LIST_SCREEN);
                XtraMessageBox.Show(capWDL);
                return;
            }

            if (ucC == null)
            {
                string capCL = menuLocal.GetCaption(LocalizationPackage.MenuStrings.CONNECTOR_LIST_SCREEN);
                XtraMessageBox.Show(capCL);
                return;
            }


            wirePerHncMap = ucW.GetWiresPerHnc();
            connPerHncMap = ucC.GetConnectorListPerHnc();

            if (wirePerHncMap == null)
            {
                string capWDL = menuLocal.GetCaption(LocalizationPackage.MenuStrings.WIRE_DEVICE_LIST_SCREEN);
                XtraMessageBox.Show(capWDL);
                return;
            }
            if (connPerHncMap == null)
            {
                string capCL = menuLocal.GetCaption(LocalizationPackage.MenuStrings.CONNECTOR_LIST_SCREEN);
                XtraMessageBox.Show(capCL);
                return;
            }

            // Only keys of the wire map are visited. The ContainsKey check keeps a key from being
            // added twice, which Dictionary.Add would reject with an exception.
            foreach (KeyValuePair<string, List<WireData>> wirePerHnc in wirePerHncMap)
            {
                if (!connectorIdPerHncMap.ContainsKey(wirePerHnc.Key))
                {
                    connectorIdPerHncMap.Add(wirePerHnc.Key, new List<string>());
                   
                    string envelopeStartElementName = GetxmlElementStartString("SOAP_ENV:Envelope");
                }
            }
        }

        /// <summary>
        /// Creates an element in a new XmlDocument and returns its qualified name. For
        /// "SOAP_ENV:Envelope", CreateElement takes SOAP_ENV as the prefix, and Name gives back the
        /// same string. An invalid XML name makes CreateElement throw XmlException.
        /// </summary>
        public string GetxmlElementStartString(string ElementName)
        {
            XmlDocument xd = new XmlDocument();
            XmlNode element1 = xd.CreateElement(ElementName);
            return  element1.Name.ToString();
        }
    }
}
