/*
 * Starts the application as a single instance, using a named mutex to gate startup. The first
 * instance sets up skins, locale and access configuration, then shows a login dialog. On OK, the
 * entered password goes into AccessConfiguration and a tray form runs the message loop; otherwise
 * the persistent network is disconnected. A later instance only shows a localized already-running
 * message.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using CircuitDesignPresentor;
using Localization;
using CircuitDesignPresentor.Network;
using LocalizationPackage;
using AccessConfigService;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CommPackage;
using DevExpress.Utils.Drawing.Helpers;
using CircuitDesignMain;

namespace CADVizorMain
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			bool flag;
			// flag is true only when this call created the mutex and owns it initially.
			Mutex mutex = new Mutex(true, "CADVizorMain", out flag);
			if (flag)
			{
				Win32SubclasserException.Allow = false;
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				SkinManager.EnableFormSkins();
				BonusSkins.Register();
				DefaultAppSettingService defaultAppSettingService = new DefaultAppSettingService();
				defaultAppSettingService.LoadSkin();
				LocalizerUtil.SetLocale();
				AccessConfiguration.Set();
				AccessConfiguration.ActiveModule = Apps.CADVizor.ToString();
				frmLogin frmLogin = new frmLogin();
				if (frmLogin.ShowDialog() == DialogResult.OK)
				{
					AccessConfiguration.PW = frmLogin.tePW.Text;
					UserLookAndFeel.Default.SetSkinStyle("Metropolis");
					Application.Run(new FrmTray());
					// This is reached once the tray form's message loop ends.
					mutex.ReleaseMutex();
				}
				else
				{
					PersistentNetwork.Disconnects();
				}
				return;
			}
			MenuLocalizer menuLocalizer = LocalizerUtil.GetMenuLocalizer();
			string text = menuLocalizer.GetCaption(MenuStrings.AlreadyRunning);
			XtraMessageBox.Show(text);
			Application.Exit();
		}
	}
}
