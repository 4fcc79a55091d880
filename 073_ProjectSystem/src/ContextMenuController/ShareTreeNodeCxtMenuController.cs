/*
 * Builds and shows the right-click menu for a shared-entity node, using the project, entity id and
 * entity type given at construction. CreateCxtMenu adds a create item and a find item, then hands
 * the menu to GUIUtil.UnableCxtMenusWhenReadOnly. Both click handlers work on the project's active
 * design and return without doing anything when there is none.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignCommands.SharedCommand;


namespace ProjectSystem.ContextMenuController
{
    class ShareTreeNodeCxtMenuController : ICxtMenuController
    {
        private readonly IProject _project;
        private readonly string _entityId;
        private readonly EntityType _type;

        public ShareTreeNodeCxtMenuController(IProject project, string entityId, EntityType type)
        {
            _project = project;
            _entityId = entityId;
            _type = type;
        }

        public void Do(System.Drawing.Point location, Control ownerControl)
        {
            DXPopupMenu mainMenu = CreateCxtMenu();
            // ShowMenu will create menu if it is still skeleton.
            DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(mainMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu mainMenu = new DXPopupMenu();
            //processing of context menu commands....
            var app = _project.App as AboveApp;
            var images = app.Guis.ContextMenuImgList.Images;

            var mgr = app.Localizer;
            // menu items
            var enabled = true;
            // EntityType.None disables the create item whatever the user's permissions; the find
            // item has no enabled condition of its own.
            if (_type == EntityType.None) enabled = false;
            var locm = mgr.GetMenu(LocalizationPackage.MenuStrings.CreateSharedFromDevice);
            mainMenu.Items.Add(new DXMenuItem(locm.Caption, CreateShared_Click, images[4]) { Enabled = enabled && app.EnabledByAuth("Edit Drawing", false) });
            locm = mgr.GetMenu(LocalizationPackage.MenuStrings.FindSharedDevice);
            mainMenu.Items.Add(new DXMenuItem(locm.Caption, FindShared_Click, images[5]));

            // disable menu items if the document is read only.
            var dict = new Dictionary<int, bool>();
            dict.Add(1, true);       // sharedmenu
            CircuitDesignPresentor.Util.GUIUtil.UnableCxtMenusWhenReadOnly(app, mainMenu, dict);

            return mainMenu;
        }

        private void CreateShared_Click(object sender, EventArgs e)
        {
            var design = _project.ActiveDesign;
            if (design == null) return;

            // The RepeatFactory fields are set just before the command runs. Both steps are
            // skipped when there is no active design.
            _project.App.RepeatFactory.repeatType = RepeatType.SharedID;
            _project.App.RepeatFactory.entityId = _entityId;

            var cmd = new CreateSharedCmd(design, _entityId);
            cmd.Run();
        }

        private void FindShared_Click(object sender, EventArgs e)
        {
            var design = _project.ActiveDesign;
            if (design == null) return;

            var app = _project.App as AboveApp;
            // The find command is given the app's find dock panel along with the design and entity
            // id.
            var cmd = new FindSharedCmd(design, app.Guis.FindDockPanel, _entityId);
            cmd.Run();
        }
    }
}
