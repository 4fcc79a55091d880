/*
 * Loads every GroupRequest document of the active module's database into a binding list, builds
 * the request panel and the request list panel around one request manager, registers a
 * RequestController for them, and shows the request window. At most one window exists at a time:
 * Do brings an open one to the front, and its FormClosed handler clears the reference so the next
 * Do builds a new one. InitPnlRequest must run before InitPnlRequestList, because the list panel
 * is built with _appGuis.RequestPanel and hands its grid back to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;


using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Base; (no file declares this namespace)
using NetDataPkg;
using MongoDB.Driver;
using CircuitDesignPresentor.Network;
using CommPackage;

// using CircuitDesignPackage.Document.Request; (no file declares this namespace)
using CircuitDesignPackage.Entity.Request;

using ProjectSystem.UI;
using PanelUI;
// using PanelUI.Define; (no file declares this namespace)
// using PanelUI.Request; (no file declares this namespace)
using PanelUI.ProjectMgr;

using LocalizationPackage;

namespace ProjectSystem.CommandManager
{
    /// <summary>
    /// Opens the change-request window, filled from the group requests that RequestEntityUpdator
    /// stores (RequestManagers of the active module's database).
    /// </summary>
    public class RequestCmdMgr
    {
        IApp app;
        private AppGuis _appGuis;
        ICircuitDesign design;

        /// <summary>
        /// Set while the request window exists and reset to null when it closes.
        /// </summary>
        FrmRequestComponent frComponent;
        /// <summary>
        /// Rebuilt on each Do and given to both panels, so both show the same GroupRequest items.
        /// </summary>
        BindingList<GroupRequest> blRequest;

        EntityManager requestMgr;
        List<EntityManager> entMgrList;

        public RequestCmdMgr(IApp _app)
        {
            app = _app;
            _appGuis = (app as AboveApp).Guis;
            design = app.ActiveDesign;
            blRequest = new BindingList<GroupRequest>();
        }

        #region Do

        /// <summary>
        /// Always returns false, both when it only brings the window forward and when it opens a
        /// new one.
        /// </summary>
        public bool Do ()
		{
            _appGuis = (app as AboveApp).Guis;
            if (frComponent != null && !frComponent.IsDisposed)
            {
                frComponent.BringToFront();
                return false;
            }

            // The database name comes from the configured domain and active module, so requests
            // are read only for that module.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
			blRequest = new BindingList<GroupRequest>();

            List<EntityManager> igeList = new List<EntityManager>();
            entMgrList = new List<EntityManager>();
            
            // A null dictionary counts as no requests, and null entries are skipped.
            Dictionary<string, GroupRequest> dicIge = NetObjGetter.FindDocuments<GroupRequest>(dbName, CollectionNames.RequestManagers, string.Empty, "RequestManager", null);

            if (dicIge != null)
            {
                foreach (GroupRequest ige in dicIge.Values)
                {
                    GroupRequest request;

                    if ((request = ige) != null)
                    {
                        blRequest.Add(request);
                    }
                }
            }

            if (frComponent != null && !frComponent.IsDisposed) return false;


            // The panels, the controller and the form all receive this one RequestManager
            // instance.
            IRequestManager _irm = new Action.RequestManager();
            InitPnlRequest(_irm);
            InitPnlRequestList(_irm);
            (app as AboveApp).RequestController = new Controller.RequestController(app, _appGuis.RequestPanel, _irm);

            frComponent = new FrmRequestComponent(app, igeList, _irm);

            frComponent.GetPnlRequest(_appGuis.RequestPanel, _appGuis.RequestPanelList);
            frComponent.Do();
            frComponent.FormClosed += (object s, FormClosedEventArgs args) =>
                {
                    frComponent = null;
                };

            frComponent.Show();
            return false;
		}

        private void InitPnlRequestList(IRequestManager _irm)
        {
            // The list panel is built with the request panel just registered on the GUI set and
            // gets the same request list.
            _appGuis.RequestPanelList = new PnlRequestList(app, _appGuis.RequestPanel, _irm);
            _appGuis.RequestPanelList.SetRequestDataList(blRequest);
            if (entMgrList != null)
                _appGuis.RequestPanelList.SetEntityManager(entMgrList);
            _irm.entities = entMgrList; // the request panel saves through the managers that hold a request

            _appGuis.RequestPanel.GetRequestListGv(_appGuis.RequestPanelList.GetGridControl());
        }

        private void InitPnlRequest(IRequestManager _irm)
        {
            // Replaces any earlier request panel on the GUI set, fills it with blRequest and binds
            // it to the current active design.
            _appGuis.RequestPanel = new PnlRequest(_irm);
            _appGuis.RequestPanel.Localize(app);
            _appGuis.RequestPanel.SetRequestData(blRequest);
            _appGuis.RequestPanel.Do(app.ActiveDesign);

        }

        #endregion
    }
}
