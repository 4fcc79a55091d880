using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// 프로젝트 파일 삭제 실패 후 문제점 들에 대한 식별 키트
    /// </summary>
    public class FileProjectDeletionFault : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        #region 속성 변수
        /// <summary> 프로젝트 Id </summary>
        private string _id;
        /// <summary> 프로젝트 명 </summary>
        private string _name;
        /// <summary> 객체 생성기 관리자 Id </summary>
        private string _objectCreationMgrKey;
        /// <summary> 프로젝트 메타데이터를 삭제했는 지 여부 </summary>
        private bool _deleteProjectMetaData;
        /// <summary> 빌드 리스트 삭제 실패 유무에 대한 Id 리스트 </summary>
        private Dictionary<string, int> _buildListKeys;
        /// <summary> 프로젝트 관리자 삭제 실패 유무에 대한 Id 리스트 </summary>
        private Dictionary<string, int> _managerKeys;
        /// <summary> 핀 관리자 삭제 실패 유무에 대한 Id 리스트 </summary>
        private Dictionary<string, int> _pinManagerKeys;
        /// <summary> 도면 삭제 실패 키트 리스트. Id, 도면ID를 Key값으로 한다. </summary>
        private Dictionary<string, FileDiagramDeletionFault> _diagramDeletions;
        #endregion

        #region 생성자
        /// <summary>
        /// 프로젝트 파일 삭제 실패 후 문제점 들에 대한 식별 키트
        /// </summary>
        /// <param name="prj"></param>
        /// <param name="diagrams"></param>
        /// <param name="pinManagers"></param>
        public FileProjectDeletionFault
            (ProjectDB prj, IEnumerable<DesignDB> diagrams, IEnumerable<ICircuitEntity> pinManagers)
        {
            // The record takes the project's Id, so there is one fault record per project id.
            this.Id = prj.Id;
            this.Name = prj.Name;
            this.ObjectCreationMgrKey = prj.ObjectCreationMgrId;
            // Starts false and nothing in this class sets it, so callers switch it once the
            // project metadata is gone.
            this.DeleteProjectMetaData = false;

            // Every tracking map stores 0 for each key when it is created.
            this.BuildListKeys = ConvertBuildListKeys(prj);
            this.ManagerKeys = new Dictionary<string, int>();
            // Dictionary.Add throws if any two of these six manager ids are equal or any is null,
            // so the project must hold six distinct, non-null ids.
            this.ManagerKeys.Add(prj.HarnessCodeMgrId, 0);
            this.ManagerKeys.Add(prj.OptionMgrId, 0);
            this.ManagerKeys.Add(prj.FolderMgrId, 0);
            this.ManagerKeys.Add(prj.PinCountMgrId, 0);
            this.ManagerKeys.Add(prj.ShareConnMgrId, 0);
            this.ManagerKeys.Add(prj.EntityMgrId, 0);
            this.PinManagerKeys = new Dictionary<string, int>();
            // This runs after PinManagerKeys is created because the helper adds into it; repeated
            // ids in pinManagers are skipped.
            this.RegisterPinManagerKeys(pinManagers);

            this.DiagramDeletionFaults = new Dictionary<string, FileDiagramDeletionFault>();
            foreach (DesignDB item in diagrams)
            {
                // A repeated diagram id throws here; every diagram is recorded with the flag true.
                this.DiagramDeletionFaults.Add(item.Id, new FileDiagramDeletionFault(item, true));
            }
        }
        #endregion

        #region 프로퍼티
        /// <summary> 프로젝트 Id </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary> 프로젝트 명 </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        /// <summary> 객체 생성기 관리자 Id </summary>
        public string ObjectCreationMgrKey
        {
            get { return _objectCreationMgrKey; }
            set { _objectCreationMgrKey = value; }
        }
        
        /// <summary> 프로젝트 메타데이터를 삭제했는 지 여부 </summary>
        public bool DeleteProjectMetaData
        {
            get { return _deleteProjectMetaData; }
            set { _deleteProjectMetaData = value; }
        }
        
        /// <summary> 빌드 리스트 삭제 실패 유무에 대한 Id 리스트 </summary>
        public Dictionary<string, int> BuildListKeys
        {
            get { return _buildListKeys; }
            set { _buildListKeys = value; }
        }
        
        /// <summary> 프로젝트 관리자 삭제 실패 유무에 대한 Id 리스트 </summary>
        public Dictionary<string, int> ManagerKeys
        {
            get { return _managerKeys; }
            set { _managerKeys = value; }
        }
        
        /// <summary> 핀 관리자 삭제 실패 유무에 대한 Id 리스트 </summary>
        public Dictionary<string, int> PinManagerKeys
        {
            get { return _pinManagerKeys; }
            set { _pinManagerKeys = value; }
        }
        
        /// <summary> 도면 삭제 실패 키트 리스트. Id, 도면ID를 Key값으로 한다. </summary>
        public Dictionary<string, FileDiagramDeletionFault> DiagramDeletionFaults
        {
            get { return _diagramDeletions; }
            set { _diagramDeletions = value; }
        }
        #endregion

        #region 메서드
        /// <summary>
        /// 핀관리자를 모두 추가한다.
        /// </summary>
        /// <param name="sharedEntMgr"></param>
        public void RegisterPinManagerKeys(EntityManager sharedEntMgr)
        {
            // A null manager registers nothing.
            if (sharedEntMgr == null) return;
            foreach (ICircuitEntity entity in sharedEntMgr.Entities.Values)
            {
                IPinContainer pc = entity as IPinContainer;
                if (pc == null) continue;
                // Add is used without a ContainsKey check, so an id already registered, for
                // example by the constructor, throws ArgumentException.
                PinManagerKeys.Add(pc.Id, 0);
            }
        }

        /// <summary>
        /// 핀관리자를 추가한다.
        /// </summary>
        /// <param name="pms"></param>
        private void RegisterPinManagerKeys(IEnumerable<ICircuitEntity> pms)
        {
            // A null list leaves the map unchanged.
            if (pms == null) return;
            foreach (ICircuitEntity entity in pms)
            {
                if (!PinManagerKeys.ContainsKey(entity.Id))
                    PinManagerKeys.Add(entity.Id, 0);
            }
        }

        /// <summary>
        /// 빌드리스트 Id가 유실될 수 있으므로 따로 수집한다.
        /// </summary>
        /// <param name="prj"></param>
        /// <returns></returns>
        private Dictionary<string, int> ConvertBuildListKeys(ProjectDB prj)
        {
            Dictionary<string, int> keys = new Dictionary<string, int>();
            foreach (string item in prj.BuildListMap)
            {
                // A repeated entry in BuildListMap throws; an empty map gives an empty dictionary.
                keys.Add(item, 0);
            }
            return keys;
        }
        #endregion
    }
}
