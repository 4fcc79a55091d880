/*
 * Builds and shows a reduced canvas-style menu with only Paste and DXF import, gated by the same
 * "Edit Drawing" permission key as the canvas menu. CreateCxtMenu takes captions from the app
 * localizer and icons from the AboveApp image collections. Both handlers forward to the AboveApp
 * edit commands and do nothing when the app is another kind of IApp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.Utils.Menu;
using Localization;
using LocalizationPackage;
using DevExpress.LookAndFeel;
using CircuitDesignPackage;
using ZenbeNex.Helper;
using ZenbeNex.Controller;
// using ZenbeNex.WW; (no file declares this namespace)
using ZenbeNex.View;
using ProjectSystem.Util;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using CircuitDesignPresentor.Util;
using CircuitDesignCommands;
using ProjectSystem.Define;
using ZenbeNex;

namespace ProjectSystem.ContextMenuController
{
    class SubCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;

        public SubCxtMenuController(IApp app)
        {
            _app = app;
        }

        #region public

        public void Do(Point location, Control ownerControl)
        {
            // The permission key is checked before the menu is built, so a user without it sees
            // nothing.
            if (!_app.AuthMgr.AuthPermissions.ContainsKey("Edit Drawing"))
                return;
            DXPopupMenu menu = CreateCxtMenu();
            if (menu == null) return;
            menu.ShowMenu((UserLookAndFeel)null, (IDXMenuManager)null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            MenuLocalizer localizer = _app.Localizer;
            AppGuis guis = Guis();
            ICircuitDesign _diagram = _app.ActiveDesign;
            // This reads the active design's action manager, so building the menu expects an
            // active design to exist.
            bool enableSaveDirty = _diagram.ActionManager.CanUndo || _diagram.EnableSaveDirty;

            DXPopupMenu menu = new DXPopupMenu();
            string caption = localizer.GetCaption(MenuStrings.Paste);
            // Icon 22 from the ContextMenu collection and icon 7 from the DiagramNode collection
            // are the same ones the canvas menu uses for Paste and DXF import, so both menus show
            // matching pictures.
            Image icon = (guis.GetImage(ImageCollectionIdxKeys.ContextMenu, 22));
            menu.Items.Add(new DXMenuItem(caption, new EventHandler(Paste_Click), icon) { Shortcut = Shortcut.CtrlV });

            caption = localizer.GetCaption(MenuStrings.DXFImport);
            icon = (guis.GetImage(ImageCollectionIdxKeys.DiagramNode, 7));
            menu.Items.Add(new DXMenuItem(caption, new EventHandler(Import_Click), icon));

            return menu;
        }

        #endregion

        #region Getter

        /// <summary>
        /// Returns null for any IApp that is not an AboveApp.
        /// </summary>
        AppGuis Guis()
        {
            AboveApp aboveApp = _app as AboveApp;
            if (aboveApp == null) return null;
            return aboveApp.Guis;
        }

        #endregion

        #region EventHandler

        private void Paste_Click(object sender, EventArgs e)
        {
            AboveApp aboveApp = _app as AboveApp;
            if (aboveApp == null)
                return;
            // Paste uses the same EditCmds path as the canvas menu, so both menus behave
            // identically for this command.
            aboveApp.EditCmds.Paste();
        }

        private void SaveDiagram_Click(object sender, EventArgs e)
        {
        }

        private void EditDesign_Click(object sender, EventArgs e)
        {
        }

        private void Import_Click(object sender, EventArgs e)
        {
            AboveApp aboveApp = _app as AboveApp;
            if (aboveApp == null)
                return;
            aboveApp.EditCmds.ImportDxf();
        }

        private void Property_Click(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
