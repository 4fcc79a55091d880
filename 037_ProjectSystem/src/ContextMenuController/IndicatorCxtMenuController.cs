/*
 * Builds and shows the right-click menu for an indicator figure, with Delete, Add Indicator, a
 * Repeat submenu for shared figures, and Property. The constructor resolves the indicator's
 * schematic, follows the first id in its MatchIds to a multicore schematic, and keeps that
 * schematic's connectivity entity. CreateCxtMenu reads that entity's Shared flag to enable or
 * disable the shared items, and CreateShared_Click hands the same entity to the repeat factory and
 * a create command. The other handlers forward to the application's edit and shared drawing
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignCommands.SharedCommand;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using ProjectSystem.Util;

namespace ProjectSystem.ContextMenuController
{
    class IndicatorCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;
        private readonly ZenbeNex.IFigure _f;
        /// <summary>
        /// The multicore schematic and entity are looked up once in the constructor and stay null
        /// when no figure is given.
        /// </summary>
        private readonly SchmConn _multicoreSchm;
        private readonly EntityConn _multicoreCvty;
        public IndicatorCxtMenuController(IApp app, ZenbeNex.IFigure f)
        {
            _app = app;
            _f = f;

            if (_f != null)
            {
                var schm = CircuitDesignPackage.FindQueries.Schm(_app.ActiveDesign, _f.UniqueName);
                // Takes the first key of MatchIds in enumeration order; MatchIds must hold at
                // least one key, as indexing an empty list throws.
                _multicoreSchm = CircuitDesignPackage.FindQueries.Schm(_app.ActiveDesign, new List<string>(schm.MatchIds.Keys)[0]);
                _multicoreCvty = CircuitDesignPackage.FindQueries.Cvty(_app.ActiveDesign, _multicoreSchm);
            }
        }

        public void Do(Point location, Control ownerControl)
        {
            var popupMenu = CreateCxtMenu();
            if (popupMenu != null)
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(popupMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            var cxtMenu = new DXPopupMenu();

            // Without a multicore entity the indicator counts as not shared.
            bool shared = false;
            if (_multicoreCvty != null)
                shared = _multicoreCvty.Shared;

            bool sharedNormalMenu = !shared;
            bool sharedSubMenu = true;
            // Since sharedNormalMenu is always !shared, this condition never holds, so
            // sharedSubMenu stays true and the Repeat submenu is enabled whenever it is built.
            if (!shared && !sharedNormalMenu)
                sharedSubMenu = false;

            var guis = ((AboveApp)_app).Guis;

            Images images = guis.ContextMenuImgList.Images;

            // Define MenuItem
            var mLocal = _app.Localizer;
            var loc = mLocal.GetMenu(LocalizationPackage.MenuStrings.Delete) as Localization.LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Delete_Click, images[0]) { BeginGroup = true, Shortcut = Shortcut.Del });

            loc = mLocal.GetMenu(LocalizationPackage.MenuStrings.IndicatorAdd) as Localization.LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, AddIndicator_Click) { Enabled = true });

            // Check whether readonly asked
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu);

            // The read-only pass runs on the main items before the submenu is added, and then on
            // the submenu by itself.
            DXSubMenuItem mainSharedMenu = GetSharedSubMenu(shared, sharedNormalMenu, sharedSubMenu);
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, mainSharedMenu);

            if (mainSharedMenu != null)
            {
                loc = mLocal.GetMenu(LocalizationPackage.MenuStrings.FindObject) as Localization.LocMenu;
                // Find is added to the submenu here and is enabled only for a shared indicator.
                mainSharedMenu.Items.Add(new DXMenuItem(loc.Caption, FindShared_Click, images[5]) { Enabled = shared });

                cxtMenu.Items.Add(mainSharedMenu);
            }

            // Property is added after the read-only pass and ends the menu.
            loc = mLocal.GetMenu(LocalizationPackage.MenuStrings.Property) as Localization.LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Property_Click, images[6]) { BeginGroup = true });

            return cxtMenu;
        }

        /// <summary>
        /// SubMenu For Repeat
        /// </summary>
        /// <returns></returns>
        private DXSubMenuItem GetSharedSubMenu(bool shared, bool enableShared, bool enableSharedSubMenu)
        {
            // An unshared indicator in a read-only design gets no Repeat submenu at all.
            if (!shared && _app.ActiveDesign.ReadOnly) return null;

            var mLocal = _app.Localizer;
            var loc = mLocal.GetMenu(LocalizationPackage.MenuStrings.Repeat) as Localization.LocMenu;
            var mainSharedMenu = new DXSubMenuItem(loc.Caption) { BeginGroup = true, Enabled = enableSharedSubMenu };

            var guis = ((AboveApp)_app).Guis;

            Images images = guis.ContextMenuImgList.Images;

            loc = mLocal.GetMenu(LocalizationPackage.MenuStrings.CopyToSame) as Localization.LocMenu;
            // Convert and Detach are exclusive: Convert is enabled only when the indicator is
            // unshared, and Detach only when it is shared.
            mainSharedMenu.Items.Add(new DXMenuItem(loc.Caption, ConvertShared_Click, images[2]) { Enabled = enableShared, Shortcut = Shortcut.CtrlM });

            loc = mLocal.GetMenu(LocalizationPackage.MenuStrings.Detach) as Localization.LocMenu;
            mainSharedMenu.Items.Add(new DXMenuItem(loc.Caption, RevertShared_Click, images[3]) { Enabled = shared, Shortcut = Shortcut.CtrlR });

            loc = mLocal.GetMenu(LocalizationPackage.MenuStrings.RepeatCariable) as Localization.LocMenu;
            // This item is always disabled, so CreateShared_Click is not reached through this
            // menu.
            mainSharedMenu.Items.Add(new DXMenuItem(loc.Caption, CreateShared_Click, images[4]) { Enabled = false });

            return mainSharedMenu;
        }

        /// <summary>
        /// Delete-Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Delete_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.Delete();
        }

        private void AddIndicator_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.AddIndicator(_f);
        }

        /// <summary>
        /// Convert to Shared Figure Click-Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConvertShared_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).SharedDrawingCmds.ExcuteShared();
        }

        /// <summary>
        /// Revert to UnShared Figure  Click-Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RevertShared_Click(object sender, System.EventArgs e)
        {
            ((AboveApp)_app).SharedDrawingCmds.ExcuteUnShared();
        }

        /// <summary>
        /// Create Schematic->Variables
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateShared_Click(object sender, EventArgs e)
        {
            // The repeat factory's state must be set before the command runs; the entity id comes
            // from the multicore entity found in the constructor, which is null if no figure was
            // given.
            _app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.MulticorePinSetSymbol;
            _app.RepeatFactory.entityId = _multicoreCvty.EntityId;

            var createCmd = new CreateSharedCmd(_app.ActiveDesign, _multicoreCvty);
            createCmd.Run();
        }

        /// <summary>
        /// Find Same Figure (Schematic<->Design)  Click-Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindShared_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.SharedFind();
        }

        private void Property_Click(object sender, EventArgs e)
        {
            ContextMenuHelper.PropertyPanelControl(_app);
        }
    }
}
