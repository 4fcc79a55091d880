/*
 * Turns a list of wire sub-records into grids of joint drawing symbols, with one grid for each
 * group of connected circuits. Create first copies terminal and part-code values from each record
 * whose cir_no contains CrimpHelper.SthChar into the record with CrimpHelper.SldChar in its place.
 * It then converts the remaining rows to string-typed WSubrecords, records twist groups, and
 * registers each joint number once as an MSymbol in JPnt together with its branch wires. Next it
 * grows groups of rows that share joints or a tw value, and for each group that needs a drawing it
 * sets CurrntJoint and a fresh SymbolBatch and calls SymbolLayout. SymbolLayout picks a direction
 * per row and calls the Joint* methods, which move the shared column cursor CrntField, while
 * FindLocation, WriteSymbol and MoveLeftAll/MoveRightAll keep each joint's column (JField) aligned
 * across rows. Nearly all state sits in private fields, so SymbolLayout depends on the
 * CurrntJoint, JPnt and SymbolBatch that Create sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;

namespace CircuitDesignPresentor.Create.MFGCrimp
{
    /// <summary>
    /// The builder keeps its state in fields: each Create call rebuilds WCoreList, TWCoreList and
    /// JPnt, and every group it lays out replaces SymbolBatch, CurrntJoint and the row and cursor
    /// fields.
    /// </summary>
    public class CrimpDiagramBuilder
    {
        public Dictionary<string, IEnumerable<IFigure>> AllFigures = new Dictionary<string, IEnumerable<IFigure>>();

        /// <summary>
        /// Keeps a reference to the caller's list rather than a copy; Create reads it several times
        /// and assigns merged terminal and part-code values to records it finds in it.
        /// </summary>
        public CrimpDiagramBuilder(List<WireSubRecordDX> subList, string pNumberRev)
        {
            _mSubList = subList;
            partNumberRev = pNumberRev;
        }

        /// <summary>
        /// Runs in passes that each depend on the one before: merge paired records, convert and
        /// filter, register joints, classify branches, then group rows and lay out each group. The
        /// branch pass needs JPnt complete, and the grouping pass relies on check flags that start
        /// false in ConvertSubList.
        /// </summary>
        public void Create()
        {
            // Rows that survive conversion and filtering; every later pass, including the row
            // order of each drawing, follows the order of this list.
            var subListTemp = new List<WSubrecords>();
            WCoreList = new List<WSubrecords>();
            TWCoreList = new List<TwistList>();
            // Bracketed twist numbers already scanned, e.g. "[3][3][7]"; the brackets keep "[1]"
            // from matching inside "[12]", and repeated tokens do no harm because only Contains is
            // used.
            string twistName = "";
            // cir_no values of the SthChar records that were merged into a counterpart; the
            // conversion pass skips them, while SthChar records without a counterpart stay in.
            List<string> sldList = new List<string>();
            foreach (var dSubList in _mSubList.Where(s => s.cir_no.Contains(CrimpHelper.SthChar)))
            {
                // The counterpart name is the same cir_no with CrimpHelper.SthChar replaced by
                // CrimpHelper.SldChar; if several records carry that name, First takes the
                // earliest.
                string sldWireName = dSubList.cir_no.Replace(CrimpHelper.SthChar, CrimpHelper.SldChar);
                WireSubRecordDX JmSubList = _mSubList.Any(s => s.cir_no.Equals(sldWireName)) ? _mSubList.First(s => s.cir_no.Equals(sldWireName)) : null;
                if (JmSubList == null) continue;

                // Listed only after a counterpart is found, so an unmatched record is still
                // converted later.
                sldList.Add(dSubList.cir_no);

                // Collect the non-empty ttml* and tpc* values in slot order before writing them
                // into the counterpart.
                List<string> ftmlList = new List<string>();
                List<string> ftpcList = new List<string>();
                if (!string.IsNullOrEmpty(dSubList.ttml)) ftmlList.Add(dSubList.ttml);
                if (!string.IsNullOrEmpty(dSubList.ttml2)) ftmlList.Add(dSubList.ttml2);
                if (!string.IsNullOrEmpty(dSubList.ttml3)) ftmlList.Add(dSubList.ttml3);
                if (!string.IsNullOrEmpty(dSubList.tpc)) ftpcList.Add(dSubList.tpc);
                if (!string.IsNullOrEmpty(dSubList.tpc1)) ftpcList.Add(dSubList.tpc1);
                if (!string.IsNullOrEmpty(dSubList.tpc2)) ftpcList.Add(dSubList.tpc2);
                if (!string.IsNullOrEmpty(dSubList.tpc3)) ftpcList.Add(dSubList.tpc3);
                if (!string.IsNullOrEmpty(dSubList.tpc4)) ftpcList.Add(dSubList.tpc4);
                if (!string.IsNullOrEmpty(dSubList.tpc5)) ftpcList.Add(dSubList.tpc5);

                // Each value goes into the counterpart's first empty slot, and a value that finds
                // no free slot is dropped. Example: source ttml "A", ttml2 "B" and a target with
                // ttml "X" and empty ttml2, ttml3 give target ttml2 "A" and ttml3 "B".
                foreach (var s in ftmlList)
                {
                    if (string.IsNullOrEmpty(JmSubList.ttml)) JmSubList.ttml = s;
                    else if (string.IsNullOrEmpty(JmSubList.ttml2)) JmSubList.ttml2 = s;
                    else if (string.IsNullOrEmpty(JmSubList.ttml3)) JmSubList.ttml3 = s;
                }
                foreach (var s in ftpcList)
                {
                    if (string.IsNullOrEmpty(JmSubList.tpc)) JmSubList.tpc = s;
                    else if (string.IsNullOrEmpty(JmSubList.tpc1)) JmSubList.tpc1 = s;
                    else if (string.IsNullOrEmpty(JmSubList.tpc2)) JmSubList.tpc2 = s;
                    else if (string.IsNullOrEmpty(JmSubList.tpc3)) JmSubList.tpc3 = s;
                    else if (string.IsNullOrEmpty(JmSubList.tpc4)) JmSubList.tpc4 = s;
                    else if (string.IsNullOrEmpty(JmSubList.tpc5)) JmSubList.tpc5 = s;
                }

                ftmlList = new List<string>();
                ftpcList = new List<string>();
                if (!string.IsNullOrEmpty(dSubList.ftml)) ftmlList.Add(dSubList.ftml);
                if (!string.IsNullOrEmpty(dSubList.ftml2)) ftmlList.Add(dSubList.ftml2);
                if (!string.IsNullOrEmpty(dSubList.ftml3)) ftmlList.Add(dSubList.ftml3);
                if (!string.IsNullOrEmpty(dSubList.fpc)) ftpcList.Add(dSubList.fpc);
                if (!string.IsNullOrEmpty(dSubList.fpc1)) ftpcList.Add(dSubList.fpc1);
                if (!string.IsNullOrEmpty(dSubList.fpc2)) ftpcList.Add(dSubList.fpc2);
                if (!string.IsNullOrEmpty(dSubList.fpc3)) ftpcList.Add(dSubList.fpc3);
                if (!string.IsNullOrEmpty(dSubList.fpc4)) ftpcList.Add(dSubList.fpc4);
                if (!string.IsNullOrEmpty(dSubList.fpc5)) ftpcList.Add(dSubList.fpc5);

                foreach (var s in ftmlList)
                {
                    if (string.IsNullOrEmpty(JmSubList.ftml)) JmSubList.ftml = s;
                    else if (string.IsNullOrEmpty(JmSubList.ftml2)) JmSubList.ftml2 = s;
                    else if (string.IsNullOrEmpty(JmSubList.ftml3)) JmSubList.ftml3 = s;
                }
                foreach (var s in ftpcList)
                {
                    if (string.IsNullOrEmpty(JmSubList.fpc)) JmSubList.fpc = s;
                    else if (string.IsNullOrEmpty(JmSubList.fpc1)) JmSubList.fpc1 = s;
                    else if (string.IsNullOrEmpty(JmSubList.fpc2)) JmSubList.fpc2 = s;
                    else if (string.IsNullOrEmpty(JmSubList.fpc3)) JmSubList.fpc3 = s;
                    else if (string.IsNullOrEmpty(JmSubList.fpc4)) JmSubList.fpc4 = s;
                    else if (string.IsNullOrEmpty(JmSubList.fpc5)) JmSubList.fpc5 = s;
                }
            }


            // Second pass: convert each remaining record, build the twist-group list, default
            // joint numbers to "0", and keep only rows that carry a joint or a tw value.
            foreach (WireSubRecordDX subList in _mSubList)
            {
                if (sldList.Contains(subList.cir_no)) continue;

                WSubrecords wSubRecord = this.ConvertSubList(subList);
                // The group for a tw value is built only while its bracketed token is absent from
                // twistName; tokens are added as members are scanned.
                if (!twistName.Contains("[" + subList.tw + "]"))
                {
                    String cList = "";

                    foreach (var ee in _mSubList.Where(sl => sl.tw.Equals(subList.tw)))
                    {
                        // One member flagged by CrimpHelper.isSpecialWire, or whose w_name
                        // contains "PRET", clears cList and stops the scan, so no TwistList is
                        // made for that tw and isTwistCore reports false for it.
                        if (CrimpHelper.isSpecialWire(ee.cir_no) || ee.w_name.Contains("PRET"))
                        {
                            cList = "";
                            break;
                        }
                        if (!string.IsNullOrEmpty(cList)) cList = cList + "," + subList.cir_no;
                        else cList = subList.cir_no;

                        twistName = twistName + "[" + subList.tw + "]";
                    }

                    // Only twist groups whose members all passed the check are recorded;
                    // isTwistCore later uses this list to decide whether symbols show tw.
                    if (!string.IsNullOrEmpty(cList))
                    {
                        TwistList tlist = new TwistList();
                        tlist.tw = subList.tw;
                        tlist.wires = cList;
                        TWCoreList.Add(tlist);
                    }
                }

                if (wSubRecord == null) continue;

                // Empty joint fields become "0", which every later pass treats as meaning no
                // joint.
                if (string.IsNullOrEmpty(wSubRecord.sl)) wSubRecord.sl = "0";
                if (string.IsNullOrEmpty(wSubRecord.sr)) wSubRecord.sr = "0";
                if (string.IsNullOrEmpty(wSubRecord.tl)) wSubRecord.tl = "0";
                if (string.IsNullOrEmpty(wSubRecord.tr)) wSubRecord.tr = "0";
                if (string.IsNullOrEmpty(wSubRecord.m1)) wSubRecord.m1 = "0";
                if (string.IsNullOrEmpty(wSubRecord.m2)) wSubRecord.m2 = "0";
                if (string.IsNullOrEmpty(wSubRecord.m3)) wSubRecord.m3 = "0";
                if (string.IsNullOrEmpty(wSubRecord.m4)) wSubRecord.m4 = "0";

                // Rows with no joint and no tw are dropped. After the defaults each of the eight
                // fields is non-empty, and eight non-empty strings can only join into eight
                // characters when each is one character, so the test holds exactly when all eight
                // are "0".
                if ((wSubRecord.sl + wSubRecord.sr + wSubRecord.tl + wSubRecord.tr + wSubRecord.m1 + wSubRecord.m2 + wSubRecord.m3 + wSubRecord.m4) == "00000000" && string.IsNullOrEmpty(wSubRecord.tw)) continue;
                // Twisted rows are kept even without a joint, so grouping by tw can still reach
                // them.
                subListTemp.Add(wSubRecord);
                // Only rows with a tw value go into WCoreList, which SldSideTml and
                // JointSl/JointSr search for core data.
                if (string.IsNullOrEmpty(wSubRecord.tw)) continue;
                // A missing end terminal is taken from the first raw record that uses the same tl
                // (or tr) number with a terminal; FindDblTml returns "" for number 0 or when
                // nothing matches.
                if (string.IsNullOrEmpty(wSubRecord.ftml)) wSubRecord.ftml = FindDblTml(subList.tl);
                if (string.IsNullOrEmpty(wSubRecord.ttml)) wSubRecord.ttml = FindDblTml(subList.tr);
                WCoreList.Add(wSubRecord);
            }

            // crJntNo is shared by all eight joint fields, so each joint number gets exactly one
            // MSymbol in JPnt, whichever field names it first.
            string crJntNo = "";
            JPnt = new List<MSymbol>();

            foreach (WSubrecords wSubRecord in subListTemp)
            {
                // sl joint: created on first sight, after which every row naming it adds its data.
                // A cir_no containing CrimpHelper.SldChar sets the type to "Shield" and
                // MiddleStrip to fstrip, and the last such row wins.
                if (wSubRecord.sl != "0")
                {
                    if (!crJntNo.Contains("[" + wSubRecord.sl + "]"))
                    {
                        crJntNo = crJntNo + "[" + wSubRecord.sl + "]";
                        var wsl = new MSymbol() { JntNumber = wSubRecord.sl, JntMain = wSubRecord.cir_no };
                        if (wSubRecord.cir_no.Contains(CrimpHelper.SldChar)) wsl.MiddleStrip = wSubRecord.fstrip;
                        JPnt.Add(wsl);
                    }

                    foreach (var jntPoint in JPnt.Where(t1 => t1.JntNumber.Equals(wSubRecord.sl)))
                    {
                        if (wSubRecord.cir_no.Contains(CrimpHelper.SldChar))
                        {
                            jntPoint.JntType = "Shield";
                            jntPoint.MiddleStrip = wSubRecord.fstrip;
                        }

                        // A row without ftml adds neither a terminal nor part codes. Otherwise its
                        // terminal replaces the previous one, "USM" sets the type, and fpc..fpc3
                        // are appended, so part codes from several rows accumulate with duplicates
                        // kept; fpc4 and fpc5 are not used here.
                        if (string.IsNullOrEmpty(wSubRecord.ftml)) continue;
                        jntPoint.JntTerminal = wSubRecord.ftml;
                        if (wSubRecord.ftml.Equals("USM")) jntPoint.JntType = "USM";
                        if (!string.IsNullOrEmpty(wSubRecord.fpc)) jntPoint.JntPc.Add(wSubRecord.fpc);
                        if (!string.IsNullOrEmpty(wSubRecord.fpc1)) jntPoint.JntPc.Add(wSubRecord.fpc1);
                        if (!string.IsNullOrEmpty(wSubRecord.fpc2)) jntPoint.JntPc.Add(wSubRecord.fpc2);
                        if (!string.IsNullOrEmpty(wSubRecord.fpc3)) jntPoint.JntPc.Add(wSubRecord.fpc3);
                    }
                }
                // Same as the sl case for sr, using tstrip, ttml and tpc..tpc3.
                if (wSubRecord.sr != "0")
                {
                    if (!crJntNo.Contains("[" + wSubRecord.sr + "]"))
                    {
                        crJntNo = crJntNo + "[" + wSubRecord.sr + "]";
                        var wsl = new MSymbol() { JntNumber = wSubRecord.sr, JntMain = wSubRecord.cir_no };
                        if (wSubRecord.cir_no.Contains(CrimpHelper.SldChar)) wsl.MiddleStrip = wSubRecord.tstrip;
                        JPnt.Add(wsl);
                    }
                    foreach (var jntPoint in JPnt.Where(t1 => t1.JntNumber.Equals(wSubRecord.sr)))
                    {
                        if (wSubRecord.cir_no.Contains(CrimpHelper.SldChar))
                        {
                            jntPoint.JntType = "Shield";
                            jntPoint.MiddleStrip = wSubRecord.tstrip;
                        }

                        if (string.IsNullOrEmpty(wSubRecord.ttml)) continue;
                        jntPoint.JntTerminal = wSubRecord.ttml;
                        if (wSubRecord.ttml.Equals("USM")) jntPoint.JntType = "USM";
                        if (!string.IsNullOrEmpty(wSubRecord.tpc)) jntPoint.JntPc.Add(wSubRecord.tpc);
                        if (!string.IsNullOrEmpty(wSubRecord.tpc1)) jntPoint.JntPc.Add(wSubRecord.tpc1);
                        if (!string.IsNullOrEmpty(wSubRecord.tpc2)) jntPoint.JntPc.Add(wSubRecord.tpc2);
                        if (!string.IsNullOrEmpty(wSubRecord.tpc3)) jntPoint.JntPc.Add(wSubRecord.tpc3);
                    }
                }

                // Double-terminal joints (tl, tr) take their terminal and part codes only from the
                // first row that names them; later rows add nothing.
                if (wSubRecord.tl != "0")
                {
                    if (!crJntNo.Contains("[" + wSubRecord.tl + "]"))
                    {
                        crJntNo = crJntNo + "[" + wSubRecord.tl + "]";
                        var wsl = new MSymbol() { JntNumber = wSubRecord.tl, JntMain = wSubRecord.cir_no, JntTerminal = wSubRecord.ftml };
                        if (!string.IsNullOrEmpty(wSubRecord.fpc)) wsl.JntPc.Add(wSubRecord.fpc);
                        if (!string.IsNullOrEmpty(wSubRecord.fpc1)) wsl.JntPc.Add(wSubRecord.fpc1);
                        if (!string.IsNullOrEmpty(wSubRecord.fpc2)) wsl.JntPc.Add(wSubRecord.fpc2);
                        if (!string.IsNullOrEmpty(wSubRecord.fpc3)) wsl.JntPc.Add(wSubRecord.fpc3);
                        JPnt.Add(wsl);
                    }
                }
                if (wSubRecord.tr != "0")
                {
                    if (!crJntNo.Contains("[" + wSubRecord.tr + "]"))
                    {
                        crJntNo = crJntNo + "[" + wSubRecord.tr + "]";
                        var wsl = new MSymbol() { JntNumber = wSubRecord.tr, JntMain = wSubRecord.cir_no, JntTerminal = wSubRecord.ttml };
                        if (!string.IsNullOrEmpty(wSubRecord.tpc)) wsl.JntPc.Add(wSubRecord.tpc);
                        if (!string.IsNullOrEmpty(wSubRecord.tpc1)) wsl.JntPc.Add(wSubRecord.tpc1);
                        if (!string.IsNullOrEmpty(wSubRecord.tpc2)) wsl.JntPc.Add(wSubRecord.tpc2);
                        if (!string.IsNullOrEmpty(wSubRecord.tpc3)) wsl.JntPc.Add(wSubRecord.tpc3);
                        JPnt.Add(wsl);
                    }
                }

                // Middle joints: the first row creates the point, and each later row naming the
                // number overwrites JntMain and MiddleStrip, even when the point was created from
                // an sl or sr field, so the last row in subListTemp order wins.
                if (wSubRecord.m1 != "0")
                {
                    if (!crJntNo.Contains("[" + wSubRecord.m1 + "]"))
                    {
                        crJntNo = crJntNo + "[" + wSubRecord.m1 + "]";
                        var wsl = new MSymbol() { JntNumber = wSubRecord.m1, JntMain = wSubRecord.cir_no, MiddleStrip = wSubRecord.mdim1 };
                        JPnt.Add(wsl);
                    }
                    else
                    {
                        foreach (var jntPoint in JPnt.Where(t1 => t1.JntNumber.Equals(wSubRecord.m1)))
                        {
                            jntPoint.JntMain = wSubRecord.cir_no;
                            jntPoint.MiddleStrip = wSubRecord.mdim1;
                            break;
                        }
                    }
                }
                if (wSubRecord.m2 != "0")
                {
                    if (!crJntNo.Contains("[" + wSubRecord.m2 + "]"))
                    {
                        crJntNo = crJntNo + "[" + wSubRecord.m2 + "]";
                        var wsl = new MSymbol() { JntNumber = wSubRecord.m2, JntMain = wSubRecord.cir_no, MiddleStrip = wSubRecord.mdim2 };
                        JPnt.Add(wsl);
                    }
                    else
                    {
                        foreach (var jntPoint in JPnt.Where(t1 => t1.JntNumber.Equals(wSubRecord.m2)))
                        {
                            jntPoint.JntMain = wSubRecord.cir_no;
                            jntPoint.MiddleStrip = wSubRecord.mdim2;
                            break;
                        }
                    }
                }
                if (wSubRecord.m3 != "0")
                {
                    if (!crJntNo.Contains("[" + wSubRecord.m3 + "]"))
                    {
                        crJntNo = crJntNo + "[" + wSubRecord.m3 + "]";
                        var wsl = new MSymbol() { JntNumber = wSubRecord.m3, JntMain = wSubRecord.cir_no, MiddleStrip = wSubRecord.mdim3 };
                        JPnt.Add(wsl);
                    }
                    else
                    {
                        foreach (var jntPoint in JPnt.Where(t1 => t1.JntNumber.Equals(wSubRecord.m3)))
                        {
                            jntPoint.JntMain = wSubRecord.cir_no;
                            jntPoint.MiddleStrip = wSubRecord.mdim3;
                            break;
                        }
                    }
                }
                if (wSubRecord.m4 != "0")
                {
                    if (!crJntNo.Contains("[" + wSubRecord.m4 + "]"))
                    {
                        crJntNo = crJntNo + "[" + wSubRecord.m4 + "]";
                        var wsl = new MSymbol() { JntNumber = wSubRecord.m4, JntMain = wSubRecord.cir_no, MiddleStrip = wSubRecord.mdim4 };
                        JPnt.Add(wsl);
                    }
                    else
                    {
                        foreach (var jntPoint in JPnt.Where(t1 => t1.JntNumber.Equals(wSubRecord.m4)))
                        {
                            jntPoint.JntMain = wSubRecord.cir_no;
                            jntPoint.MiddleStrip = wSubRecord.mdim4;
                            break;
                        }
                    }
                }
            }

            // Classifies each joint's branches, counting only sl and sr: a row whose sl is the
            // joint leaves it to the right and goes into JntRightWireList, and a row whose sr is
            // the joint goes into JntLeftWireList.
            foreach (var jntPnt in JPnt)
            {
                bool isDirectLinerHor = false;
                bool isMainCircuit = false;
                bool mainOk = false;
                string doublDir = "";
                foreach (var subRec in subListTemp)
                {
                    // isMainCircuit stays true once the JntMain row has been passed, so the result
                    // depends on row order: branches after the main row set mainOk, and branches
                    // before it set isDirectLinerHor.
                    if (jntPnt.JntMain == subRec.cir_no) isMainCircuit = true;
                    else
                    {
                        if (jntPnt.JntNumber == subRec.sl)
                        {
                            jntPnt.JntRightWireList.Add(subRec.cir_no);
                            doublDir = "R";
                            if (isMainCircuit) mainOk = true;
                            if (!isMainCircuit) isDirectLinerHor = true;
                        }
                        if (jntPnt.JntNumber == subRec.sr)
                        {
                            jntPnt.JntLeftWireList.Add(subRec.cir_no);
                            doublDir = "L";
                            if (isMainCircuit) mainOk = true;
                            if (!isMainCircuit) isDirectLinerHor = true;
                        }
                    }
                }
                // Example: the main row first, then one row whose sl is the joint, gives "DR"; the
                // same row placed before the main row gives "UR"; branches on both sides of the
                // main row give "M"; with no branch BranchWay stays "". doublDir keeps the side of
                // the last branch seen.
                if (mainOk && isDirectLinerHor) jntPnt.BranchWay = "M";
                else if (mainOk) jntPnt.BranchWay = "D" + doublDir;
                else if (isDirectLinerHor) jntPnt.BranchWay = "U" + doublDir;
            }

            // Grows a connected group from each joint: crJ collects bracketed joint numbers plus
            // "[T<tw>]" tokens, and a row joins when any of its joints or its tw token is already
            // in crJ.
            foreach (var jntPoint in JPnt)
            {
                var crJ = "[" + jntPoint.JntNumber + "]";
                int circuitCount = 0;
                for (int i = 0; i < subListTemp.Count; i++)
                {
                    var subRec = subListTemp[i];
                    // && binds tighter than ||, so a row is skipped when it shares nothing with
                    // crJ or when its check flag is already set.
                    if (!crJ.Contains("[" + subRec.sl + "]") && !crJ.Contains("[" + subRec.sr + "]")
                        && !crJ.Contains("[" + subRec.tl + "]") && !crJ.Contains("[" + subRec.tr + "]")
                        && !crJ.Contains("[" + subRec.m1 + "]") && !crJ.Contains("[" + subRec.m2 + "]")
                        && !crJ.Contains("[" + subRec.m3 + "]") && !crJ.Contains("[" + subRec.m4 + "]")
                        && !crJ.Contains("[T" + subRec.tw + "]") || subRec.check)
                        continue;
                    if (!crJ.Contains("[" + subRec.sl + "]") && subRec.sl != "0") crJ = crJ + "[" + subRec.sl + "]";
                    if (!crJ.Contains("[" + subRec.sr + "]") && subRec.sr != "0") crJ = crJ + "[" + subRec.sr + "]";
                    if (!crJ.Contains("[" + subRec.tl + "]") && subRec.tl != "0") crJ = crJ + "[" + subRec.tl + "]";
                    if (!crJ.Contains("[" + subRec.tr + "]") && subRec.tr != "0") crJ = crJ + "[" + subRec.tr + "]";
                    if (!crJ.Contains("[" + subRec.m1 + "]") && subRec.m1 != "0") crJ = crJ + "[" + subRec.m1 + "]";
                    if (!crJ.Contains("[" + subRec.m2 + "]") && subRec.m2 != "0") crJ = crJ + "[" + subRec.m2 + "]";
                    if (!crJ.Contains("[" + subRec.m3 + "]") && subRec.m3 != "0") crJ = crJ + "[" + subRec.m3 + "]";
                    if (!crJ.Contains("[" + subRec.m4 + "]") && subRec.m4 != "0") crJ = crJ + "[" + subRec.m4 + "]";
                    if (!crJ.Contains("[T" + subRec.tw + "]") && subRec.tw != "") crJ = crJ + "[T" + subRec.tw + "]";

                    // check stays set across joints, so each row belongs to the first group that
                    // reaches it. Setting i to -1 restarts the scan at row 0, because a newly
                    // added number can connect rows already passed. Example: start "[5]"; row A
                    // with sl 5 and sr 7 adds "[7]"; the rescan then finds row B with sl 7.
                    subRec.check = true;
                    circuitCount++;
                    i = -1;
                }
                // A joint whose rows were all claimed by an earlier group adds nothing and is
                // skipped, so each group is laid out once.
                if (circuitCount == 0) continue;
                // Every row touching the group, in subListTemp order; its index in this list
                // becomes its row number in SymbolBatch and in all row variables.
                CurrntJoint = subListTemp.Where(dd => crJ.Contains("[" + dd.sl + "]") || crJ.Contains("[" + dd.sr + "]")
                            || crJ.Contains("[" + dd.tl + "]") || crJ.Contains("[" + dd.tr + "]") || crJ.Contains("[" + dd.m1 + "]")
                            || crJ.Contains("[" + dd.m2 + "]") || crJ.Contains("[" + dd.m3 + "]") || crJ.Contains("[" + dd.m4 + "]")
                            || crJ.Contains("[T" + dd.tw + "]")).ToList();
                // A group is drawn only if some row has an sl or sr joint or the rows hold at
                // least two distinct double-terminal numbers. Example: two rows that both have tl
                // 3 and no other end joint give doubleCheck ["3"] and are skipped, as are groups
                // with only middle joints.
                var doubleCheck = new List<string>();
                bool needLayout = false;
                foreach (var cj in CurrntJoint)   // Crimp Joint Book에 표기하기 위한 double Check
                {
                    if (cj.tl != "0" && !doubleCheck.Contains(cj.tl)) doubleCheck.Add(cj.tl);
                    if (cj.tr != "0" && !doubleCheck.Contains(cj.tr)) doubleCheck.Add(cj.tr);
                    if (doubleCheck.Count > 1 || cj.sl != "0" || cj.sr != "0")
                    {
                        needLayout = true;
                        break;
                    }
                }
                if (!needLayout) continue;
                // A new grid for each group; SymbolLayout fills it from CurrntJoint and JPnt.
                SymbolBatch = new Dictionary<double, List<MSymbol>>();
                SymbolLayout();
            }
        }

        /// <summary>
        /// Finds a terminal for a double-terminal number by scanning the raw records in order: the
        /// first record whose tl equals the number and has an ftml, or whose tr equals it and has a
        /// ttml, supplies the value.
        /// </summary>
        private string FindDblTml(int jntNo)
        {
            if (jntNo == 0) return "";
            foreach (WireSubRecordDX subList in _mSubList)
            {
                if (subList.tl.Equals(jntNo) && !string.IsNullOrEmpty(subList.ftml))
                {
                    return subList.ftml;
                }
                if (subList.tr.Equals(jntNo) && !string.IsNullOrEmpty(subList.ttml))
                {
                    return subList.ttml;
                }
            }
            return "";
        }

        /// <summary>
        /// Lays out the group in CurrntJoint. It builds an empty 25-column row per record and notes
        /// the m1 joints with their end joints, then walks the rows choosing a direction and
        /// calling the Joint* methods, and finally fills the gaps with line symbols.
        /// </summary>
        public void SymbolLayout()
        {
            // CjNumber lists the bracketed numbers of joints already drawn in this group; the
            // direction choice below reads it.
            CjNumber = "";
            for (int j = 0; j < CurrntJoint.Count; j++)
            {
                var msymbolList = new List<MSymbol>();
                // Columns run 0..24; writing outside that range throws.
                for (int i = 0; i < 25; i++)
                {
                    var mun = new MSymbol();
                    msymbolList.Add(mun);
                }
                SymbolBatch.Add(j, msymbolList);
            }
            string prevJnt = "";
            // Drawing starts at column 12, the middle of the 25 columns.
            CrntField = 12;
            MiddleJoint = new List<MstripJnt>();
            // For each row with an m1 joint and at least one end joint, records which end joints
            // lie left (sl, tl) and right (sr, tr) of it; FindLocation uses this to keep an
            // unplaced end joint on its side of a middle joint that is already placed.
            foreach (var crJnt in CurrntJoint)
            {
                if (crJnt.m1 == "0" || (crJnt.sl == "0" && crJnt.tl == "0" && crJnt.sr == "0" && crJnt.tr == "0")) continue;

                MstripJnt mJnt = new MstripJnt() { MjntMiddle = crJnt.m1 };
                if (crJnt.sl != "0") mJnt.MjntLeft = mJnt.MjntLeft + "[" + crJnt.sl + "]";
                if (crJnt.tl != "0") mJnt.MjntLeft = mJnt.MjntLeft + "[" + crJnt.tl + "]";
                if (crJnt.sr != "0") mJnt.MjntRight = mJnt.MjntRight + "[" + crJnt.sr + "]";
                if (crJnt.tr != "0") mJnt.MjntRight = mJnt.MjntRight + "[" + crJnt.tr + "]";
                MiddleJoint.Add(mJnt);
            }

            for (int i = 0; i < CurrntJoint.Count; i++)
            {
                var cj = CurrntJoint[i];
                // Rows with none of sl, tl, m1, sr and tr are skipped; m2..m4 alone do not draw a
                // row.
                if (cj.sl + cj.tl + cj.m1 + cj.sr + cj.tr == "00000") continue;

                turnBack = false;   //방향이 자동으로 바뀌는 것을 방지하기 위해 Turnback을 False로 다시 설정해준다.
                // TwistCore decides whether the symbols made for this row carry its tw.
                TwistCore = isTwistCore(cj.tw);

                // The cursor returns to column 12 on the first row and whenever lnk_ind differs
                // from the previous row's.
                if (prevJnt == "") CrntField = 12;
                if (!prevJnt.Equals(cj.lnk_ind)) CrntField = 12;
                prevJnt = cj.lnk_ind;

                // Both ends already drawn: the direction is "twoway", and turnBack is set when the
                // placed left joint sits in a higher column than the placed right one, so the row
                // is drawn mirrored. Example: left joint at 14 and right joint at 10 give turnBack
                // true.
                if ((CjNumber.Contains("[" + cj.sl + "]") || CjNumber.Contains("[" + cj.tl + "]")) &&
                    (CjNumber.Contains("[" + cj.sr + "]") || CjNumber.Contains("[" + cj.tr + "]")))
                {
                    JDirection = "twoway";
                    var leftNo = cj.sl != "0" ? cj.sl : cj.tl;
                    var rightNo = cj.sr != "0" ? cj.sr : cj.tr;
                    int leftJField = 0;
                    int rightJField = 0;
                    // JPnt holds one point per number, so each loop runs at most once, and a
                    // number that is not found leaves 0.
                    foreach (var jntPoint in JPnt.Where(vjntPoint => leftNo.Equals(vjntPoint.JntNumber)))
                    {
                        leftJField = jntPoint.JField;
                    }
                    foreach (var jntPoint in JPnt.Where(vjntPoint => rightNo.Equals(vjntPoint.JntNumber)))
                    {
                        rightJField = jntPoint.JField;
                    }
                    turnBack = leftJField > rightJField ? true : false;
                }
                else if (CjNumber.Contains("[" + cj.sl + "]") || CjNumber.Contains("[" + cj.tl + "]"))
                {
                    // Only the left end is placed: draw rightward from it. The next branch is the
                    // same case for the right end.
                    JDirection = "right";
                }
                else if (CjNumber.Contains("[" + cj.sr + "]") || CjNumber.Contains("[" + cj.tr + "]"))
                {
                    JDirection = "left";
                }
                else if (CjNumber.Equals("") && cj.m1 != "0")
                {
                    // First drawn row of the group with an m1 joint: go right if it has a left
                    // end, left if it has only a right end, otherwise "middle".
                    JDirection = cj.sl != "0" || cj.tl != "0" ? "right"
                               : cj.sr != "0" || cj.tr != "0" ? "left" : "middle";
                }
                else if (CjNumber.Contains("[" + cj.m1 + "]") || CjNumber.Contains("[" + cj.m2 + "]"))
                {
                        // A middle joint is already drawn: CrntSymbol still holds the joint point
                        // that FindLocation resolved last, from an earlier row, and its right-wire
                        // count picks the direction.
                        JDirection = CrntSymbol.JntRightWireList.Count == 0 ? "right" : "left";
                }
                else if (cj.sr != "0" || cj.tr != "0")
                {
                    // Nothing drawn yet: a row with a right end draws leftward, and any other row
                    // draws rightward.
                    JDirection = "left";
                }
                else
                {
                    JDirection = "right";
                }

                VTwoway = (cj.sl != "0" || cj.tl != "0") && (cj.sr != "0" || cj.tr != "0");
                // Allows one circuit label per row; the Joint* methods clear the flag once a
                // symbol carries the cir_no and description.
                writeCirInfo = true;
                // Each case fixes the order of the Joint* calls, and since every call moves
                // CrntField, the order decides which joint ends up left of which. JDirection is
                // reset between calls because WriteSymbol and the Joint* methods read it.
                switch (JDirection)
                {
                    // Leftward: right ends first, then middle joints from m4 down, then left ends.
                    case "left":
                        JointSr(cj, i);
                        JointTr(cj, i);
                        JointM4(cj, i);
                        JointM3(cj, i);
                        JointM2(cj, i);
                        JointM1(cj, i);
                        JointSl(cj, i);
                        JointTl(cj, i);
                        break;

                    // Rightward: left ends, middle joints m1..m4, then right ends.
                    case "right":
                        JointSl(cj, i);
                        JointTl(cj, i);
                        JointM1(cj, i); 
                        JointM2(cj, i);
                        JointM3(cj, i);
                        JointM4(cj, i);
                        JointSr(cj, i);
                        JointTr(cj, i);
                        break;

                    // Middle joints are drawn rightward, then the left ends with JDirection "left"
                    // and the right ends with "right".
                    case "middle":
                        JDirection = "right";
                        JointM1(cj, i);
                        JointM2(cj, i);
                        JointM3(cj, i);
                        JointM4(cj, i);
                        JDirection = "left";
                        JointSl(cj, i);
                        JointTl(cj, i);
                        JDirection = "right";
                        JointSr(cj, i);
                        JointTr(cj, i);
                        break;

                    // Both ends already placed: right ends and middle joints use "right", and left
                    // ends use "left".
                    case "twoway":
                        JDirection = "right";
                        JointSr(cj, i);
                        JointTr(cj, i);
                        JDirection = "left";
                        JointSl(cj, i);
                        JointTl(cj, i);
                        JDirection = "right";
                        JointM4(cj, i);
                        JointM3(cj, i);
                        JointM2(cj, i);
                        JointM1(cj, i);
                        break;

                    case "none":
                        JDirection = "left";
                        JointM1(cj, i);
                        JointM2(cj, i);
                        JointM3(cj, i);
                        JointM4(cj, i);
                        JDirection = "none-left";
                        JointSl(cj, i);
                        JointTl(cj, i);
                        JDirection = "none-right";
                        JointSr(cj, i);
                        JointTr(cj, i);
                        break;

                    default:
                        JDirection = "right";
                        JointSl(cj, i);
                        JointTl(cj, i);
                        JointM1(cj, i);
                        JointM2(cj, i);
                        JointM3(cj, i);
                        JointM4(cj, i);
                        JointSr(cj, i);
                        JointTr(cj, i);
                        break;
                }
            }
            // Once every row is placed, each row's gap between its outer joints is filled with
            // line cells.
            for (int i = 0; i < CurrntJoint.Count; i++)
            {
                DrawblankFields(CurrntJoint[i], i);
            }
        }

        /// <summary>
        /// True when tw matches a TwistList entry, that is, a twist group built in Create with no
        /// member rejected.
        /// </summary>
        private bool isTwistCore(string tw)
        {
            foreach (var t in TWCoreList)
            {
                if (t.tw.Equals(tw)) return true;
            }
            return false;
        }

        /// <summary>
        /// Draws the row's sl joint. FindLocation sets the row span and CrntField. The symbol then
        /// depends on whether the joint type is "Shield" or "WireSheath", whether this row is the
        /// main row, and on turnBack, which swaps the left and right roles. The method ends by
        /// moving CrntField one column on.
        /// </summary>
        private void JointSl(WSubrecords cj, int index)
        {
            var jNumber = cj.sl;
            if (jNumber == "0") return;

            var iNumber = "";
            string Description = "";
            // Recording the number makes later rows treat this joint as already drawn when they
            // choose a direction.
            if (!CjNumber.Contains("[" + jNumber + "]")) CjNumber = CjNumber + "[" + jNumber + "]";

            LineVer = false;
            // With turnBack the left end is drawn on the right, so the span rules for the opposite
            // side ("SR") apply.
            FindLocation(jNumber, turnBack ? "SR" : "SL", index);

            JHor = turnBack ? "R" : "L";
            // JVer is "U" on the span's first row, "D" on its last left-end row and "M" otherwise;
            // JMain is "U" when the main row is the first row. These letters build names such as
            // "BRANCH_UDL".
            JVer = index == StartRow ? "U" : index == jntELrow ? "D" : "M";
            JMain = MainRow == StartRow ? "U" : "D";

            if (CrntSymbol.JntType.Equals("Shield") || CrntSymbol.JntType.Equals("WireSheath"))
            {
                // For a CrimpHelper.isSpecialWire circuit the shown sq is taken from the WCoreList
                // row whose cir_no plus SldChar or SthChar equals this cir_no; if several match,
                // the last wins.
                if (CrimpHelper.isSpecialWire(cj.cir_no))
                {
                    foreach (WSubrecords core in WCoreList.Where(w => cj.cir_no.Equals(w.cir_no + CrimpHelper.SldChar)
                                                                || cj.cir_no.Equals(w.cir_no + CrimpHelper.SthChar)))
                    {
                        cj.sq = core.sq;
                    }
                }

                // Shield symbols use the full span, ending at EndRow instead of the last left-end
                // row. Example: when the main row is the first row and this is the main row,
                // without turnBack the name is "SLD_UUL".
                JVer = index == StartRow ? "U" : index == EndRow ? "D" : "M";
                SymbolName = index == MainRow ? "SLD_" + JMain + JVer + JHor : "BRANCH_" + JMain + JVer + JHor;

                // A non-main row with no m1 and no right end gets no label; otherwise the first
                // symbol labels the row and writeCirInfo is cleared so the label is not repeated.
                if (index != MainRow && cj.m1 == "0" && cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
                if (writeCirInfo)
                {
                    iNumber = cj.cir_no;
                    Description = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    writeCirInfo = false;
                }
                var crimpMat = JointTml(cj, JHor, SymbolName, index == MainRow, jNumber, iNumber, Description);
                WriteSymbol(index, CrntField, crimpMat);
                WriteVerticalSegment(CrntField, jNumber, StartRow, EndRow);
                // On the main row Shieldcore is set only for the side-terminal write, where it
                // reverses the way WriteSymbol shifts occupied cells.
                if (index == MainRow)
                {
                    if ((JDirection == "right" && !turnBack) || (JDirection == "left" && turnBack))   //Shield일 경우 방향을 바꿔준다.
                        Shieldcore = true;

                    // The side terminal for the shield cores goes one column outward: left of the
                    // joint normally, right of it with turnBack.
                    crimpMat = SldSideTml(cj, JHor, jNumber);
                    var drawAt = turnBack ? CrntField + 1 : CrntField - 1;
                    WriteSymbol(index, drawAt, crimpMat);
                    Shieldcore = false;
                    // With no sr joint, the row also gets a cut-off symbol carrying tstrip and a
                    // right-side core terminal in the next two columns.
                    if (cj.sr == "0")
                    {
                        crimpMat = SldCutOff(cj, "R", jNumber, cj.tstrip);
                        WriteSymbol(index, CrntField + 1, crimpMat);
                        crimpMat = SldSideTml(cj, "R", jNumber);
                        WriteSymbol(index, CrntField + 2, crimpMat);
                    }
                }
                else
                {
                    // A non-main branch row whose wire ends here gets its right terminal next to
                    // the branch.
                    if (cj.sr == "0" && cj.tr == "0" && cj.m1 == "0")
                    {
                        crimpMat = SideTml(cj, "R", jNumber);
                        WriteSymbol(index, CrntField + 1, crimpMat);
                    }
                }
            }
            else
            {
                if (index == MainRow)
                {
                    // Main row of an ordinary joint: a BRANCH side cell for the wires on the side
                    // drawing came from is written before the JOINT symbol, and one for the side
                    // it heads toward is written after it, each with a vertical segment over the
                    // left-end rows. Example: JDirection "right" with wires on both sides gives
                    // "BRANCH_NDL", the joint, then "BRANCH_M" + letter + "R", with the letter
                    // taken from BranchWay.
                    var side = JDirection == "left" ? "M" : "N";
                    var ss = JDirection == "left" ? "R" : "L";
                    if (JDirection == "left" && CrntSymbol.JntRightWireList.Count > 0)
                    {
                        WriteJntSide(index, side, "D", ss, jNumber);
                        WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
                        CrntField--;
                    }
                    else if (JDirection == "right" && CrntSymbol.JntLeftWireList.Count > 0)
                    {
                        WriteJntSide(index, side, "D", ss, jNumber);
                        WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
                        CrntField++;
                    }
                    // A "USM" joint draws as "USM". With no left wires and ftml empty or "USM" it
                    // becomes "USM_L", and with no right wires and ttml empty or "USM" it becomes
                    // "USM_R"; the right test wins when both hold.
                    SymbolName = "JOINT";
                    if (CrntSymbol.JntType.Equals("USM"))
                    {
                        SymbolName = "USM";
                        if (CrntSymbol.JntLeftWireList.Count == 0)
                        {
                            if(string.IsNullOrEmpty(cj.ftml) || cj.ftml.Equals("USM"))
                                SymbolName = "USM_L";
                        }
                        if (CrntSymbol.JntRightWireList.Count == 0)
                        {
                            if (string.IsNullOrEmpty(cj.ttml) || cj.ttml.Equals("USM"))
                                SymbolName = "USM_R";
                        }
                    }
                    // On the main row the label needs a right end. With no m1 the flag is then
                    // cleared, so the row's later sr or tr call adds no label; an m1 leaves it
                    // set.
                    if (cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        iNumber = cj.cir_no;
                        Description = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    }
                    if (cj.m1 == "0") writeCirInfo = false;
                    var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, iNumber, Description);
                    WriteSymbol(index, CrntField, crimpMat);
                    // The branch letter follows BranchWay: any "D" gives "D", else any "U" gives
                    // "U", else "M", which covers both "M" and "".
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    side = JDirection == "left" ? "N" : "M";
                    ss = JDirection == "left" ? "L" : "R";
                    if (JDirection == "left" && CrntSymbol.JntLeftWireList.Count > 0)
                    {
                        CrntField--;
                        WriteJntSide(index, side, JHor, ss, jNumber);
                        WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
                    }
                    else if (JDirection == "right" && CrntSymbol.JntRightWireList.Count > 0)
                    {
                        CrntField++;
                        WriteJntSide(index, side, JHor, ss, jNumber);
                        WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
                    }
                    // When the wire ends at this joint (no m1, sr or tr), a right terminal is
                    // written one column further on.
                    if (cj.m1 == "0" && cj.sr == "0" && cj.tr == "0")
                    {
                        CrntField++;
                        crimpMat = SideTml(cj, "R", jNumber);
                        WriteSymbol(index, CrntField, crimpMat);
                    }
                }
                else
                {
                    // Non-main row: a BRANCH symbol, placed one column further right on rows below
                    // the main row, with a vertical line from that column over the left-end span.
                    SymbolName = "BRANCH_" + JMain + JVer + JHor;
                    if (cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        iNumber = cj.cir_no;
                        Description = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    }
                    if (cj.m1 == "0") writeCirInfo = false;
                    var crimpMat = JointTml(cj, JHor, SymbolName, index == MainRow, jNumber, iNumber, Description);
                    int crndFld = (index > MainRow) ? CrntField + 1 : CrntField;
                    WriteSymbol(index, crndFld, crimpMat);
                    WriteVerticalSegment(crndFld, jNumber, jntSLrow, jntELrow);
                    // LineVer from FindLocation means this row lies inside the span of the joint's
                    // other-side ends, or between them and the main row, so a LINE_VER cell goes
                    // one column left of the cursor.
                    if (LineVer)
                    {
                        SymbolName = "LINE_VER";
                        crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                        WriteSymbol(index, CrntField - 1, crimpMat);
                    }
                    CrntField++;
                    // A wire ending here gets a right terminal: at the new cursor on rows above
                    // the main row, one column further on rows below it.
                    if (cj.sr == "0" && cj.tr == "0" && cj.m1 == "0")
                    {
                        crimpMat = SideTml(cj, "R", jNumber);
                        int drawAt = (MainRow > index) ? CrntField : CrntField + 1;
                        WriteSymbol(index, drawAt, crimpMat);
                    }
                }
            }
            // Step one column in the drawing direction, backwards when turnBack is set.
            if (turnBack) CrntField--;
            else CrntField++;
        }

        /// <summary>
        /// Mirror of JointSl for the sr joint: left and right, ftml/ttml and fstrip/tstrip swap
        /// roles, and the cursor moves left. On non-main rows the branch segment spans the
        /// right-end rows (jntSRrow, jntERrow), and a non-main row gets its left terminal only when
        /// it has no middle joint m1..m4.
        /// </summary>
        private void JointSr(WSubrecords cj, int index)
        {
            var jNumber = cj.sr;
            if (jNumber == "0") return;

            var iNumber = "";
            string Description = "";
            if (!CjNumber.Contains("[" + jNumber + "]")) CjNumber = CjNumber + "[" + jNumber + "]";

            LineVer = false;
            FindLocation(jNumber, turnBack ? "SL" : "SR", index);

            JHor = turnBack ? "L" : "R";
            JVer = index == StartRow ? "U" : index == jntERrow ? "D" : "M";
            JMain = MainRow == StartRow ? "U" : "D";

            if (CrntSymbol.JntType.Equals("Shield") || CrntSymbol.JntType.Equals("WireSheath"))
            {
                if (CrimpHelper.isSpecialWire(cj.cir_no))
                {
                    foreach (WSubrecords core in WCoreList.Where(w => cj.cir_no.Equals(w.cir_no + CrimpHelper.SldChar)
                                                                || cj.cir_no.Equals(w.cir_no + CrimpHelper.SthChar)))
                    {
                        cj.sq = core.sq;
                    }
                }

                JVer = index == StartRow ? "U" : index == EndRow ? "D" : "M";
                SymbolName = index == MainRow ? "SLD_" + JMain + JVer + JHor : "BRANCH_" + JMain + JVer + JHor;
                if (index != MainRow && cj.m1 == "0" && cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                if (writeCirInfo)
                {
                    iNumber = cj.cir_no;
                    Description = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    writeCirInfo = false;
                }
                var crimpMat = JointTml(cj, JHor, SymbolName, index == MainRow, jNumber, iNumber, Description);
                WriteSymbol(index, CrntField, crimpMat);
                WriteVerticalSegment(CrntField, jNumber, StartRow, EndRow);
                if (index == MainRow)
                {
                    if ((JDirection == "left" && !turnBack) || (JDirection == "right" && turnBack))   //Shield일 경우 방향을 바꿔준다.
                        Shieldcore = true;
                    crimpMat = SldSideTml(cj, JHor, jNumber);
                    var drawAt = turnBack ? CrntField - 1 : CrntField + 1;
                    WriteSymbol(index, drawAt, crimpMat);
                    Shieldcore = false;
                    // With no sl joint, the main row also gets a cut-off carrying fstrip and a
                    // left core terminal in the two columns to the left.
                    if (cj.sl == "0")
                    {
                        crimpMat = SldCutOff(cj, "L", jNumber, cj.fstrip);
                        WriteSymbol(index, CrntField - 1, crimpMat);
                        crimpMat = SldSideTml(cj, "L", jNumber);
                        WriteSymbol(index, CrntField - 2, crimpMat);
                    }
                }
                else
                {
                    if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0" && cj.m2 == "0" && cj.m3 == "0" && cj.m4 == "0")
                    {
                        crimpMat = SideTml(cj, "L", jNumber);
                        WriteSymbol(index, CrntField - 1, crimpMat);
                    }
                }
            }
            else
            {
                if (index == MainRow)
                {
                    var side = JDirection == "left" ? "N" : "M";
                    var ss = JDirection == "left" ? "R" : "L";
                    if (JDirection == "left" && CrntSymbol.JntRightWireList.Count > 0)
                    {
                        WriteJntSide(index, side, "D", ss, jNumber);
                        WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
                        CrntField--;
                    }
                    else if (JDirection == "right" && CrntSymbol.JntLeftWireList.Count > 0)
                    {
                        WriteJntSide(index, side, "D", ss, jNumber);
                        WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
                        CrntField++;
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

                    if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        iNumber = cj.cir_no;
                        Description = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    }
                    if (cj.m1 == "0") writeCirInfo = false;
                    var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, iNumber, Description);
                    WriteSymbol(index, CrntField, crimpMat);
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    side = JDirection == "left" ? "M" : "N";
                    ss = JDirection == "left" ? "L" : "R";
                    if (JDirection == "left" && CrntSymbol.JntLeftWireList.Count > 0)
                    {
                        CrntField--;
                        WriteJntSide(index, side, JHor, ss, jNumber);
                        WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
                    }
                    else if (JDirection == "right" && CrntSymbol.JntRightWireList.Count > 0)
                    {
                        CrntField++;
                        WriteJntSide(index, side, JHor, ss, jNumber);
                        WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
                    }
                    if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0")
                    {
                        CrntField--;
                        crimpMat = SideTml(cj, "L", jNumber);
                        WriteSymbol(index, CrntField, crimpMat);
                    }
                }
                else
                {
                    SymbolName = "BRANCH_" + JMain + JVer + JHor;
                    if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
                    if (writeCirInfo)
                    {
                        iNumber = cj.cir_no;
                        Description = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
                    }
                    if (cj.m1 == "0") writeCirInfo = false;
                    var crimpMat = JointTml(cj, JHor, SymbolName, index == MainRow, jNumber, iNumber, Description);
                    // Rows below the main row place the branch one column further left.
                    int crndFld = (index > MainRow) ? CrntField - 1 : CrntField;
                    WriteSymbol(index, crndFld, crimpMat);
                    WriteVerticalSegment(crndFld, jNumber, jntSRrow, jntERrow);
                    if (LineVer)
                    {
                        SymbolName = "LINE_VER";
                        crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                        WriteSymbol(index, CrntField + 1, crimpMat);
                    }
                    CrntField--;

                    if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0" && cj.m2 == "0" && cj.m3 == "0" && cj.m4 == "0")
                    {
                        crimpMat = SideTml(cj, "L", jNumber);
                        int drawAt = (MainRow > index) ? CrntField : CrntField - 1;
                        WriteSymbol(index, drawAt, crimpMat);
                    }
                }
            }
            // Step one column left, or right when turnBack is set.
            if (turnBack) CrntField++;
            else CrntField--;
        }

        /// <summary>
        /// Draws a tl double-terminal joint. FindLocation with "TL" keeps MainRow inside the
        /// joint's rows, and JMain is always "U". Unlike JointSl, the cursor always moves right,
        /// whatever turnBack is.
        /// </summary>
        private void JointTl(WSubrecords cj, int index)
        {
            var jNumber = cj.tl;
            if (jNumber == "0") return;

            var iNumber = "";
            string Description = "";
            if (!CjNumber.Contains("[" + jNumber + "]")) CjNumber = CjNumber + "[" + jNumber + "]";

            FindLocation(jNumber, "TL", index);

            JHor = turnBack ? "R" : "L";
            JVer = index == StartRow ? "U" : index == jntELrow ? "D" : "M";
            JMain = "U";
            // The span's first row gets a "DOUBLE_" symbol and other rows "BRANCH_". Example:
            // without turnBack the first row gives "DOUBLE_UUL", and a row between the first and
            // the last left-end row gives "BRANCH_UML".
            SymbolName = index == StartRow ? "DOUBLE_" : "BRANCH_";
            SymbolName = SymbolName + JMain + JVer + JHor;

            if (cj.tr == "0" && cj.sr == "0") writeCirInfo = false;
            if (writeCirInfo)
            {
                iNumber = cj.cir_no;
                Description = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
            }
            // The label rule follows JointSl: it needs a right end, and the flag stays set for
            // later calls only when m1 exists.
            if (cj.m1 == "0") writeCirInfo = false;
            var crimpMat = DoubleTml(cj, JHor, SymbolName, index == MainRow, jNumber, iNumber, Description);
            WriteSymbol(index, CrntField, crimpMat);
            WriteVerticalSegment(CrntField, jNumber, jntSLrow, jntELrow);
            // A wire ending here gets its right terminal next to the symbol.
            if (cj.sr == "0" && cj.m1 == "0" && cj.tr == "0")
            {
                crimpMat = SideTml(cj, "R", jNumber);
                WriteSymbol(index, CrntField + 1, crimpMat);
            }
            CrntField++;
        }

        /// <summary>
        /// Mirror of JointTl for tr: it uses the right-end span rows, draws its left terminal only
        /// when the row has no other joint besides right ends, and always moves the cursor left.
        /// </summary>
        private void JointTr(WSubrecords cj, int index)
        {
            var jNumber = cj.tr;
            if (jNumber == "0") return;

            var iNumber = "";
            string Description = "";
            if (!CjNumber.Contains("[" + jNumber + "]")) CjNumber = CjNumber + "[" + jNumber + "]";

            FindLocation(jNumber, "TR", index);

            JHor = turnBack ? "L" : "R";
            JVer = index == StartRow ? "U" : index == jntERrow ? "D" : "M";
            JMain = "U";
            SymbolName = index == StartRow ? "DOUBLE_" : "BRANCH_";
            SymbolName = SymbolName + JMain + JVer + JHor;

            if (cj.tl == "0" && cj.sl == "0") writeCirInfo = false;
            if (writeCirInfo)
            {
                iNumber = cj.cir_no;
                Description = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
            }
            if (cj.m1 == "0") writeCirInfo = false;
            var crimpMat = DoubleTml(cj, JHor, SymbolName, index == MainRow, jNumber, iNumber, Description);
            WriteSymbol(index, CrntField, crimpMat);
            WriteVerticalSegment(CrntField, jNumber, jntSRrow, jntERrow);
            if (cj.sl == "0" && cj.tl == "0" && cj.m1 == "0" && cj.m2 == "0" && cj.m3 == "0" && cj.m4 == "0")
            {
                crimpMat = SideTml(cj, "L", jNumber);
                WriteSymbol(index, CrntField - 1, crimpMat);
            }
            CrntField--;
        }

        /// <summary>
        /// Draws middle joint m1. Rightward the order is an optional left terminal, a BRANCH cell
        /// for the left wires, the JOINT, a BRANCH cell for the right wires, then a right terminal
        /// if nothing follows; leftward mirrors this. The branch and JOINT cells each move
        /// CrntField one column, and the JOINT carries no label.
        /// </summary>
        private void JointM1(WSubrecords cj, int index)
        {
            var jNumber = cj.m1;
            if (jNumber == "0") return;
            if (!CjNumber.Contains("[" + jNumber + "]")) CjNumber = CjNumber + "[" + jNumber + "]";

            // An empty ss skips FindLocation's side rules; it still sets CrntSymbol and may move
            // CrntField to the joint's column.
            FindLocation(jNumber, "", index);

            if (JDirection == "right")
            {
                if (cj.sl == "0" && cj.tl == "0")
                {
                    // No left end on the row: the wire starts here, so its left terminal goes in
                    // the column before the joint.
                    var sideMat = SideTml(cj, "L", jNumber);
                    WriteSymbol(index, CrntField - 1, sideMat);
                }
                // The vertical line spans the rows of the wires in JntLeftWireList, widened to the
                // main row.
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                WriteSymbol(index, CrntField, crimpMat);
                CrntField++;
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntRightWireList);
                    CrntField++;
                }
                // Nothing further right on the row (no m2, sr or tr): the wire ends with a right
                // terminal at the cursor.
                if (cj.m2 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    crimpMat = SideTml(cj, "R", jNumber);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
            // Leftward mirror: the right terminal first, one column right, then the right branch,
            // the joint and the left branch, each moving the cursor left, and the left terminal
            // last when there is no left end.
            if (JDirection == "left")
            {
                if (cj.m2 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    var sideMat = SideTml(cj, "R", jNumber);
                    WriteSymbol(index, CrntField + 1, sideMat);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntRightWireList);
                    CrntField--;
                }
                SymbolName = "JOINT";
                var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                WriteSymbol(index, CrntField, crimpMat);
                CrntField--;
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                if (cj.sl == "0" && cj.tl == "0")
                {
                    crimpMat = SideTml(cj, "L", jNumber);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
        }

        /// <summary>
        /// Same layout as JointM1 for m2, except that the terminals check the neighbouring middle
        /// joints: a left terminal needs no m1 and no left end, and a right terminal needs no m3
        /// and no right end.
        /// </summary>
        private void JointM2(WSubrecords cj, int index)
        {
            var jNumber = cj.m2;
            if (jNumber == "0") return;
            if (!CjNumber.Contains("[" + jNumber + "]")) CjNumber = CjNumber + "[" + jNumber + "]";

            FindLocation(jNumber, "", index);

            if (JDirection == "right")
            {
                if (cj.m1 == "0" && cj.sl == "0" && cj.tl == "0")
                {
                    var sideMat = SideTml(cj, "L", jNumber);
                    WriteSymbol(index, CrntField - 1, sideMat);
                }
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                WriteSymbol(index, CrntField, crimpMat);
                CrntField++;
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntRightWireList);
                    CrntField++;
                }
                if (cj.m3 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    crimpMat = SideTml(cj, "R", jNumber);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
            if (JDirection == "left")
            {
                if (cj.m3 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    var sideMat = SideTml(cj, "R", jNumber);
                    WriteSymbol(index, CrntField + 1, sideMat);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntRightWireList);
                    CrntField--;
                }
                SymbolName = "JOINT";
                var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                WriteSymbol(index, CrntField, crimpMat);
                CrntField--;
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                if (cj.m1 == "0" && cj.sl == "0" && cj.tl == "0")
                {
                    crimpMat = SideTml(cj, "L", jNumber);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
        }

        /// <summary>
        /// Same layout for m3: a left terminal needs no m2 and no left end, and a right terminal
        /// needs no m4 and no right end.
        /// </summary>
        private void JointM3(WSubrecords cj, int index)
        {
            var jNumber = cj.m3;
            if (jNumber == "0") return;
            if (!CjNumber.Contains("[" + jNumber + "]")) CjNumber = CjNumber + "[" + jNumber + "]";

            FindLocation(jNumber, "", index);

            if (JDirection == "right")
            {
                if (cj.m2 == "0" && cj.sl == "0" && cj.tl == "0")
                {
                    var sideMat = SideTml(cj, "L", jNumber);
                    WriteSymbol(index, CrntField - 1, sideMat);
                }
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                WriteSymbol(index, CrntField, crimpMat);
                CrntField++;
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntRightWireList);
                    CrntField++;
                }
                if (cj.m4 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    crimpMat = SideTml(cj, "R", jNumber);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
            if (JDirection == "left")
            {
                if (cj.m4 == "0" && cj.sr == "0" && cj.tr == "0")
                {
                    var sideMat = SideTml(cj, "R", jNumber);
                    WriteSymbol(index, CrntField + 1, sideMat);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntRightWireList);
                    CrntField--;
                }
                SymbolName = "JOINT";
                var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                WriteSymbol(index, CrntField, crimpMat);
                CrntField--;
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                if (cj.m2 == "0" && cj.sl == "0" && cj.tl == "0")
                {
                    crimpMat = SideTml(cj, "L", jNumber);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
        }

        /// <summary>
        /// Same layout for m4, the last middle joint: a right terminal needs only that sr and tr
        /// are absent, and a left terminal needs no m3 and no left end.
        /// </summary>
        private void JointM4(WSubrecords cj, int index)
        {
            var jNumber = cj.m4;
            if (jNumber == "0") return;
            if (!CjNumber.Contains("[" + jNumber + "]")) CjNumber = CjNumber + "[" + jNumber + "]";

            FindLocation(jNumber, "", index);

            if (JDirection == "right")
            {
                if (cj.m3 == "0" && cj.sl == "0" && cj.tl == "0")
                {
                    var sideMat = SideTml(cj, "L", jNumber);
                    WriteSymbol(index, CrntField - 1, sideMat);
                }
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntLeftWireList);
                    CrntField++;
                }
                SymbolName = "JOINT";
                var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                WriteSymbol(index, CrntField, crimpMat);
                CrntField++;
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntRightWireList);
                    CrntField++;
                }
                if (cj.sr == "0" && cj.tr == "0")
                {
                    crimpMat = SideTml(cj, "R", jNumber);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
            if (JDirection == "left")
            {
                if (cj.sr == "0" && cj.tr == "0")
                {
                    var sideMat = SideTml(cj, "R", jNumber);
                    WriteSymbol(index, CrntField + 1, sideMat);
                }
                if (CrntSymbol.JntRightWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "R", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntRightWireList);
                    CrntField--;
                }
                SymbolName = "JOINT";
                var crimpMat = JointTml(cj, "M", SymbolName, index == MainRow, jNumber, "", "");
                WriteSymbol(index, CrntField, crimpMat);
                CrntField--;
                if (CrntSymbol.JntLeftWireList.Count() > 0)
                {
                    if (CrntSymbol.BranchWay.Contains("D")) JHor = "D";
                    else if (CrntSymbol.BranchWay.Contains("U")) JHor = "U";
                    else JHor = "M";
                    WriteJntSide(index, "M", JHor, "L", jNumber);
                    WriteVerticalSegmentMStrip(CrntField, jNumber, CrntSymbol.JntLeftWireList);
                    CrntField--;
                }
                if (cj.m3 == "0" && cj.sl == "0" && cj.tl == "0")
                {
                    crimpMat = SideTml(cj, "L", jNumber);
                    WriteSymbol(index, CrntField, crimpMat);
                }
            }
        }

        /// <summary>
        /// Fills empty cells between a row's outer joints with line symbols. lJnum is the first
        /// non-zero of sl, tl and m1, and rJnum the first of sr, tr, m4, m3, m2 and m1. "none"
        /// means there is no such joint, and the wire's own cells (matched by WireName) are used
        /// instead.
        /// </summary>
        private void DrawblankFields(WSubrecords cj, int index)
        {
            // Example: sl "0" and tl "4" give lJnum "4"; sr, tr, m4 and m3 all "0" with m2 "9"
            // give rJnum "9".
            var lJnum = cj.sl != "0" ? cj.sl : cj.tl != "0" ? cj.tl : cj.m1 != "0" ? cj.m1 : "none";
            var rJnum = cj.sr != "0" ? cj.sr : cj.tr != "0" ? cj.tr : cj.m4 != "0" ? cj.m4 : cj.m3 != "0" ? cj.m3 : cj.m2 != "0" ? cj.m2 : cj.m1 != "0" ? cj.m1 : "none";

            int lastFld = 99;
            // lastFld ends at the rightmost cell of lJnum, or at the first cell of this wire when
            // lJnum is "none"; 99 means not found.
            for (int i = 0; i < SymbolBatch[index].Count; i++)
            {
                if (SymbolBatch[index][i].JntNumber.Equals(lJnum) || (lJnum.Equals("none") && SymbolBatch[index][i].WireName.Equals(cj.cir_no)))
                {
                    lastFld = i;
                    if (lJnum.Equals("none"))
                    {
                        break;
                    }
                }
            }
            int startFld = 0;
            // startFld ends at the leftmost cell of rJnum from column 1 upward, or at the last
            // cell of this wire for "none"; column 0 is never checked, and 0 means not found.
            for (int i = SymbolBatch[index].Count - 1; i > 0; i--)
            {
                if (SymbolBatch[index][i].JntNumber.Equals(rJnum) || (rJnum.Equals("none") && SymbolBatch[index][i].WireName.Equals(cj.cir_no)))
                {
                    startFld = i;
                    if (rJnum.Equals("none"))
                    {
                        break;
                    }
                }
            }
            // With turnBack the left joint can lie right of the right one, so the two bounds are
            // swapped.
            if (lastFld != 99 && startFld != 0 && lastFld > startFld)
            {
                int temp = lastFld;
                lastFld = startFld;
                startFld = temp;
            }
            
            // Free cells from lastFld up to but not including startFld get a line. If either bound
            // is missing the range is empty, since 99 is above every column and a start of 0 ends
            // the loop at once. Example: bounds 9 and 14 fill free cells 9..13.
            for (int i = lastFld; i < startFld; i++)
            {
                if (SymbolBatch[index][i].Used)
                {
                    continue;
                }
                else
                {
                    // Circuits whose cir_no contains CrimpHelper.SldChar get "SLD_LINE", and all
                    // others get "LINE_HOR".
                    var symbolName = cj.cir_no.Contains(CrimpHelper.SldChar) ? "SLD_LINE" : "LINE_HOR";
                    SymbolBatch[index][i].SymbolName = symbolName;
                    SymbolBatch[index][i].Used = true;
                }
            }
        }

        /// <summary>
        /// Sets the column of the joint point with this number; MoveLeftAll and MoveRightAll call
        /// it when they shift a main-row symbol.
        /// </summary>
        private void ChangeJPntFldNo(string crj, int fld)
        {
            foreach (var jntPoint in JPnt.Where(vjntPoint => crj.Equals(vjntPoint.JntNumber)))
            {
                jntPoint.JField = fld;
            }
        }

        /// <summary>
        /// Places a symbol at row and fld. If the cell already holds a different joint, the
        /// neighbouring cells shift one column against JDirection, or with it when Shieldcore is
        /// set, and the symbol lands one column in the shift direction. For other JDirection values
        /// nothing shifts and the cell is overwritten.
        /// </summary>
        private void WriteSymbol(int row, int fld, MSymbol crimpMat)
        {
            // A cell holding the same joint, such as one of its LINE_VER cells, is simply
            // overwritten.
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
                        default:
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
                        default:
                            break;
                    }
                }
                // The symbol records its final column, and CrntField has moved with it so later
                // writes follow.
                crimpMat.JField = fld;
            }

            SymbolBatch[row][fld] = crimpMat;
            SymbolBatch[row][fld].Used = true;
            // In this step an already placed joint's JField changes only for main-row symbols
            // (currntFld); an unplaced joint takes CrntField.
            foreach (var jntPoint in JPnt.Where(t => t.JntNumber == crimpMat.JntNumber))
            {
                if (jntPoint.JField == 0 || crimpMat.currntFld) jntPoint.JField = CrntField;
            }
        }

        /// <summary>
        /// Makes room at fld by moving symbols one column left. If no joint sits left of fld in
        /// this row, cells 2..fld of this row shift down one column, cell 1's symbol is lost and
        /// fld is left empty. Otherwise the joints left of fld are gathered, the set is extended
        /// across all rows, and every row shifts its cells up to its rightmost moving joint.
        /// </summary>
        private void MoveLeftAll(int row, int fld)
        {
            var movingJun = "";
            int lastFld = 0;
            // Column 0 is not scanned.
            for (int i = fld - 1; i > 0; i--)
            {
                lastFld = i;
                if (SymbolBatch[row][i].JntNumber != "" && !movingJun.Contains("[" + SymbolBatch[row][i].JntNumber + "]"))
                {
                    movingJun = movingJun + "[" + SymbolBatch[row][i].JntNumber + "]";
                }
            }
            if (movingJun == "")
            {
                for (int i = lastFld; i < fld; i++)
                {
                    var sym = SymbolBatch[row][i + 1];
                    SymbolBatch[row][i] = sym;
                    SymbolBatch[row][i + 1] = new MSymbol();
                }
            }
            else
            {
                // Repeats until nothing changes: in each row, scanning left from the rightmost
                // cell holding a moving joint, the first joint not yet in movingJun is added and
                // the scan restarts. As a result every joint lying left of a moving joint in any
                // row moves too, and columns stay aligned.
                bool junAdded = true;
                while (junAdded)
                {
                    junAdded = false;
                    for (int j = 0; j < SymbolBatch.Count && !junAdded; j++)
                    {
                        int lastMovingJunFldNumber = 0;
                        for (int i = 0; i < SymbolBatch[j].Count; i++)
                        {
                            if (movingJun.Contains("[" + SymbolBatch[j][i].JntNumber + "]"))
                            {
                                lastMovingJunFldNumber = i;
                            }
                        }
                        if (lastMovingJunFldNumber == 0)
                        {
                            continue;
                        }
                        for (int i = lastMovingJunFldNumber; i >= 0; i--)
                        {
                            if (SymbolBatch[j][i].JntNumber != "" && !movingJun.Contains("[" + SymbolBatch[j][i].JntNumber + "]"))
                            {
                                movingJun = movingJun + "[" + SymbolBatch[j][i].JntNumber + "]";
                                junAdded = true;
                                break;
                            }
                        }
                    }
                }

                // Each row with a moving joint shifts cells 1..k one column left, where k is its
                // rightmost moving-joint column; cell 0 is overwritten and cell k emptied.
                // Main-row symbols update their joint's JField to the new column.
                for (int j = 0; j < SymbolBatch.Count; j++)
                {
                    int lastMovingJunFldNumber = 0;
                    for (int i = 1; i < SymbolBatch[0].Count; i++)
                    {
                        if (!movingJun.Contains("[" + SymbolBatch[j][i].JntNumber + "]"))
                        {
                            continue;
                        }
                        else
                            lastMovingJunFldNumber = i;
                    }
                    if (lastMovingJunFldNumber == 0)
                    {
                        continue;
                    }

                    for (int i = 1; i <= lastMovingJunFldNumber; i++)
                    {
                        var symbol = SymbolBatch[j][i];
                        if (symbol.currntFld)
                        {
                            ChangeJPntFldNo(symbol.JntNumber, i - 1);
                        }
                        SymbolBatch[j][i - 1] = symbol;
                        SymbolBatch[j][i] = new MSymbol();
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of MoveLeftAll toward higher columns. With no joint right of fld in this row,
        /// cells fld..23 shift up one column, cell 24's symbol is lost and fld is emptied;
        /// otherwise the moving set is extended over all rows and shifted.
        /// </summary>
        private void MoveRightAll(int row, int fld)
        {
            var movingJun = "";
            int lastFld = 0;
            for (int i = fld + 1; i < SymbolBatch[0].Count; i++)
            {
                lastFld = i;
                if (SymbolBatch[row][i].JntNumber != "" && !movingJun.Contains("[" + SymbolBatch[row][i].JntNumber + "]"))
                {
                    movingJun = movingJun + "[" + SymbolBatch[row][i].JntNumber + "]";
                }
            }
            if (movingJun == "")
            {
                for (int i = lastFld; i > fld; i--)
                {
                    var sym = SymbolBatch[row][i - 1];
                    SymbolBatch[row][i] = sym;
                    SymbolBatch[row][i - 1] = new MSymbol();
                }
            }
            else
            {
                // Extends the moving set as in MoveLeftAll, scanning rightward from each row's
                // leftmost moving joint.
                bool junAdded = true;
                while (junAdded)
                {
                    junAdded = false;
                    for (int j = 0; j < SymbolBatch.Count && !junAdded; j++)
                    {
                        int lastMovingJunFldNumber = SymbolBatch[j].Count;
                        for (int i = SymbolBatch[j].Count - 1; i > 0; i--)
                        {
                            if (movingJun.Contains("[" + SymbolBatch[j][i].JntNumber + "]"))
                            {
                                lastMovingJunFldNumber = i;
                            }
                        }
                        if (lastMovingJunFldNumber == SymbolBatch[j].Count)
                        {
                            continue;
                        }
                        for (int i = lastMovingJunFldNumber; i < SymbolBatch[j].Count; i++)
                        {
                            if (SymbolBatch[j][i].JntNumber != "" && !movingJun.Contains("[" + SymbolBatch[j][i].JntNumber + "]"))
                            {
                                movingJun = movingJun + "[" + SymbolBatch[j][i].JntNumber + "]";
                                junAdded = true;
                                break;
                            }
                        }
                    }
                }

                // Each row shifts cells k..23 one column right, k being its leftmost moving-joint
                // column in 1..23, and cell 24 is overwritten. A row whose leftmost moving cell is
                // column 23, or that has no moving cell, is left unchanged.
                for (int j = 0; j < SymbolBatch.Count; j++)
                {
                    int lastMovingJunFldNumber = 0;
                    for (int i = SymbolBatch[0].Count - 2; i > 0; i--)
                    {
                        if (!movingJun.Contains("[" + SymbolBatch[j][i].JntNumber + "]"))
                        {
                            continue;
                        }
                        else
                            lastMovingJunFldNumber = i;
                    }
                    if (lastMovingJunFldNumber == SymbolBatch[0].Count - 2 || lastMovingJunFldNumber == 0)
                    {
                        continue;
                    }

                    for (int i = SymbolBatch[0].Count - 2; i >= lastMovingJunFldNumber; i--)
                    {
                        var symbol = SymbolBatch[j][i];
                        if (symbol.currntFld)
                        {
                            ChangeJPntFldNo(symbol.JntNumber, i + 1);
                        }
                        SymbolBatch[j][i + 1] = symbol;
                        SymbolBatch[j][i] = new MSymbol();
                    }
                }
            }
        }

        /// <summary>
        /// Finds, for joint iNumber and current row ind, the rows the joint spans in CurrntJoint
        /// and its main row, sets LineVer, and resolves CrntSymbol and the cursor. A joint already
        /// placed moves CrntField to its JField, which lines the same joint up across rows. An
        /// unplaced joint may get a JField from the main row or from a neighbouring middle joint,
        /// and that step can also change JDirection.
        /// </summary>
        private void FindLocation(string iNumber, string ss, int ind)
        {
            bool directionChange = false;
            // 99 and 0 mark not-found for the minimum and maximum searches, which holds while the
            // group has fewer than 99 rows.
            StartRow = 99;
            EndRow = 0;
            MainRow = 0;
            jntSLrow = 99;
            jntSRrow = 99;
            jntELrow = 0;
            jntERrow = 0;
            int smallest = 99;

            for (int i = 0; i < CurrntJoint.Count; i++)
            {
                var cj = CurrntJoint[i];
                if (iNumber != cj.sl && iNumber != cj.tl && iNumber != cj.m1 && iNumber != cj.m2
                                     && iNumber != cj.m3 && iNumber != cj.m4 && iNumber != cj.sr && iNumber != cj.tr)
                {
                    continue;
                }
                // Any touching row with a "USM" terminal forces MainRow to the span's first row
                // further down.
                if (cj.ftml.Equals("USM") ||cj.ttml.Equals("USM") ) directionChange = true;
                // Left-end rows set jntSLrow/jntELrow and right-end rows set jntSRrow/jntERrow;
                // one row can count for both.
                if (cj.sl == iNumber || cj.tl == iNumber)
                {
                    if (jntSLrow >= i) jntSLrow = i;
                    if (jntELrow <= i) jntELrow = i;
                    JHor = "L";
                }
                if (cj.sr == iNumber || cj.tr == iNumber)
                {
                    if (jntSRrow >= i) jntSRrow = i;
                    if (jntERrow <= i) jntERrow = i;
                    JHor = "R";
                }
                if (StartRow >= i) StartRow = i;
                if (EndRow <= i) EndRow = i;
                if (smallest > i) smallest = i;
                // MainRow becomes the last touching row where the joint is a middle joint or whose
                // cir_no contains CrimpHelper.SldChar, and it stays 0 otherwise.
                if (iNumber == cj.m1 || iNumber == cj.m2 || iNumber == cj.m3 || iNumber == cj.m4)
                    MainRow = i;
                if (cj.cir_no.Contains(CrimpHelper.SldChar))
                    MainRow = i;
            }

            // For a left-end call, LineVer is set when ind lies strictly inside the right-end span
            // or between it and MainRow. With no right-end rows the values 99 and 0 make every
            // test false. This runs before the spans are widened to MainRow.
            if (ss == "SL")
            {
                if ((jntSRrow < ind && ind < jntERrow) || (MainRow < ind && ind < jntERrow) || (jntSRrow < ind && ind < MainRow))
                    LineVer = true;
            }
            if (ss == "SR")
            {
                if ((jntSLrow < ind && ind < jntELrow)
                    || (MainRow < ind && ind < jntELrow)
                    || (jntSLrow < ind && ind < MainRow))
                    LineVer = true;
            }
            // For double terminals MainRow is clamped to StartRow..EndRow.
            if (ss == "TL" || ss == "TR")
            {
                if (StartRow > MainRow) MainRow = StartRow;
                if (EndRow < MainRow) MainRow = EndRow;
            }
            // With no middle-joint or SldChar row, MainRow is 0 and is raised to the first row.
            // Example: a joint on rows 2 and 4 only gets MainRow 2.
            if (smallest > MainRow) MainRow = smallest;
            if (directionChange)
            {
                MainRow = StartRow;
            }
            // Every span is widened to include MainRow, so vertical segments always reach the main
            // row.
            if (StartRow > MainRow) StartRow = MainRow;
            if (EndRow < MainRow) EndRow = MainRow;
            if (jntSLrow > MainRow) jntSLrow = MainRow;
            if (jntELrow < MainRow) jntELrow = MainRow;
            if (jntSRrow > MainRow) jntSRrow = MainRow;
            if (jntERrow < MainRow) jntERrow = MainRow;

            // JPnt holds one point per number, so this body runs at most once.
            foreach (var jntPoint in JPnt.Where(t => t.JntNumber == iNumber))
            {
                CrntSymbol = jntPoint;
                if (jntPoint.JField == 0)
                {
                    // An unplaced joint takes the cursor column only when drawn from its main row.
                    if (MainRow == ind) jntPoint.JField = CrntField;

                    foreach (var mjnt in MiddleJoint)
                    {
                        // Left of an already placed middle joint, JField is pulled to one column
                        // left of it, or two if the middle joint has left wires; this only happens
                        // when JField was just set from the main row, since 0 is below any placed
                        // column. The right case also fills a JField that is still unset. Example:
                        // a middle joint at 12 with right wires puts its right end joint at 14.
                        if (mjnt.MjntLeft.Contains("[" + iNumber + "]"))
                        {
                            foreach (var rmainpnt in JPnt.Where(v => v.JntNumber == mjnt.MjntMiddle).TakeWhile(v => v.JField != 0))
                            {
                                if (jntPoint.JField >= rmainpnt.JField)
                                {
                                    jntPoint.JField = rmainpnt.JField - 1;
                                    if (rmainpnt.JntLeftWireList.Count > 0) jntPoint.JField = jntPoint.JField - 1;
                                }
                                // JDirection is overwritten here, "left" for SR/TR calls and
                                // "right" otherwise, even when JField is unchanged.
                                JDirection = (ss == "SR" || ss == "TR") ? "left" : "right";
                                break;
                            }
                        }
                        else if (mjnt.MjntRight.Contains("[" + iNumber + "]"))
                        {
                            foreach (var rmainpnt in JPnt.Where(v => v.JntNumber == mjnt.MjntMiddle).TakeWhile(v => v.JField != 0))
                            {
                                if (jntPoint.JField <= rmainpnt.JField)
                                {
                                    jntPoint.JField = rmainpnt.JField + 1;
                                    if (rmainpnt.JntRightWireList.Count > 0)
                                        jntPoint.JField = jntPoint.JField + 1;
                                }
                                JDirection = (ss == "SR" || ss == "TR") ? "left" : "right";
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Already placed: drawing continues at the joint's column.
                    CrntField = jntPoint.JField;
                }
                break;
            }
        }

        /// <summary>
        /// Builds a wire-end terminal cell for side s. "L" takes ftml, fpc..fpc3 and l_c_loc, and
        /// any other value takes the ttml, tpc and r_c_loc fields. The cell carries the wire's name
        /// and material text, and tw only when the row's twist group is in TWCoreList.
        /// </summary>
        private MSymbol SideTml(WSubrecords cj, string s, string jno)
        {
            var crimpMat = new MSymbol() { JntNumber = jno };
            crimpMat.WireName = cj.cir_no;
            crimpMat.WireMaterial = cj.w_name + " " + cj.sq + " " + cj.color + " " + cj.dim + "mm";
            crimpMat.jDirection = s;
            crimpMat.SymbolName = s.Equals("L") ? "TML_L" : "TML_R";
            crimpMat.JntTerminal = s.Equals("L") ? cj.ftml : cj.ttml;
            crimpMat.Location = s.Equals("L") ? cj.l_c_loc : cj.r_c_loc;
            crimpMat.tw = TwistCore ? cj.tw : "";
            if (s == "L")
            {
                if (cj.fpc != "") crimpMat.JntPc.Add(cj.fpc);
                if (cj.fpc1 != "") crimpMat.JntPc.Add(cj.fpc1);
                if (cj.fpc2 != "") crimpMat.JntPc.Add(cj.fpc2);
                if (cj.fpc3 != "") crimpMat.JntPc.Add(cj.fpc3);
            }
            else
            {
                if (cj.tpc != "") crimpMat.JntPc.Add(cj.tpc);
                if (cj.tpc1 != "") crimpMat.JntPc.Add(cj.tpc1);
                if (cj.tpc2 != "") crimpMat.JntPc.Add(cj.tpc2);
                if (cj.tpc3 != "") crimpMat.JntPc.Add(cj.tpc3);
            }

            return crimpMat;
        }

        /// <summary>
        /// Builds the "SLD_CCL"/"SLD_CCR" cut-off cell with no terminal; the strip value passed in
        /// goes to MiddleStrip, and the part codes come from the side named by s.
        /// </summary>
        private MSymbol SldCutOff(WSubrecords cj, string s, string jno, string slDstrip)
        {
            var crimpMat = new MSymbol() { JntNumber = jno, jDirection = s, MiddleStrip = slDstrip, SymbolName = s == "L" ? "SLD_CCL" : "SLD_CCR", JntTerminal = "", tw = TwistCore ? cj.tw : "" };
            if (s == "L")
            {
                if (cj.fpc != "") crimpMat.JntPc.Add(cj.fpc);
                if (cj.fpc1 != "") crimpMat.JntPc.Add(cj.fpc1);
                if (cj.fpc2 != "") crimpMat.JntPc.Add(cj.fpc2);
                if (cj.fpc3 != "") crimpMat.JntPc.Add(cj.fpc3);
            }
            else
            {
                if (cj.tpc != "") crimpMat.JntPc.Add(cj.tpc);
                if (cj.tpc1 != "") crimpMat.JntPc.Add(cj.tpc1);
                if (cj.tpc2 != "") crimpMat.JntPc.Add(cj.tpc2);
                if (cj.tpc3 != "") crimpMat.JntPc.Add(cj.tpc3);
            }

            return crimpMat;
        }

        /// <summary>
        /// Builds the side terminal that lists the cores of a twisted group. turnBack flips which
        /// side's data is read: "L" without turnBack, or "R" with it, reads the ftml/fpc fields and
        /// l_c_loc. The cores are the WCoreList rows with the same tw whose cir_no lacks
        /// CrimpHelper.SldChar.
        /// </summary>
        private MSymbol SldSideTml(WSubrecords cj, string s, string crj)
        {
            int coreCount = 0;
            bool getLeft = ((s == "L" && !turnBack) || (s == "R" && turnBack));
            var crimpMat = new MSymbol() { JntNumber = crj, jDirection = s, SymbolName = s.Equals("L") ? "TML_L" : "TML_R", Location = getLeft ? cj.l_c_loc : cj.r_c_loc, tw = TwistCore ? cj.tw : "" };
            // Each core entry shows "cir_no (sq color)" together with the terminal and first two
            // part codes of the chosen side.
            foreach (var s1 in WCoreList.Where(wcl => wcl.tw == cj.tw).Where(wcl => !wcl.cir_no.Contains(CrimpHelper.SldChar)).Select(wcl => new SldCoreList {
                CrWireName = wcl.cir_no + " (" + wcl.sq + " " + wcl.color + ")",
                CrWireSq = wcl.sq,
                CrWireColor = wcl.color,
                CrTerminal = getLeft ? wcl.ftml : wcl.ttml,
                CrWirePc1 = getLeft ? wcl.fpc : wcl.tpc,
                CrWirePc2 = getLeft ? wcl.fpc1 : wcl.tpc1
            }))
            {
                crimpMat.SldCore.Add(s1);
                coreCount++;
            }
            // Example: two matching cores give "Shield Wire 2core", and none gives "Shield Wire
            // 0core".
            crimpMat.WireMaterial = "Shield Wire " + coreCount + "core";

            return crimpMat;
        }

        /// <summary>
        /// One core line in a side terminal; every field starts as "".
        /// </summary>
        public class SldCoreList
        {
            public SldCoreList()
            {
                CrWireName = "";
                CrWireSq = "";
                CrWireColor = "";
                CrTerminal = "";
                CrWirePc1 = "";
                CrWirePc2 = "";

            }
            public string CrWireName;
            public string CrWireSq;
            public string CrWireColor;
            public string CrTerminal;
            public string CrWirePc1;
            public string CrWirePc2;
        }

        /// <summary>
        /// Serves both as a joint point in JPnt and as a grid cell in SymbolBatch. The constructor
        /// gives every string the value "" and every list an empty instance, so fresh cells can be
        /// compared with Equals and appended to without null checks.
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
                // 0 means the joint has no column yet; FindLocation and WriteSymbol test for it.
                JField = 0;
                jDirection = "";
                Used = false;
                JntLeftWireList = new List<string>();
                JntRightWireList = new List<string>();
                BranchWay = "";
                currntFld = false;
                tw = "";
            }
            public string JntNumber { set; get; }
            public string JntMain { set; get; }
            public string JntTerminal { set; get; }
            public string JntType { set; get; }
            public string BranchWay { set; get; }
            public List<string> JntPc { set; get; }
            public List<SldCoreList> SldCore { set; get; }
            public string MiddleStrip { set; get; }
            public string SymbolName { set; get; }
            public string WireMaterial { set; get; }
            public string WireName { set; get; }
            public int JField { set; get; }
            public string jDirection { set; get; }
            public string Location { set; get; }
            /// <summary>
            /// Marks an occupied cell: WriteVerticalSegment and DrawblankFields skip used cells,
            /// and WriteSymbol shifts when a different joint holds one.
            /// </summary>
            public bool Used { set; get; }
            public List<string> JntLeftWireList { set; get; }
            public List<string> JntRightWireList { set; get; }
            /// <summary>
            /// True for symbols built on a joint's main row; such symbols may overwrite the joint's
            /// JField and carry it along when cells shift.
            /// </summary>
            public bool currntFld { set; get; }
            public string tw { set; get; }

        }

        /// <summary>
        /// An m1 middle joint together with its row's left end joints (sl, tl) and right end joints
        /// (sr, tr), stored as bracketed tokens.
        /// </summary>
        public class MstripJnt
        {
            public MstripJnt()
            {
                MjntMiddle = "";
                MjntLeft = "";
                MjntRight = "";

            }
            public string MjntMiddle { set; get; }
            public string MjntLeft { set; get; }
            public string MjntRight { set; get; }

        }

        /// <summary>
        /// 꼰선의 개별정보리스트
        /// </summary>
        public class TwistList
        {
            /// <summary>
            /// Twist_No
            /// </summary>
            public string tw { set; get; }
            /// <summary>
            /// Comma-separated cir_no text built in Create.
            /// </summary>
            public string wires { set; get; }
            public TwistList()
            {
                tw = "";
                wires = "";
            }
        }

       

        /// <summary>
        /// Writes a branch side cell named "BRANCH_" + s + jHor + s1 at the cursor; for example
        /// "M", "D" and "L" give "BRANCH_MDL".
        /// </summary>
        private void WriteJntSide(int index, string s, string jHor, string s1, string crj)
        {
            var crimpmat = new MSymbol() { JntNumber = crj, SymbolName = "BRANCH_" + s + jHor + s1 };
            WriteSymbol(index, CrntField, crimpmat);
        }

        /// <summary>
        /// Draws LINE_VER cells for joint iNumber in column jField on the rows strictly between
        /// strow and edrow. Rows already used, or whose sl, tl, sr or tr is this joint, are left
        /// alone. Example: strow 1 and edrow 4 fill rows 2 and 3.
        /// </summary>
        private void WriteVerticalSegment(int jField, string iNumber, int strow, int edrow)
        {
            for (int i = strow + 1; i < edrow; i++)
            {
                // The pipe delimiters keep joint "1" from matching "12".
                var connectedJnt = "|" + CurrntJoint[i].sl + "|" + CurrntJoint[i].tl + "|" + CurrntJoint[i].sr + "|" + CurrntJoint[i].tr + "|";
                if (SymbolBatch[i][jField].Used || connectedJnt.Contains("|" + iNumber + "|")) continue;

                SymbolBatch[i][jField].SymbolName = "LINE_VER";
                SymbolBatch[i][jField].JntNumber = iNumber;
                SymbolBatch[i][jField].Used = true;
            }
        }

        /// <summary>
        /// Works like WriteVerticalSegment, except that the span is the rows holding the given
        /// wires, widened to MainRow; when only one row remains, nothing is drawn.
        /// </summary>
        private void WriteVerticalSegmentMStrip(int jField, string iNumber, List<string> jWireList)
        {
            int strow = 99;
            int edrow = 0;

            for (int i = 0; i < CurrntJoint.Count; i++)
            {
                if (jWireList.Contains(CurrntJoint[i].cir_no))
                {
                    if (strow > i) strow = i;
                    if (edrow < i) edrow = i;
                }
            }
            if (strow > MainRow) strow = MainRow;
            if (edrow < MainRow) edrow = MainRow;

            if (!(strow < edrow)) return;
            for (int i = strow + 1; i < edrow; i++)
            {
                var connectedJnt = "/" + CurrntJoint[i].sl + "/" + CurrntJoint[i].tl + "/" + CurrntJoint[i].sr + "/" + CurrntJoint[i].tr + "/";
                if (SymbolBatch[i][jField].Used || connectedJnt.Contains("/" + iNumber + "/")) continue;

                SymbolBatch[i][jField].SymbolName = "LINE_VER";
                SymbolBatch[i][jField].JntNumber = iNumber;
                SymbolBatch[i][jField].Used = true;
            }
        }

       

        /// <summary>
        /// Builds a double-terminal cell. Location is set only on the main row, from l_c_loc for s
        /// "L" and r_c_loc otherwise. On the main row it also takes the joint point's part codes
        /// and terminal, and on every row it sets both the cell's and the joint point's JField to
        /// CrntField.
        /// </summary>
        private MSymbol DoubleTml(WSubrecords cj, string s, string symbolName, bool isMain, string crj, string wName, string wMat)
        {
            string loc = isMain ? (s.Equals("L") ? cj.l_c_loc : cj.r_c_loc) : "";

            var crimpMat = new MSymbol() { WireName = wName, WireMaterial = wMat, JntNumber = crj, jDirection = s, SymbolName = symbolName, currntFld = isMain, Location = loc };
            if (!string.IsNullOrEmpty(wName) && TwistCore) crimpMat.tw = cj.tw;

            foreach (var jntPoint in JPnt.Where(cjt => cjt.JntNumber == crj))
            {
                if (isMain)
                {
                    // Assigns the same List instance, so later additions to the joint point's
                    // codes also show in this cell.
                    crimpMat.JntPc = jntPoint.JntPc;
                    crimpMat.JntTerminal = jntPoint.JntTerminal;
                }
                crimpMat.JField = CrntField; jntPoint.JField = CrntField;
            }

            return crimpMat;
        }

        /// <summary>
        /// Builds a JOINT or BRANCH cell. Off the main row it returns at once, with no terminal
        /// data and no JField update. On the main row it takes the first matching joint point's
        /// part codes (the same list instance), terminal and MiddleStrip, and records CrntField as
        /// the column.
        /// </summary>
        private MSymbol JointTml(WSubrecords cj, string s, string symbolName, bool isMain, string crj, string wName, string wMat)
        {
            var crimpMat = new MSymbol() { WireName = wName, WireMaterial = wMat, JntNumber = crj, jDirection = s, SymbolName = symbolName, currntFld = isMain };
            if (!string.IsNullOrEmpty(wName) && TwistCore) crimpMat.tw = cj.tw;

            if (!isMain) return crimpMat;

            foreach (var jntPoint in JPnt.Where(cjt => cjt.JntNumber == crj))
            {
                crimpMat.JntPc = jntPoint.JntPc;
                crimpMat.JntTerminal = jntPoint.JntTerminal;
                crimpMat.MiddleStrip = jntPoint.MiddleStrip;
                crimpMat.JField = CrntField; jntPoint.JField = CrntField;
                break;
            }

            return crimpMat;
        }

        /// <summary>
        /// Copies a record into the string-typed WSubrecords used by the layout. Numbers become
        /// text, so an absent joint reads "0". sq is formatted "0.00" under the current culture, so
        /// 0.5 becomes "0.50" where "." is the decimal separator, and check starts false for
        /// grouping.
        /// </summary>
        private WSubrecords ConvertSubList(WireSubRecordDX sub)
        {
            WSubrecords wSubrecords = new WSubrecords()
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
            return wSubrecords;
        }

        /// <summary>
        /// Rows of the group being laid out; indexes in this list are the row numbers used by
        /// SymbolBatch, FindLocation and the vertical segments.
        /// </summary>
        private List<WSubrecords> CurrntJoint;
        /// <summary>
        /// One MSymbol per joint number, built in Create; it holds terminals, part codes, branch
        /// lists and the joint's column.
        /// </summary>
        private List<MSymbol> JPnt;

        /// <summary>
        /// Rebuilt for each group in SymbolLayout from rows with an m1 joint.
        /// </summary>
        private List<MstripJnt> MiddleJoint;

        /// <summary>
        /// Converted rows with a tw value, searched for core data.
        /// </summary>
        private List<WSubrecords> WCoreList;
        /// <summary>
        /// Twist groups accepted in Create; isTwistCore reads this list.
        /// </summary>
        private List<TwistList> TWCoreList;
        /// <summary>
        /// Bracketed numbers of the joints drawn so far in the current group.
        /// </summary>
        private string CjNumber;
        private string SymbolName;

        /// <summary>
        /// The column cursor, 0..24; nearly every drawing step reads and moves it.
        /// </summary>
        private int CrntField;

        /// <summary>
        /// MainRow, StartRow, EndRow and the jnt*row fields are set by FindLocation for the joint
        /// being drawn, and Joint* methods use them to pick symbol letters and segment spans.
        /// </summary>
        private int MainRow;
        private int StartRow;
        private int EndRow;
        private int jntSLrow;
        private int jntSRrow;
        private int jntELrow;
        private int jntERrow;
        /// <summary>
        /// Whether the current row's circuit label is still to be written.
        /// </summary>
        private bool writeCirInfo;

        private readonly List<WireSubRecordDX> _mSubList;

        /// <summary>
        /// Set by FindLocation when an end row needs an extra vertical line cell.
        /// </summary>
        private bool LineVer;
        /// <summary>
        /// Letters that the Joint* methods assemble into symbol names.
        /// </summary>
        private string JHor;
        private string JVer;
        private string JMain;
        /// <summary>
        /// Drawing direction of the current row; WriteSymbol also reads it to choose the shift
        /// direction, and FindLocation can overwrite it.
        /// </summary>
        private string JDirection;
        /// <summary>
        /// The joint point resolved by the last FindLocation call.
        /// </summary>
        private MSymbol CrntSymbol;
        private string partNumberRev;
        private bool VTwoway;
        /// <summary>
        /// Reverses WriteSymbol's shift direction while a core side terminal is written.
        /// </summary>
        private bool Shieldcore;
        /// <summary>
        /// Whether the current row's twist group is in TWCoreList.
        /// </summary>
        private bool TwistCore;
        /// <summary>
        /// True when the current row is drawn mirrored because its left joint sits right of its
        /// right joint.
        /// </summary>
        private bool turnBack;

        /// <summary>
        /// Grid of the current group: the key is the row index and the value holds that row's 25
        /// cells.
        /// </summary>
        private Dictionary<double, List<MSymbol>> SymbolBatch;
    }
}
