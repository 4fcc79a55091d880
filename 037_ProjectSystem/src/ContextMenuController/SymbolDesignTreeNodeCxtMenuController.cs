/*
 * Builds and shows the right-click menu for nodes in the symbol project tree. CreateCxtMenu reads
 * the node under the cursor and returns null when there is none or it has no root, in which case
 * Do shows nothing. A level-1 node gets folder items plus a new-diagram item, and a level-2 node
 * gets rename and delete items for a diagram. A node at any other level gives an empty menu, which
 * Do still shows. The handlers pass the action on to the app's symbol-diagram methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using LocalizationPackage;
using DevExpress.XtraTreeList;

namespace ProjectSystem.ContextMenuController
{
    class SymbolDesignTreeNodeCxtMenuController : ICxtMenuController
    {
        readonly IApp _app;

        public SymbolDesignTreeNodeCxtMenuController(IApp app)
        {
            _app = app;
        }

        public void Do(Point location, Control ownerControl)
        {
            DXPopupMenu cxtMenu = CreateCxtMenu();
            if (cxtMenu == null) return;
            MenuManagerHelper.ShowMenu(cxtMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            AppGuis guis = (_app as AboveApp).Guis;
            DevExpress.Utils.ImageCollection imageCollction = guis.ProjectNodeImgList;

            // HitNode is the node under the cursor when the menu was requested, and every level
            // check below depends on it.
            TreeListNode node = _app.SymbolProjectTree.HitNode;
            if (node == null) return null;
            TreeListNode root = FindTreeNodes.RootNode(node);
            if (root == null) return null;
            // Only levels 1 and 2 add items. The two checks are independent, but a node has just
            // one level, so at most one group is added.
            int k = _app.SymbolProjectTree.GetLevel(node);
            DXPopupMenu cxtMenu = new DXPopupMenu();
            if (k.Equals(1))
            {
                cxtMenu.Items.Add(new DXMenuItem(_app.Localizer.GetCaption(MenuStrings.NewFolder), new EventHandler(NewFolder_Click), imageCollction.Images[10]));
                cxtMenu.Items.Add(new DXMenuItem(_app.Localizer.GetCaption(MenuStrings.Rename), new EventHandler(EditFolder_Click), imageCollction.Images[15]));
                cxtMenu.Items.Add(new DXMenuItem(_app.Localizer.GetCaption(MenuStrings.Delete), new EventHandler(DeleteFolder_Click), imageCollction.Images[12]));
                cxtMenu.Items.Add(new DXMenuItem(_app.Localizer.GetCaption(MenuStrings.NewDiagram), new EventHandler(NewDesign_Click), imageCollction.Images[11]));
            }
            if (k.Equals(2))
            {
                cxtMenu.Items.Add(new DXMenuItem(_app.Localizer.GetCaption(MenuStrings.Rename), new EventHandler(EditDesign_Click), imageCollction.Images[14]));
                cxtMenu.Items.Add(new DXMenuItem(_app.Localizer.GetCaption(MenuStrings.Delete), new EventHandler(DeleteDesign_Click), imageCollction.Images[13]));
            }
            return cxtMenu;
        }

        void NewProject_Click(object sender, EventArgs e)
        {
            
        }

        void NewDesign_Click(object sender, EventArgs e)
        {
            
        }

        void NewFolder_Click(object sender, EventArgs e)
        {

        }

        void DeleteFolder_Click(object sender, EventArgs e)
        {
            
        }

        void EditFolder_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Deletes the symbol diagram through the app, without passing the hit node.
        /// </summary>
        void DeleteDesign_Click(object sender, EventArgs e)
        {
            _app.DeleteSymbolDiagram();
        }

        void EditDesign_Click(object sender, EventArgs e)
        {
            _app.EditSymbolDiagram();
        }

        /// <summary>
        /// Diagram id comes from the clicked node and the category from its root node. Export stops
        /// when the node has no root.
        /// </summary>
        void ExportDiagram_Click(object sender, EventArgs e)
        {
            TreeList list = _app.SymbolProjectTree as TreeList;
            TreeListNode node = _app.SymbolProjectTree.HitNode;
            TreeListNode root = _app.SymbolProjectTree.GetRootNode(node);
            if (root == null) return;
            string diagramId = _app.SymbolProjectTree.GetId(node);
            int category = _app.SymbolProjectTree.GetCategory(root);
            _app.ExportSymbolDiagram(diagramId, category);
        }
    }
}
