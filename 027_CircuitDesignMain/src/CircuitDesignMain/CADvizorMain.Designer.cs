using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using AccessConfigService;
// using CADvizorConfigService; (no file declares this namespace)
using CommPackage;
using Localization;
using LocalizationPackage;
using MongoDB.Driver;
using NetDataPkg;
using NetDataAccess;
// using PythonScriptSupport; (no file declares this namespace)
using CircuitDesignMain.Gui.BackStage;
using Gui.Editor;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Main; (no file declares this namespace)
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Search; (no file declares this namespace)
// using CircuitDesignPresentor.Fold; (no file declares this namespace)
// using CircuitDesignPresentor.Blocks; (no file declares this namespace)
// using CircuitDesignPresentor.Attributes; (no file declares this namespace)
using ProjectSystem;
// using LemonadeMath; (no file declares this namespace)

namespace CircuitDesignMain
{
	public class CADvizorMain : XtraForm
	{
		private PackageEditor _package;
		private IContainer components = null;

		public CADvizorMain()
		{
			InitializeComponent();
			InitMainUI();
		}
		private void InitMainUI()
		{
			AccessConfiguration.ActiveModule = Apps.CircuitDesign.ToString();

			_package = new PackageEditor();
			_package.Dock = DockStyle.Fill;

			_package.App.AuthMgr = GetAuthManager();
			InitEnables();

			InitPanel();

			Controls.Add(_package);
			Load += CADvizorMain_Load;
			FormClosing += CADvizorMain_FormClosing;
		}
		private void CADvizorMain_Load(object sender, EventArgs e)
		{
			if (!UpdateUserConnectionCount())
			{
				XtraMessageBox.Show("Please restart the cadvizor program because connection is not good");
				this.Close();
				return;
			}

			CircuitDesignMain.Gui.BackStage.BackStageMain backdlg = new BackStageMain(_package);
			backdlg.Show();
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
		private AuthManager GetAuthManager()
		{
			string userId = AccessConfiguration.User;

			AuthManager auth = new AuthManager();
			auth.Domain = AccessConfiguration.Domain;
			auth.User = userId;

			SzUserDtl userDtl = NetObjGetter.FindDocument<SzUserDtl>("auth", CollectionNames.UserDtl, userId);
			if (userDtl == null) return auth;

			auth.SetAuthManager(userDtl.Permissions);
			return auth;
		}
		private bool UpdateUserConnectionCount()
		{
			string userId = AccessConfiguration.User;
			string today = DateTime.Now.ToString("yyyy-MM-dd");

			SzUser user = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.SzUser, userId);
			SzUserStatistics statistics = NetObjGetter.GetSzUserStatistics(userId, today);
			if (PersistentNetwork.DelayOrDisconnected) return false;

			if (statistics == null)
			{
				string userName = "Unknown";
				if (user != null) userName = user.Name;

				statistics = new SzUserStatistics();
				statistics.Date = today;
				statistics.UserId = userId;
				statistics.UserNm = userName;
				statistics.ConnectionCnt = 1;
			}
			else
			{
				statistics.ConnectionCnt += 1;
			}

			NetMessage msg = new NetMessage(userId);
			string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.OpDesign.ToString());
			NetObjAdder.AddSaveDoc(msg, dbName, CollectionNames.SzUserStatistics, statistics);

			MessageSender sender = new MessageSender(msg);
			NetMessage testMsg = sender.Send(true);
			if (!NetObjBool.ProperMsg(testMsg)) return false;

			return true;
		}
		private void CADvizorMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_package.App == null)
			{
				e.Cancel = true;
				return;
			}

			AboveApp app = _package.App;
			bool doSave = false;
			if (AccessConfiguration.ActiveModule == Apps.CADvizor.ToString())
			{
				string closeMssg = app.Localizer.GetCaption(LocalizationPackage.MenuStrings.req_Close);
				string paraClose = string.Format(closeMssg, "CADvizor");
				DialogResult result = XtraMessageBox.Show(paraClose, "Exit CADvizor", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					e.Cancel = true;
					return;
				}
			}
			else
			{
				foreach (KeyValuePair<string, CircuitDesignPackage.Document.ICircuitDesign> keyValue in app.LiveDesigns)
				{
                    ICircuitDesign doc = keyValue.Value;
                    if (doc.ActionManager.CanUndo) doSave = true;
					if (doc.EnableSaveDirty) doSave = true;

					if (doSave)
					{
						break;
					}
				}

				if (doSave)
				{
					string closeMssg = app.Localizer.GetCaption(LocalizationPackage.MenuStrings.mssg_CloseDiagram);
					string caption = app.Localizer.GetCaption(LocalizationPackage.MenuStrings.ttl_CloseDiagram);

					DialogResult result = XtraMessageBox.Show(closeMssg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result != DialogResult.Yes)
					{
						e.Cancel = true;
						return;
					}
				}

				if (!app.SaveAllDiagrams(true))
				{
					e.Cancel = true;
					return;
				}
			}

			app.CloseAllDiagrams = true;
			app.CloseNotification();
			_package.AppSettingSvc.SaveSkinName();
			_package.AppSettingSvc.SaveQuickAccessMenus();

			GraphicsUtil.ReleaseResource();
			PersistentNetwork.Disconnects();
		}
		protected override FormShowMode ShowMode
		{
			get { return FormShowMode.AfterInitialization; }
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CADvizorMain));
			SuspendLayout();
			//
			// CADvizorMain
			//
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(834, 511);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			KeyPreview = true;
			Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			MinimumSize = new System.Drawing.Size(850, 550);
			Name = "CADvizorMain";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "CADvizor";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			ResumeLayout(false);
		}
	}
}
