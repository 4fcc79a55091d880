/*
 * Builds manufacturing reports for a design: a wire and cable list, a general bill of materials
 * covering entities, wires, cables and bundle tapes, and a wire sublist, plus two routines that
 * copy connector library ids between design entities and connector report records. Each report
 * reads the design's entity dictionary and the wire or connector records from ReportQueries. When
 * a part is given, each report keeps only items whose option or application code passes
 * MFGPartnumberHelper.Pass, and it takes wire lengths from the route between a wire's first two
 * nodes instead of the stored length. Line items are merged through the private Add*Bom helpers.
 * Library details come from the MFGMemCachedLib caches. Tube specs and tape quantities derive from
 * segment wire diameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using ZenbeNex;
using CircuitDesignPackage.Connectivity;
// using Lemonade.Spreadsheet; (no file declares this namespace)
using NetDataPkg.NewLibData;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Entity;
using System.ComponentModel;
// using CircuitDesignPackage.Entity.Symbol; (no file declares this namespace)

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        public static Dictionary<string, string> JointConnectorMap { get; set; }
        public static Dictionary<string, List<string>> CenterStripJointMap { get; set; }
        public static Dictionary<string, List<string>> SpliceJointMap { get; set; }
        /// <summary>
        /// Copies each connector record's Libraryid onto the first CONN entity with the same name;
        /// records with an empty id leave the model untouched. SetMapLibraryIdByModel copies the
        /// other way, so whichever of the two runs last decides which side wins.
        /// </summary>
        public static void SetModelLibraryByMap(ICircuitDesign design)
        {
            if (design == null) return;
            var list = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (var item in list)
            {
                foreach (EntityPack entpack in design.CDocument.EntityMgr.Entities.Values)
                {
                    if (entpack == null) continue;
                    if (entpack.Type != (int)EntityType.CONN) continue;
                    if (item.Name != entpack.Name) continue;
                    if (string.IsNullOrEmpty(item.Libraryid)) continue;
                    entpack.LibraryId = item.Libraryid;
                    // Stopping at the first name match means that, with duplicate entity names,
                    // only the first one met in the dictionary's enumeration gets the id.
                    break;
                }
            }
        }
        /// <summary>
        /// Inverse of SetModelLibraryByMap: for each CONN entity with a library id, the first
        /// connector record of the same name gets that id and Library set to "O". Entities without
        /// an id, or with no matching record, change nothing.
        /// </summary>
        public static void SetMapLibraryIdByModel(ICircuitDesign design)
        {
            if (design == null) return;
            var list = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (EntityPack entpack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entpack == null) continue;
                if (entpack.Type != (int)EntityType.CONN) continue;
                if (string.IsNullOrEmpty(entpack.LibraryId)) continue;
                foreach (var item in list)
                {
                    if (item.Name != entpack.Name) continue;
                    item.Libraryid = entpack.LibraryId;
                    item.Library = "O";
                    break;
                }
            }
            
        }
        #region BOM
        #region Drawing GET Child Figure
        /// <summary>
        /// Returns the figure with the given id plus, recursively, its follow texts and child
        /// schematic items. A null design or empty id gives an empty list, and an id with no figure
        /// gives an empty sequence.
        /// </summary>
        public static IEnumerable<IFigure> GetChildFigures(ICircuitDesign design, string id)
        {
            if (design == null) return new List<IFigure>();
            if (string.IsNullOrEmpty(id)) return new List<IFigure>();
            // Keyed by figure id so that each figure is collected once and back references end the
            // walk.
            var ht = new Dictionary<string, IFigure>();
            GetChildFigures_Reculsive(design, ref ht, id);
            return ht.Values;
        }
        #endregion
        /// <summary>
        /// Keeps entries whose Type, upper-cased, equals Type exactly. The comparison is ordinal,
        /// so an entry typed "Tube" matches "TUBE" but never "Tube", and the caller must pass upper
        /// case. Entries with an empty Type are skipped, and on a repeated Id the first entry wins.
        /// </summary>
        public static Dictionary<string, ETC> GetLibByType(Dictionary<string, ETC> etcM, string Type)
        {
            Dictionary<string, ETC> dicT = new Dictionary<string, ETC>();

            foreach (ETC etc in etcM.Values)
            {
                if (string.IsNullOrEmpty(etc.Type))
                    continue;
                string eType = etc.Type.ToUpper();
                if (eType.Equals(Type))
                {
                    if (!dicT.ContainsKey(etc.Id))
                        dicT.Add(etc.Id, etc);
                }
            }
            return dicT;
        }
        #region Private (Common)
        /// <summary>
        /// Depth-first walk that fills map. The ContainsKey check stops revisits. A missing figure
        /// ends the branch, so the follow texts and children of an id without a figure are never
        /// reached.
        /// </summary>
        private static void GetChildFigures_Reculsive(ICircuitDesign design, ref Dictionary<string, IFigure> map, string id)
        {
            if (design == null) return;
            if (string.IsNullOrEmpty(id)) return;
            if (map.ContainsKey(id)) return;
            var f = design.Presentor.FigureContainer.FindFigure(id);
            if (f == null) return;
            // The id is recorded before recursing, so a child that points back to it returns at
            // once.
            map.Add(id, f);
            //text, variable은 follow만 찾아본다.
            SchmConn schm = FindQueries.Schm(design, id);
            if (schm != null)
            {
                foreach (var fid in schm.FollowTexts.Values)
                {
                    GetChildFigures_Reculsive(design, ref map, fid);
                }
            }
            //joint로 연결되어있는 stub을 찾도록 한다.

            var childSchmArr = CircuitDesignPresentor.Sub.SubExClass.SchmsByParentId(design, id);
            // Descends into every schematic item whose parent is this id, after the follow texts.
            foreach (var childSchm in childSchmArr)
            {
                GetChildFigures_Reculsive(design, ref map, childSchm.Id);
            }
        }
        /// <summary>
        /// Merges a wire line into result when material, size, colour, dimension, unit and type all
        /// match: the quantity is added and the wire name appended, so W1 then W2 give Qty 2 and
        /// WireName "W1, W2". Otherwise b is appended, and a zero quantity is ignored. Dim holds
        /// the total length as text, so wires of different lengths stay on separate lines.
        /// </summary>
        private static void AddWireBom(ref List<MFGWireBOM> result, MFGWireBOM b)
        {
            if (b.Qty == 0) return;
            bool found = false;
            foreach (var item in result)
            {
                if (item.WireMat == b.WireMat
                    && item.Sq == b.Sq
                    && item.Col == b.Col
                    && item.Dim == b.Dim
                    && item.Unit == b.Unit
                    && item.Type == b.Type)
                {
                    item.Qty = item.Qty + b.Qty;
                    item.WireName = item.WireName + ", " + b.WireName;
                    found = true;
                }
            }
            if (found == false) result.Add(b);
        }
        /// <summary>
        /// Appends a cable line unless exist is true and a line with the same CablePartnumber is
        /// already present; quantities are never summed. With exist meaning the wire's pair was
        /// seen before, two wires of pair P1 on cable C give one line, while a wire of another pair
        /// on C adds a second line.
        /// </summary>
        private static void AddCableBom(ref List<MFGWireBOM> result, MFGWireBOM b, bool exist)
        {
            if (b.Qty == 0) return;
            bool found = false;
            foreach (var item in result)
            {
                if (item.CablePartnumber == b.CablePartnumber)
                {
                    if (exist)
                    {
                        found = true;
                    }
                }
            }
            if (found == false) result.Add(b);
        }
        /// <summary>
        /// Merges on part number, manufacturer, description, tag, type, subtype and unit. A match
        /// gets Qty added and, if the ids differ, b's Id appended, so lines with Id A and B become
        /// one line with Id "A / B". Zero-quantity lines are dropped, which also drops wires and
        /// cables whose total length is 0.
        /// </summary>
        private static void AddBom(ref List<MFGBom> result, MFGBom b)
        {
            if (b.Qty == 0) return;
            bool found = false;
            foreach (var item in result)
            {
                if (item.PartNumber == b.PartNumber 
                    && item.Manufacturer == b.Manufacturer 
                    && item.Description ==b.Description 
                    && item.Tag == b.Tag
                    && item.Type == b.Type
                    && item.SubType == b.SubType
                    && item.Unit == b.Unit)
                {
                    item.Qty = item.Qty + b.Qty;
                    found = true;
                    if(item.Id != b.Id) {
                        item.Id = item.Id + " / " + b.Id;
                    }
                }
            }
            if (found == false) result.Add(b);
        }
        /// <summary>
        /// Returns true as soon as CONN entities named conn1 and conn2 have both been seen; equal
        /// names are satisfied by a single entity. Null names are skipped, and false comes back if
        /// the scan ends without both.
        /// </summary>
        private static bool isExitConnInDesign(ICircuitDesign design, string conn1, string conn2)
        {
            bool isConn1 = false;
            bool isConn2 = false;
            foreach (EntityPack entpack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entpack == null) continue;
                if (entpack.Type != (int)EntityType.CONN) continue;
                if (entpack.Name == null) continue;
                if (entpack.Name == conn1) isConn1 = true;
                if (entpack.Name == conn2) isConn2 = true;
                if (isConn1 && isConn2) return true;
            }
            return false;

        }
        #endregion
        #region MFG WIRE BOM
        /// <summary>
        /// Each wire record that passes the part filter becomes one line. It is costed as its cable
        /// when its multicore id is in LibCable, otherwise as a wire merged through AddWireBom.
        /// Records whose total length is 0 are dropped.
        /// </summary>
        public static List<MFGWireBOM> GetMfgWireBom(ICircuitDesign design, MFGPartNumberData part = null)
        {
            var result = new List<MFGWireBOM>();
            if (design == null) return result;
            var list = ReportQueries.FindWireList<MFGWireData>(design);

            // A null Pair is tracked like any other value, so all cable wires with no pair count
            // as one pair.
            List<string> cableAddInfo = new List<string>();           //CABLE로 등록된 항목은 Pair Wire의 Part number만 보여준다.
            foreach (var item in list)
            {
                //part number try-check
                if (part != null)
                {
                    var s = item.APPCODE;
                    if (!MFGPartnumberHelper.Pass(part, s)) continue;
                }

                double len = 0;
                // With a part, the length is the routed length between the first two node items
                // found for the wire, or 0 when fewer than two are found. Without a part, it is
                // the stored Len parsed by StringToDouble.
                if (part != null)
                {
                    var temp = new List<String>();
                    var list_schm = GetNodeSchmByWireName(design, item.WIRE, ref temp, null);
                    
                    if (list_schm.Count >= 2)
                        len = FindQueries.RouteLength(design, list_schm[0], list_schm[1]);
                }
                else
                {
                    len = StringToDouble(item.Len);
                }
                var addlen = StringToDouble(item.AddLen);
                var fAdj = StringToDouble(item.F_adj);
                var tAdj = StringToDouble(item.T_adj);
                // Example: Len 1200, AddLen 50, F_adj 10 and T_adj -5 give 1255, which is written
                // to Dim as text.
                double total_Len = len + addlen + fAdj + tAdj;
                if (total_Len == 0)
                    continue;
                if(!string.IsNullOrEmpty(item.MULTICORE_LIBID) && MFGMemCachedLib.LibCable.ContainsKey(item.MULTICORE_LIBID))
                {
                    // Each wire that carries a multicore library id is costed as its cable. As in
                    // GetMfgBom, an id missing from LibCable falls through to the wire branch.
                    var cable = MFGMemCachedLib.LibCable[item.MULTICORE_LIBID];
                    var bom = new MFGWireBOM();
                    bom.WireMat = cable.Material;
                    bom.CablePartnumber = cable.PartNumber;
                    bom.Description = cable.Description;
                    bom.Col = cable.Color.Abbreviation;
                    bom.Dim = total_Len.ToString(); 
                    bom.Qty = 1;
                    bom.Unit = "EA";
                    bom.Type = "CABLE";
                    // exist is computed before the pair is recorded on the next line, so the first
                    // wire of a pair is always appended.
                    AddCableBom(ref result, bom, cableAddInfo.Contains(item.Pair));
                    if (!cableAddInfo.Contains(item.Pair)) cableAddInfo.Add(item.Pair);
                }
                else
                {
                    var bom = new MFGWireBOM();

                    bom.WireMat = item.MAT;
                    bom.Sq = item.SQUA;
                    bom.Col = item.COL;
                    bom.Dim = (total_Len).ToString();
                    bom.Qty = 1;
                    bom.Unit = "EA";
                    bom.WireName = item.WIRE;
                    bom.Type = item.WireType;

                    AddWireBom(ref result, bom);
                }
            }
            // Ordered by cable part number, then by material. Wire lines have no CablePartnumber,
            // and string.Compare puts null first, so wires come before cables.
            result.Sort((p1, p2) =>
            {
                if (p1.CablePartnumber != p2.CablePartnumber) 
                    return string.Compare(p1.CablePartnumber, p2.CablePartnumber);
                return string.Compare(p1.WireMat, p2.WireMat);
            });
            return result;
        }

        /// <summary>
        /// Works in three passes: design entities, then wire and cable lengths, then bundle tapes.
        /// All lines are merged through AddBom and sorted at the end.
        /// </summary>
        public static List<MFGBom> GetMfgBom(ICircuitDesign design, MFGPartNumberData part = null)
        {
            var result = new List<MFGBom>();
            if (design == null) return result;
            var list_Conn = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            // Segment id to wire names, used both for furcation tube specs and for the bundle
            // diameters in the tape pass.
            Dictionary<string, List<string>> segWireMap = GetSegmentWireNameMap(design);
            foreach (EntityPack entpack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entpack == null) continue;
                // Tubes, bundles and the header entity get no entity line; bundles contribute only
                // through the tape pass.
                if (entpack.Type == (int)EntityType.MFG_Tube) continue;
                if (entpack.Type == (int)EntityType.MFG_Bundle) continue;
                if (entpack.Type == (int)EntityType.WIRING_SYSTEM_HEADER_INFO) continue;
                if (part != null)
                {
                    var s = entpack.OptionExpression;
                    if (!MFGPartnumberHelper.Pass(part, s)) continue;
                }
                var schm = FindQueries.Schm(design, entpack.Id);

                string partnumber = entpack.LibraryId;
                // A connector without its own LibraryId takes one looked up by its name, so the
                // connector records act as the fallback source.
                if (entpack.Type == (int)EntityType.CONN && string.IsNullOrEmpty(partnumber))
                    partnumber = GetConnLibraryIdByLocName(design, entpack.Name);
                // Entity type name in upper case, used as the line's Type unless a branch below
                // replaces it.
                string entype = Enum.GetName(typeof(EntityType), entpack.Type).ToUpper();
                if (string.IsNullOrEmpty(partnumber))
                {
                    // Names for which IsJointWireByConnName holds get no line at all.
                    if (IsJointWireByConnName(design, entpack.Name))
                    {
                        continue;
                    }
                    var bom = new MFGBom();
                    bom.PartNumber = entpack.Name;
                    bom.Qty = 1;
                    bom.Unit = "EA";
                    bom.Description = entpack.Description;
                    bom.Type = entype;
                    bom.Id = entpack.Id;

                    // Whpa fields that are set replace the defaults, so a Whpa with Qty 4 and Unit
                    // "M" gives 4 M instead of 1 EA.
                    if (entpack is CircuitDesignPackage.Entity.MFG.Whpa)
                    {
                        CircuitDesignPackage.Entity.MFG.Whpa whpa = entpack as CircuitDesignPackage.Entity.MFG.Whpa;
                        if (whpa.Qty != 0) bom.Qty = whpa.Qty;
                        if (!string.IsNullOrEmpty(whpa.Unit)) bom.Unit = whpa.Unit;
                        if (!string.IsNullOrEmpty(whpa.PartNumber)) bom.PartNumber = whpa.PartNumber;
                        if (!string.IsNullOrEmpty(whpa.Manufacturer)) bom.Manufacturer = whpa.Manufacturer;
                        if (!string.IsNullOrEmpty(whpa.Description)) bom.Description = whpa.Description;
                        if (!string.IsNullOrEmpty(whpa.SubType)) bom.SubType = whpa.SubType.ToUpper();
                    }

                    if (entpack.Type == (int)EntityType.CONN)
                    {
                        // Every connector without a library shares this placeholder part number,
                        // but Tag is part of the AddBom key, so each connector name keeps its own
                        // line.
                        bom.PartNumber = "Library not found.";
                        bom.Type = "CONNECTOR";
                        bom.Tag = entpack.Name;
                    }
                    else if (entpack.Type == (int)EntityType.Label)
                    {
                        bom.PartNumber = "LABEL: " + entpack.Name;
                        bom.Description = entpack.Description;
                    }
                    else if (entpack.Type == (int)EntityType.MFG_BrchUnit || entpack.Type == (int)EntityType.MFG_GrndUnit ||entpack.Type == (int)EntityType.MFG_BullUnit)
                    {
                        bom.PartNumber = entpack.Name.ToUpper();
                    }
                    else if (entpack.Type == (int)EntityType.MFG_Furcation)
                    {
                        // For a furcation, through diameter 12, bare value 150 and tape FULL give
                        // the description " 12ø x 150mm FULL TAPE", with a leading space, and a
                        // wire diameter of 10.5 gives the Tag "BDia(ø): 10.5". Zero values and
                        // "None" are left out, and a null spec keeps the entity's description.
                        Tuple<double, double, string, double> tdata = GetTubeSpecForBom(design, schm, entpack, segWireMap);
                        if (tdata != null)
                        {
                            string descriptionForBom = "";
                            if (tdata.Item1 != 0)
                                descriptionForBom = " " + tdata.Item1.ToString() + "ø x";
                            if (tdata.Item2 != 0)
                                descriptionForBom = descriptionForBom + " " + tdata.Item2.ToString() + "mm";
                            if (!string.IsNullOrEmpty(tdata.Item3) && tdata.Item3 != "None")
                                descriptionForBom = descriptionForBom + " " + tdata.Item3 + " TAPE";

                            bom.Description = descriptionForBom;
                            if (tdata.Item4 != 0)
                                bom.Tag = @"BDia(ø): " + tdata.Item4.ToString();


                        }
                    }
                    if (string.IsNullOrEmpty(bom.Type))
                        bom.Type = "ETC";
                    AddBom(ref result, bom);
                }
                else
                {
                    // With a library id, connectors take part number, description and manufacturer
                    // from LibConn. For any other entity only Whpa fields fill the line; the
                    // library id itself is not copied into it.
                    var bom = new MFGBom();
                    bom.Qty = 1;
       
                    bom.Unit = "EA";
                    bom.Id = entpack.Id;

                    if (entpack is CircuitDesignPackage.Entity.MFG.Whpa)
                    {
                        CircuitDesignPackage.Entity.MFG.Whpa whpa = entpack as CircuitDesignPackage.Entity.MFG.Whpa;
                        if (whpa.Qty != 0) bom.Qty = whpa.Qty;
                        if (!string.IsNullOrEmpty(whpa.Unit)) bom.Unit = whpa.Unit;
                        if (!string.IsNullOrEmpty(whpa.PartNumber)) bom.PartNumber = whpa.PartNumber;
                        if (!string.IsNullOrEmpty(whpa.Manufacturer)) bom.Manufacturer = whpa.Manufacturer;
                        if (!string.IsNullOrEmpty(whpa.Description)) bom.Description = whpa.Description;
                        if (!string.IsNullOrEmpty(whpa.SubType)) bom.SubType = whpa.SubType.ToUpper();
                    }
                    if (entpack.Type == (int)EntityType.CONN)
                    {
                        bom.Type = "CONNECTOR";
                        bom.Tag = entpack.Name;
                        if (MFGMemCachedLib.LibConn.ContainsKey(partnumber))
                        {
                            bom.PartNumber = MFGMemCachedLib.LibConn[partnumber].PartNumber;
                            bom.Description = MFGMemCachedLib.LibConn[partnumber].Description;
                            bom.Manufacturer = MFGMemCachedLib.LibConn[partnumber].Manufacturer;
                        }
                    }

                    // Non-connector entities with a library id get ETC here, unlike the branch
                    // above, which uses the enum name.
                    if (string.IsNullOrEmpty(bom.Type)) bom.Type = "ETC";
                    AddBom(ref result, bom);
                }
            }

            var list_Wire = ReportQueries.FindWireList<MFGWireData>(design);
            List<string> cableAddInfo = new List<string>();           //CABLE로 등록된 항목은 Pair Wire의 Part number만 보여준다.
            foreach (var item in list_Wire)
            {
                //part number try-check
                if (part != null)
                {
                    var s = item.APPCODE;
                    if (!MFGPartnumberHelper.Pass(part, s)) continue;
                }
                // Only the first wire of each Pair is costed, and its total length becomes the
                // quantity in mm. AddBom then sums lines with equal cable data, so two pairs of
                // one cable at 1000 and 500 give a single 1500 mm line. Later wires whose Pair was
                // already seen are skipped.
                if (!string.IsNullOrEmpty(item.MULTICORE_LIBID) && MFGMemCachedLib.LibCable.ContainsKey(item.MULTICORE_LIBID))
                {
                    if (cableAddInfo.Contains(item.Pair))
                    {
                        continue;
                    }
                    var bom = new MFGBom();
                  
                    var cable = MFGMemCachedLib.LibCable[item.MULTICORE_LIBID];
                    bom.PartNumber = cable.PartNumber;
                    bom.Manufacturer = cable.Manufacturer;
                    bom.Type = "CABLE";
                    bom.Description = cable.Description;

                    double len = 0;
                    if (part != null)
                    {
                        var temp = new List<String>();
                      
                        var list_schm = GetNodeSchmByWireName(design, item.WIRE, ref temp, null);
                        
                        if (list_schm.Count >= 2)
                            len = FindQueries.RouteLength(design, list_schm[0], list_schm[1]);
                    }
                    else
                    {
                        len = StringToDouble(item.Len);
                    }
                    var addlen = StringToDouble(item.AddLen);
                    var fAdj = StringToDouble(item.F_adj);
                    var tAdj = StringToDouble(item.T_adj);
                    double total_Len = len + addlen + fAdj + tAdj;
                    bom.Qty = total_Len;
                    bom.Unit = "mm";

                    AddBom(ref result, bom);
                    cableAddInfo.Add(item.Pair);
                }
                else  // 전선일 경우 sq, mat값을 경우해서 넣어준다.
                {
                    var bom = new MFGBom();
                    // The part number is the material with its last underscore suffix removed,
                    // plus the size: MAT "A_B_2" and SQUA "0.5" give "A_B 0.5Sq". Lengths then sum
                    // per part number through AddBom.
                    var partnumber_String = item.MAT;
                    if (partnumber_String.Contains("_"))
                        partnumber_String = partnumber_String.Remove(item.MAT.LastIndexOf("_"));
                    bom.PartNumber = partnumber_String + " " + item.SQUA + "Sq";
                    double len = 0;
                    if (part != null)
                    {
                        var temp = new List<String>();
                        
                        var list_schm = GetNodeSchmByWireName(design, item.WIRE, ref temp, null);
                       
                        if (list_schm.Count >= 2)
                            len = FindQueries.RouteLength(design, list_schm[0], list_schm[1]);
                    }
                    else
                    {
                        len = StringToDouble(item.Len);
                    }
                    var addlen = StringToDouble(item.AddLen);
                    var fAdj = StringToDouble(item.F_adj);
                    var tAdj = StringToDouble(item.T_adj);
                    double total_Len = len + addlen + fAdj + tAdj;
                    bom.Qty = total_Len;
                    bom.Unit = "mm";
                    bom.Type = "WIRE";

                    AddBom(ref result, bom);
                }
            }
            //BUNDLE
            Dictionary<string, double> segDiameterMap = new Dictionary<string, double>();
            // Diameter per segment from the wires named in segWireMap, rounded to three decimals.
            // Keys come from a dictionary, so Add never meets a duplicate.
            foreach (var seg in segWireMap)
            {
                List<MFGWireData> segWires = list_Wire.Where(x => seg.Value.Contains(x.WIRE)).ToList();
                double diameter = Math.Round(GetSegDiameter(segWires, false),3);
                segDiameterMap.Add(seg.Key, diameter);
            }
            // Tape pass: a bundle needs a nonzero Length, a computed diameter and a Dummy of the
            // form type|colour. The colour letter picks the formula; each one divides the length
            // by the 19 mm tape width and multiplies by the wrapped circumference and a factor.
            foreach (EntityPack entpack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entpack == null) continue;
                if (entpack.Type != (int)EntityType.MFG_Bundle) continue;
                var whbundle = entpack as WhtBundle;
                if (whbundle == null) continue;
                if (whbundle.Length == 0) continue;
                if (!segDiameterMap.ContainsKey(entpack.Id)) continue;
                if (string.IsNullOrEmpty(entpack.Dummy)) continue;
                if (entpack.Dummy == "|") continue;
                var list = entpack.Dummy.Split('|');
                if (list.Count() < 2) continue;
                string tapingType = list[0];
                string tapeColor = list[1];
                var bom = new MFGBom();
                bom.PartNumber = tapingType + tapeColor + " TAPE";
                bom.Unit = "mm";
                bom.Description = tapingType + " Color " + tapeColor + " Taping";
                bom.Type = "TAPE";
                 
                double dia = segDiameterMap[entpack.Id];
                double tape_width = 19;
                if (tapeColor.Equals("B")) //Gap Tape => *60%
                {              
                    // Example: Length 1000 and diameter 10 give round(1000/19 × 10 × π × 1.2 / 2)
                    // = 992. That is below the length, so Qty becomes round(1000 + 99.2) = 1099.
                    bom.Qty = Math.Round((whbundle.Length / tape_width) * dia * Math.PI * 1.2/2);
                    if (bom.Qty < whbundle.Length)
                        bom.Qty = Math.Round(whbundle.Length + bom.Qty * 0.1);
                    bom.Tag = "B: Space Tape";

                }
                else if (tapeColor.Equals("A"))
                {
                    // The same inputs give round(1984.2 × 2) = 3968, already above the length, so
                    // the 30% fallback is not used.
                    bom.Qty = Math.Round((whbundle.Length / tape_width) * dia * Math.PI * 1.2*2);
                    if (bom.Qty < whbundle.Length)
                        bom.Qty = Math.Round(whbundle.Length + bom.Qty * 0.3);
                    bom.Tag = "A: Spiral Tape";
                }
                else if (tapeColor.Equals("C"))
                {
                    // The same inputs give round(1984.2 × 4) = 7937.
                    bom.Qty = Math.Round(whbundle.Length / tape_width * dia * Math.PI * 1.2*4);
                    if (bom.Qty < whbundle.Length)
                        bom.Qty = Math.Round(whbundle.Length + bom.Qty * 0.6);
                    bom.Tag = "C: Overlap Tape";
                }
                else if (tapeColor.Equals("M"))
                {
                    // Spot tape uses a 50 mm pitch and has no minimum: Length 1000 and diameter 10
                    // give round(20 × 10 × π × 1.2 × 3) = 2262.
                    bom.Qty = Math.Round(whbundle.Length / 50 * dia * Math.PI * 1.2 * 3);
                    bom.Tag = "M: Spot Tape";
                }
                // A colour other than B, A, C or M leaves Qty as constructed, and AddBom drops the
                // line if that is 0.
                AddBom(ref result, bom);
            }

            // Orders by Type, SubType, Tag, PartNumber and finally quantity; string.Compare sorts
            // null before any text.
            result.Sort((p1, p2) =>
            {
                if (p1.Type != p2.Type)
                    return string.Compare(p1.Type, p2.Type);

                if (p1.SubType != p2.SubType)
                    return string.Compare(p1.SubType, p2.SubType);
                if (p1.Tag != p2.Tag)
                    return string.Compare(p1.Tag, p2.Tag);

                if (p1.PartNumber != p2.PartNumber)
                    return string.Compare(p1.PartNumber, p2.PartNumber);

                return p1.Qty.CompareTo(p2.Qty);
            });

            return result;
        }

        /// <summary>
        /// Returns through-tube diameter, bare tube value, cloth tape option and the segment's wire
        /// diameter. It returns null when schm is null or the entity's Dummy does not split into
        /// exactly three parts. A zero bare value falls back to the parent WhtBundle's Length, and
        /// a zero through diameter to the wire diameter rounded up, so 10.237 gives 11.
        /// </summary>
        public static Tuple<double,double,string,double> GetTubeSpecForBom(ICircuitDesign design, SchmConn schm, EntityPack ep, Dictionary<string, List<string>> segWireMap)
        {
            if (schm == null) return null;

            var davar = ep.Dummy.Split('|').ToList();
            if (!(davar.Count() == 3)) return null;

            double throughTubeDia = StringToDouble(davar[0]);
            double bareTubeDia = StringToDouble(davar[1]);
            string clothTapeYN = davar[2]; //None, RIGHT, LEFT, FULL

            if(bareTubeDia == 0) 
            {
                if(design.CDocument.EntityMgr.Entities.ContainsKey(schm.ParentId)) 
                {
                    WhtBundle bundle = design.CDocument.EntityMgr.Entities[schm.ParentId] as WhtBundle;
                    if (bundle != null)
                        bareTubeDia = bundle.Length;
                }
            }
           

            //Segment에 속한 Wire List를 가져와서 지름을 구한다.
            List<MFGWireData> wires = new List<MFGWireData>();
            // Wires come from the segment named by schm.ParentId, and names without wire data are
            // skipped. A segment missing from the map passes an empty list to GetSegDiameter.
            if (segWireMap.ContainsKey(schm.ParentId))
            {
                foreach (var wireName in segWireMap[schm.ParentId])
                {
                    MFGWireData wirePack = GetMfgWireDataByWireName(design, wireName);
                    if (wirePack != null)
                        wires.Add(wirePack);
                }
            }

            double wireDiameter = Math.Round(GetSegDiameter(wires, false),3);

            if (throughTubeDia == 0)
                throughTubeDia = Math.Ceiling(wireDiameter);

            return new Tuple<double, double, string, double>(throughTubeDia, bareTubeDia, clothTapeYN, wireDiameter);
        }

        /// <summary>
        /// Without a part, every wire record is used with its stored Len. With a part, only passing
        /// records are used, each through the object returned by Copy, with Len replaced by the
        /// routed length between its first two nodes (0 if fewer). That length excludes the AddLen
        /// and adjustment terms.
        /// </summary>
        public static List<WireSublistRecord> GetMfgSubList(ICircuitDesign design, MFGPartNumberData part = null)
        {
            List<MFGWireData> list = new List<MFGWireData>();
            if (part == null)
            {
                 list = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            }
            else
            {
                var temp_list_Wire = ReportQueries.FindWireList<MFGWireData>(design);
                foreach (var item in temp_list_Wire)
                {
                    if (MFGPartnumberHelper.Pass(part, item.APPCODE))
                    {
                        var item2 = item.Copy();
                        double len = 0;
                        var temp = new List<String>();
                        
                        var list_schm = GetNodeSchmByWireName(design, item2.WIRE, ref temp, null);
                        if (list_schm.Count >= 2)
                            len = FindQueries.RouteLength(design, list_schm[0], list_schm[1]);
                        item2.Len = DoubleToString(len, false, false);
                        list.Add(item2);
                    }
                }
            }
            // SublistBuilder turns the records into rows, and those rows are then handed to
            // MFGJointHelper.ChangeSublist_spliceJoint. result is returned as that call leaves it.
            var builder = new CircuitDesignPresentor.Helper.Report.SublistBuilder(design, list);
            var result = builder.GetSubListData();

            MFGJointHelper.ChangeSublist_spliceJoint(design, result);

            return result;

        }

        #endregion
        #endregion
    }
}
