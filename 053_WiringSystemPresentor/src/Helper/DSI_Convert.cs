/*
 * Reads a DSI harness text file section by section and builds a dsiPack describing segments, node
 * coordinates, parts, wires, connectors, clips and branch tape or tube. getDSIdataPack resets the
 * static collections and sends each data line, by the section header last seen, to one of the add*
 * parsers. Each parser splits its line on ':' and reads fields by fixed position. Segment and
 * insulation lines give every DSI node name a generated ObjectId string in _UniqNameDic, and
 * connectors, clips, tapes and tubes are later joined to segments through those ids. With isFBD
 * set, node coordinates are recomputed so each segment takes its virtual length while keeping its
 * drawn direction. All state lives in static fields, so overlapping calls would share and
 * overwrite the same collections.
 */
using ZenbeNex;
using Ionic.Zip;
using MongoRepository;
using WiringSystem.Model;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using System.Windows.Forms;


namespace WiringSystem.Presentor.Helper
{
    public class DSI_Convert
    {
        // 반환되는 값... dsi파일의 모든 정보를 가지고 있다..
        // 도면을 다시만들수 있을 만큼의 정보가 이 리스트 들에 담긴다.
        static List<WireList> _WireList; // 전선 리스트
        static List<PartList> _PartList; // 파트리스트
        // 기존의 UniqName에 대한 형식이 다른듯 싶다.
        // 기존의 경우 SEG9:71_SATC3-FP-2.13-RD-KN은 넘버만 사용하지만
        // DSI는 SEG9:71_SATC3-FP-2.13-RD-KN의 형태로 내포되어 있다.
        static Dictionary<string, string> _UniqNameDic; 
        static List<Segment> _SegList; // Segment 형태..
        static Dictionary<string, PointD> _NodeDic; //Segment의 각 노드에 대한 좌표
        static List<EtcPart> _ConnList; // Connecter 리스트...
        static List<EtcPart> _ClipList; // Clip 리스트...
        static List<string> _OptList; // Option 리스트..

        /// <summary>
        /// Both are keyed "idA|idB" in the node order of the insulation line. Values are the tape
        /// method code or the trimmed tube name.
        /// </summary>
        static Dictionary<string, string> _tubeDic;
        static Dictionary<string, string> _tapeDic;
        static Dictionary<string, Tube> _tubeModelDic;

        /// <summary>
        /// Holds the recomputed node coordinates for the FBD case. It also serves as the set of
        /// placed nodes, which stops extendLength from revisiting a node.
        /// </summary>
        static Dictionary<string, PointD> _ChkNodes;

