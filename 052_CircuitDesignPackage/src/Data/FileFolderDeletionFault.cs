/*
 * Collects the deletion records for one folder: the diagram deletion records keyed by string and
 * the folder node keys. It is stored through MongoRepository's IEntity under the folder's id.
 */
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileFolderDeletionFault : IEntity
    {
        /// <summary>
        /// The folder id becomes the record's Id, and ProjectId keeps the empty default from
        /// this().
        /// </summary>
        public FileFolderDeletionFault(string folderMgrId, string folderId)
            : this()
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

        public string Id { get; set; }
        public string ProjectId { get; set; }
        public string FolderMgrId { get; set; }

        public Dictionary<string, FileDiagramDeletionFault> DiagramFaults { get; set; }
        public Dictionary<string, int> FolderNodeKeys { get; set; }
    }
}
