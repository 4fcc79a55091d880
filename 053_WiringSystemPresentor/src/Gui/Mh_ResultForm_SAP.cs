/*
 * Shows two grids in tabs: work conditions parsed from two pipe-delimited strings, and per-part
 * standard times from a part list. The constructor stores its inputs, then SetHomePage and
 * SetSTPage clear and rebuild the banded columns, and only then does setData build DataTables from
 * those columns, fill them and bind them. That order is required: setData copies its table schema
 * from the grid columns, so without the columns every row["..."] assignment would throw because
 * the column name would not exist.
 */
using DevExpress.Utils;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
// using WiringSystem.Presentor.Report_Library; (no file declares this namespace)
// using WiringSystem.Presentor.ShareLibrary; (no file declares this namespace)
// using static WiringSystem.Presentor.Gui.MHMemberShipFm; (no file declares this class)
// using static WiringSystem.Model.UserData; (no file declares this class)
// using WiringSystem.Presentor.SAP; (no file declares this namespace)
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace WiringSystem.Presentor.Gui
{
    public partial class Mh_ResultForm_SAP : DevExpress.XtraEditors.XtraForm
    {
        #region Initial
        /// <summary>
        /// Its PartList is read once in setData; a null list or PartList throws there.
        /// </summary>
        MH_Result_Main_Partlist mrmPartList;
        /// <summary>
        /// mrCrimp and mrAssy hold at least six '|'-separated fields, read by index in setData;
        /// null or empty means that row is skipped.
        /// </summary>
        string mrCrimp;
        string mrAssy;
        public Mh_ResultForm_SAP(string mCrimp, string mAssy, MH_Result_Main_Partlist mPartlist)
        {
            // InitializeComponent must come first because the Set*Page methods and setData use the
            // designer-created views.
            InitializeComponent();
            mrmPartList = mPartlist;
            mrCrimp = mCrimp;
            mrAssy = mAssy;
            SetHomePage();
            SetSTPage();
            setData();
        }
        void setData()
        {
            //////HOME/////////////////////////////////////////////////////////////////
            DataTable mtbl = new DataTable();

            // Each DataColumn copies the grid column's FieldName and ColumnType, so any field
            // added to SetHomePage's arrays gets a table column here without further changes.
            foreach (GridColumn mGridColumn in bandedGridViewHome.Columns)
            {
                DataColumn clmItem = new DataColumn(mGridColumn.FieldName);
                clmItem.DataType = mGridColumn.ColumnType;
                mtbl.Columns.Add(clmItem);
            }
            //data 넣어주기
            if (string.IsNullOrEmpty(mrCrimp) == false)
            {
                DataRow row;
                row = mtbl.NewRow();                
                // Fields map by position: 0 Subsidiary, 1 Name, 2 OfficeDay, 3 OfficeHour, 4
                // ChangeTime, 5 UserLevel. For example "A|B|5|8|2|3" gives Subsidiary A, Name B
                // and OfficeDay 5; fewer than six fields throws IndexOutOfRangeException, and
                // extra fields are ignored.
                string[] strArray = mrCrimp.Split('|');
                row["OfficeDay"] = strArray[2];
                row["OfficeHour"] = strArray[3];
                row["ChangeTime"] = strArray[4];
                row["UserLevel"] = strArray[5];
                row["Subsidiary"] = strArray[0];
                row["Name"] = strArray[1];
                row["isNew"] = "";
                // Category tells the two possible rows apart; it reuses the caption that SetSTPage
                // gives the CrimpTime column.
                row["Category"] = "가공";
                mtbl.Rows.Add(row);
            }
            // Parsed exactly like the crimp string, so the home table ends up with zero, one or
            // two rows.
            if (string.IsNullOrEmpty(mrAssy) == false)
            {
                DataRow row;
                row = mtbl.NewRow();
                string[] strArray = mrAssy.Split('|');
                row["OfficeDay"] = strArray[2];
                row["OfficeHour"] = strArray[3];
                row["ChangeTime"] = strArray[4];
                row["UserLevel"] = strArray[5];
                row["Subsidiary"] = strArray[0];
                row["Name"] = strArray[1];
                row["isNew"] = "";
                row["Category"] = "조립";
                mtbl.Rows.Add(row);
            }
            // BestFitColumns runs after binding so widths are measured against the actual row
            // contents.
            this.gridControlHome.DataSource = mtbl;
            (bandedGridViewHome as DevExpress.XtraGrid.Views.Grid.GridView).BestFitColumns();

            /////ST/////////////////////////////////////////////////////////////////
            mtbl = new DataTable();

            foreach (GridColumn mGridColumn in bandedGridViewST.Columns)
            {
                DataColumn clmItem = new DataColumn(mGridColumn.FieldName);
                clmItem.DataType = mGridColumn.ColumnType;
                mtbl.Columns.Add(clmItem);
            }

            // One grid row per part, in list order; an empty list leaves the table with columns
            // but no rows.
            foreach (MH_Result_Part mPart in mrmPartList.PartList)
            {
                DataRow row;
                row = mtbl.NewRow();

                row["Project"] = mPart.Project;
                row["Item"] = mPart.Item;
                row["PartNumber"] = mPart.PartNumber;
                row["CirCnt"] = mPart.CirCnt;
                row["CrimpTime"] = mPart.CrimpTime;
                row["Subtime"] = mPart.Subtime;
                row["WireHook"] = mPart.WireHook;
                row["WireAssy"] = mPart.WireAssy;
                row["WireClip"] = mPart.WireClip;
                row["WireAfter1"] = mPart.WireAfter1;
                row["WireGetClip"] = mPart.WireGetClip;
                row["WireCircuit"] = mPart.WireCircuit;
                row["WireAfter2"] = mPart.WireAfter2;
                row["WireVision"] = mPart.WireVision;
                row["CoverJoin"] = mPart.CoverJoin;
                row["WireStrt"] = mPart.WireStrt;
                row["WireWrap"] = mPart.WireWrap;
                row["Feeder"] = mPart.Feeder;

                // TotalAssy sums the thirteen assembly-step times but leaves out CrimpTime, which
                // TotalMH then adds. Example: Subtime 2, WireHook 3, all other steps 0 and
                // CrimpTime 5 give TotalAssy 5 and TotalMH 10.
                double totalAssy = mPart.Subtime + mPart.WireHook + mPart.WireAssy + mPart.WireClip + mPart.WireAfter1 + mPart.WireGetClip + mPart.WireCircuit + mPart.WireAfter2 + mPart.WireVision + mPart.CoverJoin + mPart.WireStrt + mPart.WireWrap + mPart.Feeder;
                row["TotalAssy"] = totalAssy;
                row["TotalMH"] = totalAssy + mPart.CrimpTime;

                mtbl.Rows.Add(row);
            }
            this.gridControlST.DataSource = mtbl;
            (bandedGridViewST as DevExpress.XtraGrid.Views.Grid.GridView).BestFitColumns();
        }
        #endregion

        #region Home_Code
        void SetHomePage()
        {
            // Columns are cleared before AddField so that only the fields listed below exist on
            // the view.
            bandedGridViewHome.Columns.Clear();
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandF1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand()
            {
                Caption = "작업조건"
            };
            SetGridBandHeader(gridBandF1, bandedGridViewHome);

            // HeaderColumns and FieldColumns are parallel: index i pairs a caption with a field
            // name. The loop count comes from FieldColumns, so a shorter header array would throw
            // and extra headers would be ignored.
            string[] HeaderColumns = { "근무일수", "근무시간", "교대수", "숙련도", "법인", "공장", "신규공장", "구분" };
            string[] FieldColumns = { "OfficeDay", "OfficeHour", "ChangeTime", "UserLevel", "Subsidiary", "Name", "isNew", "Category" };
            int nColumn = FieldColumns.Length;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumnF1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nColumn];
            for (int i = 0; i < nColumn; i++)
            {
                bandedGridColumnF1[i] = bandedGridViewHome.Columns.AddField(FieldColumns[i]);
                bandedGridColumnF1[i].OwnerBand = gridBandF1;
                bandedGridColumnF1[i].Caption = HeaderColumns[i];
                SetGridBandColumn(bandedGridColumnF1[i]);
            }
        }
        #endregion

        #region ST_Code

        /// <summary>
        /// Builds two bands on the standard-time view: an ITEM band with four identifying columns,
        /// and a time band with fourteen per-step columns plus the two totals. Every field name
        /// here must match a key that setData writes, since setData builds its table from exactly
        /// these columns.
        /// </summary>
        void SetSTPage()
        {
            bandedGridViewST.Columns.Clear();
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandF1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand()
            {
                Caption = "ITEM"
            };
            SetGridBandHeader(gridBandF1, bandedGridViewST);

            string[] HeaderColumns = { "차종", "그룹코드", "품번", "회로수" };
            string[] FieldColumns = { "Project", "Item", "PartNumber", "CirCnt" };
            int nColumn = FieldColumns.Length;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumnF1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nColumn];
            for (int i = 0; i < nColumn; i++)
            {
                bandedGridColumnF1[i] = bandedGridViewST.Columns.AddField(FieldColumns[i]);
                bandedGridColumnF1[i].OwnerBand = gridBandF1;
                bandedGridColumnF1[i].Caption = HeaderColumns[i];
                SetGridBandColumn(bandedGridColumnF1[i]);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandF2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand()
            {
                Caption = "표준시간(sec)"
            };
            SetGridBandHeader(gridBandF2, bandedGridViewST);

            // The "\n" inside captions forces line breaks, which show because the band columns use
            // WordWrap.Wrap.
            HeaderColumns = new string[] { "가공", "서브", "포선", "조립", "클립", "후취1", "클립\n검출", "회로\n검사", "후취2", "비젼/\n당김검사", "언더/어퍼\n커버체결", "구조\n검사", "포장", "피더", "조립소계", "공수합계" };
            FieldColumns = new string[] { "CrimpTime", "Subtime", "WireHook", "WireAssy", "WireClip", "WireAfter1", "WireGetClip", "WireCircuit", "WireAfter2", "WireVision", "CoverJoin", "WireStrt", "WireWrap", "Feeder", "TotalAssy", "TotalMH" };
            nColumn = FieldColumns.Length;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumnF2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[nColumn];
            for (int i = 0; i < nColumn; i++)
            {
                bandedGridColumnF2[i] = bandedGridViewST.Columns.AddField(FieldColumns[i]);
                bandedGridColumnF2[i].OwnerBand = gridBandF2;
                bandedGridColumnF2[i].Caption = HeaderColumns[i];
                SetGridBandColumn(bandedGridColumnF2[i]);
            }
        }
        #endregion
        #region Support Function
        /// <summary>
        /// Styles the band header and then adds the band to the given view; columns are attached
        /// afterwards through OwnerBand.
        /// </summary>
        void SetGridBandHeader(DevExpress.XtraGrid.Views.BandedGrid.GridBand band, DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Applies shared header styling and sets cell alignment from the field name alone, so the
        /// same helper serves both views.
        /// </summary>
        void SetGridBandColumn(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.EllipsisCharacter;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            // Merging is switched off per column, so the view-level AllowCellMerge on the
            // standard-time view merges no cells for these columns.
            column.OptionsColumn.AllowMerge = DefaultBoolean.False;
            switch (column.FieldName)
            {
                // Only these three identifier fields are centered. Every other column, including
                // all home-page columns, is right-aligned.
                case "Project":
                case "Item":
                case "PartNumber":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    break;
                default:
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    break;
            }
        }
        #endregion
    }
}
