/*
 * Groups what a report on one design works from: a design id, four EntityManager references and a
 * list of ObjectInfo records. It only stores references, set either through the six-argument
 * constructor or property by property.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Report
{
    public class ObjectMgr
    {
        private string m_DesignId;
        /// <summary>
        /// All four managers share one type, so only the constructor's argument order sm, cm, em,
        /// um decides which field gets which manager.
        /// </summary>
        private EntityManager m_SchmMgr, m_CvtyMgr, m_EntyMgr, m_UsageMgr;

        private List<ObjectInfo> m_ObjectInfos;

        public string DesignId
        {
            get { return m_DesignId; }
            set { m_DesignId = value; }
        }

        public EntityManager SchmMgr
        {
            get { return m_SchmMgr; }
            set { m_SchmMgr = value; }
        }
        public EntityManager CvtyMgr
        {
            get { return m_CvtyMgr; }
            set { m_CvtyMgr = value; }
        }
        public EntityManager EntyMgr
        {
            get { return m_EntyMgr; }
            set { m_EntyMgr = value; }
        }
        public EntityManager UsageMgr
        {
            get { return m_UsageMgr; }
            set { m_UsageMgr = value; }
        }

        /// <summary>
        /// The list is held by reference, not copied, so changes made through the caller's list
        /// show here and the reverse.
        /// </summary>
        public List<ObjectInfo> ObjectInfos
        {
            get { return m_ObjectInfos; }
            set { m_ObjectInfos = value; }
        }

        /// <summary>
        /// Leaves every field null, including ObjectInfos, so the list must be assigned before
        /// anything is added to it.
        /// </summary>
        public ObjectMgr()
        {
        }

        public ObjectMgr(string dgnId, EntityManager sm, EntityManager cm, EntityManager em, EntityManager um, List<ObjectInfo> ois)
        {
            DesignId = dgnId;

            SchmMgr = sm;
            CvtyMgr = cm;
            EntyMgr = em;
            UsageMgr = um;

            ObjectInfos = ois;
        }
    }
}
