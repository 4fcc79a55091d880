/*
 * Resolves harness designs against the project database by walking parent ids upward through
 * Design, Revision, SectionItem, ProjectStep, ProjectModelYear and Project, with each level
 * fetched by GetById from a MongoRepository opened on HarnessAppSettings.ProjectAddress. The
 * hierarchy methods accept models the caller already holds, so a chain can start partway up and
 * skip the lower lookups. Several wire-list methods also rebuild a revision's wire list through
 * DesignDataExcelInput.AddWireListData and write the revision back. Part lists are cached per
 * design id in m_partNumberListMap. The remaining helpers build option strings, choose a tube spec
 * size for a bundle diameter, and map cost categories to item names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Tool;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
        /// <summary>
        /// Returns six names from the design up to its project: index 0 design, 1 the revision's
        /// ManufacturingRevision, 2 section item, 3 step, 4 model year, 5 project.
        /// </summary>
        public static string[] GetDesignInfoStrArrayByHarnessDesignId(string designId)
        {
            // The array is created before any lookup, so every early return still hands back six
            // slots, with the unresolved ones left null.
            string[] strs = new string[6];
            // A null or empty id returns all six slots null without touching the database.
            if (string.IsNullOrEmpty(designId)) return strs;
            string project = HarnessAppSettings.ProjectAddress;
            var repoDes = new MongoRepository.MongoRepository<Design>(project);
            Design design = repoDes.GetById(designId);
            // Each level stops the walk when GetById gives null. For example, if the step is
            // missing, slots 0 to 2 are filled and slots 3 to 5 stay null.
            if (design == null) return strs;
            strs[0] = design.Name;
            var repoRev = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRev.GetById(design.ParentRevisionId);
            if (revision == null) return strs;
            strs[1] = revision.ManufacturingRevision;
            var repoSecItem = new MongoRepository.MongoRepository<SectionItem>(project);
            SectionItem sectionItem = repoSecItem.GetById(revision.ParentSectionItemId);
            if (sectionItem == null) return strs;
            strs[2] = sectionItem.Name;
            var repoStep = new MongoRepository.MongoRepository<ProjectStep>(project);
            ProjectStep step = repoStep.GetById(sectionItem.ParentStepId);
            if (step == null) return strs;
            strs[3] = step.Name;
            var repoModelYear = new MongoRepository.MongoRepository<ProjectModelYear>(project);
            ProjectModelYear modelYear = repoModelYear.GetById(step.ParentModelYearId);
            if (modelYear == null) return strs;
            strs[4] = modelYear.Name;
            var repoProject = new MongoRepository.MongoRepository<Project>(project);
            Project pj = repoProject.GetById(modelYear.ParentProjectId);
            if (pj == null) return strs;
            strs[5] = pj.Name;

            return strs;
        }

        /// <summary>
        /// Loads the stored Design whose id equals the harness design's Id. A null design gives
        /// null without any database call.
        /// </summary>
        public static Design GetDbDesignModelByIHarnessDesign(IHarnessDesign design)
        {
            if (design == null) return null;

            string project = HarnessAppSettings.ProjectAddress;
            var repoDes = new MongoRepository.MongoRepository<Design>(project);

            return repoDes.GetById(design.Id);
        }

        /// <summary>
        /// Walks up to the section item. designModel and revisionModel let a caller reuse models it
        /// already loaded, and each one supplied removes one database lookup.
        /// </summary>
        public static SectionItem GetDbSectionItemModelByIHarnessDesign(IHarnessDesign design, Design designModel = null, Revision revisionModel = null)
        {
            // design is checked first, so it must be non-null even when revisionModel is supplied
            // and design itself is never read.
            if (design == null) return null;

            string project = HarnessAppSettings.ProjectAddress;

            // The highest supplied model wins: with revisionModel given, designModel is ignored
            // and only the section item is fetched. Supplied models are used as they are and never
            // compared with design.Id.
            if (revisionModel == null)
            {
                if (designModel == null)
                {
                    var repoDes = new MongoRepository.MongoRepository<Design>(project);
                    if (designModel == null) designModel = repoDes.GetById(design.Id);
                    if (designModel == null) return null;
                }

                var repoRev = new MongoRepository.MongoRepository<Revision>(project);
                if (revisionModel == null) revisionModel = repoRev.GetById(designModel.ParentRevisionId);
                if (revisionModel == null) return null;
            }

            var repoSecItem = new MongoRepository.MongoRepository<SectionItem>(project);
            return repoSecItem.GetById(revisionModel.ParentSectionItemId);
        }

        /// <summary>
        /// Same pattern one level higher. It returns the step, starting from the highest of
        /// designModel, revisionModel or sectionItemModel that is supplied, and returns null as
        /// soon as any fetched level is missing.
        /// </summary>
        public static ProjectStep GetDbStepModelByIHarnessDesign(IHarnessDesign design, Design designModel = null, Revision revisionModel = null, SectionItem sectionItemModel = null)
        {
            if (design == null) return null;

            string project = HarnessAppSettings.ProjectAddress;

            // A supplied sectionItemModel skips the whole inner block, so the method needs only
            // the single ProjectStep lookup by its ParentStepId.
            if (sectionItemModel == null)
            {
                if (revisionModel == null)
                {
                    if (designModel == null)
                    {
                        var repoDes = new MongoRepository.MongoRepository<Design>(project);
                        if (designModel == null) designModel = repoDes.GetById(design.Id);
                        if (designModel == null) return null;
                    }

                    var repoRev = new MongoRepository.MongoRepository<Revision>(project);
                    if (revisionModel == null) revisionModel = repoRev.GetById(designModel.ParentRevisionId);
                    if (revisionModel == null) return null;
                }

                var repoSecItem = new MongoRepository.MongoRepository<SectionItem>(project);
                if (sectionItemModel == null) sectionItemModel = repoSecItem.GetById(revisionModel.ParentSectionItemId);
                if (sectionItemModel == null) return null;
            }

            var repoStep = new MongoRepository.MongoRepository<ProjectStep>(project);
            return repoStep.GetById(sectionItemModel.ParentStepId);
        }

        /// <summary>
        /// Returns the model year. Any of the four optional models can short-cut the walk, and the
        /// checks run from stepModel downward so the highest one supplied is used.
        /// </summary>
        public static ProjectModelYear GetDbModelYearModelByIHarnessDesign(IHarnessDesign design, Design designModel = null, Revision revisionModel = null, SectionItem sectionItemModel = null, ProjectStep stepModel = null)
        {
            if (design == null) return null;

            string project = HarnessAppSettings.ProjectAddress;

            if (stepModel == null)
            {
                if (sectionItemModel == null)
                {
                    if (revisionModel == null)
                    {
                        if (designModel == null)
                        {
                            var repoDes = new MongoRepository.MongoRepository<Design>(project);
                            if (designModel == null) designModel = repoDes.GetById(design.Id);
                            if (designModel == null) return null;
                        }

                        var repoRev = new MongoRepository.MongoRepository<Revision>(project);
                        if (revisionModel == null) revisionModel = repoRev.GetById(designModel.ParentRevisionId);
                        if (revisionModel == null) return null;
                    }

                    var repoSecItem = new MongoRepository.MongoRepository<SectionItem>(project);
                    if (sectionItemModel == null) sectionItemModel = repoSecItem.GetById(revisionModel.ParentSectionItemId);
                    if (sectionItemModel == null) return null;
                }

                var repoStep = new MongoRepository.MongoRepository<ProjectStep>(project);
                if (stepModel == null) stepModel = repoStep.GetById(sectionItemModel.ParentStepId);
                if (stepModel == null) return null;
            }

            var repoModelYear = new MongoRepository.MongoRepository<ProjectModelYear>(project);
            return repoModelYear.GetById(stepModel.ParentModelYearId);
        }

        /// <summary>
        /// Maps each design id to the id of the project at the top of its chain, without null
        /// checks on the intermediate models.
        /// </summary>
        public static List<string> GetDbProjectIdsByDesingId(List<string> DesignIds)
        {
            List<string> ids = new List<string>();

            string project = HarnessAppSettings.ProjectAddress;
            // The six repositories are opened once and reused for every id in the loop, instead of
            // once per lookup as in the single-design methods.
            var repoDes = new MongoRepository.MongoRepository<Design>(project);
            var repoRev = new MongoRepository.MongoRepository<Revision>(project);
            var repoSecItem = new MongoRepository.MongoRepository<SectionItem>(project);
            var repoStep = new MongoRepository.MongoRepository<ProjectStep>(project);
            var repoModelYear = new MongoRepository.MongoRepository<ProjectModelYear>(project);
            var repoProject = new MongoRepository.MongoRepository<Project>(project);

            // Output order follows the input, one entry per design id. Designs in the same project
            // therefore repeat that project id, and an empty input list gives an empty result.
            foreach (var id in DesignIds)
            {
                Design design = repoDes.GetById(id);
                Revision revision = repoRev.GetById(design.ParentRevisionId);
                SectionItem sectionItem = repoSecItem.GetById(revision.ParentSectionItemId);
                ProjectStep step = repoStep.GetById(sectionItem.ParentStepId);
                ProjectModelYear modelYear = repoModelYear.GetById(step.ParentModelYearId);
                Project pj = repoProject.GetById(modelYear.ParentProjectId);
                string prjectId = pj.Id;
                ids.Add(prjectId);
            }

            return ids;
        }

        /// <summary>
        /// Returns the project at the top of the chain. It is the deepest form of the pattern and
        /// accepts prefetched models down to modelyearModel.
        /// </summary>
        public static Project GetDbProjectModelByIHarnessDesign(IHarnessDesign design, Design designModel = null, Revision revisionModel = null, SectionItem sectionItemModel = null, ProjectStep stepModel = null, ProjectModelYear modelyearModel = null)
        {
            if (design == null) return null;

            string project = HarnessAppSettings.ProjectAddress;

            // Trace: with only stepModel supplied, the model-year block runs, the step block is
            // skipped, and two lookups remain, ParentModelYearId to the model year and then
            // ParentProjectId to the project.
            if (modelyearModel == null)
            {
                if (stepModel == null)
                {
                    if (sectionItemModel == null)
                    {
                        if (revisionModel == null)
                        {
                            if (designModel == null)
                            {
                                var repoDes = new MongoRepository.MongoRepository<Design>(project);
                                if (designModel == null) designModel = repoDes.GetById(design.Id);
                                if (designModel == null) return null;
                            }

                            var repoRev = new MongoRepository.MongoRepository<Revision>(project);
                            if (revisionModel == null) revisionModel = repoRev.GetById(designModel.ParentRevisionId);
                            if (revisionModel == null) return null;
                        }

                        var repoSecItem = new MongoRepository.MongoRepository<SectionItem>(project);
                        if (sectionItemModel == null) sectionItemModel = repoSecItem.GetById(revisionModel.ParentSectionItemId);
                        if (sectionItemModel == null) return null;
                    }

                    var repoStep = new MongoRepository.MongoRepository<ProjectStep>(project);
                    if (stepModel == null) stepModel = repoStep.GetById(sectionItemModel.ParentStepId);
                    if (stepModel == null) return null;
                }

                var repoModelYear = new MongoRepository.MongoRepository<ProjectModelYear>(project);
                if (modelyearModel == null) modelyearModel = repoModelYear.GetById(stepModel.ParentModelYearId);
                if (modelyearModel == null) return null;
            }

            var repoProject = new MongoRepository.MongoRepository<Project>(project);
            return repoProject.GetById(modelyearModel.ParentProjectId);
        }

        /// <summary>
        /// Returns the design's parent revision, reusing designModel when the caller supplies it. A
        /// null from the revision lookup is passed straight through.
        /// </summary>
        public static Revision GetDbRevisionModelByIHarnessDesign(IHarnessDesign design, Design designModel = null)
        {
            if (design == null) return null;

            string project = HarnessAppSettings.ProjectAddress;

            if (designModel == null)
            {
                var repoDes = new MongoRepository.MongoRepository<Design>(project);
                if (designModel == null) designModel = repoDes.GetById(design.Id);
                if (designModel == null) return null;
            }

            var repoRevision = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRevision.GetById(designModel.ParentRevisionId);

            return revision;
        }

        /// <summary>
        /// Loads the design's revision, rebuilds its wire list and saves the revision, returning
        /// the object that was written.
        /// </summary>
        public static Revision GetUpdatedDbRevisionModelByIHarnessDesign(IHarnessDesign design)
        {
            if (design == null) return null;

            string project = HarnessAppSettings.ProjectAddress;
            var repoDes = new MongoRepository.MongoRepository<Design>(project);

            Design designModel = repoDes.GetById(design.Id);
            if (designModel == null) return null;

            var repoRevision = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRevision.GetById(designModel.ParentRevisionId);

            // The slash flag is derived from the design id and controls how AddWireListData fills
            // the wire list.
            bool isSlash = HarnessProjectHelper.GetWireCodeBySlash(design.Id);

            // AddWireListData must run before Update so the saved revision carries the rebuilt
            // wire list. Calling Update first would store the old list.
            DesignDataExcelInput.AddWireListData(revision.WireList, isSlash);
            repoRevision.Update(revision);

            return revision;
        }

        /// <summary>
        /// Returns a revision's wire list. When revision is supplied the database is not touched at
        /// all, but design must still be non-null.
        /// </summary>
        public static IList<WireList> GetDbWireListByIHarnessDesign(IHarnessDesign design, Revision revision = null)
        {
            if (design == null) return null;

            // Without a supplied revision it loads design then revision. Only a missing design is
            // turned into a null result here.
            if (revision == null)
            {
                var repoDes = new MongoRepository.MongoRepository<Design>(HarnessAppSettings.ProjectAddress);
                Design designModel = repoDes.GetById(design.Id);
                if (designModel == null) return null;

                var repoRevision = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
                revision = repoRevision.GetById(designModel.ParentRevisionId);
            }

            return revision.WireList;
        }

        /// <summary>
        /// Same rebuild and save as GetUpdatedDbRevisionModelByIHarnessDesign, but it returns only
        /// the wire list of the saved revision.
        /// </summary>
        public static IList<WireList> GetUpdatedDbWireListByIHarnessDesign(IHarnessDesign design)
        {
            if (design == null) return null;

            string project = HarnessAppSettings.ProjectAddress;
            var repoDes = new MongoRepository.MongoRepository<Design>(project);

            Design designModel = repoDes.GetById(design.Id);
            if (designModel == null) return null;

            var repoRevision = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRevision.GetById(designModel.ParentRevisionId);

            bool isSlash = HarnessProjectHelper.GetWireCodeBySlash(design.Id);

            DesignDataExcelInput.AddWireListData(revision.WireList, isSlash);
            repoRevision.Update(revision);

            return revision.WireList;
        }

        /// <summary>
        /// Rebuilds and saves the wire list of a revision the caller already holds, so the caller's
        /// object is the one written and returned.
        /// </summary>
        public static IList<WireList> GetUpdatedDbWireListByRevision(Revision revision)
        {
            if (revision == null) return null;

            var repoRevision = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);

            // This overload of GetWireCodeBySlash takes the revision rather than a design id.
            bool isSlash = HarnessProjectHelper.GetWireCodeBySlash(revision);

            DesignDataExcelInput.AddWireListData(revision.WireList, isSlash);
            repoRevision.Update(revision);

            return revision.WireList;
        }

        /// <summary>
        /// Read-only, id-based counterpart of GetDbWireListByIHarnessDesign. It never rebuilds or
        /// saves the list.
        /// </summary>
        public static IList<WireList> GetDbWireListByIHarnessDesignId(string designId)
        {
            if (String.IsNullOrEmpty(designId)) return null;

            string project = HarnessAppSettings.ProjectAddress;
            var repoDes = new MongoRepository.MongoRepository<Design>(project);
            Design designModel = repoDes.GetById(designId);
            if (designModel == null) return null;

            var repoRevision = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRevision.GetById(designModel.ParentRevisionId);

            return revision.WireList;
        }
        
        /// <summary>
        /// Returns the part list of the design's revision and caches it in m_partNumberListMap
        /// under design.Id.
        /// </summary>
        public static IList<PartList> GetDbPartNumberListByIHarnessDesign(IHarnessDesign design)
        {
            if (design == null) return null;
            // On a cache hit it returns the stored list instance with no database access, so later
            // changes in the database are not seen for that design id.
            if (m_partNumberListMap.ContainsKey(design.Id)) return m_partNumberListMap[design.Id];

            string project = HarnessAppSettings.ProjectAddress;
            var repoDes = new MongoRepository.MongoRepository<Design>(project);
            Design designModel = repoDes.GetById(design.Id);
            // A missing design returns before anything is cached, so the next call for that id
            // queries the database again.
            if (designModel == null) return null;

            var repoRevision = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRevision.GetById(designModel.ParentRevisionId);

            var partList = revision.PartList;
            // The key was just checked as absent and the method returns right after, so a single
            // caller adds each design id only once.
            m_partNumberListMap.Add(design.Id, partList);

            return partList;
        }

        /// <summary>
        /// Uncached, id-based variant of GetDbPartNumberListByIHarnessDesign. Each call reads the
        /// database afresh.
        /// </summary>
        public static IList<PartList> GetDbPartListByIHarnessDesignId(string designId)
        {
            if (String.IsNullOrEmpty(designId)) return null;

            string project = HarnessAppSettings.ProjectAddress;
            var repoDes = new MongoRepository.MongoRepository<Design>(project);
            Design designModel = repoDes.GetById(designId);
            if (designModel == null) return null;

            var repoRevision = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRevision.GetById(designModel.ParentRevisionId);

            var partList = revision.PartList;

            return partList;
        }

        /// <summary>
        /// Resolves a design id to its parent revision in two lookups, returning null for an empty
        /// id or a missing design.
        /// </summary>
        public static Revision GetDbRevisionByIHarnessDesignId(string designId)
        {
            if (String.IsNullOrEmpty(designId)) return null;

            string project = HarnessAppSettings.ProjectAddress;
            var repoDes = new MongoRepository.MongoRepository<Design>(project);
            Design designModel = repoDes.GetById(designId);
            if (designModel == null) return null;

            var repoRevision = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRevision.GetById(designModel.ParentRevisionId);

            return revision;
        }

        /// <summary>
        /// Direct single lookup of a revision by its own id.
        /// </summary>
        public static Revision GetDbRevisionByRevisionId(string revisionId)
        {
            if (String.IsNullOrEmpty(revisionId)) return null;

            string project = HarnessAppSettings.ProjectAddress;
            var repoRevision = new MongoRepository.MongoRepository<Revision>(project);
            Revision revision = repoRevision.GetById(revisionId);

            return revision;
        }

        /// <summary>
        /// Combines options with AND into one option string. It returns the empty string for a null
        /// or empty list, unlike the OR variant, which returns "STD".
        /// </summary>
        public static string GetOptionStringByOptionList_AND(List<string> optionList)
        {
            if (optionList == null) return "";
            if (optionList.Count == 0) return "";
            // The list is reduced before it is joined, so duplicates or redundant AND terms are
            // removed ahead of string building.
            List<string> reducedList = OptHelper.GetReduceOptionList_And(optionList);
            string optString = OptHelper.GetOptStrByOptList_And(reducedList);

            // A string without '*' or '+' contains no operator to simplify and is returned as
            // built, skipping all later reduction.
            if (!optString.Contains('*') && !optString.Contains('+')) return optString;

            optString = OptHelper.OptReducer_Ics(optString);
            // PartList 옵셥 정리 과정
            PartList pl = new PartList();

            // When the reduced string is recognised as standard, the literal "STD" replaces it.
            if (pl.StdOptionChecker(optString)) return "STD";
           

            // DeleteTotalBracket is inside the try, so if OptionReducer throws, the outer brackets
            // are kept. The exception is only written to the console, and the string from
            // OptReducer_Ics is returned.
            try
            {
                optString = pl.OptionReducer(true, optString, 8);
                optString = OptHelper.DeleteTotalBracket(optString, true);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return optString;
        }

        /// <summary>
        /// Combines options with OR into one option string. A null or empty list means no
        /// restriction and yields "STD".
        /// </summary>
        public static string GetOptionStringByOptionList_OR(List<string> optionList)
        {
            if (optionList == null) return  "STD";
            if (optionList.Count == 0) return "STD";
            string optString = OptHelper.GetOptStrByOptList_Or(optionList);
           
            if (!optString.Contains('*') && !optString.Contains('+')) return optString;

            optString = OptHelper.OptReducer_Ics(optString);
            // PartList 옵셥 정리 과정
            PartList pl = new PartList();

            if (pl.StdOptionChecker(optString)) return "STD";

            try
            {
                optString = pl.OptionReducer(true, optString, 8);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // Unlike the AND variant, bracket removal runs after the try, so it is applied even
            // when OptionReducer has thrown.
            optString = OptHelper.DeleteTotalBracket(optString, true);

            return optString;
        }

        /// <summary>
        /// Collects the circuits named in circuitNameList from circuitTable and passes them, with
        /// the joint flag, to BOMHelper.GetSegDiameter.
        /// </summary>
        public static double GetTubeOutsideDiameterCSA(IList<WireList> circuitTable, List<string> circuitNameList, bool isExistJoint)
        {
            List<WireList> circSubList = new List<WireList>();
            foreach (string cirName in circuitNameList)
            {
                
                try
                {
                    // First throws InvalidOperationException when no wire has this name. The catch
                    // logs it and moves on, so unknown names are skipped. A name listed twice adds
                    // its circuit twice.
                    var cir = circuitTable.First(c => c.WireName.Equals(cirName));
                                   
                    if (cir == null) { continue; }

                    circSubList.Add(cir);
                }
                catch(InvalidOperationException e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            // An empty or fully unmatched name list still reaches GetSegDiameter, with an empty
            // list.
            return BOMHelper.GetSegDiameter(circSubList, isExistJoint);
        }

        /// <summary>
        /// Picks the tube description and the smallest spec size strictly greater than the required
        /// diameter. If no spec is larger, the largest spec is used.
        /// </summary>
        public static Pair<string, double> GetTubeCodeSpacPair(string tubeModelAlias, double outCSA, IList<Tube> tubeDb = null)
        {
            Pair<string, double> pair = new Pair<string, double> { FirstItem = tubeModelAlias, SecondItem = 0 };

            // Without a tubeDb argument, every Tube in HarnessAppSettings.PartDB is searched.
            if (tubeDb == null)
                tubeDb = HarnessAppSettings.PartDB.Parts<Tube>();

            List<TubeSpec> specList = new List<TubeSpec>();
            string tubeDesc = "";
            double minSpec = 0;

            double tubeCSDvalue = outCSA;

            foreach (var item in tubeDb)
            {
                // Only the first tube whose MaterialCode or Alias equals tubeModelAlias is used.
                // Its SubType turns outCSA into the diameter to compare against. With no match,
                // outCSA is compared directly and specList stays empty.
                if (tubeModelAlias == item.MaterialCode || tubeModelAlias == item.Alias)
                {
                    tubeDesc = item.Description;
                    specList = item.Specifications;
                    tubeCSDvalue = PartLibHelper.getCalcDiameter(item.SubType, tubeModelAlias, outCSA);
                    break;
                }
            }

            double maxSpec = 0;
            // Trace with sizes 10, 6, 8 and a required 7: 10 > 7 sets minSpec 10, 6 is not above
            // 7, and 8 > 7 and is below 10, so minSpec becomes 8. maxSpec reaches 10 along the
            // way.
            foreach (var item in specList)
            {
                // 가장 큰 Spec수치 산출
                if (maxSpec < item.Size)
                    maxSpec = item.Size;

                // minSpec 가장 작은 Spec수치 산출
                if (minSpec == 0)
                {                   
                    if (item.Size > tubeCSDvalue)
                    {
                        minSpec = item.Size;
                    }
                }
                else
                {
                    // Sizes above the current minimum are skipped. maxSpec has already been
                    // updated above, so skipping them does not affect the largest-size tracking.
                    if (minSpec < item.Size) { continue; }
                    if (item.Size > tubeCSDvalue)
                    {
                        minSpec = item.Size;
                    }
                }               
            }
            // No spec exceeded the required diameter, so the largest spec is used. With the same
            // sizes and a required 12 the result is 10. With an empty spec list both stay 0.
            if (minSpec == 0)
            {
                minSpec = maxSpec;
            }

            // Falls back to the alias as the description when no tube matched or the matched tube
            // had an empty description.
            if (String.IsNullOrEmpty(tubeDesc))
                tubeDesc = tubeModelAlias;

            pair.FirstItem = tubeDesc;
            pair.SecondItem = minSpec;

            return pair;
        }

        /// <summary>
        /// Maps a cost category name to its BOM item name. The comparisons are exact and
        /// case-sensitive.
        /// </summary>
        public static string GetItemNameByCostCategory(string category)
        {
            // Starting from the input means any unlisted category, including null, is returned
            // unchanged. The listed names are all distinct, so at most one assignment applies, and
            // OptionTape and MarkingTape share one result.
            string returnStr = category;
            if (category == "ConnectorAssignment") returnStr = "HSG";
            if (category == "ClipAssignment") returnStr = "B_CABLE";
            if (category == "CavityAssignment") returnStr = "CAVITY";
            if (category == "StripSplitJointAssignment") returnStr = "JOINT";
            if (category == "OptionTapeAssignment") returnStr = "TP_식별";
            if (category == "GrommetAssignment") returnStr = "GROMT";
            if (category == "ProtectionAssignment") returnStr = "PROTR";
            if (category == "MarkingTapeAssignment") returnStr = "TP_식별";
            if (category == "CrossTapeAssignment") returnStr = "TP_CROSS";
            if (category == "TubeAssignment") returnStr = "TUBE";
            if (category == "EctAssignment") returnStr = "ETC";

            return returnStr;
        }
        
    }
}
