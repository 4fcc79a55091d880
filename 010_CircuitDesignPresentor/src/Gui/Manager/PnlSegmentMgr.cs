/*
 * Lists the WhtBundle entities of Type -6999 from each live design of the active project in a
 * grid, and records the lengths the user edits. The constructor calls SetGrid, which builds a
 * DataTable through GetDataTable, binds it, hooks the view events and then sets the column
 * attributes. Clicking a row or moving the focus passes that row's design id and entity id to the
 * application to show its linked data. Each edit of a Length cell stores the new value in
 * UptSegMap under the entity id and replaces any earlier entry for that id.
 */
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using System.Collections.Concurrent;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using AccessConfigService;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
//20150104, Segment Length 수정하는 부분 추가됨.
namespace CircuitDesignPresentor.Gui.Manager
{
    public partial class PnlSegmentMgr : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Source of the active design, the live designs, the output text and the link display.
        /// </summary>
        IApp _app;

        public PnlSegmentMgr(IApp app)
        {
            InitializeComponent();
            _app = app;

            // Created before SetGrid, so the map exists even when SetGrid returns early with no
            // active design.
            UptSegMap = new Dictionary<string, UptSegInfo>();
            SetGrid();
        }

        void SetGrid()
        {
            DataTable table = GetDataTable();
            // Null only when there is no active design; the grid then stays unbound and no event
            // handlers are attached.
            if (table == null)
            {
                _app.AppendOutputTxt(LocalizationPackage.MenuStrings.NoDesignObject);
                return;
            }

            gcSegment.DataSource = table;

            gvSegment.MouseDown += new MouseEventHandler(gvSegment_MouseDown);
            gvSegment.FocusedRowChanged += new FocusedRowChangedEventHandler(gvSegment_FocusedRowChanged);
            gvSegment.CellValueChanged += new CellValueChangedEventHandler(gvSegment_CellValueChanged);

            gvSegment.CustomRowCellEdit += new CustomRowCellEditEventHandler(gvSegment_CustomRowCellEdit);

            SetAttributeGrid();
        }

        #region GetData
        DataTable GetDataTable()
        {
            if (_app.ActiveDesign == null) return null;
            string proId = _app.ActiveDesign.Project.Id;

            ProjectDB proDb = NetObjGetter.FindOneDocument<ProjectDB>(NetDataPkg.Tables.ProjectDB, proId, AccessConfiguration.ActiveModule);
            // Designs are fetched for every id in the project's DesignIds, but only those also in
            // LiveDesigns are listed.
            Dictionary<string, DesignDB> designDbs = NetObjGetter.FindDocuments<DesignDB>(NetDataPkg.Tables.DesignDB, proDb.DesignIds.Keys, AccessConfiguration.ActiveModule);

            // The counter runs across all designs, so numbering is continuous: if the first design
            // yields 3 bundles (0001 to 0003), the next one starts at 0004.
            int count = 1;
            DataTable table = new DataTable();

            table.Columns.Add("DesignId", typeof(string));
            table.Columns.Add("Id", typeof(string));
            table.Columns.Add(Col.No, typeof(string));
            // Typed int, so edits in this column arrive as ints or as DBNull.
            table.Columns.Add(Col.Length, typeof(int));

            foreach (KeyValuePair<string, DesignDB> kvUnit in designDbs)
            {
                DesignDB dDB = kvUnit.Value;
                string designId = dDB.Id;

                if (!_app.LiveDesigns.ContainsKey(designId)) continue;

                ICircuitDesign design = _app.LiveDesigns[designId];
                Dictionary<string, ICircuitEntity>.ValueCollection icEntities = design.CDocument.EntityMgr.Entities.Values;
                foreach (ICircuitEntity icEntity in icEntities)
                {
                    WhtBundle sEntity = icEntity as WhtBundle;
                    if (sEntity == null) continue;

                    // The same Type value is passed to ShowLinkData.
                    if (sEntity.Type != -6999) continue;
                    // Pads to four digits: 7 gives "0007", and 12345 stays "12345" because PadLeft
                    // never truncates.
                    string no = count.ToString().PadLeft(4, '0');
                    table.Rows.Add(designId, sEntity.Id, no, sEntity.Length);
                    count++;
                }
            }
            return table;
        }

