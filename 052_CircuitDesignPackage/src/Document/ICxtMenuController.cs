/*
 * Context-menu contract: CreateCxtMenu returns a DevExpress DXPopupMenu, and Do takes a location
 * and an owner control.
 */
using DevExpress.Utils.Menu;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPackage.Document {
    public interface ICxtMenuController {
        void Do(Point location, Control ownerControl);
        DXPopupMenu CreateCxtMenu();
    }
}
