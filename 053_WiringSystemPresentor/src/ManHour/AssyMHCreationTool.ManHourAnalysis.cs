/*
 * Builds the man-hour analysis table for one harness design as a single string-to-double
 * dictionary of SUB_MH_* and ASS_MH_* entries. The method first copies a part's options into
 * instance members, then calls helper methods for the material, box-bolt-nut, terminal,
 * sub-packaging, clip, feeder, protector, earth, cutting and relay maps. Each result key is either
 * fixed, copied from one of those maps, gated by a flag, or derived from keys already added. The
 * flags set at the top and the partly filled result handed to getClipMap are shared with those
 * helpers, so the assignments must run before the helper calls. At the end, a few keys first added
 * as 0 are overwritten with large sums of earlier keys, so those sums rely on every key they read
 * having been added first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MongoDB.Driver;
using MongoDB.Driver.Linq;
using MongoDB.Driver.Builders;

// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.UserControls; (no file declares this namespace)
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Relation; (no file declares this namespace)
// using Lemonade.Relation.Extern; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Expalnder; (no file declares this namespace)  //확장 메서드를 포함하고 있음....

// using WiringSystem.Lang; (no file declares this namespace)
using WiringSystem.Model;
// using WiringSystem.Model.Defines; (no file declares this namespace)
// using WiringSystem.Model.ECADs; (no file declares this namespace)
// using WiringSystem.Model.Documents; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.PartDefinitions; (no file declares this namespace)
using WiringSystem.Model.Parts;
// using WiringSystem.Model.Relations1; (no file declares this namespace)
// using WiringSystem.Model.Relations2; (no file declares this namespace)
// using WiringSystem.Model.Symbols; (no file declares this namespace)
// using WiringSystem.Model.Wires; (no file declares this namespace)
// using WiringSystem.Model.Structures; (no file declares this namespace)
// using WiringSystem.Model.DrawingItems; (no file declares this namespace)
// using WiringSystem.Presentor.BOM.DataChecking; (no file declares this namespace)
using WiringSystem.Presentor.Management;

// using Lemonade.CollectionHelper.DataStructure; (no file declares this namespace)
using WiringSystem.Presentor.Bom;
using System.Security.Cryptography;
// using Lemonade.ErrorMessage; (no file declares this namespace)
using WiringSystem;
using DevExpress.XtraEditors;
// using WiringSystem.Presentor.Bom.Relationship; (no file declares this namespace)
using Microsoft.WindowsAPICodePack.Dialogs;
using Lemonade.Mathmatics;
// using Lemonade.Geometry.Lines; (no file declares this namespace)
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
// using WiringSystem.Presentor.Management.MBomExtension; (no file declares this namespace)
// using WiringSystem.Presentor.Application; (no file declares this namespace)
// using WiringSystem.Presentor.Management.WorkPlaceAlloca; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
// using WiringSystem.Presentor.Management.Add_in; (no file declares this namespace)
// using WiringSystem.Presentor.Management.Add_in.AirBag; (no file declares this namespace)

namespace WiringSystem.Presentor.ManHour
{
    /// <summary>
    /// PtnCode 로 계산하지 않고 물경진개체를 이용해 계산하는 방식의 공수 계산 클래스
    /// </summary>
    public partial class AssyMHCreationTool
    {
        /// <summary>
        /// 공수 분석 엔진
        /// </summary>
        Dictionary<string, double> SUBASS_MH_Analist(List<UsgMattList> usgMattList, MFGSubDataPool ptnSubData, MFGBomDataPool ptnUsgData, IHarnessDesign ptnDWG, Model.Parts.SubGroupingDbModel currGroupData, ManHourPartList PartItem, AirbagConnList airbagData)
        {
            // Every key is inserted with Add, which throws ArgumentException if the same key is
            // added twice, so each SUB_MH_/ASS_MH_ name may appear in only one Add call. Keys that
            // change later (ASS_MH_235, 283, 380, 27833) are added once and then overwritten
            // through the indexer. Reads use the indexer, which throws KeyNotFoundException when a
            // map lacks a key, so each map must contain the exact names read below.
            Dictionary<string, double> SUBASS_RESULT = new Dictionary<string, double>();
            //클립 체결
            clipChecker = PartItem.ClipChecker;

            //시트 구조 
            StrChkType = 1;
            // StrChkType starts at 1, and the two checks here raise it to 2 or 3 on an exact,
            // case-sensitive match of the Structure text; any other text leaves 1. StrChkType
            // later chooses between KPPC_SUM and HIVDCA_CKD_SUM for ASS_MH_235, decides
            // ASS_MH_380, and feeds stdBFtrap and stdFtrap. Structure must not be null, because
            // Equals is called on it.
            if (PartItem.Structure.Equals("클립구조일체형")) StrChkType = 2;
            // Runs after the first test, but with exact string equality only one of the two texts
            // can match a given value, so the order does not change the result.
            if (PartItem.Structure.Equals("회로구조일체형")) StrChkType = 3;

            //비닐팩 체결
            vinylPack = PartItem.VinylPack;

            //MES Scan 여부
            mesScan = PartItem.MESScan;

            //Handing Press 결합 여부
            handPress = PartItem.HandPress;

            //그로멧 서브안함여부 ( ERJB : Eco Removing Junction Block )
            ERJB = PartItem.ERJB;

            //Vision Checker 여부
            visnNomalChk = PartItem.VisionChecker.Equals("비젼검사기");

            //Robot Vision Checker 여부
            visnRobotChk = PartItem.VisionChecker.Equals("로봇비젼검사기");

            //Vision Relay 일체형 여부
            visnComboChk = PartItem.VisionChecker.Equals("비젼릴레이일체형");

            //물류구분
            itemClass = 0;
            // Maps the ItemClass text to 1..4, and any unmatched or null text leaves itemClass at
            // 0. Later keys test single values (== 1, 2, 3) in some places and ranges (>= 3, > 2,
            // < 4, > 3) in others, so 0 and 4 behave differently per key. For example, ASS_MH_150
            // is 1 for itemClass 4 while ASS_MH_251 is not, and itemClass 0 passes every "< 4"
            // test.
            switch (PartItem.ItemClass)
            {
                case "대물류": itemClass = 1; break;
                case "중물류": itemClass = 2; break;
                case "소물류": itemClass = 3; break;
                case "단선류": itemClass = 4; break;
            }

            //BATT 제품여부
            battItem = PartItem.Item.Contains("BATT");

            //EPB / WheelSnsr
            epbWheelsnsr = PartItem.Item.Contains("EPB") || PartItem.Item.Contains("WHEEL");

            //에어백 서브어셈블리어인지
            airbagSub = !string.IsNullOrEmpty(PartItem.AirBagPartNumber);

            // The flags above use case-sensitive substring tests on Item ("BATT", "EPB", "WHEEL")
            // and an IsNullOrEmpty test on AirBagPartNumber. The marking-tape assignments fetched
            // here feed only ASS_MH_059. Like the flags, _allMTape is assigned on the instance
            // before the null return below, so it keeps this drawing's values even when the method
            // returns null.
            _allMTape = ptnDWG.Document.PartAssignments.GetItems<MarkingTapeAssignment>();

            //원자재 리스트 추출
            Dictionary<string, double> usgMatMap = getMettype(ptnUsgData, usgMattList);

            // packMaterial is read for BOLTING_UHBOX_CNT, NUT_CNT_IN_BOX, ASS_MH_377, ASS_MH_378,
            // ASS_MH_2341, ASS_MH_2342, ASS_MH_27831 and ASS_MH_27832, so getBoxBoltNut must
            // return each of these keys or a later read throws.
            Dictionary<string, double> packMaterial = getBoxBoltNut(ptnDWG);

            //SUB 포장 작업을 위한 BindingList
            List<SubBindingList> subBndLst = getBindList(ptnSubData.SubList);

            //#이 없는 SUB
            var SUB_GENERAL = ptnSubData.SubList.Where(sub => !sub.cir_no.Contains("#"));
            // The Where filter runs only when Count() enumerates it, and every sub needs a
            // non-null cir_no or Contains throws. SUB_TOTAL_CNT counts only subs without "#".
            // getBindList, SubDrawingDataCreator and the later sq count all receive the unfiltered
            // SubList, so their figures can include subs left out here.
            int SUB_TOTAL_CNT = SUB_GENERAL.Count();

            //SUB 공수
            Dictionary<string, double> SUB_MAN_HOUR = SubDrawingDataCreator(ptnDWG, currGroupData, ptnSubData.SubList);

            // A null from SubDrawingDataCreator ends the analysis with a null result before any
            // key is added, so callers must test for null. The instance members assigned above
            // stay set on that path.
            if (SUB_MAN_HOUR == null) return null;

            // tmlMap is built from the binding list, not the raw sub list. It supplies the SUB_*
            // and ASS_* terminal counts (normal, seal, UHBOX, small, lamp), ASS_CONN_SUB_CNT and
            // the SUB_MH_0551..0554 values read below.
            Dictionary<string, double> tmlMap = getTmlMap(subBndLst);

            // SUB_MH_000, 002 and 008 all hold the same filtered sub count, and SUB_MH_003 is
            // fixed at 1.
            SUBASS_RESULT.Add("SUB_MH_000", SUB_TOTAL_CNT);
            // Groups the filtered subs in twenties, rounding up. For example, 45 subs give 45 / 20
            // = 2.25, which Ceiling turns into 3, and 0 subs give 0. The count is converted to
            // double first so the division is not integer division, which would give 2 for 45.
            SUBASS_RESULT.Add("SUB_MH_001", Math.Ceiling(Convert.ToDouble(SUB_TOTAL_CNT) / 20));
            SUBASS_RESULT.Add("SUB_MH_002", SUB_TOTAL_CNT);
            SUBASS_RESULT.Add("SUB_MH_003", 1);
            // SUB_MH_004 counts binding entries before the duplicate filtering further down, so it
            // can exceed the sum of SUB_MH_020, 023, 027 and 031.
            SUBASS_RESULT.Add("SUB_MH_004", subBndLst.Count);
            SUBASS_RESULT.Add("SUB_MH_005", subBndLst.Sum(sub => sub.tmlCnt));
            SUBASS_RESULT.Add("SUB_MH_006", SUB_MAN_HOUR["ALL_SUB_MAT"]);
            // Counts only entries whose maxLength is strictly above 1000, so an entry of exactly
            // 1000 is not counted.
            SUBASS_RESULT.Add("SUB_MH_007", subBndLst.Count(bnd => bnd.maxLength > 1000));
            SUBASS_RESULT.Add("SUB_MH_008", SUB_TOTAL_CNT);
            // Material counts come from usgMatMap by name. Keys read outside a ternary must always
            // be present in getMettype's result, while keys read only inside a ternary branch are
            // looked up only when that branch runs.
            SUBASS_RESULT.Add("SUB_MH_009", usgMatMap["UHBOX_CNT"]);
            SUBASS_RESULT.Add("SUB_MH_010", usgMatMap["A_MARK_PAINT_PIN"]);
            SUBASS_RESULT.Add("SUB_MH_011", usgMatMap["A_MARK_PAINT_POINT"]);
            // The BATT flag zeroes SUB_MH_012, 016, 017 and 018 for other items. Because ?:
            // evaluates only the chosen branch, the usgMatMap and tmlMap keys inside these
            // ternaries are looked up only when battItem is true.
            SUBASS_RESULT.Add("SUB_MH_012", battItem ? usgMatMap["A_BOX_BODY_BATT"] : 0);
            SUBASS_RESULT.Add("SUB_MH_013", usgMatMap["A_TERMINAL_POST_BATT"]);
            SUBASS_RESULT.Add("SUB_MH_014", usgMatMap["A_BUSBAR_BUSBAR_01H"]);
            SUBASS_RESULT.Add("SUB_MH_015", usgMatMap["A_BUSBAR_BUSBAR_02H"]);
            SUBASS_RESULT.Add("SUB_MH_016", battItem ? (usgMatMap["A_FUSE_NORMAL"] + usgMatMap["A_FUSE_MULTI_NORMAL"]) : 0);
            // For example, a BATT item with SUB_NORMAL_SUB_TML = 12 and A_BOX_BODY_BATT = 1 gives
            // 13; any other item gives 0.
            SUBASS_RESULT.Add("SUB_MH_017", battItem ? (tmlMap["SUB_NORMAL_SUB_TML"] + usgMatMap["A_BOX_BODY_BATT"]) : 0);
            SUBASS_RESULT.Add("SUB_MH_018", battItem ? (1) : 0);

            // Reads SUB_MH_012 back from the result, so this line must stay after that Add. It
            // becomes 1 only for BATT items with at least one A_BOX_BODY_BATT.
            SUBASS_RESULT.Add("SUB_MH_019", SUBASS_RESULT["SUB_MH_012"] > 0 ? 1 : 0);

            // The loop below splits the binding entries by connectionCnt (0, 1, 2, more than 2)
            // and skips entries whose pair set was already seen. dupCheckLst holds the joined keys
            // of pair sets already counted.
            string bindingKEYS = "";
            List<string> dupCheckLst = new List<string>();
            List<SubBindingList> eachConnLists0 = new List<SubBindingList>();
            List<SubBindingList> eachConnLists1 = new List<SubBindingList>();
            List<SubBindingList> eachConnLists2 = new List<SubBindingList>();
            List<SubBindingList> eachConnLists3 = new List<SubBindingList>();
            foreach (SubBindingList bItem in subBndLst)
            {
                // Only entries with two or more pairs are checked for duplicates. Entries with
                // zero or one pair are always placed in a bucket, even if an identical entry
                // appeared earlier.
                if (bItem.pairlist.Count > 1)
                {
                    bindingKEYS = "";
                    // Sorting first makes the key independent of pair order: pairs ["B","A"] and
                    // ["A","B"] both become "A|B|".
                    bItem.pairlist.Sort();
                    foreach (var pkkpk in bItem.pairlist)
                    {
                        // Each pair is followed by "|", so the key ends with a separator. The
                        // separator keeps ["AB","C"] apart from ["A","BC"], which give "AB|C|" and
                        // "A|BC|".
                        bindingKEYS += pkkpk + "|";
                    }

                    // A repeated pair set skips the whole entry, so it lands in no bucket; the
                    // first entry with that set is the one kept. Contains scans dupCheckLst
                    // linearly.
                    if (dupCheckLst.Contains(bindingKEYS))
                    {
                        continue;
                    }

                    dupCheckLst.Add(bindingKEYS);
                }
                // The four tests are exclusive for non-negative counts, and an entry with a
                // negative connectionCnt lands in no list.
                if (bItem.connectionCnt == 0) eachConnLists0.Add(bItem);
                if (bItem.connectionCnt == 1) eachConnLists1.Add(bItem);
                if (bItem.connectionCnt == 2) eachConnLists2.Add(bItem);
                if (bItem.connectionCnt > 2) eachConnLists3.Add(bItem);
            }
            // Each bucket yields an entry count, a summed hookLength and a summed hookWalking. The
            // buckets for one, two and more connections also report their branches beyond one per
            // entry.
            SUBASS_RESULT.Add("SUB_MH_020", eachConnLists0.Count());
            SUBASS_RESULT.Add("SUB_MH_021", eachConnLists0.Sum(sub => sub.hookLength));
            SUBASS_RESULT.Add("SUB_MH_022", eachConnLists0.Sum(sub => sub.hookWalking));

            SUBASS_RESULT.Add("SUB_MH_023", eachConnLists1.Count());
            // Computes the branch total minus the entry count: two entries with branchCount 3 and
            // 4 give 7 - 2 = 5. Entries with branchCount 0 make the result negative.
            SUBASS_RESULT.Add("SUB_MH_024", eachConnLists1.Sum(sub => sub.branchCount) - eachConnLists1.Count());
            SUBASS_RESULT.Add("SUB_MH_025", eachConnLists1.Sum(sub => sub.hookLength));
            SUBASS_RESULT.Add("SUB_MH_026", eachConnLists1.Sum(sub => sub.hookWalking));

            SUBASS_RESULT.Add("SUB_MH_027", eachConnLists2.Count());
            SUBASS_RESULT.Add("SUB_MH_028", eachConnLists2.Sum(sub => sub.branchCount) - eachConnLists2.Count());
            SUBASS_RESULT.Add("SUB_MH_029", eachConnLists2.Sum(sub => sub.hookLength));
            SUBASS_RESULT.Add("SUB_MH_030", eachConnLists2.Sum(sub => sub.hookWalking));

            SUBASS_RESULT.Add("SUB_MH_031", eachConnLists3.Count());
            SUBASS_RESULT.Add("SUB_MH_032", eachConnLists3.Sum(sub => sub.branchCount) - eachConnLists3.Count());
            SUBASS_RESULT.Add("SUB_MH_033", eachConnLists3.Sum(sub => sub.hookLength));
            SUBASS_RESULT.Add("SUB_MH_034", eachConnLists3.Sum(sub => sub.hookWalking));

            // SUB_MH_036 sums the four SUB_* terminal categories and leaves out the lamp counts,
            // which get their own keys below.
            SUBASS_RESULT.Add("SUB_MH_035", 0); // 표준 작업시간 분석
            double SUB_TML_SUM = tmlMap["SUB_NORMAL_SUB_TML"] + tmlMap["SUB_SEAL_SUB_TML"] + tmlMap["SUB_UHBOX_SUB_TML"] + tmlMap["SUB_SMALL_SUB_TML"];
            SUBASS_RESULT.Add("SUB_MH_036", SUB_TML_SUM);

            // sqCnt0205 counts subs with sq at or below 0.22 across the whole SubList, not within
            // the deduplicated zero-connection bucket. As a result, SUB_MH_037 can be negative: 3
            // entries in eachConnLists0 and 5 such subs give 3 - 5 = -2.
            int sqCnt0205 = ptnSubData.SubList.Count(sub => sub.sq <= 0.22);
            SUBASS_RESULT.Add("SUB_MH_037", eachConnLists0.Count() - sqCnt0205);
            SUBASS_RESULT.Add("SUB_MH_038", sqCnt0205);

            // SUB_MH_039..041 repeat the bucket counts already stored in SUB_MH_023, 027 and 031.
            SUBASS_RESULT.Add("SUB_MH_039", eachConnLists1.Count());
            SUBASS_RESULT.Add("SUB_MH_040", eachConnLists2.Count());
            SUBASS_RESULT.Add("SUB_MH_041", eachConnLists3.Count());
            // For BATT items the normal terminal count goes into SUB_MH_017 instead, so SUB_MH_042
            // is 0 for them.
            SUBASS_RESULT.Add("SUB_MH_042", battItem ? 0 : tmlMap["SUB_NORMAL_SUB_TML"]);
            SUBASS_RESULT.Add("SUB_MH_043", tmlMap["SUB_SEAL_SUB_TML"]);
            SUBASS_RESULT.Add("SUB_MH_044", tmlMap["SUB_UHBOX_SUB_TML"]);
            SUBASS_RESULT.Add("SUB_MH_045", tmlMap["SUB_SMALL_SUB_TML"]);
            SUBASS_RESULT.Add("SUB_MH_0451", tmlMap["SUB_LAMP_HOUSING"]);
            SUBASS_RESULT.Add("SUB_MH_0452", tmlMap["SUB_LAMP_SUB_TML"]);
            // SUB_MH_0453 is a flat 10 when any lamp housing is counted and 0 otherwise, whatever
            // the number of housings.
            SUBASS_RESULT.Add("SUB_MH_0453", (tmlMap["SUB_LAMP_HOUSING"] > 0 ? 10 : 0));

            // SUB_MH_046 and SUB_MH_049 both receive BOLTING_UHBOX_CNT, and SUB_MH_047 takes
            // packMaterial's ASS_MH_378 entry.
            SUBASS_RESULT.Add("SUB_MH_046", packMaterial["BOLTING_UHBOX_CNT"]);
            SUBASS_RESULT.Add("SUB_MH_047", packMaterial["ASS_MH_378"]);
            SUBASS_RESULT.Add("SUB_MH_048", packMaterial["NUT_CNT_IN_BOX"]);
            SUBASS_RESULT.Add("SUB_MH_049", packMaterial["BOLTING_UHBOX_CNT"]);
            // The CpgTool option turns on SUB_MH_050 (the SUB UHBOX terminal count) and SUB_MH_051
            // (a flag of 1); without it both are 0.
            SUBASS_RESULT.Add("SUB_MH_050", PartItem.CpgTool ? tmlMap["SUB_UHBOX_SUB_TML"] : 0);
            SUBASS_RESULT.Add("SUB_MH_051", PartItem.CpgTool ? 1 : 0);
            // Portable items copy tmlMap's SUB_MH_0551..0554 into SUB_MH_052..055. The result keys
            // named SUB_MH_0551..0554 added right after are fixed at 0 and are separate from the
            // tmlMap values read here.
            SUBASS_RESULT.Add("SUB_MH_052", PartItem.Portable ? tmlMap["SUB_MH_0551"] : 0);
            SUBASS_RESULT.Add("SUB_MH_053", PartItem.Portable ? tmlMap["SUB_MH_0552"] : 0);
            SUBASS_RESULT.Add("SUB_MH_054", PartItem.Portable ? tmlMap["SUB_MH_0553"] : 0);
            SUBASS_RESULT.Add("SUB_MH_055", PartItem.Portable ? tmlMap["SUB_MH_0554"] : 0);

            SUBASS_RESULT.Add("SUB_MH_0551", 0);
            SUBASS_RESULT.Add("SUB_MH_0552", 0);
            SUBASS_RESULT.Add("SUB_MH_0553", 0);
            SUBASS_RESULT.Add("SUB_MH_0554", 0);

            SUBASS_RESULT.Add("SUB_MH_056", 0);
            // SUB_MH_057 through SUB_MH_080 are copied by identical name from the sub man-hour
            // map, so that map must carry each of these names.
            SUBASS_RESULT.Add("SUB_MH_057", SUB_MAN_HOUR["SUB_MH_057"]);
            SUBASS_RESULT.Add("SUB_MH_058", SUB_MAN_HOUR["SUB_MH_058"]);
            SUBASS_RESULT.Add("SUB_MH_059", SUB_MAN_HOUR["SUB_MH_059"]);
            SUBASS_RESULT.Add("SUB_MH_060", SUB_MAN_HOUR["SUB_MH_060"]);
            SUBASS_RESULT.Add("SUB_MH_061", SUB_MAN_HOUR["SUB_MH_061"]);
            SUBASS_RESULT.Add("SUB_MH_062", SUB_MAN_HOUR["SUB_MH_062"]);
            SUBASS_RESULT.Add("SUB_MH_063", SUB_MAN_HOUR["SUB_MH_063"]);
            SUBASS_RESULT.Add("SUB_MH_064", SUB_MAN_HOUR["SUB_MH_064"]);
            SUBASS_RESULT.Add("SUB_MH_065", SUB_MAN_HOUR["SUB_MH_065"]);
            SUBASS_RESULT.Add("SUB_MH_066", SUB_MAN_HOUR["SUB_MH_066"]);
            SUBASS_RESULT.Add("SUB_MH_067", SUB_MAN_HOUR["SUB_MH_067"]);
            SUBASS_RESULT.Add("SUB_MH_068", SUB_MAN_HOUR["SUB_MH_068"]);
            SUBASS_RESULT.Add("SUB_MH_069", SUB_MAN_HOUR["SUB_MH_069"]);
            SUBASS_RESULT.Add("SUB_MH_070", SUB_MAN_HOUR["SUB_MH_070"]);
            SUBASS_RESULT.Add("SUB_MH_071", SUB_MAN_HOUR["SUB_MH_071"]);
            SUBASS_RESULT.Add("SUB_MH_072", SUB_MAN_HOUR["SUB_MH_072"]);
            SUBASS_RESULT.Add("SUB_MH_073", SUB_MAN_HOUR["SUB_MH_073"]);
            SUBASS_RESULT.Add("SUB_MH_074", SUB_MAN_HOUR["SUB_MH_074"]);
            SUBASS_RESULT.Add("SUB_MH_075", SUB_MAN_HOUR["SUB_MH_075"]);
            SUBASS_RESULT.Add("SUB_MH_076", SUB_MAN_HOUR["SUB_MH_076"]);
            SUBASS_RESULT.Add("SUB_MH_077", SUB_MAN_HOUR["SUB_MH_077"]);
            SUBASS_RESULT.Add("SUB_MH_078", SUB_MAN_HOUR["SUB_MH_078"]);
            SUBASS_RESULT.Add("SUB_MH_079", SUB_MAN_HOUR["SUB_MH_079"]);
            SUBASS_RESULT.Add("SUB_MH_080", SUB_MAN_HOUR["SUB_MH_080"]);
            // SUB_MH_081 comes from the material map instead, and SUB_MH_084 repeats SUB_MH_009's
            // UHBOX_CNT. No SUB_MH_085 key is added.
            SUBASS_RESULT.Add("SUB_MH_081", usgMatMap["C_TERMINAL_RING_COMBINATION"]);
            SUBASS_RESULT.Add("SUB_MH_082", SUB_MAN_HOUR["SUB_MH_082"]);
            SUBASS_RESULT.Add("SUB_MH_083", SUB_MAN_HOUR["SUB_MH_083"]);
            SUBASS_RESULT.Add("SUB_MH_084", usgMatMap["UHBOX_CNT"]);
            // getSubPackage works on the same binding list. It supplies SUB_MH_086..097 and the
            // UHBOX_FST_GP and UHBOX_OTH_GP values read later by ASS_MH_005..007.
            Dictionary<string, double> SUBPack = getSubPackage(ptnDWG, subBndLst);

            SUBASS_RESULT.Add("SUB_MH_086", SUBPack["SUB_MH_086"]);
            SUBASS_RESULT.Add("SUB_MH_087", SUBPack["SUB_MH_087"]);
            // When the second value exceeds 450, this subtracts 450 for each unit of the first.
            // For example, SUB_MH_087 = 1000 with SUB_MH_086 = 2 gives 1000 - 900 = 100, and a
            // value of 450 or less gives 0. The same rule applies to the 089/090, 093/094 and
            // 096/097 pairs, and the result drops below 0 when the first value times 450 exceeds
            // the second.
            SUBASS_RESULT.Add("SUB_MH_088", SUBASS_RESULT["SUB_MH_087"] > 450 ? SUBASS_RESULT["SUB_MH_087"] - SUBASS_RESULT["SUB_MH_086"] * 450 : 0);
            SUBASS_RESULT.Add("SUB_MH_089", SUBPack["SUB_MH_089"]);
            SUBASS_RESULT.Add("SUB_MH_090", SUBPack["SUB_MH_090"]);
            SUBASS_RESULT.Add("SUB_MH_091", SUBASS_RESULT["SUB_MH_090"] > 450 ? SUBASS_RESULT["SUB_MH_090"] - SUBASS_RESULT["SUB_MH_089"] * 450 : 0);

            // SUB_MH_092 is 0 unless the part uses the vinyl pack option.
            SUBASS_RESULT.Add("SUB_MH_092", vinylPack ? SUBPack["SUB_MH_092"] : 0);

            SUBASS_RESULT.Add("SUB_MH_093", SUBPack["SUB_MH_093"]);
            SUBASS_RESULT.Add("SUB_MH_094", SUBPack["SUB_MH_094"]);
            SUBASS_RESULT.Add("SUB_MH_095", SUBASS_RESULT["SUB_MH_094"] > 450 ? SUBASS_RESULT["SUB_MH_094"] - SUBASS_RESULT["SUB_MH_093"] * 450 : 0);

            SUBASS_RESULT.Add("SUB_MH_096", SUBPack["SUB_MH_096"]);
            SUBASS_RESULT.Add("SUB_MH_097", SUBPack["SUB_MH_097"]);
            SUBASS_RESULT.Add("SUB_MH_098", SUBASS_RESULT["SUB_MH_097"] > 450 ? SUBASS_RESULT["SUB_MH_097"] - SUBASS_RESULT["SUB_MH_096"] * 450 : 0);
            // SUB_MH_099..104 are fixed at 0, and SUB_MH_105 and 106 at 1.
            SUBASS_RESULT.Add("SUB_MH_099", 0); // 표준 작업시간 분석
            SUBASS_RESULT.Add("SUB_MH_100", 0); // 표준 작업시간 분석
            SUBASS_RESULT.Add("SUB_MH_101", 0); // 표준 작업시간 분석
            SUBASS_RESULT.Add("SUB_MH_102", 0); // 표준 작업시간 분석
            SUBASS_RESULT.Add("SUB_MH_103", 0); // 표준 작업시간 분석
            SUBASS_RESULT.Add("SUB_MH_104", 0); // 표준 작업시간 분석
            SUBASS_RESULT.Add("SUB_MH_105", 1); // 표준 작업시간 분석
            SUBASS_RESULT.Add("SUB_MH_106", 1); // 표준 작업시간 분석

            // Each of these helpers returns a map read below by exact key. Values copied from
            // cutting and prtMap also reach the sums at the end through the ASS_MH_* keys that
            // hold them.
            Dictionary<string, double> cutting = chkBStrapCutting(ptnDWG);
            Dictionary<string, double> hookWireMap = getHookWireConn(ptnDWG, subBndLst);
            Dictionary<string, double> earthMap = getEarthMap(ptnSubData);
            Dictionary<string, double> feederMap = getTapeTubeMap(ptnDWG);
            Dictionary<string, double> prtMap = getPrtMap(ptnDWG);

            // NORMAL_PACKAGING is true when airbagItem is 2 or itemClass is 4. airbagItem is read
            // here but not assigned in this method, so it must already hold this part's value.
            // Many keys from ASS_MH_2421 on test this flag, and ASS_MH_279..285 and ASS_MH_379 are
            // nonzero only when it is set.
            bool NORMAL_PACKAGING = airbagItem == 2 || itemClass > 3;

            // ASS_TML totals the four ASS_* terminal categories. It is reused in ASS_MH_004 (plus
            // the airbag insertion points), ASS_MH_258 and 273, and the stdBFtrap keys
            // ASS_MH_27824 and 27840.
            var ASS_TML = tmlMap["ASS_NORMAL_SUB_TML"] + tmlMap["ASS_SEAL_SUB_TML"] + tmlMap["ASS_UHBOX_SUB_TML"] + tmlMap["ASS_SMALL_SUB_TML"];

            // ASS_MH_000 and ASS_MH_146 both mirror the MES scan option as 1 or 0.
            SUBASS_RESULT.Add("ASS_MH_000", mesScan ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_001", hookWireMap["ASS_MH_001"]);
            SUBASS_RESULT.Add("ASS_MH_002", hookWireMap["ASS_MH_002"]);
            SUBASS_RESULT.Add("ASS_MH_003", hookWireMap["ASS_MH_003"]);
            SUBASS_RESULT.Add("ASS_MH_004", ASS_TML + airbagData.AssInsPt);

            // ASS_MH_005 adds SUB_MH_089 to UHBOX_FST_GP, and ASS_MH_006 does the same with
            // SUB_MH_092 when the vinyl pack option is on. ASS_MH_007 adds SUB_MH_086 to
            // UHBOX_OTH_GP.
            SUBASS_RESULT.Add("ASS_MH_005", SUBPack["SUB_MH_089"] + SUBPack["UHBOX_FST_GP"]);
            SUBASS_RESULT.Add("ASS_MH_006", vinylPack ? SUBPack["SUB_MH_092"] + SUBPack["UHBOX_FST_GP"] : 0);
            SUBASS_RESULT.Add("ASS_MH_007", SUBPack["SUB_MH_086"] + SUBPack["UHBOX_OTH_GP"]);

            SUBASS_RESULT.Add("ASS_MH_008", hookWireMap["ASS_MH_008"]);
            SUBASS_RESULT.Add("ASS_MH_0081", hookWireMap["ASS_MH_0081"]);

            // ASS_MH_009 and 010 are fixed at 0.
            SUBASS_RESULT.Add("ASS_MH_009", 0);
            SUBASS_RESULT.Add("ASS_MH_010", 0);

            // ASS_MH_011 adds the airbag earth, ECU and normal connector counts, and it is later
            // part of ASS_MH_147.
            SUBASS_RESULT.Add("ASS_MH_011", airbagData.ConnEarth + airbagData.ConnECU + airbagData.ConnNormal);
            SUBASS_RESULT.Add("ASS_MH_012", airbagData.subPoints);
            SUBASS_RESULT.Add("ASS_MH_013", airbagSub ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_014", airbagData.sumOfSegLength);
            // Three values scale the same A_CABLE_FEEDER_ count. With 2 feeders, ASS_MH_015 = 4,
            // ASS_MH_016 = 2 and ASS_MH_017 = 2 * 3 * 1000 = 6000.
            SUBASS_RESULT.Add("ASS_MH_015", usgMatMap["A_CABLE_FEEDER_"] * 2);
            SUBASS_RESULT.Add("ASS_MH_016", usgMatMap["A_CABLE_FEEDER_"]);
            SUBASS_RESULT.Add("ASS_MH_017", usgMatMap["A_CABLE_FEEDER_"] * 3 * 1000);
            SUBASS_RESULT.Add("ASS_MH_018", tmlMap["ASS_CONN_SUB_CNT"]);
            // ASS_MH_019..022 add the airbag data's matching sub terminal count to each ASS_*
            // terminal category.
            SUBASS_RESULT.Add("ASS_MH_019", tmlMap["ASS_NORMAL_SUB_TML"] + airbagData.subNormal);
            SUBASS_RESULT.Add("ASS_MH_020", tmlMap["ASS_SEAL_SUB_TML"] + airbagData.subSeal);
            SUBASS_RESULT.Add("ASS_MH_021", tmlMap["ASS_UHBOX_SUB_TML"] + airbagData.subUHBOX);
            SUBASS_RESULT.Add("ASS_MH_022", tmlMap["ASS_SMALL_SUB_TML"] + airbagData.subSmall);

            SUBASS_RESULT.Add("ASS_MH_023", earthMap["ASS_MH_023"]);
            SUBASS_RESULT.Add("ASS_MH_024", earthMap["ASS_MH_024"]);
            SUBASS_RESULT.Add("ASS_MH_025", earthMap["ASS_MH_025"]);

            SUBASS_RESULT.Add("ASS_MH_026", SUB_MAN_HOUR["ASS_MH_026"]);
            SUBASS_RESULT.Add("ASS_MH_027", SUB_MAN_HOUR["ASS_MH_027"]);
            SUBASS_RESULT.Add("ASS_MH_028", SUB_MAN_HOUR["ASS_MH_028"]);

            // Keys from ASS_MH_029 to ASS_MH_107 come from feederMap by identical name, except
            // ASS_MH_059, which counts _allMTape, and ASS_MH_073, 080..083, 108 and 109, which
            // come from usgMatMap.
            SUBASS_RESULT.Add("ASS_MH_029", feederMap["ASS_MH_029"]);
            SUBASS_RESULT.Add("ASS_MH_030", feederMap["ASS_MH_030"]);
            SUBASS_RESULT.Add("ASS_MH_031", feederMap["ASS_MH_031"]);
            SUBASS_RESULT.Add("ASS_MH_032", feederMap["ASS_MH_032"]);
            SUBASS_RESULT.Add("ASS_MH_033", feederMap["ASS_MH_033"]);
            SUBASS_RESULT.Add("ASS_MH_034", feederMap["ASS_MH_034"]);
            SUBASS_RESULT.Add("ASS_MH_035", feederMap["ASS_MH_035"]);
            SUBASS_RESULT.Add("ASS_MH_036", feederMap["ASS_MH_036"]);
            SUBASS_RESULT.Add("ASS_MH_037", feederMap["ASS_MH_037"]);
            SUBASS_RESULT.Add("ASS_MH_038", feederMap["ASS_MH_038"]);
            SUBASS_RESULT.Add("ASS_MH_039", feederMap["ASS_MH_039"]);
            SUBASS_RESULT.Add("ASS_MH_040", feederMap["ASS_MH_040"]);
            SUBASS_RESULT.Add("ASS_MH_041", feederMap["ASS_MH_041"]);
            SUBASS_RESULT.Add("ASS_MH_042", feederMap["ASS_MH_042"]);
            SUBASS_RESULT.Add("ASS_MH_043", feederMap["ASS_MH_043"]);
            SUBASS_RESULT.Add("ASS_MH_044", feederMap["ASS_MH_044"]);
            SUBASS_RESULT.Add("ASS_MH_045", feederMap["ASS_MH_045"]);
            SUBASS_RESULT.Add("ASS_MH_046", feederMap["ASS_MH_046"]);
            SUBASS_RESULT.Add("ASS_MH_047", feederMap["ASS_MH_047"]);
            SUBASS_RESULT.Add("ASS_MH_048", feederMap["ASS_MH_048"]);
            SUBASS_RESULT.Add("ASS_MH_049", feederMap["ASS_MH_049"]);
            SUBASS_RESULT.Add("ASS_MH_050", feederMap["ASS_MH_050"]);
            SUBASS_RESULT.Add("ASS_MH_051", feederMap["ASS_MH_051"]);
            SUBASS_RESULT.Add("ASS_MH_052", feederMap["ASS_MH_052"]);
            SUBASS_RESULT.Add("ASS_MH_053", feederMap["ASS_MH_053"]);
            SUBASS_RESULT.Add("ASS_MH_054", feederMap["ASS_MH_054"]);
            SUBASS_RESULT.Add("ASS_MH_055", feederMap["ASS_MH_055"]);
            SUBASS_RESULT.Add("ASS_MH_056", feederMap["ASS_MH_056"]);
            SUBASS_RESULT.Add("ASS_MH_057", feederMap["ASS_MH_057"]);
            SUBASS_RESULT.Add("ASS_MH_058", feederMap["ASS_MH_058"]);
            // Counts the marking tapes fetched at the start, giving 0 when none are assigned.
            SUBASS_RESULT.Add("ASS_MH_059", _allMTape.Count());
            SUBASS_RESULT.Add("ASS_MH_060", feederMap["ASS_MH_060"]);
            SUBASS_RESULT.Add("ASS_MH_061", feederMap["ASS_MH_061"]);
            SUBASS_RESULT.Add("ASS_MH_062", feederMap["ASS_MH_062"]);
            SUBASS_RESULT.Add("ASS_MH_063", feederMap["ASS_MH_063"]);
            SUBASS_RESULT.Add("ASS_MH_064", feederMap["ASS_MH_064"]);
            SUBASS_RESULT.Add("ASS_MH_065", feederMap["ASS_MH_065"]);
            SUBASS_RESULT.Add("ASS_MH_066", feederMap["ASS_MH_066"]);
            SUBASS_RESULT.Add("ASS_MH_067", feederMap["ASS_MH_067"]);
            SUBASS_RESULT.Add("ASS_MH_068", feederMap["ASS_MH_068"]);
            SUBASS_RESULT.Add("ASS_MH_069", feederMap["ASS_MH_069"]);
            SUBASS_RESULT.Add("ASS_MH_070", feederMap["ASS_MH_070"]);
            SUBASS_RESULT.Add("ASS_MH_071", feederMap["ASS_MH_071"]);
            SUBASS_RESULT.Add("ASS_MH_072", feederMap["ASS_MH_072"]);
            SUBASS_RESULT.Add("ASS_MH_073", usgMatMap["A_PAD_BUS_CIRCLE"]);
            SUBASS_RESULT.Add("ASS_MH_074", feederMap["ASS_MH_074"]);
            SUBASS_RESULT.Add("ASS_MH_075", feederMap["ASS_MH_075"]);
            SUBASS_RESULT.Add("ASS_MH_076", feederMap["ASS_MH_076"]);
            SUBASS_RESULT.Add("ASS_MH_077", feederMap["ASS_MH_077"]);
            SUBASS_RESULT.Add("ASS_MH_078", feederMap["ASS_MH_078"]);
            SUBASS_RESULT.Add("ASS_MH_079", feederMap["ASS_MH_079"]);
            SUBASS_RESULT.Add("ASS_MH_080", usgMatMap["A_POLE_PLASTIC_NORMAL"]);
            SUBASS_RESULT.Add("ASS_MH_081", usgMatMap["GASKET_FRONT"]);
            SUBASS_RESULT.Add("ASS_MH_082", usgMatMap["GASKET_REAR"]);
            SUBASS_RESULT.Add("ASS_MH_083", usgMatMap["CONVEYOR"]);
            SUBASS_RESULT.Add("ASS_MH_084", feederMap["ASS_MH_084"]);
            SUBASS_RESULT.Add("ASS_MH_085", feederMap["ASS_MH_085"]);
            SUBASS_RESULT.Add("ASS_MH_086", feederMap["ASS_MH_086"]);
            SUBASS_RESULT.Add("ASS_MH_087", feederMap["ASS_MH_087"]);
            SUBASS_RESULT.Add("ASS_MH_088", feederMap["ASS_MH_088"]);
            SUBASS_RESULT.Add("ASS_MH_089", feederMap["ASS_MH_089"]);
            SUBASS_RESULT.Add("ASS_MH_090", feederMap["ASS_MH_090"]);
            SUBASS_RESULT.Add("ASS_MH_091", feederMap["ASS_MH_091"]);
            SUBASS_RESULT.Add("ASS_MH_092", feederMap["ASS_MH_092"]);
            SUBASS_RESULT.Add("ASS_MH_093", feederMap["ASS_MH_093"]);
            SUBASS_RESULT.Add("ASS_MH_094", feederMap["ASS_MH_094"]);
            SUBASS_RESULT.Add("ASS_MH_095", feederMap["ASS_MH_095"]);
            SUBASS_RESULT.Add("ASS_MH_096", feederMap["ASS_MH_096"]);
            SUBASS_RESULT.Add("ASS_MH_097", feederMap["ASS_MH_097"]);
            SUBASS_RESULT.Add("ASS_MH_098", feederMap["ASS_MH_098"]);
            SUBASS_RESULT.Add("ASS_MH_099", feederMap["ASS_MH_099"]);
            SUBASS_RESULT.Add("ASS_MH_100", feederMap["ASS_MH_100"]);
            SUBASS_RESULT.Add("ASS_MH_101", feederMap["ASS_MH_101"]);
            SUBASS_RESULT.Add("ASS_MH_102", feederMap["ASS_MH_102"]);
            SUBASS_RESULT.Add("ASS_MH_103", feederMap["ASS_MH_103"]);
            SUBASS_RESULT.Add("ASS_MH_104", feederMap["ASS_MH_104"]);
            SUBASS_RESULT.Add("ASS_MH_105", feederMap["ASS_MH_105"]);
            SUBASS_RESULT.Add("ASS_MH_106", feederMap["ASS_MH_106"]);
            SUBASS_RESULT.Add("ASS_MH_107", feederMap["ASS_MH_107"]);
            SUBASS_RESULT.Add("ASS_MH_108", usgMatMap["A_EPDM_RUBBER_"]);
            SUBASS_RESULT.Add("ASS_MH_109", usgMatMap["ASS_MH_109"]);

            // ASS_MH_110..125 come from the sub man-hour map. The entries gated by !clipChecker
            // (117, 118, 122..124) and the material counts 126..129 drop to 0 when clips are used.
            // The same four material counts reappear as ASS_MH_231..234 only when clips are used.
            SUBASS_RESULT.Add("ASS_MH_110", SUB_MAN_HOUR["ASS_MH_110"]);
            SUBASS_RESULT.Add("ASS_MH_111", SUB_MAN_HOUR["ASS_MH_111"]);
            SUBASS_RESULT.Add("ASS_MH_112", SUB_MAN_HOUR["ASS_MH_112"]);
            SUBASS_RESULT.Add("ASS_MH_113", SUB_MAN_HOUR["ASS_MH_113"]);
            SUBASS_RESULT.Add("ASS_MH_114", SUB_MAN_HOUR["ASS_MH_114"]);
            SUBASS_RESULT.Add("ASS_MH_115", SUB_MAN_HOUR["ASS_MH_115"]);
            SUBASS_RESULT.Add("ASS_MH_116", SUB_MAN_HOUR["ASS_MH_116"]);
            SUBASS_RESULT.Add("ASS_MH_117", !clipChecker ? SUB_MAN_HOUR["ASS_MH_117"] : 0);
            SUBASS_RESULT.Add("ASS_MH_1171", SUB_MAN_HOUR["ASS_MH_1171"]);
            // ASS_MH_1172 adds the cutting map's value to the sub map's value under the same key,
            // and ASS_MH_27823 repeats this sum.
            SUBASS_RESULT.Add("ASS_MH_1172", SUB_MAN_HOUR["ASS_MH_1172"] + cutting["ASS_MH_1172"]);
            SUBASS_RESULT.Add("ASS_MH_119", SUB_MAN_HOUR["ASS_MH_119"]);
            SUBASS_RESULT.Add("ASS_MH_120", SUB_MAN_HOUR["ASS_MH_120"]);
            SUBASS_RESULT.Add("ASS_MH_121", SUB_MAN_HOUR["ASS_MH_121"]);
            // ASS_MH_118 is added after 119..121. Insertion order does not matter for the indexer
            // lookups in the sums at the end, only that each key is added once.
            SUBASS_RESULT.Add("ASS_MH_118", !clipChecker ? SUB_MAN_HOUR["ASS_MH_118"] : 0);
            SUBASS_RESULT.Add("ASS_MH_122", !clipChecker ? SUB_MAN_HOUR["ASS_MH_122"] : 0);
            SUBASS_RESULT.Add("ASS_MH_123", !clipChecker ? SUB_MAN_HOUR["ASS_MH_123"] : 0);
            SUBASS_RESULT.Add("ASS_MH_124", !clipChecker ? SUB_MAN_HOUR["ASS_MH_124"] : 0);
            SUBASS_RESULT.Add("ASS_MH_125", SUB_MAN_HOUR["ASS_MH_125"]);
            SUBASS_RESULT.Add("ASS_MH_126", !clipChecker ? usgMatMap["ASS_MH_126"] : 0);
            SUBASS_RESULT.Add("ASS_MH_127", !clipChecker ? usgMatMap["ASS_MH_127"] : 0);
            SUBASS_RESULT.Add("ASS_MH_128", !clipChecker ? usgMatMap["ASS_MH_128"] : 0);
            SUBASS_RESULT.Add("ASS_MH_129", !clipChecker ? usgMatMap["ASS_MH_129"] : 0);
            SUBASS_RESULT.Add("ASS_MH_130", usgMatMap["ASS_MH_130"]);
            SUBASS_RESULT.Add("ASS_MH_131", usgMatMap["ASS_MH_131"]);
            SUBASS_RESULT.Add("ASS_MH_132", prtMap["ASS_MH_132"]);
            SUBASS_RESULT.Add("ASS_MH_133", usgMatMap["A_COVER_MULTI_NORMAL"]);
            SUBASS_RESULT.Add("ASS_MH_134", usgMatMap["A_COVER_RECOVERY"]);
            SUBASS_RESULT.Add("ASS_MH_135", cutting["ASS_MH_135"]);
            SUBASS_RESULT.Add("ASS_MH_136", cutting["ASS_MH_136"]);
            // ASS_MH_137..143 are fixed at 0, yet they are still read by the sums at the end, so
            // they must be added.
            SUBASS_RESULT.Add("ASS_MH_137", 0);
            SUBASS_RESULT.Add("ASS_MH_138", 0);
            SUBASS_RESULT.Add("ASS_MH_139", 0);
            SUBASS_RESULT.Add("ASS_MH_140", 0);
            SUBASS_RESULT.Add("ASS_MH_141", 0);
            SUBASS_RESULT.Add("ASS_MH_142", 0);
            SUBASS_RESULT.Add("ASS_MH_143", 0);
            SUBASS_RESULT.Add("ASS_MH_144", usgMatMap["ASS_MH_144"]);
            SUBASS_RESULT.Add("ASS_MH_145", usgMatMap["ASS_MH_145"]);
            // The entry after this one, ASS_MH_147, sums ASS_MH_001..003 and ASS_MH_011 read back
            // from the result, so it must stay after those Adds. ASS_MH_1471 mirrors the ERJB
            // flag.
            SUBASS_RESULT.Add("ASS_MH_146", mesScan ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_147", (
                SUBASS_RESULT["ASS_MH_001"] +
                SUBASS_RESULT["ASS_MH_002"] +
                SUBASS_RESULT["ASS_MH_003"] +
                SUBASS_RESULT["ASS_MH_011"]));
            //ERJB 그로멧 Eco 물류 체크
            SUBASS_RESULT.Add("ASS_MH_1471", ERJB ? 1 : 0);
            // ASS_MH_148..150 flag the item class. ASS_MH_150 uses >= 3, so it is also 1 for
            // itemClass 4, and all three are 0 for itemClass 0.
            SUBASS_RESULT.Add("ASS_MH_148", itemClass == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_149", itemClass == 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_150", (itemClass >= 3) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_157", SUB_MAN_HOUR["ASS_MH_157"]);
            // ASS_MH_1571 and ASS_MH_1661 use the same test: a positive sub-map ASS_MH_157
            // together with ERJB.
            SUBASS_RESULT.Add("ASS_MH_1571", (SUB_MAN_HOUR["ASS_MH_157"] > 0 && ERJB) ? 1 : 0);

            // ASS_MH_158 and ASS_MH_160 hold the same sum of the A_BRACKET_INSERT_GROMMET and
            // A_PROTECTOR_DASHGROMMET counts.
            SUBASS_RESULT.Add("ASS_MH_158", usgMatMap["A_BRACKET_INSERT_GROMMET"] + usgMatMap["A_PROTECTOR_DASHGROMMET"]);
            SUBASS_RESULT.Add("ASS_MH_159", SUB_MAN_HOUR["ASS_MH_159"]);
            SUBASS_RESULT.Add("ASS_MH_160", usgMatMap["A_BRACKET_INSERT_GROMMET"] + usgMatMap["A_PROTECTOR_DASHGROMMET"]);
            SUBASS_RESULT.Add("ASS_MH_161", SUB_MAN_HOUR["ASS_MH_161"]);
            SUBASS_RESULT.Add("ASS_MH_162", SUB_MAN_HOUR["ASS_MH_162"]);

            SUBASS_RESULT.Add("ASS_MH_163", cutting["ASS_MH_163"]);
            SUBASS_RESULT.Add("ASS_MH_164", cutting["ASS_MH_164"]);
            SUBASS_RESULT.Add("ASS_MH_165", cutting["ASS_MH_165"]);

            // ASS_MH_166 is fixed at 0 but is read by the sums at the end.
            SUBASS_RESULT.Add("ASS_MH_166", 0);
            SUBASS_RESULT.Add("ASS_MH_1661", (SUB_MAN_HOUR["ASS_MH_157"] > 0 && ERJB) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_167", SUB_MAN_HOUR["ASS_MH_167"]);

            // ASS_MH_168..201 come from prtMap, except 192 and 193, which come from the cutting
            // map. Several of them feed the sums at the end, so getPrtMap must supply each of
            // these names.
            SUBASS_RESULT.Add("ASS_MH_168", prtMap["ASS_MH_168"]);
            SUBASS_RESULT.Add("ASS_MH_169", prtMap["ASS_MH_169"]);
            SUBASS_RESULT.Add("ASS_MH_170", prtMap["ASS_MH_170"]);
            SUBASS_RESULT.Add("ASS_MH_171", prtMap["ASS_MH_171"]);
            SUBASS_RESULT.Add("ASS_MH_172", prtMap["ASS_MH_172"]);
            SUBASS_RESULT.Add("ASS_MH_173", prtMap["ASS_MH_173"]);
            SUBASS_RESULT.Add("ASS_MH_174", prtMap["ASS_MH_174"]);
            SUBASS_RESULT.Add("ASS_MH_175", prtMap["ASS_MH_175"]);
            SUBASS_RESULT.Add("ASS_MH_176", prtMap["ASS_MH_176"]);
            SUBASS_RESULT.Add("ASS_MH_177", prtMap["ASS_MH_177"]);
            SUBASS_RESULT.Add("ASS_MH_178", prtMap["ASS_MH_178"]);
            SUBASS_RESULT.Add("ASS_MH_179", prtMap["ASS_MH_179"]);
            SUBASS_RESULT.Add("ASS_MH_180", prtMap["ASS_MH_180"]);
            SUBASS_RESULT.Add("ASS_MH_181", prtMap["ASS_MH_181"]);
            SUBASS_RESULT.Add("ASS_MH_182", prtMap["ASS_MH_182"]);
            SUBASS_RESULT.Add("ASS_MH_183", prtMap["ASS_MH_183"]);
            SUBASS_RESULT.Add("ASS_MH_184", prtMap["ASS_MH_184"]);
            SUBASS_RESULT.Add("ASS_MH_185", prtMap["ASS_MH_185"]);
            SUBASS_RESULT.Add("ASS_MH_186", prtMap["ASS_MH_186"]);
            SUBASS_RESULT.Add("ASS_MH_187", prtMap["ASS_MH_187"]);
            SUBASS_RESULT.Add("ASS_MH_188", prtMap["ASS_MH_188"]);
            SUBASS_RESULT.Add("ASS_MH_189", prtMap["ASS_MH_189"]);
            SUBASS_RESULT.Add("ASS_MH_190", prtMap["ASS_MH_190"]);
            SUBASS_RESULT.Add("ASS_MH_191", prtMap["ASS_MH_191"]);

            SUBASS_RESULT.Add("ASS_MH_192", cutting["ASS_MH_192"]);
            SUBASS_RESULT.Add("ASS_MH_193", cutting["ASS_MH_193"]);

            SUBASS_RESULT.Add("ASS_MH_194", prtMap["ASS_MH_194"]);
            SUBASS_RESULT.Add("ASS_MH_195", prtMap["ASS_MH_195"]);
            SUBASS_RESULT.Add("ASS_MH_196", prtMap["ASS_MH_196"]);
            SUBASS_RESULT.Add("ASS_MH_197", prtMap["ASS_MH_197"]);
            SUBASS_RESULT.Add("ASS_MH_198", prtMap["ASS_MH_198"]);
            SUBASS_RESULT.Add("ASS_MH_199", prtMap["ASS_MH_199"]);
            SUBASS_RESULT.Add("ASS_MH_200", prtMap["ASS_MH_200"]);
            SUBASS_RESULT.Add("ASS_MH_201", prtMap["ASS_MH_201"]);

            // ASS_MH_202..216 are fixed at 0 and are added before getClipMap runs.
            SUBASS_RESULT.Add("ASS_MH_202", 0);
            SUBASS_RESULT.Add("ASS_MH_203", 0);
            SUBASS_RESULT.Add("ASS_MH_204", 0);
            SUBASS_RESULT.Add("ASS_MH_205", 0);
            SUBASS_RESULT.Add("ASS_MH_206", 0);
            SUBASS_RESULT.Add("ASS_MH_207", 0);
            SUBASS_RESULT.Add("ASS_MH_208", 0);
            SUBASS_RESULT.Add("ASS_MH_209", 0);
            SUBASS_RESULT.Add("ASS_MH_210", 0);
            SUBASS_RESULT.Add("ASS_MH_211", 0);
            SUBASS_RESULT.Add("ASS_MH_212", 0);
            SUBASS_RESULT.Add("ASS_MH_213", 0);
            SUBASS_RESULT.Add("ASS_MH_214", 0);
            SUBASS_RESULT.Add("ASS_MH_215", 0);
            SUBASS_RESULT.Add("ASS_MH_216", 0);
            // getClipMap receives the result dictionary as filled so far, so it can see every key
            // added above but none added below; moving an Add across this call changes what it can
            // read. Its values are used only when clipChecker is true.
            Dictionary<string, double> clipMap = getClipMap(ptnDWG, itemClass, SUBASS_RESULT);
            SUBASS_RESULT.Add("ASS_MH_217", clipChecker ? clipMap["ASS_MH_217"] : 0);
            SUBASS_RESULT.Add("ASS_MH_218", clipChecker ? clipMap["ASS_MH_218"] : 0);
            SUBASS_RESULT.Add("ASS_MH_219", clipChecker ? clipMap["ASS_MH_219"] : 0);
            SUBASS_RESULT.Add("ASS_MH_220", clipChecker ? clipMap["ASS_MH_220"] : 0);
            SUBASS_RESULT.Add("ASS_MH_2201", SUB_MAN_HOUR["SUB_MH_083"]);
            // Operator precedence makes this ERJB && ((217 + 218) > 0): the sum is compared first,
            // then combined with ERJB, and ?: applies last. ASS_MH_2426 repeats the same test.
            SUBASS_RESULT.Add("ASS_MH_2202", ERJB && SUBASS_RESULT["ASS_MH_217"] + SUBASS_RESULT["ASS_MH_218"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_221", clipChecker ? SUB_MAN_HOUR["CONN_BOX"] : 0);
            SUBASS_RESULT.Add("ASS_MH_222", clipChecker ? SUB_MAN_HOUR["CONN_ECU"] : 0);
            // ASS_MH_223 totals CONN_NORMAL, EARTH_POINT, ALL_GROMMET and prtMap's ALL_PRT.
            // ASS_MH_239 later adds prtMap's ASS_MH_185 to it, and that same value appears alone
            // as ASS_MH_224.
            SUBASS_RESULT.Add("ASS_MH_223", clipChecker ? SUB_MAN_HOUR["CONN_NORMAL"] + earthMap["EARTH_POINT"] + SUB_MAN_HOUR["ALL_GROMMET"] + prtMap["ALL_PRT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_224", clipChecker ? prtMap["ASS_MH_185"] : 0);
            SUBASS_RESULT.Add("ASS_MH_225", (clipChecker) ? clipMap["ASS_MH_225"] : 0);
            SUBASS_RESULT.Add("ASS_MH_226", clipChecker ? clipMap["ASS_MH_226"] : 0);
            // ASS_MH_2261 and the ASS_MH_226111..226125 keys are added whatever clipChecker is. Of
            // these, 226118 and 226119 come from the cutting map, and 226120..226122 are fixed at
            // 0.
            SUBASS_RESULT.Add("ASS_MH_2261", prtMap["ASS_MH_2261"]);
            SUBASS_RESULT.Add("ASS_MH_226111", prtMap["ASS_MH_226111"]);
            SUBASS_RESULT.Add("ASS_MH_226112", prtMap["ASS_MH_226112"]);
            SUBASS_RESULT.Add("ASS_MH_226113", prtMap["ASS_MH_226113"]);
            SUBASS_RESULT.Add("ASS_MH_226114", prtMap["ASS_MH_226114"]);
            SUBASS_RESULT.Add("ASS_MH_226115", prtMap["ASS_MH_226115"]);
            SUBASS_RESULT.Add("ASS_MH_226116", prtMap["ASS_MH_226116"]);
            SUBASS_RESULT.Add("ASS_MH_226117", prtMap["ASS_MH_226117"]);

            SUBASS_RESULT.Add("ASS_MH_226118", cutting["ASS_MH_226118"]);
            SUBASS_RESULT.Add("ASS_MH_226119", cutting["ASS_MH_226119"]);

            SUBASS_RESULT.Add("ASS_MH_226120", 0);
            SUBASS_RESULT.Add("ASS_MH_226121", 0);
            SUBASS_RESULT.Add("ASS_MH_226122", 0);

            SUBASS_RESULT.Add("ASS_MH_226123", prtMap["ASS_MH_226123"]);
            SUBASS_RESULT.Add("ASS_MH_226124", prtMap["ASS_MH_226124"]);
            SUBASS_RESULT.Add("ASS_MH_226125", prtMap["ASS_MH_226125"]);
            SUBASS_RESULT.Add("ASS_MH_227", 0);
            SUBASS_RESULT.Add("ASS_MH_228", 0);
            SUBASS_RESULT.Add("ASS_MH_229", 0);
            SUBASS_RESULT.Add("ASS_MH_230", 0);
            // These four copy the same material counts as ASS_MH_126..129 but under the opposite
            // clipChecker condition, so for any part at most one of the two groups is nonzero.
            SUBASS_RESULT.Add("ASS_MH_231", clipChecker ? usgMatMap["ASS_MH_126"] : 0);
            SUBASS_RESULT.Add("ASS_MH_232", clipChecker ? usgMatMap["ASS_MH_127"] : 0);
            SUBASS_RESULT.Add("ASS_MH_233", clipChecker ? usgMatMap["ASS_MH_128"] : 0);
            SUBASS_RESULT.Add("ASS_MH_234", clipChecker ? usgMatMap["ASS_MH_129"] : 0);
            SUBASS_RESULT.Add("ASS_MH_2341", packMaterial["ASS_MH_2341"]);
            SUBASS_RESULT.Add("ASS_MH_2342", packMaterial["ASS_MH_2342"]);
            // ASS_MH_235 starts at 0 and is overwritten near the end with KPPC_SUM or
            // HIVDCA_CKD_SUM when clipChecker is true. ASS_MH_2351 and 2352 stay 0.
            SUBASS_RESULT.Add("ASS_MH_235", 0);
            SUBASS_RESULT.Add("ASS_MH_2351", 0);
            SUBASS_RESULT.Add("ASS_MH_2352", 0);
            SUBASS_RESULT.Add("ASS_MH_236", clipChecker ? 1 : 0);
            // ASS_MH_237..239 read ASS_MH_221..223 back from the result, and those are already 0
            // without clips.
            SUBASS_RESULT.Add("ASS_MH_237", clipChecker ? SUBASS_RESULT["ASS_MH_221"] : 0);
            SUBASS_RESULT.Add("ASS_MH_238", clipChecker ? SUBASS_RESULT["ASS_MH_222"] : 0);
            SUBASS_RESULT.Add("ASS_MH_239", clipChecker ? SUBASS_RESULT["ASS_MH_223"] + prtMap["ASS_MH_185"] : 0);

            SUBASS_RESULT.Add("ASS_MH_2391", SUB_MAN_HOUR["SUB_MH_083"]);
            // Exact string matches on FbdSize set one of three flags when clips are used, and any
            // other size leaves all three at 0. FbdSize is touched only when clipChecker is true,
            // because && short-circuits.
            SUBASS_RESULT.Add("ASS_MH_240", clipChecker && PartItem.FbdSize.Equals("2440") ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_241", clipChecker && PartItem.FbdSize.Equals("3660") ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_242", clipChecker && PartItem.FbdSize.Equals("4880") ? 1 : 0);
            // Without NORMAL_PACKAGING these take the *_C variants of the male connector, dust
            // cap, vinyl bag and OPT tape counts. ASS_MH_382..386 later take the non-C variants
            // under the same condition.
            SUBASS_RESULT.Add("ASS_MH_2421", NORMAL_PACKAGING ? 0 : usgMatMap["A_MALE_CONN_C"]);
            SUBASS_RESULT.Add("ASS_MH_2422", NORMAL_PACKAGING ? 0 : usgMatMap["A_CAP_DUST_C"]);
            SUBASS_RESULT.Add("ASS_MH_2423", NORMAL_PACKAGING ? 0 : usgMatMap["A_BAG_VIYNE_C"]);
            SUBASS_RESULT.Add("ASS_MH_2424", 0);
            SUBASS_RESULT.Add("ASS_MH_2425", NORMAL_PACKAGING ? 0 : feederMap["OPT_TAPE_CNT_C"]);
            SUBASS_RESULT.Add("ASS_MH_2426", ERJB && SUBASS_RESULT["ASS_MH_217"] + SUBASS_RESULT["ASS_MH_218"] > 0 ? 1 : 0);
            // ASS_MH_243 and 244 repeat clipMap's 217 and 218 values under the same clipChecker
            // test as ASS_MH_217 and 218.
            SUBASS_RESULT.Add("ASS_MH_243", clipChecker ? clipMap["ASS_MH_217"] : 0);
            SUBASS_RESULT.Add("ASS_MH_244", clipChecker ? clipMap["ASS_MH_218"] : 0);
            SUBASS_RESULT.Add("ASS_MH_245", NORMAL_PACKAGING ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_246", NORMAL_PACKAGING ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_247", NORMAL_PACKAGING ? 0 : 1);
            // Nested ?: groups to the right, so this reads NORMAL_PACKAGING ? 0 : (airbagSub ? 1 :
            // 0), and airbagSub matters only when normal packaging is off. The itemClass flags
            // below follow the same shape.
            SUBASS_RESULT.Add("ASS_MH_248", NORMAL_PACKAGING ? 0 : airbagSub ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_249", NORMAL_PACKAGING ? 0 : itemClass == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_250", NORMAL_PACKAGING ? 0 : itemClass == 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_251", NORMAL_PACKAGING ? 0 : itemClass == 3 ? 1 : 0);
            // ASS_MH_252 reads SUB_MH_083 back from the result, which holds the sub map's
            // SUB_MH_083. ASS_MH_275 and 381 read the same value straight from the sub map.
            SUBASS_RESULT.Add("ASS_MH_252", NORMAL_PACKAGING ? 0 : SUBASS_RESULT["SUB_MH_083"]);
            // Reads ASS_MH_249..251 back, so it must follow them. It is 1 when ERJB is set, normal
            // packaging is off and itemClass is 1, 2 or 3; ASS_MH_2751 repeats the same test.
            SUBASS_RESULT.Add("ASS_MH_2521", ERJB && SUBASS_RESULT["ASS_MH_249"] + SUBASS_RESULT["ASS_MH_250"] + SUBASS_RESULT["ASS_MH_251"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_253", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["CONN_ECU"]);
            SUBASS_RESULT.Add("ASS_MH_254", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["CONN_BOX"]);
            SUBASS_RESULT.Add("ASS_MH_255", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["ALL_GROMMET"]);
            SUBASS_RESULT.Add("ASS_MH_256", NORMAL_PACKAGING ? 0 : earthMap["EARTH_POINT"]);
            SUBASS_RESULT.Add("ASS_MH_257", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["CONN_NORMAL"]);
            // Passes ASS_TML through only when airbagItem is 1, and ASS_MH_273 repeats this value.
            SUBASS_RESULT.Add("ASS_MH_258", NORMAL_PACKAGING ? 0 : airbagItem == 1 ? ASS_TML : 0);
            SUBASS_RESULT.Add("ASS_MH_259", 0);

            // ASS_MH_260..264 each receive the same sub-map ASS_MH_117 value. Unlike ASS_MH_117
            // itself, they are not gated by clipChecker.
            SUBASS_RESULT.Add("ASS_MH_260", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["ASS_MH_117"]);
            SUBASS_RESULT.Add("ASS_MH_261", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["ASS_MH_117"]);
            SUBASS_RESULT.Add("ASS_MH_262", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["ASS_MH_117"]);
            SUBASS_RESULT.Add("ASS_MH_263", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["ASS_MH_117"]);
            SUBASS_RESULT.Add("ASS_MH_264", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["ASS_MH_117"]);
            // These are case-sensitive substring tests on Item, and both "FRONT" and "FRNT" count.
            bool frontItem = PartItem.Item.Contains("FRONT") || PartItem.Item.Contains("FRNT");
            bool contItem = PartItem.Item.Contains("CONT") || PartItem.Item.Contains("CNT");
            SUBASS_RESULT.Add("ASS_MH_265", NORMAL_PACKAGING ? 0 : frontItem ? 1 : 0);
            // An item matching both tests counts as front only: "FRONT_CONT" gives ASS_MH_265 = 1
            // and ASS_MH_266 = 0.
            SUBASS_RESULT.Add("ASS_MH_266", NORMAL_PACKAGING ? 0 : contItem && !frontItem ? 1 : 0);
            // airbagItem 1 sets ASS_MH_267 and 0 sets ASS_MH_268. airbagItem 2 already forces
            // NORMAL_PACKAGING, so both are 0 for it.
            SUBASS_RESULT.Add("ASS_MH_267", NORMAL_PACKAGING ? 0 : airbagItem == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_268", NORMAL_PACKAGING ? 0 : airbagItem == 0 ? 1 : 0);
            // tmplength adds ECU, box and normal connectors, earth points and grommets; for
            // example, 2 + 1 + 4 + 3 + 0 = 10. It is reused under NORMAL_PACKAGING (ASS_MH_281),
            // per item class (270, 272, 2722) and under stdBFtrap (27838, 27839).
            var tmplength = SUB_MAN_HOUR["CONN_ECU"] + SUB_MAN_HOUR["CONN_BOX"] + earthMap["EARTH_POINT"] + SUB_MAN_HOUR["CONN_NORMAL"] + SUB_MAN_HOUR["ALL_GROMMET"];
            SUBASS_RESULT.Add("ASS_MH_269", NORMAL_PACKAGING ? 0 : itemClass == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_270", NORMAL_PACKAGING ? 0 : itemClass == 1 ? tmplength : 0);
            SUBASS_RESULT.Add("ASS_MH_271", NORMAL_PACKAGING ? 0 : itemClass == 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_272", NORMAL_PACKAGING ? 0 : itemClass == 2 ? tmplength : 0);
            // itemClass 4 already sets NORMAL_PACKAGING, so the > 2 tests here pass only for
            // itemClass 3.
            SUBASS_RESULT.Add("ASS_MH_2721", NORMAL_PACKAGING ? 0 : itemClass > 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_2722", NORMAL_PACKAGING ? 0 : itemClass > 2 ? tmplength : 0);
            SUBASS_RESULT.Add("ASS_MH_273", NORMAL_PACKAGING ? 0 : airbagItem == 1 ? ASS_TML : 0);
            // ASS_MH_274 is fixed at 0.
            SUBASS_RESULT.Add("ASS_MH_274", 0);

            SUBASS_RESULT.Add("ASS_MH_275", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["SUB_MH_083"]);
            SUBASS_RESULT.Add("ASS_MH_2751", ERJB && SUBASS_RESULT["ASS_MH_249"] + SUBASS_RESULT["ASS_MH_250"] + SUBASS_RESULT["ASS_MH_251"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_276", NORMAL_PACKAGING ? 0 : itemClass == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_277", NORMAL_PACKAGING ? 0 : itemClass == 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_278", NORMAL_PACKAGING ? 0 : itemClass == 3 ? 1 : 0);

            // stdBFtrap needs both itemClass 3 and StrChkType 3, while stdFtrap needs either one.
            // Only ASS_MH_27811 uses the wider stdFtrap. Every key through ASS_MH_27847 is 0 when
            // stdBFtrap is false, including ASS_MH_27833 after it is overwritten at the end.
            bool stdBFtrap = itemClass == 3 && StrChkType == 3;//SPP / BFS 일체형
            // For example, itemClass 3 with StrChkType 1 gives stdFtrap = true and stdBFtrap =
            // false.
            bool stdFtrap = itemClass == 3 || StrChkType == 3;  //STD / BFS 일체형
            SUBASS_RESULT.Add("ASS_MH_27811", stdFtrap ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27812", stdBFtrap ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27813", stdBFtrap ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27814", stdBFtrap ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27815", stdBFtrap && airbagSub ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27816", stdBFtrap ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27817", stdBFtrap ? SUBASS_RESULT["SUB_MH_083"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27818", stdBFtrap ? SUB_MAN_HOUR["CONN_ECU"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27819", stdBFtrap ? SUB_MAN_HOUR["CONN_BOX"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27820", stdBFtrap ? SUB_MAN_HOUR["ALL_GROMMET"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27821", stdBFtrap ? earthMap["EARTH_POINT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27822", stdBFtrap ? SUB_MAN_HOUR["CONN_NORMAL"] : 0);
            // Repeats the ASS_MH_1172 total (sub map plus cutting map) and adds the sub map's
            // ASS_MH_119..121.
            SUBASS_RESULT.Add("ASS_MH_27823", stdBFtrap ? SUB_MAN_HOUR["ASS_MH_1172"] + cutting["ASS_MH_1172"] + SUB_MAN_HOUR["ASS_MH_119"] + SUB_MAN_HOUR["ASS_MH_120"] + SUB_MAN_HOUR["ASS_MH_121"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27824", stdBFtrap ? ASS_TML : 0);
            SUBASS_RESULT.Add("ASS_MH_27825", 0);

            SUBASS_RESULT.Add("ASS_MH_27826", stdBFtrap ? SUB_MAN_HOUR["ASS_MH_117"] : 0);
            // These four flags are 1 only when stdBFtrap holds and the sub map's ASS_MH_117 is
            // positive.
            SUBASS_RESULT.Add("ASS_MH_27827", stdBFtrap && SUB_MAN_HOUR["ASS_MH_117"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27828", stdBFtrap && SUB_MAN_HOUR["ASS_MH_117"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27829", stdBFtrap && SUB_MAN_HOUR["ASS_MH_117"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27830", stdBFtrap && SUB_MAN_HOUR["ASS_MH_117"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27831", stdBFtrap ? packMaterial["ASS_MH_27831"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27832", stdBFtrap ? packMaterial["ASS_MH_27832"] : 0);
            // Both branches give 0, so ASS_MH_27833 stays 0 until BCBF_SUM is assigned to it at
            // the end for stdBFtrap parts.
            SUBASS_RESULT.Add("ASS_MH_27833", stdBFtrap ? 0 : 0);
            SUBASS_RESULT.Add("ASS_MH_27834", 0);
            SUBASS_RESULT.Add("ASS_MH_27835", 0);
            // Under stdBFtrap, airbagItem above 0 sets ASS_MH_27836 and exactly 0 sets
            // ASS_MH_27837, so for a non-negative airbagItem exactly one of them is 1.
            SUBASS_RESULT.Add("ASS_MH_27836", stdBFtrap && airbagItem > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27837", stdBFtrap && airbagItem == 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27838", stdBFtrap && tmplength > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_27839", stdBFtrap ? tmplength : 0);
            SUBASS_RESULT.Add("ASS_MH_27840", stdBFtrap ? ASS_TML : 0);
            SUBASS_RESULT.Add("ASS_MH_27841", 0);

            SUBASS_RESULT.Add("ASS_MH_27842", stdBFtrap ? usgMatMap["A_MALE_CONN_C"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27843", stdBFtrap ? usgMatMap["A_CAP_DUST_C"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27844", stdBFtrap ? usgMatMap["A_BAG_VIYNE_C"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27845", 0);
            SUBASS_RESULT.Add("ASS_MH_27846", stdBFtrap ? feederMap["OPT_TAPE_CNT_C"] : 0);
            SUBASS_RESULT.Add("ASS_MH_27847", stdBFtrap ? 1 : 0);
            //---------------------------------
            //          에어백 물류
            //---------------------------------
            SUBASS_RESULT.Add("ASS_MH_279", NORMAL_PACKAGING ? 1 : 0);
            // ASS_MH_279..285 are nonzero only under NORMAL_PACKAGING. They hold flags of 1,
            // tmplength in ASS_MH_281 and the sub map's ASS_MH_119..121 in ASS_MH_282. ASS_MH_283
            // is added as 0 and overwritten with PACKAGE_SUM near the end.
            SUBASS_RESULT.Add("ASS_MH_280", NORMAL_PACKAGING ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_281", NORMAL_PACKAGING ? tmplength : 0);
            SUBASS_RESULT.Add("ASS_MH_282", NORMAL_PACKAGING ? SUB_MAN_HOUR["ASS_MH_119"] + SUB_MAN_HOUR["ASS_MH_120"] + SUB_MAN_HOUR["ASS_MH_121"] : 0);
            SUBASS_RESULT.Add("ASS_MH_283", 0);
            SUBASS_RESULT.Add("ASS_MH_284", NORMAL_PACKAGING ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_285", NORMAL_PACKAGING ? 1 : 0);

            // NUT_CNT_IN_BOX drives this group. ASS_MH_286 and 293 are 1 for non-BATT items with
            // any nuts, and 287 and 294 for BATT items with any nuts. ASS_MH_288 and 290 copy the
            // count, and 289 and 291 split on the NutRunner option: a flag when it is set, the raw
            // count when it is not.
            SUBASS_RESULT.Add("ASS_MH_286", !battItem && packMaterial["NUT_CNT_IN_BOX"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_287", battItem && packMaterial["NUT_CNT_IN_BOX"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_2871", ERJB && packMaterial["NUT_CNT_IN_BOX"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_288", packMaterial["NUT_CNT_IN_BOX"]);
            SUBASS_RESULT.Add("ASS_MH_289", PartItem.NutRunner ? (packMaterial["NUT_CNT_IN_BOX"] > 0 ? 1 : 0) : 0);
            SUBASS_RESULT.Add("ASS_MH_290", packMaterial["NUT_CNT_IN_BOX"]);
            SUBASS_RESULT.Add("ASS_MH_291", !PartItem.NutRunner ? packMaterial["NUT_CNT_IN_BOX"] : 0);
            SUBASS_RESULT.Add("ASS_MH_292", packMaterial["NUT_CNT_IN_BOX"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_2921", ERJB && packMaterial["NUT_CNT_IN_BOX"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_293", !battItem && packMaterial["NUT_CNT_IN_BOX"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_294", battItem && packMaterial["NUT_CNT_IN_BOX"] > 0 ? 1 : 0);

            SUBASS_RESULT.Add("ASS_MH_295", usgMatMap["A_BOX_BODY_BATT"]);
            SUBASS_RESULT.Add("ASS_MH_296", usgMatMap["A_COVER_UPPER_BATT"]);
            // A_BOX_BODY_PCB drives ASS_MH_297..311, either as a 0/1 presence flag or as the raw
            // count. The ERJB variants 2971, 3021, 3041 and 3101 also require ERJB, while
            // ASS_MH_3091 has no ERJB test.
            SUBASS_RESULT.Add("ASS_MH_297", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_2971", ERJB && usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_298", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_299", usgMatMap["A_BOX_BODY_PCB"]);
            SUBASS_RESULT.Add("ASS_MH_300", usgMatMap["A_BOX_BODY_PCB"]);
            SUBASS_RESULT.Add("ASS_MH_301", usgMatMap["A_BOX_BODY_PCB"]);
            SUBASS_RESULT.Add("ASS_MH_302", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_3021", ERJB && usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_303", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_304", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_3041", ERJB && usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_305", usgMatMap["A_BOX_BODY_PCB"]);
            SUBASS_RESULT.Add("ASS_MH_306", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_307", usgMatMap["A_BOX_BODY_PCB"]);
            SUBASS_RESULT.Add("ASS_MH_308", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_309", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_3091", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_310", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_3101", ERJB && usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            SUBASS_RESULT.Add("ASS_MH_311", usgMatMap["A_BOX_BODY_PCB"] > 0 ? 1 : 0); //풀비전 사용시 
            // These fuse and relay values are 0 when the robot vision checker is chosen.
            // ASS_MH_312, 313 and 318 are 1 when any normal fuse, relay or multi fuse is counted.
            // ASS_MH_3121 and 3171 read ASS_MH_312 back, so they must follow it.
            SUBASS_RESULT.Add("ASS_MH_312", !visnRobotChk && (usgMatMap["A_FUSE_NORMAL"] + usgMatMap["A_RELAY_NORMAL_NORMAL"] + usgMatMap["A_FUSE_MULTI_NORMAL"]) > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_3121", ERJB && SUBASS_RESULT["ASS_MH_312"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_313", !visnRobotChk && (usgMatMap["A_FUSE_NORMAL"] + usgMatMap["A_RELAY_NORMAL_NORMAL"] + usgMatMap["A_FUSE_MULTI_NORMAL"]) > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_314", !visnRobotChk ? usgMatMap["A_FUSE_NORMAL"] : 0);
            SUBASS_RESULT.Add("ASS_MH_315", !visnRobotChk && usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_316", !visnRobotChk ? usgMatMap["A_RELAY_NORMAL_NORMAL"] : 0);
            SUBASS_RESULT.Add("ASS_MH_317", !visnRobotChk ? usgMatMap["A_FUSE_MULTI_NORMAL"] : 0);
            SUBASS_RESULT.Add("ASS_MH_3171", ERJB && SUBASS_RESULT["ASS_MH_312"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_318", !visnRobotChk && (usgMatMap["A_FUSE_NORMAL"] + usgMatMap["A_RELAY_NORMAL_NORMAL"] + usgMatMap["A_FUSE_MULTI_NORMAL"]) > 0 ? 1 : 0);
            //비전검사기
            bool vsfs = (usgMatMap["UHBOX_CNT"] > 0 && usgMatMap["A_RELAY_NORMAL_NORMAL"] + usgMatMap["A_FUSE_NORMAL"] > 0);
            // vsfs (above) needs at least one UHBOX and at least one normal relay or fuse, and
            // multi fuses do not count toward it. relayConnMap supplies RELAY_ECU, RELAY_BOX,
            // RELAY_NORMAL and RELAY_EARTH for the combo and plain relay groups. VisionChecker is
            // compared with three different exact strings, so at most one of the normal, robot and
            // combo groups can be nonzero.
            var relayConnMap = getRelayConn(ptnDWG, subBndLst);
            // This is the normal vision checker group: flags of 1 and UHBOX_CNT copies, all 0
            // unless vsfs and the normal checker both hold. ASS_MH_3221 and 3251 test ASS_MH_319
            // together with ERJB.
            SUBASS_RESULT.Add("ASS_MH_319", (vsfs && visnNomalChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_320", (vsfs && visnNomalChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_321", (vsfs && visnNomalChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_322", (vsfs && visnNomalChk) ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_3221", ERJB && SUBASS_RESULT["ASS_MH_319"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_323", (vsfs && visnNomalChk) ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_324", (vsfs && visnNomalChk) ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_325", (vsfs && visnNomalChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_3251", ERJB && SUBASS_RESULT["ASS_MH_319"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_326", (vsfs && visnNomalChk) ? 1 : 0);
            //로봇비전
            SUBASS_RESULT.Add("ASS_MH_327", (vsfs && visnRobotChk) ? 1 : 0);
            // The robot vision group has the same shape as the normal group and also carries relay
            // and fuse counts in ASS_MH_330 and 331. ASS_MH_3281 and 3351 read ASS_MH_327 back.
            SUBASS_RESULT.Add("ASS_MH_328", (vsfs && visnRobotChk) ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_3281", ERJB && SUBASS_RESULT["ASS_MH_327"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_329", (vsfs && visnRobotChk) ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_330", (vsfs && visnRobotChk) ? usgMatMap["A_RELAY_NORMAL_NORMAL"] : 0);
            SUBASS_RESULT.Add("ASS_MH_331", (vsfs && visnRobotChk) ? (usgMatMap["A_FUSE_NORMAL"] + usgMatMap["A_FUSE_MULTI_NORMAL"]) : 0);
            SUBASS_RESULT.Add("ASS_MH_332", (vsfs && visnRobotChk) ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_333", (vsfs && visnRobotChk) ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_334", (vsfs && visnRobotChk) ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_335", (vsfs && visnRobotChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_3351", ERJB && SUBASS_RESULT["ASS_MH_327"] > 0 ? 1 : 0);

            SUBASS_RESULT.Add("ASS_MH_336", (vsfs && visnRobotChk) ? 1 : 0);
            //비전 릴레이 일체형
            SUBASS_RESULT.Add("ASS_MH_33611", (vsfs && visnComboChk) ? 1 : 0);
            // This is the vision-relay combo group. The class-specific flags (33613..33615,
            // 33630..33632) each pick one itemClass. ASS_MH_33616 and 33629 require ERJB with
            // itemClass below 4, which includes itemClass 0.
            SUBASS_RESULT.Add("ASS_MH_33612", (vsfs && visnComboChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33613", (vsfs && visnComboChk && itemClass == 1) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33614", (vsfs && visnComboChk && itemClass == 2) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33615", (vsfs && visnComboChk && itemClass == 3) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33616", (vsfs && visnComboChk && ERJB && itemClass < 4) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33617", (vsfs && visnComboChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33618", (vsfs && visnComboChk) ? usgMatMap["A_RELAY_NORMAL_NORMAL"] + usgMatMap["A_FUSE_NORMAL"] + usgMatMap["A_FUSE_MULTI_NORMAL"] : 0);
            SUBASS_RESULT.Add("ASS_MH_33619", (vsfs && visnComboChk) ? 1 : 0);
            // Relay connection counts pass through only when at least one normal relay is counted,
            // and RELAY_NORMAL and RELAY_EARTH are combined into one value.
            SUBASS_RESULT.Add("ASS_MH_33620", (vsfs && visnComboChk && usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) ? relayConnMap["RELAY_ECU"] : 0);
            SUBASS_RESULT.Add("ASS_MH_33621", (vsfs && visnComboChk && usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) ? relayConnMap["RELAY_BOX"] : 0);
            SUBASS_RESULT.Add("ASS_MH_33622", (vsfs && visnComboChk && usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) ? relayConnMap["RELAY_NORMAL"] + relayConnMap["RELAY_EARTH"] : 0);
            SUBASS_RESULT.Add("ASS_MH_33623", (vsfs && visnComboChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33624", (vsfs && visnComboChk) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33625", (vsfs && visnComboChk && usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0 && itemClass == 1) ? 1 : 0);
            // Totals all four relay connection kinds for itemClass 1, and ASS_MH_33628 does the
            // same for itemClass 2. For example, ECU 1, BOX 2, NORMAL 3 and EARTH 0 give 6.
            SUBASS_RESULT.Add("ASS_MH_33626", (vsfs && visnComboChk && usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0 && itemClass == 1) ? relayConnMap["RELAY_ECU"] + relayConnMap["RELAY_BOX"] + relayConnMap["RELAY_NORMAL"] + relayConnMap["RELAY_EARTH"] : 0);
            SUBASS_RESULT.Add("ASS_MH_33627", (vsfs && visnComboChk && usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0 && itemClass == 2) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33628", (vsfs && visnComboChk && usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0 && itemClass == 2) ? relayConnMap["RELAY_ECU"] + relayConnMap["RELAY_BOX"] + relayConnMap["RELAY_NORMAL"] + relayConnMap["RELAY_EARTH"] : 0);
            SUBASS_RESULT.Add("ASS_MH_33629", (vsfs && visnComboChk && ERJB && itemClass < 4) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33630", (vsfs && visnComboChk && itemClass == 1) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33631", (vsfs && visnComboChk && itemClass == 2) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_33632", (vsfs && visnComboChk && itemClass == 3) ? 1 : 0);


            // UHBOX_CNT is copied into ASS_MH_337, 340 and 342, and ASS_MH_338 adds the SUB and
            // ASS UHBOX terminal counts.
            SUBASS_RESULT.Add("ASS_MH_337", usgMatMap["UHBOX_CNT"]);
            SUBASS_RESULT.Add("ASS_MH_3371", ERJB && usgMatMap["UHBOX_CNT"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_338", tmlMap["SUB_UHBOX_SUB_TML"] + tmlMap["ASS_UHBOX_SUB_TML"]);
            SUBASS_RESULT.Add("ASS_MH_339", usgMatMap["A_COVER_NORMAL_WIRE"]);
            SUBASS_RESULT.Add("ASS_MH_340", usgMatMap["UHBOX_CNT"]);
            SUBASS_RESULT.Add("ASS_MH_341", 0);
            SUBASS_RESULT.Add("ASS_MH_3411", ERJB && usgMatMap["UHBOX_CNT"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_342", usgMatMap["UHBOX_CNT"]);
            // ASS_MH_343 and 355 use the A_COVER_UNDER_UH count only as a gate and return
            // UHBOX_CNT: 1 under cover and 3 UHBOX give 3. ASS_MH_3431 and 3541 both read
            // ASS_MH_343 back.
            SUBASS_RESULT.Add("ASS_MH_343", usgMatMap["A_COVER_UNDER_UH"] > 0 ? usgMatMap["UHBOX_CNT"] : 0);
            SUBASS_RESULT.Add("ASS_MH_3431", ERJB && SUBASS_RESULT["ASS_MH_343"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_344", 0);
            SUBASS_RESULT.Add("ASS_MH_345", 0);
            SUBASS_RESULT.Add("ASS_MH_346", usgMatMap["A_COVER_UNDER_UH"]);
            SUBASS_RESULT.Add("ASS_MH_347", 0);
            SUBASS_RESULT.Add("ASS_MH_348", 0);
            SUBASS_RESULT.Add("ASS_MH_349", 0);
            SUBASS_RESULT.Add("ASS_MH_350", 0);
            SUBASS_RESULT.Add("ASS_MH_351", 0);
            // Only itemClass 1 keeps the sub map's ASS_MH_353, and ASS_MH_352 flags that this
            // value is positive.
            SUBASS_RESULT.Add("ASS_MH_352", (itemClass == 1 && SUB_MAN_HOUR["ASS_MH_353"] > 0) ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_353", itemClass == 1 ? SUB_MAN_HOUR["ASS_MH_353"] : 0);
            SUBASS_RESULT.Add("ASS_MH_354", 0);
            SUBASS_RESULT.Add("ASS_MH_3541", ERJB && SUBASS_RESULT["ASS_MH_343"] > 0 ? 1 : 0);

            SUBASS_RESULT.Add("ASS_MH_355", usgMatMap["A_COVER_UNDER_UH"] > 0 ? usgMatMap["UHBOX_CNT"] : 0);

            // This plain relay group is the complement of the combo case: each value is nonzero
            // only when the combo checker is not chosen, at least one normal relay exists and,
            // where tested, itemClass matches. For example, no combo, 2 relays and itemClass 2
            // give ASS_MH_357 = 1 and ASS_MH_356 = ASS_MH_358 = 0.
            SUBASS_RESULT.Add("ASS_MH_356", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 1) ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_357", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 2) ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_358", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 3) ? 0 : 1);
            // Reads ASS_MH_356..358 back, so it must follow them, and ASS_MH_3671 repeats the same
            // test.
            SUBASS_RESULT.Add("ASS_MH_3581", (!visnComboChk && ERJB && SUBASS_RESULT["ASS_MH_356"] + SUBASS_RESULT["ASS_MH_357"] + SUBASS_RESULT["ASS_MH_358"] > 0) ? 1 : 0);
            // ASS_MH_359..361 pass the relay connection counts through for any itemClass, and
            // ASS_MH_362 and 363 are 1 in the same case.
            SUBASS_RESULT.Add("ASS_MH_359", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0)) ? 0 : relayConnMap["RELAY_ECU"]);
            SUBASS_RESULT.Add("ASS_MH_360", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0)) ? 0 : relayConnMap["RELAY_BOX"]);
            SUBASS_RESULT.Add("ASS_MH_361", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0)) ? 0 : relayConnMap["RELAY_NORMAL"] + relayConnMap["RELAY_EARTH"]);
            SUBASS_RESULT.Add("ASS_MH_362", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0)) ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_363", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0)) ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_364", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 1) ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_365", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 1) ? 0 : relayConnMap["RELAY_ECU"] + relayConnMap["RELAY_BOX"] + relayConnMap["RELAY_NORMAL"] + relayConnMap["RELAY_EARTH"]);
            SUBASS_RESULT.Add("ASS_MH_366", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 2) ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_367", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 2) ? 0 : (relayConnMap["RELAY_ECU"] + relayConnMap["RELAY_BOX"] + relayConnMap["RELAY_NORMAL"] + relayConnMap["RELAY_EARTH"]));
            SUBASS_RESULT.Add("ASS_MH_3671", !visnComboChk && ERJB && SUBASS_RESULT["ASS_MH_356"] + SUBASS_RESULT["ASS_MH_357"] + SUBASS_RESULT["ASS_MH_358"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_368", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 1) ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_369", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 2) ? 0 : 1);
            SUBASS_RESULT.Add("ASS_MH_370", (visnComboChk || !(usgMatMap["A_RELAY_NORMAL_NORMAL"] > 0) || itemClass != 3) ? 0 : 1);
            // Repeats the per-class flags that apply when normal packaging is off. ASS_MH_3731 and
            // 3871 read ASS_MH_371..373 back.
            SUBASS_RESULT.Add("ASS_MH_371", NORMAL_PACKAGING ? 0 : itemClass == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_372", NORMAL_PACKAGING ? 0 : itemClass == 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_373", NORMAL_PACKAGING ? 0 : itemClass == 3 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_3731", ERJB && SUBASS_RESULT["ASS_MH_371"] + SUBASS_RESULT["ASS_MH_372"] + SUBASS_RESULT["ASS_MH_373"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_374", NORMAL_PACKAGING ? 0 : airbagItem > 0 ? 1 : 0);
            // Groups to the right: 0 under normal packaging, otherwise 0 for any airbag item,
            // otherwise the MES scan flag.
            SUBASS_RESULT.Add("ASS_MH_375", NORMAL_PACKAGING ? 0 : airbagItem > 0 ? 0 : mesScan ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_376", NORMAL_PACKAGING ? 0 : itemClass < 4 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_377", NORMAL_PACKAGING ? 0 : packMaterial["ASS_MH_377"]);
            SUBASS_RESULT.Add("ASS_MH_378", NORMAL_PACKAGING ? 0 : packMaterial["ASS_MH_378"]);
            // Only under normal packaging, this sums feederMap's ASS_MH_049, 051, 053 and 055.
            // ASS_MH_380 is added as 0 next and set near the end.
            SUBASS_RESULT.Add("ASS_MH_379", NORMAL_PACKAGING ? feederMap["ASS_MH_049"] + feederMap["ASS_MH_051"] + feederMap["ASS_MH_053"] + feederMap["ASS_MH_055"] : 0);
            SUBASS_RESULT.Add("ASS_MH_380", 0);
            SUBASS_RESULT.Add("ASS_MH_381", NORMAL_PACKAGING ? 0 : SUB_MAN_HOUR["SUB_MH_083"]);
            // These are the non-C variants of the material counts plus the slit-tape and OPT-tape
            // counts, all 0 under normal packaging.
            SUBASS_RESULT.Add("ASS_MH_382", NORMAL_PACKAGING ? 0 : usgMatMap["A_MALE_CONN"]);
            SUBASS_RESULT.Add("ASS_MH_383", NORMAL_PACKAGING ? 0 : usgMatMap["A_CAP_DUST_"]);
            SUBASS_RESULT.Add("ASS_MH_384", NORMAL_PACKAGING ? 0 : usgMatMap["A_BAG_VIYNE_N"]);
            SUBASS_RESULT.Add("ASS_MH_385", NORMAL_PACKAGING ? 0 : feederMap["SLIT_TAPE_CNT"]); //"슬릿 테이프"
            SUBASS_RESULT.Add("ASS_MH_386", NORMAL_PACKAGING ? 0 : feederMap["OPT_TAPE_CNT"]); //"OPT 테이프"
            SUBASS_RESULT.Add("ASS_MH_387", NORMAL_PACKAGING ? 0 : itemClass < 4 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_3871", ERJB && SUBASS_RESULT["ASS_MH_371"] + SUBASS_RESULT["ASS_MH_372"] + SUBASS_RESULT["ASS_MH_373"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_388", NORMAL_PACKAGING ? 0 : itemClass == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_389", NORMAL_PACKAGING ? 0 : itemClass == 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_390", NORMAL_PACKAGING ? 0 : itemClass == 3 ? 1 : 0);

            // ASS_MH_391..393 are 1 when any A_COVER_UPPER_UH is counted.
            SUBASS_RESULT.Add("ASS_MH_391", usgMatMap["A_COVER_UPPER_UH"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_392", usgMatMap["A_COVER_UPPER_UH"] > 0 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_393", usgMatMap["A_COVER_UPPER_UH"] > 0 ? 1 : 0);
            // Gives a factor per class: itemClass 1 → 0.5, 2 → 0.333, 3 → 0.05, 4 → 0.01, and an
            // unmatched class (0) falls through to 1. ASS_MH_413 repeats this mapping exactly.
            SUBASS_RESULT.Add("ASS_MH_394", itemClass == 1 ? 0.5 : itemClass == 2 ? 0.333 : itemClass == 3 ? 0.05 : itemClass == 4 ? 0.01 : 1);
            SUBASS_RESULT.Add("ASS_MH_395", itemClass == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_396", itemClass == 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_397", itemClass == 3 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_398", itemClass == 4 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_3981", ERJB ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_399", 1);
            // ASS_MH_400 and 401 read OIL_GROMMET and CONNECTOR_OIL from the sub map, and
            // ASS_MH_402 and 403 read the box and product vinyl bag counts.
            SUBASS_RESULT.Add("ASS_MH_400", SUB_MAN_HOUR["OIL_GROMMET"]);
            SUBASS_RESULT.Add("ASS_MH_401", SUB_MAN_HOUR["CONNECTOR_OIL"]);
            SUBASS_RESULT.Add("ASS_MH_402", usgMatMap["A_BAG_VIYNE_BOX"]);
            SUBASS_RESULT.Add("ASS_MH_403", usgMatMap["A_BAG_VIYNE_PRODUCT"]);
            SUBASS_RESULT.Add("ASS_MH_404", itemClass == 1 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_405", itemClass == 2 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_406", itemClass == 3 ? 1 : 0);

            // ASS_MH_407 is 1 for itemClass 0..3, ASS_MH_411 gives 0.01 only for itemClass 4, and
            // ASS_MH_412 flags itemClass 4.
            SUBASS_RESULT.Add("ASS_MH_407", (itemClass < 4 ? 1 : 0));
            SUBASS_RESULT.Add("ASS_MH_408", (itemClass == 1 ? 1 : 0));
            SUBASS_RESULT.Add("ASS_MH_409", (itemClass == 2 ? 1 : 0));
            SUBASS_RESULT.Add("ASS_MH_410", (itemClass == 3 ? 1 : 0));
            SUBASS_RESULT.Add("ASS_MH_411", itemClass == 4 ? 0.01 : 0);
            SUBASS_RESULT.Add("ASS_MH_412", itemClass == 4 ? 1 : 0);
            SUBASS_RESULT.Add("ASS_MH_413", itemClass == 1 ? 0.5 : itemClass == 2 ? 0.333 : itemClass == 3 ? 0.05 : itemClass == 4 ? 0.01 : 1);

            // HIVDCA_CKD_SUM adds 43 keys that are already in the result, including ones fixed at
            // 0 (137, 139, 140, 142, 143, 166); a missing key would throw. ASS_MH_117, 124, 127
            // and 129 are 0 when clips are used, and clips are the only case in which this sum is
            // stored.
            double HIVDCA_CKD_SUM = SUBASS_RESULT["ASS_MH_059"] +
                                    SUBASS_RESULT["ASS_MH_060"] +
                                    SUBASS_RESULT["ASS_MH_081"] +
                                    SUBASS_RESULT["ASS_MH_082"] +
                                    SUBASS_RESULT["ASS_MH_117"] +
                                    SUBASS_RESULT["ASS_MH_1172"] +
                                    SUBASS_RESULT["ASS_MH_119"] +
                                    SUBASS_RESULT["ASS_MH_120"] +
                                    SUBASS_RESULT["ASS_MH_121"] +
                                    SUBASS_RESULT["ASS_MH_124"] +
                                    SUBASS_RESULT["ASS_MH_125"] +
                                    SUBASS_RESULT["ASS_MH_127"] +
                                    SUBASS_RESULT["ASS_MH_129"] +
                                    SUBASS_RESULT["ASS_MH_132"] +
                                    SUBASS_RESULT["ASS_MH_133"] +
                                    SUBASS_RESULT["ASS_MH_134"] +
                                    SUBASS_RESULT["ASS_MH_136"] +
                                    SUBASS_RESULT["ASS_MH_137"] +
                                    SUBASS_RESULT["ASS_MH_139"] +
                                    SUBASS_RESULT["ASS_MH_140"] +
                                    SUBASS_RESULT["ASS_MH_142"] +
                                    SUBASS_RESULT["ASS_MH_143"] +
                                    SUBASS_RESULT["ASS_MH_145"] +
                                    SUBASS_RESULT["ASS_MH_158"] +
                                    SUBASS_RESULT["ASS_MH_161"] +
                                    SUBASS_RESULT["ASS_MH_163"] +
                                    SUBASS_RESULT["ASS_MH_166"] +
                                    SUBASS_RESULT["ASS_MH_169"] +
                                    SUBASS_RESULT["ASS_MH_171"] +
                                    SUBASS_RESULT["ASS_MH_174"] +
                                    SUBASS_RESULT["ASS_MH_177"] +
                                    SUBASS_RESULT["ASS_MH_179"] +
                                    SUBASS_RESULT["ASS_MH_182"] +
                                    SUBASS_RESULT["ASS_MH_186"] +
                                    SUBASS_RESULT["ASS_MH_189"] +
                                    SUBASS_RESULT["ASS_MH_190"] +
                                    SUBASS_RESULT["ASS_MH_191"] +
                                    SUBASS_RESULT["ASS_MH_193"] +
                                    SUBASS_RESULT["ASS_MH_195"] +
                                    SUBASS_RESULT["ASS_MH_196"] +
                                    SUBASS_RESULT["ASS_MH_198"] +
                                    SUBASS_RESULT["ASS_MH_199"] +
                                    SUBASS_RESULT["ASS_MH_200"];

            // KPPC_SUM starts with the same 43 terms as HIVDCA_CKD_SUM and adds 20 more: the
            // airbag keys 258..268, the nut, PCB, vision and cover entries, and ASS_MH_353, 354
            // and 3541.
            double KPPC_SUM = SUBASS_RESULT["ASS_MH_059"] +
                    SUBASS_RESULT["ASS_MH_060"] +
                    SUBASS_RESULT["ASS_MH_081"] +
                    SUBASS_RESULT["ASS_MH_082"] +
                    SUBASS_RESULT["ASS_MH_117"] +
                    SUBASS_RESULT["ASS_MH_1172"] +
                    SUBASS_RESULT["ASS_MH_119"] +
                    SUBASS_RESULT["ASS_MH_120"] +
                    SUBASS_RESULT["ASS_MH_121"] +
                    SUBASS_RESULT["ASS_MH_124"] +
                    SUBASS_RESULT["ASS_MH_125"] +
                    SUBASS_RESULT["ASS_MH_127"] +
                    SUBASS_RESULT["ASS_MH_129"] +
                    SUBASS_RESULT["ASS_MH_132"] +
                    SUBASS_RESULT["ASS_MH_133"] +
                    SUBASS_RESULT["ASS_MH_134"] +
                    SUBASS_RESULT["ASS_MH_136"] +
                    SUBASS_RESULT["ASS_MH_137"] +
                    SUBASS_RESULT["ASS_MH_139"] +
                    SUBASS_RESULT["ASS_MH_140"] +
                    SUBASS_RESULT["ASS_MH_142"] +
                    SUBASS_RESULT["ASS_MH_143"] +
                    SUBASS_RESULT["ASS_MH_145"] +
                    SUBASS_RESULT["ASS_MH_158"] +
                    SUBASS_RESULT["ASS_MH_161"] +
                    SUBASS_RESULT["ASS_MH_163"] +
                    SUBASS_RESULT["ASS_MH_166"] +
                    SUBASS_RESULT["ASS_MH_169"] +
                    SUBASS_RESULT["ASS_MH_171"] +
                    SUBASS_RESULT["ASS_MH_174"] +
                    SUBASS_RESULT["ASS_MH_177"] +
                    SUBASS_RESULT["ASS_MH_179"] +
                    SUBASS_RESULT["ASS_MH_182"] +
                    SUBASS_RESULT["ASS_MH_186"] +
                    SUBASS_RESULT["ASS_MH_189"] +
                    SUBASS_RESULT["ASS_MH_190"] +
                    SUBASS_RESULT["ASS_MH_191"] +
                    SUBASS_RESULT["ASS_MH_193"] +
                    SUBASS_RESULT["ASS_MH_195"] +
                    SUBASS_RESULT["ASS_MH_196"] +
                    SUBASS_RESULT["ASS_MH_198"] +
                    SUBASS_RESULT["ASS_MH_199"] +
                    SUBASS_RESULT["ASS_MH_200"] +
                    SUBASS_RESULT["ASS_MH_258"] + //에어백 기존 조건에 체결조건 추가
                    SUBASS_RESULT["ASS_MH_259"] + //에어백 조건 추가
                    SUBASS_RESULT["ASS_MH_260"] +
                    SUBASS_RESULT["ASS_MH_267"] + //에어백 조건 추가
                    SUBASS_RESULT["ASS_MH_268"] + //에어백 조건 추가
                    SUBASS_RESULT["ASS_MH_292"] +
                    SUBASS_RESULT["ASS_MH_302"] +
                    SUBASS_RESULT["ASS_MH_310"] +
                    SUBASS_RESULT["ASS_MH_325"] +
                    SUBASS_RESULT["ASS_MH_335"] +
                    SUBASS_RESULT["ASS_MH_339"] +
                    SUBASS_RESULT["ASS_MH_341"] +
                    SUBASS_RESULT["ASS_MH_344"] +
                    SUBASS_RESULT["ASS_MH_346"] +
                    SUBASS_RESULT["ASS_MH_348"] +
                    SUBASS_RESULT["ASS_MH_350"] +
                    SUBASS_RESULT["ASS_MH_351"] +
                    SUBASS_RESULT["ASS_MH_353"] +
                    SUBASS_RESULT["ASS_MH_354"] +
                    SUBASS_RESULT["ASS_MH_3541"];
            // ASS_MH_235 keeps its initial 0 without clips. With clips, StrChkType 2 takes
            // KPPC_SUM and StrChkType 1 or 3 takes HIVDCA_CKD_SUM. Indexer assignment works
            // because the key was added earlier, and an Add here would throw.
            if (clipChecker)
            {
                if (StrChkType == 2)
                    SUBASS_RESULT["ASS_MH_235"] = KPPC_SUM;
                else
                    SUBASS_RESULT["ASS_MH_235"] = HIVDCA_CKD_SUM;
            }

            //KPPC 연산
            double PKPC1_2_SUM = SUBASS_RESULT["ASS_MH_236"] +
                                SUBASS_RESULT["ASS_MH_253"] +
                                SUBASS_RESULT["ASS_MH_267"] + //에어백 조건 추가
                                SUBASS_RESULT["ASS_MH_292"] +
                                SUBASS_RESULT["ASS_MH_302"] +
                                SUBASS_RESULT["ASS_MH_310"] +
                                SUBASS_RESULT["ASS_MH_325"] +
                                SUBASS_RESULT["ASS_MH_335"] +
                                SUBASS_RESULT["ASS_MH_339"] +
                                SUBASS_RESULT["ASS_MH_341"] +
                                SUBASS_RESULT["ASS_MH_344"] +
                                SUBASS_RESULT["ASS_MH_346"] +
                                SUBASS_RESULT["ASS_MH_348"] +
                                SUBASS_RESULT["ASS_MH_350"] +
                                SUBASS_RESULT["ASS_MH_353"] +
                                SUBASS_RESULT["ASS_MH_363"];

            // PKPC1_2_SUM (above) adds 16 keys, among them the clip flag ASS_MH_236, ASS_MH_253
            // and the nut, PCB, vision and cover entries. PACKAGE_SUM takes the HIVDCA terms
            // except ASS_MH_137 and adds ASS_MH_073, 135, 159, the ASS_MH_226* keys,
            // ASS_MH_227..236 entries and the packaging entries. Both sums are used only for the
            // overwrites below.
            double PACKAGE_SUM = SUBASS_RESULT["ASS_MH_059"] +
                    SUBASS_RESULT["ASS_MH_060"] +
                    SUBASS_RESULT["ASS_MH_073"] +
                    SUBASS_RESULT["ASS_MH_081"] +
                    SUBASS_RESULT["ASS_MH_082"] +
                    SUBASS_RESULT["ASS_MH_117"] +
                    SUBASS_RESULT["ASS_MH_1172"] +
                    SUBASS_RESULT["ASS_MH_119"] +
                    SUBASS_RESULT["ASS_MH_120"] +
                    SUBASS_RESULT["ASS_MH_121"] +
                    SUBASS_RESULT["ASS_MH_124"] +
                    SUBASS_RESULT["ASS_MH_125"] +
                    SUBASS_RESULT["ASS_MH_127"] +
                    SUBASS_RESULT["ASS_MH_129"] +
                    SUBASS_RESULT["ASS_MH_132"] +
                    SUBASS_RESULT["ASS_MH_133"] +
                    SUBASS_RESULT["ASS_MH_134"] +
                    SUBASS_RESULT["ASS_MH_135"] +
                    SUBASS_RESULT["ASS_MH_136"] +
                    SUBASS_RESULT["ASS_MH_139"] +
                    SUBASS_RESULT["ASS_MH_140"] +
                    SUBASS_RESULT["ASS_MH_142"] +
                    SUBASS_RESULT["ASS_MH_143"] +
                    SUBASS_RESULT["ASS_MH_145"] +
                    SUBASS_RESULT["ASS_MH_158"] +
                    SUBASS_RESULT["ASS_MH_159"] +
                    SUBASS_RESULT["ASS_MH_166"] +
                    SUBASS_RESULT["ASS_MH_161"] +
                    SUBASS_RESULT["ASS_MH_163"] +
                    SUBASS_RESULT["ASS_MH_169"] +
                    SUBASS_RESULT["ASS_MH_171"] +
                    SUBASS_RESULT["ASS_MH_174"] +
                    SUBASS_RESULT["ASS_MH_177"] +
                    SUBASS_RESULT["ASS_MH_179"] +
                    SUBASS_RESULT["ASS_MH_182"] +
                    SUBASS_RESULT["ASS_MH_186"] +
                    SUBASS_RESULT["ASS_MH_189"] +
                    SUBASS_RESULT["ASS_MH_190"] +
                    SUBASS_RESULT["ASS_MH_191"] +
                    SUBASS_RESULT["ASS_MH_193"] +
                    SUBASS_RESULT["ASS_MH_195"] +
                    SUBASS_RESULT["ASS_MH_196"] +
                    SUBASS_RESULT["ASS_MH_198"] +
                    SUBASS_RESULT["ASS_MH_199"] +
                    SUBASS_RESULT["ASS_MH_200"] +
                    SUBASS_RESULT["ASS_MH_2261"] +
                    SUBASS_RESULT["ASS_MH_226112"] +
                    SUBASS_RESULT["ASS_MH_226115"] +
                    SUBASS_RESULT["ASS_MH_226119"] +
                    SUBASS_RESULT["ASS_MH_226121"] +
                    SUBASS_RESULT["ASS_MH_226122"] +
                    SUBASS_RESULT["ASS_MH_226124"] +
                    SUBASS_RESULT["ASS_MH_226125"] +
                    SUBASS_RESULT["ASS_MH_227"] +
                    SUBASS_RESULT["ASS_MH_230"] +
                    SUBASS_RESULT["ASS_MH_232"] +
                    SUBASS_RESULT["ASS_MH_234"] +
                    SUBASS_RESULT["ASS_MH_2342"] +
                    SUBASS_RESULT["ASS_MH_236"] +
                    SUBASS_RESULT["ASS_MH_253"] +
                    SUBASS_RESULT["ASS_MH_254"] +
                    SUBASS_RESULT["ASS_MH_255"] +
                    SUBASS_RESULT["ASS_MH_256"] +
                    SUBASS_RESULT["ASS_MH_257"] +
                    SUBASS_RESULT["ASS_MH_267"] +
                    SUBASS_RESULT["ASS_MH_268"] +
                    SUBASS_RESULT["ASS_MH_292"] +
                    SUBASS_RESULT["ASS_MH_302"] +
                    SUBASS_RESULT["ASS_MH_310"] +
                    SUBASS_RESULT["ASS_MH_325"] +
                    SUBASS_RESULT["ASS_MH_335"] +
                    SUBASS_RESULT["ASS_MH_339"] +
                    SUBASS_RESULT["ASS_MH_341"] +
                    SUBASS_RESULT["ASS_MH_344"] +
                    SUBASS_RESULT["ASS_MH_346"] +
                    SUBASS_RESULT["ASS_MH_348"] +
                    SUBASS_RESULT["ASS_MH_350"] +
                    SUBASS_RESULT["ASS_MH_351"] +
                    SUBASS_RESULT["ASS_MH_353"] +
                    SUBASS_RESULT["ASS_MH_354"] +
                    SUBASS_RESULT["ASS_MH_363"];
            // Replaces the 0 added earlier for ASS_MH_283 with PACKAGE_SUM only under normal
            // packaging.
            SUBASS_RESULT["ASS_MH_283"] = NORMAL_PACKAGING ? PACKAGE_SUM : 0;
            // ASS_MH_380 is decided in two steps. This step sets PKPC1_2_SUM for clip parts with
            // StrChkType 1 when normal packaging is off, and 0 in every other case.
            SUBASS_RESULT["ASS_MH_380"] = !NORMAL_PACKAGING && clipChecker && StrChkType == 1 ? PKPC1_2_SUM : 0;
            // Keeps the value from the step above unless this condition holds, and the two
            // conditions differ only in clipChecker, so at most one applies. For example,
            // clipChecker false, StrChkType 1 and no normal packaging give PACKAGE_SUM, while
            // StrChkType 2 or 3 gives 0 either way.
            SUBASS_RESULT["ASS_MH_380"] = !NORMAL_PACKAGING && !clipChecker && StrChkType == 1 ? PACKAGE_SUM : SUBASS_RESULT["ASS_MH_380"];

            //BC/BF 연산
            double BCBF_SUM = SUBASS_RESULT["ASS_MH_059"] +
                    SUBASS_RESULT["ASS_MH_060"] +
                    SUBASS_RESULT["ASS_MH_073"] +
                    SUBASS_RESULT["ASS_MH_081"] +
                    SUBASS_RESULT["ASS_MH_082"] +
                    SUBASS_RESULT["ASS_MH_117"] +
                    SUBASS_RESULT["ASS_MH_125"] +
                    SUBASS_RESULT["ASS_MH_127"] +
                    SUBASS_RESULT["ASS_MH_129"] +
                    SUBASS_RESULT["ASS_MH_132"] +
                    SUBASS_RESULT["ASS_MH_133"] +
                    SUBASS_RESULT["ASS_MH_134"] +
                    SUBASS_RESULT["ASS_MH_136"] +
                    SUBASS_RESULT["ASS_MH_137"] +
                    SUBASS_RESULT["ASS_MH_139"] +
                    SUBASS_RESULT["ASS_MH_140"] +
                    SUBASS_RESULT["ASS_MH_142"] +
                    SUBASS_RESULT["ASS_MH_143"] +
                    SUBASS_RESULT["ASS_MH_145"] +
                    SUBASS_RESULT["ASS_MH_158"] +
                    SUBASS_RESULT["ASS_MH_161"] +
                    SUBASS_RESULT["ASS_MH_163"] +
                    SUBASS_RESULT["ASS_MH_166"] +
                    SUBASS_RESULT["ASS_MH_169"] +
                    SUBASS_RESULT["ASS_MH_171"] +
                    SUBASS_RESULT["ASS_MH_174"] +
                    SUBASS_RESULT["ASS_MH_177"] +
                    SUBASS_RESULT["ASS_MH_179"] +
                    SUBASS_RESULT["ASS_MH_182"] +
                    SUBASS_RESULT["ASS_MH_186"] +
                    SUBASS_RESULT["ASS_MH_189"] +
                    SUBASS_RESULT["ASS_MH_190"] +
                    SUBASS_RESULT["ASS_MH_191"] +
                    SUBASS_RESULT["ASS_MH_193"] +
                    SUBASS_RESULT["ASS_MH_195"] +
                    SUBASS_RESULT["ASS_MH_196"] +
                    SUBASS_RESULT["ASS_MH_198"] +
                    SUBASS_RESULT["ASS_MH_199"] +
                    SUBASS_RESULT["ASS_MH_200"] +
                    SUBASS_RESULT["ASS_MH_292"] +
                    SUBASS_RESULT["ASS_MH_302"] +
                    SUBASS_RESULT["ASS_MH_310"] +
                    SUBASS_RESULT["ASS_MH_325"] +
                    SUBASS_RESULT["ASS_MH_335"] +
                    SUBASS_RESULT["ASS_MH_339"] +
                    SUBASS_RESULT["ASS_MH_341"] +
                    SUBASS_RESULT["ASS_MH_344"] +
                    SUBASS_RESULT["ASS_MH_346"] +
                    SUBASS_RESULT["ASS_MH_348"] +
                    SUBASS_RESULT["ASS_MH_350"] +
                    SUBASS_RESULT["ASS_MH_351"] +
                    SUBASS_RESULT["ASS_MH_353"] +
                    SUBASS_RESULT["ASS_MH_354"] +
                    SUBASS_RESULT["ASS_MH_3541"];
            // BCBF_SUM (above) is the HIVDCA term list without ASS_MH_1172, 119..121 and 124, plus
            // ASS_MH_073 and the nut, PCB, vision, cover and ASS_MH_353, 354 and 3541 terms. It
            // replaces the 0 in ASS_MH_27833 only for stdBFtrap parts.
            SUBASS_RESULT["ASS_MH_27833"] = stdBFtrap ? BCBF_SUM : 0;
            // The returned dictionary holds every key added above, with the overwritten entries
            // carrying their final sums.
            return SUBASS_RESULT;
        }
    }
}
