using CircuitDesignMain;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Gui.Print;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using CommPackage;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Digitalis.GUI.Controls;
// using FadeoutMessage; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Action;
using Localization;
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;
using NLog;
using ProjectSystem.Action;
using ProjectSystem.Controller;
using ProjectSystem.IO;
using ProjectSystem.UI;
using ProjectSystem.Util;
using ProjectSystem.CommandManager;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;

namespace ProjectSystem
{
    public partial class AboveApp : IApp
    {
#if DUPLICATE_COPY // AboveApp builds from 037_ProjectSystem/src/AboveApp.cs; only the administrative uploads and fixes (InitWireSpec .. ImportSymbolLibrary) build from here
        private MouseMoveController _mmc;
        private IProjectTree _prjTree;
        private ISymbolTree _symTree;
        private ISymbolTree _symPrjTree;
        private System.Text.StringBuilder _sb;
        private delegate void AppendTxtDelegate(string txt);
        private delegate void ClearTxtDelegate();

        private AppGuis bl;
        private Options bm;
        private CmdPool bn;
        private CmdPool bo;
        private ProjectCmdMgr bp;
        private DrawingCmdMgr bq;
        private PrimitiveDrawingCmdMgr br;
        private EditCmdMgr bs;
        private EditDrawingCmdMgr bt;
        private CameraCmdMgr bu;
        private ProjectSystem.CommandManager.ReportCmdMgr bv;
        private CircuitUtilCmdMgr bx;
        private CircuitSharedDrawingMgr bz;
        private SimuationCmdMgr ca;
        private LogicProjectTreeController cb;
        private ProjectSystem.Controller.MfgProjectTreeController cc;
        private ProjectSystem.Controller.SymbolProjectTreeController cf;
        private SymbolTreeController cg;
        private WinfDesignTreeController ch;
        private TabViewController ci;
        private OptionPanelController cj;
        private ProjectSystem.Controller.RequestPanelController ck;
        private ProjectSystem.Controller.HarnessCodePanelController cl;
        private MainMenuController cm;
        private List<ZenbeNex.IFigure> cn;
        private IProjectAction co;
        private bool cp;
        private RibbonMiniToolbar cq;
        private Dictionary<string, int> cr;
        private MenuLocalizer cs;
        private RepeatFactory cu;
        private Settings cv;
        private AuthManager cw;
        private ICircuitDesign cx;
        private CadControl cy;
        private CadControl cz;
        private CadControl da;
        private IProject db;
        private Dictionary<string, ICircuitDesign> dc;
        private Logger dd;
        private Dictionary<string, List<string>> de;
        private Dictionary<string, string> df;
        private Dictionary<string, bool> dg;
        private Dictionary<string, bool> dh;
        private bool dj;
        private bool dk;
        private bool dl;
        private bool dm;
        private bool dn;
        private bool dp;
        private int dq;
        private bool ds;
        private bool du;
        private Control dv;
        private LibraryManager dw;

        public AppGuis Guis { get { return bl; } set { bl = value; } }
        public Options Options { get { return bm; } set { bm = value; } }
        public CmdPool DiagramCommands { get { return bn; } set { bn = value; } }
        public CmdPool GeneralCommands { get { return bo; } set { bo = value; } }
        public ProjectCmdMgr ProjectCmds { get { return bp; } set { bp = value; } }
        public DrawingCmdMgr DrawingCmds { get { return bq; } set { bq = value; } }
        public PrimitiveDrawingCmdMgr PrimitiveDrawingCmds { get { return br; } set { br = value; } }

        public EditCmdMgr EditCmds { get { return bs; } set { bs = value; } }
        public EditDrawingCmdMgr EditDrawingCmds { get { return bt; } set { bt = value; } }
        public CameraCmdMgr CameraCmds { get { return bu; } set { bu = value; } }
        public ProjectSystem.CommandManager.ReportCmdMgr ReportCmds { get { return bv; } set { bv = value; } }
        public CircuitUtilCmdMgr UtilCmds { get { return bx; } set { bx = value; } }
        public CircuitSharedDrawingMgr SharedDrawingCmds { get { return bz; } set { bz = value; } }
        public SimuationCmdMgr SimuationCmd { get { return ca; } set { ca = value; } }

        public LogicProjectTreeController ProjectTreeController { get { return cb; } set { cb = value; } }
        public ProjectSystem.Controller.MfgProjectTreeController MfgProjectTreeController { get { return cc; } set { cc = value; } }
        public ProjectSystem.Controller.SymbolProjectTreeController ProjectSymbolTreeController { get { return cf; } set { cf = value; } }
        public SymbolTreeController SymbolTreeController { get { return cg; } set { cg = value; } }
        public WinfDesignTreeController ObjectTreeController { get { return ch; } set { ch = value; } }
        public TabViewController TabViewController { get { return ci; } set { ci = value; } }

        public OptionPanelController OptionPnlController { get { return cj; } set { cj = value; } }
        public ProjectSystem.Controller.RequestPanelController RequestPnlController { get { return ck; } set { ck = value; } }
        public ProjectSystem.Controller.HarnessCodePanelController HarnessCodePnlController { get { return cl; } set { cl = value; } }

        public MainMenuController MainMenuController { get { return cm; } set { cm = value; } }

        public List<ZenbeNex.IFigure> CopiedFigures { get { return cn; } set { cn = value; } }
        public IProjectAction WhenSizeEventTriggeredZoomSelectView { get { return co; } set { co = value; } }
        public bool SearchFormShowed { get { return cp; } set { cp = value; } }
        public RibbonMiniToolbar MiniToolbarWire { get { return cq; } set { cq = value; } }

        public IEnumerable<ICircuitDesign> DesignCollection { get { return LiveDesigns.Values; } }
        Dictionary<string, int> SizeEventCountsPerDesign { get { return cr; } set { cr = value; } }

        public MenuLocalizer Localizer { get { return cs; } set { cs = value; } }

        public RepeatFactory RepeatFactory { get { return cu; } set { cu = value; } }
        public Settings Settings { get { return cv; } set { cv = value; } }
        public AuthManager AuthMgr { get { return cw; } set { cw = value; } }

        public ICircuitDesign ActiveDesign { get { return cx; } set { cx = value; } }
        public CadControl ActiveCAD { get { return cy; } set { cy = value; } }
        public CadControl SymbolCAD { get { return cz; } set { cz = value; } }
        public CadControl SymbolMCAD { get { return da; } set { da = value; } }

        public IProject Project { get { return db; } set { db = value; } }

        /// <summary>
        /// Tree Control for Logic Project
        /// </summary>
        public IProjectTree ProjectTree
        {
            get { return _prjTree; }
            set
            {
                _prjTree = value;
                _prjTree.App = this;
            }
        }

        public ISymbolTree SymbolProjectTree
        {
            get { return _symPrjTree; }
            set
            {
                _symPrjTree = value;
                _symPrjTree.App = this;
            }
        }

        public ISymbolTree SymbolTree
        {
            get { return _symTree; }
            set
            {
                _symTree = value;
                _symTree.App = this;
            }
        }

        public Dictionary<string, ICircuitDesign> LiveDesigns { get { return dc; } set { dc = value; } }

        public Logger Logger { get { return dd; } set { dd = value; } }

        public Dictionary<string, List<string>> FontNameToFileNames { get { return de; } set { de = value; } }
        public Dictionary<string, string> FontFullPathNameToFileNames { get { return df; } set { df = value; } }
        public Dictionary<string, bool> RegisteredFonts { get { return dg; } set { dg = value; } }

        public Dictionary<string, bool> ToolTipToggles { get { return dh; } set { dh = value; } }

        public bool CloseAllDiagrams { get { return dj; } set { dj = value; } }
        public bool DrawMode { get { return dk; } set { dk = value; } }
        public bool DoubleClicked { get { return dl; } set { dl = value; } }
        public bool ExcuteNameEditor { get { return dm; } set { dm = value; } }
        public bool CmdShowPropertyPnl { get { return dn; } set { dn = value; } }
        public bool PropertySaveMode { get { return dp; } set { dp = value; } }
        public int ViewSymbol { get { return dq; } set { dq = value; } }
        public bool ViewWireColor { get { return ds; } set { ds = value; } }
        public bool EditReinforcementMode { get { return du; } set { du = value; } }
        public Control ReportMain { get { return dv; } set { dv = value; } }

        public LibraryManager LibraryManager { get { return dw; } set { dw = value; } }
        private bool dx;
        public bool UpdateLogicReport { get { return dx; } set { dx = value; } }
        private bool _registeredFontFiles = false;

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
            ReportCmds = new CommandManager.ReportCmdMgr(this);
            CopiedFigures = new List<ZenbeNex.IFigure>();
            FontNameToFileNames = new Dictionary<string, List<string>>();
            FontFullPathNameToFileNames = new Dictionary<string, string>();
            RegisteredFonts = new Dictionary<string, bool>();

            SimuationCmd = new SimuationCmdMgr(this);

            if (Guis != null)
            {
                Guis.ToolTipContent = new ProjectSystem.UI.ToolTipContent();
                Guis.ToolTipContent.BackColor = Color.Transparent;
                Guis.ToolTip = new InteractiveToolTip();
            }
            ToolTipToggles = new Dictionary<string, bool>();

            SizeEventCountsPerDesign = new Dictionary<string, int>();

            CloseAllDiagrams = false;
            SearchFormShowed = false;
            RepeatFactory = new RepeatFactory();
            Settings = new Settings();
            DrawMode = false;
            ViewSymbol = -1;
            UpdateLogicReport = false;
            LibraryManager = new LibraryManager();

            Logger = LogManager.GetLogger("CAT");

            _mmc = new MouseMoveController(this);
            _sb = new StringBuilder();
        }

        public AboveApp() : this(null) { }

        public void InitUiControllers()
        {
            var mg = Guis;

            ProjectTreeController = new LogicProjectTreeController(this, Guis.ProjectPanel.ProjectMainTree);
            MfgProjectTreeController = new ProjectSystem.Controller.MfgProjectTreeController(this, Guis.MfgProjectPanel.MfgProjectMainTree);
            ProjectSymbolTreeController = new ProjectSystem.Controller.SymbolProjectTreeController(this);
            this.SymbolTreeController = new SymbolTreeController(this);
            this.TabViewController = new TabViewController(this);

            RequestPnlController = new ProjectSystem.Controller.RequestPanelController(this, mg.RequestPanel);

            OptionPnlController = new OptionPanelController(this, mg.OptionPanel);

            HarnessCodePnlController = new ProjectSystem.Controller.HarnessCodePanelController(this, mg.HarnessCodePanel);
            this.MainMenuController = new MainMenuController(this);
        }

        public Color SkinCustomColor(string commonColor)
        {
            UserLookAndFeel lookAndFeel = UserLookAndFeel.Default;
            DevExpress.Skins.Skin skin = CommonSkins.GetSkin(lookAndFeel);
            if (skin != null)
            {
                Color color = skin.Colors[commonColor];
                return color;
            }
            return Color.Black;
        }

        /// <summary>
        /// Matching is on the document Tag. A document with a null Tag throws here.
        /// </summary>
        public Control GetActivatedControl(string designId)
        {
            int count = Guis.TabView.Documents.Count;
            var docs = Guis.TabView.Documents;
            for (int i = 0; i < count; i++)
            {
                if (docs[i].Tag.Equals(designId))
                {
                    return docs[i].Control;
                }
            }
            return null;
        }

        public string DiagramDialogCaption(string diagramName)
        {
            return "[" + Localizer.GetCaption(MenuStrings.Diagram) + ": " + diagramName + "]";
        }

        public bool ActivateTab(ICircuitDesign icd, DiagramActions diagramAction)
        {
            var activator = new TabViewActivator(this, icd, diagramAction);
            var res = activator.Do();
            return res;
        }

