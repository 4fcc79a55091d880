using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Linq;

using WiringSystem.Model.Topology;
using WiringSystem.Model.Foundation;

using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MongoRepository;

// using WiringSystem.Foundation; (no file declares this namespace)
using WiringSystem.Presentor.Management;


namespace WiringSystem.Presentor.Gui
{
    public partial class ModifySegmentForm : XtraForm
    {
        readonly IHarnessDesign m_design;
        /// <summary>
        /// Loaded once in the constructor; supplies PartList to the option editor and
        /// TapeConfigSetName to LoadTapeLibrary.
        /// </summary>
        private Revision _Rev;
        /// <summary>
        /// Created in code rather than in the designer so its button, key-down and key-press
        /// handlers can be attached in gridviewColumnset.
        /// </summary>
        private RepositoryItemButtonEdit OptionTextEdit;

        public IList<SegmentProperty> segProperties;
        /// <summary>
        /// Designer sizes of the grid and form, captured before any resize; refreshFormSize always
        /// grows from these values, so changes never accumulate.
        /// </summary>
        int gcW, gcH, tfW, tfH;
        /// <summary>
        /// Set in Option_KeyDown and read in Option_KeyPress, which fires after it for the same
        /// key; true when Control is not held.
        /// </summary>
        bool TF_Key;

        public ModifySegmentForm(IHarnessDesign design, IEnumerable<SegmentProperty> segmentList)
        {
            InitializeComponent();

            // Must run before SetGrid and refreshFormSize change the sizes.
            gcW = gridControl.Size.Width;
            gcH = gridControl.Size.Height;
            tfW = this.Size.Width;
            tfH = this.Size.Height;

            m_design = design;
            _Rev = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(m_design.ParentRevisionId);

            SetGrid(segmentList);

            refreshFormSize();

            LoadTapeLibrary();
            // Marks the focused row as modified.
            gridView.SetFocusedRowModified();
        }


        void SetGrid(IEnumerable<SegmentProperty> segmentList)
        {
            // Clears the old columns so binding the new DataTable regenerates one column per
            // field.
            gridView.Columns.Clear();
            DataTable dataResult = new DataTable(); 
            dataResult.Columns.Add("Length");
            dataResult.Columns.Add("Tape");
            dataResult.Columns.Add("Method");
            dataResult.Columns.Add("Option");
            dataResult.Columns.Add("Dia+");

            foreach (SegmentProperty seg in segmentList)
            {
                DataRow dr = dataResult.NewRow();
                // Each row stores the display value of each property; getGrid rebuilds the objects
                // from these same column names.
                dr["Length"] = seg.VirtualLength.Value.Component;
                dr["Tape"] = seg.TappingMaterial.Name;
                dr["Method"] = seg.TappingMethod.Name;
                dr["Option"] = seg.OptionExpression.Content;
                dr["Dia+"] = seg.AdditionalWidth.Value.Component;
                dataResult.Rows.Add(dr);
            }

            gridControl.DataSource = dataResult;
            // Runs after binding because the columns it configures only exist once DataSource is
            // set.
            gridviewColumnset();
        }

        void gridviewColumnset()
        {
            OptionTextEdit = new RepositoryItemButtonEdit();
            OptionTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(lengthOptionButtonClick);
            OptionTextEdit.KeyDown += new KeyEventHandler(Option_KeyDown);
            OptionTextEdit.KeyPress += new KeyPressEventHandler(Option_KeyPress);

            foreach (var column in gridView.Columns)
            {
                GridColumn co = column as GridColumn;
                co.AppearanceHeader.Options.UseTextOptions = true;
                co.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                co.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

                // Columns are matched by FieldName, so renaming a DataTable column in SetGrid
                // leaves that column with no editor or width.
                switch (co.FieldName)
                {
                    case "Length":
                        co.ColumnEdit = LengthTextEdit;
                        co.Width = 80; break;
                    case "Tape":
                        co.ColumnEdit = TapeCombobox;
                        co.Width = 50; break;
                    case "Method":
                        co.ColumnEdit = MethodCombobox;
                        co.Width = 50; break;
                    case "Option":
                        co.ColumnEdit = OptionTextEdit;
                        co.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        co.Width = 100; break;
                    case "Dia+":
                        co.ColumnEdit = AddWidthTextEdit;
                        co.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        co.Width = 50; break;
                }
            }
            
        }

