/*
 * Decides how closing a diagram tab ends by finding the tab's design through its Tag pair, saving
 * the design according to its state, and returning a DialogResult for the caller. Enforced-dirty
 * designs are saved after an information message, read-only designs are saved without a prompt,
 * and other designs prompt only when they can undo or are dirty. Each outcome that returns Yes, No
 * or Ignore first clears the design's project state and removes its cache managers; a failed save
 * returns Cancel without that cleanup.
 */
using CircuitDesignPackage.Document;
using DevExpress.XtraBars.Docking2010.Views;
using LocalizationPackage;
using Lemonade;
// using Lemonade.Extentions; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPresentor;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ProjectSystem
{
    class DesignCloser
    {
        readonly IApp _app;
        readonly BaseDocument _doc;
        public DesignCloser(IApp app, BaseDocument doc)
        {
            _app = app;
            _doc = doc;
        }

        public System.Windows.Forms.DialogResult Close()
        {
            // No is returned when nothing resolves to a live design: no document, no Tag pair, or
            // no live design for the id.
            if (_doc == null) return System.Windows.Forms.DialogResult.No;
            var dr = System.Windows.Forms.DialogResult.None;
            // The Tag pair holds the action that opened the tab (FirstItem) and the design id
            // (SecondItem).
            var pair = _doc.Tag as Pair<DiagramActions, string>;
            if (pair == null) return System.Windows.Forms.DialogResult.No;
            var designId = pair.SecondItem;
            var design = _app.FindLiveDesign(designId);
            if (design == null)
                return System.Windows.Forms.DialogResult.No;

            var caption = _app.DiagramDialogCaption(_doc.Caption);
            var canundo = design.ActionManager.CanUndo;
            var dirty = design.EnableSaveDirty;

            var saved = true;

            // library의 도면이 enforceDirty == true일때 종료시 저장 여부 안묻고 자동 저장
            var enforceDirty = design.EnforceSaveDirty;
            if (enforceDirty)
            {
                var text = _app.Localizer.GetCaption(MenuStrings.msg_4);
                XtraMessageBox.Show(text, caption,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                //저장한다
                saved = _app.SaveDiagram(design, false, true);

                // A failed forced save cancels the close, so the design stays open and cached.
                if (!saved) return System.Windows.Forms.DialogResult.Cancel;
                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, design);
                CachedFinder.RemoveCacheManagers(new List<string> { design.Id });
                return System.Windows.Forms.DialogResult.Yes;
            }

            //read-only는 로컬로저장한다
            if (design.ReadOnly)
            {
                // Read-only designs skip the prompt and use the same SaveDiagram argument form as
                // the No and not-dirty paths below.
                saved = _app.SaveDiagram(design, true, true);
                if (!saved) return System.Windows.Forms.DialogResult.Cancel;
                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, design);
                CachedFinder.RemoveCacheManagers(new List<string> { design.Id });
                return System.Windows.Forms.DialogResult.Yes;
            }

            // 더티한 것만 묻는다
            var tabView = ((AboveApp)_app).Guis.TabView;
            if (canundo || dirty)
            {
                var text = _app.Localizer.GetCaption(MenuStrings.m_753);

                // When all diagrams are being closed the prompt offers only Yes and No, so Cancel
                // cannot come from it.
                if (_app.CloseAllDiagrams)
                    dr = XtraMessageBox.Show(text, caption,
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                else
                    dr = XtraMessageBox.Show(text, caption, 
                        System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);

                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    // 도큐먼트 리스트를 먼저 생성해 놓고 작업을 한다.
                    // * 왜 먼저 list를 생성하냐면, 도큐먼트가 close되면서
                    // TabView의 Document 리스트가 변경되기 때문에 모든 documents를 for 돌게되면,
                    // 구버전의 documents를 referencing 하기 때문에 에러발생 하게 된다.
                    var list = new List<BaseDocument>();
                    // Both docked and floating documents are included.
                    list.AddRange(tabView.Documents);
                    list.AddRange(tabView.FloatDocuments);
                    foreach (BaseDocument d in list)
                    {
                        var p = d.Tag as Pair<DiagramActions, string>;
                        if (p == null)
                            continue;
                        // Only tabs showing the same design id count. Because the check below
                        // reads the closing tab's action rather than the matched tab's, a save
                        // happens when any listed tab shows this design and the closing tab was
                        // opened or newly created; for any other action saved stays true without a
                        // save.
                        if (!pair.SecondItem.Equals(p.SecondItem))
                            continue;

                        if (pair.FirstItem == DiagramActions.OpenDiagram ||
                            pair.FirstItem == DiagramActions.NewDiagram) //디자인이 새로 생성 되는 것이라면 저장해야 함.
                        {
                            saved = _app.SaveDiagram(design, false, true);
                            break;
                        }
                    }
                }
                // Answering No still calls SaveDiagram, with its second argument true as on the
                // read-only path.
                if (dr == System.Windows.Forms.DialogResult.No)
                    saved = _app.SaveDiagram(design, true, true);
            }
            else
            {
                // Ignore marks a close that needed no prompt.
                dr = System.Windows.Forms.DialogResult.Ignore;
                saved = _app.SaveDiagram(design, true, true);
            }

            // Example: Cancel from the prompt returns at once with no cleanup, while Yes, No or
            // Ignore after a successful save go on to cleanup and return that same result.
            if (dr == System.Windows.Forms.DialogResult.Cancel)
                return dr;
            else if (!saved)
                return System.Windows.Forms.DialogResult.Cancel;
            else
            {
                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, design);
                CachedFinder.RemoveCacheManagers(new List<string> { design.Id });
                return dr;
            }
        }
    }
}
