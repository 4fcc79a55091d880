/*
 * Main window of the program. The constructor loads the user's permissions, builds the package
 * editor and sets up panel buttons and menus. On load it maximizes and records today's connection
 * on the server, closing the form if that fails and otherwise opening the backstage form. On
 * closing it asks for confirmation when any live design has unsaved work, saves all diagrams, then
 * stores settings, releases graphics resources and disconnects the network.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignMain.Gui.BackStage;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using Gui.Editor;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using NetDataPkg;

namespace CircuitDesignMain
{
    public partial class CADvizorMain : DevExpress.XtraEditors.XtraForm
    {
        private PackageEditor _package = null;
        /// <summary>
        /// Stays null when no user detail row is found; InitEnables then skips setting button
        /// enables.
        /// </summary>
        private AuthManager _auth = null;

        public CADvizorMain()
        {
            InitializeComponent();

            // Must run before InitMainUI, which copies _auth into the editor's App.
            SetAuth();
            InitMainUI();
        }

        private void InitMainUI()
        {
            AccessConfiguration.ActiveModule = CommPackage.Apps.CADvizor.ToString();
            _package = new PackageEditor() { Dock = DockStyle.Fill };
            _package.App.AuthMgr = _auth;
            InitEnables();
            InitPanel();
            Controls.Add(_package);

            Load += CADvizorMain_Load;
            FormClosing += CADvizorMain_FormClosing;
        }

        private void CADvizorMain_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            
            // A false result means the network was delayed or disconnected, or the server reply
            // was not a proper message.
            bool result = SetUseAmount();
            if (!result)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Please restart the cadvizor program because connection is not good");
                Close();
                return;
            }

            BackStageMain backstageform = new BackStageMain(_package);
            backstageform.Show();
        }
        private void InitEnables()
        {
            if (_package.App == null) return;
            if (_package.App.AuthMgr == null) return;

            _package.App.Guis.ProjectPanel.InitButtonsEnable(_package.App.AuthMgr);
            _package.App.Guis.MfgProjectPanel.InitButtonsEnable(_package.App.AuthMgr);

            _package.App.InitUiControllers();
        }
        private void InitPanel()
        {
            if (_package.App == null) return;
            if (_package.App.ProjectTreeController == null) return;
            if (_package.App.MfgProjectTreeController == null) return;

            _package.App.ProjectTreeController.InitPanelMenus();
            _package.App.MfgProjectTreeController.InitPanelMenus();
        }

        /// <summary>
        /// Permissions are looked up for the current user and this app's name; the AuthManager is
        /// built only when that lookup returns a row.
        /// </summary>
        private void SetAuth()
        {
            SzUserDtl dtl = NetObjGetter.GetSzInfoAsUserAuth<SzUserDtl>(NetDataPkg.Tables.DT_USER_DTL_VIEW, AccessConfiguration.User, CommPackage.Apps.CADvizor.ToString());
            if (dtl == null) return;

            _auth = new AuthManager()
            {
                Domain = AccessConfiguration.Domain,
                User = AccessConfiguration.User,
                Permissions = dtl.Permissions
            };
            _auth.SetAuthManager();
        }

        /// <summary>
        /// Counts one connection per call in the user's statistics row for today, keyed by a
        /// "yyyy-MM-dd" date string. With an existing row whose ConnectionCnt is 3, it sends an
        /// update with 4. With no row, it sends a create with count 1 and the user's name, or
        /// "Unknown" when no additional info exists.
        /// </summary>
        private bool SetUseAmount()
        {
            bool isNewUser = false;
            string date = DateTime.Now.ToString("yyyy-MM-dd");

            SzUserStatistics one = NetObjGetter.GetUserStatistics(AccessConfiguration.User, date);
            SzUser user = NetObjGetter.GetSzInfoAsUserAuth<SzUser>(NetDataPkg.Tables.DT_USER_ADDITIONAL_INFO, AccessConfiguration.User, "");

            // Checked after both lookups and before anything is sent, so no statistics change is
            // attempted on a bad connection.
            if (PersistentNetwork.DelayOrDisconnected) return false;
            if (one == null)
            {
                isNewUser = true;
                string userNm = "Unknown";
                if (user != null)
                    userNm = user.Name;
                one = new SzUserStatistics()
                {
                    Date = date,
                    UserId = AccessConfiguration.User,
                    UserNm = userNm,
                    ConnectionCnt = 1
                };
            }
            else
            {
                one.ConnectionCnt++;
            }

            int operationType = isNewUser ? NetDataPkg.NetQuery.OPERATION_TYPE_CREATE : NetDataPkg.NetQuery.OPERATION_TYPE_UPDATE;

            NetMessage message = new NetMessage() { User = AccessConfiguration.User, AppId = CommPackage.Apps.User.ToString() };
            NetQuery query = new NetQuery()
            {
                TableType = (int)NetDataPkg.Tables.DT_USER_STATISTICS,
                OperationType = operationType
            };
            query.UserStatistics.Add(one);
            message.Queries.Add(query);

            MessageSender messageSender = new MessageSender(message);
            // Waits for the reply; success depends only on NetObjBool.ProperMsg accepting it.
            NetMessage ret = messageSender.Send(isSendAndReceiveMessages: true);

            if (!NetObjBool.ProperMsg(ret)) return false;
            return true;
        }

        private void CADvizorMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no App the close is cancelled, so the form stays open.
            if (_package.App == null)
            {
                e.Cancel = true;
                return;
            }

            ProjectSystem.AboveApp app = _package.App;
            bool exit = false;

            // Stops at the first design that has undo history or its save-dirty flag set; one such
            // design is enough to ask the user.
            foreach (KeyValuePair<string, ICircuitDesign> pair in app.LiveDesigns) 
            {
                var dgm = pair.Value;
                if (dgm.ActionManager.CanUndo) exit = true;
                if (dgm.EnableSaveDirty) exit = true;
                if (exit)
                {
                    break;
                }
            }

            if (exit)
            {
                string caption = app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MESSAGEBOX_MSG_ON_FORM_CLOSE);
                string closeFormCaption = app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MESSAGEBOX_CAPTION_ON_FORM_CLOSE);

                // The text read under the MSG key is shown as the message body, and the text read
                // under the CAPTION key is shown as the title.
                DialogResult dlgResult = DevExpress.XtraEditors.XtraMessageBox.Show(caption, closeFormCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Runs whether or not the prompt was shown; if saving fails, closing is cancelled and
            // none of the cleanup below happens.
            if (!app.SaveAllDiagrams(isSave: true))
            {
                e.Cancel = true;
                return;
            }
            
            // Cleanup runs only once the close is certain: diagrams are flagged closed, settings
            // are saved, and graphics resources and the network connection are released last.
            app.CloseAllDiagrams = true;
            app.CloseNotification();

            _package.AppSettingSvc.SaveSkinName();
            _package.AppSettingSvc.SaveQuickAccessMenus();
            GraphicsUtil.ReleaseResource();
            PersistentNetwork.Disconnects();
        }


	    /// <summary>
	    /// Tells the DevExpress form to show only after initialization has finished.
	    /// </summary>
	    protected override FormShowMode ShowMode
        {
            get
            {
                return FormShowMode.AfterInitialization;
            }
        }
    }
}
