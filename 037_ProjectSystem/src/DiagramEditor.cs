/*
 * Opens a property dialog for one diagram, sends any changes over the network and then updates the
 * open editor and the UI to match. `Do` first checks the lock and removal state and loads the
 * diagram and its sheet from the module's domain database. It then shows the dialog for the active
 * module and compares the result with the stored copies. If anything differs, it sends a
 * `NMCDiagramEdit` message. After a successful send, a diagram open in an editor gets its
 * in-memory document replaced and its sheet frame rebuilt through `UpdateSheetframe`, and
 * `UpdateUI` refreshes tree columns and tab captions in every case.
 */
using System;
using System.Collections.Generic;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using CommPackage;
using ZenbeNex.Command;
using NetDataPkg;
using LocalizationPackage;
using ProjectSystem.UI;
using NetDataAccess;
using AccessConfigService;

namespace ProjectSystem
{
    /// <summary>
    /// Each instance is bound to one diagram id, and every private method reads `_designId` rather
    /// than taking it as a parameter.
    /// </summary>
    internal class DiagramEditor : IProjectAction
    {
        private readonly CircuitDesignPackage.Document.IApp _app;
        private readonly string _designId;
        private readonly string _appId;

        public DiagramEditor(CircuitDesignPackage.Document.IApp app, string designId)
        {
            _app = app;
            _designId = designId;
            // The module is read once here and decides which dialog is shown, whether a report
            // factory is built and which tree columns `UpdateUI` writes.
            _appId = AccessConfigService.AccessConfiguration.ActiveModule;
        }

        public bool Do()
        {
            // Every abort path returns false, including a cancelled dialog or an edit that changed
            // nothing, so true means a change was sent.
            if (string.IsNullOrEmpty(_designId)) return false;

            //checkout 先に確認する
            //自分がcheckoutしているとき変更されないように、lock showdailog前の最新のものを使う
            bool removed = false;
            SzLock szLock = NetObjGetter.FindDocument<SzLock>("auth", CollectionNames.def_SzLock, _designId, out removed);
            // A lookup flagged as removed is reported in the output pane and stops the edit before
            // any dialog opens.
            if (removed)
            {
                _app.AppendOutputTxt(MenuStrings.SZUSER_REMOVED);
                return false;
            }
            // A lock record exists for the diagram but the app does not contain it, so the edit is
            // refused with a message.
            if (szLock != null && !_app.ContainsDiagram(_designId))
            {
                _app.AppendOutputTxt(MenuStrings.INDICATE_DIAGRAM_OUT);
                return false;
            }

            // The database name combines the configured domain with the module, so both read and
            // write go to the module's own data.
            var domDBName = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);
            DesignDB dgn = NetObjGetter.FindDocument<DesignDB>(domDBName, CollectionNames.core_Diagram, _designId);
            if (dgn == null) return false;
            // The sheet lives in the same collection as the diagram, under the id held in the
            // diagram's `SheetInfoId`.
            CircuitSheet sheet = NetObjGetter.FindDocument<CircuitSheet>(domDBName, CollectionNames.core_Diagram, dgn.SheetInfoId);
            if (sheet == null) return false;

            IProject prj = _app.ProjectTree.FindProject(dgn.ProjectId);
            if (prj == null) return false;
            // Whether the diagram is open in an editor is taken before the dialog, and it decides
            // both the dialog's mode and the in-memory update after sending.
            bool islive = _app.LiveDesigns.ContainsKey(_designId);

