/*
 * Adds and removes connector reference symbols under selected wire paths, rebuilds the option,
 * length and tape text labels of paths and bundles, and offers small lookups for parents, colours,
 * wire use, end nodes and sorting. Each edit is gathered in an EntityOperationInfo as models,
 * connectivity entries and figures to create, update or delete, then handed to an
 * MfgComponentCreation. The add method runs that composite itself, while the two label methods
 * return its ExecutionItems to the caller. Connectivity changes are made on a SchmConn copy and
 * paired with the original as an old/new update. The add and delete methods are linked through the
 * "ObjSymbol" follow key on the path's connectivity entry.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Network;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using LocalizationPackage;
using MongoDB.Driver;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
// using AccessConfigService = NetDataPkg.AccessConfigService; (no file declares this namespace; AccessConfigService is the namespace of that name)
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Places one connector symbol below each selected wire path. For each path it builds the
        /// symbol from the matching connector row and the design's wire list, creates a model, a
        /// figure and a child connectivity entry, and links them to the path. It then commits that
        /// path through its own MfgComponentCreation.
        /// </summary>
        public static void AddMfgConnSymbolDrawings(IApp _app)
        {
            if (_app is null || _app.ActiveDesign is null) return;

            var design = _app.ActiveDesign;

            List<IFigure> dosenCanvasFs = new List<IFigure>();

            IDictionary<string, IFigure> selectionFs = design.Presentor.SelectionService.SelectionFigures;

            // A null or empty selection returns without a message; a selection that has no wire
            // path reports PleaseSelectItem below.
            if (selectionFs == null || selectionFs.Count == 0) return;

            foreach (KeyValuePair<string, IFigure> dic in selectionFs)
            {
                IFigure f = dic.Value;

                // Only figures of category WirePath_Pane get a symbol, and any other selected
                // figures are ignored.
                if (f.Category != (int)ConnectionLayerCategory.WirePath_Pane) continue;

                dosenCanvasFs.Add(f);
            }

            if (dosenCanvasFs.Count == 0)
            {
                design.App.AppendOutputTxt(MenuStrings.PleaseSelectItem);
                return;
            }

            // One viewer, built over the cached colour library, creates the symbols for every path
            // in the loop.
            var wireColorViewer = new WireColorViewer(design, MFGMemCachedLib.LibColor, true, false);

            foreach (var f in dosenCanvasFs)
            {
                // Paths that have no Whpa entity under the figure's UniqueName are skipped.
                Whpa whpa = FindQueries.EntityById<Whpa>(design, f.UniqueName);

                if (whpa == null) continue;

                CreateConnectorInfo connInfo = new CreateConnectorInfo();

                // The connector row is the first row in the connector grid's data source whose
                // LocationName equals the path entity's Name. If no row matches, connData keeps
                // the value CreateConnectorInfo gave it.
                BindingList<ConnectorDataGrid> connDataSource = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;

                foreach (ConnectorDataGrid item in connDataSource)
                {
                    if (item.LocationName == whpa.Name)
                    {
                        connInfo.connData = item;
                        break;
                    }
                }

                // The whole wire list of the design is queried again for each path and passed
                // along with the connector row.
                connInfo.WireDatas = ReportQueries.FindWireList<MFGWireData>(design).ToList();

                List<string> errMsgs = new List<string>();
                CompoundFigure connectorSymbol = wireColorViewer.CreateConnectorSymbol(connInfo, design.Presentor.View.ViewHandler, ref errMsgs);
                // A path whose symbol cannot be built is skipped, and errMsgs is not shown here.
                if (connectorSymbol == null) continue;

                // Centres the symbol horizontally on the path and moves its top edge onto the
                // path's bottom edge. For example, a path centred at X 100 with bottom 50 and a
                // symbol centred at X 20 with top 10 give a move of (80, 40).
                Vector2D v = new Vector2D(f.FitBox.CenterX - connectorSymbol.FitBox.CenterX, f.FitBox.Bottom - connectorSymbol.FitBox.Top);
                connectorSymbol.Move(v);
                // Bounds are recomputed after the move so that later hit tests and layout use the
                // moved position.
                connectorSymbol.SetBoundBoxes();
                connectorSymbol.Category = (int)ConnectionLayerCategory.MFGReferenceSymbol;

                string changeGeometryActionLayerName = MfgLayerCategory.MFG_Symbol.ToString();

                EntityOperationInfo entityOper = new EntityOperationInfo();

                // The path's connectivity entry is copied, so the original stays unchanged until
                // the update pair is applied.
                var whpaSchm = FindQueries.Schm(design, f.UniqueName);
                SchmConn schmConnCvty = new SchmConn(whpaSchm);

                var whpaConnSchm1 = new Whpa();
                // The model reuses the symbol figure's UniqueName, so the figure, model and
                // connectivity entry all share one id.
                whpaConnSchm1.Id = connectorSymbol.UniqueName;
                whpaConnSchm1.Name = connInfo.connData.LocationName + " [ReferenceSymbol]";
                whpaConnSchm1.Type = (int)ConnectionLayerCategory.MFGReferenceSymbol;
                entityOper.CreateModels.Add(whpaConnSchm1);

                // The symbol is linked to the path's connectivity copy as the follow entry
                // "ObjSymbol" and made visible. Deletion looks for exactly this key and the value
                // 1. A path that already has a symbol gets the new one as its entry.
                schmConnCvty.FollowSchms["ObjSymbol"] = connectorSymbol.UniqueName;

                // The visibility flag is set to 1 whether it was missing or 0, because deletion
                // only acts when this flag equals 1.
                if (!schmConnCvty.VisibleAttributes.ContainsKey("ObjSymbol"))
                    schmConnCvty.VisibleAttributes.Add("ObjSymbol", 1);
                else if (schmConnCvty.VisibleAttributes["ObjSymbol"] == 0)
                    schmConnCvty.VisibleAttributes["ObjSymbol"] = 1;

                var shmConnSym = new SchmConn()
                {
                    Id = whpaConnSchm1.Id,
                    Type = (int)ConnectionLayerCategory.MFGReferenceSymbol
                };

                // The symbol's connectivity entry points up to the path, and the path's copy lists
                // the symbol as a child, so the link runs both ways.
                shmConnSym.ParentId = schmConnCvty.Id;
                entityOper.CreateSchemCvties.Add(shmConnSym);

                schmConnCvty.AddChildId(whpaConnSchm1.Id);
                entityOper.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(whpaSchm, schmConnCvty));

                // The figure is added on the MFG_Symbol layer, by the layer name passed with it.
                entityOper.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(connectorSymbol, changeGeometryActionLayerName));

                var updateTA = new UpdateTreeAction(design, true, false, false);
                entityOper.AddedObjectTreeNodeActions.Add(updateTA);

                var compositeAction = new MfgComponentCreation(design, entityOper);

                // Each path is executed on its own, so a later path that fails to build does not
                // undo symbols already created.
                compositeAction.Execute();
            }

            // The view is redrawn once, after all paths are done.
            design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Removes the reference symbols of a single selected wire path. It runs only when the
        /// path's connectivity entry has the "ObjSymbol" follow link and a visibility flag of 1. It
        /// deletes child figures of category MFGReferenceSymbol, records the undo actions and
        /// refreshes the tree, map and grid when needed.
        /// </summary>
        public static void DeleteMfgConnSymbolDrawings(IApp _app)
        {
            if (_app is null || _app.ActiveDesign is null) return;

            var design = _app.ActiveDesign;

            Dictionary<string, IFigure> dosenCanvasFs = new Dictionary<string, IFigure>();

            IDictionary<string, IFigure> selectionFs = design.Presentor.SelectionService.SelectionFigures;

            if (selectionFs == null || selectionFs.Count == 0) return;

            // Any selection of more than one figure returns silently.
            if (selectionFs.Count != 1) return;

            foreach (KeyValuePair<string, IFigure> dic in selectionFs)
            {
                IFigure f = dic.Value;

                if (f.Category != (int)ConnectionLayerCategory.WirePath_Pane) continue;

                var schmConnCvty = FindQueries.Schm(design, f.UniqueName);

                if (schmConnCvty == null) continue;

                if (!schmConnCvty.FollowSchms.ContainsKey("ObjSymbol")) continue;

                if (!schmConnCvty.VisibleAttributes.ContainsKey("ObjSymbol")) continue;

                if (schmConnCvty.VisibleAttributes["ObjSymbol"] != 1) continue;

                var childIds = schmConnCvty.ChildIds;

                // Child keys are looked up as figure ids. Keys for which no figure is found are
                // skipped, and so are figures of any other category, so other children such as
                // text labels stay in place.
                foreach (var childId in childIds.Keys)
                {
                    IFigure child = design.Presentor.FigureContainer.FindFigure(childId);
                    if (child != null && child.Category == (int)ConnectionLayerCategory.MFGReferenceSymbol)
                        dosenCanvasFs.Add(child.UniqueName, child);
                }
            }

            // A path without a matching symbol reports CanNotFind and changes nothing.
            if (dosenCanvasFs.Count == 0)
            {
                design.App.AppendOutputTxt(MenuStrings.CanNotFind);
                return;
            }

            MfgDeletor manager = new MfgDeletor(design, dosenCanvasFs, null);

            // The deletor returns the actions it produced, and these are recorded below.
            List<AbstractAction> undoActions = manager.Delete();

            var actionManager = design.ActionManager;

            // Recording all actions inside one transaction groups them into a single undo step.
            using (Transaction trans = Transaction.Create(actionManager))
            {
                foreach (var undoAction in undoActions)
                {
                    actionManager.RecordAction(undoAction);
                }
            }

            _app.UpdateToolbarUIs(null);

            // The tree, map and grid are refreshed only when the deletor reports that the tree
            // changed, with a wait cursor shown during the map and grid update.
            if (manager.NeedUpdateTree)
            {
                var updateTA = new UpdateTreeAction(design, true, false, false);
                updateTA.Execute();

                Cursor.Current = Cursors.WaitCursor;

                UpdateMfgMapAndGrid(design, 2, true, true, null);

                Cursor.Current = Cursors.Default;
            }

            design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Builds the actions that replace or remove an option-expression label. The old label
        /// figure and its connectivity entry are always deleted and the owner's OptionExpression is
        /// cleared. When optionBoxTxt is non-empty, a new yellow label with that text is created in
        /// the same spot. Returns null when the label or its parent cannot be found.
        /// </summary>
        public static IEnumerable<AbstractAction> UpdateOptionFigureAction(ICircuitDesign design, TextFigure optionF, string optionBoxTxt = "")
        {
            EntityOperationInfo entityOper = new EntityOperationInfo();

            string categoryName = MfgLayerCategory.MFG.ToString();

            EntityPack oldModel = null;
            EntityPack newModel = null;

            SchmConn oldOptF = FindQueries.Schm(design, optionF.UniqueName);

            if (oldOptF == null) return null;

            var pF = CircuitFindHelper.FindParentFigure(design, optionF);

            if (pF == null) return null;

            var parentSchm = FindQueries.Schm(design, pF.UniqueName);
            SchmConn newParentSchm = new SchmConn(parentSchm);

            // The old label's id is dropped from the parent copy's children before any new label
            // id is added.
            if (newParentSchm.ChildIds.ContainsKey(optionF.UniqueName)) newParentSchm.ChildIds.Remove(optionF.UniqueName);

            // A parent tagged "SegmentLength" is itself a label, so the owner is the figure one
            // level higher and is updated as a WhtBundle. Any other parent is treated as the
            // owning Whpa. The connectivity that is edited stays that of the direct parent.
            var tag = pF.Tag as string;
            if (!string.IsNullOrEmpty(tag) && tag.ToString().Equals("SegmentLength"))
            {
                pF = CircuitFindHelper.FindParentFigure(design, pF);

                if (pF == null) return null;

                oldModel = FindQueries.EntityById<WhtBundle>(design, pF.UniqueName);
                newModel = new WhtBundle(oldModel as WhtBundle);
                newModel.OptionExpression = string.Empty;
            }
            else
            {
                oldModel = FindQueries.EntityById<Whpa>(design, pF.UniqueName);
                newModel = new Whpa(oldModel as Whpa);
                newModel.OptionExpression = string.Empty;
            }

            entityOper.DeleteFigures.Add(new Lemonade.Pair<IFigure, string>(optionF, CircuitLayerCategory.Text.ToString()));
            entityOper.DeleteSchemCvties.Add(oldOptF);

            entityOper.UpdateModels.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oldModel, newModel));
            entityOper.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(parentSchm, newParentSchm));

            // newModel is already held by the update pair above, so setting the expression here
            // also changes that pending update.
            if (!String.IsNullOrEmpty(optionBoxTxt))
            {
                newModel.OptionExpression = optionBoxTxt;

                TextFigure fig = new TextFigure(optionBoxTxt, new PointD(), 1);

                // The new label is created at the origin and then moved so that its left and
                // bottom edges match the old label's. For example, an old label with left 30 and
                // bottom 12 and a new one at left 0 and bottom -2 gives a move of (30, 14).
                fig.Move(new Vector2D(optionF.FitBox.Left - fig.FitBox.Left, optionF.FitBox.Bottom - fig.FitBox.Bottom));

                fig.FillColor = Color.Yellow;

                fig.Category = (int)ConnectionLayerCategory.Text;
                fig.Tag = "OptionExpression";
                fig.SetBoundBoxes();

                var newOptF = new SchmConn();

                newOptF.Id = fig.UniqueName;
                newOptF.Type = (int)ConnectionLayerCategory.Text;

                newOptF.ParentId = newParentSchm.Id;
                newParentSchm.AddChildId(newOptF.Id);

                entityOper.CreateSchemCvties.Add(newOptF);

                // When a new label is made, the same update pairs are added a second time, so both
                // lists hold them twice.
                entityOper.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(parentSchm, newParentSchm));

                entityOper.UpdateModels.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oldModel, newModel));
                entityOper.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(fig, categoryName));

            }

            var compositeAction = new MfgComponentCreation(design, entityOper);

            // The actions are not executed here, and the caller has to run the returned
            // ExecutionItems.
            return compositeAction.ExecutionItems;
        }

        /// <summary>
        /// Builds the actions that update a bundle's length label and its "TapeMatMet" label. The
        /// bundle is the parent of lenF. Null is returned when lenF, the parent figure, its
        /// connectivity entry or its WhtBundle is missing. The model and connectivity update pairs
        /// are added even when neither text changed.
        /// </summary>
        public static IEnumerable<AbstractAction> UpdateLengthAndTapeMatMetFigureAction(
            ICircuitDesign design, TextFigure lenF, string lenTxt, TextFigure tapeF, string tapeTxt)
        {
            EntityOperationInfo entityOper = new EntityOperationInfo();

            if (lenF == null) return null;

            var pF = CircuitFindHelper.FindParentFigure(design, lenF);

            if (pF == null) return null;

            SchmConn parentSchmCvty = FindQueries.Schm(design, pF.UniqueName);

            if (parentSchmCvty == null) return null;

            WhtBundle oldModel = FindQueries.EntityById<WhtBundle>(design, pF.UniqueName);

            if (oldModel == null) return null;

            string categoryName = MfgLayerCategory.MFG.ToString();

            WhtBundle newModel = new WhtBundle(oldModel);
            var parentSchmNew = new SchmConn(parentSchmCvty);

            if (lenF.Text != lenTxt)
            {
                // The length figure is edited on a copy that keeps the original UniqueName, so
                // ChangeGeometryAction swaps the geometry in place. Bounds are measured from the
                // rendered text through the view handler.
                IFigure figure = (lenF as BaseFigure).Copy();

                (figure as TextFigure).Text = string.IsNullOrEmpty(lenTxt) ? 0.ToString() : lenTxt;

                figure.UniqueName = lenF.UniqueName;

                figure.Category = (int)ConnectionLayerCategory.Text;
                figure.Tag = lenF.Tag;
                figure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(figure as IText, design.Presentor.View.ViewHandler));

                entityOper.UpdateFigureActions.Add(new ChangeGeometryAction(lenF, figure));
                newModel.Length = string.IsNullOrEmpty(lenTxt) ? 0 : Convert.ToDouble(lenTxt);
            }

            string oldTape = tapeF != null ? tapeF.Text : string.Empty;

            // The text holds "|" separators. A lone "|" counts as empty, and for the label every
            // "|" is removed, so "A|B" is shown as "AB".
            if (tapeTxt == "|") tapeTxt = string.Empty;

            string newTape = tapeTxt.Replace("|", string.Empty);

            if (oldTape != newTape)
            {
                // Three branches: create a label when none exists and the new text is non-empty,
                // rewrite the label when both exist, and delete it when the new text is empty. The
                // branch with no label and empty text cannot be reached, because then the old and
                // new text are equal.
                if (tapeF == null && !string.IsNullOrEmpty(newTape))
                {
                    // The creator places the new label relative to the bundle's FitBox. The parent
                    // copy then gets "TapeMatMet" as both child key and follow-text key, each
                    // pointing to the new figure.
                    var creator = new MFGTextCreator(design, parentSchmCvty, pF.FitBox, "TapeMatMet", 0);
                    IFigure fig = creator.Create(newTape, null);

                    entityOper.CreateFigures.Add(new Pair<IFigure, string>(fig, categoryName));

                    SchmConn schm = new SchmConn();

                    schm.Id = fig.UniqueName;
                    schm.Type = (int)ConnectionLayerCategory.Text;
                    schm.ParentId = pF.UniqueName;
                    entityOper.CreateSchemCvties.Add(schm);

                    if (!parentSchmNew.ChildIds.ContainsKey("TapeMatMet"))
                        parentSchmNew.ChildIds.Add("TapeMatMet", fig.UniqueName);
                    else
                        parentSchmNew.ChildIds["TapeMatMet"] = fig.UniqueName;

                    if (!parentSchmNew.FollowTexts.ContainsKey("TapeMatMet"))
                        parentSchmNew.FollowTexts.Add("TapeMatMet", fig.UniqueName);
                    else
                        parentSchmNew.FollowTexts["TapeMatMet"] = fig.UniqueName;
                }
                else if (tapeF != null && !string.IsNullOrEmpty(newTape))
                {
                    // The label is rewritten the same way as the length label: a copy with the
                    // same UniqueName and remeasured bounds.
                    IFigure figure = (tapeF as BaseFigure).Copy();

                    (figure as TextFigure).Text = newTape;

                    figure.UniqueName = tapeF.UniqueName;

                    figure.Category = (int)ConnectionLayerCategory.Text;
                    figure.Tag = tapeF.Tag;
                    figure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(figure as IText, design.Presentor.View.ViewHandler));

                    entityOper.UpdateFigureActions.Add(new ChangeGeometryAction(tapeF, figure));
                }
                else if (tapeF != null && string.IsNullOrEmpty(newTape))
                {
                    entityOper.DeleteFigures.Add(new Pair<IFigure, string>(tapeF, CircuitLayerCategory.Text.ToString()));

                    var oldSchm = FindQueries.Schm(design, tapeF.UniqueName);
                    entityOper.DeleteSchemCvties.Add(oldSchm);

                    // Entries are removed under the figure's UniqueName and under the key
                    // "TapeMatMet", which creation uses.
                    if (parentSchmNew.ChildIds.ContainsKey(tapeF.UniqueName)) parentSchmNew.ChildIds.Remove(tapeF.UniqueName);
                    if (parentSchmNew.FollowTexts.ContainsKey(tapeF.UniqueName)) parentSchmNew.FollowTexts.Remove(tapeF.UniqueName);
                    if (parentSchmNew.ChildIds.ContainsKey("TapeMatMet")) parentSchmNew.ChildIds.Remove("TapeMatMet");
                    if (parentSchmNew.FollowTexts.ContainsKey("TapeMatMet")) parentSchmNew.FollowTexts.Remove("TapeMatMet");
                }

                // Dummy keeps the text with its separators, for example "A|B", but is set to empty
                // when the input was a lone "|".
                newModel.Dummy = tapeTxt;
            }

            entityOper.UpdateModels.Add(new Pair<ICircuitEntity, ICircuitEntity>(oldModel, newModel));
            entityOper.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(parentSchmCvty, parentSchmNew));
            var compositeAction = new MfgComponentCreation(design, entityOper);

            return compositeAction.ExecutionItems;
        }

        /// <summary>
        /// Walks up the parent chain from id and returns false as soon as an ancestor is in selFs.
        /// It returns true on reaching an entry that has no ParentId or a missing entry. The
        /// starting id itself is never checked against selFs. For example, with the chain C→B→A and
        /// A selected, the call with C recurses to B and then returns false.
        /// </summary>
        public static bool FindParentSchm(ICircuitDesign design, IDictionary<string, IFigure> selFs, string id)
        {
            SchmConn schm = FindQueries.Schm(design, id);
            if (schm != null && !string.IsNullOrEmpty(schm.ParentId))
            {
                if (selFs.ContainsKey(schm.ParentId)) return false;
            }
            else
                return true;

            // Recursion ends only at a root, a missing entry or a selected ancestor, so parent
            // links must not form a cycle.
            return FindParentSchm(design, selFs, schm.ParentId);
        }

        /// <summary>
        /// Loads every ColorCodeElement from the v12Colors collection of the database named for the
        /// configured domain and application. Returns them keyed by Abbreviation.
        /// </summary>
        public static Dictionary<string, ColorCodeElement> GetColorMap()
        {
            var nameSpace = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CADVizorClient.ToString());
            var allColorGroups2 = NetObjGetter.FindDocuments<ColorCodeElement>(nameSpace, CollectionNames.v12Colors, (IMongoFields)null);

            Dictionary<string, ColorCodeElement> abbreviation_colors = new Dictionary<string, ColorCodeElement>();

            foreach (var colorElement in allColorGroups2.Values)
            {
                // With duplicate abbreviations, the first element in enumeration order wins and
                // later ones are dropped.
                if (abbreviation_colors.ContainsKey(colorElement.Abbreviation)) continue;

                abbreviation_colors.Add(colorElement.Abbreviation, colorElement);
            }

            return abbreviation_colors;
        }

        /// <summary>
        /// Returns true if any wire row whose WIRE equals the name, compared ordinally and
        /// case-sensitively, has Used set to "O". It returns false when there is no match or no
        /// such row is marked.
        /// </summary>
        public static bool isInsertWireName(ICircuitDesign design, string bWireName)
        {
            var dataList = ReportQueries.FindWireList<MFGWireData>(design).ToList();

            foreach (var item in dataList)
            {
                if (item.WIRE.Equals(bWireName))
                {
                    if (item.Used.Equals("O")) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns enlarged lime copies of the end nodes of the given path segments. End nodes are
        /// nodes attached to exactly one segment. Figures that are not SegmentFigure are ignored,
        /// and the results are not added to any layer.
        /// </summary>
        public static List<IFigure> GetEndNodeFsByPath(ICircuitDesign design, List<IFigure> figures)
        {
            List<string> nodeIds = new List<string>();

            foreach (var item in figures)
            {
                SegmentFigure seg = item as SegmentFigure;

                if (seg == null) continue;

                Pair<SchmConn, SchmConn> pair = GetStartEndNodeBySegment(design, seg);

                // Each node id is kept once and in first-seen order, even when two segments share
                // an end node.
                if (pair.FirstItem != null && pair.FirstItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!nodeIds.Contains(pair.FirstItem.Id)) nodeIds.Add(pair.FirstItem.Id);
                }

                if (pair.SecondItem != null && pair.SecondItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!nodeIds.Contains(pair.SecondItem.Id)) nodeIds.Add(pair.SecondItem.Id);
                }
            }

            var layer = AppHelper.GetLayer(design, MfgLayerCategory.Node);   // the node layer MFGHelper.GetStartEndNodeBySegment finds the nodes on
            var fCount = layer.Figures.Count();

            List<IFigure> newFs = new List<IFigure>();

            // The enlargement grows with the number of figures on the node layer: under 100 gives
            // 5, 100–199 gives 10, 200–299 gives 15, 300–399 gives 20 and 400 or more gives 30.
            // For example, 250 nodes scale by 15.
            double scale = 5;

            if (100 <= fCount && fCount < 200) scale = 10;
            else if (200 <= fCount && fCount < 300) scale = 15;
            else if (300 <= fCount && fCount < 400) scale = 20;
            else if (400 <= fCount) scale = 30;

            foreach (var id in nodeIds)
            {
                IFigure f = layer.FindFigure(id);
                if (f == null) continue;

                // Scaling is about the node's own centre, so the marker stays centred on the node.
                var fFg = f.ScaleAt(scale, new PointD(f.FitBox.CenterX, f.FitBox.CenterY)) as FillCircleFigure;
                fFg.FillColor = Color.Lime;
                fFg.StrokeColor = Color.Lime;

                newFs.Add(fFg);
            }

            return newFs;
        }

        /// <summary>
        /// Returns a new dictionary filled in key order, ascending by the default string comparer
        /// or descending when isReverse is set. The input dictionary is not changed. For example,
        /// the keys "b", "a", "c" give a, b, c, or c, b, a when reversed.
        /// </summary>
        public static Dictionary<string, T> SortDictionaryByKeys<T>(Dictionary<string, T> dict, bool isReverse = false)
        {
            Dictionary<string, T> sortDict = new Dictionary<string, T>();

            List<string> keys = dict.Keys.ToList();

            // The default comparer compares character by character, so "a10" sorts before "a2".
            keys.Sort();

            if (isReverse)
                keys.Reverse();

            foreach (var key in keys)
            {
                sortDict.Add(key, dict[key]);
            }

            return sortDict;
        }
    }
}