        void LoadTapeLibrary()
        {
            List<string> tapeTypeList = new List<string>();

            // Takes the first tape manager whose name equals the revision's TapeConfigSetName.
            var tapeConfig = HarnessAppSettings.BomManagerDB.Items<MFGTapeManager>(t => t.name.Equals(_Rev.TapeConfigSetName)).FirstOrDefault();

            // With no match, a message is shown and the tape combo box stays empty.
            if (tapeConfig == null) { XtraMessageBox.Show("Tape Config list를 찾을 수 없습니다. - " + _Rev.TapeConfigSetName); return; }

            foreach (KeyValuePair<string, string> seg in tapeConfig.segmentTapeList)
            {
                // Several segment keys can map to the same tape, so duplicates are skipped before
                // the sorted list fills the combo box.
                if (!tapeTypeList.Contains(seg.Value)) tapeTypeList.Add(seg.Value);
            }
            tapeTypeList.Sort();

            TapeCombobox.Items.AddRange(tapeTypeList);
        }
        #region [GridControl Button]

        private void m_btnAddRow_Click(object sender, EventArgs e)
        {
            AddRow();
            refreshFormSize();
        }

        private void m_btnDeleteRow_Click(object sender, EventArgs e)
        {
            RemoveRow();
            refreshFormSize();
        }
        
        private void AddRow()
        {
            ColumnView view = gridControl.FocusedView as ColumnView;
            // Appends a row to the bound view; MoveLast then focuses it so typing goes into the
            // new row.
            view.AddNewRow();
            gridView.MoveLast();
        }

        private void RemoveRow()
        {
            gridView.DeleteRow(gridView.FocusedRowHandle);
        }
        #endregion

        #region [Event]
        void lengthOptionButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Adds the form, grid and editor offsets plus the editor's width and height, so the
            // option editor opens at the editor's bottom-right corner.
            int positionX = this.Location.X + gridControl.Location.X + (sender as ButtonEdit).Location.X + (sender as ButtonEdit).Width;
            int positionY = this.Location.Y + gridControl.Location.Y + (sender as ButtonEdit).Location.Y + (sender as ButtonEdit).Height;
            Point p = new Point(positionX, positionY);

            // Opens with empty text, unlike Option_KeyPress, which passes the cell's current text.
            FrmOptionEditor f = new FrmOptionEditor(_Rev.PartList, "", p);
            f.ShowDialog();

            if (f.DialogResult == DialogResult.OK)
            {
                // The chosen option is written through the view into the focused row, so getGrid
                // sees it.
                gridView.SetRowCellValue(gridView.FocusedRowHandle, "Option", f._ValidOption);
            }
        }

        void Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { simpleButton_OK.PerformClick(); e.SuppressKeyPress = true; }
            // Escape disposes the form without setting a DialogResult.
            if (e.KeyCode == Keys.Escape) Dispose();

