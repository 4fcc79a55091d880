/*
 * Runs the symbol editor panel's docking and tab behaviour. Header buttons create a symbol
 * project, add a symbol design under the root of the project-tree node last hit, or rebuild the
 * symbol tree. Activating a tab syncs the active design, the tree focus, the property panel and
 * the search form. Closing a tab picks a neighbour to activate, asks about saving and drops the
 * design from the live map. Open designs live in _symbolLiveDesigns, keyed by each document's Tag
 * string, and _activeDesign points at one of them. Saving goes through SymbolDiagramSaver behind a
 * progress splash, and only when _isMaster is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking;
using ZenbeNex;
using ProjectSystem.Util;
using ProjectSystem.Action;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking2010;

using CircuitDesignPackage.Document;
// using CircuitDesignPersistence; (no file declares this namespace)
using CircuitDesignPresentor;
// using Lemonade.FATP.Update; (no file declares this namespace)
// using WiringSystem.AccountManager; (no file declares this namespace)
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraSplashScreen;
using CircuitDesignPresentor.Gui;
// using CircuitDesignPersistence.DataAccessObjects; (no file declares this namespace)
using ProjectSystem.UI;
// using WiringSystem.Query; (no file declares this namespace)
using DevExpress.XtraTreeList.Nodes;
// using Lemonade.CADMessaging; (no file declares this namespace)
// using Lemonade.Annotation.ANA.Kernel; (no file declares this namespace)

namespace ProjectSystem
{
    public partial class PnlNewSymbol : DevExpress.XtraEditors.XtraUserControl
    {

        /// <summary>
        /// Picks the action by comparing the pressed button by reference with dockPanel2's header
        /// buttons: index 2 runs a SymbolProjectCreator, index 1 adds a design and index 0 rebuilds
        /// the tree. Reordering the header buttons changes which action each one runs.
        /// </summary>
        private void PnlNewSymbol_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.ButtonEventArgs e)
        {
            if (e.Button == dockPanel2.CustomHeaderButtons[2])
            {
                SymbolProjectCreator crt = new SymbolProjectCreator(_app);
                crt.Do();
            }

            if(e.Button == dockPanel2.CustomHeaderButtons[1])
            {
                // Nothing is created when the project tree or its hit node is missing.
                if (_app.SymbolProjectTree == null) return;
                TreeListNode hit = _app.SymbolProjectTree.HitNode;
                if (hit == null) return;



                int category = _app.SymbolProjectTree.GetCategory(hit);
                // Nodes whose category is 2 get no new design.
                if (category == 2) return;
                // The design is created under the root's id, so a click on any descendant of the
                // same root has the same effect.
                TreeListNode root = _app.SymbolProjectTree.GetRootNode(hit);
                if (root == null) return;
                string rootId = _app.SymbolProjectTree.GetId(root);

                NewSymbolDesignCreator(rootId);

            }

            if (e.Button == dockPanel2.CustomHeaderButtons[0])
            {
                SymbolTreeBuilder();
            }
        }

        private void TabbedView1_DocumentActivated(object sender, DocumentEventArgs e)
        {
            // The Tag string is the key into _symbolLiveDesigns, so untagged documents are
            // ignored. An id that is not live leaves _activeDesign unchanged.
            if (e.Document.Tag == null) return;
            string id = e.Document.Tag.ToString();

            if (_symbolLiveDesigns.ContainsKey(id)) _activeDesign = _symbolLiveDesigns[id];

            TabbedView view = sender as TabbedView;
            if (view.Documents.Count != 0)
            {
                CadControl cad = view.Documents[0].Control as CadControl;
                string _tabId = cad.Id;
                TreeListNode node = SymbolMainTree.GetNodeById(_tabId);
                string text = SymbolMainTree.GetName(node);

                // Focuses the tree node whose Id field equals the activated tab's Tag, then
                // refreshes the property panel for the active design.
                SymbolMainTree.FocusedNode = SymbolMainTree.FindNodeByFieldValue("Id", id);
                if (_activeDesign != null) ActivateProperty();
            }
            
            #region For SearchForm
            // When the search form is open, it is pointed at the new active design so results
            // match the visible tab. This expects the design's App to be an AboveApp.
            if(_activeDesign != null)
            {
                AboveApp app = _activeDesign.App as AboveApp;
                if (app.SearchFormShowed)
                {                    
                    _frmSymbolFind.changeActiveDesign(_activeDesign);
                }
            }
            #endregion
        }

        private void TabbedView1_DocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            // BeginUpdate and EndUpdate bracket every path, including a cancelled close, so the
            // view repaints once.
            tabbedView1.BeginUpdate();

            // Picks the tab to activate after the close. It takes the left neighbour, or index 1
            // when the first tab closes. Closing index 3 of 5 picks index 2, closing index 0 of 3
            // picks index 1, and closing the only tab picks none. Documents not in the docked list
            // fall back to the first docked one, or to a floating neighbour by the same rule.
            int index = tabbedView1.Documents.IndexOf(e.Document);
            BaseDocument newDoc = null;

            if (tabbedView1.Documents.Count == 1)
            {
                // The property panel is cleared as soon as the last docked tab starts closing,
                // before the user can cancel.
                ClearSymbolProperty();
            }

            if (index > 0)
                newDoc = tabbedView1.Documents[index - 1];

            if (index == 0 && tabbedView1.Documents.Count > 1)
                newDoc = tabbedView1.Documents[1];

            if (index < 0 && tabbedView1.Documents.Count > 0)
                newDoc = tabbedView1.Documents[0];

            if (index < 0 && tabbedView1.Documents.Count == 0
                && tabbedView1.FloatDocuments.Count > 1)
            {
                int indexFloat = tabbedView1.FloatDocuments.IndexOf(e.Document);
                if (indexFloat > 0)
                    newDoc = tabbedView1.FloatDocuments[indexFloat - 1];
                if (indexFloat == 0 && tabbedView1.FloatDocuments.Count > 1)
                    newDoc = tabbedView1.FloatDocuments[1];
            }

            // Only the master panel runs the save prompt. A non-master closes without saving and
            // activates no neighbour here. A Cancel result sets e.Cancel, which keeps the tab
            // open.
            if (_isMaster)
            {
                DialogResult result = CloseDesignTab(e.Document);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (newDoc != null)
                    {
                        (tabbedView1.Controller as IBaseViewController).Activate(newDoc);
                        // Updates _activeDesign at once instead of waiting for the activation
                        // event. The neighbour's Tag is read without a null check.
                        if (_symbolLiveDesigns.ContainsKey(newDoc.Tag.ToString())) _activeDesign = _symbolLiveDesigns[newDoc.Tag.ToString()];

                    }


                }
            }



            tabbedView1.EndUpdate();
        }

        public void ClearSymbolProperty()
        {
            _pnlProperty.LibraryResetData();
        }

        /// <summary>
        /// Returns No for documents that are not live designs, which lets the close go ahead with
        /// nothing saved. Otherwise it takes one of three paths: forced save, read-only, or normal
        /// prompt.
        /// </summary>
        private DialogResult CloseDesignTab(BaseDocument doc)
        {
            if (doc == null) return DialogResult.No;

            DialogResult dialogResult = DialogResult.None;
            if (doc.Tag == null) return DialogResult.No;

            string id = doc.Tag.ToString();

            if (!_symbolLiveDesigns.ContainsKey(id)) return DialogResult.No;
            ICircuitDesign icd = _symbolLiveDesigns[id];

            if (icd == null) return DialogResult.No;

            string caption = _app.DiagramDialogCaption(doc.Caption);

            // The user is asked about saving only when an undoable action exists or the design's
            // save-dirty flag is set.
            bool isFirstTimeSave = icd.ActionManager.CanUndo;
            bool isStartingSave = icd.EnableSaveDirty;
            _closeSuccess = true;

            bool isForceSave = icd.EnforceSaveDirty;

            // A forced-dirty design is saved after an OK-only notice, and a failed save cancels
            // the close. This branch and the read-only branch clear the design's caches but leave
            // its entry in _symbolLiveDesigns.
            if (isForceSave)
            {
                String do_u_want_update = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.CrtColorSchemeDeleteForceCaption);
                XtraMessageBox.Show( do_u_want_update, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                _closeSuccess = this.SaveDiagram(icd , false , true );

                if (_closeSuccess == false) return DialogResult.Cancel;

                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, icd);
                CachedFinder.RemoveCacheManagers(new List<string>() { icd.Id });

                return DialogResult.Yes;
            }
            else if (icd.ReadOnly)
            {
                // Read-only designs pass closeDiagramNonSave as true, which SaveDiagram forwards
                // to SymbolDiagramSaver and which also skips the splash.
                _closeSuccess = this.SaveDiagram(icd , true , true );

                if (_closeSuccess == false) return DialogResult.Cancel;

                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, icd);
                CachedFinder.RemoveCacheManagers(new List<string>() { icd.Id });

                return DialogResult.Yes;
            }
            else
            {
                if (isFirstTimeSave || isStartingSave)
                {
                    string save_or_not = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.DiagramClosingSaveExact);
                    // During close-all, Cancel is not offered, so a single tab cannot stop the
                    // batch.
                    if (_app.CloseAllDiagrams)
                        dialogResult = XtraMessageBox.Show(save_or_not, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    else
                        dialogResult = XtraMessageBox.Show(save_or_not, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (dialogResult == DialogResult.Yes)
                    {
                        // Yes calls the parameterless SaveDiagram, whose result does not update
                        // _closeSuccess.
                        SaveDiagram();
                    }

                    // No still calls SaveDiagram, with closeDiagramNonSave true.
                    if (dialogResult == DialogResult.No)
                        _closeSuccess = this.SaveDiagram(icd , true , true );
                }
                else
                {
                    //닫히는거.
                    dialogResult = DialogResult.Ignore;
                    // An unchanged design returns Ignore, which the caller treats as "not
                    // cancelled".
                    _closeSuccess = this.SaveDiagram(icd , true , true );
                }

                if (dialogResult == DialogResult.Cancel)
                    return dialogResult;

                if (_closeSuccess == false) return DialogResult.Cancel;
                // Only this branch removes the design from the map. When the map empties,
                // _activeDesign is cleared so nothing points at a closed design.
                _symbolLiveDesigns.Remove(id);

                if (_symbolLiveDesigns.Count == 0) _activeDesign = null;

                return dialogResult;
            }


        }

        private void TabbedView1_DocumentClosed(object sender, DocumentEventArgs e)
        {
            // After the close, unhooks the key handler and disposes the CadControl; content of any
            // other type is left alone.
            CadControl cad = e.Document.Control as CadControl;
            if (cad != null)
            {
                cad.KeyDown -= Cad_KeyDown;
                cad.Dispose();
                cad = null;
            }
        }

        private void dock_pnl_property_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            // Closing the property panel is turned into hiding it, so the panel and its state
            // survive and can be shown again.
            e.Cancel = true;
            dock_pnl_property.Hide();
        }
        private void dockManager1_StartDocking_1(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            // dockPanel1 is pinned in place: drag-docking is cancelled here and resizing in the
            // next handler.
            if (e.Panel == dockPanel1) e.Cancel = true;
        }

        private void dockManager1_StartSizing_1(object sender, DevExpress.XtraBars.Docking.StartSizingEventArgs e)
        {
            if (e.Panel == dockPanel1) e.Cancel = true;
        }
        /// <summary>
        /// Returns true without saving on a non-master panel. A design without a SymDocument
        /// returns false, which makes CloseDesignTab cancel the close. The splash is shown only
        /// when closeDiagramNonSave is false, after closing any splash already open.
        /// </summary>
        private bool SaveDiagram(ICircuitDesign icd , bool closeDiagramNonSave, bool closingTab)
        {
            if (_isMaster == false) return true;
            bool success = false;
            CadControl cadControl = icd.Presentor as CadControl;

            if (closeDiagramNonSave == false)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving));
            }

            if (icd.SymDocument != null)
            {
                SymbolDiagramSaver crt = new SymbolDiagramSaver(null, icd, closeDiagramNonSave, false);
                success = crt.Do();
            }

            if (closeDiagramNonSave == false) SplashScreenManager.CloseForm(false);
            return success;
        }

        /// <summary>
        /// Saves each listed id that is live, under a single splash; unknown ids are skipped and
        /// save results are ignored. Unlike SaveDiagram, it passes true as the saver's last
        /// argument.
        /// </summary>
        private void SaveDiagramsEnforceably(IEnumerable<string> designIds, bool guardUndo)
        {
            if (_isMaster == false) return;
            if (designIds == null)
                return;

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving));

            var liveDesigns = _symbolLiveDesigns;
            foreach (string designId in designIds)
            {
                if (liveDesigns.ContainsKey(designId))
                {
                    var icd = liveDesigns[designId];
                    if (icd.SymDocument != null)
                    {
                        SymbolDiagramSaver crt = new SymbolDiagramSaver(null, icd, false, true);
                        crt.Do();
                    }

                    if (guardUndo)
                    {
                        // Clearing undo history after saving means CanUndo is false at close, so
                        // that design is closed without a save prompt unless its save-dirty flag
                        // is set.
                        icd.ActionManager.Clear();
                    }
                }
            }
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
        }

        public void ViewerMode()
        {
            // Detaches the tree's mouse-down handler, so tree clicks no longer run
            // SymbolMainTree_MouseDown.
            this.SymbolMainTree.MouseDown -= SymbolMainTree_MouseDown;
        }

        /// <summary>
        /// Returns false when the active presentor is not a CadControl or the file dialog yields no
        /// model. Otherwise it converts the DXF entities to figures and lets the user place them.
        /// </summary>
        public bool ImportDxf()
        {
            CadControl cad = _activeDesign.Presentor as CadControl;

            if (cad == null) return false;

            var dxfModel = ZenbeNex.IO.DxfFileInterface.LoadWwDxfModelWithFileDialog();
            if (dxfModel == null)
                return false;

            var converter = new ZenbeNex.IO.AutoCadFileToFigureConverter(cad, dxfModel);
            IList<IFigure> figs = converter.Convert();
            IFigureContainer container = cad.FigureContainer;

            foreach (IFigure fig in figs)
            {
                // Each imported figure gets its id reassigned before pasting.
                CircuitDesignPresentor.Util.FigureCvtUtil.ReAssignID(fig);

                if (fig is ZenbeNex.Kernel.IText)
                {
                    ZenbeNex.Kernel.IText text = (ZenbeNex.Kernel.IText)fig;
                    // 글자 py 줄이기 for Lemonade Symbol 
                    text.FontWidthRatio = 0.85f;
                }

            }


            // The figures go to a paste tool set as the presentor's controller, so the user places
            // them rather than having them inserted at once.
            CircuitDesignPresentor.CreationTool.CircuitPasteTool tool = new CircuitDesignPresentor.CreationTool.CircuitPasteTool(_activeDesign, new List<IFigure>(figs));
            _activeDesign.Presentor.Controller = tool;

            return true;

        }

        /// <summary>
        /// Both branches make the same Do call and differ only in _pinPropertyVisible. It always
        /// returns true.
        /// </summary>
        public bool ActivateProperty(bool pinPropertyShow = false)
        {
            _pnlProperty.LibraryPageSelect();

            if (pinPropertyShow == false)
            {
                _pnlProperty._pinPropertyVisible = false;
                _pnlProperty.Do(_activeDesign, false, true);
                
            }
            else
            {
                _pnlProperty._pinPropertyVisible = true;
                _pnlProperty.Do(_activeDesign, false , true);
            }

            return true;
        }

        public bool ActivatePinProperty()
        {
            // Only switches to the library page; no design data is reloaded.
            _pnlProperty.LibraryPageSelect();

            return true;
        }


        protected ICadPresentor CAD
        {
            get
            {
                // Null while no design is active.
                if (_activeDesign == null) return null;
                else return _activeDesign.Presentor;
            }
        }

        private void tile_btn_importSymbol_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {

        }

        private void tile_btn_exportSymbol_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            
        }

        private void dock_pnl_property_Click(object sender, EventArgs e)
        {
                
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
