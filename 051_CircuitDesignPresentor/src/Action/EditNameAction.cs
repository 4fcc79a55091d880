/*
 * Renames one or more entities in a circuit design as a single undoable action. The new name is
 * carried into text figures and object trees. In the LogicView module it also reaches the name
 * history, the creation table in the database and offpage connectors. The constructor chooses the
 * target designs and builds one name request per old/new entity pair. The first ExecuteCore runs
 * InitExecute, which records names and collects the figure-changing child actions into
 * _changeGeomActions. Later executions replay those actions and step the name managers forward.
 * UnExecuteCore steps them back and undoes the same actions.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Update;
using CommPackage;
using NetDataPkg;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using LocalizationPackage;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Each instance is built once and then executed and unexecuted repeatedly. All child actions
    /// are created on the first execution only, so every later call works on that saved list.
    /// </summary>
    public class EditNameAction : AbstractAction
    {
        /// <summary>
        /// Figures whose Category equals this value go on the terminal list labels layer instead of
        /// the external labels layer; UsedTextFigureLayer makes that choice.
        /// </summary>
        private const int TerminalListLabelsCategory = -6000;

        private readonly IProject _project;
        private readonly ICircuitDesign _currDesign;
        /// <summary>
        /// Under LogicView this holds every live design that uses the first pair's entity, and it
        /// can be empty; otherwise it holds only the design passed in. When it is empty,
        /// InitExecute does nothing.
        /// </summary>
        private readonly List<ICircuitDesign> _designs;

        /// <summary>
        /// The first name request. Only this request drives the ObjectNameMgr history in
        /// InitExecute, ExecuteCore and UnExecuteCore; it stays null when no pairs are given.
        /// </summary>
        private INameRequires _propertyEnr;

        private List<WireNameCompositionItem> _wncis; 
        private List<INameRequires> _enrss;
        /// <summary>
        /// Child actions built once during the first execution, then executed again on redo and
        /// unexecuted on undo. GetChangeTextFigureActions fills it for each design, and
        /// AddOffpageRefresherActions appends to it.
        /// </summary>
        private List<AbstractAction>  _changeGeomActions;

        /// <summary>
        /// Design ids reported by the offpage refreshers. The list may hold repeats;
        /// EnforceUpdateDesignIds removes them.
        /// </summary>
        private readonly List<string> _byWireEnforeUptDesingIds;

        /// <summary>
        /// Convenience form that wraps a single old/new pair in a one-item list.
        /// </summary>
        public EditNameAction(ICircuitDesign design, EntityPack orgEntity, EntityPack repEntity,IFigure chgFig = null):
            this(design,new List<Pair<EntityPack, EntityPack>>{new Pair<EntityPack, EntityPack>(orgEntity,repEntity)},chgFig)
        {
        }

        /// <summary>
        /// Cached once in the constructor. The tree updates read ActiveModule again instead of
        /// using this flag.
        /// </summary>
        private bool _logicModule = false;
        /// <summary>
        /// False until the first ExecuteCore. It separates the building pass from later redo
        /// passes.
        /// </summary>
        private bool _onceExecuted = false;

        public EditNameAction(ICircuitDesign design, List<Pair<EntityPack, EntityPack>> orgAndReps, IFigure chgFig)
        {
            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            
            _designs = new List<ICircuitDesign>();
       
            if ( module == Apps.LogicView.ToString())
            {
                // With no pairs, _designs stays empty under LogicView, so InitExecute returns at
                // once.
                if (orgAndReps.Count != 0)
                {
                    // Only the first pair's entity id is used to find the designs, even when
                    // several pairs are given.
                    var usedLiveDesigns = FindQueries.UsedLiveDesigns(design, orgAndReps[0].FirstItem.Id);
                    _designs = usedLiveDesigns.Values.ToList();
                }
            }
            else
            {
                _designs.Add(design);
            }
            _currDesign = design;
            _project = _currDesign.Project;

            _logicModule = (module.Equals(Apps.LogicView.ToString()));
            _onceExecuted = false; 

            _enrss = new List<INameRequires>();
            _changeGeomActions = new List<AbstractAction>();
            _byWireEnforeUptDesingIds = new List<string>();

            // The default pattern is kept unless App, Project and Setting are all non-null.
            var wno = WireNameCompositionCodes.Default();
            if (_currDesign.App != null)
                if (_currDesign.App.Project != null)
                    if (_currDesign.App.Project.Setting != null)
                        wno = _currDesign.App.Project.Setting.WireNameCompositionOrderPattern;

            _wncis = WireNameCompositionCodes.Parse(wno);

            SetNameRequires(orgAndReps, chgFig);
        }

        /// <summary>
        /// Builds one NameRequires per pair. Both names carry the current design id and the type
        /// GetRealType reports for the old entity. Each pair must keep the same id, which is
        /// asserted only in debug builds. For example, a pair with id A renamed from K1 to K2
        /// yields OldObjName (A, K1) and RepObjName (A, K2).
        /// </summary>
        private void SetNameRequires(List<Pair<EntityPack, EntityPack>> oars, IFigure chgFig)
        {
            foreach (var pairEnt in oars)
            {
                var  oldEnt = pairEnt.FirstItem;
                var  repEnt = pairEnt.SecondItem;
                var cType = EntityPack.GetRealType(oldEnt);
                Debug.Assert(oldEnt.Id.Equals(repEnt.Id));

                var oldName = oldEnt.Name;
                var repName = repEnt.Name;
                var nr = new NameRequires
                {
                    CType = cType,
                    OldEnt = oldEnt,
                    RepEnt = repEnt,
                    OldObjName = new  CircuitDesignPackage.Manager.ObjectName(oldEnt.Id)
                    {
                        DesignId = _currDesign.Id,
                        Name = oldName,
                        Type = cType
                    },
                    RepObjName = new  CircuitDesignPackage.Manager.ObjectName(repEnt.Id)
                    {
                        DesignId = _currDesign.Id,
                        Name = repName,
                        Type = cType
                    },
                    ChangeFigure = chgFig
                };
                _enrss.Add(nr);
            }

            // The first request becomes the one whose name history is tracked.
            if (_enrss.Count != 0) _propertyEnr = _enrss[0];
        }

        public IEnumerable<string> EnforceUpdateDesignIds
        {
            // Builds a dictionary so each id appears once. Other designs from _designs come first,
            // then wire-related ids not already added. For example, _designs {current, D1, D2} and
            // by-wire ids {D2, D3} give D1, D2, D3.
            get
            {
                //_designs에 현재 design도 들어있으나 enforce 대상에서는 제외되어야 한다.
                //privateproject에서는 업로드하기 등과 같은 Application.FromLivecommand에서 처리하고 
                //public에서는 UpdateLiveDesignAction.Execute에서 처리한다.

                var ros = new Dictionary<string, int>();
                foreach (var des in _designs.Where(
                    dsg => !dsg.Id.Equals(_currDesign.Id)
                ))
                {
                    ros.Add(des.Id,0);
                }
                foreach(var id in _byWireEnforeUptDesingIds.Where(
                      id=> !ros.ContainsKey(id)
                ))
                {
                    ros.Add(id, 0);
                }
                return ros.Keys;
            }
        }
        
        /// <summary>
        /// The first call builds every child action; each later call is a redo of the same work.
        /// </summary>
        protected override void ExecuteCore()
        {
            if (!_onceExecuted)
            {
                _onceExecuted = true;
                InitExecute();
            }
            else
            {
                // Redo path: for each design, the first request's ObjectNameMgr moves forward one
                // step when its name changed, and designs with no manager are skipped.
                // RepObjName.Id is the same as OldObjName.Id, because the constructor pairs only
                // equal ids.
                if (_logicModule)
                {
                    foreach(var design in _designs)
                        foreach (var enr in _enrss)
                        {
                            if (enr != _propertyEnr || !enr.NameChanged) continue;
                            var mgr = design.ObjectEditNameMgr.Find<ObjectNameMgr>(enr.RepObjName.Id);
                            if (mgr == null) continue;
                            mgr.IncIdx();
                        }
                }
            }
            //Entity가 변경됨에 따라 Figure을 변경하는 GuiAction일 수 있다.
            //Entity가 변경되기 전 Action을 가지고 있으므로, 다른 로직 구간에 넣지 않고, 여기에 넣을수밖에 없음
            foreach (var act in _changeGeomActions)
            {
                act.Execute();
            }
            // Tree text is rewritten on every execution, including the first one after the actions
            // are built.
            UpdateTreeNodesForward();
        }

        protected override void UnExecuteCore()
        {
            // Mirrors the redo step, stepping the first request's name history back one place in
            // each design.
            if(_logicModule)
            {
                foreach (var design in _designs)
                    foreach (var enr in _enrss)
                    {
                        if (enr != _propertyEnr || !enr.NameChanged) continue;
                        var mgr = design.ObjectEditNameMgr.Find<ObjectNameMgr>(enr.RepObjName.Id);
                        if (mgr == null) continue;

                        mgr.DscIdx();
                    }
            }
            
            // Child actions are undone in the same order they were added.
            foreach (var act in _changeGeomActions)
            {
                act.UnExecute();
            }
            // The backward tree update runs only when some name changed. The forward pass also
            // refreshes wire descriptions when names are equal.
            var hasNameChanged = _enrss.Any(enrs => enrs.NameChanged);
            if (hasNameChanged) UpdateTreeNodesBackward();
        }

        /// <summary>
        /// With no designs or no requests nothing is collected, so later redos only rewrite tree
        /// text.
        /// </summary>
        private void InitExecute()
        {
            if (_designs.Count == 0  || _enrss.Count == 0) return;

            //_designs에 현재 design도 들어있으므로, designs for문안에서 _desing이 처리됨
            var orgName = new CircuitDesignPackage.Manager.ObjectName(_propertyEnr.OldObjName);
            // Copies of the first request's names are what go into each design's name history.
            var repName = new CircuitDesignPackage.Manager.ObjectName(_propertyEnr.RepObjName);

            foreach (var entity in _designs)
            {
                if (_logicModule)
                {
                    if (_propertyEnr.NameChanged)
                    {
                        var objectNameMgr = entity.ObjectEditNameMgr.Find<ObjectNameMgr>(orgName.Id);
                        // A missing manager is created and seeded with the old name as its initial
                        // name before the new name is appended. The Find call is repeated to get
                        // the stored instance.
                        if (objectNameMgr == null)
                        {
                            entity.ObjectEditNameMgr.Add(new ObjectNameMgr(orgName.Id));
                            objectNameMgr = entity.ObjectEditNameMgr.Find<ObjectNameMgr>(orgName.Id);
                            objectNameMgr.InitObjectName = orgName;
                        }
                        objectNameMgr.AddName(repName);
                    }
                }

                //entity에 따라 Figure에 변화가 생긴다.
                var changeTextFigureActions = GetChangeTextFigureActions(entity);
                // The figure actions of every design go into one shared list, so redo and undo
                // replay them all together.
                _changeGeomActions.AddRange(changeTextFigureActions);
            }

            //현재 문서 Entity를 바르게 변경하고
            if (_logicModule)
            {
                //json table 추가
                var creationMgr = _project.ObjectCreationMgrFromDB;
                // Without a creation manager the method stops here. The offpage refresh and
                // database update are skipped, but the figure actions collected above still run.
                if (creationMgr == null) return;
                foreach (var enr in _enrss)
                {
                    var cType = enr.CType;
                    // The new name is added only for entity types that already have an entry in
                    // CreationInfos.
                    if (creationMgr.CreationInfos.ContainsKey(cType))
                    {
                        creationMgr.CreationInfos[cType].AddItem(enr.RepObjName);
                    }
                }
                // Offpage actions are computed for the current design only. They are appended
                // after all figure actions.
                AddOffpageRefresherActions(_currDesign);

                //DB 변경내용을 반영한다.
                var domain = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                // The whole creation manager is sent to the database named by the current domain
                // and active module.
                NetObjUtil.SendUpdateContent(domain, CollectionNames.ObjectCreationMgr, creationMgr);
                
            }
            
        }

        /// <summary>
        /// For each design and request, this finds the tree nodes by entity id and saves them in
        /// ObjTreeNodes. It then replaces the old name with the new one. Wire entities pass their
        /// Description, and every other type passes an empty string. When the name is unchanged,
        /// only wire nodes are rewritten, with the same name, which refreshes their description. A
        /// missing tree or missing node result writes a message to the output and moves on.
        /// </summary>
        private void UpdateTreeNodesForward()
        {
            foreach (var design in _designs)
                foreach (var enr in _enrss)
                {
                    if (design.ObjectTree == null)
                    {
                        design.App.AppendOutputTxt(MenuStrings.the_object_tree_could_not_be_null);
                        continue;
                    }
                    object[] orgNodes = design.ObjectTree.FindNodes(enr.OldObjName.Id);
                    if (orgNodes == null)
                    {
                        design.App.AppendOutputTxt(MenuStrings.the_object_tree_could_not_be_null);
                        continue;
                    }
                  
                    enr.ObjTreeNodes = orgNodes;
                    var sz = orgNodes.Count();
                    if (enr.NameChanged)
                    {
                        for (var i = 0; i < sz; i++)
                        {
                            var orgNode = orgNodes[i];
                            
                            // The wire lookup depends only on the design and the id, so each node
                            // gets the same result.
                            var we = FindQueries.EntityById<WireEntity>(design, enr.OldObjName.Id);
                            if (we != null)
                            {
                                design.ObjectTree.ReplaceNodeText(orgNode, enr.OldObjName.Name,
                                    enr.RepObjName.Name, we.Description);
                            }
                            else
                            {
                                design.ObjectTree.ReplaceNodeText(orgNode, enr.OldObjName.Name,
                                    enr.RepObjName.Name, "");
                            }
                        }
                    }
                    else
                    {
                        for (var i = 0; i < sz; i++)
                        {
                            var orgNode = orgNodes[i];
                            var we = FindQueries.EntityById<WireEntity>(design, enr.OldObjName.Id);
                            if (we != null)
                            {
                                design.ObjectTree.ReplaceNodeText(orgNode, enr.OldObjName.Name,
                                    enr.OldObjName.Name, we.Description);
                            }
                        }
                    }
                }

            //enr.ObjTreeNodes의 결과는 2D trees에 대한 결과이므로 ShareTree 코드는 아래 Execute 원시코드와 별개로 작성관리하여야 한다.
            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.LogicView.ToString()) return;
            // The shared tree is handled only in LogicView, after every design tree is done.
            if (_project == null) return;
            if (_project.ShareTree == null)
            {
                _project.App.AppendOutputTxt(MenuStrings.the_share_object_tree_could_not_be_null);
                return;
            }

            foreach (var enrs in _enrss)
            {
                // Matches designs to the request's design id, which SetNameRequires always sets to
                // the current design. The wire description is read from the first match.
                var designEnumerable = _designs.Where(d => d.Id == enrs.OldObjName.DesignId);
                object[] orgNodes = _project.ShareTree.FindNodes(enrs.OldObjName.Id);
                if (orgNodes == null)
                {
                    _project.App.AppendOutputTxt(MenuStrings.the_share_object_tree_could_not_be_null);
                    continue;
                }

                // Shared-tree nodes are kept apart from ObjTreeNodes, which hold only the
                // per-design tree results.
                enrs.ShareObjTreeNodes = orgNodes;
                var sz = orgNodes.Count();
                if (enrs.NameChanged)
                {
                    for (var i = 0; i < sz; i++)
                    {
                        var orgNode = orgNodes[i];
                        
                        if(designEnumerable!=null)
                        {
                            var we = FindQueries.EntityById<WireEntity>(designEnumerable.First(), enrs.OldObjName.Id);
                            if (we != null)
                            {
                                _project.ShareTree.ReplaceNodeText(orgNode, enrs.OldObjName.Name,
                                    enrs.RepObjName.Name, we.Description);
                            }
                            else _project.ShareTree.ReplaceNodeText(orgNode, enrs.OldObjName.Name,
                                enrs.RepObjName.Name, "");
                        }

                        
                    }

                }
                else
                {
                    for (var i = 0; i < sz; i++)
                    {
                        var orgNode = orgNodes[i];
                        if (designEnumerable != null)
                        {
                            var we = FindQueries.EntityById<WireEntity>(designEnumerable.First(), enrs.OldObjName.Id);
                            if (we != null)
                            {
                                _project.ShareTree.ReplaceNodeText(orgNode, enrs.OldObjName.Name,
                                    enrs.OldObjName.Name, we.Description);
                            }
                        }
                            
                    }
                }
            }
        }

        /// <summary>
        /// Reverses the forward rename. Nodes are found by the new name's id, which equals the old
        /// one, and their text goes from the new name back to the old. The old entity's Description
        /// is passed for every entity type, not only wires. Requests whose name did not change are
        /// skipped in both trees.
        /// </summary>
        private void UpdateTreeNodesBackward()
        {
            foreach (var design in _designs)
            foreach (var enr in _enrss)
            {
                if (!enr.NameChanged) continue;

                if (design.ObjectTree == null)
                {
                    design.App.AppendOutputTxt(MenuStrings.the_object_tree_could_not_be_null);
                    continue;
                }
                object[] nowNodes = design.ObjectTree.FindNodes(enr.RepObjName.Id);
                if (nowNodes == null)
                {
                    design.App.AppendOutputTxt(MenuStrings.the_object_tree_could_not_be_null);
                    continue;
                }

                var sz = nowNodes.Count();
                for (var i = 0; i < sz; i++)
                {
                    var nowNode = nowNodes[i];
                    design.ObjectTree.ReplaceNodeText(nowNode, enr.RepObjName.Name, enr.OldObjName.Name,enr.OldEnt.Description);
                }
            }

            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.LogicView.ToString()) return;
            if (_project == null) return;
            if (_project.ShareTree == null)
            {
                _project.App.AppendOutputTxt(MenuStrings.the_share_object_tree_could_not_be_null);
                return;
            }

            foreach (var enrs in _enrss)
            {
                if (!enrs.NameChanged) continue;

                object[] nowNodes = _project.ShareTree.FindNodes(enrs.RepObjName.Id);
                if (nowNodes == null)
                {
                    _project.App.AppendOutputTxt(MenuStrings.the_share_object_tree_could_not_be_null);
                    continue;
                }

                var sz = nowNodes.Count();
                for (var i = 0; i < sz; i++)
                {
                    var nowNode = nowNodes[i];
                    _project.ShareTree.ReplaceNodeText(nowNode, enrs.RepObjName.Name, enrs.OldObjName.Name,enrs.OldEnt.Description);
                }
            }


        }

        /// <summary>
        /// WireEntity, DeviceEntity
        /// </summary>
        /// <returns></returns>
        private List<AbstractAction> GetChangeTextFigureActions(ICircuitDesign design)
        {
            // In LogicView, each schematic usage of the old entity is sent by connection type.
            // Wires get a composed wire-name text, the four multicore types go through each
            // matched connection, and all others get the plain new name. In other modules the
            // connection is looked up directly by entity id. If that lookup fails or gives no
            // SchmConn for any request, the whole design returns an empty list.
            var actions = new List<AbstractAction>();
            foreach (var inr in _enrss)
            {
                var cType = inr.CType;
                if (_logicModule)
                {
                    var usage = design.CDocument.UsageMgr.Find<Usage>(inr.OldEnt.Id);
                    if (usage == null)
                    {
                        continue;
                    }
                    foreach (var schUsageItem in usage.SchemUsageItems)
                    {
                        var schId = schUsageItem.Id;
                        var schm = design.CDocument.SchematicConnMgr.Find<SchmConn>(schId);
                        if (schm == null) continue;

                        if (schm.Type == MfgConstant.CT_WIRE)
                        {
                            // Wire connections use their own text, composed from the new entity
                            // and the project's composition pattern, instead of the plain name.
                            var acts = GetWireNameActions(design, schm, inr);
                            actions.AddRange(acts);
                        }
                        else if ((schm.Type == (int)EntityType.MulticoreShield)
                            || (schm.Type == (int)EntityType.MulticoreTwist)
                            || (schm.Type == (int)EntityType.MulticoreCoax)
                            || (schm.Type == (int)EntityType.Multicore))
                        {
                            var acts = GetMulticoreNameActions(design, schm, inr);
                            actions.AddRange(acts);
                        }
                        else
                        {
                            var acts = GetCommonNameActions(design, schm, inr);
                            actions.AddRange(acts);
                        }
                    }
                }
                else
                {
                    if (!design.CDocument.SchematicConnMgr.Entities.ContainsKey(inr.OldEnt.Id)) return new List<AbstractAction>();

                    var schm = design.CDocument.SchematicConnMgr.Entities[inr.OldEnt.Id] as SchmConn;
                    if (schm == null) return new List<AbstractAction>();

                    var acts = GetCommonNameActions(design, schm, inr);
                    actions.AddRange(acts);
                }
            }
            return actions;
        }

        /// <summary>
        /// Builds a change action that swaps the connection's Name follow-text figure for an
        /// updated copy. It then adds a hide action when the composed text is empty, or a show
        /// action otherwise. For example, if no visible attribute produces text, the figure is
        /// replaced and then hidden. No action is built when the connection has no name figure or
        /// the text and style are unchanged.
        /// </summary>
        private List<AbstractAction> GetWireNameActions(ICircuitDesign design, SchmConn schm, INameRequires inr)
        {
            var actions = new List<AbstractAction>();

            
            var wncoPattern = design.Project.Setting.WireNameCompositionOrderPattern;
            var text = NameCreationUtil.GetWireNameConsiderVisibleAttr(inr.RepEnt, wncoPattern);
           
            var tf = GetNameTextFigure(design, schm);
            if (tf == null) return actions;

            var chgTf = UpdateTextFigure(design, tf as TextFigure, text, inr);
            if (chgTf == null) return actions;

            var l = UsedTextFigureLayer(design, tf);
            actions.Add(new ChangeFigureAction(tf, chgTf, l, design.Presentor.SelectionService));

            if (string.IsNullOrEmpty(text)) actions.Add(new HideFigureAction(design, chgTf));
            else actions.Add(new ShowFigureAction(design, chgTf));

            return actions;
        }

        /// <summary>
        /// A multicore connection does not carry the name figure itself. Each connection listed in
        /// its MatchIds keys is handled as a common connection.
        /// </summary>
        private List<AbstractAction> GetMulticoreNameActions(ICircuitDesign design, SchmConn schm, INameRequires inr)
        {
            var actions = new List<AbstractAction>();
            foreach(var schId in schm.MatchIds.Keys)
            {
                // Find may return null here, and GetCommonNameActions reads schm.Type straight
                // away, so a missing connection is skipped.
                var osch = design.CDocument.SchematicConnMgr.Find<SchmConn>(schId);
                if (osch == null) continue;
                var acts = GetCommonNameActions(design,osch, inr);
                actions.AddRange(acts);
            }
            return actions;
        }

        /// <summary>
        /// Contact connections change their own figure; other types change their Name follow-text
        /// figure. An empty or missing new name produces no action, unlike the wire path, which
        /// hides the figure.
        /// </summary>
        private List<AbstractAction> GetCommonNameActions(ICircuitDesign design, SchmConn schm, INameRequires inr)
        {
            var actions = new List<AbstractAction>();
            IFigure orgF = null;
            if (schm.Type == (int)EntityType.Contact)
                orgF = CircuitFindHelper.FindFigure(design, schm.Id);
            else orgF = GetNameTextFigure(design, schm);
            if (orgF == null) return actions;

            var text = inr.RepObjName != null ? inr.RepObjName.Name : string.Empty;
            if (string.IsNullOrEmpty(text))
            {
                return actions;
            }

            var conTf = UpdateTextFigure( design, orgF as TextFigure, text, inr);
            if (conTf == null) return actions;

            var l = UsedTextFigureLayer(design, orgF);
            actions.Add(new ChangeFigureAction(orgF, conTf, l, design.Presentor.SelectionService));
            return actions;

        }

        /// <summary>
        /// TerminalComp, CavityBox에서만 FollowTexts["Name"]을 갖고 있다.
        /// </summary>
        /// <param name="currDesign"></param>
        /// <param name="schm"></param>
        /// <returns></returns>
        private IFigure GetNameTextFigure(ICircuitDesign currDesign, SchmConn schm)
        {
            // FollowTexts maps the key "Name" to a figure id. A missing key, an empty id or a
            // figure that is not found all give null.
            if (!schm.FollowTexts.ContainsKey("Name")) return null;
            var id = schm.FollowTexts["Name"];
            if (string.IsNullOrEmpty(id)) return null;

            var f = CircuitFindHelper.FindFigure(currDesign, id);
            if (f == null) return null;

            return f;

        }

        private ILayer UsedTextFigureLayer(ICircuitDesign design, IFigure f)
        {
            // External labels is the default layer. Only figures in the TerminalListLabelsCategory
            // go on the terminal list labels layer.
            var l = design.GetLayer(CircuitLayerCategory.EXTERNAL_LABELS);

            if (f.Category == TerminalListLabelsCategory)
                l = design.GetLayer(MfgLayerCategory.TERMINAL_LIST_LABELS);
            return l;
        }

        /// <summary>
        /// Returns null, meaning no change, when no change figure is supplied and the text already
        /// matches. Otherwise it copies the original and sets the new text. Height, fill colour,
        /// font and category come from the supplied change figure when there is one, or else from
        /// the original. Returns null as well when the original is not a TextFigure.
        /// </summary>
        private IFigure UpdateTextFigure(ICircuitDesign design, TextFigure orgF, string text, INameRequires inr)
        {
            if (orgF == null) return null;

            //메인 윈도우에는 Text 속성바뀐거밖에 없다. 
            //그런데, 설변문서의 경우 Text 내용과 Height 등 모든 속성이 다 바뀐 복제본이 들어간다.

            //text값이 변경되더라도 높이나 색상, 폰트 등이 바뀐 경우가 있을 수 있다.
            //즉, 복제본이 넘어오는 경우 name/text는 동일한 상태로 넘어올 수 있다.
            var chgF = inr.ChangeFigure as TextFigure;
            if (chgF == null && orgF.Text.Equals(text)) return null;

            var height = chgF == null ? orgF.Height : chgF.Height;
            var fillColor = chgF == null ? orgF.FillColor : chgF.FillColor;
            var fontFamily = chgF == null ? orgF.FontFamilyName : chgF.FontFamilyName;
            var fontStyle = chgF == null ? orgF.FontStyle : chgF.FontStyle;
            var category = chgF == null ? orgF.Category : chgF.Category;

            // The original is left as it is and passed, together with the copy, to
            // ChangeFigureAction.
            var dumplicatedF = orgF.Copy();
            var dumplicatedTf = dumplicatedF as TextFigure;

            dumplicatedTf.Text = text;
            dumplicatedTf.Height = height;
            dumplicatedTf.FillColor = fillColor;
            dumplicatedTf.SetFont(fontFamily, fontStyle);
            dumplicatedTf.Category = category;

            // The bound box is recomputed from the new text and font through the view handler,
            // before alignment reads the fit box.
            var boundBox = FigureItemUtil.GetTextBoundBox(dumplicatedTf, design.Presentor.View.ViewHandler);
            dumplicatedTf.SetBoundBoxes(boundBox);

            UpdateAlignTextFigure(design, orgF, dumplicatedF);

            return dumplicatedF;
        }

        // In case of body whole text adjusting the text with drawing view.
        private bool UpdateAlignTextFigure(ICircuitDesign design, IFigure orgF, IFigure chgF)
        {
            // Only align-box text figures are realigned; for any other figure the copy keeps the
            // position it inherited.
            var orgAtf = orgF as AlignBoxTextFigure;
            var chgAtf = chgF as AlignBoxTextFigure;
            if (orgAtf == null || chgAtf == null) return false;
            //Carefully this code will change further layout if the text length is long enough.
            //So, the code is moved after UpdateTextFigure method.

            var orgFitBox = orgF.FitBox;
            var chgFitBox = chgF.FitBox;

            // This vector moves the copy's fit-box centre onto the original's. For example, an
            // original centre of (10, 5) and a copy centre of (14, 5) give a move of (-4, 0).
            var moveV = new Vector2D();
            moveV.X = orgFitBox.CenterX - chgFitBox.CenterX;
            moveV.Y = orgFitBox.CenterY - chgFitBox.CenterY;

            //AlignBox위치 변경
            chgAtf.Move(moveV);

            //Caution**
            //After moving the AlignBox figure, the axis box of the figure is
            //changed occasionally in case of 9 OClock. So this value should be sampled.
            //Caution**

            //Text 위치 변경(even though viewhandler is respected when the text file is expanded, it doesn't care for deleted items.)
            var vh = design.Presentor.View.ViewHandler;
            var x1 = chgAtf.AlignBoxX1;
            var y1 = chgAtf.AlignBoxY1;
            var x2 = chgAtf.AlignBoxX2;
            var y2 = chgAtf.AlignBoxY2;
            var rotAngle = chgAtf.RotationAngle;
            var category = chgAtf.AlignCategory;

            // The text is then placed inside the moved align box. The offset comes from the box
            // corners, the rotation and the align category, and MoveSelfOnly leaves the box where
            // it is.
            var textMoveVector = FigureItemUtil.GetAlignBoxTextMoveVector(chgAtf, vh, x1, y1, x2, y2, rotAngle, category);
            chgAtf.MoveSelfOnly(textMoveVector);
            return true;
        }

        /// <summary>
        /// EditNameAction에서 IHandleName을 상속받는 모든 HandleObj에 대하여
        /// Offpage connector에 적합한 이름을 넣어준다.
        /// </summary>
        /// <param name="design"></param>
        private void AddOffpageRefresherActions(ICircuitDesign design)
        {
            // Requests that give no offpage actions return null and are skipped.
            foreach(var enr in _enrss)
            {
                var offpageRefActs= GetOffpageRefresherOneByOneActions(design, enr);
                if (offpageRefActs != null) _changeGeomActions.AddRange(offpageRefActs);
            }
        }

        private List<AbstractAction> GetOffpageRefresherOneByOneActions(
            ICircuitDesign design,
            INameRequires inr
            )
        {
            var oldEnt = inr.OldEnt;
            var repEnt = inr.RepEnt;
            var cType = (EntityType)oldEnt.Type;
          
            // Only pins and pin containers whose name really changed can affect offpage
            // connectors.
            if (!BoolQueries.IsPinOrPinContainer(cType)) return null;
            if (oldEnt.Name.Equals(repEnt.Name)) return null;

            var cpm = CacheProjectManager.FromMemory(design.Project);
            var offpageConnUpdateInfs = new Dictionary<string, List<Pair<string, string>>>();
            
            var usage = FindQueries.Usage(design, oldEnt.Id);
            if (usage == null) return null;

            var wires = new List<SchmConn>();
            var pinCons = new List<Pair<SchmConn, SchmConn>>();
            var pinOffpageConns = new List<Pair<SchmConn, List<SchmConn>>>();
            // For each schematic usage of the pin, this collects the linked wire segment
            // connections that lead to an offpage connector connected with the old entity.
            foreach (var schUsageItem in usage.SchemUsageItems)
            {
                //assuminig that pin refers to 2 wire
                var pinSchm = FindQueries.Schm(design, schUsageItem.Id);
                if (pinSchm == null) continue;

                var wireConnectors = new List<SchmConn>();
                if (cType == EntityType.PIN)
                {
                    wireConnectors = FindQueries.LinkedSegmentSchmsFromPin(design, pinSchm);
                }
                else
                {
                    wireConnectors = FindQueries.LinkedSegmentSchmsFromPinContainer(design, pinSchm);
                }
                
                var movedWireStubs = new List<SchmConn>();
                foreach (var wireConn in wireConnectors)
                {
                    var sz = wireConn.MatchIds.Count;
                    // Only stubs with exactly one matched id are kept; zero or two or more are
                    // skipped.
                    if (sz == 0 || sz >= 2) continue;

                    var parentId = wireConn.ParentId;
                    var parent = FindQueries.Schm(design, parentId);
                    if (parent == null) continue;

                    var parentCvty = FindQueries.Cvty(design, parent);
                    if (parentCvty == null) continue;
                    // The stub's parent must belong to a cavity whose character is OFFPAGE.
                    if (parentCvty.EntityChar != EntityCharacter.OFFPAGE) continue;
                    if(!BoolQueries.IsConnectedWith(design,parent,oldEnt.Id)) continue;

                    movedWireStubs.Add(wireConn);
                }

                // Pins with no qualifying stub are dropped, so an empty result ends the method
                // with null.
                if(movedWireStubs.Count>0)
                {
                    pinOffpageConns.Add(new Pair<SchmConn, List<SchmConn>>(pinSchm, movedWireStubs));
                }
            }
          
            //Create Offpage actions for updating figure
            if(pinOffpageConns.Count==0) return null;
                        
            foreach (var pairPinOffpageConns in pinOffpageConns)
            {
                var pinConn = pairPinOffpageConns.FirstItem;
                var offpageConns = pairPinOffpageConns.SecondItem;

                var orgAndRepsName = new Dictionary<string, Pair<string, string>>();
                if (cType == EntityType.PIN)
                {
                    //In case of pin, there is no duplicated connection between connected wire stubs and pins
                    var pair = FindQueries.WireConnectionInfoStringPairByPin(design, cpm.EntityMgr,
                        pinConn, oldEnt, repEnt);
                    if (pair == null) continue;

                    // A pin gives a single old/new string pair, stored under the key "default" and
                    // used for every stub of that pin.
                    orgAndRepsName.Add("default", pair);
                }
                else
                {
                    // The stub ids are passed as a lookup set; their zero values carry no meaning.
                    var existChks = offpageConns.ToDictionary(ss => ss.Id, ss => 0);
                    orgAndRepsName = FindQueries.WireConnectionInfoStringPairByPinContainer(
                        design, cpm.EntityMgr,
                        pinConn, oldEnt, repEnt, existChks
                    );
                }

                foreach(var offpageConn in offpageConns)
                {
                    var wirePid = offpageConn.ParentId;
                    var wirePconn = FindQueries.Schm(design, wirePid);
                    if (wirePconn == null) continue;

                    var wirePcvty = FindQueries.Cvty(design, wirePconn);
                    if (wirePcvty == null) continue;

                    var wireConnId = offpageConn.Id;
                    // Stubs are grouped by the entity id of their offpage cavity, so several stubs
                    // can add pairs to one connector.
                    if (!offpageConnUpdateInfs.ContainsKey(wirePcvty.EntityId)) offpageConnUpdateInfs.Add(wirePcvty.EntityId, new List<Pair<string, string>>());

                    // A stub-specific pair is used when the pin container lookup returned one for
                    // this stub's id; otherwise the "default" pair is used.
                    if( orgAndRepsName.ContainsKey(wireConnId))
                    {
                        offpageConnUpdateInfs[wirePcvty.EntityId].Add(
                            orgAndRepsName[wireConnId]
                            );
                    }
                    else
                    {
                        offpageConnUpdateInfs[wirePcvty.EntityId].Add(
                            orgAndRepsName["default"]
                            );
                    }
                }
            }

            if (offpageConnUpdateInfs.Count == 0) return null;

            var offpageConnActions = new List<AbstractAction>();
            // One refresher is reused for every connector group. Its EnforceUpdatedDesignIds are
            // read once after the loop.
            var offpageRefresher = new OffpageRefresherWhenCreation(design, cpm, null, null);

            foreach (var offpageConnInf in offpageConnUpdateInfs)
            {
                var wirePcvty = cpm.EntityMgr.Find<EntityPack>(offpageConnInf.Key);
                if (wirePcvty == null) continue;
                /**
                 * Offpage connector를 이미지나 색상, 레이어로 구별하는 설정이 없는 경우 
                 * 이름변경 전/후 Offpage connector는 변화가 없음.
                 */

                var curr = cpm.ShareConnMgr.Find<ShareConn>(offpageConnInf.Key);
                // upd is the updated form of the share connection and curr is the stored one;
                // UpdateEntityAction moves between them.
                var upd = ManagerFactory.FindUpdatedShareConn(cpm, offpageConnInf.Key);
                if (upd == null) continue;

                //현재 문서에 있는 Entity들을 바꾸고
                //현재문서의 Connectivity값을 바꾼다.
                var connUsageItem = offpageConnInf.Value;


                // OR-ing keeps the flag true once any item changed. A group where no item changed
                // gets no action.
                var uptConnFlg = false;
                foreach (var connItem in connUsageItem)
                {
                    // The flag is set when any item updated.
                    uptConnFlg |= upd.UpdateConductorConnUsageItem(connItem);
                }
                if (!uptConnFlg) continue;

                offpageConnActions.Add(new UpdateEntityAction(cpm.ShareConnMgr, curr, upd));
                //다른 LiveDesign에 반영할 action이 있다면
                //다른 LiveDesign들에 있는 cache project에 Entity,connectivity 값 바꾸
                //우리가 가진 리스트들로 action을 만든다.
                offpageRefresher.RefreshOtherLiveDesigns(upd, offpageConnInf.Key,null);
                // Actions for the other live designs are built after the entity update and
                // appended after it.
                offpageRefresher.AddUpdateActions();
                offpageConnActions.AddRange(offpageRefresher.Actions);
            }

            var byWireDesignIds = new List<string>(offpageRefresher.EnforceUpdatedDesignIds.Keys);
            // These ids are added to the set that EnforceUpdateDesignIds reports.
            _byWireEnforeUptDesingIds.AddRange(byWireDesignIds);

            return offpageConnActions;
        }
    }
}
