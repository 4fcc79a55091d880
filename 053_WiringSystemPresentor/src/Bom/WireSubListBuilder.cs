/*
 * Builds the intermediate wire sub-list output for one part number. It validates the original
 * harness design against the part-number output design, then reshapes a map of circuit union nodes
 * through a fixed sequence of helper calls. The constructor captures the designs, the part-number
 * output pair and revision settings, and Build runs the checks, relocations, merges and library
 * steps in order while filling a WireSubListMidOutput. While EnableErrorReportUI is true, each
 * failed check shows a modal dialog and Build returns null. The private methods group each unit's
 * crimp-tube segments along its route, look up combined tube part numbers per segment and merge
 * tube entries that share a part number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Lemonade;

using WiringSystem.Model;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Parts;
// using WiringSystem.Model.Geometry; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.TerminalLibraries; (no file declares this namespace)
// using WiringSystem.Presentor.Document; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Report.Data;

namespace WiringSystem.Presentor.Bom
{
    public class WireSubListBuilder
    {
        /// <summary>
        /// Revision identifier copied in the constructor and passed to the helpers that build the
        /// wire record map, the reference info and the link info map.
        /// </summary>
        private string m_revisionId = "";

        private IHarnessDesign m_orgDesign;
        /// <summary>
        /// Design taken from the first item of the part-number output; the connection, route and
        /// joint position checks compare it with the original design.
        /// </summary>
        private IHarnessDesign m_outDesign;
        private Revision m_Revision;
        /// <summary>
        /// First item holds the output design and the per-layer removers; second holds the part
        /// number, its removal IDs and the type-filtered removal ID lookup used in Build.
        /// </summary>
        private Pair<RemoveFigureContainer, PartNumberDesingOutput> m_partNumberOutput;
        private IEnumerable<WireList> m_wireRecords;
        /// <summary>
        /// Twist flags read from the revision once; Build copies both onto the wire reference info
        /// object before any helper receives it.
        /// </summary>
        private bool m_twistSpot;
        private bool m_twistTend;

        /// <summary>
        /// Every revision value is read here, so changes made to the revision after construction
        /// are not seen by Build. Error dialogs start enabled.
        /// </summary>
        public WireSubListBuilder(IHarnessDesign orgDesign, Pair<RemoveFigureContainer, PartNumberDesingOutput> partNumberOutput, Revision revision)
        {
            m_Revision = revision;
            m_orgDesign = orgDesign;
            m_partNumberOutput = partNumberOutput;
            m_outDesign = partNumberOutput.FirstItem.Design;
            m_wireRecords = m_Revision.WireList;
            m_revisionId = m_Revision.Id;
            m_twistSpot = m_Revision.ConfigTwistSpot;
            m_twistTend = m_Revision.TwistTendril;
            EnableErrorReportUI = true;
        }

        /// <summary>
        /// Many helpers below change cunMap and mainCircuitSplitInfoMap in place, and later steps
        /// read what earlier ones left, so moving a call changes the result. Returns null when a
        /// check fails while dialogs are enabled, and returns early with only the referencer and
        /// record map when no units remain after sub-wire removal.
        /// </summary>
        public WireSubListMidOutput Build()
        {
            // 与えられた水上、水下のコネクタの水上、水下の端子の数が
            // 回路の数に一致しているかチェックする
            // 一致していないときはここでエラーリストを返して終了
            var validErrs = BOMHelper.getConnectorConnectionError(m_orgDesign, m_outDesign, m_partNumberOutput.SecondItem.RemoveIds);
            // With dialogs disabled, connector connection errors found here neither stop the build
            // nor end up in the returned output.
            if (validErrs.Count() > 0)
            {
                if (EnableErrorReportUI)
                {
                    WireConnectionErrorForm frm1 = new WireConnectionErrorForm(validErrs);
                    frm1.Text = m_partNumberOutput.SecondItem.PartNumber;
                    frm1.ShowDialog();
                    return null;
                }
            }

            // Removal IDs are filtered to the type mapped from the core category; these filtered
            // IDs feed the wire name map here and the multi-bind contact point map later.
            Type tp = ItemCategoryConverter.ToType(ItemCategory.Core);
            Dictionary<string, string> removeIds = m_partNumberOutput.SecondItem.RmvIdsFromType(tp);

            // 回路名をキーに、回路の他端のコネクタピン情報を含む回路参照IDのリストを保持しているMapを取得
            // 回路名は複数の回路に使われていることがあるので複数の回路参照IDを接続情報のブロックに保持する必要がある
            var wireNameToCircuitReferenceIdsMap = BOMHelper.GetWireNameToCircuitReferenceIdsMap(m_orgDesign, removeIds);
            // 回路名をキーに、回路情報を保持しているMapを取得
            var wireRecordMap = BOMHelper.GetWireRecordMap(m_wireRecords, m_revisionId);
            // 回路名、回路参照IDのリストを検索可能な状態で保持しているWireReferenceInfoクラスのオブジェクトを取得
            WireReferenceInfo referencer = BOMHelper.GetWireReferenceInfo(m_orgDesign, m_wireRecords, m_revisionId, wireNameToCircuitReferenceIdsMap);
            // Set before the union nodes are built, because GetCircuitUnionNodes and every later
            // helper receive this referencer.
            referencer.TwistSpot = m_twistSpot;
            referencer.TwistTend = m_twistTend;

            // ワイヤーのとりえない端末設定に鑑みた不正の抽出と
            // 不正のあるコア（コア線）の抽出を行う
            List<WireConnectionError> errs = new List<WireConnectionError>();
            {
                // 各配線ユニットごとに「配線情報のブロック」を作りにいく
                var cunMap = BOMHelper.GetCircuitUnionNodes(m_orgDesign, m_outDesign, m_partNumberOutput,
                    referencer, wireNameToCircuitReferenceIdsMap, wireRecordMap, errs);

                // Names of circuits that produced errors are dropped from the name map, so
                // special-core classification and sub-wire removal below no longer act on them.
                DictionaryUtil.Remove(wireNameToCircuitReferenceIdsMap, errs.Select(wce => wce.CircuitName));

                // シールド・アース対応で作成された配線要素ユニットを分類、
                // cunMapにはシールド線以外のアッパーが残り
                var specialCunMap = WireSubListHelper
                    .AddedSpecialCores(cunMap, wireRecordMap, wireNameToCircuitReferenceIdsMap, referencer);

                // ハイブリッドコア線の配線要素ユニットの回路名ベースの名前からIDベースの名前へリセットを行う
                WireSubListHelper.ResetHybridCores(cunMap, wireRecordMap, referencer);

                // MMでは許されても、黒箱システムでは許されない組み合わせ
                // brokenCunMapに収める
                // 黒箱情報をもとに矛盾を見つけコアを排除
                var brokenCunMap = WireSubListHelper
                    .BrokenShieldOrHighVoltageCircuitUnionNodes(
                    m_orgDesign, m_partNumberOutput.SecondItem.RemoveIds, cunMap, specialCunMap, referencer);

                // 絞ったcunMapに特殊配線要素ユニットを戻し、黒箱違反配線要素ユニットをcunMapから取り除く
                specialCunMap.Copy(cunMap);
                // Special units are copied back first, so any broken key among them is removed
                // here as well.
                DictionaryUtil.Remove(cunMap, brokenCunMap.Keys);

                // break対象の配線名一覧
                var brokenSharpCoreNames = new List<string>(brokenCunMap.Keys);
                // エラーまたはbreak対象の配線があれば
                if (errs.Count > 0 || brokenCunMap.Count > 0)
                {
                    // With dialogs disabled, the errors and broken core names are not fatal; they
                    // are carried in the output fields set just below.
                    if (EnableErrorReportUI)
                    {
                        WireConnectionErrorForm frm2 = new WireConnectionErrorForm(errs, brokenSharpCoreNames);
                        frm2.Text = m_partNumberOutput.SecondItem.PartNumber;
                        frm2.ShowDialog();
                        return null;
                    }
                }

                // setupDataの分離
                WireSubListMidOutput wsmo = new WireSubListMidOutput();
                // Holds only the errors from union node building; route and joint position errors
                // found later are kept in their own lists.
                wsmo.WireConnectionErrors = errs;
                wsmo.BrokenSharpCoreNames = brokenSharpCoreNames;
                wsmo.PartNumber = m_partNumberOutput.SecondItem.PartNumber;


                // 束径計算のためにペアの番号とコアの種別をセットする
                BOMHelper.GivePairNumberAndCoreType(cunMap.Values, referencer);

                // 空間的なチューブの配置の算出の予備として、セグメントに挿入されているチューブのリストを取得しておく
                // ＊空間的なチューブの配置は束径計算を行いcontainsCrimpTubeが立っているスプライスの本数がゼロでないコアにチューブが配分され計算される
                wsmo.BeforeCrimpingTubesPerSegmentMap = BOMHelper.GetSegmentPerBeforeCrimpingTubes(m_orgDesign, m_outDesign, m_partNumberOutput.FirstItem.Removers[HarnessLayerType.Others]);

                // 回路の経路について算出可能な情報を追加する
                List<WireConnectionError> circuitRouteErrors = new List<WireConnectionError>();
                // Route errors go to a separate list, so they never reach
                // wsmo.WireConnectionErrors even when the build continues.
                WireSubListHelper.SetCircuitRouteInfo(m_orgDesign, m_outDesign, cunMap, wsmo, circuitRouteErrors);
                if (circuitRouteErrors.Count > 0)
                {
                    if (EnableErrorReportUI)
                    {
                        WireConnectionErrorForm frm3 = new WireConnectionErrorForm(circuitRouteErrors);
                        frm3.Text = m_partNumberOutput.SecondItem.PartNumber;
                        frm3.ShowDialog();
                        return null;
                    }
                }

                // Joint positions are checked against the output design; as with the other checks,
                // only the dialog path stops the build.
                var criticalErrs = WireSubListHelper.jointPositionErrCircuitUnionNodes(m_outDesign, cunMap);
                if (criticalErrs.Count > 0)
                {
                    if (EnableErrorReportUI)
                    {
                        WireConnectionErrorForm frm4 = new WireConnectionErrorForm(criticalErrs);
                        frm4.Text = m_partNumberOutput.SecondItem.PartNumber;
                        frm4.ShowDialog();
                        return null;
                    }
                }

                // 束径情報を計算する
                SetBundleDiameters(wsmo, wireRecordMap);

                // subwire 解決フェイズ
                BOMHelper.RemoveSubWires(cunMap, referencer.SubWireNames.Keys, wireNameToCircuitReferenceIdsMap);
                // On this early return the joint maps, split maps and tube fields of the output
                // are left unset.
                if (cunMap.Count == 0)
                {
                    wsmo.WireReferencer = referencer;
                    wsmo.WireRecordMap = wireRecordMap;

                    return wsmo; // 終了
                }

                // 圧着が起きる結線ユニットの末端と幹線スプライスの位置関係を確定するために、幹線スプライスと
                // その幹線スプライスに繋がり連なっている配線ユニットの集合のマップを作成する
                var segmentToJointIdsMap = BOMHelper.GetSegmentToJointIdsMap(m_orgDesign);
                // Broken core names are removed from the split map too, so no relocation or merge
                // below works on a circuit already reported as broken.
                var mainCircuitSplitInfoMap = BOMHelper.GetMainCircuitSplitInfoMap(m_orgDesign, cunMap, m_partNumberOutput.SecondItem.RemoveIds, referencer);
                DictionaryUtil.Remove(mainCircuitSplitInfoMap, brokenSharpCoreNames);

                // 圧着が起こるか起きないかに関わらず、繋がり連なっている配線ユニットの数が多い幹線スプライスに連なる結線ユニットを優先して、
                // そのスプライスの穴側に寄せる （幹線スプライスの配置を中心に配線ユニットが分布するように配置を変更）
                BOMHelper.InsertJointTopologiesOnMainCircuits(m_orgDesign, m_outDesign, mainCircuitSplitInfoMap.Values, cunMap);

                // Relocate する前に Multibindの情報を集める
                var wireConnectPointMap = BOMHelper.GetMultiBindWireContactPointMap(m_orgDesign, removeIds, cunMap);
                // Built from the original design and the revision id; link numbering, multi-bind
                // relocation and multi-bind merging all read it.
                var linkInfoMap = BOMHelper.GetLinkInfoMap(m_orgDesign, m_revisionId);

                // スペシャルコアの回路コネクションサイドのリセット
                BOMHelper.ResetSpecialCores(cunMap, mainCircuitSplitInfoMap, referencer);

                // LinkNumberをつける
                BOMHelper.GiveLinkNumber(cunMap, mainCircuitSplitInfoMap, linkInfoMap, referencer);
                // ハイブリッドケーブルROOTの再配置
                CircuitPositionSetter.RelocateHybridCableRoot(cunMap, referencer);
                // 一般線の再配置と幹線配線ユニットの分離ポイントの再計算を行う
                CircuitPositionSetter.RelocateGeneralAndCalcSplitLength(m_orgDesign, m_outDesign, 
                    mainCircuitSplitInfoMap, cunMap, referencer);
                // シールド・アース持ち線で 端子モールドが無いコア または 端子モールドが端子モールドテーブルに描かれている(=シールド線、アース線)端子
                // を持つ回路でシリアル結線の中身が空になるものを検出し 回路を戻し
                // 形状から再抽出した結線ユニットに挿入された圧着情報からスプライスが付加されているのでそれの穴側へ移動する
                foreach (var msi in mainCircuitSplitInfoMap.Values)
                {
                    // シールド線、アース線は圧着開始点が端子の場合がある
                    if (!CircuitPositionSetter.ShieldCoreRelocatable(msi, cunMap)) continue;

                    // Only split infos that pass ShieldCoreRelocatable are handled in this first
                    // pass; the same filter selects the sorted second pass below.
                    CircuitPositionSetter.RelocateSharpJointFirst(m_orgDesign, m_outDesign, msi, cunMap, mainCircuitSplitInfoMap, referencer);
                }

                // 内部回路（ジョイントで終わっている回路に内部の再配線回路を追加している状態）の再配置
                CircuitPositionSetter.RelocateOnInnerCircuit(cunMap, mainCircuitSplitInfoMap);

                // 幹線スプライスが含まれる
                // シールド・アース持ち線をここで再配置
                var tmpSortedMainSplitInfos = new List<MainCircuitSplitInfo>(mainCircuitSplitInfoMap.Values.Where(mcsi => CircuitPositionSetter.ShieldCoreRelocatable(mcsi, cunMap)));
                // Sorting by circuit name fixes the order of the second pass, whose calls mutate
                // cunMap and the split map as they go.
                tmpSortedMainSplitInfos.Sort(CircuitNameComparator.Default);

                foreach (var msi in tmpSortedMainSplitInfos)
                {
                    CircuitPositionSetter
                        .RelocateSharpJointSecond(m_orgDesign, m_outDesign, msi, mainCircuitSplitInfoMap, cunMap, referencer);
                }

                //シリアル結線のmerge、コネクション情報付きの多分岐をsplit
                // 個々の結線ユニットの長さを計算するフェイズがある
                // CircuitName シリアル結線のmerge
                CircuitUnity.UniteSharp(mainCircuitSplitInfoMap, cunMap, referencer);
                // コネクション情報が入力されていない回路などをマージする
                CircuitUnity.UniteGeneral(mainCircuitSplitInfoMap, cunMap, referencer);

                // Read after both merge steps, so the joint maps describe the merged units.
                wsmo.LastJointCircuitNameMap = BOMHelper.GetLastJointCircuitNameMap(cunMap.Values, referencer);
                wsmo.LastJointNumberToCircuitNameMap = BOMHelper.GetLastJointNumberToCircuitNameMap(cunMap.Values, referencer);
                wsmo.FirstJointNumberToCircuitNameMap = BOMHelper.GetFirstJointNumberToCircuitNameMap(cunMap.Values, referencer);

                // マルチバインドの左側にブリッジワイヤーを作成 分岐点は圧着可能点
                var brdgRecoloc = CircuitPositionSetter.RelocateMultiBindedWire(m_orgDesign, wireConnectPointMap, cunMap, mainCircuitSplitInfoMap, linkInfoMap, referencer);
                // Consumes the bridge relocation result from the previous call, so the two calls
                // must stay in this order.
                CircuitUnity.UniteMultibind(m_orgDesign, wireConnectPointMap, cunMap, brdgRecoloc, linkInfoMap, referencer);

                // マルチバインド側、ジョイント側の端子ライブラリと収縮チューブライブラリを設定する
                WireSubListHelper.SetMultiBindSideTerminalLib(m_orgDesign, wireConnectPointMap, cunMap);
                // Terminal libraries are set after the multi-bind merge so they apply to the final
                // units.
                WireSubListHelper.SetJointSideTerminalLib(referencer, mainCircuitSplitInfoMap, cunMap);
                WireSubListHelper.SetJointShrinkLib(m_orgDesign, referencer, mainCircuitSplitInfoMap, cunMap, wireRecordMap);

                // アース付き回路のライブラリ設定
                // 追加処理が上に来ると上塗りされる
                WireSubListHelper.SetEarthAttachedShrinkLib(cunMap);

                // 結線ユニットをソートする
                wsmo.SortedCircuitUnionNodes = WireSubListHelper.SortCircuitUnionNodes(cunMap, mainCircuitSplitInfoMap, referencer);

                // ジョイント左右の結線ユニット部分を集計するデータを渡してみる・・・
                WireSubListHelper.SetSplitDistances(mainCircuitSplitInfoMap, cunMap);

                // 結線ユニットごとに空間的なチューブの配置を行い、セグメントに挿入されてるチューブのリストを作成する
                SetBeforeCrimpTubePartsPerSegment(cunMap.Values, wsmo);

                // 同じチューブを持っている配線ユニットのチューブを一本のチューブにまとめて数量管理を行う
                MergeSameBeforeCrimpingTubes(wsmo);

                // Stored only after every in-place change, so the output holds the final state of
                // both maps.
                wsmo.CircuitUnionNodeMap = cunMap;
                wsmo.MainCircuitSplitInfoMap = mainCircuitSplitInfoMap;
                wsmo.LinkInfoMap = linkInfoMap;
                // Derived from the final split map.
                wsmo.CutOffMainCircuitSplitInfoMap = BOMHelper.GetCutOffMainCircuitSplitInfoMap(mainCircuitSplitInfoMap, referencer);
                wsmo.SkipHolLengthAdjustmentCircuitMap = WireSubListHelper.GetSkipHolLengthAdjustmentCircuits(cunMap, referencer);
                wsmo.WireRecordMap = wireRecordMap;
                wsmo.WireReferencer = referencer;

                // Forces a full collection and blocks until pending finalizers have run before the
                // output is returned.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

                return wsmo;
            }
        }

        /// <summary>
        /// Adds segment diameters into wsmo.SegmentContainCircuitInfoMap, with wire names from
        /// GetExceptWireNames passed alongside. Build calls it after
        /// BeforeCrimpingTubesPerSegmentMap is set, and GetTubeCombineInfos later reads these
        /// diameters.
        /// </summary>
        private void SetBundleDiameters(WireSubListMidOutput wsmo, IDictionary<string, WireList> wireMap)
        {
            // No segment carries a crimp tube, so diameters are skipped; tube grouping would also
            // return early on the same check.
            if (wsmo.BeforeCrimpingTubesPerSegmentMap.Count == 0) return;

            List<string> exNames = BOMHelper.GetExceptWireNames(m_wireRecords);

            BOMHelper.AddSegmentDiameterOnSegment(
                m_orgDesign, exNames, wsmo.SegmentContainCircuitInfoMap, wireMap, m_partNumberOutput);
        }

        /// <summary>
        /// For each unit with crimp tubes, groups its tube segments, asks the part library for
        /// combined tube part numbers and records them per segment in wsmo together with their
        /// library infos. insertedSegments serves as a set of segment IDs already covered by a
        /// recorded tube and is shared across all units.
        /// </summary>
        private void SetBeforeCrimpTubePartsPerSegment(
            IEnumerable<CircuitUnionNode> cuns,
            WireSubListMidOutput wsmo)
        {
            if (wsmo.BeforeCrimpingTubesPerSegmentMap.Count == 0) return;

            BomDBHelper helper = new BomDBHelper();
            // Tube library loaded once per call and shared by every unit.
            Dictionary<string, Tube> tubeLib = helper.GetTubeLib();

            Dictionary<string, int> insertedSegments = new Dictionary<string, int>();

            foreach (CircuitUnionNode cun in cuns)
            {
                if (!cun.ContainsCrimpTube) continue;

                // チューブが挿入されているセグメントを経路順にソートする
                SortBeforeCrimpingTubePartsPerSegment(cun);

                // Grouping relies on OrderedBeforeCrimpingInsertTubeSegments, which the sort call
                // just above fills.
                List<List<TubeCombineInfo>> combinations = GetTubeCombineSetList(cun, wsmo);

                int segmentNum = cun.BeforeCrimpingInsertTubeSegments.Count;

                // When the count from insertedSegments for this unit's tube segment IDs equals the
                // unit's segment count, the unit is skipped, so a unit whose segments are already
                // covered adds no tubes.
                int insertedNum = DictionaryUtil.ContainsKeyCount(insertedSegments, cun.BeforeCrimpingInsertTubeSegments.Keys);
                if (insertedNum == segmentNum){
                    continue;
                }

                foreach (var combine in combinations)
                {
                    var tubePartNumbers = PartLibHelper.GetCombineTubePartNumbers(tubeLib, combine);

                    foreach (var pair in tubePartNumbers)
                    {
                        string segmentId = pair.FirstItem;
                        BeforeCrimpingTubeLibInfo info = pair.SecondItem;

                        // The per-segment part number list is created on first use.
                        if (!wsmo.BeforeCrimpingTubePartNumbersPerSegmentMap.ContainsKey(segmentId))
                            wsmo.BeforeCrimpingTubePartNumbersPerSegmentMap.Add(segmentId, new List<string>());

                        // A part number already listed for this segment is skipped, and then
                        // neither the unit's combine set, the covered segment set nor the library
                        // info list grows.
                        if (wsmo.BeforeCrimpingTubePartNumbersPerSegmentMap[segmentId].Contains(info.PartNumber)) continue;
                        // セグメントに挿入されているチューブの品番
                        if (!cun.CombineSegmentSetPerSegment.ContainsKey(segmentId))
                            cun.CombineSegmentSetPerSegment.Add(segmentId,info.CombineSegmentIds);

                        // Every segment the combined tube spans is marked as covered, not only
                        // segmentId, which lets later units over the same stretch be skipped.
                        foreach (string sid in info.CombineSegmentIds)
                        {
                            if (!insertedSegments.ContainsKey(sid))
                                insertedSegments.Add(sid, 0);
                        }

                        wsmo.BeforeCrimpingTubePartNumbersPerSegmentMap[segmentId].Add(info.PartNumber); // チューブリストのセットマップに追加
                        wsmo.BeforeCrimpingTubeLibs.Add(info);                           // チューブライブラリの情報のリストに追加
                    }
                }
            }
        }

        /// <summary>
        /// Fills cun.OrderedBeforeCrimpingInsertTubeSegments with (route index, segment ID) pairs
        /// sorted by route index. Tube segments missing from the route index map are left out, so
        /// the ordered list can be shorter than BeforeCrimpingInsertTubeSegments.
        /// </summary>
        private void SortBeforeCrimpingTubePartsPerSegment(CircuitUnionNode cun)
        {
            // 結線ユニットのコネクタからコネクタまでの接続 経路に現れるセグメントの参照IDからインデックスへの変換マップ
            Dictionary<string, int> map = cun.ToReorderSegmentIndexMap();
            // チューブが挿入されているセグメントの参照をソート
            List<Pair<int, string>> tmpList = new List<Pair<int, string>>();
            foreach(string segmentId in cun.BeforeCrimpingInsertTubeSegments.Keys)
            {
                if (!map.ContainsKey(segmentId)) continue;

                tmpList.Add(new Pair<int,string>(map[segmentId], segmentId));
            }
            tmpList.Sort(SortSegmentByIndex);

            cun.OrderedBeforeCrimpingInsertTubeSegments = tmpList;
        }

        // 糊付きや糊無しチューブを余計に出さないように対象のセグメントに挿入しているチューブの組み合わせをリストで返してる
        private List<List<TubeCombineInfo>> GetTubeCombineSetList(
            CircuitUnionNode cun,
            WireSubListMidOutput wsmo)
        {
            // 隣り合う同じスプライスの最上位層の配線ユニットに必要なセグメントをまとめたリスト
            List<List<string>> combinableSets = GetCombinableTubeInsertingSegmentSets(cun);

            // Each group of adjacent segments becomes one list of tube infos, concatenated in
            // route order; a group whose segments carry no tubes yields an empty list.
            List<List<TubeCombineInfo>> CTISList = new List<List<TubeCombineInfo>>();
            
            foreach (var set in combinableSets)
            {
                List<TubeCombineInfo> ctis = new List<TubeCombineInfo>();
                foreach (var segId in set)
                {
                    var ctiList = GetTubeCombineInfos(segId, wsmo);
                    ctis.AddRange(ctiList);
                }

                CTISList.Add(ctis);
            }

            return CTISList;
        }

        // 共に分岐点でない隣り合うチューブの挿入を必要とする結線ユニットのセグメントをまとめたリストのリストを返してる 
        private List<List<string>> GetCombinableTubeInsertingSegmentSets(CircuitUnionNode cun)
        {
            // Units without crimp tubes yield no groups; for the rest, the ordered list must
            // already have been built.
            if (!cun.ContainsCrimpTube) return new List<List<string>>();

            System.Diagnostics.Debug.Assert(cun.OrderedBeforeCrimpingInsertTubeSegments != null);

            var tmpList = cun.OrderedBeforeCrimpingInsertTubeSegments; // SortBeforeCrimpingTubePartsPerSegment でソートされたリストを使う
            int numTube = cun.OrderedBeforeCrimpingInsertTubeSegments.Count;

            var combinableSets = new List<List<string>>(); // 共に分岐点でない隣り合うチューブの挿入を必要とする結線ユニットをまとめたリスト

            // Example with route indices 2, 3, 4, 7 and no branch nodes nearby: 3 and 4 each
            // differ by 1 and join the first group, 7 differs by 3 and ends it, so the result is
            // [[2, 3, 4], [7]].
            for (int index = 0; index < numTube; index++)
            {
                int tmpIndex = tmpList[index].FirstItem;
                string tmpSegId = tmpList[index].SecondItem;
                var combinable = new List<string>() { tmpSegId };

                int topoCount = 0;
                if (ContainsBranchNode(cun, tmpSegId)) topoCount++; // 上の２行は先頭のチューブのセグメントについて テストしてる

                // 一つ後のインデックスから、１個前のチューブに直接繋がってるかテストする
                for (int subIndex = index + 1; subIndex < numTube; subIndex++)
                {
                    int subTmpIndex = tmpList[subIndex].FirstItem;
                    string subTmpSegId = tmpList[subIndex].SecondItem;

                    // Measured from the last segment added, because tmpIndex is refreshed after
                    // every merge.
                    int dif = subTmpIndex - tmpIndex;

                    // 直前のセグメントに隣接し、分岐点が1個以下なら同じ組に入れる
                    // そうでなければ組を閉じ、次の組はこのセグメントから始める
                    if (ContainsBranchNode(cun, subTmpSegId)) topoCount++;
                    // topoCount counts branch-adjacent segments across the whole group, the
                    // candidate included, so a group holds at most one such segment.
                    if (dif == 1 && topoCount <= 1)
                    {
                        // Advancing index here keeps the outer loop from starting a new group at a
                        // segment already placed in this one.
                        index = subIndex; // index は次にtmp（前回のsubIndex の位置からチェックを始める

                        combinable.Add(subTmpSegId); // 配列に入れる
                        tmpIndex = tmpList[index].FirstItem;  // index を書き換えるので再取得
                        tmpSegId = tmpList[index].SecondItem; // 同上
                    }
                    else
                    {
                        // Setting index to subIndex - 1 lets the outer loop's increment start the
                        // next group at the rejected segment.
                        index = subIndex - 1;

                        break;
                    }
                }

                combinableSets.Add(combinable);
            }

            return combinableSets;
        }

        // segmentIdの前後に分岐点があるかチェックして回っている
        private bool ContainsBranchNode(CircuitUnionNode cun, string segmentId)
        {
            // 結線ユニットのコネクタからコネクタまでの接続 経路に現れるトポロジのHolPathにおけるセグメントのインデックス
            int index = cun.TopologyIndexInHolePath(segmentId);
            // A segment not found on the unit's HolPath counts as not adjacent to a branch.
            if (index < 0) return false;

            int preIndex = index - 1;
            // Neighbours on HolPath are cast with as; an entry that is not a Node becomes null,
            // and IsBranchNode returns false for null.
            if ((preIndex >= 0) && IsBranchNode(cun.HolPath[preIndex] as Node)) return true;

            int sucIndex = index + 1;
            if ((sucIndex < cun.HolPath.Count) && IsBranchNode(cun.HolPath[sucIndex] as Node)) return true;

            return false;
        }

        // 3本以上のセグメントが繋がるノードを分岐点とする
        private bool IsBranchNode(Node n)
        {
            if (n == null) return false;
            // A node joining three or more segments is a branch; one joining two segments is a
            // plain pass-through.
            if (n.ConnectedSegments.Count >= 3) return true;
            return false;
        }

        private int SortSegmentByIndex(Pair<int, string> p1, Pair<int, string> p2)
        {
            // Ascending by route index; equal indices compare as 0, and List.Sort does not keep
            // the original order of ties.
            if (p1.FirstItem < p2.FirstItem) return -1;
            else if (p1.FirstItem == p2.FirstItem) return 0;
            else return 1;
        }

        // segmentIdのセグメントに挿入されているチューブの組を
        // 束径情報と長さ情報と一緒に返している
        private List<TubeCombineInfo> GetTubeCombineInfos(string segmentId, WireSubListMidOutput wsmo)
        {
            List<TubeCombineInfo> tmpCTIS = new List<TubeCombineInfo>();

            Dictionary<string, SegmentContainCicuitInfo> segmentMap = wsmo.SegmentContainCircuitInfoMap;
            Dictionary<string, Pair<Segment, List<TubeAssignment>>> beforeCrimpingTubesPerSegmentMap = wsmo.BeforeCrimpingTubesPerSegmentMap;
            // Diameter and length stay 0 when the segment is missing from the respective map.
            double segmentDia = 0.0;
            double segmentLen = 0.0;

            if (segmentMap.ContainsKey(segmentId)) segmentDia = segmentMap[segmentId].SegmentDiameter;
            // Length comes from the first property of the segment's virtual length.
            if (beforeCrimpingTubesPerSegmentMap.ContainsKey(segmentId)) segmentLen = beforeCrimpingTubesPerSegmentMap[segmentId].FirstItem.Properties[0].VirtualLength.Value.Component;

            if (beforeCrimpingTubesPerSegmentMap.ContainsKey(segmentId))
            {
                // One combine info is created per tube assignment on the segment, each carrying
                // that segment's diameter and length.
                List<TubeAssignment> tubeList = beforeCrimpingTubesPerSegmentMap[segmentId].SecondItem;
                foreach (TubeAssignment tas in tubeList)
                {
                    tmpCTIS.Add(new TubeCombineInfo()
                    {
                        SegmentId = segmentId,
                        SegmentDia = segmentDia,
                        SegmentLen = segmentLen,
                        Tube = tas,
                    });
                }
            }
            
            return tmpCTIS;
        }

        // wsmo の BeforeCrimpingTubeLibs に同じ品番の圧着前チューブが複数あるときは、
        // 数量を合算して一つにまとめる
        private void MergeSameBeforeCrimpingTubes(WireSubListMidOutput wsmo)
        {
            // A null or empty list is left unchanged.
            if ((wsmo.BeforeCrimpingTubeLibs == null) || (wsmo.BeforeCrimpingTubeLibs.Count == 0)) return;

            var dict = new Dictionary<string, BeforeCrimpingTubeLibInfo>();
            foreach (var tmpInfo in wsmo.BeforeCrimpingTubeLibs){
                // A part number already seen adds this entry's Quantity to the entry taken from
                // the dictionary; this entry itself is not kept.
                if (dict.ContainsKey(tmpInfo.PartNumber)){
                    BeforeCrimpingTubeLibInfo tmpInfo2 = dict[tmpInfo.PartNumber];
                    tmpInfo2.Quantity += tmpInfo.Quantity;
                } else {
                    dict.Add(tmpInfo.PartNumber, tmpInfo);
                }
            }

            // The new list follows the dictionary's enumeration order and holds one entry per part
            // number.
            wsmo.BeforeCrimpingTubeLibs = new List<BeforeCrimpingTubeLibInfo>(dict.Values);
        }

        /// <summary>
        /// Set to true by the constructor. When true, each failed check shows a modal error dialog
        /// titled with the part number and Build returns null; when false, no dialog is shown and
        /// Build continues past the failed check.
        /// </summary>
        public bool EnableErrorReportUI
        {
            get;
            set;
        }
    }//class
}
