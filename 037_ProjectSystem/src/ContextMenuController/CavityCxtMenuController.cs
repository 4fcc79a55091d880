/*
 * Shows a two-item cavity context menu: add a sub part, and remove cavity info (shown with
 * Ctrl+2). The items have no icons and only the localized caption from each LocMenu is used.
 * Adding a sub part goes through EditUtil on the active design. Removal goes through the AboveApp
 * drawing commands and is skipped for any other IApp.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using DevExpress.Utils.Menu;
using ZenbeNex;
using ZenbeNex.Helper;
using LocalizationPackage;
using Localization;
using System;
using System.Drawing;
using NetDataPkg;
using AccessConfigService;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Microsoft.SqlServer.Server;
using ProjectSystem.Define;
using MongoDB.Bson;
using CircuitDesignPresentor.Util;
using ProjectSystem.Util;
using CircuitDesignCommands;

namespace ProjectSystem.ContextMenuController
{
    class CavityCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;

        public CavityCxtMenuController(IApp app)
        {
            _app = app;
        }


        #region public

        public void Do(Point location, Control ownerControl)
        {
            // Only a read-only active design blocks the menu. With no active design the menu still
            // opens, and there is no permission check here, unlike the canvas menu.
            if (_app.ActiveDesign != null && _app.ActiveDesign.ReadOnly)
                return;
            DXPopupMenu menu = CreateCxtMenu();
            if (menu == null) return;
            menu.ShowMenu((UserLookAndFeel)null, (IDXMenuManager)null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu menu = new DXPopupMenu();

            MenuLocalizer localizer = _app.Localizer;
            LocMenu locMenu = localizer.GetMenu(MenuStrings.AddSubPart);

            menu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(AddSubPart_Click)) { BeginGroup = false });

            locMenu = localizer.GetMenu(MenuStrings.RmvCavityInfo);
            menu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(RmvCavityInfo_Click)){Shortcut = Shortcut.Ctrl2});

            return menu;
        }

        #endregion

        #region EventHandler

        private void AddSubPart_Click(object sender, EventArgs e)
        {
            // The active design is passed as it stands, and EditUtil does all the work.
            EditUtil.AddSubPart(_app.ActiveDesign);
        }

        private void RmvCavityInfo_Click(object sender, EventArgs e)
        {
            AboveApp aboveApp = _app as AboveApp;
            // The removal command lives on AboveApp, so the cast must succeed for the click to
            // have any effect.
            if (aboveApp != null)
            {
                aboveApp.DrawingCmds.RemoveCavityInfoRow();
            }
        }

        #endregion
    }
}
