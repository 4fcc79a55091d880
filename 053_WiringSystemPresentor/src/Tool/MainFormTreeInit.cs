/*
 * Builds the row lists that DevExpress TreeList controls bind to. Project trees are read from
 * MongoDB and flattened into ProjectTreeItem rows, where each row carries its own ID and its
 * parent's ID. The levels run model year, step, section item, revision and design, and designs are
 * filtered by the viewer's team and rights. Wire trees are assembled the same way into
 * WireTreeItem rows under three fixed category roots created by addWireCategory, which has to run
 * before the multicore, twist and joint builders. addRouteRecords and addOnlyRouteRecords run
 * after those builders, because they scan the finished wire rows, add route rows beneath them and
 * replace the design's CircuitPairList.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraSplashScreen;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoRepository;
using WiringSystem.Model;

using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
// using WiringSystem.Presentor.ManageForm; (no file declares this namespace)
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;

using Lemonade.Mathmatics;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Helper.Models; (no file declares this namespace)

namespace WiringSystem.Presentor.Tool
{
    public static class MainFormTreeInit
    {

        /// <summary>
        /// Appends every project name, sorted by name, to the combo box. Items already present are
        /// kept, so calling this twice lists each project twice.
        /// </summary>
        public static void InitDataProject(ComboBox btnEditSelProject)
        {
            var repoPrjs = new MongoRepository<Project>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Name);
            foreach (var prj in repoPrjs)
            {
                btnEditSelProject.Items.Add(prj.Name);
            }
        }

        /// <summary>
        /// Resolves the project named by the first segment of selProject, a '/'-separated path of
        /// up to five parts: project, model year, step, section item and revision. It then hands
        /// the rest to Navigation. Returns an empty string on success and otherwise a message for
        /// the user. _lv sets how many levels become rows: with 5 designs are included, and with 2
        /// only model years and steps are.
        /// </summary>
        public static string NavigationProject(TreeList tl_Project, string formCategory, UserMgr_M userInfo, string selProject, int _lv = 5)
        {
            // With no server, nothing is loaded, the tree keeps its current data and no message is
            // returned.
            if (!HarnessAppSettings.IsServerActivated) return string.Empty;

            // Any wait form already open is closed first, so only one loading panel is shown.
            if ((SplashScreenManager.Default != null)) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Project Tree");
            SplashScreenManager.Default.SetWaitFormDescription("Configuring the project tree(" + selProject + ")");


            // Split always yields at least one element, so "PRJ/MY1/STEP" gives "PRJ", and a path
            // with no '/' is used whole as the project name.
            string projectName = selProject.Split('/').IsValidIndex(0) ? selProject.Split('/')[0] : selProject;
            var selPrj =
                new MongoRepository<Project>(HarnessAppSettings.ProjectAddress).FirstOrDefault(
                db => db.Name.Equals(projectName));
            // An unknown project empties the tree, closes the wait form and returns a message.
            if (selPrj == null)
            {
                tl_Project.DataSource = null;
                if ((SplashScreenManager.Default != null)) SplashScreenManager.CloseForm();
                return "Could you please check the project name?";
            }

            // Navigation's message, or an empty string, is passed back unchanged once the wait
            // form is closed.
            string error = Navigation(tl_Project, userInfo, selPrj.Id, selProject, formCategory, _lv);

            if ((SplashScreenManager.Default != null)) SplashScreenManager.CloseForm();

            return error;
        }

        /// <summary>
        /// Walks the hierarchy one level at a time. Each level is queried only under the IDs
        /// collected at the level above, and is narrowed by name when the path gives that segment.
        /// If a named segment matches nothing, the method returns a message before the tree's
        /// DataSource is set, so the tree keeps whatever it showed before. Success returns an empty
        /// string.
        /// </summary>
        static string Navigation(TreeList tree, UserMgr_M userInfo, string projectId, string selProject,string formCategory, int _lv)
        {
            List<string> userIds;
            // Missing segments become empty strings, which turns off the name filter for that
            // level. Segments after the fifth are ignored.
            var picks = selProject.Split('/');
            var projectStr = picks.IsValidIndex(0) ? picks[0] : string.Empty;
            var modelYearStr = picks.IsValidIndex(1) ? picks[1] : string.Empty;
            var stepStr = picks.IsValidIndex(2) ? picks[2] : string.Empty;
            var sectionItemStr = picks.IsValidIndex(3) ? picks[3] : string.Empty;
            var revisionStr = picks.IsValidIndex(4) ? picks[4] : string.Empty;

            // Any category other than BRANCH is treated as MFG, the category pnlConfigRevision
            // stores for a harness revision. Revisions and designs are then filtered by that
            // single value.
            string tlCategory = formCategory.Equals(DesignCategory.BRANCH.ToString()) ? DesignCategory.BRANCH.ToString() : DesignCategory.MFG.ToString();
            ProjectTreeLists projectTreeLists = new ProjectTreeLists();
            var projectIdQuery = MongoDB.Driver.Builders.Query.EQ("ParentProjectId", projectId);
            var modelyearQuery = MongoDB.Driver.Builders.Query.EQ("Name", modelYearStr);
            var q = projectIdQuery;

            if (!string.IsNullOrEmpty(modelYearStr)) q = MongoDB.Driver.Builders.Query.And(projectIdQuery, modelyearQuery);
            var modelyearIDs = new List<BsonValue>();
            // SetFields loads only the listed fields, so any other property of the returned model
            // years keeps its default value.
            var repoModelyear = new MongoRepository<ProjectModelYear>(HarnessAppSettings.ProjectAddress).Collection.Find(q).SetFields("_id", "Name", "Description");

            // Count() runs a count on the server. It is only consulted when a model year name was
            // actually given.
            if (!string.IsNullOrEmpty(modelYearStr) && repoModelyear.Count()==0)
                return "Could you please check the project modelyear name?";

            var list_modelyears = repoModelyear.OrderBy(db => db.Id);
            foreach (var modelyear in list_modelyears)
            {
                // IDs are collected whether or not the row is added, so deeper levels are still
                // queried when _lv hides this one. Model years get "0" as their parent, and the
                // project itself is never added as a row.
                if (_lv > 0) projectTreeLists.Add(new ProjectTreeItem(modelyear.Id, modelyear.Name, modelyear.Description, TreeNodeNames.ModelYear, "0", "", ""));
                modelyearIDs.Add(modelyear.Id);
            }

            // An $in over an empty list matches nothing. A project with no model years therefore
            // yields no steps, items, revisions or designs.
            var stepQuery = MongoDB.Driver.Builders.Query.In("ParentModelYearId", modelyearIDs);
            var stepNameQuery = MongoDB.Driver.Builders.Query.EQ("Name", stepStr);
            var sq = stepQuery;
            
            if (!string.IsNullOrEmpty(stepStr)) sq = MongoDB.Driver.Builders.Query.And(stepQuery, stepNameQuery);
            var stepIDs = new List<BsonValue>();
            var repoSteps = new MongoRepository<ProjectStep>(HarnessAppSettings.ProjectAddress).Collection.Find(sq).SetFields("_id", "Name", "Description", "ParentModelYearId");

            if (!string.IsNullOrEmpty(stepStr) && repoSteps.Count()==0)
                return "Could you please check the project step name?";


            var list_steps = repoSteps.OrderBy(db => db.Id);
            foreach (var step in list_steps)
            {
                if (_lv > 1) projectTreeLists.Add(new ProjectTreeItem(step.Id, step.Name, step.Description, TreeNodeNames.Step, step.ParentModelYearId, "", ""));
                stepIDs.Add(step.Id);
            }
            var sectionItemQuery = MongoDB.Driver.Builders.Query.In("ParentStepId", stepIDs);
            var sectionItemNameQuery = MongoDB.Driver.Builders.Query.EQ("Name", sectionItemStr);
            var si = sectionItemQuery;
           
            // Same pattern as the levels above: the name filter is ANDed with the parent filter
            // only when the path gives a section item.
            if (!string.IsNullOrEmpty(sectionItemStr)) si = MongoDB.Driver.Builders.Query.And(sectionItemQuery, sectionItemNameQuery);
            var itemIDs = new List<BsonValue>();
            var repoItems = new MongoRepository<SectionItem>(HarnessAppSettings.ProjectAddress).Collection.Find(si).SetFields("_id", "PartNumber", "Name", "Description", "ParentStepId");

            if (!string.IsNullOrEmpty(sectionItemStr) && repoItems.Count()==0)
                return "Could you please check the project sectionItem name?";

            // Section items are ordered by part number, while every other level is ordered by Id.
            var list_items = repoItems.OrderBy(db => db.PartNumber);
            foreach (var item in list_items)
            {
                if (_lv > 2) projectTreeLists.Add(new ProjectTreeItem(item.Id, item.Name, item.Description, TreeNodeNames.SectionItem, item.ParentStepId, "", ""));
                itemIDs.Add(item.Id);
            }

            var revisionQuery = MongoDB.Driver.Builders.Query.In("ParentSectionItemId", itemIDs);
            // The revision segment is matched against ManufacturingRevision, which is also the
            // text the revision row displays.
            var revisionNameQuery = MongoDB.Driver.Builders.Query.EQ("ManufacturingRevision", revisionStr);
            var revisionCategory = MongoDB.Driver.Builders.Query.EQ("Category", tlCategory);
            // The category filter is always applied. When a revision segment is given, the name
            // filter is added to it at the next step.
            var rq = MongoDB.Driver.Builders.Query.And(revisionQuery, revisionCategory);
          
            if (!string.IsNullOrEmpty(revisionStr)) rq = MongoDB.Driver.Builders.Query.And(revisionQuery, revisionNameQuery, revisionCategory);
            var revisionIDs = new List<BsonValue>();
            var repoRevisions = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).Collection.Find(rq).SetFields("_id", "ManufacturingRevision", "Description", "ParentSectionItemId", "Category");

            if (!string.IsNullOrEmpty(revisionStr) && repoRevisions.Count()==0)
                return "Could you please check the project revision name?";


            var list_revisions = repoRevisions.OrderBy(db => db.Id);
            foreach (var revision in list_revisions)
            {
                // Revision rows carry their category in the sixth argument; rows for the higher
                // levels leave it empty.
                if (_lv > 3) projectTreeLists.Add(new ProjectTreeItem(revision.Id, revision.ManufacturingRevision, revision.Description, TreeNodeNames.Revision, revision.ParentSectionItemId, revision.Category, ""));
                revisionIDs.Add(revision.Id);
            }

            // The path has no design segment, so every design of the collected revisions in the
            // chosen category is loaded.
            var designQuery = MongoDB.Driver.Builders.Query.And(MongoDB.Driver.Builders.Query.In("ParentRevisionId", revisionIDs), MongoDB.Driver.Builders.Query.EQ("Category", tlCategory));
            var repoDesigns = new MongoRepository<Design>(HarnessAppSettings.ProjectAddress).Collection.Find(designQuery).SetFields("_id", "Name", "Description", "ParentRevisionId", "Category","SheetInformation");


            // Gathers the distinct creator IDs first, skipping designs that lack sheet info, a
            // creator or a user id. The creators can then be fetched in a single query instead of
            // one per design.
            userIds = new List<string>();
            foreach (var ds in repoDesigns)
            {
                if (ds == null) continue;
                if (ds.SheetInformation == null) continue;
                if (ds.SheetInformation.Creator == null) continue;
                if (string.IsNullOrEmpty(ds.SheetInformation.Creator.UserId)) continue;
                if (!userIds.Contains(ds.SheetInformation.Creator.UserId))
                    userIds.Add(ds.SheetInformation.Creator.UserId);
            }


            var list_designs = repoDesigns.OrderBy(db => db.Id);
            // The fetched users are searched in memory below, by comparing ids.
            var users = HarnessAppSettings.UserAuthManagerDB.Finds<UserMgr_M>(u=>userIds.Contains(u.Id));
            foreach (var design in list_designs)
            {
                string ds_category = design.Category;
                string ds_team = "";
                bool isVisible = true;
                // Visibility rules, applied in order. A viewer whose team is not "MD001" sees only
                // designs whose creator is on their own team. A creator team of "VIETNAM_PT" makes
                // the design visible again unless the viewer's team is "PD001". User id
                // "0100000001" sees everything, and auth "ADMIN" sees everything even when the
                // creator is unknown. Example: a viewer on team A with auth USER looking at a
                // design by team B is hidden.
                if (userInfo != null)
                {
                    // A design with no creator id, or whose creator is not found, stays visible
                    // with an empty team.
                    if (!string.IsNullOrEmpty(design.SheetInformation?.Creator?.UserId))
                    {
                        
                        var creator = users.Find(du => du.Id == design.SheetInformation.Creator.UserId);
                        if (creator != null)
                        {
                            ds_team = creator.UserTeam;

                            if (!userInfo.UserTeam.Equals("MD001"))
                                isVisible = creator.UserTeam.Equals(userInfo.UserTeam);

                            if (creator.UserTeam.Equals("VIETNAM_PT") && !userInfo.UserTeam.Equals("PD001"))
                                isVisible = true;

                            if (userInfo.UserId.Equals("0100000001"))
                                isVisible = true;
                        }
                        
                    }
                    if (userInfo.UserAuth.Equals("ADMIN")) isVisible = true;
                }

                // Designs become rows only at _lv 5. A hidden design leaves its revision row in
                // place.
                if (isVisible && _lv > 4) 
                {
                    projectTreeLists.Add(new ProjectTreeItem(design.Id, design.Name, design.Description,
                        TreeNodeNames.Design, design.ParentRevisionId, ds_category,
                        ds_team));
                }

            }

            // The flat array is bound, the first node gets focus and the columns are sized to
            // their content.
            tree.DataSource = projectTreeLists.ToArray();
            tree.FocusedNode = tree.Nodes.FirstNode;
            tree.Select();

            tree.BestFitColumns();
            // ForceInitialize builds the control's nodes now, and the FindNodeByFieldValue lookups
            // below search those nodes.
            tree.ForceInitialize();
            
            // Expands the node of each named path segment in turn. A level that _lv kept out of
            // the rows has no node, so FindNodeByFieldValue returns null and nothing is expanded
            // there.
            if (!string.IsNullOrEmpty(modelYearStr))
            {
                var modelyearInfo = repoModelyear.SingleOrDefault(m => m.Name == modelYearStr);
                if (modelyearInfo != null)
                {
                    var selNode = tree.FindNodeByFieldValue("ID", modelyearInfo.Id);
                    if (selNode != null) selNode.Expanded = true;
                    
                }
            }
            if (!string.IsNullOrEmpty(stepStr))
            {
                var stepInfo = repoSteps.SingleOrDefault(s => s.Name == stepStr);
                if (stepInfo != null)
                {
                    var selNode = tree.FindNodeByFieldValue("ID", stepInfo.Id);
                    if (selNode != null) selNode.Expanded = true;
                    
                }
            }  
            
            if (!string.IsNullOrEmpty(sectionItemStr))
            {
                var sectionItemInfo = repoItems.SingleOrDefault(s => s.Name == sectionItemStr);

                if (sectionItemInfo != null)
                {
                    TreeListNode item =
                        tree.FindNodeByFieldValue("ID", sectionItemInfo.Id);
                    if (item != null) item.Expanded = true;
                }
            }

            if (!string.IsNullOrEmpty(revisionStr))
            {
                // The revision is looked up by ManufacturingRevision, matching the filter used in
                // the query above.
                var revisionInfo = repoRevisions.SingleOrDefault(r => r.ManufacturingRevision == revisionStr);
                if (revisionInfo != null)
                {
                    TreeListNode rnode =
                        tree.FindNodeByFieldValue("ID", revisionInfo.Id);
                    if (rnode != null) rnode.Expanded = true;
                }
            }

            return string.Empty;
        }
        

        /// <summary>
        /// Builds the same five-level tree for one project, matched against the whole selProject
        /// string with no path handling. Unlike NavigationProject it reports nothing. An unknown
        /// project just closes the wait form and leaves the tree unchanged. _lv limits the levels
        /// exactly as in Navigation.
        /// </summary>
        public static void InitDataProject(TreeList tl_Project, string formCategory, UserMgr_M userInfo, string selProject, int _lv = 5)
        {
            if (!HarnessAppSettings.IsServerActivated) return;
            if ((SplashScreenManager.Default != null)) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Project Tree");
            SplashScreenManager.Default.SetWaitFormDescription("Configuring the project tree(" + selProject + ")");

            string tlCategory = formCategory.Equals(DesignCategory.BRANCH.ToString()) ? DesignCategory.BRANCH.ToString() : DesignCategory.MFG.ToString();
            ProjectTreeLists projectTreeLists = new ProjectTreeLists();
            var selPrj =
                new MongoRepository<Project>(HarnessAppSettings.ProjectAddress).FirstOrDefault(
                db => db.Name.Equals(selProject));

            // The wait form was opened just above, so it is closed here without the null check
            // used elsewhere.
            if (selPrj == null)
            {
                SplashScreenManager.CloseForm();
                return;
            }

            // Each ordered repository is enumerated once by its loop below. The parent-ID lists
            // built level by level decide which records are kept.
            var repoModelyears = new MongoRepository<ProjectModelYear>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);
            var repoSteps = new MongoRepository<ProjectStep>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);
            var repoItems = new MongoRepository<SectionItem>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.PartNumber);
            var repoRevisions = new MongoRepository<RevisionKey>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);
            var repoDesigns = new MongoRepository<Design>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);

            List<string> mdlList = new List<string>();
            // The IDs collected here feed the step filter. Steps whose model year is not in
            // mdlList are skipped.
            foreach (var modelyear in repoModelyears.Where(md => md.ParentProjectId.Equals(selPrj.Id)))
            {
                if (_lv > 0) projectTreeLists.Add(new ProjectTreeItem(modelyear.Id, modelyear.Name, modelyear.Description, TreeNodeNames.ModelYear, "0", "", ""));
                mdlList.Add(modelyear.Id);
            }

            List<string> stepList = new List<string>();
            foreach (var step in repoSteps.Where(st => mdlList.Contains(st.ParentModelYearId)))
            {
                if (_lv > 1) projectTreeLists.Add(new ProjectTreeItem(step.Id, step.Name, step.Description, TreeNodeNames.Step, step.ParentModelYearId, "", ""));
                stepList.Add(step.Id);
            }

            List<string> itemList = new List<string>();
            foreach (var item in repoItems.Where(sc => stepList.Contains(sc.ParentStepId)))
            {
                if (_lv > 2) projectTreeLists.Add(new ProjectTreeItem(item.Id, item.Name, item.Description, TreeNodeNames.SectionItem, item.ParentStepId, "", ""));

                itemList.Add(item.Id);
            }

            List<string> rvList = new List<string>();
            // A revision must match both the category and a collected section item.
            var revisions = repoRevisions.Where(rv => rv.Category.Equals(tlCategory) && itemList.Contains(rv.ParentSectionItemId));
            foreach (var revision in revisions)
            {
                if (_lv > 3) projectTreeLists.Add(new ProjectTreeItem(revision.Id, revision.ManufacturingRevision, revision.Description, TreeNodeNames.Revision, revision.ParentSectionItemId, revision.Category, ""));
                rvList.Add(revision.Id);
            }

            var designs = repoDesigns.Where(ds => ds.Category.Equals(tlCategory) && rvList.Contains(ds.ParentRevisionId));
            foreach (var design in designs)
            {
                string ds_category = design.Category;
                string ds_team = "";
                bool isVisible = true;
                if (userInfo != null)
                {
                    if (!string.IsNullOrEmpty(design.SheetInformation?.Creator?.UserId))
                    {
                        // The creator is looked up once per design with a creator id. Navigation,
                        // by contrast, fetches all creators in one query.
                        var creator = HarnessAppSettings.UserAuthManagerDB.Find<UserMgr_M>(
                    design.SheetInformation.Creator.UserId);
                        if (creator != null)
                        {
                            ds_team = creator.UserTeam;

                            
                            // Same visibility order as in Navigation: team match first, then the
                            // "VIETNAM_PT" exception, then user id "0100000001", then ADMIN.
                            if (!userInfo.UserTeam.Equals("MD001"))
                                isVisible = creator.UserTeam.Equals(userInfo.UserTeam);

                            if (creator.UserTeam.Equals("VIETNAM_PT") && !userInfo.UserTeam.Equals("PD001"))
                                isVisible = true;

                            if (userInfo.UserId.Equals("0100000001"))
                                isVisible = true;
                        }
                    }
                    if (userInfo.UserAuth.Equals("ADMIN")) isVisible = true;
                }

                if (isVisible && _lv > 4) projectTreeLists.Add(new ProjectTreeItem(design.Id, design.Name, design.Description,
                    TreeNodeNames.Design, design.ParentRevisionId, ds_category,
                    ds_team));
            }
            
            // Unlike Navigation, this path neither forces initialization nor expands any node.
            tl_Project.DataSource = projectTreeLists.ToArray();
            tl_Project.FocusedNode = tl_Project.Nodes.FirstNode;
            tl_Project.Select();

            tl_Project.BestFitColumns();

            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Builds a tree of every project without a wait form or level limit. Projects are the rows
        /// with parent "0", and each model year hangs under its project's ID. Revisions and designs
        /// are limited to the BRANCH or MFG category derived from formCategory.
        /// </summary>
        public static void InitDataProject(TreeList tl_Project, string formCategory, UserMgr_M userInfo)
        {
            if (!HarnessAppSettings.IsServerActivated) return;

            string tlCategory = formCategory.Equals(DesignCategory.BRANCH.ToString()) ? DesignCategory.BRANCH.ToString() : DesignCategory.MFG.ToString();

            ProjectTreeLists projectTreeLists = new ProjectTreeLists();

            var repoPrjs = new MongoRepository<Project>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);
            var repoModelyears = new MongoRepository<ProjectModelYear>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);
            var repoSteps = new MongoRepository<ProjectStep>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);
            var repoItems = new MongoRepository<SectionItem>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.PartNumber);
            var repoRevisions = new MongoRepository<RevisionKey>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);
            var repoDesigns = new MongoRepository<Design>(HarnessAppSettings.ProjectAddress).OrderBy(db => db.Id);

            foreach (var prj in repoPrjs)
            {
                projectTreeLists.Add(new ProjectTreeItem(prj.Id, prj.Name, prj.Description, TreeNodeNames.Project, "0", "", ""));
            }

            foreach (var modelyear in repoModelyears)
            {
                projectTreeLists.Add(new ProjectTreeItem(modelyear.Id, modelyear.Name, modelyear.Description, TreeNodeNames.ModelYear, modelyear.ParentProjectId, "", ""));
            }

            foreach (var step in repoSteps)
            {
                projectTreeLists.Add(new ProjectTreeItem(step.Id, step.Name, step.Description, TreeNodeNames.Step, step.ParentModelYearId, "", ""));
            }

            foreach (var item in repoItems)
            {
                projectTreeLists.Add(new ProjectTreeItem(item.Id, item.Name, item.Description, TreeNodeNames.SectionItem, item.ParentStepId, "", ""));
            }
            
            // Only revisions of the chosen category are added. Designs under a revision of the
            // other category are left out at the next step, because their category filter matches
            // the same value.
            foreach (var revision in repoRevisions.Where(rv => rv.Category.Equals(tlCategory)))
            {
                projectTreeLists.Add(new ProjectTreeItem(revision.Id, revision.ManufacturingRevision, revision.Description, TreeNodeNames.Revision, revision.ParentSectionItemId, revision.Category, ""));
            }

            foreach (var design in repoDesigns.Where(ds => ds.Category.Equals(tlCategory)))
            {
                string ds_category = design.Category;
                string ds_team = "";
                bool isVisible = true;
                // Team filtering applies only to the BRANCH category. MFG designs are always
                // listed, with an empty team.
                if (!string.IsNullOrEmpty(design.SheetInformation?.Creator?.UserId) && tlCategory.Equals(DesignCategory.BRANCH.ToString()))
                {
                    var creator = HarnessAppSettings.UserAuthManagerDB.Find<UserMgr_M>(
                    design.SheetInformation.Creator.UserId);

                    // With no viewer, or a creator not found, the design stays visible with an
                    // empty team.
                    if (creator != null && userInfo != null)
                    {
                        if (formCategory.Equals(DesignCategory.BRANCH.ToString()))
                            ds_team = creator.UserTeam;

                        // A non-admin viewer sees only designs created by their own team, and
                        // ADMIN sees them all. The team exceptions used in Navigation do not apply
                        // here.
                        if (!userInfo.UserAuth.Equals("ADMIN"))
                        {
                            isVisible = creator.UserTeam.Equals(userInfo.UserTeam);
                        }
                    }
                }

                if (isVisible) projectTreeLists.Add(new ProjectTreeItem(design.Id, design.Name, design.Description,
                    TreeNodeNames.Design, design.ParentRevisionId, ds_category,
                    ds_team));
            }
            
            tl_Project.DataSource = projectTreeLists.ToArray();
            tl_Project.FocusedNode = tl_Project.Nodes.FirstNode;
            tl_Project.BestFitColumns();
        }

        /// <summary>
        /// Lists the revisions of one section item as flat rows with parent "0" and no category
        /// filter. An empty id returns without touching the tree.
        /// </summary>
        public static void InitDataRevision(TreeList tl_Project, string ItemID)
        {
            if (ItemID == "") return;

            ProjectTreeLists projectTreeLists = new ProjectTreeLists();

            var repoRevisions = HarnessAppSettings.ProjectDB.Finds<RevisionKey>(rv => rv.ParentSectionItemId == ItemID);

            foreach (var revision in repoRevisions)
            {
                // Category and team are left empty on these rows, unlike the revision rows of the
                // full tree.
                projectTreeLists.Add(new ProjectTreeItem(revision.Id, revision.ManufacturingRevision, revision.Description, TreeNodeNames.Revision, "0", "", ""));                
            }

            tl_Project.DataSource = projectTreeLists.ToArray();
            tl_Project.FocusedNode = tl_Project.Nodes.FirstNode;
            tl_Project.BestFitColumns();
        }
        /// <summary>
        /// Adds the three root rows with IDs "1", "2" and "3". addMultiCoreWire, addTwistWire and
        /// addJointWire use these IDs as their parent values, so this must be added first for their
        /// groups to attach.
        /// </summary>
        public static void addWireCategory(WireTreeLists wireLists)
        {
            wireLists.Add(new WireTreeItem("1", "MULTICORE", "", "", "", "0"));
            wireLists.Add(new WireTreeItem("2", "TWIST", "", "", "", "0"));
            wireLists.Add(new WireTreeItem("3", "JOINT", "","","", "0"));
        }

        /// <summary>
        /// Adds each wire as a flat row under its own Id, with an empty parent and type "Wire". In
        /// addRouteRecords only wires with an empty parent contribute to design.CircuitPairList,
        /// which makes these rows the ones counted. A null list adds nothing.
        /// </summary>
        public static void addGeneralWire(WireTreeLists wireLists, IList<WireList> wireList)
        {
            if (wireList != null)
            {
                foreach (var wireItem in wireList)
                {
                    WireTreeItem wiretreeItem = new WireTreeItem(wireItem.Id, wireItem.WireName, wireItem.CrossSectionAreaVal.ToString(), wireItem.Color, wireItem.Material, "");
                    wiretreeItem.Wiretype = "Wire";
                    wireLists.Add(wiretreeItem);
                }
            }
        }

        /// <summary>
        /// Groups shielded wires under root "1": one group row per distinct PairId, in PairId
        /// order. Beneath it comes every wire in the whole list that shares that PairId, whatever
        /// its type. Example: shield wires A and B with PairId "S1" give a group row "S1" holding A
        /// and B.
        /// </summary>
        public static void addMultiCoreWire(WireTreeLists wireLists, IList<WireList> wireList)
        {
            if (wireList != null)
            {
                IEnumerable<ed<string, string, double, string, string, string>> sortedWires;

                
                 sortedWires = wireList.Where(w => w.Wiretype == "Shield").OrderBy(w => w.PairId).Select(w => new ed<string, string, double, string, string, string>(w.Id, w.WireName, w.CrossSectionAreaVal, w.Color, w.Material, w.PairId));
                // Distinct keeps the first-seen order, so the groups come out in PairId order.
                IEnumerable<string> distinctIDs = sortedWires.Select(m => m.PairId).Distinct();

                foreach (var v in distinctIDs)
                {

                    var groupedWires =
                        wireList.Where(m => m.PairId == v).Select(m => new ed<string, string, double, string, string,string>(m.Id, m.WireName, m.CrossSectionAreaVal, m.Color, m.Material, m.PairId))
                      ;
                    if (groupedWires != null)
                    {
                        WireTreeItem wiretreeItem0 = new WireTreeItem();
                        // The group row gets a generated ObjectId, and its children point to that
                        // id as their parent.
                        string wiretreecode = ObjectId.GenerateNewId().ToString();
                        wiretreeItem0.ID = wiretreecode;
                        wiretreeItem0.WireName = v.ToString();
                        wiretreeItem0.ParentID = "1";
                        wiretreeItem0.Wiretype = "Shield";
                        wireLists.Add(wiretreeItem0);

                        foreach (var wire in groupedWires)
                        {
                            // Children get new generated IDs rather than the wire's Id. A wire
                            // already listed by addGeneralWire under its Id therefore does not
                            // clash, and these rows have a non-empty parent.
                            WireTreeItem wiretreeItem = new WireTreeItem(ObjectId.GenerateNewId().ToString(), wire.WireName, wire.CrossSectionAreaVal.ToString(), wire.Color, wire.Material, wiretreecode);
                            wiretreeItem.Wiretype = "Wire";
                            wireLists.Add(wiretreeItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same grouping as addMultiCoreWire, for twisted wires under root "2". Here the members of
        /// each group are drawn only from the Twist wires.
        /// </summary>
        public static void addTwistWire(WireTreeLists wireLists, IList<WireList> wireList)
        {
            if (wireList != null)
            {

                var sortedWires = wireList.Where(w => w.Wiretype == "Twist").OrderBy(w => w.PairId).Select(w => new ed<string, string, double, string, string, string>(w.Id, w.WireName, w.CrossSectionAreaVal, w.Color, w.Material, w.PairId));
                IEnumerable<string> distinctIDs = sortedWires.Select(m => m.PairId).Distinct();

                foreach (var v in distinctIDs)
                {

                    var groupedWires =
                        sortedWires.Where(m => m.PairId == v).Select(m => new ed<string, string, double, string,string,string>(m.Id, m.WireName, m.CrossSectionAreaVal, m.Color, m.Material,m.PairId))
                      ;
                    if (groupedWires != null)
                    {
                        WireTreeItem wiretreeItem0 = new WireTreeItem();
                        string wiretreecode = ObjectId.GenerateNewId().ToString();
                        wiretreeItem0.ID = wiretreecode;
                        wiretreeItem0.WireName = v.ToString();
                        wiretreeItem0.ParentID = "2";
                        wiretreeItem0.Wiretype = "Twist";
                        wireLists.Add(wiretreeItem0);

                        // Each member row gets a fresh ObjectId and takes the group row's id as
                        // its parent.
                        foreach (var wire in groupedWires)
                        {
                            WireTreeItem wiretreeItem = new WireTreeItem(ObjectId.GenerateNewId().ToString(), wire.WireName, wire.CrossSectionAreaVal.ToString(), wire.Color, wire.Material, wiretreecode);
                            wiretreeItem.Wiretype = "Wire";
                            wireLists.Add(wiretreeItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds joints from the wires' connector ids. A connector id counts as a joint when the
        /// text before its first '_', or the whole id if it has no '_', equals some wire's name.
        /// That wire becomes the joint's main wire. Example: connector "W10_1" next to a wire named
        /// "W10" is joint "W10_1" with main wire "W10". Each joint gets a row under root "3",
        /// followed by its branch wires.
        /// </summary>
        public static void addJointWire(WireTreeLists wireLists, IList<WireList> wireList)
        {
            if (wireList != null)
            {
                // All wire names are gathered first, so a connector can be matched to a wire that
                // appears later in the list.
                List<string> wireNames = new List<string>();
                foreach (WireList item in wireList)
                {
                    wireNames.Add(item.WireName);
                }

                List<string> list = new List<string>();

                Dictionary<string, string> jointNames = new Dictionary<string, string>();

                foreach (var item in wireList)
                {
                    
                    if (item.FromConnectorId.Contains("_")||wireNames.Contains(item.FromConnectorId))
                    {
                       string jointStr = item.FromConnectorId.Split('_')[0];
                        if (wireNames.Contains(jointStr))
                        {
                            string jName = item.FromConnectorId;
                            
                                // list keeps each joint once, and the dictionary keeps the main
                                // wire from the joint's first occurrence.
                                if (!list.Contains(jName))
                                {
                                    list.Add(jName);
                                    if (!jointNames.ContainsKey(jName)) jointNames.Add(jName, jointStr);
                                }
                        }
                    }

                    // The To end goes through the same test as the From end, so a joint reached
                    // only from either side is still found.
                    if (item.ToConnectorId.Contains("_") || wireNames.Contains(item.ToConnectorId))
                    {
                        string jointStr = item.ToConnectorId.Split('_')[0];
                        if (wireNames.Contains(jointStr))
                        {
                            string jName = item.ToConnectorId;
                            
                                if (!list.Contains(jName))
                                {
                                    list.Add(jName);
                                    
                                    if (!jointNames.ContainsKey(jName)) jointNames.Add(jName, jointStr);
                                }
                        }
                    }
                }

                // Joints are emitted sorted by name, using the default string comparer.
                var sortedNames = list.OrderBy(j => j);

                foreach (string joint_ID in sortedNames)
                {
                    string mainWireName = jointNames[joint_ID];

                    WireTreeItem jointItem = new WireTreeItem();
                    // The joint's own connector id is its row ID. That id is the parent value that
                    // addBranchWires gives to the rows beneath it.
                    jointItem.ID = joint_ID;
                    jointItem.WireName = joint_ID;
                    jointItem.ParentID = "3";
                    jointItem.Wiretype = "JOINT";

                    wireLists.Add(jointItem);

                    // Branch rows are added right after each joint row.
                    addBranchWires(wireLists, wireList, mainWireName, joint_ID);

                }
            }
        }

        /// <summary>
        /// Puts the main wire first under the joint, then every wire with either end on that joint,
        /// each under a new generated ID. The main wire name was only recorded when a wire with
        /// that name existed, so First finds a match.
        /// </summary>
        static void addBranchWires(WireTreeLists wireLists, IList<WireList> wireList, string mainWire, string joint_ID)
        {

            WireList w0 = wireList.First(m => m.WireName.Equals(mainWire));

            WireTreeItem wt0 = new WireTreeItem(ObjectId.GenerateNewId().ToString(), w0.WireName, w0.CrossSectionAreaVal.ToString(), w0.Color, w0.Material, joint_ID);

            wt0.Wiretype = "Wire";

            wireLists.Add(wt0);

            // Wires are matched by exact connector id, so a wire on "W10_1" does not appear under
            // "W10_2".
            foreach (WireList w in wireList.Where(w => w.FromConnectorId.Equals(joint_ID) || w.ToConnectorId.Equals(joint_ID)))
            {
                WireTreeItem wt = new WireTreeItem(ObjectId.GenerateNewId().ToString(), w.WireName, w.CrossSectionAreaVal.ToString(), w.Color, w.Material, joint_ID);

                wt.Wiretype = "Wire";

                wireLists.Add(wt);
            }
        }

        /// <summary>
        /// Adds route rows for every row of type "Wire". Group, joint and route rows, and rows with
        /// no type, are skipped. A wire with no circuit pairs is skipped and not marked routed.
        /// Pairs from wires with an empty parent are collected and replace design.CircuitPairList.
        /// A wire with exactly one pair gets no route rows.
        /// </summary>
        public static void addRouteRecords(IHarnessDesign design, WireTreeLists wireLists)
        {
            System.Diagnostics.Stopwatch stp = System.Diagnostics.Stopwatch.StartNew();

            WireTreeLists rts = new WireTreeLists();
            List<CircuitPair> cprs = new List<CircuitPair>();
            foreach (WireTreeItem witm in wireLists)
            {
                if (witm.Wiretype == null) continue;

                if (witm.Wiretype.Equals("Wire"))
                {
                    List<CircuitPair> circuitcprs = FindHelper.GetRouteCircuitListByCircuitName(design, witm.WireName);

                    if (circuitcprs == null || circuitcprs.Count == 0)
                    {
                        continue;
                    }

                    witm.isRouted = true;

                    int i = 0;

                    // Pairs are collected before the ERROR check, so pairs whose option string is
                    // "ERROR" still end up in CircuitPairList.
                    foreach (CircuitPair crp in circuitcprs)
                    {
                        if (string.IsNullOrEmpty(witm.ParentID)) cprs.Add(crp);
                        
                        if (circuitcprs.Count == 1) continue;

                        // Pairs whose options give "ERROR" get no route row, and the counter is
                        // not advanced. Example: three pairs with the second giving "ERROR"
                        // produce Route0 and Route1 for the first and third.
                        if (FindHelper.GetOptionStringByOptionList_AND(crp.OptionExpressions).Equals("ERROR"))
                        {
                            continue;
                        }

                        string route_ID = ObjectId.GenerateNewId().ToString();
                        // Each route row gets a generated id and takes the wire row's ID as its
                        // parent.
                        RouteTreeItem rti = new RouteTreeItem(route_ID, "Route" + i.ToString(), witm.ID);
                        rti.Wiretype = "Route";
                        rti.ParentWireName = witm.WireName;
                        rts.Add(rti);

                        i++;
                    }

                }
            }

            design.CircuitPairList = cprs;

            // Route rows are held in rts and appended only after the scan finishes, so the
            // collection being enumerated is not changed mid-loop.
            foreach (WireTreeItem rt in rts)
            {
                wireLists.Add(rt);
            }

            stp.Stop();

            // Elapsed time goes only to debug output.
            System.Diagnostics.Debug.WriteLine("Routing end. ellapse time : " + stp.ElapsedMilliseconds.ToString());

        }

        /// <summary>
        /// Same as addRouteRecords, but circuit pairs come from the MFG lookup and no pair is
        /// skipped for its option string. Every pair of a wire with two or more pairs gets a
        /// numbered route row.
        /// </summary>
        public static void addOnlyRouteRecords(IHarnessDesign design, WireTreeLists wireLists)
        {
            System.Diagnostics.Stopwatch stp = System.Diagnostics.Stopwatch.StartNew();

            WireTreeLists rts = new WireTreeLists();
            List<CircuitPair> cprs = new List<CircuitPair>();
            foreach (WireTreeItem witm in wireLists)
            {
                if (witm.Wiretype == null) continue;

                if (witm.Wiretype.Equals("Wire"))
                {
                    List<CircuitPair> circuitcprs = FindHelper.GetRouteCircuitListByCircuitNameforMFG(design, witm.WireName);

                    if (circuitcprs == null || circuitcprs.Count == 0)
                    {
                        continue;
                    }

                    witm.isRouted = true;

                    int i = 0;

                    foreach (CircuitPair crp in circuitcprs)
                    {
                        if (string.IsNullOrEmpty(witm.ParentID)) cprs.Add(crp);
                        
                        if (circuitcprs.Count == 1) continue;

                        string route_ID = ObjectId.GenerateNewId().ToString();
                        RouteTreeItem rti = new RouteTreeItem(route_ID, "Route" + i.ToString(), witm.ID);
                        rti.Wiretype = "Route";
                        rti.ParentWireName = witm.WireName;
                        rts.Add(rti);

                        i++;
                    }

                }
            }

            // Replaces the design's circuit pairs with those gathered from wires that have an
            // empty parent.
            design.CircuitPairList = cprs;

            foreach (WireTreeItem rt in rts)
            {
                wireLists.Add(rt);
            }

            stp.Stop();

            System.Diagnostics.Debug.WriteLine("Routing end. ellapse time : " + stp.ElapsedMilliseconds.ToString());

        }
    }
}