        void SetAttributeGrid()
        {
            // Views[0] is gvSegment, the grid's only view.
            foreach (GridColumn column in (gcSegment.Views[0] as GridView).Columns)
            {
                // Hidden but kept in the view, so the handlers can read them by field name.
                if (column.FieldName == "DesignId" || column.FieldName == "Id")
                    column.Visible = false;
                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;

                // No is made read-only, while Length stays editable.
                if (column.FieldName == Col.No)
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                }

            }
        }

        #endregion

        #region ViewEvent
        /// <summary>
        /// Any mouse press inside a row shows its data, not only a double-click.
        /// </summary>
        void gvSegment_MouseDown(object sender, MouseEventArgs e)
        {
            GridView gridView = sender as GridView;
            GridHitInfo hitInfo = gridView.CalcHitInfo(e.X, e.Y);
            if (!hitInfo.InRow) return;

            ShowObjectData(hitInfo.RowHandle);
        }

        void gvSegment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Keyboard navigation also shows data; a click that moves the focus triggers both
            // handlers, so ShowObjectData can run twice.
            ShowObjectData(gvSegment.FocusedRowHandle);
        }

        void ShowObjectData(int rowHandle)
        {
            object id = gvSegment.GetRowCellValue(rowHandle, "Id");
            object designId = gvSegment.GetRowCellValue(rowHandle, "DesignId");

            // Row handles with no row return null and are skipped.
            if (designId == null || id == null) return;

            _app.ShowLinkData(designId.ToString(), new List<string>() { id.ToString() },
                -6999, false, false, false);


            
        }

        void gvSegment_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            ColumnView view = (ColumnView)sender;

            // Checks the focused column rather than the changed one; edits to other columns are
            // ignored.
            if (view.FocusedColumn.FieldName == Col.Length)
            {
                object id = view.GetFocusedRowCellValue("Id");
                object length = view.GetFocusedRowCellValue(Col.Length);

                // A cleared cell gives DBNull and is skipped, so any earlier entry for that id
                // stays.
                if (id == null || length == null || length == DBNull.Value) return;

                string sID = id.ToString();
                int iLength= Convert.ToInt32(length);


                UptSegInfo uptCable = new UptSegInfo()
                {
                     Length     =   iLength
                };

                // A later edit replaces the entry: editing 100 and then 120 leaves 120 in the map.
                if (UptSegMap.ContainsKey(sID)) UptSegMap[sID] = uptCable; else UptSegMap.Add(sID, uptCable);


            }

        }
        /// <summary>
        /// Stores the cell's current length when the Length editor opens, under the same key, so
        /// the map holds an entry even before the value changes.
        /// </summary>
        private void gvSegment_ShownEditor(object sender, EventArgs e)
        {
            ColumnView view = (ColumnView)sender;

            if (view.FocusedColumn.FieldName == Col.Length)
            {
                object id = view.GetFocusedRowCellValue    ("Id");
                object length = view.GetFocusedRowCellValue(Col.Length);

                if (id == null) return;

                string sID = id.ToString();
                int iLength = Convert.ToInt32(length);


                UptSegInfo uptCable = new UptSegInfo()
                {
                    Length = iLength,
                };

                if (UptSegMap.ContainsKey(sID)) UptSegMap[sID] = uptCable; else UptSegMap.Add(sID, uptCable);

            }
        }

        void gvSegment_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            
        }
        #endregion


        /// <summary>
        /// Keyed by entity Id, so there is at most one pending length per segment.
        /// </summary>
        public Dictionary<string, UptSegInfo> UptSegMap { get; set; }

        
    }
}
