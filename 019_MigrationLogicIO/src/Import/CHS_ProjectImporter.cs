/*
 * Builds an L_Project from harness XML: the project's identity, the project-wide shared parts and
 * conductors, then one L_Design per design with its connectivity model and diagrams. Both
 * CreateProject forms follow the same order. Shared pin lists and conductors are read first and
 * copied into the project's ShareModelDocument. Each design's connectivity is then read through
 * XML_Reading, turned into a ConnectivityDocument by CHS_ConnectivityImporter and into the
 * design's ModelDocument by AddModelDocumnet. After that, the design's devices, connectors,
 * splices, wires, nets and multicores are recorded as occurrences in the project's ShareMap, each
 * tagged with the design's id.
 */
#region Namespace

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using Migration.Logic.Container;
using Migration.XMLPackage;
using Migration.Logic.Model;

using Migration.Logic.Connectivity;
using Migration.XMLPackage.XmlModel;
#endregion Namespace

namespace Migration.Logic.IO.Import
{
    /// <summary>
    /// Holds no fields. Every call builds its own XML_Reading and importers, so all state lives in
    /// the L_Project that is passed in or returned.
    /// </summary>
    public class CHS_ProjectImporter
    {
        /// <summary>
        /// Reads the project's base id and name from the node that FindNode finds for "project". A
        /// null document or a missing node returns without touching id or name, so callers should
        /// preset both. The attribute dictionary's indexer throws KeyNotFoundException when either
        /// attribute is absent.
        /// </summary>
        public void GetProject(System.Xml.XmlDocument doc, ref string id, ref string name)
        {
            if (doc == null)
                return;

            XmlNode elem = CHS_XmlHelper.FindNode(doc, "project");
            if (elem == null)
                return;

            Dictionary<string, string> attr = CHS_Convertor.ToDictionary(elem);

            id = attr[CHS_Attrs.BaseId];
            name = attr[CHS_Attrs.Name];
        }

