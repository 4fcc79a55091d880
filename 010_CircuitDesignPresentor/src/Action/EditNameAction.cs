/*
 * Applies a rename of one or more entities across circuit designs as an undoable action. The
 * constructor picks the target designs: in the Logic module, the live designs that use the first
 * entity; otherwise only the given design. It also builds one NameRequires entry per
 * original/replacement pair. The first ExecuteCore calls InitExecute, which records name history
 * in each design's ObjectNameMgr, builds child actions that rewrite name text figures and refresh
 * offpage wire links, registers the new names in the creation infos and sends that manager over
 * the network. Later executes and every undo replay those stored child actions, step the name
 * manager index and relabel tree nodes forward or backward, so _enrss, _changeGeomActions and
 * _byWireEnforeUptDesingIds must be filled before any replay means anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Update;
using CommPackage;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Name 편집에 따른 동작 집합을 실행하는 액션
    /// Editings of name
    /// (예) Conductor Name
    /// </summary>
    public class EditNameAction : AbstractAction
    {                                
        #region // Fields
        /// <summary>
        /// Project of the current design; the source of ObjectCreationMgrFromDB and of the
        /// project-wide ShareTree used when relabeling nodes.
        /// </summary>
        readonly IProject                           _project;
        readonly ICircuitDesign                     _currDesign;
        /// <summary>
        /// Designs the rename is applied to. In the Logic module these are the live designs found
        /// for the first pair's entity, otherwise just the given design; the list can be empty.
        /// </summary>
        readonly List<ICircuitDesign>               _designs;
        /// <summary>
        /// Always the first entry of _enrss, or null when no pairs were given; only this entry
        /// drives the ObjectNameMgr history and the index stepping on redo and undo.
        /// </summary>
        INameRequires                               _propertyEnr;
        List<WireNameCompositionItem>               _wncis;
        /// <summary>
        /// One NameRequires per original/replacement pair, in the order the pairs were given.
        /// </summary>
        List<INameRequires>                         _enrss;
        /// <summary>
        /// Child actions built once, on the first execute; redo executes them again and undo calls
        /// UnExecute on each.
        /// </summary>
        List<AbstractAction>                        _changeGeomActions;
        /// <summary>
        /// Design ids marked by the offpage refresher while building actions; merged into
        /// EnforceUpdateDesignIds.
        /// </summary>
        List<string>                                _byWireEnforeUptDesingIds;
        #endregion
        /// <summary>
        /// Convenience constructor that wraps a single original/replacement pair in a one-item
        /// list.
        /// </summary>
        public EditNameAction(ICircuitDesign design, EntityPack orgEntity, EntityPack repEntity, IFigure chgFig = null)
            : this(design, 
            new List<Pair<EntityPack, EntityPack>>() { new Pair<EntityPack, EntityPack>(orgEntity, repEntity) }, chgFig)
        { }

        #region // ctors
        /// <summary>
        /// Fixed at construction from the active module. The tree-update methods instead read the
        /// active module again at the time they run.
        /// </summary>
        bool _logicModule = false;
        /// <summary>
        /// False until the first ExecuteCore, which then builds all child actions through
        /// InitExecute; every later call only replays them.
        /// </summary>
        bool _onceExecuted = false;

        public EditNameAction(ICircuitDesign design, List<Pair<EntityPack, EntityPack>> orgAndReps, IFigure chgFig)
        {
            var mod = AccessConfiguration.ActiveModule;
            _designs = new List<ICircuitDesign>();
            if (mod == Apps.Logic.ToString())
            {
                // With an empty pair list no designs are looked up, so in the Logic module
                // _designs stays empty and InitExecute returns at once.
                if (orgAndReps.Count != 0)
                {
                    // Only the first pair's entity id is used to find the live designs; the values
                    // of the returned dictionary become the target designs.
                    var entDesigns = FindQueries.UsedLiveDesigns(design, orgAndReps[0].FirstItem.Id);
                    _designs = entDesigns.Values.ToList();
                }
                    
            }
            else
            {
                _designs.Add(design);                
            }
            _currDesign                     = design;
            _project                        = _currDesign.Project;
            _logicModule                    = mod.Equals(Apps.Logic.ToString());
            _onceExecuted                   = false;
            _enrss                          = new List<INameRequires>();
            _changeGeomActions              = new List<AbstractAction>();
            _byWireEnforeUptDesingIds       = new List<string>();
            // The default composition pattern is kept unless App, its Project and that project's
            // Setting are all present, in which case the project's pattern is used.
            var wncis                       = WireNameCompositionCodes.Default();
            if(_currDesign.App != null)
            {
                if(_currDesign.App.Project != null)
                {
                    if(_currDesign.App.Project.Setting != null)
                        wncis                   = _currDesign.App.Project.Setting.WireNameCompositionOrderPattern;
                }
            }
            _wncis                          = WireNameCompositionCodes.Parse(wncis);            
            SetNameRequires(orgAndReps, chgFig);            
        }
        /// <summary>
        /// Turns each pair into a NameRequires holding both entity packs, both ObjectNames and the
        /// optional figure that carries the planned text style.
        /// </summary>
        void SetNameRequires(List<Pair<EntityPack, EntityPack>> oars, IFigure chgFig)
        {
            foreach (Pair<EntityPack, EntityPack> oar in oars)
            {
                EntityPack              orgE    = oar.FirstItem;
                EntityPack              repE    = oar.SecondItem;
                EntityType              cType   = EntityPack.GetRealType(orgE);
                // Original and replacement must share one id; the later lookups by RepObjName.Id
                // depend on it. Debug.Assert checks this only in debug builds.
                Debug.Assert(orgE.Id.Equals(repE.Id));
                // Both ObjectNames are stamped with the current design's id and with the real type
                // resolved from the original pack, even when the rename spans several designs.
                var enr                         = new NameRequires()
                {
                     CType                          = cType,
                     OldEnt                         = orgE,
                     RepEnt                         = repE,
                     OldObjName                     = new ObjectName(orgE.Id) { DesignId    = _currDesign.Id,
                                                                                Name        = orgE.Name,
                                                                                Type        = cType,
                                                                              },
                     RepObjName                     = new ObjectName(repE.Id) { DesignId    = _currDesign.Id,
                                                                                Name        = repE.Name,
                                                                                Type        = cType,
                                                                              },
                     ChangeFigure                   = chgFig,
                };
                _enrss.Add(enr);
            }
            // When the list is empty _propertyEnr stays null; InitExecute guards against this by
            // checking _enrss.Count before using it.
            if (_enrss.Count != 0)
                _propertyEnr = _enrss[0];
        }

        /// <summary>
        /// Ids of the designs, other than the current one, that must be refreshed after this
        /// action, with duplicates removed. For example, with designs A (current) and B plus
        /// refresher ids B and C, it yields B and C.
        /// </summary>
        public IEnumerable<string> EnforceUpdateDesignIds
        {
            get
            {
                // The dictionary is used as a set. The first loop calls Add without ContainsKey,
                // so it relies on _designs holding distinct ids, since Add throws on a duplicate
                // key.
                var dudesigns = new Dictionary<string, int>();
                foreach (ICircuitDesign design in _designs)
                {
                    if (!design.Id.Equals(_currDesign.Id))
                        dudesigns.Add(design.Id, 0);
                }

                foreach(string desingId in _byWireEnforeUptDesingIds)
                {
                    if (!dudesigns.ContainsKey(desingId))
                        dudesigns.Add(desingId, 0);
                }

                return dudesigns.Keys;
            }
        }
        #endregion

        #region // Exc & Ud
        /// <summary>
        /// On the first run it builds the child actions; on redo in the Logic module it advances
        /// the name manager index instead of adding a new name. In both cases it then runs the
        /// child actions and relabels the tree nodes.
        /// </summary>
        protected override void ExecuteCore()
        {            
            if (!_onceExecuted)
            {
                _onceExecuted       = true;                
                InitExecute();
            }
            else
            {
                // On redo only _propertyEnr, and only when its name changed, advances each
                // design's name manager. Designs without a manager for that id are skipped.
                if (_logicModule)
                {
                    foreach (ICircuitDesign design in _designs)
                    {
                        foreach (INameRequires enr in _enrss)
                        {
                            if (enr != _propertyEnr || !enr.NameChanged) continue;
                            // RepObjName.Id equals the original id, as the constructor asserts, so
                            // this finds the manager that InitExecute created under the old name's
                            // id.
                            var onm         = design.ObjectEditNameMgr.Find<ObjectNameMgr>(enr.RepObjName.Id);
                            if (onm == null) continue;
                            onm.IncIdx();
                        }
                    }
                }   
            }

            // 개체별 텍스트 업데이트 - to update each object
            foreach (AbstractAction cga in _changeGeomActions)            
            {
                cga.Execute();
            }


            // 개체별 Tree Node 텍스트 업데이트
            var nameChanged     = _enrss.Any(enrs => enrs.NameChanged == true);
            if (nameChanged)
                UpdateTreeNodesForward();            
        }


        /// <summary>
        /// Reverses ExecuteCore: in the Logic module it steps the name manager index back, undoes
        /// every stored child action and restores the old names in the trees.
        /// </summary>
        protected override void UnExecuteCore()
        {            
            if (_logicModule)
            {
                foreach (ICircuitDesign design in _designs)
                {
                    foreach (INameRequires enr in _enrss)
                    {
                        // Same filter as on redo, so only _propertyEnr with a changed name is
                        // stepped back, keeping the index balanced with ExecuteCore.
                        if (enr != _propertyEnr || !enr.NameChanged) continue;
                        var onm         = design.ObjectEditNameMgr.Find<ObjectNameMgr>(enr.RepObjName.Id);
                        if (onm == null) continue;
                        onm.DscIdx();
                    }
                }
            }
            // 개체별 텍스트 업데이트 - to update each object
            foreach (AbstractAction cga in _changeGeomActions)
            {
                cga.UnExecute();
            }


            // 개체별 Tree Node 텍스트 업데이트
            var nameChanged     = _enrss.Any(enrs => enrs.NameChanged == true);
            if (nameChanged)
                UpdateTreeNodesBackward();
        }

        /// <summary>
        /// Builds everything the action replays later. Because _onceExecuted is already true when
        /// this runs, an early return leaves the child list empty for good.
        /// </summary>
        private void InitExecute()
        {
            if (_designs.Count == 0 || _enrss.Count == 0)
                return;
            // ObjectName 변경 - to change ObjectName
            var onm = new ObjectName(_propertyEnr.OldObjName);
            var rnm = new ObjectName(_propertyEnr.RepObjName);
            foreach (ICircuitDesign design in _designs)
            {   
                if(_logicModule)
                {
                    if (_propertyEnr.NameChanged)
                    {
                        var objNameMgr     = design.ObjectEditNameMgr.Find<ObjectNameMgr>(onm.Id);
                        // The first rename of an object in a design creates its manager and
                        // records the original name as InitObjectName before adding the new one;
                        // later renames only add the new name.
                        if(objNameMgr == null)
                        {
                            design.ObjectEditNameMgr.Add(new ObjectNameMgr(onm.Id));
                            objNameMgr     = design.ObjectEditNameMgr.Find<ObjectNameMgr>(onm.Id);
                            objNameMgr.InitObjectName = onm;
                        }
                
                        objNameMgr.AddName(rnm);
                    }
                }

                // Text-figure actions are built per design and appended in the order of _designs.
                var texts       = GetChangeTextFigureActions(design);
                _changeGeomActions.AddRange(texts);
            }

            // 다른 개체 이름에 종속되는 이름의 ObjectCreationInfo 업데이트
            if (_logicModule)
            {
                // Without a creation manager the method stops here, which also skips the offpage
                // refresh and the network update.
                var ocm         = _project.ObjectCreationMgrFromDB;
                if (ocm == null) return;
                foreach (INameRequires enr in _enrss)
                {
                    // Each entry whose type has a creation-info list gets its new name added
                    // there.
                    var et  = enr.CType;
                    if (ocm.CreationInfos.ContainsKey(et))
                    {
                        var eis     = ocm.CreationInfos[et];
                        eis.AddItem(enr.RepObjName);
                    }
                }
                // The offpage refresher runs only for the current design; its actions are appended
                // after all text-figure actions, so they execute after them.
                AddOffpageRefresherActions(_currDesign);
                string mod = AccessConfiguration.ActiveModule;
                // Sends the updated creation manager to the ObjectCreationMgr table, tagged with
                // the module active now.
                NetObjUtil.SendUpdate(Tables.ObjectCreationMgr, ocm, mod);
            }            
        }


        /// <summary>
        /// For each design, finds the object tree nodes under the old id and swaps the old name
        /// text for the new one. In the Logic module it then does the same once on the project-wide
        /// share tree.
        /// </summary>
        private void UpdateTreeNodesForward()
        {
            foreach (ICircuitDesign design in _designs)
            {
                // The query keeps only entries whose name changed; the let clause casts to the
                // type the entries already have.
                foreach (INameRequires enr in from enr in _enrss
                                              let er = enr as INameRequires
                                              where er.NameChanged
                                              select er)
                {
                    var on              = enr.OldObjName;
                    // A missing tree, or no nodes found, logs a failure message and moves on to
                    // the next entry instead of aborting the whole update.
                    if (design.ObjectTree == null)
                    {                        
                        design.App.AppendOutputTxt(MenuStrings.EditNameAction_UpdateTree_Fail);
                        continue;
                    }
                    var nodes           = design.ObjectTree.FindNodes(on.Id);
                    if(nodes == null)
                    {
                        design.App.AppendOutputTxt(MenuStrings.EditNameAction_UpdateTree_Fail);
                        continue;
                    }
                    // The found nodes are stored on the entry. With several designs, the value
                    // from the last design processed is the one that remains.
                    enr.ObjTreeNodes    = nodes;
                    var count           = nodes.Length;
                    for (int i = 0; i < count; i++)
                    {
                        var node        = nodes[i];
                        design.ObjectTree.ReplaceNodeText(node, enr.OldObjName.Name, enr.RepObjName.Name);
                    }
                }
            }
            // The share tree step depends on the module active at call time, not on _logicModule.
            string mod = AccessConfiguration.ActiveModule;
            if (mod != Apps.Logic.ToString())
                return;
            if (_project == null)
                return;
            if (_project.ShareTree == null)
            {
                _project.App.AppendOutputTxt(MenuStrings.EditNameAction_UpdateShareTree_Fail);
                return;
            }

            // The share tree belongs to the project, so each entry is relabeled once here rather
            // than once per design.
            foreach (INameRequires enr in from enr in _enrss
                                          let er = enr as INameRequires
                                          where er.NameChanged
                                          select er)
            {
                var on              = enr.OldObjName;
                var nodes           = _project.ShareTree.FindNodes(on.Id);
                if(nodes == null)
                {
                    _project.App.AppendOutputTxt(MenuStrings.EditNameAction_UpdateShareTree_Fail);
                    continue;
                }
                enr.ShareObjTreeNodes = nodes;
                var count           = nodes.Length;
                for (int i = 0; i < count; i++)
                {
                    var node        = nodes[i];
                    _project.ShareTree.ReplaceNodeText(node, enr.OldObjName.Name, enr.RepObjName.Name);
                }
            }
        }

        /// <summary>
        /// Mirror of UpdateTreeNodesForward: looks nodes up by the replacement id and replaces the
        /// new name text with the old one.
        /// </summary>
        private void UpdateTreeNodesBackward()
        {
            foreach (ICircuitDesign design in _designs)
            {
                foreach (INameRequires enr in from enr in _enrss
                                              let er = enr as INameRequires
                                              where er.NameChanged
                                              select er)
                {
                    var rn              = enr.RepObjName;
                    // As in the forward pass, ObjectTree is checked for null here.
                    if (design.ObjectTree == null)
                    {
                        design.App.AppendOutputTxt(MenuStrings.EditNameAction_UpdateTree_Fail);
                        continue;
                    }
                    // The replacement id equals the original id, so this finds the same nodes the
                    // forward pass relabeled.
                    var nodes           = design.ObjectTree.FindNodes(rn.Id);
                    if (nodes == null)
                    {
                        design.App.AppendOutputTxt(MenuStrings.EditNameAction_UpdateTree_Fail);
                        continue;
                    }
                    var count           = nodes.Length;
                    for (int i = 0; i < count; i++)
                    {
                        var node        = nodes[i];
                        // The arguments are swapped compared with the forward pass, turning the
                        // new name back into the old one.
                        design.ObjectTree.ReplaceNodeText(node, enr.RepObjName.Name, enr.OldObjName.Name);
                    }
                }
            }

            string mod = AccessConfiguration.ActiveModule;
            if (mod != Apps.Logic.ToString())
                return;
            if (_project == null)
                return;
            if (_project.ShareTree == null)
            {
                _project.App.AppendOutputTxt(MenuStrings.EditNameAction_UpdateShareTree_Fail);
                return;
            }

            // Share tree restore, limited to the Logic module and to entries whose name changed,
            // as in the forward pass.
            foreach (INameRequires enr in from enr in _enrss
                                          let er = enr as INameRequires
                                          where er.NameChanged
                                          select er)
            {
                var rn              = enr.RepObjName;
                var nodes           = _project.ShareTree.FindNodes(rn.Id);
                if(nodes == null)
                {
                    _project.App.AppendOutputTxt(MenuStrings.EditNameAction_UpdateShareTree_Fail);
                    continue;
                }
                var count           = nodes.Length;
                for (int i = 0; i < count; i++)
                {
                    var node        = nodes[i];
                    _project.ShareTree.ReplaceNodeText(node, enr.RepObjName.Name, enr.OldObjName.Name);
                }
            }            
        }


        /// <summary>
        /// In Logic mode, for each entry it finds the entity's Usage, walks its schematic usage
        /// items and dispatches each connection by type: wires go to GetWireNameActions; offpage,
        /// symbol, drawing and figure items go to GetMulticoreNameActions; everything else goes to
        /// GetCommonNameActions.
        /// </summary>
        private List<AbstractAction> GetChangeTextFigureActions(ICircuitDesign design)
        {
            var res             = new List<AbstractAction>();
            foreach (var enr in _enrss)
            {
                var cType       = enr.CType;
                #region // Logic View
                if (_logicModule)
                {   
                    // Entities with no usage record in this design produce no actions.
                    var usage       = design.CDocument.UsageMgr.Find<Usage>(enr.OldEnt.Id);
                    if(usage      == null)
                    {
                        continue;
                    }                    
                    foreach(var schmUsageItem in usage.SchemUsageItems)
                    {
                        string sid                  = schmUsageItem.Id;
                        var schm                    = design.CDocument.SchematicConnMgr.Find<SchmConn>(sid);
                        if(schm == null)
                        {
                            continue;
                        }
                        // The connection type is stored as an int, so it is compared against the
                        // cast enum value.
                        if(schm.Type == (int)EntityConnectionType.Wire)
                        {
                            var actions             = GetWireNameActions(design, schm, enr);
                            res.AddRange(actions);
                            continue;
                        }
                        if(schm.Type == (int)EntityConnectionType.Offpage || 
                            schm.Type == (int)EntityConnectionType.Symbol ||
                            schm.Type == (int)EntityConnectionType.Drawing ||
                            schm.Type == (int)EntityConnectionType.Figure)
                        {
                            var actions             = GetMulticoreNameActions(design, schm, enr);
                            res.AddRange(actions);
                            continue;
                        }
                        else
                        {
                            var actions             = GetCommonNameActions(design, schm, enr);
                            res.AddRange(actions);
                            continue;
                        }
                    }

                }
                #endregion
                #region // PCB View
                else
                {
                    // In PCB mode the entity's own id is the key into SchematicConnMgr. If the key
                    // is absent or the entry is not a SchmConn, the method returns a new empty
                    // list right away.
                    if (!design.CDocument.SchematicConnMgr.Entities.ContainsKey(enr.OldEnt.Id))
                        return new List<AbstractAction>();
                    var schm        = design.CDocument.SchematicConnMgr.Entities[enr.OldEnt.Id] as SchmConn;
                    if (schm == null)
                        return new List<AbstractAction>();
                    var actions         = GetCommonNameActions(design, schm, enr);
                    res.AddRange(actions);
                }
                #endregion
            }            
            return res;
        }
        #region // Wire
        /// <summary>
        /// Builds the wire label from the replacement entity using the project's composition
        /// pattern, taking attribute visibility into account, rather than using RepObjName.Name. It
        /// returns a change action followed by a show or hide action.
        /// </summary>
        private List<AbstractAction> GetWireNameActions(ICircuitDesign design, SchmConn schm, INameRequires inr)
        {
            var res     = new List<AbstractAction>();
            // The pattern is read from the design's project settings when the actions are built.
            string wncs = design.Project.Setting.WireNameCompositionOrderPattern;
            string nm   = NameCreationUtil.GetWireNameConsiderVisibleAttr(inr.RepEnt, wncs);

            var nameF   = GetNameTextFigure(design, schm);
            if (nameF == null) return res;
            // No actions when the wire has no name text figure, or when the text is unchanged and
            // there is no planned style figure.
            var tf      = UpdateTextFigure(design, nameF as TextFigure, nm, inr);
            if (tf == null) return res;
            var l       = UsedTextFigureLayer(design, nameF);
            res.Add(new ChangeFigureAction(nameF, tf, l, design.Presentor.SelectionService));
            
            // if name is empty string
            if (string.IsNullOrEmpty(nm))            
                res.Add(new HideFigureAction(design, tf));
            else 
                res.Add(new ShowFigureAction(design, tf));

            return res;
        }
        #endregion
        
        #region // Multicore - Segment, Offpage
        /// <summary>
        /// Applies the common rename to every connection listed in MatchIds; the given connection's
        /// own text is not changed here. Ids that do not resolve are skipped.
        /// </summary>
        private List<AbstractAction> GetMulticoreNameActions(ICircuitDesign design, SchmConn schm, INameRequires inr)
        {
            var res         = new List<AbstractAction>();
            foreach (string sid                     in schm.MatchIds.Keys)
            {
                var msch    = design.CDocument.SchematicConnMgr.Find<SchmConn>(sid);
                if (msch == null) continue;
                var mres    = GetCommonNameActions(design, msch, inr);
                res.AddRange(mres);
            }
            return res;
        }
        #endregion
        #region // Common
        /// <summary>
        /// Replaces a connection's name text with the new object name. It returns at most one
        /// ChangeFigureAction; an empty new name yields nothing, unlike the wire path, which hides
        /// the label.
        /// </summary>
        private List<AbstractAction> GetCommonNameActions(ICircuitDesign design, SchmConn schm, INameRequires inr)        
        {
            var res         = new List<AbstractAction>();
            IFigure orgF   = null;
            // For connections of type -6000 the figure is found by the connection id itself;
            // otherwise it is found through the connection's Name follow text.
            if (schm.Type == -6000)
                orgF = CircuitFindHelper.FindFigure(design, schm.Id);
            else
                orgF        = GetNameTextFigure(design, schm);
            if (orgF == null) return res;

            // A null RepObjName becomes an empty string and so produces no action.
            string nm       = inr.RepObjName != null ? inr.RepObjName.Name : string.Empty;
            if (string.IsNullOrEmpty(nm)) return res;

            var tf          = UpdateTextFigure(design, orgF as TextFigure, nm, inr);
            if (tf == null) return res;
            var l           = UsedTextFigureLayer(design, orgF);
            
            res.Add(new ChangeFigureAction(orgF, tf, l, design.Presentor.SelectionService));
            return res;
        }

        #region // util methods
        /// <summary>
        /// Resolves the figure id stored under the "Name" key of FollowTexts. It returns null when
        /// the key is absent, the id is empty, or no figure has that id.
        /// </summary>
        private IFigure GetNameTextFigure(ICircuitDesign currDesign, SchmConn schm)
        {
            if (!schm.FollowTexts.ContainsKey("Name")) return null;
            string nametxtid            = schm.FollowTexts["Name"];
            if (string.IsNullOrEmpty(nametxtid)) return null;
            var orgF                    = CircuitFindHelper.FindFigure(currDesign, nametxtid);
            if (orgF == null) return null;
            return orgF;
        }

        /// <summary>
        /// Uses the circuit Name layer, or the manufacturing Name layer when the figure's Category
        /// is -6000, the same value GetCommonNameActions tests on the connection type.
        /// </summary>
        private ILayer UsedTextFigureLayer(ICircuitDesign design, IFigure f)
        {
            ILayer l                    = AppHelper.GetLayer(design, CircuitLayerCategory.Name);
            if (f.Category == -6000)
                l                       = AppHelper.GetLayer(design, MfgLayerCategory.Name);
            return l;
        }

        /// <summary>
        /// Returns a modified copy of orgF carrying the new text. Height, color, font and category
        /// come from ChangeFigure when it is a TextFigure, and from orgF otherwise. It returns null
        /// when orgF is not a TextFigure, or when there is no planned figure and the text is
        /// already the same.
        /// </summary>
        private IFigure UpdateTextFigure(ICircuitDesign design, TextFigure orgF, string text, INameRequires inr)
        {
            if (orgF == null) return null;
            var planEnt                 = inr.ChangeFigure as TextFigure;
            // When a planned figure exists, a copy is made even if the text is unchanged, so a
            // style-only edit still applies.
            if (planEnt == null && orgF.Text.Equals(text)) return null;
            
            double height               = planEnt == null ? orgF.Height                                            : planEnt.Height;
            Color color                 = planEnt == null ? orgF.FillColor                                         : planEnt.FillColor;
            string familyName           = planEnt == null ? orgF.FontFamilyName                                    : planEnt.FontFamilyName;
            FontStyle fsytle            = planEnt == null ? orgF.FontStyle                                         : planEnt.FontStyle;
            int cat                     = planEnt == null ? orgF.Category                                          : planEnt.Category;

            // Only the copy is changed; orgF stays as it was, and ChangeFigureAction receives both
            // the original and the copy.
            IFigure tf                  = orgF.Copy();
            
            var textFig                 = tf as TextFigure;
            textFig.Text                = text;
            textFig.Height              = height;
            textFig.FillColor           = color;
            textFig.SetFont(familyName, fsytle);
            textFig.Category            = cat;

            // The bound box is recomputed through the view handler after the text and font change,
            // because the text extent depends on them.
            Rectangle2D bb              = FigureItemUtil.GetTextBoundBox(textFig, design.Presentor.View.ViewHandler);
            textFig.SetBoundBoxes(bb);
            UpdateAlignTextFigure(design, orgF, tf);
            return tf;
        }

        /// <summary>
        /// Works only when both figures are AlignBoxTextFigure. It first moves the copy so its
        /// FitBox center matches the original's; for example, centers (10,5) and (12,5) give a move
        /// of (-2,0). It then applies a second, self-only move computed from the align box, the
        /// rotation and the align category.
        /// </summary>
        private bool UpdateAlignTextFigure(ICircuitDesign design, IFigure orgF, IFigure chgF)
        {
            var orgAF                   = orgF as AlignBoxTextFigure;
            var chgAF                   = chgF as AlignBoxTextFigure;
            // Plain text figures are not realigned, and false is returned.
            if (orgAF == null || chgAF == null) return false;

            var orgFB                   = orgF.FitBox;
            var chgFB                   = chgF.FitBox;
            var mv                      = new Vector2D();
            mv.X                        = orgFB.CenterX - chgFB.CenterX;
            mv.Y                        = orgFB.CenterY - chgFB.CenterY;
            chgAF.Move(mv);

            // update figure that is not by user but program
            // 글상자가 프로그램에 의해서 위치했을 경우, 비율로 위치해 있다.
            // 이에 대한 값을 갱신 없이 이동시키면, landpattern의 pad를 합성 시,
            // 합성본을 Open하면 비정형적으로 글상자가 frame 밖으로 이동가능.            
            var view                    = design.Presentor.View.ViewHandler;
            double x1                   = chgAF.AlignBoxX1;
            double y1                   = chgAF.AlignBoxY1;
            double x2                   = chgAF.AlignBoxX2;
            double y2                   = chgAF.AlignBoxY2;
            double angle                = chgAF.RotationAngle;
            int cat                     = chgAF.AlignCategory;
            Vector2D utmv               = FigureItemUtil.GetAlignBoxTextMoveVector(chgAF, view, x1, y1, x2, y2, angle, cat);
            chgAF.MoveSelfOnly(utmv);

            return true;
        }
        #endregion
        #endregion
        #endregion

        #region // OffpageRefresher
        /// <summary>
        /// For each entry, appends the offpage refresh actions for the given design to
        /// _changeGeomActions; entries that yield null add nothing.
        /// </summary>
        private void AddOffpageRefresherActions(ICircuitDesign design)
        {
            //offpage에 의해 이름 종속이 되는 offpage가 있을 경우 offpage 다시한번 업데이트
            //capture,symbol에 offpage 연결이 되어 있으며 해당 offpage에 연결된 wire가 걸려 있을때 해당 wire의 정보를 보여줌.
            List<AbstractAction> res;
            foreach (var repEnr in _enrss)
            {
                res     = GetOffpageRefresherOneByOneActions(design, repEnr);
                if(res != null)
                    _changeGeomActions.AddRange(res);
            }
        }

        /// <summary>
        /// Only for a pin or pin container whose name really changed, it finds wire segments linked
        /// to the entity's schematic usages and rewrites the matching connection-info strings in
        /// each wire's share connection. It returns update actions plus refresher actions, and also
        /// records the designs the refresher marks for forced update.
        /// </summary>
        private List<AbstractAction> GetOffpageRefresherOneByOneActions(ICircuitDesign design, INameRequires inr)
        {
            EntityPack oldEnt                       = inr.OldEnt;
            EntityPack chgEnt                       = inr.RepEnt;
            var c                                   = (EntityType)oldEnt.Type;                        
            // Non-pin types return null rather than an empty list; the caller checks for null.
            if (!BoolQueries.IsPinOrPinContainer(c))
            {
                return null;
            }
            // An unchanged name needs no refresh.
            if (oldEnt.Name.Equals(chgEnt.Name))
            {
                return null;
            }
            //기존 donroot에 busconnect를 한 오프페이지가 있는 경우 오프페이지를 먼저 업데이트 해줄 필요가 있다.
            var cdpj                                = CacheProjectManager.FromMemory(design.Project);
            // Key: the entity id of the wire that owns the segment. Value: the connection-info
            // string pairs to apply to that wire's share connection.
            var udesignRelatedEntities              = new Dictionary<string, List<Pair<string, string>>>();
            var usage                               = FindQueries.Usage(design, oldEnt.Id);
            if(usage == null)
            {
                return null;
            }
            var schms                               = new List<SchmConn>();          
            var orgSchmsRelatedSchms                = new List<Pair<SchmConn, SchmConn>>();
            var refreshSchmInfos                    = new List<Pair<SchmConn, List<SchmConn>>>();            
            foreach (var schm                       in usage.SchemUsageItems)
            {
                var s                               = FindQueries.Schm(design, schm.Id);
                if(s == null) { continue; }
                var linkedSchms                     = new List<SchmConn>();
                if(c == EntityType.Pin)
                {
                    // Pins and pin containers use different queries to collect the segment
                    // connections linked to the usage.
                    linkedSchms                     = FindQueries.LinkedSegmentSchmsFromPin(design, s);
                }
                else
                {
                    linkedSchms                     = FindQueries.LinkedSegmentSchmsFromPinContainer(design, s);
                }

                var filteredSegmentSchms            = new List<SchmConn>();
                foreach(SchmConn linkedSchm         in linkedSchms)
                {
                    var count                       = linkedSchm.MatchIds.Count;
                    // Only segments with exactly one match id are kept; for example, a count of 0
                    // or 2 is skipped.
                    if (count == 0 || 2 <= count)
                    {
                        continue;
                    }

                    var parId                       = linkedSchm.ParentId;
                    //wire 여부부터 체크
                    var parSchm                     = FindQueries.Schm(design, parId);
                    if(parSchm == null) { continue; }

                    var parCvty                     = FindQueries.Cvty(design, parSchm);
                    if(parCvty == null) { continue; }

                    // The segment's parent must be a wire and must be connected to the renamed
                    // entity; otherwise the segment is not refreshed.
                    if(parCvty.EntityChar != EntityCharacter.Wire) { continue; }
                    if(!BoolQueries.IsConnectedWith(design, parSchm, oldEnt.Id)) { continue; }
                    filteredSegmentSchms.Add(linkedSchm);
                }
                if(filteredSegmentSchms.Count > 0)
                {
                    refreshSchmInfos.Add(new Pair<SchmConn, List<SchmConn>>(s, filteredSegmentSchms));
                }
            }
            if(refreshSchmInfos.Count == 0)
            {
                return null;
            }
            foreach (var refreshSchmInfo in refreshSchmInfos)
            {
                var refreshingSchm              = refreshSchmInfo.FirstItem;
                var relatedSchms                = refreshSchmInfo.SecondItem;
                var relatedInfos                = new Dictionary<string, Pair<string, string>>();
                // A pin yields a single info pair stored under "default". A pin container yields
                // pairs keyed by segment id, starting from a count of 0 for each related segment.
                if (c == EntityType.Pin)
                {
                    //"변경된 정보가 저장된 connectinfo"으로 기존 connectinfo을 업데이트 해야함.
                    var cinfo                   = FindQueries.WireConnectionInfoStringPairByPin(design, cdpj.EntityMgr, refreshingSchm, oldEnt, chgEnt);
                    // When no pair can be built for the pin, this usage is skipped.
                    if (cinfo == null) continue;
                    relatedInfos.Add("default", cinfo);
                }
                else 
                {
                    var bestConnCounts          = relatedSchms.ToDictionary(ss => ss.Id, ss => 0);
                    relatedInfos                = FindQueries.WireConnectionInfoStringPairByPinContainer(design, cdpj.EntityMgr, refreshingSchm, oldEnt, chgEnt, bestConnCounts);                    
                }

                
                foreach (var relatedSchm        in relatedSchms)
                {
                    var parId                   = relatedSchm.ParentId;
                    //wire 여부부터 체크
                    var parSchm                 = FindQueries.Schm(design, parId);
                    if(parSchm == null) { continue; }
                    var parCvty                 = FindQueries.Cvty(design, parSchm);
                    if(parCvty == null) { continue; }
                    var relId                   = relatedSchm.Id;
                    if(!udesignRelatedEntities.ContainsKey(parCvty.EntityId))
                        udesignRelatedEntities.Add(parCvty.EntityId, new List<Pair<string, string>>());
                    // A segment uses the pair keyed by its own id when there is one, and the
                    // "default" pair otherwise.
                    if(relatedInfos.ContainsKey(relId))
                    {
                        udesignRelatedEntities[parCvty.EntityId].Add(relatedInfos[relId]);
                    }
                    else
                    {
                        udesignRelatedEntities[parCvty.EntityId].Add(relatedInfos["default"]);
                    }
                }
            }
            // Nothing to update when no wire collected any info pair.
            if (udesignRelatedEntities.Count == 0)
            {
                return null;
            }
            //프로젝트 저장소에 업데이트.
            var forwAcions                      = new List<AbstractAction>();
            // A single refresher, created with no creation info and no connection map, serves
            // every wire entity in the loop below.
            var offRef                          = new OffpageRefresherWhenCreation(design, cdpj, (WireCreationInfo)null, (Dictionary<string, SchmConn>)null);
            foreach (var entIdAndWireConnInfos in udesignRelatedEntities)
            {
                // Wire entities missing from the cached entity manager are skipped.
                var ent                         = cdpj.EntityMgr.Find<EntityPack>(entIdAndWireConnInfos.Key);
                if(ent == null) { continue; }
                // The current share connection record is kept as the before state for
                // UpdateEntityAction.
                var oldEntShareConn             = cdpj.ShareConnMgr.Find<ShareConn>(entIdAndWireConnInfos.Key);
                
                //profile파일에서 shareconnection정보 로드
                //프로젝트 저장소에 업데이트
                //프렌젝트의 다른 프로파일에 변경사항이 있는경우 해당 프로파일을 오픈했을때 바로 변경사항을 보여주려고
                //enforce udset을 갱신해 줄 필요가 있다.
                //즉, 해당 profile이 다른 유저에 의해 오픈 되어 있는경우,
                //워크스레드를 통해 해당 profile을 갱신시킬 수 있도록 한다.
                var newEntShareConn             = ManagerFactory.FindUpdatedShareConn(cdpj, entIdAndWireConnInfos.Key);
                if (newEntShareConn == null) 
                    continue;
                var wireConnInfoStringPairs     = entIdAndWireConnInfos.Value;
                var updated                     = false;
                foreach (Pair<string, string> wireConnInfoStringPair in wireConnInfoStringPairs)
                {
                    // The non-short-circuit |= applies every pair, even after an earlier pair
                    // already reported a change.
                    updated                     |= newEntShareConn.UpdateConductorConnUsageItem(wireConnInfoStringPair);
                }
                
                // The share record is updated when any pair changed it.
                if (!updated) 
                    continue;

                // The share connection is swapped in the cached manager through an action, so undo
                // can restore the old record.
                forwAcions.Add(new UpdateEntityAction(cdpj.ShareConnMgr, oldEntShareConn, newEntShareConn));

                // After the share record changes, the refresher updates other live designs and
                // builds its update actions, and the refresher's action list is appended.
                offRef.RefreshOtherLiveDesigns(newEntShareConn, entIdAndWireConnInfos.Key);
                offRef.AddUpdateActions();                
                forwAcions.AddRange(offRef.Actions);
            }
            // The design ids the refresher marked are collected even when no entity was updated,
            // and they surface through EnforceUpdateDesignIds.
            var offrefUdIds                     = new List<string>(offRef.EnforceUpdatedDesignIds.Keys);
            _byWireEnforeUptDesingIds.AddRange(offrefUdIds);
            return forwAcions;
        }
        #endregion
    }
}
