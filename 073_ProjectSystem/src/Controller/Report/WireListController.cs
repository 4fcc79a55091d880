/*
 * Connects a wire-data panel's upload and save events to the project's wire list. Upload loads a
 * table from an Excel file the user picks and shows it in the panel grid without storing it. Save
 * maps the grid rows to WireData and copies each one into a new WireData with a fresh id. It adds
 * them to the manager named by WireListMgrId and saves that manager under the project id, writing
 * Done to the output on success. A missing project stops either handler without a message.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using LocalizationPackage;
using NetDataPkg;
using NetDataAccess;
using PanelUI.ProjectMgr;
using ProjectSystem.Util;
using System.Collections.Generic;
using System.Data;

namespace ProjectSystem.Controller.Report
{
    public class WireListController
    {
        PnlWireData _wirePanel;
        IApp _app;
        Localization.MenuLocalizer _lz;
        NetMessage _nm;

        public WireListController(IApp app, PnlWireData wirePnl)
        {
            _app = app;
            _lz = Localization.LocalizerUtil.GetMenuLocalizer();
            _nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            _wirePanel = wirePnl;
            _wirePanel.UploadWireListEvent += new PnlWireData.UploadWireListHandler(wirePanel_UploadWireListEvent);
            _wirePanel.SaveWireListEvent += new PnlWireData.SaveWireListHandler(wirePanel_SaveWireListEvent);
        }

        /// <summary>
        /// The dt argument is ignored. A null table from the uploader leaves the grid as it was;
        /// otherwise the whole table goes in with true.
        /// </summary>
        void wirePanel_UploadWireListEvent(string projectId, DataTable dt)
        {
            if (string.IsNullOrEmpty(projectId)) return;
            ProjectDB project = NetObjGetter.FindDocument<ProjectDB>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.Project, projectId);
            if (project == null) return;
            ExcelUtil eu = new ExcelUtil();
            string filepath = eu.ShowOpenExcelDialog("Select WireList");

            DataTable table = ExcelUploader.UploadExcelAboutWireList(filepath);
            if (table == null) return;
            _wirePanel.UpdateWireListToGrid(table, true);
        }

        void wirePanel_SaveWireListEvent(string projectId, DataTable dt)
        {
            ProjectDB project = NetObjGetter.FindDocument<ProjectDB>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.Project, projectId);
            if (project == null) return;
            // Rows are converted before the manager is fetched, so a missing column throws before
            // anything is sent.
            IList<WireData> wds = GetWireData(dt);
            // The project's WireListMgrId manager receives the wires; nothing is saved if it cannot be obtained.
            EntityManager mgr = WireManager(project);
            if (mgr == null) return;
            // GetWireData sets no Id, so each row is copied into a new WireData whose id comes
            // from Generator.NewId. The items are added to what the manager already holds.
            foreach (var item in wds)
            {
                WireData wire = new WireData
                {
                    Id = Generator.NewId(),
                    HARN = item.HARN,
                    WIRE = item.WIRE,
                    SQUA = item.SQUA,
                    COL = item.COL,
                    MAT = item.MAT,
                    FROM_CONNECTOR = item.FROM_CONNECTOR,
                    PIN_ID1 = item.PIN_ID1,
                    T1 = item.T1,
                    TO_CONNECTOR = item.TO_CONNECTOR,
                    PIN_ID2 = item.PIN_ID2,
                    T2 = item.T2,
                    APPCODE = item.APPCODE
                };
                mgr.Add(wire);
            }
            // The result only decides whether Done is printed; a failed save gives no message
            // here.
            bool msg = NetObjUtil.SendSaveSzDoc(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.EntityManager, mgr, project.Id);
            if (msg)
            {
                _app.AppendOutputTxt(MenuStrings.Done);
            }
        }

        /// <summary>
        /// Column names differ from field names: Color goes to COL, Pin1 to PIN_ID1, Pin2 to
        /// PIN_ID2 and Option to APPCODE. A DBNull cell becomes an empty string through ToString,
        /// and a missing column makes the indexer throw.
        /// </summary>
        private IList<WireData> GetWireData(DataTable dt)
        {
            List<WireData> list = new List<WireData>();
            foreach (var item in dt.Rows)
            {
                DataRow row = item as DataRow;
                // Only Wire is checked. A row with a wire value but empty connectors is still
                // kept, while a row with an empty Wire is dropped.
                if (string.IsNullOrEmpty(row["Wire"].ToString())) continue;
                WireData wire = new WireData
                {
                    HARN = row["Harn"].ToString(),
                    WIRE = row["Wire"].ToString(),
                    SQUA = row["Squa"].ToString(),
                    COL = row["Color"].ToString(),
                    MAT = row["Mat"].ToString(),
                    FROM_CONNECTOR = row["FromConnector"].ToString(),
                    PIN_ID1 = row["Pin1"].ToString(),
                    T1 = row["T1"].ToString(),
                    TO_CONNECTOR = row["ToConnector"].ToString(),
                    PIN_ID2 = row["Pin2"].ToString(),
                    T2 = row["T2"].ToString(),
                    APPCODE = row["Option"].ToString()
                };
                list.Add(wire);
            }
            return list;
        }

        /// <summary>
        /// Fetches the manager by WireListMgrId. If it is absent, the project is saved again, and
        /// only when that succeeds is an empty manager with that id returned. Otherwise the result
        /// is null. The new manager is stored by the caller's later save.
        /// </summary>
        private EntityManager WireManager(ProjectDB project)
        {
            string wireMgrId = project.WireListMgrId;
            EntityManager mgr = NetObjGetter.FindDocument<EntityManager>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.EntityManager, wireMgrId);
            if (mgr == null)
            {
                bool sns = NetObjUtil.SendSaveSzDoc(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.Project, project, string.Empty);
                if (sns)
                {
                    mgr = new EntityManager
                    {
                        Id = wireMgrId
                    };
                }
            }
            return mgr;
        }
    }
}