        /// <summary>
        /// Builds a project from a whole document. The document element supplies the project's base
        /// id and name. Options, harness code, shared managers and name templates are read from
        /// that element before any design, because the wire, net and multicore occurrences recorded
        /// later are matched against the shared conductor manager. The project is returned even
        /// when no design element is found.
        /// </summary>
        public L_Project CreateProject(XmlDocument xmlDoc)
        {
            var proJect = new L_Project();
            XmlElement root;

            XML_Reading read = new XML_Reading();

            Migration.XMLPackage.XmlModel.SharedPinMgr sharepinmgr = new XMLPackage.XmlModel.SharedPinMgr();
            Migration.XMLPackage.XmlModel.SharedConductorMgr sharedconductor = new Migration.XMLPackage.XmlModel.SharedConductorMgr();

            List<XmlElement> design = new List<XmlElement>();
            var cicvty = new CHS_ConnectivityImporter();
            var connectivity = new L_ConnectivityDocument();
            var l_design = new L_Design();
            List<Migration.XMLPackage.XmlModel.connectivity> cvtyDoc = new List<Migration.XMLPackage.XmlModel.connectivity>();
            Dictionary<string, Migration.XMLPackage.XmlModel.nametemplate> Nametemplate = new Dictionary<string, Migration.XMLPackage.XmlModel.nametemplate>();
            Dictionary<string, Migration.XMLPackage.XmlModel.option> Optionmgr = new Dictionary<string, Migration.XMLPackage.XmlModel.option>();
            Migration.XMLPackage.XmlModel.objecttypeinfo harnessCode = new Migration.XMLPackage.XmlModel.objecttypeinfo();
            string prjBaseId = "";

            string prjName = "";

            // Declared outside the design loop. A design without a base-id attribute therefore
            // keeps the previous design's id (empty for the first design), and that id tags its
            // share occurrences.
            string designBaseId="";

            string designName = "";
            root = null;
            // Keeps the last element child. An XML document has only one document element, so root
            // is that element. With no element child, root stays null and reading its Attributes
            // throws NullReferenceException.
            foreach (var node in xmlDoc.ChildNodes)
            {
                if (node is XmlElement)
                {
                    root = node as XmlElement;
                }
            }
            // Attribute names are classified by CHS_XmlHelper rather than compared here.
            // Attributes that are neither the base id nor the name are ignored.
            foreach (XmlAttribute att in root.Attributes)
            {
                if (CHS_XmlHelper.IsBaseId(att.Name))
                {
                    proJect.BaseId = att.Value;
                    prjBaseId = att.Value;
                }
                else if (CHS_XmlHelper.IsName(att.Name))
                {
                    proJect.Name = att.Value;
                    prjName = att.Value;
                }
            }
            // All five readers take the same root element. They must run before the Add calls and
            // the design loop below, which consume sharepinmgr, sharedconductor and Nametemplate.
            Optionmgr = read.ArrangeOptionmgr(root);

            harnessCode = read.ArrangeharnessCode(root);

            sharepinmgr = read.Arrangesharedpinmgr(root);

            sharedconductor = read.ArrangeSharedConductorMgr(root);

            Nametemplate = read.ArrangeNameTemplate(root);

            // Shared parts go into the project's ShareModelDocument before any design is read.
            // Per-design parts go separately into each design's ModelDocument in AddModelDocumnet.
            AddPinList(sharepinmgr.dic_sharepinlist.Values.ToList<SharedPinList>(), proJect);

            AddConductor(sharedconductor, proJect);

            AddNameTemplate(Nametemplate, proJect);

            design = read.ArrangeDesign(root);

            proJect.HarnessCode = harnessCode;
            proJect.OptionList = Optionmgr;

            // Each design is read twice. Arrangeconnectivity builds the XML-model connectivity
            // from the design element, which is used for the model document and share occurrences.
            // CHS_ConnectivityImporter builds the ConnectivityDocument from the connectivity child
            // element itself.
            foreach (var elem in design)
            {
                l_design = new L_Design();
                Migration.XMLPackage.XmlModel.connectivity cvty= read.Arrangeconnectivity(elem);

                foreach (XmlAttribute att in elem.Attributes)
                {
                    if (CHS_XmlHelper.IsBaseId(att.Name))
                    {
                        l_design.BaseId = att.Value;
                        designBaseId = att.Value;
                    }
                    else if (CHS_XmlHelper.IsName(att.Name))
                    {
                        l_design.Name = att.Value;
                        designName= att.Value;
                    }
                }
                // foreach casts every child node to XmlElement, so the design element's children
                // are expected to be elements. A child that is neither connectivity nor diagram is
                // ignored.
                foreach (XmlElement cvtydiagram in elem)
                {
                    if (CHS_XmlHelper.IsConnectivity(cvtydiagram.Name))
                    {
                        // The design is added to the project only when a connectivity child is
                        // met, so a design element without one contributes no design. Diagram
                        // children reach l_design through AddDiagram whether they come before or
                        // after the connectivity child.
                        l_design.ConnectivityDocument = cicvty.CreateDocument(cvtydiagram as XmlElement);
                        this.AddModelDocumnet(cvty, l_design);
                        proJect.AddDesign(l_design);
                    }
                    else if (CHS_XmlHelper.IsDiagram(cvtydiagram.Name))
                    {
                        L_Diagram diagram = new L_Diagram();
                        // Only id and name are read here, unlike GetDiagram, so Spacing, Grid,
                        // GridUnit and Scale stay as the L_Diagram constructor sets them. Tag
                        // holds the raw diagram element.
                        diagram.Tag = cvtydiagram;


                        foreach (XmlAttribute att in cvtydiagram.Attributes)
                        {
                            // Diagrams take their id from the attribute that IsId matches, whereas
                            // the project and its designs use IsBaseId.
                            if (CHS_XmlHelper.IsId(att.Name))
                            {
                                diagram.BaseId = att.Value;
                            }
                            else if (CHS_XmlHelper.IsName(att.Name))
                            {
                                diagram.Name= att.Value;
                            
                            }
                        }

                        l_design.AddDiagram(diagram);
                    }
                }
                // Occurrences are recorded only after every child of the design has been read, and
                // are tagged with designBaseId. Devices and connectors are recorded whether or not
                // they appear in the shared pin lists, splices only when they name a sharedsource.
                // Wires, nets and multicores are recorded only when they name an entry of the
                // shared conductor manager.
                AddConectorDeviceShared(sharepinmgr.dic_sharepinlist.Values.ToList< SharedPinList>(),cvty,proJect,designBaseId);
                AddWireNetShared(sharedconductor.dic_sharedConductor.Values.ToList <SharedConductor>(),cvty,proJect,designBaseId);
                AddSharedMulticore(sharedconductor.dic_sharedMulticore.Values.ToList<sharedmulticore>(), cvty, proJect,designBaseId);
            }
              
            return proJect;
        }

      
        /// <summary>
        /// Builds designs into an existing project from elements the caller has already split out.
        /// documents maps an element name to its element, and designMap maps each design base id to
        /// its name. perDesignCvtys and perDesignDiagrams hold each design's connectivity and
        /// diagram elements under that id. Options, harness code and name templates are not read
        /// here, and the project's own id and name are left as the caller set them.
        /// </summary>
        public void CreateProject(L_Project project, Dictionary<string,XmlElement> documents, Dictionary<string,string> designMap, Dictionary<string, List<XmlElement>> perDesignCvtys, Dictionary<string, List< XmlElement>> perDesignDiagrams)
        {
            XML_Reading read = new XML_Reading();

            Migration.XMLPackage.XmlModel.SharedPinMgr sharepinmgr = new XMLPackage.XmlModel.SharedPinMgr();
            Migration.XMLPackage.XmlModel.SharedConductorMgr sharedconductor = new Migration.XMLPackage.XmlModel.SharedConductorMgr();

            var cicvty = new CHS_ConnectivityImporter();
            var connectivity = new L_ConnectivityDocument();
            var l_design = new L_Design();
            List<Migration.XMLPackage.XmlModel.connectivity> cvtyDoc = new List<Migration.XMLPackage.XmlModel.connectivity>();
            Dictionary<string, Migration.XMLPackage.XmlModel.nametemplate> Nametemplate = new Dictionary<string, Migration.XMLPackage.XmlModel.nametemplate>();
            Dictionary<string, Migration.XMLPackage.XmlModel.option> Optionmgr = new Dictionary<string, Migration.XMLPackage.XmlModel.option>();
            Migration.XMLPackage.XmlModel.objecttypeinfo harnessCode = new Migration.XMLPackage.XmlModel.objecttypeinfo();
            string prjBaseId = "";

            string prjName = "";

            // Either shared manager may be absent from documents. In that case the manager built
            // by its constructor above is used as it is.
            if (documents.ContainsKey(CHS_Elements.SharedPinMgr))
                sharepinmgr = read.PartArrangesharedpinmgr(documents[CHS_Elements.SharedPinMgr]);

            if (documents.ContainsKey(CHS_Elements.SharedConductorMgr))
                sharedconductor = read.PartArrangeSharedConductorMgr(documents[CHS_Elements.SharedConductorMgr]);
            AddPinList(sharepinmgr.dic_sharepinlist.Values.ToList<SharedPinList>(), project);

            AddConductor(sharedconductor, project);

            // Only designs listed in designMap are built. Connectivity or diagram lists stored
            // under other ids are left untouched.
            foreach (var entry in designMap)
            {
                l_design = new L_Design();

                // perDesignCvtys must hold a non-empty list for every designMap key. Its indexer
                // throws KeyNotFoundException for a missing key, and First throws
                // InvalidOperationException for an empty list. Only the first connectivity element
                // is used, both here and for the ConnectivityDocument below.
                Migration.XMLPackage.XmlModel.connectivity cvty = read.Arrangeconnectivity(perDesignCvtys[entry.Key].First());
                l_design.BaseId = entry.Key;
                // Despite their names, prjBaseId and prjName hold the current design's id and
                // name, not the project's. prjBaseId tags the share occurrences recorded below.
                prjBaseId = entry.Key;

                l_design.Name = entry.Value;
                prjName = entry.Value;

                l_design.ConnectivityDocument = cicvty.CreateDocument(perDesignCvtys[entry.Key].First() as XmlElement);
                this.AddModelDocumnet(cvty, l_design);
                project.AddDesign(l_design);

                // Diagrams are optional per design. They are built by GetDiagram, which, unlike
                // the full-document form, also reads spacing and grid.
                if(perDesignDiagrams.ContainsKey(entry.Key))
                { 
                    foreach (XmlElement cvtydiagram in perDesignDiagrams[entry.Key])
                    {
                        L_Diagram diagram = GetDiagram(cvtydiagram);

                        l_design.AddDiagram(diagram);
                    }
                    // The caller's lists are emptied after use, so each entry can be consumed only
                    // once. A second call with the same dictionaries would find empty connectivity
                    // lists and throw at First.
                    perDesignDiagrams[entry.Key].Clear();
                }

                perDesignCvtys[entry.Key].Clear();
                AddConectorDeviceShared(sharepinmgr.dic_sharepinlist.Values.ToList<SharedPinList>(), cvty, project, prjBaseId);
                AddWireNetShared(sharedconductor.dic_sharedConductor.Values.ToList<SharedConductor>(), cvty, project, prjBaseId);
                AddSharedMulticore(sharedconductor.dic_sharedMulticore.Values.ToList<sharedmulticore>(), cvty, project, prjBaseId);
            }
        }

