/*
 * Shows design rule check results as a grouped, read-only master–detail grid, and makes each
 * result's Name cell and each detail row's ObjectName cell a clickable link. SetGrid adds result
 * rows to the bound list, styles both views and rebuilds a link table that maps each row's RowId
 * to its design, object and type. Hovering a linked Name cell shows a tooltip with the design
 * name, and clicking it raises ShowLinkData. Detail rows are built when a master row expands: the
 * detail results whose IDCategory equals the row's KeyID go to the grid and are recorded in link
 * tables keyed by Msg and IDCategory, which a click on a detail row reads back to raise
 * ShowDetailLinkData. SetGrid must run first, because it sets the detail map and link tables that
 * these handlers read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CommPackage;
using NetDataPkg;
using LocalizationPackage;
using Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.DesignRuleCheck.Grid;
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    /// <summary>
    /// User control hosting the DRC result grid. gv is the master view bound to DrcResultRowData
    /// rows. gvDetail is the pattern view for the "Detail" level, and its columns are the
    /// DrcDetailInfo fields.
    /// </summary>
    [System.ComponentModel.Localizable(true)]
    public class FrmDrcOutput : DevExpress.XtraEditors.XtraUserControl
    {
        #region 成員變數
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl gc;
        private DevExpress.XtraGrid.Views.Grid.GridView gv;
        private DevExpress.Utils.ToolTipController _ToolTipController;
        private DevExpress.Utils.ImageCollection imgCollection;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn DesignId;
        private DevExpress.XtraGrid.Columns.GridColumn EntityId;
        private DevExpress.XtraGrid.Columns.GridColumn ObjectName;
        private DevExpress.XtraGrid.Columns.GridColumn Msg;
        private DevExpress.XtraGrid.Columns.GridColumn Type;
        private DevExpress.XtraGrid.Columns.GridColumn IDCategory;

        /// <summary>
        /// Data source of the master view. It is created once in the constructor and only appended
        /// to, so rows from earlier SetGrid calls stay in the grid.
        /// </summary>
        private List<DrcResultRowData> _drcResultRowDatas;
        /// <summary>
        /// Link records for the master "Name" column. Each record holds one GridLinkItem whose
        /// RowId ties it back to a grid row. It is rebuilt from scratch by each AddGridLink call.
        /// </summary>
        private GridLinkTable _glt;
        /// <summary>
        /// Link tables for detail rows, keyed "Msg|IDCategory". SetGrid resets it to empty, and it
        /// is filled as master rows are expanded.
        /// </summary>
        private Dictionary<string, GridLinkTable> _gltDetails;
        /// <summary>
        /// Design records keyed by design id, loaded once in the constructor. CreateShowArgs reads
        /// it to put a design name in the hover tooltip.
        /// </summary>
        private Dictionary<string, DesignDB> _designMap;
        /// <summary>
        /// (key = msg, value = DrcDetailInfos)
        /// </summary>
        private Dictionary<string, List<DrcDetailInfo>> _detailResultMap;  
        #endregion

        #region 解構子
        /// <summary>
        /// Disposes the designer container, which owns the tooltip controller and image collection
        /// created with it, then lets the base control dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 元件設計工具產生的程式碼
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDrcOutput));
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DesignId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EntityId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ObjectName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Msg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IDCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this._ToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.imgCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.DesignId,
                this.EntityId,
                this.ObjectName,
                this.Msg,
                this.Type,
                this.IDCategory});
            this.gvDetail.GridControl = this.gc;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsCustomization.AllowSort = false;
            this.gvDetail.OptionsView.ColumnAutoWidth = false;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            // 
            // DesignId
            // 
            this.DesignId.Caption = "DesignId";
            this.DesignId.FieldName = "DesignId";
            this.DesignId.Name = "DesignId";
            this.DesignId.Visible = true;
            this.DesignId.VisibleIndex = 0;
            // 
            // EntityId
            // 
            this.EntityId.Caption = "EntityId";
            this.EntityId.FieldName = "EntityId";
            this.EntityId.Name = "EntityId";
            this.EntityId.Visible = true;
            this.EntityId.VisibleIndex = 1;
            // 
            // ObjectName
            // 
            this.ObjectName.Caption = "ObjectName";
            this.ObjectName.FieldName = "ObjectName";
            this.ObjectName.Name = "ObjectName";
            this.ObjectName.Visible = true;
            this.ObjectName.VisibleIndex = 2;
            // 
            // Msg
            // 
            this.Msg.Caption = "Msg";
            this.Msg.FieldName = "Msg";
            this.Msg.Name = "Msg";
            this.Msg.Visible = true;
            this.Msg.VisibleIndex = 3;
            // 
            // Type
            // 
            this.Type.Caption = "Type";
            this.Type.FieldName = "Type";
            this.Type.Name = "Type";
            this.Type.Visible = true;
            this.Type.VisibleIndex = 4;
            // 
            // IDCategory
            // 
            this.IDCategory.Caption = "IDCategory";
            this.IDCategory.FieldName = "IDCategory";
            this.IDCategory.Name = "IDCategory";
            this.IDCategory.Visible = true;
            this.IDCategory.VisibleIndex = 5;
            // 
            // gc
            // 
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Detail";
            this.gc.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
                gridLevelNode1});
            this.gc.Location = new System.Drawing.Point(2, 2);
            this.gc.MainView = this.gv;
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(954, 146);
            this.gc.TabIndex = 3;
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gv,
                this.gvDetail});
            // 
            // gv
            // 
            this.gv.GridControl = this.gc;
            this.gv.Name = "gv";
            this.gv.OptionsDetail.ShowDetailTabs = false;
            this.gv.OptionsFind.ShowClearButton = false;
            this.gv.OptionsFind.ShowCloseButton = false;
            this.gv.OptionsFind.ShowFindButton = false;
            this.gv.OptionsPrint.AutoWidth = false;
            this.gv.OptionsView.ColumnAutoWidth = false;
            this.gv.OptionsView.ShowGroupPanel = false;
            this.gv.MasterRowEmpty += new DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventHandler(this.gv_MasterRowEmpty);
            this.gv.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gv_MasterRowExpanded);
            this.gv.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.gv_MasterRowGetChildList);
            this.gv.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.gv_MasterRowGetRelationName);
            this.gv.MasterRowGetRelationCount += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(this.gv_MasterRowGetRelationCount);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.gc);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(958, 150);
            this.panelControl1.TabIndex = 0;
            // 
            // imgCollection
            // 
            this.imgCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgCollection.ImageStream")));
            this.imgCollection.Images.SetKeyName(0, "error.png");
            this.imgCollection.Images.SetKeyName(1, "delete.png");
            // 
            // FrmDrcOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "FrmDrcOutput";
            this.Size = new System.Drawing.Size(958, 150);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgCollection)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region 公開事件：ShowLinkData
        /// <summary>
        /// 宣告成員事件ShowObjHandler
        /// </summary> 
        public delegate void ShowObjHandler(string designId, string objId, EntityType cet);
        /// <summary>
        /// Backing delegate for ShowLinkData. It is invoked only from gv_MouseDown, and only when
        /// the clicked link has both a design id and an object id.
        /// </summary>
        private ShowObjHandler _ShowObjHandler;
        /// <summary>
        /// 事件：ShowObjHandler
        /// </summary> 
        public  event ShowObjHandler ShowLinkData
        {
            // The add and remove accessors combine or remove handlers on the private delegate, so
            // several subscribers can listen at once.
            add { _ShowObjHandler += value; }
            remove { _ShowObjHandler -= value; }
        }
        #endregion

        #region 公開事件：ShowDetailLinkData
        /// <summary>
        /// 宣告成員事件ShowSchmHandler
        /// </summary> 
        public delegate void ShowSchmHandler(string designId, string schmId, EntityType cet);
        /// <summary>
        /// Backing delegate for ShowDetailLinkData. It is invoked only from gvDetail_MouseDown,
        /// with the schematic id of the clicked detail row.
        /// </summary>
        private ShowSchmHandler _ShowSchmHandler;
        /// <summary>
        /// 事件：ShowSchmHandler
        /// </summary> 
        public event ShowSchmHandler ShowDetailLinkData
        {
            add { _ShowSchmHandler += value; }
            remove { _ShowSchmHandler -= value; }
        }
        #endregion

        #region 元件設計工具管理的變數
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 建構子：FrmDrcOutput
        /// <summary>
        /// 建構子：FrmDrcOutput
        /// </summary>
        public FrmDrcOutput(List<string> dgnIds)
        {
            // Controls must exist before the handlers below are attached to gv and gvDetail.
            InitializeComponent();
            _drcResultRowDatas = new List<DrcResultRowData>();
            gv.CustomDrawCell += gv_CustomDrawCell;
            gv.MouseMove += gv_MouseMove;
            gv.MouseDown += gv_MouseDown;
            gvDetail.MouseDown += gvDetail_MouseDown;
            gvDetail.FocusedRowChanged += gvDetail_FocusedRowChanged;
            // Loads the design records for the given ids once. Tooltips for designs outside this
            // list show an empty design name.
            _designMap = NetObjGetter.FindDocuments<DesignDB>(Tables.Design, dgnIds,  Apps.CircuitDocument.ToString());
        }
        #endregion

        #region 公開函式：SetGrid
        /// <summary>
        /// 公開函式：SetGrid
        /// </summary>
        public void SetGrid(
            Dictionary<DrcResultType, List<DrcResultInfo>> resultMap,
            Dictionary<string, List<DrcDetailInfo>> detailResultMap)
        {
            // A null result map leaves the grid, the detail map and the link tables unchanged.
            if (resultMap == null) return;
            // Detail links from the previous call are dropped; they are rebuilt as master rows are
            // expanded against the new detail map.
            _gltDetails = new Dictionary<string, GridLinkTable>();
            _detailResultMap = detailResultMap;
            MenuLocalizer lcer = LocalizerUtil.GetMenuLocalizer();
            string pms = lcer.GetCaption(MenuStrings.CtxMenu_Property_Overstep);
            string diffr = lcer.GetCaption(MenuStrings.CtxMenu_Property_Difference_Reference_Value);
            string[] icons = { "Error", "Warning" };
            // Numbering continues from the rows already in the list, so RowId stays unique when
            // SetGrid is called more than once. For example, with 5 existing rows the first new
            // row gets RowId 5.
            int rowId = _drcResultRowDatas.Count;
            foreach (KeyValuePair<DrcResultType, List<DrcResultInfo>> item in resultMap)
            {
                string category = item.Key.ToString();
                foreach (DrcResultInfo result in item.Value)
                {
                    // Results without an entity are skipped, because the entity supplies the id,
                    // name and type for the row and its link.
                    if (result == null || result.Enty == null)
                    {
                        continue;
                    }
                    string icon = icons[0];
                    // A result is a warning only when its message equals one of the two localized
                    // property captions. Any other message stays an error.
                    if (result.Msg == pms || result.Msg == diffr) icon = icons[1];
                    // Measure results are always shown as errors, even when their message would
                    // otherwise make them a warning.
                    if (item.Key.Equals(DrcResultType.Measure)) icon = icons[0];
                    // The numeric entity type is stored as its EntityType name, so that
                    // gv_MouseDown can parse it back with Enum.Parse.
                    string type = ((EntityType)result.Enty.Type).ToString();
                    // Net-list and pin-list difference results share one type name,
                    // DiffrencePinList, so both link with the same entity type.
                    if (type == EntityType.DiffrencePinList.ToString() ||
                        type == EntityType.DiffrenceNetList.ToString())
                        type = EntityType.DiffrencePinList.ToString();
                    _drcResultRowDatas.Add(new DrcResultRowData() {   KeyID = result.KeyID,
                                            Nothing = String.Empty,
                                            Icon = icon,
                                            Category = category,
                                            DesignId = result.DgnId,
                                            EntityId = result.Enty.Id,
                                            Name = result.Enty.Name,
                                            Type = type,
                                            Msg = result.Msg,
                                            RefVal = String.Empty,
                                            RowId = rowId
                    });
                    rowId++;
                }
            }
            // The list instance is reassigned as the data source on every call. Columns are
            // generated from DrcResultRowData's properties, and SetGridView relies on those
            // columns by field name.
            gc.DataSource = _drcResultRowDatas;
            SetGridView();
            AddGridLink();
            // Sizes columns after grouping and hiding, so that only the visible columns are
            // measured.
            gv.BestFitColumns();
        }
        #endregion
        
        #region 私有函式：SetGridView
        /// <summary>
        /// Groups the master rows by Category in ascending order and expands every group, then
        /// hides the id and bookkeeping columns and sets localized captions. A column name that
        /// does not exist in the data source returns null here, and setting a property on it
        /// throws.
        /// </summary>
        private void SetGridView()
        {
            // One group level plus a sort entry on Category makes Category the grouping column.
            gv.GroupCount = 1;
            gv.SortInfo.AddRange(new GridColumnSortInfo[] { 
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gv.Columns["Category"], 
                    DevExpress.Data.ColumnSortOrder.Ascending)});
            gv.ExpandAllGroups();
            // 設定屬性欄
            gv.Columns["Name"].AppearanceCell.ForeColor = Color.Red;
            gv.Columns["Name"].AppearanceCell.Font = new Font("Tahoma", 8, FontStyle.Bold);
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
            // The whole master view is read-only, so clicks on cells reach the mouse handlers
            // instead of opening an editor.
            gv.OptionsBehavior.Editable = false;

            // 設定屬性欄
            foreach (DevExpress.XtraGrid.Columns.GridColumn gc in gvDetail.Columns)
            {
                // Detail rows keep their ids, type and IDCategory for linking, but show only
                // ObjectName and Msg to the user.
                if (gc.FieldName == "DesignId" ||
                    gc.FieldName == "EntityId" ||
                    gc.FieldName == "Type" ||
                    gc.FieldName == "IDCategory")
                    gc.Visible = false;
                if (gc.FieldName == "ObjectName")
                {
                    gc.AppearanceCell.Font = new Font("Tahoma", 8, FontStyle.Bold);
                    gc.Caption = DrcCol.Name;
                }
                if (gc.FieldName == "Msg")
                {
                    gc.AppearanceCell.Font = new Font("Tahoma", 8, FontStyle.Bold);
                    gc.Caption = DrcCol.Msg;
                }
                if (gc.FieldName == "Icon")
                    gc.Caption = String.Empty;
                gc.OptionsColumn.AllowEdit = false;
                gc.OptionsColumn.ReadOnly = true;
            }
        }
        #endregion

        #region 私有函式：AddGridLink
        /// <summary>
        /// 私有函式：AddGridLink
        /// </summary>
        private void AddGridLink()
        {
            // Rebuilds the Name link table over every data row. Row handles 0 to DataRowCount-1
            // are data rows in their displayed (grouped) order, so each record is matched by its
            // stored RowId rather than by its handle.
            _glt = new GridLinkTable();
            for (int i = 0; i < gv.DataRowCount; i++)
            {
                // 目前只有物件連結的部分
                object designId = gv.GetRowCellValue(i, "DesignId");
                object objId = gv.GetRowCellValue(i, "EntityId");
                object name = gv.GetRowCellValue(i, "Name");
                object type = gv.GetRowCellValue(i, "Type");
                object refVal = gv.GetRowCellValue(i, "RefVal");
                int rowId = Convert.ToInt32(gv.GetRowCellValue(i, "RowId"));
                // Rows without a name get no link record, and LinkItem returns null for them.
                if (name == null)
                {
                    continue;
                }
                AddGridLinkRecord("Name", name  as string,
                    new List<GridLinkItem>(){
                new GridLinkItem(){
                    DesignId    = designId,
                    ObjId       = objId,
                    RefVal      = refVal,
                    Name        = name,
                    Type        = type,
                    RowId        = rowId
                }});
            }
        }
        #endregion

        #region 私有函式：AddGridLinkRecord
        /// <summary>
        /// AddGridLinkRecord
        /// </summary>
        private void AddGridLinkRecord(string columnName, string name, List<GridLinkItem> glis)
        {
            // Creates the record list the first time a column is used. Later calls append to that
            // same list.
            if (!_glt.RecordsPerColumn.ContainsKey(columnName))
                _glt.RecordsPerColumn.Add(columnName, new List<GridLinkRecord>());
            List<GridLinkRecord> glrs = _glt.RecordsPerColumn[columnName];
            glrs.Add(new GridLinkRecord(name, glis));
        } 
        #endregion
        
        #region 私有函式：AddGridDetailLink
        /// <summary>
        /// AddGridDetailLink
        /// </summary>
        private void AddGridDetailLink(string msgKey, List<DrcDetailInfo> ddis)
        {
            // rowIndex counts only the non-null entries and is stored as RowId. LinkDetailItem
            // compares it with the detail row handle, which works because the detail view's
            // sorting is turned off and its rows follow the child list order.
            int rowIndex = 0;
            foreach (DrcDetailInfo ddi in ddis)
            {
                if (ddi == null)
                {
                    continue;
                }
                string designId = ddi.DesignId;
                string schmId   = ddi.SchmId;
                string objId    = ddi.EntityId;
                string objName  = ddi.ObjectName;
                string type     = ddi.Type;
                // Key format "Msg|IDCategory". LinkDetailItem rebuilds the same string from the
                // master row's Msg and the clicked detail row's IDCategory. For example, message
                // "M" with category 7 gives "M|7".
                string key      = msgKey + "|" + ddi.IDCategory;
                AddGridDetailLinkRecord(key, "ObjectName", objName,
                    new List<GridLinkItem>(){
                        new GridLinkItem(){
                            DesignId    = designId,
                            SchmId      = schmId,
                            ObjId       = objId,
                            Name        = objName,
                            Type        = type,
                            RowId       = rowIndex
                        }
                    });
                rowIndex++;
            }
        }
        #endregion
        
        #region 私有函式：AddGridDetailLinkRecord
        /// <summary>
        /// 私有函式：AddGridDetailLinkRecord
        /// </summary>
        private void AddGridDetailLinkRecord(string key, string columnName, 
            string name, List<GridLinkItem> glis)
        {
            // A fresh table is built on every call, but it is stored only when the key is new. For
            // an existing key the record goes into the stored table's list and the fresh table is
            // discarded.
            GridLinkTable gridLinkTable = new GridLinkTable();
            if (!gridLinkTable.RecordsPerColumn.ContainsKey(columnName))
                gridLinkTable.RecordsPerColumn.Add(columnName, 
                    new List<GridLinkRecord>());
            List<GridLinkRecord> glrs;
            if (!_gltDetails.ContainsKey(key))
            {
                glrs = gridLinkTable.RecordsPerColumn[columnName];
                glrs.Add(new GridLinkRecord(name, glis));
                _gltDetails.Add(key, gridLinkTable);
            }
            else
            {
                // A repeated expansion of the same master row appends more records under the key.
                // LinkDetailItem returns the first record whose RowId matches, so the earliest
                // records are the ones found.
                glrs = _gltDetails[key].RecordsPerColumn[columnName];
                glrs.Add(new GridLinkRecord(name, glis));
            }
        }
        #endregion
        
        #region 私有函式moving：gv_MouseMove
        /// <summary>
        /// 私有函式moving：gv_MouseMove
        /// </summary>
        private void gv_MouseMove(object sender, MouseEventArgs e)
        {
            // A non-null item means the pointer is over a linked Name cell. The cursor and tooltip
            // are updated on every move.
            GridLinkItem gli = LinkItem(e.Location);
            if (gli != null)
            {
                gc.Cursor = System.Windows.Forms.Cursors.Hand;
                ToolTipControllerShowEventArgs showArgs = CreateShowArgs(gli.DesignId as string, gli.RefVal as string, gli.Name as string);
                _ToolTipController.ShowHint(showArgs);
            }
            else
            {
                gc.Cursor = System.Windows.Forms.Cursors.Default;
                _ToolTipController.HideHint();
            }
        }
        #endregion
        
        #region 私有函式：gv_MouseDown
        /// <summary>
        /// 私有函式：gv_MouseDown
        /// </summary>
        private void gv_MouseDown(object sender, MouseEventArgs e)
        {
            GridLinkItem gli = LinkItem(e.Location);
            if (gli != null)
            {
                string designId = Convert.ToString(gli.DesignId);
                string objId = Convert.ToString(gli.ObjId);
                string type = Convert.ToString(gli.Type);
                // Enum.Parse throws if the stored Type text is not an EntityType name. SetGrid
                // always writes one here.
                object se = Enum.Parse(typeof(EntityType), type);
                // The event is raised only when both the design id and the object id are present.
                // Focus still returns to the grid in either case.
                if (!String.IsNullOrEmpty(designId) &&
                    !String.IsNullOrEmpty(objId))
                {
                    if (_ShowObjHandler != null)
                        _ShowObjHandler(designId, objId, (EntityType)se);
                }             
                gc.Focus();
            }
        }
        #endregion

        #region 私有函式：gvDetail_MouseDown
        /// <summary>
        /// 私有函式：gvDetail_MouseDown
        /// </summary>
        private void gvDetail_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks are ignored until at least one master row has been expanded and its detail
            // links built.
            if (_gltDetails == null || _gltDetails.Count == 0)
                return;
            // The sender is the detail view that was clicked, not the gvDetail pattern field, so
            // hit testing and row handles refer to that view.
            GridView gvDetail = sender as GridView;
            GridHitInfo gridHitInfo = gvDetail.CalcHitInfo(e.Location);
            if (gridHitInfo == null) return;
            // Only cells in the ObjectName column act as links. Clicks on headers, indicators or
            // other columns do nothing.
            if (!gridHitInfo.InRowCell ||
                !gridHitInfo.Column.FieldName.Equals("ObjectName"))
                return;
            GridLinkItem gli = LinkDetailItem(gridHitInfo.RowHandle, gvDetail);
            if (gli != null)
            {
                string designId = Convert.ToString(gli.DesignId);
                string schmId = Convert.ToString(gli.SchmId);
                string type = Convert.ToString(gli.Type);
                // The detail Type string comes straight from DrcDetailInfo and must be an
                // EntityType name, or Enum.Parse throws.
                object se = Enum.Parse(typeof(EntityType), type);
                if (!String.IsNullOrEmpty(designId) &&
                    !String.IsNullOrEmpty(schmId))
                {
                    if (_ShowSchmHandler != null)
                        _ShowSchmHandler(designId, schmId, (EntityType)se);
                }
                gc.Focus();
            }
        } 
        #endregion
        
        #region 私有函式：gvDetail_FocusedRowChanged
        /// <summary>
        /// 私有函式：gvDetail_FocusedRowChanged
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        } 
        #endregion
        
        #region 私有函式：LinkItem
        /// <summary>
        /// LinkItem
        /// </summary>
        private GridLinkItem LinkItem(System.Drawing.Point p)
        {
            // Hit tests the master view. Only a data cell in the Name column can resolve to a link
            // item.
            GridHitInfo gridHitInfo = gv.CalcHitInfo(p);
            if (gridHitInfo.InRowCell && 
                gridHitInfo.Column.FieldName.Equals("Name"))
            {
                int rowHandle = gridHitInfo.RowHandle;
                Debug.Assert(rowHandle >= 0);
                // RowId ties the displayed row to its link record independently of grouping and
                // sort order.
                object rowId = gv.GetRowCellValue(rowHandle, "RowId");
                if(rowId == null) return null;

                //這裡比較奇怪 用 glr.Styles.ContainsKey(Convert.ToInt32(rowId)) 會檢查不到
                //所以開迴圈手動檢查Key
                GridLinkRecord glr = null;
                int r =Convert.ToInt32(rowId);
                bool e = false;
                // Linear search for the first Name record holding an item with this RowId. Each
                // record built by AddGridLink holds exactly one item, so the cost grows with the
                // row count.
                foreach (var item in _glt.RecordsPerColumn["Name"])
                {
                    foreach (var stileItem in item.Styles)
                    {
                        if (stileItem.Value.RowId == r)
                        {
                            e = true;
                            break;
                        }
                    }
                    if (e == true)
                    {
                        glr = item;
                        break;
                    }
                }
                if (glr == null) return null;
                // Returns the first item of the matching record. Records here carry a single item,
                // so that is the item for the row.
                foreach (KeyValuePair<int, GridLinkItem> item in glr.Styles)
                {                    
                    GridLinkItem gli = item.Value;
                    return gli;
                }
                return null;
            }
            else
                return null;
        }
        #endregion
        
        #region 私有函式：LinkDetailItem
        /// <summary>
        /// 私有函式：LinkDetailItem
        /// </summary>
        private GridLinkItem LinkDetailItem(int rowHandle, GridView view)
        {
            // Resolves a detail row to its link item. The key is built from the parent master
            // row's Msg and the row's IDCategory, and the matching record is then found by
            // comparing RowId with the detail row handle.
            Debug.Assert(rowHandle >= 0);
            GridLinkRecord glr = null;
            bool found = false;
            object key = view.GetRowCellValue(rowHandle,
                                view.Columns["IDCategory"]);
            if(key == null) return null;
            GridView parentView = view.ParentView as GridView;
            // SourceRowHandle is the master row that owns this detail view, so its Msg matches the
            // msgKey used when the links were added.
            DrcResultRowData master = parentView == null ? null : parentView.GetRow(view.SourceRowHandle) as DrcResultRowData;
            if (master == null) return null;
            string elementName = master.Msg + "|" + key.ToString();
            // No table under this key means the master row's details were never expanded, so there
            // is no link.
            if (!_gltDetails.ContainsKey(elementName))
                return null;
            GridLinkTable glt = _gltDetails[elementName];

            foreach (GridLinkRecord pi in glt.RecordsPerColumn["ObjectName"])
            {
                foreach (var item in pi.Styles)
                {
                    if (item.Value.RowId == rowHandle)
                    {
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    glr = pi;
                    break; 
                }
            }
            if (glr == null) return null;
            foreach (KeyValuePair<int, GridLinkItem> item in glr.Styles)
            {
                GridLinkItem gli = item.Value;
                return gli;
            }
            return null;
        }
        #endregion
        
        #region 私有函式：CreateShowArgs
        /// <summary>
        /// CreateShowArgs
        /// </summary>
        private ToolTipControllerShowEventArgs CreateShowArgs(string designId, string refVal, string name)
        {
            MenuLocalizer lcer = LocalizerUtil.GetMenuLocalizer();
            ToolTipControllerShowEventArgs args =
                _ToolTipController.CreateShowArgs();
            // The design name is empty when the id is null or empty, or when the id is not in the
            // map loaded by the constructor.
            string designName = !String.IsNullOrEmpty(designId) ?
                _designMap.ContainsKey(designId) ?
                _designMap[designId].Name : String.Empty : String.Empty;
            args.Title = lcer.GetCaption(MenuStrings.CtxMenu_DRC_WindwoHint_Title);
            // The tooltip has two lines: the localized design label with the design name, then the
            // localized reference label with the row's Name value.
            args.ToolTip = lcer.GetCaption(MenuStrings.CtxMenu_DRC_WindwoHint_DesignId) +
                                    ":" + designName;
            args.ToolTip += "\n" + lcer.GetCaption(MenuStrings.CtxMenu_DRC_WindwoHint_RefVal) +
                                    ":" + name;
            args.IconType = ToolTipIconType.Hand;
            args.IconSize = ToolTipIconSize.Large;
            return args;
        }
        #endregion
        
        #region 私有函式：gv_CustomDrawCell
        /// <summary>
        /// gv_CustomDrawCell
        /// </summary>
        private void gv_CustomDrawCell(object sender,
            DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only the Icon column is custom drawn. Setting Handled stops the grid from also
            // painting the "Error" or "Warning" text.
            if (e.Column.FieldName.Equals("Icon"))
            {
                DrawIcon(e.Graphics, e.Bounds, e.DisplayText);
                e.Handled = true;
            }
        }
        #endregion

        #region 私有函式：DrawIcon
        /// <summary>
        /// 私有函式：DrawIcon
        /// </summary>
        private void DrawIcon(Graphics g, Rectangle bounds, string displayTxt)
        {
            Image img = null;
            // SetGrid only writes "Error" or "Warning". Error uses image 1 and warning uses image
            // 0, per the key names set in InitializeComponent.
            if (displayTxt == "Error")
                img = imgCollection.Images[1];
            if (displayTxt == "Warning")
                img = imgCollection.Images[0];
            // Centers the image in the cell. For example, with a 40x20 cell and a 16x16 image, it
            // is drawn at Left+12, Top+2.
            int iw = img.Width / 2;
            int ih = img.Height / 2;
            int cw = bounds.Width / 2;
            int ch = bounds.Height / 2;
            g.DrawImage(img, bounds.Left + cw - iw, bounds.Top + ch - ih);
        } 
        #endregion

        #region 私有函式：gv_MasterRowEmpty
        /// <summary>
        /// 私有函式：gv_MasterRowEmpty
        /// </summary>
        private void gv_MasterRowEmpty(object sender,
            DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventArgs e)
        {
            // Tells the grid whether a master row has details. It is non-empty only when the
            // detail map holds entries for the row's Msg with IDCategory equal to the row's KeyID,
            // so the expand button is hidden otherwise.
            GridView view = sender as GridView;
            DrcResultRowData master = view.GetRow(e.RowHandle) as DrcResultRowData;
            if (master != null)
            {
                string msg = master.Msg;
                List<DrcDetailInfo> ddis = 
                    _detailResultMap.ContainsKey(msg) ?
                        _detailResultMap[msg] : null;
                e.IsEmpty = ddis != null ? 
                    !ddis.Any(dd => dd.IDCategory == master.KeyID) : true;
            }
        }
        #endregion
        
        #region 私有函式：gv_MasterRowGetChildList
        /// <summary>
        /// 私有函式：gv_MasterRowGetChildList
        /// </summary>
        private void gv_MasterRowGetChildList(object sender, 
            DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventArgs e)
        {
            // Supplies the detail rows when a master row expands. It uses the same filter as
            // gv_MasterRowEmpty, so rows that were reported empty never reach here with data.
            GridView view = sender as GridView;
            DrcResultRowData master = view.GetRow(e.RowHandle) as DrcResultRowData;
            if (master != null)
            {
                string msg = master.Msg;
                List<DrcDetailInfo> ddis =
                    _detailResultMap.ContainsKey(msg) ?
                        _detailResultMap[msg] : null;
                // A message with no detail entry leaves ChildList unset, so no detail rows are
                // shown.
                if (ddis == null) return;
                var rs = ddis.Where(dd => dd.IDCategory == master.KeyID);
                if (rs != null)
                {
                    e.ChildList = rs.ToList();
                    // This fills _gltDetails under the same Msg and IDCategory key that
                    // LinkDetailItem reads back from the clicked detail row and its master.
                    AddGridDetailLink(msg, rs.ToList());
                }
            }
        }
        #endregion
        
        #region 私有函式：gv_MasterRowGetRelationCount
        /// <summary>
        /// 私有函式：gv_MasterRowGetRelationCount
        /// </summary>
        private void gv_MasterRowGetRelationCount(object sender, 
            DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventArgs e)
        {
            // Every master row has exactly one detail relation, the "Detail" level.
            e.RelationCount = 1;
        }
        #endregion
        
        #region 私有函式：gv_MasterRowGetRelationName
        /// <summary>
        /// 私有函式：gv_MasterRowGetRelationName
        /// </summary>
        private void gv_MasterRowGetRelationName(object sender, 
            DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs e)
        {
            // "Detail" must match the RelationName of the level node in InitializeComponent, so
            // that gvDetail is used as the template for the detail views.
            e.RelationName = "Detail";
        }
        #endregion
        
        #region 私有函式：gv_MasterRowExpanded
        /// <summary>
        /// 私有函式：gv_MasterRowExpanded
        /// </summary>
        private void gv_MasterRowExpanded(object sender, 
            DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e)
        {
            // Best-fits every view in gc.Views whose Name equals the detail pattern's name. This
            // sizes the detail columns to their newly loaded content.
            foreach (GridView view in gc.Views)
            {
                if (!view.Name.Equals(gvDetail.Name)) continue;
                view.BestFitColumns();
            }
        }
        #endregion
    }
}
