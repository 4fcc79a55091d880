/*
 * Deletes a folder from the project tree or the symbol tree against the network database, after
 * the user confirms. The module captured at construction picks the path. For logic simulation, a
 * childless folder is removed from the project's folder manager. For manufacturing simulation, the
 * descendant folders and diagrams are collected, lock and open-diagram checks must pass, and one
 * message is built that locks, updates, deletes and unlocks. For the symbol editor, the folder and
 * its descendant ids are removed from the stored tree structure. Each path sends its queries
 * through MessageSender, and the visible tree node is removed only when the reply counts as
 * success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using DevExpress.XtraTreeList.Nodes;
using NetDataPkg;
using NetDataAccess;
using LocalizationPackage;
using CommPackage;
using AccessConfigService;
using DevExpress.XtraEditors;

namespace ProjectSystem
{
    /// <summary>
    /// 네트워크 DB상태에서의 폴더 삭제
    /// </summary>
    class FolderDeletor: IProjectAction
    {
        readonly IApp _app;
        private readonly string _folderId;
        private readonly string _module;

        public FolderDeletor(IApp app, string folderId = null)
        {
            _app = app;
            _folderId = folderId;
            // The active module is read once, so a module change after construction is not seen by
            // Do.
            _module = AccessConfiguration.ActiveModule;
        }

        public bool Do()
        {
            string name = "";
            string id = _folderId;
            TreeListNode node = null;

            if (_module.Equals(Apps.LogicSim.ToString()) || _module.Equals(Apps.MfgSim.ToString()))
            {
                IProjectTree prjTree = _app.ProjectTree;
                // With no folder id given, the selected tree node is used. A missing node fails
                // before the user is asked anything.
                if (string.IsNullOrEmpty(id)) id = prjTree.SelectedId;
                node = prjTree.GetNodeById(id);
                if (node == null) return false;
                name = prjTree.GetName(node);
            }

            if (_module.Equals(Apps.SymbolEditor.ToString()))
            {
                ISymbolTree prjTree = _app.SymbolProjectTree;
                if (string.IsNullOrEmpty(id)) id = prjTree.SelectedId;
                node = prjTree.GetNodeById(id);
                if (node == null) return false;
                name = prjTree.GetName(node);
            }

            string cap1 = _app.Localizer.GetCaption(MenuStrings.cap_InformationMessage);
            string cap2 = _app.Localizer.GetCaption(MenuStrings.str_A_ProjectDiagramDeleteQuestion);
            // The name is quoted in front of the localized question. Answering No stops with false
            // and sends nothing.
            if (XtraMessageBox.Show("'" + name + "'" + cap2, cap1, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            if (_module == Apps.LogicSim.ToString()) return ExcuteLogic(node);
            if (_module == Apps.MfgSim.ToString()) return ExcuteMfg(node);
            if (_module == Apps.SymbolEditor.ToString()) return ExcuteSymbol(node);

            // For a module outside the three handled ones, the name is empty and node is null, and
            // after the prompt Do returns false.
            return false;
        }

        



        public FileFolderDeletionFault Fault
        {
            // No deletion fault is ever reported; the getter returns null.
            get { return null; }
        }

        private bool ExcuteLogic(TreeListNode node)
        {
            if (node == null) return false;

            NetMessage msg = new NetMessage(AccessConfiguration.User, _module);
            NetQuery query = new NetQuery(Operations.UpdateAll);


            DevxLogicMainTree tree = _app.ProjectTree as DevxLogicMainTree;
            TreeListNode root = FindTreeNodes.RootNode(node);
            // Only an empty folder may be deleted on this path. The %v1 placeholder in the message
            // is replaced with an empty string.
            if(node.HasChildren) 
            {
                string msg2 = _app.Localizer.GetCaption(MenuStrings.str_CannotDeleteFolderHasChild);
                msg2 = msg2.Replace("%v1", "");
                XtraMessageBox.Show(msg2);
                return false;
            }
            
            // The project document is keyed by the id of the node's tree root.
            string projectId = tree.GetId(root);
            ProjectDB prj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDB, projectId, _module);
            if (prj == null) return false;
            EntityManager folderMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityManager, prj.FolderMgrId, _module);
            if (folderMgr == null) return false;

            string folderId = tree.GetId(node);
            // The folder is removed from the manager's entity map, and the whole manager is sent
            // back as an update.
            if (folderId != null && folderMgr.Entities.ContainsKey(folderId))
            {
                folderMgr.Entities.Remove(folderId);
                NetObjAdder.AddUpdate(folderMgr, Tables.EntityManager, query);
                msg.Queries.Add(query);

                MessageSender sender = new MessageSender(msg);
                NetMessage rvl = sender.Send(true);
                // The tree node is removed only when the handshake is positive. The method still
                // returns true when the folder was absent or the send failed.
                if (rvl != null && rvl.Handshake > 0) _app.ProjectTree.RemoveNode(folderId);
            }

            return true;
        }

        private bool ExcuteMfg(TreeListNode node)
        {
            if (node == null) return false;

            DevxMfgMainTree tree = _app.ProjectTree as DevxMfgMainTree;
            if (tree == null) return false;


            bool isErr = false;
            // Either a missing document or a reported error aborts before any change is made.
            CVTreeStructure mfgStruct = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.Structure, "MfgTree", _module, out isErr);
            if (mfgStruct == null || isErr) return false;

            string fid = tree.GetId(node);
            List<CVTreeNode> nds = FindTreeNodes.ChildNodes(mfgStruct, fid);
            List<string> diagramIds = new List<string>(); // 폴더 boundary 에 속하는 과도 다이어그램
            List<string> folderIds = new List<string>(); // 실제 폴더 id
            foreach (CVTreeNode nd in nds)
            {
                // Descendants are split by tree level: levels 1 and 3 are recorded as folders and
                // level 2 as diagrams. Any other level is ignored.
                if (nd.Level == 1 || nd.Level == 3) folderIds.Add(nd.Id);
                if (nd.Level == 2) diagramIds.Add(nd.Id);
            }

            // Deletion stops if any diagram is locked or if the lock query itself failed.
            if (DiagramLockChecker(diagramIds)) return false;
            TreeListNode root = FindTreeNodes.RootNode(node);
            string projectId = tree.GetId(root);

            ProjectDB prj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDB, projectId, _module);
            if (prj == null) return false;
            OpenDiagramList odl = NetObjGetter.GetOpenDiagramList(prj.Id, _module);

            // A diagram still listed as open blocks the deletion.
            if (AbnormalTerminationChecker(odl, diagramIds)) return false;

            NetMessage msg = new NetMessage(AccessConfiguration.User, _module);

            // Lock queries go into the message first and lock release last, so the open-list
            // update, project update, diagram deletions and structure update all sit between them
            // in one send.
            NetObjUtil.AddLocks(diagramIds, msg, _module);
            UpdateOpenDiagrams(odl, diagramIds, msg);
            UpdateProjectDB(prj, diagramIds, msg);
            // Ids with no design document are simply absent from the map and get no delete
            // queries.
            Dictionary<string, DesignDB> designDbMap = NetObjGetter.FindDocuments<DesignDB>(Tables.ProjectDB, diagramIds, _module);
            List<DesignDB> diagrams = new List<DesignDB>(designDbMap.Values);
            foreach (DesignDB db in diagrams)
            {
                NMCDiagramDelete del = new NMCDiagramDelete(null, db, null, "", true);
                // Each delete helper builds its own message, whose queries are merged into the
                // combined message. The helper's message is not sent separately.
                NetMessage delMsg = del.Create();
                msg.Queries.AddRange(delMsg.Queries);
            }

            NetQuery updateStertureQuery = NetQuery.UpdateQuery();
            // The structure drops the folder, its descendant folders and its diagrams before being
            // saved as one update.
            mfgStruct.RemoveNode(fid);
            mfgStruct.RemoveNodes(folderIds);
            mfgStruct.RemoveNodes(diagramIds);
            NetObjAdder.AddUpdate(mfgStruct, Tables.Structure, updateStertureQuery);
            msg.Queries.Add(updateStertureQuery);
            NetObjUtil.AddReleaseLocks(diagramIds, msg);

            MessageSender sender = new MessageSender(msg);
            NetMessage rvl = sender.Send(true);
            // A null reply or a negative handshake fails with the tree untouched; a handshake of 0
            // counts as success.
            if (rvl == null || rvl.Handshake < 0) return false;

            tree.RemoveNode(fid);
            return true;


        }

        private bool ExcuteSymbol(TreeListNode node)
        {
            if (node == null) return false;

            DevxSymbolMainTree tree = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (tree == null) return false;

            // The check uses the visible node's children, while the stored structure is then
            // cleared of every id ChildNodeIds returns for the folder.
            if (node.HasChildren)
            {
                string msg = _app.Localizer.GetCaption(MenuStrings.str_CannotDeleteFolderHasChild);
                msg = msg.Replace("%v1", "");
                XtraMessageBox.Show(msg);
                return false;
            }

            bool isErr = false;
            CVTreeStructure symStruct = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.Structure, "SymbolTree", _module, out isErr);
            if (symStruct == null || isErr) return false;

            string fid = tree.GetId(node);
            List<string> nds = FindTreeNodes.ChildNodeIds(symStruct, fid);
            symStruct.RemoveNode(fid);
            symStruct.RemoveNodes(nds);

            NetMessage msg2 = new NetMessage(AccessConfiguration.User, _module);
            NetQuery up = NetQuery.UpdateQuery();
            NetObjAdder.AddUpdate(symStruct, Tables.Structure, up);
            msg2.Queries.Add(up);

            MessageSender sender = new MessageSender(msg2);
            NetMessage rvl = sender.Send(true);
            if (rvl == null || rvl.Handshake < 0) return false;

            tree.RemoveNode(fid);

            return true;
        }

        /// <summary>
        /// 다이어그램 잠금 체크
        /// </summary>
        /// <returns></returns>
        private bool DiagramLockChecker(List<string> ids)
        {
            // The initial value is replaced through the out argument of the lock query.
            Handshakes error = Handshakes.IntError;
            // An empty list counts as unlocked, and no lock query is made.
            if (ids.Count == 0) return false;

            List<SzLock> locks = NetObjGetter.Locks(ids, _module, out error);
            // A null result means the lock query failed. It is treated as locked so that the
            // deletion stops.
            if (locks == null)
            {
                _app.AppendOutputTxt(MenuStrings.str_ProhibitProcessing);

                return true;
            }
            if (locks.Count > 0)
            {
                string cap = _app.Localizer.GetCaption(MenuStrings.str_Locked);
                string cap2 = _app.Localizer.GetCaption(MenuStrings.cap_Warning);
                XtraMessageBox.Show(cap, cap2, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return true;
            }

            return false;
        }

        private bool AbnormalTerminationChecker(OpenDiagramList odl, List<string> diagramIds)
        {
            // Without an open-diagram list, nothing blocks deletion.
            if (odl == null) return false;
            foreach (string id in diagramIds)
            {
                if (odl.DiagramIDs.ContainsKey(id))
                {
                    string msg = _app.Localizer.GetCaption(MenuStrings.str_AbnormalTermination);
                    string cap = _app.Localizer.GetCaption(MenuStrings.cap_Caution);
                    XtraMessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            return false;
        }

        

        private void UpdateOpenDiagrams(OpenDiagramList odl, List<string> diagramIds, NetMessage nm)
        {
            if (odl == null)return;
            NetQuery query = NetQuery.UpdateQuery();
            foreach (string id in diagramIds)
            {
                // The fetched list is edited in place and then queued whole as an update.
                odl.DiagramIDs.Remove(id);
            }
            query.OpenDiagramLists.Add(odl);
            nm.Queries.Add(query);
        }

        private void UpdateProjectDB(ProjectDB prj, List<string> diagramIds, NetMessage nm)
        {
            if(prj == null) return;
            // With no diagrams to remove, the project document is not touched and no query is
            // queued.
            if (diagramIds.Count == 0) return;

            foreach (string id in diagramIds)
            {
                prj.DesignIds.Remove(id);
            }

            NetQuery query = new NetQuery(Operations.UpdateAll);
            NetObjAdder.AddUpdate(prj, Tables.ProjectDB, query);
            nm.Queries.Add(query);

        }
        
        private bool DeleteFromFile(string fileName)
        {
            return true;
        }

        private bool Loads()
        {
            return true;
        }

        private void AddDelItem(EntityManager folderMgr, DesignFolderNode f, Dictionary<string, int> delFolders, Dictionary<string, int> delDesigns)
        {
           
        }

        private bool UpdateFolder()
        {
            return true;
        }

        private bool DeleteDiagrams()
        {
            
            return true;
        }




       

    }

    
}
