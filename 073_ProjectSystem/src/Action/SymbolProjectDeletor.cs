/*
 * Deletes the symbol-tree node the user selected, together with the diagrams beneath it, after
 * asking the user to confirm. The selected id is resolved in the UI tree, and then the stored
 * "SymbolTree" document is loaded from the server. The ids and names of the nodes below the
 * selected one are collected. SymbolDiagramDeletor can veto the deletion by showing errors for
 * symbols that are still referenced. Otherwise, the node removal and the document deletions go to
 * the server in one NetMessage. The UI tree is changed only after the server answers with a
 * non-negative handshake.
 */
using System;
using System.Collections.Generic;
using ProjectSystem.UI;
using System.Collections.Concurrent;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Utility.Shapes; (no file declares this namespace)
using Localization;
using LocalizationPackage;
using NetDataPkg;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.CircuitPartFile;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using ProjectSystem.Util;
using CircuitDesignPackage.Misc;
using CircuitDesignCommands;
using CircuitDesignPackage.Result;
using CircuitDesignPresentor.Util;
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignPresentor.Editor;
using MongoRepository;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Gui.Etc;
using AccessConfigService;
using System.Windows.Forms;
using CircuitDesignPackage.Misc.UndoRedo;
using CircuitDesignPresentor.Controls;
using CircuitDesignPresentor.Editor.Searcher;
using CircuitDesignPackage.Structures;

namespace ProjectSystem.Action
{
    public class SymbolProjectDeletor
    {
        #region field
        private readonly IApp _app;
        #endregion /*field*/

        #region ctor
        public SymbolProjectDeletor(IApp app)
        {
            _app = app;
        }
        #endregion /*ctor*/

        #region func
        public bool Do()
        {
            DevxSymbolMainTree tree = _app.SymbolProjectTree as DevxSymbolMainTree;
            // Without a node under the last hit, nothing is asked or deleted.
            if (tree.HitNode == null) return false;
            
            string id = tree.SelectedId;
            TreeListNode node = tree.GetNodeById(id);

            if (node == null) return false;
            
            // This name appears in quotes in the confirmation message.
            string name = tree.GetSplitCountName(node);

            MenuLocalizer menuLoc = _app.Localizer;
            string capDelete = menuLoc.GetCaption(MenuStrings.DeleteObject_Menu);
            string questDelete = menuLoc.GetCaption(MenuStrings.ObjectDelete_Msg);

            //QuestDelete
            if (XtraMessageBox.Show(capDelete, "\'"+name+"\'" + questDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;

            //Collect Deleting diagrams
            CVTreeStructure treeData = 
                CircuitDesignPresentor.Network.NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.Projects, "SymbolTree", Apps.SymbolService.ToString());
            if (treeData == null) return false;

            // Entries are keyed by Id, so a node id returned twice is deleted once, and the first
            // Name seen for it is kept.
            List<CVTreeNode> children = FindTreeNodes.ChildNodes(treeData, id);
            Dictionary<string, string> delDoces = new Dictionary<string, string>();
            foreach (CVTreeNode child in children)
            {
                if (delDoces.ContainsKey(child.Id)) { continue; }
                else { delDoces.Add(child.Id, child.Name); }
            }

            //Check symbol, it is referenced by other
            SymbolDiagramDeletor deletor = new SymbolDiagramDeletor(_app);
            // A true result aborts before anything is modified. The check works on the diagram
            // names, while the deletion below works on their ids.
            if (deletor.ShowErrorMessages(delDoces.Values)) return false;

            //Deleting
            NetMessage netMsg = new NetMessage(User: AccessConfiguration.User, ActiveModule: CommPackage.Apps.SymbolService.ToString());

            // The node is taken out of the loaded tree data before that data is handed to
            // DeleteDocuments together with the ids to delete.
            treeData.Nodes.Remove(id); //Actually, Remove tree node
            deletor.DeleteDocuments(netMsg, treeData, delDoces.Keys);

            MessageSender sender = new MessageSender(netMsg);
            NetMessage result = sender.Send(true);
            // A null reply or a negative handshake returns false and leaves the UI tree untouched.
            if (result == null || result.Handshake < 0) return false;

            // The node is removed from the UI only after the server accepted the message, and
            // Refresh then redraws the tree.
            tree.RemoveNode(id);
            tree.Refresh();

             return true;
        }
        #endregion /*func*/
    }
}
