/*
 * Holds a per-folder record of deletion faults. It carries the folder id as Id, the owning project
 * and folder-manager ids, a map of diagram faults by string key and a map from string keys to
 * integer values. It implements IEntity so the repository layer can store it.
 */
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileFolderDeletionFault : IEntity
    {
        string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        string _projectId;
        public string ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }

        string _folderMgrId;
        public string FolderMgrId
        {
            get { return _folderMgrId; }
            set { _folderMgrId = value; }
        }

        Dictionary<string, FileDiagramDeletionFault> _diagramFaults;
        public Dictionary<string, FileDiagramDeletionFault> DiagramFaults
        {
            get { return _diagramFaults; }
            set { _diagramFaults = value; }
        }

        Dictionary<string, int> _folderNodeKeys;
        public Dictionary<string, int> FolderNodeKeys
        {
            get { return _folderNodeKeys; }
            set { _folderNodeKeys = value; }
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so both dictionaries exist and ProjectId
        /// starts empty; it then stores the folder id as the entity Id.
        /// </summary>
        public FileFolderDeletionFault(string folderMgrId, string folderId) : this()
        {
            FolderMgrId = folderMgrId;
            Id = folderId;
        }

        public FileFolderDeletionFault()
        {
            FolderMgrId = "";
            Id = "";
            ProjectId = "";
            DiagramFaults = new Dictionary<string, FileDiagramDeletionFault>();
            FolderNodeKeys = new Dictionary<string, int>();
        }
    }
}
