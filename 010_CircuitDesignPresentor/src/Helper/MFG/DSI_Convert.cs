/*
 * Reads a DSI harness text file line by line and turns it into a dsiPack of wires, branch
 * segments, node positions, connectors, clips and tubes. Header lines beginning with "%" or "!"
 * switch a read mode, and each data line is split on ':' and handed to the matching add method,
 * which fills static lists shared across the class. Node names are mapped to generated ObjectId
 * strings in _UniqNameDic, so segments, tape/tube entries, connectors and clips that name the same
 * node share one ID. After the whole file is read, connectors, clips and tubes are grouped by
 * these node or segment IDs.
 */
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using MongoDB.Bson;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// DSI 읽기 클래스
    /// </summary>
    public class DSI_Convert
    {
        /// <summary>
        /// Static working state filled by the add methods during one read; getDSIdataPack replaces
        /// every collection with a new instance at its start, so a pack returned earlier keeps the
        /// old instances.
        /// </summary>
        static List<MFGWireData> _WireList;
        /// <summary>
        /// Maps a node name from the file to its generated node ID; the first method to see a name
        /// fixes its ID, and later lines reuse it.
        /// </summary>
        static Dictionary<string, string> _UniqNameDic;
        static List<Dsi_Segment> _SegList;
        /// <summary>
        /// Node ID to position; when a node appears in several segments, the position from its
        /// first segment is kept.
        /// </summary>
        static Dictionary<string, PointD> _NodeDic;
        static List<EntityPack> _ConnList;
        static List<EntityPack> _ClipList;
        static List<string> _OptList;
        /// <summary>
        /// Keyed by "startNodeId|endNodeId", the direction written in the insulation line, and
        /// looked up later with each segment's start|end pair.
        /// </summary>
        static Dictionary<string, string> _tubeDic;
        static Dictionary<string, string> _tapeDic;
        /// <summary>
        /// Segment ID to a Whpa carrying the tube part number, built after reading.
        /// </summary>
        static Dictionary<string, EntityPack> _tubeModelDic;
        /// <summary>
        /// DSI 파일을 읽기
        /// </summary>
        /// <param name="dsiFile">dsi 파일 경로</param>
        /// <returns>DSI 데이터팩</returns>
        public static dsiPack getDSIdataPack(string dsiFile)
        {
            dsiPack dataPack = new dsiPack();
            _WireList = new List<MFGWireData>();
            _UniqNameDic = new Dictionary<string, string>();
            _SegList = new List<Dsi_Segment>();
            _NodeDic = new Dictionary<string, PointD>();
            _ConnList = new List<EntityPack>();
            _ClipList = new List<EntityPack>();
            _tubeDic = new Dictionary<string, string>();
            _tapeDic = new Dictionary<string, string>();
            _tubeModelDic = new Dictionary<string, EntityPack>();
            _OptList = new List<string>();

            // Empty mode means data lines are skipped until a known header appears.
            string readMode = "";

            string line;
            using (System.IO.StreamReader file = new System.IO.StreamReader(dsiFile))
            while ((line = file.ReadLine()) != null)
            {
                if (line == "% Harness branch configuration")
                {
                    readMode = "segment";
                    continue;
                }
                else if (line == "% Harness circuit information")
                {
                    readMode = "partList";
                    continue;
                }
                else if (line == "% Harness wire specification")
                {
                    readMode = "wireList";
                    continue;
                }
                else if (line == "% Harness main node components")
                {
                    readMode = "main_Conn";
                    continue;
                }
                else if (line == "% Harness branch insulations")
                {
                    readMode = "tapeTube";
                    continue;
                }
                else if (line == "% Harness multicores")
                {
                    readMode = "multicore";
                    continue;
                }
                else if(readMode.Length > 3 && readMode.Substring(0,4) == "main" && line == "! clips")
                {
                    readMode = "main_Clip";
                    continue;
                }
                else if (line.Length == 0)
                {
                    continue;
                }
                else if (line.Substring(0, 1) == "!" || line.Substring(0, 1) == "%")
                {
                    // Any other comment or header ends the current section, so its following lines
                    // are ignored.
                    readMode = "";
                    continue;
                }

                switch (readMode)
                {
                    case "segment":
                        addSeg(line);
                        break;
                    // Circuit information and multicore lines are recognised but not stored.
                    case "partList":
                        break;
                    case "wireList":
                        addWireList(line);
                        break;
                    case "multicore":
                        break;
                    case "main_Conn":
                        addConnDic(line);
                        break;
                    case "main_Clip":
                        addClipList(line);
                        break;
                    case "tapeTube":
                        addTapeTube(line);
                        break;
                }
            }

            //커넥터 정보 분석
            Dictionary<string, List<EntityPack>> connDic = new Dictionary<string, List<EntityPack>>();
            // Connectors are resolved only after the whole file is read, so every node name from
            // segments and insulations is already in _UniqNameDic whatever the section order.
            foreach (var itemPack in _ConnList)
            {
                string segID = "";
                if (!_UniqNameDic.ContainsKey(itemPack.Name))
                {
                    // A connector name with no exact node match is resolved by its text before the
                    // last underscore. With "C12_3" the prefix is "C12_", and the first node key
                    // of the same total length with that prefix is used. A name without "_" has no
                    // prefix and matches no key. First() throws if no such key exists.
                    string seqName = itemPack.Name.Split('_').Last();
                    int seqLen = seqName.Length;
                    int conLen = itemPack.Name.Length;
                    string conName = itemPack.Name.Substring(0, conLen - seqLen);
                    string findKey = _UniqNameDic.Keys.Where(k => conName.Length > 0 && k.Length == conLen && k.Substring(0, conLen - seqLen) == conName).First();

                    segID = _UniqNameDic[findKey];
                }
                else
                    segID = _UniqNameDic[itemPack.Name];

                // Several connectors can sit on one node, so each node ID holds a list.
                if (!connDic.ContainsKey(segID)) connDic.Add(segID, new List<EntityPack>());
                connDic[segID].Add(itemPack);
            }
            //고무링 정보 분석
            Dictionary<string, EntityPack> clipDic = new Dictionary<string, EntityPack>();
            foreach (var itemPack in _ClipList)
            {
                // Clips whose name is not a known node are dropped; a second clip on an already
                // used node ID makes Add throw.
                if (!_UniqNameDic.ContainsKey(itemPack.Name)) continue;
                string segID = _UniqNameDic[itemPack.Name];
                clipDic.Add(segID, itemPack);
            }
            //튜브/테이프 분석
            foreach(var seg in _SegList)
            {
                // The lookup uses the segment's own direction, so an insulation written from B to
                // A does not match a segment stored from A to B.
                string link = seg.StartNodeId + "|" + seg.EndNodeId;
                if(_tapeDic.ContainsKey(link))
                {

                }
                if(_tubeDic.ContainsKey(link))
                {
                    Whpa newModel = new Whpa() { PartNumber = _tubeDic[link] };
                    // Add throws if two segments get the same Id.
                    _tubeModelDic.Add(seg.Id, newModel);
                }
            }
            dataPack.wireList = _WireList;
            dataPack.connDic = connDic;
            dataPack.clipDic = clipDic;
            dataPack.segmentList = _SegList;
            dataPack.nodeDic = _NodeDic;
            dataPack.uniqueNameDic = _UniqNameDic;
            dataPack.tubeDic = _tubeModelDic;
            return dataPack;
        }
        static Dictionary<string, PointD> _ChkNodes;

        /// <summary>
        /// Returns the point at the given distance from p1 in the direction of p2, turning the
        /// angle from GetAngle (degrees) into radians for GetRotatePoint.
        /// </summary>
        private static PointD getEndPoint(double length, PointD p1,PointD p2)
        {
            PointD retP;
            retP = new PointD();
            double angle = GeometryUtil.GetAngle(p1, p2);
            double rad = MathUtil.DegreeToRadian(angle);

            retP = GeometryUtil.GetRotatePoint(p1, length, rad);
            return retP;
        }

        private static void addConnDic(string line)
        {
            // Fields by position: 0 name, 8 part number, 11 description, 12 manufacturer; a line
            // with fewer than 13 fields throws IndexOutOfRangeException.
            string[] strs = line.Split(':');

            Whpa itemPack = new Whpa() { Name = strs[0] };

            itemPack.PartNumber = strs[8];
            itemPack.Description = strs[11];
            itemPack.Manufacturer = strs[12];

            _ConnList.Add(itemPack);
        }
        /// <summary>
        /// Same field layout as addConnDic, but entries go to the clip list.
        /// </summary>
        private static void addClipList(string line)
        {
            string[] strs = line.Split(':');
            Whpa itemPack = new Whpa() { Name = strs[0] };

            itemPack.PartNumber = strs[8];
            itemPack.Description = strs[11];
            itemPack.Manufacturer = strs[12];

            _ClipList.Add(itemPack);
        }
        private static void addWireList(string line)
        {
            // Wire fields: 0 wire, 1 application code, 3 colour, 4 size, 5 material, 8 to 10 the
            // from side, 12 to 14 the to side.
            string[] strs = line.Split(':');
            MFGWireData item = new MFGWireData();
            item.WIRE = strs[0];
            item.APPCODE = operatorConvert(strs[1]);
            item.MAT = strs[5];
            // Passing the size through a double normalises its text, so "0.50" becomes "0.5"; both
            // steps use the current culture, and non-numeric text throws FormatException.
            item.SQUA = Convert.ToDouble(strs[4]).ToString();
            item.COL = strs[3];
            item.FROM_CONNECTOR = strs[8];
            item.T1 = pltConvert(strs[9]);
            item.PIN_ID1 = strs[10];
            item.TO_CONNECTOR = strs[12];
            item.T2 = pltConvert(strs[13]);
            item.PIN_ID2 = strs[14];

            _WireList.Add(item);
        }
        private static void addSeg(string line)
        {
            // Segment fields: 0 first node name, 2 its coordinate, 3 second node name, 5 its
            // coordinate, 6 length.
            string[] strs = line.Split(':');
            string key = strs[0];
            PointD item = getPoint(strs[2]);
            string key2 = strs[3];
            PointD item2 = getPoint(strs[5]);
            double len = Convert.ToDouble(strs[6]);

            // Coordinates are divided by 3, so x 300 becomes 100, while len keeps the value from
            // the file.
            item.X = item.X / 3;
            item.Y = item.Y / 3;
            item2.X = item2.X / 3;
            item2.Y = item2.Y / 3;
            
            // A known name reuses its ID; an unseen name gets a new ObjectId string and is
            // registered below, so later lines naming the same node reuse it.
            string nodeId = _UniqNameDic.ContainsKey(key) == true? _UniqNameDic[key] : ObjectId.GenerateNewId().ToString();
            string nodeId2 = _UniqNameDic.ContainsKey(key2) == true? _UniqNameDic[key2] : ObjectId.GenerateNewId().ToString();
            
            Dsi_Segment setItem = new Dsi_Segment() 
            { 
                from = new Pair<PointD, IFigure>() { FirstItem = item },
                to = new Pair<PointD, IFigure>() { FirstItem = item2 },
                poly = new SegmentFigure(item, item2),
                StartNodeId = nodeId,
                EndNodeId = nodeId2,
                len = len
            };
            // The segment ID comes from the SegmentFigure built above, and tubeDic is later keyed
            // by it.
            setItem.Id = setItem.poly.UniqueName;
            _SegList.Add(setItem);

            if(_NodeDic.ContainsKey(nodeId)==false)
            {
                _NodeDic.Add(nodeId, item);
            }
            if (_NodeDic.ContainsKey(nodeId2) == false)
            {
                _NodeDic.Add(nodeId2, item2);
            }

            if (_UniqNameDic.ContainsKey(key) == false)
            {
                _UniqNameDic.Add(key, nodeId);
            }
            if (_UniqNameDic.ContainsKey(key2) == false)
            {
                _UniqNameDic.Add(key2, nodeId2);
            }
        }
        /// <summary>
        /// Insulation fields: 0 start node name, 2 end node name, 8 tape style, 19 part text, 24
        /// kind; names not seen yet get new IDs, so this section may come before or after the
        /// segments.
        /// </summary>
        private static void addTapeTube(string line)
        {
            string[] strs = line.Split(':');
            string key2 = strs[24];
            string key = strs[0];
            string key3 = strs[2];
            string opt = strs[8];
            string key4 = strs[19];

            string nodeId = _UniqNameDic.ContainsKey(key) == true ? _UniqNameDic[key] : ObjectId.GenerateNewId().ToString();
            string nodeId2 = _UniqNameDic.ContainsKey(key3) == true ? _UniqNameDic[key3] : ObjectId.GenerateNewId().ToString();
            if (_UniqNameDic.ContainsKey(key) == false)
            {
                _UniqNameDic.Add(key, nodeId);
            }
            if (_UniqNameDic.ContainsKey(key3) == false)
            {
                _UniqNameDic.Add(key3, nodeId2);
            }
            string type;

            // Tape defaults to "A" and only "Spiral Tape" gives "B".
            if (key2=="TAPE")
            {
                type = "A";
                switch(opt)
                {
                    case "Overlap Tape": type = "A"; break;
                    case "Spiral Tape": type = "B"; break;
                }
                // Add throws if the same start|end pair appears twice.
                _tapeDic.Add(nodeId + "|" + nodeId2, type);
            }
            else
            {
                int len = key4.Length;
                // The last 7 characters are cut when the text contains "ZHPVC", otherwise the last
                // 6, so a 12-character part text without it keeps its first 6 characters; shorter
                // text makes Substring throw.
                string suffix = key4.Contains("ZHPVC")?key4.Substring(0, len - 7):key4.Substring(0, len - 6);
                _tubeDic.Add(nodeId + "|" + nodeId2, suffix);
            }
        }

        /// <summary>
        /// Maps four codes to one letter each; any other code, including empty, gives an empty
        /// string.
        /// </summary>
        private static string pltConvert(string plt)
        {
            if (plt == "AU") return "G";
            else if (plt == "AG") return "V";
            else if (plt == "SN") return "T";
            else if (plt == "CU") return "B";
            else return "";
        }

        /// <summary>
        /// "$$" is replaced before "||" and "!", so "A$$B||!C" becomes "A*B+-C".
        /// </summary>
        private static string operatorConvert(string opt)
        {
            string newopt = opt.Replace("$$", "*");
            newopt = newopt.Replace("||", "+");
            newopt = newopt.Replace("!", "-");
            return newopt;
        }

        /// <summary>
        /// Expects text like "x10y20z5": after the letter replacements it is "|10|20|5", so strs[1]
        /// is X and strs[2] is Y, and Z is ignored.
        /// </summary>
        private static PointD getPoint(string pStr)
        {
            string item = pStr;
            item = item.Replace("x", "|");
            item = item.Replace("y", "|");
            item = item.Replace("z", "|");

            string[] strs = item.Split('|');
            double x = Convert.ToDouble(strs[1]);
            double y = Convert.ToDouble(strs[2]);
            return new PointD(x, y);
        }
    }
    /// <summary>
    /// DSI에서 읽어들인 데이터를 저장하기 위한 데이터 팩 클래스
    /// </summary>
    public class dsiPack
    {
        public List<MFGWireData> wireList;
        public List<MFGPartNumberData> partList;
        public Dictionary<string, string> uniqueNameDic;
        public List<Dsi_Segment> segmentList;
        public Dictionary<string, PointD> nodeDic;
        public Dictionary<string, List<EntityPack>> connDic;
        public Dictionary<string, EntityPack> clipDic;
        public Dictionary<string, EntityPack> tubeDic;

        /// <summary>
        /// Every collection starts empty, so a member that is never assigned is still usable.
        /// </summary>
        public dsiPack()
        {
            wireList = new List<MFGWireData>();
            partList = new List<MFGPartNumberData>();
            uniqueNameDic = new Dictionary<string, string>();
            segmentList = new List<Dsi_Segment>();
            nodeDic = new Dictionary<string, PointD>();
            connDic = new Dictionary<string, List<EntityPack>>();
            clipDic = new Dictionary<string, EntityPack>();
            tubeDic = new Dictionary<string, EntityPack>();
        }
    }
    /// <summary>
    /// 노드정보를 저장한 클래스
    /// </summary>
    public class Dsi_Segment
    {
        public string Id;
        public Pair<PointD, IFigure> from = new Pair<PointD, IFigure>();
        public Pair<PointD, IFigure> to = new Pair<PointD, IFigure>();
        public SegmentFigure poly = new SegmentFigure();
        public string StartNodeId;
        public string EndNodeId;
        /// <summary>
        /// Length read from the file, not scaled like the coordinates.
        /// </summary>
        public double len = 0;
    }
}
