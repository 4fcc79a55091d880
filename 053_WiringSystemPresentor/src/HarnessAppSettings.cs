#region USING

using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Data;
using System.IO;

using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Winform.Controls; (no file declares this namespace)
// using Lemonade.Winform.Controls.GraphContainer; (no file declares this namespace)
// using Lemonade.Drawing; (no file declares this namespace)

// using WiringSystem.Presentor.WiringProcess; (no file declares this namespace)
using WiringSystem.Model.Foundation;
// using WiringSystem.Model.Processes; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Library.Forms; (no file declares this namespace)

using MongoRepository;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Options;
using MongoDB.Bson.IO;
// using Lemonade.PostgreDB; (no file declares this namespace)
using WiringSystem.Presentor.Management.UserAuthMgr;
// using WiringSystem.Presentor.UserPresentor; (no file declares this namespace)
using System.Data.SqlClient;
using System.Data.SqlTypes;

#endregion

namespace WiringSystem.Presentor
{
    public static class HarnessAppSettings
    {
        /// <summary>
        /// Backing fields for the database properties below; all start null and are only filled
        /// when a caller or ConnectDB/userDBConnections assigns the matching property.
        /// </summary>
        private static IPartContainer m_parts = null;
        /// <summary>
        /// Filled only by the PartDB setter, and only when the assigned container is a
        /// MongoPartContainer; assigning any other container leaves the previous cache in place.
        /// </summary>
        private static IPartContainer m_memCacheParts = null;
        private static ICodeContainer m_codes = null;
        private static MongoTableContainer m_symbolDB = null;
        private static MongoTableContainer m_desigReviewDB = null;
        private static MongoTableContainer m_userDB = null;
        private static MongoTableContainer m_projectDB = null;
        private static MongoDB.Driver.MongoDatabase m_blobDB = null;
        private static MongoTableContainer m_blobMgrDB = null;
        private static MongoTableContainer m_AuthManagerDB = null;
        private static MongoTableContainer m_optionBomDB = null;
        private static MongoTableContainer m_OutSourcingCostDB = null;
        private static MongoTableContainer m_subGroupingDB = null;
        private static MongoTableContainer m_FBDLanguageDB = null;
        private static MongoTableContainer m_ManagementDB = null;
        private static MongoTableContainer m_LibraryRevisionDB = null;
        private static MongoTableContainer m_LibraryDeleteRevisionDB = null;
        private static MongoTableContainer m_BomManagerDB = null;
        private static MongoTableContainer m_CircuitSymbolMgrDB = null;
        private static MongoTableContainer m_HarnessSymbolMgrDB = null;
        private static MongoTableContainer m_ManHourManagerDB = null;

        public const double GRID = 12.5;

        /// <summary>
        /// Runs once before the first static member is used, so ErrorMessageLib is never null for
        /// callers; its private setter means no outside code can replace it.
        /// </summary>
        static HarnessAppSettings()
        {
            ErrorMessageLib = new ErrorMessage.MessageLib();
        }

        #region Property

        public static string ServerIP { get; set; }
        public static string LibraryAddress { get; set; }
        public static string ServerAddress { get; set; }
        public static string CommonSymbolAddress { get; set; }
        public static string ProjectAddress { get; set; }
        public static string BlobAddress { get; set; }
        public static string BlobManagerAddress { get; set; }
        public static string AuthManagerAddress { get; set; }
        public static string UserAuthManagerAddress { get; set; }
        public static string OptionBomAddress { get; set; }
        public static string OutSourcingCostAddress { get; set; }
        public static string SubGroupingAddress { get; set; }
        public static string FBDLanguageAddress { get; set; }
        public static string LibraryManagementAddress { get; set; }
        public static string LibraryRevisionAddress { get; set; }
        public static string LibraryDeleteRevisionAddress { get; set; }
        public static string BomManagerAddress { get; set; }
        public static string CircuitSymbolManagerAddress { get; set; }
        public static string HarnessSymbolManagerAddress { get; set; }
        public static string ManHourManagerAddress { get; set; }

