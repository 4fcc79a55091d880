/*
 * Builds multi-line text reports for a wire end's cavity, listing the terminals or seals that the
 * part library cache gives for it and the wires each one allows or refuses. EnableDBG checks the
 * chain rv.SearchCondition.FirstItem for nulls. GetTerminalMsg and GetCavitySealMsg read
 * rv.SearchCondition.FirstItem.FirstItem without checking it themselves, so that check has to pass
 * before either is called. Both resolve a "Cavity" record and then, for each part id on it, fetch
 * the part record and append its range and wire lists. A header with wire details and the sub
 * position comes first when AdditionalRefObj is a WireList; findSumMAT_CSA summarizes the wires
 * sharing one connector pin. Lines end with CRLF and are indented in steps of four spaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Bom
{
    public class DetailErrorMessage
    {
        /// <summary>
        /// Returns true only when rv, its SearchCondition and that condition's FirstItem are all
        /// non-null, which is exactly the chain both message builders dereference.
        /// </summary>
        public static bool EnableDBG(PartReturnVal rv) {
            if (rv == null) return false;
            if (rv.SearchCondition == null) return false;
            if (rv.SearchCondition.FirstItem == null) return false;            
            return true;            
        }

        /// <summary>
        /// 서브
        /// </summary>
        public static string GetTerminalMsg(PartReturnVal rv, WireSubRecordDX sublist, List<WireSubRecordDX> m_wxs) {
            
            var searcCond = rv.SearchCondition;
            // The cavity id is the first item of the condition's first item; a null anywhere in
            // this chain throws here.
            var searchItemName = searcCond.FirstItem.FirstItem;

            // The "?NILIBRARY" marker returns a fixed text before any cache lookup is made.
            if (searchItemName.Equals("?NILIBRARY")) return "Not in a libray!";
            var cavity = PartLibHelper.GetRecordFromCache("Cavity", searchItemName);
            // An id that is not a cached Cavity falls back to PartLibHelper.JointCavityId, and
            // searchItemName is overwritten, so the non-WireList header shows the fallback id
            // rather than the searched one.
            if (cavity == null) {
                searchItemName = PartLibHelper.JointCavityId;
                cavity = PartLibHelper.GetRecordFromCache("Cavity", searchItemName);
            }
            // When neither lookup finds a cavity the result is an empty string, not null.
            if (cavity == null) { return ""; }

            StringBuilder sb = new StringBuilder();
            string endline = "\r\n";
            string tab = "    ";
                                    
            // Any AdditionalRefObj that is null or not a WireList takes the else branch, which
            // prints only the cavity id.
            var wlist = rv.AdditionalRefObj as Management.WireList;
            if (wlist != null) {                
                //추가 부분.
                //서브위치에 연결된 전선의 단위 적용면적 합도 표시.
                bool left = (sublist.ftml=="?TERMINAL");
                string connLoc = left ? sublist.l_c_loc : sublist.r_c_loc;
                string connId = left ? sublist.l_c_id : sublist.r_c_id;
                string pinNo = left ? sublist.f_hno : sublist.t_hno;
                string mat_csa=findSumMAT_CSA(connLoc, pinNo, m_wxs);
                
                // Plating is looked up only for a non-empty location, and an empty result is shown
                // as "none".
                string plating = !string.IsNullOrEmpty(connLoc) ? wlist.GetPlatingMaterial(connLoc) : "";
                if (string.IsNullOrEmpty(plating)) plating = "none";

                sb.Append("와이어 : "+mat_csa+",  도금 : "+plating);
                sb.Append(endline);
                sb.Append(endline);
                
                sb.Append("서브위치 : " + connLoc + " [" + connId + "  " + pinNo + "번핀]");
                sb.Append(endline);
            }
            else {
                sb.Append("캐비티 id : " + searchItemName);
                sb.Append(endline);                
            }

            // Each terminal id on the cavity is resolved as a "GeneralTerminal"; ids not in the
            // cache are skipped without output.
            var terminals = CavityGetter.Terminals(cavity);            

            var length = terminals.Count;
            for (int i = 0; i < length; i++) {
                string terminalId = terminals[i].AsString;
                var generalTerminal = PartLibHelper.GetRecordFromCache("GeneralTerminal", terminalId);
                if (generalTerminal == null) continue;

                var csas = TerminalGetter.CrossSectionArea(generalTerminal);
                // The range is printed with two decimals, so a min of 0.5 and a max of 2 become
                // "0.50 ~ 2.00 SQ".
                double crossSectionMin = PartGetter.Min(csas);
                double crossSectionMax = PartGetter.Max(csas);

                string materialCode = TerminalGetter.PlateMaterial(generalTerminal);
                                  
                List<string> refuseWires = TerminalGetter.refuseWires(generalTerminal);
                List<string> correctWires = TerminalGetter.correctWires(generalTerminal);

                
                sb.Append(tab + PartGetter.InternalNumber(generalTerminal));
                sb.Append(endline);
                
                sb.Append(tab + tab + "적용범위 : " + crossSectionMin.ToString("0.00")
                                                        + " ~ " + crossSectionMax.ToString("0.00")
                                                        + " SQ");
                sb.Append(endline);

                sb.Append(tab + tab + "단자도금 : " + materialCode);
                sb.Append(endline);

                sb.Append(tab + tab + "와이어수 : " + TerminalGetter.AllowedNumberOfWires(generalTerminal));
                sb.Append(endline);

                // Only the first allowed wire carries the label; later lines use indentation in
                // place of the label before the "- " bullet.
                int cwc = correctWires.Count();
                for (int k = 0; k < cwc; k++) {
                    string s0 = k == 0 ? "허용 와이어   " : tab + tab + tab + "  ";                    
                    string s1 = "- ";
                    sb.Append(tab + tab + s0 + s1 + correctWires[k]);
                    sb.Append(endline);
                }
                // Refused wires follow the same layout, after all the allowed ones.
                int rwc = refuseWires.Count();
                for (int k = 0; k < rwc; k++) {
                    string s0 = k == 0 ? "부적합 와이어 " : tab + tab + tab + "  ";
                    string s1 = "- ";
                    sb.Append(tab + tab + s0 + s1 + refuseWires[k]);
                    sb.Append(endline);
                }
                // A blank line closes each terminal block.
                sb.Append(endline);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Keeps the wires whose left end is at connLoc with f_hno equal to pinNo, or whose right
        /// end is at connLoc with t_hno equal to pinNo. It counts them by "name csa" and joins the
        /// keys with " + ", adding " X n" only when n is above one. For example, two wires A with
        /// sq 0.5 and one wire B with sq 0.85 give "A 0.50 X 2 + B 0.85". With no matches the
        /// result is "".
        /// </summary>
        static string findSumMAT_CSA(string connLoc, string pinNo, List<WireSubRecordDX> m_wxs) {
            //'와이어명 + csa'를 key로 하는 dict                        
            var dict = new Dictionary<string, int>();

            var sublist = m_wxs.Where(w => ((w.l_c_loc == connLoc && w.f_hno == pinNo) ||
                                            (w.r_c_loc == connLoc && w.t_hno == pinNo))).ToList();

            foreach (var wx in sublist) {
                // Because sq is rounded to two decimals in the key, values that differ only beyond
                // that are counted as one group.
                string mat_csa = wx.w_name + " " + wx.sq.ToString("0.00");
                if (!dict.ContainsKey(mat_csa)) dict.Add(mat_csa, 0);
                dict[mat_csa]++;
            }

            //합산 문자열. 
            string sumtxt = "";
            foreach (var kv in dict) {
                if (!string.IsNullOrEmpty(sumtxt)) sumtxt += " + ";
                string mulVal = (kv.Value > 1) ? " X " + kv.Value : "";
                sumtxt += kv.Key+mulVal;
            }
            return sumtxt;
        }



        /// <summary>
        /// 와이어 명세서 데이터 그리드에 넣지 않음. 참고만.
        /// </summary>
        public static string GetCavitySealMsg(PartReturnVal rv, WireSubRecordDX sublist) {

            var searcCond = rv.SearchCondition;
            // The same precondition as GetTerminalMsg applies. Here there is no JointCavityId
            // fallback, so an unknown cavity gives "".
            var searchItemName = searcCond.FirstItem.FirstItem;

            if (searchItemName.Equals("?NILIBRARY")) return "Not in a libray!";

            var cavity = PartLibHelper.GetRecordFromCache("Cavity", searchItemName);
            if (cavity == null) { return ""; }

            StringBuilder sb = new StringBuilder();
            string endline = "\r\n";
            string tab = "    ";


            var wlist = rv.AdditionalRefObj as Management.WireList;
            if (wlist != null) {
                // The WireList header shows the wire's outside diameter, material and
                // cross-section area.
                sb.Append("와이어 외경 : " + wlist.OutsideDiaMeter
                                            + " mm, 재질 : " + wlist.Material + " " + wlist.CrossSectionAreaVal.ToString("0.00") + " SQ");
                sb.Append(endline);

                sb.Append(endline);
            }            
            
            // The left end is chosen if any of fpc, fpc1 or fpc2 equals "?WSEAL", otherwise the
            // right end. Unlike GetTerminalMsg, this sub position line is written whether or not a
            // WireList is present.
            bool left = (sublist.fpc == "?WSEAL" || sublist.fpc1 == "?WSEAL" || sublist.fpc2 == "?WSEAL");
            string connLoc = left ? sublist.l_c_loc : sublist.r_c_loc;
            string connId = left ? sublist.l_c_id : sublist.r_c_id;
            string pinNo = left ? sublist.f_hno : sublist.t_hno;

            sb.Append("서브위치 : " + connLoc + " [" + connId + "  " + pinNo + "번핀]");
            sb.Append(endline);

            var seals = CavityGetter.Seals(cavity);
            int length = seals.Count;
            for (int i = 0; i < length; i++) {
                // Seal ids that are not cached as "CavitySeal" are skipped.
                var cavitySeal = PartLibHelper.GetRecordFromCache("CavitySeal", seals[i].AsString);
                if (cavitySeal == null) continue;

                var sizes = CavitySealGetter.OutSideDiameter(cavitySeal);
                // Prints the seal's outside-diameter range in mm, with two decimals.
                double sizeMin = PartGetter.Min(sizes);
                double sizeMax = PartGetter.Max(sizes);

                string iid = seals[i].AsString;

                sb.Append(tab + PartGetter.InternalNumber(cavitySeal));                
                sb.Append(endline);

                sb.Append(tab + tab + "적용범위 : " + sizeMin.ToString("0.00")
                                                    +" ~ "+ sizeMax.ToString("0.00")
                                                    + " mm");
                sb.Append(endline);
                
                var generalWire = CavitySealGetter.AllowableGeneralWireIds(cavitySeal);
                int nw = generalWire.Count;
                if (nw > 0) {
                    for (int k = 0; k < nw; k++) {
                        string allowableGeneralWireId = generalWire[k].AsString;
                        // Empty wire ids and ids missing from the "GeneralWire" cache produce no
                        // line; each remaining wire is shown as its material code and its
                        // cross-section area to two decimals.
                        if (string.IsNullOrEmpty(allowableGeneralWireId)) continue;
                        var generalWireDoc = PartLibHelper.GetRecordFromCache("GeneralWire",
                                                                                allowableGeneralWireId);
                        if (generalWireDoc == null) continue;
                        string mat = PartGetter.MaterialCode(generalWireDoc);
                        double csa = WireGetter.CrossSectionArea(generalWireDoc);
                        string s0 = k == 0 ? "적용 와이어 " : tab + tab + tab;
                        string s1 = "- ";
                        sb.Append(tab + tab + s0 + s1 + mat +" "+ csa.ToString("0.00"));
                        sb.Append(endline);
                    }
                }
                sb.Append(endline);
            }

            return sb.ToString();
        }        
    }
}
