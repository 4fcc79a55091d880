/*
 * Builds a colon-delimited DSI text export of a manufacturing harness design. The constructor runs
 * exportToDSI, which reads the design's entities and its node and segment layers into name maps,
 * component lists and segment records. Export then writes a fixed sequence of '%'-headed sections
 * from that state, writing "! None" where a section has nothing to list. getNodeName names each
 * node after a connector or clip that sits on it, and falls back to a numbered N name otherwise.
 * DSI_NameInfo, DSI_Segment, DSI_insulation and DSI_multicore carry the field values for their
 * sections.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Sub;
using DevExpress.XtraSplashScreen;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Collects everything at construction and writes the file on demand, so Export can be called
    /// only after the constructor has finished, which it always has once an instance exists.
    /// </summary>
    public class DSI_Export_CADvizorMFG
    {
        public string fileName;
        /// <summary>
        /// Maps a node figure's UniqueName to its exported name, which is a connector name, a CLIP
        /// name or N followed by a sequence number.
        /// </summary>
        public Dictionary<string, string> nodeNameMap;
        /// <summary>
        /// Maps a connector entity Id to its name, holding only the first entity seen for each
        /// distinct name.
        /// </summary>
        public Dictionary<string, string> connNameMap;
        /// <summary>
        /// Maps a clip entity Id to its generated name, numbered from CLIP3201 in entity
        /// enumeration order.
        /// </summary>
        public Dictionary<string, string> clipNameMap;
        /// <summary>
        /// Maps a component-string entity Id to its generated name, numbered from OTH04101.
        /// </summary>
        public Dictionary<string, string> etcNameMap;

        string fullName = "";

        /// <summary>
        /// Written into the harness header line and into every connector line.
        /// </summary>
        string _datum = "back";

        string _itemName = "";
        string _stepName = "";
        string _prjName = "";
        string _clientName = "";
        string _createDate = "";
        string _revPtn = "";
        string selPtn;
        string orgDsnId;

        string m_userID;

        /// <summary>
        /// Only the keys are written, one per line in the Composite Option Codes section.
        /// </summary>
        Dictionary<string, string> CompositeOptMap;

        Dictionary<string, DSI_multicore> multicoreMap;
        Dictionary<string, PointD> nodePointMap;
        /// <summary>
        /// Keyed by a connector's library internal number; the value "W" marks it waterproof and
        /// "P" marks it as a pin.
        /// </summary>
        Dictionary<string, string> wpConnDic;

        /// <summary>
        /// Both fields take references to the shared library caches when the instance is built, so
        /// lookups see the cache dictionaries rather than a snapshot of them.
        /// </summary>
        Dictionary<string, NetDataPkg.NewLibData.Connector> _dbs_Conn = MFGMemCachedLib.LibConn;
        Dictionary<string, NetDataPkg.NewLibData.ETC> _dbs_ETC = MFGMemCachedLib.LibEtc;

        /// <summary>
        /// Filled by exportToDSI and written one line per wire in the wire specification section.
        /// </summary>
        List<MFGWireData> _wireList = new List<MFGWireData>();

        List<EntityPack> connModelList;
        List<EntityPack> clipModelList;
        List<EntityPack> etcModelList;

        bool isSealConn;

        DSI_NameInfo nameInfo;
        List<DSI_Segment> segmentList;
        List<DSI_insulation> insulationList;

        ICircuitDesign pnDesign;

        /// <summary>
        /// Stores the design identity and user, then calls exportToDSI so that every map and list
        /// read by Export exists before the caller can reach Export.
        /// </summary>
        public DSI_Export_CADvizorMFG(ICircuitDesign design, string _dsnId, string userID)
        {
            selPtn = design.Id;
            _itemName = design.Name;
            _stepName = "";
            _prjName = "";
            _clientName = "";
            _createDate = "";
            _revPtn = "";

            pnDesign = design;
            pnDesign.Id = selPtn;

            orgDsnId = _dsnId;
            m_userID = userID;

            _datum = "back";

            exportToDSI();
        }

        /// <summary>
        /// Writes the whole DSI file to filePath and returns true once the writer is closed; the
        /// section order below is positional and must match what the reader of the format expects.
        /// </summary>
        public bool Export(string filePath)
        {
            // Closes any splash form already open before showing the progress form, so the two do
            // not overlap.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("DSI file export");

            string itemName = _itemName;

            fileName = _prjName + "_" + _revPtn;
            fullName = filePath;

            // The old file is removed first because FileMode.OpenOrCreate does not truncate, so a
            // shorter export written over a longer file would leave stale bytes at the end.
            File.Delete(fullName);
            StreamWriter sw = new StreamWriter(new FileStream(fullName, FileMode.OpenOrCreate, FileAccess.Write), Encoding.Default);

            sw.WriteLine("! ************************************************************");
            sw.WriteLine("! * DSI Export File:     " + fullName);
            sw.WriteLine("! *      Created by:     CADVizor MFG Module");
            sw.WriteLine("! *   Creation Date:     " + DateTime.Now.ToString());
            sw.WriteLine("! *            User:     " + m_userID);
            sw.WriteLine("! ************************************************************");
            sw.WriteLine("! * Comment Marker    =  !");
            sw.WriteLine("! * Section Separator =  %");
            sw.WriteLine("! * Field Delimiter   =  :");
            sw.WriteLine("! * Export Spot Tape & Breakout Tape as components =  no");
            sw.WriteLine("! ************************************************************");
            sw.WriteLine("!");

            // The name information is completed here from the constructor's values; the issue,
            // version, site and tube fields were already set in exportToDSI.
            nameInfo.HarnessName1 = selPtn;
            nameInfo.HarnessName2 = itemName;
            nameInfo.CustomerName = _clientName;
            nameInfo.Range = _prjName + " " + _stepName + " " + _revPtn;
            nameInfo.SealedConnectors = isSealConn ? "true" : "false";

            sw.WriteLine("! Harness name information");
            // Fields are positional and separated by ':'; each run of consecutive colons stands
            // for empty fields, so adding or removing a colon shifts every later field.
            sw.WriteLine(nameInfo.HarnessName1 + ":" + nameInfo.HarnessIssue1 + ":" + nameInfo.HarnessDate1 + ":" +
                nameInfo.FileVersion + ":" + nameInfo.CustomerName + ":" + nameInfo.HarnessName2 + ":" + nameInfo.HarnessIssue2 + ":" +
                nameInfo.HarnessDate2 + ":::::" + nameInfo.Site + ":" + nameInfo.Range + ":::" + _datum + "::::::::::::::::" +
                nameInfo.TubeAddOnType + ":" + nameInfo.TubeAddOnFactor + ":" + nameInfo.ManualTerminal + ":" + nameInfo.SealedConnectors + "::::::");
            sw.WriteLine("% Harness note information");
            sw.WriteLine("! None");
            sw.WriteLine("!");
            sw.WriteLine("% Harness branch configuration");
            if (segmentList.Count > 0)
            {
                // Each segment is written as from-node name, its scaled coordinates with z fixed
                // at 0.00, to-node name with its coordinates, then the length, all to two
                // decimals; for example a length of 12 prints as 12.00.
                foreach (DSI_Segment ds in segmentList)
                {
                    sw.WriteLine(ds.fr_node + "::x" + String.Format("{0:0.00}", ds.fr_Point.X)
                        + "y" + String.Format("{0:0.00}", ds.fr_Point.Y) + "z0.00:" + ds.to_node + "::x" +
                        String.Format("{0:0.00}", ds.to_Point.X) + "y" + String.Format("{0:0.00}", ds.to_Point.Y) + "z0.00:"
                        + String.Format("{0:0.00}", ds.Length) + "::::::::::::::");
                }
            }
            else
            {
                sw.WriteLine("! None");
            }
            sw.WriteLine("!");

            sw.WriteLine("% Harness wire specification");
            if (_wireList.Count > 0)
            {
                foreach (MFGWireData wd in _wireList)
                {
                    string _wid = "";
                    string wire_base_code = "";

                    // A base code is built only for wires without a pair, for example COL "B",
                    // SQUA 0.5, MAT "M" gives WIRE_B_0.5_M; paired wires leave the field empty.
                    if (string.IsNullOrEmpty(wd.Pair))
                    {
                        wire_base_code = "WIRE_" + wd.COL + "_" + string.Format("{0:0.0#}", wd.SQUA) + "_" + wd.MAT;
                    }

                    string t1 = "";
                    // Maps the single-letter terminal code to a two-letter code; any other letter,
                    // or null, leaves the field empty.
                    if (wd.T1 == "G")
                        t1 = "AU";
                    else if (wd.T1 == "V")
                        t1 = "AG";
                    else if (wd.T1 == "T")
                        t1 = "SN";
                    else if (wd.T1 == "B")
                        t1 = "CU";

                    string t2 = "";
                    if (wd.T2 == "G")
                        t2 = "AU";
                    else if (wd.T2 == "V")
                        t2 = "AG";
                    else if (wd.T2 == "T")
                        t2 = "SN";
                    else if (wd.T2 == "B")
                        t2 = "CU";

                    string t3 = "false";

                    string t4 = operatorConvert(wd.APPCODE);
                    string partNo = wd.FROM_CONNECTOR;
                    string partNo2 = wd.TO_CONNECTOR;

                    // SQUA appears in two formats: "0.00" in the description and "0.0#" as the
                    // size, so 0.5 prints as "0.50" and "0.5" respectively while 0.35 prints as
                    // "0.35" in both.
                    string s = wd.WIRE + ":" + t4 + ":" + wd.MAT + " " + String.Format("{0:0.00}", wd.SQUA) +
                        ":" + wd.COL + ":" + String.Format("{0:0.0#}", wd.SQUA) + ":" + wd.MAT + "::" + _wid + ":" + partNo + "::" +
                        wd.PIN_ID1 + ":" + t1 + ":" + partNo2 + "::" + wd.PIN_ID2 + ":" + t2 + ":" + t3 + "::::::::" +
                        wd.AddLen + ":" + wd.AddLen + "::::" + wire_base_code + ":::";

                    sw.WriteLine(s);
                }
            }
            else
            {
                sw.WriteLine("! None");
            }
            sw.WriteLine("!");

            sw.WriteLine("% Harness main node components");
            if (connModelList.Count > 0)
            {
                foreach (EntityPack ep in connModelList)
                {
                    string internalName = "";
                    string partDesc = "";
                    string _libPn = "";


                    // The connector data is matched by name against the design's connector list,
                    // and an entity with no match is skipped with no line written.
                    var cData = CircuitDesignPresentor.Sub.SubExClass.ConnectorList(pnDesign).Where(x => x.Name.Equals(ep.Name)).FirstOrDefault();
                    if (cData == null)
                        continue;

                    var libraryId = cData.Libraryid;

                    // Internal name, description and part number stay empty unless the library id
                    // is present in the connector cache.
                    if (!string.IsNullOrEmpty(libraryId) && _dbs_Conn.ContainsKey(libraryId))
                    {
                        NetDataPkg.NewLibData.Connector conn = _dbs_Conn[libraryId];
                        internalName = conn.InternalNumber;
                        partDesc = conn.Description;
                        _libPn = conn.PartNumber;
                    }

                    string objtype = "CONNECTOR";
                    string waterproof = "false";
                    string is_pin = "false";

                    // Uses the internal number found above, so a connector without library data is
                    // looked up under an empty key.
                    if (wpConnDic.ContainsKey(internalName))
                    {
                        if (wpConnDic[internalName] == "W")
                            waterproof = "true";
                        if (wpConnDic[internalName] == "P")
                            is_pin = "true";
                    }

                    string experitember = "None";

                    string qu = ep.Name + "::::" + objtype + "::::" + internalName + ":1::" + partDesc + ":" + _libPn + ":FALSE:" + waterproof +
                        ":" + is_pin + ":::::" + experitember + ":::::" + _datum + "::::false::";
                    sw.WriteLine(qu);
                }
            }
            else
            {
                sw.WriteLine("! None");
            }
            // Clips and other components go into the same main-node section as connectors, each
            // group preceded by a comment line only when it has entries.
            if (clipModelList.Count > 0)
            {
                sw.WriteLine("! clips");
                foreach (EntityPack ep in clipModelList)
                {
                    string internalName = "";
                    string partDesc = "";
                    string _libPn = "";

                    // The description is the part number when the entity is a Whpa; otherwise it
                    // stays empty.
                    Whpa whpa = ep as Whpa;
                    if (whpa != null)
                        partDesc = whpa.PartNumber;
                    if (!string.IsNullOrEmpty(ep.LibraryId) && _dbs_ETC.ContainsKey(ep.LibraryId))
                    {
                        var lib = _dbs_ETC[ep.LibraryId];
                        _libPn = lib.PartNumber;
                        internalName = lib.InternalNumber;
                    }

                    // clipNameMap always holds ep.Id here because exportToDSI adds each clip to
                    // the map and to clipModelList in the same step.
                    string qu = clipNameMap[ep.Id] + "::::CLIP::" + clipNameMap[ep.Id] + "::" + partDesc + ":1::" + internalName
                        + ":" + _libPn + "::::::" + ep.Type + ":::::::::::::";
                    sw.WriteLine(qu);
                }
            }
            if (etcModelList.Count > 0)
            {
                sw.WriteLine("! other components");
                foreach (EntityPack ep in etcModelList)
                {
                    string internalName = "";
                    string partDesc = "";
                    string _libPn = "";


                    Whpa whpa = ep as Whpa;
                    if (whpa != null)
                    {
                        partDesc = whpa.PartNumber;
                    }
                    // Both values start empty a few lines above, so both fields end up carrying
                    // partDesc.
                    if (string.IsNullOrEmpty(_libPn))
                        _libPn = partDesc;
                    if (string.IsNullOrEmpty(internalName))
                        internalName = partDesc;

                    string experitember = "";


                    string qu = etcNameMap[ep.Id] + "::::ASSEMBLYITEM::" + etcNameMap[ep.Id] + "::" + partDesc + ":1::" + internalName
                        + ":" + _libPn + ":::::::::::::::::::" + experitember;
                    sw.WriteLine(qu);
                }
            }

            sw.WriteLine("!");

            sw.WriteLine("% Harness branch insulations");
            if (insulationList.Count > 0)
            {
                foreach (DSI_insulation di in insulationList)
                {
                    // The trailing fields depend on isTube: a tube writes "Fixed", "0.0", "no",
                    // "no", anything else writes two empty fields then "false", "false";
                    // protection is written twice, as the type and again after the layer.
                    string s = di.fr_node + "::" + di.to_node + "::::" + di.sizeStr + "::" + di.protection + ":::"
                        + di.moduleFrom + "::" + string.Format("{0:0}", di.Length) + "::::" + di.layer + ":" + di.protection
                        + ":" + di.internalNumber + ":" + di.oemNumber + ":" + di.manufacturerNumber + ":::" + di.category
                        + "::0.1:" + string.Format("{0:0}", di.cat_int) + "::::::" + (di.isTube ? "Fixed" : "") + ":" + (di.isTube ? "0.0" : "")
                        + "::" + (di.isTube ? "no" : "false") + ":" + (di.isTube ? "no" : "false");
                    sw.WriteLine(s);
                }
            }
            else
            {
                sw.WriteLine("! None");
            }
            sw.WriteLine("!");

            sw.WriteLine("% Harness center strips");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness multicores");
            // Entries are written in the dictionary's enumeration order, one line per multicore.
            if (multicoreMap.Count > 0)
            {
                foreach (DSI_multicore dm in multicoreMap.Values)
                {
                    string s = dm.multicoreName + ":" + dm.includeBOM + ":::::::::::" +
                        dm.material + "::" + dm.sheathed + "::::::" + dm.length + "::" + dm.wireInfo + "::";
                    sw.WriteLine(s);
                }
            }
            else
            {
                sw.WriteLine("! None");
            }
            sw.WriteLine("!");

            sw.WriteLine("% Module child details");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Module compatibility details");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Manual BOM quantities");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Composite Option Codes");
            if (CompositeOptMap.Count > 0)
            {
                foreach (KeyValuePair<string, string> kvp in CompositeOptMap)
                {
                    string s = kvp.Key + "::";
                    sw.WriteLine(s);
                }
            }
            else
            {
                sw.WriteLine("! None");
            }
            sw.WriteLine("!");

            sw.WriteLine("% Harness wire through nodes");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness branch insulation through nodes");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness mid wire components");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness wire / multicore markers");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness pin mappings");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% Harness Scope");
            sw.WriteLine("! None");
            sw.WriteLine("!");

            sw.WriteLine("% End of file marker.");
            // Closing the writer flushes buffered text to the file before the progress form is
            // closed.
            sw.Close();

            SplashScreenManager.CloseForm();

            return true;
        }

        /// <summary>
        /// Rewrites option operators into the file's notation: "*" becomes "$$", "+" becomes "||"
        /// and "-" becomes "!", so "A*B+-C" becomes "A$$B||!C". No replacement produces a character
        /// that a later one replaces, so the order of the calls does not change the result.
        /// </summary>
        string operatorConvert(string opt)
        {
            var _newOpt = opt.Replace("*", "$$");
            _newOpt = _newOpt.Replace("+", "||");
            _newOpt = _newOpt.Replace("-", "!");
            return _newOpt;
        }

        /// <summary>
        /// Rebuilds every collection the export reads, then fills them in three passes over the
        /// entities (connectors, clips, other components) followed by the node layer and the
        /// segment layer. Connectors must be collected first because getNodeName reads connNameMap
        /// and clipNameMap while nodes are being named.
        /// </summary>
        private void exportToDSI()
        {
            nodeNameMap = new Dictionary<string, string>();
            connNameMap = new Dictionary<string, string>();
            clipNameMap = new Dictionary<string, string>();
            etcNameMap = new Dictionary<string, string>();
            multicoreMap = new Dictionary<string, DSI_multicore>();
            CompositeOptMap = new Dictionary<string, string>();
            nodePointMap = new Dictionary<string, PointD>();
            connModelList = new List<EntityPack>();
            clipModelList = new List<EntityPack>();
            etcModelList = new List<EntityPack>();
            segmentList = new List<DSI_Segment>();
            insulationList = new List<DSI_insulation>();
            wpConnDic = new Dictionary<string, string>();

            isSealConn = false;

            // The name information gets its fixed defaults here; Export fills in the harness
            // names, customer, range and sealed flag later.
            nameInfo = new DSI_NameInfo();
            nameInfo.HarnessIssue1 = _revPtn;
            nameInfo.FileVersion = 12;
            nameInfo.HarnessIssue2 = _revPtn;
            nameInfo.Site = "SITE01";
            nameInfo.BoardLength = 99;
            nameInfo.BoardWidth = 99;
            nameInfo.TubeAddOnType = "Percentage";
            nameInfo.TubeAddOnFactor = "";
            nameInfo.ManualTerminal = "false";

            _wireList = ReportQueries.FindWireList<MFGWireData>(pnDesign).ToList();

            ILayer nodelayer = AppHelper.GetLayer(pnDesign, MfgLayerCategory.Node);
            ILayer seglayer = AppHelper.GetLayer(pnDesign, MfgLayerCategory.Segment);

            // Only the first connector with a given name is kept, so later entities that share a
            // name are absent from both connNameMap and connModelList.
            foreach (EntityPack x in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (x == null) continue;

                if (x.Type == (int)MfgEntityKind.Connector)
                {
                    if (connNameMap.ContainsValue(x.Name))
                        continue;
                    connNameMap.Add(x.Id, x.Name);
                    connModelList.Add(x);
                }
            }

            // Clip numbers follow the entity enumeration order: the first clip is CLIP3201, the
            // second CLIP3202.
            int nn = 3201;
            foreach (EntityPack x in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (x == null) continue;

                if (x.Type == (int)MfgEntityKind.Clip)
                {
                    clipNameMap.Add(x.Id, "CLIP" + nn.ToString());
                    clipModelList.Add(x);
                    nn++;
                }
            }

            // "OTH0" is prefixed to the number, so the first component is OTH04101.
            nn = 4101;
            foreach (EntityPack x in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (x == null) continue;

                if (x.Type == (int)MfgEntityKind.ComponentString)
                {
                    etcModelList.Add(x);
                    etcNameMap.Add(x.Id, "OTH0" + nn.ToString());
                    nn++;
                }
            }

            // The counter advances for every node, including nodes that take a connector or clip
            // name, so N numbers can skip: if the first node is named after a connector, the
            // second becomes N5402.
            nn = 5401;
            foreach (var x in nodelayer.Figures)
            {
                string n1 = getNodeName(x.UniqueName, nn);
                nodeNameMap.Add(x.UniqueName, n1);
                // Node centres are scaled by 3 before export, so a centre at (10.5, 4) is stored
                // as (31.5, 12).
                nodePointMap.Add(x.UniqueName, new PointD(x.FitBox.CenterX * 3, x.FitBox.CenterY * 3));
                nn++;
            }

            foreach (var x in seglayer.Figures)
            {
                SegmentFigure sf = x as SegmentFigure;
                if (sf == null) continue;

                // Both end nodes of a segment must be node-layer figures already in nodeNameMap;
                // an Id missing from it makes the indexer throw KeyNotFoundException.
                Pair<SchmConn, SchmConn> pair = MFGHelper.GetStartEndNodeBySegment(pnDesign, sf);

                IFigure f11 = nodelayer.FindFigure(pair.FirstItem.Id);
                IFigure f12 = nodelayer.FindFigure(pair.SecondItem.Id);

                DSI_Segment ds = new DSI_Segment();
                ds.fr_node = nodeNameMap[pair.FirstItem.Id];
                ds.fr_Point = new PointD(f11.FitBox.CenterX * 3, f11.FitBox.CenterY * 3);
                ds.to_node = nodeNameMap[pair.SecondItem.Id];
                ds.to_Point = new PointD(f12.FitBox.CenterX * 3, f12.FitBox.CenterY * 3);
                // Convert.ToInt32 rounds half to even, so a length of 12.5 becomes 12 and 13.5
                // becomes 14.
                ds.Length = Convert.ToInt32(sf.Length);
                segmentList.Add(ds);
            }
        }

        /// <summary>
        /// Scans every entity twice for each node, so naming all nodes grows with nodes times
        /// entities. If both a connector and a clip sit on the node, the clip loop runs second and
        /// its name wins.
        /// </summary>
        private string getNodeName(string nodeId, int sqNo)
        {
            string _name = "";

            bool isConn = false;
            foreach (EntityPack x in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (x == null) continue;

                if (x.Type == (int)MfgEntityKind.Connector)
                {
                    var c = FindQueries.Schm(pnDesign, x.Id);

                    if (c == null) continue;
                    if (string.IsNullOrEmpty(c.ParentId)) continue;

                    if (nodeId == c.ParentId)
                    {
                        // A connector left out of connNameMap as a duplicate name is skipped here,
                        // and the scan keeps looking for another connector on the same node.
                        if (!connNameMap.ContainsKey(x.Id)) continue;
                        isConn = true;
                        _name = connNameMap[x.Id];
                        break;
                    }
                }
            }

            bool isClip = false;
            foreach (EntityPack x in pnDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (x == null) continue;

                if (x.Type == (int)MfgEntityKind.Clip)
                {
                    var c = FindQueries.Schm(pnDesign, x.Id);

                    if (c == null) continue;
                    if (string.IsNullOrEmpty(c.ParentId)) continue;

                    if (nodeId == c.ParentId)
                    {
                        isClip = true;
                        // No ContainsKey check is needed here because every clip entity was added
                        // to clipNameMap before any node is named.
                        _name = clipNameMap[x.Id];
                        break;
                    }
                }
            }

            if (isConn || isClip)
                return _name;

            // A node with no connector or clip gets N plus its sequence number, for example N5403.
            return "N" + sqNo.ToString();
        }
    }

    /// <summary>
    /// Holds the header fields written on the harness name line; the constructor sets every string
    /// to empty and every number to 0, so fields not assigned later print as empty or 0.
    /// </summary>
    public class DSI_NameInfo
    {
        public DSI_NameInfo()
        {
            HarnessName1 = "";
            HarnessIssue1 = "";
            HarnessDate1 = "";
            FileVersion = 0;
            CustomerName = "";
            HarnessName2 = "";
            HarnessIssue2 = "";
            HarnessDate2 = "";
            Site = "";
            Range = "";
            BoardLength = 0;
            BoardWidth = 0;
            TubeAddOnType = "";
            TubeAddOnFactor = "";
            ManualTerminal = "";
            SealedConnectors = "";
        }

        public string HarnessName1 { get; set; }
        public string HarnessIssue1 { get; set; }
        public string HarnessDate1 { get; set; }
        public int FileVersion { get; set; }
        public string CustomerName { get; set; }
        public string HarnessName2 { get; set; }
        public string HarnessIssue2 { get; set; }
        public string HarnessDate2 { get; set; }
        public string Site { get; set; }
        public string Range { get; set; }
        public Int32 BoardLength { get; set; }
        public Int32 BoardWidth { get; set; }
        public string TubeAddOnType { get; set; }
        public string TubeAddOnFactor { get; set; }
        public string ManualTerminal { get; set; }
        public string SealedConnectors { get; set; }
    }

    /// <summary>
    /// One branch between two named nodes, with their scaled centre points and a whole-number
    /// length.
    /// </summary>
    public class DSI_Segment
    {
        public DSI_Segment()
        {
            fr_node = "";
            fr_Point = new PointD(0, 0);
            to_node = "";
            to_Point = new PointD(0, 0);
            Length = 0;
        }

        public string fr_node { get; set; }
        public PointD fr_Point { get; set; }
        public string to_node { get; set; }
        public PointD to_Point { get; set; }
        public Int32 Length { get; set; }
    }

    /// <summary>
    /// One insulation record for a branch; isTube defaults to true, while moduleFrom is left unset
    /// and so is null, which string concatenation writes as an empty field.
    /// </summary>
    public class DSI_insulation
    {
        public DSI_insulation()
        {
            fr_node = "";
            to_node = "";
            internalNumber = "";
            oemNumber = "";
            manufacturerNumber = "";
            layer = 0;
            protection = "";
            Length = 0;
            category = "";
            cat_int = 0;
            sizeStr = "";
            isTube = true;
        }

        public string fr_node { get; set; }
        public string to_node { get; set; }
        public int layer { get; set; }
        public string protection { get; set; }
        public string internalNumber { get; set; }
        public string oemNumber { get; set; }
        public string manufacturerNumber { get; set; }
        public int Length { get; set; }
        public string category { get; set; }
        public int cat_int { get; set; }
        public bool isTube { get; set; }
        public string sizeStr { get; set; }
        public string moduleFrom { get; set; }
    }

    /// <summary>
    /// One multicore line; includeBOM defaults to "Yes" and length to 0.
    /// </summary>
    public class DSI_multicore
    {
        public DSI_multicore()
        {
            multicoreName = "";
            includeBOM = "Yes";
            material = "";
            sheathed = "";
            wireInfo = "";
            length = 0;
        }

        public string multicoreName { get; set; }
        public string includeBOM { get; set; }

        public string material { get; set; }
        public string sheathed { get; set; }
        public int length { get; set; }
        public string wireInfo { get; set; }
    }
}
