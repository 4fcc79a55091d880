/*
 * Builds the undoable actions that delete a set of selected manufacturing-drawing figures together
 * with their connectivity records and model entities, and patches the records that survive. Delete
 * runs in passes: glue on junction nodes is trimmed first, then each selected figure is deleted,
 * skipped or deferred, a second pass picks up leftover items whose parents are not selected, a
 * third handles option-layer figures, and queued record updates are emitted last. _dels is the set
 * of ids already queued for deletion and stops duplicates. The three update maps pair each
 * original record with an edited copy that becomes an UpdateEntityAction. Every action goes into
 * _ats, which the caller executes.
 */
using System.Collections.Generic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Edit;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Linq;
// using CircuitDesignPackage.Order; (no file declares this namespace)
using CircuitDesignPresentor.Helper.MFG;
// using Lemonade.Geometry; (no file declares this namespace)


namespace CircuitDesignPresentor.Delete
{
    public class MfgDeletor
    {
        private readonly ICircuitDesign _design;

        /// <summary>
        /// Selection checks here also look up schematic ids in this map (segment ids, parent ids),
        /// so figure unique names and schematic ids share one key space.
        /// </summary>
        private readonly IDictionary<string, IFigure> _selFigures;  // key is unqiueName. This is a really selected figures.
        /// <summary>
        /// Keyed by CircuitLayerCategory as int; AddDelFigure searches these layers in dictionary
        /// order.
        /// </summary>
        private readonly Dictionary<int, LayerCopyInfo> _lcis;

        /// <summary>
        /// Id to (original, edited copy) for junction nodes losing glue, parents losing a child,
        /// and parents losing their "ObjSymbol" follow entry.
        /// </summary>
        private Dictionary<string, Pair<SchmConn, SchmConn>> _uptSchms;
        /// <summary>
        /// Records whose match list loses a deleted pad exterior; if no matches remain, the final
        /// pass deletes the record instead of updating it.
        /// </summary>
        private Dictionary<string, Pair<SchmConn, SchmConn>> _uptExteriorSchms;
        /// <summary>
        /// Records whose match list loses a deleted matched item.
        /// </summary>
        private Dictionary<string, Pair<SchmConn, SchmConn>> _uptSegmentSchms;

        private List<AbstractAction> _ats;
        /// <summary>
        /// Set of ids queued for deletion; values are unused. It also drives NeedUpdateTree.
        /// </summary>
        private Dictionary<string, int> _dels;

        /// <summary>
        /// Categories listed here are never deleted through the selection passes.
        /// </summary>
        private Dictionary<EntityType, int> _skipCatgs;
        /// <summary>
        /// The figure's Category is read as a PartType too, so the same integer is also checked
        /// against this set.
        /// </summary>
        private Dictionary<PartType, int> _skipSymbolTypes;

        private List<string> _skipConnSymbolids;

        public MfgDeletor(ICircuitDesign design, IDictionary<string, IFigure> selFigures, List<string> drawConnids = null)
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
            _skipCatgs.Add(EntityType.IsMfgStrDot, 0);
            _skipCatgs.Add(EntityType.IsMfgStrDash, 0);
            _skipCatgs.Add(EntityType.IsMfgFieldNameMemoArea, 0);

            _skipConnSymbolids = drawConnids;

            _skipSymbolTypes = new Dictionary<PartType, int>();
            _skipSymbolTypes.Add(PartType.FieldUtility, 0);
        }

        /// <summary>
        /// True once any id is queued for deletion, which is also when Delete appends
        /// UpdateRequireTreeAction.
        /// </summary>
        public bool NeedUpdateTree
        {
            get
            {
                return _dels.Count > 0;
            }
        }