        /// <summary>
        /// The returned pack holds the same collection objects as the static fields. A data line
        /// with fewer ':' fields than its parser reads throws.
        /// </summary>
        public static dsiPack getDSIdataPack(string dsiFile, bool isFBD)
        {
            dsiPack resPack = new dsiPack();
            // 전역변수들 초기화
            _WireList = new List<WireList>();
            _PartList = new List<PartList>();
            _UniqNameDic = new Dictionary<string, string>();
            _SegList = new List<Segment>();
            _NodeDic = new Dictionary<string, PointD>();
            _ConnList = new List<EtcPart>();
            _ClipList = new List<EtcPart>();
            _tubeDic = new Dictionary<string, string>();
            _tapeDic = new Dictionary<string, string>();
            _tubeModelDic = new Dictionary<string, Tube>();
            _OptList = new List<string>();

            // Dsi파일을 한 줄씩 읽는다.
            string line;
            // An empty mode means data lines are ignored until a known section header appears.
            string mode = "";    
            // The reader is closed even if a line throws while parsing.
            using (System.IO.StreamReader file = new System.IO.StreamReader(dsiFile))
            while ((line = file.ReadLine()) != null)
            {
                /*************************************************
                 * 문자열을 잘라서 비교하는 방식을 채택합니다.
                 * **********************************************/
                if(line == "% Harness branch configuration")
                {
                    mode = "segment";
                }
                else if(line == "% Harness circuit information")
                {
                    mode = "partList";
                }
                else if(line == "% Harness wire specification")
                {
                    mode = "wireList";
                }
                else if(line == "% Harness main node components")
                {
                    mode = "main_Conn";
                }
                else if (line == "% Harness branch insulations")
                {
                    mode = "tapeTube";
                }
                else if(line == "% Harness multicores")
                {
                    mode = "multicore";
                }
                else if (mode.Length > 3 && mode.Substring(0, 4) == "main" && line == "! clips")
                {
                    mode = "main_Clip";
                }
                else if (line.Length == 0)
                {
                    continue;
                }
                else if(line.Substring(0, 1) == "!" || line.Substring(0, 1) == "%")
                {
                    mode = "";
                }
                else
                {
                    // 해당 문자열의 정보를 분석합니다.
                    switch(mode)
                    {
                        case "segment":
                            addSeg(line);
                            break;
                        case "partList":
                            addPartList(line);
                            break;
                        case "wireList":
                            addWireList(line);
                            break;
                        case "multicore":
                            // Multicore lines are read and discarded.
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

                        default:
                            break;
                    }
                }
            }

            

            // This runs only after every line is read, because the recursion needs the full
            // segment list. _NodeDic is then replaced by the recomputed coordinates.
            if(isFBD)
            {
                extendRealLength();
                _NodeDic = _ChkNodes;
            }
            
            // 노드별 커넥션 정보...
            Dictionary<string, List<EtcPart>> connDic = new Dictionary<string, List<EtcPart>>();
            
            // 클립 정보... 
            Dictionary<string, EtcPart> clipDic = new Dictionary<string, EtcPart>();

            // Connector names are resolved only here, after all branch and insulation lines have
            // assigned ids, so section order in the file does not matter. Connectors on the same
            // node share one list.
            foreach (EtcPart cp in _ConnList)
            {
                string connName = "";
                // Falls back to a key of the same length and the same prefix before the last "_"
                // part. A name without "_" has no prefix and matches no key. First throws when no
                // key matches.
                if (!_UniqNameDic.ContainsKey(cp.Name)) // 키가 없는 경우...
                {
                    string seqPart = cp.Name.Split('_').Last(); //커넥션 이름 마지막이 시퀀스 파트임...
                    int seqLen = seqPart.Length; // 시퀀스 문자열의 자리수
                    int conLen = cp.Name.Length; // 커넥션 문자열의 자리수
                    string connNameOnly = cp.Name.Substring(0, conLen - seqLen); // 커넥션 이름만 가지고 리스트 검색
                    // Example: "C12_3" missing from the map gives the prefix "C12_" and the same
                    // length 5, so a key such as "C12_7" is taken.
                    string targetKey = _UniqNameDic.Keys // 길이가 같은애들, 이름이 같은애들만 검색..
                        .Where(k => connNameOnly.Length > 0 && k.Length == conLen && k.Substring(0, conLen - seqLen) == connNameOnly)
                        .First();
                    
                    connName = _UniqNameDic[targetKey];
                }
                else
                {
                    connName = _UniqNameDic[cp.Name];
                }

                if (!connDic.ContainsKey(connName)) connDic.Add(connName, new List<EtcPart>());
                connDic[connName].Add(cp);
            }

            // Clips whose name has no id are dropped. Add throws if two clips resolve to the same
            // node id.
            foreach (EtcPart cp in _ClipList)
            {
                if (!_UniqNameDic.ContainsKey(cp.Name)) continue;
                string connName = _UniqNameDic[cp.Name];
                clipDic.Add(connName, cp);
            }

            foreach (Segment seg in _SegList)
            {
                // This matches a key written by addTapeTube only when the insulation line named
                // the two nodes in the same order as the branch line.
                string uniqSegName = seg.StartNodeId + "|" + seg.EndNodeId;

                if (_tapeDic.ContainsKey(uniqSegName))
                {
                    seg.Properties[0].TappingMethod = new Method(_tapeDic[uniqSegName]);
                }
                if(_tubeDic.ContainsKey(uniqSegName))
                {
                    var newTube = new Tube() { Alias = _tubeDic[uniqSegName] };
                    _tubeModelDic.Add(seg.Id, newTube);
                }
            }

            resPack.partList = _PartList;
            resPack.wireList = _WireList;
            resPack.connDic = connDic;
            resPack.clipDic = clipDic;
            resPack.segmentList = _SegList;
            resPack.nodeDic = _NodeDic;
            resPack.uniqueNameDic = _UniqNameDic;
            resPack.tubeDic = _tubeModelDic;

            return resPack;
        }

