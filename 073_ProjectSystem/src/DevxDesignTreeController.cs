/*
 * Binds a DevExpress-based object tree to a circuit design and turns tree events into design
 * operations. Right-click opens a context menu, Delete goes to the app's delete command, and a
 * selection change selects and zooms the matching figures, mirrors the selection into the
 * project's shared tree and refreshes the status line. An in-place rename is first checked for a
 * blank name, pin numbering, duplicates and name rules. It is then recorded as one transaction of
 * update and name actions, after which the node text is set and the view re-rendered.
 * CellValueChanging must run before CellValueChanged for each edit, because it resets the per-edit
 * record that the second handler relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using LemonadeMath3D;
using GuiLabs.Undo;
using Localization;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using Lemonade;
using CircuitDesignPackage.Model;
// using Lemonade.Editor; (no file declares this namespace)
using DevExpress.XtraEditors;

namespace ProjectSystem
{
    public class DevxDesignTreeController : DesignTreeController
    {
        #region Fields
        private readonly DevxObjectTree _treeList;
        /// <summary>
        /// Text of the node as it was when the current edit began, captured in CellValueChanging.
        /// </summary>
        private string _oldText = "";
        /// <summary>
        /// Node ids already renamed during the current edit, mapped to their new text; a repeated
        /// CellValueChanged for the same node returns early instead of recording the rename twice.
        /// </summary>
        private Dictionary<string, string> _repDirtyTexts = new Dictionary<string, string>();
        #endregion
        #region Constructor
        public DevxDesignTreeController(ICircuitDesign design, DevxObjectTree tree)
            : base(design)
        {
            // With a null tree nothing is subscribed and _treeList stays null, so none of the
            // handlers below are ever attached.
            if (tree != null)
            {
                _treeList = tree;
                // A read-only design gets a non-editable tree, so in-place renames never reach
                // CellValueChanged.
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
            // Only the right button opens the context menu; other buttons are left to the tree
            // itself.
            if (e.Button != MouseButtons.Right) return;
            AboveApp app = this._design.App as AboveApp;
            // Without an AboveApp host there is no active CAD to build the menu for, so nothing is
            // shown.
            if (app == null) return;
            CxtMenuShower cxtShower = new CxtMenuShower(app, app.ActiveCAD, _treeList);
            cxtShower.Do(e.Location);

        }

        void _treeList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                AboveApp app = this._design.App as AboveApp;
                // Delete acts through the app's edit commands, and only when the tree has at least
                // one selected node.
                if (app != null && this._treeList.Selection.Count > 0)
                {
                    app.EditCmds.Delete();
                }
            }
        }

        void _treeList_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Clearing at the start of each edit lets the same node be renamed again in a later
            // edit.
            this._repDirtyTexts.Clear();
            this._oldText = this._treeList.GetText(e.Node);
        }

        void _treeList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The parent id is needed for the pin-block checks below, where the parent entity
            // decides which rules apply.
            string parentId = this._treeList.GetId(e.Node.ParentNode);
            string currId = this._treeList.GetId(e.Node);
            if (this._repDirtyTexts.ContainsKey(currId)) return; // Treelist Control의 버그
            bool bShared = false;
            // bShared comes back set when the entity lives in the shared model, and later picks
            // which update action is recorded.
            EntityPack oldSp = FindQueries.EntityById<EntityPack>(this._design, currId, ref bShared);

            MenuLocalizer loc = this._design.App.Localizer;
            string title = string.Empty;

            string newText = e.Value as string;
            // A name of only spaces, such as "   ", trims to empty, so the edit is cancelled and a
            // critical error is shown on the focused column.
            if (string.IsNullOrEmpty(newText.Trim()))
            {
                title = loc.GetCaption(MenuStrings.NameNotExistMsg);
                this._treeList.CancelCurrentEdit();
                this._treeList.SetColumnError(this._treeList.FocusedColumn, title, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return;
            }
            else
            {
                // Extra rules apply only to diagram entities under a pin block; every other entity
                // goes straight to the duplicate check.
                if (oldSp.Type == EntityType.Diagram)
                {
                    EntityPack parent = FindQueries.EntityById<EntityPack>(this._design, parentId);
                    if (parent == null) return;
                    if (parent.Type == EntityType.PinBlock)
                    {
                        PinEntity pve = oldSp as PinEntity;
                        if (pve == null) return;
                        // A pin whose Number is anything other than -1 keeps its name, so the
                        // rename is refused.
                        if (pve.Number != -1)
                        {
                            title = loc.GetCaption(MenuStrings.ConnectorPinNameChange);
                            this._treeList.CancelCurrentEdit();
                            this._treeList.SetColumnError(this._treeList.FocusedColumn, title, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                            return;
                        }

                        // When the pin block has a LibraryId, the new name must be an integer:
                        // "12" passes, while "A1" makes Convert.ToInt32 throw, and the edit is
                        // cancelled with the exception message sent to the debug output.
                        if (!string.IsNullOrEmpty(parent.LibraryId))
                        {
                            try
                            {
                                int num = Convert.ToInt32(newText);
                            }
                            catch (Exception ex)
                            {
                                title = loc.GetCaption(MenuStrings.InvalidPinNumberChange);
                                this._design.App.AppendDbgTxt(ex.Message);
                                this._treeList.CancelCurrentEdit();
                                this._treeList.SetColumnError(this._treeList.FocusedColumn, title, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                                return;
                            }
                        }

                    }
                }
                DupType typFound = ExistDuplicateText(e.Node, newText);

                // Duplicates are not blocked: the user is asked, and only "No" cancels, while
                // "Yes" carries on with the duplicate name.
                if (typFound == DupType.NameInEqualType1 || typFound == DupType.NameInEqualType2)
                {
                    title = loc.GetCaption(MenuStrings.NameDup1);
                    string cap = loc.GetCaption(MenuStrings.Alert);
                    if (XtraMessageBox.Show(title, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this._treeList.CancelCurrentEdit(); return;
                    }
                }
                else if (typFound == DupType.NotAllowdName)
                {
                    // A name that breaks the rules but equals the entity's current name is
                    // accepted without asking.
                    if (oldSp.Name.Equals(newText) == false)
                    {
                        title = loc.GetCaption(MenuStrings.InvalidSymbol);
                        string cap = loc.GetCaption(MenuStrings.Alert);
                        if (XtraMessageBox.Show(title, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            this._treeList.CancelCurrentEdit(); return;
                        }
                    }
                }
                this._treeList.ClearColumnErrors();
                // The id is recorded before the actions run, so any further CellValueChanged for
                // this node in the same edit returns at the top of this handler.
                this._repDirtyTexts.Add(currId, newText); //NodeId User수정 Id

                // The rename is expressed as an old/new pair, using a copy of the entity in which
                // only the name changes.
                EntityPack newSp = EntityFactory.Copy(oldSp);
                newSp.Name = newText;
                List<Pair<EntityPack, EntityPack>> ocPair = new List<Pair<EntityPack, EntityPack>>();
                ocPair.Add(new Pair<EntityPack, EntityPack> { FirstItem = oldSp, SecondItem = newSp });

                List<AbstractAction> acts = new List<AbstractAction>();
                // A shared-model entity is updated through the project; any other entity is
                // updated through this document's entity manager.
                if (bShared)
                    acts.Add(new UpdateShareModelAction(this._design.Project, ocPair));
                else
                    acts.Add(new UpdateEntityAction(this._design.CDocument.EntityMgr, oldSp, newSp));

                AboveApp app = this._design.App as AboveApp;
                EditNameAction enaction = new EditNameAction(this._design, oldSp, newSp, null);
                //DispName의 짤림 Size는 ZoomRatio관련이기 때문에 Editing 이후 Render를 자동으로 그려준다. 
                //하지만 다른 Edit과는 다르게 RedrawStamp는 문제가 없다. 따라서 여기서 추가해준다.
                acts.Add(enaction);

                ActionManager am = this._design.ActionManager;
                // Recording both actions inside one transaction groups them, so they are undone
                // together.
                using (Transaction cma = Transaction.Create(am))
                {
                    foreach (AbstractAction act in acts)
                    {
                        am.RecordAction(act);
                    }
                }

                // ClearUndoHistory receives the name action's EnforceUpdateDesignIds only after
                // the transaction has been recorded.
                if (app != null)
                   app.ClearUndoHistory(enaction.EnforceUpdateDesignIds);

                // The node text is set and the edit ended only after the actions are recorded, and
                // then the whole view is re-rendered.
                this._treeList.SetText(e.Node, newText);
                this._treeList.EndCurrentEdit();
                this._design.Presentor.View.RenderAll(true);

               // Called only when app is available, like the guarded call above.
               if (app != null)
                   app.ActivateProperty(true);
            }

        }

        void _treeList_SelectionChanged(object sender, EventArgs e)
        {
           // This runs before the HoldOnSelectionChanged check, so the status line follows the
           // selection even while selection handling is held.
           this.SetPinContainerStatus();    //pin컨테이너가 Selection된 것이 아닐 때 Status에 Chain정보가 찍히지 않는다.
            if (this._treeList.HoldOnSelectionChanged) return;
            // An empty selection only drops the focus; nothing in the design is deselected here.
            if (this._treeList.Selection.Count == 0)
            {
                this._treeList.FocusedNode = null;
            }
            else
            {
                // FilterSelection runs on the tree before the nodes are read, so the loop sees the
                // filtered selection.
                this.FilterSelection(this._treeList);
                Dictionary<string, int> hs = new Dictionary<string, int>();
                List<Pair<IFigure, IFigure>> noSelection = new List<Pair<IFigure, IFigure>>();
                foreach (object obj in this._treeList.Selection)
                {
                    TreeListNode nd = obj as TreeListNode;
                    string ndId = this._treeList.GetId(obj);
                    // A node id that has already been handled is skipped, so an entity shown by
                    // several selected nodes is selected once.
                    if (hs.ContainsKey(ndId)) continue;
                    hs.Add(ndId, 0);
                    // Each node's Tag holds its EntityType, which Select needs along with the id.
                    EntityType type = (EntityType)nd.Tag;
                  
                    noSelection.AddRange(this.Select(ndId, type));  
                }

                // Figures gathered from every node are selected and zoomed in one call, and then
                // the property view is activated.
                this.SelectsThenZoom(noSelection);
                this._design.App.ActivateProperty(true);

                // When the project has a shared tree, its selection is set to the ids selected in
                // this design's object tree.
                if (this._design.Project.ShareTree != null)
                {
                    ((IObjectTree)this._design.Project.ShareTree).SelectNodesByEntityIds(((IObjectTree)this._design.ObjectTree).SelectedNodeIds());
                }
            }
        }

        private void SetPinContainerStatus()
        {
            int len = this._treeList.Selection.Count;
            // Status text is only given for exactly one selected node; no selection or several
            // selected nodes clear it.
            if (len == 0 || len > 1)
            {
                this._design.App.SetStatus(string.Empty);
                return;
            }

            TreeListNode n = this._treeList.Selection[0];
            EntityType type = (EntityType)n.Tag;
            if (type == EntityType.PINCNTNR || type == EntityType.SCHMCTNR ||
                type == EntityType.SIMCTNR || type == EntityType.SIMCTNR2)
            {
                MenuLocalizer loc = this._design.App.Localizer;
                string msg = loc.GetCaption(MenuStrings.ContainerChildCount);
                // Example: a container with 3 child nodes gets "%v1" replaced by "3", and then "
                // (" plus the design name plus ")" is appended.
                msg = msg.Replace("%v1", n.Nodes.Count.ToString());
                msg = msg + " (" + this._design.Name + ")";
                // With no children the status is left as it was, not cleared.
                if (n.Nodes.Count > 0) this._design.App.SetStatus(msg);
            }
            else { this._design.App.SetStatus(string.Empty); }
        }

        #endregion
        #region Private Methods
        private DupType ExistDuplicateText(TreeListNode n, string repText)
        {
            DupType result = DupType.None;

            // A sibling with the same text is reported as NameInEqualType1 before any design-wide
            // check is made.
            if (this._treeList.HasSameTextInSibling(n, repText))
            {
                return DupType.NameInEqualType1;
            }
            string currId = this._treeList.GetId(n);
            EntityType type = (EntityType)n.Tag;
            // Otherwise the design-wide name check for this entity type decides, and only when it
            // finds nothing are the name rules applied.
            result = BoolQueries.ExistSameName(this._design, currId, type, repText, null);
            if (result == DupType.None)
            {
                // A true result from AllowNameRules turns the result into NotAllowdName.
                if (BoolQueries.AllowNameRules(this._design, type, repText))
                    return DupType.NotAllowdName;
            }
            return result;

        }
        #endregion
    }
}
