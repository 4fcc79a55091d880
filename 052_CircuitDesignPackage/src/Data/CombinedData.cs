using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using ZenbeNex;
using GuiLabs.Undo;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// 커넥터 관련 정보
    /// </summary>
#if DUPLICATE_COPY // ConnectorInfo builds from 009_CircuitDesignPackage/src/Data/CADProcessModels.cs
    public class ConnectorInfo
    {
        /// <summary>
        /// 커넥터네임 혹은 생성된 커넥터 image 의 이름.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 커넥터 image.
        /// </summary>
        public IFigure ConnFig { get; set; }

        /// <summary>
        /// 커넥터 스키마.
        /// </summary>
        public SchmConn ConnSchm { get; set; }

        /// <summary>
        /// 커넥터 데이터.
        /// </summary>
        public WhpaNodeAttachment ConnEnt { get; set; }

        /// <summary>
        /// 커넥터 캐비티별 정보.
        /// Key: 펀지션네임
        /// Value: 캐비티 정보 목록
        /// </summary>
        public Dictionary<string, List<CavityInfo>> CavityMap { get; set; }

        /// <summary>
        /// Name and CavityMap start empty rather than null, so callers can read Name and add to
        /// CavityMap without a null check. The other members stay null until they are assigned.
        /// </summary>
        public ConnectorInfo()
        {
            // Each CavityMap key is a function name. Several cavities can share one function, so
            // each key holds a list.
            Name = string.Empty;
            CavityMap = new Dictionary<string, List<CavityInfo>>();
        }
    }
#endif

    /// <summary>
    /// 핀/캐비티 별 정보
    /// </summary>
#if DUPLICATE_COPY // CavityInfo builds from 009_CircuitDesignPackage/src/Data/CADProcessModels.cs
    public class CavityInfo
    {
        public string Id { get; set; }
        public IFigure CavityFig { get; set; }
        public string Pin { get; set; }
        public string Wire { get; set; }
        public string WireSpec { get; set; }
        public WirePositionType WireType { get; set; }

        /// <summary>
        /// The string members start empty rather than null. WireType keeps the enum default until
        /// it is set.
        /// </summary>
        public CavityInfo()
        {
            Id = string.Empty;
            Pin = string.Empty;
            Wire = string.Empty;
            WireSpec = string.Empty;
        }
    }
#endif

    /// <summary>
    /// 파일 Json 프로젝트 구조
    /// </summary>
#if DUPLICATE_COPY // FileJsonProject builds from 009_CircuitDesignPackage/src/Data/JsonDiagram.cs
    public class FileJsonProject
    {
        /// <summary>
        /// Diagrams starts as an empty list, so serialization writes an empty array instead of
        /// null.
        /// </summary>
        public FileJsonProject()
        {
            Diagrams = new List<FileDiagramMem>();
        }

        public FileProjectMem Project { get; set; }
        public List<FileDiagramMem> Diagrams { get; set; } // file saving을 위한 임시 객체
    }
#endif

    /// <summary>
    /// 파일 Json 심볼라이브러리 구조
    /// </summary>
#if DUPLICATE_COPY // FileJsonSymbolProject builds from 009_CircuitDesignPackage/src/Data/JsonDiagram.cs
    public class FileJsonSymbolProject
    {
        public CVTreeStructure Cvt;
        public List<SymbolManager> SymbolMgrs;

        public FileJsonSymbolProject()
        {
            SymbolMgrs = new List<SymbolManager>();
            Diagrams = new List<FileSymbolDiagramMem>();
        }

        public List<FileSymbolDiagramMem> Diagrams { get; set; }
        // file saving을 위한 임시 객체

        public Dictionary<string, string> ReplaceIds()
        {
            // key: As-Is, value: To-Be
            var idMap = new Dictionary<string, string>();

            // 1. CvtNode 데이터 대체
            AddAndReplaceCvtNodeIds(idMap);

            // 2. Manager 내부 데이터 대체
            ReplaceSymbolMgrIds(idMap);

            // 3. Diagram 데이터 대체
            DiagramIds(idMap);

            return idMap;
        }
        private void AddAndReplaceCvtNodeIds(Dictionary<string, string> IdMap)
        {
            // A project without a tree adds no ids in this step.
            if (Cvt == null) return;
        }
        private void ReplaceSymbolMgrIds(Dictionary<string, string> IdMap)
        {}
        private void DiagramIds(Dictionary<string, string> IdMap)
        {}
    }
