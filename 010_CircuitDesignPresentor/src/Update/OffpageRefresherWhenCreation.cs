/*
 * After a wire is created, refreshes the cross-reference texts beside off-page symbols for every
 * schematic that uses the wire's shared connection. Do needs creation info with a wire, a wire
 * usage and shared connectivity, plus an updated ShareConn for the wire Id. It then refreshes the
 * current design, then every other open design in the connection's per-design map, and finally
 * calls AddUpdateActions. RefreshDesign sends the first and last references from the other
 * connected pins to the end segments. There, SegmentCrossReferenceUpdator changes or deletes an
 * existing follow text or creates a new one. Figure changes are collected in the inherited
 * _actions list for the caller to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
// using CircuitDesignPackage.Eplan; (no file declares this namespace)
// using CircuitDesignPackage.Eplan.PinTreeNode; (no file declares this namespace)
// using CircuitDesignPackage.Eplan.RowItemSource; (no file declares this namespace)
// using CircuitDesignPresentor.Model; (no file declares this namespace)
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Create.Text;

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Update off-page figure after wire drawed
    /// Find similar schematic's In OffpageRefresher.cs
    /// </summary>
    public class OffpageRefresherWhenCreation : OffpageRefresher
    {
        WireCreationInfo _wci;

        /// <summary>
        /// An empty Usage dictionary is passed to the base, while the wire creation info and the
        /// previously updated schematics come from the caller.
        /// </summary>
        public OffpageRefresherWhenCreation(ICircuitDesign design, CacheProjectManager cpm, WireCreationInfo wci, Dictionary<string, SchmConn> uptPrvSchms)
            : base(design, cpm, uptPrvSchms, new Dictionary<string, Usage>())
        {
            _wci = wci;
        }

        /// <summary>
        /// Without creation info, Do returns the inherited action list without adding anything.
        /// </summary>
        public OffpageRefresherWhenCreation(ICircuitDesign design, CacheProjectManager cpm)
            : this(design, cpm, null, null)
        {
        }

        /// <summary>
        /// 1.根據 participant's wire refresh schem Usage.
        /// 2.根據 schmusage's schem update offpage or crossRef
        /// </summary>
        /// <returns></returns>
        public override List<AbstractAction> Do()
        {
            // Each guard returns the list as it stands, so a missing wire, a missing usage or
            // unshared connectivity adds no actions.
            if (_wci == null)
                return _actions;

            if (_wci.Wire == null)
                return _actions;

            if (_wci.WireUsage == null)
                return _actions;

            //not shared
            if (!_wci.WireCvty.Shared)
                return _actions;

            //四种状态：未更改；Id更改；SchematicConnection不存在；Id更改并且原来ShareConnection不存在
            var usc = ManagerFactory.FindUpdatedShareConn(_cpm, _wci.Wire.Id);
            // With no updated share connection for the wire Id, nothing is refreshed.
            if (usc == null)
                return _actions;

            RefreshDesign(_design, usc, _wci.Wire.Id);
            // The current design was refreshed just above, so its Id is passed here to be skipped.
            RefreshOtherLiveDesigns(usc, _wci.Wire.Id, _design.Id);
            AddUpdateActions();

            return _actions;
        }

        public void RefreshOtherLiveDesigns(ShareConn usc, string wireEntId, string notUpdateDesignId = null)
        {
            foreach (var kvp in usc.UsedSchemCountPerDesignMap)
            {
                //資料庫未更新前，相關 livedesign 來更新
                if (!string.IsNullOrEmpty(notUpdateDesignId) && notUpdateDesignId.Equals(kvp.Key))
                    continue;

                // Design Ids that are not open in LiveDesigns are skipped.
                if (!_design.Project.App.LiveDesigns.ContainsKey(kvp.Key))
                    continue;

                var design = _design.Project.App.LiveDesigns[kvp.Key];
                RefreshDesign(design, usc, wireEntId);

                // The current design never gets a render action; each other design gets one only
                // the first time its Id enters _enforceUpdatedDesigns, whose keys act as a set.
                if (!_design.Id.Equals(kvp.Key))
                {
                    if (!_enforceUpdatedDesigns.ContainsKey(kvp.Key))
                    {
                        _enforceUpdatedDesigns.Add(kvp.Key, 0);
                        _actions.Add(new RenderCadViewAction(_design.Project, design));
                    }
                }
            }
        }

        public void RefreshDesign(ICircuitDesign design, ShareConn usc, string wireEntId)
        {
            var usage = FindQueries.Usage(design, wireEntId);
            if (usage == null)
                return;

            foreach (var ssi in usage.SchemUsageItems)
            {
                //狀態變更過，OffpageRefresherWhenDBExist().Do() 會更改
                if (_uptPrvSchms != null && _uptPrvSchms.ContainsKey(ssi.Id))
                    continue;

                var schm = FindQueries.Schm(design, ssi.Id);
                if (schm == null)
                    continue;

                // Example: if the other pins carry references A, B and C, the first segment end
                // gets A and the last gets C. With one pin both ends get the same value, and with
                // none both are empty, which deletes any existing follow text.
                var reInfos = CollectCrossReferenceInfos(usc, schm);
                var reInfo1 = "";
                var reInfo2 = "";
                if (reInfos.Count != 0)
                {
                    reInfo1 = reInfos.First();
                    reInfo2 = reInfos.Last();
                }

                //Determine Followtext 
                var segmentSchms = FindQueries.OffPageSegmentSchms(design, schm, null);
                if (segmentSchms.Count == 0)
                    continue;

                // A single segment holds both ends, so OffPage1 receives the first reference and
                // OffPage2 the last.
                if (segmentSchms.Count == 1)
                {
                    var segSchm = segmentSchms.First();
                    var uptSegSchm = UptSchm(design, segSchm);

                    if (uptSegSchm.FollowSchms.ContainsKey("OffPage1"))
                        SegmentCrossReferenceUpdator(design, uptSegSchm, reInfo1, "OffPage1");

                    if (uptSegSchm.FollowSchms.ContainsKey("OffPage2"))
                        SegmentCrossReferenceUpdator(design, uptSegSchm, reInfo2, "OffPage2");
                }

                // With several segments only the head and the tail are updated, using the head's
                // first used off-page attribute and the tail's last one; middle segments keep
                // their texts.
                if (segmentSchms.Count > 1)
                {
                    var segSchm1 = segmentSchms.First();
                    var uptSegSchm1 = UptSchm(design, segSchm1);
                    var offpageSchmAttrIds1 = uptSegSchm1.UsedOffPageSchmAttrIds;
                    var segSchm2 = segmentSchms.Last();
                    var uptSegSchm2 = UptSchm(design, segSchm2);
                    var offpageSchmAttrIds2 = uptSegSchm2.UsedOffPageSchmAttrIds;

                    //處是sefments 均被使用之 Offpage symbol
                    if (offpageSchmAttrIds1.Count != 0)
                        SegmentCrossReferenceUpdator(design, uptSegSchm1, reInfo1, offpageSchmAttrIds1.First());

                    //尾是sefments 均被使用之 Offpage symbol
                    if (offpageSchmAttrIds2.Count != 0)
                        SegmentCrossReferenceUpdator(design, uptSegSchm2, reInfo2, offpageSchmAttrIds2.Last());
                }
            }
        }

        public void SegmentCrossReferenceUpdator(ICircuitDesign design, SchmConn uptSegSchm, string crossReference, string attrId)
        {
            var lds = LayersInfo(design);
            if (!uptSegSchm.ContainsOffPageSchm) return;
            if (!uptSegSchm.FollowSchms.ContainsKey(attrId)) return;

            //create updates 含 delete
            if (FollowTextUpdator(design, uptSegSchm, crossReference, attrId))
                return;

            // Reached only when no existing follow text was handled; an empty reference then
            // leaves nothing to create.
            if (string.IsNullOrEmpty(crossReference))
                return;

            var osc = new Create.OffPageSymbolCreator(design);
            Pair<IRectangle2D, Direction> offpage = null;

            // A ghost figure means the segment has a figure controller in the selection service.
            // In that case the off-page box and direction come from a symbol created against the
            // ghost, at the glue point whose glueier matches the segment. Otherwise they are read
            // from the symbol layer.
            var ghostFigure = GetGhostFigure(uptSegSchm.Id);
            if (ghostFigure != null)
            {
                //Move 時，square connection rectangle 已經更改
                //圖面上已經不存在 offpage symbol. 也不存在相對應 wire end point 
                //需自訂模式 calculate offpage fitbox and rotation. SelectHelper-->DeviceMover--> SelectHelper.CreateMoveAction
                //DeviceMover(oldSelectHelper).MoveOnlyDevice-->SelectHelper.CreateHarnessMoveActions

                var offpageSchId = uptSegSchm.FollowSchms[attrId];
                var offpageSch = FindQueries.Schm(design, offpageSchId);
                foreach (var eg in offpageSch.GluePoints)
                {
                    foreach (var eg2 in eg.Glueiers)
                    {
                        if (!eg2.Match(uptSegSchm.Id))
                            continue;

                        var pointType = eg2.GluePointType;
                        var offPageFigs = osc.CreateOffPageSymbol(ghostFigure, pointType);
                        var info = offPageFigs.FirstItem;
                        var offpageFig = offPageFigs.SecondItem;
                        var dir = FindQueries.ReDirection(info.SecondItem, pointType);
                        offpage = new Pair<IRectangle2D, Direction>()
                        {
                            FirstItem = offpageFig.FitBox,
                            SecondItem = dir
                        };
                        // The break exits only the inner loop, so a later glue point that also
                        // matches the segment replaces offpage.
                        break;
                    }
                }
            }
            else
            {
                offpage = FindQueries.OffpageFitBoxWithDir(lds.SymLyr, uptSegSchm, attrId);
            }

            // If no box was found, no cross-reference text is created.
            if (offpage == null)
                return;

            var textCreator = new CrossRefTextCreator(design, uptSegSchm, offpage);
            _actions.AddRange(textCreator.CreateActions(crossReference, attrId, null));
        }

        //共用模式
        //Segment is connected to offpage symbol, and follow crossreference text
        private bool FollowTextUpdator(ICircuitDesign design, SchmConn uptSegSchm, string crossReference, string attrId)
        {
            // Returns true when an existing follow text was found and then deleted or changed, and
            // false when there is none, which leaves creation to the caller.
            var textLayer = AppHelper.GetLayer(design, CircuitLayerCategory.Text.ToString());
            //offpage Schem contains offpage symbol attr
            //segment schem follow symbol attr
            if (!uptSegSchm.FollowTexts.ContainsKey(attrId)) return false;

            var figureId = uptSegSchm.FollowTexts[attrId];
            var followFigure = textLayer.FindFigure(figureId);
            if (followFigure == null) return false;

            var selSvc = design.Presentor.SelectionService;

            // An empty reference removes the attribute's entry from FollowTexts at once, while the
            // figure and its schematic entity are deleted through queued actions.
            if (string.IsNullOrEmpty(crossReference))
            {
                uptSegSchm.FollowTexts.Remove(attrId);
                _actions.Add(new DeleteFigureOnLayerAction(followFigure, textLayer, selSvc));
                _actions.Add(new DeleteEntityAction(design.CDocument.SchematicConnMgr,
                    FindQueries.Schm(design, followFigure.UniqueName)));
                return true;
            }

            //excute CrossRefTextUpdateCommand. figure is locked. does not change.
            var crtc = new CrossRefTextCreator(design, null, null);
            _actions.AddRange(crtc.ChangeActions(followFigure, crossReference, null));
            return true;
        }

        //大於 1 是共用
        private List<string> CollectCrossReferenceInfos(ShareConn sc, SchmConn wireSchm)
        {
            // Usage items whose schematic pin Id is among the wire schematic's MatchIds are left
            // out, so only references from other pins remain, in usage order.
            var reInfos = new List<string>();
            if (sc == null || wireSchm == null) return reInfos;
            foreach (var cty in sc.ConductorConnUsageItems)
            {
                if (wireSchm.MatchIds.ContainsKey(cty.SchematicPinId))
                    continue;

                reInfos.Add(cty.CrossReferenceInfo);
            }

            return reInfos;
        }

        private IFigure GetGhostFigure(string id)
        {
            // Returns null unless the inherited selection service holds a controller for the Id.
            if (string.IsNullOrEmpty(id))
                return null;

            if (_selSvc == null)
                return null;
            if (!_selSvc.FigureControllers.ContainsKey(id))
                return null;

            return _selSvc.FigureControllers[id].GhostFigure;
        }
        /// <summary>
        /// This is the same list instance that Do returns.
        /// </summary>
        public List<AbstractAction> Actions { get { return _actions; } }
    }
}
