/*
 * Handles report and print commands. GenerateReport shows a loading splash, closes any open report
 * windows, opens a fresh report window at the mouse cursor and then closes the splash. Print
 * requires a current design. It takes the first panel the back-stage tab dictionary enumerates,
 * activates the tab whose index is stored in that panel's Tag, and passes the panel and the
 * design's CAD control to PrintCmdMgr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Print;
using DevExpress.XtraEditors;
using ZenbeNex;
using CircuitDesignPresentor.Gui.Report;
using CircuitDesignPresentor.View;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using LocalizationPackage;
// using Lemonade.Utility.Shapes; (no file declares this namespace)
using CircuitDesignPresentor.Report;
using CircuitDesignPackage.Report.DrcUtil;
using System.Windows.Forms;
using CircuitDesignPresentor.Drawing;
using CircuitDesignPackage.Misc;
using DevExpress.Xpo;
using CircuitDesignPresentor;
using NetDataPkg;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Network;
using DevExpress.XtraSplashScreen;

namespace ProjectSystem.CommandManager
{
    public class ReportCmdMgr : CmdMgr
    {
        private AppGuis _guis;
        public ReportCmdMgr(IApp app) : base(app)
        {
            // The cast assumes the app is an AboveApp. Any other IApp makes the cast null, and the
            // Guis access then throws.
            _guis = (_app as AboveApp).Guis;
        }

        public bool GenerateReport()
        {
            // A splash left open from earlier is closed first, so that ShowForm starts a new one.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            int cnt = 0;

            // Walks Application.OpenForms by index and closes each FrmReportMain before the
            // replacement is created.
            while (cnt < Application.OpenForms.Count)
            {
                Form form = Application.OpenForms[cnt];
                if (form.GetType() == typeof(FrmReportMain))
                {
                    form.Close();
                }
                cnt++;
            }

            AppGuis guis = (_app as AboveApp).Guis;
            FrmReportMain frm = new FrmReportMain(_app, guis.DrcDockPanel) { Location = Cursor.Position };

            frm.Show();

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            return true;
        }

        public bool Print()
        {
            if (CurrentDesign == null) return false;

            CadControl cad = CurrentDesign.Presentor as ZenbeNex.CadControl;
            Dictionary<int, PanelControl> tabs = _guis.BackStageTabIndexToPanelCtrls;

            if (tabs == null || tabs.Count == 0) return false;

            // An empty or missing tab dictionary already returned false, so First cannot throw
            // here.
            PanelControl printPnl = tabs.Values.First();
            // The panel's Tag must hold a boxed int tab index; any other value makes this unboxing
            // cast throw.
            int idx = (int)printPnl.Tag;

            _app.ActivateBackStageTab(idx);
            PrintCmdMgr.Excute(_app, printPnl, cad);

            return true;
        }
    }
}
