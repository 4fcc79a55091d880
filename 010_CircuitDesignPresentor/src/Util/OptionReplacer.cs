/*
 * Finds entity packs whose option expression changes when a find option is replaced. It lists each
 * one with its old and new expression in a DevExpress grid for the user to tick, then writes the
 * ticked changes back together with refreshed wire name texts in the affected diagrams. ORI loads
 * the project's designs and entity managers, UpdateChangableOptions fills the change sets, the
 * grid table is built from them, SelectedEntityIds reads the ticks back, and Update applies them
 * and sends one update query to the middleware. ReplaceSingle runs these steps once behind a modal
 * dialog; ReplaceCombi keeps the loaded data in _ori and drives the same steps from form events.
 * The attached grid, the replacement cache and the confirm outcome are fields shared between these
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Localization;
using LocalizationPackage;

using MongoDB.Bson;

using NetDataPkg;
using NetDataAccess;

using CommPackage;

using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Utility; (no file declares this namespace)

using CircuitDesignPresentor.Network;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Util
{
    public class OptionReplacer
    {
        /// <summary>
        /// Column positions in the table built by BasicDataTable: id, name, old expression, new
        /// expression and the apply checkbox; the order there must match.
        /// </summary>
        private const int IdxID = 0;
        private const int IdxName = 1;
        private const int IdxBefore = 2;
        private const int IdxAfter = 3;
        private const int IdxApply = 4;

        private readonly IApp _app;
        private readonly ProjectDB _project;

        /// <summary>
        /// Current find and replace options; the combined form's Apply handler overwrites them.
        /// </summary>
        private string _findOption;
        private string _repOption;

        /// <summary>
        /// Data loaded once by ReplaceCombi and reused by the form's event handlers.
        /// </summary>
        private OptionReplaceInfo _ori;

        private GridControl _gc;
        private GridView _gv;

        /// <summary>
        /// Outcome of the combined flow; only the confirm handler moves these off None and
        /// CancelProcess.
        /// </summary>
        private System.Windows.Forms.DialogResult _dr;
        private ErrorCodes _er;

        /// <summary>
        /// Maps an original option expression to its replacement, where an empty string means no
        /// change; emptied on each UpdateChangableOptions call.
        /// </summary>
        private Dictionary<string, string> _cacheReplaceOptions;

        public OptionReplacer(IApp app, ProjectDB project, string findOption, string replaceOption)
        {
            _app = app;
            _project = project;

            _findOption = findOption;
            _repOption = replaceOption;

            _dr = System.Windows.Forms.DialogResult.None;
            _er = ErrorCodes.CancelProcess;

            _cacheReplaceOptions = new Dictionary<string, string>();
        }

        public ErrorCodes ReplaceSingle()
        {
            OptionReplaceInfo ori = ORI();

            // A null result means a server fetch failed.
            if (ori == null) return ErrorCodes.ServerNotRunning;

            if (ori.EntityMgrs.Count == 0) return ErrorCodes.NoError;

            // Fills the change sets in ori; an empty UptEntities means no expression is affected
            // by the find option.
            UpdateChangableOptions(ori);

            if (ori.UptEntities.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.TXT_NO_REPLACEMENT);
                return ErrorCodes.NoError;
            }

            // 데이터 테이블
            System.Data.DataTable dt = BasicDataTable(ori);

            // 다이얼로그
            DialogUI.DlgSelectChangingOption dlgSco = BasicSingleOptionChangeDlg(dt);
            if (dlgSco.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return ErrorCodes.CancelProcess;
            }

            // Reads the ticked rows from the grid that BasicSingleOptionChangeDlg attached; all
            // rows start ticked, so an empty list means the user cleared them.
            List<string> entityIds = SelectedEntityIds();
            if (entityIds.Count == 0)
            {
                return ErrorCodes.NoError;
            }

            ori.UptEntityIds = entityIds;
            ErrorCodes er = Update(ori);

            return er;
        }

        public ErrorCodes ReplaceCombi()
        {
            // Kept in a field because the Apply, Confirm and double-click handlers all work on it.
            _ori = ORI();
            if (_ori == null) return ErrorCodes.ServerNotRunning;

            if (_ori.EntityMgrs.Count == 0) return ErrorCodes.NoError;

            // The options offered for find and replace come from the project's active module; if
            // there are none, nothing can be replaced.
            List<string> optList = ProjectManagerUtil.GetOptionList(AccessConfigService.AccessConfiguration.ActiveModule, _project.Id);
            if (optList.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.TXT_NO_REPLACEMENT);
                return ErrorCodes.NoError;
            }
            optList.Sort();

            CircuitDesignPresentor.Gui.Editor.FrmOptionFindThenReplace dlgOfr = new Gui.Editor.FrmOptionFindThenReplace(optList);

            // Starts the grid with columns but no rows, since no find or replace option has been
            // applied yet.
            SetCombiGridColumns(dlgOfr);

            dlgOfr.OnApply += dlgOfr_OnApply;
            dlgOfr.OnConfirm += dlgOfr_OnConfirm;
            dlgOfr.OnDoubleClickGridRow += dlgOfr_OnDoubleClickGridRow;
            dlgOfr.OnSelects += dlgOfr_OnSelects;

            dlgOfr.Show();

            // Only the confirm handler sets _dr to OK and _er to the Update result; otherwise the
            // call reports cancellation.
            if (_dr != System.Windows.Forms.DialogResult.OK) return ErrorCodes.CancelProcess;

            return _er;
        }

        private void InitGrid()
        {
            // An empty OptionReplaceInfo yields a table with all columns and no rows, which clears
            // the grid.
            System.Data.DataTable dt = BasicDataTable(new OptionReplaceInfo());
            RefreshGridColumns(dt);
        }

        public OptionReplaceInfo ORI()
        {
            OptionReplaceInfo ori = new OptionReplaceInfo();

            ProjectDB project = _project;

            // A null result from either fetch is passed on as null, so callers report the server
            // as unreachable.
            Dictionary<string, DesignDB> designs = NetObjGetter.FindDocuments<DesignDB>(Tables.SchematicDocuments3, project.DesignIds.Keys, Apps.iNe.ToString());
            if (designs == null) return null;

            // The project manager and the shared connection manager are fetched together with one
            // manager per design.
            List<string> emIds = new List<string>() { project.EntityMgrId, project.ShareConnMgrId };
            Dictionary<string, string> emIdToDrwId = new Dictionary<string, string>();

            foreach (KeyValuePair<string, DesignDB> val in designs)
            {
                emIds.Add(val.Value.EntityMgrId);
                // Records which design owns each manager; entities of the project manager have no
                // entry here and are traced through shared connections instead.
                emIdToDrwId.Add(val.Value.EntityMgrId, val.Value.Id);
            }

            Dictionary<string, EntityManager> emDatas = NetObjGetter.FindDocuments<EntityManager>(Tables.EntityMgrs3, emIds, Apps.iNe.ToString());
            if (emDatas == null) return null;

            if (emDatas.Count == 0) return ori;

            // The shared connection manager is pulled out and held as SCM, so EntityMgrs keeps
            // only managers whose entities can be replaced; the indexer throws if it is absent
            // from a non-empty result.
            EntityManager sconnData = emDatas[project.ShareConnMgrId];
            emDatas.Remove(project.ShareConnMgrId);

            ori.SCM = sconnData;
            ori.Designs = designs;
            ori.EntityMgrs = emDatas;
            ori.EntityMgrToDiagramIds = emIdToDrwId;

            return ori;
        }

        public void UpdateChangableOptions(OptionReplaceInfo ori)
        {
            ori.Clear();
            // The cache depends on the find and replace options, which may have changed since the
            // last call.
            _cacheReplaceOptions.Clear();

            Dictionary<string, EntityPack> uptEntities = ori.UptEntities;
            Dictionary<string, int> uptDiagramIds = ori.UptDiagramIds;
            Dictionary<string, EntityManager> uptEms = ori.UptEms;
            Dictionary<string, KeyValuePair<string, string>> uptOptions = ori.UptOptions;
            EntityManager sconnData = ori.SCM;
            Dictionary<string, EntityManager> emDatas = ori.EntityMgrs;
            Dictionary<string, string> emIdToDrwId = ori.EntityMgrToDiagramIds;
            Dictionary<string, List<string>> uptIds = ori.UptEntityIdToDiagramIds;

            foreach (EntityManager em in emDatas.Values)
            {
                foreach (ICircuitEntity ie in em.Entities.Values)
                {
                    EntityPack ep = ie as EntityPack;
                    if (ep == null) continue;

                    if (string.IsNullOrEmpty(ep.OptionExpression)) continue;

                    // An empty result means this expression is unaffected, so the entity is left
                    // out of every change set.
                    string replaceOptions = CachedReplaceOptExp(ep.OptionExpression);
                    if (string.IsNullOrEmpty(replaceOptions)) continue;

                    if (uptEms.ContainsKey(em.Id) == false) uptEms.Add(em.Id, em);

                    // Add throws if the same entity id occurs in two managers.
                    uptEntities.Add(ep.Id, ep);

                    if (uptIds.ContainsKey(ep.Id) == false) uptIds.Add(ep.Id, new List<string>());

                    // For a design manager, the entity's diagram is that design; otherwise the
                    // shared connection with the same id supplies every design that uses it, taken
                    // from the keys of UsedSchemCountPerDesignMap. UptDiagramIds collects all of
                    // these designs for Update, and UptEntityIdToDiagramIds keeps them per entity
                    // for the double-click handler.
                    if (emIdToDrwId.ContainsKey(em.Id) && uptDiagramIds.ContainsKey(em.Id) == false)
                    {
                        string id = emIdToDrwId[em.Id];
                        if (uptDiagramIds.ContainsKey(id) == false) uptDiagramIds.Add(id, 0);

                        uptIds[ep.Id].Add(id);
                    }
                    else
                    {
                        ShareConn sc = sconnData.Find<ShareConn>(ep.Id);
                        if (sc != null)
                        {
                            foreach (string id in sc.UsedSchemCountPerDesignMap.Keys)
                            {
                                if (uptDiagramIds.ContainsKey(id) == false) uptDiagramIds.Add(id, 0);

                                uptIds[ep.Id].Add(id);
                            }
                        }
                    }

                    // The pair stores the current expression as key and the replacement as value,
                    // feeding the old and new grid columns.
                    if (uptOptions.ContainsKey(ep.Id) == false)
                    {
                        string before = ep.OptionExpression;
                        uptOptions.Add(ep.Id, new KeyValuePair<string, string>(before, replaceOptions));
                    }
                }
            }
        }

        public ErrorCodes Update(OptionReplaceInfo ori)
        {
            Dictionary<string, DesignDB> designs = ori.Designs;
            Dictionary<string, EntityPack> uptEntities = ori.UptEntities;
            Dictionary<string, int> uptDiagramIds = ori.UptDiagramIds;
            Dictionary<string, EntityManager> uptEms = ori.UptEms;
            Dictionary<string, KeyValuePair<string, string>> uptOptions = ori.UptOptions;
            List<string> uptEntityIds = ori.UptEntityIds;

            Dictionary<string, DesignDB> targetDesigns = new Dictionary<string, DesignDB>();
            // Every affected design must exist in Designs, or the indexer throws.
            foreach (string did in uptDiagramIds.Keys)
            {
                targetDesigns.Add(did, designs[did]);
            }

            // Requests frame figures, schematic figures and usages for each affected design.
            Dictionary<DocumentCategory, int> conditions = new Dictionary<DocumentCategory, int>();
            conditions.Add(DocumentCategory.FrameFigures, 0);
            conditions.Add(DocumentCategory.SchematicFigures, 0);
            conditions.Add(DocumentCategory.Usages, 0);

            Dictionary<string, FileDiagramMem> datas = NetObjGetter.GetDiagramMems(targetDesigns.Values, conditions);
            if (datas == null) return ErrorCodes.ServerNotRunning;

            Dictionary<string, BasicFigureContainer> figConts = new Dictionary<string, BasicFigureContainer>();
            string layName = CircuitLayerCategory.Wire.ToString();

            // First pass: only ticked entities get the new expression, and wire entities also pass
            // it to ReplaceDummyVal. This must run before the text loop below, which builds names
            // from the updated entities.
            foreach (string id in uptEntityIds)
            {
                string entityId = id;
                if (uptEntities.ContainsKey(entityId))
                {
                    EntityPack ep = uptEntities[entityId];
                    KeyValuePair<string, string> kvp = uptOptions[entityId];
                    string newOptionExpression = kvp.Value;

                    ep.OptionExpression = newOptionExpression;

                    WireEntity we = ep as WireEntity;
                    if (we != null)
                    {
                        Create.Text.NameCreationUtil.ReplaceDummyVal(we, newOptionExpression, 3);
                    }
                }
            }

            string wireScp = _app.Project.Setting.WireNameCompositionOrderPattern;

            foreach (var model in datas)
            {
                FileDiagramMem val = model.Value;

                // A geometry that cannot be unpacked stops the whole update with SystemError
                // before any query is sent.
                BasicFigureContainer fc = NetObjGetter.GetFcFromBinary(_app, val.PackedGeometry);
                if (fc == null) return ErrorCodes.SystemError;
                fc.RestoreUniqueNameToFigureMap();

                foreach (string id in uptEntityIds)
                {
                    string entityId = id;

                    // The usage record lists the schematic items where the entity is placed in
                    // this diagram; entities not used here are skipped.
                    Usage und = val.UsageMgr.Find<Usage>(entityId);
                    if (und == null) continue;

                    foreach (SchemUsageItem item in und.SchemUsageItems)
                    {
                        SchmConn sc = val.SchematicConnMgr.Find<SchmConn>(item.Id);
                        if (sc == null) continue;

                        // Only schematic connections of type 5003 that have a Name follow text get
                        // their label rewritten.
                        if (sc.FollowTexts.ContainsKey("Name") == false) continue;
                        if (sc.Type != 5003) continue;

                        string nameId = sc.FollowTexts["Name"];
                        if (string.IsNullOrEmpty(nameId)) continue;

                        ILayer lay = fc.GetLayer(layName);
                        // The follow text id is looked up as a text figure on the wire layer.
                        IText tf = lay.FindFigure(nameId) as IText;

                        if (tf == null) continue;

                        // A container is kept only for diagrams where at least one label is found,
                        // so other diagrams are not written back.
                        if (figConts.ContainsKey(model.Key) == false)
                            figConts.Add(model.Key, fc);

                        if (uptEntities.ContainsKey(entityId))
                        {
                            EntityPack ep = uptEntities[entityId];

                            string str = Create.Text.NameCreationUtil.GetWireNameConsiderVisibleAttr(ep, wireScp);

                            tf.Text = str;
                        }
                    }
                }
            }

            NetQuery query = NetQuery.UpdateQuery();

            // One query carries all entity managers in UptEms and all changed drawings. UptEms
            // holds every manager with a replaceable entity, while unticked entities in it keep
            // their old expression.
            NetObjAdder.AddUpdates(uptEms.Values, Tables.EntityMgrs3, query);
            NetObjAdder.AddUpdateDrawingDocs(figConts, query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.iNe.ToString()) { Queries = { query } });

            if (NetObjBool.ProperMsg(msg))
            {
                // The output line shows the count of ticked ids, whether or not each one was
                // changed.
                string txt = _app.Localizer.GetCaption(MenuStrings.TXT_FIND_AND_REPLACE) + "(" + uptEntityIds.Count + ")";
                _app.AppendOutputTxt(txt);

                return ErrorCodes.NoError;
            }
            else
            {
                return ErrorCodes.ServerNotRunning;
            }
        }

        public void SetGrid(GridControl gc, GridView gv)
        {
            _gc = gc;
            _gv = gv;
        }

        public List<string> SelectedEntityIds()
        {
            // Returns an empty list when no grid has been attached yet.
            if (_gc == null) return new List<string>();

            System.Data.DataTable dt = _gc.DataSource as System.Data.DataTable;
            if( dt == null ) return new List<string>();

            List<string> ids = new List<string>();

            foreach (object obj in dt.Rows)
            {
                System.Data.DataRow dr = obj as System.Data.DataRow;
                if (dr == null) continue;

                string id = dr[IdxID] as string;
                if (string.IsNullOrEmpty(id)) continue;

                // The apply column is typed bool and filled with true, so the cast holds for rows
                // built by BasicDataTable.
                bool chk = (bool)dr[IdxApply];

                if( chk ) ids.Add( id );
            }

            return ids;
        }

        private System.Data.DataTable BasicDataTable(OptionReplaceInfo ori)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            // Column order must match the Idx constants used for grid access.
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("이름", typeof(string));
            dt.Columns.Add("변경전", typeof(string));
            dt.Columns.Add("변경후", typeof(string));
            dt.Columns.Add("적용", typeof(bool));

            Dictionary<string, KeyValuePair<string, string>> uptOptions = ori.UptOptions;
            Dictionary<string, EntityPack> uptEntities = ori.UptEntities;

            // Rows are sorted by entity type, then by name, and only entities with a stored
            // before/after pair are listed.
            List<EntityPack> entities = Resort(uptEntities.Values);
            foreach (EntityPack ep in entities)
            {
                if (uptOptions.ContainsKey(ep.Id) == false) continue;

                var pair = uptOptions[ep.Id];
                dt.Rows.Add(
                    ep.Id,
                    ep.Name,
                    pair.Key,
                    pair.Value,
                    true
                );
            }

            return dt;
        }

        private void Selects(bool all)
        {
            if (_gc == null || _gv == null) return;

            System.Data.DataTable dt = _gc.DataSource as System.Data.DataTable;
            if (dt == null) return;

            foreach (object obj in dt.Rows)
            {
                System.Data.DataRow dr = obj as System.Data.DataRow;
                if (dr == null) continue;

                // Sets or clears the apply tick on every row through the bound table, so
                // SelectedEntityIds sees the change.
                dr[IdxApply] = all;
            }
        }

        private List<EntityPack> Resort(IEnumerable<EntityPack> eps)
        {
            List<EntityPack> lst = new List<EntityPack>(eps);
            lst.Sort(CompareEntity);

            return lst;
        }

        private int CompareEntity(EntityPack ep1, EntityPack ep2)
        {
            // Orders by type first; equal types fall back to name, so two entities of one type
            // named "B1" and "A2" come out as A2 then B1.
            int diff = ep1.Type.CompareTo(ep2.Type);

            if (diff == 0)
            {
                return ep1.Name.CompareTo(ep2.Name);
            }

            return diff;
        }

        private DialogUI.DlgSelectChangingOption BasicSingleOptionChangeDlg(System.Data.DataTable dt)
        {
            DialogUI.DlgSelectChangingOption dlgSco = new DialogUI.DlgSelectChangingOption();
            SetGridColumns(dt, dlgSco.gcOption, dlgSco.gvOption);
            dlgSco.OnSelectAll += dlgSco_OnSelectAll;
            // The dialog title gets the option pair appended, e.g. "A -> B" for find option A and
            // replace option B.
            dlgSco.Text += this._findOption + " -> " + this._repOption;

            return dlgSco;
        }

        private void SetCombiGridColumns(CircuitDesignPresentor.Gui.Editor.FrmOptionFindThenReplace fofr)
        {
            System.Data.DataTable dt = BasicDataTable(new OptionReplaceInfo());

            SetGridColumns(dt, fofr.gc, fofr.gv);
        }

        private void SetGridColumns(System.Data.DataTable dt, GridControl gc, GridView gv)
        {
            // The attached grid becomes the one every later read and refresh uses, so each dialog
            // must call this before SelectedEntityIds, Selects or RefreshGridColumns.
            _gc = gc;
            _gv = gv;

            _gc.DataSource = dt;
            // The id column is hidden but kept so selections map back to entities; only the apply
            // column stays editable.
            _gv.Columns[IdxID].Visible = false;
            _gv.Columns[IdxName].OptionsColumn.AllowEdit = false; // 이름
            _gv.Columns[IdxBefore].OptionsColumn.AllowEdit = false; // 옵션(변경전)
            _gv.Columns[IdxAfter].OptionsColumn.AllowEdit = false; // 옵션(변경후)

            _gv.Columns[IdxName].Caption = this._app.Localizer.GetCaption(MenuStrings.Header_Name);
            _gv.Columns[IdxBefore].Caption = this._app.Localizer.GetCaption(MenuStrings.TXT_OPTION_BEFORE);
            _gv.Columns[IdxAfter].Caption = this._app.Localizer.GetCaption(MenuStrings.TXT_OPTION_AFTER);
            _gv.Columns[IdxApply].Caption = this._app.Localizer.GetCaption(MenuStrings.TXT_APPLY);

            _gv.BestFitColumns(true);
        }

        private void RefreshGridColumns(System.Data.DataTable dt)
        {
            // Expects SetGridColumns to have attached the grid first.
            _gc.DataSource = dt;
            _gv.BestFitColumns(true);
        }

        // 유틸메소드: 치환한 결과를 캐쉬에서 매핑해내고, 캐쉬에 없다면 계산합니다.
        private string CachedReplaceOptExp(string optExp)
        {
            // Empty results are cached as well, so unaffected expressions are not recomputed.
            if (_cacheReplaceOptions.ContainsKey(optExp)) return _cacheReplaceOptions[optExp];

            string result = ReplaceOptExp(optExp);

            _cacheReplaceOptions.Add(optExp, result);

            return result;
        }

        // 유틸메소드: find 옵션과 replace 옵션으로 optExp를 치환한 결과를 계산합니다.
        private string ReplaceOptExp(string optExp)
        {
            // A plain substring match replaces every occurrence, e.g. "A&B" with find "A" and
            // replace "X" gives "X&B".
            if (optExp.Contains(_findOption)) return optExp.Replace(_findOption, _repOption);

            string outer;
            string inner;

            // Otherwise OptHelper.IsSubset decides the match and supplies outer and inner; the
            // result is outer with inner replaced, and an unchanged outer counts as no
            // replacement.
            if (CircuitDesignPackage.Misc.OptHelper.IsSubset(optExp, _findOption, out outer, out inner))
            {
                string replacedString = outer.Replace(inner, _repOption);

                if (outer.Equals(replacedString)) return "";

                return replacedString;
            }

            return "";
        }

        private String WireNameCompositePattern()
        {
            ProjectDB project = _app.Project;
            // Returns an empty pattern when no project is open.
            if (project == null) return "";

            return _app.Project.Setting.WireNameCompositionOrderPattern;
        }
        #region 이벤트 처리

        private void dlgOfr_OnApply(string findOptE, string replaceOptE)
        {
            // An empty or unchanged option pair clears the grid instead of computing replacements.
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

            // Recomputes from the data loaded once in ReplaceCombi; nothing is fetched again.
            UpdateChangableOptions(_ori);

            System.Data.DataTable dt = BasicDataTable(_ori);
            RefreshGridColumns(dt);
        }

        private void dlgOfr_OnConfirm(DevExpress.XtraEditors.XtraForm xf)
        {
            List<string> ids = SelectedEntityIds();
            // The ticked ids are stored in _ori before the checks, so Update uses exactly these.
            _ori.UptEntityIds = ids;

            if (ids.Count == 0)
            {
                // Setting DialogResult to None keeps the form open after the warning.
                xf.DialogResult = System.Windows.Forms.DialogResult.None;

                Localization.MenuLocalizer hint = _app.Localizer;
                string caption = hint.GetCaption(MenuStrings.MSG_NO_SELECT);
                string title = hint.GetCaption(MenuStrings.Confirm);

                DevExpress.XtraEditors.XtraMessageBox.Show(caption, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                return;
            }

            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            Localization.MenuLocalizer hi = _app.Localizer;
            Dictionary<string, SzLock> lockers = new Dictionary<string, SzLock>();

            string ss = hi.GetCaption(MenuStrings.MSG_CURR_OR_OTHERENGINEER);
            string t = hi.GetCaption(MenuStrings.Confirm);

            // The update proceeds only when NetObjBool.OnlyUsedProjectThisUser returns true for
            // this project and module; otherwise the form stays open with a warning.
            if (NetObjBool.OnlyUsedProjectThisUser(_project.Id, module, new List<string>(), out lockers, _project) == false)
            {
                xf.DialogResult = System.Windows.Forms.DialogResult.None;

                DevExpress.XtraEditors.XtraMessageBox.Show(ss, t, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                return;
            }

            // _dr is set to OK before Update runs, so ReplaceCombi reports _er even when Update
            // fails.
            _dr = System.Windows.Forms.DialogResult.OK;
            _er = Update(_ori);

            xf.Close();
        }

        private void dlgOfr_OnDoubleClickGridRow(int row)
        {
            string id = _gv.GetRowCellValue(row, _gv.Columns[IdxID]) as string;
            if (string.IsNullOrEmpty(id)) return;

            // Only entities from the last UpdateChangableOptions run have diagram lists.
            if (_ori.UptEntityIdToDiagramIds.ContainsKey(id) == false) return;

            List<string> ids = _ori.UptEntityIdToDiagramIds[id];
            if (ids == null || ids.Count == 0) return;

            // A single diagram opens directly; several open a selector first.
            if (ids.Count == 1)
            {
                _app.ShowLinkData(ids[0], new List<string>() { id }, _ori.UptEntities[id].Type, false, false, true);
            }
            else
            {
                List<string> names = new List<string>();
                List<string> realIds = new List<string>();

                // names and realIds are filled in step, and only for designs present in Designs,
                // so the selector's index maps straight to a design id.
                foreach (string did in ids)
                {
                    if (_ori.Designs.ContainsKey(did))
                    {
                        names.Add(_ori.Designs[did].Name);
                        realIds.Add(did);
                    }
                }

                Gui.Etc.FrmDiagramSelector fds = new Gui.Etc.FrmDiagramSelector();
                fds.lbcDiagrams.Items.AddRange(names.ToArray());

                if (fds.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    int idx = fds.lbcDiagrams.SelectedIndex;

                    if (idx >= 0)
                    {
                        string did = realIds[idx];

                        _app.ShowLinkData(did, new List<string>() { id }, _ori.UptEntities[id].Type, false, false, true);
                    }
                }
            }
        }

        private void dlgOfr_OnSelects(bool all)
        {
            Selects(all);
        }

        private void dlgSco_OnSelectAll(bool chk)
        {
            Selects(chk);
        }
        #endregion 이벤트 처리
    }
}
