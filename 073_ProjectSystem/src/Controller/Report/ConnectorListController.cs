/*
 * Wires a connector-data panel's upload and save events to the project's connector list. Upload
 * reads connectors from an Excel file the user picks and appends each one to the panel grid;
 * nothing is stored at that point. Save turns the grid's DataTable into ConnectorData, adds the
 * rows to the entity manager named by the project's ConnListMgrId, and saves that manager under
 * the project id. It prints Done on success. Both handlers first require the project to exist in
 * the active module's database.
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
    public class ConnectorListController
    {
        PnlConnectorData _connPanel;
        IApp _app;
        Localization.MenuLocalizer _lz;
        NetMessage _nm;

        public ConnectorListController(IApp app, PnlConnectorData connPnl)
        {
            _app = app;
            _nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            _lz = Localization.LocalizerUtil.GetMenuLocalizer();
            _connPanel = connPnl;
            _connPanel.UploadConnectorListEvent += new PnlConnectorData.UploadConnectorListHandler(connPanel_UploadConnectorListEvent);
            _connPanel.SaveConnectorListEvent += new PnlConnectorData.SaveConnectorListHandler(connPanel_SaveConnectorListEvent);
        }

        /// <summary>
        /// The dt argument is not read; rows come only from the chosen file. A null or empty result
        /// leaves the grid unchanged, and each connector is passed in with -1 and true.
        /// </summary>
        void connPanel_UploadConnectorListEvent(string projectId, DataTable dt)
        {
            if (string.IsNullOrEmpty(projectId)) return;
            ProjectDB project = NetObjGetter.FindDocument<ProjectDB>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.Project, projectId);
            if (project == null) return;
            ExcelUtil eu = new ExcelUtil();
            string filepath = eu.ShowOpenExcelDialog("Select ConnectorList");

            List<ConnectorData> connList = ExcelUploader.UploadExcelAboutConnectorList(filepath);
            if (connList == null) return;
            if (connList.Count == 0) return;
            foreach (var item in connList)
            {
                _connPanel.UpdateConnectorListToGrid(item, -1, true);
            }
        }

        void connPanel_SaveConnectorListEvent(string projectId, DataTable dt)
        {
            ProjectDB project = NetObjGetter.FindDocument<ProjectDB>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.Project, projectId);
            if (project == null) return;
            // The grid rows are converted before the manager is fetched, so a malformed table
            // throws before any network save.
            IList<ConnectorData> cds = GetConnectorData(dt);
            // ConnectorManager can return null when the project resend fails, and then nothing is
            // saved.
            EntityManager mgr = ConnectorManager(project);
            if (mgr == null) return;
            // Rows are added to whatever the manager already holds; nothing is removed here first.
            foreach (var item in cds)
            {
                mgr.Add(item);
            }
            // The result only decides whether Done is printed. A failed save writes nothing here.
            bool msg = NetObjUtil.SendSaveSzDoc(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.EntityManager, mgr, project.Id);
            if (msg)
            {
                _app.AppendOutputTxt(MenuStrings.Done);
            }
        }

        /// <summary>
        /// Maps each row by column name; the PartNumber column goes into Series. Every row is kept,
        /// blank ones included, and a missing column makes the DataRow indexer throw.
        /// </summary>
        private IList<ConnectorData> GetConnectorData(DataTable dt)
        {
            List<ConnectorData> list = new List<ConnectorData>();
            foreach (var item in dt.Rows)
            {
                DataRow row = item as DataRow;
                ConnectorData cd = new ConnectorData
                {
                    Harness = row["Harness"].ToString(),
                    Name = row["Name"].ToString(),
                    Series = row["PartNumber"].ToString(),
                    QUARIRENPartNumber= row["QUARIRENPartNumber"].ToString(),
                    VendorPartNumber = row["VendorPartNumber"].ToString()
                };
                list.Add(cd);
            }
            return list;
        }

        /// <summary>
        /// Fetches the manager by ConnListMgrId. If it is absent, the project document is saved
        /// again first, and a new empty manager with that id is returned for the caller to fill.
        /// That new manager is not sent here; the caller's later save stores it.
        /// </summary>
        private EntityManager ConnectorManager(ProjectDB project)
        {
            string connMgrId = project.ConnListMgrId;
            EntityManager mgr = NetObjGetter.FindDocument<EntityManager>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.EntityManager, connMgrId);
            if (mgr == null)
            {
                bool sns = NetObjUtil.SendSaveSzDoc(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule), CollectionNames.Project, project, string.Empty);
                if (sns)
                {
                    mgr = new EntityManager
                    {
                        Id = connMgrId
                    };
                }
            }
            return mgr;
        }
    }
}
