/*
 * Deletes a folder from the active module's project tree after the user confirms, with a separate
 * path for each module. The logic path removes a childless folder from the project's folder
 * manager document. The manufacturing path deletes the folder with its subfolders and diagrams in
 * one message, after checks for locks and open diagrams. The symbol path removes a childless
 * folder and the child ids the symbol tree document lists for it. Each path sends its changes to
 * the server and then removes the node from the local tree.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Misc;
using AccessConfigService;
// using CircuitDesignPackage.DataEx.Presentation.Body; (no file declares this namespace)
using MongoDB.Driver;
using CommPackage;
using CircuitDesignPackage;
using NetDataAccess;
using NetDataPkg;

using LocalizationPackage;
using CircuitDesignPackage.Data;

namespace ProjectSystem
{
    internal class FolderDeletor : IProjectAction
    {
        readonly IApp _app;
        readonly string _folderId;
        readonly string _module;

        /// <summary>
        /// With no folder id given, Do uses the node selected in the module's tree.
        /// </summary>
        public FolderDeletor(IApp app, string folderId = null)
        {
            _app = app;
            _folderId = folderId;
            _module = AccessConfigService.AccessConfiguration.ActiveModule;
        }

        public bool Do()
        {
            string name = "";
            string fId = _folderId;
            TreeListNode node = null;

            #region Check
            // Get selected node
            if (_module.Equals(CommPackage.Apps.SLD.ToString()) || _module.Equals(CommPackage.Apps.PID.ToString()))
            {
                IProjectTree projectTree = _app.ProjectTree;
                if (string.IsNullOrEmpty(fId)) fId = projectTree.SelectedId;
                node = projectTree.GetNodeById(fId);
                if (node == null) return false;
                name = projectTree.GetName(node);
            }

            if (_module.Equals(CommPackage.Apps.SYMBOL.ToString()))
            {
                ISymbolTree projectTree = _app.SymbolProjectTree;
                if (string.IsNullOrEmpty(fId)) fId = projectTree.SelectedId;
                node = projectTree.GetNodeById(fId);
                if (node == null) return false;
                name = projectTree.GetName(node);
            }

            var title = _app.Localizer.GetCaption(MenuStrings.대화상자_포지티브_텍스트_삭제);
            var query = _app.Localizer.GetCaption(MenuStrings.대화상자_정보_텍스트_라인_삭제);

            // Answering No stops the deletion; the question text is shown after the quoted folder
            // name.
            if (XtraMessageBox.Show("'" + name + "'" + query, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }
            #endregion

            if (_module == Apps.SLD.ToString()) return ExcuteLogic(node);
            if (_module == Apps.PID.ToString()) return ExcuteMfg(node); 
            if (_module == Apps.SYMBOL.ToString()) return ExcuteSymbol(node);
                        
            return false;
        }
        #region Fault
        public CircuitDesignPackage.Data.FileFolderDeletionFault Fault
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region LOGIC
        /// <summary>
        /// Deletes a childless logic folder by removing its entry from the folder manager document,
        /// which is found through the project at the root of the node's branch.
        /// </summary>
        bool ExcuteLogic(TreeListNode node)
        {
            if (node == null) return false;

            var currProjectTree = _app.ProjectTree as DevxLogicMainTree;
            TreeListNode rootNode = FindTreeNodes.RootNode(node);

            #region Check
            // A folder that has children is refused with a message; the %v1 placeholder in the
            // caption is replaced by an empty string.
            if (node.HasChildren == true)
            {
                string deleteTitle = _app.Localizer.GetCaption(MenuStrings.대화상자_정보_텍스트_프로젝트_폴더가_자식을);
                deleteTitle = deleteTitle.Replace("%v1", "");
                XtraMessageBox.Show(deleteTitle);
                return false;
            }

            #endregion

            #region Load
            // The root node's id serves as the project id in the design database.
            string prjId = currProjectTree.GetId(rootNode);
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _module);

            ProjectDB prjDB = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.DesignDB, prjId);
            if (prjDB == null) return false;

            EntityManager folderMgr = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.Structure, prjDB.FolderMgrId);
            if (folderMgr == null) return false;
            #endregion

            #region Send
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // The folder id is taken from the node, so a folder chosen from the selection is
            // removed as well.
            string folderId = currProjectTree.GetId(node);
            // Nothing is sent when the folder manager holds no entry for this id.
            if (folderMgr.Entities.ContainsKey(folderId))
            {
                folderMgr.Entities.Remove(folderId);
                NetObjAdder.AddUpdateContent<EntityManager>(nm, dbName, CollectionNames.Structure, folderMgr);

                MessageSender ms = new MessageSender(nm);
                NetMessage recvMsg = ms.Send(true);
                // The local node is removed only on a positive handshake.
                if (recvMsg != null && recvMsg.Handshake > 0) _app.ProjectTree.RemoveNode(folderId);
            }
            #endregion

            return true;
        }
        #endregion

        #region MFG
        /// <summary>
        /// Deletes a manufacturing folder along with everything beneath it, putting the lock,
        /// open-list, project, diagram-deletion and tree updates into a single message.
        /// </summary>
        bool ExcuteMfg(TreeListNode node)
        {
            if (node == null) return false;

            var mfgRibbon = _app.ProjectTree as DevxMfgMainTree;
            if (mfgRibbon == null) return false;

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _module);
            bool status = false;
            CVTreeStructure successTree = NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "MfgTree", out status);
            if (successTree == null || status) return false;

            string delId = mfgRibbon.GetId(node);
            List<CVTreeNode> subNodes = FindTreeNodes.ChildNodes(successTree, delId);
            List<string> subNodeIds = new List<string>(); // contain subfolder
            List<string> diagramIds = new List<string>(); // contain diagrams
            foreach (var v in subNodes)
            {
                // Levels 1 and 3 are collected as folders and level 2 as diagrams; nodes at other
                // levels go into neither list.
                if (v.Level == 1 || v.Level == 3)
                    subNodeIds.Add(v.Id);

                if (v.Level == 2)
                    diagramIds.Add(v.Id);
            }

            #region Diagram Lock Check
            // Stops when any diagram is locked or when the lock lookup fails.
            if (DiagramLockChecker(diagramIds)) return false;
            #endregion

            #region Load
            TreeListNode rootNode = FindTreeNodes.RootNode(node);
            string rootId = mfgRibbon.GetId(rootNode);
            ProjectDB prjDB = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.DesignDB, rootId);
            if (prjDB == null) return false;

            OpenDiagramList odl = NetObjGetter.GetOpenDiagramList(prjDB.Id, _module);
            if (odl == null) return false;
            #endregion

            #region Abnormal Termination Check 
            // Stops when any of the diagrams is still listed as open for the project.
            if (AbnormalTerminationChecker(odl, diagramIds)) return false;
            #endregion

            #region Construct Message
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // All of the deletion queries are placed between acquiring locks on the diagrams here
            // and releasing them at the end of the message.
            NetObjUtil.AddLocks(nm, diagramIds, _module);
            UpdateOpenDiagrams(nm, dbName, CollectionNames.OpenDiagrams, odl, diagramIds);
            UpdateProjectDB(nm, dbName, CollectionNames.DesignDB, prjDB, diagramIds);

            Dictionary<string, DesignDB> designs = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.DesignDB, diagramIds);
            List<DesignDB> diagrams = new List<DesignDB>(designs.Values);
            foreach (var v in diagrams)
            {
                // The deletion queries for each diagram are built by NMCDiagramDelete and appended
                // to this message instead of being sent separately.
                NMCDiagramDelete diaDlt = new NMCDiagramDelete(null, v, null, "", true);
                NetMessage dltMsg = diaDlt.Create();
                nm.Queries.AddRange(dltMsg.Queries);
            }

            // The folder, its subfolders and its diagrams are removed from the local tree document
            // before the whole tree is queued as one update.
            successTree.RemoveNode(delId);
            successTree.RemoveNodes(subNodeIds);
            successTree.RemoveNodes(diagramIds);
            NetObjAdder.AddUpdateContent<CVTreeStructure>(nm, dbName, CollectionNames.Structure, successTree);

            NetObjUtil.AddReleaseLocks(nm, diagramIds);
            MessageSender ms = new MessageSender(nm);
            NetMessage recvMsg = ms.Send(true);

            if (recvMsg == null || recvMsg.Handshake < 0) return false;

            mfgRibbon.RemoveNode(delId);
            #endregion

            return true;
        }
        #endregion

        #region Symbol
        /// <summary>
        /// Deletes a childless symbol folder, along with any child ids the tree document still
        /// lists for it.
        /// </summary>
        bool ExcuteSymbol(TreeListNode node)
        {
            if (node == null) return false;

            DevxSymbolMainTree symbRibbon = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (symbRibbon == null) return false;

            #region Check
            if (node.HasChildren == true)
            {
                string childTitle = _app.Localizer.GetCaption(MenuStrings.대화상자_정보_텍스트_프로젝트_폴더가_자식을);
                childTitle = childTitle.Replace("%v1", "");
                XtraMessageBox.Show(childTitle);
                return false;
            }
            #endregion

            // Get Success Tree
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _module);
            bool status = false;

            CVTreeStructure sucTree = NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "SymbolTree", out status);
            if (sucTree == null || status) return false;

            string drItemId = symbRibbon.GetId(node);
            List<string> subNodeIds = FindTreeNodes.ChildNodeIds(sucTree, drItemId);
            sucTree.RemoveNode(drItemId);
            sucTree.RemoveNodes(subNodeIds);

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddUpdateContent<CVTreeStructure>(nm, dbName, CollectionNames.Structure, sucTree);
            MessageSender ms = new MessageSender(nm);
            NetMessage recvMsg = ms.Send(true);

            // The local node is removed only after the server accepts the updated tree.
            if (recvMsg == null || recvMsg.Handshake < 0) return false;
            symbRibbon.RemoveNode(drItemId);
            return true;
        }

        #endregion

        #region Common
        /// <summary>
        /// Returns true, meaning stop, when the lock lookup in the auth database reports a failure
        /// or finds a lock for any of the ids; an empty id list needs no lookup and returns false.
        /// </summary>
        bool DiagramLockChecker(List<string> ids)
        {
            if (ids.Count == 0) return false;

            bool status = false;
            Dictionary<string, SzLock> locks = NetObjGetter.FindDocuments<SzLock>("auth", CollectionNames.Locks, ids, out status);

            if (status)
            {
                _app.AppendOutputTxt(LocalizationPackage.MenuStrings.용자_명령어);
                return true;
            }
            else if (locks.Count > 0)
            {
                var mesg = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.대화상자_정보_텍스트_프로젝트_삭제_다시해주세요);
                var title = _app.Localizer.GetCaption(MenuStrings.도구_VIEW_도킹창_설정_실시간_편집제한);
                XtraMessageBox.Show(mesg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first diagram id still present in the open-diagram list, after
        /// showing a message; a null list passes the check.
        /// </summary>
        bool AbnormalTerminationChecker(OpenDiagramList odl, List<string> diagramIds)
        {
            if (odl == null) return false;

            foreach (string id in diagramIds)
            {
                if (odl.DiagramIDs.ContainsKey(id))
                {
                    var mesg = _app.Localizer.GetCaption(MenuStrings.대화상자_정보_텍스트_차트지를_비정상_종료);
                    var title = _app.Localizer.GetCaption(MenuStrings.내보내기_삭제_2_실패_사);
                    XtraMessageBox.Show(mesg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the diagram ids from the open list and queues a save of that list; nothing is
        /// queued when the list is null or there are no ids.
        /// </summary>
        void UpdateOpenDiagrams(NetMessage nm, string dbName, CollectionNames collectionName, OpenDiagramList odl, List<string> diagramIds)
        {
            if (odl == null || diagramIds.Count == 0) return;

            foreach (string id in diagramIds)
            {
                odl.DiagramIDs.Remove(id);
            }

            NetObjAdder.AddSaveDoc(nm, dbName, collectionName, odl);
        }

        /// <summary>
        /// Removes the deleted diagrams from the project's design id list and queues the project
        /// update; nothing is queued when there are no diagrams.
        /// </summary>
        void UpdateProjectDB(NetMessage nm, string dbName, CollectionNames collectionName, ProjectDB prj, List<string> diagramIds)
        {
            if (prj == null || diagramIds.Count == 0) return;

            foreach (string id in diagramIds)
            {
                prj.DesignIds.Remove(id);
            }
            NetObjAdder.AddUpdateContent<ProjectDB>(nm, dbName, collectionName, prj);
        }
        #endregion

        #region not used
        private bool DeleteFromFile(string fileName)
        {            
            return true;
        }                

        bool Loads()
        {
            return true;
        }

        void AddDelItem(EntityManager folderMgr, CircuitDesignPackage.Foundation.DesignFolderNode f, Dictionary<string, int> delFolders, Dictionary<string, int> delDesigns)
        {

        }

        bool UpdateFolder()
        {
            return true;
        }

        bool DeleteDiagrams()
        {
            return true;
        }
        #endregion
    }
}
