/*
 * Acts as the application hub of the project system. It holds the GUI container, the command
 * managers, the tree and panel controllers, and a registry of open diagrams (LiveDesigns) keyed by
 * design id. Most public methods build a short-lived action object (creator, loader, saver,
 * deletor, exporter), call its Do or Create, and turn a failure into a localized message box or a
 * line in the output pane. Events from each CAD control are routed through AddEvents to per-event
 * controllers that read and update ActiveDesign. The constructor must run first and
 * InitUiControllers only after Guis and its panels exist, because the controllers are built from
 * those panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;

using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;

using GuiLabs.Undo;

using CircuitDesignPackage;
// using CircuitDesignPackage.Etc; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Report;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Sub;

using ProjectSystem.Action;
using ProjectSystem.Controller;
using ProjectSystem.CommandManager;
// using ProjectSystem.Etc; (no file declares this namespace)
using ProjectSystem.IO;
using ProjectSystem.Util;
using ProjectSystem.UI;

using Localization;
// using Localization.Loc; (no file declares this namespace)
// using Localization.Loc.Pm; (no file declares this namespace)
using LocalizationPackage;

using CommPackage;
using NetDataAccess;
using NetDataPkg;

using Digitalis.GUI.Controls;

// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex;

namespace ProjectSystem
{   
    public partial class AboveApp : IApp
    {
        /// <summary>
        /// The GUI container that almost every UI method reads without a null check. The
        /// parameterless constructor leaves it null, so it must be assigned before
        /// InitUiControllers or any UI call.
        /// </summary>
        public AppGuis                                      Guis { get; set; }
        public Options                                      Options { get; set; }

        /// <summary>
        /// DiagramCommands and most of the managers below are created in the constructor, each with
        /// a back-reference to this instance. GeneralCommands is not assigned there and stays null
        /// until something else sets it.
        /// </summary>
        public CmdPool                                      DiagramCommands { get; set; }
        public CmdPool                                      GeneralCommands { get; set; }
        public ProjectCmdMgr                                ProjectCmds { get; set; }
        public DrawingCmdMgr                                DrawingCmds { get; set; }        
        public PrimitiveDrawingCmdMgr                       PrimitiveDrawingCmds { get; set; }
        public EditCmdMgr                                   EditCmds { get; set; }
        public EditDrawingCmdMgr                            EditDrawingCmds { get; set; }
        public CameraCmdMgr                                 CameraCmds { get; set; }
        public ReportCmdMgr                                 ReportCmds { get; set; }
        public CircuitUtilCmdMgr                            UtilCmds { get; set; }
        public CircuitSharedDrawingMgr                      SharedDrawingCmds { get; set; }
        public SimuationCmdMgr                              SimuationCmd { get; set; }
        public XmlExportCmdMgr                              XmlExportCmd { get; set; }
        public CATIADataInputCmdMgr                         CATIADataInputCmd { get; set; }
        public LibraryHotKeyCmdMgr                          LibraryHotKeyCmdMgr { get; set; }
        public RequestCmdMgr                                RequestCmdMgr { get; set; }
        public AutoArrageWithWireListCmdMgr                 AutoArrageWithWireListCmdMgr { get; set; }
        
        /// <summary>
        /// All of these controllers stay null until InitUiControllers runs.
        /// </summary>
        public LogicProjectTreeController                   ProjectTreeController { get; set; }
        public MfgProjectTreeController                     MfgProjectTreeController { get; set; }
        public SubProjectTreeController                     SubProjectTreeController { get; set; }
        public SymbolProjectTreeController                  ProjectSymbolTreeController { get; set; }
        public SymbolTreeController                         SymbolTreeController { get; set; }
        public WinfDesignTreeController                     ObjectTreeController { get; set; }
        public TabViewController                            TabViewController { get; set; }
        public OptionPanelController                        OptionPnlController { get; set; }

        public RequestController                            RequestController { get; set; }

        public HarnessCodePanelController                   HarnessCodePnlController { get; set; }
        public MainMenuController                           MainMenuController { get; set; }
               
        /// <summary>
        /// Starts as an empty list in the constructor.
        /// </summary>
        public List<IFigure>                                CopiedFigures { get; set; }
        public IProjectAction                               WhenSizeEventTriggeredZoomSelectView { get;  set; }
        /// <summary>
        /// Read by CloseDesignTab: when the last diagram closes, open find forms are closed only
        /// while this flag is true.
        /// </summary>
        public bool                                         SearchFormShowed { get; set; }

        public RibbonMiniToolbar                            MiniToolbarWire { get; set; }

        /// <summary>
        /// Returns the dictionary's live Values view, so designs opened or closed later show up
        /// through the same enumerable.
        /// </summary>
        public IEnumerable<ICircuitDesign>                  DesignCollection {
            get { return LiveDesigns.Values; }
        }
        /// <summary>
        /// Keyed by CAD control id. RemoveEvents drops a control's entry when it is detached.
        /// </summary>
        private Dictionary<string, int>                     SizeEventCountsPerDesign { get; set; }

        /// <summary>
        /// A single mouse-move controller shared by every CAD control. The other CAD events create
        /// a new controller for each event instead.
        /// </summary>
        private MouseMoveController                         _mmc;
        
        private IProjectTree                                _prjTree;
        private ISymbolTree                                 _symTree;
        private ISymbolTree                                 _symPrjTree;

        /// <summary>
        /// A shared buffer for the status-bar text methods. Each method clears it first, so text
        /// from an earlier call never carries over.
        /// </summary>
        private StringBuilder                               _sb;

        public MenuLocalizer                                        Localizer { get; set; }
        public RepeatFactory                                        RepeatFactory { get; set; }        
        public CircuitDesignPackage.Misc.Settings                   Settings { get; set; }        
        public AuthManager                                          AuthMgr { get; set; }
        /// <summary>
        /// Several methods return early or skip work when this is null, such as UpdateToolbarUIs,
        /// ActivateProperty, SaveActiveDiagram and CAD_CommitAfterMouseUpAction.
        /// </summary>
        public ICircuitDesign                                       ActiveDesign { get; set; }  // Live-diagram.
        public ZenbeNex.CadControl                              ActiveCAD { get; set; }
        public ZenbeNex.CadControl                              SymbolCAD { get; set; }
        public ZenbeNex.CadControl                              SymbolMCAD { get; set; }
        public IProject                                             Project { get; set; }
        /// <summary>
        /// The setter also points the tree's App back at this instance. Assigning null therefore
        /// throws a NullReferenceException, because the setter dereferences the value.
        /// </summary>
        public IProjectTree                                         ProjectTree
        {
            get { return _prjTree; }
            set
            {
                _prjTree = value;
                _prjTree.App = this;                
            }
        }
        /// <summary>
        /// Same back-reference rule as ProjectTree: the assigned tree gets App set to this, and
        /// null is not accepted.
        /// </summary>
        public ISymbolTree                                          SymbolProjectTree
        {
            get { return _symPrjTree; }
            set
            {
                _symPrjTree = value;
                _symPrjTree.App = this;
            }
        }
        /// <summary>
        /// Same back-reference rule: the assigned tree gets App set to this, and null is not
        /// accepted.
        /// </summary>
        public ISymbolTree                                          SymbolTree
        {
            get { return _symTree; }
            set
            {
                _symTree = value;
                _symTree.App = this;
            }
        }
        /// <summary>
        /// Open diagrams keyed by design id. ContainsDiagram, GetLiveDesign, ExistActiveDesign,
        /// RelockActiveDiagrams and the save methods all read this map.
        /// </summary>
        public Dictionary<string, ICircuitDesign>                   LiveDesigns { get; set; }               
        public NLog.Logger                                          Logger { get; set; }  
       
        /// <summary>
        /// The keys are font names supplied from outside. RegisterFontFileNames replaces each value
        /// with the file paths FontUtils finds for that font.
        /// </summary>
        public Dictionary<string, List<string>>                     FontNameToFileNames { get; set; }
        public Dictionary<string, string>                           FontFullPathNameToFileNames { get; set; }

        public Dictionary<string, bool>                             RegisteredFonts { get; set; }

        /// <summary>
        /// Keyed by CAD control Name. HideToolTip only acts when the entry for the active control
        /// is true, and it then sets it back to false.
        /// </summary>
        public Dictionary<string, bool>                             ToolTipToggles { get; set; }

        public bool                                                 CloseAllDiagrams { get; set; }
        public bool                                                 DrawMode { get; set; }                
        public bool                                                 DoubleClicked { get; set; }
        public bool                                                 ExcuteNameEditor { get; set; }
        public bool                                                 ExcuteProperty { get; set; }
       
        public bool                                                 CmdShowPropertyPnl { get; set; }
        public bool                                                 PropertySaveMode { get; set; }
        /// <summary>
        /// Starts at -1 in the constructor.
        /// </summary>
        public int                                                  ViewSymbol { get; set; }
        public bool                                                 ViewWireColor { get; set; }
        public bool                                                 EditReinforcementMode { get; set; }
        
        public Control                                              ReportMain { get; set; }

        public LibraryManager                                       LibraryManager { get; set; }
        public bool                                                 UpdateLogicReport { get; set; }

        /// <summary>
        /// Makes RegisterFontFileNames run its lookup only once for each instance.
        /// </summary>
        private bool                                                _registeredFontFiles = false;

        #region Constructor
        /// <summary>
        /// Guis may be null here, as the parameterless constructor shows; everything that touches
        /// Guis is guarded or deferred. Command managers receive this before the controllers exist,
        /// so they must not need the controllers while they are being constructed.
        /// </summary>
        public AboveApp(AppGuis guis)
        {
            Guis = guis;
            Localizer = LocalizerUtil.GetMenuLocalizer();

            Options = new Options();
            
            LiveDesigns = new Dictionary<string, ICircuitDesign>();

            DiagramCommands = new CmdPool(this);
            DrawingCmds = new DrawingCmdMgr(this);
            EditCmds = new EditCmdMgr(this);
            UtilCmds = new CircuitUtilCmdMgr(this);
            SharedDrawingCmds = new CircuitSharedDrawingMgr(this);
            PrimitiveDrawingCmds = new PrimitiveDrawingCmdMgr(this);
            EditDrawingCmds = new EditDrawingCmdMgr(this);
            CameraCmds = new CameraCmdMgr(this);
            ProjectCmds = new ProjectCmdMgr(this); 
            ReportCmds = new ReportCmdMgr(this);


            CopiedFigures = new List<IFigure>();
            FontNameToFileNames = new Dictionary<string, List<string>>();
            FontFullPathNameToFileNames = new Dictionary<string, string>();
            RegisteredFonts = new Dictionary<string, bool>();
             
            SimuationCmd = new SimuationCmdMgr(this);
            XmlExportCmd = new XmlExportCmdMgr(this);
            CATIADataInputCmd = new CATIADataInputCmdMgr(this);
            LibraryHotKeyCmdMgr = new LibraryHotKeyCmdMgr(this);

            RequestCmdMgr = new RequestCmdMgr(this);
            AutoArrageWithWireListCmdMgr = new AutoArrageWithWireListCmdMgr(this);

            /* ToolTip */
            if (Guis != null)
            {
                Guis.ToolTipContent = new ToolTipContent();
                Guis.ToolTipContent.BackColor = Color.Transparent;
                Guis.ToolTip = new InteractiveToolTip();
            }

            ToolTipToggles = new Dictionary<string, bool>();
            SizeEventCountsPerDesign = new Dictionary<string, int>();

            CloseAllDiagrams = false;
            SearchFormShowed = false;

            RepeatFactory = new RepeatFactory();

            Settings = new CircuitDesignPackage.Misc.Settings();

            DrawMode = false;                 
            ViewSymbol = -1;
            UpdateLogicReport = false;




            LibraryManager = new LibraryManager();
                     

            
            // Uses the NLog logger named "CAT".
            Logger = NLog.LogManager.GetLogger("CAT");

            _mmc = new MouseMoveController(this);
            _sb = new StringBuilder();
        }
        /// <summary>
        /// Chains to the main constructor with no GUI. Guis must be assigned before any UI method
        /// or InitUiControllers is used.
        /// </summary>
        public AboveApp() : this(null)
        { }

        /// <summary>
        /// Builds the tree, tab, request, option and harness-code controllers from panels inside
        /// Guis. It needs Guis, ProjectPanel, MfgProjectPanel, SubProjectPanel and the request,
        /// option and harness panels to be non-null, and any of them being null throws.
        /// </summary>
        public void InitUiControllers()
        {
            AppGuis guis = Guis;           

            ProjectTreeController = new LogicProjectTreeController(this, Guis.ProjectPanel.ProjectMainTree);
            MfgProjectTreeController = new MfgProjectTreeController(this, Guis.MfgProjectPanel.MfgProjectMainTree);
            SubProjectTreeController = new SubProjectTreeController(this, Guis.SubProjectPanel.MfgProjectMainTree);
            ProjectSymbolTreeController = new SymbolProjectTreeController(this);
            SymbolTreeController = new SymbolTreeController(this);
          
            TabViewController = new TabViewController(this);
          
            // The request controller receives null as its third argument.
            RequestController = new RequestController(this, guis.RequestPanel, null);
            OptionPnlController = new OptionPanelController(this, guis.OptionPanel);
            HarnessCodePnlController = new HarnessCodePanelController(this, guis.HarnessCodePanel);
          


            // The main menu controller is created last, after every other controller property has
            // been filled.
            MainMenuController = new MainMenuController(this);
        }
        #endregion

        #region Common UI
        /// <summary>
        /// Looks up a named color in the current DevExpress common skin, for example
        /// CommonColors.ControlText as UpdateUIs uses it. It falls back to black when no skin is
        /// available.
        /// </summary>
        public System.Drawing.Color SkinCustomColor(string commonColor)
        {
            Skin skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);

            if (skin != null)
            {
                System.Drawing.Color skinColor = skin.Colors[commonColor];
                return skinColor;
            }
            return Color.Black;
        }

        /// <summary>
        /// Scans the tab view's documents in order and returns the control of the first one whose
        /// Tag equals designId. It returns null when no tab matches.
        /// </summary>
        public Control GetActivatedControl(string designId)
        {
            int count = Guis.TabView.Documents.Count;
            DevExpress.XtraBars.Docking2010.Views.BaseDocumentCollection documents = Guis.TabView.Documents;
            for (int i = 0; i < count; i++)
            {
                if (documents[i].Tag.Equals(designId))
                {                                     
                    return documents[i].Control;
                }
            }
            return null;
        }
        /// <summary>
        /// Wraps the localized word for "diagram" and the name in square brackets. For a name "A1"
        /// it produces "[&lt;Diagram caption&gt;: A1]".
        /// </summary>
        public string DiagramDialogCaption(string diagramName)
        {
            return  "[" + Localizer.GetCaption(MenuStrings.Diagram) + ": " + diagramName + "]";
        }
        #endregion

        #region UI - Tab, ToolTip, Property, GridGui        
        /// <summary>
        /// All activation logic, including what diagramAction means, lives in TabViewActivator.
        /// </summary>
        public bool  ActivateTab(ICircuitDesign icd, DiagramActions diagramAction)
        {
            TabViewActivator activator = new TabViewActivator(this, icd, diagramAction);
            return activator.Do();
        }
       
        /// <summary>
        /// Returns false only for a null control; otherwise the tab view activates the control's
        /// document.
        /// </summary>
        public bool ActivateTab(ZenbeNex.CadControl cadcon)
        {
            if (cadcon == null) return false;
            Guis.TabView.ActivateDocument(cadcon);
            return true;      
        }
        /// <summary>
        /// Rejects a missing backstage control and negative indexes; the upper bound is not checked
        /// here. It returns true even when ShowBackStage finds no ribbon.
        /// </summary>
        public bool ActivateBackStageTab(int idx)
        {
            if (Guis.BackStageControl == null) return false;
            if (idx < 0) return false;
            Guis.BackStageControl.SelectedTabIndex = idx;
            ShowBackStage();
            return true;
        }
        public bool ShowBackStage()
        {
            if (Guis.Ribbon == null) return false;
            Guis.Ribbon.ShowApplicationButtonContentControl();
            return true;
        }
        public bool HideBackStage()
        {
            if (Guis.Ribbon == null) return false;
            Guis.Ribbon.HideApplicationButtonContentControl();
            return true;
        }
        /// <summary>
        /// Returns true only when the active control has a toggle entry that is currently on. In
        /// that case the entry is turned off and the shared tooltip hidden. No active CAD, no
        /// entry, or an entry that is already off all return false.
        /// </summary>
        public bool HideToolTip()
        {
            if (ActiveCAD == null) return false;
            string name = ActiveCAD.Name;
            if (ToolTipToggles.ContainsKey(name))
            {
                bool t2 = ToolTipToggles[name];
                if (t2)
                {
                    ToolTipToggles[name] = false;
                    Guis.ToolTip.Hide();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Hides the panel's content container, not the dock panel itself, and only while the panel
        /// is visible.
        /// </summary>
        public void SetPropertyStatusByComp()
        {
            DockPanel pp = Guis.PropertiesDockPanel;
            if (pp.Visibility == DockVisibility.Visible)
                pp.ControlContainer.Visible = false;
        }
        /// <summary>
        /// Counts only DockVisibility.Visible; auto-hidden or hidden panels return false.
        /// </summary>
        public bool IsVisiblePropertyPanel()
        {
            if (Guis.PropertiesDockPanel.Visibility == DockVisibility.Visible)
                return true;
            return false;
        }
        /// <summary>
        /// True when a click in the given diagram should refresh the property panel: there is a
        /// diagram and the panel is showing.
        /// </summary>
        public bool GetPropertyStatus(ICircuitDesign icd)
        {
            if (icd == null) return false;
            return IsVisiblePropertyPanel();
        }
        /// <summary>
        /// Hides the panel's first child control when the panel is visible and has one, leaving the
        /// panel frame in place.
        /// </summary>
        public void ClearPropertyPanel()
        {
            DockPanel pp = Guis.PropertiesDockPanel;
            if (pp.Visibility == DockVisibility.Visible)
            {
                if (pp.Controls.Count > 0)
                    pp.Controls[0].Visible = false;
            }          
        }
        public void ActivateLogin()
        {
            if (Guis.LoginButton != null)
                Guis.LoginButton.Enabled = true;
        }
        #endregion

        #region UI - CAD, ToolTip, Property
        /// <summary>
        /// Collects the ids that are not open, without duplicates; every value is 0. For ids [a, b,
        /// a] with b open, the result is {a: 0}.
        /// </summary>
        public Dictionary<string, int> UnOpenedDiagramIds(IEnumerable<string> ids)
        {
            Dictionary<string, int> unopened = new Dictionary<string, int>();
            foreach (string id in ids)
            {
                if (!LiveDesigns.ContainsKey(id) && !unopened.ContainsKey(id))
                    unopened.Add(id, 0);
            } 
            return unopened;
        }

        /// <summary>
        /// Pushes Options.CursorStyle to the presentor of every live design, each of which is
        /// expected to be a CadControl. Only the active control is re-rendered.
        /// </summary>
        public void RefreshCrossHair()
        {
            ZenbeNex.CadControl active = ActiveCAD;
            if (active == null) return;
            CrossHairStyle style = Options.CursorStyle;
            foreach (ICircuitDesign icd in LiveDesigns.Values)
            {
                ZenbeNex.CadControl cc = icd.Presentor as ZenbeNex.CadControl;
                cc.CrossHairStyle = style;
            }
            active.CrossHairStyle = style;
            active.RenderAll(false);
        }
        #endregion

        #region Actions        
        /// <summary>
        /// The creator receives the parent node id and tree level; folder rules are all in
        /// FolderCreator.
        /// </summary>
        public bool CreateFolder(string parentId, int nodeLevel)
        {
            FolderCreator creator = new FolderCreator(this, parentId, nodeLevel);
            return creator.Do();
        }
        public bool EditFolder(string id)
        {
            FolderEditor editor = new FolderEditor(this, id);
            return editor.Do();
        }
        /// <summary>
        /// On failure it shows the localized "can't delete" error before returning false.
        /// </summary>
        public bool DeleteFolder(string id)
        {
            FolderDeletor deletor = new FolderDeletor(this, id);
            bool done = deletor.Do();
            if (!done)
            {
                string msg = Localizer.GetCaption(MenuStrings.CantDelete);
                string caption = Localizer.GetCaption(MenuStrings.FrmError);
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return done;
        }
        /// <summary>
        /// The three symbol-project methods below each hand the whole job to their action object.
        /// </summary>
        public bool CreateSymbolProject()
        {
            SymbolProjectCreator creator = new SymbolProjectCreator(this);
            return creator.Do();
        }
        public bool DeleteSymbolProject()
        {
            SymbolProjectDeletor deletor = new SymbolProjectDeletor(this);
            return deletor.Do();
        }
        public bool EditSymbolProject()
        {
            SymbolProjectEditor editor = new SymbolProjectEditor(this);
            return editor.Do();
        }
        /// <summary>
        /// The diagram is created under the root of the hit node. Nothing is created when there is
        /// no symbol tree or hit node, when the hit node is itself a design, or when no root is
        /// found. True means the checks passed: a null from Create still returns true and only
        /// skips menu activation.
        /// </summary>
        public bool CreateSymbolDiagram()
        {
            if (SymbolProjectTree == null) return false;
            TreeListNode hitNode = SymbolProjectTree.HitNode;
            if (hitNode == null) return false;

            int cateroty = SymbolProjectTree.GetCategory(hitNode);
            if (cateroty == (int)CVImageIndex.Design) return false;

            TreeListNode root = SymbolProjectTree.GetRootNode(hitNode);
            if (root == null) return false;
            string rootNodeId = SymbolProjectTree.GetId(root);

            NewSymbolDiagramCreator creator = new NewSymbolDiagramCreator(this, rootNodeId);
            ICircuitDesign icd = creator.Create();
            if (icd != null)
            {
                Guis.MainMenus.Activate();
            }
            return true;
        }
       
        /// <summary>
        /// Skips the tree checks and creates directly under the given parent id. It returns the new
        /// design, or null on failure.
        /// </summary>
        public ICircuitDesign CreateSymbolDiagram(string parentnodeId)
        {
            NewSymbolDiagramCreator creator = new NewSymbolDiagramCreator(this, parentnodeId);
            ICircuitDesign icd = creator.Create();
            if (icd != null)
            {
                Guis.MainMenus.Activate();
            }
            return icd;
        }       
        /// <summary>
        /// A failed load shows an error and returns false; main menus are activated only after a
        /// successful load.
        /// </summary>
        public bool LoadSymbolDiagram(string diagramId)
        {
            SymbolDiagramLoader<SymbolDocument> loader = new SymbolDiagramLoader<SymbolDocument>(this, diagramId);
            if (!loader.Do())
            {
                string msg = Localizer.GetCaption(MenuStrings.CannotLoad);
                string caption = Localizer.GetCaption(MenuStrings.CantLoad);
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Guis.MainMenus.Activate();        
            return true;

        }
        /// <summary>
        /// Deletion runs through a history object. On failure the user sees a lock error. If the
        /// history also recorded a Fault, the fault is serialized to JSON bytes and written to a
        /// file named from the fault id with the ".ddsff" extension; FileMode.Create overwrites a
        /// file of the same name.
        /// </summary>
        public bool DeleteSymbolDiagram(string symbolCatg, string symbolId)
        {
            SymbolDiagramDeletedHistory history = new SymbolDiagramDeletedHistory(this, symbolCatg, symbolId);
            bool done = history.Do();
            if (!done)
            {
                string msgError = Localizer.GetCaption(MenuStrings.CantLockDiagram);
                string caption = Localizer.GetCaption(MenuStrings.FrmError);
                XtraMessageBox.Show(msgError, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (!done && history.Fault != null)
            {
                string name = Localizer.GetCaption(MenuStrings.Fault);
                byte[] arr = CircuitDesignPresentor.IO.IOHelper.SzJsonAndToBytes(this, history.Fault, name);
                if (arr != null)
                {
                    string file = CircuitDesignPresentor.IO.IOHelper.FaultFileName(history.Fault.Id, ".ddsff");
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                    {
                        fs.Write(arr, 0, arr.Length);
                    }
                }
            }
            return done;
        }
        public bool ExportSymbolDiagram(string symbolId, int category)
        {
            return true;
        }
        public bool EditSymbolDiagram()
        {
            // Passes a null design id to the editor.
            SymbolDiagramEditor editor = new SymbolDiagramEditor(this, null);
            return editor.Do();
        }
        /// <summary>
        /// The parameterless overload hands the whole job to SymbolDiagramDeletor, with no lock
        /// check or fault file.
        /// </summary>
        public bool DeleteSymbolDiagram()
        {
            SymbolDiagramDeletor deletor = new SymbolDiagramDeletor(this);
            return deletor.Do();
        }
        public bool CreateProject()
        {
            ProjectCreator creator = new ProjectCreator(this);
            return creator.Do();
        }
        /// <summary>
        /// The opener is chosen by the active module: Logic uses the logic opener, Sub the sub
        /// opener, and every other module the manufacturing opener. The recent-project list is
        /// updated only after a successful open.
        /// </summary>
        public bool OpenProject()
        {
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            IProjectAction opener = null;
            if (module.Equals(Apps.Logic.ToString()))
            {
                opener = new ProjectOpenerLogic(this);
            }
            else if (module.Equals(Apps.Sub.ToString()))
            {
                opener = new ProjectOpenerSub(this);
            }
            else
            {
                opener = new ProjectOpenerMfg(this);
            }
            bool yes = opener.Do();
            if (yes)
            {
                NetObjUtil.UpdateOpenProjectList(this, AccessConfigService.AccessConfiguration.ActiveModule);
            }
            
            // The selection is read whatever the outcome, but the toolbar is only changed when the
            // open succeeded and the selected node is at level 0.
            string selectedOpenProject = ProjectTree.SelectedId;
            int selectedOpenProjectLevel = ProjectTree.SelectedLevel;
            if (yes && !string.IsNullOrEmpty(selectedOpenProject) && (selectedOpenProjectLevel == 0))
            {
                //프로젝트 선택으로 되어있어서 생성할 수 없으므로 Open시에는 생성가능하도록 Enable 시킴.
                if (module.Equals(Apps.Logic.ToString()))
                    ProjectTreeController.UpdateProjectPanelToolbarMenus(0, true);
                else if (module.Equals(Apps.Sub.ToString()))
                    SubProjectTreeController.UpdateProjectPanelToolbarMenus(0, true);
                else
                    MfgProjectTreeController.UpdateProjectPanelToolbarMenus(0, true);
            }
            return yes;
        }
        /// <summary>
        /// On success it always refreshes the logic project tree controller's menus, whatever
        /// module is active.
        /// </summary>
        public bool UnloadProject(string projectId)
        {
            ProjectUnloader unloader = new ProjectUnloader(this, projectId);
            bool yes = unloader.Do();
            if (yes)
            {
                ProjectTreeController.RefreshPanelMenus(true);
            }
            return yes;
        }        
        
        /// <summary>
        /// CopyProject and RevisionProject differ only in the third constructor argument: false
        /// here, true for a revision.
        /// </summary>
        public bool CopyProject(string projectId)
        {
            ProjectCopier copier = new ProjectCopier(this, projectId, false);
            return copier.Do();
        }
        public bool EditProject(string projectId)
        {
            ProjectEditor editor = new ProjectEditor(this, projectId, true);
            return editor.Do();
        }

        /// <summary>
        /// In the Logic module, only Admin or SuperAdmin roles may delete projects. Other modules
        /// skip this role check.
        /// </summary>
        public bool DeleteProject(string projectId)
        {
            // The current user's record is read from the "auth" database to get the role used by
            // the check below.
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            string user = AccessConfigService.AccessConfiguration.User;
            SzUser szUser = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.User, user);
            if (activeModule == Apps.Logic.ToString() && (szUser.Role != "Admin" && szUser.Role != "SuperAdmin"))
                return false;

            // The project record is read from the database for the current domain and active
            // module; an unknown id returns false before any prompt.
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            ProjectDB pjdb = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
            if (pjdb == null) return false;                   

            string msg = Localizer.GetCaption(MenuStrings.Delete);
            string caption = Localizer.GetCaption(MenuStrings.DoYouWantToDelete);
                        
            // The dialog title is the quoted project name followed by the localized question, for
            // example "'Alpha'" plus the question text. Any answer but Yes returns false without
            // deleting.
            if (XtraMessageBox.Show(msg, "'" + pjdb.Name + "'" + caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ProjectDeletor deletor = new ProjectDeletor(this, pjdb);
                bool done = deletor.Do();
                if (!done)
                {
                    msg = Localizer.GetCaption(MenuStrings.CannotDeleteProject);
                    caption = Localizer.GetCaption(MenuStrings.CantLoad);
                    XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return done;
            }
            return false;
        }
        /// <summary>
        /// Same copier as CopyProject, with the third argument true.
        /// </summary>
        public bool RevisionProject(string projectId)
        {
            ProjectCopier copier = new ProjectCopier(this, projectId, true);
            return copier.Do();
        }
        /// <summary>
        /// Clears the cached connectivity, usage and diagram managers, reloads the project setting
        /// from the server (kept only when one comes back), and refreshes the tree node. The result
        /// then comes from RefreshProjectSharedTree, which refuses while any open diagram of the
        /// project has undo or redo history.
        /// </summary>
        public bool RefreshProject(string projectId)
        {
            IProject prj = ProjectTree.FindProject(projectId);
            if (prj == null) return false;

            CachedFinder.ClearCvtyAndUsageManagers();
            CachedFinder.ClearDiagramManagers();

            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            bool writelog;
            ProjectSetting setting = NetObjGetter.GetProjectSetting(projectId, out writelog, true, module, true);
            if (setting != null)
                prj.Setting = setting;

            ProjectTree.RefreshProject(projectId);


            return RefreshProjectSharedTree(prj, null);
        }
        /// <summary>
        /// Asks for OK first. Any splash already showing is closed before the repair splash opens.
        /// After the confirmation the result is always true; failures inside Repair are not
        /// reported here.
        /// </summary>
        public bool RepairProject(string projectId)
        {
            
            string msg = Localizer.GetCaption(MenuStrings.ExecRepairing);
            string caption = Localizer.GetCaption(MenuStrings.NowBlur);
            if (XtraMessageBox.Show(msg, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return false;

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlRepairing));

            IProject p = ProjectTree.FindProject(projectId);
            p.Repair(AccessConfigService.AccessConfiguration.ActiveModule); 
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            return true;
        }
        /// <summary>
        /// Refuses while any other user is using the project. ReplaceCombi counts as success both
        /// when nothing needed replacing (None) and when data was replaced; any other error code is
        /// written to the output pane.
        /// </summary>
        public bool ReplaceOption(string projectId)
        {
            MenuLocalizer localizer = Localizer;
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            ProjectDB pjDB = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
            if (pjDB == null) return false;

            Dictionary<string, SzLock> usedUsers = new Dictionary<string, SzLock>();

            string title = localizer.GetCaption(MenuStrings.ExistUsers);
            string msgCaption = localizer.GetCaption(MenuStrings.Notice);
            if (!NetObjBool.OnlyUsedProjectThisUser(projectId, AccessConfigService.AccessConfiguration.ActiveModule, new List<string>(), out usedUsers, pjDB))
            {
                XtraMessageBox.Show(title, msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                
                return false;
            }
            
            CircuitDesignPresentor.Util.OptionReplacer replacer = new CircuitDesignPresentor.Util.OptionReplacer(this, pjDB);
            ErrorCodes e = replacer.ReplaceCombi();
            if (e != ErrorCodes.None && e != ErrorCodes.DataReplacingHappended)
            {
                AppendOutputTxt(MenuStrings.ProcessingFaild);
                return false;
            }
            return true;
        }
        public bool ExportProject(string projectId, bool json)
        {
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, module);
            ProjectDB pjDB = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
            if (pjDB == null) return false;

            // Every design stored under the project is checked against the project's DesignIds
            // map, and missing ids are added to the in-memory record before export.
            Dictionary<string, DesignDB> dgnDBs = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, projectId, "DesignDB");
            
            
            foreach (DesignDB drawing in dgnDBs.Values)
            {
                if (!pjDB.DesignIds.ContainsKey(drawing.Id))
                {
                    pjDB.AddDesign(drawing.Id);
                }
            }
            
            string caption = Localizer.GetCaption(MenuStrings.ExistOpenedDrawings);
            string msgCaption = Localizer.GetCaption(MenuStrings.FrmError);
            // Exporting is refused while any diagram of this project is open.
            if (ExistActiveDesign(projectId))
            {
                XtraMessageBox.Show(caption, msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            DateTime dt = DateTime.Now;
            int yy = dt.Year;
            int month = dt.Month;
            int dd = dt.Day;
            // Month and day are zero-padded to two digits, so month 3 becomes "03" and day 11
            // stays "11". The default file name is the project name, an underscore and year, month
            // and day joined.
            string monthStr = month < 10 ? "0" + month.ToString() : month.ToString();
            string ddStr = dd < 10 ? "0" + dd.ToString() : dd.ToString();

            SaveFileDialog fd = new SaveFileDialog();
            // The flag picks both the extension ("jcpf" instead of "cpf") and the exporter class.
            string ext = "cpf";
            if (json) ext = "jcpf";
            string filter = "(*." + ext + ")|*." + ext;
            fd.Filter = filter;
            fd.DefaultExt = ext;
            fd.FileName = pjDB.Name + "_" + yy.ToString() + monthStr + ddStr;
            if (fd.ShowDialog() != DialogResult.OK)
            {
                fd.Dispose();
                fd = null;
                return false;
            }
            IDataIO pj = null;
            if(json) pj = new CircuitProjectExporterJson(this, pjDB, fd.FileName);
            else pj = new CircuitProjectExporter(this, pjDB, fd.FileName);
            // The export runs inside the modal progress form. The method returns true once that
            // form closes, whatever the export result.
            FrmProjectIO frm = new FrmProjectIO(this, pj, "Exporter");
            frm.Text = caption;
            frm.ShowDialog();
            fd.Dispose();
            fd = null;
            return true;
        }
        /// <summary>
        /// Only .cpf files are offered. The file name without extension is used as the default
        /// project name in FrmProject, which supplies the destination project record.
        /// </summary>
        public bool ImportProject()
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "(*.cpf)|*.cpf";
            fd.DefaultExt = "cpf";
            if (fd.ShowDialog() != DialogResult.OK)
            {
                fd.Dispose();
                fd = null;
                return false;
            }
            string prjName = Path.GetFileNameWithoutExtension(fd.FileName);
            FrmProject prjForm = new FrmProject(prjName);
            // Cancelling the project form returns false without starting the import.
            if (prjForm.ShowDialog() != DialogResult.OK) return false;

            ProjectDB destination = prjForm.GetProject();
            CircuitProjectImporter im = new CircuitProjectImporter(this, destination, fd.FileName);
            FrmProjectIO frm = new FrmProjectIO(this, im, "Importer");
            frm.Text = "Project Importer";
            frm.ShowDialog();
            fd.Dispose();
            fd = null;
            return true;
        }

        /// <summary>
        /// Uses a "zdf" file filter built as "(*.zdf)|*.zdf". The drawing is identified by id; name
        /// is only the default file name.
        /// </summary>
        public bool ExportDrawing(string name, string id)
        {
            SaveFileDialog fd = new SaveFileDialog();
            string type = "zdf";
            string dot = ".";
            string filter = "(*" + dot + type + ")|*" + dot + type;
            fd.Filter = filter;
            fd.DefaultExt = type;
            fd.FileName = name;
            if (fd.ShowDialog() != DialogResult.OK)
            {
                fd.Dispose();
                fd = null;
                return false;
            }

            string caption = Localizer.GetCaption(MenuStrings.Diagram);
            DrawingExporter exporter = new DrawingExporter(this, id, fd.FileName);
            FrmProjectIO frm = new FrmProjectIO(this, exporter, "Exporter");
            frm.Text = caption;
            frm.ShowDialog();
            fd.Dispose();
            fd = null;
            return true;
        }
        /// <summary>
        /// The imported drawing is placed in the given project under parentNodeId; the work runs
        /// inside the modal progress form.
        /// </summary>
        public bool ImportDrawing(string projectId, string parentNodeId)
        {
            OpenFileDialog fd = new OpenFileDialog();
            string type = "zdf";
            string dot = ".";
            string filter = "(*" + dot + type + ")|*" + dot + type;
            fd.Filter = filter;
            fd.DefaultExt = type;
            if (fd.ShowDialog() != DialogResult.OK)
            {
                fd.Dispose();
                fd = null;
                return false;
            }
            DrawingImporter importer = new DrawingImporter(this, projectId, parentNodeId, fd.FileName);
            FrmProjectIO frm = new FrmProjectIO(this, importer, "Importer");
            frm.Text = "Diagram Importer";
            frm.ShowDialog();
            fd.Dispose();
            fd = null;
            return true;
        }
        /// <summary>
        /// projectId may be a project or a diagram id. When it is not a project, it is treated as a
        /// diagram, and the parent node becomes the project. A null id with no project shows a
        /// "select project" warning.
        /// </summary>
        public bool ExportPdfProject(string projectId, bool color)
        {
            IProject prj = ProjectTree.FindProject(projectId);
            string diagramId = string.Empty;
            DesignDB diagram = null;
            if (prj == null && projectId != null)
            {
                diagramId = projectId;
                projectId = ProjectTree.ParentNodeId(projectId);
                prj = ProjectTree.FindProject(projectId);
            }
            else if(prj == null)
            {
                string caption1 = Localizer.GetCaption(MenuStrings.SelectProject);
                string caption2 = Localizer.GetCaption(MenuStrings.Notice);                
                XtraMessageBox.Show(caption1, caption2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (ExistActiveDesign(projectId))
            {
                string caption1 = Localizer.GetCaption(MenuStrings.ExistOpenedDrawings);
                string caption2 = Localizer.GetCaption(MenuStrings.FrmExportPrj);
                XtraMessageBox.Show(caption1, caption2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }


            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            ProjectDB pjdb = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
            // The diagram record is fetched only in the diagram case; for a plain project
            // diagramId stays empty and diagram stays null.
            if(diagramId != string.Empty) diagram = NetObjGetter.FindDocument<DesignDB>(dbName, CollectionNames.Project, diagramId);

            if (pjdb == null) return false;

            SaveDialogWithChkboxControl dlg = new SaveDialogWithChkboxControl(pjdb, diagram);
            dlg.FileDlgFilter = "Pdf files (*.pdf)|*.pdf;";
            dlg.FileDlgDefaultExt = "pdf";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                dlg = null;
                return false;
            }
            string path = dlg.FileDlgFileName;
            // The two radio buttons pass to the exporter whether to print the full area and
            // whether to export only the selected diagram.
            bool printAll = dlg.rbDocumentAll.Checked;
            bool printActive = false;
            printActive = dlg.rbActiveDiagram.Checked ? true : false;

            string ioCaption = Localizer.GetCaption(MenuStrings.FrmExportPrj);
            CircuitProjectPdfExporter exporter = new CircuitProjectPdfExporter(this, pjdb, path, null, null, color);
            exporter.PrintAllArea = printAll;
            exporter.DiagramSelected = printActive;
            exporter.DiagramDesignId = diagramId;
            FrmProjectIO frm = new FrmProjectIO(this, exporter, "Exporter");
            frm.Text = ioCaption;
            frm.ShowDialog();
            dlg.Dispose();
            dlg = null;
            return true;
        }
        
        /// <summary>
        /// Printing is refused for an unknown project or while any of its diagrams are open. The
        /// printer runs in a topmost modal form centered on screen.
        /// </summary>
        public bool PrintProject(string projectId)
        {
            IProject prj = ProjectTree.FindProject(projectId);
            if (prj == null)
            {
                string caption1 = Localizer.GetCaption(MenuStrings.SelectProject);
                string notice = Localizer.GetCaption(MenuStrings.Notice);                
                XtraMessageBox.Show(caption1, notice, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            string caption = Localizer.GetCaption(MenuStrings.ExistOpenedDrawings);
            string caption2 = Localizer.GetCaption(MenuStrings.NowBlur) + " " + Localizer.GetCaption(MenuStrings.Print);          
            if (ExistActiveDesign(projectId))
            {
                XtraMessageBox.Show(caption, caption2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            CircuitProjectPrinter printer = new CircuitProjectPrinter(this, projectId);
            FrmProjectIO pr = new FrmProjectIO(this, printer, "Print");
            pr.Text = caption2;
            pr.TopMost = true;
            pr.StartPosition = FormStartPosition.CenterScreen;
            pr.ShowDialog();

            // After the print form closes, the first backstage panel is shown; its Tag must hold
            // the tab index as an int. The printer's cached CAD controls are then handed to the
            // print command manager. Without backstage panels the method returns false even though
            // the print form already ran.
            Dictionary<int, PanelControl> pnls = Guis.BackStageTabIndexToPanelCtrls;
            if (pnls == null || pnls.Count == 0) return false;

            PanelControl pp = pnls.Values.First();            
            int tabIdx = (int)pp.Tag;         
            ActivateBackStageTab(tabIdx);
            CircuitDesignPresentor.Gui.Print.PrintCmdMgr.Excute(this, pp, printer.CacheCadControls);                    
            return true;   
        }
        /// <summary>
        /// Any splash is closed first, so the message boxes below are not hidden behind it. The
        /// project must exist and have no open diagrams.
        /// </summary>
        public bool Sync(string projectId)
        {   
            IProject prj = ProjectTree.FindProject(projectId);          

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            

            if (prj == null)
            {
                string msg = Localizer.GetCaption(MenuStrings.CheckProject);
                XtraMessageBox.Show(msg);
                return false;
            }
            if (ExistActiveDesign(projectId))
            {
                string msg = Localizer.GetCaption(MenuStrings.ExistOpenedDrawings);
                XtraMessageBox.Show(msg);
                return false;
            }

            // Manufacturing projects are always read from the MFG database, where the MFG module
            // creates them, whatever module is active.
            string database = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
            Dictionary<string, ProjectDB> mfgpjDBs = NetObjGetter.FindDocuments<ProjectDB>(database, CollectionNames.Project, string.Empty, "ProjectDB");
            
            if (mfgpjDBs == null || mfgpjDBs.Count() == 0)
            {
                string msg = Localizer.GetCaption(MenuStrings.CheckMFGProject);                
                XtraMessageBox.Show(msg);
                return false;
            }

            // Only manufacturing projects whose RelationId equals this project id take part. The
            // ids must be unique or ToDictionary throws.
            Dictionary<string, ProjectDB> conjoin = mfgpjDBs.Values.Where(d => d.RelationId == projectId).ToDictionary(d => d.Id);
            if (conjoin.Count == 0)
            {
                string msg = Localizer.GetCaption(MenuStrings.CheckMFGProject);                
                XtraMessageBox.Show("MFG " + msg);
                return false;
            }

            ProjectDB theMFGprj = new ProjectDB();
            // One match is used directly. With several, the MFG opener's LogicConnectionLoadDo
            // picks one, and a null pick aborts.
            if (conjoin.Count() == 1)
            {
                theMFGprj = conjoin.First().Value;
            }            
            else
            {
                ProjectOpenerMfg opener = new ProjectOpenerMfg(this);
                theMFGprj = opener.LogicConnectionLoadDo(conjoin);
                if (theMFGprj == null)
                {
                    string msg = Localizer.GetCaption(MenuStrings.CheckMFGProject);
                    XtraMessageBox.Show("MFG " + msg);
                    return false;
                }
            }

            CircuitDesignPresentor.Etc.LogicMFGSync.Do(this, Localizer, prj, theMFGprj);
            return true;            
        }

        /// <summary>
        /// Same checks as Sync, but it calls the two-argument LogicMFGSync.Do with no manufacturing
        /// project.
        /// </summary>
        public bool LogicSync(string projectId)
        {
            IProject prj = ProjectTree.FindProject(projectId);

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();


            if (prj == null)
            {
                string msg = Localizer.GetCaption(MenuStrings.CheckProject);
                XtraMessageBox.Show(msg);
                return false;
            }
            if (ExistActiveDesign(projectId))
            {
                string msg = Localizer.GetCaption(MenuStrings.ExistOpenedDrawings);
                XtraMessageBox.Show(msg);
                return false;
            }

            CircuitDesignPresentor.Etc.LogicMFGSync.Do(this, prj);
            return true;
        }

        public void GenReportInProject()
        {
            ReportCmds.GenerateReport();
        }
        #endregion

        #region Actions - diagram
        /// <summary>
        /// Returns the new design, or null. Main menus are activated only when a design was
        /// created.
        /// </summary>
        public ICircuitDesign CreateNewDiagram(string projectId, string parentId)
        {
            NewDiagramCreator creator = new NewDiagramCreator(this, projectId, parentId);
            ICircuitDesign icd = creator.Create();
            if (icd != null) Guis.MainMenus.Activate();
            return icd;            
        }
        /// <summary>
        /// Builds a fresh CAD control and empty Design named after the record. Both ids are then
        /// overwritten with the record's id so the design and its control carry the database id. A
        /// null record or a failed creation returns null.
        /// </summary>
        public ICircuitDesign CreateEmptyDiagram(DesignDB dgnDB)
        {            
            if (dgnDB == null) return null;
            ZenbeNex.CadControl cc = new ZenbeNex.CadControl();
            Design emptyDesign = new Design();
            DiagramCreator creator = new DiagramCreator(this, emptyDesign, cc);
            ICircuitDesign icd = creator.Create(dgnDB.Name);
            if (icd == null) return null;
            icd.Id = dgnDB.Id;
            cc.Id = dgnDB.Id;
            return icd;
        }
        /// <summary>
        /// Returns true at the first open diagram whose project id equals projectId. Many
        /// project-wide operations use it to refuse work while drawings are open.
        /// </summary>
        public bool ExistActiveDesign(string projectId)
        {
            bool exist = false;
            foreach (ICircuitDesign icd in LiveDesigns.Values)
            {
                if (projectId.Equals(icd.Project.Id))
                {
                    exist = true;
                    break;
                }
            }
            return exist;
        }
        /// <summary>
        /// The toolbars are refreshed after activation, so they read the newly active diagram's
        /// undo state and current selection. The result is still the activator's.
        /// </summary>
        public bool SetActiveDesign(DevExpress.XtraBars.Docking2010.Views.BaseDocument document)
        {
            DiagramActivator activator = new DiagramActivator(this, string.Empty, document);
            bool yes = activator.Do();
            ICircuitDesign sendDiagram = ActiveDesign;
            UpdateDocumentToolbarUIs(sendDiagram); 
            UpdateToolbarUIs(null);
            return yes;
        }
        /// <summary>
        /// Same as the document overload, but the activator is given the design id and no document.
        /// </summary>
        public bool SetActiveDesign(string designId)
        {
            DiagramActivator activator = new DiagramActivator(this, designId, null);           
            bool yes = activator.Do();
            ICircuitDesign sendDiagram = ActiveDesign;
            UpdateDocumentToolbarUIs(sendDiagram);
            UpdateToolbarUIs(null);
            return yes;
        }
        /// <summary>
        /// No active design means nothing is saved. Otherwise it saves with both close flags false,
        /// so the saving splash is shown.
        /// </summary>
        public void SaveActiveDiagram()
        {
            ICircuitDesign icd = ActiveDesign;
            if (icd == null) return;
            SaveDiagram(icd, false, false);
        }
        /// <summary>
        /// The saving splash is shown only when closeDiagramNonSave is false. A diagram with both
        /// documents runs both savers, and the symbol saver's result wins. One with neither returns
        /// false.
        /// </summary>
        public bool SaveDiagram(ICircuitDesign icd, bool closeDiagramNonSave, bool closingTab)
        {
            bool yes = false;
            ZenbeNex.CadControl cc = icd.Presentor as ZenbeNex.CadControl;

            if(!closeDiagramNonSave)
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlSaving));
            }

            if (icd.CDocument != null)
            {
                DiagramSaver saver = new DiagramSaver(this, icd, closeDiagramNonSave, closingTab);
                yes = saver.Do();
            }
            if (icd.SymDocument != null)
            {
                SymbolDiagramSaver saver = new SymbolDiagramSaver(this, icd, closeDiagramNonSave, false);
                yes = saver.Do();
            }

            if(!closeDiagramNonSave)
                SplashScreenManager.CloseForm(false);
         
            return yes;           
        }
        /// <summary>
        /// Same save sequence as SaveDiagram, with both flags false and no splash.
        /// </summary>
        public bool SaveDiagramFromOtherProcess(ICircuitDesign icd)
        {
            bool yes = false;
            if (icd.CDocument != null)
            {
                DiagramSaver saver = new DiagramSaver(this, icd, false, false);
                yes = saver.Do();
            }
            if (icd.SymDocument != null)
            {
                SymbolDiagramSaver saver = new SymbolDiagramSaver(this, icd, false, false);
                yes = saver.Do();
            }         
            return yes;
        }
        /// <summary>
        /// Ids that are not open are skipped. Each save passes true for the fourth saver argument,
        /// and the results are ignored. With guardUndo the undo history is cleared after saving.
        /// </summary>
        public void SaveDiagramsEnforceably(IEnumerable<string> designIds, bool guardUndo)
        {
            if (designIds == null) return; 
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlSaving));
           
            Dictionary<string, ICircuitDesign> diagramById = LiveDesigns;
            foreach (string designId in designIds)
            {
                if(diagramById.ContainsKey(designId))
                {
                    ICircuitDesign icd = diagramById[designId];
                    if (icd.CDocument != null)
                    {
                        DiagramSaver saver = new DiagramSaver(this, icd, false, true);
                        saver.Do();
                    }
                    if (icd.SymDocument != null)
                    {
                        SymbolDiagramSaver saver = new SymbolDiagramSaver(this, icd, false, true);
                        saver.Do();
                    }  
                    if (guardUndo)
                    {                        
                        icd.ActionManager.Clear();
                    }
                }
            }
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
        }
        /// <summary>
        /// Read-only diagrams are skipped. The first failed save returns false at once; diagrams
        /// saved before it stay saved. When exiting, open ids are grouped per project, for example
        /// d1 and d2 in P1 and d3 in P2 give {P1: [d1, d2], P2: [d3]}, and one before-close message
        /// carries them all.
        /// </summary>
        public bool SaveAllDiagrams(bool exit)
        {
            Dictionary<string, List<string>> map = new Dictionary<string, List<string>>();
            foreach (ICircuitDesign icd in LiveDesigns.Values)
            {
                if (icd.ReadOnly)
                {
                }
                else
                {
                    bool done = SaveDiagram(icd, false, false);
                    if (!done) return false;
                    if (exit)
                    {
                        if (icd.Project != null)
                        {
                            string projectId = icd.Project.Id;
                            if (!map.ContainsKey(projectId)) map.Add(projectId, new List<string>() { icd.Id });
                            else map[projectId].Add(icd.Id);
                        }
                    }
                }
            }
            if (map.Count != 0)
            {
                bool done = false;
                NMCDiagramBeforeClose nmc = new NMCDiagramBeforeClose(map);
                NetObjUtil.Send(nmc, true, out done);
                return done;
            }
            // Also reached when exit is false or no saved diagram had a project.
            return true;
        }
        /// <summary>
        /// Null or empty ids count as not open.
        /// </summary>
        public bool ContainsDiagram(string designId)
        {
            if (string.IsNullOrEmpty(designId)) return false;
            return LiveDesigns.ContainsKey(designId);
        }
        /// <summary>
        /// Prompts for a fresh login with the stored user and password filled in and the user name
        /// and server settings locked. The current AccessDeny and DelayOrDisconnected flags are
        /// kept so they can be restored if the reconnect fails. Cancelling the dialog leaves done
        /// true and returns true without reconnecting.
        /// </summary>
        public bool ReConnectOnMiddleware()
        {
            Dictionary<string, int> network = new Dictionary<string, int>();
            network.Add("NetConnMw", 0);
            network.Add("NetConnAuth", 0);
            CircuitDesignMain.frmLogin login = new CircuitDesignMain.frmLogin()
            {
                ProcessItOuter = true
            };
            login.teUser.Text = AccessConfigService.AccessConfiguration.User;
            login.tePW.Text = AccessConfigService.AccessConfiguration.PW;
            login.teUser.Enabled = false;
            login.btnServerSettings.Enabled = false;

            NetDataAccess.Handshakes result;
            bool done = true;
            bool skipAccessDenyResetNoException = true;
            bool closeSplash = false;

            bool tempAcessDeny = PersistentNetwork.AccessDeny;
            bool tempDelayedOrDisconnected = PersistentNetwork.DelayOrDisconnected;

            DialogResult r = login.ShowDialog();
            if (r == DialogResult.OK)
            {
                // A connecting splash is opened only when none is showing, and closeSplash records
                // that this method owns it and must close it.
                if (SplashScreenManager.Default == null)
                {
                    closeSplash = true;
                    if (SplashScreenManager.Default != null)
                        SplashScreenManager.CloseForm();
                    SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlConnecting));
                }
                
                // The flags are cleared before reconnecting, and both channels "NetConnMw" and
                // "NetConnAuth" are dropped and reopened.
                PersistentNetwork.AccessDeny = false;
                PersistentNetwork.DelayOrDisconnected = false;

                PersistentNetwork.Disconnects();
                PersistentNetwork.Connects(network);

                // Each stage runs only if the previous one succeeded: login handshake, reconnect,
                // then relocking the open diagrams.
                result = NetObjUtil.UserLogin(login.teUser.Text, login.tePW.Text, true);
                done = (result == Handshakes.Ok);
                if(!done)
                {
                    // A failed login turns off the error box below; it is shown only when
                    // reconnecting or relocking fails.
                    skipAccessDenyResetNoException = false;
                }
                if (done)
                {
                    done = PersistentNetwork.Reconnect(network);
                }
                if (done)
                {                    
                    System.Diagnostics.Debug.WriteLine("Re-lock active diagrams");
                    done = RelockActiveDiagrams();
                    if (done)
                    {
                        System.Diagnostics.Debug.WriteLine("Ok Re-lock active diagrams!");
                    }
                }
            }
            if (!done)
            {
                PersistentNetwork.AccessDeny = tempAcessDeny;
                PersistentNetwork.DelayOrDisconnected = tempDelayedOrDisconnected;

                if (skipAccessDenyResetNoException)
                {
                    MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                    string ok = localizer.GetCaption(MenuStrings.NoActiveDiagram);
                    string msgCaption = localizer.GetCaption(MenuStrings.CantLoad);
                    XtraMessageBox.Show(ok, msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (closeSplash)
                SplashScreenManager.CloseForm(false);
            return done;
        }
        /// <summary>
        /// Only diagrams with a circuit document are relocked, so symbol-only diagrams are left
        /// out. With no open diagrams, or none of that kind, it returns true without a server call.
        /// The list of ids actually locked is not used.
        /// </summary>
        public bool RelockActiveDiagrams()
        {
            if (LiveDesigns.Count == 0) return true;
            List<string> designIds = new List<string>();
            foreach (ICircuitDesign icd in LiveDesigns.Values)
            {
                if(icd.CDocument != null)
                {
                    designIds.Add(icd.Id);                    
                }
            }
            if (designIds.Count == 0) return true;

            List<string> locked = new List<string>();
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            Handshakes done = NetObjUtil.LockAll(designIds, module, out locked);
            return done == Handshakes.Ok;        
        }


        /// <summary>
        /// Read-only diagrams need no server message and count as done. A diagram with undo or redo
        /// history sends a sync-before-close message with the relock ids that
        /// NetObjUtil.RelockingIds derives from the project's open ids and this diagram's id.
        /// Otherwise a plain before-close message is sent.
        /// </summary>
        public bool SyncShareBeforeCloseDiagram(ICircuitDesign icd)
        {
            if (icd.ReadOnly)
            {
                System.Diagnostics.Debug.WriteLine("Read only diagram!");
                return true;
            }
            bool done = false; 
            if (icd.ActionManager.CanUndo || icd.ActionManager.CanRedo)
            {
                
                IProject prj = icd.Project;
                string database = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                ProjectDB pjdb = NetObjGetter.FindDocument<ProjectDB>(database, CollectionNames.Project, prj.Id);
                List<string> designIds = new List<string>(prj.LiveDesignIds);
                List<string> relocks = NetObjUtil.RelockingIds(designIds, new List<string>() { icd.Id });
                NMCDiagramSyncBeforeClose nmc = new NMCDiagramSyncBeforeClose(icd, relocks);
                NetObjUtil.Send(nmc, true, out done);
                return done;
            }
            else
            {
                NMCDiagramBeforeClose nmc = new NMCDiagramBeforeClose(icd);
                NetObjUtil.Send(nmc, true, out done);
                return done;
            }        
        }
        public bool DeleteDiagram(string designId)
        {
            string database = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            DesignDB dgndb = NetObjGetter.FindDocument<DesignDB>(database, CollectionNames.Project, designId);
            if (dgndb == null) return false;

            string caption = Localizer.GetCaption(MenuStrings.Delete);
            string caption2 = Localizer.GetCaption(MenuStrings.DoesYouWantToDeleteSheet);
            // The prompt text quotes name and revision, for example "'Sheet1 / A'", followed by
            // the localized question. Answering No returns false.
            if (XtraMessageBox.Show(caption, "'" + dgndb.Name + " / " + dgndb.Revision + "' " + caption2, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            bool denyDelete = false;
            // The lock lookup reports a busy transaction through denyDelete. That case and an
            // existing lock both stop the deletion, so only unlocked diagrams are deleted.
            SzLock szLock = NetObjGetter.FindDocument<SzLock>("auth", CollectionNames.Lock, designId, out denyDelete);            
            if (denyDelete)
            {
                AppendOutputTxt(MenuStrings.OccurTransactionBusy);
                return false;
            }            
            if (szLock != null)
            {
                // LockMsg supplies a pair: the first item becomes the box title and the second its
                // text.
                Lemonade.Pair<string, string> msg = CircuitDesignPresentor.Util.GUIUtil.LockMsg(this, szLock);
                string cap = msg.FirstItem;
                string lockCaption = msg.SecondItem;
                XtraMessageBox.Show(lockCaption, cap, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            DiagramDeletor deletor = new DiagramDeletor(this, dgndb, designId);
            bool done = deletor.Do();
            if (!done)
            {
                caption = Localizer.GetCaption(MenuStrings.CantDeleteDiagram);
                caption2 = Localizer.GetCaption(MenuStrings.FrmError);
                XtraMessageBox.Show(caption, caption2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return done;         
        }
        /// <summary>
        /// The caller's readOnly can only be raised: IsReadOnlyDiagram forces it on when
        /// permissions, the project or an open copy say so.
        /// </summary>
        public bool LoadDesign(string designId, bool readOnly)
        {
            if (IsReadOnlyDiagram(designId)) readOnly = true;
            
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));
            
            DesignLoader loader = new DesignLoader(this, designId, readOnly);
            DiagramLoadResult result = loader.Do();

            //Mfg - Selected connector map update
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
            {
                if (!CircuitDesignPresentor.Helper.MFG.MFGHelper.NodeLengthMap.ContainsKey(designId))
                    CircuitDesignPresentor.Helper.MFG.MFGHelper.NodeLengthMap.Add(designId, new Dictionary<string, double>());

                CircuitDesignPresentor.Helper.MFG.MFGHelper.NodeLengthMap[designId].Clear();
                CircuitDesignPresentor.Helper.MFG.MFGHelper.UpdateMfgMapAndGrid(ActiveDesign, 1, false, false);

                SplashScreenManager.Default.SetWaitFormDescription("Download symbols..");
                List<MFGConnectorData> listconn = (ReportQueries.FindConnectorList<MFGConnectorData>(ActiveDesign) as List<MFGConnectorData>);
                if (listconn.Count > 0) CircuitDesignPresentor.Helper.MFG.MFGHelper.MemCachedSymConnUpdate(listconn);
                SubHelper.ChangeWhpaForConnector(this);
            }
            else if(AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Sub.ToString())
            {
                // In Sub, connector symbols are cached the same way. The current part number is
                // reset to null and the part-number box to "ALL" before the design is changed for
                // work.
                SplashScreenManager.Default.SetWaitFormDescription("Download symbols..");
                List<MFGConnectorData> listconn = (ReportQueries.FindConnectorList<MFGConnectorData>(ActiveDesign) as List<MFGConnectorData>);
                if (listconn.Count > 0) CircuitDesignPresentor.Helper.MFG.MFGHelper.MemCachedSymConnUpdate(listconn);

                SplashScreenManager.Default.SetWaitFormDescription("Change drawing for work..");
                SubHelper.CurrentPartnumber = null;
                CircuitDesignPresentor.Helper.MFG.MFGGuiHelper.Tree_LC_Partnumber.Text = "ALL";
                ChangeDesignForSub changeDesign = new ChangeDesignForSub(this);
            }

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            
            if (result == DiagramLoadResult.Ok)
            {               
                Guis.MainMenus.Activate();                                
                Guis.MainMenus.ActivateRibbons(ActiveDesign);
            }
            else
            {
                // A cancelled load returns false silently; every other failure shows an error.
                if (result != DiagramLoadResult.Cancel)
                {
                    string caption = Localizer.GetCaption(MenuStrings.CannotLoad);
                    string closed = Localizer.GetCaption(MenuStrings.CantLoad);
                    XtraMessageBox.Show(caption, closed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return result == DiagramLoadResult.Ok;
        }        
        /// <summary>
        /// Logic and Mfg use the diagram editor and Symbol the symbol editor; every other module
        /// returns false.
        /// </summary>
        public bool EditDesign(string designId)
        {
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            if (activeModule == Apps.Logic.ToString() || activeModule == Apps.Mfg.ToString())
            {
                DiagramEditor editor = new DiagramEditor(this, designId);
                return editor.Do();
            }
            else if (activeModule == Apps.Symbol.ToString())
            {
                SymbolDiagramEditor editor = new SymbolDiagramEditor(this, designId);
                return editor.Do();
            }
            return false; 
        }

        /// <summary>
        /// Copying diagrams is only allowed in the Mfg module.
        /// </summary>
        public bool CopyDesign(string designId)
        {
            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.Mfg.ToString()) return false;

            DiagramCopier copier = new DiagramCopier(this, designId);
            return copier.Copy();
        }

        /// <summary>
        /// Refuses when the diagram is open here or the lock lookup reports a busy transaction. No
        /// lock counts as success. A lock held by another user who is still logged in is refused. A
        /// lock held by the current user or by a logged-out user is released by sending a
        /// before-close message, and the result is the reply check.
        /// </summary>
        public bool UnlockDiagram(string projectId, string designId, string designName)
        {
            if (string.IsNullOrEmpty(projectId) || string.IsNullOrEmpty(designId)) return false;
            string caption = designName + ": " + Localizer.GetCaption(MenuStrings.Unlock);
            string cap = Localizer.GetCaption(MenuStrings.NowOpened);
            if (ContainsDiagram(designId))
            {
                XtraMessageBox.Show(cap, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            bool error = false;
            SzLock szLock = NetObjGetter.FindDocument<SzLock>("auth", CollectionNames.Lock, designId, out error); 
            if (error)
            {
                cap = Localizer.GetCaption(MenuStrings.OccurTransactionBusy);
                XtraMessageBox.Show(cap, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (szLock == null)
            {
                cap = Localizer.GetCaption(MenuStrings.isAlreadyUnlocked);
                XtraMessageBox.Show(cap, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            string loginUser = AccessConfigService.AccessConfiguration.User;
            if (!loginUser.Equals(szLock.User))
            {
                bool exist = NetObjBool.Logined(szLock.User);
                if (exist)
                {
                    cap = Localizer.GetCaption(MenuStrings.OtherUserIsUsing);
                    string user = Localizer.GetCaption(MenuStrings.Login);
                    cap += Environment.NewLine;
                    cap += user + ":" + szLock.User;
                    XtraMessageBox.Show(cap, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }                
            }
            NMCDiagramBeforeClose creator = new NMCDiagramBeforeClose(projectId, designId);
            NetMessage nm = creator.Create();
            MessageSender sender = new MessageSender(nm);
            NetMessage msg = sender.Send(true);
            bool yes = NetObjBool.ProperMsg(msg, true);
            if (yes)
            {
                cap = Localizer.GetCaption(MenuStrings.UnlockAppliedSuccess);
                XtraMessageBox.Show(cap, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                cap = Localizer.GetCaption(MenuStrings.UnlockAppliedFailed);
                XtraMessageBox.Show(cap, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return yes;
        }
        /// <summary>
        /// With a null id ContainsKey throws ArgumentNullException; FindLiveDesign returns null for
        /// null or empty ids instead.
        /// </summary>
        public ICircuitDesign GetLiveDesign(string designId)
        {            
            if (LiveDesigns.ContainsKey(designId)) return LiveDesigns[designId];
            return null;
        }
        public ICircuitDesign FindLiveDesign(string id)
        {
            if (ContainsDiagram(id)) return LiveDesigns[id];
            return null;
        }
        /// <summary>
        /// Closing the last diagram clears the cached managers and the grid status captions and
        /// deactivates the main menus. It also closes any find form while SearchFormShowed is set.
        /// The result is the closer's dialog result.
        /// </summary>
        public DialogResult CloseDesignTab(DevExpress.XtraBars.Docking2010.Views.BaseDocument doc)
        {
            DesignCloser closer = new DesignCloser(this, doc);
            DialogResult result = closer.Close();
            
            if (LiveDesigns.Count == 0)
            {
                CachedFinder.ClearCvtyAndUsageManagers();
                CachedFinder.ClearDiagramManagers();
                
                ClearGridGuiStatus();
                ClearViewGridGuiStatus();
                Guis.MainMenus.UnActivate();

                for (int i = 0; i < Application.OpenForms.Count; i++)
                {

                    Form frm = Application.OpenForms[i];

                    if(frm.GetType() == typeof(FrmFind))
                    {
                        if (SearchFormShowed) frm.Close();
                    }
                }
            }
            return result;            
        }
        /// <summary>
        /// Null, empty or unknown project ids count as writable.
        /// </summary>
        public bool IsReadOnlyProject(string projectId)
        {
            if (string.IsNullOrEmpty(projectId)) return false;           
            IProject p = ProjectTree.FindProject(projectId);
            if (p == null) return false;            
            return p.ReadOnly;            
        }
        /// <summary>
        /// A diagram is read-only when the user lacks edit-drawing permission for the module
        /// (checked without output text), when its root project is read-only, or when its open copy
        /// is read-only. An unopened diagram in a writable project is writable.
        /// </summary>
        public bool IsReadOnlyDiagram(string designId)
        {
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            if (!EnabledByAuth(CircuitDesignPresentor.Util.AuthUtil.GetEditDrawingAuth(activeModule), false)) return true;

            string projectId = ProjectTree.RootNodeId(designId);
            if (IsReadOnlyProject(projectId)) return true;

            if (LiveDesigns.ContainsKey(designId))
            {
                ICircuitDesign icd = LiveDesigns[designId];
                return icd.ReadOnly;                
            }            
            return false;            
        }
        /// <summary>
        /// With outputText left at its default of true, a denied permission also writes the
        /// localized "not permitted" line to the output pane.
        /// </summary>
        public bool EnabledByAuth(string authStr, bool outputText = true)
        {
            if (AuthMgr.EnabledByAuth(authStr)) return true;
            if (outputText)
            {
                string ms = Localizer.GetCaption(MenuStrings.NotPermitted);
                AppendOutputTxt(ms);
            }
            return false;
        }
        #endregion
        #region Actions - state
        /// <summary>
        /// Ids that are not open are skipped. A diagram that had undo or redo steps gets
        /// EnableSaveDirty set before its history is cleared.
        /// </summary>
        public void ClearUndoHistory(IEnumerable<string> designIds)
        {
            if (designIds == null) return;
            Dictionary<string, ICircuitDesign> diagramById = LiveDesigns;
            foreach (string designId in designIds)
            {
                if (diagramById.ContainsKey(designId))
                {
                    ICircuitDesign icd = diagramById[designId];
                    if (icd.ActionManager.CanUndo || icd.ActionManager.CanRedo)
                        icd.EnableSaveDirty = true;
                    icd.ActionManager.Clear();                    
                }
            }
        }
        /// <summary>
        /// Needs the project to be used only by this user for its open diagram ids. Stored sheets
        /// are sorted with Compares.ByDiagramSequece and renumbered from 1; for example old numbers
        /// 2, 5, 9 become 1, 2, 3.
        /// </summary>
        public bool ReorderSheetNumbers(string projectId)
        {
            if (string.IsNullOrEmpty(projectId)) return false;
            IProject prj = ProjectTree.FindProject(projectId);
            if (prj == null) return false;
            
            List<string> designIds = new List<string>(prj.LiveDesignIds);

            Dictionary<string, SzLock> usedUsers = new Dictionary<string, SzLock>();
            if (!NetObjBool.OnlyUsedProjectThisUser(projectId, AccessConfigService.AccessConfiguration.ActiveModule, designIds, out usedUsers))
            {
                AppendOutputTxt(MenuStrings.NoSheetLocked);
                return false;
            }

            string database = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            Dictionary<string, DesignDB> dgndb = NetObjGetter.FindDocuments<DesignDB>(database, CollectionNames.Project, projectId, "DesignDB");
            // A project with no stored sheets has nothing to renumber and counts as success.
            if (dgndb.Count == 0) return true;

            Dictionary<string, int> oldSeqNumbers = new Dictionary<string, int>();
            foreach (DesignDB dgn in dgndb.Values)
            {
                oldSeqNumbers.Add(dgn.Id, dgn.SequenceNumber);
            }
            List<DesignDB> addDesigns = new List<DesignDB>(dgndb.Values);
            addDesigns.Sort(Compares.ByDiagramSequece);

            int loop = 1;
            foreach (DesignDB dgn in addDesigns)
            {
                dgn.SequenceNumber = loop;
                loop++;
            }

            // When no number changed, nothing is sent. Otherwise every sheet is sent, including
            // unchanged ones, and the tree's sequence column is updated only after the server
            // accepted them.
            int countChange = 0;
            foreach (DesignDB dgn in addDesigns)
            {
                int oldSeqCheck = oldSeqNumbers[dgn.Id];
                int newSeqCheck = dgn.SequenceNumber;
                if (oldSeqCheck == newSeqCheck) { }
                else countChange++;
            }
            if (countChange == 0) return true;

            bool yes = NetObjUtil.SendUpdateContent(database, CollectionNames.Project, addDesigns);
            if (!yes)
            {
                AppendOutputTxt(MenuStrings.CannotUpdateSheetNumbers);
                return false;
            }

            foreach (DesignDB dgn in addDesigns)
            {
                ProjectTree.SetColumnValue(dgn.Id, DevxLogicMainTree.IDX_SEQ, dgn.SequenceNumber);
            }
            return true;
        }
        #endregion
        #region Actions - GUI, messages
        /// <summary>
        /// The fading message is modal, centered over the active CAD control when there is one and
        /// otherwise on screen. Any exception is written to the debug pane instead of propagating.
        /// </summary>
        public void ShowAnimationMsg(string nm)
        {
            ZenbeNex.CadControl cc = ActiveCAD;
            if (cc != null)
            {
                try
                {
                    FadeoutMessage.FadeoutMessageForm f = new FadeoutMessage.FadeoutMessageForm(nm);
                    f.StartPosition = FormStartPosition.CenterParent;
                    f.ShowDialog(cc);
                }
                catch (Exception e)
                {
                    AppendDbgTxt(e.Message);
                }
            }
            else
            {
                try
                {
                    FadeoutMessage.FadeoutMessageForm f = new FadeoutMessage.FadeoutMessageForm(nm);
                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.ShowDialog();
                }
                catch (Exception e)
                {
                    AppendDbgTxt(e.Message);
                }
            }
        }
        /// <summary>
        /// Calls from another thread are sent back to the control's thread by re-invoking this same
        /// method, which then takes the else branch. Text goes to the TextBox that DevxGuiUtil
        /// extracts from the output box, each message followed by a newline.
        /// </summary>
        public void AppendOutputTxt(string nm)
        {            
            if (Guis.OutputTxtBox.InvokeRequired)
            {
                AppendTxtDelegate t = new AppendTxtDelegate(AppendOutputTxt);
                Guis.OutputTxtBox.Invoke(t, nm);
            }
            else
            {
                TextBox utbox = ProjectSystem.Util.DevxGuiUtil.GetTextBox(Guis.OutputTxtBox);
                utbox.AppendText(nm);
                utbox.AppendText(Environment.NewLine);
            }
        }
        /// <summary>
        /// Localizes the menu string and appends it through the string overload.
        /// </summary>
        public void AppendOutputTxt(MenuStrings ms)
        {
            string nm = Localizer.GetCaption(ms);
            AppendOutputTxt(nm);
        }
       
        /// <summary>
        /// Uses the same cross-thread re-invoke pattern as AppendOutputTxt.
        /// </summary>
        public void ClearOutputTxt()
        {
            if (Guis.OutputTxtBox.InvokeRequired)
            {
                ClearTxtDelegate t = new ClearTxtDelegate(ClearOutputTxt);
                Guis.OutputTxtBox.Invoke(t);
            }
            else
            {
                Guis.OutputTxtBox.Text = string.Empty;
            }
        }
        /// <summary>
        /// Same pattern as AppendOutputTxt, but appends directly to the debug box.
        /// </summary>
        public void AppendDbgTxt(string nm)
        {            
            if (Guis.DbgTxtBox.InvokeRequired)
            {
                AppendTxtDelegate t = new AppendTxtDelegate(AppendDbgTxt);
                Guis.DbgTxtBox.Invoke(t, nm);
            }
            else
            {
                Guis.DbgTxtBox.AppendText(nm);
                Guis.DbgTxtBox.AppendText(Environment.NewLine);
            }
        }
        /// <summary>
        /// Localizes the menu string and appends it through the string overload.
        /// </summary>
        public void AppendDbgTxt(MenuStrings ms)
        {
            string nm = Localizer.GetCaption(ms);
            AppendDbgTxt(nm);
        }
        /// <summary>
        /// Same cross-thread re-invoke pattern, clearing the debug box.
        /// </summary>
        public void ClearDbgTxt()
        {
            if (Guis.DbgTxtBox.InvokeRequired)
            {
                ClearTxtDelegate t = new ClearTxtDelegate(ClearDbgTxt);
                Guis.DbgTxtBox.Invoke(t);
            }
            else
            {
                Guis.DbgTxtBox.Clear();
            }
        }
        /// <summary>
        /// Same pattern for the history box: one line per message, marshalled when needed.
        /// </summary>
        public void AppendHistoryTxt(string nm)
        {
            if (Guis.HistoryTxtBox.InvokeRequired)
            {
                AppendTxtDelegate t = new AppendTxtDelegate(AppendHistoryTxt);
                Guis.HistoryTxtBox.Invoke(t, nm);
            }
            else
            {
                Guis.HistoryTxtBox.AppendText(nm);
                Guis.HistoryTxtBox.AppendText(Environment.NewLine);
            }
        }
        /// <summary>
        /// Localizes the menu string and appends it through the string overload.
        /// </summary>
        public void AppendHistoryTxt(MenuStrings ms)
        {
            string nm = Localizer.GetCaption(ms);
            AppendHistoryTxt(nm);
        }
        /// <summary>
        /// Same cross-thread re-invoke pattern, clearing the history box.
        /// </summary>
        public void ClearHistoryTxt()
        {
            if (Guis.HistoryTxtBox.InvokeRequired)
            {
                ClearTxtDelegate t = new ClearTxtDelegate(ClearHistoryTxt);
                Guis.HistoryTxtBox.Invoke(t);
            }
            else
            {
                Guis.HistoryTxtBox.Clear();
            }
        }
        /// <summary>
        /// Shows a 1000 ms balloon with the user on the first line and the time on the second.
        /// </summary>
        public void ShowSaveTime(string user, string time)
        {
            string title = Localizer.GetCaption(MenuStrings.LastSaveOfServer);
            Guis.Notification.ShowBalloonTip(1000, title, user + Environment.NewLine + time, ToolTipIcon.Info);
        }
        /// <summary>
        /// Disposes the notification object rather than just hiding the balloon.
        /// </summary>
        public void CloseNotification()
        {
            Guis.Notification.Dispose();
        }
        public void SetStatus(string nm)
        {
            Guis.StatusBar.Caption = nm;
        }
        public void SetLanguage(string lang)
        {
            Guis.LanguageBar.Caption = lang;
        }
        /// <summary>
        /// Formats both values to two decimals, for example x 12.346 and y -3 give "X: 12.35, Y:
        /// -3.00".
        /// </summary>
        public void SetCoordinateGuiStatus(double x, double y)
        {
            _sb.Clear();
            _sb.Append("X: ");
            _sb.Append(x.ToString("0.00"));
            _sb.Append(", ");
            _sb.Append("Y: ");
            _sb.Append(y.ToString("0.00"));
            Guis.CoordinateBar.Caption = _sb.ToString();
        }
        public void ClearCoordinateGuiStatus()
        {
            Guis.CoordinateBar.Caption = string.Empty;
        }
        /// <summary>
        /// Shows the connector-grid caption, a colon and the step to one decimal, for example 2.54
        /// gives "&lt;caption&gt;:2.5".
        /// </summary>
        public void SetGridGuiStatus(double gridStep)
        {
            MenuLocalizer localizer = Localizer;
            LocMenu loc = localizer.GetMenu(MenuStrings.ConnectorGrid);
            _sb.Clear();
            _sb.Append(loc.Caption + ":");
            _sb.Append(gridStep.ToString("0.0"));
            Guis.GridBar.Caption = _sb.ToString();
        }
        /// <summary>
        /// Resets the grid caption to the bare label without a colon or value.
        /// </summary>
        public void ClearGridGuiStatus()
        {
            MenuLocalizer localizer = Localizer;
            LocMenu loc = localizer.GetMenu(MenuStrings.ConnectorGrid);
            Guis.GridBar.Caption = loc.Caption;
        }
        /// <summary>
        /// A negative step shows a dash, for example -1 gives "&lt;caption&gt;:-"; other values use
        /// one decimal.
        /// </summary>
        public void SetViewGridGuiStatus(double gridStep)
        {
            MenuLocalizer localizer = Localizer;
            LocMenu loc = localizer.GetMenu(MenuStrings.GridStepValue);
            _sb.Clear();
            _sb.Append(loc.Caption + ":");
            if (gridStep < 0)
                _sb.Append("-");
            else
                _sb.Append(gridStep.ToString("0.0"));
            Guis.ViewGridBar.Caption = _sb.ToString();
        }
        /// <summary>
        /// Resets the view-grid caption to the bare label.
        /// </summary>
        public void ClearViewGridGuiStatus()
        {
            MenuLocalizer localizer = Localizer;
            LocMenu loc = localizer.GetMenu(MenuStrings.GridStepValue);
            Guis.ViewGridBar.Caption = loc.Caption;
        }
        #endregion

        #region Actions - dialog
        /// <summary>
        /// Looks up by schematic ids using the Network find option, without off-page search.
        /// </summary>
        public bool ShowLinkDataUsingSchmIds(string designId, List<string> schmIds, int cet)
        {
            LinkDataViewer viewer = new LinkDataViewer(this, designId, schmIds, cet, false);
            return viewer.Do(FindOptionType.Network);
        }
        /// <summary>
        /// Looks up by entity ids. The optional flags set off-page search, clearing the selection
        /// and opening read-only.
        /// </summary>
        public bool ShowLinkData(string designId, List<string> entityIds, int cet, bool findOffpage = false, bool clearSelection = false, bool openReadOnly = false)
        {
            LinkDataViewer viewer = new LinkDataViewer(this, designId, entityIds, cet, findOffpage);
            viewer.ClearSelection = clearSelection;
            viewer.ReadOnly = openReadOnly;
            return viewer.Do(FindOptionType.ByIds);
        }

        #endregion

        #region Share tree
        /// <summary>
        /// Diagrams without a circuit document, such as symbol-only ones, have no share tree and
        /// return false.
        /// </summary>
        public bool ActivateShareTree(ICircuitDesign icd, CacheProjectManager cpm)
        {
            if (icd.CDocument == null)
                return false;
            ShareTreeActivator activator = new ShareTreeActivator(this, icd, cpm, false);
            return activator.Do();
        }
        #endregion
        #region Property
        /// <summary>
        /// This shows the property panel only when there is an active diagram and a populated
        /// panel. It returns false without re-showing the content when the Logic selection is empty,
        /// or when a Symbol diagram has no symbol document or library ids.
        /// </summary>
        public bool ActivateProperty(bool refreshOnly = false)
        {
            DockPanel s = Guis.PropertiesDockPanel;
            CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab pp = Guis.MainPropertyFrm;
            if (s == null || s.Controls.Count == 0 || pp == null || ActiveDesign == null) return false;
            // A pending show-panel command forces the dock panel visible before the CanActivate
            // check.
            if (CmdShowPropertyPnl)
                s.Show();
            if (s.CanActivate == false) return false;

            pp.PageSelect();
            // The content is hidden and the title cleared while the page is refilled; it is shown
            // again only on the success path at the end.
            s.Controls[0].Visible = false;
            s.Text = string.Empty;
            IDictionary<string, IFigure> selfigs = ActiveDesign.Presentor.SelectionService.SelectionFigures;
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
            {
                if (selfigs == null) return false;
                bool check = false;
                // In Logic the page is filled before the empty-selection test, so an empty
                // selection still refreshes the page but returns false with the content hidden.
                if (refreshOnly || CmdShowPropertyPnl)
                    check = true;
                pp.Do(ActiveDesign, check);                
                if (selfigs.Count == 0) return false;
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Symbol.ToString())
            {              
                if (ActiveDesign.SymDocument == null || ActiveDesign.SymDocument.LibraryIds == null) return false;                
                pp.Do(ActiveDesign);                
            }            
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                // Mfg fills the page with no precondition. Other modules skip filling but still
                // re-show the existing content.
                pp.Do(ActiveDesign);
            }

            ((Control)s).Controls[0].Visible = true;
            // The show-panel request is used up only when the method reaches this point.
            CmdShowPropertyPnl = false;
            return true;            
        }
        #endregion

        #region Request

        public void ActivateRequest(ICircuitDesign icd)
        {
        }
        public void SelectRequestRowByRequestIds(ICircuitDesign design, List<string> requestIds)
        {
        }
        public void SelectRequestRowByFigureIds(ICircuitDesign design, List<string> figureIds)
        {
            if (RequestController == null) return;
        }
        #endregion

        #region refresh / update
        /// <summary>
        /// Repaints the table-layout and bottom-panel text colors of each backstage tab page whose
        /// first control implements IStageControl, using the skin's ControlText color. Other items
        /// and empty pages are skipped.
        /// </summary>
        public void UpdateUIs()
        {
            if (Guis.BackStageControl != null)
            {
                System.Drawing.Color cColor = SkinCustomColor(DevExpress.Skins.CommonColors.ControlText);
                
                foreach (var i in Guis.BackStageControl.Items)
                {
                    BackstageViewTabItem tabitem = i as BackstageViewTabItem;
                    if (tabitem == null) { }
                    else
                    {
                        BackstageViewClientControl cont = tabitem.ContentControl;
                        if (cont == null)
                        {
                            continue;   
                        }
                        if(cont.Controls.Count == 0)
                        {
                            continue;
                        }
                        IStageControl il = cont.Controls[0] as IStageControl;
                        if (il != null)
                        {
                            il.TableLayoutForeColor(cont.Controls[0], cColor);
                            il.BottomPanelForeColor(cont.Controls[0], cColor);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Enables and presses the four symbol-hole and template buttons together, or releases and
        /// disables them all.
        /// </summary>
        public void UpdateSymbolToolbarUIs(bool boolChk)
        {
            MenuGuis mm = Guis.MainMenus;

            List<BarButtonItem> btns = new List<BarButtonItem>()
            {
                mm.ChkBtnHoleNumberItem, mm.ChkBtnHoleBoundaryItem, mm.ChkBtnHoleNumberCheckItem, mm.TemplateItem
            };
            foreach (BarButtonItem i in btns)
            {
                i.Enabled = boolChk;
                i.Down = boolChk;
            }
        }
        /// <summary>
        /// First disables and releases the text-style buttons, puts a hatched placeholder in the
        /// three line-style previews, and disables the font and line editors. With no active design
        /// everything stays off. Otherwise the given figures, or the current selection when none
        /// are given, re-enable what applies.
        /// </summary>
        public void UpdateToolbarUIs(List<IFigure> figures = null)
        {     
            MenuGuis mm = Guis.MainMenus;

            // reset enablity 
            List<BarButtonItem> btns = new List<BarButtonItem>()
            {
                mm.ChkBtnBoldItem, mm.ChkBtnItalicItem, mm.ChkBtnStrikeoutItem, mm.ChkBtnUnderlineItem
            };
            foreach (BarButtonItem i in btns)
            {
                i.Enabled = false;
                i.Down = false;
            }

            Image img = GraphicsUtil.CreateHatchedRectImage(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal);
            mm.ShowLineThicknessImageItem.EditValue = img;
            mm.ShowLinePatternImageItem.EditValue = img;
            mm.ShowLineColorImageItem.EditValue = img;

            mm.FontSizeUpItem.Enabled = false;
            mm.FontSizeDownItem.Enabled = false;
            mm.FontColorEditItem.Enabled = false;
            mm.FontSizeBarEditItem.Enabled = false;
            mm.FontFaimilyBarEditItem.Enabled = false;

            mm.LineThicknessDropDownItem.Enabled = false;
            mm.LinePatternDropDownItem.Enabled = false;
            mm.LineColorEditItem.Enabled = false;
            mm.LineColorEditItem.Buttons[0].Enabled = false;

            if (ActiveDesign == null) return;

          
            List<IFigure> figs = figures;
            if (figs == null) figs = new List<IFigure>(ActiveDesign.Presentor.SelectionService.SelectionFigures.Values);

            ProjectSystem.Util.TxtUtil.UpdateFontSizeAndNameUiElement(this, figs);
            ProjectSystem.Util.TxtUtil.UpdateFontStylesUI(this, figs);
            ProjectSystem.Util.DevxGuiUtil.UpdateLineStylesUI(this, figs);            
        }
        public void UpdateFontSizeAndNameMenus(List<IFigure> figures)
        {
           ProjectSystem.Util.TxtUtil.UpdateFontSizeAndNameUiElement(this, figures);
        }
        /// <summary>
        /// Undo and Redo follow this diagram's history, and Save is enabled only when it can undo.
        /// Save All is enabled when this diagram or any other open one can undo, for example a
        /// clean active diagram and a modified background one give Save off and Save All on.
        /// </summary>
        public void UpdateDocumentToolbarUIs(ICircuitDesign sendDiagram)
        {
            if (sendDiagram == null) return;
            
            bool undoable = sendDiagram.ActionManager.CanUndo;
            bool redoable = sendDiagram.ActionManager.CanRedo;
            
            MenuGuis mm = Guis.MainMenus;
            mm.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessUndo, undoable);
            mm.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessRedo, redoable);

            mm.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSave, undoable);
            mm.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, undoable);
            foreach (ICircuitDesign dgn in LiveDesigns.Values)
            {
                if (dgn.ActionManager.CanUndo)
                {
                    mm.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, true);
                    break;
                }
            }
        }      
        public void UpdateBackColorGallery()
        {
            ProjectSystem.Util.DevxGuiUtil.UpdateBackColorGallery(this);

        }
        public void UpdateGridStepGallery()
        {
            ProjectSystem.Util.DevxGuiUtil.UpdateGridStepGallery(this);
        }
        /// <summary>
        /// The flag is set before the lookup, so a second call, or a retry after an exception, does
        /// nothing. The keys are copied first so the loop does not enumerate the dictionary it
        /// writes to.
        /// </summary>
        public void RegisterFontFileNames()
        {
            if (_registeredFontFiles) return;
            _registeredFontFiles = true;
            List<string> fonts = new List<string>(FontNameToFileNames.Keys);
            foreach (string font in fonts)
            {
                IEnumerable<string> paths = FontUtils.GetFilesForFont(font);
                FontNameToFileNames[font] = new List<string>(paths);
            }
        }
        public void ProjectItemUpdate(string designId)
        {
            Util.DesignItemUpdater updater = new Util.DesignItemUpdater(designId, this);
           
            // Uploads when the fifth column of the project tree's hit node reads "#ALL", and runs
            // an ordinary update otherwise.
            if (ProjectTree.HitNode[4].ToString() == "#ALL") updater.Upload();
            else updater.Update();
            
        }
        #endregion
        #region Etc
        #region Cad Events
        /// <summary>
        /// Must be paired with RemoveEvents for the same control. Calling it twice subscribes every
        /// handler twice, so each event would run twice.
        /// </summary>
        public void AddEvents(ZenbeNex.CadControl cad)
        {
            cad.KeyDown += CAD_KeyDown;
            cad.EnterHover += CAD_EnterHover;
            cad.LeaveHover += CAD_LeaveHover;
            cad.MouseDown += CAD_MouseDown;
            cad.MouseMove += CAD_MouseMove;
            cad.MouseUp += CAD_MouseUp;
            cad.SizeChanged += CAD_SizeChanged;
            cad.EndFigureMove += CAD_EndFigureMove;
            cad.CommitAfterMouseUpAction += CAD_CommitAfterMouseUpAction;
            cad.SelectFigure += CAD_SelectFigure;
            cad.UnSelectFigure += CAD_UnSelectFigure;
            cad.ClipSelect += CAD_ClipSelect;
            cad.ClearSelect += CAD_ClearSelect;
            cad.MouseHover += CAD_MouseHover;
        }
        /// <summary>
        /// Detaches the same handlers and also drops the control's entry from the size-event
        /// counts.
        /// </summary>
        public void RemoveEvents(ZenbeNex.CadControl cad)
        {
            cad.KeyDown -= CAD_KeyDown;
            cad.EnterHover -= CAD_EnterHover;
            cad.LeaveHover -= CAD_LeaveHover;
            cad.MouseDown -= CAD_MouseDown;
            cad.MouseMove -= CAD_MouseMove;
            cad.MouseUp -= CAD_MouseUp;
            cad.SizeChanged -= CAD_SizeChanged;
            cad.EndFigureMove -= CAD_EndFigureMove;
            cad.CommitAfterMouseUpAction -= CAD_CommitAfterMouseUpAction;
            cad.SelectFigure -= CAD_SelectFigure;
            cad.UnSelectFigure -= CAD_UnSelectFigure;
            cad.ClipSelect -= CAD_ClipSelect;
            cad.ClearSelect -= CAD_ClearSelect;
            if (SizeEventCountsPerDesign.ContainsKey(cad.Id))
                SizeEventCountsPerDesign.Remove(cad.Id);
            cad.MouseHover -= CAD_MouseHover;
        }

        /// <summary>
        /// A new KeyController handles each key press.
        /// </summary>
        private void CAD_KeyDown(object sender, KeyEventArgs e)
        {
            KeyController controller = new KeyController(this);
            controller.Do(e);
        }
        private void CAD_EnterHover(IFigure figure)
        {
        }
        private void CAD_LeaveHover()
        {
        }
        /// <summary>
        /// The mouse-down controller runs first; the tab-view toggle actor then sees the same
        /// event.
        /// </summary>
        private void CAD_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownController controller = new MouseDownController(this);
            controller.Do(e);

            CircuitDesignPresentor.Etc.ToggleTabViewActor actor = new CircuitDesignPresentor.Etc.ToggleTabViewActor(Guis.TabView);
            actor.Do(e);
        }
        /// <summary>
        /// Reuses the single shared controller for every move.
        /// </summary>
        private void CAD_MouseMove(object sender, MouseEventArgs e)
        {
            _mmc.Do(e);
        }
        /// <summary>
        /// A new MouseUpController handles each release.
        /// </summary>
        private void CAD_MouseUp(object sender, MouseEventArgs e)
        {
            MouseUpController controller = new MouseUpController(this);
            controller.Do(e);
        }
        /// <summary>
        /// Runs once a figure drag ends.
        /// </summary>
        private void CAD_EndFigureMove()
        {
            FinishedFigureInteractionController controller = new FinishedFigureInteractionController(this);
            controller.Do();
        }
        /// <summary>
        /// After a mouse-up action is committed, designs that the batch pool marks as needing a
        /// save are saved with their undo history cleared, and designs marked as not undoable have
        /// their history cleared. Both sets are then emptied so the next commit starts fresh.
        /// </summary>
        private void CAD_CommitAfterMouseUpAction()
        {
            ICircuitDesign icd = ActiveDesign;
            if (icd == null) return;           

            if (icd.BatchActionPool.EnforceSaveDesignIds.Count > 0)
            {
                SaveDiagramsEnforceably(icd.BatchActionPool.EnforceSaveDesignIds.Keys, true);
            }
            if (icd.BatchActionPool.CanNotUndoDesignIds.Count > 0)
            {
                ClearUndoHistory(icd.BatchActionPool.CanNotUndoDesignIds.Keys);
            }           
            icd.BatchActionPool.EnforceSaveDesignIds.Clear();
            icd.BatchActionPool.CanNotUndoDesignIds.Clear();
        }
        /// <summary>
        /// Each selection event gets a new controller bound to the selected figure.
        /// </summary>
        private void CAD_SelectFigure(IFigure figure)
        {
            SelectController controller = new SelectController(this, figure);
            controller.Do();
        }
        private void CAD_UnSelectFigure(IFigure figure)
        {
            UnSelectController controller = new UnSelectController(this, figure);
            controller.Do();
        }
        /// <summary>
        /// A rubber-band selection passes its whole figure list to one controller.
        /// </summary>
        private void CAD_ClipSelect(List<IFigure> figures)
        {
            ClipSelController controller = new ClipSelController(this, figures);
            controller.Do();
        }
        private void CAD_ClearSelect()
        {
            ClearSelController controller = new ClearSelController(this);
            controller.Do();
        }
        private void CAD_MouseHover(object sender, EventArgs e)
        {
        }
        private void CAD_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion        
        /// <summary>
        /// A project with no open diagrams needs no refresh and returns true. Any open diagram with
        /// undo or redo history blocks the refresh with an error. Otherwise the database-backed
        /// share, entity and creation managers replace the in-memory ones before the tree is
        /// rebuilt.
        /// </summary>
        private bool RefreshProjectSharedTree(IProject project, ICircuitDesign currDiagram)
        {
            if (project == null) return false;
            if (project.EmptyLiveDesign) return true;

            string msg = Localizer.GetCaption(MenuStrings.ExistUnsavedDiagrams);
            string caption = Localizer.GetCaption(MenuStrings.CantLoad);
            foreach (string designId in project.LiveDesignIds)
            {
                ICircuitDesign icd = project.FindLiveDesign(designId);
                if (icd.ActionManager.CanUndo || icd.ActionManager.CanRedo)
                {
                    XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            EntityManager conMgr = project.ShareConnMgrFromDB;
            EntityManager entityMgr = project.ShareEntityMgrFromDB;
            ObjectCreationManager creationMgr = project.ObjectCreationMgrFromDB;
            project.ShareConnMgrFromMemory = conMgr;
            project.ShareEntityMgrFromMemory = entityMgr;
            project.ObjectCreationMgrFromMemory = creationMgr;

            UpdateTreeAction updateTree = new UpdateTreeAction(project, currDiagram, false, true, false);
            updateTree.Execute();
            return true;
        }
        /// <summary>
        /// The steps run in order: selected project, project record, sole use by this user, no open
        /// drawings, in-memory share managers (restored from the project cache when missing), Excel
        /// file choice, project-wide lock, upload, lock release. The locks are released whatever
        /// the upload result. A failed release or failed open-list clear shows a warning before the
        /// result message.
        /// </summary>
        public bool UploadWireSpec()
        {
            MenuLocalizer localizer = Localizer;
            string msg = localizer.GetCaption(MenuStrings.CheckProject);
            string caption = localizer.GetCaption(MenuStrings.Wirelist);

            // Reads the backing field directly; the selection must be a project id, since
            // FindProject below must resolve it.
            string projectId = _prjTree.SelectedId;
            if (string.IsNullOrEmpty(projectId))
            {
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            IProject prj = ProjectTree.FindProject(projectId);
            if (prj == null)
            {
                msg = localizer.GetCaption(MenuStrings.CheckMFGProject);
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            ProjectDB pjDB = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
            if (pjDB == null)
            {
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            Dictionary<string, NetDataAccess.SzLock> usedUsers = new Dictionary<string, NetDataAccess.SzLock>();
            string title = localizer.GetCaption(MenuStrings.ExistUsers);
            if (!NetObjBool.OnlyUsedProjectThisUser(projectId, activeModule, new List<string>(), out usedUsers, pjDB))
            {
                XtraMessageBox.Show(title, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (ExistActiveDesign(projectId))
            {
                title = Localizer.GetCaption(MenuStrings.ExistOpenedDrawings);
                XtraMessageBox.Show(title, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            EntityManager conMgr = prj.ShareConnMgrFromMemory;
            EntityManager entityMgr = prj.ShareEntityMgrFromMemory;
            if (conMgr == null || entityMgr == null)
            {
                CacheProjectManager cpm = new CacheProjectManager(prj);
                if (!cpm.Exists())
                {
                    title = localizer.GetCaption(MenuStrings.FrmError);
                    XtraMessageBox.Show(title, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                cpm.Set(prj);
            }

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel files (*.xls or .xlsx)|*.xls;*.xlsx";
            fd.Title = caption;
            fd.Multiselect = false;
            if (fd.ShowDialog() != DialogResult.OK)
                return false;

            List<string> lockedIds = new List<string>();
            // The project must be fully lockable before the file is read; the ids actually locked
            // are kept so exactly those are released afterwards.
            Handshakes done = NetObjUtil.LockAll(projectId, activeModule, out lockedIds);
            if(done != Handshakes.Ok)
            {
                title = localizer.GetCaption(MenuStrings.CheckProjectLocked);
                caption = localizer.GetCaption(MenuStrings.Wirelist);
                XtraMessageBox.Show(title, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            ProjectSystem.Util.WireSpecUploader uploader = new ProjectSystem.Util.WireSpecUploader(this, prj, fd.FileName);
            bool yes = uploader.Do();
            MenuStrings ms = (yes ? MenuStrings.WireConnLoadSucc : MenuStrings.WireConnLoadFail);
            string msgResult = localizer.GetCaption(ms);

            done = NetObjUtil.ReleaseLockAll(projectId, lockedIds, activeModule);
            bool cleared = NetObjUpdater.ClearOpenDiagramList(activeModule, projectId);
            if(done != Handshakes.Ok || !cleared)
            {
                title = localizer.GetCaption(MenuStrings.CheckProjectLockStateBroken);
                XtraMessageBox.Show(title, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            XtraMessageBox.Show(msgResult);
            return yes;
        }
        #endregion
        /// <summary>
        /// Delegate types used with Control.Invoke to move text-box updates onto the UI thread.
        /// </summary>
        private delegate void AppendTxtDelegate(string txt);
        private delegate void ClearTxtDelegate();

    }
}
