// using CircuitDesignPackage.ContextMenu; (no file declares this namespace)
using CircuitDesignPackage.Document;
using DevExpress.Utils.Menu;
using ProjectSystem.ContextMenuController;

namespace ProjectSystem
{
    /// <summary>
    /// Builds context menus for the drawing.
    /// </summary>
    static class ContextMenuFactory
    {
        /// <summary>
        /// With nothing selected, the menu offers only Paste.
        /// </summary>
        public static DXPopupMenu CreateWhenNoSelections()
        {
            DXPopupMenu menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("Paste"));
            return menu;
        }
    }
}
