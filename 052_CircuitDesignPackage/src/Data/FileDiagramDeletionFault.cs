/*
 * Records what must be deleted or updated when one diagram is removed: the manager ids to drop,
 * the shared data keys to change, the pins and names to remove, and flags for follow-up updates.
 * It implements MongoRepository's IEntity, so the record can be stored by its Id. The DesignDB
 * constructor fills in the diagram's own ids and four manager keys on top of the empty defaults
 * from the parameterless constructor.
 */
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileDiagramDeletionFault : IEntity
    {
        public FileDiagramDeletionFault()
        {
            ProjectId = "";
            Id = "";
            GeomDataKey = "";
            SheetInfoKey = "";
            FolderId = "";

            ManagerKeys = new Dictionary<string, int>();
            SchematicKeys = new Dictionary<string, int>();
            UsedSharedKeys = new Dictionary<string, int>();
            RemovePinNumbersPerPinContainer = new Dictionary<string, List<int>>();
            RemovePinKeys = new List<string>();
            RemoveNames = new List<RemoveNameInfo>();

            UpdateProject = false;
            UpdateDiagramSequences = false;
            UpdateFolder = false;
        }

        /// <summary>
        /// Chaining to this() first matters because the dictionaries and lists must exist before
        /// ManagerKeys.Add runs. Fields not set here keep their defaults.
        /// </summary>
        public FileDiagramDeletionFault(Document.DesignDB dd, bool delProject)
            : this()
        {
            ProjectId = dd.ProjectId;
            Id = dd.Id;
            // The geometry record is keyed by the diagram id itself.
            GeomDataKey = dd.Id;
            SheetInfoKey = dd.SheetInfoId;

            // Dictionary.Add throws on a null or repeated key, so the four manager ids must be set
            // and distinct.
            ManagerKeys.Add(dd.EntityMgrId, 0);
            ManagerKeys.Add(dd.EntityConnMgrId, 0);
            ManagerKeys.Add(dd.DesignUsageMgrId, 0);
            ManagerKeys.Add(dd.SchematicConnMgrId, 0);

            // A project-wide deletion also turns on the sequence and folder updates, while
            // UpdateProject stays false either way.
            UpdateDiagramSequences = delProject;
            UpdateFolder = delProject;
        }

        public string ProjectId { get; set; }
        public string Id { get; set; }
        public string GeomDataKey { get; set; }
        public string SheetInfoKey { get; set; }
        public string FolderId { get; set; }

        //DB 데이타 삭제
        public Dictionary<string, int> ManagerKeys { get; set; }

        //DB 데이타 수정
        public Dictionary<string, int> SchematicKeys { get; set; }
        public Dictionary<string, int> UsedSharedKeys { get; set; }
        public Dictionary<string, List<int>> RemovePinNumbersPerPinContainer { get; set; }
        public List<string> RemovePinKeys { get; set; }
        public List<RemoveNameInfo> RemoveNames { get; set; }

        //DeleteManager에서 처리(삭제/수정 기준)
        public bool DeleteDesignMetaData { get; set; }

        //수정 필요 여부
        public bool UpdateProject { get; set; }
        public bool UpdateDiagramSequences { get; set; }
        public bool UpdateFolder { get; set; }
    }
}
