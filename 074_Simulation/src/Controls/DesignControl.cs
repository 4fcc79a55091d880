/*
 * Opens a property window for the figure clicked on a CAD canvas. It climbs four parent levels to
 * reach the FrmInfo that holds the library info. It then asks Arrange.GetProperty for the first
 * selected figure's properties and owner name, and shows them in an FrmProperty at the mouse
 * cursor, owned by the canvas.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using Simulation.UI;
using Simulation.Function;

namespace Simulation.Controls
{
    public static class DesignControl
    {
        public static void CadControl_MouseClick(object sender, MouseEventArgs e)
        {
            var cc = sender as ZenbeNex.CadControl;
            var ownerName = "";
            var pnlSim = cc.Parent.Parent.Parent.Parent as FrmInfo;
            if (cc.SelectionService.SelectionFigures.Count == 0 ) return;
            var figure = cc.SelectionService.SelectionFigures.First().Value as IFigure;
            if (pnlSim._libInfo.Count() == 0) return;

            var dic = Arrange.GetProperty(figure.UniqueName, cc.Id, pnlSim, ref ownerName);
            if (dic == null || dic.Count() == 0) return;

            // Only one property window stays open: any FrmProperty already open, found by its form
            // name, is closed before the new one is shown.
            var f = Application.OpenForms["FrmProperty"];
            if (f != null) f.Close();

            FrmProperty frm = new FrmProperty(dic);
            frm.Text = ownerName;
            frm.StartPosition = FormStartPosition.Manual;
            frm.Location = Control.MousePosition;
            frm.Show(cc);
        }
    }
}
