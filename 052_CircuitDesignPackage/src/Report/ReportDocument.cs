using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using NetDataPkg.NewLibData;
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Report
{ 
    /// <summary>
    /// One collected object of a design: its schematic, connectivity and entity data, keyed in the
    /// result maps by the schematic id.
    /// </summary>
#if DUPLICATE_COPY // ObjectDocument builds from 009_CircuitDesignPackage/src/Report/RemoveFigureContainer.cs
    public class ObjectDocument
    {
        public string designId { get; set; }
        public SchmConn schm { get; set; }
        public EntityConn cvty { get; set; }
        public EntityPack enty { get; set; }
        public List<SchmConn> parentSchms { get; set; }
        public List<EntityPack> parentEnties { get; set; }

        public ObjectDocument(string dgnId, SchmConn sc, EntityConn ec, EntityPack ep)
        {
            designId = dgnId; schm = sc; cvty = ec; enty = ep; parentSchms = new List<SchmConn>(); parentEnties = new List<EntityPack>();
        }
        /// <summary>
        /// Used where no connectivity object exists; cvty stays null, so readers must check it.
        /// </summary>
        public ObjectDocument(string dgnId, SchmConn sc, EntityPack ep)
        {
            designId = dgnId; schm = sc; cvty = null; enty = ep; parentSchms = new List<SchmConn>(); parentEnties = new List<EntityPack>();
        }
    }
#endif

    /// <summary>
    /// Starts with one empty map per HarnessLayerType value, so Removers[layer] never throws for a
    /// defined layer.
    /// </summary>
#if DUPLICATE_COPY // RemoveFigureContainer builds from 009_CircuitDesignPackage/src/Report/RemoveFigureContainer.cs
    public class RemoveFigureContainer
    {
        public RemoveFigureContainer()
        {
            Removers = new Dictionary<HarnessLayerType, Dictionary<string, string>>();
            foreach (var rt in Enum.GetValues(typeof(HarnessLayerType)))
            {
                Removers.Add((HarnessLayerType)rt, new Dictionary<string, string>());
            }
        }
        public Dictionary<HarnessLayerType, Dictionary<string, string>> Removers { get; set; }
        public ICircuitDesign Design { get; set; }
    }
#endif

    public class PartNumberDesingOutput : MongoRepository.IEntity
    {
        #region 콘스트럭터
        /// <summary>
        /// Goes through the three-argument constructor, so Id is new and the index is -1 with empty
        /// design and revision ids.
        /// </summary>
        public PartNumberDesingOutput(): this(string.Empty, string.Empty, -1)
        {
        }
        /// <summary>
        /// RemoveIds stays null here and in the other constructors until SetRemoveIds is called.
        /// </summary>
        public PartNumberDesingOutput(string parentDesignId, int idx)
        {
            this.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            this.ParentDesignId = parentDesignId;
            this.RevisionId = string.Empty;
            this.PartNumberRecordIndex = idx;
            this.CreationDate = DateTime.Today;
            this.LastUpdateDate = DateTime.Today;
        }
        public PartNumberDesingOutput(string parentDesignId, string revisionId, int partNumberRecordIdx)
        {
            this.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            this.ParentDesignId = parentDesignId;
            this.RevisionId = revisionId;
            this.PartNumberRecordIndex = partNumberRecordIdx;
            this.CreationDate = DateTime.Today;
            this.LastUpdateDate = DateTime.Today;
        }
        #endregion
        #region MongoRepository.IEntity
        public string Id { get; set; }
        public string RevisionId { get; set; }
        public string ParentDesignId { get; set; }
        public string Status { get; set; }
        #endregion
        #region Revision, PartNumber, PartNumberRev 에서 채워지는 정보들
        public int PartNumberRecordIndex { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastUpdateDate { get; set; }
        public string PartNumber { get; set; }
        public Dictionary<string/*EntityId*/, int/*RemovePartId*/> RemoveIds { get; set; }
        #endregion
        /// <summary>
        /// Takes the container's dictionary itself, so later changes to rpi.RemoveIds show up here
        /// too.
        /// </summary>
        public void SetRemoveIds(RemovePartIdContainer rpi)
        {
            this.PartNumber = rpi.PartNumber;
            this.RemoveIds = rpi.RemoveIds;
        }
    }
#if DUPLICATE_COPY // RemovePartIdContainer builds from 009_CircuitDesignPackage/src/Report/GroupByPartNumber_ReportValue.cs
    public class RemovePartIdContainer
    {
        public RemovePartIdContainer()
        {
            PartNumber = string.Empty;
            RemoveIds = new Dictionary<string, int>();
        }
        public string PartNumber { get; set; }
        public Dictionary<string, int> RemoveIds { get; set; }
    }
#endif

#if DUPLICATE_COPY // Err builds from 009_CircuitDesignPackage/src/Report/Err.cs
    public class Err
    {
        public string DesignName { get; set; }
        public string DesignId { get; set; }
        public string SchmId { get; set; }
        public string EntId { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Strings start empty and Type at -1, so fields that a failed lookup leaves unset still
        /// print as blanks.
        /// </summary>
        public Err()
        {
            DesignName = string.Empty;
            DesignId = string.Empty;
            SchmId = string.Empty;
            EntId = string.Empty;
            Name = string.Empty;
            Type = -1;
            Message = string.Empty;
        }
        public Err(string designNm, string designId, string schmId, string entId, string name, int type, string nm)
        {
            DesignName = designNm;
            DesignId = designId;
            SchmId = schmId;
            EntId = entId;
            Name = name;
            Type = type;
            Message = nm;
        }
    }
#endif

    /// <summary>
    /// Gathers wires, connectors, nets and electric devices of the selected designs; DesignMap and
    /// ModelMap must be filled before Do runs.
    /// </summary>
    public partial class ReportDocument
    {
        #region properties
        public ProjectDB Project { get; set; }

        public IApp App { get; set; }

        public MenuLocalizer _lcz { get; set; }

        public string ProjectId { get; set; }

        public string BuildName { get; set; }

        public List<string> DesignIds { get; set; }

        public List<ReportType> ExecuteReports { get; set; }

        public Dictionary<string, DesignDB> DesignMap { get; set; }

        public Dictionary<string, EntityManager> ModelMap { get; set; }

        public EntityManager SharedEntyMgr { get; set; }

        public EntityManager SharedConnMgr { get; set; }

        public Dictionary<string, string> HncMap { get; set; }

        //Result Data
        public Dictionary<string/*schmconnid*/, ObjectDocument> WireSchmMap { get; set; } //ObjectDocument
        public Dictionary<string/*schmconnid*/, ObjectDocument> ConnSchmMap { get; set; }
        public Dictionary<string/*schmconnid*/, ObjectDocument> NetSchmMap { get; set; }
        public Dictionary<string/*schmconnid*/, ObjectDocument> ElectricDevSchmMap { get; set; }



        public Dictionary<string/*key: FigureId*/, Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput>> OutputDesigns { get; set; }
        public Dictionary<string/*key: wire schematic Id*/, SegmentContainCicuitInfo> SegmentContainCircuitInfoMap { get; set; }

        //label object library id
        public Dictionary<string, string> ConnectorLibIds { get; set; }
        public Dictionary<string, string> WireLibIds { get; set; }

        public Dictionary<string/*connectorLibId*/, NetDataPkg.NewLibData.Connector> ConnectorLibs { get; set; }
        public Dictionary<string/*wireLibId*/, NetDataPkg.NewLibData.Wire> WireLibs { get; set; }

        //error
        public Dictionary<string/*DesignId*/, List<Err>> ErrMap { get; set; }

        //Setting prty value
        public string SortValue { get; set; }
        public string BackgroundValue { get; set; }
        public string SquareValue { get; set; }
        public string Company { get; set; }

        //MemoryMgrId
        public Dictionary<string/*EntityMgrId*/, string/*MemoryMgrId*/> MemoryMgrIds { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// The id and report lists are copied, so later changes by the caller do not affect a run.
        /// </summary>
        public ReportDocument(IApp app, string selProjectId, string buildName, List<string> designIds, List<ReportType> excuteReports)
        {
            App = app;
            _lcz = LocalizerUtil.GetMenuLocalizer();

            DesignIds = new List<string>(designIds);
            ExecuteReports = new List<ReportType>(excuteReports);
            BuildName = buildName;
            ProjectId = selProjectId;

            DesignMap = new Dictionary<string, DesignDB>();
            ModelMap = new Dictionary<string, EntityManager>();
            HncMap = new Dictionary<string, string>();

            ConnectorLibIds = new Dictionary<string, string>();
            WireLibIds = new Dictionary<string, string>();

            ConnectorLibs = new Dictionary<string, NetDataPkg.NewLibData.Connector>();
            WireLibs = new Dictionary<string, NetDataPkg.NewLibData.Wire>();



            WireSchmMap = new Dictionary<string, ObjectDocument>();
            ConnSchmMap = new Dictionary<string, ObjectDocument>();
            NetSchmMap = new Dictionary<string, ObjectDocument>();
            ElectricDevSchmMap = new Dictionary<string, ObjectDocument>();

            OutputDesigns = new Dictionary<string, Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput>>();
            SegmentContainCircuitInfoMap = new Dictionary<string, SegmentContainCicuitInfo>();

            ErrMap = new Dictionary<string, List<Err>>();

            SortValue = "Name";
            BackgroundValue = "WhiteSmoke";
            SquareValue = "SQ";

            MemoryMgrIds = new Dictionary<string, string>();
        }
        #endregion

        /// <summary>
        /// Returns null when the entity, the map or its library entry is missing.
        /// </summary>
        public NetDataPkg.NewLibData.Connector FindConnectorLibrary(EntityPack ep)
        {
            if (ep == null || ConnectorLibs == null || ep.LibraryId == null) return null;
            if (!ConnectorLibs.ContainsKey(ep.LibraryId)) return null;
            else return ConnectorLibs[ep.LibraryId];
        }

        public NetDataPkg.NewLibData.Wire FindWireLibrary(EntityPack ep)
        {
            if (ep == null || WireLibs == null || ep.LibraryId == null) return null;
            if (!WireLibs.ContainsKey(ep.LibraryId)) return null;
            else return WireLibs[ep.LibraryId];
        }

        /// <summary>
        /// Designs not in DesignMap are skipped without an error; each report type only collects
        /// what it needs.
        /// </summary>
        public void Do()
        {
            foreach (string dgnId in DesignIds)
            {
                if (!DesignMap.ContainsKey(dgnId)) continue;
                DesignDB dgnDb = DesignMap[dgnId];

                if (ExecuteReports.Contains(ReportType.WireList))
                {
                    ArrangeWires(dgnDb);
                }
                // Symbol drawings need the same connector data as the connector list, so either
                // one triggers the collection.
                if (ExecuteReports.Contains(ReportType.ConnectorList) || ExecuteReports.Contains(ReportType.SymbolDrawing))
                {
                    ArrangeConnectors(dgnDb);
                }
                if (ExecuteReports.Contains(ReportType.NetList))
                {
                    ArrangeNets(dgnDb);
                }
                if (ExecuteReports.Contains(ReportType.ElectricDeviceList))
                {
                    ArrangeElectricDevices(dgnDb);
                }
            }
        }

        private void ArrangeWires(DesignDB dgnDb)
        {
            // If any of the three managers is missing, the design is skipped without any error
            // entry.
            if (!(ModelMap.ContainsKey(dgnDb.SchematicConnMgrId) && ModelMap.ContainsKey(dgnDb.EntityConnMgrId)) || !ModelMap.ContainsKey(dgnDb.EntityMgrId)) return;

            EntityManager schmConnMgr = ModelMap[dgnDb.SchematicConnMgrId];
            EntityManager entityConnMgr = ModelMap[dgnDb.EntityConnMgrId];
            EntityManager entityMgr = ModelMap[dgnDb.EntityMgrId];

            // The cast assumes every entity in this manager is a SchmConn; any other type throws
            // here.
            var wires = schmConnMgr.Entities.Values.Where(s => (s as SchmConn).Type == SchmConn.WIRE);
            foreach (var wire in wires)
            {
                SchmConn sc = null; EntityConn ec = null; EntityPack ep = null;
                SchmConn sw = wire as SchmConn;

                //하네스 part (hiddwen Wire)는 계산 대상에서 제외한다.
                if (!String.IsNullOrEmpty(sw.ParentId))
                {
                    if (!schmConnMgr.Entities.ContainsKey(sw.ParentId)) continue; //순서에 따라 남은 지워진 부모의 경우
                    var pw = schmConnMgr.Entities[sw.ParentId] as SchmConn;
                    // A wire whose parent is itself a wire is a hidden harness part and is not
                    // counted; a wire whose parent is another type still is.
                    if (pw.Type == SchmConn.WIRE) continue;
                }
                sc = schmConnMgr.Find<SchmConn>(sw.Id);
                if (sc != null)
                {
                    ec = entityConnMgr.Find<EntityConn>(sc.EntityConnId);
                    //공용 Entity는 별도로 관리됨
                    if (ec != null)
                    {
                        // Shared entities live in SharedEntyMgr, so that manager must be set
                        // before wires or connectors are collected.
                        if (ec.EntityChar == EntityCharacter.Share)
                            ep = SharedEntyMgr.Find<EntityPack>(ec.EntityId);
                        else
                            ep = entityMgr.Find<EntityPack>(ec.EntityId);
                    }
                }
                // Any broken link in the chain schematic, connectivity, entity is logged as one
                // error, with as many ids as could be found.
                if (ep == null)
                {
                    // Err.DesignId is left empty; the design is known only from the ErrMap key.
                    Err err = new Err() { DesignName = dgnDb.Name };
                    if (sc != null) { err.SchmId = sc.Id; err.Type = sc.Type; }
                    if (ec != null) { err.EntId = ec.EntityId; }
                    err.Message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WireObjectError);

                    if (!ErrMap.ContainsKey(dgnDb.Id)) ErrMap.Add(dgnDb.Id, new List<Err>());
                    ErrMap[dgnDb.Id].Add(err);
                    continue;
                }
                ObjectDocument doc = new ObjectDocument(dgnDb.Id, sc, ec, ep);
                // The first object seen for a schematic id wins; later designs with the same id
                // are dropped without an error.
                if (!WireSchmMap.ContainsKey(sc.Id))
                {
                    WireSchmMap.Add(sc.Id, doc);
                    //label object library id
                    if (!String.IsNullOrEmpty(ep.LibraryId))
                    {
                        if (!WireLibIds.ContainsKey(ep.LibraryId)) WireLibIds.Add(ep.LibraryId, ep.LibraryId);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike wires, nets are always looked up in the design's own entity manager, even if
        /// marked Share.
        /// </summary>
        private void ArrangeNets(DesignDB dgnDb)
        {
            if (!(ModelMap.ContainsKey(dgnDb.SchematicConnMgrId) && ModelMap.ContainsKey(dgnDb.EntityConnMgrId)) || !ModelMap.ContainsKey(dgnDb.EntityMgrId)) return;
            EntityManager schmConnMgr = ModelMap[dgnDb.SchematicConnMgrId];
            EntityManager entityConnMgr = ModelMap[dgnDb.EntityConnMgrId];
            EntityManager entityMgr = ModelMap[dgnDb.EntityMgrId];

            var nets = schmConnMgr.Entities.Values.Where(s => (s as SchmConn).Type == SchmConn.NET);
            foreach (var net in nets)
            {
                SchmConn sn = net as SchmConn;
                //하네스 part (hiddwen Wire)는 계산 대상에서 제외한다.
                if (!String.IsNullOrEmpty(sn.ParentId))
                {
                    if (!schmConnMgr.Entities.ContainsKey(sn.ParentId)) continue; //순서에 따라 남은 지워진 부모의 경우
                    var pw = schmConnMgr.Entities[sn.ParentId] as SchmConn;
                    // Only a net under a parent net is skipped; a net whose parent is missing from
                    // the manager is skipped as well.
                    if (pw.Type == SchmConn.NET) continue;
                }

                SchmConn sc = null; EntityConn ec = null; EntityPack ep = null;
                sc = schmConnMgr.Find<SchmConn>(sn.Id);
                if (sc != null)
                {
                    ec = entityConnMgr.Find<EntityConn>(sc.EntityConnId);
                    if (ec != null) ep = entityMgr.Find<EntityPack>(ec.EntityId);
                }
                if (ep == null)
                {
                    Err err = new Err() { DesignName = dgnDb.Name };
                    if (sc != null) { err.SchmId = sc.Id; err.Type = sc.Type; }
                    if (ec != null) { err.EntId = ec.EntityId; }
                    // Nets, devices and connectors log the same wire-object message as wires, so
                    // the error text does not tell the kind apart; Type does.
                    err.Message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WireObjectError);

                    if (!ErrMap.ContainsKey(dgnDb.Id)) ErrMap.Add(dgnDb.Id, new List<Err>());
                    ErrMap[dgnDb.Id].Add(err);
                    continue;
                }
                ObjectDocument doc = new ObjectDocument(dgnDb.Id, sc, ec, ep);
                if (!NetSchmMap.ContainsKey(sc.Id)) NetSchmMap.Add(sc.Id, doc);
            }
        }
        /// <summary>
        /// Devices are not checked for a parent, so each device in the manager is collected.
        /// </summary>
        private void ArrangeElectricDevices(DesignDB dgnDb)
        {
            if (!(ModelMap.ContainsKey(dgnDb.SchematicConnMgrId) && ModelMap.ContainsKey(dgnDb.EntityConnMgrId)) || !ModelMap.ContainsKey(dgnDb.EntityMgrId)) return;
            EntityManager schmConnMgr = ModelMap[dgnDb.SchematicConnMgrId];
            EntityManager entityConnMgr = ModelMap[dgnDb.EntityConnMgrId];
            EntityManager entityMgr = ModelMap[dgnDb.EntityMgrId];

            var devs = schmConnMgr.Entities.Values.Where(s => (s as SchmConn).Type == SchmConn.ELECTDEVICE);
            foreach (var dev in devs)
            {
                SchmConn sd = dev as SchmConn;
                EntityConn ec = null;
                EntityPack ep = null;
                if (sd != null)
                {
                    ec = entityConnMgr.Find<EntityConn>(sd.EntityConnId);
                    if (ec != null) ep = entityMgr.Find<EntityPack>(ec.EntityId);
                }
                if (ep == null)
                {
                    Err err = new Err() { DesignName = dgnDb.Name };
                    if (sd != null) { err.SchmId = sd.Id; err.Type = sd.Type; }
                    if (ec != null) { err.EntId = ec.EntityId; }
                    err.Message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WireObjectError);

                    if (!ErrMap.ContainsKey(dgnDb.Id)) ErrMap.Add(dgnDb.Id, new List<Err>());
                    ErrMap[dgnDb.Id].Add(err);
                    continue;
                }

                ObjectDocument doc = new ObjectDocument(dgnDb.Id, sd, ec, ep);
                // Uses the objects found in the manager itself rather than a second Find by id, as
                // the other kinds do.
                if (!ElectricDevSchmMap.ContainsKey(sd.Id)) ElectricDevSchmMap.Add(sd.Id, doc);
            }
        }

        private void ArrangeConnectors(DesignDB dgnDb)
        {
            if (!(ModelMap.ContainsKey(dgnDb.SchematicConnMgrId) && ModelMap.ContainsKey(dgnDb.EntityConnMgrId)) || !ModelMap.ContainsKey(dgnDb.EntityMgrId)) return;

            EntityManager schmConnMgr = ModelMap[dgnDb.SchematicConnMgrId];
            EntityManager entityConnMgr = ModelMap[dgnDb.EntityConnMgrId];
            EntityManager entityMgr = ModelMap[dgnDb.EntityMgrId];

            // Connectors and connector symbols go into the same map.
            var conns = schmConnMgr.Entities.Values.Where(c => (c as SchmConn).Type == SchmConn.CONNECTOR || (c as SchmConn).Type == SchmConn.CONNECTORSYMBOL);
            foreach (var conn in conns)
            {
                SchmConn sc = null; EntityConn ec = null; EntityPack ep = null;
                sc = conn as SchmConn;
                if (sc != null)
                {
                    ec = entityConnMgr.Find<EntityConn>(sc.EntityConnId);
                    if (ec != null)
                    {
                        if (ec.EntityChar == EntityCharacter.Share)
                            ep = SharedEntyMgr.Find<EntityPack>(ec.EntityId);
                        else
                            ep = entityMgr.Find<EntityPack>(ec.EntityId);
                    }
                }
                if (ep == null)
                {
                    Err err = new Err() { DesignName = dgnDb.Name };
                    if (sc != null) { err.SchmId = sc.Id; err.Type = sc.Type; }
                    if (ec != null) { err.EntId = ec.EntityId; }
                    err.Message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WireObjectError);

                    if (!ErrMap.ContainsKey(dgnDb.Id)) ErrMap.Add(dgnDb.Id, new List<Err>());
                    ErrMap[dgnDb.Id].Add(err);
                    continue;
                }
                ObjectDocument doc = new ObjectDocument(dgnDb.Id, sc, ec, ep);
                // Only the first entry for a schematic id records its library id, so skipped
                // duplicates add no libraries.
                if (!ConnSchmMap.ContainsKey(sc.Id))
                {
                    ConnSchmMap.Add(sc.Id, doc);
                    //label object library id
                    if (!String.IsNullOrEmpty(ep.LibraryId))
                    {
                        if (!ConnectorLibIds.ContainsKey(ep.LibraryId)) ConnectorLibIds.Add(ep.LibraryId, ep.LibraryId);
                    }
                }
            }
        }
    }
}
