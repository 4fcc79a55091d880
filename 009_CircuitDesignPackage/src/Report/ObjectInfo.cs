/*
 * Bundles the records for one reported object: an entity pack, a connectivity record, a schematic
 * connection, the entity type to treat it as, and optionally a design id. The class only stores
 * what callers pass, and ObjectMgr keeps lists of these.
 */
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Report
{
    public class ObjectInfo
    {
        private string m_DesignId;
        private SchmConn m_Schm;
        private EntityConn m_Cvty;
        private EntityPack m_Enty;
        /// <summary>
        /// RealType is set separately from Enty, so callers choose it independently of the entity
        /// passed in.
        /// </summary>
        private EntityType m_RealType;

        public string DesignId
        {
            get { return m_DesignId; }
            set { m_DesignId = value; }
        }

        public SchmConn Schm
        {
            get { return m_Schm; }
            set { m_Schm = value; }
        }
        public EntityConn Cvty
        {
            get { return m_Cvty; }
            set { m_Cvty = value; }
        }
        public EntityPack Enty
        {
            get { return m_Enty; }
            set { m_Enty = value; }
        }
        public EntityType RealType
        {
            get { return m_RealType; }
            set { m_RealType = value; }
        }

        /// <summary>
        /// Sets RealType to EntityType.None and leaves DesignId and the three references null.
        /// </summary>
        public ObjectInfo()
        {
            RealType = EntityType.None;
        }
        /// <summary>
        /// This overload leaves DesignId null; the five-argument constructor also sets it.
        /// </summary>
        public ObjectInfo(EntityPack enty, EntityConn cvty, SchmConn schm, EntityType type)
        {
            Enty = enty;
            Cvty = cvty;
            Schm = schm;

            RealType = type;
        }
        public ObjectInfo(string dgnId, EntityPack enty, EntityConn cvty, SchmConn schm, EntityType type)
        {
            DesignId = dgnId;
            Enty = enty;
            Cvty = cvty;
            Schm = schm;

            RealType = type;
        }
    }
}
