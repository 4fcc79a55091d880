/*
 * Runs a batch edit over connector symbol drawings taken from a tree structure. Run reads the edit
 * kind, start index and batch size from an input dialog, loads the matching SymbolDocuments
 * through GetConnectorSymbolDocuments, and walks them sorted by name. For each loaded drawing it
 * resizes the cavity, restyles the hole-number text or deletes the template figures. The text and
 * template edits save through SaveDiagramCavity only when they changed something, while the cavity
 * edit saves whenever a hole exists. Document names are sorted into adjusted, no-cavity, unchanged
 * and error lists, and a result form shows these lists at the end.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Create.Symbol;
// using CircuitDesignPresentor.Create.SymbolBoundary; (no file declares this namespace)
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Nodes;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using NetDataAccess;
using NetDataPkg;
using ProjectSystem.UI;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ProjectSystem.Action
{
    class SymbolBatchEditor
    {
        CVTreeStructure _treeStructure;
        AboveApp _app;
        string _dbName;
        /// <summary>
        /// Symbol documents keyed by id, filled by GetConnectorSymbolDocuments and reused by later
        /// Run calls on the same editor.
        /// </summary>
        Dictionary<string, SymbolDocument> _symbolDocuments;

        public SymbolBatchEditor(AboveApp app, CVTreeStructure treeStructure, string dbName)
        {
            this._app = app;
            this._treeStructure = treeStructure;
            this._dbName = dbName;
            _symbolDocuments = new Dictionary<string, SymbolDocument>();
        }

        /// <summary>
        /// Returns true in every case, including a cancelled dialog or an error shown in a message
        /// box.
        /// </summary>
        public bool Run()
        {
            using (JWInputForm form = new JWInputForm())
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    int updateType = form.UpdateType;
                    int batchSize = form.BatchSize;
                    int startIndex = form.StartIndex;

                    // Closes any open splash form before the progress window is shown.
                    if (SplashScreenManager.Default != null)
                        SplashScreenManager.CloseForm();

                    SymbolProgressForm progressDialog = new SymbolProgressForm();
                    progressDialog.Show();

                    List<string> adjustedList = new List<string>();
                    List<string> noCavityList = new List<string>();
                    List<string> satisfiedList = new List<string>();
                    List<string> errorList = new List<string>();

                    try
                    {
                        GetConnectorSymbolDocuments(progressDialog);

                        // idx is the position in name order. Positions below startIndex are
                        // skipped, and the loop stops once idx reaches startIndex + batchSize, so
                        // startIndex 10 with batchSize 5 processes positions 10 to 14.
                        int idx = 0;
                        foreach (KeyValuePair<string, SymbolDocument> kv in from x in _symbolDocuments orderby x.Value.Name select x)
                        {
                            // An exception from one document only adds its name to errorList; the
                            // loop then goes on to the next document.
                            try
                            {
                                if (idx < startIndex)
                                {
                                    idx++;
                                    continue;
                                }
                                // Symbol 도면 불러오기
                                DiagramMsgPackLoaderSymbol<SymbolDocument> dml = new DiagramMsgPackLoaderSymbol<SymbolDocument>(_app, kv.Value);
                                ICircuitDesign symdoc = dml.Load(false, true);
                                IOHelper.SetImagesForSymbol(symdoc);

                                if (symdoc == null)
                                {
                                    continue;
                                }

                                // Update types: 0 resizes the cavity, 1 restyles the hole text and
                                // 2 removes the template figures. Any other value loads the
                                // drawing but changes nothing and records no name.
                                if (updateType == 0) // 심볼 캐비티 사이즈 조정
                                {
                                    ResizeCavity(kv.Value, symdoc, adjustedList, noCavityList, satisfiedList);
                                }
                                else if (updateType == 1) // 중앙 텍스트 수정
                                {
                                    bool isTextChanged = RectHoleTextChange(symdoc);
                                    if (isTextChanged)
                                        adjustedList.Add(kv.Value.Name);
                                    else
                                        satisfiedList.Add(kv.Value.Name);
                                }
                                else if (updateType == 2) // 심볼 템플릿 제거
                                {
                                    bool isTemplateRemoved = RemoveSymbolTemplate(kv.Value, symdoc);
                                    if (isTemplateRemoved)
                                        adjustedList.Add(kv.Value.Name);
                                    else
                                        satisfiedList.Add(kv.Value.Name);
                                }

                                progressDialog.UpdateProgress(String.Format("Processing {0} / {1}", idx, _symbolDocuments.Count()));

                            }
                            catch (Exception)
                            {
                                errorList.Add(kv.Value.Name);
                            }
                            idx++;
                            // The limit is checked after the first document is processed, so a
                            // batch size of zero or less still handles one document; for example,
                            // startIndex 5 with batchSize 0 processes position 5 and then stops.
                            if (idx >= startIndex + batchSize)
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        progressDialog.Complete();
                        progressDialog.Close();

                        // 결과창
                        var cavityResultForm = new ProjectSystem.UI.JWCavityResultForm(String.Join("\n", adjustedList), String.Join("\n", noCavityList), String.Join("\n", satisfiedList), String.Join("\n", errorList));
                        cavityResultForm.Show();
                    }
                }
            }
            return true;
        }
        public void GetConnectorSymbolDocuments(SymbolProgressForm progressDialog)
        {
            // Skips the scan when documents are already cached; an empty result leaves the cache
            // empty, so the next call scans again.
            if (_symbolDocuments.Count > 0) return;

            List<string> ids = new List<string>();
            int cnt = 0;
            foreach (KeyValuePair<string, CVTreeNode> kv in _treeStructure.Nodes)
            {
                // Category 200 marks connector nodes, and only those contribute document ids.
                if (kv.Value.Catg == 200) // isConnector
                {
                    // The part of the node id before the first '/' is the document id, and it is
                    // kept once even when several nodes share it; for example, "A/1" and "A/2"
                    // both give "A".
                    string id = kv.Value.Id.Split('/')[0];
                    if (!ids.Contains(id))
                        ids.Add(id);
                    cnt++;
                    // The counter counts connector nodes only, while the total is every tree node,
                    // so the count shown can stop below the total.
                    progressDialog.UpdateProgress(String.Format("Finding documents {0} / {1}", cnt, _treeStructure.Nodes.Count));
                }
            }
            _symbolDocuments = NetObjGetter.FindDocuments<SymbolDocument>(this._dbName, CollectionNames.SymbolDocument, ids);
        }

        private void ResizeCavity(SymbolDocument symdoc,  ICircuitDesign design, List<string> adjustedList, List<string> noCavityList, List<string> satisfiedList)
        {
            // 작업 시작
            bool hasHole = false;
            bool holeResized = false;

            // Because the starting value is MaxValue, the first hole always becomes the target.
            // The placeholder rectangle is only used when no hole exists, and in that case it is
            // never passed on.
            double smallestSize = Double.MaxValue;
            ZenbeNex.IFigure targetFigure = new ZenbeNex.RectangleFigure();

            // 캐비티 figure 찾아서 가장 작은 캐비티 선택하기
            foreach (ZenbeNex.IFigure f in design.Presentor.FigureContainer.AllFigures)
            {
                if (f.Tag == null)
                    continue;
                // Figures tagged "SymbolHoleArea" are read as RectangleFigure; another figure kind
                // with this tag makes the Width read throw, and Run then records the document as
                // an error.
                if (f.Tag.ToString() == "SymbolHoleArea")
                {
                    hasHole = true;

                    // 캐비티 선택: 가장 작은 width나 height를 구한다.
                    if ((f as ZenbeNex.RectangleFigure).Width < smallestSize)
                    {
                        smallestSize = (f as ZenbeNex.RectangleFigure).Width;
                        targetFigure = (f as ZenbeNex.RectangleFigure).Copy();
                    }
                    if ((f as ZenbeNex.RectangleFigure).Height < smallestSize)
                    {
                        smallestSize = (f as ZenbeNex.RectangleFigure).Height;
                        targetFigure = (f as ZenbeNex.RectangleFigure).Copy();
                    }
                }
            }

            // With a hole, the drawing is centred first and then the target cavity is applied and
            // saved. The creator's result decides whether the name goes to adjustedList or
            // satisfiedList. Without a hole nothing is saved.
            if (hasHole)
            {
                MoveToCenter(design);

                // 프롬프트 창에서 y 눌렀을 때와 동일한 기능 수행
                holeResized = ResizeCavitySave(targetFigure as RectangleFigure, design);
                if (holeResized)
                    adjustedList.Add(symdoc.Name);
                else
                    satisfiedList.Add(symdoc.Name);
            }
            else
            {
                noCavityList.Add(symdoc.Name);
            }
        }
        /// <summary>
        /// Moves every figure by one vector so the centre of the first figure's fit box lands on
        /// the origin. For example, a first box with left 10, right 30, top 0 and bottom 20 has
        /// centre (20, 10), so all figures move by (-20, -10) and keep their offsets from each
        /// other.
        /// </summary>
        private void MoveToCenter(ICircuitDesign design)
        {
            IEnumerable<ZenbeNex.IFigure> figs = design.Presentor.FigureContainer.AllFigures;
            if (!figs.Any())
                return;

            double left = figs.First().FitBox.Left;
            double right = figs.First().FitBox.Right;
            double top = figs.First().FitBox.Top;
            double bottom = figs.First().FitBox.Bottom;

            double cx = (left + right) / 2;
            double cy = (top + bottom) / 2;

            Vector2D desVec = new Vector2D(-cx, -cy);
            foreach (ZenbeNex.IFigure cmf in figs)
            {
                cmf.Move(desVec);
            }
        }

        /// <summary>
        /// The creator receives a new rectangle built from the target, not the target itself. The
        /// diagram is saved whatever the creator returns; the returned flag only decides which
        /// result list gets the name.
        /// </summary>
        private bool ResizeCavitySave(RectangleFigure rec, ICircuitDesign diagram)
        {
            // 가지고 있는 캐비티에서 선택한 캐비티로 변경하기.
            IRect r = new RectangleFigure(rec);
            RectangleFigure copiedrec = new RectangleFigure(r);
            CSHoleBndCreator creator = new CSHoleBndCreator(diagram, copiedrec, null);
            bool result = creator.JWProcessBatch();
            SaveDiagramCavity(diagram, false, true);

            return result;
        }

        /// <summary>
        /// Each figure tagged "SymbolHoleNum" gets height 4, a white fill and bold in its current
        /// font family. Its bound boxes are then recomputed from the view so they match the new
        /// size. The drawing is saved once, after the loop, when at least one text changed.
        /// </summary>
        private bool RectHoleTextChange(ICircuitDesign design)
        {
            bool isTextChanged = false;
            foreach (ZenbeNex.IFigure f in design.Presentor.FigureContainer.AllFigures)
            {
                if (f.Tag == null)
                    continue;
                if (f.Tag.ToString() == "SymbolHoleNum")
                {
                    TextFigure textFigure = f as TextFigure;

                    textFigure.Height = 4;
                    textFigure.FillColor = System.Drawing.Color.White;

                    textFigure.SetFont(textFigure.FontFamilyName, System.Drawing.FontStyle.Bold);
                    Rectangle2D box = FigureItemUtil.GetTextBoundBox(textFigure, design.Presentor.View.ViewHandler);
                    textFigure.SetBoundBoxes(box);

                    isTextChanged = true;
                }
            }

            if (isTextChanged)
            {
                SaveDiagramCavity(design, false, true);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes every figure whose tag is one of the template's tags (CSTemplateOptions); the drawing is saved
        /// only when something was removed.
        /// </summary>
        public bool RemoveSymbolTemplate(SymbolDocument symbolDoc, ICircuitDesign design)
        {
            bool isRemoved = false;
            List<string> removeTargetTag = new List<string> { SystemVariables.CSOLT.ToString(), SystemVariables.CSName.ToString(), 
                SystemVariables.CSSeries.ToString(), SystemVariables.CSCustomerPN.ToString(), SystemVariables.CSVendorPN.ToString() };
            List<ZenbeNex.IFigure> removeList = new List<ZenbeNex.IFigure>();
            foreach (ZenbeNex.IFigure f in design.Presentor.FigureContainer.AllFigures)
            {
                if (f.Tag == null)
                    continue;
                if (removeTargetTag.Contains(f.Tag.ToString()))
                {
                    removeList.Add(f);
                    isRemoved = true;
                }
            }

            if (isRemoved)
            {
                // The targets are selected first because DeleteSymbolFigure deletes whatever is
                // currently selected.
                design.Presentor.SelectionService.Selects(removeList);
                DeleteSymbolFigure(design);
               
                SaveDiagramCavity(design, false, true);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false without saving when the design has no symbol document; otherwise it
        /// returns the result of SymbolDiagramSaver.Do.
        /// </summary>
        public bool SaveDiagramCavity(ICircuitDesign design, bool closeWithoutSaving, bool closeTab)
        {
            if ((design.SymDocument == null))
                return false;
            SymbolDiagramSaver dc = new SymbolDiagramSaver(null, design, closeWithoutSaving, true);
            return dc.Do();
        }
        /// <summary>
        /// Deletes the current selection: SymbolDeletor produces the actions, UpdateActionInfo
        /// executes them, and then the toolbar, property panel and view are refreshed. Returns
        /// false when there is no design, no symbol document or no selection.
        /// </summary>
        public bool DeleteSymbolFigure(ICircuitDesign design)
        {
            if ((design == null || design.SymDocument == null))
                return false;

            IDictionary<string, ZenbeNex.IFigure> sels = design.Presentor.SelectionService.SelectionFigures;
            if (sels == null || !sels.Any())
                return false;
            SymbolDeletor fd = new SymbolDeletor(design, sels);
            List<AbstractAction> list = fd.Delete();
            new UpdateActionInfo(design, list).ExcuteActions();
            design.App.UpdateToolbarUIs(null);
            design.App.ClearPropertyPanel();
            design.Presentor.View.RenderAll(true);
            return true;
        }
    }
}
