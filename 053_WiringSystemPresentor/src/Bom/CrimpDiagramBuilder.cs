/*
 * Turns a list of wire sub-records into crimp-joint diagrams, one for each group of wires linked
 * by shared joint numbers or twist ids. Create first merges each record whose cir_no holds SthChar
 * into its SldChar twin. It then converts the remaining records, builds one joint point per joint
 * number with its left and right wire lists, and grows the groups. For each group that branches,
 * SymbolLayout fills a grid of 25-field rows, one row per wire, by calling the Joint* methods.
 * Those methods share CrntField, MainRow, JDirection, CjNumber and the other private fields, so
 * their call order decides where every symbol lands. Each filled grid becomes a WiringCrimpDiagram
 * whose figures are stored in AllFigures.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Bom Class
    /// </summary>
    public class CrimpDiagramBuilder
    {
        /// <summary>
        /// Figures of every drawn diagram, keyed as partNumberRev + "_" + a running count that
        /// starts at 1, so a part with three drawn groups gets keys ending in _1, _2 and _3. Only
        /// Create adds to it. A second Create on the same instance restarts the count, so once it
        /// draws a diagram, Dictionary.Add throws on the repeated key.
        /// </summary>
        public Dictionary<string, IEnumerable<IFigure>> AllFigures = new Dictionary<string, IEnumerable<IFigure>>();
        /// <summary>
        /// Holds the caller's list itself, not a copy. Create writes merged terminal and part codes
        /// back into the records of this list, so the caller's records change too.
        /// </summary>
        private readonly List<WireSubRecordDX> _mSubList;
        /// <summary>
        /// Prefix for every key that Create adds to AllFigures.
        /// </summary>
        private string partNumberRev;

        /// <summary>
        /// Only stores its arguments; no work is done until Create is called.
        /// </summary>
        public CrimpDiagramBuilder(List<WireSubRecordDX> subList, string pNumberRev)
        {
            _mSubList = subList;

            partNumberRev = pNumberRev;
        }

        #region CrimpPointFind Create

        /// <summary>
        /// Runs the pipeline as five passes whose outputs feed each other: merge sheath records
        /// into their twins, convert and filter into tmpWList, build JPnt points, set each point's
        /// BranchWay, then cluster and draw. The order can't change, because each pass reads lists
        /// the one before it filled (tmpwireList, tmpWList, JPnt). The shared fields WCoreList,
        /// TWCoreList and JPnt are rebuilt here, so SymbolLayout and the Joint* methods only work
        /// after Create has set them.
        /// </summary>
        public void Create()
        {
            // Every converted record that has at least one joint number or a twist id; the joint,
            // branch and cluster passes all read from it.
            var tmpWList = new List<WSubrecords>();
            // Only the records that have a twist id. SldSideTml lists shield cores from here, and
            // the shield branches of JointSl and JointSr copy a core's sq from it.
            WCoreList = new List<WSubrecords>();
            // Twist groups that passed the special-wire and PRET filter; isTwistCore checks
            // against this list.
            TWCoreList = new List<TwistList>();
            // Holds "[tw]" tags of twist ids that are already grouped. The brackets keep a tag
            // such as "[1]" from matching inside "[12]".
            var tmpTWlist = "";
            // cir_no values of sheath records that were merged into a twin; the conversion pass
            // skips them.
            var tmpwireList = new List<string>();

            // Sheath pass. Each record whose cir_no contains SthChar is paired with the record
            // whose cir_no is the same text with SthChar replaced by SldChar.
            foreach (var sub in _mSubList.Where(s => s.cir_no.Contains(HarnessAppSettings.SthChar)))
            {
                var subNo = sub.cir_no.Replace(HarnessAppSettings.SthChar, HarnessAppSettings.SldChar);
                // If several records have the twin's cir_no, the first one in list order receives
                // the merge.
                var tsub = _mSubList.Any(s => s.cir_no.Equals(subNo)) ? _mSubList.First(s => s.cir_no.Equals(subNo)) : null;

                // A sheath record without a twin is not merged. It stays in the list and is
                // converted like any other record.
                if (tsub == null)
                    continue;

                // Recorded before merging, so the conversion pass drops this record and only its
                // twin, now holding the merged codes, goes on.
                tmpwireList.Add(sub.cir_no);

                // Gathers the sheath record's non-empty ttml* and tpc* values in slot order before
                // copying them over.
                var tml1 = new List<string>();
                var pc1 = new List<string>();
                if (!string.IsNullOrEmpty(sub.ttml)) tml1.Add(sub.ttml);
                if (!string.IsNullOrEmpty(sub.ttml2)) tml1.Add(sub.ttml2);
                if (!string.IsNullOrEmpty(sub.ttml3)) tml1.Add(sub.ttml3);
                if (!string.IsNullOrEmpty(sub.tpc)) pc1.Add(sub.tpc);
                if (!string.IsNullOrEmpty(sub.tpc1)) pc1.Add(sub.tpc1);
                if (!string.IsNullOrEmpty(sub.tpc2)) pc1.Add(sub.tpc2);
                if (!string.IsNullOrEmpty(sub.tpc3)) pc1.Add(sub.tpc3);
                if (!string.IsNullOrEmpty(sub.tpc4)) pc1.Add(sub.tpc4);
                if (!string.IsNullOrEmpty(sub.tpc5)) pc1.Add(sub.tpc5);

                // Each value fills the twin's first empty ttml slot. Example: sheath ttml "A" and
                // ttml2 "B", twin ttml "X" with its other slots empty. The twin ends with ttml2
                // "A" and ttml3 "B". Values left over once all three slots are full are dropped.
                foreach (var t in tml1)
                {
                    if (string.IsNullOrEmpty(tsub.ttml))
                        tsub.ttml = t;
                    else if (string.IsNullOrEmpty(tsub.ttml2))
                        tsub.ttml2 = t;
                    else if (string.IsNullOrEmpty(tsub.ttml3))
                        tsub.ttml3 = t;
                }
                // The same first-empty-slot fill for the six tpc slots, from tpc through tpc5.
                foreach (var t in pc1)
                {
                    if (string.IsNullOrEmpty(tsub.tpc))
                        tsub.tpc = t;
                    else if (string.IsNullOrEmpty(tsub.tpc1))
                        tsub.tpc1 = t;
                    else if (string.IsNullOrEmpty(tsub.tpc2))
                        tsub.tpc2 = t;
                    else if (string.IsNullOrEmpty(tsub.tpc3))
                        tsub.tpc3 = t;
                    else if (string.IsNullOrEmpty(tsub.tpc4))
                        tsub.tpc4 = t;
                    else if (string.IsNullOrEmpty(tsub.tpc5))
                        tsub.tpc5 = t;
                }
                // The ftml* and fpc* values of the sheath record are merged into the twin in the
                // same way.
                var tml = new List<string>();
                var pc = new List<string>();
                if (!string.IsNullOrEmpty(sub.ftml)) tml.Add(sub.ftml);
                if (!string.IsNullOrEmpty(sub.ftml2)) tml.Add(sub.ftml2);
                if (!string.IsNullOrEmpty(sub.ftml3)) tml.Add(sub.ftml3);
                if (!string.IsNullOrEmpty(sub.fpc)) pc.Add(sub.fpc);
                if (!string.IsNullOrEmpty(sub.fpc1)) pc.Add(sub.fpc1);
                if (!string.IsNullOrEmpty(sub.fpc2)) pc.Add(sub.fpc2);
                if (!string.IsNullOrEmpty(sub.fpc3)) pc.Add(sub.fpc3);
                if (!string.IsNullOrEmpty(sub.fpc4)) pc.Add(sub.fpc4);
                if (!string.IsNullOrEmpty(sub.fpc5)) pc.Add(sub.fpc5);

                // ftml values fill the twin's empty ftml, ftml2, ftml3 in that order; any extras
                // are dropped.
                foreach (var t in tml)
                {
                    if (string.IsNullOrEmpty(tsub.ftml))
                        tsub.ftml = t;
                    else if (string.IsNullOrEmpty(tsub.ftml2))
                        tsub.ftml2 = t;
                    else if (string.IsNullOrEmpty(tsub.ftml3))
                        tsub.ftml3 = t;
                }
                // fpc values fill the twin's six fpc slots in order; values beyond the free slots
                // are dropped.
                foreach (var t in pc)
                {
                    if (string.IsNullOrEmpty(tsub.fpc))
                        tsub.fpc = t;
                    else if (string.IsNullOrEmpty(tsub.fpc1))
                        tsub.fpc1 = t;
                    else if (string.IsNullOrEmpty(tsub.fpc2))
                        tsub.fpc2 = t;
                    else if (string.IsNullOrEmpty(tsub.fpc3))
                        tsub.fpc3 = t;
                    else if (string.IsNullOrEmpty(tsub.fpc4))
                        tsub.fpc4 = t;
                    else if (string.IsNullOrEmpty(tsub.fpc5))
                        tsub.fpc5 = t;
                }
            }

            // Conversion pass over every record that was not merged away.
            foreach (var sub in _mSubList)
            {
                if (tmpwireList.Contains(sub.cir_no))
                    continue;

                // Converted before the twist check, but the twist grouping below reads the raw
                // records in _mSubList, merged sheath records included.
                var wSub = ConvertSubList(sub);

                // Each twist id is grouped once: the cir_no of every record with that tw, in list
                // order, are joined into a comma list such as "A,B,C".
                if (!string.IsNullOrEmpty(sub.tw) && !tmpTWlist.Contains("[" + sub.tw + "]"))
                {
                    var jointcol = "";
                    foreach (var subtw in _mSubList.Where(sl => sl.tw.Equals(sub.tw)))
                    {
                        // If any member is a special wire or has "PRET" in its w_name, the list is
                        // emptied and the scan stops. That twist id then gets no TwistList entry,
                        // and isTwistCore returns false for it.
                        if (HarnessAppSettings.isSpecialWire(subtw.cir_no) || subtw.w_name.Contains("PRET"))
                        {
                            jointcol = "";
                            break;
                        }
                        jointcol = !string.IsNullOrEmpty(jointcol) ? jointcol + "," + subtw.cir_no : subtw.cir_no;

                        // The tag is recorded only after a member was appended. If a group's first
                        // member stops the scan, the group is checked again when the outer loop
                        // reaches its next member.
                        tmpTWlist += "[" + sub.tw + "]";
                    }
                    // Only groups that kept their comma list become TwistList entries.
                    if (!string.IsNullOrEmpty(jointcol))
                    {
                        var twJoint = new TwistList();
                        twJoint.tw = sub.tw;
                        twJoint.wires = jointcol;
                        TWCoreList.Add(twJoint);
                    }

                }

                if (wSub == null)
                    continue;
                // Empty joint numbers become "0", so every later pass can read "0" as "no joint
                // here".
                if (string.IsNullOrEmpty(wSub.sl))
                    wSub.sl = "0";
                if (string.IsNullOrEmpty(wSub.sr))
                    wSub.sr = "0";
                if (string.IsNullOrEmpty(wSub.tl))
                    wSub.tl = "0";
                if (string.IsNullOrEmpty(wSub.tr))
                    wSub.tr = "0";
                if (string.IsNullOrEmpty(wSub.m1))
                    wSub.m1 = "0";
                if (string.IsNullOrEmpty(wSub.m2))
                    wSub.m2 = "0";
                if (string.IsNullOrEmpty(wSub.m3))
                    wSub.m3 = "0";
                if (string.IsNullOrEmpty(wSub.m4))
                    wSub.m4 = "0";
                // Every one of the eight values now has at least one character, so their
                // concatenation equals "00000000" only when all eight are "0". A record with no
                // joint and no twist takes no part in any diagram.
                if ((wSub.sl + wSub.sr + wSub.tl + wSub.tr + wSub.m1 + wSub.m2 + wSub.m3 + wSub.m4) == "00000000" && string.IsNullOrEmpty(wSub.tw))
                    continue;

                // Records with a joint but no twist are kept for drawing, even though they do not
                // enter WCoreList.
                tmpWList.Add(wSub);
                if (string.IsNullOrEmpty(wSub.tw))
                    continue;
                // A twisted record that lacks a terminal borrows one from the first record that
                // uses the same tl (or tr) joint, found by FindDblTml on the raw record.
                if (string.IsNullOrEmpty(wSub.ftml))
                    wSub.ftml = FindDblTml(sub.tl);
                if (string.IsNullOrEmpty(wSub.ttml))
                    wSub.ttml = FindDblTml(sub.tr);
                WCoreList.Add(wSub);

            }

            // Joint-point pass. tmpJoint collects "[n]" tags of numbers that already have a point,
            // so JPnt ends with exactly one MSymbol per joint number. Later Where lookups by
            // JntNumber therefore match at most one point.
            var tmpJoint = "";
            JPnt = new List<MSymbol>();

            foreach (var jt in tmpWList)
            {
                #region JointPoint Write
                // sl joints: the first record that names the joint creates the point and becomes
                // its JntMain. Every record naming the joint at sl then adds its ftml and
                // fpc..fpc3 to the point; fpc4 and fpc5 are not taken.
                if (jt.sl != "0")
                {
                    if (!tmpJoint.Contains("[" + jt.sl + "]"))
                    {
                        tmpJoint += "[" + jt.sl + "]";
                        // A shield record's fstrip becomes the point's strip length.
                        var tmpPoint = new MSymbol { JntNumber = jt.sl, JntMain = jt.cir_no };
                        if (jt.cir_no.Contains(HarnessAppSettings.SldChar))
                            tmpPoint.MiddleStrip = jt.fstrip;

                        JPnt.Add(tmpPoint);
                    }
                    // Local copy for the lambda. Because numbers are unique in JPnt, the loop body
                    // runs once.
                    var t = jt;
                    foreach (var jtp in JPnt.Where(t1 => t1.JntNumber.Equals(t.sl)))
                    {
                        // A shield record marks the point as Shield. The USM test comes later on
                        // the same record, so a USM ftml overrides the Shield type.
                        if (jt.cir_no.Contains(HarnessAppSettings.SldChar))
                        {
                            jtp.JntType = "Shield";
                            jtp.MiddleStrip = jt.fstrip;
                        }
                        if (string.IsNullOrEmpty(jt.ftml))
                            continue;

                        // JntTerminal keeps the last non-empty ftml among the records that share
                        // the joint. Part codes add up across those records, and a code is added
                        // again if two records carry it.
                        jtp.JntTerminal = jt.ftml;
                        if (jt.ftml.Equals("USM"))
                            jtp.JntType = "USM";
                        if (!string.IsNullOrEmpty(jt.fpc))
                            jtp.JntPc.Add(jt.fpc);
                        if (!string.IsNullOrEmpty(jt.fpc1))
                            jtp.JntPc.Add(jt.fpc1);
                        if (!string.IsNullOrEmpty(jt.fpc2))
                            jtp.JntPc.Add(jt.fpc2);
                        if (!string.IsNullOrEmpty(jt.fpc3))
                            jtp.JntPc.Add(jt.fpc3);
                    }
                }
                // sr joints follow the same rules as sl, using the record's ttml, tpc..tpc3 and
                // tstrip.
                if (jt.sr != "0")
                {
                    if (!tmpJoint.Contains("[" + jt.sr + "]"))
                    {
                        tmpJoint += "[" + jt.sr + "]";
                        var tmpPoint = new MSymbol { JntNumber = jt.sr, JntMain = jt.cir_no };
                        if (jt.cir_no.Contains(HarnessAppSettings.SldChar))
                            tmpPoint.MiddleStrip = jt.tstrip;
                        JPnt.Add(tmpPoint);
                    }
                    var t = jt;
                    foreach (var jtp in JPnt.Where(t1 => t1.JntNumber.Equals(t.sr)))
                    {
                        if (jt.cir_no.Contains(HarnessAppSettings.SldChar))
                        {
                            jtp.JntType = "Shield";
                            jtp.MiddleStrip = jt.tstrip;
                        }
                        if (string.IsNullOrEmpty(jt.ttml))
                            continue;

                        jtp.JntTerminal = jt.ttml;
                        if (jt.ttml.Equals("USM"))
                            jtp.JntType = "USM";
                        if (!string.IsNullOrEmpty(jt.tpc))
                            jtp.JntPc.Add(jt.tpc);
                        if (!string.IsNullOrEmpty(jt.tpc1))
                            jtp.JntPc.Add(jt.tpc1);
                        if (!string.IsNullOrEmpty(jt.tpc2))
                            jtp.JntPc.Add(jt.tpc2);
                        if (!string.IsNullOrEmpty(jt.tpc3))
                            jtp.JntPc.Add(jt.tpc3);
                    }
                }
                // tl joints take their terminal and part codes only from the record that creates
                // the point. Later records with the same tl add nothing.
                if (jt.tl != "0")
                {
                    if (!tmpJoint.Contains("[" + jt.tl + "]"))
                    {
                        tmpJoint += "[" + jt.tl + "]";
                        var tmpPoint = new MSymbol { JntNumber = jt.tl, JntMain = jt.cir_no, JntTerminal = jt.ftml };
                        if (!string.IsNullOrEmpty(jt.fpc))
                            tmpPoint.JntPc.Add(jt.fpc);
                        if (!string.IsNullOrEmpty(jt.fpc1))
                            tmpPoint.JntPc.Add(jt.fpc1);
                        if (!string.IsNullOrEmpty(jt.fpc2))
                            tmpPoint.JntPc.Add(jt.fpc2);
                        if (!string.IsNullOrEmpty(jt.fpc3))
                            tmpPoint.JntPc.Add(jt.fpc3);
                        JPnt.Add(tmpPoint);
                    }
                }
                // tr joints are handled like tl, but take ttml and tpc..tpc3.
                if (jt.tr != "0")
                {
                    if (!tmpJoint.Contains("[" + jt.tr + "]"))
                    {
                        tmpJoint += "[" + jt.tr + "]";
                        var tmpPoint = new MSymbol { JntNumber = jt.tr, JntMain = jt.cir_no, JntTerminal = jt.ttml };
                        if (!string.IsNullOrEmpty(jt.tpc))
                            tmpPoint.JntPc.Add(jt.tpc);
                        if (!string.IsNullOrEmpty(jt.tpc1))
                            tmpPoint.JntPc.Add(jt.tpc1);
                        if (!string.IsNullOrEmpty(jt.tpc2))
                            tmpPoint.JntPc.Add(jt.tpc2);
                        if (!string.IsNullOrEmpty(jt.tpc3))
                            tmpPoint.JntPc.Add(jt.tpc3);
                        JPnt.Add(tmpPoint);
                    }
                }
                // Middle slots m1..m4: a new point takes the record's matching mdim as its strip.
                // If the number already has a point from any slot, this record becomes its JntMain
                // and replaces the strip. The last record that names a joint as a middle therefore
                // wins.
                if (jt.m1 != "0")
                {
                    if (!tmpJoint.Contains("[" + jt.m1 + "]"))
                    {
                        tmpJoint += "[" + jt.m1 + "]";
                        var tmpPoint = new MSymbol { JntNumber = jt.m1, JntMain = jt.cir_no, MiddleStrip = jt.mdim1 };
                        JPnt.Add(tmpPoint);
                    }
                    else
                    {
                        var t = jt;
                        // Only the first matching point is updated; break makes that explicit,
                        // since numbers are unique anyway.
                        var jtp = JPnt.Where(t1 => t1.JntNumber.Equals(t.m1));
                        foreach (var t1 in jtp)
                        {
                            t1.JntMain = jt.cir_no;
                            t1.MiddleStrip = jt.mdim1;
                            break;
                        }
                    }

                }
                // m2, m3 and m4 repeat the m1 rule with mdim2, mdim3 and mdim4.
                if (jt.m2 != "0")
                {
                    if (!tmpJoint.Contains("[" + jt.m2 + "]"))
                    {
                        tmpJoint += "[" + jt.m2 + "]";
                        var tmpPoint = new MSymbol { JntNumber = jt.m2, JntMain = jt.cir_no, MiddleStrip = jt.mdim2 };
                        JPnt.Add(tmpPoint);
                    }
                    else
                    {
                        var t = jt;
                        var jtp = JPnt.Where(t1 => t1.JntNumber.Equals(t.m2));
                        foreach (var t1 in jtp)
                        {
                            t1.JntMain = jt.cir_no;
                            t1.MiddleStrip = jt.mdim2;
                            break;
                        }
                    }
                }
                if (jt.m3 != "0")
                {
                    if (!tmpJoint.Contains("[" + jt.m3 + "]"))
                    {
                        tmpJoint += "[" + jt.m3 + "]";
                        var tmpPoint = new MSymbol { JntNumber = jt.m3, JntMain = jt.cir_no, MiddleStrip = jt.mdim3 };
                        JPnt.Add(tmpPoint);
                    }
                    else
                    {
                        var t = jt;
                        var jtp = JPnt.Where(t1 => t1.JntNumber.Equals(t.m3));
                        foreach (var t1 in jtp)
                        {
                            t1.JntMain = jt.cir_no;
                            t1.MiddleStrip = jt.mdim3;
                            break;
                        }
                    }
                }
                if (jt.m4 != "0")
                {
                    if (!tmpJoint.Contains("[" + jt.m4 + "]"))
                    {
                        tmpJoint += "[" + jt.m4 + "]";
                        var tmpPoint = new MSymbol { JntNumber = jt.m4, JntMain = jt.cir_no, MiddleStrip = jt.mdim4 };
                        JPnt.Add(tmpPoint);
                    }
                    else
                    {
                        var t = jt;
                        var jtp = JPnt.Where(t1 => t1.JntNumber.Equals(t.m4));
                        foreach (var t1 in jtp)
                        {
                            t1.JntMain = jt.cir_no;
                            t1.MiddleStrip = jt.mdim4;
                            break;
                        }
                    }
                }
                #endregion
            }

            // Branch-way pass. For each point, tmpWList is walked in order, and the attached wires
            // are sorted by whether they come before or after the point's JntMain record.
            foreach (var jt in JPnt)
            {
                var isL = false;
                var isR = false;
                var ism1 = false;
                var showma = "";

                // ism1 turns true at the JntMain record and stays true. The main record and every
                // record after it count toward isR; records before it count toward isL.
                foreach (var wsh in tmpWList)
                {
                    if (jt.JntMain == wsh.cir_no)
                    {
                        ism1 = true;
                    }
                    // A record attached by sl goes into the point's right list, and one attached
                    // by sr into its left list. showma keeps the side of the last attachment
                    // found.
                    if (jt.JntNumber == wsh.sl)
                    {
                        jt.JntRightWireList.Add(wsh.cir_no);
                        showma = "R";
                        if (ism1)
                            isR = true;
                        else
                            isL = true;
                    }
                    if (jt.JntNumber == wsh.sr)
                    {
                        jt.JntLeftWireList.Add(wsh.cir_no);
                        showma = "L";
                        if (ism1)
                            isR = true;
                        else
                            isL = true;
                    }
                }
                // Attachments on both sides give "M"; otherwise the result is "D" or "U" plus
                // showma. Example, in list order: W1 (sl=5), W2 (JntMain, m1=5), W3 (sr=5). W1
                // sets isL and W3 sets isR, so point 5 gets "M". A point with no sl or sr wires
                // keeps an empty BranchWay.
                if (isR & isL)
                    jt.BranchWay = "M";
                else if (isR)
                    jt.BranchWay = "D" + showma;
                else if (isL)
                    jt.BranchWay = "U" + showma;
            }

            // Counts only the groups that are actually drawn, so AllFigures keys have no gaps.
            var tCount = 0;

            // Cluster pass. Each point seeds a tag string, which grows to cover every wire
            // connected through joint numbers or "[T"+tw+"]" twist tags.
            foreach (var jp in JPnt)
            {
                // The seed's own tag; JntNumber is never "0", so the seed can't match unused
                // slots.
                var crntJ = "[" + jp.JntNumber + "]";
                var p2A = 0;

                // Fixed-point search. When an unchecked wire shares any tag, all of its non-zero
                // joints and its twist tag are added, and i = -1 restarts the scan at 0. Chains of
                // any length are followed this way, e.g. A–B through joint 3 and B–C through joint
                // 8.
                for (var i = 0; i < tmpWList.Count; i++)
                {
                    var cj = tmpWList[i];

                    // Zero joint numbers are never added to crntJ, so "[0]" can't link wires
                    // through their unused slots.
                    if (!crntJ.Contains("[" + cj.sl + "]") &&
                        !crntJ.Contains("[" + cj.sr + "]") &&
                        !crntJ.Contains("[" + cj.tl + "]") &&
                        !crntJ.Contains("[" + cj.tr + "]") &&
                        !crntJ.Contains("[" + cj.m1 + "]") &&
                        !crntJ.Contains("[" + cj.m2 + "]") &&
                        !crntJ.Contains("[" + cj.m3 + "]") &&
                        !crntJ.Contains("[" + cj.m4 + "]") &&
                        !crntJ.Contains("[T" + cj.tw + "]"))
                        continue;

                    // check stays set across seeds, so each wire joins at most one group. A seed
                    // whose wires were all taken by an earlier group ends with p2A == 0 and is
                    // skipped.
                    if (cj.check)
                        continue;

                    if (!crntJ.Contains("[" + cj.sl + "]") && cj.sl != "0") crntJ += "[" + cj.sl + "]";
                    if (!crntJ.Contains("[" + cj.sr + "]") && cj.sr != "0") crntJ += "[" + cj.sr + "]";
                    if (!crntJ.Contains("[" + cj.tl + "]") && cj.tl != "0") crntJ += "[" + cj.tl + "]";
                    if (!crntJ.Contains("[" + cj.tr + "]") && cj.tr != "0") crntJ += "[" + cj.tr + "]";
                    if (!crntJ.Contains("[" + cj.m1 + "]") && cj.m1 != "0") crntJ += "[" + cj.m1 + "]";
                    if (!crntJ.Contains("[" + cj.m2 + "]") && cj.m2 != "0") crntJ += "[" + cj.m2 + "]";
                    if (!crntJ.Contains("[" + cj.m3 + "]") && cj.m3 != "0") crntJ += "[" + cj.m3 + "]";
                    if (!crntJ.Contains("[" + cj.m4 + "]") && cj.m4 != "0") crntJ += "[" + cj.m4 + "]";
                    if (!crntJ.Contains("[T" + cj.tw + "]") && cj.tw != "") crntJ += "[T" + cj.tw + "]";

                    cj.check = true;
                    p2A++;
                    i = -1;
                }

                if (p2A == 0)
                    continue;

                // Collects the group's wires in tmpWList order; this order becomes the row order
                // of the diagram.
                CurrntJoint = tmpWList.Where(dd => (crntJ.Contains("[" + dd.sl + "]")
                                                                  || crntJ.Contains("[" + dd.sr + "]")
                                                                  || crntJ.Contains("[" + dd.tl + "]")
                                                                  || crntJ.Contains("[" + dd.tr + "]")
                                                                  || crntJ.Contains("[" + dd.m1 + "]")
                                                                  || crntJ.Contains("[" + dd.m2 + "]")
                                                                  || crntJ.Contains("[" + dd.m3 + "]")
                                                                  || crntJ.Contains("[" + dd.m4 + "]"))
                                                                 || crntJ.Contains("[T" + dd.tw + "]")).ToList();

                // A group is drawn only if it branches: some wire uses sl or sr, or the group has
                // more than one distinct tl/tr number. Example: two wires that share only tl=7
                // give the list [7] and no sl or sr, so the group is skipped.
                var currTmlList = new List<string>();
                var hasBranch = false;

                foreach (var wSub in CurrntJoint)
                {
                    if (wSub.tl != "0" && !currTmlList.Contains(wSub.tl))
                        currTmlList.Add(wSub.tl);

                    if (wSub.tr != "0" && !currTmlList.Contains(wSub.tr))
                        currTmlList.Add(wSub.tr);

                    // The loop stops as soon as one wire proves a branch, so currTmlList may not
                    // hold every number.
                    if (currTmlList.Count > 1 || wSub.sl != "0" || wSub.sr != "0")
                    {
                        hasBranch = true;
                        break;
                    }
                }

                if (!hasBranch)
                    continue;

                // A fresh grid for each group. SymbolLayout fills it using CurrntJoint and the
                // JField positions stored in JPnt.
                SymbolBatch = new Dictionary<double, List<MSymbol>>();

                SymbolLayout();

                // The diagram reads the finished grid, so it must be built after SymbolLayout.
                var crimpDiagram = new WiringCrimpDiagram(SymbolBatch);

                // Only this group's list is emptied; tmpWList keeps its check flags and JPnt keeps
                // its fields for the following seeds.
                CurrntJoint.Clear();

                tCount++;

                // The count goes up before the key is built, so keys start at _1.
                AllFigures.Add(partNumberRev + "_" + tCount.ToString(CultureInfo.InvariantCulture), crimpDiagram.AllFigure);
            }

        }

        /// <summary>
        /// Searches all raw records in list order. Returns the ftml of the first record whose tl
        /// equals jntNo and has a non-empty ftml, or the ttml of the first whose tr equals jntNo
        /// and has a non-empty ttml. Within one record, tl is checked first. A jntNo of 0 means no
        /// joint, and like a failed search it returns the empty string.
        /// </summary>
        private string FindDblTml(int jntNo)
        {
            if (jntNo == 0)
                return "";

            foreach (var ws in _mSubList)
            {
                if (ws.tl.Equals(jntNo) && !string.IsNullOrEmpty(ws.ftml))
                {
                    return ws.ftml;
                }
                if (ws.tr.Equals(jntNo) && !string.IsNullOrEmpty(ws.ttml))
                {
                    return ws.ttml;
                }
            }

            return "";
        }

        #endregion

        #region CrimpDiagm Layout
        /// <summary>
        /// Lays out the current group. It builds one row per wire, works out the middle joints and
        /// the end joints or wires around them, then draws each row's joints in an order chosen
        /// from what is already drawn, and finally fills horizontal lines. It needs CurrntJoint,
        /// SymbolBatch, JPnt, WCoreList and TWCoreList from Create, and it leaves the grid in
        /// SymbolBatch.
        /// </summary>
        public void SymbolLayout()
        {
            // Tags of joints drawn so far in this group; each row's direction choice reads it.
            CjNumber = "";
            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                var symblist = new List<MSymbol>();
                // 25 empty cells per row, so valid fields are 0 to 24. Drawing starts at field 12,
                // in the middle, leaving room to grow both ways.
                for (var m = 0; m < 25; m++)
                {
                    var symbol = new MSymbol();
                    symblist.Add(symbol);
                }
                // Rows are keyed by their index in CurrntJoint; the int key is stored as a double.
                SymbolBatch.Add(i, symblist);
            }
            var lnkInd = "";

            #region CrimpDiagramWriteControl

            // The drawing cursor starts in the middle field; it is reset to 12 again for new
            // lnk_ind groups below.
            CrntField = 12;
            MstripJnt jnt;
            CompositeJoint = new List<MstripJnt>();
            JointList = new List<MstripJnt>();
            // JointList gets one entry per non-zero middle slot of each wire. CompositeJoint gets
            // one entry per wire whose m1 is set together with at least one end joint.
            foreach (var jt in CurrntJoint)
            {
                if (jt.m1 != "0")
                {
                    var seal1 = new MstripJnt { MjntMiddle = jt.m1 };
                    JointList.Add(seal1);
                }

                if (jt.m2 != "0")
                {
                    var seal2 = new MstripJnt { MjntMiddle = jt.m2 };
                    JointList.Add(seal2);
                }
                if (jt.m3 != "0")
                {
                    var seal3 = new MstripJnt { MjntMiddle = jt.m3 };
                    JointList.Add(seal3);
                }
                if (jt.m4 != "0")
                {
                    var seal4 = new MstripJnt { MjntMiddle = jt.m4 };
                    JointList.Add(seal4);
                }

                // Wires with no m1, or with m1 but no end joint, get no composite entry.
                if (jt.m1 == "0" || (jt.sl == "0" && jt.tl == "0" && jt.sr == "0" && jt.tr == "0"))
                {
                    continue;
                }
                // Left tags come from sl and tl, right tags from sr and tr, e.g. sl=4 and tr=9
                // give MjntLeft "[4]" and MjntRight "[9]".
                jnt = new MstripJnt { MjntMiddle = jt.m1 };
                if (jt.sl != "0")
                    jnt.MjntLeft += "[" + jt.sl + "]";
                if (jt.tl != "0")
                    jnt.MjntLeft += "[" + jt.tl + "]";
                if (jt.sr != "0")
                    jnt.MjntRight += "[" + jt.sr + "]";
                if (jt.tr != "0")
                    jnt.MjntRight += "[" + jt.tr + "]";
                CompositeJoint.Add(jnt);

            }

            // Each middle entry records the wires that meet it at an end. A wire whose sl or tl
            // equals the middle number goes into MjntRight; one using sr or tr goes into MjntLeft.
            // This matches how Create fills the points' right and left lists.
            foreach (var jtn in JointList)
            {
                foreach (var n in CurrntJoint)
                {
                    if (n.sl == jtn.MjntMiddle || n.tl == jtn.MjntMiddle)
                    {
                        jtn.MjntRight += "[" + n.cir_no + "]";
                    }
                    if (n.sr == jtn.MjntMiddle || n.tr == jtn.MjntMiddle)
                    {
                        jtn.MjntLeft += "[" + n.cir_no + "]";
                    }
                }
            }

            // Drawing pass, one row at a time in group order.
            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                var crntJ = CurrntJoint[i];

                // Each of these five values is at least "0", so the concatenation equals "00000"
                // only when none is set. Rows whose only joints are in m2..m4, or that have only a
                // twist, are not drawn here.
                if ((crntJ.sl + crntJ.tl + crntJ.m1 + crntJ.sr + crntJ.tr) == "00000")
                {
                    continue;
                }

                // turnBack is reset for every row and set only in the twoway case. It mirrors each
                // Joint* method's L/R choice and the direction of its field step.
                turnBack = false;
                TwistCore = isTwistCore(crntJ.tw);

                // CrntField returns to 12 for the first drawn row, after a row whose lnk_ind was
                // empty, and whenever lnk_ind differs from the previous drawn row's.
                if (lnkInd == "")
                    CrntField = 12;
                if (!lnkInd.Equals(crntJ.lnk_ind))
                    CrntField = 12;
                lnkInd = crntJ.lnk_ind;

                // The direction comes from which of the row's ends already appear in CjNumber.
                if (CjNumber.Contains("[" + crntJ.sl + "]") || CjNumber.Contains("[" + crntJ.tl + "]"))
                {
                    if (CjNumber.Contains("[" + crntJ.sr + "]") || CjNumber.Contains("[" + crntJ.tr + "]"))
                    {
                        // Both ends are already drawn. The row turns back when its left joint sits
                        // at a higher field than its right one. Example: left joint at field 14,
                        // right joint at 11 gives turnBack true.
                        JDirection = "twoway";
                        var leftNo = crntJ.sl != "0" ? crntJ.sl : crntJ.tl;
                        var rightNo = crntJ.sr != "0" ? crntJ.sr : crntJ.tr;
                        var leftF = 0;
                        var rightF = 0;
                        foreach (var jt in JPnt.Where(vjntPoint => leftNo.Equals(vjntPoint.JntNumber)))
                        {
                            leftF = jt.JField;
                        }
                        foreach (var jt in JPnt.Where(vjntPoint => rightNo.Equals(vjntPoint.JntNumber)))
                        {
                            rightF = jt.JField;

                        }
                        // The last matching point's JField is used on each side; unplaced points
                        // count as 0.
                        turnBack = leftF > rightF;

                    }
                    else JDirection = "right";
                }
                else
                {
                    // Only a right end is already drawn.
                    if (CjNumber.Contains("[" + crntJ.sr + "]") || CjNumber.Contains("[" + crntJ.tr + "]"))
                    {
                        JDirection = "left";
                    }
                    else if (CjNumber.Equals("") && crntJ.m1 != "0")
                    {
                        // This branch runs only while CjNumber is empty, so the first two tests
                        // are always false. The choice then rests on which ends are set: any left
                        // end gives right, otherwise any right end gives left, otherwise middle.
                        JDirection = CjNumber.Contains("[" + crntJ.sl + "]") || CjNumber.Contains("[" + crntJ.tl + "]") ? "right"
                            : CjNumber.Contains("[" + crntJ.sr + "]") || CjNumber.Contains("[" + crntJ.tr + "]") ? "left"
                            : crntJ.sl != "0" || crntJ.tl != "0" ? "right"
                            : crntJ.sr != "0" || crntJ.tr != "0" ? "left" : "middle";
                    }
                    else if (CjNumber.Contains("[" + crntJ.m1 + "]") || CjNumber.Contains("[" + crntJ.m2 + "]"))
                    {
                        // An m1 or m2 of this row is already drawn. The previous row decides when
                        // its sl or sr equals this row's m1. Otherwise the side with more wires on
                        // CrntSymbol, the point last located by FindLocation, wins. CjNumber is
                        // not empty here, so an earlier row was drawn and i is at least 1.
                        var beforeCrntJ = CurrntJoint[i - 1];
                        JDirection = beforeCrntJ.sl == crntJ.m1 ? "right" : beforeCrntJ.sr == crntJ.m1 ? "left" : CrntSymbol.JntLeftWireList.Count > CrntSymbol.JntRightWireList.Count ? "left" : "right";
                    }
                    else
                    {
                        // Nothing of this row is drawn yet: grow left when it has a right end,
                        // otherwise grow right.
                        JDirection = crntJ.sr != "0" || crntJ.tr != "0" ? "left" : "right";
                    }
                }

                VTwoway = (crntJ.sl != "0" || crntJ.tl != "0") && (crntJ.sr != "0" || crntJ.tr != "0");
                // Every row starts allowed to print its circuit number and material. The Joint*
                // methods clear the flag once a label is written or when no label is wanted.
                writeCirInfo = true;

                // The call order sets where each joint lands, because every Joint* call reads and
                // moves CrntField. Most cases draw the row from one end to the other in the chosen
                // direction.
                switch (JDirection)
                {
                    case "left":
                        JointSr(crntJ, i);
                        JointTr(crntJ, i);
                        JointM4(crntJ, i);
                        JointM3(crntJ, i);
                        JointM2(crntJ, i);
                        JointM1(crntJ, i);
                        JointSl(crntJ, i);
                        JointTl(crntJ, i);
                        break;
                    case "right":
                        JointSl(crntJ, i);
                        JointTl(crntJ, i);
                        JointM1(crntJ, i);
                        JointM2(crntJ, i);
                        JointM3(crntJ, i);
                        JointM4(crntJ, i);
                        JointSr(crntJ, i);
                        JointTr(crntJ, i);
                        break;
                    // middle and twoway switch JDirection between calls. That changes which
                    // branches the Joint* methods take and which way WriteSymbol shifts on a
                    // collision.
                    case "middle":
                        JDirection = "right";
                        JointM1(crntJ, i);
                        JointM2(crntJ, i);
                        JointM3(crntJ, i);
                        JointM4(crntJ, i);
                        JDirection = "left";
                        JointSl(crntJ, i);
                        JointTl(crntJ, i);
                        JDirection = "right";
                        JointSr(crntJ, i);
                        JointTr(crntJ, i);
                        break;
                    case "twoway":
                        JDirection = "right";
                        JointSr(crntJ, i);
                        JointTr(crntJ, i);
                        JDirection = "left";
                        JointSl(crntJ, i);
                        JointTl(crntJ, i);
                        JDirection = "right";
                        JointM4(crntJ, i);
                        JointM3(crntJ, i);
                        JointM2(crntJ, i);
                        JointM1(crntJ, i);
                        break;
                    case "none":
                        JDirection = "left";
                        JointM1(crntJ, i);
                        JointM2(crntJ, i);
                        JointM3(crntJ, i);
                        JointM4(crntJ, i);
                        JDirection = "none-left";
                        JointSl(crntJ, i);
                        JointTl(crntJ, i);
                        JDirection = "none-right";
                        JointSr(crntJ, i);
                        JointTr(crntJ, i);
                        break;
                    default:
                        JDirection = "right";
                        JointSl(crntJ, i);
                        JointTl(crntJ, i);
                        JointM1(crntJ, i);
                        JointM2(crntJ, i);
                        JointM3(crntJ, i);
                        JointM4(crntJ, i);
                        JointSr(crntJ, i);
                        JointTr(crntJ, i);
                        break;
                }
            }

            // Horizontal lines are drawn last, so they only fill cells that no symbol took.
            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                WriteHorizonSegment(CurrntJoint[i], i);
            }
            #endregion
        }

        /// <summary>
        /// Returns true only for twist ids that passed the grouping in Create; an empty or unknown
        /// id gives false. Symbols built while it is false carry no tw.
        /// </summary>
        private bool isTwistCore(string tw)
        {
            foreach (var twcore in TWCoreList)
            {
                if (twcore.tw.Equals(tw))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Draws the sl joint of row index at CrntField, then steps CrntField one place right, or
        /// left when turnBack is set. FindLocation must run first, because it sets MainRow, the row
        /// spans and CrntSymbol, and may move CrntField; everything below reads those values.
        /// </summary>
        private void JointSl(WSubrecords cj, int index)
        {
            var jptml = cj.sl;

            if (jptml == "0")
                return;
            var tmpCirNo = "";
            var tmpMatNo = "";

            // Marking the joint as drawn here lets later rows choose their direction from it.
            if (!CjNumber.Contains("[" + jptml + "]")) CjNumber += "[" + jptml + "]";

            /* ************ pre-pareing to write crimp point symbol *************  */
            LineVer = false;

            // When the row is turned back, the joint is located as if it were on the right side,
            // which changes the LineVer test.
            FindLocation(jptml, turnBack ? "SR" : "SL", index, cj.cir_no);

            var isSpecial = HarnessAppSettings.isSpecialWire(cj.cir_no);

            // Special wires are drawn as the main junction on every row, not only on MainRow.
            var isMainJunction = index == MainRow || isSpecial;
            JHor = turnBack ? "R" : "L";
            // U on the group's first row or the first row of this joint's left-side span, D on the
            // last left-side row, M otherwise.
            JVer = (index == StartRow || index == jntSLrow) ? "U" : index == jntELrow ? "D" : "M";
            // JMain is U when the main row is the start row, for a main junction on the start row,
            // or when the main row has a smaller index than this row; otherwise D. The letters
            // combine into names such as "BRANCH_UDL".
            JMain = MainRow == StartRow || (isMainJunction && index == StartRow) || MainRow < index ? "U" : "D";

            MSymbol symbol;

            /* ************ write Complete crimp point symbol *************  */
            switch (CrntSymbol.JntType)
            {
                // Points marked Shield in Create are drawn as shield symbols along with their
                // cores.
                case "Shield":
                case "WireSheath":
                    #region SldCoreSetting
                    // A special wire takes the sq of the twisted core whose cir_no plus SldChar,
                    // or plus SthChar, equals its own; if several match, the last one wins.
                    if (HarnessAppSettings.isSpecialWire(cj.cir_no))
                    {
                        foreach (var w in WCoreList.Where(core => cj.cir_no.Equals(core.cir_no + HarnessAppSettings.SldChar) || cj.cir_no.Equals(core.cir_no + HarnessAppSettings.SthChar)))
                        {
                            cj.sq = w.sq;
                        }
                    }


                    // JVer is recomputed against all rows of the joint instead of the left-side
                    // span.
                    JVer = index == StartRow ? "U" : index == EndRow ? "D" : "M";
                    SymbolName = isMainJunction ? "SLD_" + JMain + JVer + JHor : "BRANCH_" + JMain + JVer + JHor;
                    // A branch row whose only joint is this one prints no label. Otherwise the
                    // label is printed once here, and then turned off for the rest of the row.
                    if (!isMainJunction && cj.m1 == "0" && cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        tmpCirNo = cj.cir_no;
                        tmpMatNo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                        writeCirInfo = false;
                    }
                    symbol = JointTml(cj, JHor, SymbolName, isMainJunction, jptml, tmpCirNo, tmpMatNo);
                    WriteSymbol(index, CrntField, symbol);
                    WriteVerticalSegment(CrntField, jptml, StartRow, EndRow);

                    // On the main junction, a shield side terminal listing the cores goes one
                    // field outward. Shieldcore is on only while that symbol is written, which
                    // reverses WriteSymbol's collision shift.
                    if (isMainJunction)
                    {
                        if ((JDirection == "right" && !turnBack) || (JDirection == "left" && turnBack))
                            Shieldcore = true;
                        symbol = SldSideTml(cj, JHor, jptml);
                        // The side terminal sits outside the joint: one field left, or one field
                        // right when turned back.
                        var sldFld = turnBack ? CrntField + 1 : CrntField - 1;
                        WriteSymbol(index, sldFld, symbol);
                        Shieldcore = false;
                        // When the wire has no sr joint, its other end is drawn as a cut-off at +1
                        // and a shield side terminal at +2, using tstrip.
                        if (cj.sr == "0")
                        {
                            symbol = SldCutOff(cj, "R", jptml, cj.tstrip);
                            WriteSymbol(index, CrntField + 1, symbol);
                            symbol = SldSideTml(cj, "R", jptml);
                            WriteSymbol(index, CrntField + 2, symbol);
                        }
                    }
                    else
                    {
                        // A branch row with nothing else to draw ends in a plain right-side
                        // terminal one field over.
                        if (cj.sr == "0" && cj.tr == "0" && cj.m1 == "0")
                        {
                            symbol = SideTml(cj, "R", jptml);
                            WriteSymbol(index, CrntField + 1, symbol);
                        }
                    }
                    #endregion
                    break;
                default:
                    #region NormalCoreSetting
                    // Main row: optional branch-side symbols around a JOINT or USM symbol.
                    if (index == MainRow)
                    {
                        var tmpwJntHor = JDirection == "left" ? "M" : "N";
                        var tmpwwJntHor = JDirection == "left" ? "R" : "L";
                        // Growing left while the point has right-list wires other than this one: a
                        // side symbol comes first, with a vertical line over the left-side span,
                        // and then the field moves left. Growing right mirrors this with the left
                        // list.
                        if (JDirection == "left")
                        {
                            if (CrntSymbol.JntRightWireList.Count > 0 && !CrntSymbol.JntRightWireList.Contains(cj.cir_no))
                            {
                                WriteJntSide(index, tmpwJntHor, "D", tmpwwJntHor, jptml);
                                WriteVerticalSegment(CrntField, jptml, jntSLrow, jntELrow);
                                CrntField--;
                            }
                        }
                        else if (JDirection == "right")
                        {
                            if (CrntSymbol.JntLeftWireList.Count > 0 && !CrntSymbol.JntLeftWireList.Contains(cj.cir_no))
                            {
                                WriteJntSide(index, tmpwJntHor, "D", tmpwwJntHor, jptml);
                                WriteVerticalSegment(CrntField, jptml, jntSLrow, jntELrow);
                                CrntField++;
                            }
                        }

                        // A USM point becomes USM_L when no wire lies on its left and this wire's
                        // ftml is empty or USM, and USM_R by the same test on the right. The right
                        // test runs last, so USM_R wins when both hold.
                        SymbolName = "JOINT";
                        if (CrntSymbol.JntType.Equals("USM"))
                        {
                            SymbolName = "USM";
                            if (CrntSymbol.JntLeftWireList.Count == 0)
                            {
                                if (string.IsNullOrEmpty(cj.ftml) || cj.ftml.Equals("USM"))
                                    SymbolName = "USM_L";
                            }
                            if (CrntSymbol.JntRightWireList.Count == 0)
                            {
                                if (string.IsNullOrEmpty(cj.ttml) || cj.ttml.Equals("USM"))
                                    SymbolName = "USM_R";
                            }
                        }

                        // A label is written only if the wire also has a right-side end.
                        if (cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
                        if (writeCirInfo)
                        {
                            tmpCirNo = cj.cir_no;
                            tmpMatNo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                        }
                        // After this symbol the flag stays on only when m1 is set, so a later
                        // joint on the same row may still print the label.
                        if (cj.m1 == "0") writeCirInfo = false;
                        symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptml, tmpCirNo, tmpMatNo);
                        WriteSymbol(index, CrntField, symbol);

                        // The side symbol's vertical letter comes from BranchWay: D, U, or M when
                        // it has neither letter, which includes an empty BranchWay.
                        if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                        else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                        else JHor = "M";
                        tmpwJntHor = JDirection == "left" ? "N" : "M";
                        tmpwwJntHor = JDirection == "left" ? "L" : "R";
                        if (JDirection == "left")
                        {
                            // A second side symbol is needed when the list on the growing side has
                            // more than one wire, or one wire that is not this one.
                            if (CrntSymbol.JntLeftWireList.Count > 1 || (CrntSymbol.JntLeftWireList.Count > 0 && CrntSymbol.JntLeftWireList[0] != cj.cir_no))
                            {
                                CrntField--;
                                WriteJntSide(index, tmpwJntHor, JHor, tmpwwJntHor, jptml);
                                WriteVerticalSegment(CrntField, jptml, jntSLrow, jntELrow);
                            }
                        }
                        else if (JDirection == "right")
                        {
                            if (CrntSymbol.JntRightWireList.Count > 1 || (CrntSymbol.JntRightWireList.Count > 0 && CrntSymbol.JntRightWireList[0] != cj.cir_no))
                            {
                                CrntField++;
                                WriteJntSide(index, tmpwJntHor, JHor, tmpwwJntHor, jptml);
                                WriteVerticalSegment(CrntField, jptml, jntSLrow, jntELrow);
                            }
                        }

                        // Nothing else follows on the right of this row, so the field steps over
                        // and the row ends with a terminal.
                        if (cj.m1 == "0" && cj.sr == "0" && cj.tr == "0")
                        {
                            CrntField++;
                            symbol = SideTml(cj, "R", jptml);
                            WriteSymbol(index, CrntField, symbol);
                        }
                    }
                    else
                    {
                        // Branch row: a BRANCH symbol with a vertical line over the left-side
                        // span.
                        SymbolName = "BRANCH_" + JMain + JVer + JHor;
                        if (cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
                        if (writeCirInfo)
                        {
                            tmpCirNo = cj.cir_no;
                            tmpMatNo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                        }
                        if (cj.m1 == "0") writeCirInfo = false;
                        symbol = JointTml(cj, JHor, SymbolName, index == MainRow, jptml, tmpCirNo, tmpMatNo);
                        // Rows below the main row place the branch one field further right.
                        var tmpField = index > MainRow ? CrntField + 1 : CrntField;
                        WriteSymbol(index, tmpField, symbol);
                        WriteVerticalSegment(tmpField, jptml, jntSLrow, jntELrow);

                        // LineVer, set by FindLocation, means this row lies inside the other
                        // side's vertical span, so a vertical line is drawn beside the symbol: two
                        // fields left on rows above the main row, one field left below it.
                        if (LineVer)
                        {
                            SymbolName = "LINE_VER";
                            symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptml, "", "");
                            var fld = MainRow > index ? CrntField - 2 : CrntField - 1;
                            WriteSymbol(index, fld, symbol);
                        }
                        CrntField++;

                        // After the step, the terminal goes at CrntField on rows above the main
                        // row and one field further right otherwise, matching the branch's offset.
                        if (cj.sr == "0" && cj.tr == "0" && cj.m1 == "0")
                        {
                            symbol = SideTml(cj, "R", jptml);
                            var tmp = MainRow > index ? CrntField : CrntField + 1;
                            WriteSymbol(index, tmp, symbol);
                        }
                    }
                    break;
                    #endregion
            }

            // A final step away from the joint just drawn, so the next Joint* call starts on a
            // fresh field.
            if (turnBack) CrntField--; else CrntField++;
        }

        /// <summary>
        /// Mirror of JointSl for the sr joint. It uses the right-side row span and the ttml/tpc
        /// data, and moves CrntField left, or right when turned back. In the shield and branch-row
        /// cases its plain-terminal test also requires m2..m4 to be zero.
        /// </summary>
        private void JointSr(WSubrecords cj, int index)
        {
            var jptmr = cj.sr;

            if (jptmr == "0")
                return;
            var tmpCirNo = "";
            var tmpMatNo = "";

            if (!CjNumber.Contains("[" + jptmr + "]")) CjNumber += "[" + jptmr + "]";

            /* ************ pre-pareing to write crimp point symbol *************  */
            LineVer = false;

            // When turned back, the joint is located as a left-side joint, which changes the
            // LineVer test.
            FindLocation(jptmr, turnBack ? "SL" : "SR", index, cj.cir_no);

            var isSpecial = HarnessAppSettings.isSpecialWire(cj.cir_no);

            var isMainJunction = index == MainRow || isSpecial;
            JHor = turnBack ? "L" : "R";
            JVer = (index == StartRow || index == jntSRrow) ? "U" : index == jntERrow ? "D" : "M";
            JMain = MainRow == StartRow || (isMainJunction && index == StartRow) || MainRow < index ? "U" : "D";

            MSymbol symbol;

            /* ************ write Complete crimp point symbol *************  */
            switch (CrntSymbol.JntType)
            {
                case "Shield":
                case "WireSheath":
                    #region SldCoreSetting
                    if (HarnessAppSettings.isSpecialWire(cj.cir_no))
                    {
                        foreach (var w in WCoreList.Where(core => cj.cir_no.Equals(core.cir_no + HarnessAppSettings.SldChar) || cj.cir_no.Equals(core.cir_no + HarnessAppSettings.SthChar)))
                        {
                            cj.sq = w.sq;
                        }
                    }

                    JVer = index == StartRow ? "U" : index == EndRow ? "D" : "M";
                    SymbolName = isMainJunction ? "SLD_" + JMain + JVer + JHor : "BRANCH_" + JMain + JVer + JHor;
                    // A branch row whose only joint is this one prints no label, mirroring
                    // JointSl.
                    if (!isMainJunction && cj.m1 == "0" && cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        tmpCirNo = cj.cir_no;
                        tmpMatNo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                        writeCirInfo = false;
                    }

                    symbol = JointTml(cj, JHor, SymbolName, isMainJunction, jptmr, tmpCirNo, tmpMatNo);
                    WriteSymbol(index, CrntField, symbol);
                    WriteVerticalSegment(CrntField, jptmr, StartRow, EndRow);

                    if (isMainJunction)
                    {
                        // The mirrored condition from JointSl: Shieldcore is set when growing left
                        // without turning back, or growing right when turned back.
                        if ((JDirection == "left" && !turnBack) || (JDirection == "right" && turnBack))
                            Shieldcore = true;
                        symbol = SldSideTml(cj, JHor, jptmr);
                        var sldFld = turnBack ? CrntField - 1 : CrntField + 1;
                        WriteSymbol(index, sldFld, symbol);
                        Shieldcore = false;
                        // When the wire has no sl joint, the far end is drawn to the left: a
                        // cut-off at -1 and a shield side terminal at -2, using fstrip.
                        if (cj.sl == "0")
                        {
                            symbol = SldCutOff(cj, "L", jptmr, cj.fstrip);
                            WriteSymbol(index, CrntField - 1, symbol);
                            symbol = SldSideTml(cj, "L", jptmr);
                            WriteSymbol(index, CrntField - 2, symbol);
                        }
                    }
                    else
                    {
                        // A plain left terminal only when the row has no left end and no middle
                        // joint at all.
                        if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0" && cj.m2 == "0" && cj.m3 == "0" && cj.m4 == "0")
                        {
                            symbol = SideTml(cj, "L", jptmr);
                            WriteSymbol(index, CrntField - 1, symbol);
                        }
                    }
                    #endregion
                    break;
                default:
                    #region NormalCoreSetting
                    if (index == MainRow)
                    {
                        // The side-name letters are swapped compared with JointSl, which gives the
                        // mirrored BRANCH_ names.
                        var tmpwJntHor = JDirection == "left" ? "N" : "M";
                        var tmpwwJntHor = JDirection == "left" ? "R" : "L";
                        if (JDirection == "left")
                        {
                            if (CrntSymbol.JntRightWireList.Count > 0 && !CrntSymbol.JntRightWireList.Contains(cj.cir_no))
                            {
                                WriteJntSide(index, tmpwJntHor, "D", tmpwwJntHor, jptmr);
                                WriteVerticalSegment(CrntField, jptmr, jntSLrow, jntELrow);
                                CrntField--;
                            }
                        }
                        else if (JDirection == "right")
                        {
                            if (CrntSymbol.JntLeftWireList.Count > 0 && !CrntSymbol.JntLeftWireList.Contains(cj.cir_no))
                            {
                                WriteJntSide(index, tmpwJntHor, "D", tmpwwJntHor, jptmr);
                                WriteVerticalSegment(CrntField, jptmr, jntSLrow, jntELrow);
                                CrntField++;
                            }
                        }

                        SymbolName = "JOINT";
                        if (CrntSymbol.JntType.Equals("USM"))
                        {
                            SymbolName = "USM";
                            if (CrntSymbol.JntLeftWireList.Count == 0)
                            {
                                if (string.IsNullOrEmpty(cj.ftml) || cj.ftml.Equals("USM"))
                                    SymbolName = "USM_L";
                            }
                            if (CrntSymbol.JntRightWireList.Count == 0)
                            {
                                if (string.IsNullOrEmpty(cj.ttml) || cj.ttml.Equals("USM"))
                                    SymbolName = "USM_R";
                            }
                        }
                        // A label only if the wire also has a left-side end; it stays on
                        // afterwards only when m1 is set.
                        if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                        if (writeCirInfo)
                        {
                            tmpCirNo = cj.cir_no;
                            tmpMatNo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                        }
                        if (cj.m1 == "0") writeCirInfo = false;
                        symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmr, tmpCirNo, tmpMatNo);
                        WriteSymbol(index, CrntField, symbol);

                        if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                        else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                        else JHor = "M";
                        tmpwJntHor = JDirection == "left" ? "M" : "N";
                        tmpwwJntHor = JDirection == "left" ? "L" : "R";
                        if (JDirection == "left")
                        {
                            if (CrntSymbol.JntLeftWireList.Count > 1 || (CrntSymbol.JntLeftWireList.Count > 0 && CrntSymbol.JntLeftWireList[0] != cj.cir_no))
                            {
                                CrntField--;
                                WriteJntSide(index, tmpwJntHor, JHor, tmpwwJntHor, jptmr);
                                WriteVerticalSegment(CrntField, jptmr, jntSLrow, jntELrow);
                            }
                        }
                        else if (JDirection == "right")
                        {
                            if (CrntSymbol.JntRightWireList.Count > 1 || (CrntSymbol.JntRightWireList.Count > 0 && CrntSymbol.JntRightWireList[0] != cj.cir_no))
                            {
                                CrntField++;
                                WriteJntSide(index, tmpwJntHor, JHor, tmpwwJntHor, jptmr);
                                WriteVerticalSegment(CrntField, jptmr, jntSLrow, jntELrow);
                            }
                        }

                        if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0")
                        {
                            CrntField--;
                            symbol = SideTml(cj, "L", jptmr);
                            WriteSymbol(index, CrntField, symbol);
                        }
                    }
                    else
                    {
                        SymbolName = "BRANCH_" + JMain + JVer + JHor;
                        if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                        if (writeCirInfo)
                        {
                            tmpCirNo = cj.cir_no;
                            tmpMatNo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                        }
                        if (cj.m1 == "0") writeCirInfo = false;
                        symbol = JointTml(cj, JHor, SymbolName, index == MainRow, jptmr, tmpCirNo, tmpMatNo);
                        // Rows below the main row place the branch one field left; the vertical
                        // line covers the right-side span.
                        var tmpField = index > MainRow ? CrntField - 1 : CrntField;
                        WriteSymbol(index, tmpField, symbol);
                        WriteVerticalSegment(tmpField, jptmr, jntSRrow, jntERrow);

                        if (LineVer)
                        {
                            SymbolName = "LINE_VER";
                            symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmr, "", "");
                            // The LINE_VER beside the branch goes to the right: two fields on rows
                            // above the main row, one field below it.
                            var fld = MainRow > index ? CrntField + 2 : CrntField + 1;
                            WriteSymbol(index, fld, symbol);
                        }

                        CrntField--;

                        // The end terminal goes left of the branch, one field further out on rows
                        // below the main row.
                        if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0" && cj.m2 == "0" && cj.m3 == "0" && cj.m4 == "0")
                        {
                            symbol = SideTml(cj, "L", jptmr);
                            var tmp = MainRow > index ? CrntField : CrntField - 1;
                            WriteSymbol(index, tmp, symbol);
                        }
                    }
                    #endregion
                    break;
            }

            // The final step moves left, or right when turned back, mirroring JointSl.
            if (turnBack) CrntField++; else CrntField--;
        }

        /// <summary>
        /// Draws the tl joint as a double-crimp symbol: DOUBLE_ on the group's first row, BRANCH_
        /// elsewhere, with JMain always U. Then it steps CrntField right. Unlike JointSl it ignores
        /// turnBack for the field step and has no shield handling.
        /// </summary>
        private void JointTl(WSubrecords cj, int index)
        {
            var jptml = cj.tl;

            if (jptml == "0")
                return;
            var tmpCirNo = "";
            var tmpMatNo = "";
            if (!CjNumber.Contains("[" + jptml + "]")) CjNumber += "[" + jptml + "]";

            /* ************ pre-pareing to write crimp point symbol *************  */
            FindLocation(jptml, "TL", index, cj.cir_no);

            // FindLocation was called with "TL", which keeps MainRow within the joint's rows. JVer
            // is tested against StartRow and jntELrow only.
            JHor = turnBack ? "R" : "L";
            JVer = index == StartRow ? "U" : index == jntELrow ? "D" : "M";
            JMain = "U";

            /* ************ write Complete crimp point symbol *************  */
            SymbolName = index == StartRow ? "DOUBLE_" : "BRANCH_";
            SymbolName = SymbolName + JMain + JVer + JHor;
            if (cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
            if (writeCirInfo)
            {
                tmpCirNo = cj.cir_no;
                tmpMatNo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
            }
            if (cj.m1 == "0") writeCirInfo = false;
            var symbol = DoubleTml(cj, JHor, SymbolName, index == MainRow, jptml, tmpCirNo, tmpMatNo);
            WriteSymbol(index, CrntField, symbol);
            // The vertical line covers both side spans, from the smaller start row to the larger
            // end row. Example: a left span of rows 1..3 and a right span of 2..5 give a line
            // drawn on rows 2, 3 and 4.
            var startR = jntSLrow > jntSRrow ? jntSRrow : jntSLrow;
            var endR = jntELrow > jntERrow ? jntELrow : jntERrow;
            WriteVerticalSegment(CrntField, jptml, startR, endR);

            // A plain right terminal when the row has nothing else to its right.
            if (cj.sr == "0" && cj.m1 == "0" && cj.tr == "0")
            {
                symbol = SideTml(cj, "R", jptml);
                WriteSymbol(index, CrntField + 1, symbol);
            }
            // Always moves right, whatever turnBack says.
            CrntField++;
        }

        /// <summary>
        /// Mirror of JointTl for the tr joint: it uses the right-side end row for JVer and always
        /// steps CrntField left.
        /// </summary>
        private void JointTr(WSubrecords cj, int index)
        {
            var jptmr = cj.tr;

            if (jptmr == "0")
                return;
            var tmpCirNo = "";
            var tmpMatNo = "";
            if (!CjNumber.Contains("[" + jptmr + "]")) CjNumber += "[" + jptmr + "]";

            /* ************ pre-pareing to write crimp point symbol *************  */
            FindLocation(jptmr, "TR", index, cj.cir_no);

            JHor = turnBack ? "L" : "R";
            // D only on the last row of the right-side span.
            JVer = index == StartRow ? "U" : index == jntERrow ? "D" : "M";
            JMain = "U";

            /* ************ write Complete crimp point symbol *************  */
            SymbolName = index == StartRow ? "DOUBLE_" : "BRANCH_";
            SymbolName = SymbolName + JMain + JVer + JHor;
            if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
            if (writeCirInfo)
            {
                tmpCirNo = cj.cir_no;
                tmpMatNo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
            }
            if (cj.m1 == "0") writeCirInfo = false;
            var symbol = DoubleTml(cj, JHor, SymbolName, index == MainRow, jptmr, tmpCirNo, tmpMatNo);
            WriteSymbol(index, CrntField, symbol);
            var startR = jntSLrow > jntSRrow ? jntSRrow : jntSLrow;
            var endR = jntELrow > jntERrow ? jntELrow : jntERrow;
            WriteVerticalSegment(CrntField, jptmr, startR, endR);

            // A plain left terminal only when the row has no left end and no middle joint.
            if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0" && cj.m2 == "0" && cj.m3 == "0" && cj.m4 == "0")
            {
                symbol = SideTml(cj, "L", jptmr);
                WriteSymbol(index, CrntField - 1, symbol);
            }

            // Always moves left, whatever turnBack says.
            CrntField--;
        }

        /// <summary>
        /// Draws the m1 middle joint with its side symbols. Growing right, it writes the left side
        /// symbol, the JOINT, then the right side symbol, moving CrntField right; growing left, it
        /// mirrors that order. Each side symbol gets a vertical line over the rows of the wires in
        /// the point's left or right list, widened to reach the main row.
        /// </summary>
        private void JointM1(WSubrecords cj, int index)
        {
            var jptmm1 = cj.m1;

            if (jptmm1 == "0")
                return;
            if (!CjNumber.Contains("[" + jptmm1 + "]")) CjNumber += "[" + jptmm1 + "]";

            /* ************ pre-pareing to write crimp point symbol *************  */
            FindLocation(jptmm1, "", index, cj.cir_no);

            // FindLocation was called with an empty side, which skips the LineVer and TL/TR rules.
            // Through CompositeJoint it can still set JDirection to right.
            MSymbol symbol;

            /* ************ write Complete crimp point symbol *************  */

            if (JDirection == "right")
            {
                // When the row has no left end, the left terminal goes one field left of the
                // joint, or two fields when a left side symbol will take the field in between.
                if (cj.sl == "0" && cj.tl == "0")
                {
                    var count = CrntSymbol.JntLeftWireList.Count() > 0 ? 2 : 1;
                    symbol = SideTml(cj, "L", jptmm1);
                    WriteSymbol(index, CrntField - count, symbol);
                }
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    // On the group's first row, when the row also has a left end, the field moves
                    // one right to leave room for the side symbol.
                    if ((cj.sl != "0" || cj.tl != "0") && StartRow == index) CrntField++;

                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    // The left side symbol is placed at CrntField - 1 through the explicit fld
                    // argument.
                    WriteJntSide(index, "M", JHor, "L", jptmm1, CrntField - 1);
                    WriteVerticalSegmentMStrip(CrntField - 1, jptmm1, CrntSymbol.JntLeftWireList);
                }
                SymbolName = "JOINT";
                // Middle-joint symbols carry no circuit label, since no wire name or material is
                // passed.
                symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmm1);
                WriteSymbol(index, CrntField, symbol);

                CrntField++;
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jptmm1);
                    WriteVerticalSegmentMStrip(CrntField, jptmm1, CrntSymbol.JntRightWireList);
                    CrntField++;
                }
                // A right terminal when neither m2 nor a right end follows on this row.
                if (cj.m2 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    symbol = SideTml(cj, "R", jptmm1);
                    WriteSymbol(index, CrntField, symbol);
                }
            }

            if (JDirection == "left")
            {
                // Growing left, the right terminal is written first, one or two fields right of
                // the joint. When the point has no left wires, CrntField first steps left; the
                // right-side block below does the same, so together they can move it two places.
                if (cj.m2 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    if (CrntSymbol.JntLeftWireList.Count() == 0) CrntField--;
                    var count = CrntSymbol.JntRightWireList.Count() > 0 ? 2 : 1;
                    symbol = SideTml(cj, "R", jptmm1);
                    WriteSymbol(index, CrntField + count, symbol);
                }
                // The right side symbol goes at CrntField + 1 with its vertical line.
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.JntLeftWireList.Count() == 0) CrntField--;
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jptmm1, CrntField + 1);
                    WriteVerticalSegmentMStrip(CrntField + 1, jptmm1, CrntSymbol.JntRightWireList);
                }
                // The JOINT symbol is written after its right side, because drawing runs leftward.
                SymbolName = "JOINT";
                symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmm1);
                WriteSymbol(index, CrntField, symbol);
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jptmm1, CrntField - 1);
                    WriteVerticalSegmentMStrip(CrntField - 1, jptmm1, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                // When the row has no left end, the terminal goes one field past the joint, or
                // past its left side symbol.
                if (cj.sl == "0" && cj.tl == "0")
                {
                    symbol = SideTml(cj, "L", jptmm1);
                    WriteSymbol(index, CrntField - 1, symbol);
                }

                // The final step left, past the joint.
                CrntField--;
            }
        }

        /// <summary>
        /// Same pattern as JointM1 for m2, but without the left-terminal step. Growing right, a
        /// left side symbol is written at CrntField itself before the field moves, and the right
        /// terminal appears only when m3 and both right ends are zero.
        /// </summary>
        private void JointM2(WSubrecords cj, int index)
        {
            var jptmm2 = cj.m2;

            if (jptmm2 == "0")
                return;
            if (!CjNumber.Contains("[" + jptmm2 + "]")) CjNumber += "[" + jptmm2 + "]";

            /* ************ pre-pareing to write crimp point symbol *************  */
            FindLocation(jptmm2, "", index, cj.cir_no);

            MSymbol symbol;

            /* ************ write Complete crimp point symbol *************  */

            if (JDirection == "right")
            {
                // Left side symbol first when drawing rightward; it takes the current field.
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jptmm2);
                    WriteVerticalSegmentMStrip(CrntField, jptmm2, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmm2);
                WriteSymbol(index, CrntField, symbol);

                CrntField++;
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jptmm2);
                    WriteVerticalSegmentMStrip(CrntField, jptmm2, CrntSymbol.JntRightWireList);
                    CrntField++;
                }
                // m3 would continue the row, so the right terminal is only added when m3 and the
                // right ends are all zero.
                if (cj.m3 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    symbol = SideTml(cj, "R", jptmm2);
                    WriteSymbol(index, CrntField, symbol);
                }
            }

            if (JDirection == "left")
            {
                // Growing left, the right terminal is placed first at one or two fields out, as in
                // JointM1.
                if (cj.m3 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    if (CrntSymbol.JntLeftWireList.Count() == 0) CrntField--;
                    var count = CrntSymbol.JntRightWireList.Count() > 0 ? 2 : 1;
                    symbol = SideTml(cj, "R", jptmm2);
                    WriteSymbol(index, CrntField + count, symbol);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.JntLeftWireList.Count() == 0) CrntField--;
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jptmm2, CrntField + 1);
                    WriteVerticalSegmentMStrip(CrntField + 1, jptmm2, CrntSymbol.JntRightWireList);
                }
                SymbolName = "JOINT";
                symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmm2);
                WriteSymbol(index, CrntField, symbol);
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jptmm2, CrntField - 1);
                    WriteVerticalSegmentMStrip(CrntField - 1, jptmm2, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }

                CrntField--;
            }
        }

        /// <summary>
        /// Same as JointM2 but for m3. The right terminal waits on m4 and the right ends.
        /// </summary>
        private void JointM3(WSubrecords cj, int index)
        {
            var jptmm3 = cj.m3;

            if (jptmm3 == "0")
                return;
            if (!CjNumber.Contains("[" + jptmm3 + "]")) CjNumber += "[" + jptmm3 + "]";

            /* ************ pre-pareing to write crimp point symbol *************  */
            FindLocation(jptmm3, "", index, cj.cir_no);

            MSymbol symbol;

            /* ************ write Complete crimp point symbol *************  */

            if (JDirection == "right")
            {
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jptmm3);
                    WriteVerticalSegmentMStrip(CrntField, jptmm3, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmm3);
                WriteSymbol(index, CrntField, symbol);

                CrntField++;
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jptmm3);
                    WriteVerticalSegmentMStrip(CrntField, jptmm3, CrntSymbol.JntRightWireList);
                    CrntField++;
                }
                // The right terminal is added only when m4 and both right ends are zero.
                if (cj.m4 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    symbol = SideTml(cj, "R", jptmm3);
                    WriteSymbol(index, CrntField, symbol);
                }
            }

            if (JDirection == "left")
            {
                if (cj.m4 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    if (CrntSymbol.JntLeftWireList.Count() == 0) CrntField--;
                    var count = CrntSymbol.JntRightWireList.Count() > 0 ? 2 : 1;
                    symbol = SideTml(cj, "R", jptmm3);
                    WriteSymbol(index, CrntField + count, symbol);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.JntLeftWireList.Count() == 0) CrntField--;
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jptmm3, CrntField + 1);
                    WriteVerticalSegmentMStrip(CrntField + 1, jptmm3, CrntSymbol.JntRightWireList);
                }
                SymbolName = "JOINT";
                symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmm3);
                WriteSymbol(index, CrntField, symbol);
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jptmm3, CrntField - 1);
                    WriteVerticalSegmentMStrip(CrntField - 1, jptmm3, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }

                CrntField--;
            }
        }

        /// <summary>
        /// Same as JointM2 for m4, the last middle slot. Its right terminal depends only on sr and
        /// tr, and growing right it takes one extra step at the end.
        /// </summary>
        private void JointM4(WSubrecords cj, int index)
        {
            var jptmm4 = cj.m4;

            if (jptmm4 == "0")
                return;
            if (!CjNumber.Contains("[" + jptmm4 + "]")) CjNumber += "[" + jptmm4 + "]";

            /* ************ pre-pareing to write crimp point symbol *************  */
            FindLocation(jptmm4, "", index, cj.cir_no);

            MSymbol symbol;

            if (JDirection == "right")
            {
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jptmm4);
                    WriteVerticalSegmentMStrip(CrntField, jptmm4, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmm4);
                WriteSymbol(index, CrntField, symbol);

                CrntField++;
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jptmm4);
                    WriteVerticalSegmentMStrip(CrntField, jptmm4, CrntSymbol.JntRightWireList);
                    CrntField++;
                }
                // No middle slot follows m4, so only the right ends are tested.
                if (cj.sr == "0" && cj.tr == "0")
                {
                    symbol = SideTml(cj, "R", jptmm4);
                    WriteSymbol(index, CrntField, symbol);
                }
                // The extra step leaves a free field after the joint or its terminal.
                CrntField++;
            }

            if (JDirection == "left")
            {
                // Growing left, the right terminal is placed first, as for the other middle slots.
                if (cj.sr == "0" && cj.tr == "0")
                {
                    if (CrntSymbol.JntLeftWireList.Count() == 0) CrntField--;
                    var count = CrntSymbol.JntRightWireList.Count() > 0 ? 2 : 1;
                    symbol = SideTml(cj, "R", jptmm4);
                    WriteSymbol(index, CrntField + count, symbol);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.JntLeftWireList.Count() == 0) CrntField--;
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jptmm4, CrntField + 1);
                    WriteVerticalSegmentMStrip(CrntField + 1, jptmm4, CrntSymbol.JntRightWireList);
                }
                SymbolName = "JOINT";
                symbol = JointTml(cj, "M", SymbolName, index == MainRow, jptmm4);
                WriteSymbol(index, CrntField, symbol);
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jptmm4, CrntField - 1);
                    WriteVerticalSegmentMStrip(CrntField - 1, jptmm4, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }

                CrntField--;
            }
        }

        /// <summary>
        /// Makes room at fld by moving symbols left. If nothing left of fld in this row carries a
        /// joint number, only this row shifts: fields 2..fld move to 1..fld-1, the old field 1 is
        /// overwritten, and fld is emptied. Otherwise the joints found are moved in every row,
        /// along with any joint drawn to their left, and their JField values drop by one.
        /// </summary>
        private void MoveLeftAll(int row, int fld)
        {
            var moveList = "";
            var fldIcrmnt = 0;
            // Field 0 is never scanned; after the loop fldIcrmnt is 1 when fld is above 1.
            for (var i = fld - 1; i > 0; i--)
            {
                fldIcrmnt = i;
                if (SymbolBatch[row][i].JntNumber != "" && !moveList.Contains("[" + SymbolBatch[row][i].JntNumber + "]"))
                {
                    moveList += "[" + SymbolBatch[row][i].JntNumber + "]";
                }
            }

            // Example: fld 5 with no numbered symbols in fields 1..4 moves fields 2..5 to 1..4 and
            // leaves 5 as a new empty cell.
            if (moveList == "")
            {
                for (var k = fldIcrmnt; k < fld; k++)
                {
                    var tmpS = SymbolBatch[row][k + 1];
                    SymbolBatch[row][k] = tmpS;
                    SymbolBatch[row][k + 1] = new MSymbol();
                }
            }
            else
            {
                // Grows the move list until nothing changes. In each row, a numbered joint left of
                // the rightmost listed joint joins the list, so relative order across rows
                // survives the shift. The scan starts over after every addition.
                bool expanded;
                do
                {
                    expanded = false;
                    for (var i = 0; i < SymbolBatch.Count && !expanded; i++)
                    {
                        var subFld = 0;
                        for (var k = 0; k < SymbolBatch[i].Count; k++)
                        {
                            if (moveList.Contains("[" + SymbolBatch[i][k].JntNumber + "]"))
                            {
                                subFld = k;
                            }
                        }
                        if (subFld == 0)
                            continue;
                        for (var k = subFld; k >= 0; k--)
                        {
                            if (SymbolBatch[i][k].JntNumber != "" && !moveList.Contains("[" + SymbolBatch[i][k].JntNumber + "]"))
                            {
                                moveList += "[" + SymbolBatch[i][k].JntNumber + "]";
                                expanded = true;
                                break;
                            }
                        }
                    }
                } while (expanded);

                // In each row, fields 1..moveField, where moveField is the rightmost listed joint,
                // move one left. Field 0 is overwritten, and cells between listed joints, such as
                // lines, move with them.
                for (var i = 0; i < SymbolBatch.Count; i++)
                {
                    var moveField = 0;
                    const int moveCount = 1;
                    for (var k = moveCount; k < SymbolBatch[0].Count; k++)
                    {
                        if (!moveList.Contains("[" + SymbolBatch[i][k].JntNumber + "]"))
                        {
                            continue;
                        }

                        moveField = k;
                    }
                    if (moveField == 0)
                        continue;

                    for (var k = moveCount; k <= moveField; k++)
                    {
                        var tmpS = SymbolBatch[i][k];
                        SymbolBatch[i][k - 1] = tmpS;
                        SymbolBatch[i][k] = new MSymbol();
                    }
                }
                // Keeps the recorded joint positions in step with the shifted grid.
                ChangeJPntFldNo(moveList, -1);
            }
        }

        /// <summary>
        /// Mirror of MoveLeftAll toward field 24. With no numbered symbol right of fld, fields
        /// fld..23 move one right, field 24 is overwritten and fld is emptied. Otherwise the listed
        /// joints and everything right of the leftmost one shift right in every row, and their
        /// JField values grow by one.
        /// </summary>
        private void MoveRightAll(int row, int fld)
        {
            var moveList = "";
            var fldIcrmnt = 0;
            for (var i = fld + 1; i < SymbolBatch[0].Count; i++)
            {
                fldIcrmnt = i;
                if (SymbolBatch[row][i].JntNumber != "" && !moveList.Contains("[" + SymbolBatch[row][i].JntNumber + "]"))
                {
                    moveList += "[" + SymbolBatch[row][i].JntNumber + "]";
                }
            }

            // Example: fld 20 with no numbered symbols in 21..24 moves fields 20..23 to 21..24 and
            // leaves 20 empty.
            if (moveList == "")
            {
                for (var k = fldIcrmnt; k > fld; k--)
                {
                    var tmpS = SymbolBatch[row][k - 1];
                    SymbolBatch[row][k] = tmpS;
                    SymbolBatch[row][k - 1] = new MSymbol();
                }
            }
            else
            {
                // Grows the list with any numbered joint right of the leftmost listed joint in any
                // row, starting over after each addition until stable.
                bool expanded;
                do
                {
                    expanded = false;
                    for (var i = 0; i < SymbolBatch.Count && !expanded; i++)
                    {
                        var subFld = SymbolBatch[i].Count;
                        for (var k = SymbolBatch[i].Count - 1; k > 0; k--)
                        {
                            if (moveList.Contains("[" + SymbolBatch[i][k].JntNumber + "]"))
                            {
                                subFld = k;
                            }
                        }
                        if (subFld == SymbolBatch[i].Count)
                            continue;
                        for (var k = subFld; k < SymbolBatch[i].Count; k++)
                        {
                            if (SymbolBatch[i][k].JntNumber != "" && !moveList.Contains("[" + SymbolBatch[i][k].JntNumber + "]"))
                            {
                                moveList += "[" + SymbolBatch[i][k].JntNumber + "]";
                                expanded = true;
                                break;
                            }
                        }
                    }
                } while (expanded);

                // In each row, moveField ends at the leftmost listed field between 1 and 23.
                for (var i = 0; i < SymbolBatch.Count; i++)
                {
                    var moveField = 0;
                    var moveCount = SymbolBatch[0].Count - 1;
                    for (var k = moveCount - 1; k > 0; k--)
                    {
                        if (!moveList.Contains("[" + SymbolBatch[i][k].JntNumber + "]"))
                        {
                            continue;
                        }

                        moveField = k;
                    }

                    // Rows with no listed joint, or whose leftmost listed joint is at field 23,
                    // are left unchanged.
                    if (moveField == (moveCount - 1) || moveField == 0)
                        continue;

                    for (var k = moveCount - 1; k >= moveField; k--)
                    {
                        var tmpS = SymbolBatch[i][k];
                        SymbolBatch[i][k + 1] = tmpS;
                        SymbolBatch[i][k] = new MSymbol();
                    }
                }
                // Keeps the recorded joint positions in step with the shifted grid.
                ChangeJPntFldNo(moveList, 1);
            }
        }

        /// <summary>
        /// Adds fld to the JField of every point whose "[n]" tag appears in jntNumbers; the
        /// brackets keep 1 from matching inside 12.
        /// </summary>
        private void ChangeJPntFldNo(string jntNumbers, int fld)
        {
            foreach (var jp in JPnt.Where(p => jntNumbers.Contains("[" + p.JntNumber + "]")))
            {
                jp.JField += fld;
            }
        }

        /// <summary>
        /// Prepares drawing joint iNumber on row ind. It scans the group for every row using the
        /// joint and sets StartRow/EndRow, the left-side span jntSLrow..jntELrow (sl or tl), the
        /// right-side span jntSRrow..jntERrow (sr or tr) and MainRow. It then sets LineVer, points
        /// CrntSymbol at the joint's point, and either places that point or moves CrntField to the
        /// field it already has. 99 and 0 start the minimum and maximum searches.
        /// </summary>
        private void FindLocation(string iNumber, string ss, int ind, string cirNo)
        {
            var isUSM = false;
            StartRow = 99;
            EndRow = 0;
            MainRow = 0;
            jntSLrow = 99;
            jntSRrow = 99;
            jntELrow = 0;
            jntERrow = 0;
            var fPoint = 99;
            var mainSet = false;
            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                var jptml = CurrntJoint[i];
                if (iNumber != jptml.sl && iNumber != jptml.tl && iNumber != jptml.m1 && iNumber != jptml.m2 && iNumber != jptml.m3 && iNumber != jptml.m4 && iNumber != jptml.sr && iNumber != jptml.tr)
                    continue;

                // A USM terminal at either end of any row using the joint makes the joint's first
                // row its main row.
                if (jptml.ftml.Equals("USM") || jptml.ttml.Equals("USM"))
                    isUSM = true;

                // JHor is set as a side effect; the Joint* methods overwrite it before use.
                if (jptml.sl == iNumber || jptml.tl == iNumber)
                {
                    if (jntSLrow >= i) jntSLrow = i;
                    if (jntELrow <= i) jntELrow = i;
                    JHor = "L";
                }

                // A row can count toward both spans when it uses the joint on both sides.
                if (jptml.sr == iNumber || jptml.tr == iNumber)
                {
                    if (jntSRrow >= i) jntSRrow = i;
                    if (jntERrow <= i) jntERrow = i;
                    JHor = "R";
                }

                if (StartRow >= i) StartRow = i;
                if (EndRow <= i) EndRow = i;

                // fPoint ends as the first row using the joint, the same row as StartRow before
                // clamping.
                if (fPoint > i) fPoint = i;
                /* 연결 부위가 mdimn 인 것은 주 센트럴(탄소강선)으로 셋팅 */
                if (!mainSet && (iNumber == jptml.m1 || iNumber == jptml.m2 || iNumber == jptml.m3 || iNumber == jptml.m4))
                {
                    // Whichever comes first in row order sets MainRow: a row using the joint in a
                    // middle slot, or a shield wire's row. mainSet makes later matches ignored.
                    MainRow = i;
                    mainSet = true;
                }
                if (!mainSet && jptml.cir_no.Contains(HarnessAppSettings.SldChar))
                {
                    MainRow = i;
                    mainSet = true;
                }

            }

            /* ************ pre-pareing to write crimp point symbol *************  */
            if (ss == "SL" && ((jntSRrow < ind && ind < jntERrow) || (MainRow < ind && ind < jntERrow) || (jntSRrow < ind && ind < MainRow)))
            {
                // Example for an SL call: right-side rows 1..4 and ind 2 satisfy the first test,
                // so a LINE_VER is drawn beside the branch. The test uses the spans before they
                // are widened below.
                LineVer = true;
            }
            if (ss == "SR" && ((jntSLrow < ind && ind < jntELrow) || (MainRow < ind && ind < jntELrow) || (jntSLrow < ind && ind < MainRow)))
            {
                LineVer = true;
            }

            if (ss == "TL" || ss == "TR")
            {
                // TL and TR calls keep MainRow within StartRow..EndRow.
                if (StartRow > MainRow) MainRow = StartRow;
                if (EndRow < MainRow) MainRow = EndRow;
            }

            // MainRow is never above the joint's first row. With no middle or shield row it starts
            // at 0, so it becomes that first row. Example: rows 2 and 4 use joint 9 at their ends
            // only, so MainRow becomes 2.
            if (fPoint > MainRow) MainRow = fPoint;

            // A USM joint always takes its first row as the main row, overriding the rules above.
            if (isUSM)
                MainRow = StartRow;

            // The spans are widened to include MainRow, so vertical lines always reach the main
            // row.
            if (StartRow > MainRow) StartRow = MainRow;
            if (EndRow < MainRow) EndRow = MainRow;

            if (jntSLrow > MainRow) jntSLrow = MainRow;
            if (jntELrow < MainRow) jntELrow = MainRow;
            if (jntSRrow > MainRow) jntSRrow = MainRow;
            if (jntERrow < MainRow) jntERrow = MainRow;

            // JPnt has one point per number, so this body runs at most once; break makes that
            // explicit.
            foreach (var cj in JPnt.Where(t => t.JntNumber == iNumber))
            {
                CrntSymbol = cj;
                // A JField of 0 means the point has no field yet.
                if (cj.JField == 0)
                {
                    // Only the main row pins the point to the current cursor field.
                    if (MainRow == ind) cj.JField = CrntField;

                    // An end joint of a composite middle joint that is already placed is kept on
                    // the correct side of it. A left tag ends one field left of the middle, or two
                    // when the middle has left wires, unless it is already further left; right
                    // tags are mirrored. JDirection is also forced: left for SR and TR calls,
                    // right otherwise.
                    foreach (var mjnt in CompositeJoint)
                    {
                        if (mjnt.MjntLeft.Contains("[" + iNumber + "]"))
                        {
                            // TakeWhile stops at the first unplaced match, so a middle that is not
                            // yet placed is never consulted.
                            foreach (var jp in JPnt.Where(v => v.JntNumber == mjnt.MjntMiddle).TakeWhile(v => v.JField != 0))
                            {
                                if (cj.JField >= jp.JField)
                                {
                                    cj.JField = jp.JField - 1;
                                    if (jp.JntLeftWireList.Count > 0)
                                        cj.JField--;
                                }
                                JDirection = ss == "SR" || ss == "TR" ? "left" : "right";
                                break;
                            }
                        }
                        else if (mjnt.MjntRight.Contains("[" + iNumber + "]"))
                        {
                            foreach (var jp in JPnt.Where(v => v.JntNumber == mjnt.MjntMiddle).TakeWhile(v => v.JField != 0))
                            {
                                if (cj.JField <= jp.JField)
                                {
                                    cj.JField = jp.JField + 1;
                                    if (jp.JntRightWireList.Count > 0)
                                        cj.JField++;
                                }
                                JDirection = ss == "SR" || ss == "TR" ? "left" : "right";
                                break;
                            }
                        }
                    }

                    // Still unplaced on a row above the main row: the field goes next to the
                    // cursor, right of it when this wire is in the middle joint's left tags and
                    // left of it when in its right tags.
                    if (cj.JField == 0 && MainRow > ind)
                    {
                        foreach (var j in JointList.Where(jl => jl.MjntMiddle == iNumber))
                        {
                            j.prevWire = cirNo;

                            if (j.MjntLeft.Contains("[" + cirNo + "]"))
                                cj.JField = CrntField + 1;
                            if (j.MjntRight.Contains("[" + cirNo + "]"))
                                cj.JField = CrntField - 1;
                        }
                    }
                }
                else
                {
                    // Already placed: drawing resumes at the recorded field. On rows above the
                    // main row the cursor then moves one place for each middle entry that names
                    // this wire.
                    CrntField = cj.JField;
                    if (MainRow == ind && fPoint < MainRow)
                    {
                        /* pass (main during return)*/
                    }
                    else if (MainRow > ind)
                    {
                        foreach (var j in JointList.Where(jl => jl.MjntMiddle == iNumber))
                        {
                            j.prevWire = cirNo;
                            if (j.MjntLeft.Contains("[" + cirNo + "]"))
                                CrntField--;
                            if (j.MjntRight.Contains("[" + cirNo + "]"))
                                CrntField++;
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Builds an end-terminal symbol for one side: TML_L with ftml, l_c_loc and fpc..fpc3, or
        /// TML_R with ttml, r_c_loc and tpc..tpc3. The label reads like "W 0.50 B 1.6mm". JntNumber
        /// stays empty, so WriteSymbol updates no point for it and WriteHorizonSegment finds it by
        /// WireName.
        /// </summary>
        private MSymbol SideTml(WSubrecords cj, string s, string jno)
        {

            var cr1 = new MSymbol
            {
                JntNumber = "",
                WireName = cj.cir_no,
                WireMaterial = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm",
                jDirection = s,
                SymbolName = s.Equals("L") ? "TML_L" : "TML_R",
                JntTerminal = s.Equals("L") ? cj.ftml : cj.ttml,
                Location = s.Equals("L") ? cj.l_c_loc : cj.r_c_loc,
                tw = TwistCore ? cj.tw : ""
            };

            if (s == "L")
            {
                if (cj.fpc != "") cr1.JntPc.Add(cj.fpc);
                if (cj.fpc1 != "") cr1.JntPc.Add(cj.fpc1);
                if (cj.fpc2 != "") cr1.JntPc.Add(cj.fpc2);
                if (cj.fpc3 != "") cr1.JntPc.Add(cj.fpc3);
            }
            else
            {
                if (cj.tpc != "") cr1.JntPc.Add(cj.tpc);
                if (cj.tpc1 != "") cr1.JntPc.Add(cj.tpc1);
                if (cj.tpc2 != "") cr1.JntPc.Add(cj.tpc2);
                if (cj.tpc3 != "") cr1.JntPc.Add(cj.tpc3);
            }

            return cr1;
        }

        /// <summary>
        /// Symbol for a shield cut-off on one side: SLD_CCL or SLD_CCR. It carries the joint
        /// number, the strip length passed in and that side's first four part codes, but no
        /// terminal.
        /// </summary>
        private MSymbol SldCutOff(WSubrecords cj, string s, string jno, string slDstrip)
        {
            var cr1 = new MSymbol
            {
                JntNumber = jno,
                jDirection = s,
                MiddleStrip = slDstrip,
                SymbolName = s == "L" ? "SLD_CCL" : "SLD_CCR",
                JntTerminal = "",
                tw = TwistCore ? cj.tw : "",
            };

            if (s == "L")
            {
                if (cj.fpc != "") cr1.JntPc.Add(cj.fpc);
                if (cj.fpc1 != "") cr1.JntPc.Add(cj.fpc1);
                if (cj.fpc2 != "") cr1.JntPc.Add(cj.fpc2);
                if (cj.fpc3 != "") cr1.JntPc.Add(cj.fpc3);
            }
            else
            {
                if (cj.tpc != "") cr1.JntPc.Add(cj.tpc);
                if (cj.tpc1 != "") cr1.JntPc.Add(cj.tpc1);
                if (cj.tpc2 != "") cr1.JntPc.Add(cj.tpc2);
                if (cj.tpc3 != "") cr1.JntPc.Add(cj.tpc3);
            }

            return cr1;
        }

        /// <summary>
        /// One core listed on a shield side terminal; every field starts as an empty string.
        /// </summary>
        public class SldCoreList
        {
            public string CrWireName;
            public string CrWireSq;
            public string CrWireColor;
            public string CrTerminal;
            public string CrWirePc1;
            public string CrWirePc2;

            public SldCoreList()
            {
                CrWireName = "";
                CrWireSq = "";
                CrWireColor = "";
                CrTerminal = "";
                CrWirePc1 = "";
                CrWirePc2 = "";
            }
        }
        /// <summary>
        /// Builds a shield side terminal listing the twisted cores that share the wire's tw,
        /// leaving out shield records. getLeft picks which end's terminal, part codes and location
        /// are shown, and turnBack flips it. Example: two non-shield cores on the same tw give the
        /// material "Shield Wire 2core". An empty tw matches no core and gives "0core".
        /// </summary>
        private MSymbol SldSideTml(WSubrecords cj, string s, string crj)
        {
            var slCount = 0;
            var getLeft = (s == "L" && !turnBack) || (s == "R" && turnBack);

            var cr1 = new MSymbol
            {
                JntNumber = crj,
                jDirection = s,
                SymbolName = s.Equals("L") ? "TML_L" : "TML_R",
                Location = getLeft ? cj.l_c_loc : cj.r_c_loc,
                tw = TwistCore ? cj.tw : ""
            };

            // Each core's label reads "cir_no (sq color)" and takes the first two part codes of
            // the chosen end.
            foreach (var core in from dd in WCoreList.Where(wcl => wcl.tw == cj.tw).Where(wcl => !wcl.cir_no.Contains(HarnessAppSettings.SldChar))
                               let sldCore = new SldCoreList
                               {
                                   CrWireName = dd.cir_no + " (" + dd.sq + " " + dd.color + ")",
                                   CrWireSq = dd.sq,
                                   CrWireColor = dd.color,
                                   CrTerminal = getLeft ? dd.ftml : dd.ttml,
                                   CrWirePc1 = getLeft ? dd.fpc : dd.tpc,
                                   CrWirePc2 = getLeft ? dd.fpc1 : dd.tpc1
                               }
                               select sldCore)
            {
                cr1.SldCore.Add(core);
                slCount++;
            }

            // The core count is built straight into the material text.
            cr1.WireMaterial = "Shield Wire " + slCount + "core";


            return cr1;
        }

        /// <summary>
        /// Builds a double-crimp symbol. Only main rows get a location, and they share the point's
        /// JntPc list object and terminal, so later additions to that list also appear on the
        /// symbol. Every call records CrntField as the field of both the symbol and the point.
        /// </summary>
        private MSymbol DoubleTml(WSubrecords cj, string s, string symbolName, bool isMain, string crj, string wName, string wMat)
        {
            var loc = isMain ? s.Equals("L") ? cj.l_c_loc : cj.r_c_loc : "";

            var cr1 = new MSymbol
            {
                WireName = wName,
                WireMaterial = wMat,
                JntNumber = crj,
                jDirection = s,
                SymbolName = symbolName,
                currntFld = isMain,
                Location = loc,
            };
            // The twist id appears only on a labelled symbol of a twisted wire.
            if (!string.IsNullOrEmpty(wName) && TwistCore)
                cr1.tw = cj.tw;

            // Unlike JointTml, the point keeps its part codes and terminal here.
            foreach (var cjt in JPnt.Where(p => p.JntNumber == crj))
            {
                if (isMain)
                {
                    cr1.JntPc = cjt.JntPc;
                    cr1.JntTerminal = cjt.JntTerminal;
                }
                cr1.JField = CrntField;
                cjt.JField = CrntField;
            }

            return cr1;
        }

        /// <summary>
        /// Builds a joint symbol. Non-main rows get a bare symbol and leave JPnt alone. On the main
        /// row the point hands over its part codes, terminal and strip, receives fresh empty ones,
        /// and takes CrntField as its field. Those details therefore appear only on the first
        /// main-row symbol drawn for the joint.
        /// </summary>
        private MSymbol JointTml(WSubrecords cj, string s, string symbolName, bool isMain, string crj, string wName = "", string wMat = "")
        {
            var cr1 = new MSymbol
            {
                WireName = wName,
                WireMaterial = wMat,
                JntNumber = crj,
                jDirection = s,
                SymbolName = symbolName,
                currntFld = isMain,
            };
            if (!string.IsNullOrEmpty(wName) && TwistCore)
                cr1.tw = cj.tw;

            // Branch rows return before any point data is read, so they show no terminal or part
            // codes.
            if (!isMain)
                return cr1;

            // The symbol keeps the old list object; the point gets a new empty list, so the two no
            // longer share it.
            foreach (var cjt in JPnt.Where(p => p.JntNumber == crj))
            {
                cr1.JntPc = cjt.JntPc;
                cr1.JntTerminal = cjt.JntTerminal;
                cr1.MiddleStrip = cjt.MiddleStrip;
                cr1.JField = CrntField;
                cjt.JField = CrntField;
                cjt.JntPc = new List<string>();
                cjt.JntTerminal = "";
                break;
            }

            return cr1;
        }

        /// <summary>
        /// Puts a symbol into cell (row, fld); fld must stay within 0..24, or the list indexer
        /// throws. If the cell holds a different joint, neighbours are shifted first. Normally,
        /// drawing left calls MoveRightAll and steps right, and drawing right calls MoveLeftAll and
        /// steps left; Shieldcore reverses both. Any other JDirection skips shifting, and the cell
        /// is overwritten.
        /// </summary>
        private void WriteSymbol(int row, int fld, MSymbol crimpMat)
        {
            // A cell already holding the same joint, such as that joint's own vertical line, is
            // overwritten in place without shifting.
            if (SymbolBatch[row][fld].Used && SymbolBatch[row][fld].JntNumber != crimpMat.JntNumber)
            {
                if (Shieldcore)
                {
                    switch (JDirection)
                    {
                        case "left":
                            MoveLeftAll(row, fld);
                            CrntField--; fld--;
                            break;
                        case "right":
                            MoveRightAll(row, fld);
                            CrntField++; fld++;
                            break;
                    }
                }
                else
                {
                    switch (JDirection)
                    {
                        case "left":
                            MoveRightAll(row, fld);
                            CrntField++; fld++;
                            break;
                        case "right":
                            MoveLeftAll(row, fld);
                            CrntField--; fld--;
                            break;
                    }
                }

                // The symbol records the field it finally landed on.
                crimpMat.JField = fld;
            }

            SymbolBatch[row][fld] = crimpMat;
            SymbolBatch[row][fld].Used = true;
            // Points get CrntField as their field when unplaced, or when the symbol is a main-row
            // one. SideTml symbols have an empty number, which no point has, so they update
            // nothing.
            foreach (var jp in JPnt.Where(t => t.JntNumber == crimpMat.JntNumber))
            {
                if (jp.JField == 0 || crimpMat.currntFld) jp.JField = CrntField;
            }
        }

        /// <summary>
        /// Writes a side symbol named "BRANCH_" + s + jHor + s1, e.g. "BRANCH_MDL". A fld of 0
        /// means CrntField, so field 0 itself can't be requested.
        /// </summary>
        private void WriteJntSide(int index, string s, string jHor, string s1, string crj, int fld = 0)
        {
            if (fld == 0) fld = CrntField;
            var cr = new MSymbol
            {
                JntNumber = crj,
                SymbolName = "BRANCH_" + s + jHor + s1
            };
            WriteSymbol(index, fld, cr);
        }

        /// <summary>
        /// Draws one row's horizontal wire line between its outermost drawn ends. The left anchor
        /// is sl, else tl, else m1; the right anchor is sr, tr, m4, m3, m2, then m1. A row with no
        /// anchor joint falls back to the symbol carrying its cir_no as WireName.
        /// </summary>
        private void WriteHorizonSegment(WSubrecords cj, int index)
        {
            var jptml = cj.sl != "0" ? cj.sl : cj.tl != "0" ? cj.tl : cj.m1 != "0" ? cj.m1 : "none";
            var jptmr = cj.sr != "0" ? cj.sr : cj.tr != "0" ? cj.tr : cj.m4 != "0" ? cj.m4 : cj.m3 != "0" ? cj.m3 : cj.m2 != "0" ? cj.m2 : cj.m1 != "0" ? cj.m1 : "none";

            // fromField ends at the last field holding the left joint, or at the first field
            // carrying the wire name.
            var fromField = 99;
            for (var i = 0; i < SymbolBatch[index].Count; i++)
            {
                if (SymbolBatch[index][i].JntNumber.Equals(jptml)
                    || (jptml.Equals("none") && SymbolBatch[index][i].WireName.Equals(cj.cir_no)))
                {
                    fromField = i;
                    if (jptml.Equals("none"))
                        break;
                }
            }

            // Scanning down from 24 to 1 without a break, toField ends at the lowest field holding
            // the right joint, or at the highest field carrying the wire name.
            var toField = 0;
            for (var i = SymbolBatch[index].Count - 1; i > 0; i--)
            {
                if (SymbolBatch[index][i].JntNumber.Equals(jptmr)
                    || (jptmr.Equals("none") && SymbolBatch[index][i].WireName.Equals(cj.cir_no)))
                {
                    toField = i;
                    if (jptmr.Equals("none"))
                        break;
                }
            }

            // Reversed anchors are swapped. If either anchor is missing, the loop below runs zero
            // times, because fromField stays 99 or toField stays 0.
            if (fromField != 99 && toField != 0)
            {
                if (fromField > toField)
                {
                    var tmp = fromField;
                    fromField = toField;
                    toField = tmp;
                }
            }

            // Example: anchors at 8 and 12 fill the unused cells among fields 8..11; the cell at
            // 12 and any used cells stay as they are.
            for (var i = fromField; i < toField; i++)
            {
                if (SymbolBatch[index][i].Used)
                    continue;

                // Shield wires get the shield line symbol, all others the plain horizontal line.
                var lineHor = cj.cir_no.Contains(HarnessAppSettings.SldChar) ? "SLD_LINE" : "LINE_HOR";
                SymbolBatch[index][i].SymbolName = lineHor;
                SymbolBatch[index][i].Used = true;
            }
        }

        /// <summary>
        /// Writes LINE_VER in field jField on the rows strictly between strow and edrow. Used cells
        /// are skipped, and so are rows that use the joint at sl, tl, sr or tr. The line cell
        /// carries the joint number, so MoveLeftAll and MoveRightAll move it with the joint, and
        /// WriteSymbol can overwrite it with a symbol of the same joint without shifting.
        /// </summary>
        private void WriteVerticalSegment(int jField, string iNumber, int strow, int edrow)
        {
            for (var i = strow + 1; i < edrow; i++)
            {
                // The pipes around each number keep joint 1 from matching inside "|12|".
                var pCark = "|" + CurrntJoint[i].sl + "|" + CurrntJoint[i].tl + "|" + CurrntJoint[i].sr + "|" + CurrntJoint[i].tr + "|";
                if (SymbolBatch[i][jField].Used || pCark.Contains("|" + iNumber + "|"))
                    continue;

                SymbolBatch[i][jField].SymbolName = "LINE_VER";
                SymbolBatch[i][jField].JntNumber = iNumber;
                SymbolBatch[i][jField].Used = true;
            }
        }

        /// <summary>
        /// Vertical line for a middle joint's side symbol. It covers the rows strictly between the
        /// first and last rows of the listed wires, widened to include MainRow. It returns when
        /// that span is empty, which is what happens for an empty list.
        /// </summary>
        private void WriteVerticalSegmentMStrip(int jField, string iNumber, List<string> jWireList)
        {
            var fromField = 99;
            var toField = 0;
            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                if (jWireList.Contains(CurrntJoint[i].cir_no))
                {
                    if (fromField > i) fromField = i;
                    if (toField < i) toField = i;
                }
            }

            // Example: listed wires on rows 3 and 5 with MainRow 1 give a line on rows 2, 3 and 4,
            // minus skipped rows.
            if (fromField > MainRow) fromField = MainRow;
            if (toField < MainRow) toField = MainRow;

            if (fromField >= toField)
                return;

            for (var i = fromField + 1; i < toField; i++)
            {
                var pCark = "/" + CurrntJoint[i].sl + "/" + CurrntJoint[i].tl + "/" + CurrntJoint[i].sr + "/" + CurrntJoint[i].tr + "/";
                if (SymbolBatch[i][jField].Used || pCark.Contains("/" + iNumber + "/"))
                    continue;

                SymbolBatch[i][jField].SymbolName = "LINE_VER";
                SymbolBatch[i][jField].JntNumber = iNumber;
                SymbolBatch[i][jField].Used = true;
            }
        }

        /// <summary>
        /// Copies a raw record into a new WSubrecords, turning numbers into strings. sq is
        /// formatted with two decimals, so 0.5 becomes "0.50"; the rest use ToString. Both follow
        /// the current culture. check and CompNumber start cleared, so the record can join a
        /// cluster.
        /// </summary>
        private WSubrecords ConvertSubList(WireSubRecordDX sub)
        {
            WSubrecords wSub = null;

            wSub = new WSubrecords();

            wSub.cir_no = sub.cir_no;
            wSub.w_name = sub.w_name;
            // The sq text appears in every circuit label.
            wSub.sq = sub.sq.ToString("0.00");
            wSub.color = sub.color;
            wSub.dim = sub.dim.ToString();
            wSub.fstrip = sub.fstrip.ToString();
            wSub.tstrip = sub.tstrip.ToString();
            wSub.fpc = sub.fpc;
            wSub.ftml = sub.ftml;
            wSub.ftml2 = sub.ftml2;
            wSub.ftml3 = sub.ftml3;
            wSub.ttml = sub.ttml;
            wSub.ttml2 = sub.ttml2;
            wSub.ttml3 = sub.ttml3;
            wSub.tpc = sub.tpc;
            wSub.fpc1 = sub.fpc1;
            wSub.fpc2 = sub.fpc2;
            wSub.fpc3 = sub.fpc3;
            wSub.fpc4 = sub.fpc4;
            wSub.fpc5 = sub.fpc5;
            wSub.tpc1 = sub.tpc1;
            wSub.tpc2 = sub.tpc2;
            wSub.tpc3 = sub.tpc3;
            wSub.tpc4 = sub.tpc4;
            wSub.tpc5 = sub.tpc5;
            wSub.l_c_id = sub.l_c_id;
            wSub.l_c_loc = sub.l_c_loc;
            wSub.r_c_id = sub.r_c_id;
            wSub.r_c_loc = sub.r_c_loc;
            wSub.mdim1 = sub.mdim1.ToString();
            wSub.mdim2 = sub.mdim2.ToString();
            wSub.mdim3 = sub.mdim3.ToString();
            wSub.mdim4 = sub.mdim4.ToString();
            wSub.tw = sub.tw;
            wSub.sl = sub.sl.ToString();
            wSub.sr = sub.sr.ToString();
            wSub.m1 = sub.m1.ToString();
            wSub.m2 = sub.m2.ToString();
            wSub.m3 = sub.m3.ToString();
            wSub.m4 = sub.m4.ToString();
            wSub.tl = sub.tl.ToString();
            wSub.tr = sub.tr.ToString();
            wSub.check = false;
            wSub.CompNumber = "";

            return wSub;
        }

        #endregion

        #region JntList
        /// <summary>
        /// One grid cell or one joint point. Every string starts empty and every list new, so code
        /// that calls Equals or Contains on them needs no null checks. For points, JField 0 doubles
        /// as "not placed yet".
        /// </summary>
        public class MSymbol
        {
            public MSymbol()
            {
                JntNumber = "";
                JntMain = "";
                JntTerminal = "";
                JntType = "";
                JntPc = new List<string>();
                SldCore = new List<SldCoreList>();
                MiddleStrip = "";
                Location = "";
                SymbolName = "";
                WireMaterial = "";
                WireName = "";
                JField = 0;
                jDirection = "";
                Used = false;
                JntLeftWireList = new List<string>();
                JntRightWireList = new List<string>();
                BranchWay = "";
                currntFld = false;
                tw = "";
            }


            /// <summary>
            /// Junction Number Field
            /// </summary>
            public string JntNumber { get; set; }
            /// <summary>
            /// cir_no of the record that owns the joint; a later record naming the joint in a
            /// middle slot replaces it.
            /// </summary>
            public string JntMain { get; set; }
            public string JntTerminal { get; set; }
            /// <summary>
            /// Empty, Shield or USM as set in Create; the Joint* methods also test for WireSheath.
            /// </summary>
            public string JntType { get; set; }
            /// <summary>
            /// M, or D/U followed by R or L, set in Create's branch-way pass. Drawing reads only
            /// whether it contains D or U.
            /// </summary>
            public string BranchWay { get; set; }

            /// <summary>
            /// Part codes. For points they are gathered in Create, and JointTml hands them to the
            /// first main-row symbol.
            /// </summary>
            public List<string> JntPc { get; set; }

            /// <summary>
            /// Cores listed on a shield side terminal.
            /// </summary>
            public List<SldCoreList> SldCore { get; set; }
            /// <summary>
            /// Strip length text: fstrip or tstrip for shield joints, mdim for middle joints.
            /// </summary>
            public string MiddleStrip { get; set; }

            /// <summary>
            /// Junction Symbol Name Field
            /// </summary>
            public string SymbolName { get; set; }


            /// <summary>
            /// Junction WireMaterial Field
            /// </summary>
            public string WireMaterial { get; set; }

            /// <summary>
            /// Junction WireName Field
            /// </summary>
            public string WireName { get; set; }

            /// <summary>
            /// Junction Field
            /// </summary>
            public int JField { get; set; }

            /// <summary>
            /// Junction JDirection Field
            /// </summary>
            public string jDirection { get; set; }

            /// <summary>
            /// Junction Location Field
            /// </summary>
            public string Location { get; set; }

            /// <summary>
            /// Junction Used Field
            /// </summary>
            public bool Used { get; set; }

            /// <summary>
            /// Junction JointWireList Field
            /// </summary>
            public List<string> JntLeftWireList { get; set; }

            /// <summary>
            /// cir_no of the wires whose sl equals this joint, filled in Create; JntLeftWireList
            /// holds those whose sr equals it.
            /// </summary>
            public List<string> JntRightWireList { get; set; }
            /// <summary>
            /// Set on main-row symbols; it makes WriteSymbol overwrite the point's JField with
            /// CrntField.
            /// </summary>
            public bool currntFld { get; set; }

            /// <summary>
            /// Twist id, filled only for wires whose twist passed the grouping filter.
            /// </summary>
            public string tw { get; set; }
        }

        /// <summary>
        /// A middle joint together with the end joints or wires that meet it, stored as "[x]" tag
        /// strings for Contains tests. CompositeJoint entries hold joint-number tags; JointList
        /// entries hold cir_no tags.
        /// </summary>
        public class MstripJnt
        {
            public MstripJnt()
            {
                MjntMiddle = "";
                MjntLeft = "";
                MjntRight = "";
            }
            public string MjntMiddle { get; set; }
            public string MjntLeft { get; set; }
            public string MjntRight { get; set; }
            /// <summary>
            /// Starts null; FindLocation writes the cir_no of the wire being drawn.
            /// </summary>
            public string prevWire { get; set; }
        }
        #endregion

        #region Variable

        /// <summary>
        /// Tags of joints drawn in the current group; cleared at the start of SymbolLayout.
        /// </summary>
        private string CjNumber;
        private string SymbolName;
        /// <summary>
        /// The drawing cursor column, 0..24. Every Joint* method, FindLocation and WriteSymbol read
        /// and move it.
        /// </summary>
        private int CrntField;
        /// <summary>
        /// Rows set by FindLocation for the joint being drawn; all of them are indexes into
        /// CurrntJoint.
        /// </summary>
        private int MainRow;
        private int StartRow;
        private int EndRow;
        /// <summary>
        /// The left-side span (sl/tl) and right-side span (sr/tr) of that joint, widened to include
        /// MainRow.
        /// </summary>
        private int jntSLrow;
        private int jntSRrow;
        private int jntELrow;
        private int jntERrow;
        /// <summary>
        /// Allows the current row's circuit label to be printed; reset to true for each row.
        /// </summary>
        private bool writeCirInfo;
        /// <summary>
        /// Set by FindLocation for sl and sr joints; JointSl and JointSr then draw an extra
        /// vertical line beside a branch.
        /// </summary>
        private bool LineVer;
        private string JHor;
        private string JVer;
        private string JMain;
        /// <summary>
        /// left, right, middle or twoway as chosen per row, switched between calls in some cases;
        /// WriteSymbol and the middle-joint methods branch on it.
        /// </summary>
        private string JDirection;
        /// <summary>
        /// The point of the joint last located by FindLocation.
        /// </summary>
        private MSymbol CrntSymbol;
        private bool VTwoway;
        /// <summary>
        /// True only while a shield side terminal is being written; it reverses WriteSymbol's shift
        /// direction.
        /// </summary>
        private bool Shieldcore;
        /// <summary>
        /// Whether the current row's twist id passed the grouping filter; symbol builders copy tw
        /// only when it is set.
        /// </summary>
        private bool TwistCore;

        /// <summary>
        /// Set only for twoway rows whose left joint sits right of the right joint; it mirrors
        /// sides and field steps.
        /// </summary>
        private bool turnBack;

        /// <summary>
        /// One row of 25 cells per wire of the group, keyed by row index stored as a double.
        /// </summary>
        private Dictionary<double, List<MSymbol>> SymbolBatch;
        /// <summary>
        /// Wires of the group being drawn, in tmpWList order; their index is the row number.
        /// </summary>
        private List<WSubrecords> CurrntJoint;
        /// <summary>
        /// One point per joint number for the whole part, built in Create. JField stores each
        /// point's field once it is drawn.
        /// </summary>
        private List<MSymbol> JPnt;
        /// <summary>
        /// Middle joints listed with the joint numbers at their wire's ends.
        /// </summary>
        private List<MstripJnt> CompositeJoint;
        /// <summary>
        /// Middle joints listed with the cir_no of wires that meet them at an end.
        /// </summary>
        private List<MstripJnt> JointList;
        /// <summary>
        /// Twisted records, rebuilt by each Create.
        /// </summary>
        private List<WSubrecords> WCoreList;
        /// <summary>
        /// Twist groups that passed the filter in Create.
        /// </summary>
        private List<TwistList> TWCoreList;
        /// <summary>
        /// A twist id with the comma-joined cir_no of its wires; both start empty.
        /// </summary>
        public class TwistList
        {
            public string tw { get; set; }
            public string wires { get; set; }

            public TwistList()
            {
                tw = "";
                wires = "";
            }
        }

        #endregion

    }

}
