/*
 * Bundles the schematic, connectivity, entity and usage managers of one design with its list of
 * object information. The constructor stores the references it is given as they are and does not
 * copy the list.
 */
using CircuitDesignPackage.Document;
// using Lemonade.Geometry; (no file declares this namespace)
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
    public class ObjectMgr
    {
        public String DesignId { get; set; }
        public EntityManager SchmMgr { get; set; }
        public EntityManager CvtyMgr { get; set; }
        public EntityManager EntyMgr { get; set; }
        public EntityManager UsageMgr { get; set; }
        public List<ObjectInfo> ObjectInfos { get; set; }
        public ObjectMgr()
        {
        }
        public ObjectMgr(String dgnId, EntityManager sm, EntityManager cm,
            EntityManager em, EntityManager um, List<ObjectInfo> ois)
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
