/*
 * Builds the grouped sub-list rows for nesting, all inside the constructor. It maps each wire name
 * to its BOM length, then keeps the group's items whose Id is not in the hidden map. For each
 * distinct wire name among them it adds one GSubData row to the public _subList, filled from wire
 * data, BOM length and insert counts.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Helper.MFG;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// Groupping 된 Sub List Data
    /// </summary>
    public class GroupSubListDataForNesting
    {
        //Input
        ICircuitDesign _design;
        MFGPartNumberData _part;
        string _group;
        Dictionary<string, string> _uf;
        //Output
        public List<GSubData> _subList = new List<GSubData>();
        public List<GCircuitLinkData> _circuitLink = new List<GCircuitLinkData>();

        public GroupSubListDataForNesting(ICircuitDesign design, MFGPartNumberData part, string group, List<MFGWireBOM> wireBom, Dictionary<string, int> wInsertCntMap)
        {
            _design = design;
            _part = part;
            _group = group;
            // Items whose Id is a key of this map are left out of the rows below.
            _uf = SubHelper.GetPartDrawingUnvisibleFs(_design, _part);

            //wire data
            Dictionary<string, MFGWireData> wInfoMap = SubExClass.WireMap(_design);

            //wire bom 에서 전선 이름 별 전선 길이를 정리한다
            Dictionary<string, double> wBomMap = new Dictionary<string, double>();
            foreach (MFGWireBOM wb in wireBom)
            {
                // One BOM line may name several wires separated by commas; each gets that line's
                // Dim, and the first line naming a wire wins.
                string[] wNames = wb.WireName.Split(',');
                foreach (string wn in wNames)
                {
                    if (!wBomMap.ContainsKey(wn))
                        wBomMap.Add(wn, Convert.ToDouble(wb.Dim));
                }
            }

            IEnumerable<Whpa> whpas = SubExClass.Whpas(_design, -6998, _group);
            whpas = whpas.Where(x => !_uf.ContainsKey(x.Id));
            
            // Several items can share a name, so Distinct yields one row per wire name.
            var wNames2 = whpas.Select(x => x.Name).Distinct();
            foreach (string wname in wNames2)
            {
                GSubData g = new GSubData();

                g.Wire = wname;
                if (wInfoMap.ContainsKey(wname))
                {
                    g.SQ = Convert.ToDouble(string.IsNullOrEmpty(wInfoMap[wname].SQUA) ? "0" : wInfoMap[wname].SQUA);
                    g.Color = wInfoMap[wname].COL;
                    g.Type = wInfoMap[wname].WireType;
                    g.Note = wInfoMap[wname].Pair;
                    if (MFGHelper.IsJointWireByConnName(_design, wInfoMap[wname].FROM_CONNECTOR))
                        g.Type = wInfoMap[wname].FROM_CONNECTOR + " branch";
                    // This runs after the FROM check, so if both ends are joint connectors the TO
                    // connector's name is kept.
                    if (MFGHelper.IsJointWireByConnName(_design, wInfoMap[wname].TO_CONNECTOR))
                        g.Type = wInfoMap[wname].TO_CONNECTOR + " branch";
                }
                if (wBomMap.ContainsKey(wname))
                    g.Length = Convert.ToDouble(wBomMap[wname]);
                // Only wires recorded with zero inserts can become Free; a wire absent from the
                // map cannot.
                if (wInsertCntMap.ContainsKey(wname) && wInsertCntMap[wname] == 0)
                {
                    bool isFree = true;
                    var linkedWires = TopologyHelper.GetLinkedWireNames_Topology(_design, wname, false, false, true);
                    // One linked wire that is absent from the map or has a nonzero count clears
                    // isFree; with no linked wires the row stays Free.
                    foreach (var lw in linkedWires.Keys)
                    {
                        if (wInsertCntMap.ContainsKey(lw) && wInsertCntMap[lw] == 0)
                        {
                        }
                        else
                        {
                            isFree = false;
                            break;
                        }
                    }
                    // "Free" replaces the pair note set above.
                    if(isFree)
                        g.Note = "Free";
                }

                _subList.Add(g);
            }
        }
    }
}
