/*
 * Computes assembly and sub-process man-hour figures for a list of harness part numbers and saves
 * one result document per part number. For each entry, Create loads the drawing, the BOM usage,
 * the sub list, the grouping record and, when one is given, an airbag drawing. SUBASS_MH_Analist
 * then fills the _KeyDic variable map through a chain of counting steps and evaluates every stored
 * IDNO formula, after ConvertMatType has replaced the formula's variable names with numbers. The
 * per-part fields _KeyDic, acDic, _allMTape, _GrpList and InSubTubeList are shared and changed by
 * those steps, so the call order decides what each step sees and counts. Unknown variables and
 * unregistered material types go into an error container and are shown in dialogs after the last
 * part number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using DevExpress.XtraSplashScreen;
using ZenbeNex;
using Lemonade.Core;
using WiringSystem.Model;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Report;
using WiringSystem.Model.Topology;
using DevExpress.XtraEditors;
using WiringSystem.Presentor.Report.Data;
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
using MongoRepository;

namespace WiringSystem.Presentor.ManHour
{
    /// <summary>
    /// Holds the library caches for one run and the working state of the part number being
    /// processed. Constructing it with a non-empty list runs the whole calculation at once, so a
    /// caller only needs to read result_DataPool afterwards.
    /// </summary>
    public class MH_CreationToolAssy
    {
        private ErrorContainer _ec;     //에러정보
        private List<MH_PartList_Assy> mMHDP;   //품번 리스트
        private Dictionary<string, Part> LibAllMaterial; //전체 원재료/원부자재
        private IList<ConnectorHousing> LibConnList;    //커넥터 하우징/컨텍트/모듈
        private IList<string> LibEarthList;             //E/W 커넥터
        private IList<CavitySeal> LibCavitySeal;        //씰류 Part
        private IList<Cavity> LibCavity;    //Cavity Part
        private UserMgr_M mUser;    //사용자 정보

        /// <summary>
        /// Created in Create. PartListDic gets one entry per saved result, keyed by the result id,
        /// with project, item and part number joined by '|'.
        /// </summary>
        public MH_Result_DataPool result_DataPool;  // 원수산출 결과(monfoDB계산결과)저장 객체

        /// <summary>
        /// Filled by GetCircuitListByTubeM while SubDrawingDataCreator runs, and read by
        /// GetTapeTubeMap, so a tube already counted as a sub insertion is not counted again as a
        /// taping or tube item.
        /// </summary>
        private List<string> InSubTubeList;     //서브작업공정에 체결되는 튜브
        /// <summary>
        /// Rebuilt by GetBandedConnList for each part number before the calculation.
        /// GetHookWireConn counts connectors whose id appears here as formed connectors.
        /// </summary>
        private List<string> bandedConnList;    //밴드 홀더에 포함되어 있는 커넥터
        /// <summary>
        /// Reset for each part number, then filled by SubDrawingDataCreator with the node id of
        /// every connector that has a lever or cover attached. A node is added only once.
        /// </summary>
        private List<string> LeverCoverNodeIDs; //레버나 커버가 체결된 노드
        /// <summary>
        /// Rebuilt and sorted by ChangeGroup, which SubDrawingDataCreator calls first.
        /// GetHookWireConn and GetSubPackage iterate it, so both must run after
        /// SubDrawingDataCreator.
        /// </summary>
        private List<string> _GrpList;  //그룹핑 리스트
        /// <summary>
        /// Starts as every marking tape in the drawing. The cover, grommet, clip and protector
        /// steps remove the tapes they count, and the count left over becomes the 마킹테이프수 value.
        /// </summary>
        private IList<MarkingTapeAssignment> _allMTape;
        /// <summary>
        /// Non-virtual connectors of the current drawing. Used only to decide which connector ends
        /// get the default group when no grouping record exists.
        /// </summary>
        private IEnumerable<ConnectorAssignment> normalConnItems; //일반커넥터 리스트
        /// <summary>
        /// Recomputed for each part number by GetPtnCfgDic. It is merged into _KeyDic at the start
        /// of SUBASS_MH_Analist, before any step reads values such as 아이템사이즈.
        /// </summary>
        private Dictionary<string, double> ptnCfgValueDic;  // 제품 선언 checker list 
        /// <summary>
        /// Loaded once in Create from both formula collections. An IDNO that appears in both
        /// collections makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, String> _IDNO_FomulaDic; //계산식에 사용되는 IDNO별 계산식
        /// <summary>
        /// Maps variable names to values for GetKeyValue. It is reassigned at the start of each
        /// SUBASS_MH_Analist call. Steps either merge into it through GetKeyDic or call Add
        /// directly; a direct Add of a key that already exists throws.
        /// </summary>
        private Dictionary<string, double> _KeyDic; //계산식에 사용되는 key dictionary
        /// <summary>
        /// Maps material type to summed quantity, built by GetMatDic. MAT[..], MAT{..} and DIM{..}
        /// tokens in formulas read it.
        /// </summary>
        private Dictionary<string, double> ptn_MatDic;  //계산식에 사용되는 품번 피싱 정보
        /// <summary>
        /// Assembly connection rows for the current design, keyed by assignment id and taken from
        /// the stored AssemblyConnection. ChkBStrapCutting and GetProtectorMap remove the rows they
        /// count, so GetacDic, which runs later, does not count them again.
        /// </summary>
        private Dictionary<string, AssyConnection> acDic;

        /// <summary>
        /// Material type of a U/H box housing, compared against library material types throughout.
        /// Both readonly constants are assigned only when the part list is non-empty.
        /// </summary>
        private readonly string UHBOX_MAT;
        private readonly string LAMP_MAT;

        //생성자
        //Param => partlist : 품번 리스트, user : 로그인 정보
        public MH_CreationToolAssy(List<MH_PartList_Assy> partList, UserMgr_M _user)
        {
            // 초기화
            this.mMHDP = partList; //품번 리스트
            this.mUser = _user; //사용자 정보
            // A null or empty list returns before the library is read. No calculation runs and
            // result_DataPool stays null.
            if (partList == null || partList.Count == 0) return;
            // The library caches must be loaded before Create, because every counting step reads
            // them for each part number.
            GetLibrary();

            this.UHBOX_MAT = "A_HOUSING_BODY_U/H";
            this.LAMP_MAT = "A_HOUSING_LAMP_TURNSIG";

            // The group list and the error container must exist before Create, because its steps
            // add groups and errors to them.
            this._GrpList = new List<string>();
            this._ec = new ErrorContainer();
            Create(); //원수산출
        }

        /// <summary>
        /// 라이브러리 DB 읽기
        /// </summary>
        private void GetLibrary()
        {
            // Any wait form that is already open is closed first, then a fresh one is shown with
            // this step's caption and description.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("서브/조립 원수산출");
            SplashScreenManager.Default.SetWaitFormDescription("라이브러리 읽는 중...");

            // All base parts are keyed by internal number. When a number repeats, the first part
            // is kept and later ones are skipped, so Add never sees a duplicate.
            IList<Part> tmp = Helper.SearchInternalNumberHelper.GetBasePartByAllLibrary();
            this.LibAllMaterial = new Dictionary<string, Part>();
            foreach (Part p in tmp)
            {
                if (LibAllMaterial.ContainsKey(p.InternalNumber)) continue;
                LibAllMaterial.Add(p.InternalNumber, p);
            }

            LibConnList = HarnessAppSettings.PartDB.Parts<ConnectorHousing>();
            LibCavity = HarnessAppSettings.PartDB.Parts<Cavity>();

            LibEarthList = new List<string>();
            // Internal numbers of connectors whose SubType is Earth. GetTmlMap skips wire ends
            // whose connector id is in this list.
            foreach (ConnectorHousing ch in LibConnList.Where(lc => lc.SubType.Equals("Earth")))
            {
                LibEarthList.Add(ch.InternalNumber);
            }

            LibCavitySeal = HarnessAppSettings.PartDB.Parts<CavitySeal>();     //Seal 라이브러리 리스트
            SplashScreenManager.CloseForm();
        }


        /// <summary>
        /// 원수를 구하기 위한 원천 데이터를 생성한다. (서브)
        /// </summary>
        public void Create()
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("서브/조립 원수산출");

            //DB값 정의
            IList<STUserLevel> lst_level = HarnessAppSettings.ManHourManagerDB.Items<STUserLevel>();
            // Header of the run's result pool. Place name and user level come from the first list
            // entry, so every entry is treated as sharing them.
            result_DataPool = new MH_Result_DataPool("Assy")
            {
                placeName = this.mMHDP[0].PlaceName,
                UserLevel = this.mMHDP[0].UserLevel,
                UserNm = this.mUser.UserNm,
                Date = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
            };

            // 원수 산출 시작
            int loopcnt = 0;
            // loopcnt only feeds the progress text. It is advanced on each skip path that shows a
            // message and after each saved result.
            int loopallcnt = mMHDP.Count;
            // Grouping records are looked up by design id. When several match, the last one is
            // used.
            MongoRepository<SubGroupingDbModel> gpdb;
            gpdb = new MongoRepository<SubGroupingDbModel>(HarnessAppSettings.SubGroupingAddress);


            string address = HarnessAppSettings.ManHourManagerAddress;
            MongoRepository<MH_Result_Assy> MH_Inputdb;
            MH_Inputdb = new MongoRepository<MH_Result_Assy>(address);

            // Formulas from the sub and assembly collections share one dictionary keyed by IDNO,
            // so every result holds one value per IDNO from both collections.
            this._IDNO_FomulaDic = new Dictionary<string, string>();
            MongoRepository<MH_STInfo_Sub> db_Map_Sub = new MongoRepository<MH_STInfo_Sub>(HarnessAppSettings.ManHourManagerAddress);
            MongoRepository<MH_STInfo_Assy> db_Map_Assy = new MongoRepository<MH_STInfo_Assy>(HarnessAppSettings.ManHourManagerAddress);
            foreach (MH_STInfo_Sub item in db_Map_Sub)
            {
                _IDNO_FomulaDic.Add(item.IDNO, item.Fomula);
            }

            foreach (MH_STInfo_Assy item in db_Map_Assy)
            {
                _IDNO_FomulaDic.Add(item.IDNO, item.Fomula);
            }

            // The level value is that of the first STUserLevel whose Level equals the first
            // entry's UserLevel; First throws when none matches. The zero branch applies only to
            // an empty list, which the constructor already turns away.
            double Level = loopallcnt > 0 ? lst_level.First(ul => ul.Level.Equals(mMHDP[0].UserLevel)).Value : 0;
            this._KeyDic = new Dictionary<string, double>();
            // Library errors reported by the drawing builder are collected across all part numbers
            // and shown once, after the loop.
            Dictionary<string, LibErrInfo> _ErrDic = new Dictionary<string, LibErrInfo>();
            foreach (MH_PartList_Assy ptn in mMHDP)
            {
                SplashScreenManager.Default.SetWaitFormDescription("서브/조립 원수 산출...(" + loopcnt + "/" + loopallcnt + ")");
                // Each part number gets its own CAD control and its own loaded design, so drawing
                // state does not carry over between part numbers.
                ZenbeNex.CadControl dwgControl = new ZenbeNex.CadControl();
                RevisionKey rvKey = HarnessAppSettings.ProjectDB.Find<RevisionKey>(ptn.RevId);
                Design currDesign = HarnessAppSettings.ProjectDB.Find<Design>(cd => cd.ParentRevisionId.Equals(ptn.RevId));
                if (currDesign == null)
                {
                    XtraMessageBox.Show("도면이 존재하지 않습니다. \n" + ptn.PartNumber);
                    loopcnt++;
                    continue;
                }
                
                IHarnessDesign design = new DesignLoader(dwgControl, currDesign.Id, null).Create();

                // A part number that ends in '-' plus the manufacturing revision loses everything
                // from its last '-' before the drawing is built. With revision 02, ABC-02 becomes
                // ABC. Any other part number is used unchanged.
                string dwgPartNumber = ptn.PartNumber.EndsWith("-" + rvKey.ManufacturingRevision) ? ptn.PartNumber.Substring(0, ptn.PartNumber.LastIndexOf('-')) : ptn.PartNumber;
                // Build returns the drawing resolved for this part number and adds any library
                // errors to _ErrDic. A null result skips the part number without a message.
                IHarnessDesign ReplaceDesign = Bom.PartNumberDrawingBuilder.Build(dwgPartNumber, design, ref _ErrDic);
                if (ReplaceDesign == null) continue;

                // The section item's ERP code is passed to GetPtnCfgDic, which uses it for the
                // group code value.
                SectionItem d1 = Helper.HarnessProjectHelper.GetSectionItemByDesignId(currDesign.Id);
                MongoRepository<AssemblyConnection> mo_ac = new MongoRepository<AssemblyConnection>(HarnessAppSettings.ManHourManagerAddress);

                // A design with no stored assembly connection gets a new one with only its id set.
                // acDic then points at that object's dictionary, which later steps read and remove
                // rows from.
                AssemblyConnection ac = mo_ac.GetById(currDesign.Id);
                if (ac == null) ac = new AssemblyConnection() { Id = currDesign.Id };
                this.acDic = ac.AssyConnectionDic;

                //제품선언에서 얻을 수 있는 Checker정보
                this.ptnCfgValueDic = GetPtnCfgDic(ptn, d1.ERPCode);

                MFGBomDataPool dataBomPool = new MFGBomDataPool();
                MFGSubDataPool dataSubPool = new MFGSubDataPool();

                //Usage list 조회
                try
                {
                    // The BOM record must match both the part number and the revision id. A query
                    // exception or a null result skips the part number with a message.
                    dataBomPool = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(
                         MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", ptn.PartNumber)).Find(m => m.RevisionId == ptn.RevId);
                }
                catch
                {
                    XtraMessageBox.Show("BOM Data가 생성되지 않은 품번입니다. \n" + ptn.PartNumber);
                    loopcnt++;
                    continue;
                }
                if (dataBomPool == null)
                {
                    XtraMessageBox.Show("BOM Data를 찾을 수 없습니다. \n" + ptn.PartNumber);
                    loopcnt++;
                    continue;
                }


                //Sublist 조회
                try
                {
                    // Connector ids in every sub record are cut back to their base internal number
                    // so that library lookups match. A null result makes the loop throw, so that
                    // case also lands in the catch and skips the part number.
                    dataSubPool = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(
                        MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", ptn.PartNumber)).Find(m => m.RevisionId == ptn.RevId);
                    // Connector는 전용 internalnumber에서 원래 품번으로 재설정.
                    foreach (WireSubRecordDX item in dataSubPool.SubList)
                    {
                        item.l_c_id = getOrgInternalNumber(item.l_c_id);
                        item.r_c_id = getOrgInternalNumber(item.r_c_id);
                    }
                }
                catch
                {
                    XtraMessageBox.Show("SUBLIST가 생성되지 않은 품번입니다. \n" + ptn.PartNumber);
                    loopcnt++;
                    continue;
                }
                if (dataSubPool == null)
                {
                    XtraMessageBox.Show("SUBLIST를 찾을 수 없습니다. \n" + ptn.PartNumber);
                    loopcnt++;
                    continue;
                }


                // currGroupData stays null when no grouping record exists. ChangeGroup then leaves
                // every connector and circuit in group 0101 and no tube or grommet in a group.
                SubGroupingDbModel currGroupData = null;
                this.normalConnItems = ReplaceDesign.Document.PartAssignments.GetItems<ConnectorAssignment>().Where(c => !c.IsVirtual);

                // Without a grouping record, every wire gets group 0101. Each wire end whose
                // location names a non-virtual connector also gets connector group 0101; other
                // ends are left as they are.
                if (!gpdb.Any(gp => gp.DesignID.Equals(currDesign.Id)))
                {
                    XtraMessageBox.Show("그룹핑이 완료되지 않은 품번입니다. \n  " + ptn.PartNumber + "\n기본값으로 생성됩니다." );

                    foreach (WireSubRecordDX sub in dataSubPool.SubList)
                    {
                        sub.grpno = "0101";
                        if (!string.IsNullOrEmpty(sub.l_c_id))
                        {
                            if (normalConnItems.Any(c => c.Name.Equals(sub.l_c_loc))) sub.l_c_grp = "0101";
                        }
                        if (!string.IsNullOrEmpty(sub.r_c_id))
                        {
                            if (normalConnItems.Any(c => c.Name.Equals(sub.r_c_loc))) sub.r_c_grp = "0101";
                        }
                    }
                }
                else
                {
                    //gpdb와 DesignID가 동일한 Last값 조회
                    currGroupData = gpdb.Last(gp => gp.DesignID.Equals(currDesign.Id));
                                                    
                    foreach (string data in currGroupData.Data)
                    {
                        // data format             CIR, 0101, 56, RCSAF151865 
                        //                         CON, 0101, 88, EHC-50-21
                        //                         GROMMET, 0101, 1d7f8032 - 8430 - 4fc3 - a0c4 - 3c4e6c04e126, 1128.00
                        string[] grpArry = data.Split(',');

                        // Row fields are kind, group, key[, extra]. CIR rows match the circuit
                        // number in field 3. CON rows match the connector location in field 4. At
                        // most the first 4 characters of the group are used, and an empty group
                        // gives "0101".
                        if (grpArry[0].Equals("CIR"))
                        {
                            foreach (WireSubRecordDX wire in dataSubPool.SubList.Where(wire => wire.cir_no.Equals(grpArry[2])))
                            {
                                wire.grpno = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length));
                            }
                        }
                        if (grpArry[0].Equals("CON"))
                        {
                            // Left and right ends are matched separately, so a wire whose two ends
                            // sit at the named location gets both connector groups set.
                            foreach (WireSubRecordDX wire in dataSubPool.SubList.Where(wire => wire.l_c_loc.Equals(grpArry[3])))
                            {
                                wire.l_c_grp = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length));
                            }
                            foreach (WireSubRecordDX wire in dataSubPool.SubList.Where(wire => wire.r_c_loc.Equals(grpArry[3])))
                            {
                                wire.r_c_grp = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length));
                            }
                        }
                    }
                }


                // Design 변경시 DesignID에 의해 결속 정보 변경
                SectionItem si = FindHelper.GetDbSectionItemModelByIHarnessDesign(ReplaceDesign);


                // The per-part lists are rebuilt before the calculation. The banded connectors are
                // found now; the tube list and the lever/cover node list start empty for
                // SubDrawingDataCreator to fill.
                this.bandedConnList = GetBandedConnList(ReplaceDesign);
                this.InSubTubeList = new List<string>();
                this.LeverCoverNodeIDs = new List<string>();

                //사용자별 Usage List 정보 사만 
                List<UsgMattList> UsageList = GetMattList(dataBomPool.UsageList);

                //에어백 정보 얻기
                AirbagConnList ALData = new AirbagConnList();
                // An airbag part number brings in a second drawing whose counts feed the ASSY_
                // keys and 낱단자수. If that drawing is missing, ALData stays empty and a message is
                // shown.
                if (!string.IsNullOrEmpty(ptn.AirBagPNo))
                {
                    ZenbeNex.CadControl dwgAL = new ZenbeNex.CadControl();
                    Design ALDesign = HarnessAppSettings.ProjectDB.Find<Design>(cd => cd.ParentRevisionId.Equals(ptn.AirBagRevId));
                    if (ALDesign == null)
                    {
                        XtraMessageBox.Show("A/BAG 도면이 존재하지 않습니다.(A/BAG 정보는 생략됩니다) \n" + ptn.AirBagPNo);
                    }
                    else
                    {
                        IHarnessDesign designAL = new DesignLoader(dwgAL, ALDesign.Id, null).Create();
                        // If the third character from the end is '-', the last three characters
                        // are dropped, so ABC-01 becomes ABC. Otherwise the airbag part number is
                        // used unchanged.
                        string dwgALPartNumber = ptn.AirBagPNo.Substring(ptn.AirBagPNo.Length - 3, 1) == "-" ? ptn.AirBagPNo.Substring(0, ptn.AirBagPNo.Length - 3) : ptn.AirBagPNo;
                        IHarnessDesign designAL_Replace = Bom.PartNumberDrawingBuilder.Build(dwgALPartNumber, designAL, ref _ErrDic);
                        IList<WireList> wireList = Helper.FindHelper.GetDbWireListByIHarnessDesignId(ALDesign.Id);
                        ALData = GetAirBagData(designAL_Replace, wireList);
                    }
                }



                //원수 산출
                Dictionary<string, double> MH_Result = SUBASS_MH_Analist(dataSubPool, dataBomPool, ReplaceDesign, currGroupData, ALData);
                // A null result means SubDrawingDataCreator found a connector missing from the
                // library. break stops all remaining part numbers, not only this one, and the
                // error dialogs below still follow.
                if (MH_Result == null) break;

                // CirCnt counts every sub record, including the virtual '#' circuits that the 회로수
                // key leaves out.
                MH_Result_Assy mh_Result_Assy = new MH_Result_Assy()
                {
                    Project = ptn.Project,
                    Item = ptn.Item,
                    CirCnt = dataSubPool.SubList.Count(),
                    PartNumber = ptn.PartNumber,
                    UserLevel = Level,
                    Plan_Y = ptn.Plan_Y,
                    Plan_M = ptn.Plan_M,
                    Plan_D = ptn.Plan_D,
                    MH_Result = MH_Result
                };

                result_DataPool.PartListDic.Add(mh_Result_Assy.Id, mh_Result_Assy.Project + "|" + mh_Result_Assy.Item + "|" + mh_Result_Assy.PartNumber);

                // Each result is written as soon as it is computed, so results for part numbers
                // handled before a break are kept.
                MH_Inputdb.Update(mh_Result_Assy);
                loopcnt++;
            }
            SplashScreenManager.CloseForm();
            //Error_Lib
            if (_ErrDic.Keys.Count > 0)
            {
                FrmBomError frmBomError = new FrmBomError();
                frmBomError.SetLibErrInfoInListView(_ErrDic);
                frmBomError.ShowDialog();
            }

            // Errors are summed over all checker types. This dialog, like the library-error dialog
            // above, appears only when there is at least one entry.
            int errCount = 0;
            foreach (KeyValuePair<CheckerType, List<ErrorInfo>> err in this._ec._Errors) errCount += err.Value.Count;
            if (0 < errCount)
            {
                FrmBomError frmBomError = new FrmBomError();
                frmBomError.SetErrInfoInListView(this._ec._Errors);
                frmBomError.ShowDialog();
            }

        }

        //원수산출
        private Dictionary<string, double> SUBASS_MH_Analist(MFGSubDataPool ptnSubData,
                                                            MFGBomDataPool ptnUsgData,
                                                            IHarnessDesign ptnDWG,
                                                            SubGroupingDbModel currGroupData,
                                                            AirbagConnList airbagData)
        {
            //계산식에 사용되는 변수 정보
            this._KeyDic = MhHelper.ConfigValueDic();
            // Order matters here. The product-declaration values must be in _KeyDic before
            // SubDrawingDataCreator reads 아이템사이즈. SubDrawingDataCreator must run before the other
            // drawing steps, because its ChangeGroup and SetCircuirPairList calls set up the group
            // numbers, _GrpList and pair routes that the later steps use.
            GetKeyDic(this.ptnCfgValueDic);
            // _allMTape holds every marking tape at this point. Later steps remove the tapes they
            // count, and the remainder is counted below.
            this._allMTape = ptnDWG.Document.PartAssignments.GetItems<MarkingTapeAssignment>();

            //설계도면에서 추출되는 값들
            Dictionary<string, double> dwgDicData = SubDrawingDataCreator(ptnDWG, currGroupData, ptnSubData.SubList);
            // A null from SubDrawingDataCreator is passed up so that Create stops.
            if (dwgDicData == null) return null;

            //커넥터 결속 인 원수를 얻기 위한 그룹핑
            List<SubBindingList> subBindList = GetBindList(ptnSubData.SubList);
            // From the bind groups: 서브물수 is the number of groups, 단자보호캡수 sums their tmlCnt, and
            // 서브물수_1000이상 counts groups whose longest wire is at least 1000.
            dwgDicData.Add("서브물수", subBindList.Count);
            dwgDicData.Add("단자보호캡수", subBindList.Sum(sub => sub.tmlCnt));
            dwgDicData.Add("서브물수_1000이상", subBindList.Count(bnd => bnd.maxLength >= 1000));

            // Circuits whose number contains '#' are left out of 회로수.
            IEnumerable<WireSubRecordDX> wireExceptVirtual = ptnSubData.SubList.Where(sub => !sub.cir_no.Contains("#"));
            _KeyDic.Add("회로수", wireExceptVirtual.Count());

            //임시 계산식에 필요한 계산 Map
            GetKeyDic(dwgDicData);
            GetKeyDic(GetBoxBoltNut(ptnDWG));                           //UH BOX BOLT,너트의 임시계산값 반환
            GetKeyDic(GetTmlMap(subBindList, airbagData));               //단자수 계산시에 필요한 계산식 반환
            GetKeyDic(GetSubPackage(ptnDWG, subBindList));               //시브 작업 공정 그룹의 최대길이 반환
            // GetKeyDic adds into keys that already exist. The band strap keys that
            // ChkBStrapCutting and GetProtectorMap both return under the same names are therefore
            // summed, not replaced.
            GetKeyDic(ChkBStrapCutting(ptnDWG));                        //Band Strap 임시 계산값 반환
            GetKeyDic(GetHookWireConn(ptnDWG, subBindList, airbagData)); //커넥터에 체결된 전선 길이 반환
            GetKeyDic(GetEarthMap(ptnSubData));                          //EARTH 임시 계산값 반환
            GetKeyDic(GetTapeTubeMap(ptnDWG));                          //튜브에 체결되는 테이프류 반환
            // GetProtectorMap puts keys such as 멀티박스_커넥터체결, 프로텍터_커넥터체결 and the protector taping
            // keys into _KeyDic at zero. GetacDic later increments them through the indexer, which
            // requires them to exist, so GetProtectorMap must run first.
            GetKeyDic(GetProtectorMap(ptnDWG));                         //프로텍터류 계산값 반환
            // The marking tape count is taken after the earlier steps remove the tapes they have
            // already counted.
            _KeyDic.Add("마킹테이프수", this._allMTape.Count);
            GetKeyDic(GetRelayConn(ptnDWG, subBindList));               //릴레이류 임시 계산값 반환
            // GetacDic runs after the band and protector steps have removed the acDic rows they
            // counted, so each row is counted once.
            GetacDic(ptnDWG, ptnSubData);                               //AC 테이블 반환
            // ptn_MatDic must be set before any formula is converted, because MAT and DIM tokens
            // read it. GetMatDic also adds the EPDM and tab-terminal keys to _KeyDic.
            this.ptn_MatDic = GetMatDic(ptnUsgData.UsageList);             //제품투입 원부자재 품번 계산값 반환
            Dictionary<string, double> MH_ResultDic = new Dictionary<string, double>();
            // Every stored formula is evaluated for every part number. ConvertMatType turns each
            // formula into a string of numbers and operators, and MhHelper evaluates that string.
            foreach (var IdnoItem in _IDNO_FomulaDic)
            {
                string s = ConvertMatType(IdnoItem.Value);
                MH_ResultDic.Add(IdnoItem.Key, MhHelper.FomulaCalculateStr(s));
            }

            return MH_ResultDic;
        }

        /// <summary>
        /// Rewrites a formula so that each variable token becomes its value. Tokens are runs of
        /// characters that are not operators; '[', ']', '{' and '}' are not operators, so MAT[..]
        /// stays one token. For example, MAT[X]+2 with ptn_MatDic X = 3 becomes 3+2. The .AND.,
        /// .OR. and ≠ forms are first replaced with &amp;, | and !.
        /// </summary>
        private string ConvertMatType(string vStr)
        {
            vStr = vStr.Replace(".AND.", "&");
            vStr = vStr.Replace(".OR.", "|");
            vStr = vStr.Replace("≠", "!");
            string op = "+-*/()&|!=<>≤≥?:";
            int vlen = vStr.Length;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < vlen; i++)
            {
                char s = vStr[i];
                // A '/' with U before it and H after it stays inside the token, so names
                // containing U/H, such as the U/H box material type, are not split at the slash.
                bool isU_H = s.ToString() == "/" && vStr.Substring(i - 1, 3) == "U/H" ? true : false;
                if (!op.Contains(s) || isU_H)
                {
                    sb.Append(s);
                }
                else
                {
                    string sVal = sb.ToString();
                    if (sVal.Length > 0)
                    {
                        string ParamVal = GetKeyValue(sVal);
                        // The token that just ended is cut out of vStr and its value put in its
                        // place. i moves back by the length difference so it points at the
                        // operator again. For MAT[X]+2, i is 6 at '+'; the six-character token
                        // becomes 3, vStr becomes 3+2, and i drops to 1, the '+'.
                        string s1 = vStr.Substring(0, i - sVal.Length);
                        string s2 = vStr.Substring(i, vlen - i);
                        vStr = s1 + ParamVal + s2;
                        vlen = vStr.Length;
                        i -= (sVal.Length - ParamVal.Length);
                        sb.Remove(0, sb.Length);
                    }
                }
                
            }
            // A token at the very end has no operator after it, so it is replaced here using the
            // current length of vStr.
            string sVal2 = sb.ToString();
            if (sVal2.Length > 0)
            {
                string ParamVal2 = GetKeyValue(sVal2);
                string s1 = vStr.Substring(0, vlen - sVal2.Length);
                vStr = s1 + ParamVal2;
            }
            // An empty formula becomes "0".
            return string.IsNullOrEmpty(vStr) ? "0" : vStr;
        }

        /// <summary>
        /// Resolves one token to a number string. MAT[x] is an exact ptn_MatDic lookup, with 0 when
        /// absent. MAT{x} sums every ptn_MatDic entry whose key contains x. DIM{x} sums
        /// length-weighted entries. Any other token is looked up in _KeyDic; if absent, it is kept
        /// when it is a plain number, and otherwise logged as an error and turned into 0.
        /// </summary>
        private string GetKeyValue(string keyStr)
        {
            double dblParam;
            string strParamVal;
            if (keyStr.Contains("MAT["))
            {
                keyStr = keyStr.Replace("MAT[", "");
                keyStr = keyStr.Replace("]", "");
                if (ptn_MatDic.ContainsKey(keyStr))
                {
                    dblParam = ptn_MatDic[keyStr];
                    strParamVal = dblParam.ToString();
                }
                else strParamVal = "0";
            }
            else if (keyStr.Contains("MAT{"))
            {
                keyStr = keyStr.Replace("MAT{", "");
                keyStr = keyStr.Replace("}", "");
                double sum = 0;
                foreach (var item in ptn_MatDic.Where(d => d.Key.Contains(keyStr)))
                {
                    sum += item.Value;
                }
                strParamVal = sum.ToString();
            }
            else if (keyStr.Contains("DIM{"))
            {
                keyStr = keyStr.Replace("DIM{", "");
                keyStr = keyStr.Replace("}", "");
                double sum = 0;
                foreach (var item in ptn_MatDic.Where(d => d.Key.Contains(keyStr)))
                {
                    var splitKey = item.Key.Split('_');
                    // For a key with more than three '_' parts, the fourth part is the count;
                    // otherwise the count is the key with x removed. A count that cannot be parsed
                    // stays 0. A value above the count is taken as is, otherwise count times
                    // value: key A_B_C_5 with value 2 adds 10, and with value 8 adds 8.
                    string cnt = splitKey.Count() > 3 ? splitKey[3] : item.Key.Replace(keyStr, "");
                    int lenCnt = 0;
                    try
                    {
                        lenCnt = Convert.ToInt32(cnt);
                    }
                    catch { }

                    double tmpSum = item.Value > lenCnt ? item.Value : lenCnt * item.Value;
                    sum += tmpSum;
                }
                strParamVal = sum.ToString();
            }
            else
            {
                if (_KeyDic.ContainsKey(keyStr))
                {
                    dblParam = _KeyDic[keyStr];
                    strParamVal = dblParam.ToString();
                }
                else
                {
                    // Only digits and '.' pass as a literal, so 12.5 is returned as is, while a
                    // name such as AB makes this loop log an error and return 0.
                    strParamVal = keyStr;
                    for (int j = 0; j < keyStr.Length; j++)
                    {
                        char c = keyStr[j];

                        if (!Char.IsDigit(c) && (!c.Equals('.')))
                        {
                            // Each unknown name is recorded once as a KeyCode error. The Count
                            // test only skips the Any scan when the list is empty.
                            if (_ec._Errors[CheckerType.KeyCode].Count == 0
                                || (!_ec._Errors[CheckerType.KeyCode].Any(e => e._key == keyStr)))
                                _ec.AddError(CheckerType.KeyCode, keyStr, "변수명을 알 수 없음");

                            //한자리라도 숫자가 아니면 에러 처리
                            strParamVal = "0";
                            break;
                        }
                    }
                }
            }
            return strParamVal;
        }

        #region "원수항목들"
        /// <summary>
        /// Merges a step's values into _KeyDic: missing keys start at 0 and values are added, so
        /// two sources with the same key are summed.
        /// </summary>
        private void GetKeyDic(Dictionary<string, double> _Dictionary)
        {
            foreach (var item in _Dictionary)
            {
                if (!_KeyDic.ContainsKey(item.Key)) _KeyDic.Add(item.Key, 0);
                _KeyDic[item.Key] += item.Value;
            }
        }

        /// <summary>
        /// Counts assembly-connection work from acDic rows: connectors placed in PCB/EMS boxes,
        /// their terminal-bend checks, connectors in U/H boxes, multi boxes and protectors, and the
        /// protector fixing tapes that earlier steps left in acDic.
        /// </summary>
        private void GetacDic(IHarnessDesign ptnDwg, MFGSubDataPool ptnSubData)
        {
            // These three keys are added with Add, not merged, so they must not already be in
            // _KeyDic.
            _KeyDic.Add("PCB_BLOCK_커넥터삽입", 0);
            _KeyDic.Add("PCB_BLOCK_단자휨검사", 0);
            _KeyDic.Add("UH_BOX_커넥터삽입", 0);
            foreach (KeyValuePair<string, AssyConnection> item in acDic)
            {
                AssyConnection a = item.Value;
                if (a.Mattype.Contains("A_HOUSING_")) //Connector
                {
                    if (a.ParentMattype.Equals("A_BOX_BODY_PCB") || a.ParentMattype.Equals("A_BOX_BODY_EMS"))
                    {
                        _KeyDic["PCB_BLOCK_커넥터삽입"]++;
                        ConnectorAssignment connM = ptnDwg.Document.PartAssignments.FindItem<ConnectorAssignment>(item.Key);
                        // For a connector in a PCB or EMS box, every sub record whose left
                        // location equals the connector name and has a from-terminal adds one
                        // terminal check, and the same holds for right locations with a
                        // to-terminal.
                        var leftWire = ptnSubData.SubList.Where(s => s.l_c_loc == connM.Name && !string.IsNullOrEmpty(s.ftml));
                        _KeyDic["PCB_BLOCK_단자휨검사"] += leftWire.Count();
                        var rightWire = ptnSubData.SubList.Where(s => s.r_c_loc == connM.Name && !string.IsNullOrEmpty(s.ttml));
                        _KeyDic["PCB_BLOCK_단자휨검사"] += rightWire.Count();
                    }
                    if (a.ParentMattype.Equals(UHBOX_MAT))
                    {
                        _KeyDic["UH_BOX_커넥터삽입"]++;
                    }
                    // These two keys are incremented through the indexer; they exist only because
                    // GetProtectorMap put them into _KeyDic earlier in the run.
                    if (a.ParentMattype.Contains("A_BOX_BODY_MULTI")) //원재료/원부자재별 멀티박스 체결
                    {
                        _KeyDic["멀티박스_커넥터체결"]++;
                    }
                    if (a.ParentMattype.Contains("A_PROTECTOR")) //원재료/원부자재별 프로텍터 체결
                    {
                        _KeyDic["프로텍터_커넥터체결"]++;
                    }
                }//Connector
                // Tape rows still in acDic here are those the protector step did not remove.
                // M_TAPE(P) and M_TAPE(F) count as PE and other M_TAPE rows as PVC, and only tapes
                // whose parent is a protector are counted.
                if (a.InternalNumber.Contains("M_TAPE")) //마킹테이프
                {
                    if (a.InternalNumber.Equals("M_TAPE(P)") || a.InternalNumber.Equals("M_TAPE(F)"))
                    {
                        if (a.ParentMattype.Contains("A_PROTECTOR_CENTER_")) //원재료/원부자재별 센터프로텍터 고정 테이프
                        {
                            _KeyDic["센터프로텍터고정테이핑_PE"]++;
                        }
                        else if (a.ParentMattype.Contains("A_PROTECTOR")) //원재료/원부자재별 프로텍터 고정 테이프
                        {
                            _KeyDic["프로텍터고정테이핑_PE"]++;
                        }
                    } //PE인
                    else
                    {
                        if (a.ParentMattype.Contains("A_PROTECTOR_CENTER_")) //원재료/원부자재별 센터프로텍터 고정 테이프
                        {
                            _KeyDic["센터프로텍터고정테이핑_PVC"]++;
                        }
                        else if (a.ParentMattype.Contains("A_PROTECTOR")) //원재료/원부자재별 프로텍터 고정 테이프
                        {
                            _KeyDic["프로텍터고정테이핑_PVC"]++;
                        }
                    } //PVC인
                }//마킹테이프
            }
        }

        //제품선언 정보에서 계산식에 필요한 정보를 얻는다.
        private Dictionary<string, double> GetPtnCfgDic(MH_PartList_Assy PartItem, string GrpCode)
        {
            // Each declaration flag maps to 0 when set and 1 when not. For example, ClipChecker
            // true gives 클립검출판 = 0, and an Item without BATT gives 배터리아이템 = 1.
            Dictionary<string, double> ret = new Dictionary<string, double>() {
                    {"클립검출판",PartItem.ClipChecker?0:1},
                    {"핸드프레스",PartItem.HandPress?0:1},
                    {"ERJB보호천",PartItem.ProtecCloth?0:1},
                    {"CPG",PartItem.CpgTool?0:1},
                    {"배터리아이템",PartItem.Item.Contains("BATT")?0:1},
                    {"에어백서브",!string.IsNullOrEmpty(PartItem.AirBagPNo)?0:1}
                };
            // 에어백체크 : 품번으로 판단
            int airBagChk = 0;
            // Part numbers starting with 9170 give CFG_Abag 1, other part numbers starting with
            // 917 give 2, and all others give 0. The four-character test runs first, so a 9170
            // number never gets 2.
            if (PartItem.PartNumber.Substring(0, 4).Equals("9170"))
                airBagChk = 1;
            else if (PartItem.PartNumber.Substring(0, 3).Equals("917")) airBagChk = 2;
            ret.Add("CFG_Abag", airBagChk);

            //PRODUCT LINE 정보 구역 ----START--
            Dictionary<string, double> cfgDic = MhHelper.ConfigValueDic();
            // These product line values are read from the config dictionary using the part's own
            // text as the key, so a text that is not a key throws KeyNotFoundException. Only the
            // group code has a fallback, 99.
            ret.Add("구조검사", cfgDic[PartItem.Structure]);
            ret.Add("비젼검사", cfgDic[PartItem.VisionChecker]);
            ret.Add("아이템사이즈", cfgDic[PartItem.ItemClass]);
            ret.Add("판도사이즈", cfgDic[PartItem.BoardSize]);
            //PRODUCT LINE 정보 구역 ----END--
            ret.Add("그룹코드", cfgDic.ContainsKey(GrpCode) ? cfgDic[GrpCode] : 99);

            return ret;
        }

        //DESIGN의 에어백 정보를 구한다
        private AirbagConnList GetAirBagData(IHarnessDesign design, IList<WireList> wireList)
        {
            // Collects the counts of the airbag drawing. Virtual connectors give cavity and
            // circuit counts split into U/H box, small and normal. Real connectors are split into
            // earth, multi-pole and normal by library data. The total segment length is summed as
            // well. GetTmlMap and GetHookWireConn read the result.
            AirbagConnList ret = new AirbagConnList();
            IList<ConnectorAssignment> cPAL = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            List<ConnectorAssignment> connAll = new List<ConnectorAssignment>();
            //원 품번으로 바꾼 커넥터 사본을 만든다
            foreach (ConnectorAssignment item in cPAL)
            {
                // New ConnectorAssignment objects carry the base internal numbers, so the
                // assignments in the airbag drawing keep their own numbers.
                ConnectorAssignment tmp = new ConnectorAssignment(item);
                tmp.InternalNumber = getOrgInternalNumber(item.InternalNumber);
                connAll.Add(tmp);
            }

            foreach (ConnectorAssignment connM in connAll)
            {
                if (connM.IsVirtual) //원스파이스 연결
                {
                    Dictionary<string, CircuitReference> dic = FindHelper.GetCircuitModelMapByConnectorModel(design, connM);
                    Dictionary<string, CavityAssignment> cavitydic = new Dictionary<string, CavityAssignment>();
                    foreach (var cirItem in dic)
                    {
                        CavityAssignment cavity = FindHelper.GetCavityModelByCircuitModel(design, cirItem.Value); //Terminal 하나
                        if (!cavitydic.ContainsKey(cavity.Id))
                        {
                            cavitydic.Add(cavity.Id, cavity);
                        }
                    }
                    // Distinct cavities over the connector's circuits feed AssInsPt, while
                    // subPoints counts circuits. Two circuits on one cavity therefore add 2 to
                    // subPoints but 1 to AssInsPt.
                    ret.AssInsPt += cavitydic.Count();                                                                  // 양끝 단자 체결 및 밀착      ok

                    //커넥터에 체결된 회로중 최장 0.22초과 검출
                    Dictionary<string, CircuitReference> cirdic = FindHelper.GetCircuitModelMapByConnectorId(design, connM.Id);
                    ret.subPoints += cirdic.Count();                                                                    // 양끝 단자 체결           ok

                    if (GetMattypeByInternalNumber(connM.InternalNumber).Equals(UHBOX_MAT)) //UH BOX 커넥터
                        ret.subUHBOX += cirdic.Count();                                                                 // 양끝 단자 체결           ok
                    else
                    {
                        // For other virtual connectors, only the first wire-list row named after
                        // each circuit is classified: a cross-section of 0.22 or less counts as
                        // small, anything above as normal. A circuit with no row adds nothing.
                        foreach (var cir in cirdic)
                        {
                            foreach (var wire in wireList.Where(wl => wl.WireName.Equals(cir.Value.CircuitName)))
                            {
                                if (wire.CrossSectionAreaVal <= 0.22)
                                    ret.subSmall++;                                                                    //양끝 단자 체결           ok
                                else
                                {
                                    CavityAssignment cavity = FindHelper.GetCavityModelByCircuitModel(design, cir.Value);
                                    IEnumerable<Cavity> Cavities = LibCavity.Where(db => db.Id.Equals(cavity.PartId));
                                    //원수에는 Earth단자 유무에 대한 정보가 없다.
                                    ret.subNormal++;    //양끝 단자 체결                 ok
                                }
                                break;
                            }
                        }
                    }
                }
                else //일반 커넥터
                {
                    // Real connectors missing from the library are skipped. Earth is tested first,
                    // then multi-pole, meaning SubType Multi with at least 30 cavities; everything
                    // else counts as normal.
                    ConnectorHousing ch = LibConnList.FirstOrDefault(lc => lc.InternalNumber.Equals(connM.InternalNumber));
                    if (ch == null)//라이브러리에 없을경우 null이 나올 수 있기 때문.
                        continue;
                    if (ch.SubType.Equals("Earth"))
                        ret.ConnEarth++;    // 설비 수동 작업 커넥터 수  : 수동
                    else if (ch.NumberOfCavities >= 30 && ch.SubType.Equals("Multi")) // 다극 커넥터 수
                        ret.ConnECU++;     // 설비 수동 작업 커넥터 수  : 수동
                    else ret.ConnNormal++;      // 설비 수동 작업 커넥터 수  : 수동
                }
            }

            //에어백 총 길이 정보 
            // Topology 순회 get path 
            IList<Segment> segLst = design.Document.Topologies.GetItems<Segment>();
            // Every property of every segment adds its virtual length, each converted to an int
            // before it is added.
            foreach (Segment seg in segLst)
            {
                foreach (SegmentProperty prop in seg.Properties)
                {
                    ret.sumOfSegLength += Convert.ToInt32(prop.VirtualLength.Value.Component);
                }
            }
            return ret;
        }

        //릴레이류 계산식 임시 계산값 반환
        private Dictionary<string, double> GetRelayConn(IHarnessDesign design, List<SubBindingList> subBindList)
        {
            // Counts the connectors that share a bind group with the drawing's U/H box connector,
            // split into box, multi-pole, normal and earth. Earth locations are merged into
            // points.
            Dictionary<string, double> ret = new Dictionary<string, double>();
            ret.Add("릴레이_ECU", 0);
            ret.Add("릴레이_NORMAL", 0);
            ret.Add("릴레이_EARTH", 0);
            ret.Add("릴레이_BOX", 0);

            IList<ConnectorAssignment> cPAL = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            List<ConnectorAssignment> connAll = new List<ConnectorAssignment>();
            foreach (ConnectorAssignment item in cPAL)
            {
                ConnectorAssignment tmp = new ConnectorAssignment(item);
                tmp.InternalNumber = getOrgInternalNumber(item.InternalNumber);
                connAll.Add(tmp);
            }

            // The first non-virtual connector whose library material type is the U/H housing is
            // chosen. Later matching is by internal number, so any connector with that same number
            // counts as the box.
            ConnectorAssignment uhBoxConn = new ConnectorAssignment();
            List<string> connIDList = new List<string>();
            foreach (ConnectorAssignment connM in connAll)
            {
                if (string.IsNullOrEmpty(connM.InternalNumber))
                    continue;
                string connPartNumber = connM.InternalNumber.Replace("\t", "");
                ConnectorHousing ch = LibConnList.FirstOrDefault(lc => lc.InternalNumber.Equals(connPartNumber));
                if (ch == null)//라이브러리에 없을경우 null이 나올 수 있기 때문.
                    continue;
                if (ch.MaterialType.Equals("A_HOUSING_BODY_U/H"))
                {
                    uhBoxConn = connM;
                    break;
                }
            }
            // Without a U/H box connector, all four counts stay zero.
            if (string.IsNullOrEmpty(uhBoxConn.InternalNumber))
                return ret;
            Dictionary<string, string> UHBOXDic = new Dictionary<string, string>();
            // A bind group qualifies when any of its wires has an end at the box's internal
            // number. All connector locations in that group are then collected, and the first
            // connector id seen for a location is kept.
            foreach (SubBindingList item in subBindList)
            {
                bool isUHBox = false;
                Dictionary<string, string> connSubDic = new Dictionary<string, string>();
                foreach (WireSubRecordDX wire in item.sublist)
                {
                    if ((wire.l_c_id != null && wire.l_c_id.Equals(uhBoxConn.InternalNumber)) || (wire.r_c_id != null && wire.r_c_id.Equals(uhBoxConn.InternalNumber)))
                        isUHBox = true;

                    if (!string.IsNullOrEmpty(wire.l_c_id) && !connSubDic.ContainsKey(wire.l_c_loc))
                        connSubDic.Add(wire.l_c_loc, wire.l_c_id);
                    if (!string.IsNullOrEmpty(wire.r_c_id) && !connSubDic.ContainsKey(wire.r_c_loc))
                        connSubDic.Add(wire.r_c_loc, wire.r_c_id);
                }
                if (isUHBox)
                {
                    foreach (var con in connSubDic)
                    {
                        if (!UHBOXDic.ContainsKey(con.Key))
                            UHBOXDic.Add(con.Key, con.Value);
                    }
                }
            }

            // Locations are classified through the library: earth first, then U/H housing, then
            // multi-pole with at least 30 cavities and SubType Multi, otherwise normal. The box's
            // own location lands under 릴레이_BOX.
            foreach (var con in UHBOXDic)
            {
                ConnectorHousing ch = LibConnList.FirstOrDefault(lc => lc.InternalNumber.Equals(con.Value));
                if (ch == null)//라이브러리에 없을경우 null이 나올 수 있기 때문.
                    continue;
                if (ch.SubType.Equals("Earth"))
                {
                    //어스는 위치명의 마지막 자리를 뺀 이름이 같으면 하나의 어스 포인트로 본다
                    string earthKey = con.Key.Substring(0, con.Key.Length - 1);
                    // EARTH_1A and EARTH_1B both reduce to EARTH_1 and count as one earth point.
                    if (!connIDList.Contains(earthKey)) connIDList.Add(earthKey);
                }
                else if (ch.MaterialType.Equals("A_HOUSING_BODY_U/H"))
                {
                    ret["릴레이_BOX"]++;
                }
                else if (ch.NumberOfCavities >= 30 && ch.SubType.Equals("Multi"))
                {
                    ret["릴레이_ECU"]++;
                }
                else
                {
                    ret["릴레이_NORMAL"]++;
                }
            }

            ret["릴레이_EARTH"] = connIDList.Count();
            return ret;
        }

        //Strap Cutting 임시 계산값 반환
        private Dictionary<string, double> ChkBStrapCutting(IHarnessDesign design)
        {
            // Counts band straps and sorts them by what they hold: multi box, grommet, winding,
            // center or other protector. Bands with a drawing relation are classified by the
            // parent assignment; bands without one fall back to their acDic row.
            Dictionary<string, double> ret = new Dictionary<string, double>() {
                {"멀티박스_밴드스트랩수",0},
                {"그로멧_밴드스트랩수",0},
                {"프로텍터_밴드스트랩수",0},
                {"곡선형프로텍터_밴드스트랩수",0},
                {"센터프로텍터_밴드스트랩수",0}
            };
            IDictionary<string, IOneToOneRelation> dicOTORL = design.RelationContainer.OneToOneRelations;
            IList<EtcAssignment> bandList = design.Document.PartAssignments.GetItems<EtcAssignment>();
            foreach (EtcAssignment band in bandList)
            {
                string BandMatType = GetMattypeByInternalNumber(band.PartNumber);
                if (!BandMatType.Contains("A_STRAP_BAND"))
                {
                    continue;
                }
                // The parent id from the relation is looked up as several assignment types. A
                // protection and an etc assignment are both tested, so a parent found as both
                // could be counted twice.
                if (dicOTORL.ContainsKey(band.Id))
                {
                    IOneToOneRelation bandOTO = dicOTORL[band.Id];
                    string parentID = bandOTO.ParentRelationId;
                    Node parentNode = design.Document.Topologies.FindItem<Node>(parentID);
                    ConnectorAssignment parentConn = design.Document.PartAssignments.FindItem<ConnectorAssignment>(parentID);
                    GrommetAssignment parentGmmt = design.Document.PartAssignments.FindItem<GrommetAssignment>(parentID);
                    ProtectionAssignment parentProt = design.Document.PartAssignments.FindItem<ProtectionAssignment>(parentID);
                    EtcAssignment parentEtc = design.Document.PartAssignments.FindItem<EtcAssignment>(parentID);
                    if (parentProt != null)
                    {
                        string subMatType = GetMattypeByInternalNumber(parentProt.PartNumber);
                        if (subMatType.Equals("A_BOX_BODY_MULTI"))
                        {
                            ret["멀티박스_밴드스트랩수"]++;
                        }
                        else
                        {
                            if (subMatType.Contains("A_PROTECTOR_WINDING_"))
                            {
                                ret["곡선형프로텍터_밴드스트랩수"]++;
                            }
                            else if (subMatType.Contains("A_PROTECTOR_CENTER_"))
                            {
                                ret["센터프로텍터_밴드스트랩수"]++;
                            }
                            else
                            {
                                ret["프로텍터_밴드스트랩수"]++;
                            }
                        }
                    }
                    if (parentGmmt != null)
                    {
                        ret["그로멧_밴드스트랩수"]++;
                    }
                    if (parentEtc != null)
                    {
                        string subMatType = GetMattypeByInternalNumber(parentEtc.PartNumber);
                        if (subMatType.Equals("A_BOX_BODY_MULTI"))
                        {
                            ret["멀티박스_밴드스트랩수"]++;
                        }
                    }

                }
                else if (acDic.ContainsKey(band.Id))
                {
                    // Bands without a drawing relation are classified from their assembly
                    // connection row and removed from acDic once counted. A parent type matching
                    // none of the three tests is neither counted nor removed.
                    AssyConnection parentAC = acDic[band.Id];
                    if (parentAC.ParentMattype.Equals("A_BOX_BODY_MULTI"))
                    {
                        ret["멀티박스_밴드스트랩수"]++;
                        acDic.Remove(band.Id);
                    }
                    if (parentAC.ParentMattype.Contains("A_PROTECTOR_WINDING_"))
                    {
                        ret["곡선형프로텍터_밴드스트랩수"]++;
                        acDic.Remove(band.Id);
                    }
                    if (parentAC.ParentMattype.Contains("A_PROTECTOR_CENTER_"))
                    {
                        ret["센터프로텍터_밴드스트랩수"]++;
                        acDic.Remove(band.Id);
                    }
                }
            }
            return ret;
        }

        //커넥터에 커버,레버,홀더 등이 결합된 Sample 원수산출
        private List<string> GetBandedConnList(IHarnessDesign design)
        {
            // Returns the ids of parts that carry a forming or pull-out annotation. These are the
            // parents of matching memo figures, plus connectors whose visible connector-relation
            // child figure matches. GetHookWireConn counts them as formed connectors.
            List<string> ret = new List<string>();
            List<string> relationList = new List<string>();
            IDictionary<string, IOneToOneRelation> dicOTORL = design.RelationContainer.OneToOneRelations;
            IList<UserMemoAssignment> memoList = design.Document.PartAssignments.GetItems<UserMemoAssignment>();
            foreach (UserMemoAssignment memoAssy in memoList)
            {
                IFigure fig = design.Presentor.FigureContainer.FindFigure(memoAssy.Id);
                if (fig == null)
                    continue;
                if (AnntextFigure(fig))
                    relationList.Add(memoAssy.Id);
            }
            // Each matching memo must have a one-to-one relation; the indexer throws otherwise.
            // The parent id is added even when the parent is not a connector.
            foreach (string id in relationList)
            {
                string parentID = dicOTORL[id].ParentRelationId;
                ret.Add(parentID);
            }
            IList<ConnectorAssignment> connList = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            // Connectors already in the list are skipped, and the scan of a connector's figures
            // stops at the first match, so a connector is added only once from this loop.
            foreach (ConnectorAssignment conn in connList)
            {
                if (ret.Contains(conn.Id))
                    continue;
                List<IFigure> figLst = new List<IFigure>();
                List<IFigure> connGrpFig = FindHelper.GetChildFigureListByParentId(design, conn.Id);
                foreach (IFigure item in connGrpFig)
                {
                    if (design.Presentor.FigureContainer.ContainsUnvisibleFigure(item.UniqueName))
                        continue;
                    if (item.Tag != null && item.Tag.Equals(HarnessTags.ConnectorRelation))
                    {
                        if (AnntextFigure(item))
                        {
                            ret.Add(conn.Id);
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Checks whether a figure is an annotation text containing 성형 or 인출, descending
        /// recursively into compound figures. A text figure in category -89 goes down the compound
        /// path instead of being read as text, so its own text is not checked.
        /// </summary>
        private bool AnntextFigure(IFigure mFigure)
        {
            //Annotation 정의  PartName만 체크, 멀티블럭은 각 라벨 Y 값을 체크하여 값 넣는다.
            TextFigure t = mFigure as TextFigure;
            if (t == null || mFigure.Category == -89)
            {
                CompoundFigure c = mFigure as CompoundFigure;
                if (c == null) return false;
                foreach (IFigure f in c.Figures)
                {
                    if (AnntextFigure(f)) return true;
                }
            }
            else //주석 구매 품명 
            {
                string strTxt = t.Text;
                return strTxt.Contains("성형") || strTxt.Contains("인출");
            }
            return false;
        }

        //계산식의 프로텍터 정보 계산값 반환
        private Dictionary<string, double> GetProtectorMap(IHarnessDesign design)
        {
            // Counts protector work: protectors by shape and cover type with their branch and
            // locker counts, gaskets, bushings, band straps, fixing tapes at the protector node,
            // and leftover tapes whose acDic parent is a protector, multi box or grommet. Counted
            // tapes are removed from _allMTape and acDic.
            Dictionary<string, double> ret = new Dictionary<string, double>() {
                {"멀티박스_커넥터체결",0},
                {"프로텍터수",0},
                {"직선형프로텍터수_커버없음",0},		// 프로텍터가 관통하고 있는 노드 중 1곳만 커버 컬럼이 1보다 크면 이 값을 카운트 (분기수는 합산)
                {"직선형프로텍터분기수_커버없음",0},
                {"직선형프로텍터수_커버분리",0},		// 커버와 간섭이 없으나, 떨림방지단자 체결 or 분기가 3개 이상이면 여기 포함 (분기수는 합산)
                {"직선형프로텍터분기수_커버분리",0},
                {"직선형프로텍터락킹수_커버분리",0},
                {"직선형프로텍터수_커버일체",0},		// 프로텍터가 관통하고 있는 모든 노드의 커버 컬럼이 1보다 작아야함 (분기수는 합산)
                {"직선형프로텍터분기수_커버일체",0},
                {"직선형프로텍터락킹수_커버일체",0},
                {"곡선형프로텍터수_커버없음",0},		// 프로텍터가 관통하고 있는 노드 중 1곳만 커버 컬럼이 1보다 크면 이 값을 카운트 (분기수는 합산)
                {"곡선형프로텍터분기수_커버없음",0},
                {"곡선형프로텍터수_커버분리",0},		// 커버와 간섭이 없으나, 떨림방지단자 체결 or 분기가 3개 이상이면 여기 포함 (분기수는 합산)
                {"곡선형프로텍터분기수_커버분리",0},
                {"곡선형프로텍터락킹수_커버분리",0},
                {"곡선형프로텍터수_커버일체",0},		// 프로텍터가 관통하고 있는 모든 노드의 커버 컬럼이 1보다 작아야함 (분기수는 합산)
                {"곡선형프로텍터분기수_커버일체",0},
                {"곡선형프로텍터락킹수_커버일체",0},
                {"3차원프로텍터수",0},
                {"3차원프로텍터분기수",0},
                {"3차원프로텍터락킹수",0},
                {"프로텍터가스켓_앞단부",0},
                {"프로텍터가스켓_뒷단부",0},
                {"프로텍터부싱",0},
                {"프로텍터고정테이핑_PE",0},
                {"프로텍터고정테이핑_PVC",0},
                {"센터프로텍터고정테이핑_PE",0},
                {"센터프로텍터고정테이핑_PVC",0},
                {"프로텍터_커넥터체결",0},
                {"센터프로텍터수_커버없음",0},		// 프로텍터가 관통하고 있는 노드 중 1곳만 커버 컬럼이 1보다 크면 이 값을 카운트 (분기수는 합산)
                {"센터프로텍터분기수_커버없음",0},
                {"센터프로텍터수_커버분리",0},		// 커버와 간섭이 없으나, 떨림방지단자 체결 or 분기가 3개 이상이면 여기 포함 (분기수는 합산)
                {"센터프로텍터분기수_커버분리",0},
                {"센터프로텍터락킹수_커버분리",0},
                {"센터프로텍터수_커버일체",0},		// 프로텍터가 관통하고 있는 모든 노드의 커버 컬럼이 1보다 작아야함 (분기수는 합산)
                {"센터프로텍터분기수_커버일체",0},
                {"센터프로텍터락킹수_커버일체",0},
                {"멀티박스_고정테이프_PVC",0},
                {"멀티박스_고정테이프_PE",0},
                {"곡선형프로텍터_밴드스트랩수",0},
                {"센터프로텍터_밴드스트랩수",0},
                {"프로텍터_밴드스트랩수",0},
                {"그로멧_밴드스트랩수",0}
            };
            IList<ProtectionAssignment> protectionList = design.Document.PartAssignments.GetItems<ProtectionAssignment>();
            int gasCnt = 0;
            IRelationContainer dicRelC = design.RelationContainer;
            foreach (ProtectionAssignment protItem in protectionList)
            {
                string protMat = GetMattypeByInternalNumber(protItem.PartNumber);
                // The branch and locker counts are two-digit fields at fixed offsets from the end
                // of the material type. A type ending in 03_02A gives 3 branches and 2 lockers. An
                // empty or non-numeric field makes Substring or Convert throw, and the catch sets
                // the count to 0.
                int mat_L = protMat.Length;
                int computeCnt = 0;
                try
                {
                    computeCnt = Convert.ToInt32(protMat.Substring(mat_L - 6, 2));
                }
                catch { computeCnt = 0; }
                int lockerCnt = 0;
                try
                {
                    lockerCnt = Convert.ToInt32(protMat.Substring(mat_L - 3, 2));
                }
                catch { lockerCnt = 0; }
                ret["프로텍터수"]++;

                // Every protection must have a one-to-one relation to its node; the indexer throws
                // otherwise.
                IOneToOneRelation protRelation = dicRelC.OneToOneRelations[protItem.Id];
                List<string> nodeIds = new List<string>() { protRelation.ParentRelationId };
                var mTapeMap = FindHelper.GetMtapeMapByNodeModelMap(design, nodeIds);
                // Tapes at the protector's node are counted here, so they are taken off _allMTape
                // and are not counted again in 마킹테이프수.
                foreach (var epart in mTapeMap)
                {
                    //원수계산 완료한 심별 테이프 리스트에서 삭제
                    MarkingTapeAssignment mtape = _allMTape.FirstOrDefault(m => m.Id.Equals(epart.Key));
                    if (mtape != null)
                        _allMTape.Remove(mtape);
                }

                foreach (MarkingTapeAssignment mtape in mTapeMap.Values)
                {
                    if (mtape.MktapeColorCode == "P" || mtape.MktapeColorCode == "F")
                    {
                        if (protMat.Contains("A_PROTECTOR_CENTER_"))
                            ret["센터프로텍터고정테이핑_PE"]++;
                        else
                            ret["프로텍터고정테이핑_PE"]++;
                    }
                    else
                    {
                        if (protMat.Contains("A_PROTECTOR_CENTER_"))
                            ret["센터프로텍터고정테이핑_PVC"]++;
                        else
                            ret["프로텍터고정테이핑_PVC"]++;
                    }
                    // Removing the tape from acDic keeps GetacDic and the leftover-tape loop below
                    // from counting it a second time.
                    acDic.Remove(mtape.Id);
                }

                // Any sub-material that is not a gasket, bushing or band strap marks the protector
                // as cover-separate (2). Without such a material, a protector with lockers is
                // cover-integrated (3) and one without is no-cover (1).
                int subTypeValue = 1;
                foreach (string subMat in protItem.SubMaterials)
                {
                    string SubMat = GetMattypeByInternalNumber(subMat);
                    if (SubMat.Equals("A_GASKET_PROTECTOR_NORMAL"))
                        gasCnt++;
                    else if (SubMat.Equals("A_BUSING_PROTECTOR_NORMAL"))
                        ret["프로텍터부싱"]++;
                    else if (SubMat.Contains("A_STRAP_BAND"))
                    {
                        if (protMat.Contains("A_PROTECTOR_WINDING_"))
                        {
                            ret["곡선형프로텍터_밴드스트랩수"]++;
                        }
                        else if (protMat.Contains("A_PROTECTOR_CENTER_"))
                        {
                            ret["센터프로텍터_밴드스트랩수"]++;
                        }
                        else
                        {
                            ret["프로텍터_밴드스트랩수"]++;
                        }
                    }
                    else
                        subTypeValue = 2;
                }
                if (subTypeValue != 2)
                {
                    subTypeValue = lockerCnt > 0 ? 3 : 1;
                }
                // Winding and center protectors use the three cover types. Three-dimensional
                // protectors ignore the cover type. Everything else is counted as straight.
                if (protMat.Contains("A_PROTECTOR_WINDING_"))
                {
                    switch (subTypeValue)
                    {
                        case 1:
                            ret["곡선형프로텍터수_커버없음"]++;
                            ret["곡선형프로텍터분기수_커버없음"] += computeCnt;
                            break;
                        case 2:
                            ret["곡선형프로텍터수_커버분리"]++;
                            ret["곡선형프로텍터분기수_커버분리"] += computeCnt;
                            ret["곡선형프로텍터락킹수_커버분리"] += lockerCnt;
                            break;
                        case 3:
                            ret["곡선형프로텍터수_커버일체"]++;
                            ret["곡선형프로텍터분기수_커버일체"] += computeCnt;
                            ret["곡선형프로텍터락킹수_커버일체"] += lockerCnt;
                            break;
                    }
                }
                else if (protMat.Contains("A_PROTECTOR_CENTER_"))
                {
                    switch (subTypeValue)
                    {
                        case 1:
                            ret["센터프로텍터수_커버없음"]++;
                            ret["센터프로텍터분기수_커버없음"] += computeCnt;
                            break;
                        case 2:
                            ret["센터프로텍터수_커버분리"]++;
                            ret["센터프로텍터분기수_커버분리"] += computeCnt;
                            ret["센터프로텍터락킹수_커버분리"] += lockerCnt;
                            break;
                        case 3:
                            ret["센터프로텍터수_커버일체"]++;
                            ret["센터프로텍터분기수_커버일체"] += computeCnt;
                            ret["센터프로텍터락킹수_커버일체"] += lockerCnt;
                            break;
                    }
                }
                else if (protMat.Contains("A_PROTECTOR_T/DIMENSIONAL_"))
                {
                    ret["3차원프로텍터수"]++;
                    ret["3차원프로텍터분기수"] += computeCnt;
                    ret["3차원프로텍터락킹수"] += lockerCnt;
                }
                else
                {
                    switch (subTypeValue)
                    {
                        case 1:
                            ret["직선형프로텍터수_커버없음"]++;
                            ret["직선형프로텍터분기수_커버없음"] += computeCnt;
                            break;
                        case 2:
                            ret["직선형프로텍터수_커버분리"]++;
                            ret["직선형프로텍터분기수_커버분리"] += computeCnt;
                            ret["직선형프로텍터락킹수_커버분리"] += lockerCnt;
                            break;
                        case 3:
                            ret["직선형프로텍터수_커버일체"]++;
                            ret["직선형프로텍터분기수_커버일체"] += computeCnt;
                            ret["직선형프로텍터락킹수_커버일체"] += lockerCnt;
                            break;
                    }
                }
            }
            // Every gasket counted above goes to the front-end key, and the rear-end key is always
            // set to 0.
            ret["프로텍터가스켓_앞단부"] = gasCnt;
            ret["프로텍터가스켓_뒷단부"] = 0; // 입력하는 정보가 없음
            // Grommet band straps come from each grommet's sub-materials, one per band strap
            // material.
            IList<GrommetAssignment> grmmtList = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            foreach (GrommetAssignment gmmt in grmmtList)
            {
                foreach (string submmt in gmmt.SubMaterials)
                {
                    string SubMat = GetMattypeByInternalNumber(submmt);
                    if (SubMat.Contains("A_STRAP_BAND"))
                    {
                        ret["그로멧_밴드스트랩수"]++;
                    }
                }
            }
            // Tapes still in both _allMTape and acDic are classified by their acDic parent. They
            // are collected in DelList and removed after the loop, so _allMTape is not changed
            // while it is being enumerated.
            List<MarkingTapeAssignment> DelList = new List<MarkingTapeAssignment>();
            foreach (MarkingTapeAssignment _mtape in _allMTape)
            {
                if (acDic.ContainsKey(_mtape.Id))
                {
                    AssyConnection parentAC = acDic[_mtape.Id];
                    if (parentAC.ParentMattype.Contains("PROTECTOR"))
                    {
                        if (_mtape.MktapeColorCode == "P" || _mtape.MktapeColorCode == "F")
                        {
                            if (parentAC.ParentMattype.Contains("A_PROTECTOR_CENTER_"))
                                ret["센터프로텍터고정테이핑_PE"]++;
                            else
                                ret["프로텍터고정테이핑_PE"]++;
                        }
                        else
                        {
                            if (parentAC.ParentMattype.Contains("A_PROTECTOR_CENTER_"))
                                ret["센터프로텍터고정테이핑_PVC"]++;
                            else
                                ret["프로텍터고정테이핑_PVC"]++;
                        }
                        // A parent type can match more than one test below. The tape is then
                        // counted under each, and its second Remove calls do nothing.
                        DelList.Add(_mtape);
                        acDic.Remove(_mtape.Id);
                    }
                    if (parentAC.ParentMattype.Contains("A_BOX_BODY_MULTI"))
                    {
                        if (_mtape.MktapeColorCode == "P" || _mtape.MktapeColorCode == "F")
                        {
                            ret["멀티박스_고정테이프_PE"]++;
                        }
                        else
                        {
                            ret["멀티박스_고정테이프_PVC"]++;
                        }
                        DelList.Add(_mtape);
                        acDic.Remove(_mtape.Id);
                    }
                    if (parentAC.ParentMattype.Contains("A_GROMMET"))
                    {
                        ret["그로멧_밴드스트랩수"]++;
                        DelList.Add(_mtape);
                        acDic.Remove(_mtape.Id);
                    }

                }
            }
            foreach (MarkingTapeAssignment _mtape in DelList)
            {
                _allMTape.Remove(_mtape);
            }
            return ret;
        }

        //커넥터 기준 커넥터에 체결된 전선 길이 계산값 반환
        private Dictionary<string, double> GetHookWireConn(IHarnessDesign design, List<SubBindingList> subBindList, AirbagConnList airbagData)
        {
            // Counts connectors, U/H boxes and formed connectors, and sums the segment lengths
            // that each wire group passes through. Earth group 9999 is summed separately. It also
            // sets ASSY_커넥터수 from the airbag counts.
            Dictionary<string, double> ret = new Dictionary<string, double>();
            ret.Add("커넥터수", 0);
            ret.Add("성형커넥터수", 0);
            ret.Add("UH_BOX수", 0);
            ret.Add("그룹거치길이", 0);
            ret.Add("어스그룹거치길이", 0);
            ret.Add("ASSY커넥터수", 0);

            IList<ConnectorAssignment> cPAL = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            List<ConnectorAssignment> connAll = new List<ConnectorAssignment>();
            foreach (ConnectorAssignment item in cPAL)
            {
                ConnectorAssignment tmp = new ConnectorAssignment(item);
                tmp.InternalNumber = getOrgInternalNumber(item.InternalNumber);
                connAll.Add(tmp);
            }

            //전선수 관련사항
            IList<CircuitReference> cirList = design.Document.Connectivities.GetItems<CircuitReference>();

            // Virtual connectors are skipped. U/H box connectors are counted as housings and boxes
            // and then skip the formed-connector test.
            foreach (ConnectorAssignment connM in connAll)
            {
                if (connM.IsVirtual)
                    continue;
                string matType = GetMattypeByInternalNumber(connM.InternalNumber);
                if (matType.Contains("A_HOUSING_"))
                    ret["커넥터수"]++;
                if (matType.Equals(UHBOX_MAT)) //유에이치 박스
                {
                    ret["UH_BOX수"]++;
                    continue;
                }//유에이치 박스


                //[5] 커넥터 결속이면서 유에이치 박스가 아닌것 하니스 체결단자 수 = 단자 체결 및 밀착                                                                ok
                //             +하니스 체결 의외의 단자수 = U/H BOX  HOUSING BODY 결속의 설비 는 여기 포함되지 않는다. 수동작업에 포함   ok
                if (bandedConnList.Contains(connM.Id))
                {
                    ret["성형커넥터수"]++;
                }
            }

            //각 그룹별로 Path를 얻어서 거치 길이를 구한다.
            double Del_CntTotal = 0;
            double Del_CntTotalG = 0; //어스 포인트

            // _GrpList and each circuit's GroupNo come from ChangeGroup. For every group, the
            // nodes of its circuits are gathered, the segments between them are looked up, and
            // each segment's first property length is summed.
            foreach (string grp in _GrpList) //GroupList
            {
                Dictionary<string, Node> nodeDic = new Dictionary<string, Node>();
                foreach (CircuitReference cm in cirList.Where(cm => cm.GroupNo.Equals(grp)))
                {
                    Node sModel = FindHelper.GetNodeModelByCircuitModel(design, cm);
                    if (!nodeDic.ContainsKey(sModel.Id))
                        nodeDic.Add(sModel.Id, sModel);
                }

                Dictionary<string, Segment> segDic = FindHelper.GetSegmentModelMapByNodeModelMap_TEST(design, nodeDic);
                foreach (var segItem in segDic)
                {
                    // Group 9999 goes to the earth total, every other group to the general total.
                    if (grp == "9999")
                    {
                        Del_CntTotalG += segItem.Value.Properties[0].VirtualLength.Value.Component;
                    }
                    else
                    {
                        Del_CntTotal += segItem.Value.Properties[0].VirtualLength.Value.Component;
                    }
                }
            }
            ret["그룹거치길이"] = Del_CntTotal;
            ret["어스그룹거치길이"] = Del_CntTotalG;
            // ASSY_커넥터수 is set to the sum of the airbag drawing's earth, multi-pole and normal
            // connector counts.
            ret["ASSY_커넥터수"] = airbagData.ConnEarth + airbagData.ConnECU + airbagData.ConnNormal;

            return ret;
        }

        //계산식의 튜브에 대한 계산값 반환
        private Dictionary<string, double> GetTapeTubeMap(IHarnessDesign design)
        {
            // Counts taping, branch points, option tapes and tubes. Segment taping is split by
            // material or method and by thickness at 5 and 20. Tube taping is split by alias and
            // by width. Tubes already counted as sub insertions are excluded.
            Dictionary<string, double> ret = new Dictionary<string, double>();
            ret.Add("테이핑수_PVC_B", 0);
            ret.Add("테이핑길이_PVC_B_5이하", 0);
            ret.Add("테이핑길이_PVC_B_20이하", 0);
            ret.Add("테이핑길이_PVC_B_20초과", 0);
            ret.Add("테이핑수_PVC내열", 0);
            ret.Add("테이핑길이_PVC내열_5이하", 0);
            ret.Add("테이핑길이_PVC내열_20이하", 0);
            ret.Add("테이핑길이_PVC내열_20초과", 0);
            ret.Add("테이핑수_PVC_C", 0);
            ret.Add("테이핑길이_PVC_C_5이하", 0);
            ret.Add("테이핑길이_PVC_C_20이하", 0);
            ret.Add("테이핑길이_PVC_C_20초과", 0);
            ret.Add("테이핑수_PE_A", 0);
            ret.Add("테이핑길이_PE_A_5이하", 0);
            ret.Add("테이핑길이_PE_A_20이하", 0);
            ret.Add("테이핑길이_PE_A_20초과", 0);
            ret.Add("테이핑수_리버스PE", 0);
            ret.Add("테이핑길이_리버스PE_5이하", 0);
            ret.Add("테이핑길이_리버스PE_5초과", 0);
            ret.Add("분기_B_주분기수", 0);
            ret.Add("분기_B_가지분기수", 0);
            ret.Add("분기_P_주분기수", 0);
            ret.Add("분기_P_가지분기수", 0);
            ret.Add("크로스_B_주분기수", 0);
            ret.Add("크로스_B_가지분기수", 0);
            ret.Add("크로스_P_주분기수", 0);
            ret.Add("크로스_P_가지분기수", 0);
            ret.Add("통COT튜브수", 0);
            ret.Add("통PVC튜브수", 0);
            ret.Add("COT튜브수", 0);
            ret.Add("COT튜브길이", 0);
            ret.Add("PVC튜브수", 0);
            ret.Add("레이플렉스수", 0);
            ret.Add("V_SHEET수", 0);
            ret.Add("V_SHEET부착길이_70이하", 0);
            ret.Add("V_SHEET부착길이_70초과", 0);
            ret.Add("V_SHEET중간테이핑", 0);
            ret.Add("패드류수", 0);
            ret.Add("패드류부착길이_70이하", 0);
            ret.Add("패드류부착길이_70초과", 0);
            ret.Add("패드류중간테이핑", 0);
            ret.Add("락킹COT수", 0);
            ret.Add("락킹COT길이", 0);
            ret.Add("하드PVC수", 0);
            ret.Add("하드PVC길이", 0);
            ret.Add("COT,H_PVC_B테이핑_수", 0);
            ret.Add("COT,H_PVC_B테이핑_5이하", 0);
            ret.Add("COT,H_PVC_B테이핑_20이하", 0);
            ret.Add("COT,H_PVC_B테이핑_20초과", 0);
            ret.Add("COT,H_PVC_A테이핑_수", 0);
            ret.Add("COT,H_PVC_A테이핑_5이하", 0);
            ret.Add("COT,H_PVC_A테이핑_20이하", 0);
            ret.Add("COT,H_PVC_A테이핑_20초과", 0);
            ret.Add("COT,H_PVC_PE테이핑_수", 0);
            ret.Add("COT,H_PVC_PE테이핑_5이하", 0);
            ret.Add("COT,H_PVC_PE테이핑_20이하", 0);
            ret.Add("COT,H_PVC_PE테이핑_20초과", 0);
            ret.Add("PVC_B테이핑_수", 0);
            ret.Add("PVC_B테이핑_5이하", 0);
            ret.Add("PVC_B테이핑_20이하", 0);
            ret.Add("PVC_B테이핑_20초과", 0);
            ret.Add("PVC_A테이핑_수", 0);
            ret.Add("PVC_A테이핑_5이하", 0);
            ret.Add("PVC_A테이핑_20이하", 0);
            ret.Add("PVC_A테이핑_20초과", 0);
            ret.Add("락킹COT_30이하", 0);
            ret.Add("락킹COT_30초과", 0);
            ret.Add("HTS수", 0);
            ret.Add("HTS길이", 0);
            ret.Add("옵션테이프수", 0);
            ret.Add("슬릿테이프수", 0);
            //SegmentProperty 테이핑 싸이즈 계산
            IDictionary<string, IOneToOneRelation> dicOTOR = design.RelationContainer.OneToOneRelations;
            IList<WiringSystem.Model.Topology.Segment> segList = design.Document.Topologies.GetItems<WiringSystem.Model.Topology.Segment>();
            foreach (WiringSystem.Model.Topology.Segment seg in segList)
            {
                foreach (WiringSystem.Model.Topology.SegmentProperty prop in seg.Properties)
                {
                    double tmp_1 = prop.VirtualLength.Value.Component;
                    // Material H, F/P or E decides the bucket directly. Any other material falls
                    // through to the taping method: A is counted in the PVC내열 keys, C in the PVC_C
                    // keys, and any other non-empty method in the PVC_B keys.
                    switch (prop.TappingMaterial.Name)
                    {
                        case "H":
                            ret["테이핑수_PVC내열"]++;
                            if (seg.Thickness <= 5)
                                ret["테이핑길이_PVC내열_5이하"] += tmp_1;
                            else if (seg.Thickness <= 20)
                                ret["테이핑길이_PVC내열_20이하"] += tmp_1;
                            else
                                ret["테이핑길이_PVC내열_20초과"] += tmp_1;
                            break;
                        case "F":
                        case "P":
                            ret["테이핑수_PE_A"]++;
                            if (seg.Thickness <= 5)
                                ret["테이핑길이_PE_A_5이하"] += tmp_1;
                            else if (seg.Thickness <= 20)
                                ret["테이핑길이_PE_A_20이하"] += tmp_1;
                            else
                                ret["테이핑길이_PE_A_20초과"] += tmp_1;
                            break;
                        case "E":
                            ret["테이핑수_리버스PE"]++;
                            if (seg.Thickness <= 5)
                                ret["테이핑길이_리버스PE_5이하"] += tmp_1;
                            else
                                ret["테이핑길이_리버스PE_5초과"] += tmp_1;
                            break;
                        default:
                            switch (prop.TappingMethod.Name)
                            {
                                case "A":
                                    ret["테이핑수_PVC내열"]++;
                                    if (seg.Thickness <= 5)
                                        ret["테이핑길이_PVC내열_5이하"] += tmp_1;
                                    else if (seg.Thickness <= 20)
                                        ret["테이핑길이_PVC내열_20이하"] += tmp_1;
                                    else
                                        ret["테이핑길이_PVC내열_20초과"] += tmp_1;
                                    break;
                                case "C":
                                    ret["테이핑수_PVC_C"]++;
                                    if (seg.Thickness <= 5)
                                        ret["테이핑길이_PVC_C_5이하"] += tmp_1;
                                    else if (seg.Thickness <= 20)
                                        ret["테이핑길이_PVC_C_20이하"] += tmp_1;
                                    else
                                        ret["테이핑길이_PVC_C_20초과"] += tmp_1;
                                    break;
                                default:
                                    // continue here moves on to the next segment property, so an
                                    // empty method adds nothing.
                                    if (prop.TappingMethod.Name == "") continue;
                                    ret["테이핑수_PVC_B"]++;
                                    if (seg.Thickness <= 5)
                                        ret["테이핑길이_PVC_B_5이하"] += tmp_1;
                                    else if (seg.Thickness <= 20)
                                        ret["테이핑길이_PVC_B_20이하"] += tmp_1;
                                    else
                                        ret["테이핑길이_PVC_B_20초과"] += tmp_1;
                                    break;
                            }
                            break;
                    }
                }
            }
            //Node의 Connector Count
            IList<Node> nodeLst = design.Document.Topologies.GetItems<Node>();
            IList<CrossTapeAssignment> tmpL = design.Document.PartAssignments.GetItems<CrossTapeAssignment>();
            List<string> crossModelLst = new List<string>();
            foreach (CrossTapeAssignment cross in tmpL)
            {
                string nodeModelID1 = dicOTOR[cross.Id].ParentRelationId;
                crossModelLst.Add(nodeModelID1);
            }

            // A node with more than two segments is a branch point. It adds one main branch and
            // segment count minus two side branches, so a node with 4 segments adds 1 and 2. A
            // cross tape on the node sends it to the cross keys, and P or F taping on any attached
            // segment sends it to the P keys.
            foreach (Node node in nodeLst)
            {
                if (node.ConnectedSegments.Count > 2)
                {
                    bool isCross = crossModelLst.Contains(node.Id);
                    string TappType = "B";
                    foreach (SegmentAttachInfo sModel in node.ConnectedSegments)
                    {
                        Segment seg = design.Document.Topologies.FindItem<Segment>(sModel.SegmentId);
                        string tmpMarkStr = seg.Properties[0].TappingMaterial.Name;
                        if (tmpMarkStr.Equals("P") || tmpMarkStr.Equals("F"))
                            TappType = "P";
                    }
                    int countLen = node.ConnectedSegments.Count - 2;
                    if (isCross)
                    {
                        if (TappType.Equals("B"))
                        {
                            ret["크로스_B_주분기수"]++;
                            ret["크로스_B_가지분기수"] += countLen;
                        }
                        else
                        {
                            ret["크로스_P_주분기수"]++;
                            ret["크로스_P_가지분기수"] += countLen;
                        }
                    }
                    else
                    {
                        if (TappType.Equals("B"))
                        {
                            ret["분기_B_주분기수"]++;
                            ret["분기_B_가지분기수"] += countLen;
                        }
                        else
                        {
                            ret["분기_P_주분기수"]++;
                            ret["분기_P_가지분기수"] += countLen;
                        }
                    }
                }

            }
            //옵션테이핑
            IList<OptionTapeAssignment> optionL = design.Document.PartAssignments.GetItems<OptionTapeAssignment>();
            // One fixed internal number counts as slit tape; every other option tape counts as
            // option tape.
            foreach (OptionTapeAssignment option in optionL)
            {
                if (option.InternalNumber == "A0510-201B1")//슬릿테이프
                {
                    ret["슬릿테이프수"]++;
                }
                else
                {
                    ret["옵션테이프수"]++;
                }
            }

            //Tube에 대한 정보
            IList<TubeAssignment> tubeL = design.Document.PartAssignments.GetItems<TubeAssignment>();
            List<string> ignList = new List<string>();
            // Only tubes with no group and not already counted by GetCircuitListByTubeM are
            // counted. Grouped tubes belong to the sub process.
            foreach (TubeAssignment tube in tubeL)
            {
                //U07	P/CORD 포함 COT 난작업	0.425233
                //U01	P/CORD내 COT 체결	0.542342
                string Alias = tube.Alias;
                //UPVC : Unit, P-CORD, COT, NONE 정보
                if (string.IsNullOrEmpty(tube.GroupNo) && !InSubTubeList.Contains(tube.Id))//이중 체크 인 경우
                {

                    double tmp_1 = tube.Length;
                    double tmp_2 = tube.Width;
                    // The alias tests are independent ifs, so an alias matching several patterns
                    // is counted under each.
                    if (Alias.Length > 4 && Alias.Substring(0, 4).Equals("UPET"))//PET류는 레이*플렉스가 붙는다.
                    {
                        ret["레이플렉스수"]++;
                    }
                    if (Alias.Equals("VD") || Alias.Equals("VS"))
                    {
                        ret["V_SHEET수"]++;
                        if (tmp_2 <= 70)
                            ret["V_SHEET부착길이_70이하"] += tmp_1;
                        if (tmp_2 > 70)
                            ret["V_SHEET부착길이_70초과"] += tmp_1;
                        // Intermediate taping is one per full 200 of length, so a length of 450
                        // gives 2.
                        ret["V_SHEET중간테이핑"] += Math.Truncate(tmp_1 / 200); //중간테이핑은 소수점 제외
                    }
                    if (Alias.Equals("N03-") || Alias.Equals("N04-") || Alias.Equals("N05-"))
                    {
                        ret["패드류수"]++;
                        if (tmp_2 <= 70)
                            ret["패드류부착길이_70이하"] += tmp_1;
                        if (tmp_2 > 70)
                            ret["패드류부착길이_70초과"] += tmp_1;
                        ret["패드류중간테이핑"] += Math.Truncate(tmp_1 / 200);//중간테이핑은 소수점 제외
                    }
                    if (Alias.Contains("UCOT"))
                    {
                        ret["통COT튜브수"]++;
                        ret["COT튜브길이"] += tmp_1;
                    }
                    if (Alias.Contains("UPVC"))
                    {
                         ret["통PVC튜브수"]++;
                    }
                    if (Alias.Contains("UCCOT"))
                    {
                        ret["COT튜브수"]++;
                        ret["COT튜브길이"] += tmp_1;
                    }
                    if (Alias.Contains("UCPVC"))
                    {
                        ret["PVC튜브수"]++;
                    }
                    if (Alias.Contains("UNCOT"))
                    {
                        ret["락킹COT수"]++;
                        ret["락킹COT길이"] += tmp_1;
                    }
                    if (Alias.Contains("ZHPVC"))
                    {
                        ret["하드PVC수"]++;
                        ret["하드PVC길이"] += tmp_1;
                    }
                    // Tube taping is counted only when the tube has a tapping type code. P or F on
                    // COT and hard PVC tubes counts as PE. Otherwise the method decides between B
                    // and A, and a method that is neither adds nothing.
                    if (!string.IsNullOrEmpty(tube.TappingTypeCode))
                    {
                        string tappingType = tube.TappingTypeCode;
                        string tappingMethod = tube.TappingMethodCode;
                        if (Alias.Contains("UCCOT") || Alias.Contains("ZHPVC"))//ZHPVC이지만 COT로 취급처리
                        {
                            if (tappingType.Equals("P") || tappingType.Equals("F"))
                            {
                                ret["COT,H_PVC_PE테이핑_수"]++;
                                if (tmp_2 <= 5)
                                    ret["COT,H_PVC_PE테이핑_5이하"] += tmp_1;
                                else if (tmp_2 <= 20)
                                    ret["COT,H_PVC_PE테이핑_20이하"] += tmp_1;
                                else
                                    ret["COT,H_PVC_PE테이핑_20초과"] += tmp_1;
                            }
                            else
                            {
                                if (tappingMethod.Equals("B"))
                                {
                                    ret["COT,H_PVC_B테이핑_수"]++;
                                    if (tmp_2 <= 5)
                                        ret["COT,H_PVC_B테이핑_5이하"] += tmp_1;
                                    else if (tmp_2 <= 20)
                                        ret["COT,H_PVC_B테이핑_20이하"] += tmp_1;
                                    else
                                        ret["COT,H_PVC_B테이핑_20초과"] += tmp_1;
                                }
                                if (tappingMethod.Equals("A"))
                                {
                                    ret["COT,H_PVC_A테이핑_수"]++;
                                    if (tmp_2 <= 5)
                                        ret["COT,H_PVC_A테이핑_5이하"] += tmp_1;
                                    else if (tmp_2 <= 20)
                                        ret["COT,H_PVC_A테이핑_20이하"] += tmp_1;
                                    else
                                        ret["COT,H_PVC_A테이핑_20초과"] += tmp_1;
                                }
                            }
                        }
                        if (Alias.Contains("UCPVC"))
                        {
                            if (tappingMethod.Equals("B"))
                            {
                                ret["PVC_B테이핑_수"]++;
                                if (tmp_2 <= 5)
                                    ret["PVC_B테이핑_5이하"] += tmp_1;
                                else if (tmp_2 <= 20)
                                    ret["PVC_B테이핑_20이하"] += tmp_1;
                                else
                                    ret["PVC_B테이핑_20초과"] += tmp_1;
                            }
                            if (tappingMethod.Equals("A"))
                            {
                                ret["PVC_A테이핑_수"]++;
                                if (tmp_2 <= 5)
                                    ret["PVC_A테이핑_5이하"] += tmp_1;
                                else if (tmp_2 <= 20)
                                    ret["PVC_A테이핑_20이하"] += tmp_1;
                                else
                                    ret["PVC_A테이핑_20초과"] += tmp_1;
                            }
                        }
                        // Locking COT lengths are split at 30 only inside this block, so a locking
                        // COT tube without a tapping code is counted in 락킹COT수 but not here.
                        if (Alias.Contains("UNCOT"))
                        {
                            if (tmp_1 <= 30)
                            {
                                ret["락킹COT_30이하"] += tmp_1;
                            }
                            else
                            {
                                ret["락킹COT_30초과"] += tmp_1;
                            }
                        }
                    }
                    // HTS tubes are counted whether or not they have a tapping code.
                    if (Alias.Contains("N02-"))
                    {
                        ret["HTS수"]++;
                        ret["HTS길이"] += tmp_1;
                    }
                }
            }
            return ret;
        }

        //계산에 사용되는 어스정보 Key를 반환한다.
        private Dictionary<string, double> GetEarthMap(MFGSubDataPool ptnSubData)
        {
            // Counts battery box terminals and groups earth locations from both wire ends into
            // earth points. A point with two locations is a normal earth joint; one with three or
            // more is a multi-earth grip with extra joints.
            Dictionary<string, double> ret = new Dictionary<string, double>();
            ret.Add("일반어스체결", 0);
            ret.Add("멀티어스파지", 0);
            ret.Add("멀티어스체결", 0);
            ret.Add("어스포인트", 0);
            ret.Add("어스단자수", 0);
            ret.Add("BATTBOX단자체결", 0);
            List<string> BATT_T = new List<string>() { "ALT_CAP", "STR_MTR_CAP", "BATT_P_CAP", "BATT+_STR_K", "BATT+_K" };
            Dictionary<string, List<string>> EarthMap = new Dictionary<string, List<string>>();
            foreach (WireSubRecordDX wire in ptnSubData.SubList)
            {
                // A location in the battery list counts as a battery box terminal and is never
                // also read as an earth location.
                if (BATT_T.Contains(wire.l_c_loc))
                {
                    ret["BATTBOX단자체결"]++;
                }
                else if (wire.l_c_loc.Contains("EARTH_"))
                {
                    //어스는 위치명의 마지막 자리를 뺀 이름으로 묶는다
                    //uhbox와 다른 커넥터가 두색되었는지는 체크하지 않는다.
                    string earth = wire.l_c_loc;
                    int strLen = earth.Length;
                    string earthKey = earth.Substring(0, strLen - 1);
                    if (EarthMap.ContainsKey(earthKey))
                    {
                        if (!EarthMap[earthKey].Contains(earth))
                            EarthMap[earthKey].Add(earth);
                    }
                    else
                    {
                        List<string> earthLst = new List<string>();
                        earthLst.Add(earth);
                        EarthMap.Add(earthKey, earthLst);
                    }
                }
                if (BATT_T.Contains(wire.r_c_loc))
                {
                    ret["BATTBOX단자체결"]++;
                }
                else if (wire.r_c_loc.Contains("EARTH_"))
                {
                    //어스는 위치명의 마지막 자리를 뺀 이름으로 묶는다
                    //uhbox와 다른 커넥터가 두색되었는지는 체크하지 않는다.
                    string earth = wire.r_c_loc;
                    int strLen = earth.Length;
                    string earthKey = earth.Substring(0, strLen - 1);
                    if (EarthMap.ContainsKey(earthKey))
                    {
                        if (!EarthMap[earthKey].Contains(earth))
                            EarthMap[earthKey].Add(earth);
                    }
                    else
                    {
                        List<string> earthLst = new List<string>();
                        earthLst.Add(earth);
                        EarthMap.Add(earthKey, earthLst);
                    }
                }
            }
            // A point with one location adds nothing. Two locations add one normal joint.
            // EARTH_1A, EARTH_1B and EARTH_1C under EARTH_1 add one multi grip and two multi
            // joints.
            foreach (KeyValuePair<string, List<string>> earthItem in EarthMap)
            {
                switch (earthItem.Value.Count)
                {
                    case 1:
                        break;
                    case 2:
                        ret["일반어스체결"]++;
                        break;
                    default:
                        ret["멀티어스파지"]++;
                        ret["멀티어스체결"] += earthItem.Value.Count - 1;
                        break;
                }
            }
            ret["어스포인트"] = EarthMap.Count();
            // The terminal count is the number of earth locations across all earth points.
            ret["어스단자수"] = EarthMap.Values.Sum(v => v.Count);
            return ret;
        }


        //Tml파지 관련 계산값을 구한다.
        private Dictionary<string, double> GetTmlMap(List<SubBindingList> subBindList, AirbagConnList airbagData)
        {
            // Classifies every terminated connector end in the bind groups as sub or
            // assembly-board work, using Subed, and splits each side into U/H box, lamp, small
            // wire, seal and normal terminals. It also counts small wires and takes the airbag
            // totals for the ASSY keys.
            Dictionary<string, double> ret = new Dictionary<string, double>();
            ret.Add("낱단자수", 0);
            ret.Add("ASSY_낱단자수", 0);
            ret.Add("ASSY_제품길이", 0);
            ret.Add("ASSY_일반단자수", 0);
            ret.Add("ASSY_씰단자수", 0);
            ret.Add("ASSY_UH_BOX단자수", 0);
            ret.Add("ASSY_소선경단자수", 0);
            ret.Add("소선경선재수", 0);
            ret.Add("다극_일반단자수", 0);
            ret.Add("다극_씰단자수", 0);
            ret.Add("다극_소선경단자수", 0);
            ret.Add("서브_일반단자수", 0);
            ret.Add("서브_씰단자수", 0);
            ret.Add("서브_소선경단자수", 0);
            ret.Add("서브_UH_BOX단자수", 0);
            ret.Add("램프_TURN_SIG단자수", 0);
            ret.Add("램프_TURN_SIG수", 0);
            ret.Add("조립판_서브커넥터수", 0);
            ret.Add("조립판_일반단자수", 0);
            ret.Add("조립판_씰단자수", 0);
            ret.Add("조립판_UH_BOX단자수", 0);
            ret.Add("조립판_소선경단자수", 0);
            List<string> subLibA = new List<string>();
            List<string> subLibB = new List<string>();

            ret.Add("다극커넥터수", 0);
            ret.Add("다극커넥터_단자삽입", 0);
            ret.Add("UH_BOX_단자삽입", 0);
            List<string> subLibC = new List<string>();
            bool isSubed = false;
            List<string> pairWire = new List<string>();
            foreach (SubBindingList sub in subBindList)
            {
                foreach (WireSubRecordDX wire in sub.sublist)
                {
                    // Wires under 0.3 count as small wires. Wires sharing a pair id count once per
                    // pair id across all groups.
                    if (wire.sq < 0.3)
                    {
                        //소선경신재도 __1,2,3 식으로 NAME 을 설정해야 한다. V자? 같은 Tube도 동일
                        if (string.IsNullOrEmpty(wire.tw))
                        {
                            ret["소선경선재수"]++;
                        }
                        else
                        {
                            if (!pairWire.Contains(wire.tw))
                            {
                                ret["소선경선재수"]++;
                                pairWire.Add(wire.tw);
                            }
                        }
                    }
                    isSubed = false;
                    // A left end counts only with both a terminal and a connector id, and only
                    // when that connector is not an earth connector.
                    if (!string.IsNullOrEmpty(wire.ftml) && !string.IsNullOrEmpty(wire.l_c_id))//새로운 로직을 적용한다.
                    {
                        if (!LibEarthList.Contains(wire.l_c_id))//라이브러리에 어스라인이 추가될 경우 갱신요
                        {
                            //전선 그룹짓기
                            isSubed = Subed(wire.l_c_grp, wire.grpno);
                            ConnectorHousing ch = LibConnList.FirstOrDefault(lc => lc.InternalNumber.Equals(wire.l_c_id));
                            // A connector missing from the library makes continue skip the whole
                            // wire, right end included.
                            if (ch == null)//라이브러리에 없을경우 null이 나올 수 있기 때문.
                                continue;
                            // The order of the tests sets precedence: U/H box, then lamp, then
                            // small wire, then a seal found in the seal library, then normal.
                            // Connectors with at least 30 cavities go to the multi-pole keys and
                            // their locations into subLibC.
                            if (isSubed)
                            {
                                bool isMulti = false;
                                if (ch.NumberOfCavities >= 30)
                                {
                                    isMulti = true;
                                    if (!subLibC.Contains(wire.l_c_loc)) subLibC.Add(wire.l_c_loc);
                                }
                                if (GetMattypeByInternalNumber(wire.l_c_id).Equals(UHBOX_MAT)) //UHBOX 커넥터 인 경우
                                {
                                    ret["서브_UH_BOX단자수"]++; //[6] 커넥터 결비+ U/H BOX? + 12 단자 체결되어 있는 경우                ok
                                }
                                else if (GetMattypeByInternalNumber(wire.l_c_id).Equals(LAMP_MAT)) //램프턴 커넥터 인 경우
                                {
                                    ret["램프_TURN_SIG단자수"]++;
                                    if (!subLibB.Contains(wire.l_c_loc))
                                    {
                                        subLibB.Add(wire.l_c_loc);
                                        ret["램프_TURN_SIG수"]++;
                                    }
                                }
                                else if (wire.sq < 0.3)
                                {
                                    if (isMulti) ret["다극_소선경단자수"]++;
                                    else ret["서브_소선경단자수"]++;
                                }
                                else if (!string.IsNullOrEmpty(wire.fpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.fpc)))
                                {
                                    if (isMulti) ret["다극_씰단자수"]++;
                                    else ret["서브_씰단자수"]++;
                                }
                                else
                                {
                                    if (isMulti) ret["다극_일반단자수"]++;
                                    else ret["서브_일반단자수"]++;
                                }
                            }
                            else
                            {
                                // Assembly-board connectors are collected by internal number, so
                                // two locations using the same connector part count as one in
                                // 조립판_서브커넥터수.
                                if (!subLibA.Contains(wire.l_c_id))
                                    subLibA.Add(wire.l_c_id);
                                if (GetMattypeByInternalNumber(wire.l_c_id).Equals(UHBOX_MAT))  //UHBOX 커넥터 인 경우
                                {
                                    ret["조립판_UH_BOX단자수"]++; //[6] 커넥터 결비+ U/H BOX? + 12 단자 체결되어 있는 경우                ok
                                }
                                else if (GetMattypeByInternalNumber(wire.l_c_id).Equals(LAMP_MAT)) //램프턴 커넥터 인 경우
                                {
                                    ret["램프_TURN_SIG단자수"]++;
                                    if (!subLibB.Contains(wire.l_c_loc))
                                    {
                                        subLibB.Add(wire.l_c_loc);
                                        ret["램프_TURN_SIG수"]++;
                                    }
                                }
                                else if (wire.sq < 0.3)
                                {
                                    ret["조립판_소선경단자수"]++;
                                }
                                else if (!string.IsNullOrEmpty(wire.fpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.fpc)))
                                {
                                    ret["조립판_씰단자수"]++;
                                }
                                else
                                {
                                    ret["조립판_일반단자수"]++;
                                }
                            }
                        }
                    }
                    // The right end follows the same rules as the left, using r_c_grp, r_c_id,
                    // r_c_loc and the to-side seal tpc.
                    if (!string.IsNullOrEmpty(wire.ttml) && !string.IsNullOrEmpty(wire.r_c_id))
                    {
                        //전선 그룹짓기
                        if (!LibEarthList.Contains(wire.r_c_id))//라이브러리에 어스라인이 추가될 경우 갱신요
                        {
                            isSubed = Subed(wire.r_c_grp, wire.grpno);
                            ConnectorHousing ch = LibConnList.FirstOrDefault(lc => lc.InternalNumber.Equals(wire.r_c_id));
                            if (ch == null)//라이브러리에 없을경우 null이 나올 수 있기 때문.
                                continue;
                            if (isSubed)
                            {
                                bool isMulti = false;
                                if (ch.NumberOfCavities >= 30)
                                {
                                    isMulti = true;
                                    if (!subLibC.Contains(wire.r_c_loc)) subLibC.Add(wire.r_c_loc);
                                }
                                if (GetMattypeByInternalNumber(wire.r_c_id).Equals(UHBOX_MAT))  //UHBOX 커넥터 인 경우
                                {
                                    ret["서브_UH_BOX단자수"]++; //[6] 커넥터 결비+ U/H BOX? + 12 단자 체결되어 있는 경우                ok                         
                                }
                                else if (GetMattypeByInternalNumber(wire.r_c_id).Equals(LAMP_MAT)) //램프턴 커넥터 인 경우
                                {
                                    ret["램프_TURN_SIG단자수"]++;
                                    if (!subLibB.Contains(wire.r_c_loc))
                                    {
                                        subLibB.Add(wire.r_c_loc);
                                        ret["램프_TURN_SIG수"]++;
                                    }
                                }
                                else if (wire.sq < 0.3)
                                {
                                    if (isMulti) ret["다극_소선경단자수"]++;
                                    else ret["서브_소선경단자수"]++;
                                }
                                else if (!string.IsNullOrEmpty(wire.tpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.tpc)))
                                {
                                    if (isMulti) ret["다극_씰단자수"]++;
                                    else ret["서브_씰단자수"]++;
                                }
                                else
                                {
                                    if (isMulti) ret["다극_일반단자수"]++;
                                    else ret["서브_일반단자수"]++;
                                }
                            }
                            else
                            {
                                if (!subLibA.Contains(wire.r_c_id))
                                    subLibA.Add(wire.r_c_id);
                                if (GetMattypeByInternalNumber(wire.r_c_id).Equals(UHBOX_MAT))  //UHBOX 커넥터 인 경우
                                {
                                    ret["조립판_UH_BOX단자수"]++; //[6] 커넥터 결비+ U/H BOX? + 12 단자 체결되어 있는 경우                ok
                                }
                                else if (GetMattypeByInternalNumber(wire.r_c_id).Equals(LAMP_MAT)) //램프턴 커넥터 인 경우
                                {
                                    ret["램프_TURN_SIG단자수"]++;
                                    if (!subLibB.Contains(wire.r_c_loc))
                                    {
                                        subLibB.Add(wire.r_c_loc);
                                        ret["램프_TURN_SIG수"]++;
                                    }
                                }
                                else if (wire.sq < 0.3)
                                {
                                    ret["조립판_소선경단자수"]++;
                                }
                                else if (!string.IsNullOrEmpty(wire.tpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.tpc)))
                                {
                                    ret["조립판_씰단자수"]++;
                                }
                                else
                                {
                                    ret["조립판_일반단자수"]++;
                                }
                            }
                        }
                    }
                }
            }
            // 낱단자수 adds every assembly-board terminal bucket to the airbag drawing's cavity count.
            ret["조립판_서브커넥터수"] = subLibA.Count();
            ret["다극커넥터수"] = subLibC.Count();
            ret["낱단자수"] = ret["조립판_일반단자수"] + ret["조립판_씰단자수"] + ret["조립판_UH_BOX단자수"] + ret["조립판_소선경단자수"] + airbagData.AssInsPt;
            ret["ASSY_낱단자수"] = airbagData.subPoints;
            ret["ASSY_제품길이"] = airbagData.sumOfSegLength;
            ret["ASSY_일반단자수"] = airbagData.subNormal;
            ret["ASSY_씰단자수"] = airbagData.subSeal;
            ret["ASSY_UH_BOX단자수"] = airbagData.subUHBOX;
            ret["ASSY_소선경단자수"] = airbagData.subSmall;
            return ret;
        }

        //UH BOX BOLT,너트의 임시계산값 반환
        private Dictionary<string, double> GetBoxBoltNut(IHarnessDesign ptnDWG)
        {
            // For each U/H box connector, sums the quantities of attached bolt and nut parts. A
            // box counts once in 볼트적용_UH_BOX수 if it has any bolt or nut.
            Dictionary<string, double> ret = new Dictionary<string, double>() {
                {"볼트적용_UH_BOX수",0},
                {"UH_BOX볼트수",0},
                {"UH_BOX너트수",0}
            };

            IList<ConnectorAssignment> cPAL = ptnDWG.Document.PartAssignments.GetItems<ConnectorAssignment>();
            List<ConnectorAssignment> connAll = new List<ConnectorAssignment>();
            foreach (ConnectorAssignment item in cPAL)
            {
                ConnectorAssignment tmp = new ConnectorAssignment(item);
                tmp.InternalNumber = getOrgInternalNumber(item.InternalNumber);
                connAll.Add(tmp);
            }

            foreach (ConnectorAssignment conn in connAll)
            {
                string internalNumber = conn.InternalNumber;
                string matType = GetMattypeByInternalNumber(internalNumber);
                if (matType.Equals(UHBOX_MAT))
                {
                    bool isBolt = false;
                    // Attached parts are found on the drawing's own connector by id, which must
                    // have a group number by now; ChangeGroup has set one on every non-virtual
                    // connector.
                    Dictionary<string, DefaultAssignment> partAssyDic = GetConnectMaterialMapByParentID(ptnDWG, conn.Id);
                    foreach (KeyValuePair<string, DefaultAssignment> part in partAssyDic)
                    {
                        string partType = GetMattypeByInternalNumber(part.Value.Type2);
                        if (partType.Contains("A_BOLT_NORMAL_M"))
                        {
                            isBolt = true;
                            ret["UH_BOX볼트수"] += part.Value.Qty;
                        }
                        if (partType.Contains("A_NUT_NORMAL_M"))
                        {
                            isBolt = true;
                            ret["UH_BOX너트수"] += part.Value.Qty;
                        }
                    }
                    if (isBolt == true)
                    {
                        ret["볼트적용_UH_BOX수"]++;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 원재료/원부자재 품번 계산값 반환
        /// </summary>
        /// <param name="bomData"></param>
        /// <returns></returns>
        private Dictionary<string, double> GetMatDic(List<BOMData> bomData)
        {
            // Builds the material-type quantity map for formulas from the BOM usage rows. It adds
            // EPDM length and tab-terminal checks straight into _KeyDic and logs unregistered
            // material types as library errors.
            _KeyDic.Add("EPDM길이", 0);
            _KeyDic.Add("탭단자상태검사", 0);
            string BuchTap = "13579";
            Dictionary<string, double> MatDic = new Dictionary<string, double>();
            foreach (BOMData bom in bomData)
            {
                string matType = GetMattypeByInternalNumber(bom.InternalNumber);
                if (string.IsNullOrEmpty(matType)) matType = bom.MaterialType;
                // Rows with no material type are skipped. Wire rows (Type WIRE or ItCode 7) are
                // skipped silently; any other row is logged once per internal number.
                if (string.IsNullOrEmpty(matType))
                {
                    if (bom.Type == "WIRE" || bom.ItCode == 7) continue;
                    if (_ec._Errors[CheckerType.Library].Count == 0
                        || (!_ec._Errors[CheckerType.Library].Any(e => e._key == bom.InternalNumber)))
                        _ec.AddError(CheckerType.Library, bom.InternalNumber, "MATTYPE 미등록");

                    continue;
                }
                //규격에서 얻을 수 있는 예외사항 처리
                if (matType.Contains("A_EPDM_RUBBER_")) //규격정보로 체결 길이 정의
                {
                    // A four-part EPDM material type gives its length from the last part with MM
                    // removed, so A_EPDM_RUBBER_150MM adds 150. EPDM rows never enter the material
                    // map.
                    string[] tempStr = matType.Split('_');
                    if (tempStr.Count() == 4)
                    {
                        string cnt = tempStr[3].Replace("MM", "");
                        try
                        {
                            _KeyDic["EPDM길이"] += Convert.ToInt32(cnt);
                        }
                        catch { }
                    }
                    continue;
                }

                if (!MatDic.ContainsKey(matType)) MatDic.Add(matType, 0);
                // A positive dimension scales the quantity, so Dim 2.5 with Qty 4 adds 10;
                // otherwise Qty is added as is.
                double Qty = bom.Dim > 0 ? bom.Dim * bom.Qty : bom.Qty;
                MatDic[matType] += Qty;

                // 탭단자 : 품번 10번째 자리에 1,3,5,7,9 포함
                if (bom.InternalNumber.Substring(0, 1) == "H" && bom.InternalNumber.Length >= 10
                    && BuchTap.Contains(bom.InternalNumber.Substring(9, 1)))
                {
                    // The tab-terminal check applies to internal numbers that start with H, are at
                    // least 10 characters long and have an odd digit as 10th character. It adds
                    // the plain BOM quantity, not the dimension-scaled one.
                    _KeyDic["탭단자상태검사"] += bom.Qty;
                }
            }
            return MatDic;
        }

        private List<UsgMattList> GetMattList(List<BOMData> bomData)
        {
            // Material type comes from the library when known, otherwise from the BOM row, and may
            // stay empty.
            List<UsgMattList> ret_Lst = new List<UsgMattList>();
            foreach (BOMData bom in bomData)
            {
                string matType = GetMattypeByInternalNumber(bom.InternalNumber);
                if (string.IsNullOrEmpty(matType)) matType = bom.MaterialType;
                UsgMattList item = new UsgMattList()
                {
                    Usage = bom,
                    MatType = matType
                };
                ret_Lst.Add(item);
            }
            return ret_Lst;
        }

        //계산식의 커넥터호칭, 전선길이 정보 계산값 반환 : Connector Grouping에 표시
        //커넥터 체결전선 합계 : 전선길이 : DIM값을 체크
        private List<SubBindingList> GetBindList(List<WireSubRecordDX> sublist)
        {
            // Groups sub records into bind lists and computes each list's statistics. Wires with
            // lnk_ind2 are grouped by its first three characters, wires without it alone or with
            // their pair. The lists are then bucketed by connection count into the 선재 keys of
            // _KeyDic, and all lists are returned.
            List<SubBindingList> ret_Lst = new List<SubBindingList>();
            Dictionary<string, bool> PairLst = new Dictionary<string, bool>();//페어되었는지 여부 확인
            foreach (WireSubRecordDX dx in sublist)
            {
                // A wire joins the first list whose link keys contain its three-character key.
                // Otherwise it opens a new list.
                if (!string.IsNullOrEmpty(dx.lnk_ind2))
                {
                    string grpStr = dx.lnk_ind2.Substring(0, 3);
                    bool isGrouping = true;
                    foreach (SubBindingList item in ret_Lst)
                    {
                        if (item.lnk_ind.Contains(grpStr))
                        {
                            item.sublist.Add(dx);
                            if (!string.IsNullOrEmpty(dx.tw))
                            {
                                if (!item.pairlist.Contains(dx.tw))
                                    item.pairlist.Add(dx.tw);
                            }
                            isGrouping = false;
                            break;
                        }
                    }
                    if (isGrouping)
                    {
                        // A new key whose pair id is already known does not open a list. The wire
                        // and its key are added to every list holding that pair id instead.
                        bool tmpisPairCir = false;
                        SubBindingList bl = new SubBindingList();
                        bl.lnk_ind.Add(grpStr);
                        bl.sublist.Add(dx);
                        if (!string.IsNullOrEmpty(dx.tw))
                        {
                            if (!bl.pairlist.Contains(dx.tw))//계산 동일 회로중 페어 리스트에 속하지 않는것만 페어 리스트 넣어줌
                            {
                                bl.pairlist.Add(dx.tw);
                            }
                            if (!PairLst.ContainsKey(dx.tw))
                            {
                                PairLst.Add(dx.tw, false);
                            }
                            else
                            {
                                tmpisPairCir = true;
                                foreach (SubBindingList bind in ret_Lst)
                                {
                                    if (bind.pairlist.Contains(dx.tw))
                                    {
                                        bind.sublist.Add(dx);
                                        bind.lnk_ind.Add(grpStr);
                                    }
                                }


                            }
                        }
                        if (!tmpisPairCir)
                            ret_Lst.Add(bl);
                    }
                }
            }

            //가상회로는 페어 정보에 있어도 1P
            List<string> ignList = new List<string>();
            // Virtual circuits with a pair id go into ignList. Wires without lnk_ind2 either stand
            // alone or, when they have a pair id, join every list holding it, opening a new list
            // when none does.
            foreach (WireSubRecordDX dx in sublist)
            {
                if (dx.cir_no.Contains("#"))
                    if (!string.IsNullOrEmpty(dx.tw))
                        ignList.Add(dx.tw);//가상회로는 필요 없음.
                if (string.IsNullOrEmpty(dx.lnk_ind2))
                {
                    if (string.IsNullOrEmpty(dx.tw))//전선경이 폐어가 없으며 전선경이다.
                    {
                        SubBindingList bl = new SubBindingList();
                        bl.sublist.Add(dx);
                        ret_Lst.Add(bl);
                    }
                    else
                    {
                        if (!PairLst.ContainsKey(dx.tw))
                        {
                            PairLst.Add(dx.tw, false);
                        }
                        bool isKnown = false;
                        foreach (SubBindingList bind in ret_Lst)
                        {
                            if (bind.pairlist.Contains(dx.tw))
                            {
                                bind.sublist.Add(dx);
                                isKnown = true;
                            }
                        }
                        if (!isKnown)
                        {
                            SubBindingList bl = new SubBindingList();
                            bl.sublist.Add(dx);
                            bl.pairlist.Add(dx.tw);
                            ret_Lst.Add(bl);
                        }
                    }
                }
            }

            // Statistics per list: longest wire, branch count, sum and count of wires longer than
            // 1000, terminal count, and distinct connection points.
            foreach (SubBindingList sub_item in ret_Lst)
            {
                int tmpSum = 0;
                int tmpCnt = 0;
                int tmpTmlCnt = 0;
                int branchcnt = 0;
                List<int> tmpLst = new List<int>();
                List<string> tmpCNo = new List<string>();
                List<string> tmpPTmpNo = new List<string>();
                foreach (WireSubRecordDX wire in sub_item.sublist)
                {
                    if (wire.dim > sub_item.maxLength)
                        sub_item.maxLength = wire.dim;
                    // Unpaired wires each add a branch. Paired wires add one branch per pair id,
                    // and only that first wire of the pair can add to the over-1000 sum.
                    if (string.IsNullOrEmpty(wire.tw))
                    {
                        branchcnt++;
                        if (wire.dim > 1000)
                        {
                            tmpSum += wire.dim;
                            tmpCnt++;
                        }
                    }
                    else
                    {
                        if (!tmpPTmpNo.Contains(wire.tw))
                        {
                            branchcnt++;
                            tmpPTmpNo.Add(wire.tw);
                            if (wire.dim > 1000)
                            {
                                tmpSum += wire.dim;
                                tmpCnt++;
                            }
                        }
                    }
                    // PairLst is shared across lists. For a pair id, the first wire with a bare
                    // terminal end (sl or sr of 0) counts both of its qualifying ends, and the
                    // flag then blocks every later wire of that pair.
                    if (!string.IsNullOrEmpty(wire.tw))
                    {
                        if (!PairLst.ContainsKey(wire.tw))
                        {
                            PairLst.Add(wire.tw, false);
                        }
                        if (PairLst[wire.tw] == false)
                        {
                            if (!string.IsNullOrEmpty(wire.ftml) && wire.sl == 0)
                            {
                                tmpTmlCnt++;
                                PairLst[wire.tw] = true;
                            }
                            if (!string.IsNullOrEmpty(wire.ttml) && wire.sr == 0)
                            {
                                tmpTmlCnt++;
                                PairLst[wire.tw] = true;
                            }
                        }

                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(wire.ftml) && wire.sl == 0) tmpTmlCnt++;
                        if (!string.IsNullOrEmpty(wire.ttml) && wire.sr == 0) tmpTmlCnt++;
                    }
                    //연결된 단자카운트 셈
                    //단자 1개 : 비닉싱, 2개 : 세이프티라인, 3개이상 : 난작업라인;
                    if (wire.sl > 0)
                        if (!tmpLst.Contains(wire.sl))
                            tmpLst.Add(wire.sl);
                    if (wire.sr > 0)
                        if (!tmpLst.Contains(wire.sr))
                            tmpLst.Add(wire.sr);
                    if (wire.m1 > 0)
                        if (!tmpLst.Contains(wire.m1))
                            tmpLst.Add(wire.m1);
                    if (wire.m2 > 0)
                        if (!tmpLst.Contains(wire.m2))
                            tmpLst.Add(wire.m2);
                    if (wire.m3 > 0)
                        if (!tmpLst.Contains(wire.m3))
                            tmpLst.Add(wire.m3);
                    if (wire.m4 > 0)
                        if (!tmpLst.Contains(wire.m4))
                            tmpLst.Add(wire.m4);

                    // For a second wire of a real pair, continue skips its tl and tr points. Pairs
                    // of virtual circuits keep them.
                    if (!string.IsNullOrEmpty(wire.tw))
                    {
                        //페어가 있을 경우 같은 조의 두번째 전선은 제외한다
                        if (!ignList.Contains(wire.tw))
                        {
                            //1과2번이 한조이다.
                            if (tmpCNo.Contains(wire.tw))
                                continue;
                            tmpCNo.Add(wire.tw);
                        }
                    }

                    if (wire.tl > 0)
                        if (!tmpLst.Contains(wire.tl))
                            tmpLst.Add(wire.tl);
                    if (wire.tr > 0)
                        if (!tmpLst.Contains(wire.tr))
                            tmpLst.Add(wire.tr);
                }
                sub_item.sumOfoverK = tmpSum;
                sub_item.cntOfoverK = tmpCnt;
                sub_item.branchCount = branchcnt;
                // Wires of 1200 and 1500 give a sum of 2700 and a count of 2, so hookLength is
                // 700. The longest, 1500, gives hookWalking 500.
                if (tmpSum > 0)
                    sub_item.hookLength = Convert.ToInt32(tmpSum - tmpCnt * 1000);
                if (sub_item.maxLength > 1000)
                    sub_item.hookWalking = Convert.ToInt32(sub_item.maxLength - 1000);
                sub_item.connectionCnt = tmpLst.Count();
                sub_item.tmlCnt = tmpTmlCnt;
            }

            // Lists are bucketed by distinct connection points: 0, 1, 2 or more than 2. These keys
            // are added with Add, so they must not already be in _KeyDic.
            List<SubBindingList> ret1 = new List<SubBindingList>();//0
            List<SubBindingList> ret2 = new List<SubBindingList>();//1
            List<SubBindingList> ret3 = new List<SubBindingList>();//2
            List<SubBindingList> ret4 = new List<SubBindingList>();//~
            foreach (SubBindingList item in ret_Lst)
            {
                if (item.connectionCnt == 0) ret1.Add(item);
                if (item.connectionCnt == 1) ret2.Add(item);
                if (item.connectionCnt == 2) ret3.Add(item);
                if (item.connectionCnt > 2) ret4.Add(item);
            }

            _KeyDic.Add("일반선재수", ret1.Count());
            _KeyDic.Add("일반선재걸기", ret1.Sum(sub => sub.hookLength));
            _KeyDic.Add("일반선재걸음수", ret1.Sum(sub => sub.hookWalking));
            _KeyDic.Add("결속1P선재수", ret2.Count());
            // The branch-line count is the buckets' summed branch counts minus their list count.
            // Three lists with 2, 1 and 4 branches give 4.
            _KeyDic.Add("결속1P선재가지선수", ret2.Sum(sub => sub.branchCount) - ret2.Count());
            _KeyDic.Add("결속1P선재걸기", ret2.Sum(sub => sub.hookLength));
            _KeyDic.Add("결속1P선재걸음수", ret2.Sum(sub => sub.hookWalking));
            _KeyDic.Add("결속2P선재수", ret3.Count());
            _KeyDic.Add("결속2P선재가지선수", ret3.Sum(sub => sub.branchCount) - ret3.Count());
            _KeyDic.Add("결속2P선재걸기", ret3.Sum(sub => sub.hookLength));
            _KeyDic.Add("결속2P선재걸음수", ret3.Sum(sub => sub.hookWalking));
            _KeyDic.Add("난작업선재수", ret4.Count());
            _KeyDic.Add("난작업선재가지선수", ret4.Sum(sub => sub.branchCount) - ret4.Count());
            _KeyDic.Add("난작업선재걸기", ret4.Sum(sub => sub.hookLength));
            _KeyDic.Add("난작업선재걸음수", ret4.Sum(sub => sub.hookWalking));
            return ret_Lst;
        }

        //internal number로 원재료/원부자재 matType을 반환한다.
        private string GetMattypeByInternalNumber(string mInternalNumber)
        {
            // Returns an empty string for internal numbers not in the library, so callers' Equals
            // and Contains tests simply fail.
            if (!LibAllMaterial.ContainsKey(mInternalNumber))
                return "";
            return LibAllMaterial[mInternalNumber].MaterialType;
        }

        //계산식의 서브작업공정 정보 계산값 반환
        private Dictionary<string, double> GetSubPackage(IHarnessDesign design, List<SubBindingList> subbindlist)
        {

            // Counts sub-process work groups: U/H box groups found through wire ends, then every
            // other group in _GrpList, split into ultrasonic groups and first-of-prefix (large) or
            // later (small) general groups, each with its longest wire length.
            Dictionary<string, double> ret = new Dictionary<string, double>() {
                {"대그룹수",0},
                {"소그룹수",0},
                {"일반커넥터_소그룹수",0},
                {"일반커넥터_소그룹_최장길이",0},
                {"일반커넥터_대그룹수",0},
                {"일반커넥터_대그룹_최장길이",0},
                {"UH_BOX내_그룹수",0},
                {"UH_BOX내_그룹_최장길이",0},
                {"초음파그룹수",0},
                {"초음파최장길이",0},
                {"UH_BOX내_대그룹수",0},
                {"UH_BOX내_소그룹수",0}
            };
            List<string> Ush_Larg = new List<string>();
            List<string> Ush_Small = new List<string>();
            int Ush_ParamLen = 0;
            // A wire whose left or right connector is a U/H box and is subbed into the wire's
            // group marks that group. Groups are collected whole and by their first two
            // characters, and the longest such wire is kept.
            foreach (SubBindingList sub in subbindlist)
            {
                foreach (WireSubRecordDX wire in sub.sublist)
                {
                    bool isUshGrp = false;
                    if (Subed(wire.l_c_grp, wire.grpno) && GetMattypeByInternalNumber(wire.l_c_id).Equals(UHBOX_MAT))
                        isUshGrp = true;
                    if (Subed(wire.r_c_grp, wire.grpno) && GetMattypeByInternalNumber(wire.r_c_id).Equals(UHBOX_MAT))
                        isUshGrp = true;
                    if (isUshGrp)
                    {
                        if (!Ush_Small.Contains(wire.grpno)) Ush_Small.Add(wire.grpno);
                        if (!Ush_Larg.Contains(wire.grpno.Substring(0, 2))) Ush_Larg.Add(wire.grpno.Substring(0, 2));
                        if (wire.dim > Ush_ParamLen)
                            Ush_ParamLen = wire.dim;
                    }
                }
            }
            ret["UH_BOX내_그룹수"] = Ush_Small.Count(); //소그룹수 = 대그룹수 - 소그룹핑한 갯수
            ret["UH_BOX내_그룹_최장길이"] = Ush_ParamLen;
            ret["UH_BOX내_대그룹수"] = Ush_Larg.Count();
            // Groups 0101, 0102 and 0201 give 3 small, 2 large, and 1 for 소그룹수.
            ret["UH_BOX내_소그룹수"] = Ush_Small.Count() - Ush_Larg.Count();

            //제품의 UH BOX외 작업 그룹정보
            //1) Ultra Sonic Machine 그룹 갯수 (작업시간 계산시 갯수 입력창)
            string pastGrpCode = "";
            int caseDim = 0;
            bool isFirstG;
            // _GrpList is sorted, so the first group of each two-character prefix counts as large
            // and later ones as small. For 0101, 0102 and 0201, groups 0101 and 0201 are large and
            // 0102 is small. Groups 8888 and 9999, and groups already counted as U/H box groups,
            // are skipped.
            foreach (string grp in _GrpList)
            {
                //그룹별 가장 긴 길이로만 계산한다.
                if (grp.Equals("8888") || grp.Equals("9999")) continue;
                if (Ush_Small.Contains(grp)) continue;

                isFirstG = false; //대그룹만 시작 커넥터 체크
                if (!grp.Substring(0, 2).Equals(pastGrpCode))
                {
                    isFirstG = true;
                    pastGrpCode = grp.Substring(0, 2);
                }
                bool Usconn = false;
                bool isGrp = false;
                caseDim = 0;

                foreach (SubBindingList sub in subbindlist)
                {
                    foreach (WireSubRecordDX wire in sub.sublist.Where(sl => sl.grpno.Equals(grp)))
                    {
                        if (Subed(wire.l_c_grp, wire.grpno)) isGrp = true;
                        if (Subed(wire.r_c_grp, wire.grpno)) isGrp = true;
                        // Any wire of the group with a USM terminal on either end makes it an
                        // ultrasonic group. These wires are checked even in lists where no end is
                        // subbed.
                        if (wire.ftml.Equals("USM") || wire.ttml.Equals("USM"))
                            Usconn = true;
                    }
                    // isGrp is reset per group, not per list. Once one list has a subbed end in
                    // this group, the group's wires in every later list also add to its longest
                    // length.
                    if (!isGrp) continue;
                    foreach (WireSubRecordDX wire in sub.sublist.Where(sl => sl.grpno.Equals(grp)))
                    {
                        if (wire.dim > caseDim)
                            caseDim = wire.dim;
                    }
                }
                if (Usconn)
                {
                    ret["초음파그룹수"]++;
                    ret["초음파최장길이"] += caseDim;
                }
                else
                {
                    if (isFirstG)
                    {
                        ret["일반커넥터_대그룹수"]++;
                        ret["일반커넥터_대그룹_최장길이"] += caseDim;
                    }
                    else
                    {
                        ret["일반커넥터_소그룹수"]++;
                        ret["일반커넥터_소그룹_최장길이"] += caseDim;
                    }
                }

            }

            // The totals combine the general-connector and U/H box large and small group counts.
            ret["대그룹수"] = ret["일반커넥터_대그룹수"] + ret["UH_BOX내_대그룹수"];
            ret["소그룹수"] = ret["일반커넥터_소그룹수"] + ret["UH_BOX내_소그룹수"];
            return ret;
        }
        #endregion

        //그룹핑 구별 하여 원수 계산
        //커넥터와 전선의 대그룹이 같고 커넥터의 그룹 번호가 전선의 그룹 번호 이하이면 TRUE이다.
        private bool Subed(string connGrp, string wireGrp)
        {
            // True when any part of the connector group shares the wire group's first two
            // characters and is numerically no greater. Connector group 0202/0204 with wire group
            // 0203 is true through 0202; with wire group 0301 it is false. An empty group on
            // either side gives false.
            if (string.IsNullOrEmpty(connGrp)) return false;
            if (string.IsNullOrEmpty(wireGrp)) return false;
            List<string> connGrpLst = new List<string>();
            //0202/0204
            if (!connGrp.Contains('/'))
            {
                connGrpLst.Add(connGrp);
            }
            else
            {
                try
                {
                    connGrpLst = connGrp.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
                catch
                {
                    connGrpLst = new List<string>();
                }
            }
            foreach (string grp in connGrpLst)
            {
                if (grp.Substring(0, 2).Equals(wireGrp.Substring(0, 2)) && Convert.ToInt32(grp) <= Convert.ToInt32(wireGrp))
                {
                    return true;
                }
            }
            return false;
        }

        //계산식에 사용될 Map들
        private Dictionary<string, double> SubDrawingDataCreator(IHarnessDesign design, SubGroupingDbModel currGroupData, List<WireSubRecordDX> sublist)
        {
            // Builds the drawing-based counts of the sub step and prepares shared state for later
            // steps. It counts connectors, dummy seals, tube insertions at complete-sub
            // connectors, connector accessories and retainers, grommets and clips, and removes
            // counted tapes from _allMTape. It returns null, which stops Create, when a connector
            // is missing from the library.
            Dictionary<string, double> ret = new Dictionary<string, double>() {
                {"소형그로멧",0},
                {"도어그로멧",0},
                {"막음씰핀커넥터수_일반",0},
                {"막음씰핀수_일반",0},
                {"막음씰핀커넥터수_ACU_ECU",0},
                {"막음씰핀수_ACU_ECU",0},
                {"COT삽입_일반단자",0},
                {"COT삽입길이_일반단자",0},
                {"COT삽입_씰단자",0},
                {"COT삽입길이_씰단자",0},
                {"COT삽입_022단자",0},
                {"COT삽입길이_022단자",0},
                {"PVC삽입_일반단자",0},
                {"PVC삽입길이_일반단자",0},
                {"PVC삽입_씰단자",0},
                {"PVC삽입길이_씰단자",0},
                {"PVC삽입_022단자",0},
                {"PVC삽입길이_022단자",0},
                {"리테이너_일체형_서브",0},
                {"리테이너_분리형_서브",0},
                {"리테이너_난작업_서브",0},
                {"리테이너_일체형_조립",0},
                {"리테이너_분리형_조립",0},
                {"리테이너_난작업_조립",0},
                {"커넥터클립수_서브",0},
                {"조인트캡수_서브",0},
                {"매칭커넥터수",0},
                {"쇼트바수_서브",0},
                {"그로멧_테이핑수_소형",0},
                {"커넥터레버수_조립",0},
                {"커넥터커버수_슬라이드_조립",0},
                {"커넥터커버수_일반_조립",0},
                {"커넥터커버고정_밴드스트랩수",0},
                {"커넥터커버고정_테이핑수",0},
                {"조인트캡수_조립",0},
                {"쇼트바수_조립",0},
                {"밴드케이블수",0},
                {"CLIP수",0},
                {"CLIP수_한날",0},
                {"CLIP수_양날",0},
                {"CLIP수_CLAMP",0},
                {"밴드케이블_고정테이핑",0},
                {"커넥터_스폰지패드수",0},
                {"그로멧_확장기사용",0},
                {"그로멧_테이핑수_일반",0},
                {"그로멧_테이핑수_난작업",0},
                {"UH_BOX고정_PE테이프수",0},
                {"UH_BOX고정_PVC테이프수",0},
                {"UH_BOX고정_밴드스트랩수",0},
                {"그로멧_구리스",0},
                {"커넥터_전도성구리스",0},
                {"멀티30P커넥터수",0},
                {"BOX커넥터수",0},
                {"일반커넥터수",0},
                {"서브부품수",0},
                {"그로멧수",0}
            };
            //다극커넥터 조건
            _KeyDic.Add("다극커넥터_그룹수", 0);

            //start of Initial part _-----------------------------
            ChangeGroup(design, currGroupData);
            // ChangeGroup has just reset and applied the group numbers and rebuilt _GrpList, which
            // IsCompleteSubByConnectorId and the tube loop below read. SetCircuirPairList must
            // also run here, because GetCircuitListByTubeM reads the pair routes it stores on the
            // design.
            SetCircuirPairList(design);
            //end of Initial part _-----------------------------
            //그로멧 정보 추출
            IList<ConnectorAssignment> cPAL = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            List<ConnectorAssignment> connAll = new List<ConnectorAssignment>();
            foreach (ConnectorAssignment item in cPAL)
            {
                ConnectorAssignment tmp = new ConnectorAssignment(item);
                tmp.InternalNumber = getOrgInternalNumber(item.InternalNumber);
                connAll.Add(tmp);
            }

            IList<CircuitReference> cirList = design.Document.Connectivities.GetItems<CircuitReference>();
            IList<TubeAssignment> tubeList = design.Document.PartAssignments.GetItems<TubeAssignment>();
            IList<GrommetAssignment> GrmmtList = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            ret["그로멧수"] = GrmmtList.Count();
            IDictionary<string, IOneToOneRelation> relationDic = design.RelationContainer.OneToOneRelations;
            Dictionary<string, List<string>> connEndsDic = new Dictionary<string, List<string>>(); //서브그룹수 계산용
            foreach (ConnectorAssignment connItem in connAll)
            {
                // This runs before the virtual and empty-number checks, so virtual connectors can
                // also be recorded as complete subs, keyed by their full group string.
                bool isEnds = IsCompleteSubByConnectorId(design, connItem);
                if (isEnds)
                {
                    if (!connEndsDic.ContainsKey(connItem.GroupNo))
                    {
                        connEndsDic.Add(connItem.GroupNo, new List<string>());
                    }
                    connEndsDic[connItem.GroupNo].Add(connItem.Id);
                }

                string connPartNumber;
                if (string.IsNullOrEmpty(connItem.InternalNumber))
                    continue;
                if (connItem.IsVirtual)
                    continue;
                connPartNumber = connItem.InternalNumber.Replace("\t", "");
                if (!LibConnList.Any(l => l.InternalNumber.Equals(connPartNumber)))
                {
                    XtraMessageBox.Show("라이브러리에 등록되지 않은 커넥터입니다.\n" + connPartNumber + "\n제품설계팀 확인 바랍니다.");
                    // Returning null here ends SUBASS_MH_Analist and makes Create stop the whole
                    // run after this message.
                    return null;
                }
                ConnectorHousing ch = LibConnList.First(lc => lc.InternalNumber.Equals(connPartNumber));
                if (ch == null) continue;
                // Dummy seals are counted before the earth, box and multi-pole checks, so every
                // connector type contributes to them. ACU and ECU housings have their own pair of
                // keys.
                int cavityCnt = GetDummySealCountByConnector(design, connItem.Id);
                if (cavityCnt > 0)
                {
                    if (ch.MaterialType.Equals("A_HOUSING_BODY_ACU") || ch.MaterialType.Equals("A_HOUSING_BODY_ECU"))
                    {
                        ret["막음씰핀커넥터수_ACU_ECU"]++;
                        ret["막음씰핀수_ACU_ECU"] += cavityCnt;
                    }
                    else
                    {
                        ret["막음씰핀커넥터수_일반"]++;
                        ret["막음씰핀수_일반"] += cavityCnt;
                    }
                }
                // The remaining connector count is split in order: earth adds nothing, U/H housing
                // counts as a box, 30 or more cavities with SubType Multi counts as multi-pole,
                // everything else as general.
                if (ch.SubType.Equals("Earth"))
                {
                    continue;
                }            //EARTH
                if (ch.MaterialType.Equals("A_HOUSING_BODY_U/H"))
                {
                    ret["BOX커넥터수"]++;
                    continue;
                }  //UHBOX
                if (ch.NumberOfCavities >= 30 && ch.SubType.Equals("Multi"))
                {
                    ret["멀티30P커넥터수"]++;
                    continue;
                }  //다극
                ret["일반커넥터수"]++;
            }

            //각 단자그룹에 커넥터의 체결단자에 따른 COT,PVC 삽입 체결 길이 합계 
            List<string> subGrpTotal = new List<string>();
            List<string> oneGrpTotal = new List<string>();
            //대그룹
            foreach (string grp in _GrpList)
            {
                string oneGrp = grp.Substring(0, 2);
                if (!subGrpTotal.Contains(oneGrp)) subGrpTotal.Add(oneGrp);
                // A group in _GrpList is matched only against connectors whose whole group string
                // equals it. Each such connector is marked as complete for the accessory loop
                // below.
                if (connEndsDic.ContainsKey(grp))//해당 그룹의 커넥터 리스트
                {
                    foreach (string connID in connEndsDic[grp])
                    {
                        oneGrpTotal.Add(connID);//대그룹내 COT,PVC 체결이 완료된 커넥터 합산
                        ConnectorAssignment endsConn = connAll.First(c => c.Id == connID);
                        List<string> refList = new List<string>();
                        List<string> sameLst = GetSameLineSegmentListByConnectorId(design, connID);
                        // Tubes worked before clamping are left out. A tube counts for the
                        // connector when its parent relation id is among the segments on the
                        // connector's unbranched line. Each tube's insertion counts are then
                        // added.
                        foreach (TubeAssignment tampM in tubeList)
                        {
                            string tampID = relationDic[tampM.Id].ParentRelationId;
                            if (tampM.IsBeforeClampping)//조립공정에서 작업한 튜브류는 합산에 제외한다.
                            {
                                continue;
                            }
                            else if (sameLst.Contains(tampID))
                            {
                                refList.Add(tampM.Id);
                            }
                        }
                        foreach (string tubeID in refList)
                        {
                            //COT삽입_일반단자 계산 결과
                            Dictionary<string, double> rMap = GetCircuitListByTubeM(design, tubeID, endsConn.Name, sublist);
                            ret["COT삽입_일반단자"] += rMap["COT삽입_일반단자"];
                            ret["COT삽입길이_일반단자"] += rMap["COT삽입길이_일반단자"];
                            ret["COT삽입_씰단자"] += rMap["COT삽입_씰단자"];
                            ret["COT삽입길이_씰단자"] += rMap["COT삽입길이_씰단자"];
                            ret["COT삽입_022단자"] += rMap["COT삽입_022단자"];
                            ret["COT삽입길이_022단자"] += rMap["COT삽입길이_022단자"];
                            ret["PVC삽입_일반단자"] += rMap["PVC삽입_일반단자"];
                            ret["PVC삽입길이_일반단자"] += rMap["PVC삽입길이_일반단자"];
                            ret["PVC삽입_씰단자"] += rMap["PVC삽입_씰단자"];
                            ret["PVC삽입길이_씰단자"] += rMap["PVC삽입길이_씰단자"];
                            ret["PVC삽입_022단자"] += rMap["PVC삽입_022단자"];
                            ret["PVC삽입길이_022단자"] += rMap["PVC삽입길이_022단자"];
                        }
                    }
                }
            }

            //커넥터별 결속의 경우 작업인가
            List<string> conn008List = new List<string>();
            IRelationContainer dicRelC = design.RelationContainer;
            // Connectors without a one-to-one relation are skipped. For the rest, tapes at the
            // connector's node and the attached accessory parts decide the counts below. isEnds
            // sends caps, shortbars and retainers to sub or assembly keys.
            foreach (ConnectorAssignment connItem in connAll)
            {
                if (!dicRelC.OneToOneRelations.ContainsKey(connItem.Id)) continue;
                IOneToOneRelation connOTO = dicRelC.OneToOneRelations[connItem.Id];
                List<string> nodeIds = new List<string>() { connOTO.ParentRelationId };
                var mTapeMap = FindHelper.GetMtapeMapByNodeModelMap(design, nodeIds);
                bool isEnds = oneGrpTotal.Contains(connItem.Id);
                Dictionary<string, DefaultAssignment> partAssyDic = GetConnectMaterialMapByParentID(design, connItem.Id);
                bool isCoverCount = false;
                bool isStrapband = false;
                foreach (KeyValuePair<string, DefaultAssignment> partAssy in partAssyDic)
                {
                    string subMatType = GetMattypeByInternalNumber(partAssy.Value.Type2);
                    // A band strap among the attached parts only sets a flag. It is counted below
                    // and only when a lever or cover is also attached.
                    if (subMatType.Contains("A_STRAP_BAND")) //밴드스트랩 - 검색하여 전체 커넥터 담음
                    {
                        isStrapband = true;
                        continue;
                    }
                    switch (partAssy.Value.Type) //원부재류 분기
                    {
                        case "SUB_CLIP":
                            ret["커넥터클립수_서브"]++; //[1] 커넥터 클립 - 서브공정                                               //ok
                            continue;
                        case "SUB_LEVER":
                            isCoverCount = true; //레버가 가진 테이핑 포함
                            ret["커넥터레버수_조립"]++; //[1] 커넥터 레버 - 조립공정                                               //ok
                            if (!LeverCoverNodeIDs.Contains(connOTO.ParentRelationId)) LeverCoverNodeIDs.Add(connOTO.ParentRelationId);
                            continue;
                        // A cover takes the tapes at its connector's node off _allMTape and counts
                        // all of them as cover fixing tapes. On a U/H box they are also split into
                        // PE (color P or F) and PVC. A slide-cover material counts apart from
                        // other covers.
                        case "SUB_COVER":
                            isCoverCount = true; //커버가 가진 테이핑 포함
                            foreach (var mtape in mTapeMap)
                            {
                                //원수계산 완료한 심별 테이프 리스트에서 삭제
                                MarkingTapeAssignment tamp = _allMTape.FirstOrDefault(m => m.Id.Equals(mtape.Key));
                                if (tamp != null)
                                    _allMTape.Remove(tamp);
                            }
                            ret["커넥터커버고정_테이핑수"] += mTapeMap.Count();         //[1] 커버 체결시 커넥터에 연결된 Node의 Tapaing --조립                  ok
                            //UH 박스
                            if (GetMattypeByInternalNumber(connItem.InternalNumber).Equals(UHBOX_MAT))
                            {
                                foreach (MarkingTapeAssignment mtape in mTapeMap.Values)
                                {
                                    if (mtape.MktapeColorCode == "P" || mtape.MktapeColorCode == "F") ret["UH_BOX고정_PE테이프수"]++; //[5] 고정용 테이프 수          ok
                                    else ret["UH_BOX고정_PVC테이프수"]++; //[5] 고정용 테이프 수     ok
                                }
                            }
                            {
                                if (subMatType.Equals("A_COVER_NORMAL_SLIDE"))
                                    ret["커넥터커버수_슬라이드_조립"]++; //[2] 하니스 체결 의외의 단자수                     //ok
                                else ret["커넥터커버수_일반_조립"]++;    //[3] 하니스 체결 의외의 단자수                      //ok
                            }
                            if (!LeverCoverNodeIDs.Contains(connOTO.ParentRelationId)) LeverCoverNodeIDs.Add(connOTO.ParentRelationId);
                            continue;
                        // Only rubber housing caps are counted; other cap materials add nothing.
                        case "SUB_CAP":
                            if (subMatType.Equals("A_CAP_RUBBER_HOUSING"))
                            {
                                if (isEnds) ret["조인트캡수_서브"]++;//[4] 하니스 체결 의외의 단자수                  //ok
                                else ret["조인트캡수_조립"]++;//[5] 하니스 체결 의외의 단자수                  //ok
                            }
                            continue;
                        case "SUB_SPONGEPAD":
                            ret["커넥터_스폰지패드수"]++;
                            continue;
                        case "SUB_SHORTBAR":
                            if (isEnds) ret["쇼트바수_서브"]++;
                            else ret["쇼트바수_조립"]++;
                            continue;
                        case "SOIL":
                            ret["커넥터_전도성구리스"]++;
                            continue;
                    }
                }
                // With a lever or cover, a band strap at the connector's node or among its
                // attached parts adds one strap, to the U/H box key or to the cover key.
                if (isCoverCount)
                {
                    Dictionary<string, EtcAssignment> EtcDic = FindHelper.GetEtcMapByNodeModelMap(design, nodeIds);
                    if (EtcDic.Any(e => GetMattypeByInternalNumber(e.Value.InternalNumber).Contains("A_STRAP_BAND")) || isStrapband)
                    {
                        if (GetMattypeByInternalNumber(connItem.InternalNumber).Equals(UHBOX_MAT)) ret["UH_BOX고정_밴드스트랩수"]++;
                        else ret["커넥터커버고정_밴드스트랩수"]++; // [3] 하니스 체결 의외의 단자수                     //ok
                    }
                }
                // The library document of the connector drives the matching-connector and retainer
                // counts. A connector without a document skips them.
                BsonDocument tmp_4 = PartLibHelper.Connector(connItem);
                if (tmp_4 == null) continue;

                //매칭커넥터수
                string Tap025Name = ConnectorGetter.Tap025Connector(tmp_4);
                if (!string.IsNullOrEmpty(Tap025Name)) ret["매칭커넥터수"]++;

                //연결된 리테이너의 정보를 읽어 온다
                var tmp_5 = ConnectorGetter.RetainerIds(tmp_4);
                // A retainer whose material type contains DIFFICULT counts as difficult and any
                // other as separable, each as sub or assembly work by isEnds.
                foreach (BsonValue tmp_Id in tmp_5)
                {
                    EtcPart part = HarnessAppSettings.PartDB.FindPart<EtcPart>(tmp_Id.ToString());
                    if (part.MaterialType.Contains("DIFFICULT"))
                    {
                        if (isEnds) ret["리테이너_난작업_서브"]++;
                        else ret["리테이너_난작업_조립"]++;
                    }
                    else
                    {
                        if (isEnds) ret["리테이너_분리형_서브"]++;
                        else ret["리테이너_분리형_조립"]++;
                    }
                }

                //리테이너가 체결되지 않은 것은 일체형 커넥터이다
                if (tmp_5.Count == 0)
                {
                    // A connector without retainers counts as integrated. When the item size value
                    // is above 2, it is split half to sub and half to assembly; otherwise it
                    // counts whole as sub.
                    if (_KeyDic["아이템사이즈"] > 2)
                    {
                        ret["리테이너_일체형_서브"] += 0.5;
                        ret["리테이너_일체형_조립"] += 0.5;
                    }
                    else
                    {
                        ret["리테이너_일체형_서브"]++;
                    }
                }
                var nodeIdLst = GetSameLineSegmentListByConnectorId(design, connItem.Id);
                foreach (string id in nodeIdLst)
                {
                    if (!conn008List.Contains(id))
                        conn008List.Add(id);
                }
            }

            //그로멧 체결시 영향을 미치는 정보
            foreach (GrommetAssignment grmm in GrmmtList)
            {
                // Tapes on the nodes of the grommet's reference segments are taken off _allMTape
                // before the type check, so even a non-grommet material type removes them.
                List<string> nodeIdLst = FindHelper.GetNodeIdListBySegmentIdList(design, grmm.ReferenceSegments);
                var mTapeMap = FindHelper.GetMtapeMapByNodeModelMap(design, nodeIdLst);
                foreach (var mtape in mTapeMap)
                {
                    //원수계산 완료한 심별 테이프 리스트에서 삭제
                    MarkingTapeAssignment tamp = _allMTape.FirstOrDefault(m => m.Id.Equals(mtape.Key));
                    if (tamp != null)
                        _allMTape.Remove(tamp);
                }
                string matType = GetMattypeByInternalNumber(grmm.PartNumber);
                if (!matType.Contains("A_GROMMET")) continue;
                int lenTape = 0;
                string[] tempStr = matType.Split('_');
                // A four-part grommet material type gives the tape wrap count from its last part
                // with T removed, so A_GROMMET_SMALL_3T gives 3. Other shapes give 0.
                if (tempStr.Count() == 4)
                {
                    string cnt = tempStr[3].Replace("T", "");
                    try
                    {
                        lenTape = Convert.ToInt32(cnt);
                    }
                    catch
                    {
                        lenTape = 0;
                    }
                }

                // Small, normal and door grommets add the wrap count as small taping. Door
                // grommets count as door, the others as small. Every other grommet counts as
                // expander, with difficult and dash types in the difficult taping key.
                if (matType.Contains("A_GROMMET_SMALL") || matType.Contains("A_GROMMET_NORMAL") || matType.Contains("A_GROMMET_DOOR"))
                {
                    /* 모양찾기 소형 중형*/
                    ret["그로멧_테이핑수_소형"] += lenTape; //[7] 확장기 사용, 소형, 중형 단부 체결하는 경우 테잎 감싸기 횟수  --서브               //ok
                    if (matType.Contains("A_GROMMET_DOOR")) //도어도 소형/중형 케이스에만 체결됨.
                        ret["도어그로멧"]++;
                    else
                        ret["소형그로멧"]++; //[7] 전선길이와 상관없이 1개로 체크                                //ok
                }
                else //확장기 그로멧
                {
                    ret["그로멧_확장기사용"]++; //[8] 확장기 그로멧 수 --서브                       //ok
                    if (matType.Contains("A_GROMMET_DIFFICULT_") || matType.Contains("A_GROMMET_DASH_"))
                    {
                        ret["그로멧_테이핑수_난작업"] += lenTape; //[8] 확장기 그로멧인 경우                                //ok
                    }
                    else //일반
                    {
                        ret["그로멧_테이핑수_일반"] += lenTape; //[8] 일반 그로멧인경우                               //ok
                    }
                }
                if (grmm.OilDic.Count > 0) ret["그로멧_구리스"]++; //[8] 전도성 구리스 도포                              //ok
            }


            //클립 체결시 영향을 미치는 정보
            IList<ClipAssignment> clipList = design.Document.PartAssignments.GetItems<ClipAssignment>();
            foreach (ClipAssignment clip in clipList)
            {
                string matType = GetMattypeByInternalNumber(clip.PartNumber);
                if (matType.Contains("A_CLIP_SINGLE")) //한날, 
                {
                    ret["CLIP수_한날"]++; //[12] 편날클립 --서브              //ok --조립? ok                                        
                    ret["CLIP수"]++;
                }
                else if (matType.Contains("A_CLIP_DOUBLE")) //양날,
                {
                    ret["CLIP수_양날"]++; //[12] 양날클립 --서브             //ok --조립? ok                                        
                    ret["CLIP수"]++;
                }
                else if (matType.Contains("A_CLIP_CLAMP")) //클램프
                {
                    ret["CLIP수_CLAMP"]++;//[13] 클램프
                    ret["CLIP수"]++;
                    // A complex clamp adds a second clamp count but only one clip.
                    if (matType.Contains("A_CLIP_CLAMP_COMPLEX")) ret["CLIP수_CLAMP"]++; //복합클램프는 2개의 클램프가 체결된 것으로 간주
                }
                else //밴드케이블
                {
                    ret["밴드케이블수"]++;
                }


                //노드에 체결된 테이프(심볼)
                IOneToOneRelation clipRelation = dicRelC.OneToOneRelations[clip.Id];
                // Each clip must have a one-to-one relation; the indexer above throws otherwise.
                // The clip's node tapes are taken off _allMTape.
                List<string> nodeIds = new List<string>() { clipRelation.ParentRelationId };
                var mTapeMap = FindHelper.GetMtapeMapByNodeModelMap(design, nodeIds);
                foreach (var mtape in mTapeMap)
                {
                    if (!_allMTape.Any(m => m.Id.Equals(mtape.Key))) continue;
                    MarkingTapeAssignment tamp = _allMTape.First(m => m.Id.Equals(mtape.Key));
                    if (tamp != null)
                        _allMTape.Remove(tamp);
                }
                // Every tape at the clip's node is counted, including tapes an earlier step
                // already removed from _allMTape.
                ret["밴드케이블_고정테이핑"] += mTapeMap.Count(); //[17] 심별 부착된 마킹테이프                    //ok
            }

            //서브부품수 System에서 구한 Total값임 
            ret["서브부품수"] = ret["멀티30P커넥터수"] +
                               ret["BOX커넥터수"] +
                               ret["일반커넥터수"] +
                               ret["소형그로멧"] +
                               ret["도어그로멧"] +
                               ret["막음씰핀수_일반"] +
                               ret["COT삽입_일반단자"] +
                               ret["COT삽입_씰단자"] +
                               ret["COT삽입_022단자"] +
                               ret["PVC삽입_일반단자"] +
                               ret["PVC삽입_씰단자"] +
                               ret["PVC삽입_022단자"] +
                               ret["리테이너_분리형_서브"] +
                               ret["리테이너_난작업_서브"] +
                               ret["커넥터클립수_서브"] +
                               ret["커넥터커버수_슬라이드_조립"] +
                               ret["커넥터커버수_일반_조립"] +
                               ret["조인트캡수_서브"] +
                               ret["매칭커넥터수"];
            return ret;
        }

        /// <summary>
        /// Stores on the design, for each distinct circuit name, the route pairs the helper finds.
        /// GetCircuitListByTubeM reads them when it matches circuits to tubes.
        /// </summary>
        private void SetCircuirPairList(IHarnessDesign design)
        {
            IList<CircuitReference> cirList = design.Document.Connectivities.GetItems<CircuitReference>();
            List<string> wireLst = new List<string>();
            foreach (CircuitReference cir in cirList)
            {
                if (!wireLst.Contains(cir.CircuitName))
                    wireLst.Add(cir.CircuitName);
            }
            List<CircuitPair> pairList = new List<CircuitPair>();
            foreach (string wire in wireLst)
            {
                List<CircuitPair> pCir = FindHelper.GetRouteCircuitListByCircuitName(design, wire);
                if (pCir == null || pCir.Count == 0)
                    continue;
                else
                {
                    foreach (CircuitPair cPair in pCir)
                    {
                        pairList.Add(cPair);
                    }
                }
            }
            design.CircuitPairList = pairList;
        }

        private Dictionary<string, double> GetCircuitListByTubeM(IHarnessDesign design, string tubeId, string locName, List<WireSubRecordDX> sublist)
        {
            // Counts one tube as a COT or PVC insertion, split into normal, seal and small
            // terminals by the circuits routed through it. Only tubes whose description has CLOSE
            // and that have a parent relation count. A counted tube goes into InSubTubeList so
            // GetTapeTubeMap skips it.
            Dictionary<string, double> ret = new Dictionary<string, double>() {
                        {"COT삽입_일반단자",0},
                        {"COT삽입길이_일반단자",0},
                        {"COT삽입_씰단자",0},
                        {"COT삽입길이_씰단자",0},
                        {"COT삽입_022단자",0},
                        {"COT삽입길이_022단자",0},
                        {"PVC삽입_일반단자",0},
                        {"PVC삽입길이_일반단자",0},
                        {"PVC삽입_씰단자",0},
                        {"PVC삽입길이_씰단자",0},
                        {"PVC삽입_022단자",0},
                        {"PVC삽입길이_022단자",0}
            };
            TubeAssignment builTube = design.Document.PartAssignments.FindItem<TubeAssignment>(tubeId);
            if (builTube == null) return ret;
            if (!builTube.Description.Contains("CLOSE")) return ret; //COT삽입계산식은 회로 CLOSE 하나만 쓰여져 있지 않으면 체결로 보지 않음
            IDictionary<string, IOneToOneRelation> relationDic = design.RelationContainer.OneToOneRelations;
            if (!relationDic.ContainsKey(builTube.Id)) return ret;
            // A route pair matches when its first circuit name is one of the chosen circuits and
            // its SegmentIdList contains this parent relation id.
            string targetNodeID = relationDic[builTube.Id].ParentRelationId; //target이 되는 Node의 ID를 구함
            IList<CircuitReference> cirList = design.Document.Connectivities.GetItems<CircuitReference>();
            List<string> cirNameList = new List<string>();
            List<string> subcirList = new List<string>();
            foreach (WireSubRecordDX wi in sublist)
            {
                subcirList.Add(wi.cir_no);
            }
            //USM적용품은 서브에서 튜빙 미체결 하므로 SUB에 CIR_NAME 만 체결되는 로직을 탄다.
            foreach (CircuitReference cir in cirList)
            {
                // Only circuits that also appear in the sub list are used. That makes the First
                // call below safe, because each chosen name has at least one sub record.
                if (!cirNameList.Contains(cir.CircuitName) && subcirList.Contains(cir.CircuitName))
                    cirNameList.Add(cir.CircuitName);
            }
            List<CircuitPair> cirRoutable = new List<CircuitPair>();
            foreach (string cirname in cirNameList)
            {
                List<CircuitPair> pCir = design.CircuitPairList;
                foreach (CircuitPair findcir in pCir)
                {
                    if (!findcir.Routable) continue;
                    if (findcir.FirstCircuitReference.CircuitName != cirname) continue;
                    if (findcir.SegmentIdList.Contains(targetNodeID))
                    {
                        cirRoutable.Add(findcir);
                    }
                }
            }
            List<string> realCirList = new List<string>();
            foreach (CircuitPair cir in cirRoutable)
            {
                string fCir = cir.FirstCircuitReference.CircuitName;
                if (!realCirList.Contains(fCir))
                    realCirList.Add(fCir);
            }
            // The first sub record of each circuit decides the type. A wire under 0.3 sets 3 and
            // stops the scan; a seal on either end sets 2, which a later normal circuit does not
            // reset. Without either, the type stays 1.
            int padInsert = 1;
            foreach (var circuit in realCirList)
            {
                IEnumerable<WireSubRecordDX> subCir = sublist.Where(sl => sl.cir_no.Equals(circuit));
                WireSubRecordDX wire = subCir.First();
                if (wire.sq < 0.3)
                {
                    padInsert = 3;
                    break;
                }
                if (!string.IsNullOrEmpty(wire.fpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.fpc)) ||
                    (!string.IsNullOrEmpty(wire.tpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.tpc))))
                {
                    padInsert = 2;
                }
            }

            // The PVC and COT tests are independent, so a description containing both counts in
            // both families.
            if (builTube.Description.Contains("PVC")) //PVC류
            {
                switch (padInsert)
                {
                    case 1:
                        ret["PVC삽입_일반단자"]++;
                        ret["PVC삽입길이_일반단자"] += builTube.Length;
                        break;
                    case 2:
                        ret["PVC삽입_씰단자"]++;
                        ret["PVC삽입길이_씰단자"] += builTube.Length;
                        break;
                    case 3:
                        ret["PVC삽입_022단자"]++;
                        ret["PVC삽입길이_022단자"] += builTube.Length;
                        break;
                }
                InSubTubeList.Add(builTube.Id);
            }


            if (builTube.Description.Contains("COT")) //COT 류
            {
                switch (padInsert)
                {
                    case 1:
                        ret["COT삽입_일반단자"]++;
                        ret["COT삽입길이_일반단자"] += builTube.Length;
                        break;
                    case 2:
                        ret["COT삽입_씰단자"]++;
                        ret["COT삽입길이_씰단자"] += builTube.Length;
                        break;
                    case 3:
                        ret["COT삽입_022단자"]++;
                        ret["COT삽입길이_022단자"] += builTube.Length;
                        break;
                }
                InSubTubeList.Add(builTube.Id);
            }
            return ret;
        }

        //그룹핑 서브 적용
        private void ChangeGroup(IHarnessDesign design, SubGroupingDbModel cGroup)
        {
            //Data 클린
            IList<CircuitReference> cirList = design.Document.Connectivities.GetItems<CircuitReference>();
            // Resets group numbers: non-virtual connectors and all circuits go to 0101, tubes and
            // grommets to empty. Then the grouping rows are applied and every group used is
            // collected into a fresh, sorted _GrpList.
            IList<ConnectorAssignment> cPAL = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            IList<TubeAssignment> tubeList = design.Document.PartAssignments.GetItems<TubeAssignment>();
            IList<GrommetAssignment> GrmmtList = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            _GrpList = new List<string>();

            foreach (ConnectorAssignment can in cPAL.Where(c => !c.IsVirtual))
                can.GroupNo = "0101";
            foreach (CircuitReference con in cirList)
                con.GroupNo = "0101";
            foreach (TubeAssignment tu in tubeList)
                tu.GroupNo = "";
            foreach (GrommetAssignment gr in GrmmtList)
                gr.GroupNo = "";
            if (cGroup != null)
            {
                foreach (string data in cGroup.Data)
                {
                    // Quotes are stripped before splitting. CIR rows match the circuit name in the
                    // third field and the option expression in the fourth, and pass the group on
                    // to that circuit's joints. CON rows match the connector name in the fourth
                    // field, TUBE and GROMMET rows the id in the third. The group text is used
                    // whole.
                    string[] splits = data.Replace("\"", "").Split(',');
                    switch (splits[0])
                    {
                        case "CIR":
                            foreach (CircuitReference cirItem in cirList.Where(c => c.CircuitName.Equals(splits[2]))) // CIR_NAME
                            {
                                if (cirItem.OptionExpression.Content == splits[3])
                                {
                                    cirItem.GroupNo = splits[1];
                                    GetGroupListByGrouppString(splits[1]);
                                    IList<StripSplitJointAssignment> jointList = Helper.FindHelper.GetJointModelListByCircuitName(design, cirItem.CircuitName);
                                    foreach (StripSplitJointAssignment joint in jointList)
                                    {
                                        joint.GroupNo = splits[1];
                                    }
                                }
                            }
                            break;
                        case "CON":
                            foreach (ConnectorAssignment conn in cPAL.Where(c => c.Name.Equals(splits[3])))
                            {
                                conn.GroupNo = splits[1];
                                GetGroupListByGrouppString(splits[1]);
                            }
                            break;
                        case "TUBE":
                            foreach (TubeAssignment tube in tubeList.Where(t => t.Id.Equals(splits[2])))
                            {
                                tube.GroupNo = splits[1];
                                GetGroupListByGrouppString(splits[1]);
                            }
                            break;
                        case "GROMMET":
                            foreach (GrommetAssignment gr in GrmmtList.Where(g => g.Id.Equals(splits[2])))
                            {
                                gr.GroupNo = splits[1];
                                GetGroupListByGrouppString(splits[1]);
                            }
                            break;
                    }
                }
            }
            // A design with no group entries still gets 0101, so the group loops elsewhere run
            // once.
            if (_GrpList.Count() == 0) _GrpList.Add("0101");
            _GrpList.Sort();
        }

        //동일선상의 커넥터 조회
        private List<string> GetSameLineSegmentListByConnectorId(IHarnessDesign design, string connId)
        {
            // Returns the segment ids on the unbranched line that starts at the connector's node.
            // It is empty when the connector, its relation or its node is missing.
            List<string> ret = new List<string>();
            ConnectorAssignment connAsm = design.Document.PartAssignments.FindItem<ConnectorAssignment>(connId);
            if (connAsm == null) return ret;
            if (!design.RelationContainer.OneToOneRelations.ContainsKey(connId)) return ret;
            string nodeID = design.RelationContainer.OneToOneRelations[connId].ParentRelationId;
            Node aNode = design.Document.Topologies.FindItem<Node>(nodeID);
            if (aNode == null) return ret;

            FindBranchPath(design, ref ret, nodeID);
            return ret;
        }

        /// <summary>
        /// Walks segments from a node, adding each new segment and continuing from its far end. The
        /// walk stops at any node with more than two segments, and already listed segments are not
        /// visited again, so loops end.
        /// </summary>
        private void FindBranchPath(IHarnessDesign design, ref List<string> segIdList, string nodeId)
        {
            Node node = design.Document.Topologies.FindItem<Node>(nodeId);
            if (node == null) return;
            // A branch node adds nothing, so a connector sitting on a branch node gets an empty
            // list.
            if (node.ConnectedSegments.Count > 2)//분기점은 패스
            {
                return;
            }
            foreach (SegmentAttachInfo sep in node.ConnectedSegments)
            {
                string segId = sep.SegmentId;
                if (!segIdList.Contains(segId))
                {
                    Segment seg = design.Document.Topologies.FindItem<Segment>(segId);
                    if (seg == null)
                    {
                        continue;
                    }
                    else
                    {
                        if (!segIdList.Contains(segId)) segIdList.Add(segId);
                        //Segment를 찾았으면 Start하고 폐어된 노드를 찾는다.
                        if (seg.StartNodeId != nodeId)
                        {
                            // The far end is the start node unless the walk came from it, in which
                            // case it is the end node.
                            FindBranchPath(design, ref segIdList, seg.StartNodeId);
                        }
                        else if (seg.EndNodeId != nodeId)
                        {
                            FindBranchPath(design, ref segIdList, seg.EndNodeId);
                        }
                    }
                }
            }
        }

        //커넥터에 체결된 막음씰 갯수
        private int GetDummySealCountByConnector(IHarnessDesign design, string connectorId)
        {
            // Counts the connector's cavities that have no circuit but whose library cavity data
            // holds both a waterproof type code and a waterproof part number. These are the dummy
            // seal pins.
            int ret = 0;
            ConnectorAssignment connModel = design.Document.PartAssignments.FindItem<ConnectorAssignment>(connectorId);
            Dictionary<string, CavityAssignment> cavityDic = FindHelper.GetCavityModelMapByConnectorModel(design, connModel);
            foreach (CavityAssignment cavity in cavityDic.Values)
            {
                BsonDocument cavityDoc = PartLibHelper.Cavity(connModel.InternalNumber, cavity.PartId, cavity.Name);
                if (cavityDoc == null) continue;
                Dictionary<string, CircuitReference> circuitDic = Helper.FindHelper.GetCircuitModelMapByCavityModel(design, cavity);
                if (circuitDic.Count > 0) continue;
                string waterPnType = CavityGetter.WaterproofTypeCode(cavityDoc);
                if (string.IsNullOrEmpty(waterPnType)) continue;         // 캐비티 그룹에 씰류 컴포넌트가 없으면 스킵
                string waterPn = CavityGetter.WaterproofPartNumber(cavityDoc);
                if (string.IsNullOrEmpty(waterPn)) continue;             // caviity lib 캐비티 씰 속성에 씰류 품명이 없으면 스킵
                ret++;
            }
            return ret;
        }

        //커넥터에 부착된 원재료들 딕션러리 변환
        private Dictionary<string, DefaultAssignment> GetConnectMaterialMapByParentID(IHarnessDesign design, string parentId)
        {
            // Returns the connector's associated assignments that resolve to DefaultAssignment,
            // keyed by id. A connector without a group, or a parent that is not a connector, gives
            // an empty map.
            Dictionary<string, DefaultAssignment> ret = new Dictionary<string, DefaultAssignment>();
            ConnectorAssignment connModel = design.Document.PartAssignments.FindItem<ConnectorAssignment>(parentId);
            GrommetAssignment glmtModel;
            ProtectionAssignment protModel;
            if (connModel != null)
            {
                if (string.IsNullOrEmpty(connModel.GroupNo)) return ret;
                foreach (KeyValuePair<string, AssignmentInfo> assignInfo in connModel.AssociatedPartAssignments)
                {
                    DefaultAssignment defaultModel = design.Document.PartAssignments.FindItem<DefaultAssignment>(assignInfo.Value.Id);
                    if (defaultModel == null) continue;
                    if (!ret.ContainsKey(defaultModel.Id))
                        ret.Add(defaultModel.Id, defaultModel);
                }
                return ret;
            }
            glmtModel = design.Document.PartAssignments.FindItem<GrommetAssignment>(parentId);
            protModel = design.Document.PartAssignments.FindItem<ProtectionAssignment>(parentId);
            return ret;
        }

        //서브가 완료된 커넥터인지 확인
        private bool IsCompleteSubByConnectorId(IHarnessDesign design, ConnectorAssignment connModel)
        {
            // A connector is a complete sub when every one of its circuits has a four-character
            // group with the same first two characters as its first listed group and is
            // numerically no smaller. Connector 0202 with circuits 0202 and 0203 qualifies; a
            // circuit in 0105 does not. A connector with no circuits qualifies.
            if (string.IsNullOrEmpty(connModel.GroupNo)) return false;
            string maxGrp = connModel.GroupNo.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList().First();
            Dictionary<string, CircuitReference> cirMap = FindHelper.GetCircuitModelMapByConnectorModel(design, connModel);
            List<string> tmp = new List<string>();
            bool isCounted = true;
            foreach (CircuitReference cir in cirMap.Values)
            {
                if (cir.GroupNo.Length != 4)
                {
                    isCounted = false;
                }
                else if (cir.GroupNo.Substring(0, 2) == maxGrp.Substring(0, 2))
                {
                    if (Convert.ToInt32(cir.GroupNo) >= Convert.ToInt32(maxGrp))
                    {
                        if (!tmp.Contains(cir.GroupNo)) tmp.Add(cir.GroupNo);
                    }
                    else
                    {
                        isCounted = false;
                    }
                }
                else
                {
                    isCounted = false;
                }
            }
            string orgIntNum = getOrgInternalNumber(connModel.InternalNumber);
            if (LibConnList.Any(c => c.InternalNumber.Equals(orgIntNum)))
            {
                ConnectorHousing ch = LibConnList.First(lc => lc.InternalNumber.Equals(orgIntNum));
                if (ch.NumberOfCavities >= 30)
                {
                    // For connectors with 30 or more cavities, the distinct qualifying circuit
                    // groups are added to 다극커넥터_그룹수 whether or not the connector qualifies. That
                    // key must already exist; SubDrawingDataCreator adds it first.
                    _KeyDic["다극커넥터_그룹수"] += tmp.Count();
                }
            }

            return isCounted;
        }

        //계산식에 사용되는 그룹핑 정보 
        private void GetGroupListByGrouppString(string groupNumber)
        {
            // Adds one group, or each part of a slash-separated group, to _GrpList without
            // duplicates. Strings shorter than two characters are ignored.
            if (string.IsNullOrEmpty(groupNumber) || groupNumber.Length < 2) return;
            List<string> gList = new List<string>();
            if (!groupNumber.Contains('/'))
            {
                if (!_GrpList.Contains(groupNumber))
                    _GrpList.Add(groupNumber);
            }
            else
            {
                try
                {
                    gList = groupNumber.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
                catch
                {
                    gList = new List<string>();
                }
                foreach (string gp in gList)
                {
                    if (!_GrpList.Contains(gp))
                        _GrpList.Add(gp);
                }
            }
        }
        /// <summary>
        /// Cuts an internal number at its first '[', so ABC[2] becomes ABC. A '[' in the first
        /// position leaves the number unchanged.
        /// </summary>
        private string getOrgInternalNumber(string _IntNumber)
        {
            string ret = _IntNumber;
            int _indexOf = _IntNumber.IndexOf("[");
            if (_indexOf > 0) ret = _IntNumber.Substring(0, _indexOf);

            return ret;
        }
    }
}
