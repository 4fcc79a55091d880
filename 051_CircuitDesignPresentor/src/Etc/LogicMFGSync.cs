/*
 * Keeps a logic schematic project and its manufacturing (MFG) project in step through the
 * networked document database. The sync Do loads every logic entity manager, the MFG designs and
 * their report lists. It copies harness codes, lengths and library ids from MFG rows into logic
 * wires and connectors in memory. For two domains it also renames wires, pushes the names back to
 * MFG and rewrites follow texts. Only after that does it save the managers and copy the MFG
 * harness codes into the logic project. The refresh Do rebuilds MFG report lists, and every save
 * goes out as a NetMessage through MessageSender.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CommPackage;
// using Gui; (declared only in CircuitDesignMain, which this assembly does not reference)
using Localization;
using LocalizationPackage;
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.Concurrent;
using CircuitDesignPackage.Report;
using System.Linq;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPressor; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage.Data;
using DevExpress.XtraSplashScreen;
using CircuitDesignPresentor.Gui;

namespace CircuitDesignPresentor.Etc
{
    /// <summary>
    /// Holds no per-call state. Its only field is the read-only category array, and every method
    /// works on the dictionaries passed to it. The same EntityManager instances therefore flow from
    /// loading, through each edit step, to the final save.
    /// </summary>
    public static class LogicMFGSync
    {
        #region MAIN
        /// <summary>
        /// Sync entry point: prj is the logic project and selectMfgProject the MFG project whose
        /// designs and report lists are read. Only two checks end it early, no MFG designs or a
        /// null report-manager map, and both close the wait form first. Every other step runs even
        /// when an earlier one returned false, and the results are turned into output lines only at
        /// the end.
        /// </summary>
        public static void Do(IApp app, MenuLocalizer Localizer, IProject prj, CircuitDesignPackage.Document.ProjectDB selectMfgProject)//CADvizor 프로그램 SYNC 버튼 기능 
        {
            // Closes any wait form left open before showing a new one, so only this progress form
            // is displayed while the sync runs.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            SplashScreenManager.Default.SetWaitFormDescription("Please wait...");
            
            // Logic designs of the project; their EntityMgrId, EntityConnMgrId and
            // SchematicConnMgrId values drive most lookups below.
            Dictionary<String, DesignDB> Designs = prj.FindDesigns();
            // One map of the project-level entity manager plus every design's entity manager,
            // keyed by manager id. All later steps edit these same instances in memory, and
            // EntityManagerUpdate saves them after the domain block. Any new edit step must
            // therefore run before that save.
            Dictionary<String, EntityManager> LogicEntityManagers = GetFullEntityManager(prj, Designs);
            // The start caption is printed when a step returns false and the success caption when
            // it returns true. The failed and refresh-success captions are used only for the two
            // save steps at the end.
            String msgSyncStart = Localizer.GetCaption(MenuStrings.MSG_REFRESH_SYNC_START);
            string msgSyncStatus1 = Localizer.GetCaption(MenuStrings.MSG_SYNC_SUCCESS);
            string msgSyncStatus2 = Localizer.GetCaption(MenuStrings.MSG_SYNC_FAILED);
            string msgSyncStatus3 = Localizer.GetCaption(MenuStrings.MSG_REFRESH_SYNC_SUCCESS);
            // MFG database name for the current domain. MFG designs and report lists are read from
            // it, and MFG wire rows are written back to it.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
            // Null when the MFG project has no designs in the database, which ends the sync with
            // nothing changed.
            Dictionary<string, DesignDB> mfgDesigns = GetMfgDesign(selectMfgProject, dbName);
            if (mfgDesigns == null) 
            {
                SplashScreenManager.CloseForm();
                return;
            }
            // Maps design id to a map of manager id to report manager, covering the wire,
            // connector, option and part-number lists of each MFG design.
            Dictionary<string, Dictionary<string, ReportManager>> mfgReportManagers = GetReportManagers(mfgDesigns,dbName);
            if(mfgReportManagers == null)
            {
                SplashScreenManager.CloseForm();
                return;
            }
            
            // Per-design overload: MFG wire-list rows give HARN and Len to the logic wires with
            // the same id. This edits only memory; the values reach the database through
            // EntityManagerUpdate.
            bool b_WireHarness = PutMFGWireInfoLogicWire(LogicEntityManagers, mfgDesigns,mfgReportManagers);                                                         //와이어 정보를 와이어리스트에서 가져옴,wire 메타정보
            // Per-design overload: MFG connector rows give Harness and Libraryid to logic
            // connectors with the same id, again only in memory.
            bool bHarnesscode = PutMFGHarnesscodeIntoLogicConnector(LogicEntityManagers, mfgDesigns, mfgReportManagers);                                            // 커넥터 리스트 하네스 코드를 넣음
            
            // Wire renaming and the steps that depend on it run only for these two domains. For
            // other domains the harness data read above is still saved below.
            if((AccessConfigService.AccessConfiguration.Domain == "BRIMENIX") || (AccessConfigService.AccessConfiguration.Domain == "ZENROTEC") )
            {
                //LogicToMfg,MfgToLogic Wire Information 동기화
                bool b_WireName = WireGenerateName(prj, LogicEntityManagers, dbName);

                // Sends each design's wire list to the MFG database at once, unlike the logic
                // edits, which wait for EntityManagerUpdate.
                bool b_MfgWireName = PutLogicIntoMFGWrieData(app, LogicEntityManagers, mfgDesigns, mfgReportManagers, dbName);               //엔티티매니저의 와이어 정보를 와이어리스트로 보냄 (Wire Name)

                // Saves drawings and schematic connection managers itself. It reads names from
                // LogicEntityManagers but does not save those managers.
                bool b_WireText = WireFllowTextEdit(app, prj, Designs, LogicEntityManagers);                                                //Wire name, harness code 값 따라가도록, 배경 text 관리
                // Both the name line and the creation-info line come from the one WireGenerateName
                // result, since that call also moves creation-info entries to the new names.
                if (!b_WireName)
                {
                    app.AppendOutputTxt((msgSyncStart + "(Wire Name)"));
                    app.AppendOutputTxt((msgSyncStart + "(Wire Creation Info)"));
                }
                else
                {
                    app.AppendOutputTxt((msgSyncStatus1 + "(Wire Name)"));
                    app.AppendOutputTxt((msgSyncStatus1 + "(Wire Creation Info)"));
                }
                if (!b_MfgWireName) 
                { 
                    app.AppendOutputTxt((msgSyncStart + "(MFG Wire Name)")); 
                }
                else 
                {
                    app.AppendOutputTxt((msgSyncStatus1 + "(MFG Wire Name)"));
                }
                if (!b_WireText) 
                { 
                    app.AppendOutputTxt((msgSyncStart + "(Wire Text)")); 
                }
                else 
                { 
                    app.AppendOutputTxt((msgSyncStatus1 + "(Wire Text)")); 
                }
            }
            //Entitymanager db save
            bool logicEntityManagerUpdate = EntityManagerUpdate(LogicEntityManagers);
            // Runs after the entity managers are saved on the previous line. prj.PDB is the logic
            // project; its harness-code manager takes over the MFG project's harness-code entities
            // and is saved to the logic database.
            bool mfgHarnessCodeLogicIntoUpdate = MFGHarnessCodeLogicIntoUpdate(prj.PDB, selectMfgProject);
           
            // The report lines are written after all saves, so a step that returned false never
            // blocks the later ones; the lines only tell the user which steps reported false.
            if (!b_WireHarness) app.AppendOutputTxt((msgSyncStart + "(Wire Harness Code)")); else app.AppendOutputTxt((msgSyncStatus1 + "(Wire Harness Code)"));
            if (!bHarnesscode) app.AppendOutputTxt((msgSyncStart + "(Connector Harness Code)")); else app.AppendOutputTxt((msgSyncStatus1 + "(Connector Harness Code)"));
            if (!logicEntityManagerUpdate) app.AppendOutputTxt((msgSyncStatus2 + "(Model Info)")); else app.AppendOutputTxt((msgSyncStatus3 + "(Model Info)"));
            if (!mfgHarnessCodeLogicIntoUpdate) app.AppendOutputTxt((msgSyncStatus2 + "(Harness Code)")); else app.AppendOutputTxt((msgSyncStatus3 + "(Harness Code)"));
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
        }
        /// <summary>
        /// Refresh entry point, run on an MFG project. It first pulls the logic harness codes into
        /// the MFG project. Then, for each design, it relinks the cached wire, connector and
        /// part-number lists to the design's stored ids and rebuilds the part-number option sets
        /// from the wires. The three lists are saved in one message per design, and a failed save
        /// is printed before the loop goes on to the next design.
        /// </summary>
        public static void Do(IApp app, IProject prj) //CADvizor 프로그램 Refresh 버튼 기능
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            SplashScreenManager.Default.SetWaitFormDescription("Please wait...");
            //만약 매니저의 아이디가 MFG Report Cache에 없다면 자기의 Documet 매니저에 있는 리포트 매니저 캡춰
            String dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            // The steps below read app.Project, so the app is pointed at prj first when another
            // project is open.
            if (app.Project.Id != prj.Id) app.Project = prj;
            // Sets the project's report factory before CacheReportFactory is read on the next
            // line; the cached lists used in the loop come from it.
            CVReportDBHelper.SetReportFactoryToMFG(app.Project);
            ReportFactory ViewerCache = app.Project.CacheReportFactory;
            // app.Project.PDB must carry a RelationId to its logic project, otherwise nothing is
            // copied. The result is not checked, so the report refresh runs either way.
            LogicHarnessCodeMFGIntoUpdate(app.Project.PDB);

            Dictionary<String, DesignDB> Designs = app.Project.FindDesigns();
            foreach (var item in Designs.Values)
            {
                String ItemCode = item.ItemCode;
                // Cached lists are found by the design's item code and tied to the manager ids
                // stored on the design; the three updates below save them.
                ReportManager WireListMgr = ViewerCache.FindManager(ViewerCache.WireList, ItemCode);
                WireListMgr.SetLinkIds(item.WireListMgrId, item);
                ReportManager ConnectorListMgr = ViewerCache.FindManager(ViewerCache.ConnectorList, ItemCode);
                ConnectorListMgr.SetLinkIds(item.ConnectorListMgrId, item);
                ReportManager PartNumberListMgr = ViewerCache.FindManager(ViewerCache.PartNumberList, ItemCode);
                PartNumberListMgr.SetLinkIds(item.PartnumberListMgrId, item);

                //Option Full list setting
                IEnumerable<MFGWireData> wires = (WireListMgr.Datas.Values).OfType<MFGWireData>();
                // Options present in the wire rows; this map decides which options survive in each
                // part-number row below.
                Dictionary<String, Boolean> optionFair = MFGHelper.OptionExtraction(wires);
                // The part-number rows come from the database document stored under the design's
                // id, not from the cached list. Copies of them replace the cached list's contents.
                ReportManager partNumberList = NetObjGetter.FindDocument<ReportManager>(dbName, CollectionNames.Report, item.PartnumberListMgrId);
                var options = (partNumberList.Datas.Values).OfType<MFGPartNumberData>().ToList();
                List<MFGPartNumberData> datas = new List<MFGPartNumberData>();
                // Each row is copied and its option set rebuilt. Example: the wires carry options
                // A and B. A row with A and C keeps only A, while the FullOption row gets A and B.
                foreach (var option in options)
                {
                    MFGPartNumberData data = new MFGPartNumberData(option);
                    data.OptionFair.Clear();
                    if (option.PartNumber == "FullOption")
                    {
                        // The FullOption row is given the extracted map itself, so it lists every
                        // option found in the wires.
                        data.OptionFair = optionFair;
                       datas.Add(data);
                        continue;

                    }
                    // Keeps an option only when some wire still uses it, with the row's original
                    // value.
                    foreach (var optStr in option.OptionFair)
                    {
                        if (optionFair.ContainsKey(optStr.Key))
                        {
                            data.OptionFair.Add(optStr.Key, optStr.Value);
                        }
                       
                    }
                    datas.Add(data);


                }
                // Clearing first means rows missing from the stored list also disappear from the
                // cached one before the rebuilt rows are added.
                PartNumberListMgr.Datas.Clear();
                PartNumberListMgr.Adds(datas);
                // One message per design holds all three list updates, so they are sent together
                // and judged by one reply.
                NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddUpdateContent(message, dbName, CollectionNames.Report, WireListMgr);
                NetObjAdder.AddUpdateContent(message, dbName, CollectionNames.Report, ConnectorListMgr);
                NetObjAdder.AddUpdateContent(message, dbName, CollectionNames.Report, PartNumberListMgr);
                MessageSender Sender = new MessageSender(message);
                NetMessage returnMessage = Sender.Send(true);
                // ProperMsg decides whether the success line or the failure line is printed for
                // this design; either way the loop moves on.
                Boolean bCheck = NetObjBool.ProperMsg(returnMessage);
                if (!bCheck)
                {
                    app.AppendOutputTxt("'" + item.Name + "' ECD " + app.Localizer.GetCaption(MenuStrings.MSG_REFRESH_SYNC_FAILED));

                }
                else
                {
                    app.AppendOutputTxt("'" + item.Name + "' ECD " + app.Localizer.GetCaption(MenuStrings.MSG_REFRESH_SYNC_SUCCESS));
                }
            }

            SplashScreenManager.CloseForm();

        }
        #endregion
        #region MFG UI GIT
        /// <summary>
        /// Loads the MFG drawing of a design and sorts the P-layer figures of table-order entities
        /// by their tag. A tag containing Table goes to the table map, one containing Symbol to the
        /// symbol map, and only a tag equal to Joint goes to the joint map with its entity. A tag
        /// containing both words counts as a table. A design that can't be loaded returns false.
        /// </summary>
        private static bool RefreshMFGDesign(IApp app, DesignDB DesignDB)
        {
            ICircuitDesign Design = MFGHelper.LoadDesign(app, DesignDB);
            if (Design == null) return false;
            List<MFGWireData> WireList = ReportQueries.FindWireList<MFGWireData>(Design).ToList();
            List<MFGConnectorData> ConnectorList = ReportQueries.FindConnectorList<MFGConnectorData>(Design).ToList();
            ZenbeNex.ILayer PLayer = AppHelper.GetLayer(Design, MfgLayerCategory.P);
            Dictionary<ZenbeNex.IFigure, String> TableFigureMap = new Dictionary<ZenbeNex.IFigure, string>();
            Dictionary<ZenbeNex.IFigure, String> SymbolFigureMap = new Dictionary<ZenbeNex.IFigure, string>();
            Dictionary<ZenbeNex.IFigure, EntityPack> JointMap = new Dictionary<ZenbeNex.IFigure, EntityPack>();
            foreach (EntityPack EntityControl in Design.CDocument.EntityMgr.Entities.Values)
            {
                if (EntityControl == null) continue;
                // Only entities of the table-order type are looked at, and figures are matched to
                // them by entity id.
                if (EntityControl.Type != LogicMFGDataEntity.TableOrder) continue;
                ZenbeNex.IFigure figure = PLayer.FindFigure(EntityControl.Id);
                // Entities with no figure on the P layer, or whose figure has no tag, are skipped.
                if (figure == null) continue;
                if (figure.Tag == null) continue;

                if (figure.Tag.ToString().Contains("Table"))
                {
                    if (!TableFigureMap.ContainsKey(figure)) TableFigureMap.Add(figure, EntityControl.Name);
                }
                else if (figure.Tag.ToString().Contains("Symbol"))
                {
                    if (!SymbolFigureMap.ContainsKey(figure)) SymbolFigureMap.Add(figure, EntityControl.Name);
                }
                else if (figure.Tag.ToString() == "Joint")
                {
                    if (!JointMap.ContainsKey(figure)) JointMap.Add(figure, EntityControl);
                }
            }
            bool bColour = false;
            return bColour;
        }
        #endregion
        #region PutMES
        #region Get
        /// <summary>
        /// Returns the first design, in enumeration order, whose item code contains ALL in any
        /// case. It returns null when the project has no designs or none matches. Contains is a
        /// substring test, so an item code such as ball-joint also matches.
        /// </summary>
        public static DesignDB GetAllItemMfgDesign(ProjectDB MfgProject, string dbName)
        {
            bool s = false;
   
            DesignDB AllItemDesign = null;
            // Designs are stored in the Project collection under the MFG project's id with the
            // DesignDB type name; the out flag is not read.
            Dictionary<string, DesignDB> mfgDesigns = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, MfgProject.Id, "DesignDB", out s);
            if (mfgDesigns == null || mfgDesigns.Count() == 0) return null; //존재할 수 없는 경우

            foreach (var design in mfgDesigns.Values)
            {
                if (design.ItemCode.ToUpper().Contains("ALL") == true)
                {
                    AllItemDesign = design;
                    break;
                }
            }
            return AllItemDesign;
        }
        /// <summary>
        /// Same query as GetAllItemMfgDesign but returns every design. An empty result is mapped to
        /// null, so callers need only one check.
        /// </summary>
        public static Dictionary<string, DesignDB> GetMfgDesign(ProjectDB MfgProject, string dbName)
        {
            bool s = false;
            Dictionary<string, DesignDB> mfgDesigns = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, MfgProject.Id, "DesignDB", out s);
            if (mfgDesigns == null || mfgDesigns.Count() == 0) return null; //존재할 수 없는 경우

            return mfgDesigns;
        }
        // The categories a design's report managers are stored under (its symbol figure list, another type, is not one).
        static readonly BsonValue[] ReportManagerCategories = { ReportType.Wire.ToString(), ReportType.Connector.ToString(), ReportType.Option.ToString(), ReportType.Partnumber.ToString() };
        /// <summary>
        /// Report managers whose RelationId is the design id and whose category is one of the four
        /// listed, keyed by manager id. The result is returned exactly as FindDocuments gave it,
        /// null included.
        /// </summary>
        public static Dictionary<string, ReportManager> GetReportManager(DesignDB Design, string dbName)
        {
            bool s = false;
            Dictionary<string, ReportManager> mfgReportManagers = NetObjGetter.FindDocuments<ReportManager>(dbName, CollectionNames.Report, Query.And(Query.EQ("RelationId", Design.Id), Query.In("CategoryName", ReportManagerCategories)), out s);
            return mfgReportManagers;
        }
        /// <summary>
        /// The result is keyed by design id, and each value maps report manager id to manager. A
        /// null lookup result is not added, so a design that has an entry always has a map.
        /// </summary>
        public static Dictionary<String, Dictionary<String, ReportManager>> GetReportManagers(Dictionary<String,DesignDB> Designs, string dbName)
        {
            // Runs one query per design, and designs with no lookup result get no entry, so
            // callers must check ContainsKey before indexing. The outer map is always created,
            // even for an empty design map.
            bool s = false;
            Dictionary<string, Dictionary<string, ReportManager>> mfgReportManagers = new Dictionary<string, Dictionary<string, ReportManager>>();
            foreach (KeyValuePair<String,DesignDB> Design in Designs)
            {
                Dictionary<string, ReportManager> mfgReportManager = NetObjGetter.FindDocuments<ReportManager>(dbName, CollectionNames.Report, Query.And(Query.EQ("RelationId", Design.Value.Id), Query.In("CategoryName", ReportManagerCategories)), out s);
                if (mfgReportManager != null) mfgReportManagers.Add(Design.Value.Id, mfgReportManager);
            }
            return mfgReportManagers;
        }
        #endregion
        #region Put
        #region 로직 모두 보유
        /// <summary>
        /// All-item overload: uses the wire list of one design for every logic manager. Returns
        /// false when that list is missing from the map or has no rows dictionary. It returns true
        /// otherwise, even when no row matched a logic wire, and only in-memory entities change.
        /// </summary>
        private static bool PutMFGWireInfoLogicWire(Dictionary<String, EntityManager> entityManagers, DesignDB allItemDesign, Dictionary<string, ReportManager>  mfgReportManager)
        {

            if (!mfgReportManager.ContainsKey(allItemDesign.WireListMgrId)) return false;
            // Maps entity id to the id of the first manager holding it. MFG rows carry the same
            // ids as the logic entities they describe.
            Dictionary<String, String> EntityMaps = new Dictionary<string, string>();
       
            Dictionary<string, ICircuitEntity> wireRowDatas = mfgReportManager[allItemDesign.WireListMgrId].Datas;
            if (wireRowDatas == null) return false;
            foreach (KeyValuePair<string, EntityManager> LogicEntityManager in entityManagers)
            {
                foreach (KeyValuePair<String, ICircuitEntity> entity in LogicEntityManager.Value.Entities)
                {
                    if (!EntityMaps.ContainsKey(entity.Key)) EntityMaps.Add(entity.Key, LogicEntityManager.Key);
                }
            }
            foreach (var rowdata in wireRowDatas.Values)
            {
                // Rows of other types in the list are ignored, as are rows with no logic entity of
                // the same id.
                if (!(rowdata is MFGWireData)) continue;
                MFGWireData mfgWireData = rowdata as MFGWireData;
                if (!EntityMaps.ContainsKey(mfgWireData.Id)) continue;
              
                ICircuitEntity entity = entityManagers[EntityMaps[mfgWireData.Id]].Entities[mfgWireData.Id];
                // Rows whose id belongs to a non-wire entity change nothing. Len is a string,
                // converted by StringToDouble before it becomes the wire length.
                if(entity is WireEntity)
                {
                    (entityManagers[EntityMaps[mfgWireData.Id]].Entities[mfgWireData.Id] as WireEntity).HarnessCode = mfgWireData.HARN;
                    (entityManagers[EntityMaps[mfgWireData.Id]].Entities[mfgWireData.Id] as WireEntity).Length = MFGHelper.StringToDouble(mfgWireData.Len);
                }
              
            }
            return true;
        }
        #endregion

        #region 로직 일부 보유
        /// <summary>
        /// Per-design overload of the wire step. It repeats the match for each design that has a
        /// wire list in mfgReportManagers, skips the others silently, and always returns true.
        /// </summary>
        private static bool PutMFGWireInfoLogicWire(Dictionary<String, EntityManager> entityManagers, Dictionary<string, DesignDB> Designs, Dictionary<string, Dictionary<string, ReportManager>> mfgReportManagers)
        {
            foreach (var design in Designs)
            {
                if (!mfgReportManagers.ContainsKey(design.Value.Id)) continue;
                if (!mfgReportManagers[design.Value.Id].ContainsKey(design.Value.WireListMgrId)) continue;
                // The id map is built from every logic manager, not only this design's, so a row
                // can match a wire in any design or in the project-level manager.
                Dictionary<String, String> EntityMaps = new Dictionary<string, string>();
                Dictionary<string, ICircuitEntity> wireRowDatas = mfgReportManagers[design.Value.Id][design.Value.WireListMgrId].Datas;
                if (wireRowDatas == null) continue;
                    foreach (KeyValuePair<string, EntityManager> LogicEntityManager in entityManagers)
                    {
                        foreach (KeyValuePair<String, ICircuitEntity> entity in LogicEntityManager.Value.Entities)
                        {
                      
                            if (!EntityMaps.ContainsKey(entity.Key)) EntityMaps.Add(entity.Key, LogicEntityManager.Key);
                        }
                    }
                    foreach (var rowdata in wireRowDatas.Values)
                    {
                        if (!(rowdata is MFGWireData)) continue;
                        MFGWireData mfgWireData = rowdata as MFGWireData;
                        if (!EntityMaps.ContainsKey(mfgWireData.Id)) continue;
                       
                        ICircuitEntity entity = entityManagers[EntityMaps[mfgWireData.Id]].Entities[mfgWireData.Id];
                        if (entity is WireEntity)
                        {
                            (entityManagers[EntityMaps[mfgWireData.Id]].Entities[mfgWireData.Id] as WireEntity).HarnessCode = mfgWireData.HARN;
                            (entityManagers[EntityMaps[mfgWireData.Id]].Entities[mfgWireData.Id] as WireEntity).Length = MFGHelper.StringToDouble(mfgWireData.Len);
                       
                        }
                    
                    }
            }
            return true;
        }
        #endregion



        #region 로직 모두 보유
        /// <summary>
        /// All-item overload for connectors: besides a missing list, an empty list also returns
        /// false here. Matching rows set HarnessCode from Harness and LibraryId from Libraryid, on
        /// ConnectorEntity instances only.
        /// </summary>
        private static bool PutMFGHarnesscodeIntoLogicConnector(Dictionary<String, EntityManager> entityManagers, DesignDB allItemDesign, Dictionary<string, ReportManager> mfgReportManager)
        {
           
            if (!mfgReportManager.ContainsKey(allItemDesign.ConnectorListMgrId)) return false;
            Dictionary<String, String> EntityMaps = new Dictionary<string, string>();

            Dictionary<string, ICircuitEntity> wireConnectorRowDatas = mfgReportManager[allItemDesign.ConnectorListMgrId].Datas;
            if (wireConnectorRowDatas == null || wireConnectorRowDatas.Count() == 0) return false;
                foreach (KeyValuePair<string, EntityManager> LogicEntityManager in entityManagers)
                {
                    foreach (KeyValuePair<String, ICircuitEntity> entity in LogicEntityManager.Value.Entities)
                    {
                        if (!EntityMaps.ContainsKey(entity.Key)) EntityMaps.Add(entity.Key, LogicEntityManager.Key);
                    }
                }
                foreach (var rowdata in wireConnectorRowDatas.Values)
                {
                    if (!(rowdata is MFGConnectorData)) continue;
                    MFGConnectorData mfgWireConnectorData = rowdata as MFGConnectorData;
                    if (!EntityMaps.ContainsKey(mfgWireConnectorData.Id)) continue;
                 
                    ICircuitEntity entity = entityManagers[EntityMaps[mfgWireConnectorData.Id]].Entities[mfgWireConnectorData.Id];
                    if (entity is ConnectorEntity)
                    {
                        (entityManagers[EntityMaps[mfgWireConnectorData.Id]].Entities[mfgWireConnectorData.Id] as ConnectorEntity).HarnessCode = mfgWireConnectorData.Harness;
                        (entityManagers[EntityMaps[mfgWireConnectorData.Id]].Entities[mfgWireConnectorData.Id] as ConnectorEntity).LibraryId = mfgWireConnectorData.Libraryid;
                        
                    }
                }
            return true;

        }
        #endregion

        #region 로직 일부 보유
        /// <summary>
        /// Per-design connector step: skips designs without a connector list or with no rows, and
        /// always returns true. Matching works as in the wire step.
        /// </summary>
        private static bool PutMFGHarnesscodeIntoLogicConnector(Dictionary<String, EntityManager> entityManagers, Dictionary<string, DesignDB> Designs, Dictionary<string, Dictionary<string, ReportManager>> mfgReportManagers)
        {
            foreach (var design in Designs)
            {
                if (!mfgReportManagers.ContainsKey(design.Value.Id)) continue;
                if (!mfgReportManagers[design.Value.Id].ContainsKey(design.Value.ConnectorListMgrId)) continue;
                Dictionary<String, String> EntityMaps = new Dictionary<string, string>();

                Dictionary<string, ICircuitEntity> wireConnectorRowDatas = mfgReportManagers[design.Value.Id][design.Value.ConnectorListMgrId].Datas;
                if (wireConnectorRowDatas == null || wireConnectorRowDatas.Count() == 0) continue;
                    foreach (KeyValuePair<string, EntityManager> LogicEntityManager in entityManagers)
                    {
                        foreach (KeyValuePair<String, ICircuitEntity> entity in LogicEntityManager.Value.Entities)
                        {
                            if (!EntityMaps.ContainsKey(entity.Key)) EntityMaps.Add(entity.Key, LogicEntityManager.Key);
                        }
                    }
                    foreach (var rowdata in wireConnectorRowDatas.Values)
                    {
                        if (!(rowdata is MFGConnectorData)) continue;
                        MFGConnectorData mfgWireConnectorData = rowdata as MFGConnectorData;
                        // A connector row with no logic entity of the same id is skipped; an id
                        // found in several managers resolves to the first one seen.
                        if (!EntityMaps.ContainsKey(mfgWireConnectorData.Id)) continue;
                    
                        ICircuitEntity entity = entityManagers[EntityMaps[mfgWireConnectorData.Id]].Entities[mfgWireConnectorData.Id];
                        if (entity is ConnectorEntity)
                        {

                        (entityManagers[EntityMaps[mfgWireConnectorData.Id]].Entities[mfgWireConnectorData.Id] as ConnectorEntity).HarnessCode = mfgWireConnectorData.Harness;
                        (entityManagers[EntityMaps[mfgWireConnectorData.Id]].Entities[mfgWireConnectorData.Id] as ConnectorEntity).LibraryId = mfgWireConnectorData.Libraryid;
                  
                    }
                    }
            }
            return true;

        }
        #endregion

        #region Full EntityManager
        /// <summary>
        /// Loads the project-level entity manager and each design's entity manager from the logic
        /// database, keyed by manager id. Design manager ids are de-duplicated before the fetch.
        /// The project-level manager is added first, so a fetched manager with the same id is not
        /// added again. Example: project manager P and two designs sharing manager E1 give a map of
        /// P and E1.
        /// </summary>
        private static Dictionary<String, EntityManager> GetFullEntityManager(IProject ilogicproject, Dictionary<String, DesignDB> designs)
        {
            List<String> entityDBIds = new List<string>();
            Dictionary<String, EntityManager> entityDBmap = new Dictionary<string, EntityManager>();
            String dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Logic.ToString());
            EntityManager document = NetObjGetter.FindDocument<EntityManager>(dbname, CollectionNames.EntityManager, ilogicproject.PDB.EntityMgrId);
            List<String> entityMgrList = new List<string>();
            foreach (KeyValuePair<String, DesignDB> DesignUnit in designs)
            {
                if (!entityDBIds.Contains(DesignUnit.Value.EntityMgrId))
                {
                    entityDBIds.Add(DesignUnit.Value.EntityMgrId);   //여기서 모든 Logic Design의 entity ID 값을 집계함
                }
            }
            // One batched fetch for all design managers.
            Dictionary<String, EntityManager> entityMap = NetObjGetter.FindDocuments<EntityManager>(dbname, CollectionNames.EntityManager, entityDBIds);
            entityDBmap.Add(document.Id, document);
            foreach (KeyValuePair<String, EntityManager> mapUnit in entityMap)
            {
                if (!entityDBmap.ContainsKey(mapUnit.Key)) entityDBmap.Add(mapUnit.Key, mapUnit.Value);
            }
            return entityDBmap;
        }
        #endregion
        #region Full KeyValuePair<string, ReportManager> Datas put  Wire
        /// <summary>
        /// Single-design overload: copies Name, Description and EMC from logic wires into the WIRE,
        /// WireDescription and EMC_Class fields of the rows with the same id. It then saves that
        /// wire list to the MFG database. It returns false when the list is missing or empty, or
        /// when the reply is null or its Handshake is negative.
        /// </summary>
        public static bool PutLogicIntoMFGWrieData(Dictionary<String, EntityManager> entityManagers, DesignDB Design, Dictionary<string, ReportManager> mfgReportManager, string dbName)
        {
            Dictionary<String, String> EntityMaps = new Dictionary<string, string>();
            Dictionary<String, WireEntity> LogicWireMap = new Dictionary<string, WireEntity>();
            if (!mfgReportManager.ContainsKey(Design.WireListMgrId)) return false;
            ReportManager wireReportManager = mfgReportManager[Design.WireListMgrId];
            if (wireReportManager == null || wireReportManager.Datas.Count() == 0) return false;
            foreach (KeyValuePair<string, EntityManager> LogicEntityManager in entityManagers)
            {
                foreach (KeyValuePair<String, ICircuitEntity> entity in LogicEntityManager.Value.Entities)
                {
                    // Only WireEntity objects are collected; for an id present in two managers the
                    // first one seen wins.
                    if (entity.Value is WireEntity)
                    {
                        if (!LogicWireMap.ContainsKey(entity.Key)) LogicWireMap.Add(entity.Key, entity.Value as WireEntity);
                    }
                }
            }
            foreach (var rowdata in wireReportManager.Datas)
            {
                if (!(rowdata.Value is MFGWireData)) continue;
                MFGWireData mfgWireData = rowdata.Value as MFGWireData;
                if (!LogicWireMap.ContainsKey(mfgWireData.Id)) continue;
                mfgWireData.WIRE = LogicWireMap[mfgWireData.Id].Name;
                mfgWireData.WireDescription = LogicWireMap[mfgWireData.Id].Description;
                mfgWireData.EMC_Class = LogicWireMap[mfgWireData.Id].EMC;
            }
            // The whole wire list is sent, including rows that had no matching wire and kept their
            // old values.
            NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddUpdateContent(message, dbName, CollectionNames.Report, wireReportManager);
            MessageSender Sender = new MessageSender(message);
            NetMessage returnMessage = Sender.Send(true);
            if (returnMessage == null || returnMessage.Handshake < 0)
                return false;
            else return true;
        }

        /// <summary>
        /// Per-design overload used by the sync; designs without a wire list or rows are skipped.
        /// Each design is saved in its own message. The first failed reply returns false at once,
        /// so designs already sent stay saved and later ones are not sent.
        /// </summary>
        public static bool PutLogicIntoMFGWrieData(IApp app, Dictionary<String, EntityManager> entityManagers, Dictionary<String, DesignDB> Designs, Dictionary<string, Dictionary<string, ReportManager>> mfgReportManagers, string dbName)
        {
            foreach (var design in Designs)
            {
                // The wire map is rebuilt for each design, from all logic managers.
                Dictionary<String, String> EntityMaps = new Dictionary<string, string>();
                Dictionary<String, WireEntity> LogicWireMap = new Dictionary<string, WireEntity>();
                if (!mfgReportManagers.ContainsKey(design.Value.Id)) continue;
                if (!mfgReportManagers[design.Value.Id].ContainsKey(design.Value.WireListMgrId)) continue;
                ReportManager wireReportManager = mfgReportManagers[design.Value.Id][design.Value.WireListMgrId];
                if (wireReportManager == null || wireReportManager.Datas.Count() == 0) continue;
     
                    foreach (KeyValuePair<string, EntityManager> LogicEntityManager in entityManagers)
                    {
                        foreach (KeyValuePair<String, ICircuitEntity> entity in LogicEntityManager.Value.Entities)
                        {
                            if (entity.Value is WireEntity)
                            {
                                if (!LogicWireMap.ContainsKey(entity.Key)) LogicWireMap.Add(entity.Key, entity.Value as WireEntity);
                            }
                        }
                    }
                    foreach (var rowdata in wireReportManager.Datas)
                    {
                        if (!(rowdata.Value is MFGWireData)) continue;
                        MFGWireData mfgWireData = rowdata.Value as MFGWireData;
                        if (!LogicWireMap.ContainsKey(mfgWireData.Id)) continue;
                        mfgWireData.WIRE = LogicWireMap[mfgWireData.Id].Name;
                        mfgWireData.WireDescription = LogicWireMap[mfgWireData.Id].Description;
                        mfgWireData.EMC_Class = LogicWireMap[mfgWireData.Id].EMC;
                    }
                    NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User);
                    NetObjAdder.AddUpdateContent(message, dbName, CollectionNames.Report, wireReportManager);
                    MessageSender Sender = new MessageSender(message);
                    NetMessage returnMessage = Sender.Send(true);
                    // A null reply or a negative Handshake is the failure test for the sends in
                    // this class, except the two harness-code updates, which use the flag from
                    // NetObjUtil.
                    if (returnMessage == null || returnMessage.Handshake < 0)
                        return false;
                }
            return true;
        }
        #endregion


        #endregion
        #region Update
        /// <summary>
        /// Copies the MFG harness-code entities into the logic project's harness-code manager and
        /// saves it to the logic database. It returns false, with nothing sent, when the MFG
        /// manager is missing or has no entities. The logic manager is given the MFG manager's
        /// Entities dictionary itself, so its old entries are dropped rather than merged.
        /// </summary>
        private static bool MFGHarnessCodeLogicIntoUpdate(ProjectDB LogicProject, ProjectDB MfgProject)
        {
            String dbNameLogic = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Logic.ToString());
            String dbNameMfg = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
            EntityManager LogicHarnessCodeManager = NetObjGetter.FindDocument<EntityManager>(dbNameLogic, CollectionNames.EntityManager, LogicProject.HarnessCodeMgrId);
            EntityManager MfgHarnessCodeManager = NetObjGetter.FindDocument<EntityManager>(dbNameMfg, CollectionNames.EntityManager, MfgProject.HarnessCodeMgrId);

            if (MfgHarnessCodeManager == null || MfgHarnessCodeManager.Entities.Count() == 0) return false;

            LogicHarnessCodeManager.Entities = MfgHarnessCodeManager.Entities;
            NetMessage messageHarness = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddUpdateContent(messageHarness, dbNameLogic, CollectionNames.EntityManager, LogicHarnessCodeManager);

            bool isSuccess = false;
            NetObjUtil.Send(messageHarness, true, out isSuccess);
            return isSuccess;
        }
        /// <summary>
        /// Reverse of MFGHarnessCodeLogicIntoUpdate, where MfgProject.RelationId must name the
        /// logic project. The logic project's harness-code entities replace the MFG manager's
        /// entities, and the MFG manager is saved to the MFG database. Returns false when the
        /// relation id is empty or the logic manager is missing or empty.
        /// </summary>
        public static bool LogicHarnessCodeMFGIntoUpdate(ProjectDB MfgProject)
        {
            if (string.IsNullOrEmpty(MfgProject.RelationId)) return false;
            String dbNameLogic = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Logic.ToString());
            String dbNameMfg = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
            //Documet Manager의 RelationId 값을 리니어 패키징 만들어진 Documet Mannage Id랑 매칭하여 가져옴
            ProjectDB logicProject = NetObjGetter.FindDocument<ProjectDB>(dbNameLogic, CollectionNames.Project, MfgProject.RelationId);
            EntityManager LogicHarnessCodeManager = NetObjGetter.FindDocument<EntityManager>(dbNameLogic, CollectionNames.EntityManager, logicProject.HarnessCodeMgrId);
            EntityManager MfgHarnessCodeManager = NetObjGetter.FindDocument<EntityManager>(dbNameMfg, CollectionNames.EntityManager, MfgProject.HarnessCodeMgrId);

            if (LogicHarnessCodeManager == null || LogicHarnessCodeManager.Entities.Count() == 0) return false;

            MfgHarnessCodeManager.Entities = LogicHarnessCodeManager.Entities;
            NetMessage messageHarness = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddUpdateContent(messageHarness, dbNameMfg, CollectionNames.EntityManager, MfgHarnessCodeManager);

            bool isSuccess = false;
            NetObjUtil.Send(messageHarness, true, out isSuccess);
            return isSuccess;
        }
        #endregion
       
        /// <summary>
        /// Fills two maps passed in by the caller and returns the designs' entity-connection
        /// managers. For each design, entityMap links the connection manager id and the entity
        /// manager id both ways, and DesignMap links both ids to the design key; the first design
        /// wins when ids repeat. Example: design D with C1 and E1 gives entityMap C1→E1 and E1→C1,
        /// and DesignMap C1→D and E1→D.
        /// </summary>
        private static Dictionary<String, EntityManager> GetLogicEntityConn(Dictionary<String, DesignDB> designs, Dictionary<String, String> entityMap, Dictionary<String, String> DesignMap)
        {
            List<String> entityDBIds = new List<string>();
            String dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Logic.ToString());
            foreach (KeyValuePair<String, DesignDB> DesignUnit in designs)
            {
                entityDBIds.Add(DesignUnit.Value.EntityConnMgrId);   //여기서 모든 Logic Design의 entity ID 값을 집계함
                if (!entityMap.ContainsKey(DesignUnit.Value.EntityConnMgrId))
                {
                    entityMap.Add(DesignUnit.Value.EntityConnMgrId, DesignUnit.Value.EntityMgrId);
                    DesignMap.Add(DesignUnit.Value.EntityConnMgrId, DesignUnit.Key);
                }
                if (!entityMap.ContainsKey(DesignUnit.Value.EntityMgrId))
                {
                    entityMap.Add(DesignUnit.Value.EntityMgrId, DesignUnit.Value.EntityConnMgrId);
                    DesignMap.Add(DesignUnit.Value.EntityMgrId, DesignUnit.Key);
                }
            }
            return NetObjGetter.FindDocuments<EntityManager>(dbname, CollectionNames.EntityManager, entityDBIds);
        }
        #region Get
        /// <summary>
        /// Schematic connection managers of all designs from the logic database, keyed by manager
        /// id.
        /// </summary>
        private static Dictionary<String, EntityManager> GetLogicSchematicConnConn(Dictionary<String, DesignDB> designs)
        {
            List<String> entityDBIds = new List<string>();
            String dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Logic.ToString());
            foreach (KeyValuePair<String, DesignDB> DesignUnit in designs)
            {
                entityDBIds.Add(DesignUnit.Value.SchematicConnMgrId);
               
            }
            return NetObjGetter.FindDocuments<EntityManager>(dbname, CollectionNames.EntityManager, entityDBIds);
        }
        /// <summary>
        /// All cables of the circuit library, keyed by id; WireGenerateName takes a multicore's
        /// cable internal number from here.
        /// </summary>
        static Dictionary<String, Cable> GetCableLib()
        {
            String dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CirLib.ToString());
            return NetObjGetter.FindDocuments<Cable>(dbname, CollectionNames.Cable);
        }
        #endregion
        /// <summary>
        /// Renames logic wires from harness codes in two passes. The first pass walks every entity
        /// connection, keeps those pointing to a wire, and records which manager holds the wire. It
        /// also gathers splices reached through schematic connections and sorts each wire into a
        /// trunk or a multicore branch. The second pass names branch wires per multicore and then
        /// trunks, renames their splices, moves creation-info entries and sets five visible
        /// attributes to 0.
        /// </summary>
        private static bool WireGenerateName(IProject ilogicproject, Dictionary<String, EntityManager> entityManagers, String dbName)//WIRE NAME 규칙 
        {
            // Maps a multicore id to the wires whose parent connection is that multicore.
            Dictionary<String, Dictionary<String, WireEntity>> Branches = new Dictionary<string, Dictionary<string, WireEntity>>();
            List<WireEntity> Trunks = new List<WireEntity>();
            // Holds two kinds of keys. First come connection-manager and entity-manager ids from
            // GetLogicEntityConn, then wire, splice and multicore ids mapped to the manager
            // holding them.
            Dictionary<String, String> EntityMaps = new Dictionary<string, string>();
            // Manager id to design key, filled by GetLogicEntityConn.
            Dictionary<String, String> WireEntityMaps = new Dictionary<string, string>();
            Dictionary<String, String> ParentEntityMaps = new Dictionary<string, string>();
            // Wire id to the splices found through its schematic connections, keyed by splice id;
            // they are renamed after the wire.
            Dictionary<String, Dictionary<String, SpliceEntity>> FollowingMaps = new Dictionary<string, Dictionary<string, SpliceEntity>>();
            // Counts each harness-and-cable pattern, shared by branch and trunk naming so both
            // draw on one running number per pattern.
            Dictionary<String, Int32> HarnessCounts = new Dictionary<string, int>();

            Dictionary<String, DesignDB> designs = ilogicproject.FindDesigns();
            ObjectCreationManager logicInfoManager = ilogicproject.ObjectCreationMgrFromDB;
            
            Dictionary<string,EntityManager> entityConnManagers = GetLogicEntityConn(designs, EntityMaps, WireEntityMaps);
            Dictionary<string, EntityManager> SchemticConn = GetLogicSchematicConnConn(designs);
            Dictionary<string, Cable> Cablelib = GetCableLib();
            // Part library table used for trunk wires below; Rows.Find looks rows up by the
            // table's primary key. The method stops before renaming anything when the table is
            // null.
            DataTable libList =MemCachedPartLib.LstDt(5003);
            if (libList == null) return false;
            #region EntityConn 분류
            //EntityConn 분류
            foreach (KeyValuePair<string, EntityManager> entityConnManager in entityConnManagers)
            {
                foreach (KeyValuePair<string, ICircuitEntity> entity in entityConnManager.Value.Entities)
                {

                    if (!(entity.Value is EntityConn)) continue;
                    EntityConn entityConn = entity.Value as EntityConn;
                    WireEntity wireEntity = null;
                   
                    EntityManager entityManagerEntityConn = null;
                    EntityManager entityManagerHarnessCode = null;
                    // The project-level manager is searched for the wire first; a design's manager
                    // is tried only when the wire is not found there.
                    entityManagerHarnessCode = entityManagers[ilogicproject.PDB.EntityMgrId];
                    if (entityManagerHarnessCode == null) continue;
                    if (entityManagerHarnessCode.Entities.ContainsKey(entityConn.EntityId)) wireEntity = entityManagerHarnessCode.Entities[entityConn.EntityId] as WireEntity;
                    if (wireEntity == null)
                    {
                        // At this point EntityMaps maps the connection manager id to its design's
                        // entity manager id.
                        if (EntityMaps.ContainsKey(entityConnManager.Key))//EntityMaps은 EntityConn 의 key 값 
                        {
                            if (entityManagers.ContainsKey(EntityMaps[entityConnManager.Key]))
                            {
                                entityManagerEntityConn = entityManagers[EntityMaps[entityConnManager.Key]];
                            }
                        }
                        if (entityManagerEntityConn != null)
                        {
                            if (entityManagerEntityConn.Entities.ContainsKey(entityConn.EntityId)) wireEntity = entityManagerEntityConn.Entities[entityConn.EntityId] as WireEntity;
                        }                      
                    }
                    // Connections to non-wire entities are skipped, since the as cast yields null
                    // for them.
                    if (wireEntity == null) continue ;

            
                    //!Wire인 EntityConn Entity 만을 다룸
                    if (WireEntityMaps.ContainsKey(entityConnManager.Key))
                    {
                      
                        // The design key from WireEntityMaps leads to that design's schematic
                        // connection manager.
                        if (designs.ContainsKey(WireEntityMaps[entityConnManager.Key]))
                        {
                            if (SchemticConn.ContainsKey(designs[WireEntityMaps[entityConnManager.Key]].SchematicConnMgrId))
                            {

                                EntityManager entityManagerConn = SchemticConn[designs[WireEntityMaps[entityConnManager.Key]].SchematicConnMgrId];//SchemticConn 만 
                                //SchematicConn 중에 Logic이면서 이 entityConn을 참조하는 놈만 선별함
                                foreach (KeyValuePair<string, ICircuitEntity> schematicConn in entityManagerConn.Entities)
                                {
                                    SchmConn logicSchmConn = schematicConn.Value as SchmConn;
                                    // Only the schematic connection bound to this entity
                                    // connection is followed.
                                    if (logicSchmConn.EntityConnId != entityConn.Id) continue;
                                    //!Wire에 붙어있는 친구임이 확정됨 logicSchmConn 
                                    //이 친구를 따라가면서 Parent 커넥터인지 확인 후 커넥터에서 SpliceNo 가져와야함
                                    List<String> matches = new List<string>();
                                    // Collects the match ids of the direct children of the wire's
                                    // schematic connection.
                                    foreach (KeyValuePair<string, ICircuitEntity> schematicConn2 in entityManagerConn.Entities)//들여다보니까 parentIDs 는 한번밖에 안나옴 , 여러갈래로 분리되는게 이론상 가능은 하지만 schematicConn에서 그런 경우는 없음
                                    {
                                        SchmConn logicSchmConn2 = schematicConn2.Value as SchmConn;
                                        if (logicSchmConn2.ParentId == logicSchmConn.Id)//!직계 자식이라면 확실히 형제임
                                        {
                                            if (logicSchmConn2.MatchIds != null && logicSchmConn2.MatchIds.Count() != 0)
                                                matches.AddRange((logicSchmConn2.MatchIds.Keys).ToList());//형제들의 매치된 놈들을 매치들에 넣자
                                        }
                                    }
                                    foreach (var matchId in matches)
                                    {
                                        if (!entityManagerConn.Entities.ContainsKey(matchId)) continue;
                                        SchmConn matchedSchmConn = entityManagerConn.Entities[matchId] as SchmConn;
                                        // A match is used only when its parent is a Part
                                        // connection that is itself a direct child of the wire's
                                        // connection.
                                        if (!entityManagerConn.Entities.ContainsKey(matchedSchmConn.ParentId)) continue; //Match 친구의 부모는 있어야 한다
                                        SchmConn matchedSchmConnParent = entityManagerConn.Entities[matchedSchmConn.ParentId] as SchmConn;
                                        if (matchedSchmConnParent.Type == LogicSchmConnType.Part && matchedSchmConnParent.ParentId == logicSchmConn.Id)
                                        {
                                            if (!entityConnManager.Value.Entities.ContainsKey(matchedSchmConnParent.EntityConnId)) continue;
                                            EntityConn matchedEntityConn = entityConnManager.Value.Entities[matchedSchmConnParent.EntityConnId] as EntityConn;//EntityConn이 확실함
                                            SpliceEntity matchSplice = new SpliceEntity();
                                            // The splice is read from the design manager when the
                                            // wire came from there, otherwise from the
                                            // project-level manager.
                                            if (entityManagerEntityConn != null && entityManagerEntityConn.Entities.ContainsKey(matchedEntityConn.EntityId))
                                            {
                                                matchSplice = entityManagerEntityConn.Entities[matchedEntityConn.EntityId] as SpliceEntity;
                                                if (!FollowingMaps.ContainsKey(wireEntity.Id)) FollowingMaps.Add(wireEntity.Id, new Dictionary<string, SpliceEntity>());
                                                if (!FollowingMaps[wireEntity.Id].ContainsKey(matchSplice.Id)) FollowingMaps[wireEntity.Id].Add(matchSplice.Id, matchSplice);
                                            }
                                            else if (entityManagerHarnessCode.Entities.ContainsKey(matchedEntityConn.EntityId))
                                            {
                                                matchSplice = entityManagerHarnessCode.Entities[matchedEntityConn.EntityId] as SpliceEntity;
                                                if (!FollowingMaps.ContainsKey(wireEntity.Id)) FollowingMaps.Add(wireEntity.Id, new Dictionary<string, SpliceEntity>());
                                                if (!FollowingMaps[wireEntity.Id].ContainsKey(matchSplice.Id)) FollowingMaps[wireEntity.Id].Add(matchSplice.Id, matchSplice);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
      
                    // Records the manager holding the wire: the design manager only when the wire
                    // was found there, otherwise the project-level one. entityManagerEntityConn is
                    // set only in that fallback, so the entry matches where the wire was read.
                    if (!EntityMaps.ContainsKey(wireEntity.Id) && entityManagerEntityConn != null) EntityMaps.Add(wireEntity.Id, entityManagerEntityConn.Id);
                    else if (!EntityMaps.ContainsKey(wireEntity.Id) && entityManagerHarnessCode != null) EntityMaps.Add(wireEntity.Id, entityManagerHarnessCode.Id);
                    if (!ParentEntityMaps.ContainsKey(wireEntity.Id) && entityManagerEntityConn != null) ParentEntityMaps.Add(wireEntity.Id, entityManagerEntityConn.Id);
                    else if (!ParentEntityMaps.ContainsKey(wireEntity.Id) && entityManagerHarnessCode != null) ParentEntityMaps.Add(wireEntity.Id, entityManagerHarnessCode.Id);
                    if (FollowingMaps.ContainsKey(wireEntity.Id))
                    {
                        foreach (var following in FollowingMaps[wireEntity.Id])
                        {
                            // Splices are mapped to the same manager as their wire.
                            if (!EntityMaps.ContainsKey(following.Value.Id) && entityManagerEntityConn != null) EntityMaps.Add(following.Value.Id, entityManagerEntityConn.Id);
                            else if (!EntityMaps.ContainsKey(following.Value.Id) && entityManagerHarnessCode != null) EntityMaps.Add(following.Value.Id, entityManagerHarnessCode.Id);
                        }
                    }
                    // A connection whose ParentId is the empty string makes the wire a trunk.
                    if (entityConn.ParentId == "") Trunks.Add(wireEntity); //부모가 없으면 무조건 줄기임 
                    else
                    {
                        //Multi 급인지 아닌지 확인함
                        if (entityConnManager.Value.Entities.ContainsKey(entityConn.ParentId))
                        {
                            EntityConn entityConnParent = entityConnManager.Value.Entities[entityConn.ParentId] as EntityConn;
                            EntityManager entityManagerParent = null;
                            if (entityManagerEntityConn != null) entityManagerParent = entityManagerEntityConn; else if (entityManagerHarnessCode != null) entityManagerParent = entityManagerHarnessCode;
                            // If the parent entity is present, a multicore makes the wire a branch
                            // and any other type leaves it unnamed. If the parent entity is
                            // absent, the wire is treated as a trunk.
                            if (entityManagerParent.Entities.ContainsKey(entityConnParent.EntityId))
                            {
                                MulticoreEntity multi = entityManagerParent.Entities[entityConnParent.EntityId] as MulticoreEntity;
                                if (!EntityMaps.ContainsKey(entityConnParent.EntityId)) EntityMaps.Add(entityConnParent.EntityId, entityManagerParent.Id);
                                if (multi != null)
                                {
                                    if (Branches.ContainsKey(multi.Id))
                                    {
                                        if (!Branches[multi.Id].ContainsKey(wireEntity.Id))
                                        {
                                            Branches[multi.Id].Add(wireEntity.Id, wireEntity);
                                        }
                                    }
                                    else
                                    {
                                        Branches.Add(multi.Id, new Dictionary<string, WireEntity>());
                                        Branches[multi.Id].Add(wireEntity.Id, wireEntity);
                                    }
                                }
                            }
                            else
                            {
                                Trunks.Add(wireEntity);//일단 줄기로 넣음
                            }
                        }
                    }
                }
            }
            #endregion
            #region Wire to Harness 생성
            // Branch naming, one multicore at a time, in the enumeration order of Branches.
            foreach (var branch in Branches)
            {
                #region Branch 관련 하네스 만들기
                MulticoreEntity multi = null;
                String harness = "";
                String cableName = "EMPTY";
                String harnessBasePattern = "";
                // The multicore is read from the manager recorded for it, otherwise from the
                // project-level manager.
                if (EntityMaps.ContainsKey(branch.Key) && (entityManagers[EntityMaps[branch.Key]].Entities.ContainsKey(branch.Key)))
                {
                    multi = entityManagers[EntityMaps[branch.Key]].Entities[branch.Key] as MulticoreEntity;
                }
                else
                {
                    multi = entityManagers[ilogicproject.PDB.EntityMgrId].Entities[branch.Key] as MulticoreEntity;
                }
                if (multi == null) { continue; }

                Dictionary<String, WireEntity> branches = Branches[branch.Key];
               
                //멀티(케이블)에 들어있지만, harness code는 모르는 경우를 위해 Multi의 HarnessCode를 구함
                foreach (KeyValuePair<String, WireEntity> item in branches)
                {
                    // Builds the union of the branch wires' comma-separated harness codes.
                    // Example: codes H1, then H1,H2, then empty give H1 and then H1,H2; empty
                    // codes are skipped.
                    String[] hCodes = harness.Split(',');
                    String[] hCodes2 = item.Value.HarnessCode.Split(',');
                    if (item.Value.HarnessCode != "")
                    {
                        if (harness == "") harness = item.Value.HarnessCode; else 
                        {
                                //harnessCode 합집합 수행 후 , 로 이어붙임
                            foreach (String s in hCodes2)
                            {
                                if (!hCodes.Contains(s)) harness = harness + "," + s;
                            }
                            
                        } 
                    }
                }
                // A multicore none of whose wires has a harness code keeps its wires' names and
                // takes no counter.
                if (harness == "") continue;
                // The cable's internal number completes the pattern. EMPTY is used when the
                // library has no such cable or the number is empty.
                if (Cablelib.ContainsKey(multi.LibraryId))
                {
                    if (Cablelib[multi.LibraryId].InternalNumber != "") cableName = Cablelib[multi.LibraryId].InternalNumber;
                }
                harnessBasePattern = harness + "-" + cableName;
                // Example: the first multicore with base H1-CB gets 1, and the next one with the
                // same base gets 2.
                if (HarnessCounts.ContainsKey(harnessBasePattern))
                {
                    HarnessCounts[harnessBasePattern] += 1;
                }
                else HarnessCounts[harnessBasePattern] = 1;
                int count = 1;
                #endregion
                foreach (KeyValuePair<String, WireEntity> item in branches)
                {

                    // The last part joins the branch count and the 1-based position as text.
                    // Example: base H1-CB, counter 1 and three wires give H1-CB-01-31, H1-CB-01-32
                    // and H1-CB-01-33. With twelve wires the tenth name ends in 1210.
                    String Name = harnessBasePattern + "-" + HarnessCounts[harnessBasePattern].ToString("D2") + "-" + branches.Count() + count;
                    // Each splice found for the wire is named after it with a 1-based suffix, such
                    // as H1-CB-01-31_1, and written back into its manager. Splices with no known
                    // manager are skipped without using up a number.
                    if (FollowingMaps.ContainsKey(item.Value.Id))
                    {
                        int tttnum = 1;
                        foreach (var following in FollowingMaps[item.Value.Id])
                        {
                            if (!EntityMaps.ContainsKey(following.Value.Id) || !entityManagers.ContainsKey(EntityMaps[following.Value.Id])) continue;
                            following.Value.Name = Name + "_" + tttnum;
                            entityManagers[EntityMaps[following.Value.Id]].Entities[following.Value.Id] = following.Value;
                            tttnum += 1;
                        }
                    }
                    // Creation-info entries filed under the old name move to the new one and are
                    // appended to any list already there, so the link info follows the renamed
                    // wire.
                    if (logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap.ContainsKey(item.Value.Name))
                    {
                        List<NameLinkInfo> tmp = logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap[item.Value.Name];
                        logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap.Remove(item.Value.Name);
                        if (!logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap.ContainsKey(Name)) logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap.Add(Name, new List<NameLinkInfo>());
                        logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap[Name].AddRange(tmp);
                    }
                    item.Value.Name = Name;
                    count += 1;
                    // Visible attributes are set only when the wire's manager is known and still
                    // holds it; the name above changes either way.
                    if (EntityMaps.ContainsKey(item.Value.Id) && entityManagers.ContainsKey(EntityMaps[item.Value.Id]))
                    {
                        if (entityManagers[EntityMaps[item.Value.Id]].Entities.ContainsKey(item.Value.Id))
                        {
                            if (item.Value.VisibleAttributes.ContainsKey("HarnessCode")) item.Value.VisibleAttributes["HarnessCode"] = 0; else item.Value.VisibleAttributes.Add("HarnessCode", 0);
                            if (item.Value.VisibleAttributes.ContainsKey("CSA")) item.Value.VisibleAttributes["CSA"] = 0; else item.Value.VisibleAttributes.Add("CSA", 0);
                            if (item.Value.VisibleAttributes.ContainsKey("Color")) item.Value.VisibleAttributes["Color"] = 0; else item.Value.VisibleAttributes.Add("Color", 0);
                            if (item.Value.VisibleAttributes.ContainsKey("Option")) item.Value.VisibleAttributes["Option"] = 0; else item.Value.VisibleAttributes.Add("Option", 0);
                            if (item.Value.VisibleAttributes.ContainsKey("Material")) item.Value.VisibleAttributes["Material"] = 0; else item.Value.VisibleAttributes.Add("Material", 0);

                            entityManagers[EntityMaps[item.Value.Id]].Entities[item.Value.Id] = item.Value;
                        }
                    }
                }
            }
            #endregion
            // Trunk naming, which uses the part library row of each wire.
            List<String> gennedMulti = new List<string>();

            foreach (WireEntity wire in Trunks)
            {
                // Trunks with no library row or no harness code keep their names.
                DataRow part3 = libList.Rows.Find(wire.LibraryId);
                if (part3 == null) continue;
                if (wire.HarnessCode == "") continue;
                if (!gennedMulti.Contains(wire.Id))
                {
                    String harnessCode = "";
                    // Example: harness code H3 with an empty internal number gives pattern
                    // H3-EMPTY. The first such trunk becomes H3-EMPTY-01-11 and the second
                    // H3-EMPTY-02-11.
                    if (part3[CommonCol.InternalNumber].ToString() == "") harnessCode = wire.HarnessCode + "-EMPTY";
                    else harnessCode = wire.HarnessCode + "-" + part3[CommonCol.InternalNumber].ToString();
                    if (HarnessCounts.ContainsKey(harnessCode))
                    {
                        HarnessCounts[harnessCode] += 1;
                    }
                    else HarnessCounts[harnessCode] = 1;
                    String Name2 = harnessCode + "-" + HarnessCounts[harnessCode].ToString("D2") + "-" + "11";
                    // Splices are named after the trunk with a 1-based suffix, as for branches.
                    if (FollowingMaps.ContainsKey(wire.Id))
                    {
                        int tmp = 1;
                        foreach (var following in FollowingMaps[wire.Id])
                        {
                            if (!EntityMaps.ContainsKey(following.Value.Id) || !entityManagers.ContainsKey(EntityMaps[following.Value.Id])) continue;
                            following.Value.Name = Name2 + "_" + tmp;
                            entityManagers[EntityMaps[following.Value.Id]].Entities[following.Value.Id] = following.Value;
                            tmp += 1;
                        }
                    }
                    if (logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap.ContainsKey(wire.Name))
                    {
                        List<NameLinkInfo> tmp = logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap[wire.Name];
                        logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap.Remove(wire.Name);
                        if (!logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap.ContainsKey(Name2)) logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap.Add(Name2, new List<NameLinkInfo>());
                        logicInfoManager.CreationInfos[LogicMFGDataEntity.EntityOrder].NameToEntityInfoMap[Name2].AddRange(tmp);
                    }
                    wire.Name = Name2;
                    if (wire.VisibleAttributes.ContainsKey("HarnessCode")) wire.VisibleAttributes["HarnessCode"] = 0; else wire.VisibleAttributes.Add("HarnessCode", 0);
                    if (wire.VisibleAttributes.ContainsKey("CSA")) wire.VisibleAttributes["CSA"] = 0; else wire.VisibleAttributes.Add("CSA", 0);
                    if (wire.VisibleAttributes.ContainsKey("Color")) wire.VisibleAttributes["Color"] = 0; else wire.VisibleAttributes.Add("Color", 0);
                    if (wire.VisibleAttributes.ContainsKey("Option")) wire.VisibleAttributes["Option"] = 0; else wire.VisibleAttributes.Add("Option", 0);
                    if (wire.VisibleAttributes.ContainsKey("Material")) wire.VisibleAttributes["Material"] = 0; else wire.VisibleAttributes.Add("Material", 0);

                    // EntityMaps holds every trunk id, since the first pass records each wire
                    // before sorting it.
                    entityManagers[EntityMaps[wire.Id]].Entities[wire.Id] = wire;
                }
            }
            // The edited creation manager goes back to the project. The renamed entities
            // themselves are saved later by EntityManagerUpdate.
            ilogicproject.UpdateCreationManager(logicInfoManager);
            return true;
        }
        /// <summary>
        /// Sends every manager in the map to the logic database in one message. Returns false when
        /// the reply is null or its Handshake is negative.
        /// </summary>
        private static bool EntityManagerUpdate(Dictionary<string, EntityManager> entityManagers)
        {
            NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User);
            String dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Logic.ToString());
            foreach (KeyValuePair<String ,EntityManager> entityManager in entityManagers)
            {
                NetObjAdder.AddUpdateContent(message, dbname, CollectionNames.EntityManager, entityManager.Value);
            }
            MessageSender Sender = new MessageSender(message);
            NetMessage returnMessage = Sender.Send(true);
            if (returnMessage == null || returnMessage.Handshake < 0)
                return false;
            else return true;
        }
        #region Follow Text Edit
        /// <summary>
        /// Rewrites follow texts in the logic drawings so they show current wire and splice names.
        /// It loads each design's schematic and entity connection managers and drawing, rebuilding
        /// each drawing in its own CAD control. It sets the text of every follow-text figure bound
        /// to a Name, then saves all drawings and schematic connection managers in one message.
        /// Returns false when either manager fetch is null or the reply fails.
        /// </summary>
        private static bool WireFllowTextEdit(IApp app,IProject ilogicproject, Dictionary<String, DesignDB> designs, Dictionary<String, EntityManager> entityManagers)
        {
            Dictionary<String, String> SchematicConnIds = new Dictionary<string, string>();
            Dictionary<String, String> EntityConnIds = new Dictionary<string, string>();
            Dictionary<String, String> EntityIds = new Dictionary<string, string>();
            Dictionary<String, ZenbeNex.CadControl> SeparatedSZIds = new Dictionary<string, ZenbeNex.CadControl>();
            String dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Logic.ToString());
            // Maps each design id to each of its three manager ids.
            foreach (var design in designs) //design 데이터 갱신
            {
                if (!SchematicConnIds.ContainsKey(design.Value.Id)) SchematicConnIds.Add(design.Value.Id, design.Value.SchematicConnMgrId);
                if (!EntityConnIds.ContainsKey(design.Value.Id)) EntityConnIds.Add(design.Value.Id, design.Value.EntityConnMgrId);
                if (!EntityIds.ContainsKey(design.Value.Id)) EntityIds.Add(design.Value.Id, design.Value.EntityMgrId);
            }
            Dictionary<String, EntityManager> SchematicConns = NetObjGetter.FindDocuments<EntityManager>(dbname, CollectionNames.EntityManager, SchematicConnIds.Values);
            Dictionary<String, EntityManager> EntityConns = NetObjGetter.FindDocuments<EntityManager>(dbname, CollectionNames.EntityManager, EntityConnIds.Values);
            // Drawings are fetched by the design keys, while the manager maps above are keyed by
            // design id. A drawing is processed only when its key is found in all three maps.
            Dictionary<String, SzDoc> szDocMap = NetObjGetter.FindDocuments<SzDoc>(dbname, CollectionNames.Drawing, designs.Keys.ToList());
            if (SchematicConns == null || EntityConns == null) return false;
            foreach (KeyValuePair<String, SzDoc> Szdoc in szDocMap)
            {
                // Each drawing gets its own CAD control. Its container starts from the stored
                // default figures and shares the stored layers, hidden ids and dash patterns.
                ZenbeNex.CadControl cadControl = new ZenbeNex.CadControl();
                ZenbeNex.BasicFigureContainer figureContainer = NetObjGetter.FindFigureContainerFromBinary(app, Szdoc.Value.Content);
                ZenbeNex.BasicFigureContainer separatefigurecontainer = new ZenbeNex.BasicFigureContainer(cadControl)
                {
     
                    SaveFigures = new List<ZenbeNex.IFigure>(figureContainer.DefaultFigures),
                    Layers = figureContainer.Layers,
                    UnvisibleFigureIds = figureContainer.UnvisibleFigureIds,
                    DashPatterns = figureContainer.DashPatterns
                };
                cadControl.FigureContainer = separatefigurecontainer;
                if (separatefigurecontainer == null) continue;
                SeparatedSZIds.Add(Szdoc.Key, cadControl);
            }
            foreach (KeyValuePair<String, ZenbeNex.CadControl> SeparatedSZId in SeparatedSZIds)
            {
                // These start as new managers and are replaced by the design's entity manager and
                // the project-level manager when those are present.
                EntityManager logicEntityConn = new EntityManager();
                EntityManager logicEntity = new EntityManager();

                if (!SchematicConnIds.ContainsKey(SeparatedSZId.Key)) continue;
                if (!EntityConnIds.ContainsKey(SeparatedSZId.Key)) continue;
                if (!EntityIds.ContainsKey(SeparatedSZId.Key)) continue;

                String schematicConnId = SchematicConnIds[SeparatedSZId.Key];
                String entityConnId = EntityConnIds[SeparatedSZId.Key];
                if (entityManagers.ContainsKey(EntityIds[SeparatedSZId.Key]))
                {
                    logicEntityConn = entityManagers[EntityIds[SeparatedSZId.Key]];
                }
                if (entityManagers.ContainsKey(ilogicproject.PDB.EntityMgrId))
                {
                    logicEntity = entityManagers[ilogicproject.PDB.EntityMgrId];
                }

                if (!SchematicConns.ContainsKey(schematicConnId)) continue;
                if (!EntityConns.ContainsKey(entityConnId)) continue;
                EntityManager schematicConnMgr = SchematicConns[schematicConnId];
                EntityManager entityConnMgr = EntityConns[entityConnId];
                foreach (ZenbeNex.IFigure figure in SeparatedSZId.Value.FigureContainer.AllFigures)
                {
                    // Only back-fill text figures of this category are treated as follow texts.
                    if (figure.Category != -1000) continue;
                    if (!(figure is ZenbeNex.BackFillTextFigure)) continue;                  
                    //확실한 Follow Text 인 figure
                        SchmConn schmConn = schematicConnMgr.Find<SchmConn>(figure.UniqueName);//스키메틱 커넥션 
                        // The figure's UniqueName names its schematic connection; the parent
                        // connection leads through its entity connection to the entity id.
                        if (schmConn == null) continue; 
                        if (schmConn.ParentId == "") continue;           
                        if (!schematicConnMgr.Entities.ContainsKey(schmConn.ParentId)) continue;
                        SchmConn schmParentConn = schematicConnMgr.Entities[schmConn.ParentId] as SchmConn;                       
                        if (schmParentConn == null) continue;
                    if (!entityConnMgr.Entities.ContainsKey(schmParentConn.EntityConnId)) continue;
                    WireEntity wireEntity = null;                    
                        String wireEntityId = ((entityConnMgr.Entities[schmParentConn.EntityConnId]) as EntityConn).EntityId;
                    // The design's entity manager is searched before the project-level one.
                    if (logicEntityConn.Entities.ContainsKey(wireEntityId)) wireEntity = logicEntityConn.Entities[wireEntityId] as WireEntity;
                    else if (logicEntity.Entities.ContainsKey(wireEntityId)) wireEntity =logicEntity.Entities[wireEntityId] as WireEntity;
                    if (wireEntity != null)
                    {
                        // The text changes only when the parent connection's Name follow text
                        // points to this figure, so follow texts for other attributes are left as
                        // they are.
                        if (schmParentConn.FollowTexts.ContainsKey("Name"))
                        {
                            if (schmParentConn.FollowTexts["Name"] == figure.UniqueName)
                            {
                                (figure as ZenbeNex.BackFillTextFigure).Text = wireEntity.Name;//이 부분이 Follow Text 인 Figure 의 Text 를 바꾸는 작용 
                            }
                        }
                    }
                    // The same id is tried as a splice, so a splice's follow text shows its new
                    // name too.
                    CircuitDesignPackage.Entity.SpliceEntity spliceEntity = null;
                    if (logicEntityConn.Entities.ContainsKey(wireEntityId)) spliceEntity = logicEntityConn.Entities[wireEntityId] as CircuitDesignPackage.Entity.SpliceEntity;
                    else if (logicEntity.Entities.ContainsKey(wireEntityId)) spliceEntity = logicEntity.Entities[wireEntityId] as CircuitDesignPackage.Entity.SpliceEntity ;
                    if (spliceEntity != null)
                    {
                        if (schmParentConn.FollowTexts.ContainsKey("Name"))
                        {
                            if (schmParentConn.FollowTexts["Name"] == figure.UniqueName)
                            {
                                (figure as ZenbeNex.BackFillTextFigure).Text = spliceEntity.Name;
                            }
                        }
                    }
                    schematicConnMgr.Entities[schmParentConn.Id] = schmParentConn;
                }
                SchematicConns[schematicConnMgr.Id] = schematicConnMgr;
            }
            // One message saves every processed drawing and every fetched schematic connection
            // manager, including those with no changed figure.
            NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (var item in SeparatedSZIds)
            {
                NetObjAdder.AddSaveSzDrawingDoc(message, dbname, CollectionNames.Drawing, item.Value.FigureContainer as ZenbeNex.BasicFigureContainer, item.Key, Apps.Logic.ToString());
            }
            foreach (var schematicConn in SchematicConns)
            {
                NetObjAdder.AddUpdateContent(message, dbname, CollectionNames.EntityManager, schematicConn.Value);
            }
            MessageSender Sender = new MessageSender(message);
            NetMessage returnMessage = Sender.Send(true);
            if (returnMessage == null || returnMessage.Handshake < 0)
                return false;
            else return true;
        }
        #endregion
        #endregion

    }
}
