/*
 * Shows design rule check results in a master-detail grid and turns clicks on object names into
 * navigation events. The constructor loads the design documents that tooltips use to show file
 * names, and SetGrid flattens the per-type result lists into DrcResultRowData rows grouped by
 * category. AddGridLink records, for each Name cell, the design, entity and type behind it. When a
 * master row expands, its detail rows are taken from the detail map by the master's Msg and kept
 * to those whose IDCategory equals the master's KeyID, and links for them are registered under a
 * "Msg|IDCategory" key. Mouse handlers resolve a hit cell through these link tables and raise
 * ShowLinkData for master rows or ShowDetailLinkData for detail rows.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Grid;
using CircuitDesignPresentor.Network;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using Lemonade.Geometry; (no file declares this namespace)
using LocalizationPackage;
using Localization;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    [Localizable(true)]
    public partial class FrmDrcOutput : XtraUserControl
    {
        /// <summary>
        /// Raised when a master row's Name cell is clicked, and only when both the design id and
        /// the entity id are non-empty.
        /// </summary>
        public delegate void ShowObjHandler(string designId, string objId, EntityType cet);
        public event ShowObjHandler ShowLinkData;

        /// <summary>
        /// Raised when a detail row's ObjectName cell is clicked, with the schematic id instead of
        /// the entity id.
        /// </summary>
        public delegate void ShowSchmHandler(string designId, string schmId, EntityType cet);
        public event ShowSchmHandler ShowDetailLinkData;

        /// <summary>
        /// Grid data source; it keeps growing across SetGrid calls, so RowId stays unique over
        /// every row ever added.
        /// </summary>
        List<DrcResultRowData> _drcResultRowDatas;
        /// <summary>
        /// Link records for the master view's Name column, one record per row, matched later by
        /// RowId rather than by row handle.
        /// </summary>
        GridLinkTable _glt;
        /// <summary>
        /// Detail link tables keyed by the master's Msg plus "|" plus the detail's IDCategory, for
        /// example "Open pin|K1".
        /// </summary>
        Dictionary<string, GridLinkTable> _gltDetails;
        /// <summary>
        /// Design documents by design id, loaded once for the ids given to the constructor and read
        /// only for tooltip file names.
        /// </summary>
        Dictionary<string, DesignDB> _designMap;
        /// <summary>
        /// Detail results keyed by message text; the master-row events look up a row's children
        /// here.
        /// </summary>
        Dictionary<string, List<DrcDetailInfo>> _detailResultMap;

        public FrmDrcOutput(List<string> dgnIds)
        {
            InitializeComponent();
            _drcResultRowDatas = new List<DrcResultRowData>();

            // Custom drawing, hover and click are wired here because the designer only wires the
            // master-detail events.
            gv.CustomDrawCell += gv_CustomDrawCell;
            gv.MouseMove += gv_MouseMove;
            gv.MouseDown += gv_MouseDown;

            gvDetail.MouseDown += gvDetail_MouseDown;
            gvDetail.FocusedRowChanged += gvDetail_FocusedRowChanged;

            // Resolves the database name for the configured domain and the Shell app, which is
            // where the design documents are read from.
            string dgnDomain = DatabaseNames.GetName(
                      AccessConfigService.AccessConfiguration.Domain,
                      CommPackage.Apps.Shell.ToString());

            //DESIGN DOMAIN
            _designMap = NetObjGetter.FindDocuments<DesignDB>(dgnDomain, CollectionNames.Design, dgnIds, null);
        }

        #region SetGrid
        /// <summary>
        /// Appends rows for every result and rebinds the grid; a null resultMap leaves the grid and
        /// the detail state untouched.
        /// </summary>
        public void SetGrid(Dictionary<DrcResultType, List<DrcResultInfo>> resultMap,
                            Dictionary<string, List<DrcDetailInfo>> detailResultMap)
        {
            if (resultMap == null)
                return;

            // Detail links are rebuilt from scratch because they are added again as masters expand
            // against the new detail map.
            _gltDetails = new Dictionary<string, GridLinkTable>();
            _detailResultMap = detailResultMap;

            MenuLocalizer Local = LocalizerUtil.GetMenuLocalizer();

            // 一個是errors 一個是warnings
            string errorCaption = Local.GetCaption(MenuStrings.ErrorStateLink);
            string warningCaption = Local.GetCaption(MenuStrings.WarningStateLink);

            string[] iconTypes = new string[2] { "Error", "Warning" };

            // Row ids continue from the rows already held, so a second call numbers its first row
            // 5 when 5 rows exist.
            int ddRowIndex = _drcResultRowDatas.Count;

            foreach (var ff in resultMap)
            {
                string dictCategory = ff.Key.ToString();

                foreach (var vv in ff.Value)
                {
                    // Entries without an entity are skipped, so they get no row and use up no
                    // RowId.
                    if (vv == null || vv.Enty == null)
                        continue;

                    // 錯誤 或 警告圖示 切換
                    // default Error
                    string iconType = iconTypes[0];

                    // A message equal to either localized caption gets the Warning icon, and every
                    // other message keeps Error.
                    if (vv.Msg == errorCaption || vv.Msg == warningCaption)
                        iconType = iconTypes[1];

                    // Entity results always show Error, even when their message matched a warning
                    // caption above.
                    if (ff.Key.Equals(DrcResultType.EntityDrcResult))
                        iconType = iconTypes[0];

                    //type
                    string typeName = ((EntityType)vv.Enty.Type).ToString();
                    // Attachments are shown under the Connector type, so both kinds are parsed
                    // back as Connector when a row is clicked.
                    if (typeName == EntityType.Connector.ToString() || typeName == EntityType.WireHarnessPartAttachement.ToString())
                        typeName = EntityType.Connector.ToString();

                    _drcResultRowDatas.Add(new DrcResultRowData
                    {
                        KeyID = vv.KeyID,
                        Nothing = string.Empty,
                        Icon = iconType,
                        Category = dictCategory,
                        DesignId = vv.DgnId,
                        EntityId = vv.Enty.Id,
                        Name = vv.Enty.Name,
                        Type = typeName,
                        Msg = vv.Msg,
                        RefVal = string.Empty,
                        RowId = ddRowIndex
                    });

                    ddRowIndex++;
                }
            }

            // The data source must be bound before SetGridView, which looks up columns by the
            // DrcResultRowData property names.
            gc.DataSource = _drcResultRowDatas;

            SetGridView();

            AddGridLink();

            // Runs last so the widths account for the captions and hidden columns set in
            // SetGridView.
            gv.BestFitColumns();
        }

        private void SetGridView()
        {
            // One group level combined with the Category sort groups the rows by category,
            // ascending.
            gv.GroupCount = 1;
            gv.SortInfo.AddRange(new GridColumnSortInfo[]
            {
                new GridColumnSortInfo(gv.Columns["Category"], DevExpress.Data.ColumnSortOrder.Ascending)
            });

            gv.ExpandAllGroups();

            // column 設定
            gv.Columns["Name"].AppearanceCell.ForeColor = Color.Red;
            gv.Columns["Name"].AppearanceCell.Font = new Font("Tahoma", 8.0f, FontStyle.Bold);

            gv.Columns["KeyID"].Visible = false;
            gv.Columns["DesignId"].Visible = false;
            gv.Columns["EntityId"].Visible = false;
            gv.Columns["RefVal"].Visible = false;
            gv.Columns["RowId"].Visible = false;
            gv.Columns["Nothing"].Caption = " ";
            gv.Columns["Icon"].Caption = " ";
            gv.Columns["Category"].Caption = DrcCol.Category;
            gv.Columns["DesignId"].Caption = "DesignId";
            gv.Columns["EntityId"].Caption = "ObjId";
            gv.Columns["Name"].Caption = DrcCol.Name;
            gv.Columns["Msg"].Caption = DrcCol.Msg;
            gv.Columns["Type"].Caption = DrcCol.ObjType;

            gv.OptionsBehavior.Editable = false;

            // Detail view columns come from the designer; ids, type and category stay hidden,
            // while ObjectName and Msg get bold text and localized captions.
            foreach (GridColumn column in gvDetail.Columns)
            {
                if (column.FieldName == "DesignId" || column.FieldName == "EntityId" || column.FieldName == "Type" || column.FieldName == "IDCategory")
                    column.Visible = false;

                if (column.FieldName == "ObjectName")
                {
                    column.AppearanceCell.Font = new Font("Tahoma", 8.0f, FontStyle.Bold);
                    column.Caption = DrcCol.Name;
                }

                if (column.FieldName == "Msg")
                {
                    column.AppearanceCell.Font = new Font("Tahoma", 8.0f, FontStyle.Bold);
                    column.Caption = DrcCol.Msg;
                }

                if (column.FieldName == "Icon")
                    column.Caption = string.Empty;

                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.ReadOnly = true;
            }
        }
        #endregion

        #region GridLink

        /// <summary>
        /// Walks data rows by handle after sorting and grouping, but it stores each row's own
        /// RowId, so LinkItem does not depend on the handle order.
        /// </summary>
        private void AddGridLink()
        {
            _glt = new GridLinkTable();

            for (int i = 0; i < gv.DataRowCount; i++)
            {
                object designIdVal = gv.GetRowCellValue(i, "DesignId");
                object entityIdVal = gv.GetRowCellValue(i, "EntityId");
                object nameVal = gv.GetRowCellValue(i, "Name");
                object typeVal = gv.GetRowCellValue(i, "Type");

                object refValVal = gv.GetRowCellValue(i, "RefVal");
                int rowId = Convert.ToInt32(gv.GetRowCellValue(i, "RowId"));

                // Rows without a name get no link, and LinkItem then returns null for them.
                if (nameVal == null)
                    continue;

                AddGridLinkRecord("Name", nameVal as string,
                                  new List<GridLinkItem>() { new GridLinkItem() { DesignId = designIdVal, ObjId = entityIdVal,
                                       RefVal = refValVal, Name = nameVal, Type = typeVal, RowId = rowId } });
            }
        }

        /// <summary>
        /// Creates a column's record list on first use and appends one record for each call.
        /// </summary>
        private void AddGridLinkRecord(string columnName, string name, List<GridLinkItem> glis)
        {
            if (!_glt.RecordsPerColumn.ContainsKey(columnName))
                _glt.RecordsPerColumn.Add(columnName, new List<GridLinkRecord>());

            var rs = _glt.RecordsPerColumn[columnName];
            rs.Add(new GridLinkRecord(name, glis));
        }

        #region Detail
        /// <summary>
        /// Detail rows are numbered from 0 in list order, skipping nulls, to match the row handles
        /// in the expanded detail view.
        /// </summary>
        private void AddGridDetailLink(string msgKey, List<DrcDetailInfo> ddis)
        {
            int rowIndex = 0;

            foreach (var vv in ddis)
            {
                if (vv == null)
                    continue;

                string designId = vv.DesignId;
                string schmId = vv.SchmId;
                string objId = vv.EntityId;
                string objName = vv.ObjectName;
                string objType = vv.Type;
                // msgKey is the master's Msg, and the children were filtered to IDCategory ==
                // KeyID, so this key can be rebuilt from the master row alone.
                string key = msgKey + "|" + vv.IDCategory;

                AddGridDetailLinkRecord(key, "ObjectName", objName,
                                        new List<GridLinkItem>() { new GridLinkItem() { DesignId = designId, SchmId = schmId,
                                            ObjId = objId, Name = objName, Type = objType, RowId = rowIndex } });

                rowIndex++;
            }
        }

        private void AddGridDetailLinkRecord(string key, string columnName, string name, List<GridLinkItem> glis)
        {
            // A fresh table is built on every call but is stored only when the key is new;
            // otherwise the record goes into the existing table.
            var glt = new GridLinkTable();

            if (!glt.RecordsPerColumn.ContainsKey(columnName))
                glt.RecordsPerColumn.Add(columnName, new List<GridLinkRecord>());

            if (!_gltDetails.ContainsKey(key))
            {
                var records = glt.RecordsPerColumn[columnName];
                records.Add(new GridLinkRecord(name, glis));
                _gltDetails.Add(key, glt);
            }
            else
            {
                // Expanding the same master again appends more records with the same RowIds, and
                // the lookup uses the first match.
                var records = _gltDetails[key].RecordsPerColumn[columnName];
                records.Add(new GridLinkRecord(name, glis));
            }
        }

        #endregion
        #endregion

        #region Grid
        /// <summary>
        /// Shows the hand cursor and a tooltip only while the pointer is over a linked Name cell,
        /// and restores both otherwise.
        /// </summary>
        void gv_MouseMove(object sender, MouseEventArgs e)
        {
            GridLinkItem gli = LinkItem(e.Location);

            if (gli != null)
            {
                gc.Cursor = Cursors.Hand;

                var info = CreateShowArgs(gli.DesignId as string, gli.RefVal as string, gli.Name as string);

                _ToolTipController.ShowHint(info);
            }
            else
            {
                gc.Cursor = Cursors.Default;
                _ToolTipController.HideHint();
            }
        }
        void gv_MouseDown(object sender, MouseEventArgs e)
        {
            GridLinkItem gli = LinkItem(e.Location);

            if (gli != null)
            {
                string designID = Convert.ToString(gli.DesignId);
                string objID = Convert.ToString(gli.ObjId);
                string type = Convert.ToString(gli.Type);
                // Enum.Parse throws unless Type holds an EntityType name; SetGrid fills it from
                // EntityType.ToString, so stored rows parse.
                object cet = Enum.Parse(typeof(EntityType), type);

                if (!string.IsNullOrEmpty(designID) && !string.IsNullOrEmpty(objID))
                {
                    if (ShowLinkData != null)
                        ShowLinkData(designID, objID, (EntityType)cet);
                }

                // Focus goes back to the grid after the event so the grid keeps keyboard focus
                // after the click.
                gc.Focus();
            }
        }

        void gvDetail_MouseDown(object sender, MouseEventArgs e)
        {
            // Nothing can be resolved until a master row has been expanded and its links have been
            // registered.
            if (_gltDetails == null || _gltDetails.Count == 0)
                return;

            GridView view = sender as GridView;
            GridHitInfo info = view.CalcHitInfo(e.Location);

            if (info == null)
                return;

            // Only clicks on the ObjectName cell of a data row are treated as links.
            if (!info.InRowCell || !info.Column.FieldName.Equals("ObjectName"))
                return;

            GridLinkItem gli = LinkDetailItem(info.RowHandle, view);

            if (gli != null)
            {
                string designID = Convert.ToString(gli.DesignId);
                string schmID = Convert.ToString(gli.SchmId);
                string type = Convert.ToString(gli.Type);
                object cet = Enum.Parse(typeof(EntityType), type);

                if (!string.IsNullOrEmpty(designID) && !string.IsNullOrEmpty(schmID))
                {
                    if (ShowDetailLinkData != null)
                        ShowDetailLinkData(designID, schmID, (EntityType)cet);
                }

                gc.Focus();
            }
        }

        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {

        }

        /// <summary>
        /// Maps a point to the link of the Name cell under it by taking that row's RowId and
        /// searching the "Name" records for a matching item.
        /// </summary>
        GridLinkItem LinkItem(Point p)
        {
            GridHitInfo info = gv.CalcHitInfo(p);

            if (info.InRowCell && info.Column.FieldName.Equals("Name"))
            {
                int rowHandle = info.RowHandle;

                System.Diagnostics.Debug.Assert(rowHandle >= 0);

                object rowIdVal = gv.GetRowCellValue(rowHandle, "RowId");

                if (rowIdVal == null)
                    return null;

                GridLinkRecord resultGlr = null;

                int rowId = Convert.ToInt32(rowIdVal);

                bool hasRowId = false;

                // Finds the first record whose items carry this RowId, and that record's first
                // item is returned.
                foreach (var vv in _glt.RecordsPerColumn["Name"])
                {
                    foreach (var items in vv.Styles)
                    {
                        if (items.Value.RowId == rowId)
                        {
                            hasRowId = true;
                            break;
                        }
                    }

                    if (hasRowId)
                    {
                        resultGlr = vv;
                        break;
                    }
                }

                if (resultGlr == null)
                    return null;

                foreach (var items in resultGlr.Styles)
                {
                    GridLinkItem item = items.Value;
                    return item;
                }

                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// The detail view passed in is a clone for one expanded master, so the master row is found
        /// through ParentView and SourceRowHandle.
        /// </summary>
        GridLinkItem LinkDetailItem(int rowHandle, GridView view)
        {
            int rH = rowHandle;

            System.Diagnostics.Debug.Assert(rH >= 0);

            GridLinkRecord resultGlr = null;

            bool hasRowId = false;

            // The detail table is keyed by the master's Msg and IDCategory, and a master row's
            // children all share the master's KeyID as IDCategory. Rows of different masters
            // therefore land in the same table only when those masters share a KeyID and Msg.
            object gltVal = view.GetRowCellValue(rH, view.Columns["IDCategory"]);

            if (gltVal == null)
                return null;

            GridView parentView = view.ParentView as GridView;
            DrcResultRowData master = parentView == null ? null : parentView.GetRow(view.SourceRowHandle) as DrcResultRowData;

            if (master == null)
                return null;

            // Rebuilds the key used by AddGridDetailLink; the master's Msg plus the child's
            // IDCategory, such as "Open pin|K1".
            string key = master.Msg + "|" + gltVal.ToString();

            if (!_gltDetails.ContainsKey(key))
                return null;
            GridLinkTable glt = _gltDetails[key];

            foreach (var vv in glt.RecordsPerColumn["ObjectName"])
            {
                foreach (var items in vv.Styles)
                {
                    // RowId was set from the child's position in its filtered list, which here is
                    // compared with the detail row handle.
                    if (items.Value.RowId == rH)
                    {
                        hasRowId = true;
                        break;
                    }
                }

                if (hasRowId)
                {
                    resultGlr = vv;
                    break;
                }
            }

            if (resultGlr == null)
                return null;

            foreach (var items in resultGlr.Styles)
            {
                GridLinkItem item = items.Value;
                return item;
            }

            return null;
        }

        /// <summary>
        /// Builds a two-line hint with the document name and the object name; an unknown or empty
        /// design id shows an empty file name.
        /// </summary>
        private ToolTipControllerShowEventArgs CreateShowArgs(string designId, string refVal, string name)
        {
            MenuLocalizer Local = LocalizerUtil.GetMenuLocalizer();

            ToolTipControllerShowEventArgs args = _ToolTipController.CreateShowArgs();

            string fileName = (!string.IsNullOrEmpty(designId)
                             ? (_designMap.ContainsKey(designId) ? _designMap[designId].Name : string.Empty)
                                  : string.Empty);

            args.Title = Local.GetCaption(MenuStrings.Hint);

            // ToolTip顯示
            args.ToolTip = Local.GetCaption(MenuStrings.Document) + ":" + fileName;
            args.ToolTip += "\n" + Local.GetCaption(MenuStrings.Name) + ":" + name;

            args.IconType = ToolTipIconType.Hand;
            args.IconSize = ToolTipIconSize.Large;

            return args;
        }

        #region GridView

        #region Icon
        /// <summary>
        /// Only the Icon column is painted by hand; setting Handled stops the grid from drawing the
        /// Error or Warning text as well.
        /// </summary>
        void gv_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName.Equals("Icon"))
            {
                DrawIcon(e.Graphics, e.Bounds, e.DisplayText);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Centers the image in the cell; with a 40-pixel cell and a 16-pixel image, half-size is
        /// 8, so x = Left + 20 - 8 = Left + 12.
        /// </summary>
        void DrawIcon(Graphics g, Rectangle bounds, string displayTxt)
        {
            Image image = null;

            // The "Error" text draws image index 1 and the "Warning" text draws image index 0 of
            // the collection.
            if (displayTxt == "Error")
                image = imgCollection.Images[1];

            if (displayTxt == "Warning")
                image = imgCollection.Images[0];

            Size imageSize = new Size(image.Width / 2, image.Height / 2);

            g.DrawImage(image, bounds.Left + bounds.Width / 2 - imageSize.Width,
                               bounds.Top + bounds.Height / 2 - imageSize.Height);
        }
        #endregion

        #region GridMasterEvent
        /// <summary>
        /// A master shows an expand button only when its Msg has detail entries and at least one of
        /// them has IDCategory equal to its KeyID.
        /// </summary>
        private void gv_MasterRowEmpty(object sender, MasterRowEmptyEventArgs e)
        {
            GridView view = sender as GridView;
            DrcResultRowData master = view.GetRow(e.RowHandle) as DrcResultRowData;

            if (master == null)
                return;

            string key = master.Msg;
            List<DrcDetailInfo> detailInfos = _detailResultMap.ContainsKey(key) ? _detailResultMap[key] : null;

            if (detailInfos != null)
                e.IsEmpty = !detailInfos.Any(dd => dd.IDCategory == master.KeyID);
            else
                e.IsEmpty = true;
        }

        /// <summary>
        /// Supplies the children filtered by IDCategory == KeyID and registers their ObjectName
        /// links each time the grid asks for them.
        /// </summary>
        private void gv_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            GridView view = sender as GridView;
            DrcResultRowData master = view.GetRow(e.RowHandle) as DrcResultRowData;

            if (master == null)
                return;

            string key = master.Msg;
            List<DrcDetailInfo> detailInfos = _detailResultMap.ContainsKey(key) ? _detailResultMap[key] : null;

            if (detailInfos == null)
                return;

            var result = detailInfos.Where(dd => dd.IDCategory == master.KeyID);

            if (result != null)
            {
                e.ChildList = result.ToList();
                AddGridDetailLink(key, result.ToList());
            }
        }

        private void gv_MasterRowGetRelationCount(object sender, MasterRowGetRelationCountEventArgs e)
        {
            // Each master row has exactly one relation, which the next handler names.
            e.RelationCount = 1;
        }

        private void gv_MasterRowGetRelationName(object sender, MasterRowGetRelationNameEventArgs e)
        {
            // "Detail" matches the level node's RelationName, so the grid uses gvDetail as the
            // pattern for each expanded child view.
            e.RelationName = "Detail";
        }

        /// <summary>
        /// Best-fits the views in gc.Views whose Name equals gvDetail's, so each newly shown detail
        /// view is sized to its content.
        /// </summary>
        private void gv_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            foreach (GridView view in gc.Views)
            {
                if (!view.Name.Equals(gvDetail.Name))
                    continue;

                view.BestFitColumns();
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
