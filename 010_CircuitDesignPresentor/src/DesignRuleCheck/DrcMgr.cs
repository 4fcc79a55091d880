namespace CircuitDesignPresentor.DesignRuleCheck
{
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Entity;
    using System.Collections.Generic;

    /// <summary>
    /// 存取設計檔裡所需的管理器
    /// </summary>
    public class ObjectMgr
    {
        /// <summary>
        /// 设计Id
        /// 电路图管理器
        /// 连接关系管理器
        /// 实体管理器
        /// 策略管理器
        /// </summary>
        private string _dgnId;
        /// <summary>
        /// Schematic, connectivity, entity and usage managers, in the order the constructor takes
        /// them.
        /// </summary>
        private EntityManager _schmMgr;
        private EntityManager _cvtyMgr;
        private EntityManager _entyMgr;
        private EntityManager _usageMgr;
        private List<ObjectInfo> _ois;

        /// <summary>
        /// 设计Id
        /// </summary>
        public string DesignId
        {
            get { return _dgnId; }
            set { _dgnId = value; }
        }

        /// <summary>
        /// 电路图管理器
        /// </summary>
        public EntityManager SchmMgr
        {
            get { return _schmMgr; }
            set { _schmMgr = value; }
        }

        /// <summary>
        /// 连接关系管理器
        /// </summary>
        public EntityManager CvtyMgr
        {
            get { return _cvtyMgr; }
            set { _cvtyMgr = value; }
        }

        /// <summary>
        /// 实体管理器
        /// </summary>
        public EntityManager EntyMgr
        {
            get { return _entyMgr; }
            set { _entyMgr = value; }
        }

        /// <summary>
        /// 策略管理器
        /// </summary>
        public EntityManager UsageMgr
        {
            get { return _usageMgr; }
            set { _usageMgr = value; }
        }

        /// <summary>
        /// 對象包装類
        /// </summary>
        public List<ObjectInfo> Ois
        {
            get { return _ois; }
            set { _ois = value; }
        }

        /// <summary>
        /// 默认建构子
        /// </summary>
        public ObjectMgr()
        { }

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="dgnId"></param>
        /// <param name="sm"></param>
        /// <param name="cm"></param>
        /// <param name="em"></param>
        /// <param name="um"></param>
        /// <param name="ois"></param>
        public ObjectMgr(string dgnId, EntityManager sm, EntityManager cm, EntityManager em, EntityManager um, List<ObjectInfo> ois)
        {
            _dgnId = dgnId;
            _schmMgr = sm;
            _cvtyMgr = cm;
            _entyMgr = em;
            _usageMgr = um;
            _ois = ois;
        }
    }

    /// <summary>
    /// 對象包装類
    /// </summary>
    public class ObjectInfo
    {
        private string _dgnId;
        private SchmConn _schm;
        private EntityConn _cvty;
        private EntityPack _enty;
        private EntityType _type;

        /// <summary>
        /// 設計檔Id
        /// </summary>
        public string DesignId
        {
            get { return _dgnId; }
            set { _dgnId = value; }
        }

        /// <summary>
        /// 母連接器
        /// </summary>
        public SchmConn Schm
        {
            get { return _schm; }
            set { _schm = value; }
        }

        /// <summary>
        /// 子連接器
        /// </summary>
        public EntityConn Cvty
        {
            get { return _cvty; }
            set { _cvty = value; }
        }

        /// <summary>
        /// 實體
        /// </summary>
        public EntityPack Enty
        {
            get { return _enty; }
            set { _enty = value; }
        }

        /// <summary>
        /// 實體類型
        /// </summary>
        public EntityType RealType
        {
            // For plugs this holds the connector sub type cast to EntityType, not the entity's own
            // Type.
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 默认建构子
        /// </summary>
        public ObjectInfo()
        {
            // Unset objects are marked undefined so they can be told apart from resolved ones.
            RealType = CircuitDesignPackage.EntityType.ET_UNDEFINED;
        }

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="enty"></param>
        /// <param name="cvty"></param>
        /// <param name="schm"></param>
        /// <param name="type"></param>
        public ObjectInfo(EntityPack enty, EntityConn cvty, SchmConn schm, EntityType type)
        {
            _enty = enty;
            _cvty = cvty;
            _schm = schm;
            _type = type;
        }

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="dgnId"></param>
        /// <param name="enty"></param>
        /// <param name="cvty"></param>
        /// <param name="schm"></param>
        /// <param name="type"></param>
        public ObjectInfo(string dgnId, EntityPack enty, EntityConn cvty, SchmConn schm, EntityType type)
        {
            _dgnId = dgnId;
            _enty = enty;
            _cvty = cvty;
            _schm = schm;
            _type = type;
        }
    }
}