        /// <summary>
        /// Builds a diagram from its element: id, name and spacing come from its attributes, and
        /// the grid value and unit come from an optional grid child. Scale is then Grid divided by
        /// Spacing. Example: Spacing 10 and Grid 5 give Unit 10 / 5 = 2 and Scale 1 / 2 = 0.5.
        /// </summary>
        private L_Diagram GetDiagram(XmlElement diaElem)
        {
            L_Diagram diagram = new L_Diagram() { Tag = diaElem };

            foreach (XmlAttribute att in diaElem.Attributes)
            {
                if (CHS_XmlHelper.IsId(att.Name))
                {
                    diagram.BaseId = att.Value;
                }
                else if (CHS_XmlHelper.IsName(att.Name))
                {
                    diagram.Name = att.Value;
                }
                else if (CHS_XmlHelper.IsSpacing(att.Name))
                {
                    // CHS_XmlHelper.Convert receives 1 as its second argument. When no spacing
                    // attribute is present, Spacing keeps its constructor value.
                    diagram.Spacing = CHS_XmlHelper.Convert(att.Value, 1d);
                }
            }

            // Without a grid child, Grid and GridUnit keep their L_Diagram defaults, and only
            // Spacing varies the scale.
            XmlElement grdElem = CHS_XmlHelper.GetChildElement(diaElem, CHS_Elements.Grid);
            if(grdElem != null)
            {
                foreach (XmlAttribute att in grdElem.Attributes)
                {
                    if (CHS_XmlHelper.IsGrid(att.Name))
                    {
                        diagram.Grid = CHS_XmlHelper.Convert(att.Value, 1d);
                    }
                    else if (CHS_XmlHelper.IsGridUnit(att.Name))
                    {
                        diagram.GridUnit = att.Value;
                    }
                }
            }
            // This is double division. A Grid of 0 with a non-zero Spacing makes Unit infinite and
            // Scale 0. A Spacing of 0 with a non-zero Grid makes Unit 0 and Scale infinite. Both
            // at 0 give NaN.
            double Unit = diagram.Spacing / diagram.Grid;
            diagram.Scale = 1 / Unit;

            return diagram;
        }
        /// <summary>
        /// Copies the shared pin lists into the project's ShareModelDocument. Each list becomes a
        /// device, connector or splice according to its type, and every list's pins go into the one
        /// L_Pins collection. An id already present is skipped, so the first part or pin read for
        /// an id wins. Later duplicates, including those from a second call, are dropped.
        /// </summary>
        private void AddPinList(List<SharedPinList> sharedPinList, L_Project proJect)
        {
            var share = new L_Share();
            var shareOccurence = new L_ShareOccurence();
            var device = new L_Device();
            var connector = new L_Connector();
            var splice = new L_Splice();
            var pin = new L_Pin();

            foreach (var node in sharedPinList)
            {
                // A type matching none of the three checks creates no part, but its pins are still
                // added below.
                if (CHS_XmlHelper.IsDevice(node.type) )
                {
                    if (!proJect.ShareModelDocument.L_Devices.ContainsKey(node.id))
                    {
                        share = new L_Share();
                        device = new L_Device();

                        device.BaseId = node.id;
                        device.Name = node.name;
                        device.PartNumber = node.partnumber;
                        device.CustomerPartNumber = node.customerpartnumber;
                        device.Weight = node.weight;
                        device.Harness = node.harness;
                        device.Material = node.matcodedesc;
                        device.SupplierPartNumber = node.supplierpartnumber;
                        device.Color = node.colordesc;
                        proJect.ShareModelDocument.L_Devices.Add(device.BaseId, device);
                    }
                }
                else if (CHS_XmlHelper.IsConnector(node.type))
                {
                    if (!proJect.ShareModelDocument.L_Connectors.ContainsKey(node.id))
                    {
                        connector = new L_Connector();
                        connector.BaseId = node.id;
                        connector.Name = node.name;
                        // Shared connectors take Type from the type-code description. Design
                        // connectors are typed Inline or General from materef in AddModelDocumnet.
                        connector.Type = node.typecdedesc;
                        connector.PartNumber = node.partnumber;
                        connector.CustomerPartNumber = node.customerpartnumber;
                        connector.Weight = node.weight;
                        connector.Harness = node.harness;
                        connector.Material = node.matcodedesc;
                        connector.SupplierPartNumber = node.supplierpartnumber;
                        connector.Color = node.colordesc;
                        proJect.ShareModelDocument.L_Connectors.Add(connector.BaseId, connector);
                    }
                }
                else if (CHS_XmlHelper.IsSplice(node.type))
                {
                    if (!proJect.ShareModelDocument.L_Splices.ContainsKey(node.id))
                    {
                        splice = new L_Splice();
                        splice.BaseId = node.id;
                        splice.Name = node.name;
                        splice.PartNumber = node.partnumber;
                        splice.CustomerPartNumber = node.customerpartnumber;
                        splice.Weight = node.weight;
                        splice.Harness = node.harness;
                        splice.Material = node.matcodedesc;
                        splice.SupplierPartNumber = node.supplierpartnumber;
                        splice.Color = node.colordesc;
                        proJect.ShareModelDocument.L_Splices.Add(splice.BaseId, splice);
                    }
                }
                // Pins are read for every list, even when its part was skipped as a duplicate or
                // matched no type.
                foreach (SharedPin spin in node.dic_SharedPin.Values)
                {
                    pin = new L_Pin();
                    pin.BaseId = spin.id;
                    pin.Name = spin.name;
                    // Every property is copied into Attributes. A property matching IsPinMaterial
                    // also sets Plating, and if several match, the last one wins.
                    foreach (property prop in spin.propertyList)
                    {
                        if (CHS_XmlHelper.IsPinMaterial(prop.name))
                            pin.Plating = prop.val;
                        pin.Attributes.Add(prop.name, prop.val);
                    }
                    // Pins with a null or empty id are dropped, and an id already in L_Pins keeps
                    // its first pin.
                    if (!string.IsNullOrEmpty(pin.BaseId))
                    {
                        if (!proJect.ShareModelDocument.L_Pins.ContainsKey(pin.BaseId))
                            proJect.ShareModelDocument.L_Pins.Add(pin.BaseId, pin);
                    }
                }
            }
        }
        /// <summary>
        /// Copies shared conductors into ShareModelDocument. Wire-type entries become L_Wire,
        /// net-type entries become L_Net, and other types are ignored. Every shared multicore
        /// becomes an L_Multicore regardless of type. As in AddPinList, an id already present is
        /// skipped, so the first entry for an id is kept.
        /// </summary>
        private void AddConductor(SharedConductorMgr shareConductormgr, L_Project project)
        {
            var wire = new L_Wire();
            var net = new L_Net();
            var multicore = new L_Multicore();
            foreach (SharedConductor node in shareConductormgr.dic_sharedConductor.Values)
            {
                if (CHS_XmlHelper.IsWire(node.type))
                {
                    if (!project.ShareModelDocument.L_Wires.ContainsKey(node.id))
                    {
                        wire = new L_Wire();
                        wire.BaseId = node.id;
                        wire.Name = node.name;
                        wire.PartNumber = node.partnumber;
                        wire.CustomerPartNumber = node.customerpartNumber;
                        wire.Weight = node.weight;
                        wire.Harness = node.harness;
                        wire.Material = node.matcodedesc;
                        wire.SupplierPartNumber = node.supplierpartnumber;
                        wire.Color = node.wirecolor;
                        wire.CSA = node.wirecsa;
                        wire.Harness = node.harness;
                        wire.Length = Convert.ToDouble(node.wirelength);
                        wire.Spec = node.wirespec;
                        wire.Weight = node.weight;
                        wire.Option = node.optionexpression;
                        // Only wires carry properties into Attributes. Nets and multicores here
                        // keep just their id and name.
                        foreach (property prop in node.propertyList)
                        {
                            wire.Attributes.Add(prop.name,prop.val);
                        }
                        project.ShareModelDocument.L_Wires.Add(wire.BaseId, wire);
                    }
                }
                else if (CHS_XmlHelper.IsNet(node.type))
                {
                    if (!project.ShareModelDocument.L_Nets.ContainsKey(node.id))
                    {
                        net = new L_Net();
                        net.Name = node.name;
                        net.BaseId = node.id;
                        project.ShareModelDocument.L_Nets.Add(net.BaseId, net);
                    }
                }
            }
            // Multicores come from their own dictionary, so they are added even when the conductor
            // loop finds no wires or nets.
            foreach (sharedmulticore mulitcore in shareConductormgr.dic_sharedMulticore.Values)
            {
                if (!project.ShareModelDocument.L_Multicores.ContainsKey(mulitcore.id))
                {
                    multicore = new L_Multicore();
                    multicore.BaseId = mulitcore.id;
                    multicore.Name = mulitcore.name;
                    project.ShareModelDocument.L_Multicores.Add(multicore.BaseId, multicore);
                }
            }
        }
        /// <summary>
        /// Records this design's devices, connectors and splices as occurrences in ShareMap, keyed
        /// by each node's sharedsource and tagged with Did. A share found in ShareMap gets the
        /// occurrence appended. Otherwise a new share is built around this single occurrence and
        /// passed to AddShare.
        /// </summary>
        private void AddConectorDeviceShared(List<SharedPinList> sharedPinList, Migration.XMLPackage.XmlModel.connectivity Connectivity, L_Project proJect, string Did)
        {
            foreach (Migration.XMLPackage.XmlModel.xmlconnectorDevice node in Connectivity.dic_device.Values)
            {
                // The occurrence that creates a share records node.id as ConnectivityId, while an
                // occurrence added to an existing share records node.baseid. Wires, nets and
                // multicores record id in both cases.
                if (!proJect.ShareMap.ContainsKey(node.sharedsource))
                {
                    var share = new L_Share();
                    var shareOccurence = new L_ShareOccurence();
                    share.BaseId = node.sharedsource;
                    shareOccurence = new L_ShareOccurence();
                    shareOccurence.DesignId = Did;
                    shareOccurence.ConnectivityId = node.id;
                    shareOccurence.ConnectivityType = LC_Types.Device;
                    share.AddOccurence(shareOccurence);
                    proJect.AddShare(share);
                }
                else
                {
                    var shareOccurence = new L_ShareOccurence();
                    shareOccurence.DesignId = Did;
                    shareOccurence.ConnectivityId = node.baseid;
                    shareOccurence.ConnectivityType = LC_Types.Device;
                    proJect.ShareMap[node.sharedsource].AddOccurence(shareOccurence);
                }
            }
            foreach (Migration.XMLPackage.XmlModel.xmlconnectorDevice node in Connectivity.dic_conn.Values)
            {
                if (!proJect.ShareMap.ContainsKey(node.sharedsource))
                {
                    var share = new L_Share();
                    var shareOccurence = new L_ShareOccurence();
                    share.BaseId = node.sharedsource;
                    shareOccurence = new L_ShareOccurence();
                    shareOccurence.DesignId = Did;
                    shareOccurence.ConnectivityId = node.id;
                    // A connector whose type is neither plug nor jack gets an occurrence whose
                    // ConnectivityType is left at its default value.
                    if (CHS_XmlHelper.IsPlug(node.type))
                    {
                        shareOccurence.ConnectivityType = LC_Types.Plug;
                    }
                    else if (CHS_XmlHelper.IsJack(node.type))
                    {
                        shareOccurence.ConnectivityType = LC_Types.Jack;
                    }
                    share.AddOccurence(shareOccurence);
                    proJect.AddShare(share);
                }
                
                else
                {
                    var shareOccurence = new L_ShareOccurence();
                    shareOccurence.DesignId = Did;
                    shareOccurence.ConnectivityId = node.baseid;
                    if (CHS_XmlHelper.IsPlug(node.type))
                    {
                        shareOccurence.ConnectivityType = LC_Types.Plug;
                    }
                    else if (CHS_XmlHelper.IsJack(node.type))
                    {
                        shareOccurence.ConnectivityType = LC_Types.Jack;
                    }
                    proJect.ShareMap[node.sharedsource].AddOccurence(shareOccurence);
                }
            }
            foreach (Migration.XMLPackage.XmlModel.xmlsplice node in Connectivity.dic_splice.Values)
            {
                // Splices without a sharedsource are skipped. Devices and connectors above have no
                // such check.
                if (node.sharedsource != null)
                {
                    if (!proJect.ShareMap.ContainsKey(node.sharedsource))
                    {
                        var share = new L_Share();
                        var shareOccurence = new L_ShareOccurence();
                        share.BaseId = node.sharedsource;
                        shareOccurence = new L_ShareOccurence();
                        shareOccurence.DesignId = Did;
                        shareOccurence.ConnectivityId = node.id;
                        shareOccurence.ConnectivityType = LC_Types.Splice;
                        share.AddOccurence(shareOccurence);
                        proJect.AddShare(share);
                    }
                    else
                    {
                        var shareOccurence = new L_ShareOccurence();
                        shareOccurence.DesignId = Did;
                        shareOccurence.ConnectivityId = node.baseid;
                        shareOccurence.ConnectivityType = LC_Types.Splice;
                        proJect.ShareMap[node.sharedsource].AddOccurence(shareOccurence);
                    }
                }
            }
        }

