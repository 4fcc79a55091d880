/*
 * Command handlers behind the project window's menu actions. They save diagrams and create or open
 * projects after an authorization check for the active module. They also toggle the project
 * navigation pane and the output tab panel, and rearrange the open documents of the tabbed view
 * into document groups. Each handler returns true when the command ran, and false when
 * authorization is refused or there is nothing to rearrange. The output panel toggle keeps its
 * last visible height in _tabHeight, seeded from the panel's height at construction, so a hidden
 * panel can be restored.
 */
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Document; (no file declares this namespace)
using CircuitDesignPresentor.Util;
using AccessConfigService;
using NetDataAccess;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;

namespace ProjectSystem
{
    public class ProjectCmdMgr : CmdMgr
    {
        AppGuis _guis;
        /// <summary>
        /// Last non-zero height of the output tab control, applied again when the panel is shown.
        /// </summary>
        int _tabHeight = 0;      

        #region Methods
        public ProjectCmdMgr(IApp app): base(app)
        {            
            // The app must be an AboveApp; any other IApp makes the cast yield null and the Guis
            // access throw.
            _guis = (app as AboveApp).Guis;
            _tabHeight = _guis.OutputTabControl.Height;
        }

        public bool SaveActiveDesign()
        {
            string appId = AccessConfiguration.ActiveModule;
            // Saving needs the edit-drawing right for the active module; when it is refused,
            // nothing is saved and false is returned.
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(appId), true)) return false;

            _app.SaveActiveDiagram();

            return true;            
        }

        public bool SaveAll()
        {
            string appId = AccessConfiguration.ActiveModule;
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(appId), true)) return false;

            _app.SaveAllDiagrams(false);

            return true;
        }

        public bool OpenProject()
        {
            return _app.OpenProject();
        }
        
        public bool CreateProject()
        {
            string appId = AccessConfiguration.ActiveModule;
            // Creating a project needs the edit-project right, while OpenProject runs with no
            // check.
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(appId), true)) return false;
            
            return _app.CreateProject();
        }

        public bool ExpandOrShrinkProjectNavBar()
        {
            AppGuis g = (_app as AboveApp).Guis;

            NavBarControl c = g.ProjectNavBar;
            NavPaneState s = c.OptionsNavPane.NavPaneState;
            // Any state other than Collapsed or Expanded keeps this default target and becomes
            // Collapsed.
            NavPaneState target = NavPaneState.Collapsed;
            switch (s)
            {
                case NavPaneState.Collapsed:
                    target = NavPaneState.Expanded;
                    break;
                case NavPaneState.Expanded:
                    target = NavPaneState.Collapsed;
                    break;
            }

            c.OptionsNavPane.NavPaneState = target;
            return true;
        }
        
        public bool ExpandOrShrinkOutputTabControl()
        {
            XtraTabControl osc = _guis.OutputTabControl;            

            // Height 0 means hidden. For example, a 200-pixel panel stores 200 and drops to 0, and
            // the next call sets it back to 200.
            if (osc.Height > 0)
            {
                _tabHeight = osc.Height;
                osc.Height = 0;
            }
            else
            {
                osc.Height = _tabHeight;
            }                        
            return true;
        }

        public bool ShowAllShortcut()
        {
            return true;
        }
        
        public bool NewVerticalTabGroup()
        {
            if (!NewTabGroup(System.Windows.Forms.Orientation.Horizontal)) return false;

            var tabView = _guis.TabView;
            // The view's orientation is set only after NewTabGroup succeeds, because NewTabGroup
            // compares the requested orientation with the current one.
            tabView.Orientation = System.Windows.Forms.Orientation.Horizontal;
            return true;
        }        

        public bool NewHorizontalTabGroup()
        {
            if (!NewTabGroup(System.Windows.Forms.Orientation.Vertical)) return false;

            var tabView = _guis.TabView;
            tabView.Orientation = System.Windows.Forms.Orientation.Vertical;
            return true;
        }

        public bool ScatterTabGroup()
        {
            var tabView = _guis.TabView;
            var documents = tabView.Documents;

            // Collapses the layout into one group; each tabbed Document is re-docked into the
            // single new group.
            tabView.Orientation = System.Windows.Forms.Orientation.Vertical;
            tabView.DocumentGroups.Clear();
            tabView.DocumentGroups.Add(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup());

            foreach (var item in documents)
            {
                var doc = item as DevExpress.XtraBars.Docking2010.Views.Tabbed.Document;
                if (doc == null) continue;

                tabView.Controller.Dock(doc, tabView.DocumentGroups[0]);
            }

            return true;
        }

        /// <summary>
        /// Puts each document in its own group. It needs at least two documents. When the
        /// orientation already matches and there is already one group per document, nothing changes
        /// and false is returned. Example: three documents in one group with the same orientation
        /// give groupCount 1, so the groups are rebuilt into three.
        /// </summary>
        bool NewTabGroup(System.Windows.Forms.Orientation or)
        {
            AppGuis g = (_app as AboveApp).Guis;
            var tabView = g.TabView;

            var documents = tabView.Documents;            
            int docCount = documents.Count;
            if (docCount < 2) return false;

            int groupCount = tabView.DocumentGroups.Count;
            
            if (or == tabView.Orientation)
            {
                if (docCount == groupCount) return false;
            }           
            
            tabView.DocumentGroups.Clear();

            foreach(var item in documents)
            {
                // A group is added for every item, even one that is not a tabbed Document and is
                // then skipped.
                var newGroup = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup();
                tabView.DocumentGroups.Add(newGroup);
                             
                var doc = item as DevExpress.XtraBars.Docking2010.Views.Tabbed.Document;
                if (doc == null) continue;

                tabView.Controller.Dock(doc, newGroup);
            }
            
            return true;
        }
        #endregion
    }
}
