/*
 * Finds entities in a project whose option expression contains or matches a search option, lists
 * them in a grid with old and new expressions, and writes the checked replacements back through
 * the middleware. ORI loads the designs and entity managers. UpdateChangableOptions fills an
 * OptionReplaceInfo with the candidate entities, their new expressions and the diagrams they sit
 * on. Update applies the checked rows, rewrites name texts in the affected geometry and sends both
 * in one message. ReplaceSingle runs this with the constructor's find and replace strings, while
 * ReplaceCombi lets the user change them in a dialog whose events drive the same steps. Both flows
 * share the grid fields, so SetGridColumns must bind a grid before SelectedEntityIds or
 * RefreshGridColumns is used.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using AccessConfigService;
// using CadControl; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DialogUI;
using ZenbeNex;
using Localization;
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Util
{
    public class OptionReplacer
    {
        private readonly IApp _app;
        private readonly ProjectDB _project;

        /// <summary>
        /// The search and replacement strings. ReplaceCombi's apply handler overwrites them, which
        /// is why the replace cache is cleared at the start of every candidate pass.
        /// </summary>
        private string _findOption;
        private string _repOption;

        /// <summary>
        /// Kept only for ReplaceCombi, because the dialog event handlers run while that method
        /// waits in ShowDialog and need the same info it built.
        /// </summary>
        private OptionReplaceInfo _ori;

        /// <summary>
        /// The grid last bound by SetGridColumns or SetGrid; SelectedEntityIds, Selects and
        /// RefreshGridColumns all read it.
        /// </summary>
        private GridControl _gc;
        private DevExpress.XtraGrid.Views.Grid.GridView _gv;

        /// <summary>
        /// Carry the outcome of the confirm handler back to ReplaceCombi after its dialog closes;
        /// they start as None and Unknown, so closing without confirming reports Unknown.
        /// </summary>
        private DialogResult _dr;
        private ErrorCodes _er;

        /// <summary>
        /// Maps an original option expression to its replaced form, or to an empty string when
        /// nothing changes, so entities sharing an expression are rewritten once per pass.
        /// </summary>
        private Dictionary<string, string> _cacheReplaceOptions;


        public OptionReplacer(IApp app, ProjectDB project, string findOption = "", string replaceOption = "")
        {
            _app = app;
            _project = project;
            _findOption = findOption;
            _repOption = replaceOption;

            _dr = DialogResult.None;
            _er = ErrorCodes.Unknown;

            _cacheReplaceOptions = new Dictionary<string, string>();
        }

        /// <summary>
        /// Uses the constructor's find and replace strings: builds the info, computes candidates,
        /// then shows them so the user can uncheck rows before saving. Returns Unknown on cancel,
        /// and NoError when there are no managers, no candidates or no checked rows.
        /// </summary>
        public ErrorCodes ReplaceSingle()
        {
            var ori = ORI();
            if (ori == null)
                return ErrorCodes.NotExistData;
            if (ori.EntityMgrs.Count == 0)
                return ErrorCodes.NoError;

            UpdateChangableOptions(ori);

            if (ori.UptEntities.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.STR_UPDATE_OPT_NO_CHANGE);
                return ErrorCodes.NoError;
            }

            var dt = BasicDataTable(ori);
            // Building the dialog binds its grid to _gc, which SelectedEntityIds reads once the
            // dialog has closed.
            var dlgSco = BasicSingleOptionChangeDlg(dt);
            if (dlgSco.ShowDialog() != DialogResult.OK)
                return ErrorCodes.Unknown;

            var selEntityIds = SelectedEntityIds();
            if (selEntityIds.Count == 0)
            {
                return ErrorCodes.NoError;
            }
            ori.UptEntityIds = selEntityIds;

            var er = Update(ori);
            return er;
        }

        /// <summary>
        /// Interactive flow. The dialog's events fill the grid (apply), check or clear all rows
        /// (selects), open a diagram (double click) and save (confirm). The grid starts with column
        /// headers only until the user applies a pair.
        /// </summary>
        public ErrorCodes ReplaceCombi()
        {
            _ori = ORI();
            if (_ori == null)
                return ErrorCodes.NotExistData;
            if (_ori.EntityMgrs.Count == 0)
                return ErrorCodes.NoError;
            // The project's option list is passed to the dialog sorted; an empty list ends the
            // flow with a no-change message.
            var options = ProjectManagerUtil.GetOptionList(AccessConfigService.AccessConfiguration.ActiveModule, _project.Id);
            if (options.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.STR_UPDATE_OPT_NO_CHANGE);
                return ErrorCodes.NoError;
            }
            options.Sort();

            var dlgOfr = new FrmOptionFindThenReplace(options);
            SetCombiGridColumns(dlgOfr);

            dlgOfr.OnApply += dlgOfr_OnApply;
            dlgOfr.OnConfirm += dlgOfr_OnConfirm;
            dlgOfr.OnDoubleClickGridRow += dlgOfr_OnDoubleClickGridRow;
            dlgOfr.OnSelects += dlgOfr_OnSelects;

            dlgOfr.ShowDialog();

            // _dr becomes OK only in dlgOfr_OnConfirm, so closing the dialog any other way returns
            // Unknown; otherwise the code from Update is returned.
            if (_dr != DialogResult.OK)
                return ErrorCodes.Unknown;

            return _er;
        }


        // init grid
        private void InitGrid()
        {
            // An OptionReplaceInfo with no entries yields a table with columns but no rows, which
            // empties the grid.
            var dt = BasicDataTable(new OptionReplaceInfo());
            RefreshGridColumns(dt);
        }

        // option replace info instance
        public OptionReplaceInfo ORI()
        {
            // Loads each design of the project, then the entity managers of the project, its
            // shared connectivity manager and each design. Returns null when either fetch fails,
            // and an info with empty collections when no manager comes back.
            var ori = new OptionReplaceInfo();

            string collName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);

            // designs
            var ids = _project.DesignIds.Keys;
            var designs = NetObjGetter.FindDocuments<DesignDB>(collName, CollectionNames.Project, ids);
            if (designs == null)
                return null;

            var allIds = new List<string> { _project.EntityMgrId, _project.ShareConnMgrId };
            // Links a design's entity manager id to the design id. Add throws if two designs
            // report the same manager id.
            var emToDiagrams = new Dictionary<string, string>();
            foreach (var d in designs)
            {
                allIds.Add(d.Value.EntityMgrId);
                emToDiagrams.Add(d.Value.EntityMgrId, d.Value.Id);
            }

            // entity managers
            var ems = NetObjGetter.FindDocuments<EntityManager>(collName, CollectionNames.EntityManager, allIds);
            if (ems == null)
                return null;
            if (ems.Count == 0)
                return ori;

            // filter
            var sem = ems[_project.ShareConnMgrId];
            // The shared connectivity manager is kept apart as SCM and removed from EntityMgrs, so
            // its entries are not scanned as candidates; the project-level manager stays in
            // EntityMgrs.
            ems.Remove(_project.ShareConnMgrId);

            ori.SCM = sem;
            ori.Designs = designs;
            ori.EntityMgrs = ems;
            ori.EntityMgrToDiagramIds = emToDiagrams;

            return ori;
        }

        /// <summary>
        /// Refills ori's update collections from EntityMgrs with the current find and replace
        /// strings. An entity qualifies when it is an EntityPack with a non-empty option expression
        /// whose replacement is non-empty. For example, with find A and replace B, the expression
        /// A+C adds the pair (A+C, B+C) to UptOptions.
        /// </summary>
        public void UpdateChangableOptions(OptionReplaceInfo ori)
        {
            // clear
            ori.Clear();
            // Cached results depend on the find and replace strings, which may differ from the
            // previous pass.
            _cacheReplaceOptions.Clear();

            var eps = ori.UptEntities;
            var ims = ori.UptDiagramIds;
            var uptEms = ori.UptEms;
            var options = ori.UptOptions;
            var scm = ori.SCM;
            var ems = ori.EntityMgrs;
            var doms = ori.EntityMgrToDiagramIds;
            var dgnsForEntity = ori.UptEntityIdToDiagramIds;

            //-----------------------------------------------------------
            //
            // find changable options
            // 
            foreach (var em in ems.Values)
            {
                foreach (var epBase in em.Entities.Values)
                {
                    var ep = epBase as EntityPack;
                    if (ep == null)
                        continue;

                    // empty check
                    if (string.IsNullOrEmpty(ep.OptionExpression))
                        continue;

                    // replaced option
                    var replacedOption = CachedReplaceOptExp(ep.OptionExpression);
                    if (string.IsNullOrEmpty(replacedOption))
                        continue;


                    // ~~~~~~
                    // dictionary setting

                    // em
                    if (!uptEms.ContainsKey(em.Id))
                        uptEms.Add(em.Id, em);

                    // ep
                    eps.Add(ep.Id, ep);

                    // ep id -> diagram ids
                    if (!dgnsForEntity.ContainsKey(ep.Id))
                        dgnsForEntity.Add(ep.Id, new List<string>());

                    // An entity of a design's own manager is placed on that one design. Otherwise,
                    // for example for the project-level manager, it is placed on every design
                    // listed by the shared connection with the same id, and on none when no such
                    // connection exists.
                    if (doms.ContainsKey(em.Id) && !ims.ContainsKey(em.Id)) // diagram
                    {
                        var dgnId = doms[em.Id];

                        // UptDiagramIds serves as a set of diagram ids; Update reads only its
                        // keys.
                        if (!ims.ContainsKey(dgnId))
                            ims.Add(dgnId, 0);

                        dgnsForEntity[ep.Id].Add(dgnId);
                    }
                    else  // schematic connectivity manager
                    {
                        var sc = scm.Find<ShareConn>(ep.Id);
                        if (sc != null)
                        {
                            foreach (var dgnId in sc.UsedSchemCountPerDesignMap.Keys)
                            {
                                if (!ims.ContainsKey(dgnId))
                                    ims.Add(dgnId, 0);

                                dgnsForEntity[ep.Id].Add(dgnId);
                            }
                        }
                    }


                    // option
                    if (!options.ContainsKey(ep.Id))
                    {
                        // The key keeps the old expression for the Before column, and the value
                        // keeps the new one for the After column and for Update.
                        var oldOption = ep.OptionExpression;
                        options.Add(ep.Id, new KeyValuePair<string, string>(oldOption, replacedOption));

                    }

                }
            }
        }

        /// <summary>
        /// Writes new expressions to the checked entities that are candidates, refreshes their name
        /// texts in the geometry of each affected diagram, and sends the changed managers and
        /// geometry in one message. UpdateChangableOptions and UptEntityIds must be set first.
        /// </summary>
        public ErrorCodes Update(OptionReplaceInfo ori)
        {
            // option replace info
            var designs = ori.Designs;
            var eps = ori.UptEntities;
            var ims = ori.UptDiagramIds;
            var uptEms = ori.UptEms;
            var options = ori.UptOptions;
            var ids = ori.UptEntityIds;
            
            // unique design
            var uniqueDgns = new Dictionary<string, DesignDB>();
            // Each id in UptDiagramIds must be a key of Designs, or the indexer throws.
            foreach (var id in ims.Keys)
                uniqueDgns.Add(id, designs[id]);

            // diagram header		
            var fdProps = new Dictionary<DocumentCategory, int>();
            // Requests geometry, schematic connectivity and usage for each diagram, the three
            // parts the loop below reads.
            fdProps.Add(DocumentCategory.Geometry, 0);
            fdProps.Add(DocumentCategory.SchematicConnectivity, 0);
            fdProps.Add(DocumentCategory.DesignUsage, 0);
            // call
            var diagramMems = NetObjGetter.GetDiagramMems(uniqueDgns.Values, fdProps);
            if (diagramMems == null)
                return ErrorCodes.NotExistData;

            // for moddified geometry
            var figConts = new Dictionary<string, BasicFigureContainer>(); // key: diagram id, value: container


            // Entity: schmco, Wire: text, Signal: text
            var cate = CircuitLayerCategory.Symbol.ToString();
            // Ids checked in the grid but absent from the candidates are skipped.
            foreach (var id in ids)
            {
                if (!eps.ContainsKey(id))
                    continue;

                // change option
                var ep = eps[id];

                var kv = options[id];
                var newOption = kv.Value;

                ep.OptionExpression = newOption;

                // text
                var we = ep as WireEntity;
                if (we != null)
                {
                    NameCreationUtil.ReplaceDummyVal(we, newOption, 3);
                }
            }

            // refresh geometry
            var wcop = _app.Project.Setting.WireNameCompositionOrderPattern; // wire name 변경 반영되도록 함
            // For each diagram, texts are reached through usage: the entity id leads to its usage,
            // the schematic usage items lead to schematic connections, and the connection's Name
            // follow text gives a figure unique name on the Symbol layer.
            foreach (var item in diagramMems)
            {
                var dm = item.Value;
                var fc = NetObjGetter.FindFigureContainerFromBinary(_app, dm.PackedGeometry);
                if (fc == null)
                    return ErrorCodes.BinaryDeserializationError;

                // Rebuilds the unique-name lookup so FindFigure can resolve names in the newly
                // deserialized container.
                fc.RestoreUniqueNameToFigureMap();

                foreach (var id in ids)
                {
                    var usage = dm.UsageMgr.Find<Usage>(id);
                    if (usage == null)
                        continue;

                    foreach (var sui in usage.SchemUsageItems)
                    {
                        var sc = dm.SchematicConnMgr.Find<SchmConn>(sui.Id);
                        if (sc == null)
                            continue;

                        if (!sc.FollowTexts.ContainsKey("Name"))
                            continue;
                        // Only connections of type 5003 have their name text rewritten here.
                        if (sc.Type != 5003)
                            continue;

                        var uKey = sc.FollowTexts["Name"];
                        if (string.IsNullOrEmpty(uKey))
                            continue;

                        var layer = fc.GetLayer(cate);
                        var txt = layer.FindFigure(uKey) as IText;
                        if (txt == null)
                            continue;

                        // add container
                        if (!figConts.ContainsKey(item.Key))
                            figConts.Add(item.Key, fc);

                        // wire & signal entity
                        if (eps.ContainsKey(id))
                        {
                            // text
                            var ep = eps[id];
                            // The text is recomposed from the entity's updated data using the
                            // project's wire name order pattern.
                            var txtStr = NameCreationUtil.GetWireNameConsiderVisibleAttr(ep, wcop);
                            txt.Text = txtStr;
                        }
                    }
                }
            }

            // save geometry
            var msg = new NetMessage(AccessConfiguration.User);
            var collName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);

            // entity managers
            NetObjAdder.AddUpdateContent(msg, collName, CollectionNames.EntityManager, uptEms.Values);

            // diagrams
            NetObjAdder.AddUpdateFigureContainerContent(msg, collName, CollectionNames.Drawing, figConts);

            // send
            var rvMsg = PersistentNetwork.SendToMiddleware(msg);

            // On success the output shows the localized message with the number of checked ids;
            // for example, three checked rows append (3).
            if (NetObjBool.ProperMsg(rvMsg))
            {
                var changed = _app.Localizer.GetCaption(MenuStrings.STR_UPDATE_OPT_CHANGED);
                changed = changed + "(" + ids.Count.ToString() + ")";
                _app.AppendOutputTxt(changed);

                return ErrorCodes.NoError;
            }
            else
            {
                return ErrorCodes.NotExistData;
            }
        }

        /// <summary>
        /// Binds an external grid so that SelectedEntityIds and Selects read it, in the same way
        /// SetGridColumns does.
        /// </summary>
        public void SetGrid(GridControl gc, DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
            _gc = gc;
            _gv = gv;
        }

        /// <summary>
        /// Returns the ID of each grid row whose Apply cell is true. Rows with an empty id are
        /// skipped, and a missing grid or table gives an empty list.
        /// </summary>
        public List<string> SelectedEntityIds()
        {
            if (_gc == null)
                return new List<string>();

            DataTable dt = _gc.DataSource as DataTable;
            if (dt == null)
                return new List<string>();

            var ids = new List<string>();
            foreach (var row in dt.Rows)
            {
                var dr = row as DataRow;
                if (dr != null)
                {
                    string id = dr[IdxID] as string;
                    if (string.IsNullOrEmpty(id))
                        continue;

                    // The cast needs a bool in every Apply cell; rows from BasicDataTable start as
                    // true.
                    bool sel = (bool)dr[IdxApply];
                    if (sel)
                        ids.Add(id);
                }
            }

            return ids;
        }

        /// <summary>
        /// Column positions shared by BasicDataTable, SetGridColumns and the row readers; they must
        /// match the order in which BasicDataTable adds its columns.
        /// </summary>
        private const int IdxID = 0;
        private const int IdxName = 1;
        private const int IdxBefore = 2;
        private const int IdxAfter = 3;
        private const int IdxApply = 4;

        /// <summary>
        /// Builds the grid table with a hidden ID, the name, the old and new expressions and an
        /// Apply flag that starts checked. Only candidates with an option pair get a row, ordered
        /// by CompareEntity.
        /// </summary>
        private DataTable BasicDataTable(OptionReplaceInfo ori)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("이름", typeof(string));
            dt.Columns.Add("변경전", typeof(string));
            dt.Columns.Add("변경후", typeof(string));
            dt.Columns.Add("적용", typeof(bool));

            var options = ori.UptOptions;
            var eps = ori.UptEntities;

            var list = Resort(eps.Values);
            foreach (var ep in list)
            {
                if (!options.ContainsKey(ep.Id))
                    continue;

                var name = ep.Name;

                var opts = options[ep.Id];

                // add data
                dt.Rows.Add(ep.Id, name, opts.Key, opts.Value, true);
            }

            return dt;
        }

        /// <summary>
        /// Sets Apply on every row to the given flag; the select controls of both dialogs route
        /// here.
        /// </summary>
        private void Selects(bool all)
        {
            if (_gc == null || _gv == null)
                return;

            DataTable dt = _gc.DataSource as DataTable;
            if (dt == null)
                return;

            foreach (var row in dt.Rows)
            {
                var dr = row as DataRow;
                if (dr != null)
                {
                    dr[IdxApply] = all;
                }
            }
        }

        private List<EntityPack> Resort(IEnumerable<EntityPack> eps)
        {
            List<EntityPack> list = new List<EntityPack>(eps);
            list.Sort(CompareEntity);
            return list;
        }

        /// <summary>
        /// Orders by entity type, then by name with string.CompareTo, which is culture-aware. For
        /// example, names A10 and A2 of the same type put A10 first, because 1 sorts before 2.
        /// </summary>
        private int CompareEntity(EntityPack ep1, EntityPack ep2)
        {
            var rv = ep1.Type.CompareTo(ep2.Type);
            if (rv == 0)
            {
                return ep1.Name.CompareTo(ep2.Name);
            }

            return rv;
        }

        /// <summary>
        /// Creates the single-replace dialog, binds its grid to the table and appends the pair to
        /// its title, for example the base title followed by A -&gt; B.
        /// </summary>
        private DlgSelectChangingOption BasicSingleOptionChangeDlg(DataTable dt)
        {
            DlgSelectChangingOption dlgSco = new DlgSelectChangingOption();

            // setting grid
            SetGridColumns(dt, dlgSco.gcOption, dlgSco.gvOption);

            // select all
            dlgSco.OnSelectAll += dlgSco_OnSelectAll;

            // text
            dlgSco.Text = dlgSco.Text + _findOption + " -> " + _repOption;

            return dlgSco;
        }

        private void SetCombiGridColumns(FrmOptionFindThenReplace fofr)
        {
            // Column headers only at first; OnApply fills the rows later.
            var dt = BasicDataTable(new OptionReplaceInfo());
            SetGridColumns(dt, fofr.gc, fofr.gv);
        }

        /// <summary>
        /// Makes gc and gv the current grid, so later SelectedEntityIds calls read this dialog. ID
        /// is hidden, only Apply stays editable, and the other captions come from the localizer.
        /// </summary>
        private void SetGridColumns(DataTable dt, GridControl gc, DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
            _gc = gc;
            _gv = gv;
            _gc.DataSource = dt;
            _gv.Columns[IdxID].Visible = false;
            _gv.Columns[IdxName].OptionsColumn.AllowEdit = false;
            _gv.Columns[IdxBefore].OptionsColumn.AllowEdit = false;
            _gv.Columns[IdxAfter].OptionsColumn.AllowEdit = false;

            _gv.Columns[IdxName].Caption = _app.Localizer.GetCaption(MenuStrings.STR_ENTITY_NAME);
            _gv.Columns[IdxBefore].Caption = _app.Localizer.GetCaption(MenuStrings.STR_OPTION_BEFORE);
            _gv.Columns[IdxAfter].Caption = _app.Localizer.GetCaption(MenuStrings.STR_OPTION_AFTER);
            _gv.Columns[IdxApply].Caption = _app.Localizer.GetCaption(MenuStrings.STR_COMMONWORD_APPLY);

            _gv.BestFitColumns(true);
        }

        // refresh grid
        private void RefreshGridColumns(DataTable dt)
        {
            // Needs a grid bound earlier by SetGridColumns. The table is replaced as a whole, so
            // check marks from the previous table are not kept.
            _gc.DataSource = dt;
            _gv.BestFitColumns(true);
        }

        // replace
        private string CachedReplaceOptExp(string optExp)
        {
            // Results are memoized per expression until UpdateChangableOptions clears the cache.
            if (_cacheReplaceOptions.ContainsKey(optExp))
                return _cacheReplaceOptions[optExp];

            var optExp2 = ReplaceOptExp(optExp);
            _cacheReplaceOptions.Add(optExp, optExp2);

            return optExp2;
        }

        /// <summary>
        /// Returns the new expression, or an empty string when the find option does not apply. A
        /// literal occurrence replaces every occurrence in the whole expression, so find A with
        /// replace B turns A+C into B+C.
        /// </summary>
        private string ReplaceOptExp(string optExp)
        {
            // exceptional case
            if (optExp.Contains(_findOption))
                return optExp.Replace(_findOption, _repOption);

            // general case
            string sub; // some option name contained in optExp
            string subContained;    // string containing sub option used compare with subOption

            // subset check
            if (CircuitDesignPackage.Misc.OptHelper.IsSubset(optExp, _findOption, out sub, out subContained))
            {
                // When the find option matches only as a subset, just the matching part sub is
                // rewritten, and that part alone, not the whole expression, is returned. An
                // unchanged sub counts as no match.
                var repSub = sub.Replace(subContained, _repOption);

                if (sub.Equals(repSub))
                    return "";

                return repSub;
            }

            // not change
            return "";
        }
        // spec out

        private string WireNameCompositePattern()
        {
            // Gives an empty pattern when no project is open.
            if (_app.Project == null)
                return "";
            return _app.Project.Setting.WireNameCompositionOrderPattern;
        }

        #region dlgOfr event
        /// <summary>
        /// Handles the dialog's apply. An empty or identical find and replace pair clears the grid;
        /// otherwise the pair is stored, candidates are recomputed on _ori and the grid is rebuilt.
        /// </summary>
        private void dlgOfr_OnApply(string findOptE, string replaceOptE)
        {
            // validate
            if (string.IsNullOrEmpty(findOptE) || string.IsNullOrEmpty(replaceOptE))
            {
                InitGrid();
                return;
            }

            if (findOptE.Equals(replaceOptE))
            {
                InitGrid();
                return;
            }

            _findOption = findOptE;
            _repOption = replaceOptE;

            // fill data
            UpdateChangableOptions(_ori);

            var dt = BasicDataTable(_ori);
            RefreshGridColumns(dt);
        }

        /// <summary>
        /// Handles confirm: stores the checked ids, then refuses to close with a warning when
        /// nothing is checked or when OnlyUsedProjectThisUser reports that the project is not used
        /// by this user alone. Otherwise it saves through Update and closes.
        /// </summary>
        private void dlgOfr_OnConfirm(XtraForm xf)
        {
            // set base
            var ids = SelectedEntityIds();
            _ori.UptEntityIds = ids;

            // Setting DialogResult to None keeps the modal form open so the user can change the
            // selection.
            if (ids.Count == 0)
            {
                // block
                xf.DialogResult = DialogResult.None;

                // alert
                var msc = _app.Localizer;

                var msg = msc.GetCaption(MenuStrings.STR_UPDATE_OPT_INVALID);
                var cpt = msc.GetCaption(MenuStrings.STR_COMMONWORD_ALERT);

                XtraMessageBox.Show(msg, cpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // check exclusive locking
            var module = AccessConfiguration.ActiveModule;
            var msc2 = _app.Localizer;

            var newLsos = new Dictionary<string, SzLock>();

            var msg2 = msc2.GetCaption(MenuStrings.STR_COMMENT_CHANNGE_OPTION);
            var cpt2 = msc2.GetCaption(MenuStrings.STR_COMMONWORD_ALERT);

            if (!NetObjBool.OnlyUsedProjectThisUser(_project.Id, module, new List<string>(), out newLsos, _project))
            {
                // block
                xf.DialogResult = DialogResult.None;

                // alert                
                XtraMessageBox.Show(msg2, cpt2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ok
            _dr = DialogResult.OK;
            // _dr is set before Update runs, so ReplaceCombi returns Update's code even when
            // saving fails.
            _er = Update(_ori);
            xf.Close();
        }

        /// <summary>
        /// Opens the entity in one of its diagrams: directly when it lies on exactly one, otherwise
        /// through a selector listing design names.
        /// </summary>
        private void dlgOfr_OnDoubleClickGridRow(int row)
        {
            string id = _gv.GetRowCellValue(row, _gv.Columns[IdxID]) as string;
            if (string.IsNullOrEmpty(id))
                return;

            if (!_ori.UptEntityIdToDiagramIds.ContainsKey(id))
                return;

            var lst = _ori.UptEntityIdToDiagramIds[id];
            if (lst == null || lst.Count == 0)
                return;

            if (lst.Count == 1)
            {
                _app.ShowLinkData(lst[0], new List<string> { id }, _ori.UptEntities[id].Type, false, false, true);
                return;
            }

            // selector
            var fds = new List<string>();
            // Names and ids are added together and only for known designs, so the selector's index
            // maps back to the matching design id.
            var ids = new List<string>();
            foreach (var s in lst)
            {
                if (_ori.Designs.ContainsKey(s))
                {
                    fds.Add(_ori.Designs[s].Name);
                    ids.Add(s);
                }
            }

            var dgnSel = new FrmDiagramSelector();
            dgnSel.lbcDiagrams.Items.AddRange(fds.ToArray());

            if (dgnSel.ShowDialog() == DialogResult.OK)
            {
                var sIdx = dgnSel.lbcDiagrams.SelectedIndex;
                // A negative index means nothing was picked, so nothing is opened.
                if (sIdx < 0)
                    return;
                
                var sDgnId = ids[sIdx];
                _app.ShowLinkData(sDgnId, new List<string> { id }, _ori.UptEntities[id].Type, false, false, true);
            }
        }

        private void dlgOfr_OnSelects(bool all)
        {
            Selects(all);
        }

        #endregion dlgOfr event

        #region dlgSco event

        private void dlgSco_OnSelectAll(bool chk)
        {
            Selects(chk);
        }



        #endregion dlgSco event
    }
}