        /// <summary>
        /// Walks each connected group of segments once. The start node of the group's first segment
        /// keeps its drawn position. Every other node is placed along its drawn direction at the
        /// segment's virtual length, shifted by however far its parent node moved.
        /// </summary>
        static void extendRealLength()
        {
            _ChkNodes = new Dictionary<string, PointD>();
            if (_SegList.Count == 0) return ;

            foreach (Segment seg in _SegList)
            {
                // A start node that is already placed means an earlier recursion covered this
                // group.
                if (_ChkNodes.ContainsKey(seg.StartNodeId)) continue;

                string startID = seg.StartNodeId;
                string endID = seg.EndNodeId;

                PointD cnPoint = _NodeDic[startID];
                PointD cnNEWPoint = _NodeDic[endID];
         
                
                double virLength = seg.Properties[0].VirtualLength.Value.Component;
                // Example: start (0,0), end (3,4), drawn length 5, virtual length 10. The end goes
                // to (6,8), an offset of (3,4).
                PointD expP = getEndPoint(virLength, cnPoint, cnNEWPoint);

                double hLength = expP.X - cnNEWPoint.X;
                double vLength = expP.Y - cnNEWPoint.Y;

                _ChkNodes.Add(startID, cnPoint);

                // Places the end node and everything beyond it, passing the end node's own offset
                // down to its subtrees.
                extendLength(virLength, startID, endID, 0, 0);
                // Reaches the branches hanging off the start node. Here expP works out to the
                // start node's drawn point, so those branches get a zero offset.
                extendLength(virLength, endID, startID, hLength, vLength);
            }
        }

        /// <summary>
        /// Places id2 at distance _len from id1's drawn position, along the drawn id1→id2
        /// direction, plus the parent's offset. It then recurses into every segment at id2 whose
        /// far node is unplaced. Directions always come from the original _NodeDic, so only the
        /// accumulated offset carries earlier changes down the tree.
        /// </summary>
        static void extendLength(double _len, string id1, string id2, double hLen, double vLen)
        {
            PointD cnPoint = _NodeDic[id1];
            PointD cnNEWPoint = _NodeDic[id2];

            PointD expP = getEndPoint(_len, cnPoint, cnNEWPoint);
            expP.X += hLen;
            expP.Y += vLen;
            
            // A node that is already placed keeps its first position, but its unplaced neighbours
            // are still visited.
            if(!_ChkNodes.ContainsKey(id2))
            {
                _ChkNodes.Add(id2, expP);
            }

            // The new offset is how far id2 moved from its drawn spot. Each child adds it to its
            // own drawn-direction point.
            hLen = expP.X - cnNEWPoint.X;
            vLen = expP.Y - cnNEWPoint.Y;
            
            foreach (Segment seg in _SegList)
            {

                if (seg.StartNodeId == id2 && !_ChkNodes.ContainsKey(seg.EndNodeId))
                {
                    extendLength( seg.Properties[0].VirtualLength.Value.Component, 
                        seg.StartNodeId, seg.EndNodeId, 
                        hLen, vLen);
                }

                if (seg.EndNodeId == id2 && !_ChkNodes.ContainsKey(seg.StartNodeId))
                {
                    extendLength( seg.Properties[0].VirtualLength.Value.Component,
                        seg.EndNodeId, seg.StartNodeId,
                        hLen, vLen);
                }
                
            }
        }


