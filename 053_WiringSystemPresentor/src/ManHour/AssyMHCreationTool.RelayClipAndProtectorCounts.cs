// using LemonadeExcel; (no file declares this namespace)
using MongoDB.Bson;
using MongoDB.Driver;
// using PopupNoticeTool; (no file declares this namespace)
// using Series; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using WiringSystem.Bom; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
// using WiringSystem.Mongo; (no file declares this namespace)
// using WiringSystem.Mongo.Setting; (no file declares this namespace)
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.Dialogs; (no file declares this namespace)
// using WiringSystem.Presentor.Drawing; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.IO;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Mongo; (no file declares this namespace)

namespace WiringSystem.Presentor.ManHour
{
    public partial class AssyMHCreationTool
    {
        // 전체 커낵터중 RELAY로 분류되는 제품들을 검출해준다..
        private Dictionary<string, double> getRelayConn(IHarnessDesign design, List<SubBindingList> subBindList)
        {
            // Every result holds all four keys from the start, each at zero, so a caller can index
            // any of them even when the design has no connectors or no sub-binding touches the
            // body. RELAY_EARTH is overwritten at the end rather than summed step by step.
            Dictionary<string, double> relayList = new Dictionary<string, double>();
            relayList.Add("RELAY_ECU", 0);
            relayList.Add("RELAY_NORMAL", 0);
            relayList.Add("RELAY_EARTH", 0);
            relayList.Add("RELAY_BOX", 0);

            // Connector assignments are scanned in list order. Only the first one whose library
            // housing has material type A_HOUSING_BODY_U/H becomes the body that sub-bindings are
            // matched against.
            IList<ConnectorAssignment> conList = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            // Stays an empty assignment when no connector is a U/H body. Then only lines whose
            // connector ids equal that empty body's InternalNumber mark a sub-binding, and a null
            // id marks none.
            ConnectorAssignment ChkBody = new ConnectorAssignment();
            
            // 회선상 Earth 연결이 1이면 1로 발생, 2이면 2로 발생하기 위하여 작업
            List<string> NodeConectorList = new List<string>();
            foreach (ConnectorAssignment con in conList)
            {
                // An assignment without an internal number cannot be looked up in the library, so
                // it is skipped before the tab stripping below.
                if (string.IsNullOrEmpty(con.InternalNumber)) continue;
                // Tabs are removed because the lookup below compares with Equals. An internal
                // number stored with a tab would otherwise never equal the library entry without
                // one.
                string connPartNumber = con.InternalNumber.Replace("\t", "");
                // LibConnList is searched by exact internal number. A connector with no library
                // entry is skipped and cannot become the body.
                ConnectorHousing chousing = LibConnList.FirstOrDefault(lc => lc.InternalNumber.Equals(connPartNumber));
                if (chousing == null) continue;
                if (chousing.MaterialType.Equals("A_HOUSING_BODY_U/H"))
                {
                    ChkBody = con;
                    // The break keeps the first U/H body found. Later U/H bodies are not used for
                    // matching, although they still add to RELAY_BOX below if they sit in a
                    // sub-binding that touches the first body.
                    break;
                }
            }
            // ckList maps a connector location to its connector id across all sub-bindings that
            // touch the body. Because the location is the key, a location seen in two sub-bindings
            // is counted once, with the first id seen.
            Dictionary<string, string> ckList = new Dictionary<string, string>();
            foreach (SubBindingList sbl in subBindList)
            {
                // chk turns true when either end of any line in this sub-binding carries the
                // body's internal number. Only then are this sub-binding's endpoints kept.
                Boolean chk = false;
                // temp collects the endpoints of this sub-binding alone, so endpoints of
                // sub-bindings that never touch the body are dropped and never reach ckList.
                Dictionary<string, string> temp = new Dictionary<string, string>();
                foreach (var line in sbl.sublist)
                {
                    // The match is made on InternalNumber, a part number, not on an assignment id.
                    // Any endpoint with the same part number as the body therefore marks the
                    // sub-binding.
                    if ((line.l_c_id != null && line.l_c_id.Equals(ChkBody.InternalNumber)) || (line.r_c_id != null && line.r_c_id.Equals(ChkBody.InternalNumber))) chk = true;
                    // Each end adds its location only if its id is non-empty. Only the first id
                    // per location is kept within the sub-binding.
                    if (!string.IsNullOrEmpty(line.l_c_id))
                        if (!temp.ContainsKey(line.l_c_loc)) temp.Add(line.l_c_loc, line.l_c_id);
                    if (!string.IsNullOrEmpty(line.r_c_id))
                        if (!temp.ContainsKey(line.r_c_loc)) temp.Add(line.r_c_loc, line.r_c_id);
                }
                // A sub-binding that does not touch the body adds nothing to any count.
                if (!chk) continue;
                foreach (var eachG in temp)
                {
                    // A location already taken from an earlier sub-binding keeps its first id.
                    if (!ckList.ContainsKey(eachG.Key))
                        ckList.Add(eachG.Key, eachG.Value);
                }
            }
            // 회선상 연결된 Earth의 수량을 구함
            foreach (KeyValuePair<string, string> con in ckList)
            {
                // The id is compared as stored, without the tab stripping used in the body search.
                // An id with no library entry is skipped and counts toward no key.
                ConnectorHousing chousing = LibConnList.FirstOrDefault(lc => lc.InternalNumber.Equals(con.Value));
                if (chousing == null) continue;
                // The branches exclude each other and are tried in this order: earth subtype, then
                // U/H body, then a Multi subtype with 30 or more cavities as ECU, and everything
                // else as normal. A housing that is both earth and U/H counts only as earth.
                if (chousing.SubType.Equals("Earth"))
                {
                    string EarthLoc = con.Key;
                    int EarthLen = EarthLoc.Length;
                    // The last character of the location is dropped, so earth connectors that
                    // differ only in that character count as one. For example, locations E12A and
                    // E12B both give E12 and add one earth, and E13A adds a second.
                    string tempLoc = EarthLoc.Substring(0, EarthLen - 1);
                    if (!NodeConectorList.Contains(tempLoc))
                        NodeConectorList.Add(tempLoc);
                }else if(chousing.MaterialType.Equals("A_HOUSING_BODY_U/H"))
                {
                    // One is added per U/H-body location. This normally includes the body itself,
                    // because its location entered ckList with the line that matched it.
                    relayList["RELAY_BOX"] = relayList["RELAY_BOX"] + 1;
                }else if (chousing.NumberOfCavities >= 30 && chousing.SubType.Equals("Multi"))
                    relayList["RELAY_ECU"] = relayList["RELAY_ECU"] + 1;
                else
                    relayList["RELAY_NORMAL"] = relayList["RELAY_NORMAL"] + 1;
            }
            // RELAY_EARTH is the number of distinct trimmed earth locations, not the number of
            // earth connectors.
            relayList["RELAY_EARTH"] = NodeConectorList.Count();
            return relayList;
        }

