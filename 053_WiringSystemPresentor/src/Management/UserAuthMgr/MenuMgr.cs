/*
 * Groups plain data holders for per-module access flags, connection states, license counts,
 * simultaneous-connection tracking and usage tallies. Several classes derive from Entity and hold
 * per-date records, while MENUAthList, MENUConnStatus, LicenseViewManager and UseAmountInfo are
 * plain objects. Constructors with many positional parameters copy each argument into its
 * property. The order of modules differs between classes, so arguments must follow each
 * constructor's own list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    /// <summary>
    /// Has only an empty constructor and holds no state.
    /// </summary>
    public class MenuMgr
    {
        public MenuMgr()
        {
        }
    }

    public class MENUAthList
    {
        /// <summary>
        /// Takes fourteen positional flags in the same order as the properties below; the
        /// parameterless constructor leaves all of them false.
        /// </summary>
        public MENUAthList(bool isMasterLib, bool isViewerLib, bool isMasterSymbol, bool isViewerSymbol, bool isViewDesign, bool isViewCost, bool isViewSub, bool isViewTopology, bool isViewDSV, bool isViewRnI, bool isViewFormboard, bool isViewLogic, bool isViewer, bool isRemoteServer)
        {
            LibraryMaster = isMasterLib;
            LibraryViewer = isViewerLib;
            SymbolMaster = isMasterSymbol;
            SymbolViewer = isViewerSymbol;
            HarnessDesign = isViewDesign;
            Cost = isViewCost;
            Sub = isViewSub;
            Topology = isViewTopology;
            Dsv = isViewDSV;
            RnI = isViewRnI;
            Fbd = isViewFormboard;
            Logic = isViewLogic;
            Viewer = isViewer;
            RemoteServer = isRemoteServer;
        }

        public MENUAthList() { }
        public bool LibraryMaster { get; set; }
        public bool LibraryViewer { get; set; }
        public bool SymbolMaster { get; set; }
        public bool SymbolViewer { get; set; }
        public bool HarnessDesign { get; set; }
        public bool Cost { get; set; }
        public bool Sub { get; set; }
        public bool Topology { get; set; }
        public bool Dsv { get; set; }
        public bool RnI { get; set; }
        public bool Fbd { get; set; }
        public bool Logic { get; set; }
        public bool Viewer { get; set; }
        public bool RemoteServer { get; set; }
    }

    public class MENUConnStatus
    {
        /// <summary>
        /// Takes twelve integers in the order HarnessDesign, Library, Symbol, Cost, Sub, Topology,
        /// Logic, Dsv, Rnl, Fbd, Viewer, RemoteServer; the parameterless constructor leaves every
        /// status at zero.
        /// </summary>
        public MENUConnStatus(int HarnessDesign, int Library, int Symbol, int Cost, int Sub, int Topology, int Logic, int Dsv, int Rnl, int Fbd, int Viewer, int RemoteServer)
        {
            HarnessDesignConnStatus = HarnessDesign;            
            LibraryConnStatus = Library;
            SymbolConnStatus = Symbol;
            CostConnStatus = Cost;
            SubConnStatus = Sub;
            TopologyConnStatus = Topology;
            LogicConnStatus = Logic;
            DsvConnStatus = Dsv;
            RnlConnStatus = Rnl;
            FbdConnStatus = Fbd;
            ViewerConnStatus = Viewer;
            RemoteServerConnStatus = RemoteServer;
        }

        public MENUConnStatus() { }
        public int HarnessDesignConnStatus { get; set; }        
        public int LibraryConnStatus { get; set; }
        public int SymbolConnStatus { get; set; }
        public int CostConnStatus { get; set; }
        public int SubConnStatus { get; set; }
        public int TopologyConnStatus { get; set; }
        public int LogicConnStatus { get; set; }
        public int DsvConnStatus { get; set; }
        public int RnlConnStatus { get; set; }
        public int FbdConnStatus { get; set; }
        public int ViewerConnStatus { get; set; }
        public int RemoteServerConnStatus { get; set; }
    }

    /// <summary>
    /// Holds license counts per module together with a Date string; neither constructor assigns
    /// Date or Id.
    /// </summary>
    public class ModuleLicenseMgr : Entity
    {
        public string Date { get; set; }     
        public int HDesignLicenseCnt { get; set; }        
        public int LibraryLicenseCnt { get; set; }
        public int SymbolLicenseCnt { get; set; }
        public int TopologyLicenseCnt { get; set; }
        public int LogicLicenseCnt { get; set; }
        public int CostLicenseCnt { get; set; }
        public int SubLicenseCnt { get; set; }
        public int DsvLicenseCnt { get; set; }
        public int RnlLicenseCnt { get; set; }
        public int FbdLicenseCnt { get; set; }
        public int ViewerLicenseCnt { get; set; }
        public int RemoteServerLicenseCnt { get; set; }

        public ModuleLicenseMgr() { }

        /// <summary>
        /// This order puts Topology and Logic before Cost and Sub, unlike MENUConnStatus, so counts
        /// gathered in that class's order must be rearranged before calling this.
        /// </summary>
        public ModuleLicenseMgr(int DesignCnt, int LibCnt, int SymbolCnt, int TopologyCnt, int LogicCnt, int CostCnt, int SubCnt, int DsvCnt, int RnlCnt, int FbdCnt, int ViewerCnt, int RemoteServerCnt)
        {
            HDesignLicenseCnt = DesignCnt;
            LibraryLicenseCnt = LibCnt;
            SymbolLicenseCnt = SymbolCnt;
            TopologyLicenseCnt = TopologyCnt;
            LogicLicenseCnt = LogicCnt;
            CostLicenseCnt = CostCnt;
            SubLicenseCnt = SubCnt;
            DsvLicenseCnt = DsvCnt;
            RnlLicenseCnt = RnlCnt;
            FbdLicenseCnt = FbdCnt;
            ViewerLicenseCnt = ViewerCnt;
            RemoteServerLicenseCnt = RemoteServerCnt;
        }
    }

    public class LicenseViewManager
    {
        public string 모듈 { get; set; }
        public int 개수 { get; set; }        

        /// <summary>
        /// Copies Module and Count into the two properties unchanged.
        /// </summary>
        public LicenseViewManager(string Module, int Count)
       {
            모듈 = Module;
            개수 = Count;
        }
    }

    public class SameTimeConnMgr : Entity
    {
        /// <summary>
        /// Starts with an empty date and an empty outer dictionary; inner SortedList entries are
        /// kept in key order by the default string comparer.
        /// </summary>
        public SameTimeConnMgr()
        {
            Date = "";
            SameTimeUserConnectList = new Dictionary<ModuleCount, SortedList<string, Lemonade.Pair<List<string>, int>>>();//모듈, 동시접속자수 ,유저ID, 접속
        }

        public string Date { get; set; }
        public Dictionary<ModuleCount, SortedList<string, Lemonade.Pair<List<string>, int>>> SameTimeUserConnectList { get; set; }
    }

    public class UseAmtMgr_M: Entity
    {              
        public string Date { get; set; }
        public string UserId { get; set; }
        public string OrgUserId { get; set; }
        public int DayConnCnt { get; set; }

        public string sh_Date { get; set; }
        public string sh_UserId { get; set; }
        public string sh_OrgUserNo { get; set; }

        /// <summary>
        /// The chained assignment sets both the inherited Id and Date to an empty string; the sh_
        /// fields are left null.
        /// </summary>
        public UseAmtMgr_M()
        {            
            Id = Date = "";
            UserId = "";
            OrgUserId = "";
            DayConnCnt = 0;
        }
    }

    public class UseAmtMgr_D : Entity
    {
        public string Date { get; set; }
        public string UserId { get; set; }
        public string OrgUserId { get; set; }
        public int HDesignConnCnt { get; set; }
        public int LibraryConnCnt { get; set; }
        public int SymbolConnCnt { get; set; }
        public int TopologyConnCnt { get; set; }
        public int LogicConnCnt { get; set; }
        public int CostConnCnt { get; set; }
        public int SubConnCnt { get; set; }
        public int DsvConnCnt { get; set; }
        public int RnlConnCnt { get; set; }
        public int FbdConnCnt { get; set; }
        public int ViewerConnCnt { get; set; }
        public int RemoteServerConnCnt { get; set; }

        /// <summary>
        /// Strings start empty and all twelve per-module counts start at zero; the inherited Id is
        /// not assigned.
        /// </summary>
        public UseAmtMgr_D()
        {
            Date = "";
            UserId = "";
            OrgUserId = "";
            HDesignConnCnt = 0;
            LibraryConnCnt = 0;
            SymbolConnCnt = 0;
            TopologyConnCnt = 0;
            LogicConnCnt = 0;
            CostConnCnt = 0;
            SubConnCnt = 0;
            DsvConnCnt = 0;
            RnlConnCnt = 0;
            FbdConnCnt = 0;
            ViewerConnCnt = 0;
            RemoteServerConnCnt = 0;
        }
    }
    
    /// <summary>
    /// A flat row that carries only the Design, Library, Cost and Sub counts from the per-module
    /// tallies, plus a connection count and a status string.
    /// </summary>
    public class UseAmountInfo
    {
        public string 날짜 { get; set; }
        public string UserID { get; set; }
        public string 사번 { get; set; }
        public int 접속횟수 { get; set; }
        public int Design { get; set; }
        public int Library { get; set; }
        public int Cost { get; set; }
        public int Sub { get; set; }
        public string 접속상태 { get; set; }

        /// <summary>
        /// Maps each argument to one property in order: Date to 날짜, OrgUserId to 사번, ConnCnt to
        /// 접속횟수 and ConnStatus to 접속상태.
        /// </summary>
        public UseAmountInfo(string Date, string UserId, string OrgUserId, int ConnCnt, int DesignCnt, int LibCnt, int CostCnt, int SubCnt, string ConnStatus)
        {            
            날짜 = Date;
            UserID = UserId;
            사번 = OrgUserId;
            접속횟수 = ConnCnt;
            Design = DesignCnt;
            Library = LibCnt;
            Cost = CostCnt;
            Sub = SubCnt;
            접속상태 = ConnStatus;
        }
    }
}
