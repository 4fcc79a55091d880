/*
 * Lets the user enter standard times per process for a list of assemblies and returns them as new
 * records. The constructor builds a banded grid: one band of read-only item columns and one band
 * of 13 editable numeric columns whose field names are the strings "16" to "28". A DataTable is
 * built from those grid columns and gets one row per input record, with only the item fields
 * filled. The button handler reads every row back, turns each process cell into a double under the
 * same string key, stores the list in _stTime and sets DialogResult to OK, so callers should read
 * _stTime only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace WiringSystem.Presentor.Gui
{
    public partial class Mh_EditStimeForm : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Input records; only Project, Item and PartNumber are copied into the grid.
        /// </summary>
        IList<MH_Result_Assy> _resultAssy;


        /// <summary>
        /// Stays null until the button is clicked; each click replaces it with a fresh list built
        /// from the grid rows.
        /// </summary>
        public List<MH_Result_Assy> _stTime;

        public Mh_EditStimeForm(IList<MH_Result_Assy> resultMH)
        {
            InitializeComponent();
            this._resultAssy = resultMH;

            setColumnResultPage();
        }

        /// <summary>
        /// Grid columns must be created before the DataTable, because the table's columns are
        /// copied from them and the field names become the DataRow keys used here and in the click
        /// handler.
        /// </summary>
        private void setColumnResultPage()
        {
            GridBand band1 = new GridBand();
            string[] columnName = { "" };
            BandedGridColumn[] columns = new BandedGridColumn[0];

            bandedGridView.Columns.Clear();


            band1 = new GridBand()
            {
                Caption = "ITEM",
            };
            setGridBandHeader(band1, bandedGridView);

            columnName = new string[] { "Project", "Item", "PartNumber" };

            var AllCols = columnName.Length;
            columns = new BandedGridColumn[AllCols];

            for (int i = 0; i < AllCols; i++)
            {
                columns[i] = bandedGridView.Columns.AddField(columnName[i]);
                columns[i].Caption = columnName[i];
                columns[i].OwnerBand = band1;
                setGridBandColumn(columns[i]);
            }

            //   --------- HEADER 2번짼거(공정별 MH)
            band1 = new GridBand()
            {
                Caption = "표준시간(sec)",
            };
            setGridBandHeader(band1, bandedGridView);

            // Field names count up from 16, so the first caption is bound to "16" and the
            // thirteenth to "28"; the click handler's 16..28 loop depends on this numbering.
            int cameColumn = 16;
            columnName = new string[] { "서브", "포선", "조립", "클립", "후취1", "클립\n검출", "회로\n검사", "후취2", "비젼/\n당김검사", "언더/어퍼\n커버체결", "구조\n검사", "포장", "피더" };

            AllCols = columnName.Length;
            columns = new BandedGridColumn[AllCols];

            for (int i = 0; i < AllCols; i++)
            {
                columns[i] = bandedGridView.Columns.AddField(cameColumn.ToString());
                columns[i].Caption = columnName[i];
                columns[i].OwnerBand = band1;
                setGridBandColumn(columns[i]);
                cameColumn++;
            }




            // Every grid column gives one DataTable column with the same name, so the item cells
            // bind by name and the process cells start out as DBNull.
            DataTable gridViewDataTable = new DataTable();
            // 1. 컬럼셋팅

            foreach (object oItem in bandedGridView.Columns)
            {
                GridColumn bandedGridColumn = oItem as GridColumn;

                DataColumn dataColumn = new DataColumn(bandedGridColumn.FieldName);
                dataColumn.DataType = bandedGridColumn.ColumnType;
                gridViewDataTable.Columns.Add(dataColumn);
            }

            // 2. 데이터 셋팅 
            foreach (MH_Result_Assy oLine in _resultAssy)
            {

                DataRow dataRow = gridViewDataTable.NewRow();
                dataRow["Project"] = oLine.Project;
                dataRow["Item"] = oLine.Item;
                dataRow["PartNumber"] = oLine.PartNumber;

                gridViewDataTable.Rows.Add(dataRow);
            }
            this.gridControl.DataSource = gridViewDataTable;
            bandedGridView.BestFitColumns();




        }

        /// <summary>
        /// Each band is added to the view before any column gets it as OwnerBand.
        /// </summary>
        private void setGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// The three item fields are centred and not editable; every other field is right-aligned
        /// and edited through riTextEdit, whose numeric "n2" mask limits input to numbers with two
        /// decimals.
        /// </summary>
        private void setGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            switch (column.FieldName)
            {
                case "Project":
                case "Item":
                case "PartNumber":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                default:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.ColumnEdit = riTextEdit;
                    break;
            }


        }

        private void SetStTime_Click(object sender, EventArgs e)
        {

            // A new list each time, so a second click does not append to the first result.
            this._stTime = new List<MH_Result_Assy>();


            var dt = this.gridControl.DataSource as DataTable;
            foreach (var items in dt.Rows)
            {
                var item = items as DataRow;

                MH_Result_Assy line = new MH_Result_Assy();



                line.Project = item["Project"].ToString();
                line.Item = item["Item"].ToString();
                line.PartNumber = item["PartNumber"].ToString();

                // Keys "16" to "28" match the 13 process columns; for example, a cell left empty
                // under "20" is added as 0.0.
                for (int i = 16; i < 29; i++)
                {
                    // Empty cells, which are DBNull and become "", count as zero; the numeric mask
                    // of the process columns lets only numbers in.
                    string check = string.IsNullOrEmpty(item[i.ToString()].ToString()) == true ? "0" : item[i.ToString()].ToString();
                    line.MH_Result.Add(i.ToString(), Convert.ToDouble(check));

                }
                this._stTime.Add(line);


            }

            // When the form is shown with ShowDialog, setting DialogResult closes it and returns
            // OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
