/*
 * Creates a child folder under a given tree node. It asks the user for a name in a dialog and adds
 * a node with a fresh GUID to the active module's tree-structure document. It then sends the
 * updated document to the server, and only after an accepted reply does it append the node to the
 * local project tree. An empty parent id, a cancelled dialog, an empty name, a failed lookup or a
 * rejected send ends Do with false.
 */
using System;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using NetDataPkg;
using NetDataAccess;
using CircuitDesignPackage;
using CommPackage;
using DevExpress.XtraTreeList.Nodes;
using ProjectSystem.UI;

namespace ProjectSystem
{
    internal class FolderCreator : IProjectAction
    {
        readonly IApp _app;
        string _parentId;
        /// <summary>
        /// Level given to the new node; level 1 selects the working-folder caption for the dialog,
        /// and any other level selects the general-folder caption.
        /// </summary>
        private int _nodeLevel;

        public FolderCreator(IApp app, string parentId, int nodeLevel)
        {
            _app = app;
            _parentId = parentId;
            _nodeLevel = nodeLevel;
        }

        public bool Do()
        {
            if (string.IsNullOrEmpty(_parentId)) return false;

            var dlg = new FrmFolder(null);

            // localize
            if (_nodeLevel == 1)
                dlg.Text = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.작업_폴더_생성);
            else
                dlg.Text = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.일반폴더_생성);

            if (dlg.ShowDialog() != DialogResult.OK) return false;

            string name = dlg.GetName();

            if (string.IsNullOrEmpty(name)) return false;

            #region Send
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            var treeName = "";
            // Each module keeps its folders in its own tree document; any other module leaves the
            // tree name empty for the lookup.
            if (module == Apps.SLD.ToString()) treeName = "LogicTree";
            if (module == Apps.PID.ToString()) treeName = "MfgTree";
            if (module == Apps.SYMBOL.ToString()) treeName = "SymbolTree";
            bool s = false;
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, module);
            CVTreeStructure sucTree = NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, treeName, out s);
            // A true out flag counts as a failed lookup, just as a null document does.
            if (sucTree == null || s) return false;
            string newId = Guid.NewGuid().ToString();  // New node id

            // SuccessStructure에 추가
            CVTreeNode node = new CVTreeNode(newId, _parentId, name, _nodeLevel);
            // The node is added to the local copy of the whole tree, and the full document is then
            // sent as an update.
            sucTree.Nodes.Add(node.Id, node);

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddUpdateContent<CVTreeStructure>(nm, dbName, CollectionNames.Structure, sucTree);
            MessageSender ms = new MessageSender(nm);
            NetMessage recvMsg = ms.Send(true);

            // A negative handshake means the server rejected the update, so the local tree is left
            // as it was.
            if (recvMsg == null || recvMsg.Handshake < 0) return false;
            #endregion

            _app.ProjectTree.AppendNode(node, 1);
            return true;
        }
    }
}
