/*
 * Entry points that place a PnlPrint filling a given panel and refresh it, either for the
 * application's active design or for given CAD controls. The panel's Tag must hold a boxed int,
 * which is passed on as the print index: -1 for classic mode, otherwise a ribbon tab index. If the
 * panel already holds a control with a new PnlPrint's name, that control is refreshed and no
 * second one is added.
 */
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using ZenbeNex;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Print
{
    /// <summary>
    /// 출력 명령 매니저 (리본 출력 매니저)
    /// </summary>
    public static class PrintCmdMgr
    {
        public static void Excute(IApp app, PanelControl panel)
        {
            CadControl ps = null;
            // If the app, its active design or a CadControl presentor is missing, ps stays null
            // and is still passed on as the single list entry.
            if (app != null)
            {
                if (app.ActiveDesign != null)
                {
                    ps = app.ActiveDesign.Presentor as CadControl;
                }
            }
            Excute(app, panel, ps);
        }

        public static void Excute(IApp app, PanelControl panel, List<CadControl> cadConList)
        {
            PnlPrint pl = new PnlPrint() { Dock = DockStyle.Fill };
            // The unboxing cast throws if Tag is null or is not an int.
            int iTag = (int)panel.Tag;
            // The new panel is created partly to learn its Name. When a matching panel already
            // exists, the new one is dropped and the existing one is refreshed.
            if (!panel.Controls.ContainsKey(pl.Name))
            {
                panel.Controls.Add(pl);
                pl.Refresh(app, cadConList, iTag);
            }
            else
            {
                PnlPrint pnlPrint = panel.Controls[pl.Name] as PnlPrint;
                pnlPrint.Refresh(app, cadConList, iTag);
            }
        }

        public static void Excute(IApp app, PanelControl panel, CadControl cadCon)
        {
            Excute(app, panel, new List<CadControl>() { cadCon });
        }
    }
}