#endif

    /// <summary>
    /// 파일저장시 임시 심볼 다이어그램 데이터 객체
    /// ※ 다이어그램마다 별로도 FileJsonDiagramMem객체를 생성하는 이유:
    /// 프로젝트 위치가 변경될 때 FileJsonDiagramMem 객체 전체를 제이슨으로 변환해 줄 필요가 없음.
    /// </summary>
#if DUPLICATE_COPY // FileSymbolDiagramMem builds from 009_CircuitDesignPackage/src/Data/FileSymbolDiagramMem.cs
    public class FileSymbolDiagramMem
    {
        public FileSymbolDiagramMem() {}

        public SymbolDocument Document { get; set; }

        /// <summary>
        /// 전체 Primitive들이 패킹된 바이트 형식.
        /// </summary>
        public byte[] PackedGeometry { get; set; }
    }
#endif

    /// <summary>
    /// Auto Design에서 로딩된 wire/connector/clip의 정보를 저장
    /// </summary>
    public class LayoutInfo
    {
        /// <summary>
        /// This is an undirected graph: each segment is stored once under each of its two nodes
        /// with the same length. Each list entry holds the neighbour id and the segment length.
        /// </summary>
        Dictionary<string, List<Tuple<string, double>>> _adjList;
        /// <summary>
        /// Each node maps to a (name, part number) pair. A node holds at most one connector and at
        /// most one clip.
        /// </summary>
        Dictionary<string, Tuple<string, string>> _nodeConnMap;
        Dictionary<string, Tuple<string, string>> _nodeClipMap;

        /// <summary>
        /// Key: 와이어 ID
        /// Value: 와이어 정보
        /// </summary>
        public Dictionary<string, Report.MFGWireData> _wireMap;

        /// <summary>
        /// Key: 커넥터 ID
        /// Value: 커넥터 정보
        /// </summary>
        public Dictionary<string, Report.MFGConnectorData> _connMap;

        /// <summary>
        /// Constructor
        /// </summary>
        public LayoutInfo()
        {
            _adjList = new Dictionary<string, List<Tuple<string, double>>>();
            _nodeConnMap = new Dictionary<string, Tuple<string, string>>();
            _nodeClipMap = new Dictionary<string, Tuple<string, string>>();
            _wireMap = new Dictionary<string, Report.MFGWireData>();
            _connMap = new Dictionary<string, Report.MFGConnectorData>();
        }

        /// <summary>
        /// Registers a node with no neighbours. Adding an existing node does nothing, so its
        /// existing segments are kept.
        /// </summary>
        private void AddNode(string nodeId)
        {
            if (_adjList.ContainsKey(nodeId)) return;
            _adjList[nodeId] = new List<Tuple<string, double>>();
        }

        /// <summary>
        /// A segment is ignored when both ends are the same node, when the two nodes are already
        /// linked, or when either node is unregistered. This means that of two segments between the
        /// same nodes, the first length wins.
        /// </summary>
        private void AddSegment(string nodeId1, string nodeId2, double length)
        {
            if (nodeId1 == nodeId2) return; // 동일 노드는 넘어감
            if (IsAlreadyRegistered(nodeId1, nodeId2)) return; // 이미 등록된 경우 넘어감

            if (!_adjList.ContainsKey(nodeId1)) return;
            if (!_adjList.ContainsKey(nodeId2)) return;

            _adjList[nodeId1].Add(new Tuple<string, double>(nodeId2, length));
            _adjList[nodeId2].Add(new Tuple<string, double>(nodeId1, length));
        }

        /// <summary>
        /// Connectors on unknown nodes are ignored. When a node gets a second connector, the first
        /// one is kept.
        /// </summary>
        private void AddConnectorToNode(string nodeId, string name, string partNumber)
        {
            if (!_adjList.ContainsKey(nodeId)) return;
            if (_nodeConnMap.ContainsKey(nodeId)) return;

            _nodeConnMap.Add(nodeId, new Tuple<string, string>(name, partNumber));
        }

        private void AddClipToNode(string nodeId, string name, string partNumber)
        {
            if (!_adjList.ContainsKey(nodeId)) return;
            if (_nodeClipMap.ContainsKey(nodeId)) return;

            _nodeClipMap.Add(nodeId, new Tuple<string, string>(name, partNumber));
        }

        /// <summary>
        /// key(노드 아이디) list(인접 노드 아이디, 인접 노드 사이 길이)
        /// </summary>
        /// <returns></returns>
        public List<string> GetNodeIds()
        {
            return _adjList.Keys.ToList();
        }

        /// <summary>
        /// 특정 노드의 인접 노드 정보
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public List<Tuple<string, double>> GetSegment(string nodeId)
        {
            // Returns null, not an empty list, for a null, empty or unknown id. The returned list
            // is the live internal list, so changes made to it change the graph.
            if (string.IsNullOrEmpty(nodeId)) return null;
            if (!_adjList.ContainsKey(nodeId)) return null;

            return _adjList[nodeId];
        }

        /// <summary>
        /// 특정 노드에 연결된 커넥터 정보
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public Tuple<string, string> GetConnector(string nodeId)
        {
            // A null or unknown id returns null. A null id throws ArgumentNullException from
            // ContainsKey.
            if (!_nodeConnMap.ContainsKey(nodeId))
                return null;
            return _nodeConnMap[nodeId];
        }

        /// <summary>
        /// 특정 노드에 연결된 클립 정보
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public Tuple<string, string> GetClip(string nodeId)
        {
            if (!_nodeClipMap.ContainsKey(nodeId))
                return null;
            return _nodeClipMap[nodeId];
        }

        /// <summary>
        /// 입력 된 정보가 이미 메쉬에 등록 되어있는지 확인
        /// </summary>
        /// <param name="nodeId1">From node Id</param>
        /// <param name="nodeId2">To node Id</param>
        /// <returns></returns>
        private bool IsAlreadyRegistered(string nodeId1, string nodeId2)
        {
            // Both directions are checked. AddSegment always writes both directions together, so
            // either check alone would normally find the link.
            foreach (var pair in _adjList[nodeId1])
                if (pair.Item1 == nodeId2) return true;
            foreach (var pair in _adjList[nodeId2])
                if (pair.Item1 == nodeId1) return true;

            return false;
        }

        /// <summary>
        /// Json string을 파싱하여 레이아웃 정보 생성
        /// </summary>
        /// <param name="jsonString"></param>
        public void SetJson(string jsonString)
        {
            // If WireList, SegmentList or ConnectorList is missing, the method returns before
            // anything changes. ClipList is optional.
            var jsonObj = Newtonsoft.Json.Linq.JObject.Parse(jsonString);
            var wireList = jsonObj["WireList"];
            var segList = jsonObj["SegmentList"];
            var connList = jsonObj["ConnectorList"];
            var clipList = jsonObj["ClipList"];
            var tempWireMap = new Dictionary<string, Report.MFGWireData>();
            var tempConnMap = new Dictionary<string, Report.MFGConnectorData>();

            if (wireList == null || segList == null || connList == null)
                return;

            // Each field read throws NullReferenceException if the key is missing from the JSON
            // object. A duplicate wire Id makes Dictionary.Add throw.
            foreach (var m in wireList)
            {
                var tempWire = new Report.MFGWireData();
                tempWire.HARN = m[PartField.HARN].ToString();
                tempWire.WIRE = m[PartField.Wire].ToString();
                tempWire.Item = m[PartField.Item].ToString();
                tempWire.WireDescription = m[PartField.WireDescription].ToString();
                tempWire.SQUA = m[PartField.SQUA].ToString();
                tempWire.AWG = m[PartField.AWG].ToString();
                tempWire.COL = m[PartField.COL].ToString();
                tempWire.MAT = m[PartField.MAT].ToString();
                tempWire.FROM_CONNECTOR = m[PartField.FROM_CONNECTOR].ToString();
                tempWire.FROM_TYPE = m[PartField.From_TYPE].ToString();
                tempWire.PIN_ID1 = m[PartField.PIN_ID1].ToString();
                tempWire.T1 = m[PartField.T1].ToString();
                tempWire.TO_CONNECTOR = m[PartField.To_Connector].ToString();
                tempWire.TO_TYPE = m[PartField.To_TYPE].ToString();
                tempWire.PIN_ID2 = m[PartField.PIN_ID2].ToString();
                tempWire.T2 = m[PartField.T2].ToString();
                tempWire.APPCODE = m[PartField.APPCODE].ToString();
                tempWire.Pair = m[PartField.Pair].ToString();
                tempWire.WireType = m[PartField.WireType].ToString();
                tempWire.EMC_Class = m[PartField.EMC_Class].ToString();

                if (string.IsNullOrEmpty(tempWire.HARN)) tempWire.Item = PartField.EmptyCode;
                tempWireMap.Add(tempWire.Id, tempWire);
            }
            // The wire map is replaced only after every wire has been parsed, so a failure partway
            // through leaves the previous map in place.
            this._wireMap = tempWireMap;

            foreach (var m in segList)
            {
                var fromNodeId = m[PartField.fromNodeId].ToString();
                var toNodeId = m[PartField.toNodeId].ToString();
                // double.Parse uses the current culture, so the decimal separator in the JSON text
                // must suit that culture.
                var length = double.Parse(m[PartField.length].ToString());

                // Both ends are registered before the segment is added, because AddSegment ignores
                // unregistered nodes.
                AddNode(fromNodeId);
                AddNode(toNodeId);
                // Math.Round rounds halves to even, so a length of 12.5 is stored as 12 and 13.5
                // as 14.
                AddSegment(fromNodeId, toNodeId, Math.Round(length));
            }

            foreach (var connector in connList)
            {
                var tempConnector = new Report.MFGConnectorData();
                var nodeId = connector[PartField.nodeId].ToString();
                // All spaces are removed from the name, for example "J 01 A" becomes "J01A", so
                // the node lookup compares names without spaces.
                var connName = connector[PartField.connectorName].ToString().Replace(" ", string.Empty).Trim();
                var partNumber = connector[PartField.partNumber].ToString().Replace(" ", string.Empty).Trim();
                tempConnector.Harness = connector[PartField.Harness].ToString();
                tempConnector.Series = connector[PartField.Series].ToString();
                tempConnector.QUARIRENPartNumber = connector[PartField.QUARIRENPartNumber].ToString();
                tempConnector.Name = connName;
                tempConnector.VendorPartNumber = connector[PartField.VendorPartNumber].ToString();

                if (string.IsNullOrEmpty(tempConnector.Harness)) tempConnector.Item = PartField.EmptyCode;
                tempConnMap.Add(tempConnector.Id, tempConnector);

                // Segments are processed first, so connectors on nodes that no segment mentions
                // are dropped from the node map. Those connectors still appear in the connector
                // map.
                AddConnectorToNode(nodeId, connName, partNumber);
            }

            this._connMap = tempConnMap;

            // Reaching this point without a clip list is normal: the wire and connector maps have
            // already been replaced.
            if (clipList == null) return;
            foreach (var clip in clipList)
            {
                var nodeId = clip[PartField.nodeId].ToString();
                var clipName = clip[PartField.Name].ToString().Replace(" ", string.Empty).Trim();
                var partNumber = clip[PartField.partNumber].ToString().Replace(" ", string.Empty).Trim();
                AddClipToNode(nodeId, clipName, partNumber);
            }
        }

        /// <summary>
        /// JSON keys as they appear in the layout file. Some contain spaces or mixed case, and each
        /// must match the file exactly.
        /// </summary>
        private static class PartField
        {
            public const string Wire = "Wire";
            public const string HARN = "HARN";
            public const string WireDescription = "Wire Description";
            public const string Item = "Item";
            public const string SQUA = "SQUA";
            public const string AWG = "AWG";
            public const string COL = "COL";
            public const string WireList = "WireList";
            public const string SegmentList = "SegmentList";
            public const string ConnectorList = "ConnectorList";
            public const string ClipList = "ClipList";
            public const string MAT = "MAT";
            public const string FROM_CONNECTOR = "FROM_CONNECTOR";
            public const string From_TYPE = "From_TYPE";
            public const string PIN_ID1 = "PIN_ID1";
            public const string T1 = "T1";
            public const string To_Connector = "To_Connector";
            public const string To_TYPE = "To_TYPE";
            public const string PIN_ID2 = "PIN_ID2";
            public const string T2 = "T2";
            public const string APPCODE = "APPCODE";
            public const string Pair = "Pair";
            public const string WireType = "WireType";
            public const string EMC_Class = "EMC_Class";
            public const string fromNodeId = "fromNodeId";
            public const string toNodeId = "toNodeId";
            public const string length = "length";
            public const string nodeId = "nodeId";
            public const string connectorName = "connectorName";
            public const string Name = "Name";
            public const string partNumber = "partNumber";
            public const string Harness = "Harness";
            public const string Series = "Series";
            public const string QUARIRENPartNumber = "QUARIREN Part Number";
            public const string VendorPartNumber = "Vendor Part Number";
            /// <summary>
            /// This marker value is stored in Item when a wire or connector has an empty harness.
            /// </summary>
            public const string EmptyCode = "#Empty code";
        }
    }

    /// <summary>
    /// OK2와이어 No.를 찾기 위한 심볼 갯수 라이브러리 정보
    /// </summary>
