/*
 * Builds change lists between two revisions of a bill of materials and of a wire list, as rows for
 * display. Each compare method first turns every record into a string row through GetNewBOMList or
 * GetNewSublist, so numbers are matched by their formatted text. Before rows are marked "삭제",
 * blank or "변경", and a changed row is followed by a "└→" row that holds only the differing after
 * values. After-only rows are appended as "추가". compareSUB then spreads the set of touched
 * circuits through getFindJoinWires and relabels unchanged rows in that set as "결속변경".
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using WiringSystem.Model.Unit; (no file declares this namespace)
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using WiringSystem.Model.Topology;
using ZenbeNex;

namespace WiringSystem.Presentor.Bom
{
	/// <summary>
	/// Holds only static methods and no fields, so nothing carries over between calls.
	/// </summary>
	public class CompareTool
	{
	    /// <summary>
	    /// Returns before rows in before-list order, each followed by its "└→" row when it changed,
	    /// then after-only rows in after-list order. Parts match when both InternalNumber and Work
	    /// are equal. Example: before Qty 2 and Dim 150 give "2.00" and "150". An after part with
	    /// Qty 3 and the same Dim yields "변경" plus a "└→" row whose Qty is "3.00" and whose Dim
	    /// stays unset.
	    /// </summary>
	    public static List<CompareBOMData> compareBOM(List<BOMData> beforeBOM,List<BOMData> afterBOM)
        {
            var compareResult = new List<CompareBOMData>();
            // Reassigned for every before part; it collects only the after values that differ, and
            // it is added only when findAcc is set.
            CompareBOMData copareAddPart;
            foreach (var befoPart in beforeBOM)
            {
                // The before row is a formatted copy, so setting Result here never touches the
                // input BOMData.
                CompareBOMData resultPart = GetNewBOMList(befoPart);
                copareAddPart = new CompareBOMData();

                // Default verdict; it stands when no after part shares both InternalNumber and
                // Work.
                resultPart.Result = "삭제";
                // Set only when a match differs, so identical and deleted parts emit no "└→" row.
                var findAcc = false;
                // The copy keeps InternalNumber and Work unformatted, so this matches on the raw
                // keys of both parts.
                foreach (var aftPart in afterBOM.Where(aftPart => aftPart.InternalNumber.Equals(resultPart.InternalNumber)).Where(aftPart => aftPart.Work.Equals(resultPart.Work)))
                {
                    // Formats the after values the same way GetNewBOMList formats the before ones,
                    // so equal numbers compare equal as strings: 2 and 2.0 both become "2.00".
                    var qty = string.Format("{0,0:0.00}", aftPart.Qty);
                    // The "#" format rounds to a whole number and gives an empty string for zero,
                    // so Dim 0 on both sides still matches as "" against "".
                    var dim = string.Format("{0,0:#}", aftPart.Dim);
                    // A match with the same Qty and Dim clears the verdict; fields such as
                    // Description or Unit are not compared.
                    if (resultPart.Qty.Equals(qty) && resultPart.Dim.Equals(dim))
                    {
                        resultPart.Result = "";
                    }
                    else
                    {
                        findAcc = true;
                        resultPart.Result = "변경";
                        // The continuation row is created empty, so only the changed Qty and/or
                        // Dim are filled in below.
                        copareAddPart.Result = "└→";
                        if (!resultPart.Qty.Equals(qty))
                        {
                            copareAddPart.Qty = qty;
                        }
                        if (!resultPart.Dim.Equals(dim))
                        {
                            copareAddPart.Dim = dim;
                        }
                    }
                    // Only the first after part with the same key is compared; later duplicates
                    // are ignored.
                    break;
                }
                compareResult.Add(resultPart);
                // The change row goes right after its before row, so the pair reads together.
                if (findAcc) compareResult.Add(copareAddPart);
            }
            // Second pass: every after part is formatted and tagged first, but only parts with no
            // before counterpart are kept.
            foreach (var newPart in afterBOM.Select(GetNewBOMList))
            {
                newPart.Result = "추가";
                // Skipped when any before part has the same InternalNumber and Work, because that
                // part was already reported above as blank or "변경".
                if (beforeBOM.Where(befoPart => befoPart.InternalNumber.Equals(newPart.InternalNumber)).Any(befoPart => befoPart.Work.Equals(newPart.Work))) continue;
                compareResult.Add(newPart);
            }
            return compareResult;
        }
		
		/// <summary>
		/// Copies a BOMData into a display row and turns Dim, Qty and ItCode into strings. Dim
		/// 150.0 becomes "150" and Qty 1.5 becomes "1.50". A zero Dim or ItCode becomes an empty
		/// string because of the "#" format. InternalNumber and Work are copied unchanged, so they
		/// can serve as match keys.
		/// </summary>
		static CompareBOMData GetNewBOMList(BOMData oldBOM)
        {
            var dim = string.Format("{0,0:#}", oldBOM.Dim);
            var qty = string.Format("{0,0:0.00}", oldBOM.Qty);
            var itcode = string.Format("{0,0:#}", oldBOM.ItCode);
            var newBOM = new CompareBOMData
                {
                    Result = "",
                    InternalNumber = oldBOM.InternalNumber,
                    Dim = dim,
                    Qty = qty,
                    Unit = oldBOM.Unit,
                    ItCode = itcode,
                    Work = oldBOM.Work,
                    Description = oldBOM.Description,
                    Manufacturer = oldBOM.Manufacturer,
                    ManufacturerNumber = oldBOM.ManufacturerNumber,
                    Type = oldBOM.Type
                };
            return newBOM;
        }
		
	    /// <summary>
	    /// Matches wires by cir_no only and compares a fixed set of fields against the first after
	    /// wire with that cir_no. Fields such as jsb or the j_sym values are copied but not
	    /// compared. Besides marking rows, it collects in findList the cir_no of every deleted,
	    /// changed or added wire. It then spreads that set across twist and link partners in both
	    /// lists, and finally relabels unchanged rows in the set. Input after records can be
	    /// modified through the uniqueId handling below.
	    /// </summary>
	    public static List<CompareSUBData> compareSUB(List<WireSubRecordDX> beforeSUB,List<WireSubRecordDX> afterSUB)
        {
            var compareResult = new List<CompareSUBData>();
            // Circuit numbers whose binding group is affected; it grows through the passes below
            // and decides the final "결속변경" relabeling.
            var findList = new List<string>();
            CompareSUBData compareResultPart;
            CompareSUBData copareAddPart;
            foreach (var befoSUB in beforeSUB)
            {

                compareResultPart = GetNewSublist(befoSUB);
                copareAddPart = new CompareSUBData();
                // Stays when no after wire has the same cir_no.
                compareResultPart.Result = "삭제";
                var findAcc = false;
                // Equals is called on the before value, so every before wire needs a non-null
                // cir_no.
                foreach (var aftSUB in afterSUB.Where(aftSUB => befoSUB.cir_no.Equals(aftSUB.cir_no)))
                {
                    // Any cir_no match clears the verdict first; findAcc then decides whether it
                    // becomes "변경" after all fields are checked.
                    compareResultPart.Result = "";
                    if (!compareResultPart.w_name.Equals(aftSUB.w_name))
                    {
                        copareAddPart.w_name = aftSUB.w_name;
                        findAcc = true;
                    }
                    // Numeric fields are compared as text formatted the same way as in
                    // GetNewSublist, so the comparison follows display rounding: sq 1.254 and 1.25
                    // both read "1.25".
                    if (!compareResultPart.sq.Equals(string.Format("{0,0:0.00}", aftSUB.sq)))
                    {
                        copareAddPart.sq = string.Format("{0,0:0.00}", aftSUB.sq);
                        findAcc = true;
                    }
                    if (!compareResultPart.color.Equals(aftSUB.color))
                    {
                        copareAddPart.color = aftSUB.color;
                        findAcc = true;
                    }
                    // dim uses plain ToString here and in GetNewSublist, so no rounding applies to
                    // it.
                    if (!compareResultPart.dim.Equals(aftSUB.dim.ToString()))
                    {
                        copareAddPart.dim = aftSUB.dim.ToString();
                        findAcc = true;
                    }
                    // Writes into the after input record itself. With a blank before uniqueId, the
                    // after id is blanked too. The next line then blanks the before side as well,
                    // so before "" and after "X" end up comparing "" with "" and report no change.
                    if (string.IsNullOrEmpty(compareResultPart.uniqueId)) aftSUB.uniqueId = "";
                    // When the after uniqueId is empty, the before id is cleared too, so before
                    // "X" and after "" compare "" with "".
                    if (string.IsNullOrEmpty(aftSUB.uniqueId)) compareResultPart.uniqueId = "";
                    // Any other difference in id goes into the change row as the after value.
                    if (!compareResultPart.uniqueId.Equals(aftSUB.uniqueId))
                    {
                        copareAddPart.uniqueId = aftSUB.uniqueId;
                        findAcc = true;
                    }

                    if (!compareResultPart.ftml.Equals(aftSUB.ftml))
                    {
                        // In the change row an empty after terminal is shown as "-", so it stands
                        // apart from unchanged fields, which are left unset.
                        copareAddPart.ftml = aftSUB.ftml == "" ? "-" : aftSUB.ftml;
                        findAcc = true;
                    }
                    if (!compareResultPart.fstrip.Equals(string.Format("{0,0:0.0}", aftSUB.fstrip)))
                    {
                        // A zero strip is written as "0" rather than "0.0", although the
                        // comparison above still uses "0.0".
                        copareAddPart.fstrip = aftSUB.fstrip == 0 ? "0" : string.Format("{0,0:0.0}", aftSUB.fstrip);
                        findAcc = true;
                    }
                    if (!compareResultPart.ftml2.Equals(aftSUB.ftml2))
                    {
                        copareAddPart.ftml2 = aftSUB.ftml2 == "" ? "-" : aftSUB.ftml2;
                        findAcc = true;
                    }
                    if (!compareResultPart.ftml3.Equals(aftSUB.ftml3))
                    {
                        copareAddPart.ftml3= aftSUB.ftml3 == "" ? "-" : aftSUB.ftml3;
                        findAcc = true;
                    }
                    if (!compareResultPart.fpc.Equals(aftSUB.fpc))
                    {
                        copareAddPart.fpc = aftSUB.fpc == "" ? "-" : aftSUB.fpc;
                        findAcc = true;
                    }
                    if (!compareResultPart.fpc1.Equals(aftSUB.fpc1))
                    {
                        copareAddPart.fpc1 = aftSUB.fpc1 == "" ? "-" : aftSUB.fpc1;
                        findAcc = true;
                    }
                    if (!compareResultPart.fpc2.Equals(aftSUB.fpc2))
                    {
                        copareAddPart.fpc2 = aftSUB.fpc2 == "" ? "-" : aftSUB.fpc2;
                        findAcc = true;
                    }
                    if (!compareResultPart.fpc3.Equals(aftSUB.fpc3))
                    {
                        copareAddPart.fpc3 = aftSUB.fpc3 == "" ? "-" : aftSUB.fpc3;
                        findAcc = true;
                    }
                    if (!compareResultPart.fpc4.Equals(aftSUB.fpc4))
                    {
                        copareAddPart.fpc4 = aftSUB.fpc4 == "" ? "-" : aftSUB.fpc4;
                        findAcc = true;
                    }
                    if (!compareResultPart.l_c_loc.Equals(aftSUB.l_c_loc))
                    {
                        copareAddPart.l_c_loc = aftSUB.l_c_loc;
                        findAcc = true;
                    }
                    if (!compareResultPart.l_c_id.Equals(aftSUB.l_c_id))
                    {
                        copareAddPart.l_c_id = aftSUB.l_c_id;
                        findAcc = true;
                    }
                    // With "#", zero formats as "" on both sides, so zero against zero matches.
                    // Before 5 against after 0 compares "5" with "" and writes "0" into the change
                    // row.
                    if (!compareResultPart.fw_in.Equals(string.Format("{0,0:#}", aftSUB.fw_in)))
                    {
                        copareAddPart.fw_in = aftSUB.fw_in == 0 ? "0" : string.Format("{0,0:#}", aftSUB.fw_in);
                        findAcc = true;
                    }
                    if (!compareResultPart.f_adj.Equals(string.Format("{0,0:#}", aftSUB.f_adj)))
                    {
                        copareAddPart.f_adj = aftSUB.f_adj == 0 ? "0" : string.Format("{0,0:#}", aftSUB.f_adj);
                        findAcc = true;
                    }
                    if (!compareResultPart.f_hno.Equals(aftSUB.f_hno))
                    {
                        copareAddPart.f_hno = aftSUB.f_hno;
                        findAcc = true;
                    }
                    if (!compareResultPart.ttml.Equals(aftSUB.ttml))
                    {
                        copareAddPart.ttml = aftSUB.ttml == "" ? "-" : aftSUB.ttml;
                        findAcc = true;
                    }
                    if (!compareResultPart.tstrip.Equals(string.Format("{0,0:0.0}", aftSUB.tstrip)))
                    {
                        copareAddPart.tstrip = aftSUB.tstrip == 0 ? "0" : string.Format("{0,0:0.0}", aftSUB.tstrip);
                        findAcc = true;
                    }
                    if (!compareResultPart.ttml2.Equals(aftSUB.ttml2))
                    {
                        copareAddPart.ttml2 = aftSUB.ttml2 == "" ? "-" : aftSUB.ttml2;
                        findAcc = true;
                    }
                    if (!compareResultPart.ttml3.Equals(aftSUB.ttml3))
                    {
                        copareAddPart.ttml3 = aftSUB.ttml3 == "" ? "-" : aftSUB.ttml3;
                        findAcc = true;
                    }
                    if (!compareResultPart.tpc.Equals(aftSUB.tpc))
                    {
                        copareAddPart.tpc = aftSUB.tpc == "" ? "-" : aftSUB.tpc;
                        findAcc = true;
                    }
                    if (!compareResultPart.tpc1.Equals(aftSUB.tpc1))
                    {
                        copareAddPart.tpc1 = aftSUB.tpc1 == "" ? "-" : aftSUB.tpc1;
                        findAcc = true;
                    }
                    if (!compareResultPart.tpc2.Equals(aftSUB.tpc2))
                    {
                        copareAddPart.tpc2 = aftSUB.tpc2 == "" ? "-" : aftSUB.tpc2;
                        findAcc = true;
                    }
                    if (!compareResultPart.tpc3.Equals(aftSUB.tpc3))
                    {
                        copareAddPart.tpc3 = aftSUB.tpc3 == "" ? "-" : aftSUB.tpc3;
                        findAcc = true;
                    }
                    if (!compareResultPart.tpc4.Equals(aftSUB.tpc4))
                    {
                        copareAddPart.tpc4 = aftSUB.tpc4 == "" ? "-" : aftSUB.tpc4;
                        findAcc = true;
                    }
                    if (!compareResultPart.r_c_loc.Equals(aftSUB.r_c_loc))
                    {
                        copareAddPart.r_c_loc = aftSUB.r_c_loc;
                        findAcc = true;
                    }
                    if (!compareResultPart.r_c_id.Equals(aftSUB.r_c_id))
                    {
                        copareAddPart.r_c_id = aftSUB.r_c_id;
                        findAcc = true;
                    }
                    if (!compareResultPart.tw_in.Equals(string.Format("{0,0:#}", aftSUB.tw_in)))
                    {
                        copareAddPart.tw_in = aftSUB.tw_in == 0 ? "0" : string.Format("{0,0:#}", aftSUB.tw_in);
                        findAcc = true;
                    }
                    if (!compareResultPart.t_adj.Equals(string.Format("{0,0:#}", aftSUB.t_adj)))
                    {
                        copareAddPart.t_adj = aftSUB.t_adj == 0 ? "0" : string.Format("{0,0:#}", aftSUB.t_adj);
                        findAcc = true;
                    }
                    if (!compareResultPart.t_hno.Equals(aftSUB.t_hno))
                    {
                        copareAddPart.t_hno= aftSUB.t_hno ;
                        findAcc = true;
                    }
                    // These dimension fields copy the "#" text straight into the change row, so a
                    // new value of zero shows there as an empty string.
                    if (!compareResultPart.a_dim.Equals(string.Format("{0,0:#}", aftSUB.a_dim)))
                    {
                        copareAddPart.a_dim = string.Format("{0,0:#}", aftSUB.a_dim);
                        findAcc = true;
                    }
                    if (!compareResultPart.dim_p.Equals(string.Format("{0,0:#}", aftSUB.dim_p)))
                    {
                        copareAddPart.dim_p = string.Format("{0,0:#}", aftSUB.dim_p);
                        findAcc = true;
                    }
                    if (!compareResultPart.mdim1.Equals(string.Format("{0,0:#}", aftSUB.mdim1)))
                    {
                        copareAddPart.mdim1 = string.Format("{0,0:#}", aftSUB.mdim1);
                        findAcc = true;
                    }
                    if (!compareResultPart.mdim2.Equals(string.Format("{0,0:#}", aftSUB.mdim2)))
                    {
                        copareAddPart.mdim2 = string.Format("{0,0:#}", aftSUB.mdim2);
                        findAcc = true;
                    }
                    if (!compareResultPart.mdim3.Equals(string.Format("{0,0:#}", aftSUB.mdim3)))
                    {
                        copareAddPart.mdim3 = string.Format("{0,0:#}", aftSUB.mdim3);
                        findAcc = true;
                    }
                    if (!compareResultPart.mdim4.Equals(string.Format("{0,0:#}", aftSUB.mdim4)))
                    {
                        copareAddPart.mdim4 = string.Format("{0,0:#}", aftSUB.mdim4);
                        findAcc = true;
                    }

                    // The label is set only after every field is checked, so one change row
                    // gathers all differing fields.
                    if (findAcc)
                    {
                        compareResultPart.Result = "변경";
                        copareAddPart.Result = "└→";
                    }
                    // Only the first after wire with this cir_no is compared.
                    break;
                }
                // The before row is added whether it is deleted, unchanged or changed; its change
                // row follows right after it.
                compareResult.Add(compareResultPart);
                if (findAcc) compareResult.Add(copareAddPart);
                // Both "삭제" and "변경" rows seed findList; unchanged rows do not.
                if (!string.IsNullOrEmpty(compareResultPart.Result)) findList.Add(compareResultPart.cir_no);
            }
            // After-only wires are reported as "추가" and also seed findList.
            foreach (var aftWire in afterSUB.Select(GetNewSublist))
            {
                aftWire.Result = "추가";
                // Any before wire with the same cir_no counts as present, whatever its fields.
                if (beforeSUB.Any(befoSUB => befoSUB.cir_no.Equals(aftWire.cir_no))) continue;
                compareResult.Add(aftWire);
                // Added wires join findList, so their twist and link partners are relabeled too.
                findList.Add(aftWire.cir_no);
            }
            // Spreads the affected set inside the after list. Each wire already in findList pulls
            // in the wires sharing its link indicator prefix or its twist pair. The set grows
            // during the loop, so a later wire that was just added is expanded in this same pass.
            foreach (var aftWire in afterSUB.Select(GetNewSublist))
            {
                if (!findList.Contains(aftWire.cir_no))
				{
                    continue;
				}

                if (!string.IsNullOrEmpty(aftWire.lnk_ind))
                {
                    // The first argument is the twist-pair key and the second is the link
                    // indicator; passing "" turns that search off.
                    findList = getFindJoinWires("", aftWire.lnk_ind, afterSUB, findList);
                }
                if (!string.IsNullOrEmpty(aftWire.tw))
                {
                    findList = getFindJoinWires(aftWire.tw, "", afterSUB, findList);
                }
            }

            // Repeats the spreading over the before list, so the partners a wire had before are
            // marked as well.
            foreach (var befoWire in beforeSUB.Select(GetNewSublist))
            {
                if (!findList.Contains(befoWire.cir_no)) 
				{
                    continue;
				}
                 
                if (!string.IsNullOrEmpty(befoWire.lnk_ind))
                {
                    findList = getFindJoinWires("", befoWire.lnk_ind, beforeSUB, findList);
                }
                if (!string.IsNullOrEmpty(befoWire.tw))
                {
                    findList = getFindJoinWires(befoWire.tw, "", beforeSUB, findList);
                }
            }
            // Only rows that are still blank become "결속변경"; "삭제", "변경", "추가" and "└→" rows keep
            // their label.
            foreach (var sub in compareResult)
            {
                if (!findList.Contains(sub.cir_no))continue;
                if(string.IsNullOrEmpty(sub.Result))sub.Result = "결속변경";
            }
            return compareResult;
        }
		
		/// <summary>
		/// Copies a wire record into a display row. sq is formatted as "0.00", the strips as "0.0",
		/// and the "#" fields as whole numbers with zero as an empty string. The row's lnk_ind is
		/// taken from lnk_ind2, the same field that getFindJoinWires reads on raw records.
		/// </summary>
		static CompareSUBData GetNewSublist(WireSubRecordDX oldSUB)
        {
            var newSUB = new CompareSUBData
                {
                    Result = "",
                    subno = oldSUB.subno,
                    cir_no = oldSUB.cir_no,
                    w_name = oldSUB.w_name,
                    sq =string.Format("{0,0:0.00}", oldSUB.sq),
                    color = oldSUB.color,
                    dim =oldSUB.dim.ToString(),
                    fstrip = string.Format("{0,0:0.0}", oldSUB.fstrip),
                    tstrip =  string.Format("{0,0:0.0}", oldSUB.tstrip),
                    fpc = oldSUB.fpc,
                    fsd = oldSUB.fsd,
                    ftml = oldSUB.ftml,
                    jsb = oldSUB.jsb,
                    tsd = oldSUB.tsd,
                    ttml = oldSUB.ttml,
                    tpc =oldSUB.tpc,
                    ftml2 = oldSUB.ftml2,
                    ftml3 = oldSUB.ftml3,
                    ttml2 = oldSUB.ttml2,
                    ttml3 = oldSUB.ttml3,
                    fpc1 =oldSUB.fpc1,
                    fpc2 =oldSUB.fpc2,
                    fpc3 =oldSUB.fpc3,
                    fpc4 =oldSUB.fpc4,
                    fpc5 =oldSUB.fpc5,
                    tpc1 =oldSUB.tpc1,
                    tpc2 =oldSUB.tpc2,
                    tpc3 =oldSUB.tpc3,
                    tpc4 =oldSUB.tpc4,
                    tpc5 = oldSUB.tpc5,
                    a_dim =string.Format("{0,0:#}", oldSUB.a_dim),
                    dim_p =string.Format("{0,0:#}", oldSUB.dim_p),
                    fw_in =string.Format("{0,0:#}", oldSUB.fw_in),
                    tw_in =string.Format("{0,0:#}", oldSUB.tw_in),
                    f_adj =string.Format("{0,0:#}", oldSUB.f_adj),
                    t_adj =string.Format("{0,0:#}", oldSUB.t_adj),
                    f_cno = oldSUB.f_cno,
                    f_hno = oldSUB.f_hno,
                    l_c_id = oldSUB.l_c_id,
                    l_c_loc = oldSUB.l_c_loc,
                    t_cno = oldSUB.t_cno,
                    t_hno = oldSUB.t_hno,
                    r_c_id = oldSUB.r_c_id,
                    r_c_loc = oldSUB.r_c_loc,
                    ad = oldSUB.ad,
                    acir_no = oldSUB.acir_no,
                    bd = oldSUB.bd,
                    bcir_no = oldSUB.bcir_no,
                    j_sym1 = oldSUB.j_sym1,
                    j_sym2 = oldSUB.j_sym2,
                    j_sym3 = oldSUB.j_sym3,
                    j_sym4 = oldSUB.j_sym4,
                    j_sym5 = oldSUB.j_sym5,
                    j_sym6 = oldSUB.j_sym6,
                    j_sym7 = oldSUB.j_sym7,
                    mdim1 = string.Format("{0,0:#}", oldSUB.mdim1),
                    mdim2 = string.Format("{0,0:#}", oldSUB.mdim2),
                    mdim3 = string.Format("{0,0:#}", oldSUB.mdim3),
                    mdim4 = string.Format("{0,0:#}", oldSUB.mdim4),
                    w_code = oldSUB.w_code,
                    tw = oldSUB.tw,
                    cir_no1 = oldSUB.cir_no1,
                    cir_no2 = oldSUB.cir_no2,
                    cir_no3 = oldSUB.cir_no3,
                    cir_no4 = oldSUB.cir_no4,
                    cir_no5 = oldSUB.cir_no5,
                    sl = oldSUB.sl.ToString(),
                    sr = oldSUB.sr.ToString(),
                    m1 = oldSUB.m1.ToString(),
                    m2 = oldSUB.m2.ToString(),
                    m3 = oldSUB.m3.ToString(),
                    m4 = oldSUB.m4.ToString(),
                    tl = oldSUB.tl.ToString(),
                    tr = oldSUB.tr.ToString(),
                    cutstl = oldSUB.cutstl.ToString(),
                    cutstr = oldSUB.cutstr.ToString(),
                    m_str = oldSUB.m_str.ToString(),
                    opt_code = oldSUB.opt_code,
                    grpno = oldSUB.grpno,
                    l_c_grp = oldSUB.l_c_grp,
                    r_c_grp = oldSUB.r_c_grp,
                    lnk_ind =oldSUB.lnk_ind2,
                    tw_wind_d = oldSUB.tw_wind_d.ToString(),
                    tw_wind_t = oldSUB.tw_wind_t.ToString(),
                    tw_core = oldSUB.tw_core.ToString(),
                    tw_length = oldSUB.tw_length.ToString(),
                    uniqueId = oldSUB.uniqueId
                };
            return newSUB;

        }
		
		 /// <summary>
		 /// Adds to the given list every wire of SubList reachable from a twist-pair key or a
		 /// link-indicator prefix, alternating between the two. A wire found by tw is followed
		 /// through its lnk_ind2, and one found by lnk_ind2 through its tw. rcn and CircuitNames
		 /// are one list, so additions land in the caller's list and at once satisfy the skip test
		 /// below. Callers always pass one key empty, and each wire is added before its nested
		 /// search, so each wire starts at most one nested search.
		 /// </summary>
		 static List<string> getFindJoinWires(string pair, string lnkInd, List<WireSubRecordDX> SubList, List<string> CircuitNames)
        {
            var rcn = CircuitNames;
            foreach (var sub in SubList)
            {
                // Skips wires already listed, including the one that started the search and those
                // added earlier in this call.
                if (CircuitNames.Contains(sub.cir_no))
                {
 
                    continue;
                }
                // Twist pair: every wire whose tw equals the key joins, e.g. key "T1" adds all
                // wires with tw "T1".
                if (!string.IsNullOrEmpty(pair) && sub.tw.Equals(pair))
                {
                    if (!rcn.Contains(sub.cir_no)) rcn.Add(sub.cir_no);
                    if (!string.IsNullOrEmpty(sub.lnk_ind2))
                    {
                        rcn = getFindJoinWires("", sub.lnk_ind2, SubList, rcn);
                    }
                    
                }
                // Link group: only the first three characters of the two indicators are compared,
                // so each must be at least three characters long; "J01A" and "J01B" share the
                // group "J01".
                if (!string.IsNullOrEmpty(lnkInd) && (!string.IsNullOrEmpty(sub.lnk_ind2) && sub.lnk_ind2.Substring(0,3).Equals(lnkInd.Substring(0, 3))))
                {
                    if (!rcn.Contains(sub.cir_no)) rcn.Add(sub.cir_no);
                    if (!string.IsNullOrEmpty(sub.tw))
                    {
                        rcn = getFindJoinWires(sub.tw, "", SubList, rcn);
                    }
                    
                }


            }
            // Returns the same list instance that was passed in, now extended.
            return rcn;
        }
		/// <summary>
		/// Compares two full BOMs by InternalNumber alone, ignoring Work and quantities, so it
		/// reports only parts that appear or disappear. It sorts both input lists in place and
		/// writes Result on the input objects themselves, so callers see their lists reordered and
		/// relabeled.
		/// </summary>
		public static List<CompareBOMData> CompaerFullBOM(List<CompareBOMData> beforeFullBOM, List<CompareBOMData> afterFullBOM)
        {
            var result = new List<CompareBOMData>();
            // Because of the in-place sort, the loop below reads the before parts in sorted order.
            beforeFullBOM.Sort(fullBomSort);
            afterFullBOM.Sort(fullBomSort);
            foreach (var befoPart in beforeFullBOM)
            {
                // Default until an after part with the same InternalNumber is found; a found part
                // gets a blank Result.
                befoPart.Result = "삭제";
                foreach (var aftPart in afterFullBOM.Where(aftPart => aftPart.InternalNumber.Equals(befoPart.InternalNumber)))
                {
                    befoPart.Result = "";
                    break;
                }
                result.Add(befoPart);
            }
            foreach (var newPart in afterFullBOM)
            {
                // Only parts with no before counterpart by InternalNumber are added to the result.
                newPart.Result = "추가";
                if (beforeFullBOM.Any(bfrPart => bfrPart.InternalNumber.Equals(newPart.InternalNumber))) continue;
                
                    result.Add(newPart);
                 
            }
            // Merges deleted, kept and added rows into a single Work, ItCode, InternalNumber
            // order.
            result.Sort(fullBomSort);
            return result;
        }
        /// <summary>
        /// Orders rows by the concatenation Work+ItCode+InternalNumber using culture-sensitive
        /// string.CompareTo. For example, "A" + "10" + "X1" gives "A10X1", which sorts before
        /// "A20X1". A null field concatenates as an empty string.
        /// </summary>
        private static int fullBomSort(CompareBOMData x, CompareBOMData y)
        {
            var xs = x.Work+x.ItCode+x.InternalNumber;
            var ys = y.Work + y.ItCode + y.InternalNumber;
            return xs.CompareTo(ys);
        }
	}
}
