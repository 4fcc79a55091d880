using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// 파일 단위 설계도면 삭제시 장애 발생시
    /// 트렌젝션 객체에 저장할 정보
    /// </summary>
    public class FileDiagramDeletionFault : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        /// <summary>
        /// Rollback record for a failed diagram deletion. It lists the keys still held in each
        /// store and the follow-up updates that were pending. The int values in the key
        /// dictionaries are not read here; the dictionaries act as sets of keys.
        /// </summary>
        private string prjId;
        private string id;
        private string geoId;
        private string sheetId;
        private string folderId;
        private Dictionary<string, int> managerIds;
        private Dictionary<string, int> schematicIds;
        private Dictionary<string, int> sharedIds;
        private Dictionary<String, List<int>> pinNumberMap;
        private List<string> removePinKeys;
        private List<RemoveNameInfo> removeNames;
        private bool isDesignMetaDataDelete;
        private bool isProjectUpdated;
        private bool isDiagramSequenceUpdated;
        private bool isFolderUpdated;

        /// <summary>
        /// Every string starts empty and every collection starts empty, so callers can add entries
        /// without null checks. DeleteDesignMetaData keeps its default of false.
        /// </summary>
        public FileDiagramDeletionFault()
        {
            ProjectId = string.Empty;
            Id = string.Empty;
            GeomDataKey = string.Empty;
            SheetInfoKey = string.Empty;
            FolderId = string.Empty;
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
        /// 설계도면 삭제시 오류 트렌젝션 정보
        /// </summary>
        /// <param name="dd">설계도면</param>
        public FileDiagramDeletionFault(DesignDB dd, bool delProject)
            : this()
        {
            this.ProjectId = dd.ProjectId;
            this.Id = dd.Id;
            // Geometry data is keyed by the diagram Id itself, so GeomDataKey and Id hold the same
            // value.
            this.GeomDataKey = dd.Id;
            this.SheetInfoKey = dd.SheetInfoId;
            // Dictionary.Add throws if any two of these four manager ids are equal or if one is
            // null, so each diagram must carry four distinct, non-null manager ids.
            this.ManagerKeys.Add(dd.EntityMgrId, 0);
            this.ManagerKeys.Add(dd.EntityConnMgrId, 0);
            this.ManagerKeys.Add(dd.DesignUsageMgrId, 0);
            this.ManagerKeys.Add(dd.SchematicConnMgrId, 0);
            // delProject sets only the sequence and folder flags. UpdateProject stays false and
            // FolderId stays empty until the caller sets them.
            this.UpdateDiagramSequences = delProject;
            this.UpdateFolder = delProject;
        }

        /// <summary>
        /// 프로젝트 ID
        /// </summary>
        public string ProjectId { get => prjId; set => prjId = value; }
        /// <summary>
        /// 설계도면 ID
        /// </summary>
        public string Id { get => id; set => id = value; }
        /// <summary>
        /// 지오메트리 데이터 Key
        /// </summary>
        public string GeomDataKey { get => geoId; set => geoId = value; }
        /// <summary>
        /// 도면테두리정보 Key
        /// </summary>
        public string SheetInfoKey { get => sheetId; set => sheetId = value; }
        /// <summary>
        /// 폴더 ID
        /// </summary>
        public string FolderId { get => folderId; set => folderId = value; }
        /// <summary>
        /// 엔터티 매니져 Key
        /// </summary>
        public Dictionary<string, int> ManagerKeys { get => managerIds; set => managerIds = value; }
        /// <summary>
        /// 회로도실체 Key
        /// </summary>
        public Dictionary<string, int> SchematicKeys { get => schematicIds; set => schematicIds = value; }
        /// <summary>
        /// 추가기호 Key
        /// </summary>
        public Dictionary<string, int> UsedSharedKeys { get => sharedIds; set => sharedIds = value; }
        /// <summary>
        /// 단자접속기에 연결된 단자번호
        /// </summary>
        public Dictionary<string, List<int>> RemovePinNumbersPerPinContainer { get => pinNumberMap; set => pinNumberMap = value; }
        /// <summary>
        /// 삭제된 PinKeys
        /// </summary>
        public List<string> RemovePinKeys { get => removePinKeys; set => removePinKeys = value; }
        /// <summary>
        /// 삭제된 레퍼런스명칭
        /// </summary>
        public List<RemoveNameInfo> RemoveNames { get => removeNames; set => removeNames = value; }
        /// <summary>
        /// 회로메타데이터 삭제
        /// </summary>
        public bool DeleteDesignMetaData { get => isDesignMetaDataDelete; set => isDesignMetaDataDelete = value; }
        /// <summary>
        /// 프로젝트 업데이트 여부
        /// </summary>
        public bool UpdateProject { get => isProjectUpdated; set => isProjectUpdated = value; }
        /// <summary>
        /// 설계도면순번 업데이트 여부
        /// </summary>
        public bool UpdateDiagramSequences { get => isDiagramSequenceUpdated; set => isDiagramSequenceUpdated = value; }
        /// <summary>
        /// 폴더 업데이트 여부
        /// </summary>
        public bool UpdateFolder { get => isFolderUpdated; set => isFolderUpdated = value; }
    }

    /// <summary>
    /// 설계도면 붙여넣기 실패 정보 클래스
    /// </summary>
    public class FileDiagramCopyFault
    {
        /// <summary>
        /// Rollback record for a failed diagram paste. It holds the keys of what was already
        /// written for the new diagram.
        /// </summary>
        private string id;
        private string metaDataId;
        private string geoKey;
        private string sheetInfoKey;
        private Dictionary<string, int> managerKeys;

        /// <summary>
        /// 설계도면 붙여넣기 실패 정보 클래스
        /// </summary>
        public FileDiagramCopyFault()
        {
            // Id is not set here and stays null until assigned, unlike the other string members.
            this.MetaDataId = string.Empty;
            this.GeomDataKey = string.Empty;
            this.SheetInfoKey = string.Empty;
            this.ManagerKeys = new Dictionary<string, int>();
        }

        /// <summary>
        /// 설계도면 ID
        /// </summary>
        public string Id { get => id; set => id = value; }
        /// <summary>
        /// 설계도면 메타데이터 ID
        /// </summary>
        public string MetaDataId { get => metaDataId; set => metaDataId = value; }
        /// <summary>
        /// 설계도면 지오메트리 데이터 Key
        /// </summary>
        public string GeomDataKey { get => geoKey; set => geoKey = value; }
        /// <summary>
        /// 설계도면 도면테두리정보 데이터 Key
        /// </summary>
        public string SheetInfoKey { get => sheetInfoKey; set => sheetInfoKey = value; }
        /// <summary>
        /// 붙여 넣어질 엔터티 매니져 Key 리스트
        /// </summary>
        public Dictionary<string, int> ManagerKeys { get => managerKeys; set => managerKeys = value; }
    }

} // end namespace