            TF_Key = ModifierKeys != Keys.Control;
        }

        void Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any character typed without Control opens the option editor instead of going into
            // the cell, so options are entered through FrmOptionEditor; Control combinations pass
            // through.
            if (TF_Key)
            {
                ButtonEdit textEdit = sender as ButtonEdit;
                e.Handled = true;

                Point p = new Point(textEdit.Right, textEdit.Bottom);
                // Converts the editor's bottom-right corner from form coordinates to screen
                // coordinates for the popup.
                Point pp = PointToScreen(p);

                FrmOptionEditor f = new FrmOptionEditor(_Rev.PartList, textEdit.Text, pp);
                f.ShowDialog();

                if (f.DialogResult == DialogResult.OK)
                {
                    textEdit.Text = f._ValidOption;
                    // Puts the caret at the end of the accepted option.
                    textEdit.SelectionStart = textEdit.Text.Length;
                }
            }
            else
                e.Handled = false;
        }

        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            segmentAdd();
        }
        #endregion

        #region [Function]
        IList<SegmentProperty> getGrid(DataTable dataTable)
        {
            var segProperties = new List<SegmentProperty>();

            foreach (var t in dataTable.Rows)
            {
                var r = t as DataRow;
                // Rows with an empty Length are skipped, so blank new rows produce no segment.
                if (r["Length"].ToString() != "")
                {
                    string str = string.IsNullOrEmpty(r["Dia+"].ToString()) ? "0" : r["Dia+"].ToString();
                    segProperties.Add(new SegmentProperty()
                    {
                        VirtualLength = new HarnessLength(new NumericalValue(Convert.ToDouble(r["Length"].ToString()))),
                        TappingMaterial = new Material(r["Tape"].ToString()),
                        TappingMethod = new Method(r["Method"].ToString()),
                        OptionExpression = { Content = r["Option"].ToString() },
                        AdditionalWidth = new HarnessLength(new NumericalValue(Convert.ToDouble(str))),
                    });
                }
            }
            return segProperties;
        }

        void segmentAdd()
        {
            // Reset first, so if dataTable is null or a check fails, this field holds an empty or
            // partly validated list rather than a previous result.
            segProperties = new List<SegmentProperty>();

            // Commits the cell being edited and the current row into the DataTable; without this
            // the last typed value would be missed.
            gridView.PostEditor();
            gridView.UpdateCurrentRow();
            DataTable dataTable = gridControl.DataSource as DataTable;

            if (dataTable == null) return;
            segProperties = getGrid(dataTable);
            
            // At least one row with a length is required.
            if (segProperties.Count == 0)
            {
                XtraMessageBox.Show(" 경로 길이를 입력하세요.");
                return;
            }

            bool optNull = false;

            foreach (SegmentProperty s in segProperties)
            {
                if (string.IsNullOrEmpty(s.OptionExpression.Content)) optNull = true;

                bool isTapeNull = string.IsNullOrEmpty(s.TappingMaterial.Name);
                bool isMethodNull = string.IsNullOrEmpty(s.TappingMethod.Name);

                // Tape and method must be both filled or both empty; e.g. tape "X" with no method
                // shows the method message and stops at this first mismatch.
                if (isTapeNull.Equals(isMethodNull)) continue;

                if(isTapeNull) XtraMessageBox.Show("테이프 재질을 입력하세요");
                if(isMethodNull) XtraMessageBox.Show("테이핑 방법을 입력하세요");
                return;
            }

            // A single segment may have no option, but when there are two or more, every one needs
            // an option expression.
            if (segProperties.Count >= 2 & optNull)
            {
                XtraMessageBox.Show(" 다중옵션 경로 - 옵션을 입력하세요.");
                return;
            }
            // Setting DialogResult closes the modal form; the caller then reads segProperties.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
                
        //key
        void form_KeyDown(object sender, KeyEventArgs e)
        {
            // Wired to the buttons, grid, editors and form, so Return anywhere submits via OK and
            // Escape disposes the form.
            if (e.KeyCode == Keys.Return) simpleButton_OK.PerformClick();
            if (e.KeyCode == Keys.Escape) Dispose();
        }

        private void refreshFormSize()
        {
            int rowCount = gridView.RowCount;
            // The base grid height fits two rows; each further row adds 18 pixels, matching the
            // view's RowHeight. For example, 5 rows gives rowValue 3, so the grid and form grow by
            // 54.
            int rowValue = (rowCount < 2) ? 0 : rowCount - 2;

            gridControl.Size = new Size(gcW, gcH + (18 * (rowValue)));
            this.Size = new Size(tfW, tfH + (18 * (rowValue)));
        }
        #endregion
    }
}
