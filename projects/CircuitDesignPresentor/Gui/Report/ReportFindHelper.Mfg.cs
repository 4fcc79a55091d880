// Written from its callers because no file of the tree holds it: the report document of the MFG
// report panel (010 PnlMfgReport calls GetReportDocument(IApp, ReportInfo) and hands the document to
// the domain's report plug-in), and the bundle diameters the MFG BOM tables ask for per part number
// (069/070 BomTable call AddSegmentDiameterOnSegment). What the tables read tells what the document
// holds; it is taken from the manufacturing design as the program keeps it: the wire list
// (MFGWireData), the connector and part models (Whpa) hung on the topology nodes, the joints named
// after their main wire (MFGHelper's joint rule), and the bundles (WhtBundle) between the nodes.
// The rest of ReportFindHelper is 051_CircuitDesignPresentor/src/Gui/Report/ReportFindHelper.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Sub;
using CommPackage;
using Lemonade;

namespace CircuitDesignPresentor.Gui.Report
{
    public static partial class ReportFindHelper
    {
        /// <summary>
        /// The report document of the MFG report panel: the request (project, designs, part
        /// numbers, which tables), the parts and wire ends of each design the panel has opened, and
        /// the library records of their parts. Null when no design is asked for.
        /// </summary>
        public static ReportDocument GetReportDocument(IApp app, ReportInfo ri)
        {
            if (app == null || ri == null || ri._rci == null) return null;
            if (ri._designIds == null || ri._designIds.Count == 0) return null;

            List<ReportType> reports = new List<ReportType>();
            if (ri._rci.executeBomReport) reports.Add(ReportType.PartNumberBOM);
            if (ri._rci.executeWireReport) reports.Add(ReportType.PartNumberLabel);

            ReportDocument rd = new ReportDocument(app, ri._projectId, ri._buildListNm, ri._designIds, reports) { _ri = ri };

            // The panel opens (and saves) the selected design before it asks for the document, and
            // the tables measure routes on the open design.
            foreach (string id in ri._designIds)
            {
                if (!app.LiveDesigns.ContainsKey(id)) continue;
                ArrangeMfgObjects(rd, app.LiveDesigns[id]);
            }

            List<string> libIds = rd._objMap.Values.Select(o => o.enty.LibraryId)
                .Concat(rd._objCircuitMap.Values.SelectMany(o => o.parentEnties).Select(p => p.LibraryId))
                .Where(id => !string.IsNullOrEmpty(id)).Distinct().ToList();
            rd._libMap = libIds.Count == 0 ? new Dictionary<string, LibraryInfo>() : DBCommand.GetLibraryInfosByIds(libIds, Apps.Mfg);
            return rd;
        }

