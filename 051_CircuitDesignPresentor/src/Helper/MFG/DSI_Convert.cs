using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG
{
#if DUPLICATE_COPY // CreateConnectorInfo builds from 010_CircuitDesignPresentor/src/Helper/MFG/MfgorltWireCreateHelper.cs
  public class CreateConnectorInfo
  {
    public CircuitDesignPackage.EntityType EntityType { get; set; } = CircuitDesignPackage.EntityType.None;
    public string CreateConnType { get; set; } = string.Empty;
    public int TableColumnCnt { get; set; } = 1;
    /// <summary>
    /// Left null by default, unlike the other lists, so callers must check it before use.
    /// </summary>
    public System.Collections.Generic.List<ZenbeNex.IFigure> SideFigure { get; set; } = null;

    public List<CircuitDesignPackage.Report.MFGWireData> WireDatas { get; set; } = new List<CircuitDesignPackage.Report.MFGWireData>();

    public ConnectorDataGrid connData { get; set; } = new ConnectorDataGrid("", "", "", "", "", "");
  }
#endif

#if DUPLICATE_COPY // CreateTubeInfo builds from 010_CircuitDesignPresentor/src/Helper/MFG/MfgorltWireCreateHelper.cs
  public class CreateTubeInfo
  {
    public CircuitDesignPackage.EntityType EntityType { get; set; } = CircuitDesignPackage.EntityType.None;

    public string PartNumber { get; set; } = string.Empty;
    public string Size { get; set; } = string.Empty;

    public string Length { get; set; } = string.Empty;

    public string Option { get; set; } = string.Empty;

    public string Tapping { get; set; } = string.Empty;
  }
#endif

#if DUPLICATE_COPY // CreateClipInfo builds from 010_CircuitDesignPresentor/src/Helper/MFG/MfgorltWireCreateHelper.cs
  public class CreateClipInfo
  {
    public string SymbolType { get; set; } = string.Empty;

    public CircuitDesignPackage.EntityType EntityType { get; set; } = CircuitDesignPackage.EntityType.Clip;

    public string ClipCode { get; set; } = string.Empty;

    public string Section { get; set; } = string.Empty;

    public string PartNumber { get; set; } = string.Empty;

    public string RazorType { get; set; } = string.Empty;

    public string Option { get; set; } = string.Empty;
  }
#endif

#if DUPLICATE_COPY // CreateJointInfo builds from 010_CircuitDesignPresentor/src/Helper/MFG/MfgorltWireCreateHelper.cs
  public class CreateJointInfo
  {
    // Circuit
    public string CircuitName { get; set; } = string.Empty;
    public string Option { get; set; } = string.Empty;
    public Lemonade.Triple<List<ZenbeNex.IFigure>, List<ZenbeNex.IFigure>, List<string>> mainWireInfo { get; set; } = new Lemonade.Triple<List<ZenbeNex.IFigure>, List<ZenbeNex.IFigure>, List<string>>();

    public List<Lemonade.Triple<List<ZenbeNex.IFigure>, List<Lemonade.Pair<string, ZenbeNex.IFigure>>, List<CircuitDesignPackage.Connectivity.SchmConn>>> branchWireInfos { get; set; } = new List<Lemonade.Triple<List<ZenbeNex.IFigure>, List<Lemonade.Pair<string, ZenbeNex.IFigure>>, List<CircuitDesignPackage.Connectivity.SchmConn>>>();

  }
#endif

#if DUPLICATE_COPY // CreateETCInfo builds from 010_CircuitDesignPresentor/src/Helper/MFG/CreateETCInfo.cs
  public class CreateETCInfo
  {
    public string Type { get; set; } = string.Empty; // ("DTS", "MFG")
    public string Libraryid { get; set; } = string.Empty;
    public string PartNumber { get; set; } = string.Empty;
    public string Manufacturer { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public double Qty { get; set; } = 1;

    public string Opt { get; set; } = string.Empty; // Rquired Option
    public List<ZenbeNex.IFigure> selectFigures { get; set; } = new List<ZenbeNex.IFigure>(); // Branch 선택 needed

  }
#endif
  public class CreateJigInfo
  {
    public string Id { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    public string PartNumber { get; set; } = string.Empty;
    public string Manufacturer { get; set; } = string.Empty;
    public string Size { get; set; } = string.Empty;
    public string Color { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
  }

  public class CreateTapeInfo
  {
    public string Id { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    public string PartNumber { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
  }

  public class DSI_Convert
  {
    private static System.Collections.Generic.List<CircuitDesignPackage.Report.MFGWireData> _WireList;
    private static System.Collections.Generic.Dictionary<string, string> _UniqNameDic;
    private static System.Collections.Generic.List<Dsi_Segment> _SegList;
    private static System.Collections.Generic.Dictionary<string, Lemonade.Mathmatics.PointD> _NodeDic;
    private static System.Collections.Generic.List<CircuitDesignPackage.Entity.EntityPack> _ConnList;
    private static System.Collections.Generic.List<CircuitDesignPackage.Entity.EntityPack> _ClipList;
    private static System.Collections.Generic.List<string> _OptList;
    private static System.Collections.Generic.Dictionary<string, string> _tubeDic;
    private static System.Collections.Generic.Dictionary<string, string> _tapeDic;
    private static System.Collections.Generic.Dictionary<string, CircuitDesignPackage.Entity.EntityPack> _tubeModelDic;
    private static System.Collections.Generic.Dictionary<string, Lemonade.Mathmatics.PointD> _ChkNodes;

    /// <summary>
    /// Reads the file line by line by section header and returns segments, nodes, wires, connectors
    /// by node, clips by node and tube models by segment. Part list and multicore sections are read
    /// but ignored.
    /// </summary>
    public static dsiPack getDSIdataPack(string dsiFile)
    {
      dsiPack packResult = new dsiPack();
      /** 객체 생성 */
      _WireList = new System.Collections.Generic.List<CircuitDesignPackage.Report.MFGWireData>();
      _UniqNameDic = new System.Collections.Generic.Dictionary<string, string>();
      _SegList = new List<Dsi_Segment>();
      _NodeDic = new Dictionary<string, Lemonade.Mathmatics.PointD>();
      _ConnList = new List<CircuitDesignPackage.Entity.EntityPack>();
      _ClipList = new List<CircuitDesignPackage.Entity.EntityPack>();
      _tubeDic = new Dictionary<string, string>();
      _tapeDic = new Dictionary<string, string>();
      _tubeModelDic = new Dictionary<string, CircuitDesignPackage.Entity.EntityPack>();
      _OptList = new List<string>();
      /** 객체 생성 */

      string type = "";
      // The reader is closed even if a line throws while parsing.
      string line;
      using (System.IO.StreamReader file = new System.IO.StreamReader(dsiFile))
      while ((line = file.ReadLine()) != null)
      {
        if (line == "% Harness branch configuration")
          type = "segment";
        else if (line == "% Harness circuit information")
          type = "partList";
        else if (line == "% Harness wire specification")
          type = "wireList";
        else if (line == "% Harness main node components")
          type = "main_Conn";
        else if (line == "% Harness branch insulations")
          type = "tapeTube";
        else if (line == "% Harness multicores")
          type = "multicore";
        else
        {
          // Only a "! clips" line inside the main node components section switches to clip
          // parsing. Any other line starting with "!" or "%" ends the current section, and later
          // lines are ignored until a known header appears. Empty lines are skipped.
          if (type.Length > 3 && type.Substring(0, 4) == "main" && line == "! clips")
            type = "main_Clip";
          else if (line.Length == 0)
            continue;
          else if (line.Substring(0, 1) == "!" || line.Substring(0, 1) == "%")
            type = "";
          else
          {

            switch (type)
            {
              case "segment":
                addSeg(line);
                break;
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
              case "": // Nothing
                break;
            }
          }
        }
      }

      System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<CircuitDesignPackage.Entity.EntityPack>> connDic = new Dictionary<string, System.Collections.Generic.List<CircuitDesignPackage.Entity.EntityPack>>();
      System.Collections.Generic.Dictionary<string, CircuitDesignPackage.Entity.EntityPack> clipDic = new Dictionary<string, CircuitDesignPackage.Entity.EntityPack>();

      string uniqueName;
      foreach (var connData in _ConnList)
      {
        uniqueName = "";

        // case by case :: Circuit ID 때문에 Connector Name (C40000040000001_0001 형식) 매칭이 안됨 (NRX 에서는 C40000040000001 로 나옴)
        if (!_UniqNameDic.ContainsKey(connData.Name))
        {
          var seq = connData.Name.Split('_').Last();
          var seqLen = seq.Length;
          var conLen = connData.Name.Length;
          var connName = connData.Name.Substring(0, conLen - seqLen);
          // A connector name not found directly is matched by its prefix before the last "_" part
          // against a key of the same total length. A name without "_" has no prefix and matches
          // no key. First() throws if no such key exists, so every connector must share a prefix
          // with some node seen earlier in a segment or tape/tube line.
          var preKey = _UniqNameDic.Keys.Where(k => connName.Length > 0 && k.Length == conLen && k.Substring(0, conLen - seqLen) == connName).First();
          uniqueName = _UniqNameDic[preKey];
        }
        else
        {
          uniqueName = _UniqNameDic[connData.Name];
        }

        // Several connectors can map to one node, so each node keeps a list.
        if (!connDic.ContainsKey(uniqueName))
          connDic.Add(uniqueName, new List<CircuitDesignPackage.Entity.EntityPack>());

        connDic[uniqueName].Add(connData);
      }

      foreach (var clipData in _ClipList)
      {
        if (!_UniqNameDic.ContainsKey(clipData.Name))
          continue;

        var nodeId = _UniqNameDic[clipData.Name];
        // Add throws if two clips resolve to the same node id. Clips whose name is unknown are
        // skipped, unlike connectors.
        clipDic.Add(nodeId, clipData);
      }

      string key;
      foreach (var seg in _SegList)
      {
        // Tubes are matched only in the segment's own start|end direction. A tube line recorded
        // end-to-start is not attached.
        key = seg.StartNodeId + "|" + seg.EndNodeId;

        if (_tubeDic.ContainsKey(key))
        {
          var whpa = new CircuitDesignPackage.Entity.MFG.Whpa { PartNumber = _tubeDic[key] };

          _tubeModelDic.Add(seg.Id, whpa);
        }
      }
      packResult.wireList = _WireList;
      packResult.connDic = connDic;
      packResult.clipDic = clipDic;
      packResult.segmentList = _SegList;
      packResult.nodeDic = _NodeDic;
      packResult.uniqueNameDic = _UniqNameDic;
      packResult.tubeDic = _tubeModelDic;

      return packResult;
    }

    /// <summary>
    /// Returns the point at the given distance from p1 in the direction of p2. The angle is
    /// converted from degrees to radians for the rotation call.
    /// </summary>
    private static Lemonade.Mathmatics.PointD getEndPoint(double length, Lemonade.Mathmatics.PointD p1, Lemonade.Mathmatics.PointD p2)
    {
      Lemonade.Mathmatics.PointD result = new Lemonade.Mathmatics.PointD();
      double aDegree = ZenbeNex.Util.GeometryUtil.GetAngle(p1, p2);
      double aRadian = Lemonade.Mathmatics.MathUtil.DegreeToRadian(aDegree);

      result = ZenbeNex.Util.GeometryUtil.GetRotatePoint(p1, length, aRadian);
      return result;
    }

    /// <summary>
    /// Connector lines are ':' separated. Fields 0, 8, 11 and 12 are name, part number, description
    /// and manufacturer, so a line needs at least 13 fields.
    /// </summary>
    private static void addConnDic(string line)
    {
      var data = line.Split(':');
      CircuitDesignPackage.Entity.MFG.Whpa entity = new CircuitDesignPackage.Entity.MFG.Whpa();
      entity.Name = data[0];
      entity.PartNumber = data[8];
      entity.Description = data[11];
      entity.Manufacturer = data[12];
      _ConnList.Add(entity);

    }

    /// <summary>
    /// Clip lines use the same field layout as connector lines.
    /// </summary>
    private static void addClipList(string line)
    {
      var data = line.Split(':');
      CircuitDesignPackage.Entity.MFG.Whpa entity = new CircuitDesignPackage.Entity.MFG.Whpa();
      entity.Name = data[0];
      entity.PartNumber = data[8];
      entity.Description = data[11];
      entity.Manufacturer = data[12];
      _ClipList.Add(entity);
    }

    private static void addWireList(string line)
    {
      var data = line.Split(':');
      CircuitDesignPackage.Report.MFGWireData entity = new CircuitDesignPackage.Report.MFGWireData();
      entity.WIRE = data[0];
      entity.APPCODE = operatorConvert(data[1]);
      entity.MAT = data[5];

      // Parsing then formatting normalises the cross-section text, for example "0.50" becomes
      // "0.5". It uses the current culture in both directions.
      entity.SQUA = Convert.ToDouble(data[4]).ToString();

      entity.COL = data[3];
      entity.FROM_CONNECTOR = data[8];
      entity.T1 = pltConvert(data[9]);
      entity.PIN_ID1 = data[10];
      entity.TO_CONNECTOR = data[12];
      entity.T2 = pltConvert(data[13]);
      entity.PIN_ID2 = data[14];

      _WireList.Add(entity);
    }

    private static void addSeg(string line)
    {
      var data = line.Split(':');
      var id = data[0];
      var from_p = getPoint(data[2]);
      var to_id = data[3];
      var to_p = getPoint(data[5]);
      double len = Convert.ToDouble(data[6]);
      // Coordinates are divided by 3 before use, so a point of x=300, y=-90 is stored as (100,
      // -30). The segment length in data[6] is kept unscaled.
      from_p.X = from_p.X / 3;
      from_p.Y = from_p.Y / 3;
      to_p.X = to_p.X / 3;
      to_p.Y = to_p.Y / 3;
      // The id of a node is reused when the node name was already seen, so segments sharing an end
      // point get the same node id. An unseen name gets a fresh ObjectId, which is then registered
      // below so later lines reuse it.
      string fromId = _UniqNameDic.ContainsKey(id) ? _UniqNameDic[id] : MongoDB.Bson.ObjectId.GenerateNewId().ToString();
      string toId = _UniqNameDic.ContainsKey(to_id) ? _UniqNameDic[to_id] : MongoDB.Bson.ObjectId.GenerateNewId().ToString();

      Dsi_Segment entity = new Dsi_Segment();
      entity.from = new Lemonade.Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure> { FirstItem = from_p, SecondItem = null };
      entity.to = new Lemonade.Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure> { FirstItem = to_p, SecondItem = null };
      entity.poly = new ZenbeNex.SegmentFigure(from_p, to_p);

      // The segment id is taken from the figure's UniqueName, not from the file, and the tube
      // model dictionary is keyed by it.
      entity.Id = entity.poly.UniqueName;
      entity.StartNodeId = fromId;
      entity.EndNodeId = toId;
      entity.len = len;
      _SegList.Add(entity);


      if (!_NodeDic.ContainsKey(fromId))
      {
        _NodeDic.Add(fromId, from_p);
      }
      if (!_NodeDic.ContainsKey(toId))
      {
        _NodeDic.Add(toId, to_p);
      }

      if (!_UniqNameDic.ContainsKey(id))
      {
        _UniqNameDic.Add(id, fromId);
      }
      if (!_UniqNameDic.ContainsKey(to_id))
      {
        _UniqNameDic.Add(to_id, toId);
      }

    }

    private static void addTapeTube(string line)
    {
      var data = line.Split(':');
      // A line needs at least 25 fields. Anything whose type is not "TAPE" is treated as a tube.
      var type = data[24];
      var from = data[0];
      var to = data[2];
      var grpCode = data[8]; //아연도금, 비닐코팅 pvc = tube,  
      var partNumber = data[19];
      // Tape and tube lines may name nodes that no segment has introduced yet. They get ids here,
      // so the order of sections in the file decides whether a node shares its id with a segment.
      string fromId = _UniqNameDic.ContainsKey(from) ? _UniqNameDic[from] : MongoDB.Bson.ObjectId.GenerateNewId().ToString();
      string toId = _UniqNameDic.ContainsKey(to) ? _UniqNameDic[to] : MongoDB.Bson.ObjectId.GenerateNewId().ToString();
      if (!_UniqNameDic.ContainsKey(from))
      {
        _UniqNameDic.Add(from, fromId);
      }
      if (!_UniqNameDic.ContainsKey(to))
      {
        _UniqNameDic.Add(to, toId);
      }

      if (type == "TAPE")
      {
        var symbol = "A";
        // Tape group codes other than the two listed fall back to symbol "A".
        switch (grpCode)
        {
          case "Overlap Tape":
            symbol = "A";
            break;
          case "Spiral Tape":
            symbol = "B";
            break;
        }

        // Add throws on a second tape for the same from|to pair. Reversed direction is a different
        // key.
        _tapeDic.Add(fromId + "|" + toId, symbol);
      }
      else
      {
        var len = partNumber.Length;
        // The part number keeps all but the last 7 characters when it contains "ZHPVC", otherwise
        // all but the last 6. For example, a 12-character number without "ZHPVC" keeps its first 6
        // characters. A number shorter than the cut throws.
        var tubePNum = partNumber.Contains("ZHPVC") ? partNumber.Substring(0, len - 7) : partNumber.Substring(0, len - 6);
        _tubeDic.Add(fromId + "|" + toId, tubePNum);
      }
    }

    /// <summary>
    /// An unlisted plating code becomes an empty string rather than failing.
    /// </summary>
    private static string pltConvert(string plt)
    {
      if (plt == "AU")
        return "G";
      else if (plt == "AG")
        return "V";
      else if (plt == "SN")
        return "T";
      else if (plt == "CU")
        return "B";
      else
        return "";
    }

    /// <summary>
    /// Replacement order matters: "$$" and "||" are handled before single "!". The result uses *, +
    /// and - as operators.
    /// </summary>
    private static string operatorConvert(string opt)
    {
      string result = opt.Replace("$$", "*");
      result = result.Replace("||", "+");
      result = result.Replace("!", "-");
      return result;
    }

    /// <summary>
    /// x, y and z markers become separators, so "x10y20z0" splits into "", "10", "20", "0". Index 1
    /// is X and index 2 is Y, and Z is dropped.
    /// </summary>
    private static Lemonade.Mathmatics.PointD getPoint(string pStr)
    {
      string pntStr = pStr;
      pntStr = pntStr.Replace("x", "|");
      pntStr = pntStr.Replace("y", "|");
      pntStr = pntStr.Replace("z", "|");
      var geoArr = pntStr.Split('|');
      double x = Convert.ToDouble(geoArr[1]);
      double y = Convert.ToDouble(geoArr[2]);
      return new Lemonade.Mathmatics.PointD(x, y);
    }

  }

  /// <summary>
  /// The part list is never filled by the parser and stays empty.
  /// </summary>
  public class dsiPack
  {

    public List<CircuitDesignPackage.Report.MFGWireData> wireList;
    public List<CircuitDesignPackage.Report.MFGPartNumberData> partList;
    public Dictionary<string, string> uniqueNameDic;
    public List<Dsi_Segment> segmentList;
    public Dictionary<string, Lemonade.Mathmatics.PointD> nodeDic;
    public Dictionary<string, List<CircuitDesignPackage.Entity.EntityPack>> connDic;
    public Dictionary<string, CircuitDesignPackage.Entity.EntityPack> clipDic;
    public Dictionary<string, CircuitDesignPackage.Entity.EntityPack> tubeDic;
    /** 생성자 */
    public dsiPack()
    {
      wireList = new List<CircuitDesignPackage.Report.MFGWireData>();
      partList = new List<CircuitDesignPackage.Report.MFGPartNumberData>();
      uniqueNameDic = new Dictionary<string, string>();
      segmentList = new List<Dsi_Segment>();
      nodeDic = new Dictionary<string, Lemonade.Mathmatics.PointD>();
      connDic = new Dictionary<string, List<CircuitDesignPackage.Entity.EntityPack>>();
      clipDic = new Dictionary<string, CircuitDesignPackage.Entity.EntityPack>();
      tubeDic = new Dictionary<string, CircuitDesignPackage.Entity.EntityPack>();
    }
  }

  public class Dsi_Segment
  {

    public string Id;
    public string StartNodeId;
    public string EndNodeId;
    public Lemonade.Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure> from = new Lemonade.Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure>();
    public Lemonade.Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure> to = new Lemonade.Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure>();
    public ZenbeNex.SegmentFigure poly = new ZenbeNex.SegmentFigure();
    public double len = 0;
  }

}
