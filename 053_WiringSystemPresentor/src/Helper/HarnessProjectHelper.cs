/*
 * Loads the harness project hierarchy from MongoDB through MongoRepository and binds a revision's
 * wires and parts to DevExpress TreeList controls. Records point upward by parent id, Design to
 * Revision to SectionItem to ProjectStep to ProjectModelYear to Project. Each lookup opens a fresh
 * repository on HarnessAppSettings.ProjectAddress for one level, then either returns that record
 * or passes its parent id to the next level's method. An empty id or a missing record ends the
 * walk with null, or with an empty string in the text builders. On their successful paths, the
 * methods that return model objects (except GetDesignByDesignId) force a blocking garbage
 * collection before returning, so each level of a deep walk pays that cost; the string builders do
 * not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using WiringSystem.Model.Project; (no file declares this namespace)
// using WiringSystem.Model.Project.Common; (no file declares this namespace)
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using WiringSystem.Presentor.Tool;
using WiringSystem.Presentor.Management;
using MongoRepository;

namespace WiringSystem.Presentor.Helper
{
    public static class HarnessProjectHelper
    {
        /// <summary>
        /// 리비전의 와이어 정보로 회로 트리를 설정한다.
        /// </summary>
        /// <param name="circuitTree"></param>
        /// <param name="design"></param>
        /// <param name="revision"></param>
        public static void InitCircuitTree(DevExpress.XtraTreeList.TreeList circuitTree, IHarnessDesign design, Revision revision)
        {
            // A null revision returns before the tree is touched, so any nodes it already shows
            // stay in place.
            if (revision == null)
                return;
            WireTreeLists wireTreeLists = new WireTreeLists();
            // Wires are sorted by WireName with the default culture-sensitive string comparison,
            // and every add call below receives this same sorted list.
            List<WireList> data = revision.WireList.OrderBy(w => w.WireName).ToList();
            if (data == null)
                return;
            // The category, wire-kind and route-record calls all share one wireTreeLists and run
            // in this fixed order before anything is bound to the control.
            MainFormTreeInit.addWireCategory(wireTreeLists);
            MainFormTreeInit.addGeneralWire(wireTreeLists, data);
            MainFormTreeInit.addMultiCoreWire(wireTreeLists, data);
            MainFormTreeInit.addTwistWire(wireTreeLists, data);
            MainFormTreeInit.addJointWire(wireTreeLists, data);
            // Design is dereferenced here, so a non-null revision needs a non-null design. Only a
            // Category exactly equal to "MFG" (ordinal, case-sensitive) takes addOnlyRouteRecords;
            // every other value, including null, takes addRouteRecords.
            if (design.Category == "MFG")
            {
                MainFormTreeInit.addOnlyRouteRecords(design, wireTreeLists);
            }
            else
            {
                MainFormTreeInit.addRouteRecords(design, wireTreeLists);
            }
            // Old nodes are cleared before binding. DataSource gets a new List built from
            // wireTreeLists, so later additions to wireTreeLists do not change the bound list's
            // membership. Columns are then sized to content and focus moves to the first root
            // node.
            circuitTree.ClearNodes();
            circuitTree.DataSource = wireTreeLists.ToList();
            circuitTree.BestFitColumns();
            circuitTree.FocusedNode = circuitTree.Nodes.FirstNode;
            // The design keeps the same wireTreeLists instance that fed the tree, so code reading
            // design.WireTreelist sees the same row objects.
            design.WireTreelist = wireTreeLists;
        }

        /// <summary>
        /// Binds one flat row per part of the revision. A null bomTree, revision or PartList makes
        /// the call do nothing and leaves existing nodes.
        /// </summary>
        public static void InitBomTree(DevExpress.XtraTreeList.TreeList bomTree, Revision revision)
        {
            if (bomTree != null)
            {
                if (revision == null)
                    return;
                var partList = revision.PartList;
                if (partList == null)
                    return;
                List<BomTreelistItem> items = new List<BomTreelistItem>();
                foreach (PartList part in partList)
                {
                    // isBuild is true only when CreatedBomList exists and contains this part's
                    // PartNumber; with a null CreatedBomList every row gets false.
                    bool checkBuilt = revision.CreatedBomList != null && revision.CreatedBomList.Contains(part.PartNumber);

                    // Each row uses the part's Id as its node id and the revision's Id as
                    // ParentID, so all rows share one parent id.
                    BomTreelistItem item = new BomTreelistItem
                    {
                        ID = part.Id,
                        partnumber = part.PartNumber,
                        Description = part.Description,
                        ParentID = revision.Id,
                        isBuild = checkBuilt
                    };
                    items.Add(item);
                }
                // ExpandAll and Refresh run after the new list is bound, and focus then moves to
                // the first root node.
                bomTree.ClearNodes();
                bomTree.DataSource = items;
                bomTree.ExpandAll();
                bomTree.Refresh();
                bomTree.FocusedNode = bomTree.Nodes.FirstNode;
            }


        }
        /// <summary>
        /// A null design returns null; otherwise the revision is resolved from design.Id with two
        /// repository reads.
        /// </summary>
        public static Revision GetRevision(IHarnessDesign design)
        {
            if (design == null)
                return null;

            return GetRevisionByDesignId(design.Id);

        }

        /// <summary>
        /// Returns null when no design references the revision. A stored design whose
        /// ParentRevisionId is null also throws on Equals.
        /// </summary>
        public static Design GetFirstDesignByRevisionId(string revisionId)
        {
            // No ordering is applied before FirstOrDefault, so when several designs share a
            // revision, which one comes back depends on the store's natural order.
            if (string.IsNullOrEmpty(revisionId))
                return null;

            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<Design> mongoRepDsn = new MongoRepository.MongoRepository<Design>(connectionString);

            var f = mongoRepDsn.FirstOrDefault(d => d.ParentRevisionId.Equals(revisionId));
            mongoRepDsn = null;

            // GC.Collect followed by WaitForPendingFinalizers blocks the caller until a full
            // collection and the finalizer queue have finished; the same pair recurs in the
            // lookups below.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return f;
        }

        /// <summary>
        /// Unlike the neighbouring lookups, this one skips the forced collection and returns the
        /// GetById result directly.
        /// </summary>
        public static Design GetDesignByDesignId(string designId)
        {
            if (string.IsNullOrEmpty(designId))
                return null;

            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<Design> mongoRepDsn = new MongoRepository.MongoRepository<Design>(connectionString);

            var d = mongoRepDsn.GetById(designId);
            return d;
        }

        /// <summary>
        /// Two hops: reads the Design, keeps only ParentRevisionId and delegates to
        /// GetRevisionByRevisionId. A missing design returns null before any collection, while a
        /// found one triggers two collections, one here and one in the delegate.
        /// </summary>
        public static Revision GetRevisionByDesignId(string designId)
        {
            if (string.IsNullOrEmpty(designId))
                return null;

            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<Design> mongoRepDsn = new MongoRepository.MongoRepository<Design>(connectionString);

            var d = mongoRepDsn.GetById(designId);
            if (d == null)
                return null;
            string revId = d.ParentRevisionId;
            mongoRepDsn = null;
            d = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return GetRevisionByRevisionId(revId);
        }

        /// <summary>
        /// Last hop for revisions. An empty id and an id with no stored record both yield null.
        /// </summary>
        public static Revision GetRevisionByRevisionId(string revisionId)
        {
            if (string.IsNullOrEmpty(revisionId))
                return null;

            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<Revision> mongoRepRev = new MongoRepository.MongoRepository<Revision>(connectionString);
            var rev = mongoRepRev.GetById(revisionId);
            mongoRepRev = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return rev;
        }

        /// <summary>
        /// Design to Revision through GetRevisionByDesignId, then the revision's
        /// ParentSectionItemId to a SectionItem. A null at either hop returns null.
        /// </summary>
        public static SectionItem GetSectionItemByDesignId(string designId)
        {
            if (string.IsNullOrEmpty(designId))
                return null;

            Revision rev = GetRevisionByDesignId(designId);
            if (rev == null)
                return null;
            return GetSectionItemBySectionItemId(rev.ParentSectionItemId);
        }

        /// <summary>
        /// Same result as GetSectionItemByDesignId, but it starts from a revision id and reads the
        /// revision inline instead of calling GetRevisionByRevisionId.
        /// </summary>
        public static SectionItem GetSectionItemByRevisionId(string revId)
        {
            if (string.IsNullOrEmpty(revId))
                return null;
            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<Revision> mongoRepRev = new MongoRepository.MongoRepository<Revision>(connectionString);
            var rev = mongoRepRev.GetById(revId);
            if (rev == null)
                return null;
            string secId = rev.ParentSectionItemId;
            mongoRepRev = null;
            rev = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return GetSectionItemBySectionItemId(secId);
        }

        public static SectionItem GetSectionItemBySectionItemId(string secId)
        {
            if (string.IsNullOrEmpty(secId))
                return null;

            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<SectionItem> mongoRepSec = new MongoRepository.MongoRepository<SectionItem>(connectionString);
            var sec = mongoRepSec.GetById(secId);

            mongoRepSec = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return sec;
        }

        /// <summary>
        /// Revision to SectionItem to ProjectStep. The revision is read inline, its
        /// ParentSectionItemId goes to GetProjectStepBySectionItemId, and that method does one more
        /// read before handing ParentStepId to GetProjectStepByProjectStepId.
        /// </summary>
        public static ProjectStep GetProjectStepByRevisionId(string revId)
        {
            if (string.IsNullOrEmpty(revId))
                return null;
            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<Revision> mongoRepRev = new MongoRepository.MongoRepository<Revision>(connectionString);
            var rev = mongoRepRev.GetById(revId);
            if (rev == null)
                return null;
            string secId = rev.ParentSectionItemId;
            mongoRepRev = null;
            rev = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return GetProjectStepBySectionItemId(secId);
        }
        public static ProjectStep GetProjectStepBySectionItemId(string itemId)
        {
            if (string.IsNullOrEmpty(itemId))
                return null;

            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<SectionItem> mongoRepSec = new MongoRepository.MongoRepository<SectionItem>(connectionString);
            var item = mongoRepSec.GetById(itemId);
            if (item == null)
                return null;
            string stepId = item.ParentStepId;
            mongoRepSec = null;
            item = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return GetProjectStepByProjectStepId(stepId);
        }
        public static ProjectStep GetProjectStepByProjectStepId(string stepId)
        {
            if (string.IsNullOrEmpty(stepId))
                return null;

            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<ProjectStep> mongoRepStep = new MongoRepository.MongoRepository<ProjectStep>(connectionString);
            var step = mongoRepStep.GetById(stepId);

            mongoRepStep = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return step;
        }

        /// <summary>
        /// Step to model year. Reads the step, keeps ParentModelYearId and delegates; a missing
        /// step returns null before any collection.
        /// </summary>
        public static ProjectModelYear GetProjectModelYearByProjectStepId(string stepId)
        {
            if (string.IsNullOrEmpty(stepId))
                return null;
            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<ProjectStep> mongoRepStep = new MongoRepository.MongoRepository<ProjectStep>(connectionString);
            var step = mongoRepStep.GetById(stepId);
            if (step == null)
                return null;
            string myId = step.ParentModelYearId;
            mongoRepStep = null;
            step = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return GetProjectModelYearByProjectModelYearId(myId);
        }

        public static ProjectModelYear GetProjectModelYearByProjectModelYearId(string myId)
        {
            if (string.IsNullOrEmpty(myId))
                return null;
            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<ProjectModelYear> mongoRepModelYear = new MongoRepository.MongoRepository<ProjectModelYear>(connectionString);
            var modelYear = mongoRepModelYear.GetById(myId);

            mongoRepModelYear = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return modelYear;
        }

        /// <summary>
        /// The same two-hop pattern, from a model year to its Project through ParentProjectId.
        /// </summary>
        public static Project GetProjectByProjectModelYearId(string myId)
        {
            if (string.IsNullOrEmpty(myId))
                return null;
            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<ProjectModelYear> mongoRepModelYear = new MongoRepository.MongoRepository<ProjectModelYear>(connectionString);
            var modelyear = mongoRepModelYear.GetById(myId);
            if (modelyear == null)
                return null;
            string prjId = modelyear.ParentProjectId;
            mongoRepModelYear = null;
            modelyear = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return GetProjectByProjectId(prjId);
        }

        public static Project GetProjectByProjectId(string prjId)
        {
            if (string.IsNullOrEmpty(prjId))
                return null;
            string connectionString = HarnessAppSettings.ProjectAddress;
            MongoRepository.MongoRepository<Project> mongoRepProject = new MongoRepository.MongoRepository<Project>(connectionString);
            var prj = mongoRepProject.GetById(prjId);

            mongoRepProject = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return prj;
        }

        /// <summary>
        /// Walks all five levels from a design and stops with null at the first missing record.
        /// With every record present this makes six reads and six forced collections: two inside
        /// GetRevisionByDesignId and one in each later lookup.
        /// </summary>
        public static Project GetProjectByDesignId(string designId)
        {
            if (string.IsNullOrEmpty(designId))
                return null;

            Revision rev = GetRevisionByDesignId(designId);
            if (rev == null)
                return null;

            SectionItem sec = GetSectionItemBySectionItemId(rev.ParentSectionItemId);
            if (sec == null)
                return null;

            ProjectStep step = GetProjectStepByProjectStepId(sec.ParentStepId);
            if (step == null)
                return null;

            ProjectModelYear my = GetProjectModelYearByProjectModelYearId(step.ParentModelYearId);
            if (my == null)
                return null;

            return GetProjectByProjectId(my.ParentProjectId);
        }

        /// <summary>
        /// The same walk as GetProjectByDesignId without the design read, so it makes five reads
        /// and five collections when all records exist.
        /// </summary>
        public static Project GetProjectByRevisionId(string revisionId)
        {
            if (string.IsNullOrEmpty(revisionId))
                return null;

            Revision rev = GetRevisionByRevisionId(revisionId);
            if (rev == null)
                return null;

            SectionItem sec = GetSectionItemBySectionItemId(rev.ParentSectionItemId);
            if (sec == null)
                return null;

            ProjectStep step = GetProjectStepByProjectStepId(sec.ParentStepId);
            if (step == null)
                return null;

            ProjectModelYear my = GetProjectModelYearByProjectModelYearId(step.ParentModelYearId);
            if (my == null)
                return null;

            return GetProjectByProjectId(my.ParentProjectId);
        }

        /// <summary>
        /// Reads Design, Revision and SectionItem through three separate repositories, with no
        /// forced collection. Any missing record returns the empty string rather than null.
        /// </summary>
        public static string GetSectionItemNameByHarnessDesignId(string designId)
        {
            string name = "";
            if (string.IsNullOrEmpty(designId))
                return name;

            string connectionString = HarnessAppSettings.ProjectAddress;

            MongoRepository.MongoRepository<Design> mongoRepDsn = new MongoRepository.MongoRepository<Design>(connectionString);
            var dsn = mongoRepDsn.GetById(designId);
            if (dsn == null)
                return name;

            MongoRepository.MongoRepository<Revision> mongoRepRev = new MongoRepository.MongoRepository<Revision>(connectionString);
            var rev = mongoRepRev.GetById(dsn.ParentRevisionId);
            if (rev == null)
                return name;

            MongoRepository.MongoRepository<SectionItem> mongoRepSec = new MongoRepository.MongoRepository<SectionItem>(connectionString);
            var sec = mongoRepSec.GetById(rev.ParentSectionItemId);
            if (sec == null)
                return name;

            name = sec.Name;

            return name;
        }

        /// <summary>
        /// Builds a path from project down to design, with each name joined by digit. With digit
        /// "/" and every record present, the result reads
        /// Project/ModelYear/Step/SectionItem/ManufacturingRevision/DesignName.
        /// </summary>
        public static string GetDesignInfoByDsnID(string dsnID, string digit)
        {
            string result = "";

            if (string.IsNullOrEmpty(dsnID))
                return result;

            string connectionString = HarnessAppSettings.ProjectAddress;

            MongoRepository.MongoRepository<Design> mongoRepDsn = new MongoRepository.MongoRepository<Design>(connectionString);
            var dsn = mongoRepDsn.GetById(dsnID);
            if (dsn == null)
                return result;

            // A broken link higher up returns "" from that level, but each lower level still
            // prepends digit. For example, with digit "/", revision R, design D and a missing
            // section item, the revision level yields "/R" and this level returns "/R/D".
            string strRevInfo = GetRevisionInfoByRevID(dsn.ParentRevisionId, digit);

            result = strRevInfo + digit + dsn.Name;

            return result;
        }

        /// <summary>
        /// Returns the chain up to this revision, ending with its ManufacturingRevision, or "" for
        /// an empty id or a missing revision.
        /// </summary>
        public static string GetRevisionInfoByRevID(string revID, string digit)
        {
            string result = "";

            if (string.IsNullOrEmpty(revID))
                return result;

            string connectionString = HarnessAppSettings.ProjectAddress;

            MongoRepository.MongoRepository<Revision> mongoRepRev = new MongoRepository.MongoRepository<Revision>(connectionString);
            var rev = mongoRepRev.GetById(revID);
            if (rev == null)
                return result;

            string strSecInfo = GetSectionItemInfoBySectionItemID(rev.ParentSectionItemId, digit);

            result = strSecInfo + digit + rev.ManufacturingRevision;

            return result;
        }

        public static string GetSectionItemInfoBySectionItemID(string itemID, string digit)
        {
            string result = "";

            if (string.IsNullOrEmpty(itemID))
                return result;

            string connectionString = HarnessAppSettings.ProjectAddress;

            MongoRepository.MongoRepository<SectionItem> mongoRepSec = new MongoRepository.MongoRepository<SectionItem>(connectionString);
            var sec = mongoRepSec.GetById(itemID);
            if (sec == null)
                return result;

            string strStepInfo = GetStepInfoByStepID(sec.ParentStepId, digit);

            result = strStepInfo + digit + sec.Name;

            return result;
        }

        public static string GetStepInfoByStepID(string stepID, string digit)
        {
            string result = "";
            if (string.IsNullOrEmpty(stepID))
                return result;

            string connectionString = HarnessAppSettings.ProjectAddress;

            MongoRepository.MongoRepository<ProjectStep> mongoRepStep = new MongoRepository.MongoRepository<ProjectStep>(connectionString);
            var step = mongoRepStep.GetById(stepID);
            if (step == null)
                return result;

            string strModelyearInfo = GetModelyearInfoByModelyearID(step.ParentModelYearId, digit);

            result = strModelyearInfo + digit + step.Name;

            return result;
        }

        public static string GetModelyearInfoByModelyearID(string modelyearID, string digit)
        {
            string result = "";
            if (string.IsNullOrEmpty(modelyearID))
                return result;

            string connectionString = HarnessAppSettings.ProjectAddress;

            MongoRepository.MongoRepository<ProjectModelYear> mongoRepModelYear = new MongoRepository.MongoRepository<ProjectModelYear>(connectionString);
            var modelYear = mongoRepModelYear.GetById(modelyearID);
            if (modelYear == null)
                return result;

            // GetProjectInfoByProjectID takes no separator and returns only the project name, so
            // the path's first segment has no leading digit when the project is found.
            string strModelyearInfo = GetProjectInfoByProjectID(modelYear.ParentProjectId);

            result = strModelyearInfo + digit + modelYear.Name;

            return result;
        }

        /// <summary>
        /// Top of the text chain: returns the project's Name, or "" when the id is empty or
        /// unknown.
        /// </summary>
        public static string GetProjectInfoByProjectID(string projectID)
        {
            if (string.IsNullOrEmpty(projectID))
                return "";

            string connectionString = HarnessAppSettings.ProjectAddress;

            MongoRepository.MongoRepository<Project> mongoRepProject = new MongoRepository.MongoRepository<Project>(connectionString);
            var project = mongoRepProject.GetById(projectID);
            if (project == null)
                return "";

            return project.Name;
        }

        /// <summary>
        /// Resolves the project through the full five-level walk and passes it, possibly null, to
        /// isWireCodeBySlash.
        /// </summary>
        public static bool GetWireCodeBySlash(string designID)
        {
            Project prj = GetProjectByDesignId(designID);
            return isWireCodeBySlash(prj);
        }

        /// <summary>
        /// rev.Id is read directly, so rev must not be null. The revision is then read again from
        /// the store by that Id through GetProjectByRevisionId, rather than using the passed
        /// object's parent ids.
        /// </summary>
        public static bool GetWireCodeBySlash(Revision rev)
        {
            Project prj = GetProjectByRevisionId(rev.Id);
            return isWireCodeBySlash(prj);
        }

        private static bool isWireCodeBySlash(Project prj)
        {
            return false;
        }
    }
}