        // 클립 제품 분류
        private Dictionary<string, double> getClipMap(IHarnessDesign design, int itemClass, Dictionary<string, double> mhList)
        {
            // All six keys start at zero, so callers can index them even after the early returns
            // below.
            Dictionary<string, double> cliplist = new Dictionary<string, double>();
            cliplist.Add("ASS_MH_217", 0);
            cliplist.Add("ASS_MH_218", 0);
            cliplist.Add("ASS_MH_219", 0);
            cliplist.Add("ASS_MH_220", 0);
            cliplist.Add("ASS_MH_225", 0);
            cliplist.Add("ASS_MH_226", 0);
            // When clipChecker is off or itemClass is above 2, every value stays zero, including
            // ASS_MH_226.
            if (!clipChecker) return cliplist;
            if (itemClass > 2) return cliplist;

            IList<ClipAssignment> allClip = design.Document.PartAssignments.GetItems<ClipAssignment>();
            // Clip presence is all or nothing. One clip or many clips give the same flags of 1,
            // and no per-clip count is made.
            if (allClip.Count > 0)
            {
                // itemClass 1 sets ASS_MH_217 and itemClass 2 sets ASS_MH_218. Any other value up
                // to 2, such as 0, sets neither of them but still sets 219 and 220.
                if (itemClass == 1)
                    cliplist["ASS_MH_217"] = 1;
                if (itemClass == 2)
                    cliplist["ASS_MH_218"] = 1;
                cliplist["ASS_MH_219"] = 1;
                cliplist["ASS_MH_220"] = 1;
            }
            // mhList must already hold ASS_MH_119 and ASS_MH_120, or the indexer throws
            // KeyNotFoundException. Only ASS_MH_217 from this map enters the sum, so itemClass 2
            // adds nothing of its own. Example: 119 = 3, 120 = 2 and itemClass 1 with clips gives
            // 3 + 2 + 1 = 6.
            double ASS_MH_226 = mhList["ASS_MH_119"] + mhList["ASS_MH_120"] + cliplist["ASS_MH_217"];
            // ASS_MH_219 is non-zero exactly when clips exist. Without clips, ASS_MH_226 stays 0
            // whatever mhList holds.
            cliplist["ASS_MH_226"] = cliplist["ASS_MH_219"] > 0 ? ASS_MH_226 : 0;
            return cliplist;
        }

