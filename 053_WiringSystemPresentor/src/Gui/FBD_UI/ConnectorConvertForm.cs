/*
 * Gathers every connector assignment's drawn symbol into one preview canvas and exports connectors
 * to CAD. The constructor runs ConnectorSymbolRelocate, which fills _conMs and lays out copies of
 * each connector's figures in rows on cadControl_connectorConvert. The "each" menu items call
 * CreateToCadBlock with a tag that chooses which connector field names each exported block. The
 * "all" item rebuilds a design from the preview canvas and exports it as a single file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class ConnectorConvertForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Source design; its figures are only read and copied, never moved.
        /// </summary>
        IHarnessDesign _design;
        /// <summary>
        /// Set by ConnectorSymbolRelocate and reused by CreateToCadBlock, so the per-connector
        /// export walks the same list as the preview.
        /// </summary>
        IList<ConnectorAssignment> _conMs ;

        /// <summary>
        /// InitializeComponent must run before ConnectorSymbolRelocate, because the layout adds
        /// figures to the CAD control that it creates.
        /// </summary>
        public ConnectorConvertForm(IHarnessDesign design)
        {
            _design = design;
            InitializeComponent();

            ConnectorSymbolRelocate();
        }

        #region Function ============================================================================

        /// <summary>
        /// Lays the copies out in rows. Each symbol's left edge goes at xMargin and its top at
        /// -yMargin, and xMargin then advances by width + 15. A new row starts only when xMargin
        /// already exceeds 1000 before a symbol is placed. Example with widths 400, 400, 300:
        /// xMargin goes 0, 415, 830, so the third symbol still lands at 830 and the row reaches
        /// 1145; the fourth symbol wraps.
        /// </summary>
        private void ConnectorSymbolRelocate()
        {
            double originX = 0;
            double originY = 0;
            double maxWidth = 1000;
            double maxHeight = 0;
            double xMargin = 0;
            double yMargin = 50;

            _conMs = _design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            // With no connectors, _conMs stays null and the canvas stays empty.
            if (_conMs == null) return;

            foreach (var connM in _conMs)
            {
                List<IFigure> figs = new List<IFigure>();
                List<IFigure> childFigList = FindHelper.GetChildFigureListByParentId(_design, connM.Id);
                foreach (var fig in childFigList)
                {
                    // Figures hidden in the source container and connector-relation figures are
                    // left out of the preview.
                    if (_design.Presentor.FigureContainer.ContainsUnvisibleFigure(fig.UniqueName)) continue;
                    if (fig.Tag != null && fig.Tag.Equals(HarnessTags.ConnectorRelation)) continue;
                    figs.Add(fig);
                }
                IFigure mainSymbol = _design.Presentor.FigureContainer.FindFigure(connM.Id);
                if (mainSymbol != null) figs.Add(mainSymbol);

                if (figs.Count > 0)
                {
                    // Children and the main symbol are grouped so the copy is measured and moved
                    // as one unit.
                    CompoundFigure compoundFigure = new CompoundFigure(figs);

                    IFigure copySymbol = compoundFigure.Copy();
                    // The bound boxes are computed on the copy so that FitBox reflects it before
                    // it is measured.
                    copySymbol.SetBoundBoxes();

                    double height = copySymbol.FitBox.Height;
                    double width = copySymbol.FitBox.Width;

                    // maxHeight already includes the current symbol when a wrap happens, so the
                    // next row drops by the tallest height since the last wrap plus 20.
                    if (maxHeight < height) maxHeight = height;
                    if (xMargin > maxWidth)
                    {
                        yMargin = yMargin + maxHeight + 20;
                        xMargin = 0;
                        originX = 0;
                        maxHeight = 0;
                    }

                    Vector2D vector2D = new Vector2D(originX - copySymbol.FitBox.Left + xMargin, originY - compoundFigure.FitBox.Top - yMargin);

                    xMargin = xMargin + width + 15;

                    copySymbol.Move(vector2D);

                    cadControl_connectorConvert.FigureContainer.AddFigure(copySymbol);
                    // The zoom is refitted after every add, so the view always covers everything
                    // placed so far.
                    cadControl_connectorConvert.ZoomDocumentArea();
                }
            }
        }

        /// <summary>
        /// Exports each connector to its own CAD block in a chosen folder. type selects the name
        /// field: Location uses Name, ManufactureNumber uses ManufactureNumber, and PartNumber uses
        /// InternalNumber. Cancelling the folder dialog gives an empty path and ends the method
        /// before the progress window opens.
        /// </summary>
        private void CreateToCadBlock(string type)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowDialog();
            string str = folderBrowserDialog.SelectedPath;
            if (string.IsNullOrEmpty(str)) return;

            ProgressSymbol progressSymbol = new ProgressSymbol();
            progressSymbol.Show();

            progressSymbol.pbc.Properties.Minimum = 0;
            progressSymbol.pbc.Properties.Maximum = _conMs.Count;
            progressSymbol.pbc.Properties.Step = 1;

            string count = _conMs.Count.ToString();
            progressSymbol.lblProgress.Text = "0/" + count;

            // The status label cycles through these five texts. stateIndex advances only for
            // connectors that are actually exported.
            List<string> status = new List<string>() { "Loding.", "Loding..", "Loding...", "Loding....", "Loding....." };
            int stateCount = status.Count;
            int stateIndex = 0;
            int j = 0;
            if (_conMs == null) return;

            foreach (ConnectorAssignment conM in _conMs)
            {
                j++;

                if (stateIndex >= stateCount) stateIndex = 0;
                progressSymbol.lblStatus.Text = status[stateIndex];
                progressSymbol.pbc.EditValue = j;
                progressSymbol.lblProgress.Text = j + "/" + count;
                progressSymbol.Update();

                string withLocation = "";
                if (type.Equals(HarnessTags.Location)) withLocation = conM.Name;
                if (type.Equals(HarnessTags.ManufactureNumber)) withLocation = conM.ManufactureNumber;
                if (type.Equals(HarnessTags.PartNumber)) withLocation = conM.InternalNumber;
                // Connectors with an empty name field are skipped, though the progress bar has
                // already counted them.
                if (string.IsNullOrEmpty(withLocation)) continue;

                // A fresh control per connector keeps each exported block limited to that
                // connector's figures.
                CadControl _cadControl = new CadControl();

                // Unlike the preview, this takes only direct children and applies no visibility or
                // tag filter.
                List<IFigure> figs = FindHelper.GetOneLevelChildFigureListByParentId(_design, conM.Id);
                IFigure mainSymbol = _design.Presentor.FigureContainer.FindFigure(conM.Id);
                if (mainSymbol != null) figs.Add(mainSymbol);

                if (figs.Count > 0)
                {
                    CompoundFigure compoundFigure = new CompoundFigure(figs);

                    IFigure copySymbol = compoundFigure.Copy();
                    copySymbol.SetBoundBoxes();

                    _cadControl.FigureContainer.AddFigure(copySymbol);

                    new ExportToCadBlock(_cadControl, str, conM, "3", withLocation);
                }

                stateIndex++;
            }

            progressSymbol.Close();
        }

        #endregion

        #region Event ============================================================================

        private void ToolStripMenuItem_all_Click(object sender, EventArgs e)
        {
            // Builds a new design from whatever is currently on the preview canvas, then exports
            // it as one file and shows a message box.
            DesignCreator creator = new DesignCreator(cadControl_connectorConvert);
            if (creator == null) return;
            IHarnessDesign design = creator.Create();
            if (design == null) return;

            new ExportToCadFile(design, "");
            MessageBox.Show("추출 완료");
        }

        private void locationNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateToCadBlock(HarnessTags.Location);
        }

        private void partNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateToCadBlock(HarnessTags.PartNumber);
        }

        private void manufacturerNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateToCadBlock(HarnessTags.ManufactureNumber);
        }
        #endregion


    }
}
