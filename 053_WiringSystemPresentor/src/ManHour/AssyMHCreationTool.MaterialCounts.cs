/*
 * Builds a per-material summary for the assembly man-hour tool. One method reads a list of usage
 * materials and a BOM data pool, and returns a dictionary that maps fixed keys to counts or summed
 * quantities. Most keys sum Usage.Qty over entries whose MatType equals a code or contains a
 * prefix. A few keys instead hold entry counts, 0/1 flags, or a length read from the material
 * name. Three pairs of keys are split by the shared fields clipChecker and StrChkType, so one
 * total lands under either a "_C" key or its plain twin.
 */
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using Lemonade.ErrorMessage; (no file declares this namespace)
using System.Data;
// using WiringSystem.Model.WiringSystem.Model.WIPInfo; (no file declares this namespace)
// using WiringSystem.Model.WiringSystem.Model.Options; (no file declares this namespace)
// using WiringSystem.Presentor.Common; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Bom;

namespace WiringSystem.Presentor.ManHour
{
    public partial class AssyMHCreationTool
    {
        /// <summary>
        /// Each key is added once with Add, so the result always holds the same key set. Keys that
        /// match nothing hold 0, and empty inputs give every key with value 0.
        /// </summary>
        private Dictionary<string, double> getMettype(MFGBomDataPool ptnUsgData, List<UsgMattList> usgMattList)
        {
            Dictionary<string, double> cleanDic = new Dictionary<string, double>();

            List<UsgMattList> alist = usgMattList.Where(usg => usg.MatType.Equals("A_MARK_PAINT_PIN")).ToList();
            // A_MARK_PAINT_PIN stores how many entries match, not their quantity.
            // A_MARK_PAINT_POINT scales the summed quantity by 100, so two entries with Qty 0.5
            // and 1.5 give 2 and 200.
            cleanDic.Add("A_MARK_PAINT_PIN", alist.Count);
            cleanDic.Add("A_MARK_PAINT_POINT", alist.Sum(usg => usg.Usage.Qty) * 100);

            List<UsgMattList> uhlist = usgMattList.Where(usg => usg.MatType.Equals(UHBOX_MAT)).ToList();
            cleanDic.Add("UHBOX_CNT", uhlist.Sum(usg => usg.Usage.Qty));


            List<UsgMattList> nclist = usgMattList.Where(usg => usg.MatType.Equals("A_COVER_NORMAL_WIRE")).ToList();
            cleanDic.Add("A_COVER_NORMAL_WIRE", nclist.Sum(usg => usg.Usage.Qty));

            // Contains, unlike Equals, gathers every feeder variant whose MatType includes this
            // prefix into one total.
            List<UsgMattList> feedlist = usgMattList.Where(usg => usg.MatType.Contains("A_CABLE_FEEDER_")).ToList();
            cleanDic.Add("A_CABLE_FEEDER_", feedlist.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> cirlist = usgMattList.Where(usg => usg.MatType.Equals("A_PAD_BUS_CIRCLE")).ToList();
            cleanDic.Add("A_PAD_BUS_CIRCLE", cirlist.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> platesh = usgMattList.Where(usg => usg.MatType.Equals("A_POLE_PLASTIC_NORMAL")).ToList();
            cleanDic.Add("A_POLE_PLASTIC_NORMAL", platesh.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> gsTestblist = usgMattList.Where(usg => usg.MatType.Equals("GASKET_FRONT")).ToList();
            cleanDic.Add("GASKET_FRONT", gsTestblist.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> gseList = usgMattList.Where(usg => usg.MatType.Equals("GASKET_REAR")).ToList();
            cleanDic.Add("GASKET_REAR", gseList.Sum(usg => usg.Usage.Qty));

            // Any MatType with CONVEYOR anywhere in it counts here, not only an exact match.
            List<UsgMattList> convList = usgMattList.Where(usg => usg.MatType.Contains("CONVEYOR")).ToList();
            cleanDic.Add("CONVEYOR", convList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> epdmlist = usgMattList.Where(usg => usg.MatType.Contains("A_EPDM_RUBBER_")).ToList();
            cleanDic.Add("A_EPDM_RUBBER_", epdmlist.Sum(usg => usg.Usage.Qty));


            // ASS_MH_109 adds up the number read from each EPDM name, once per entry regardless of
            // that entry's Qty.
            int asslength=0;

            foreach(UsgMattList item in epdmlist)
            {
                var mat_infos = item.MatType.Split('_');

                // Only names that split into exactly four parts are read. For example,
                // A_EPDM_RUBBER_20MM gives 20 after MM is removed; names with more or fewer
                // underscores add nothing.
                if (mat_infos.Count() == 4)
                {
                    string diam = mat_infos[3].Replace("MM", "");
                    // A suffix that is not a whole number leaves the running total as it was
                    // instead of ending the method.
                    try
                    {
                        asslength = asslength + Convert.ToInt32(diam);
                    }
                    catch
                    {
                        asslength = asslength;
                    }
                }

            }

            cleanDic.Add("ASS_MH_109", asslength);

            List<UsgMattList> btList = usgMattList.Where(usg => usg.MatType.Equals("A_BOX_BODY_BATT")).ToList();
            cleanDic.Add("A_BOX_BODY_BATT", btList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> ucList = usgMattList.Where(usg => usg.MatType.Equals("A_COVER_UPPER_BATT")).ToList();
            cleanDic.Add("A_COVER_UPPER_BATT", ucList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> pcbList = usgMattList.Where(usg => usg.MatType.Equals("A_BOX_BODY_PCB")).ToList();
            cleanDic.Add("A_BOX_BODY_PCB", pcbList.Sum(usg => usg.Usage.Qty));

            // Every fuse type except the multi and fuller kinds is pooled as A_FUSE_NORMAL. Multi
            // fuses get their own key below, and fuller fuses are counted under no key in this
            // method.
            List<UsgMattList> fuseNormalList = usgMattList.Where(usg => usg.MatType.Contains("A_FUSE_") &&
                                                                        !usg.MatType.Equals("A_FUSE_MULTI_NORMAL") &&
                                                                        !usg.MatType.Equals("A_FUSE_FULLER_NORMAL")).ToList();
            cleanDic.Add("A_FUSE_NORMAL", fuseNormalList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> reNormalList = usgMattList.Where(usg => usg.MatType.Equals("A_RELAY_NORMAL_NORMAL")).ToList();
            cleanDic.Add("A_RELAY_NORMAL_NORMAL", reNormalList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> fuseList = usgMattList.Where(usg => usg.MatType.Equals("A_FUSE_MULTI_NORMAL")).ToList();
            cleanDic.Add("A_FUSE_MULTI_NORMAL", fuseList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> coverList = usgMattList.Where(usg => usg.MatType.Equals("A_COVER_UPPER_UH")).ToList();
            cleanDic.Add("A_COVER_UPPER_UH", coverList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> underList = usgMattList.Where(usg => usg.MatType.Equals("A_COVER_UNDER_UH")).ToList();
            cleanDic.Add("A_COVER_UNDER_UH", underList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> recoverList = usgMattList.Where(usg => usg.MatType.Equals("A_COVER_RECOVERY")).ToList();
            cleanDic.Add("A_COVER_RECOVERY", recoverList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> coverMultiList = usgMattList.Where(usg => usg.MatType.Equals("A_COVER_MULTI_NORMAL")).ToList();
            cleanDic.Add("A_COVER_MULTI_NORMAL", coverMultiList.Sum(usg => usg.Usage.Qty));


            List<UsgMattList> dustlist = usgMattList.Where(usg => usg.MatType.Contains("A_CAP_DUST_")).ToList();

            // Both dust-cap keys are created first, so each exists whichever branch runs; the
            // branch then puts the total under just one of them.
            cleanDic.Add("A_CAP_DUST_", 0);
            cleanDic.Add("A_CAP_DUST_C", 0);
            // With clipChecker set and StrChkType equal to 2, the total goes to the _C key,
            // otherwise to the plain key. The vinyl-bag and male-connector pairs below use the
            // same test.
            if (clipChecker && StrChkType == 2)
            {
                cleanDic["A_CAP_DUST_C"] = dustlist.Sum(usg => usg.Usage.Qty);
            }
            else
            {
                cleanDic["A_CAP_DUST_"] = dustlist.Sum(usg => usg.Usage.Qty);
            }

            List<UsgMattList> vinylBoxlist = usgMattList.Where(usg => usg.MatType.Contains("A_BAG_VIYNE_BOX")).ToList();
            cleanDic.Add("A_BAG_VIYNE_BOX", vinylBoxlist.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> vinylProductlist = usgMattList.Where(usg => usg.MatType.Contains("A_BAG_VIYNE_PRODUCT")).ToList();
            cleanDic.Add("A_BAG_VIYNE_PRODUCT", vinylProductlist.Sum(usg => usg.Usage.Qty));

            // Normal, zipper and air bags are pooled into one total, kept apart from the box and
            // product bags summed above.
            List<UsgMattList> vinylNormalList = usgMattList.Where(usg => usg.MatType.Contains("A_BAG_VIYNE_NORMAL") ||
                                                                  usg.MatType.Contains("A_BAG_VIYNE_ZPPER") || 
                                                                  usg.MatType.Contains("A_BAG_VIYNE_AIR")).ToList();

            cleanDic.Add("A_BAG_VIYNE_C", 0);
            cleanDic.Add("A_BAG_VIYNE_N", 0);

            if (clipChecker && StrChkType == 2)
            {
                cleanDic["A_BAG_VIYNE_C"] = vinylNormalList.Sum(usg => usg.Usage.Qty);
            }
            else
            {
                cleanDic["A_BAG_VIYNE_N"] = vinylNormalList.Sum(usg => usg.Usage.Qty);
            }

            // The 00H and 01H busbars share one key, and 02H through 04H share another.
            List<UsgMattList> busBar01List = usgMattList.Where(usg => usg.MatType.Equals("A_BUSBAR_BUSBAR_00H") || usg.MatType.Equals("A_BUSBAR_BUSBAR_01H")).ToList();
            cleanDic.Add("A_BUSBAR_BUSBAR_01H", busBar01List.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> busBar02List = usgMattList.Where(usg => usg.MatType.Equals("A_BUSBAR_BUSBAR_02H") ||
                                                               usg.MatType.Equals("A_BUSBAR_BUSBAR_03H") ||
                                                               usg.MatType.Equals("A_BUSBAR_BUSBAR_04H")).ToList();
            cleanDic.Add("A_BUSBAR_BUSBAR_02H", busBar02List.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> terCombList = usgMattList.Where(usg => usg.MatType.Equals("C_TERMINAL_RING_COMBINATION")).ToList();
            // The ring-combination quantity is halved before storing, so a summed Qty of 6 is
            // stored as 3.
            cleanDic.Add("C_TERMINAL_RING_COMBINATION", terCombList.Sum(usg => usg.Usage.Qty)/2);


            List<UsgMattList> posList = usgMattList.Where(usg => usg.MatType.Equals("A_TERMINAL_POST_BATT")).ToList();
            cleanDic.Add("A_TERMINAL_POST_BATT", posList.Sum(usg => usg.Usage.Qty));

            // These four values are entry counts, not quantity sums. They feed the ASS_MH keys
            // below, either directly or as 0/1 presence flags.
            int USGWASHCNT = usgMattList.Where(usg => usg.MatType.Contains("A_HOSE_WASH_")).ToList().Count;
            int glbTrytCnt = usgMattList.Where(usg => usg.MatType.Equals("공채클립mattype")).ToList().Count;
            int uhGromMentCnt = usgMattList.Where(usg => usg.MatType.Equals("A_BOX_BODY_MULTI")).ToList().Count;
            int COVERCNT = usgMattList.Where(usg => usg.MatType.Equals("A_BOX_BODY_DOOR") || usg.MatType.Equals("A_PROTECTOR_DOOR_BOX")).ToList().Count;

            // ASS_MH_126 and ASS_MH_127 both read 1 when at least one wash-hose entry exists,
            // whatever the count.
            cleanDic.Add("ASS_MH_126", USGWASHCNT > 0 ? 1 : 0);

            cleanDic.Add("ASS_MH_127", USGWASHCNT > 0 ? 1 : 0);

            // ASS_MH_128 is always 0.
            cleanDic.Add("ASS_MH_128", 0);

            cleanDic.Add("ASS_MH_129", glbTrytCnt);

            // The multi box-body count drives three keys: 130 and 144 as presence flags and 131 as
            // the raw count, so 3 entries give 1, 3 and 1.
            cleanDic.Add("ASS_MH_130", uhGromMentCnt > 0 ? 1 : 0);

            cleanDic.Add("ASS_MH_131", uhGromMentCnt);

            cleanDic.Add("ASS_MH_144", uhGromMentCnt > 0 ? 1 : 0);
            cleanDic.Add("ASS_MH_145", COVERCNT);

            // This key reads the BOM pool rather than the material list, summing Qty over rows
            // with exactly this internal number.
            List<BOMData> bomDatas = ptnUsgData.UsageList.Where(us => us.InternalNumber.Equals("ZVIYNE-59075")).ToList();
            cleanDic.Add("A_UHBOX_VINYL", bomDatas.Sum(us => us.Qty));

            string maleConCode = "13579";
            // The Length >= 10 test keeps Substring(9, 1) in range. A number counts as a male
            // connector when it starts with "H" and its tenth character is 1, 3, 5, 7 or 9, e.g.
            // "H12345678" followed by "3".
            List<BOMData> malePartList = ptnUsgData.UsageList.Where(u => u.InternalNumber.Length >= 10 &&
                                                             u.InternalNumber.Substring(0, 1).Equals("H") && maleConCode.Contains(u.InternalNumber.Substring(9, 1))).ToList();

            // Male-connector totals come from BOM rows, not material types, and are split by the
            // same clip test used for dust caps.
            cleanDic.Add("A_MALE_CONN", 0);
            cleanDic.Add("A_MALE_CONN_C", 0);

            if (clipChecker && StrChkType == 2)
            {
                cleanDic["A_MALE_CONN_C"] = malePartList.Sum(m => m.Qty);
            }
            else
            {
                cleanDic["A_MALE_CONN"] = malePartList.Sum(m => m.Qty);
            }


            // The two grommet-related keys are plain sums of quantity over an exact MatType match.
            List<UsgMattList> insertGromList = usgMattList.Where(usg => usg.MatType.Equals("A_BRACKET_INSERT_GROMMET")).ToList();
            cleanDic.Add("A_BRACKET_INSERT_GROMMET", insertGromList.Sum(usg => usg.Usage.Qty));

            List<UsgMattList> dashProList = usgMattList.Where(usg => usg.MatType.Equals("A_PROTECTOR_DASHGROMMET")).ToList();
            cleanDic.Add("A_PROTECTOR_DASHGROMMET", dashProList.Sum(usg => usg.Usage.Qty));

           


            // All values are doubles, including those stored from integer counts.
            return cleanDic;
        }
    }
}
