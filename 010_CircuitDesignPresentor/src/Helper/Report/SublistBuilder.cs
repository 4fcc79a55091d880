/*
 * Builds the wire sublist rows for a circuit design and its manufacturing wire list.
 * GetSubListData fills the instance dictionaries in a fixed order: joints, joint terminals,
 * contact points, connector terminals and seals, then circuit unions. It then reorders and flips
 * each union's sub-routes so that shared route points line up, and turns every sub-route into a
 * WireSublistRecord. The private steps read fields that earlier steps filled, so they only work
 * when called through GetSubListData. For unions with more than one wire, setContactNo places
 * contact numbers on seven symbol columns, draws glyphs from the jChars table, and blanks repeated
 * terminal and seal entries on some rows of a shared contact.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Helper.MFG;
// using Lemonade.Mathmatics.Geometries.Vectors; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Helper.Report
{
    /// <summary>
    /// Holds one design and its wire list; each GetSubListData call rebuilds every dictionary field
    /// below from those two inputs.
    /// </summary>
    public class SublistBuilder
    {
        private ICircuitDesign _design;
        private IEnumerable<MFGWireData> _wireList;
        /// <summary>
        /// Circuit unions, each a list of sub-routes; subAlignment replaces each list with a
        /// reordered one, and that order becomes the row order of the sublist.
        /// </summary>
        private Dictionary<string, List<SublistRouteInfo>> cirUnionDic;
        /// <summary>
        /// Contact points looked up by the sub-routes' L_ciID and R_ciID, and also by wire name
        /// when a wire has a contact part-way along it.
        /// </summary>
        private Dictionary<string, ContactInfo> contactDic;
        /// <summary>
        /// Joint contacts; cuSorting and subrouteAlignment also probe it with a wire name and use
        /// the entry's wireNames as the wires meeting at that joint.
        /// </summary>
        private Dictionary<string, ContactInfo> JointDic;
        /// <summary>
        /// Filled through the ref argument of MFGHelper.GetContactPointsByWireList and then handed
        /// to MFGHelper.GetCirUnionDic.
        /// </summary>
        private Dictionary<string, List<string>> pairWireDic;
        /// <summary>
        /// Glyph table keyed by three-letter codes plus "HOR", read only by setContactNo.
        /// </summary>
        private Dictionary<string, string> jChars;

        public SublistBuilder(ICircuitDesign circuitDesign, IEnumerable<MFGWireData> wireDatas)
        {
            _design = circuitDesign;
            _wireList = wireDatas;
        }

        public List<WireSublistRecord> GetSubListData()
        {
            // The glyph table is reloaded on every call, so setContactNo always finds it set.
            jChars = GetJntChars();
            var connectorList = ReportQueries.FindConnectorList<MFGConnectorData>(_design);
            pairWireDic = new Dictionary<string, List<string>>();
            // JointDic is built and given terminals before it is passed to the contact and union
            // builders below.
            JointDic = MFGHelper.GetJointDic(_wireList);
            setJointTerminal();
            contactDic = MFGHelper.GetContactPointsByWireList(_design, _wireList, ref pairWireDic, JointDic);
            // Needs contactDic, so it must follow GetContactPointsByWireList.
            setTerminalSeal();
            cirUnionDic = MFGHelper.GetCirUnionDic(_design, _wireList, contactDic, JointDic, pairWireDic);
            // Must run before conversion, because row order decides lnk_ind numbering, contact
            // start and end rows, and the symbol layout.
            subAlignment();
            var list = SublistConvertByCud();

            return list;
        }

        /// <summary>
        /// Gives every joint a terminal part number and strip length, chosen from the "Joint"
        /// library entries by the joint's summed cross-section; when no entry matches, it stores
        /// "?TERMINAL" and strip 0 so the row still shows a placeholder.
        /// </summary>
        private void setJointTerminal()
        {
            Dictionary<string, LibraryInfo> jntTerminals = DBCommand.GetLibraryInfosByType("Joint", CommPackage.Apps.CDP);
            foreach (ContactInfo jnt in JointDic.Values)
            {
                PininfoValue pinInfo = new PininfoValue() { CSA = jnt.sumOfCSA, Plate = jnt.CavityPlate, WireCount = jnt.wireCnt, wireOutsideDia = jnt.wireOutsideDia };
                LibraryInfo libSensor = ReportReferenceDataGetter.ConditionalJointTerminal(jntTerminals, "JOINT", pinInfo.CSA);
                var jntTerm = libSensor != null ? libSensor.LibBase.PARTNo : "?TERMINAL";
                double strip = libSensor != null ? libSensor.PhysicalData.Strip : 0.0;
                jnt.wireTerminal = jntTerm;
                jnt.wireStrip = strip;
            }
        }

        /// <summary>
        /// Gives every non-joint contact that has a connector library ID its connector serial
        /// number, a terminal and strip chosen by cavity and pin data, and a seal. Libraries are
        /// cached per connector ID in a local dictionary, so each connector is fetched once per
        /// call.
        /// </summary>
        private void setTerminalSeal()
        {
            Dictionary<string, LibraryInfo> terminals = new Dictionary<string, LibraryInfo>();
            foreach (ContactInfo contact in contactDic.Values)
            {
                if (contact.Type == "JOINT")
                    continue;

                // Contacts with no connector library ID keep whatever terminal and seal values
                // they already have.
                if (string.IsNullOrEmpty(contact.ConnectorLibID))
                    continue;

                var ConnLibID = contact.ConnectorLibID;
                var cavityno = contact.CavityNo;
                if (!terminals.ContainsKey(ConnLibID))
                {
                    var libs = DBCommand.GetLibraryInfosByIds(new List<string>() { ConnLibID }, CommPackage.Apps.CDP);
                    terminals.Add(ConnLibID, libs[ConnLibID]);
                }
                var connLibInfo = terminals[ConnLibID];
                contact.ConnPartNo = connLibInfo.LibBase.SerialNo;

                PininfoValue pinInfo = new PininfoValue() { CSA = contact.sumOfCSA, Plate = contact.CavityPlate, WireCount = contact.wireCnt, wireOutsideDia = contact.wireOutsideDia };
                LibraryInfo libSensor = ReportReferenceDataGetter.GetTerminalByCavityNo(terminals[ConnLibID], cavityno, pinInfo);
                var term = libSensor != null ? libSensor.LibBase.PARTNo : "?TERMINAL";
                double strip = libSensor != null ? libSensor.PhysicalData.Strip : 0.0;
                var wireSeal = ReportReferenceDataGetter.GetWiresealByCavityNo(terminals[ConnLibID], cavityno, pinInfo);
                contact.wireTerminal = term;
                contact.wireStrip = strip;
                // The seal is only overwritten when one is found, so an earlier value survives a
                // failed lookup.
                if (wireSeal != null)
                    contact.wireSeal = wireSeal;
            }
        }

        /// <summary>
        /// Emits one record per sub-route, union by union, in the order set by subAlignment.
        /// cirIndex counts only unions with more than one wire, so unions of sizes 1, 3, 1, 2 get
        /// lnk_ind values unset, "1", unset, "2".
        /// </summary>
        private List<WireSublistRecord> SublistConvertByCud()
        {
            var subList = new List<WireSublistRecord>();
            int cirIndex = 0;
            foreach (var cirUnion in cirUnionDic.Values)
            {
                List<WireSublistRecord> cSubList = new List<WireSublistRecord>();

                if (cirUnion.Count > 1)
                    cirIndex++;

                foreach (var cWire in cirUnion)
                {
                    // First throws if no wire in the wire list has this name.
                    var wd = _wireList.First(w => w.WIRE == cWire.wireName);
                    WireSublistRecord wr = new WireSublistRecord()
                    {
                        wireName = wd.WIRE,
                        material = wd.MAT,
                        csa = MFGHelper.StringToDouble(wd.SQUA),
                        color = wd.COL,
                        pair = wd.Pair
                    };
                    // An empty length, or one containing "(", counts as 0; other values are parsed
                    // and rounded by Convert.ToInt32. For example, Len "250", F_adj "10", T_adj
                    // "-5" and an empty AddLen give dim 255.
                    wr.a_dim = string.IsNullOrEmpty(wd.Len) || wd.Len.Contains("(") ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wd.Len));
                    wr.f_adj = string.IsNullOrEmpty(wd.F_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wd.F_adj));
                    wr.t_adj = string.IsNullOrEmpty(wd.T_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wd.T_adj));
                    wr.dim_p = string.IsNullOrEmpty(wd.AddLen) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(wd.AddLen));
                    wr.dim = wr.a_dim + wr.f_adj + wr.t_adj + wr.dim_p;
                    if (cirUnion.Count > 1)
                        wr.lnk_ind = cirIndex.ToString();
                    // Both contact IDs must be present in contactDic, or the indexer throws.
                    ContactInfo leftContact = contactDic[cWire.L_ciID];
                    ContactInfo rightContact = contactDic[cWire.R_ciID];
                    // A joint contact number goes to sl. A connector contact goes to tl only when
                    // more than one wire lands there, so a single-wire connector leaves both
                    // fields at their defaults.
                    if (leftContact.Type == "JOINT")
                    {
                        wr.sl = leftContact.No;
                    }
                    else
                    {
                        if (leftContact.wireCnt > 1)
                            wr.tl = leftContact.No;
                    }

                    // An entry keyed by this wire's name marks a contact part-way along the wire;
                    // its number goes to m1.
                    if (contactDic.ContainsKey(cWire.wireName))
                    {
                        wr.m1 = contactDic[cWire.wireName].No;
                        // Path must be non-empty here. mdim1 is the route length from this wire's
                        // first path point to where the branch wire attaches, plus f_adj. The
                        // attachment is the branch's first path point when its left contact is
                        // this wire, and its last point otherwise.
                        var route = cWire.Path[0];
                        var brcWire = contactDic[cWire.wireName].wireNames[0];
                        if (cirUnion.Any(c => c.wireName == brcWire))
                        {
                            var brSub = cirUnion.First(c => c.wireName == brcWire);
                            if (brSub.Path.Count > 0)
                            {
                                var cid = brSub.L_ciID == cWire.wireName ? brSub.Path[0] : brSub.Path.Last();
                                double len = FindQueries.RouteLength(_design, route, cid);
                                wr.mdim1 = Convert.ToInt32(len) + wr.f_adj;
                            }
                        }
                    }

                    // Right side mirrors the left: a joint number goes to sr, and a shared
                    // connector contact goes to tr.
                    if (rightContact.Type == "JOINT")
                    {
                        wr.sr = rightContact.No;
                    }
                    else
                    {
                        if (rightContact.wireCnt > 1)
                            wr.tr = rightContact.No;
                    }

                    // Only the first two extra terminals and the first four sub-materials fit the
                    // record's columns; any further entries are not copied.
                    for (int i = 0; i < leftContact.terminals.Count; i++)
                    {
                        if (i == 0) wr.ftml2 = leftContact.terminals[0];
                        if (i == 1) wr.ftml3 = leftContact.terminals[1];
                    }
                    for (int i = 0; i < leftContact.subMaterials.Count; i++)
                    {
                        if (i == 0) wr.fpc2 = leftContact.subMaterials[0];
                        if (i == 1) wr.fpc3 = leftContact.subMaterials[1];
                        if (i == 2) wr.fpc4 = leftContact.subMaterials[2];
                        if (i == 3) wr.fpc5 = leftContact.subMaterials[3];
                    }
                    // Main terminal, strip, seal, connector part number, location and cavity of
                    // the left contact fill the f-prefixed columns; the right contact fills the
                    // t-prefixed ones below.
                    wr.ftml = leftContact.wireTerminal;
                    wr.fstrip = leftContact.wireStrip;
                    wr.fpc = leftContact.wireSeal;
                    wr.f_conn = leftContact.ConnPartNo;
                    wr.f_loc = leftContact.ConnLoc;
                    wr.f_h_no = leftContact.CavityNo;

                    for (int i = 0; i < rightContact.terminals.Count; i++)
                    {
                        if (i == 0) wr.ttml2 = rightContact.terminals[0];
                        if (i == 1) wr.ttml3 = rightContact.terminals[1];
                    }
                    for (int i = 0; i < rightContact.subMaterials.Count; i++)
                    {
                        if (i == 0) wr.tpc2 = rightContact.subMaterials[0];
                        if (i == 1) wr.tpc3 = rightContact.subMaterials[1];
                        if (i == 2) wr.tpc4 = rightContact.subMaterials[2];
                        if (i == 3) wr.tpc5 = rightContact.subMaterials[3];
                    }
                    wr.ttml = rightContact.wireTerminal;
                    wr.tstrip = rightContact.wireStrip;
                    wr.tpc = rightContact.wireSeal;
                    wr.t_conn = rightContact.ConnPartNo;
                    wr.t_loc = rightContact.ConnLoc;
                    wr.t_h_no = rightContact.CavityNo;

                    cSubList.Add(wr);
                }

                // A single-wire union gets no symbol layout, so its j_sym fields and terminal
                // columns stay as set above.
                if (cSubList.Count > 1)
                {
                    setContactNo(cSubList);
                }

                subList.AddRange(cSubList);
            }

            return subList;
        }

        /// <summary>
        /// Lays out the contact numbers of one multi-wire union on columns and writes the
        /// j_sym1..j_sym7 glyphs for each row. Columns rise left to right along each row. Contacts
        /// that share a column cannot overlap in rows, and the layout is shifted toward column 4.
        /// Terminal and seal entries repeated at a shared contact are blanked.
        /// </summary>
        private void setContactNo(List<WireSublistRecord> cSubList)
        {
            // Per contact number: StRow and EdRow are the first and last row indexes using it,
            // FromLeft tells which wire end it sits on, and Col is its column.
            Dictionary<int, ConMap> contactStList = new Dictionary<int, ConMap>();

            int maxCol = 0;
            // Records each moved pair as "later_to_earlier"; a move is skipped while the key
            // "earlier_to_later" is present.
            List<string> checkPair = new List<string>();
        // The scan restarts here whenever a column changes; contactStList is not cleared, so StRow
        // keeps the first row seen and EdRow is set again.
        L0:
            for (int r = 0; r < cSubList.Count; r++)
            {
                var cs = cSubList[r];
                // first, middle and last hold this row's left, mid-span and right contact numbers.
                // tl wins over sl when both are set, and middle takes the last non-zero of m1..m4.
                int first = 0, middle = 0, last = 0;
                if (cs.sl > 0)
                {
                    first = cs.sl;
                    if (!contactStList.ContainsKey(cs.sl))
                    {
                        contactStList.Add(cs.sl, new ConMap() { StRow = r, FromLeft = true });
                    }
                    contactStList[cs.sl].EdRow = r;
                }
                if (cs.tl > 0)
                {
                    first = cs.tl;
                    if (!contactStList.ContainsKey(cs.tl))
                    {
                        contactStList.Add(cs.tl, new ConMap() { StRow = r, FromLeft = true });
                    }
                    contactStList[cs.tl].EdRow = r;
                }

                if (cs.m1 > 0)
                {
                    middle = cs.m1;
                    if (!contactStList.ContainsKey(cs.m1))
                    {
                        contactStList.Add(cs.m1, new ConMap() { StRow = r });
                    }
                    contactStList[cs.m1].EdRow = r;
                }
                if (cs.m2 > 0)
                {
                    middle = cs.m2;
                    if (!contactStList.ContainsKey(cs.m2))
                    {
                        contactStList.Add(cs.m2, new ConMap() { StRow = r });
                    }
                    contactStList[cs.m2].EdRow = r;
                }
                if (cs.m3 > 0)
                {
                    middle = cs.m3;
                    if (!contactStList.ContainsKey(cs.m3))
                    {
                        contactStList.Add(cs.m3, new ConMap() { StRow = r });
                    }
                    contactStList[cs.m3].EdRow = r;
                }
                if (cs.m4 > 0)
                {
                    middle = cs.m4;
                    if (!contactStList.ContainsKey(cs.m4))
                    {
                        contactStList.Add(cs.m4, new ConMap() { StRow = r });
                    }
                    contactStList[cs.m4].EdRow = r;
                }

                if (cs.tr > 0)
                {
                    last = cs.tr;
                    if (!contactStList.ContainsKey(cs.tr))
                    {
                        contactStList.Add(cs.tr, new ConMap() { StRow = r, FromLeft = false });
                    }
                    contactStList[cs.tr].EdRow = r;
                }

                if (cs.sr > 0)
                {
                    last = cs.sr;
                    if (!contactStList.ContainsKey(cs.sr))
                    {
                        contactStList.Add(cs.sr, new ConMap() { StRow = r, FromLeft = false });
                    }
                    contactStList[cs.sr].EdRow = r;
                }

                // A middle contact must sit right of the left contact. For example, if both are in
                // column 0, middle moves to column 1, and the scan restarts unless this is the
                // last row.
                if (first > 0 && middle > 0)
                {
                    if (contactStList[first].Col >= contactStList[middle].Col && !checkPair.Contains(first + "_to_" + middle))
                    {
                        contactStList[middle].Col = contactStList[first].Col + 1;
                        checkPair.Add(middle + "_to_" + first);
                        if (r < cSubList.Count - 1) goto L0;
                    }
                    if (maxCol < contactStList[middle].Col)
                        maxCol = contactStList[middle].Col;
                }
                // Same rule for the right contact against the left one.
                if (first > 0 && last > 0)
                {
                    if (contactStList[first].Col >= contactStList[last].Col && !checkPair.Contains(first + "_to_" + last))
                    {
                        contactStList[last].Col = contactStList[first].Col + 1;
                        checkPair.Add(last + "_to_" + first);
                        if (r < cSubList.Count - 1) goto L0;
                    }
                    if (maxCol < contactStList[last].Col)
                        maxCol = contactStList[last].Col;
                }
                // Same rule for the right contact against the middle one.
                if (middle > 0 && last > 0)
                {
                    if (contactStList[middle].Col >= contactStList[last].Col && !checkPair.Contains(middle + "_to_" + last))
                    {
                        contactStList[last].Col = contactStList[middle].Col + 1;
                        checkPair.Add(last + "_to_" + middle);
                        if (r < cSubList.Count - 1) goto L0;
                    }
                    if (maxCol < contactStList[last].Col)
                        maxCol = contactStList[last].Col;
                }
            }

            // Second pass: contacts in the same column whose row ranges overlap are pushed apart.
            // The compared contact moves when it is a left-side contact; otherwise the current one
            // moves. The scan restarts while maxCol is below 7.
            for (int i = 0; i <= maxCol; i++)
            {
                var cwts = contactStList.Where(c => c.Value.Col == i);
                if (cwts.Count() > 1)
                {
                    foreach (var cwt in cwts)
                    {
                        var cst = cwt.Value;
                        foreach (var cmp in cwts)
                        {
                            if (cwt.Key == cmp.Key)
                                continue;

                            var cmpst = cmp.Value;
                            // Ranges overlap when either one contains an endpoint of the other;
                            // for example, rows 0–2 and 2–4 overlap, but 0–1 and 2–3 do not.
                            if ((cst.StRow <= cmpst.StRow && cst.EdRow >= cmpst.StRow) || (cst.StRow <= cmpst.EdRow && cst.EdRow >= cmpst.EdRow) ||
                                (cmpst.StRow <= cst.StRow && cmpst.EdRow >= cst.StRow) || (cmpst.StRow <= cst.EdRow && cmpst.EdRow >= cst.EdRow))
                            {
                                if (cmpst.FromLeft)
                                {
                                    cmpst.Col = cmpst.Col + 1;
                                }
                                else
                                {
                                    cst.Col = cst.Col + 1;
                                }

                                if (maxCol < 7)
                                    goto L0;
                            }
                        }
                    }
                }
            }

            // Centers the layout near column 4 using integer division: maxCol 2 gives a shift of
            // 3, so columns 0..2 become 3..5.
            int symAlignment = Convert.ToInt32(4 - (maxCol / 2));

            foreach (var cst in contactStList.Values)
            {
                cst.Col += symAlignment;
            }

            // For each row, a glyph goes into the slot at each contact's column. A column outside
            // 1..7 is added to the dictionary but never copied to a j_sym field.
            for (int r = 0; r < cSubList.Count; r++)
            {
                var symStFrom = 0;
                var leftSym = "";
                var midSym = "";
                var rightSym = "";
                var symAlign = 0;
                var firstVal = 0;
                var lastVal = 0;
                var discons = getSymField();
                WireSublistRecord cs = cSubList[r];
                // middle is the sum of m1..m4 and only serves as a non-zero test.
                int first = cs.sl > 0 ? cs.sl : cs.tl;
                int middle = cs.m1 + cs.m2 + cs.m3 + cs.m4;
                int last = cs.sr > 0 ? cs.sr : cs.tr;

                // The left glyph key is J for a joint or D for a shared terminal, then L, then S,
                // M or E for the contact's first, inner or last row; E wins on a single-row range.
                // For example, a tl contact starting on this row with nothing else on the row
                // gives "◁━▷ ".
                if (first > 0)
                {
                    symStFrom = contactStList[first].Col;
                    if (symAlign == 0)
                        symAlign = symStFrom;
                    lastVal = symStFrom;
                    leftSym = cs.tl > 0 ? "D" : "J";
                    midSym = "L";
                    rightSym = "M";
                    if (contactStList[first].StRow == r)
                        rightSym = "S";
                    if (contactStList[first].EdRow == r)
                        rightSym = "E";
                    var transStr = middle <= 0 && last <= 0 ? ((leftSym == "D") ? "▷ " : "▶ ") : "━ ";
                    discons[symStFrom] = jChars[(leftSym + midSym + rightSym)] + transStr;
                }
                // Mid-span glyph keys are MMD on the contact's first row, MMU on its last and MMM
                // between. A leading "◀" appears only when m1 has no left contact, and a trailing
                // "▶ " only when nothing follows on the row.
                if (middle > 0)
                {
                    if (cs.m1 > 0)
                    {
                        symStFrom = contactStList[cs.m1].Col;
                        if (symAlign == 0)
                            symAlign = symStFrom;
                        lastVal = symStFrom;
                        leftSym = "M";
                        midSym = "M";
                        rightSym = "M";
                        if (contactStList[cs.m1].StRow == r)
                            rightSym = "D";
                        if (contactStList[cs.m1].EdRow == r)
                            rightSym = "U";
                        var transStr = first == 0 ? "◀" : "━";
                        var transStn = last + cs.m2 == 0 ? "▶ " : "━ ";
                        discons[symStFrom] = transStr + jChars[(leftSym + midSym + rightSym)] + transStn;
                    }
                    if (cs.m2 > 0)
                    {
                        symStFrom = contactStList[cs.m2].Col;
                        if (symAlign == 0)
                            symAlign = symStFrom;
                        lastVal = symStFrom;
                        leftSym = "M";
                        midSym = "M";
                        rightSym = "M";
                        if (contactStList[cs.m2].StRow == r)
                            rightSym = "D";
                        if (contactStList[cs.m2].EdRow == r)
                            rightSym = "U";
                        var transStr = "━";
                        var transStn = last + cs.m3 == 0 ? "▶ " : "━ ";
                        discons[symStFrom] = transStr + jChars[(leftSym + midSym + rightSym)] + transStn;
                    }
                    if (cs.m3 > 0)
                    {
                        symStFrom = contactStList[cs.m3].Col;
                        if (symAlign == 0)
                            symAlign = symStFrom;
                        lastVal = symStFrom;
                        leftSym = "M";
                        midSym = "M";
                        rightSym = "M";
                        if (contactStList[cs.m3].StRow == r)
                            rightSym = "D";
                        if (contactStList[cs.m3].EdRow == r)
                            rightSym = "U";
                        var transStr = "━";
                        var transStn = last + cs.m4 == 0 ? "▶ " : "━ ";
                        discons[symStFrom] = transStr + jChars[(leftSym + midSym + rightSym)] + transStn;
                    }
                    if (cs.m4 > 0)
                    {
                        symStFrom = contactStList[cs.m4].Col;
                        if (symAlign == 0)
                            symAlign = symStFrom;
                        lastVal = symStFrom;
                        leftSym = "M";
                        midSym = "M";
                        rightSym = "M";
                        if (contactStList[cs.m4].StRow == r)
                            rightSym = "D";
                        if (contactStList[cs.m4].EdRow == r)
                            rightSym = "U";
                        var transStr = "━";
                        var transStn = last == 0 ? "▶ " : "━ ";
                        discons[symStFrom] = transStr + jChars[(leftSym + midSym + rightSym)] + transStn;
                    }
                }
                // Right glyph mirrors the left one with R as the middle letter; a lone right
                // contact gets a leading arrowhead.
                if (last > 0)
                {
                    symStFrom = contactStList[last].Col;
                    if (symAlign == 0)
                        symAlign = symStFrom;
                    lastVal = symStFrom;
                    leftSym = cs.tr > 0 ? "D" : "J";
                    midSym = "R";
                    rightSym = "M";
                    if (contactStList[last].StRow == r)
                        rightSym = "S";
                    if (contactStList[last].EdRow == r)
                        rightSym = "E";
                    var transStr = middle <= 0 && first <= 0 ? ((leftSym == "D") ? "◁" : "◀") : "━";
                    discons[symStFrom] = transStr + jChars[(leftSym + midSym + rightSym)];
                }
                // Empty slots between the leftmost filled column (symAlign) and the last filled
                // one (lastVal) get the horizontal bar, so the row's line stays unbroken.
                for (int i = symAlign; i < lastVal; i++)
                {
                    if (discons.ContainsKey(i) && string.IsNullOrEmpty(discons[i]))
                        discons[i] = jChars["HOR"];
                }

                cs.j_sym1 = discons[1];
                cs.j_sym2 = discons[2];
                cs.j_sym3 = discons[3];
                cs.j_sym4 = discons[4];
                cs.j_sym5 = discons[5];
                cs.j_sym6 = discons[6];
                cs.j_sym7 = discons[7];

                // For a shared terminal (tl), every row after the contact's first row loses its
                // terminal and seal entries. For a joint, only rows strictly inside the range lose
                // them, so the first and last rows keep theirs.
                if (first > 0)
                {
                    bool termCheck = false;
                    if (cs.tl > 0)
                    {
                        if (contactStList[first].StRow < r)
                        {
                            termCheck = true;
                        }
                    }
                    else
                    {
                        if (contactStList[first].StRow < r && contactStList[first].EdRow > r)
                        {
                            termCheck = true;
                        }
                    }
                    if (termCheck)
                    {
                        cs.ftml = "";
                        cs.ftml2 = "";
                        cs.ftml3 = "";
                        cs.fpc = "";
                        cs.fpc2 = "";
                        cs.fpc3 = "";
                        cs.fpc4 = "";
                        cs.fpc5 = "";
                    }
                }

                if (last > 0)
                {
                    bool termCheck = false;
                    if (cs.tr > 0)
                    {
                        if (contactStList[last].StRow < r)
                        {
                            termCheck = true;
                        }
                    }
                    else
                    {
                        if (contactStList[last].StRow < r && contactStList[last].EdRow > r)
                        {
                            termCheck = true;
                        }
                    }
                    if (termCheck)
                    {
                        cs.ttml = "";
                        cs.ttml2 = "";
                        cs.ttml3 = "";
                        cs.tpc = "";
                        cs.tpc2 = "";
                        cs.tpc3 = "";
                        cs.tpc4 = "";
                        cs.tpc5 = "";
                    }
                }
            }
        }

        /// <summary>
        /// Iterates over a copy of the keys because it replaces each union's list while looping.
        /// </summary>
        private void subAlignment()
        {
            foreach (var cirKey in cirUnionDic.Keys.ToList())
            {
                var subRoutList = cuSorting(cirUnionDic[cirKey]);
                cirUnionDic[cirKey] = subrouteAlignment(subRoutList);
            }
        }

        /// <summary>
        /// Builds a new order for one union. For each sub-route it appends the wires at its left
        /// contact, then its joint wires, then the wires at its right contact, skipping names
        /// already placed. Sub-routes never placed are inserted at the front one by one, so two
        /// leftovers A then B end up as B, A.
        /// </summary>
        private List<SublistRouteInfo> cuSorting(List<SublistRouteInfo> subRoutList)
        {
            List<SublistRouteInfo> newSl = new List<SublistRouteInfo>();

            List<string> usedSub = new List<string>();
            foreach (var sub in subRoutList)
            {
                var connWires = connectionWire(subRoutList, sub.L_ciID, new List<string>());
                foreach (var lcwire in connWires)
                {
                    if (usedSub.Contains(lcwire))
                        continue;

                    if (subRoutList.Any(s => s.wireName == lcwire))
                    {
                        newSl.Add(subRoutList.First(s => s.wireName == lcwire));
                    }
                    usedSub.Add(lcwire);
                }

                var jointWires = JointDic.ContainsKey(sub.wireName) ? JointDic[sub.wireName].wireNames : new List<string>();

                foreach (var mcwire in jointWires)
                {
                    if (usedSub.Contains(mcwire))
                        continue;

                    if (subRoutList.Any(s => s.wireName == mcwire))
                    {
                        newSl.Add(subRoutList.First(s => s.wireName == mcwire));
                    }
                    usedSub.Add(mcwire);
                }

                var rightWires = connectionWire(subRoutList, sub.R_ciID, new List<string>());
                foreach (var rcwire in rightWires)
                {
                    if (usedSub.Contains(rcwire))
                        continue;

                    if (subRoutList.Any(s => s.wireName == rcwire))
                    {
                        newSl.Add(subRoutList.First(s => s.wireName == rcwire));
                    }
                    usedSub.Add(rcwire);
                }
            }

            foreach (var sr in subRoutList)
            {
                if (!newSl.Any(r => r.wireName == sr.wireName))
                    newSl.Insert(0, sr);
            }

            return newSl;
        }

        /// <summary>
        /// Each recursive call passes the same ciID and the shared result list. The returned list
        /// therefore holds, in list order, the names of sub-routes whose left contact is ciID,
        /// followed by those whose right contact is ciID. The result argument is filled in place
        /// and returned.
        /// </summary>
        private List<string> connectionWire(List<SublistRouteInfo> subRoutList, string ciID, List<string> result)
        {
            foreach (var cSub in subRoutList.Where(s => s.L_ciID == ciID && !result.Contains(s.wireName)))
            {
                var sub = cSub;
                if (!result.Contains(sub.wireName))
                    result.Add(sub.wireName);
                var wires = connectionWire(subRoutList, sub.L_ciID, result);
                foreach (var se in wires)
                {
                    var sr = se;
                    if (!result.Contains(sr))
                        result.Add(sr);
                }
            }
            foreach (var cSub in subRoutList.Where(s => s.R_ciID == ciID && !result.Contains(s.wireName)))
            {
                var sub = cSub;
                if (!result.Contains(sub.wireName))
                    result.Add(sub.wireName);
                var wires = connectionWire(subRoutList, sub.R_ciID, result);
                foreach (var se in wires)
                {
                    var sr = se;
                    if (!result.Contains(sr))
                        result.Add(sr);
                }
            }
            return result;
        }

        /// <summary>
        /// Leaves the list order alone and only changes direction. A sub-route with a JointDic
        /// entry is compared with every other listed wire of that joint; any other sub-route is
        /// compared with the next one. When swapCheckByPath reports opposite directions, the second
        /// is flipped together with its pair partners. The loop stops one short of the end, so i +
        /// 1 is always valid.
        /// </summary>
        private List<SublistRouteInfo> subrouteAlignment(List<SublistRouteInfo> srList)
        {
            List<string> passL_ciIDs = new List<string>();
            List<string> passR_ciIDs = new List<string>();
            List<string> passWires = new List<string>();

            for (int i = 0; i < srList.Count - 1; i++)
            {
                var fstSub = srList[i];
                if (!passL_ciIDs.Contains(fstSub.L_ciID))
                    passL_ciIDs.Add(fstSub.L_ciID);
                if (!passR_ciIDs.Contains(fstSub.R_ciID))
                    passR_ciIDs.Add(fstSub.R_ciID);

                // mwire를 가질때  
                if (JointDic.ContainsKey(fstSub.wireName))
                {
                    foreach (var secSub in srList.Where(s => JointDic[fstSub.wireName].wireNames.Contains(s.wireName)))
                    {
                        if (secSub.wireName == fstSub.wireName)
                            continue;
                        if (passWires.Contains(secSub.wireName))
                            continue;

                        if (swapCheckByPath(fstSub.Path, secSub.Path))
                        {
                            subRouteSwap(secSub);
                            subPairSwap(secSub, srList);
                        }
                    }
                }
                else
                {
                    var secSub = srList[i + 1];
                    if (passWires.Contains(secSub.wireName))
                        continue;

                    if (swapCheckByPath(fstSub.Path, secSub.Path))
                    {
                        subRouteSwap(secSub);
                        subPairSwap(secSub, srList);
                    }
                }
            }

            return srList;
        }

        /// <summary>
        /// Finds the first shared route point (lowest index in path1) and compares its neighbours.
        /// Matching neighbours on the same side mean the paths run the same way, so the result is
        /// false; a crossed match means opposite ways, so the result is true. For example, A,B,C
        /// against C,B,A share A, and path1's next point B equals path2's previous point B, so the
        /// result is true.
        /// </summary>
        private bool swapCheckByPath(List<string> path1, List<string> path2)
        {
            if (path1.Count == 0)
                return false;
            else if (path2.Count == 0)
                return false;
            // 9999 marks "no shared point", which returns false.
            int index1 = 9999;
            int index2 = 9999;
            for (int i = 0; i < path1.Count; i++)
            {
                for (int j = 0; j < path2.Count; j++)
                {
                    if (path1[i] == path2[j])
                    {
                        index1 = i;
                        index2 = j;
                        break;
                    }
                }

                if (index1 < 9999 && index2 < 9999)
                {
                    break;
                }
            }

            if (index1 == 9999 || index2 == 9999)
                return false;

            // Each missing neighbour gets its own sentinel text, so two missing neighbours never
            // count as a match.
            string p1f = index1 - 1 >= 0 ? path1[index1 - 1] : "notFoundF1";
            string p1t = index1 + 1 < path1.Count ? path1[index1 + 1] : "notFoundT1";
            string p2f = index2 - 1 >= 0 ? path2[index2 - 1] : "notFoundF2";
            string p2t = index2 + 1 < path2.Count ? path2[index2 + 1] : "notFoundT2";

            if (p1f == p2f)
                return false;

            if (p1t == p2t)
                return false;

            if (p1t == p2f)
                return true;

            if (p1f == p2t)
                return true;

            return false;
        }

        /// <summary>
        /// Flips the sub-route in place by swapping its contact IDs and reversing its path; the
        /// same object is held in cirUnionDic, so the change shows there too.
        /// </summary>
        private void subRouteSwap(SublistRouteInfo subRoute)
        {
            var lid = subRoute.L_ciID;
            var rid = subRoute.R_ciID;
            subRoute.R_ciID = lid;
            subRoute.L_ciID = rid;
            subRoute.Path.Reverse();
        }

        /// <summary>
        /// Flips every other sub-route with the same non-empty pair value, whatever its current
        /// direction, so paired wires turn together.
        /// </summary>
        private void subPairSwap(SublistRouteInfo sr, List<SublistRouteInfo> srList)
        {
            if (string.IsNullOrEmpty(sr.pair))
                return;
            foreach (var subRoute in srList.Where(s => s.pair == sr.pair))
            {
                if (sr.wireName == subRoute.wireName)
                    continue;
                subRouteSwap(subRoute);
            }
        }

        /// <summary>
        /// In each key, the first letter is J for a joint, D for a shared terminal or M for a
        /// mid-span contact. The second letter is the side (L, R or M). The third is S, M or E for
        /// a start, inner or end row, or D, M or U for mid-span contacts. The padding in each glyph
        /// keeps the columns aligned.
        /// </summary>
        private Dictionary<string, string> GetJntChars()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>()
            {
                {"MMD", "┳"}, {"MMM", "╋"}, {"MMU", "┻"},
                {"JLS", "  ┏"}, {"JLM", "  ┣"}, {"JLE", "  ┗"},
                {"JRS", "┓   "}, {"JRM", "┫   "}, {"JRE", "┛   "},
                {"DLS", "◁━"}, {"DLM", "┣━"}, {"DLE", "┗━"},
                {"DRS", "━▷ "}, {"DRM", "━┫ "}, {"DRE", "━┛ "},
                {"HOR", "━━━ "}
            };


            return dictionary;
        }

        /// <summary>
        /// Seven empty slots keyed 1..7, matching j_sym1..j_sym7; an empty string marks a slot that
        /// the horizontal bar may fill.
        /// </summary>
        private Dictionary<int, string> getSymField()
        {
            var discons = new Dictionary<int, string>();

            discons.Add(1, "");
            discons.Add(2, "");
            discons.Add(3, "");
            discons.Add(4, "");
            discons.Add(5, "");
            discons.Add(6, "");
            discons.Add(7, "");

            return discons;
        }
    }
}