        public bool ActivateTab(CadControl cadcon)
        {
            if (cadcon == null) return false;
            Guis.TabView.ActivateDocument(cadcon);
            return true;
        }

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
        /// Hides the tooltip only when the active control's toggle is on, and clears the toggle.
        /// Controls without an entry are left alone.
        /// </summary>
        public bool HideToolTip()
        {
            if (ActiveCAD == null) return false;

            string name = ActiveCAD.Name;
            if (ToolTipToggles.ContainsKey(name))
            {
                bool bHover = ToolTipToggles[name];
                if (bHover)
                {
                    ToolTipToggles[name] = false;
                    Guis.ToolTip.Hide();
                    return true;
                }
            }
            return false;
        }

        public void SetPropertyStatusByComp()
        {
            DevExpress.XtraBars.Docking.DockPanel dp = Guis.PropertiesDockPanel;
            if (dp.Visibility == DockVisibility.Visible) dp.ControlContainer.Visible = false;
        }

        public bool IsVisiblePropertyPanel()
        {
            if (Guis.PropertiesDockPanel.Visibility == DockVisibility.Visible) return true;
            else return false;
        }

        public void ClearPropertyPanel()
        {
            DevExpress.XtraBars.Docking.DockPanel dp = Guis.PropertiesDockPanel;
            if (dp.Visibility == DockVisibility.Visible)
            {
                if (dp.Controls.Count > 0) dp.Controls[0].Visible = false;
            }
        }

        public void ActivateLogin()
        {
            if (Guis.LoginButton != null) Guis.LoginButton.Enabled = true;
        }

        /// <summary>
        /// Returns each id that is not open, once, with a usage count of 0. Duplicate input ids are
        /// collapsed.
        /// </summary>
        public Dictionary<string, int> UnOpenedDiagramIds(IEnumerable<string> ids)
        {
            var unOpenedIdsToUsage = new Dictionary<string, int>();
            foreach (string s in ids)
            {
                if (!LiveDesigns.ContainsKey(s) && !unOpenedIdsToUsage.ContainsKey(s)) unOpenedIdsToUsage.Add(s, 0);
            }

            return unOpenedIdsToUsage;
        }

        /// <summary>
        /// The cursor style is applied to every open diagram, and only the active control is
        /// redrawn.
        /// </summary>
        public void RefreshCrossHair()
        {
            CadControl cad = ActiveCAD;
            if (cad == null) return;
            CrossHairStyle ch = Options.CursorStyle;
            foreach (var d in LiveDesigns.Values)
            {
                CadControl cad2 = d.Presentor as CadControl;
                cad2.CrossHairStyle = ch;
            }
            cad.CrossHairStyle = ch;
            cad.RenderAll(false);
        }

        public bool CreateFolder(String parentId, int nodeLevel)
        {
            FolderCreator creator = new FolderCreator(this, parentId, nodeLevel);
            bool succ = creator.Do();
            return succ;
        }

        public bool EditFolder(String id)
        {
            FolderEditor editor = new FolderEditor(this, id);
            bool succ = editor.Do();
            return succ;
        }

