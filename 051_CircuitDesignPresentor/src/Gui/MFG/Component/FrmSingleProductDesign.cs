/*
 * Builds one CAD view per harness from the active design and shows material and wire BOM grids for
 * whichever view is selected. InitCADData runs first in the constructor: it adds an "All Harness"
 * tab holding a copy of the whole design, then adds one tab per harness, each a further copy with
 * the segments outside that harness deleted. Every copy gets BOM tables drawn beside its sheet
 * frame, and is stored in _designMap under its tab text. Tab changes look a design up by that text
 * to refill the grids, and the save button exports each stored design to DXF.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Sub;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmSingleProductDesign : Form
    {
        IApp _app = null;
        /// <summary>
        /// Segment layer of the original design, set by InitCADData and read by GetDelSegFigures,
        /// so it must be set before any harness is split off.
        /// </summary>
        private ILayer _segLyr = null;

        /// <summary>
        /// Keyed by tab text, which is the only link between a tab page and its design; the save
        /// button names DXF files with these keys.
        /// </summary>
        Dictionary<string, ICircuitDesign> _designMap = new Dictionary<string, ICircuitDesign>();
        public FrmSingleProductDesign(IApp app)
        {
            InitializeComponent();
            _app = app;
            InitCADData();
            // The grids start with the original design's BOM, not the "All Harness" copy, which
            // differs from the original only by the added table figures.
            InitGridData(_app.ActiveDesign);

            // Subscribed only after InitCADData, so adding tab pages during construction does not
            // refill the grids.
            this.xtraTabControl.SelectedPageChanged += XtraTabControl_SelectedPageChanged;
            this.Shown += FrmSingleProductDesign_Shown;

            nb_bomSave.Visible = false;
            navButton_TEST.Visible = false;
        }

        private void FrmSingleProductDesign_Shown(object sender, EventArgs e)
        {
            // Repeats the zoom InitCADData did during construction, now that the maximized form
            // has been shown and laid out.
            ZoomDocument();
        }

        private void XtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            var selTab = xtraTabControl.SelectedTabPage;
            // Tabs without a stored design are ignored.
            if (_designMap.ContainsKey(selTab.Text))
            {
                var design = _designMap[selTab.Text];
                var cad = _designMap[selTab.Text].Presentor as CadControl;
                this.InitGridData(design);
            }
        }

        private void ZoomDocument()
        {
            foreach (XtraTabPage page in xtraTabControl.TabPages)
            {
                // Each harness tab holds its CadControl as the first and only control, so pages
                // without one are skipped.
                if (page.Controls == null) continue;
                if (page.Controls.Count == 0) continue;

                var cad = page.Controls[0] as CadControl;
                if (cad == null) continue;
                cad.ZoomDocumentArea();
                cad.RenderAll(true);
            }
        }
        private void InitGridData(ICircuitDesign design)
        {
            var mfgBomList = Helper.MFG.MFGHelper.GetMfgBom(design);
            // Clearing the source first makes the grid rebind; the "Id" column must exist in the
            // BOM item type or the indexer below returns null.
            this.gc_matBom.DataSource = null;
            this.gc_matBom.DataSource = mfgBomList;
            gv_matBom.Columns["Id"].Visible = false;
            this.gv_matBom.BestFitColumns();

            var mfgWireBomList = Helper.MFG.MFGHelper.GetMfgWireBom(design);
            this.gc_wireBom.DataSource = null;
            this.gc_wireBom.DataSource = mfgWireBomList;

            this.gv_wireBom.BestFitColumns();
        }
        private void InitCADData()
        {
            var originDesign = _app.ActiveDesign;
            // The original segment layer gives the full set of segment names; each harness is
            // later cut from a copy by removing the names it does not use.
            _segLyr = AppHelper.GetLayer(originDesign, MfgLayerCategory.Segment);

            var dataList = Helper.MFG.MFGHelper.GetSingleHarnessData(_app.ActiveDesign);

            var calcSegIds = new List<string>();
            var allSegIds = new List<string>();

            int harnessCnt = 0;

            foreach (var item in _segLyr.Figures)
            {
                // Names are deduplicated so a segment is considered only once when building a
                // delete map.
                if (!allSegIds.Contains(item.UniqueName))
                    allSegIds.Add(item.UniqueName);
            }

            var copyDesign = originDesign.Copy();
            var cad1 = copyDesign.Presentor as CadControl;
            cad1.SelectionService.FigureControllerFactory = new CircuitControllerFactory(copyDesign);
            cad1.Dock = DockStyle.Fill;
            this.AddBOMInSingleHarnessDesign(copyDesign);
            var page1 = new XtraTabPage();
            page1.Controls.Add(cad1);
            cad1.ZoomDocumentArea();
            page1.Text = "All Harness";
            xtraTabControl.TabPages.Add(page1);
            _designMap.Add(page1.Text, copyDesign);

            foreach (var mfgWireData in dataList)
            {
                // A harness needs at least one wire whose MFG data exists and has a non-empty
                // length; otherwise it gets no tab.
                if (mfgWireData.WireNames.Count == 0 && mfgWireData.ConnNames.Count == 0) continue;

                bool isOK = false;
                foreach (var wireName in mfgWireData.WireNames)
                {
                    var wireData = SubExClass.MfgWireData(originDesign, wireName);
                    if (wireData == null) continue;
                    if (string.IsNullOrEmpty(wireData.Len)) continue;

                    isOK = true;
                    break;
                }

                if (!isOK) continue;

                var designCopy = originDesign.Copy();
                designCopy.Presentor.SelectionService.FigureControllerFactory = new CircuitControllerFactory(designCopy);

                // The counter grows before the checks that can still skip this harness, so tab
                // numbers can have gaps, e.g. "Harness Part1" then "Harness Part3".
                ++harnessCnt;
                var delSegMap = this.GetDelSegFigures(allSegIds, mfgWireData.CreateSegIds);
                // An empty map means the harness uses every segment, which the "All Harness" tab
                // already shows.
                if (delSegMap.Count == 0)
                    continue;

                foreach (var id in mfgWireData.DeleteOtherIds)
                {
                    // Extra ids are looked up in the original design and added only when not
                    // already present, because the dictionary would throw on a duplicate key.
                    var f = originDesign.Presentor.FigureContainer.FindFigure(id);
                    if (f != null)
                    {
                        if (!delSegMap.ContainsKey(id))
                            delSegMap.Add(id, f);
                    }
                }

                var deletor = new MfgDeletor(designCopy, delSegMap, null);
                var actions = deletor.Delete();


                var actionManager = designCopy.ActionManager;
                // The deletor's actions are recorded inside one transaction on the copy's own
                // action manager, so they are grouped as one step.
                using (var transaction = GuiLabs.Undo.Transaction.Create(actionManager))
                {
                    foreach (var action in actions)
                    {
                        actionManager.RecordAction(action);
                    }
                }

                var segLyr1 = AppHelper.GetLayer(designCopy, MfgLayerCategory.Segment);
                // A copy with no segments left after deletion gets no tab.
                if (segLyr1.Figures.Count() == 0) continue;

                AddBOMInSingleHarnessDesign(designCopy);

                var cad = designCopy.Presentor as CadControl;

                var page = new XtraTabPage();

                page.Controls.Add(cad);
                page.Text = "Harness Part" + harnessCnt;
                xtraTabControl.TabPages.Add(page);
                xtraTabControl.Update();
                cad.Dock = DockStyle.Fill;

                cad.ZoomDocumentArea();

                // Tab texts are unique ("All Harness", then increasing part numbers), so Add
                // cannot collide here.
                this._designMap.Add(page.Text, designCopy);
            }
        }

        private Dictionary<string, IFigure> GetDelSegFigures(List<string> allSegids, List<string> segids)
        {
            var visitIds = new List<string>();
            var figMap = new Dictionary<string, IFigure>();
            foreach (var item in allSegids)
            {
                if (!segids.Contains(item))
                {
                    if (!visitIds.Contains(item))
                    {
                        var f = _segLyr.FindFigure(item);
                        if (f == null) continue;
                        figMap.Add(f.UniqueName, f);
                        visitIds.Add(item);
                    }
                }
            }
            return figMap;
        }
        private void nb_designSave_ElementClick(object sender, NavElementEventArgs e)
        {
            var directory = "";
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Select Save Folder";

            if (fbd.ShowDialog() != DialogResult.OK)
                return;

            directory = fbd.SelectedPath;
            var cad2D = new ExportToCadFile();
            // One file per stored design, including "All Harness", named after its tab, e.g.
            // "Harness Part2.dxf"; the count shown is the map size.
            foreach (var item in _designMap)
            {
                var cad = item.Value.Presentor as CadControl;
                cad2D.Excute(cad, directory, item.Key + ".dxf");
            }
            XtraMessageBox.Show("Save Complete : " + _designMap.Count.ToString() + " EA");
            System.Diagnostics.Process.Start("explorer.exe", directory);
            return;
        }

        private void nb_bomSave_ElementClick(object sender, NavElementEventArgs e)
        {
           
        }
        /// <summary>
        /// This button is hidden in the constructor. When used, it opens a separate form with
        /// material and wire grids for the selected tab's design.
        /// </summary>
        private void navButton_TEST_ElementClick(object sender, NavElementEventArgs e)
        {
            var selTab = this.xtraTabControl.SelectedTabPage;
            if (this._designMap.ContainsKey(selTab.Text))
            {
                var design = this._designMap[selTab.Text];
                var cad = this._designMap[selTab.Text].Presentor as CadControl;

                var matData = Helper.MFG.MFGHelper.GetMfgBom(design);
                var wireData = Helper.MFG.MFGHelper.GetMfgWireBom(design);

                Form form = new Form();
                form.Size = new System.Drawing.Size(700, 500);

                XtraTabControl hor = new XtraTabControl();
                form.Controls.Add(hor);
                hor.Dock = DockStyle.Fill;

                XtraTabPage page1 = new XtraTabPage();
                XtraTabPage page2 = new XtraTabPage();
                page1.Text = "자재";
                page2.Text = "와이어";
                hor.TabPages.Add(page1);
                hor.TabPages.Add(page2);

                //GridControl
                GridControl gc1 = new GridControl();
                GridControl gc2 = new GridControl();

                page1.Controls.Add(gc1);
                gc1.Dock = DockStyle.Fill;
                page2.Controls.Add(gc2);
                gc2.Dock = DockStyle.Fill;

                gc1.DataSource = matData;
                gc2.DataSource = wireData;

                form.Show();
            }
            
        }
        private void AddBOMInSingleHarnessDesign(ICircuitDesign design)
        {
            var mfgBomList = Helper.MFG.MFGHelper.GetMfgBom(design);
            var mfgWireBom = Helper.MFG.MFGHelper.GetMfgWireBom(design);

            var dtMat = ToDataTable(mfgBomList);
            // The "Id" column is dropped from the drawn material table, matching the column the
            // grid hides.
            dtMat.Columns.Remove("Id");
            var dtWire = ToDataTable(mfgWireBom);

            var table1 = CircuitDesignPresentor.Helper.MFG.MFGExcelHelper.GetTableFigureByDatatable(dtMat);
            table1 = table1.ScaleAt(1.5, new PointD()) as CompoundFigure;
            table1.SetBoundBoxes();
            var table2 = CircuitDesignPresentor.Helper.MFG.MFGExcelHelper.GetTableFigureByDatatable(dtWire);
            table2 = table2.ScaleAt(1.5, new PointD()) as CompoundFigure;
            table2.SetBoundBoxes();

            var cad = design.Presentor as CadControl;
            var titleLyr = AppHelper.GetLayer(design, MfgLayerCategory.SheetFrame); // the MFG drawing's title block is its sheet frame (no Title layer in an MFG drawing)
           
            // Tables are added only when the sheet frame layer holds exactly one figure; with none
            // or several, the design gets no BOM tables.
            if (titleLyr.Figures.Count() == 1)
            {
                var titleFig = titleLyr.Figures.ToList()[0];

                // Puts table1's left edge 10 units right of the frame and aligns the tops. Frame
                // Right 400, Top 300, table Left 0, Top 50 gives a move of (410, 250).
                var move1 = new Vector2D(titleFig.FitBox.Right - table1.FitBox.Left + 10, titleFig.FitBox.Top - table1.FitBox.Top);
                table1.Move(move1);
                // Bounds are refreshed after the move because table2's placement reads table1's
                // new FitBox.
                table1.SetBoundBoxes();

                // Puts table2 5 units right of table1 with the same top.
                var move2 = new Vector2D(table1.FitBox.Right - table2.FitBox.Left + 5, table1.FitBox.Top - table2.FitBox.Top);
                table2.Move(move2);
                table2.SetBoundBoxes();

                cad.FigureContainer.AddFigure(table1);
                cad.FigureContainer.AddFigure(table2);
            }
            
        }

        private DataTable ToDataTable<T>(IList<T> data)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                table.Columns.Add(prop.Name, prop.PropertyType);
            }
            // One buffer is reused for every item, since Rows.Add copies the values into a new
            // row.
            object[] values = new object[props.Count];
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
