// Stand-in for DevExpress XtraGrid and XtraTreeList (not the real library): shows the menu a grid or tree list
// built in PopupMenuShowing as a ContextMenuStrip and passes clicks to the menu items, written from the calls this project makes.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraGrid
{
    internal static partial class MenuPresenter
    {
        public static void Show(DXSubMenuItem menu, Control control, Point location)
        {
            if (menu == null || menu.Items.Count == 0) return;
            var strip = new ContextMenuStrip();
            Fill(strip.Items, menu);
            if (strip.Items.Count == 0) return;
            strip.Closed += (s, e) => { if (!strip.IsDisposed) control.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(control, location);
        }

        private static void Fill(ToolStripItemCollection target, DXSubMenuItem menu)
        {
            for (int i = 0; i < menu.Items.Count; i++)
            {
                var item = menu.Items[i];
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                var shown = new ToolStripMenuItem(item.Caption, item.Image) { Enabled = item.Enabled, Tag = item };
                if (item is DXMenuCheckItem check) shown.Checked = check.Checked;
                if (item is DXSubMenuItem sub) Fill(shown.DropDownItems, sub);
                else shown.Click += (s, e) => item.GenerateClickEvent();
                target.Add(shown);
            }
        }
    }
}
