/*
 * Abstract base for report generators over a ReportDocument. The constructor creates three empty
 * keyed result maps and one ReportErrResult that is shared by every error adder in _eas, so every
 * recorded validation failure lands in ErrResult. Subclasses supply Do, which runs on a
 * BackgroundWorker and returns a string, and Create, which builds the report's XtraUserControl.
 * The checks rely on an order of calls: CheckModel(cod, cet) indexes DesignMap and reads schm.Id
 * without guards, so it needs a passed CheckDB(cod); CheckDB(li, pli, od, partNo) reads the first
 * parent entry, which CheckModel(od) verifies exists. Two LibraryForRevision overloads pick
 * library data matching an entity's used revision.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPackage.Report.Error.Add;
using DevExpress.XtraEditors;
using LocalizationPackage;
using Localization;
using NetDataPkg;
using NetDataPkg.LibBaseData;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Wire List 최상위 Type
    /// </summary>
    public abstract class AboveReport
    {
        /// <summary>
        /// Wire Info를 저장하는 Map
        /// </summary>
        protected Dictionary<string, List<WireData>> _wireListMap;

        /// <summary>
        /// cBom Info를 저장하는 Map
        /// </summary>
        protected Dictionary<string, List<ReportData>> _bomListMap;

        /// <summary>
        /// Sub 정보를 저장할 Map
        /// </summary>
        protected Dictionary<string, List<ReportData>> _subListMap;

        /// <summary>
        /// Report Error Information
        /// </summary>
        protected ReportErrResult _errResult;

        /// <summary>
        /// One error adder per entity type, all wrapping the same _errResult. Several types share
        /// an adder class. Indexing a type that is not in this dictionary throws
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<EntityType, ErrAdder> _eas;

        /// <summary>
        /// Report Document
        /// </summary>
        protected ReportDocument _doc;

        /// <summary>
        /// 작동을 위한 BackgroundWorker
        /// </summary>
        public BackgroundWorker _bw;

        /// <summary>
        /// 진행 정도 표시
        /// </summary>
        public int _progress;

        /// <summary>
        /// Do Background Method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public abstract string Do(object sender, DoWorkEventArgs e);

        /// <summary>
        /// 주어진 타입 
        /// </summary>
        public ReportType Type { get; set; }

        // 리포트 타입에 따른 XtraUserControl 생성
        public abstract XtraUserControl Create();

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="doc">리포트가 발생할 도큐먼트</param>
        public AboveReport(ReportDocument doc)
        {
            _doc = doc;

            _wireListMap = new Dictionary<string, List<WireData>>();
            _bomListMap = new Dictionary<string, List<ReportData>>();
            _subListMap = new Dictionary<string, List<ReportData>>();

            AddErrResult();
        }

        private void AddErrResult()
        {
            _errResult = new ReportErrResult();

            _eas = new Dictionary<EntityType, ErrAdder>();
            _eas.Add(EntityType.None, new ErrDbAdder(_errResult));
            _eas.Add(EntityType.Device, new ErrDeviceAdder(_errResult));
            _eas.Add(EntityType.Plug, new ErrPlugAdder(_errResult));
            _eas.Add(EntityType.GeneralPin, new ErrPinAdder(_errResult));
            _eas.Add(EntityType.Wire, new ErrWireAdder(_errResult));
            // Connector, MConnector and Joint reuse the plug adder, and Contact below reuses the
            // wire adder, so their errors go through the same Add overloads as plugs and wires.
            _eas.Add(EntityType.Connector, new ErrPlugAdder(_errResult));
            _eas.Add(EntityType.MConnector, new ErrPlugAdder(_errResult));
            _eas.Add(EntityType.Joint, new ErrPlugAdder(_errResult));
            _eas.Add(EntityType.Clip, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Jig, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Ferrule, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Tube, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Grommet, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Protector, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Tape, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.ETC, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Contact, new ErrWireAdder(_errResult));
            // Terminal reuses the DB adder class that None uses, while Symbol gets its own adder.
            _eas.Add(EntityType.Terminal, new ErrDbAdder(_errResult));
            _eas.Add(EntityType.Symbol, new ErrSymbolAdder(_errResult));
        }

        /// <summary>
        /// 에러를 담을 ErrResult
        /// </summary>
        public ReportErrResult ErrResult
        {
            get { return _errResult; }
        }

        /// <summary>
        /// WireList 정보를 저장하는 Map 객체
        /// </summary>
        public Dictionary<string, List<WireData>> WireListMap
        {
            // Settable, so a caller can replace a whole map, as with the two maps below. The
            // constructor only guarantees an empty, non-null map at the start.
            get { return _wireListMap; }
            set { _wireListMap = value; }
        }

        /// <summary>
        /// cBom 정보를 저장하는 Map 객체
        /// </summary>
        public Dictionary<string, List<ReportData>> BomListMap
        {
            get { return _bomListMap; }
            set { _bomListMap = value; }
        }

        /// <summary>
        /// Sub 정보를 저장하는 Map 객체
        /// </summary>
        public Dictionary<string, List<ReportData>> SubListMap
        {
            get { return _subListMap; }
            set { _subListMap = value; }
        }

        /// <summary>
        /// Checks that the object's design id is set and present in DesignMap, that the design's
        /// three manager ids are non-empty, and that each of those ids exists in ModelMap. It stops
        /// at the first failure, records one error under EntityType.None and returns false. A true
        /// result means the DesignMap lookup in CheckModel(cod, cet) will find this design.
        /// </summary>
        protected bool CheckDB(ObjectDocument cod)
        {
            var designId = cod.designId;

            // Re-adds the None adder if it was removed from the protected map, since every failure
            // path below writes through it.
            if (!_eas.ContainsKey(EntityType.None)) _eas.Add(EntityType.None, new ErrDbAdder(_errResult));

            // 연결 대상의 Design DB ID 이상 확인
            if (string.IsNullOrEmpty(designId))
            {
                var msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NullId);

                _eas[EntityType.None].Add(msg, "", ErrType.NullDesignId, "");

                return false;
            }
            // Design DB와 연결된 Schm, Cvty, Enty MongoID 확인
            else
            {
                // An unknown design id stops the check here; later steps index DesignMap directly
                // and would throw.
                if (!_doc.DesignMap.ContainsKey(cod.designId))
                {
                    _eas[EntityType.None].Add(designId, designId, ErrType.Db, ReportMsg.Msg(EntityType.None, ErrType.Db, DbType.Empty));
                    return false;
                }
                var designDB = _doc.DesignMap[cod.designId];

                // All three empty-id checks pass identical arguments (ErrType.NullId with no
                // message), so the recorded error does not say which id was empty.
                if (string.IsNullOrEmpty(_doc.DesignMap[designDB.Id].SchematicConnMgrId))
                {
                    _eas[EntityType.None].Add(designDB.Name, designId, ErrType.NullId, "");
                    return false;
                }
                if (string.IsNullOrEmpty(_doc.DesignMap[designDB.Id].EntityConnMgrId))
                {
                    _eas[EntityType.None].Add(designDB.Name, designId, ErrType.NullId, "");
                    return false;
                }
                if (string.IsNullOrEmpty(_doc.DesignMap[designDB.Id].EntityMgrId))
                {
                    _eas[EntityType.None].Add(designDB.Name, designId, ErrType.NullId, "");
                    return false;
                }

                // These are read only after all three are known non-empty, so the
                // ModelMap.ContainsKey calls below never receive a null key.
                var schMongoID = _doc.DesignMap[designDB.Id].SchematicConnMgrId;
                var cvtyMongoID = _doc.DesignMap[designDB.Id].EntityConnMgrId;
                var entyMongoID = _doc.DesignMap[designDB.Id].EntityMgrId;

                // Design DB안의 MongoID가 실제 Model 정보와 다를 경우
                if (!_doc.ModelMap.ContainsKey(schMongoID))
                {
                    _eas[EntityType.None].Add(designDB.Name, designId, ErrType.Db, ReportMsg.Msg(EntityType.None, ErrType.Db, DbType.Schm));
                    return false;
                }
                if (!_doc.ModelMap.ContainsKey(cvtyMongoID))
                {
                    _eas[EntityType.None].Add(designDB.Name, designId, ErrType.Db, ReportMsg.Msg(EntityType.None, ErrType.Db, DbType.Cvty));
                    return false;
                }
                if (!_doc.ModelMap.ContainsKey(entyMongoID))
                {
                    _eas[EntityType.None].Add(designDB.Name, designId, ErrType.Db, ReportMsg.Msg(EntityType.None, ErrType.Db, DbType.Enty));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks that connectivity and entity are present for entity type cet, recording each
        /// missing one through _eas[cet]. Both checks run even if the first fails, so missing both
        /// gives two errors and false.
        /// </summary>
        protected bool CheckModel(ObjectDocument cod, EntityType cet)
        {
            bool flag = true;

            var designId = cod.designId;
            // DesignMap is indexed without a key check and schm.Id is read unguarded below, so the
            // design must already have passed CheckDB(cod) and schm must be non-null.
            var designDB = _doc.DesignMap[cod.designId];

            var schm = cod.schm;
            var cvty = cod.cvty;
            EntityPack enty = cod.enty;
            // The as casts turn an entity of the wrong class into null, so for Wire a
            // non-WireEntity, and for Connector a non-ConnectorEntity, is reported as a missing
            // entity.
            if(cet == EntityType.Wire) enty = cod.enty as WireEntity;
            else if (cet == EntityType.Connector) enty = cod.enty as ConnectorEntity;

            if (cvty == null)
            {
                _eas[cet].Add(designDB.Name, designId, schm.Id, string.Empty, string.Empty,
                    (int)cet, ReportMsg.Msg(cet, ErrType.Cvty, DbType.Empty));
                flag = false;
            }
            if (enty == null)
            {
                // When connectivity is also missing, its entity id cannot be read, so an empty
                // string is passed instead.
                _eas[cet].Add(designDB.Name, designId, schm.Id, cvty == null ? string.Empty : cvty.EntityId,
                    string.Empty, (int)cet, ReportMsg.Msg(cet, ErrType.Enty, DbType.Empty));
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Structural check that records no error. It returns false when the object, its schematic
        /// or its entity is null, or when either parent list is null or empty. Passing it
        /// guarantees that index 0 exists for CheckDB(li, pli, od, partNo).
        /// </summary>
        protected bool CheckModel(ObjectDocument od)
        {
            if (od == null) return false;
            if (od.schm == null) return false;
            if (od.parentEnties == null) return false;
            if (od.parentSchms == null) return false;
            if (od.parentEnties.Count == 0) return false;
            if (od.parentSchms.Count == 0) return false;
            if (od.enty == null) return false;

            return true;
        }

        /// <summary>
        /// Checks the library info li and pli for a part number, stopping at the first failure. A
        /// null li, or one missing any of its four data sections, is reported under the entity's
        /// own type. A null pli is reported under the first parent entity's type, but still with
        /// the child entity's name.
        /// </summary>
        protected bool CheckDB(LibraryInfo li, LibraryInfo pli, ObjectDocument od, string partNo)
        {
            // Assumes non-empty parent lists, as CheckModel(od) ensures; otherwise the index
            // throws.
            var penty = od.parentEnties[0];
            var pschm = od.parentSchms[0];

            EntityType ent;

            if (li == null)
            {
                ent = GetEntityType(od.enty.Type);
                _eas[ent].Add(partNo, od.enty.Name, od.enty.Name, ErrType.Db, ReportMsg.Msg(ent, ErrType.Db, DbType.Empty));

                return false;
            }
            else if (li.LibBase == null || li.PhysicalData == null || li.ElectricalData == null || li.EtcData == null)
            {
                ent = GetEntityType(od.enty.Type);
                _eas[ent].Add(partNo, od.enty.Name, od.enty.Name, ErrType.Db, ReportMsg.Msg(ent, ErrType.Db, DbType.Empty));

                return false;
            }
            if (pli == null)
            {
                ent = GetEntityType(penty.Type);
                _eas[ent].Add(partNo, od.enty.Name, od.enty.Name, ErrType.Db, ReportMsg.Msg(ent, ErrType.Db, DbType.Empty));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a numeric entity type code to the EntityType whose adder reports its errors.
        /// Unlisted codes fall to None and so use the DB adder. For example, -7996 gives Terminal,
        /// 1234 gives None, and both -8000 and 3000 give Plug.
        /// </summary>
        protected EntityType GetEntityType(int type)
        {
            var errEntity = EntityType.None;

            switch (type)
            {
                case -9000:
                    errEntity = EntityType.Tube;
                    break;
                case -8999:
                    errEntity = EntityType.Grommet;
                    break;
                case -8998:
                    errEntity = EntityType.Protector;
                    break;
                case -8995:
                    errEntity = EntityType.Tape;
                    break;
                case -9992:
                    errEntity = EntityType.ETC;
                    break;
                    // Plug
                case -8000:
                case 3000:
                    errEntity = EntityType.Plug;
                    break;
                    // Joint
                case -7999:
                    errEntity = EntityType.Joint;
                    break;
                    // Clip
                case -7998:
                    errEntity = EntityType.Clip;
                    break;
                    // Jig
                case -7997:
                    errEntity = EntityType.Jig;
                    break;
                    // Terminal
                case -7996:
                    errEntity = EntityType.Terminal;
                    break;
                    // Ferrule
                case -7995:
                    errEntity = EntityType.Ferrule;
                    break;
                    // Contact
                case -6000:
                    errEntity = EntityType.Contact;
                    break;
                default:
                    errEntity = EntityType.None; // device
                    break;
            }

            return errEntity;
        }

        /// <summary>
        /// Lib Data를 사용 Revision에 맞게 추출
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="recentData"></param>
        /// <returns></returns>
        protected LibraryInfo LibraryForRevision(EntityPack ep, bool recentData)
        {
            // A null entity, a null library map, an empty library id or an id absent from the map
            // all give null.
            if (ep == null) return null;
            if (_doc._libMap == null) return null;

            var libId = ep.LibraryId;

            if (string.IsNullOrEmpty(libId)) return null;
            if (!_doc._libMap.ContainsKey(libId)) return null;

            var usedRev = ep.UsedRevisionNumber;
            // When recentData is false, the used revision is compared as text with LibBase.Rev, so
            // usedRev 2 matches Rev "2" but not "02". A match or a null LibBase returns the
            // current _libMap entry.
            var orgLib = _doc._libMap[libId].LibBase;

            // Recent
            if (recentData) return _doc._libMap[libId];

            // Original
            if (orgLib != null && usedRev.ToString() != orgLib.Rev)
            {
                // Rev Data가 존재하지 않음
                if (_doc._revLibMap != null)
                {
                    // Example: usedRev 2 against Rev "3" looks in _revLibMap. An id absent from
                    // _revLibMap gives null, while a null _revLibMap falls through to the current
                    // entry.
                    if (!_doc._revLibMap.ContainsKey(libId))
                        return null;
                    var revNum = usedRev.ToString();
                    // A known id without the used revision also falls back to the current _libMap
                    // entry.
                    if (_doc._revLibMap[libId].ContainsKey(revNum))
                        return _doc._revLibMap[libId][revNum];
                }
            }

            return _doc._libMap[libId];
        }

        /// <summary>
        /// Lib Data를 Revision에 맞게 추출
        /// </summary>
        /// <param name="design"></param>
        /// <param name="orgLibs"></param>
        /// <param name="revLibs"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        protected LibraryInfo LibraryForRevision(ICircuitDesign design, Dictionary<string, LibraryInfo> orgLibs, Dictionary<string, Dictionary<string, LibraryInfo>> revLibs, string entityId)
        {
            // Finds the entity through the design, then decides by usedRev > 1 rather than by
            // comparing with the library's own revision. An empty entity id, an empty orgLibs, an
            // unknown entity or an empty library id give null.
            if (string.IsNullOrEmpty(entityId)) return null;
            if (orgLibs.Count == 0) return null;

            var ep = FindQueries.EntityById<EntityPack>(design, entityId);
            if (ep == null) return null;

            var usedRev = ep.UsedRevisionNumber;
            var libId = ep.LibraryId;

            if (string.IsNullOrEmpty(libId)) return null;

            // Original Revision Data
            if (usedRev > 1)
            {
                // Example: usedRev 3 returns revLibs[libId]["3"] when present, and null when libId
                // has no entry in revLibs. With only "2" stored, or with revLibs null, it falls
                // back to orgLibs. A usedRev of 0 or 1 always goes to orgLibs.
                if (revLibs != null)
                {
                    var revNum = usedRev.ToString();
                    if (!revLibs.ContainsKey(libId)) return null;
                    if (revLibs[libId].ContainsKey(revNum)) return revLibs[libId][revNum];
                }
            }

            // A library id missing from orgLibs gives null even though the entity itself was
            // found.
            if (!orgLibs.ContainsKey(libId)) return null;

            // Recent Library Revision
            return orgLibs[libId];
        }
    }
}