        // 밴드 처리 리스트 확인
        private Dictionary<string, double> chkBStrapCutting(IHarnessDesign design)
        {
            // Keys that are set to 1 below act as presence flags, and the others are running
            // counts.
            Dictionary<string, double> strapList = new Dictionary<string, double>();
            strapList.Add("ASS_MH_135", 0);
            strapList.Add("ASS_MH_136", 0);
            strapList.Add("ASS_MH_163", 0);
            strapList.Add("ASS_MH_164", 0);
            strapList.Add("ASS_MH_165", 0);
            strapList.Add("ASS_MH_192", 0);
            strapList.Add("ASS_MH_193", 0);
            strapList.Add("ASS_MH_1172", 0);
            strapList.Add("ASS_MH_226118", 0);
            strapList.Add("ASS_MH_226119", 0);

            // Each strap band is tied to its parent through the one-to-one relation map. A band
            // with no entry in that map is skipped.
            IDictionary<string, Lemonade.Core.IOneToOneRelation> OneToOnelationMap = design.RelationContainer.OneToOneRelations;
            IList<EtcAssignment> etcList = design.Document.PartAssignments.GetItems<EtcAssignment>();
            foreach (EtcAssignment etc in etcList)
            {
                // Contains is used here, so every material type with A_STRAP_BAND in it passes,
                // single, double or other.
                string materialType = getMattypeByInternalNumber(etc.PartNumber);
                if (!materialType.Contains("A_STRAP_BAND")) continue;

                if (!OneToOnelationMap.ContainsKey(etc.Id)) continue;
                // The same parent id is tried as a node, connector, grommet, protection and etc
                // assignment. Whichever of these are found decide which counters move, and more
                // than one can apply to one band.
                string connectionNodeid = OneToOnelationMap[etc.Id].ParentRelationId;

                Node node = design.Document.Topologies.FindItem<Node>(connectionNodeid);
                ConnectorAssignment connector = design.Document.PartAssignments.FindItem<ConnectorAssignment>(connectionNodeid);
                GrommetAssignment grommet = design.Document.PartAssignments.FindItem<GrommetAssignment>(connectionNodeid);
                ProtectionAssignment protection = design.Document.PartAssignments.FindItem<ProtectionAssignment>(connectionNodeid);
                EtcAssignment ety = design.Document.PartAssignments.FindItem<EtcAssignment>(connectionNodeid);

                // A band whose parent id is empty or equals its own id counts as loose under
                // ASS_MH_1172: two for a double band, one for any other. Example: one double and
                // one single loose band give 3.
                if (connectionNodeid == "" || connectionNodeid == etc.Id)
                {
                    if (materialType == "A_STRAP_BAND_DOUBLE")
                    {
                        strapList["ASS_MH_1172"] = strapList["ASS_MH_1172"] + 2;
                    }
                    else
                    {
                        strapList["ASS_MH_1172"] = strapList["ASS_MH_1172"] + 1;
                    }
                }

                if (protection != null)
                {
                    string mattype2 = getMattypeByInternalNumber(protection.PartNumber);
                    // A multi box body sets the ASS_MH_135 flag and adds one band to ASS_MH_136.
                    // The same pair is also raised when the parent is an etc assignment of that
                    // type.
                    if (mattype2.Equals("A_BOX_BODY_MULTI"))
                    {
                        strapList["ASS_MH_135"] = 1;
                        strapList["ASS_MH_136"] = strapList["ASS_MH_136"] + 1;
                    }
                    else
                    {
                        // A center protector goes to the ASS_MH_226118/226119 pair only when
                        // StrChkType is 2 and clipChecker is on. Otherwise it falls to
                        // ASS_MH_192/193 together with every other protection type.
                        if (mattype2.Contains("A_PROTECTOR_CENTER_")
                            && StrChkType == 2
                            && clipChecker)
                        {
                            strapList["ASS_MH_226118"] = 1;
                            strapList["ASS_MH_226119"] = strapList["ASS_MH_226119"] + 1;
                        }
                        else
                        {
                            strapList["ASS_MH_192"] = 1;
                            strapList["ASS_MH_193"] = strapList["ASS_MH_193"] + 1;
                        }
                    }
                }
                if (grommet != null)
                {
                    // ASS_MH_163 and ASS_MH_165 both count bands on grommets, while ASS_MH_164 is
                    // only a flag.
                    strapList["ASS_MH_163"] = strapList["ASS_MH_163"] + 1;
                    strapList["ASS_MH_164"] = 1;
                    strapList["ASS_MH_165"] = strapList["ASS_MH_165"] + 1;
                }
                if (ety != null)
                {
                    string mattype2 = getMattypeByInternalNumber(ety.PartNumber);
                    if (mattype2.Equals("A_BOX_BODY_MULTI"))
                    {
                        strapList["ASS_MH_135"] = 1;
                        strapList["ASS_MH_136"] = strapList["ASS_MH_136"] + 1;
                    }
                }
            }
            return strapList;
        }

