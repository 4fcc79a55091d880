/*
 * Builds the HSG option BOM for a harness design. The rows cover connectors and earths with their
 * terminals, seals and slot parts, joints, grommets, protectors, tubes, tapes and other parts, and
 * each row carries an option expression and cost codes. The constructor does the whole job. It
 * caches design and cost data, then SetHsgMap runs a fixed chain of generators that append rows to
 * m_HsgList and share one running row number passed by ref. Child wire copies are stored in
 * m_WireListOnHsg and segment lists in m_SegListOnHsg, both keyed by that number. After that,
 * SetCostVenCode checks codes against the cost library, and each row's option string is reduced.
 * The order of the generators matters: rows already in m_HsgList stop later passes from repeating
 * a figure, and the same-Id grouping and branch-node list must be built before the passes that
 * read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WireTable = WiringSystem.Presentor.Management.WireList;

namespace WiringSystem.Presentor.OptionBom
{
    /// <summary>
    /// Construction performs the entire build, and callers read the public output fields
    /// afterwards; the constructor is the only public member that runs any logic.
    /// </summary>
    public class CreateHsgBomListByOptions
    {
        #region 전역 Property or Field
        /// <summary>
        /// Source of the topology, part assignments, connectivities and relations that every
        /// generator queries; it is set before any cache line reads from it.
        /// </summary>
        IHarnessDesign m_design = null;
        /// <summary>
        /// Wire BOM rows. Generators only read them and attach Copy() results, renumbered through
        /// No, as child lists of HSG rows.
        /// </summary>
        List<WireOptionBomItem> m_WireItemList = null;	//With 묶음 선
        /// <summary>
        /// One inner list per wire. The same HsgItem Id can recur across inner lists, which is why
        /// the connector, earth and joint passes call IsExistId and HsgSameIdMap groups by Id.
        /// </summary>
        List<List<HsgItem>> m_HsgItemListOfWire = null;	//With 묶음 선
        /// <summary>
        /// Segment id mapped to the circuit pairs routed through it. Tape generators derive a
        /// segment's option from each pair's OptionExpressions, and segments missing from this map
        /// are left out of their calculations.
        /// </summary>
        Dictionary<string, List<WiringSystem.Presentor.Helper.CircuitPair>> m_segmentRouteInfoMap = null;
        public List<WireTable> m_missingCircuitList = null;

        /// <summary>
        /// Cost map passed to CostHelper.GetCostCodeAndCostNote for every row built, together with
        /// the row by ref.
        /// </summary>
        Dictionary<string, WiringSystem.Presentor.OptionBom_CostTeam.CostDBGridItem> m_costDBMap = null;	//WIP 재고 단가DB
        /// <summary>
        /// Tube parts searched by GetTubeCode, matching on MaterialCode or Alias, to get the list
        /// of spec sizes.
        /// </summary>
        IList<Model.Parts.Tube> m_tubeDb = null;
        /// <summary>
        /// Cost library rows that SetCostVenCode compares first by 원가VenCode and then by
        /// TalrimexCode; a match counts as priced only when 단가 parses as a double.
        /// </summary>
        IList<WiringSystem.Presentor.OptionBom_CostTeam.TaldavexCostData> m_taldavexCostDbData = null;//WIP 재고 OptionModel
        /// <summary>
        /// Relations keyed by part id. ParentRelationId gives the node or segment a part hangs on,
        /// and because lookups use the indexer, every id queried this way must have an entry.
        /// </summary>
        IDictionary<string, Lemonade.Core.IOneToOneRelation> m_oor = null;
        /// <summary>
        /// Wire table rows read for cross-section sums, circuit option strings, outside diameters
        /// and seal lookups; fetched once per build.
        /// </summary>
        IList<WireTable> m_circuitTable = null;

        /// <summary>
        /// Turns a cost category string plus level 1, 2 or 3 into CostCode, CostCodeB and CostCodeH
        /// respectively.
        /// </summary>
        WiringSystem.Presentor.OptionBom_CostTeam.CostCodeHelper m_costCodeHelper = null;
        /// <summary>
        /// Supplies OptionReducer for option strings and Pass2 for option merging. Where a call
        /// sits in an empty catch, the string from before the call is kept when it throws.
        /// </summary>
        WiringSystem.Presentor.Management.PartList m_partNumberChecker = null;
        #endregion
        #region Public Field
        //Output
        public List<HsgOptionBomItem> m_HsgList;//HSG 
        /// <summary>
        /// Row number to child wire copies. Dictionary.Add rejects a repeated key, so every row
        /// that registers here must first have taken a fresh number from the running counter.
        /// </summary>
        public Dictionary<int, List<WireOptionBomItem>> m_WireListOnHsg;//해당 HSG에서 부모Circuit들 정보.
        /// <summary>
        /// Row number to the SegmentItem list behind a tape row; filled by the option tape, cross
        /// tape and branch tape passes.
        /// </summary>
        public Dictionary<int, List<SegmentItem>> m_SegListOnHsg;	//해당 HSG에서 부모segment들 정보.
        /// <summary>
        /// Keyed by VenCode, so only the first price error per VenCode is kept. A later part with
        /// the same VenCode but a different Talrimex code is not reported.
        /// </summary>
        public Dictionary<string, HsgBomErrorItem> m_errorMap;

        /// <summary>
        /// Nodes with more than two connected segments, minus those that carry a cross tape.
        /// HsgBranchNodeList fills it and HsgBranchTapeItem reads it.
        /// </summary>
        private List<Model.Topology.Node> m_branchNodeList = null;
        /// <summary>
        /// HsgItem Id mapped to one HsgOptionBomItem per occurrence of that part across wires, in
        /// wire order. HsgNonConnectorItem merges each group into output rows.
        /// </summary>
        private Dictionary<string, List<HsgOptionBomItem>> m_sameIdMap = null;
        #endregion

        /// <summary>
        /// Hsg BOM 생성기..
        /// </summary>
        #region 생성자 CreateHsgBomListByOptions
        public CreateHsgBomListByOptions(IHarnessDesign design, List<WireOptionBomItem> wireItemList,
                List<List<HsgItem>> hsgItemListOfWire, Dictionary<string, List<WiringSystem.Presentor.Helper.CircuitPair>> segmentRouteInfoMap, List<WireTable> missingCircuitList, string strLoadingPannelCaption)
        {
            // When a splash manager is already active its form is closed first, and the loading
            // panel is then opened; every later SetWaitFormDescription call in this class uses the
            // Default manager this creates.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            // The caption is changed only when one is given, while the description text is
            // replaced at each phase so the panel shows the current generator.
            if (!string.IsNullOrEmpty(strLoadingPannelCaption))
                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption(strLoadingPannelCaption);
            // The progress text is set before the caches load because the database reads below run
            // before any generator starts.
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..");

            // Stored before the cache block because the relation lookup and the wire table fetch
            // both read from the design.
            m_design = design;

            #region 캐시
            // The cache block loads relations, the wire table, the cost map, tube parts and cost
            // library rows once, so the generators do not query them again per row.
            m_oor = m_design.RelationContainer.OneToOneRelations;
            // Wire table used in place of the rows attached to the wire items when cross-section,
            // option or diameter data is needed.
            m_circuitTable = Helper.FindHelper.GetUpdatedDbWireListByIHarnessDesign(design);
            // Cost map passed along with every row to GetCostCodeAndCostNote.
            m_costDBMap = WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetAllCostDBMap();
            m_tubeDb = HarnessAppSettings.PartDB.Parts<Model.Parts.Tube>();
            // Library rows scanned linearly in SetCostVenCode for each row that needs a code
            // check.
            m_taldavexCostDbData = HarnessAppSettings.OptionBomDB.Items<WiringSystem.Presentor.OptionBom_CostTeam.TaldavexCostData>();
            #endregion
            // Kept as given; the tape passes index it by segment id after checking ContainsKey.
            m_segmentRouteInfoMap = segmentRouteInfoMap;
            // One code helper for all generators; SetCostCode creates its own for the final
            // fill-in.
            m_costCodeHelper = new OptionBom_CostTeam.CostCodeHelper();
            // The option reducer object is shared by every generator and by the final
            // simplification loop below.
            m_partNumberChecker = new WiringSystem.Presentor.Management.PartList();

            // The wire rows and HSG item lists are taken by reference; the generators read them
            // but never reassign the fields.
            m_WireItemList = wireItemList;
            m_HsgItemListOfWire = hsgItemListOfWire;
            // Output collections are created new for each instance, so the row numbers used as
            // keys start from an empty map.
            m_HsgList = new List<HsgOptionBomItem>();
            m_WireListOnHsg = new Dictionary<int, List<WireOptionBomItem>>();
            m_SegListOnHsg = new Dictionary<int, List<SegmentItem>>();
            m_missingCircuitList = new List<WireTable>();
            m_missingCircuitList = missingCircuitList;

            // The error map starts empty and only SetCostVenCode adds to it, keyed by VenCode.
            m_errorMap = new Dictionary<string, HsgBomErrorItem>();
            m_branchNodeList = new List<Model.Topology.Node>();
            m_sameIdMap = new Dictionary<string, List<HsgOptionBomItem>>();

            // Builds every row. It must run before SetCostVenCode and the option loop, because
            // both iterate m_HsgList.
            SetHsgMap(m_HsgItemListOfWire);

            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(단가코드)");
            // Runs after all generators so that rows from every pass are checked; the list object
            // itself is not replaced even though it is passed by ref.
            SetCostVenCode(ref m_HsgList);
            // Each row's Option goes through four simplifications in a fixed order. If
            // OptionReducer throws, the option stays as it was and the other three steps still
            // apply.
            foreach (HsgOptionBomItem item in m_HsgList)
            {
                //Talrimex_PartNumber 생성 및 Optionexperssion 간소화
                try
                {
                    // Called here with false and 9; the generators call OptionReducer with 8
                    // instead.
                    item.Option = m_partNumberChecker.OptionReducer(false, item.Option, 9);
                }
                catch { }
                // The remaining steps take the output of the step before, so swapping them changes
                // the string that RecusiveAssociatedLaw receives.
                item.Option = Helper.OptHelper.OptReducer_Ics(item.Option);
                item.Option = Helper.OptHelper.DeleteTotalBracket(item.Option, true);
                item.Option = Helper.OptHelper.RecusiveAssociatedLaw(item.Option);
            }
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }
        #endregion
        #region private void SetCostVenCode(ref List<HsgOptionBomItem> hsgList)
        /// <summary>
        /// Validates each item against the cost library. It first tries VenCode, then falls back to
        /// the Talrimex code and adopts the library's VenCode on a match. Items with no match, or
        /// with a price that is not numeric, are recorded in m_errorMap.
        /// </summary>
        private void SetCostVenCode(ref List<HsgOptionBomItem> hsgList)
        {
            // Visits every row once; rows that match neither code in the library land in
            // m_errorMap, but rows are never removed from the list.
            foreach (HsgOptionBomItem item in hsgList)
            {
                // A row with neither code gets "ERROR" in both fields and no m_errorMap entry,
                // because all the lookups sit in the else branch.
                if (string.IsNullOrEmpty(item.TalrimexCode) && string.IsNullOrEmpty(item.VenCode))
                {
                    item.VenCode = "ERROR";
                    item.TalrimexCode = "ERROR";
                }
                else
                {
                    // "-" and "ERROR" Talrimex codes and EARTH rows skip the lookup, so they never
                    // produce an error entry.
                    if (item.TalrimexCode == "-")
                        continue;
                    if (item.TalrimexCode == "ERROR")
                        continue;
                    if (item.Category == "EARTH")
                        continue;

                    // isCheckCost records that some library row matched; isCheckPrice records that
                    // this row's 단가 parsed as a double.
                    bool isCheckCost = false;
                    bool isCheckPrice = false;

                    //Cost VenCode 검사
                    foreach (OptionBom_CostTeam.TaldavexCostData subItem in m_taldavexCostDbData)
                    {
                        // These VenCode checks do not depend on subItem. When they fail, every
                        // library row is skipped and the Talrimex fallback below decides the
                        // result.
                        if (string.IsNullOrEmpty(item.VenCode))
                        {
                            continue;
                        }
                        if (item.VenCode == "-")
                            continue;
                        if (item.VenCode == "ERROR")
                            continue;
                        // The first matching library row wins because of the break; any later rows
                        // with the same VenCode are never looked at.
                        if (item.VenCode == subItem.원가VenCode)
                        {
                            isCheckCost = true;
                            double tempValue = 0;
                            // For example, a 단가 of "12.5" sets isCheckPrice, while an empty or
                            // non-numeric string leaves it false even though the material was
                            // found.
                            bool isDouble = double.TryParse(subItem.단가, out tempValue);
                            if (isDouble)
                                isCheckPrice = true;
                            break;
                        }
                    }

                    // The Talrimex lookup runs only when the VenCode pass found nothing, so a row
                    // with a matching VenCode keeps its own VenCode.
                    if (!isCheckCost)
                    {
                        //TALRIMEX code 검사
                        foreach (OptionBom_CostTeam.TaldavexCostData subItem in m_taldavexCostDbData)
                        {
                            if (string.IsNullOrEmpty(item.TalrimexCode))
                            {
                                continue;
                            }
                            if (item.TalrimexCode == "-")
                                continue;
                            if (item.TalrimexCode == "ERROR")
                                continue;
                            if (item.TalrimexCode == subItem.TalrimexCode)
                            {
                                // The row adopts the library's VenCode, so any error entry added
                                // below for a missing price is keyed by that adopted code.
                                item.VenCode = subItem.원가VenCode;
                                isCheckCost = true;
                                double tempValue = 0;
                                bool isDouble = double.TryParse(subItem.단가, out tempValue);
                                if (isDouble)
                                    isCheckPrice = true;
                                break;
                            }
                        }
                    }

                    // When nothing matched, isCheckPrice is false as well. The missing-material
                    // message is stored first, and the ContainsKey check then stops the price
                    // message for the same VenCode.
                    if (!isCheckCost)
                        if (!m_errorMap.ContainsKey(item.VenCode))
                            m_errorMap.Add(item.VenCode, new HsgBomErrorItem("[VAATZ]", "", "", item.VenCode, item.TalrimexCode, "단가Library에 자재가 없습니다."));
                    // Reached with a missing price message only when a library row matched but its
                    // 단가 did not parse, or when the no-match case above was already stored.
                    if (!isCheckPrice)
                        if (!m_errorMap.ContainsKey(item.VenCode))
                            m_errorMap.Add(item.VenCode, new HsgBomErrorItem("[VAATZ]", "", "", item.VenCode, item.TalrimexCode, "단가Library에 가격이 없습니다."));
                }
            }
        }


        #endregion
        #region private void SetHsgMap(List<List<HsgItem>> hsgItemListOfWire)
        /// <summary>
        /// Runs the generators in a fixed order and updates the splash description before each one,
        /// then fills in missing cost codes.
        /// </summary>
        private void SetHsgMap(List<List<HsgItem>> hsgItemListOfWire)
        {
            // The running row number, shared by ref. Each generator increments it before numbering
            // a new row, so numbers start at 1 and follow the order rows are appended.
            int i = 0;
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(Hsg)");
            // Connectors go first. Their header rows carry the connector Id as FigureID, and
            // IsExistId checks that to skip repeats of the same connector across wires.
            HsgConnectorItem(ref i, hsgItemListOfWire);     //단일Connector
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(Earth)");
            // Earth connectors are handled in a separate pass, after the plain connectors and
            // before joints, so earth rows follow all connector rows.
            HsgEarthItem(ref i, hsgItemListOfWire);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(Joint)");
            // Joint rows are added after the connectors, and IsExistId skips a joint whose Id
            // already has a row.
            HsgJointItem(ref i, hsgItemListOfWire);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(SameId)");
            // Adds no rows and leaves the counter unchanged. It only groups parts by Id into
            // m_sameIdMap, which the next call needs.
            HsgSameIdMap(ref i, hsgItemListOfWire);         //단품Item정보
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(ItemOfWire)");
            // Consumes m_sameIdMap and sends each group to a grommet, protector, band cable, tube,
            // marking tape or generic row builder.
            HsgNonConnectorItem(ref i, hsgItemListOfWire);  //Circuit SameID를 조건해시에서 뺀 나머지
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(OptTape)");
            // Option tapes depend only on segment route options, not on the branch node list built
            // later.
            HsgOptionTapeItem(ref i);                       //선택재 Tape
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(Etc)");
            // Etc parts and template member materials come straight from design assignments, not
            // from the per-wire HSG items.
            HsgEtcItem(ref i);                              //기타품(PlainModel기준)
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(Node)");
            // Must run before HsgBranchTapeItem, which iterates the node list this fills.
            HsgBranchNodeList();                            //Node
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(CrossTape)");
            // Cross tapes are built from the nodes they hang on, regardless of the branch node
            // list.
            HsgCrossTapeItem(ref i);                        //CrossTape
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(분기밀착Tape)");
            // Branch tapes are built only for the nodes left in m_branchNodeList, so nodes with a
            // cross tape get no branch tape.
            HsgBranchTapeItem(ref i);                       //분기밀착Tape
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(Taping)");
            // Segment taping and identification tape rows come last among the generators.
            HsgTapingItem(ref i);                           //Taping


            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating HSG BOM..(원가코드)");
            // Runs after every generator so it only fills cost codes that earlier steps left
            // empty.
            SetCostCode();                                  //원가코드
        }

        /// <summary>
        /// Adds one ETC-type row per Etc assignment that has a part or internal number, then one
        /// row per template member material that has an internal number.
        /// </summary>
        private void HsgEtcItem(ref int i)
        {
            //기타 
            IList<Model.PartAssignments.EtcAssignment> EtcList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.EtcAssignment>();
            foreach (Model.PartAssignments.EtcAssignment item in EtcList)
            {
                // Assignments with no number at all produce no row and use no row number.
                if (string.IsNullOrEmpty(item.InternalNumber) && string.IsNullOrEmpty(item.PartNumber))
                    continue;
                string strOption = item.OptionExpression.Content;
                // An empty option becomes STD before the Talrimex digit change and the reductions;
                // OptionReducer is not wrapped in try here, so a throw ends the whole build.
                if (string.IsNullOrEmpty(strOption))
                    strOption = "STD";
                strOption = Helper.OptHelper.ChangeOptionExpressionDigitByTalrimex(strOption);
                // Called with true and 8, the same arguments the other Etc and tape option merges
                // use.
                strOption = m_partNumberChecker.OptionReducer(true, strOption, 8);
                strOption = Helper.OptHelper.OptReducer_Ics(strOption);
                //기타_Category
                string category = Presentor.OptionBom_CostTeam.CostCategory.ETC.ToString();
                int intCategory = item.Category;
                string partNo = item.PartNumber;
                // InternalNumber takes priority over PartNumber as the code stored on the row.
                if (!string.IsNullOrEmpty(item.InternalNumber))
                    partNo = item.InternalNumber;
                // For example, "917123" starts with "917" and gets category WIRE_ABAGS, while "91"
                // is shorter than three characters and stays ETC.
                if (partNo.Length >= 3 && partNo.Substring(0, 3) == "917")
                    category = Presentor.OptionBom_CostTeam.CostCategory.WIRE_ABAGS.ToString();
                i = i + 1;
                HsgOptionBomItem newHsgItem = new HsgOptionBomItem(i, strOption, category, intCategory, item.Id, partNo);
                // VenCode equals the part number, so SetCostVenCode first tries to match it
                // against 원가VenCode.
                newHsgItem.VenCode = partNo;
                newHsgItem.Location = "-";
                newHsgItem.Category = category;
                newHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(category, 1);
                newHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(category, 2);
                newHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(category, 3);
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref newHsgItem);
                // Only the "EA" unit copies the assignment's Qty; any other unit is counted as 1.
                if (item.Unit == "EA")
                    newHsgItem.Qty = item.Qty;
                else
                    newHsgItem.Qty = 1;
                m_HsgList.Add(newHsgItem);
            }
            //기타 Template 중 멤버자재
            IList<Model.PartAssignments.TemplateAssignment> TemplateList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.TemplateAssignment>();
            // Template member materials always get the STD option and an empty VenCode, so
            // SetCostVenCode matches them by Talrimex code alone.
            foreach (Model.PartAssignments.TemplateAssignment item in TemplateList)
            {
                foreach (Model.Foundation.RevisionMaterial mat in item.MaterialList)
                {
                    // Materials without an internal number are skipped before the counter moves.
                    if (string.IsNullOrEmpty(mat.InternalNumber))
                        continue;
                    i = i + 1;
                    string category = Presentor.OptionBom_CostTeam.CostCategory.ETC.ToString();
                    int intCategory = item.Category;
                    HsgOptionBomItem newHsgItem = new HsgOptionBomItem(i, "STD", category, intCategory, item.Id, mat.InternalNumber);
                    newHsgItem.VenCode = "";
                    newHsgItem.Location = "-";
                    newHsgItem.Category = category;
                    // Math.Round uses banker's rounding by default: a Qty of 2.5 becomes 2 and 3.5
                    // becomes 4.
                    newHsgItem.Qty = (int)Math.Round(mat.Qty);
                    newHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(category, 1);
                    newHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(category, 2);
                    newHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(category, 3);
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref newHsgItem);
                    m_HsgList.Add(newHsgItem);
                }
            }
        }
        /// <summary>
        /// Adds one TP_식별 row per option tape assignment, with the option derived from the routes
        /// of its reference segments; a result of "ERROR" adds nothing.
        /// </summary>
        private void HsgOptionTapeItem(ref int i)
        {
            #region 선택재TAPE(Option)
            IList<Model.PartAssignments.OptionTapeAssignment> tapeList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.OptionTapeAssignment>();
            foreach (Model.PartAssignments.OptionTapeAssignment item in tapeList)
            {
                //Tape화식별 내자코드, 구번
                Dictionary<string, List<string>> segmentRouteInfoMap = new Dictionary<string, List<string>>();
                // segmentIdList keeps only the reference segments that have route info, in
                // reference order, and is the input for the pair combinations below.
                List<string> segmentIdList = new List<string>();
                List<SegmentItem> relatedSegmentList = new List<SegmentItem>();

                // Segments without route info are skipped, so they affect neither the STD count
                // nor the combinations.
                foreach (string seg in item.ReferenceSegments)
                {
                    List<string> optionList = new List<string>();
                    if (!m_segmentRouteInfoMap.ContainsKey(seg))
                        continue;
                    foreach (Helper.CircuitPair pair in m_segmentRouteInfoMap[seg])
                    {
                        // A pair without expressions counts as STD, as does a pair whose AND
                        // result is empty; other results are reduced and added once each.
                        if (pair.OptionExpressions.Count == 0)
                            optionList.Add("STD");

                        string OptionStr1 = Helper.FindHelper.GetOptionStringByOptionList_AND(pair.OptionExpressions);
                        if (string.IsNullOrEmpty(OptionStr1))
                        {
                            optionList.Add("STD");
                        }
                        else
                        {
                            // Not wrapped in try, so an exception here ends the build rather than
                            // keeping the unreduced string.
                            OptionStr1 = m_partNumberChecker.OptionReducer(false, OptionStr1, 8);
                            if (!optionList.Contains(OptionStr1))
                            {
                                optionList.Add(OptionStr1);
                            }
                        }
                    }
                    // The local map shadows the field of the same name and holds only this tape's
                    // reduced route options.
                    segmentRouteInfoMap.Add(seg, optionList);
                    segmentIdList.Add(seg);

                    //Segment가관련된 WireId찾기
                    SegmentItem relatedItem = new SegmentItem(seg);
                    // A segment's own option is the OR of its route options; the STD count below
                    // compares it to "STD".
                    relatedItem.SegmentOption = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(segmentRouteInfoMap[relatedItem.SegmentId]);
                    // The location is looked up by the segment id, not by the tape id used for the
                    // tape row's location below.
                    relatedItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, relatedItem.SegmentId);

                    relatedSegmentList.Add(relatedItem);

                    //(2017-01-04 추가)Segment가 포함된 Table 정보
                    List<WireOptionBomItem> relatedWireList = new List<WireOptionBomItem>();
                    int no = 0;
                    foreach (WireOptionBomItem wireItem in m_WireItemList)
                    {
                        foreach (string seg1 in wireItem.segmentIdList)
                        {
                            if (relatedItem.SegmentId != seg1)
                                continue;

                            no++;
                            WireOptionBomItem copiedWireBomOptItem = wireItem.Copy();
                            copiedWireBomOptItem.No = no;
                            relatedWireList.Add(copiedWireBomOptItem);

                            break;
                        }
                    }
                }
                // Counts segments whose option is exactly "STD", stopping early at 2 because no
                // higher count changes the outcome.
                int defaultCount = 0;
                foreach (SegmentItem itrsegList in relatedSegmentList)
                {
                    if (itrsegList.SegmentOption != "STD")
                        continue;
                    defaultCount++;
                    if (defaultCount >= 2)
                        break;
                }

                string strResult = "";
                // Two or more unconditional segments make the tape unconditional.
                if (defaultCount >= 2)
                {
                    strResult = "STD";
                }
                else
                {
                    //지선항시 필수 선택재이므로 최소 2개의 옵션조건식 이상이므로 Count 2이상 Default=STD
                    if (segmentIdList.Count == 1)
                    {
                        // With exactly one routed segment, that segment's option is taken
                        // unchanged.
                        strResult = relatedSegmentList[0].SegmentOption;
                    }
                    else
                    {
                        //Tape화에서 이용되는 Route Circuit 조합
                        List<string> strResultList = new List<string>();
                        //Tape화에서 이용되는 Circuit 경로는 여러개가 존재, 총배선 Series에서는 이중 대표 Circuit 1경로 만을 이용한다.
                        Facet.Combinatorics.Combinations<string> circuitList = new Facet.Combinatorics.Combinations<string>(segmentIdList, 2);
                        // Every 2-segment combination is treated as one possible path. For
                        // segments A, B and C this gives {A,B}, {A,C} and {B,C}; each pair ANDs
                        // the two segment ORs, and the pair results are then ORed together.
                        foreach (IList<string> circuitPair in circuitList)
                        {
                            if (circuitPair.Count != 2)
                                continue;
                            //특정경로의 Circuit들 (XLA-XLA,XLE-XLO...) ==>>> OR 조건
                            List<string> strCircuitList = new List<string>();	//XLA-(XLA,XLE...), XLE-(XLA,XLE...)
                            foreach (string circuit in circuitPair)
                            {
                                List<string> optionStrList = segmentRouteInfoMap[circuit];    //ROUTE별 CIRCUIT옵션 Array
                                string strResult3 = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(optionStrList);
                                // Empty options and a second copy of the same option are dropped
                                // before the AND, so a pair of two identical options reduces to
                                // that single option.
                                if (!string.IsNullOrEmpty(strResult3) && !strCircuitList.Contains(strResult3))
                                    strCircuitList.Add(strResult3);
                            }
                            // Pair results that are empty or "ERROR" are discarded and repeats are
                            // kept once, so only valid, distinct paths reach the final OR.
                            string strResult2 = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_AND(strCircuitList);
                            //DB Option Error or Null이 없는경우
                            if (!string.IsNullOrEmpty(strResult2) && !(strResult2.Equals("ERROR")) && !strResultList.Contains(strResult2))
                                strResultList.Add(strResult2);
                        }
                        // The final option is the OR over all surviving pair results.
                        strResult = Helper.FindHelper.GetOptionStringByOptionList_OR(strResultList);
                    }
                }
                // An "ERROR" result ends this tape before the counter moves, so no row number is
                // used up.
                if (strResult.Equals("ERROR"))
                    continue;

                i = i + 1;
                //TAPE화식별_Category --> 선택재에서 다시 찾기
                string Category = Presentor.OptionBom_CostTeam.CostCategory.TP_식별.ToString();
                // VenCode is always TAPE(PVC) for option tapes, unlike cross and branch tapes,
                // which check the segment tapping material.
                string tpType = "TAPE(PVC)";
                // The assignment's PartNumber serves as Talrimex code; when it is empty, "-" makes
                // SetCostVenCode skip this row.
                string TalrimexCode = ((Model.PartAssignments.PartAssignment)item).PartNumber;
                if (string.IsNullOrEmpty(TalrimexCode))
                    TalrimexCode = "-";
                // The figure id is the tape assignment's own Id, so IsExistId would recognise it
                // if a later pass checked this figure.
                HsgOptionBomItem tapingHsgItem = new HsgOptionBomItem(i, strResult, Category, ((Model.BaseItem)item).Category, ((Model.BaseItem)item).Id, TalrimexCode);

                tapingHsgItem.VenCode = tpType;
                tapingHsgItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, ((Model.BaseItem)item).Id);
                tapingHsgItem.Category = Category;
                tapingHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(Category, 1);
                tapingHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(Category, 2);
                tapingHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(Category, 3);

                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref tapingHsgItem);
                // A fixed quantity per tape, not scaled by length or by the number of segments.
                tapingHsgItem.Qty = 0.15;

                m_HsgList.Add(tapingHsgItem);
                // Stores the segment list under the same number as the tape row for later display
                // of its parent segments.
                m_SegListOnHsg.Add(i, relatedSegmentList);
            }
            #endregion
        }
        /// <summary>
        /// Fills m_branchNodeList with nodes joining more than two segments, then removes nodes
        /// that a cross tape is attached to, so the two tape passes do not both cover one node.
        /// </summary>
        private void HsgBranchNodeList()
        {
            #region 중복점검제
            //Node 중복 점검제
            IList<Model.Topology.Node> NodeList = m_design.Document.Topologies.GetItems<Model.Topology.Node>();
            // A node with 3 connected segments counts as a branch; one with 2 is a plain
            // pass-through and is ignored.
            foreach (Model.Topology.Node node in NodeList)
            {
                //연결선로개수가 3이상이면(Node+Line3이상) 분기점으로 취급
                if (node.ConnectedSegments.Count > 2)
                {
                    m_branchNodeList.Add(node);
                }
            }
            // Cross tapes are read again here only to find their parent nodes; HsgCrossTapeItem
            // reads the same list to build rows.
            IList<Model.PartAssignments.CrossTapeAssignment> crossList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.CrossTapeAssignment>();
            foreach (Model.PartAssignments.CrossTapeAssignment crossItem in crossList)
            {
                // Uses the m_oor indexer, so every cross tape Id must have a relation entry.
                string strRelatedID = ((Lemonade.Core.IRelation)m_oor[crossItem.Id]).ParentRelationId;
                Model.Topology.Node crossTapeRelatedNode = m_design.Document.Topologies.FindItem<Model.Topology.Node>(strRelatedID);
                // Cross tapes whose parent is not a node cannot remove anything from the branch
                // list.
                if (crossTapeRelatedNode == null)
                    continue;
                // The node with the matching Id is removed from the branch list.
                for (int j = 0; j < m_branchNodeList.Count; j++)
                {
                    //분기차폐처리가 된 Node는 분기점 리스트에서 제거
                    if (m_branchNodeList[j].Id == crossTapeRelatedNode.Id)
                    {
                        m_branchNodeList.Remove(crossTapeRelatedNode);
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Adds one TP_CROSS row per cross tape whose parent node has at least three routed
        /// segments, with the option built from 3-segment combinations.
        /// </summary>
        private void HsgCrossTapeItem(ref int i)
        {
            #region 중복점검제 TAPE
            IList<Model.PartAssignments.CrossTapeAssignment> crosstapeList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.CrossTapeAssignment>();
            foreach (Model.PartAssignments.CrossTapeAssignment item in crosstapeList)
            {
                // Requires a relation entry for each cross tape; tapes not on a node are skipped.
                string strRelatedID = ((Lemonade.Core.IRelation)m_oor[item.Id]).ParentRelationId;
                Model.Topology.Node crosstapeRelatedNode = m_design.Document.Topologies.FindItem<Model.Topology.Node>(strRelatedID);
                if (crosstapeRelatedNode == null)
                    continue;
                // Set true when any property of any connected segment has a tapping material other
                // than P, H, C or Q. For example, materials P and B make it true because B is
                // outside that set.
                bool isPvc = false;

                //Tape화식별 내자코드, 구번
                Dictionary<string, List<string>> segmentRouteInfoMap = new Dictionary<string, List<string>>();
                List<string> segmentIdList = new List<string>();
                List<SegmentItem> relatedSegmentList = new List<SegmentItem>();

                // The material check runs before the route-info check, so segments without route
                // info still affect isPvc.
                foreach (Model.Topology.SegmentAttachInfo attachInfo in crosstapeRelatedNode.ConnectedSegments)
                {
                    Model.Topology.Segment selectedSegment = m_design.Document.Topologies.FindItem<Model.Topology.Segment>(attachInfo.SegmentId);
                    // Assumes every connected segment id resolves to a Segment, since the result
                    // is used without a null check.
                    foreach (Model.Topology.SegmentProperty prop in selectedSegment.Properties)
                    {
                        if (!prop.TappingMaterial.Name.Equals("P")&&
                            !prop.TappingMaterial.Name.Equals("H") &&
                            !prop.TappingMaterial.Name.Equals("C")&&
                            !prop.TappingMaterial.Name.Equals("Q"))
                        {
                            isPvc = true;
                        }
                    }
                    List<string> optionList = new List<string>();
                    // Segments without route info add no options and count toward neither the
                    // segment total nor the STD total.
                    if (!m_segmentRouteInfoMap.ContainsKey(attachInfo.SegmentId))
                        continue;
                    foreach (Helper.CircuitPair pair in m_segmentRouteInfoMap[attachInfo.SegmentId])
                    {
                        if (pair.OptionExpressions.Count == 0)
                            optionList.Add("STD");
                        string OptionStr1 = Helper.FindHelper.GetOptionStringByOptionList_AND(pair.OptionExpressions);
                        if (string.IsNullOrEmpty(OptionStr1))
                        {
                            optionList.Add("STD");
                        }
                        else
                        {
                            OptionStr1 = m_partNumberChecker.OptionReducer(false, OptionStr1, 8);
                            if (!optionList.Contains(OptionStr1))
                            {
                                optionList.Add(OptionStr1);
                            }
                        }
                    }
                    // Unlike the branch tape pass, there is no ContainsKey guard here, so a node
                    // must not list the same segment twice.
                    segmentRouteInfoMap.Add(attachInfo.SegmentId, optionList);
                    segmentIdList.Add(attachInfo.SegmentId);
                    //Segment가관련된 WireId찾기
                    SegmentItem relatedItem = new SegmentItem(attachInfo.SegmentId);
                    relatedItem.SegmentOption = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(segmentRouteInfoMap[relatedItem.SegmentId]);
                    relatedItem.Location = WiringSystem.Presentor.Helper.FindHelper.GetCostPositionByFigureId(m_design, relatedItem.SegmentId);

                    relatedSegmentList.Add(relatedItem);

                    //(2017-01-04 추가)Segment가 포함된 Table 정보
                    List<WireOptionBomItem> relatedWireList = new List<WireOptionBomItem>();
                    int no = 0;
                    foreach (WireOptionBomItem wireItem in m_WireItemList)
                    {
                        foreach (string seg1 in wireItem.segmentIdList)
                        {
                            if (relatedItem.SegmentId != seg1)
                                continue;

                            no++;
                            WireOptionBomItem copiedWireBomOptItem = wireItem.Copy();
                            copiedWireBomOptItem.No = no;
                            relatedWireList.Add(copiedWireBomOptItem);

                            break;
                        }
                    }
                }
                // Fewer than three routed segments produce no cross tape row and use no number.
                if (relatedSegmentList.Count < 3)
                    continue;

                // Counts STD segments up to 3, the threshold that makes the whole tape STD.
                int defaultCount = 0;
                foreach (SegmentItem itrsegList in relatedSegmentList)
                {
                    if (itrsegList.SegmentOption != "STD")
                        continue;
                    defaultCount++;
                    if (defaultCount >= 3)
                        break;
                }

                string strResult = "";
                // Three or more unconditional segments make the cross tape unconditional.
                if (defaultCount >= 3)
                {
                    strResult = "STD";
                }
                else
                {
                    //Crosstape 기본 Segment 수량 3 이상
                    if (relatedSegmentList.Count < 3)
                        continue;
                    //3개만 선정되어 있을경우
                    if (relatedSegmentList.Count == 3)
                    {
                        // With exactly three segments, all of them must be present. For options X,
                        // STD and Y, STD and empty entries are dropped and the result is the AND
                        // of X and Y.
                        List<string> strResultList = new List<string>();
                        foreach (SegmentItem segItem in relatedSegmentList)
                        {
                            if (string.IsNullOrEmpty(segItem.SegmentOption))
                                continue;
                            if (segItem.SegmentOption == "STD")
                                continue;

                            strResultList.Add(segItem.SegmentOption);
                        }
                        strResult = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_AND(strResultList);
                    }
                    //4개 이상일 경우 경우의 수 계산
                    else
                    {
                        List<string> strResultList = new List<string>();
                        // Four or more segments are reduced to every 3-segment combination: 4
                        // segments give 4 triples and 5 give 10. Each triple ANDs its segment ORs,
                        // and the triples are then ORed.
                        Facet.Combinatorics.Combinations<string> circuitList = new Facet.Combinatorics.Combinations<string>(segmentIdList, 3);
                        foreach (IList<string> circuitPair in circuitList)
                        {
                            if (circuitPair.Count != 3)
                                continue;
                            List<string> strCircuitList = new List<string>();	//XLA-(XLA,XLE...), XLE-(XLA,XLE...)
                            foreach (string circuit in circuitPair)
                            {
                                List<string> optionStrList = segmentRouteInfoMap[circuit];  //ROUTE별 CIRCUIT옵션 Array
                                string strResult3 = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(optionStrList);
                                if (!string.IsNullOrEmpty(strResult3) && !strCircuitList.Contains(strResult3))
                                    strCircuitList.Add(strResult3);
                            }
                            string strResult2 = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_AND(strCircuitList);
                            //DB Option Error or Null이 없는경우
                            if (!string.IsNullOrEmpty(strResult2) && !(strResult2.Equals("ERROR")) && !strResultList.Contains(strResult2))
                                strResultList.Add(strResult2);
                        }
                        strResult = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(strResultList);
                    }
                }
                // "ERROR" stops the row before the counter moves.
                if (strResult.Equals("ERROR"))
                    continue;
                i = i + 1;
                //TAPE 분기용 밀착_Category
                string Category = Presentor.OptionBom_CostTeam.CostCategory.TP_CROSS.ToString();
                // The defaults describe PVC tape; they switch to the PE type and the 천 name only
                // when every checked material was P, H, C or Q.
                string tpType = "TAPE(PVC)";
                string tpName = "CROSS TAPE(PVC)";
                // Only the type and name change here; the category stays TP_CROSS for both
                // materials.
                if (!isPvc)
                {
                    tpType = "TAPE(PE)";
                    tpName = "CROSS TAPE(천)";
                }
                // Cross tapes use InternalNumber as Talrimex code, whereas option tapes use
                // PartNumber; an empty value becomes "-".
                string TalrimexCode = ((Model.PartAssignments.PartAssignment)item).InternalNumber;
                if (string.IsNullOrEmpty(TalrimexCode))
                    TalrimexCode = "-";
                HsgOptionBomItem tapingHsgItem = new HsgOptionBomItem(i, strResult, Category, ((Model.BaseItem)item).Category, ((Model.BaseItem)item).Id, TalrimexCode);

                tapingHsgItem.VenCode = tpType;
                tapingHsgItem.ProductName = tpName;
                tapingHsgItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, ((Model.BaseItem)item).Id);
                tapingHsgItem.Category = Category;
                tapingHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(Category, 1);
                tapingHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(Category, 2);
                tapingHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(Category, 3);
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref tapingHsgItem);
                // A fixed quantity per cross tape.
                tapingHsgItem.Qty = 0.43;

                m_HsgList.Add(tapingHsgItem);
                // The segment list is stored under the row number, as for the other tape rows.
                m_SegListOnHsg.Add(i, relatedSegmentList);
            }
            #endregion
        }
        /// <summary>
        /// Adds one branch-tape row per node left in m_branchNodeList that has at least three
        /// routed segments; the category is TP_T for PVC and TP_천T otherwise.
        /// </summary>
        private void HsgBranchTapeItem(ref int i)
        {
            foreach (Model.Topology.Node node in m_branchNodeList)
            {
                #region Tape화식별 내자코드, 구번
                Dictionary<string, List<string>> segmentRouteInfoMap = new Dictionary<string, List<string>>();
                List<string> segmentIdList = new List<string>();
                List<SegmentItem> relatedSegmentList = new List<SegmentItem>();
                // Starts false for each node and becomes true when any routed segment has a
                // tapping material outside P, H, C and Q.
                bool isPvc = false;
                #endregion
                foreach (Model.Topology.SegmentAttachInfo attachInfo in node.ConnectedSegments)
                {
                    List<string> optionList = new List<string>();
                    // Unrouted segments are skipped before the material check, so in this pass
                    // they do not affect isPvc.
                    if (!m_segmentRouteInfoMap.ContainsKey(attachInfo.SegmentId))
                        continue;
                    foreach (Helper.CircuitPair pair in m_segmentRouteInfoMap[attachInfo.SegmentId])
                    {
                        if (pair.OptionExpressions.Count == 0)
                            optionList.Add("STD");

                        string OptionStr1 = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_AND(pair.OptionExpressions);
                        if (string.IsNullOrEmpty(OptionStr1))
                        {
                            optionList.Add("STD");
                        }
                        else
                        {
                            OptionStr1 = m_partNumberChecker.OptionReducer(false, OptionStr1, 8);
                            if (!optionList.Contains(OptionStr1))
                            {
                                optionList.Add(OptionStr1);
                            }
                        }
                    }
                    // A segment id seen twice on one node is kept once; the guard comes after its
                    // options are built, so the options of the repeat are discarded.
                    if (segmentRouteInfoMap.ContainsKey(attachInfo.SegmentId))
                        continue;
                    segmentRouteInfoMap.Add(attachInfo.SegmentId, optionList);
                    segmentIdList.Add(attachInfo.SegmentId);

                    // Assumes the segment id resolves to a Segment, since Properties is read
                    // without a null check.
                    Model.Topology.Segment selectedSegment = m_design.Document.Topologies.FindItem<Model.Topology.Segment>(attachInfo.SegmentId);
                    foreach (Model.Topology.SegmentProperty prop in selectedSegment.Properties)
                    {
                        if (!prop.TappingMaterial.Name.Equals("P") &&
                            !prop.TappingMaterial.Name.Equals("H") &&
                            !prop.TappingMaterial.Name.Equals("C") &&
                            !prop.TappingMaterial.Name.Equals("Q"))
                        {
                            isPvc = true;
                        }
                    }

                    //Segment가관련된 WireId찾기
                    SegmentItem relatedItem = new SegmentItem(attachInfo.SegmentId);
                    relatedItem.SegmentOption = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(segmentRouteInfoMap[relatedItem.SegmentId]);
                    relatedItem.Location = WiringSystem.Presentor.Helper.FindHelper.GetCostPositionByFigureId(m_design, relatedItem.SegmentId);

                    relatedSegmentList.Add(relatedItem);

                    //(2017-01-04 추가)Segment가 포함된 Table 정보
                    List<WireOptionBomItem> relatedWireList = new List<WireOptionBomItem>();
                    int no = 0;
                    foreach (WireOptionBomItem wireItem in m_WireItemList)
                    {
                        foreach (string seg1 in wireItem.segmentIdList)
                        {
                            if (relatedItem.SegmentId != seg1)
                                continue;

                            no++;
                            WireOptionBomItem copiedWireBomOptItem = wireItem.Copy();
                            copiedWireBomOptItem.No = no;
                            relatedWireList.Add(copiedWireBomOptItem);

                            break;
                        }
                    }
                }
                // Same STD threshold as cross tapes: three unconditional segments make the tape
                // STD.
                int defaultCount = 0;
                foreach (SegmentItem itrsegList in relatedSegmentList)
                {
                    if (itrsegList.SegmentOption != "STD")
                        continue;
                    defaultCount++;
                    if (defaultCount >= 3)
                        break;
                }

                string strResult = "";
                // With 3 or more STD segments the row is made even when fewer than three segments
                // are routed in total is impossible, since STD segments are themselves routed.
                if (defaultCount >= 3)
                {
                    strResult = "STD";
                }
                else
                {
                    // Nodes with fewer than three routed segments produce no branch tape and use
                    // no number.
                    if (relatedSegmentList.Count < 3)
                        continue;

                    // Exactly three segments: the AND of their non-STD options; four or more: the
                    // OR over 3-segment combinations, as in HsgCrossTapeItem.
                    if (relatedSegmentList.Count == 3)
                    {
                        List<string> strResultList = new List<string>();
                        foreach (SegmentItem segItem in relatedSegmentList)
                        {
                            if (string.IsNullOrEmpty(segItem.SegmentOption))
                                continue;
                            if (segItem.SegmentOption == "STD")
                                continue;

                            strResultList.Add(segItem.SegmentOption);
                        }
                        strResult = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_AND(strResultList);
                    }
                    else
                    {
                        List<string> strResultList = new List<string>();
                        // Combinations are taken over segmentIdList, which holds each segment once
                        // because of the guard above.
                        Facet.Combinatorics.Combinations<string> circuitList = new Facet.Combinatorics.Combinations<string>(segmentIdList, 3);
                        foreach (IList<string> circuitPair in circuitList)
                        {
                            if (circuitPair.Count != 3)
                                continue;
                            List<string> strCircuitList = new List<string>();	//XLA-(XLA,XLE...), XLE-(XLA,XLE...)
                            foreach (string circuit in circuitPair)
                            {

                                List<string> optionStrList = segmentRouteInfoMap[circuit];  //ROUTE별 CIRCUIT옵션 Array
                                string strResult3 = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(optionStrList);
                                if (!string.IsNullOrEmpty(strResult3) && !strCircuitList.Contains(strResult3))
                                    strCircuitList.Add(strResult3);
                            }
                            string strResult2 = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_AND(strCircuitList);
                            //DB Option Error or Null이 없는경우
                            if (!string.IsNullOrEmpty(strResult2) && !(strResult2.Equals("ERROR")) && !strResultList.Contains(strResult2))
                                strResultList.Add(strResult2);
                        }
                        strResult = WiringSystem.Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(strResultList);
                    }
                }
                if (strResult.Equals("ERROR"))
                    continue;
                i = i + 1;
                //TAPE 분기용 밀착_Category
                string Category = Presentor.OptionBom_CostTeam.CostCategory.TP_T.ToString();
                string tpType = "TAPE(PVC)";
                string tpName = "분기용 밀착 TAPE(PVC)";
                // For non-PVC taping, the category changes together with the type and the name,
                // unlike cross tapes.
                if (!isPvc)
                {
                    Category = Presentor.OptionBom_CostTeam.CostCategory.TP_천T.ToString();
                    tpType = "TAPE(PE)";
                    tpName = "분기용 밀착 TAPE(천)";
                }
                // Talrimex code "-" makes SetCostVenCode skip this row; the figure is the node's
                // Id.
                HsgOptionBomItem tapingHsgItem = new HsgOptionBomItem(i, strResult, Category, ((Model.BaseItem)node).Category, ((Model.BaseItem)node).Id, "-");

                tapingHsgItem.VenCode = tpType;
                tapingHsgItem.ProductName = tpName;
                tapingHsgItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, ((Model.BaseItem)node).Id);
                tapingHsgItem.Category = Category;
                tapingHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(Category, 1);
                tapingHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(Category, 2);
                tapingHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(Category, 3);
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref tapingHsgItem);
                // A fixed quantity per branch node.
                tapingHsgItem.Qty = 0.12;

                m_HsgList.Add(tapingHsgItem);
                m_SegListOnHsg.Add(i, relatedSegmentList);
            }
        }
        /// <summary>
        /// Two passes. The first adds one taping row per tapped property of each wired segment,
        /// with a length-based quantity. The second adds one identification tape row per wire whose
        /// material starts with AE and whose category contains WIRE_T.
        /// </summary>
        private void HsgTapingItem(ref int i)
        {
            // TP화 초기화
            IList<Model.Topology.Segment> segmentList = m_design.Document.Topologies.GetItems<Model.Topology.Segment>();

            // Every topology segment is visited, not only those with route info, so segments known
            // only from the wire rows are also taped.
            foreach (Model.Topology.Segment segItem in segmentList)
            {
                //WiringBom에서 모든 Segment 처리 해주도록 추가..
                List<WireOptionBomItem> wireInfoList = new List<WireOptionBomItem>();
                int no = 0;
                // Copies of the wires passing through this segment, numbered 1 to n; each wire is
                // copied at most once per segment thanks to the break.
                foreach (WireOptionBomItem wireItem in m_WireItemList)
                {
                    foreach (string seg1 in wireItem.segmentIdList)
                    {
                        if (segItem.Id != seg1)
                            continue;

                        no++;
                        WireOptionBomItem copiedWireBomOptItem = wireItem.Copy();
                        copiedWireBomOptItem.No = no;
                        wireInfoList.Add(copiedWireBomOptItem);

                        break;
                    }
                }
                // A segment that no wire passes through gets no taping rows.
                if (wireInfoList.Count == 0)
                    continue;

                bool isNotFoundCavity = false;
                // A segment with any assignment of category -9973 gets no taping rows here; that
                // is the category HsgNonConnectorItem sends to HsgTubeItem, which writes its own
                // tape rows for the segment.
                foreach (KeyValuePair<string, Model.PartAssignments.AssignmentInfo> item in segItem.AssignmentMap)
                {
                    if (item.Value.Category == -9973)
                    {
                        isNotFoundCavity = true;
                        break;
                    }
                }
                if (isNotFoundCavity)
                    continue;

                // Each property with a tapping material name becomes its own row with its own
                // number.
                foreach (Model.Topology.SegmentProperty tappingModel in segItem.Properties)
                {
                    bool isPvc = false;
                    bool isCircle = false;
                    if (!string.IsNullOrEmpty(tappingModel.TappingMaterial.Name))
                    {
                        List<string> tapeOpationList = new List<string>();
                        // A wire with an empty option makes the whole list STD alone; otherwise
                        // the distinct options are kept. Wires A, B, A give [A, B], while wires A
                        // and an empty one give [STD].
                        foreach (WireOptionBomItem wireItem in wireInfoList)
                        {
                            if (string.IsNullOrEmpty(wireItem.Option))
                            {
                                tapeOpationList.Clear();
                                tapeOpationList.Add("STD");
                                break;
                            }
                            if (!tapeOpationList.Contains(wireItem.Option))
                            {
                                tapeOpationList.Add(wireItem.Option);
                            }
                        }
                        // The OR of the wire options on this segment; the property's own option is
                        // combined with it next.
                        string strResult = Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(tapeOpationList);

                        // '-' in the property option becomes '^' before it is combined.
                        string depOption = tappingModel.OptionExpression.Content;
                        if (depOption.Contains("-"))
                            depOption = depOption.Replace("-", "^");

                        // A wire option X with property option P gives "(X)*P"; STD with P gives
                        // P; an empty property option keeps the wire result.
                        if (!strResult.Equals("STD") && !string.IsNullOrEmpty(depOption))
                        {
                            strResult = "(" + strResult + ")" + "*" + depOption;
                        }
                        else if (strResult.Equals("STD") && !string.IsNullOrEmpty(depOption))
                        {
                            strResult = depOption;
                        }
                        else
                        {
                            //"" 공란으로 처리됨.
                        }
                        strResult = Presentor.Helper.OptHelper.OptReducer_Ics(strResult);
                        // If the reducer throws, the Ics-reduced string is kept.
                        try
                        {
                            strResult = m_partNumberChecker.OptionReducer(true, strResult, 8);
                        }
                        catch
                        {
                        }
                        // A property whose option reduces to "ERROR" is skipped before the counter
                        // moves.
                        if (strResult.Equals("ERROR"))
                            continue;
                        string tappingShape = tappingModel.TappingMaterial.Name;
                        // Any material letter other than these six counts as non-PVC, including H,
                        // E and F.
                        if (tappingShape == "B" || tappingShape == "W" || tappingShape == "L" || tappingShape == "Y" || tappingShape == "O" || tappingShape == "R")
                        {
                            //B:Blue, W:White, L:Light Blue, Y:Yellow, O:Orange, R:Red
                            isPvc = true;
                        }
                        string tappingWay = tappingModel.TappingMethod.Name;
                        // Only the method codes B and M set isCircle; any other method takes the
                        // other cost rate.
                        if (tappingWay == "B" || tappingWay == "M")
                        {
                            //B:Both side, M:Middle
                            isCircle = true;
                        }
                        // The four branches cover every combination of isPvc and isCircle, so
                        // Category and cost are always replaced.
                        string Category = "";
                        double cost = 1;
                        // Rates per unit length: 0.004 when isCircle is false and 0.0025 when it
                        // is true, the same for PVC and non-PVC; only the category name differs by
                        // material.
                        if (isPvc && !isCircle)
                        {
                            Category = Presentor.OptionBom_CostTeam.CostCategory.TP_PVCA.ToString();
                            cost = 0.004;
                        }
                        else if (isPvc & isCircle)
                        {
                            Category = Presentor.OptionBom_CostTeam.CostCategory.TP_PVCB.ToString();
                            cost = 0.0025;
                        }
                        else if (!isPvc && !isCircle)
                        {
                            Category = Presentor.OptionBom_CostTeam.CostCategory.TP_A.ToString();
                            cost = 0.004;
                        }
                        else if (!isPvc & isCircle)
                        {
                            Category = Presentor.OptionBom_CostTeam.CostCategory.TP_B.ToString();
                            cost = 0.0025;
                        }

                        // Non-PVC tape is TAPE(PE), or TAPE(내열) for material H; materials E and F
                        // then replace the type with fixed part codes.
                        string tpType = "";
                        if (isPvc)
                            tpType = "TAPE(PVC)";
                        else
                        {
                            tpType = "TAPE(PE)";
                            if (tappingShape == "H")
                                tpType = "TAPE(내열)";
                        }
                        if (tappingShape == "E")
                            tpType = "18507-10200";
                        if (tappingShape == "F")
                            tpType = "F1915-BK50B";

                        // The row number is taken only after the ERROR check, so skipped
                        // properties leave no gaps.
                        i = i + 1;
                        HsgOptionBomItem tapingHsgItem = new HsgOptionBomItem(i, strResult, Category, ((Model.BaseItem)segItem).Category, ((Model.BaseItem)segItem).Id, "-");
                        tapingHsgItem.VenCode = tpType;
                        tapingHsgItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, ((Model.BaseItem)segItem).Id);
                        tapingHsgItem.Category = Category;
                        tapingHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(Category, 1);
                        tapingHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(Category, 2);
                        tapingHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(Category, 3);
                        WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref tapingHsgItem);
                        // For example, a virtual length of 400 at rate 0.004 gives Qty 1.6, and
                        // Note keeps "400".
                        tapingHsgItem.Qty = tappingModel.VirtualLength.Value.Component * cost;
                        tapingHsgItem.Note = tappingModel.VirtualLength.Value.Component.ToString();
                        m_HsgList.Add(tapingHsgItem);
                        // The same wireInfoList object is registered under every property row of
                        // this segment.
                        m_WireListOnHsg.Add(i, wireInfoList);
                    }
                }
            }

            // 식별 Tape( Allevation이 'AE'인 선로)
            foreach (WireOptionBomItem wireItem in m_WireItemList)
            {
                // Identification tape: materials shorter than two characters, or empty, are
                // skipped.
                if (string.IsNullOrEmpty(wireItem.Material))
                    continue;
                if (wireItem.Material.Length < 2)
                    continue;
                // Case-insensitive, so "aE..." and "AE..." both pass.
                if (wireItem.Material[0].ToString().ToUpper() != "A" || wireItem.Material[1].ToString().ToUpper() != "E")
                    continue;
                // A substring test, so any category containing WIRE_T qualifies.
                if (!(wireItem.Category.Contains("WIRE_T")))
                    continue;
                i = i + 1;
                string WireTapeCategory = "TP_식별";
                // These rows use the int category -9981 and the wire's first circuit reference id
                // as figure, and they get no child list in m_WireListOnHsg.
                HsgOptionBomItem tapingHsgItem = new HsgOptionBomItem(i, wireItem.Option, "TP_식별", -9981, wireItem.FirstCircuitReferenceId, "-");
                tapingHsgItem.VenCode = "TAPE(PVC)";
                tapingHsgItem.Location = "-";
                tapingHsgItem.Category = WireTapeCategory;
                tapingHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(WireTapeCategory, 1);
                tapingHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(WireTapeCategory, 2);
                tapingHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(WireTapeCategory, 3);
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref tapingHsgItem);
                // A fixed quantity per qualifying wire, with Circuit set so the row can be traced
                // to its wire.
                tapingHsgItem.Qty = 0.15;
                tapingHsgItem.Circuit = wireItem.Circuit;
                m_HsgList.Add(tapingHsgItem);
            }
        }
        /// <summary>
        /// Groups parts by HsgItem Id across all wires into m_sameIdMap. Connector, splice, lock
        /// and -9988 items are left out because other passes handle them. The counter and m_HsgList
        /// are not touched.
        /// </summary>
        private void HsgSameIdMap(ref int i, List<List<HsgItem>> hsgItemListOfWire)
        {
            // Wire order sets the order inside each group, and HsgNonConnectorItem and its
            // builders read the first entry as the group's representative.
            foreach (List<HsgItem> itrListOfWire in hsgItemListOfWire)
            {
                foreach (HsgItem hsgItem in itrListOfWire)
                {

                    // Only items outside these four categories are grouped; all others are left to
                    // their own passes or to none.
                    if (hsgItem.Category != -9998/*Connector*/ &&
                        hsgItem.Category != -9990/*Splice*/ &&
                        hsgItem.Category != -9978/*Lock*/ &&
                        hsgItem.Category != -9988)      //Low-level//***HSG전용... Wire BOM은 Location Code에서 이미 Earth_low-level을 EQV에서 처리.
                    {
                        //이건 Wire별...Circuit별.. 2014-12-08
                        HsgOptionBomItem hsgOptBomItem = new HsgOptionBomItem(i, hsgItem.WireOption, hsgItem.Name, hsgItem.Category, hsgItem.Id, hsgItem.TalrimexCode);
                        hsgOptBomItem.Category = hsgItem.Name;
                        // VenCode copies whatever TalrimexCode the constructor stored from the
                        // last argument.
                        hsgOptBomItem.VenCode = hsgOptBomItem.TalrimexCode;
                        hsgOptBomItem.Circuit = hsgItem.WireName;
                        // Adds to an existing group or starts a new one, so each key maps to a
                        // non-empty list.
                        if (m_sameIdMap.ContainsKey(hsgItem.Id))
                        {
                            m_sameIdMap[hsgItem.Id].Add(hsgOptBomItem);
                        }
                        else
                        {
                            List<HsgOptionBomItem> hsgExistList = new List<HsgOptionBomItem>();
                            hsgExistList.Add(hsgOptBomItem);
                            m_sameIdMap.Add(hsgItem.Id, hsgExistList);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For each same-Id group, merges the occurrence options into one and dispatches to a
        /// builder chosen by the first item's IntCategory; groups with no matching builder get one
        /// generic row.
        /// </summary>
        private void HsgNonConnectorItem(ref int i, List<List<HsgItem>> hsgItemListOfWire)
        {
            Dictionary<string, string> gromOption = new Dictionary<string, string>();
            foreach (KeyValuePair<string, List<HsgOptionBomItem>> item in m_sameIdMap)
            {
                List<string> optionMergeList = new List<string>();
                // Merging stops as soon as STD is seen, since an unconditional occurrence makes
                // the part unconditional.
                foreach (HsgOptionBomItem hsgOptBomItem in item.Value)
                {
                    // An option already in the list is ignored.
                    if (optionMergeList.Contains(hsgOptBomItem.Option))
                        continue;
                    else
                    {
                        // STD wins outright; later options in the group are not read.
                        if (hsgOptBomItem.Option == "STD")
                        {
                            optionMergeList.Add("STD");
                            break;
                        }
                        else
                        {
                            // The first conditional option is always kept as the starting entry.
                            if (optionMergeList.Count == 0)
                            {
                                optionMergeList.Add(hsgOptBomItem.Option);
                            }
                            else
                            {
                                // A new option is added when Pass2 returns false against at least
                                // one entry already listed; it is dropped only when Pass2 returns
                                // true for every earlier entry.
                                for (int j = 0; j < optionMergeList.Count; j++)
                                {
                                    bool isEqual = m_partNumberChecker.Pass2(optionMergeList[j], hsgOptBomItem.Option);
                                    if (!isEqual)
                                    {
                                        if (!optionMergeList.Contains(hsgOptBomItem.Option))
                                        {
                                            optionMergeList.Add(hsgOptBomItem.Option);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                string startOptionResult = "";
                // STD in the list gives STD; otherwise the result is the OR of the kept options.
                if (optionMergeList.Contains("STD"))
                {
                    startOptionResult = "STD";
                }
                else
                {
                    startOptionResult = Helper.FindHelper.GetOptionStringByOptionList_OR(optionMergeList);
                }
                gromOption.Add(item.Key, startOptionResult);
                // Dispatch by the first item's IntCategory: -9985 goes to grommet, -9979 to
                // protector, -9997 to band cable, -9973 to tube and -9983 to marking tape; every
                // other value gets the generic row.
                optionMergeList.Clear();

                //SameID별 HSG filtering 처리
                if (item.Value[0].IntCategory == -9985)
                {
                    HsgGrommetItem(ref i, startOptionResult, item.Value);
                }
                else if (item.Value[0].IntCategory == -9979)
                {
                    HsgProtectorItem(ref i, startOptionResult, item.Value);
                }
                else if (item.Value[0].IntCategory == -9997)
                {
                    HsgBandCableItem(ref i, startOptionResult, item.Value);
                }
                else if (item.Value[0].IntCategory == -9973)
                {
                    HsgTubeItem(ref i, startOptionResult, item.Value);
                }
                else if (item.Value[0].IntCategory == -9983)
                {
                    HsgMarkingTapeItem(ref i, startOptionResult, item.Value);
                }
                else
                {
                    // The generic row is numbered before it is built, uses the group Name as
                    // category, and has VenCode "-" so that SetCostVenCode falls back to the
                    // Talrimex code.
                    i = i + 1;
                    HsgOptionBomItem hsgOptBomItem = new HsgOptionBomItem(i, startOptionResult, item.Value[0].Name, item.Value[0].IntCategory, item.Value[0].FigureID, item.Value[0].TalrimexCode);
                    hsgOptBomItem.Category = hsgOptBomItem.Name;
                    hsgOptBomItem.VenCode = "-";
                    // Only the level-1 code is set here; SetCostCode fills CostCodeB and CostCodeH
                    // later from the same category.
                    hsgOptBomItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItem.Name, 1);
                    hsgOptBomItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, item.Value[0].FigureID);
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomItem);
                    hsgOptBomItem.Qty = 1;
                    m_HsgList.Add(hsgOptBomItem);
                    // Registers child wires under this row's number, which was freshly incremented
                    // above.
                    AddChildLevelData(i, item.Value);
                }
            }
        }

        /// <summary>
        /// Collects copies of every wire row whose Circuit and Option both equal those of some
        /// group item, numbers them from 1, and stores them under the given row number.
        /// </summary>
        private void AddChildLevelData(int i, List<HsgOptionBomItem> sameIdValue)
        {
            #region Child 처리
            // The numbering restarts for each call, so every child list starts at 1.
            List<WireOptionBomItem> wireHsgBomList = new List<WireOptionBomItem>();
            int no = 0;
            foreach (HsgOptionBomItem hsgItem in sameIdValue)
            {
                foreach (WireOptionBomItem wireItem in m_WireItemList)
                {
                    // Matches the raw wire option stored by HsgSameIdMap, not the merged option of
                    // the output row; a wire matching two items is copied twice.
                    if (wireItem.Circuit == hsgItem.Circuit && wireItem.Option == hsgItem.Option)
                    {
                        WireOptionBomItem copiedWireBomOptItem = wireItem.Copy();
                        no++;
                        copiedWireBomOptItem.No = no;
                        wireHsgBomList.Add(copiedWireBomOptItem);
                    }
                }
            }
            // The caller must pass a number not yet used as a key, so the builders call this once
            // per freshly numbered row.
            m_WireListOnHsg.Add(i, wireHsgBomList);
            #endregion
        }

        /// <summary>
        /// Emits rows for each splice once, the first time it appears in any wire's item list.
        /// </summary>
        private void HsgJointItem(ref int i, List<List<HsgItem>> hsgItemListOfWire)
        {
            // Join Item 생성..
            foreach (List<HsgItem> itrListOfWire in hsgItemListOfWire)
            {
                foreach (HsgItem hsgItem in itrListOfWire)
                {
                    // Only splice items are handled in this pass.
                    if (hsgItem.Category != -9990/*Splice*/)
                        continue;
                    // SetJointItem always appends at least the shrink tube row carrying the joint
                    // Id, so later repeats of the same splice are skipped here.
                    if (IsExistId(m_HsgList, hsgItem))
                        continue;
                    // Splice ids that do not resolve to a strip/split joint produce no rows.
                    Model.PartAssignments.StripSplitJointAssignment jointModel = m_design.Document.PartAssignments.FindItem<Model.PartAssignments.StripSplitJointAssignment>(hsgItem.Id);
                    if (jointModel == null)
                        continue;
                    // The counter advances inside SetJointItem by one per row it numbers.
                    SetJointItem(ref i, jointModel, hsgItem);
                }
            }
        }

        /// <summary>
        /// Builds a joint's terminal row (S_TML), one ETC row per circuit found in the wire BOM,
        /// and a shrink tube row. The terminal and the shrink tube share the joint's combined
        /// option.
        /// </summary>
        private void SetJointItem(ref int i, Model.PartAssignments.StripSplitJointAssignment jointModel, HsgItem hsgItem)
        {
            #region Joint Terminaliz
            if (jointModel == null) return;

            // Ultra
            bool isUltra = false;
            // Ultrasonic melting picks a different terminal lookup and shrink tube category below.
            if (jointModel.IsUltraSonicMelting)
                isUltra = true;

            //Circuit#_를 포함하는 지 판단 => Shield
            bool isShield = false;
            // Circuits from both sides are pooled; their order drives the child numbering and the
            // gage scan.
            List<string> circuitNames = new List<string>();
            circuitNames.AddRange(jointModel.LeftJointInfo.CircuitNames);
            circuitNames.AddRange(jointModel.RightJointInfo.CircuitNames);
            foreach (string cName in circuitNames)
            {
                // One circuit name containing "#" marks the whole joint as shielded.
                if (cName.Contains("#"))
                {
                    isShield = true;
                    break;
                }
            }
            // Drat 연결선만 있는경우 Shrink Tube만..
            bool isTerminalize = false;
            // True only for a shielded joint with exactly one circuit; in that case the terminal
            // row is built but not added to m_HsgList.
            if (isShield)
            {
                if (circuitNames.Count == 1)
                    isTerminalize = true;
            }

            // 수축튜브,단자,MainCircuit
            Bom.ApplyShrinkTubeType applyShrinkTubeType = Bom.ApplyShrinkTubeType.Joint;
            // Later assignments win: shield overrides ultra, and ultra overrides the default joint
            // type, so an ultrasonic shielded joint uses Shield.
            if (isUltra)
                applyShrinkTubeType = Bom.ApplyShrinkTubeType.Ultra;
            if (isShield)
                applyShrinkTubeType = Bom.ApplyShrinkTubeType.Shield;
            bool isShrinkTube = false;
            // Any shrink tube code switches the final category from TP_SJ to one of the HSC or HMT
            // variants.
            if (!string.IsNullOrEmpty(jointModel.ShrinkTubeCode))
                isShrinkTube = true;

            //JointItem Option
            Dictionary<string, string> circuitOptionMap = new Dictionary<string, string>();
            // The distinct circuit options, ORed below into the joint's base option.
            List<string> optStrList = new List<string>();

            // Main Circuit List
            double CSA = 0;
            // CSA starts from the main circuit's area and then adds each pooled circuit's area. A
            // main circuit of 0.5 with pooled circuits of 0.85 and 0.5 gives 1.85.
            if (!string.IsNullOrEmpty(jointModel.MainCircuit))
            {
                foreach (WireTable wiretableItem in m_circuitTable)
                {
                    if (wiretableItem.WireName != jointModel.MainCircuit)
                        continue;
                    CSA = wiretableItem.CrossSectionAreaVal;
                    break;
                }
            }

            // Only the first wire table row with each name is used; names not in the table add no
            // area and no option.
            foreach (string circuitName in circuitNames)
            {
                foreach (WireTable wiretableItem in m_circuitTable)
                {
                    if (wiretableItem.WireName != circuitName)
                        continue;
                    CSA = CSA + wiretableItem.CrossSectionAreaVal;
                    string optStr = wiretableItem.OptionExpression;
                    // An empty circuit option counts as STD. Each distinct option is listed once,
                    // and the per-circuit map keeps the first option per name.
                    if (string.IsNullOrEmpty(optStr))
                        optStr = "STD";
                    if (!optStrList.Contains(optStr))
                        optStrList.Add(optStr);
                    if (!circuitOptionMap.ContainsKey(circuitName))
                        circuitOptionMap.Add(circuitName, optStr);
                    break;
                }
            }

            // If the joint has its own option, the OR result is ANDed with it after '-' is turned
            // into '^'.
            string optionResult = Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(optStrList);
            //Joint Option이 추가적으로 있을경우..
            if (!string.IsNullOrEmpty(jointModel.OptionExpression.Content))
            {
                List<string> jointOptStr = new List<string>();
                jointOptStr.Add(optionResult);
                string _optionExpression = jointModel.OptionExpression.Content.Replace("-", "^");   // Version Error 대응
                jointOptStr.Add(_optionExpression);
                optionResult = Presentor.Helper.FindHelper.GetOptionStringByOptionList_AND(jointOptStr);
            }
            // An empty combined option falls back to STD.
            if (string.IsNullOrEmpty(optionResult))
                optionResult = "STD";

            //Gage확인
            int gage = 0;
            // '#' is removed so that shield names match wire circuits. The last match across all
            // circuits decides the gage: if B is the last circuit scanned and is WIRE_S3, gage is
            // 3.
            foreach (string itrCircuit in circuitNames)
            {
                foreach (WireOptionBomItem bomItem in m_WireItemList)
                {
                    if (bomItem.Circuit == itrCircuit.Replace("#", ""))
                    {
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_S1.ToString())
                            gage = 1;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_S2.ToString())
                            gage = 2;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_S3.ToString())
                            gage = 3;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_S4.ToString())
                            gage = 4;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_S5.ToString())
                            gage = 5;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_ABAG_S1.ToString())
                            gage = 1;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_ABAG_S2.ToString())
                            gage = 2;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_ABAG_S3.ToString())
                            gage = 3;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_ABAG_S4.ToString())
                            gage = 4;
                        if (bomItem.Category == Presentor.OptionBom_CostTeam.CostCategory.WIRE_ABAG_S5.ToString())
                            gage = 5;
                    }
                }
            }

            //Terminal
            string terminalInternalNumber = "";
            string terminalManufactureNumber = "";   //Terimal 단가 Talrimex Code
            // Non-ultra joints look up the joint terminal by total CSA and ultrasonic joints use
            // the melt terminal. A lookup failure leaves "ERROR", which SetCostVenCode skips, and
            // a null document leaves the code empty.
            if (!isUltra)
            {
                // Only the cross-section is filled on this temporary row, so the lookup sees no
                // other wire data.
                Management.WireList circuitInfoMapRow = new Management.WireList() { CrossSectionAreaVal = CSA };
                try
                {
                    string terminalType = "";
                    // Called with "B" and true; the returned type string is not used afterwards.
                    MongoDB.Bson.BsonDocument doc = Presentor.Bom.PartLibHelper.GetJointTerminal(circuitInfoMapRow, "B", out terminalType, true);
                    if (doc != null)
                    {
                        terminalInternalNumber = Bom.PartGetter.InternalNumber(doc);
                    }
                }
                catch
                {
                    // The exception is swallowed, and the "ERROR" text becomes the terminal row's
                    // Talrimex code.
                    terminalInternalNumber = "ERROR";
                }
            }
            else
            {
                try
                {
                    string typeCode = "";
                    MongoDB.Bson.BsonDocument doc = Presentor.Bom.PartLibHelper.GetUltraSonicMeltTerminal(out typeCode);
                    if (doc != null)
                    {
                        terminalInternalNumber = Presentor.Bom.PartGetter.InternalNumber(doc);
                    }
                }
                catch
                {
                    terminalInternalNumber = "ERROR";
                }
            }

            //Tube
            string shrinkTubeInternalNumber = "";
            try
            {
                // The shrink tube is chosen by type, code, color, total CSA and gage; an exception
                // yields "ERROR".
                shrinkTubeInternalNumber = Presentor.Bom.PartLibHelper.GetShrinkTubeInternalNumber(applyShrinkTubeType,
                        jointModel.ShrinkTubeCode, jointModel.ShrinkTubeColor, CSA, gage);
            }
            catch
            {
                shrinkTubeInternalNumber = "ERROR";
            }

            //WireOptionBom
            int no = 0;
            // The terminal's child list takes the first wire row per circuit name, matched exactly
            // with any '#' left in.
            List<WireOptionBomItem> wireHsgBomList = new List<WireOptionBomItem>();
            foreach (string itrCircuit in circuitNames)
            {
                foreach (WireOptionBomItem wireItem in m_WireItemList)
                {
                    if (itrCircuit != wireItem.Circuit)
                        continue;
                    WireOptionBomItem copiedWireBomOptItem = wireItem.Copy();
                    no++;
                    copiedWireBomOptItem.No = no;
                    wireHsgBomList.Add(copiedWireBomOptItem);
                    break;
                }
            }

            // The counter moves even when the terminal row is withheld, so that number is then
            // used by no row.
            i = i + 1;
            string category = Presentor.OptionBom_CostTeam.CostCategory.S_TML.ToString();
            HsgOptionBomItem itemTerminal = new HsgOptionBomItem(i, optionResult, category, ((Model.BaseItem)jointModel).Category, ((Model.BaseItem)jointModel).Id, terminalInternalNumber);
            itemTerminal.Circuit = "-";
            itemTerminal.VenCode = terminalManufactureNumber;
            itemTerminal.Category = category;
            itemTerminal.CostCode = m_costCodeHelper.GetCodeByCostCategory(category, 1);
            itemTerminal.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(category, 2);
            itemTerminal.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(category, 3);
            WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemTerminal);
            itemTerminal.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, ((Model.BaseItem)jointModel).Id);
            itemTerminal.Qty = 1;
            // Only non-terminalized joints list the terminal and its child wires.
            if (!isTerminalize)
            {
                m_HsgList.Add(itemTerminal);
                m_WireListOnHsg.Add(i, wireHsgBomList);
            }

            //jointModel에 속하는  wire는 이미 Wire BOM에 들어가 있어야 하는 개념
            foreach (string circuit in circuitNames)
            {
                // A per-circuit ETC row is made only for circuits present in the wire BOM, and the
                // counter moves only for those.
                bool isHave = false;
                foreach (WireOptionBomItem wireItem in m_WireItemList)
                {
                    if (wireItem.Circuit != circuit)
                        continue;
                    isHave = true;
                    break;
                }
                // Circuits absent from the wire BOM, such as '#' names that were not stripped, are
                // skipped here.
                if (!isHave)
                    continue;

                i = i + 1;
                string _optResult = "";
                // Uses the circuit's option from the table pass, with STD when it is missing or
                // empty; '-' then becomes '^'.
                if (circuitOptionMap.ContainsKey(circuit))
                {
                    _optResult = circuitOptionMap[circuit];
                    if (string.IsNullOrEmpty(_optResult))
                    {
                        _optResult = "STD";
                    }
                }
                else
                {
                    _optResult = "STD";
                }
                _optResult = _optResult.Replace("-", "^");

                //Child Level
                List<WireOptionBomItem> wireItemList = new List<WireOptionBomItem>();
                // Exactly one wire copy, numbered 1, is the child of each circuit row.
                foreach (WireOptionBomItem wireItem in m_WireItemList)
                {
                    if (circuit != wireItem.Circuit)
                        continue;
                    WireOptionBomItem copiedWireBomOptItem = wireItem.Copy();
                    copiedWireBomOptItem.No = 1;
                    wireItemList.Add(copiedWireBomOptItem);
                    break;
                }

                // VenCode counts the pooled circuits, so a joint with three circuits gets "3W" on
                // each circuit row.
                string wireInsulationColumn = circuitNames.Count.ToString() + "W";  // 9W
                string wireInsulationCategory = Presentor.OptionBom_CostTeam.CostCategory.ETC.ToString();
                HsgOptionBomItem itemWire = new HsgOptionBomItem(i, _optResult, wireInsulationCategory, ((Model.BaseItem)jointModel).Category, ((Model.BaseItem)jointModel).Id, "-");
                itemWire.Circuit = circuit;
                itemWire.VenCode = wireInsulationColumn;
                itemWire.Category = wireInsulationCategory;
                itemWire.CostCode = m_costCodeHelper.GetCodeByCostCategory(wireInsulationCategory, 1);
                itemWire.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(wireInsulationCategory, 2);
                itemWire.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(wireInsulationCategory, 3);
                itemWire.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, ((Model.BaseItem)jointModel).Id);
                itemWire.Qty = 1;  // Weight
                m_HsgList.Add(itemWire);
                m_WireListOnHsg.Add(i, wireItemList);
            }

            //Shrink tube
            string category2 = Presentor.OptionBom_CostTeam.CostCategory.TP_SJ.ToString();
            // Without a shrink tube code the category stays TP_SJ. With a code, a number
            // containing "HSC" gives UCAP for ultra and HSC otherwise; any other number gives
            // U_CAP for ultra and HMT otherwise.
            if (isShrinkTube)
            {
                if (shrinkTubeInternalNumber.Contains("HSC"))
                {
                    if (isUltra)
                        category2 = Presentor.OptionBom_CostTeam.CostCategory.UCAP.ToString();
                    else
                        category2 = Presentor.OptionBom_CostTeam.CostCategory.HSC.ToString();
                }
                else
                {
                    if (isUltra)
                        category2 = Presentor.OptionBom_CostTeam.CostCategory.U_CAP.ToString();
                    else
                        category2 = Presentor.OptionBom_CostTeam.CostCategory.HMT.ToString();
                }
            }
            // The shrink tube row is always appended, whatever code was found, and gets no child
            // wire list.
            i = i + 1;
            HsgOptionBomItem itemShrinkTube = new HsgOptionBomItem(i, optionResult, category, ((Model.BaseItem)jointModel).Category, ((Model.BaseItem)jointModel).Id, shrinkTubeInternalNumber);
            itemShrinkTube.Circuit = "-";
            itemShrinkTube.VenCode = "";
            itemShrinkTube.Category = category2;
            itemShrinkTube.CostCode = m_costCodeHelper.GetCodeByCostCategory(category2, 1);
            itemShrinkTube.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(category2, 2);
            itemShrinkTube.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(category2, 3);
            itemShrinkTube.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, ((Model.BaseItem)jointModel).Id);
            // The Category property is set from category2, which is the value CostCode lookups and
            // SetCostVenCode read.
            itemShrinkTube.Qty = 1;  // Weight
            WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemShrinkTube);
            m_HsgList.Add(itemShrinkTube);

            #endregion
        }

        /// <summary>
        /// Emits one PROTR row per non-empty code among the group's main Talrimex code and the
        /// protector's SubMaterials. All share one option and each gets the group's child wires.
        /// </summary>
        private void HsgProtectorItem(ref int i, string optionResult, List<HsgOptionBomItem> sameIdValue)
        {
            #region Protector
            HsgOptionBomItem value = sameIdValue[0];

            // The group's figure must resolve to a ProtectionAssignment, since its fields are read
            // without a null check.
            Model.PartAssignments.ProtectionAssignment protectorModel = m_design.Document.PartAssignments.FindItem<Model.PartAssignments.ProtectionAssignment>(value.FigureID);

            //Option기존지식 + ProtectorOption합성식 추가
            string finalOption = optionResult;
            // A protector option replaces STD; otherwise the two options are joined as "(A)*(B)"
            // for merged A and protector B, then reduced.
            if (!string.IsNullOrEmpty(protectorModel.OptionExpression.Content))
            {
                if (finalOption == "STD")
                {
                    finalOption = protectorModel.OptionExpression.Content;
                }
                else
                {
                    //괄호ANd
                    finalOption = "(" + optionResult + ")*(" + protectorModel.OptionExpression.Content + ")";
                    finalOption = Helper.OptHelper.OptReducer_Ics(finalOption);
                    finalOption = m_partNumberChecker.OptionReducer(true, finalOption, 8);
                }
            }

            //그로멧 자재같이 자재가 다중 발생 조건 추가
            List<string> talrimexCodeList = new List<string>();
            // The main code comes first. With code P1 and SubMaterials S1 and an empty entry, rows
            // P1 and S1 are made and the empty one is skipped.
            talrimexCodeList.Add(value.TalrimexCode);
            talrimexCodeList.AddRange(protectorModel.SubMaterials);

            foreach (string talrimexCode in talrimexCodeList)
            {
                if (string.IsNullOrEmpty(talrimexCode))
                    continue;
                i = i + 1;
                string category = Presentor.OptionBom_CostTeam.CostCategory.PROTR.ToString();
                HsgOptionBomItem hsgOptBomItem = new HsgOptionBomItem(i, finalOption, category, value.IntCategory, value.FigureID, talrimexCode);
                // An empty VenCode makes SetCostVenCode match these rows by Talrimex code.
                hsgOptBomItem.VenCode = "";
                hsgOptBomItem.Category = category;
                hsgOptBomItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(category, 1);
                hsgOptBomItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(category, 2);
                hsgOptBomItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(category, 3);
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomItem);
                hsgOptBomItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, value.FigureID);
                hsgOptBomItem.Qty = 1;
                hsgOptBomItem.ProductName = "PROTECTOR";
                m_HsgList.Add(hsgOptBomItem);
                // Every material row registers its own copy of the group's child wires under its
                // own number.
                AddChildLevelData(i, sameIdValue);
            }
            #endregion
        }

        /// <summary>
        /// Like the protector builder with category GROMT, and it also always adds one grommet oil
        /// row and one grommet tape row, even when no material code is present.
        /// </summary>
        private void HsgGrommetItem(ref int i, string optionResult, List<HsgOptionBomItem> sameIdValue)
        {
            HsgOptionBomItem value = sameIdValue[0];

            // The group's figure must resolve to a GrommetAssignment, since it is dereferenced
            // directly.
            Model.PartAssignments.GrommetAssignment gromModel = m_design.Document.PartAssignments.FindItem<Model.PartAssignments.GrommetAssignment>(value.FigureID);

            #region Option종합
            //Option기존지식 + GrommetOption합성식 추가
            string finalOption = optionResult;
            // Same merge as for protectors: STD is replaced by the grommet option, otherwise the
            // two are ANDed and reduced.
            if (!string.IsNullOrEmpty(gromModel.OptionExpression.Content))
            {
                if (finalOption == "STD")
                {
                    finalOption = gromModel.OptionExpression.Content;
                }
                else
                {
                    //괄호ANd
                    finalOption = "(" + optionResult + ")*(" + gromModel.OptionExpression.Content + ")";
                    finalOption = Helper.OptHelper.OptReducer_Ics(finalOption);
                    finalOption = m_partNumberChecker.OptionReducer(true, finalOption, 8);
                }
            }

            //그로멧 자재같이 자재가 다중 발생 조건 추가
            List<string> talrimexCodeList = new List<string>();
            talrimexCodeList.Add(value.TalrimexCode);
            talrimexCodeList.AddRange(gromModel.SubMaterials);

            // One GROMT row per non-empty code from the main code and SubMaterials.
            foreach (string talrimexCode in talrimexCodeList)
            {
                if (string.IsNullOrEmpty(talrimexCode))
                    continue;
                i = i + 1;
                string category = Presentor.OptionBom_CostTeam.CostCategory.GROMT.ToString();
                HsgOptionBomItem hsgOptBomItem = new HsgOptionBomItem(i, finalOption, category, value.IntCategory, value.FigureID, talrimexCode);
                hsgOptBomItem.VenCode = "";
                hsgOptBomItem.Category = category;
                hsgOptBomItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(category, 1);
                hsgOptBomItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(category, 2);
                hsgOptBomItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(category, 3);
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomItem);
                hsgOptBomItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, value.FigureID);
                hsgOptBomItem.Qty = 1;
                hsgOptBomItem.ProductName = "GROMMET";
                m_HsgList.Add(hsgOptBomItem);
                AddChildLevelData(i, sameIdValue);
            }

            // The oil row has a fixed VenCode KF96, Qty 2 and the merged option.
            i = i + 1;
            string oilCategory = Presentor.OptionBom_CostTeam.CostCategory.OIL_GROMT.ToString();
            HsgOptionBomItem gromOilOptBomItem = new HsgOptionBomItem(i, finalOption, oilCategory, value.IntCategory, value.FigureID, "-");
            gromOilOptBomItem.VenCode = "KF96";
            gromOilOptBomItem.Category = oilCategory;
            gromOilOptBomItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(oilCategory, 1);
            gromOilOptBomItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(oilCategory, 2);
            gromOilOptBomItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(oilCategory, 3);
            WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref gromOilOptBomItem);
            gromOilOptBomItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, value.FigureID);
            // A fixed quantity of 2 per grommet.
            gromOilOptBomItem.Qty = 2;
            gromOilOptBomItem.ProductName = "GROMMET OIL";
            m_HsgList.Add(gromOilOptBomItem);
            AddChildLevelData(i, sameIdValue);
            //시점TAPE
            i = i + 1;
            string gromTapeCategory = Presentor.OptionBom_CostTeam.CostCategory.TP_GROMT.ToString();
            HsgOptionBomItem gromTapeOptBomItem = new HsgOptionBomItem(i, finalOption, gromTapeCategory, value.IntCategory, value.FigureID, "-");
            gromTapeOptBomItem.VenCode = "TAPE(PVC)";
            gromTapeOptBomItem.Category = gromTapeCategory;
            gromTapeOptBomItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(gromTapeCategory, 1);
            gromTapeOptBomItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(gromTapeCategory, 2);
            gromTapeOptBomItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(gromTapeCategory, 3);
            WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref gromTapeOptBomItem);
            gromTapeOptBomItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, value.FigureID);
            // Each extra row also gets its own child wire list through AddChildLevelData.
            gromTapeOptBomItem.Qty = 0.3;
            gromTapeOptBomItem.ProductName = "GROMMET 고정 TAP'G";
            m_HsgList.Add(gromTapeOptBomItem);
            AddChildLevelData(i, sameIdValue);
            #endregion
        }

        /// <summary>
        /// Emits a single row for a band cable group, named and categorised after the group Name,
        /// with the cable's own option merged in.
        /// </summary>
        private void HsgBandCableItem(ref int i, string optionResult, List<HsgOptionBomItem> sameIdValue)
        {
            #region BandCable
            HsgOptionBomItem value = sameIdValue[0];

            // The figure must resolve to a ClipAssignment, since its option is read without a null
            // check.
            Model.PartAssignments.ClipAssignment bandModel = m_design.Document.PartAssignments.FindItem<Model.PartAssignments.ClipAssignment>(value.FigureID);

            string finalOption = optionResult;
            // STD is replaced by the clip option; otherwise "(merged)*(clip)" is reduced, as for
            // grommets.
            if (!string.IsNullOrEmpty(bandModel.OptionExpression.Content))
            {
                if (finalOption == "STD")
                {
                    finalOption = bandModel.OptionExpression.Content;
                }
                else
                {
                    //괄호ANd
                    finalOption = "(" + finalOption + ")*(" + bandModel.OptionExpression.Content + ")";
                    finalOption = Helper.OptHelper.OptReducer_Ics(finalOption);
                    finalOption = m_partNumberChecker.OptionReducer(true, finalOption, 8);
                }
            }

            i = i + 1;
            HsgOptionBomItem hsgOptBomItem = new HsgOptionBomItem(i, finalOption, sameIdValue[0].Name, sameIdValue[0].IntCategory, sameIdValue[0].FigureID, sameIdValue[0].TalrimexCode);
            hsgOptBomItem.VenCode = "-";
            hsgOptBomItem.Category = hsgOptBomItem.Name;
            // Only the level-1 code is set here; SetCostCode fills the other two levels.
            hsgOptBomItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItem.Name, 1);
            hsgOptBomItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, sameIdValue[0].FigureID);
            WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomItem);
            hsgOptBomItem.Qty = 1;
            m_HsgList.Add(hsgOptBomItem);
            AddChildLevelData(i, sameIdValue);
            #endregion
        }

        /// <summary>
        /// For each property of the tube's parent segment, adds a tube row and, when present, inner
        /// tape, outer tape, a ZHPVC dummy row and a V_SHEET double-sided tape row. All of them
        /// share that property's option.
        /// </summary>
        private void HsgTubeItem(ref int i, string optionResult, List<HsgOptionBomItem> sameIdValue)
        {
            #region Tube
            HsgOptionBomItem value = sameIdValue[0];
            // The figure must resolve to a TubeAssignment; its Id is read right after.
            Model.PartAssignments.TubeAssignment tubeModel = m_design.Document.PartAssignments.FindItem<Model.PartAssignments.TubeAssignment>(value.FigureID);

            // Tubes with either of these two ids produce no rows at all.
            if (tubeModel.Id == "5a31d116d5543527b0740f49" || tubeModel.Id == "5a31d116d5543527b0740f4b") return; // 차폐 유니온 없으면 로직 에러 발생.

            // Each known alias pair maps to a cost category. Any other non-empty alias is used as
            // the category itself, and an empty alias keeps "ERROR".
            string category = "ERROR";
            if (tubeModel.Alias == "TBC_CL" || tubeModel.Alias == "UCOT0B")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBC_OP" || tubeModel.Alias == "UCCOTB")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBCO_CL" || tubeModel.Alias == "UCOTOO")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBCO_OP" || tubeModel.Alias == "UCCOTO")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBCR_OP" || tubeModel.Alias == "UCOT0R")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBCY_CL" || tubeModel.Alias == "UCOT0Y")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBCY_OP" || tubeModel.Alias == "UCCOTY")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBHC_CL" || tubeModel.Alias == "UHOT0G")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBHC_OP" || tubeModel.Alias == "UCHOTG")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBHEV" || tubeModel.Alias == "UPJWS0")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else if (tubeModel.Alias == "TBHTS" || tubeModel.Alias == "N02-")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.SLEEVE.ToString();
            else if (tubeModel.Alias == "TBS" || tubeModel.Alias == "N03-")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.CS_PAD.ToString();
            else if (tubeModel.Alias == "TBSPG" || tubeModel.Alias == "N05-")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.CS_PAD.ToString();
            else if (tubeModel.Alias == "TBRFX_N" || tubeModel.Alias == "UPET0B")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.V_SHEET.ToString();
            else if (tubeModel.Alias == "TBRFX_X" || tubeModel.Alias == "UPETMB")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.V_SHEET.ToString();
            else if (tubeModel.Alias == "TBVD" || tubeModel.Alias == "VD")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.V_SHEET.ToString();
            else if (tubeModel.Alias == "TBVS" || tubeModel.Alias == "VS")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.V_SHEET.ToString();
            else if (tubeModel.Alias == "TBV_CL" || tubeModel.Alias == "UPVC0B")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.P_TUBE.ToString();
            else if (tubeModel.Alias == "TBV_OP" || tubeModel.Alias == "UCPVCB")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.P_TUBE.ToString();
            else if (tubeModel.Alias == "TBVY_CL" || tubeModel.Alias == "UPVC0Y")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.P_TUBE.ToString();
            else if (tubeModel.Alias == "TBVY_OP" || tubeModel.Alias == "UCPVCY")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.P_TUBE.ToString();
            else if (tubeModel.Alias == "ZHPVC")
                category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
            else
            {
                // An unknown alias becomes the category string and is also the VenCode prefix
                // below.
                if (!string.IsNullOrEmpty(tubeModel.Alias))
                    category = tubeModel.Alias;
            }

            // Requires a relation entry for the tube; the parent must be a segment or no rows are
            // made.
            string routeId = ((Lemonade.Core.IRelation)m_oor[tubeModel.Id]).ParentRelationId;
            Model.Topology.Segment seg = m_design.Document.Topologies.FindItem<Model.Topology.Segment>(routeId);
            // A tube on a node or other non-segment parent returns before any row is numbered.
            if (seg == null)
                return;

            //기능용 조인트 존재여부확인
            bool isShield = false;
            // The segment counts as shielded when any strip/split joint has the same parent
            // segment; every joint needs a relation entry because of the indexer.
            IList<Model.PartAssignments.StripSplitJointAssignment> jointList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.StripSplitJointAssignment>();
            if (jointList != null)
            {
                foreach (Model.PartAssignments.StripSplitJointAssignment itr in jointList)
                {
                    if (((Lemonade.Core.IRelation)m_oor[itr.Id]).ParentRelationId != routeId)
                        continue;
                    isShield = true;
                    break;
                }
            }
            // Each segment property yields its own tube row with its own length and option.
            foreach (Model.Topology.SegmentProperty prop in seg.Properties)
            {
                // '-' in the property option becomes '^' before it is combined.
                string optStr = prop.OptionExpression.Content;
                optStr = optStr.Replace("-", "^");

                //virtualLength 도출
                double virtualLength = prop.VirtualLength.Value.Component;

                //tubeOption과 seg Option AND조건으로 합성
                string finalOption = optionResult;
                // First the merged group option is combined with the property option, then with
                // the tube option. Group A, property B and tube C give "((A)*B)*(C)" before
                // reduction.
                if (!string.IsNullOrEmpty(optStr))
                {
                    if (finalOption == "STD")
                        finalOption = optStr;
                    else
                        finalOption = "(" + optionResult + ")" + "*" + optStr;
                }

                // A tube option replaces "STD" directly. Otherwise it is added by AND.
                if (!string.IsNullOrEmpty(tubeModel.OptionExpression.Content))
                {
                    if (finalOption == "STD")
                        finalOption = tubeModel.OptionExpression.Content;
                    else
                        finalOption = "(" + finalOption + ")" + "*" + "(" + tubeModel.OptionExpression.Content + ")";
                }

                // If the reducer throws, the Ics-reduced string is kept.
                finalOption = Helper.OptHelper.OptReducer_Ics(finalOption);
                try
                {
                    finalOption = m_partNumberChecker.OptionReducer(true, finalOption, 8);
                }
                catch
                {
                    //파트넘버 변환 할 수 없음 - 스트링구분 에러.
                }
                // "ERROR" skips this property before the counter moves.
                if (finalOption.Equals("ERROR"))
                    continue;

                //수치계산
                double numModel = tubeModel.Width;
                // A width of 0 means the size must be computed: the bundle diameter, plus 8.5 on a
                // shielded segment, is mapped to a spec size. An outside diameter of 10.2 with a
                // shield gives 18.7.
                if (tubeModel.Width == 0)
                {
                    //원가관리 Library에서 Width 0일 경우, ZC PVC TUBE
                    //ODCSA 처리로직  --- > SHIELD와의 간섭 예외처리
                    double result = GetTubeOutsideDiameterCSA(sameIdValue);
                    if (isShield)
                        result = result + 8.5;   //RearLacing을 감싸기 위한 실 직경.  내부 차폐/조인트  중첩공차 처리 로직.
                    // GetTubeCode returns the smallest listed size above the computed diameter, or
                    // the largest size if none is larger.
                    numModel = GetTubeCode(((Model.BaseItem)tubeModel).Alias, result);
                }
                i = i + 1;
                HsgOptionBomItem hsgOptBomItem = new HsgOptionBomItem(i, finalOption, value.Name, value.IntCategory, value.FigureID, "-");
                // For ZHPVC, VenCode is "HPTUBE-size*length", using the tube Length when non-zero
                // and the property length otherwise: size 12 with length 300 gives
                // "HPTUBE-12*300".
                if (((Model.BaseItem)tubeModel).Alias == "ZHPVC")
                {
                    double length = virtualLength;
                    if (!(tubeModel.Length == 0))
                        length = tubeModel.Length;

                    hsgOptBomItem.VenCode = "HPTUBE-" + numModel + "*" + length;
                    hsgOptBomItem.Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.ETC.ToString();
                }
                else
                {
                    // Other tubes use the category with underscores removed plus the size, so
                    // C_TUBE with size 10 gives "CTUBE-10".
                    hsgOptBomItem.VenCode = category.Replace("_", "") + "-" + numModel;
                    hsgOptBomItem.Category = category;
                }


                #region ArtFlex,ZC Yura원가dB
                // A description containing "CLOSE" in any case clears isARTFLEX, and that choice
                // picks one of the two Talrimex prefixes below.
                bool isARTFLEX = true;
                if (((Model.PartAssignments.PartAssignment)tubeModel).Description.ToUpper().Contains("CLOSE"))
                    isARTFLEX = false;
                // The size is formatted by GetStrTwoDigitNum and placed between the prefix and
                // "ROLL".
                string talrimexMaterialNumber = WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetStrTwoDigitNum(numModel);

                if (hsgOptBomItem.Category == WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString())
                {
                    if (isARTFLEX)
                        hsgOptBomItem.TalrimexCode = "UCCOTB" + talrimexMaterialNumber + "ROLL";
                    else
                        hsgOptBomItem.TalrimexCode = "UCOT0B" + talrimexMaterialNumber + "ROLL";
                }
                else if (hsgOptBomItem.Category == WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.P_TUBE.ToString())
                {
                    if (isARTFLEX)
                        hsgOptBomItem.TalrimexCode = "UCPVCB" + talrimexMaterialNumber + "ROLL";
                    else
                        hsgOptBomItem.TalrimexCode = "UPVC0B" + talrimexMaterialNumber + "ROLL";
                }
                #endregion
                hsgOptBomItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItem.Category, 1);
                hsgOptBomItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItem.Category, 2);
                hsgOptBomItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItem.Category, 3);
                hsgOptBomItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, value.FigureID);
                // The quantity is the length divided by 1000 (1250 gives 1.25), and Note keeps the
                // raw length.
                hsgOptBomItem.Qty = virtualLength * 0.001;
                hsgOptBomItem.Note = virtualLength.ToString();
                // A ZHPVC row counts as one piece; its length-based quantity moves to the
                // OPT_DUMMY row below.
                if (((Model.BaseItem)tubeModel).Alias == "ZHPVC")
                    hsgOptBomItem.Qty = 1;
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomItem);
                m_HsgList.Add(hsgOptBomItem);
                AddChildLevelData(i, sameIdValue);

                //Tape External
                if (!string.IsNullOrEmpty(prop.TappingMaterial.Name))
                {
                    // The inner tape follows the same material and method rules and rates as
                    // segment taping, with figure routeId and int category 1030.
                    string tappingShape = prop.TappingMaterial.Name;
                    string tappingWay = prop.TappingMethod.Name;
                    bool isPvc = false;
                    bool isCircle = false;
                    if (tappingShape == "B" || tappingShape == "W" || tappingShape == "L" || tappingShape == "Y" || tappingShape == "O" || tappingShape == "R")
                    {
                        //B:Blue, W:White, L:Light Blue, Y:Yellow, O:Orange, R:Red
                        isPvc = true;
                    }
                    if (tappingWay == "B" || tappingWay == "M")
                    {
                        //B:Both side, M:Middle
                        isCircle = true;
                    }
                    string Category = "";
                    double cost = 1;
                    if (isPvc && !isCircle)
                    {
                        Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_PVCA.ToString();
                        cost = 0.004;
                    }
                    else if (isPvc & isCircle)
                    {
                        Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_PVCB.ToString();
                        cost = 0.0025;
                    }
                    else if (!isPvc && !isCircle)
                    {
                        Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_A.ToString();
                        cost = 0.004;
                    }
                    else if (!isPvc & isCircle)
                    {
                        Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_B.ToString();
                        cost = 0.0025;
                    }
                    string tpType = "";
                    if (isPvc)
                        tpType = "TAPE(PVC)";
                    else
                    {
                        tpType = "TAPE(PE)";
                        if (tappingShape == "H")
                            tpType = "TAPE(내열)";
                    }
                    i = i + 1;
                    // Uses the property's combined option and the segment id as figure, so it
                    // follows the same conditions as the tube row above it.
                    HsgOptionBomItem tapingHsgItem = new HsgOptionBomItem(i, finalOption, Category, 1030/*내부+외부*/, routeId, "-");
                    tapingHsgItem.VenCode = tpType;
                    tapingHsgItem.Location = WiringSystem.Presentor.Helper.FindHelper.GetCostPositionByFigureId(m_design, routeId);
                    tapingHsgItem.Category = Category;
                    if (isPvc)
                        tapingHsgItem.ProductName = "내부 TAPE(PVC)";
                    else
                    {
                        tapingHsgItem.ProductName = "내부 TAPE(천)";
                        if (tappingShape == "H")
                            tapingHsgItem.ProductName = "내부 TAPE(내열)";
                    }
                    tapingHsgItem.Note = virtualLength.ToString();
                    tapingHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(Category, 1);
                    tapingHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(Category, 2);
                    tapingHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(Category, 3);
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref tapingHsgItem);

                    // Tape over C_TUBE or P_TUBE gets a fixed ETC00000 code at all three levels,
                    // replacing what the helper calls just set.
                    if (hsgOptBomItem.Category == WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString() ||
                        hsgOptBomItem.Category == WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.P_TUBE.ToString())
                    {
                        tapingHsgItem.CostCode = "ETC00000";
                        tapingHsgItem.CostCodeB = "ETC00000";
                        tapingHsgItem.CostCodeH = "ETC00000";
                    }

                    // For example, a length of 1000 at rate 0.0025 gives Qty 2.5.
                    tapingHsgItem.Qty = virtualLength * cost;
                    m_HsgList.Add(tapingHsgItem);
                }
                #region CommonClad Attach
                // The outer tape uses the tube's own tapping type and method codes and is made
                // only when both are set.
                if (!string.IsNullOrEmpty(tubeModel.TappingTypeCode) && !string.IsNullOrEmpty(tubeModel.TappingMethodCode))
                {
                    string tappingShape = tubeModel.TappingTypeCode;
                    string tappingWay = tubeModel.TappingMethodCode;
                    bool isPvc = false;
                    bool isCircle = false;
                    if (tappingShape == "B" || tappingShape == "W" || tappingShape == "L" || tappingShape == "Y" || tappingShape == "O" || tappingShape == "R")
                    {
                        //B:Blue, W:White, L:Light Blue, Y:Yellow, O:Orange, R:Red
                        isPvc = true;
                    }
                    if (tappingWay == "B" || tappingWay == "M")
                    {
                        //B:Both side, M:Middle
                        isCircle = true;
                    }
                    string Category = "";
                    double cost = 1;
                    if (isPvc && !isCircle)
                    {
                        Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_PVCA.ToString();
                        cost = 0.004;
                    }
                    else if (isPvc & isCircle)
                    {
                        Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_PVCB.ToString();
                        cost = 0.0025;
                    }
                    else if (!isPvc && !isCircle)
                    {
                        Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_A.ToString();
                        cost = 0.004;
                    }
                    else if (!isPvc & isCircle)
                    {
                        Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_B.ToString();
                        cost = 0.0025;
                    }
                    string tpType = "";
                    if (isPvc)
                        tpType = "TAPE(PVC)";
                    else
                    {
                        tpType = "TAPE(PE)";
                        if (tappingShape == "H")
                            tpType = "TAPE(내열)";
                    }
                    i = i + 1;
                    // Unlike the inner tape, the figure is the tube's FigureID while the location
                    // still comes from the segment.
                    HsgOptionBomItem tapingHsgItem = new HsgOptionBomItem(i, finalOption, Category, value.IntCategory, value.FigureID, "-");
                    tapingHsgItem.VenCode = tpType;
                    tapingHsgItem.Location = WiringSystem.Presentor.Helper.FindHelper.GetCostPositionByFigureId(m_design, routeId);
                    tapingHsgItem.Category = Category;
                    if (isPvc)
                        tapingHsgItem.ProductName = "외장재 TAPE(PVC)";
                    else
                    {
                        tapingHsgItem.ProductName = "외장재 TAPE(천)";
                        if (tappingShape == "H")
                            tapingHsgItem.ProductName = "외장재 TAPE(내열)";
                    }
                    tapingHsgItem.Note = virtualLength.ToString();
                    tapingHsgItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(Category, 1);
                    tapingHsgItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(Category, 2);
                    tapingHsgItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(Category, 3);
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref tapingHsgItem);
                    tapingHsgItem.Qty = virtualLength * cost;
                    m_HsgList.Add(tapingHsgItem);
                }
                #endregion

                // ZHPVC adds an OPT_DUMMY row in C_TUBE whose quantity is the length divided by
                // 1000.
                if (((Model.BaseItem)tubeModel).Alias == "ZHPVC")
                {
                    //ZHPVC는 원가 단가//
                    i = i + 1;
                    HsgOptionBomItem hsgOptBomItemForZero = new HsgOptionBomItem(i, finalOption, value.Name, value.IntCategory, value.FigureID, "-");
                    hsgOptBomItemForZero.VenCode = "OPT_DUMMY";
                    hsgOptBomItemForZero.Category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.C_TUBE.ToString();
                    hsgOptBomItemForZero.CostCode = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItemForZero.Category, 1);
                    hsgOptBomItemForZero.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItemForZero.Category, 2);
                    hsgOptBomItemForZero.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItemForZero.Category, 3);
                    hsgOptBomItemForZero.Location = hsgOptBomItem.Location;
                    hsgOptBomItemForZero.Qty = virtualLength * 0.001;
                    hsgOptBomItemForZero.Note = virtualLength.ToString();
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomItemForZero);
                    m_HsgList.Add(hsgOptBomItemForZero);
                    AddChildLevelData(i, sameIdValue);
                }

                // V_SHEET tubes add a TP_BOTHSIDE double-sided tape row with the same length-based
                // quantity as the tube.
                if (category == WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.V_SHEET.ToString())
                {
                    i = i + 1;
                    string V_SHEET_ADDItem = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.TP_BOTHSIDE.ToString();
                    HsgOptionBomItem hsgOptBomVsheetItem = new HsgOptionBomItem(i, finalOption, "", value.IntCategory, value.FigureID, "-");
                    hsgOptBomVsheetItem.VenCode = "TAPE(양면)";
                    hsgOptBomVsheetItem.Category = V_SHEET_ADDItem;
                    hsgOptBomVsheetItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(V_SHEET_ADDItem, 1);
                    hsgOptBomVsheetItem.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(V_SHEET_ADDItem, 2);
                    hsgOptBomVsheetItem.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(V_SHEET_ADDItem, 3);
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomVsheetItem);
                    hsgOptBomVsheetItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, value.FigureID);
                    hsgOptBomVsheetItem.Qty = virtualLength * 0.001;
                    hsgOptBomVsheetItem.Note = virtualLength.ToString();
                    m_HsgList.Add(hsgOptBomVsheetItem);
                    AddChildLevelData(i, sameIdValue);
                }

            }
            #endregion
        }

        /// <summary>
        /// Emits one marking tape row with a fixed quantity of 0.15 and VenCode TAPE(PVC), its
        /// option merged with the tape's own option.
        /// </summary>
        private void HsgMarkingTapeItem(ref int i, string optionResult, List<HsgOptionBomItem> sameIdValue)
        {
            #region Marking Tape
            HsgOptionBomItem value = sameIdValue[0];
            // The figure must resolve to a MarkingTapeAssignment, since it is dereferenced
            // directly.
            Model.PartAssignments.MarkingTapeAssignment markingTapeModel = m_design.Document.PartAssignments.FindItem<Model.PartAssignments.MarkingTapeAssignment>(value.FigureID);

            //Tape Option만..
            string optionResult2 = optionResult;
            // STD is replaced by the tape option; otherwise the two are ANDed and reduced.
            if (!string.IsNullOrEmpty(markingTapeModel.OptionExpression.Content))
            {
                if (optionResult2 == "STD")
                {
                    optionResult2 = markingTapeModel.OptionExpression.Content;
                }
                else
                {
                    //괄호ANd
                    optionResult2 = "(" + optionResult2 + ")*(" + markingTapeModel.OptionExpression.Content + ")";
                    optionResult2 = Helper.OptHelper.OptReducer_Ics(optionResult2);
                    optionResult2 = m_partNumberChecker.OptionReducer(true, optionResult2, 8);
                }
            }

            i = i + 1;
            string talrimexCode = sameIdValue[0].TalrimexCode;
            // An empty code becomes "-", so SetCostVenCode skips this row.
            if (string.IsNullOrEmpty(talrimexCode))
                talrimexCode = "-";
            string tpType = "TAPE(PVC)";
            HsgOptionBomItem hsgOptBomItem = new HsgOptionBomItem(i, optionResult2, sameIdValue[0].Name, sameIdValue[0].IntCategory, sameIdValue[0].FigureID, talrimexCode);
            hsgOptBomItem.VenCode = tpType;
            hsgOptBomItem.Category = hsgOptBomItem.Name;
            hsgOptBomItem.CostCode = m_costCodeHelper.GetCodeByCostCategory(hsgOptBomItem.Name, 1);
            hsgOptBomItem.Location = Helper.FindHelper.GetCostPositionByFigureId(m_design, sameIdValue[0].FigureID);
            WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomItem);
            // A fixed quantity regardless of how many wires the tape covers.
            hsgOptBomItem.Qty = 0.15;
            m_HsgList.Add(hsgOptBomItem);
            AddChildLevelData(i, sameIdValue);
            #endregion
        }

        /// <summary>
        /// Returns the bundle diameter as the square root of the summed squared outside diameters
        /// of the group's circuits. Diameters 3 and 4 give sqrt(9 + 16) = 5.
        /// </summary>
        private double GetTubeOutsideDiameterCSA(List<HsgOptionBomItem> sameIdValue)
        {
            #region ODCSA TUBE BOM 곂침 방지.
            // result2 collects the squared terms, and result is the square root taken at the end.
            double result = 0;
            double result2 = 0;
            List<WireOptionBomItem> TubeItemList = new List<WireOptionBomItem>();
            List<string> TwistIdList = new List<string>();
            // Each group item scans the whole wire table for rows with its circuit name.
            foreach (HsgOptionBomItem item in sameIdValue)
            {
                foreach (WireTable row in m_circuitTable)
                {
                    // Once a pair id is recorded, every row of that pair is skipped, even for
                    // later group items, so a twisted pair adds one term only.
                    if (TwistIdList.Contains(row.PairId))
                        continue;
                    if (row.WireName != item.Circuit)
                        continue;
                    // ShieldCore rows add nothing, while Shield rows add their squared diameter
                    // like plain wires.
                    if (row.Wiretype.Equals("ShieldCore"))
                        continue;
                    else if (row.Wiretype.Equals("Shield"))
                    {
                        double strOutDia = row.OutsideDiaMeter;
                        double OutDiaPow = strOutDia * strOutDia;
                        result2 = result2 + OutDiaPow;
                    }
                    else if (row.Wiretype.Equals("Twist") || row.Wiretype.Equals("Twisted"))
                    {
                        // For a twisted pair, the diameters of all rows with that PairId are
                        // summed, then squared. Two 1.5 cores give 3, adding 9.
                        TwistIdList.Add(row.PairId);
                        double TwistSectionLength = 0;
                        foreach (WireTable row2 in m_circuitTable)
                        {
                            if (row2.PairId == row.PairId)
                            {
                                TwistSectionLength = TwistSectionLength + row2.OutsideDiaMeter;
                            }
                        }
                        double TwistSectionLengthPow = TwistSectionLength * TwistSectionLength;
                        result2 = result2 + TwistSectionLengthPow;
                    }
                    else
                    {
                        // Any other wire type adds its outside diameter squared.
                        double strOutDia = row.OutsideDiaMeter;
                        double OutDiaPow = strOutDia * strOutDia;
                        result2 = result2 + OutDiaPow;
                    }
                }
            }
            // An empty group or no matching rows gives 0.
            result = Math.Sqrt(result2);

            return result;
            #endregion
        }
        /// <summary>
        /// Looks up the tube part by alias and returns the smallest spec size strictly greater than
        /// the adjusted diameter. If no size is larger, it returns the largest size, and 0 when no
        /// part matched.
        /// </summary>
        private double GetTubeCode(string tubeModelAlias, double outCSA)
        {
            #region ZHP/SLEEVE Value Get
            double value = 0;

            List<Model.Parts.TubeSpec> sizeItems = new List<Model.Parts.TubeSpec>();

            // Tube 형번 및 사이즈 얻기
            double Outsidesize = outCSA;
            // The first part whose MaterialCode or Alias equals the alias wins.
            foreach (Model.Parts.Tube doc in m_tubeDb)
            {
                if (tubeModelAlias == doc.MaterialCode || tubeModelAlias == doc.Alias)
                {
                    sizeItems = doc.Specifications;
                    // The diameter is converted by getCalcDiameter only when a part matched;
                    // otherwise the spec list stays empty.
                    Outsidesize = Bom.PartLibHelper.getCalcDiameter(doc.SubType, tubeModelAlias, outCSA);
                    break;
                }
            }

            // maxSize tracks the largest size as a fallback for diameters beyond every spec.
            double maxSize = 0;
            foreach (Model.Parts.TubeSpec Value in sizeItems)
            {
                if (maxSize < Value.Size)
                    maxSize = Value.Size;

                // Once a candidate exists, larger sizes are skipped, so only smaller sizes above
                // the diameter can replace it.
                if (value != 0)
                {
                    if (value < Value.Size)
                        continue;
                }

                // With sizes 10, 15 and 12 and a diameter of 11, 15 is taken first and then
                // replaced by 12, giving 12.
                if (Value.Size > Outsidesize)
                {
                    value = Value.Size;
                }
            }
            // A diameter of 20 against those sizes finds no candidate, so 15 is returned.
            if (value == 0)
            {
                // 계산된 실단 지름이 Tube Size보다 클 경우.
                return maxSize;
            }
            else
                return value;
            #endregion
        }

        //TML Seal
        private void SetTerminalSeal(string position, ref int i, Model.PartAssignments.ConnectorAssignment connectorModel,
                string connectorType, string optConnTotal, WireOptionBomItem wireItem, ref List<HsgOptionBomItem> connectorChildItemList)
        {
            #region Terminal, Seal
            //Circuit
            string circuitId = "";
            // "F" reads the wire's first circuit reference and "T" the second; the caller passes
            // only these two values.
            if (position == "F")
            {
                circuitId = wireItem.FirstCircuitReferenceId;
            }
            if (position == "T")
            {
                circuitId = wireItem.SecondCircuitReferenceId;
            }
            // The circuit and cavity must resolve, since their fields are read later without null
            // checks.
            Model.Connectivity.CircuitReference circuitModel = m_design.Document.Connectivities.FindItem<Model.Connectivity.CircuitReference>(circuitId);
            // The cavity found here supplies the pin number, category and contact point for every
            // row built below.
            Model.Connectivity.CavityAssignment cavityModel = Helper.FindHelper.GetCavityModelByCircuitModel(m_design, circuitModel);

            //Cavity
            MongoDB.Bson.BsonDocument cavityDoc = Presentor.Bom.PartLibHelper.Cavity(connectorModel, cavityModel);
            string waterproofTypeCode = "";
            string waterProofPartNumber = "";
            string strBarSealPartNumber = "";
            // Without a cavity document the waterproof codes stay empty, so no W_SEAL, B_SEAL or
            // WTML handling applies.
            if (cavityDoc == null)
            {
                //Error
            }
            else
            {
                waterproofTypeCode = Presentor.Bom.CavityGetter.WaterproofTypeCode(cavityDoc);	//"S"
                waterProofPartNumber = Presentor.Bom.CavityGetter.WaterproofPartNumber(cavityDoc);

                //Option
                //Wire Seal
                if (waterproofTypeCode == "W" || waterproofTypeCode == "P")
                {
                    // For W or P cavities, the seal is looked up with the first wire table row
                    // matching the wire's circuit name.
                    foreach (WireTable circuitTableRow in m_circuitTable)
                    {
                        if (circuitTableRow.WireName == wireItem.Circuit)
                        {
                            strBarSealPartNumber = Presentor.Bom.PartLibHelper.GetSealInternalNumber(cavityDoc, circuitTableRow, false).InternalNumber;
                            break;
                        }
                    }
                }
            }

            //Terminal
            foreach (string itrPair in circuitModel.Materials)
            {
                // One ETC row per material of the circuit. Connector A and circuit B give
                // "(A)*(B)"; an empty or STD circuit option gives A; a STD connector keeps B.
                string OptionStrTerm =
                        Helper.OptHelper.ChangeOptionExpressionDigitByTalrimex(circuitModel.OptionExpression.Content);
                //*ConnetorOption*CircuitOption을 AND연결해 줌
                if (string.IsNullOrEmpty(OptionStrTerm) || OptionStrTerm == "STD")
                    OptionStrTerm = optConnTotal;
                else if (optConnTotal != "STD")
                    OptionStrTerm = "(" + optConnTotal + ")" + "*" + "(" + OptionStrTerm + ")";
                // Falls back to STD when no option remains.
                if (string.IsNullOrEmpty(OptionStrTerm))
                    OptionStrTerm = "STD";
                // All these rows share the current counter value; the whole child list is
                // renumbered after sorting in SetConnectorOrEarthItem.
                HsgOptionBomItem newHsgItem = new HsgOptionBomItem(i, OptionStrTerm, "ETC", cavityModel.Category, cavityModel.Id, itrPair);
                newHsgItem.Category = Presentor.OptionBom_CostTeam.CostCategory.ETC.ToString();
                newHsgItem.VenCode = "";
                newHsgItem.Location = connectorModel.Name;
                // The cavity name is parsed as the pin number, so it must be an integer string or
                // Convert throws.
                newHsgItem.PinNo = Convert.ToInt32(cavityModel.Name);
                newHsgItem.Circuit = circuitModel.CircuitName;
                newHsgItem.Qty = 1;
                newHsgItem.Note = "-";
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref newHsgItem);

                // Repeats with the same Category, Location, PinNo and Option are dropped, such as
                // when both ends of a wire reach this connector.
                if (!IsExistCheck(connectorChildItemList, newHsgItem))
                {
                    connectorChildItemList.Add(newHsgItem);
                }
            }

            //Category
            string category = "TML";
            // Earth connectors use the RTML terminal category instead of TML.
            if (connectorType == "Earth")
            {
                string relatedSegmentId = ((Lemonade.Core.IRelation)m_oor[connectorModel.Id]).ParentRelationId;
                var connectorAssignemntList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.ConnectorAssignment>();

                int connectorCounter = 1;       	//Order이용
                //Same Route

                foreach (Model.PartAssignments.ConnectorAssignment pair in connectorAssignemntList)
                {
                    if (pair.Id == connectorModel.Id)
                        continue;
                    if (m_oor.ContainsKey(pair.Id))
                    {
                        string relatedId = ((Lemonade.Core.IRelation)m_oor[pair.Id]).ParentRelationId;
                        if (relatedId == relatedSegmentId)
                        {
                            connectorCounter++;
                        }
                    }
                }
                if (connectorCounter == 1)
                {
                    category = Presentor.OptionBom_CostTeam.CostCategory.RTML.ToString();
                }
                else
                {
                    category = Presentor.OptionBom_CostTeam.CostCategory.RTML.ToString();
                }
            }
            // A P waterproof cavity overrides the category with WTML, for earth connectors too.
            if (waterproofTypeCode == "P")
                category = "WTML";
            string tmlVncode = "";
            string tmlYuracode = "";
            // The terminal codes come from the wire's first or second terminal fields, matching
            // the end being processed.
            if (position == "F") { tmlVncode = wireItem.Tml1_Ven; tmlYuracode = wireItem.Tml1_Talrimex; }
            if (position == "T") { tmlVncode = wireItem.Tml2_Ven; tmlYuracode = wireItem.Tml2_Talrimex; }

            bool isCheckPinBar = false;
            // Counts the wire rows that reference any circuit on this cavity's contact point and
            // collects each one's reduced option.
            Model.Connectivity.ContactPoint contactPointModel = m_design.Document.Connectivities.FindItem<Model.Connectivity.ContactPoint>(cavityModel.ContactPoint);//contact
            int contactCounter = 0;
            List<string> contactOptList = new List<string>();
            // A wire referencing two of the contact's circuits is counted once per circuit it
            // matches.
            foreach (string itrCircuit in contactPointModel.CircuitReferencesID)
            {
                foreach (WireOptionBomItem wireOptbomItem1 in m_WireItemList)
                {
                    if (wireOptbomItem1.FirstCircuitReferenceId == itrCircuit ||
                        wireOptbomItem1.SecondCircuitReferenceId == itrCircuit)
                    {
                        contactCounter++;
                        string contactOption = wireOptbomItem1.Option;
                        contactOption = Helper.OptHelper.ChangeOptionExpressionDigitByTalrimex(contactOption);
                        try
                        {
                            contactOption = m_partNumberChecker.OptionReducer(false, contactOption, 8);
                        }
                        catch
                        {
                            //파트넘버 변환 할 수 없음 - 스트링구분 에러.
                        }
                        contactOption = Helper.OptHelper.OptReducer_Ics(contactOption);
                        contactOption = Helper.OptHelper.DeleteTotalBracket(contactOption, true/*겉 괄호 삭제*/);
                        contactOptList.Add(contactOption);

                    }
                }
            }
            string finalOptOr = "";
            // Two or more wires on one contact make a shared pin whose option is the OR of their
            // options; wires A and B give OR(A, B).
            if (contactCounter >= 2)     // 기획에서 Filtering
            {
                isCheckPinBar = true;
                finalOptOr = Helper.FindHelper.GetOptionStringByOptionList_OR(contactOptList);
            }
            // A shared pin gets one ETC row per circuit on the contact, one terminal row with
            // Circuit "-", an optional W seal, and an optional B_SEAL.
            if (isCheckPinBar)
            {
                foreach (string intCircuit in contactPointModel.CircuitReferencesID)
                {
                    // Each circuit's option goes through the same pipeline as the slot parts, with
                    // empty becoming STD.
                    Model.Connectivity.CircuitReference circuitModel1 = m_design.Document.Connectivities.FindItem<Model.Connectivity.CircuitReference>(intCircuit);
                    string circuitOption = "";
                    if (string.IsNullOrEmpty(circuitModel1.OptionExpression.Content))
                    {
                        circuitOption = "STD";
                    }
                    else
                    {
                        circuitOption = circuitModel1.OptionExpression.Content;
                        circuitOption = Helper.OptHelper.ChangeOptionExpressionDigitByTalrimex(circuitOption);
                        circuitOption = m_partNumberChecker.OptionReducer(false, circuitOption, 8);
                        circuitOption = Helper.OptHelper.OptReducer_Ics(circuitOption);
                        circuitOption = Helper.OptHelper.DeleteTotalBracket(circuitOption, true/*겉 괄호 삭제*/);
                    }
                    string pinCategory = Presentor.OptionBom_CostTeam.CostCategory.ETC.ToString();
                    string circuitVenCode = "-";
                    HsgOptionBomItem newHsgItem = new HsgOptionBomItem(i, circuitOption, pinCategory, cavityModel.Category, cavityModel.Id, circuitVenCode);
                    newHsgItem.Category = pinCategory;
                    // VenCode counts the circuits on the contact, so two circuits give "2W".
                    newHsgItem.VenCode = contactPointModel.CircuitReferencesID.Count.ToString() + "W";
                    newHsgItem.Location = connectorModel.Name;
                    newHsgItem.PinNo = Convert.ToInt32(cavityModel.Name);
                    newHsgItem.Circuit = circuitModel1.CircuitName;
                    newHsgItem.Qty = 1;
                    newHsgItem.Note = "-";
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref newHsgItem);

                    // Deduplicated by circuit rather than option, so the second wire on the same
                    // pin does not repeat the circuit rows.
                    if (!IsExistEtcCircuitCheck(connectorChildItemList, newHsgItem))
                    {
                        connectorChildItemList.Add(newHsgItem);
                    }



                }
                // The terminal uses the OR option, so a second wire on this pin builds an
                // identical row that IsExistCheck then rejects.
                HsgOptionBomItem newHsgItemTerm = new HsgOptionBomItem(i, finalOptOr, category, cavityModel.Category, cavityModel.Id, tmlYuracode);
                newHsgItemTerm.Category = category;
                newHsgItemTerm.VenCode = tmlVncode;
                newHsgItemTerm.Location = connectorModel.Name;
                newHsgItemTerm.PinNo = Convert.ToInt32(cavityModel.Name);
                newHsgItemTerm.Circuit = "-";
                newHsgItemTerm.Qty = 1;
                newHsgItemTerm.Note = "-";
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref newHsgItemTerm);

                // Keeps exactly one terminal per pin and option on a shared pin.
                if (!IsExistCheck(connectorChildItemList, newHsgItemTerm))
                {
                    connectorChildItemList.Add(newHsgItemTerm);
                }
                //Wire Seal//
                if (waterproofTypeCode == "W")
                {
                    // The W seal for a shared pin uses the OR option and the seal number found
                    // from this wire's circuit.
                    HsgOptionBomItem newHsgItemSeal = new HsgOptionBomItem(i, finalOptOr, "W_SEAL", cavityModel.Category, cavityModel.Id, strBarSealPartNumber);
                    newHsgItemSeal.Category = "W_SEAL";
                    newHsgItemSeal.VenCode = "";
                    newHsgItemSeal.Location = connectorModel.Name;
                    newHsgItemSeal.PinNo = Convert.ToInt32(cavityModel.Name);
                    newHsgItemSeal.Circuit = "-";
                    newHsgItemSeal.Qty = 1;
                    newHsgItemSeal.Note = "-";
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref newHsgItemSeal);
                    if (!IsExistCheck(connectorChildItemList, newHsgItemSeal))
                    {
                        connectorChildItemList.Add(newHsgItemSeal);
                    }
                }
                // B_SEAL needs all of these: no B_SEAL yet for this pin, a waterproof part number,
                // a pin option different from the connector option and not STD, and a W or P
                // cavity.
                bool isAdd = false;
                foreach (HsgOptionBomItem hsgItem in connectorChildItemList)
                {
                    if (hsgItem.Category != "B_SEAL")
                        continue;
                    if (hsgItem.PinNo != Convert.ToInt32(cavityModel.Name))
                        continue;
                    isAdd = true;
                    break;
                }
                // The B_SEAL option is the connector option ANDed with GetExclusiveOption of the
                // pin option, or GetExclusiveOption alone when the connector is STD.
                if (!isAdd)
                {
                    if (!string.IsNullOrEmpty(waterProofPartNumber))
                    {
                        if (optConnTotal != finalOptOr)
                        {
                            if (finalOptOr != "STD")
                            {
                                if (waterproofTypeCode == "W" || waterproofTypeCode == "P")
                                {
                                    string finalOpt2 = "";
                                    if (optConnTotal == "STD")
                                    {
                                        finalOpt2 = Helper.OptHelper.GetExclusiveOption(finalOptOr);
                                    }
                                    else
                                    {
                                        finalOpt2 = "(" + optConnTotal + ")" + "*" + Helper.OptHelper.GetExclusiveOption(finalOptOr);
                                    }
                                    finalOpt2 = Helper.OptHelper.OptReducer_Ics(finalOpt2);
                                    try
                                    {
                                        finalOpt2 = m_partNumberChecker.OptionReducer(true, finalOpt2, 8);
                                    }
                                    catch
                                    {
                                        //파트넘버 변환 할 수 없음 - 스트링구분 에러.
                                    }
                                    // A B_SEAL whose reduced option is "ERROR" is not added.
                                    if (finalOpt2 != "ERROR")
                                    {
                                        HsgOptionBomItem hsgitem = new HsgOptionBomItem(i, finalOpt2, "B_SEAL", cavityModel.Category, cavityModel.Id, waterProofPartNumber);
                                        hsgitem.Category = "B_SEAL";
                                        hsgitem.VenCode = "";
                                        hsgitem.Location = connectorModel.Name;
                                        hsgitem.PinNo = Convert.ToInt32(cavityModel.Name);
                                        hsgitem.Circuit = "-";
                                        hsgitem.Qty = 1;
                                        hsgitem.Note = wireItem.SQ.ToString();
                                        WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgitem);
                                        if (!IsExistCheck(connectorChildItemList, hsgitem))
                                        {
                                            connectorChildItemList.Add(hsgitem);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A single-wire pin adds its terminal and W seal directly with the wire's option,
                // circuit and SQ, without the duplicate check.
                if (!isCheckPinBar)
                {
                    HsgOptionBomItem newHsgItemTerm = new HsgOptionBomItem(i, wireItem.Option, category, cavityModel.Category, cavityModel.Id, tmlYuracode);
                    newHsgItemTerm.Category = category;
                    newHsgItemTerm.VenCode = tmlVncode;
                    newHsgItemTerm.Location = connectorModel.Name;
                    newHsgItemTerm.PinNo = Convert.ToInt32(cavityModel.Name);
                    newHsgItemTerm.Circuit = wireItem.Circuit;
                    newHsgItemTerm.Qty = 1;
                    newHsgItemTerm.Note = wireItem.SQ.ToString();
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref newHsgItemTerm);
                    // Appended without IsExistCheck, unlike the shared-pin terminal.
                    connectorChildItemList.Add(newHsgItemTerm);
                    //Wire Seal//
                    if (waterproofTypeCode == "W")
                    {
                        HsgOptionBomItem newHsgItemSeal = new HsgOptionBomItem(i, wireItem.Option, "W_SEAL", cavityModel.Category, cavityModel.Id, strBarSealPartNumber);
                        newHsgItemSeal.Category = "W_SEAL";
                        newHsgItemSeal.VenCode = "";
                        newHsgItemSeal.Location = connectorModel.Name;
                        newHsgItemSeal.PinNo = Convert.ToInt32(cavityModel.Name);
                        newHsgItemSeal.Circuit = wireItem.Circuit;
                        newHsgItemSeal.Qty = 1;
                        newHsgItemSeal.Note = wireItem.SQ.ToString();
                        WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref newHsgItemSeal);
                        connectorChildItemList.Add(newHsgItemSeal);
                    }
                    // The same B_SEAL conditions as on a shared pin, tested against the wire
                    // option; here OptionReducer is not wrapped in try.
                    if (!string.IsNullOrEmpty(waterProofPartNumber))
                    {
                        if (optConnTotal != wireItem.Option)
                        {
                            if (wireItem.Option != "STD")
                            {

                                if (waterproofTypeCode == "W" || waterproofTypeCode == "P")
                                {
                                    string finalOpt2 = "";
                                    if (optConnTotal == "STD")
                                    {
                                        finalOpt2 = Helper.OptHelper.GetExclusiveOption(wireItem.Option);
                                    }
                                    else
                                    {
                                        finalOpt2 = "(" + optConnTotal + ")" + "*" + Helper.OptHelper.GetExclusiveOption(wireItem.Option);
                                    }
                                    finalOpt2 = Helper.OptHelper.OptReducer_Ics(finalOpt2);
                                    // A throw from the reducer here ends the whole build.
                                    finalOpt2 = m_partNumberChecker.OptionReducer(true, finalOpt2, 8);
                                    if (finalOpt2 != "ERROR")
                                    {
                                        HsgOptionBomItem hsgitem = new HsgOptionBomItem(i, finalOpt2, "B_SEAL", cavityModel.Category, cavityModel.Id, waterProofPartNumber);
                                        hsgitem.Category = "B_SEAL";
                                        hsgitem.VenCode = "";
                                        hsgitem.Location = connectorModel.Name;
                                        hsgitem.PinNo = Convert.ToInt32(cavityModel.Name);
                                        hsgitem.Circuit = "-";
                                        hsgitem.Qty = 1;
                                        hsgitem.Note = wireItem.SQ.ToString();
                                        WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgitem);
                                        connectorChildItemList.Add(hsgitem);
                                    }

                                }
                            }
                        }
                    }
                }
            }

            #endregion
        }
        /// <summary>
        /// Duplicate test on Category, Location, PinNo and Option, ignoring Circuit.
        /// </summary>
        private bool IsExistCheck(List<HsgOptionBomItem> hsgList, HsgOptionBomItem item)
        {
            foreach (HsgOptionBomItem child in hsgList)
            {
                if (child.Category == item.Category && child.Location == item.Location && child.PinNo == item.PinNo && child.Option == item.Option)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Duplicate test on Category, Location, PinNo and Circuit, ignoring Option.
        /// </summary>
        private bool IsExistEtcCircuitCheck(List<HsgOptionBomItem> hsgList, HsgOptionBomItem item)
        {
            foreach (HsgOptionBomItem child in hsgList)
            {
                if (child.Category == item.Category && child.Location == item.Location && child.PinNo == item.PinNo && child.Circuit == item.Circuit)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Emits a connector or earth header row, then builds its child rows: earth shrink tube,
        /// sub parts, empty-cavity seals, slot parts, and terminals and seals per wire end. The
        /// children are sorted by pin and category and appended with fresh numbers.
        /// </summary>
        private void SetConnectorOrEarthItem(ref int i, Model.PartAssignments.ConnectorAssignment connectorM, HsgItem hsgItem, string connectorType)
        {
            #region Connector,Earth,Circuit,Cavity..Connector Part
            // The connector's related circuits supply both the header option and the header's
            // child wire list.
            Dictionary<string, Model.Connectivity.CircuitReference> connectorRelatedCircuitMap =
                Presentor.Helper.FindHelper.GetCircuitModelMapByConnectorModel(m_design, connectorM);
            //RelatedCircuit에 따른 Option정리
            List<string> optionStrList = new List<string>();
            int no = 0;
            // One circuit with an empty option makes the circuit side STD; otherwise distinct
            // options with spaces removed are ORed. Circuits A, B, A give [A, B].
            foreach (Model.Connectivity.CircuitReference relatedCircuit in connectorRelatedCircuitMap.Values)
            {
                if (string.IsNullOrEmpty(relatedCircuit.OptionExpression.Content))
                {
                    optionStrList.Clear();
                    optionStrList.Add("STD");
                    break;
                }
                else
                {
                    // Spaces are removed before the duplicate check, so "A + B" and "A+B" count as
                    // one option.
                    string optionStr = relatedCircuit.OptionExpression.Content.Replace(" ", "");
                    if (!optionStrList.Contains(optionStr))
                    {
                        optionStrList.Add(optionStr);
                    }
                }
            }
            // The OR of the circuit options, combined with the connector's own option next.
            string OptionStr = Presentor.Helper.FindHelper.GetOptionStringByOptionList_OR(optionStrList);

            // Both STD gives STD; connector only gives the connector option; circuits only keep
            // theirs; both conditional are ANDed with GetOptStrByOptList_And.
            string strOption2 = connectorM.OptionExpression.Content.Replace("-", "^");
            if (string.IsNullOrEmpty(strOption2))
                strOption2 = "STD";
            // The connector option has '-' turned into '^' and defaults to STD before this
            // comparison.
            if (strOption2.Equals("STD") && OptionStr.Equals("STD"))
            {
                OptionStr = "STD";
            }
            else if (!strOption2.Equals("STD") && OptionStr.Equals("STD"))
            {
                OptionStr = strOption2;
            }
            else if (strOption2.Equals("STD") && !OptionStr.Equals("STD"))
            {
                //Pass..
            }
            else if (!strOption2.Equals("STD") && !OptionStr.Equals("STD"))
            {
                OptionStr = Helper.OptHelper.GetOptStrByOptList_And(new List<string> { strOption2, OptionStr });
            }
            // Reduced without try, so an exception ends the build.
            OptionStr = Helper.OptHelper.OptReducer_Ics(OptionStr);
            OptionStr = m_partNumberChecker.OptionReducer(true, OptionStr, 8);

            //Wire Bom List
            List<WireOptionBomItem> wireHsgBomList = new List<WireOptionBomItem>();

            // The first wire row per related circuit is copied and numbered from 1 for the header.
            foreach (Model.Connectivity.CircuitReference relatedCircuit in connectorRelatedCircuitMap.Values)
            {
                foreach (WireOptionBomItem wireHsgItem in m_WireItemList)
                {
                    if (relatedCircuit.CircuitName == wireHsgItem.Circuit)
                    {
                        WireOptionBomItem copiedWireBomOptItem = wireHsgItem.Copy();
                        no++;
                        copiedWireBomOptItem.No = no;
                        wireHsgBomList.Add(copiedWireBomOptItem);
                        break;
                    }
                }
            }

            // The header takes the next number; children are built with the same number and
            // renumbered after sorting.
            i = i + 1;
            HsgOptionBomItem hsgOptBomItem = new HsgOptionBomItem(i, OptionStr, hsgItem.Name, hsgItem.Category, hsgItem.Id, connectorM.InternalNumber);
            hsgOptBomItem.Location = connectorM.Name;
            hsgOptBomItem.Circuit = "-";
            // The category is HSG, or EARTH for earth connectors, which SetCostVenCode skips
            // entirely.
            hsgOptBomItem.Category = Presentor.OptionBom_CostTeam.CostCategory.HSG.ToString();
            if (connectorType == "Earth")
                hsgOptBomItem.Category = Presentor.OptionBom_CostTeam.CostCategory.EARTH.ToString();
            hsgOptBomItem.VenCode = connectorM.ManufactureNumber;
            if (connectorType == "Earth")
                hsgOptBomItem.VenCode = "-";
            hsgOptBomItem.Qty = 1;
            if (connectorType == "Earth")   //지선임시 수량 0
                hsgOptBomItem.Qty = 0;       
            // Virtual connectors keep their row but count as 0, the same as earth headers.
            if (connectorM.IsVirtual)
                hsgOptBomItem.Qty = 0;

            WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref hsgOptBomItem);
            m_HsgList.Add(hsgOptBomItem);
            // Registers the header's child wires under the header number before any child row is
            // numbered.
            m_WireListOnHsg.Add(i, wireHsgBomList);

            /* 자재 중첩 처리 로직 */
            List<HsgOptionBomItem> connectorChildItemList = new List<HsgOptionBomItem>();
            // Only earth connectors with a shrink tube code get the HMT shrink tube child, sized
            // by the earth area of their circuits.
            if (connectorType == "Earth")	//커넥터만 있을경우 예외 Earth처리
            {
                if (!string.IsNullOrEmpty(connectorM.ShrinkTubeCode))
                {
                    string shrinkTubeCode = connectorM.ShrinkTubeCode;
                    // A table row is added once for each circuit in the map whose name matches it.
                    Dictionary<string, Model.Connectivity.CircuitReference> circuitMap = Presentor.Helper.FindHelper.GetCircuitModelMapByConnectorModel(m_design, connectorM);
                    List<WireTable> circuitListOnEarth = new List<WireTable>();
                    //CircuitInfoMap Loop 
                    foreach (WireTable row in m_circuitTable)
                    {
                        //Circuit List Same
                        foreach (KeyValuePair<string, Model.Connectivity.CircuitReference> item1 in circuitMap)
                        {
                            if (string.IsNullOrEmpty(item1.Value.CircuitName))
                                continue;
                            if (item1.Value.CircuitName == row.WireName)
                                circuitListOnEarth.Add(row);
                        }
                    }
                    // The earth area from the matched rows picks the attach shrink tube number.
                    double earthArea = Bom.WireSubListHelper.GetEarthArea(circuitListOnEarth);
                    string attachSheathInternalNumber = Presentor.Bom.PartLibHelper.GetEarthAttachShrinkTubeInternalNumber(shrinkTubeCode, earthArea);
                    #region AttachShringTubeAdd
                    string category2 = Presentor.OptionBom_CostTeam.CostCategory.HMT.ToString();
                    // The shrink tube row uses the header's option and the connector's Id and
                    // name, with PinNo left at its constructor default.
                    HsgOptionBomItem itemShrinkTube = new HsgOptionBomItem(i, OptionStr, category2, connectorM.Category, connectorM.Id, attachSheathInternalNumber);

                    itemShrinkTube.Category = category2;
                    itemShrinkTube.CostCode = m_costCodeHelper.GetCodeByCostCategory(category2, 1);
                    itemShrinkTube.CostCodeB = m_costCodeHelper.GetCodeByCostCategory(category2, 2);
                    itemShrinkTube.CostCodeH = m_costCodeHelper.GetCodeByCostCategory(category2, 3);
                    itemShrinkTube.Circuit = "-";
                    itemShrinkTube.VenCode = "-";
                    itemShrinkTube.Location = connectorM.Name;
                    itemShrinkTube.Qty = 1;
                    itemShrinkTube.Note = "";
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemShrinkTube);
                    connectorChildItemList.Add(itemShrinkTube);
                    #endregion
                }
            }

            // Each associated DefaultAssignment becomes a sub-part child row; the rows are built
            // for the connector as a whole, not per pin.
            foreach (Model.PartAssignments.AssignmentInfo strSubId in ((Model.PartAssignments.PartAssignment)connectorM).AssociatedPartAssignments.Values)
            {
                Model.PartAssignments.DefaultAssignment defaultModel = strSubId.AssignmentItem as Model.PartAssignments.DefaultAssignment;
                if (defaultModel == null)
                    continue;
                // The SUB_* types are renamed to cost categories, for example SUB_CAP becomes
                // H_CAP; other types are kept as they are.
                string category = defaultModel.Type;
                if (category == "SUB_CAP")
                    category = "H_CAP";
                if (category == "SUB_CLIP")
                    category = "C_CLIP";
                if (category == "SUB_COVER")
                    category = "C_COVER";
                if (category == "SUB_GREASE")
                    category = "GREASE";
                if (category == "SUB_RETAINER")
                    category = "HRETR";
                if (category == "SUB_SHORTBAR")
                    category = "M_EARTH";
                if (category == "SUB_SPONGEPAD")
                    category = "H_PAD";
                if (category == "SUB_ETC")
                    category = "ETC";
                // The sub option is ANDed with the header option, and an empty result falls back
                // to STD.
                string defaultOpt = defaultModel.OptionExpression.Content;
                if (string.IsNullOrEmpty(defaultOpt))
                    defaultOpt = "STD";
                List<string> optionStrList2 = new List<string>();
                optionStrList2.Add(OptionStr);
                optionStrList2.Add(defaultOpt);
                string optResult = Presentor.Helper.FindHelper.GetOptionStringByOptionList_AND(optionStrList2);
                if (string.IsNullOrEmpty(optResult))
                    optResult = "STD";
                // Type2 of the default assignment serves as the Talrimex code.
                HsgOptionBomItem itemSub = new HsgOptionBomItem(i, optResult, category, defaultModel.Category, defaultModel.Id, defaultModel.Type2);
                itemSub.Category = category;
                itemSub.VenCode = "-";
                itemSub.Location = connectorM.Name;
                itemSub.PinNo = 0;
                itemSub.Circuit = "-";
                // The quantity comes from the assignment, not a fixed 1.
                itemSub.Qty = defaultModel.Qty;
                itemSub.Note = "";
                WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemSub);
                connectorChildItemList.Add(itemSub);
            }


            List<HsgOptionBomItem> hsgBomList2 = new List<HsgOptionBomItem>();
            // Cavity Loop 
            Dictionary<string, Model.Connectivity.CavityAssignment> cavityMap = Presentor.Helper.FindHelper.GetCavityModelMapByConnectorModel(m_design, connectorM);
            // Cavities without any circuit get a B_SEAL child when waterproof type is W or P,
            // using the header option and no duplicate check.
            foreach (Model.Connectivity.CavityAssignment cavityModel in cavityMap.Values)
            {
                Dictionary<string, Model.Connectivity.CircuitReference> relatedCircuitByCavityMap = Presentor.Helper.FindHelper.GetCircuitModelMapByCavityModel(m_design, cavityModel);
                // Only empty cavities are handled here; wired cavities get their seals through
                // SetTerminalSeal.
                if (relatedCircuitByCavityMap.Count == 0)
                {
                    //Empty Cavity 처리
                    MongoDB.Bson.BsonDocument cavityDoc = Presentor.Bom.PartLibHelper.Cavity(connectorM.InternalNumber, cavityModel.PartId, cavityModel.Name);	//"S"
                    string waterproofTypeCode = "";
                    string waterProofPartNumber = "";
                    if (cavityDoc == null)
                    {
                        //Error
                    }
                    else
                    {
                        waterproofTypeCode = Presentor.Bom.CavityGetter.WaterproofTypeCode(cavityDoc);	//"S"
                        waterProofPartNumber = Presentor.Bom.CavityGetter.WaterproofPartNumber(cavityDoc);
                    }
                    // A missing cavity document leaves the type empty, so no seal is added.
                    if (waterproofTypeCode == "W" || waterproofTypeCode == "P")
                    {
                        HsgOptionBomItem itemSeal = new HsgOptionBomItem(i, OptionStr, "B_SEAL", cavityModel.Category, cavityModel.Id, waterProofPartNumber);
                        itemSeal.Category = "B_SEAL";
                        itemSeal.VenCode = "";
                        itemSeal.Location = connectorM.Name;
                        itemSeal.PinNo = Convert.ToInt32(cavityModel.Name);
                        itemSeal.Circuit = "-";
                        itemSeal.Qty = 1;
                        itemSeal.Note = "";
                        WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemSeal);
                        connectorChildItemList.Add(itemSeal);
                    }
                }
            }

            // The four part lists are read from the whole document on each call, then filtered by
            // this connector's slots.
            IList<Model.PartAssignments.FuseAssignment> fuseList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.FuseAssignment>();
            IList<Model.PartAssignments.RelayAssignment> relayList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.RelayAssignment>();
            IList<Model.PartAssignments.DiodeAssignment> diodeList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.DiodeAssignment>();
            IList<Model.PartAssignments.DefaultAssignment> boxRetainerList = m_design.Document.PartAssignments.GetItems<Model.PartAssignments.DefaultAssignment>();
            IList<string> slotAssignmentList = connectorM.SlotAssignments;
            // For each slot, fuses, relays and diodes match on ParentSlotId and default
            // assignments on ParentId; each match becomes a child row with PinNo 0.
            foreach (string slot in slotAssignmentList)
            {
                //Fuse
                foreach (Model.PartAssignments.FuseAssignment itr in fuseList)
                {
                    if (itr.ParentSlotId != slot)
                        continue;
                    // Option pipeline: empty becomes STD, then Talrimex digits, OptionReducer,
                    // Ics, and removal of the outer bracket.
                    string OptionExpression1 = itr.OptionExpression.Content;
                    if (string.IsNullOrEmpty(OptionExpression1))
                        OptionExpression1 = "STD";
                    OptionExpression1 = Helper.OptHelper.ChangeOptionExpressionDigitByTalrimex(OptionExpression1);
                    OptionExpression1 = m_partNumberChecker.OptionReducer(false, OptionExpression1, 8);
                    OptionExpression1 = Helper.OptHelper.OptReducer_Ics(OptionExpression1);
                    OptionExpression1 = Helper.OptHelper.DeleteTotalBracket(OptionExpression1, true/*겉 괄호 삭제*/);
                    string category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.FUSE.ToString();
                    HsgOptionBomItem itemFuse = new HsgOptionBomItem(i, OptionExpression1, category, itr.Category, itr.Id, itr.InternalNumber);
                    itemFuse.Category = category;
                    itemFuse.VenCode = itr.ManufactureNumber;
                    itemFuse.Location = connectorM.Name;
                    itemFuse.PinNo = 0;
                    itemFuse.Circuit = "-";
                    itemFuse.Qty = 1;
                    itemFuse.Note = "";
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemFuse);
                    connectorChildItemList.Add(itemFuse);
                }
                //Relay
                foreach (Model.PartAssignments.RelayAssignment itr in relayList)
                {
                    if (itr.ParentSlotId != slot)
                        continue;
                    string OptionExpression1 = itr.OptionExpression.Content;
                    if (string.IsNullOrEmpty(OptionExpression1))
                        OptionExpression1 = "STD";
                    OptionExpression1 = Helper.OptHelper.ChangeOptionExpressionDigitByTalrimex(OptionExpression1);
                    OptionExpression1 = m_partNumberChecker.OptionReducer(false, OptionExpression1, 8);
                    OptionExpression1 = Helper.OptHelper.OptReducer_Ics(OptionExpression1);
                    OptionExpression1 = Helper.OptHelper.DeleteTotalBracket(OptionExpression1, true/*겉 괄호 삭제*/);
                    string category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.RELAY.ToString();
                    HsgOptionBomItem itemRelay = new HsgOptionBomItem(i, OptionExpression1, category, itr.Category, itr.Id, itr.InternalNumber);
                    itemRelay.Category = category;
                    itemRelay.VenCode = itr.ManufactureNumber;
                    itemRelay.Location = connectorM.Name;
                    itemRelay.PinNo = 0;
                    itemRelay.Circuit = "-";
                    itemRelay.Qty = 1;
                    itemRelay.Note = "";
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemRelay);
                    connectorChildItemList.Add(itemRelay);
                }
                //Diode
                foreach (Model.PartAssignments.DiodeAssignment itr in diodeList)
                {
                    if (itr.ParentSlotId != slot)
                        continue;
                    string OptionExpression1 = itr.OptionExpression.Content;
                    if (string.IsNullOrEmpty(OptionExpression1))
                        OptionExpression1 = "STD";
                    OptionExpression1 = Helper.OptHelper.ChangeOptionExpressionDigitByTalrimex(OptionExpression1);
                    OptionExpression1 = m_partNumberChecker.OptionReducer(false, OptionExpression1, 8);
                    OptionExpression1 = Helper.OptHelper.OptReducer_Ics(OptionExpression1);
                    OptionExpression1 = Helper.OptHelper.DeleteTotalBracket(OptionExpression1, true/*겉 괄호 삭제*/);
                    string category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.DIODE.ToString();
                    HsgOptionBomItem itemDiode = new HsgOptionBomItem(i, OptionExpression1, category, itr.Category, itr.Id, itr.InternalNumber);
                    itemDiode.Category = category;
                    itemDiode.VenCode = itr.ManufactureNumber;
                    itemDiode.Location = connectorM.Name;
                    itemDiode.PinNo = 0;
                    itemDiode.Circuit = "-";
                    itemDiode.Qty = 1;
                    itemDiode.Note = "";
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemDiode);
                    connectorChildItemList.Add(itemDiode);
                }
                //Box Retainer
                foreach (Model.PartAssignments.DefaultAssignment itr in boxRetainerList)
                {
                    // Every DefaultAssignment whose parent is this slot is treated as a box
                    // retainer.
                    if (itr.ParentId != slot)
                        continue;
                    string OptionExpression1 = itr.OptionExpression.Content;
                    if (string.IsNullOrEmpty(OptionExpression1))
                        OptionExpression1 = "STD";
                    OptionExpression1 = Helper.OptHelper.ChangeOptionExpressionDigitByTalrimex(OptionExpression1);
                    OptionExpression1 = m_partNumberChecker.OptionReducer(false, OptionExpression1, 8);
                    OptionExpression1 = Helper.OptHelper.OptReducer_Ics(OptionExpression1);
                    OptionExpression1 = Helper.OptHelper.DeleteTotalBracket(OptionExpression1, true/*겉 괄호 삭제*/);
                    string category = WiringSystem.Presentor.OptionBom_CostTeam.CostCategory.BOXRETR.ToString();
                    HsgOptionBomItem itemRetainer = new HsgOptionBomItem(i, OptionExpression1, category, itr.Category, itr.Id, itr.InternalNumber);
                    itemRetainer.Category = category;
                    itemRetainer.VenCode = itr.ManufactureNumber;
                    itemRetainer.Location = connectorM.Name;
                    itemRetainer.PinNo = 0;
                    itemRetainer.Circuit = "-";
                    itemRetainer.Qty = 1;
                    itemRetainer.Note = "";
                    WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.GetCostCodeAndCostNote(m_costDBMap, ref itemRetainer);
                    connectorChildItemList.Add(itemRetainer);
                }
            }

            //WireItem Loop
            foreach (WireOptionBomItem wireItem in m_WireItemList)
            {
                // Both ends of every wire are resolved to connectors, so every circuit reference
                // must resolve to a connector.
                Model.PartAssignments.ConnectorAssignment connectorModel1 = Presentor.Helper.FindHelper.GetConnectorModelByCircuitModel(m_design, m_design.Document.Connectivities.FindItem<Model.Connectivity.CircuitReference>(wireItem.FirstCircuitReferenceId));
                Model.PartAssignments.ConnectorAssignment connectorModel2 = Presentor.Helper.FindHelper.GetConnectorModelByCircuitModel(m_design, m_design.Document.Connectivities.FindItem<Model.Connectivity.CircuitReference>(wireItem.SecondCircuitReferenceId));
                // A wire with both ends on this connector is processed twice, once as "F" and once
                // as "T".
                if (connectorModel1.Id == connectorM.Id)
                {
                    SetTerminalSeal("F", ref i, connectorM, connectorType, OptionStr, wireItem, ref connectorChildItemList);
                }
                if (connectorModel2.Id == connectorM.Id)
                {
                    SetTerminalSeal("T", ref i, connectorM, connectorType, OptionStr, wireItem, ref connectorChildItemList);
                }
            }

            // Children are ordered by pin, then by category string; pin-0 parts come first.
            // List.Sort is not stable, so rows equal on both keys may change order.
            connectorChildItemList.Sort(delegate(HsgOptionBomItem p1, HsgOptionBomItem p2)
            {
                if (p1.PinNo != p2.PinNo)
                {
                    return p1.PinNo.CompareTo(p2.PinNo);
                }
                else
                {
                    return p1.Category.CompareTo(p2.Category);
                }
            });

            // Children are numbered right after the header in sorted order; each gets at most one
            // wire copy, the first wire with the same Circuit and Option.
            foreach (HsgOptionBomItem item in connectorChildItemList)
            {
                i = i + 1;
                item.No = i;
                m_HsgList.Add(item);

                //Wire List Ready //
                List<WireOptionBomItem> different = new List<WireOptionBomItem>();
                foreach (WireOptionBomItem wireItem in m_WireItemList)
                {
                    //Circuit명_Option 명이 같을 경우
                    if (wireItem.Circuit == item.Circuit && wireItem.Option == item.Option)
                    {
                        WireOptionBomItem copiedWireBomOptItem = wireItem.Copy();
                        copiedWireBomOptItem.No = 1;
                        different.Add(copiedWireBomOptItem);
                        break;
                    }
                }
                // Rows whose Circuit and Option match no wire register an empty child list.
                m_WireListOnHsg.Add(i, different);
            }
            #endregion
        }

        // Earth
        private void HsgEarthItem(ref int i, List<List<HsgItem>> hsgItemListOfWire)
        {
            // Handles only connectors whose part document has SubType "Earth"; a missing document
            // gives an empty type, so such connectors are handled by the connector pass instead.
            foreach (List<HsgItem> itrListOfWire in hsgItemListOfWire)
            {
                foreach (HsgItem hsgItem in itrListOfWire)
                {
                    if (hsgItem.Category != -9998/*Connector*/)
                        continue;
                    // A connector that already has a header row is skipped, so each earth is
                    // emitted once.
                    if (IsExistId(m_HsgList, hsgItem))
                        continue;
                    Model.PartAssignments.ConnectorAssignment connectorM = m_design.Document.PartAssignments.FindItem<Model.PartAssignments.ConnectorAssignment>(hsgItem.Id);
                    if (connectorM == null)
                        continue;
                    // The part library document decides the connector type, not the design
                    // assignment.
                    MongoDB.Bson.BsonDocument doc = WiringSystem.Presentor.Bom.PartLibHelper.Connector(connectorM);
                    string connectorType = "";
                    if (doc == null)
                    {
                    }
                    else
                    {
                        connectorType = Presentor.Bom.ConnectorGetter.SubType(doc);
                    }
                    // Non-earth connectors were already handled by HsgConnectorItem.
                    if (connectorType != "Earth")
                        continue;
                    // The earth path sets header quantity 0 and VenCode "-" and may add the attach
                    // shrink tube.
                    SetConnectorOrEarthItem(ref i, connectorM, hsgItem, connectorType);
                }
            }
        }

        // Connector
        private void HsgConnectorItem(ref int i, List<List<HsgItem>> hsgItemListOfWire)
        {
            // Handles every connector except earth, including connectors with no part document.
            foreach (List<HsgItem> itrListOfWire in hsgItemListOfWire)
            {
                foreach (HsgItem hsgItem in itrListOfWire)
                {
                    if (hsgItem.Category == -9998/*Connector*/)
                    {
                        // Repeats of the same connector across wires are skipped after its header
                        // row exists.
                        if (IsExistId(m_HsgList, hsgItem))
                            continue;
                        Model.PartAssignments.ConnectorAssignment connectorM = m_design.Document.PartAssignments.FindItem<Model.PartAssignments.ConnectorAssignment>(hsgItem.Id);
                        if (connectorM == null)
                            continue;
                        MongoDB.Bson.BsonDocument doc = WiringSystem.Presentor.Bom.PartLibHelper.Connector(connectorM);
                        string connectorType = "";
                        if (doc == null)
                        {
                        }
                        else
                        {
                            connectorType = Presentor.Bom.ConnectorGetter.SubType(doc);
                        }
                        // Earth connectors are left to HsgEarthItem.
                        if (connectorType == "Earth")
                            continue;
                        SetConnectorOrEarthItem(ref i, connectorM, hsgItem, connectorType);
                    }
                }
            }
        }

        /// <summary>
        /// Fills each of the three cost codes only where it is still empty, using the row's
        /// Category; codes set by the generators are left unchanged.
        /// </summary>
        private void SetCostCode()
        {
            WiringSystem.Presentor.OptionBom_CostTeam.CostCodeHelper costCodeHelper = new WiringSystem.Presentor.OptionBom_CostTeam.CostCodeHelper();
            foreach (HsgOptionBomItem hsgItem in m_HsgList)
            {
                // This fills the B and H levels for builders that set only CostCode, and all
                // levels for connector children.
                if (string.IsNullOrEmpty(hsgItem.CostCode))
                    hsgItem.CostCode = costCodeHelper.GetCodeByCostCategory(hsgItem.Category, 1);
                if (string.IsNullOrEmpty(hsgItem.CostCodeB))
                    hsgItem.CostCodeB = costCodeHelper.GetCodeByCostCategory(hsgItem.Category, 2);
                if (string.IsNullOrEmpty(hsgItem.CostCodeH))
                    hsgItem.CostCodeH = costCodeHelper.GetCodeByCostCategory(hsgItem.Category, 3);
            }
        }

        #region Check weather an Item is equal to any Item in the HSG BOM List or not
        /// <summary>
        /// Linear scan of the output for a row whose FigureID equals the item's Id, so the cost
        /// grows with the output size.
        /// </summary>
        private bool IsExistId(List<HsgOptionBomItem> hsgList, HsgItem hsgItem)
        {
            foreach (HsgOptionBomItem child in hsgList)
            {
                if (child.FigureID == hsgItem.Id)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #endregion

    }
}