        /// <summary>
        /// Records wire and net occurrences for design designId. Each wire or net is recorded under
        /// the shared conductor whose id it names in sharedconductor.
        /// </summary>
        private void AddWireNetShared(List<SharedConductor> shareConductor,Migration.XMLPackage.XmlModel.connectivity cvty,L_Project project,string designId)
        {
            // This is a nested scan: for each shared conductor, the whole wire or net dictionary
            // of the design is searched, so the cost grows with shared conductors times design
            // conductors. A wire is matched only against wire-type shared conductors, and a net
            // only against net-type ones. Example: with shared W1 (wire) and N1 (net), and design
            // wires a naming W1 and b naming W2, only a is recorded, under W1.
            foreach (SharedConductor node in shareConductor)
            {
                if (CHS_XmlHelper.IsWire(node.type))
                {
                    foreach (Migration.XMLPackage.XmlModel.xmlwire nn in cvty.dic_wire.Values)
                    {
                        if (nn.sharedconductor != node.id)
                            continue;
                        if (!project.ShareMap.ContainsKey(nn.sharedconductor))
                        {
                            var share = new L_Share();
                            var shareOccurence = new L_ShareOccurence();
                            share.BaseId = nn.sharedconductor;
                            shareOccurence = new L_ShareOccurence();
                            shareOccurence.DesignId = designId;
                            shareOccurence.ConnectivityId = nn.id;
                            shareOccurence.ConnectivityType = LC_Types.Wire;
                            share.AddOccurence(shareOccurence);
                            project.AddShare(share);
                        }
                        else
                        {
                            var shareOccurence = new L_ShareOccurence();
                            shareOccurence.DesignId = designId;
                            shareOccurence.ConnectivityId = nn.id;
                            shareOccurence.ConnectivityType = LC_Types.Wire;
                            project.ShareMap[nn.sharedconductor].AddOccurence(shareOccurence);
                        }
                    }
                }
                else if (CHS_XmlHelper.IsNet(node.type))
                {
                    foreach (Migration.XMLPackage.XmlModel.xmlnet nn in cvty.dic_net.Values)
                    {
                        if (nn.sharedconductor != node.id)
                            continue;
                        // A design conductor naming an id absent from the list never reaches this
                        // check, because the continue above skips it for every shared conductor.
                        if (!project.ShareMap.ContainsKey(nn.sharedconductor))
                        {
                            var share = new L_Share();
                            var shareOccurence = new L_ShareOccurence();
                            // A new net share takes the net's sharedconductor as its BaseId, the
                            // same key the ShareMap lookup uses.
                            share.BaseId = nn.sharedconductor;
                            shareOccurence = new L_ShareOccurence();
                            shareOccurence.DesignId = designId;
                            shareOccurence.ConnectivityId = nn.id;
                            shareOccurence.ConnectivityType = LC_Types.Net;
                            share.AddOccurence(shareOccurence);
                            project.AddShare(share);
                        }
                        else
                        {
                            var shareOccurence = new L_ShareOccurence();
                            shareOccurence.DesignId = designId;
                            shareOccurence.ConnectivityId = nn.id;
                            shareOccurence.ConnectivityType = LC_Types.Net;
                            project.ShareMap[nn.sharedconductor].AddOccurence(shareOccurence);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records multicore occurrences in design Did. As with wires, each multicore is recorded
        /// under the shared multicore entry whose id it names. A new share takes the multicore's
        /// sharedsource, as lookups do.
        /// </summary>
        private void AddSharedMulticore(List<sharedmulticore> sharedMulticore, Migration.XMLPackage.XmlModel.connectivity Connectivity,L_Project project,string Did)
        {
            // No type filter applies here. Every shared multicore is compared with every design
            // multicore, and a design multicore naming an id absent from the list is not recorded.
            foreach (sharedmulticore node in sharedMulticore)
            {
                foreach (Migration.XMLPackage.XmlModel.xmlmulticore nn in Connectivity.dic_multicore.Values)
                {
                    if (nn.sharedsource != node.id)
                        continue;
                    if (!project.ShareMap.ContainsKey(nn.sharedsource))
                    {
                        var share = new L_Share();
                        var shareOccurence = new L_ShareOccurence();
                        share.BaseId = nn.sharedsource;
                        shareOccurence = new L_ShareOccurence();
                        shareOccurence.DesignId = Did;
                        shareOccurence.ConnectivityId = nn.id;
                        shareOccurence.ConnectivityType = LC_Types.Multicore;
                        share.AddOccurence(shareOccurence);
                        project.AddShare(share);
                    }
                    else
                    {
                        var shareOccurence = new L_ShareOccurence();
                        shareOccurence.DesignId = Did;
                        shareOccurence.ConnectivityId = nn.id;
                        shareOccurence.ConnectivityType = LC_Types.Multicore;
                        project.ShareMap[nn.sharedsource].AddOccurence(shareOccurence);
                    }
                }
            }
        }

        /// <summary>
        /// Fills one design's ModelDocument from its XML-model connectivity: first connectors,
        /// devices and splices with their pins, then nets, wires, shields and multicores. Unlike
        /// the shared-model methods, no ContainsKey check precedes these Add calls, so ids are
        /// expected to be unique within each collection of a design. Pins of connectors, devices
        /// and splices all go into one L_Pins collection.
        /// </summary>
        private void AddModelDocumnet(Migration.XMLPackage.XmlModel.connectivity Connectivity,L_Design l_design)
        {
            var connector = new L_Connector();
            var device = new L_Device();
            var net = new L_Net();
            var pin = new L_Pin();
            List<string> q = new List<string>();
            var splice = new L_Splice();
            var wire = new L_Wire();
            var shield = new L_Shield();
            var multicore = new L_Multicore();

            foreach (Migration.XMLPackage.XmlModel.xmlconnectorDevice node in Connectivity.dic_conn.Values)
            {
                connector = new L_Connector();
                pin = new L_Pin();
                connector.BaseId = node.id;
                connector.Name = node.name;
                connector.PartNumber = node.partnumber;
                connector.CustomerPartNumber = node.customerpartnumber;
                connector.Weight = node.weight;
                connector.Harness = node.harness;
                connector.Material = node.matcodedesc;
                connector.SupplierPartNumber = node.supplierpartnumber;
                connector.Color = node.colordesc;
                connector.SupplierName = node.suppliername;
                // A connector with a non-empty materef is typed Inline, and any other connector
                // General.
                if (!string.IsNullOrEmpty(node.materef))
                    connector.Type = "Inline";
                else
                    connector.Type = "General";
                if (node.PropertyList.Count() != 0)
                {
                    foreach (property prop in node.PropertyList)
                    {
                        connector.Attributes.Add(prop.name, prop.val);
                    }
                }
                l_design.ModelDocument.L_Connectors.Add(connector.BaseId, connector);
                foreach (Migration.XMLPackage.XmlModel.xmlpin pp in node.dic_pin.Values)
                {
                    pin = new L_Pin();
                    pin.BaseId = pp.id;
                    pin.Name = pp.name;
                    // Design pins keep only Plating from their properties. Shared pins in
                    // AddPinList also copy every property into Attributes.
                    if (pp.propertyList.Count() != 0)
                    {
                        foreach (property p in pp.propertyList)
                        {

                            if (CHS_XmlHelper.IsPinMaterial(p.name))
                                pin.Plating = p.val;
                        }
                    }
                    l_design.ModelDocument.L_Pins.Add(pin.BaseId, pin);
                }

            }
            foreach (Migration.XMLPackage.XmlModel.xmlconnectorDevice node in Connectivity.dic_device.Values)
            {
                device = new L_Device();
                device.BaseId = node.id;
                device.Name = node.name;
                device.PartNumber = node.partnumber;
                device.CustomerPartNumber = node.customerpartnumber;
                device.Weight = node.weight;
                device.Harness = node.harness;
                device.Material = node.matcodedesc;
                device.SupplierPartNumber = node.supplierpartnumber;
                device.Color = node.colordesc;
                if (node.PropertyList.Count() != 0)
                {                
                    foreach (property prop in node.PropertyList)
                    {
                        device.Attributes.Add(prop.name, prop.val);
                    }
                }           
                l_design.ModelDocument.L_Devices.Add(device.BaseId, device);
                foreach (Migration.XMLPackage.XmlModel.xmlpin pp in node.dic_pin.Values)
                {
                    pin = new L_Pin();
                    pin.BaseId = pp.id;
                    pin.Name = pp.name;
                    if (pp.propertyList.Count() != 0)
                    {
                        foreach (property p in pp.propertyList)
                        {

                            if (CHS_XmlHelper.IsPinMaterial(p.name))
                                pin.Plating = p.val;
                        }
                    }
                    l_design.ModelDocument.L_Pins.Add(pin.BaseId, pin);

                }
            }
            foreach (Migration.XMLPackage.XmlModel.xmlnet node in Connectivity.dic_net.Values)
            {
                net = new L_Net();
                // Nets take BaseId from baseid, while every other item here uses id.
                net.BaseId = node.baseid;
                net.Name = node.name;
                if (node.PropertyList.Count() != 0)
                {
                    foreach (property prop in node.PropertyList)
                    {
                        net.Attributes.Add(prop.name, prop.val);
                    }
                }
                l_design.ModelDocument.L_Nets.Add(net.BaseId, net);
            }
            foreach (Migration.XMLPackage.XmlModel.xmlsplice node in Connectivity.dic_splice.Values)
            {
                splice = new L_Splice();
                splice.BaseId = node.id;
                splice.Name = node.name;
                l_design.ModelDocument.L_Splices.Add(splice.BaseId, splice);
                foreach (Migration.XMLPackage.XmlModel.xmlpin pp in node.dic_pin.Values)
                {
                    pin = new L_Pin();
                    pin.BaseId = pp.id;
                    pin.Name = pp.name;
                    if (pp.propertyList.Count() != 0)
                    {
                        foreach (property p in pp.propertyList)
                        {

                            if (CHS_XmlHelper.IsPinMaterial(p.name))
                                pin.Plating = p.val;
                        }
                    }
                    l_design.ModelDocument.L_Pins.Add(pin.BaseId, pin);
                }
            }
            foreach (Migration.XMLPackage.XmlModel.xmlwire node in Connectivity.dic_wire.Values)
            {
                wire = new L_Wire();
                wire.BaseId = node.id;
                wire.Name = node.name;
                wire.PartNumber = node.partnumber;
                wire.CustomerPartNumber = node.customerpartNumber;
                wire.Weight = node.weight;
                wire.Harness = node.harness;
                wire.Material = node.matcodedesc;
                wire.SupplierPartNumber = node.supplierpartnumber;
                wire.Color = node.wirecolor;
                wire.CSA = node.wirecsa;
                // As in AddConductor, a null wirelength gives 0 and non-numeric text throws
                // FormatException.
                wire.Length = Convert.ToDouble(node.wirelength);
                wire.Spec = node.wirespec;
                wire.Weight = node.weight;
                wire.Option = node.optionexpression;
                foreach (property prop in node.PropertyList)
                {
                    wire.Attributes.Add(prop.name, prop.val);
                }
                l_design.ModelDocument.L_Wires.Add(wire.BaseId, wire);
            }
            foreach (Migration.XMLPackage.XmlModel.xmlshield node in Connectivity.dic_shield.Values)
            {
                shield = new L_Shield();
                shield.BaseId = node.id;
                // A null name is replaced by an empty string on the source node itself, so the
                // XML-model connectivity is changed as well.
                if (node.name == null)
                    node.name = "";
                shield.Name = node.name;
                l_design.ModelDocument.L_Shields.Add(shield.BaseId, shield);
            }
            foreach (Migration.XMLPackage.XmlModel.xmlmulticore node in Connectivity.dic_multicore.Values)
            {
                multicore = new L_Multicore();

               
                multicore.BaseId = node.id;
                // Null names are handled as for shields. SheathType is copied as it is.
                if (node.name == null)
                    node.name = "";
                multicore.Name = node.name;
                multicore.SheathType = node.sheathtype;
                l_design.ModelDocument.L_Multicores.Add(multicore.BaseId, multicore);
            }
        }
        /// <summary>
        /// Copies each template's description into the project's NameTemplate under the template's
        /// key. Only the full-document CreateProject calls this, and keys already in NameTemplate
        /// are not checked for first.
        /// </summary>
        private void AddNameTemplate(Dictionary<string, Migration.XMLPackage.XmlModel.nametemplate> NametemplateInfo , L_Project proJect)
        {
            foreach (var node in NametemplateInfo)
            {
                proJect.NameTemplate.Add(node.Key, node.Value.description);
            }
        }

        private void GetSegNodePinCon(L_Project project)
        {
        }
    }
}
