/*
 * Builds and shows the context menu for a wire figure on a circuit diagram. The constructor
 * resolves the figure to its parent schematic connection (the wire) and that wire's connectivity
 * entity, and records whether the entity has a parent. CreateCxtMenu combines the shared flag, the
 * entity's match count, that parent flag and read-only state to decide which items appear and
 * which are enabled. The click handlers pass their work to the app's edit and shared-drawing
 * commands, or run indicator and create-shared commands directly with the resolved wire.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using CircuitDesignPackage;

using Localization;
using LocalizationPackage;
using CircuitDesignCommands.SharedCommand;

namespace ProjectSystem.ContextMenuController
{
    /// <summary>
    /// Commands [Delete, Cut, ExtendSelection, Copy, AddIndicator, ReArrangeIndicator, CreateShared, RevertShared, ConvertShared, 
    ///           FindShared, Property]
    /// Bounded From [Wire]
    /// </summary>
    class WireCxtMenuController : ICxtMenuController
    {
        readonly IApp _app;
        readonly IFigure _f;

        /// <summary>
        /// Schematic connection of the wire that owns _f, looked up by the figure connection's
        /// ParentId.
        /// </summary>
        readonly SchmConn _wireSchm;
        readonly EntityConn _wireCvty;
        /// <summary>
        /// Set from the connectivity entity's ExistParent. It gates the indicator handlers and
        /// disables the shared submenu for wires that are not shared.
        /// </summary>
        readonly bool _existMulticore;

        public WireCxtMenuController(IApp app, IFigure f)
        {
            _app = app;
            _f = f;
            if (_f != null)
            {
                // Requires a schematic connection for _f's unique name, because its ParentId is
                // read without a null check.
                SchmConn figSchm = FindQueries.Schm(_app.ActiveDesign, _f.UniqueName);
                _wireSchm = FindQueries.Schm(_app.ActiveDesign, figSchm.ParentId);
                _wireCvty = FindQueries.Cvty(_app.ActiveDesign, _wireSchm);
                if (_wireCvty != null)
                    _existMulticore = _wireCvty.ExistParent;
            }
        }

        public void Do(System.Drawing.Point location, Control ownerControl)
        {
            DXPopupMenu cxtMenu = CreateCxtMenu();
            if (cxtMenu == null) return;
            MenuManagerHelper.ShowMenu(cxtMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu cxtMenu = new DXPopupMenu();

            bool shared = false;
            if (_wireCvty != null) shared = _wireCvty.Shared;
            // True when the wire's entity matches two or more ids. Converting to shared is then
            // refused.
            bool connectors = _wireCvty != null ? _wireCvty.MatchIds.Count >= 2 : false;

            ICircuitDesign activeDesign = _app.ActiveDesign;

            // Traced cases: not shared with 1 match enables Convert and the submenu. Not shared
            // with 2 matches disables both. Shared disables Convert but keeps the submenu enabled.
            // Not shared with a parent entity disables the submenu whatever the match count.
            bool enableShared = !shared;
            if (enableShared && connectors)
                enableShared = false;
            bool enableSharedSubMenu = true;
            if (!shared && !enableShared)
                enableSharedSubMenu = false;
            if (_existMulticore && !shared)
                enableSharedSubMenu = false;

            // Appends the debug text each time the menu is built for a wire with a parent entity.
            if (_existMulticore)
                _app.AppendDbgTxt(MenuStrings.WireExpansionReloadToIndicator);

            AppGuis guis = (_app as AboveApp).Guis;
            DevExpress.Utils.ImageCollection imageCollction = guis.ContextMenuImgList;

            MenuLocalizer localizer = _app.Localizer;
            LocMenu locMenu = localizer.GetMenu(MenuStrings.Delete);
            cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(Delete_Click), imageCollction.Images[0]) {
                BeginGroup = true, Shortcut = Shortcut.Del });
            locMenu = localizer.GetMenu(MenuStrings.Copy);
            cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(Copy_Click), imageCollction.Images[1]) { Shortcut = Shortcut.CtrlC });
            locMenu = localizer.GetMenu(MenuStrings.WireExtendSelection);
            cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(ExtendWireSelection_Click)) { Shortcut = Shortcut.CtrlE });

            // The indicator items are added and enabled whenever the wire has a parent, but their
            // handlers return early unless _existMulticore is set.
            bool enableAddIndicator = EnableAddIndicator();
            if (enableAddIndicator)
            {
                locMenu = localizer.GetMenu(MenuStrings.AddIndicator);
                cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(AddIndicator_Click)) { Enabled = true });
                locMenu = localizer.GetMenu(MenuStrings.ReArrangeIndicator);
                cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption,  new EventHandler(ReArrangeIndicator_Click)) { Enabled = true });
            }            
            // Runs before the shared submenu and Property item are added, so it only sees the
            // items added so far. The submenu gets its own call next.
            CircuitDesignPresentor.Util.GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu, null);

            DXSubMenuItem sharedMenu = GetSharedSubMenu(shared, enableShared, enableSharedSubMenu);
            CircuitDesignPresentor.Util.GUIUtil.UnableCxtMenusWhenReadOnly(_app, sharedMenu, null);
            // A null submenu, meaning a wire that is not shared on a read-only design, is left out
            // of the menu entirely.
            if (sharedMenu != null)
            {
                locMenu = localizer.GetMenu(MenuStrings.SharedFind);
                sharedMenu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(FindShared_Click), imageCollction.Images[5]) { Enabled = shared });
                cxtMenu.Items.Add(sharedMenu);
            }

            locMenu = localizer.GetMenu(MenuStrings.Property);
            cxtMenu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(Property_Click), imageCollction.Images[6]) { BeginGroup = true });

            return cxtMenu;
        }

        bool EnableAddIndicator()
        {
            if (_wireSchm == null) return false;
            return !string.IsNullOrEmpty(_wireSchm.ParentId);
        }

        DXSubMenuItem GetSharedSubMenu(bool shared, bool enableShared, bool enableSharedSubMenu)
        {
            // Returns null only for a wire that is not shared on a read-only design. Shared wires
            // still get the submenu so it can be reverted or used.
            if (!shared && _app.ActiveDesign.ReadOnly) return null;
            MenuLocalizer localizer = _app.Localizer;
            LocMenu locMenu = localizer.GetMenu(MenuStrings.Shared);
            DXSubMenuItem menuItem = new DXSubMenuItem(locMenu.Caption) { BeginGroup = true, Enabled = enableSharedSubMenu };

            AppGuis guis = (_app as AboveApp).Guis;
            DevExpress.Utils.ImageCollection imageCollction = guis.ContextMenuImgList;

            locMenu = localizer.GetMenu(MenuStrings.ConvertShared);
            menuItem.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(ConvertShared_Click), imageCollction.Images[2]) { Enabled = enableShared, Shortcut = Shortcut.CtrlM });

            locMenu = localizer.GetMenu(MenuStrings.RevertShared);
            menuItem.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(RevertShared_Click), imageCollction.Images[3]) { Enabled = shared, Shortcut = Shortcut.CtrlR});
           
            locMenu = localizer.GetMenu(MenuStrings.CreateShared);
            // Create is enabled under the same condition as Revert: only for a wire that is
            // already shared.
            menuItem.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(CreateShared_Click), imageCollction.Images[4]) { Enabled = shared});

            return menuItem;
        }

        void Delete_Click(object sender, EventArgs e)
        {
            Dictionary<string, IFigure> selectedItems = new Dictionary<string, IFigure>();
            // Deletes only this figure, keyed by its unique name, through the context-menu delete
            // path.
            selectedItems.Add(_f.UniqueName, _f);
            (_app as AboveApp).EditCmds.DeleteFromCxtMenu(selectedItems);
        }

        void Copy_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.Copy();
        }

        void ExtendWireSelection_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.ExtendSelection();
        }

        void AddIndicator_Click(object sender, EventArgs e)
        {
            if (!_existMulticore) return;
            // The indicators lie on the layer MulticoreCreator and IndicatorAdder put them on.
            ILayer schmLayer = AppHelper.GetLayer(_app.ActiveDesign, CircuitLayerCategory.DIRECTION);

            // The wire's parent connection is looked up again here. The first of its matched ids
            // that has a figure on the direction layer becomes the indicator target, and nothing
            // is added when none is found.
            SchmConn conn = FindQueries.Schm(_app.ActiveDesign, _wireSchm.ParentId);

            IFigure instance = null;
            foreach (KeyValuePair<string, string> pair in conn.MatchIds)
            {
                instance = schmLayer.FindFigure(pair.Key);
                if (instance != null) break;
            }
            if (instance == null) return;
            (_app as AboveApp).EditCmds.AddIndicator(instance);
        }

        void ReArrangeIndicator_Click(object sender, EventArgs e)
        {
            if (!_existMulticore) return;
            if (_app.ActiveDesign == null || _f == null) return;
            // The rearranger works from the clicked figure's unique name within the active design.
            CircuitDesignPresentor.Etc.IndicatorReArranger rearr = new CircuitDesignPresentor.Etc.IndicatorReArranger(_app.ActiveDesign, _f.UniqueName);
            rearr.Do();
        }

        void ConvertShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).SharedDrawingCmds.ExcuteShared();
        }

        void RevertShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).SharedDrawingCmds.ExcuteUnShared();
        }

        void CreateShared_Click(object sender, EventArgs e)
        {
            if (_wireCvty == null) return;
            // The create-shared command type and entity id are stored on the app's RepeatFactory
            // before the command runs.
            _app.RepeatFactory.repeatType = RepeatType.CreateShared;
            _app.RepeatFactory.entityId = _wireCvty.EntityId;
            CreateSharedCmd cmd = new CreateSharedCmd(_app.ActiveDesign, _wireCvty);
            cmd.Run();
        }

        void FindShared_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.SharedFind();
        }

        void Property_Click(object sender, EventArgs e)
        {
            Util.ContextMenuHelper.PropertyPanelControl(_app);
        }
    }
}
