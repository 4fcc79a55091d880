/*
 * Builds and shows the cavity popup menu: add part, edit additional properties when the active
 * design allows it, and delete cavity info. Each item forwards to the edit utilities or the
 * drawing commands. Do shows nothing while the active design is read-only.
 */
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.Utils.Menu;
using LocalizationPackage;
using Localization;

namespace ProjectSystem.ContextMenuController
{
    class CavityCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;

        public CavityCxtMenuController(IApp app)
        {
            _app = app;
        }

        public void Do(System.Drawing.Point location, Control ownerControl)
        {
            // With no active design the menu is still shown, and the handlers receive a null
            // design.
            if (_app.ActiveDesign != null && _app.ActiveDesign.ReadOnly) return;
            var contextMenu = CreateCxtMenu();
            if (contextMenu == null) return;
            MenuManagerHelper.ShowMenu(contextMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu contextMenu = new DXPopupMenu();

            MenuLocalizer menuLoc = _app.Localizer;
            LocMenu menu = menuLoc.GetMenu(MenuStrings.AddPart);
            //============================================================================
            contextMenu.Items.Add(new DXMenuItem(menu.Caption, AddSubPart_Click) { BeginGroup = false });

            // The additional-properties item appears only when the active design allows extra
            // properties.
            if (Util.EditUtil.CanAddAdditionalProperties(_app.ActiveDesign))
            {
                menu = menuLoc.GetMenu(MenuStrings.EditAdditionalProperties);
                contextMenu.Items.Add(new DXMenuItem(menu.Caption, EditAdditionalProperties_Click));
            }

            menu = menuLoc.GetMenu(MenuStrings.DeleteCavityInfo);
            // Ctrl+2 is attached to the delete item as its shortcut.
            contextMenu.Items.Add(new DXMenuItem(menu.Caption, RmvCavityInfo_Click) { Shortcut = System.Windows.Forms.Shortcut.Ctrl2 });
            return contextMenu;
        }

        private void AddSubPart_Click(object sender, System.EventArgs e)
        {
            Util.EditUtil.AddSubPart(_app.ActiveDesign);
        }

        private void RmvCavityInfo_Click(object sender, System.EventArgs e)
        {
            // The delete command is reachable only through an AboveApp. For any other IApp the
            // click does nothing.
            var app = _app as AboveApp;
            if (app != null)
            {
                app.DrawingCmds.RemoveCavityInfoRow();
            }
        }

        private void EditAdditionalProperties_Click(object sender, System.EventArgs e)
        {
            Util.EditUtil.EditAdditionalProperties(_app.ActiveDesign);
        }
    }
}
