/*
 * Builds manufacturing reports from a circuit design: it copies connector library ids between
 * design entities and connector report rows in either direction, gathers a figure with all figures
 * linked to it, and produces a merged wire BOM, a parts BOM and a wire sublist. Wire lengths come
 * from stored text fields, or, when a part-number filter is given, from the routed length between
 * a wire's first two node schematics. Rows with equal keys are folded together by AddWireBom or
 * AddBom. A given MFGPartNumberData filters wires by APPCODE and entities by OptionExpression
 * through MFGPartnumberHelper.Pass.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Interfaces; (no file declares this namespace)
using NetDataPkg.LibBaseData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        public static Dictionary<string, string> JointConnectorMap { get; set; }

        #region 모델라이브러리 쉽게 다루기 ----------------------------------------------------------------------------------
        /// <summary>
        /// Pushes each connector report row's library id onto a connector entity of the same name;
        /// rows with an empty library id change nothing, and after one entity is set the inner loop
        /// breaks, so a duplicated entity name is updated once.
        /// </summary>
        public static void SetModelLibraryByMap(ICircuitDesign design)
        {
            if (design == null)
                return;
            var conns = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (var item in conns)
            {
                foreach (EntityPack ent in design.CDocument.EntityMgr.Entities.Values)
                {
                    if (ent == null)
                        continue;
                    if ((int)ent.Type != (int)EntityType.Connector)
                        continue;
                    if (item.Name != ent.Name)
                        continue;
                    if (string.IsNullOrEmpty(item.Libraryid))
                        continue;
                    ent.LibraryId = item.Libraryid;
                    break;
                }
            }
        }
        /// <summary>
        /// Reverse of SetModelLibraryByMap: for each connector entity that has a library id, the
        /// first report row with the same name takes that id and gets Library set to "O".
        /// </summary>
        public static void SetMapLibraryIdByModel(ICircuitDesign design)
        {
            if (design == null)
                return;
            var conns = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (EntityPack ent in design.CDocument.EntityMgr.Entities.Values)
            {
                if (ent == null)
                    continue;
                if ((int)ent.Type != (int)EntityType.Connector)
                    continue;
                if (string.IsNullOrEmpty(ent.LibraryId))
                    continue;
                foreach (var item in conns)
                {
                    if (item.Name != ent.Name)
                        continue;
                    item.Libraryid = ent.LibraryId;
                    item.Library = "O";
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the figure for id plus every figure reachable from it through follow texts and
        /// child schematics, each at most once; an empty list comes back when design, id or the
        /// root figure is missing.
        /// </summary>
        public static List<ZenbeNex.IFigure> GetChildFigures(ICircuitDesign design, string id)
        {
            List<ZenbeNex.IFigure> result = new List<ZenbeNex.IFigure>();
            if (design == null)
                return result;
            if (string.IsNullOrEmpty(id))
                return result;
            var figure = design.Presentor.FigureContainer.FindFigure(id);
            if (figure == null)
                return result;

            // The same list is threaded through every recursive call and doubles as the visited
            // set.
            GetChildFigures_Reculsive(design, ref result, id);

            return result;
        }
        static void GetChildFigures_Reculsive(ICircuitDesign design, ref List<ZenbeNex.IFigure> list, string id)
        {
            if (design == null)
                return;
            if (string.IsNullOrEmpty(id))
                return;
            var figure = design.Presentor.FigureContainer.FindFigure(id);
            if (figure == null)
                return;
            // This check stops the recursion when schematics link back to one another, and makes
            // the list preorder: a figure, then its follow texts, then its children.
            if (list.Contains(figure))
                return;
            list.Add(figure);
            // FollowText도 찾자!
            SchmConn schm = FindQueries.Schm(design, id);
            if (schm != null)
            {
                // Follow-text ids are the dictionary values; each is walked as its own root, so
                // its children are collected too.
                foreach (string id2 in schm.FollowTexts.Values)
                {
                    string followId = id2;
                    GetChildFigures_Reculsive(design, ref list, followId);//연관 텍스트 스키매틱
                }
            }
            // Parent에 현 id가 있는 놈을 찾아서 추가!
            foreach (EntityPack ent in design.CDocument.EntityMgr.Entities.Values)
            {
                // Children are found by scanning the whole entity table on every call, matching
                // schematics whose ParentId equals the current id.
                if (ent == null)
                    continue;
                if (ent.Id == id)
                    continue;
                var schm2 = FindQueries.Schm(design, ent.Id);
                if (schm2 == null)
                    continue;
                if (string.IsNullOrEmpty(schm2.ParentId))
                    continue;
                if (schm2.ParentId != id)
                    continue;
                var figure2 = design.Presentor.FigureContainer.FindFigure(schm2.Id);
                // An entity with no figure is not descended into, so anything parented to it is
                // not collected either.
                if (figure2 != null && !list.Contains(figure2))
                {
                    GetChildFigures_Reculsive(design, ref list, schm2.Id);
                }
            }
        }
        /// <summary>
        /// Merges b into a row with the same material, section, color, length text, unit and type
        /// by adding its quantity and appending its name, so wires W1 and W2 of equal spec become
        /// one row with Qty 2 and WireName "W1, W2". Rows with zero quantity are dropped. A
        /// matching row whose non-empty CablePartnumber equals b's is passed over, so such wires
        /// stay on separate rows.
        /// </summary>
        static void AddWireBom(ref List<MFGWireBOM> result, MFGWireBOM b)
        {
            if (b.Qty == 0.0)
                return;
            bool isExist = false;
            foreach (var item in result)
            {
                if (item.WireMat == b.WireMat && item.Sq == b.Sq && item.Col == b.Col && item.Dim == b.Dim &&
                    item.Unit == b.Unit && item.Type == b.Type)
                {
                    if (!string.IsNullOrEmpty(item.CablePartnumber) && item.CablePartnumber == b.CablePartnumber)
                        continue;
                    item.Qty += b.Qty;
                    item.WireName += ", " + b.WireName;
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
                result.Add(b);
        }
        /// <summary>
        /// Adds b's quantity to any row equal on part number, manufacturer, description, tag, type,
        /// subtype and unit; because a matched row is never added again, at most one row matches.
        /// Differing ids are joined, so "E1" then "E2" gives "E1 / E2". An exact zero quantity
        /// drops the row.
        /// </summary>
        static void AddBom(ref List<MFGBom> result, MFGBom b)
        {
            if (b.Qty == 0.0)
                return;
            bool isExist = false;
            foreach (var item in result)
            {
                if (item.PartNumber == b.PartNumber && item.Manufacturer == b.Manufacturer && item.Description == b.Description &&
                    item.Tag == b.Tag && item.Type == b.Type && item.SubType == b.SubType && item.Unit == b.Unit)
                {
                    item.Qty += b.Qty;
                    isExist = true;
                    if (item.Id != b.Id) { item.Id = item.Id + " / " + b.Id; }
                }
            }
            if (!isExist)
                result.Add(b);
        }
        /// <summary>
        /// True when both names appear among connector entities with a non-null name; a null
        /// argument can never match, and conn1 equal to conn2 is satisfied by one entity.
        /// </summary>
        static bool isExitConnInDesign(ICircuitDesign design, string conn1, string conn2)
        {
            bool isExist1 = false;
            bool isExist2 = false;
            foreach (EntityPack ent in design.CDocument.EntityMgr.Entities.Values)
            {
                if (ent == null)
                    continue;
                if ((int)ent.Type != (int)EntityType.Connector)
                    continue;
                if (ent.Name == null)
                    continue;
                if (ent.Name == conn1)
                    isExist1 = true;
                if (ent.Name == conn2)
                    isExist2 = true;
                if (isExist1 && isExist2)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// One row per distinct wire spec and total length, each with Qty in wires; wires whose end
        /// connectors are not both present as connector entities are left out.
        /// </summary>
        public static List<MFGWireBOM> GetMfgWireBom(ICircuitDesign design, MFGPartNumberData part = null)
        {
            List<MFGWireBOM> result = new List<MFGWireBOM>();
            if (design == null)
                return result;

            var datas = ReportQueries.FindWireList<MFGWireData>(design);
            foreach (MFGWireData wire in datas)
            {
                if (!isExitConnInDesign(design, wire.FROM_CONNECTOR, wire.TO_CONNECTOR))
                    continue;
                if (part != null && !MFGPartnumberHelper.Pass(part, wire.APPCODE))
                    continue;

                double line_len = 0;
                // With a part filter, the stored Len is ignored and the routed length between the
                // first two node schematics is used; with fewer than two nodes the base length
                // stays 0 and only the added lengths count.
                if (part != null)
                {
                    List<string> list = new List<string>();
                    List<SchmConn> schms = GetNodeSchmByWireName(design, wire.WIRE, ref list);
                    if (schms.Count >= 2)
                        line_len = FindQueries.RouteLength(design, schms[0], schms[1]);
                }
                else
                {
                    line_len = StringToDouble(wire.Len);
                }
                double add_len = StringToDouble(wire.AddLen);
                double f_adj = StringToDouble(wire.F_adj);
                double t_adj = StringToDouble(wire.T_adj);
                // With Len, AddLen, F_adj and T_adj reading 1200, 50, 10 and 5, dim is 1265 and
                // the row's Dim text is "1265".
                double dim = line_len + add_len + f_adj + t_adj;
                if (dim == 0)  // design에서 wirelength가 누락된 경우가 존재해서 나옴
                    continue;

                // text에 만들어진 마스터Cable Partnumber 열을 표현하기 위해 가져옴. 
                string cableNm = wire.MAT;
                string wirenm = "";
                // The text after the last underscore is cut off the material; "ABC_2" gives
                // material "ABC" and cable part number "ABC (CABLE2)", while "ABC_X" gives
                // material "ABC" and no cable part number because X is not an integer.
                if (cableNm.Contains("_"))
                {
                    int lIndex = wire.MAT.LastIndexOf("_");
                    cableNm = cableNm.Remove(lIndex);
                    var tmpArr = wire.MAT.Split('_').ToList();
                    int tmp_int = 0;
                    var res = int.TryParse(tmpArr[tmpArr.Count - 1], out tmp_int);
                    if (res)
                    {
                        wirenm = cableNm + " (CABLE" + tmpArr[tmpArr.Count - 1] + ")";
                    }
                }
                else if (cableNm.ToUpper().Contains("MC"))
                {
                    // With no underscore, a name of at most four characters containing MC becomes
                    // a cable part number in upper case, so "mc1" gives "CABLE1", while the
                    // material keeps "mc1".
                    if (cableNm.Length <= 4)
                        wirenm = cableNm.ToUpper().Replace("MC", "CABLE");
                }

                AddWireBom(ref result,
                        new MFGWireBOM { CablePartnumber = wirenm, WireMat = cableNm, Sq = wire.SQUA, Col = wire.COL, Dim = dim.ToString(),
                        Qty = 1, Unit = "EA", WireName = wire.WIRE, Type = wire.WireType });
            }

            // Orders by cable part number, then material; an empty cable part number sorts before
            // named cables, so plain wires come first.
            result.Sort((MFGWireBOM p1, MFGWireBOM p2) => {
                if (p1.CablePartnumber != p2.CablePartnumber)
                    return p1.CablePartnumber.CompareTo(p2.CablePartnumber);
                return p1.WireMat.CompareTo(p2.WireMat); });

            return result;
        }
        /// <summary>
        /// Builds the parts BOM in three passes over the design: non-harness entities priced from
        /// cached library maps, wires measured in mm, and tape for harness bundles derived from
        /// segment diameters.
        /// </summary>
        public static List<MFGBom> GetMfgBom(ICircuitDesign design, MFGPartNumberData part = null)
        {
            List<MFGBom> result = new List<MFGBom>();
            if (design == null)
                return result;

            #region note : LibraryBasisMap
            // Starts empty and is replaced by the cached library map for connector, clip, tube and
            // etc entities.
            Dictionary<string, LibraryBasis> LibraryBasisMap = new Dictionary<string, LibraryBasis>();
            #endregion

            #region 1. Connector/Clip/Tube/Etc        
            IEnumerable<MFGConnectorData> conns = ReportQueries.FindConnectorList<MFGConnectorData>(design);

            // Segment-to-wire-name map, used for tube specs here and for segment diameters in the
            // tape pass.
            Dictionary<string, List<string>> segWireMap = GetSegmentWireNameMap(design);

            foreach (var conn in design.CDocument.EntityMgr.Entities.Values)
            {
                EntityPack ent = (EntityPack)conn;
                if (ent == null)
                    continue;
                // Harness bundles are handled only in the tape pass below.
                if ((int)ent.Type == (int)EntityType.WireHarness)
                    continue;
                if (part != null && !MFGPartnumberHelper.Pass(part, ent.OptionExpression))
                    continue;

                if ((int)ent.Type == (int)EntityType.Connector) LibraryBasisMap = MFGMemCachedLib.LibConn;
                if ((int)ent.Type == (int)EntityType.Clip) LibraryBasisMap = MFGMemCachedLib.LibClip;
                if ((int)ent.Type == (int)EntityType.Tube) LibraryBasisMap = MFGMemCachedLib.LibTube;
                if ((int)ent.Type == (int)EntityType.Etc) LibraryBasisMap = MFGMemCachedLib.LibEtc;

                SchmConn schm = FindQueries.Schm(design, ent.Id);

                // For connectors with no library id, a fallback id is taken from the location name
                // just below.
                string libraryId = ent.LibraryId;

                // connector이고 libraryid가 없다면 loc name에서 찾아본다.
                if ((int)ent.Type == (int)EntityType.Connector && string.IsNullOrEmpty(libraryId))
                    libraryId = GetConnLibraryIdByLocName(design, ent.Name);

                // The upper-cased enum name is the default row type, e.g. a Clip entity gives
                // "CLIP".
                string type = Enum.GetName(typeof(EntityType), ent.Type).ToUpper();
                // No usable library entry: the row is built from the entity's own fields instead
                // of the library.
                if (string.IsNullOrEmpty(libraryId) || LibraryBasisMap == null || LibraryBasisMap.Count == 0 || LibraryBasisMap.ContainsKey(libraryId) == false)
                {
                    if (IsJointWireByConnName(design, ent.Name))    // spliceObj or dummyEndObj는 넘어간다.
                        continue;
                     
                    MFGBom item = new MFGBom();

                    item.PartNumber = ent.Name;
                    item.Qty = 1;
                    item.Unit = "EA";
                    item.Description = ent.Description;
                    item.Type = type;
                    item.Id = ent.Id;

                    // Entity fields override the defaults only when set: a non-zero quantity and
                    // non-empty strings.
                    if (ent is Whpa)
                    {
                        Whpa tmpEnt = ent as Whpa;

                        if (tmpEnt.Qty != 0)
                            item.Qty = tmpEnt.Qty;

                        if (string.IsNullOrEmpty(tmpEnt.Unit) == false)
                            item.Unit = tmpEnt.Unit;

                        if (string.IsNullOrEmpty(tmpEnt.PartNumber) == false)
                            item.PartNumber = tmpEnt.PartNumber;

                        if (string.IsNullOrEmpty(tmpEnt.Manufacturer) == false)
                            item.Manufacturer = tmpEnt.Manufacturer;

                        if (string.IsNullOrEmpty(tmpEnt.Description) == false)
                            item.Description = tmpEnt.Description;

                        if (string.IsNullOrEmpty(tmpEnt.SubType) == false)
                            item.SubType = tmpEnt.SubType.ToUpper();
                    }

                    // Applied after the overrides, so an unfound connector shows "Library not
                    // found." whatever part number it carries, and its name as Tag keeps each
                    // connector on its own row.
                    if ((int)ent.Type == (int)EntityType.Connector)
                    {
                        item.PartNumber = "Library not found.";
                        item.Type = "CONNECTOR";
                        item.Tag = ent.Name;
                    }
                    else if ((int)ent.Type == (int)EntityType.Label) // No.4 LABEL
                    {
                        item.PartNumber = "LABEL: " + ent.Name;
                        item.Description = ent.Description;
                    }
                    else if ((int)ent.Type == (int)EntityType.WeatherKit || (int)ent.Type == (int)EntityType.Clip || (int)ent.Type == (int)EntityType.Joint) // No.5 WHK , No.7 CLI
                    {
                        // The upper-cased entity name replaces any part number set above.
                        item.PartNumber = ent.Name.ToUpper();
                    }
                    else if ((int)ent.Type == (int)EntityType.Tube)// No.3 TUBE
                    {
                        // A spec of (8, 120, "PVC", 6.5) gives the description " 8ø x 120mm PVC
                        // TAPE" and Tag "BDia(ø): 6.5"; zero fields and a "None" color are left
                        // out of the text.
                        var tuble_spec = GetTubeSpecForBom(design, schm, ent, segWireMap);
                        if (tuble_spec != null)
                        {
                            string desc = "";
                            if (tuble_spec.Item1 != 0)
                                desc = " " + tuble_spec.Item1.ToString() + "ø x";
                            if (tuble_spec.Item2 != 0)
                                desc = desc + " " + tuble_spec.Item2.ToString() + "mm";
                            if (!string.IsNullOrEmpty(tuble_spec.Item3) && tuble_spec.Item3 != "None")
                                desc = desc +  " " + tuble_spec.Item3 + " TAPE";

                            item.Description = desc;

                            if(tuble_spec.Item4!=0)
                                item.Tag = "BDia(ø): " + tuble_spec.Item4.ToString();
                        }
                    }

                    if (string.IsNullOrEmpty(item.Type))
                        item.Type = "ETC";

                    AddBom(ref result, item);
                    continue;
                }

                // 일반적인 경우
                LibraryBasis tmp = LibraryBasisMap[libraryId];
                MFGBom basis = new MFGBom();
                // Part number falls back from SerialNo to CustomerNo to PARTNo, taking the first
                // non-empty one.
                basis.PartNumber = tmp.SerialNo;
                if (string.IsNullOrEmpty(basis.PartNumber)) basis.PartNumber = tmp.CustomerNo;
                if (string.IsNullOrEmpty(basis.PartNumber)) basis.PartNumber = tmp.PARTNo;

                basis.Qty = 1;
                basis.Unit = "EA";
                basis.Description = tmp.Description;
                basis.Manufacturer = tmp.Manufacturer;

                // The library's own type is used only when the enum name is empty.
                basis.Type = type;
                if (string.IsNullOrEmpty(type))
                    basis.Type = tmp.Type.ToUpper();
                basis.SubType = tmp.SubType.ToUpper();
                basis.Id = ent.Id;

                // ent를 이용하여 Engineering정보의 값이 담겨있다면 
                // modellib로부터 온 정보를 오버라이드 한다.
                if (ent is Whpa)
                {
                    Whpa tmpEnt = ent as Whpa;
                    
                    if (tmpEnt.Qty != 0)
                        basis.Qty = tmpEnt.Qty;

                    if (string.IsNullOrEmpty(tmpEnt.Unit) == false)
                        basis.Unit = tmpEnt.Unit;

                    if (string.IsNullOrEmpty(tmpEnt.PartNumber) == false)
                        basis.PartNumber = tmpEnt.PartNumber;

                    if (string.IsNullOrEmpty(tmpEnt.Manufacturer) == false)
                        basis.Manufacturer = tmpEnt.Manufacturer;

                    if (string.IsNullOrEmpty(tmpEnt.Description) == false)
                        basis.Description = tmpEnt.Description;

                    if (string.IsNullOrEmpty(tmpEnt.SubType) == false)
                        basis.SubType = tmpEnt.SubType.ToUpper();
                }

                // Connectors found in the library also get their name as Tag, so two connectors of
                // the same library part still give two rows.
                if ((int)ent.Type == (int)EntityType.Connector)
                {
                    basis.Type = "CONNECTOR";
                    basis.Tag = ent.Name;
                }


                if (string.IsNullOrEmpty(basis.Type))
                    basis.Type = "ETC";

                AddBom(ref result, basis);

            }
            #endregion

            #region 2. Wire
            // Unlike GetMfgWireBom, wires are not checked here against the connectors present in
            // the design.
            IEnumerable<MFGWireData> WireDatas = ReportQueries.FindWireList<MFGWireData>(design);

            foreach (MFGWireData wire in WireDatas)
            {
                if (part != null && !MFGPartnumberHelper.Pass(part, wire.APPCODE))
                    continue;

                MFGBom bom = new MFGBom();

                // wire.MAT에 _넘버가 붙는 경우도 있어서 MAT 이름을 적당히 정리
                string tmpmat = wire.MAT;
                // "AVSS_3" with SQUA "0.5" gives part number "AVSS 0.5Sq".
                if (tmpmat.Contains("_"))
                    tmpmat = tmpmat.Remove(wire.MAT.LastIndexOf("_"));
                bom.PartNumber = tmpmat + " " + wire.SQUA + "Sq";
                double line_len = 0;
                if (part != null)
                {
                    List<string> list = new List<string>();
                    List<SchmConn> schms = GetNodeSchmByWireName(design, wire.WIRE, ref list);
                    if (schms.Count >= 2)
                        line_len = FindQueries.RouteLength(design, schms[0], schms[1]);
                }
                else
                {
                    line_len = StringToDouble(wire.Len);
                }
                double add_len = StringToDouble(wire.AddLen);
                double f_adj = StringToDouble(wire.F_adj);
                double t_adj = StringToDouble(wire.T_adj);
                double dim = line_len + add_len + f_adj + t_adj;
                // Qty is a length, so AddBom sums lengths of wires that share a part number: 1265
                // and 800 give one row of 2065 mm. A wire with zero total length is dropped.
                bom.Qty = dim;
                bom.Unit = "mm";
                bom.Type = "WIRE";

                AddBom(ref result, bom);
            }
            #endregion

            #region 3. Source
            #region Dictionary<segname, diameter>
            // Each segment key maps to the diameter of the wires listed for it, rounded to three
            // decimals; keys come from a dictionary, so Add cannot meet a duplicate.
            Dictionary<string, double> segmentDiameterMap = new Dictionary<string, double>();

            foreach (var q in segWireMap)
            {
                List<MFGWireData> wires = WireDatas.Where(x => (q.Value.Contains(x.WIRE))).Select(x => x).ToList();
                double segdia = Math.Round(GetSegDiameter(wires, false), 3);
                segmentDiameterMap.Add(q.Key, segdia);
            }
            #endregion

            foreach (var conn in design.CDocument.EntityMgr.Entities.Values)
            {
                EntityPack ent = (EntityPack)conn;
                if (ent == null)
                    continue;
                // Only bundles with non-zero length, a known segment diameter and a Dummy spec of
                // at least two fields produce a tape row.
                if ((int)ent.Type != (int)EntityType.WireHarness)
                    continue;
                WhtBundle b = ent as WhtBundle;
                if (b == null)
                    continue;
                if (b.Length == 0)
                    continue;
                if (!segmentDiameterMap.ContainsKey(ent.Id))
                    continue;
                if (string.IsNullOrEmpty(ent.Dummy))
                    continue;
                if (ent.Dummy == "|")
                    continue;

                // A Dummy of "XYZ|B" gives tape material "XYZ", color "B" and part number "XYZB
                // TAPE".
                var tapeSpec = ent.Dummy.Split('|');
                if (tapeSpec.Count() < 2)
                    continue;

                var tapeMat = tapeSpec[0];
                var tapeClr = tapeSpec[1];

                MFGBom bom = new MFGBom();
                bom.PartNumber = (tapeMat + tapeClr) + " TAPE";
                bom.Unit = "mm";
                bom.Description = tapeMat + " Color " + tapeClr + " Tapping";
                bom.Type = "TAPE";

                // For color B, a length of 190 and a diameter of 10 give 190 / 19 * 10 * π * 1.2 /
                // 2 = 60π ≈ 188.5, which rounds to 188. Any color other than A, B, C or M leaves
                // Qty at 0, so AddBom drops the row.
                var diam = segmentDiameterMap[ent.Id];
                var twid = 19.0;
                if (tapeClr.Equals("B"))
                {
                    bom.Qty = (b.Length / twid) * diam * Math.PI * 1.2 / 2;
                    bom.Qty = Math.Round(bom.Qty);
                    bom.Tag = "B: Sum(BLen / TWid(19) * BDia * pi * 0.6)";
                }
                else if (tapeClr.Equals("A"))
                {
                    bom.Qty = (b.Length / twid) * diam * Math.PI * 1.2 * 2;
                    bom.Qty = Math.Round(bom.Qty);
                    bom.Tag = "A: Sum(BLen / TWid(19) * BDia * pi * 2.4)";
                }
                else if (tapeClr.Equals("C")) 
                {
                    bom.Qty = (b.Length / twid) * diam * Math.PI * 1.2 * 4;
                    bom.Qty = Math.Round(bom.Qty);
                    bom.Tag = "C: Sum(BLen / TWid(19) * BDia * pi * 4.8)";
                }
                else if (tapeClr.Equals("M"))
                {
                    // Color M divides by 50 instead of the 19 used by the other colors.
                    bom.Qty = (b.Length / 50) * diam * Math.PI * 1.2 * 3;
                    bom.Qty = Math.Round(bom.Qty);
                    bom.Tag = "M: Sum(BLen / 50 * BDia * pi * 3.6)";
                }

                AddBom(ref result, bom);
            }
            #endregion

            // Ordering is type, subtype, tag, part number, then quantity; null string keys sort
            // before other values.
            result.Sort((MFGBom p1, MFGBom p2) => {
                if (p1.Type != p2.Type)
                    return string.Compare(p1.Type, p2.Type);
                if (p1.SubType != p2.SubType)
                    return string.Compare(p1.SubType, p2.SubType);
                if (p1.Tag != p2.Tag)
                    return string.Compare(p1.Tag, p2.Tag);
                if (p1.PartNumber != p2.PartNumber)
                    return string.Compare(p1.PartNumber, p2.PartNumber);
                return p1.Qty.CompareTo(p2.Qty); });

            return result;
        }
        /// <summary>
        /// Returns (inner size, length, color, segment diameter) for a tube whose Dummy splits into
        /// exactly three fields; otherwise, or with no schematic, returns null.
        /// </summary>
        public static Tuple<double, double, string, double> GetTubeSpecForBom(ICircuitDesign design, SchmConn schm, EntityPack ep, Dictionary<string, List<string>> segWireMap)
        {
            if (schm == null) return null;
            var splits = ep.Dummy.Split('|').ToList();
            if (splits.Count != 3)
                return null;
            double id = StringToDouble(splits[0]);
            double length = StringToDouble(splits[1]);
            string color = splits[2];

            // Only a parent that is a WhtBundle supplies the length; otherwise it stays 0.
            if (length == 0) // parent로 부터 레트파일럴 유무 결정
            {
                if (design.CDocument.EntityMgr.Entities.ContainsKey(schm.ParentId))
                {
                    var parnet = design.CDocument.EntityMgr.Entities[schm.ParentId] as WhtBundle;
                    if (parnet != null)
                        length = parnet.Length;
                }
            }

            // find bdia
            List<MFGWireData> tubeWires = new List<MFGWireData>();

            // Wires of the parent segment are looked up by name, and names with no wire data are
            // skipped.
            if (segWireMap.ContainsKey(schm.ParentId))
            {
                foreach (string item in segWireMap[schm.ParentId])
                {
                    var wireData = GetMfgWireDataByWireName(design, item);

                    if (wireData != null)
                        tubeWires.Add(wireData);
                }
            }

            double segDia = Math.Round(GetSegDiameter(tubeWires, false), 3);
            // With no inner size given, the segment diameter is rounded up, so 6.412 gives 7.
            if (id == 0)
                id = Math.Ceiling(segDia);

            return new Tuple<double, double, string, double>(id, length, color, segDia);

        }
        /// <summary>
        /// Without a part filter, the wire rows are passed on as read; with one, filtered copies
        /// carry the routed length as Len. The sublist is then built and adjusted for splice
        /// joints.
        /// </summary>
        public static List<WireSublistRecord> GetMfgSubList(ICircuitDesign design, MFGPartNumberData part = null)
        {
            List<MFGWireData> fin = new List<MFGWireData>();
            if (part == null)
            {
                fin = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            }
            else
            {
                IEnumerable<MFGWireData> wireDatas = ReportQueries.FindWireList<MFGWireData>(design);

                foreach (MFGWireData wire in wireDatas)
                {
                    if (MFGPartnumberHelper.Pass(part, wire.APPCODE))
                    {
                        // The copy keeps the stored wire row's Len from being overwritten.
                        MFGWireData nwire = wire.Copy();

                        double line_len = 0;
                        List<string> list = new List<string>();
                        List<SchmConn> schms = GetNodeSchmByWireName(design, nwire.WIRE, ref list);
                        if (schms.Count >= 2)
                            line_len = FindQueries.RouteLength(design, schms[0], schms[1]);

                        nwire.Len = DoubleToString(line_len, false, false);

                        fin.Add(nwire);
                    }
                }
            }

            // sublist create logic routine.
            CircuitDesignPresentor.Helper.Report.SublistBuilder builder = new CircuitDesignPresentor.Helper.Report.SublistBuilder(design, fin);
            List<WireSublistRecord> sub = builder.GetSubListData(); 
            // The adjustment works on the list passed in; the same list object is returned.
            MFGJointHelper.ChangeSublist_spliceJoint(design, sub); 

            return sub;
        }   
    }
}
