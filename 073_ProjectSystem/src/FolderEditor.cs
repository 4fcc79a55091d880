// using ProjectSystem.CommandAction; (no file declares this namespace)
using System;
using ProjectSystem.UI;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Misc;
using CommPackage;
using ProjectSystem.Util;
using MongoRepository;
using CircuitDesignPresentor;
using AccessConfigService;
using Localization;
using LocalizationPackage;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Util;

namespace ProjectSystem
{
    /// <summary>
    /// Renames a project-tree folder. It reads the current name from the UI tree that matches the
    /// active module and asks for a new name in FrmFolder. It then changes the node in the module's
    /// stored tree document, mirrors the name in the UI, and sends the whole tree document as an
    /// update.
    /// </summary>
    class FolderEditor : IProjectAction
    {
        #region field
        private readonly IApp _app;
        private string _folderId = null;
        private string _appId = null;
        #endregion /*field*/

        #region ctor
        public FolderEditor(IApp app, string folderId)
        {
            _app = app;
            _folderId = folderId;
            // The module is captured here; it decides which UI tree is read and which stored
            // collection is loaded.
            _appId = AccessConfiguration.ActiveModule;
        }
        #endregion /*ctor*/

        #region func
        /// <summary>
        /// Changde folder name
        /// </summary>
        /// <returns></returns>
        public bool Do()
        {
            if (string.IsNullOrEmpty(_folderId)) return false;
            // Null for a module other than logic, manufacturing or symbol, or for an id that is
            // not in the tree.
            string originalName = NodeName();

            if (string.IsNullOrEmpty(originalName)) return false;
            FrmFolder frm = new FrmFolder(originalName);
            frm.Text = _app.Localizer.GetCaption(MenuStrings.Folder_Menu);
            if (frm.ShowDialog() != DialogResult.OK) return false;

            string newName = frm.GetName();
            if (string.IsNullOrEmpty(newName)) return false;
            // A cancelled dialog, an empty name or an unchanged name returns false without
            // contacting the server.
            if (originalName.Equals(newName)) return false;
            // The mapping is Logic to "LogicTree", Mfg to "MfgTree" and Symbol to "SymbolTree".
            // Any other module keeps "", although NodeName has already returned null for those.
            string collectionName ="";
            if (_appId == Apps.LogicService.ToString()) collectionName = "LogicTree";
            if (_appId == Apps.MfgService.ToString()) collectionName = "MfgTree";
            if (_appId == Apps.SymbolService.ToString()) collectionName = "SymbolTree";

            // data is empty exception fix
            bool isDataEmpty = false;
            CVTreeStructure tree =
                NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.Projects, collectionName, _appId, out isDataEmpty);

            // Both a missing document and the empty-data flag abort before anything is changed.
            if (tree == null || isDataEmpty) return false;
            if (!tree.Nodes.ContainsKey(_folderId)) return false;

            CVTreeNode node = tree.Nodes[_folderId];
            node.Name = newName;

            // The UI is renamed before sending. If the send fails, Do returns false but the new
            // name stays displayed. Logic and manufacturing trees show the name in column 3.
            if (_appId == Apps.SymbolService.ToString()) _app.SymbolProjectTree.SetName(_folderId, newName);
            else _app.ProjectTree.SetColumnValue(_folderId, 3, newName);

            //Prepare command excute
            NetMessage msg = new NetMessage(User: AccessConfiguration.User, ActiveModule: _appId);
            NetQuery updateQuery = NetQuery.UpdateQuery();
            // The whole tree document is queued as a single update query.
            NetObjAdder.AddUpdate<CVTreeStructure>(tree, Tables.Projects, updateQuery);
            msg.Queries.Add(updateQuery);

            MessageSender sender = new MessageSender(msg);
            NetMessage result = sender.Send(true);

            // A null reply or a negative handshake counts as failure.
            if (result == null || result.Handshake < 0) return false;

            return true;
        }

        /// <summary>
        /// Looks the folder up in the UI tree that belongs to the active module and returns its
        /// displayed name.
        /// </summary>
        private string NodeName()
        {
            if (_appId == Apps.LogicService.ToString() || _appId == Apps.MfgService.ToString())
            {
                var node = _app.ProjectTree.GetNodeById(_folderId);
                if (node == null) return null;

                return _app.ProjectTree.GetName(node);
            }
            else if (_appId == Apps.SymbolService.ToString())
            {
                var node = _app.SymbolProjectTree.GetNodeById(_folderId);
                if (node == null) return null;

                return _app.SymbolProjectTree.GetName(node);
            }
            return null;
        }
        #endregion /*func*/
    }
}
