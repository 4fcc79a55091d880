/*
 * Shows the context menu for the symbol library project tree, with items chosen by the depth of
 * the node under the mouse. Do shows no menu when the user lacks the "Edit Symbol Library"
 * permission and writes a localized notice to the output instead. The handlers call the IApp
 * symbol-project operations, and new diagrams are created in the root project of the hit node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;


using Localization;
using LocalizationPackage;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;


namespace ProjectSystem.ContextMenuController
{
    class SymbolProjectTreeNodeCxtMenuController : ICxtMenuController
    {
        IApp _app;
        public SymbolProjectTreeNodeCxtMenuController(IApp app)
        {
            _app = app;
        }

        public void Do(Point location, Control ownerControl)
        {
            // Only the key's presence in AuthPermissions is checked, not the value stored with it.
            if (!_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
            {
                string msg = _app.Localizer.GetCaption(MenuStrings.NOT_AUTH_SYMBOL);
                _app.AppendOutputTxt(msg);
                return;
            }
            DXPopupMenu cxtMenu = CreateCxtMenu();
            MenuManagerHelper.ShowMenu(cxtMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu cxtMenu = new DXPopupMenu();
            AppGuis guis = (_app as AboveApp).Guis;
            DevExpress.Utils.ImageCollection imgs = guis.ProjectNodeImgList;
            //以下load symbol menu
            MenuLocalizer menuLoc = _app.Localizer;
            // Uses the node under the mouse (HitNode), not the selected node. No node, or a level
            // of -1, offers only the new-project item.
            TreeListNode selNode = _app.SymbolProjectTree.HitNode;
            int level = _app.SymbolProjectTree.GetLevel(selNode);
            if (selNode == null || level == -1)
            {

                cxtMenu.Items.Add(new DXMenuItem(menuLoc.GetCaption(LocalizationPackage.MenuStrings.NEW_PROJECT_MENU),
                    NewProject_Click, imgs.Images[2]));
                return cxtMenu;
            }
            // Level 0 is a project node and gets edit, delete and add diagram, the last starting a
            // new group.
            if (level.Equals(0))
            {
                cxtMenu.Items.Add(new DXMenuItem(menuLoc.GetCaption(LocalizationPackage.MenuStrings.EDIT_MENU), EditProject_Click, imgs.Images[4]));
                cxtMenu.Items.Add(new DXMenuItem(menuLoc.GetCaption(LocalizationPackage.MenuStrings.DELETE_MENU), DeleteProject_Click, imgs.Images[3]));
                cxtMenu.Items.Add(new DXMenuItem(_app.Localizer.GetCaption(LocalizationPackage.MenuStrings.ADD_DIAGRAM_MENU),
                    NewDesign_Click, imgs.Images[11])
                { //icon_addsheet_16x16               
                    BeginGroup = true
                });
            }
            // Level 1 nodes get folder items plus add diagram. Deeper levels match neither test
            // and return an empty menu.
            if (level.Equals(1))
            {
                cxtMenu.Items.Add(new DXMenuItem(menuLoc.GetCaption(LocalizationPackage.MenuStrings.ADD_FOLDER_MENU),
                    NewFolder_Click, imgs.Images[10]));
                cxtMenu.Items.Add(new DXMenuItem(menuLoc.GetCaption(LocalizationPackage.MenuStrings.EDIT_MENU), EditFolder_Click, imgs.Images[15]));
                cxtMenu.Items.Add(new DXMenuItem(menuLoc.GetCaption(LocalizationPackage.MenuStrings.DELETE_MENU), DeleteFolder_Click, imgs.Images[12]));
                cxtMenu.Items.Add(new DXMenuItem(_app.Localizer.GetCaption(LocalizationPackage.MenuStrings.ADD_DIAGRAM_MENU),
                    NewDesign_Click, imgs.Images[11])
                { //icon_addsheet_16x16                
                    BeginGroup = true
                });
            }
            return cxtMenu;
        }

        private void NewProject_Click(object sender, EventArgs e)
        {
            // The project-level handlers pass no node or id to the app.
            _app.CreateSymbolProject();
        }

        private void DeleteProject_Click(object sender, EventArgs e)
        {
            _app.DeleteSymbolProject();
        }

        private void EditProject_Click(object sender, EventArgs e)
        {
            _app.EditSymbolProject();
        }

        private void NewFolder_Click(object sender, EventArgs e)
        {

        }

        private void DeleteFolder_Click(object sender, EventArgs e)
        {

        }

        private void EditFolder_Click(object sender, EventArgs e)
        {

        }

        private void NewDesign_Click(object sender, EventArgs e)
        {
            // Works for a hit node at any depth. FindTreeNodes.RootNode gives the root for the hit
            // node, and its tree id is passed as the project id, so a level-1 click still creates
            // the diagram in the owning project. With no hit node or no root, nothing is done.
            TreeListNode hitNode = _app.SymbolProjectTree.HitNode;
            if (hitNode == null)
                return;
            TreeListNode r = FindTreeNodes.RootNode(hitNode);
            if (r == null)
                return;
            string pid = _app.SymbolProjectTree.GetId(r);
            _app.CreateSymbolDiagram(pid);
        }
    }
}
