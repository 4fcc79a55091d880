/*
 * Lookup and traversal helpers for harness data. One path resolves a part number, or a part number
 * with a revision, to a Revision id. It walks each candidate's section item, step and model year
 * up to its project in the MongoDB repositories and asks the user to choose when several locations
 * qualify. Other methods work on an open IHarnessDesign: they collect marking-tape and etc
 * assignments reachable from node IDs, flag segments whose properties conflict for a part list,
 * and list connector IDs. Wire-name expansion builds adjacency maps from shared HC or PairId
 * values, joint assignments and shared cavities, then closes over them recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using Lemonade.Utility; (no file declares this namespace)
using System.Windows.Forms;
using ZenbeNex;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Gui;
// using WiringSystem.Presentor.CalculationTool.Cad; (no file declares this namespace)
using ZenbeNex.Controller;
using WiringSystem.Presentor.CreationTool;
// using PrintClass.Command; (no file declares this namespace)
// using Lemonade.CadSystemInterface; (no file declares this namespace)
// using WiringSystem.Presentor.CalculationTool.Cad.CalcCircuit; (no file declares this namespace)
using System.Diagnostics;
using Lemonade.Core;
using DevExpress.XtraSplashScreen;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor;
using DevExpress.XtraEditors;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
        /// <summary>
        /// Returns the Id of a revision in revList chosen by project location, or null when revList
        /// is empty or the user cancels the selection dialog. When the revisions sit under more
        /// than one section item, the user picks from labels of the form "Project / Year / Step /
        /// Section".
        /// </summary>
        public static string getRevisionByPtnRev(List<Revision> revList, string revCategory, string PnoText, string RevText)
        {
            // wait form, 대상 회로 검색 중 모드.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Find Project by P/No");
            SplashScreenManager.Default.SetWaitFormDescription("Project DB analisys");

            // 품번-Revision이 관계되어 있는 section item ID list
            List<string> revParentSectionItemId_1 = new List<string>();
            // These three lists run parallel to revParentSectionItemId_1: index i holds the step,
            // year and project above section item i. They are never deduplicated, so the loop that
            // builds labels can index all four lists with the same counter.
            List<string> parentStepIds_1 = new List<string>();
            List<string> parentYearIds_1 = new List<string>();
            List<string> parentProjectIds_1 = new List<string>();

            string lastSelSectionName = string.Empty;
            string lastSelStepName = string.Empty;
            string lastSelModelYearName = string.Empty;
            string lastSelProjectName = string.Empty;

            // ▶ 순차적 DB 엑세스에 의한 Section Item 레벨 [복수건 처리 가능성에 대하여]
            MongoRepository.MongoRepository<Revision> revRepos = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            MongoRepository.MongoRepository<SectionItem> sectionRepos = new MongoRepository.MongoRepository<SectionItem>(HarnessAppSettings.ProjectAddress);
            MongoRepository.MongoRepository<ProjectStep> stepRepos = new MongoRepository.MongoRepository<ProjectStep>(HarnessAppSettings.ProjectAddress);
            MongoRepository.MongoRepository<ProjectModelYear> yearRepos = new MongoRepository.MongoRepository<ProjectModelYear>(HarnessAppSettings.ProjectAddress);
            MongoRepository.MongoRepository<Project> projectRepo = new MongoRepository.MongoRepository<Project>(HarnessAppSettings.ProjectAddress);

            int seq = 0;
            SplashScreenManager.Default.SetWaitFormDescription("Looking for revision... ");
            // Collects distinct parent section items in first-seen order; for example, revisions A
            // and B under S1 and C under S2 give [S1, S2].
            foreach (Revision revIns in revList)
            {
                seq++;
                SplashScreenManager.Default.SetWaitFormDescription("Looking for revision. " + seq + "/" + revList.Count());
                if (!revParentSectionItemId_1.Contains(revIns.ParentSectionItemId))
                    revParentSectionItemId_1.Add(revIns.ParentSectionItemId);
            }
            // The loop above does nothing on an empty list, so the empty case is caught here and
            // the wait form is closed before the message box appears.
            if (revList.Count == 0)
            {
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show(PnoText + " 품번이 등록된 Revision을 찾을 수 없습니다.");
                return null;
            }

            // Each of these three loops climbs one level, section item to step to model year to
            // project, issuing one GetById per entry.
            foreach (string sectionItemId in revParentSectionItemId_1)
            {
                SectionItem secIns = sectionRepos.GetById(sectionItemId);
                parentStepIds_1.Add(secIns.ParentStepId);
            }
            foreach (string stepId in parentStepIds_1)
            {
                ProjectStep stepIns = stepRepos.GetById(stepId);
                parentYearIds_1.Add(stepIns.ParentModelYearId);
            }
            foreach (string yearId in parentYearIds_1)
            {
                ProjectModelYear yearIns = yearRepos.GetById(yearId);
                parentProjectIds_1.Add(yearIns.ParentProjectId);
            }
            // The wait form is closed before the selection dialog opens so that it does not cover
            // the dialog.
            SplashScreenManager.CloseForm();

            List<string> projLink = new List<string>();
            // Re-reads each ancestor by id to get its Name; the label order matches
            // revParentSectionItemId_1, so the dialog index maps straight back to a section item.
            for (int seqPtRev = 0; seqPtRev < revParentSectionItemId_1.Count(); seqPtRev++)
            {
                lastSelProjectName = projectRepo.GetById(parentProjectIds_1[seqPtRev]).Name;
                lastSelModelYearName = yearRepos.GetById(parentYearIds_1[seqPtRev]).Name;
                lastSelStepName = stepRepos.GetById(parentStepIds_1[seqPtRev]).Name;
                lastSelSectionName = sectionRepos.GetById(revParentSectionItemId_1[seqPtRev]).Name;

                projLink.Add(lastSelProjectName + " / " + lastSelModelYearName + " / " + lastSelStepName + " / " + lastSelSectionName);
            }
            int selIndex_1 = 0;
            // With a single section item, no dialog is shown and index 0 is used.
            if (revParentSectionItemId_1.Count > 1)
            {
                selectProjectForm selForm_1 = new selectProjectForm(projLink, PnoText + "-" + RevText);
                selForm_1.ShowDialog();
                if (selForm_1.DialogResult != System.Windows.Forms.DialogResult.OK)
                    return null;
                selIndex_1 = selForm_1.selIndex;
            }
            // When several revisions share the chosen section item, the first one in revList order
            // is returned.
            return revList.First(r => r.ParentSectionItemId == revParentSectionItemId_1[selIndex_1]).Id;
            // ◀ 순차적 DB 엑세스에 의한 Section Item 레벨
        }

        /// <summary>
        /// Splits an optional two-character revision suffix from the part number and returns
        /// "partNo-rev|revisionId" for the last matching revision that has an approved design, or
        /// null when no revision matches. For example, "ABC123-01" has '-' third from the end, so
        /// the revision is "01" and the part number is "ABC123". If matching revisions exist but
        /// none is approved, the result is "ABC123-|".
        /// </summary>
        public static string getLatestRevIdByPtn(string PnoText)
        {
            int strLen = PnoText.Length;
            string pNoText = PnoText;
            string revText = "";
            string revId = "";
            if (PnoText.Substring(strLen - 3, 1) == "-")
            {
                revText = PnoText.Substring(strLen - 2, 2);
                pNoText = PnoText.Substring(0, strLen - 3);
            }

            MongoRepository.MongoRepository<Revision> revRepos = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            // Revisions are ordered by Id, so the loop below visits them in that order and the
            // last approved one wins.
            var sortedRevRepos = from r in revRepos orderby r.Id select r;

            MongoRepository.MongoRepository<Design> desRepos = new MongoRepository.MongoRepository<Design>(HarnessAppSettings.ProjectAddress);
            var sortedDesRepos = from db in desRepos orderby db.Id select db;

            // Without a revision suffix, any revision whose CreatedBomList contains the part
            // number matches. With a suffix, ManufacturingRevision must also equal it.
            var targetRevs = string.IsNullOrEmpty(revText)
                                ? from r in sortedRevRepos where r.CreatedBomList.Contains(pNoText) select r
                                : from r in sortedRevRepos where r.ManufacturingRevision == revText && r.CreatedBomList.Contains(pNoText) select r;
            if (targetRevs.Count() == 0) return null;

            // Cleared so that the returned revision text comes only from an approved design, not
            // from the caller's suffix.
            revText = "";
            foreach (Revision rev in targetRevs)
            {
                // Runs a separate query per revision for designs of the same category that belong
                // to it.
                var targetDes = from ds in sortedDesRepos where ds.Category.Equals(rev.Category) && rev.Id == ds.ParentRevisionId select ds;
                foreach (Design des in targetDes)
                {
                    // Any approved design makes this revision the current candidate, overwriting
                    // earlier ones.
                    if (des.SheetInformation.Approval.IsApprove)
                    {
                        revText = rev.ManufacturingRevision;
                        revId = rev.Id;
                    }
                }
            }
            return pNoText + "-" + revText + "|" + revId;
        }

        /// <summary>
        /// Returns a client connected to the public kr.pool.ntp.org NTP pool. Any exception from
        /// Connect is swallowed and null is returned, so callers must check for null before using
        /// the client.
        /// </summary>
        public static TimeSync.NTPClient GetNTPClient()
        {
            TimeSync.NTPClient ntpClient = new TimeSync.NTPClient("kr.pool.ntp.org");
            try
            {
                ntpClient.Connect();
            }
            catch
            {
                return null;
            }
            return ntpClient;
        }

        /// <summary>
        /// Static, so one map is shared by every caller for the lifetime of the process.
        /// </summary>
        static Dictionary<string, IList<PartList>> m_partNumberListMap = new Dictionary<string, IList<PartList>>();

        /// <summary>
        /// Maps marking-tape assignment Id to the assignment for every assignment reachable from
        /// the given nodes. Each one-to-one relation whose parent is a node is resolved to a figure
        /// on the Others layer, and assignments whose Id equals that figure's UniqueName are taken.
        /// </summary>
        internal static Dictionary<string, WiringSystem.Model.PartAssignments.MarkingTapeAssignment> GetMtapeMapByNodeModelMap(
            IHarnessDesign design, List<string> nodeIDs)
        {
            Dictionary<string, WiringSystem.Model.PartAssignments.MarkingTapeAssignment> retVal =
                new Dictionary<string, WiringSystem.Model.PartAssignments.MarkingTapeAssignment>();

            var MTs = design.Document.PartAssignments.GetItems<WiringSystem.Model.PartAssignments.MarkingTapeAssignment>();
            var layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            var oneRelations = design.RelationContainer.OneToOneRelations;

            // Remembers figure names already handled, so that a figure reached from two nodes is
            // not added twice; Dictionary.Add throws on a repeated key.
            List<string> processedCavityAssignments = new List<string>();
            foreach (string node in nodeIDs)
            {
                foreach (var oneRel in oneRelations.Values.Where(or => or.ParentRelationId.Equals(node)))
                {
                    // Relations with no figure on the Others layer are skipped.
                    IFigure mtAssignFigure = layer.FindFigure(oneRel.Id);
                    if (mtAssignFigure != null)
                    {
                        if (processedCavityAssignments.Contains(mtAssignFigure.UniqueName))
                            continue;

                        foreach (var mta in MTs.Where(mt => mt.Id.Equals(mtAssignFigure.UniqueName)))
                        {
                            retVal.Add(mta.Id, mta);
                        }

                        processedCavityAssignments.Add(mtAssignFigure.UniqueName);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same traversal as GetMtapeMapByNodeModelMap, but it collects EtcAssignment items keyed
        /// by Id.
        /// </summary>
        internal static Dictionary<string, WiringSystem.Model.PartAssignments.EtcAssignment> GetEtcMapByNodeModelMap(
            IHarnessDesign design, List<string> nodeIDs)
        {
            Dictionary<string, WiringSystem.Model.PartAssignments.EtcAssignment> retVal =
                new Dictionary<string, WiringSystem.Model.PartAssignments.EtcAssignment>();

            var MTs = design.Document.PartAssignments.GetItems<WiringSystem.Model.PartAssignments.EtcAssignment>();
            var layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            var oneRelations = design.RelationContainer.OneToOneRelations;

            List<string> processedCavityAssignments = new List<string>();
            foreach (string node in nodeIDs)
            {
                foreach (var oneRel in oneRelations.Values.Where(or => or.ParentRelationId.Equals(node)))
                {
                    IFigure mtAssignFigure = layer.FindFigure(oneRel.Id);
                    if (mtAssignFigure != null)
                    {
                        // A figure reached through several nodes or relations is processed once,
                        // which keeps retVal.Add from meeting a repeated key.
                        if (processedCavityAssignments.Contains(mtAssignFigure.UniqueName))
                            continue;

                        foreach (var mta in MTs.Where(et => et.Id.Equals(mtAssignFigure.UniqueName)))
                        {
                            retVal.Add(mta.Id, mta);
                        }

                        processedCavityAssignments.Add(mtAssignFigure.UniqueName);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// 구간 Property  유효성 Checker
        /// </summary>
        public static IFigure SegmentPropertyChecker(IHarnessDesign design, IList<PartList> PartList)
        {
            List<IFigure> isVisit = new List<IFigure>();
            IList<Segment> segmentList = design.Document.Topologies.GetItems<Segment>();
            foreach (Segment item in segmentList)
            {
                // A segment with exactly one property cannot have two matches, so it is skipped; a
                // segment with none yields a count of zero below.
                if (item.Properties.Count() == 1)
                    continue;

                foreach (PartList partIns in PartList)
                {
                    int check = 0;
                    foreach (var prop in item.Properties)
                    {
                        // Counts the properties whose option expression the part list passes. For
                        // example, options "A" and "B" with a part list that satisfies both give
                        // check = 2.
                        if (!partIns.Pass(prop.OptionExpression.Content, true))
                            continue;
                        check++;
                    }
                    // A count of 0 or 1 is accepted; only two or more passing properties make the
                    // segment ambiguous for that part list.
                    if (check > 1)
                    {
                        // Looks the segment up by its Id in the presentor's figure container, so
                        // the caller receives a drawable figure rather than the model segment.
                        return design.Presentor.FigureContainer.FindFigure(item.Id);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 통합 리스트에서 중복되지 않은 Connector Position ID리스트 추출
        /// (커넥터 component 중복 생성 방지)
        /// </summary>
        public static List<string> GetRemoveRepeatConnectorData(IList<WireList> wirelist)
        {
            List<string> retPosIDList = new List<string>();

            if (wirelist == null)
                return retPosIDList;

            foreach (var wire in wirelist)
            {
                if (!string.IsNullOrEmpty(wire.FromConnectorId) && !LocContainsWireName(wire.FromConnectorId, wirelist))
                {
                    if (!retPosIDList.Contains(wire.FromConnectorId))
                        retPosIDList.Add(wire.FromConnectorId);
                }
                if (!string.IsNullOrEmpty(wire.ToConnectorId) && !LocContainsWireName(wire.ToConnectorId, wirelist))
                {
                    if (!retPosIDList.Contains(wire.ToConnectorId))
                        retPosIDList.Add(wire.ToConnectorId);
                }
            }
            // Uses List.Sort with the default string comparer, which follows the current culture.
            retPosIDList.Sort(); //PosID 오름 정렬
            return retPosIDList;
        }

        /// <summary>
        /// Returns true when loc starts with any wire's WireName, or when loc contains ';', ':' or
        /// ','. For example, loc "W12A" with a wire named "W12" matches by prefix. The separator
        /// test sits inside the loop, so with an empty wire list the result is false.
        /// </summary>
        private static bool LocContainsWireName(string loc, IList<WireList> wirelist)
        {
            foreach (var wire in wirelist)
            {
                if (loc.Contains(";") || loc.Contains(":") || loc.Contains(","))
                    return true;

                int strLen = wire.WireName.Length;
                // A loc shorter than the wire name cannot start with it; this also keeps Substring
                // within range.
                if (loc.Length < strLen)
                    continue;
                if (loc.Substring(0, strLen).Equals(wire.WireName))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null for a null or empty userID without touching the database; otherwise it
        /// makes one GetById call on the user-auth repository.
        /// </summary>
        public static WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M GetUserinfoByUserID(string userID)
        {
            if (string.IsNullOrEmpty(userID))
                return null;

            string adress = HarnessAppSettings.UserAuthManagerAddress;
            MongoRepository.MongoRepository<WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M> usermgrRepos =
                new MongoRepository.MongoRepository<WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M>(adress);
            return usermgrRepos.GetById(userID);
        }

        /// <summary>
        /// Selects wires whose cross-section exceeds sq or whose type contains wireType and
        /// resolves their route circuit pairs. It then makes a FindCircuitConnectionTool the
        /// design's active controller to show them, or shows a message when no circuit pair is
        /// found.
        /// </summary>
        public static void ViewShieldWirePath(IHarnessDesign design, double sq, string wireType)
        {
            IList<WireList> wires = FindHelper.GetDbWireListByIHarnessDesign(design, null);
            List<string> wireNames = new List<string>();
            foreach (WireList wire in wires)
            {
                // Only Wiretype is upper-cased, so wireType must be given in upper case to match;
                // "SHD" can match, "shd" never does.
                if (wire.CrossSectionAreaVal > sq || wire.Wiretype.ToUpper().Contains(wireType))
                    wireNames.Add(wire.WireName);
            }
            List<CircuitPair> circuitPairs = GetRouteCircuitListByCircuitNames(design, wireNames);
            string info = "SQ : " + sq.ToString() + " , WireType : " + wireType;
            if (circuitPairs.Count == 0)
            {
                XtraMessageBox.Show(info + "\r\n회로가 없습니다.");
                return;
            }
            FindCircuitConnectionTool tool
                = new CreationTool.FindCircuitConnectionTool(design, info, circuitPairs, null, null, true);
            // Assigning Controller switches the design's active interaction tool to the circuit
            // viewer.
            design.Presentor.Controller = tool;
            return;
        }

        /// <summary>
        /// Expands inputWires to every wire reachable through shared HC or PairId values and joint
        /// assignments, and through shared cavities when isDbl is true. The result starts with
        /// inputWires in their given order, followed by wires in depth-first discovery order.
        /// </summary>
        public static List<string> GetConnectedWireNameListByWireName(IHarnessDesign design, List<string> inputWires, bool isDbl)
        {
            List<string> retval = new List<string>();
            Dictionary<string, List<string>> tWireDic = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> jWireDic = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> dWireDic = new Dictionary<string, List<string>>();
            IList<WireList> wlist = FindHelper.GetDbWireListByIHarnessDesign(design, null);
            tWireDic = getTwWireDic(wlist);
            jWireDic = getJntWireDic(design);
            // When isDbl is false, dWireDic stays empty, so shared-cavity links are ignored.
            if (isDbl)
                dWireDic = getDblWireDic(design);

            // Seeding the result with the inputs stops the recursion from adding them again.
            // Duplicates already present in inputWires stay.
            retval.AddRange(inputWires);
            foreach (string wireName in inputWires)
            {
                FindConnectedWire(wireName, ref retval, tWireDic, jWireDic, dWireDic);
            }

            return retval;
        }

        /// <summary>
        /// Depth-first traversal over the three adjacency maps, appending to wireNames. The
        /// Contains check before each recursive call prevents duplicates and ends the recursion on
        /// cycles, which the symmetric maps always form. For example, tDic W1→[W2] and jDic
        /// W2→[W3]: starting at W1 adds W2, then recursing on W2 adds W3.
        /// </summary>
        private static void FindConnectedWire(string wireName, ref List<string> wireNames, Dictionary<string, List<string>> tDic, Dictionary<string, List<string>> jDic, Dictionary<string, List<string>> dDic)
        {
            if (tDic.ContainsKey(wireName))
            {
                foreach (var item in tDic[wireName])
                {
                    if (!wireNames.Contains(item))
                    {
                        wireNames.Add(item);
                        FindConnectedWire(item, ref wireNames, tDic, jDic, dDic);
                    }
                }
            }
            if (jDic.ContainsKey(wireName))
            {
                foreach (var item in jDic[wireName])
                {
                    if (!wireNames.Contains(item))
                    {
                        wireNames.Add(item);
                        FindConnectedWire(item, ref wireNames, tDic, jDic, dDic);
                    }
                }
            }
            if (dDic.ContainsKey(wireName))
            {
                foreach (var item in dDic[wireName])
                {
                    if (!wireNames.Contains(item))
                    {
                        wireNames.Add(item);
                        FindConnectedWire(item, ref wireNames, tDic, jDic, dDic);
                    }
                }
            }
        }

        /// <summary>
        /// Links every circuit in a cavity assignment to each other circuit in that cavity, with no
        /// self links or repeats. For example, pins carrying C1, C2 and C3 give C1→[C2,C3],
        /// C2→[C1,C3] and C3→[C1,C2].
        /// </summary>
        private static Dictionary<string, List<string>> getDblWireDic(IHarnessDesign design)
        {
            Dictionary<string, List<string>> retval = new Dictionary<string, List<string>>();
            IList<CavityAssignment> dblList = design.Document.Connectivities.GetItems<CavityAssignment>();
            foreach (CavityAssignment dblInfo in dblList)
            {
                Dictionary<string, CircuitReference> pinCircuitMap = GetCircuitModelMapByCavityModel(design, dblInfo);
                // A cavity with fewer than two circuits has nothing to link.
                if (pinCircuitMap.Count < 2)
                    continue;
                foreach (var mainCircuit in pinCircuitMap.Values)
                {
                    string mainCirName = mainCircuit.CircuitName;
                    if (!retval.ContainsKey(mainCirName))
                        retval.Add(mainCirName, new List<string>());
                    foreach (var otherCircuit in pinCircuitMap.Values)
                    {
                        string otherCirName = otherCircuit.CircuitName;
                        if (mainCirName == otherCirName)
                            continue;

                        if (retval[mainCirName].Contains(otherCirName))
                            continue;
                        retval[mainCirName].Add(otherCirName);
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Treats each joint assignment's main circuit, when set, together with its left and right
        /// joint circuit names as one group. Every pair in the group is linked both ways, as in
        /// getDblWireDic.
        /// </summary>
        private static Dictionary<string, List<string>> getJntWireDic(IHarnessDesign design)
        {
            Dictionary<string, List<string>> retval = new Dictionary<string, List<string>>();
            IList<StripSplitJointAssignment> jntList = design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            foreach (StripSplitJointAssignment jntItem in jntList)
            {
                List<string> circuits = new List<string>();
                if (!string.IsNullOrEmpty(jntItem.MainCircuit))
                    circuits.Add(jntItem.MainCircuit);
                circuits.AddRange(jntItem.LeftJointInfo.CircuitNames);
                circuits.AddRange(jntItem.RightJointInfo.CircuitNames);

                // A group with one circuit cannot link anything. A name listed twice passes this
                // check but produces no self link.
                if (circuits.Count < 2)
                    continue;

                foreach (string mainCirName in circuits)
                {
                    if (!retval.ContainsKey(mainCirName))
                        retval.Add(mainCirName, new List<string>());

                    foreach (string otherCirName in circuits)
                    {
                        if (mainCirName == otherCirName)
                            continue;

                        if (retval[mainCirName].Contains(otherCirName))
                            continue;
                        retval[mainCirName].Add(otherCirName);
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// For each wire that has an HC or PairId, lists the other wires sharing its HC. PairId is
        /// used only when HC is empty. For example, W1 and W2 with HC "H1" give W1→[W2] and
        /// W2→[W1]. Add throws if two such wires share a WireName.
        /// </summary>
        private static Dictionary<string, List<string>> getTwWireDic(IList<WireList> wList)
        {
            Dictionary<string, List<string>> tDic = new Dictionary<string, List<string>>();
            // Wires with neither value get no entry, so FindConnectedWire finds nothing for them
            // in this map.
            foreach (var wire in wList.Where(w => !string.IsNullOrEmpty(w.HC) || !string.IsNullOrEmpty(w.PairId)))
            {
                tDic.Add(wire.WireName, new List<string>());
                if (!string.IsNullOrEmpty(wire.HC))
                {
                    var tWires = wList.Where(c => c.HC == wire.HC);
                    foreach (var tWire in tWires)
                    {
                        if (tWire.WireName == wire.WireName)
                            continue;

                        tDic[wire.WireName].Add(tWire.WireName);
                    }
                }
                else if (!string.IsNullOrEmpty(wire.PairId))
                {
                    var pWires = wList.Where(c => c.PairId == wire.PairId);
                    foreach (var pWire in pWires)
                    {
                        if (pWire.WireName == wire.WireName)
                            continue;

                        tDic[wire.WireName].Add(pWire.WireName);
                    }
                }
            }
            return tDic;
        }

        /// <summary>
        /// Maps pin ID to the wires that end at locationName on that pin, with each end's plating
        /// and the wire's option expression. A wire with both ends at the location appears under
        /// both pins, each with that end's plating.
        /// </summary>
        public static Dictionary<string, List<WireLinkInfo>> GetCavityCircuitFromWireList(IList<WireList> wireList, string locationName)
        {
            Dictionary<string, List<WireLinkInfo>> retval = new Dictionary<string, List<WireLinkInfo>>();
            foreach (WireList wire in wireList)
            {
                if (wire.FromConnectorId == locationName)
                {
                    if (!retval.ContainsKey(wire.FromPinId))
                        retval.Add(wire.FromPinId, new List<WireLinkInfo>());

                    WireLinkInfo wLink = new WireLinkInfo();
                    wLink.WireName = wire.WireName;
                    wLink.Option = wire.OptionExpression;
                    wLink.PlateMaterial = wire.FromPinPlatingType;
                    retval[wire.FromPinId].Add(wLink);
                }
                if (wire.ToConnectorId == locationName)
                {
                    if (!retval.ContainsKey(wire.ToPinId))
                        retval.Add(wire.ToPinId, new List<WireLinkInfo>());

                    WireLinkInfo wLink = new WireLinkInfo();
                    wLink.WireName = wire.WireName;
                    wLink.Option = wire.OptionExpression;
                    wLink.PlateMaterial = wire.ToPinPlatingType;
                    retval[wire.ToPinId].Add(wLink);
                }
            }
            return retval;
        }

        /// <summary>
        /// Forces a full garbage collection and waits for pending finalizers. On Windows NT it then
        /// calls SetProcessWorkingSetSize with -1 and -1, which in Win32 asks the OS to trim the
        /// process working set as far as it can.
        /// </summary>
        public static void FlushMemory()
        {
            GC.Collect();
            // Lets pending finalizers run before the working set is trimmed.
            GC.WaitForPendingFinalizers();

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
        }
    }
}
