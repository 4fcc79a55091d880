/*
 * Lets the user pick one library entry from several candidate ids. The caller builds it with a
 * design and the candidate id map, then calls CanShow, which filters the cached device or
 * connector library table down to those ids, binds the result to the grid and hides all but five
 * columns. The form should be shown only when CanShow returns true. Pressing OK or double-clicking
 * a row stores that row's first column in SelectedLibraryId and closes the form, while Cancel
 * closes it without setting the field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Localization;
using LocalizationPackage;

namespace CircuitDesignPresentor.Gui.Etc
{
    public partial class FrmLibrarySelector : XtraForm
    {
        /// <summary>
        /// Stays null until OK or a double-click picks a row, so callers read it after the form
        /// closes.
        /// </summary>
        public string SelectedLibraryId;
        private MenuLocalizer _lcz;
        private ICircuitDesign _dgn;
        /// <summary>
        /// Only the keys are used, as primary-key values looked up in the cached table; the values
        /// are never read here.
        /// </summary>
        private Dictionary<string, string> _libraryIds;
        private DataTable _dataTable;

        /// <summary>
        /// Zero-based column positions in the device library table, compared against AbsoluteIndex
        /// in SetGridColumnOptions.
        /// </summary>
        public class DevColumns
        {
            public const int Id = 0;
            public const int SerialNumber = 1;
            public const int Series = 2;
            public const int Manufacturer = 3;
            public const int CustomerNumber = 4;
            public const int Subtype = 5;
            public const int Description = 6;
            public const int Rev = 7;
        }

        /// <summary>
        /// Zero-based column positions in the connector library table, used the same way as
        /// DevColumns.
        /// </summary>
        public class ConnColumns
        {
            public const int Id = 0;
            public const int Obsolete = 1;
            public const int SerialNumber = 2;
            public const int Series = 3;
            public const int Location = 4;
            public const int Manufacturer = 5;
            public const int CustomerNumber = 6;
            public const int CavityCount = 7;
            public const int Description = 8;
            public const int Rev = 9;
            public const int SubType = 10;
            public const int ETC = 11;
        }

        public FrmLibrarySelector(ICircuitDesign dgn, Dictionary<string, string> libraryIds)
        {
            InitializeComponent();

            _dgn = dgn;
            _libraryIds = libraryIds;
            // The localizer comes from the design's App, so dgn must not be null.
            _lcz = _dgn.App.Localizer;

            Init();
        }

        /// <summary>
        /// Returns false when there are fewer than two candidate ids (nothing to choose), when type
        /// is neither library kind, or when the cache returns no table.
        /// </summary>
        public bool CanShow(string name, EntityType type)
        {
            if (_libraryIds.Count < 2)
                return false;

            this.label1.Text = _lcz.GetCaption(MenuStrings.SelectLibraryMsg) + " : " + name;
                
            DataTable dt = null;
            if (type == EntityType.ET_DEVICE_LIB)
            {
                dt = MemCachedPartLib.LstDt((int)EntityType.ET_DEVICE_LIB);
            }
            else if (type == EntityType.ET_CONNECTOR_LIB)
            {
                dt = MemCachedPartLib.LstDt((int)EntityType.ET_CONNECTOR_LIB);
            }

            if (dt == null)
            {
                return false;
            }

            // Clone copies only the schema, so the table ends up holding just the matching ids.
            // For example, ids {A, B, Z} with Z absent from the cache give two rows.
            _dataTable = dt.Clone();

            foreach (var libId in _libraryIds.Keys)
            {
                // Looks up the row by the table's primary key; ids that are not found are skipped
                // without notice.
                DataRow dr = dt.Rows.Find(libId);

                if (dr != null)
                    _dataTable.ImportRow(dr);
            }

            if (_dataTable != null)
                this.Gc_LibrarySelection.DataSource = _dataTable;

            // Runs after DataSource is assigned so that the grid columns generated from the table
            // exist and can be configured.
            SetGridColumnOptions(type);

            return true;
        }

        private void Init()
        {
            _dataTable = new DataTable();
            this.Gv_LibrarySelection.RowCellStyle += Gv_LibrarySelection_RowCellStyle;
        }

        private void SetGridColumnOptions(EntityType type)
        {
            // A value of -1 matches no AbsoluteIndex, so an unrecognised type hides every column.
            int no = -1;
            int customerNo = -1;
            int serise = -1;
            int manufacture = -1;
            int desc = -1;

            if (type == EntityType.ET_DEVICE_LIB)
            {
                serise = DevColumns.Series;
                manufacture = DevColumns.Manufacturer;
                customerNo = DevColumns.CustomerNumber;
                // desc holds the SerialNumber position and no holds the Rev position, so the
                // Description column stays hidden.
                desc = DevColumns.SerialNumber;
                no = DevColumns.Rev;
            }
            else if (type == EntityType.ET_CONNECTOR_LIB)
            {
                serise = ConnColumns.Series;
                manufacture = ConnColumns.Manufacturer;
                customerNo = ConnColumns.CustomerNumber;
                desc = ConnColumns.SerialNumber;
                no = ConnColumns.Rev;
            }

            foreach (var column in Gv_LibrarySelection.Columns)
            {
                GridColumn col = column as GridColumn;

                // For a device table this keeps columns 1, 2, 3, 4 and 7, and hides Id, Subtype
                // and Description.
                if (col.AbsoluteIndex == serise || col.AbsoluteIndex == manufacture || 
                    col.AbsoluteIndex == customerNo || col.AbsoluteIndex == desc || col.AbsoluteIndex == no)
                {
                    col.AppearanceHeader.Options.UseTextOptions = true;
                    col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                    col.OptionsColumn.ReadOnly = true;
                    col.AppearanceCell.Options.UseTextOptions = true;
                    col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                }
                else
                    col.Visible = false;
            }

            Gv_LibrarySelection.BestFitColumns();
        }

        private void Gv_LibrarySelection_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // With no row selected the click does nothing and the form stays open.
            int[] rows = Gv_LibrarySelection.GetSelectedRows();
            if (rows.Length == 0)
                return;
            SelectedLibraryId = Gv_LibrarySelection.GetDataRow(rows.First())[0].ToString();
            Close();
        }

        /// <summary>
        /// Same selection logic as btn_Ok_Click, reached by double-clicking a row.
        /// </summary>
        private void Gv_LibrarySelection_DoubleClick(object sender, EventArgs e)
        {
            int[] rows = Gv_LibrarySelection.GetSelectedRows();
            if (rows.Length == 0)
                return;
            SelectedLibraryId = Gv_LibrarySelection.GetDataRow(rows.First())[0].ToString();
            Close();
        }
    }
}
