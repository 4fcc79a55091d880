/*
 * Turns a set of symbol figures and their symbol document into a placed symbol instance in a
 * circuit design, as undoable actions recorded in one transaction. The constructor indexes the
 * figures by unique name and gives each one a fresh GUID. Pin figures become pin instances first.
 * The remaining non-attribute figures are then merged into one compound device figure, which
 * becomes the parent of those pins, and attribute texts for pins and device are copied along the
 * way. A shared used-id set lets each source figure be copied at most once across these passes, so
 * pins must be handled before the device figure is built. Do clears all three maps at the end, so
 * a second call on the same instance returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GuiLabs.Undo;

using Lemonade;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;

using CircuitDesignPresentor.Action;

using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Foundation;

using Lemonade.Mathmatics;

using CircuitDesignPresentor.Gui.Etc;

namespace CircuitDesignPresentor.Create.Symbol
{
    public class SymbolDeviceCreator
    {
        protected ICircuitDesign _design = null;
        protected SymbolDocument _symDoc = null;
        /// <summary>
        /// Keyed by figure UniqueName; when names repeat, the first figure wins.
        /// </summary>
        protected Dictionary<string, IFigure> _figureMap = null;

        /// <summary>
        /// Maps each source figure name to its new GUID string. It is built once, so pins,
        /// attributes, device parts and pin tables all agree on the same new ids.
        /// </summary>
        Dictionary<string, string> _oldToNewIdMap = null;
        /// <summary>
        /// Keys are source text figure ids whose copies must be hidden; may be null.
        /// </summary>
        Dictionary<string,string> _unvisibleIds = null;
        /// <summary>
        /// Set of source ids already copied; the int value is always 0 and never read.
        /// </summary>
        Dictionary<string, int> _usedIdMap = null;
        

        /// <summary>
        /// _figureMap must be assigned before ReplaceIds runs, because ReplaceIds enumerates it.
        /// </summary>
        public SymbolDeviceCreator(ICircuitDesign design, SymbolDocument symDoc, List<IFigure> figures,Dictionary<string,string> unvisibleIds)
        {
            _design = design;
            _symDoc = symDoc;
            _figureMap = ReplaceFigureMap(figures);
            _oldToNewIdMap = ReplaceIds();
            _unvisibleIds = unvisibleIds;
            _usedIdMap = new Dictionary<string, int>();
        }

        #region public method

        public bool Do()
        {
            // Returns false without recording anything when there is no design, no symbol document
            // or no figure.
            if (!CanCreate()) return false;
            
            var symDoc = _design.SymDocument;
            var actions = new List<AbstractAction>();
            var pcrs = new List<PinCreationResult>();

            // Pins go first: this fills pcrs and marks pin and pin-attribute ids as used, so
            // GetDeviceFigure leaves them out of the device figure.
            actions.AddRange(CreatePinModels(pcrs));
            actions.AddRange(CreateDeviceModels(pcrs));

            var actionMgr = _design.ActionManager;
            // Actions are only built above; none runs until recorded here, so the whole creation
            // is undone as one step.
            using(var trans = Transaction.Create(actionMgr))
            {
                foreach (var action in actions)
                {
                    actionMgr.RecordAction(action);
                }
            }

            _figureMap.Clear();
            _oldToNewIdMap.Clear();
            _usedIdMap.Clear();

            return true;
        } 
        #endregion

        /// <summary>
        /// 핀의 인스턴스를 생성한다.
        /// </summary>
        /// <returns></returns>
        private List<AbstractAction> CreatePinModels(List<PinCreationResult> pcrs)
        {
            var actions = new List<AbstractAction>();

            ILayer pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.SchmPin);
            ISelectionService presenter = _design.Presentor.SelectionService;

            var pinFigures = GetFigures(EntityType.PinEntity);
            foreach (IFigure symPinFig in pinFigures)
            {
                // Marks the pin id as used so no later pass copies this figure again.
                if (!RegisterUsedIdMap(symPinFig.UniqueName))
                {
                    continue;
                }

                string newFigId = _oldToNewIdMap[symPinFig.UniqueName];
                IFigure pinInstFig = symPinFig.Copy();
                pinInstFig.UniqueName = newFigId;
                pinInstFig.Category = (int)(EntityType.PinInstance);
                pinInstFig.Tag = symPinFig.Tag;
                // The figure action is queued before the entity lookup, so a pin with no matching
                // PinEntity still gets its figure but no entity, connection or parent link.
                actions.Add(new CreateFigureOnLayerAction(pinInstFig, pinLayer, presenter));

                PinEntity symPin = _symDoc.FindEntity<PinEntity>(symPinFig.UniqueName);
                if (symPin == null)
                {
                    continue;
                }

                EntityPack pinInstEnty = symPin.Copy();
                pinInstEnty.Type = (int)EntityType.PinInstance;
                // The connectivity record is keyed by the copied entity's id.
                EntityConn pinInstCvty = new EntityConn(pinInstEnty.Id);

                SchmConn symSchm = _symDoc.FindSchm(symPinFig.UniqueName);
                // An empty SchmConn stands in when the symbol has none, so the copy below always
                // has a source.
                if (symSchm == null) symSchm = new SchmConn();
                SchmConn pinInstSchm = new SchmConn(symSchm);
                // The schematic record shares the new figure id, which links it to the drawn pin.
                pinInstSchm.Id = newFigId;
                pinInstSchm.EntityConnId = pinInstCvty.Id;
                pinInstSchm.Type = (int)EntityType.PinInstance;

                Usage pinInstUsage = new Usage(pinInstEnty.Id, pinInstCvty.Id, new SchemUsageItem(pinInstSchm.Id));

                PinCreationResult pcr = new PinCreationResult();
                pcr.SelfFig = pinInstFig;
                pcr.Schm = pinInstSchm;
                pcr.Cvty = pinInstCvty;
                pcr.Enty = pinInstEnty;
                // Kept so CreateDeviceModels can parent this pin under the device.
                pcrs.Add(pcr);

                // Copies the attribute texts listed in this pin's FollowTexts and points that map
                // at the new ids; these actions come before the pin's own entity actions.
                actions.AddRange(CreateAttributes(pinInstSchm));

                actions.Add(new CreateEntityAction(_design.CDocument.EntityMgr, pinInstEnty));
                actions.Add(new CreateEntityAction(_design.CDocument.EntityConnMgr, pinInstCvty));
                actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, pinInstSchm));
                actions.Add(new CreateEntityAction(_design.CDocument.UsageMgr, pinInstUsage));
            }

            return actions;
        }

        /// <summary>
        /// 심볼인스턴스의 모델을 생성한다.
        /// </summary>
        private List<AbstractAction> CreateDeviceModels(List<PinCreationResult> pcrs)
        {
            var actions = new List<AbstractAction>();

            // The symbol's device entity is stored under the symbol document's own id.
            var symDevEnty = _symDoc.FindEntity<DeviceEntity>(_symDoc.Id);
            var devEnty = new DeviceEntity();
            if (symDevEnty != null)
            {
                devEnty.Name = symDevEnty.Name;
                devEnty.OnPinTable = symDevEnty.CopyPinTable(symDevEnty.OnPinTable);
                devEnty.OffPinTable = symDevEnty.CopyPinTable(symDevEnty.OffPinTable);
            }
            else
            {
                devEnty.Name = _symDoc.Name;
            }

            // With exactly one library it is used directly, with several the user picks one, and
            // with none LibraryId stays unset.
            if (_symDoc.LibraryIds.Count == 1) devEnty.LibraryId = _symDoc.LibraryIds.First().Key;
            
            if (_symDoc.LibraryIds.Count > 1)
            {
                FrmLibrarySelector frm = new FrmLibrarySelector(_design, _symDoc.LibraryIds);
                if (frm.CanShow(devEnty.Name, EntityType.SymbolInstance)) frm.ShowDialog();
                // If the dialog was not shown or nothing was chosen, LibraryId stays unset.
                if (!string.IsNullOrEmpty(frm.SelectedLibraryId)) devEnty.LibraryId = frm.SelectedLibraryId;
            }
            
            devEnty.Type = (int)EntityType.SymbolInstance;
            devEnty.SubType = TypeUtil.GetEntityTypeFromSymbolType(_symDoc.Category);
            devEnty.SymbolDocumentId = _symDoc.Id;
            EntityConn devCvty = new EntityConn(devEnty.Id);

            SchmConn symDevSchm = _symDoc.FindSchm(_symDoc.Id);
            if (symDevSchm == null) symDevSchm = new SchmConn();
            SchmConn devSchm = new SchmConn(symDevSchm);
            devSchm.EntityConnId = devCvty.Id;
            devSchm.Type = (int)EntityType.SymbolInstance;
            
            // Must run before CreateAttributes(devSchm): FollowTexts still holds source text ids
            // here, which match _figureMap keys and so exclude attribute texts from the device
            // figure.
            IFigure symInstFig = GetDeviceFigure(devSchm);
            ILayer instLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.SchmSymbol);
            ISelectionService presenter = _design.Presentor.SelectionService;

            // With no figures left, only pin actions are recorded, and the pins get no parent
            // device.
            if (symInstFig == null) return actions;

            // The device's schematic record takes the compound figure's name as its id.
            devSchm.Id = symInstFig.UniqueName;
            symInstFig.Category = (int)EntityType.SymbolInstance;

            Usage devUsage = new Usage(devEnty.Id, devCvty.Id, new SchemUsageItem(devSchm.Id));

            var schmToEntyMap = new Dictionary<string, string>();
            foreach (PinCreationResult pcr in pcrs)
            {
                // These objects are already referenced by queued pin actions; setting parents here
                // still works because nothing is recorded until Do runs after both passes.
                pcr.Schm.ParentId = devSchm.Id;
                pcr.Cvty.ParentId = devCvty.Id;

                devSchm.AddChildId(pcr.Schm.Id);
                devCvty.AddChildId(pcr.Cvty.Id);

                if (!schmToEntyMap.ContainsKey(pcr.Schm.Id)) schmToEntyMap.Add(pcr.Schm.Id, pcr.Enty.Id);
            }

            // Rewrites the pin tables from source figure ids to the new instance ids.
            ReplaceInOutTableIds(devEnty.OnPinTable, schmToEntyMap);
            ReplaceInOutTableIds(devEnty.OffPinTable, schmToEntyMap);

            // Copies the device's attribute texts and remaps devSchm.FollowTexts to the new ids.
            actions.AddRange(CreateAttributes(devSchm));
            actions.Add(new CreateFigureOnLayerAction(symInstFig, instLayer, presenter));
            actions.Add(new CreateEntityAction(_design.CDocument.EntityMgr, devEnty));
            actions.Add(new CreateEntityAction(_design.CDocument.EntityConnMgr, devCvty));
            actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, devSchm));
            actions.Add(new CreateEntityAction(_design.CDocument.UsageMgr, devUsage));

            //이름을 정해준다.
            var entities = new List<ICircuitEntity>() { devEnty };
            var cEntyConnMap = new Dictionary<string, EntityConn>();
            cEntyConnMap.Add(devEnty.Id, devCvty);
            actions.Add(new AddNamesAction(_design, entities, cEntyConnMap));

            /*UpdateRequireTree가 실행되지 않으면 Design Explorer에 System Node가 보이지 않음*/
            UpdateRequireTreeAction VireUpdateTreeBeaseAction = new UpdateRequireTreeAction(_design,
                designUpdated: true, entityUpdated: false, viewUpdated: false);

            actions.Add(new UpdateTreeAction(_design, VireUpdateTreeBeaseAction));

            return actions;
        }

        /// <summary>
        /// 임시 도면, 혹은 실제 도면에 대한 Attribute Action들을 리턴한다. 
        /// </summary>        
        private List<AbstractAction> CreateAttributes(SchmConn parentSchm)
        {
            var actions = new List<AbstractAction>();
            // A null parent yields no actions.
            if (parentSchm == null) return actions;
            
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.SchmAttribute);
            ISelectionService presenter = _design.Presentor.SelectionService;

            var attrToSymAttrIds = new Dictionary<string, string>();
            // Starts from the current entries, so keys whose text is skipped below keep their old
            // value.
            DictionaryUtil.Copy(parentSchm.FollowTexts, attrToSymAttrIds);

            // The loop reads the original FollowTexts and writes into a separate dictionary, so
            // the collection being enumerated is never changed. Example: {"RefDes" -> "t1"} with
            // t1 in the figure map becomes {"RefDes" -> <new guid of t1>}.
            foreach (var pair in parentSchm.FollowTexts)
            {
                string refIdKey = pair.Key;
                string symbolTextId = pair.Value;

                // Texts that are not among the supplied figures, or that were already copied, are
                // left unmapped.
                if (!_figureMap.ContainsKey(symbolTextId)) continue;
                if (!RegisterUsedIdMap(symbolTextId)) continue;

                string attrKeyId = _oldToNewIdMap[symbolTextId];
                IFigure symbolTextFig = _figureMap[symbolTextId];
                IFigure newTextFig = symbolTextFig.Copy();
                newTextFig.UniqueName = attrKeyId;
                newTextFig.Category = -1000;
                newTextFig.Tag = symbolTextFig.Tag;

                SchmConn oldSchmAttr = _symDoc.FindSchm(symbolTextId);
                if (oldSchmAttr == null) oldSchmAttr = new SchmConn();
                SchmConn schmAttr = new SchmConn(oldSchmAttr);
                schmAttr.Id = attrKeyId;
                schmAttr.Type = -1000;

                //symbolfollow에 내용을 복사한다.
                attrToSymAttrIds[refIdKey] = attrKeyId;

                //스키매틱 도면이나 시뮬레이션 결과 도면에 생성되는 Attribute의 Parent는 Device다. 
                schmAttr.ParentId = parentSchm.Id;
                actions.Add(new CreateFigureOnLayerAction(newTextFig, layer, presenter));
                actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, schmAttr));

                // Visibility is looked up by the source id, but the hide action targets the new
                // copy's id.
                if ((_unvisibleIds != null) && _unvisibleIds.ContainsKey(symbolTextId))
                    actions.Add(new HideFigureAction(_design, attrKeyId));
            }

            // Only now is the remapped dictionary swapped in.
            parentSchm.FollowTexts = attrToSymAttrIds;

            return actions;
        }

        #region 유틸리티 함수들

        /// <summary>
        /// 지정한 종류의 심볼펜에 대한 Figure들을 _figureMap에서 찾아내어 리턴한다. 
        /// </summary>
        private List<IFigure> GetFigures(EntityType type)
        {
            var figures = new List<IFigure>();
            foreach (var pair in _figureMap)
            {
                // Matches on the figure category stored as the enum's int value.
                if (pair.Value.Category == (int)type) figures.Add(pair.Value);
            }
            return figures;
        }

        /// <summary>
        /// 속성을 제외한 심볼 도형을 합쳐서 심볼 모델의 스키매틱상의 전체 도형으로 만든다.
        /// </summary>        
        private IFigure GetDeviceFigure(SchmConn deviceSchm)
        {
            var attrIdMap = new Dictionary<string, int>();
            if (deviceSchm != null)
            {
                // Collects the source text ids referenced as attributes, ignoring empty values, so
                // they stay out of the device figure.
                foreach (var pair in deviceSchm.FollowTexts)
                {
                    if (string.IsNullOrEmpty(pair.Value)) continue;
                    if (attrIdMap.ContainsKey(pair.Value)) continue;
                    attrIdMap.Add(pair.Value, 0);
                }
            }

            var figures = new List<IFigure>();
            foreach (var pair in _figureMap)
            {
                if (attrIdMap.ContainsKey(pair.Key)) continue;
                // Skips figures already copied as pins or attribute texts.
                if (!RegisterUsedIdMap(pair.Key)) continue;
                
                string newFigId = _oldToNewIdMap[pair.Key];
                IFigure instFig = pair.Value.Copy();
                instFig.UniqueName = newFigId;
                instFig.Category = pair.Value.Category;
                instFig.Tag = pair.Value.Tag;
                figures.Add(instFig);
            }

            // Returns null when every figure was excluded or already used.
            if (figures.Count == 0) return null;
            return new CompoundFigure(figures);
        }

        /// <summary>
        /// 이미 사용한 Id라면 등록하지 않는다. 
        /// </summary>        
        private bool RegisterUsedIdMap(string id)
        {
            // Returns true only the first time an id is seen. Example: "p1" then "p1" again gives
            // true, then false.
            if (_usedIdMap.ContainsKey(id)) return false;
            _usedIdMap.Add(id, 0);
            return true; ;
        }

        /// <summary>
        /// 복사해온 in/out 테이블의 schm id를 복사한 대상(pinSchmIdToEntityIdMap)에 기초해서 다른 Id로 변경한다. 
        /// </summary>        
        private void ReplaceInOutTableIds(List<LinkedPinData> pinTable, Dictionary<string, string> pinSchmIdToEntityIdMap)
        {
            foreach (LinkedPinData data in pinTable)
            {
                // A reference pin with no new id is kept as it is.
                if (!string.IsNullOrEmpty(data.ReferencePin))
                {
                    if (_oldToNewIdMap.ContainsKey(data.ReferencePin))
                    {
                        string newRefPin = _oldToNewIdMap[data.ReferencePin];
                        data.ReferencePin = newRefPin;
                    }                    
                }
                
                // Pins with no new id are dropped; the others keep their original order.
                List<string> olds = new List<string>(data.Pins);
                data.Pins.Clear();
                foreach (string oldPin in olds)
                {
                    if (!_oldToNewIdMap.ContainsKey(oldPin)) continue;

                    string newPin = _oldToNewIdMap[oldPin];
                    data.Pins.Add(newPin);/*핀 순서대로 들어가지는 효적 있음. 가끔 맞지 않는 경우가 발생할 수 있음.
                    실제 스키매틱 상에서 핀순서대로 정렬하면 맞추어지는데. 테이블의 문제라서 해결해 놓음.*/
                }
            }
        }

        /// <summary>
        /// 도형 리스트를 Map로 변환한다
        /// </summary>        
        private Dictionary<string, IFigure> ReplaceFigureMap(List<IFigure> figures)
        {
            var map = new Dictionary<string, IFigure>();
            foreach (var fig in figures)
            {
                // Duplicate names keep the first figure.
                if (map.ContainsKey(fig.UniqueName)) continue;
                map.Add(fig.UniqueName, fig);
            }

            return map;
        }

        /// <summary>
        /// 심볼 모델에 대한 도형들에 대하여, 복사된 것들이 사용할 Id Map을 생성한다.
        /// </summary>        
        private Dictionary<string, string> ReplaceIds()
        {
            var map = new Dictionary<string, string>();
            foreach (var pair in _figureMap)
            {
                if (map.ContainsKey(pair.Key)) continue;
                // A new GUID is issued for each source figure, whether or not it is later copied.
                map.Add(pair.Key, Guid.NewGuid().ToString());
            }
            return map;
        }

        /// <summary>
        /// 인스턴스 생성이 가능한 상태인지 판정한다.
        /// </summary>        
        private bool CanCreate()
        {
            if (_design == null || _symDoc == null) return false;
            // Also false after Do has run, since Do clears the map.
            if (_figureMap.Count == 0) return false;
            return true;
        }

        #endregion
    }
}
