/*
 * Fills a part-number panel's grid from the project's part-number entity manager whenever the
 * panel raises its refresh event. The constructor hands the app to the panel and subscribes to
 * that event. The handler looks up the project, then its manager, in the active module's database.
 * When the manager does not exist yet, the grid is cleared and an empty manager under that id is
 * saved.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager.List;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataAccess;
using PanelUI.ProjectMgr;
using System.Collections.Generic;

namespace ProjectSystem.Controller
{
    public class PartNumberController
    {
        private PnlPartNumber partPanel;
        IApp _app;
        NetMessage _nm;
        Dictionary<string, string> _checkPartNumber;

        public PartNumberController(IApp app, PnlPartNumber partNumberPnl)
        {
            _app = app;
            _nm = new NetMessage(AccessConfiguration.User);
            _checkPartNumber = new Dictionary<string, string>();
            // With a null panel no event is wired, so this controller never loads anything.
            if (partNumberPnl != null)
            {
                partPanel = partNumberPnl;
                partNumberPnl._app = app;
                partPanel.RefreshPartNumberEvent += new PnlPartNumber.RefreshPartNumberHandler(partPanel_RefreshPartNumberEvent);
            }
        }

        void partPanel_RefreshPartNumberEvent(string projectId)
        {
            // An empty id is ignored here, and SetPartNumber checks it again because it can also
            // stand alone.
            if (string.IsNullOrEmpty(projectId)) return;
            SetPartNumber(projectId);
        }

        private void SetPartNumber(string projectId)
        {
            if (string.IsNullOrEmpty(projectId)) return;
            ProjectDB project = NetObjGetter.FindDocument<ProjectDB>(DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule), CollectionNames.Project, projectId);
            if (project == null) return;
            string partNumberMgrId = project.PartNumberMgrId;
            // A project without a PartNumberMgrId leaves the grid as it was.
            if (string.IsNullOrEmpty(partNumberMgrId)) return;
            EntityManager mgr = NetObjGetter.FindDocument<EntityManager>(DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule), CollectionNames.EntityManager, partNumberMgrId);
            // The grid is cleared before the save, and the save result is not checked. The panel
            // therefore shows an empty list even if the save fails.
            if (mgr == null)
            {
                mgr = new EntityManager();
                mgr.Id = partNumberMgrId;
                partPanel.SetPartNumbersToGrid(new List<PartNumber>());
                NetObjUtil.SendSaveSzDoc(DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule), CollectionNames.EntityManager, mgr, projectId);
                return;
            }
            List<PartNumber> partNumbers = mgr.Convert<PartNumber>();
            partPanel.SetPartNumbersToGrid(partNumbers);
        }
    }
}
