/*
 * Reads the active CATIA product tree, treats its visible leaf parts as terminals, extracts route
 * segments from parts that hold ElecRouteBody sets or rib center curves, and reports the harness
 * as JSON. The constructor does the whole analysis in order: m collects the leaves, GetGeoObject
 * and publication lookups give terminal points, SetRouteInfoList builds the route entries, and
 * then matching passes with widening tolerances tie terminals to route points, name segment ends,
 * classify each terminal as Clip or Connector, and fill WarningList. Result and WarningStringList
 * only read the state that construction left in TerminalObjects, RouteInfosList and WarningList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using INFITF;
using PARTITF;
using HybridShapeTypeLib;
using MECMOD;
using Newtonsoft.Json.Linq;
using KnowledgewareTypeLib;
using ProductStructureTypeLib;
using System.Windows.Forms;
using SPATypeLib;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    /// <summary>
    /// Holds the analysis state for one product document. It is built once through the constructor,
    /// which needs a running session, and is then queried through Result and WarningStringList.
    /// </summary>
    public class ElecBodyRouteInfo
    {
        /// <summary>
        /// One entry per visible leaf product that is not itself a route-carrying part, added in
        /// tree order. The matching passes set isRoutingUsed, ConnectedPoint, ConnectedPointName,
        /// MaxBoundaryLimit and TermialClipGbn on these same objects, and Result reads them back.
        /// This list is therefore the link between the geometry analysis and the JSON output.
        /// </summary>
        private List<ProdPartInfo> TerminalObjects = new List<ProdPartInfo>();

        /// <summary>
        /// One entry per leaf part whose geometry yielded at least one route branch.
        /// SetRouteInfoList appends to it, and each matching pass iterates it, pairing only
        /// terminals whose AssemName equals the entry's AssemName.
        /// </summary>
        private List<RouteInfoWithAssem> RouteInfosList = new List<RouteInfoWithAssem>();

        /// <summary>
        /// Problems found in the final check pass of the constructor. Entries are only appended and
        /// nothing in this class removes them.
        /// </summary>
        private List<String> WarningList = new List<string>();


        /// <summary>
        /// Wire rows supplied by the caller. The FROM_CONNECTOR and To_Connector values of each row
        /// are compared with terminal names. The constructor argument replaces this initializer, so
        /// passing null leaves the field null.
        /// </summary>
        private JArray WireListJson = new JArray();
        /// <summary>
        /// Connector metadata rows supplied by the caller. MergeConnectorList reads them for a
        /// vendor part number.
        /// </summary>
        private JArray ConnListJson = new JArray();
        /// <summary>
        /// Returns the list instance itself rather than a copy, so the caller and this object share
        /// later changes.
        /// </summary>
        public List<string> WarningStringList()
        {
            return WarningList;
        }
        /// <summary>
        /// Builds one JSON object per route assembly: AssemName, plus Content holding SegmentList,
        /// ConnectorList, ClipList and WireList. Segment node ids come from the route From/To
        /// names, and terminal node ids come from ConnectedPointName, so the ids in the lists line
        /// up. The method changes TerminalObjects before it serializes anything.
        /// </summary>
        public JArray Result()
        {

            // When the wire list is non-empty, a terminal named at neither end of any wire is
            // reclassified as Clip. This overrides the geometric decision made in the constructor,
            // and the value is stored on the terminal, so it also holds on later calls. Example:
            // wires A→B and A→C make terminal D a Clip. When the wire list is empty, this step is
            // skipped and the constructor's classification stands.
            if (WireListJson.Count > 0)
            {
                foreach (ProdPartInfo temp in TerminalObjects)
                {
                    bool existRoute = false;
                    foreach (JObject Wire in WireListJson)
                    {
                        // The two key spellings differ in letter case and must match the incoming
                        // rows exactly. A missing key gives null, and null simply fails both
                        // Equals tests.
                        string from = (string)Wire.GetValue("FROM_CONNECTOR");
                        string to = (string)Wire.GetValue("To_Connector");
                        if (temp.name.Equals(from) || temp.name.Equals(to))
                        {
 
                            existRoute = true;
                            break;
                        }
                    }
                    // Only terminals named in no wire are touched. A terminal that the constructor
                    // classed as Clip keeps that class here even if a wire names it.
                    if (!existRoute)
                        temp.TermialClipGbn = "Clip";

                }
            }



            // One output object is added per RouteInfosList entry, in list order.
            JArray result = new JArray();
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                JArray connArray = new JArray();
                JArray SegmentArray = new JArray();
                JArray ClipListArray = new JArray();
                // A separate array is built from the shared wire list. The removals below affect
                // only this assembly's output, and the next assembly starts again from the full
                // list.
                JArray wireArray = new JArray(WireListJson);
                JObject content = new JObject();

                // Keeps only wires with at least one end on a terminal of this assembly. After
                // RemoveAt the index steps back, so the element that slid into the freed slot is
                // tested too. Example: for wires [W1,W2,W3] with W2 removed at index 1, the index
                // returns to 0, advances to 1 and reaches W3.
                for (int wire_idx = 0; wire_idx < wireArray.Count; wire_idx++)
                {
                    JObject tempWire = (JObject)wireArray[wire_idx];
                    string from = (string)tempWire.GetValue("FROM_CONNECTOR");
                    string to = (string)tempWire.GetValue("To_Connector");
                    bool existTemp = false;
                    foreach (ProdPartInfo temp in this.TerminalObjects)
                    {
                        // Terminals of other assemblies are ignored here. A wire whose two ends
                        // lie in two different assemblies is therefore kept in both outputs.
                        if (temp.AssemName.Equals(routeInfoWithAssem.AssemName))
                        {
                            if (temp.name.Equals(from) || temp.name.Equals(to))
                            {
                                existTemp = true;
                                break;
                            }
                        }
                    }

                    // A wire is dropped when neither of its ends names a terminal of this
                    // assembly.
                    if (!existTemp)
                    {
                        wireArray.RemoveAt(wire_idx);
                        wire_idx--;
                    }
                }

                // Each route becomes one segment. A From or To name that was never resolved is
                // written as an empty string rather than null.
                foreach (RouteInfo routeInfo in routeInfoWithAssem.RouteInfos)
                {
                    JObject path = new JObject();
                    path.Add("fromNodeId", routeInfo.FromPointName == null ? "" : routeInfo.FromPointName);
                    path.Add("toNodeId", routeInfo.ToPointName == null ? "" : routeInfo.ToPointName);
                    try
                    {
                        // Length is stored as text with a millimetre suffix, so 116.385mm becomes
                        // 116.385. If the length is null or cannot be parsed, the exception is
                        // swallowed and the segment is written without a length key.
                        path.Add("length", double.Parse(routeInfo.Length.Replace("mm", "")));
                    }
                    catch (Exception e)
                    {
                    }
                    path.Add("name", routeInfo.name);
                    SegmentArray.Add(path);
                }

                // Terminals of this assembly become connector or clip entries, keyed by the node
                // id they were matched to.
                foreach (ProdPartInfo connInfo in this.TerminalObjects)
                {
                    if (routeInfoWithAssem.AssemName.Equals(connInfo.AssemName))
                    {
                        // A terminal that no matching pass connected is left out of both lists. It
                        // appears in WarningList instead.
                        if (connInfo.ConnectedPoint == null)
                            continue;
                        JObject conn = new JObject();
                        conn.Add("nodeId", connInfo.ConnectedPointName);
                        conn.Add("partNumber", connInfo.PartNumber);
                        // The class name is compared without regard to case. Clips carry their
                        // name under Name and connectors under connectorName, which
                        // MergeConnectorList reads back.
                        if (connInfo.TermialClipGbn.ToLower().Equals("clip"))
                        {
                            conn.Add("Name", connInfo.name);
                            ClipListArray.Add(conn);
                        }
                        else
                        {
                            conn.Add("connectorName", connInfo.name);
                            connArray.Add(conn);
                        }
                        
                    }

                }
                content.Add("SegmentList", SegmentArray);
                // Replaces the connector entries with the fixed key layout from
                // MergeConnectorList. The clip list is written as it was built.
                connArray = MergeConnectorList(connArray);
                content.Add("ConnectorList", connArray);

                content.Add("ClipList", ClipListArray);
                content.Add("WireList", wireArray);
                JObject reRoute = new JObject();
                reRoute.Add("AssemName", routeInfoWithAssem.AssemName);
                reRoute.Add("Content", content);
                // Each assembly object is written to the console before it is added to the result.
                Console.WriteLine(reRoute.ToString());
                result.Add(reRoute);
            }


            return result;
        }
        /// <summary>
        /// Returns a fixed sample parsed from a literal, independent of any model. Its top-level
        /// objects hold SegmentList, ConnectorList and WireList directly, without the AssemName and
        /// Content wrapper or the ClipList that Result produces. A consumer therefore cannot read
        /// both outputs the same way.
        /// </summary>
        public JArray ResultDemo()
        {
            string json = @"{""name"": ""Sample User"", ""age"": 30, ""city"": ""New York""}";

            json = @"
[
    {
      ""SegmentList"": [
        {
          ""fromNodeId"": ""Point.1"",
          ""toNodeId"": ""Point.5"",
          ""length"": 116.385,
          ""name"": ""ElecRouteBody.1""
        },
        {
          ""fromNodeId"": ""Point.5"",
          ""toNodeId"": ""Point.13"",
          ""length"": 191.486,
          ""name"": ""ElecRouteBody.2""
        },
        {
          ""fromNodeId"": ""Point.13"",
          ""toNodeId"": ""Point.14"",
          ""length"": 118.405,
          ""name"": ""ElecRouteBody.3""
        }
      ],
      ""ConnectorList"": [
        {
          ""nodeId"": ""Point.1"",
          ""partNumber"": ""MG643546"",
          ""Harness"": """",
          ""Series"": ""KET_090IIWP_10F_B"",
          ""QUARIREN Part Number"": """",
          ""Vendor Part Number"": ""MG643546"",
          ""connectorName"": ""MG645605(CLIP+MG635707)_KET_060_10M.1""
        },
        {
          ""nodeId"": ""Point.14"",
          ""partNumber"": ""MG622072"",
          ""Harness"": """",
          ""Series"": ""KET_DR_10P_F"",
          ""QUARIREN Part Number"": """",
          ""Vendor Part Number"": ""MG622072"",
          ""connectorName"": ""MG645605(CLIP+MG635707)_KET_060_10M.2""
        }
      ],
      ""WireList"": [
        {
          ""HARN"": """",
          ""Wire"": ""WIRE1"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""1"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""1"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE2"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""2"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""2"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE3"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""3"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""3"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE4"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""4"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""4"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE5"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""5"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""5"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE6"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""6"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""6"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE8"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""7"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""7"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE10"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""8"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""8"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE11"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""9"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""9"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE12"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG645605(CLIP+MG635707)_KET_060_10M.1"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""10"",
          ""T1"": """",
          ""To_Connector"": ""MG645605(CLIP+MG635707)_KET_060_10M.2"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""10"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        }
    
      ]
    },

    {
      ""SegmentList"": [
    

        {
          ""fromNodeId"": ""Point.15"",
          ""toNodeId"": ""Point.16"",
          ""length"": 132.087,
          ""name"": ""ElecRouteBody.1""
        },
        {
          ""fromNodeId"": ""Point.16"",
          ""toNodeId"": ""Point.17"",
          ""length"": 65.897,
          ""name"": ""ElecRouteBody.2""
        },
        {
          ""fromNodeId"": ""Point.18"",
          ""toNodeId"": ""Point.19"",
          ""length"": 734.957,
          ""name"": ""ElecRouteBody.3""
        }
      ],
      ""ConnectorList"": [
    
        {
          ""nodeId"": ""Point.15"",
          ""partNumber"": ""MG622072"",
          ""Harness"": """",
          ""Series"": ""KET_DR_10P_F"",
          ""QUARIREN Part Number"": """",
          ""Vendor Part Number"": ""MG622072"",
          ""connectorName"": ""MG655608(KET N060 10F).2""
        },
        {
          ""nodeId"": ""Point.19"",
          ""partNumber"": ""MG645206"",
          ""Harness"": """",
          ""Series"": ""KET_060110_10M_W_JC"",
          ""QUARIREN Part Number"": """",
          ""Vendor Part Number"": ""MG645206"",
          ""connectorName"": ""MG655608(KET N060 10F).3""
        }
      ],
      ""WireList"": [
    
        {
          ""HARN"": """",
          ""Wire"": ""WIRE13"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""1"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""1"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE14"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""2"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""2"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE15"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""3"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""3"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE16"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""4"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""4"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE17"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""5"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""5"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE18"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""6"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""6"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE19"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""7"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""7"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE20"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""8"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""8"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE21"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""9"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""9"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        },
        {
          ""HARN"": """",
          ""Wire"": ""WIRE22"",
          ""Item"": """",
          ""Wire Description"": """",
          ""SQUA"": """",
          ""AWG"": """",
          ""COL"": """",
          ""MAT"": """",
          ""FROM_CONNECTOR"": ""MG655608(KET N060 10F).2"",
          ""From_TYPE"": """",
          ""PIN_ID1"": ""10"",
          ""T1"": """",
          ""To_Connector"": ""MG655608(KET N060 10F).3"",
          ""To_TYPE"": """",
          ""PIN_ID2"": ""10"",
          ""T2"": """",
          ""APPCODE"": """",
          ""Pair"": """",
          ""WireType"": """",
          ""EMC_Class"": """"
        }
      ]
    }

]";
            // JArray.Parse throws if the literal is not a JSON array.
            JArray ret = JArray.Parse(json);
            return ret;
        }
        /// <summary>
        /// Rebuilds each connector entry with nodeId, partNumber, four metadata keys set to empty
        /// strings, and connectorName, in that order. It may then replace partNumber with a value
        /// from ConnListJson. When ConnListJson is empty, the model values pass through unchanged.
        /// </summary>
        private JArray MergeConnectorList(JArray catiaConnector)
        {
            JArray result = new JArray();
            // These keys are copied straight from the connector built from the model. partNumber
            // may be overwritten below.
            string[] copyKeys = new string[] { "nodeId", "partNumber" };
            // These keys are written empty so every merged entry has the same shape. Nothing in
            // this method fills them.
            string[] emptyKeys = new string[] { "Harness", "Series", "QUARIREN Part Number", "Vendor Part Number" };
            foreach (JObject connector in catiaConnector)
            {
                JObject merged = new JObject();
                foreach (string key in copyKeys)
                    merged.Add(key, connector.GetValue(key));
                foreach (string key in emptyKeys)
                    merged.Add(key, "");
                // connectorName is written before the lookup, so the name comparison below reads
                // it back from merged.
                merged.Add("connectorName", (string)connector.GetValue("connectorName"));
                string connectorName = (string)connector.GetValue("connectorName");
                foreach (JObject conn in ConnListJson)
                {
                    string mergedName = (string)merged.GetValue("connectorName");
                    // Both names compared here come from the same connector. When the name is not
                    // null, the first ConnListJson entry passes the test and is the one whose
                    // vendor part number is consulted, and the break ends the search.
                    if (connectorName.Equals(mergedName))
                    {
                        foreach (string key in copyKeys)
                        {
                            if (key.Equals("partNumber"))
                            {
                                JToken vendorPartNumber = conn.GetValue("Vendor Part Number");
                                // A vendor part number that is present and non-empty wins. A
                                // missing key or an empty string keeps the model's part number.
                                // Example: a blank vendor value with model part number X gives X.
                                merged[key] = !(vendorPartNumber == null || vendorPartNumber.ToString().Equals("")) ? vendorPartNumber : connector.GetValue(key);
                            }
                            else
                                merged[key] = connector.GetValue(key);
                        }
                        break;
                    }
                }
                // Entries are emitted in input order. Clip entries never pass through this method.
                result.Add(merged);
            }
            return result;
        }
        /// <summary>
        /// Builds a backslash-separated path by prefixing the name of each Reference ancestor. A
        /// reference named Point.1 under a parent named Set.1 gives Set.1\Point.1. If the input is
        /// not a Reference, the result is an empty string.
        /// </summary>
        private string GetFullPath(object shape)
        {
            INFITF.Reference reference = shape as INFITF.Reference;
            if (reference == null)
                return string.Empty;
            string path = reference.get_Name();
            // The walk stops at the first parent that is not a Reference, so containers of other
            // kinds never appear in the path.
            for (INFITF.Reference parent = reference.Parent as INFITF.Reference; parent != null; parent = parent.Parent as INFITF.Reference)
            {
                path = parent.get_Name() + "\\" + path;
            }
            return path;
        }
        /// <summary>
        /// Returns local coordinates for a tangent point, or the centre of gravity of a solid
        /// measured through the part's SPA workbench. Other shape types come back as zeros rather
        /// than null. So do solids whose measurement throws or whose product is not backed by a
        /// part. Null is returned only when a tangent point fails the cast to Point. Callers drop
        /// all-zero results, so zero acts as "not found".
        /// </summary>
        public double[] GetCoordnate(INFITF.AnyObject shape, Product product)
        {
            double[] coord = new double[3];
            // Type tests decide the branch. A plain point that is not a tangent point falls
            // through and yields zeros here.
            if (shape is HybridShapeTypeLib.HybridShapePointTangent)
            {
                HybridShapeTypeLib.Point point = shape as HybridShapeTypeLib.Point;
                if (point == null)
                    return null;
                // The COM call fills an object array, so three object slots are created, and each
                // value is unboxed as a double afterwards.
                Array position = Array.CreateInstance(typeof(Object), 3);
                point.GetCoordinates(position);
                coord[0] = (double)position.GetValue(0);
                coord[1] = (double)position.GetValue(1);
                coord[2] = (double)position.GetValue(2);
            }
            else if (shape is MECMOD.Solid)
            {
                // The measurement runs in the document that defines the product, so the centre of
                // gravity is in that part's own axes, not the assembly's.
                CATBaseDispatch tempDocument = product.ReferenceProduct.Parent;
                if (tempDocument is MECMOD.PartDocument)
                {
                    try
                    {
                        PartDocument partDoc = tempDocument as PartDocument;
                        Reference shapeRef = partDoc.Part.CreateReferenceFromObject(shape);
                        // Exceptions in this block are swallowed. coord keeps whatever slots were
                        // filled before the failure, which leaves zeros when nothing was read.
                        SPATypeLib.SPAWorkbench workbench = (SPATypeLib.SPAWorkbench)partDoc.GetWorkbench("SPAWorkbench");
                        SPATypeLib.Measurable measurable = workbench.GetMeasurable(shapeRef);
                        Array cog = Array.CreateInstance(typeof(object), 3);
                        measurable.GetCOG(cog);
                        coord[0] = (double)cog.GetValue(0);
                        coord[1] = (double)cog.GetValue(1);
                        coord[2] = (double)cog.GetValue(2);
                    }
                    catch
                    { }
                }
            }
            return coord;
        }
        /// <summary>
        /// Fills prodInfo.GeoPointList from shapes in each body, hybrid shapes attached to bodies,
        /// and shapes in each geometric set. Entries carry local coordinates and, in most branches,
        /// global coordinates. The list is used twice later: as the fallback when a publication
        /// cannot be positioned directly, and as the input to the boundary estimate in
        /// SetRouteInfoList.
        /// </summary>
        public void GetGeoObject(PartDocument prodPartDoc, ref ProdPartInfo prodInfo, Product product)
        {
            foreach (Body body in prodPartDoc.Part.Bodies)
            {
                foreach (Shape shape in body.Shapes)
                {
                    // Writes the terminal name, body name, shape name and COM type name to the
                    // console for each shape visited.
                    Console.WriteLine(" == GeoElements : " + prodInfo.name + " ," + body.get_Name() + ", " + shape.get_Name() + ", " + Microsoft.VisualBasic.Information.TypeName(shape));
                    double[] coord = GetCoordnate(shape, product);
                    if (coord != null)
                    {
                        PointInfo pointInfo = new PointInfo();
                        pointInfo.name = shape.get_Name();
                        pointInfo.bodyName = body.get_Name();
                        pointInfo.x = coord[0];
                        pointInfo.y = coord[1];
                        pointInfo.z = coord[2];
                        pointInfo.isExternal = false;
                        pointInfo.notSet = false;
                        pointInfo.shape = shape;
                        // The conversion applies one level of product position. Parent assemblies
                        // are not applied.
                        double[] globalCoord = TransformToGlobalCoordinates(product, pointInfo.x, pointInfo.y, pointInfo.z);
                        pointInfo.gx = globalCoord[0];
                        pointInfo.gy = globalCoord[1];
                        pointInfo.gz = globalCoord[2];
                        // A point exactly at the local origin is dropped. So is any shape that
                        // GetCoordnate reported as zeros because it could not position it.
                        if (pointInfo.x != 0 || pointInfo.y != 0 || pointInfo.z != 0)
                            prodInfo.GeoPointList.Add(pointInfo);
                    }
                }
                // Checked for null because a body may expose no hybrid shape collection.
                if (body.HybridShapes != null)
                {
                    foreach (HybridShape hybridShape in body.HybridShapes)
                    {
                        Console.WriteLine(" == GeoElements : " + prodInfo.name + " ," + body.get_Name() + ", " + hybridShape.get_Name() + ", " + Microsoft.VisualBasic.Information.TypeName(hybridShape));
                        double[] coord = GetCoordnate(hybridShape, product);
                        if (coord != null)
                        {
                            PointInfo pointInfo = new PointInfo();
                            pointInfo.name = hybridShape.get_Name();
                            pointInfo.bodyName = body.get_Name();
                            pointInfo.x = coord[0];
                            pointInfo.y = coord[1];
                            pointInfo.z = coord[2];
                            pointInfo.isExternal = false;
                            pointInfo.notSet = false;
                            pointInfo.shape = hybridShape;
                            double[] globalCoord = TransformToGlobalCoordinates(product, pointInfo.x, pointInfo.y, pointInfo.z);
                            pointInfo.gx = globalCoord[0];
                            pointInfo.gy = globalCoord[1];
                            pointInfo.gz = globalCoord[2];
                            if (pointInfo.x != 0 || pointInfo.y != 0 || pointInfo.z != 0)
                                prodInfo.GeoPointList.Add(pointInfo);
                        }
                    }
                }
            }
            // Geometric-set shapes are classified by COM type in a fixed order. The tangent-point
            // test comes before the plain point test, so a tangent point takes the earlier branch
            // and gets its global position from the product transform. Other points use a simple
            // offset sum.
            foreach (HybridBody hybridBody in prodPartDoc.Part.HybridBodies)
            {
                Console.WriteLine(prodInfo.name + " " + hybridBody.get_Name() + Microsoft.VisualBasic.Information.TypeName(hybridBody));
                if (hybridBody.HybridShapes != null)
                {
                    foreach (HybridShape hybridShape in hybridBody.HybridShapes)
                    {
                        Reference reference = hybridShape as Reference;
                        // Explicit surfaces add no point.
                        if (hybridShape is HybridShapeTypeLib.HybridShapeSurfaceExplicit)
                        {
                        }
                        else if (hybridShape is HybridShapeTypeLib.HybridShapePointTangent)
                        {
                            HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                            if (point == null)
                                continue;
                            Array position = Array.CreateInstance(typeof(Object), 3);
                            point.GetCoordinates(position);
                            PointInfo pointInfo = new PointInfo();
                            pointInfo.name = hybridShape.get_Name();
                            pointInfo.bodyName = hybridBody.get_Name();
                            pointInfo.x = (double)position.GetValue(0);
                            pointInfo.y = (double)position.GetValue(1);
                            pointInfo.z = (double)position.GetValue(2);
                            pointInfo.isExternal = false;
                            // reference is non-null only when the shape also implements Reference.
                            // Its name is then kept for matching against publications.
                            if (reference != null)
                                pointInfo.ReferecnceName = reference.get_Name();
                            pointInfo.notSet = false;
                            pointInfo.shape = hybridShape;
                            double[] globalCoord = TransformToGlobalCoordinates(product, pointInfo.x, pointInfo.y, pointInfo.z);
                            pointInfo.gx = globalCoord[0];
                            pointInfo.gy = globalCoord[1];
                            pointInfo.gz = globalCoord[2];
                            if (pointInfo.x != 0 || pointInfo.y != 0 || pointInfo.z != 0)
                                prodInfo.GeoPointList.Add(pointInfo);
                        }
                        else if (hybridShape is HybridShapeTypeLib.HybridShapeProject)
                        {
                            HybridShapeTypeLib.HybridShapeProject project = hybridShape as HybridShapeTypeLib.HybridShapeProject;
                            Reference elemToProject = project.ElemToProject;
                            Console.WriteLine(elemToProject.get_Name() + "," + elemToProject.DisplayName + ",   " + Microsoft.VisualBasic.Information.TypeName(elemToProject));
                            PointInfo pointInfo = new PointInfo();
                            pointInfo.ReferecnceName = elemToProject.DisplayName;
                            pointInfo.ReferenceDisplayName = elemToProject.DisplayName;
                            pointInfo.name = hybridShape.get_Name();
                            pointInfo.shape = hybridShape;
                            pointInfo.notSet = false;
                            // When GetObjectPosition returns null, x, y and z keep their defaults,
                            // but the entry is still added below.
                            PointInfo position = GetObjectPosition(prodPartDoc, hybridShape);
                            if (position != null)
                            {
                                pointInfo.x = position.x;
                                pointInfo.y = position.y;
                                pointInfo.z = position.z;
                            }
                            // The entry is added unconditionally, so a projection at the local
                            // origin still appears in GeoPointList.
                            prodInfo.GeoPointList.Add(pointInfo);
                        }
                        else if (hybridShape is HybridShapeTypeLib.Point)
                        {
                            HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                            if (point == null)
                                continue;
                            Array position = Array.CreateInstance(typeof(Object), 3);
                            point.GetCoordinates(position);
                            PointInfo pointInfo = new PointInfo();
                            pointInfo.name = hybridShape.get_Name();
                            pointInfo.bodyName = hybridBody.get_Name();
                            pointInfo.x = (double)position.GetValue(0);
                            pointInfo.y = (double)position.GetValue(1);
                            pointInfo.z = (double)position.GetValue(2);
                            pointInfo.isExternal = false;
                            if (reference != null)
                                pointInfo.ReferecnceName = reference.get_Name();
                            pointInfo.notSet = false;
                            pointInfo.shape = hybridShape;
                            // The global position here is local plus the product translation, with
                            // no rotation. Local (10,0,0) in a product translated to (100,50,0)
                            // gives (110,50,0).
                            pointInfo.gx = pointInfo.x + prodInfo.x;
                            pointInfo.gy = pointInfo.y + prodInfo.y;
                            pointInfo.gz = pointInfo.z + prodInfo.z;
                            if (pointInfo.x != 0 || pointInfo.y != 0 || pointInfo.z != 0)
                                prodInfo.GeoPointList.Add(pointInfo);
                        }
                        else
                        {
                            // Tangency lines are skipped outright.
                            if (hybridShape is HybridShapeTypeLib.HybridShapeLineTangency)
                                continue;
                            if (hybridShape is HybridShapeTypeLib.HybridShapeExtrude)
                            {
                                HybridShapeTypeLib.HybridShapeExtrude extrude = hybridShape as HybridShapeTypeLib.HybridShapeExtrude;
                                reference = extrude.ExtrudedObject;
                                Console.WriteLine(reference.get_Name() + ",   " + reference.DisplayName + "  ");
                                INFITF.AnyObject extrudedObject = prodPartDoc.Part.FindObjectByName(reference.DisplayName);
                            }
                            else if (hybridShape is HybridShapeTypeLib.HybridShapeCurveExplicit)
                            {
                                HybridShapeTypeLib.HybridShapeCurveExplicit curve = hybridShape as HybridShapeTypeLib.HybridShapeCurveExplicit;
                                SPATypeLib.SPAWorkbench workbench = (SPATypeLib.SPAWorkbench)prodPartDoc.GetWorkbench("SPAWorkbench");
                                Reference curveRef = prodPartDoc.Part.CreateReferenceFromObject(curve);
                                SPATypeLib.Measurable measurable = workbench.GetMeasurable(curveRef);
                            }
                            else
                            {
                                Console.WriteLine(hybridShape.get_Name() + ",   " + Microsoft.VisualBasic.Information.TypeName(hybridShape));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Finds the first leaf product whose name equals one of the path segments. It then looks
        /// up the last segment as an object in that leaf's part and returns its local position via
        /// GetObjectPosition. It returns null when no leaf matches or the matched leaf is not
        /// backed by a part.
        /// </summary>
        private PointInfo FindCoordFromProdAndName(Product rootProd, string fullName, List<Product> leafprodList, string[] splitedArr)
        {
            Product foundProd = null;
            string parentName = null;
            string objectName = null;
            foreach (Product leafProd in leafprodList)
            {
                string leafName = leafProd.get_Name();
                foreach (string splited in splitedArr)
                {
                    if (splited.Equals(leafName))
                    {
                        foundProd = leafProd;
                        // The last two entries are read by index, so splitedArr needs at least two
                        // entries once a leaf matches.
                        parentName = splitedArr[splitedArr.Length - 2];
                        objectName = splitedArr[splitedArr.Length - 1];
                        break;
                    }
                }
                if (foundProd != null)
                    break;
            }
            Console.WriteLine("1            " + (foundProd != null ? foundProd.get_Name() : "") + ",   " + Microsoft.VisualBasic.Information.TypeName(rootProd.Parent) + ",");
            // The lookup in the root document only writes to the console and does not affect the
            // returned value.
            if (rootProd.ReferenceProduct.Parent is PartDocument)
            {
                PartDocument rootDoc = rootProd.ReferenceProduct.Parent as PartDocument;
                INFITF.AnyObject rootObject = rootDoc.Part.FindObjectByName(fullName);
                if (rootObject != null)
                    Console.WriteLine("test");
            }
            // Only a matched leaf backed by a part is searched. The position returned is in that
            // leaf's local axes.
            if (foundProd != null && foundProd.ReferenceProduct.Parent is PartDocument)
            {
                PartDocument partDoc = foundProd.ReferenceProduct.Parent as PartDocument;
                INFITF.AnyObject targetObject = partDoc.Part.FindObjectByName(objectName);
                Console.WriteLine("1            " + targetObject.get_Name() + ",   " + Microsoft.VisualBasic.Information.TypeName(targetObject) + ",");
                return GetObjectPosition(partDoc, targetObject);
            }
            return null;
        }
        /// <summary>
        /// Returns a PointInfo with local coordinates for supported types: points, tangent points,
        /// plane origins, 2D points and projections. Projections recurse to the projected element,
        /// found by display name. Splines, direction lines, tangent or offset planes, 2D lines and
        /// unknown types give null, which callers treat as "use another source".
        /// </summary>
        private PointInfo GetObjectPosition(PartDocument partDoc, INFITF.AnyObject shapeObject)
        {
            Array position = Array.CreateInstance(typeof(Object), 3);
            // The generic point test runs first, so the tangent-point branch further down handles
            // only objects that do not pass it.
            if (shapeObject is HybridShapeTypeLib.Point)
            {
                HybridShapeTypeLib.Point point = shapeObject as HybridShapeTypeLib.Point;
                if (point == null)
                    return null;
                point.GetCoordinates(position);
                PointInfo pointInfo = new PointInfo();
                pointInfo.name = shapeObject.get_Name();
                pointInfo.x = (double)position.GetValue(0);
                pointInfo.y = (double)position.GetValue(1);
                pointInfo.z = (double)position.GetValue(2);
                pointInfo.isExternal = false;
                pointInfo.notSet = false;
                return pointInfo;
            }
            else if (shapeObject is HybridShapeTypeLib.HybridShapeSpline)
            {
                HybridShapeTypeLib.HybridShapeSpline splinedata = shapeObject as HybridShapeTypeLib.HybridShapeSpline;
                int lastpoint_idx = splinedata.GetNbControlPoint();
                Reference temp_reference = splinedata.GetPoint(lastpoint_idx);
                try
                {
                    for (int cp_idx = 1; cp_idx <= lastpoint_idx; cp_idx++)
                    {
                        temp_reference = splinedata.GetPoint(cp_idx);
                        PointInfo pointInfo = new PointInfo();
                        pointInfo.name = temp_reference.DisplayName;
                        pointInfo.notSet = true;
                    }
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message.ToString());
                }
                return null;
            }
            else if (shapeObject is HybridShapeTypeLib.HybridShapePointTangent)
            {
                HybridShapeTypeLib.HybridShapePointTangent point = shapeObject as HybridShapeTypeLib.HybridShapePointTangent;
                point.GetCoordinates(position);
                PointInfo pointInfo = new PointInfo();
                pointInfo.name = shapeObject.get_Name();
                pointInfo.x = (double)position.GetValue(0);
                pointInfo.y = (double)position.GetValue(1);
                pointInfo.z = (double)position.GetValue(2);
                pointInfo.isExternal = false;
                pointInfo.notSet = false;
                return pointInfo;
            }
            else if (shapeObject is HybridShapeTypeLib.HybridShapeLinePtDir)
            {
            }
            else if (shapeObject is HybridShapeTypeLib.Plane)
            {
                HybridShapeTypeLib.Plane plane = shapeObject as HybridShapeTypeLib.Plane;
                plane.GetOrigin(position);
                PointInfo pointInfo = new PointInfo();
                pointInfo.name = shapeObject.get_Name();
                pointInfo.x = (double)position.GetValue(0);
                pointInfo.y = (double)position.GetValue(1);
                pointInfo.z = (double)position.GetValue(2);
                pointInfo.isExternal = false;
                pointInfo.notSet = false;
                return pointInfo;
            }
            else if (shapeObject is HybridShapeTypeLib.HybridShapePlaneTangent || shapeObject is HybridShapeTypeLib.HybridShapePlaneOffset || shapeObject is MECMOD.Line2D)
            {
            }
            else if (shapeObject is MECMOD.Point2D)
            {
                MECMOD.Point2D point2D = shapeObject as MECMOD.Point2D;
                // A 2D point gives sketch coordinates only. z keeps its default, and no
                // sketch-to-part transform is applied.
                point2D.GetCoordinates(position);
                PointInfo pointInfo = new PointInfo();
                pointInfo.name = shapeObject.get_Name();
                pointInfo.x = (double)position.GetValue(0);
                pointInfo.y = (double)position.GetValue(1);
                pointInfo.isExternal = false;
                pointInfo.notSet = false;
                return pointInfo;
            }
            else if (shapeObject is HybridShapeTypeLib.HybridShapeProject)
            {
                HybridShapeTypeLib.HybridShapeProject project = shapeObject as HybridShapeTypeLib.HybridShapeProject;
                Reference elemToProject = project.ElemToProject;
                Console.WriteLine(elemToProject.get_Name() + "," + elemToProject.DisplayName + ",   " + Microsoft.VisualBasic.Information.TypeName(elemToProject));
                PointInfo pointInfo = new PointInfo();
                pointInfo.ReferecnceName = elemToProject.DisplayName;
                pointInfo.ReferenceDisplayName = elemToProject.DisplayName;
                pointInfo.name = project.get_Name();
                pointInfo.shape = shapeObject as HybridShapeTypeLib.HybridShapeProject;
                // The projected element is looked up by display name in the same part.
                INFITF.AnyObject projectedObject = partDoc.Part.FindObjectByName(elemToProject.DisplayName);
                if (projectedObject != null)
                {
                    // Recursion continues only while the projected element is itself a projection.
                    // If it resolves to an unsupported type, this projection also yields null.
                    PointInfo projectedPoint = GetObjectPosition(partDoc, projectedObject);
                    if (projectedPoint != null)
                    {
                        pointInfo.x = projectedPoint.x;
                        pointInfo.y = projectedPoint.y;
                        pointInfo.z = projectedPoint.z;
                        pointInfo.isExternal = false;
                        pointInfo.notSet = false;
                        return pointInfo;
                    }
                }
            }
            else
            {
                Console.WriteLine("ttt");
            }
            return null;
        }
        /// <summary>
        /// Performs the full analysis. It needs a running session whose active document is a
        /// product document; otherwise it throws ApplicationException or leaves both lists empty.
        /// Terminals are collected before routes because SetRouteInfoList updates the terminal
        /// matching each product. The matching passes need both lists complete, and a terminal
        /// matched by an earlier pass is skipped by later ones.
        /// </summary>
        public ElecBodyRouteInfo(JArray WireListJson, JArray ConnListJson)
        {
            this.WireListJson = WireListJson;
            this.ConnListJson = ConnListJson;

            INFITF.Application CATIA = null;
            // finds catia application on object table
            try
            {
                // Looks up the session by ProgID in the running object table. Any failure,
                // including no running session, is rethrown as ApplicationException with a fixed
                // message.
                CATIA = RunningObjects.GetActiveObject("CATIA.Application") as INFITF.Application;
            }
            catch
            {
                throw new System.ApplicationException("CATIA is not running.");
            }
            // Docs is read from the session but is not used further in this constructor.
            Documents Docs = CATIA.Documents;

            List<Product> ProductList = new List<Product>();

            // If the active document is not a product document, for example a lone part, this
            // gives null and collection is skipped. The later passes then run over empty lists,
            // and Result returns an empty array.
            ProductDocument productDocument =
                CATIA.ActiveDocument as ProductStructureTypeLib.ProductDocument;

            if (productDocument != null)
            {
                ProductStructureTypeLib.Products products = productDocument.Product.Products;
                // Collects visible leaf products depth-first. A hidden product cuts off its whole
                // subtree.
                m(productDocument, productDocument.Product, ProductList);

                foreach (Product prod in ProductList)
                {
                    List<String> publicationList = PubcationList(prod);
                    // The first twelve slots receive the product position. Entries 0 to 8 are the
                    // 3x3 orientation matrix, read row-wise by the transform helpers, and entries
                    // 9 to 11 are the translation.
                    Array partPosition = Array.CreateInstance(typeof(Object), 16);
                    prod.Position.GetComponents(partPosition);

                    ProdPartInfo prodPartInfo = new ProdPartInfo();
                    prodPartInfo.prodName = prod.get_Name();
                    if (prod.ReferenceProduct != null)
                        prodPartInfo.fullName = prod.ReferenceProduct.get_Name();
                    // The terminal's reference position starts as the product translation in its
                    // parent's axes. SetRouteInfoList may later replace it with a measured centre.
                    prodPartInfo.x = (double)partPosition.GetValue(9);
                    prodPartInfo.y = (double)partPosition.GetValue(10);
                    prodPartInfo.z = (double)partPosition.GetValue(11);
                    double[] oriPoint = new double[3];
                    double[] angle = new double[3];
                    double[] axis = new double[3];
                    // oriPoint, angle and axis receive matrix entries 0 to 2, 3 to 5 and 6 to 8,
                    // three consecutive components each.
                    oriPoint[0] = (double)partPosition.GetValue(0);
                    oriPoint[1] = (double)partPosition.GetValue(1);
                    oriPoint[2] = (double)partPosition.GetValue(2);
                    prodPartInfo.oriPoint = oriPoint;
                    angle[0] = (double)partPosition.GetValue(3);
                    angle[1] = (double)partPosition.GetValue(4);
                    angle[2] = (double)partPosition.GetValue(5);
                    prodPartInfo.angle = angle;
                    axis[0] = (double)partPosition.GetValue(6);
                    axis[1] = (double)partPosition.GetValue(7);
                    axis[2] = (double)partPosition.GetValue(8);
                    prodPartInfo.axis = axis;
                    // The part number is written later as partNumber in the connector and clip
                    // entries of Result.
                    prodPartInfo.PartNumber = prod.get_PartNumber();

                    prodPartInfo.publicationList = publicationList;
                    CATBaseDispatch tempDocument = prod.ReferenceProduct.Parent;

                    // Only parts get geometry and publication points. A leaf backed by another
                    // kind of document is still added as a terminal, with its position only.
                    if (tempDocument is MECMOD.PartDocument)
                    {
                        PartDocument partDoc = tempDocument as PartDocument;

                        // Runs before the route-carrier check, so GeoPointList is filled for every
                        // part leaf.
                        GetGeoObject(partDoc, ref prodPartInfo,prod);

                        bool isCreatedSampleBody = checkExisitsElecRouteBody(partDoc);
                        bool isCreatedRibBody = checkExisitsRib(partDoc);
                        // continue moves to the next product, so a part holding an ElecRouteBody
                        // set or a Rib is not added to TerminalObjects. Such parts are handled as
                        // route carriers by SetRouteInfoList in the next loop.
                        if (isCreatedSampleBody || isCreatedRibBody)
                            continue;

                        ProductStructureTypeLib.Publications publications = prod.Publications;

                        foreach (string publication in prodPartInfo.publicationList)
                        {

                            // Publications is a one-based collection. Each stored publication name
                            // is compared with the display name of each item's valuation.
                            for (int pub_idx = 1; pub_idx <= publications.Count; pub_idx++)
                            {
                                ProductStructureTypeLib.Publication tempPubItem = publications.Item(pub_idx);
                                INFITF.Reference tempValue = tempPubItem.Valuation as INFITF.Reference;

                                if (publication.Equals(tempValue.DisplayName))
                                {
                                    // The display name is split on either slash and empty pieces
                                    // are dropped. For A\B/C the object name is C.
                                    string[] paths = publication.Split(new char[] { '\\', '/' },
                                        StringSplitOptions.RemoveEmptyEntries);
                                    if (paths.Length == 0)
                                        continue;
                                    PartDocument tempProdDoc = prod.ReferenceProduct.Parent as PartDocument;
                                    // The object is looked up by its last path segment inside this
                                    // part only.
                                    INFITF.AnyObject targetObject =  partDoc.Part.FindObjectByName(paths[paths.Length - 1]);

                               

                                    if(targetObject != null)
                                    {
                                        // An object that can be positioned directly gets global
                                        // coordinates and the publication's reference attached.
                                        PointInfo point = GetObjectPosition(partDoc, targetObject);

                                        if (point != null)
                                        {
                                            // This is a one-level transform that returns null if
                                            // reading the position throws. In that case the global
                                            // fields keep their defaults.
                                            double[] gobalCoord = TransformToGlobalCoordinates(prod, point.x, point.y, point.z);
                                            if (gobalCoord != null)
                                            {
                                                point.gx = gobalCoord[0];
                                                point.gy = gobalCoord[1];
                                                point.gz = gobalCoord[2];
                                            }

                                            point.ReferecnceName = tempValue.get_Name();
                                            point.reference = tempValue;
                                            point.ReferenceDisplayName = tempValue.DisplayName;

                                     
                                            prodPartInfo.PublicationPointList.Add(point);
                                        }
                                        else
                                        {
                                            // Otherwise the first GeoPointList entry with the same
                                            // name is reused, which covers solids positioned by
                                            // centre of gravity in GetGeoObject. If no entry
                                            // matches, the publication adds nothing.
                                            foreach (PointInfo geopoint in prodPartInfo.GeoPointList)
                                            {
                                                if (geopoint.name.Equals(paths[paths.Length - 1]))
                                                {
                                                    geopoint.reference = tempValue;
                                                    geopoint.ReferenceDisplayName = tempValue.DisplayName;
                                                    prodPartInfo.PublicationPointList.Add(geopoint);
                                                    break;
                                                }
                                            }
                                        }

                              
                                    }

                                }
                            }
                        }
 

                    }


                    // AssemName is the assembly that holds the leaf (leaf -> Products -> Product).
                    Product nextParent = (prod.Parent as Products).Parent as Product;
                    // The terminal is added after AssemName is set. The matching passes compare
                    // this name with each route entry's AssemName, so terminals and routes pair
                    // only within the same parent assembly.
                    prodPartInfo.AssemName = nextParent.get_Name();
                    TerminalObjects.Add(prodPartInfo);
                    /* Routing이 들어가는 객체 , 즉 Product들 의 Publications list */
                }



                // Every collected leaf is offered to SetRouteInfoList, including the
                // route-carrying parts skipped above. For terminal parts it also sets
                // MaxBoundaryLimit and may move the terminal's position. Parts without route
                // geometry add no route entry.
                for (int product_idx = 0; product_idx < ProductList.Count; product_idx++)
                {
                    Product prod = ProductList[product_idx];
                    bool existsElecRouteBody = false;
                    CATBaseDispatch tempDocument = prod.ReferenceProduct.Parent;
                    if (tempDocument is MECMOD.PartDocument)
                    {
                        PartDocument partDoc = tempDocument as PartDocument;

                        existsElecRouteBody = checkExisitsElecRouteBody(partDoc);

                        Product nextParent = (prod.Parent as Products).Parent as Product;
                        string assemName = "";
                        if(nextParent != null)
                            assemName = nextParent.get_Name();
                        // A leaf whose parent's parent is not a Product gets an empty assembly
                        // name, which matches no terminal's AssemName.
                        SetRouteInfoList(partDoc, assemName, prod);
                    }
                }
                /* product list 에 ElecRouteBody 객체 있으면 각 객체 마다 
                 * RouteInfoList에 원소(RouteInfo)추가 */
            }

            // MaxBoundaryLimit is raised, never lowered, to the largest absolute local coordinate
            // among the terminal's publication points, rounded to 4 places. Example: points
            // (3,-12.5,4) and (20,1,1) give 20 when the previous value is below that.
            foreach(ProdPartInfo prodTemp in TerminalObjects)
            {
                foreach(PointInfo point in prodTemp.PublicationPointList )
                {
                    double temp = Math.Abs(point.x) > Math.Abs(point.y) ? Math.Abs(point.x) : Math.Abs(point.y);
                    double temp2 = temp > Math.Abs(point.z) ? temp : Math.Abs(point.z);
                    temp2 = Math.Round(temp2, 4);
                    if (temp2 > prodTemp.MaxBoundaryLimit)
                    {
                        prodTemp.MaxBoundaryLimit = temp2;
                    }
                }
            }

            /* MaxBoundaryLimit 정의 */

            Console.WriteLine("====");
            // Pass 1 matches a route point whose coordinates equal the terminal position exactly.
            // Each pass skips terminals already matched and considers only routes of the
            // terminal's own assembly. In this pass the first hit in route and point order wins.
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            // Exact double comparison: values that differ in the last bit do not
                            // match here and fall through to later passes.
                            if (routePoint.x == connInfo.x && routePoint.y == connInfo.y && routePoint.z == connInfo.z)
                            {
                                Console.WriteLine(connInfo.name + " connected   1");
                                connInfo.isRoutingUsed = true;
                                connInfo.ConnectedPoint = routePoint;
                                // The link is recorded on both sides. Nothing prevents one route
                                // point from collecting several terminals.
                                routePoint.connectedTerminal.Add(connInfo);
                                break;
                            }
                        }
                        if (connInfo.isRoutingUsed)
                            break;
                    }


                }
            }//Routing end point에 acis ptaxis가 존재할때 접속되어 있는 Routing의 endpoint 찾기
            // Pass 2 matches a route point equal to the terminal position plus a publication
            // point's local offset, with no rotation applied. Example: a terminal at (100,0,0)
            // with publication (5,2,0) matches a route point at (105,2,0).
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            foreach (PointInfo connPoint in connInfo.PublicationPointList)
                            {
                                // Exact double comparison again. The sum is formed before
                                // comparing, so rounding in the addition can prevent a match.
                                if (routePoint.x == (connInfo.x + connPoint.x) && routePoint.y == (connInfo.y + connPoint.y) && routePoint.z == (connInfo.z + connPoint.z))
                                {
                                    Console.WriteLine(connInfo.name + " connected   2");
                                    connInfo.isRoutingUsed = true;
                                    connInfo.ConnectedPoint = routePoint;
                                    routePoint.connectedTerminal.Add(connInfo);
                                    break;
                                }
                            }
                            if (connInfo.isRoutingUsed)
                                break;
                        }
                        if (connInfo.isRoutingUsed)
                            break;
                    }
                }
            }//Routing 접속 point에 산출된 값에 일치하는 Routing Point있는지 확인

            /*  part list에 publication값 연산후 일치하는지 확인   findObject : geocontatct translation */
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Pass 3 matches a route point equal to a publication point's global position
                // after both are rounded to 3 decimals. Example: 12.3454 and 12.3449 both round to
                // 12.345 and match.
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            foreach (PointInfo connPoint in connInfo.PublicationPointList)
                            {
                                if (Math.Round(routePoint.x,3) == Math.Round(connPoint.gx,3) && Math.Round(routePoint.y,3) == Math.Round(connPoint.gy,3) && Math.Round(routePoint.z,3) == Math.Round(connPoint.gz,3))
                                {
                                    Console.WriteLine(connInfo.name + " connected   3");
                                    connInfo.isRoutingUsed = true;
                                    connInfo.ConnectedPoint = routePoint;
                                    routePoint.connectedTerminal.Add(connInfo);
                                    break;
                                }
                            }
                            if (connInfo.isRoutingUsed)
                                break;
                        }
                        if (connInfo.isRoutingUsed)
                            break;
                    }
                }
            }//Routing 접속 point에 산출된 값에  X,Y,Z 기준 일치하는 Routing Point있는지 확인

            // Pass 3_2 compares distances from the terminal position, not positions. A route point
            // matches when its distance from the terminal equals the publication point's distance
            // within 0.005. Any route point on that sphere qualifies, so the first one in
            // iteration order wins. Example: a publication 10 away and a route point 10.004 away
            // match.
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            foreach (PointInfo connPoint in connInfo.PublicationPointList)
                            {
                                double connPoint2DLength = Math.Sqrt(Math.Pow(Math.Round(connInfo.x, 3) - connPoint.gx, 2) + Math.Pow(Math.Round(connInfo.y, 3) - connPoint.gy, 2) + Math.Pow(Math.Round(connInfo.z, 3) - connPoint.gz, 2)); //커넥터 Point <==> 2D 가상 커넥터 포인트의 길이
                                double routePoint2DLength = Math.Sqrt(Math.Pow(Math.Round(connInfo.x, 3) - Math.Round(routePoint.x, 3), 2) + Math.Pow(Math.Round(connInfo.y, 3) - Math.Round(routePoint.y, 3), 2) + Math.Pow(Math.Round(connInfo.z, 3) - Math.Round(routePoint.z, 3), 2)); //커넥터 Point <==> 라우팅 포인트 간 길이
                                // The difference is rounded to 3 decimals before the tolerance
                                // test, so 0.0054 becomes 0.005 and passes, while 0.0056 becomes
                                // 0.006 and fails.
                                if (Math.Abs(Math.Round(connPoint2DLength - routePoint2DLength, 3)) <= 0.005)
                                {
                                    Console.WriteLine(connInfo.name + " connected   3_2");
                                    connInfo.isRoutingUsed = true;
                                    connInfo.ConnectedPoint = routePoint;
                                    routePoint.connectedTerminal.Add(connInfo);
                                    break;
                                }
                            }
                            if (connInfo.isRoutingUsed)
                                break;
                        }
                        if (connInfo.isRoutingUsed)
                            break;
                    }
                }
            }//2D 가상 커넥터 Point <==> 커넥터 Point 간 길이와 2D 가상 커넥터 Point <==> 라우팅 Fst,Lst Point 간 길이 값이 같은 fst Point나 Lst Point를 찾기

            // Pass 3_3 uses the same distance comparison with a tolerance of 1, but it collects
            // all candidates and picks the one nearest the terminal position by straight-line
            // distance. A route point can enter the list once per publication point; the
            // duplicates do not change the choice.
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;
                    List<PointInfo> pointInfoList = new List<PointInfo>();

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            foreach (PointInfo connPoint in connInfo.PublicationPointList)
                            {
                                double connPoint2DLength = Math.Sqrt(Math.Pow(Math.Round(connInfo.x, 3) - connPoint.gx, 2) + Math.Pow(Math.Round(connInfo.y, 3) - connPoint.gy, 2) + Math.Pow(Math.Round(connInfo.z, 3) - connPoint.gz, 2)); //커넥터 Point <==> 2D 가상 커넥터 포인트의 길이
                                double routePoint2DLength = Math.Sqrt(Math.Pow(Math.Round(connInfo.x, 3) - Math.Round(routePoint.x, 3), 2) + Math.Pow(Math.Round(connInfo.y, 3) - Math.Round(routePoint.y, 3), 2) + Math.Pow(Math.Round(connInfo.z, 3) - Math.Round(routePoint.z, 3), 2)); //커넥터 Point <==> 라우팅 포인트 간 길이
                                if (Math.Abs(Math.Round(connPoint2DLength - routePoint2DLength, 3)) <= 1)
                                {
                                    pointInfoList.Add(routePoint);

                                }
                            }
                        }
                    }

                    // A pt_length of -1 means no candidate has been taken yet. Real distances are
                    // never negative, so -1 cannot be mistaken for one.
                    PointInfo closestPoint = null;
                    double pt_length = -1;
                    foreach (PointInfo tempPoint in pointInfoList)
                    {
                        if (pt_length == -1)
                        {
                            closestPoint = tempPoint;
                            pt_length = Math.Sqrt(Math.Pow(connInfo.x - tempPoint.x, 2) + Math.Pow(connInfo.y - tempPoint.y, 2) + Math.Pow(connInfo.z - tempPoint.z, 2));
                        }
                        else
                        {
                            double temp = Math.Sqrt(Math.Pow(connInfo.x - tempPoint.x, 2) + Math.Pow(connInfo.y - tempPoint.y, 2) + Math.Pow(connInfo.z - tempPoint.z, 2));
                            if (temp < pt_length)
                            {
                                pt_length = temp;
                                closestPoint = tempPoint;
                            }
                        }
                    }
                    if (closestPoint != null)
                    {
                        connInfo.isRoutingUsed = true;
                        connInfo.ConnectedPoint = closestPoint;
                        closestPoint.connectedTerminal.Add(connInfo);
                        Console.WriteLine(connInfo.name + " connected   3_3");
                    }
                    


                }
            }//2D 가상 커넥터 Point <==> 라우팅 포인트 간 길이 값이 1 보다 작은 포인트가 2개이상인 경우 커넥터 Point <==> 라우팅 Fst,Lst Point 간 길이 중 가장 가까운 값을 찾기
            

            // Pass 4 uses a box of half-width MaxBoundaryLimit + 1 on each axis around the
            // terminal position, and the nearest candidate by straight-line distance wins.
            // Example: with a limit of 20, an offset of (21,0,-5) qualifies and (21.2,0,0) does
            // not.
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;
                    List<PointInfo> pointInfoList = new List<PointInfo>();

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            if (Math.Round(Math.Abs(routePoint.x - connInfo.x),3) <= connInfo.MaxBoundaryLimit + 1 &&
                            Math.Round(Math.Abs(routePoint.y - connInfo.y),3) <= connInfo.MaxBoundaryLimit + 1 && 
                            Math.Round(Math.Abs(routePoint.z - connInfo.z),3) <= connInfo.MaxBoundaryLimit + 1)
                            {
                                pointInfoList.Add(routePoint);
                            }
                        }
                    }

                    PointInfo closestPoint = null;
                    double pt_length = -1;
                    foreach (PointInfo tempPoint in pointInfoList)
                    {
                        if (pt_length == -1)
                        {
                            closestPoint = tempPoint;
                            pt_length = Math.Sqrt(Math.Pow(connInfo.x - tempPoint.x, 2) + Math.Pow(connInfo.y - tempPoint.y, 2) + Math.Pow(connInfo.z - tempPoint.z, 2));
                        }
                        else
                        {
                            double temp = Math.Sqrt(Math.Pow(connInfo.x - tempPoint.x, 2) + Math.Pow(connInfo.y - tempPoint.y, 2) + Math.Pow(connInfo.z - tempPoint.z, 2));
                            if (temp < pt_length)
                            {
                                pt_length = temp;
                                closestPoint = tempPoint;
                            }
                        }
                    }
                    if (closestPoint != null)
                    {

                        connInfo.isRoutingUsed = true;
                        connInfo.ConnectedPoint = closestPoint;
                        closestPoint.connectedTerminal.Add(connInfo);
                        Console.WriteLine(connInfo.name + " connected   4");
                    }


                }
            }
            //모든 Routing Point 와 X,Y,Z 값 기준(오차 MaxBoundaryLimit)으로 가장가까운 포인트 찾기
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Pass 5 uses a box around a publication point's global position. Its half-width
                // is that point's largest absolute local coordinate plus MaxBoundaryLimit rounded
                // to an integer, and candidates are ranked by Manhattan distance to the terminal
                // position. Example: local (3,-8,2) with a limit of 20.4 gives a half-width of 28.
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;
                    List<PointInfo> pointInfoList = new List<PointInfo>();

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            foreach (PointInfo connPoint in connInfo.PublicationPointList)
                            {
                                double temp = Math.Abs(connPoint.x) > Math.Abs(connPoint.y) ? Math.Abs(connPoint.x) : Math.Abs(connPoint.y);
                                double tempBoundary = temp > Math.Abs(connPoint.z) ? temp : Math.Abs(connPoint.z);
                                tempBoundary = tempBoundary + Math.Abs(Math.Round(connInfo.MaxBoundaryLimit));


                                double cx = connPoint.gx;
                                double cy = connPoint.gy;
                                double cz = connPoint.gz;

                                double pointToPointLength = Math.Sqrt(Math.Pow(cx - routePoint.x, 2) + Math.Pow(cy - routePoint.y, 2) + Math.Pow(cz - routePoint.z, 2));//커넥터 Point <==> 라우팅 포인트 간 길이

                                if (Math.Round(Math.Abs(routePoint.x - connPoint.gx), 3) <= tempBoundary &&
                                    Math.Round(Math.Abs(routePoint.y - connPoint.gy), 3) <= tempBoundary &&
                                    Math.Round(Math.Abs(routePoint.z - connPoint.gz), 3) <= tempBoundary
                                    )
                                {
                                    pointInfoList.Add(routePoint);
                                }
                            }
                        }
                    }

                    PointInfo closestPoint = null;
                    double pt_length = -1;
                    foreach (PointInfo tempPoint in pointInfoList)
                    {
                        if (pt_length == -1)
                        {
                            closestPoint = tempPoint;
                            // Ranking from this pass on uses Manhattan distance rather than
                            // straight-line distance, so a diagonal offset counts as farther than
                            // a straight one of the same length.
                            pt_length = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                        }
                        else
                        {
                            double temp = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                            if (temp < pt_length)
                            {
                                pt_length = temp;
                                closestPoint = tempPoint;
                            }
                        }
                    }
                    if (closestPoint != null)
                    {
                        connInfo.isRoutingUsed = true;
                        connInfo.ConnectedPoint = closestPoint;
                        closestPoint.connectedTerminal.Add(connInfo);
                        Console.WriteLine(connInfo.name + " connected   5");
                    }


                }
            }
            //모든 Routing Point 와 X,Y,Z 값 기준(오차 Publication 2D Point(Global)->X,Y,Z 값(Global) + Route MaxBoundaryLimit(Local))으로 가장가까운 포인트 찾기


            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Pass 6 uses the same half-width as pass 5, but the box is centred on the
                // terminal position instead of the publication's global position.
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;
                    List<PointInfo> pointInfoList = new List<PointInfo>();

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            foreach (PointInfo connPoint in connInfo.PublicationPointList)
                            {
                                double temp = Math.Abs(connPoint.x) > Math.Abs(connPoint.y) ? Math.Abs(connPoint.x) : Math.Abs(connPoint.y);
                                double tempBoundary = temp > Math.Abs(connPoint.z) ? temp : Math.Abs(connPoint.z);
                                tempBoundary = tempBoundary + Math.Abs(Math.Round(connInfo.MaxBoundaryLimit));


                                double cx = connPoint.gx;
                                double cy = connPoint.gy;
                                double cz = connPoint.gz;

                                double pointToPointLength = Math.Sqrt(Math.Pow(cx - routePoint.x, 2) + Math.Pow(cy - routePoint.y, 2) + Math.Pow(cz - routePoint.z, 2));//커넥터 Point <==> 라우팅 포인트 간 길이

                                if (Math.Round(Math.Abs(routePoint.x - connInfo.x), 3) <= tempBoundary &&
                                    Math.Round(Math.Abs(routePoint.y - connInfo.y), 3) <= tempBoundary &&
                                    Math.Round(Math.Abs(routePoint.z - connInfo.z), 3) <= tempBoundary
                                    )
                                {
                                    pointInfoList.Add(routePoint);
                                }
                            }
                        }
                    }

                    PointInfo closestPoint = null;
                    double pt_length = -1;
                    foreach (PointInfo tempPoint in pointInfoList)
                    {
                        if (pt_length == -1)
                        {
                            closestPoint = tempPoint;
                            pt_length = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                        }
                        else
                        {
                            double temp = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                            if (temp < pt_length)
                            {
                                pt_length = temp;
                                closestPoint = tempPoint;
                            }
                        }
                    }
                    if (closestPoint != null)
                    {
                        connInfo.isRoutingUsed = true;
                        connInfo.ConnectedPoint = closestPoint;
                        closestPoint.connectedTerminal.Add(connInfo);
                        Console.WriteLine(connInfo.name + " connected   6");
                    }


                }
            }
            //모든 Routing Point 와 X,Y,Z 값 기준(오차 Publication 2D Point(Local)->Product Global 좌표 기준 + Route MaxBoundaryLimit(Local))으로 가장가까운 포인트 찾기

            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Pass 7_1 no longer uses publication points. The box half-width is
                // MaxBoundaryLimit rounded to an integer, centred on the terminal position, and
                // the nearest candidate by Manhattan distance wins. A limit of 0.4 rounds to 0, so
                // only exact positions pass.
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;
                    List<PointInfo> pointInfoList = new List<PointInfo>();

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            double coverZone = Math.Abs(Math.Round(connInfo.MaxBoundaryLimit)); //커넥터 중심으로 커버존

                            if (Math.Round(Math.Abs(routePoint.x - connInfo.x), 3) <= coverZone &&
                                    Math.Round(Math.Abs(routePoint.y - connInfo.y), 3) <= coverZone &&
                                    Math.Round(Math.Abs(routePoint.z - connInfo.z), 3) <= coverZone
                                    )
                            {
                                pointInfoList.Add(routePoint);
                            }
                        }
                    }

                    PointInfo closestPoint = null;
                    double pt_length = -1;
                    foreach (PointInfo tempPoint in pointInfoList)
                    {
                        if (pt_length == -1)
                        {
                            closestPoint = tempPoint;
                            pt_length = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                        }
                        else
                        {
                            double temp = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                            if (temp < pt_length)
                            {
                                pt_length = temp;
                                closestPoint = tempPoint;
                            }
                        }
                    }
                    if (closestPoint != null)
                    {
                        connInfo.isRoutingUsed = true;
                        connInfo.ConnectedPoint = closestPoint;
                        closestPoint.connectedTerminal.Add(connInfo);
                        Console.WriteLine(connInfo.name + " connected   7_1");
                    }


                }
            }
            //모든 Routing Point 와 X,Y,Z 값 기준(오차 Connector 중심  + Route MaxBoundaryLimit(Local) 영역)으로 가장가까운 포인트 찾기

            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Pass 7_2 is 7_1 with the half-width doubled. A limit of 12.6 rounds to 13 and
                // gives 26.
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;
                    List<PointInfo> pointInfoList = new List<PointInfo>();

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            double coverZone = Math.Abs(Math.Round(connInfo.MaxBoundaryLimit) * 2); //커넥터 중심으로 커버존

                            if (Math.Round(Math.Abs(routePoint.x - connInfo.x), 3) <= coverZone &&
                                    Math.Round(Math.Abs(routePoint.y - connInfo.y), 3) <= coverZone &&
                                    Math.Round(Math.Abs(routePoint.z - connInfo.z), 3) <= coverZone
                                    )
                            {
                                pointInfoList.Add(routePoint);
                            }
                        }
                    }

                    PointInfo closestPoint = null;
                    double pt_length = -1;
                    foreach (PointInfo tempPoint in pointInfoList)
                    {
                        if (pt_length == -1)
                        {
                            closestPoint = tempPoint;
                            pt_length = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                        }
                        else
                        {
                            double temp = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                            if (temp < pt_length)
                            {
                                pt_length = temp;
                                closestPoint = tempPoint;
                            }
                        }
                    }
                    if (closestPoint != null)
                    {
                        connInfo.isRoutingUsed = true;
                        connInfo.ConnectedPoint = closestPoint;
                        closestPoint.connectedTerminal.Add(connInfo);
                        Console.WriteLine(connInfo.name + " connected   7_2");
                    }


                }
            }
            //모든 Routing Point 와 X,Y,Z 값 기준(오차 Connector 중심  + Route MaxBoundaryLimit(Local)*2 영역))으로 가장가까운 포인트 찾기
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Pass 7_3 is a sphere test, not a box. The radius is the square of three times
                // the rounded limit, so a limit of 10 gives a radius of 900. Distances use the
                // terminal position rounded to 3 decimals.
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;
                    List<PointInfo> pointInfoList = new List<PointInfo>();

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            double coverZone = Math.Pow(Math.Abs(Math.Round(connInfo.MaxBoundaryLimit) * 3), 2); //커넥터 중심으로 커버존

                            // Straight-line distance is compared with the squared bound above. The
                            // reach therefore grows quadratically with the limit: a limit of 2
                            // gives 36 and a limit of 20 gives 3600.
                            double cDistance = Math.Sqrt(Math.Pow(Math.Round(connInfo.x, 3) - routePoint.x, 2) + Math.Pow(Math.Round(connInfo.y, 3) - routePoint.y, 2) + Math.Pow(Math.Round(connInfo.z, 3) - routePoint.z, 2));
                            if (cDistance <= coverZone)
                            {
                                pointInfoList.Add(routePoint);
                            }
                        }
                    }

                    PointInfo closestPoint = null;
                    double pt_length = -1;
                    foreach (PointInfo tempPoint in pointInfoList)
                    {
                        if (pt_length == -1)
                        {
                            closestPoint = tempPoint;
                            pt_length = Math.Sqrt(Math.Pow(Math.Round(connInfo.x, 3) - tempPoint.x, 2) + Math.Pow(Math.Round(connInfo.y, 3) - tempPoint.y, 2) + Math.Pow(Math.Round(connInfo.z, 3) - tempPoint.z, 2));
                        }
                        else
                        {
                            double temp = Math.Sqrt(Math.Pow(Math.Round(connInfo.x, 3) - tempPoint.x, 2) + Math.Pow(Math.Round(connInfo.y, 3) - tempPoint.y, 2) + Math.Pow(Math.Round(connInfo.z, 3) - tempPoint.z, 2));
                            if (temp < pt_length)
                            {
                                pt_length = temp;
                                closestPoint = tempPoint;
                            }
                        }
                    }
                    if (closestPoint != null)
                    {
                        connInfo.isRoutingUsed = true;
                        connInfo.ConnectedPoint = closestPoint;
                        closestPoint.connectedTerminal.Add(connInfo);
                        Console.WriteLine(connInfo.name + " connected   7_3");
                    }


                }
            }
            //모든 Routing Point 와 X,Y,Z 값 기준(오차 Connector 중심  + Route MaxBoundaryLimit(Local)*3 영역))으로 거리가 가장가까운 포인트 찾기

            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Pass 8 uses a box of half-width MaxBoundaryLimit cubed. For limits above 1 this
                // is very wide; a limit of 10 gives 1000. For limits below 1 it is narrower than
                // the earlier passes; a limit of 0.5 gives 0.125.
                string assemName = routeInfoWithAssem.AssemName;
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.isRoutingUsed)
                        continue;
                    if (!connInfo.AssemName.Equals(assemName))
                        continue;
                    List<PointInfo> pointInfoList = new List<PointInfo>();

                    foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                    {
                        foreach (PointInfo routePoint in route.Points)
                        {
                            double coverZone = Math.Pow(connInfo.MaxBoundaryLimit, 3); //커넥터 중심으로 커버존

                            if (Math.Round(Math.Abs(routePoint.x - connInfo.x), 3) <= coverZone &&
                                    Math.Round(Math.Abs(routePoint.y - connInfo.y), 3) <= coverZone &&
                                    Math.Round(Math.Abs(routePoint.z - connInfo.z), 3) <= coverZone
                                    )
                            {
                                pointInfoList.Add(routePoint);
                            }
                        }
                    }

                    PointInfo closestPoint = null;
                    double pt_length = -1;
                    foreach (PointInfo tempPoint in pointInfoList)
                    {
                        if (pt_length == -1)
                        {
                            closestPoint = tempPoint;
                            pt_length = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                        }
                        else
                        {
                            double temp = Math.Abs(tempPoint.x - connInfo.x) + Math.Abs(tempPoint.y - connInfo.y) + Math.Abs(tempPoint.z - connInfo.z);
                            if (temp < pt_length)
                            {
                                pt_length = temp;
                                closestPoint = tempPoint;
                            }
                        }
                    }
                    if (closestPoint != null)
                    {
                        connInfo.isRoutingUsed = true;
                        connInfo.ConnectedPoint = closestPoint;
                        closestPoint.connectedTerminal.Add(connInfo);
                        Console.WriteLine(connInfo.name + " connected   8");
                    }


                }
            }
            //모든 Routing Point 와 X,Y,Z 값 기준(오차 Connector 중심  + Route MaxBoundaryLimit(Local)^3 영역))으로 가장가까운 포인트 찾기
            foreach (ProdPartInfo prodTemp in TerminalObjects)
            {
                // Unmatched terminals are only written to the console here. Their warning is added
                // in the last pass.
                if (!prodTemp.isRoutingUsed)
                    Console.WriteLine("         ===========" + prodTemp.name + " not connected");
            }

            // Route point names that do not contain the product name get the route name and the
            // index as a prefix. Example: in route R, point Point.5 at index 2 becomes
            // R_2_Point.5. The next step relies on this prefix to tell these points apart, and the
            // new names become node ids in Result.
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                foreach (RouteInfo routeInfoWithAssembly in routeInfoWithAssem.RouteInfos)
                {
                    for (int i = 0; i < routeInfoWithAssembly.Points.Count; i++)
                    {
                        PointInfo point = routeInfoWithAssembly.Points[i];
                        if (!point.name.Contains(routeInfoWithAssem.ProductName))
                            point.name = routeInfoWithAssembly.name + "_" + i + "_" + point.name;
                    }
                }
            }//Point 마다 알수없는 포인트에 대한 식별자 추가

            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                foreach (RouteInfo routeInfoWithAssembly in routeInfoWithAssem.RouteInfos)
                {
                    for (int i = 0; i < routeInfoWithAssembly.Points.Count; i++)
                    {
                        // A prefixed point with no link to another route and no terminal is a
                        // removal candidate, unless another route lists it among its points or in
                        // a link list.
                        if (routeInfoWithAssembly.Points[i].connectedRoute.Count == 0 && routeInfoWithAssembly.Points[i].connectedTerminal.Count == 0 && routeInfoWithAssembly.Points[i].name.StartsWith(routeInfoWithAssembly.name))
                        {
                            PointInfo emptypoint = routeInfoWithAssembly.Points[i];
                            bool founded = false;
                            foreach (RouteInfo routeInfoWithAssembly2 in routeInfoWithAssem.RouteInfos)
                            {
                                if (routeInfoWithAssembly2.Equals(routeInfoWithAssembly))
                                    continue;
                                foreach (PointInfo pointInfo in routeInfoWithAssembly2.Points)
                                {
                                    if (pointInfo.Equals(emptypoint))
                                    {
                                        founded = true;
                                        break;
                                    }
                                    foreach (PointInfo pointInfo2 in pointInfo.connectedRoute)
                                    {
                                        if (pointInfo2.Equals(emptypoint))
                                        {
                                            founded = true;
                                            break;
                                        }
                                    }
                                    if (founded)
                                        break;
                                }
                                if (founded)
                                    break;
                            }
                            // Removal happens only while the route has more than two points, and
                            // the count is checked at each removal. So a route of four such points
                            // loses the first two and keeps its last two.
                            if (!founded && routeInfoWithAssembly.Points.Count > 2)
                            {
                                routeInfoWithAssembly.Points.RemoveAt(i);
                                i--;
                            }

                        }
                    }
                }
            }//Point 마다 다른 Route에 붙지 않은 노드 식별(단 2개의 Point 마다 존재하는경우 보류)

            /* 라우팅 시작점 , 끝점 */

            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Sets the route end names. A linked point looks for a point with equal
                // coordinates in another route and asks DeterminFirstOrLast which end of that
                // route the point is nearer to. That end's name fills ToPointName when only From
                // is set and differs, fills FromPointName when only To is set and differs, and
                // fills FromPointName when both are empty.
                foreach (RouteInfo routeInfoWithAssembly in routeInfoWithAssem.RouteInfos)
                {
                    foreach (PointInfo point in routeInfoWithAssembly.Points)
                    {
                        if (point.connectedRoute.Count > 0)
                        {
                            foreach (RouteInfo routeInfoWithAssembly2 in routeInfoWithAssem.RouteInfos)
                            {
                                if (routeInfoWithAssembly2.Equals(routeInfoWithAssembly))
                                    continue;
                                bool founded = false;
                                foreach (PointInfo pointInfo in routeInfoWithAssembly2.Points)
                                {
                                    if (point.x == pointInfo.x && point.y == pointInfo.y && point.z == pointInfo.z)
                                    {
                                        PointInfo foundedPoint = pointInfo;
                                        string FirstLastGbn = "";
                                        RouteInfo parentRouteInfo = new RouteInfo();
                                        // A placeholder RouteInfo is passed by ref. If no route
                                        // holds the point, or both ends are equally distant,
                                        // FirstLastGbn stays empty and neither branch below runs.
                                        PointInfo determined = DeterminFirstOrLast(routeInfoWithAssem, foundedPoint, ref FirstLastGbn, ref parentRouteInfo);
                                        if (FirstLastGbn.Equals("L"))
                                        {
                                            if (routeInfoWithAssembly.FromPointName != null && routeInfoWithAssembly.ToPointName == null)
                                            {
                                                if (!routeInfoWithAssembly.FromPointName.Equals(determined.name))
                                                    routeInfoWithAssembly.ToPointName = determined.name;
                                            }
                                            else if (routeInfoWithAssembly.FromPointName == null && routeInfoWithAssembly.ToPointName != null)
                                            {
                                                if (!routeInfoWithAssembly.ToPointName.Equals(determined.name))
                                                    routeInfoWithAssembly.FromPointName = determined.name;
                                            }
                                            else if (routeInfoWithAssembly.FromPointName == null && routeInfoWithAssembly.ToPointName == null)
                                                routeInfoWithAssembly.FromPointName = determined.name;
                                            founded = true;
                                            break;
                                        }
                                        else if (FirstLastGbn.Equals("F"))
                                        {
                                            if (routeInfoWithAssembly.FromPointName != null && routeInfoWithAssembly.ToPointName == null)
                                            {
                                                if (!routeInfoWithAssembly.FromPointName.Equals(determined.name))
                                                    routeInfoWithAssembly.ToPointName = determined.name;
                                            }
                                            else if (routeInfoWithAssembly.FromPointName == null && routeInfoWithAssembly.ToPointName != null)
                                            {
                                                if (!routeInfoWithAssembly.ToPointName.Equals(determined.name))
                                                    routeInfoWithAssembly.FromPointName = determined.name;
                                            }
                                            else if (routeInfoWithAssembly.FromPointName == null && routeInfoWithAssembly.ToPointName == null)
                                                routeInfoWithAssembly.FromPointName = determined.name;
                                            founded = true;
                                            break;
                                        }
                                    }
                                    if (founded)
                                        break;
                                }
                                if (founded)
                                    break;
                            }
                        }
                        else
                        {
                            // An unlinked point fills FromPointName only while it is still empty,
                            // so the first unlinked point in order claims it.
                            if (routeInfoWithAssembly.FromPointName == null)
                                routeInfoWithAssembly.FromPointName = point.name;
                        }
                    }
                }
            }//Point간 연결값이 존재하면서 , 양 점 포인트가 동일한 가상의 2D 가상 커넥터 포인트중 시작점 설정 하고 ,점 이름을 더 짧은 커넥터 Point쪽으로 재설정 View.2 ==> View.14 , Harness.1_MG652010small(V4)_15 ==> View.14 
            /* 라우팅 끝점 */
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Any route still missing its end name takes the name of its last point, after the
                // pruning above.
                foreach (RouteInfo routeInfoWithAssembly in routeInfoWithAssem.RouteInfos)
                {
                    if (routeInfoWithAssembly.ToPointName == null)
                    {
                        // Last() is read from the pruned list, so the name is that of the point
                        // that survived removal at the tail.
                        PointInfo lastPoint = routeInfoWithAssembly.Points.Last();
                        routeInfoWithAssembly.ToPointName = lastPoint.name;
                    }

                }
            }//RoutePoint 리스트 중 하나라도 ToPointName==null 인 것은 routepoint 리스트중 last Point ToPointName에 넣어줌

            /* 종단점 Clip , Connector 여부 판단  */
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                // Turns each matched terminal's route point into a node name. It takes the name at
                // the nearer end of the containing route (From for the first end, To for the
                // last), or the point's own name when no end can be chosen. Example: a terminal on
                // a middle point nearer the last point gets that route's ToPointName.
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.AssemName.Equals(routeInfoWithAssem.AssemName))
                    {
                        if (connInfo.ConnectedPoint != null)
                        {
                            PointInfo connectedPoint = connInfo.ConnectedPoint;
                            string FirstLastGbn = "";
                            RouteInfo parentRouteInfo = new RouteInfo();
                            PointInfo determined = DeterminFirstOrLast(routeInfoWithAssem, connectedPoint, ref FirstLastGbn, ref parentRouteInfo);
                            // Requires a real containing route and a decided end. Otherwise the
                            // branch below uses the point's own name.
                            if (determined != null && parentRouteInfo.Points.Count > 0 && !FirstLastGbn.Equals(""))
                            {


                                if (FirstLastGbn.Equals("F"))
                                {
                                    if (parentRouteInfo.FromPointName != null)
                                        connInfo.ConnectedPointName = parentRouteInfo.FromPointName;
                                }
                                else if (FirstLastGbn.Equals("L"))
                                {
                                    if (parentRouteInfo.ToPointName != null)
                                        connInfo.ConnectedPointName = parentRouteInfo.ToPointName;
                                }
                            }
                            else
                            {
                                // This is the case for points that DeterminFirstOrLast could not
                                // place, for example a point equally far from both ends of its
                                // route.
                                connInfo.ConnectedPointName = connectedPoint.name;
                            }

                        }
                    }
                }
            }

            // A terminal whose node name is both some route's From and some route's To sits where
            // two segments meet, and is classed Clip; otherwise it is Connector. Example: with
            // routes A (P1→P5) and B (P5→P13), a terminal at P5 is a Clip and one at P1 is a
            // Connector. Result may later override this.
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    if (connInfo.AssemName.Equals(routeInfoWithAssem.AssemName))
                    {
                        // A terminal without a node name keeps whatever class it had before.
                        if (connInfo.ConnectedPointName == null)
                            continue;
                        string connectedPointName = connInfo.ConnectedPointName;
                        bool fromPointFounded = false;
                        bool toPointFounded = false;
                        foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                        {
                            string fromPointStr = route.FromPointName;
                            string toPointStr = route.ToPointName;
                            if (connectedPointName.Equals(fromPointStr))
                            {
                                fromPointFounded = true;
                            }
                            if (connectedPointName.Equals(toPointStr))
                            {
                                toPointFounded = true;
                            }
                            if (fromPointFounded && toPointFounded)
                                break;
                        }
                        // Both flags may be set by a single route whose From and To names are
                        // equal.
                        if (fromPointFounded && toPointFounded)
                            connInfo.TermialClipGbn = "Clip";
                        else
                            connInfo.TermialClipGbn = "Connector";

                        Console.WriteLine(connInfo.name + " is " + connInfo.TermialClipGbn);
                    }
                }
            }

            // Final checks cover unmatched terminals, routes with a missing end name, and route
            // ends shared neither with another route's end nor with a terminal node name. The
            // terminal loop is not filtered by assembly, so an unmatched terminal is reported once
            // for each route assembly entry.
            foreach (RouteInfoWithAssem routeInfoWithAssem in RouteInfosList)
            {
                foreach (ProdPartInfo connInfo in TerminalObjects)
                {
                    // A terminal counts as unmatched when no pass set ConnectedPoint.
                    if (connInfo.ConnectedPoint == null)
                    {
                        String temp = "Cannot find the connection point for the object named " + connInfo.name;
                        WarningList.Add(temp);
                    }
                }


                foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
                {
                    if (route.FromPointName == null)
                    {
                        String temp = "Cannot find the starting point location for the object named " + route.OriginName;
                        WarningList.Add(temp);
                    }
                    if (route.ToPointName == null)
                    {
                        String temp = "Cannot find the endpoint location for the object named " + route.OriginName;
                        WarningList.Add(temp);
                    }

                    // A null end also fails both searches below, so it receives the second,
                    // assembly-qualified warning as well.
                    string fromPointName = route.FromPointName;
                    string toPointName = route.ToPointName;
                    bool founded = false;
                    bool founded2 = false;
                    foreach (RouteInfo route2 in routeInfoWithAssem.RouteInfos)
                    {
                        if (route.Equals(route2))
                            continue;
                        string fromPointName2 = route2.FromPointName;
                        string toPointName2 = route2.ToPointName;
                        // An end counts as connected when it equals either end of another route.
                        // The match is by name, not by coordinates.
                        if (fromPointName != null && (fromPointName.Equals(toPointName2) || fromPointName.Equals(fromPointName2)))
                            founded = true;
                        if (toPointName != null && (toPointName.Equals(fromPointName2) || toPointName.Equals(toPointName2)))
                            founded2 = true;
                    }
                    // If no other route shares the end, a terminal whose node name equals it also
                    // counts as connecting it.
                    if (!founded)
                    {
                        foreach (ProdPartInfo connInfo in TerminalObjects)
                        {
                            if (connInfo.ConnectedPointName == null)
                                continue;
                            if (connInfo.ConnectedPointName.Equals(fromPointName))
                                founded = true;
                        }
                    }
                    if (!founded2)
                    {
                        foreach (ProdPartInfo connInfo in TerminalObjects)
                        {
                            if (connInfo.ConnectedPointName == null)
                                continue;
                            if (connInfo.ConnectedPointName.Equals(toPointName))
                                founded2 = true;
                        }
                    }

                    if (!founded)
                    {
                        String temp = "Cannot find the starting point location for the object named " + route.OriginName + ", " + routeInfoWithAssem.AssemName;
                        WarningList.Add(temp);
                    }
                    if (!founded2)
                    {
                        String temp = "Cannot find the endpoint location for the object named " + route.OriginName + ", " + routeInfoWithAssem.AssemName;
                        WarningList.Add(temp);
                    }
                }
            }

            Console.WriteLine("========END Part=============");
        }
        /// <summary>
        /// Finds the first route containing the point by Equals and records it in parentRouteInfo.
        /// An exact first or last point gives F or L. Otherwise the end nearer by Manhattan
        /// distance is returned. Example: with ends (0,0,0) and (10,0,0), point (3,1,0) has
        /// distances 4 and 8, giving F.
        /// </summary>
        private PointInfo DeterminFirstOrLast(RouteInfoWithAssem routeInfoWithAssem, PointInfo connectedPoint, ref string FirstLastGbn, ref RouteInfo parentRouteInfo)
        {
            foreach (RouteInfo route in routeInfoWithAssem.RouteInfos)
            {
                bool exists = false;
                foreach (PointInfo point in route.Points)
                {
                    if (point.Equals(connectedPoint))
                    {
                        exists = true;
                        break;
                    }
                }
                // A route counts only if it contains the point and has points at all, so First and
                // Last below are safe.
                if (exists && route.Points.Count > 0)
                {
                    parentRouteInfo = route;
                    PointInfo firstPoint = route.Points.First();
                    PointInfo lastPoint = route.Points.Last();
                    if (connectedPoint.Equals(firstPoint))
                    {
                        FirstLastGbn = "F";
                        return firstPoint;
                    }
                    if (connectedPoint.Equals(lastPoint))
                    {
                        FirstLastGbn = "L";
                        return lastPoint;
                    }
                    double fDistance = Math.Abs(firstPoint.x - connectedPoint.x) + Math.Abs(firstPoint.y - connectedPoint.y) + Math.Abs(firstPoint.z - connectedPoint.z);
                    double lDistance = Math.Abs(lastPoint.x - connectedPoint.x) + Math.Abs(lastPoint.y - connectedPoint.y) + Math.Abs(lastPoint.z - connectedPoint.z);
                    // On an exact tie neither branch returns. The search continues with later
                    // routes, and if none decides, the method returns null with parentRouteInfo
                    // possibly already set.
                    if (fDistance < lDistance)
                    {
                        FirstLastGbn = "F";
                        return firstPoint;
                    }
                    else if (lDistance < fDistance)
                    {
                        FirstLastGbn = "L";
                        return lastPoint;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the non-empty display names of publications whose valuation is a Reference, in
        /// collection order.
        /// </summary>
        private List<String> PubcationList(Product prod)
        {
            List<String> result = new List<String>();
            ProductStructureTypeLib.Publications publications = prod.Publications;
            for (int pub_idx = 1; pub_idx <= publications.Count; pub_idx++)
            {
                try
                {
                    if (publications.Item(pub_idx) != null)
                    {
                        ProductStructureTypeLib.Publication tempPubItem = publications.Item(pub_idx);
                        // A valuation that is not a Reference gives null here. The resulting
                        // exception lands in the catch below, and that publication is skipped.
                        INFITF.Reference tempValue = tempPubItem.Valuation as INFITF.Reference;
                        if (!tempValue.DisplayName.Equals(""))
                            result.Add(tempValue.DisplayName);
                    }
                }
                catch (Exception e1)
                {
                    Console.WriteLine("PubcationList Cast Excption");
                }
            }
            return result;
        }
        /// <summary>
        /// Reads the product's Inertia centre of gravity and returns the sum of its squared
        /// coordinates, without a square root. Example: COG (3,4,0) returns 25. Any failure,
        /// including a missing Inertia object, returns -1.
        /// </summary>
        public double GetMaxBoundaryLimit(ProductStructureTypeLib.Product prod, ProdPartInfo terminalInfo)
        {
            try
            {
                Inertia inertia = prod.GetTechnologicalObject("Inertia") as Inertia;
                Console.WriteLine("1            " + Microsoft.VisualBasic.Information.TypeName(inertia) + ",");
                Array Cog_coord = Array.CreateInstance(typeof(object), 3);
                inertia.GetCOGPosition(Cog_coord);
                double cogX = (double)Cog_coord.GetValue(0);
                double cogY = (double)Cog_coord.GetValue(1);
                double cogZ = (double)Cog_coord.GetValue(2);
                // Squares make the absolute values irrelevant. The result grows with the square of
                // the distance from the origin.
                double vLen = Math.Pow(Math.Abs(cogX), 2) + Math.Pow(Math.Abs(cogY), 2) + Math.Pow(Math.Abs(cogZ), 2);

                return vLen;
            }
            catch
            {
                return -1;
            }

            /* 라우팅 밸런스 원점 기준 Geometrie cog 원점 사이 거리 찾기  */
        }
        /// <summary>
        /// Estimates a terminal's reach and may propose a new reference position in newPos. When
        /// newPos is set, vLen is reset to -1, which the caller reads as "derive the limit from
        /// GeoPointList". So a return value other than -1 means newPos is null.
        /// </summary>
        public double GetMaxBoundaryLimit(MECMOD.PartDocument PartDoc, ref Product prod, ref double[] newPos)
        {
            newPos = null;
            SPATypeLib.SPAWorkbench o =
(SPATypeLib.SPAWorkbench)PartDoc.GetWorkbench("SPAWorkbench");
            Part tempPart = PartDoc.Part;
            double vLen = -1;
            // The first estimate is the largest absolute coordinate over body shapes that
            // GetObjectPosition can place. Many body shapes return null there and add nothing.
            foreach (Body body in tempPart.Bodies)
            {
                foreach (Shape shape in body.Shapes)
                {
                    PointInfo pointInfo = GetObjectPosition(PartDoc, shape);
                    if (pointInfo != null)
                    {
                        vLen = vLen < Math.Abs(pointInfo.x) ? Math.Abs(pointInfo.x) : vLen;
                        vLen = vLen < Math.Abs(pointInfo.y) ? Math.Abs(pointInfo.y) : vLen;
                        vLen = vLen < Math.Abs(pointInfo.z) ? Math.Abs(pointInfo.z) : vLen;
                    }
                }
            }

            // Sketch geometry counts too: 2D points and the ends of 2D lines and circles. Errors
            // on individual elements are ignored.
            foreach (GeometricElement geo in tempPart.GeometricElements)
            {
                try
                {
                    if (geo is Point2D)
                    {
                        Point2D point2D = geo as Point2D;
                        Array Cog_coord = Array.CreateInstance(typeof(object), 2);
                        point2D.GetCoordinates(Cog_coord);
                        // MoreHigherVal returns at least 1, so any sketch point lifts vLen to at
                        // least 1, even when all its coordinates are smaller.
                        vLen = vLen < MoreHigherVal(Cog_coord) ? MoreHigherVal(Cog_coord) : vLen;
                    }
                    else if (geo is Line2D)
                    {
                        // The sketch's own direction lines are excluded, so their lengths do not
                        // inflate the estimate.
                        if(geo.get_Name().Equals("HDirection") || geo.get_Name().Equals("VDirection"))
                        {
                            continue;
                        }
                        Line2D line2d = geo as Line2D;
                        Point2D p1 = line2d.StartPoint;
                        Point2D p2 = line2d.EndPoint;
                        Array Cog_coord = Array.CreateInstance(typeof(object), 2);
                        p1.GetCoordinates(Cog_coord);
                        vLen = vLen < MoreHigherVal(Cog_coord) ? MoreHigherVal(Cog_coord) : vLen;
                        Cog_coord = Array.CreateInstance(typeof(object), 2);
                        p2.GetCoordinates(Cog_coord);
                        vLen = vLen < MoreHigherVal(Cog_coord) ? MoreHigherVal(Cog_coord) : vLen;

                    }
                    else if (geo is Axis2D)
                    {

                    }
                    else if (geo is Circle2D)
                    {
                        Circle2D geo2d = geo as Circle2D;
                        Point2D p1 =geo2d.StartPoint;
                        Point2D p2 =geo2d.EndPoint;
                        Array Cog_coord = Array.CreateInstance(typeof(object), 2);
                        p1.GetCoordinates(Cog_coord);
                        vLen = vLen < MoreHigherVal(Cog_coord) ? MoreHigherVal(Cog_coord) : vLen;
                        Cog_coord = Array.CreateInstance(typeof(object), 2);
                        p2.GetCoordinates(Cog_coord);
                        vLen = vLen < MoreHigherVal(Cog_coord) ? MoreHigherVal(Cog_coord) : vLen;
                    }
                }
                catch (Exception e1)
                { }
            }

            // Fallback when nothing above gave a value: centres of gravity of body shapes, then,
            // if there is still nothing, of geometric-set shapes. Both are measured in the part's
            // own axes.
            if (vLen == -1)
            {
                foreach (Body body in tempPart.Bodies)
                {
                    foreach (Shape shape in body.Shapes)
                    {
                        try
                        {
                            Reference val_ref = tempPart.CreateReferenceFromObject(shape);
                            SPATypeLib.Measurable val_3D = o.GetMeasurable(val_ref);
                            Array cog = Array.CreateInstance(typeof(object), 3);
                            val_3D.GetCOG(cog);
                            double x = (double)cog.GetValue(0);
                            double y = (double)cog.GetValue(1);
                            double z = (double)cog.GetValue(2);
                            vLen = vLen < Math.Abs(x) ? Math.Abs(x) : vLen;
                            vLen = vLen < Math.Abs(y) ? Math.Abs(y) : vLen;
                            vLen = vLen < Math.Abs(z) ? Math.Abs(z) : vLen;
                        }
                        catch
                        { }
                    }
                }
                if (vLen == -1)
                {
                    foreach (HybridBody hybridBody in tempPart.HybridBodies)
                    {
                        foreach (HybridShape hybridShape in hybridBody.HybridShapes)
                        {
                            try
                            {
                                Reference val_ref2 = tempPart.CreateReferenceFromObject(hybridShape);
                                SPATypeLib.Measurable val_3D2 = o.GetMeasurable(val_ref2);
                                Array cog = Array.CreateInstance(typeof(object), 3);
                                val_3D2.GetCOG(cog);
                                double x = (double)cog.GetValue(0);
                                double y = (double)cog.GetValue(1);
                                double z = (double)cog.GetValue(2);
                                vLen = vLen < Math.Abs(x) ? Math.Abs(x) : vLen;
                                vLen = vLen < Math.Abs(y) ? Math.Abs(y) : vLen;
                                vLen = vLen < Math.Abs(z) ? Math.Abs(z) : vLen;
                            }
                            catch
                            { }
                        }
                    }
                }
            }



            // Collects centres of gravity of explicit planes. The one nearest the product
            // translation becomes the proposed position, converted through one level of product
            // position.
            List<double[]> Arr_PointCog = new List<double[]>();
            foreach (HybridBody hybridBody in tempPart.HybridBodies)
            {
                foreach (HybridShape hyshape in hybridBody.HybridShapes)
                {
                    try
                    {
                        HybridShapePlaneExplicit Ch = hyshape as HybridShapePlaneExplicit;
                        if (Ch != null)
                        {
                            Reference val_ref1 = tempPart.CreateReferenceFromObject(Ch);
                            SPATypeLib.Measurable val_3D1 = o.GetMeasurable(val_ref1);
                            Array cog = Array.CreateInstance(typeof(object), 3);
                            val_3D1.GetCOG(cog);
                            double cog_X = (double)cog.GetValue(0);
                            double cog_Y = (double)cog.GetValue(1);
                            double cog_Z = (double)cog.GetValue(2);
                            double[] ocoords = TransformToGlobalCoordinates(prod, cog_X, cog_Y, cog_Z);

                            double[] val_CogPos = new double[] { cog_X, cog_Y, cog_Z };
                            Arr_PointCog.Add(val_CogPos);
                        }
                    }
                    catch
                    { }
                }

            }//plane

            // The same twelve components as elsewhere; entries 9 to 11 are the translation used as
            // the reference for distance.
            if (Arr_PointCog.Count > 0)
            {
                Array prod_position = Array.CreateInstance(typeof(object), 12);
                prod.Position.GetComponents(prod_position);
                double prod_cogX = (double)prod_position.GetValue(9);
                double prod_cogY = (double)prod_position.GetValue(10);
                double prod_cogZ = (double)prod_position.GetValue(11);
                double dislength = -1;
                int index = -1;
                double[] result = null;
                for (int i = 0; i < Arr_PointCog.Count; i++)
                {
                    double[] tx = Arr_PointCog[i];
                    if (result == null)
                    {
                        result = tx;
                        dislength = Math.Sqrt(Math.Pow(tx[0] - prod_cogX, 2) + Math.Pow(tx[1] - prod_cogY, 2) + Math.Pow(tx[2] - prod_cogZ, 2));
                        index = i;
                    }
                    else
                    {
                        double tempdislength = Math.Sqrt(Math.Pow(tx[0] - prod_cogX, 2) + Math.Pow(tx[1] - prod_cogY, 2) + Math.Pow(tx[2] - prod_cogZ, 2));
                        // A strict comparison keeps the first of several equally near centres.
                        if (dislength > tempdislength)
                        {
                            result = tx;
                            dislength = tempdislength;
                            index = i;
                        }
                    }
                }

                if (result != null)
                {
                    // The proposed position is converted to global coordinates before it is
                    // returned through newPos.
                    double[] tx = TransformToGlobalCoordinates(prod, result[0], result[1], result[2]);
                    newPos = new double[3];
                    newPos[0] = tx[0];
                    newPos[1] = tx[1];
                    newPos[2] = tx[2];
                    double temp11 = newPos[0];
                    temp11 = temp11 < Math.Abs(newPos[1]) ? Math.Abs(Math.Abs(newPos[1])) : temp11;
                    temp11 = temp11 < Math.Abs(newPos[2]) ? Math.Abs(newPos[2]) : temp11;
                    vLen = -1;
                }
            }




            // Solid centres of gravity are a second source of proposals and are handled after
            // planes, so a qualifying solid replaces a plane proposal.
            List<double[]> Arr_PointCog2 = new List<double[]>();

            foreach (Body body in tempPart.Bodies)
            {
                foreach (Shape shape in body.Shapes)
                {
                    if (shape is Solid)
                    {
                        try
                        {

                            Reference val_ref = tempPart.CreateReferenceFromObject(shape);
                            SPATypeLib.Measurable val_3D = o.GetMeasurable(val_ref);
                            Array cog = Array.CreateInstance(typeof(object), 3);
                            val_3D.GetCOG(cog);
                            double cog_X = (double)cog.GetValue(0);
                            double cog_Y = (double)cog.GetValue(1);
                            double cog_Z = (double)cog.GetValue(2);
                            double[] val_CogPos = new double[] { cog_X, cog_Y, cog_Z };
                            Arr_PointCog2.Add(val_CogPos);
                        }
                        catch
                        { }
                    }

                }
            }

            if (Arr_PointCog2.Count > 0)
            {
                Array prod_position = Array.CreateInstance(typeof(object), 12);
                prod.Position.GetComponents(prod_position);
                double prod_cogX = (double)prod_position.GetValue(9);
                double prod_cogY = (double)prod_position.GetValue(10);
                double prod_cogZ = (double)prod_position.GetValue(11);
                double temp = Math.Abs(prod_cogX) > Math.Abs(prod_cogY) ? Math.Abs(prod_cogX) : Math.Abs(prod_cogY);
                double temp2 = temp > Math.Abs(prod_cogZ) ? temp : Math.Abs(prod_cogZ);

                for (int i = 0; i < Arr_PointCog2.Count; i++)
                {
                    // Drops centres lying within the vLen box on all three axes. With vLen 30,
                    // (10,-20,5) is dropped and (40,0,0) is kept. With vLen -1, for example after
                    // a plane proposal, nothing is dropped.
                    if (Math.Abs(Arr_PointCog2[i][0]) <= vLen && Math.Abs(Arr_PointCog2[i][1]) <= vLen && Math.Abs(Arr_PointCog2[i][2]) <= vLen)
                    {
                        Arr_PointCog2.RemoveAt(i);
                        i--;
                    }
                }
                if (Arr_PointCog2.Count > 0)
                {
                    double dislength = -1;
                    int index = -1;
                    double[] result = null;
                    for (int i = 0; i < Arr_PointCog2.Count; i++)
                    {
                        double[] tx = Arr_PointCog2[i];
                        if (result == null)
                        {
                            result = tx;
                            dislength = Math.Sqrt(Math.Pow(tx[0] - prod_cogX, 2) + Math.Pow(tx[1] - prod_cogY, 2) + Math.Pow(tx[2] - prod_cogZ, 2));
                            index = i;
                        }
                        else
                        {
                            double tempdislength = Math.Sqrt(Math.Pow(tx[0] - prod_cogX, 2) + Math.Pow(tx[1] - prod_cogY, 2) + Math.Pow(tx[2] - prod_cogZ, 2));
                            // Unlike the plane step, this keeps the centre farthest from the
                            // product translation.
                            if (tempdislength > dislength)
                            {
                                result = tx;
                                dislength = tempdislength;
                                index = i;
                            }
                        }
                    }
                    if (result != null)
                    {
                        double[] tx = TransformToGlobalCoordinates(prod, result[0], result[1], result[2]);
                        newPos = new double[3];
                        newPos[0] = tx[0];
                        newPos[1] = tx[1];
                        newPos[2] = tx[2];
                        double temp11 = newPos[0];
                        temp11 = temp11 < Math.Abs(newPos[1]) ? Math.Abs(Math.Abs(newPos[1])) : temp11;
                        temp11 = temp11 < Math.Abs(newPos[2]) ? Math.Abs(newPos[2]) : temp11;
                        vLen = -1;
                    }
                }
            }
            // Returns -1 whenever a proposal was made or no estimate was found; otherwise returns
            // the largest coordinate magnitude.
            return vLen;
        }
        /// <summary>
        /// Builds the route branches for one leaf part and appends them to RouteInfosList as one
        /// entry when any exist. It first sizes the matching terminal, then collects reference
        /// points and rib curve names and turns ElecRouteBody sets or rib splines into ordered
        /// point lists. It then splits those lists, reconciles their lengths with harness
        /// parameters, renames repeated origins and links coincident points. It can also add a
        /// dimension and a formula to the part.
        /// </summary>
        private void SetRouteInfoList(MECMOD.PartDocument doc, string AssemName, Product subProduct)
        {
            foreach (KnowledgewareTypeLib.Relation relation in doc.Part.Relations)
            {
                Console.WriteLine(relation.get_Name() + ":" + relation.Value);
                Console.WriteLine("1            " + relation.get_Name() + "," + Microsoft.VisualBasic.Information.TypeName(relation) + ",");
            }
            // One measurement workbench serves all spline, split and centre-of-gravity
            // measurements in this method.
            SPATypeLib.SPAWorkbench o = (SPATypeLib.SPAWorkbench)doc.GetWorkbench("SPAWorkbench");
            List<ParamNameValue> paramList = new List<ParamNameValue>();

            // Route candidates for this part, filled by the ElecRouteBody or rib steps and then
            // split, renamed and linked.
            List<RouteInfo> branchList = new List<RouteInfo>();
            // Points from External References sets. Their count decides whether rib-based routes
            // are built.
            List<PointInfo> externalReferencePointList = new List<PointInfo>();
            // Name-to-coordinates lookup used to position spline control points that carry only a
            // name.
            List<PointInfo> hybridShapePointList = new List<PointInfo>();

            PartDocument PartDoc = doc;
            Console.WriteLine(PartDoc.Product.ReferenceProduct.ReferenceProduct.get_Name());


            #region 제품별 Routing Object 추출
            // Sizes the terminal whose name equals this product. Only the first such terminal is
            // updated, because the loop breaks after it.
            foreach (ProdPartInfo prodt in TerminalObjects)
            {
                if (prodt.name.Equals(subProduct.get_Name()))
                {
                    double len = -1;
                    double[] newPos = null;
                 
                    Inertia inertia = subProduct.GetTechnologicalObject("Inertia") as Inertia;
                    Console.WriteLine("1            " + Microsoft.VisualBasic.Information.TypeName(inertia) + ",");
                    Array Cog_coord = Array.CreateInstance(typeof(object), 3);
                    inertia.GetCOGPosition(Cog_coord);
                    // A result of -1 means GetMaxBoundaryLimit proposed a new position or found
                    // nothing. In that case the limit is rebuilt from GeoPointList below.
                    len = GetMaxBoundaryLimit(PartDoc, ref subProduct, ref newPos);
                    if (len == -1)
                    {
                        double temp = 0;
                        double temp2 = 0;
                        double temp3 = 0;
                        // temp collects the largest local coordinate magnitude under 50. temp2 and
                        // temp3 collect differences between local or product coordinates and
                        // global ones, each admitted only when under 50.
                        foreach (PointInfo geopoint in prodt.GeoPointList)
                        {
                            if (Math.Abs(geopoint.x) < 50)
                            {
                                if (Math.Abs(geopoint.x) > temp)
                                    temp = Math.Abs(geopoint.x);
                            }
                            if (Math.Abs(geopoint.y) < 50)
                            {
                                if (Math.Abs(geopoint.y) > temp)
                                    temp = Math.Abs(geopoint.y);
                            }
                            if (Math.Abs(geopoint.z) < 50)
                            {
                                if (Math.Abs(geopoint.z) > temp)
                                    temp = Math.Abs(geopoint.z);
                            }
                            if (Math.Abs(geopoint.x - geopoint.gx) < 50)
                            {
                                if (Math.Abs(prodt.x - geopoint.gx) > temp2)
                                    temp2 = Math.Abs(geopoint.x - geopoint.gx);
                            }
                            if (Math.Abs(geopoint.y - geopoint.gy) < 50)
                            {
                                if (Math.Abs(prodt.y - geopoint.gy) > temp2)
                                    temp2 = Math.Abs(geopoint.y - geopoint.gy);
                            }
                            if (Math.Abs(geopoint.z - geopoint.gz) < 50)
                            {
                                if (Math.Abs(prodt.z - geopoint.gz) > temp2)
                                    temp2 = Math.Abs(geopoint.z - geopoint.gz);
                            }
                            if (Math.Abs(prodt.x - geopoint.gx) < 50)
                            {
                                if (Math.Abs(prodt.x - geopoint.gx) > temp3)
                                    temp3 = Math.Abs(prodt.x - geopoint.gx);
                            }
                            if (Math.Abs(prodt.y - geopoint.gy) < 50)
                            {
                                if (Math.Abs(prodt.y - geopoint.gy) > temp3)
                                    temp3 = Math.Abs(prodt.y - geopoint.gy);
                            }
                            if (Math.Abs(prodt.z - geopoint.gz) < 50)
                            {
                                if (Math.Abs(prodt.z - geopoint.gz) > temp3)
                                    temp3 = Math.Abs(prodt.z - geopoint.gz);
                            }
                        }
                        // Example: temp 10, temp2 20 and temp3 40 give 40. But temp 10, temp2 5
                        // and temp3 40 give 10, because temp3 is considered only when temp2
                        // exceeds temp. With temp2 zero the result is the larger of temp and
                        // temp3.
                        if (temp2 > 0)
                            len = temp < temp2 ? (temp2 < temp3 ? temp3 : temp2) : temp;
                        else
                            len = temp < temp3 ? temp3 : temp;
                        // The estimate is capped at 50, matching the filters above.
                        if (len > 50)
                            len = 50;
                    }
                    // A proposed position replaces the terminal's translation-based position for
                    // all later matching passes.
                    if (newPos != null && newPos.Length == 3)
                    {
                        prodt.x = newPos[0];
                        prodt.y = newPos[1];
                        prodt.z = newPos[2];
                    }

                    // The limit is stored here, and the constructor may later raise it from the
                    // publication points.
                    prodt.MaxBoundaryLimit = len;
                    break;
                }
            }

            // The entry is created now but is appended to RouteInfosList only at the end, and only
            // when branchList is non-empty.
            RouteInfoWithAssem RouteInfoWithAssembly = new RouteInfoWithAssem(AssemName, subProduct.get_Name());

            #endregion

            #region Part 내 Rib 있는지 확인
            bool isCreatedSampleBody = false;
            bool isCreatedRibBody = false;
            foreach (Body body in PartDoc.Part.Bodies)
            {
                if (body.Shapes.Count > 0)
                {
                    foreach (Shape shape in body.Shapes)
                    {
                        if (shape == null)
                            continue;
                        if (shape is Rib)
                        {
                            isCreatedRibBody = true;
                            break;
                        }
                    }
                }
                if (isCreatedRibBody)
                    break;
            }
            #endregion

           
           

            #region Rib의 CenterCurve가 포함된 HybridBody 찾기
            // Display names of rib center curves. They are used to prefer matching length
            // parameters and, when there are no ElecRouteBody sets, to choose which body splines
            // become routes.
            List<string> externalRibs = new List<string>();

            foreach (Body body in PartDoc.Part.Bodies)
            {
                foreach (Shape shape in body.Shapes)
                {
                    if (shape == null)
                        continue;
                    if (shape is Rib)
                    {
                        Rib rib = shape as Rib;
                        Reference refer = rib.CenterCurveElement;
                        externalRibs.Add(refer.DisplayName);
                    }
                }

                if (body.HybridShapes != null)
                {
                    foreach (HybridShape hybridShape in body.HybridShapes)
                    {
                        Console.WriteLine(hybridShape.get_Name());
                        // Points found in bodies join hybridShapePointList, the name lookup that
                        // later gives coordinates to spline control points marked notSet.
                        if (hybridShape is HybridShapeTypeLib.Point)
                        {
                            HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                            if (point == null)
                                continue;
                            Array position = Array.CreateInstance(typeof(Object), 3);
                            point.GetCoordinates(position);
                            PointInfo pointInfo = new PointInfo();
                            pointInfo.name = hybridShape.get_Name();
                            pointInfo.x = (double)position.GetValue(0);
                            pointInfo.y = (double)position.GetValue(1);
                            pointInfo.z = (double)position.GetValue(2);
                            pointInfo.isExternal = false;
                            pointInfo.shape = hybridShape;
                            pointInfo.notSet = false;
                            hybridShapePointList.Add(pointInfo);

                        }
                    }
                }

            }
            #endregion


            Constraints constraints = PartDoc.Part.Constraints;
            foreach (MECMOD.Constraint temp in constraints)
            {
                Console.WriteLine(temp.get_Name() + ":" + Microsoft.VisualBasic.Information.TypeName(temp) + ",");
            }

            #region Sample file 구조(이전에 만들어둔 body) 인식
                // Whether ElecRouteBody sets exist decides between rib-based route building and
                // the parameter-based length reconciliation further down.
                isCreatedSampleBody = checkExisitsElecRouteBody(PartDoc);
            foreach (HybridBody curHybridBody in PartDoc.Part.HybridBodies)
            {
                // Each ElecRouteBody set becomes one RouteInfo, named from the product name and
                // the set name.
                if (curHybridBody.get_Name().StartsWith("ElecRouteBody"))
                {
                    RouteInfo routeInfo = new RouteInfo();
                    routeInfo.name = PartDoc.Product.get_Name() + "_" + curHybridBody.get_Name();
                    routeInfo.FilePath = doc.FullName;
                    routeInfo.OriginName = curHybridBody.get_Name();

                    foreach (KnowledgewareTypeLib.Parameter parameter in PartDoc.Part.Parameters)
                    {
                        // A Length.3 parameter inside the set's Flexible Curve gives the route
                        // length. One whose path also names a rib center curve overwrites any
                        // earlier value; otherwise the first matching parameter is kept. Example:
                        // parameters F1 (no rib) then F2 (rib) leave F2's value.
                        if (parameter.get_Name().Contains("\\" + curHybridBody.get_Name() + "\\") && parameter.get_Name().Contains("\\Flexible Curve") && parameter.get_Name().EndsWith("\\Length.3"))
                        {
                            foreach (string exten in externalRibs)
                            {
                                if (parameter.get_Name().Contains(curHybridBody.get_Name() + "\\" + exten + "\\Length.3"))
                                {
                                    routeInfo.Length = parameter.ValueAsString();
                                    break;
                                }
                            }
                            // Only fills Length while it is still null, so a later non-rib
                            // parameter does not replace an earlier value.
                            if(routeInfo.Length == null)
                                routeInfo.Length = parameter.ValueAsString();
                        }
                        // The radius parameter's value, with the unit removed, is stored in
                        // Diameter and later serves as the snapping tolerance between routes. A
                        // value that fails to parse leaves Diameter unchanged.
                        if (parameter.get_Name().Contains("\\" + curHybridBody.get_Name() + "\\") && parameter.get_Name().Contains("\\Radius.") && parameter.get_Name().EndsWith("\\Radius"))
                        {
                            double temp = 0;
                            try
                            {
                                temp = Double.Parse(parameter.ValueAsString().Replace("mm", ""));
                                routeInfo.Diameter = temp;
                            }
                            catch
                            {

                            }
                        }
                    }

                    if (curHybridBody.HybridShapes != null)
                    {
                        foreach (HybridShape hybridShape in curHybridBody.HybridShapes)
                        {
                            Console.WriteLine("      " + hybridShape.get_Name());
                            if (hybridShape is HybridShapeTypeLib.Point)
                            {
                                HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                                if (point == null)
                                    continue;
                                Array position = Array.CreateInstance(typeof(Object), 3);
                                point.GetCoordinates(position);
                                PointInfo pointInfo = new PointInfo();
                                pointInfo.name = hybridShape.get_Name();
                                pointInfo.bodyName = curHybridBody.get_Name();
                                pointInfo.x = (double)position.GetValue(0);
                                pointInfo.y = (double)position.GetValue(1);
                                pointInfo.z = (double)position.GetValue(2);
                                pointInfo.isExternal = false;
                                pointInfo.notSet = false;
                                pointInfo.shape = hybridShape;
                                hybridShapePointList.Add(pointInfo);
                                routeInfo.Points.Add(pointInfo);

                            }
                            else if (hybridShape is HybridShapeTypeLib.HybridShapeSpline)
                            {
                                // Spline control points are positioned by measuring each
                                // referenced point. If a measurement throws, points already added
                                // stay and the rest are skipped.
                                HybridShapeTypeLib.HybridShapeSpline splinedata = hybridShape as HybridShapeTypeLib.HybridShapeSpline;
                                int lastpoint_idx = splinedata.GetNbControlPoint();
                                int is_Closed = splinedata.GetClosure();
                                Reference temp_reference = splinedata.GetPoint(lastpoint_idx);
                                try
                                {
                                    for (int cp_idx = 1; cp_idx <= lastpoint_idx; cp_idx++)
                                    {
                                        temp_reference = splinedata.GetPoint(cp_idx);
                                        Console.WriteLine("1            " + temp_reference.get_Name() + "," + Microsoft.VisualBasic.Information.TypeName(temp_reference.Parent) + ",");

                                        // GetPoint fills the array with the measured coordinates,
                                        // which are unboxed as doubles below.
                                        SPATypeLib.Measurable val_P = o.GetMeasurable(temp_reference);
                                        object[] point_setter = new object[3];
                                        val_P.GetPoint(point_setter);
                                        PointInfo pointInfo = new PointInfo();
                                        pointInfo.name = temp_reference.DisplayName;
                                        pointInfo.ReferenceDisplayName = temp_reference.DisplayName;
                                        pointInfo.bodyName = curHybridBody.get_Name();
                                        pointInfo.ReferecnceName = temp_reference.get_Name();
                                        pointInfo.x = (double)point_setter[0];
                                        pointInfo.y = (double)point_setter[1];
                                        pointInfo.z = (double)point_setter[2];
                                        pointInfo.notSet = false;
                                        pointInfo.shape = null;
                                        pointInfo.reference = temp_reference;
                                        routeInfo.Points.Add(pointInfo);
                                    } // put the Control Point results in the array
                                }
                                catch (Exception e1)
                                {
                                    Console.WriteLine(e1.Message.ToString());
                                }
                            }
                            else if (hybridShape is HybridShapeTypeLib.HybridShapePointTangent)
                            {
                                // A tangent point is added with its local coordinates, but without
                                // bodyName and without joining the name lookup.
                                HybridShapeTypeLib.HybridShapePointTangent point = hybridShape as HybridShapeTypeLib.HybridShapePointTangent;
                                Array position = Array.CreateInstance(typeof(Object), 3);
                                position = Array.CreateInstance(typeof(Object), 3);
                                point.GetCoordinates(position);
                                PointInfo pointInfo = new PointInfo();
                                pointInfo.name = hybridShape.get_Name();
                                pointInfo.x = (double)position.GetValue(0);
                                pointInfo.y = (double)position.GetValue(1);
                                pointInfo.z = (double)position.GetValue(2);
                                pointInfo.isExternal = false;
                                pointInfo.notSet = false;
                                pointInfo.shape = hybridShape;
                                routeInfo.Points.Add(pointInfo);
                            }
                            else if (hybridShape is HybridShapeTypeLib.HybridShapeSplit)
                            {
                                // Each cutting element of a split becomes a route point marked
                                // isSplit. The sample-body branch later cuts the route at these
                                // points.
                                HybridShapeTypeLib.HybridShapeSplit split = hybridShape as HybridShapeTypeLib.HybridShapeSplit;
                                int nbelems = split.GetNbElementsToKeep();
                                Reference refobjects = split.CuttingElem;
                                Reference refobjects2 = split.ElemToCut;
                                Console.WriteLine("        " + refobjects.DisplayName + "--" + hybridShape.get_Name());
                                Console.WriteLine("        " + refobjects2.DisplayName + "--" + hybridShape.get_Name());

                                int refcnt = split.GetNbCuttingElem();
                                try
                                {
                                    for (int cp_idx = 1; cp_idx <= refcnt; cp_idx++)
                                    {
                                        // Each pass reads the cutting element at cp_idx.
                                        Reference temp_reference = split.GetCuttingElem(cp_idx);
                                        Console.WriteLine("        " + temp_reference.DisplayName + "--" + hybridShape.get_Name());

                                        SPATypeLib.Measurable val_P = o.GetMeasurable(temp_reference);
                                        object[] point_setter = new object[3];
                                        val_P.GetPoint(point_setter);
                                        PointInfo pointInfo = new PointInfo();
                                        pointInfo.name = temp_reference.DisplayName;
                                        pointInfo.ReferenceDisplayName = temp_reference.DisplayName;
                                        pointInfo.bodyName = curHybridBody.get_Name();
                                        pointInfo.ReferecnceName = temp_reference.get_Name();
                                        pointInfo.x = (double)point_setter[0];
                                        pointInfo.y = (double)point_setter[1];
                                        pointInfo.z = (double)point_setter[2];
                                        pointInfo.notSet = false;
                                        pointInfo.shape = null;
                                        pointInfo.reference = temp_reference;
                                        // isSplit is what the sample-body branch scans to decide
                                        // whether and where a route is cut.
                                        pointInfo.isSplit = true;
                                        routeInfo.Points.Add(pointInfo);

                                        Console.WriteLine("        " + curHybridBody.get_Name() + "  " + split.get_Name() + " == >" + pointInfo.name);

                                        // For the first cutting element, the distance to the
                                        // route's first point is measured and written to the
                                        // console. The route itself is not changed by this.
                                        if (cp_idx == 1)
                                        {
                                            Reference referPoint = routeInfo.Points[0].reference;
                                            Reference referPoint2 = temp_reference;
                                            val_P = o.GetMeasurable(referPoint);
                                            double dist = val_P.GetMinimumDistance(referPoint2);
                                            Console.WriteLine(curHybridBody.get_Name() + " " + refcnt + " " + dist);

                                            SPATypeLib.Measurable val_P2 = o.GetMeasurable(referPoint);
                                            SPATypeLib.Measurable val_P3 = o.GetMeasurable(referPoint2);

                                            double[] minDistance = new double[1];
                                            double dist2 = val_P2.GetMinimumDistance(referPoint2);
                                        }
                                    } // put the Control Point results in the array
                                }
                                catch (Exception e1)
                                {
                                    Console.WriteLine(e1.Message.ToString());
                                }
                            }
                            else
                            {
                                Console.WriteLine("1            " + hybridShape.get_Name() + "," + Microsoft.VisualBasic.Information.TypeName(hybridShape) + ",");
                            }
                        }

                        // Removes later duplicates that have the same name and identical
                        // coordinates. j steps back after each removal so the shifted element is
                        // checked too.
                        for (int i = 0; i < routeInfo.Points.Count - 1; i++)
                        {
                            PointInfo pp1 = routeInfo.Points[i];
                            for (int j = i + 1; j < routeInfo.Points.Count; j++)
                            {
                                PointInfo pp2 = routeInfo.Points[j];

                                if (pp1.name.Equals(pp2.name) && pp1.x == pp2.x && pp1.y == pp2.y && pp1.z == pp2.z)
                                {
                                    routeInfo.Points.RemoveAt(j);
                                    j--;
                                }
                            }
                        }
                        
                        // Sets are added even when they produced no points.
                        branchList.Add(routeInfo);
                    }

                }
                else if (curHybridBody.get_Name().StartsWith("External References"))
                {
                    // External reference points are collected with isExternal set, and explicit
                    // surfaces are added without coordinates. These points feed only the decision
                    // whether rib-based routes are built.
                    if (curHybridBody.HybridShapes != null)
                    {
                        foreach (HybridShape hybridShape in curHybridBody.HybridShapes)
                        {

                            if (hybridShape is HybridShapeTypeLib.Point)
                            {
                                HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                                if (point == null)
                                    continue;
                                String pName= hybridShape.get_Name();
                                Array position = Array.CreateInstance(typeof(Object), 3);
                                point.GetCoordinates(position);
                                PointInfo pointInfo = new PointInfo();
                                pointInfo.name = hybridShape.get_Name();
                                pointInfo.bodyName = curHybridBody.get_Name();
                                pointInfo.x = (double)position.GetValue(0);
                                pointInfo.y = (double)position.GetValue(1);
                                pointInfo.z = (double)position.GetValue(2);
                                pointInfo.shape = hybridShape;
                                // Marks the point as coming from an External References set.
                                pointInfo.isExternal = true;
                                pointInfo.notSet = false;
                                Array pos1 = Array.CreateInstance(typeof(Object), 12);
                                PartDoc.Product.Position.GetComponents(pos1);
                                PartDoc.Product.ReferenceProduct.Position.GetComponents(pos1);

                                pointInfo.shape = hybridShape;
                                externalReferencePointList.Add(pointInfo);
                            }
                            else if (hybridShape is HybridShapeTypeLib.Line)
                            {
                            }
                            else if (hybridShape is HybridShapeTypeLib.Plane)
                            {
                            }
                            else if (hybridShape is HybridShapeTypeLib.HybridShapeCurveExplicit)
                            {
                                HybridShapeTypeLib.HybridShapeCurveExplicit curve = hybridShape as HybridShapeTypeLib.HybridShapeCurveExplicit;
                            }
                            else if (hybridShape is HybridShapeTypeLib.HybridShapePointOnSurface)
                            {
                            }
                            else if (hybridShape is HybridShapeTypeLib.HybridShapeSurfaceExplicit)
                            {
                                // A surface entry carries a name and its shape, but no
                                // coordinates.
                                HybridShapeTypeLib.HybridShapeSurfaceExplicit curve = hybridShape as HybridShapeTypeLib.HybridShapeSurfaceExplicit;
                                PointInfo pointInfo = new PointInfo();
                                pointInfo.name = hybridShape.get_Name();
                                pointInfo.bodyName = curHybridBody.get_Name();
                                pointInfo.shape = hybridShape;
                                pointInfo.isExternal = true;

                                externalReferencePointList.Add(pointInfo);
                            }
                            else
                            {
                                Console.WriteLine("         " + hybridShape.get_Name());
                            }


                        }
                    }
                }
                else
                {


                    // Points from any other geometric set also join the name lookup for control
                    // points.
                    if (curHybridBody.HybridShapes != null)
                    {
                        foreach (HybridShape hybridShape in curHybridBody.HybridShapes)
                        {

                            if (hybridShape is HybridShapeTypeLib.Point)
                            {
                                HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                                if (point == null)
                                    continue;
                                Array position = Array.CreateInstance(typeof(Object), 3);
                                point.GetCoordinates(position);
                                PointInfo pointInfo = new PointInfo();
                                pointInfo.name = hybridShape.get_Name();
                                pointInfo.x = (double)position.GetValue(0);
                                pointInfo.y = (double)position.GetValue(1);
                                pointInfo.z = (double)position.GetValue(2);
                                pointInfo.isExternal = false;
                                pointInfo.notSet = false;
                                pointInfo.shape = hybridShape;
                                hybridShapePointList.Add(pointInfo);
                            }


                        }
                    }

                }
            }
            #endregion


            #region Sample body가 없으면 External body 호출한 명칭과 Ribs에 해당하는 Name을 가진 HybridBody에 대해 자동 Routing 구성
            // When there are no ElecRouteBody sets, body splines whose names equal a rib center
            // curve become routes. Their control points carry names only and are marked notSet, to
            // be positioned by name below.
            if (!isCreatedSampleBody && externalRibs.Count > 0 && (hybridShapePointList.Count > 0 || externalReferencePointList.Count > 0))
            {
                foreach (Body body in PartDoc.Part.Bodies)
                {
                    if (body.HybridShapes != null)
                    {
                        foreach (HybridShape hybridShape in body.HybridShapes)
                        {
                            // A body hybrid shape counts only when its name equals a rib center
                            // curve's display name exactly.
                            bool contained = false;
                            foreach (string temp in externalRibs)
                            {
                                if (temp.Equals(hybridShape.get_Name()))
                                {
                                    contained = true;
                                    break;
                                }
                            }
                            if (contained)
                            {

                                RouteInfo routeInfo = new RouteInfo();
                                routeInfo.name = hybridShape.get_Name();
                                routeInfo.FilePath = doc.FullName;
                                routeInfo.OriginName = hybridShape.get_Name();
                                // Only splines yield points here. A matching shape of any other
                                // type produces an empty route, which the count check below
                                // discards.
                                if (hybridShape is HybridShapeTypeLib.HybridShapeSpline)
                                {
                                    HybridShapeTypeLib.HybridShapeSpline splinedata = hybridShape as HybridShapeTypeLib.HybridShapeSpline;
                                    int lastpoint_idx = splinedata.GetNbControlPoint();
                                    Reference temp_reference = splinedata.GetPoint(lastpoint_idx);
                                    try
                                    {
                                        for (int cp_idx = 1; cp_idx <= lastpoint_idx; cp_idx++)
                                        {
                                            temp_reference = splinedata.GetPoint(cp_idx);

                                            PointInfo pointInfo = new PointInfo();
                                            pointInfo.name = temp_reference.DisplayName;
                                            pointInfo.ReferenceDisplayName = temp_reference.DisplayName;
                                            pointInfo.isExternal = false;
                                            pointInfo.notSet = true;
                                            pointInfo.shape = hybridShape;
                                            routeInfo.Points.Add(pointInfo);
                                        } // put the Control Point results in the array
                                    }
                                    catch (Exception e1)
                                    {
                                        Console.WriteLine(e1.Message.ToString());
                                    }
                                }

                                // Routes without points are not kept.
                                if (routeInfo.Points.Count > 0)
                                    branchList.Add(routeInfo);

                            }
                        }
                    }
                }
            }
            #endregion

            #region 라우팅 가능한 Route Point에 X,Y,Z 값 입히기
            // Gives coordinates to control points that carry only a name.
            foreach (RouteInfo route in branchList)
            {
                foreach (PointInfo pointInfo in route.Points)
                {
                    // A control point takes the coordinates of the first point with the same name
                    // in hybridShapePointList. A point without a match keeps notSet and default
                    // coordinates.
                    if (pointInfo.notSet == true)
                    {
                        foreach (PointInfo pointInfo2 in hybridShapePointList)
                        {
                            if (pointInfo.name.Equals(pointInfo2.name))
                            {
                                pointInfo.x = pointInfo2.x;
                                pointInfo.y = pointInfo2.y;
                                pointInfo.z = pointInfo2.z;
                                pointInfo.notSet = false;
                                pointInfo.isExternal = false;
                                break;
                            }
                        }
                    }
                }
            }
            #endregion

            #region 라우팅 Route Point들 정렬
            // Greedy nearest-neighbour ordering: from each position, the nearest later point is
            // swapped into the next slot, and the first point stays first. Example: points on x at
            // A=0, B=10 and C=2 become A, C, B.
            foreach (RouteInfo route in branchList)
            {
                for (int i = 0; i < route.Points.Count - 1; i++)
                {
                    PointInfo curpoint = route.Points[i];
                    double temp = -1;
                    PointInfo tempOldPointInfo = null;
                    int oldIndex = -1;
                    for (int j = i + 1; j < route.Points.Count; j++)
                    {
                        PointInfo curpoint2 = route.Points[j];

                        if (tempOldPointInfo == null)
                        {
                            tempOldPointInfo = curpoint2;
                            temp = Math.Sqrt(Math.Pow(curpoint2.x - curpoint.x, 2) + Math.Pow(curpoint2.y - curpoint.y, 2) + Math.Pow(curpoint2.z - curpoint.z, 2));
                            oldIndex = j;
                        }
                        else
                        {
                            double temp2 = Math.Sqrt(Math.Pow(curpoint2.x - curpoint.x, 2) + Math.Pow(curpoint2.y - curpoint.y, 2) + Math.Pow(curpoint2.z - curpoint.z, 2));
                            if (temp2 < temp)
                            {
                                tempOldPointInfo = curpoint2;
                                temp = temp2;
                                oldIndex = j;
                            }
                        }
                    }
                    // The swap puts the nearest point next and moves the displaced one to where
                    // the nearest was.
                    if (tempOldPointInfo != null)
                    {
                        PointInfo nextPoint = route.Points[i + 1];
                        route.Points[oldIndex] = nextPoint;
                        route.Points[i + 1] = tempOldPointInfo;
                    }
                }
            }
            #endregion


            #region CATIA V4 Tool 에서 선형으로 라인을 뽑아서 만든 기하 집합에 대해 Routing Object 갯수를 맞추기 위해 Z 자 형태를 가진 line의 중간부분을 새 Route 로 만들기

            // Splits a route where an interior point coincides exactly with the first or last
            // point of another route. Example: route P0..P3 with P2 equal to another route's start
            // becomes P0,P1,P2 and P2,P3, so both parts share the split point.
            if (!isCreatedSampleBody && branchList.Count > 0)
            {
                for (int i = 0; i < branchList.Count; i++)
                {
                    RouteInfo route = branchList.ElementAt(i);
                    if (route.Points.Count > 2)
                    {
                        bool divided = false;
                        for (int j = 1; j < route.Points.Count - 1; j++)
                        {
                            PointInfo temp = route.Points.ElementAt(j);
                            for (int k = 0; k < branchList.Count; k++)
                            {
                                if (i == k)
                                    continue;
                                RouteInfo route2 = branchList.ElementAt(k);
                                PointInfo point1 = route2.Points.First();
                                PointInfo point2 = route2.Points.Last();
                                // Only interior points are tested, since j runs from 1 to Count-2,
                                // and coordinates must be exactly equal.
                                if ((temp.x == point1.x && temp.y == point1.y && temp.z == point1.z) ||
                                    (temp.x == point2.x && temp.y == point2.y && temp.z == point2.z))
                                {
                                    RouteInfo FirstRoute = new RouteInfo();
                                    FirstRoute.name = route.name + "_F_SPLIT_BY_EVLANIA";
                                    FirstRoute.FilePath = doc.FullName;
                                    FirstRoute.OriginName = route.OriginName;


                                    for (int m = 0; m <= j; m++)
                                    {
                                        FirstRoute.Points.Add(route.Points.ElementAt(m));
                                    }

                                    RouteInfo TwoRoute = new RouteInfo();
                                    TwoRoute.name = route.name + "_T_SPLIT_BY_EVLANIA";
                                    TwoRoute.FilePath = doc.FullName;
                                    TwoRoute.OriginName = route.OriginName;
                                    for (int m = j; m < route.Points.Count; m++)
                                    {
                                        TwoRoute.Points.Add(route.Points.ElementAt(m));
                                    }
                                    // TwoRoute is inserted at i and FirstRoute is then inserted in
                                    // front of it, so the parts take the original's place with the
                                    // first part first.
                                    branchList.Insert(i, TwoRoute);
                                    branchList.Insert(i, FirstRoute);
                                    branchList.Remove(route);
                                    divided = true;
                                    break;
                                }
                            }
                            if (divided)
                            {
                                break;
                            }
                        }
                        if (divided)
                        {
                            // i steps back so the first part is examined again and may split
                            // further at another interior point.
                            i--;
                        }
                    }

                }//1



                // Routes without a length get one from getLengthPointToPoint. That call adds a
                // dimension and a formula to the part, and returns empty text when it cannot find
                // the parameters it needs.
                foreach (RouteInfo route in branchList)
                {
                    if (route.Length == null)
                        route.Length = this.getLengthPointToPoint(PartDoc, route);
                }
            }

            #endregion


            #region  EVLANIA가 만든 Routing 시작점과 끝점에서 긴 간격 길이를 가진 Routing List 의 Parameter명칭을 Split 해주기
            else if (isCreatedSampleBody && branchList.Count > 0)
            {
                // Cuts each route at its isSplit points into divided sub-routes. Each piece runs
                // from one cut point through the next, both included. Example: points
                // A,S1,B,C,S2,D give A..S1, S1..S2 and S2..D.
                for (int i = 0; i < branchList.Count; i++)
                {
                    RouteInfo route = branchList.ElementAt(i);
                    if (route.Points.Count > 2)
                    {
                        bool divided = false;
                        int oldint = i;
                        bool haveSplitChk = false;
                        // A route without any isSplit point is left whole.
                        for (int j = 0; j < route.Points.Count; j++)
                        {
                            PointInfo temp = route.Points[j];
                            if (temp.isSplit)
                            {
                                haveSplitChk = true;
                                break;
                            }
                        }
                        if (haveSplitChk)
                        {
                            int startIdx = 0;
                            int lastIdx = 0;
                            for (int k = 0; k < route.Points.Count - 1; k++)
                            {

                                List<PointInfo> tempList = new List<PointInfo>();
                                // startIdx ends on the cut point, so the next piece starts there.
                                // After the last cut, further iterations collect a single point
                                // and are skipped.
                                for (int m = startIdx; m < route.Points.Count; m++)
                                {
                                    PointInfo temp = route.Points[m];
                                    tempList.Add(temp);
                                    startIdx = m;
                                    lastIdx = m;
                                    // A piece must hold at least two points before a split point
                                    // can end it, so a split point at its start does not end it.
                                    if (tempList.Count > 1)
                                    {
                                        if (temp.isSplit)
                                            break;
                                    }
                                }
                                if (tempList.Count > 1)
                                {
                                    RouteInfo tempRoute = new RouteInfo();
                                    tempRoute.name = route.name + "_" + tempList[0].name + "_" + tempList[tempList.Count - 1].name;
                                    tempRoute.FilePath = route.FilePath;
                                    double tempLen = 0;
                                    for (int j = 0; j < tempList.Count - 1; j++)
                                    {
                                        PointInfo point = tempList[j];
                                        PointInfo point2 = tempList[j + 1];
                                        tempLen += Math.Sqrt(Math.Pow(point.x - point2.x, 2) + Math.Pow(point.y - point2.y, 2) + Math.Pow(point.z - point2.z, 2));
                                    }
                                    // A piece's length is the polyline sum, rounded to 3 decimals,
                                    // with the mm suffix.
                                    tempRoute.Length = Math.Round(tempLen, 3).ToString() + "mm";


                                    tempRoute.OriginName = route.OriginName;
                                    tempRoute.Points = new List<PointInfo>(tempList);
                                    tempRoute.isDivided = true;
                                    // The whole route's length text is kept in OriginLength for
                                    // the later reconciliation.
                                    tempRoute.OriginLength = route.Length;
                                    tempRoute.Diameter = route.Diameter;
                                    // Pieces are inserted after the original, in order.
                                    i++;
                                    branchList.Insert(i, tempRoute);
                                    divided = true;
                                    tempList = new List<PointInfo>();


                                }

                            }
                            // The original is then removed, and i steps back to account for the
                            // removed slot.
                            if (divided)
                            {
                                branchList.RemoveAt(oldint);
                                i = i - 1;
                            }
                        }

                    }
                }//2
                // Routing 시작점과 끝점에서 긴 간격 길이를 가진 Routing List 의 parameter 명칭을 Split 해주기
            }
            #endregion

            #region CATIA V4 Tool 에서 ProdPartInfo 마다 생성된 경우
            // With ElecRouteBody sets, harness parameters under Constraints, SegmentExtremity or
            // Number are read in document order.
            if (isCreatedSampleBody && branchList.Count > 0)
            {//단말부에만 존재하면 해당 라우트만 , 단말부, beg/ end  같이 있다면 단말부의 length만 쓰고, beg->end
                foreach (KnowledgewareTypeLib.Parameter parameter in PartDoc.Part.Parameters)
                {
                    // Document order matters because ExtractBranchableList reads consecutive
                    // pairs.
                    if (parameter.get_Name().Contains("\\Constraints\\") || parameter.get_Name().Contains("\\SegmentExtremity.") || parameter.get_Name().Contains("\\Number"))
                    {
                        ParamNameValue paramNameValue = new ParamNameValue(parameter.get_Name(), parameter.ValueAsString());
                        paramList.Add(paramNameValue);
                    }
                }// \\Constraints\\를 포함한 파라미터를 모두 추출한다.
                #region 단말부 형성
                if (paramList.Count > 0 && branchList.Count > 0)
                {
                    // Groups the parameters into branches and their segment lengths.
                    List<Branchable> realList = ExtractBranchableList(paramList);

                    // DeleteList is a working copy. Removing a route from it marks the route as
                    // settled and leaves branchList alone, while Length changes made through it
                    // apply to the shared RouteInfo objects. Four passes follow, from strict to
                    // loose.
                    List<RouteInfo> DeleteList = new List<RouteInfo>(branchList);
                    for (int i = 0; i < DeleteList.Count; i++)
                    {
                        RouteInfo FirstRoute = DeleteList[i];

                        if (!FirstRoute.isDivided)
                        {

                            // Pass 1 handles undivided routes. The text after the last dot of the
                            // origin name must equal that of a branch name, so ElecRouteBody.3
                            // compares as 3, and the length text must equal the branch length plus
                            // mm.
                            string[] namearr = FirstRoute.OriginName.Split(new char[] { '.' });
                            if (namearr.Length > 0)
                            {
                                string endName = namearr[namearr.Length - 1];
                                foreach (Branchable branch in realList)
                                {
                                    namearr = branch.name.Split(new char[] { '.' });
                                    if (namearr.Length > 0)
                                    {
                                        string endName2 = namearr[namearr.Length - 1];
                                        if (endName.Equals(endName2))
                                        {
                                            // This is an exact string comparison, so the lengths
                                            // match only if both sides format the number
                                            // identically.
                                            if (FirstRoute.Length.Equals(branch.Length + "mm"))
                                            {
                                                DeleteList.RemoveAt(i);
                                                i--;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }

                        }
                        //종단점(Clip) 객체 제거
                    }//1
                    // Pass 2 settles undivided routes on the length text alone.
                    for (int i = 0; i < DeleteList.Count; i++)
                    {
                        RouteInfo FirstRoute = DeleteList[i];
                        if (!FirstRoute.isDivided)
                        {
                            foreach (Branchable branch in realList)
                            {
                                if (FirstRoute.Length.Equals(branch.Length + "mm"))
                                {
                                    DeleteList.RemoveAt(i);
                                    i--;
                                    break;
                                }

                            }
                        }
                        //종단점(Connector) 객체 제거
                    }//2
                    // Pass 3 handles divided routes whose name suffix matches and whose original
                    // length equals the branch's, as judged by LengthEqual. The route takes the
                    // smallest branch segment length not below its own.
                    for (int i = 0; i < DeleteList.Count; i++)
                    {
                        RouteInfo FirstRoute = DeleteList[i];

                        if (FirstRoute.isDivided)
                        {
                            string[] namearr = FirstRoute.OriginName.Split(new char[] { '.' });
                            if (namearr.Length > 0)
                            {
                                string endName = namearr[namearr.Length - 1];
                                foreach (Branchable branch in realList)
                                {
                                    namearr = branch.name.Split(new char[] { '.' });
                                    if (namearr.Length > 0)
                                    {
                                        string endName2 = namearr[namearr.Length - 1];
                                        if (endName.Equals(endName2))
                                        {
                                            // The original length decides which branch a piece
                                            // belongs to, and the piece's own length then picks a
                                            // segment.
                                            if (branch.LengthEqual(FirstRoute.OriginLength))
                                            {

                                                double deleteValue = 0;
                                                double realBranchValue = 0;
                                                try
                                                {
                                                    // If the piece length cannot be parsed, deleteValue
                                                    // stays 0 and the smallest segment is chosen.
                                                    deleteValue = Double.Parse(FirstRoute.Length.Replace("mm", ""));
                                                }
                                                catch
                                                {

                                                }
                                                double compare = -1;
                                                foreach (BundleSegment segment in branch.SegmentList)
                                                {
                                                    // Example: segments 100, 130 and 150 with a route of
                                                    // 120.4mm give 130mm.
                                                    if (deleteValue <= segment.Length)
                                                    {
                                                        if (compare == -1)
                                                        {
                                                            compare = segment.Length - deleteValue;

                                                            realBranchValue = segment.Length;
                                                        }

                                                        else
                                                        {
                                                            if (segment.Length - deleteValue < compare)
                                                            {
                                                                compare = segment.Length - deleteValue;
                                                                realBranchValue = segment.Length;
                                                            }
                                                        }
                                                    }

                                                }
                                                // If no segment is large enough, realBranchValue
                                                // stays 0 and the route is left unchanged and
                                                // unsettled.
                                                if (realBranchValue != 0)
                                                {
                                                    FirstRoute.Length = realBranchValue + "mm";
                                                    DeleteList.RemoveAt(i);
                                                    i--;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }//3
                    // Pass 4 repeats pass 3 without the name-suffix condition.
                    for (int i = 0; i < DeleteList.Count; i++)
                    {
                        RouteInfo FirstRoute = DeleteList[i];
                        if (FirstRoute.isDivided)
                        {
                            foreach (Branchable branch in realList)
                            {
                                if (branch.LengthEqual(FirstRoute.OriginLength))
                                {

                                    double deleteValue = 0;
                                    double realBranchValue = 0;
                                    try
                                    {
                                        deleteValue = Double.Parse(FirstRoute.Length.Replace("mm", ""));
                                    }
                                    catch
                                    {

                                    }
                                    double compare = -1;
                                    foreach (BundleSegment segment in branch.SegmentList)
                                    {
                                        if(deleteValue <= segment.Length)
                                        {
                                            if(compare == -1)
                                            {
                                                compare = segment.Length - deleteValue;

                                                realBranchValue = segment.Length;
                                            }
                                            
                                            else
                                            {
                                                if(segment.Length -deleteValue < compare)
                                                {
                                                    compare = segment.Length - deleteValue;
                                                    realBranchValue = segment.Length;
                                                }
                                            }
                                        }
                                       
                                    }
                                    if (realBranchValue != 0)
                                    {
                                        FirstRoute.Length = realBranchValue + "mm";
                                        DeleteList.RemoveAt(i);
                                        i--;
                                        break;
                                    }
                                }

                            }
                        }

                    }//4
                }
                #endregion
                #region 간격 맞추기
                else if (paramList.Count == 0 && branchList.Count > 0)
                {
                    // Without harness parameters, divided pieces of one origin are stretched to
                    // share the gap to the original length. Each piece grows in proportion to its
                    // length over its own OriginLength.
                    List<RouteInfo> DeleteList = new List<RouteInfo>(branchList);
                    for (int i = 0; i < DeleteList.Count; i++)
                    {
                        if (!DeleteList[i].isDivided)
                        {
                            DeleteList.RemoveAt(i);
                            i--;
                        }
                    }
                    // A parse failure ends the adjustment for all remaining groups.
                    try
                    {
                        for (int i = 0; i < DeleteList.Count; i++)
                        {
                            string tempOriginName = DeleteList[i].OriginName;

                            double tempOriginTotalLength = 0;
                            for (int j = 0; j < DeleteList.Count; j++)
                            {
                                if (DeleteList[j].OriginName.Equals(tempOriginName))
                                {
                                    tempOriginTotalLength += Double.Parse(DeleteList[j].Length.Replace("mm", ""));
                                }
                            }
                            // Example: origin 300mm with pieces 100 and 150 gives a gap of 50. The
                            // pieces become 116.667 and 175mm.
                            double tlen2 = Double.Parse(DeleteList[i].OriginLength.Replace("mm", ""));
                            double remain = tlen2 - tempOriginTotalLength;
                            for (int j = 0; j < DeleteList.Count; j++)
                            {
                                if (DeleteList[j].OriginName.Equals(tempOriginName))
                                {
                                    double tempSCSDCExcept = Double.Parse(DeleteList[j].Length.Replace("mm", ""));
                                    double tempSCSDC = Double.Parse(DeleteList[j].OriginLength.Replace("mm", ""));
                                    // Example: a 100mm piece of a 300mm origin has a share of one
                                    // third.
                                    double radio = tempSCSDCExcept / tempSCSDC;
                                    double pdSldSetting = remain * radio;
                                    DeleteList[j].Length = Math.Round(tempSCSDCExcept + pdSldSetting, 3) + "mm";
                                    Console.WriteLine("test");
                                    // Pieces of the processed origin are removed, so each origin
                                    // group is adjusted once.
                                    DeleteList.RemoveAt(j);
                                    j--;

                                }
                            }
                            // Setting i to -1 makes the loop restart at 0 with the groups that
                            // remain.
                            i = -1;

                        }
                    }
                    catch
                    {

                    }

                }
                #endregion
            }//CATIA에서 제공되는 생성모듈을 이용할 경우
            #endregion
           
            #region 시작점과 연결점 객체 속성 추출 ClientObject , Object.LengthValue , Object.DiameterValue
       
            // Routes sharing an origin name get numbered names.
            if (branchList.Count > 0)
            {
                List<String> originList = new List<String>();
                foreach (RouteInfo route in branchList)
                {
                    originList.Add(route.OriginName);
                }
                // The loop drops a name when no later entry repeats it, and routes with a kept
                // origin are renamed through setName. Example: origins A, C, A give product_A_1
                // and product_A_2 for the two A routes, while C keeps its name.
                for (int i = 0; i < originList.Count - 1; i++)
                {
                    string str = originList[i];
                    int cnt = 0;
                    for (int j = i + 1; j < originList.Count; j++)
                    {
                        string str2 = originList[j];
                        if (str.Equals(str2))
                            cnt++;

                    }
                    if (cnt == 0)
                    {
                        originList.RemoveAt(i);
                        i--;
                    }
                    
                }
                // Numbering restarts at 1 for each origin in originList, following branchList
                // order.
                foreach (String origin in originList)
                {
                    int count = 1;
                    foreach (RouteInfo route in branchList)
                    {
                        if (origin.Equals(route.OriginName))
                        {
                            route.setName(subProduct.get_Name() + "_" + route.OriginName + "_" + count);
                            count++;
                        }
                    }
                }

                // Links coincident points between routes, recording the link only on the later
                // route's point.
                for (int i = 0; i < branchList.Count - 1; i++)
                {
                    RouteInfo route = branchList[i];
                    bool connected = false;
                    for (int j = 0; j < route.Points.Count; j++)
                    {
                        PointInfo point = route.Points[j];


                        for (int k = i + 1; k < branchList.Count; k++)
                        {
                            RouteInfo route2 = branchList[k];
                            bool connected2 = false;
                            for (int m = 0; m < route2.Points.Count; m++)
                            {
                                PointInfo point2 = route2.Points[m];
                                // Identical coordinates between two distinct points create a
                                // direct link.
                                if (!point.Equals(point2) && point.x == point2.x && point.y == point2.y && point.z == point2.z)
                                {
                                    bool typechk = false;
                                    foreach (PointInfo pp in point2.connectedRoute)
                                    {
                                        if (pp.Equals(point))
                                            typechk = true;
                                    }
                                    if (!typechk)
                                        point2.connectedRoute.Add(point);
                                    connected2 = true;
                                    break;
                                }
                                else if (!point.Equals(point2) && Math.Abs(point.x - point2.x) < route.Diameter && Math.Abs(point.y - point2.y) < route.Diameter && Math.Abs(point.z - point2.z) < route.Diameter)
                                {
                                    bool typechk = false;
                                    foreach (PointInfo pp in point2.connectedRoute)
                                    {
                                        if (pp.Equals(point))
                                            typechk = true;
                                    }
                                    if (!typechk)
                                    {
                                        // Snapping moves the later route's point, which is what
                                        // lets later exact-coordinate checks in the constructor
                                        // succeed.
                                        point2.x = point.x;
                                        point2.y = point.y;
                                        point2.z = point.z;
                                        point2.connectedRoute.Add(point);
                                    }



                                    connected2 = true;
                                    break;
                                }
                            }
                            if (connected2)
                            {
                                connected = true;
                            }
                        }
                    }
                    // A route is logged as unconnected when it made no link here and none of its
                    // points carries a link from an earlier route.
                    if (!connected)
                    {
                        foreach (PointInfo poi in route.Points)
                        {
                            if (poi.connectedRoute.Count > 0)
                            {
                                connected = true;
                                break;
                            }
                        }
                        if (!connected)
                            Console.WriteLine(route.name + " is not connected");
                    }


                }

                // The stored entry receives a copy of branchList.
                RouteInfoWithAssembly.RouteInfos = new List<RouteInfo>(branchList);
                RouteInfosList.Add(RouteInfoWithAssembly);
            }

            #endregion
        }
        /// <summary>
        /// Returns true when any publication name starts with Face_generated or ends with
        /// _generated(cpp) or _generated(bcp). Errors reading an item are ignored.
        /// </summary>
        private bool hasFaceGenPub(ProductStructureTypeLib.Product prod)
        {
            bool result = false;
            ProductStructureTypeLib.Publications publications = prod.Publications;
            for (int pub_idx = 1; pub_idx <= publications.Count; pub_idx++)
            {
                try
                {
                    if (publications.Item(pub_idx) != null)
                    {
                        ProductStructureTypeLib.Publication tempPubItem = publications.Item(pub_idx);
                        // Name checks are case-sensitive and apply to the publication's own name,
                        // not its valuation.
                        if (tempPubItem.get_Name().StartsWith("Face_generated") || tempPubItem.get_Name().EndsWith("_generated(cpp)") || tempPubItem.get_Name().EndsWith("_generated(bcp)"))
                        {

                            INFITF.Reference tempValue = tempPubItem.Valuation as INFITF.Reference;
                            result = true;
                            continue;
                        }

                    }
                }
                catch (Exception e1)
                {
                }

            }
            return result;
        }
        /// <summary>
        /// Applies the axis-angle rotation matrix once for each non-zero angle, each time about the
        /// same axis, axes. Angles are in radians. Example: (1,0,0) rotated about (0,0,1) by π/2
        /// gives about (0,1,0). The axis must be unit length for a pure rotation.
        /// </summary>
        private double[] RotateVectorAroundAxis(double[] point, double[] angles, double[] axes)
        {
            double[] result = new double[3] { point[0], point[1], point[2] };

            for (int i = 0; i < 3; i++)
            {
                double angle = angles[i];

                // Zero angles are skipped. Because every rotation uses the same axis, the three
                // angles amount to their sum.
                if (angle != 0.0)
                {
                    // Cosine and sine are narrowed to float, so results carry single-precision
                    // error of about 1e-7.
                    double cosAngle = (float)Math.Cos(angle);
                    double sinAngle = (float)Math.Sin(angle);

                    double x = result[0];
                    double y = result[1];
                    double z = result[2];

                    double ux = axes[0];
                    double uy = axes[1];
                    double uz = axes[2];
                    double newX = result[0] * (cosAngle + ux * ux * (1.0 - cosAngle)) + result[1] * (ux * uy * (1.0 - cosAngle) - uz * sinAngle) + result[2] * (ux * uz * (1.0 - cosAngle) + uy * sinAngle);
                    double newY = result[0] * (uy * ux * (1.0 - cosAngle) + uz * sinAngle) + result[1] * (cosAngle + uy * uy * (1.0 - cosAngle)) + result[2] * (uy * uz * (1.0 - cosAngle) - ux * sinAngle);
                    double newZ = result[0] * (uz * ux * (1.0 - cosAngle) - uy * sinAngle) + result[1] * (uz * uy * (1.0 - cosAngle) + ux * sinAngle) + result[2] * (cosAngle + uz * uz * (1.0 - cosAngle));

                    result[0] = newX;
                    result[1] = newY;
                    result[2] = newZ;
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the largest absolute value in the array, but the seed -1 counts as 1. So (3,-7)
        /// gives 7, (0.2,0.5) gives 1, and an empty array returns -1. Elements must be boxed
        /// doubles.
        /// </summary>
        private double MoreHigherVal(Array tx)
        {

            double toReturn = -1;
            foreach (var temp in tx)
            {
                toReturn = Math.Abs(toReturn) < Math.Abs((double)temp) ? Math.Abs((double)temp) : Math.Abs(toReturn);
            }
            return toReturn;
        }
        /// <summary>
        /// Returns true as soon as one geometric set name starts with ElecRouteBody.
        /// </summary>
        private bool checkExisitsElecRouteBody(PartDocument partDoc)
        {
            foreach (HybridBody curHybridBody in partDoc.Part.HybridBodies)
            {
                if (curHybridBody.get_Name().StartsWith("ElecRouteBody"))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true when any body contains a Rib shape. Null shapes are skipped.
        /// </summary>
        private bool checkExisitsRib(PartDocument partDoc)
        {
            bool isCreatedRibBody = false;

            foreach (Body body in partDoc.Part.Bodies)
            {
                if (body.Shapes.Count > 0)
                {
                    foreach (Shape shape in body.Shapes)
                    {
                        if (shape == null)
                            continue;
                        if (shape is Rib)
                        {
                            isCreatedRibBody = true;
                            break;
                        }
                    }
                }
                if (isCreatedRibBody)
                    break;
            }
            return isCreatedRibBody;
        }
        /// <summary>
        /// Among unmatched connectors, picks one owning a publication point whose name occurs
        /// within checkPoint's name, nearest by Manhattan distance between the product position and
        /// checkPoint.
        /// </summary>
        private ProdPartInfo getClosestConnector2(List<ProdPartInfo> connectors, PointInfo checkPoint)
        {
            ProdPartInfo temp = null;
            double lengpoint = 0;
            foreach (ProdPartInfo prodTemp in connectors)
            {
                if (prodTemp.isRoutingUsed)
                    continue;

                // A lengpoint of 0 doubles as "no candidate yet", so a candidate at distance 0
                // lets the next match take the first branch again.
                if (temp == null && lengpoint == 0)
                {
                    foreach (PointInfo pubpoint in prodTemp.PublicationPointList)
                    {
                        if (checkPoint.name.Contains(pubpoint.name))
                        {
                            lengpoint = Math.Abs(prodTemp.x - checkPoint.x) + Math.Abs(prodTemp.y - checkPoint.y) + Math.Abs(prodTemp.z - checkPoint.z);
                            temp = prodTemp;
                        }
                    }

                }
                else
                {
                    foreach (PointInfo pubpoint in prodTemp.PublicationPointList)
                    {
                        if (checkPoint.name.Contains(pubpoint.name))
                        {
                            double length = Math.Abs(prodTemp.x - checkPoint.x) + Math.Abs(prodTemp.y - checkPoint.y) + Math.Abs(prodTemp.z - checkPoint.z);

                            if (length < lengpoint)
                            {
                                temp = prodTemp;
                                lengpoint = length;
                            }
                        }
                    }

                }
            }

            return temp;
        }
        /// <summary>
        /// Among unmatched connectors whose position lies within MaxBoundaryLimit of checkPoint on
        /// every axis, returns the nearest by Manhattan distance, or null.
        /// </summary>
        private ProdPartInfo getClosestConnector(List<ProdPartInfo> connectors, PointInfo checkPoint)
        {
            ProdPartInfo temp = null;
            double lengpoint = 0;
            foreach (ProdPartInfo prodTemp in connectors)
            {
                if (prodTemp.isRoutingUsed)
                    continue;

                if (temp == null && lengpoint == 0)
                {
                    // The box uses each connector's own limit, so a connector with a large limit
                    // can claim distant points.
                    if (Math.Abs(prodTemp.x - checkPoint.x) <= prodTemp.MaxBoundaryLimit && Math.Abs(prodTemp.y - checkPoint.y) <= prodTemp.MaxBoundaryLimit && Math.Abs(prodTemp.z - checkPoint.z) <= prodTemp.MaxBoundaryLimit
                       )
                    {
                        lengpoint = Math.Abs(prodTemp.x - checkPoint.x) + Math.Abs(prodTemp.y - checkPoint.y) + Math.Abs(prodTemp.z - checkPoint.z);
                        temp = prodTemp;
                    }
                }
                else
                {
                    if (Math.Abs(prodTemp.x - checkPoint.x) <= prodTemp.MaxBoundaryLimit && Math.Abs(prodTemp.y - checkPoint.y) <= prodTemp.MaxBoundaryLimit && Math.Abs(prodTemp.z - checkPoint.z) <= prodTemp.MaxBoundaryLimit
                        )
                    {
                        double length = Math.Abs(prodTemp.x - checkPoint.x) + Math.Abs(prodTemp.y - checkPoint.y) + Math.Abs(prodTemp.z - checkPoint.z);

                        if (length < lengpoint)
                        {
                            temp = prodTemp;
                            lengpoint = length;
                        }
                    }
                }
            }

            return temp;
        }
        /// <summary>
        /// Finds parameter paths, relative to the part name, that name the route origin, its first
        /// point and its last point. When all three are found, it adds a length dimension driven by
        /// a formula over them and returns the dimension's value text; otherwise it returns an
        /// empty string. Each successful call adds one dimension and one relation to the part.
        /// </summary>
        private string getLengthPointToPoint(PartDocument partDoc, RouteInfo RouteInfo)
        {
            string startKey = "";
            string comp1Key = "";
            string compKey = "";
            string paramName = "";
            string linName = "LENGTH";
            PointInfo comp1 = RouteInfo.Points.First();
            PointInfo comp = RouteInfo.Points.Last();
            foreach (KnowledgewareTypeLib.Parameter parameter in partDoc.Part.Parameters)
            {
                // Only parameters under the part's own name are considered, and the part-name
                // prefix is removed before matching.
                if (parameter.get_Name().Contains(partDoc.Part.get_Name() + "\\"))
                {
                    string pName = parameter.get_Name().Replace(partDoc.Part.get_Name() + "\\", "");
                    if (startKey.Equals("") && pName.Contains("\\" + RouteInfo.OriginName + "\\"))
                    {
                        startKey = ExtractNameFromParam(pName, RouteInfo.OriginName);
                    }
                    if (comp1Key.Equals("") && pName.Contains("\\" + comp1.name + "\\"))
                    {
                        comp1Key = ExtractNameFromParam(pName, comp1.name);
                    }
                    if (compKey.Equals("") && pName.Contains("\\" + comp.name + "\\"))
                    {
                        compKey = ExtractNameFromParam(pName, comp.name);
                    }
                }
                // The scan stops once all three keys are found. Each key keeps the first path that
                // matched it.
                if (!startKey.Equals("") && !comp1Key.Equals("") && !compKey.Equals(""))
                    break;
            }
            if (!startKey.Equals("") && !comp1Key.Equals("") && !compKey.Equals(""))
            {
                Parameters tempParameters = partDoc.Part.Parameters;

                // The dimension is created with an empty name and renamed once the full name is
                // known.
                Dimension tempDim = tempParameters.CreateDimension(ref paramName, ref linName, 0);

                linName = "LENGTH_" + RouteInfo.name + "_" + comp1.name + "_" + comp.name;
                tempDim.Rename(ref linName);
                Relations tempRelations = partDoc.Part.Relations;
                string temps = "Formula_" + RouteInfo.name + "_" + comp1.name + "_" + comp.name;
                string comment = "EVLANIA";
                // The formula measures the length of the origin element between the first and last
                // points, and its value becomes the route length text.
                Formula tempFormula = tempRelations.CreateFormula(ref temps, ref comment, tempDim, "length(" + startKey + " ," + comp1Key + " ," + compKey + " ) ");
                return tempDim.ValueAsString();
            }
            return "";
        }
        /// <summary>
        /// Rejoins backslash segments up to and including the first one equal to searchStr.
        /// Example: Set.1\Curve.2\Length with Curve.2 gives Set.1\Curve.2. Without a matching
        /// segment the whole path comes back, and an empty input returns searchStr.
        /// </summary>
        private string ExtractNameFromParam(string paramStr, string searchStr)
        {
            string result = "";
            string[] paths = paramStr.Split(new char[] { '\\' }
                                       );
            foreach (string path in paths)
            {
                if (!result.Equals(""))
                    result += "\\";
                result += path;
                if (searchStr.Equals(path))
                    break;
            }
            // This branch is reached only when every segment was empty.
            if (result.Equals(""))
                return searchStr;
            return result;
        }
        /// <summary>
        /// Reads consecutive parameter pairs: a Reference designator followed by Separation code
        /// opens a branch; a Length followed by Reference designator adds a segment; a Number
        /// followed by Reference designator closes the branch. A branch still open at the end is
        /// added too.
        /// </summary>
        private List<Branchable> ExtractBranchableList(List<ParamNameValue> paramList)
        {
            List<Branchable> result = new List<Branchable>();
            Branchable tempBranch = null;
            for (int i = 0; i < paramList.Count - 1; i++)
            {
                ParamNameValue tempStr = paramList[i];
                ParamNameValue tempStr2 = paramList[i + 1];
                //SegmentExtremity
                if (tempStr.name.Contains("\\Reference designator") && tempStr2.name.Contains("\\Separation code"))
                {
                    // The branch name is the second-to-last path segment, the container of the
                    // Reference designator parameter.
                    tempBranch = new Branchable();
                    string[] vs = tempStr.name.Split(new char[] { '\\' }
                                                     );
                    tempBranch.name = vs[vs.Length - 2];

                }
                else if (tempStr.name.Contains("\\Length") && tempStr2.name.Contains("\\Reference designator") && tempBranch != null)
                {
                    // A segment is recorded only while a branch is open. Its name is taken the
                    // same way from the Length parameter's path.
                    BundleSegment segment = new BundleSegment();
                    string[] vs = tempStr.name.Split(new char[] { '\\' }
                                                     );
                    segment.name = vs[vs.Length - 2];
                    segment.setLength(tempStr.Value);
                    tempBranch.SegmentList.Add(segment);
                }
                else if (tempStr.name.Contains("\\Number") && tempStr2.name.Contains("\\Reference designator") && tempBranch != null)
                {
                    // Closing a branch adds it to the result and clears tempBranch, so following
                    // Length entries are ignored until the next branch opens.
                    if (tempBranch != null)
                        result.Add(tempBranch);
                    tempBranch = null;
                }

            }
            // The last parameter is seen only as the second of a pair, so a branch still open at
            // the end is added here.
            if (tempBranch != null)
                result.Add(tempBranch);

            return result;
        }
        private void GetWorldCoordinates(ProdPartInfo prodInfo, PointInfo point)
        {
            double[] worldCoordinates = new double[3];

            double posX = prodInfo.oriPoint[0];
            double posY = prodInfo.oriPoint[1];
            double posZ = prodInfo.oriPoint[2];

            double angleX = prodInfo.angle[0];
            double angleY = prodInfo.angle[1];
            double angleZ = prodInfo.angle[2];

            double rotateX = prodInfo.axis[0];
            double rotateY = prodInfo.axis[1];
            double rotateZ = prodInfo.axis[2];

            double tX = prodInfo.x;
            double tY = prodInfo.y;
            double tZ = prodInfo.z;
            double relativeX = point.x;
            double relativeY = point.y;
            double relativeZ = point.z;


            double worldX = relativeX * posX + relativeY * posY + relativeZ * posZ + tX;
            double worldY = relativeX * angleX + relativeY * angleY + relativeZ * angleZ + tY;
            double worldZ = relativeX * rotateX + relativeY * rotateY + relativeZ * rotateZ + tZ;


        }
        /// <summary>
        /// Applies the product's orientation rows and translation, both rounded to 3 decimals, then
        /// repeats for each parent product. Example: identity rows with translation (100,0,0) map
        /// (1,2,3) to (101,2,3); a parent translated by (0,50,0) then gives (101,52,3).
        /// </summary>
        private double[] TransformToGlobalCoordinatesNormal(Product prod, double x, double y, double z)
        {
            double[] localPosition = new double[3];
            localPosition[0] = x;
            localPosition[1] = y;
            localPosition[2] = z;
            Array prodPosition = Array.CreateInstance(typeof(Object), 12);
            prod.Position.GetComponents(prodPosition);

            double[] productPosition = new double[12];

            productPosition[0] = Math.Round((double)prodPosition.GetValue(0), 3);
            productPosition[1] = Math.Round((double)prodPosition.GetValue(1), 3);
            productPosition[2] = Math.Round((double)prodPosition.GetValue(2), 3);
            productPosition[3] = Math.Round((double)prodPosition.GetValue(3), 3);
            productPosition[4] = Math.Round((double)prodPosition.GetValue(4), 3);
            productPosition[5] = Math.Round((double)prodPosition.GetValue(5), 3);
            productPosition[6] = Math.Round((double)prodPosition.GetValue(6), 3);
            productPosition[7] = Math.Round((double)prodPosition.GetValue(7), 3);
            productPosition[8] = Math.Round((double)prodPosition.GetValue(8), 3);
            productPosition[9] = Math.Round((double)prodPosition.GetValue(9), 3);
            productPosition[10] = Math.Round((double)prodPosition.GetValue(10), 3);
            productPosition[11] = Math.Round((double)prodPosition.GetValue(11), 3);


            localPosition[0] = Math.Round(localPosition[0], 3);
            localPosition[1] = Math.Round(localPosition[1], 3);
            localPosition[2] = Math.Round(localPosition[2], 3);

            // Row i of the matrix, dotted with the rounded local point, plus translation entry 9+i
            // gives global coordinate i.
            double globalX = productPosition[0] * localPosition[0] + productPosition[1] * localPosition[1] + productPosition[2] * localPosition[2] + productPosition[9];
            double globalY = productPosition[3] * localPosition[0] + productPosition[4] * localPosition[1] + productPosition[5] * localPosition[2] + productPosition[10];
            double globalZ = productPosition[6] * localPosition[0] + productPosition[7] * localPosition[1] + productPosition[8] * localPosition[2] + productPosition[11];
            double[] globalPosition = new double[3]
            {
                globalX,
                globalY,
                globalZ
            };
            Console.WriteLine(Microsoft.VisualBasic.Information.TypeName(prod.Parent));

            // Recursion stops when the parent is not a Products collection or that collection's
            // parent is not a Product.
            if (prod.Parent is Products)
            {
                Products subProdcutParent = prod.Parent as Products;
                Console.WriteLine(Microsoft.VisualBasic.Information.TypeName(subProdcutParent.Parent));
                if (subProdcutParent.Parent is Product)
                {
                    double[] result = TransformToGlobalCoordinatesNormal(subProdcutParent.Parent as Product,
                        globalX,
                        globalY,
                        globalZ);
                    globalPosition[0] = result[0];
                    globalPosition[1] = result[1];
                    globalPosition[2] = result[2];

                }
            }


            return globalPosition;
        }
        /// <summary>
        /// One-level transform. Parent assemblies are not applied.
        /// </summary>
        private double[] TransformToGlobalCoordinates(Product prod, double x, double y, double z)
        {
            double[] localPosition = new double[3];
            localPosition[0] = x;
            localPosition[1] = y;
            localPosition[2] = z;


            
            // Stays null if reading the position throws, because the catch below returns it
            // unchanged.
            double[] globalPosition = null;
            try
            {
                globalPosition = TransformToGlobalCoordinates(localPosition,
                prod);

            }
            catch { }


            return globalPosition;
        }
        /// <summary>
        /// Reads the product's twelve position components and applies them to the point, with all
        /// values rounded to 3 decimals.
        /// </summary>
        private double[] TransformToGlobalCoordinates(double[] localPosition, Product prod)
        {
            Array prodPosition = Array.CreateInstance(typeof(Object), 12);
            prod.Position.GetComponents(prodPosition);

            double[] productPosition = new double[12];

            productPosition[0] = Math.Round((double)prodPosition.GetValue(0), 3);
            productPosition[1] = Math.Round((double)prodPosition.GetValue(1), 3);
            productPosition[2] = Math.Round((double)prodPosition.GetValue(2), 3);
            productPosition[3] = Math.Round((double)prodPosition.GetValue(3), 3);
            productPosition[4] = Math.Round((double)prodPosition.GetValue(4), 3);
            productPosition[5] = Math.Round((double)prodPosition.GetValue(5), 3);
            productPosition[6] = Math.Round((double)prodPosition.GetValue(6), 3);
            productPosition[7] = Math.Round((double)prodPosition.GetValue(7), 3);
            productPosition[8] = Math.Round((double)prodPosition.GetValue(8), 3);
            productPosition[9] = Math.Round((double)prodPosition.GetValue(9), 3);
            productPosition[10] = Math.Round((double)prodPosition.GetValue(10), 3);
            productPosition[11] = Math.Round((double)prodPosition.GetValue(11), 3);


            // The caller's array is rounded in place, so its values change after the call.
            localPosition[0] = Math.Round(localPosition[0], 3);
            localPosition[1] = Math.Round(localPosition[1], 3);
            localPosition[2] = Math.Round(localPosition[2], 3);

            // Global x is row 0 of the matrix dotted with the local point plus translation entry
            // 9; y and z follow with rows 1 and 2.
            double temp1 = productPosition[0] * localPosition[0] + productPosition[1] * localPosition[1] + productPosition[2] * localPosition[2] + productPosition[9];
            double temp2 = productPosition[3] * localPosition[0] + productPosition[4] * localPosition[1] + productPosition[5] * localPosition[2] + productPosition[10];
            double temp3 = productPosition[6] * localPosition[0] + productPosition[7] * localPosition[1] + productPosition[8] * localPosition[2] + productPosition[11];
            double[] returnarr = new double[3];
            returnarr[0] = temp1;
            returnarr[1] = temp2;
            returnarr[2] = temp3;
            return returnarr;
        }
        /// <summary>
        /// Same transform from a component array, without rounding.
        /// </summary>
        private double[] TransformToGlobalCoordinates(double[] localPosition, double[] productPosition)
        {
            double[] globalPosition = new double[3];

            double[,] rotationMatrix = new double[3, 3]
            {
        { productPosition[0], productPosition[1], productPosition[2] },
        { productPosition[3], productPosition[4], productPosition[5] },
        { productPosition[6], productPosition[7], productPosition[8] }
            };

            double[] translationVector = new double[3]
            {
        productPosition[9],
        productPosition[10],
        productPosition[11]
            };

            double[] rotatedPosition = new double[3];
            rotatedPosition[0] = rotationMatrix[0, 0] * localPosition[0] + rotationMatrix[0, 1] * localPosition[1] + rotationMatrix[0, 2] * localPosition[2];
            rotatedPosition[1] = rotationMatrix[1, 0] * localPosition[0] + rotationMatrix[1, 1] * localPosition[1] + rotationMatrix[1, 2] * localPosition[2];
            rotatedPosition[2] = rotationMatrix[2, 0] * localPosition[0] + rotationMatrix[2, 1] * localPosition[1] + rotationMatrix[2, 2] * localPosition[2];

            globalPosition[0] = rotatedPosition[0]+ translationVector[0] ;
            globalPosition[1] = rotatedPosition[1]+ translationVector[1] ;
            globalPosition[2] = rotatedPosition[2]+ translationVector[2] ;


            return globalPosition;
        }
        /// <summary>
        /// Tests visibility by selecting the product, which clears the document's current selection
        /// as a side effect.
        /// </summary>
        private bool isVisible(ProductDocument productDocument, Product prod)
        {
            Selection productSelection = productDocument.Selection;
            // Clearing first makes the selection contain just this product, so GetShow reports its
            // state alone.
            productSelection.Clear();
            productSelection.Add(prod);
            VisPropertySet productSelectionVisPropertySet =
                productSelection.VisProperties;
            CatVisPropertyShow productSelectionShowState = CatVisPropertyShow.catVisPropertyNoShowAttr;
            // Only the shown state counts as visible. Any other state, including the no-show
            // default, returns false.
            productSelectionVisPropertySet.GetShow(out productSelectionShowState);

            if (productSelectionShowState.Equals(CatVisPropertyShow.catVisPropertyShowAttr))
                return true;
            return false;
        }
        /// <summary>
        /// Depth-first walk over the product tree, appending visible leaves to prodList in
        /// collection order.
        /// </summary>
        private void m(ProductStructureTypeLib.ProductDocument Doc, ProductStructureTypeLib.Product prod, List<ProductStructureTypeLib.Product> prodList)
        {
            // An invisible product ends the walk for its whole subtree.
            bool result = isVisible(Doc, prod);

            if (!result)
                return;

            // A product without children counts as a leaf and is appended. Others recurse into
            // their children.
            if (prod.Products.Count == 0)
            {
                List<String> publist = PubcationList(prod);
                prodList.Add(prod);
                return;
            }
            else
            {
                foreach (ProductStructureTypeLib.Product product in prod.Products)
                {
                    m(Doc, product, prodList);
                }
            }
        }
    }
}
