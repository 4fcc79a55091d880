/*
 * Edits the print options held by a PrintApp instance and asks it to redraw the preview after each
 * change. Init copies the current PrintApp values into the editors, filling the combo boxes from
 * enum names, the driver map, the paper size map and the thickness list. Each EditValueChanged
 * handler turns editor text back into a PrintApp property, falling back to a default when the text
 * does not parse, then calls PreviewRefresh. _printApp is assigned first in Init, so any handler
 * raised while Init sets editor values already finds it set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CircuitDesignPresentor.Gui.Print.Tool;
using CircuitDesignPresentor.Gui.Print.Etc;

namespace CircuitDesignPresentor.Gui.Print
{
    [Localizable(true)]
    public partial class GridbasePrintSettings : UserControl
    {
        /// <summary>
        /// Builds only the controls and leaves _printApp unset, so Init must run before any editor
        /// event can reach a handler.
        /// </summary>
        public GridbasePrintSettings()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Builds the controls, then loads the editors from the given PrintApp.
        /// </summary>
        public GridbasePrintSettings(PrintApp printapp)
            : this()
        {
            Init(printapp);
        }

        //prop
        private PrintApp _printApp;

        /// <summary>
        /// Can be called again to reload every editor from a PrintApp; each list is cleared before
        /// it is refilled, so repeated calls do not duplicate items.
        /// </summary>
        public void Init(PrintApp printapp)
        {
            //Init Set
            _printApp = printapp;

            #region //Scale Init
            // The editor accepts values down to 1, but the EditValueChanged handler clamps
            // anything below 10 up to 10, so the effective range is 10 to 500.
            spinEdit_scaleValue.Properties.Mask.EditMask = "P";
            spinEdit_scaleValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            spinEdit_scaleValue.Properties.MinValue = 1;
            spinEdit_scaleValue.Properties.MaxValue = 500;
            spinEdit_scaleValue.Properties.Increment = 0.01M;
            // A stored scale outside 10–500 is replaced by 100 instead of being clamped; for
            // example a stored 5 shows 100, not 10.
            if (_printApp.ScalePercentage < 10 || _printApp.ScalePercentage > 500)
                spinEdit_scaleValue.Value = 100M;
            else
                spinEdit_scaleValue.Value = _printApp.ScalePercentage;
            #endregion

            #region //Real Size Init
            this.checkEdit1.Checked = _printApp.IsRealSize;
            #endregion

            #region //Proprties Collection Init
            // Fills the paper list from the already loaded PaperSizeMap without asking the driver
            // again, then selects the current paper, A4 or the first entry.
            PaperSizeRefresher(false);

            this.imageComboBoxEdit_printDriver.Properties.Items.Clear();
            int imgIdx = 0;
            // Each driver gets the next image index in map order, paired with
            // imageCollection_driver set as SmallImages below.
            foreach (var driver in _printApp.DriverMap.Values)
            {
                this.imageComboBoxEdit_printDriver.Properties.Items.Add(new ImageComboBoxItem(driver, driver, imgIdx));
                imgIdx++;
            }
            this.imageComboBoxEdit_printDriver.Properties.SmallImages = this.imageCollection_driver;
            // The current printer is selected by matching its name against the item text.
            this.imageComboBoxEdit_printDriver.Text = _printApp.PrintName;
            #endregion

            #region //Camera Area Init
            //max page != one -> only the first item enabled || otherwise Selected All init
            if (_printApp.MaxPage != 1)
            {
                // With more than one page, every item is unchecked and disabled, and then only the
                // first registered item is enabled and checked; the loop casts each bar item to
                // BarCheckItem, so a bar item of any other type would throw here.
                foreach (BarCheckItem item in this.barManager_printArea.Items)
                {
                    item.Checked = false;
                    item.Enabled = false;
                }

                (this.barManager_printArea.Items[0] as BarCheckItem).Enabled = true;
                (this.barManager_printArea.Items[0] as BarCheckItem).Checked = true;
            }
            else
            {
                foreach (BarCheckItem item in this.barManager_printArea.Items)
                {
                    // Items are matched by their Tag string against the CameraArea enum name, so
                    // the Tag values set in the designer must spell the enum names exactly.
                    if (item.Tag.ToString() == CameraArea.SelectAll.ToString())
                        item.Checked = true;
                    else
                        item.Checked = false;

                    item.Enabled = true;
                }
            }
            #endregion

            #region //Page Direction Init
            this.imageComboBoxEdit_pageDir.Properties.Items.Clear();
            // Item order and image index follow the enum declaration order, and the captions are
            // the raw enum names that the handler parses back with Enum.TryParse.
            var itemArr = Enum.GetNames(typeof(PageDir));
            for (int i = 0; i < itemArr.Count(); i++)
            {
                this.imageComboBoxEdit_pageDir.Properties.Items.Add(new ImageComboBoxItem(itemArr[i], itemArr[i], i));
            }

            // Only two directions are used: Landscape when the flag is set, Portrait otherwise.
            if (_printApp.Landscape)
                this.imageComboBoxEdit_pageDir.Text = PageDir.Landscape.ToString();
            else
                this.imageComboBoxEdit_pageDir.Text = PageDir.Portrait.ToString();
            #endregion

            #region //Vertical Align Init
            this.imageComboBoxEdit_verticalAlign.Properties.Items.Clear();
            itemArr = Enum.GetNames(typeof(FitVerticalPosition));
            for (int i = 0; i < itemArr.Count(); i++)
            {
                this.imageComboBoxEdit_verticalAlign.Properties.Items.Add(new ImageComboBoxItem(itemArr[i], itemArr[i], i));
            }
            this.imageComboBoxEdit_verticalAlign.Text = _printApp.VerticalPosition.ToString();
            #endregion

            #region //Horizontal Align Init
            this.imageComboBoxEdit_horizontalAlign.Properties.Items.Clear();
            itemArr = Enum.GetNames(typeof(FitHorizontalPosition));
            for (int i = 0; i < itemArr.Count(); i++)
            {
                this.imageComboBoxEdit_horizontalAlign.Properties.Items.Add(new ImageComboBoxItem(itemArr[i], itemArr[i], i));
            }
            this.imageComboBoxEdit_horizontalAlign.Text = _printApp.HorizontalPosition.ToString();
            #endregion

            #region //Page Color Init
            this.imageComboBoxEdit_pageColor.Properties.Items.Clear();
            itemArr = Enum.GetNames(typeof(PageColor));
            for (int i = 0; i < itemArr.Count(); i++)
            {
                this.imageComboBoxEdit_pageColor.Properties.Items.Add(new ImageComboBoxItem(itemArr[i], itemArr[i], i));
            }
            this.imageComboBoxEdit_pageColor.Text = _printApp.ColorMode.ToString();
            #endregion

            #region //Line Thickness Init
            this.imageComboBoxEdit_pageLineThick.Properties.Items.Clear();
            string unit = Units.mm.ToString();
            // The first thickness entry means that no thickness is applied and is shown without
            // the unit; every other entry gets the mm suffix, for example "0.5" becomes "0.5mm".
            var tmp_itemArr = EnumType.Thickness;
            for (int i = 0; i < tmp_itemArr.Count(); i++)
            {
                string val = tmp_itemArr[i];
                string caption = val + unit;
                // The comparison is by value, so any later entry equal to the first would also
                // lose its unit.
                if (EnumType.Thickness[0].Equals(val))
                    caption = val;
                this.imageComboBoxEdit_pageLineThick.Properties.Items.Add(new ImageComboBoxItem(caption, caption, i));
            }

            //line thickness Init
            if (_printApp.Thickness != -1.0F)
            {
                // The float's ToString must equal a list entry exactly; for example 0.3F gives
                // "0.3", which selects "0.3mm" only if "0.3" is in the list.
                var item = _printApp.Thickness.ToString();
                if (tmp_itemArr.Contains(item))
                    this.imageComboBoxEdit_pageLineThick.Text = item + unit;
                else
                {
                    // An unknown stored thickness is reset to -1 (not applied) so that PrintApp
                    // matches the selected first entry.
                    _printApp.Thickness = -1.0F;
                    this.imageComboBoxEdit_pageLineThick.SelectedIndex = 0;
                }
            }
            else
            {
                this.imageComboBoxEdit_pageLineThick.SelectedIndex = 0;
            }
            #endregion
        }

        #region //Event
        /// <summary>
        /// A different driver can offer different papers, so the paper list is reloaded from the
        /// driver before the preview is redrawn.
        /// </summary>
        private void imageComboBoxEdit_printDriver_EditValueChanged(object sender, EventArgs e)
        {
            var cbox = sender as ImageComboBoxEdit;
            if (cbox == null) { return; }
            _printApp.PrintName = cbox.Text;

            PaperSizeRefresher(true);

            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_pageSize_EditValueChanged(object sender, EventArgs e)
        {
            var cbox = sender as ImageComboBoxEdit;
            if (cbox == null) { return; }

            // A paper name missing from the map leaves PaperSize unchanged, but the preview is
            // still refreshed.
            if (_printApp.PaperSizeMap.ContainsKey(cbox.Text))
            {
                _printApp.PaperSize = _printApp.PaperSizeMap[cbox.Text];
            }

            _printApp.PreviewRefresh();
        }

        //사용자 용지 설정
        private void labelControl_customPaperSize_Click(object sender, EventArgs e)
        {
            // The dialog receives the PrintApp; after OK, its SelectedItem holds the chosen paper
            // name.
            FrmCustomPaperSizeDlg dlg = new FrmCustomPaperSizeDlg(_printApp);
            if (dlg.ShowDialog() != DialogResult.OK) { return; }
            var curPaper = _printApp.PaperSize.PaperName;
            var results = dlg.SelectedItem;

            //같은 경우 pass
            if (curPaper.Equals(results))
                return;

            // Rebuilds the list from the map without reloading the driver's sizes and selects the
            // returned name rather than the current paper.
            PaperSizeRefresher(false, results);
        }

        /// <summary>
        /// Makes the three check items behave like radio buttons: all are cleared and only the
        /// clicked one is checked.
        /// </summary>
        private void barManager_printArea_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem barItem = e.Item as BarCheckItem;

            if (barItem == null) { return; }

            foreach (BarCheckItem item in this.barManager_printArea.Items)
            {
                item.Checked = false;
            }
            barItem.Checked = true;

            // With no CAD control at the active index, only the check state changes and CameraMode
            // keeps its old value.
            var cad = _printApp.GetCadContorl(_printApp.ActiveCadIdx);

            if (cad == null) { return; }

            #region //New 메뉴 기준 처리 루틴
            // The selection mode is restored before any new controller is installed, so switching
            // back to SelectAll does not leave a camera tool active.
            cad.RestoreSelectionMode();

            _printApp.CameraMode = barItem.Tag.ToString();
            bool isMouse = _printApp.CameraMode == CameraArea.MouseArea.ToString();
            bool isFull = _printApp.CameraMode == CameraArea.FullScreen.ToString();

            // MouseArea hides the backstage so the user can pick the area on the CAD view; the
            // other modes show it and redraw the preview.
            if (isMouse)
            {
                _printApp.HideBackStage();
            }
            else
            {
                _printApp.ShowBackStage();
                _printApp.PreviewRefresh();
            }

            // Both MouseArea and FullScreen replace the CAD controller with a PrintCameraTool that
            // draws in red; SelectAll keeps the restored mode.
            if (isMouse || isFull)
            {
                PrintCameraTool ct = new PrintCameraTool(cad, Color.Red, _printApp);
                cad.Controller = ct;
            }
            #endregion
        }
        
        /// <summary>
        /// Clamping by assigning spin.Value raises this handler again with the bounded value, which
        /// then takes the else branch; for example 600 becomes 500, and the second call stores 500
        /// and refreshes.
        /// </summary>
        private void spinEdit_scaleValue_EditValueChanged(object sender, EventArgs e)
        {
            var spin = sender as SpinEdit;
            if (spin == null) { return; }

            decimal val = decimal.Parse(spin.Value.ToString());
            if (val < 10)
            {
                spin.Value = 10;
            }
            else if (val > 500)
            {
                spin.Value = 500;
            }
            else
            {
                _printApp.ScalePercentage = val;
                _printApp.PreviewRefresh();
            }
        }

        private void checkEdit1_EditValueChanged(object sender, EventArgs e)
        {
            var check = sender as CheckEdit;
            if (check == null) { return; }

            _printApp.IsRealSize = check.Checked;
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_pageDir_EditValueChanged(object sender, EventArgs e)
        {
            var cbox = sender as ImageComboBoxEdit;
            if (cbox == null) { return; }

            PageDir pageDir;
            // Text that is not a PageDir name is treated as Landscape.
            if (!Enum.TryParse<PageDir>(cbox.Text, out pageDir))
                pageDir = PageDir.Landscape;


            _printApp.Landscape = pageDir == PageDir.Landscape;
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_verticalAlign_EditValueChanged(object sender, EventArgs e)
        {
            var cbox = sender as ImageComboBoxEdit;
            if (cbox == null) { return; }

            FitVerticalPosition position;
            // Unparseable text falls back to Center.
            if (!Enum.TryParse<FitVerticalPosition>(cbox.Text, out position))
                position = FitVerticalPosition.Center;
            _printApp.VerticalPosition = position;
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_horizontalAlign_EditValueChanged(object sender, EventArgs e)
        {
            var cbox = sender as ImageComboBoxEdit;
            if (cbox == null) { return; }

            FitHorizontalPosition position;
            // Unparseable text falls back to Center.
            if (!Enum.TryParse<FitHorizontalPosition>(cbox.Text, out position))
                position = FitHorizontalPosition.Center;
            _printApp.HorizontalPosition = position;
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_pageColor_EditValueChanged(object sender, EventArgs e)
        {
            var cbox = sender as ImageComboBoxEdit;
            if (cbox == null) { return; }

            PageColor pageColor;
            // Unparseable text falls back to Color.
            if (!Enum.TryParse<PageColor>(cbox.Text, out pageColor))
                pageColor = PageColor.Color;
            _printApp.ColorMode = pageColor;

            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_pageLineThick_EditValueChanged(object sender, EventArgs e)
        {
            var cbox = sender as ImageComboBoxEdit;
            if (cbox == null) { return; }

            //No Applay default
            if (cbox.Text.Equals(EnumType.Thickness[0]))
            {
                _printApp.Thickness = -1.0F;
            }
            else
            {
                // The unit suffix is removed before parsing; for example "0.5mm" becomes "0.5" and
                // then 0.5F.
                string res = cbox.Text.Replace(Units.mm.ToString(), "");
                _printApp.Thickness = float.Parse(res);
            }

            _printApp.PreviewRefresh();
        }

        //프린터 옵션
        private void labelControl_printProperty_Click(object sender, EventArgs e)
        {
            // The dialog edits the PrintApp's Document settings in place, so after OK the driver
            // name and orientation are read back from _printApp instead of from the dialog.
            PrintDialog PrintProperties = new PrintDialog();
            PrintProperties.Document = _printApp.Document;
            if (PrintProperties.ShowDialog() != DialogResult.OK) { return; }

            //Driver Name apply
            this.imageComboBoxEdit_printDriver.Text = _printApp.PrintName;

            //change
            PaperSizeRefresher(true);

            string dir = PageDir.Portrait.ToString();
            if (_printApp.Landscape)
                dir = PageDir.Landscape.ToString();
            this.imageComboBoxEdit_pageDir.Text = dir;

            _printApp.PreviewRefresh();
        }

        //용지 옵션
        private void labelControl_pageProperty_Click(object sender, EventArgs e)
        {
            // EnableMetric shows margins in millimetres; like the printer dialog, it edits the
            // shared Document, so paper and orientation are read back from _printApp afterwards.
            PageSetupDialog pagedlg = new PageSetupDialog();
            pagedlg.EnableMetric = true; //mm
            pagedlg.Document = _printApp.Document;
            if (pagedlg.ShowDialog() != DialogResult.OK) { return; }

            this.imageComboBoxEdit_pageSize.Text = _printApp.PaperSize.PaperName;

            string dir = PageDir.Portrait.ToString();
            if (_printApp.Landscape)
                dir = PageDir.Landscape.ToString();
            this.imageComboBoxEdit_pageDir.Text = dir;

            _printApp.PreviewRefresh();
        }
        #endregion

        #region //Preview Prop Setting
        //용지 설정
        private void PaperSizeRefresher(bool initDriver, string defaultName = "")
        {
            // Asks PrintApp to reload the paper sizes for the current driver before the list is
            // rebuilt; pass false to reuse the existing map.
            if (initDriver)
                _printApp.InitPrintPaperSizes();

            this.imageComboBoxEdit_pageSize.Properties.Items.Clear();
            int imgIdx = 0;
            foreach (var paper in _printApp.PaperSizeMap.Values)
            {
                this.imageComboBoxEdit_pageSize.Properties.Items.Add(new ImageComboBoxItem(paper.PaperName, paper.PaperName, imgIdx));
                imgIdx++;
            }

            // The selection rule is: a non-empty defaultName wins, then the current paper if it is
            // in the map, then A4, then the first key; an empty map keeps the current paper name.
            var curPaper = defaultName;
            if (string.IsNullOrEmpty(curPaper))
            {
                curPaper = _printApp.PaperSize.PaperName;

                if (!_printApp.PaperSizeMap.ContainsKey(curPaper))
                {
                    if (_printApp.PaperSizeMap.Count != 0)
                    {
                        if (_printApp.PaperSizeMap.ContainsKey("A4")) //A4
                            curPaper = "A4";
                        else
                            curPaper = _printApp.PaperSizeMap.First().Key;
                    }
                }
            }

            // The paper is selected by text, and the pageSize handler then applies it when the
            // name is in the map.
            this.imageComboBoxEdit_pageSize.Text = curPaper;
        }
        #endregion
    }
}