        private List<string> getBandedConnList(IHarnessDesign design)
        {
            // The result holds the parent node ids of user memos whose figure carries the marker
            // text that AnntextFigure checks. Ids are not deduplicated, so two marked memos on one
            // node list that node twice.
            List<string> connNodeList = new List<string>();
            List<string> bandConn = new List<string>();
            IDictionary<string, Lemonade.Core.IOneToOneRelation> OneToOnelationMap = design.RelationContainer.OneToOneRelations;
            IList<UserMemoAssignment> memoList = design.Document.PartAssignments.GetItems<UserMemoAssignment>();
            foreach (UserMemoAssignment memo in memoList)
            {
                ZenbeNex.IFigure mFigure = design.Presentor.FigureContainer.FindFigure(memo.Id);
                // A memo with no figure in the presentor's container cannot be checked and is
                // skipped.
                if (mFigure == null) continue;
                if (AnntextFigure(mFigure))
                    bandConn.Add(memo.Id);
            }
            foreach (string memo in bandConn)
            {
                // Every marked memo must have a one-to-one relation, because the dictionary
                // indexer throws KeyNotFoundException for a missing entry.
                string connectionNodeid = OneToOnelationMap[memo].ParentRelationId;
                connNodeList.Add(connectionNodeid);
            }
            return connNodeList;
        }

        private bool AnntextFigure(ZenbeNex.IFigure mFigure)
        {
            ZenbeNex.TextFigure label = mFigure as ZenbeNex.TextFigure;
            // A figure that is not a text figure, or is a node memo symbol even when it is text,
            // is treated as a compound figure. Its children are searched recursively, and the
            // first matching child returns true. A figure that is neither text nor compound
            // returns false.
            if (label == null || mFigure.Category == HarnessFigureCategory.NodeMemoSymbol)
            {
                var cFig = mFigure as ZenbeNex.CompoundFigure;
                if (cFig == null) return false;
                foreach (var e in cFig.Figures)
                {
                    if (AnntextFigure(e)) return true;
                }
                return false;
            }
            else
            {
                string text = label.Text;
                // A text figure matches when its text contains either of the two marker words. The
                // check is a plain substring search.
                return text.Contains("성형") || text.Contains("인출");
            }
        }