        /// <summary>
        /// Assigning this property does more than store the container: for a MongoPartContainer it
        /// reads parts from the database, so the assignment blocks on I/O and fails if the database
        /// is unreachable.
        /// </summary>
        public static IPartContainer PartDB
        {
            get { return m_parts; }
            set
            {
                m_parts = value;
                // A new cache is built on every assignment, so reassigning PartDB reloads all
                // cached parts rather than merging them.
                MemCachePartContainer memcachePsrtContainer = new MemCachePartContainer();
                MongoPartContainer mdb = m_parts as MongoPartContainer;
                if (mdb != null)
                {
                    // Item categories are registered in the cache before any parts are created,
                    // which CreateParts may rely on to place parts in a category container.
                    var itemContainerss = mdb.RepositoryItemCategories;
                    foreach (int itemCategory in itemContainerss)
                    {
                        memcachePsrtContainer.AddItemItemContainer(itemCategory);
                    }

                    // Only these six part types (housings, seals, terminals, shrink tubes,
                    // fuse/relays, covers) are copied into memory; other part types such as wires
                    // or tubes are read only through the Mongo container.
                    IList<ConnectorHousing> ch = mdb.Parts<ConnectorHousing>();
                    memcachePsrtContainer.CreateParts<ConnectorHousing>(ch);

                    IList<CavitySeal> cs = mdb.Parts<CavitySeal>();
                    memcachePsrtContainer.CreateParts<CavitySeal>(cs);

                    IList<GeneralTerminal> gt = mdb.Parts<GeneralTerminal>();
                    memcachePsrtContainer.CreateParts<GeneralTerminal>(gt);

                    IList<ShrinkTube> ht = mdb.Parts<ShrinkTube>();
                    memcachePsrtContainer.CreateParts<ShrinkTube>(ht);

                    IList<FuseRelay> fr = mdb.Parts<FuseRelay>();
                    memcachePsrtContainer.CreateParts<FuseRelay>(fr);

                    IList<ConnectorCover> cc = mdb.Parts<ConnectorCover>();
                    memcachePsrtContainer.CreateParts<ConnectorCover>(cc);
                    
                    // The cache is published only after all six loads succeed, so an exception
                    // partway leaves the previous m_memCacheParts untouched.
                    m_memCacheParts = memcachePsrtContainer;
                }
            }
        }
        public static ICodeContainer CodeDB
        {
            get { return m_codes; }
            set { m_codes = value; }
        }

        public static MongoTableContainer SymbolDB
        {
            get { return m_symbolDB; }
            set { m_symbolDB = value; }
        }

        public static MongoTableContainer UserDB
        {
            get { return m_userDB; }
            set { m_userDB = value; }
        }

        public static MongoTableContainer DesignReviewDB
        {
            get { return m_desigReviewDB; }
            set { m_desigReviewDB = value; }
        }

        public static MongoTableContainer ProjectDB
        {
            get { return m_projectDB; }
            set { m_projectDB = value; }
        }

        public static MongoDB.Driver.MongoDatabase BlobDB
        {
            get { return m_blobDB; }
            set { m_blobDB = value; }
        }

        public static MongoTableContainer BlobManagerDB
        {
            get { return m_blobMgrDB; }
            set { m_blobMgrDB = value; }
        }

        public static MongoTableContainer UserAuthManagerDB
        {
            get { return m_AuthManagerDB; }
            set { m_AuthManagerDB = value; }
        }

        public static MongoTableContainer BomManagerDB
        {
            get { return m_BomManagerDB;}
            set { m_BomManagerDB = value; }
        }

        public static MongoTableContainer ManHourManagerDB
        {
            get { return m_ManHourManagerDB;}
            set { m_ManHourManagerDB = value; }
        }


        public static MongoTableContainer OptionBomDB
        {
            get { return m_optionBomDB; }
            set { m_optionBomDB = value; }
        }

        public static MongoTableContainer OutSourcingCostDB
        {
            get { return m_OutSourcingCostDB;}
            set { m_OutSourcingCostDB = value; }
        }

        public static MongoTableContainer SubGroupingDB
        {
            get { return m_subGroupingDB; }
            set { m_subGroupingDB = value; }
        }

        public static MongoTableContainer FBDLanguageDB
        {
            get { return m_FBDLanguageDB; }
            set { m_FBDLanguageDB = value; }
        }

        public static MongoTableContainer LibraryManagementDB
        {
            get { return m_ManagementDB;}
            set { m_ManagementDB = value; }
        }

        public static MongoTableContainer LibraryRevisionDB
        {
            get { return m_LibraryRevisionDB; }
            set { m_LibraryRevisionDB = value; }
        }

        public static MongoTableContainer LibraryDeleteRevisionDB {
            get { return m_LibraryDeleteRevisionDB; }
            set { m_LibraryDeleteRevisionDB = value; }
        }