        /// <summary>
        /// Returns the same list that Actions exposes; actions appear in the order the passes
        /// queued them.
        /// </summary>
        public List<AbstractAction> Delete()
        {
            // Unique names that CanDeleteChildItem rejected, so the second pass leaves them alone.
            Dictionary<string, int> skipDels = new Dictionary<string, int>();

            // Runs first so that node glue edits already sit in _uptSchms when UpdateMatchSchm
            // later copies from them.
            DeleteOrUpdateNodes();

            foreach (IFigure f in _selFigures.Values)
            {
                string tag = f.Tag as string;
                // When MFGHelper.FindParentSchm reports true, the option text is cleared to an
                // empty string through update actions instead of being deleted.
                if (!string.IsNullOrEmpty(tag) && tag.ToString().Equals("OptionExpression"))
                {
                    if (MFGHelper.FindParentSchm(_design, _selFigures, f.UniqueName))
                    {
                        IEnumerable<AbstractAction> optActions = MFGHelper.UpdateOptionFigureAction(_design,
                                                                                            f as TextFigure, "");
                        _ats.AddRange(optActions);
                        continue;
                    }
                }

                SchmConn schm = FindQueries.Schm(_design, f);
                if (schm == null)
                {
                    string ftag = f.Tag as string;
                    if (!string.IsNullOrEmpty(ftag) && f.Category == (int)CircuitLayerCategory.OPTLayer)
                    {
                        // OPT레이어 상에 배치되는 IFigure 중 편집이나 옵션에 의해 생긴
                        // 풋스트링 IFigure의 경우, 스키매틱이 생성되지 않았는데,
                        // 이 figure가 다시 지워지지 않는 문제가 있어서 생김.
                        continue;
                    }

                    // A figure with no record is removed only as a figure, followed by any table
                    // cell texts or table links it carries.
                    AddDelFigure(f.UniqueName);

                    // 테이블 셀 텍스트 및 케이블 바디 테이블 링크 삭제
                    DeletetionUtil.DeleteTableCellTexts(_design, _ats, f as TableFigure);
                    DeletetionUtil.DeleteCellTextTableLink(_design, _ats, f);
                }
                else
                {
                    // Category is read both as an EntityType and as a PartType for the two skip
                    // checks.
                    EntityType type = (EntityType)f.Category;
                    if (_skipCatgs.ContainsKey(type))
                    {
                        continue;
                    }

                    PartType symbolType = (PartType)f.Category;
                    
                    if (_skipSymbolTypes.ContainsKey(symbolType))
                    {
                        continue;
                    }

                    // A pad exterior is deleted with its descendants; its match partners lose its
                    // id and the children of its length label are deleted.
                    if ((int) type == (int) EntityType.IsMfgPadExterior)
                    {
                        AddDelItemAbove(schm);
                        UpdateSegmentSchm(schm);
                    }
                    else
                    {
                        // A record with matches is deleted with its descendants, its id is removed
                        // from each match partner's list and from its parent's child list.
                        if (schm.MatchIds.Count > 0)
                        {
                            AddDelItemAbove(schm);
                            UpdateExteriorToSegmentCvty(schm);
                            UpdateParentToChildCvty(schm);
                            continue; // 매치 아이디가 존재하는 그룹화된 객체 하나만 처리하기 때문에 continue
                        }

                        // Unmatched items are deleted only when CanDeleteChildItem allows it;
                        // otherwise they are remembered in skipDels.
                        if (CanDeleteChildItem(f, schm))
                        {
                            AddDelItemAbove(schm);
                            UpdateParentToChildCvty(schm);
                        }
                        else
                        {
                            if (!skipDels.ContainsKey(f.UniqueName))
                                skipDels.Add(f.UniqueName, 0);
                        }
                    }
                }

            }

            // Second pass; items already queued are ignored by the guard at the top of
            // AddDelItemAbove.
            foreach (IFigure f in _selFigures.Values)
            {
                EntityType eType = (EntityType)f.Category;
                if (_skipCatgs.ContainsKey(eType) || skipDels.ContainsKey(f.UniqueName))
                {
                    continue;
                }

                string tag = f.Tag as string;
                if (!string.IsNullOrEmpty(tag) && tag.ToString().Equals("OptionExpression"))
                {
                    continue;
                }

                PartType symbolType = (PartType)f.Category;

                if (_skipSymbolTypes.ContainsKey(symbolType))
                {
                    continue;
                }

                SchmConn schm = FindQueries.Schm(_design, f);
                
                if (CanDeleteEtcItem(schm))
                {
                    AddDelItemAbove(schm);
                }
            }

            // 기준핀 정보 갱신
            foreach (IFigure f in _selFigures.Values)
            {
                // Only tagged figures matter here; an option-layer figure without a record is
                // deleted, and the record its tag names loses its "ObjSymbol" follow entry unless
                // that record is already being deleted.
                SchmConn schm = FindQueries.Schm(_design, f);
                string tag = f.Tag as string;
                if (string.IsNullOrEmpty(tag))
                {
                    continue;
                }
                
                if (schm == null && f.Category == (int)CircuitLayerCategory.OPTLayer)
                {
                    if (_dels.ContainsKey(tag))
                        continue;

                    AddDelFigure(f.UniqueName);
                    SchmConn parent = FindQueries.Schm(_design, tag);
                    if (parent != null)
                    {
                        if (!_uptSchms.ContainsKey(tag))
                            _uptSchms.Add(tag, new Pair<SchmConn, SchmConn>(parent, new SchmConn(parent) { Id = tag}));
                        SchmConn upt = _uptSchms[tag].SecondItem;
                        if (upt.FollowSchms.ContainsKey("ObjSymbol"))
                        {
                            upt.FollowSchms.Remove("ObjSymbol");
                        }
                    }
                }
            }
            // Updates are emitted only for records that survive, since updating a deleted record
            // would be pointless; copies in _uptSchms go first, then segment and exterior copies.
            foreach (Pair<SchmConn, SchmConn> pair in _uptSchms.Values)
            {
                if (_dels.ContainsKey(pair.FirstItem.Id))
                {
                    continue;
                }
                _ats.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.FirstItem, pair.SecondItem));
            }
            foreach (Pair<SchmConn, SchmConn> pair in _uptSegmentSchms.Values)
            {
                if (_dels.ContainsKey(pair.FirstItem.Id)) // 매치된 엔티티가 삭제 되는 경우
                {
                    continue;
                }
                _ats.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.FirstItem, pair.SecondItem));
            }
            foreach (Pair<SchmConn, SchmConn> pair in _uptExteriorSchms.Values)
            {
                if (_dels.ContainsKey(pair.FirstItem.Id)) // 매치된 엔티티가 삭제 되는 경우
                {
                    continue;
                }
                if (pair.SecondItem.MatchIds.Count == 0) // 남아 있는 매치 엔티티가 없는 경우
                {
                    // 바깥 엔티티 삭제
                    AddDelItemAbove(pair.FirstItem);
                }
                else
                {
                    // 바깥 엔티티는 스키 만 갱신하면 됨.
                    _ats.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.FirstItem, pair.SecondItem));
                }
            }

            // Appended after every delete and update so the tree refresh sees the final state.
            if (_dels.Count > 0)
            {
                _ats.Add(new UpdateRequireTreeAction(_design, true, false, false));
            }
            
            return _ats;
        }

        public List<AbstractAction> Actions { get { return _ats; } }

        #region Action
        #region DeleteData
        /// <summary>
        /// Queues the record, its match partners when it is a group wire or exterior label (or when
        /// deleteMatchItem is set), and its direct children. Children that are group wires or
        /// exterior labels recurse with deleteMatchItem true; other children are deleted through
        /// AddDelItem, so their own children are not visited here. Ids already in _dels end the
        /// recursion.
        /// </summary>
        public void AddDelItemAbove(SchmConn schm, bool deleteMatchItem = false)
        {
            if (schm == null || _dels.ContainsKey(schm.Id))
                return;

            AddDelItem(schm);

            if ((schm.Type == (int) EntityType.IsMfgGroupWire ||
                schm.Type == (int) EntityType.IsMfgExteriorLabel)
                | deleteMatchItem)
            {
                // 케이블 본체의 쉴드통으로부터 파생한 쉴드 트위스트 쉴드모양이 지워지지 않는 버그가 있었음. 그러나 어차피 dels는 HashMap 자료구조임으로 키가중복검출.
                foreach (string matchId in schm.MatchIds.Keys)
                {
                    // A match id that does not resolve gives null, which AddDelItem ignores.
                    SchmConn matchSchm = FindQueries.Schm(_design, matchId);
                    AddDelItem(matchSchm); // child와 following 객체를 지운다.
                }
            }

            // Can be null, meaning there are no children.
            Dictionary<string, SchmConn> childMap = EditHelper.GetChildSchms(_design, schm);
            if (childMap != null)
            {
                foreach (SchmConn child in childMap.Values)
                {
                    if (child.Type == (int)EntityType.IsMfgGroupWire ||
                        child.Type == (int)EntityType.IsMfgExteriorLabel)
                    {
                        AddDelItemAbove(child, true);
                    }

                    AddDelItem(child); // child와 following 객체를 지운다.
                }
            }
        }


        /// <summary>
        /// For each record on junction layer 1, glued segment ids are split into selected and
        /// remaining. For example, a node glued only to selected segment A is deleted, while a node
        /// glued to A and unselected B is kept and its copy loses A's glue; a node with no glue is
        /// left untouched.
        /// </summary>
        private void DeleteOrUpdateNodes()
        {
            ILayer nodeLayer = _lcis[(int)CircuitLayerCategory.JuncLayer1].Layer;
            foreach (IFigure f in nodeLayer.Figures)
            {
                SchmConn schm = FindQueries.Schm(_design, f);
                if (schm == null)
                {
                    continue;
                }

                List<string> segmentIds = new List<string>();       // REMAINS
                List<string> selectedSegmentIds = new List<string>();    // DELETES

                foreach (GluePoint gluePoint in schm.GluePoints)
                {
                    foreach (GlueElement gElem in gluePoint.Glueiers)
                    {
                        string sid = gElem.SchemSegmentId;
                        if (_selFigures.ContainsKey(sid))
                            selectedSegmentIds.Add(sid);
                        else
                            segmentIds.Add(sid);
                    }
                }

                if (segmentIds.Count == 0 && selectedSegmentIds.Count > 0)
                {
                    // 선택 된 케이블을 제외한 연결되어 있는 케이블이 1이하인 경우, node를 지운다.
                    // -> 잇 점, 끊을 점, 중간 점의 경우이다.
                    AddDelItemAbove(schm);
                }
                else if(segmentIds.Count > 0 && selectedSegmentIds.Count > 0)
                {
                    // 노드를 그리는 선들을 삭제 했기 때문에 load시에 문제가 발생한다. 때문에 selected를 key로 조회해서 삭제한다.
                    if (!_uptSchms.ContainsKey(schm.Id))
                    {
                        _uptSchms.Add(schm.Id, new Pair<SchmConn, SchmConn>(schm,
                                                                          new SchmConn(schm) { Id = schm.Id }));
                    }

                    SchmConn pair = _uptSchms[schm.Id].SecondItem;
                    foreach (string segId in selectedSegmentIds)
                    {
                        pair.RmvGlueElement(segId, false);
                    }
                }
            }
        }
        
        /// <summary>
        /// Rules are checked in order: memo labels and twisted wires pass; an item with no parent
        /// id, or whose parent does not resolve, passes; a leader line passes when its parent is
        /// not selected; an option expression is refused. Under a memo area or pad exterior parent,
        /// the item is refused if the parent is being deleted, if a pad exterior parent is
        /// selected, or if the parent lists it as a follow text or follow record; otherwise it
        /// passes. Any other parent refuses.
        /// </summary>
        private bool CanDeleteChildItem(IFigure f, SchmConn s)
        {
            if (s == null)
                return false;

            if (s.Type == (int) EntityType.IsMfgFieldNameMemoLabel)
            {
                return true;
            }

            if (s.Type == (int) EntityType.IsMfgTwistedWire)
            {
                return true;
            }

            string parentId = s.ParentId;
            if(string.IsNullOrEmpty(parentId))
                return true;

            SchmConn parentSchm = FindQueries.Schm(_design, parentId);
            if (parentSchm == null)
                return true;
            
            string fTag = f.Tag as string;
            if (!string.IsNullOrEmpty(fTag) && fTag.Equals("Leaderline")
                && !_selFigures.ContainsKey(parentId))  // 부모 객체가 삭제 되지 않는 경우
            {
                // 지시선 객체는 레이아웃 상에서 데이터상에 교차 참조되어있음
                // 따라서 사용자에 사용에 따라 부모 아이템이 지워지지 않고, 남아 있는데
                // 이런 경우 지시선 객체를 삭제할 수 있는 경우 임
                return true;
            }

            if (!string.IsNullOrEmpty(fTag) && fTag.ToString().Equals("OptionExpression"))
            {
                //옵션 문자열
                if (parentSchm != null)
                    return false;
                else
                    return true;
            }

            if (parentSchm.Type == (int) EntityType.IsMfgFieldNameMemoArea || 
                parentSchm.Type == (int) EntityType.IsMfgPadExterior)
            {
                if (_dels.ContainsKey(parentId) ||       // 부모객체(메모, 낫 본체)가 삭제 되는 경우
                    (parentSchm.Type == (int) EntityType.IsMfgPadExterior && _selFigures.ContainsKey(parentId)))
                    return false;
                
                if (parentSchm.FollowTexts.Values.Contains(s.Id) || parentSchm.FollowSchms.Values.Contains(s.Id))
                    return false;
                
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// For the listed types, the item is deleted here only when none of its parents is
        /// selected; a null record is refused and every other type passes.
        /// </summary>
        private bool CanDeleteEtcItem(SchmConn s)
        {
            if (s == null)
                return false;
            
            EntityType type = (EntityType)s.Type;

            if (type == EntityType.IsMfgGroupNameLeaderline ||
                type == EntityType.IsMfgFieldMemoLine ||
                type == EntityType.IsMfgFieldLeaderline ||
                type == EntityType.IsMfgFieldMemoLeaderline ||
                type == EntityType.IsMfgGroupNameLabel ||
                type == EntityType.IsMfgFieldInitial ||
                type == EntityType.IsMfgExteriorGDLine ||
                type == EntityType.IsMfgFieldNameMemoLabel ||
                type == EntityType.IsMfgWire ||
                type == EntityType.IsMfgTwistedWireLabel) 
            {
                Dictionary<string, SchmConn> parents = EditHelper.GetParentSchms(_design, s);
                if (parents.Count == 0)
                    return true;

                foreach (string parentid in parents.Keys)
                {
                    if (_selFigures.ContainsKey(parentid))
                        return false;
                }
            }
            
            return true;
        }

        private void UpdateSegmentSchm(SchmConn segmentSchm)
        {
            // 세그먼트를 지우게 되는 경우 하기의 케이블 바디를 지우기 이전에
            // 매칭 되어 있는 외곽 엔티티들에 대해서 지우게 됨.
            // 매치 상태 이상이 발생할 수 있기 때문에 매치를 갱신한다.
            UpdateMatchSchm(segmentSchm, _uptExteriorSchms);

            // 세그먼트 스키마에서만 처리한다. exterior 와 segment 는 1:1 매핑 관계이기 때문.
            UpdateChildSchm(segmentSchm);
        }

        /// <summary>
        /// Each record matched to this one gets an edited copy whose match list drops this record's
        /// id.
        /// </summary>
        private void UpdateExteriorToSegmentCvty(SchmConn exteriorSchm)
        {
            UpdateMatchSchm(exteriorSchm, _uptSegmentSchms);
        }

        /// <summary>
        /// Targets that do not resolve and memo areas are skipped. Because each copy is created
        /// once per target id, several deletions matched to the same target accumulate their
        /// removals in one copy.
        /// </summary>
        private void UpdateMatchSchm(SchmConn schm, Dictionary<string, Pair<SchmConn, SchmConn>> uptSchms)
        {
            foreach (string matchIdx in schm.MatchIds.Keys)
            {
                SchmConn target = FindQueries.Schm(_design, matchIdx);
                if (target == null)
                {
                    continue;
                }

                if (target.Type == (int) EntityType.IsMfgFieldNameMemoArea)
                {
                    continue;
                }

                // A node whose glue was already trimmed above is copied from that update, so this
                // later update does not bring the deleted segment's glue back.
                if (!uptSchms.ContainsKey(matchIdx))
                {
                    uptSchms.Add(matchIdx, new Pair<SchmConn, SchmConn>(target, new SchmConn(_uptSchms.ContainsKey(matchIdx) ? _uptSchms[matchIdx].SecondItem : target){ Id = matchIdx}));
                }

                uptSchms[matchIdx].SecondItem.RmvMatchId(schm.Id);
            }
        }

        private void UpdateChildSchm(SchmConn schm)
        {
            // The record must have a "Length" follow text entry, or the indexer throws.
            string lengthLabelId = schm.FollowTexts["Length"];
            LayerCopyInfo lci = _lcis[(int)CircuitLayerCategory.ExprLayer];
            IFigure lengthLabelLf = lci.Layer.FindFigure(lengthLabelId);
            if(lengthLabelLf == null)
                return;
            
            SchmConn lengthLabelSchm = FindQueries.Schm(_design, lengthLabelLf.UniqueName);
            if (lengthLabelSchm == null)
                return;

            // The length label itself is not deleted here; only its children that exist both as
            // figures on the expression layer and as records are.
            foreach (string lbId in lengthLabelSchm.ChildIds.Keys)
            {
                IFigure lbLF = lci.Layer.FindFigure(lbId);
                if (lbLF == null)
                    continue;

                SchmConn lbSchm = FindQueries.Schm(_design, lbId);
                if (lbSchm == null)
                {
                    continue;
                }
                
                AddDelItem(lbSchm);
            }
        }

        /// <summary>
        /// Removes the child's id from an edited copy of its parent; a missing parent leaves
        /// nothing to update.
        /// </summary>
        private void UpdateParentToChildCvty(SchmConn childSchm)
        {
            if (childSchm == null)
                return;

            string parentid = childSchm.ParentId;
            SchmConn parentSchm = FindQueries.Schm(_design, parentid);
            if (parentSchm == null)
                return;

            if (!_uptSchms.ContainsKey(parentid))
            {
                _uptSchms.Add(parentid,
                              new Pair<SchmConn, SchmConn>(parentSchm, new SchmConn(parentSchm) { Id = parentid}));
            }

            SchmConn uptParentSchm = _uptSchms[parentid].SecondItem;
            uptParentSchm.RmvChildId(childSchm.Id);
            
            // 쉴드통과 쉴드 트위스트 관계가 아래와 같이 변경된 이후.
            //쉴드통 (IsOADimShieldBody) -> 쉴드 트위스트 (IsMfgTwistedWire) : 기초값
            //쉴드 트위스트  (IsMfgTwistedWire)-> 쉴드통 (IsOADimShieldBody) : 파생값
            //아래의 코드는 쉴드통의 descendants에서 쉴드 트위스트를 제거하는 코드임. (2020-07-07)
            if (childSchm.Type == (int)EntityType.IsMfgTwistedWire)
            {
                /// INFO. 선택 기능을 제공하기 위해 실제 있으나 없는상태로 쉴드통에서 쉴드 트위스트를 지움.
                if (uptParentSchm.FollowSchms.ContainsKey("ObjSymbol"))
                {
                    uptParentSchm.FollowSchms.Remove("ObjSymbol");
                    // Besides dropping the follow entry, the attribute is marked not visible on
                    // the copy.
                    uptParentSchm.VisibleAttributes["ObjSymbol"] = 0;
                }
            }
        }
        #endregion

        #region GenerateData
        /// <summary>
        /// Falls back to a figure-only delete when the figure has no record.
        /// </summary>
        public void AddDelItem(IFigure f)
        {
            SchmConn schm = FindQueries.Schm(_design, f);
            if (schm != null) AddDelItem(schm);
            else AddDelFigure(f.UniqueName);
        }

        /// <summary>
        /// Follow texts are deleted without being added to _dels. Follow schematics are added to
        /// _dels, and those already in _dels are skipped.
        /// </summary>
        public void AddDelItem(SchmConn schm)
        {
            if (schm == null)
                return;

            if (_dels.ContainsKey(schm.Id))
                return;

            // The id is marked first, then its figure, record and model entity deletions are
            // queued in that order.
            _dels.Add(schm.Id, 0);
            AddDelFigure(schm.Id);
            AddDelSchm(schm);
            AddDelEntity(schm.Id);

            foreach (string fid in schm.FollowTexts.Values)
            {
                AddDelFigure(fid);
                AddDelSchm(fid);
            }

            foreach (string fid in schm.FollowSchms.Values)
            {
                if (_dels.ContainsKey(fid))
                    continue;
                _dels.Add(fid, 0);
                AddDelFigure(fid);
                AddDelSchm(fid);
                AddDelEntity(fid);
            }
        }

        private void AddDelSchm(string id)
        {
            // A null lookup result is ignored by the overload below.
            SchmConn schm = FindQueries.Schm(_design, id);
            AddDelSchm(schm);
        }

        private void AddDelSchm(SchmConn schm)
        {
            if (schm == null)
                return;
            _ats.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, schm));
        }

        /// <summary>
        /// Layers from _lcis are searched first and the first match queues a layer-specific delete
        /// and stops; only when none match is the figure container searched, and if that fails too
        /// nothing is queued.
        /// </summary>
        private void AddDelFigure(string id)
        {
            ISelectionService selService = _design.Presentor.SelectionService;

            foreach (LayerCopyInfo lci in _lcis.Values)
            {
                if (lci.Layer == null)
                    continue;

                IFigure f = lci.Layer.FindFigure(id);
                if (f == null)
                    continue;

                _ats.Add(new DeleteFigureOnLayerAction(f, lci.Layer, selService));
                return;
            }

            IFigure f2 = _design.Presentor.FigureContainer.FindFigure(id);
            if (f2 != null) _ats.Add(new DeleteFigureAction(f2, _design.Presentor.FigureContainer, selService));
        }

        private void AddDelEntity(string id)
        {
            // Ids with no model entity, such as pure drawing items, queue no model delete.
            bool contained = _design.CDocument.EntityMgr.Contains(id);
            if (!contained)
                return;

            ICircuitEntity entity = _design.CDocument.EntityMgr.Find<ICircuitEntity>(id);
            _ats.Add(new DeleteModelAction(_design, entity));
        }
        #endregion
        #endregion
    }
}
