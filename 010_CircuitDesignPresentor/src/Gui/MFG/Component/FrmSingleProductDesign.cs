/*
 * Builds a tabbed viewer for the active circuit design and saves each view as a drawing file. The
 * constructor runs InitCADData, which adds one tab holding a full copy of the design and one tab
 * per single harness, where each harness is a copy with every other segment deleted. Each copy
 * gets BOM tables drawn beside its title block and is stored in _designMap under its tab caption.
 * Selecting a tab looks up that caption and refills the two BOM grids from the matching design.
 * Design Save writes every mapped design to a DXF file named after its caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using ZenbeNex;
using System.Reflection;
using ZenbeNex.Controller;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Controller;
using DevExpress.XtraSpreadsheet.Utils;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPackage.Report;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmSingleProductDesign : Form
    {
        /// <summary>
        /// Set once in the constructor; its ActiveDesign is the source that every tab's design is
        /// copied from.
        /// </summary>
        private IApp _app;
        /// <summary>
        /// Segment layer of the original active design, not of a copy. It is assigned in
        /// InitCADData before GetDelSegFigures reads it, so that order must be kept.
        /// </summary>
        private ILayer _segLyr;
        /// <summary>
        /// Keys are tab captions, "All Harness" and "Harness Part" plus a counter. They stay unique
        /// because the counter only grows, which Dictionary.Add requires.
        /// </summary>
        private Dictionary<string, ICircuitDesign> _designMap = new Dictionary<string, ICircuitDesign>();

        public FrmSingleProductDesign(IApp app)
        { 
            // InitializeComponent must come first because InitCADData adds pages to
            // xtraTabControl.
            InitializeComponent();

            _app = app;

            InitCADData();
            // The grids start out showing the active design itself rather than any of the copies.
            InitGridData(_app.ActiveDesign);

            // The handler is attached after the tabs are built, so adding pages during
            // construction never triggers a grid refresh.
            xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl_SelectedPageChanged);
            this.Shown += new EventHandler(FrmSingleProductDesign_Shown);

            nb_bomSave.Visible = false;
            navButton_TEST.Visible = false;

        }

        /// <summary>
        /// Runs once the maximized window is on screen, so each tab's zoom fits its final size
        /// instead of the designer size.
        /// </summary>
        private void FrmSingleProductDesign_Shown(object sender, EventArgs e)
        {
            ZoomDocument();
        }

        /// <summary>
        /// A tab with no map entry leaves the grids unchanged. Selecting "Harness Part2" refills
        /// both grids from the copy that has the other harnesses' segments removed.
        /// </summary>
        private void xtraTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            var tab = xtraTabControl.SelectedTabPage;

            if (!_designMap.ContainsKey(tab.Text))
                return;

            var design = _designMap[tab.Text];
            var presentor = _designMap[tab.Text].Presentor as CadControl;

            InitGridData(design);
        }

        /// <summary>
        /// Only pages whose first child is a CadControl are zoomed and redrawn; any other page is
        /// skipped.
        /// </summary>
        private void ZoomDocument()
        {
            foreach (DevExpress.XtraTab.XtraTabPage page in xtraTabControl.TabPages)
            {
                if (page.Controls == null)
                    continue;

                if (page.Controls.Count == 0)
                    continue;

                var presentor = page.Controls[0] as CadControl;

                if (presentor == null)
                    continue;

                presentor.ZoomDocumentArea();
                presentor.RenderAll(true);
            }
        }

        /// <summary>
        /// Clearing DataSource first makes the grid rebuild its columns for the new list. Hiding
        /// "Id" relies on the BOM item type exposing an Id property.
        /// </summary>
        private void InitGridData(ICircuitDesign design)
        {
            // BOM
            var bomList = MFGHelper.GetMfgBom(design);

            gc_matBom.DataSource = null;
            gc_matBom.DataSource = bomList;
            gv_matBom.Columns["Id"].Visible = false;
            gv_matBom.BestFitColumns();

            var wireBomList = MFGHelper.GetMfgWireBom(design);

            gc_wireBom.DataSource = null;
            gc_wireBom.DataSource = wireBomList;
            gv_wireBom.BestFitColumns();
        }

        /// <summary>
        /// The tab-building loop skips a harness in four cases: it has no wires and no connectors,
        /// none of its wires has a non-empty MFG length, it would delete no segment, or deletion
        /// leaves the segment layer empty.
        /// </summary>
        private void InitCADData()
        {
            var design = _app.ActiveDesign;

            _segLyr = AppHelper.GetLayer(design, MfgLayerCategory.SegmentLayer);

            var singleHarnessDataList = MFGHelper.GetSingleHarnessData(_app.ActiveDesign);
            List<string> CadSegids = new List<string>();
            List<string> cadAllSegids = new List<string>();
            int i = 0;

            // Collects each distinct segment name once, and GetDelSegFigures compares against this
            // list.
            foreach (var fig in _segLyr.Figures)
            {
                if (!cadAllSegids.Contains(fig.UniqueName))
                {
                    cadAllSegids.Add(fig.UniqueName);
                }
            }

            // Works on a copy so that adding BOM tables leaves the active design untouched. The
            // controller factory is bound to the copy so that selection acts on it.
            ICircuitDesign newDesign = design.Copy();
            CadControl newPresentor = newDesign.Presentor as CadControl;
            newPresentor.SelectionService.FigureControllerFactory = new CircuitControllerFactory(newDesign);
            newPresentor.Dock = DockStyle.Fill;

            AddBOMInSingleHarnessDesign(newDesign);

            var page = new DevExpress.XtraTab.XtraTabPage();
            page.Controls.Add(newPresentor);
            newPresentor.ZoomDocumentArea();

            page.Text = "All Harness";
            xtraTabControl.TabPages.Add(page);
            _designMap.Add(page.Text, newDesign);

            foreach (var singleHarnessData in singleHarnessDataList)
            {
                if (singleHarnessData.WireNames.Count == 0 && singleHarnessData.ConnNames.Count == 0)
                    continue;
            
                // A harness counts only if at least one of its wires has MFG data with a length
                // filled in; wires without MFG data are ignored.
                bool isLengthNotBlankWire = false;
                foreach(var wireName in singleHarnessData.WireNames)
                {
                    var mfgWireData = MFGHelper.GetMfgWireDataByWireName(design, wireName);

                    if (mfgWireData == null)
                        continue;

                    if (!string.IsNullOrEmpty(mfgWireData.Len))
                    {
                        isLengthNotBlankWire = true;
                        break;
                    }
                }

                if (!isLengthNotBlankWire)
                {
                    continue;
                }

                var partialDesign = design.Copy();

                partialDesign.Presentor.SelectionService.FigureControllerFactory = new CircuitControllerFactory(partialDesign);
                // The counter advances before the later skip checks, so tab numbers can have gaps.
                // If part 2 deletes nothing, the tabs read "Harness Part1" and then "Harness
                // Part3".
                i++;
                var delFigures = GetDelSegFigures(cadAllSegids, singleHarnessData.CreateSegIds);

                // An empty result means the harness keeps every segment, which would only
                // duplicate the All Harness tab.
                if (delFigures.Count == 0)
                    continue;

                // 그외 도형들 넣기 
                foreach (string str in singleHarnessData.DeleteOtherIds)
                {
                    // Other figures are found in the original design by name. An id that is
                    // already queued is not added again, because Dictionary.Add throws on a
                    // duplicate key.
                    var fig_other = design.Presentor.FigureContainer.FindFigure(str);

                    if(fig_other != null)
                    {
                        if (!delFigures.ContainsKey(str))
                            delFigures.Add(str , fig_other);
                    }
                }

                var deletor = new MfgDeletor(partialDesign, delFigures);
                var deleteActLst = deletor.Delete();
                var actManager = partialDesign.ActionManager;

                // All deletion actions are recorded inside one transaction, so the action manager
                // groups them together.
                using (var transaction = Transaction.Create(actManager))
                {
                    foreach (var actionItem in deleteActLst)
                        actManager.RecordAction(actionItem);
                }

                // This reads the copy after deletion, not _segLyr.
                var tmepSegLyr = AppHelper.GetLayer(partialDesign, MfgLayerCategory.SegmentLayer);

                if (tmepSegLyr.Figures.Count() == 0)
                {
                    continue;
                }

                AddBOMInSingleHarnessDesign(partialDesign);

                var tempPresentor = partialDesign.Presentor as CadControl;

                var tempPage = new DevExpress.XtraTab.XtraTabPage();
                tempPage.Controls.Add(tempPresentor);
                tempPage.Text = "Harness Part" + i;
                xtraTabControl.TabPages.Add(tempPage);
                xtraTabControl.Update();

                tempPresentor.Dock = DockStyle.Fill;
                tempPresentor.ZoomDocumentArea();

                _designMap.Add(tempPage.Text, partialDesign);
            }
        }

        /// <summary>
        /// Returns every segment named in allSegids that is missing from segids, keyed by unique
        /// name. With all {S1,S2,S3} and keep {S2}, the result is {S1,S3}. Names with no figure in
        /// _segLyr are left out.
        /// </summary>
        private Dictionary<string, IFigure> GetDelSegFigures(List<string> allSegids , List<string> segids)
        {
            List<string> tempIdList = new List<string>();
            Dictionary<string, IFigure> delSegFigures = new Dictionary<string, IFigure>();

            foreach (string strId in allSegids)
            {
                if (!segids.Contains(strId))
                {
                    if (!tempIdList.Contains(strId))
                    {
                        var fig = _segLyr.FindFigure(strId);

                        if (fig == null)
                            continue;

                        // The key is fig.UniqueName while tempIdList stores strId. The two agree
                        // because allSegids was filled from UniqueName.
                        delSegFigures.Add(fig.UniqueName, fig);
                        tempIdList.Add(strId);
                    }
                }
            }

            return delSegFigures;
        }

        /// <summary>
        /// Cancelling the folder dialog aborts the save. Otherwise each map entry is written as
        /// caption + ".dxf", so a file with the same name in the folder is written again.
        /// </summary>
        private void nb_designSave_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            string folderName = "";

            FolderBrowserDialog dialog = new FolderBrowserDialog { Description = "Select Save Folder" };

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            folderName = dialog.SelectedPath;

            ExportToCadFile exportToCad = new ExportToCadFile();

            foreach (var item in _designMap)
            {
                var presentor = item.Value.Presentor as CadControl;
                exportToCad.Excute(presentor, folderName, item.Key + ".dxf");
            }
            
            // The count shown is the number of tabs exported, counting All Harness.
            DevExpress.XtraEditors.XtraMessageBox.Show("Save Complete : " + _designMap.Count.ToString() + " EA");
            System.Diagnostics.Process.Start("explorer.exe", folderName);
        }

        private void nb_bomSave_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
        }

        /// <summary>
        /// Opens a non-modal window with two ungrouped grids for the selected tab's design. The
        /// button is hidden in the constructor.
        /// </summary>
        private void navButton_TEST_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            var tab = xtraTabControl.SelectedTabPage;

            if (!_designMap.ContainsKey(tab.Text))
                return;

            var design = _designMap[tab.Text];
            var presentor = _designMap[tab.Text].Presentor as CadControl;

            var bomList = MFGHelper.GetMfgBom(design);
            var wirebomList = MFGHelper.GetMfgWireBom(design);

            Form form = new Form();
            form.Size = new Size(700, 500);

            var tabCtrl = new DevExpress.XtraTab.XtraTabControl();
            form.Controls.Add(tabCtrl);
            tabCtrl.Dock= DockStyle.Fill;

            var tapBomList = new DevExpress.XtraTab.XtraTabPage();
            var tapWireBomList = new DevExpress.XtraTab.XtraTabPage();

            tapBomList.Text = "자재";
            tapWireBomList.Text = "와이어";
            tabCtrl.TabPages.Add(tapBomList);
            tabCtrl.TabPages.Add(tapWireBomList);

            var grid = new DevExpress.XtraGrid.GridControl();
            var wireGrid = new DevExpress.XtraGrid.GridControl();

            tapBomList.Controls.Add(grid);
            grid.Dock = DockStyle.Fill;

            tapWireBomList.Controls.Add(wireGrid);
            wireGrid.Dock = DockStyle.Fill;

            grid.DataSource = bomList;
            wireGrid.DataSource = wirebomList;

            form.Show();
        }

        /// <summary>
        /// The BOM and wire BOM tables are built in every call but placed only when the MiniIoTable
        /// layer holds exactly one figure, which is treated as the title block.
        /// </summary>
        private void AddBOMInSingleHarnessDesign(ICircuitDesign design)
        {
            var bomList = MFGHelper.GetMfgBom(design);
            var wireBomList = MFGHelper.GetMfgWireBom(design);
            var dataTable = ToDataTable(bomList);
            
            // Drops Id so that it does not appear in the drawn table, matching the hidden grid
            // column.
            dataTable.Columns.Remove("Id");

            var wireBomdataTable = ToDataTable(wireBomList);
            var tbFigure = MFGExcelHelper.GetTableFigureByDatatable(dataTable, true) as CompoundFigure;
            // Scales by 1.5 about the origin. SetBoundBoxes then refreshes FitBox, which the
            // offsets below are computed from.
            tbFigure = tbFigure.ScaleAt(1.5, new Lemonade.Mathmatics.PointD()) as CompoundFigure;
            tbFigure.SetBoundBoxes();

            var tbWireBomFigure = MFGExcelHelper.GetTableFigureByDatatable(wireBomdataTable, true) as CompoundFigure;
            tbWireBomFigure = tbWireBomFigure.ScaleAt(1.5, new Lemonade.Mathmatics.PointD()) as CompoundFigure;
            tbWireBomFigure.SetBoundBoxes();

            var presentor = design.Presentor as CadControl;
            var layer = AppHelper.GetLayer(design, CircuitLayerCategory.MiniIoTable);

            if (layer.Figures.Count() == 1)
            {
                var titleBlock = layer.Figures.ToList()[0];

                // This aligns the tops and leaves a gap of 10. With a title block Right 200 and
                // Top 50, and a table Left 0 and Top 80, the move is (210, -30).
                var offsetDistance = new Lemonade.Mathmatics.Vector2D(titleBlock.FitBox.Right - tbFigure.FitBox.Left + 10, titleBlock.FitBox.Top - tbFigure.FitBox.Top);
                tbFigure.Move(offsetDistance);
                tbFigure.SetBoundBoxes();

                // Places the wire BOM 5 units right of the moved BOM table, with its top aligned
                // to that table.
                var offsetDistance2 = new Lemonade.Mathmatics.Vector2D(tbFigure.FitBox.Right - tbWireBomFigure.FitBox.Left + 5, tbFigure.FitBox.Top - tbWireBomFigure.FitBox.Top);
                tbWireBomFigure.Move(offsetDistance2);
                tbWireBomFigure.SetBoundBoxes();

                presentor.FigureContainer.AddFigure(tbFigure);
                presentor.FigureContainer.AddFigure(tbWireBomFigure);
            }
        }

        /// <summary>
        /// Makes one column per property of T, using the property's name and type. An empty list
        /// yields the columns with no rows.
        /// </summary>
        private DataTable ToDataTable<T>(IList<T> data)
        {
            PropertyDescriptorCollection props =
                TypeDescriptor.GetProperties(typeof(T));

            DataTable table = new DataTable();

            // 테이블 헤더 그리기
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];                
                table.Columns.Add(prop.Name, prop.PropertyType);
            }

            // The same array is reused for every row; Rows.Add copies the values into each new
            // row.
            object[] values = new object[props.Count];

            // 내용 그리기
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            
            return table;
        }
    }
}