        private Dictionary<string, double> getPrtMap(IHarnessDesign design)
        {
            // Keys set to 1 below are flags, keys raised by ++ are counts, and the others sum
            // lengths. ALL_PRT counts only protections that are not T/dimensional.
            Dictionary<string, double> prtMap = new Dictionary<string, double>();
            prtMap.Add("ASS_MH_132", 0);
            prtMap.Add("ASS_MH_168", 0);
            prtMap.Add("ASS_MH_169", 0);
            prtMap.Add("ASS_MH_170", 0);
            prtMap.Add("ASS_MH_171", 0);
            prtMap.Add("ASS_MH_172", 0);
            prtMap.Add("ASS_MH_173", 0);
            prtMap.Add("ASS_MH_174", 0);
            prtMap.Add("ASS_MH_175", 0);
            prtMap.Add("ASS_MH_176", 0);
            prtMap.Add("ASS_MH_177", 0);
            prtMap.Add("ASS_MH_178", 0);
            prtMap.Add("ASS_MH_179", 0);
            prtMap.Add("ASS_MH_180", 0);
            prtMap.Add("ASS_MH_181", 0);
            prtMap.Add("ASS_MH_182", 0);
            prtMap.Add("ASS_MH_183", 0);
            prtMap.Add("ASS_MH_184", 0);
            prtMap.Add("ASS_MH_185", 0);
            prtMap.Add("ASS_MH_186", 0);
            prtMap.Add("ASS_MH_187", 0);
            prtMap.Add("ASS_MH_188", 0);
            prtMap.Add("ASS_MH_189", 0);
            prtMap.Add("ASS_MH_190", 0);
            prtMap.Add("ASS_MH_191", 0);
            prtMap.Add("ASS_MH_194", 0);
            prtMap.Add("ASS_MH_195", 0);
            prtMap.Add("ASS_MH_196", 0);
            prtMap.Add("ASS_MH_197", 0);
            prtMap.Add("ASS_MH_198", 0);
            prtMap.Add("ASS_MH_199", 0);
            prtMap.Add("ASS_MH_200", 0);
            prtMap.Add("ASS_MH_201", 0);
            prtMap.Add("ASS_MH_226123", 0);
            prtMap.Add("ASS_MH_226124", 0);
            prtMap.Add("ASS_MH_226125", 0);
            prtMap.Add("ASS_MH_2261", 0);
            prtMap.Add("ASS_MH_226111", 0);
            prtMap.Add("ASS_MH_226112", 0);
            prtMap.Add("ASS_MH_226113", 0);
            prtMap.Add("ASS_MH_226114", 0);
            prtMap.Add("ASS_MH_226115", 0);
            prtMap.Add("ASS_MH_226116", 0);
            prtMap.Add("ASS_MH_226117", 0);
            prtMap.Add("ALL_PRT", 0);
            IList<ProtectionAssignment> prtList = design.Document.PartAssignments.GetItems<ProtectionAssignment>();
            // gasketnum counts gasket sub-materials across all protections. It is written to
            // ASS_MH_189 and ASS_MH_190 only after the loop.
            int gasketnum = 0;
            Lemonade.Core.IRelationContainer adjRelationContainer = design.RelationContainer;
            foreach (ProtectionAssignment prt in prtList)
            {
                // 표피문자 해당 노드 검색
                Lemonade.Core.IOneToOneRelation oneToOneRelation = adjRelationContainer.OneToOneRelations[prt.Id];
                // Marking tapes are searched only on the protection's own parent node.
                List<string> conNList = new List<string> { oneToOneRelation.ParentRelationId };
                Dictionary<string, MarkingTapeAssignment> mTapeList = FindHelper.GetMtapeMapByNodeModelMap(design, conNList);
                foreach (KeyValuePair<string, MarkingTapeAssignment> epart in mTapeList)
                {
                    // Each marking tape found here is removed from the shared _allMTape list, so
                    // later readers of that list no longer see tapes that sit on protection nodes.
                    MarkingTapeAssignment mtape = _allMTape.FirstOrDefault(m => m.Id.Equals(epart.Key));
                    if (mtape != null)
                        _allMTape.Remove(mtape);
                }
                // When tapes are present, the ASS_MH_226123/226124 pair is used if clipChecker is
                // on and StrChkType is 2, and ASS_MH_197/198 otherwise. The second key of the pair
                // grows by the number of tapes.
                if (mTapeList.Count() > 0)
                {
                    if (clipChecker && StrChkType == 2)
                    {
                        prtMap["ASS_MH_226123"] = 1;
                        prtMap["ASS_MH_226124"] = prtMap["ASS_MH_226124"] + mTapeList.Count();
                    }
                    else
                    {
                        prtMap["ASS_MH_197"] = 1;
                        prtMap["ASS_MH_198"] = prtMap["ASS_MH_198"] + mTapeList.Count();
                    }
                }
                // Any protection at all sets these two flags.
                prtMap["ASS_MH_168"] = 1;
                prtMap["ASS_MH_201"] = 1;
                string mattype = getMattypeByInternalNumber(prt.PartNumber);
                int mattypeLen = mattype.Length;
                if (!mattype.Contains("A_PROTECTOR_T/DIMENSIONAL_"))
                    prtMap["ALL_PRT"]++;
                int pipeprotectorlen = 0;
                try
                {
                    // Reads the two characters starting six from the end of the material type. For
                    // example, a type ending in 12_05_ gives 12. A non-numeric pair, or a type
                    // shorter than six characters, throws, and the catch sets 0.
                    pipeprotectorlen = Convert.ToInt32(mattype.Substring(mattypeLen - 6, 2));
                }
                catch
                {
                    pipeprotectorlen = 0;
                }
                int pipegasketlen = 0;
                try
                {
                    // Reads the two characters starting three from the end. For the same ending
                    // 12_05_ this gives 5, from "05". Any failure falls back to 0.
                    pipegasketlen = Convert.ToInt32(mattype.Substring(mattypeLen - 3, 2));
                }
                catch
                {
                    pipegasketlen = 0;
                }
                // pipewithgasket chooses the branch below. It becomes 2 when any sub-material is
                // neither a gasket nor a bushing. Otherwise it is 3 if a gasket length was read,
                // else 1.
                int pipewithgasket = 1;
                foreach (String pipematerial in prt.SubMaterials)
                {
                    string submattype = getMattypeByInternalNumber(pipematerial);
                    if (submattype.Equals("A_GASKET_PROTECTOR_NORMAL"))
                    {
                        // A gasket only adds to gasketnum. It does not choose case 3 by itself,
                        // because that depends on the gasket length parsed from the material type.
                        gasketnum++;
                    }
                    else if (submattype.Equals("A_BUSING_PROTECTOR_NORMAL"))
                    {
                        prtMap["ASS_MH_191"] = prtMap["ASS_MH_191"] + 1;
                    }
                    else
                    {
                        pipewithgasket = 2;
                    }
                }
                // A 2 set in the loop is kept. Otherwise the parsed gasket length alone decides
                // between 3 and 1. Example: no other sub-materials and gasket length 5 give case
                // 3.
                if (!(pipewithgasket == 2))
                {
                    pipewithgasket = (pipegasketlen > 0) ? 3 : 1;
                }
                // Winding and center protectors use ASS_MH_177 to 184, unless a center protector
                // meets the clip condition and goes to the ASS_MH_2261 group. T/dimensional
                // protectors go to 185 to 188 whatever pipewithgasket is, and all other types go
                // to 169 to 176.
                if (mattype.Contains("A_PROTECTOR_WINDING_") || mattype.Contains("A_PROTECTOR_CENTER_"))
                {
                    if (mattype.Contains("A_PROTECTOR_CENTER_") && StrChkType == 2 && clipChecker)
                    {
                        switch (pipewithgasket)
                        {
                            case 1:
                                // Case 1 only arises when the gasket length is 0, so only the
                                // protector length is summed.
                                prtMap["ASS_MH_2261"]++;
                                prtMap["ASS_MH_226111"] = prtMap["ASS_MH_226111"] + pipeprotectorlen;
                                break;
                            case 2:
                                prtMap["ASS_MH_226112"]++;
                                prtMap["ASS_MH_226113"] = prtMap["ASS_MH_226113"] + pipeprotectorlen;
                                prtMap["ASS_MH_226114"] = prtMap["ASS_MH_226114"] + pipegasketlen;
                                break;
                            case 3:
                                prtMap["ASS_MH_226115"]++;
                                prtMap["ASS_MH_226116"] = prtMap["ASS_MH_226116"] + pipeprotectorlen;
                                prtMap["ASS_MH_226117"] = prtMap["ASS_MH_226117"] + pipegasketlen;
                                break;
                        }
                    }
                    else
                    {
                        switch (pipewithgasket)
                        {
                            case 1:
                                // Case 1 here too has a gasket length of 0, so only the protector
                                // length is summed.
                                prtMap["ASS_MH_177"]++;
                                prtMap["ASS_MH_178"] = prtMap["ASS_MH_178"] + pipeprotectorlen;
                                break;
                            case 2:
                                prtMap["ASS_MH_179"]++;
                                prtMap["ASS_MH_180"] = prtMap["ASS_MH_180"] + pipeprotectorlen;
                                prtMap["ASS_MH_181"] = prtMap["ASS_MH_181"] + pipegasketlen;
                                break;
                            case 3:
                                prtMap["ASS_MH_182"]++;
                                prtMap["ASS_MH_183"] = prtMap["ASS_MH_183"] + pipeprotectorlen;
                                prtMap["ASS_MH_184"] = prtMap["ASS_MH_184"] + pipegasketlen;
                                break;
                        }
                    }
                }
                else if (mattype.Contains("A_PROTECTOR_T/DIMENSIONAL_"))
                {
                    prtMap["ASS_MH_185"]++;
                    // ASS_MH_185 and ASS_MH_186 both count T/dimensional protectors, which ALL_PRT
                    // leaves out.
                    prtMap["ASS_MH_186"]++;
                    prtMap["ASS_MH_187"] = prtMap["ASS_MH_187"] + pipeprotectorlen;
                    prtMap["ASS_MH_188"] = prtMap["ASS_MH_188"] + pipegasketlen;
                }
                else
                {
                    switch (pipewithgasket)
                    {
                        case 1:
                            // The plain protector group follows the same three cases as the
                            // winding and center groups.
                            prtMap["ASS_MH_169"]++;
                            prtMap["ASS_MH_170"] = prtMap["ASS_MH_170"] + pipeprotectorlen;
                            break;
                        case 2:
                            prtMap["ASS_MH_171"]++;
                            prtMap["ASS_MH_172"] = prtMap["ASS_MH_172"] + pipeprotectorlen;
                            prtMap["ASS_MH_173"] = prtMap["ASS_MH_173"] + pipegasketlen;
                            break;
                        case 3:
                            prtMap["ASS_MH_174"]++;
                            prtMap["ASS_MH_175"] = prtMap["ASS_MH_175"] + pipeprotectorlen;
                            prtMap["ASS_MH_176"] = prtMap["ASS_MH_176"] + pipegasketlen;
                            break;
                    }
                }
                // Door boxes are left out of the connector counts. For every other protection, the
                // nodes of its reference segments are collected and the connectors on each node
                // are counted.
                if (mattype != "A_PROTECTOR_DOOR_BOX")
                {
                    // The cast requires each protection reaching this point to be a
                    // MultiSegmentLocationAssignment, otherwise it throws InvalidCastException.
                    IList<string> prtSegarr = ((MultiSegmentLocationAssignment)prt).ReferenceSegments;
                    List<string> prtNodearr = FindHelper.GetNodeIdListBySegmentIdList(design, prtSegarr);
                    foreach (string prtNodeId in prtNodearr)
                    {
                        Dictionary<string, ConnectorAssignment> conmap = FindHelper.GetConnectorModelMapByNodeId(design, prtNodeId);
                        // Contains is used, so any type containing A_BOX_BODY_MULTI adds to
                        // ASS_MH_132 and all others add to ASS_MH_200. A node covered by two such
                        // protections has its connectors counted once for each protection.
                        if (mattype.Contains("A_BOX_BODY_MULTI"))
                        {
                            prtMap["ASS_MH_132"] += conmap.Count;
                        }
                        else
                        {
                            prtMap["ASS_MH_200"] += conmap.Count;
                        }
                    }
                }
            }
            // gasketnum is an int, so Ceiling and Round both return it unchanged. ASS_MH_189 and
            // ASS_MH_190 therefore hold the same whole count.
            prtMap["ASS_MH_189"] = Math.Ceiling(Convert.ToDouble(gasketnum));
            prtMap["ASS_MH_190"] = Math.Round(Convert.ToDouble(gasketnum));
            return prtMap;
        }
    }
}
