/*
 * Builds and shows the right-click menu for a design node in the project tree, and runs the design
 * action the user picks from it. The constructor captures the active module ID, the selected tree
 * node ID and a user record once, and the menu and most handlers then act on that captured node.
 * CreateCxtMenu picks one of two item sets by module and enables each item from three facts:
 * whether the node's diagram is open, whether the active design has pending changes, and the "Edit
 * Drawing" permission. For a read-only diagram it then passes the menu to GUIUtil with only the
 * open caption listed. Each click handler rechecks the node level or the app type, and checks
 * permission again, before calling into IApp.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using NetDataPkg;
using Localization;
using LocalizationPackage;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Util;
using DevExpress.XtraTreeList.Nodes;

namespace ProjectSystem.ContextMenuController
{
    class DesignTreeNodeCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;
        private string _appID;
        /// <summary>
        /// Read from the tree once, in the constructor. Handlers that use this field act on that
        /// node even if the selection changes later. ExportDrawing_Click and ReleaseLock_Click read
        /// the live SelectedId instead.
        /// </summary>
        private string _selectedNodeID;
        private SzUser _su;
        public DesignTreeNodeCxtMenuController(IApp app)
        {
            _app = app;
            _appID = AccessConfigService.AccessConfiguration.ActiveModule;
            _selectedNodeID = _app.ProjectTree.SelectedId;
            _su = NetObjGetter.GetSzInfoAsUserAuth<SzUser>(Tables.CdsSenzUser, AccessConfigService.AccessConfiguration.User, "");
        }

        #region ICxtMenuController 멤버

        /// <summary>
        /// A new menu is built on every call, so item states reflect the app at the moment the menu
        /// opens.
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            DXPopupMenu dsm = CreateCxtMenu();
            MenuManagerHelper.ShowMenu(dsm, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu dsm = new DXPopupMenu();
            // activeDevice becomes true only when the selected node is a design node whose diagram
            // is already open. liveDesign becomes true when the active design has undo history or
            // is flagged dirty.
            bool activeDevice = false;
            bool liveDesign = false;

            if (IsDesignNode)
            {
                if (_app.ContainsDiagram(_selectedNodeID))
                    activeDevice = true;
            } 

            // This check uses the app's active design, not a lookup by _selectedNodeID.
            if ( _app.ActiveDesign is not null )
            {
                if (_app.ActiveDesign.ActionManager.CanUndo || _app.ActiveDesign.EnableSaveDirty)
                    liveDesign = true;
            }

            // The direct member access on the "as" result requires _app to be an AboveApp; any
            // other IApp throws NullReferenceException here.
            AppGuis guis = (_app as AboveApp).Guis;
            // Icons are picked from the diagram node image list by fixed index, so that list's
            // order must keep these positions. Index 13 is shared by both DSI items.
            DevExpress.Utils.ImageCollection ic = guis.DiagramNodeImgList;
            MenuLocalizer loc = _app.Localizer;
            LocMenu lm;
            //더치펜 : 메뉴 변경하기
            if (_appID != CommPackage.Apps.CircuitDesignDutchPen.ToString())
            {

                // Example for this branch, with the design open, unsaved changes and permission
                // granted: Open is disabled, Save, Edit and Import are enabled, and Delete and
                // ReleaseLock are disabled because they require the diagram to be closed.
                lm = loc.GetMenu(MenuStrings.OpenDesign);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(OpenDiagram_Click), ic.Images[0]) { Enabled = !activeDevice });

                lm = loc.GetMenu(MenuStrings.SaveDesign);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(SaveDiagram_Click), ic.Images[1]) { Enabled = activeDevice && liveDesign && EnabledByAuth("Edit Drawing")});

                lm = loc.GetMenu(MenuStrings.EditDiagramInfo);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(EditDesign_Click), ic.Images[2]) { Enabled = EnabledByAuth("Edit Drawing")});

                lm = loc.GetMenu(MenuStrings.DeleteDesign);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(DeleteDesign_Click), ic.Images[3]) { Enabled = !activeDevice && EnabledByAuth("Edit Drawing")});

                lm = loc.GetMenu(MenuStrings.Import);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(Import_Click), ic.Images[7]) { Enabled = activeDevice && EnabledByAuth("Edit Drawing")});

                lm = loc.GetMenu(MenuStrings.ReleaseLock);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(ReleaseLock_Click), ic.Images[11]) { Enabled = !activeDevice && EnabledByAuth("Edit Drawing") });

            }
            else {
                

                // This branch has nine items and no Import item. It adds Copy, ExportDrawing and
                // the two DSI items. BeginGroup places separators before ExportDrawing and
                // ReleaseLock.
                lm = loc.GetMenu(MenuStrings.OpenDesign);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(OpenDiagram_Click), ic.Images[0]) { Enabled = !activeDevice });

                lm = loc.GetMenu(MenuStrings.SaveDesign);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(SaveDiagram_Click), ic.Images[1]) { Enabled = activeDevice && liveDesign && EnabledByAuth("Edit Drawing") });

                lm = loc.GetMenu(MenuStrings.EditDiagramInfo);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(EditDesign_Click), ic.Images[2]) { Enabled = EnabledByAuth("Edit Drawing") });

                lm = loc.GetMenu(MenuStrings.DeleteDesign);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(DeleteDesign_Click), ic.Images[3]) { Enabled = !activeDevice && EnabledByAuth("Edit Drawing") });

                lm = loc.GetMenu(MenuStrings.CopyDesign);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(CopyDesign_Click), ic.Images[14]) { Enabled = !activeDevice && EnabledByAuth("Edit Drawing") });

                lm = loc.GetMenu(MenuStrings.ExportDrawing);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(ExportDrawing_Click), ic.Images[6]) { Enabled = !activeDevice && EnabledByAuth("Edit Drawing"), BeginGroup = true });

                lm = loc.GetMenu(MenuStrings.ExportDSI_MFG);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(ExportDSI_Click), ic.Images[13]) { Enabled = activeDevice && EnabledByAuth("Edit Drawing") });

                lm = loc.GetMenu(MenuStrings.ImportDSI_MFG);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(ImportDSI_Click), ic.Images[13]) { Enabled = activeDevice && EnabledByAuth("Edit Drawing") });

                lm = loc.GetMenu(MenuStrings.ReleaseLock);
                dsm.Items.Add(new DXMenuItem(lm.Caption, new System.EventHandler(ReleaseLock_Click), ic.Images[11]) { Enabled = !activeDevice && EnabledByAuth("Edit Drawing"), BeginGroup = true });

            }
            // Runs after every item is added, so the read-only pass sees the finished menu.
            UnableCxtMenusWhenReadOnlyProject(dsm);
            return dsm;
        }

        /// <summary>
        /// Passes false as the second argument, while the click handlers pass true when they
        /// recheck permission. The menu tests the literal "Edit Drawing", whereas the handlers use
        /// AuthUtil.GetEditDrawingAuth(_appID).
        /// </summary>
        private bool EnabledByAuth(string authStr)
        {
            return _app.EnabledByAuth(authStr, false);
        }

        private void UnableCxtMenusWhenReadOnlyProject(DXSubMenuItem dsm )
        {
            // Returns at once unless the selected diagram is read-only, leaving the item states
            // from CreateCxtMenu untouched.
            if (_app.IsReadOnlyDiagram(_selectedNodeID) == false) return;
            if (dsm == null) return;

            // Items are matched by caption text. The localized OpenDesign caption here must equal
            // the one used in CreateCxtMenu, or the open item is not recognised.
            Dictionary<string, bool> dicMenu = new Dictionary<string, bool>();
            MenuLocalizer loc = _app.Localizer;
            Localization.LocMenu lm = loc.GetMenu(MenuStrings.OpenDesign);
            dicMenu.Add(lm.Caption, true);

            GUIUtil.UnableCxtMenus(dsm, dicMenu);
        }

        /// <summary>
        /// Checks run in a fixed order: the module check, then a warning that stops the export
        /// while the diagram is open (matching the menu's !activeDevice rule), and finally the
        /// permission prompt.
        /// </summary>
        private void ExportDrawing_Click( object sender, System.EventArgs e)
        {
            if( _appID == CommPackage.Apps.CircuitDesignDutchPen.ToString()) {
                XtraMessageBox.Show("Coming soon.");
                return;
            }

            string selectedId = _app.ProjectTree.SelectedId;
            if( _app.ContainsDiagram( selectedId))
            {
                string msg = _app.Localizer.GetCaption( LocalizationPackage.MenuStrings.MShouldNotLiveThisInfoMsg);
                string caption = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MWarning);
                XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            // The exported file is named after the tree node's display name, while the node ID
            // identifies the diagram.
            TreeListNode tln = _app.ProjectTree.GetNodeById(selectedId);
            string diagramName = _app.ProjectTree.GetName(tln);
            
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;

            _app.ExportDrawing(diagramName, selectedId);
        }

        private void ReleaseLock_Click(object sender, System.EventArgs e)
        {
            // Unlocking needs a design node, a non-empty selected ID and a parent node ID, which
            // is used as the project ID. It returns silently if any of these is missing, before
            // permission is asked.
            if (!IsDesignNode) return;

            string dsnID = _app.ProjectTree.SelectedId;
            if (string.IsNullOrEmpty(dsnID)) return;
            string prjID = _app.ProjectTree.ParentNodeId(dsnID);
            if (string.IsNullOrEmpty(prjID)) return;

            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            // The design name is looked up on the app's current Project by design ID, not read
            // from the tree.
            string dsnName = _app.Project.DesignName(dsnID);
            _app.UnlockDiagram(prjID, dsnID, dsnName);
        }

        private void Report_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetReportAuth(_appID), true))
                return;
            _app.GenReportInProject();
        }


        /// <summary>
        /// Loads the captured node without a permission check; the menu disables this item once the
        /// diagram is open.
        /// </summary>
        private void OpenDiagram_Click( object sender, System.EventArgs e)
        {
            if( IsDesignNode )
            {
                _app.LoadDesign(_selectedNodeID, false);
            }
        }

        private void SaveDiagram_Click( object sender, System.EventArgs e)
        {
            if( IsDesignNode )
            {
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;

                // Saves the open design object found by node ID. The menu offers Save only while
                // the diagram is open.
                ICircuitDesign design = _app.GetLiveDesign(_selectedNodeID);
                _app.SaveDiagram(design, false, false);
            }
        }

        private void EditDesign_Click( object sender, System.EventArgs e)
        {
            if( IsDesignNode )
            {
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;
                _app.EditDesign( _selectedNodeID);
            }
        }

        private void CopyDesign_Click(object sender, System.EventArgs e)
        {
            if (IsDesignNode)
            {
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;
                _app.CopyDesign(_selectedNodeID);
            }
        }


        private void DeleteDesign_Click( object sender, System.EventArgs e)
        {
            if( IsDesignNode )
            {
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;

                _app.DeleteDiagram(_selectedNodeID);
            }
        }

        /// <summary>
        /// This handler does not check IsDesignNode. It needs the concrete AboveApp for EditCmds
        /// and returns quietly for any other IApp.
        /// </summary>
        private void Import_Click(object sender, System.EventArgs e)
        {
            AboveApp ap = _app as AboveApp;
            if (ap == null) return;

            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;

            ap.EditCmds.ImportDxf();
        }

        /// <summary>
        /// Works on the app's active design rather than on the selected node. The exporter is built
        /// before the dialog, and the file is written only when the dialog returns OK.
        /// </summary>
        private void ExportDSI_Click(object sender, System.EventArgs e)
        {
            if (_app == null || _app.ActiveDesign == null) return;
            DSI_Export_CADvizorMFG exp = new DSI_Export_CADvizorMFG(_app.ActiveDesign, "dsnId", "lorlevel");

            SaveFileDialog sd = new System.Windows.Forms.SaveFileDialog();
            sd.FileName = "CADvizor.dsi";
            sd.Filter = "DSI File (*.dsi)|*.dsi";
            if (sd.ShowDialog() == DialogResult.OK)
            {
                exp.Export(sd.FileName);
                XtraMessageBox.Show("save complete DSI file.");
            }
        }

        /// <summary>
        /// Also acts on the active design. The importer is only constructed here, and the whole
        /// view is then re-rendered with RenderAll(true) before the completion message.
        /// </summary>
        private void ImportDSI_Click(object sender, System.EventArgs e)
        {
            if (_app == null || _app.ActiveDesign == null) return;

            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "DSI Files|*.dsi";
            od.Title = "Select DSI file.";
            if (od.ShowDialog() == DialogResult.OK)
            {
                DSI_Import_CADvizorMFG imp = new DSI_Import_CADvizorMFG(_app.ActiveDesign, _app, od.FileName);
                _app.ActiveDesign.Presentor.View.RenderAll(true);
                XtraMessageBox.Show("Complete DSI file import.");
            }
        }

        /// <summary>
        /// Reads the tree's current selection level on every access, so the answer follows the live
        /// tree rather than _selectedNodeID.
        /// </summary>
        private bool IsDesignNode
        {
            get
            {
                int level = _app.ProjectTree.SelectedLevel;
                if (level == (int) ETreeItemPrivilegeLevel.Design) return true ;
                else return false;
            }
        }
        #endregion
    }
}