#if DUPLICATE_COPY // PartSymbolInfo builds from 009_CircuitDesignPackage/src/Data/PartSymbolInfo.cs
    public class PartSymbolInfo
    {
        public string ModelId { get; set; }
        public int Type { get; set; }
        public SchmConn Schm { get; set; }
        public EntityPack Enty { get; set; }
        public PartSymbolInfo() { }

        /// <summary>
        /// ModelId is copied from enty.Id, so enty must not be null.
        /// </summary>
        public PartSymbolInfo(int type, SchmConn schm, EntityPack enty)
        {
            this.ModelId = enty.Id;
            this.Type = type;
            this.Schm = schm;
            this.Enty = enty;
        }
    }
#endif

    /// <summary>
    /// Records a pin together with the name of the diagram that uses it.
    /// </summary>
#if DUPLICATE_COPY // PinMappingInfo builds from 009_CircuitDesignPackage/src/Data/PinMappingInfo.cs
    public class PinMappingInfo
    {
        PinEntity _pinEntity;

        public PinEntity PinEnt
        {
            get { return this._pinEntity; }
            set { this._pinEntity = value; }
        }
        string _usedDiagramName;

        public string UsedDiagramName
        {
            get { return this._usedDiagramName; }
            set { this._usedDiagramName = value; }
        }

        public PinMappingInfo()
        {
            _usedDiagramName = string.Empty;
        }

        public PinMappingInfo(PinEntity e, string dn)
        {
            this._pinEntity = e;
            this._usedDiagramName = dn;
        }
    }
