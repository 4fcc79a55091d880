/*
 * Builds and shows the right-click menu for a pin-container figure. The constructor resolves, in a
 * chain, the figure's schematic connection, its connectivity and its EntityPack in the active
 * design; CreateCxtMenu returns null if any of them is missing, and Do then shows nothing. The
 * menu contents depend on four things: the splice flag, which drops Add Pin, Pin Mapping and the
 * shared submenu; whether the entity has a library id; the shared state of the connectivity; and
 * whether the object symbol is visible. Read-only designs get their items disabled through
 * GUIUtil. The click handlers forward to the AboveApp command managers or run commands against the
 * active design.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using Lemonade.Mathmatics;
using Localization;
using CircuitDesignPackage;
using ProjectSystem.Util;
using DevExpress.Utils.Menu;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Util;
using CircuitDesignCommands.SharedCommand;
using DevExpress.Utils;
using LocalizationPackage;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Internal;
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignCommands;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Geometry;
using ProjectSystem.Util.ContextMenuPopup.Uis;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Gui;

namespace ProjectSystem.ContextMenuController
{
    class PinContainerCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;
        private readonly IFigure _f;
        private readonly SchmConn _schm;
        private readonly EntityConn _cvty;
        private readonly EntityPack _enty;
        private readonly bool _splice;

        /// <summary>
        /// The menu is kept so that PinMapping_Click can disable its items. It is rebuilt on every
        /// Do.
        /// </summary>
        private DXPopupMenu _cxtPopupMenus = null;
        public PinContainerCxtMenuController(IApp app, IFigure f, bool splice)
        {
            _app = app;
            _f = f;
            // Each lookup feeds the next, and the results are captured once, when the controller
            // is built.
            _schm = FindQueries.Schm(_app.ActiveDesign, _f.UniqueName);
            _cvty = FindQueries.Cvty(_app.ActiveDesign, _schm);
            _enty = FindQueries.EntityByCvty<EntityPack>(_app.ActiveDesign, _cvty);
            _splice = splice;
        }
        #region ICxtMenuController implement
        public void Do(Point location, Control ownerControl)
        {
            _cxtPopupMenus = CreateCxtMenu();
            if (_cxtPopupMenus == null) return;
            MenuManagerHelper.ShowMenu(_cxtPopupMenus, null, null, ownerControl, location);
        }
        #endregion
        #region Create pin cxt menu
        public DXPopupMenu CreateCxtMenu()
        {
            if (_schm == null || _cvty == null || _enty == null) return null;
            DXPopupMenu cxtMenu = new DXPopupMenu();

            bool shared = _cvty.Shared;

            AppGuis guis = (_app as AboveApp).Guis;
            Images imgs = guis.ContextMenuImgList.Images;

            MenuLocalizer menuLoc = _app.Localizer;
            // addPinDisable only sets Enabled on the Pin Mapping item below. The Add Pin item is
            // always added enabled.
            bool addPinDisable = string.IsNullOrEmpty(_enty.LibraryId);
            LocMenu locMenu = menuLoc.GetMenu(MenuStrings.AddPin_Menu);

            if (!_splice)
            {
                cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, AddPin_Click));
                if (BoolQueries.InlineConnector(_enty, _cvty))
                {
                    EntityPack objEnty = null;
                    // For an inline connector, Pin Mapping is also disabled when the connected
                    // object's library does not match.
                    if (!LibraryCheckHelper.IsMatchObjConnectedLibrary(_app.ActiveDesign, _cvty, out objEnty))
                    {
                        addPinDisable = true;
                    }
                }
                locMenu = menuLoc.GetMenu(MenuStrings.PinMapping_Menu);
                cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, PinMapping_Click) { Enabled = !addPinDisable });
            }

            locMenu = menuLoc.GetMenu(MenuStrings.Remove);
            // The image indices 0, 1 and 5, 6, 18 and 21 used in this method, plus 2 to 4 in
            // GetSharedSubMenu, must all exist in ContextMenuImgList.
            cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, Delete_Click, imgs[0]) { BeginGroup = true, Shortcut = Shortcut.Del });

            locMenu = menuLoc.GetMenu(MenuStrings.Copy);
            cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, Copy_Click, imgs[1]) { Shortcut = Shortcut.CtrlC });

            // Null when the entity has no library id, in which case no symbol item is added.
            LocMenu symbolViewMenu = GetSymbolViewMenu(_enty, _schm);
            if (symbolViewMenu != null)
            {
                // The menu Id is compared with the enum member names to choose between the hide
                // and show handlers. Both use the Ins shortcut.
                if (symbolViewMenu.Id.Equals(MenuStrings.HideObjSymbol_Menu.ToString()))
                {
                    int ImageIndex = 21;
                    cxtMenu.Items.Add(new DXMenuItem(symbolViewMenu.Caption, HideSymbol_Click, imgs[ImageIndex])
                    { Shortcut = Shortcut.Ins, BeginGroup = true });
                }
                if (symbolViewMenu.Id.Equals(MenuStrings.ShowObjSymbol_Menu.ToString()))
                {
                    int ImageIndex = 18;
                    cxtMenu.Items.Add(new DXMenuItem(symbolViewMenu.Caption, ShowSymbol_Click, imgs[ImageIndex])
                    { Shortcut = Shortcut.Ins, BeginGroup = true });
                }
            }

            // The shared submenu and the unit-list item are added after this call, so each is
            // passed to the same helper separately.
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu);

            DXSubMenuItem sharedMenu = null;
            if (!_splice)
            {
                sharedMenu = GetSharedSubMenu(shared);
                GUIUtil.UnableCxtMenusWhenReadOnly(_app, sharedMenu);
                if (sharedMenu != null)
                {
                    locMenu = menuLoc.GetMenu(MenuStrings.FindShared_Menu);
                    // Find Shared is appended after the read-only helper has run on the submenu,
                    // and it is enabled only for shared connectivity.
                    sharedMenu.Items.Add(new DXMenuItem(locMenu.Caption, FindShared_Click, imgs[5]) { Enabled = shared });
                    cxtMenu.Items.Add(sharedMenu);
                }
            }

            locMenu = menuLoc.GetMenu(MenuStrings.UnitList_Menu);
            DXMenuItem unitList = new DXMenuItem(locMenu.Caption, UnitList_Click) { BeginGroup = true };
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, unitList);
            {
                cxtMenu.Items.Add(unitList);
            }

            locMenu = menuLoc.GetMenu(MenuStrings.ObjectProperty_Menu);
            cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, Property_Click, imgs[6]) { BeginGroup = true });
            return cxtMenu;
        }
        #region SymbolView Menu
        /// <summary>
        /// Returns the Hide menu only when FollowSchms contains "ObjSymbol" and
        /// VisibleAttributes["ObjSymbol"] equals 1. A value of 0, or either key being missing,
        /// gives the Show menu.
        /// </summary>
        private LocMenu GetSymbolViewMenu(EntityPack enty, SchmConn schm)
        {
            LocMenu symbolViewMenu = null;
            MenuLocalizer menuLoc = _app.Localizer;
            if (string.IsNullOrEmpty(enty.LibraryId)) return symbolViewMenu;

            bool visibleFlag = false;
            if (schm.FollowSchms.ContainsKey("ObjSymbol"))
            {
                if (schm.VisibleAttributes.ContainsKey("ObjSymbol"))
                    visibleFlag = schm.VisibleAttributes["ObjSymbol"] == 1 ? true : false;
            }

            if (visibleFlag) symbolViewMenu = menuLoc.GetMenu(MenuStrings.HideObjSymbol_Menu);
            else symbolViewMenu = menuLoc.GetMenu(MenuStrings.ShowObjSymbol_Menu);
            return symbolViewMenu;
        }
        #endregion /*SymbolView Menu*/
        /// <summary>
        /// Returns null only for non-shared connectivity in a read-only design. Convert is enabled
        /// when the connectivity is not shared; Revert and Create are enabled when it is shared.
        /// </summary>
        private DXSubMenuItem GetSharedSubMenu(bool shared)
        {
            if (shared == false && _app.ActiveDesign.ReadOnly) return null;

            MenuLocalizer menuLoc = _app.Localizer;
            LocMenu sharedLoc = menuLoc.GetMenu(MenuStrings.Shared_Menu);
            DXSubMenuItem sharedMenu = new DXSubMenuItem(sharedLoc.Caption) { BeginGroup = true };

            AppGuis guis = (_app as AboveApp).Guis;
            Images imgs = guis.ContextMenuImgList.Images;

            LocMenu locMenu = menuLoc.GetMenu(MenuStrings.ConvertToShared_Menu);
            sharedMenu.Items.Add(new DXMenuItem(locMenu.Caption, ConvertShared_Click, imgs[2]) { Enabled = !shared, Shortcut = Shortcut.CtrlM });

            locMenu = menuLoc.GetMenu(MenuStrings.RevertShared_Menu);
            sharedMenu.Items.Add(new DXMenuItem(locMenu.Caption, RevertShared_Click, imgs[3]) { Enabled = shared, Shortcut = Shortcut.CtrlR });

            locMenu = menuLoc.GetMenu(MenuStrings.CreateShared_Menu);
            sharedMenu.Items.Add(new DXMenuItem(locMenu.Caption, CreateShared_Click, imgs[4]) { Enabled = shared });
            return sharedMenu;
        }
        #endregion /*Create pin cxt menu*/
        #region Event handle
        private void AddPin_Click(object sender, EventArgs e)
        {
            CreatePinCommand cmd = new CreatePinCommand(_app.ActiveDesign);
            cmd.Run();
        }
        /// <summary>
        /// Every item except the one whose caption matches Object Property is disabled before the
        /// pin-mapping popup runs with this menu.
        /// </summary>
        private void PinMapping_Click(object sender, EventArgs e)
        {
            PnlPinMappingPopup puPinMapping = new PnlPinMappingPopup(_app.ActiveDesign, _schm);
            MenuLocalizer menuLoc = _app.Localizer;
            LocMenu locMenu = menuLoc.GetMenu(MenuStrings.ObjectProperty_Menu);
            Dictionary<string, bool> excludeMenuNameDic = new Dictionary<string, bool>();
            excludeMenuNameDic.Add(locMenu.Caption, true);
            GUIUtil.UnableCxtMenus(_cxtPopupMenus, excludeMenuNameDic);
            puPinMapping.Run(_cxtPopupMenus);
        }
        private void Delete_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.Delete();
        }
        private void Copy_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.Copy();
        }
        private void ConvertShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).SharedDrawingCmds.ExcuteShared();
        }
        private void RevertShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).SharedDrawingCmds.ExcuteUnShared();
        }
        /// <summary>
        /// The repeat type and entity id are stored in RepeatFactory before the command runs.
        /// </summary>
        private void CreateShared_Click(object sender, EventArgs e)
        {
            _app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.RepeatPinContainerSharedCmd;
            _app.RepeatFactory.entityId = _cvty.EntityId;
            CreateSharedCmd cmd = new CreateSharedCmd(_app.ActiveDesign, _cvty);
            cmd.Run();
        }
        private void FindShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.SharedFind();
        }
        private void ShowSymbol_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).DrawingCmds.ShowSymbol();
        }
        private void HideSymbol_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).DrawingCmds.HideSymbol();
        }
        private void UnitList_Click(object sender, EventArgs e)
        {

        }
        private void Property_Click(object sender, EventArgs e)
        {
            ProjectSystem.Util.ContextMenuHelper.PropertyPanelControl(_app);
        }
        #endregion /*Event handle*/
    }
}
