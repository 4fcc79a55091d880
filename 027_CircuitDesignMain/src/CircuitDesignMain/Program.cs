/*
 * Lets only one instance of the application run, because a named mutex blocks a second one. It
 * then sets up the skin and locale, and takes the user from a login dialog or from the command
 * line. Licenses are checked with the middleware, and the main form runs behind a loading splash.
 * If login or licensing fails, the network is disconnected and the program exits without showing
 * the main form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LocalizationPackage;
using NetDataAccess;
using NLog;
using AccessConfigService;
// using NewLibrary; (this program does not reference NewLibrary, and nothing here uses it)

namespace CircuitDesignMain
{
    static class Program
    {

        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool bCreatedNew;
            // The mutex is requested with initial ownership. bCreatedNew is false when another
            // process already created it, and that case leads to the already-running message.
            Mutex mutex = new Mutex(true, "CircuitAppMutex", out bCreatedNew);
           
            if (bCreatedNew)
            {
                Win32SubclasserException.Allow = false;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                SkinManager.EnableFormSkins();
                BonusSkins.Register();

                var appSettingService = new CircuitDesignPresentor.DefaultAppSettingService();
                appSettingService.LoadSkin();
               
                Localization.LocalizerUtil.SetLocale();

                AccessConfiguration.Set();
                
                var loginSucceed = false;
                // With fewer than two arguments, the login dialog decides success and relogin is
                // allowed. Otherwise args[0] is the domain and args[1] the user, login is assumed,
                // and relogin is disabled.
                if(args.Length < 2)
                {
                    var frmLogin = new frmLogin();
                    var result = frmLogin.ShowDialog();
                    loginSucceed = result == DialogResult.OK;
                    AccessConfiguration.AllowRelogin = true;
                    
                }
                else
                {
                    AccessConfiguration.Domain = args[0];
                    AccessConfiguration.User = args[1];
                    AccessConfiguration.AllowRelogin = false;
                    loginSucceed = true;
                }

                // Main returns at once when PersistentNetwork.DelayOrDisconnected is set, before
                // the license check runs.
                if (PersistentNetwork.DelayOrDisconnected)  return;

                // The license check runs only after a successful login. If it fails, the login
                // counts as failed and the restart message is shown.
                if (loginSucceed && !LicenseConnectionWithMiddleware())
                {
                    loginSucceed = false;

                    var loc = Localization.LocalizerUtil.GetMenuLocalizer();
                    var msg = loc.GetCaption(MenuStrings.StrMsgRestart);
                    XtraMessageBox.Show(msg);
                }

                if (loginSucceed)
                {
                    // Any splash that is already open is closed before the loading splash is
                    // shown, and again after the main form's message loop ends.
                    if (SplashScreenManager.Default != null)
                         SplashScreenManager.CloseForm();
                    SplashScreenManager.ShowForm(typeof(FrmTalrerioLoadingWait));

                    Application.Run(new CADvizorMain());
                    mutex.ReleaseMutex();

                    Application.Exit();

                    if (SplashScreenManager.Default != null)
                        SplashScreenManager.CloseForm();
                }
                else
                {
                    PersistentNetwork.Disconnects();
                    Application.Exit();
                }
            }
            else
            {
                var loc = Localization.LocalizerUtil.GetMenuLocalizer();
                var msg = loc.GetCaption(MenuStrings.StrAlreadyRunning);
                XtraMessageBox.Show(msg);
                Application.Exit();
            }
        }
        /// <summary>
        /// Requests a license for the current user for each of six program names in order. It stops
        /// at the first result that is not Handshakes.Succeed, so the later programs are not tried.
        /// </summary>
        public static bool LicenseConnectionWithMiddleware()
        {
            var prognames = new List<string>
            {
                Apps.Simview.ToString(),
                Apps.Cable.ToString(),
                Apps.Circuit.ToString(),
                Apps.KSS.ToString(),
                Apps.SLD.ToString(),
                Apps.PID.ToString()
            };
            foreach (var progname in prognames)
            {
                var result = NetObjUtil.ConnectLicenseOnMiddleware(AccessConfiguration.User, progname);
                if(result != Handshakes.Succeed)
                    return false;

            }
            return true;
        }
    }
}