        public static MongoTableContainer CircuitSymbolManagerDB
        {
            get { return m_CircuitSymbolMgrDB;}
            set { m_CircuitSymbolMgrDB = value; }
        }

        public static MongoTableContainer HarnessSymbolManagerDB
        {
            get { return m_HarnessSymbolMgrDB; }
            set { m_HarnessSymbolMgrDB = value; }
        }

        /// <summary>
        /// Set true only on the full-connect path and false when no server answers; once true,
        /// later calls for non-BENCHMARKER users stop right after refreshing the two auth
        /// addresses.
        /// </summary>
        public static bool IsServerActivated { get; set; }

        /// <summary>
        /// Created by the static constructor; the private setter keeps it fixed for the process
        /// lifetime.
        /// </summary>
        public static ErrorMessage.MessageLib ErrorMessageLib
        {
            get;
            private set;
        }
        #endregion Property

        #region Method


        /// <summary>
        /// Expects config.ini and config_benchmarker.ini in the executable's directory and stops
        /// with a message box if either is missing. With userInfo null it connects only the
        /// user-auth database; with a user it fills every address and constant and calls ConnectDB.
        /// Connection errors from either step are caught and shown, not thrown, so callers must
        /// check IsServerActivated or the DB properties afterwards.
        /// </summary>
        public static void SetConfigAndConnectDB(UserMgr_M userInfo)
        {
            FileInfo fi = new FileInfo(Application.ExecutablePath);
            String rootPath = fi.Directory.FullName;
            // The leading backslash is needed because rootPath from DirectoryInfo.FullName has no
            // trailing separator.
            String configPath = "\\config.ini";
            String configPath_BenchMarker = "\\config_benchmarker.ini";

            IniUtil iniutil = new IniUtil(rootPath + configPath);
            IniUtil iniutilBenchMarker = new IniUtil(rootPath + configPath_BenchMarker);
            bool isExistConifgFile = File.Exists(rootPath + configPath);
            bool isExistConifgFileBenchMarker = File.Exists(rootPath + configPath_BenchMarker);

            if (!isExistConifgFile || !isExistConifgFileBenchMarker)
            {
                XtraMessageBox.Show("설정파일이 존재하지 않습니다.");
                return;
            }

            //ParetoDB
            var serverSection = "Server";
            var ipKey = "DB";


            //HarnessDB
            var designKey = "DESIGN";
            var bomKey = "BOM";
            var ip_jwKey = "IP_JW";
            var ip_pk1Key = "IP_PK1";
            var port1Key = "Port1";
            var port2Key = "Port2";

            var db_design = "Harness";
            var db_PartLibaray = "PartLibrary";
            var db_project = "Project";
            var db_commonSymbol = "CommonSymbol";
            var db_blob = "Blob";
            var db_blobManager = "BlobMgr";
            // The "AuthManager" key feeds AuthManagerAddress, while the "UserAuthManager" key
            // feeds UserAuthManagerAddress, which is the one userDBConnections actually connects
            // to.
            var db_UserAuthManager = "AuthManager";
            var db_BenchMarkerAuthManager = "UserAuthManager";


            //PrecessAdjust
            var key_ReverseBranchCircuitLength = "ReverseBranchCircuitAdjLen";
            var key_MidStripLength = "MidStripLength";
            var key_ShieldCutLength = "ShieldCuttingLength";
            var key_DefaultInnerCircuitLength = "DefaultInnerCircuitLength";
            var key_DefaultBoxJointSubCircuitLength = "DefaultBoxJointSubCircuitLength";
            var key_JointPerAdditionalLength = "JointPerAdditionalLength";
            var key_MinStripLengthForShield = "MinStripLengthForShield";
            var key_MinStripLengthExceptionMaterials = "MinStripLengthExceptionMaterials";

            var db_OptionBOM = "OptionBom";
            var db_OutSourcingCost = "OutSourcingCost";
            var db_SubGrouping = "SubGrouping";
            var db_FBDLanguage = "FBDLanguage";
            var db_LibraryManagement = "LibraryManagement";
            var db_LibraryRevision = "LibraryRevision";
            var db_LibraryDeleteRevision = "LibraryDeleteRevision";
            var db_BomManager = "BomManager";
            var db_ManHourManager = "ManHourManager";
            var db_CircuitSymbolManager = "CircuitSymbolManager";
            var db_HarnessSymbolManager = "HarnessSymbolManager";

            //specialCharacter
            var key_SldChar = "GeneralShieldJointChar";
            var key_SthChar = "HighVoltShieldJointChar";
            var key_HvChar = "HybridCableChar";
            var key_SldChar2 = "ShieldSeperatorChar";

            //Host 선정 여부.
            String myIp = GetMyIp();
            String host = "";
            int port = 0;
            String strPort = "";

            // This is a substring test, not a prefix test: any address containing "172.26."
            // selects the IP_JW host with Port1, and every other address selects IP_PK1 with
            // Port2.
            if (myIp.Contains("172.26."))
            {
                host = iniutil.GetIniValue(serverSection, ip_jwKey);
                strPort = iniutil.GetIniValue(serverSection, port1Key);
            }
            else
            {
                host = iniutil.GetIniValue(serverSection, ip_pk1Key);
                strPort = iniutil.GetIniValue(serverSection, port2Key);
            }

            String[] ips = myIp.Split('.');
            // Any address outside 172.15.x.x to 172.33.x.x (second octet compared as a number,
            // bounds inclusive) overrides the section choice with the host and port of access.ini's
            // [Database] section (in place of a fixed host). A non-numeric octet throws
            // FormatException, and an empty address from GetMyIp throws IndexOutOfRangeException
            // on ips[1].
            if (!((ips[0].Equals("172")) && Convert.ToInt32(ips[1]) >= 15 && Convert.ToInt32(ips[1]) <= 33))
            {
                AccessConfigService.AccessInfo dbAccess = AccessConfigService.AccessConfiguration.GetAccessInfo(AccessConfigService.ServerDefines.Database);
                host = dbAccess.IP;
                strPort = dbAccess.Port.ToString();
            }

            // strPort must parse as an integer here; a non-numeric INI or access value throws
            // FormatException, which is not caught in this method.
            port = Convert.ToInt32(strPort);

            // Reachability fallback: if the chosen host:port fails NetUtil.IsValidateIP,
            // IP_PK1/Port2 is tried, then IP_JW/Port1; the access.ini host is not tried again. If
            // all three fail, the method shows a message and returns with IsServerActivated false
            // and no addresses changed.
            if (!NetUtil.IsValidateIP(host, port))
            {
                host = iniutil.GetIniValue(serverSection, ip_pk1Key);
                strPort = iniutil.GetIniValue(serverSection, port2Key);
                port = Convert.ToInt32(strPort);
                if (!NetUtil.IsValidateIP(host, port))
                {
                    host = iniutil.GetIniValue(serverSection, ip_jwKey);
                    strPort = iniutil.GetIniValue(serverSection, port1Key);
                    port = Convert.ToInt32(strPort);

                    if (!NetUtil.IsValidateIP(host, port))
                    {
                        IsServerActivated = false;
                        XtraMessageBox.Show("연결할 서버가 없습니다."); //DB,IP, Port 확인
                        return;
                    }
                }
            }


            // Both auth addresses are set on every successful pass, before the early return below,
            // so even repeat calls for an already-connected session refresh them from config.ini.
            AuthManagerAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_UserAuthManager));
            UserAuthManagerAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_BenchMarkerAuthManager));
            // BENCHMARKER users switch host and port to the IP_JW/Port1 pair from
            // config_benchmarker.ini. That pair is not checked with IsValidateIP, and the
            // already-built auth addresses keep the earlier host.
            if (userInfo != null && userInfo.UserAuth == "BENCHMARKER")
            {
                host = iniutilBenchMarker.GetIniValue(serverSection, ip_jwKey);
                strPort = iniutilBenchMarker.GetIniValue(serverSection, port1Key);
            }
            else
            {
                // For other users this makes the full setup run at most once per activation; a
                // second call after a successful connect does nothing beyond the auth addresses.
                if (IsServerActivated)
                    return;
            }

            // With no user, only the user-auth database is opened, and IsServerActivated stays as
            // it was, so a later call with a user still performs the full setup.
            if (userInfo == null)
            {
                try
                {
                    userDBConnections();
                }
                catch (Exception e)
                {
                    XtraMessageBox.Show(e.Message);
                }
            }
            else
            {
                // Marked active before ConnectDB runs, so the flag is true even if ConnectDB then
                // throws and the message box is shown.
                IsServerActivated = true;
                ServerIP = host;
                LibraryAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_PartLibaray));
                ServerAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_design));
                ProjectAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_project));
                CommonSymbolAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_commonSymbol));
                BlobAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_blob));
                BlobManagerAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_blobManager));
                OptionBomAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_OptionBOM));
                OutSourcingCostAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_OutSourcingCost));
                SubGroupingAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_SubGrouping));
                FBDLanguageAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_FBDLanguage));
                
                LibraryManagementAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_LibraryManagement));
                LibraryRevisionAddress = GetHolePathAddress(host,strPort, iniutil.GetIniValue(ipKey, db_LibraryRevision));
                LibraryDeleteRevisionAddress = GetHolePathAddress(host, strPort,iniutil.GetIniValue(ipKey, db_LibraryDeleteRevision));
                BomManagerAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_BomManager));
                CircuitSymbolManagerAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_CircuitSymbolManager));
                HarnessSymbolManagerAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_HarnessSymbolManager));
                ManHourManagerAddress = GetHolePathAddress(host, strPort, iniutil.GetIniValue(ipKey, db_ManHourManager));

                DefaultBoxJointSubCircuitLength = iniutil.GetDouble(designKey, key_DefaultBoxJointSubCircuitLength);
                SldChar = iniutil.GetIniValue(designKey, key_SldChar);
                SthChar = iniutil.GetIniValue(designKey, key_SthChar);
                HvChar = iniutil.GetIniValue(designKey, key_HvChar);
                SldChar2 = iniutil.GetIniValue(designKey, key_SldChar2);

                ReverseBranchCircuitLength = iniutil.GetDouble(bomKey, key_ReverseBranchCircuitLength);
                MidStripLength = iniutil.GetDouble(bomKey, key_MidStripLength);
                ShieldCutLength = iniutil.GetDouble(bomKey, key_ShieldCutLength);
                DefaultInnerCircuitLength = iniutil.GetDouble(bomKey, key_DefaultInnerCircuitLength);
                double additionalLength = iniutil.GetDouble(bomKey, key_JointPerAdditionalLength);
                JointPerAdditionalLength = additionalLength;

                // The mid-joint strip length is twice the per-joint extra; for example, a
                // JointPerAdditionalLength of 5 gives 5 + 5 = 10.
                JointPositionStripLength = additionalLength + additionalLength;
                MinStripLengthForShield = iniutil.GetDouble(bomKey, key_MinStripLengthForShield);
                MinStripLengthExceptionMaterials = iniutil.GetStringMap(bomKey, key_MinStripLengthExceptionMaterials);

                try
                {
                    ConnectDB();
                }
                catch (Exception e)
                {
                    XtraMessageBox.Show(e.Message);
                }
            }
        }


        /// <summary>
        /// Opens the container at UserAuthManagerAddress and registers the user, usage, license,
        /// concurrent-connection, team, image and favorite-menu record types.
        /// UserAuthManagerAddress must already be set, which SetConfigAndConnectDB does before
        /// calling this.
        /// </summary>
        private static void userDBConnections()
        {
            UserAuthManagerDB = new MongoTableContainer(UserAuthManagerAddress);
            UserAuthManagerDB.AddRepository<UserMgr_M>();
            UserAuthManagerDB.AddRepository<UseAmtMgr_M>();
            UserAuthManagerDB.AddRepository<UseAmtMgr_D>();
            UserAuthManagerDB.AddRepository<UseLicenseMgr>();
            UserAuthManagerDB.AddRepository<ModuleLicenseMgr>();
            UserAuthManagerDB.AddRepository<SameTimeConnMgr>();
            UserAuthManagerDB.AddRepository<TeamMgr>();
            UserAuthManagerDB.AddRepository<UserImage>();
            UserAuthManagerDB.AddRepository<FavoriteMenu>();
        }

        /// <summary>
        /// Creates every database container from the addresses set just before, in order, and
        /// registers the record types each one serves. An exception stops the sequence, and
        /// containers assigned before the failure stay assigned while later ones keep their old
        /// values (null on a first run).
        /// </summary>
        private static void ConnectDB()
        {
            // Goes through the PartDB setter, so this line also loads the six cached part types
            // from the library database.
            PartDB = new MongoPartContainer(LibraryAddress);
            CodeDB = new MongoCodeContainer(ServerAddress);

            SymbolDB = new MongoTableContainer(CommonSymbolAddress);
            SymbolDB.AddRepository<HarnessDesignSymbol>();
            SymbolDB.AddRepository<CircuitDesignSymbol>();
            SymbolDB.AddRepository<HarnessSymbol>();
            SymbolDB.AddRepository<CommonSymbol>();

            ProjectDB = new MongoTableContainer(ProjectAddress);
            ProjectDB.AddRepository<Project>();
            ProjectDB.AddRepository<ProjectModelYear>();
            ProjectDB.AddRepository<ProjectStep>();
            ProjectDB.AddRepository<Management.Revision>();
            ProjectDB.AddRepository<RevisionKey>();
            ProjectDB.AddRepository<SectionItem>();
            ProjectDB.AddRepository<Design>();
            ProjectDB.AddRepository<ProjectCustomCode>();
            ProjectDB.AddRepository<HarnessGroupCode>();

            OptionBomDB = new MongoTableContainer(OptionBomAddress);
            OptionBomDB.AddRepository<WireOptionDbData>();
            OptionBomDB.AddRepository<HsgOptionDbData>();
            OptionBomDB.AddRepository<OptionBom_CostTeam.TaldavexCostData>();
            OptionBomDB.AddRepository<OptionBom_CostTeam.CostRateDbModel>();
            OptionBomDB.AddRepository<WireOptionDbKeyData>();
            OptionBomDB.AddRepository<WireOptionDbValueData>();
            OptionBomDB.AddRepository<HsgOptionDbKeyData>();
            OptionBomDB.AddRepository<HsgOptionDbValueData>();
            OptionBomDB.AddRepository<CostReportDbKeyData>();
            OptionBomDB.AddRepository<CostReportDbValueData>();
            OptionBomDB.AddRepository<CostFactoryProfile>();

            OutSourcingCostDB = new MongoTableContainer(OutSourcingCostAddress);
            OutSourcingCostDB.AddRepository<OCostDbPnKey>();
            OutSourcingCostDB.AddRepository<OCostDbPnValue>();
            OutSourcingCostDB.AddRepository<OptionBom_CostTeam.Model.OCostTableDB>();
            OutSourcingCostDB.AddRepository<OptionBom_CostTeam.Model.OCostAssyDB>();
            OutSourcingCostDB.AddRepository<OptionBom_CostTeam.Model.OCostRegionDB>();
            OutSourcingCostDB.AddRepository<OptionBom_CostTeam.Model.OCostFileData>();
            OutSourcingCostDB.AddRepository<OCostW14DB>();

            SubGroupingDB = new MongoTableContainer(SubGroupingAddress);
            SubGroupingDB.AddRepository<SubGroupingDbModel>();
            SubGroupingDB.AddRepository<AssembleGroupingDbModel>();
            SubGroupingDB.AddRepository<AssembleFileData>();
            SubGroupingDB.AddRepository<XL_SubData>();

            FBDLanguageDB = new MongoTableContainer(FBDLanguageAddress);            
            FBDLanguageDB.AddRepository<FBDLanguageDbModel>();

            // The blob database is opened through the raw MongoDB driver instead of
            // MongoTableContainer. MongoClient.GetServer and GetDatabase use the database name
            // parsed from the URL's path, so BlobAddress must end in a database name.
            MongoDB.Driver.MongoUrl _mgUrl2 = new MongoDB.Driver.MongoUrl(BlobAddress);
            MongoDB.Driver.MongoClient _mgClient2 = new MongoDB.Driver.MongoClient(_mgUrl2);
            MongoDB.Driver.MongoServer _mgServer2 = _mgClient2.GetServer();
            BlobDB = _mgServer2.GetDatabase(_mgUrl2.DatabaseName);

            BlobManagerDB = new MongoTableContainer(BlobManagerAddress);
            BlobManagerDB.AddRepository<GridFileMatcher>();
            BlobManagerDB.AddRepository<GridManyFileMatcher>();
            BlobManagerDB.AddRepository<ImageFolderNode>();

            LibraryManagementDB = new MongoTableContainer(LibraryManagementAddress);
            LibraryManagementDB.AddRepository<Cooperation>();
            LibraryManagementDB.AddRepository<WiringSystem.Model.Foundation.Revision.RevisionManagement>();

            // The revision and delete-revision containers register the same 17 part types in the
            // same order, so a part type added to one usually needs adding to the other.
            LibraryRevisionDB = new MongoTableContainer(LibraryRevisionAddress);
            LibraryRevisionDB.AddRepository<ConnectorHousing>();
            LibraryRevisionDB.AddRepository<Cavity>();
            LibraryRevisionDB.AddRepository<GeneralWire>();
            LibraryRevisionDB.AddRepository<SpecialWire>();
            LibraryRevisionDB.AddRepository<GeneralTerminal>();
            LibraryRevisionDB.AddRepository<CavitySeal>();
            LibraryRevisionDB.AddRepository<EtcPart>();
            LibraryRevisionDB.AddRepository<Tube>();
            LibraryRevisionDB.AddRepository<ShrinkTube>();
            LibraryRevisionDB.AddRepository<Tape>();
            LibraryRevisionDB.AddRepository<ConnectorCover>();
            LibraryRevisionDB.AddRepository<FuseRelay>();
            LibraryRevisionDB.AddRepository<Jig>();
            LibraryRevisionDB.AddRepository<Grommet>();
            LibraryRevisionDB.AddRepository<Protector>();
            LibraryRevisionDB.AddRepository<Clip>();
            LibraryRevisionDB.AddRepository<Shortbar>();

            LibraryDeleteRevisionDB = new MongoTableContainer(LibraryDeleteRevisionAddress);
            LibraryDeleteRevisionDB.AddRepository<ConnectorHousing>();
            LibraryDeleteRevisionDB.AddRepository<Cavity>();
            LibraryDeleteRevisionDB.AddRepository<GeneralWire>();
            LibraryDeleteRevisionDB.AddRepository<SpecialWire>();
            LibraryDeleteRevisionDB.AddRepository<GeneralTerminal>();
            LibraryDeleteRevisionDB.AddRepository<CavitySeal>();
            LibraryDeleteRevisionDB.AddRepository<EtcPart>();
            LibraryDeleteRevisionDB.AddRepository<Tube>();
            LibraryDeleteRevisionDB.AddRepository<ShrinkTube>();
            LibraryDeleteRevisionDB.AddRepository<Tape>();
            LibraryDeleteRevisionDB.AddRepository<ConnectorCover>();
            LibraryDeleteRevisionDB.AddRepository<FuseRelay>();
            LibraryDeleteRevisionDB.AddRepository<Jig>();
            LibraryDeleteRevisionDB.AddRepository<Grommet>();
            LibraryDeleteRevisionDB.AddRepository<Protector>();
            LibraryDeleteRevisionDB.AddRepository<Clip>();
            LibraryDeleteRevisionDB.AddRepository<Shortbar>();

            BomManagerDB = new MongoTableContainer(BomManagerAddress);
            BomManagerDB.AddRepository<MFGBomDataPool>();
            BomManagerDB.AddRepository<MFGSubDataPool>();
            BomManagerDB.AddRepository<MFGCstDataPool>();
            BomManagerDB.AddRepository<MFGCst2DataPool>();
            BomManagerDB.AddRepository<MFGCirDataPool>();
            BomManagerDB.AddRepository<MFGMhDataPool>();
            BomManagerDB.AddRepository<MFGDwgDataPool>();
            BomManagerDB.AddRepository<MFGHeatTubeDataPool>();
            BomManagerDB.AddRepository<MFGTapeManager>();
            BomManagerDB.AddRepository<MFGUsedWireColorPool>();
            BomManagerDB.AddRepository<MFGSequenceSubPool>();
            BomManagerDB.AddRepository<MFGSequenceJntPool>();
            BomManagerDB.AddRepository<TwistFomula>();
            BomManagerDB.AddRepository<MFGBomSimilarRatio>();

            ManHourManagerDB = new MongoTableContainer(ManHourManagerAddress);
            ManHourManagerDB.AddRepository<ManHourDataPool>();
            ManHourManagerDB.AddRepository<Presentor.Management.ManHourUphDataPool>();
            ManHourManagerDB.AddRepository<Equipment_Info_Crimp>();
            ManHourManagerDB.AddRepository<Equipment_Info>();
            ManHourManagerDB.AddRepository<Place_Info_Assembly>();
            ManHourManagerDB.AddRepository<STInfo_Crimp>();
            ManHourManagerDB.AddRepository<STInfo_Sub>();
            ManHourManagerDB.AddRepository<STInfo_Assy>();
            ManHourManagerDB.AddRepository<STUserLevel>();

            ManHourManagerDB.AddRepository<MH_Place_Info_Assy>();
            ManHourManagerDB.AddRepository<MH_Place_Info_Crimp>();
            ManHourManagerDB.AddRepository<MH_Equip_Assy>();
            ManHourManagerDB.AddRepository<MH_Equip_Crimp>();
            ManHourManagerDB.AddRepository<MH_STInfo_Sub>();
            ManHourManagerDB.AddRepository<MH_STInfo_Assy>();
            ManHourManagerDB.AddRepository<MH_UserLevel>();

            CircuitSymbolManagerDB = new MongoTableContainer(CircuitSymbolManagerAddress);
            CircuitSymbolManagerDB.AddRepository<SymbolFileMatcher>();

            HarnessSymbolManagerDB = new MongoTableContainer(HarnessSymbolManagerAddress);
            HarnessSymbolManagerDB.AddRepository<HarnessDesignSymbolManager>();
        }

        private static string GetHolePathAddress(string ip, string port, string dbName)
        {
            String scheme = "mongodb://";
            String separator = "/";
            String address = scheme + ip + ":" + port + separator + dbName;
            return address;
        }


        /// <summary>
        /// Looks up the stored user record by UserId and copies six session fields onto it
        /// (connection state, IP, menu state, open design list, password date, error count) before
        /// saving. Returns false without writing when no record matches. Other fields of userM are
        /// ignored, and UserAuthManagerDB must have been set by userDBConnections or a caller
        /// first.
        /// </summary>
        public static bool UpdateDbUserStatus(UserMgr_M userM)
        {
            //Update User Info as Stop Designing
            UserMgr_M um = UserAuthManagerDB.Find<UserMgr_M>((u => u.UserId.Equals(userM.UserId)));
            if (um == null)
                return false;

            um.ConnStatus = userM.ConnStatus;
            um.IpAddress = userM.IpAddress;
            um.MenuConnStatus = userM.MenuConnStatus;
            um.OpenDesignIdList = userM.OpenDesignIdList;
            um.PassWdDate = userM.PassWdDate;
            um.PwErrorCnt = userM.PwErrorCnt;
            UserAuthManagerDB.Update(um);
            return true;
        }

        /// <summary>
        /// Uses the DNS entry for the local host name and returns the first IPv4 (InterNetwork)
        /// address in list order; IPv6 addresses are skipped. The empty-string result for no IPv4
        /// address is what the range check in SetConfigAndConnectDB then indexes into.
        /// </summary>
        public static string GetMyIp()
        {
            IPHostEntry host;
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// These values are read from config.ini only on the full-connect path of
        /// SetConfigAndConnectDB; before that they are 0 for the doubles and null for the strings
        /// and map.
        /// </summary>
        public static double DefaultInnerCircuitLength { get; set; } // 일반 전선 굵기 SBCV => 0.3 , SBEH =>0.
        public static double DefaultBoxJointSubCircuitLength { get; set; }// 박스 조인트 SUB 전선에 고유길이 => 0.3
        public static double ReverseBranchCircuitLength { get; set; } // 역배선 전선 길이.
        public static double MidStripLength { get; set; } // 엑스트라 스트립
        public static double ShieldCutLength { get; set; }// 쉴드 컷 길이.
        public static double JointPerAdditionalLength { get; set; }// 전선 더블조인트에 추가될 길이
        public static double JointPositionStripLength { get; set; }//전선 중간 조인트 길이.
        public static double MinStripLengthForShield { get; set; } //실드선일 경우에 Strip 최소 길이.(min 조건이며, Rounding 주의)
        /// <summary>
        /// The four flag strings have private setters, so only SetConfigAndConnectDB can change
        /// them.
        /// </summary>
        public static string SldChar { get; private set; } //Shield 전선 Flag, made by Schleuniger
        public static string SthChar { get; private set; } //Shield 전선 Flag, made by Sumitomo

        public static string HvChar { get; private set; } //특수전선 Flag.,  made by LS

        public static string SldChar2 { get; private set; } //Shield 전선 Flag, made by Komaxx

        /// <summary>
        /// Returns true when the wire text contains either the SldChar or the SthChar flag; HvChar
        /// and SldChar2 are not checked here. wireStr must not be null, and both flags must be
        /// loaded first, since String.Contains throws ArgumentNullException on a null argument.
        /// </summary>
        public static bool isSpecialWire(string wireStr)
        {
            return wireStr.Contains(SldChar) || wireStr.Contains(SthChar);
        }
        
        
        /// <summary>
        /// Filled from the BOM section's MinStripLengthExceptionMaterials entry by
        /// IniUtil.GetStringMap; the private setter keeps outside code from replacing the map,
        /// though its entries can still be edited.
        /// </summary>
        public static Dictionary<string, string> MinStripLengthExceptionMaterials { get; private set; }//최소 길이 예외 허가 전선.

        #endregion Method



    }
}
