/*
 * Builds and shows the canvas right-click menu with Paste, Save Diagram, Edit Diagram, DXF import
 * and Property items, each wired to a handler that forwards to the application. Building the menu
 * reads localized captions and images from the application's GUI resources. The handlers look up
 * the active design or the concrete application object at click time, and do nothing when it is
 * missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using Localization;
using LocalizationPackage;
using ProjectSystem.Define;
using ProjectSystem.Util;

namespace ProjectSystem.ContextMenuController
{
    /// <summary>
    /// This class implements the ICxtMenuController interface to
    /// create and manage a context menu in the canvas.
    /// </summary>
    internal class CanvasCxtMenuController : ICxtMenuController
    {
        #region fields

        private readonly IApp _app;

        #endregion fields

        #region constructors

        public CanvasCxtMenuController(IApp app)
        {
            _app = app;
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Shows nothing unless the user's permission map has an "Edit Drawing" key. The menu is
        /// built fresh on each call and popped up at the given location on the owner control.
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            if (!_app.AuthMgr.AuthPermissions.ContainsKey("Edit Drawing"))
                return;

            DXPopupMenu cxtMenu = CreateCxtMenu();
            if (cxtMenu == null) return;

            MenuManagerHelper.ShowMenu(cxtMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            MenuLocalizer localizer = _app.Localizer;
            string caption = localizer.GetCaption(MenuStrings.Menu_ContextMenu_Paste);
            AppGuis guis = Guis();
            Image img = guis.GetImage(ImageCollectionIdxKeys.ContextMenu, 22);
            DXPopupMenu contextMenu = new DXPopupMenu();
            contextMenu.Items.Add(
                new DXMenuItem(caption, Paste_Click, img)
                {
                    Shortcut = Shortcut.CtrlV
                }
                );

            ICircuitDesign design = _app.ActiveDesign;
            // Save is enabled only when the design has an undoable action in its history or is
            // flagged dirty for saving.
            bool saveDiagramMenuEnable = design.ActionManager.CanUndo || design.EnableSaveDirty;
            caption = localizer.GetCaption(MenuStrings.Menu_ContextMenu_SaveDiagram);
            img = guis.GetImage(ImageCollectionIdxKeys.DiagramNode, 1);
            contextMenu.Items.Add(new DXMenuItem(caption, SaveDiagram_Click, img)
            {
                Enabled = saveDiagramMenuEnable,
                BeginGroup = true,
                Shortcut = Shortcut.CtrlS,
            });

            caption = localizer.GetCaption(MenuStrings.Menu_ContextMenu_EditDiagram);
            img = guis.GetImage(ImageCollectionIdxKeys.DiagramNode, 2);
            contextMenu.Items.Add(new DXMenuItem(caption, EditDesign_Click, img));

            // DXF Import
            caption = localizer.GetCaption(MenuStrings.Menu_File_ImportFromDxf);
            img = guis.GetImage(ImageCollectionIdxKeys.DiagramNode, 7);
            contextMenu.Items.Add(new DXMenuItem(caption, Import_Click, img));


            // Property
            caption = localizer.GetCaption(MenuStrings.Menu_ContextMenu_Property);
            img = guis.GetImage(ImageCollectionIdxKeys.ContextMenu, 6);
            contextMenu.Items.Add(new DXMenuItem(caption, Property_Click, img)
            {
                BeginGroup = true,
            });

            return contextMenu;
        }

        /// <summary>
        /// Returns the application's GUI resources only when the app is the concrete AboveApp type,
        /// otherwise null.
        /// </summary>
        private AppGuis Guis()
        {
            var app = _app as AboveApp;
            if (app == null) return null;
            return app.Guis;
        }

        #endregion methods

        #region event handlers

        /// <summary>
        /// Paste and DXF import both go through the edit command set, which is reached through
        /// AboveApp; with any other IApp the click is ignored.
        /// </summary>
        private void Paste_Click(object sender, EventArgs e)
        {
            var app = _app as AboveApp;
            if (app == null) return;

            app.EditCmds.Paste();
        }

        private void SaveDiagram_Click(object sender, EventArgs e)
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return;

            _app.SaveDiagram(design, false, false);
        }

        /// <summary>
        /// Editing adds a module-specific check: the edit-drawing permission for the active module
        /// is tested through EnabledByAuth before the design is opened for editing by its id.
        /// </summary>
        private void EditDesign_Click(object sender, EventArgs e)
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return;

            string app = AccessConfigService.AccessConfiguration.ActiveModule;
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(app), true))
                return;

            _app.EditDesign(design.Id);
        }


        private void Import_Click(object sender, EventArgs e)
        {
            var app = _app as AboveApp;
            if (app == null) return;

            app.EditCmds.ImportDxf();
        }

        /// <summary>
        /// Property handling is shared with the other context menus through ContextMenuHelper.
        /// </summary>
        private void Property_Click(object sender, EventArgs e)
        {
            ContextMenuHelper.PropertyPanelControl(_app);
        }

        #endregion event handlers
    }
}
