/*
 * Offers two report commands: GenerateReport replaces any open report window with a new one and
 * shows a loading splash meanwhile, and Print sends the active design's CAD view to printing
 * inside a backstage panel.
 */
using System.Collections.Generic;
using System.Linq;

using ZenbeNex;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.ViewInfo;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CircuitDesignPackage.Document;


using LocalizationPackage;
using CircuitDesignPresentor.Gui.Report;
using CircuitDesignPresentor.Gui;



namespace ProjectSystem.CommandManager
{
    public class ReportCmdMgr : CmdMgr
    {
        AppGuis _guis;

        public ReportCmdMgr(IApp app)
            : base(app)
        {
            _guis = (_app as AboveApp).Guis;
        }

        #region do

        public bool GenerateReport()
        {
            // Any splash still open is closed first so that ShowForm can open the loading one.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));

            for(int i=0; i<Application.OpenForms.Count; i++)
            {
                Form f = Application.OpenForms[i];
                // The exact type test matches only FrmReportMain, so subclassed report forms stay
                // open.
                if (f.GetType() == typeof(FrmReportMain))
                {
                    f.Close();
                }
            }
           
            AppGuis _guis = (_app as AboveApp).Guis;
            FrmReportMain frm = new FrmReportMain(_app, _guis.DrcDockPanel);
            frm.Location = Cursor.Position;
            frm.Show(_guis.Ribbon.Parent);

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);

            return true;
        }

        /// <summary>
        /// Uses the first panel in the dictionary's enumeration order, whose Tag must hold the
        /// backstage tab index as an int or the unboxing throws; returns false when there is no
        /// design or no panel.
        /// </summary>
        public bool Print()
        {
            if (CurrentDesign == null)
                return false;

            CadControl cad = (CurrentDesign.Presentor as CadControl);
            Dictionary<int,DevExpress.XtraEditors.PanelControl> dic    = _guis.BackStageTabIndexToPanelCtrls;
            if( dic == null || dic.Count == 0 )
                return false;

            PanelControl panel = dic.Values.First();
            int tabIndex = (int)(panel as PanelControl).Tag;
            _app.ActivateBackStageTab(tabIndex);

            CircuitDesignPresentor.Gui.Print.PrintCmdMgr.Excute(_app, panel, cad);

		    return true;
        }

        #endregion
    }
}
