/*
 * Context menu for an indicator figure on the canvas, offering Delete, Add Indicator, a Shared
 * submenu (Convert, Revert, Create, Find) and Property. At construction the figure's schematic is
 * looked up in the active design, and the first of its match ids is taken as the multicore
 * connection's schematic. That schematic's connectivity entity is then kept, and its Shared flag
 * decides which shared items are enabled. Most handlers forward to command sets on the concrete
 * AboveApp, while Create Shared builds and runs its command directly on the stored connectivity
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignCommands;
using CircuitDesignCommands.SharedCommand;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using ZenbeNex;
using LocalizationPackage;
using ProjectSystem.Util;

namespace ProjectSystem.ContextMenuController
{
    internal class IndicatorCxtMenuController : ICxtMenuController
    {
        #region fields

        private readonly IApp _app;
        private readonly IFigure _f;
        /// <summary>
        /// Both multicore fields stay null when the controller is created without a figure; the
        /// menu then treats the connection as not shared.
        /// </summary>
        private readonly SchmConn _multicoreSchm;
        private readonly EntityConn _multicoreCvty;

        #endregion fields

        #region constructors

        public IndicatorCxtMenuController(IApp app, IFigure f)
        {
            _app = app;
            _f = f;
            if (_f != null)
            {
                var schm = FindQueries.Schm(_app.ActiveDesign, _f.UniqueName);
                // Only the first key of MatchIds is used, so the schematic found for the figure
                // must have at least one match id.
                _multicoreSchm = FindQueries.Schm(_app.ActiveDesign, new List<string>(schm.MatchIds.Keys)[0]);
                _multicoreCvty = FindQueries.Cvty(_app.ActiveDesign, _multicoreSchm);
            }
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Implements ICxtMenuController.Do
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            DXPopupMenu cxtMenu = CreateCxtMenu();
            if (cxtMenu == null) return;

            MenuManagerHelper.ShowMenu(cxtMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu cxtMenu = new DXPopupMenu();

            // Shared state comes from the multicore connectivity entity; without one it defaults
            // to not shared.
            bool isShared = false;
            if (_multicoreCvty != null)
                isShared = _multicoreCvty.Shared;

            // 공유가 아닌 상태이거나 (공유해제) 상태이면 enableSharedSubMenu = true
            bool enableSharedSubMenu = !isShared;

            // 공유가 아니거나 공유상태이면 enableShared = true
            bool enableShared = true;
            if (!isShared && !enableSharedSubMenu)
                enableShared = false;

            var guis = ((AboveApp)_app).Guis;
            var imgList = guis.ContextMenuImgList.Images;
            var localizer = _app.Localizer;
            var menu = localizer.GetMenu(MenuStrings.Menu_ContextMenu_Delete);
            // Delete : 0
            cxtMenu.Items.Add(new DXMenuItem(menu.Caption, new EventHandler(Delete_Click), imgList[0])
            {
                BeginGroup = true,
                Shortcut = Shortcut.Del,
            });


            //indicator 그리기
            menu = localizer.GetMenu(MenuStrings.Menu_ContextMenu_IndicatorsAdd);
            cxtMenu.Items.Add(new DXMenuItem(menu.Caption, new EventHandler(AddIndicator_Click))
            {
                Enabled = true,
            });

            // Controller 설정에 따라 Enable/Disable 조정
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu);

            // Shared Sub-Menu
            DXSubMenuItem sharedSubMenu = GetSharedSubMenu(isShared, enableSharedSubMenu, enableShared);
            // The read-only adjustment is applied to the shared submenu in a separate call, since
            // the submenu is built after the main items were adjusted. Find Shared is appended
            // after this call with its own enabled state.
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, sharedSubMenu);
            if (sharedSubMenu != null)
            {
                //Find Shared : 12
                menu = localizer.GetMenu(MenuStrings.Menu_ContextMenu_FindShared);
                // Find Shared is usable only for a connection that is already shared.
                sharedSubMenu.Items.Add(new DXMenuItem(menu.Caption, new EventHandler(FindShared_Click), imgList[5])
                {
                    Enabled = isShared
                });

                cxtMenu.Items.Add(sharedSubMenu);
            }

            //Property : 16
            menu = localizer.GetMenu(MenuStrings.Menu_ContextMenu_Property);
            DXMenuItem contextMenu = new DXMenuItem(menu.Caption, new EventHandler(Property_Click), imgList[6])
            {
               BeginGroup = true,
            };
            cxtMenu.Items.Add(contextMenu);

            return cxtMenu;
        }

        /// <summary>
        /// Arguments bind by position, so the caller's enableSharedSubMenu arrives here as
        /// enableShared and the caller's enableShared arrives as enableSharedSubMenu. For an
        /// unshared connection the submenu is enabled and Convert Shared is enabled. For a shared
        /// one the submenu is enabled and Convert Shared is disabled.
        /// </summary>
        private DXSubMenuItem GetSharedSubMenu(bool shared, bool enableShared, bool enableSharedSubMenu)
        {
            // An unshared connection in a read-only design gets no submenu at all; a shared
            // connection still gets it in a read-only design.
            if ((!shared) && _app.ActiveDesign.ReadOnly)
                return null;

            var localizer = _app.Localizer;
            var menu = localizer.GetMenu(MenuStrings.Menu_ContextMenu_Shared);
            DXSubMenuItem subMenu = new DXSubMenuItem(menu.Caption)
            {

                BeginGroup = true,
                Enabled = enableSharedSubMenu,
            };

            var guis = ((AboveApp)_app).Guis;
            var imgList = guis.ContextMenuImgList.Images;

            // Convert Shared
            menu = localizer.GetMenu(MenuStrings.Menu_ContextMenu_ConvertShared);
            subMenu.Items.Add(new DXMenuItem(menu.Caption, new EventHandler(ConvertShared_Click), imgList[2])
            {
                Enabled = enableShared,
                Shortcut = Shortcut.CtrlM,
            });

            // Revert Shared
            menu = localizer.GetMenu(MenuStrings.Menu_ContextMenu_RevertShared);
            // Revert Shared is offered only for a shared connection.
            subMenu.Items.Add(new DXMenuItem(menu.Caption, new EventHandler(RevertShared_Click), imgList[3])
            {
                Enabled = shared,
                Shortcut = Shortcut.CtrlR,
            });

            // Create Shared
            menu = localizer.GetMenu(MenuStrings.Menu_ContextMenu_CreateShared);
            subMenu.Items.Add(new DXMenuItem(menu.Caption, new EventHandler(CreateShared_Click), imgList[4])
            {
                Enabled = false,
            });

            return subMenu;
        }

        #endregion methods

        #region event handlders

        private void Delete_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.Delete();
        }
        private void AddIndicator_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.AddIndicator(_f);
        }


        private void ConvertShared_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).SharedDrawingCmds.ExcuteShared();
        }

        private void RevertShared_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).SharedDrawingCmds.ExcuteUnShared();
        }

        private void CreateShared_Click(object sender, EventArgs e)
        {
            // The repeat factory is given the recover-share type and the connectivity entity's id
            // before the command runs.
            _app.RepeatFactory.repeatType = RepeatType.RecoverShare;
            _app.RepeatFactory.entityId = _multicoreCvty.EntityId;

            CreateSharedCmd cmds = new CreateSharedCmd(_app.ActiveDesign, _multicoreCvty);
            cmds.Run();
        }

        private void FindShared_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.SharedFind();
        }
        private void Property_Click(object sender, EventArgs e)
        {
            ContextMenuHelper.PropertyPanelControl(_app);
        }
        #endregion event handlders

    }
}