            //ダイアログオープン
            DesignDB diagram = null;
            CircuitSheet targetsheet = null;
            CVTreeStructure cvtree = null;
            // The UTD module uses the logic dialog and passes no tree structure, and every other
            // module uses the manufacturing dialog plus a tree structure document.
            if (_appId.Equals(Apps.UTD.ToString()))
            {
                FrmLogicDesign design = new FrmLogicDesign(dgn.ProjectId, prj.Setting);
                design.Text = _app.Localizer.GetCaption(MenuStrings.PROPERTY);
                design.Editor(dgn, sheet, islive);

                if (design.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
                diagram = design.GetDesign();
                targetsheet = design.GetSheet();
                // The edited sheet takes over the stored sheet's id, so the change check and the
                // message both refer to the same sheet document.
                targetsheet.Id = sheet.Id;

                //ツリー情報をDBから取得しちゃ駄目.
                cvtree = null;
            }
            else
            {
                FrmMfgDesign design = new FrmMfgDesign(_app, dgn.ProjectId, prj.Setting);

                design.Text = _app.Localizer.GetCaption(MenuStrings.PROPERTY);
                design.Editor(dgn, sheet, islive);

                if (design.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
                diagram = design.GetDesign();
                targetsheet = design.GetSheet();
                targetsheet.Id = sheet.Id;

                // The tree structure is read under the fixed id "MfgTree", and a removal flag on
                // it aborts the edit after the dialog has closed.
                cvtree = NetObjGetter.FindDocument<CVTreeStructure>(domDBName, CollectionNames.CVTreeStructure, "MfgTree", out removed);
                if (removed) return false;
            }

            bool changedDiagram = ChangedDiagram(dgn, diagram);
            bool changedSheet = ChangedSheet(sheet, targetsheet);

            // Example: if only Revision was edited, `ChangedDiagram` is true and the edit is sent,
            // and if both checks are false nothing is sent.
            if (!changedDiagram && !changedSheet) return false;

            var prjDB = NetObjGetter.FindDocument<ProjectDB>(domDBName, CollectionNames.core_Diagram, dgn.ProjectId);
            if (prjDB == null) return false;

            // This is null unless the module is Mfg and the item code changed, and the edit
            // message is built either way.
            var cachereportfactory = GetUpdatedCacheReportFactory(prj, dgn, diagram);
            NMCDiagramEdit mc = new NMCDiagramEdit(prjDB, diagram, targetsheet, cvtree, cachereportfactory);

            //窓のsendで対応できる
            bool success = false;
            NetObjUtil.Send(mc, true, out success);
            if (!success) return false;//送信側で通知している

            // For an open diagram, the name, stored document, sheet and report managers are
            // replaced in memory so the editor matches what was just sent.
            if (islive)
            {
                ICircuitDesign design = _app.LiveDesigns[_designId];
                design.Name = diagram.Name;
                design.CDocument.Name = diagram.Name;
                design.CDocument.FromDB = diagram;  //ここはCircuitDocumentのクローンをいれている
                design.CDocument.Sheet = targetsheet;
                design.SetDiagramReportManager(cachereportfactory, _appId);

                ZenbeNex.CadControl cad = design.Presentor as ZenbeNex.CadControl;
                UpdateSheetframe(cad, targetsheet);
            }

            // The tree and captions are refreshed whether or not the diagram was open.
            UpdateUI(diagram);

            return true;
        }

        /// <summary>
        /// For the Mfg module, when the item code changed, this looks up five list managers in the
        /// project's cache under the new item code and relinks each to the new diagram's manager
        /// id. Each manager is added to a fresh factory keyed by its own `ItemCode`. Example: a
        /// change from code A to code B fetches all five managers stored under B. Any other case
        /// returns null.
        /// </summary>
        private CircuitDesignPackage.Report.ReportFactory GetUpdatedCacheReportFactory(IProject project, DesignDB oldDiagram, DesignDB uptDiagram)
        {
            if (_appId != Apps.Mfg.ToString()) return null;
            if (project == null) return null;
            if (oldDiagram == null || uptDiagram == null) return null;
            if (oldDiagram.ItemCode.Equals(uptDiagram.ItemCode)) return null;
            var cachereportfactory = project.CacheReportFactory;
            if (cachereportfactory == null) return null;
            var wlist = cachereportfactory.FindManager(cachereportfactory.WireList, uptDiagram.ItemCode);
            var clist = cachereportfactory.FindManager(cachereportfactory.ConnectorList, uptDiagram.ItemCode);
            var plist = cachereportfactory.FindManager(cachereportfactory.PartNumberList, uptDiagram.ItemCode);
            var olist = cachereportfactory.FindManager(cachereportfactory.OptionList, uptDiagram.ItemCode);
            var slist = cachereportfactory.FindFigureManager(cachereportfactory.SymbolList, uptDiagram.ItemCode);

            wlist.SetLinkIds(uptDiagram.WireListMgrId, uptDiagram);
            clist.SetLinkIds(uptDiagram.ConnectorListMgrId, uptDiagram);
            plist.SetLinkIds(uptDiagram.PartnumberListMgrId, uptDiagram);
            olist.SetLinkIds(uptDiagram.OptionListMgrId, uptDiagram);
            slist.SetLinkIds(uptDiagram.SymbolListMgrId, uptDiagram);

            var reportFactory = new CircuitDesignPackage.Report.ReportFactory();
            reportFactory.WireList.Add(wlist.ItemCode, wlist);
            reportFactory.ConnectorList.Add(clist.ItemCode, clist);
            reportFactory.PartNumberList.Add(plist.ItemCode, plist);
            reportFactory.OptionList.Add(olist.ItemCode, olist);
            reportFactory.SymbolList.Add(slist.ItemCode, slist);

            return reportFactory;
        }

        /// <summary>
        /// Returns true on the first difference among the six compared fields, and edits to any
        /// other field count as no change.
        /// </summary>
        private bool ChangedDiagram(DesignDB oldDiagram, DesignDB uptDiagram)
        {
            if (oldDiagram == null || uptDiagram == null) return false;
            if (!oldDiagram.Name.Equals(uptDiagram.Name)) return true;
            if (!oldDiagram.Revision.Equals(uptDiagram.Revision)) return true;
            if (!oldDiagram.Description.Equals(uptDiagram.Description)) return true;
            if (!oldDiagram.Code.Equals(uptDiagram.Code)) return true;
            if (!oldDiagram.StartCode.Equals(uptDiagram.StartCode)) return true;
            if (!oldDiagram.ItemCode.Equals(uptDiagram.ItemCode)) return true;

            return false;
        }

        private bool ChangedSheet(CircuitSheet oldSheet, CircuitSheet uptSheet)
        {
            if (oldSheet == null || uptSheet == null) return false;
            // Sheet comparison depends entirely on `CircuitSheet.Equals`.
            if (!oldSheet.Equals(uptSheet)) return true;

            return false;
        }

        /// <summary>
        /// Replaces every figure on the sheet-frame layer with a newly built frame and records the
        /// deletions and creations as one undo transaction. It then saves the diagram and redraws
        /// the view, and it returns false without touching anything when the diagram is not open.
        /// </summary>
        private bool UpdateSheetframe(ZenbeNex.CadControl cad, CircuitSheet uptSheet)
        {
            if (!_app.LiveDesigns.ContainsKey(_designId)) return false;

            ZenbeNex.ILayer layer = cad.FigureContainer.GetLayer(CircuitLayerCategory.SheetFrame.ToString());

            List<GuiLabs.Undo.IAction> actions = new List<GuiLabs.Undo.IAction>();

            //既存図面枠を削除を履歴に登録する
            ICircuitDesign diagram = _app.LiveDesigns[_designId];
            // Delete actions are collected here and only take effect when they are recorded in the
            // transaction below.
            foreach (ZenbeNex.IFigure figure in layer.Figures)
            {
                DeleteFigureOnLayerAction delAction = new DeleteFigureOnLayerAction(figure, layer, cad.SelectionService);
                actions.Add(delAction);
            }

            //図面枠図形を作成する
            //新規図面枠作成
            List<ZenbeNex.IFigure> pfigList = new List<ZenbeNex.IFigure>();
            // A sheet with a template id builds the frame from that template, filled with the
            // diagram's name and sequence number, and otherwise the frame comes from the sheet's
            // own settings.
            if (!string.IsNullOrEmpty(uptSheet.TemplateId))
            {
                //新規テンプレート
                string title = diagram.Name;
                string no = diagram.CDocument.FromDB.SequenceNumber.ToString();
                DiagramTemplateCreator dtc = new DiagramTemplateCreator(cad);
                List<ZenbeNex.IFigure> figs = dtc.Create(uptSheet, title, no);
                // An empty result adds no compound figure, so the layer is left without a frame
                // after the old figures are deleted.
                if (figs.Count != 0)
                {
                    pfigList.Add(new ZenbeNex.CompoundFigure(figs));
                }
            }
            else
            {
                //新規作成
                SheetFrameCreator sfc = new SheetFrameCreator(cad, uptSheet);
                var figlist = sfc.Create();
                if (figlist.Count != 0)
                {
                    pfigList.Add(new ZenbeNex.CompoundFigure(figlist));
                }
            }

            //新規図面枠を作成
            foreach (ZenbeNex.IFigure figure in pfigList)
            {
                CreateFigureOnLayerAction createAction = new CreateFigureOnLayerAction(figure, layer, cad.SelectionService);
                actions.Add(createAction);
            }

            //履歴編集
            GuiLabs.Undo.ActionManager actionManager = cad.FigureContainer.ActionManager;
            // Recording every delete and create inside one transaction makes the whole frame swap
            // a single undo step.
            using (GuiLabs.Undo.Transaction.Create(actionManager))
            {
                foreach (GuiLabs.Undo.IAction action in actions)
                {
                    actionManager.RecordAction(action);
                }
            }

            //SAVE
            _app.SaveDiagram(_app.LiveDesigns[_designId], false, false);
            // After saving, symbol images are set again and the whole view is rendered so the new
            // frame appears.
            IOHelper.SetImagesForSymbol(cad);
            cad.View.RenderAll(true);

            return true;
        }

        private void UpdateUI(DesignDB uptDesign)
        {
            //ツリー情報
            if (_appId.Equals(Apps.Mfg.ToString()))
            {
                // In Mfg mode the node image is 2 without an item code and 3 with one, and the
                // name, item code and revision go to columns 3, 4 and 5.
                int imageindex = 2;
                if (!string.IsNullOrEmpty(uptDesign.ItemCode)) imageindex = 3;
                List<KeyValuePair<int, object>> columnVals = new List<KeyValuePair<int, object>>();
                columnVals.Add(new KeyValuePair<int, object>(3, uptDesign.Name));
                columnVals.Add(new KeyValuePair<int, object>(5, uptDesign.Revision));
                columnVals.Add(new KeyValuePair<int, object>(4, uptDesign.ItemCode));
                _app.ProjectTree.SetColumnValues(_designId, columnVals);
                _app.ProjectTree.SetNodeImage(_designId, imageindex);
            }
            else
            {
                string code = uptDesign.Code;
                // The code column shows `Code` followed by `StartCode` only when `Code` is
                // non-empty, for example "E" and 10 give "E10", which matches the format
                // `ProjectTreeBuilder` uses.
                if (!string.IsNullOrEmpty(code)) code += uptDesign.StartCode.ToString();
                List<KeyValuePair<int, object>> columnVals = new List<KeyValuePair<int, object>>();
                columnVals.Add(new KeyValuePair<int, object>(3, uptDesign.Name));
                columnVals.Add(new KeyValuePair<int, object>(2, code));
                _app.ProjectTree.SetColumnValues(_designId, columnVals);
            }

            // The cast assumes the app is an `AboveApp`, because its GUI holds the tab view.
            AppGuis guis = (_app as AboveApp).Guis;

            //ドキュメントのキャプション
            List<DevExpress.XtraBars.Docking2010.Views.BaseDocument> bases = new List<DevExpress.XtraBars.Docking2010.Views.BaseDocument>();
            // Both docked and floating documents are searched, since an open diagram can be in
            // either.
            bases.AddRange(guis.TabView.Documents);
            bases.AddRange(guis.TabView.FloatDocuments);

            foreach (DevExpress.XtraBars.Docking2010.Views.BaseDocument baseDoc in bases)
            {
                Lemonade.Pair<DiagramActions, string> pair = baseDoc.Tag as Lemonade.Pair<DiagramActions, string>;
                if (pair == null) continue;

                // The tag's second item holds the design id, and only the first matching document
                // gets the new caption.
                if (pair.SecondItem.Equals(_designId))
                {
                    baseDoc.Caption = uptDesign.Name;
                    break;
                }
            }
        }

    }
}
