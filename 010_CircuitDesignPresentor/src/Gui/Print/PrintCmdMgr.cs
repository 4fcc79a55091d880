/*
 * Shows a print panel inside a host PanelControl for one or more CAD controls. The overloads
 * taking an app or a single control wrap it in a one-element list and end in the list overload.
 * That overload reuses a PnlPrint already in the panel, found by control name, or adds a new one,
 * then refreshes it with the preview mode read from the panel's Tag.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using ZenbeNex;

namespace CircuitDesignPresentor.Gui.Print
{
    public static class PrintCmdMgr
    {
        /// <summary>Excute print command.</summary>
        /// <param name="app">CircuitDesignApplicartion</param>
        /// <param name="panel">Container</param>
        public static void Excute(IApp app, PanelControl panel)
        {
            // cadCon stays null when app or its active design is missing, or when the presentor is
            // not a CadControl, and that null is still passed on.
            CadControl cadCon = null;
            if (app != null)
            {
                if (app.ActiveDesign != null)
                    cadCon = app.ActiveDesign.Presentor as CadControl;
            }

            Excute(app, panel, cadCon);
        }

        public static void Excute(IApp app, PanelControl panel, List<CadControl> cadConList)
        {
            // The new PnlPrint supplies the name to look up; when a control with that name already
            // exists, this instance is never added.
            PnlPrint pnlPrint = new PnlPrint() { Dock = System.Windows.Forms.DockStyle.Fill };
            // panel.Tag must hold a boxed int, or this unboxing cast throws.
            var previewMode = (int)panel.Tag;
            PnlPrint currentPnlPrint;
            if (!panel.Controls.ContainsKey(pnlPrint.Name))
            {
                panel.Controls.Add(pnlPrint);
                pnlPrint.Refresh(app, cadConList,previewMode);
            }
            else
            {
                currentPnlPrint = panel.Controls[pnlPrint.Name] as PnlPrint;
                currentPnlPrint.Refresh(app, cadConList, previewMode);
            }
        }

        public static void Excute(IApp app, PanelControl panel, CadControl cadCon)
        {
            Excute(app, panel, new List<CadControl>() {cadCon});

        }
    }
}
