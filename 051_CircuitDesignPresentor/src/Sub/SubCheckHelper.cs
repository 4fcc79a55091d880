/*
 * Builds insertion-check figures for one group of one part: how many connectors and wires are in
 * the group, which connector pins have been inserted, the total pin count, the insertion rate, and
 * the free wires and connectors. GetSubCheckData drives the work and calls InsertAndFreeCnt for
 * inserted pins and free wires, and GetTotalInsert for the denominator. Any element whose Id is a
 * key of SubHelper.GetPartDrawingUnvisibleFs is left out. Several loops run in parallel with PLINQ
 * ForAll and add to shared lists under lock, so list order is arbitrary until sorted.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Sub
{
    internal static class SubCheckHelper
    {
        public static GroupDetailData GetSubCheckData(ICircuitDesign design, IEnumerable<GroupData> gpConns, IEnumerable<GroupData> gpWires, MFGPartNumberData part, string gp)
        {
            var visFs = SubHelper.GetPartDrawingUnvisibleFs(design, part);

            // Both lists are filled from the parallel loop below, which is why every Add is
            // locked.
            List<string> freeConns = new List<string>();
            List<GroupData> currConns = new List<GroupData>();

            #region currConns
            gpConns.AsParallel().ForAll(
                conn =>
                {
                    Whpa conn_whpa = SubExClass.WhpaByName(design, MFGType.CONNECTORS, conn.Name);
                    // Connectors whose Id is in the exclusion map are neither counted nor checked.
                    if (visFs.ContainsKey(conn_whpa.Id)) return;
                    lock (currConns)
                    {
                        currConns.Add(conn);
                    }

                    var schms = SubExClass.SchmsByParentId(design, MFGType.HARNESS_SYM, conn_whpa.Id);
                    // These are the connector's child harness symbols that are not excluded. Of
                    // those, only the ones whose Group equals gp are kept.
                    var wireIds = schms.Where(x => !visFs.ContainsKey(x.Id)).Select(x => (x.Id));
                    var gpWireIds = SubExClass.Whpas(design, wireIds).Where(x => x.Group == gp);

                    // A counted connector with no wire of this group attached is reported as free.
                    if (gpWireIds.Count() == 0)
                    {
                        lock (freeConns)
                        {
                            freeConns.Add(conn.Name);
                        }
                    }
                });
            #endregion
            #region totalInsert, freeWires, and insertAvail
            List<GroupData> currGpWires = new List<GroupData>();
            foreach (var wire in gpWires)
            {
                Whpa wire_whpa = SubExClass.WhpaByName(design, MFGType.HARNESS_SYM, wire.Name);
                if (visFs.ContainsKey(wire_whpa.Id)) continue;
                currGpWires.Add(wire);
            }

            // Item1 holds the inserted "connector/pin" points and Item2 holds the free wire names.
            var bo = InsertAndFreeCnt(design, currGpWires);

            List<string> totalInsert = bo.Item1;
            List<string> freeWires = bo.Item2;

            #endregion

            // The inserted points use "/" and the total uses " | ", so only the counts of the two
            // lists are combined.
            List<string> allInsert = GetTotalInsert(design, part, gp);

            var result = new GroupDetailData()
            {
                Partnumber = part == null ? "ALL" : part.PartNumber,
                Group = gp,
                Conn = currConns.Count().ToString(),
                Wire = currGpWires.Count().ToString(),
                Insert = totalInsert.Count().ToString(),
                Total = allInsert.Count().ToString(),
                Rate = totalInsert.Count() == 0 ? "" : Math.Round((double)totalInsert.Count() / allInsert.Count() * 100).ToString() + "%",
                FreeWire = freeWires.Count == 0 ? "" : freeWires.Count.ToString(),
                FreeConn = freeConns.Count == 0 ? "" : freeConns.Count.ToString(),
                Inserts = totalInsert,
                FreeWires = freeWires,
                FreeConns = freeConns
            };

            return result;
        }

        private static Tuple<List<string>, List<string>> InsertAndFreeCnt(ICircuitDesign design, IEnumerable<GroupData> currGpWires)
        {
            List<string> insertPts = new List<string>();
            List<string> freeWires = new List<string>();
            Dictionary<string, bool> wireInsert = new Dictionary<string, bool>();

            currGpWires.AsParallel().ForAll(
                w =>
                {
                    bool wireInOtherGP = false;
                    // Group strings hold two 2-digit numbers, start then current. For example,
                    // "0103" gives start 1 and current 3, so at least four digit characters are
                    // required.
                    int startgroup = Convert.ToInt32(w.Group.Substring(0, 2));
                    int currgroup = Convert.ToInt32(w.Group.Substring(2, 2));//wire目前所在group

                    Dictionary<String, string> connAndPinLst = GetConnNameAndPinList(design, w.Name);//一條wire的connName和Pin联集
                    foreach (var pinLink in connAndPinLst)
                    {
                        Whpa whpa = SubExClass.WhpaByName(design, MFGType.CONNECTORS, pinLink.Key);

                        if (whpa == null)
                        { continue; }

                        if (string.IsNullOrEmpty(whpa.Group))
                        { continue; }

                        int firstconngroup = Convert.ToInt32(whpa.Group.Substring(0, 2));
                        int lastconngroup = Convert.ToInt32(whpa.Group.Substring(2, 2));

                        // A pin counts as inserted when its connector has the same start group as
                        // the wire and a current group no later than the wire's. For wire "0103",
                        // connector "0102" counts, while "0104" and "0201" do not.
                        if (firstconngroup != startgroup)//不屬於這個group
                        { continue; }

                        if (lastconngroup > currgroup)//connectorGroup<=WireGroup，否則不檢查
                        { continue; }

                        wireInOtherGP = true;

                        // Points are deduplicated under lock because several wires can reach the
                        // same connector pin.
                        string totalInsertt = whpa.Name + "/" + pinLink.Value;
                        lock (insertPts)
                        {
                            if (!insertPts.Contains(totalInsertt))
                                insertPts.Add(totalInsertt);
                        }


                    }

                    lock (wireInsert)
                    {
                        // Wire names must be unique here, because Dictionary.Add rejects a
                        // repeated key.
                        wireInsert.Add(w.Name, wireInOtherGP);
                    }

                });

            // ForAll returns only after the first pass has finished, so wireInsert is complete and
            // no longer written while this pass reads it.
            wireInsert.AsParallel().ForAll(
                data =>
                {
                    //true已經被插入
                    if (data.Value) return;

                    Dictionary<string, string> linkWires = TopologyHelper.GetLinkedWireNames_Topology(design, data.Key, false, false, true);

                    // A wire with no inserted pin is free only if none of its topology-linked
                    // wires had an inserted pin either.
                    int linkedConnCount = linkWires.Where(x => wireInsert.ContainsKey(x.Key) && wireInsert[x.Key]).Select(x => x.Key).Count();
                    if (linkedConnCount == 0)
                    {
                        lock (freeWires)
                        {
                            freeWires.Add(data.Key);
                        }
                    }
                }
            );

            // Sorting gives a stable order to results that arrived from parallel adds.
            insertPts.Sort();
            freeWires.Sort();

            return new Tuple<List<string>, List<string>>(insertPts, freeWires);
        }


        /// <summary>
        /// 單一線wire連接的conn和pin
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireName"></param>
        /// <returns>{connector name,pin}</returns>
        public static Dictionary<String, string> GetConnNameAndPinList(ICircuitDesign design, string wireName)
        {

            Dictionary<string, string> connAndPinLst = new Dictionary<string, string>();

            Dictionary<string, MFGWireData> wireMap = SubExClass.WireMap(design);

            // An unknown wire name gives an empty map.
            if (!wireMap.ContainsKey(wireName))
                return connAndPinLst;

            MFGWireData wire = wireMap[wireName];

            if (!connAndPinLst.ContainsKey(wire.FROM_CONNECTOR)) connAndPinLst.Add(wire.FROM_CONNECTOR, wire.PIN_ID1);
            // Keys are connector names, so a wire whose both ends are on one connector keeps only
            // the FROM pin.
            if (!connAndPinLst.ContainsKey(wire.TO_CONNECTOR)) connAndPinLst.Add(wire.TO_CONNECTOR, wire.PIN_ID2);

            return connAndPinLst;
        }


        public static List<string> GetTotalInsert(ICircuitDesign design, MFGPartNumberData part, string gp = "")
        {
            IEnumerable<MFGWireData> wires = SubExClass.WireList(design);
            Dictionary<string, MFGConnectorData> connMap = SubExClass.ConnectorMap(design);

            List<string> totalInsert = new List<string>();
            var uf = SubHelper.GetPartDrawingUnvisibleFs(design, part);

            wires.AsParallel().ForAll(
                wire =>
                {
                    // Applicability is tested against SubHelper.CurrentPartnumber, not the part
                    // argument, which only selects the exclusion map.
                    if (!SubHelper.Pass(design, SubHelper.CurrentPartnumber, wire.APPCODE)) return;

                    Whpa whpa = SubExClass.WhpaByName(design, MFGType.HARNESS_SYM, wire.WIRE);
                    // Wires without a matching harness symbol skip the exclusion and group filters
                    // and are still counted.
                    if (whpa != null)
                    {
                        if (uf.ContainsKey(whpa.Id)) return;
                        // An empty gp disables the group filter, so every group is counted.
                        if (!string.IsNullOrEmpty(gp) && whpa.Group != gp) return;
                    }

                    // An end counts only when both its connector and pin are set and the connector
                    // exists in the connector map. Each "connector | pin" pair is added once.
                    if (!string.IsNullOrEmpty(wire.FROM_CONNECTOR) && !string.IsNullOrEmpty(wire.PIN_ID1))
                    {
                        if (connMap.ContainsKey(wire.FROM_CONNECTOR) )
                        {
                            string startlinkpins = wire.FROM_CONNECTOR + " | " + wire.PIN_ID1;
                            lock (totalInsert)
                            {
                                if (!totalInsert.Contains(startlinkpins))
                                    totalInsert.Add(startlinkpins);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(wire.TO_CONNECTOR) && !string.IsNullOrEmpty(wire.PIN_ID2))
                    {
                        if (connMap.ContainsKey(wire.TO_CONNECTOR))
                        {
                            string endlinkpins = wire.TO_CONNECTOR + " | " + wire.PIN_ID2;

                            lock (totalInsert)
                            {
                                if (!totalInsert.Contains(endlinkpins))
                                    totalInsert.Add(endlinkpins);
                            }
                        }
                    }
                });

            return totalInsert;
        }
    }
}