        /// <summary>
        /// Returns the point at distance length from p1, in the direction GeometryUtil gives for p1
        /// to p2. The angle is converted from degrees to radians for GetRotatePoint.
        /// </summary>
        static PointD getEndPoint(double length, PointD p1, PointD p2)
        {
            PointD resP = new PointD();
            double angle = GeometryUtil.GetAngle(p1, p2);
            double radian = MathUtil.DegreeToRadian(angle);
            resP = GeometryUtil.GetRotatePoint(p1, length, radian);
            return resP;
        }

        // Dsi 파일을 읽어서 Connection 리스트에 가져오는 명령.
        // Connection 리스트는 하나의 hCID에 대한 connector의 정보를 가지고 있다.
        // 해당 함수는 이 리스트와 관련된 모든 항목을 갱신한다.
        static void addConnDic(string line)
        {
            // Field 0 is the node name and fields 8, 11 and 12 are the part data; fewer than 13
            // fields throws. The same layout is used for clip lines.
            string[] values = line.Split(':');
            EtcPart cp = new EtcPart();
            cp.Name = values[0];
            cp.InternalNumber = values[8];
            cp.Description = values[11];
            cp.ManufacturerNumber = values[12];
            _ConnList.Add(cp);
        }

        static void addClipList(string line)
        {
            string[] values = line.Split(':');
            EtcPart cp = new EtcPart();
            cp.Name = values[0];
            cp.InternalNumber = values[8];
            cp.Description = values[11];
            cp.ManufacturerNumber = values[12];
            _ClipList.Add(cp);
        }

        static void addWireList(string line)
        {
            string[] values = line.Split(':');
            WireList wires = new WireList();
            wires.WireName = values[0];
            wires.OptionExpression = operatorConvert(values[1]);  
            wires.Material = values[5];
            wires.MAT = values[5];
            wires.CrossSectionAreaVal = Convert.ToDouble(values[4]); 
            wires.Color = values[3];
            wires.FromConnectorId = values[8];
            wires.FromPinPlatingType = pltConvert(values[9]); 
            wires.FromPinId = values[10];
            wires.ToConnectorId = values[12];
            wires.ToPinPlatingType = pltConvert(values[13]);
            wires.ToPinId = values[14];
            _WireList.Add(wires);
        }


        /// <summary>
        /// Keeps OptionFair[0] of every part holding every option name seen so far. Names from
        /// field 35 onward are true for this part, and a name not seen before is added as false to
        /// all earlier parts. Example: P1 lists X, giving {X:true}. P2 then lists Y, so P1 gains
        /// Y:false and P2 gets {X:false, Y:true}.
        /// </summary>
        static void addPartList(string line)
        {
            string[] values = line.Split(':');
            string partNumber = values[0];
            string partDescription = values[26];
            PartList pl = new PartList() { PartNumber = partNumber, Description = partDescription };
            List<Dictionary<string, bool>> options = new List<Dictionary<string, bool>>();
            options.Add(new Dictionary<string, bool>());
            foreach(string opts in _OptList)
            {
                options[0].Add(opts, false);
            }


            int len = values.Count();
            for (int i = 35; i < values.Count(); i++)
            {
                string optName = values[i];
                if (!_OptList.Contains(optName))
                {
                    options[0].Add(optName, true);
                    foreach (PartList ppl in _PartList)
                    {
                        ppl.OptionFair[0].Add(optName, false);
                    }
                    _OptList.Add(optName);
                }
                else
                {
                    options[0][optName] = true;
                }
            }
            pl.OptionFair = options;
            _PartList.Add(pl);
        }

