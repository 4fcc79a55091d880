/*
 * Turns wire and connector records into named man-hour counts for sub-assembly and assembly work,
 * each returned as a dictionary of string keys to double values. getBindList groups wire records
 * into SubBindingList entries by link index and twist id, then fills each entry's length, branch,
 * terminal and connection totals. getTmlMap and getSubPackage take that grouped list. Both use
 * subed to decide whether a connector end is sub-assembled for a wire's group, and
 * getMattypeByInternalNumber to look up material types in LibAllMaterial. getBoxBoltNut counts
 * bolts and nuts under UHBOX connectors of a design, and getMattList tags BOM rows with their
 * material type.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using WiringSystem.Model.Enumerables; (no file declares this namespace)
// using WiringSystem.Model.Management; (no file declares this namespace)
// using WiringSystem.Model.GraphicsItems; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Bom;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
// using WiringSystem.Model.BundleAssignment; (no file declares this namespace)


namespace WiringSystem.Presentor.ManHour
{
    using ExcelRowData = Dictionary<String, string>;
    // using WSTool = Import.SetupWireSectionTool; (no file declares this type)
    // using WCTool = Import.SetupWireConnectTool; (no file declares this type)
    // using WireRecordList = WiringSystem.Presentor.Bom.ExportWireBom.WireRecordList; (no file declares this type)
    
    /// <summary>
    /// Assy & Sub ManHour
    /// </summary>
    public partial class AssyMHCreationTool
    {
        #region SUB 
        /// <summary>
        /// Counts terminals per wire end across all binding groups, splitting them by whether subed
        /// puts the end in the sub branch (SUB_ keys) or the assembly branch (ASS_ keys), then by
        /// connector material type, wire size and cavity seal.
        /// </summary>
        private Dictionary<String, double> getTmlMap(List<SubBindingList> subBindList)
        {
            Dictionary<String, double> manHour = new Dictionary<string, double>();
            // Every key is seeded with zero, so callers can read any key even when no wire touches
            // it.
            manHour.Add("SUB_NORMAL_SUB_TML", 0.0);
            manHour.Add("SUB_SEAL_SUB_TML", 0.0);
            manHour.Add("SUB_UHBOX_SUB_TML", 0.0);            
            manHour.Add("SUB_SMALL_SUB_TML",0.0);            
            manHour.Add("SUB_LAMP_SUB_TML",0.0);
            manHour.Add("SUB_LAMP_HOUSING",0.0);
            manHour.Add("ASS_CONN_SUB_CNT", 0.0);
            manHour.Add("ASS_NORMAL_SUB_TML", 0.0);
            manHour.Add("ASS_SEAL_SUB_TML", 0.0);
            manHour.Add("ASS_UHBOX_SUB_TML",0.0);
            manHour.Add("ASS_SMALL_SUB_TML",0.0);
            // housingList1 holds distinct connector internal numbers from the assembly branch,
            // while housingList2 holds distinct lamp connector locations from both branches and
            // both ends.
            List<String> housingList1 = new List<string>();
            List<String> housingList2 = new List<string>();
            manHour.Add("SUB_MH_0551", 0.0);
            manHour.Add("SUB_MH_0552", 0.0);
            manHour.Add("SUB_MH_0553", 0.0);
            manHour.Add("SUB_MH_0554", 0.0);
            // These two lists hold connector locations rather than part numbers, so two ends on
            // the same housing location count once.
            List<String> UHBoxHousing = new List<string>();
            List<String> LargeHosuing = new List<string>();
            bool isFast = false;
            ConnectorHousing cl;
            ConnectorHousing cb;
            #region wire bom list
            foreach (SubBindingList sl in subBindList)
            {
                foreach (WireSubRecordDX wire in sl.sublist)
                {
                    #region left housing
                    isFast = false;
                    // An end is counted only when it has both a terminal and a connector id, so a
                    // bare wire end adds nothing.
                    if (!String.IsNullOrEmpty(wire.ftml) && !String.IsNullOrEmpty(wire.l_c_id))
                    {
                        // Ends on a connector listed in LibEarthList are skipped entirely and feed
                        // no counter.
                        if (!LibEarthList.Any(le => le.InternalNumber.Equals(wire.l_c_id)))
                        {
                            isFast = subed(wire.l_c_grp, wire.grpno);
                            // First throws if LibConnList has no connector with this internal
                            // number, so every non-earth connector id must be present there.
                            cl= LibConnList.First(lc => lc.InternalNumber.Equals(wire.l_c_id));
                            if (isFast)
                            {
                                // Housings with 30 or more cavities count as large, and the UHBOX
                                // check runs only below that size, so a 40-cavity UHBOX adds to
                                // SUB_MH_0553 and not to SUB_MH_0554.
                                if (cl.NumberOfCavities >= 30)
                                {
                                    manHour["SUB_MH_0553"]++;
                                    if (!LargeHosuing.Contains(wire.l_c_loc))
                                        LargeHosuing.Add(wire.l_c_loc);
                                }
                                else
                                {
                                    if (getMattypeByInternalNumber(wire.l_c_id).Equals(this.UHBOX_MAT))
                                    {
                                        manHour["SUB_MH_0554"]++;
                                        if (!UHBoxHousing.Contains(wire.l_c_loc))
                                            UHBoxHousing.Add(wire.l_c_loc);
                                    }
                                }                                

                                // The branches are tested in a fixed order: UHBOX, then lamp, then
                                // wire section below 0.3, then sealed cavity, then normal. For
                                // example, a 0.22 wire on a lamp connector counts only as a lamp
                                // terminal, not as a small one.
                                if (getMattypeByInternalNumber(wire.l_c_id).Equals(this.UHBOX_MAT))
                                {
                                    manHour["SUB_UHBOX_SUB_TML"]++;
                                }
                                else if (getMattypeByInternalNumber(wire.l_c_id).Equals(LAMP_MAT))
                                {
                                    manHour["SUB_LAMP_SUB_TML"]++;

                                    // The lamp housing total rises only the first time a location
                                    // appears, so later terminals on the same lamp location add to
                                    // the terminal count only.
                                    if (!housingList2.Contains(wire.l_c_loc))
                                    {
                                        housingList2.Add(wire.l_c_loc);
                                        manHour["SUB_LAMP_HOUSING"]++;
                                    }
                                }
                                else if (wire.sq < 0.3)
                                {
                                    manHour["SUB_SMALL_SUB_TML"]++;
                                }
                                else if (!String.IsNullOrEmpty(wire.fpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.fpc)))
                                {
                                    manHour["SUB_SEAL_SUB_TML"]++;
                                }
                                else
                                {
                                    manHour["SUB_NORMAL_SUB_TML"]++;
                                }
                            }
                            else
                            {
                                // Connector part numbers, not locations, are collected here, so
                                // two locations that use the same part add one to
                                // ASS_CONN_SUB_CNT.
                                if (!housingList1.Contains(wire.l_c_id))
                                    housingList1.Add(wire.l_c_id);
                                if (getMattypeByInternalNumber(wire.l_c_id).Equals(this.UHBOX_MAT))
                                {
                                    manHour["ASS_UHBOX_SUB_TML"]++;
                                }
                                else if (getMattypeByInternalNumber(wire.l_c_id).Equals(LAMP_MAT))
                                {
                                    // Lamp terminals go to the SUB_LAMP keys in this assembly
                                    // branch too, because no ASS_ lamp key exists.
                                    manHour["SUB_LAMP_SUB_TML"]++;

                                    if (!housingList2.Contains(wire.l_c_loc))
                                    {
                                        housingList2.Add(wire.l_c_loc);
                                        manHour["SUB_LAMP_HOUSING"]++;
                                    }
                                }
                                else if (wire.sq < 0.3)
                                {
                                    manHour["ASS_SMALL_SUB_TML"]++;
                                }
                                else if (!String.IsNullOrEmpty(wire.fpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.fpc)))
                                {
                                    manHour["ASS_SEAL_SUB_TML"]++;
                                }
                                else
                                {
                                    manHour["ASS_NORMAL_SUB_TML"]++;
                                }
                            }
                        }
                    }
                    #endregion
                    #region right housing
                    // The right end repeats the left-end logic with ttml, r_c_id, r_c_grp, r_c_loc
                    // and tpc, so one wire can add two terminals, possibly to different branches.
                    if (!String.IsNullOrEmpty(wire.ttml) && !String.IsNullOrEmpty(wire.r_c_id))
                    {
                        if (!LibEarthList.Any(le => le.InternalNumber.Equals(wire.r_c_id)))
                        {
                            isFast = subed(wire.r_c_grp, wire.grpno);
                            cb = LibConnList.First(lc => lc.InternalNumber.Equals(wire.r_c_id));
                            if (isFast)
                            {
                                if (cb.NumberOfCavities >= 30)
                                {
                                    manHour["SUB_MH_0553"]++;
                                    if (!LargeHosuing.Contains(wire.r_c_loc))
                                        LargeHosuing.Add(wire.r_c_loc);
                                }
                                else
                                {
                                    if (getMattypeByInternalNumber(wire.r_c_id).Equals(this.UHBOX_MAT))
                                    {
                                        manHour["SUB_MH_0554"]++;
                                        if (!UHBoxHousing.Contains(wire.r_c_loc))
                                            UHBoxHousing.Add(wire.r_c_loc);
                                    }
                                }                                

                                if (getMattypeByInternalNumber(wire.r_c_id).Equals(this.UHBOX_MAT))
                                {
                                    manHour["SUB_UHBOX_SUB_TML"]++;
                                }
                                else if (getMattypeByInternalNumber(wire.r_c_id).Equals(LAMP_MAT))
                                {
                                    manHour["SUB_LAMP_SUB_TML"]++;
                                    if (!housingList2.Contains(wire.r_c_loc))
                                    {
                                        housingList2.Add(wire.r_c_loc);
                                        manHour["SUB_LAMP_HOUSING"]++;
                                    }
                                }
                                else if (wire.sq < 0.3)
                                {
                                    manHour["SUB_SMALL_SUB_TML"]++;
                                }
                                else if (!String.IsNullOrEmpty(wire.tpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.tpc)))
                                {
                                    manHour["SUB_SEAL_SUB_TML"]++;
                                }
                                else
                                {
                                    manHour["SUB_NORMAL_SUB_TML"]++;
                                }
                            }
                            else
                            {
                                if (!housingList1.Contains(wire.r_c_id))
                                    housingList1.Add(wire.r_c_id);
                                if (getMattypeByInternalNumber(wire.r_c_id).Equals(this.UHBOX_MAT))
                                {
                                    manHour["ASS_UHBOX_SUB_TML"]++;
                                }
                                else if (getMattypeByInternalNumber(wire.r_c_id).Equals(LAMP_MAT))
                                {
                                    manHour["SUB_LAMP_SUB_TML"]++;

                                    if (!housingList2.Contains(wire.r_c_loc))
                                    {
                                        housingList2.Add(wire.r_c_loc);
                                        manHour["SUB_LAMP_HOUSING"]++;
                                    }
                                }
                                else if (wire.sq < 0.3)
                                {
                                    manHour["ASS_SMALL_SUB_TML"]++;
                                }
                                else if (!String.IsNullOrEmpty(wire.tpc) && LibCavitySeal.Any(seal =>seal.InternalNumber.Equals(wire.tpc)))
                                {
                                    manHour["ASS_SEAL_SUB_TML"]++;
                                }
                                else
                                {
                                    manHour["ASS_NORMAL_SUB_TML"]++;
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion
            // These three keys are overwritten with distinct counts at the end, while SUB_MH_0553
            // and SUB_MH_0554 keep their per-terminal counts.
            manHour["ASS_CONN_SUB_CNT"] = housingList1.Count;
            manHour["SUB_MH_0551"] = LargeHosuing.Count;
            manHour["SUB_MH_0552"] = UHBoxHousing.Count;
            return manHour;
        }



        /// <summary>
        /// Walks every connector assignment in the design whose material type is UHBOX_MAT and sums
        /// the bolt and nut quantities from its child materials.
        /// </summary>
        private Dictionary<String, double> getBoxBoltNut(IHarnessDesign ptnDWG)
        {
            var manHour = new Dictionary<String, double>();
            manHour.Add("BOLTING_UHBOX_CNT", 0.0);
            manHour.Add("ASS_MH_377", 0.0);
            manHour.Add("ASS_MH_378", 0.0);
            manHour.Add("NUT_CNT_IN_BOX", 0.0);

            manHour.Add("ASS_MH_2341", 0.0);
            manHour.Add("ASS_MH_2342", 0.0);

            manHour.Add("ASS_MH_27831", 0.0);
            manHour.Add("ASS_MH_27832", 0.0);
            // Gets all connector assignments from the design's part assignments.
            var connectorAssignments = ptnDWG.Document.PartAssignments.GetItems<ConnectorAssignment>();
            var findConnector = new ConnectorAssignment();
            foreach (var ca in connectorAssignments)
            {
                // An unknown internal number yields an empty type, which never equals a set
                // material code, so such connectors are skipped.
                String nut = getMattypeByInternalNumber(ca.InternalNumber);

                if (nut.Equals(UHBOX_MAT))
                {
                    var dMaterialMap = GetConnectMaterialMapByParentID(ptnDWG, ca.Id);
                    foreach (var key in dMaterialMap)
                    {
                        bool calCnt = false;
                        // The child's material type is matched with Contains, so any type string
                        // that includes the bolt or nut code matches.
                        string str = getMattypeByInternalNumber(key.Value.Type2);
                        if (str.Contains(BOLT_MAT))       //# Bolt part no
                        {
                            calCnt = true;
                            // StrChkType chooses which key pair gets the bolt data; any value
                            // other than 2 or 3 falls back to ASS_MH_377 and ASS_MH_378.
                            if (StrChkType == 2)
                            {
                                // The first key of each pair is a presence flag fixed at 1, while
                                // the second one sums the bolt quantities across all UHBOX
                                // connectors.
                                manHour["ASS_MH_2341"] = 1;
                                manHour["ASS_MH_2342"] += key.Value.Qty;
                            }
                            else if (StrChkType == 3)
                            {
                                manHour["ASS_MH_27831"] = 1;
                                manHour["ASS_MH_27832"] += key.Value.Qty;
                            }
                            else
                            {
                                manHour["ASS_MH_377"] = 1;
                                manHour["ASS_MH_378"] += key.Value.Qty;
                            }
                        }
                        if (str.Contains(NUT_MAT))     //# Nut part no
                        {
                            calCnt = true;
                            manHour["NUT_CNT_IN_BOX"] += key.Value.Qty;
                        }
                        // BOLTING_UHBOX_CNT counts material entries, not quantities; an entry that
                        // matches both bolt and nut still adds only 1.
                        if (calCnt)
                        {
                            manHour["BOLTING_UHBOX_CNT"]++;
                        }
                    }
                }
            }
            return manHour;
        }

        /// <summary>
        /// Makes one UsgMattList per BOM row, in input order, pairing the row with its material
        /// type, which is an empty string when the part is not in LibAllMaterial.
        /// </summary>
        List<UsgMattList> getMattList(List<BOMData> bomData)
        {
            List<UsgMattList> mattUsgList = new List<UsgMattList>();
            foreach (var data in bomData)
            {
                string mattType = getMattypeByInternalNumber(data.InternalNumber);               
                UsgMattList md = new UsgMattList
                {
                    Usage = data,
                    MatType = mattType
                };
                mattUsgList.Add(md);
            }
            return mattUsgList;
        }



        /// <summary>
        /// Groups wire records into SubBindingList entries in three passes and then fills in each
        /// group's statistics. The first pass handles linked wires, grouped by the first three
        /// characters of lnk_ind2 and by shared twist id. The second pass handles unlinked wires,
        /// attached by twist id or placed alone. The third pass computes lengths, branch, terminal
        /// and connection counts.
        /// </summary>
        private List<SubBindingList> getBindList(List<WireSubRecordDX> sublist)
        {
            List<SubBindingList> subBindlist = new List<SubBindingList>();

            // tempTw first records twist ids that have already been seen. The third pass then
            // reuses it as a flag per twist id, so that only one wire of a twisted pair counts
            // terminals.
            Dictionary<String, Boolean> tempTw = new Dictionary<String, Boolean>();

            //# separate by pair, dic
            foreach (WireSubRecordDX sl in sublist)
            {
                if (!String.IsNullOrEmpty(sl.lnk_ind2))
                {
                    // Only the first three characters identify the link, so "A01x" and "A01y" fall
                    // into the same group. Substring throws if lnk_ind2 is shorter than three
                    // characters.
                    string tempid = sl.lnk_ind2.Substring(0, 3);
                    bool flg = true;
                    foreach (SubBindingList subl in subBindlist)
                    {
                        // The wire joins only the first group whose link list holds the prefix,
                        // and its twist id is added to that group's pair list.
                        if (subl.lnk_ind.Contains(tempid))
                        {
                            subl.sublist.Add(sl);
                            if (!String.IsNullOrEmpty(sl.tw))
                            {
                                if (!subl.pairlist.Contains(sl.tw))
                                    subl.pairlist.Add(sl.tw);
                            }
                            flg = false;
                            break;
                        }
                    }
                    if (flg)
                    {
                        bool chflg = false;
                        SubBindingList subBindlistElem = new SubBindingList();
                        subBindlistElem.lnk_ind.Add(tempid);
                        subBindlistElem.sublist.Add(sl);
                        if (!String.IsNullOrEmpty(sl.tw))
                        {
                            if (!subBindlistElem.pairlist.Contains(sl.tw))
                            {
                                subBindlistElem.pairlist.Add(sl.tw);
                            }

                            // tempTw records a twist id only when a new group is opened. A twist
                            // id first seen on a wire that joined an existing group is not
                            // recorded here.
                            if (!tempTw.ContainsKey(sl.tw))
                            {
                                tempTw.Add(sl.tw, false);
                            }
                            else
                            {
                                // When the twist id was already seen, the new group is dropped.
                                // The wire and its link prefix are added instead to every group
                                // whose pair list has that twist id, which merges the twisted
                                // partner's link into those groups.
                                chflg = true;
                                foreach (SubBindingList subl in subBindlist)
                                {
                                    if (subl.pairlist.Contains(sl.tw))
                                    {
                                        subl.sublist.Add(sl);
                                        subl.lnk_ind.Add(tempid);
                                    }
                                }
                            }
                        }
                        if (!chflg)
                            subBindlist.Add(subBindlistElem);

                    }
                }
            }
            #region others
            // ktw collects the twist ids of every wire whose circuit number contains "#". Those
            // twist ids are exempt from the tl and tr skip in the stats pass below. cir_no must
            // not be null here.
            List<String> ktw = new List<String>();
            foreach (WireSubRecordDX sl in sublist)
            {
                if (sl.cir_no.Contains("#"))
                    if (!String.IsNullOrEmpty(sl.tw))
                        ktw.Add(sl.tw);

                // Only wires without a link index are placed in this pass, because linked wires
                // were grouped above.
                if (String.IsNullOrEmpty(sl.lnk_ind2))
                {
                    if (!String.IsNullOrEmpty(sl.tw))
                    {
                        if (!tempTw.ContainsKey(sl.tw))
                        {
                            tempTw.Add(sl.tw, false);
                        }
                        bool flg = false;
                        // An unlinked twisted wire is added to every group that already holds its
                        // twist id, so one record can end up in several groups.
                        foreach (SubBindingList subl in subBindlist)
                        {
                            if (subl.pairlist.Contains(sl.tw))
                            {
                                subl.sublist.Add(sl);
                                flg = true;
                            }
                        }
                        // If no group has the twist id yet, a new group is opened with this wire
                        // and its twist id. A later partner with the same twist id will then join
                        // it.
                        if (!flg)
                        {
                            SubBindingList subBindlistElem = new SubBindingList();
                            subBindlistElem.sublist.Add(sl);
                            subBindlistElem.pairlist.Add(sl.tw);
                            subBindlist.Add(subBindlistElem);
                        }
                    }
                    else
                    {
                        // A wire with neither a link index nor a twist id becomes its own
                        // single-wire group.
                        SubBindingList subBindlistElem = new SubBindingList();
                        subBindlistElem.sublist.Add(sl);
                        subBindlist.Add(subBindlistElem);
                    }
                }
            }
            #endregion
            // Computes each group's stats. A twisted pair counts as one branch and gives terminals
            // only once.
            foreach (SubBindingList sl in subBindlist)
            {
                int summ = 0, cntFL = 0, tml = 0, bCount = 0;
                List<int> countList = new List<int>();
                List<string> chkGroup = new List<string>();
                List<string> pairList = new List<string>();
                foreach (WireSubRecordDX wire in sl.sublist)
                {
                    // maxLength is only ever raised, so the result is the longest wire dim in the
                    // group.
                    if (wire.dim > sl.maxLength) sl.maxLength = wire.dim;
                    // A wire without a twist id is its own branch. Wires that share a twist id
                    // count as one branch, and only the first of them adds its length to the
                    // over-1000 totals.
                    if (String.IsNullOrEmpty(wire.tw))
                    {
                        bCount++;
                        if (wire.dim > 1000)
                        {
                            summ += wire.dim;
                            cntFL++;
                        }
                    }
                    else
                    {
                        if (!pairList.Contains(wire.tw))
                        {
                            bCount++;
                            pairList.Add(wire.tw);
                            if (wire.dim > 1000)
                            {
                                summ += wire.dim;
                                cntFL++;
                            }
                        }
                    }
                    //slip info
                    if (!String.IsNullOrEmpty(wire.tw))
                    {
                        if( !tempTw.ContainsKey(wire.tw)){
                            tempTw.Add(wire.tw, false);
                        }
                        // tempTw is shared by all groups, and all its flags start false, so only
                        // the first wire of a twist id with a bare terminal end (sl or sr equal to
                        // 0) adds terminals. That can be up to two, one per end, and later wires
                        // or groups with the same twist id add none.
                        if (!tempTw[wire.tw])
                        {
                            if (!String.IsNullOrEmpty(wire.ftml) && wire.sl == 0)
                            {
                                tml++;
                                tempTw[wire.tw] = true;
                            }
                            if (!String.IsNullOrEmpty(wire.ttml) && wire.sr == 0)
                            {
                                tml++;
                                tempTw[wire.tw] = true;
                            }
                        }
                    }
                    else
                    {
                        // A wire without a twist id adds one terminal for each end that has a
                        // terminal and a zero sl or sr.
                        if (!String.IsNullOrEmpty(wire.ftml) && wire.sl == 0) tml++;
                        if (!String.IsNullOrEmpty(wire.ttml) && wire.sr == 0) tml++;
                    }
                    // countList keeps distinct positive values from sl, sr and m1 to m4. Equal
                    // numbers from different fields or wires are counted once in connectionCnt.
                    if (wire.sl > 0) if (!countList.Contains(wire.sl)) countList.Add(wire.sl);
                    if (wire.sr > 0) if (!countList.Contains(wire.sr)) countList.Add(wire.sr);
                    if (wire.m1 > 0) if (!countList.Contains(wire.m1)) countList.Add(wire.m1);
                    if (wire.m2 > 0) if (!countList.Contains(wire.m2)) countList.Add(wire.m2);
                    if (wire.m3 > 0) if (!countList.Contains(wire.m3)) countList.Add(wire.m3);
                    if (wire.m4 > 0) if (!countList.Contains(wire.m4)) countList.Add(wire.m4);

                    // For a twisted wire whose twist id is not in ktw, the second and later wires
                    // of that pair skip the tl and tr values; all other fields are still gathered.
                    if (!String.IsNullOrEmpty(wire.tw))
                        if (!ktw.Contains(wire.tw))
                        {
                            if (chkGroup.Contains(wire.tw))
                                continue;
                            else
                                chkGroup.Add(wire.tw);
                        }
                    if (wire.tl > 0) if (!countList.Contains(wire.tl)) countList.Add(wire.tl);
                    if (wire.tr > 0) if (!countList.Contains(wire.tr)) countList.Add(wire.tr);
                }
                sl.sumOfoverK = summ;
                sl.cntOfoverK = cntFL;
                sl.branchCount = bCount;
                // hookLength is the total length above 1000 of the counted long wires. For
                // example, lengths 1500 and 1200 give summ 2700 and cntFL 2, so 2700 - 2000 = 700.
                if (summ > 0) sl.hookLength = Convert.ToInt32(summ - (cntFL * 1000.0));
                // hookWalking is how far the longest wire goes past 1000, for example 1800 gives
                // 800. It stays unset when no wire is longer than 1000.
                if (sl.maxLength > 1000) sl.hookWalking = Convert.ToInt32(sl.maxLength - 1000.0);
                sl.connectionCnt = countList.Count;
                sl.tmlCnt = tml;
            }
            return subBindlist;
        }
        /// <summary>
        /// Returns the MaterialType of the first part in LibAllMaterial with this internal number,
        /// or an empty string when none matches. Each call scans the list.
        /// </summary>
        private string getMattypeByInternalNumber(string mInternalNumber)
        {
            string nut = "";
            foreach (Part all in LibAllMaterial.Where(all => all.InternalNumber.Equals(mInternalNumber)))
            {
                nut = all.MaterialType;
                break;
            }
            return nut;
        }

        /// <summary>
        /// Computes sub-package counts in two steps. First it finds the wire groups that have a
        /// sub-assembled UHBOX end, together with their prefixes and longest wire. Then it walks
        /// _GrpList for the other groups and sorts each into a USM, a new-prefix or a plain bucket,
        /// adding a count and a length.
        /// </summary>
        private Dictionary<String, double> getSubPackage(IHarnessDesign design, List<SubBindingList> subbindlist)
        {
            Dictionary<String, double> packageMan = new Dictionary<string, double>();
            packageMan.Add("SUB_MH_086", 0.0);
            packageMan.Add("SUB_MH_087", 0.0);
            packageMan.Add("SUB_MH_089", 0.0);
            packageMan.Add("SUB_MH_090", 0.0);
            packageMan.Add("SUB_MH_092", 0.0);
            packageMan.Add("SUB_MH_093", 0.0);
            packageMan.Add("SUB_MH_094", 0.0);
            packageMan.Add("SUB_MH_096", 0.0);
            packageMan.Add("SUB_MH_097", 0.0);
            packageMan.Add("UHBOX_FST_GP", 0.0);
            packageMan.Add("UHBOX_OTH_GP", 0.0);
            List<String> FirstList = new List<string>();
            List<String> SecondList = new List<string>();
            int maxLength = 0;
            foreach (SubBindingList subbl in subbindlist)
            {
                // chkforBox is reset per binding group, not per wire. Once one wire sets it, every
                // later wire in that binding group is also recorded.
                bool chkforBox = false;
                foreach (var subl in subbl.sublist)
                {
                    if (subed(subl.l_c_grp, subl.grpno) && getMattypeByInternalNumber(subl.l_c_id).Equals(UHBOX_MAT))
                        chkforBox = true;
                    if (subed(subl.r_c_grp, subl.grpno) && getMattypeByInternalNumber(subl.r_c_id).Equals(UHBOX_MAT))
                        chkforBox = true;
                    if (chkforBox)
                    {
                        if (!SecondList.Contains(subl.grpno))
                            SecondList.Add(subl.grpno);
                        // The first two characters of grpno form the group prefix, so grpno must
                        // have at least two characters.
                        if (!FirstList.Contains(subl.grpno.Substring(0, 2))) FirstList.Add(subl.grpno.Substring(0, 2));
                        if (subl.dim > maxLength) maxLength = subl.dim;
                    }
                }
            }
            packageMan["SUB_MH_093"] = SecondList.Count;
            packageMan["SUB_MH_094"] = maxLength;
            packageMan["UHBOX_FST_GP"] = FirstList.Count;
            // For example, the groups "0101", "0102" and "0201" give 3 in SecondList and 2
            // prefixes, so UHBOX_OTH_GP is 1.
            packageMan["UHBOX_OTH_GP"] = SecondList.Count - FirstList.Count;
            string temp = "";
            bool themeChk = false;
            // Groups already counted as UHBOX groups are skipped. The order of _GrpList sets which
            // groups start a new prefix.
            foreach (var gp in _GrpList)
            {
                if (SecondList.Contains(gp)) continue;
                themeChk = false;
                // temp holds the prefix of the last group that was not skipped. SUB_MH_092 grows
                // each time the prefix changes, which gives the number of distinct prefixes when
                // _GrpList is sorted by prefix.
                if (!gp.Substring(0, 2).Equals(temp))
                {
                    themeChk = true;
                    packageMan["SUB_MH_092"]++;
                    temp = gp.Substring(0, 2);
                }

                // uhflg and chg are not reset between binding groups. Once a group shows a
                // sub-assembled end, dim takes this group's wires from that binding group and
                // every later one.
                bool chg = false, uhflg = false;
                int dim = 0;
                foreach (var subbl in subbindlist)
                {
                    foreach (var sl in subbl.sublist.Where(sl => sl.grpno.Equals(gp)))
                    {
                        if (subed(sl.l_c_grp, sl.grpno))
                            uhflg = true;
                        if (subed(sl.r_c_grp, sl.grpno))
                            uhflg = true;
                        // A USM terminal on either end marks the group for the SUB_MH_096 bucket.
                        // ftml and ttml must not be null here.
                        if (sl.ftml.Equals("USM") || sl.ttml.Equals("USM"))
                            chg = true;
                    }
                    if (!uhflg) continue;
                    foreach (var sl in subbl.sublist.Where(sl => (sl.grpno.Equals(gp))))
                    {
                        if (sl.dim > dim) dim = sl.dim;
                    }
                }
                // Each group lands in exactly one bucket: USM first, then new prefix, then plain.
                // dim stays 0 when no wire of the group has a sub-assembled end.
                if (chg)
                {
                    packageMan["SUB_MH_096"]++;
                    packageMan["SUB_MH_097"] += dim;
                }
                else
                {
                    if (themeChk)
                    {
                        packageMan["SUB_MH_089"]++;
                        packageMan["SUB_MH_090"] += dim;
                    }
                    else
                    {
                        packageMan["SUB_MH_086"]++;
                        packageMan["SUB_MH_087"] += dim;
                    }
                }
            }
            return packageMan;
        }

       

        /// <summary>
        /// Returns true when any group in connGrp has the same two-character prefix as wireGrp and
        /// a numeric value no larger than wireGrp's. It returns false when either argument is null
        /// or empty.
        /// </summary>
        private bool subed(String connGrp, String wireGrp)
        {
            if (String.IsNullOrEmpty(connGrp))
                return false;           
            else if (String.IsNullOrEmpty(wireGrp))
                return false;            
            else
            {
                List<string> connGrpsList = new List<string>();
                // connGrp may list several groups separated by '/', and empty pieces are dropped.
                if (!connGrp.Contains('/'))
                {
                    connGrpsList.Add(connGrp);
                }
                else
                {
                    try
                    {
                        connGrpsList = connGrp.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    catch
                    {
                        connGrpsList = new List<string>();                        
                    }
                }
                foreach (string grp in connGrpsList)
                {
                    // For example, connGrp "0103/0205" with wireGrp "0104" matches through "0103",
                    // since 103 <= 104. With wireGrp "0102" it does not match, because 103 > 102
                    // and "0205" has another prefix.
                    if (grp.Substring(0, 2).Equals(wireGrp.Substring(0, 2)))
                    {
                        // Both values must parse as integers, or Convert.ToInt32 throws a
                        // FormatException. Both strings also need at least two characters for the
                        // prefix check above.
                        if (Convert.ToInt32(grp) <= (Convert.ToInt32(wireGrp)))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        #endregion
    }
}