#endif

    /// <summary>
    /// Pin tex에 사용되는 Dialog Manager
    /// </summary>
    public class PinTableViewManager
    {
        bool _direction;

        public bool Direction
        {
            get { return this._direction; }
            set { this._direction = value; }
        }
        string _pins;

        public string Pins
        {
            get { return this._pins; }
            set { this._pins = value; }
        }

        public PinTableViewManager(bool direction, string pins)
        {
            this._direction = direction;
            this._pins = pins;
        }
    }

    /// <summary>
    /// PropertyGrid에서 사용되는 Data
    /// </summary>
#if DUPLICATE_COPY // PropertyData builds from 009_CircuitDesignPackage/src/Data/PropertyData.cs
    public class PropertyData
    {
        public PropertyData()
        {
            ID = string.Empty;
            Properties = string.Empty;
            ParentID = string.Empty;
        }

        public string ID { get; set; }

        public string Properties { get; set; }

        public object Value { get; set; }

        public string ParentID { get; set; }

        public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        { }

        public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        { }
    }
#endif

    /// <summary>
    /// The constructor creates every member, and the search option starts as Detail.
    /// </summary>
#if DUPLICATE_COPY // LibraryManager builds from 009_CircuitDesignPackage/src/Data/PrivateData.cs
    public class LibraryManager
    {
        public DeleteInfo DeleteData { get; set; }
        public LibraryGUI Gui { get; set; } // Library Tab
        public Attribute Attr { get; set; } // Library Tab
        public SearchOption SearchOpt { get; set; } // Search DropDown

        public LibraryManager()
        {
            DeleteData = new DeleteInfo();
            Gui = new LibraryGUI();
            Attr = new Attribute();
            SearchOpt = SearchOption.Detail;
        }
    }
#endif
}
