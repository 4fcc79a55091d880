/*
 * Builds a wire option bill of materials from a harness design and one revision's circuit table,
 * with all the work done in the constructor while a wait form is shown. Routable circuit pairs are
 * grouped by circuit name, and groups of identical runs are merged into one pair whose option is
 * the OR of their options. Circuits missing on either side are listed, and then one item is built
 * per remaining pair with its lengths, terminals, seals and the parts found along its route. Every
 * helper looks rows up by name in the shared m_circuitTable, and callers read the results from the
 * public fields after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using MongoDB.Bson;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.OptionBom_CostTeam;

namespace WiringSystem.Presentor.OptionBom
{
    /// <summary>
    /// The constructor does all the processing, and the public fields hold the results for callers
    /// to read afterwards.
    /// </summary>
    public class CreateWireBomListByOptions
    {
        /// <summary>
        /// Source of the circuit pairs, connectivity, topology nodes and segments, and part
        /// assignments that are read below.
        /// </summary>
        private IHarnessDesign m_design;

        /// <summary>
        /// Circuit table of the revision, with one WireList row per wire. Every helper searches it
        /// linearly by WireName, PairId or connector id.
        /// </summary>
        private IList<WireList> m_circuitTable;

        /// <summary>
        /// Holds one item per emitted circuit pair, numbered 1 upwards. It is null when the design
        /// has no circuit pair list.
        /// </summary>
        public List<WireOptionBomItem> m_WireItemList;

        /// <summary>
        /// Kept parallel to m_WireItemList: each item and its housing and route-part list are added
        /// in the same loop pass, so index i of both lists describes the same wire.
        /// </summary>
        public List<List<HsgItem>> m_HsgItemListOfWire;

        /// <summary>
        /// Maps a segment id to the circuit pairs routed through it. It is filled only for pairs
        /// whose two ends lie on different nodes.
        /// </summary>
        public Dictionary<String, List<CircuitPair>> m_segmentRouteInfoMap;

        /// <summary>
        /// Holds table circuits that no parsed pair covers, plus connectivity circuits absent from
        /// the table. It is null when the design has no circuit pair list.
        /// </summary>
        public List<WireList> m_missingCircuitList;

        /// <summary>
        /// Used here only for its OptionReducer when building each item's option.
        /// </summary>
        private PartList m_partNumberChecker;

        public CreateWireBomListByOptions(IHarnessDesign design, Revision revision, String strLoadingPannelCaption)
        {
            // If a splash form is already open it is closed first, so only this loading panel is
            // shown.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(WiringSystem.Presentor.Gui.LoadingPanelForm), true, true);

            // A caption is set only when one is given. The description text is always set.
            if (!string.IsNullOrEmpty(strLoadingPannelCaption))
                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption(strLoadingPannelCaption);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Generating WIRE BOM..");

            // The fields must be assigned before the three build steps below, because those steps
            // read m_design and m_circuitTable.
            m_design = design;
            m_circuitTable = revision.WireList;
            m_partNumberChecker = new PartList();
            m_segmentRouteInfoMap = new Dictionary<String, List<CircuitPair>>();
            m_missingCircuitList = new List<WireList>();

            m_WireItemList = new List<WireOptionBomItem>();
            m_HsgItemListOfWire = new List<List<HsgItem>>();

            // Order matters here: both the missing-circuit list and the items are built from the
            // merged pair list this call returns, and a null result makes both of them null.
            List<CircuitPair> circuitPairList = GetCircuitPairList();
            m_missingCircuitList = GetMissingCircuitList(ref circuitPairList);
            m_WireItemList = SetWireOptionBomItemByDesign(ref circuitPairList);

            // 180919 옵션 감소 처리
            if (m_WireItemList != null)
            {
                // Each item's option goes through three OptHelper rewrites in a fixed order: the
                // reducer, then removal of the outermost brackets, then the associative-law pass.
                foreach (WireOptionBomItem item in m_WireItemList)
                {
                    item.Option = OptHelper.OptReducer_Ics(item.Option);
                    // 180921 옵션 최외곽 괄호 제거 로직 추가
                    item.Option = OptHelper.DeleteTotalBracket(item.Option, true);
                    item.Option = OptHelper.RecusiveAssociatedLaw(item.Option);
                }
            }
            // 181013 동일회로 같은 옵션 여부 확인
            List<string> listCircuitAndOption = new List<string>();
            List<string> listMessage = new List<string>();
            if (m_WireItemList != null)
            {
                foreach (WireOptionBomItem checkItem in m_WireItemList)
                {
                    string strCircuitAndOption = checkItem.Option + checkItem.Circuit;
                    if (!listCircuitAndOption.Contains(strCircuitAndOption))
                        listCircuitAndOption.Add(strCircuitAndOption);
                    else
                        listMessage.Add("동일옵션(" + checkItem.Option + ")을 가지는 " + checkItem.Circuit + "회로 발견.");
                }
            }
            // The wait form is closed before any message box is shown.
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            if (listMessage.Count != 0)
            {
                // All duplicate messages are gathered under one header line into a single box, one
                // line each.
                String strMsg = "[도면 옵션 확인 필요]\r\n";
                foreach (String strMessage in listMessage)
                {
                    strMsg += strMessage + "\r\n";
                }

                DevExpress.XtraEditors.XtraMessageBox.Show(strMsg);
            }
        }

        /// <summary>
        ///             (약어)    (full)
        ///WIRE          CABLE:
        ///WIRE_SBAG     CABLE: Single Bag,
        ///WIRE_T(n)     TWIST: n,
        ///WIRE_S(n)      CABLE: n,
        ///WIRE_ABAG     CABLE: Assy Bag,
        /// </summary>


        #region 도면 파서를 이용해서 AST를 이용해 Circuit Option pair를 생성하여 list내 저장, 옵션/회로 추출하는 로직 

        ///******************************************************
        /// 함수 설명: 도면 파서를 이용해서 AST를 이용해 Circuit Option pair를 생성하여 list내 저장. 옵션/회로 추출하는 로직  
        ///******************************************************/
        private List<CircuitPair> GetCircuitPairList()
        {
            #region 도면 파서에서 이관

            // A null list returns null, which makes the later steps return null too. An empty list
            // is returned as the design's own instance, unchanged.
            if (m_design.CircuitPairList == null)
                return null;
            else if (m_design.CircuitPairList.Count == 0)
                return m_design.CircuitPairList;
            else
            {
                // Groups routable pairs by the name of their first circuit reference. Non-routable
                // pairs are dropped here and never reach the output.
                Dictionary<string, List<CircuitPair>> circuitRunMap = new Dictionary<string, List<CircuitPair>>();
                foreach (CircuitPair pair in m_design.CircuitPairList)
                {
                    if (pair.Routable == false)
                        continue;
                    string circuitName = pair.FirstCircuitReference.CircuitName;
                    if (circuitRunMap.ContainsKey(circuitName))
                        circuitRunMap[circuitName].Add(pair);
                    else
                        circuitRunMap.Add(circuitName, new List<CircuitPair>() { pair });
                }

                // 회선중 길이가 동일하면서 동일한 source 와 target 의 경우, 동일하게 객체 취급가능.
                // : 동일한 조건인 것에 대해 하나의 Run 객체로 management 하여 그곳에 옵션을 통합하면 됨.
                //   ==> 유니크한 run 을 각각 라인별 생성.
                foreach (KeyValuePair<string, List<CircuitPair>> pair in circuitRunMap)
                {
                    // Groups with a single pair are kept as they are.
                    if (pair.Value.Count < 2)
                        continue;

                    // A group counts as identical only if every pair has the same Length and the
                    // same first and second references, compared with != against the first pair.
                    // The first mismatch stops the scan and leaves the group untouched.
                    bool bIdenticalPair = true;
                    List<string> optionStringList = new List<string>();
                    foreach (CircuitPair circuitPair in pair.Value)
                    {
                        if (pair.Value[0].Length != circuitPair.Length)
                            bIdenticalPair = false;
                        if (pair.Value[0].FirstCircuitReference != circuitPair.FirstCircuitReference)
                            bIdenticalPair = false;
                        if (pair.Value[0].SecondCircuitReference != circuitPair.SecondCircuitReference)
                            bIdenticalPair = false;

                        if (bIdenticalPair == false)
                            break;

                        // Each pair's option expression list is first AND-combined into one
                        // string.
                        string optionValue = FindHelper.GetOptionStringByOptionList_AND(circuitPair.OptionExpressions);
                        optionStringList.Add(optionValue);
                    }

                    // 옵션을 하나로 통합하는 기능 추가
                    if (bIdenticalPair == true)
                    {
                        // The per-pair strings are OR-combined, and only the first pair is kept.
                        // For example, three identical runs with options A, B and C become one
                        // pair with A OR B OR C. That first pair belongs to
                        // m_design.CircuitPairList, so its OptionExpressions are replaced on the
                        // design's own object.
                        string newOptionValue = FindHelper.GetOptionStringByOptionList_OR(optionStringList);
                        pair.Value.RemoveRange(1, pair.Value.Count - 1);
                        pair.Value[0].OptionExpressions = new List<string>() { newOptionValue };
                    }
                }

                // 다시 리스트화.
                List<CircuitPair> targetCircuitPairList = new List<CircuitPair>();
                // Flattens the groups back into one list, grouped by circuit name.
                foreach (List<CircuitPair> pairList in circuitRunMap.Values)
                {
                    foreach (CircuitPair pair in pairList)
                    {
                        targetCircuitPairList.Add(pair);
                    }
                }
                
                // Merged groups now contribute one pair each, and unmerged groups contribute all
                // of their pairs.
                return targetCircuitPairList;
            }
            #endregion
        }

        /// <summary>
        /// 옵션부 Wire의 경우 일단 Circuit Table 내에 있으나 도면 내에서 Node-Segment-Node 타입으로 모델링 되지 않아 파서에서 파싱되지 못하는 도면들이 있음.
        /// Option BOM을 생성시 옵션부 와이어가 누락되는 문제가 있으므로 옵션 부에 대한 리스트 및 Circuit Included 된 리스트를 생성하여 Option BOM 생성시 한꺼번에 뽑아 줌.
        /// </summary>
        /// <remarks>180706</remarks>
        private List<WireList> GetMissingCircuitList(ref List<CircuitPair> circuitPairList)
        {
            // Passing null through keeps this result null, like the item list.
            if (circuitPairList == null)
                return null; // 아닌 경우 패스.

            List<WireList> missingCircuitList = new List<WireList>();
            // 누락된 Circuit 및 옵션 체크하여 리스트화.
            // step-1: 도면이 파싱될시 리스트에 포함이 안된 회로 찾아서 목록에 추가.
            foreach (WireList circuitTable in m_circuitTable)
            {
                if (circuitTable.WireName.Contains("#"))
                    continue;

                bool bFound = false;
                // 누락된 회선을 찾아 객체 생성하여 리스트 추가.
                foreach (CircuitPair pair in circuitPairList)
                {
                    if (circuitTable.WireName == pair.FirstCircuitReference.CircuitName)
                    {
                        bFound = true;
                        break;
                    }
                }

                if (bFound == false)
                    missingCircuitList.Add(circuitTable);
            }
            // step-2: 만약 회선이 아예 없는 경우 회선 명으로 Circuit int 값 넘김.
            {
                // Step 2 works the other way round: it finds circuits present in the drawing's
                // connectivity but absent from the table.
                IList<CircuitReference> circuitList = m_design.Document.Connectivities.GetItems<CircuitReference>(); // 이놈은 오히려 Table에 없는 걸 찾아내는데 씀.
                List<String> notFoundCircuitList = new List<String>();

                foreach (CircuitReference circuit in circuitList)
                {
                    // #을 가진 회로는 무시처리.
                    if (circuit.CircuitName.Contains("#"))
                        continue;

                    // Names are de-duplicated, because several circuit references can share one
                    // circuit name.
                    if (!notFoundCircuitList.Contains(circuit.CircuitName))
                        notFoundCircuitList.Add(circuit.CircuitName);
                }
                // 리스트를 회로명으로 탐색하여 짤라냄.
                foreach (String toNotFoundCircuitName in notFoundCircuitList)
                {
                    bool bfound = false; // 발견 여부 체크
                    foreach (WireList foundWireItem in m_circuitTable)
                    {
                        if (foundWireItem.WireName == toNotFoundCircuitName)
                        {
                            bfound = true;// 발견되면 Ture처리
                            break;
                        }
                    }
                    if (bfound == false) // 발견 안되면 추가
                    {
                        // A circuit found only in the connectivity gets a new WireList with just
                        // WireName set, so every other field stays at its default.
                        WireList fixCircuitInfo = new WireList();
                        fixCircuitInfo.WireName = toNotFoundCircuitName;
                        missingCircuitList.Add(fixCircuitInfo);
                    }
                }
            }
            return missingCircuitList;
        }

        /// <summary>
        /// 회선별 Wire Option Bom Item Listup
        /// </summary>
        /// <remarks>180706</remarks>
        private List<WireOptionBomItem> SetWireOptionBomItemByDesign(ref List<CircuitPair> circuitPairList)
        {
            // With no pair list there is nothing to build, and the result is null.
            if (circuitPairList == null)
                return null; // 아닌 경우 패스.

            List<WireOptionBomItem> wiremBomItemList = new List<WireOptionBomItem>();

            int no = 0;
            // Builds one item per pair. no counts only emitted items, so a pair skipped before the
            // increment leaves no gap in the numbering.
            foreach (CircuitPair pair in circuitPairList)
            {
                // Pairs that are not routable, or whose first circuit name contains "#", never
                // produce an item.
                if (pair.Routable == false)
                    continue;

                // # 처리
                if (pair.FirstCircuitReference.CircuitName.Contains("#"))
                    continue;

                CircuitReference firstCircuit = new CircuitReference();
                CircuitReference secondCircuit = new CircuitReference();

                bool bRecveredFromCircuitTable = false;
                bool bSkipThiswireToBom = false;
                // bFirstSource에 따라 선행 체크, 이유는 circuit-global-id-1, circuit-global-id-2가 도면 from to를 뜻하나 데이터 상 물리적인 source-target 설정과 달라 data source를 우선으로 설정해야됨.

                WireList circuitTable = null;
                // Finds the table row with the same name and orients the pair so that firstCircuit
                // is the end at the table's source connector. The four checks run in order and the
                // first match wins.
                foreach (WireList circuit in m_circuitTable)
                {
                    if (circuit.WireName != pair.FirstCircuitReference.CircuitName)
                        continue;
                    else
                    {
                        circuitTable = circuit;

                        #region Circuit table에 정의된 Source 에 대한 처리.
                        // Both connector names come from the drawing's ends. For example, if the
                        // drawing's first end is on connector X and the table row has
                        // ToConnectorId X, the second check matches and the ends are swapped.
                        ConnectorAssignment fromCnn = FindHelper.GetConnectorModelByCircuitModel(m_design, pair.FirstCircuitReference); // 도면에서 추출한 정보기준 소스-타겟
                        ConnectorAssignment toCnn = FindHelper.GetConnectorModelByCircuitModel(m_design, pair.SecondCircuitReference); // 도면에서 추출한 정보 기준 소스-타겟
                        String sFirstCnnName = fromCnn.Name;// 회선테이블에 보여지는 소스
                        String sSecondCnnName = toCnn.Name; // 회선테이블에 보여지는 타겟

                        // Each matching branch copies the row's Sub flag, and a row marked Sub
                        // removes the whole pair from the BOM further down.
                        if (sFirstCnnName == circuit.FromConnectorId) // firstItem(도면), Table Source 일치
                        {
                            firstCircuit = pair.FirstCircuitReference;
                            secondCircuit = pair.SecondCircuitReference;
                            bRecveredFromCircuitTable = true;
                            bSkipThiswireToBom = circuit.Sub;//180828:Sub체크
                            break;
                        }
                        else if (sFirstCnnName == circuit.ToConnectorId) // firstItem(도면), Table Target 일치
                        {
                            firstCircuit = pair.SecondCircuitReference;
                            secondCircuit = pair.FirstCircuitReference;
                            bRecveredFromCircuitTable = true;
                            bSkipThiswireToBom = circuit.Sub;//180828:Sub체크
                            break;
                        }
                        else if (sSecondCnnName == circuit.FromConnectorId) // SecondItem(도면), Table Source 일치
                        {
                            firstCircuit = pair.SecondCircuitReference;
                            secondCircuit = pair.FirstCircuitReference;
                            bRecveredFromCircuitTable = true;
                            bSkipThiswireToBom = circuit.Sub;//180828:Sub체크
                            break;
                        }
                        else if (sSecondCnnName == circuit.ToConnectorId) // SecondItem(도면),Table Target 일치
                        {
                            firstCircuit = pair.FirstCircuitReference;
                            secondCircuit = pair.SecondCircuitReference;
                            bRecveredFromCircuitTable = true;
                            bSkipThiswireToBom = circuit.Sub;//180828:Sub체크
                            break;
                        }
                        #endregion
                    }
                }//for-each
                // 180828:Sub회선 무시
                if (bSkipThiswireToBom == true)
                {
                    continue;
                }

                // Without a connector match the drawing's order is used as it is.
                if (!bRecveredFromCircuitTable) // Source-Target 관계가 재조합된 내용이 없는 경우.
                {
                    firstCircuit = pair.FirstCircuitReference; // 도면에서 추출한 정보기준 소스
                    secondCircuit = pair.SecondCircuitReference; // 도면에서 추출한 정보 기준 타겟
                }
                // These are the connectors of the oriented ends, which the rest of the item is
                // built from.
                ConnectorAssignment fromTerminal = FindHelper.GetConnectorModelByCircuitModel(m_design, firstCircuit); // 소스
                ConnectorAssignment toTerminal = FindHelper.GetConnectorModelByCircuitModel(m_design, secondCircuit); // 타겟

                // 20180702 Circuit with zero length exists
                double marLen = 0.0;
                // The margin length is 0 by default. It becomes 0.15 m when both ends resolve to
                // the same connector, or when either housing cost code contains "BOX".
                if (fromTerminal == toTerminal)
                    marLen = 0.15;

                string sourceHousingCC = CostHelper.GetHousingCostCode(fromTerminal.PartId);
                string targetHousingCC = CostHelper.GetHousingCostCode(toTerminal.PartId);

                if (sourceHousingCC.Contains("BOX") || targetHousingCC.Contains("BOX"))
                    marLen = 0.15;

                // Ends whose connector is a strip-split joint take their terminal from the joint
                // lookup instead of a cavity lookup.
                StripSplitJointAssignment fromStripSplitTerminal = fromTerminal as StripSplitJointAssignment;
                StripSplitJointAssignment toStripSplitTerminal = toTerminal as StripSplitJointAssignment;

                // After merging there is usually one expression, but a pair with several
                // expressions is AND-combined here.
                String optionExpression = FindHelper.GetOptionStringByOptionList_AND(pair.OptionExpressions);
                {
                    if (string.IsNullOrEmpty(optionExpression))
                        optionExpression = "STD";// 180625 Null 또는 빈 경우 "STD" 처리

                    // 191009 있는 new 파트생성에서 옵션리듀서가 적용되지 않아서 오류가 발생함 따라서 적용을 해주고 옵션을 겨우 Return해줍니다
                    try
                    {
                        // If the reducer throws, the exception is swallowed and the unreduced
                        // expression is kept. If it returns "ERROR", the pair is dropped before it
                        // gets a number.
                        optionExpression = m_partNumberChecker.OptionReducer(true, optionExpression, 8);
                    }
                    catch
                    {
                    }
                    if (optionExpression == "ERROR")
                    {
                        continue;
                    }

                    CavityAssignment fromCavity = FindHelper.GetCavityModelByCircuitModel(m_design, firstCircuit);
                    CavityAssignment toCavity = FindHelper.GetCavityModelByCircuitModel(m_design, secondCircuit);

                    // No is 1-based and consecutive among the emitted items. The same number is
                    // stamped on every HsgItem of this wire.
                    no++;
                    WireOptionBomItem wob = new WireOptionBomItem();

                    wob.No = no;
                    wob.Option = optionExpression;
                    wob.Category = "";// 회선명과 Circuit Table을 이용해 추출하는 로직으로 이동.
                    wob.Standard = "";// 회선명과 Circuit Table을 이용해 추출하는 로직으로 이동.

                    // 180820: 기준이 회선길이 이므로 회선길이 적용
                    wob.Qty = ((((double)pair.Length) * 0.001) + marLen).ToString();// (M)
                    wob.NetLen = (((double)pair.Length) * 0.001).ToString();
                    wob.MarLen = marLen.ToString();

                    // Circuit and the connector names are filled here, before the table lookup
                    // below, which only fills FromConn or ToConn when they are still empty.
                    wob.Circuit = firstCircuit.CircuitName;
                    wob.Count = "1"; // 180729: Unique Run 기준 1.
                    wob.FromConn = fromTerminal.Name;
                    wob.FPin = fromCavity.Name;
                    wob.ToConn = toTerminal.Name;
                    wob.TPin = toCavity.Name;

                    // Must run before the terminal lookups, because they read the SQ, Material,
                    // FTin and TTin fields that this call fills from the table row.
                    ExtractByCirciutTable(ref wob);

                    // 180822 # 미체결 처리.
                    string terminalVendorcode1 = "", terminalYc_code1 = "", terminalVendorcode2 = "", terminalYc_code2 = "", seal1Ven = "", seal1Talrimex = "", seal2Ven = "", seal2Talrimex = "";
                    // Each end is looked up on its own. Any exception sets both of that end's
                    // terminal codes to "ERROR", while seal values keep whatever was assigned
                    // before the failure.
                    if (fromStripSplitTerminal != null)
                    {
                        try
                        {
                            terminalVendorcode1 = GetDBJointTerminal(wob.Circuit, fromStripSplitTerminal, "B", "Ven");
                            terminalYc_code1 = GetDBJointTerminal(wob.Circuit, fromStripSplitTerminal, "B", "Talrimex");
                        }
                        catch
                        {
                            terminalVendorcode1 = "ERROR";
                            terminalYc_code1 = "ERROR";
                        }
                    }
                    else
                    {
                        try
                        {
                            // A cavity-based terminal is found from the connector owning the
                            // cavity and the cavity's part record, using the wire's area, its
                            // material and the from-end plating.
                            ConnectorAssignment db = FindHelper.GetConnectorModelByCavityModel(m_design, fromCavity);
                            BsonDocument cavity = PartLibHelper.Cavity(db.InternalNumber, fromCavity.PartId, fromCavity.Name);
                            string id = PartGetter.Id(cavity);
                            terminalVendorcode1 = GetDBTeminalManufacturerNumber(wob.Circuit, id, Convert.ToDouble(wob.SQ), wob.Material, wob.FTin, "Ven");
                            terminalYc_code1 = GetDBTeminalManufacturerNumber(wob.Circuit, id, Convert.ToDouble(wob.SQ), wob.Material, wob.FTin, "Talrimex");
                            // The seal internal number comes from the cavity together with the
                            // matched table row. The seal's manufacturer number is filled only
                            // when that part is found in the library.
                            seal1Talrimex = PartLibHelper.GetSealInternalNumber(cavity, circuitTable, false).InternalNumber;
                            BsonDocument part = PartLibHelper.GetPartforInternalNumber(seal1Talrimex, "CavitySeal");
                            if (part != null)
                                seal1Ven = PartGetter.ManufacturerNumber(part);
                        }
                        catch
                        {
                            terminalVendorcode1 = "ERROR";
                            terminalYc_code1 = "ERROR";
                        }
                    }
                    if (toStripSplitTerminal != null)
                    {
                        try
                        {
                            terminalVendorcode2 = GetDBJointTerminal(wob.Circuit, toStripSplitTerminal, "B", "Ven");
                            terminalYc_code2 = GetDBJointTerminal(wob.Circuit, toStripSplitTerminal, "B", "Talrimex");
                        }
                        catch
                        {
                            terminalVendorcode2 = "ERROR";
                            terminalYc_code2 = "ERROR";
                        }
                    }
                    else
                    {
                        try
                        {
                            // This mirrors the from-end lookup for the target cavity, using the
                            // to-end plating TTin.
                            ConnectorAssignment db = FindHelper.GetConnectorModelByCavityModel(m_design, toCavity);
                            BsonDocument cavity = PartLibHelper.Cavity(db.InternalNumber, toCavity.PartId, toCavity.Name);
                            string id = PartGetter.Id(cavity);
                            terminalVendorcode2 = GetDBTeminalManufacturerNumber(wob.Circuit, id, Convert.ToDouble(wob.SQ), wob.Material, wob.TTin, "Ven");
                            terminalYc_code2 = GetDBTeminalManufacturerNumber(wob.Circuit, id, Convert.ToDouble(wob.SQ), wob.Material, wob.TTin, "Talrimex");
                            seal2Talrimex = PartLibHelper.GetSealInternalNumber(cavity, circuitTable, false).InternalNumber;
                            BsonDocument part = PartLibHelper.GetPartforInternalNumber(seal2Talrimex, "CavitySeal");
                            if (part != null)
                                seal2Ven = PartGetter.ManufacturerNumber(part);
                        }
                        catch
                        {
                            terminalVendorcode2 = "ERROR";
                            terminalYc_code2 = "ERROR";
                        }
                    }

                    wob.Tml1_Ven = terminalVendorcode1;
                    wob.Tml1_Talrimex = terminalYc_code1;
                    wob.Tml2_Ven = terminalVendorcode2;
                    wob.Tml2_Talrimex = terminalYc_code2;
                    wob.Seal1_Ven = seal1Ven;
                    wob.Seal1_Talrimex = seal1Talrimex;
                    wob.Seal2_Ven = seal2Ven;
                    wob.Seal2_Talrimex = seal2Talrimex;

                    wob.Note = "";//임시

                    // These ids let later code map the item back to its two circuit references.
                    wob.FirstCircuitReferenceId = firstCircuit.Id;
                    wob.SecondCircuitReferenceId = secondCircuit.Id;

                    // Keyed by assignment id, so each housing or route part appears at most once
                    // for this wire, however many segments or nodes lead to it.
                    Dictionary<String, HsgItem> hsgItemMap = new Dictionary<String, HsgItem>();

                    Node firstCircuitLocation = FindHelper.GetNodeModelByCircuitModel(m_design, firstCircuit);
                    Node secondCircuitLocation = FindHelper.GetNodeModelByCircuitModel(m_design, secondCircuit);

                    // The two end connectors are always added first as housing items.
                    if (fromTerminal != null)
                    {
                        HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, fromTerminal.Category, fromTerminal.Id, fromTerminal.InternalNumber, fromTerminal.ManufactureNumber);
                        if (!hsgItemMap.ContainsKey(hsb.Id))
                            hsgItemMap.Add(hsb.Id, hsb);
                    }
                    if (toTerminal != null)
                    {
                        HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, toTerminal.Category, toTerminal.Id, toTerminal.InternalNumber, toTerminal.ManufactureNumber);
                        if (!hsgItemMap.ContainsKey(hsb.Id))
                            hsgItemMap.Add(hsb.Id, hsb);
                    }

                    // Route parts and the segment map are collected only when the ends lie on
                    // different nodes. A wire with both ends on one node gets only its connectors.
                    if (firstCircuitLocation.Id != secondCircuitLocation.Id)
                    {
                        #region firstCircuitLocation != secondCircuitLocation
                        // For each segment, the pair is registered in the shared segment map and
                        // the segment id is recorded on the item. Then the protections and
                        // grommets that reference the segment, and the segment's own assignments,
                        // are added.
                        foreach (String segmentId in pair.SegmentIdList)
                        {
                            if (!m_segmentRouteInfoMap.ContainsKey(segmentId))
                            {
                                List<CircuitPair> firstPairRouteInfo = new List<CircuitPair>();
                                firstPairRouteInfo.Add(pair);
                                m_segmentRouteInfoMap.Add(segmentId, firstPairRouteInfo);
                            }
                            else
                            {
                                m_segmentRouteInfoMap[segmentId].Add(pair);
                            }

                            wob.segmentIdList.Add(segmentId);

                            // All protection assignments are fetched again for each segment, and
                            // only those whose ReferenceSegments contain this segment are kept.
                            IList<ProtectionAssignment> protectionItemList = m_design.Document.PartAssignments.GetItems<ProtectionAssignment>();
                            foreach (ProtectionAssignment pro in protectionItemList)
                            {
                                if (pro.ReferenceSegments.Contains(segmentId)) //Segment 가 포함된 경우에만 얻어옴.
                                {
                                    HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, pro.Category, pro.Id, pro.PartNumber, "");
                                    if (!hsgItemMap.ContainsKey(hsb.Id))
                                        hsgItemMap.Add(hsb.Id, hsb);
                                }
                            }

                            IList<GrommetAssignment> grommetItemList = m_design.Document.PartAssignments.GetItems<GrommetAssignment>();
                            foreach (GrommetAssignment gro in grommetItemList)
                            {
                                if (gro.ReferenceSegments.Contains(segmentId)) //Segment 가 포함된 경우에만 얻어옴.
                                {
                                    HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, gro.Category, gro.Id, gro.PartNumber, "");
                                    if (!hsgItemMap.ContainsKey(hsb.Id))
                                        hsgItemMap.Add(hsb.Id, hsb);
                                }
                            }

                            // The segment's own assignments are classified by their category code.
                            // Child protection and child grommet entries are resolved to their
                            // parent assignment, and the parent is what gets added.
                            Segment fromSegment = m_design.Document.Topologies.FindItem<Segment>(segmentId);
                            foreach (AssignmentInfo info in fromSegment.Assignments)
                            {
                                if (info.Category == -9976)//CategoryType.WireProtection
                                {
                                    ChildProtectionAssignment childProtection = m_design.Document.PartAssignments.FindItem<ChildProtectionAssignment>(info.Id);
                                    if (childProtection != null)
                                    {
                                        ProtectionAssignment pa = m_design.Document.PartAssignments.FindItem<ProtectionAssignment>(childProtection.ParentAssignmentId);
                                        if (pa != null)
                                        {
                                            HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, pa.Category, pa.Id, pa.PartNumber, "");
                                            if (!hsgItemMap.ContainsKey(hsb.Id))
                                                hsgItemMap.Add(hsb.Id, hsb);
                                        }
                                    }
                                }
                                else if (info.Category == -9984)//CategoryType.HoleSealProtection
                                {
                                    ChildGrommetAssignment childGrommet = m_design.Document.PartAssignments.FindItem<ChildGrommetAssignment>(info.Id);
                                    if (childGrommet != null)
                                    {
                                        GrommetAssignment ga = m_design.Document.PartAssignments.FindItem<GrommetAssignment>(childGrommet.ParentAssignmentId);
                                        if (ga != null)
                                        {
                                            HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, ga.Category, ga.Id, ga.PartNumber, "");
                                            if (!hsgItemMap.ContainsKey(hsb.Id))
                                                hsgItemMap.Add(hsb.Id, hsb);
                                        }
                                    }
                                }
                                else if (info.Category == -9973)//CategoryType.Tube
                                {
                                    TubeAssignment ta = m_design.Document.PartAssignments.FindItem<TubeAssignment>(info.Id);
                                    if (ta != null)
                                    {
                                        // A tube is named from its alias, width and length. For
                                        // example, alias T, width 10 and length 50 give "T 10*50".
                                        string sname = ta.Alias + " " + Convert.ToString(ta.Width) + "*" + Convert.ToString(ta.Length);
                                        HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, ta.Category, ta.Id, sname, "");
                                        if (!hsgItemMap.ContainsKey(hsb.Id))
                                            hsgItemMap.Add(hsb.Id, hsb);
                                    }
                                }
                                else if (info.Category == -9988)//CategoryType.WireOptionTape
                                {
                                    OptionTapeAssignment ota = m_design.Document.PartAssignments.FindItem<OptionTapeAssignment>(info.Id);
                                    if (ota != null)
                                    {
                                        HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, ota.Category, ota.Id, ota.PartNumber, "");
                                        if (!hsgItemMap.ContainsKey(hsb.Id))
                                            hsgItemMap.Add(hsb.Id, hsb);
                                    }
                                }
                                else
                                {
                                    // An assignment with any other category is still recorded,
                                    // with empty part numbers.
                                    HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, info.Category, info.Id, "", "");
                                    if (!hsgItemMap.ContainsKey(hsb.Id))
                                        hsgItemMap.Add(hsb.Id, hsb);
                                }
                            }
                        }

                        // Nodes along the route add their clips, cross tapes and marking tapes by
                        // category code. Any other node assignment is added with empty numbers.
                        foreach (String nodeId in pair.NodeIdList)
                        {
                            Node location = m_design.Document.Topologies.FindItem<Node>(nodeId);
                            foreach (AssignmentInfo info in location.Assignments)
                            {
                                if (info.Category == -9997)//CategoryType.WireClip
                                {
                                    ClipAssignment ca = m_design.Document.PartAssignments.FindItem<ClipAssignment>(info.Id);
                                    if (ca != null)
                                    {
                                        HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, ca.Category, ca.Id, ca.PartNumber, "");
                                        if (!hsgItemMap.ContainsKey(hsb.Id))
                                            hsgItemMap.Add(hsb.Id, hsb);
                                    }
                                }

                                else if (info.Category == -9978)//CategoryType.CrossProtectionTape
                                {
                                    CrossTapeAssignment pcTape = m_design.Document.PartAssignments.FindItem<CrossTapeAssignment>(info.Id);
                                    if (pcTape != null)
                                    {
                                        HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, pcTape.Category, pcTape.Id, pcTape.PartNumber, "");
                                        if (!hsgItemMap.ContainsKey(hsb.Id))
                                            hsgItemMap.Add(hsb.Id, hsb);
                                    }
                                }
                                else if (info.Category == -9983)//CategoryType.WireMarkingTape
                                {
                                    MarkingTapeAssignment mTape = m_design.Document.PartAssignments.FindItem<MarkingTapeAssignment>(info.Id);
                                    if (mTape != null)
                                    {
                                        HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, mTape.Category, mTape.Id, mTape.PartNumber, "");
                                        if (!hsgItemMap.ContainsKey(hsb.Id))
                                            hsgItemMap.Add(hsb.Id, hsb);
                                    }
                                }
                                else
                                {
                                    HsgItem hsb = new HsgItem(wob.No, wob.Circuit, wob.Option, info.Category, info.Id, "", "");
                                    if (!hsgItemMap.ContainsKey(hsb.Id))
                                        hsgItemMap.Add(hsb.Id, hsb);
                                }
                            }
                        }

                        #endregion
                    }

                    // The shield-core and zero-length rules are applied again over the whole list
                    // each time an item is added. This is consistent because the list order never
                    // changes.
                    wiremBomItemList.Add(wob);
                    SetShieldCore(ref wiremBomItemList);
                    SetZeroLen(ref wiremBomItemList);// 2018/08/24 Zero Length Circuit에 대한 길이 강제 입력

                    // Appended in the same pass as the item, which keeps m_HsgItemListOfWire
                    // index-aligned with the returned list.
                    List<HsgItem> hsitemList = new List<HsgItem>();
                    foreach (HsgItem tt in hsgItemMap.Values)
                        hsitemList.Add(tt);
                    m_HsgItemListOfWire.Add(hsitemList);
                }
            }

            return wiremBomItemList;
        }

        /**************************************
        * TS: 180824: ZeroLength 인 회선에 대해서 WIRE00S인 경우를 제외하고 길이를 강제 입력함.
        ***************************************/
        private void SetZeroLen(ref List<WireOptionBomItem> wob)
        {
            // Items whose cost code contains WIRE00S are left untouched. Otherwise an empty Qty,
            // or exactly the string "0", sets both Qty and MarLen to 0.15, so a value like "0.0"
            // is not matched.
            foreach (WireOptionBomItem item in wob)
            {

                String wire_0s_check = "WIRE00S";
                if (item.CostCode.Contains(wire_0s_check))          //cost code에 WIRE00S가 포함되어 있는 경우 예외처리
                    continue;
                else if (String.IsNullOrEmpty(item.Qty))
                {
                    item.Qty = "0.15";
                    item.MarLen = "0.15";
                }
                else if (item.Qty == "0")
                {
                    item.Qty = "0.15";
                    item.MarLen = "0.15";
                }
            }
        }

        /**************************************
         * TS: 18/07/06: Wire BOM 생성시, 2열 연선인 경우 길이값을 0으로 초기화
         * 사유: Revision WireTable에 등록 시 계장차장팀에서 개장 분리하여 Shield Core 등록 후 BOM에서 길이값을 0으로 변경하는 경우에 대해서 자동 변경 기능 구현
         ***************************************/
        private void SetShieldCore(ref List<WireOptionBomItem> wob)
        {
            // Maps a pair id to the first circuit seen with it, and this map is rebuilt on each
            // call. Only table rows whose Wiretype is exactly "ShieldCore" and that have a
            // non-empty PairId take part.
            Dictionary<string, string>  pairInfomation = new Dictionary<string, string>();      // 2019/08/06 1이상이 올경우 길이를 0으로 초기화 해주기 위해 Pair 정보를 저장한다
            foreach (WireOptionBomItem item in wob)
            {
                foreach (WireList wl in m_circuitTable)
                {
                    if (wl.WireName != item.Circuit)
                        continue;
                    else
                    {
                        if (!wl.Wiretype.Equals("ShieldCore"))
                            continue;

                        if (String.IsNullOrEmpty(wl.PairId))
                            continue;

                        // A later item of a different circuit with the same pair id has NetLen,
                        // MarLen and Qty set to "0". For example, with cores 301 and 302 in pair
                        // P1, 301 keeps its length and 302 is zeroed. SetZeroLen may then raise
                        // that Qty back to 0.15.
                        if (pairInfomation.ContainsKey(wl.PairId))
                        {
                            if (pairInfomation[wl.PairId] == item.Circuit)
                            {                                                                            
                            }
                            else
                            {
                                item.NetLen = "0";
                                item.MarLen = "0";
                                item.Qty = "0";
                            }
                            break;
                        }
                        else
                            pairInfomation.Add(wl.PairId, item.Circuit);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 접속부 외 단순 와이어 Info 회선 데이터 세팅
        /// </summary>
        private void ExtractByCirciutTable(ref WireOptionBomItem wob)
        {
            // wire table Item 추출.
            foreach (WireList circuit in m_circuitTable)
            {
                // Only the first row with the item's circuit name is used. If no row matches,
                // Category stays "" and the cost codes are computed from an empty category.
                if (circuit.WireName == wob.Circuit)
                {
                    Pair<String, String> revisedPair = GenerateCategoryAndStandard(circuit.WireName, m_circuitTable, circuit.Material, circuit.CrossSectionAreaVal);
                    wob.Category = revisedPair.FirstItem;
                    wob.Standard = revisedPair.SecondItem;

                    wob.Material = circuit.Material;
                    wob.SQ = circuit.CrossSectionAreaVal;
                    wob.FTin = circuit.FromPinPlatingType;
                    wob.TTin = circuit.ToPinPlatingType;
                    wob.Note = circuit.MAT;
                    wob.TalrimexCode = circuit.InternalNumber;
                    // The type test here ignores case. A shield core takes the internal code of
                    // its pair's shield row through the helper below.
                    if (circuit.Wiretype.ToUpper().Equals("SHIELDCORE"))
                    {
                        wob.TalrimexCode = GetShieldCoreTalrimexCode(circuit.PairId, circuit.InternalNumber);
                    }
                    if (string.IsNullOrEmpty(wob.FromConn))
                        wob.FromConn = circuit.FromConnectorId;
                    if (string.IsNullOrEmpty(wob.ToConn))
                        wob.ToConn = circuit.ToConnectorId;
                    break;
                }
            }
            // 180822 CostCode의 경우 네트웍드라이브 구 로직인 CC-001-000025 형태가 아닌 Product Coding Rule에 의거하여 처리.
            CostCodeHelper ch = new CostCodeHelper();
            // The same category yields three codes, one for each level passed to CostCodeHelper:
            // 1, 2 and 3.
            wob.CostCode = ch.GetCodeByCostCategory(wob.Category, 1);
            wob.CostCodeB = ch.GetCodeByCostCategory(wob.Category, 2);
            wob.CostCodeH = ch.GetCodeByCostCategory(wob.Category, 3);
        }

        private string GetShieldCoreTalrimexCode(string pairId, string coreTalrimexCode)
        {
            // Returns the internal number of the first row with the same PairId whose type,
            // ignoring case, is SHIELD. Without such a row, the core's own number is returned.
            foreach (WireList circuit in m_circuitTable)
            {
                if (circuit.PairId != pairId)
                    continue;

                if (circuit.Wiretype.ToUpper().Equals("SHIELD"))
                    return circuit.InternalNumber;
            }

            return coreTalrimexCode;
        }


        private string GetDBJointTerminal(string circuitName, StripSplitJointAssignment jointM, string platingMaterial, string code)
        {
            // Sums the cross-section areas of the joint's main circuit and its left and right
            // joint circuits, taking the first table row for each name. A name missing from the
            // table adds 0; for example, areas 0.5, 0.35 and 0.35 give 1.2.
            string name = "";
            List<String> circuitList = new List<String>();
            circuitList.Add(jointM.MainCircuit); // 210
            circuitList.AddRange(jointM.LeftJointInfo.CircuitNames);// 211
            circuitList.AddRange(jointM.RightJointInfo.CircuitNames);// 212
            double circuitTotalSQ = 0;//210+211+212
            foreach (String ciruitName in circuitList)
            {
                foreach (WireList circuit in m_circuitTable)
                {
                    if (ciruitName == circuit.WireName)
                    {
                        circuitTotalSQ = circuitTotalSQ + circuit.CrossSectionAreaVal;
                        break;
                    }
                }
            }
            // A temporary row that carries only the summed area is what the joint terminal lookup
            // receives.
            WireList cir = new WireList();
            cir.CrossSectionAreaVal = circuitTotalSQ;
            string od = "";
            BsonDocument terminal = PartLibHelper.GetJointTerminal(cir, platingMaterial, out od, true);
            // No matching terminal yields an empty string rather than "ERROR".
            if (terminal == null)
                return "";

            // code selects which field of the terminal is returned: "Ven" returns the manufacturer
            // number and "Talrimex" returns the internal number. An empty field, a missing terminal
            // or an unknown code all return "".
            if (code == "Ven")
            {
                string t = PartGetter.ManufacturerNumber(terminal);
                if (!string.IsNullOrEmpty(t))
                    return t;
            }
            if (code == "Talrimex")
            {
                string t = PartGetter.InternalNumber(terminal);
                if (!string.IsNullOrEmpty(t))
                    return t;
            }
            return name;
        }

        // MD 자재 등록 DB에서 터미널 제조사 번호 받아서 반환
        private string GetDBTeminalManufacturerNumber(string circuitName, string cavityPartID, double csa, string wMaterial, string platingMaterial, string code)
        {
            // The plating marks "*" and "@" are mapped to "G" and "V" before the lookup, and any
            // other plating value is passed through unchanged.
            string name = "";
            string d = "";
            Dictionary<string, string> specialCode = new Dictionary<string, string>();
            specialCode.Add("*", "G");
            specialCode.Add("@", "V");
            string compare = platingMaterial;
            if (specialCode.ContainsKey(platingMaterial))
                compare = specialCode[platingMaterial];

            // The terminal is looked up from the cavity part id, the wire's area, the mapped
            // plating and the wire material. If no terminal is found, "" is returned.
            BsonDocument terminal = PartLibHelper.GetTerminal(cavityPartID, csa, compare, wMaterial, out d, true);
            if (terminal == null)
                return "";

            // "Ven" returns the manufacturer number and "Talrimex" the internal number. An empty
            // field or any other code returns "".
            if (code == "Ven")
            {
                string t = PartGetter.ManufacturerNumber(terminal);
                if (!string.IsNullOrEmpty(t))
                    return t;
            }
            else if (code == "Talrimex")
            {
                string t = PartGetter.InternalNumber(terminal);
                if (!string.IsNullOrEmpty(t))
                    return t;
            }
            return name;
        }

        /// <summary>
        /// DB에 값이 없을 경우 기본 카테고리 및 Standard 생성 로직 구현. 
        /// </summary>
        private Pair<String, String> GenerateCategoryAndStandard(String circuitName, IList<WireList> circuitTable, String material, double SQ)
        {
            // The defaults are category WIRE and standard material-area. For example, material M
            // with area 0.5 gives "M-0.5".
            Pair<String, String> wCategoryPair = new Pair<string, string>();
            wCategoryPair.FirstItem = CostCategory.WIRE.ToString(); ;
            wCategoryPair.SecondItem = material + "-" + SQ;

            bool bBag = false;
            bool bShield = false;
            bool bTwist = false;
            int shild = 0;

            // Only the first row with the circuit's name is examined, and a SectionItem containing
            // BAG in any case marks it as bagged.
            foreach (WireList wire in circuitTable)
            {
                if (wire.WireName.Equals(circuitName))
                {
                    String customerSection = wire.SectionItem.ToString().ToUpper();
                    if (customerSection.Contains("BAG"))
                        bBag = true;

                    // For a shield core, the count covers every ShieldCore row sharing its PairId,
                    // the row itself included. For a twisted type, the count covers rows sharing
                    // the PairId.
                    if (wire.Wiretype.Equals("ShieldCore"))
                    {
                        bShield = true;
                        String pairId = wire.PairId;
                        // 해당 회선과 pairId가 동일한 회선수를 체크
                        foreach (WireList wire2 in circuitTable)
                        {
                            if (wire2.PairId.Equals(pairId) && wire2.Wiretype.Equals("ShieldCore"))
                            {
                                shild++;
                            }
                        }
                    }
                    else if (wire.Wiretype.Equals("Twist"))
                    {
                        bTwist = true;
                        String pairId = wire.PairId;
                        foreach (WireList wire2 in circuitTable)
                        {
                            if (wire2.PairId.Equals(pairId) && wire.Wiretype.Equals("Twist"))
                            {
                                shild++;
                            }
                        }
                    }
                    else if (wire.Wiretype.Equals("Twisted"))
                    {
                        bTwist = true;
                        String pairId = wire.PairId;
                        foreach (WireList wire2 in circuitTable)
                        {
                            if (wire2.PairId.Equals(pairId) && wire.Wiretype.Equals("Twisted"))
                            {
                                shild++;
                            }
                        }
                    }
                    break;
                }
            }

            // Suffixes are appended to WIRE or WIRE_ABAG. For example, a shield pair of two cores
            // gives WIRE_S2 with standard M-BS-0.5*2, and a bagged twist of two gives
            // WIRE_ABAG_T2.
            if (bBag == true)
            {
                wCategoryPair.FirstItem = CostCategory.WIRE_ABAG.ToString();
            }
            if (bTwist == true)
            {
                wCategoryPair.FirstItem += "_T" + shild.ToString();
            }
            if (bShield == true)
            {
                wCategoryPair.FirstItem += "_S" + shild.ToString();
                wCategoryPair.SecondItem = material + "-BS-" + SQ.ToString() + "*" + shild.ToString();
            }
            return wCategoryPair;
        }

        #endregion
    }
}
