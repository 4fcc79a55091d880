/*
 * Builds the popup menu for when nothing is selected: one Paste item, with no click handler
 * attached in this class.
 */
namespace ProjectSystem.Util
{
    using DevExpress.XtraNavBar;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraEditors;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.ViewInfo;
    using DevExpress.XtraTreeList.Handler;
    using DevExpress.XtraTreeList.Nodes.Operations;
    using DevExpress.Utils.Menu;

    static class ContextMenuFactory
    {
        public static DXPopupMenu CreateWhenNoSelections()
        {
            DXPopupMenu menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("Paste"));

            return menu;
        }
    }
}
