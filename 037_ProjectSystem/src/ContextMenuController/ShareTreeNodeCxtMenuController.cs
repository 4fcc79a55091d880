/*
 * Builds and shows the context menu for a shared signal entity in a project tree, with one item to
 * create a shared item for the entity and one to find it. Both handlers act on the project's
 * active design and do nothing when there is none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils.Menu;

using CommPackage;

using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignCommands.SharedCommand;
using CircuitDesignPresentor.Util;

namespace ProjectSystem.ContextMenuController
{
    class ShareTreeNodeCxtMenuController : ICxtMenuController
    {
        /// <summary>
        /// The project, entity id and entity type are captured at construction, and the handlers
        /// use them when clicked.
        /// </summary>
        private readonly IProject _project;
        private readonly string _entityId;
        private readonly CircuitDesignPackage.EntityType _type;

        public ShareTreeNodeCxtMenuController(IProject project, string entityId,
            CircuitDesignPackage.EntityType type)
        {
            _project = project;
            _entityId = entityId;
            _type = type;
        }

        public void Do(Point location, Control ownerControl)
        {
            DXPopupMenu cxtMenu = CreateCxtMenu();
            MenuManagerHelper.ShowMenu(cxtMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu cxtMenu = new DXPopupMenu();
            // Expects the project's app to be an AboveApp, for its image list, localizer and find
            // panel.
            AboveApp app = _project.App as AboveApp;
            DevExpress.Utils.Images imgs = app.Guis.ContextMenuImgList.Images;
            Localization.MenuLocalizer menuLoc = app.Localizer;
            // Creating is disabled for SystemNode entities and otherwise follows the edit-drawing
            // permission; finding is always enabled.
            bool isSignal = true;
            if (_type == CircuitDesignPackage.EntityType.SystemNode)
                isSignal = false;
            Localization.LocMenu cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.CREATE_SHARE_SIGNAL_MENU);
            cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, CreateShared_Click, imgs[4])
            {
                Enabled = isSignal && app.EnabledByAuth("Edit Drawing", false)
            });
            cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.FIND_SHARE_SIGNAL_MENU);
            cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, FindShared_Click, imgs[5]));
            // Keyed by item index: index 1 is the find item, passed with true to the read-only
            // pass along with the app and the menu.
            Dictionary<int, bool> israwMenu = new Dictionary<int, bool>();
            israwMenu.Add(1, true);
            GUIUtil.UnableCxtMenusWhenReadOnly(app, cxtMenu, israwMenu);
            return cxtMenu;
        }

        private void CreateShared_Click(object sender, EventArgs e)
        {
            ICircuitDesign cd = _project.ActiveDesign;
            if (cd == null)
                return;
            // The repeat factory is set to shared-item mode with this entity id before the command
            // is built and run, so that state is in place during Run.
            _project.App.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.SharedItemRepeatMode;
            _project.App.RepeatFactory.entityId = _entityId;
            CreateSharedCmd cmd = new CreateSharedCmd(cd, _entityId);
            cmd.Run();
        }

        private void FindShared_Click(object sender, EventArgs e)
        {
            ICircuitDesign cd = _project.ActiveDesign;
            if (cd == null)
                return;
            AboveApp app = _project.App as AboveApp;
            // Find results go to the app's find dock panel.
            FindSharedCmd cmd = new FindSharedCmd(cd, app.Guis.FindDockPanel, _entityId);
            cmd.Run();
        }
    }
}
