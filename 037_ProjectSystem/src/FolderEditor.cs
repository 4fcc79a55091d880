/*
 * Renames a folder in the active module's tree. Do reads the current name from the module's local
 * tree and shows it in a dialog, going on only if the user enters a different, non-empty name. It
 * then fetches the module's tree-structure document, changes that node's name, updates the local
 * tree, and sends a save of the whole document. It returns true only when the reply is not a
 * rejection.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataAccess;
using CircuitDesignPackage;
using CommPackage;
using ProjectSystem.UI;

namespace ProjectSystem
{
    internal class FolderEditor : IProjectAction
    {
        readonly IApp _app;
        string _folderId;
        /// <summary>
        /// Active module, read at construction; it selects both the local tree to read from and the
        /// tree document to update.
        /// </summary>
        string _appId;

        public FolderEditor(IApp app, string folderId)
        {
            _app = app;
            _folderId = folderId;
            _appId = AccessConfigService.AccessConfiguration.ActiveModule;
        }

        public bool Do()
        {
            if (string.IsNullOrEmpty(_folderId)) return false;

            #region Configure rename dialogue
            string name = NodeName();
            if (string.IsNullOrEmpty(name)) return false;

            var dlg = new FrmFolder(name);
            dlg.Text = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.폴더_이름변경);

            if (dlg.ShowDialog() != DialogResult.OK) return false; 
            #endregion

            string newName = dlg.GetName();
            if (string.IsNullOrEmpty(newName)) return false;
            // An unchanged name ends with false without contacting the server; the comparison is
            // ordinal and case-sensitive.
            if (name.Equals(newName)) return false;

            #region Send update name
            string treeName = "";
            if (_appId == Apps.SLD.ToString()) treeName = "LogicTree";
            if (_appId == Apps.PID.ToString()) treeName = "MfgTree";
            if (_appId == Apps.SYMBOL.ToString()) treeName = "SymbolTree";

            bool s = false;
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appId);
            CVTreeStructure sucTree = NetObjGetter.FindDocument<CVTreeStructure>(
                dbName, CollectionNames.CVTreeStructure, treeName, out s);
            if (sucTree == null || s) return false;
            // A folder id that is missing from the tree document also ends with false, before
            // anything is changed.
            if (!sucTree.Nodes.ContainsKey(_folderId)) return false;

            CVTreeNode node = sucTree.Nodes[_folderId];
            node.Name = newName;

            // The name column is updated before the send, so a rejected update leaves the new name
            // showing locally.
            if (_appId == Apps.SYMBOL.ToString()) _app.SymbolProjectTree.SetName(_folderId, newName);
            else _app.ProjectTree.SetColumnValue(_folderId, 3, newName);

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // The whole tree document is sent as a save query built by NetQueryCreator.Save, not
            // queued through NetObjAdder as the create and delete paths do.
            nm.Queries.Add(NetQueryCreator.Save(dbName, CollectionNames.CVTreeStructure, sucTree, false));
            MessageSender ms = new MessageSender(nm);
            NetMessage recvMsg = ms.Send(true);

            if (recvMsg == null || recvMsg.Handshake < 0) return false;
            #endregion

            return true;
        }

        /// <summary>
        /// Gets the folder's displayed name from the active module's tree, or null when the node is
        /// missing or the module is none of the three, which makes Do return false.
        /// </summary>
        string NodeName()
        {
            if (_appId == Apps.SLD.ToString() || _appId == Apps.PID.ToString())
            {
                TreeListNode node = _app.ProjectTree.GetNodeById(_folderId);
                if (node == null) return null;
                return _app.ProjectTree.GetName(node);
            }

            if (_appId == Apps.SYMBOL.ToString())
            {
                TreeListNode node = _app.SymbolProjectTree.GetNodeById(_folderId);
                if (node == null) return null;
                return _app.SymbolProjectTree.GetName(node);
            }
            return null;
        }
    }
}