        /// <summary>
        /// Adds one manufacturing design to the document: the design and its managers, every part
        /// placed in the drawing (the bundles themselves are no part), the joints, the two ends of
        /// each wire of the wire list and the wires each bundle carries.
        /// </summary>
        public static void ArrangeMfgObjects(ReportDocument rd, ICircuitDesign design)
        {
            string dgnId = design.Id;
            DesignDB ddb = design.CDocument.FromDB ?? new DesignDB { Id = design.Id, Name = design.Name };
            if (!rd.DesignMap.ContainsKey(dgnId)) rd.DesignMap.Add(dgnId, ddb);
            AddModel(rd, ddb.SchematicConnMgrId, design.CDocument.SchematicConnMgr);
            AddModel(rd, ddb.EntityConnMgrId, design.CDocument.EntityConnMgr);
            AddModel(rd, ddb.EntityMgrId, design.CDocument.EntityMgr);

            List<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            List<MFGConnectorData> connectors = ReportQueries.FindConnectorList<MFGConnectorData>(design).ToList();
            List<Whpa> whpas = SubExClass.Whpas(design).ToList();

            foreach (ICircuitEntity entity in design.CDocument.EntityMgr.Entities.Values)
            {
                EntityPack part = entity as EntityPack;
                if (part == null || part is WhtBundle) continue;
                // Kinds the program's own MFG BOM leaves out (MFGHelper.GetMfgBom).
                if (part.Type == (int)EntityType.MFG_Tube || part.Type == (int)EntityType.MFG_Bundle
                    || part.Type == (int)EntityType.WIRING_SYSTEM_HEADER_INFO) continue;
                SchmConn schm = FindQueries.Schm(design, part.Id);
                if (schm == null) continue;

                // A connector without its own library id takes the one the connector list gives
                // its location, as the MFG BOM does.
                Whpa whpa = part as Whpa;
                if (whpa != null && string.IsNullOrEmpty(whpa.LibraryId))
                {
                    string libId = MFGHelper.GetConnLibraryIdByLocName(design, whpa.Name);
                    if (!string.IsNullOrEmpty(libId)) part = new Whpa(whpa) { LibraryId = libId };
                }

                ObjectDocument od = new ObjectDocument(dgnId, schm, part);
                // A part placed on a bundle (tube, tape, clip ...) lies on that bundle.
                WhtBundle bundle = string.IsNullOrEmpty(schm.ParentId) ? null : design.CDocument.EntityMgr.Find<WhtBundle>(schm.ParentId);
                if (bundle != null)
                {
                    od.parentSchms.Add(FindQueries.Schm(design, schm.ParentId));
                    od.parentEnties.Add(bundle);
                }
                if (!rd._objMap.ContainsKey(part.Id)) rd._objMap.Add(part.Id, od);

                if (IsJoint(part.Name, wires, connectors)) rd.JointSchms.Add(schm);
            }

            foreach (MFGWireData wire in wires)
            {
                if (string.IsNullOrEmpty(wire.WIRE)) continue;
                List<ObjectDocument> ends = new List<ObjectDocument>();
                ends.AddRange(WireEnds(rd, design, wire, whpas, true));
                ends.AddRange(WireEnds(rd, design, wire, whpas, false));

                // The bundles between the two ends carry the wire.
                if (ends.Count != 2 || ends[0].schm.ParentId == ends[1].schm.ParentId) continue;
                foreach (string segId in FindQueries.RouteSegments(design, ends[0].schm, ends[1].schm))
                {
                    if (string.IsNullOrEmpty(segId)) continue;
                    if (!rd.SegmentContainCircuitInfoMap.ContainsKey(segId))
                        rd.SegmentContainCircuitInfoMap.Add(segId, new SegmentContainCicuitInfo(segId));
                    var circuits = rd.SegmentContainCircuitInfoMap[segId].Circuits;
                    if (!circuits.ContainsKey(wire.WIRE)) circuits.Add(wire.WIRE, wire);
                }
            }
        }

        /// <summary>
        /// The ends of one side of a wire: one contact per connector (or joint) of that name placed
        /// on a node. The contact's schematic is of the connector kind and has the node as parent,
        /// the form in which FindQueries measures a route between two contacts.
        /// </summary>
        private static List<ObjectDocument> WireEnds(ReportDocument rd, ICircuitDesign design, MFGWireData wire, List<Whpa> whpas, bool from)
        {
            List<ObjectDocument> ends = new List<ObjectDocument>();
            string connName = from ? wire.FROM_CONNECTOR : wire.TO_CONNECTOR;
            foreach (SchmConn connSchm in MFGHelper.GetConnectorSchmsByConnectorName(design, connName, whpas))
            {
                if (string.IsNullOrEmpty(connSchm.ParentId)) continue;
                SchmConn node = FindQueries.Schm(design, connSchm.ParentId);
                if (node == null) continue;
                EntityPack conn = rd._objMap.ContainsKey(connSchm.Id) ? rd._objMap[connSchm.Id].enty : FindQueries.EntityById<EntityPack>(design, connSchm.Id);
                if (conn == null) continue;

                WhpaContact contact = new WhpaContact
                {
                    Id = connSchm.Id + "/" + wire.WIRE + (from ? "/FROM" : "/TO"),
                    Name = wire.WIRE,
                    CavityNumber = (from ? wire.PIN_ID1 : wire.PIN_ID2) ?? string.Empty,
                    ConnectionName = connName,
                    Material = wire.MAT ?? string.Empty,
                    Csa = wire.SQUA ?? string.Empty,
                    Color = wire.COL ?? string.Empty,
                    AdjLen = (int)Math.Round(MFGHelper.StringToDouble(from ? wire.F_adj : wire.T_adj)),
                    LibraryId = MFGHelper.GetWireLibId(wire.MAT, wire.SQUA, wire.COL) ?? string.Empty,
                    OptionExpression = wire.APPCODE ?? string.Empty,
                };
                SchmConn contactSchm = new SchmConn { Id = contact.Id, Type = (int)EntityType.Connector, ParentId = node.Id };

                ObjectDocument od = new ObjectDocument(design.Id, contactSchm, contact);
                od.parentSchms.Add(connSchm);
                od.parentEnties.Add(conn);
                if (rd._objMap.ContainsKey(contact.Id)) continue;
                rd._objMap.Add(contact.Id, od);
                rd._objCircuitMap.Add(contact.Id, od);
                ends.Add(od);
            }
            return ends;
        }

