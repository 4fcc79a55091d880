/*
 * Holds references to the main window's ribbon, dock panels, trees, image collections, status
 * items and project panels, so actions elsewhere can reach them through one object. Every member
 * is a settable property filled from outside; the class creates none of them. Only two members add
 * logic. MainPropertyFrm searches the controls under the properties dock panel for a
 * PnlPropertyMainTab. GetImage picks one of six image collections by an enum index and returns one
 * image from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

using Digitalis.GUI.Controls;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPackage.Document;
using ZenbeNex;
using System.Drawing;

namespace ProjectSystem
{
    public class AppGuis
    {

        /// <summary>
        /// TabViewActivator clears these two containers and adds the active design's object tree
        /// and share tree GUIs, so each holds at most the tree it added.
        /// </summary>
        public Control ObjectTreeContainer { get; set; }
        public Control ShareTreeContainer { get; set; }

        public RibbonControl Ribbon { get; set; }

        public TabbedView TabView { get; set; }        

        public UI.ToolTipContent ToolTipContent { get; set; }
        public InteractiveToolTip ToolTip { get; set; }

        //DockPanel
        public DockPanel NewSymboldockPanel { get; set; }
        public DockPanel PropertiesDockPanel { get; set; }
        public DockPanel DrcDockPanel { get; set; }
        public DockPanel FindDockPanel { get; set; }
        public DockPanel ConnectorDockPanel { get; set; }

        public NavBarControl ProjectNavBar { get; set; }
        public XtraTabControl OutputTabControl { get; set; }

        public PnlLogicProjectMain ProjectPanel { get; set; }
        public PnlMfgProjectMain MfgProjectPanel { get; set; }
        public PnlSubProjectMain SubProjectPanel { get; set; }

        public PanelUI.ProjectMgr.PnlRequest RequestPanel { get; set; }
        public PanelUI.PnlRequestList RequestPanelList { get; set; }
        public PanelUI.ProjectMgr.PnlHarnessCode HarnessCodePanel { get; set; }
        public PanelUI.ProjectMgr.PnlOption OptionPanel { get; set; }

        public PanelUI.ProjectMgr.PnlSymbol SymbolPanel { get; set; }
        public PanelUI.ProjectMgr.PnlConnectorData ConnectorDataPanel { get; set; }
        public PanelUI.ProjectMgr.PnlWireData WireDataPanel { get; set; }
        public PanelUI.ProjectMgr.PnlPartNumberData PartNumberDataPanel { get; set; }
        public PanelUI.ProjectMgr.PnlItemData ItemDataPanel { get; set; }
        public PanelUI.ProjectMgr.PnlGroupData GroupDataPanel { get; set; }
        

        public TreeList ProjectTree { get; set; }
        public TreeList SymbolTree { get; set; }
        
        public TreeView DesignTree { get; set; }

        public  ImageList ProjectTreeNodeImgList { get; set; }
        public ImageCollection ProjectNodeImgList { get; set; }
        public ImageCollection FolderNodeImgList { get; set; }
        public ImageCollection DiagramNodeImgList { get; set; }
        public ImageCollection ObjectTreeImgList { get; set; }
        public ImageCollection ShareTreeImgList { get; set; }
        public ImageCollection ContextMenuImgList { get; set; }

        public MemoEdit OutputTxtBox { get; set; }
        public TextBox DbgTxtBox { get; set; }
        public TextBox HistoryTxtBox { get; set; }
               
        public MenuGuis MainMenus { get; set; }

        public NotifyIcon Notification { get; set; }
        public BarStaticItem StatusBar { get; set; }
        public BarStaticItem LanguageBar { get; set; }
        public BarStaticItem CoordinateBar { get; set; }

        public BarStaticItem GridBar { get; set; }
        public BarStaticItem ViewGridBar { get; set; }



        public BarButtonItem LoginButton { get; set; }


        public Dictionary<string, DockPanel> BarCheckNameToDockPanels { get; set; }
        public Dictionary<string, BarCheckItem> BarCheckItems { get; set; }
        /// <summary>
        /// TabViewActivator.SetSnaps reads this map. It skips negative keys, casts each other key
        /// to SnapPointCategory, and adds or removes that snap on the activated CAD according to
        /// the item's Checked state.
        /// </summary>
        public Dictionary<int, BarCheckItem> BarCheckSnapItems { get; set; }
        public Dictionary<int, PanelControl> BackStageTabIndexToPanelCtrls { get; set; }
        public BackstageViewControl BackStageControl { get; set; }

        /// <summary>
        /// Passes each direct child of PropertiesDockPanel to FindPropertyFrm and returns the first
        /// PnlPropertyMainTab found. Returns null when the panel is unset or holds none. The search
        /// runs again on every get.
        /// </summary>
        public PnlPropertyMainTab MainPropertyFrm
        {
            get
            {
                if (PropertiesDockPanel == null) return null;
                foreach (var item in PropertiesDockPanel.Controls)
                {
                    Control pnl = item as Control;
                    PnlPropertyMainTab frm = FindPropertyFrm(pnl);
                    if (frm != null) return frm;
                }

                return null;
            }
        }

        /// <summary>
        /// Pre-order depth-first search. It returns ctl itself if it is the tab; otherwise, for
        /// each child in order, it tests the child and then searches the child's subtree before
        /// moving to the next child. A match deep in an earlier branch therefore wins over a
        /// shallow one in a later branch.
        /// </summary>
        private PnlPropertyMainTab FindPropertyFrm(Control ctl)
        {
            if (ctl == null) return null;
            PnlPropertyMainTab pnl = ctl as PnlPropertyMainTab;
            if (pnl != null) return pnl;
            foreach (var item in ctl.Controls)
            {
                PnlPropertyMainTab frm = item as PnlPropertyMainTab;
                if (frm != null) return frm;
                Control ctl2 = item as Control;
                PnlPropertyMainTab found = FindPropertyFrm(ctl2);
                if (found != null) return found;
            }

            return null;
        }

        public Image GetImage(Define.ImageCollectionIdxKeys imageCollectionKey, int imageIdx)
        {
            // The list order must match the numeric values of Define.ImageCollectionIdxKeys,
            // because the key is cast to int and used as a list index. Key 0 picks
            // ProjectNodeImgList and key 5 picks ContextMenuImgList.
            List<ImageCollection> imgCollections = new List<ImageCollection>
            {
                ProjectNodeImgList, FolderNodeImgList, DiagramNodeImgList,
                ObjectTreeImgList, ShareTreeImgList, ContextMenuImgList
            };

            int iIdx = (int)imageCollectionKey;
            // With six collections, a key that casts to 6 or more returns null. So does an
            // imageIdx at or past the chosen collection's image count; for example, imageIdx 3 in
            // a collection of 3 images gives null.
            if (iIdx >= imgCollections.Count) return null;
            Images imgs = imgCollections[iIdx].Images;
            if (imageIdx >= imgs.Count) return null;

            return imgs[imageIdx];
        }
    }
}
