/*
 * Turns a selection in the MFG package into a list of undoable actions that delete figures,
 * connectivity records and model entities, and that rewrite the records which survive. Delete
 * first handles wire-layer nodes, then classifies each selected figure in three passes. The passes
 * queue deletions and collect edited copies of related records in three (original, copy) maps.
 * After the passes, the copies are emitted as UpdateEntityAction entries, or as deletions when an
 * exterior record has no matches left. The _dels set is shared by every step, so any record id is
 * queued for deletion only once. AddDelItemAbove, AddDelItem and the Actions list are also public,
 * so callers can add more deletions to the same action list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade;
// using Lemonade.Func; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Geometry;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Presentor;
using ZenbeNex.Command;
using GuiLabs.Undo;

using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Edit;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;

// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPresentor.Helper.MFG;

namespace CircuitDesignPresentor.Delete
{
    //MFG패키지에서 Delete를 해서 개체를 적용하는 클래스
    public class MfgDeletor
    {
        private readonly ICircuitDesign _design;
        private readonly IDictionary<string, IFigure> _selFigures;
        /// <summary>
        /// Keyed by (int)LayerCategory; every figure lookup in this class searches these layers.
        /// </summary>
        private readonly Dictionary<int, LayerCopyInfo> _lcis;  //기본 레이어들
        /// <summary>
        /// Each entry pairs the current record (FirstItem) with an edited copy (SecondItem) that
        /// keeps the same Id. Every change is made on the copy, and both are handed to
        /// UpdateEntityAction at the end of Delete.
        /// </summary>
        private Dictionary<string, Pair<SchmConn, SchmConn>> _uptSchms;  //Anchor가 업데이트 대상, Comm톱니바퀴 아이콘 
        /// <summary>
        /// Records that matched a deleted segment or FROMWIRE; they lose that match, and are
        /// deleted in Delete when no matches remain.
        /// </summary>
        private Dictionary<string, Pair<SchmConn, SchmConn>> _uptExteriorSchms;
        /// <summary>
        /// Records that matched a deleted exterior record; they are updated only if they are not
        /// deleted themselves.
        /// </summary>
        private Dictionary<string, Pair<SchmConn, SchmConn>> _uptSegmentSchms;
        private List<AbstractAction> _ats;  //적용 Actions
        /// <summary>
        /// Used as a set of record ids already queued for deletion; it keeps recursion in
        /// AddDelItemAbove from going round forever and stops actions from being duplicated.
        /// </summary>
        private Dictionary<string, int> _dels;  //삭제 Id
        /// <summary>
        /// Selected figures in these categories are never deleted by this class; the int values are
        /// unused.
        /// </summary>
        private Dictionary<EntityType, int> _skipCatgs;
        private Dictionary<SymbolType, int> _skipSymbolTypes;
        private List<string> _skipConnSymbolids;


        //Mfg에서 기본 레이어의 going을 얻는 데이타 그 자세한 설명은 LayerCopyInfo 참조
        //삭제할 개체 Schm와 Mating할 수 있는 연결들에 대한 정보를 가지는 UpdateSchms
        public MfgDeletor(ICircuitDesign design, IDictionary<string, IFigure> selFigures,
            List<string> drawConnids = null)
        {
            _design = design;
            _selFigures = selFigures;
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);
            _uptSchms = new Dictionary<string, Pair<SchmConn, SchmConn>>();
            _uptExteriorSchms = new Dictionary<string, Pair<SchmConn, SchmConn>>();
            _uptSegmentSchms = new Dictionary<string, Pair<SchmConn, SchmConn>>();
            _dels = new Dictionary<string, int>();
            _ats = new List<AbstractAction>();
            _skipCatgs = new Dictionary<EntityType, int>();
            // The category values are cast into EntityType so one dictionary can hold both kinds
            // of keys.
            _skipCatgs.Add((EntityType)Category.AdvancedClass, 0);
            _skipCatgs.Add((EntityType)Category.OptionClass, 0);
            _skipCatgs.Add(EntityType.TOWIRE, 0);
            _skipConnSymbolids = drawConnids;

            _skipSymbolTypes = new Dictionary<SymbolType, int>();
            // The figure category is cast to SymbolType when this set is checked, so a smart mark
            // is matched on its category value.
            _skipSymbolTypes.Add(SymbolType.SMARTMARK, 0);
        }

        /// <summary>
        /// True once at least one record has been queued, which is also when Delete appends
        /// UpdateRequireTreeAction.
        /// </summary>
        public bool NeedUpdateTree { get { return _dels.Count > 0; } }
        //Mfg SelFigure를 삭제하는 함수
        public List<AbstractAction> Delete()
        {
            // Figures that pass 1 could not place in any delete rule; pass 2 skips them, so they
            // survive.
            Dictionary<string, int> remainConnIds = new Dictionary<string, int>();
            //1. Node Update
            DeleteOrUpdateNodes();
            //2. 선택된 개체를 삭제
            foreach (IFigure f in _selFigures.Values)
            {
                IFigure orgFigure = f;
                string tag = orgFigure.Tag as string;
                // An option expression whose parent record is also selected is not deleted; its
                // text is set to empty instead.
                if(!string.IsNullOrEmpty(tag) && tag.ToString().Equals("OptionExpression"))
                    if (MFGHelper.FindParentSchm(_design, _selFigures, orgFigure.UniqueName))
                    {
                        var actions = MFGHelper.UpdateOptionFigureAction(_design, orgFigure as TextFigure, "");
                        _ats.AddRange(actions);
                        continue;
                    }


                // Pass 1: every selected figure is classified by its connectivity record.
                var s = FindQueries.Schm(_design, orgFigure);
                //3.1. Connectivity정보가 없는 개체들 삭제
                if (s == null)
                {
                    string t = f.Tag as string;
                    // Tagged figures of UNKNOWN category that have no record are left for pass 3,
                    // which also edits their parent.
                    if (!string.IsNullOrEmpty(t) && f.Category == (int)EntityType.UNKNOWN)
                        continue;
                    // A figure with no record is deleted on its own; if it is a table, its cell
                    // texts go too, and any cell-text link is handled as well.
                    AddDelFigure((orgFigure.UniqueName));
                    //deletion table 관련
                    DeletetionUtil.DeleteTableCellTexts(_design, _ats, orgFigure as TableFigure);
                    DeletetionUtil.DeleteCellTextTableLink(_design, _ats, orgFigure);


                }
                //3.2. SchmConnectivity정보가 있는 개체들은 전체 중 Skip없이 삭제
                else
                {


                    EntityType catg = (EntityType)f.Category;
                    if (_skipCatgs.ContainsKey(catg))
                        continue;

                    // The category is read as a SymbolType here, so a figure whose category equals
                    // SMARTMARK is skipped.
                    if (_skipSymbolTypes.ContainsKey((SymbolType)f.Category))
                        continue;

                    if (catg == EntityType.FROMWIRE)
                    {
                        // Deleting a FROMWIRE removes its id from the records it matches and
                        // deletes the indicators under its Length text.
                        AddDelItemAbove(s);
                        //하위 Item에 대한 UpdateSchm(Anchor) 
                        UpdateSegmentSchm(s);
                    }

                    // 4.1. 깔끔하게 구현해봄 이해실패붙잡기
                    else if (s.MatchIds.Count > 0)
                    {
                        // A record with matches is deleted, and its id is removed from each
                        // matched record's copy in _uptSegmentSchms.
                        AddDelItemAbove(s);
                        UpdateExteriorToSegmentCvty(s);
                    }

                    //4.2. Segment들, Indicator Symbol들.  , 하동이 와이어 다 삭제
                    else if (CanDeleteChildItem(orgFigure, s))
                    {
                        // A deletable child also has its id removed from its parent's ChildIds
                        // through an edited copy of the parent.
                        AddDelItemAbove(s);
                        //5. Parent로부터 전달되는 Update Schm(파라미터 전달 링크)
                        UpdateParentToChildCvty(s);
                    }
                    //4.3. 기타 Graph, 직접 인력해서 추가
                    else
                    {
                        if (!remainConnIds.ContainsKey(orgFigure.UniqueName))
                            remainConnIds.Add(orgFigure.UniqueName, 0);
                    }


                }
            }


            // Pass 2 uses the same skip rules as pass 1 and queues items through CanDeleteEtcItem;
            // AddDelItemAbove ignores ids already in _dels.
            foreach (IFigure orgFigure in _selFigures.Values)
            {
                EntityType orgCatg = (EntityType)orgFigure.Category;
                if (_skipCatgs.ContainsKey(orgCatg) || remainConnIds.ContainsKey(orgFigure.UniqueName))
                    continue;

                string t = orgFigure.Tag as string;
                if (!string.IsNullOrEmpty(t) && t.ToString().Equals("OptionExpression"))
                    continue;
                //3.2. SchmConnectivity정보가 있는 개체들은 전체 중 Skip없이 삭제
                var orgConnectivity = (SymbolType)orgFigure.Category;
                if (_skipSymbolTypes.ContainsKey(orgConnectivity))
                    continue;

                SchmConn s = FindQueries.Schm(_design, orgFigure);
                if (CanDeleteEtcItem(s))
                    AddDelItemAbove(s);

            }

            foreach (IFigure f in _selFigures.Values)
            {
                IFigure orgFigure = f;
                var sc = FindQueries.Schm(_design, orgFigure);
                var tag = orgFigure.Tag as string;
                // Pass 3 looks only at tagged figures; the tag is read as the id of the parent
                // record.
                if (string.IsNullOrEmpty(tag))
                    continue;

                //s == null, catg = -2000 (Text)
                else if (sc == null && orgFigure.Category == (int)EntityType.UNKNOWN)
                {
                    // When the parent is being deleted, the follower goes with it and the parent
                    // needs no edit.
                    if (_dels.ContainsKey(tag))
                        continue;

                    AddDelFigure((orgFigure.UniqueName));

                    SchmConn parentSchm = FindQueries.Schm(_design, tag);
                    if (parentSchm != null)
                    {
                        if (!_uptSchms.ContainsKey(tag))
                            _uptSchms.Add(tag, new Pair<SchmConn, SchmConn>(parentSchm,
                                new SchmConn(parentSchm) { Id = tag }));

                        SchmConn upt = _uptSchms[tag].SecondItem;
                        // The parent survives, so its copy loses the ObjSymbol follower entry that
                        // pointed at this figure.
                        if (upt.FollowSchms.ContainsKey("ObjSymbol"))
                            upt.FollowSchms.Remove("ObjSymbol");
                    }
                }
            }
            // Node, parent and follower edits are emitted before the segment and exterior updates.
            foreach (Pair<SchmConn, SchmConn> pair in _uptSchms.Values)
                _ats.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.FirstItem, pair.SecondItem));



            //if it is multicore wire in case overlapping delete item exist.
            foreach (KeyValuePair<string, Pair<SchmConn, SchmConn>> pair in _uptSegmentSchms)
            {
                var firstItem = pair.Value.FirstItem;
                // A segment copy is dropped when that record is itself being deleted, so no update
                // is issued for a deleted record.
                if (_dels.ContainsKey(firstItem.Id)) continue;
                else _ats.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.Value.FirstItem, pair.Value.SecondItem));
            }

            foreach (Pair<SchmConn, SchmConn> pair in _uptExteriorSchms.Values)
            {
                SchmConn s = pair.FirstItem;
                if (_dels.ContainsKey(s.Id)) continue;
                else if(pair.SecondItem.MatchIds.Count == 0)
                    AddDelItemAbove(pair.FirstItem);
                else
                    _ats.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.FirstItem, pair.SecondItem));

            }
            // Added last, after all deletions are known.
            if (_dels.Count > 0)
                _ats.Add(new UpdateRequireTreeAction(_design, true));
            return _ats;
        }

        public List<AbstractAction> Actions { get { return _ats; } }
        /// <summary>
        /// 그래프의 시작 Node.
        /// </summary>
        /// <param name="schm">The schm.</param>
        /// <param name="deleteMatchItem">if set to <c>true</c> [delete match item].</param>
        public void AddDelItemAbove(SchmConn schm, bool deleteMatchItem = false)
        {
            if (schm == null) return;
            // Stops repeat visits, including cycles through matches and children.
            if (_dels.ContainsKey(schm.Id)) return;

            AddDelItem(schm);
            if (schm.Type == (int)Category.SplitAuxClass
                || schm.Type == (int)SymbolType.SPLICE
                || deleteMatchItem)
            {
                foreach (string id in schm.MatchIds.Keys)
                {
                    SchmConn refer = FindQueries.Schm(_design, id);
                    // A matched record is queued only by itself; its own children are not walked.
                    AddDelItem(refer);
                }
            }
            //added fro link deletion
            Dictionary<string, SchmConn> childSchms = EditHelper.GetChildSchms(_design, schm);
            if (childSchms != null)
            {
                foreach (SchmConn childSchm in childSchms.Values)
                {
                    if (childSchm.Type == (int)Category.SplitAuxClass || childSchm.Type == (int)SymbolType.SPLICE)
                    {
                        AddDelItemAbove(childSchm, true);
                    }

                    // Returns at once for a child that the recursive call has already queued.
                    AddDelItem(childSchm);
                }
            }

        }




        /// <summary>
        /// Each node on the MFG wire layer is checked against the selection through the segment ids
        /// of its glue elements. For example, a node glued to 3 segments with 1 selected is kept
        /// with that glue removed, while a node with all 3 selected is deleted. A node with no glue
        /// elements, or none selected, is left unchanged.
        /// </summary>
        private void DeleteOrUpdateNodes()
        {
            ILayer oyrWires = _lcis[(int)LayerCategory.Wire].Layer;   //누드 정보가 있는 layer
            foreach (IFigure f in oyrWires.Figures)
            {
                SchmConn s = FindQueries.Schm(_design, f);
                if (s == null) continue;
                List<string> remainIds = new List<string>();  //삭제 선정 안된 wire들
                List<string> delIds = new List<string>();     //삭제되는 wire들(but like doopgele in Multicore)
                foreach (GluePoint gp in s.GluePoints)
                {
                    foreach (GlueElement glueier in gp.Glueiers)
                    {
                        string id = glueier.SchemSegmentId;
                        if (_selFigures.ContainsKey(id)) delIds.Add(id);
                        else remainIds.Add(id);
                    }
                }
                if (remainIds.Count == 0 && delIds.Count > 0)
                {
                    AddDelItemAbove(s);
                }
                else if (remainIds.Count > 0 && delIds.Count > 0)
                {
                    if (!_uptSchms.ContainsKey(s.Id))
                        _uptSchms.Add(s.Id, new Pair<SchmConn, SchmConn>(
                            (SchmConn)s, new SchmConn(s) { Id = s.Id }));

                    SchmConn upSchm = _uptSchms[s.Id].SecondItem;
                    foreach (string rmId in delIds)
                    {
                        // Removals build up on the same copy, so one update covers every removed
                        // segment.
                        upSchm.RmvGlueElement(rmId);
                    }

                }
            }
        }


        /// <summary>
        /// Decides whether a child record may be deleted in pass 1; a record with no usable parent
        /// can always be deleted.
        /// </summary>
        private bool CanDeleteChildItem(IFigure f, SchmConn s)
        {
            if (s == null) return false;
            else if (s.Type == (int)CategoryBranch.SegmentClass)  //원칙상 이 타입은 여기서 처리 되면 않된다.
                return true;

            string parentId = s.ParentId;
            if (string.IsNullOrEmpty(parentId)) return true;

            SchmConn parentS = FindQueries.Schm(_design, parentId);
            if (parentS == null) return true;

            string orgCategory = f.Tag as String;
            // A leader line is deletable when its parent is not part of the selection.
            if (!string.IsNullOrEmpty(orgCategory) && orgCategory.Equals("Leaderline") && !_selFigures.ContainsKey(parentId))
                return true;

            if (!string.IsNullOrEmpty(orgCategory) && orgCategory.ToString().Equals("OptionExpression")) //deleted from MFG Pakage OptionClass Category
            {
                // parentS is non-null by this point, so an option expression returns false here.
                if (parentS != null)
                    return false;
                else
                    return true;
            }
            else
            {
                // Only children of FROMWIRE or TOWIRE parents are deleted this way; any other
                // parent type keeps the child.
                if (parentS.Type == (int)EntityType.FROMWIRE || parentS.Type == (int)EntityType.TOWIRE)
                {
                    // The child is not deleted here when its parent is already queued, or is a
                    // selected FROMWIRE, because the parent's deletion covers it.
                    if (_dels.ContainsKey(parentId) ||
                        (parentS.Type == (int)EntityType.FROMWIRE && _selFigures.ContainsKey(parentId)))
                    {
                        return false;
                    }

                    // A follower of the parent is removed together with the parent, not on its
                    // own.
                    if (parentS.FollowTexts.Values.Contains(s.Id) ||
                        parentS.FollowSchms.Values.Contains(s.Id))
                        return false;

                    return true;
                }
                else return false;

            }


        }
        //ParentId가 없는 놈들 중에 삭제 가능 판단
        //1. SegmentConn (are child objects are TextConn and Indicators SchmConn)
        //2. Symbols : can delete any case
        //3. LeaderLine (contain Text and Symbol)
        //4. Option Leaderline (contain Text and Symbol)
        //5. Callout Label (contain Text and Symbol)
        //6. Block Text (contain Text and Symbol)



        private bool CanDeleteEtcItem(SchmConn s)
        {   //4.3 단계
            if (s == null) return false;


            EntityType orgCatg = (EntityType)s.Type;

            if (orgCatg == EntityType.HORIZGRAPH || orgCatg == EntityType.SKETCH || orgCatg == EntityType.OPTIONSECTION
                || orgCatg == EntityType.TEXTBRACKET || orgCatg == EntityType.CACHEPOWERTEXT || orgCatg == EntityType.BLOCKTEXT
                || orgCatg == EntityType.CALLOUT || orgCatg == EntityType.CALLOUTLABEL || orgCatg == EntityType.CALLOUTWIRE
                || orgCatg == EntityType.CALLOUTADORNMENT)
            {
                Dictionary<string, SchmConn> parents = EditHelper.GetParentSchms(_design, s);
                if (parents.Count == 0) return true;  //부모로 처리 되었어야되는 놈들이 Parent가 없다.
                foreach (string id in parents.Keys)
                    if (_selFigures.ContainsKey(id))
                        return false;
            }
            return true;
        }



        //1. 하부 스키매틱과 관련된 UpdateSchm
        //2. Anchor가 선택 되지 않았으니 찾아서 UpdateSchm
        private void UpdateSegmentSchm(SchmConn segmentSchm)
        {
            // The FROMWIRE is removed from every record that matches it, and the indicators
            // hanging under its Length text are queued for deletion.
            UpdateMatchSchm(segmentSchm, _uptExteriorSchms);
            UpdateChildSchm(segmentSchm);
        }
        //해당 테스트 케이스는 Multicore 에서 와이어가 다 삭제되는 경우
        private void UpdateExteriorToSegmentCvty(SchmConn exteriorSchm)
        {
            UpdateMatchSchm(exteriorSchm, _uptSegmentSchms);
        }

        //Outer 외부 Exterior Update Matching Schm
        //해당 코드가 필요한 케이스
        //2. Indicator 에서 와이어 중 일부만 삭제
        //3. Segment Schm에서 Up 되는 경우
        private void UpdateMatchSchm(SchmConn schm, Dictionary<string, Pair<SchmConn, SchmConn>> uptSchms)
        {

            // The copy is created once per matched id and shared by every later call, so several
            // removals add up on one copy.
            foreach (string id in schm.MatchIds.Keys)
            {
                SchmConn s = FindQueries.Schm(_design, id);
                if (s == null) continue;
                //negative 연결 타입 skip
                if (s.Type == (int)EntityType.TOWIRE)
                    continue;

                if (!uptSchms.ContainsKey(id))
                    uptSchms.Add(id, new Pair<SchmConn, SchmConn>(s, new SchmConn(s) { Id = id }));
                uptSchms[id].SecondItem.RmvMatchId(schm.Id);

            }
        }

        //1.Follow 또는 ParentChild에 의해 UpdateParentChildCvty        
        private void UpdateChildSchm(SchmConn schm)
        {

            /*파라미터는 Follower로 전달된다.*/
            string textId = schm.FollowTexts["Length"];
            // FollowTexts["Length"] names the follower text of the segment; both that text and its
            // children are looked up on the LineText layer.
            LayerCopyInfo lci = _lcis[(int)LayerCategory.LineText];
            IFigure length = lci.Layer.FindFigure(textId);
            if (length == null) return;

            SchmConn s = FindQueries.Schm(_design, length.UniqueName);
            if (s == null) return;

            foreach (string childid in s.ChildIds.Keys)
            {

                // 1.1. childId가 있으면 -> 이건 하나의 IndicatorSchm이나 or Segment가 해당, 둘다 자식 가지고 있는 경우는 없다.
                IFigure indicator = lci.Layer.FindFigure(childid);
                // Only children that have a figure on the LineText layer are deleted.
                if (indicator == null) continue;

                //1.2. 연결정보 삭제.
                SchmConn childIndS = FindQueries.Schm(_design, childid);
                if (childIndS == null) { continue; }
                // The child is queued through _dels, so it is queued once even when it is
                // reached from another path.
                AddDelItem(childIndS);
            }
        }
        //2. 자식스키매틱의 해당되는 Parent항목을 제거
        private void UpdateParentToChildCvty(SchmConn childSchm)
        {
            if (childSchm == null) return;

            //1. 기존 Parent가 필요하다
            string parentId = childSchm.ParentId;
            SchmConn parentSchm = FindQueries.Schm(_design, parentId);
            if (parentSchm == null) return;
            //2. 슬레이브정보를 
            if (!_uptSchms.ContainsKey(parentId))
                _uptSchms.Add(parentId, new Pair<SchmConn, SchmConn>(
                    parentSchm, new SchmConn(parentSchm) { Id = parentId }));

            SchmConn parentUptS = _uptSchms[parentId].SecondItem;
            // The parent survives with the child id removed from its copy.
            parentUptS.RmvChildId(childSchm.Id);
        }



        //삭제 Target에 추가하는 연산
        //Parameter Type에 따라 호출 함수를 나누어 중복 호출 방지
        #region AddDelItem
        public void AddDelItem(IFigure f)
        {
            // A figure with a record is deleted through the record, which also covers its
            // followers; a figure without one is deleted by its unique name.
            SchmConn sc = FindQueries.Schm(_design, f);
            if (sc != null) AddDelItem(sc);
            else AddDelFigure(f.UniqueName);
        }

        public void AddDelItem(SchmConn schm)
        {
            if (schm == null) return;
            // Each record id is queued once. Followers are not added to _dels, so they are not
            // protected the same way.
            if (_dels.ContainsKey(schm.Id)) return;

            _dels.Add(schm.Id, 0);
            // For one record id, the figure, the record and the model entity are queued in that
            // order.
            AddDelFigure(schm.Id);
            AddDelSchm(schm);
            AddDelEntity(schm.Id);

            //Follower 정보

            foreach (string s in schm.FollowTexts.Values)
            {
                AddDelFigure(s);
                AddDelSchm(s);
            }
            foreach (string s in schm.FollowSchms.Values)
            {
                AddDelFigure(s);
                AddDelSchm(s);
            }

        }

        private void AddDelSchm(string id)
        {
            SchmConn s = FindQueries.Schm(_design, id);
            AddDelSchm(s);
        }

        private void AddDelSchm(SchmConn schm)
        {

            if (schm == null) return;

            _ats.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, schm));
        }



        /// <summary>
        /// Takes the first MFG layer in _lcis that holds the id and stops there. Only when no such
        /// layer has it does it fall back to the whole figure container, and when neither has it
        /// nothing is queued.
        /// </summary>
        private void AddDelFigure(string id)
        {
            ISelectionService selService = _design.Presentor.SelectionService;
            foreach (LayerCopyInfo lci in _lcis.Values)
            {
                if (lci.Layer == null) continue;

                IFigure f = lci.Layer.FindFigure(id);
                if (f == null) continue;

                _ats.Add(new DeleteFigureOnLayerAction(f, lci.Layer, selService));
                return;
            }
            IFigure cf = _design.Presentor.FigureContainer.FindFigure(id);
            if (cf != null)
                _ats.Add(new ZenbeNex.Command.DeleteFigureAction(cf, _design.Presentor.FigureContainer, selService));

        }
        private void AddDelEntity(string id)
        {
            // Only ids that the entity manager holds get a model deletion.
            bool b = _design.CDocument.EntityMgr.Contains(id);
            if (!b) return;
            ICircuitEntity en = _design.CDocument.EntityMgr.Find<ICircuitEntity>(id);
            _ats.Add(new DeleteModelAction(_design, en));
        }


        #endregion
    }

}
