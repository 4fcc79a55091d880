/*
 * Closes a design's document and decides whether to save it first, then releases what the app
 * holds for that design. Close reads the design id from the document's Tag pair and finds the live
 * design. It then takes one of three paths: a forced save behind an OK-only notice, a read-only
 * path that saves without a prompt, or a normal path that asks the user to save only when there is
 * undo history or the dirty flag is set. After a successful save on any path it runs
 * ClearAfterDesignDeleteOrClose and drops the design's cache managers. The returned DialogResult
 * tells the caller whether closing may continue.
 */
namespace ProjectSystem {
    using System;
    using System.Collections.Generic;

    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Docking2010.Views;
    using LocalizationPackage;
    using Lemonade;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using ProjectSystem.Util;

    internal class DesignCloser {
        private readonly IApp _app;
        private readonly BaseDocument _doc;

        public DesignCloser(IApp app, BaseDocument doc) {
            _app = app;
            _doc = doc;
        }

        /// <summary>
        /// Returns No when there is no document, no Tag pair or no live design, and Cancel when the
        /// user cancels or a save fails. The forced and read-only paths return Yes; otherwise the
        /// user's answer is returned, or Ignore when nothing changed.
        /// </summary>
        public DialogResult Close() {
            if (_doc == null) return DialogResult.No;

            DialogResult dr = DialogResult.None;
            // The Tag pairs the action that opened the tab with the design id; a tab without such
            // a pair is not handled here.
            Pair<DiagramActions, string> actPair = _doc.Tag as Pair<DiagramActions, string>;
            if (actPair == null) return DialogResult.No;
            string diagramId = actPair.SecondItem;
            ICircuitDesign design = _app.FindLiveDesign(diagramId);
            if (design == null)
                return DialogResult.No;

            string caption = _app.DiagramDialogCaption(_doc.Caption);
            bool haveChange = design.ActionManager.CanUndo;
            bool isDirty = design.EnableSaveDirty;
            bool isSave = true;
            
            
            #region 3014
            // When the design enforces saving, the user only sees a notice and the design is saved
            // with no way to discard changes.
            bool v3014close = design.EnforceSaveDirty;
            if (v3014close) {
                string save = _app.Localizer.GetCaption(MenuStrings.strSave);
                XtraMessageBox.Show(save, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                isSave = _app.SaveDiagram(design, false, true);
                if (!isSave) return DialogResult.Cancel; 

                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, design);

                CircuitDesignPresentor.CachedFinder.RemoveCacheManagers(new List<string>() { design.Id });
                return DialogResult.Yes;
            }
            #endregion
            
            #region 3019  當圖面為唯讀模式時則跳過關閉prompt
            bool v3019readonly = design.ReadOnly;
            if (v3019readonly) {
                // The sub-cache memory map is removed before the save, unlike on the other paths.
                CircuitDesignPresentor.Sub.SubHelper.RemoveSubCacheMemoryMap(design.Id);
                isSave = _app.SaveDiagram(design, true, true);
                if (!isSave) return DialogResult.Cancel;

                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, design);
                CircuitDesignPresentor.CachedFinder.RemoveCacheManagers(new List<string>() { design.Id });
                return DialogResult.Yes;
            }
            #endregion

            AppGuis guis = ((AboveApp)_app).Guis;
            if (haveChange || isDirty) {
                string message = _app.Localizer.GetCaption(MenuStrings.strConfirmSave);
                // While all diagrams are being closed the prompt offers only Yes and No, so Cancel
                // can only come from a single close.
                if (_app.CloseAllDiagrams)
                    dr = XtraMessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                else
                    dr = XtraMessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // On Yes, SaveDiagram runs only when some docked or floating tab carries the same
                // design id and this document was created or opened. Otherwise isSave stays true
                // and the close goes ahead without a save.
                if (dr == DialogResult.Yes) {
                    List<BaseDocument> docs = new List<BaseDocument>();
                    docs.AddRange(guis.TabView.Documents);
                    docs.AddRange(guis.TabView.FloatDocuments);
                    
                    foreach (BaseDocument d in docs) {
                        Pair<DiagramActions, string> pair = d.Tag as Pair<DiagramActions, string>;
                        if (pair == null)
                            continue;

                        if (actPair.SecondItem.Equals(pair.SecondItem)) {
                            if (actPair.FirstItem == DiagramActions.Create || actPair.FirstItem == DiagramActions.Open) {
                                isSave = _app.SaveDiagram(design, false,true);
                                break;
                            }
                        }
                    }
                } 
                // On No the design still goes through SaveDiagram, with the second flag set to
                // true instead of false.
                if (dr == DialogResult.No) isSave = _app.SaveDiagram(design, true, true);   
            }
            else {
                // Ignore tells the caller there was nothing to confirm.
                dr = DialogResult.Ignore;
                isSave = _app.SaveDiagram(design, true, true);
            }

            // Both Cancel checks come before cleanup, so a cancelled or failed close leaves the
            // design and its caches in place.
            if (dr == DialogResult.Cancel) return dr;
            if (!isSave) return DialogResult.Cancel;

            ProjectUtil.ClearAfterDesignDeleteOrClose(_app, design);

            CircuitDesignPresentor.CachedFinder.RemoveCacheManagers(new List<string>() { design.Id });

            return dr; 
        }  
    }
}
