/*
 * Declares one loaded project. It exposes its app and active design, and shared, connector,
 * harness-code, option and object-creation managers. It also holds the ProjectDB, the share tree,
 * and the live designs opened from it. Members keep creation counts and names, pin managers per
 * entity and modified shared entities per design. They also look up design metadata and manager
 * pairs for a set of diagrams.
 */
using CircuitDesignPackage.Misc;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using System.ComponentModel;
using CircuitDesignPackage.Manager;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Drawing; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Wire; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using Lemonade;
using DevExpress.XtraBars.Docking2010.Views;
using CommPackage;

namespace CircuitDesignPackage.Document {
    public interface IProject {
        IApp App { get; }
        ICircuitDesign ActiveDesign { get; set; }

        /// <summary>
        /// Managers read from the database have getters only; the FromMemory ones have setters as
        /// well, so callers can swap the in-memory managers but not the DB-backed ones.
        /// </summary>
        EntityManager ShareEntityMgrFromDB { get; }
        EntityManager ShareConnMgrFromDB { get; }
        EntityManager HarnessCodeMgrFromDB { get; }
        EntityManager HarnessCodeMgrFromDBMFG { get; }
        EntityManager OptionMgrFromDB { get; }
        ObjectCreationManager ObjectCreationMgrFromDB { get; }
        EntityManager ShareEntityMgrFromMemory { get; set; }
        EntityManager ShareConnMgrFromMemory { get; set; }
        ObjectCreationManager ObjectCreationMgrFromMemory { get; set; }
        /// <summary>
        /// subType defaults to -1 here and in UpdateCreationCount, ContainsName and CreationCount,
        /// so a call with only mainType passes -1.
        /// </summary>
        ObjectCreationInfo CreationInfoFromDB(int mainType, int subType = -1);

        IShareTree ShareTree { get; set; }
        ProjectDB PDB { get; }
        EntityManager GetOptionMgrFromDB(string module);

        string Id { get; }
        /// <summary>
        /// AddLiveDesign and RmvLiveDesign take an id and return bool; the read side is
        /// EmptyLiveDesign and the LiveDesignIds and LiveDesigns properties below.
        /// </summary>
        bool AddLiveDesign(string id);
        bool RmvLiveDesign(string id);
        bool EmptyLiveDesign { get; }

        string NameByCreationCount(int mainType, int subType, string parentName = "");
        string PinName(int numOfPinCreated);

        bool UpdateCreationCount(int mainType, int subType = -1);
        bool UpdatePinCreationCount(string entityId, int count);
        bool UpdateCreationManager(ObjectCreationManager ocm);
        /// <summary>
        /// PDB has no setter; UpdateProjectDB and UpdateProjectMeta are the members that take a new
        /// ProjectDB.
        /// </summary>
        bool UpdateProjectDB(ProjectDB pdb);
        void UpdateProjectMeta(ProjectDB pdb);

        /// <summary>
        /// createNewIfNone defaults to true, so FindPinManager(id) passes true; ContainsPinManager
        /// takes only the id and returns a bool.
        /// </summary>
        PinManager FindPinManager(string entityId, bool createNewIfNone = true);
        bool UpdatePinManagers(IEnumerable<PinManager> pms);
        bool ContainsPinManager(string entityId);
        bool RmvPinManager(string entityId);

        bool AddNames(string designId, List<EntityPack> entities, Dictionary<string, int> inlineMap);
        bool RmvNames(List<EntityPack> entities);
        bool RmvNames(ObjectCreationManager ocm, List<EntityPack> entities);
        bool ContainsName(string name, int mainType, int subType = -1);
        int CreationCount(int mainType, int subType = -1);
        string DesignName(string designId);
        DesignDB FindDesignMetaFromDB(string id);
        Dictionary<string, DesignDB> FindDesigns();
        Dictionary<string, DesignDB> FindDesigns(IEnumerable<string> ids);
        ICircuitDesign FindLiveDesign(string id);
        EntityManager FindMgrFromDB(string id);
        /// <summary>
        /// Three lookups share one return type, a string-keyed map of manager pairs: the plain one,
        /// a Cached variant, and one that also takes a design map already fetched.
        /// </summary>
        Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairs(IEnumerable<string> diagramIds);
        Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairsCached(IEnumerable<string> diagramIds);
        Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairs(
            Dictionary<string, DesignDB> designMap, IEnumerable<string> diagramIds);

        IEnumerable<string> LiveDesignIds { get; }
        IEnumerable<ICircuitDesign> LiveDesigns { get; }
        bool ContainsLiveDesign(string designId);
        void Repair(string appID);
        /// <summary>
        /// Increase, Decrease, test and remove each take a designId and entityId pair;
        /// ModifiedShareEntity also has an overload by entityId alone.
        /// </summary>
        void IncreaseModifiedShareEntity(string designId,
            string entityId);
        void DecreaseModifiedShareEntity(string designId, string entityId);
        bool ModifiedShareEntity(string designId, string entityId);
        bool ModifiedShareEntity(string entityId);
        void RmvModifiedShareEntity(string designId, string entityId);
        void ClearModifiedShareEntityMgr();
        ProjectSetting Setting { get; set; }
        Report.ReportFactory CacheReportFactory { get; set; }

        bool UpdatedCodeManagerFlag { get; set; }

        bool ReadOnly { get; set; }
    }
}