        /// <summary>
        /// Fields 0 and 3 are the node names, 2 and 5 their coordinates, and 6 the virtual length.
        /// Each segment starts with tapping material and method "B".
        /// </summary>
        static void addSeg(string line)
        {
            // : 을 기준으로 문자열을 푼다.
            string[] values = line.Split(':');

            // NODE_A의 이름 / DSI에 기록된 이름
            string keyA = values[0];
            // NODE_A의 포인트 / 사실 필요없으나... 초기화에 필요한 부분이니깐...
            PointD pointA = getPoint(values[2]);
            
            // NODE_B의 이름
            string keyB = values[3];
            // NODE_B의 포인트
            PointD pointB = getPoint(values[5]);
        
            double segLen = Convert.ToDouble(values[6]);

            SegmentProperty sp = new SegmentProperty();
            sp.VirtualLength = new HarnessLength ( new NumericalValue ( Convert.ToDouble(segLen) ) );
            sp.TappingMaterial = new Material("B");
            sp.TappingMethod = new Method("B");
            Segment seg = new Segment();
            // Properties 라는 SegmentProperty의 배열에 추가한다.
            seg.Properties.Add(sp); 
            
            // A name met earlier, in a branch or insulation line, reuses its id. Segments that
            // share a node therefore share one id and link into a network.
            string nkeyA = _UniqNameDic.ContainsKey(keyA) ? _UniqNameDic[keyA] : ObjectId.GenerateNewId().ToString();
            string nkeyB = _UniqNameDic.ContainsKey(keyB) ? _UniqNameDic[keyB] : ObjectId.GenerateNewId().ToString();

            // NODE_A의 이름에 신규 id를 적용시킴
            seg.StartNodeId = nkeyA;
            // NODE_B의 이름에 신규 id를 적용시킴
            seg.EndNodeId = nkeyB;
            // Segment 리스트에 해당 segment 추가
            _SegList.Add(seg);

            // The first coordinate recorded for a node id wins.
            if (!_NodeDic.ContainsKey(nkeyA))
            {
                // Node 리스트에 KEY와 POINT 추가
                _NodeDic.Add(nkeyA, pointA);
            }

            if (!_NodeDic.ContainsKey(nkeyB))
            {
                // Node 리스트에 KEY와 POINT 추가
                _NodeDic.Add(nkeyB, pointB);
            }

            if(!_UniqNameDic.ContainsKey(keyA))
            {
                // uniqNameDic 리스트에 KEY와 신규 NODE의 id 추가
                _UniqNameDic.Add(keyA, nkeyA);
            }

            if (!_UniqNameDic.ContainsKey(keyB))
            {
                // uniqNameDic 리스트에 KEY와 신규 NODE의 id 추가
                _UniqNameDic.Add(keyB, nkeyB);
            }


        }

