/*
 * Converts the active design into a dark-themed working view for part-number filtering, then fills
 * in per-part data in the background. The constructor loads library connector symbols, recolours
 * every figure against a black background, mirrors connector compound figures and turns plain
 * connector entities into Whpa entities. It then moves each connector's "CircuitReference" texts
 * into the annotation layer as their own entities and schematic links, and tags hole-number texts
 * with cavity terminal directions. After resetting selection and undo, it starts a task that runs
 * GetPartDrawingUnvisibleFs for every part number. When that task finishes, it adds a combo box;
 * choosing a part number rebuilds the set of hidden figures.
 */
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Controller;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using CircuitDesignPackage;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Controller.MFG;
using NetDataPkg.NewLibData;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Report;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Sub
{
    public class ChangeDesignForSub
    {
        /// <summary>
        /// Category code that marks connector symbol figures, and also the Type given to connector
        /// Whpa entities.
        /// </summary>
        private const int ConnSymbolCategory = -8000;
        /// <summary>
        /// Category given to circuit reference copies once they are moved to the annotation layer.
        /// </summary>
        private const int AnnotationCategory = -1000;
        /// <summary>
        /// Whpa Type for the entities created from circuit reference texts;
        /// RunTaskPartDrawingUnvisible uses it to pick out wire entries.
        /// </summary>
        private const int AnnotationTextType = -6998;

        /// <summary>
        /// Kept so the background continuation and the combo box handler can reach the current
        /// ActiveDesign.
        /// </summary>
        private CircuitDesignPackage.Document.IApp _app;
        public ChangeDesignForSub(CircuitDesignPackage.Document.IApp app)
        {
            this._app = app;
            // With no active design the constructor does nothing, so no background task and no
            // combo box are created.
            if (app.ActiveDesign == null)
            {
                return;
            }
            var design = app.ActiveDesign;

            // Connector symbol
            List<string> notSymbols = MFGHelper.ChangeConnectorFigureType(app, "Symbol", "", 0);
            // 중요 : ChangeConnectorFigureType 먼저 작업해야. text(symbol number) 정보 있음..
            if (notSymbols.Count == 0)
            {
                _app.AppendOutputTxt("All connector symbols loading completed.");
            }
            else
            {
                _app.AppendOutputTxt(notSymbols.Count + " connectors are applied as a basic shape. because it can't be found in the library.");
                _app.AppendOutputTxt(string.Join(", ", notSymbols));
            }

            IEnumerable<IFigure> allFs = design.Presentor.FigureContainer.AllFigures;
            // Each pass runs over the whole sequence before the next starts: figures tagged
            // "[ColorBlock]" are deleted first, then strokes turn white, fills turn transparent
            // and text back fills turn black to match the black canvas.
            Parallel.ForEach(allFs, f => SubHelper.DeleteFigureByTag(f, "[ColorBlock]"));
            Parallel.ForEach(allFs, f => SubHelper.ChangeFigureColor(f, Color.White));
            Parallel.ForEach(allFs, f => SubHelper.ChangeFillFigureColor(f, Color.Transparent));
            (design.Presentor as CadControl).BackColor = Color.Black;
            Parallel.ForEach(allFs, f => SubHelper.ChangeBackFillTextFigureColor(f, Color.Black));

            // cicruit figure - circuit original : CircuitGridLayer
            ILayer circuitMatLayer = app.ActiveCAD.FigureContainer.GetLayer("CircuitGridLayer");
            // The grid layer is only hidden, so its figures stay in the container.
            if (circuitMatLayer != null) circuitMatLayer.CanVisible = false;
            // Mirrored connectors are swapped into connSymbolLayer, and annoLyr receives the
            // circuit reference copies.
            ILayer connSymbolLayer = AppHelper.GetLayer(design, MfgLayerCategory.Assembly);
            ILayer annoLyr = AppHelper.GetLayer(design, MfgLayerCategory.Annotation);

            // connector mirror
            Dictionary<IFigure, IFigure> dicConnF = new Dictionary<IFigure, IFigure>();
            foreach (var f in allFs)
            {
                if (f.Category != ConnSymbolCategory) continue;

                var tagStr = f.Tag == null ? "" : f.Tag.ToString();
                // Joint connectors keep their orientation.
                if (tagStr == "Joint") continue;

                if (f is CompoundFigure)
                {
                    // Mirrors about the figure's own centre X so it stays in place, and copies
                    // UniqueName, Category, Tag and DataId so entity lookups by UniqueName still
                    // match.
                    var copyF = f.MirrorY(f.FitBox.CenterX);
                    copyF.UniqueName = f.UniqueName;
                    copyF.Category = f.Category;
                    copyF.Tag = f.Tag;
                    copyF.DataId = f.DataId;
                    dicConnF.Add(f, copyF);
                }
            }
            foreach (var kv in dicConnF)
            {
                connSymbolLayer.DeleteFigure(kv.Key);
                connSymbolLayer.AddFigure(kv.Value);
            }

            foreach (var f in allFs)
            {
                if (f.Category != ConnSymbolCategory) continue; // 커넥터만 확인

                // Connector figures with no entity under their UniqueName are left alone.
                if (!design.CDocument.EntityMgr.Entities.ContainsKey(f.UniqueName))
                {
                    continue;
                }
                var circuitE = design.CDocument.EntityMgr.Entities[f.UniqueName];
                Whpa conM = circuitE as Whpa;
                // An entity that is already a Whpa is kept. An EntityPack is replaced by a Whpa
                // with the same Id, LibraryId and Name, plus the connector's option expression
                // when MFG data exists, and any other entity type is skipped.
                if(conM == null)
                {
                    EntityPack entity = circuitE as EntityPack;
                    if (entity == null) continue;
                    var newMhw = new Whpa() { PartNumber = "", OptionExpression = "", Type = ConnSymbolCategory };
                    newMhw.Id = entity.Id;
                    newMhw.LibraryId = entity.LibraryId;
                    newMhw.Name = entity.Name;
                    var data = SubExClass.MfgConnectorData(design, entity.Name);
                    if (data != null) newMhw.OptionExpression = data.Opt;

                    // Remove then Add replaces the entity under the same key, so figures still map
                    // to it.
                    design.CDocument.EntityMgr.Entities.Remove(f.UniqueName);
                    design.CDocument.EntityMgr.Entities.Add(f.UniqueName, newMhw);
                }
            }

            // Connector circuit reference
            var mfgConns = SubExClass.Whpas(design); // 전체 있는 connectors 의 circuit을 찾음
            // Database name of the library domain; FindDocument uses it to load cavities.
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.NewLib.ToString());

            // Caches cavity documents by id for this constructor call only; a null lookup is not
            // cached, so that id is fetched again on the next connector that uses it.
            var dicCavity = new Dictionary<string, Cavity>();
            foreach (var f in allFs)
            {
                if (f.Category != ConnSymbolCategory) continue;
                CompoundFigure cf = f as CompoundFigure;
                if (cf == null) continue;

                // circuitSchm collects the moved reference texts as FollowTexts, and mfgConn
                // supplies the LibraryId for the cavity lookup below.
                var circuitSchm = FindQueries.Schm(design, f.UniqueName);
                var mfgConn = mfgConns.Where(x => x.Id == f.UniqueName).FirstOrDefault();

                // circuit reference 이동
                var circuits = cf.Figures.Where(x => x.Tag != null && x.Tag.ToString().Equals("CircuitReference")).Select(x => x.Copy());
                // The body runs concurrently, so every shared collection is written under a lock.
                // Each reference copy becomes an annotation figure, a follow text of the
                // connector's schematic, a Whpa named after its text with the wire APPCODE as
                // option expression, and a SchmConn whose ParentId is the connector.
                Parallel.ForEach(circuits, cirF => {
                    cirF.Category = AnnotationCategory;
                    lock (annoLyr) { annoLyr.AddFigure(cirF); }
                    lock (circuitSchm.FollowTexts) { circuitSchm.FollowTexts.Add(cirF.UniqueName, cirF.UniqueName); }
                    var whpa = new Whpa() { Id = cirF.UniqueName, Type = AnnotationTextType, Name = cirF is IText ? ((IText)cirF).Text : "" };
                    whpa.GroupInfo = cirF.DataId;
                    var wireData = SubExClass.MfgWireData(design, whpa.Name);
                    whpa.OptionExpression = wireData.APPCODE;
                    lock (design.CDocument.EntityMgr.Entities) { design.CDocument.EntityMgr.Entities.Add(cirF.UniqueName, whpa); }

                    SchmConn newCschm = new SchmConn();
                    newCschm.Id = whpa.Id;
                    newCschm.Type = whpa.Type;
                    newCschm.ParentId = f.UniqueName;
                    lock (design.CDocument.SchematicConnMgr.Entities) { design.CDocument.SchematicConnMgr.Entities.Add(newCschm.Id, newCschm); }
                });
                // circuits is a deferred query over cf.Figures, so the originals can only be
                // removed after Parallel.ForEach has finished enumerating it.
                cf.Figures.RemoveAll(x => x.Tag != null && x.Tag.ToString().Equals("CircuitReference")); // remove reference

                // add Cavity data
                string cId = "";
                // The cavity id comes from the cached library connector matching the entity's
                // LibraryId; an empty id skips the cavity step.
                if (mfgConn != null && MFGMemCachedLib.LibConn.ContainsKey(mfgConn.LibraryId)) cId = MFGMemCachedLib.LibConn[mfgConn.LibraryId].CavityId;
                if (!string.IsNullOrEmpty(cId))
                {
                    Cavity cavity = null;
                    if (dicCavity.ContainsKey(cId))
                    {
                        cavity = dicCavity[cId];
                    }
                    else
                    {
                        cavity = NetObjGetter.FindDocument<Cavity>(domain, CollectionNames.Cavity, cId, null);
                        if (cavity != null) dicCavity.Add(cId, cavity);
                    }
                    if (cavity != null)
                    {
                        // Each hole-number text gets, as its DataId, the TerminalDirection of the
                        // cavity detail whose Number prints the same. For example, text "3"
                        // matches detail Number 3, and text with no match gets the default value.
                        var sHoleNums = cf.Figures.Where(x => x is IText && x.Tag != null && x.Tag.ToString().Equals("SymbolHoleNum")).Select(x => x as TextFigure);
                        Parallel.ForEach(sHoleNums, pTf =>
                        {
                            var f2 = cavity.CavityDetails.Where(x => x.Number.ToString() == pTf.Text).Select(x => x.TerminalDirection).FirstOrDefault();
                            pTf.DataId = f2;
                        });
                    }
                }
            }

            // 변경된 circuit reference에 맞춰 selection(Group) 변경한다.
            var ctr2 = design.Presentor.Controller as SelectionController;
            // Selection groups were built on the old figures, so selections are cleared and the
            // controller factory is replaced with SubControllerFactory. The undo history is also
            // cleared, so earlier actions are never replayed against the changed figures.
            ctr2.SelectionFigures.Clear();
            ctr2.ClearAllSelections();
            design.Presentor.SelectionService.FigureControllerFactory.Clear();
            design.Presentor.SelectionService.FigureControllerFactory = new SubControllerFactory(design);
            design.ActionManager.Clear();
            design.Presentor.View.RenderAll(true);

            // Returns once the task is started; the per-part analysis finishes later.
            RunTaskPartDrawingUnvisible();
        }
        // app.ActiveDesign을 그대로 사용한다.
        private void RunTaskPartDrawingUnvisible()
        {
            var design = _app.ActiveDesign;
            // With no part numbers the design is ready at once, and no combo box is added.
            var parts = SubExClass.PartnumberList(design); // partnumber list 수집 먼저 수행
            if (parts.Count() == 0)
            {
                _app.AppendOutputTxt("'" + _app.ActiveDesign.Name + "' can start working.");
                return;
            }
            var sw = new Stopwatch(); // 작업 시간 체크
            sw.Start();
            _app.AppendOutputTxt("Option analysis start...");
            // The background task works on copies of the Whpa entities made here. Ids are assigned
            // again after Copy so each copy keeps its original Id.
            var connMs_1 = new List<Whpa>();
            var mfgConns = SubExClass.Whpas(design);
            foreach (Whpa x in mfgConns)
            {
                var newEntity = x.Copy();
                newEntity.Id = x.Id;
                connMs_1.Add(newEntity as Whpa);
            }
            // Both are deferred filters over connMs_1, which is not changed after this point.
            var connMs = connMs_1.Where(x => x.Type == ConnSymbolCategory);
            var wireMs = connMs_1.Where(x => x.Type == AnnotationTextType);
            // The task is created unstarted so the continuation can be attached before Start. The
            // results of GetPartDrawingUnvisibleFs are discarded here.
            Task thread = new Task(() =>
            {
                parts.AsParallel().ForAll(p =>
                {
                    SubHelper.GetPartDrawingUnvisibleFs(design, p, connMs, wireMs);
                });
            });
            // The continuation may run off the UI thread, which is why SetComboBox marshals its
            // control changes.
            thread.ContinueWith(x =>
            {
                // On failure only the error message is written and no combo box is added.
                if (x.IsFaulted)
                {
                    _app.AppendOutputTxt("Option analysis failed: " + x.Exception.GetBaseException().Message);
                    sw.Stop();
                    return;
                }
                _app.AppendOutputTxt("Option analysis completed.(" + GetTimeStr(sw.Elapsed) + ")");
                _app.AppendOutputTxt("Part drawing is available.");
                _app.AppendOutputTxt("'" + _app.ActiveDesign.Name + "' can start working.");
                sw.Stop();
                sw = null;

                SetComboBox();
            });
            thread.Start();
        }
        private void SetComboBox()
        {
            var partnum = SubExClass.PartnumberList(_app.ActiveDesign); // partnumber list 수집 먼저 수행
            if (partnum == null || partnum.Count() == 0) return;

            // The combo box goes on the presentor's parent control, at its top right corner.
            Control tabPage = (_app.ActiveDesign.Presentor as Control).Parent;
            var width = tabPage.Size.Width;
            // partnumber combobox
            var combo = new ComboBoxEdit();
            combo.Size = new System.Drawing.Size(120, 20);
            // For a parent 800 wide, X is 675 and the 120-wide box ends at 795, leaving a 5-pixel
            // margin. The right/top anchor keeps that margin when the parent is resized.
            combo.Location = new System.Drawing.Point(width - 125, 5);
            combo.Properties.DropDownRows = 30;
            combo.Anchor = AnchorStyles.Right | AnchorStyles.Top;

            combo.Properties.Appearance.BackColor = Color.Black;
            combo.Properties.Appearance.ForeColor = Color.White;
            combo.Properties.AppearanceDropDown.BackColor = Color.LightGray;
            combo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            combo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            combo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // "ALL" matches no part number, so choosing it makes the handler work with a null part
            // number.
            combo.Properties.Items.Add("ALL");
            combo.Properties.Items.AddRange(partnum.Select(x => x.PartNumber).ToList());
            combo.Text = "ALL";
            // Controls are added through Invoke when called from a non-UI thread, as from the task
            // continuation.
            System.Action act = () => { tabPage.Controls.Add(combo); };
            if (tabPage.InvokeRequired) tabPage.Invoke(new MethodInvoker(act)); else tabPage.Controls.Add(combo);
            System.Action act2 = () => { combo.BringToFront(); };
            if(combo.InvokeRequired) combo.Invoke(new MethodInvoker(act2)); else combo.BringToFront();
            // 이벤트 중복 호출 체크. 한번만 호출되도록!
            combo.SelectedValueChanged -= Combo_SelectedValueChanged;
            combo.SelectedValueChanged += Combo_SelectedValueChanged;
        }
        private void Combo_SelectedValueChanged(object sender, EventArgs e)
        {
            var combo = sender as ComboBoxEdit;
            var design = _app.ActiveDesign;
            var dataSource = SubExClass.PartnumberList(design);
            // For "ALL" or an unknown text, partNumberD is null, the tree label shows "ALL" and
            // GetPartDrawingUnvisibleFs receives null.
            var partNumberD = dataSource.Where(x => x.PartNumber == combo.Text).FirstOrDefault();
            SubHelper.CurrentPartnumber = partNumberD;
            if (partNumberD == null)
                MFGGuiHelper.Tree_LC_Partnumber.Text = "ALL";
            else
                MFGGuiHelper.Tree_LC_Partnumber.Text = partNumberD.PartNumber;

            var dicUniqueF = SubHelper.GetPartDrawingUnvisibleFs(design, partNumberD, null, null);
            // The hidden set is cleared before it is rebuilt, so figures hidden for the previous
            // choice become visible again unless the new result hides them too.
            design.Presentor.FigureContainer.UnvisibleFigureIds.Clear();
            foreach (var kv in dicUniqueF)
            {
                design.Presentor.FigureContainer.AddUnvisibleFigure(kv.Key);
            }
            design.Presentor.View.RenderAll(true);
            SubHelper.UpdateGroupTree(_app);
        }
        /// <summary>
        /// Shows hours only when they are nonzero and shows hundredths of a second. For example,
        /// 83.456 s gives "01:23.45 sec" and 1 h 2 min 3.4 s gives "01:02:03.40 sec"; whole days
        /// are not counted in Hours.
        /// </summary>
        private string GetTimeStr(TimeSpan t)
        {
            if(t.Hours == 0)
                return String.Format("{0:00}:{1:00}.{2:00}", t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec";
            else
                return String.Format("{0:00}:{1:00}:{2:00}.{3:00}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec";
        }
    }

}
