/*
 * Gathers everything a design rule check needs for one project and a set of designs, all inside
 * the constructor. InitDBDatas fetches the project and design records and sends a single network
 * message for their entity managers. It then sorts the returned managers into the project's shared
 * ones and per-design ones keyed by id. SetObject walks each design's schematic connection
 * manager, resolves each connection to its entity into ObjectInfo records, and collects the
 * library ids they use so library data can be fetched last. Progress goes through the
 * BackgroundWorker passed in, so that worker must allow progress reporting.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.IO;
using NetDataPkg;
using NetDataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CommPackage;
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    /// <summary>
    /// 文档
    /// </summary>
    public class DrcDocument
    {
        /// <summary>
        /// 進度條
        /// </summary>
        private BackgroundWorker _bw;

        /// <summary>
        /// <设计Id, 设计>
        /// </summary>
        private Dictionary<string, DesignDB> _designs;

        /// <summary>
        /// Keyed by design id; InitDBDatas fills it and SetObject walks its keys.
        /// </summary>
        public Dictionary<string, DesignDB> _designMap
        {
            get { return _designs; }
            set { _designs = value; }
        }

        /// <summary>
        /// <实体管理器Id, 实体管理器>
        /// </summary>
        private Dictionary<string, EntityManager> _modelMgrs;

        /// <summary>
        /// Keyed by manager id. Holds every returned manager that is not one of the project's own,
        /// and GetObjects looks up each design's schematic, connectivity and entity managers here.
        /// </summary>
        public Dictionary<string, EntityManager> _modelMgr
        {
            get { return _modelMgrs; }
            set { _modelMgrs = value; }
        }

        /// <summary>
        /// 管理器Id  和每一个 对象包装类
        /// </summary>
        private Dictionary<string, List<ObjectInfo>> _objects;

        /// <summary>
        /// Keyed by design id with one list per design, filled by SetObject.
        /// </summary>
        public Dictionary<string, List<ObjectInfo>> _objectMap
        {
            get { return _objects; }
            set { _objects = value; }
        }

        /// <summary>
        /// 共享实体管理器
        /// </summary>
        private EntityManager _sharedEntyMgr;

        /// <summary>
        /// Null when the project has no entity manager id or the reply lacked that manager;
        /// GetWires, GetPlugs and GetOthers then drop every connection whose entity is shared.
        /// </summary>
        public EntityManager SharedEntyMgr
        {
            get { return _sharedEntyMgr; }
            set { _sharedEntyMgr = value; }
        }

        /// <summary>
        /// 共享连接管理器
        /// </summary>
        private EntityManager _sharedConnMgr;

        /// <summary>
        /// Set from the project's shared connection manager, or null when that manager is absent.
        /// </summary>
        public EntityManager SharedConnMgr
        {
            get { return _sharedConnMgr; }
            set { _sharedConnMgr = value; }
        }

        /// <summary>
        /// 选项管理器
        /// </summary>
        private EntityManager _optionMgr;

        public EntityManager OptionMgr
        {
            get { return _optionMgr; }
            set { _optionMgr = value; }
        }

        /// <summary>
        /// Id 字典
        /// </summary>
        private Dictionary<string, string> _ids;

        /// <summary>
        /// Library ids met while building ObjectInfo records; key and value are the same id, so the
        /// dictionary acts as a set without duplicates.
        /// </summary>
        public Dictionary<string, string> Ids
        {
            get { return _ids; }
            set { _ids = value; }
        }

        /// <summary>
        /// 库
        /// </summary>
        private Dictionary<string, LibraryInfo> _libs;

        public Dictionary<string, LibraryInfo> Libs
        {
            get { return _libs; }
            set { _libs = value; }
        }

        private Dictionary<string, Dictionary<string, LibraryInfo>> _revLibs;

        public Dictionary<string, Dictionary<string, LibraryInfo>> RevLibs
        {
            get { return _revLibs; }
            set { _revLibs = value; }
        }

        /// <summary>
        /// 连接器
        /// </summary>
        private List<PlugLibraryInfo> _connLibs;

        public List<PlugLibraryInfo> ConnLibs
        {
            get { return _connLibs; }
            set { _connLibs = value; }
        }

        /// <summary>
        /// 线材
        /// </summary>
        private List<WireLibraryInfo> _wireLibs;

        public List<WireLibraryInfo> WireLibs
        {
            get { return _wireLibs; }
            set { _wireLibs = value; }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        private IList<ColorCodeElement> _colors;

        public IList<ColorCodeElement> Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }

        /// <summary>
        /// 成功和失败的數量
        /// </summary>
        private DrcResultMsg _drm;

        public DrcResultMsg Drm
        {
            get { return _drm; }
            set { _drm = value; }
        }

        /// <summary>
        /// 文档类
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="progress"></param>
        /// <param name="prjId"></param>
        /// <param name="dgnIds"></param>
        public DrcDocument(BackgroundWorker bw, ref int progress, string prjId, List<string> dgnIds)
         {
             // The worker is stored before InitDBDatas runs, because InitDBDatas reports progress
             // through it.
             _bw = bw;
             _drm = new DrcResultMsg();

             // SetObject must come second, because it reads the design and manager maps that
             // InitDBDatas fills.
             InitDBDatas(ref progress, prjId, dgnIds);
             SetObject(ref progress);
         }

        /// <summary>
        /// 初始化資料庫的資料
        /// </summary>
        private void InitDBDatas(ref int progress, string prjId, List<string> dgnIds)
        {
            // The maps are created before the early returns below, so they are never null even
            // when the project or designs are not found.
            _objectMap = new Dictionary<string, List<ObjectInfo>>();
            _modelMgr = new Dictionary<string, EntityManager>();
            _designMap = new Dictionary<string, DesignDB>();

            ProjectDB prjDb = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, prjId, Apps.COBASEDS.ToString());

            // An unknown project leaves the design map empty, so SetObject finds no designs to
            // check.
            if (prjDb == null) return;

            // Design records are keyed by design id, and SetObject uses those keys as the ids of
            // the designs to check.
            _designMap = NetObjGetter.FindDocuments<DesignDB>(Tables.PROJECT, dgnIds, Apps.COBASEDS.ToString());

            // A null result becomes an empty map, so SetObject loops over no designs instead of a
            // null reference.
            if (_designMap == null) { _designMap = new Dictionary<string, DesignDB>(); return; }

            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.COBASEDS.ToString());

            // One message carries the requests for the project's managers and every design's
            // managers, so a single send returns them all.
            NetMsgSetter.SetNetMsgForProjectMgrEntities(prjDb, msg);
            NetMsgSetter.SetNetMsgForAllDesignMgrEntities(_designMap, msg);

            MessageSender layoutMessageSender = new MessageSender(msg);
            NetMessage ack = layoutMessageSender.Send(true);

            // Without a reply, the shared managers stay null and _modelMgr stays empty.
            if (ack == null) return;

            // Placeholder entries mark the ids that belong to the project itself. Example: with
            // project entity manager E1 and a design schematic manager S1 in the reply, E1 fills
            // its slot here and S1 goes into _modelMgr.
            Dictionary<string, EntityManager> mgrMap = new Dictionary<string, EntityManager>();

            if (!string.IsNullOrEmpty(prjDb.EntityMgrId)) mgrMap.Add(prjDb.EntityMgrId, null);
            if (!string.IsNullOrEmpty(prjDb.ShareConnMgrId)) mgrMap.Add(prjDb.ShareConnMgrId, null);
            if (!string.IsNullOrEmpty(prjDb.HarnessCodeMgrId)) mgrMap.Add(prjDb.HarnessCodeMgrId, null);
            if (!string.IsNullOrEmpty(prjDb.OptionMgrId)) mgrMap.Add(prjDb.OptionMgrId, null);

            foreach (var q in ack.Queries)
            {
                foreach (var s in q.LargeDocs)
                {
                    EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(s.Content);
                    // A returned manager whose id matches a project manager fills that slot; any
                    // other manager is taken to belong to a design.
                    if (mgrMap.ContainsKey(s.Id)) mgrMap[s.Id] = em;
                    else _modelMgr.Add(s.Id, em);
                }
            }

            // Any non-empty project id is already a key in mgrMap, so a manager missing from the
            // reply leaves its null placeholder and the field ends up null.
            _sharedEntyMgr = !string.IsNullOrEmpty(prjDb.EntityMgrId) && mgrMap.ContainsKey(prjDb.EntityMgrId) ? mgrMap[prjDb.EntityMgrId] : null;
            _sharedConnMgr = !string.IsNullOrEmpty(prjDb.ShareConnMgrId) && mgrMap.ContainsKey(prjDb.ShareConnMgrId) ? mgrMap[prjDb.ShareConnMgrId] : null;
            _optionMgr = !string.IsNullOrEmpty(prjDb.OptionMgrId) && mgrMap.ContainsKey(prjDb.OptionMgrId) ? mgrMap[prjDb.OptionMgrId] : null;

            // Loading ends at 5, and SetObject adds to this value as it goes through the designs.
            progress = 5;
            _bw.ReportProgress(progress);
        }

        /// <summary>
        /// 取得检查物件
        /// </summary>
        /// <param name="progress"></param>
        private void SetObject(ref int progress)
        {
            _ids = new Dictionary<string, string>();
            // Connector, wire and color data load once for the whole check, before the per-design
            // pass.
            _connLibs = DBFindHelper.GetConnectorInfoFromDB(false);
            _wireLibs = DBFindHelper.GetWireInfoFromDB(WireType.General);
            _colors = DBFindHelper.GetColors();

            //一个设计里有11个步骤，计算出每个步骤的进度值
            double progressStep = ((double)1 / (double)_designMap.Count) * 11;
            double currStepNum = 0;

            foreach (string dgnId in _designMap.Keys)
            {
                //对象管理器
                _objectMap.Add(dgnId, new List<ObjectInfo>());
                // Replaces the empty list added just before with the objects collected for this
                // design.
                _objectMap[dgnId] = GetObjects(dgnId);

                // Only whole steps are reported and any fraction is dropped at reset. With 4
                // designs the step is 2.75, so each design adds 2. With 20 designs the step is
                // 0.55, so progress rises by 1 every second design (0.55, then 1.1).
                currStepNum += progressStep;
                if (currStepNum > 1)
                {
                    progress += (int)currStepNum;
                    _bw.ReportProgress(progress);
                    currStepNum = 0;
                }
            }

            //库
            _libs = Helper.Library.DBCommand.GetLibraryInfosByIds(new List<string>(_ids.Keys), Apps.COBASE);
            // Both library lookups run after every design has been walked, so _ids holds each
            // referenced library id exactly once.
            _revLibs = DBFindHelper.GetLibraryInfoFromRevsionDB(new List<string>(_ids.Keys));
        }

        /// <summary>
        /// 取得Schematic Connectivity管理器里的所有连接桢
        /// </summary>
        /// <param name="dgnId"></param>
        /// <returns>对象包装类</returns>
        private List<ObjectInfo> GetObjects(string dgnId)
        {
            List<ObjectInfo> objects = new List<ObjectInfo>();

            // Each design's schematic, connectivity and entity manager ids must be keys in
            // _modelMgr; otherwise the indexer throws KeyNotFoundException.
            DesignDB des = _designMap[dgnId];
            EntityManager sm = _modelMgr[des.SchematicConnMgrId];
            EntityManager cm = _modelMgr[des.EntityConnMgrId];
            EntityManager em = _modelMgr[des.EntityMgrId];

            // Every entity is treated as a SchmConn, and its Type picks the builder: 1000 is
            // skipped, 5003 goes to GetWires, 0x0BBA and 0x0BBB go to GetPlugs, and everything
            // else goes to GetOthers.
            foreach (var o in sm.Entities.Values)
            {
                SchmConn schm = o as SchmConn;
                //母连接桢
                if (schm.Type == 0x3E8) { } // 1000
                //线材连接桢
                else if (schm.Type == 0x138B) // 5003
                {
                    ObjectInfo tmpInfo = GetWires(dgnId, sm, cm, em, schm);
                    // A null result means the connection could not be resolved to an entity, so it
                    // is left out of the check.
                    if (tmpInfo == null) continue;
                    objects.Add(tmpInfo);

                    // The library id is recorded so SetObject can fetch library data for it after
                    // all designs are walked.
                    if (!string.IsNullOrEmpty(tmpInfo.Enty.LibraryId))
                    {
                        if (!_ids.ContainsKey(tmpInfo.Enty.LibraryId)) _ids.Add(tmpInfo.Enty.LibraryId, tmpInfo.Enty.LibraryId);
                    }
                }
                //连接器或接栓连接桢
                else if (schm.Type == 0x0BBA || schm.Type == 0x0BBB)
                {
                    ObjectInfo tmpInfo = GetPlugs(dgnId, sm, cm, em, schm);
                    if (tmpInfo == null) continue;
                    objects.Add(tmpInfo);

                    if (!string.IsNullOrEmpty(tmpInfo.Enty.LibraryId))
                    {
                        if (!_ids.ContainsKey(tmpInfo.Enty.LibraryId)) _ids.Add(tmpInfo.Enty.LibraryId, tmpInfo.Enty.LibraryId);
                    }
                }
                //其他类型
                else
                {
                    ObjectInfo tmpInfo = GetOthers(dgnId, sm, cm, em, schm);
                    if (tmpInfo == null) continue;
                    objects.Add(tmpInfo);

                    if (!string.IsNullOrEmpty(tmpInfo.Enty.LibraryId))
                    {
                        if (!_ids.ContainsKey(tmpInfo.Enty.LibraryId)) _ids.Add(tmpInfo.Enty.LibraryId, tmpInfo.Enty.LibraryId);
                    }
                }
            }

            return objects;
        }

        /// <summary>
        /// 找出线材的相关管理器
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="cm"></param>
        /// <param name="em"></param>
        /// <param name="schm"></param>
        /// <returns></returns>
        private ObjectInfo GetWires(string dgnId, EntityManager sm, EntityManager cm, EntityManager em, SchmConn schm)
        {
            // Returns null when the connection id is empty or missing from the connectivity
            // manager, or when no entity is found.
            if (string.IsNullOrEmpty(schm.EntityConnId)) return null;
            if (!cm.Entities.ContainsKey(schm.EntityConnId)) return null;
            EntityConn cvty = cm.Find<EntityConn>(schm.EntityConnId);
            EntityPack enty = null;

            // Shared entities are looked up in the project's shared entity manager and all others
            // in the design's own entity manager.
            if (cvty.EntityChar == EntityCharacter.SHARED)
            {
                if (_sharedEntyMgr == null) return null;
                enty = _sharedEntyMgr.Find<EntityPack>(cvty.EntityId);
            }
            else enty = em.Find<EntityPack>(cvty.EntityId);

            if (enty == null) return null;
            // For wires, the entity's own Type becomes the ObjectInfo type.
            EntityType type = (EntityType)enty.Type;
            return new ObjectInfo(dgnId, enty, cvty, schm, type);
        }

        /// <summary>
        /// 找出導電管接頭的相關管理器
        /// </summary>
        /// <param name="dgnId"></param>
        /// <param name="sm"></param>
        /// <param name="cm"></param>
        /// <param name="em"></param>
        /// <param name="schm"></param>
        /// <returns></returns>
        private ObjectInfo GetPlugs(string dgnId, EntityManager sm, EntityManager cm, EntityManager em, SchmConn schm)
        {
            if (string.IsNullOrEmpty(schm.EntityConnId)) return null;
            if (!cm.Entities.ContainsKey(schm.EntityConnId)) return null;
            EntityConn cvty = cm.Find<EntityConn>(schm.EntityConnId);
            EntityPack enty = null;

            if (cvty.EntityChar == EntityCharacter.SHARED)
            {
                if (_sharedEntyMgr == null) return null;
                enty = _sharedEntyMgr.Find<EntityPack>(cvty.EntityId);
            }
            else enty = em.Find<EntityPack>(cvty.EntityId);

            if (enty == null) return null;
            // Unlike GetWires, the type comes from the connector's SubType, so the entity found
            // here is cast to ConnectorEntity.
            int type = (enty as ConnectorEntity).SubType;
            return new ObjectInfo(dgnId, enty, cvty, schm, (EntityType)type);
        }

        /// <summary>
        /// 找出其他的相关管理器
        /// </summary>
        /// <param name="dgnId"></param>
        /// <param name="sm"></param>
        /// <param name="cm"></param>
        /// <param name="em"></param>
        /// <param name="schm"></param>
        /// <returns></returns>
        private ObjectInfo GetOthers(string dgnId, EntityManager sm, EntityManager cm, EntityManager em, SchmConn schm)
        {
            if (string.IsNullOrEmpty(schm.EntityConnId)) return null;
            if (!cm.Entities.ContainsKey(schm.EntityConnId)) return null;
            EntityConn cvty = cm.Find<EntityConn>(schm.EntityConnId);
            EntityPack enty = null;

            if (cvty.EntityChar == EntityCharacter.SHARED)
            {
                if (_sharedEntyMgr == null) return null;
                enty = _sharedEntyMgr.Find<EntityPack>(cvty.EntityId);
            }
            else enty = em.Find<EntityPack>(cvty.EntityId);

            if (enty == null) return null;
            // Resolves the connection the same way as GetWires, and serves every type code not
            // handled by the other branches.
            EntityType type = (EntityType)enty.Type;
            return new ObjectInfo(dgnId, enty, cvty, schm, type);
        }
    }

}
