/*
 * Binds a DevExpress tree list to a circuit design so that in-place edits, selection, the Delete
 * key and right clicks on tree nodes act on the design's entities. A cell edit is checked for a
 * blank name, for the pin number of a pin inside a pin container, and for duplicate or
 * rule-restricted names. Once accepted, the edit becomes a batch of undoable actions recorded in
 * one transaction, followed by a tree text update and a full redraw. A selection change maps each
 * selected node's id and EntityType tag to design figures, zooms to them and mirrors the selection
 * into the project's share tree. _repDirtyTexts is cleared when an edit starts and filled when a
 * rename is accepted, so the changed handler acts at most once per node per edit.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using LocalizationPackage;
using CircuitDesignPackage;
// using CircuitDesignPackage.Util; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignCommands;

using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)

using GuiLabs.Undo;

using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using WW.CodeDom;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
// using CircuitDesignPresentor.Insert; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;

// using Helper = CircuitDesignPresentor.Action.Helper; (no file declares this type)

namespace ProjectSystem
{
    public class DevxDesignTreeController : DesignTreeController
    {
        /// <summary>
        /// Stays null when the constructor receives no tree; in that case no handlers are attached
        /// and none of the event methods below run.
        /// </summary>
        private readonly DevxObjectTree _treeList;
        private string _oldText = "";
        /// <summary>
        /// Holds the ids of nodes whose rename was already accepted during the current edit. It is
        /// cleared at each CellValueChanging, so a repeated CellValueChanged for the same id
        /// returns at once instead of recording the actions twice.
        /// </summary>
        private Dictionary<string, string> _repDirtyTexts = new Dictionary<string, string>();
        
        public DevxDesignTreeController(ICircuitDesign design, DevxObjectTree tree)
            :base(design)
        {
            if (tree != null)
            {
                _treeList = tree;
                // A read-only design gets a non-editable tree, so in-place renaming is only
                // possible in writable designs.
                _treeList.OptionsBehavior.Editable = !design.ReadOnly;
                _treeList.FocusedNode = null;
                _treeList.Selection.Clear();
                _treeList.CellValueChanging += _treeList_CellValueChanging;
                _treeList.CellValueChanged += _treeList_CellValueChanged;
                _treeList.SelectionChanged += _treeList_SelectionChanged;
                _treeList.KeyDown += _treeList_KeyDown;
                _treeList.MouseDown += _treeList_MouseDown;
            }
        }

        void _treeList_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens a context menu; it needs an AboveApp host and its active
            // CAD view, and returns silently otherwise.
            if (e.Button != MouseButtons.Right) return;

            var app = _design.App as AboveApp;
            if (app == null) return;

            CxtMenuShower cmg = new CxtMenuShower(app, app.ActiveCAD, _treeList);
            cmg.Do(e.Location);
        }
        void _treeList_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete is forwarded to the application's edit commands only when something is
            // selected in the tree and the host is an AboveApp; other keys are ignored.
            if (e.KeyCode == Keys.Delete)
            {
                var app = _design.App as AboveApp;
                if (app != null && _treeList.Selection.Count > 0)
                {
                    app.EditCmds.Delete();
                }
            }
        }
        private void _treeList_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Each new edit starts with an empty guard dictionary, so a node renamed in an earlier
            // edit can be renamed again.
            _repDirtyTexts.Clear();
            _oldText = _treeList.GetText(e.Node);
        }
        private void _treeList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The parent id is needed later to check whether an edited pin lives inside a pin
            // container.
            var pid = _treeList.GetId(e.Node.ParentNode);
            var id = _treeList.GetId(e.Node);

            // A node already accepted in this edit is skipped, so any later CellValueChanged for
            // it before the next CellValueChanging does nothing.
            if (_repDirtyTexts.ContainsKey(id)) return;

            bool isSharedEntity = false;
            // The lookup sets isSharedEntity through the ref argument. That flag later decides
            // between a share-model update, which reaches other documents, and a local
            // entity-manager update.
            var ent = FindQueries.EntityById<EntityPack>(_design, id, ref isSharedEntity);
            var loc = _design.App.Localizer;
            string msg = string.Empty;
            string name = e.Node["Name"].ToString();
            string desc = e.Node["Description"].ToString();
            // A name that is empty or only whitespace is rejected: the edit is cancelled and a
            // critical error is shown on the focused column.
            if (string.IsNullOrEmpty(name.Trim()))
            {
                msg = loc.GetCaption(MenuStrings.nameInputCondition);
                _treeList.CancelCurrentEdit();
                _treeList.SetColumnError(_treeList.FocusedColumn, msg, ErrorType.Critical);
                return;
            }
            else
            {
                if (ent.Type == (int)EntityType.Pin)
                {
                    var p_ent = FindQueries.EntityById<EntityPack>(_design, pid);
                    if (p_ent == null) return;

                    if (p_ent.Type == (int)EntityType.PINCONTAINER)       //핀컨테이너내에서 핀번호수정 검증
                    {
                        var pe = ent as PinEntity;
                        if (pe == null) return;
                        // Inside a pin container, a pin whose Number is anything other than -1
                        // cannot be renamed here; only pins with Number -1 reach the next check.
                        if (pe.Number != -1)
                        {
                            msg = loc.GetCaption(MenuStrings.resPinNumberCaption);
                            _treeList.CancelCurrentEdit();
                            _treeList.SetColumnError(_treeList.FocusedColumn, msg, ErrorType.Critical);
                            return;
                        }

                        // When the container has a non-empty LibraryId, the new name must parse as
                        // an Int32. "12" passes, while "A1" throws a FormatException and a value
                        // above 2147483647 throws an OverflowException; either one cancels the
                        // edit and logs the message.
                        if (!string.IsNullOrEmpty(p_ent.LibraryId))   //lib심볼
                        {
                            try
                            {
                                int num = Convert.ToInt32(name);
                            }
                            catch (Exception exc)
                            {
                                msg = loc.GetCaption(MenuStrings.pinNumberDirty);
                                _design.App.AppendDbgTxt(exc.Message);
                                
                                _treeList.CancelCurrentEdit();
                                _treeList.SetColumnError(_treeList.FocusedColumn, msg, ErrorType.Critical);
                                return;
                            }                            
                        }
                    }
                }
            }

            // LocalName means a sibling already shows the text, and ShareName means a clash found
            // by the design query. Both ask the user, and only Yes continues with the duplicate
            // name.
            DupType exist = ExistDuplicateText(e.Node, name);
            if (exist == DupType.LocalName || exist == DupType.ShareName)
            {
                msg = loc.GetCaption(MenuStrings.sameNameQ);
                string caption = loc.GetCaption(MenuStrings.question);
                if (XtraMessageBox.Show(msg, caption,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    _treeList.CancelCurrentEdit();
                    return;
                }
            }
            else if (exist == DupType.AllowedToName && ent.Name != name)                         //체계도 문서
            {
                // AllowedToName combined with a changed name asks a second question; No cancels
                // the edit, Yes keeps the new name.
                msg = loc.GetCaption(MenuStrings.isNotAllowedName);
                string caption = loc.GetCaption(MenuStrings.question);
                if (XtraMessageBox.Show(msg, caption,
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    _treeList.CancelCurrentEdit();
                    return;
                }
            }

            _treeList.ClearColumnErrors();
            // The id is marked before the unchanged check below, so even an edit that changes
            // nothing blocks further CellValueChanged calls for this node until the next edit
            // starts.
            _repDirtyTexts.Add(id, name);

            // The action works on a copy, so the original entity stays as the before state of each
            // action. If neither the name nor the description changed, nothing is recorded.
            var entReplace = EntityFactory.Copy(ent);
            //name, description 변경전.
            if (entReplace.Name == name && entReplace.Description == desc) return;

            entReplace.Name = name;
            entReplace.Description = desc;

            var prs = new List<Pair<EntityPack, EntityPack>>();
            prs.Add(new Pair<EntityPack, EntityPack> { FirstItem = ent, SecondItem = entReplace });

            var acts = new List<AbstractAction>();
            if (isSharedEntity) acts.Add(new UpdateShareModelAction(_design.Project, prs));        //다른문서에 변화가 일어남
            else acts.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, ent, entReplace));

            var app = _design.App as AboveApp;
            // EditNameAction is appended after the update action and kept in act, because its
            // EnforceUpdateDesignIds are used after recording to clear undo history.
            var act = new EditNameAction(_design, ent, entReplace, null);            
            acts.Add(act);

            // For a wire, each open design that uses it is visited. For each symbol listed in the
            // wire's usage, the symbol and the wire both get a Description visible attribute with
            // value 0 if it is missing, and follow-text actions are then added to the same list.
            if (entReplace is WireEntity)                  //선의경우, (체계도)WireText is followed Wire attribute
            {
                var uscdesigns = FindQueries.UsedLiveDesigns(_design, entReplace.Id);             //선이 사용됌 CircuitDesign 인스턴스는 현재 열린 문서만.

                foreach (var pr in uscdesigns)                                                     //선을 사용중인 모든 CircuitDesign 문서(즉 열린 문서만)               
                {
                    var usedDsn = pr.Value;
                    var usage = FindQueries.Usage(usedDsn, entReplace);                              //사용정보
                    if (usage == null) continue;
                    foreach (var usedSchmId in usage.SchmIds)
                    {
                        var schm = FindQueries.Schm(usedDsn, usedSchmId);                            //와이어를 포함한 심볼

                        if (schm == null) continue;
                        if (!schm.VisibleAttributes.ContainsKey("Description")) schm.VisibleAttributes.Add("Description", 0);
                        if (!entReplace.VisibleAttributes.ContainsKey("Description")) entReplace.VisibleAttributes.Add("Description", 0);

                        AttributesUtil.UpdateWireFollowTextActions(acts, usedDsn, schm, entReplace);
                    }
                }
            }

            var mgr = _design.ActionManager;
            // All collected actions are recorded inside one transaction, so a single undo step
            // reverts the rename together with its share-model and follow-text changes.
            using (Transaction.Create(mgr))
            {
                foreach (var a in acts)
                {
                    mgr.RecordAction(a);
                }
            }

            // Undo history is cleared for the design ids the name action reports, and only when
            // the host is an AboveApp.
            if (app != null)
                app.ClearUndoHistory(act.EnforceUpdateDesignIds);
            
            //퀵수정폼 사용중 변경된 파스네임을(또는 'Description') 얻어옴            
            _treeList.SetText(e.Node, name, desc);
            // The tree text is written before the edit ends, so the node shows the accepted name
            // and description; the whole view is then redrawn.
            _treeList.EndCurrentEdit();

            //화면 갱신
            _design.Presentor.View.RenderAll(true);
            // Only when app is available, like the call above.
            if (app != null)
                app.ActivateProperty(true);
        }
        private void _treeList_SelectionChanged(object sender, EventArgs e)
        {
            // The status text is updated before the HoldOnSelectionChanged check, so it follows
            // the selection even while selection handling is held.
            SetPinContainerStatus();

            if (_treeList.HoldOnSelectionChanged) return;
            // An empty selection also clears the focused node, and nothing is selected in the
            // design.
            if (_treeList.Selection.Count == 0)
            {
                _treeList.FocusedNode = null;
                return;
            }

            // The base class filters the tree's selection first, so the loop below sees only the
            // nodes left after filtering.
            FilterSelection(_treeList);

            var pr = new Dictionary<string, int>();

            var appended = new List<Pair<IFigure, IFigure>>();
            foreach (var node in _treeList.Selection)
            {
                var n = node;
                var id = _treeList.GetId(node);
                // pr records ids already handled, so an id that appears on several selected nodes
                // is selected in the design only once; each node's Tag holds its EntityType.
                if (pr.ContainsKey(id)) continue;
                pr.Add(id, 0);
                var type = (EntityType)n.Tag;
                appended.AddRange(Select(id, type));
            }

            // All collected figure pairs are selected together, and the view zooms to them in one
            // call.
            SelectsThenZoom(appended);

            _design.App.ActivateProperty(true);

            //공유 객체 트리는?
            var si = _design.Project;
            // When the share tree exists, it selects the ids selected in this design's object
            // tree, keeping both trees' selections in step.
            if (si.ShareTree != null) si.ShareTree.SelectNodesByEntityIds(_design.ObjectTree.SelectedNodeIds());         //서로 선택노드 상호 변경.
        }
 
        private void SetPinContainerStatus()
        {
            int i = _treeList.Selection.Count;
            // Zero or several selected nodes clear the status line.
            if (i == 0 || i > 1) 
            {
                _design.App.SetStatus(string.Empty);
            }
            else
            {
                var n = _treeList.Selection[0];
                var type = (EntityType)n.Tag;
                if (type == EntityType.PINCONTAINER ||
                    type == EntityType.Pin ||
                    type == EntityType.MasterSymbol ||
                    type == EntityType.OneLineSymbol)
                {
                    var loc = _design.App.Localizer;
                    var msg = loc.GetCaption(MenuStrings.statusPinCount);
                    // The count is the number of child nodes. With 8 children, %v1 becomes 8 and
                    // the design name is appended in parentheses. With no children the status is
                    // left as it was.
                    int count = n.Nodes.Count;
                    msg = msg.Replace("%v1", count.ToString());
                    msg = msg + " (" + _design.Name + ")";

                    if (count > 0) _design.App.SetStatus(msg);
                }
                else
                {
                    _design.App.SetStatus(string.Empty);
                }
            }
        }
        private DupType ExistDuplicateText(TreeListNode n, string repText)
        {
            DupType exist = DupType.None;
            // A sibling clash takes priority and returns LocalName without querying the design.
            if(_treeList.HasSameTextInSibling(n, repText)) return DupType.LocalName;

            var id = _treeList.GetId(n);
            var type = (EntityType)n.Tag;
            var outType = EntityType.NotSetted;
            // Otherwise the design query, searching by id, type and text, decides the result.
            exist = BoolQueries.ExistSameName(_design, id, type, repText, out outType);

            //자기쪽, 공유쪽 둘다 없는 이름중
            if (exist == DupType.None)
            {
                // The naming rules are consulted only when the query finds no clash; a true result
                // maps to AllowedToName, anything else keeps None.
                if (BoolQueries.AllowNameRules(_design, type, repText)) return DupType.AllowedToName;
            }
            return exist;
        }
    }
}