        /// <summary>
        /// Reads the nodes from fields 0 and 2, the tape method from 8, the tube name from 19 and
        /// the type from 24. Ids are assigned as in addSeg, so insulation lines may come before or
        /// after the branch lines.
        /// </summary>
        static void addTapeTube(string line)
        {
            string[] values = line.Split(':');
            string type = values[24];      // TUBE인지 TAPE인지
            string keyA = values[0];       // NODE_A와 NODE_B는 순서가 상관없다.
            string keyB = values[2];
            string method = values[8];     // TAPE 일 때에만 사용하는 TAPE 방법
            string tube = values[19];      // TUBE 일 때에만 사용하는 TUBE 일반명.

            string nkeyA = _UniqNameDic.ContainsKey(keyA) ? _UniqNameDic[keyA] : ObjectId.GenerateNewId().ToString();
            string nkeyB = _UniqNameDic.ContainsKey(keyB) ? _UniqNameDic[keyB] : ObjectId.GenerateNewId().ToString();

            if (!_UniqNameDic.ContainsKey(keyA))
            {
                // uniqNameDic 리스트에 KEY와 신규 NODE의 id 추가
                _UniqNameDic.Add(keyA, nkeyA);
            }

            if (!_UniqNameDic.ContainsKey(keyB))
            {
                // uniqNameDic 리스트에 KEY와 신규 NODE의 id 추가
                _UniqNameDic.Add(keyB, nkeyB);
            }

            // Any type other than "TAPE" is taken as a tube.
            if (type == "TAPE") // TAPE 일 때는 Tape 리스트에 저장한다.
            {
                string resMethod = "A"; // Default = TP Tape

                // Only "Spiral Tape" gives "B"; every other method stays "A".
                switch(method)
                {
                    case "Overlap Tape":
                        resMethod = "A";
                        break;
                    case "Spiral Tape":
                        resMethod = "B";
                        break;
                }
                // Add throws if the same node pair, in the same order, appears twice.
                _tapeDic.Add(nkeyA + "|" + nkeyB, resMethod);
            }
            else // TAPE가 아닐 때는(the TUBE) Tube 리스트에 저장한다.
            {
                // Drops the last 7 characters when the name contains "ZHPVC", otherwise the last
                // 6. A shorter name makes Substring throw. Example: a 10-character name without
                // "ZHPVC" keeps its first 4 characters.
                int tempLen = tube.Length;
                string resTube =  tube.Contains("ZHPVC") ?
                    tube.Substring(0, tempLen - 7) :
                    tube.Substring(0, tempLen - 6);
                _tubeDic.Add(nkeyA + "|" + nkeyB, resTube);
            }
        }

        /// <summary>
        /// AU, AG, SN and CU map to G, V, T and B. Any other code becomes an empty string.
        /// </summary>
        static string pltConvert(string plt)
        {
            if (plt == "AU") return "G";
            else if (plt == "AG") return "V";
            else if (plt == "SN") return "T";
            else if (plt == "CU") return "B";
            return "";
        }

        /// <summary>
        /// Example: "A$$!B||C" becomes "A*-B+C". A single "$" or "|" is left unchanged.
        /// </summary>
        static string operatorConvert(string opt)
        {
            string res = opt.Replace("$$", "*");
            res = res.Replace("||", "+");
            res = res.Replace("!", "-");
            return res;
        }

        /// <summary>
        /// Example: "x10y20z5" becomes "|10|20|5" and splits to "", "10", "20", "5", giving (10,
        /// 20). z is dropped, and only lowercase markers are recognized.
        /// </summary>
        static PointD getPoint(string pStr)
        {
            string tempStr = pStr;
            tempStr = tempStr.Replace("x", "|");
            tempStr = tempStr.Replace("y", "|");
            tempStr = tempStr.Replace("z", "|");
            string[] parse = tempStr.Split('|');
            double xx = Convert.ToDouble(parse[1]);
            double yy = Convert.ToDouble(parse[2]);

            return new PointD(xx, yy);
        }


    }

    // DSI_Convert 에서 반환되는 객체
    public class dsiPack
    {
        public List<WireList> wireList;
        public List<PartList> partList;
        /// <summary>
        /// Keys are DSI names and values are the node ids used as keys in nodeDic, connDic and
        /// clipDic.
        /// </summary>
        public Dictionary<string, string> uniqueNameDic;
        public List<Segment> segmentList;
        public Dictionary<string, PointD> nodeDic;
        public Dictionary<string, List<EtcPart>> connDic;
        public Dictionary<string, EtcPart> clipDic;
        public Dictionary<string, Tube> tubeDic;

        /// <summary>
        /// getDSIdataPack replaces every field with its own collections. The empty collections here
        /// serve only a pack created directly.
        /// </summary>
        public dsiPack()
        {
            wireList = new List<WireList>();
            partList = new List<PartList>();
            uniqueNameDic = new Dictionary<string, string>();
            segmentList = new List<Segment>();
            nodeDic = new Dictionary<string, PointD>();
            connDic = new Dictionary<string, List<EtcPart>>();
            clipDic = new Dictionary<string, EtcPart>();
            tubeDic = new Dictionary<string, Tube>();
        }
    }
}
