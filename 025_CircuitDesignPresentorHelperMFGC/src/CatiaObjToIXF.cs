/*
 * Builds a wire-harness model of harnesses, connectors, splices, wires and their pins, and writes
 * it out as IXF XML text wrapped in a SOAP envelope. The model is filled in one of two ways: from
 * a Harness passed to the constructor followed by the Add and Relation methods, or by parsing an
 * existing IXF file in two passes, objects first and links second. Top-level objects live in one
 * list, while pins and link objects hang off the connector, splice or wire that owns them, and
 * GenXMLText writes them beneath their owners. SyncCataiaID can replace ids with values read from
 * parameters of a running CATIA product tree, matched by name and type. Saving needs at least two
 * objects that are neither harness nor wire, and at least one wire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Diagnostics;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    public class CatiaObjToIXF
    {
        #region XML틀
        /// <summary>
        /// XML 최상단에 작성되어야 할 내용.
        /// </summary>
        /// <returns></returns>
        private string XMLHeader()
        {
            // Each line ends with CRLF. The envelope opens SOAP_ENV:Body and leaves it open so
            // object elements can follow, which is why XMLFooter must be appended after the object
            // text.
            string t;

            t = "";
            t = t + @"<SOAP_ENV:Envelope " + "\r\n";
            t = t + @" xmlns:NS1 = ""CATIA /V5/Electrical/1.0 """ + "\r\n";
            t = t + @" xmlns:NS2 = ""http://www.ixfstd.org/std/ns/core/classBehaviors/links/1.0""" + "\r\n";
            t = t + @" xmlns:ixf = ""http://www.ixfstd.org/std/ns/core/1.0""" + "\r\n";
            t = t + @" xmlns:tns = ""IXF_Schema.xsd""" + "\r\n";
            t = t + @" xmlns:xsi = ""http://www.w3.org/2001/XMLSchema-instance""" + "\r\n";
            t = t + @" xmlns:SOAP_ENV = ""http://schemas.xmlsoap.org/soap/envelope/""" + "\r\n";
            t = t + @" xsi:schemaLocation = ""IXF_Schema.xsd ElectricalSchema.xsd"">" + "\r\n";
            t = t + @" <SOAP_ENV:Body> " + "\r\n";

            return t;
        }

        /// <summary>
        /// XML 최하단에 작성되어야 할 내용.
        /// </summary>
        /// <returns></returns>
        private string XMLFooter()
        {
            string t;

            t = "";
            // Closes exactly the Body and Envelope elements that XMLHeader leaves open, so the two
            // must be emitted as a pair around the object text.
            t = t + @" </SOAP_ENV:Body> " + "\r\n";
            t = t + @"</SOAP_ENV:Envelope>" + "\r\n";

            return t;
        }

        #endregion

        #region Property & Attribute

        /// <summary>
        /// Holds the top-level objects (harnesses, connectors, splices and wires) in insertion
        /// order, which is also the order GenXMLText writes them. Pins and link objects are reached
        /// through their owners, and the lookup methods below check only the four top-level types,
        /// so they never return a pin or a link.
        /// </summary>
        private List<CadXMLObject> cadXMLObjects = new List<CadXMLObject>();
        /// <summary>
        /// Set by the Harness constructor or by AddHaness, and AddWire attaches each new wire to
        /// it. The file-loading constructor keeps its parsed harness in a local variable instead,
        /// so this field stays null after loading.
        /// </summary>
        private Harness XmlGlovalharness = null;

        public enum TYPE
        {
            Connector = 10,
            Splice = 20,
            Wire = 30,
            Pin = 40
        }

        #endregion

        #region 생성자


        /// <summary>
        /// Harness 정보를 이용하여 cadXML을 생성하는 생성자. (기존의 XML을 불러오지 않고, Routing을 하듯이 Construction을 함수를 이용하여 XML 생성)
        /// </summary>
        /// <param name="harness"></param>
        public CatiaObjToIXF(Harness harness)
        {
            // The harness becomes both the default for AddWire and the first entry of the object
            // list, so GenXMLText writes it first.
            XmlGlovalharness = harness;
            cadXMLObjects.Clear();
            cadXMLObjects.Add(XmlGlovalharness);
        }

        /// <summary>
        /// 기존의 XML 경로를 이용하여 cadXML을 불러오는 생성자
        /// </summary>
        /// <param name="XmlPath"></param>
        public CatiaObjToIXF(string XmlPath)
        {
            //밑의 파일을 읽어 Object를 먼저 생성
            XmlDocument doc = new XmlDocument();
            // XmlDocument.Load throws on a missing file or on malformed XML, and this constructor
            // does not catch the exception.
            doc.Load(XmlPath);

            Harness harness = null;
            // Pins are kept in this local list rather than in cadXMLObjects. They become reachable
            // only when the second pass attaches them to a connector, splice or wire, so a pin
            // that no link refers to is not written out.
            List<Pin> pins = new List<Pin>(); //Link 생성시 Pin을 Link에 연결

            // GetElementsByTagName matches the qualified name, so only elements written with the
            // ixf prefix are read. Both passes below walk this same node list.
            XmlNodeList objectNodes = doc.GetElementsByTagName("ixf:object");

            foreach (XmlNode n in objectNodes)
            { //object 단위로 루프를 돈다.
                string type1 = null;
                string id1 = null;

                //attrName의 내용이 null일 경우, 해당 노드가 없을 경우에는 예외
                if (XMLAttr(n, "xsi:type") != null && XMLAttr(n, "id") != null)
                {
                    // The tns: prefix is stripped so the type can be compared against bare names,
                    // for example tns:Connector becomes Connector.
                    type1 = XMLAttr(n, "xsi:type").Replace("tns:", ""); //Type : Connector, Splice, Wire, Harness, Pin ...
                    id1 = XMLAttr(n, "id"); //노드의 ID : W1C1E1-40, W1C1E1 ...
                }

                //Attr가 없을 경우.
                if (type1 == null || id1 == null)
                {
                    continue; //다음 Node확인
                }
                else
                {
                    // First pass: create one model object for each non-link element, so that the
                    // second pass can resolve href references wherever the referenced object
                    // appears in the file. Link types and unknown types do nothing in this pass.
                    if (type1.Equals("Harness"))
                    { //Type이 Harness일 경우
                        // Each Harness element overwrites this local. When a file holds several
                        // harnesses, the last one becomes the default that is assigned to unlinked
                        // wires at the end.
                        harness = new Harness();
                        harness.id = id1;

                        string name = null;

                        XmlNode nameNode = n.SelectSingleNode("*[local-name()='Name']"); //해당 노드에서 Name Element를 찾는다.
                        if (nameNode != null)
                            name = n.SelectSingleNode("*[local-name()='Name']").InnerText;  //Name 내용 얻기.

                        // An empty or missing Name leaves the property null. The same rule applies
                        // to every optional field read below.
                        if (name != null && !name.Equals(""))
                        { //null이 아닐 경우
                            harness.Name = name;
                        }

                        cadXMLObjects.Add(harness);

                    }
                    else if (type1.Equals("Connector"))
                    { //Type이 Connector일 경우

                        // Setting id before Name matters: the Name setter copies the name into id
                        // only while id is null, so the id from the file is kept.
                        Connector connector = new Connector();
                        connector.id = id1;

                        XmlNode nameNode = n.SelectSingleNode("*[local-name()='Name']"); //해당 노드에서 Name Element를 찾는다.
                        // PartNumber is read from the Product child element, and the match is by
                        // local name so any namespace prefix is accepted.
                        XmlNode productNode = n.SelectSingleNode("*[local-name()='Product']/*[local-name()='PartNumber']"); //해당 노드에서 Name Element를 찾는다.

                        string name = null;
                        string pn = null;

                        if (nameNode != null)
                            name = nameNode.InnerText;  //Name 내용 얻기.

                        if (name != null && !name.Equals(""))
                        { //null이 아닐 경우
                            connector.Name = name;
                        }

                        if (productNode != null)
                            pn = productNode.InnerText;  //PartNunmber 내용 얻기.

                        if (pn != null && !pn.Equals(""))
                        { //null이 아닐 경우
                            connector.PartNumber = pn;
                        }

                        cadXMLObjects.Add(connector);

                    }
                    else if (type1.Equals("Wire"))
                    { //Type이 Wire일 경우
                        // A wire reads OuterDiameter and Color from its nested Wire element.
                        // Length is not read from the file.
                        Wire wire = new Wire();
                        wire.id = id1;

                        string name = null;
                        string od = null;
                        string color = null;

                        XmlNode nameNode = n.SelectSingleNode("*[local-name()='Name']"); //해당 노드에서 Name Element를 찾는다.
                        if (nameNode != null)
                            name = nameNode.InnerText;  //Name 내용 얻기.

                        if (name != null && !name.Equals(""))
                        { //null이 아닐 경우
                            wire.Name = name;
                        }

                        XmlNode diameterNode = n.SelectSingleNode("*[local-name()='Wire']/*[local-name()='OuterDiameter']"); //해당 노드에서 Name Element를 찾는다.
                        if (diameterNode != null)
                            od = diameterNode.InnerText;  //OuterDiameter 내용 얻기.

                        if (od != null && !od.Equals(""))
                        { //null이 아닐 경우
                            wire.OuterDiameter = od;
                        }

                        XmlNode colorNode = n.SelectSingleNode("*[local-name()='Wire']/*[local-name()='Color']"); //해당 노드에서 Name Element를 찾는다.
                        if (colorNode != null)
                            color = colorNode.InnerText;  //Color 내용 얻기.

                        if (color != null && !color.Equals(""))
                        { //null이 아닐 경우
                            wire.Color = color;
                        }

                        cadXMLObjects.Add(wire);

                    }
                    else if (type1.Equals("Splice"))
                    { //Type이 Splice일 경우

                        // A new Splice already owns a default pin named Termination1. A DeviceLink
                        // in the second pass replaces it with the pin parsed from the file.
                        Splice splice = new Splice();
                        splice.id = id1;

                        XmlNode nameNode = n.SelectSingleNode("*[local-name()='Name']"); //해당 노드에서 Name Element를 찾는다.
                        XmlNode productNode = n.SelectSingleNode("*[local-name()='Product']/*[local-name()='PartNumber']"); //해당 노드에서 Name Element를 찾는다.

                        string name = null;
                        string pn = null;

                        if (nameNode != null)
                            name = nameNode.InnerText;  //Name 내용 얻기.

                        if (name != null && !name.Equals(""))
                        { //null이 아닐 경우
                            splice.Name = name;
                        }

                        if (productNode != null)
                            pn = productNode.InnerText;  //PartNunmber 내용 얻기.

                        if (pn != null && !pn.Equals(""))
                        { //null이 아닐 경우
                            splice.PartNumber = pn;
                        }

                        cadXMLObjects.Add(splice);

                    }
                    else if (type1.Equals("Pin"))
                    { //Type이 Pin일 경우

                        // Pins go only into the local list and never into cadXMLObjects, which is
                        // why the link pass looks them up with getPinByID.
                        Pin pin = new Pin();
                        pin.id = id1;

                        string name = null;

                        XmlNode nameNode = n.SelectSingleNode("*[local-name()='Name']"); //해당 노드에서 Name Element를 찾는다.
                        if (nameNode != null)
                            name = nameNode.InnerText;  //Name 내용 얻기.

                        if (name != null && !name.Equals(""))
                        { //null이 아닐 경우
                            pin.Name = name;
                        }

                        pins.Add(pin);
                    }
                }
            }

            // Second pass: builds the links between the objects created above. Every object
            // element is visited again, but only the DeviceLink, WireLink and HarnessLink types
            // act. A link whose ends cannot be resolved is skipped with continue.
            foreach (XmlNode n in objectNodes)
            { //object 단위로 루프를 돈다.
                string type1 = null;
                string id1 = null;

                //attrName의 내용이 null일 경우, 해당 노드가 없을 경우에는 예외
                if (XMLAttr(n, "xsi:type") != null && XMLAttr(n, "id") != null)
                {
                    type1 = XMLAttr(n, "xsi:type").Replace("tns:", ""); //Type : TerminalLug, ButtSplice, Wire, Harness, Pin ...
                    id1 = XMLAttr(n, "id"); //노드의 ID : W1C1E1-40, W1C1E1 ...
                }
             
                //Attr가 없을 경우.
                if (type1 == null || id1 == null)
                {
                    continue; //다음 Node확인
                }
                else
                {
                    if (type1.Equals("DeviceLink") || type1.Equals("WireLink") || type1.Equals("HarnessLink"))
                    { //Type이 DeviceLink일 경우

                        // Both ends come from the link/object1 and link/object2 children. If
                        // either child is missing, object1 and object2 stay null and none of the
                        // three branches below acts.
                        XmlNode o1 = n.SelectSingleNode("*[local-name()='link']/*[local-name()='object1']"); //해당 노드의 Link Element를 찾는다.
                        XmlNode o2 = n.SelectSingleNode("*[local-name()='link']/*[local-name()='object2']"); //해당 노드의 Link Element를 찾는다.

                        string object1 = null;
                        string object2 = null;

                        if (o1 != null && o2 != null)
                        { //Node가 널이 아닐 경우
                            // href values are local references such as #W1C1E1, so every # is
                            // removed to get the id to look up. A missing href attribute gives
                            // null.
                            object1 = XMLAttr(o1, "href")?.Replace("#",""); //object1의 내용(href)인 W1C1E1-40, W1C1E1 등의 값 얻기.
                            object2 = XMLAttr(o2, "href")?.Replace("#", ""); //object1의 내용인 W1C1E1-40, W1C1E1 등의 값 얻기.
                        }

                        if (type1.Equals("DeviceLink"))
                            if (object1 != null && object2 != null)
                            { //null이 아닐 경우


                                // The first end is tried among top-level objects, then among pins.
                                // The second end is then looked up in the other set: among objects
                                // when the first end is a pin, otherwise among pins. So the two
                                // ends are always looked up in different sets.
                                CadXMLObject cadObj1 = getObjectByID(object1);
                                if (cadObj1 == null)
                                    cadObj1 = getPinByID(pins, object1); //Pin의 경우는 별도로 확인.

                                CadXMLObject cadObj2 = null;

                                if (cadObj1 is Pin) //Pin일 경우.
                                    cadObj2 = getObjectByID(object2);
                                else
                                    cadObj2 = getPinByID(pins, object2);  //Pin의 경우는 별도로 확인.

                                if(cadObj1 == null || cadObj2 == null)
                                {
                                    continue;
                                }

                                if(cadObj1 is Pin && cadObj2 is Pin)
                                {
                                    continue;
                                }

                                //cadObj1, cadObj2 둘중의 하나는 Pin타입이여야 한다.
                                if (cadObj1 is Pin)
                                {
                                    if (cadObj2 is Connector)
                                    {
                                        // The parsed DeviceLink keeps its id from the file.
                                        // Connector.AddPin appends the pin and the link to
                                        // parallel lists, so the pin's index matches its link's
                                        // index.
                                        DeviceLink deviceLink = new DeviceLink(cadObj2 as Connector, cadObj1 as Pin);
                                        deviceLink.id = id1;
                                        (cadObj2 as Connector).AddPin(cadObj1 as Pin, deviceLink);
                                    }
                                    else if (cadObj2 is Splice)
                                    {
                                        (cadObj2 as Splice).pin = cadObj1 as Pin;
                                        // A splice has a single pin slot, so a later DeviceLink to
                                        // the same splice replaces both the pin and the stored
                                        // link.
                                        DeviceLink deviceLink = new DeviceLink(cadObj2 as Splice, cadObj1 as Pin);
                                        deviceLink.id = id1;
                                        (cadObj2 as Splice).deviceLink = deviceLink;
                                    }
                                }
                                else if (cadObj2 is Pin)
                                {
                                    if (cadObj1 is Connector)
                                    {
                                        DeviceLink deviceLink = new DeviceLink(cadObj1 as Connector, cadObj2 as Pin);
                                        deviceLink.id = id1;
                                        (cadObj1 as Connector).AddPin(cadObj2 as Pin, deviceLink);
                                    }
                                    else if (cadObj1 is Splice)
                                    {
                                        (cadObj1 as Splice).pin = cadObj2 as Pin;
                                        DeviceLink deviceLink = new DeviceLink(cadObj1 as Splice, cadObj2 as Pin);
                                        deviceLink.id = id1;
                                        (cadObj1 as Splice).deviceLink = deviceLink;
                                    }
                                }
                                else
                                {
                                    //pin타입이 존재하지 않는 경우.
                                    continue;
                                }
                            }

                        if (type1.Equals("WireLink"))
                            if (object1 != null && object2 != null)
                            { //null이 아닐 경우

                                // WireLink ends may appear in either order, so each end is tried
                                // among objects first and then among pins.
                                CadXMLObject cadObj1 = getObjectByID(object1);
                                CadXMLObject cadObj2 = getObjectByID(object2);

                                if (cadObj1 == null)
                                    cadObj1 = getPinByID(pins, object1); //Pin의 경우는 별도로 확인.
                                if (cadObj2 == null)
                                    cadObj2 = getPinByID(pins, object2); //Pin의 경우는 별도로 확인.

                                if(cadObj1 == null || cadObj2 == null)
                                {
                                    continue;
                                }

                                // At least one end must be a Wire. A pair such as connector and
                                // pin is skipped here, and the else branch below ignores any other
                                // pairing that is not wire with pin, for example wire with wire.
                                if (!(cadObj1 is Wire) && !(cadObj2 is Wire))
                                {
                                    continue;
                                }

                                //cadObj1, cadObj2 둘중의 하나는 Wire타입이여야 한다.
                                if (cadObj1 is Wire && cadObj2 is Pin)
                                {
                                    WireLink wireLink = new WireLink(cadObj1 as Wire, cadObj2 as Pin);
                                    wireLink.id = id1;
                                    // The first WireLink for a wire fills pin1 and wireLink1, and
                                    // the second fills pin2 and wireLink2. Once both are filled,
                                    // further WireLinks for that wire are not stored. Keeping the
                                    // parsed link object means the link id from the file is
                                    // written back on output.
                                    if ((cadObj1 as Wire).pin1 == null)
                                    {
                                        (cadObj1 as Wire).pin1 = cadObj2 as Pin;
                                        (cadObj1 as Wire).wireLink1 = wireLink;
                                    }
                                    else if ((cadObj1 as Wire).pin2 == null)
                                    {
                                        (cadObj1 as Wire).pin2 = cadObj2 as Pin;
                                        (cadObj1 as Wire).wireLink2 = wireLink;
                                    }
                                }
                                else if (cadObj1 is Pin && cadObj2 is Wire)
                                {
                                    WireLink wireLink = new WireLink(cadObj2 as Wire, cadObj1 as Pin);
                                    wireLink.id = id1;
                                    if ((cadObj2 as Wire).pin1 == null)
                                    {
                                        (cadObj2 as Wire).pin1 = cadObj1 as Pin;
                                        (cadObj2 as Wire).wireLink1 = wireLink;
                                    }
                                    else if ((cadObj2 as Wire).pin2 == null)
                                    {
                                        (cadObj2 as Wire).pin2 = cadObj1 as Pin;
                                        (cadObj2 as Wire).wireLink2 = wireLink;
                                    }
                                }
                                else
                                {
                                    //링크가 연결되서는 안되는 오류발생 (WireLink)
                                }
                            }

                        if (type1.Equals("HarnessLink"))
                            if (object1 != null && object2 != null)
                            { //null이 아닐 경우

                                // HarnessLink ends are looked up only among top-level objects,
                                // because neither end of such a link is a pin.
                                CadXMLObject cadObj1 = getObjectByID(object1);
                                CadXMLObject cadObj2 = getObjectByID(object2);

                                if(cadObj1 == null || cadObj2 == null)
                                {
                                    continue;
                                }

                                // Only a harness paired with a wire, in either order, creates a
                                // link: these checks and the else branch below drop every other
                                // pairing. For example, wire with wire or connector with wire does
                                // nothing.
                                if (!(cadObj1 is Wire) && !(cadObj2 is Wire))
                                {
                                    continue;
                                }

                                if (cadObj1 is Harness && !(cadObj2 is Wire))
                                {
                                    continue; ;
                                }

                                if (cadObj1 is Wire && !(cadObj2 is Harness))
                                {
                                    continue;
                                }

                                if (cadObj1 is Harness && cadObj2 is Wire)
                                {
                                    // The wire stores both the link, so its id from the file is
                                    // reused on output, and the harness it belongs to.
                                    HarnessLink harnessLink = new HarnessLink(cadObj1 as Harness, cadObj2 as Wire);
                                    harnessLink.id = id1;
                                    (cadObj2 as Wire).harnessLink = harnessLink;
                                    (cadObj2 as Wire).harness = cadObj1 as Harness;

                                }
                                else if (cadObj1 is Wire && cadObj2 is Harness)
                                {
                                    HarnessLink harnessLink = new HarnessLink(cadObj2 as Harness, cadObj1 as Wire);
                                    harnessLink.id = id1;
                                    (cadObj1 as Wire).harnessLink = harnessLink;
                                    (cadObj1 as Wire).harness = cadObj2 as Harness;
                                }
                                else
                                {
                                    //링크가 연결되서는 안되는 오류발생 (HarnessLink)
                                }
                            }
                    }
                }
            }


            // Wires that had no HarnessLink in the file are assigned the last parsed harness, and
            // their HarnessLink is created with an id ending in -HL when XML is generated. When
            // the file has no harness, such wires are written without a harness link.
            if (harness != null)
            {
                foreach (CadXMLObject obj in cadXMLObjects)
                {
                    if (obj is Wire)
                    {
                        Wire wire = obj as Wire;
                        if (wire.harness == null)
                            wire.harness = harness;
                    }
                }
            }

            // Generating the text here may create HarnessLink and splice DeviceLink objects that
            // the file lacked. From this point on, their generated ids are fixed on the model.
            GenXMLText();

        }


        #endregion

        #region Method

        /// <summary>
        /// Writes the header, then each top-level object in list order, then the footer. The casts
        /// are needed because each subclass hides GenXML with new rather than overriding it, so a
        /// call through a CadXMLObject reference would return an empty string. Connectors, splices
        /// and wires also emit their pins and links, while a harness emits only itself. Wire and
        /// splice output may create link objects on the first call, and later calls reuse them.
        /// </summary>
        public string GenXMLText()
        {
            string strXML = "";

            strXML = strXML + XMLHeader() + "\r\n";

            foreach (CadXMLObject obj in cadXMLObjects)
            {
                if (obj is Harness)
                {
                    strXML = strXML + (obj as Harness).GenXML() + "\r\n";
                }
                else if (obj is Connector)
                {
                    strXML = strXML + (obj as Connector).GenXMLWithLink() + "\r\n";
                }
                else if (obj is Splice)
                {
                    strXML = strXML + (obj as Splice).GenXMLWithLink() + "\r\n";
                }
                else if (obj is Wire)
                {
                    strXML = strXML + (obj as Wire).GenXMLWithLink() + "\r\n";
                }
            }

            strXML = strXML + XMLFooter();

            return strXML;
        }

        /// <summary>
        /// Attaches one connector pin to a wire, with both found by exact name. ConnectorPinOrder
        /// is 1-based into the connector's pin list. wireReleateSequence 0 fills the first empty
        /// end, 1 sets pin1, and 2 or any other value sets pin2, overwriting what was there. It
        /// returns false without any change when the pin order is below 1 or beyond the pin count.
        /// </summary>
        public bool RelationWireConnector(string WireName, string ConnectorName, int ConnectorPinOrder, int wireReleateSequence = 0, string newConnectorName = "")
        {
            bool bRtn = false;
            Wire wire = null;
            Connector connector = null;

            // The loop has no break, so when several wires or connectors share a name, the last
            // one in the list is used.
            foreach (CadXMLObject co in cadXMLObjects)
            {
                if (co is Wire)
                {
                    Wire tw = co as Wire;
                    if (tw.Name.Equals(WireName))
                        wire = tw;
                }
                if (co is Connector)
                {
                    Connector tc = co as Connector;
                    if (tc.Name.Equals(ConnectorName))
                        connector = tc;
                }
            }

            // Example: for a connector with 4 pins, ConnectorPinOrder 5 fails the count check and
            // returns false, while order 4 selects pins[3].
            if (ConnectorPinOrder < 1) //No Pin Connect with Wire.
                return bRtn;
            else if (connector.pins.Count < ConnectorPinOrder)
            { //Connector's pin lower then ConnectorPinOrder count.
                return bRtn;
            }
            else
            {
                if (wireReleateSequence == 0)
                {
                    // In fill mode the result is true only when a free end existed. Example: with
                    // pin1 already set and pin2 empty, order 2 sets pin2 to pins[1] and returns
                    // true. With both ends set, nothing changes and false is returned.
                    bRtn = wire.pin1 == null || wire.pin2 == null;
                    if (wire.pin1 == null)
                        wire.pin1 = connector.pins[ConnectorPinOrder - 1];
                    else if (wire.pin2 == null)
                        wire.pin2 = connector.pins[ConnectorPinOrder - 1];
                }
                else if (wireReleateSequence == 1)
                {
                    wire.pin1 = connector.pins[ConnectorPinOrder - 1];
                    bRtn = true;
                }
                else if (wireReleateSequence == 2)
                {
                    wire.pin2 = connector.pins[ConnectorPinOrder - 1];
                    bRtn = true;
                }
                else
                {
                    wire.pin2 = connector.pins[ConnectorPinOrder - 1];
                    bRtn = true;
                }

                // Renaming goes through SetName, which also rewrites every pin id and device link
                // id. It runs whenever the pin order was valid, even in fill mode when no end was
                // free.
                if (newConnectorName != null && !newConnectorName.Equals(""))
                {
                    connector.SetName(newConnectorName);
                }

                return bRtn;
            }
        }

        /// <summary>
        /// Connects a wire end to the single pin of a splice found by name. Sequence 1 or 2 sets
        /// that end directly when the splice has a pin. Otherwise the pin fills the first empty
        /// end, and when both ends are taken it replaces pin1. The result reports whether the
        /// splice had a pin.
        /// </summary>
        public bool RelationWireSplice(string WireName, string SpliceName, int wireReleateSequence = 0, string newSpliceID = "")
        {
            bool bRtn = false;
            Wire wire = null;
            Splice splice = null;

            foreach (CadXMLObject co in cadXMLObjects)
            {
                if (co is Wire)
                {
                    Wire tw = co as Wire;
                    if (tw.Name.Equals(WireName))
                        wire = tw;
                }
                if (co is Splice)
                {
                    Splice ts = co as Splice;
                    if (ts.Name.Equals(SpliceName))
                        splice = ts;
                }
            }

            // Example: sequence 2 overwrites pin2 even when both ends are already set, while
            // sequence 0 with both ends set overwrites pin1 instead.
            if (wireReleateSequence == 1 && splice.pin != null)
            {
                wire.pin1 = splice.pin;
                bRtn = true;
            }
            else if (wireReleateSequence == 2 && splice.pin != null)
            {
                wire.pin2 = splice.pin;
                bRtn = true;
            }
            else
            {
                bRtn = splice.pin != null;
                if (wire.pin1 == null)
                    wire.pin1 = splice.pin;
                else if (wire.pin2 == null)
                    wire.pin2 = splice.pin;
                else
                    wire.pin1 = splice.pin;
            }

            // SetId changes the splice id and its pin id together; for example, S1 gives pin id
            // S1-1.
            if (newSpliceID != null && !newSpliceID.Equals(""))
            {
                splice.SetId(newSpliceID);
            }

            return bRtn;
        }


        /// <summary>
        /// Routes to RelationWireConnector or RelationWireSplice depending on which kind of object
        /// carries ToObjectName. ConnectorPinOrder matters only for connectors, and newObjectName
        /// becomes either a connector name or a splice id. It returns false when no connector or
        /// splice has that name.
        /// </summary>
        public bool RelationWire(string WireName, int wireReleateSequence, string ToObjectName, int ConnectorPinOrder = 0, string newObjectName = "")
        { //WireRelateSequnce값 : 0 일 경우 Wire의 Pin1, Pin2가 차는 순서대로 연결, 값이 1 또는 2 일 경우 Wire의 Pin1 또는 Pin2에 연결.

            Wire wire = null;
            CadXMLObject cadObj = null;

            foreach (CadXMLObject co in cadXMLObjects)
            {
                if (co is Wire)
                {
                    Wire tw = co as Wire;
                    if (tw.Name.Equals(WireName))
                        wire = tw;
                }
                if (co is Connector)
                {
                    Connector tc = co as Connector;
                    if (tc.Name.Equals(ToObjectName))
                        cadObj = tc;
                }
                // Splices are checked after connectors in each iteration, and later list entries
                // overwrite earlier ones. So when a name is shared, the last matching entry
                // decides the route.
                if (co is Splice)
                {
                    Splice ts = co as Splice;
                    if (ts.Name.Equals(ToObjectName))
                        cadObj = ts;
                }
            }

            if (cadObj is Connector)
            {
                return RelationWireConnector(WireName, ToObjectName, ConnectorPinOrder, wireReleateSequence, newObjectName);
            }
            else if (cadObj is Splice)
            {
                return RelationWireSplice(WireName, ToObjectName, wireReleateSequence, newObjectName);
            }
            else
                return false;
        }


        /// <summary>
        /// Connects pin1 of the wire to the first object and pin2 to the second by forcing
        /// sequences 1 and 2, and never renames anything. It returns true only when both halves
        /// succeed. An unknown name leaves its half false, but the other half is still applied.
        /// </summary>
        public bool RelationWire(string WireName, string ToObjectName1, string ToObjectName2, int ConnectorPinOrder1 = 0, int ConnectorPinOrder2 = 0) { //Wire의 Pin1, Pin2가 차는 순서대로 연결.

            Wire wire = null;
            CadXMLObject cadObj1 = null;
            CadXMLObject cadObj2 = null;

            bool bRtn1 = false;
            bool bRtn2 = false;

            foreach (CadXMLObject co in cadXMLObjects)
            {
                if (co is Wire)
                {
                    Wire tw = co as Wire;
                    if (tw.Name.Equals(WireName))
                        wire = tw;
                }
                if (co is Connector)
                {
                    Connector tc = co as Connector;
                    if (tc.Name.Equals(ToObjectName1))
                        cadObj1 = tc;
                    if (tc.Name.Equals(ToObjectName2))
                        cadObj2 = tc;
                }
                if (co is Splice)
                {
                    Splice ts = co as Splice;
                    if (ts.Name.Equals(ToObjectName1))
                        cadObj1 = ts;
                    if (ts.Name.Equals(ToObjectName2))
                        cadObj2 = ts;
                }
            }

            // The type found in the scan picks which helper runs, and each helper repeats the name
            // lookup itself.
            if (cadObj1 != null && cadObj1 is Connector)
            {
                bRtn1 = RelationWireConnector(WireName, ToObjectName1, ConnectorPinOrder1, 1, "");
            }
            else if (cadObj1 != null && cadObj1 is Splice)
            {
                bRtn1 = RelationWireSplice(WireName, ToObjectName1, 1, "");
            }

            if (cadObj2 != null && cadObj2 is Connector)
            {
                bRtn2 = RelationWireConnector(WireName, ToObjectName2, ConnectorPinOrder2, 2, "");
            }
            else if (cadObj2 != null && cadObj2 is Splice)
            {
                bRtn2 = RelationWireSplice(WireName, ToObjectName2, 2, "");
            }

            return bRtn1 && bRtn2;
        }

        /// <summary>
        /// Returns the first wire, connector, splice or harness whose Name equals the argument, in
        /// list order, or null. Unlike the Relation methods, the first match wins here.
        /// </summary>
        public CadXMLObject getObjectByName(string name)
        {
            foreach (CadXMLObject cadObj in cadXMLObjects)
            {
                if (cadObj is Wire)
                {
                    if ((cadObj as Wire).Name.Equals(name))
                    {
                        return cadObj as Wire;
                    }
                }
                else if (cadObj is Connector)
                {
                    if ((cadObj as Connector).Name.Equals(name))
                    {
                        return cadObj as Connector;
                    }
                }
                else if (cadObj is Splice)
                {
                    if ((cadObj as Splice).Name.Equals(name))
                    {
                        return cadObj as Splice;
                    }
                }
                else if (cadObj is Harness)
                {
                    if ((cadObj as Harness).Name.Equals(name))
                    {
                        return cadObj as Harness;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Name으로 CadXMLObject를 찾고, ObjectType에 Type명을 저장한다.
        /// </summary>
        /// <param name="name"></param> 찾으려는 Object의 Name : Connector 또는 Splice또는 Wire의 Name
        /// <param name="ObjectType"></param> Connector(or)Splice(or)Wire
        /// <returns></returns>
        public CadXMLObject getObjectByName(string name, ref string ObjectType)
        {
            // A type name is reported only for a wire, connector or splice. A harness match
            // returns null and leaves ObjectType as it was passed in.
            CadXMLObject cadObj = getObjectByName(name);
            if (cadObj == null)
            {
                ObjectType = null;
                return null;
            }

            if (cadObj is Wire)
            {
                ObjectType = "Wire";
                return cadObj as Wire;
            }
            else if (cadObj is Connector)
            {
                ObjectType = "Connector";
                return cadObj as Connector;
            }
            else if (cadObj is Splice)
            {
                ObjectType = "Splice";
                return cadObj as Splice;
            }
            else
                return null;
        }

        /// <summary>
        /// Linear search by id within the pins gathered while loading a file. The ids are compared
        /// with ==, which is value equality for strings.
        /// </summary>
        private Pin getPinByID(List<Pin> Pins, string id)
        {
            foreach (Pin pin in Pins)
            {
                if (pin.id == id)
                {
                    return pin;
                }
            }
            return null;
        }

        /// <summary>
        /// Same scan as getObjectByName but on id, and the first match wins. Pins and link objects
        /// are never returned, because only the four top-level types are checked.
        /// </summary>
        public CadXMLObject getObjectByID(string id)
        {
            foreach (CadXMLObject cadObj in cadXMLObjects)
            {
                if (cadObj is Wire)
                {
                    if (((cadObj as Wire).id).Equals(id))
                    {
                        return cadObj as Wire;
                    }
                }
                else if (cadObj is Connector)
                {
                    if (((cadObj as Connector).id).Equals(id))
                    {
                        return cadObj as Connector;
                    }
                }
                else if (cadObj is Splice)
                {
                    if (((cadObj as Splice).id).Equals(id))
                    {
                        return cadObj as Splice;
                    }
                }
                else if (cadObj is Harness)
                {
                    if (((cadObj as Harness).id).Equals(id))
                    {
                        return cadObj as Harness;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// ID로 CadXMLObject를 찾고, ObjectType에 Type명을 저장한다.
        /// </summary>
        /// <param name="name"></param> 찾으려는 Object의 Name : Connector 또는 Splice또는 Wire의 ID
        /// <param name="ObjectType"></param> Connector(or)Splice(or)Wire
        /// <returns></returns>
        public CadXMLObject getObjectByID(string id, ref string ObjectType)
        {
            // As with the name variant, a harness found by id gives null and leaves ObjectType as
            // it was passed in.
            CadXMLObject cadObj = getObjectByID(id);
            if (cadObj == null)
            {
                ObjectType = null;
                return null;
            }

            if (cadObj is Wire)
            {
                ObjectType = "Wire";
                return cadObj as Wire;
            }
            else if (cadObj is Connector)
            {
                ObjectType = "Connector";
                return cadObj as Connector;
            }
            else if (cadObj is Splice)
            {
                ObjectType = "Splice";
                return cadObj as Splice;
            }
            else
                return null;
        }


        /// <summary>
        /// CadXMLObject에 대해 ADD
        /// 예) Catia에서 Extractor의 실행은 불가_
        /// 하지만, 이미 존재하는 xml에 Cavity의 존재 평가를하는것은 문제가 생길 가능성이 있음.
        /// 따라서, xml에 있는 cavity속에 pin을 표시하고, 
        /// Catia에서 neighbor 표시를 쉽게 하고싶을 경우, 강제로 listobject에 넣어준다.
        /// 후에 iges file이 생성되고, xml을 불러오면서 해당 정보를 넣어준다.
        /// </summary>
        /// <param name="obj"></param>
        public void AddXMLObject(CadXMLObject obj)
        {
            // The object is appended after any existing entries, so it is written in that position
            // and is counted by the save check. No ids or links are assigned to it here.
            cadXMLObjects.Add(obj);
        }

        /// <summary>
        /// Creates a connector with PinCount pins named Termination1 to TerminationN, each with its
        /// own DeviceLink. The final SetName call assigns the ids. Example: with name C1 and
        /// PinCount 2, the pins become C1.1 and C1.2 and their links C1.1-DL1 and C1.2-DL2, because
        /// the name and id are equal. A PinCount of 0 or less adds no pins.
        /// </summary>
        public void AddConnector(string name, string PartNumber, int PinCount)
        {
            Connector newconnector = new Connector();

            newconnector.Name = name;
            newconnector.id = name;
            newconnector.PartNumber = PartNumber;

            // AddPin(pin) creates a DeviceLink with no id. The SetName call below gives both the
            // pins and the links their ids, so it must run after all pins are added.
            for (int p = 0; p < PinCount; p++)
            {
                Pin pin = new Pin();
                pin.Name = "Termination" + (p + 1);
                newconnector.AddPin(pin);
            }

            newconnector.SetName(name);

            cadXMLObjects.Add(newconnector);
        }

        public void AddSplice(string name, string PartNumber)
        {
            // Setting Name first already copies the name into id. SetId then also names the
            // splice's default pin; for example, S1 gives S1-1.
            CatiaObjToIXF.Splice newsplice = new CatiaObjToIXF.Splice();
            newsplice.Name = name;
            newsplice.id = name;
            newsplice.SetId(name);
            newsplice.PartNumber = PartNumber;

            cadXMLObjects.Add(newsplice);
        }

        /// <summary>
        /// Null or empty arguments leave the matching property null. GenXML omits the Color and
        /// OuterDiameter elements when they are null.
        /// </summary>
        public void AddWire(string name, string length, string color, string outerDiameter)
        {
            CatiaObjToIXF.Wire newwire = new CatiaObjToIXF.Wire();
            newwire.Name = name;
            newwire.id = name;
            if (length != null && !length.Equals(""))
                newwire.Length = length;
            if (color != null && !color.Equals(""))
                newwire.Color = color;
            if (outerDiameter != null && !outerDiameter.Equals(""))
                newwire.OuterDiameter = outerDiameter;

            // Wires created this way belong to the global harness when one exists, and their
            // HarnessLink is created when XML is generated.
            if (XmlGlovalharness != null)
                newwire.harness = XmlGlovalharness;

            cadXMLObjects.Add(newwire);
        }

        /// <summary>
        /// Only the first harness is kept: once a global harness exists, further calls do nothing,
        /// whatever name is passed.
        /// </summary>
        public void AddHaness(string name)
        {
            if (XmlGlovalharness == null)
            {
                Harness harness = new Harness(name);
                XmlGlovalharness = harness;
                cadXMLObjects.Add(harness);
            }

        }

        /// <summary>
        /// Writes nothing and returns silently when the save check fails. The text is regenerated
        /// from the current model on every call, and StreamWriter creates the file or overwrites
        /// it.
        /// </summary>
        public void SaveToFile(string path)
        {
            if (!isLeastOneConnectorAndWire())
                return;

            try
            {
                string xml = GenXMLText();

                StreamWriter sw = new StreamWriter(path);
                sw.Write(xml);
                sw.Close();
                sw = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts every object that is neither harness nor wire, and every wire, and stops early
        /// once enough are seen. It needs at least two of the former and one wire. For example, two
        /// connectors and one wire pass, while one connector and three wires do not.
        /// </summary>
        private bool isLeastOneConnectorAndWire()
        {
            int cntConnectorandSp = 0;
            int cntWire = 0;
            foreach (CatiaObjToIXF.CadXMLObject co in cadXMLObjects)
            {
                if (!(co is Harness) && !(co is Wire))
                    cntConnectorandSp++;
                else if (co is Wire)
                    cntWire++;

                if (cntConnectorandSp > 1 && cntWire > 0)
                {
                    break;
                }
            }

            if (cntConnectorandSp > 1 && cntWire > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks for a path with a save dialog and writes there if a name was chosen. It returns
        /// true whenever the save check passes, whether or not a file name was picked.
        /// </summary>
        public bool SaveToFile()
        {
            if (!isLeastOneConnectorAndWire())
                return false;

            System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();


            SaveFileDialog1.Filter = "XML File|*.xml";
            SaveFileDialog1.Title = "Save an XML File";
            SaveFileDialog1.ShowDialog();

            if (SaveFileDialog1.FileName != "")
            {
                SaveToFile(SaveFileDialog1.FileName);
            }
            return true;
        }

        /// <summary>
        /// default 확장자이름을 설정내에서 설정할 수 있으며,
        /// DefaultExt = "Type" (확장자 이름 설정)
        /// SaveFileDialog1.AddExtension = true; ==> "파일이름.Type" (확장자 입력 설정)
        /// 하지만, 단순히 확장자 이름을 입력하지 않았을 경우, 하나뿐인 확장자명인 경우에는 강제적으로 확장자를 입력 처리함.
        /// DefaultExt을 "xml"로 설정한 후, 파일명에 확장자가 붙지 않았을 경우에는 확장자명을 붙임.
        /// </summary>
        /// <param name="filenm"></param>
        public bool SaveToFileWithDefaultFileName(string filenm)
        {
            if (!isLeastOneConnectorAndWire())
                return false;

            System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            SaveFileDialog1.FileName = filenm;
            SaveFileDialog1.Filter = "XML File|*.xml";
            SaveFileDialog1.Title = "Save an XML File";
            SaveFileDialog1.AddExtension = true; //확장자 입력 기능 사용.
            SaveFileDialog1.DefaultExt = "xml"; //기본 확장자 명
            SaveFileDialog1.OverwritePrompt = true;
            // Only an OK result with a non-empty name writes the file and returns true. Cancelling
            // the dialog returns false.
            if (SaveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (SaveFileDialog1.FileName != "")
                {
                    SaveToFile(SaveFileDialog1.FileName);
                    return true;
                }
                return false;
            }
            return false;

        }

        /// <summary>
        /// 이름으로 데이타 매칭후에, id를 Catia에서 xml을 통해 추출. XML에 보여지는 내용은 Catia의 ID이므로, 캐티아의 ID를 알아낼 필요가 있는 경우 본 함수 참조.
        /// 그리고 Connector인 경우, pin들의 ID를 Connector의 ID + "#" + pin의 순서로 정의함.
        /// IxfConverter파일로부터 읽어들인 데이타로만 수행가능.
        /// </summary>
        public void SyncCataiaID()
        {
            // Reads electrical ids from the active CATIA product document and writes them into the
            // connectors, splices and wires whose names match. Leaf products are classified as
            // Connector, Splice or Wire, tested in that order, and the first test that passes
            // wins. The id then comes from the parameters cached during classification.
            object currentActiveDoc;
            try
            {
                currentActiveDoc = RunningObjects.GetActiveObject("CATIA.Application");

                if (currentActiveDoc == null)
                {
                    // When the lookup finds no running CATIA, the user is told and the method
                    // returns without changing any ids.
                    DevExpress.XtraEditors.XtraMessageBox.Show("CATIA is not running. Please start CATIA and open a document.", "CATIA is not running");
                    return;
                }

                ProductStructureTypeLib.ProductDocument productDocument1 =
                    (currentActiveDoc as INFITF.Application).ActiveDocument as ProductStructureTypeLib.ProductDocument;

                CatiaProdList varaibles = new CatiaProdList();
                varaibles.catiaProdNameAndIDs = new List<CatiaProdNameAndID>();

                // Only leaf products are classified, so assemblies with children contribute
                // nothing directly.
                List<ProductStructureTypeLib.Product> list = GetEndProducts(productDocument1.Product);

                foreach (ProductStructureTypeLib.Product prod in list)
                {
                    CatiaProdNameAndID catiaProdNameAndID1 = new CatiaProdNameAndID();
                    catiaProdNameAndID1.name = prod.get_Name();
                    // A fresh cache for each product. The Judge methods fill it with parameter
                    // name and value pairs, and GetIDFromParameter reads the id from it instead of
                    // walking the product's parameters again.
                    Dictionary<string, string> paramsForSpeed = new Dictionary<string, string>();

                    if (JudgeProductType_Connector(prod, ref paramsForSpeed))
                    {
                        catiaProdNameAndID1.type = "Connector";
                    }
                    else if (JudgeProductType_Splice(prod, ref paramsForSpeed))
                    {
                        catiaProdNameAndID1.type = "Splice";
                    }
                    else if (JudgeProductType_Wire(prod, ref paramsForSpeed))
                    {
                        catiaProdNameAndID1.type = "Wire";
                    }
                    else
                        continue;

                    // Products without a non-blank reference designator parameter are left out of
                    // the list, so they can never match a model object.
                    string id = GetIDFromParameter(prod, catiaProdNameAndID1.type, paramsForSpeed);

                    if (id != null)
                    {
                        catiaProdNameAndID1.id = id;
                        varaibles.catiaProdNameAndIDs.Add(catiaProdNameAndID1);
                    }
                }

                // Matching is by exact name and type, and the first CATIA entry wins. Objects
                // without a match keep their current ids.
                foreach (CadXMLObject cadobj in cadXMLObjects)
                {
                    if (!((cadobj is Connector) || (cadobj is Splice) || (cadobj is Wire)))
                    {
                        continue;
                    }
                    else
                    {
                        if (cadobj is Connector)
                        {
                            // For a connector, SetName is called with the unchanged name after the
                            // id changes, so that the pin and device link ids are rebuilt from the
                            // new id. Example: name C1 and CATIA id X7 give pins C1-X7.1, C1-X7.2.
                            string catiaId = GetMatchedCatiaIDByName((cadobj as Connector).Name, "Connector", ref varaibles);
                            if (catiaId != null && !catiaId.Equals(""))
                            {
                                (cadobj as Connector).id = catiaId;
                                (cadobj as Connector).SetName((cadobj as Connector).Name);
                            }
                        }
                        else if (cadobj is Splice)
                        {
                            string catiaId = GetMatchedCatiaIDByName((cadobj as Splice).Name, "Splice", ref varaibles);
                            if (catiaId != null && !catiaId.Equals(""))
                                (cadobj as Splice).SetId(catiaId);
                        }
                        else if (cadobj is Wire)
                        {
                            // Only the wire's own id changes here. Wire links created on a later
                            // GenXMLText call take their ids from this new id.
                            string catiaId = GetMatchedCatiaIDByName((cadobj as Wire).Name, "Wire", ref varaibles);
                            if (catiaId != null && !catiaId.Equals(""))
                                (cadobj as Wire).id = catiaId;
                        }
                    }
                }

                productDocument1 = null;

                currentActiveDoc = null;

            }
            catch (System.Exception e)
            {
                // Any failure, including errors from the CATIA calls, is rethrown as an
                // ApplicationException that carries only the message.
                Debug.WriteLine(e.Message);
                throw new ApplicationException(e.Message);
            }

            if (currentActiveDoc != null)
                currentActiveDoc = null;
        }

        /// <summary>
        /// Collects the leaf products depth-first in child order. A root with no children gives a
        /// list holding only the root.
        /// </summary>
        private List<ProductStructureTypeLib.Product> GetEndProducts(ProductStructureTypeLib.Product parentProd)
        {
            List<ProductStructureTypeLib.Product> list = new List<ProductStructureTypeLib.Product>();

            recEndProd(list, parentProd);

            return list;
        }

        /// <summary>
        /// Recurses into every child. A product is added only when its Products collection is
        /// empty.
        /// </summary>
        private void recEndProd(List<ProductStructureTypeLib.Product> list, ProductStructureTypeLib.Product parentProd)
        {
            if (parentProd.Products.Count > 0)
            {
                foreach (ProductStructureTypeLib.Product prod1 in parentProd.Products)
                {
                    recEndProd(list, prod1);
                }
            }
            else
            {
                list.Add(parentProd);
            }
        }

        #endregion

        #region CADXMLObject, 주로 Gen XML시 사용



        /// <summary>
        /// Base for every model element. GenXML here returns an empty string, and each subclass
        /// hides it rather than overriding it, so the output depends on the static type used at the
        /// call site. tns is the xsi:type name written after the tns: prefix.
        /// </summary>
        public class CadXMLObject
        {
            public string id { get; set; }
            protected string tns { get; set; }
            public string ObjectType { get; set; }

            public string GenXML()
            {
                return "";
            }
        }

        /// <summary>
        /// Common output for the three link kinds: an object element of the link type whose link
        /// child refers to both ends by #id. Nothing is written when either end is null.
        /// </summary>
        class CadXmlLink : CadXMLObject
        {
            public CadXMLObject Object1 { get; set; }
            public CadXMLObject Object2 { get; set; }
            public CadXmlLink(CadXMLObject Object1, CadXMLObject Object2)
            {
                this.Object1 = Object1;
                this.Object2 = Object2;
            }
            public new string GenXML()
            {
                string t = "";
                if (Object1 != null && Object2 != null)
                {
                    // Object1 is written as object1 and Object2 as object2, so the constructor's
                    // argument order is the order in the file. For example, wire W1 and pin C1.1
                    // write #W1 and then #C1.1.
                    t = t + @" <ixf:object id = """ + id + @""" xsi:type = """ + "tns:" + tns + @"""" + ">" + "\r\n";
                    t = t + @"     <NS2:link>" + "\r\n";
                    t = t + @"         <NS2:object1 href = ""#" + Object1.id + @"""" + "/> " + "\r\n";
                    t = t + @"         <NS2:object2 href = ""#" + Object2.id + @"""" + "/> " + "\r\n";
                    t = t + @"     </NS2:link> " + "\r\n";
                    t = t + @" </ixf:object>" + "\r\n";
                }
                return t;
            }
        }

        /// <summary>
        /// The harness element carries only its id and Name. The constructor that takes a name also
        /// uses it as the id.
        /// </summary>
        public class Harness : CadXMLObject //Harness의 이름이 Root에서 가변 되도록 고안.
        {
            public string Name { get; set; }
            public Harness()
            {
                this.tns = "Harness";
                ObjectType = "Harness";
            }

            public Harness(string name)
            {
                this.Name = name;
                this.id = name;
                this.tns = "Harness";
                ObjectType = "Harness";
            }
            public new string GenXML()
            {
                string t = "";
                t = t + @" <ixf:object id = """ + id + @""" xsi:type = """ + "tns:" + tns + @"""" + "> " + "\r\n";
                t = t + @"     <tns:Name >" + Name + @"</tns:Name>" + "\r\n";
                t = t + @" </ixf:object>" + "\r\n";
                return t;
            }

        }

        /// <summary>
        /// Everywhere this class builds one, Object1 is the wire and Object2 is the pin.
        /// </summary>
        class WireLink : CadXmlLink
        {
            public WireLink(CadXMLObject Object1, CadXMLObject Object2) : base(Object1, Object2)
            {
                this.tns = "WireLink";
                ObjectType = "WireLink";
            }
        }

        /// <summary>
        /// Built with the harness as Object1 and the wire as Object2.
        /// </summary>
        class HarnessLink : CadXmlLink
        {
            public HarnessLink(CadXMLObject Object1, CadXMLObject Object2) : base(Object1, Object2)
            {
                this.tns = "HarnessLink";
                ObjectType = "HarnessLink";
            }
        }

        /// <summary>
        /// Built with the connector or splice as Object1 and the pin as Object2.
        /// </summary>
        class DeviceLink : CadXmlLink
        {
            public DeviceLink(CadXMLObject Object1, CadXMLObject Object2) : base(Object1, Object2)
            {
                this.tns = "DeviceLink";
                ObjectType = "DeviceLink";
            }
        }

        /// <summary>
        /// Pins are written only by their owning connector or splice, never from the top-level
        /// list.
        /// </summary>
        class Pin : CadXMLObject
        {
            public string Name { get; set; }
            public Pin()
            {
                this.tns = "Pin";
                ObjectType = "Pin";
            }

            public Pin(string id)
            {
                this.id = id;
            }

            public new string GenXML()
            {
                string t = "";
                t = t + @" <ixf:object id = """ + id + @""" xsi:type = """ + "tns:" + tns + @"""" + ">" + "\r\n";
                t = t + @"     <tns:Name >" + Name + @"</tns:Name>" + "\r\n";
                t = t + @" </ixf:object>" + "\r\n";
                return t;
            }
        }

        class Connector : CadXMLObject
        {
            /// <summary>
            /// The first assignment also supplies the id when none was set. Later renames leave the
            /// id unchanged, which is why SetName can derive pin ids from both values.
            /// </summary>
            public string Name
            {
                get { return name; }
                set
                {
                    name = value;
                    if (id == null)
                        id = value;
                }
            }
            private string name;
            public string PartNumber { get; set; }

            /// <summary>
            /// pins and deviceLinks are kept in step: both AddPin overloads append one of each or
            /// nothing at all, and SetName indexes deviceLinks by the pin index.
            /// </summary>
            public List<Pin> pins = new List<Pin>();
            public List<DeviceLink> deviceLinks = new List<DeviceLink>();

            public Connector()
            {
                this.tns = "Connector";
                ObjectType = "Connector";
            }

            public void AddPin(Pin pin)
            {
                if (pin != null)
                {
                    pins.Add(pin);
                    DeviceLink deviceLink = new DeviceLink(this, pin);

                    deviceLinks.Add(deviceLink);
                }

            }

            /// <summary>
            /// Used when loading a file, so the existing link and its id are kept. Nothing is added
            /// if either argument is null.
            /// </summary>
            public void AddPin(Pin pin, DeviceLink deviceLink)
            {
                if (pin != null && deviceLink != null)
                {
                    pins.Add(pin);

                    deviceLinks.Add(deviceLink);
                }

            }


            /// <summary>
            /// Renames the connector and rebuilds the ids. When the name and id are equal, pin p
            /// gets Name.p, otherwise Name-id.p. Each link gets its pin id plus -DL and the same
            /// number. Example: name C1, id X7 and two pins give C1-X7.1 and C1-X7.2, with links
            /// C1-X7.1-DL1 and C1-X7.2-DL2.
            /// </summary>
            public void SetName(string newName)
            {
                Name = newName;

                for (int p = 0; p < pins.Count; p++)
                {
                    string pinName = Name + "-" + id + "." + (p + 1);
                    if (Name.Equals(id))
                        pinName = Name + "." + (p + 1);

                    pins[p].id = pinName;

                    deviceLinks[p].id = pinName + "-DL" + (p + 1);
                }
            }

            /// <summary>
            /// Writes only the connector itself, with its Name and PartNumber. A null PartNumber
            /// gives an empty element.
            /// </summary>
            public new string GenXML()
            {
                string t = "";
                t = t + @" <ixf:object id = """ + id + @""" xsi:type = """ + "tns:" + tns + @"""" + "> " + "\r\n";
                t = t + @"     <tns:Name >" + Name + @"</tns:Name >" + "\r\n";
                t = t + @"     <NS1:Connector/>" + "\r\n";
                t = t + @"     <NS1:Product>" + "\r\n";
                t = t + @"         <NS1:PartNumber>" + PartNumber + @"</NS1:PartNumber>" + "\r\n";
                t = t + @"     </NS1:Product>" + "\r\n";
                t = t + @" </ixf:object>" + "\r\n";
                return t;
            }

            /// <summary>
            /// Output order is the connector, then all its pins, then all its device links.
            /// </summary>
            public string GenXMLWithLink()
            {
                string t = "";

                t = t + GenXML();

                for (int i = 0; i < pins.Count; i++)
                {
                    t = t + pins[i].GenXML();
                }
                for (int i = 0; i < deviceLinks.Count; i++)
                {
                    t = t + deviceLinks[i].GenXML();
                }

                return t;
            }
        }

        /// <summary>
        /// pin1 and pin2 are the wire's two ends. Each end can carry a link parsed from a file, or
        /// have one created during output.
        /// </summary>
        class Wire : CadXMLObject
        {
            public string Name
            {   
                get { return name; }
                set
                {
                    name = value;
                    if (id == null)
                        id = value;
                }
            }
            private string name;
            public string Length { get; set; }
            public string Color { get; set; }
            public string OuterDiameter { get; set; }

            public HarnessLink harnessLink { get; set; }

            public Harness harness { get; set; } //Wire가 안속할 경우 Null로 XML은 Export.

            public WireLink wireLink1 { get; set; }
            public WireLink wireLink2 { get; set; }

            public Pin pin1 { get; set; }
            public Pin pin2 { get; set; }

            public Wire()
            {
                this.tns = "Wire";
                ObjectType = "Wire";
            }

            /// <summary>
            /// The type is written literally as tns:Wire. The OuterDiameter and Color elements are
            /// left out when null or exactly &lt;Unset&gt;. A diameter in mm is rewritten, for
            /// example 2.5mm becomes 2.5e-3. Length is not written.
            /// </summary>
            public new string GenXML()
            {
                string t = "";
                t = t + @" <ixf:object id = """ + id + @""" xsi:type = ""tns:Wire"">" + "\r\n";
                t = t + @"     <tns:Name>" + Name + @"</tns:Name>" + "\r\n";
                t = t + @"     <NS1:Wire>" + "\r\n";
                if (OuterDiameter != null && !OuterDiameter.Equals("<Unset>"))
                    t = t + @"         <NS1:OuterDiameter>" + OuterDiameter.Replace("mm", "e-3").Replace("<Unset>", "") + @"</NS1:OuterDiameter>" + "\r\n";
                if (Color != null && !Color.Equals("<Unset>"))
                    t = t + @"         <NS1:Color>" + Color.Replace("<Unset>", "") + @"</NS1:Color>" + "\r\n";
                t = t + @"     </NS1:Wire>" + "\r\n";
                t = t + @" </ixf:object>" + "\r\n";
                return t;
            }

            /// <summary>
            /// Links that are missing at output time are created once and stored, so later calls
            /// reuse the same objects and ids. With id W1 they are W1-WL1, W1-WL2 and W1-HL. Links
            /// parsed from a file keep their own ids.
            /// </summary>
            public string GenXMLWithLink()
            {
                string t = "";

                t = t + GenXML();

                if (pin1 != null)
                {
                    if (wireLink1 == null)
                    {
                        wireLink1 = new WireLink(this, pin1);
                        wireLink1.id = id + "-WL1";
                    }
                    t = t + wireLink1.GenXML();
                }

                if (pin2 != null)
                {
                    if (wireLink2 == null)
                    {
                        wireLink2 = new WireLink(this, pin2);
                        wireLink2.id = id + "-WL2";
                    }
                    t = t + wireLink2.GenXML();
                }

                if (harness != null)
                {
                    if (harnessLink == null)
                    {
                        harnessLink = new HarnessLink(harness, this);
                        harnessLink.id = id + "-HL";
                    }

                    t = t + harnessLink.GenXML();
                }
                return t;
            }
        }

        /// <summary>
        /// A splice holds one pin, created together with it. That pin can be swapped by a
        /// DeviceLink while loading, and RelationWireSplice reads it.
        /// </summary>
        class Splice : CadXMLObject
        {
            public string Name
            {
                get { return name; }
                set
                {
                    name = value;
                    if (id == null)
                        id = value;
                }
            }
            private string name;
            public string PartNumber { get; set; }

            public DeviceLink deviceLink { get; set; }

            public Pin pin { get; set; }

            public Splice()
            {
                this.tns = "Splice";
                ObjectType = "Splice";
                // The default pin has no id until SetId runs. AddSplice calls SetId, while the
                // file loader replaces the pin instead.
                pin = new Pin();
                pin.Name = "Termination1";
            }

            public void SetId(string newId)
            {
                id = newId;
                pin.id = id + "-1";
            }

            public new string GenXML()
            {
                string t = "";

                t = t + @" <ixf:object id = """ + id + @""" xsi:type = """ + "tns:" + tns + @"""" + ">" + "\r\n";
                t = t + @"     <tns:Name >" + Name + @"</tns:Name >" + "\r\n";
                t = t + @"     <NS1:Splice/>" + "\r\n";
                t = t + @"     <NS1:Product>" + "\r\n";
                t = t + @"         <NS1:PartNumber>" + PartNumber + @"</NS1:PartNumber>" + "\r\n";
                t = t + @"     </NS1:Product >" + "\r\n";
                t = t + @" </ixf:object>" + "\r\n";
                return t;
            }

            /// <summary>
            /// The link is made lazily and, when it has no id, is given the pin id plus -DL; for
            /// example, pin S1-1 gives S1-1-DL. Output order is the splice, then its pin, then its
            /// link.
            /// </summary>
            public string GenXMLWithLink()
            {
                if (deviceLink == null)
                    deviceLink = new DeviceLink(this, pin);

                if (deviceLink.id == null || deviceLink.id.Equals(""))
                    deviceLink.id = pin.id + "-DL";

                string t = "";

                t = t + GenXML();
                t = t + pin.GenXML();
                t = t + deviceLink.GenXML();

                return t;
            }
        }

        /// <summary>
        /// One leaf product from CATIA, with its name, its detected type and its id from
        /// parameters. SyncCataiaID matches model objects against it on name and type.
        /// </summary>
        class CatiaProdNameAndID
        {
            public string name { get; set; }
            public string id { get; set; }
            public string type { get; set; }
        }

        /// <summary>
        /// Wraps the collected entries, and is passed by ref to GetMatchedCatiaIDByName so the
        /// struct is not copied.
        /// </summary>
        private struct CatiaProdList
        {
            public List<CatiaProdNameAndID> catiaProdNameAndIDs;
        }

        #endregion

        #region helper

        /// <summary>
        /// This returns the attribute's value by qualified name, such as "xsi:type", exactly as
        /// written in the file, or null when the node has no such attribute.
        /// </summary>
        internal static String XMLAttr(XmlNode serchnode, String attrName)
        {
            return serchnode.Attributes.GetNamedItem(attrName)?.Value;
        }

        /// <summary>
        /// 이름을 통해 Catia의 ID를 가져오기 위함. 판단기준서에 있던 메서드임.
        /// </summary>
        /// <param name="searchName"></param>
        /// <param name="searchType"></param>
        /// <param name="catiaList"></param>
        /// <returns></returns>
        private static string GetMatchedCatiaIDByName(string searchName, string searchType, ref CatiaProdList catiaList)
        {
            // Returns the first entry whose name and type both match exactly. It returns null when
            // none does, which the caller treats as no change.
            foreach (CatiaProdNameAndID name in catiaList.catiaProdNameAndIDs)
            {
                if (name.name.Equals(searchName) && name.type.Equals(searchType))
                    return name.id;
            }
            return null;
        }

        /// <summary>
        /// Parameter로 부터 알아낸 Products가 지닌 ID를 가져오기 위함.
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="Objecttype"></param>
        /// <returns></returns>
        internal static string GetIDFromParameter(ProductStructureTypeLib.Product prod, String Objecttype)
        {
            // Reads the parameters directly from CATIA rather than from a cache. The parameter
            // name must end with the product name followed by \Elec_Ref_Des for connectors and
            // splices, or by \Reference designator for wires. Blank or <Unset> values are skipped,
            // and the untrimmed value is returned.
            if (Objecttype.Equals("Connector") || Objecttype.Equals("Splice"))
            {
                foreach (KnowledgewareTypeLib.Parameter parameter in prod.Parameters)
                {
                    if (parameter.get_Name().EndsWith(prod.get_Name() + @"\Elec_Ref_Des") && !parameter.ValueAsString().Trim().Equals("") && !parameter.ValueAsString().Trim().Equals("<Unset>"))
                    {
                        return parameter.ValueAsString();
                    }
                }
            }
            else if (Objecttype.Equals("Wire"))
            {
                foreach (KnowledgewareTypeLib.Parameter parameter in prod.Parameters)
                {
                    if (parameter.get_Name().EndsWith(prod.get_Name() + @"\Reference designator") && !parameter.ValueAsString().Trim().Equals("") && !parameter.ValueAsString().Trim().Equals("<Unset>"))
                    {
                        return parameter.ValueAsString();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 판단 시 캐쉬로 모아둔 paramsForSpeed에서 Products가 지닌 ID를 가져오기 위함.
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="Objecttype"></param>
        /// <param name="paramsForSpeed"></param>
        /// <returns></returns>
        internal static string GetIDFromParameter(ProductStructureTypeLib.Product prod, String Objecttype, Dictionary<string, string> paramsForSpeed)
        {
            // Same suffix rules as the overload above, applied to the cache filled by the Judge
            // methods. The first key in dictionary order that matches wins.
            if (Objecttype.Equals("Connector") || Objecttype.Equals("Splice"))
            {
                foreach (string key in paramsForSpeed.Keys)
                {
                    string val = paramsForSpeed[key];
                    if (key.EndsWith(prod.get_Name() + @"\Elec_Ref_Des") && !val.Trim().Equals("") && !val.Trim().Equals("<Unset>"))
                    {
                        return val;
                    }
                }
            }
            else if (Objecttype.Equals("Wire"))
            {
                foreach (string key in paramsForSpeed.Keys)
                {
                    string val = paramsForSpeed[key];
                    if (key.EndsWith(prod.get_Name() + @"\Reference designator") && !val.Trim().Equals("") && !val.Trim().Equals("<Unset>"))
                    {
                        return val;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// prod에 대해 amlTree에서 parameter 요소들을 평가하여 Connector인지 구별함. 캐쉬를 2개 이상 가지고 있을 경우가 Connector임.
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="paramsForSpeed"></param>
        /// <returns></returns>
        internal static bool JudgeProductType_Connector(ProductStructureTypeLib.Product prod, ref Dictionary<string, string> paramsForSpeed)
        {
            // A connector needs a non-empty Elec_Ref_Des on the product itself and at least two
            // non-empty Id Number parameters under ElectricalItem. Parameter names containing
            // \PART\, \Body. or \Geometrical are skipped. Matching values are cached, replacing
            // any earlier value under the same name.
            int expectElecIdcount = 0;
            bool Elec_Ref_Des = false;
            KnowledgewareTypeLib.Parameters Parameters = prod.Parameters;
            foreach (KnowledgewareTypeLib.Parameter param in Parameters)
            {
                if (param.get_Name().Contains(@"\PART\") || param.get_Name().Contains(@"\Body."))
                    continue;
                if (param.get_Name().Contains(@"\Geometrical "))
                    continue;

                if (param.get_Name().EndsWith(prod.get_Name() + @"\Elec_Ref_Des") && !param.ValueAsString().Trim().Equals("") && !param.ValueAsString().Trim().Equals("<Unset>"))
                {
                    Elec_Ref_Des = true;
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
                if (param.get_Name().Contains(@"\ElectricalItem\") && param.get_Name().EndsWith(@"\Id Number") && !param.ValueAsString().Trim().Equals("") && !param.ValueAsString().Trim().Equals("<Unset>"))
                {

                    expectElecIdcount++;
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
            }
            // Example: Elec_Ref_Des set with three Id Numbers passes. With a single Id Number the
            // test fails, and the product can then be tested as a splice.
            if (Elec_Ref_Des && expectElecIdcount > 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 최적화된 방법을 고안하다 끝내질 못함... 해당 또는 그 윗 단계를 클릭할시 amlTree에 parameter의 전체 항목에 대해 추출하므로 시간이
        /// 오래 걸림. 캐쉬의 의미로 paramsForSpeed가 존재함 mathematically과는 전혀 무관함 그리고 이 메서드는 사용되지 않음.
        /// </summary>
        /// <param name="prod"></param>
        /// <returns></returns>
        internal static bool JudgeProductType_Connector_ver2(ProductStructureTypeLib.Product prod)
        {
            int expectElecIdcount = 0;
            bool Elec_Ref_Des = false;
            KnowledgewareTypeLib.Parameters Parameters = prod.Parameters;
            foreach (KnowledgewareTypeLib.Parameter param in Parameters)
            {
                if (param.get_Name().Contains(@"\PART\") || param.get_Name().Contains(@"\Body."))
                    continue;
                if (param.get_Name().Contains(@"\Geometrical "))
                    continue;

                if (param.get_Name().EndsWith(prod.get_Name() + @"\Elec_Ref_Des"))
                {
                    Elec_Ref_Des = true;
                }
                if (param.get_Name().Contains(@"\ElectricalItem\") && param.get_Name().EndsWith(@"\Id Number"))
                {
                    expectElecIdcount++;
                }
            }
            if (Elec_Ref_Des && expectElecIdcount > 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// prod에 대해 amlTree에서 parameter 요소들을 평가하여 Splice 구별함. IdNumber 캐시(1개) 이상 Id 갖추고,ElecSubtype 명시하며,
        /// Elec_Ref_Des 명시 할 경우 라고 판단됨.
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="paramsForSpeed"></param>
        /// <returns></returns>
        internal static bool JudgeProductType_Splice(ProductStructureTypeLib.Product prod, ref Dictionary<string, string> paramsForSpeed)
        {
            // A splice needs exactly one non-empty Id Number under ElectricalItem and an
            // Elec_Sub_Type parameter on the product, whatever its value. Elec_Ref_Des is cached
            // for GetIDFromParameter but is not part of the test.
            bool isElecSubType = false;
            int expectElecIdcount = 0;
            KnowledgewareTypeLib.Parameters Parameters = prod.Parameters;
            foreach (KnowledgewareTypeLib.Parameter param in Parameters)
            {
                if (param.get_Name().Contains(@"\ElectricalItem\") && param.get_Name().EndsWith(@"\Id Number") && !param.ValueAsString().Trim().Equals("") && !param.ValueAsString().Trim().Equals("<Unset>"))
                {
                    expectElecIdcount++;
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Elec_Sub_Type"))
                {
                    isElecSubType = true;
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Elec_Ref_Des") && !param.ValueAsString().Trim().Equals("") && !param.ValueAsString().Trim().Equals("<Unset>"))
                {
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
            }
            // The single & evaluates both sides, which gives the same result as && for two bools.
            // Two or more Id Numbers fail this test.
            if ((expectElecIdcount == 1) & isElecSubType)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 최적화된 방법을 고안하다 끝내질 못함... 해당 또는 그 윗 단계를 클릭할시 amlTree에 parameter의 전체 항목에 대해 추출하므로 시간이
        /// 오래 걸림. 캐쉬의 의미로 paramsForSpeed가 존재함 mathematically과는 전혀 무관함 그리고 이 메서드는 사용되지 않음.
        /// </summary>
        /// <param name="prod"></param>
        /// <returns></returns>
        internal static bool JudgeProductType_Splice_ver2(ProductStructureTypeLib.Product prod)
        {
            bool isElecSubType = false;
            int expectElecIdcount = 0;
            KnowledgewareTypeLib.Parameters Parameters = prod.Parameters;
            foreach (KnowledgewareTypeLib.Parameter param in Parameters)
            {
                if (param.get_Name().Contains(@"\ElectricalItem\") && param.get_Name().EndsWith(@"\Id Number"))
                {
                    expectElecIdcount++;
                }
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Elec_Sub_Type"))
                {
                    isElecSubType = true;
                }
            }
            if ((expectElecIdcount == 1) & isElecSubType)
                return true;
            else
                return false;
        }

        /// <summary>
        /// /// prod에 대해 amlTree에서 parameter 요소들을 평가하여 Wire 구별함. 5가지의 attrubute 명시시 Wire라고 판단됨.
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="paramsForSpeed"></param>
        /// <returns></returns>
        internal static bool JudgeProductType_Wire(ProductStructureTypeLib.Product prod, ref Dictionary<string, string> paramsForSpeed)
        {
            // A wire needs parameters ending in the product name followed by Diameter, Color, Bend
            // Radius, Signal ID and Length. Their values are cached but not checked. The reference
            // designator is cached only when it is non-blank and not <Unset>, for later use as the
            // id.
            bool isDiameter = false;
            bool isColor = false;
            bool isBendRadius = false;
            bool isSignalID = false;
            bool isLength = false;
            KnowledgewareTypeLib.Parameters Parameters = prod.Parameters;
            foreach (KnowledgewareTypeLib.Parameter param in Parameters)
            {
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Diameter"))
                {
                    isDiameter = true;
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Color"))
                {
                    isColor = true;
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Bend Radius"))
                {
                    isBendRadius = true;
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Signal ID"))
                {
                    isSignalID = true;
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Length"))
                {
                    isLength = true;
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Reference designator") && !param.ValueAsString().Trim().Equals("") && !param.ValueAsString().Trim().Equals("<Unset>"))
                {
                    if (paramsForSpeed.ContainsKey(param.get_Name()))
                        paramsForSpeed.Remove(param.get_Name());
                    paramsForSpeed.Add(param.get_Name(), param.ValueAsString());
                }
            }
            // All five parameters must be present. Missing any one, for example Bend Radius,
            // leaves the product unclassified, and SyncCataiaID skips it.
            if (isDiameter & isColor & isBendRadius & isSignalID & isLength)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 최적화된 방법을 고안하다 끝내질 못함... 해당 또는 그 윗 단계를 클릭할시 amlTree에 parameter의 전체 항목에 대해 추출하므로 시간이
        /// 오래 걸림. 캐쉬의 의미로 paramsForSpeed가 존재함 mathematically과는 전혀 무관함 그리고 이 메서드는 사용되지 않음.
        /// </summary>
        /// <param name="prod"></param>
        /// <returns></returns>
        internal static bool JudgeProductType_Wire_ver2(ProductStructureTypeLib.Product prod)
        {
            bool isDiameter = false;
            bool isColor = false;
            bool isBendRadius = false;
            bool isSignalID = false;
            bool isLength = false;
            KnowledgewareTypeLib.Parameters Parameters = prod.Parameters;
            foreach (KnowledgewareTypeLib.Parameter param in Parameters)
            {
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Diameter"))
                    isDiameter = true;
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Color"))
                    isColor = true;
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Bend Radius"))
                    isBendRadius = true;
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Signal ID"))
                    isSignalID = true;
                if (param.get_Name().EndsWith(prod.get_Name() + @"\Length"))
                    isLength = true;
            }
            if (isDiameter & isColor & isBendRadius & isSignalID & isLength)
                return true;
            else
                return false;
        }


        #endregion
    }
}