        public bool DeleteFolder(String id)
        {
            FolderDeletor deletor = new FolderDeletor(this, id);
            bool succ = deletor.Do();
            if (!succ)
            {
                string message = Localizer.GetCaption(MenuStrings.Del_Err);
                string title = Localizer.GetCaption(MenuStrings.Delete);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return succ;
        }


        public bool CreateSymbolProject()
        {
            ProjectSystem.Action.SymbolProjectCreator creator = new ProjectSystem.Action.SymbolProjectCreator(this);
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
        /// Only folder and root nodes can hold a new symbol diagram; category 2 is a file node. The
        /// result is true even when creation returns null.
        /// </summary>
        public bool CreateSymbolDiagram()
        {
            if (SymbolProjectTree == null) return false;
            var selectedNode = SymbolProjectTree.HitNode;
            if (selectedNode == null) return false;

            int nodeLevel = SymbolProjectTree.GetCategory(selectedNode);
            if (nodeLevel == 2) return false; //파일 노드인 경우.

            var symbolRootNode = SymbolProjectTree.GetRootNode(selectedNode);
            if (symbolRootNode == null) return false;
            string projectId = SymbolProjectTree.GetId(symbolRootNode);

            NewSymbolDiagramCreator creator = new NewSymbolDiagramCreator(this, projectId);
            var icd = creator.Create();

            if (icd != null)
            {
                Guis.MainMenus.Activate();
            }
            return true;
        }

        public ICircuitDesign CreateSymbolDiagram(string parentnodeId)
        {
            NewSymbolDiagramCreator creator = new NewSymbolDiagramCreator(this, parentnodeId);
            var icd = creator.Create();

            if (icd != null)
            {
                Guis.MainMenus.Activate();
            }
            return icd;
        }

        public bool LoadSymbolDiagram(string diagramId)
        {
            SymbolDiagramLoader<SymbolDocument> creator = new SymbolDiagramLoader<SymbolDocument>(this, diagramId);
            if (!creator.Do())
            {
                string message = Localizer.GetCaption(MenuStrings.Diag_Open_Error);
                string title = Localizer.GetCaption(MenuStrings.Failure);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            Guis.MainMenus.Activate();
            return true;
        }

        /// <summary>
        /// On failure with a fault record, the record is serialized and written to a fault file
        /// named after its id, replacing any file of the same name.
        /// </summary>
        public bool DeleteSymbolDiagram(string symbolCatg, string symbolId)
        {
            SymbolDiagramDeletedHistory deletor = new SymbolDiagramDeletedHistory(this, symbolCatg, symbolId);
            bool ret = deletor.Do();

            if (!ret)
            {
                string message = Localizer.GetCaption(MenuStrings.Sym_Del_Err);
                string title = Localizer.GetCaption(MenuStrings.Delete);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (!ret && deletor.Fault != null)
            {
                string title = Localizer.GetCaption(MenuStrings.Wr_Broken_design);
                var bytes = IOHelper.SzJsonAndToBytes(this, deletor.Fault, title);
                if (bytes != null)
                {
                    var fileFullName = IOHelper.FaultFileName(deletor.Fault.Id, ".ddsff");
                    using (FileStream fs = new FileStream(fileFullName, FileMode.Create))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }
            }

            return ret;
        }

        public bool ExportSymbolDiagram(string symbolId, int category)
        {
            return true;
        }

        public bool EditSymbolDiagram()
        {
            var symbolEditor = new SymbolDiagramEditor(this, null);
            var res = symbolEditor.Do();
            return res;
        }

        public bool DeleteSymbolDiagram()
        {
            SymbolDiagramDeletor deletor = new SymbolDiagramDeletor(this);
            var res = deletor.Do();
            return res;
        }

        public bool CreateProject()
        {
            ProjectCreator creator = new ProjectCreator(this);
            return creator.Do();
        }

        /// <summary>
        /// The opener is chosen by module: NETCAT uses the logic opener and every other module uses
        /// the MFG opener. The toolbar refresh uses the selected tree node, and only when a project
        /// root node (level 0) is selected.
        /// </summary>
        public bool OpenProject()
        {
            var active = AccessConfigService.AccessConfiguration.ActiveModule;
            IProjectAction projectAction = null;
            bool logicMode = true;
            if (active.Equals(Apps.NETCAT.ToString()))
            {
                projectAction = new ProjectSystem.Action.ProjectOpenerLogic(this);
            }
            else
            {
                logicMode = false;
                projectAction = new ProjectSystem.Action.ProjectOpenerMfg(this);
            }

            var res = projectAction.Do();
            if (res) NetObjUtil.UpdateOpenProjectList(this, AccessConfigService.AccessConfiguration.ActiveModule);

            var id = ProjectTree.SelectedId;
            var level = ProjectTree.SelectedLevel;

            if (res)
            {
                if (!string.IsNullOrEmpty(id) && level == 0)
                {
                    if (logicMode) ProjectTreeController.UpdateProjectPanelToolbarMenus(0, true);
                    else MfgProjectTreeController.UpdateProjectPanelToolbarMenus(0, true);
                }
            }
            return res;
        }

        public bool UnloadProject(string projectId)
        {
            ProjectUnloader unloader = new ProjectUnloader(this, projectId);
            var res = unloader.Do();

            if (res)
            {
                ProjectTreeController.RefreshPanelMenus(true);
            }
            return res;
        }

        public bool CopyProject(string projectId)
        {
            ProjectCopier copier = new ProjectCopier(this, projectId, false);
            var res = copier.Do();
            return res;
        }

        public bool EditProject(string projectId)
        {
            ProjectEditor editor = new ProjectEditor(this, projectId, true);
            var res = editor.Do();
            return res;
        }

        /// <summary>
        /// In the NETCAT module only Admin users may delete. In other modules any user may delete
        /// after confirming.
        /// </summary>
        public bool DeleteProject(string projectId)
        {
            var active = AccessConfigService.AccessConfiguration.ActiveModule;
            SzUser currUser = NetObjGetter.GetSzInfoAsUserAuth<SzUser>(Tables.USER, AccessConfigService.AccessConfiguration.User, "");
            if (active == Apps.NETCAT.ToString())
                if (currUser.Role != "Admin") return false;

            var project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, projectId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (project == null) return false;

            string message = Localizer.GetCaption(MenuStrings.Proj_Del_Confirm);
            string title = Localizer.GetCaption(MenuStrings.Confirm);

            if (XtraMessageBox.Show(message, "'" + project.Name + "'" + title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ProjectDeletor deletor = new ProjectDeletor(this, project);
                bool ret = deletor.Do();

                if (!ret)
                {
                    message = Localizer.GetCaption(MenuStrings.Proj_Del_Err);
                    title = Localizer.GetCaption(MenuStrings.Failure);
                    XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return ret;
            }
            else return false;
        }

        public bool RevisionProject(string projectId)
        {
            ProjectCopier copier = new ProjectCopier(this, projectId, true);
            var res = copier.Do();
            return res;
        }

        /// <summary>
        /// Clears the cached finders, then reloads the project setting. The old setting is kept
        /// when the server returns none, and the sync is refused while open diagrams have unsaved
        /// history.
        /// </summary>
        public bool RefreshProject(string projectId)
        {
            IProject currentProject = ProjectTree.FindProject(projectId);
            if (currentProject == null) return false;

            CachedFinder.ClearCvtyAndUsageManagers();
            CachedFinder.ClearDiagramManagers();

            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            bool serverException = false;
            var setting = NetObjGetter.GetProjectSetting(projectId, out serverException, true, module, true);
            if (setting != null) currentProject.Setting = setting;

            ProjectTree.RefreshProject(projectId);

            bool ret = RefreshProjectSharedTree(currentProject, null);
            return ret;
        }

        /// <summary>
        /// 프로젝트 트리에서 선택된 프로젝트를 Repair 하는 메서드
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public bool RepairProject(string projectId)
        {
            string message = Localizer.GetCaption(MenuStrings.Proj_Repair_Confirm);
            string title = Localizer.GetCaption(MenuStrings.Project);

            if (XtraMessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(); // Close the current.

                SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlRepairing));

                IProject currentProject = ProjectTree.FindProject(projectId);

                currentProject.Repair(AccessConfigService.AccessConfiguration.ActiveModule);

                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false); // Close the current.

                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces option combinations only while no other user is using the project. NoError and
        /// PartialFails both count as success.
        /// </summary>
        public bool ReplaceOption(string projectId)
        {
            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            var lzr = Localizer;

            var projectdb = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, projectId, module);
            if (projectdb == null) return false;

            var op = new Dictionary<string, SzLock>();

            string message = lzr.GetCaption(MenuStrings.Some_users_are_using_this_project);
            string caption = lzr.GetCaption(MenuStrings.Notice);
            if (!NetObjBool.OnlyUsedProjectThisUser(projectId, module, new List<string>(), out op, projectdb))
            {
                XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            var replacer = new OptionReplacer(this, projectdb, string.Empty, string.Empty);
            var res = replacer.ReplaceCombi();

            if (res != ErrorCodes.NoError && res != ErrorCodes.PartialFails)
            {
                AppendOutputTxt(MenuStrings.failReplacingOptCombi);
                return false;
            }
            return true;
        }

        /// <summary>
        /// json option
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public bool ExportProject(string projectId, bool json)
        {
            var project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, projectId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (project == null) return false;
            
            string title = Localizer.GetCaption(MenuStrings.Incomplete);
            string caption = Localizer.GetCaption(MenuStrings.Project_export);
            if (ExistActiveDesign(projectId))
            {
                XtraMessageBox.Show(title, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            DateTime current = DateTime.Now;
            int year = current.Year;
            int month = current.Month;
            int day = current.Day;

            // Months and days below 10 are padded with one leading zero, so 3 becomes "03".
            string monthStr = month < 10 ? "0" + month.ToString() : month.ToString();
            string dayStr = day < 10 ? "0" + day.ToString() : day.ToString();

            SaveFileDialog sfd = new SaveFileDialog();
            string ext = "cpf";
            if (json) ext = "jcpf";
            string filter = "(*." + ext + ")|*." + ext;
            sfd.Filter = filter;
            sfd.DefaultExt = ext;
            sfd.FileName = project.Name + "_" + year.ToString() + monthStr + dayStr;

            if (sfd.ShowDialog() != DialogResult.OK)
            {
                sfd.Dispose();
                sfd = null;
                return false;
            }

            IDataIO io = null;
            if (json) io = new CircuitProjectExporterJson(this, project, sfd.FileName);
            else io = new CircuitProjectExporter(this, project, sfd.FileName);
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Exporter");

            frmIO.Text = caption;
            frmIO.ShowDialog();
            sfd.Dispose();
            sfd = null;
            return true;
        }

        public bool ImportProject()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "(*.cpf)|*.cpf";
            ofd.DefaultExt = "cpf";

            if (ofd.ShowDialog() != DialogResult.OK)
            {
                ofd.Dispose();
                ofd = null;
                return false;
            }

            string projectName = Path.GetFileNameWithoutExtension(ofd.FileName);
            FrmProject frmProject = new FrmProject(projectName);
            if (frmProject.ShowDialog() != DialogResult.OK) return false;

            ProjectDB importedProject = frmProject.GetProject();

            IDataIO io = new CircuitProjectImporter(this, importedProject, ofd.FileName);
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Importer");

            frmIO.Text = "Project Importer";
            frmIO.ShowDialog();
            ofd.Dispose();
            ofd = null;
            return true;
        }

        public bool ExportDrawing(string name, string id)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            string ext = "zdf";
            string d = ".";
            string filter = "(*" + d + ext + ")|*" + d + ext;
            sfd.Filter = filter;
            sfd.DefaultExt = ext;
            sfd.FileName = name;

            if (sfd.ShowDialog() != DialogResult.OK)
            {
                sfd.Dispose();
                sfd = null;
                return false;
            }

            string title = Localizer.GetCaption(MenuStrings.Diagram);
            DrawingExporter io = new DrawingExporter(this, id, sfd.FileName);
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Exporter");

            frmIO.Text = title;
            frmIO.ShowDialog();
            sfd.Dispose();
            sfd = null;
            return true;
        }

        public bool ImportDrawing(string projectId, string parentNodeId)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            string ext = "zdf";
            string d = ".";
            string filter = "(*" + d + ext + ")|*" + d + ext;
            ofd.Filter = filter;
            ofd.DefaultExt = ext;

            if (ofd.ShowDialog() != DialogResult.OK)
            {
                ofd.Dispose();
                ofd = null;
                return false;
            }

            DrawingImporter io = new DrawingImporter(this, projectId, parentNodeId, ofd.FileName);
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Importer");

            frmIO.Text = "Diagram Importer";
            frmIO.ShowDialog();
            ofd.Dispose();
            ofd = null;
            return true;
        }

        public bool ExportPdfProject(string projectId, bool color)
        {
            IProject project = ProjectTree.FindProject(projectId);
            string msg, title;

            if (project == null)
            {
                msg = Localizer.GetCaption(MenuStrings.Wrg_Do_act);
                title = Localizer.GetCaption(MenuStrings.Warning);
                XtraMessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (ExistActiveDesign(projectId))
            {
                msg = Localizer.GetCaption(MenuStrings.Incomplete);
                title = Localizer.GetCaption(MenuStrings.Export_project_PDF);
                XtraMessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var dbProject = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, projectId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (dbProject == null) return false;

            DateTime current = DateTime.Now;

            int year = current.Year;
            int month = current.Month;
            int day = current.Day;

            string monthStr = month < 10 ? "0" + month.ToString() : month.ToString();
            string dayStr = day < 10 ? "0" + day.ToString() : day.ToString();

            SaveDialogWithChkboxControl dlg = new SaveDialogWithChkboxControl();
            dlg.FileDlgFilter = "Pdf files (*.pdf)|*.pdf;";
            dlg.FileDlgDefaultExt = "pdf";
            dlg.FileDlgFileName = dbProject.Name + "_" + year.ToString() + monthStr + dayStr;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                dlg = null;
                return false;
            }

            string projectPath = dlg.FileDlgFileName;
            bool wholeArea = dlg.rbDocumentAll.Checked;
            title = Localizer.GetCaption(MenuStrings.Export_project_PDF);
            CircuitProjectPdfExporter io = new CircuitProjectPdfExporter(this, dbProject, projectPath, null, null, color);
            io.PrintAllArea = wholeArea;
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Exporter");

            frmIO.Text = title;
            frmIO.ShowDialog();
            dlg.Dispose();
            dlg = null;
            return true;
        }

        /// <summary>
        /// After the print dialog closes, the first backstage panel is activated and handed the
        /// controls the printer cached. With no backstage panels this returns false even though
        /// printing already ran.
        /// </summary>
        public bool PrintProject(string projectId)
        {
            IProject project = ProjectTree.FindProject(projectId);
            if (project == null)
            {
                string message = Localizer.GetCaption(MenuStrings.Wrg_Do_act);
                string title = Localizer.GetCaption(MenuStrings.Warning);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string msg = Localizer.GetCaption(MenuStrings.Incomplete);
            string caption = Localizer.GetCaption(MenuStrings.Project) + " " + Localizer.GetCaption(MenuStrings.Printing);

            if (ExistActiveDesign(projectId))
            {
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            CircuitProjectPrinter io = new CircuitProjectPrinter(this, projectId);
            
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Print");
            frmIO.Text = caption;

            frmIO.TopMost = true;
            frmIO.StartPosition = FormStartPosition.CenterScreen;

            frmIO.ShowDialog();

            
            var pnls = Guis.BackStageTabIndexToPanelCtrls;
            if (pnls == null || pnls.Count == 0) return false;
            DevExpress.XtraEditors.PanelControl pnl = pnls.Values.First();
            // The panel's Tag must hold a boxed int tab index, or this cast throws.
            int tabIndex = (int)pnl.Tag;
            ActivateBackStageTab(tabIndex);
            PrintCmdMgr.Excute(this, pnl, io.CacheCadControls);

            return true;
        }

        // Sync, LogicSync and ProjectItemUpdate grafted from the other copy (037_ProjectSystem/src/AboveApp.cs):
        // IApp declares them.
        /// <summary>
        /// This syncs a logic project to its manufacturing project. It looks for manufacturing
        /// projects whose RelationId equals this project id. With one match it is used directly.
        /// With several, the user picks one through the manufacturing opener.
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

            // Manufacturing projects are always read from the CISD database, whatever module is
            // active.
            string database = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CISD.ToString());
            Dictionary<string, ProjectDB> mfgpjDBs = NetObjGetter.FindDocuments<ProjectDB>(database, CollectionNames.Project, string.Empty, "ProjectDB");
            
            if (mfgpjDBs == null || mfgpjDBs.Count() == 0)
            {
                string msg = Localizer.GetCaption(MenuStrings.CheckMFGProject);                
                XtraMessageBox.Show(msg);
                return false;
            }

            Dictionary<string, ProjectDB> conjoin = mfgpjDBs.Values.Where(d => d.RelationId == projectId).ToDictionary(d => d.Id);
            if (conjoin.Count == 0)
            {
                string msg = Localizer.GetCaption(MenuStrings.CheckMFGProject);                
                XtraMessageBox.Show("MFG " + msg);
                return false;
            }

            ProjectDB theMFGprj = new ProjectDB();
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
        /// This is the one-argument-project form of the logic/manufacturing sync. It runs without
        /// looking up a related manufacturing project.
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

        public void ProjectItemUpdate(string designId)
        {
            Util.DesignItemUpdater updater = new Util.DesignItemUpdater(designId, this);
           
            // The fifth cell of the node that was hit decides the mode. "#ALL" uploads the design
            // item, and any other value updates it.
            if (ProjectTree.HitNode[4].ToString() == "#ALL") updater.Upload();
            else updater.Update();
            
        }

        public void GenReportInProject()
        {
            ReportCmds.GenerateReport();
        }

        public ICircuitDesign CreateNewDiagram(String projectId, String parentId)
        {
            NewDiagramCreator creator = new NewDiagramCreator(this, projectId, parentId);
            var icd = creator.Create();

            if (icd != null) Guis.MainMenus.Activate();
            return icd;
        }

        /// <summary>
        /// Builds an in-memory diagram and gives both the design and its control the database id,
        /// so later lookups by id find them.
        /// </summary>
        public ICircuitDesign CreateEmptyDiagram(DesignDB dgnDB)
        {
            if (dgnDB == null) return null;

            var cad = new CadControl();
            var icd = new Design();

            DiagramCreator creator = new DiagramCreator(this, icd, cad);
            var res = creator.Create(dgnDB.Name);
            if (res == null) return null;

            res.Id = dgnDB.Id;
            cad.Id = dgnDB.Id;
            return res;
        }

        /// <summary>
        /// Returns true when any open diagram belongs to the project. Callers use this to refuse
        /// whole-project operations while diagrams are open.
        /// </summary>
        public bool ExistActiveDesign(string projectId)
        {
            bool found = false;
            foreach (ICircuitDesign icd in LiveDesigns.Values)
            {
                if (projectId.Equals(icd.Project.Id))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        public bool SetActiveDesign(BaseDocument document)
        {
            DiagramActivator activator = new DiagramActivator(this, string.Empty, document);
            var res = activator.Do();

            ICircuitDesign icd = ActiveDesign;
            UpdateDocumentToolbarUIs(icd);
            UpdateToolbarUIs(null);
            return res;
        }

        public bool SetActiveDesign(string designId)
        {
            DiagramActivator activator = new DiagramActivator(this, designId, null);
            var res = activator.Do();

            ICircuitDesign icd = ActiveDesign;
            UpdateDocumentToolbarUIs(icd);
            UpdateToolbarUIs(null);
            return res;
        }

        public void SaveActiveDiagram()
        {
            ICircuitDesign icd = ActiveDesign;
            if (icd == null) return;

            SaveDiagram(icd, false, false);
        }

        /// <summary>
        /// Saves a diagram's normal document and/or symbol document. When both are present, the
        /// symbol save runs last and its result alone is returned. When closeDiagramNonSave is
        /// true, no progress splash is shown or closed.
        /// </summary>
        public bool SaveDiagram(ICircuitDesign icd, bool closeDiagramNonSave, bool closingTab)
        {
                bool ret = false;
                CadControl cad = icd.Presentor as CadControl;
                if (!closeDiagramNonSave)
                {
                    // A splash that is already open is closed first, because ShowForm is called
                    // right after and only one default splash form is managed at a time.
                    if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(); // Close the current.
                    SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlSaving));
                }

                if (icd.CDocument != null)
                {
                    DiagramSaver ds = new DiagramSaver(this, icd, closeDiagramNonSave, closingTab);
                    ret = ds.Do();
                }

                if (icd.SymDocument != null)
                {
                    SymbolDiagramSaver ds = new SymbolDiagramSaver(this, icd, closeDiagramNonSave, false);
                    // This overwrites the result of the diagram save above, so a failed diagram
                    // save followed by a successful symbol save reports success.
                    ret = ds.Do();
                }

                if (!closeDiagramNonSave) SplashScreenManager.CloseForm(false);

                return ret;

        }

        public bool SaveDiagramFromOtherProcess(ICircuitDesign icd)
        {

            bool ret = false;
            if (icd.CDocument != null)
            {
                DiagramSaver ds = new DiagramSaver(this, icd, false, false);
                ret = ds.Do();
            }

            if (icd.SymDocument != null)
            {
                SymbolDiagramSaver ds = new SymbolDiagramSaver(this, icd, false, false);
                ret = ds.Do();
            }

            return ret;
        }

        /// <summary>
        /// Saves the listed diagrams that are open, whatever their undo state. Ids that are not in
        /// LiveDesigns are skipped, and a null list does nothing. The results of the individual
        /// saves are ignored.
        /// </summary>
        public void SaveDiagramsEnforceably(IEnumerable<string> designIds, bool guardUndo)
        {
            if (designIds == null) return;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(); // Close the current.
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlSaving));
            var liveDesigns = LiveDesigns;
            foreach (var id in designIds)
            {
                if (liveDesigns.ContainsKey(id))
                {
                    var icd = liveDesigns[id];
                    {
                        if (icd.CDocument != null)
                        {
                            DiagramSaver ds = new DiagramSaver(this, icd, false, true);
                            ds.Do();
                        }

                        if (icd.SymDocument != null)
                        {
                            SymbolDiagramSaver ds = new SymbolDiagramSaver(this, icd, false, true);
                            ds.Do();
                        }

                        // With guardUndo, the undo history is cleared after the save so that the
                        // same change is not saved a second time.
                        if (guardUndo)
                        {
                            icd.ActionManager.Clear(); // prevent double save
                        }
                    }
                }
            }
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false); // Close the current.
    
        }

        /// <summary>
        /// Saves every open diagram that is not read-only and stops at the first failure, returning
        /// false. Diagrams already saved by then stay saved. When exit is true, the ids of saved
        /// diagrams are grouped by project and sent to the server in one close message.
        /// </summary>
        public bool SaveAllDiagrams(bool exit)
        {
            Dictionary<string, List<string>> projDesigns = new Dictionary<string, List<string>>();
            foreach (ICircuitDesign icd in LiveDesigns.Values)
            {
                if (icd.ReadOnly)
                {
                    continue;
                }
                bool chk = SaveDiagram(icd, false, false);
                if (!chk)
                {
                    return false;
                }

                if (exit)
                {
                    if (icd.Project != null)
                    {
                        string projId = icd.Project.Id;

                        if (!projDesigns.ContainsKey(projId)) projDesigns.Add(projId, new List<string>() { icd.Id });
                        else projDesigns[projId].Add(icd.Id);
                    }
                }
            }

            // With no diagrams collected (exit false, or every diagram read-only or without a
            // project) no server message is sent and the result is true.
            if (projDesigns.Count != 0)
            {
                bool serverException = false;
                var mcDiagramBeforeClose = new NMCDiagramBeforeClose(projDesigns);
                NetObjUtil.Send(mcDiagramBeforeClose, true, out serverException);
                // What is returned is the flag that Send writes to its out parameter, not a
                // separate success value. Callers should read it with the same meaning that Send
                // gives it.
                return serverException;
            }

            return true;
        }

        public bool ContainsDiagram(string designId)
        {
            if (string.IsNullOrEmpty(designId)) return false;
            return LiveDesigns.ContainsKey(designId);
        }

        /// <summary>
        /// Asks the user to log in again with the stored user name and password, then tears down
        /// and rebuilds the server connection and re-locks every open diagram. If any step fails,
        /// the AccessDeny and DelayOrDisconnected flags are put back to their earlier values so the
        /// rest of the app still sees the connection as lost.
        /// </summary>
        public bool ReConnectOnMiddleware()
        {
            var tables = new Dictionary<string, int>();
            tables.Add("NetConnMw", 0);
            tables.Add("NetConnAuth", 0);

            var login = new frmLogin();
            login.ProcessItOuter = true;
            login.teUser.Text = AccessConfigService.AccessConfiguration.User;
            login.tePW.Text = AccessConfigService.AccessConfiguration.PW;

            login.teUser.Enabled = false;
            login.btnServerSettings.Enabled = false;

            bool accessDeny = PersistentNetwork.AccessDeny;
            bool lostConnection = PersistentNetwork.DelayOrDisconnected;
            bool recovery = true;
            bool showMessage = true;

            bool splash = false;
            // If the dialog is cancelled, recovery stays true and the network flags are left
            // unchanged.
            if (login.ShowDialog() == DialogResult.OK)
            {
                // A splash is opened only when none is showing, and only a splash opened here is
                // closed at the end.
                if (SplashScreenManager.Default == null)
                {
                    splash = true;
                    SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlConnecting));
                }

                // The flags are cleared before reconnecting so the connect and login calls are not
                // blocked by the earlier disconnected state.
                PersistentNetwork.AccessDeny = false;
                PersistentNetwork.DelayOrDisconnected = false;

                PersistentNetwork.Disconnects();
                PersistentNetwork.Connects(tables);

                Handshakes ret = NetObjUtil.Login(login.teUser.Text, login.tePW.Text, true);
                if (ret != Handshakes.Success)
                {
                    recovery = false;
                    // A failed login shows no retry message here.
                    showMessage = false;
                }
                else
                {
                    recovery = PersistentNetwork.Reconnect(tables);
                }

                //lock diagrams!
                if (recovery)
                {
                    Debug.WriteLine("Re-lock active diagrams");
                    recovery = RelockActiveDiagrams();

                    if (recovery)
                    {
                        Debug.WriteLine("Ok Re-lock active diagrams!");
                    }
                }
            }

            if (!recovery)
            {
                PersistentNetwork.AccessDeny = accessDeny;
                PersistentNetwork.DelayOrDisconnected = lostConnection;

                if (showMessage)
                {
                    MenuLocalizer lzr = LocalizerUtil.GetMenuLocalizer();
                    string message = lzr.GetCaption(MenuStrings.Try_soon);
                    string title = lzr.GetCaption(MenuStrings.Failure);
                    XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (splash) SplashScreenManager.CloseForm(false);
            return recovery;
        }

        /// <summary>
        /// Re-acquires the server locks for every open diagram that has a normal document.
        /// Symbol-only diagrams are not locked. With nothing open, or nothing to lock, this counts
        /// as success.
        /// </summary>
        public bool RelockActiveDiagrams()
        {
            if (LiveDesigns.Count == 0) return true;

            var designIds = new List<string>();
            foreach (var key in LiveDesigns.Keys)
            {
                var icd = LiveDesigns[key];
                if (icd.CDocument != null)
                {
                    designIds.Add(icd.Id);
                    // one connection for multiple locks.
                }
            }

            if (designIds.Count == 0) return true;
            var failedDgns = new List<string>();
            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            // All ids are sent in one LockAll call rather than one call per diagram. Any handshake
            // other than Success counts as failure, and the list of failed diagrams is not looked
            // at.
            var ret = NetObjUtil.LockAll(designIds, module, out failedDgns);

            return ret == Handshakes.Success;
        }

        /// <summary>
        /// Sends a close-time sync for a diagram. A diagram with undo or redo history sends a sync
        /// that carries the recomputed set of changed design ids. An unchanged diagram sends only a
        /// before-close notice. Read-only diagrams send nothing and return true.
        /// </summary>
        public bool SyncShareBeforeCloseDiagram(ICircuitDesign icd)
        {
            if(icd.ReadOnly)
            {
                System.Diagnostics.Debug.WriteLine("Read only diagram!");
                return true;
            }

            bool flag = false;
            if (icd.ActionManager.CanUndo || icd.ActionManager.CanRedo)
            {
                var project = icd.Project;
                var dbProject = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, project.Id, AccessConfigService.AccessConfiguration.ActiveModule);
                // The live ids are copied so that RelockingIds works on a snapshot and does not
                // touch the project's own list.
                var originalDesignIds = new List<string>(project.LiveDesignIds);

                var calcChangedDesignIds = NetObjUtil.RelockingIds(originalDesignIds, new List<string>() { icd.Id });

                var mcDiagramSync = new NMCDiagramSyncBeforeClose(icd, calcChangedDesignIds);
                NetObjUtil.Send(mcDiagramSync, true, out flag);

                return flag;
            }
            else // No change sync
            {
                var mcDiagramBeforeClose = new NMCDiagramBeforeClose(icd);
                NetObjUtil.Send(mcDiagramBeforeClose, true, out flag);
                return flag;
            }
        }

        /// <summary>
        /// Deletes a diagram on the server after the user confirms. The lock check runs before the
        /// delete: a null lock list means the query failed, and a non-empty list means another
        /// session holds the diagram. In both cases nothing is deleted.
        /// </summary>
        public bool DeleteDiagram(string designId)
        {
            DesignDB design = NetObjGetter.FindOneDocument<DesignDB>(Tables.PROJECT, designId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (design == null) return false;

            string message = Localizer.GetCaption(MenuStrings.Des_Del_Confirm);
            string title = Localizer.GetCaption(MenuStrings.Delete_Diagram);

            if (XtraMessageBox.Show(message, "'" + design.Name + " / " + design.Revision + "' " + title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            var ret = Handshakes.NotConnect;
            var locks = NetObjGetter.Lock(designId, AccessConfigService.AccessConfiguration.ActiveModule, out ret);
            if (locks == null)
            {
                AppendOutputTxt(MenuStrings.failDesignDelete);
                return false;
            }
            else if (locks.Count > 0)
            {
                var msg = GUIUtil.LockMsg(this, locks[0]);
                message = msg.FirstItem;
                var msgCapiton = msg.SecondItem;

                // Note the argument order: the second message item is passed as the message text
                // and the first as the caption.
                XtraMessageBox.Show(msgCapiton, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            DiagramDeletor deletor = new DiagramDeletor(this, design, designId);
            bool res = deletor.Do();

            if (!res)
            {
                message = Localizer.GetCaption(MenuStrings.Des_Del_Err);
                title = Localizer.GetCaption(MenuStrings.Delete);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return res;
        }

        /// <summary>
        /// Opens a diagram, forcing read-only when the user's rights or the project require it. In
        /// the MFG module the per-design node-length map is reset after the load. A Cancel result
        /// closes the splash without showing an error.
        /// </summary>
        public bool LoadDesign(string designId, bool readOnly)
        {
            if (IsReadOnlyDiagram(designId)) readOnly = true;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(); // Close the current.

            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));

            DesignLoader loader = new DesignLoader(this, designId, readOnly);
            DiagramLoadResult res = loader.Do();

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.MFG.ToString())
            {
                // The map entry is created when missing and always cleared, so lengths from an
                // earlier load of the same design do not carry over.
                if (!MFGHelper.NodeLengthMap.ContainsKey(designId)) MFGHelper.NodeLengthMap.Add(designId, new Dictionary<string, double>());
                MFGHelper.NodeLengthMap[designId].Clear();
                MFGHelper.UpdateMfgMapAndGrid(ActiveDesign, 1, false, false); //update mouse event after timer and cad OnScreenSizeChanged event
                MFGHelper.SetMapLibraryIdByModel(ActiveDesign);

                // ActiveDesign is assumed to be the diagram just loaded. FindConnectorList's
                // result is cast with "as", so a result of another list type becomes null here.
                var connectorList = ReportQueries.FindConnectorList<MFGConnectorData>(ActiveDesign) as List<MFGConnectorData>;
                if (connectorList.Count > 0) MFGHelper.MemCachedSymConnUpdate(connectorList);
            }

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false); // Close the current.

            if (res == DiagramLoadResult.Ok)
            {
                Guis.MainMenus.Activate();
                Guis.MainMenus.ActivateRibbons(ActiveDesign);
            }
            else
            {
                if (res != DiagramLoadResult.Cancel)
                {
                    string message = Localizer.GetCaption(MenuStrings.Diag_Open_Error);
                    string title = Localizer.GetCaption(MenuStrings.Failure);
                    XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return (res == DiagramLoadResult.Ok);
        }

        public bool EditDesign(string designId)
        {
            string module = AccessConfigService.AccessConfiguration.ActiveModule;

            if (module == Apps.NETCAT.ToString() || module == Apps.MFG.ToString())
            {
                DiagramEditor editor = new DiagramEditor(this, designId); 
                return editor.Do(); 

            }
            else if (module == Apps.SNE.ToString())
            {
                var symbolEditor = new SymbolDiagramEditor(this, designId);
                return symbolEditor.Do();
            }

            return false;
        }

        public bool CopyDesign(string designId)
        {
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            if (module != Apps.MFG.ToString()) return false;

            DiagramCopier copier = new DiagramCopier(this, designId);
            return copier.Copy();
        }

        /// <summary>
        /// Releases the server lock on a diagram that is not open in this session. A lock held by
        /// another user can only be cleared while that user is not logged in. An unlocked diagram
        /// reports success without sending anything.
        /// </summary>
        public bool UnlockDiagram(string projectId, string designId, string designName)
        {
            if (string.IsNullOrEmpty(projectId) || string.IsNullOrEmpty(designId)) return false;

            string caption = designName + ": " + Localizer.GetCaption(MenuStrings.Unlock_diagram);
            string msg = Localizer.GetCaption(MenuStrings.Failure_already_opened);
            // A diagram open here holds its own lock, so unlocking it from the tree is refused.
            if (ContainsDiagram(designId))
            {
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            var ret = Handshakes.NotConnect;
            var locks = NetObjGetter.Lock(designId, module, out ret);
            if (locks == null)
            {
                msg = Localizer.GetCaption(MenuStrings.Failure_try_soon);
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (locks.Count == 0)
            {
                msg = Localizer.GetCaption(MenuStrings.Selected_Dia_Not_Locked);
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            var olock = locks[0];
            var user = AccessConfigService.AccessConfiguration.User;
            if (!user.Equals(olock.User))
            {
                if (NetObjBool.Logined(olock.User))
                {
                    msg = Localizer.GetCaption(MenuStrings.Failure_matching_proj_des);
                    string msg2 = Localizer.GetCaption(MenuStrings.User);
                    msg += Environment.NewLine;
                    msg += msg2 + ":" + olock.User;
                    XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            //same as close design tab
            var netMessageCreator = new NMCDiagramBeforeClose(projectId, designId);
            var msg0 = netMessageCreator.Create();
            var msgSender = new MessageSender(msg0);
            var recv = msgSender.Send(true);
            bool suc = NetObjBool.ProperMsg(recv, true);
            if (suc)
            {
                msg = Localizer.GetCaption(MenuStrings.Selected_Dia_Unlocked);
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                msg = Localizer.GetCaption(MenuStrings.failDiagramUnlock);
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return suc;
        }

        public ICircuitDesign GetLiveDesign(string designId)
        {
            if (LiveDesigns.ContainsKey(designId)) return LiveDesigns[designId];
            else return null;
        }

        public ICircuitDesign FindLiveDesign(string id)
        {
            if (ContainsDiagram(id)) return LiveDesigns[id];
            return null;
        }

        /// <summary>
        /// When the last diagram closes, the cached finders are cleared, the status bars are reset,
        /// the ribbon is deactivated, and an open find form is closed.
        /// </summary>
        public DialogResult CloseDesignTab(BaseDocument doc)
        {
            DesignCloser closer = new DesignCloser(this, doc);
            DialogResult dr = closer.Close();

            if (LiveDesigns.Count == 0)
            {
                CachedFinder.ClearCvtyAndUsageManagers();
                CachedFinder.ClearDiagramManagers();

                //clear bottom portion. change label.
                ClearGridGuiStatus();
                ClearViewGridGuiStatus();

                //update mainmenu, no ribbon activated. default ribbon should be made.
                Guis.MainMenus.UnActivate();

                // Forms are found by exact type, so a form derived from FrmFind is not closed.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    var form = Application.OpenForms[i];

                    if (form.GetType() == typeof(FrmFind))
                    {
                        if (SearchFormShowed)
                        {
                            form.Close();
                        }
                    }
                }
            }

            return dr;
        }

        public bool IsReadOnlyProject(string projectId)
        {
            if (string.IsNullOrEmpty(projectId)) return false;

            IProject project = ProjectTree.FindProject(projectId);
            if (project == null) return false;

            return project.ReadOnly;
        }

        /// <summary>
        /// A diagram is read-only when the user lacks the edit-drawing right, when its project is
        /// read-only, or when the open instance is flagged read-only. The checks run in that order
        /// and the first true one wins. A diagram that is not open and passes the first two checks
        /// is editable.
        /// </summary>
        public bool IsReadOnlyDiagram(string designId)
        {
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            var isAvailable = EnabledByAuth(AuthUtil.GetEditDrawingAuth(module), false);
            if (!isAvailable) return true; //read only mode

            var projId = ProjectTree.RootNodeId(designId);
            if ((IsReadOnlyProject(projId))) return true;

            //inner status
            if (LiveDesigns.ContainsKey(designId))
            {
                ICircuitDesign icd = LiveDesigns[designId];
                return icd.ReadOnly;
            }

            return false;
        }

        public bool EnabledByAuth(string authStr, bool outputText)
        {
            if (AuthMgr.EnabledByAuth(authStr)) return true;

            if (outputText)
            {
                var noUseAuth = Localizer.GetCaption(MenuStrings.No_Use_Auth);
                AppendOutputTxt(noUseAuth);
            }
            return false;
        }

        /// <summary>
        /// Clears undo and redo for each open diagram in the list. A diagram that had something to
        /// undo or redo is first flagged with EnableSaveDirty, so losing the history does not hide
        /// unsaved changes. Ids that are not open are ignored, and a null list does nothing.
        /// </summary>
        public void ClearUndoHistory(IEnumerable<string> designIds)
        {
            if (designIds == null) return;

            var liveDesigns = LiveDesigns;
            foreach (var id in designIds)
            {
                if (liveDesigns.ContainsKey(id))
                {
                    var icd = liveDesigns[id];
                    if (icd.ActionManager.CanUndo || icd.ActionManager.CanRedo) icd.EnableSaveDirty = true;
                    icd.ActionManager.Clear();
                }
            }
        }

        /// <summary>
        /// Renumbers the sheets of a project from 1 upward in the order given by
        /// Compares.ByDiagramSequece. This is refused while other users hold any of the project's
        /// diagrams. The server is updated only when at least one number changes, and the tree
        /// column is refreshed only after the server accepts the update.
        /// </summary>
        public bool ReorderSheetNumbers(string projectId)
        {
            if (string.IsNullOrEmpty(projectId)) return false;

            IProject currentProject = ProjectTree.FindProject(projectId);
            if (currentProject == null) return false;

            var designIds = new List<string>(currentProject.LiveDesignIds);
            var op = new Dictionary<string, SzLock>();
            if (!NetObjBool.OnlyUsedProjectThisUser(projectId, Apps.NETCAT.ToString(), designIds, out op, null))
            {
                AppendOutputTxt(MenuStrings.Cannot_execute);
                return false;
            }

            var designs = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.PROJECT, projectId, "DesignDB", Apps.NETCAT.ToString());
            if (designs == null) return false;
            // A project with no diagrams needs no renumbering and succeeds. A null result means
            // the query itself failed.
            if (designs.Count == 0) return true;

            // The old numbers are recorded before the sort so the change count below can compare
            // them. For example, sequences 3, 7, 9 become 1, 2, 3, which counts 3 changes.
            // Sequences 1, 2, 3 count 0 changes and nothing is sent.
            Dictionary<string, int> prevOrderedNumbers = new Dictionary<string, int>();

            foreach (DesignDB d in designs.Values)
            {
                prevOrderedNumbers.Add(d.Id, d.SequenceNumber);
            }

            var dgns = new List<DesignDB>(designs.Values);
            dgns.Sort(Compares.ByDiagramSequece);
            int order = 1;
            foreach (DesignDB d in dgns)
            {
                d.SequenceNumber = order;
                order++;
            }

            int diffCnt = 0;
            foreach (DesignDB d in dgns)
            {
                int prevNumber = prevOrderedNumbers[d.Id];
                int newNumber = d.SequenceNumber;

                if (prevNumber == newNumber)
                {
                    continue;
                }

                diffCnt++;
            }

            if (diffCnt == 0) return true;

            // All designs are sent, not just the ones whose numbers changed.
            var suc = NetObjUtil.SendUpdates(Tables.PROJECT, dgns, AccessConfigService.AccessConfiguration.ActiveModule);
            if (!suc)
            {
                AppendOutputTxt(MenuStrings.failSheetNumberUpdate);
                return false;
            }

            foreach (DesignDB d in dgns)
            {
                ProjectTree.SetColumnValue(d.Id, 1, d.SequenceNumber);
            }

            return true;
        }

        public void ShowAnimationMsg(String msg)
        {
            CadControl cad = ActiveCAD;
            if (cad != null)
            {
                try
                {
                    FadeoutMessageForm fof = new FadeoutMessageForm(msg);
                    fof.StartPosition = FormStartPosition.CenterParent;
                    fof.ShowDialog(cad);
                }
                catch (Exception ex)
                {
                    AppendDbgTxt(ex.Message);
                }
            }
            else
            {
                try
                {
                    FadeoutMessageForm fof = new FadeoutMessageForm(msg);
                    fof.StartPosition = FormStartPosition.CenterScreen;
                    fof.ShowDialog();
                }
                catch (Exception ex)
                {
                    AppendDbgTxt(ex.Message);
                }
            }
        }

        public void AppendOutputTxt(String msg)
        {
            if (Guis.OutputTxtBox.InvokeRequired)
            {
                AppendTxtDelegate d = new AppendTxtDelegate(AppendOutputTxt);
                Guis.OutputTxtBox.Invoke(d, new object[] { msg });
            }
            else
            {
                TextBox tb = DevxGuiUtil.GetTextBox(Guis.OutputTxtBox);
                tb.AppendText(msg);
                tb.AppendText(Environment.NewLine);
            }
        }

        public void AppendOutputTxt(MenuStrings ms)
        {
            string msg = Localizer.GetCaption(ms);
            AppendOutputTxt(msg);
        }

        public void ClearOutputTxt()
        {
            if (Guis.OutputTxtBox.InvokeRequired)
            {
                ClearTxtDelegate d = new ClearTxtDelegate(ClearOutputTxt);
                Guis.OutputTxtBox.Invoke(d);
            }
            else
            {
                Guis.OutputTxtBox.Text = string.Empty;
            }
        }

        public void AppendDbgTxt(String msg)
        {
            if (Guis.DbgTxtBox.InvokeRequired)
            {
                AppendTxtDelegate d = new AppendTxtDelegate(AppendDbgTxt);
                Guis.DbgTxtBox.Invoke(d, new object[] { msg });
            }
            else
            {
                Guis.DbgTxtBox.AppendText(msg);
                Guis.DbgTxtBox.AppendText(Environment.NewLine);
            }
        }

        public void AppendDbgTxt(MenuStrings ms)
        {
            string msg = Localizer.GetCaption(ms);
            AppendDbgTxt(msg);
        }

        public void ClearDbgTxt()
        {
            if (Guis.DbgTxtBox.InvokeRequired)
            {
                ClearTxtDelegate d = new ClearTxtDelegate(ClearDbgTxt);
                Guis.DbgTxtBox.Invoke(d);
            }
            else
            {
                Guis.DbgTxtBox.Clear();
            }
        }

        public void AppendHistoryTxt(String msg)
        {
            if (Guis.HistoryTxtBox.InvokeRequired)
            {
                AppendTxtDelegate d = new AppendTxtDelegate(AppendHistoryTxt);
                Guis.HistoryTxtBox.Invoke(d, new object[] { msg });
            }
            else
            {
                Guis.HistoryTxtBox.AppendText(msg);
                Guis.HistoryTxtBox.AppendText(Environment.NewLine);
            }
        }

        public void AppendHistoryTxt(MenuStrings ms)
        {
            string msg = Localizer.GetCaption(ms);
            AppendHistoryTxt(msg);
        }

        public void ClearHistoryTxt()
        {
            if (Guis.HistoryTxtBox.InvokeRequired)
            {
                ClearTxtDelegate d = new ClearTxtDelegate(ClearHistoryTxt);
                Guis.HistoryTxtBox.Invoke(d);
            }
            else
            {
                Guis.HistoryTxtBox.Clear();
            }
        }

        public void ShowSaveTime(string user, string time)
        {
            string constant = Localizer.GetCaption(MenuStrings.Saved_Date);
            Guis.Notification.ShowBalloonTip(1000, constant, user + Environment.NewLine + time, ToolTipIcon.Info);
        }

        public void CloseNotification()
        {
            Guis.Notification.Dispose();
        }

        public void SetStatus(string msg)
        {
            Guis.StatusBar.Caption = msg;
        }

        public void SetLanguage(string lang)
        {
            Guis.LanguageBar.Caption = lang;
        }

        /// <summary>
        /// The shared builder is reused, so this must run on the UI thread. Coordinates show two
        /// decimals, for example "X: 12.50, Y: 3.00".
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

        public void SetGridGuiStatus(double gridStep)
        {
            MenuLocalizer ms = Localizer;
            LocMenu menu = ms.GetMenu(MenuStrings.Grid);
            _sb.Clear();
            _sb.Append(menu.Caption + ":");
            _sb.Append(gridStep.ToString("0.0"));
            Guis.GridBar.Caption = _sb.ToString();
        }

        public void ClearGridGuiStatus()
        {
            MenuLocalizer ms = Localizer;
            LocMenu menu = ms.GetMenu(MenuStrings.Grid);
            Guis.GridBar.Caption = menu.Caption;
        }

        public void SetViewGridGuiStatus(double gridStep)
        {
            MenuLocalizer localizer = Localizer;
            LocMenu menu = localizer.GetMenu(MenuStrings.View_Grid);
            _sb.Clear();
            _sb.Append(menu.Caption + ":");
            // A negative grid step is shown as "-" instead of a number.
            if (gridStep < 0) _sb.Append("-");
            else _sb.Append(gridStep.ToString("0.0"));
            Guis.ViewGridBar.Caption = _sb.ToString();
        }

        public void ClearViewGridGuiStatus()
        {
            MenuLocalizer localizer = Localizer;
            LocMenu menu = localizer.GetMenu(MenuStrings.View_Grid);
            Guis.ViewGridBar.Caption = menu.Caption;
        }

        public bool ShowLinkDataUsingSchmIds(string designId, List<string> schmIds, int cet)
        {
            LinkDataViewer viewer = new LinkDataViewer(this, designId, schmIds, cet, false);
            return viewer.Do(FindOptionType.SchmIds);
        }

        public bool ShowLinkData(
            string designId,
            List<string> entityIds,
            int cet,
            bool findOffpage = false,
            bool clearSelection = false,
            bool openReadOnly = false
            )
        {
            LinkDataViewer viewer = new LinkDataViewer(this, designId, entityIds, cet, findOffpage);
            viewer.ClearSelection = clearSelection;
            viewer.ReadOnly = openReadOnly;
            return viewer.Do(FindOptionType.LinkIds);
        }

        public bool ActivateShareTree(ICircuitDesign icd, CacheProjectManager cpm)
        {
            if (icd.CDocument == null) return false;
            ShareTreeActivator activator = new ShareTreeActivator(this, icd, cpm, false);
            return activator.Do();
        }

        /// <summary>
        /// Refreshes the property panel for the current selection. The panel content is hidden
        /// first and shown again only when the module branch completes. In NETCAT an empty
        /// selection hides the panel and returns false, after the panel data has still been
        /// refreshed.
        /// </summary>
        public bool ActivateProperty(bool refreshOnly = false)
        {
            var dp = Guis.PropertiesDockPanel;
            var mainPnl = Guis.MainPropertyFrm;
            if (dp == null || dp.Controls.Count == 0 || mainPnl == null || ActiveDesign == null) return false;

            if (CmdShowPropertyPnl) dp.Show();
            if (!dp.CanActivate) return false;

            mainPnl.PageSelect();
            dp.Controls[0].Visible = false;
            dp.Text = string.Empty;

            var figures = ActiveDesign.Presentor.SelectionService.SelectionFigures;

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.NETCAT.ToString())
            {
                if (figures == null) return false;
                bool refresh = false;
                if (refreshOnly || CmdShowPropertyPnl) refresh = true;
                mainPnl.Do(ActiveDesign, refresh);
                if (figures.Count == 0) return false;
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.SNE.ToString())
            {
                if (ActiveDesign.SymDocument == null || ActiveDesign.SymDocument.LibraryIds == null) return false;
                mainPnl.Do(ActiveDesign, false);
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.MFG.ToString())
            {
                mainPnl.Do(ActiveDesign, false);
            }


            dp.Controls[0].Visible = true;
            // The show request is single-shot and is reset once the panel has been filled.
            CmdShowPropertyPnl = false;

            return true;
        }

        public void ActivateRequest(ICircuitDesign icd)
        {
            Guis.RequestPanel.Do(icd);
            Guis.RequestPanel.Visible = true;
        }

        public void SelectRequestRowByRequestIds(ICircuitDesign design, List<String> requestIds)
        {
        }

        public void SelectRequestRowByFigureIds(ICircuitDesign design, List<String> figureIds)
        {
            if (RequestPnlController == null) return;
            RequestPnlController.SelectRequestRowByFigureIds(design, figureIds);
        }


        public void UpdateUIs()
        {
            if (Guis.BackStageControl == null) return;

            Color color = SkinCustomColor(CommonColors.ControlText);
            foreach (object obj in Guis.BackStageControl.Items)
            {
                BackstageViewTabItem navPage = obj as BackstageViewTabItem;
                if (navPage == null)
                    continue;

                BackstageViewClientControl ctrl = navPage.ContentControl;
                if (ctrl == null)
                    continue;
                if (ctrl.Controls.Count == 0)
                    continue;

                IStageControl c = ctrl.Controls[0] as IStageControl;
                if (c != null)
                {
                    c.TableLayoutForeColor(ctrl.Controls[0], color);
                    c.BottomPanelForeColor(ctrl.Controls[0], color);
                }
            }
        }

        public void UpdateSymbolToolbarUIs(bool boolChk)
        {
            MenuGuis mg = Guis.MainMenus;
            List<BarButtonItem> items = new List<BarButtonItem>()
            {                
                mg.ChkBtnHoleNumberItem, mg.ChkBtnHoleBoundaryItem, mg.ChkBtnHoleNumberCheckItem, mg.TemplateItem
            };

            foreach (BarButtonItem bi in items)
            {                
                bi.Enabled = boolChk;
                bi.Down = boolChk;
            }
        }

        /// <summary>
        /// All font and line controls are disabled and given a hatched placeholder first, so they
        /// stay disabled when no diagram is active. A null figure list means the active selection.
        /// </summary>
        public void UpdateToolbarUIs(List<ZenbeNex.IFigure> figures)
        {
            MenuGuis mg = Guis.MainMenus;
            List<BarButtonItem> items = new List<BarButtonItem>()
            {
                mg.ChkBtnBoldItem, mg.ChkBtnItalicItem, 
                mg.ChkBtnStrikeoutItem, mg.ChkBtnUnderlineItem
            };

            foreach (BarButtonItem bi in items)
            {
                bi.Enabled = false;
                bi.Down = false;
            }

            Image img = GraphicsUtil.CreateHatchedRectImage(HatchStyle.BackwardDiagonal);
            mg.ShowLineThicknessImageItem.EditValue = img;
            mg.ShowLinePatternImageItem.EditValue = img;
            mg.ShowLineColorImageItem.EditValue = img;

            mg.FontSizeUpItem.Enabled = false;
            mg.FontSizeDownItem.Enabled = false;
            mg.FontColorEditItem.Enabled = false;
            mg.FontSizeBarEditItem.Enabled = false;
            mg.FontFaimilyBarEditItem.Enabled = false;
            mg.LineThicknessDropDownItem.Enabled = false;
            mg.LinePatternDropDownItem.Enabled = false;
            mg.LineColorDropDownItem.Enabled = false;

            if (ActiveDesign == null) return;

            var fig = figures;
            if (fig == null) fig = new List<IFigure>(ActiveDesign.Presentor.SelectionService.SelectionFigures.Values);

            TxtUtil.UpdateFontSizeAndNameUiElement(this, fig);
            TxtUtil.UpdateFontStylesUI(this, fig);
            DevxGuiUtil.UpdateLineStylesUI(this, fig);
        }

        public void UpdateFontSizeAndNameMenus(List<ZenbeNex.IFigure> figures)
        {
            TxtUtil.UpdateFontSizeAndNameUiElement(this, figures);
        }

        /// <summary>
        /// Save and SaveAll follow the undo state of the given diagram. SaveAll is then switched on
        /// again if any open diagram can undo.
        /// </summary>
        public void UpdateDocumentToolbarUIs(ICircuitDesign sendDiagram)
        {
            if (sendDiagram == null) return;

            bool undo = sendDiagram.ActionManager.CanUndo;
            bool redo = sendDiagram.ActionManager.CanRedo;

            MenuGuis mu = Guis.MainMenus;
            mu.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessUndo, undo);
            mu.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessRedo, redo);
            mu.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSave, undo);
            mu.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, undo);

            foreach (ICircuitDesign icd in LiveDesigns.Values)
            {
                if (icd.ActionManager.CanUndo)
                {
                    mu.ControlStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, true);
                    break;
                }
            }
        }

        public void UpdateBackColorGallery()
        {
            DevxGuiUtil.UpdateBackColorGallery(this);
        }

        public void UpdateGridStepGallery()
        {
            DevxGuiUtil.UpdateGridStepGallery(this);
        }

        /// <summary>
        /// Runs only once per instance. It resolves the font files for every font name already in
        /// the map and replaces each entry's list.
        /// </summary>
        public void RegisterFontFileNames()
        {
            if (_registeredFontFiles) return;
            _registeredFontFiles = true;

            // The keys are copied so that assigning values does not change the collection being
            // iterated.
            List<string> fontNames = new List<string>(FontNameToFileNames.Keys);
            foreach (string fontName in fontNames)
            {
                IEnumerable<string> fileFullPathNames = FontUtils.GetFilesForFont(fontName);
                FontNameToFileNames[fontName] = new List<string>(fileFullPathNames);
            }
        }

        /// <summary>
        /// Every handler added here has a matching removal in RemoveEvents. Keep the two lists in
        /// step, or closed controls stay subscribed.
        /// </summary>
        public void AddEvents(CadControl cad)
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

        public void RemoveEvents(CadControl cad)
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

            // The size-event count for the control is dropped along with its handlers.
            if (SizeEventCountsPerDesign.ContainsKey(cad.Id)) SizeEventCountsPerDesign.Remove(cad.Id);

            cad.MouseHover -= CAD_MouseHover;
        }

#endif
        #region Sync Info
#if DUPLICATE_COPY

        /// <summary>
        /// Reloads a project's shared managers from the database into memory and rebuilds its
        /// shared tree. It does nothing and returns true when the project has no open diagrams. It
        /// refuses and returns false if any open diagram has undo or redo history, because that
        /// unsaved work would no longer match the reloaded data.
        /// </summary>
        private bool RefreshProjectSharedTree(IProject project, ICircuitDesign currDiagram)
        {
            if (project == null)
                return false;
            if (project.EmptyLiveDesign)
                return true;

            var lzr = Localizer;

            string title = lzr.GetCaption(MenuStrings.Failure_Dia_Syn);
            string caption = lzr.GetCaption(MenuStrings.Failure);

            foreach (string id in project.LiveDesignIds)
            {
                ICircuitDesign icd = project.FindLiveDesign(id);
                // FindLiveDesign is assumed to return non-null for every id in LiveDesignIds.
                if (icd.ActionManager.CanUndo || icd.ActionManager.CanRedo)
                {
                    XtraMessageBox.Show(title, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // All three managers are read from the database before any in-memory one is replaced.
            var connmgr = project.ShareConnMgrFromDB;
            var entity = project.ShareEntityMgrFromDB;
            var objCreationMgr = project.ObjectCreationMgrFromDB;

            project.ShareConnMgrFromMemory = connmgr;
            project.ShareEntityMgrFromMemory = entity;
            project.ObjectCreationMgrFromMemory = objCreationMgr;

            UpdateTreeAction act = new UpdateTreeAction(project, currDiagram, false, true, false);
            act.Execute();

            return true;
        }

        /// <summary>
        /// Replaces the wire spec of the selected project from an Excel file. The project must
        /// exist on the server, be used by no other user, and have no diagram open here. Its shared
        /// managers are loaded from the cache when they are not in memory. All of the project's
        /// diagrams are locked for the upload and released afterwards, whether the upload succeeds
        /// or fails.
        /// </summary>
        public bool UploadWireSpec()
        {
            var lzr = Localizer;
            var message = lzr.GetCaption(MenuStrings.No_selected_proj);
            var title = lzr.GetCaption(MenuStrings.Wire_spec_upload);
            var projectId = _prjTree.SelectedId;

            if (string.IsNullOrEmpty(projectId))
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var project = ProjectTree.FindProject(projectId);
            if (project == null)
            {
                message = lzr.GetCaption(MenuStrings.non_Existant_Project);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            var dbProject = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, projectId, module);
            if (dbProject == null)
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var op = new Dictionary<string, SzLock>();
            message = lzr.GetCaption(MenuStrings.Some_users_are_using_this_project);
            //Read Spec 일때는 프로젝트 내에 파일들이 하나라도 열려있으면 UpdateSpec이 안되도록 프로그램 막음.
            if (!NetObjBool.OnlyUsedProjectThisUser(projectId, module, new List<string>(), out op, dbProject))
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (ExistActiveDesign(projectId))
            {
                message = Localizer.GetCaption(MenuStrings.Incomplete);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var conn = project.ShareConnMgrFromMemory;
            var entity = project.ShareEntityMgrFromMemory;
            CacheProjectManager cacheManager;
            // When either in-memory manager is missing, both are filled from the cache. A missing
            // cache aborts before any lock is taken.
            if (conn == null || entity == null)
            {
                cacheManager = new CacheProjectManager(project);
                if (!cacheManager.Exists())
                {
                    message = lzr.GetCaption(MenuStrings.Try_soon);
                    XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                cacheManager.Set(project);
            }

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel files (*.xls or .xlsx)|*.xls;*.xlsx";
            ofd.Title = title;
            ofd.Multiselect = false;

            // The file is chosen before locking, so a cancelled dialog leaves no locks to release.
            if (ofd.ShowDialog() != DialogResult.OK) return false;

            var ids = new List<string>();
            Handshakes handshake = NetObjUtil.LockAll(projectId, module, out ids);
            if (!(handshake == Handshakes.Success))
            {
                message = lzr.GetCaption(MenuStrings.failOthersAndTryAgain);
                title = lzr.GetCaption(MenuStrings.Wire_spec_upload);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Util.WireSpecUploader io = new Util.WireSpecUploader(this, project, ofd.FileName);
            var suc = io.Do();

            var msgKey = suc?MenuStrings.SuccessUpload:MenuStrings.FailedUpload;
            var resultMessage = lzr.GetCaption(msgKey);


            // The release and the clearing of the open-diagram list both run, and a failure in
            // either is reported. The upload result shown afterwards is unaffected.
            handshake = NetObjUtil.ReleaseLockAll(projectId, ids, module);
            var ret = NetObjUpdater.ClearOpenDiagramList(module, projectId);
            if (!(handshake == Handshakes.Success) || ret == false)
            {
                message = lzr.GetCaption(MenuStrings.failedToReleaseLocks);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            XtraMessageBox.Show(resultMessage);

            return suc;
        }

#endif
        /// <summary>
        /// Rebuilds the selected project's wire spec from the server. It has the same preconditions
        /// as the upload but takes no diagram locks.
        /// </summary>
        public bool InitWireSpec()
        {
            /*
             * 프로젝트 마다 각기 Wire Spec을 가지고 있으므로 세션마다 Wire Spec을 서버와 동기화 시킬 필요가 없음.
             */

            var lzr = Localizer;
            var message = lzr.GetCaption(MenuStrings.No_selected_proj);
            var title = lzr.GetCaption(MenuStrings.Wire_spec_init);
            var projectId = _prjTree.SelectedId;

            if (string.IsNullOrEmpty(projectId))
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var project = ProjectTree.FindProject(projectId);
            if (project == null)
            {
                message = lzr.GetCaption(MenuStrings.non_Existant_Project);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            var dbProject = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, projectId, module);
            if (dbProject == null)
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var op = new Dictionary<string, SzLock>();
            message = lzr.GetCaption(MenuStrings.Some_users_are_using_this_project);
            if (!NetObjBool.OnlyUsedProjectThisUser(projectId, module, new List<string>(), out op, dbProject))
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (ExistActiveDesign(projectId))
            {
                message = Localizer.GetCaption(MenuStrings.Incomplete);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var conn = project.ShareConnMgrFromMemory;
            var entity = project.ShareEntityMgrFromMemory;
            CacheProjectManager cacheManager;
            if (conn == null || entity == null)
            {
                cacheManager = new CacheProjectManager(project);
                if (!cacheManager.Exists())
                {
                    message = lzr.GetCaption(MenuStrings.Try_soon);
                    XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                cacheManager.Set(project);
            }

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(); // Close the current.
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlUpdating));

            var io = new WireSpecInitializer(this, project);
            var suc = io.Do();

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false); // Close the current.

            var msgKey = suc ? MenuStrings.FinishWireSpec : MenuStrings.FaileFinishWireSpec;
            var resultMessage = lzr.GetCaption(msgKey);
            XtraMessageBox.Show(resultMessage);
            return suc;
        }

        /// <summary>
        /// Same flow as UploadWireSpec but for connector specs. The dialog titles reuse the
        /// wire-spec caption.
        /// </summary>
        public bool UploadConnectorSpec()
        {
            var lzr = Localizer;
            var message = lzr.GetCaption(MenuStrings.No_selected_proj);
            var title = lzr.GetCaption(MenuStrings.Wire_spec_upload);
            var projectId = _prjTree.SelectedId;

            if (string.IsNullOrEmpty(projectId))
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var project = ProjectTree.FindProject(projectId);
            if (project == null)
            {
                message = lzr.GetCaption(MenuStrings.non_Existant_Project);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            var dbProject = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECT, projectId, module);

            if (dbProject == null)
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var op = new Dictionary<string, SzLock>();
            message = lzr.GetCaption(MenuStrings.Some_users_are_using_this_project);
            //Upload Connector Spec 일때는 프로젝트 내에 파일들이 하나라도 열려있으면 UpdateSpec이 안되도록 프로그램 막음.
            if (!NetObjBool.OnlyUsedProjectThisUser(projectId, module, new List<string>(), out op, dbProject))
            {
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (ExistActiveDesign(projectId))
            {
                message = Localizer.GetCaption(MenuStrings.Incomplete);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var conn = project.ShareConnMgrFromMemory;
            var entity = project.ShareEntityMgrFromMemory;
            CacheProjectManager cacheManager;
            if (conn == null || entity == null)
            {
                cacheManager = new CacheProjectManager(project);
                if (!cacheManager.Exists())
                {
                    message = lzr.GetCaption(MenuStrings.Try_soon);
                    XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                cacheManager.Set(project);
            }

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel files (*.xls or .xlsx)|*.xls;*.xlsx";
            ofd.Title = title;
            ofd.Multiselect = false;
            if (ofd.ShowDialog() != DialogResult.OK) return false;

            var ids = new List<string>();
            Handshakes handshake = NetObjUtil.LockAll(projectId, module, out ids);
            if (!(handshake == Handshakes.Success))
            {
                message = lzr.GetCaption(MenuStrings.failOthersAndTryAgain);
                title = lzr.GetCaption(MenuStrings.Wire_spec_upload);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            ConnectorSpecUploader io = new ConnectorSpecUploader(this, project, ofd.FileName);
            var suc = io.Do();

            MenuStrings msgKey;
            if (suc) msgKey = MenuStrings.SuccessUpload;
            else msgKey = MenuStrings.FailedUpload;
            var resultMessage = lzr.GetCaption(msgKey);

            handshake = NetObjUtil.ReleaseLockAll(projectId, ids, module);
            var ret = NetObjUpdater.ClearOpenDiagramList(module, projectId);

            if (!(handshake == Handshakes.Success) || ret == false)
            {
                message = lzr.GetCaption(MenuStrings.failedToReleaseLocks);

                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            XtraMessageBox.Show(resultMessage);
            return suc;
        }

        public bool UploadSymbolXml()
        {
            CircuitDesignPresentor.Gui.Etc.FrmSymbolXmlSelector fsxs = new CircuitDesignPresentor.Gui.Etc.FrmSymbolXmlSelector();
            if (fsxs.ShowDialog() != DialogResult.OK) return false;

            var CSVFiles = fsxs.CSVFiles;
            var XMLFiles = fsxs.XmlFiles;
            if (CSVFiles.Count == 0 || XMLFiles.Count == 0) return false;

            ProjectSystem.Util.SymbolXmlUploader io = new ProjectSystem.Util.SymbolXmlUploader(this, CSVFiles, XMLFiles);
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Importer");

            frmIO.Text = "Symbol xml uploader";
            frmIO.TopMost = true;
            frmIO.StartPosition = FormStartPosition.CenterScreen;

            frmIO.ShowDialog();
            return true;
        }

        public void UploadConnectorHarnessCodes()
        {
            var projectId = ProjectTree.SelectedProjectId;
            if (string.IsNullOrEmpty(projectId))
            {
                XtraMessageBox.Show("Please select project tree node and then try again!");
                return;
            }

            var coder = new ConnectorHarnessCodeUploader(projectId);
            coder.Upload();
        }

        public void UploadUnitRequest()
        {
            var ur = new ProjectSystem.Util.UnitRequestUploader(this);
            ur.Do();
        }

        public void UploadLibColors()
        {
            CircuitDesignPresentor.Helper.Library.DBCommand.UpdateColors(new List<ColorCodeElement>() {
            
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Red", Abbreviation="R", Argb =Color.FromArgb(255, 255, 0, 0).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Green", Abbreviation="G", Argb =Color.FromArgb(255, 124, 252, 0).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Brown", Abbreviation="Br", Argb =Color.FromArgb(255, 139, 69, 19).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Yellow", Abbreviation="Y", Argb =Color.FromArgb(255, 255, 255, 0).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Gray", Abbreviation="Gr", Argb =Color.FromArgb(255, 128, 128, 128).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Black", Abbreviation="B", Argb =Color.FromArgb(255, 0, 0, 0).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Purple", Abbreviation="Pp", Argb =Color.FromArgb(255, 128, 0, 128).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Blue", Abbreviation="L", Argb =Color.FromArgb(255, 0, 0, 255).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Orange", Abbreviation="O", Argb =Color.FromArgb(255, 255, 140, 0).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "White", Abbreviation="W", Argb =Color.FromArgb(255, 255, 255, 255).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Pink", Abbreviation="P", Argb =Color.FromArgb(255, 255, 20, 147).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Silver", Abbreviation="Si", Argb =Color.FromArgb(255, 192, 192, 192).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Violet", Abbreviation="V", Argb =Color.FromArgb(255, 238, 130, 238).ToArgb()},
            new ColorCodeElement(){ Id= Generator.NewId(), Name = "Lavender", Abbreviation="La", Argb =Color.FromArgb(255, 230, 230, 250).ToArgb()},
                       
             });
        }

        public bool RepairSymbolFigure(bool showOutputText=false, bool doNotUpdateDB=false)
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(); // Close the current.
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlRepairing));
            var updater = new CircuitDesignPresentor.Etc.SymbolFigureModifier(this) { ShowOutputText=showOutputText, DoNotUpdateDB=doNotUpdateDB };
            var suc = updater.Do();
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false); // Close the current.

            if (!suc)
            {
                string message = Localizer.GetCaption(MenuStrings.Failure_Symbol_repair);
                string title = Localizer.GetCaption(MenuStrings.Failure);
                XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return suc;
        }

        /// <summary>
        /// Adds a child library node for each leaf symbol node of the symbol tree. A leaf is a
        /// level-2 node with no children. One child is added for each library id that resolves to a
        /// part row with a non-empty part number. Symbols that are missing, have no libraries, or
        /// whose libraries cannot be resolved are skipped.
        /// </summary>
        public bool AddLibraryNodeToTreeList(bool showOutputText = false, bool doUpdateDB = false)
        {
            var treeDoc = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.CVSTRUCTURE, "SymbolTree", Apps.SymbolEditor.ToString());
            if (treeDoc == null) return false;

            Dictionary<int, List<string>> catgToLibIds = new Dictionary<int, List<string>>();
            Dictionary<string, List<CVTreeNode>> symbolLibToSymbolNodes = new Dictionary<string, List<CVTreeNode>>();

            foreach (KeyValuePair<string, CVTreeNode> kv in treeDoc.Nodes)
            {
                CVTreeNode node = kv.Value;
                if (node.Level != 2) continue;

                var symbol = NetObjGetter.FindOneDocument<SymbolDocument>(Tables.PROJECT, node.Id, Apps.SymbolEditor.ToString());
                if (symbol == null)
                {
                    //messed up!
                    continue;
                }

                var libs = symbol.LibraryIds;
                if (libs.Keys.Count == 0)
                {
                    //messed up!
                    continue;
                }

                foreach (var k in libs.Keys)
                {
                    var libId = k;

                    if (!symbolLibToSymbolNodes.ContainsKey(libId)) symbolLibToSymbolNodes.Add(libId, new List<CVTreeNode>() { node });
                    else symbolLibToSymbolNodes[libId].Add(node);

                    if (!catgToLibIds.ContainsKey(node.Catg)) catgToLibIds.Add(node.Catg, new List<string>() { libId });
                    else catgToLibIds[node.Catg].Add(libId);
                }
            }

            var subNodesToBeAdded = new List<CVTreeNode>();
            foreach (var catgToLibId in catgToLibIds)
            {
                var eType = (SymbolType)catgToLibId.Key;
                // A library id can be added to a category once for every symbol that uses it, so
                // duplicates are removed here. The per-library node list itself can still repeat a
                // node.
                var libIds = catgToLibId.Value.Distinct();

                var entityType = TypeUtil.GetEntityTypeFromSymbolType(eType);
                var partDt = MemCachedPartLib.LstDt(entityType);
                if (partDt == null) continue; // database is messed up!

                foreach (var kv in libIds)
                {
                    string libId = kv;
                    var partRow = partDt.Rows.Find(libId);
                    if (partRow == null) continue; //messed

                    if (!symbolLibToSymbolNodes.ContainsKey(libId)) continue;
                    var nodes = symbolLibToSymbolNodes[libId];
                    foreach (var n in nodes)
                    {
                        var nd = n;

                        var chids = FindTreeNodes.ChildNodes(treeDoc, nd.Id);
                        // A node that already has children is skipped, which is why running this
                        // again adds no duplicates.
                        if (chids.Count != 0) continue;

                        var libName = MemCachedPartLib.CellValue<string>(partDt, partRow, CommonCol.PartNo);
                        if (string.IsNullOrEmpty(libName)) continue; //empty library name !!!

                        var ncn = new CVTreeNode(Generator.NewId(), nd.Id, libName, 4);
                        ncn.Catg = nd.Catg; //catg is up to node cat, CommPort couldn't have major, minor option-combi
                        ncn.Attrs.Add(CVTreeAttr.LibKey.ToString(), nd.FindAttribute(CVTreeAttr.LibKey.ToString()));
                        ncn.Attrs.Add(CVTreeAttr.SymKey.ToString(), libId);

                        subNodesToBeAdded.Add(ncn);
                    }
                }
            }

            if (showOutputText)
            {
                var str = "Add Nodes Count : " + subNodesToBeAdded.Count;
                AppendOutputTxt(str);
            }

            if (doUpdateDB)
            {
                treeDoc.AddNodes(subNodesToBeAdded);
                var msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjUtil.AddOlderFormUpdate(msg, Apps.SymbolEditor.ToString(), Tables.CVSTRUCTURE, treeDoc);

                var messageSender = new MessageSender(msg);
                var recv = messageSender.Send(true);

                // The return value is true only when the update was sent and the reply is not null
                // and carries a non-negative handshake. With doUpdateDB false the result is always false.
                if (recv != null && recv.Handshake >= 0)
                {
                    return true;
                }
            }
            
            return false;
        }

        public bool ExportSymbolLibrary()
        {
            var treeDoc = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.CVSTRUCTURE, "SymbolTree", Apps.SymbolEditor.ToString());
            if (treeDoc == null) return false;

            DateTime current = DateTime.Now;

            int year = current.Year;
            int month = current.Month;
            int day = current.Day;

            string monthStr = month < 10 ? "0" + month.ToString() : month.ToString();
            string dayStr = day < 10 ? "0" + day.ToString() : day.ToString();

            SaveFileDialog sfd = new SaveFileDialog();
            string ext = "jcpf";
            string filter = "(*." + ext + ")|*." + ext;
            sfd.Filter = filter;
            sfd.DefaultExt = ext;
            sfd.FileName = "SymbolLibrary_" + year.ToString() + monthStr + dayStr;

            if (sfd.ShowDialog() != DialogResult.OK)
            {
                sfd.Dispose();
                sfd = null;
                return false;
            }
            
            ProjectSystem.IO.IDataIO io = new SymbolLibraryExporter(this, treeDoc, sfd.FileName);
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Exporter");

            frmIO.Text = "Symbol";
            frmIO.ShowDialog();
            sfd.Dispose();
            sfd = null;
            return true;
        }

        public bool ImportSymbolLibrary()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            string ext = "jcpf";
            string filter = "(*." + ext + ")|*." + ext;
            ofd.Filter = filter;
            ofd.DefaultExt = ext;

            if (ofd.ShowDialog() != DialogResult.OK)
            {
                ofd.Dispose();
                ofd = null;
                return false;
            }

            ProjectSystem.IO.IDataIO io = new SymbolLibraryImporter(this, ofd.FileName);
            FrmProjectIO frmIO = new FrmProjectIO(this, io, "Importer");

            frmIO.Text = "Symbol";
            frmIO.ShowDialog();
            ofd.Dispose();
            ofd = null;
            return true;
        }
        #endregion
#if DUPLICATE_COPY

        public void ZoomFigure(string figureId)
        {
            if (ActiveDesign == null) return;

            CadControl cad = ActiveDesign.Presentor as CadControl;

            IFigure f = cad.FigureContainer.FindFigure(figureId);
            if (f == null) return;
            cad.SelectionService.SelectionFigures.Clear();
            cad.SelectionService.FigureControllers.Clear();
            cad.SelectionService.AddFigureController(f);
            // Zooms to the single figure with a factor of 1.1 after making it the only selection.
            ZoomToFiguresAction act = new ZoomToFiguresAction(cad.View, new List<IFigure>() { f }, 1.1);
            act.Run();
        }

        #region Event Handlers
        private void CAD_KeyDown(object sender, KeyEventArgs e)
        {
            KeyController c = new KeyController(this);
            c.Do(e);
        }

        private void CAD_EnterHover(ZenbeNex.IFigure figure)
        {
        }

        private void CAD_LeaveHover()
        {
        }

        private void CAD_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownController c = new MouseDownController(this);
            c.Do(e);

            CircuitDesignPresentor.Etc.ToggleTabViewActor ttv = new CircuitDesignPresentor.Etc.ToggleTabViewActor(Guis.TabView);
            ttv.Do(e);
        }

        private void CAD_MouseMove(object sender, MouseEventArgs e)
        {
            _mmc.Do(e);
        }

        private void CAD_MouseUp(object sender, MouseEventArgs e)
        {
            MouseUpController c = new MouseUpController(this);
            c.Do();
        }

        private void CAD_EndFigureMove()
        {
            FinishedFigureInteractionController c = new FinishedFigureInteractionController(this);
            c.Do();
        }

        /// <summary>
        /// After a mouse-up commit, this carries out the work the batch pool asked for: first
        /// forced saves, then undo-history clears. Both sets are emptied afterwards so they are not
        /// handled again on the next commit.
        /// </summary>
        private void CAD_CommitAfterMouseUpAction()
        {
            ICircuitDesign icd = ActiveDesign;
            if (icd == null) return;

            if (icd.BatchActionPool.EnforceSaveDesignIds.Count > 0)
            {
                // Saving runs before the undo clear. ClearUndoHistory marks a diagram dirty only
                // when it can still undo, so the order decides which diagrams end up flagged.
                SaveDiagramsEnforceably(icd.BatchActionPool.EnforceSaveDesignIds.Keys, true);
            }

            if (icd.BatchActionPool.CanNotUndoDesignIds.Count > 0)
            {
                ClearUndoHistory(icd.BatchActionPool.CanNotUndoDesignIds.Keys);
            }

            icd.BatchActionPool.EnforceSaveDesignIds.Clear();
            icd.BatchActionPool.CanNotUndoDesignIds.Clear();
        }

        private void CAD_SelectFigure(ZenbeNex.IFigure figure)
        {
            SelectController c = new SelectController(this, figure);
            c.Do();
        }

        private void CAD_UnSelectFigure(ZenbeNex.IFigure figure)
        {
            UnSelectController c = new UnSelectController(this, figure);
            c.Do();
        }

        private void CAD_ClipSelect(List<ZenbeNex.IFigure> figures)
        {
            ClipSelController c = new ClipSelController(this, figures);
            c.Do();
        }

        private void CAD_ClearSelect()
        {
            ClearSelController c = new ClearSelController(this);
            c.Do();
        }

        private void CAD_MouseHover(object sender, EventArgs e)
        {
        }

        private void CAD_SizeChanged(object sender, EventArgs e)
        {
        }

        #endregion
#endif
    }
}
