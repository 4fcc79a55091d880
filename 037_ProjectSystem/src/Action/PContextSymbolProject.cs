/*
 * Three symbol-tree actions share one store, the "SymbolTree" CVTreeStructure document in the
 * SymbolEditor database for the current domain. SymbolProjectDeletor asks the user to confirm and
 * gathers the node's children. It aborts if SymbolDiagramDeletor reports errors for their names,
 * then removes the node from the stored tree and queues document deletions into one NetMessage;
 * the on-screen tree changes only after the send succeeds. SymbolProjectEditor renames a level-0
 * node through FrmSymbolProject, updates the stored and displayed names, and saves the whole
 * document. SymbolTreeCompositor turns stored nodes into tree rows and appends " (count)" suffixes
 * to displayed names.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using LocalizationPackage;
using Localization;
using NetDataAccess;
using NetDataPkg;
using ProjectSystem.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MongoDB.Driver;
using AccessConfigService;

namespace ProjectSystem.Action
{
    #region Remove symbol project menu
    public class SymbolProjectDeletor
    {
        private readonly IApp _app;

        public SymbolProjectDeletor(IApp app)
        {
            _app = app;
        }

        /// <summary>
        /// Returns true only when the user confirmed, no blocking errors were shown and the server
        /// reply succeeded; the on-screen node is removed only on that path.
        /// </summary>
        public bool Do()
        {
            var mainTree = _app.SymbolProjectTree as DevxSymbolMainTree;
            // Acts only when a node was hit, yet the id used below comes from SelectedId rather
            // than from HitNode.
            if (mainTree.HitNode == null)
                return false;

            var id = mainTree.SelectedId;
            var node = mainTree.GetNodeById(id);
            if (node == null)
                return false;

            var name = mainTree.GetSplitCountName(node);

            var loc = _app.Localizer as MenuLocalizer;
            var caption = loc.GetCaption(MenuStrings.DeleteSymbolProject);
            var caption2 = loc.GetCaption(MenuStrings.DeleteDocument);
            // XtraMessageBox.Show takes the text first, so the DeleteSymbolProject string is the
            // message body and the quoted name plus the DeleteDocument string is the title.
            var result = XtraMessageBox.Show(caption, "'" + name + "'" + caption2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return false;

            // The database name is derived from the configured domain and the SymbolEditor app
            // name; SymbolProjectEditor repeats the same lookup.
            string database = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            CVTreeStructure symbolTree = NetObjGetter.FindDocument<CVTreeStructure>(database, CollectionNames.CVTreeStructure, "SymbolTree") as CVTreeStructure;
            if (symbolTree == null)
                return false;

            List<CVTreeNode> childNodes = FindTreeNodes.ChildNodes(symbolTree, id);
            // Keyed by node id so a repeated child is listed once; for a duplicate id the first
            // name seen is kept.
            var checkDictValues = new Dictionary<string, string>();
            foreach (var child in childNodes)
            {
                if (checkDictValues.ContainsKey(child.Id))
                    continue;
                checkDictValues.Add(child.Id, child.Name);
            }

            var deletor = new SymbolDiagramDeletor(_app);
            // A true result means blocking errors were shown for these names, so nothing is
            // removed or sent.
            if (deletor.ShowErrorMessages(checkDictValues.Values))
                return false;

            var netMessage = new NetMessage(AccessConfiguration.User);
            // The node is removed from the stored structure before DeleteDocuments receives that
            // structure and the child ids to queue into netMessage.
            symbolTree.Nodes.Remove(id);
            deletor.DeleteDocuments(netMessage, symbolTree, checkDictValues.Keys);

            var sender = new MessageSender(netMessage);
            var result2 = sender.Send(true);
            // A null reply or a negative Handshake counts as failure, and the on-screen node then
            // stays in place.
            if (result2 == null || result2.Handshake < 0)
                return false;


            mainTree.RemoveNode(id);
            mainTree.Refresh();

            return true;
        }
    }
    #endregion

    #region Edit symbol project menu
    public class SymbolProjectEditor
    {
        private readonly IApp _app;

        public SymbolProjectEditor(IApp app)
        {
            _app = app;
        }

        /// <summary>
        /// Returns false on a missing tree, a non-level-0 node, a cancelled dialog, an unchanged
        /// name, an empty id, a missing document or a failed send.
        /// </summary>
        public bool Do()
        {
            var netMessage = new NetMessage(AccessConfiguration.User);
            var dxMainTree = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (dxMainTree == null)
                return false;

            TreeListNode selectedNode = dxMainTree.HitNode;
            if (!dxMainTree.GetLevel(selectedNode).Equals(0))
                return false;

            // The dialog is pre-filled with the node's name without its count suffix and with the
            // node's category.
            string prevName = dxMainTree.GetSplitCountName(selectedNode);
            var hitCategory = dxMainTree.GetCategory(selectedNode);
            var dlg = new FrmSymbolProject();
            dlg.Edit(prevName, hitCategory);
            dlg.Text = _app.Localizer.GetCaption(MenuStrings.Edit);
            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            string newName = dlg.GetName;
            // string.Equals is ordinal and case-sensitive, so changing "abc" to "ABC" counts as a
            // rename and is saved.
            if (prevName.Equals(newName))
                return false;

            string selectedId = dxMainTree.GetId(selectedNode);
            if (string.IsNullOrEmpty(selectedId))
                return false;

            string database = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            CVTreeStructure symbolTree = NetObjGetter.FindDocument<CVTreeStructure>(database, CollectionNames.CVTreeStructure, "SymbolTree") as CVTreeStructure;
            if (symbolTree == null)
                return false;

            // An id missing from the stored tree skips the rename and the save, yet the method
            // still returns true.
            if (symbolTree.Nodes.ContainsKey(selectedId))
            {
                CVTreeNode parentNode = symbolTree.Nodes[selectedId];
                parentNode.Name = newName;

                //메인트리 갱신
                dxMainTree.SetChildCountName(selectedId, newName);

                //DB 기록
                netMessage.Queries.Add(NetQueryCreator.Save(database, CollectionNames.CVTreeStructure, symbolTree, false));

                // The single queued query saves the entire SymbolTree document, including this
                // rename; a null reply or a negative Handshake makes the method return false.
                var sender = new MessageSender(netMessage);
                var result = sender.Send(true);
                if (result == null || result.Handshake < 0)
                    return false;
            }
            return true;
        }
    }
    #endregion

    public partial class SymbolTreeCompositor : ITreeCompositor
    {
        /// <summary>
        /// Set only by the two-argument constructor, and cast to DevxSymbolMainTree wherever names,
        /// ids or levels are read.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList _symTree;
        /// <summary>
        /// When false, every count-suffix method returns without changing any name.
        /// </summary>
        private bool _isOldSymbolTree;

        /// <summary>
        /// With _space these form the " (" marker that GetSplitCountName looks for and the " (n)"
        /// suffix the count methods append.
        /// </summary>
        private const string _lSymbol = "(";
        private const string _rSymbol = ")";
        private const string _space = " ";

        public SymbolTreeCompositor(DevExpress.XtraTreeList.TreeList tl, bool isOldSymbolTree)
        {
            _symTree = tl;
            _isOldSymbolTree = isOldSymbolTree;
        }

        /// <summary>
        /// Leaves _symTree null, so the count methods return false; only GetNodeObj and
        /// GetSplitCountName do work.
        /// </summary>
        public SymbolTreeCompositor()
        {
        }

        /// <summary>
        /// Builds a five-value row: id, display name, level, view-type text and PartType cast from
        /// Catg. Level 0 gets an empty view type and the raw name; deeper levels default to All,
        /// level 4 defaults to empty, and a SymbolViewType attribute overrides both.
        /// </summary>
        public object GetNodeObj(CVTreeNode node)
        {
            if (node == null)
                return null;

            if (node.Level == 0)
                return new object[] { node.Id, node.Name, node.Level, "", (PartType)node.Catg };

            var strViewType = SymbolViewType.All.ToString();
            if (node.Level == 4)
                strViewType = "";
            if (node.Attrs.ContainsKey(CVTreeAttr.SymbolViewType.ToString()))
                strViewType = node.Attrs[CVTreeAttr.SymbolViewType.ToString()];

            var checkDocCount = 0;
            if (node.Attrs.ContainsKey(CVTreeAttr.SymbolCheckDocCount.ToString()))
                checkDocCount = Convert.ToInt32(node.Attrs[CVTreeAttr.SymbolCheckDocCount.ToString()]);
            var nodeName = node.Name;
            if (checkDocCount > 0)
                nodeName = nodeName + " (" + checkDocCount + ")";

            return new object[]
            {
                node.Id,
                nodeName,
                node.Level,
                strViewType, //symbol add view type
                (PartType)node.Catg,
            };
        }

        public bool SetSpecialImageIcon(TreeListNode node)
        {
            return false;
        }

        /// <summary>
        /// Cuts everything from the last " (" onward, so "Diode (2) (5)" becomes "Diode (2)";
        /// "Diode(5)" stays as it is because the space is required. Null or empty input gives "".
        /// </summary>
        public string GetSplitCountName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "";

            string subString = _space + _lSymbol;

            if (name.Contains(subString))
            {
                name = name.Substring(0, name.LastIndexOf(subString));
            }

            return name;
        }

        /// <summary>
        /// 하위 노드 개수를 노드 앞에 붙이기 위해서 사용한다
        /// </summary>
        /// <param name="split">true일 경우 이름에 "(개수)"가 존재하면 "(개수)"을 없앤 후 "(개수)"붙인다
        /// false일 경우 이름에 "(개수)"가 존재해도 그대로 "(개수)"붙인다</param>
        public bool SetChildCountName(TreeListNode parentNode, int childLevel, bool split)
        {
            if (_symTree == null || parentNode == null)
                return false;

            if (!_isOldSymbolTree)
                return false;

            var childs = new List<TreeListNode>();
            // Counts every descendant at childLevel at any depth, not only direct children.
            NodeRecursive(parentNode, childs, childLevel);

            var ltPMain = _symTree as DevxSymbolMainTree;
            var name = ltPMain.GetName(parentNode);
            var id = ltPMain.GetId(parentNode);
            if (split)
            {
                name = GetSplitCountName(name);
            }
            // With 3 matching descendants, "Proj (2)" becomes "Proj (3)" when split is true and
            // "Proj (2) (3)" when it is false.
            name = name + _space + _lSymbol + childs.Count + _rSymbol;
            ltPMain.SetName(id, name);

            return true;
        }

        public bool SetCountName(TreeListNode node, int count)
        {
            if (_symTree == null || node == null)
                return false;

            if (!_isOldSymbolTree)
                return false;

            var ltPMain = _symTree as DevxSymbolMainTree;
            var name = ltPMain.GetName(node);
            var id = ltPMain.GetId(node);

            // Appends without stripping, so two calls with 4 turn "Pin" into "Pin (4) (4)".
            name = name + _space + _lSymbol + count + _rSymbol;
            ltPMain.SetName(id, name);

            return true;
        }

        /// <summary>
        /// Depth-first walk that adds each node whose level equals level and always descends into
        /// it, whether it matched or not.
        /// </summary>
        private void NodeRecursive(TreeListNode parentNode, List<TreeListNode> childNodes, int level)
        {
            if (_symTree == null || parentNode == null)
                return;

            if (!_isOldSymbolTree)
                return;

            if (!parentNode.HasChildren)
                return;

            var tl = _symTree as DevxSymbolMainTree;
            foreach (TreeListNode node in parentNode.Nodes)
            {
                if (tl.GetLevel(node).Equals(level))
                    childNodes.Add(node);

                NodeRecursive(node, childNodes, level);
            }
        }

       

        /// <summary>
        /// Neither this method nor UseBestFitColumns does any work; both report false.
        /// </summary>
        public bool ReWork(Dictionary<string, TreeListNode> cacheNodes, int category)
        {
            return false;
        }
        public bool UseBestFitColumns()
        {
            return false;
        }
    }
}
