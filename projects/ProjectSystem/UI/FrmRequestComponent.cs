// Written from its caller because no file of the tree held it: the change-request command
// (037 RequestCmdMgr) opens this window modeless and hands it the request panel and the request
// list panel it has built (AppGuis.RequestPanel / RequestPanelList); Do places them, the request
// panel above the list. Layout in code.
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using PanelUI;
using PanelUI.ProjectMgr;

namespace ProjectSystem.UI
{
    public class FrmRequestComponent : XtraForm
    {
        private readonly IApp _app;
        private readonly List<EntityManager> _requestManagers;
        private readonly IRequestManager _requestManager;
        private PnlRequest _pnlRequest;
        private PnlRequestList _pnlRequestList;

        public FrmRequestComponent(IApp app, List<EntityManager> requestManagers, IRequestManager requestManager)
        {
            _app = app;
            _requestManagers = requestManagers;
            _requestManager = requestManager;
            Text = "Request";
            ClientSize = new System.Drawing.Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>Takes the request panel and the request list panel this window shows.</summary>
        public void GetPnlRequest(PnlRequest pnlRequest, PnlRequestList pnlRequestList)
        {
            _pnlRequest = pnlRequest;
            _pnlRequestList = pnlRequestList;
        }

        /// <summary>Places the request panel above the request list, each filling its half.</summary>
        public void Do()
        {
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            if (_pnlRequest != null)
            {
                _pnlRequest.Dock = DockStyle.Fill;
                split.Panel1.Controls.Add(_pnlRequest);
            }
            if (_pnlRequestList != null)
            {
                _pnlRequestList.Dock = DockStyle.Fill;
                split.Panel2.Controls.Add(_pnlRequestList);
            }
            Controls.Add(split);
        }
    }
}
