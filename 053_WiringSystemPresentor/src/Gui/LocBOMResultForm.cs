/*
 * Builds a per-connector bill of materials for a harness design revision, shows it in a read-only
 * grid, and can export it to Excel or print it. The constructor runs everything in order while a
 * wait form is shown. It loads the revision, then builds the result dictionary with either
 * CreateLocBomAll, which covers every option case, or CreateLocBom, which filters by one part's
 * options. Next it fills the grid from that dictionary and, for qualifying users, splits each
 * row's option expression and sends the pieces to an SAP RFC function. Both builders feed housing,
 * terminal, seal, dummy and associated-part rows through addNewPart, whose composite key merges
 * duplicates by adding their quantities. They then fill in vendor and description from the part
 * library.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;

using MongoDB.Bson;
using MongoRepository;
using SAP.Middleware.Connector;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom_CostTeam;

namespace WiringSystem.Presentor.Gui
{
    public partial class LocBOMResultForm : XtraForm
    {
        /// <summary>
        /// Design whose part assignments, cavities and circuits are walked by both BOM builders.
        /// </summary>
        IHarnessDesign m_design;
        /// <summary>
        /// Wire list of the loaded revision; circuits are matched to wires by name, and a circuit
        /// with no matching wire makes First() throw.
        /// </summary>
        IList<WireList> m_wireList;
        Revision m_Revision;
        /// <summary>
        /// Part-list entry for partNumber, resolved only when not in all-cases mode and left null
        /// otherwise; CreateLocBom depends on it being set.
        /// </summary>
        PartList m_Part;
        /// <summary>
        /// Per-cavity scratch values shared by the builders: plateMat holds the plating material of
        /// the last accepted circuit, and errMsg receives the terminal lookup's error text.
        /// </summary>
        string plateMat, errMsg;
        /// <summary>
        /// Result rows keyed by "connectorNumber|location|internalNumber|option", as built in
        /// addNewPart; the grid and the SAP send both read its Values.
        /// </summary>
        Dictionary<string, connectorLocBomResultMap> ResultLocBom;
        string partNumber;
        private bool _isAll;

        /// <summary>
        /// _User may be null, in which case the SAP send is skipped. In single-part mode ptno must
        /// match a PartNumber in the revision's part list, or First() throws.
        /// </summary>
        public LocBOMResultForm(string ptno, string revId, IHarnessDesign Design, bool isAll, WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M _User)
        {
            _isAll = isAll;
            // Closes any wait form that is already open before showing a new one, so only one is
            // shown while the BOM is built.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Material list by connector");
            SplashScreenManager.Default.SetWaitFormDescription("분석 중...");
            // Must run before the builders and setColumnResultPage, which use gridViewResult and
            // gridControlResult.
            InitializeComponent();
            
            partNumber = ptno;
            m_design = Design;
            // Loads the revision document by id from the project database; its PartList and
            // WireList drive the rest of the constructor.
            m_Revision = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(revId);

            if (!_isAll)
                m_Part = m_Revision.PartList.First(ptn => ptn.PartNumber.Equals(partNumber));
            m_wireList = m_Revision.WireList;

            // All-cases mode enumerates option cases per cavity; otherwise only circuits that pass
            // m_Part's option check are counted.
            ResultLocBom = _isAll ? CreateLocBomAll() : CreateLocBom();

            SplashScreenManager.Default.SetWaitFormDescription("정리 중...");
            setColumnResultPage();
            // The SAP send runs only for a non-null user with a non-empty team whose auth is not
            // "BENCHMARKER", and only after ResultLocBom exists.
            if(_User != null)
                if (!string.IsNullOrEmpty(_User.UserTeam) && _User.UserAuth != "BENCHMARKER")
                {
                    
                    sybaseDBConnection();
                }
            // Closed only after the grid is filled and any SAP send has returned, because all this
            // work runs synchronously on the constructor's thread.
            SplashScreenManager.CloseForm();
            Text = "커넥터 부위별 BOM (" + partNumber + ")";
        }

        /// <summary>
        /// Rebuilds the grid columns and binds a DataTable whose columns mirror each grid column's
        /// FieldName and ColumnType, one row per ResultLocBom entry.
        /// </summary>
        void setColumnResultPage()
        {
            gridViewResult.Columns.Clear();

            // Captions and field names are kept as two parallel arrays of equal length, since
            // createBaseColumn indexes both with the same counter.
            string[] baseColNames = { "No", "Location", "InternalNumber", "Description", "Vender", "VenderNo", "Part", "Option", "Qty" };
            string[] baseFldNames = { "No", "Location", "InternalNumber", "Description", "Vender", "VenderNo", "Part", "Option"  ,"Qty" };
            createBaseColumn(baseColNames, baseFldNames);

            DataTable table = new DataTable();
            foreach (var item in gridViewResult.Columns)
            {
                var column = item as DevExpress.XtraGrid.Columns.GridColumn;
                DataColumn propColumn = new DataColumn(column.FieldName);
                propColumn.DataType = column.ColumnType;
                table.Columns.Add(propColumn);
            }
            
            // The "No" field is not filled here; setGridColumn keeps that column hidden.
            foreach (connectorLocBomResultMap map in ResultLocBom.Values)
            {
                DataRow row = table.NewRow();
                row["Location"] = map.Location;
                row["InternalNumber"] = map.InternalNumber;
                row["Description"] = map.Description;
                row["Vender"] = map.Vender;
                row["VenderNo"] = map.VenderNo;
                row["Part"] = map.Part;
                row["Option"] = map.Option;
                row["Qty"] = map.Qty.ToString();
                table.Rows.Add(row);
            }

            gridControlResult.DataSource = table;
            // Sizes every column to its content once the data source is bound.
            gridViewResult.BestFitColumns();
        }

        #region DB Connect to SAP
        /// <summary>
        /// Sends the BOM's options to the SAP function ZMD_RECEIVE_PLM_OPTION as rows of its T_TAB
        /// table. Any exception from the service-file update, project lookup, connection or invoke
        /// is caught, so the form still opens.
        /// </summary>
        bool sybaseDBConnection()
        {
            try
            {
                // Failure of this update is ignored on its own, so the RFC send below still runs.
                CostHelper.UpdateWindowsServiceFile();
            }
            catch { }

            try
            {
                // Project and section are found from the design id; their ERPCode values fill the
                // MATKL and EXTWG columns of every row sent.
                Project proj = HarnessProjectHelper.GetProjectByDesignId(m_design.Id);
                SectionItem itemSec = HarnessProjectHelper.GetSectionItemByDesignId(m_design.Id);

                // Destination parameters are built in code on every call and passed to
                // RfcDestinationManager.GetDestination.
                RfcConfigParameters param = new RfcConfigParameters();

                param.Add("NAME", "CEP");                                //시스템명
                param.Add("MSHOST", "sapmsg.example");                   //호스트명
                param.Add("GROUP", "IF_PUBLIC");                         //그룹명
                param.Add("CLIENT", "100");                              //SAP Client 번호
                param.Add("USER", "<SAP_USER>");                         //연결 계정 
                param.Add("PASSWD", "<SAP_PASSWORD>");                   //연결 비밀번호
                param.Add("LANG", "KO");                                 //언어 
                param.Add("MSSERV", "sapmsCEP");                         //메시지서버포트번호
                param.Add("SYSNR", "10");                                //System Number

                RfcDestination rfcDestination = RfcDestinationManager.GetDestination(param);
                RfcRepository rfcRepository = rfcDestination.Repository;
                // The function's T_TAB table is filled below, and then the whole function is sent
                // with one Invoke call.
                IRfcFunction rfcFunction = rfcRepository.CreateFunction("ZMD_RECEIVE_PLM_OPTION");

                IRfcTable rfctableOption = rfcFunction.GetTable("T_TAB");

                List<connectorLocBomResultMap> dicValues = ResultLocBom.Values.ToList<connectorLocBomResultMap>();

                List<connectorLocBomResultMap> sendLocBomList = new List<connectorLocBomResultMap>();

                // 전체 부위별 BOM을 가진 Locbom을 Option 단위로 자른다.
                foreach (connectorLocBomResultMap res in ResultLocBom.Values)
                {
                    // Turns both operators into one separator and drops brackets before splitting.
                    // Example: "(A+B)*C" becomes "(A|B)|C", then "A|B|C", which gives three rows
                    // with options A, B and C. An empty option still yields one row with an empty
                    // OPT_CODE.
                    string opt = res.Option.Replace("*", "|");
                    opt = opt.Replace("+", "|");
                    opt = opt.Replace("(", "");
                    opt = opt.Replace(")", "");

                    string[] spOpts = opt.Split(Convert.ToChar("|"));
                    foreach (string spOpt in spOpts)
                    {
                        // Only location, internal number, description, part type and the single
                        // option are copied; vendor data and quantity are not sent.
                        connectorLocBomResultMap oneLocBom = new connectorLocBomResultMap();
                        oneLocBom.Location = res.Location;
                        oneLocBom.InternalNumber = res.InternalNumber;
                        oneLocBom.Description = res.Description;
                        oneLocBom.Part = res.Part;
                        oneLocBom.Option = spOpt;
                        sendLocBomList.Add(oneLocBom);
                    }
                }
                //Option 단위로 잘린 개별locbom을 SAP로 전송한다.
                foreach (connectorLocBomResultMap res in sendLocBomList)
                {
                    // Append adds a new row and makes it current, so the SetValue calls that
                    // follow write into that row.
                    rfctableOption.Append();
                    rfctableOption.SetValue("MATKL", proj.ERPCode);          
                    rfctableOption.SetValue("EXTWG", itemSec.ERPCode);        
                    rfctableOption.SetValue("HRKTX", res.Part);      
                    rfctableOption.SetValue("MATNR", res.InternalNumber);          
                    rfctableOption.SetValue("OPT_CODE", res.Option);

                }

                // One remote call carries every appended row.
                rfcFunction.Invoke(rfcDestination);
            }
            catch
            { }

            return true;
        }
        #endregion
        /// <summary>
        /// Styles one result column: centred, wrapped header, read-only, and no cell merging except
        /// for Location. Since the view has AllowCellMerge on, adjacent rows with the same location
        /// are shown as one merged cell.
        /// </summary>
        void setGridColumn(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;

            if (column.FieldName == "Location")
                column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;

            // Right-aligns quantities so that numbers line up.
            if (column.FieldName == "Qty")
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;

            if (column.FieldName == "No")
                column.Visible = false;

            column.BestFit();
        }

        /// <summary>
        /// Adds one grid column per field name, in array order, captioned from the matching entry
        /// of baseColNames.
        /// </summary>
        void createBaseColumn(string[] baseColNames, string[] baseFldNames)
        {
            int count = baseColNames.Length;
            DevExpress.XtraGrid.Columns.GridColumn[] gridColumns = new DevExpress.XtraGrid.Columns.GridColumn[count];
            for (int i = 0; i < count; i++)
            {
                gridColumns[i] = gridViewResult.Columns.AddField(baseFldNames[i]);
                gridColumns[i].Caption = baseColNames[i];
                setGridColumn(gridColumns[i]);
            }
        }

        #region CreateLocBomAll
        // 전수BOM 생성 //옵션제거 X
        Dictionary<string, connectorLocBomResultMap> CreateLocBomAll()
        {
            Dictionary<string, connectorLocBomResultMap> locBom = new Dictionary<string, connectorLocBomResultMap>();

            // Full part library, used at the end only to fill vendor, vendor number and
            // description by internal number.
            System.Collections.Generic.IList<WiringSystem.Model.Parts.Part> m_PartLibrary = SearchInternalNumberHelper.GetBasePartByAllLibrary();
            IList<ConnectorAssignment> lConnAs = m_design.Document.PartAssignments.GetItems<ConnectorAssignment>();


            // Exclusive option combinations from the revision's part list; PartListOfCases uses
            // them to leave out cases that cannot occur together.
            var denylistoptlist = OptHelper.GetExclusiveOptList(m_Revision.PartList); // 마스터BOM 의 PartList를 이용하여 Denylist를 구함
            foreach (ConnectorAssignment connAs in lConnAs)
            {
                bool isEarth = isEarthConn(connAs.PartId);
                // Virtual connectors are skipped; isEarth is looked up before this check, so the
                // part lookup happens for them too.
                if (connAs.IsVirtual == true) continue;

                // Connector-level option. It tags the HOUSING row, and when it is empty it may be
                // rebuilt from the circuit options below.
                string plusOpt = connAs.OptionExpression.Content;
                Dictionary<string, connectorLocBomResultMap> locTerBom = new Dictionary<string, connectorLocBomResultMap>();
                Dictionary<string, connectorLocBomResultMap> locSealBom = new Dictionary<string, connectorLocBomResultMap>();
                Dictionary<string, connectorLocBomResultMap> locDummyBom = new Dictionary<string, connectorLocBomResultMap>();

                Dictionary<string, CavityAssignment> CavMap = FindHelper.GetCavityModelMapByConnectorModel(m_design, connAs);
                // Cavity definitions of the connector's housing, sorted by number; a housing with
                // none contributes nothing, not even a HOUSING row.
                IList<Cavity> cav = GetAttachOnCavities(connAs.PartId);
                if (cav.Count == 0) continue;

                //서브옵션 또는 null 합침.
                var subOptList = new List<string>();
                // Set when any circuit on the connector has an empty option. In that case the
                // housing option is not rebuilt, because at least one circuit always applies.
                bool bNullPresent = false;
                foreach (CavityAssignment cavity in CavMap.Values)
                {
                    Dictionary<string, CircuitReference> CirMap = FindHelper.GetCircuitModelMapByCavityModel(m_design, cavity);
                    plateMat = "";
                    // Declared per cavity, so a terminal or seal with the same internal number and
                    // option is added once for this cavity even when several cases produce it.
                    Dictionary<string, string> matchList = new Dictionary<string, string>();

                    // A single cavity definition serves every cavity. Otherwise the cavity name
                    // must parse as an integer and is used as a 1-based index into the sorted
                    // list, so name "3" maps to cav[2].
                    int iCavIndex = cav.Count == 1 ? 0 : Convert.ToInt32(cavity.Name) - 1;
                    Cavity cvLib = cav[iCavIndex];

                    List<string> tempSubOption = new List<string>();
                    foreach (CircuitReference cirModel in CirMap.Values)
                    {
                        var thisOpt = cirModel.OptionExpression.Content;
                        tempSubOption.Add(thisOpt);
                        if (!subOptList.Contains(thisOpt))
                            subOptList.Add(thisOpt);
                        if (string.IsNullOrEmpty(thisOpt))
                            bNullPresent = true;
                    }

                    PartListOfCases plCases = new PartListOfCases(tempSubOption, denylistoptlist);
                    // Past a depth of 11 the revision's own part lists are used as the cases
                    // instead of the enumerated ones.
                    List<PartList> lstTargetCase = plCases._depth > 11 ? m_Revision.PartList.ToList() : plCases.getCases();
                    foreach (PartList targetCase in lstTargetCase)
                    {
                        List<WireProp> lWireProp = new List<WireProp>();
                        WireList wl = new WireList();
                        List<string> lOption = new List<string>();
                        foreach (CircuitReference cirModel in CirMap.Values)
                        {
                            string subOpt = cirModel.OptionExpression.Content;
                            // Only circuits whose option passes this case contribute wires,
                            // plating material and wire options.
                            if (targetCase.Pass(subOpt, true) != true)
                                continue;

                            wl = m_wireList.Where(w => w.WireName.Equals(cirModel.CircuitName)).First();
                            // Plating material given for this connector takes precedence over the
                            // circuit's general plating material.
                            plateMat = string.IsNullOrEmpty(cirModel.PlateMaterialByConnector) ? cirModel.PlateMaterial : cirModel.PlateMaterialByConnector;

                            lWireProp.Add(new WireProp(wl));

                            // Collects distinct non-empty wire options; these, not the circuit
                            // options, tag the terminal and seal rows.
                            if (!string.IsNullOrEmpty(wl.OptionExpression) && !lOption.Contains(wl.OptionExpression))
                                lOption.Add(wl.OptionExpression);
                        }
                        if (lWireProp.Count > 0)
                        {
                            string opt = "";
                            List<string> plusListForBrackets = new List<string>();
                            foreach (string plusOption in lOption)
                            {
                                // When there is more than one option, compound ones are bracketed
                                // before joining with "*". Example: ["A", "B+C"] becomes
                                // "A*(B+C)", while a lone "B+C" stays unbracketed.
                                int iCount = lOption.Count();
                                if (iCount > 1 && (plusOption.Contains("*") || plusOption.Contains("+")))
                                    plusListForBrackets.Add("(" + plusOption + ")");
                                else
                                    plusListForBrackets.Add(plusOption);
                            }
                            foreach (string plusOption in plusListForBrackets)
                            {
                                if (!string.IsNullOrEmpty(opt))
                                    opt += "*";
                                opt += plusOption;
                            }

                            #region Terminal
                            errMsg = "";
                            // Looks up the terminal for this cavity, the wires of this case and
                            // the plating material; a non-empty errMsg means no terminal row is
                            // added.
                            BsonDocument terInfo = PartLibHelper.GetMultibindTerminal(cvLib.Id, lWireProp, plateMat, out errMsg);
                            if (string.IsNullOrEmpty(errMsg))
                            {
                                string intNum = PartGetter.InternalNumber(terInfo);
                                string strKey = intNum + "|" + opt;
                                if (!matchList.ContainsKey(strKey))
                                {
                                    addNewPart(locTerBom, connAs.Numbering, connAs.Name, intNum, "TERMINAL", opt, 1);
                                    matchList.Add(strKey, strKey);
                                }
                            }
                            #endregion

                            #region Seal                
                            // A wire seal is looked up only for a waterproof cavity holding
                            // exactly one wire in this case; wl is that wire.
                            if (lWireProp.Count == 1 && !string.IsNullOrEmpty(cvLib.WaterproofTypeCode))
                            {
                                BsonDocument cavDoc = PartLibHelper.Cavity(connAs, cavity);
                                PartReturnVal retVal = PartLibHelper.GetSealInternalNumber(cavDoc, wl, false);
                                if (!string.IsNullOrEmpty(retVal.InternalNumber))
                                {
                                    string strKey = retVal.InternalNumber + "|" + opt;
                                    if (!matchList.ContainsKey(strKey))
                                    {
                                        addNewPart(locSealBom, connAs.Numbering, connAs.Name, retVal.InternalNumber, "WIRE SEAL", opt, 1);
                                        matchList.Add(strKey, strKey);
                                    }
                                }
                            }
                            #endregion
                        }
                    }

                    // A dummy seal or pin is added for every waterproof cavity here, whether or
                    // not it holds wires. Repeated calls with the same part add to the quantity of
                    // one row.
                    if (!string.IsNullOrEmpty(cvLib.WaterproofTypeCode))
                        getDummySeal(locDummyBom, connAs.Numbering, connAs.Name, CirMap, cvLib);


                }
                // 만약 커넥터 자체의 옵션이 공란이면 
                // 하위 옵션을 합침으로 바꾼다.
                if (string.IsNullOrEmpty(plusOpt) && !bNullPresent)
                {
                    var plusListForBrackets = new List<string>();
                    foreach (string plusOption in subOptList)
                    {
                        int iCount = subOptList.Count();
                        if (iCount > 1 && (plusOption.Contains("*") || plusOption.Contains("+")))
                            plusListForBrackets.Add("(" + plusOption + ")");
                        else
                            plusListForBrackets.Add(plusOption);
                    }
                    foreach (string plusOption in plusListForBrackets)
                    {
                        if (!string.IsNullOrEmpty(plusOpt))
                            plusOpt += "+";
                        plusOpt += plusOption;
                    }
                }
                #region OddPoint - 지그재그 형상 시 Option 값 에러
                // Earth-type housings get no HOUSING row, but their terminals, seals and
                // associated parts are still listed.
                if (!isEarth)
                    addNewPart(locBom, connAs.Numbering, connAs.Name, connAs.InternalNumber, "HOUSING", plusOpt, 1);
                // Sub-results join the main BOM only under keys it does not already hold, so an
                // existing entry is never overwritten.
                foreach (KeyValuePair<string, connectorLocBomResultMap> atom in locTerBom)
                {
                    if (!locBom.ContainsKey(atom.Key))
                        locBom.Add(atom.Key, atom.Value);
                }
                foreach (KeyValuePair<string, connectorLocBomResultMap> atom in locSealBom)
                {
                    if (!locBom.ContainsKey(atom.Key))
                        locBom.Add(atom.Key, atom.Value);
                }
                foreach (KeyValuePair<string, connectorLocBomResultMap> atom in locDummyBom)
                {
                    if (!locBom.ContainsKey(atom.Key))
                        locBom.Add(atom.Key, atom.Value);
                }
                #endregion
                #region  커넥터 별 Option 별 Assosiate
                // Associated parts are processed in order of assignment item name. Entries with no
                // item, or whose item is not a DefaultAssignment, are skipped.
                foreach (var ass in connAs.AssociatedPartAssignments.OrderBy(ap => ap.Value.AssignmentItem == null ? null : ap.Value.AssignmentItem.Name))
                {
                    if (ass.Value.AssignmentItem == null)
                        continue;

                    DefaultAssignment asstype = m_design.Document.PartAssignments.FindItem<DefaultAssignment>(ass.Value.AssignmentItem.Id);
                    if (asstype == null)
                        continue;

                    int len = asstype.Type.Length;
                    // Drops the first four characters of the assignment type to get the part
                    // label, so a Type shorter than four characters throws here.
                    string part = asstype.Type.Substring(4, len - 4);
                    // Combines the housing option with the associated part's own option. Example:
                    // "A" and "B" give "(A)*(B)"; if either is empty, the other is used alone.
                    string tmpopt = (string.IsNullOrEmpty(((BaseItem)asstype).OptionExpression.Content) ? plusOpt : (string.IsNullOrEmpty(plusOpt) ? ((BaseItem)asstype).OptionExpression.Content : "(" + plusOpt + ")*(" + ((BaseItem)asstype).OptionExpression.Content + ")"));
                    addNewPart(locBom, connAs.Numbering, connAs.Name, asstype.Type2, part, tmpopt, asstype.Qty);
                }
                #endregion
            }

            IList<Cooperation> coList = HarnessAppSettings.LibraryManagementDB.Items<Cooperation>();
            // Manufacturer records by id. ToDictionary throws on duplicate ids, and an unknown
            // ManufacturerInfoId makes the indexer below throw.
            Dictionary<string, Cooperation> CeplssMap = coList.ToDictionary(cooperation => cooperation.Id);

            foreach (connectorLocBomResultMap res in locBom.Values)
            {
                // Rows whose internal number is not in the part library keep empty vendor and
                // description.
                if (!m_PartLibrary.Any(lm => lm.InternalNumber.Equals(res.InternalNumber)))
                    continue;
                Part pt = m_PartLibrary.Where(lm => lm.InternalNumber.Equals(res.InternalNumber)).First();
                if (!string.IsNullOrEmpty(pt.ManufacturerInfoId))
                    res.Vender = CeplssMap[pt.ManufacturerInfoId].Name;
                res.VenderNo = pt.ManufacturerNumber;

                res.Description = pt.Description;
            }

            return locBom;
        }
        #endregion


        #region CreateLocBom
        // 부위별 BOM생성 //옵션제거 X
        Dictionary<string, connectorLocBomResultMap> CreateLocBom()
        {
            Dictionary<string, connectorLocBomResultMap> locBom = new Dictionary<string, connectorLocBomResultMap>();

            System.Collections.Generic.IList<WiringSystem.Model.Parts.Part> m_PartLibrary = SearchInternalNumberHelper.GetBasePartByAllLibrary();
            IList<ConnectorAssignment> lConnAs = m_design.Document.PartAssignments.GetItems<ConnectorAssignment>();

            foreach (ConnectorAssignment connAs in lConnAs)
            {
                bool isEarth = isEarthConn(connAs.PartId);
                if (connAs.IsVirtual == true) continue;
                // Connectors whose own option does not apply to this part are left out entirely.
                if (m_Part.Pass(connAs.OptionExpression.Content, true) != true)
                    continue;

                string plusOpt = connAs.OptionExpression.Content;
                Dictionary<string, connectorLocBomResultMap> locTerBom = new Dictionary<string, connectorLocBomResultMap>();
                Dictionary<string, connectorLocBomResultMap> locSealBom = new Dictionary<string, connectorLocBomResultMap>();
                Dictionary<string, connectorLocBomResultMap> locDummyBom = new Dictionary<string, connectorLocBomResultMap>();
                // Counts accepted circuits on the connector; at zero, the connector and everything
                // gathered for it are dropped.
                int cnt = 0;

                Dictionary<string, CavityAssignment> CavMap = FindHelper.GetCavityModelMapByConnectorModel(m_design, connAs);
                IList<Cavity> cav = GetAttachOnCavities(connAs.PartId);
                if (cav.Count == 0) continue;

                foreach (CavityAssignment cavity in CavMap.Values)
                {
                    Dictionary<string, CircuitReference> CirMap = FindHelper.GetCircuitModelMapByCavityModel(m_design, cavity);

                    plateMat = "";
                    List<WireProp> lWireProp = new List<WireProp>();
                    int iCavIndex = cav.Count == 1 ? 0 : Convert.ToInt32(cavity.Name) - 1;
                    Cavity cvLib = cav[iCavIndex];
                    WireList wl = new WireList();
                    List<string> lOption = new List<string>();
                    foreach (CircuitReference cirModel in CirMap.Values)
                    {
                        wl = m_wireList.Where(w => w.WireName.Equals(cirModel.CircuitName)).First();
                        // Effective option of a circuit combines the wire's and the circuit's
                        // options. Example: wire "A" and circuit "B" give "(A)*(B)"; if one is
                        // empty, the other is used alone.
                        string opt = string.IsNullOrEmpty(wl.OptionExpression) ? ((BaseItem)cirModel).OptionExpression.Content : (string.IsNullOrEmpty(((BaseItem)cirModel).OptionExpression.Content) ? wl.OptionExpression : "(" + wl.OptionExpression + ")*(" + ((BaseItem)cirModel).OptionExpression.Content + ")");
                        if (m_Part.Pass(opt, true) != true)
                            continue;

                        cnt++;
                        plateMat = string.IsNullOrEmpty(cirModel.PlateMaterialByConnector) ? cirModel.PlateMaterial : cirModel.PlateMaterialByConnector;
                        lWireProp.Add(new WireProp(wl));

                        if (!string.IsNullOrEmpty(wl.OptionExpression) && !lOption.Contains(wl.OptionExpression))
                            lOption.Add(wl.OptionExpression);
                    }
                    if (lWireProp.Count > 0)
                    {
                        string opt = "";
                        foreach (string plusOption in lOption)
                        {
                            if (!string.IsNullOrEmpty(opt))
                            {
                                // Joins wire options with "*", bracketing whatever has been built
                                // so far when it already holds an operator. Example: ["A+B", "C",
                                // "D"] gives "A+B", then "(A+B)*C", then "((A+B)*C)*D".
                                opt = (opt.Contains("*") || opt.Contains("+")) ? "(" + opt + ")*" : opt + "*";
                            }
                            opt += (!string.IsNullOrEmpty(opt) && (plusOption.Contains("*") || plusOption.Contains("+"))) ? "(" + plusOption + ")" : plusOption;
                        }

                        #region Terminal
                        errMsg = "";
                        BsonDocument terInfo = PartLibHelper.GetMultibindTerminal(cvLib.Id, lWireProp, plateMat, out errMsg);
                        // No per-cavity dedup is done here, so cavities with the same terminal and
                        // option merge into one row whose Qty counts them.
                        if (string.IsNullOrEmpty(errMsg))
                            addNewPart(locTerBom, connAs.Numbering, connAs.Name, PartGetter.InternalNumber(terInfo), "TERMINAL", opt, 1);
                        #endregion

                        #region Seal                        
                        if (lWireProp.Count == 1 && !string.IsNullOrEmpty(cvLib.WaterproofTypeCode))
                        {
                            BsonDocument cavDoc = PartLibHelper.Cavity(connAs, cavity);
                            PartReturnVal retVal = PartLibHelper.GetSealInternalNumber(cavDoc, wl, false);
                            if (!string.IsNullOrEmpty(retVal.InternalNumber))
                                addNewPart(locSealBom, connAs.Numbering, connAs.Name, retVal.InternalNumber, "WIRE SEAL", opt, 1);
                        }
                        #endregion
                    }
                    // In this mode a dummy seal or pin is added only for waterproof cavities with
                    // no accepted wire.
                    if (lWireProp.Count == 0 && !string.IsNullOrEmpty(cvLib.WaterproofTypeCode))
                        getDummySeal(locDummyBom, connAs.Numbering, connAs.Name, CirMap, cvLib);
                }
                // Connectors with no accepted circuit are skipped before the housing, terminals,
                // seals, dummies or associated parts are added.
                if (cnt == 0)
                    continue;
                if (!isEarth)
                    addNewPart(locBom, connAs.Numbering, connAs.Name, connAs.InternalNumber, "HOUSING", plusOpt, 1);
                #region OddPoint - 지그재그 시 Option 값 에러
                foreach (KeyValuePair<string, connectorLocBomResultMap> atom in locTerBom)
                {
                    if (!locBom.ContainsKey(atom.Key))
                        locBom.Add(atom.Key, atom.Value);
                }
                foreach (KeyValuePair<string, connectorLocBomResultMap> atom in locSealBom)
                {
                    if (!locBom.ContainsKey(atom.Key))
                        locBom.Add(atom.Key, atom.Value);
                }
                foreach (KeyValuePair<string, connectorLocBomResultMap> atom in locDummyBom)
                {
                    if (!locBom.ContainsKey(atom.Key))
                        locBom.Add(atom.Key, atom.Value);
                }
                #endregion
                // Same associated-part handling as in CreateLocBomAll, using this connector's own
                // option as plusOpt.
                foreach (var ass in connAs.AssociatedPartAssignments.OrderBy(ap => ap.Value.AssignmentItem == null ? null : ap.Value.AssignmentItem.Name))
                {
                    if (ass.Value.AssignmentItem == null)
                        continue;

                    DefaultAssignment asstype = m_design.Document.PartAssignments.FindItem<DefaultAssignment>(ass.Value.AssignmentItem.Id);
                    if (asstype == null)
                        continue;

                    int len = asstype.Type.Length;
                    string part = asstype.Type.Substring(4, len - 4);
                    string tmpopt = (string.IsNullOrEmpty(((BaseItem)asstype).OptionExpression.Content) ? plusOpt : (string.IsNullOrEmpty(plusOpt) ? ((BaseItem)asstype).OptionExpression.Content : "(" + plusOpt + ")*(" + ((BaseItem)asstype).OptionExpression.Content + ")"));
                    addNewPart(locBom, connAs.Numbering, connAs.Name, asstype.Type2, part, tmpopt, asstype.Qty);
                }
            }

            IList<Cooperation> coList = HarnessAppSettings.LibraryManagementDB.Items<Cooperation>();
            Dictionary<string, Cooperation> CeplssMap = coList.ToDictionary(cooperation => cooperation.Id);

            // Fills vendor, vendor number and description from the part library, as in
            // CreateLocBomAll.
            foreach (connectorLocBomResultMap res in locBom.Values)
            {
                if (!m_PartLibrary.Any(lm => lm.InternalNumber.Equals(res.InternalNumber)))
                    continue;
                Part pt = m_PartLibrary.Where(lm => lm.InternalNumber.Equals(res.InternalNumber)).First();
                if (!string.IsNullOrEmpty(pt.ManufacturerInfoId))
                    res.Vender = CeplssMap[pt.ManufacturerInfoId].Name;
                res.VenderNo = pt.ManufacturerNumber;

                res.Description = pt.Description;
            }

            return locBom;
        }
        #endregion

        /// <summary>
        /// True only when the housing part exists in the part database and its SubType is exactly
        /// "Earth"; an unknown part counts as non-earth.
        /// </summary>
        bool isEarthConn(string connId)
        {
            ConnectorHousing conn = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(connId);
            if (conn == null) return false;
            return conn.SubType.Equals("Earth");
        }

        #region GashSeal
        /// <summary>
        /// Adds the cavity's waterproof part as "DUMMY PIN" when the waterproof type code is "P"
        /// and as "DUMMY SEAL" otherwise, with an empty option and a quantity of 1. Nothing is
        /// added when the part number is not in the part database.
        /// </summary>
        void getDummySeal(Dictionary<string, connectorLocBomResultMap> dummyDic, int cno, string location, Dictionary<string, CircuitReference> cirMap, WiringSystem.Model.Parts.Cavity cavLib)
        {

            EtcPart dummy = HarnessAppSettings.PartDB.FindPart<EtcPart>(cavLib.WaterproofPartNumber);
            if (dummy != null)
            {
                string part = cavLib.WaterproofTypeCode == "P" ? "DUMMY PIN" : "DUMMY SEAL";
                addNewPart(dummyDic, cno, location, dummy.InternalNumber, part, "", 1);
            }
        }
        #endregion
        /// <summary>
        /// Adds one BOM row, or raises the quantity of an existing row with the same connector
        /// number, location, trimmed internal number and option. Example: cno 3, location "X1",
        /// "12345[2]", option "A" gives key "3|X1|12345|A"; a second call with qty 1 makes Qty 2.
        /// </summary>
        void addNewPart(Dictionary<string, connectorLocBomResultMap> result, int cno, string location, string internalNumber, string part, string opt, double qty)
        {
            string middlePostfix = internalNumber;

            // SUB Connector Unit 한번 더 쪼개서 사번만 들고옴
            var spintlnum = internalNumber.IndexOf("[");
            // Cuts off everything from the first "[" so that sub-unit variants share one row; a
            // "[" at index 0 leaves the number unchanged.
            if (spintlnum > 0)
                middlePostfix = internalNumber.Substring(0, spintlnum);


            string key = cno.ToString() + "|" + location + "|" + middlePostfix + "|" + opt;
            if (result.ContainsKey(key))
            {
                result[key].Qty += qty;
            }
            else
            {
                connectorLocBomResultMap res = new connectorLocBomResultMap()
                { cNo = cno, Location = location, InternalNumber = middlePostfix, Part = part, Option = opt, Qty = qty };
                result.Add(key, res);
            }
        }

        /// <summary>
        /// Returns the cavity definitions whose parent is the given connector part. When there are
        /// more than one, they are sorted by cavity number so that list positions match the numeric
        /// cavity names the builders use.
        /// </summary>
        IList<WiringSystem.Model.Parts.Cavity> GetAttachOnCavities(string connPartId)
        {
            IList<Cavity> lCav = HarnessAppSettings.PartDB.Parts<Cavity>(c => c.ParentConnectorId.Equals(connPartId));

            if (lCav.Count <= 1)
                return lCav;

            List<Cavity> lCavList = new List<Cavity>(lCav);
            lCavList.Sort(CompareCavity);

            return lCavList;
        }

        /// <summary>
        /// Orders cavities ascending by the number of their first CavityInfos entry, so each cavity
        /// needs at least one entry.
        /// </summary>
        int CompareCavity(Cavity c1, Cavity c2)
        {
            int n1 = c1.CavityInfos[0].Number;
            int n2 = c2.CavityInfos[0].Number;
            if (n1 < n2)
                return -1;
            else if (n1 > n2)
                return 1;
            else
                return 0;
        }

        #region Print
        void barButtonItem_ToExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing until the grid is bound to the DataTable built in setColumnResultPage.
            DataTable dt = gridControlResult.DataSource as DataTable;
            if (dt == null) return;

            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog()
            { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = "CONN_BOM_" + partNumber + ".xlsx" };
            if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                gridViewResult.ExportToXlsx(saveDialog.FileName);
        }

        void barButtonItem_Print_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = gridControlResult.DataSource as DataTable;
            if (dt == null) return;

            // The header repeats the form title, which includes the part number, and the footer
            // shows page numbering through the printing system's page-info placeholder.
            PageHeaderArea pha = new PageHeaderArea();
            pha.Content.Add(Text);
            pha.LineAlignment = BrickAlignment.Far;
            PageFooterArea pfa = new PageFooterArea();
            pfa.Content.Add("[Page # of Pages #]");
            pfa.LineAlignment = BrickAlignment.Far;
            PageHeaderFooter phf = new PageHeaderFooter(pha, pfa);

            // Prints the grid control on portrait A4 with the given margins and header and footer.
            PrintableComponentLink templatePrintableComponentLink = new PrintableComponentLink(new PrintingSystem())
            {
                Component = gridControlResult,
                PaperKind = PaperKind.A4,
                Landscape = false,
                Margins = { Bottom = 40, Left = 10, Right = 10, Top = 40 },
                PageHeaderFooter = phf
            };

            // The document must be created before PrintTool can preview it.
            templatePrintableComponentLink.CreateDocument();

            PrintTool printTool = new PrintTool(templatePrintableComponentLink.PrintingSystemBase);
            printTool.ShowPreviewDialog();
        }
        #endregion
    }
}
