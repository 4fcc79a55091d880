/*
 * Builds a grid of drawing symbols for crimp and joint diagrams from a list of wire sub-records.
 * Create first folds each record whose cir_no contains CrimpHelper.SthChar into its
 * CrimpHelper.SldChar partner. It then converts the rest into string-based WSubrecords, collects
 * every joint number into JPnt and groups rows that share joints or a twist value. Each group that
 * needs a layout goes to SymbolLayout, which gives every row a 25-slot line in SymbolBatch and
 * calls the Joint methods for each row. Those methods share the cursor column CrntField and the
 * row bounds set by FindLocation, and WriteSymbol shifts placed symbols when a slot collides.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using System.Linq;
using CircuitDesignPackage;


namespace CircuitDesignPresentor.Create.MFGCrimp
{
    /// <summary>
    /// Layout state lives in instance fields that the methods read and overwrite in turn, so the
    /// order of calls inside SymbolLayout and the Joint methods decides the result.
    /// </summary>
    public class CrimpDiagramBuilder
    {
        /// <summary>
        /// CjNumber collects "[n]" markers of the joints already placed in the current group.
        /// SymbolName holds the symbol name being built by the current Joint method.
        /// </summary>
        string CjNumber, SymbolName;
        public Dictionary<string, IEnumerable<IFigure>> AllFigures = new Dictionary<string, IEnumerable<IFigure>>();
        /// <summary>
        /// CrntField is the slot index that the Joint methods write at and then move. MainRow,
        /// StartRow and EndRow are recomputed by FindLocation for each joint.
        /// </summary>
        int CrntField, MainRow, StartRow, EndRow;
        /// <summary>
        /// Row spans of the current joint: jntSLrow to jntELrow cover rows using it as sl or tl,
        /// and jntSRrow to jntERrow cover rows using it as sr or tr. All four are set by
        /// FindLocation.
        /// </summary>
        int jntSLrow, jntSRrow, jntELrow, jntERrow;
        /// <summary>
        /// Lets the next symbol written for a row carry its circuit number and material.
        /// SymbolLayout sets it for each row, and the Joint methods clear it by their own rules.
        /// </summary>
        bool writeCirInfo;
        /// <summary>
        /// Set by FindLocation when the current row lies inside the other side's span, so JointSl
        /// or JointSr adds a LINE_VER beside the branch symbol.
        /// </summary>
        bool LineVer;

        /// <summary>
        /// Letters of the symbol name being built, plus the drawing direction that WriteSymbol and
        /// the middle-joint methods read.
        /// </summary>
        string JHor, JVer, JMain, JDirection;
        /// <summary>
        /// JPnt entry found by the most recent FindLocation call.
        /// </summary>
        MSymbol CrntSymbol;

        /// <summary>
        /// Shieldcore reverses WriteSymbol's shift direction while a shield side terminal is
        /// written. TwistCore makes terminals carry the tw value. turnBack mirrors left and right
        /// for the current row.
        /// </summary>
        bool VTwoway, Shieldcore, TwistCore, turnBack;
        /// <summary>
        /// Maps a row index of CurrntJoint to that row's slots; it is rebuilt for each joint group.
        /// </summary>
        Dictionary<double, List<MSymbol>> SymbolBatch;
        /// <summary>
        /// Rows of the group being laid out, kept in the order of the converted list.
        /// </summary>
        List<WSubrecords> CurrntJoint;
        /// <summary>
        /// One entry per distinct joint number, holding its terminal, pc list, branch wires and
        /// placed column JField.
        /// </summary>
        List<MSymbol> JPnt;
        /// <summary>
        /// Middle joints with the end joints that sit on their left and right. FindLocation uses
        /// them to keep end joints on their own side.
        /// </summary>
        List<MstripJnt> MiddleJoint;
        /// <summary>
        /// Converted rows with a non-empty tw. They are used to find the cores of a shield and to
        /// fill its side terminal.
        /// </summary>
        List<WSubrecords> WCoreList;
        /// <summary>
        /// tw groups whose members all passed the special-wire and PRET checks; isTwistCore looks
        /// them up.
        /// </summary>
        List<TwistList> TWCoreList;
        private readonly List<WireSubRecordDX> _mSubList;
        private readonly string partNumberRev;

        /// <summary>
        /// Stores the list and part number only; nothing is computed until Create runs.
        /// </summary>
        public CrimpDiagramBuilder(List<WireSubRecordDX> subList,string pNumberRev) 
        {
            _mSubList = subList;
            partNumberRev = pNumberRev;
        }

        /// <summary>
        /// Runs the whole pass in order: merge SthChar records, convert and filter rows, collect
        /// joints, classify branches, group connected rows and lay out each group that needs it.
        /// </summary>
        public void Create()
        {
            // Rows that survive conversion and the empty-joint filter; every later stage reads
            // this list.
            List<WSubrecords> crimp_ConvertSubList = new List<WSubrecords>();
            WCoreList = new List<WSubrecords>();
            TWCoreList = new List<TwistList>();
            // tC holds "[tw]" markers of twist groups already scanned. A marker is added only when
            // a member passes the check, so a group that stops on its first member is scanned
            // again for its next row.
            string tC = "";

            #region SillDicheck
            // Names of SthChar records that were merged into a SldChar partner; the main loop
            // skips them.
            List<string> sldNames = new List<string>();
            foreach (WireSubRecordDX sldWIre in _mSubList.Where(s => s.cir_no.Contains(CrimpHelper.SthChar)))
            {
                // The partner name replaces every SthChar in cir_no with SldChar. A record with no
                // partner is not merged and is drawn on its own.
                string sldWireName = sldWIre.cir_no.Replace(CrimpHelper.SthChar, CrimpHelper.SldChar);
                var wSname = _mSubList.Any(s => s.cir_no.Equals(sldWireName)) ? _mSubList.First(s => s.cir_no.Equals(sldWireName)) : null;
                if (wSname == null) continue;
                sldNames.Add(sldWIre.cir_no);
                // Non-empty to-side terminals and pcs are gathered in slot order, then written
                // into the partner's first empty slots; values beyond the free slots are dropped.
                // Example: this record has ttml "A" and ttml2 "B", and the partner has only ttml
                // set, so the partner's ttml2 becomes "A" and its ttml3 becomes "B".
                var fTerm = new List<string>();
                var fPc = new List<string>();
                if (!string.IsNullOrEmpty(sldWIre.ttml)) fTerm.Add(sldWIre.ttml);
                if (!string.IsNullOrEmpty(sldWIre.ttml2)) fTerm.Add(sldWIre.ttml2);
                if (!string.IsNullOrEmpty(sldWIre.ttml3)) fTerm.Add(sldWIre.ttml3);
                if (!string.IsNullOrEmpty(sldWIre.tpc)) fPc.Add(sldWIre.tpc);
                if (!string.IsNullOrEmpty(sldWIre.tpc1)) fPc.Add(sldWIre.tpc1);
                if (!string.IsNullOrEmpty(sldWIre.tpc2)) fPc.Add(sldWIre.tpc2);
                if (!string.IsNullOrEmpty(sldWIre.tpc3)) fPc.Add(sldWIre.tpc3);
                if (!string.IsNullOrEmpty(sldWIre.tpc4)) fPc.Add(sldWIre.tpc4);
                if (!string.IsNullOrEmpty(sldWIre.tpc5)) fPc.Add(sldWIre.tpc5);
                foreach (string t in fTerm)
                {
                    string setT = t;
                    if (string.IsNullOrEmpty(wSname.ttml)) wSname.ttml = setT;
                    else if (string.IsNullOrEmpty(wSname.ttml2)) wSname.ttml2 = setT;
                    else if (string.IsNullOrEmpty(wSname.ttml3)) wSname.ttml3 = setT;
                }
                foreach (string p in fPc)
                {
                    string setP = p;
                    if (string.IsNullOrEmpty(wSname.tpc)) wSname.tpc = setP;
                    else if (string.IsNullOrEmpty(wSname.tpc1)) wSname.tpc1 = setP;
                    else if (string.IsNullOrEmpty(wSname.tpc2)) wSname.tpc2 = setP;
                    else if (string.IsNullOrEmpty(wSname.tpc3)) wSname.tpc3 = setP;
                    else if (string.IsNullOrEmpty(wSname.tpc4)) wSname.tpc4 = setP;
                    else if (string.IsNullOrEmpty(wSname.tpc5)) wSname.tpc5 = setP;
                }

                // Same fill for the from-side terminals and pcs.
                var fTerm1 = new List<string>();
                var fPc1 = new List<string>();
                if (!string.IsNullOrEmpty(sldWIre.ftml)) fTerm1.Add(sldWIre.ftml);
                if (!string.IsNullOrEmpty(sldWIre.ftml2)) fTerm1.Add(sldWIre.ftml2);
                if (!string.IsNullOrEmpty(sldWIre.ftml3)) fTerm1.Add(sldWIre.ftml3);
                if (!string.IsNullOrEmpty(sldWIre.fpc)) fPc1.Add(sldWIre.fpc);
                if (!string.IsNullOrEmpty(sldWIre.fpc1)) fPc1.Add(sldWIre.fpc1);
                if (!string.IsNullOrEmpty(sldWIre.fpc2)) fPc1.Add(sldWIre.fpc2);
                if (!string.IsNullOrEmpty(sldWIre.fpc3)) fPc1.Add(sldWIre.fpc3);
                if (!string.IsNullOrEmpty(sldWIre.fpc4)) fPc1.Add(sldWIre.fpc4);
                if (!string.IsNullOrEmpty(sldWIre.fpc5)) fPc1.Add(sldWIre.fpc5);
                foreach (string t in fTerm1)
                {
                    string setT = t;
                    if (string.IsNullOrEmpty(wSname.ftml)) wSname.ftml = setT;
                    else if (string.IsNullOrEmpty(wSname.ftml2)) wSname.ftml2 = setT;
                    else if (string.IsNullOrEmpty(wSname.ftml3)) wSname.ftml3 = setT;
                }
                foreach (string p in fPc1)
                {
                    string setP = p;
                    if (string.IsNullOrEmpty(wSname.fpc)) wSname.fpc = setP;
                    else if (string.IsNullOrEmpty(wSname.fpc1)) wSname.fpc1 = setP;
                    else if (string.IsNullOrEmpty(wSname.fpc2)) wSname.fpc2 = setP;
                    else if (string.IsNullOrEmpty(wSname.fpc3)) wSname.fpc3 = setP;
                    else if (string.IsNullOrEmpty(wSname.fpc4)) wSname.fpc4 = setP;
                    else if (string.IsNullOrEmpty(wSname.fpc5)) wSname.fpc5 = setP;
                }
            }
            #endregion
            foreach (WireSubRecordDX sub in _mSubList)
            {
                #region Setter
                // A merged SthChar record is not drawn on its own.
                if (sldNames.Contains(sub.cir_no)) continue;

                WSubrecords wSN = ConvertSubList(sub);

                // The twist check runs once per tw value. Records with an empty tw also form one
                // group here.
                if (!tC.Contains("[" + sub.tw + "]"))
                {
                    #region TCorefinder
                    var twCore = "";
                    var twL = new List<string>();

                    foreach (var sL in _mSubList.Where(sl => sl.tw.Equals(sub.tw)))
                    {
                        // Any member that is a special wire or whose w_name contains PRET empties
                        // twCore and stops the scan, so the whole group gets no TwistList entry
                        // and isTwistCore is false for it.
                        if (CrimpHelper.isSpecialWire(sL.cir_no) || sL.w_name.Contains("PRET"))
                        {
                            twCore = "";
                            break;
                        }
                        else
                        {
                            twCore = string.IsNullOrEmpty(twCore) ? sub.cir_no : (twCore + "," + sub.cir_no);
                            tC = tC + "[" + sub.tw + "]";
                        }
                    }
                    if (!string.IsNullOrEmpty(twCore))
                    {
                        var tList = new TwistList { tw = sub.tw, wires = twCore };
                        TWCoreList.Add(tList);
                    }
                    #endregion
                }
                if (wSN == null) continue;
                #region SetNull
                // Empty joint fields become "0", the marker that every later stage reads as no
                // joint.
                if (string.IsNullOrEmpty(wSN.sl)) wSN.sl = "0";
                if (string.IsNullOrEmpty(wSN.sr)) wSN.sr = "0";
                if (string.IsNullOrEmpty(wSN.tl)) wSN.tl = "0";
                if (string.IsNullOrEmpty(wSN.tr)) wSN.tr = "0";
                if (string.IsNullOrEmpty(wSN.m1)) wSN.m1 = "0";
                if (string.IsNullOrEmpty(wSN.m2)) wSN.m2 = "0";
                if (string.IsNullOrEmpty(wSN.m3)) wSN.m3 = "0";
                if (string.IsNullOrEmpty(wSN.m4)) wSN.m4 = "0";
                // A row whose eight joint fields are all "0" and that has no tw takes part in no
                // joint or twist, so it is dropped.
                if ((wSN.sl + wSN.sr + wSN.tl + wSN.tr + wSN.m1 + wSN.m2 + wSN.m3 + wSN.m4) == "00000000" && string.IsNullOrEmpty(wSN.tw)) continue;
                #endregion

                crimp_ConvertSubList.Add(wSN);

                #region Find MWire
                // Only rows with a tw go on to WCoreList. An empty end terminal is taken from
                // another record that shares the same tl or tr joint.
                if (string.IsNullOrEmpty(wSN.tw)) continue;

                if (string.IsNullOrEmpty(wSN.ftml)) wSN.ftml = FindDblTml(sub.tl);
                if (string.IsNullOrEmpty(wSN.ttml)) wSN.ttml = FindDblTml(sub.tr);

                WCoreList.Add(wSN);
                #endregion
            }
            #endregion

            #region 교점 조합
            // jointChecksum holds "[n]" markers of the joint numbers already in JPnt; the brackets
            // keep "[1]" from matching inside "[11]". All eight joint fields share it, so one
            // number gets one JPnt entry, created by whichever field saw it first.
            var jointChecksum = "";
            JPnt = new List<MSymbol>();
            foreach (var x in crimp_ConvertSubList)
            {
                // An sl joint takes its data from the row's from side (fstrip, ftml, fpc to fpc3),
                // and an sr joint below uses the to side. Every row naming the joint adds its pcs,
                // so JntPc grows with each wire and can hold repeats, while JntTerminal ends as
                // the last non-empty terminal.
                if (x.sl != "0")
                {
                    if (!jointChecksum.Contains("[" + x.sl + "]"))
                    {
                        jointChecksum += "[" + x.sl + "]";

                        var jp = new MSymbol { JntNumber = x.sl, JntMain = x.cir_no };
                        // A cir_no containing SldChar marks a shield wire. Its strip length
                        // becomes the joint's MiddleStrip, and the loop below sets the joint type
                        // to Shield.
                        if (x.cir_no.Contains(CrimpHelper.SldChar))
                            jp.MiddleStrip = x.fstrip;

                        JPnt.Add(jp);
                    }
                    var t2 = x;
                    foreach (var t1 in JPnt.Where(t1 => t1.JntNumber.Equals(t2.sl)))
                    {
                        if (x.cir_no.Contains(CrimpHelper.SldChar))
                        {
                            t1.JntType = "Shield";
                            t1.MiddleStrip = x.fstrip;
                        }
                        if (string.IsNullOrEmpty(x.ftml)) continue;
                        t1.JntTerminal = x.ftml;
                        // A terminal of USM switches the joint type to USM, which selects the USM
                        // symbol names during layout.
                        if (x.ftml.Equals("USM")) t1.JntType = "USM";
                        if (!string.IsNullOrEmpty(x.fpc)) t1.JntPc.Add(x.fpc);
                        if (!string.IsNullOrEmpty(x.fpc1)) t1.JntPc.Add(x.fpc1);
                        if (!string.IsNullOrEmpty(x.fpc2)) t1.JntPc.Add(x.fpc2);
                        if (!string.IsNullOrEmpty(x.fpc3)) t1.JntPc.Add(x.fpc3);
                    }
                }
                if (x.sr != "0")
                {
                    if (!jointChecksum.Contains("[" + x.sr + "]"))
                    {
                        jointChecksum += "[" + x.sr + "]";

                        var jp = new MSymbol { JntNumber = x.sr, JntMain = x.cir_no };
                        if (x.cir_no.Contains(CrimpHelper.SldChar))
                            jp.MiddleStrip = x.tstrip;

                        JPnt.Add(jp);
                    }
                    var t2 = x;
                    foreach (var t1 in JPnt.Where(t1 => t1.JntNumber.Equals(t2.sr)))
                    {
                        if (x.cir_no.Contains(CrimpHelper.SldChar))
                        {
                            t1.JntType = "Shield";
                            t1.MiddleStrip = x.tstrip;
                        }
                        if (string.IsNullOrEmpty(x.ttml)) continue;
                        t1.JntTerminal = x.ttml;
                        if (x.ttml.Equals("USM")) t1.JntType = "USM";
                        if (!string.IsNullOrEmpty(x.tpc)) t1.JntPc.Add(x.tpc);
                        if (!string.IsNullOrEmpty(x.tpc1)) t1.JntPc.Add(x.tpc1);
                        if (!string.IsNullOrEmpty(x.tpc2)) t1.JntPc.Add(x.tpc2);
                        if (!string.IsNullOrEmpty(x.tpc3)) t1.JntPc.Add(x.tpc3);
                    }
                }
                // tl and tr joints take a terminal and pcs only when their entry is created here;
                // later rows naming the same number change nothing.
                if (x.tl != "0")
                {
                    if (!jointChecksum.Contains("[" + x.tl + "]"))
                    {
                        jointChecksum += "[" + x.tl + "]";

                        var jp = new MSymbol { JntNumber = x.tl, JntMain = x.cir_no, JntTerminal = x.ftml };
                        if (!string.IsNullOrEmpty(x.fpc)) jp.JntPc.Add(x.fpc);
                        if (!string.IsNullOrEmpty(x.fpc1)) jp.JntPc.Add(x.fpc1);
                        if (!string.IsNullOrEmpty(x.fpc2)) jp.JntPc.Add(x.fpc2);
                        if (!string.IsNullOrEmpty(x.fpc3)) jp.JntPc.Add(x.fpc3);
                        JPnt.Add(jp);
                    }
                }
                if (x.tr != "0")
                {

                    if (!jointChecksum.Contains("[" + x.tr + "]"))
                    {
                        jointChecksum += "[" + x.tr + "]";

                        var jp = new MSymbol { JntNumber = x.tr, JntMain = x.cir_no, JntTerminal = x.ttml };
                        if (!string.IsNullOrEmpty(x.tpc)) jp.JntPc.Add(x.tpc);
                        if (!string.IsNullOrEmpty(x.tpc1)) jp.JntPc.Add(x.tpc1);
                        if (!string.IsNullOrEmpty(x.tpc2)) jp.JntPc.Add(x.tpc2);
                        if (!string.IsNullOrEmpty(x.tpc3)) jp.JntPc.Add(x.tpc3);
                        JPnt.Add(jp);
                    }
                }
                // Middle joints: the first row creates the entry with its mdim strip. Any later
                // row naming the number as a middle joint overwrites JntMain and MiddleStrip, so
                // the last such row in list order becomes the main wire.
                if (x.m1 != "0")
                {

                    if (!jointChecksum.Contains("[" + x.m1 + "]"))
                    {
                        jointChecksum += "[" + x.m1 + "]";
                        var jp = new MSymbol { JntNumber = x.m1, JntMain = x.cir_no, MiddleStrip = x.mdim1 };
                        JPnt.Add(jp);
                    }
                    else
                    {
                        var t2 = x;
                        foreach (var t1 in JPnt.Where(t1 => t1.JntNumber.Equals(t2.m1)))
                        {
                            t1.JntMain = x.cir_no;
                            t1.MiddleStrip = x.mdim1;
                            break;
                        }
                    }
                }
                if (x.m2 != "0")
                {
                    if (!jointChecksum.Contains("[" + x.m2 + "]"))
                    {
                        jointChecksum += "[" + x.m2 + "]";
                        var jp = new MSymbol { JntNumber = x.m2, JntMain = x.cir_no, MiddleStrip = x.mdim2 };
                        JPnt.Add(jp);
                    }
                    else
                    {
                        var t2 = x;
                        foreach (var t1 in JPnt.Where(t1 => t1.JntNumber.Equals(t2.m2)))
                        {
                            t1.JntMain = x.cir_no;
                            t1.MiddleStrip = x.mdim2;
                            break;
                        }
                    }
                }
                if (x.m3 != "0")
                {
                    if (!jointChecksum.Contains("[" + x.m3 + "]"))
                    {
                        jointChecksum += "[" + x.m3 + "]";
                        var jp = new MSymbol { JntNumber = x.m3, JntMain = x.cir_no, MiddleStrip = x.mdim3 };
                        JPnt.Add(jp);
                    }
                    else
                    {
                        var t2 = x;
                        foreach (var t1 in JPnt.Where(t1 => t1.JntNumber.Equals(t2.m3)))
                        {
                            t1.JntMain = x.cir_no;
                            t1.MiddleStrip = x.mdim3;
                            break;
                        }
                    }
                }
                if (x.m4 != "0")
                {
                    if (!jointChecksum.Contains("[" + x.m4 + "]"))
                    {
                        jointChecksum += "[" + x.m4 + "]";
                        var jp = new MSymbol { JntNumber = x.m4, JntMain = x.cir_no, MiddleStrip = x.mdim4 };
                        JPnt.Add(jp);
                    }
                    else
                    {
                        var t2 = x;
                        foreach (var t1 in JPnt.Where(t1 => t1.JntNumber.Equals(t2.m4)))
                        {
                            t1.JntMain = x.cir_no;
                            t1.MiddleStrip = x.mdim4;
                            break;
                        }
                    }
                }
            }
            // Sorts each joint's branch wires by side and notes where they sit relative to the
            // main wire's row. A row whose sl is the joint goes to JntRightWireList, and a row
            // whose sr is the joint goes to JntLeftWireList; rows of the main wire itself are
            // skipped.
            foreach (var t1 in JPnt)
            {
                var wayright = false;
                var wayleft = false;
                var bway = false;
                var branchPosition = "";
                foreach (var row in crimp_ConvertSubList)
                {
                    if (t1.JntMain.Equals(row.cir_no))
                    {
                        wayleft = true;
                        continue;
                    }
                    if (t1.JntNumber.Equals(row.sl))
                    {
                        t1.JntRightWireList.Add(row.cir_no);
                        branchPosition = "R";
                        if (wayleft) bway = true;
                        if (!wayleft) wayright = true;
                    }
                    if (t1.JntNumber.Equals(row.sr))
                    {
                        t1.JntLeftWireList.Add(row.cir_no);
                        branchPosition = "L";
                        if (wayleft) bway = true;
                        if (!wayleft) wayright = true;
                    }
                }
                // BranchWay is "M" when branches lie both before and after the main row. It is "D"
                // or "U" plus the side of the last branch when they lie only after or only before
                // it, and it stays empty with no branches. Example: main wire at index 2 with an
                // sl branch at 0 and an sr branch at 4 gives "M"; only the row at 4 gives "DL".
                if (bway && wayright) t1.BranchWay = "M";
                else if (bway) t1.BranchWay = "D" + branchPosition;
                else if (wayright) t1.BranchWay = "U" + branchPosition;
            }
            #endregion

            // Flood fill: starting from one joint, rows sharing any collected joint number or
            // "[T"+tw+"]" marker are added. Their own non-zero joints and tw join the marker
            // string, and k = -1 restarts the scan so rows reached through new markers are caught.
            // Example: start "[5]"; row A with sl 5 and sr 7 adds "[7]"; row B with sl 7 is found
            // on the rescan.
            foreach (var t1 in JPnt)
            {
                var crntJ = "[" + t1.JntNumber + "]";
                var joinedCount = 0;
                for (var k = 0; k < crimp_ConvertSubList.Count; k++)
                {
                    var cp = crimp_ConvertSubList[k];
                    // check keeps each row in one group only. A joint whose rows were all taken by
                    // an earlier group ends with joinedCount 0 and is skipped. "[0]" is never
                    // added, so zero fields never match.
                    if ((!crntJ.Contains("[" + cp.sl + "]") && !crntJ.Contains("[" + cp.sr + "]") && !crntJ.Contains("[" + cp.tl + "]") && !crntJ.Contains("[" + cp.tr + "]") &&
                         !crntJ.Contains("[" + cp.m1 + "]") && !crntJ.Contains("[" + cp.m2 + "]") && !crntJ.Contains("[" + cp.m3 + "]") && !crntJ.Contains("[" + cp.m4 + "]") &&
                         !crntJ.Contains("[T" + cp.tw + "]")) || cp.check)
                        continue;

                    if (!crntJ.Contains("[" + cp.sl + "]") && cp.sl != "0") crntJ = crntJ + "[" + cp.sl + "]";
                    if (!crntJ.Contains("[" + cp.sr + "]") && cp.sr != "0") crntJ = crntJ + "[" + cp.sr + "]";
                    if (!crntJ.Contains("[" + cp.tl + "]") && cp.tl != "0") crntJ = crntJ + "[" + cp.tl + "]";
                    if (!crntJ.Contains("[" + cp.tr + "]") && cp.tr != "0") crntJ = crntJ + "[" + cp.tr + "]";
                    if (!crntJ.Contains("[" + cp.m1 + "]") && cp.m1 != "0") crntJ = crntJ + "[" + cp.m1 + "]";
                    if (!crntJ.Contains("[" + cp.m2 + "]") && cp.m2 != "0") crntJ = crntJ + "[" + cp.m2 + "]";
                    if (!crntJ.Contains("[" + cp.m3 + "]") && cp.m3 != "0") crntJ = crntJ + "[" + cp.m3 + "]";
                    if (!crntJ.Contains("[" + cp.m4 + "]") && cp.m4 != "0") crntJ = crntJ + "[" + cp.m4 + "]";
                    // The T prefix keeps a tw value apart from a joint number with the same text.
                    // An empty tw adds nothing, so untwisted rows never join through tw.
                    if (!crntJ.Contains("[T" + cp.tw + "]") && cp.tw != "") crntJ = crntJ + "[T" + cp.tw + "]";
                    cp.check = true;
                    joinedCount++;
                    k = -1;
                }
                if (joinedCount == 0) continue;

                // The group is every row touching a collected marker, kept in list order; that
                // order becomes the diagram's row order.
                CurrntJoint = crimp_ConvertSubList.Where(dd =>
                    crntJ.Contains("[" + dd.sl + "]") || crntJ.Contains("[" + dd.sr + "]") || crntJ.Contains("[" + dd.tl + "]") || crntJ.Contains("[" + dd.tr + "]") ||
                    crntJ.Contains("[" + dd.m1 + "]") || crntJ.Contains("[" + dd.m2 + "]") || crntJ.Contains("[" + dd.m3 + "]") || crntJ.Contains("[" + dd.m4 + "]") ||
                    crntJ.Contains("[T" + dd.tw + "]")).ToList();

                // Layout is needed only when the group has an sl or sr joint or more than one
                // distinct tl/tr number. Example: two rows that both have tl 3 and nothing else
                // give one number and no sl/sr, so the group is skipped.
                var dblTmlList = new List<string>();
                var needLayout = false;
                foreach (var w in CurrntJoint)
                {
                    if (w.tl != "0" && !dblTmlList.Contains(w.tl)) dblTmlList.Add(w.tl);
                    if (w.tr != "0" && !dblTmlList.Contains(w.tr)) dblTmlList.Add(w.tr);
                    if (dblTmlList.Count > 1 || w.sl != "0" || w.sr != "0")
                    {
                        needLayout = true;
                        break;
                    }
                }
                if (!needLayout) continue;

                // Each group starts with a fresh grid before SymbolLayout fills it.
                SymbolBatch = new Dictionary<double, List<MSymbol>>();
                SymbolLayout();
            }
        }

        /// <summary>
        /// Returns the first terminal found at joint jntNo, checking records in list order: the
        /// ftml of a record whose tl is jntNo, or else the ttml of one whose tr is jntNo. A jntNo
        /// of 0 or no match returns an empty string.
        /// </summary>
        private string FindDblTml(int jntNo)
        {
            if (jntNo == 0) return "";
            
            foreach (var sl in _mSubList)
            {
                if (sl.tl.Equals(jntNo) && !string.IsNullOrEmpty(sl.ftml))
                {
                    return sl.ftml;
                }
                else if (sl.tr.Equals(jntNo) && !string.IsNullOrEmpty(sl.ttml))
                {
                    return sl.ttml;
                }
            }

            return "";
        }


        /// <summary>
        /// Lays out CurrntJoint into SymbolBatch. Every row gets empty slots keyed by its index.
        /// Rows are then drawn one by one, each choosing a direction from which of its joints are
        /// already placed, and DrawblankFields finally links each row's ends. Create must first set
        /// CurrntJoint, JPnt, WCoreList and TWCoreList.
        /// </summary>
        public void SymbolLayout()
        {
            CjNumber = "";
            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                var crmdarray = new List<MSymbol>();
                // 25 slots per row, indices 0 to 24; WriteSymbol and the shift methods index into
                // these.
                for (var j = 0; j < 25; j++)
                {
                    var msy = new MSymbol();
                    crmdarray.Add(msy);
                }
                // The key is the row's index in CurrntJoint, so SymbolBatch[i] lines up with
                // CurrntJoint[i].
                SymbolBatch.Add(i, crmdarray);
            }

            string iSLR = "";
            // Slot 12 is the middle of slots 0 to 24, leaving room to write in either direction.
            CrntField = 12;
            MiddleJoint = new List<MstripJnt>();
            // Each row with an m1 and at least one end joint records which end joints sit left
            // (sl, tl) and right (sr, tr) of m1. Example: m1 4, sl 2 and tr 6 give MjntMiddle "4",
            // MjntLeft "[2]" and MjntRight "[6]".
            foreach (var cm in CurrntJoint)
            {
                var vsl = cm;
                if (vsl.m1 == "0") continue;
                if (vsl.sl == "0" && vsl.tl == "0" && vsl.sr == "0" && vsl.tr == "0") continue;

                var m1Sheet = new MstripJnt { MjntMiddle = vsl.m1 };
                if (vsl.sl != "0")
                    m1Sheet.MjntLeft = m1Sheet.MjntLeft + "[" + vsl.sl + "]";
                if (vsl.tl != "0")
                    m1Sheet.MjntLeft = m1Sheet.MjntLeft + "[" + vsl.tl + "]";
                if (vsl.sr != "0")
                    m1Sheet.MjntRight = m1Sheet.MjntRight + "[" + vsl.sr + "]";
                if (vsl.tr != "0")
                    m1Sheet.MjntRight = m1Sheet.MjntRight + "[" + vsl.tr + "]";
                MiddleJoint.Add(m1Sheet);
            }

            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                var crd = CurrntJoint[i];
                // Rows with no sl, tl, m1, sr or tr are not drawn here, since m2 to m4 alone do
                // not count. DrawblankFields still visits them.
                if ((crd.sl + crd.tl + crd.m1 + crd.sr + crd.tr) == "00000") continue;

                #region Left_Right_Marking
                // turnBack and TwistCore hold for the current row only, so they are reset before
                // any Joint method reads them.
                turnBack = false;
                TwistCore = isTwistCore(crd.tw);

                // The cursor returns to the middle slot on the first drawn row and whenever
                // lnk_ind differs from the previous drawn row's.
                if (iSLR == "")
                    CrntField = 12;
                if (!iSLR.Equals(crd.lnk_ind))
                    CrntField = 12;
                iSLR = crd.lnk_ind;

                // Both a left end (sl or tl) and a right end already placed give twoway. Only the
                // left end placed draws rightwards from it, and only the right end placed draws
                // leftwards. "[0]" never occurs in CjNumber, so zero fields never count as placed.
                if ((CjNumber.Contains("[" + crd.sl + "]") || CjNumber.Contains("[" + crd.tl + "]")) &&
                    (CjNumber.Contains("[" + crd.sr + "]") || CjNumber.Contains("[" + crd.tr + "]")))
                {
                    JDirection = "twoway";

                    var vjntPoint = new
                    {
                        leftNo = (crd.sl != "0") ? crd.sl : crd.tl,
                        rightNo = (crd.sr != "0") ? crd.sr : crd.tr
                    };

                    // turnBack mirrors the row when its left joint already sits right of its right
                    // joint. Example: left joint at field 15 and right joint at 10 give turnBack
                    // true.
                    int leftField = 0; int rightField = 0;
                    foreach (var x in JPnt.Where(t => vjntPoint.leftNo.Equals(t.JntNumber)))
                    {
                        leftField = x.JField;
                    }
                    foreach (var x in JPnt.Where(t => vjntPoint.rightNo.Equals(t.JntNumber)))
                    {
                        rightField = x.JField;
                    }
                    if (leftField > rightField) turnBack = true;
                }
                else if (CjNumber.Contains("[" + crd.sl + "]") || CjNumber.Contains("[" + crd.tl + "]"))
                {
                    JDirection = "right";
                }
                else if (CjNumber.Contains("[" + crd.sr + "]") || CjNumber.Contains("[" + crd.tr + "]"))
                {
                    JDirection = "left";
                }
                else if (CjNumber.Equals("") && crd.m1 != "0")
                {
                    // Nothing placed yet and an m1 present: a row with a left end goes right, one
                    // with only a right end goes left, and one with neither goes middle.
                    JDirection = crd.sl != "0" || crd.tl != "0" ? "right" : crd.sr != "0" || crd.tr != "0" ? "left" : "middle";
                }
                else if (CjNumber.Contains("[" + crd.m1 + "]") || CjNumber.Contains("[" + crd.m2 + "]"))
                {
                    // Reads CrntSymbol from the last FindLocation call, that is, the joint met
                    // most recently in earlier rows.
                    JDirection = CrntSymbol.JntRightWireList.Count == 0 ? "right" : "left";
                }
                else if (crd.sr != "0" || crd.tr != "0")
                {
                    JDirection = "left";
                }
                else
                {
                    // A row with no placed joint and no m1 draws rightwards unless it has a right
                    // end.
                    JDirection = "right";
                }
                #endregion

                VTwoway = (crd.sl != "0" || crd.tl != "0") && (crd.sr != "0" || crd.tr != "0");

                // Each row starts able to write its circuit number and material on one symbol.
                writeCirInfo = true;
                // The call order is the column order. Rightwards starts at the left end and moves
                // CrntField up; leftwards starts at the right end and moves it down. Where a case
                // mixes directions, JDirection is changed between calls because WriteSymbol,
                // FindLocation and the middle methods read it.
                switch (JDirection)
                {
                    case "left":
                        JointSr(crd, i);
                        JointTr(crd, i);
                        JointM4(crd, i);
                        JointM3(crd, i);
                        JointM2(crd, i);
                        JointM1(crd, i);
                        JointSl(crd, i);
                        JointTl(crd, i);
                        break;
                    case "right":
                        JointSl(crd, i);
                        JointTl(crd, i);
                        JointM1(crd, i);
                        JointM2(crd, i);
                        JointM3(crd, i);
                        JointM4(crd, i);
                        JointSr(crd, i);
                        JointTr(crd, i);
                        break;
                    case "middle":
                        JDirection = "right";
                        JointM1(crd, i);
                        JointM2(crd, i);
                        JointM3(crd, i);
                        JointM4(crd, i);
                        JDirection = "left";
                        JointSl(crd, i);
                        JointTl(crd, i);
                        JDirection = "right";
                        JointSr(crd, i);
                        JointTr(crd, i);
                        break;
                    // Both ends are placed already, so each end method jumps the cursor to its
                    // stored column through FindLocation before drawing.
                    case "twoway":
                        JDirection = "right";
                        JointSr(crd, i);
                        JointTr(crd, i);
                        JDirection = "left";
                        JointSl(crd, i);
                        JointTl(crd, i);
                        JDirection = "right";
                        JointM4(crd, i);
                        JointM3(crd, i);
                        JointM2(crd, i);
                        JointM1(crd, i);
                        break;
                    case "none":
                        JDirection = "left";
                        JointM1(crd, i);
                        JointM2(crd, i);
                        JointM3(crd, i);
                        JointM4(crd, i);
                        JDirection = "none-left";
                        JointSl(crd, i);
                        JointTl(crd, i);
                        JDirection = "none-right";
                        JointSr(crd, i);
                        JointTr(crd, i);
                        break;
                    default:
                        JDirection = "right";
                        JointSl(crd, i);
                        JointTl(crd, i);
                        JointM1(crd, i);
                        JointM2(crd, i);
                        JointM3(crd, i);
                        JointM4(crd, i);
                        JointSr(crd, i);
                        JointTr(crd, i);
                        break;
                }
            }


            // Horizontal lines are filled only after every row is placed, because later rows can
            // shift the columns of earlier ones.
            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                DrawblankFields(CurrntJoint[i], i);
            }
        }

        /// <summary>
        /// True when tw names a group in TWCoreList.
        /// </summary>
        bool isTwistCore(string tw)
        {
            foreach (var t in TWCoreList)
            {
                if (t.tw.Equals(tw)) return true;
            }
            return false;
        }

        /// <summary>
        /// Draws the row's sl joint at CrntField and moves the cursor one column on (back when
        /// turned back). Shield joints get SLD_ or BRANCH_ symbols with a vertical line over all
        /// rows of the joint, plus side terminals on the main row. Other joints get JOINT or USM
        /// with branch pieces on the main row, or a BRANCH_ piece on other rows. It returns at once
        /// for "0".
        /// </summary>
        void JointSl(WSubrecords cj, int index)
        {
            string jNo = cj.sl;
            if (jNo == "0") return;

            string cirInfo = "";
            string matInfo = "";

            if (!CjNumber.Contains("[" + jNo + "]")) CjNumber = CjNumber + "[" + jNo + "]";
            LineVer = false;

            // FindLocation sets the row spans, MainRow and CrntSymbol, and may jump CrntField to
            // the joint's stored column. With turnBack the opposite side is passed, so the
            // opposite spans are checked for LINE_VER.
            FindLocation(jNo, turnBack ? "SR" : "SL", index);

            JHor = turnBack ? "R" : "L";
            // Names are built from letters: JMain U or D, JVer U, M or D, and JHor L or R.
            // Example: a branch row below the top row and above the last left row, with the main
            // row on top and no turnBack, gives "BRANCH_UML".
            JVer = index == StartRow ? "U" : index == jntELrow ? "D" : "M";
            JMain = MainRow == StartRow ? "U" : "D";

            #region ShieldWire_Sl
            if (CrntSymbol.JntType.Equals("Shield") || CrntSymbol.JntType.Equals("WireSheath"))
            {
                // A special shield wire takes the sq of the core whose cir_no plus SldChar or
                // SthChar equals its own; with several matches the last one wins.
                if (CrimpHelper.isSpecialWire(cj.cir_no))
                    foreach (var w in WCoreList.Where(w => cj.cir_no.Equals(w.cir_no + CrimpHelper.SldChar) || cj.cir_no.Equals(w.cir_no + CrimpHelper.SthChar)))
                    {
                        cj.sq = w.sq;
                    }
                JVer = index == StartRow ? "U" : index == EndRow ? "D" : "M";

                SymbolName = index == MainRow ? "SLD_" + JMain + JVer + JHor : "BRANCH_" + JMain + JVer + JHor;
                // A shield branch row with no m1, tr or sr carries no wire text.
                if (index != MainRow && cj.m1 == "0" && cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
                if (writeCirInfo)
                {
                    cirInfo = cj.cir_no;
                    matInfo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    writeCirInfo = false;
                }

                MSymbol crimpMat = JointTml(cj, JHor, SymbolName, index == MainRow, jNo, cirInfo, matInfo);
                WriteSymbol(index, CrntField, crimpMat);

                WriteVerticalSegment(CrntField, jNo, StartRow, EndRow);

                if (index == MainRow)
                {
                    // Shieldcore is set while the side terminal goes one column outward, so a
                    // collision there shifts existing symbols the other way.
                    if ((JDirection == "right" && !turnBack) || (JDirection == "left" && turnBack)) Shieldcore = true;
                    crimpMat = SldSideTml(cj, JHor, jNo);

                    var intkey = turnBack ? CrntField + 1 : CrntField - 1;
                    WriteSymbol(index, intkey, crimpMat);
                    Shieldcore = false;

                    // With no sr, the main shield row ends on the right with a cutoff at +1 and a
                    // side terminal at +2 from the joint.
                    if (cj.sr == "0")
                    {
                        crimpMat = SldCutOff(cj, "R", jNo, cj.tstrip);
                        WriteSymbol(index, CrntField + 1, crimpMat);
                        crimpMat = SldSideTml(cj, "R", jNo);
                        WriteSymbol(index, CrntField + 2, crimpMat);
                    }

                }
                else
                {
                    if (cj.sr.Equals("0") && cj.tr.Equals("0") && cj.m1.Equals("0"))
                    {
                        MSymbol crimpMat1 = SideTml(cj, "R", jNo);
                        WriteSymbol(index, CrntField + 1, crimpMat1);
                    }
                }
            }
            #endregion
            else
            {
                #region MainWire_Sl
                if (index == MainRow)
                {
                    // On the main row, a joint with branch wires behind the drawing direction
                    // first gets a side branch piece and a vertical line over its left-side rows,
                    // and the cursor steps past it.
                    var jHor2 = JDirection == "left" ? "M" : "N";
                    var s1 = JDirection == "left" ? "R" : "L";

                    if (JDirection == "left" && CrntSymbol.JntRightWireList.Count > 0)
                    {
                        WriteJntSide(index, jHor2, "D", s1, jNo);
                        WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);
                        CrntField--;
                    }
                    else if (JDirection == "right" && CrntSymbol.JntLeftWireList.Count > 0)
                    {
                        WriteJntSide(index, jHor2, "D", s1, jNo);
                        WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);
                        CrntField++;
                    }

                    SymbolName = "JOINT";
                    if (CrntSymbol.JntType.Equals("USM"))
                    {
                        SymbolName = "USM";
                        // USM_L is chosen when nothing branches left and ftml is empty or USM, and
                        // USM_R likewise on the right. When both hold, USM_R is kept because it is
                        // set last.
                        if (CrntSymbol.JntLeftWireList.Count == 0)
                        {
                            if (string.IsNullOrEmpty(cj.ftml) || cj.ftml.Equals("USM")) SymbolName = "USM_L";
                        }
                        if (CrntSymbol.JntRightWireList.Count == 0)
                        {
                            if (string.IsNullOrEmpty(cj.ttml) || cj.ttml.Equals("USM")) SymbolName = "USM_R";
                        }
                    }
                    // Wire text goes on this joint only when the row also has a right end. With no
                    // m1 the flag is cleared even after writing, while a row with m1 keeps it for
                    // later calls in the same row.
                    if (cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        cirInfo = cj.cir_no;
                        matInfo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    }
                    if (cj.m1 == "0") writeCirInfo = false;

                    MSymbol crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNo, cirInfo, matInfo);
                    WriteSymbol(index, CrntField, crimpMat);

                    // The branch piece's middle letter follows BranchWay: D, U or M.
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";
                    jHor2 = JDirection == "left" ? "N" : "M";
                    s1 = JDirection == "left" ? "L" : "R";

                    if (JDirection == "left" && CrntSymbol.JntLeftWireList.Count > 0)
                    {
                        CrntField--;
                        WriteJntSide(index, jHor2, JHor, s1, jNo);
                        WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);
                    }
                    else if (JDirection == "right" && CrntSymbol.JntRightWireList.Count > 0)
                    {
                        CrntField++;
                        WriteJntSide(index, jHor2, JHor, s1, jNo);
                        WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);
                    }

                    // A row that ends at this joint gets a right terminal in the next column.
                    if (cj.m1.Equals("0") && cj.sr.Equals("0") && cj.tr.Equals("0"))
                    {
                        CrntField++;
                        crimpMat = SideTml(cj, "R", jNo);
                        WriteSymbol(index, CrntField, crimpMat);
                    }

                }
                #endregion

                #region BranchWire_Sl
                else
                {
                    SymbolName = "BRANCH_" + JMain + JVer + JHor;
                    if (cj.tr.Equals("0") && cj.sr.Equals("0")) writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        cirInfo = cj.cir_no;
                        matInfo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    }
                    if (cj.m1.Equals("0")) writeCirInfo = false;
                    MSymbol crimpMat = JointTml(cj, JHor, SymbolName, index == MainRow, jNo, cirInfo, matInfo);

                    // Rows below the main row draw one column further right. The vertical line
                    // runs over the joint's left-side rows at that same column.
                    var intCKey = index > MainRow ? CrntField + 1 : CrntField;
                    WriteSymbol(index, intCKey, crimpMat);
                    WriteVerticalSegment(intCKey, jNo, jntSLrow, jntELrow);

                    // A LINE_VER in the column behind keeps the other side's vertical line drawn
                    // through this row.
                    if (LineVer)
                    {
                        SymbolName = "LINE_VER";
                        crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                        WriteSymbol(index, CrntField - 1, crimpMat);
                    }

                    CrntField++;
                    if (cj.sr.Equals("0") && cj.tr.Equals("0") && cj.m1.Equals("0"))
                    {
                        crimpMat = SideTml(cj, "R", jNo);
                        // A row that ends here gets a right terminal, placed one column further
                        // out when the row is below the main row.
                        var intkey = MainRow > index ? CrntField : CrntField + 1;
                        WriteSymbol(index, intkey, crimpMat);
                    }
                }
                #endregion
            }

            // Moves the cursor on for the next joint in the row, backwards when turned back.
            if (turnBack) CrntField--;
            else CrntField++;
        }


        /// <summary>
        /// Mirror of JointSl for the sr joint: sides, offsets and the final cursor step are
        /// reversed. The branch vertical line uses jntSRrow to jntERrow. On branch rows, the
        /// far-end terminal also needs m1 to m4 all "0".
        /// </summary>
        void JointSr(WSubrecords cj, int index)
        {
            string jNo = cj.sr;
            if (jNo == "0") return;

            string cirInfo = "";
            string matInfo = "";

            if (!CjNumber.Contains("[" + jNo + "]")) CjNumber = CjNumber + "[" + jNo + "]";
            LineVer = false;

            FindLocation(jNo, turnBack ? "SL" : "SR", index);

            JHor = turnBack ? "L" : "R";
            JVer = index == StartRow ? "U" : index == jntERrow ? "D" : "M";
            JMain = MainRow == StartRow ? "U" : "D";
            #region ShieldWire_Sr
            if (CrntSymbol.JntType.Equals("Shield") || CrntSymbol.JntType.Equals("WireSheath"))
            {
                if (CrimpHelper.isSpecialWire(cj.cir_no))
                    foreach (var w in
                        from w in WCoreList
                        where cj.cir_no.Equals(w.cir_no + CrimpHelper.SldChar) || cj.cir_no.Equals(w.cir_no + CrimpHelper.SthChar)
                        select w)
                    {
                        cj.sq = w.sq;
                    }
                JVer = index == StartRow ? "U" : index == EndRow ? "D" : "M";

                SymbolName = index == MainRow ? "SLD_" + JMain + JVer + JHor : "BRANCH_" + JMain + JVer + JHor;
                if (index != MainRow && cj.m1 == "0" && cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                if (writeCirInfo)
                {
                    cirInfo = cj.cir_no;
                    matInfo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    writeCirInfo = false;
                }

                MSymbol crimpMat = JointTml(cj, JHor, SymbolName, index == MainRow, jNo, cirInfo, matInfo);
                WriteSymbol(index, CrntField, crimpMat);

                WriteVerticalSegment(CrntField, jNo, StartRow, EndRow);

                if (index == MainRow)
                {
                    // Set when drawing leftwards without turnBack or rightwards with it, the
                    // reverse of JointSl's rule, because the side terminal here sits on the other
                    // side.
                    if ((JDirection == "left" && !turnBack) || (JDirection == "right" && turnBack)) Shieldcore = true;
                    crimpMat = SldSideTml(cj, JHor, jNo);

                    var intkey = turnBack ? CrntField - 1 : CrntField + 1;
                    WriteSymbol(index, intkey, crimpMat);
                    Shieldcore = false;

                    // With no sl, the main shield row ends on the left with a cutoff at -1 and a
                    // side terminal at -2.
                    if (cj.sl.Equals("0"))
                    {
                        crimpMat = SldCutOff(cj, "L", jNo, cj.fstrip);
                        WriteSymbol(index, CrntField - 1, crimpMat);
                        crimpMat = SldSideTml(cj, "L", jNo);
                        WriteSymbol(index, CrntField - 2, crimpMat);
                    }
                }
                else
                {
                    if (cj.sl.Equals("0") && cj.tl.Equals("0") && cj.m1.Equals("0") && cj.m2.Equals("0") && cj.m3.Equals("0") && cj.m4.Equals("0"))
                    {
                        MSymbol crimpMat1 = SideTml(cj, "L", jNo);
                        WriteSymbol(index, CrntField - 1, crimpMat1);
                    }
                }
            }
            #endregion
            else
            {
                #region MainWire_Sr
                if (index == MainRow)
                {
                    // The jHor2 letters are swapped against JointSl, so the same piece names face
                    // the other way.
                    var jHor2 = JDirection == "left" ? "N" : "M";
                    var s1 = JDirection == "left" ? "R" : "L";

                    if (JDirection == "left" && CrntSymbol.JntRightWireList.Count > 0)
                    {
                        WriteJntSide(index, jHor2, "D", s1, jNo);
                        WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);
                        CrntField--;
                    }
                    else if (JDirection == "right" && CrntSymbol.JntLeftWireList.Count > 0)
                    {
                        WriteJntSide(index, jHor2, "D", s1, jNo);
                        WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);
                        CrntField++;
                    }

                    SymbolName = "JOINT";
                    if (CrntSymbol.JntType.Equals("USM"))
                    {
                        SymbolName = "USM";
                        if (CrntSymbol.JntLeftWireList.Count == 0)
                        {
                            if (string.IsNullOrEmpty(cj.ftml) || cj.ftml.Equals("USM")) SymbolName = "USM_L";
                        }
                        if (CrntSymbol.JntRightWireList.Count == 0)
                        {
                            if (string.IsNullOrEmpty(cj.ttml) || cj.ttml.Equals("USM")) SymbolName = "USM_R";
                        }
                    }
                    if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        cirInfo = cj.cir_no;
                        matInfo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    }
                    if (cj.m1 == "0") writeCirInfo = false;

                    MSymbol crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNo, cirInfo, matInfo);
                    WriteSymbol(index, CrntField, crimpMat);

                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";
                    jHor2 = JDirection == "left" ? "M" : "N";
                    s1 = JDirection == "left" ? "L" : "R";

                    if (JDirection == "left" && CrntSymbol.JntLeftWireList.Count > 0)
                    {
                        CrntField--;
                        WriteJntSide(index, jHor2, JHor, s1, jNo);
                        WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);
                    }
                    else if (JDirection == "right" && CrntSymbol.JntRightWireList.Count > 0)
                    {
                        CrntField++;
                        WriteJntSide(index, jHor2, JHor, s1, jNo);
                        WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);
                    }

                    if (cj.m1 == "0" && cj.sl == "0" && cj.tl == "0")
                    {
                        CrntField--;
                        crimpMat = SideTml(cj, "L", jNo);
                        WriteSymbol(index, CrntField, crimpMat);
                    }
                }
                #endregion
                #region BranchWire_Sr
                else
                {
                    SymbolName = "BRANCH_" + JMain + JVer + JHor;
                    if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        cirInfo = cj.cir_no;
                        matInfo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    }
                    if (cj.m1 == "0") writeCirInfo = false;
                    MSymbol crimpMat = JointTml(cj, JHor, SymbolName, index == MainRow, jNo, cirInfo, matInfo);

                    // Rows below the main row draw one column further left.
                    var intCKey = index > MainRow ? CrntField - 1 : CrntField;
                    WriteSymbol(index, intCKey, crimpMat);
                    WriteVerticalSegment(intCKey, jNo, jntSRrow, jntERrow);

                    if (LineVer)
                    {
                        SymbolName = "LINE_VER";
                        crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                        WriteSymbol(index, CrntField + 1, crimpMat);
                    }

                    CrntField--;
                    if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0" && cj.m2 == "0" && cj.m3 == "0" && cj.m4 == "0")
                    {
                        crimpMat = SideTml(cj, "L", jNo);
                        var intkey = MainRow > index ? CrntField : CrntField - 1;
                        WriteSymbol(index, intkey, crimpMat);
                    }
                }
                #endregion
            }

            // Moves the cursor one column left, or right when turned back.
            if (turnBack) CrntField++;
            else CrntField--;
        }

        /// <summary>
        /// Draws a tl joint with DoubleTml: DOUBLE_ on the joint's top row and BRANCH_ elsewhere,
        /// with JMain always U. The symbol gets the joint's terminal and pcs only on the main row,
        /// and the vertical line spans the joint's left-side rows. The cursor then always moves one
        /// column right, turnBack or not.
        /// </summary>
        void JointTl(WSubrecords cj, int index)
        {
            string jNo = cj.tl;
            if (jNo == "0") return;

            string cirInfo = "";
            string matInfo = "";

            if (!CjNumber.Contains("[" + jNo + "]")) CjNumber = CjNumber + "[" + jNo + "]";

            FindLocation(jNo, "TL", index);

            JHor = turnBack ? "R" : "L";
            JVer = index == StartRow ? "U" : index == jntELrow ? "D" : "M";
            JMain = "U";
            // Example: the top row of a joint that is not turned back gives "DOUBLE_UUL".
            SymbolName = index == StartRow ? "DOUBLE_" : "BRANCH_";

            SymbolName = SymbolName + JMain + JVer + JHor;
            if (cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
            if (writeCirInfo)
            {
                cirInfo = cj.cir_no;
                matInfo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
            }
            if (cj.m1 == "0") writeCirInfo = false;
            MSymbol crimpMat = DoubleTml(cj, JHor, SymbolName, index == MainRow, jNo, cirInfo, matInfo);

            WriteSymbol(index, CrntField, crimpMat);
            WriteVerticalSegment(CrntField, jNo, jntSLrow, jntELrow);

            // No sr, m1 or tr means the wire ends here, so a right terminal follows in the next
            // column.
            if (cj.sr == "0" && cj.m1 == "0" && cj.tr == "0")
            {
                crimpMat = SideTml(cj, "R", jNo);
                WriteSymbol(index, CrntField + 1, crimpMat);
            }

            CrntField++;
        }

        /// <summary>
        /// Mirror of JointTl for tr: the vertical line covers the right-side rows, a left terminal
        /// is added when the row has no other joints, and the cursor then moves one column left.
        /// </summary>
        void JointTr(WSubrecords cj, int index)
        {
            string jNo = cj.tr;
            if (jNo == "0") return;

            string cirInfo = "";
            string matInfo = "";

            if (!CjNumber.Contains("[" + jNo + "]")) CjNumber = CjNumber + "[" + jNo + "]";

            FindLocation(jNo, "TR", index);

            JHor = turnBack ? "L" : "R";
            JVer = index == StartRow ? "U" : index == jntERrow ? "D" : "M";
            JMain = "U";
            SymbolName = index == StartRow ? "DOUBLE_" : "BRANCH_";

            SymbolName = SymbolName + JMain + JVer + JHor;
            if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;

            if (writeCirInfo)
            {
                cirInfo = cj.cir_no;
                matInfo = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
            }
            if (cj.m1 == "0") writeCirInfo = false;
            MSymbol crimpMat = DoubleTml(cj, JHor, SymbolName, index == MainRow, jNo, cirInfo, matInfo);

            WriteSymbol(index, CrntField, crimpMat);
            WriteVerticalSegment(CrntField, jNo, jntSRrow, jntERrow);

            if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0" && cj.m2 == "0" && cj.m3 == "0" && cj.m4 == "0")
            {
                crimpMat = SideTml(cj, "L", jNo);
                WriteSymbol(index, CrntField - 1, crimpMat);
            }

            CrntField--;
        }

        /// <summary>
        /// Draws the m1 joint in the current direction. Rightwards, each step advancing CrntField:
        /// an optional left terminal, a left branch piece with its vertical line when wires branch
        /// left, the JOINT symbol, then a right branch piece when wires branch right. A right
        /// terminal follows if the row has no m2 and no right end. Leftwards does the same from the
        /// right. JDirection is read after FindLocation, which may set it from a middle strip.
        /// </summary>
        void JointM1(WSubrecords cj, int index)
        {
            string jNo = cj.m1;
            if (jNo == "0") return;

            if (!CjNumber.Contains("[" + jNo + "]")) CjNumber = CjNumber + "[" + jNo + "]";

            FindLocation(jNo, "", index);

            if (JDirection == "right")
            {
                // A row with no left end starts with a left terminal just before the cursor.
                if (cj.sl == "0" && cj.tl == "0")
                {
                    MSymbol crimpMat = SideTml(cj, "L", jNo);
                    WriteSymbol(index, CrntField - 1, crimpMat);
                }

                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "L", jNo);
                    // The vertical line spans the rows of the branch wires, widened to include
                    // MainRow.
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                // No wire text here; on the main row JointTml adds the joint's terminal, pcs and
                // strip from JPnt.
                MSymbol crimpMatch = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                WriteSymbol(index, CrntField, crimpMatch);
                CrntField++;

                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "R", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntRightWireList);
                    CrntField++;
                }


                if (cj.m2 == "0" && cj.sr.Equals("0") && cj.tr.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "R", jNo);
                    WriteSymbol(index, CrntField, crimpMat);
                }

            }
            // Leftwards the right terminal goes one column beyond the cursor, because the cursor
            // then moves down past the joint.
            if (JDirection == "left")
            {
                if (cj.m2 == "0" && cj.sr.Equals("0") && cj.tr.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "R", jNo);
                    WriteSymbol(index, CrntField + 1, crimpMat);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "R", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntRightWireList);
                    CrntField--;
                }
                SymbolName = "JOINT";
                MSymbol crimpMatch = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                WriteSymbol(index, CrntField, crimpMatch);
                CrntField--;

                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "L", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                if (cj.sl.Equals("0") && cj.tl.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "L", jNo);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
        }

        /// <summary>
        /// Same steps as JointM1 for m2. Its outer terminals depend on m1 on the left and m3 on the
        /// right, so a terminal appears only where the neighbouring middle joint is empty.
        /// </summary>
        void JointM2(WSubrecords cj, int index)
        {
            string jNo = cj.m2;
            if (jNo == "0") return;

            if (!CjNumber.Contains("[" + jNo + "]")) CjNumber = CjNumber + "[" + jNo + "]";

            FindLocation(jNo, "", index);

            if (JDirection == "right")
            {
                if (cj.m1.Equals("0") && cj.sl.Equals("0") && cj.tl.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "L", jNo);
                    WriteSymbol(index, CrntField - 1, crimpMat);
                }
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "L", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                MSymbol crimpMatch = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                WriteSymbol(index, CrntField, crimpMatch);
                CrntField++;


                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "R", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntRightWireList);
                    CrntField++;
                }

                if (cj.m3.Equals("0") && cj.sr.Equals("0") && cj.tr.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "R", jNo);
                    WriteSymbol(index, CrntField, crimpMat);
                }

            }
            if (JDirection == "left")
            {
                if (cj.m3.Equals("0") && cj.sr.Equals("0") && cj.tr.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "R", jNo);
                    WriteSymbol(index, CrntField + 1, crimpMat);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "R", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntRightWireList);
                    CrntField--;
                }
                SymbolName = "JOINT";
                MSymbol crimpMatch = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                WriteSymbol(index, CrntField, crimpMatch);
                CrntField--;

                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "L", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                if (cj.m1.Equals("0") && cj.sl.Equals("0") && cj.tl.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "L", jNo);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
        }

        /// <summary>
        /// Same steps as JointM1 for m3, with m2 and m4 as the neighbours that decide the outer
        /// terminals.
        /// </summary>
        void JointM3(WSubrecords cj, int index)
        {
            string jNo = cj.m3;
            if (jNo == "0") return;

            if (!CjNumber.Contains("[" + jNo + "]")) CjNumber = CjNumber + "[" + jNo + "]";

            FindLocation(jNo, "", index);

            if (JDirection == "right")
            {
                if (cj.m2.Equals("0") && cj.sl.Equals("0") && cj.tl.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "L", jNo);
                    WriteSymbol(index, CrntField - 1, crimpMat);
                }

                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "L", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                MSymbol crimpMatch = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                WriteSymbol(index, CrntField, crimpMatch);
                CrntField++;

                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "R", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntRightWireList);
                    CrntField++;
                }

                if (cj.m4.Equals("0") && cj.sr.Equals("0") && cj.tr.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "R", jNo);
                    WriteSymbol(index, CrntField, crimpMat);
                }

            }
            if (JDirection == "left")
            {
                if (cj.m4.Equals("0") && cj.sr.Equals("0") && cj.tr.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "R", jNo);
                    WriteSymbol(index, CrntField + 1, crimpMat);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "R", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntRightWireList);
                    CrntField--;
                }
                SymbolName = "JOINT";
                MSymbol crimpMatch = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                WriteSymbol(index, CrntField, crimpMatch);
                CrntField--;

                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "L", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                if (cj.m2.Equals("0") && cj.sl.Equals("0") && cj.tl.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "L", jNo);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
        }

        /// <summary>
        /// Same steps as JointM1 for m4. As the last middle field, its right terminal depends only
        /// on sr and tr.
        /// </summary>
        void JointM4(WSubrecords cj, int index)
        {
            string jNo = cj.m4;
            if (jNo == "0") return;

            if (!CjNumber.Contains("[" + jNo + "]")) CjNumber = CjNumber + "[" + jNo + "]";

            FindLocation(jNo, "", index);

            if (JDirection == "right")
            {
                if (cj.m3.Equals("0") && cj.sl.Equals("0") && cj.tl.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "L", jNo);
                    WriteSymbol(index, CrntField - 1, crimpMat);
                }

                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "L", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                MSymbol crimpMatch = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                WriteSymbol(index, CrntField, crimpMatch);
                CrntField++;

                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "R", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntRightWireList);
                    CrntField++;
                }

                if (cj.sr.Equals("0") && cj.tr.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "R", jNo);
                    WriteSymbol(index, CrntField, crimpMat);
                }

            }
            if (JDirection == "left")
            {
                if (cj.sr.Equals("0") && cj.tr.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "R", jNo);
                    WriteSymbol(index, CrntField + 1, crimpMat);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "R", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntRightWireList);
                    CrntField--;
                }
                SymbolName = "JOINT";
                MSymbol crimpMatch = JointTml(cj, "M", SymbolName, index == MainRow, jNo, "", "");
                WriteSymbol(index, CrntField, crimpMatch);
                CrntField--;

                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D"))
                        JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U"))
                        JHor = "U";
                    else
                        JHor = "M";

                    WriteJntSide(index, "M", JHor, "L", jNo);
                    WriteVerticalSegmentMStrip(CrntField, jNo, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                if (cj.m3.Equals("0") && cj.sl.Equals("0") && cj.tl.Equals("0"))
                {
                    MSymbol crimpMat = SideTml(cj, "L", jNo);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
        }

        /// <summary>
        /// Fills unused slots between a row's two ends with horizontal lines. The left end is the
        /// first non-zero of sl, tl and m1, and the right end the first of sr, tr, m4, m3, m2 and
        /// m1; "none" instead matches a slot by WireName. The ascending scan keeps the highest slot
        /// of the left joint and the descending scan the lowest slot of the right joint, so the
        /// line runs between their inner edges.
        /// </summary>
        void DrawblankFields(WSubrecords cj, int index)
        {
            var jNoLeft = cj.sl != "0" ? cj.sl : cj.tl != "0" ? cj.tl : cj.m1 != "0" ? cj.m1 : "none";
            var jNoRight = cj.sr != "0" ? cj.sr : cj.tr != "0" ? cj.tr : cj.m4 != "0" ? cj.m4 : cj.m3 != "0" ? cj.m3 : cj.m2 != "0" ? cj.m2 : cj.m1 != "0" ? cj.m1 : "none";
            var jFieldLeft = 99;
            for (var i = 0; i < SymbolBatch[index].Count; i++)
            {
                if (SymbolBatch[index][i].JntNumber.Equals(jNoLeft) ||
                    (jNoLeft.Equals("none") && SymbolBatch[index][i].WireName.Equals(cj.cir_no)))
                {
                    jFieldLeft = i;
                    if (jNoLeft.Equals("none"))
                        break;
                }
            }
            var jFieldRight = 0;
            // Slot 0 is not examined by this scan.
            for (var i = SymbolBatch[index].Count - 1; i > 0; i--)
            {
                if (SymbolBatch[index][i].JntNumber.Equals(jNoRight) ||
                    (jNoRight.Equals("none") && SymbolBatch[index][i].WireName.Equals(cj.cir_no)))
                {
                    jFieldRight = i;
                    if (jNoRight.Equals("none"))
                        break;
                }
            }
            // A turned-back row has its ends reversed, so the pair is swapped. If the left end is
            // not found, jFieldLeft stays 99 and nothing is drawn.
            if (jFieldLeft != 99 && jFieldRight != 0 && jFieldLeft > jFieldRight)
            {
                var temp = jFieldLeft;
                jFieldLeft = jFieldRight;
                jFieldRight = temp;
            }
            // Example: left joint in slots 11 and 12 and right joint in 15 and 16 give 12 to 15,
            // so slots 13 and 14 get lines if unused. Shield wires (cir_no containing SldChar) get
            // SLD_LINE, others LINE_HOR.
            for (var j = jFieldLeft; j < jFieldRight; j++)
            {
                if (SymbolBatch[index][j].Used) continue;
                var symbolName = cj.cir_no.Contains(CrimpHelper.SldChar) ? "SLD_LINE" : "LINE_HOR";
                SymbolBatch[index][j].SymbolName = symbolName;
                SymbolBatch[index][j].Used = true;
            }

        }

        /// <summary>
        /// Sets the stored column of every JPnt entry with that number; the shift methods call it
        /// when they move a main-row symbol.
        /// </summary>
        void ChangeJPntFldNo(string crj, int fld)
        {
            foreach (var vjntPoint in JPnt.Where(vjntPoint => crj.Equals(vjntPoint.JntNumber)))
            {
                vjntPoint.JField = fld;
            }
        }

        /// <summary>
        /// Puts a symbol into a slot. If the slot holds a different joint, symbols are shifted:
        /// drawing right moves them left and the new symbol lands one column further left, and
        /// drawing left does the reverse. Shieldcore flips both. Any other JDirection overwrites
        /// the slot. Each JPnt entry of the joint then takes CrntField as its column when it has
        /// none yet or the symbol is on the main row.
        /// </summary>
        void WriteSymbol(int row, int fld, MSymbol crimpMat)
        {
            if (SymbolBatch[row][fld].Used && SymbolBatch[row][fld].JntNumber != crimpMat.JntNumber)
            {
                if (Shieldcore)
                {
                    switch (JDirection)
                    {
                        case "left":
                            MoveLeftAll(row, fld);
                            CrntField--;
                            fld--;
                            break;
                        case "right":
                            MoveRightAll(row, fld);
                            CrntField++;
                            fld++;
                            break;
                    }
                }
                else
                {
                    switch (JDirection)
                    {
                        case "left":
                            MoveRightAll(row, fld);
                            CrntField++;
                            fld++;
                            break;
                        case "right":
                            MoveLeftAll(row, fld);
                            CrntField--;
                            fld--;
                            break;
                    }
                }
                // The symbol records the slot it actually lands in.
                crimpMat.JField = fld;
            }

            SymbolBatch[row][fld] = crimpMat;
            SymbolBatch[row][fld].Used = true;

            foreach (var t in JPnt.Where(t => t.JntNumber == crimpMat.JntNumber))
            {
                // JField 0 is read as not yet placed throughout the class.
                if (t.JField == 0 || crimpMat.currntFld)
                    t.JField = CrntField;
            }
        }

        /// <summary>
        /// Frees room by shifting symbols left. If no joint sits left of fld in this row, slots up
        /// to fld move one column left in this row only. Otherwise the set of joints to move grows
        /// across all rows until no new joint is added. In every row, the slots from 1 to the
        /// rightmost listed joint then shift left by one, and slot 1's content replaces slot 0.
        /// </summary>
        private void MoveLeftAll(int row, int fld)
        {
            string notinDblR = "";
            int ofld = 0;
            for (var s = fld - 1; s > 0; s--)
            {
                ofld = s;
                if (SymbolBatch[row][s].JntNumber != "" && !notinDblR.Contains("[" + SymbolBatch[row][s].JntNumber + "]"))
                {
                    notinDblR += "[" + SymbolBatch[row][s].JntNumber + "]";
                }
            }

            if (notinDblR == "")
            {
                for (var s = ofld; s < fld; s++)
                {
                    MSymbol crimpMat = SymbolBatch[row][s + 1];
                    SymbolBatch[row][s] = crimpMat;
                    SymbolBatch[row][s + 1] = new MSymbol();
                }
            }
            else
            {
                // Each pass finds, in each row, the rightmost slot holding a listed joint and adds
                // the nearest unlisted joint at or left of it, then starts again; empty JntNumber
                // slots never join the set.
                bool continueUp;
                do
                {
                    continueUp = false;
                    for (var i = 0; i < SymbolBatch.Count && !continueUp; i++)
                    {
                        int temp = 0;
                        for (var j = 0; j < SymbolBatch[i].Count; j++)
                        {
                            if (notinDblR.Contains("[" + SymbolBatch[i][j].JntNumber + "]"))
                            {
                                temp = j;
                            }
                        }
                        if (temp == 0) continue;

                        for (var s = temp; s >= 0; s--)
                        {
                            if (SymbolBatch[i][s].JntNumber != "" && !notinDblR.Contains("[" + SymbolBatch[i][s].JntNumber + "]"))
                            {
                                notinDblR += "[" + SymbolBatch[i][s].JntNumber + "]";
                                continueUp = true;
                                break;
                            }
                        }
                    }
                } while (continueUp);

                for (var i = 0; i < SymbolBatch.Count; i++)
                {
                    int temp = 0;
                    for (var s = 1; s < SymbolBatch[0].Count; s++)
                    {
                        if (!notinDblR.Contains("[" + SymbolBatch[i][s].JntNumber + "]")) continue;
                        temp = s;
                    }
                    if (temp == 0) continue;

                    for (var s = 1; s <= temp; s++)
                    {
                        MSymbol crimpMat = SymbolBatch[i][s];
                        // Main-row symbols carry their joint's column, so JPnt is updated with the
                        // new slot.
                        if (crimpMat.currntFld)
                        {
                            ChangeJPntFldNo(crimpMat.JntNumber, s - 1);
                        }

                        SymbolBatch[i][s - 1] = crimpMat;
                        SymbolBatch[i][s] = new MSymbol();
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of MoveLeftAll towards the right, using the leftmost slot of the listed joints.
        /// The final pass shifts slots from that slot up to 23 one column right, overwriting slot
        /// 24, and skips rows where that slot is 0 or 23.
        /// </summary>
        private void MoveRightAll(int row, int fld)
        {
            string notinDblR = "";
            int ofld = 0;
            for (var s = fld + 1; s < SymbolBatch[0].Count; s++)
            {
                ofld = s;
                if (SymbolBatch[row][s].JntNumber != "" && !notinDblR.Contains("[" + SymbolBatch[row][s].JntNumber + "]"))
                {
                    notinDblR += "[" + SymbolBatch[row][s].JntNumber + "]";
                }
            }

            // With no joint to the right of fld, slots from fld to 23 move one column right in
            // this row only, leaving fld empty.
            if (notinDblR == "")
            {
                for (var s = ofld; s > fld; s--)
                {
                    MSymbol crimpMat = SymbolBatch[row][s - 1];
                    SymbolBatch[row][s] = crimpMat;
                    SymbolBatch[row][s - 1] = new MSymbol();
                }
            }
            else
            {
                bool continueUp;
                do
                {
                    continueUp = false;
                    for (var i = 0; i < SymbolBatch.Count && !continueUp; i++)
                    {
                        int temp = SymbolBatch[i].Count;
                        for (var j = SymbolBatch[i].Count - 1; j > 0; j--)
                        {
                            if (notinDblR.Contains("[" + SymbolBatch[i][j].JntNumber + "]"))
                            {
                                temp = j;
                            }
                        }
                        if (temp == SymbolBatch[i].Count) continue;

                        for (var s = temp; s < SymbolBatch[i].Count; s++)
                        {
                            if (SymbolBatch[i][s].JntNumber != "" && !notinDblR.Contains("[" + SymbolBatch[i][s].JntNumber + "]"))
                            {
                                notinDblR += "[" + SymbolBatch[i][s].JntNumber + "]";
                                continueUp = true;
                                break;
                            }
                        }
                    }
                } while (continueUp);

                for (var i = 0; i < SymbolBatch.Count; i++)
                {
                    int temp = 0;
                    int end = SymbolBatch[0].Count - 1;
                    for (var s = end - 1; s > 0; s--)
                    {
                        if (!notinDblR.Contains("[" + SymbolBatch[i][s].JntNumber + "]")) continue;
                        temp = s;
                    }
                    if (temp == end - 1 || temp == 0) continue;

                    for (var s = end - 1; s >= temp; s--)
                    {
                        MSymbol crimpMat = SymbolBatch[i][s];
                        if (crimpMat.currntFld)
                        {
                            ChangeJPntFldNo(crimpMat.JntNumber, s + 1);
                        }

                        SymbolBatch[i][s + 1] = crimpMat;
                        SymbolBatch[i][s] = new MSymbol();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the rows a joint spans in the current group and places the cursor. StartRow and
        /// EndRow cover every row naming the number, and the jnt row pairs cover its left-side and
        /// right-side rows. MainRow is the last row holding it as a middle joint or being a shield
        /// wire. It is then raised to at least the first naming row, set to StartRow when a naming
        /// row has a USM terminal, and every span is widened to include it.
        /// </summary>
        void FindLocation(string iNumber, string ss, int ind)
        {
            bool dblTml = false;
            // 99 and 0 are the starting values for the minimum and maximum searches below.
            StartRow = 99; EndRow = 0; MainRow = 0;
            jntSLrow = 99; jntSRrow = 99;
            jntELrow = 0; jntERrow = 0;
            int minM1row = 99;

            for (var i = 0; i < CurrntJoint.Count; i++)
            {
                var row = CurrntJoint[i];
                if (iNumber != row.sl && iNumber != row.tl && iNumber != row.m1 && iNumber != row.m2 && iNumber != row.m3 && iNumber != row.m4 && iNumber != row.sr && iNumber != row.tr)
                    continue;

                if (row.ftml.Equals("USM") || row.ttml.Equals("USM")) dblTml = true;
                if (row.sl == iNumber || row.tl == iNumber)
                {
                    if (jntSLrow >= i) jntSLrow = i;
                    if (jntELrow <= i) jntELrow = i;
                    JHor = "L";
                }
                if (row.sr == iNumber || row.tr == iNumber)
                {
                    if (jntSRrow >= i) jntSRrow = i;
                    if (jntERrow <= i) jntERrow = i;
                    JHor = "R";
                }
                if (StartRow >= i) StartRow = i;
                if (EndRow <= i) EndRow = i;
                if (minM1row > i) minM1row = i;
                // Several rows can qualify; the last one in row order wins.
                if (iNumber == row.m1 || iNumber == row.m2 || iNumber == row.m3 || iNumber == row.m4) MainRow = i;
                if (row.cir_no.Contains(CrimpHelper.SldChar)) MainRow = i;
            }
            if (ss == "SL")
            {
                // LINE_VER is needed when the current row lies strictly inside the opposite side's
                // span or between MainRow and that span's end.
                if ((jntSRrow < ind && ind < jntERrow) || (MainRow < ind && ind < jntERrow) || (jntSRrow < ind && ind < MainRow)) LineVer = true;
            }
            if (ss == "SR")
            {
                if ((jntSLrow < ind && ind < jntELrow) || (MainRow < ind && ind < jntELrow) || (jntSLrow < ind && ind < MainRow)) LineVer = true;
            }
            if (ss == "TL" || ss == "TR")
            {
                if (StartRow > MainRow) MainRow = StartRow;
                if (EndRow < MainRow) MainRow = EndRow;
            }
            // minM1row is the first row naming the number, so MainRow never sits above it.
            // Example: the number is sl in rows 1 and 3 only, so MainRow stays 0, is raised to 1,
            // and the spans become rows 1 to 3.
            if (minM1row > MainRow) MainRow = minM1row;

            if (dblTml) MainRow = StartRow;

            if (StartRow > MainRow) StartRow = MainRow;
            if (EndRow < MainRow) EndRow = MainRow;
            if (jntSLrow > MainRow) jntSLrow = MainRow;
            if (jntELrow < MainRow) jntELrow = MainRow;
            if (jntSRrow > MainRow) jntSRrow = MainRow;
            if (jntERrow < MainRow) jntERrow = MainRow;

            foreach (var t in JPnt.Where(t => t.JntNumber == iNumber))
            {
                CrntSymbol = t;
                // An unplaced joint takes the cursor column when met on its main row. It is then
                // pushed outside a placed middle joint beside it: one column left of it, or two
                // when that joint has left branches, and the mirror on the right. Example: a
                // middle joint at 12 with left branches and this joint at 12 give 10. JDirection
                // is then set from the side.
                if (t.JField == 0)
                {
                    if (MainRow == ind)
                        t.JField = CrntField;

                    using (var m4Sheet = MiddleJoint.GetEnumerator())
                    {
                        #region Mainstrip
                        while (m4Sheet.MoveNext())
                        {
                            var m1 = m4Sheet.Current;
                            if (m1.MjntLeft.Contains("[" + iNumber + "]"))
                            {
                                // TakeWhile stops at the first unplaced entry, so an unplaced
                                // middle joint leaves this joint where it is.
                                foreach (var v in JPnt.Where(v => v.JntNumber == m1.MjntMiddle).TakeWhile(v => !(v.JField == 0)))
                                {
                                    if (t.JField >= v.JField)
                                    {
                                        t.JField = v.JField - 1;
                                        if (v.JntLeftWireList.Count > 0) t.JField -= 1;
                                    }
                                    JDirection = (ss == "SR" || ss == "TR") ? "left" : "right";
                                    break;
                                }
                            }
                            else if (m1.MjntRight.Contains("[" + iNumber + "]"))
                            {
                                foreach (var v in JPnt.Where(v => v.JntNumber == m1.MjntMiddle).TakeWhile(v => !(v.JField == 0)))
                                {
                                    if (t.JField <= v.JField)
                                    {
                                        t.JField = v.JField + 1;
                                        if (v.JntRightWireList.Count > 0) t.JField += 1;
                                    }
                                    JDirection = (ss == "SR" || ss == "TR") ? "left" : "right";
                                    break;
                                }
                            }
                        }
                        #endregion
                    }
                }
                else
                {
                    // A placed joint moves the cursor back to its column, so later rows line up
                    // under it.
                    CrntField = t.JField;
                }
                break;
            }

        }

        /// <summary>
        /// Builds a wire-end terminal. L takes ftml, l_c_loc and fpc to fpc3; R takes ttml, r_c_loc
        /// and tpc to tpc3. tw is set only for a twist-core row.
        /// </summary>
        MSymbol SideTml(WSubrecords cj, string s, string jno)
        {
         
                var mjnt = new MSymbol
                {
                    JntNumber = jno,
                    WireName = cj.cir_no,
                    WireMaterial = (cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm"),
                    jDirection = s,
                    SymbolName = s.Equals("L") ? "TML_L" : "TML_R",
                    JntTerminal = s.Equals("L") ? cj.ftml : cj.ttml,
                    Location = s.Equals("L") ? cj.l_c_loc : cj.r_c_loc,
                    tw = TwistCore ? cj.tw : "",
                };
                if (s == "L")
                {
                    if (cj.fpc != "") mjnt.JntPc.Add(cj.fpc);
                    if (cj.fpc1 != "") mjnt.JntPc.Add(cj.fpc1);
                    if (cj.fpc2 != "") mjnt.JntPc.Add(cj.fpc2);
                    if (cj.fpc3 != "") mjnt.JntPc.Add(cj.fpc3);
                }
                else
                {
                    if (cj.tpc != "") mjnt.JntPc.Add(cj.tpc);
                    if (cj.tpc1 != "") mjnt.JntPc.Add(cj.tpc1);
                    if (cj.tpc2 != "") mjnt.JntPc.Add(cj.tpc2);
                    if (cj.tpc3 != "") mjnt.JntPc.Add(cj.tpc3);
                }
                return mjnt;
        }

        /// <summary>
        /// Builds the shield cutoff symbol SLD_CCL or SLD_CCR with the given strip length and that
        /// side's pcs, and no terminal.
        /// </summary>
        MSymbol SldCutOff(WSubrecords cj, string s, string jno, string slDstrip)
        {
            var mjnt = new MSymbol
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
                if (cj.fpc != "") mjnt.JntPc.Add(cj.fpc);
                if (cj.fpc1 != "") mjnt.JntPc.Add(cj.fpc1);
                if (cj.fpc2 != "") mjnt.JntPc.Add(cj.fpc2);
                if (cj.fpc3 != "") mjnt.JntPc.Add(cj.fpc3);
            }
            else
            {
                if (cj.tpc != "") mjnt.JntPc.Add(cj.tpc);
                if (cj.tpc1 != "") mjnt.JntPc.Add(cj.tpc1);
                if (cj.tpc2 != "") mjnt.JntPc.Add(cj.tpc2);
                if (cj.tpc3 != "") mjnt.JntPc.Add(cj.tpc3);
            }
            return mjnt;
        }


        #region Sh. TML
        /// <summary>
        /// One core's line on a shield side terminal: label, size, color, terminal and two pcs.
        /// </summary>
        public class SldCoreList
        {
            public string CrWireName = "";
            public string CrWireSq = "";
            public string CrWireColor = "";
            public string CrTerminal = "";
            public string CrWirePc1 = "";
            public string CrWirePc2 = "";
        }
        #endregion
        /// <summary>
        /// Builds the shield side terminal listing every WCoreList row with the same tw whose
        /// cir_no lacks SldChar. getLeft picks from-side data for L, or for R when turned back.
        /// Example: two such cores give WireMaterial "Shield Wire 2core".
        /// </summary>
        MSymbol SldSideTml(WSubrecords cj, string s, string crj)
        {
            var numCore = 0;
            var getLeft = (s == "L" && !turnBack) || (s == "R" && turnBack);
            var mjnt = new MSymbol
            {
                JntNumber = crj,
                jDirection = s,
                SymbolName = s.Equals("L") ? "TML_L" : "TML_R",
                Location = getLeft ? cj.l_c_loc : cj.r_c_loc,
                tw = TwistCore ? cj.tw : "",
            };
            foreach (var scl in WCoreList.Where(wcl => wcl.tw == cj.tw).Where(wcl => !wcl.cir_no.Contains(CrimpHelper.SldChar)).Select(wcl => new SldCoreList()
            {
                CrWireName = wcl.cir_no + " (" + wcl.sq + " " + wcl.color + ")",
                CrWireSq = wcl.sq,
                CrWireColor = wcl.color,
                CrTerminal = (getLeft ? wcl.ftml : wcl.ttml),
                CrWirePc1 = (getLeft ? wcl.fpc : wcl.tpc),
                CrWirePc2 = (getLeft ? wcl.fpc1 : wcl.tpc1)
            }))
            {
                mjnt.SldCore.Add(scl);
                numCore++;
            }
            mjnt.WireMaterial = "Shield Wire " + numCore + "core";

            return mjnt;
        }

        /// <summary>
        /// Builds a tl/tr joint symbol. Location is filled only on the main row, where the symbol
        /// also takes the JPnt entry's terminal and shares the very same JntPc list object, so
        /// adding to one adds to both. Every JPnt entry of the number, and the symbol, take
        /// CrntField as their column.
        /// </summary>
        MSymbol DoubleTml(WSubrecords cj, string s, string symbolName, bool isMain, string crj, string wName, string wMat)
        {
            var Location = isMain ? s.Equals("L") ? cj.l_c_loc : cj.r_c_loc : "";
            var mjnt = new MSymbol
            {
                WireName = wName,
                WireMaterial = wMat,
                JntNumber = crj,
                jDirection = s,
                SymbolName = symbolName,
                currntFld = isMain,
                Location = Location,
            };
            if (!string.IsNullOrEmpty(wName) && TwistCore) mjnt.tw = cj.tw;

            foreach (var cjt in JPnt.Where(cjt => cjt.JntNumber == crj))
            {
                if (isMain)
                {
                    mjnt.JntPc = cjt.JntPc;
                    mjnt.JntTerminal = cjt.JntTerminal;
                }
                mjnt.JField = CrntField;
                cjt.JField = CrntField;
            }

            return mjnt;
        }

        /// <summary>
        /// Builds a joint or branch symbol. Off the main row it returns with names and text only.
        /// On the main row it copies the first JPnt entry's terminal and strip, shares its JntPc
        /// list object, and sets both columns to CrntField.
        /// </summary>
        MSymbol JointTml(WSubrecords cj, string s, string symbolName, bool isMain, string crj, string wName, string wMat)
        {
            var mjnt = new MSymbol
            {
                WireName = wName,
                WireMaterial = wMat,
                JntNumber = crj,
                jDirection = s,
                SymbolName = symbolName,
                currntFld = isMain
            };
            if (!string.IsNullOrEmpty(wName) && TwistCore) mjnt.tw = cj.tw;
            if (!isMain) return mjnt;

            foreach (var cjt in JPnt.Where(cjt => cjt.JntNumber == crj))
            {
                mjnt.JntPc = cjt.JntPc;
                mjnt.JntTerminal = cjt.JntTerminal;
                mjnt.MiddleStrip = cjt.MiddleStrip;
                mjnt.JField = CrntField;
                cjt.JField = CrntField;
                break;
            }

            return mjnt;
        }

        /// <summary>
        /// Writes a side branch piece at the cursor, named "BRANCH_" plus the three letters; for
        /// example, s "M", jHor "D" and s1 "L" give "BRANCH_MDL".
        /// </summary>
        private void WriteJntSide(int index, string s, string jHor, string s1, string crj)
        {
            var mjnt = new MSymbol { JntNumber = crj, SymbolName = "BRANCH_" + s + jHor + s1 };
            WriteSymbol(index, CrntField, mjnt);
        }

        /// <summary>
        /// Marks LINE_VER at column jField in rows strictly between strow and edrow. Used slots are
        /// left alone, and so are rows that connect to the joint through their own sl, tl, sr or
        /// tr. The "|" delimiters keep "1" from matching "11". The slot's existing object is
        /// changed in place.
        /// </summary>
        void WriteVerticalSegment(int jField, string iNumber, int strow, int edrow)
        {
            for (var i = strow + 1; i < edrow; i++)
            {
                var str = "|" + CurrntJoint[i].sl + "|" + CurrntJoint[i].tl + "|" + CurrntJoint[i].sr + "|" + CurrntJoint[i].tr + "|";
                if (SymbolBatch[i][jField].Used || str.Contains("|" + iNumber + "|"))
                    continue;

                SymbolBatch[i][jField].SymbolName = "LINE_VER";
                SymbolBatch[i][jField].JntNumber = iNumber;
                SymbolBatch[i][jField].Used = true;

            }
        }

        /// <summary>
        /// Vertical line for a middle joint's branch wires. It spans from the first to the last row
        /// of those wires, widened to MainRow, and draws only strictly between them, returning when
        /// the span is empty.
        /// </summary>
        void WriteVerticalSegmentMStrip(int jField, string iNumber, List<string> jWireList)
        {
            var locMainstrip = 99;
            var locEdge = 0;
            for (var j = 0; j < CurrntJoint.Count; j++)
            {
                if (!jWireList.Contains(CurrntJoint[j].cir_no)) continue;
                if (locMainstrip > j) locMainstrip = j;
                if (locEdge < j) locEdge = j;
            }
            if (locMainstrip > MainRow) locMainstrip = MainRow;
            if (locEdge < MainRow) locEdge = MainRow;
            if (locMainstrip >= locEdge) return;
            for (var i = locMainstrip + 1; i < locEdge; i++)
            {
                var str = "/" + CurrntJoint[i].sl + "/" + CurrntJoint[i].tl + "/" + CurrntJoint[i].sr + "/" + CurrntJoint[i].tr + "/";
                if (SymbolBatch[i][jField].Used || str.Contains("/" + iNumber + "/"))
                    continue;

                SymbolBatch[i][jField].SymbolName = "LINE_VER";
                SymbolBatch[i][jField].JntNumber = iNumber;
                SymbolBatch[i][jField].Used = true;
            }
        }

        /// <summary>
        /// Copies a record into WSubrecords with numbers as strings: sq with two decimals, and
        /// joint fields through ToString, so a zero joint number becomes "0". check starts false
        /// for the grouping pass.
        /// </summary>
        WSubrecords ConvertSubList(WireSubRecordDX sub)
        {
            var data = new WSubrecords
            {
                cir_no = sub.cir_no,
                w_name = sub.w_name,
                sq = sub.sq.ToString("0.00"),
                color = sub.color,
                dim = sub.dim.ToString(),
                fstrip = sub.fstrip.ToString(),
                tstrip = sub.tstrip.ToString(),
                fpc = sub.fpc,
                ftml = sub.ftml,
                ftml2 = sub.ftml2,
                ftml3 = sub.ftml3,
                ttml = sub.ttml,
                ttml2 = sub.ttml2,
                ttml3 = sub.ttml3,
                tpc = sub.tpc,
                fpc1 = sub.fpc1,
                fpc2 = sub.fpc2,
                fpc3 = sub.fpc3,
                fpc4 = sub.fpc4,
                fpc5 = sub.fpc5,
                tpc1 = sub.tpc1,
                tpc2 = sub.tpc2,
                tpc3 = sub.tpc3,
                tpc4 = sub.tpc4,
                tpc5 = sub.tpc5,
                l_c_id = sub.l_c_id,
                l_c_loc = sub.l_c_loc,
                r_c_id = sub.r_c_id,
                r_c_loc = sub.r_c_loc,
                mdim1 = sub.mdim1.ToString(),
                mdim2 = sub.mdim2.ToString(),
                mdim3 = sub.mdim3.ToString(),
                mdim4 = sub.mdim4.ToString(),
                tw = sub.tw,
                sl = sub.sl.ToString(),
                sr = sub.sr.ToString(),
                m1 = sub.m1.ToString(),
                m2 = sub.m2.ToString(),
                m3 = sub.m3.ToString(),
                m4 = sub.m4.ToString(),
                tl = sub.tl.ToString(),
                tr = sub.tr.ToString(),
                check = false,
                CompNumber = ""
            };

            return data;
        }


        #region Define MSymbol

        /// <summary>
        /// Serves both as a grid slot in SymbolBatch and as a joint record in JPnt. Every member
        /// starts empty, zero or false, so a new instance is an unused blank slot.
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


            public string JntNumber { get; set; }
            public string JntMain { get; set; }
            public string JntTerminal { get; set; }
            public string JntType { get; set; }
            public string BranchWay { get; set; }
            public List<string> JntPc { get; set; }
            public List<SldCoreList> SldCore { get; set; }
            public string MiddleStrip { get; set; }
            public string SymbolName { get; set; }
            public string WireMaterial { get; set; }
            public string WireName { get; set; }
            /// <summary>
            /// Column of the joint or symbol; 0 means not yet placed.
            /// </summary>
            public int JField { get; set; }
            public string jDirection { get; set; }
            public string Location { get; set; }
            /// <summary>
            /// True once a slot holds a symbol or line; the vertical and horizontal fills skip used
            /// slots.
            /// </summary>
            public bool Used { get; set; }
            public List<string> JntLeftWireList { get; set; }
            public List<string> JntRightWireList { get; set; }
            /// <summary>
            /// True for symbols written on the joint's main row; when such a symbol is shifted, its
            /// new column is written back to JPnt.
            /// </summary>
            public bool currntFld { get; set; }

            public string tw { get; set; }
        }
        #endregion

        #region MiddleStrip

        /// <summary>
        /// A middle joint with "[n]" markers of the end joints on its left and right in the row
        /// that named them.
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
        }

        #endregion

        #region Twist_Core
        /// <summary>
        /// A tw value and the circuit text collected for that twist group.
        /// </summary>
        public class TwistList
        {

            public TwistList()
            {
                tw = ""; wires = "";
            }

            public string tw { get; set; }
            public string wires { get; set; }
        }
        #endregion




    }
}