        /// <summary>
        /// MFGHelper's joint rule: a joint is named after the main wire its branches join, and a
        /// connector of the connector list with that name is no joint.
        /// </summary>
        private static bool IsJoint(string name, List<MFGWireData> wires, List<MFGConnectorData> connectors)
        {
            if (string.IsNullOrEmpty(name)) return false;
            if (!wires.Any(w => w.WIRE == name)) return false;
            return !connectors.Any(c => c.Name == name);
        }

        private static void AddModel(ReportDocument rd, string mgrId, EntityManager mgr)
        {
            if (string.IsNullOrEmpty(mgrId) || mgr == null) return;
            if (!rd.ModelMap.ContainsKey(mgrId)) rd.ModelMap.Add(mgrId, mgr);
        }
    }
}

namespace CircuitDesignPackage.Report
{
    using CircuitDesignPresentor.Helper.MFG;

    /// <summary>
    /// The part of the report document that needs the MFG helpers of the presentor.
    /// </summary>
    public static class ReportDocumentMfg
    {
        /// <summary>
        /// Sets the bundle diameter of each segment for one part number's output: the diameter
        /// the MFG helpers give the wires the part number keeps on that segment (a wire is left
        /// out when one of its ends is removed for the part number; a removed segment carries
        /// none).
        /// </summary>
        public static void AddSegmentDiameterOnSegment(this ReportDocument doc, Pair<RemoveFigureContainer, PartNumberDesingOutput> od)
        {
            if (doc == null || od == null) return;
            Dictionary<string, string> removedSegments = od.FirstItem != null ? od.FirstItem.Removers[HarnessLayerType.Segment] : new Dictionary<string, string>();
            Dictionary<string, int> removedIds = od.SecondItem != null && od.SecondItem.RemoveIds != null ? od.SecondItem.RemoveIds : new Dictionary<string, int>();
            HashSet<string> removedWires = new HashSet<string>(doc._objCircuitMap.Values
                .Where(o => removedIds.ContainsKey(o.enty.Id)).Select(o => o.enty.Name));

            foreach (KeyValuePair<string, SegmentContainCicuitInfo> sci in doc.SegmentContainCircuitInfoMap)
            {
                if (removedSegments.ContainsKey(sci.Key))
                {
                    sci.Value.SegmentDiameter = 0;
                    continue;
                }
                List<MFGWireData> wires = sci.Value.Circuits.Values.OfType<MFGWireData>().Where(w => !removedWires.Contains(w.WIRE)).ToList();
                // Rounded and without the joint allowance, as the program's MFG BOM takes it.
                sci.Value.SegmentDiameter = Math.Round(MFGHelper.GetSegDiameter(wires, false), 3);
            }
        }
    }
}
