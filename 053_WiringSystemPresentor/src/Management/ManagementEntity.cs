/*
 * Defines the data shapes used by the management, man-hour, standard-time, BOM, license and
 * design-review features. These are DataContract transfer objects, MongoRepository entities stored
 * in MongoDB, and plain holder classes. Most constructors set strings to empty text, collections
 * to empty instances and numbers to zero, so a new object serializes without nulls. Entity
 * constructors that assign Id use a freshly generated ObjectId string. drawingTableCreate turns a
 * DataTable into a CAD compound figure of text, grid lines and a border, and DRCTreelist serves
 * DRCTreelistItem rows to a DevExpress virtual tree list by matching column captions to item
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using WiringSystem.Model;
using MongoRepository;
using System.Runtime.Serialization;
using System.ComponentModel;
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using System.Data;
using WiringSystem.Presentor.Bom;

namespace WiringSystem.Presentor.Management
{
    #region 관리자 데이터

    /// <summary>
    /// Assembly man-hour result sent through a data contract; only members marked DataMember are
    /// serialized, and ResultMH holds one double per string key.
    /// </summary>
    [DataContract(Namespace = "http://erp.example/midLibrary/")]
    public class ResultMhAssy
    {
        /// <summary>
        /// Gives every string member empty text, every number zero and ResultMH an empty
        /// dictionary, so a result with no computed entries still serializes complete.
        /// </summary>
        public ResultMhAssy()
        {
            this.Project = "";
            this.Item = "";
            this.PartNumber = "";
            this.RevNumber = "";
            this.UserLevel = 0.0;
            this.LotCnt = 0.0;
            this.Plan_Y = 0;
            this.Plan_M = 0;
            this.Plan_D = 0;
            this.ResultMH = new Dictionary<string, double>();
        }

        [DataMember]
        public string Project { get; set; }
        [DataMember]
        public string Item { get; set; }
        [DataMember]
        public string PartNumber { get; set; }
        [DataMember]
        public string RevNumber { get; set; }
        [DataMember]
        public double UserLevel { get; set; }
        [DataMember]
        public double LotCnt { get; set; }
        [DataMember]
        public int Plan_Y { get; set; }//단납기코드
        [DataMember]
        public int Plan_M { get; set; }//단납기코드
        [DataMember]
        public int Plan_D { get; set; }//단납기코드
        [DataMember]
        public Dictionary<string, double> ResultMH { get; set; }
    }

    /// <summary>
    /// Crimp man-hour result with the same identifying fields as ResultMhAssy, plus plant name and
    /// labour cost rates, and with UPH_Info values in ResultMH instead of plain doubles.
    /// </summary>
    [DataContract(Namespace = "http://erp.example/midLibrary/")]
    public class ResultMhCrimp
    {
        /// <summary>
        /// Starts with zero labour rates and an empty ResultMH; callers fill the dictionary per key
        /// after construction.
        /// </summary>
        public ResultMhCrimp()
        {
            this.PlantName = "";
            this.Project = "";
            this.Item = "";
            this.PartNumber = "";
            this.RevNumber = "";
            this.UserLevel = 0.0;
            this.LotCnt = 0.0;
            this.Plan_Y = 0;
            this.Plan_M = 0;
            this.Plan_D = 0;
            this.OfficeDay = 0.0;
            this.OfficeHour = 0.0;
            this.ResultMH = new Dictionary<string, UPH_Info>();
        }

        [DataMember]
        public string PlantName { get; set; }
        [DataMember]
        public string Project { get; set; }
        [DataMember]
        public string Item { get; set; }
        [DataMember]
        public string PartNumber { get; set; }
        [DataMember]
        public string RevNumber { get; set; }
        [DataMember]
        public double UserLevel { get; set; }
        [DataMember]
        public double LotCnt { get; set; }
        [DataMember]
        public int Plan_Y { get; set; }//단납기코드
        [DataMember]
        public int Plan_M { get; set; }//단납기코드
        [DataMember]
        public int Plan_D { get; set; }//단납기코드
        [DataMember]
        public double OfficeDay { get; set; }//노무비(원/일)
        [DataMember]
        public double OfficeHour { get; set; }//노무비(원/시간);
        [DataMember]
        public Dictionary<string, UPH_Info> ResultMH { get; set; }
    }

    /// <summary>
    /// One part row in a man-hour part list, combining identification, planning date fields,
    /// production ratios and equipment or option flags read by the assembly and crimp calculations.
    /// </summary>
    [DataContract(Namespace = "http://erp.example/midLibrary/")]
    public class ManHourPartList
    {
        /// <summary>
        /// ProducedRatio and OptRatio start at 100.0 rather than zero, every bool starts false, and
        /// Ratio is the one string property this constructor leaves null.
        /// </summary>
        public ManHourPartList()
        {
            this.Project = "";
            this.Item = "";
            this.RevNo = "";
            this.RevId = "";            
            this.Checked = false;
            this.PartNumber = "";
            this.Model = "";
            Circuits = 0;
            Sales = 0;
            Plan_Y = 0;
            Plan_M = 0;
            Plan_D = 0;
            ProducedRatio = 100.0;
            OptRatio = 100.0;
            AirBagRevId = "";
            AirBagPartNumber = "";
            VinylPack = false;
            sRail = false;
            CpgTool = false;
            Portable = false;
            Fbd3D = false;
            ItemClass = "";
            FbdSize = "";
            VisionChecker = "";
            NutRunner = false;
            MESScan = false;
            ClipChecker = false;
            Structure = "";
            HandPress = false;
            ERJB = false;
        }
        [DataMember]
        public string Project { get; set; }
        [DataMember]
        public string Item { get; set; }
        [DataMember]
        public string RevNo { get; set; }
        [DataMember]
        public string RevId { get; set; }
        [DataMember]
        public bool Checked { get; set; }
        [DataMember]
        public string PartNumber { get; set; }
        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public int Circuits { get; set; }
        [DataMember]
        public int Sales { get; set; }
        /// <summary>
        /// Not assigned in the constructor, so it stays null until a caller sets it, unlike the
        /// other string members.
        /// </summary>
        [DataMember]
        public string Ratio { get; set; }
        [DataMember]
        public int Plan_Y { get; set; }//단납기코드
        [DataMember]
        public int Plan_M { get; set; }//단납기코드
        [DataMember]
        public int Plan_D { get; set; }//단납기코드
        /// <summary>
        /// Defaults to 100.0 in the constructor, so an untouched row counts as fully produced
        /// rather than as zero.
        /// </summary>
        [DataMember]
        public double ProducedRatio { get; set; }
        [DataMember]
        public double OptRatio { get; set; }

        //HISASSY 정보 추가
        [DataMember]
        public string AirBagRevId { get; set; }
        [DataMember]
        public string AirBagPartNumber { get; set; }
        [DataMember]
        public bool VinylPack { get; set; }

        //HIERC 정보 추가
        [DataMember]
        public bool sRail { get; set; }
        [DataMember]
        public bool CpgTool { get; set; }
        [DataMember]
        public bool Portable { get; set; }
        [DataMember]
        public bool Fbd3D { get; set; }//3DFBD유무
        [DataMember]
        public string ItemClass { get; set; }
        [DataMember]
        public string FbdSize { get; set; }
        [DataMember]
        public string VisionChecker { get; set; }
        [DataMember]
        public bool NutRunner { get; set; }
        [DataMember]
        public bool MESScan { get; set; }
        [DataMember]
        public bool ClipChecker { get; set; }

        //HISASSY, HISCRIMP
        [DataMember]
        public string Structure { get; set; }//구조물 명칭
        [DataMember]
        public bool HandPress { get; set; }
        [DataMember]
        public bool ERJB { get; set; }
        
    }
    /// <summary>
    /// Holds sub-assembly statistics for a group of wires: pair and link lists, length and hook
    /// figures, terminal, connection and branch counts, and the wire records themselves in sublist.
    /// </summary>
    [DataContract(Namespace = "http://erp.example/midLibrary/")]
    public class SubBindingList
    {
        /// <summary>
        /// Both string lists and sublist start empty and every counter starts at zero, so a group
        /// with no wires still has usable collections.
        /// </summary>
        public SubBindingList()
        {
            pairlist = new List<string>();
            lnk_ind = new List<string>();
            maxLength = 0;
            sumOfoverK = 0;
            cntOfoverK = 0;
            hookWalking = 0;
            hookLength = 0;
            connectionCnt = 0;
            tmlCnt = 0;
            branchCount = 0;
            sublist = new List<WireSubRecordDX>();
        }        

        //Sub
        [DataMember]
        public List<string> pairlist { get; set; }
        [DataMember]
        public List<string> lnk_ind { get; set; }
        [DataMember]
        public int maxLength { get; set; }
        [DataMember]
        public int sumOfoverK { get; set; }
        [DataMember]
        public int cntOfoverK { get; set; }
        [DataMember]
        public int hookWalking { get; set; }
        [DataMember]
        public int hookLength { get; set; }
        [DataMember]
        public int tmlCnt { get; set; }
        [DataMember]
        public int connectionCnt { get; set; }
        [DataMember]
        public int branchCount { get; set; }
        /// <summary>
        /// Starts empty; it is the only member here that carries whole wire records rather than
        /// derived counts.
        /// </summary>
        [DataMember]
        public List<WireSubRecordDX> sublist { get; set; }
    }

    /// <summary>
    /// Pairs a material type string with one BOM usage record; Usage is created up front so it is
    /// never null on a new instance.
    /// </summary>
    [DataContract(Namespace = "http://erp.example/midLibrary/")]
    public class UsgMattList
    {
        public UsgMattList()
        {
            this.MatType = "";
            this.Usage = new BOMData();
        }
        [DataMember]
        public string MatType { get; set; }
        [DataMember]
        public BOMData Usage { get; set; }
    }

    /// <summary>
    /// Carries a fixed-size array of result strings through the data contract.
    /// </summary>
    [DataContract(Namespace = "http://erp.example/midLibrary/")]
    public class resultMain
    {
        public resultMain()
        {
            // Allocates 63 slots, indexed 0 to 62, all null until filled; writing outside that
            // range throws IndexOutOfRangeException.
            result = new string[63];
        }
        [DataMember]
        public string[] result { get; set; }
    }
    #endregion 관리자 데이터

    /// <summary>
    /// Per-airbag connector and sub-assembly counters; it has no DataContract or entity base, so it
    /// is used only in memory.
    /// </summary>
    public class AirbagConnList
    {
        public AirbagConnList()
        {
            this.ConnEarth = 0;//L이랑 헷갈림.
            this.ConnECU = 0;
            this.ConnNormal = 0;
            this.sumOfSegLength = 0;
            this.subPoints = 0;
            this.subNormal = 0;
            this.subSeal = 0;
            this.subUHBOX = 0;
            this.subSmall = 0;
            this.AssInsPt = 0;
        }
        public int ConnEarth{ get; set; }//L이랑 헷갈림.
        public int ConnECU { get; set; }
        public int ConnNormal { get; set; }
        public int sumOfSegLength { get; set; }
        public int subPoints { get; set; }
        public int subNormal { get; set; }
        public int subSeal { get; set; }
        public int subUHBOX { get; set; }
        public int subSmall { get; set; }
        public int AssInsPt { get; set; }
    }

    /// <summary>
    /// 생산능력이랑 비슷한 역할을 하지만 통째로 UPH값 맵핑할 용도
    /// </summary>
    public class ManHourUphDataPool : Entity
    {
        /// <summary>
        /// Gives the pool a new ObjectId string and empty Place and UPHinfoMap objects, so both can
        /// be filled straight away without null checks.
        /// </summary>
        public ManHourUphDataPool()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Place = new Place_Info_Crimp();
            this.UPHinfoMap = new UPH_Info();
        }
        public Place_Info_Crimp Place { get; set; }
        public UPH_Info UPHinfoMap { get; set; }
    }

    /// <summary>
    /// Bom CST데이터 저장풀
    /// </summary>
    public class MFGCst2DataPool : Entity
    {
        /// <summary>
        /// Stores CST data per manufacturing part number, revision and part number; this
        /// constructor assigns no Id and starts CstList empty.
        /// </summary>
        public MFGCst2DataPool()
        {
            this.ManufacturingPartNumber = "";
            this.RevisionId = "";
            this.PartNumber = "";
            this.CstList = new List<CSTData>();
        }
        public string ManufacturingPartNumber { get; set; }
        public string RevisionId { get; set; }
        public string PartNumber { get; set; }
        public List<CSTData> CstList { get; set; }
    }

    /// <summary>
    /// 테입조회결과 저장 리스트
    /// </summary>
    public class MFGTapeManager : Entity
    {
        /// <summary>
        /// Tape lookup result with joint, spot and option tape ids plus a string-to-string map in
        /// segmentTapeList, which starts empty.
        /// </summary>
        public MFGTapeManager()
        {
            this.name = "";
            this.description = "";
            this.JointTapeID = "";
            this.SpotTapeID = "";
            this.OptionTapeID = "";
            this.segmentTapeList = new Dictionary<string,string>();
        }
        public string name { get; set; }
        public string description { get; set; }
        public string JointTapeID { get; set; }
        public string SpotTapeID { get; set; }
        public string OptionTapeID { get; set; }

        public Dictionary<string, string> segmentTapeList { get; set; }
    }

    /// <summary>
    /// ST조회결과 저장 리스트
    /// </summary>
    public class STInfo_Crimp : Entity
    {
        /// <summary>
        /// Each new crimp standard-time row receives its own ObjectId string, with the category
        /// strings empty and WorkTime zero.
        /// </summary>
        public STInfo_Crimp()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.No = 0;
            this.CategoryL = "";
            this.CategoryM = "";
            this.CategoryS = "";
            this.WorkTime = 0.0;
        }
        public int No { get; set; }
        public string CategoryL { get; set; }
        public string CategoryM { get; set; }
        public string CategoryS { get; set; }
        public double WorkTime { get; set; }
    }

    /// <summary>
    /// ST조회결과 저장 리스트
    /// </summary>
    public class STInfo_Sub : Entity
    {
        /// <summary>
        /// Sub standard-time row: the category, unit and id strings start empty and every time or
        /// count field starts at zero, with a new ObjectId string as Id.
        /// </summary>
        public STInfo_Sub()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.IDNO = "";
            this.ManageNo = "";
            this.CategoryL = "";
            this.CategoryM = "";
            this.Category1 = "";
            this.Category2 = "";
            this.Unit = "";
            this.ObjUnit = "";
            this.MOD = 0.0;
            this.UseTime = 0.0;
            this.MODAPTS = 0.0;
            this.StandardTime = 0.0;
            this.Counts = 0.0;
            this.ResultTime = 0.0;
        }
        public string IDNO { get; set; }
        public string ManageNo { get; set; }
        public string CategoryL { get; set; }
        public string CategoryM { get; set; }
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string Unit { get; set; }
        public string ObjUnit { get; set; }
        public double MOD { get; set; }
        public double UseTime { get; set; }
        public double MODAPTS { get; set; }
        public double StandardTime { get; set; }
        public double Counts { get; set; }
        public double ResultTime { get; set; }
    }

    /// <summary>
    /// ST조회결과 저장 리스트
    /// </summary>
    public class STInfo_Assy : Entity
    {
        /// <summary>
        /// Default assembly standard-time row with empty strings including Note, zero numbers and a
        /// freshly generated Id.
        /// </summary>
        public STInfo_Assy()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.IDNO = "";
            this.ManageNo = "";
            this.CategoryL = "";
            this.CategoryM = "";
            this.Category1 = "";
            this.Category2 = "";
            this.Unit = "";
            this.ObjUnit = "";
            this.MOD = 0.0;
            this.UseTime = 0.0;
            this.MODAPTS = 0.0;
            this.StandardTime = 0.0;
            this.Counts = 0.0;
            this.ResultTime = 0.0;
            this.Note = "";
        }
        /// <summary>
        /// Copies every property from old except Id, which is newly generated, so saving the copy
        /// stores a second document instead of overwriting old; old must not be null or the first
        /// property read throws.
        /// </summary>
        public STInfo_Assy(STInfo_Assy old)
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.IDNO = old.IDNO;
            this.ManageNo = old.ManageNo;
            this.CategoryL = old.CategoryL;
            this.CategoryM = old.CategoryM;
            this.Category1 = old.Category1;
            this.Category2 = old.Category2;
            this.Unit = old.Unit;
            this.ObjUnit = old.ObjUnit;
            this.MOD = old.MOD;
            this.UseTime = old.UseTime;
            this.MODAPTS = old.MODAPTS;
            this.StandardTime = old.StandardTime;
            this.Counts = old.Counts;
            this.ResultTime = old.ResultTime;
            this.Note = old.Note;
        }
        public string IDNO { get; set; }
        public string ManageNo { get; set; }
        public string CategoryL { get; set; }
        public string CategoryM { get; set; }
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string Unit { get; set; }
        public string ObjUnit { get; set; }
        public double MOD { get; set; }
        public double UseTime { get; set; }
        public double MODAPTS { get; set; }
        public double StandardTime { get; set; }
        public double Counts { get; set; }
        public double ResultTime { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// ST숙련도 관리 리스트
    /// </summary>
    public class STUserLevel : Entity
    {
        /// <summary>
        /// Skill level entry pairing a level label with its numeric Value; a new instance has an
        /// empty label, zero value and its own ObjectId string.
        /// </summary>
        public STUserLevel()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Level = "";
            this.Value = 0.0;
        }
        public string Level { get; set; }
        public double Value { get; set; }
    }

    /// <summary>
    /// Bom Usage데이터 저장풀
    /// </summary>
    public class MFGBomDataPool : Entity
    {
        /// <summary>
        /// Stores BOM usage data per manufacturing part number, revision and part number; UsageList
        /// starts empty and this constructor assigns no Id.
        /// </summary>
        public MFGBomDataPool()
        {
            this.ManufacturingPartNumber = "";
            this.RevisionId = "";
            this.PartNumber = "";
            this.UsageList = new List<BOMData>();
        }
        public string ManufacturingPartNumber { get; set; }
        public string RevisionId { get; set; }
        public string PartNumber { get; set; }
        public List<BOMData> UsageList { get; set; }
    }


    #region 설계 심볼 및 도면 검토

    // Mongo DB에 직렬화 하기 위하여 Simple Model정의 
    public class CircuitDesignSymbol : IEntity
    {
        /// <summary>
        /// Implements IEntity directly instead of deriving from Entity, so it declares its own Id;
        /// ParentNodeId ties a symbol to its parent node.
        /// </summary>
        public CircuitDesignSymbol()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Id    = ObjectId.GenerateNewId().ToString();
            ParentNodeId = "";
            Name        = "";
            Content     = "";
        }
        public string Id { get; set; }
        public string ParentNodeId { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
    }

    // Mongo DB에 직렬화 하기 위하여 Simple Model정의 
    public class HarnessDesignSymbol : IEntity
    {
        /// <summary>
        /// Harness symbol record implementing IEntity directly; Name, Type and Content start empty
        /// and Id is a new ObjectId string.
        /// </summary>
        public HarnessDesignSymbol()
        {
            this.Id    = ObjectId.GenerateNewId().ToString();
            Name        = "";
            Type        = "";
            Content     = "";
        }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Content { get; set; }
    }

    public class ConnectorList:Entity
    {
        /// <summary>
        /// Connector reference row; every identifying string starts empty and each instance gets
        /// its own ObjectId string as Id.
        /// </summary>
        public ConnectorList()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            Location = "";
            InternalNumber = "";
            TALDAVEXPartNumber = "";
            ManufacturerPartNumber = "";
            HarnessCode = "";
            SeriesName = "";
        }
        public string Location { get; set; }
        public string InternalNumber { get; set; }
        public string TALDAVEXPartNumber { get; set; }
        public string ManufacturerPartNumber { get; set; }
        public string HarnessCode { get; set; }
        public string SeriesName { get; set; }
    }

    /// <summary>
    /// 도면 검토 Mongo Db 저장 클래스
    /// </summary>
    public class DesignReview:Revision
    {
        /// <summary>
        /// Chains to the main constructor with an empty parent project id, so a review created this
        /// way is not yet linked to a project.
        /// </summary>
        public DesignReview()
            : this("")
        {

        }
        /// <summary>
        /// Sets a new Id, stores the parent project id and starts both lists empty; Name is not
        /// assigned and stays null until set.
        /// </summary>
        public DesignReview(string parentProjectId)
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            ParentProjectId = parentProjectId;
            this.InlineList = new List<InlineList>();
            this.PartnumberAssembleList = new List<PartNumberAssembleList>();
        }

        // 이름
        public string Name { get; set; }
        // 상위 프로젝트 ID
        public string ParentProjectId { get; set; }
        // Inline List 
        public IList<InlineList> InlineList { get; set; }
        // PartNumberAssembleList  
        public IList<PartNumberAssembleList> PartnumberAssembleList { get; set; }
    }

    /// <summary>
    /// Design review reference row for a location and pin; every string starts empty and this
    /// constructor assigns no Id.
    /// </summary>
    public class DesignReviewLibrary : Entity
    {
        public DesignReviewLibrary()
        {
            this.Location = "";
            this.PinNumber = "";
            this.PinName = "";
            this.Diameter = "";
            this.Plating = "";
            this.SpecialWire = "";
            this.WireType = "";
        }
        public string Location { get; set; }
        public string PinNumber { get; set; }
        public string PinName { get; set; }
        public string Diameter { get; set; }
        public string Plating { get; set; }
        public string SpecialWire { get; set; }
        public string WireType { get; set; }
    }

    /// <summary>
    /// Lays out a DataTable as a titled grid drawing; the table is given once at construction and
    /// read each time battoutPutFigure runs.
    /// </summary>
    public class drawingTableCreate
    {
        /// <summary>
        /// Held by reference, so changes made to the table before a draw call show up in the figure
        /// it produces.
        /// </summary>
        private DataTable Inputdatas;
        public drawingTableCreate(DataTable inputData)
        {
            this.Inputdatas = inputData;
        }

        /// <summary>
        /// Builds width samples per column, centers captions over them, centers a title over the
        /// whole width, places each row's cells below, then adds a border rectangle, column lines
        /// and row lines, and returns everything as one CompoundFigure. It needs at least one
        /// column, since ttx3[0] is indexed directly, and at least one row, so ttx4 refers to a
        /// placed cell when the bottom edges are read.
        /// </summary>
        public CompoundFigure battoutPutFigure(CadControl cadCtl)
        {
            CompoundFigure Cf = new CompoundFigure();
            TextFigure ttx1 = new TextFigure(), ttx2 = new TextFigure();
            // One sizing sample per column; its FitBox fixes that column's left edge, width and
            // center for captions, cells and grid lines.
            TextFigure[] ttx3 = new TextFigure[Inputdatas.Columns.Count];
            TextFigure ttx4 = new TextFigure();
            List<IFigure> IfList = new List<IFigure>();

            double x = 0, y = 0;
            int m = 0, n = 0;
            // Longest text length seen so far per column; it starts at zero, so an empty cell
            // never replaces the sample.
            int[] count = new int[Inputdatas.Columns.Count];
            string[] stringValue = new string[Inputdatas.Columns.Count];
            Double[] CellWidth_Y = new Double[Inputdatas.Columns.Count];
            // One entry per row, filled with the Y of that row's last cell and used later for the
            // horizontal separators.
            Double[] DownLine_Y = new Double[Inputdatas.Rows.Count];
            Double TextValue_MaxWidth = 0;
            PointD pStartLine;
            PointD pEndLine;
            RectangleFigure Fg;
            SegmentFigure tem;
            SegmentFigure tem2;
            
            // First pass: for each column, keep the longest cell text in stringValue; the sizing
            // samples in ttx3 are built from it below.
            // A column's left edge and width come only from its widest value, not from its
            // caption.
            foreach (DataRow dr in Inputdatas.Rows)
            {
                m = 0;
                foreach (var drArray in dr.ItemArray)
                {
                    // The comparison is strictly greater, so on equal lengths the first row's
                    // value is kept. A column whose cells are all empty gets an empty sample.
                    if (drArray.ToString().Length > count[m])
                    {
                        count[m] = drArray.ToString().Length;
                        stringValue[m] = drArray.ToString();
                    }
                    m++;
                }
                
            }
            // Build the samples in column order so each column starts where the previous one ends.
            // For example, a sample at x=0 that is 30 wide puts the next column's sample at x=30.
            for (m = 0; m < ttx3.Length; m++)
            {
                ttx3[m] = new TextFigure(stringValue[m] ?? "", new PointD(x, y), 8);
                // The bound box is measured through the control's view handler, and FitBox, read
                // on the next line, depends on it being set first.
                ttx3[m].SetBoundBoxes(FigureItemUtil.GetTextBoundBox(ttx3[m], cadCtl.ViewHandler));
                x = ttx3[m].FitBox.Right;
            }
            m = 0;
            x = 0;
            y = 0;
            // x and y are not changed inside this loop, so every caption starts at the origin and
            // is then moved only horizontally.
            foreach (DataColumn dc in Inputdatas.Columns)
            {
                ttx1 = new TextFigure(dc.Caption, new PointD(x, y), 8);
                ZenbeNex.Kernel.Rectangle2D bx1 = FigureItemUtil.GetTextBoundBox(ttx1, cadCtl.ViewHandler);
                ttx1.SetBoundBoxes(bx1);
                
                // Shifts the caption so its center matches its column sample's center; for a
                // sample spanning 30 to 70 (center 50) and a caption box 0 to 20 (center 10), the
                // move is 40 and the caption ends up spanning 40 to 60.
                ttx1.Move(new Vector2D((ttx3[m].FitBox.CenterX - ttx1.FitBox.CenterX),0));

    
                IfList.Add(ttx1);
                m++;
            }

            // Table width runs from the first column's left edge to the last column's right edge.
            // The first sample starts at 0, so the width is then just the last right edge.
            TextValue_MaxWidth = ttx3[0].FitBox.X + ttx3[ttx3.Count()-1].FitBox.Right ;
            

            // After the loop ttx1 is the last column's caption, and all captions share the same
            // vertical placement, so its Top is the caption row's top edge.
            ttx2 = new TextFigure("부품 리스트", new PointD(0,ttx1.FitBox.Top), 8);
            ZenbeNex.Kernel.Rectangle2D bx = FigureItemUtil.GetTextBoundBox(ttx2, cadCtl.ViewHandler);
            ttx2.SetBoundBoxes(bx);                           //find text region

            // Centers the title over the table; with a table width of 120 and a title box 0 to 40
            // (center 20), the title moves by 40 to sit at 40 to 80.
            ttx2.Move(new Vector2D(TextValue_MaxWidth / 2 - ttx2.FitBox.CenterX, 0));
            
            // Starts the first data row offset from the caption row by the difference between the
            // caption box's Y and Top.
            y = ttx1.FitBox.Y - ttx1.FitBox.Top;
            IfList.Add(ttx2);


            n = 0;

            // Places rows in table order, each cell at its column's left edge and the row's
            // current y.
            foreach (DataRow dr in Inputdatas.Rows)
            {
                m = 0;
                foreach (var drArray in dr.ItemArray)
                {
                    // Cells use the sample's X rather than centering, so values are left-aligned
                    // in their column while captions are centered.
                    ttx4 = new TextFigure(drArray.ToString(), new PointD(ttx3[m].X, y), 8);
                    ZenbeNex.Kernel.Rectangle2D bx4 = FigureItemUtil.GetTextBoundBox(ttx4, cadCtl.ViewHandler);
                    ttx4.SetBoundBoxes(bx4);
                    IfList.Add(ttx4);
              
                    m++;
                }            
                // Records the row's position from its last cell; every cell in a row shares the
                // same y, so any cell would give the same value.
                DownLine_Y[n] = ttx4.Y;
                // Moves y for the next row by the last cell's Y plus the gap between its box Y and
                // Top, so each row steps further away from the caption row.
                y = ttx4.FitBox.Y + ttx4.FitBox.Y - ttx4.FitBox.Top;
                n++;
            }
            

            // The border runs from the table's right edge at the title's top to the first column's
            // left edge at the last cell's bottom, so it encloses title, captions and all rows.
            pStartLine = new PointD(TextValue_MaxWidth, ttx2.FitBox.Top);
            pEndLine = new PointD(ttx3[0].FitBox.X, ttx4.FitBox.Bottom);

            Fg = new RectangleFigure(pEndLine.X, pEndLine.Y, pStartLine.X, pStartLine.Y);
            IfList.Add(Fg);
            
            m = 0;
            foreach (TextFigure i in ttx3)
            {
                if (m < ttx3.Count())
                {
                    // Draws each column's left divider from the caption top to the last cell's
                    // bottom; the right edge of the last column comes from the border rectangle
                    // instead.
                    tem = new SegmentFigure(new PointD(ttx3[m].FitBox.X, ttx1.FitBox.Top), new PointD(ttx3[m].FitBox.X, ttx4.FitBox.Bottom));
                    IfList.Add(tem);
                }
                m++;
            }

            m = 0;
            // Two full-width rules, one at the title's Y and one at the caption row's Y, separate
            // the title, the captions and the first row.
            tem = new SegmentFigure(new PointD(ttx3[0].X, ttx2.Y), new PointD(ttx3[ttx3.Count() - 1].FitBox.Right, ttx2.Y));
            tem2 = new SegmentFigure(new PointD(ttx3[0].X, ttx1.Y), new PointD(ttx3[ttx3.Count() - 1].FitBox.Right, ttx1.Y));
            IfList.Add(tem);
            IfList.Add(tem2);

            foreach (DataRow dr in Inputdatas.Rows)
            {
                // Skips the last row because the bottom side of the border rectangle already
                // closes it off; with one row no separator is drawn.
                if (m < Inputdatas.Rows.Count-1)
                {
                    tem2 = new SegmentFigure(new PointD(ttx3[0].FitBox.X, DownLine_Y[m]), new PointD(ttx3[ttx3.Count()-1].FitBox.Right ,DownLine_Y[m]));
                    IfList.Add(tem2);
                }
                m++;
            }    

            // Bundles the captions, title, cells, border and lines into a single figure so callers
            // can place or move the whole table as one item.
            Cf = new CompoundFigure(IfList);
            return Cf;
        }

    }
    #endregion 설계 심볼 및 도면 검토


    #region 수정전 예전 MongoDB Schema 
    /// <summary>
    /// Tree node for drawings with id, name, description, type, parent id, and wire and part-number
    /// lists.
    /// </summary>
    [DataContract(Namespace = "http://erp.example/midLibrary/")]
    public class DRCTreelistItem
    {
        /// <summary>
        /// Passes null for both lists, so wirelist and partnumberlist stay null until assigned,
        /// while the string fields start empty.
        /// </summary>
        public DRCTreelistItem():
            this("","","","","",null,null)
        {
            
        }
        public DRCTreelistItem(String id, String name, String desc, String type,String parentId, List<WireList> WireList, List<PartNumberList> PartNumberList)
        {
            this.ID = id;
            this.Name = name;
            this.Description = desc;
            this.Type = type;
            this.ParentID = parentId;
            this.wirelist = WireList;
            this.partnumberlist = PartNumberList;
        }
        /// <summary>
        /// 일렬번호
        /// </summary>
        [DataMember]
        public String ID { get; set; }
        /// <summary>
        /// 도면명
        /// </summary>
        [DataMember]
        public String Name { get; set; }
        /// <summary>
        /// 도면설명
        /// </summary>
        [DataMember]
        public String Description { get; set; }
        /// <summary>
        /// 부모
        /// </summary>
        [DataMember]
        public String ParentID { get; set; }
        /// <summary>
        /// 도면 구분자
        /// </summary>
        [DataMember]
        public String Type { get; set; }
        /// <summary>
        /// 와이어 목록
        /// </summary>
        [DataMember]
        public List<WireList> wirelist { get; set; }
        /// <summary>
        /// 피팅 목록
        /// </summary>
        [DataMember]
        public List<PartNumberList> partnumberlist { get; set; }
    }

    /// <summary>
    /// Binding list that also acts as a DevExpress virtual tree data source, answering cell reads
    /// and writes for its DRCTreelistItem nodes.
    /// </summary>
    [DataContract(Namespace = "http://erp.example/midLibrary/")]
    public class DRCTreelist : BindingList<DRCTreelistItem>, DevExpress.XtraTreeList.TreeList.IVirtualTreeListData
    {
        #region IVirtualTreeListData Members

        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(DevExpress.XtraTreeList.VirtualTreeGetChildNodesInfo info)
        {
            DRCTreelistItem obj = info.Node as DRCTreelistItem;
            
        }

        protected override void InsertItem(int index, DRCTreelistItem item)
        {
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Picks the property by the column's Caption text; a caption matching no case leaves
        /// CellData unchanged. The node must be a DRCTreelistItem, since the as cast gives null
        /// otherwise and the property read then throws.
        /// </summary>
        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            DRCTreelistItem obj = info.Node as DRCTreelistItem;
            switch (info.Column.Caption)
            {
                case "Name":
                    info.CellData = obj.Name;
                    break;
                case "Description":
                    info.CellData = obj.Description;
                    break;
                case "ID":
                    info.CellData = obj.ID;
                    break;
                case "ParentID":
                    info.CellData = obj.ParentID;
                    break;
                case "Type":
                    info.CellData = obj.Type;
                    break;
                case "WireList":
                    info.CellData = obj.wirelist;
                    break;
                case "PartNumberList":
                    info.CellData = obj.partnumberlist;
                    break;
                default: break;

            }
        }

        /// <summary>
        /// Writes the edited value back by column caption, casting NewCellData to string; a
        /// non-string value throws InvalidCastException, and unknown captions change nothing.
        /// </summary>
        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            DRCTreelistItem obj = info.Node as DRCTreelistItem;
            switch (info.Column.Caption)
            {
                case "Name":
                    obj.Name = (string)info.NewCellData;
                    break;
                case "Description":
                    obj.Description = (string)info.NewCellData;
                    break;
                case "ID":
                    obj.ID = (string)info.NewCellData;
                    break;
                case "ParentID":
                    obj.ParentID = (string)info.NewCellData;
                    break;
                case "Type":
                    obj.Type = (string)info.NewCellData;
                    break;
                case "WireList":
                    obj.Type = (string)info.NewCellData;
                    break;
                case "PartNumberList":
                    obj.Type = (string)info.NewCellData;
                    break;
                default: break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Cavity layout row for a connector; Terminal and WireSeal are lists because one cavity can
    /// carry several entries of each, and both start empty.
    /// </summary>
    public class NewCavity
    {
        public NewCavity()
        {
            this.InternalNumber = "";
            this.Cavity = "";
            this.EmptySpace = "";
            this.Wire_addition_length_in = "";
            this.Wire_addition_length_out = "";
            this.WaterproofType = "";
            this.blank = "";
            this.Terminal = new List<string>();
            this.WireSeal = new List<string>();
            this.Sub_Direction = "";
        }
        public string InternalNumber { get; set; }
        public string Cavity { get; set; }
        public string EmptySpace { get; set; }
        public string Wire_addition_length_in { get; set; }
        public string Wire_addition_length_out { get; set; }
        public string WaterproofType { get; set; }
        public string blank { get; set; }

        public List<string> Terminal { get; set; }
        public List<string> WireSeal { get; set; }

        public string Sub_Direction { get; set; }
    }
    #endregion

    // Mongo DB에 직렬화 하기 위하여 Simple Model정의 
    public class HarnessDesignSymbolManager : IEntity
    {
        /// <summary>
        /// Links a harness symbol to internal and manufacturer part numbers through SymbolId;
        /// DBMappingCheck starts false and every string starts empty.
        /// </summary>
        public HarnessDesignSymbolManager()
        {
            Id    = ObjectId.GenerateNewId().ToString();
            InternalNumber = "";
            ManufacturerNumber = "";
            Alias = "";
            Name = "";
            Type = "";
            SymbolId = "";
            DBMappingCheck = false;
        }
        public string Id { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string Alias { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string SymbolId { get; set; }
        public bool DBMappingCheck { get; set; }
    }

    /// <summary>
    /// Holds one symbol's Content under its own ObjectId string, apparently the record that
    /// HarnessDesignSymbolManager refers to by SymbolId.
    /// </summary>
    public class HarnessSymbol : IEntity
    {
        public HarnessSymbol()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Content = "";
        }
        public string Id { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// 도면 검토 Mongo Db 저장 폼 
    /// </summary>
    public class InlineList : Entity
    {
        /// <summary>
        /// Pairs a right and a left inline value, both starting empty, and each instance gets a new
        /// ObjectId string as Id.
        /// </summary>
        public InlineList()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.RightInline = "";
            this.LeftInline = "";
        }
        // 우선 적용
        public string RightInline { get; set; }
        // 대체 적용
        public string LeftInline { get; set; }
    }

    public class LicenseMgr : Entity
    {
        /// <summary>
        /// License record with an id, a unique number and a count that starts at zero, stored under
        /// a new ObjectId string.
        /// </summary>
        public LicenseMgr()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.LicenseId = "";
            this.UniqueNo = "";
            this.LicenseCnt = 0;
        }
        public string LicenseId { get; set; }
        public string UniqueNo { get; set; }
        public int LicenseCnt { get; set; }
    }

    public class BuyLicenseCount : Entity
    {
        /// <summary>
        /// Holds a single purchased-license count starting at zero; this constructor assigns no Id.
        /// </summary>
        public BuyLicenseCount()
        {
            Count = 0;
        }
        public int Count { get; set; }
    }
    /// <summary>
    /// Bom SHC 데이터 저장풀
    /// </summary>
    public class MFGCstDataPool : Entity
    {
        /// <summary>
        /// Same shape as MFGCst2DataPool, but its CST records go in CHSList, which starts empty;
        /// this constructor assigns no Id.
        /// </summary>
        public MFGCstDataPool()
        {
            this.ManufacturingPartNumber = "";
            this.RevisionId = "";
            this.PartNumber = "";
            this.CHSList = new List<CSTData>();
        }
        public string ManufacturingPartNumber { get; set; }
        public string RevisionId { get; set; }
        public string PartNumber { get; set; }
        public List<CSTData> CHSList { get; set; }
    }
}
