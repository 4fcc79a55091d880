/*
 * Builds the wire sublist report rows for a harness design. It loads connector, cavity, terminal
 * and seal reference documents from the database. It then gathers contact points and joint groups
 * from the design and the MFG wire list through MFGHelper, and fills each contact's terminal,
 * strip length and seal. Next it reorders and orients the routes of each linked wire group and
 * turns every route into a WireSublistRecord; for groups of more than one wire it also lays out
 * the contact numbers in seven columns and draws box-drawing connection symbols into j_sym1 to
 * j_sym7. All intermediate dictionaries are instance fields filled in a fixed order by
 * GetSubListData, and the private steps assume the earlier ones have already run.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using MongoDB.Driver.Builders;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System.Collections.Generic;
using System.Linq;
using System;
using AccessConfigService;
using CircuitDesignPackage;
// using CircuitDesignPackage.CircuitDesignXmlHelper; (no file declares this namespace)
using CommPackage;

namespace CircuitDesignPresentor.Helper.Report
{
    /// <summary>
    /// 輸出從AUD匯出的線表資訊
    /// </summary>
    public class SublistBuilder
    {
        /// <summary>
        /// 線束設計資訊
        /// </summary>
        private ICircuitDesign _design;


        /// <summary>
        /// MFG線材表資訊
        /// </summary>
        private List<MFGWireData> _wireList;


        /// <summary>
        /// Stores the design and wire list references as given, without checks; nothing is computed
        /// until GetSubListData runs, so the list is read in whatever state it has at that time.
        /// </summary>
        public SublistBuilder(ICircuitDesign circuitDesign, List<MFGWireData> wireDatas)
        {
            this._design = circuitDesign;
            this._wireList = wireDatas;
        }



        /// <summary>
        /// Runs the whole pipeline and returns one record per route, group by group. The reference
        /// maps must be loaded before terminals are matched. JointDic must exist before joint
        /// contacts are marked and before contacts are gathered. Contacts must carry terminal data
        /// before records copy it. Routes must be reordered and reoriented before conversion,
        /// because records and the symbol layout read each route's left and right ends and its path
        /// direction. Every call rebuilds all fields.
        /// </summary>
        public List<WireSublistRecord> GetSubListData()
        {
            // The symbol fragments are read later by setContactNo when drawing the connection
            // columns.
            jChars = GetJntChars();

            SetDB();

            // Created empty here because GetContactPointsByWireList fills it through its ref
            // parameter, and GetCirUnionDic later reads it.
            pairWireDic = new Dictionary<string, List<string>>();
            //取得聯結點中有Joint的字典 key:連線編號 value:聯結點資訊
            JointDic = MFGHelper.GetJointDic(_design, _wireList);
            // Marks every joint contact with its fixed terminal and strip before the contact
            // dictionary is built from JointDic.
            setJointTerminal();

            // Later lookups use a route's L_ciID and R_ciID as keys, and also a wire name to find
            // a branch point on that wire.
            contactDic = MFGHelper.GetContactPointsByWireList(_design, _wireList, ref pairWireDic, JointDic);
            // 依結束點抓取端子以及封套代碼
            setTerminalSeal();

            //聯結點分類字典 key:聯結點資訊(L_ciID_R_ciID:mainWireName) value:聯結點資訊
            cirUnionDic = MFGHelper.GetCirUnionDic(_design, _wireList, contactDic, JointDic, pairWireDic);

            // Reorders each group and flips routes so that wires meeting at a contact meet on the
            // same side; the records built next depend on that orientation.
            subAlignment();

            return SublistConvertByCud();
        }





        /// <summary>
        /// 聯結點分類字典 key:聯結點資訊(L_ciID_R_ciID:mainWireName) value:聯結點資訊
        /// </summary>
        Dictionary<string, List<SublistRouteInfo>> cirUnionDic;

        /// <summary>
        /// Contact points of all listed wires. Entries are found by a route's L_ciID and R_ciID,
        /// and SublistConvertByCud also looks up a wire name here. setTerminalSeal replaces the
        /// dictionary with a key-sorted copy.
        /// </summary>
        Dictionary<string, ContactInfo> contactDic;

        /// <summary>
        /// 聯結點中有Joint的字典 key:Cad連線編號 value:Joint端子資訊
        /// </summary>
        Dictionary<string, ContactInfo> JointDic;

        /// <summary>
        /// 線對字典 key:被參考線名稱 value:線對字典
        /// </summary>
        Dictionary<string, List<string>> pairWireDic;

        /// <summary>
        /// Box-drawing fragments from GetJntChars, keyed by type, direction and mark letters such
        /// as JLS or MMD, plus HOR for a horizontal filler.
        /// </summary>
        Dictionary<string, string> jChars;

        #region 連接器 
        /// <summary>
        /// Reference connectors matched against ContactInfo.ConnectorLibID; only PartNumber and
        /// CavityId are loaded, so other fields stay unfilled.
        /// </summary>
        Dictionary<string, Connector> _connMap;
        /// <summary>
        /// Cavity documents looked up by a connector's CavityId; only CavityDetails is loaded.
        /// </summary>
        Dictionary<string, Cavity> _cavityMap;
        /// <summary>
        /// Terminal documents handed to ReportReferenceDataGetter; only plating, part number,
        /// cross-section range and strip are loaded.
        /// </summary>
        Dictionary<string, Terminal> _terminalMap;
        /// <summary>
        /// Seal documents handed to ReportReferenceDataGetter; only outside diameter range and part
        /// number are loaded.
        /// </summary>
        Dictionary<string, Seal> _sealMap;
        /// <summary>
        /// Database name resolved once per instance from the configured domain and the
        /// CADvizorDesign app name.
        /// </summary>
        private string _dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CADvizorDesign.ToString());


        /// <summary>
        /// Loads all four reference collections on each call, with MongoDB field projections so
        /// only the listed fields are read; it must run before setTerminalSeal, which reads every
        /// map.
        /// </summary>
        private void SetDB()
        {
            _connMap = NetObjGetter.FindDocuments<Connector>(_dbName, CollectionNames.Connectors, Fields.Include("PartNumber", "CavityId"));
            _cavityMap = NetObjGetter.FindDocuments<Cavity>(_dbName, CollectionNames.Cavities, Fields.Include("CavityDetails"));
            _terminalMap = NetObjGetter.FindDocuments<Terminal>(_dbName, CollectionNames.Terminals, Fields.Include("PlatingMaterial", "PartNumber", "CrossSectionAreaRange", "Strip"));
            _sealMap = NetObjGetter.FindDocuments<Seal>(_dbName, CollectionNames.Seals, Fields.Include("OutsideDiameterRange", "PartNumber"));
        }

        /// <summary>
        /// 設定Joint的端子與剝皮長度
        /// </summary>
        void setJointTerminal()
        {
            // Every contact in JointDic gets the literal JOINT terminal and a fixed strip of 10,
            // overwriting any earlier values.
            foreach (ContactInfo ci in JointDic.Values)
            {
                ci.wireTerminal = "JOINT";
                ci.wireStrip = 10;
            }
        }
        /// <summary>
        /// 找連接器料號,端子料號,塑膠料號
        /// </summary>
        void setTerminalSeal()
        {
            // Cache of connectors already matched in this pass; an entry is copied from _connMap
            // on first use and then read back for the terminal and seal lookups.
            Dictionary<string, Connector> connMapTemp = new Dictionary<string, Connector>();

            // Replaces contactDic with a copy sorted by key, so contacts are visited, and later
            // enumerated, in that order.
            contactDic = MFGHelper.SortDictionaryByKeys(contactDic, false);


            foreach (ContactInfo ci in contactDic.Values)
            {
                // 找連接器
                if (ci.Type == "JOINT") continue;

                // Contacts with no connector library ID cannot be matched and keep whatever
                // terminal, strip and seal they already have.
                if (string.IsNullOrEmpty(ci.ConnectorLibID)) continue;

                string conUID = ci.ConnectorLibID;
                string cavNo = ci.CavityNo;

                // A connector ID absent from the reference map leaves the contact without a
                // connector part number or terminal data.
                if (_connMap.ContainsKey(conUID))
                {
                    if (!connMapTemp.ContainsKey(conUID)) connMapTemp.Add(conUID, _connMap[conUID]);
                    Connector connObject = connMapTemp[conUID];
                    ci.ConnPartNo = connObject.PartNumber;

                    // Bundles this cavity's summed cross-section, plating, wire count and outside
                    // diameter for the terminal and seal lookups.
                    PininfoValue pinInfo = new PininfoValue()
                    {
                        CSA = ci.sumOfCSA,
                        Plate = ci.CavityPlate,
                        WireCount = ci.wireCnt,
                        wireOutsideDia = ci.wireOutsideDia
                    };

                    // Without the connector's cavity document the contact keeps its new ConnPartNo
                    // but gets no terminal, strip or seal.
                    if (!_cavityMap.ContainsKey(connObject.CavityId)) continue;

                    // 找端子
                    Cavity cavObject = _cavityMap[connObject.CavityId];
                    Terminal ter = ReportReferenceDataGetter.GetTerminalByCavityNo(connMapTemp[conUID], cavObject, cavNo, pinInfo, _terminalMap);
                    // When no terminal matches, the marker ?TERMINAL is written as the part number
                    // and the strip becomes 0, so the gap shows in the report instead of stopping
                    // it.
                    string terPartNo = ter?.PartNumber ?? "?TERMINAL";
                    double stripVal = ter?.Strip ?? 0;

                    // 找封套
                    string seal = ReportReferenceDataGetter.GetWiresealByCavityNo(connMapTemp[conUID], cavObject, cavNo, pinInfo, _sealMap);

                    ci.wireTerminal = terPartNo;
                    ci.wireStrip = stripVal;

                    // A null seal leaves any seal already on the contact in place.
                    if (seal != null) ci.wireSeal = seal;
                }
            }
        }

        #endregion

        /// <summary>
        /// 先將連接點資訊,依線路名稱聯結成CUD連接點資訊
        /// </summary>
        List<WireSublistRecord> SublistConvertByCud()
        {
            List<WireSublistRecord> full = new List<WireSublistRecord>();

            // Counts only groups with more than one route, so linked groups are numbered 1, 2, 3
            // and so on, while single-route groups add nothing and get no lnk_ind.
            int lnkIndCount = 0;

            foreach (List<SublistRouteInfo> cSubRoutList in cirUnionDic.Values)
            {
                // This group's records are collected apart so the symbol layout can run over them
                // together before they are appended.
                List<WireSublistRecord> cSubList = new List<WireSublistRecord>();

                if (cSubRoutList.Count > 1) lnkIndCount++;

                foreach (SublistRouteInfo cWire in cSubRoutList)
                {
                    // Matches the route to its MFG wire by exact wire name; First throws when none
                    // matches, so every route in cirUnionDic must name a wire in _wireList.
                    MFGWireData mfgWire = _wireList.First(w => w.WIRE == cWire.wireName);

                    WireSublistRecord newSub = new WireSublistRecord()
                    {
                        wireName = mfgWire.WIRE,
                        material = mfgWire.MAT,
                        csa = MFGHelper.StringToDouble(mfgWire.SQUA),
                        color = mfgWire.COL,
                        pair = mfgWire.Pair
                    };

                    // Lengths are parsed from strings and rounded to whole numbers by
                    // Convert.ToInt32. An empty value counts as 0, and so does a length containing
                    // an opening parenthesis. dim sums all four parts: Len 1200, F_adj 15, T_adj
                    // 20 and an empty AddLen give 1200 + 15 + 20 + 0 = 1235.
                    newSub.a_dim = string.IsNullOrEmpty(mfgWire.Len) ? 0 : mfgWire.Len.Contains("(") ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(mfgWire.Len));
                    newSub.f_adj = string.IsNullOrEmpty(mfgWire.F_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(mfgWire.F_adj));
                    newSub.t_adj = string.IsNullOrEmpty(mfgWire.T_adj) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(mfgWire.T_adj));
                    newSub.dim_p = string.IsNullOrEmpty(mfgWire.AddLen) ? 0 : Convert.ToInt32(MFGHelper.StringToDouble(mfgWire.AddLen));
                    newSub.dim = newSub.a_dim + newSub.f_adj + newSub.t_adj + newSub.dim_p;

                    // Every record of a multi-route group shares the group's link number.
                    if (cSubRoutList.Count > 1) newSub.lnk_ind = lnkIndCount.ToString();

                    // Both ends must exist in contactDic; the indexer throws for a missing ID.
                    ContactInfo fCont = contactDic[cWire.L_ciID];
                    ContactInfo tCont = contactDic[cWire.R_ciID];

                    // A joint at the left end goes to sl. A non-joint contact goes to tl only when
                    // more than one wire uses it, so a single-wire end sets neither and takes no
                    // column in the symbol layout.
                    if (fCont.Type == "JOINT")
                    {
                        newSub.sl = fCont.No;
                    }
                    else
                    {
                        if (fCont.wireCnt > 1) newSub.tl = fCont.No;
                    }

                    // A contactDic entry keyed by this wire's own name marks a branch point on the
                    // wire; its number goes to m1, the only middle slot this method fills.
                    if (contactDic.ContainsKey(cWire.wireName))
                    {
                        newSub.m1 = contactDic[cWire.wireName].No;

                        // The middle distance runs from this route's first path node to an end of
                        // the route of the branch point's first wire. That is its first node when
                        // its left end is this wire's branch point, otherwise its last node. This
                        // is only done when that wire is in the group and has a path, and f_adj is
                        // added to the route length.
                        var fm = cWire.Path[0];
                        var branchedWireName = contactDic[cWire.wireName].wireNames[0];

                        if (cSubRoutList.Any(c => c.wireName == branchedWireName))
                        {
                            var brc1Route = cSubRoutList.First(c => c.wireName == branchedWireName);

                            if (brc1Route.Path.Count > 0)
                            {
                                var tm = brc1Route.L_ciID == cWire.wireName ? brc1Route.Path[0] : brc1Route.Path.Last();

                                var mdim1 = CircuitDesignPackage.FindQueries.RouteLength(_design, fm, tm);

                                newSub.mdim1 = Convert.ToInt32(mdim1) + newSub.f_adj;
                            }
                        }
                    }
                    // The right end follows the same rule as the left: a joint number goes to sr,
                    // a shared non-joint cavity number goes to tr.
                    if (tCont.Type == "JOINT")
                    {
                        newSub.sr = tCont.No;
                    }
                    else
                    {
                        if (tCont.wireCnt > 1) newSub.tr = tCont.No;
                    }

                    // Only the first two extra terminals and the first four sub-materials are
                    // copied into the numbered columns; any beyond these are not carried over.
                    for (int i = 0; i < fCont.terminals.Count; i++)
                    {
                        if (i == 0) newSub.ftml2 = fCont.terminals[0];
                        if (i == 1) newSub.ftml3 = fCont.terminals[1];
                    }
                    for (int i = 0; i < fCont.subMaterials.Count; i++)
                    {
                        if (i == 0) newSub.fpc2 = fCont.subMaterials[0];
                        if (i == 1) newSub.fpc3 = fCont.subMaterials[1];
                        if (i == 2) newSub.fpc4 = fCont.subMaterials[2];
                        if (i == 3) newSub.fpc5 = fCont.subMaterials[3];
                    }

                    // The main terminal, strip and seal are the values set by setJointTerminal or
                    // setTerminalSeal.
                    newSub.ftml = fCont.wireTerminal;
                    newSub.fstrip = fCont.wireStrip;
                    newSub.fpc = fCont.wireSeal;

                    newSub.f_conn = fCont.ConnPartNo;
                    newSub.f_loc = fCont.ConnLoc;
                    newSub.f_h_no = fCont.CavityNo;

                    // The right end's terminals and sub-materials follow the same limits as the
                    // left end's.
                    for (int i = 0; i < tCont.terminals.Count; i++)
                    {
                        if (i == 0) newSub.ttml2 = tCont.terminals[0];
                        if (i == 1) newSub.ttml3 = tCont.terminals[1];
                    }
                    for (int i = 0; i < tCont.subMaterials.Count; i++)
                    {
                        if (i == 0) newSub.tpc2 = tCont.subMaterials[0];
                        if (i == 1) newSub.tpc3 = tCont.subMaterials[1];
                        if (i == 2) newSub.tpc4 = tCont.subMaterials[2];
                        if (i == 3) newSub.tpc5 = tCont.subMaterials[3];
                    }

                    newSub.ttml = tCont.wireTerminal;
                    newSub.tstrip = tCont.wireStrip;
                    newSub.tpc = tCont.wireSeal;

                    newSub.t_conn = tCont.ConnPartNo;
                    newSub.t_loc = tCont.ConnLoc;
                    newSub.t_h_no = tCont.CavityNo;

                    cSubList.Add(newSub);
                }

                // Only multi-record groups get contact columns and connection symbols; a single
                // record gets no j_sym values set here.
                if (cSubList.Count > 1)
                {
                    setContactNo(cSubList);
                }

                full.AddRange(cSubList);
            }

            return full;

        }


        /// <summary>
        /// Lays out the contact numbers of one linked group in columns and draws each row's
        /// connection symbols. A first pass gives each contact number a ConMap with the first and
        /// last rows that use it and whether it is a left or right end. It pushes columns so that,
        /// in each row, the left contact lies left of the middle one and both lie left of the right
        /// one, restarting from row 0 after each push. Overlapping contacts in one column are then
        /// shifted, the columns centred in seven slots, symbols drawn and repeated parts cleared.
        /// </summary>
        private void setContactNo(List<WireSublistRecord> cSubList)
        {
            // Maps a contact number to its layout entry. Entries survive every restart, so StRow
            // stays the first row ever seen, while EdRow ends as the last row that uses the
            // contact.
            Dictionary<int, ConMap> conNumMap = new Dictionary<int, ConMap>();
            // Largest column reached by a middle or right contact; both the centring shift and the
            // limit on crossing shifts read it.
            int maxCol = 0;
            // 用來路徑是否需要重排
            List<string> pairs = new List<string>();

        // Restart point for both the column pass and the crossing shifts; the goto keeps
        // conNumMap, pairs and maxCol, so each restart refines the earlier layout instead of
        // starting over.
        calRoute:


            for (int row = 0; row < cSubList.Count; row++)
            {
                WireSublistRecord cSub = cSubList[row];

                int fromCon = 0;
                int midCon = 0;
                int toCon = 0;

                // When both sl and tl are set, tl is checked later and becomes fromCon; in the
                // same way sr wins over tr, and the last nonzero of m1 to m4 becomes midCon.
                if (cSub.sl > 0)
                {
                    fromCon = cSub.sl;
                    if (!conNumMap.ContainsKey(cSub.sl))
                    {
                        // FromLeft is true for left-end contacts and false for right-end ones;
                        // middle contacts do not set it.
                        conNumMap.Add(cSub.sl, new ConMap() { StRow = row, FromLeft = true });
                    }
                    conNumMap[cSub.sl].EdRow = row;
                }
                if (cSub.tl > 0)
                {
                    fromCon = cSub.tl;
                    if (!conNumMap.ContainsKey(cSub.tl))
                    {
                        conNumMap.Add(cSub.tl, new ConMap() { StRow = row, FromLeft = true });
                    }
                    conNumMap[cSub.tl].EdRow = row;
                }

                if (cSub.m1 > 0)
                {
                    midCon = cSub.m1;
                    if (!conNumMap.ContainsKey(cSub.m1))
                    {
                        conNumMap.Add(cSub.m1, new ConMap() { StRow = row });
                    }
                    conNumMap[cSub.m1].EdRow = row;
                }
                if (cSub.m2 > 0)
                {
                    midCon = cSub.m2;
                    if (!conNumMap.ContainsKey(cSub.m2))
                    {
                        conNumMap.Add(cSub.m2, new ConMap() { StRow = row });
                    }
                    conNumMap[cSub.m2].EdRow = row;
                }
                if (cSub.m3 > 0)
                {
                    midCon = cSub.m3;
                    if (!conNumMap.ContainsKey(cSub.m3))
                    {
                        conNumMap.Add(cSub.m3, new ConMap() { StRow = row });
                    }
                    conNumMap[cSub.m3].EdRow = row;
                }
                if (cSub.m4 > 0)
                {
                    midCon = cSub.m4;
                    if (!conNumMap.ContainsKey(cSub.m4))
                    {
                        conNumMap.Add(cSub.m4, new ConMap() { StRow = row });
                    }
                    conNumMap[cSub.m4].EdRow = row;
                }

                if (cSub.tr > 0)
                {
                    toCon = cSub.tr;
                    if (!conNumMap.ContainsKey(cSub.tr))
                    {
                        conNumMap.Add(cSub.tr, new ConMap() { StRow = row, FromLeft = false });
                    }
                    conNumMap[cSub.tr].EdRow = row;
                }
                if (cSub.sr > 0)
                {
                    toCon = cSub.sr;
                    if (!conNumMap.ContainsKey(cSub.sr))
                    {
                        conNumMap.Add(cSub.sr, new ConMap() { StRow = row, FromLeft = false });
                    }
                    conNumMap[cSub.sr].EdRow = row;
                }

                // A push moves the middle contact one column past the left one. The key checked is
                // from_to_mid but the key stored is reversed, mid_to_from, so a later row with the
                // roles swapped cannot push the first contact back and keep the two pushing each
                // other in turn. Example: sl 5 and m1 8 both in column 0 move 8 to column 1, store
                // 8_to_5 and restart; on the next pass 5 is already left of 8.
                if (fromCon > 0 && midCon > 0)
                {
                    if (conNumMap[fromCon].Col >= conNumMap[midCon].Col
                         && !pairs.Contains(fromCon.ToString() + "_to_" + midCon.ToString()))
                    {
                        conNumMap[midCon].Col = conNumMap[fromCon].Col + 1;
                        pairs.Add(midCon.ToString() + "_to_" + fromCon.ToString());
                        // On the last row the push is kept without a restart, so earlier rows are
                        // not checked again against it.
                        if (row < cSubList.Count - 1) goto calRoute;
                    }
                    if (maxCol < conNumMap[midCon].Col) maxCol = conNumMap[midCon].Col;
                }

                // The left contact must also sit left of the right contact, under the same
                // reversed-key guard.
                if (fromCon > 0 && toCon > 0)
                {
                    if (conNumMap[fromCon].Col >= conNumMap[toCon].Col
                         && !pairs.Contains(fromCon.ToString() + "_to_" + toCon.ToString()))
                    {
                        conNumMap[toCon].Col = conNumMap[fromCon].Col + 1;
                        pairs.Add(toCon.ToString() + "_to_" + fromCon.ToString());
                        if (row < cSubList.Count - 1) goto calRoute;
                    }
                    if (maxCol < conNumMap[toCon].Col) maxCol = conNumMap[toCon].Col;
                }
                // The middle contact must sit left of the right one; with the left contact in
                // column 0, middle in 1 and right in 1, the right contact moves to column 2.
                if (midCon > 0 && toCon > 0)
                {
                    if (conNumMap[midCon].Col >= conNumMap[toCon].Col
                         && !pairs.Contains(midCon.ToString() + "_to_" + toCon.ToString()))
                    {
                        conNumMap[toCon].Col = conNumMap[midCon].Col + 1;
                        pairs.Add(toCon.ToString() + "_to_" + midCon.ToString());
                        if (row < cSubList.Count - 1) goto calRoute;
                    }
                    if (maxCol < conNumMap[toCon].Col) maxCol = conNumMap[toCon].Col;
                }
            }


            // 調整對角線交錯的問題

            // 左右對齊一格 距離不能大於7

            for (int col = 0; col <= maxCol; col++)
            {
                // Contacts sharing this column; the query is lazy, so it is evaluated again as Col
                // values change inside the loops.
                var cons = conNumMap.Where(c => c.Value.Col == col);

                if (cons.Count() > 1)
                {
                    foreach (var fc in cons)
                    {
                        var fconMap = fc.Value;

                        foreach (var tc in cons)
                        {
                            if (fc.Key == tc.Key) continue;

                            var tconMap = tc.Value;

                            // The four tests together detect overlapping row spans, such as one
                            // contact on rows 0 to 2 and another on rows 1 to 3, whose vertical
                            // lines would share rows in one column.
                            if ((fconMap.StRow <= tconMap.StRow && fconMap.EdRow >= tconMap.StRow) ||
                                 (fconMap.StRow <= tconMap.EdRow && fconMap.EdRow >= tconMap.EdRow) ||
                                 (tconMap.StRow <= fconMap.StRow && tconMap.EdRow >= fconMap.StRow) ||
                               tconMap.StRow <= fconMap.EdRow && tconMap.EdRow >= fconMap.EdRow)
                            {
                                // A left-end contact is moved right; otherwise the outer loop's
                                // contact moves, so only one of the two shifts.
                                if (tconMap.FromLeft)
                                {
                                    tconMap.Col++;
                                }
                                else
                                {
                                    fconMap.Col++;
                                }

                                // While maxCol is below 7 the whole layout is redone from row 0
                                // with the shifted columns; at 7 or more the shift stays without a
                                // rerun.
                                if (maxCol < 7) goto calRoute;
                            }

                        }
                    }
                }
            }

            // Centres the used columns in slots 1 to 7 with integer division: maxCol 2 gives 4 - 1
            // = 3, moving columns 0 to 2 into slots 3 to 5; maxCol 6 gives 1 and fills slots 1 to
            // 7.
            int snderal = Convert.ToInt32(4 - maxCol / 2);

            foreach (ConMap cm in conNumMap.Values) { cm.Col += snderal; }

            //尾段處理
            for (int row = 0; row < cSubList.Count; row++)
            {
                int cCol = 0;
                string cType = "";
                string cDirection = "";
                string cMark = "";
                int pCol = 0;
                int nCol = 0;

                // A fresh set of seven empty slots for each row.
                Dictionary<int, string> jSyms = getSymField();

                WireSublistRecord cSub = cSubList[row];

                // Here sl takes precedence over tl and sr over tr; midConCount only serves as a
                // flag that a middle contact is present.
                int fromCon = cSub.sl > 0 ? cSub.sl : cSub.tl;
                int midConCount = cSub.m1 + cSub.m2 + cSub.m3 + cSub.m4;
                int toCon = cSub.sr > 0 ? cSub.sr : cSub.tr;

                if (fromCon > 0)
                {
                    cCol = conNumMap[fromCon].Col;
                    if (nCol == 0) nCol = cCol;
                    pCol = cCol;

                    // The left end's type is D when tl is set and J otherwise. The mark is S on
                    // the contact's first row, E on its last row (E wins when both apply) and M in
                    // between. A joint first used on this row with a right contact following draws
                    // the JLS fragment plus a horizontal stroke.
                    cType = cSub.tl > 0 ? "D" : "J";
                    cDirection = "L";
                    cMark = "M";

                    if (conNumMap[fromCon].StRow == row) cMark = "S";
                    if (conNumMap[fromCon].EdRow == row) cMark = "E";

                    // A stroke continues the line when a middle or right contact follows;
                    // otherwise the row ends here with an arrowhead, hollow for D and solid for J.
                    var symChoid = !(midConCount <= 0 && toCon <= 0) ? "━ " : cType == "D" ? "▷ " : "▶ ";


                    jSyms[cCol] = jChars[cType + cDirection + cMark] + symChoid;
                }

                if (midConCount > 0)
                {

                    // Each middle contact draws a cross piece with mark D on its first row, U on
                    // its last and M between, giving keys MMD, MMU and MMM. Its left side is an
                    // arrowhead only for m1 with no left contact, and its right side is an
                    // arrowhead when neither the next middle slot nor the right end is set.
                    if (cSub.m1 > 0)
                    {
                        cCol = conNumMap[cSub.m1].Col;
                        if (nCol == 0) nCol = cCol;
                        pCol = cCol;

                        cType = "M";
                        cDirection = "M";
                        cMark = "M";
                        if (conNumMap[cSub.m1].StRow == row) cMark = "D";
                        if (conNumMap[cSub.m1].EdRow == row) cMark = "U";

                        var symChoid1 = fromCon == 0 ? "◀" : "━";
                        var symChoid2 = toCon + cSub.m2 == 0 ? "▶ " : "━ ";

                        jSyms[cCol] = symChoid1 + jChars[cType + cDirection + cMark] + symChoid2;
                    }
                    if (cSub.m2 > 0)
                    {
                        cCol = conNumMap[cSub.m2].Col;
                        if (nCol == 0) nCol = cCol;
                        pCol = cCol;

                        cType = "M";
                        cDirection = "M";
                        cMark = "M";
                        if (conNumMap[cSub.m2].StRow == row) cMark = "D";
                        if (conNumMap[cSub.m2].EdRow == row) cMark = "U";

                        var symChoid1 = "━";
                        var symChoid2 = toCon + cSub.m3 == 0 ? "▶ " : "━ ";

                        jSyms[cCol] = symChoid1 + jChars[cType + cDirection + cMark] + symChoid2;
                    }
                    if (cSub.m3 > 0)
                    {
                        cCol = conNumMap[cSub.m3].Col;
                        if (nCol == 0) nCol = cCol;
                        pCol = cCol;

                        cType = "M";
                        cDirection = "M";
                        cMark = "M";
                        if (conNumMap[cSub.m3].StRow == row) cMark = "D";
                        if (conNumMap[cSub.m3].EdRow == row) cMark = "U";

                        var symChoid1 = "━";
                        var symChoid2 = toCon + cSub.m4 == 0 ? "▶ " : "━ ";

                        jSyms[cCol] = symChoid1 + jChars[cType + cDirection + cMark] + symChoid2;
                    }
                    if (cSub.m4 > 0)
                    {
                        cCol = conNumMap[cSub.m4].Col;
                        if (nCol == 0) nCol = cCol;
                        pCol = cCol;

                        cType = "M";
                        cDirection = "M";
                        cMark = "M";
                        if (conNumMap[cSub.m4].StRow == row) cMark = "D";
                        if (conNumMap[cSub.m4].EdRow == row) cMark = "U";

                        var symChoid1 = "━";
                        var symChoid2 = toCon == 0 ? "▶ " : "━ ";

                        jSyms[cCol] = symChoid1 + jChars[cType + cDirection + cMark] + symChoid2;
                    }
                }


                // The right end uses direction R; its leading piece is a stroke when anything
                // comes before it, else a left-pointing arrowhead.
                if (toCon > 0)
                {
                    cCol = conNumMap[toCon].Col;
                    if (nCol == 0) nCol = cCol;
                    pCol = cCol;

                    cType = cSub.tr > 0 ? "D" : "J";
                    cDirection = "R";
                    cMark = "M";

                    if (conNumMap[toCon].StRow == row) cMark = "S";
                    if (conNumMap[toCon].EdRow == row) cMark = "E";

                    var symChoid = !(midConCount <= 0 && fromCon <= 0) ? "━" : cType == "D" ? "◁" : "◀";

                    jSyms[cCol] = symChoid + jChars[cType + cDirection + cMark];
                }

                //欄位為空的話,直線補齊
                for (int col = nCol; col < pCol; col++)
                {
                    // nCol holds the first filled column and pCol the last. Empty slots between
                    // them get the HOR filler so the line is unbroken; pCol itself is already
                    // filled and is excluded.
                    if (jSyms.ContainsKey(col) && string.IsNullOrEmpty(jSyms[col])) jSyms[col] = jChars["HOR"];
                }

                // Only slots 1 to 7 are copied into the record.
                cSub.j_sym1 = jSyms[1];
                cSub.j_sym2 = jSyms[2];
                cSub.j_sym3 = jSyms[3];
                cSub.j_sym4 = jSyms[4];
                cSub.j_sym5 = jSyms[5];
                cSub.j_sym6 = jSyms[6];
                cSub.j_sym7 = jSyms[7];

                // Left-end terminal and seal values are cleared on repeated rows. For a shared
                // cavity (tl) this is every row after its first. For a joint it is every row
                // strictly between its first and last, so its outer rows keep them.
                if (fromCon > 0)
                {
                    bool clear = false;

                    if (cSub.tl > 0)
                    {
                        if (conNumMap[fromCon].StRow < row)
                        {
                            clear = true;
                        }
                    }
                    else
                    {
                        if (conNumMap[fromCon].StRow < row
                            && conNumMap[fromCon].EdRow > row)
                        {
                            clear = true;
                        }
                    }

                    if (clear)
                    {
                        cSub.ftml = "";
                        cSub.ftml2 = "";
                        cSub.ftml3 = "";

                        cSub.fpc = "";
                        cSub.fpc2 = "";
                        cSub.fpc3 = "";
                        cSub.fpc4 = "";
                        cSub.fpc5 = "";
                    }

                }
                // The right end's terminal and seal values are cleared by the same rule, using tr
                // and the right contact's rows.
                if (toCon > 0)
                {
                    bool clear = false;

                    if (cSub.tr > 0)
                    {
                        if (conNumMap[toCon].StRow < row)
                        {
                            clear = true;
                        }
                    }
                    else
                    {
                        if (conNumMap[toCon].StRow < row
                            && conNumMap[toCon].EdRow > row)
                        {
                            clear = true;
                        }
                    }

                    if (clear)
                    {
                        cSub.ttml = "";
                        cSub.ttml2 = "";
                        cSub.ttml3 = "";

                        cSub.tpc = "";
                        cSub.tpc2 = "";
                        cSub.tpc3 = "";
                        cSub.tpc4 = "";
                        cSub.tpc5 = "";
                    }

                }


            }



        }

        /// <summary>
        /// Processes every group in turn; the keys are copied first because each group's list is
        /// replaced inside the loop.
        /// </summary>
        private void subAlignment()
        {
            foreach (string key in cirUnionDic.Keys.ToList())
            {
                var sortedList = cuSorting(cirUnionDic[key]);
                cirUnionDic[key] = subrouteAlignment(sortedList);
            }
        }

        /// <summary>
        /// Orders a group's routes by following contacts. For each route in input order it appends
        /// the routes touching its left contact, then the wires of a joint keyed by its name, then
        /// the routes touching its right contact, skipping names already placed. Routes never
        /// reached are then inserted at the front one by one, so they end up ahead of the rest in
        /// reverse input order.
        /// </summary>
        private List<SublistRouteInfo> cuSorting(List<SublistRouteInfo> subRoutList)
        {
            List<SublistRouteInfo> result = new List<SublistRouteInfo>();
            // Wire names already handled, including names that match no route in the group, so
            // each name is considered only once.
            List<string> removed = new List<string>();

            foreach (SublistRouteInfo sr in subRoutList)
            {
                var currLWireConns = connectionWire(subRoutList, sr.L_ciID, new List<string>());
                foreach (string lcwire in currLWireConns)
                {
                    if (removed.Contains(lcwire)) continue;

                    if (subRoutList.Any(s => s.wireName == lcwire))
                        result.Add(subRoutList.First(s => s.wireName == lcwire));

                    removed.Add(lcwire);
                }

                var currRWireConns = JointDic.ContainsKey(sr.wireName) ?
                    JointDic[sr.wireName].wireNames : new List<string>();
                foreach (string mcwire in currRWireConns)
                {
                    if (removed.Contains(mcwire)) continue;

                    if (subRoutList.Any(s => s.wireName == mcwire))
                        result.Add(subRoutList.First(s => s.wireName == mcwire));

                    removed.Add(mcwire);
                }

                currRWireConns = connectionWire(subRoutList, sr.R_ciID, new List<string>());
                foreach (string rcwire in currRWireConns)
                {
                    if (removed.Contains(rcwire)) continue;

                    if (subRoutList.Any(s => s.wireName == rcwire))
                        result.Add(subRoutList.First(s => s.wireName == rcwire));

                    removed.Add(rcwire);
                }
            }

            foreach (SublistRouteInfo sr in subRoutList)
            {
                if (result.Any(r => r.wireName == sr.wireName))
                    continue;

                result.Insert(0, sr);
            }

            return result;
        }

        /// <summary>
        /// Collects into result the names of routes whose left contact is ciID, then those whose
        /// right contact is ciID. Each recursive call passes the same ciID again and names already
        /// in result are filtered out, so the recursion adds nothing beyond those two sets and
        /// stops once they are exhausted. The same list object is returned, so callers pass a new
        /// list.
        /// </summary>
        private List<string> connectionWire(
            List<SublistRouteInfo> subRoutList, string ciID, List<string> result)
        {
            foreach (var lsrw in subRoutList.Where(s => s.L_ciID == ciID && !result.Contains(s.wireName)))
            {
                if (!result.Contains(lsrw.wireName))
                    result.Add(lsrw.wireName);

                var lsrl = connectionWire(subRoutList, lsrw.L_ciID, result);
                foreach (string t in lsrl)
                {
                    if (!result.Contains(t))
                        result.Add(t);
                }
            }
            foreach (var rsrw in subRoutList.Where(s => s.R_ciID == ciID && !result.Contains(s.wireName)))
            {
                if (!result.Contains(rsrw.wireName))
                    result.Add(rsrw.wireName);

                var rsrl = connectionWire(subRoutList, rsrw.R_ciID, result);
                foreach (string t in rsrl)
                {
                    if (!result.Contains(t))
                        result.Add(t);
                }
            }

            return result;
        }

        /// <summary>
        /// Orients a group's routes in place so that routes meeting at a contact meet on the same
        /// side. For each route in order, the other routes of a joint keyed by its name are
        /// reversed when their paths run against it. Later routes sharing its left or right contact
        /// on the same side are accepted; one sharing it on the opposite side is reversed with its
        /// pair partners. swappedSub marks decided routes. Example: A from c1 to c2 and C from c2
        /// to c4 make C run c4 to c2.
        /// </summary>
        private List<SublistRouteInfo> subrouteAlignment(List<SublistRouteInfo> srList)
        {
            List<string> usedL = new List<string>();
            List<string> usedR = new List<string>();
            List<string> swappedSub = new List<string>();

            for (int i = 0; i < srList.Count - 1; i++)
            {
                SublistRouteInfo fstSub = srList[i];

                if (!usedL.Contains(fstSub.L_ciID)) usedL.Add(fstSub.L_ciID);
                if (!usedR.Contains(fstSub.R_ciID)) usedR.Add(fstSub.R_ciID);


                // 對分岔線做選用判定以及順取排序
                if (JointDic.ContainsKey(fstSub.wireName))
                {
                    // Routes of this group named by the joint on the current route; the current
                    // route itself is skipped below.
                    var jntSrList = srList.Where(s => JointDic[fstSub.wireName].wireNames.Contains(s.wireName));

                    foreach (SublistRouteInfo jointedSubRoute in jntSrList)
                    {
                        if (jointedSubRoute.wireName == fstSub.wireName) continue;

                        if (swappedSub.Contains(jointedSubRoute.wireName)) continue;

                        swappedSub.Add(jointedSubRoute.wireName);

                        // Joint branches are judged by their paths through swapCheckByPath rather
                        // than by shared contact IDs.
                        if (swapCheckByPath(fstSub, jointedSubRoute))
                        {
                            subRouteSwap(jointedSubRoute);

                            subPairSwap(jointedSubRoute, srList);
                        }
                    }
                }

                for (int j = i + 1; j < srList.Count; j++)
                {
                    SublistRouteInfo secSub = srList[j];

                    if (swappedSub.Contains(secSub.wireName)) continue;

                    // A contact shared on the same side already matches, so the route is only
                    // marked as decided.
                    if (fstSub.L_ciID == secSub.L_ciID || fstSub.R_ciID == secSub.R_ciID)
                    {
                        if (!swappedSub.Contains(secSub.wireName)) swappedSub.Add(secSub.wireName);
                    }
                    else
                        if (fstSub.L_ciID == secSub.R_ciID || fstSub.R_ciID == secSub.L_ciID)
                    {
                        if (!swappedSub.Contains(secSub.wireName)) swappedSub.Add(secSub.wireName);
                        subRouteSwap(secSub);
                        subPairSwap(secSub, srList);
                    }
                }

            }

            return srList;
        }


        /// <summary>
        /// Tells whether sub2 runs against sub1 where their paths meet. An empty path gives false.
        /// If either path has one node, crossed ends (sub1 left equals sub2 right, or the reverse)
        /// give true, otherwise the check goes on. The first shared node is found by scanning fPath
        /// in order. Equal predecessors or equal successors at that node mean the same direction
        /// and false; sub1's successor matching sub2's predecessor, or the reverse, means opposite
        /// directions and true.
        /// </summary>
        private bool swapCheckByPath(SublistRouteInfo sub1, SublistRouteInfo sub2)
        {
            List<string> fPath = sub1.Path;
            List<string> tPath = sub2.Path;

            if (fPath.Count == 0) return false;
            if (tPath.Count == 0) return false;

            if (fPath.Count == 1 || tPath.Count == 1)
            {
                if (sub1.L_ciID == sub2.R_ciID) return true;
                if (sub1.R_ciID == sub2.L_ciID) return true;
            }


            // 9999 marks that no shared node has been found yet.
            int fIndex = 9999;
            int tIndex = 9999;

            for (int i = 0; i < fPath.Count; i++)
            {
                for (int j = 0; j < tPath.Count; j++)
                {
                    if (fPath[i] == tPath[j])
                    {
                        fIndex = i;
                        tIndex = j;

                        break;
                    }
                }

                if (fIndex < 9999 && tIndex < 9999) break;
            }

            //判斷失敗回傳false
            if (fIndex == 9999 || tIndex == 9999) return false;

            // Missing neighbours get four different placeholder strings, so an absent neighbour
            // never equals another. With fPath a, b, c and tPath d, c, b the first shared node is
            // b at indices 1 and 2; f has c after it and t has c before it, so the result is true.
            var fForward = fIndex - 1 >= 0 ? fPath[fIndex - 1] : "notFoundF1";
            var fBackward = fIndex + 1 < fPath.Count ? fPath[fIndex + 1] : "notFoundT1";

            var tForward = tIndex - 1 >= 0 ? tPath[tIndex - 1] : "notFoundF2";
            var tBackward = tIndex + 1 < tPath.Count ? tPath[tIndex + 1] : "notFoundT2";

            if (fForward == tForward) return false;
            if (fBackward == tBackward) return false;

            if (fBackward == tForward) return true;
            if (fForward == tBackward) return true;

            return false;
        }



        /// <summary>
        /// Reverses a route in place by exchanging L_ciID and R_ciID and reversing the order of
        /// Path; calling it twice restores the route.
        /// </summary>
        private void subRouteSwap(SublistRouteInfo subRoute)
        {
            string fciID = subRoute.L_ciID;
            string tciID = subRoute.R_ciID;
            subRoute.R_ciID = fciID;
            subRoute.L_ciID = tciID;
            subRoute.Path.Reverse();
        }

        /// <summary>
        /// Reverses every other route in srList with the same nonempty pair value; the given route
        /// itself is not touched, so the caller reverses it separately. An empty or null pair does
        /// nothing.
        /// </summary>
        private void subPairSwap(SublistRouteInfo sr, List<SublistRouteInfo> srList)
        {
            if (string.IsNullOrEmpty(sr.pair)) return;

            foreach (SublistRouteInfo pairSub in srList.Where(s => sr.pair.Equals(s.pair)))
            {
                if (sr.wireName == pairSub.wireName) continue;
                subRouteSwap(pairSub);
            }
        }

        /// <summary>
        /// 子表路徑轉換字矩陣格式
        /// 回傳Unicode制繪線表字
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetJntChars()
        {
            // Keys combine a type letter (M for middle; J or D for ends, with D chosen in
            // setContactNo when tl or tr is set), a direction (L, R, or M for middle) and a mark
            // (S, M, E for ends; D, M, U for middles).
            Dictionary<string, string> returnValue = new Dictionary<string, string>()
            {
                {"MMD","┳"},
                {"MMM","╋"},
                {"MMU","┻"},
                {"JLS","  ┏"},
                {"JLM","  ┣"},
                {"JLE","  ┗"},
                {"JRS","┓   "},
                {"JRM","┫   "},
                {"JRE","┛   "},
                {"DLS","◁━"},
                {"DLM","┣━"},
                {"DLE","┗━"},
                {"DRS","━▷ "},
                {"DRM","━┫ "},
                {"DRE","━┛ "},
                {"HOR","━━━ "},
            };

            return returnValue;
        }
        /// <summary>
        /// 子表有七欄位
        /// </summary>
        /// <returns></returns>
        private Dictionary<int, string> getSymField()
        {
            // A new dictionary on each call, so one row's symbols never carry into the next; slots
            // are keyed 1 to 7 to match j_sym1 to j_sym7.
            return new Dictionary<int, string>()
            {
                {1,"" },
                {2,"" },
                {3,"" },
                {4,"" },
                {5,"" },
                {6,"" },
                {7,"" },

            };

        }
    }
}
