/*
 * Base class for report generators that read a ReportDocument. It keeps per-key lists for wires,
 * BOM, sub and net data, and an error table that routes each EntityType to an adder writing into
 * one shared ReportErrResult. CheckDB checks a design's id, its three manager ids and their models
 * in a fixed order, and stops at the first failure. The two-argument CheckModel then tests the
 * connectivity and entity parts of one object. Subclasses implement Do, which takes
 * BackgroundWorker event arguments, and build their controls with Create and CreateCustom.
 */
using CircuitDesignPackage.Report;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CircuitDesignPackage.Report.Error;
using DevExpress.XtraEditors;
using CircuitDesignPackage;
using CircuitDesignPackage.Report.Error.Add;
using Lemonade;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Gui.Report
{
	public abstract class AboveReport
	{
        /// <summary>
        /// Keyed by a string, each holding a list of rows; the ReportDocument constructor creates
        /// all four empty, and the DrcDocument constructor leaves them null.
        /// </summary>
        protected Dictionary<string, List<WireData>> _wireListMap;
        protected Dictionary<string, List<ReportData>> _bomListMap;
        protected Dictionary<string, List<ReportData>> _subListMap;
        protected Dictionary<string, List<ReportData>> _netListMap;

        /// <summary>
        /// One result shared by every adder in _eas, so errors from all entity types collect in one
        /// place.
        /// </summary>
        protected ReportErrResult _errResult;
        protected Dictionary<EntityType, ErrAdder> _eas;

        /// <summary>
        /// Public and not set in this class; subclasses or callers assign it and may use Progress
        /// for the reported percentage.
        /// </summary>
        public BackgroundWorker Worker;
        public int Progress = 0;

        protected ReportDocument _reportDocument;
        protected DrcDocument _drcDocument;

        public abstract string Do(object sender, DoWorkEventArgs e);

        public abstract XtraUserControl Create();

        public abstract void CreateCustom(List<XtraUserControl> ucs);

        /// <summary>
        /// Only this constructor sets _reportDocument and builds _eas, and CheckDB and both
        /// CheckModel overloads rely on both, so reports that run those checks must use it.
        /// </summary>
        public AboveReport(ReportDocument doc)
        {
            _reportDocument = doc;

            _wireListMap = new Dictionary<string, List<WireData>>();
            _bomListMap = new Dictionary<string, List<ReportData>>();
            _subListMap = new Dictionary<string, List<ReportData>>();
            _netListMap = new Dictionary<string, List<ReportData>>();

            AddErrResult();
        }

        /// <summary>
        /// Sets only _drcDocument; the list maps, _errResult and _eas stay null here.
        /// </summary>
        public AboveReport(DrcDocument drcDoc)
        {
            _drcDocument = drcDoc;
        }

        /// <summary>
        /// Maps each EntityType to an adder that writes into _errResult; several types share an
        /// adder class but each gets its own instance, and every key appears once, so
        /// Dictionary.Add does not throw.
        /// </summary>
        private void AddErrResult()
        {
            _errResult = new ReportErrResult();
            _eas = new Dictionary<EntityType, ErrAdder>();
            _eas.Add(EntityType.UnDefined, new ErrDbAdder(_errResult));
            _eas.Add(EntityType.DeviceEntity, new ErrDeviceAdder(_errResult));
            _eas.Add(EntityType.FunctionWireEntity, new ErrDeviceAdder(_errResult));
            _eas.Add(EntityType.MultiEntity, new ErrPlugAdder(_errResult));
            _eas.Add(EntityType.Pin, new ErrPinAdder(_errResult));
            _eas.Add(EntityType.Wire, new ErrWireAdder(_errResult));
            _eas.Add(EntityType.ConnectorEntity, new ErrPlugAdder(_errResult));
            _eas.Add(EntityType.FunctionEntity, new ErrPlugAdder(_errResult));
            _eas.Add(EntityType.ExtendedFunctionEntity, new ErrPlugAdder(_errResult));
            _eas.Add(EntityType.PortsEntity, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.ExtendedPortsEntity, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.PortReferenceEntity, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Function, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.ExtendedFunction, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.Ports, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.FloatingPoint, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.MultiWireEntity, new ErrObjectAdder(_errResult));
            _eas.Add(EntityType.WireElementEntity, new ErrWireAdder(_errResult));
            _eas.Add(EntityType.FloatingPointEntity, new ErrDbAdder(_errResult));
            _eas.Add(EntityType.UnKnownSymbol, new ErrSymbolAdder(_errResult));
            _eas.Add(EntityType.NetEntity, new ErrNetAdder(_errResult));
        }

        public ReportType Type { get; set; }

        public Dictionary<ReportType, Pair<int, int>> CustomTypeInfos { get; set; }

        /// <summary>
        /// Each call makes a new dictionary, so the ContainsKey test is always false, and
        /// afterwards the dictionary holds only rt with both items 0; entries for earlier types are
        /// dropped.
        /// </summary>
        public void InitializeCustomTypeInfo(ReportType rt)
        {
            CustomTypeInfos = new Dictionary<ReportType, Pair<int, int>>();
            if (!CustomTypeInfos.ContainsKey(rt))
            {
                CustomTypeInfos.Add(rt, new Pair<int, int>());
                CustomTypeInfos[rt].FirstItem = 0;
                CustomTypeInfos[rt].SecondItem = 0;
            }
        }

        public ReportErrResult ErrResult
        {
            get { return _errResult; }
        }

        public Dictionary<string, List<WireData>> WireListMap
        {
            get { return _wireListMap; }
            set { _wireListMap = value; }
        }

        public Dictionary<string, List<ReportData>> BomListMap
        {
            get { return _bomListMap; }
            set { _bomListMap = value; }
        }

        public Dictionary<string, List<ReportData>> SubListMap
        {
            get { return _subListMap; }
            set { _subListMap = value; }
        }

        /// <summary>
        /// Returns false at the first problem it finds, after recording it through the UnDefined
        /// adder with two Add overloads. The order is: empty designId, designId not in DesignMap,
        /// empty schematic, entity-connectivity or entity manager id, and then each of those ids
        /// missing from ModelMap.
        /// </summary>
        protected bool CheckDB(ObjectDocument cod)
        {
            string designId = cod.designId;

            // Puts the UnDefined adder back if it has been removed, since every branch below
            // writes through it.
            if (!_eas.ContainsKey(EntityType.UnDefined)) _eas.Add(EntityType.UnDefined, new ErrDbAdder(_errResult));

            // No id to show yet, so the localized "Design" menu caption takes the name slot.
            if (string.IsNullOrEmpty(designId))
            {
                var designCaption = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Design);
                _eas[EntityType.UnDefined].Add(designCaption, string.Empty, string.Empty, string.Empty, string.Empty, (int)EntityType.UnDefined,
                    ReportMsg.Msg(EntityType.UnDefined, ErrType.NullDesignId, DbType.Empty));
                _eas[EntityType.UnDefined].Add(designCaption, string.Empty, ErrType.NullDesignId, string.Empty);

                return false;
            }
            else if (!_reportDocument.DesignMap.ContainsKey(designId))
            {
                _eas[EntityType.UnDefined].Add(designId, designId, string.Empty, string.Empty, designId, (int)EntityType.UnDefined,
                    ReportMsg.Msg(EntityType.UnDefined, ErrType.Db, DbType.Empty));
                _eas[EntityType.UnDefined].Add(designId, designId, ErrType.Db, ReportMsg.Msg(EntityType.UnDefined, ErrType.Db, DbType.Empty));
                return false;
            }

            var design = _reportDocument.DesignMap[designId];

            // The three empty-id cases report the same NullId message, so the message alone does
            // not say which manager id was missing.
            if (string.IsNullOrEmpty(_reportDocument.DesignMap[design.Id].SchematicConnMgrId))
            {
                _eas[EntityType.UnDefined].Add(design.Name, designId, string.Empty, string.Empty, design.Name, (int)EntityType.UnDefined,
                    ReportMsg.Msg(EntityType.UnDefined, ErrType.NullId, DbType.Empty));
                _eas[EntityType.UnDefined].Add(design.Name, designId, ErrType.NullId, string.Empty);
                return false;
            }
            else if (string.IsNullOrEmpty(_reportDocument.DesignMap[design.Id].EntityConnMgrId))
            {
                _eas[EntityType.UnDefined].Add(design.Name, designId, string.Empty, string.Empty, design.Name, (int)EntityType.UnDefined,
    ReportMsg.Msg(EntityType.UnDefined, ErrType.NullId, DbType.Empty));
                _eas[EntityType.UnDefined].Add(design.Name, designId, ErrType.NullId, string.Empty);
                return false;
            }
            else if (string.IsNullOrEmpty(_reportDocument.DesignMap[design.Id].EntityMgrId))
            {
                _eas[EntityType.UnDefined].Add(design.Name, designId, string.Empty, string.Empty, design.Name, (int)EntityType.UnDefined,
    ReportMsg.Msg(EntityType.UnDefined, ErrType.NullId, DbType.Empty));
                _eas[EntityType.UnDefined].Add(design.Name, designId, ErrType.NullId, string.Empty);
                return false;
            }

            // From here all three ids are non-empty, so ModelMap lookups cannot fail on an empty
            // key.
            var schManagerId = _reportDocument.DesignMap[design.Id].SchematicConnMgrId;
            var connManagerId = _reportDocument.DesignMap[design.Id].EntityConnMgrId;
            var entManagerId = _reportDocument.DesignMap[design.Id].EntityMgrId;

            // Each missing model is reported as ErrType.Db with its own DbType (Schm, Cvty or
            // Enty), so the message tells which store is absent.
            if (!_reportDocument.ModelMap.ContainsKey(schManagerId))
            {
                _eas[EntityType.UnDefined].Add(design.Name, designId, string.Empty, string.Empty, design.Name, (int)EntityType.UnDefined,
                    ReportMsg.Msg(EntityType.UnDefined, ErrType.Db, DbType.Schm));
                _eas[EntityType.UnDefined].Add(design.Name, designId, ErrType.Db, ReportMsg.Msg(EntityType.UnDefined, ErrType.Db, DbType.Schm));
                return false;
            }
            else if (!_reportDocument.ModelMap.ContainsKey(connManagerId))
            {
                _eas[EntityType.UnDefined].Add(design.Name, designId, string.Empty, string.Empty, design.Name, (int)EntityType.UnDefined,
                    ReportMsg.Msg(EntityType.UnDefined, ErrType.Db, DbType.Cvty));
                _eas[EntityType.UnDefined].Add(design.Name, designId, ErrType.Db, ReportMsg.Msg(EntityType.UnDefined, ErrType.Db, DbType.Cvty));
                return false;
            }
            else if (!_reportDocument.ModelMap.ContainsKey(entManagerId))
            {
                _eas[EntityType.UnDefined].Add(design.Name, designId, string.Empty, string.Empty, design.Name, (int)EntityType.UnDefined,
                    ReportMsg.Msg(EntityType.UnDefined, ErrType.Db, DbType.Enty));
                _eas[EntityType.UnDefined].Add(design.Name, designId, ErrType.Db, ReportMsg.Msg(EntityType.UnDefined, ErrType.Db, DbType.Enty));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads DesignMap[cod.designId] without a check and dereferences cod.schm, so CheckDB
        /// should pass and schm must be non-null before this is called. cet must also be a key of
        /// _eas.
        /// </summary>
        protected bool CheckModel(ObjectDocument cod, EntityType cet)
        {
            var result = true;

            string designId = cod.designId;
            var design = _reportDocument.DesignMap[cod.designId];

            SchmConn schm = cod.schm;
            EntityConn cvty = cod.cvty;
            EntityPack enty = cod.enty;

            // With a type-specific cet, an entity of the wrong class becomes null through "as".
            // For example, cet = Wire with a ConnectorEntity gives enty == null, which is then
            // reported as a missing entity.
            if (cet == EntityType.Wire) enty = cod.enty as WireEntity;
            else if (cet == EntityType.ConnectorEntity) enty = cod.enty as ConnectorEntity;
            else if (cet == EntityType.NetEntity) enty = cod.enty as NetEntity;

            // The cvty and enty checks are independent, so one call can record both errors. Each
            // check adds two entries, and they differ only in the fifth argument (schm.Id or
            // empty).
            if (cvty == null)
            {
                _eas[cet].Add(design.Name, designId, schm.Id, string.Empty, schm.Id, (int)cet,
                    ReportMsg.Msg(cet, ErrType.Cvty, DbType.Empty));

                _eas[cet].Add(design.Name, designId, schm.Id, string.Empty, string.Empty, (int)cet,
                    ReportMsg.Msg(cet, ErrType.Cvty, DbType.Empty));
                result = false;
            }

            if (enty == null)
            {
                // With no connectivity record, no entity id is known, so an empty string is used.
                var entityId = cvty == null ? string.Empty : cvty.EntityId;

                _eas[cet].Add(design.Name, designId, schm.Id, entityId, schm.Id, (int)cet,
                                   ReportMsg.Msg(cet, ErrType.Enty, DbType.Empty));

                _eas[cet].Add(design.Name, designId, schm.Id, entityId,
                                   string.Empty, (int)cet,
                                   ReportMsg.Msg(cet, ErrType.Enty, DbType.Empty));
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Only a structural test: it records no errors, and it does not look at cvty. It returns
        /// true only when schm and enty are set and both parent lists exist and are non-empty.
        /// </summary>
        protected bool CheckModel(ObjectDocument od)
        {
            if (od == null) return false;
            else if (od.schm == null) return false;
            else if (od.enty == null) return false;
            else if (od.parentEnties == null) return false;
            else if (od.parentSchms == null) return false;
            else if (od.parentEnties.Count == 0) return false;
            else if (od.parentSchms.Count == 0) return false;

            return true;
        }
    }
}
