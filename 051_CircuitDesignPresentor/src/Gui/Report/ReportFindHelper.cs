/*
 * Builds in-memory report documents for a project and a set of its designs by reading from the
 * network data service. GetDrcDocument and GetReportDocument follow the same path: load the
 * project and its designs, fetch the project's four shared entity managers in one request, then
 * fetch each design's managers in batches from GetIds until none are left. GetDrcDocument then
 * turns each design's schematic items into ObjectInfo entries through GetObjects and the three
 * lookup helpers, collecting library ids along the way, and fetches the connector and wire
 * libraries for those ids. GetReportDocument instead loads harness codes, runs the document's Do
 * step and fills its libraries from the in-memory part cache through the two row converters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CacheDB;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.DataAccess; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Raceway; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Network;
using CommPackage;
using Localization;
using LocalizationPackage;
using Lemonade;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.NewLibData;
using AccessConfigService;
using CircuitDesignPresentor.IO;
using CircuitDesignPackage.Connectivity;
using MongoDB.Bson.Serialization;
using MongoDB.Bson;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPresentor.Gui.Report
{
    public static partial class ReportFindHelper
    {
        /// <summary>
        /// 기존의 Command에서 받은 데이터를 DrcDocument로 변환
        /// </summary>
        public static DrcDocument GetDrcDocument(IApp app, string projectId, List<string> designIds)
        {
            // Null is the only failure signal. Missing input, a missing project and any failed
            // network send all return null, and the partly built document is dropped.
            if (string.IsNullOrEmpty(projectId))
                return null;

            if (designIds == null || designIds.Count == 0)
                return null;

            // The database name comes from the configured domain and the fixed Z000 app, whereas
            // GetReportDocument uses the active module.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Z000.ToString());
            ProjectDB proj = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId, null);
            if (proj == null)
                return null;

            // dgns is keyed by design id. Its keys drive the ObjectMap loop below, and its values
            // feed GetIds.
            Dictionary<string, DesignDB> dgns = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, designIds, null);
            // Each of the project's four manager ids starts out mapped to null. Replies below fill
            // only these keys, so a manager the server does not return stays null. Dictionary.Add
            // throws if two of these ids are equal or one is null.
            Dictionary<string, EntityManager> memMgrs = new Dictionary<string, EntityManager>();
            memMgrs.Add(proj.EntityMgrId, null);
            memMgrs.Add(proj.ShareConnMgrId, null);
            memMgrs.Add(proj.HarnessCodeMgrId, null);
            memMgrs.Add(proj.OptionMgrId, null);

            // The document is created before the batch loop because GetIds records the ids it has
            // handed out in rDoc.MemoryMgrIds.
            DrcDocument rDoc = new DrcDocument(app, proj.Name);

            NetMessage firstMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // One message asks for all four project managers. Each reply document is an SzDoc
            // whose Content is unpacked with MsgPackSzrUtil into an EntityManager.
            NetMsgSetter.SetNetMsgForProjectMgrEntities(firstMsg, proj, Apps.Z000.ToString());
            MessageSender s = new MessageSender(firstMsg);
            NetMessage firstRst = s.Send(true);
            if (firstRst == null)
                return null;

            foreach (NetQuery q in firstRst.Queries)
            {
                foreach (BsonDocument bdoc in q.BsonDocuments)
                {
                    SzDoc doc = BsonSerializer.Deserialize<SzDoc>(bdoc);
                    if (doc == null)
                        continue;

                    EntityManager entyMgr = MsgPackSzrUtil.Unpack<EntityManager>(doc.Content);
                    // Reply documents with ids other than the four requested are dropped.
                    if (memMgrs.ContainsKey(doc.Id))
                        memMgrs[doc.Id] = entyMgr;
                }
            }

            List<string> searchList = new List<string>();
            // The loop ends when GetIds returns an empty list, which happens once every design's
            // ids are recorded. Example: seven designs with distinct ids give batches of 20, 8 and
            // 0 ids, so three requests are sent and the last one is empty.
            do
            {
                // GetIds marks ids before the reply arrives, so a manager the server does not
                // return is never asked for again. GetObjects then returns null for that design.
                searchList = ReportFindHelper.GetIds(rDoc.MemoryMgrIds, dgns);

                NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddReadDoc(msg, dbName, CollectionNames.Design, searchList);

                MessageSender s2 = new MessageSender(msg);
                NetMessage result = s2.Send(true);
                if (result == null)
                    return null;

                foreach (NetQuery q in result.Queries)
                {
                    foreach (BsonDocument bdoc in q.BsonDocuments)
                    {
                        SzDoc doc = BsonSerializer.Deserialize<SzDoc>(bdoc);
                        if (doc == null)
                            continue;

                        EntityManager entyMgr = MsgPackSzrUtil.Unpack<EntityManager>(doc.Content);
                        // The first manager returned for an id wins. A repeat of the same id in a
                        // later batch is ignored.
                        if (!rDoc.ModelMgr.ContainsKey(doc.Id))
                            rDoc.ModelMgr.Add(doc.Id, entyMgr);
                    }
                }

            } while (searchList.Count != 0);

            // ContainsKey is always true here because the four keys were added above, so each
            // value is the fetched manager or null. These must be set before the object loop,
            // which passes SharedEntyMgr to the lookup helpers.
            rDoc.SharedEntyMgr = memMgrs.ContainsKey(proj.EntityMgrId) ? memMgrs[proj.EntityMgrId] : null;
            rDoc.SharedConnMgr = memMgrs.ContainsKey(proj.ShareConnMgrId) ? memMgrs[proj.ShareConnMgrId] : null;
            rDoc.HarnessMgr = memMgrs.ContainsKey(proj.HarnessCodeMgrId) ? memMgrs[proj.HarnessCodeMgrId] : null;
            rDoc.OptionMgr = memMgrs.ContainsKey(proj.OptionMgrId) ? memMgrs[proj.OptionMgrId] : null;

            // GetObjects reads designs from DesignMap, so DesignMap must be filled before the loop
            // below.
            DictionaryUtil.Copy(dgns, rDoc.DesignMap);

            app.AppendOutputTxt(MenuStrings.DRC_Do_Loading);
            rDoc.Colors = NetObjGetter.GetColorCodeElements();
            foreach (string id in dgns.Keys)
            {
                // An empty list is stored first, so a design that GetObjects cannot resolve still
                // gets an ObjectMap entry with no objects.
                rDoc.ObjectMap.Add(id, new List<ObjectInfo>());
                var objectList = ReportFindHelper.GetObjects(id, rDoc);
                if (objectList == null)
                    continue;

                rDoc.ObjectMap[id] = objectList;
            }

            // Libraries are read from the Z006 database. This step runs after the object loop
            // because GetObjects fills ConnectorLibIds and WireLibIds.
            string dbName2 = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Z006.ToString());

            // When no id was collected, the request is skipped and ConnectorLibs keeps the value
            // it had after construction.
            if (rDoc.ConnectorLibIds.Count != 0)
                rDoc.ConnectorLibs = NetObjGetter.FindDocuments<Connector>(
                    dbName2, CollectionNames.ConnectorTable, rDoc.ConnectorLibIds.Keys, null);

            if (rDoc.WireLibIds.Count != 0)
                rDoc.WireLibs = NetObjGetter.FindDocuments<Wire>(
                    dbName2, CollectionNames.WireTable, rDoc.WireLibIds.Keys, null);

            return rDoc;
        }

        /// <summary>
        /// Returns the next batch of the four manager ids of designs not yet seen, recording them
        /// in memoryMgrIds. A design is skipped only when all of its ids are already known, so
        /// designs sharing a manager still get their own managers fetched. The batch stops after
        /// reaching 20 ids, that is five designs of four ids each.
        /// </summary>
        private static List<string> GetIds(Dictionary<string, string> memoryMgrIds, Dictionary<string, DesignDB> designs)
        {
            List<string> list = new List<string>();
            foreach (DesignDB dDoc in designs.Values)
            {
                if (memoryMgrIds.ContainsKey(dDoc.DesignUsageMgrId) &&
                    memoryMgrIds.ContainsKey(dDoc.EntityConnMgrId) &&
                    memoryMgrIds.ContainsKey(dDoc.SchematicConnMgrId) &&
                    memoryMgrIds.ContainsKey(dDoc.EntityMgrId))
                    continue;

                // Ids already known are simply marked again.
                memoryMgrIds[dDoc.DesignUsageMgrId] = dDoc.DesignUsageMgrId;
                memoryMgrIds[dDoc.EntityConnMgrId] = dDoc.EntityConnMgrId;
                memoryMgrIds[dDoc.SchematicConnMgrId] = dDoc.SchematicConnMgrId;
                memoryMgrIds[dDoc.EntityMgrId] = dDoc.EntityMgrId;

                // An id goes into the batch even if an earlier design already supplied it, so a
                // shared manager can be requested twice. The callers' ContainsKey checks keep only
                // the first copy.
                list.Add(dDoc.DesignUsageMgrId);
                list.Add(dDoc.EntityConnMgrId);
                list.Add(dDoc.SchematicConnMgrId);
                list.Add(dDoc.EntityMgrId);

                // The count is checked only after a whole design is added, so a batch never splits
                // one design's four ids.
                if (list.Count >= 20)
                    break;
            }

            return list;
        }

        /// <summary>
        /// Returns null when the design, or any of its schematic, connection or entity managers,
        /// was not fetched. Otherwise it returns one ObjectInfo per schematic item that resolves.
        /// As a side effect it records wire and connector library ids on dd for the later library
        /// fetch.
        /// </summary>
        private static List<ObjectInfo> GetObjects(string dgnId, DrcDocument dd)
        {
            List<ObjectInfo> objs = new List<ObjectInfo>();

            if (!dd.DesignMap.ContainsKey(dgnId))
                return null;

            DesignDB dDoc = dd.DesignMap[dgnId];
            if (!dd.ModelMgr.ContainsKey(dDoc.SchematicConnMgrId))
                return null;
            if (!dd.ModelMgr.ContainsKey(dDoc.EntityConnMgrId))
                return null;
            if (!dd.ModelMgr.ContainsKey(dDoc.EntityMgrId))
                return null;

            EntityManager schmEntyMgr = dd.ModelMgr[dDoc.SchematicConnMgrId];
            EntityManager connEntyMgr = dd.ModelMgr[dDoc.EntityConnMgrId];
            EntityManager entyMgr = dd.ModelMgr[dDoc.EntityMgrId];

            foreach (ICircuitEntity entity in schmEntyMgr.Entities.Values)
            {
                SchmConn schmObj = entity as SchmConn;
                // Reference parts are never reported. Wires and connectors are told by the schematic
                // kinds the report document arranges them by (SchmConn.WIRE, CONNECTOR, CONNECTORSYMBOL).
                if (schmObj.Type == (int)EntityType.Text)
                    continue;
                if (schmObj.Type == SchmConn.WIRE)
                {
                    var oInfo = ReportFindHelper.GetWires(dgnId, schmEntyMgr, connEntyMgr, entyMgr, dd.SharedEntyMgr, schmObj);
                    // An item whose lookup helper returns null is left out without notice, both
                    // here and in the two branches below.
                    if (oInfo == null)
                        continue;

                    objs.Add(oInfo);

                    if (!string.IsNullOrEmpty(oInfo.Enty.LibraryId))
                    {
                        // Library ids are keyed by themselves, so many wires of one part add a
                        // single entry.
                        if (!dd.WireLibIds.ContainsKey(oInfo.Enty.LibraryId))
                            dd.WireLibIds.Add(oInfo.Enty.LibraryId, oInfo.Enty.LibraryId);
                    }
                }
                else if (schmObj.Type == SchmConn.CONNECTOR ||
                   schmObj.Type == SchmConn.CONNECTORSYMBOL)
                {
                    var oInfo = ReportFindHelper.GetPlugs(dgnId, schmEntyMgr, connEntyMgr, entyMgr, dd.SharedEntyMgr, schmObj);
                    if (oInfo == null)
                        continue;

                    objs.Add(oInfo);
                    if (!string.IsNullOrEmpty(oInfo.Enty.LibraryId))
                    {
                        if (!dd.ConnectorLibIds.ContainsKey(oInfo.Enty.LibraryId))
                            dd.ConnectorLibIds.Add(oInfo.Enty.LibraryId, oInfo.Enty.LibraryId);
                    }
                }
                else
                {
                    var oInfo = ReportFindHelper.GetOthers(dgnId, schmEntyMgr, connEntyMgr, entyMgr, dd.SharedEntyMgr, schmObj);
                    if (oInfo == null)
                        continue;

                    objs.Add(oInfo);
                }
            }

            return objs;
        }

        /// <summary>
        /// Resolves the schematic item to its connection in cm, then to its entity. Connections
        /// marked SchematicWire point into the project's shared manager sem, and all others point
        /// into the design's manager em. Returns null when the item has no connection id, the
        /// connection is not in cm, sem is missing for a shared wire, or the entity is not found.
        /// The resulting type is the entity's own Type.
        /// </summary>
        private static ObjectInfo GetWires(
            string dgnId, EntityManager sm, EntityManager cm, EntityManager em, EntityManager sem, SchmConn schm)
        {
            if (string.IsNullOrEmpty(schm.EntityConnId))
                return null;

            if (!cm.Entities.ContainsKey(schm.EntityConnId))
                return null;

            EntityConn conn = cm.Find<EntityConn>(schm.EntityConnId);
            EntityPack enty = null;
            if (conn.EntityChar == EntityCharacter.SchematicWire)
            {
                if (sem == null)
                    return null;

                enty = sem.Find<EntityPack>(conn.EntityId);
            }
            else
                enty = em.Find<EntityPack>(conn.EntityId);

            if (enty == null)
                return null;

            EntityType lineType = (EntityType)enty.Type;
            ObjectInfo oInfo = new ObjectInfo(dgnId, enty, conn, schm, lineType);

            return oInfo;
        }

        /// <summary>
        /// Uses the same connection and entity lookup as GetWires. The type passed to ObjectInfo is
        /// the connector entity's SubType read as an EntityType, so connector kinds are
        /// distinguished by subtype rather than by Type.
        /// </summary>
        private static ObjectInfo GetPlugs(
            string dgnId, EntityManager sm, EntityManager cm, EntityManager em, EntityManager sem, SchmConn schm)
        {
            if (string.IsNullOrEmpty(schm.EntityConnId))
                return null;
            if (!cm.Entities.ContainsKey(schm.EntityConnId))
                return null;

            EntityConn conn = cm.Find<EntityConn>(schm.EntityConnId);
            EntityPack enty = null;
            if (conn.EntityChar == EntityCharacter.SchematicWire)
            {
                if (sem == null)
                    return null;

                enty = sem.Find<EntityPack>(conn.EntityId);
            }
            else
                enty = em.Find<EntityPack>(conn.EntityId);

            if (enty == null)
                return null;

            int classification = (enty as ConnectorEntity).SubType;

            ObjectInfo oInfo = new ObjectInfo(dgnId, enty, conn, schm, (EntityType)classification);
            return oInfo;
        }

        /// <summary>
        /// Uses the same lookup as GetWires and takes its type from the entity's Type. It handles
        /// every schematic kind that is not text, a wire or a connector.
        /// </summary>
        private static ObjectInfo GetOthers(
            string dgnId, EntityManager sm, EntityManager cm, EntityManager em, EntityManager sem, SchmConn schm)
        {
            if (string.IsNullOrEmpty(schm.EntityConnId))
                return null;

            if (!cm.Entities.ContainsKey(schm.EntityConnId))
                return null;

            EntityConn conn = cm.Find<EntityConn>(schm.EntityConnId);
            EntityPack enty = null;
            if (conn.EntityChar == EntityCharacter.SchematicWire)
            {
                if (sem == null)
                    return null;

                enty = sem.Find<EntityPack>(conn.EntityId);
            }
            else
                enty = em.Find<EntityPack>(conn.EntityId);

            if (enty == null)
                return null;

            ObjectInfo oInfo = new ObjectInfo(dgnId, enty, conn, schm, (EntityType)enty.Type);
            return oInfo;
        }

        /// <summary>
        /// 기존의 Command에서 받은 데이터를 ReportDocument로 변환
        /// </summary>
        public static ReportDocument GetReportDocument(ReportDocument rDoc)
        {
            // Fills the given rDoc in place and returns it, or returns null on missing input or a
            // failed send. rDoc must not be null. If a send fails, rDoc keeps the Project and
            // DesignMap already assigned below.
            if (string.IsNullOrEmpty(rDoc.ProjectId))
                return null;

            if (rDoc.DesignIds == null)
                return null;

            if (rDoc.DesignIds.Count == 0)
                return null;

            // Unlike GetDrcDocument, both the database name and the project-manager request use
            // the active module.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            ProjectDB proj = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, rDoc.ProjectId, null);
            if (proj == null)
                return null;

            Dictionary<string, DesignDB> dgns = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, rDoc.DesignIds, null);
            rDoc.Project = proj;
            rDoc.DesignMap = dgns;

            Dictionary<string, EntityManager> memMgrs = new Dictionary<string, EntityManager>();
            memMgrs.Add(proj.EntityMgrId, null);
            memMgrs.Add(proj.ShareConnMgrId, null);
            memMgrs.Add(proj.HarnessCodeMgrId, null);
            memMgrs.Add(proj.OptionMgrId, null);


            NetMessage firstMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetMsgSetter.SetNetMsgForProjectMgrEntities(firstMsg, proj, AccessConfigService.AccessConfiguration.ActiveModule);
            MessageSender s = new MessageSender(firstMsg);
            NetMessage firstRst = s.Send(true);
            if (firstRst == null)
                return null;

            foreach (NetQuery q in firstRst.Queries)
            {
                foreach (BsonDocument bdoc in q.BsonDocuments)
                {
                    SzDoc doc = BsonSerializer.Deserialize<SzDoc>(bdoc);
                    if (doc == null)
                        continue;

                    EntityManager entyMgr = MsgPackSzrUtil.Unpack<EntityManager>(doc.Content);
                    if (memMgrs.ContainsKey(doc.Id))
                        memMgrs[doc.Id] = entyMgr;
                }
            }

            List<string> searchList = new List<string>();
            do
            {
                // Batching works as in GetDrcDocument, but design managers are read from the
                // EntityManager collection and stored in ModelMap.
                searchList = ReportFindHelper.GetIds(rDoc.MemoryMgrIds, dgns);

                NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddReadDoc(msg, dbName, CollectionNames.EntityManager, searchList);

                MessageSender s2 = new MessageSender(msg);
                NetMessage result = s2.Send(true);
                if (result == null)
                    return null;

                foreach (NetQuery q in result.Queries)
                {
                    foreach (BsonDocument bdoc in q.BsonDocuments)
                    {
                        SzDoc doc = BsonSerializer.Deserialize<SzDoc>(bdoc);
                        if (doc == null)
                            continue;

                        EntityManager entyMgr = MsgPackSzrUtil.Unpack<EntityManager>(doc.Content);
                        if (!rDoc.ModelMap.ContainsKey(doc.Id))
                            rDoc.ModelMap.Add(doc.Id, entyMgr);
                    }
                }

            } while (searchList.Count != 0);

            // Indexing cannot miss because the keys were added above. A manager the server did not
            // return is null here, and only the harness manager is checked for null.
            rDoc.SharedEntyMgr = memMgrs[proj.EntityMgrId];
            rDoc.SharedConnMgr = memMgrs[proj.ShareConnMgrId];
            EntityManager harness = memMgrs[proj.HarnessCodeMgrId];

            if (harness != null)
            {
                // Each harness code maps its name to its description, and a later duplicate name
                // overwrites the earlier one. Example: name "H1" with description "FRONT" yields
                // "H1" mapped to "FRONT" and "H1H1" mapped to "FRONT AIR BAG".
                foreach (var entry in harness.Entities)
                {
                    HarnessCode hc = entry.Value as HarnessCode;
                    if (rDoc.HncMap.ContainsKey(hc.Name))
                        rDoc.HncMap[hc.Name] = hc.Description;
                    else
                        rDoc.HncMap.Add(hc.Name, hc.Description);

                    // A second key, the name written twice, holds the description with " AIR BAG"
                    // appended; a later entry under that key overwrites the earlier one.
                    if (!string.IsNullOrEmpty(hc.Description))
                        rDoc.HncMap[hc.Name + hc.Name] = hc.Description + " AIR BAG";
                }
            }

            rDoc.App.AppendOutputTxt(MenuStrings.DRC_Do_Loading);
            // Do runs only after all managers and harness codes are on rDoc. The library id sets
            // below are read after it returns.
            rDoc.Do();

            List<string> CIdList = new List<string>();
            List<string> WIdList = new List<string>();

            //Report 버튼을 클릭하지 않은 경우 rDoc.ConnectorLibIds 가 null일 수 있으므로 null check 필요
            if (rDoc.ExecuteReports.Contains(ReportType.ConnectorLength) == true || rDoc.ExecuteReports.Contains(ReportType.Bundle) == true)
            {
                if (rDoc.ConnectorLibIds != null)
                    CIdList.AddRange(rDoc.ConnectorLibIds.Keys);
            }

            // Wire library ids are used only for the tubing reports, and connector ids only for
            // connector length and bundle. Any other selection leaves both lists empty, so no
            // library rows are converted.
            if (rDoc.ExecuteReports.Contains(ReportType.TubingBom) == true || rDoc.ExecuteReports.Contains(ReportType.TubingLength) == true)
            {
                if (rDoc.WireLibIds != null)
                    WIdList.AddRange(rDoc.WireLibIds.Keys);
            }

            // Library rows come from the in-memory part cache, not the server; only rows whose Id
            // was collected are converted; a cache not loaded in this module has none.
            DataTable dtWires = MemCachedPartLib.LstDt((int)PartType.Wire) ?? new DataTable();
            DataTable dtConn = MemCachedPartLib.LstDt((int)PartType.Connector) ?? new DataTable();


            // Each row's Id is compared as text with a linear Contains scan, so the cost grows
            // with the number of rows times the number of collected ids.
            foreach (DataRow dr in dtWires.Rows)
            {
                string id = dr["Id"].ToString();
                if (!WIdList.Contains(id))
                    continue;

                Wire wire = TransferRowWire(dr);
                rDoc.WireLibs.Add(wire.Id, wire);
            }

            foreach (DataRow dr in dtConn.Rows)
            {
                string id = dr["Id"].ToString();
                if (!CIdList.Contains(id))
                    continue;

                Connector conn = TransferRowConnecotr(dr);
                rDoc.ConnectorLibs.Add(conn.Id, conn);
            }

            return rDoc;
        }
        /// <summary>
        /// Maps one wire row from the part cache onto a new Wire. Obsolete becomes Status "Live" or
        /// "Obsolete". CSA is parsed with current-culture double.TryParse and falls back to 0, so
        /// "1.25" gives 1.25 and an empty cell gives 0. The other columns are copied as text.
        /// </summary>
        static NetDataPkg.NewLibData.Wire TransferRowWire(DataRow row)
        {
            NetDataPkg.NewLibData.Wire wire = new NetDataPkg.NewLibData.Wire();
            bool isObsolete = Convert.ToBoolean(row[CircuitDesignPackage.Data.CommonCol.Obsolete]);
            double csa = 0;
            bool rc = double.TryParse(row[CircuitDesignPackage.Data.CommonCol.CSA].ToString(), out csa);

            wire.Id = row["Id"].ToString();
            if (!isObsolete)
                wire.Status = "Live";
            else
                wire.Status = "Obsolete";

            wire.PartNumber = row[CircuitDesignPackage.Data.CommonCol.PartNumber].ToString();
            wire.Material = row[CircuitDesignPackage.Data.CommonCol.Material].ToString();
            wire.CrossSectionArea = csa;
            wire.Color.Name = row[CircuitDesignPackage.Data.CommonCol.Color].ToString();
            wire.Color.Abbreviation = row[CircuitDesignPackage.Data.CommonCol.Abbreviation].ToString();

            return wire;
        }

        /// <summary>
        /// Maps one connector row onto a new Connector. Status comes from Obsolete. The cavity
        /// count uses int.TryParse and falls back to 0, so "12" gives 12 while "12.0" gives 0. The
        /// remaining columns are copied as text.
        /// </summary>
        static NetDataPkg.NewLibData.Connector TransferRowConnecotr(DataRow row)
        {
            NetDataPkg.NewLibData.Connector conn = new NetDataPkg.NewLibData.Connector();
            bool isObsolete = Convert.ToBoolean(row[CircuitDesignPackage.Data.CommonCol.Obsolete]);

            int numberOfCavities = 0;
            bool rc = int.TryParse(row[CircuitDesignPackage.Data.CommonCol.CavityCount].ToString(), out numberOfCavities);

            conn.Id = row["Id"].ToString();
            if (!isObsolete)
                conn.Status = "Live";
            else
                conn.Status = "Obsolete";

            conn.PartNumber = row[CircuitDesignPackage.Data.CommonCol.PartNumber].ToString();
            conn.Series = row[CircuitDesignPackage.Data.CommonCol.Series].ToString();
            conn.CustomerNumber = row[CircuitDesignPackage.Data.CommonCol.CustomerNumber].ToString();
            conn.Manufacturer = row[CircuitDesignPackage.Data.CommonCol.Manufacturer].ToString();

            conn.Manufacturer = row[CircuitDesignPackage.Data.CommonCol.Manufacturer].ToString();

            conn.NumberOfCavities = numberOfCavities;
            conn.SubType = row[CircuitDesignPackage.Data.CommonCol.SubType].ToString();
            conn.Description = row[CircuitDesignPackage.Data.CommonCol.PartDescription].ToString();
            return conn;
        }
    }
}
