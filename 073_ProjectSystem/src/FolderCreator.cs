/*
 * Creates a new folder node under a given parent in the active module's project tree. It asks the
 * user for a name, loads that module's tree document and adds a node with a fresh GUID id. It then
 * sends the updated document to the server and appends the node to the on-screen tree only after
 * the server accepts it. A cancelled dialog or any failed step makes Do return false, and the UI
 * tree is left untouched.
 */
using System;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using ProjectSystem.UI;
using AccessConfigService;
using NetDataPkg;
using CommPackage;

namespace ProjectSystem
{
    internal class FolderCreator : IProjectAction
    {
        private readonly IApp _app;
        private string _parentId;
        private int _nodeLevel;

        public FolderCreator(IApp app, string parentId, int nodeLevel)
        {
            _app = app;
            _parentId = parentId;
            _nodeLevel = nodeLevel;
        }

        public bool Do()
        {
            if (string.IsNullOrEmpty(_parentId))
                return false;

            FrmFolder frm = new FrmFolder();
            // Level 1 gets the menu-folder caption; any other level gets the folder-name caption.
            if (_nodeLevel == 1)
                frm.Text = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MenuFolder);
            else
                frm.Text = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.FolderName);
            if (frm.ShowDialog() != DialogResult.OK)
                return false;

            string name = frm.GetName();
            if (string.IsNullOrEmpty(name))
                return false;

            // Maps the active module to its tree table name; for a module other than Logic, Mfg or
            // Symbol, tblName stays empty.
            string activeMode = AccessConfiguration.ActiveModule;
            string tblName = "";
            if (activeMode == Apps.Logic.ToString())
                tblName = "LogicTree";
            if (activeMode == Apps.Mfg.ToString())
                tblName = "MfgTree";
            if (activeMode == Apps.Symbol.ToString())
                tblName = "SymbolTree";
            bool hasError = false;
            CVTreeStructure nodeDoc = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.Tree, tblName, activeMode, out hasError);
            if (nodeDoc == null || hasError)
                return false;

            // The new GUID serves both as the node id and as its key in the document's Nodes
            // dictionary.
            string newId = Guid.NewGuid().ToString();
            CVTreeNode treeNode = new CVTreeNode(newId, _parentId, name, _nodeLevel);
            nodeDoc.Nodes.Add(treeNode.Id, treeNode);

            NetMessage qm = new NetMessage(AccessConfiguration.User, activeMode);
            NetQuery q = NetQuery.UpdateQuery();
            NetObjAdder.AddUpdate(nodeDoc, Tables.Tree, q);
            qm.Queries.Add(q);
            MessageSender ms = new MessageSender(qm);
            NetMessage rmFromServer = ms.Send(true);
            if (rmFromServer == null)
                return false;

            // A negative handshake from the server counts as a rejected update, so the node is not
            // appended to the UI tree.
            if (rmFromServer.Handshake < 0)
                return false;

            _app.ProjectTree.AppendNode(treeNode, 1);

            return true;
        }
    }
}
