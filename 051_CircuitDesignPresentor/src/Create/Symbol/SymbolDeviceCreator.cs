/*
 * Turns the figures of a symbol document into a device placed in the circuit design, with copies
 * of its pins, attribute texts and remaining artwork, each under a fresh GUID. The constructor
 * indexes the given figures by UniqueName and assigns each one a new id. Do or DoAction then
 * builds pin models first and the device model second, because the device links to the pin results
 * gathered in the shared list. Every figure id is consumed once through the used-id set, so pins,
 * attribute texts and the compound figure never copy the same source figure twice. All actions are
 * recorded in a single undo transaction, and then the internal maps are cleared.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Foundation;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CircuitDesignPresentor.Create.Symbol
{
    public class SymbolDeviceCreator
    {
        protected ICircuitDesign _design;
        protected SymbolDocument _symDoc;

        /// <summary>
        /// Keyed by each source figure's UniqueName; when two figures share a name, the first one
        /// given to the constructor wins.
        /// </summary>
        protected Dictionary<string, IFigure> _figureMap; // key = 실제 IFigure map(ex) pin, card, line, text
        /// <summary>
        /// Maps each source UniqueName to a new GUID string; every copied figure, pin schematic and
        /// text schematic takes its new id from here.
        /// </summary>
        private Dictionary<string, string> _oldToNewIdMap; // key = 실제 IFigure map(ex) pin, card, line, text
        /// <summary>
        /// Only the keys are read, in CreateAttributes, to hide the copied text whose source text
        /// id appears here; may be null.
        /// </summary>
        private Dictionary<string, string> _unvisibleIds; // key = 숨겨진 textId, value = 숨겨진 pin id
        /// <summary>
        /// Acts as a set of source ids already turned into new figures; the stored value is always
        /// 0.
        /// </summary>
        private Dictionary<string, int> _usedIdMap;

        #region 티켓 커넥터 사전 생성 방지
        /// <summary>
        /// When set, pin maps in groups that refer to this request's Id are redirected to the
        /// copied pin schematic ids; groups must be set along with it.
        /// </summary>
        public CircuitDesignPackage.Entity.Request.UnitRequest ur = null;
        public BindingList<CircuitDesignPackage.Entity.Request.GroupRequest> groups = null;
        /// <summary>
        /// Collects the source pin figures renamed by CopyRequestPin, in processing order.
        /// </summary>
        public List<ZenbeNex.IFigure> fig = new List<IFigure>();
        #endregion

        /// <summary>
        /// The figure map must be built before ReplaceIds runs, because ReplaceIds enumerates it to
        /// create the new ids.
        /// </summary>
        public SymbolDeviceCreator(ICircuitDesign design, SymbolDocument symDoc, List<IFigure> figures, Dictionary<string, string> unvisibleIds)
        {
            this._design = design;
            this._symDoc = symDoc;
            this._figureMap = ReplaceFigureMap(figures);
            this._oldToNewIdMap = ReplaceIds();
            this._unvisibleIds = unvisibleIds;
            this._usedIdMap = new Dictionary<string, int>();
        }
        /// <summary>
        /// Returns false without side effects if CanCreate fails; otherwise records all creation
        /// actions and returns true.
        /// </summary>
        public bool Do()
        {
            if (!CanCreate()) return false;

            SymbolDocument symbolDocument = _design.SymDocument;
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            List<PinCreationResult> pcrs = new List<PinCreationResult>();

            // Pins go first: CreatePinModels fills pcrs and registers pin ids as used, and
            // CreateDeviceModels then parents these pins and leaves their figures out of the
            // compound figure.
            actions.AddRange(CreatePinModels(pcrs));
            actions.AddRange(CreateDeviceModels(pcrs));

            var actionManager = _design.ActionManager;
            // Every action is recorded inside one transaction, so the whole device is created as a
            // single step.
            using (GuiLabs.Undo.Transaction.Create(actionManager))
            {
                foreach (GuiLabs.Undo.AbstractAction action in actions)
                {
                    actionManager.RecordAction(action);
                }
            }

            // After clearing, CanCreate sees an empty figure map, so a second call on the same
            // instance returns false or null.
            this._figureMap.Clear();
            this._oldToNewIdMap.Clear();
            this._usedIdMap.Clear();

            return true;
        }
        /// <summary>
        /// Same work as Do, but returns the recorded action list instead of true, or null when
        /// nothing can be created.
        /// </summary>
        public object DoAction()
        {
            if (!CanCreate()) return null;

            SymbolDocument symbolDocument = _design.SymDocument;
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            List<PinCreationResult> pcrs = new List<PinCreationResult>();

            actions.AddRange(CreatePinModels(pcrs));
            actions.AddRange(CreateDeviceModels(pcrs));

            var actionManager = _design.ActionManager;
            using (GuiLabs.Undo.Transaction.Create(actionManager))
            {
                foreach (GuiLabs.Undo.AbstractAction action in actions)
                {
                    actionManager.RecordAction(action);
                }
            }

            this._figureMap.Clear();
            this._oldToNewIdMap.Clear();
            this._usedIdMap.Clear();

            return actions;
        }

        /// <summary>
        /// Only acts on request placement; a pin map entry is redirected when its request id
        /// matches ur.Id and its stored pin name equals the source pin's Name.
        /// </summary>
        private void CopyRequestPin(SchmConn copySchm, PinEntity pinEntity, IFigure f)
        {
            if (this.ur != null) // 요구사항 배치인 경우 복사된 핀에 대응하는 요구사항으로 연결 정보를 변경한다.
            {
                foreach (GroupRequest group in groups)
                {
                    // Example: with ur.Id "R1", an entry with FromRequestId "R1" and FromName "A1"
                    // gets FromId set to the copied schematic id for pin "A1"; the To side is
                    // checked independently.
                    IEnumerable<PinMap> copysPinMap = group.PinRequest.Where(x => x.FromRequestId == this.ur.Id || x.ToRequestId == this.ur.Id);
                    foreach (PinMap pin in copysPinMap) // 티켓과 연결된 도면의 핀맵을 복사한 핀 아이디로 변경한다.
                    {
                        if (pin.FromRequestId == this.ur.Id)
                            if (pin.FromName == pinEntity.Name)
                                pin.FromId = copySchm.Id;

                        if (pin.ToRequestId == this.ur.Id)
                            if (pin.ToName == pinEntity.Name)
                                pin.ToId = copySchm.Id;
                    }
                }
            }
            // Renames the source figure itself, not the copy, to the new schematic id; the lookup
            // of its new id has already happened, so this does not affect _oldToNewIdMap.
            f.UniqueName = copySchm.Id;
            this.fig.Add(f);
        }
        /// <summary>
        /// For each pin-category figure it queues a copied figure on the pin layer and, when a pin
        /// entity exists, a copied entity, its connectivity, a schematic connection, a usage record
        /// and the pin's attribute texts, and stores the results in pcrs.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> CreatePinModels(List<PinCreationResult> pcrs)
        {
            List<GuiLabs.Undo.AbstractAction> lst = new List<GuiLabs.Undo.AbstractAction>();
            ILayer iLayer = AppHelper.GetLayer(this._design, CircuitDesignPackage.CircuitLayerCategory.PinSchem);
            ZenbeNex.Controller.ISelectionService selectionService = _design.Presentor.SelectionService;
            List<IFigure> figures = GetFigures(CircuitDesignPackage.EntityType.Pin);

            foreach (IFigure f in figures)
            {
                // 사용한 핀은 처리하지 않는다.
                if (!RegisterUsedIdMap(f.UniqueName)) continue;
                // The lookup cannot fail, because every figure map key received a new id in the
                // constructor.
                string newId = this._oldToNewIdMap[f.UniqueName];

                IFigure newFigure = f.Copy();
                newFigure.UniqueName = newId;
                newFigure.Category = (int)CircuitDesignPackage.EntityType.SchemDefault;
                newFigure.Tag = f.Tag;
                //symbol 도형 수정
                lst.Add(new CreateFigureOnLayerAction(newFigure, iLayer, selectionService));

                // The figure action is already queued at this point, so a pin figure without a
                // PinEntity is still drawn but gets no models and no entry in pcrs.
                PinEntity pinEntity = _symDoc.FindEntity<PinEntity>(f.UniqueName);
                if (pinEntity == null) continue;

                EntityPack copiedPinEntity = pinEntity.Copy();
                copiedPinEntity.Type = (int)CircuitDesignPackage.EntityType.SchemDefault;

                EntityConn entityConn = new EntityConn(copiedPinEntity.Id);

                // Properties are copied from the symbol's schematic connection when one exists,
                // otherwise from a blank one, and then id, entity connection and type are
                // overwritten.
                SchmConn oldSchmConn = _symDoc.FindSchm(f.UniqueName);
                if (oldSchmConn == null) oldSchmConn = new SchmConn();
                SchmConn pinSchm = new SchmConn(oldSchmConn);
                pinSchm.Id = newId;
                pinSchm.EntityConnId = entityConn.Id;
                pinSchm.Type = (int)CircuitDesignPackage.EntityType.SchemDefault;

                #region 티켓을 통해 호출된 경우
                if (this.ur != null)
                    CopyRequestPin(pinSchm, pinEntity, f);
                #endregion

                // The usage ties the new entity, its connectivity and the new schematic id
                // together.
                var usage = new CircuitDesignPackage.Manager.Usage(copiedPinEntity.Id, entityConn.Id, new CircuitDesignPackage.Manager.SchemUsageItem(pinSchm.Id));
                PinCreationResult pcr = new PinCreationResult()
                {
                    SelfFig = newFigure,
                    Schm = pinSchm,
                    Cvty = entityConn,
                    Enty = copiedPinEntity
                };
                pcrs.Add(pcr);

                // Attribute texts are copied before the entity actions, and CreateAttributes
                // rewrites pinSchm.FollowTexts to the new text ids before pinSchm is recorded.
                lst.AddRange(CreateAttributes(pinSchm));
                lst.Add(new Action.CreateEntityAction(this._design.CDocument.EntityMgr, copiedPinEntity));
                lst.Add(new Action.CreateEntityAction(this._design.CDocument.EntityConnMgr, entityConn));
                lst.Add(new Action.CreateEntityAction(this._design.CDocument.SchematicConnMgr, pinSchm));
                lst.Add(new Action.CreateEntityAction(this._design.CDocument.UsageMgr, usage));
            }

            return lst;
        }
        /// <summary>
        /// Builds the device entity from the symbol's DeviceEntity or, when there is none, from the
        /// document name, then makes the parent for all pins in pcrs and queues its figure, models
        /// and tree refresh.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> CreateDeviceModels(List<PinCreationResult> pcrs)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            DeviceEntity deviceEntity = _symDoc.FindEntity<DeviceEntity>(_symDoc.Id);
            DeviceEntity newDeviceEntity = new DeviceEntity();
            if (deviceEntity != null)
            {
                newDeviceEntity.Name = deviceEntity.Name;
                newDeviceEntity.OnPinTable = deviceEntity.CopyPinTable(deviceEntity.OnPinTable);
                newDeviceEntity.OffPinTable = deviceEntity.CopyPinTable(deviceEntity.OffPinTable);
            }
            else newDeviceEntity.Name = _symDoc.Name;

            // With exactly one library its key is used; with none, LibraryId stays unset.
            if (_symDoc.LibraryIds.Count == 1)
                newDeviceEntity.LibraryId = _symDoc.LibraryIds.First().Key;

            if (_symDoc.LibraryIds.Count > 1)
            {
                CircuitDesignPresentor.Gui.Etc.FrmLibrarySelector dialog =
                    new CircuitDesignPresentor.Gui.Etc.FrmLibrarySelector(this._design, _symDoc.LibraryIds);
                // The dialog opens only if CanShow allows it; an empty selection keeps LibraryId
                // unset.
                if (dialog.CanShow(newDeviceEntity.Name, CircuitDesignPackage.EntityType.Device)) dialog.ShowDialog();
                if (!string.IsNullOrEmpty(dialog.SelectedLibraryId))
                    newDeviceEntity.LibraryId = dialog.SelectedLibraryId;
            }

            newDeviceEntity.Type = (int)CircuitDesignPackage.EntityType.Device;
            newDeviceEntity.SubType = CircuitDesignPackage.TypeUtil.GetEntityTypeFromSymbolType(_symDoc.Category);
            newDeviceEntity.SymbolDocumentId = _symDoc.Id;
            EntityConn entityConn = new EntityConn(newDeviceEntity.Id);

            SchmConn oldSchmConn = _symDoc.FindSchm(_symDoc.Id);
            if (oldSchmConn == null) oldSchmConn = new SchmConn();
            SchmConn deviceSchm = new SchmConn(oldSchmConn);
            deviceSchm.EntityConnId = entityConn.Id;
            deviceSchm.Type = (int)CircuitDesignPackage.EntityType.Device;

            // GetDeviceFigure reads FollowTexts while they still hold the old text ids, so it can
            // leave those texts out of the compound; CreateAttributes replaces them later.
            IFigure deviceFigure = GetDeviceFigure(deviceSchm);
            ILayer iLayer = AppHelper.GetLayer(this._design, CircuitDesignPackage.CircuitLayerCategory.Device);
            ZenbeNex.Controller.ISelectionService selectionService = _design.Presentor.SelectionService;

            // When no unused figure remains, nothing for the device is queued, and the pin actions
            // from CreatePinModels are recorded without a parent.
            if (deviceFigure == null) return actions;

            // The device schematic takes its id from the compound figure, and pins reference that
            // id as their ParentId below.
            deviceSchm.Id = deviceFigure.UniqueName;
            deviceFigure.Category = (int)CircuitDesignPackage.EntityType.Device;

            var usage = new CircuitDesignPackage.Manager.Usage(newDeviceEntity.Id, entityConn.Id, new CircuitDesignPackage.Manager.SchemUsageItem(deviceSchm.Id));

            Dictionary<string, string> pinSchmIdToEntityIdMap = new Dictionary<string, string>();

            // Links both sides of each pin: the schematic connection goes under deviceSchm and the
            // entity connection under the device's EntityConn.
            foreach (PinCreationResult pcr in pcrs)
            {
                pcr.Schm.ParentId = deviceSchm.Id;
                pcr.Cvty.ParentId = entityConn.Id;
                deviceSchm.AddChildId(pcr.Schm.Id);
                entityConn.AddChildId(pcr.Cvty.Id);
                if (!pinSchmIdToEntityIdMap.ContainsKey(pcr.Schm.Id)) pinSchmIdToEntityIdMap.Add(pcr.Schm.Id, pcr.Enty.Id);
            }
            // The copied pin tables still hold old figure ids, so they are remapped to the new
            // GUIDs.
            ReplaceInOutTableIds(newDeviceEntity.OnPinTable, pinSchmIdToEntityIdMap);
            ReplaceInOutTableIds(newDeviceEntity.OffPinTable, pinSchmIdToEntityIdMap);

            actions.AddRange(CreateAttributes(deviceSchm));

            // 도면에 표시한다.
            actions.Add(new CreateFigureOnLayerAction(deviceFigure, iLayer, selectionService));
            actions.Add(new Action.CreateEntityAction(_design.CDocument.EntityMgr, newDeviceEntity));
            actions.Add(new Action.CreateEntityAction(_design.CDocument.EntityConnMgr, entityConn));
            actions.Add(new Action.CreateEntityAction(_design.CDocument.SchematicConnMgr, deviceSchm));
            actions.Add(new Action.CreateEntityAction(_design.CDocument.UsageMgr, usage));
            // The name action receives the new device entity with its EntityConn, keyed by the
            // entity's Id.
            var entities = new List<ICircuitEntity>() { newDeviceEntity };
            var sidToEntityConn = new Dictionary<string, EntityConn>();
            sidToEntityConn.Add(newDeviceEntity.Id, entityConn);
            actions.Add(new Action.AddNamesAction(_design, entities, sidToEntityConn));

            //trigger process for tree refreshing
            CircuitDesignPresentor.Action.UpdateRequireTreeAction urta =
                new Action.UpdateRequireTreeAction(_design, true, false, false);
            // The tree update runs last and wraps the UpdateRequireTreeAction built just above.
            actions.Add(new Action.UpdateTreeAction(_design, urta));


            return actions;
        }
        /// <summary>
        /// Returns no actions for a null parent; otherwise queues one text figure and schematic
        /// connection per follow text whose figure is present and unused.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> CreateAttributes(SchmConn parentSchm)
        {
            // parentSchm 에 있는 follow text 들에 대한 정보를 보정한다.
            // 주어진 followTextId 에 매칭된 색인을 갖는 oldToNewIdMap 에서 찾는다.

            List<GuiLabs.Undo.AbstractAction> lst = new List<GuiLabs.Undo.AbstractAction>();

            if (parentSchm == null) return lst;

            ILayer iLayer = AppHelper.GetLayer(this._design, CircuitDesignPackage.CircuitLayerCategory.Attribute);
            ZenbeNex.Controller.ISelectionService selectionService = _design.Presentor.SelectionService;

            Dictionary<string, string> newFollowTexts = new Dictionary<string, string>();
            // Entries whose text is skipped below keep the value they had before this method ran.
            DictionaryUtil.Copy(parentSchm.FollowTexts, newFollowTexts);
            foreach (KeyValuePair<string, string> keyval in parentSchm.FollowTexts)
            {
                string attId = keyval.Key;
                string textId = keyval.Value;

                // Texts that are missing from the figure map, or already copied for another
                // parent, are left out.
                if (!this._figureMap.ContainsKey(textId)) continue;
                // 사용한 Figrues 는 처리하지 않는다.
                if (!RegisterUsedIdMap(textId)) continue;

                // Example: FollowTexts {"Name": "t1"} with t1 mapped to "g7" gives a text figure
                // and schematic "g7" whose ParentId is the parent's id, and the entry becomes
                // {"Name": "g7"}.
                string newTextId = this._oldToNewIdMap[textId];

                IFigure nf = this._figureMap[textId];
                IFigure newFigure = nf.Copy();
                newFigure.UniqueName = newTextId;
                newFigure.Category = (int)CircuitDesignPackage.EntityType.SchemCustom;
                newFigure.Tag = nf.Tag;

                SchmConn oldSchmConn = _symDoc.FindSchm(textId);
                if (oldSchmConn == null) oldSchmConn = new SchmConn();
                SchmConn newSchm = new SchmConn(oldSchmConn);
                newSchm.Id = newTextId;
                newSchm.Type = (int)CircuitDesignPackage.EntityType.SchemCustom;

                newFollowTexts[attId] = newTextId;
                newSchm.ParentId = parentSchm.Id;

                lst.Add(new CreateFigureOnLayerAction(newFigure, iLayer, selectionService));
                lst.Add(new Action.CreateEntityAction(_design.CDocument.SchematicConnMgr, newSchm));
                // The hidden list is checked with the source text id, while the new id is the one
                // that gets hidden.
                if (this._unvisibleIds != null && this._unvisibleIds.ContainsKey(textId))
                    lst.Add(new Action.HideFigureAction(this._design, newTextId));
            }
            // The parent's map is replaced in place, so its schematic is recorded with the new
            // text ids.
            parentSchm.FollowTexts = newFollowTexts;
            return lst;
        }


        /// <summary>
        /// Filters by Category, so the result follows the dictionary's enumeration order.
        /// </summary>
        private List<IFigure> GetFigures(CircuitDesignPackage.EntityType type)
        {
            List<IFigure> ss = new List<IFigure>();
            foreach (KeyValuePair<string, IFigure> kvp in this._figureMap)
            {
                if (kvp.Value.Category == (int)type) ss.Add(kvp.Value);
            }
            return ss;
        }

        // 하나의 도면 심볼(Compound)을 구성한다.
        private IFigure GetDeviceFigure(CircuitDesignPackage.Connectivity.SchmConn deviceSchm)
        {
            // 디바이스 심볼에서 사용되는 Id 목록을 추출(그룹핑)한다.
            Dictionary<string, int> usedIdMap = new Dictionary<string, int>();
            // Collects the distinct non-empty follow text ids of the device; these are left out of
            // the compound even if CreateAttributes skips them later.
            if (deviceSchm != null)
            {
                foreach (var keysval in deviceSchm.FollowTexts)
                {
                    if (string.IsNullOrEmpty(keysval.Value)) continue;
                    if (usedIdMap.ContainsKey(keysval.Value)) continue;
                    usedIdMap.Add(keysval.Value, 0);
                }
            }

            // 복사한 개체를 수납하기 위한 배열
            List<IFigure> iFigures = new List<IFigure>();
            // 중복되지 않은 Figure 를 복제하여 수납
            foreach (KeyValuePair<string, IFigure> kvp in this._figureMap)
            {
                // Pins, their texts and any figure skipped earlier are already in the used set, so
                // the compound gets only what remains, such as lines and card artwork.
                if (usedIdMap.ContainsKey(kvp.Key)) continue;
                if (!RegisterUsedIdMap(kvp.Key)) continue;

                string newId = this._oldToNewIdMap[kvp.Key];
                IFigure nf = kvp.Value.Copy();
                nf.UniqueName = newId;
                nf.Category = kvp.Value.Category;
                nf.Tag = kvp.Value.Tag;
                iFigures.Add(nf);
            }
            // 복사한 개체로 카드 도형 개체를 만든다.
            if (iFigures.Count == 0) return null;

            // Each copy keeps its source's Category and Tag but uses the new GUID as its
            // UniqueName.
            return new CompoundFigure(iFigures);
        }

        /// <summary>
        /// Returns true only the first time an id is seen, which marks it as consumed for the rest
        /// of the run.
        /// </summary>
        private bool RegisterUsedIdMap(string id)
        {
            if (this._usedIdMap.ContainsKey(id)) return false;
            this._usedIdMap.Add(id, 0);
            return true;
        }

        /// <summary>
        /// ReferencePin is replaced only when it has a new id; Pins is rebuilt and ids with no new
        /// id are dropped, so [A, X], where only A maps to G1, becomes [G1].
        /// </summary>
        private void ReplaceInOutTableIds(List<LinkedPinData> pinTable, Dictionary<string, string> pinSchmIdToEntityIdMap)
        {
            foreach (LinkedPinData data in pinTable)
            {
                if (!string.IsNullOrEmpty(data.ReferencePin))
                {
                    if (this._oldToNewIdMap.ContainsKey(data.ReferencePin))
                    {
                        var key = _oldToNewIdMap[data.ReferencePin];
                        data.ReferencePin = key;
                    }
                }
                // The list is copied before Clear, so the old ids can still be read while the new
                // list is filled.
                var pins = new List<string>(data.Pins);
                data.Pins.Clear();
                foreach (string pin in pins)
                {
                    if (!this._oldToNewIdMap.ContainsKey(pin)) continue;
                    var key = _oldToNewIdMap[pin];
                    data.Pins.Add(key);
                }
            }
        }

        /// <summary>
        /// Later figures with a UniqueName already in the map are ignored.
        /// </summary>
        private Dictionary<string, IFigure> ReplaceFigureMap(List<IFigure> figures)
        {
            var ret = new Dictionary<string, IFigure>();
            foreach (IFigure figure in figures)
            {
                if (ret.ContainsKey(figure.UniqueName)) continue;
                ret.Add(figure.UniqueName, figure);
            }
            return ret;
        }
        /// <summary>
        /// A new GUID is drawn for every figure key, so each run of the constructor gives different
        /// ids.
        /// </summary>
        private Dictionary<string, string> ReplaceIds()
        {
            var ret = new Dictionary<string, string>();
            foreach (var figurePair in this._figureMap)
            {
                if (ret.ContainsKey(figurePair.Key)) continue;
                ret.Add(figurePair.Key, System.Guid.NewGuid().ToString());
            }
            return ret;
        }

        /// <summary>
        /// Creation needs a design, a symbol document and at least one figure.
        /// </summary>
        private bool CanCreate()
        {
            if (this._design == null || this._symDoc == null) return false;
            if (this._figureMap.Count == 0) return false;
            return true;
        }
    }
}
