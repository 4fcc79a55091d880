/*
 * Keeps references to the main window's controls in one object so other code can reach them: the
 * ribbon, dock panels, trees, project panels, image collections, text boxes and status bar items.
 * Nearly every member is a plain get/set pair with no checks, so each value stays null until a
 * caller assigns it. Two computed properties, ConnectorFrm and MainPropertyFrm, search the child
 * controls of the connector and properties dock panels depth-first and return the first control of
 * the wanted type. GetImage maps an enum key to one of six image collections by position and
 * returns one image, or null when either index is too large.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using Digitalis.GUI.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using Define = ProjectSystem.Define;


namespace ProjectSystem
{
    /// <summary>
    /// No constructor is declared, so every field, the four dictionaries included, starts null and
    /// stays null until it is set through its property.
    /// </summary>
    public class AppGuis
    {
        private Control _containerObjectTree;
        private Control _intContainerShareTree;
        private RibbonControl _ribbon;
        private TabbedView _tabView;

        private UI.ToolTipContent _toolTipContent;
        private InteractiveToolTip _toolTip;

        private DockPanel _dockPanelProperties;
        private DockPanel _dockPanelDrc;
        private DockPanel _dockPanelFind;
        private DockPanel _dockPanelConnector;
        private NavBarControl _outlookBar;
        private XtraTabControl _outputTabControl;
        private PnlLogicProjectMain _intProjectPanel;
        private PnlMfgProjectMain _intMfgProjectPanel;
        private PanelUI.ProjectMgr.PnlUnitRequest _intRequestPanel;
        private PanelUI.ProjectMgr.PnlHarnessCode _intHarnessCodePanel;
        private PanelUI.ProjectMgr.PnlOption _optionPanel;
        private PanelUI.ProjectMgr.PnlSymbol _intSymbolPanel;
        private PanelUI.ProjectMgr.PnlConnectorData _intConnectorDataPanel;
        private PanelUI.ProjectMgr.PnlWireData _intWireDataPanel;
        private PanelUI.ProjectMgr.PnlPartNumberData _intPartNumberDataPanel;
        private PanelUI.ProjectMgr.PnlItemData _intItemDataPanel;
        /// <summary>
        /// ProjectTree and SymbolTree are DevExpress TreeList controls, while DesignTree below is a
        /// plain WinForms TreeView, so code that walks nodes must use the matching API for each.
        /// </summary>
        private TreeList _projectTreeView;
        private TreeList _symbolTreeView;
        private TreeView _designTreeView;
        /// <summary>
        /// A WinForms ImageList, unlike the ImageCollection fields after it; GetImage does not
        /// include it, so project tree node images must be read from this property directly.
        /// </summary>
        private ImageList _treeNodeImgList;
        private ImageCollection _projectNodeImgList;
        private ImageCollection _folderNodeImgList;
        private ImageCollection _diagramNodeImgList;
        private ImageCollection _objectTreeImgList;
        private ImageCollection _shareTreeImgList;
        private ImageCollection _contextMenuImgList;
        private MemoEdit _outputTxtBox;
        private TextBox _dbgTxtBox;
        private TextBox _historyTxtBox;
        private MenuGuis _menus;
        private NotifyIcon _notification;

        private BarStaticItem _statusBar;
        private BarStaticItem _languageBar;
        private BarStaticItem _coordinateBar;
        private BarStaticItem _gridBar;
        private BarStaticItem _viewGridBar;
        private BarButtonItem _loginButton;

        /// <summary>
        /// Keyed by string and holding dock panels; the property returns this dictionary itself, so
        /// callers add, remove and look up entries on the shared instance.
        /// </summary>
        private Dictionary<string, DockPanel> barCheckNameToDockPanels;
        private Dictionary<string, BarCheckItem> barCheckItems;
        private Dictionary<int, BarCheckItem> barCheckSnaps;
        /// <summary>
        /// Keyed by a backstage tab index and holding the panel control for that tab; like the
        /// other dictionaries it is exposed as the same instance, not a copy.
        /// </summary>
        private Dictionary<int, PanelControl> _backstageTabToPanelCtrls;
        private BackstageViewControl _backStageControl;
        

        public Control ObjectTreeContainer
        {
            get { return _containerObjectTree; }
            set { _containerObjectTree = value; }
        }

        public Control ShareTreeContainer
        {
            get { return _intContainerShareTree; }
            set { _intContainerShareTree = value; }
        }

        public RibbonControl Ribbon
        {
            get { return _ribbon; }
            set { _ribbon = value; }
        }

        public TabbedView TabView
        {
            get { return _tabView; }
            set { _tabView = value; }
        }

        public UI.ToolTipContent ToolTipContent
        {
            get { return _toolTipContent; }
            set { _toolTipContent = value; }
        }

        public InteractiveToolTip ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; }
        }

        public DockPanel PropertiesDockPanel
        {
            get { return _dockPanelProperties; }
            set { _dockPanelProperties = value; }
        }

        public DockPanel DrcDockPanel
        {
            get { return _dockPanelDrc; }
            set { _dockPanelDrc = value; }
        }

        public DockPanel FindDockPanel
        {
            get { return _dockPanelFind; }
            set { _dockPanelFind = value; }
        }

        public DockPanel ConnectorDockPanel
        {
            get { return _dockPanelConnector; }
            set { _dockPanelConnector = value; }
        }

        public NavBarControl ProjectNavBar
        {
            get { return _outlookBar; }
            set { _outlookBar = value; }
        }

        public XtraTabControl OutputTabControl
        {
            get { return _outputTabControl; }
            set { _outputTabControl = value; }
        }

        public PnlLogicProjectMain ProjectPanel
        {
            get { return _intProjectPanel; }
            set { _intProjectPanel = value; }
        }

        public PnlMfgProjectMain MfgProjectPanel
        {
            get { return _intMfgProjectPanel; }
            set { _intMfgProjectPanel = value; }
        }

        public PanelUI.ProjectMgr.PnlUnitRequest RequestPanel
        {
            get { return _intRequestPanel; }
            set { _intRequestPanel = value; }
        }

        public PanelUI.ProjectMgr.PnlHarnessCode HarnessCodePanel
        {
            get { return _intHarnessCodePanel; }
            set { _intHarnessCodePanel = value; }
        }

        public PanelUI.ProjectMgr.PnlOption OptionPanel
        {
            get { return _optionPanel; }
            set { _optionPanel = value; }
        }

        public PanelUI.ProjectMgr.PnlSymbol SymbolPanel
        {
            get { return _intSymbolPanel; }
            set { _intSymbolPanel = value; }
        }

        public PanelUI.ProjectMgr.PnlConnectorData ConnectorDataPanel
        {
            get { return _intConnectorDataPanel; }
            set { _intConnectorDataPanel = value; }
        }

        public PanelUI.ProjectMgr.PnlWireData WireDataPanel
        {
            get { return _intWireDataPanel; }
            set { _intWireDataPanel = value; }
        }

        public PanelUI.ProjectMgr.PnlPartNumberData PartNumberDataPanel
        {
            get { return _intPartNumberDataPanel; }
            set { _intPartNumberDataPanel = value; }
        }

        public PanelUI.ProjectMgr.PnlItemData ItemDataPanel
        {
            get { return _intItemDataPanel; }
            set { _intItemDataPanel = value; }
        }

        // Grafted from the other copy (037_ProjectSystem/src/AppGuis.cs), whose callers use them.
        public DockPanel NewSymboldockPanel { get; set; }
        /// <summary>
        /// These auto-properties have no backing field declared above, but like the rest they start
        /// null and perform no checks on assignment.
        /// </summary>
        public PanelUI.PnlRequestList RequestPanelList { get; set; }
        public PanelUI.ProjectMgr.PnlGroupData GroupDataPanel { get; set; }

        public TreeList ProjectTree
        {
            get { return _projectTreeView; }
            set { _projectTreeView = value; }
        }

        public TreeList SymbolTree
        {
            get { return _symbolTreeView; }
            set { _symbolTreeView = value; }
        }

        public TreeView DesignTree
        {
            get { return _designTreeView; }
            set { _designTreeView = value; }
        }

        public ImageList ProjectTreeNodeImgList
        {
            get { return _treeNodeImgList; }
            set { _treeNodeImgList = value; }
        }

        public ImageCollection ProjectNodeImgList
        {
            get { return _projectNodeImgList; }
            set { _projectNodeImgList = value; }
        }

        public ImageCollection FolderNodeImgList
        {
            get { return _folderNodeImgList; }
            set { _folderNodeImgList = value; }
        }

        public ImageCollection DiagramNodeImgList
        {
            get { return _diagramNodeImgList; }
            set { _diagramNodeImgList = value; }
        }

        public ImageCollection ObjectTreeImgList
        {
            get { return _objectTreeImgList; }
            set { _objectTreeImgList = value; }
        }

        public ImageCollection ShareTreeImgList
        {
            get { return _shareTreeImgList; }
            set { _shareTreeImgList = value; }
        }

        public ImageCollection ContextMenuImgList
        {
            get { return _contextMenuImgList; }
            set { _contextMenuImgList = value; }
        }

        public MemoEdit OutputTxtBox
        {
            get { return _outputTxtBox; }
            set { _outputTxtBox = value; }
        }

        public TextBox DbgTxtBox
        {
            get { return _dbgTxtBox; }
            set { _dbgTxtBox = value; }
        }

        public TextBox HistoryTxtBox
        {
            get { return _historyTxtBox; }
            set { _historyTxtBox = value; }
        }

        public MenuGuis MainMenus
        {
            get { return _menus; }
            set { _menus = value; }
        }

        public NotifyIcon Notification
        {
            get { return _notification; }
            set { _notification = value; }
        }

        public BarStaticItem StatusBar
        {
            get { return _statusBar; }
            set { _statusBar = value; }
        }

        public BarStaticItem LanguageBar
        {
            get { return _languageBar; }
            set { _languageBar = value; }
        }

        public BarStaticItem CoordinateBar
        {
            get { return _coordinateBar; }
            set { _coordinateBar = value; }
        }

        public BarStaticItem GridBar
        {
            get { return _gridBar; }
            set { _gridBar = value; }
        }

        public BarStaticItem ViewGridBar
        {
            get { return _viewGridBar; }
            set { _viewGridBar = value; }
        }

        public BarButtonItem LoginButton
        {
            get { return _loginButton; }
            set { _loginButton = value; }
        }

        /// <summary>
        /// The getter hands out the stored dictionary, and the setter replaces it wholesale, so any
        /// reference a caller kept to the old dictionary stops being seen here.
        /// </summary>
        public Dictionary<string, DockPanel> BarCheckNameToDockPanels
        {
            get { return barCheckNameToDockPanels; }
            set { barCheckNameToDockPanels = value; }
        }

        public Dictionary<string, BarCheckItem> BarCheckItems
        {
            get { return barCheckItems; }
            set { barCheckItems = value; }
        }

        public Dictionary<int, BarCheckItem> BarCheckSnapItems
        {
            get { return barCheckSnaps; }
            set { barCheckSnaps = value; }
        }

        public Dictionary<int, PanelControl> BackStageTabIndexToPanelCtrls
        {
            get { return _backstageTabToPanelCtrls; }
            set { _backstageTabToPanelCtrls = value; }
        }

        public BackstageViewControl BackStageControl
        {
            get { return _backStageControl; }
            set { _backStageControl = value; }
        }

        /// <summary>
        /// Computed on every read and never cached: it walks the connector dock panel's controls
        /// each time, so a grid added or removed later is reflected on the next access.
        /// </summary>
        public CircuitDesignPresentor.Gui.MFG.Component.ConnectorGrid ConnectorFrm
        {
            get
            {
                // Returns null instead of throwing when the connector dock panel has not been
                // assigned yet.
                if (ConnectorDockPanel == null) return null;

                foreach (var subCtl in ConnectorDockPanel.Controls)
                {
                    Control props = subCtl as Control;

                    // Each top-level child is searched in full, itself and its whole subtree,
                    // before the next one is tried, and the first match ends the loop.
                    CircuitDesignPresentor.Gui.MFG.Component.ConnectorGrid frm = FindConnectorFrm(props);
                    if (frm != null) return frm;
                }

                return null;
            }
        }

        /// <summary>
        /// Depth-first search that returns ctl if it is a ConnectorGrid, and otherwise tries each
        /// child in order, first the child itself and then its descendants. For a panel holding
        /// child A, which contains grid G1, followed by child B, which is grid G2, the result is
        /// G1, because A's subtree is finished before B is looked at.
        /// </summary>
        private CircuitDesignPresentor.Gui.MFG.Component.ConnectorGrid FindConnectorFrm(Control ctl)
        {
            // Stops the recursion on a null argument, which also covers an item of the collection
            // that the as-cast could not turn into a Control.
            if (ctl == null) return null;

            CircuitDesignPresentor.Gui.MFG.Component.ConnectorGrid connectorFrm = ctl as CircuitDesignPresentor.Gui.MFG.Component.ConnectorGrid;
            if (connectorFrm != null) return connectorFrm;

            foreach (var subCtl in ctl.Controls)
            {
                CircuitDesignPresentor.Gui.MFG.Component.ConnectorGrid subCntlFrm = subCtl as CircuitDesignPresentor.Gui.MFG.Component.ConnectorGrid;
                if (subCntlFrm != null) return subCntlFrm;

                // Recursion goes as deep as the control nesting, and a subtree with no grid
                // returns null so the loop moves on to the next sibling.
                Control intSubCtl = subCtl as Control;
                CircuitDesignPresentor.Gui.MFG.Component.ConnectorGrid foundFrm = FindConnectorFrm(intSubCtl);
                if (foundFrm != null) return foundFrm;

            }

            // Null means no ConnectorGrid anywhere under ctl, including ctl itself.
            return null;
        }

        /// <summary>
        /// Same search as ConnectorFrm, run over the properties dock panel and looking for a
        /// PnlPropertyMainTab; it is recomputed on each read and returns null when the panel is
        /// unset or holds no such tab.
        /// </summary>
        public CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab MainPropertyFrm
        {
            get
            {
                if (PropertiesDockPanel == null) return null;

                foreach (var subCtl in PropertiesDockPanel.Controls)
                {
                    Control props = subCtl as Control;

                    CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab frm = FindPropertyFrm(props);
                    if (frm != null) return frm;
                }

                return null;
            }
        }

        /// <summary>
        /// Pre-order, depth-first search: ctl itself is checked first, then each child, and each
        /// child's subtree is searched before its next sibling, so the first PnlPropertyMainTab in
        /// that order is returned.
        /// </summary>
        private CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab FindPropertyFrm(Control ctl)
        {
            if (ctl == null) return null;
                
            CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab propFrm = ctl as CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab;
            if(propFrm != null) return propFrm;
            
            foreach(var subCtl in ctl.Controls)
            {
                CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab subCntlFrm = subCtl as CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab;
                if (subCntlFrm != null) return subCntlFrm;

                // A child that is not the wanted type is searched recursively; a null result there
                // lets the loop continue with the next child.
                Control intSubCtl = subCtl as Control;
                CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab foundFrm = FindPropertyFrm(intSubCtl);
                if (foundFrm != null) return foundFrm;

            }

            return null;
        }
        
        /// <summary>
        /// Looks up an image by collection key and position. The enum value is used as a list
        /// index, so a key that casts to 2 selects DiagramNodeImgList and one that casts to 5
        /// selects ContextMenuImgList.
        /// </summary>
        public Image GetImage(Define.ImageCollectionIdxKeys imageCollectionKey, int imageIdx)
        {
            // Rebuilt on every call from the current property values, so reassigning one of these
            // properties takes effect on the next call. The order here must match the numbering of
            // ImageCollectionIdxKeys.
            List<ImageCollection> imageKeys = new List<ImageCollection>()
            {
                ProjectNodeImgList, FolderNodeImgList, DiagramNodeImgList, 
                ObjectTreeImgList, ShareTreeImgList, ContextMenuImgList
            };

            int key = (int)imageCollectionKey;
            // With six entries, a key that casts to 6 or higher returns null instead of throwing.
            if (key >= imageKeys.Count) return null;

            // The selected collection must have been assigned before this call, because its Images
            // is read without a null test.
            Images images = imageKeys[key].Images;
            // An imageIdx equal to or above the image count returns null; for a collection of 10
            // images, index 10 gives null and index 9 gives the last image.
            if (imageIdx >= images.Count) return null;
            
            return images[imageIdx];
        }
    }
}
