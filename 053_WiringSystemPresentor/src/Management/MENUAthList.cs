/*
 * Holds menu records and per-menu view and connection-state flags. MENU is a stored entity with an
 * id, name and description, all starting empty. MENUAthList keeps one bool per menu area, each
 * next to a string constant naming that area, and MENUConnStatus keeps one int for each of four
 * areas.
 */
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using MongoRepository;


namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// MENU.MONGO.DBLINQ. = collection명
    /// * DBContents > menuAthList
    /// 속성 : databasename-collection name
    /// </summary>
    public class MENU : MongoRepository.Entity
    {
        public MENU() 
        {
            MenuId = string.Empty;
            MenuNm = "";
            Description = "";
        }

        public string MenuId { get; set; }
        public string MenuNm { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// MENUAthList.MONGO.DBLINQ. = collection명
    /// * DBContents > MENUAthList
    /// 속성 : databasename-collection name
    /// </summary>
    public class MENUAthList
    {
        public const string LIBRARY = "Library";

        /// <summary>
        /// Arguments map to properties in order, from isViewLib to Library and isViewDesign to
        /// HarnessDesign through to isViewLogic to Logic; swapping two arguments silently sets the
        /// wrong menu's flag.
        /// </summary>
        public MENUAthList(bool isViewLib, bool isViewDesign, bool isViewCost, bool isViewSub, bool isViewTopology, bool isViewDSV, bool isViewRnI, bool isViewFormboard, bool isViewLogic)
        {
            Library = isViewLib;
            HarnessDesign = isViewDesign;
            Cost = isViewCost;
            Sub = isViewSub;
            Topology = isViewTopology;
            Dsv = isViewDSV;
            RnI = isViewRnI;
            Fbd = isViewFormboard;
            Logic = isViewLogic;
        }

        /// <summary>
        /// Leaves all nine flags false, the bool default.
        /// </summary>
        public MENUAthList()
        {
        }
        public bool Library { get; set; }

        public const string HARNESSDESIGN = "HarnessDesign";
        public bool HarnessDesign { get; set; }

        public const string COST = "Cost";
        public bool Cost { get; set; }

        public const string SUB = "Sub";
        public bool Sub { get; set; }

        public const string TOPOLOGY = "Topology";
        public bool Topology { get; set; }

        public const string DSV = "DSV";
        public bool Dsv { get; set; }

        public const string RNI = "RnI";
        public bool RnI { get; set; }

        /// <summary>
        /// The constant texts do not always match the property names: FBD holds FormBoard for Fbd,
        /// and DSV is upper case for Dsv.
        /// </summary>
        public const string FBD = "FormBoard";
        public bool Fbd { get; set; }
        public const string LOGIC = "Logic";
        public bool Logic { get; set; }
    }

    public class MENUConnStatus
    {
        /// <summary>
        /// Parameter order is HarnessDesign, Library, Cost, Sub, unlike the property order; the
        /// parameterless constructor leaves all four at zero.
        /// </summary>
        public MENUConnStatus(int HarnessDesign, int Library, int Cost, int Sub)
        {
            HarnessDesignConnStatus = HarnessDesign;
            LibraryConnStatus = Library;
            CostConnStatus = Cost;
            SubConnStatus = Sub;
        }
        public MENUConnStatus() { }
        public int HarnessDesignConnStatus { get; set; }
        public int LibraryConnStatus { get; set; }
        public int CostConnStatus { get; set; }
        public int SubConnStatus { get; set; }
    }

}
