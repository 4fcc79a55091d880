/*
 * Computes, for each harness part number in a plan list, how many of each crimping and ending
 * operation its wires need, and saves the tallies as man-hour records. The constructor loads the
 * part libraries. Create then reads each part's wire sublist, gathers candidate groups for
 * semi-automatic sealing, cutting, double crimping and M-strip work across all parts, and lets the
 * user pick which groups run automatically in four dialogs. For each part, CRIMP_MH_Analist
 * rebuilds the per-part joint, shield, twist, ferrite and USM maps in fields, classifies both ends
 * of every wire through GetCrimpType, and adds to one UPH_info counter set per circuit. The chosen
 * lists and the per-part maps are shared through fields, so the dialogs must finish before
 * analysis, and the maps must be rebuilt before each part's wires are classified.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WiringSystem.Model.Parts;
using GuiLabs.Undo;
// using WiringSystem.Model.XmlFile; (no file declares this namespace)
using MongoDB.Bson;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Bom;
using DevExpress.XtraSplashScreen;
using MongoRepository;
using WiringSystem.Model;
// using Lemonade.Geometry; (no file declares this namespace)
using DevExpress.XtraEditors;
using System.Windows.Forms;
using MongoDB.Driver.Builders;


namespace WiringSystem.Presentor.ManHour
{
    /// <summary>
    /// After construction the results are read from the public fields: ResultMH, result_DataPool,
    /// ErrMap and the selection dictionaries. The whole run happens inside the constructor,
    /// including database reads and writes and modal dialogs, so creating an instance blocks until
    /// the user has answered every dialog.
    /// </summary>
    public class MH_CreationToolCrimp
    {
        #region Public Data Member

        /// <summary>
        /// Holds one result per part number whose sublist was found, in input order. It stays null
        /// when the part list is empty, and stays empty when the user cancels a dialog or no
        /// sublist loads.
        /// </summary>
        public IList<MH_Result_Crimp> ResultMH;
        public bool byTalrimexCAD = false;
        #endregion


        #region Private Data Member

        /// <summary>
        /// Whole-library part list searched by GetMattypeByInternalNumber; only the MaterialType of
        /// the first part with a matching internal number is used.
        /// </summary>
        private IList<Part> LibAllMaterial;
        /// <summary>
        /// Membership in this list decides whether a material on a wire end counts as a wire seal,
        /// in GetCrimpType, GetSemiAutoSeal and GetSldTmlHitCntMap.
        /// </summary>
        private IList<CavitySeal> LibCavitySeal;
        /// <summary>
        /// Internal numbers of connector housings whose SubType is exactly "Earth". An end whose
        /// connector id is listed here, or contains "EARTH", is treated as an earth end.
        /// </summary>
        private IList<string> LibEarthList;
        /// <summary>
        /// Wire library searched by MaterialCode in getTwistType to read the spot material code of
        /// a twisted wire.
        /// </summary>
        private IList<GeneralWire> LibWire;
        /// <summary>
        /// Summary record built after the dialogs. It holds the four final selection dictionaries
        /// and maps each saved result's Id to "Project|Item|PartNumber".
        /// </summary>
        public MH_Result_DataPool result_DataPool;
        /// <summary>
        /// Maps a material internal number to its library material type, or to a placeholder text
        /// when the library lists none. GetCrimpType fills it for materials that fit no known end
        /// category and keeps the first type seen for each material.
        /// </summary>
        public Dictionary<string, string> ErrMap;
        /// <summary>
        /// Maps a part number to its wire sublist; Add throws if the input names the same part
        /// number twice and a sublist is found each time.
        /// </summary>
        public Dictionary<string, List<WireSubRecordDX>> ptnSubListMap;

        /// <summary>
        /// Maps a twist id to the wires sharing it, leaving out ids that belong to a shield group;
        /// rebuilt for each part.
        /// </summary>
        private Dictionary<string, List<WireSubRecordDX>> twistMap;
        /// <summary>
        /// Maps a circuit number to "fpc" or "tpc", the end that carries a ferrite for that wire or
        /// for a wire it is grouped with; rebuilt for each part.
        /// </summary>
        private Dictionary<string, string> ferriteMap;
        /// <summary>
        /// Maps a shield id (the tw of a circuit containing "#") to the number of non-dummy wires
        /// sharing that id. A wire is a shield member when its tw is a key here.
        /// </summary>
        private Dictionary<string, int> shieldMap;
        /// <summary>
        /// Maps a shield id to the left-end tube part codes of every wire in that shield group,
        /// dummy included; GetCrimpType adds them to the dummy's left-end materials.
        /// </summary>
        private Dictionary<string, List<string>> shieldLeftTubeMap;
        /// <summary>
        /// Right-end counterpart of shieldLeftTubeMap, filled from the to-side part codes.
        /// </summary>
        private Dictionary<string, List<string>> shieldRightTubeMap;
        /// <summary>
        /// Maps a USM joint number to true when the joint has wires on both a left splice and a
        /// right splice, and to false when it has only one side. It is read for ends whose terminal
        /// is "USM".
        /// </summary>
        private Dictionary<int, bool> usmMap;
        /// <summary>
        /// Values are "SHIELD", "DOUBLE", "JOINT", "USM" or empty. GetCrimpType looks each end up
        /// by tl + sl or tr + sr.
        /// </summary>
        private Dictionary<int, string> wireJointMap; // sno, jointType
        /// <summary>
        /// Maps a joint number to the summed sq of every wire touching the joint and to whether a
        /// shrink tube sits on it. It has an entry for every key of wireJointMap, so a joint number
        /// taken from the same sublist is found here.
        /// </summary>
        private Dictionary<int, jointCrimpMap> jointCrimpMap;
        /// <summary>
        /// Circuit numbers of non-dummy shield wires, reset by every GetShieldMap call; these wires
        /// get no gate check.
        /// </summary>
        private List<string> shieldCoreList;
        /// <summary>
        /// Connector locations treated as lamp connectors for the current part; ends at these
        /// locations are not auto-crimped.
        /// </summary>
        private List<string> LampConnList;

        /// <summary>
        /// Only the user name is read, for the summary record.
        /// </summary>
        private Management.UserAuthMgr.UserMgr_M m_User;

        // 반자동 재단
        public List<semiAutoSealMap> saS_List;
        /// <summary>
        /// Double crimp groups the user chose. GetCrimpType switches auto crimp back on for an end
        /// whose double joint number is in one of these groups for the part.
        /// </summary>
        public List<autoDouble> saD_List;
        /// <summary>
        /// M-strip groups the user chose; a wire listed in one of them for its part gets the
        /// automatic M-strip counters.
        /// </summary>
        public List<autoMstrip> saM_List;

        /// <summary>
        /// Candidate seal groups across all parts, keyed "shield label|from seal|to seal", with
        /// plan quantities summed per wire.
        /// </summary>
        public Dictionary<string, semiAutoSealMap> saS_Dic;
        /// <summary>
        /// Cut candidates keyed by circuit number. After the cut dialog returns OK it holds only
        /// the chosen ones, and a wire listed here is auto-cut and counted as one normal cut.
        /// </summary>
        public Dictionary<string, semiAutoCutMap> saC_Dic;
        /// <summary>
        /// Candidate double crimp groups keyed "double terminal|terminal|terminal".
        /// </summary>
        public Dictionary<string, autoDouble> saD_Dic;
        /// <summary>
        /// Candidate M-strip groups keyed by sq, wire name, the terminal and part code of each end,
        /// and which M points are set.
        /// </summary>
        public Dictionary<string, autoMstrip> saM_Dic;


        // 반자동시 머리 말릴 때 1000개 이상일 때 반자동 해주기
        private Dictionary<string, int> sldTmlHitCntMap;

        /// <summary>
        /// Taken from the first part entry only. It is given to the cut dialog, and analyShieldWire
        /// uses it as the plan quantity at or above which shield cores use the strip-crimp
        /// counters.
        /// </summary>
        private readonly int _sldSealCrimp;
        /// <summary>
        /// Taken from the first part entry only; given to the seal dialog.
        /// </summary>
        private readonly int _crimpSeal;
        /// <summary>
        /// Taken from the first part entry only; given to the double crimp dialog.
        /// </summary>
        private readonly int _crimpDouble;
        /// <summary>
        /// Taken from the first part entry only; given to the M-strip dialog.
        /// </summary>
        private readonly int _crimpMStrip;

        private string _plantName;

        private readonly Dictionary<string, double> crimpSpec;
        #endregion


        #region Constructor

        /// <summary>
        /// Input rows, one per part number. The first row also supplies the thresholds and the
        /// office day and hour for every result.
        /// </summary>
        private List<MH_PartList_Crimp> _MHData;
        /// <summary>
        /// Fixed at 5 by the constructor and compared directly with sub.sq. A wire with sq at or
        /// above it is not auto-cut unless it was chosen in the cut dialog. The same value is the
        /// lower edge of the cut candidates and of the special cut counts.
        /// </summary>
        private readonly double _autoH;

        /// <summary>
        /// 압착작업 MH 생성자
        /// </summary>
        /// <param name="partList"></param>
        /// <param name="_user"></param>
        public MH_CreationToolCrimp(List<MH_PartList_Crimp> partList, Management.UserAuthMgr.UserMgr_M _user)
        {
            _MHData = partList;
            m_User = _user;

            // An empty or null list returns before the libraries load, leaving ResultMH, ErrMap
            // and result_DataPool null.
            if (_MHData == null || _MHData.Count == 0) return;

            ErrMap = new Dictionary<string, string>();
            ResultMH = new List<MH_Result_Crimp>();
            // The libraries must be loaded before Create, because both the grouping and the
            // classification search them.
            GetLibrary();

            // Only the first row's thresholds are kept; the values in later rows are not read.
            _sldSealCrimp = _MHData[0].InputSealAuto;
            _crimpSeal = _MHData[0].CrimpSeal;
            _crimpDouble = _MHData[0].CrimpDouble;
            _crimpMStrip = _MHData[0].CrimpMStrip;
            _autoH = 5;

            // Runs the whole analysis, dialogs included, before the constructor returns.
            Create();
        }
        #endregion

        /// <summary>
        /// Works in three phases. It loads the sublists and gathers candidate groups, shows the
        /// selection dialogs in the order seal, double, M-strip, cut, and then classifies each
        /// part's wires and saves one result per part. The dialog order matters: the double groups
        /// leave out wires in chosen seal groups, and the M-strip groups use the chosen double and
        /// seal groups.
        /// </summary>
        private void Create()
        {
            // Closes any wait form still open so that ShowForm opens a fresh one.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("가공 조건 분석");

            // Progress counter shown as "n/max" in the wait form description.
            int ScreenCnt = 0;
            int maxCnt = _MHData.Count;
            List<MFGSubDataPool> subDataPoolList = new List<MFGSubDataPool>();
            ptnSubListMap = new Dictionary<string, List<WireSubRecordDX>>();
            saS_Dic = new Dictionary<string, semiAutoSealMap>();
            saC_Dic = new Dictionary<string, semiAutoCutMap>();
            sldTmlHitCntMap = new Dictionary<string, int>();

            #region SubList 읽기

            // A part whose sublist cannot be found is reported in a message box and skipped. Later
            // loops therefore look up each part's sublist instead of assuming one per row.
            foreach (MH_PartList_Crimp ptn in _MHData)
            {
                ScreenCnt++;
                SplashScreenManager.Default.SetWaitFormDescription("SubList Loading...(" + ScreenCnt + "/" + maxCnt + ")");
                MFGSubDataPool subData = new MFGSubDataPool();

                // A part number containing ".xls" is read from a spreadsheet identified by RevId.
                // The rows are also written to the BOM database under a record that reuses the
                // stored Id when one exists, so the Update replaces that record instead of adding
                // another.
                if (ptn.PartNumber.Contains(".xls"))
                {
                    List<WireSubRecordDX> subList = Tool.DesignDataExcelInput.GetSubXlsData(ptn.RevId);
                    subData.Id = ObjectId.GenerateNewId().ToString();
                    subData.SubList = subList;
                    subData.ManufacturingPartNumber = ptn.PartNumber;
                    subData.PartNumber = ptn.PartNumber;
                    subData.RevisionId = ptn.RevId;
                    var tmpSubData = new MFGSubDataPool
                    {
                        PartNumber = ptn.PartNumber,
                        RevisionId = ptn.RevId,
                        SubList = subList,
                        ManufacturingPartNumber = ptn.PartNumber
                    };
                    try
                    {
                        // Lookup errors are ignored here; the record is then written with its
                        // default Id.
                        MFGSubDataPool storedSubData = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", ptn.PartNumber)).Find(m => m.PartNumber == ptn.PartNumber);
                        if (storedSubData != null)
                            tmpSubData.Id = storedSubData.Id;
                    }
                    catch
                    {
                    }
                    bool isSuccess = HarnessAppSettings.BomManagerDB.Update(tmpSubData);
                }
                else
                {
                    try
                    {
                        // Find returns null when no stored record has this revision, and the null
                        // check below reports that case. A query exception shows the same message
                        // and skips the part.
                        subData = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", ptn.PartNumber)).Find(m => m.RevisionId == ptn.RevId);
                    }
                    catch
                    {
                        XtraMessageBox.Show("SUBLIST가 생성되지 않은 품번입니다. \n" + ptn.PartNumber);
                        continue;
                    }
                }

                if (subData == null || subData.SubList == null)
                {
                    XtraMessageBox.Show("SUBLIST가 생성되지 않은 품번입니다. \n" + ptn.PartNumber);
                    continue;
                }

                subDataPoolList.Add(subData);
                // A repeated part number throws here.
                ptnSubListMap.Add(ptn.PartNumber, subData.SubList);
                // The three gatherers add into dictionaries shared across all parts, each weighted
                // by the part's daily plan Plan_D.
                GetSemiAutoSeal(saS_Dic, subData, ptn.Plan_D);
                GetSemiAutoCut(saC_Dic, subData, ptn.Plan_D);
                GetSldTmlHitCntMap(sldTmlHitCntMap, subData, ptn.Plan_D);
            }

            SplashScreenManager.CloseForm();
            if (subDataPoolList.Count == 0) return;
            #endregion

            #region 반자동 등록

            saS_List = new List<semiAutoSealMap>();
            var tempS = new Dictionary<string, semiAutoSealMap>();
            // The dialog is shown only when there are candidates. OK keeps the chosen groups,
            // Cancel stops the whole run with a message, and any other result continues with
            // nothing chosen.
            if (saS_Dic.Count > 0)
            {
                Mh_AutoCrimpSelectForm f = new Mh_AutoCrimpSelectForm(saS_Dic, _crimpSeal);
                f.ShowDialog();
                if (f.DialogResult.Equals(DialogResult.OK))
                {
                    // tempS keeps the chosen seal groups for the M-strip gathering below.
                    tempS = f.selectedSealMap;
                    foreach (var smMap in f.selectedSealMap)
                    {
                        saS_List.Add(smMap.Value);
                    }
                }
                else if (f.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }


            // Double candidates are gathered only after the seal choice, because GetAutoDouble
            // drops the joints of wires in chosen seal groups.
            saD_Dic = new Dictionary<string, autoDouble>();
            foreach (var ptn in _MHData)
            {
                // A part is matched to its sublist by ManufacturingPartNumber and RevisionId; rows
                // whose sublist was skipped are passed over.
                if (subDataPoolList.All(ps => !ps.ManufacturingPartNumber.Equals(ptn.PartNumber) || !ps.RevisionId.Equals(ptn.RevId)))
                    continue;
                var subData = new MFGSubDataPool();
                subData = subDataPoolList.First(ps => ps.ManufacturingPartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId));
                GetAutoDouble(saD_Dic, subData, ptn.Plan_D);
            }

            saD_List = new List<autoDouble>();
            var tempD = new Dictionary<string, autoDouble>();
            if (saD_Dic.Count > 0)
            {
                Mh_AutoCrimpSelectForm f = new Mh_AutoCrimpSelectForm(saD_Dic, _crimpDouble);
                f.ShowDialog();
                if (f.DialogResult.Equals(DialogResult.OK))
                {
                    tempD = f.selectedDblMap;
                    foreach (var dMap in f.selectedDblMap)
                    {
                        saD_List.Add(dMap.Value);
                    }
                }
                else if (f.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }

            saM_Dic = new Dictionary<string, autoMstrip>();
            foreach (var ptn in _MHData)
            {
                // This loop matches on PartNumber instead of ManufacturingPartNumber; for
                // spreadsheet input both hold the same value.
                if (subDataPoolList.All(ps => !ps.PartNumber.Equals(ptn.PartNumber) || !ps.RevisionId.Equals(ptn.RevId)))
                    continue;
                var subData = new MFGSubDataPool();
                subData = subDataPoolList.First(ps => ps.PartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId));
                // tempD and tempS are the chosen double and seal groups. Wires already in a chosen
                // double pair are left out, and the selection flags of a chosen seal group shape
                // the M-strip key.
                GetAutoMstrip(saM_Dic, tempD, tempS, subData, ptn.Plan_D);
            }
            saM_List = new List<autoMstrip>();
            if (saM_Dic.Count > 0)
            {
                Mh_AutoCrimpSelectForm f = new Mh_AutoCrimpSelectForm(saM_Dic, _crimpMStrip);
                f.ShowDialog();
                if (f.DialogResult.Equals(DialogResult.OK))
                {
                    foreach (var mMap in f.selectedMstripMap)
                    {
                        saM_List.Add(mMap.Value);
                    }
                }
                else if (f.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }

            // The cut dialog comes last. On OK, saC_Dic is replaced by the chosen entries only,
            // and GetCrimpType and CRIMP_MH_Analist read it afterwards.
            if (saC_Dic.Count > 0)
            {
                Mh_AutoCrimpSelectForm f = new Mh_AutoCrimpSelectForm(saC_Dic, _sldSealCrimp);
                f.ShowDialog();
                if (f.DialogResult.Equals(DialogResult.OK))
                {
                    saC_Dic = new Dictionary<string, semiAutoCutMap>();
                    foreach (var cMap in f.selectedCutMap)
                    {
                        saC_Dic.Add(cMap.Key, cMap.Value);
                    }
                }
                else if (f.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }


            #endregion

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("가공 원수산출");

            IList<STUserLevel> userList = HarnessAppSettings.ManHourManagerDB.Items<STUserLevel>();
            string address = HarnessAppSettings.ManHourManagerAddress;
            // Results go to a separate man-hour database at this address.
            MongoRepository<MH_Result_Crimp> rsDB = new MongoRepository<MH_Result_Crimp>(address);

            // The date is stored as text in a fixed pattern. The selection dictionaries stored
            // here are the final ones after the dialogs.
            result_DataPool = new MH_Result_DataPool("Crimp")
            {
                placeName = _MHData[0].PlaceName,
                UserNm = m_User.UserNm,
                Date = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                saC_Dic = saC_Dic,
                saD_Dic = saD_Dic,
                saM_Dic = saM_Dic,
                saS_Dic = saS_Dic
            };

            ScreenCnt = 0;
            #region Mh_Result 생성
            // The per-part maps are rebuilt on each pass. A part's results depend on other parts
            // only through the chosen groups, saC_Dic and the shared terminal hit-count map.
            foreach (MH_PartList_Crimp ptn in _MHData)
            {
                SplashScreenManager.Default.SetWaitFormDescription("가공 원수 산출...(" + ScreenCnt + "/" + maxCnt + ")");
                if (subDataPoolList.All(ps => !ps.ManufacturingPartNumber.Equals(ptn.PartNumber) || !ps.RevisionId.Equals(ptn.RevId)))
                    continue;
                var subData = subDataPoolList.First(ps => ps.ManufacturingPartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId));
                // The lamp connector list must be set before CRIMP_MH_Analist, because
                // GetCrimpType reads it for every wire.
                LampConnList = GetLampConnList(subData.SubList);
                Dictionary<string, UPH_info> resultMH = CRIMP_MH_Analist(subData, ptn.Plan_D);
                
                MH_Result_Crimp rs = new MH_Result_Crimp
                {
                    PlantName = ptn.PlaceName,
                    Project = ptn.Project,
                    Item = ptn.Item,
                    PartNumber = ptn.PartNumber,
                    Plan_Y = ptn.Plan_Y,
                    Plan_M = ptn.Plan_M,
                    Plan_D = ptn.Plan_D,
                    OfficeDay = _MHData[0].OfficeDay,
                    OfficeHour = _MHData[0].OfficeHour,
                    ResultMH = resultMH
                };
                // Keyed by the result's Id, so the summary can point back to each saved record.
                result_DataPool.PartListDic.Add(rs.Id, rs.Project + "|" + rs.Item + "|" + rs.PartNumber);
                
                // Each part's result is written as soon as it is produced, inside the loop.
                rsDB.Update(rs);
                ResultMH.Add(rs);
                ScreenCnt++;
            }
            #endregion
            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Reads the whole-library parts, wires, cavity seals and connector housings once per run;
        /// from the housings it keeps only the earth housing numbers.
        /// </summary>
        private void GetLibrary()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("가공 조건 분석");
            SplashScreenManager.Default.SetWaitFormDescription("Library 읽는 중...");

            //전체품번라이브러리
            LibAllMaterial = Helper.SearchInternalNumberHelper.GetBasePartByAllLibrary();
            LibWire = HarnessAppSettings.PartDB.Parts<GeneralWire>();
            LibCavitySeal = HarnessAppSettings.PartDB.Parts<CavitySeal>();

            // Crimp 라이브러리
            IList<ConnectorHousing> lib_connHousing = HarnessAppSettings.PartDB.Parts<ConnectorHousing>();
            LibEarthList = new List<string>();
            // Equals is case-sensitive, so only a sub type of exactly "Earth" counts.
            foreach (ConnectorHousing lc in lib_connHousing.Where(lc => lc.SubType.Equals("Earth")))
            {
                LibEarthList.Add(lc.InternalNumber);
            }

            SplashScreenManager.CloseForm();
        }

        #region Crimp 가공MH

        /// <summary>
        /// Crimp MH분석
        /// </summary>
        /// <param name="plan_d"></param>
        /// <param name="ptnSubData"></param>
        /// <returns></returns>
        private Dictionary<String, UPH_info> CRIMP_MH_Analist(MFGSubDataPool ptnSubData, int plan_d)
        {
            // Returns circuit number to counters for every wire of the part; Add throws if two
            // wires share a circuit number. The map builders run in a fixed order: joint types
            // first, which also fill jointCrimpMap; then shield counts, which also reset
            // shieldCoreList; then shield tubes; then twists, which exclude shield ids; then
            // ferrites, which spread along twists; and last USM flags, which read the joint types.
            var analysisResult = new Dictionary<string, UPH_info>();
            wireJointMap = GetJointTypeMap(ptnSubData.SubList);
            shieldMap = GetShieldMap(ptnSubData.SubList);
            GetShieldTubeMap(ptnSubData.SubList);
            twistMap = GetTwistMap(ptnSubData.SubList, shieldMap);
            ferriteMap = GetFerriteMap(ptnSubData.SubList, twistMap);
            usmMap = GetUsmMap(wireJointMap, ptnSubData.SubList);
            // Maps each circuit of this part to a copy of its chosen seal group's seals and
            // selection flags.
            var saS_PtnMap = GetSemiAutoSealPtn(ptnSubData.PartNumber);
            // Shared by every wire of this part, so each twist group is counted once.
            List<string> containsTwist = new List<string>();
            // True when the part number contains "917". GetSemiAutoCrimp then counts every plain
            // terminal end as a small-wire operation.
            bool isABAG = ptnSubData.PartNumber.Contains("917");
            foreach (WireSubRecordDX sub in ptnSubData.SubList)
            {
                UPH_info crimpMH = new UPH_info();
                // Decides for each end whether the wire is auto-cut and auto-crimped, whether it
                // is sealed or doubled, and which parts sit on it.
                CrimpWireType wcType = GetCrimpType(sub, saS_PtnMap, ptnSubData.PartNumber);

                if (wcType.isAutoCutting) //SQ가 0.5이하인 경우
                {
                    if (saC_Dic.ContainsKey(sub.cir_no)) // 반자동 재단에 CIR_NO가 추가된 경우
                    {
                        // A wire chosen in the cut dialog gets only this count from the automatic
                        // section, whatever its ends are.
                        crimpMH.CrimpNormalMdps++;
                    }
                    else if (wcType.CrimpLeft.isAutoCrimp && wcType.CrimpRight.isAutoCrimp) // 양단 자동 압착 처리 시
                    {
                        // The four tests in this branch are independent, so one wire can add to
                        // more than one counter. For example, a wire sealed on the left with a
                        // DOUBLE joint on the right adds one to CrimpSealSideNormal and one to
                        // CrimpDoubleDuplex. Each counter has an Ms variant that is used instead
                        // when the wire belongs to a chosen M-strip group.
                        if (wcType.CrimpLeft.wireSeal && wcType.CrimpRight.wireSeal) // 양단 실링 작업 시
                        {
                            if (wcType.isMStripAuto)
                                crimpMH.CrimpSealDuplexMs++;
                            if (!wcType.isMStripAuto)
                                crimpMH.CrimpSealDuplex++;
                        }
                        else if (wcType.CrimpLeft.wireSeal || wcType.CrimpRight.wireSeal) //좌측 또는 우측 실링 작업 시
                        {
                            if (wcType.isMStripAuto)
                                crimpMH.CrimpSealSideNormalMs++;
                            if (!wcType.isMStripAuto)
                                crimpMH.CrimpSealSideNormal++;
                        }

                        if (wcType.CrimpLeft.joinType.Equals("DOUBLE") || wcType.CrimpRight.joinType.Equals("DOUBLE")) //좌측 또는 우측 쌍압착 작업 시
                        {
                            if (wcType.isMStripAuto)
                                crimpMH.CrimpDoubleDuplexMs++;
                            if (!wcType.isMStripAuto)
                                crimpMH.CrimpDoubleDuplex++;
                        }

                        // Counted as plain both-end work only when neither end is sealed and
                        // neither end has a joint type.
                        if (!wcType.CrimpLeft.wireSeal && !wcType.CrimpRight.wireSeal && string.IsNullOrEmpty(wcType.CrimpLeft.joinType) && string.IsNullOrEmpty(wcType.CrimpRight.joinType)) // 양단 단말 작업 시
                        {
                            if (wcType.isMStripAuto)
                                crimpMH.CrimpNormalDuplexMs++;
                            if (!wcType.isMStripAuto)
                                crimpMH.CrimpNormalDuplex++;
                        }
                    }
                    else if (wcType.CrimpLeft.isAutoCrimp) // 좌측 측 자동 압착 처리 시
                    {
                        // 좌우 SEAL 체크
                        if (wcType.CrimpLeft.wireSeal)
                        {
                            // In this branch the right end is not auto-crimped, so a sealed left
                            // end adds to CrimpSealSideNone.
                            if (wcType.CrimpRight.isAutoCrimp)
                            {
                                if (wcType.isMStripAuto)
                                    crimpMH.CrimpSealSideNormalMs++;
                                if (!wcType.isMStripAuto)
                                    crimpMH.CrimpSealSideNormal++;

                            }
                            else
                            {
                                if (wcType.isMStripAuto)
                                    crimpMH.CrimpSealSideNoneMs++;
                                if (!wcType.isMStripAuto)
                                    crimpMH.CrimpSealSideNone++;
                            }
                        }
                        // 좌우 쌍압착 체크
                        if (wcType.CrimpLeft.joinType.Equals("DOUBLE"))
                        {
                            if (wcType.isMStripAuto)
                                crimpMH.CrimpDoubleSideMs++;
                            if (!wcType.isMStripAuto)
                                crimpMH.CrimpDoubleSide++;
                        }
                        // A plain left end counts as a double side when the hand-crimped right end
                        // belongs to a chosen double pair; otherwise it counts as a normal side.
                        if (!wcType.CrimpLeft.wireSeal && string.IsNullOrEmpty(wcType.CrimpLeft.joinType)) // 단말 작업 시
                        {
                            if (wcType.CrimpRight.joinType.Equals("DOUBLE") && wcType.CrimpRight.isDoubleAuto)
                            {
                                if (wcType.isMStripAuto)
                                    crimpMH.CrimpDoubleSideMs++;
                                if (!wcType.isMStripAuto)
                                    crimpMH.CrimpDoubleSide++;
                            }
                            else
                            {
                                if (wcType.isMStripAuto)
                                    crimpMH.CrimpNormalSideMs++;
                                if (!wcType.isMStripAuto)
                                    crimpMH.CrimpNormalSide++;
                            }
                        }
                    }
                    else if (wcType.CrimpRight.isAutoCrimp) // 우측 측 자동 압착 처리 시
                    {
                        // 좌우 SEAL 체크
                        if (wcType.CrimpRight.wireSeal)
                        {
                            // Mirror of the left-only case, reached when only the right end is
                            // auto-crimped.
                            if (wcType.CrimpLeft.isAutoCrimp)
                            {
                                if (wcType.isMStripAuto)
                                    crimpMH.CrimpSealSideNormalMs++;
                                if (!wcType.isMStripAuto)
                                    crimpMH.CrimpSealSideNormal++;
                            }
                            else
                            {
                                if (wcType.isMStripAuto)
                                    crimpMH.CrimpSealSideNoneMs++;
                                if (!wcType.isMStripAuto)
                                    crimpMH.CrimpSealSideNone++;
                            }
                        }
                        // 좌우 쌍압착 체크
                        if (wcType.CrimpRight.joinType.Equals("DOUBLE"))
                        {
                            if (wcType.isMStripAuto)
                                crimpMH.CrimpDoubleSideMs++;
                            if (!wcType.isMStripAuto)
                                crimpMH.CrimpDoubleSide++;
                        }
                        if (!wcType.CrimpRight.wireSeal && string.IsNullOrEmpty(wcType.CrimpRight.joinType)) // 단말 작업 시
                        {
                            if (wcType.CrimpLeft.joinType.Equals("DOUBLE") && wcType.CrimpLeft.isDoubleAuto)
                            {
                                if (wcType.isMStripAuto)
                                    crimpMH.CrimpDoubleSideMs++;
                                if (!wcType.isMStripAuto)
                                    crimpMH.CrimpDoubleSide++;
                            }
                            else
                            {
                                if (wcType.isMStripAuto)
                                    crimpMH.CrimpNormalSideMs++;
                                if (!wcType.isMStripAuto)
                                    crimpMH.CrimpNormalSide++;
                            }
                        }
                    }
                    else // 단말 처리만 해야하는 경우
                    {
                        // Neither end is auto-crimped here. A wire with either end in a chosen
                        // double pair counts as a double side, and any other wire as a normal
                        // none.
                        if (wcType.CrimpLeft.isDoubleAuto || wcType.CrimpRight.isDoubleAuto)
                        {
                            if (wcType.isMStripAuto)
                                crimpMH.CrimpDoubleSideMs++;
                            if (!wcType.isMStripAuto)
                                crimpMH.CrimpDoubleSide++;
                        }
                        else
                        {
                            if (wcType.isMStripAuto)
                                crimpMH.CrimpNormalNoneMs++;
                            if (!wcType.isMStripAuto)
                                crimpMH.CrimpNormalNone++;
                        }
                    }
                }
                else // 반자동 재단
                {

                    #region 반자동 커트 MH 산출

                    // For a hand-cut wire, the name "TBC" or the color "Si" counts as a special
                    // lead wire. Otherwise a wire with sq at or above _autoH falls into one of
                    // three sq bands: for example, sq 10 is not below 8.01 but is below 25.01, so
                    // it adds to SpecialCut_081_250. Wires below _autoH get no special cut count.
                    if (sub.w_name.Equals("TBC") || sub.color.Equals("Si"))
                    {
                        crimpMH.SpecialCutBattLeadWire++;
                    }
                    else
                    {
                        if (wcType.wireSQ >= _autoH)
                        {
                            if (wcType.wireSQ < 8.01)
                            {
                                crimpMH.SpecialCut_050_080++;
                            }
                            else if (wcType.wireSQ < 25.01)
                            {
                                crimpMH.SpecialCut_081_250++;
                            }
                            else
                            {
                                crimpMH.SpecialCut_251_600++;
                            }
                        }
                    }

                    // 쉴드 전선인 경우
                    if (isShieldWire(sub.tw))
                    {
                        // Shield wires, both cores and "#" dummies, get their own counts from
                        // analyShieldWire.
                        analyShieldWire(sub, wcType, crimpMH, plan_d, ptnSubData.PartNumber);
                    }
                    // Twist 전선인 경우
                    if (wcType.isAVP_Twist)
                        crimpMH.SpecialCutTwistLeadWire++;
                    // A wire whose code contains "WTW" adds one twist lead wire and two twist
                    // strips.
                    if (wcType.isAVP_Twist)
                        crimpMH.BCrimpTwistStrip += 2;
                    // A "#" dummy adds two to each of the shield pull, first taping and shield cut
                    // counters.
                    if (sub.cir_no.Contains("#"))
                    {
                        crimpMH.BCrimpShieldPull += 2;
                        crimpMH.BCrimpShield1StTaping += 2;
                        crimpMH.BCrimpShieldCut += 2;
                    }


                    #endregion
                }

                #region 반자동 압착
                // 램프커넥터인경우
                if (wcType.CrimpLeft.isLampConn)
                {
                    // A lamp end counts a PVC tube once, or twice with resin, and a seal once.
                    // Housing and semi-auto lamp each count once for every lamp end. Lamp ends
                    // skip the tube, sleeve, bracket, grommet and cover counts below.
                    if (wcType.CrimpLeft.pvcTube)
                    {
                        crimpMH.BCrimpLampPVC++;
                        if (wcType.CrimpLeft.resin)
                            crimpMH.BCrimpLampPVC++;
                    }

                    if (wcType.CrimpLeft.wireSeal) crimpMH.BCrimpLampSeal++;
                    crimpMH.BCrimpLampHousing++;
                    crimpMH.SemiAutoLamp++;
                }
                else
                {
                    // 좌측 수축튜브 처리
                    if (wcType.CrimpLeft.shirinkTube) // 수축튜브가 있는 경우
                    {
                        // With a shrink tube, a shield member or an end on a SHIELD joint counts
                        // as a shield tube unless the wire is a "#" dummy. A plain wire away from
                        // SHIELD joints counts as a plain tube. Resin doubles either count, and a
                        // dummy on a shield joint adds to neither.
                        if ((isShieldWire(sub.tw) || wcType.CrimpLeft.joinType.Equals("SHIELD")) && !sub.cir_no.Contains("#"))
                        {
                            crimpMH.BCrimpStubeShield++;
                            if (wcType.CrimpLeft.resin)
                                crimpMH.BCrimpStubeShield++;
                        }

                        if (!isShieldWire(sub.tw) && !wcType.CrimpLeft.joinType.Equals("SHIELD"))
                        {
                            crimpMH.BCrimpStube++;
                            if (wcType.CrimpLeft.resin)
                                crimpMH.BCrimpStube++;
                        }
                    }
                    else
                    {
                        // Without a shrink tube, resin alone still adds one tube count, shield or
                        // plain depending on the wire's group.
                        if (wcType.CrimpLeft.resin)
                        {
                            if (isShieldWire(sub.tw))
                                crimpMH.BCrimpStubeShield++;
                            else
                                crimpMH.BCrimpStube++;
                        }
                    }

                    // pvc 튜브 처리
                    if (wcType.CrimpLeft.pvcTube)
                    {
                        // A PVC tube counts once, or twice with resin.
                        crimpMH.BCrimpPVC++;
                        if (wcType.CrimpLeft.resin)
                            crimpMH.BCrimpPVC++;
                    }

                    // Each kind of attached part counts once per end.
                    if (wcType.CrimpLeft.sleev) crimpMH.BCrimpSleev++;
                    if (wcType.CrimpLeft.bracket) crimpMH.BCrimpBracket++;
                    if (wcType.CrimpLeft.grommet) crimpMH.BCrimpGrommet++;
                    if (wcType.CrimpLeft.lever) crimpMH.BCrimpRubberCover++;
                }

                // 우측 램프커넥터인경우
                if (wcType.CrimpRight.isLampConn)
                {
                    // Right-end mirror of the lamp connector counts above.
                    if (wcType.CrimpRight.pvcTube)
                    {
                        crimpMH.BCrimpLampPVC++;
                        if (wcType.CrimpRight.resin)
                            crimpMH.BCrimpLampPVC++;
                    }

                    if (wcType.CrimpRight.wireSeal) crimpMH.BCrimpLampSeal++;
                    crimpMH.BCrimpLampHousing++;
                    crimpMH.SemiAutoLamp++;
                }
                else
                {
                    // 우측 수축튜브 처리
                    if (wcType.CrimpRight.shirinkTube) // 수축튜브가 있는 경우
                    {
                        // Right-end mirror of the shrink tube counts above, with the same
                        // exclusion of "#" dummies.
                        if ((isShieldWire(sub.tw) || wcType.CrimpRight.joinType.Equals("SHIELD")) && !sub.cir_no.Contains("#"))
                        {
                            crimpMH.BCrimpStubeShield++;
                            if (wcType.CrimpRight.resin)
                                crimpMH.BCrimpStubeShield++;
                        }

                        if (!isShieldWire(sub.tw) && !wcType.CrimpRight.joinType.Equals("SHIELD"))
                        {
                            crimpMH.BCrimpStube++;
                            if (wcType.CrimpRight.resin)
                                crimpMH.BCrimpStube++;
                        }
                    }
                    else
                    {
                        if (wcType.CrimpRight.resin)
                        {
                            if (isShieldWire(sub.tw))
                                crimpMH.BCrimpStubeShield++;
                            else
                                crimpMH.BCrimpStube++;
                        }
                    }

                    // pvc 튜브 처리
                    if (wcType.CrimpRight.pvcTube)
                    {
                        crimpMH.BCrimpPVC++;
                        if (wcType.CrimpRight.resin)
                            crimpMH.BCrimpPVC++;
                    }

                    if (wcType.CrimpRight.sleev) crimpMH.BCrimpSleev++;
                    if (wcType.CrimpRight.bracket) crimpMH.BCrimpBracket++;
                    if (wcType.CrimpRight.grommet) crimpMH.BCrimpGrommet++;
                    if (wcType.CrimpRight.lever) crimpMH.BCrimpRubberCover++;
                }

                // 페라이트 처리
                if (ferriteMap.ContainsKey(sub.cir_no)) crimpMH.BCrimpInsulator++;

                // 차폐단말 처리
                if (wcType.isMStrip)
                {
                    // An M-strip wire with a lamp end counts one lamp joint. Otherwise, unless the
                    // wire is in a chosen M-strip group, it adds one strip for each M point that
                    // is set: m1 3, m2 7, m3 0 and m4 0 add two.
                    if (wcType.CrimpLeft.isLampConn || wcType.CrimpRight.isLampConn)
                    {
                        crimpMH.SemiAutoLampSJoint++;
                    }
                    else
                    {
                        if (!wcType.isMStripAuto)
                        {
                            if (sub.m1 > 0)
                                crimpMH.BCrimpMJointStrip++;
                            if (sub.m2 > 0)
                                crimpMH.BCrimpMJointStrip++;
                            if (sub.m3 > 0)
                                crimpMH.BCrimpMJointStrip++;
                            if (sub.m4 > 0)
                                crimpMH.BCrimpMJointStrip++;
                        }
                    }
                }

                // Semi-auto crimp counts are added for each end that is not auto-crimped, and for
                // both ends of a wire chosen in the cut dialog. The s and t passed are that end's
                // splice and double joint numbers.
                if (!wcType.CrimpLeft.isAutoCrimp || saC_Dic.ContainsKey(sub.cir_no))
                    GetSemiAutoCrimp(wcType.CrimpLeft, crimpMH, sub, sub.sl, sub.tl, wcType.wireSQ, isABAG);
                if (!wcType.CrimpRight.isAutoCrimp || saC_Dic.ContainsKey(sub.cir_no))
                    GetSemiAutoCrimp(wcType.CrimpRight, crimpMH, sub, sub.sr, sub.tr, wcType.wireSQ, isABAG);

                // usm 관련 처리
                if (sub.ftml.Equals("USM"))
                {
                    // The USM joint is looked up by the end's splice number. A joint reached from
                    // both a left and a right splice counts as duplex; otherwise it counts as one
                    // side.
                    if (usmMap[sub.sl])
                        crimpMH.SemiAutoUsmDuplex++;
                    if (!usmMap[sub.sl])
                        crimpMH.SemiAutoUsmSide++;
                }
                if (sub.ttml.Equals("USM"))
                {
                    if (usmMap[sub.sr])
                        crimpMH.SemiAutoUsmDuplex++;
                    if (!usmMap[sub.sr])
                        crimpMH.SemiAutoUsmSide++;
                }

                #endregion

                #region 반자동 실러 & 수축튜브 산출
                // 좌측 조인트 테이핑
                if (wcType.CrimpLeft.jointTape)
                {
                    // Joint or shield taping grows by the terminal's barrel size of 0, 1 or 2 from
                    // GetTmlBarrelSize.
                    var tmlBarrelSize = GetTmlBarrelSize(sub.ftml);
                    if (wcType.CrimpLeft.joinType.Equals("JOINT"))
                        crimpMH.EndingSJointTaping += tmlBarrelSize;
                    if (wcType.CrimpLeft.joinType.Equals("SHIELD"))
                        crimpMH.EndingShieldTaping += tmlBarrelSize;

                }
                // 우측 조인트 테이핑
                if (wcType.CrimpRight.jointTape)
                {
                    var tmlBarrelSize = GetTmlBarrelSize(sub.ttml);
                    if (wcType.CrimpRight.joinType.Equals("JOINT"))
                        crimpMH.EndingSJointTaping += tmlBarrelSize;
                    if (wcType.CrimpRight.joinType.Equals("SHIELD"))
                        crimpMH.EndingShieldTaping += tmlBarrelSize;

                }
                // 좌측 수축튜브 산출
                if (wcType.CrimpLeft.shirinkTube)
                {
                    // A shrink tube end can add several ending counts: one for a SHIELD joint, one
                    // for a JOINT or USM joint, and one for a lamp connector. It then adds at most
                    // one of heavy wire (sq above 8), ring terminal on an earth end, or "#" dummy,
                    // tried in that order.
                    if (wcType.CrimpLeft.joinType.Equals("SHIELD")) crimpMH.EndingSTubeShield++;
                    if (wcType.CrimpLeft.joinType.Equals("JOINT") || wcType.CrimpLeft.joinType.Equals("USM"))
                        crimpMH.EndingSTubeJoint++;
                    if (wcType.CrimpLeft.isLampConn) // 램프커넥션
                        crimpMH.EndingSTubeSmall++;
                    if (sub.sq > 8)
                        crimpMH.EndingSTubeHev++;
                    else if (wcType.CrimpLeft.isEarth)
                        crimpMH.EndingSTubeRingTml++;
                    else if (sub.cir_no.Contains("#"))
                        crimpMH.EndingSTubeShield++;
                }
                // 우측 수축튜브 산출
                if (wcType.CrimpRight.shirinkTube)
                {
                    if (wcType.CrimpRight.joinType.Equals("SHIELD")) crimpMH.EndingSTubeShield++;
                    if (wcType.CrimpRight.joinType.Equals("JOINT") || wcType.CrimpRight.joinType.Equals("USM"))
                        crimpMH.EndingSTubeJoint++;
                    if (wcType.CrimpRight.isLampConn) // 램프커넥션
                        crimpMH.EndingSTubeSmall++;
                    if (sub.sq > 8)
                        crimpMH.EndingSTubeHev++;
                    else if (wcType.CrimpRight.isEarth)
                        crimpMH.EndingSTubeRingTml++;
                    else if (sub.cir_no.Contains("#"))
                        crimpMH.EndingSTubeShield++;
                }
                // Resin on an end adds one more ending tube, counted as shield or joint depending
                // on whether the wire belongs to a shield group.
                if (wcType.CrimpLeft.resin)
                {
                    if (isShieldWire(sub.tw))
                        crimpMH.EndingSTubeShield++;
                    else
                        crimpMH.EndingSTubeJoint++;
                }
                if (wcType.CrimpRight.resin)
                {
                    if (isShieldWire(sub.tw))
                        crimpMH.EndingSTubeShield++;
                    else
                        crimpMH.EndingSTubeJoint++;
                }

                // Twist members go through analyTwist; the twist counters are added once per twist
                // id, and spot taping is checked on every member.
                if (isTwistWire(sub.tw)) //Twist 전선인경우
                {
                    analyTwist(sub, crimpMH, containsTwist);
                }
                #endregion

                #region 특정 검사 대상 산출


                // Every wire gets a gate check except shield cores and wires whose names contain
                // "PRET", "XXXX" or "ZZZZ".
                if (!shieldCoreList.Contains(sub.cir_no) && !sub.w_name.Contains("PRET") && !sub.w_name.Contains("XXXX") && !sub.w_name.Contains("ZZZZ"))
                    crimpMH.Check_Gate++;

                if (sub.cir_no.Contains("#"))
                {
                    
                    // For a "#" dummy, each end whose splice joint carries a shrink tube adds a
                    // water withstand-voltage check.
                    if (sub.sl > 0 && jointCrimpMap[sub.sl].shirinkTube)
                        crimpMH.Check_WithStandVolWater++;
                    

                    if (sub.sr > 0 && jointCrimpMap[sub.sr].shirinkTube)
                        crimpMH.Check_WithStandVolWater++;
                    
                    
                    if(!(sub.sl != 0 && sub.sr != 0 && jointCrimpMap[sub.sl].shirinkTube) || !jointCrimpMap[sub.sr].shirinkTube)
                         crimpMH.Check_WithStandVol++;
                }

                // A wire with any ring terminal tube count also gets a ring terminal air check.
                if (crimpMH.EndingSTubeRingTml > 0)
                    crimpMH.Check_RingTmlAirCheck++;
                #endregion

                analysisResult.Add(sub.cir_no, crimpMH);
            }

            return analysisResult;
        }

        /// <summary>
        /// Adds the semi-automatic crimp counts for one end. A sealed end of a wire outside any
        /// shield group counts a seal in one of two sq bands plus one BCrimpSeal; shield wires get
        /// their seal counts in analyShieldWire instead. Terminal work is counted only when the end
        /// has a terminal code that does not start with "AA".
        /// </summary>
        private void GetSemiAutoCrimp(CrimpMap crimpMap, UPH_info crimpMH, WireSubRecordDX sub, int s, int t, double wireSQ, bool isABAG)
        {
            if (crimpMap.wireSeal && !shieldMap.ContainsKey(sub.tw)) // 실링 작업 시
            {
                if (wireSQ <= 5) crimpMH.SemiAutoSeal_050_Under++; //0.5 sq 이하인경우
                if (wireSQ > 5) crimpMH.SemiAutoSeal_051_Over++; //0.5 sq 이상인경우
                crimpMH.BCrimpSeal++;
            }
            if (crimpMap.terminal)
            {
                if (crimpMap.isLampConn)
                {
                    //램프 커넥터 인경우
                }
                else if (crimpMap.joinType.Equals("SHIELD") && crimpMap.terminal)
                {
                    // SHIELD joints are banded by the joint's summed sq from jointCrimpMap, looked
                    // up by the splice number s.
                    if (jointCrimpMap[s].sumOfSQ <= 5) crimpMH.SemiAutoShield_050_Under++; //0.5 sq 이하인경우
                    if (jointCrimpMap[s].sumOfSQ > 5) crimpMH.SemiAutoShield_051_080++; //0.5 sq 이상인경우
                }

                // From here only one case applies. Shield members are skipped, JOINT ends use the
                // joint's summed sq, hand-crimped DOUBLE ends use the summed sq of double joint t,
                // and plain ends use the wire's own sq.
                if (isShieldWire(sub.tw)) //실드더미는 별도 작업
                {
                }
                else if (crimpMap.joinType.Equals("JOINT")) //조인트 커넥터 인경우
                {
                    if (jointCrimpMap[s].sumOfSQ <= 5) crimpMH.SemiAutoSJoint_050_Under++; //0.5 sq 이하인경우
                    if (jointCrimpMap[s].sumOfSQ > 5) crimpMH.SemiAutoSJoint_051_080++; //0.5 sq 이상인경우
                }
                else if (!crimpMap.isDoubleAuto && crimpMap.joinType.Equals("DOUBLE")) // 쌍압착인 경우
                {
                    // Banded by the pair's summed sq. For example, two wires of sq 6 give 12,
                    // which is above 9.9 and at most 20, so SemiAuto_100_200 is counted.
                    if (jointCrimpMap[t].sumOfSQ <= 5) crimpMH.SemiAutoDouble_050_Under++; //0.5 sq 이하인경우
                    else if (jointCrimpMap[t].sumOfSQ <= 8) crimpMH.SemiAutoDouble_051_Over++; //0.5 sq 초과 ~ 0.8 sq 이내인경우
                    else if (jointCrimpMap[t].sumOfSQ <= 9.9) crimpMH.SemiAuto_081_099++; //0.8 sq 초과 ~ 0.99 sq 이내인경우
                    else if (jointCrimpMap[t].sumOfSQ <= 20) crimpMH.SemiAuto_100_200++; //1.0 sq 초과 ~ 2.00 sq 이내인경우
                    else if (jointCrimpMap[t].sumOfSQ <= 40) crimpMH.SemiAuto_201_400++; //2.0 sq 초과 ~ 4.00 sq 이내인경우
                    else crimpMH.SemiAuto_401_Over++; //4.0 sq 초과
                }
                else if (!crimpMap.joinType.Equals("USM")) // USM 인 경우는 별도 작업
                {
                    // 단말처리 하여야하는 경우로 SIZE가 크면서, 실드전선처리하는 경우가 아닌 경우
                    if (s + t == 0 && !crimpMap.wireSeal)
                    {
                        // A plain end with no joint and no seal counts as a small wire when sq is
                        // below 0.3, when the to-terminal code starts with "AA", or when isABAG is
                        // set; otherwise it goes by sq band, so sq 7 adds to SemiAuto_051_080. The
                        // "AA" test reads ttml for both ends.
                        if ((sub.sq < 0.3 || (!string.IsNullOrEmpty(sub.ttml) && sub.ttml.Substring(0, 2).Equals("AA"))) || isABAG) crimpMH.SemiAutoSmallWire++; //0.3SQ 이하거나 TML 코드가 AA 인 경우
                        else if (sub.sq <= 5) crimpMH.SemiAuto_050_Under++; //0.5 sq 이하인경우
                        else if (sub.sq <= 8) crimpMH.SemiAuto_051_080++; //0.5 sq 초과 ~ 0.8 sq 이내인경우
                        else if (sub.sq < 10) crimpMH.SemiAuto_081_099++; //0.8 sq 초과 ~ 0.99 sq 이내인경우
                        else if (sub.sq <= 20) crimpMH.SemiAuto_100_200++; //1.0 sq 초과 ~ 2.00 sq 이내인경우
                        else if (sub.sq <= 40) crimpMH.SemiAuto_201_400++; //2.0 sq 초과 ~ 4.00 sq 이내인경우
                        else crimpMH.SemiAuto_401_Over++; //4.0 sq 초과
                    }

                }
            }
        }

        /// <summary>
        /// Reads the fourth and fifth characters of the terminal code as a number: above 55 gives
        /// 2, otherwise 1. For example, "60" there gives 2 and "40" gives 1. A null or empty code
        /// gives 0, and a code that is too short or not numeric at that spot gives 2.
        /// </summary>
        private int GetTmlBarrelSize(string p)
        {
            try
            {
                int i = Convert.ToInt32(p.Substring(3, 2));
                return i > 55 ? 2 : 1;
            }
            catch
            {
                if (string.IsNullOrEmpty(p)) return 0;
                return 2;
            }
        }

        private List<string> GetLampConnList(List<WireSubRecordDX> sublist)
        {
            // Also assigns the field, and the caller stores the return value in the same field.
            LampConnList = new List<string>();

            foreach (WireSubRecordDX sub in sublist)
            {
                // An end's connector location is a lamp location when one of its part codes equals
                // that end's connector id. Only fpc, fpc1 and fpc2, or tpc, tpc1 and tpc2, are
                // compared, and each location is listed once.
                if (!string.IsNullOrEmpty(sub.fpc) && sub.fpc == sub.l_c_id)
                    if (!LampConnList.Contains(sub.l_c_loc)) LampConnList.Add(sub.l_c_loc);
                if (!string.IsNullOrEmpty(sub.fpc1) && sub.fpc1 == sub.l_c_id)
                    if (!LampConnList.Contains(sub.l_c_loc)) LampConnList.Add(sub.l_c_loc);
                if (!string.IsNullOrEmpty(sub.fpc2) && sub.fpc2 == sub.l_c_id)
                    if (!LampConnList.Contains(sub.l_c_loc)) LampConnList.Add(sub.l_c_loc);
                if (!string.IsNullOrEmpty(sub.tpc) && sub.tpc == sub.r_c_id)
                    if (!LampConnList.Contains(sub.r_c_loc)) LampConnList.Add(sub.r_c_loc);
                if (!string.IsNullOrEmpty(sub.tpc1) && sub.tpc1 == sub.r_c_id)
                    if (!LampConnList.Contains(sub.r_c_loc)) LampConnList.Add(sub.r_c_loc);
                if (!string.IsNullOrEmpty(sub.tpc2) && sub.tpc2 == sub.r_c_id)
                    if (!LampConnList.Contains(sub.r_c_loc)) LampConnList.Add(sub.r_c_loc);
            }

            return LampConnList;
        }

        private CrimpWireType GetCrimpType(WireSubRecordDX sub, Dictionary<string, semiAutoSealMap> semiAutoSealMap, string partNo)
        {
            // Each end starts from the CrimpWireType defaults. Most steps below only clear
            // isAutoCrimp; the double crimp step alone can set it back to true, and the later
            // special-part and ferrite steps can clear it again. For example, a sq 6 wire not
            // chosen for cutting loses auto crimp on both ends, an end in a chosen double pair
            // regains it, and a bracket on that end clears it again.
            var result = new CrimpWireType();
            List<string> matList = new List<string>();
            int jNo = 0;
            result.wireSQ = sub.sq;
            // A wire counts as M-strip when its first M point is set.
            result.isMStrip = sub.m1 > 0;
            result.isTwist = twistMap.ContainsKey(sub.tw);
            result.isAVP_Twist = sub.w_code.Contains("WTW");
            // Set for any wire in a shield group, dummy included.
            result.isSheidlCore = shieldMap.ContainsKey(sub.tw);

            // *2016/11/28 자동 커팅 제외 항목 추가
            // - 커넥터명에 "XXX"가 존재 시 반자동 재단으로 체크 되면서 MH 생성
            // - 커넥터명에 "ZZZ"가 존재 시 반자동 재단으로 체크 되면서 MH 생성
            // - 전선명에 "XTW01" 존재 시 반자동 재단으로 체크 되면서 MH 생성 (Wire_Code가 WTW*** 면)
            // - 배선경로(Route Point) 중 Shield Dummy 가 존재 시 반자동 재단으로 체크 되면서 MH 생성
            // - 전선명에 "PRET"이 존재하는 경우 반자동 재단으로 체크 되면서 MH 생성
            // - SQ 0.5(19AWG) 초과일 경우 반자동 재단에 등록 되있지 않으면 반자동 재단으로 체크
            if (sub.w_name.Contains("XXX")) result.isAutoCutting = false;
            if (sub.w_name.Contains("ZZZ")) result.isAutoCutting = false;
            if (sub.w_name.Contains("PRET")) result.isAutoCutting = false;
            if (sub.w_code.Contains("WTW")) result.isAutoCutting = false;
            if (shieldMap.ContainsKey(sub.tw)) result.isAutoCutting = false;
            // A wire at or above _autoH is cut by hand unless it was chosen in the cut dialog.
            if (sub.sq >= _autoH && !saC_Dic.ContainsKey(sub.cir_no)) result.isAutoCutting = false;
            // A hand-cut wire starts out hand-crimped on both ends.
            if (!result.isAutoCutting)
            {
                result.CrimpLeft.isAutoCrimp = false;
                result.CrimpRight.isAutoCrimp = false;
            }
            // 램프 커넥터 처리
            // 자동 압착 제외
            if (LampConnList.Contains(sub.l_c_loc) && !string.IsNullOrEmpty(sub.l_c_id))
            {
                // A lamp end needs both a listed location and a non-empty connector id.
                result.CrimpLeft.isLampConn = true;
                result.CrimpLeft.isAutoCrimp = false;
            }

            if (LampConnList.Contains(sub.r_c_loc) && !string.IsNullOrEmpty(sub.r_c_id))
            {
                result.CrimpRight.isLampConn = true;
                result.CrimpRight.isAutoCrimp = false;
            }

            // An end with neither a terminal code nor a double joint has nothing to crimp
            // automatically.
            if (string.IsNullOrEmpty(sub.ftml) && sub.tl == 0) result.CrimpLeft.isAutoCrimp = false;
            if (string.IsNullOrEmpty(sub.ttml) && sub.tr == 0) result.CrimpRight.isAutoCrimp = false;

            #region 반자동 차폐단말
            // 차폐 단말 인경우 반자동 체크
            if (sub.m1 > 0)
            {
                // Every chosen group is scanned, and the flag is set when any of them lists this
                // circuit for this part.
                foreach (var autoMsDSO in saM_List)
                {
                    if (autoMsDSO.mWireList.ContainsKey(partNo))
                    {
                        if (autoMsDSO.mWireList[partNo].Contains(sub.cir_no))
                        {
                            result.isMStripAuto = true;
                        }
                        else continue;
                    }
                    else continue;
                }
            }
            #endregion

            #region 좌측 산출
            result.CrimpLeft.terminal = !string.IsNullOrEmpty(sub.ftml) && !sub.ftml.Substring(0, 2).Equals("AA");
            result.CrimpLeft.isEarth = LibEarthList.Contains(sub.l_c_id) || sub.l_c_id.Contains("EARTH");
            jNo = sub.tl + sub.sl;
            // The joint type is looked up by the sum of the double and splice numbers; when both
            // are zero, joinType keeps its default.
            if (jNo > 0) result.CrimpLeft.joinType = wireJointMap[jNo];

            matList = new List<string>();
            if (!string.IsNullOrEmpty(sub.fpc))
                matList.Add(sub.fpc);
            if (!string.IsNullOrEmpty(sub.fpc1))
                matList.Add(sub.fpc1);
            if (!string.IsNullOrEmpty(sub.fpc2))
                matList.Add(sub.fpc2);
            if (!string.IsNullOrEmpty(sub.fpc3))
                matList.Add(sub.fpc3);

            //Lib에서 SHIELD의 경우에는 열수축튜브 지우기
            if (sub.cir_no.Contains("#"))
            {
                // A "#" dummy also takes the left tube codes of every wire in its shield group, so
                // a tube on any core marks the dummy's end as tubed.
                matList.AddRange(shieldLeftTubeMap[sub.tw]);
            }

            // Each material goes into the first category it matches: cavity seal first, then by
            // library type or code fragments. Housings and "SPOT" are ignored, "ZBOND" marks
            // resin, and anything else is recorded in ErrMap.
            foreach (string mat in matList)
            {
                string type = GetMattypeByInternalNumber(mat);
                if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat)))
                    result.CrimpLeft.wireSeal = true;

                else if (type.Equals("C_SEAL_WIRE_FERRITE")) result.CrimpLeft.ferrite = true;
                else if (type.Contains("A_TUBE_PVC") || mat.Contains("UPVC") || mat.Contains("UCOT")) result.CrimpLeft.pvcTube = true;
                else if (type.Contains("C_TUBE_SHRINKABLE") || mat.Contains("HSC") || mat.Contains("HMT")) result.CrimpLeft.shirinkTube = true;
                else if (type.Contains("C_TAPE_JOINT")) result.CrimpLeft.jointTape = true;
                else if (type.Contains("A_SHEET_SLEEV")) result.CrimpLeft.sleev = true;
                else if (type.Contains("A_BRACKET")) result.CrimpLeft.bracket = true;
                else if (type.Contains("A_GROMMET_")) result.CrimpLeft.grommet = true;
                else if (type.Contains("A_COVER_") || type.Contains("A_LEVER_")) result.CrimpLeft.lever = true;
                else if (type.Contains("A_HOUSING")) continue;
                else if (mat.Contains("ZBOND")) result.CrimpLeft.resin = true;
                else if (!mat.Equals("SPOT"))
                {
                    // ErrMap keeps the first type recorded for a material.
                    if (string.IsNullOrEmpty(type)) type = "MATTYPE 미등록";
                    if (!ErrMap.ContainsKey(mat)) ErrMap.Add(mat, type);
                }
            }
            #endregion

            #region 우측 산출
            // The right end is classified the same way from ttml, r_c_id, tr + sr and the to-side
            // part codes.
            result.CrimpRight.terminal = !string.IsNullOrEmpty(sub.ttml) && !sub.ttml.Substring(0, 2).Equals("AA");
            result.CrimpRight.isEarth = LibEarthList.Contains(sub.r_c_id) || sub.r_c_id.Contains("EARTH");
            jNo = sub.tr + sub.sr;
            if (jNo > 0)
                result.CrimpRight.joinType = wireJointMap[jNo];

            matList = new List<string>();
            if (!string.IsNullOrEmpty(sub.tpc))
                matList.Add(sub.tpc);
            if (!string.IsNullOrEmpty(sub.tpc1))
                matList.Add(sub.tpc1);
            if (!string.IsNullOrEmpty(sub.tpc2))
                matList.Add(sub.tpc2);
            if (!string.IsNullOrEmpty(sub.tpc3))
                matList.Add(sub.tpc3);

            //Lib에서 SHIELD의 경우에는 열수축튜브 지우기
            if (sub.cir_no.Contains("#"))
            {
                matList.AddRange(shieldRightTubeMap[sub.tw]);
            }

            foreach (string mat in matList)
            {
                string type = GetMattypeByInternalNumber(mat);
                if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat)))
                    result.CrimpRight.wireSeal = true;

                else if (type.Equals("C_SEAL_WIRE_FERRITE")) result.CrimpRight.ferrite = true;
                else if (type.Contains("A_TUBE_PVC") || mat.Contains("UPVC") || mat.Contains("UCOT")) result.CrimpRight.pvcTube = true;
                else if (type.Contains("C_TUBE_SHRINKABLE") || mat.Contains("HSC") || mat.Contains("HMT")) result.CrimpRight.shirinkTube = true;
                else if (type.Contains("C_TAPE_JOINT")) result.CrimpRight.jointTape = true;
                else if (type.Contains("A_SHEET_SLEEV")) result.CrimpRight.sleev = true;
                else if (type.Contains("A_BRACKET")) result.CrimpRight.bracket = true;
                else if (type.Contains("A_GROMMET_")) result.CrimpRight.grommet = true;
                else if (type.Contains("A_COVER_") || type.Contains("A_LEVER_")) result.CrimpRight.lever = true;
                else if (type.Contains("A_HOUSING")) continue;
                else if (mat.Contains("ZBOND")) result.CrimpRight.resin = true;
                else if (!mat.Equals("SPOT"))
                {
                    if (string.IsNullOrEmpty(type)) type = "MATTYPE 미등록";
                    if (!ErrMap.ContainsKey(mat)) ErrMap.Add(mat, type);
                }
            }
            #endregion

            #region 특수처리 Step 1
            // An end on a splice joint, or with a PVC or shrink tube, is hand-crimped.
            if ((sub.sl > 0 || result.CrimpLeft.pvcTube) || result.CrimpLeft.shirinkTube)
                result.CrimpLeft.isAutoCrimp = false;
            if ((sub.sr > 0 || result.CrimpRight.pvcTube) || result.CrimpRight.shirinkTube)
                result.CrimpRight.isAutoCrimp = false;


            #region 반자동 실링작업
            if (semiAutoSealMap.ContainsKey(sub.cir_no))
            {
                // Applies only to wires in a chosen seal group for this part.
                if (result.CrimpLeft.wireSeal && result.CrimpRight.wireSeal)
                {
                    // The group keeps the smaller seal code on its from side, so each flag follows the end that carries that seal.
                    bool leftIsFrom = new[] { sub.fpc, sub.fpc1, sub.fpc2, sub.fpc3 }.Contains(semiAutoSealMap[sub.cir_no].fSeal);
                    if (!(leftIsFrom ? semiAutoSealMap[sub.cir_no].fsel : semiAutoSealMap[sub.cir_no].tsel))
                        result.CrimpLeft.isAutoCrimp = false;
                    if (!(leftIsFrom ? semiAutoSealMap[sub.cir_no].tsel : semiAutoSealMap[sub.cir_no].fsel))
                        result.CrimpRight.isAutoCrimp = false;
                }
                else if (result.CrimpLeft.wireSeal)
                {
                    // GetSemiAutoSeal stores a lone seal on the from side, so fsel is the flag for
                    // a single seal whichever end carries it.
                    if (!semiAutoSealMap[sub.cir_no].fsel)
                        result.CrimpLeft.isAutoCrimp = false;
                }
                else if (result.CrimpRight.wireSeal)
                {
                    if (!semiAutoSealMap[sub.cir_no].fsel)
                        result.CrimpRight.isAutoCrimp = false;
                }
            }
            #endregion

            #region 반자동 쌍압착
            // Double joints are hand-crimped, unless the joint number is in a chosen double pair
            // for this part; in that case auto crimp is switched back on and isDoubleAuto is set.
            if (sub.tl + sub.tr > 0)
            {
                if (sub.tl > 0)
                    result.CrimpLeft.isAutoCrimp = false;
                if (sub.tr > 0)
                    result.CrimpRight.isAutoCrimp = false;

                foreach (var dSMO in saD_List.Where(db => db.dPairList.ContainsKey(partNo)))
                {
                    if (sub.tl > 0 && dSMO.dPairList[partNo].Contains(sub.tl))
                    {
                        result.CrimpLeft.isDoubleAuto = true;
                        result.CrimpLeft.isAutoCrimp = true;
                        // When the group's double terminal equals this end's terminal, the left
                        // end stays automatic only if the right end is not both automatic and
                        // sealed at this point. The right end's own pair check runs afterwards and
                        // reads the updated left value.
                        if (dSMO.doubleTml.Equals(sub.ftml))
                        {
                            result.CrimpLeft.isAutoCrimp = !result.CrimpRight.isAutoCrimp || !result.CrimpRight.wireSeal;
                        }
                    }

                    if (sub.tr > 0 && dSMO.dPairList[partNo].Contains(sub.tr))
                    {
                        result.CrimpRight.isDoubleAuto = true;
                        result.CrimpRight.isAutoCrimp = true;
                        if (dSMO.doubleTml.Equals(sub.ttml))
                        {
                            result.CrimpRight.isAutoCrimp = !result.CrimpLeft.isAutoCrimp || !result.CrimpLeft.wireSeal;
                        }
                    }
                }
            }
            #endregion

            #region 특이사항 처리
            // Ferrite, bracket, sleeve, grommet and cover or lever ends are hand-crimped. Without
            // those, a PVC or shrink tube on a wire whose dim is above 500 is also hand-crimped.
            if (result.CrimpLeft.ferrite || result.CrimpLeft.bracket || result.CrimpLeft.sleev || result.CrimpLeft.grommet || result.CrimpLeft.lever)
                result.CrimpLeft.isAutoCrimp = false;
            else if ((result.CrimpLeft.pvcTube || result.CrimpLeft.shirinkTube) && sub.dim > 500)
                result.CrimpLeft.isAutoCrimp = false;

            if (result.CrimpRight.ferrite || result.CrimpRight.bracket || result.CrimpRight.sleev || result.CrimpRight.grommet || result.CrimpRight.lever)
                result.CrimpRight.isAutoCrimp = false;
            else if ((result.CrimpRight.pvcTube || result.CrimpRight.shirinkTube) && sub.dim > 500)
                result.CrimpRight.isAutoCrimp = false;

            //페라이트 관련 처리
            if (ferriteMap.ContainsKey(sub.cir_no))
            {
                // The side from ferriteMap overrides the end's own material check, so a wire
                // grouped with a ferrite wire is hand-crimped on that side too.
                if (ferriteMap[sub.cir_no].Equals("fpc")) result.CrimpLeft.isAutoCrimp = false;
                if (ferriteMap[sub.cir_no].Equals("tpc")) result.CrimpRight.isAutoCrimp = false;
            }
            #endregion

            #endregion

            return result;
        }

        private bool isShieldWire(string p)
        {
            // Null or empty ids return false before the lookup.
            if (string.IsNullOrEmpty(p)) return false;
            return shieldMap.ContainsKey(p);
        }

        private void analyShieldWire(WireSubRecordDX sub, CrimpWireType wcType, UPH_info crimpMH, int plan_d, string PartNumber)
        {
            // A core counts as multi-bundle unless its circuit is in a chosen seal group for this
            // part.
            bool IsMultiBundle = true;
            if (!sub.cir_no.Contains("#"))
            {
                foreach (var semiAutoSeal in saS_List.Where(sm => sm.cWireList.ContainsKey(PartNumber)))
                {
                    if (semiAutoSeal.cWireList[PartNumber].Contains(sub.cir_no))
                    {
                        IsMultiBundle = false;
                        break;
                    }
                }
                // Multi-bundle cores, and any core of a part whose plan reaches _sldSealCrimp, use
                // the strip-crimp counters per end. A sealed end adds to SemiAutoSealStripCrimp,
                // and an unsealed end whose terminal totals more than 1000 across all parts adds
                // to SemiAutoStripCrimp. Any other end adds one inner strip and one inner shield.
                // For example, a plan of 300 against a threshold of 500, for a core in a chosen
                // seal group, takes the other branch.
                if (plan_d >= _sldSealCrimp | IsMultiBundle)
                {
                    if (wcType.CrimpLeft.wireSeal)
                    //실링인경우
                    {
                        crimpMH.SemiAutoSealStripCrimp++;
                    }
                    else if (sldTmlHitCntMap.ContainsKey(sub.ftml) && sldTmlHitCntMap[sub.ftml] > 1000)
                    {
                        crimpMH.SemiAutoStripCrimp++;
                    }
                    else
                    {
                        crimpMH.BCrimpShieldInnerStrip++;
                        crimpMH.SemiAutoInnerShield++;
                    }

                    if (wcType.CrimpRight.wireSeal)
                    //실링인경우
                    {
                        crimpMH.SemiAutoSealStripCrimp++;
                    }
                    else if (sldTmlHitCntMap.ContainsKey(sub.ttml) && sldTmlHitCntMap[sub.ttml] > 1000)
                    {
                        crimpMH.SemiAutoStripCrimp++;
                    }
                    else
                    {
                        crimpMH.BCrimpShieldInnerStrip++;
                        crimpMH.SemiAutoInnerShield++;
                    }
                }
                else
                {
                    // 실링여부 파악
                    if (wcType.CrimpLeft.wireSeal)
                        crimpMH.BCrimpSealShield++;
                    // Cores in a chosen seal group below the plan threshold count one shield seal
                    // per sealed end and two sheath removals, whether sealed or not.
                    if (wcType.CrimpRight.wireSeal)
                        crimpMH.BCrimpSealShield++;

                    //시쓰 제거
                    crimpMH.BCrimpShieldInnerStrip += 2;
                    crimpMH.SemiAutoInnerShield += 2;
                }
                //수축튜브 처리
                if (wcType.CrimpLeft.shirinkTube) 
                    crimpMH.EndingSTubeShield++;
                // Each core end with a shrink tube adds one shield tube ending.
                if (wcType.CrimpRight.shirinkTube) 
                    crimpMH.EndingSTubeShield++;
            }
            //Shield 드레인 와이어 처리
            else
            {
                // For a "#" dummy the counter is picked by how many cores share its shield id;
                // counts outside 1 to 10 add nothing.
                switch (shieldMap[sub.tw])
                {
                    case 1:
                        crimpMH.SpecialCutShield1Core++;
                        break;
                    case 2:
                        crimpMH.SpecialCutShield2Core++;
                        break;
                    case 3:
                        crimpMH.SpecialCutShield3Core++;
                        break;
                    case 4:
                        crimpMH.SpecialCutShield4Core++;
                        break;
                    case 5:
                        crimpMH.SpecialCutShield5Core++;
                        break;
                    case 6:
                        crimpMH.SpecialCutShield6Core++;
                        break;
                    case 7:
                        crimpMH.SpecialCutShield7Core++;
                        break;
                    case 8:
                        crimpMH.SpecialCutShield8Core++;
                        break;
                    case 9:
                        crimpMH.SpecialCutShield9Core++;
                        break;
                    case 10:
                        crimpMH.SpecialCutShield10Core++;
                        break;
                }
            }
        }

        private bool isTwistWire(string p)
        {
            // Null or empty ids return false before the lookup.
            if (string.IsNullOrEmpty(p)) return false;
            return twistMap.ContainsKey(p);
        }

        private void analyTwist(WireSubRecordDX sub, UPH_info crimpMH, List<string> containsTwist)
        // 같은 Twist에 대해 한번만 처리
        {
            // Only the first member of each twist group met in this part adds twist counters.
            if (!containsTwist.Contains(sub.tw))
            {
                containsTwist.Add(sub.tw);
                int twistType = getTwistType(sub);
                // A group of more than two wires counts as a three-core twist whatever its length.
                if (twistMap[sub.tw].Count > 2)
                    twistType = 99;

                // The tens digit from getTwistType picks side, small or duplex, and the units
                // digit picks the length band; type 0 adds nothing.
                switch (twistType)
                {
                    case 11:
                        crimpMH.EndingTwist3000_Side++;
                        break;
                    case 12:
                        crimpMH.EndingTwist6000_Side++;
                        break;
                    case 13:
                        crimpMH.EndingTwist9000_Side++;
                        break;
                    case 21:
                        crimpMH.EndingTwist3000_Small++;
                        break;
                    case 22:
                        crimpMH.EndingTwist6000_Small++;
                        break;
                    case 23:
                        crimpMH.EndingTwist9000_Small++;
                        break;
                    case 31:
                        crimpMH.EndingTwist3000_Duplex++;
                        break;
                    case 32:
                        crimpMH.EndingTwist6000_Duplex++;
                        break;
                    case 33:
                        crimpMH.EndingTwist9000_Duplex++;
                        break;
                    case 99:
                        crimpMH.EndingTwist3Core++;
                        break;
                }
            }

            // Concatenation treats null codes as empty. Each end with "SPOT" among its extra part
            // codes 1 to 5 adds one spot taping, for every member of the group and not just the
            // first.
            if ((sub.fpc1 + sub.fpc2 + sub.fpc3 + sub.fpc4 + sub.fpc5).Contains("SPOT")) crimpMH.EndingSpotTaping++;
            if ((sub.tpc1 + sub.tpc2 + sub.tpc3 + sub.tpc4 + sub.tpc5).Contains("SPOT")) crimpMH.EndingSpotTaping++;

        }

        private int getTwistType(WireSubRecordDX sub)
        {
            // Names "XXXX" and "ZZZZ" give 0, which matches no twist counter.
            if (sub.w_name.Equals("XXXX") || sub.w_name.Equals("ZZZZ")) return 0;
            int result1 = 0;
            int result2 = 0;

            //  Step 1
            if ((sub.sq < 0.3) && (sub.dim > 269) && (sub.dim < 6000))
            {
                // A wire with sq below 0.3 and dim above 269 and below 6000 gets the tens value
                // 20.
                result1 = 20;
            }
            else
            {
                if (LibWire.Any(w => w.MaterialCode.Equals(sub.w_name)))
                {
                    var matWire = LibWire.First(w => w.MaterialCode.Equals(sub.w_name));
                    // Otherwise the tens value is 30 when the wire's library entry has spot code
                    // "AE", and 10 when it has another code or is not in the library.
                    result1 = matWire.SpotMaterialCode.Equals("AE") ? 30 : 10;
                }
                else
                {
                    result1 = 10;
                }
            }
            //  Step2
            if (sub.dim < 2000)
                result2 = 1;
            else if (sub.dim < 4000)
                result2 = 2;
            else
                result2 = 3;

            // Adds a length band of 1 below 2000, 2 below 4000 and 3 otherwise. For example, sq
            // 0.2 with dim 3000 gives 20 + 2 = 22, which counts as EndingTwist6000_Small.
            return result1 + result2;
        }

        private Dictionary<int, string> GetJointTypeMap(List<WireSubRecordDX> sublist)
        {
            // Builds joint number to type in three passes and fills jointCrimpMap as a side
            // effect.
            Dictionary<int, string> resultMap = new Dictionary<int, string>();
            jointCrimpMap = new Dictionary<int, jointCrimpMap>();
            // Joints on "#" dummies are marked SHIELD first, so the later JOINT default does not
            // replace them.
            foreach (WireSubRecordDX sub in sublist.Where(sl => sl.cir_no.Contains("#")))
            {
                if (sub.sl > 0)
                {
                    if (!resultMap.ContainsKey(sub.sl))
                        resultMap.Add(sub.sl, "SHIELD");
                }
                if (sub.sr > 0)
                {
                    if (!resultMap.ContainsKey(sub.sr))
                        resultMap.Add(sub.sr, "SHIELD");
                }
            }
            foreach (WireSubRecordDX sub in sublist)
            {
                // A double joint becomes DOUBLE when any wire on it has a connector id on that
                // end; otherwise it stays empty.
                if (sub.tl > 0)
                {
                    if (!resultMap.ContainsKey(sub.tl))
                        resultMap.Add(sub.tl, "");
                    if (!string.IsNullOrEmpty(sub.l_c_id))
                        resultMap[sub.tl] = "DOUBLE";
                }
                if (sub.tr > 0)
                {
                    if (!resultMap.ContainsKey(sub.tr))
                        resultMap.Add(sub.tr, "");
                    if (!string.IsNullOrEmpty(sub.r_c_id))
                        resultMap[sub.tr] = "DOUBLE";
                }
                // Splice joints default to JOINT and become USM when the wire's terminal on that
                // end is "USM"; USM also replaces SHIELD.
                if (sub.sl > 0)
                {
                    if (!resultMap.ContainsKey(sub.sl))
                        resultMap.Add(sub.sl, "JOINT");
                    if (sub.ftml.Equals("USM"))
                        resultMap[sub.sl] = "USM";
                }
                if (sub.sr > 0)
                {
                    if (!resultMap.ContainsKey(sub.sr))
                        resultMap.Add(sub.sr, "JOINT");
                    if (sub.ttml.Equals("USM"))
                        resultMap[sub.sr] = "USM";
                }

                // M points become JOINT unless they are already USM, replacing SHIELD, DOUBLE or
                // empty.
                if (sub.m1 > 0)
                {
                    if (!resultMap.ContainsKey(sub.m1))
                        resultMap.Add(sub.m1, "");
                    if (!resultMap[sub.m1].Equals("USM"))
                        resultMap[sub.m1] = "JOINT";
                }
                if (sub.m2 > 0)
                {
                    if (!resultMap.ContainsKey(sub.m2))
                        resultMap.Add(sub.m2, "");
                    if (!resultMap[sub.m2].Equals("USM"))
                        resultMap[sub.m2] = "JOINT";
                }
                if (sub.m3 > 0)
                {
                    if (!resultMap.ContainsKey(sub.m3))
                        resultMap.Add(sub.m3, "");
                    if (!resultMap[sub.m3].Equals("USM"))
                        resultMap[sub.m3] = "JOINT";
                }
                if (sub.m4 > 0)
                {
                    if (!resultMap.ContainsKey(sub.m4))
                        resultMap.Add(sub.m4, "");
                    if (!resultMap[sub.m4].Equals("USM"))
                        resultMap[sub.m4] = "JOINT";
                }
            }
            // For each joint, sq is summed over every wire that touches it through any of the six
            // joint fields, and shrink tubes are looked for only on splice ends. For example,
            // three wires on splice 5 with sq 3, 3 and 5 give sumOfSQ 11.
            foreach (var jno in resultMap)
            {
                var jointCrimp = new jointCrimpMap();
                jointCrimp.joinType = jno.Value;
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.sl.Equals(jno.Key)))
                {
                    jointCrimp.sumOfSQ += sub.sq;
                    jointCrimp.shirinkTube = GetJointTube(sub, jointCrimp.shirinkTube, "L");
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.sr.Equals(jno.Key)))
                {
                    jointCrimp.sumOfSQ += sub.sq;
                    jointCrimp.shirinkTube = GetJointTube(sub, jointCrimp.shirinkTube, "R");
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.tl.Equals(jno.Key)))
                {
                    jointCrimp.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.tr.Equals(jno.Key)))
                {
                    jointCrimp.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.m1.Equals(jno.Key)))
                {
                    jointCrimp.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.m2.Equals(jno.Key)))
                {
                    jointCrimp.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.m3.Equals(jno.Key)))
                {
                    jointCrimp.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.m4.Equals(jno.Key)))
                {
                    jointCrimp.sumOfSQ += sub.sq;
                }
                jointCrimpMap.Add(jno.Key, jointCrimp);
            }
            return resultMap;
        }

        /// <summary>
        /// Once a tube is found it stays true across later wires of the same joint. Null part code
        /// fields are skipped.
        /// </summary>
        private bool GetJointTube(WireSubRecordDX sub, bool isTube, string arr)
        {
            if (isTube) return true;
            if (arr.Equals("L"))
            {
                if (sub.fpc != null && (sub.fpc.Contains("HSC") || sub.fpc.Contains("HMT"))) return true;
                if (sub.fpc1 != null && (sub.fpc1.Contains("HSC") || sub.fpc1.Contains("HMT"))) return true;
                if (sub.fpc2 != null && (sub.fpc2.Contains("HSC") || sub.fpc2.Contains("HMT"))) return true;
                if (sub.fpc3 != null && (sub.fpc3.Contains("HSC") || sub.fpc3.Contains("HMT"))) return true;
            }
            if (arr.Equals("R"))
            {
                if (sub.tpc != null && (sub.tpc.Contains("HSC") || sub.tpc.Contains("HMT"))) return true;
                if (sub.tpc1 != null && (sub.tpc1.Contains("HSC") || sub.tpc1.Contains("HMT"))) return true;
                if (sub.tpc2 != null && (sub.tpc2.Contains("HSC") || sub.tpc2.Contains("HMT"))) return true;
                if (sub.tpc3 != null && (sub.tpc3.Contains("HSC") || sub.tpc3.Contains("HMT"))) return true;
            }

            return false;
        }

        private Dictionary<string, List<WireSubRecordDX>> GetTwistMap(List<WireSubRecordDX> sublist, Dictionary<string, int> coreMap)
        {
            Dictionary<string, List<WireSubRecordDX>> resultMap = new Dictionary<string, List<WireSubRecordDX>>();
            //Twist 전선 Map을 생성한다.
            foreach (WireSubRecordDX sub in sublist)
            {
                // Wires with an empty twist id, or with an id owned by a shield group, are left
                // out.
                if (!string.IsNullOrEmpty(sub.tw) && !coreMap.ContainsKey(sub.tw))
                {
                    if (!resultMap.ContainsKey(sub.tw))
                        resultMap.Add(sub.tw, new List<WireSubRecordDX>());
                    resultMap[sub.tw].Add(sub);
                }
            }
            return resultMap;
        }

        private Dictionary<string, string> GetFerriteMap(List<WireSubRecordDX> sublist, Dictionary<string, List<WireSubRecordDX>> twistMap)
        {
            // Works in two steps: it finds the wires with a ferrite on an end, then spreads that
            // end to related wires.
            Dictionary<string, string> resultMap = new Dictionary<string, string>();
            Dictionary<string, string> tmpMap = new Dictionary<string, string>();
            List<string> matList;
            string mattype;

            //Ferrite 전선 Map을 생성한다. 
            foreach (WireSubRecordDX sub in sublist)
            {
                matList = new List<string>();
                if (!string.IsNullOrEmpty(sub.fpc)) matList.Add(sub.fpc);
                if (!string.IsNullOrEmpty(sub.fpc1)) matList.Add(sub.fpc1);
                if (!string.IsNullOrEmpty(sub.fpc2)) matList.Add(sub.fpc2);
                if (!string.IsNullOrEmpty(sub.fpc3)) matList.Add(sub.fpc3);
                foreach (string mat in matList)
                {
                    mattype = GetMattypeByInternalNumber(mat);
                    if (mattype.Equals("C_SEAL_WIRE_FERRITE"))
                    {
                        // When one wire has several ferrites, the first side recorded is kept.
                        if (!tmpMap.ContainsKey(sub.cir_no))
                            tmpMap.Add(sub.cir_no, "fpc");
                    }
                }
                matList = new List<string>();
                if (!string.IsNullOrEmpty(sub.tpc)) matList.Add(sub.tpc);
                if (!string.IsNullOrEmpty(sub.tpc1)) matList.Add(sub.tpc1);
                if (!string.IsNullOrEmpty(sub.tpc2)) matList.Add(sub.tpc2);
                if (!string.IsNullOrEmpty(sub.tpc3)) matList.Add(sub.tpc3);
                foreach (string mat in matList)
                {
                    mattype = GetMattypeByInternalNumber(mat);
                    if (mattype.Equals("C_SEAL_WIRE_FERRITE"))
                    {
                        if (!tmpMap.ContainsKey(sub.cir_no))
                            tmpMap.Add(sub.cir_no, "tpc");
                    }
                }
            }

            foreach (var cirNo in tmpMap)
            {
                WireSubRecordDX wSub = sublist.First(sub => sub.cir_no.Equals(cirNo.Key));
                // A twisted ferrite wire passes its side to every wire in its twist group.
                if (!string.IsNullOrEmpty(wSub.tw))
                {
                    List<WireSubRecordDX> twistList = twistMap[wSub.tw];
                    foreach (WireSubRecordDX twSub in twistList)
                    {
                        if (!resultMap.ContainsKey(twSub.cir_no))
                            resultMap.Add(twSub.cir_no, cirNo.Value);
                    }
                }
                else
                {
                    // An untwisted one passes its side to every wire whose from or to connector
                    // number matches the connector on the ferrite end. Each wire keeps the first
                    // side it receives.
                    string cno = cirNo.Value.Equals("fpc") ? wSub.f_cno : wSub.t_cno;
                    var lsSub = sublist.Where(sub => sub.f_cno.Equals(cno) || sub.t_cno.Equals(cno));
                    foreach (WireSubRecordDX sub in lsSub)
                    {
                        if (!resultMap.ContainsKey(sub.cir_no))
                            resultMap.Add(sub.cir_no, cirNo.Value);
                    }
                }
            }

            return resultMap;
        }

        private Dictionary<string, int> GetShieldMap(List<WireSubRecordDX> sublist)
        {
            Dictionary<string, int> resultMap = new Dictionary<string, int>();

            //Shield 전선 Map을 생성한다.
            foreach (WireSubRecordDX sub in sublist)
            {
                if (sub.cir_no.Contains("#")) //Shield Dummy
                {
                    // Add throws if two "#" dummies in one sublist share a twist id.
                    resultMap.Add(sub.tw, 0);
                }
            }
            // Reset on every call. GetSemiAutoSeal also calls this method, but CRIMP_MH_Analist
            // calls it again for each part, so the list matches the part being analysed.
            shieldCoreList = new List<string>();
            foreach (WireSubRecordDX sub in sublist)
            {
                // The count excludes the dummy: a dummy plus three cores with the same id gives 3.
                if (!sub.cir_no.Contains("#") && resultMap.ContainsKey(sub.tw)) //Shield Dummy의 경우 제외
                {
                    resultMap[sub.tw]++;
                    shieldCoreList.Add(sub.cir_no);
                }
            }
            return resultMap;
        }

        /// <summary>
        /// Collects the tube materials of all wires, dummy included, under the shield id, split
        /// into left and right sides. Null part code fields are skipped.
        /// </summary>
        private void GetShieldTubeMap(List<WireSubRecordDX> sublist)
        {
            shieldLeftTubeMap = new Dictionary<string, List<string>>();
            shieldRightTubeMap = new Dictionary<string, List<string>>();

            // Only "#" dummies create keys, so wires outside shield groups add nothing below; Add
            // throws on a repeated shield id.
            foreach (WireSubRecordDX sub in sublist)
            {
                if (sub.cir_no.Contains("#"))
                {
                    shieldLeftTubeMap.Add(sub.tw, new List<string>());
                    shieldRightTubeMap.Add(sub.tw, new List<string>());
                }
            }

            foreach (WireSubRecordDX sub in sublist)
            {
                // Each wire in the group, dummy included, adds only part codes containing "HSC",
                // "HMT" or "A0150" on the matching side.
                if (shieldLeftTubeMap.ContainsKey(sub.tw))
                {
                    List<string> tubeList = new List<string>();
                    tubeList.Add(sub.fpc);
                    tubeList.Add(sub.fpc1);
                    tubeList.Add(sub.fpc2);
                    tubeList.Add(sub.fpc3);
                    foreach (string tube in tubeList.Where(tb => tb != null && (tb.Contains("HSC") || tb.Contains("HMT") || tb.Contains("A0150"))))
                        shieldLeftTubeMap[sub.tw].Add(tube);
                }

                if (shieldRightTubeMap.ContainsKey(sub.tw))
                {
                    List<string> tubeList = new List<string>();
                    tubeList.Add(sub.tpc);
                    tubeList.Add(sub.tpc1);
                    tubeList.Add(sub.tpc2);
                    tubeList.Add(sub.tpc3);
                    foreach (string tube in tubeList.Where(tb => tb != null && (tb.Contains("HSC") || tb.Contains("HMT") || tb.Contains("A0150"))))
                        shieldRightTubeMap[sub.tw].Add(tube);
                }

            }
        }

        private Dictionary<int, bool> GetUsmMap(Dictionary<int, string> wireJointMap, List<WireSubRecordDX> subList)
        {
            Dictionary<int, bool> resultMap = new Dictionary<int, bool>();
            foreach (var wj in wireJointMap.Where((wj => wj.Value.Equals("USM"))))
            {
                int jNo = wj.Key;
                var isLfAUsm = subList.Any(sb => sb.sl.Equals(jNo));
                var isRfAUsm = subList.Any(sb => sb.sr.Equals(jNo));

                // True only when the joint has at least one wire on a left splice and one on a
                // right splice.
                resultMap.Add(jNo, isLfAUsm && isRfAUsm);
            }

            return resultMap;
        }

        /// <summary>
        /// Returns the type of the first library part with this internal number, or an empty string
        /// when none matches.
        /// </summary>
        private string GetMattypeByInternalNumber(string mInternalNumber)
        {
            string result = "";
            //전체품번라이브러리에서
            foreach (Part all in LibAllMaterial.Where(all => all.InternalNumber.Equals(mInternalNumber)))
            {
                result = all.MaterialType;
                break;
            }
            return result;
        }
        #endregion 가공작업

        #region 반자동 실링 등록
        private void GetSemiAutoSeal(Dictionary<string, semiAutoSealMap> sSealMap, MFGSubDataPool ptnData, int plan)
        {
            // Computed here only to label shield wires. It also resets shieldCoreList, which
            // CRIMP_MH_Analist rebuilds later.
            Dictionary<string, int> saShieldMap = GetShieldMap(ptnData.SubList);
            foreach (WireSubRecordDX sub in ptnData.SubList)
            {
                // *2016/11/28 자동 커팅 제외 항목 추가
                // - 전선명에 "PRET"이 존재하는 경우 반자동 재단으로 체크 되면서 MH 생성
                if (sub.w_name.Contains("PRET")) continue;
                // - 커넥터명에 "XXX" 존재 시 반자동 체크
                if (sub.w_name.Contains("XXXX")) continue;
                // - 커넥터명에 "ZZZ" 존재 시 반자동 체크
                if (sub.w_name.Contains("ZZZZ")) continue;
                // The label goes into w_name and into the key, so shield wires do not share a
                // group with plain wires.
                string sh = saShieldMap.ContainsKey(sub.tw) ? "실드와이어" : "";
                semiAutoSealMap txt = new semiAutoSealMap
                {
                    w_name = sh,
                    sq = sub.sq,
                    plan_D = plan,
                    ftml = sub.ftml,
                    ttml = sub.ttml
                };

                // Only wires with a seal on at least one end join a group. Part codes other than
                // "SPOT" are split per end into a seal and a non-seal part.
                bool IsSeal = false;
                List<string> matList = new List<string>();
                if (!string.IsNullOrEmpty(sub.fpc)) matList.Add(sub.fpc);
                if (!string.IsNullOrEmpty(sub.fpc1)) matList.Add(sub.fpc1);
                if (!string.IsNullOrEmpty(sub.fpc2)) matList.Add(sub.fpc2);
                if (!string.IsNullOrEmpty(sub.fpc3)) matList.Add(sub.fpc3);

                foreach (var mat in matList)
                {
                    if (mat.Equals("SPOT"))
                    {
                        continue;
                    }
                    // With several seals on one end the last one wins; the same holds for the
                    // non-seal part code.
                    if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat)))
                    {
                        txt.fSeal = mat;
                        IsSeal = true;
                    }
                    else
                        txt.fpc = mat;
                }
                matList = new List<string>();
                if (!string.IsNullOrEmpty(sub.tpc)) matList.Add(sub.tpc);
                if (!string.IsNullOrEmpty(sub.tpc1)) matList.Add(sub.tpc1);
                if (!string.IsNullOrEmpty(sub.tpc2)) matList.Add(sub.tpc2);
                if (!string.IsNullOrEmpty(sub.tpc3)) matList.Add(sub.tpc3);
                foreach (var mat in matList)
                {
                    if (mat.Equals("SPOT"))
                    {
                        continue;
                    }
                    if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat)))
                    {
                        txt.tSeal = mat;
                        IsSeal = true;
                    }
                    else
                        txt.tpc = mat;
                }

                if (sub.m1 > 0)
                    txt.mStrip = "M/STRIP";

                if (IsSeal)
                {
                    // Ends are swapped so that the from side always holds a seal and, when both
                    // ends have one, the seal that sorts first. An end without a seal that lands
                    // on the to side loses its terminal and part code. For example, seal "S2" on
                    // the left and "S1" on the right become from "S1" and to "S2".
                    if (string.IsNullOrEmpty(txt.fSeal) || (!string.IsNullOrEmpty(txt.tSeal) && string.Compare(txt.fSeal, txt.tSeal) > 0)) // L,R SEAL에 따른 자리변경
                    {
                        string tmpFSeal = txt.fSeal;
                        string tmpFtml = string.IsNullOrEmpty(tmpFSeal) ? "" : txt.ftml;
                        string tmpFpc = string.IsNullOrEmpty(tmpFSeal) ? "" : txt.fpc;
                        string tmpTSeal = txt.tSeal;
                        string tmpTtml = string.IsNullOrEmpty(tmpTSeal) ? "" : txt.ttml;
                        string tmpTpc = string.IsNullOrEmpty(tmpTSeal) ? "" : txt.tpc;
                        txt.fSeal = tmpTSeal;
                        txt.ftml = tmpTtml;
                        txt.fpc = tmpTpc;
                        txt.tSeal = tmpFSeal;
                        txt.ttml = tmpFtml;
                        txt.tpc = tmpFpc;
                    }
                    // sortNo 1 marks a group with two seals and 2 a group with one.
                    if (string.IsNullOrEmpty(txt.tSeal))
                        txt.sortNo = 2;
                    if (!string.IsNullOrEmpty(txt.tSeal))
                        txt.sortNo = 1;
                    string key = txt.w_name + "|" + txt.fSeal + "|" + txt.tSeal;
                    // Each wire adds its part's plan once more, so two wires of one part in the
                    // same group give 2 × plan; the circuit is also listed under the part number.
                    if (sSealMap.ContainsKey(key))
                    {
                        sSealMap[key].plan_D += txt.plan_D;
                    }
                    else
                    {
                        sSealMap.Add(key, txt);
                    }
                    if (sSealMap[key].cWireList.ContainsKey(ptnData.PartNumber))
                    {
                        sSealMap[key].cWireList[ptnData.PartNumber].Add(sub.cir_no);
                    }
                    else
                    {
                        sSealMap[key].cWireList.Add(ptnData.PartNumber, new List<string> { sub.cir_no });
                    }
                }
            }
        }

        #endregion

        #region 반자동 재단 등록
        private void GetSemiAutoCut(Dictionary<string, semiAutoCutMap> sCutMap, MFGSubDataPool ptnData, int plan)
        {
            // Cut candidates are wires whose names lack "PRET", "XXXX" and "ZZZZ" and whose sq
            // lies between _autoH and 8 inclusive. With _autoH at 5, sq 5 and 8 qualify and 8.5
            // does not.
            foreach (WireSubRecordDX sub in ptnData.SubList)
            {
                // *2016/11/28 자동 커팅 제외 항목 추가
                // - 전선명에 "PRET"이 존재하는 경우 반자동 재단으로 체크 되면서 MH 생성
                if (sub.w_name.Contains("PRET")) continue;
                // - 커넥터명에 "XXX" 존재 시 반자동 체크
                if (sub.w_name.Contains("XXXX")) continue;
                // - 커넥터명에 "ZZZ" 존재 시 반자동 체크
                if (sub.w_name.Contains("ZZZZ")) continue;
                // - SQ 0.5(19AWG) 초과일 경우
                if (sub.sq > 8) continue;
                if (sub.sq < _autoH) continue;

                semiAutoCutMap txt = new semiAutoCutMap
                {
                    cir_no = sub.cir_no,
                    w_name = sub.w_name,
                    sq = sub.sq,
                    ftml = sub.ftml,
                    fpc = sub.fpc,
                    ttml = sub.ttml,
                    tpc = sub.tpc,
                    plan_D = plan
                };

                // The first entry for each circuit number wins across all parts, and its plan is
                // not summed.
                if (sCutMap.ContainsKey(txt.cir_no))
                {
                    continue;
                }
                sCutMap.Add(txt.cir_no, txt);
            }
        }
        #endregion

        #region 반자동 쌍압착 등록
        private void GetAutoDouble(Dictionary<string, autoDouble> sDblMap, MFGSubDataPool ptnData, int plan)
        {
            // Collects double joint numbers from wires outside shield groups, drops the excluded
            // ones, then keeps only joints with exactly two matching wires.
            List<int> tmlList = new List<int>();
            List<int> exList = new List<int>();
            List<string> shldList = new List<string>();

            foreach (var sub in ptnData.SubList.Where(sb => sb.cir_no.Contains("#")))
            {
                shldList.Add(sub.tw);
            }
            foreach (var sub in ptnData.SubList.Where(sb => sb.tl > 0 || sb.tr > 0))
            {
                if (shldList.Contains(sub.tw))
                    continue;

                if (sub.tl > 0)
                {
                    if (!tmlList.Contains(sub.tl)) tmlList.Add(sub.tl);
                    if (sub.m1 > 0) exList.Add(sub.tl); //  전선의 통과점이 M1이 있으면 조인트 커넥터에 랑 압착하므로 제외
                    if (!string.IsNullOrEmpty(sub.tpc)) exList.Add(sub.tl); // 램프기준의 CR_Core.TPC 에 값이 있으면 제외
                }
                if (sub.tr > 0)
                {
                    if (!tmlList.Contains(sub.tr)) tmlList.Add(sub.tr);
                    if (sub.m1 > 0) exList.Add(sub.tr); //  전선의 통과점이 M1이 있으면 조인트 커넥터에 랑 압착하므로 제외
                    if (!string.IsNullOrEmpty(sub.fpc)) exList.Add(sub.tr); // 램프기준의 CR_Core.FPC 에 값이 있으면 제외
                }
                // A wire doubled on both ends has its left joint excluded.
                if (sub.tl > 0 && sub.tr > 0) exList.Add(sub.tl); // 전선의 Core 중에 1개라도 LC_ID 또는 RC_ID 가 있으면 H - H 커넥터 체결이므로 제거.
                // Joints of wires in a chosen seal group are also excluded.
                foreach (var s in saS_List.Where(sm => sm.cWireList.ContainsKey(ptnData.PartNumber)))
                {
                    if (s.cWireList[ptnData.PartNumber].Contains(sub.cir_no))
                    {
                        if (sub.tl > 0)
                            exList.Add(sub.tl);
                        if (sub.tr > 0)
                            exList.Add(sub.tr);
                    }
                }
            }
            foreach (int eno in exList)
            {
                tmlList.Remove(eno);
            }
            foreach (int dNo in tmlList)
            {
                autoDouble txt = new autoDouble();
                List<string> tempTml = new List<string>();
                var cList = ptnData.SubList.Where(sb => sb.tl == dNo || sb.tr == dNo).ToList();
                // A double joint needs exactly two wires with the same name, sq and color.
                if (cList.Count() != 2)
                    continue;
                if ((cList[0].w_name != cList[1].w_name) || (cList[0].sq != cList[1].sq) || cList[0].color != cList[1].color) continue;

                // A missing far-end terminal is shown as "-".
                string str = "-";
                // doubleTml is the terminal at the doubled end; str is the terminal at the other
                // end of the wire.
                if (cList[0].tl == dNo)
                {
                    if (!string.IsNullOrEmpty(cList[0].ftml)) txt.doubleTml = cList[0].ftml;
                    if (!string.IsNullOrEmpty(cList[0].ttml)) str = cList[0].ttml;
                }
                if (cList[0].tr == dNo)
                {
                    if (!string.IsNullOrEmpty(cList[0].ttml)) txt.doubleTml = cList[0].ttml;
                    if (!string.IsNullOrEmpty(cList[0].ftml)) str = cList[0].ftml;
                }
                tempTml.Add(str);
                str = "-";
                if (cList[1].tl == dNo)
                {
                    if (!string.IsNullOrEmpty(cList[1].ftml)) txt.doubleTml = cList[1].ftml;
                    if (!string.IsNullOrEmpty(cList[1].ttml)) str = cList[1].ttml;
                }
                if (cList[1].tr == dNo)
                {
                    if (!string.IsNullOrEmpty(cList[1].ttml)) txt.doubleTml = cList[1].ttml;
                    if (!string.IsNullOrEmpty(cList[1].ftml)) str = cList[1].ftml;
                }
                tempTml.Add(str);

                // Sorting makes the key independent of which wire comes first. Take joint 7: one
                // wire is doubled on its left at "T1" with right terminal "T9", and the other is
                // doubled on its right at "T1" with left terminal "T3". Together they give key
                // "T1|T3|T9".
                tempTml.Sort();
                txt.terminals = tempTml;
                txt.sq = cList[0].sq;
                txt.color = cList[0].color;
                txt.w_name = cList[0].w_name;
                txt.plan_D = plan;

                string key = txt.doubleTml + "|" + tempTml[0] + "|" + tempTml[1];
                // Each qualifying pair adds the part's plan once. Both circuit numbers and the
                // joint number are listed under the part number.
                if (sDblMap.ContainsKey(key))
                {
                    sDblMap[key].plan_D += plan;
                }
                else
                {
                    sDblMap.Add(key, txt);
                }

                if (sDblMap[key].dWireList.ContainsKey(ptnData.PartNumber))
                {
                    sDblMap[key].dWireList[ptnData.PartNumber].Add(cList[0].cir_no);
                    sDblMap[key].dWireList[ptnData.PartNumber].Add(cList[1].cir_no);
                }
                else
                {
                    sDblMap[key].dWireList.Add(ptnData.PartNumber, new List<string> { cList[0].cir_no, cList[1].cir_no });
                }
                if (sDblMap[key].dPairList.ContainsKey(ptnData.PartNumber))
                {
                    sDblMap[key].dPairList[ptnData.PartNumber].Add(dNo);
                }
                else
                {
                    sDblMap[key].dPairList.Add(ptnData.PartNumber, new List<int> { dNo });
                }
            }
        }
        #endregion

        #region 반자동 차폐단말 등록
        /// <summary>
        /// Builds M-strip groups for one part from the wires that have m1 set and lie outside
        /// shield groups, using only the chosen double and seal groups passed in.
        /// </summary>
        private void GetAutoMstrip(Dictionary<string, autoMstrip> sMstripMap, Dictionary<string, autoDouble> sDblMap, Dictionary<string, semiAutoSealMap> sSealMap, MFGSubDataPool ptnData, int plan)
        {
            List<string> shieldList = new List<string>();
            foreach (var sub in ptnData.SubList.Where(sb => sb.cir_no.Contains("#")))
            {
                shieldList.Add(sub.tw);
            }
            foreach (WireSubRecordDX sub in ptnData.SubList.Where(sb => sb.m1 > 0 && !shieldList.Contains(sb.tw)))
            {
                var semiSeal = new semiAutoSealMap();
                // 쌍압착에 포함된전선인지 확인.
                bool isDoubleWire = false;
                // A wire whose left or right double joint is in a chosen double pair for this part
                // is left out.
                if (sub.tl > 0 || sub.tr > 0)
                {
                    foreach (var dou in sDblMap.Values)
                    {
                        if (!dou.dPairList.ContainsKey(ptnData.PartNumber)) continue;
                        if (dou.dPairList[ptnData.PartNumber].Contains(sub.tl))
                            isDoubleWire = true;
                        if (dou.dPairList[ptnData.PartNumber].Contains(sub.tr))
                            isDoubleWire = true;
                        if (isDoubleWire) break;
                    }
                }
                if (isDoubleWire) continue;

                //반자동 실링에 포함된 전선인지 확인
                foreach (var saSeal in sSealMap.Values)
                {
                    // The first chosen seal group that lists this circuit is used. With none,
                    // semiSeal stays a fresh default whose empty seals skip the clearing below.
                    if (!saSeal.cWireList.ContainsKey(ptnData.PartNumber))
                        continue;
                    if (saSeal.cWireList[ptnData.PartNumber].Contains(sub.cir_no))
                    {
                        semiSeal = saSeal;
                        break;
                    }
                }

                autoMstrip txt = new autoMstrip
                {
                    sq = sub.sq,
                    color = sub.color,
                    w_name = sub.w_name,
                    plan_D = plan,
                    M1 = sub.m1,
                    M2 = sub.m2,
                    M3 = sub.m3,
                    M4 = sub.m4
                };

                // Ends are ordered so that ftml is the terminal that sorts after the other under
                // CompareTo. The joint labels follow their ends and mark a double or a splice end.
                if (sub.ftml.CompareTo(sub.ttml) > 0)
                {
                    txt.ftml = sub.ftml;
                    txt.fpc = sub.fpc;
                    txt.ttml = sub.ttml;
                    txt.tpc = sub.tpc;
                    txt.fjType = sub.tl > 0 ? "쌍압착" : sub.sl > 0 ? "조인트" : "";
                    txt.tjType = sub.tr > 0 ? "쌍압착" : sub.sr > 0 ? "조인트" : "";
                }
                else
                {
                    txt.ttml = sub.ftml;
                    txt.tpc = sub.fpc;
                    txt.ftml = sub.ttml;
                    txt.fpc = sub.tpc;
                    txt.tjType = sub.tl > 0 ? "쌍압착" : sub.sl > 0 ? "조인트" : "";
                    txt.fjType = sub.tr > 0 ? "쌍압착" : sub.sr > 0 ? "조인트" : "";
                }

                // An end carrying a seal that was not chosen for automatic sealing has its
                // terminal and part code cleared, so wires that differ only at that end fall into
                // one group.
                if (!string.IsNullOrEmpty(semiSeal.fSeal) && !semiSeal.fsel)
                {
                    if (txt.fpc.Equals(semiSeal.fSeal))
                    {
                        txt.ftml = "";
                        txt.fpc = "";
                    }
                    if (txt.tpc.Equals(semiSeal.fSeal))
                    {
                        txt.ttml = "";
                        txt.tpc = "";
                    }
                }
                if (!string.IsNullOrEmpty(semiSeal.tSeal) && !semiSeal.tsel)
                {
                    if (txt.fpc.Equals(semiSeal.tSeal))
                    {
                        txt.ftml = "";
                        txt.fpc = "";
                    }
                    if (txt.tpc.Equals(semiSeal.tSeal))
                    {
                        txt.ttml = "";
                        txt.tpc = "";
                    }
                }

                // Only whether each M point is set enters the key, not the joint numbers.
                string m1 = sub.m1 > 0 ? "1" : "0";
                string m2 = sub.m2 > 0 ? "1" : "0";
                string m3 = sub.m3 > 0 ? "1" : "0";
                string m4 = sub.m4 > 0 ? "1" : "0";

                string key = txt.sq + "|" + txt.w_name + "|" +
                             txt.ftml + "|" + txt.fpc + "|" + m1 + "|" + m2 + "|" + m3 + "|" + m4 +
                             "|" + txt.ttml + "|" + txt.tpc;

                // As with the other groups, each wire adds the part's plan once.
                if (sMstripMap.ContainsKey(key))
                {
                    sMstripMap[key].plan_D += plan;
                }
                else
                {
                    sMstripMap.Add(key, txt);
                }

                if (sMstripMap[key].mWireList.ContainsKey(ptnData.PartNumber))
                {
                    sMstripMap[key].mWireList[ptnData.PartNumber].Add(sub.cir_no);
                }
                else
                {
                    sMstripMap[key].mWireList.Add(ptnData.PartNumber, new List<string> { sub.cir_no });
                }
            }
        }
        #endregion

        #region 반자동 커넥터 스트립 그룹핑
        /// <summary>
        /// For non-dummy wires in shield groups, each end without a cavity seal adds the part's
        /// plan to its terminal code's total across all parts. For example, one terminal on three
        /// unsealed ends with plans of 400 each reaches 1200, above the 1000 that analyShieldWire
        /// tests.
        /// </summary>
        private void GetSldTmlHitCntMap(Dictionary<string, int> sldTmlHitCntMap, MFGSubDataPool ptnSubData, int plan)
        {
            List<string> sldTwList = new List<string>();
            foreach (var sub in ptnSubData.SubList.Where(s => s.cir_no.Contains("#")))
            {
                sldTwList.Add(sub.tw);
            }
            foreach (var sub in ptnSubData.SubList.Where(s => sldTwList.Contains(s.tw) && !s.cir_no.Contains("#")))
            {
                List<string> matList = new List<string>();
                bool isSeal = false;
                if (!string.IsNullOrEmpty(sub.fpc)) matList.Add(sub.fpc);
                if (!string.IsNullOrEmpty(sub.fpc1)) matList.Add(sub.fpc1);
                if (!string.IsNullOrEmpty(sub.fpc2)) matList.Add(sub.fpc2);
                if (!string.IsNullOrEmpty(sub.fpc3)) matList.Add(sub.fpc3);
                foreach (var mat in matList)
                {
                    if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat)))
                    {
                        isSeal = true;
                    }
                }
                if (!isSeal)
                {
                    if (!sldTmlHitCntMap.ContainsKey(sub.ftml))
                        sldTmlHitCntMap.Add(sub.ftml, 0);
                    sldTmlHitCntMap[sub.ftml] += plan;
                }
                matList = new List<string>();
                isSeal = false;
                if (!string.IsNullOrEmpty(sub.tpc)) matList.Add(sub.tpc);
                if (!string.IsNullOrEmpty(sub.tpc1)) matList.Add(sub.tpc1);
                if (!string.IsNullOrEmpty(sub.tpc2)) matList.Add(sub.tpc2);
                if (!string.IsNullOrEmpty(sub.tpc3)) matList.Add(sub.tpc3);
                foreach (var mat in matList)
                {
                    if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat)))
                    {
                        isSeal = true;
                    }
                }
                if (!isSeal)
                {
                    if (!sldTmlHitCntMap.ContainsKey(sub.ttml))
                        sldTmlHitCntMap.Add(sub.ttml, 0);
                    sldTmlHitCntMap[sub.ttml] += plan;
                }
            }
        }
        #endregion


        private Dictionary<string, semiAutoSealMap> GetSemiAutoSealPtn(string ptn)
        {
            var semiSealMap = new Dictionary<string, semiAutoSealMap>();

            // Maps each circuit of this part in a chosen seal group to that group's seals and
            // selection flags; a circuit in more than one group keeps the last one.
            foreach (var semiAutoSeal in saS_List.Where(sm => sm.cWireList.ContainsKey(ptn)))
            {
                // A fresh copy holding only the seals and flags, without the group's wire lists;
                // the same copy is shared by every circuit of one group.
                var semiSeal = new semiAutoSealMap
                {
                    fsel = semiAutoSeal.fsel,
                    fSeal = semiAutoSeal.fSeal,
                    tsel = semiAutoSeal.tsel,
                    tSeal = semiAutoSeal.tSeal
                };

                foreach (var cir_no in semiAutoSeal.cWireList[ptn])
                {
                    if (semiSealMap.ContainsKey(cir_no))
                    {
                        semiSealMap[cir_no] = semiSeal;
                    }
                    else
                    {
                        semiSealMap.Add(cir_no, semiSeal);
                    }
                }
            }

            return semiSealMap;
        }
    }
}
