/*
 * Shows a grid of distinct material names and hands the user's double-click choice back through
 * SelMat. The constructor builds the grid, then MaterialInfo fills it. In search mode the names
 * come from the MaterialCombi values of the passed CompressData list. Otherwise they come from the
 * Material field of library entries of type Wire. Empty and duplicate values are dropped. A
 * double-click copies the selected rows' first-column values into SelMat and sets DialogResult to
 * OK; SelCsa is only set to empty here.
 */
namespace CircuitDesignMain.Gui.Editor.Library.UI
{
    using CircuitDesignPackage.Data;
    using CircuitDesignPresentor.Helper.Library;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    // using NetDataPkg.LibBaseData.Compress; (no file declares this namespace)
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ui_material : XtraForm
    {
        private IContainer components = null;
        private GridControl GcControl;
        private GridView GvControl;
        private string selMat;
        private string selCsa;
        /// <summary>
        /// True takes names from CompressData and keeps a single selected value; false takes names
        /// from Wire library entries and comma-joins the selected values.
        /// </summary>
        private bool IsSearch;
        /// <summary>
        /// May be null; in search mode a null list binds an empty grid.
        /// </summary>
        private List<CompressData> _cds;

        public ui_material(List<CompressData> cds, bool isSearch)
        {
            this.InitializeComponent();
            // SelMat starts empty so the non-search branch of the double-click handler can tell
            // the first value from later ones.
            this.SelMat = string.Empty;
            this.SelCsa = string.Empty;
            this.IsSearch = isSearch;
            this._cds = cds;
            // Must run after InitializeComponent, because it binds data to GcControl and hooks the
            // MouseDown event of GvControl.
            this.MaterialInfo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void GvControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only presses with a click count of two or more act; single clicks are left to the
            // grid's own selection.
            if (e.Clicks >= 2)
            {
                // MultiSelect is on, so several rows may be visited, in the order GetSelectedRows
                // returns them.
                int[] selectedRows = this.GvControl.GetSelectedRows();
                foreach (int num in selectedRows)
                {
                    object rowCellValue = this.GvControl.GetRowCellValue(num, this.GvControl.Columns[0]);
                    if (rowCellValue != null)
                    {
                        if (this.IsSearch)
                        {
                            // Each row overwrites SelMat, so only the last row visited remains.
                            this.SelMat = rowCellValue.ToString();
                        }
                        else if (string.IsNullOrEmpty(this.SelMat))
                        {
                            this.SelMat = this.SelMat + rowCellValue;
                        }
                        else
                        {
                            // Values are comma-joined: selecting Cu then Al gives "Cu,Al". SelMat
                            // is not cleared, so a second double-click appends to the earlier
                            // result.
                            this.SelMat = this.SelMat + "," + rowCellValue;
                        }
                    }
                }
                // Set even when no row is selected; SelMat then stays as it was.
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Rows are read-only and multi-select is on, which the double-click handler relies on;
        /// texts and layout come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ui_material));
            this.GcControl = new GridControl();
            this.GvControl = new GridView();
            ((ISupportInitialize)this.GcControl).BeginInit();
            ((ISupportInitialize)this.GvControl).BeginInit();
            base.SuspendLayout();
            this.GcControl.Cursor = Cursors.Default;
            resources.ApplyResources(this.GcControl, "GcControl");
            this.GcControl.MainView = this.GvControl;
            this.GcControl.Name = "GcControl";
            this.GcControl.ViewCollection.AddRange(new BaseView[] { this.GvControl });
            this.GvControl.GridControl = this.GcControl;
            this.GvControl.Name = "GvControl";
            this.GvControl.OptionsBehavior.Editable = false;
            this.GvControl.OptionsFind.ShowClearButton = false;
            this.GvControl.OptionsFind.ShowCloseButton = false;
            this.GvControl.OptionsFind.ShowFindButton = false;
            this.GvControl.OptionsSelection.MultiSelect = true;
            this.GvControl.OptionsView.ShowGroupPanel = false;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.GcControl);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.Name = "ui_material";
            base.ShowIcon = false;
            ((ISupportInitialize)this.GcControl).EndInit();
            ((ISupportInitialize)this.GvControl).EndInit();
            base.ResumeLayout(false);
        }

        private void MaterialInfo()
        {
            Dictionary<string, LibraryInfo> dictionary;
            List<LibraryMaterial> list = new List<LibraryMaterial>();
            // Serves as a set of names already added, so list keeps only the first occurrence of
            // each name.
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
            if (!this.IsSearch)
            {
                dictionary = DBCommand.GetLibraryInfosByType("Wire");
                if (dictionary == null)
                {
                    // Returning here skips the binding and the MouseDown hook, so the grid stays
                    // empty and double-clicks do nothing.
                    return;
                }
                foreach (LibraryInfo info in dictionary.Values)
                {
                    // Entries with no EtcData or an empty Material are skipped.
                    if ((info == null) || ((info.EtcData == null) || string.IsNullOrEmpty(info.EtcData.Material)))
                    {
                        continue;
                    }
                    if (dictionary2.ContainsKey(info.EtcData.Material))
                    {
                        continue;
                    }
                    dictionary2.Add(info.EtcData.Material, info.EtcData.Material);
                    LibraryMaterial item = new LibraryMaterial {
                        Mat = info.EtcData.Material
                    };
                    list.Add(item);
                }
            }
            else
            {
                if (this._cds != null)
                {
                    foreach (CompressData data in this._cds)
                    {
                        if (string.IsNullOrEmpty(data.MaterialCombi))
                        {
                            continue;
                        }
                        if (dictionary2.ContainsKey(data.MaterialCombi))
                        {
                            continue;
                        }
                        dictionary2.Add(data.MaterialCombi, data.MaterialCombi);
                        LibraryMaterial item = new LibraryMaterial {
                            Mat = data.MaterialCombi
                        };
                        list.Add(item);
                    }
                }
            }
            this.GcControl.DataSource = list;
            this.GvControl.BestFitColumns();
            // MaterialInfo runs once, from the constructor, so the handler is attached once and
            // only after data is bound.
            this.GvControl.MouseDown += new MouseEventHandler(this.GvControl_MouseDown);
        }

        public string SelMat
        {
            get
            {
                return this.selMat;
            }
            set
            {
                this.selMat = value;
            }
        }

        public string SelCsa
        {
            get
            {
                return this.selCsa;
            }
            set
            {
                this.selCsa = value;
            }
        }
    }
}
