/*
 * Shows and edits the print settings held by a PrintApp: printer, paper size, orientation,
 * alignment, color mode, line thickness, scale, real-size output and the print-area mode. Init
 * fills each combo box from an enum, a fixed list or one of PrintApp's maps, then selects the
 * values PrintApp currently holds. Each change handler writes its control's value back to the same
 * PrintApp and usually calls PreviewRefresh, so _printApp must be set before any handler runs.
 * PaperSizeRefresher rebuilds the paper list, either from the current map or after reloading it
 * for the chosen printer.
 */
using ZenbeNex;
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui.Print.Tool;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.Gui.Print
{
    [Localizable(true)]
    public partial class GridbasePrintSettings : UserControl
    {
        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before Init fills
        /// them.
        /// </summary>
        public GridbasePrintSettings(PrintApp printapp) : this()
        {
            Init(printapp);
        }

        /// <summary>
        /// Shared settings object that every handler reads and writes; it stays null until Init
        /// runs.
        /// </summary>
        PrintApp _printApp;

        /// <summary>
        /// Builds only the controls; Init must be called afterwards, because every handler
        /// dereferences _printApp.
        /// </summary>
        public GridbasePrintSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores printapp first, then loads every control from it; the order matters because
        /// filling a control can raise its change handler.
        /// </summary>
        public void Init(PrintApp printapp)
        {
            _printApp = printapp;
            
            // The percent mask is used for both editing and display, so the shown text follows the
            // mask format rather than plain digits.
            spinEdit_scaleValue.Properties.Mask.EditMask = "P";
            spinEdit_scaleValue.Properties.Mask.UseMaskAsDisplayFormat = true;

            // The editor accepts values from 1 to 500, but the change handler pushes anything
            // under 10 up to 10, so 10–500 is the range that is actually stored.
            spinEdit_scaleValue.Properties.MinValue = 1;
            spinEdit_scaleValue.Properties.MaxValue = 500;
            spinEdit_scaleValue.Properties.Increment = 0.01m;
            

            // A stored scale outside 10–500 is replaced with 100; for example 5 or 800 both show
            // as 100.
            if (_printApp.ScalePercentage < 10 || _printApp.ScalePercentage > 500)
                spinEdit_scaleValue.Value = 100;
            else
                spinEdit_scaleValue.Value = _printApp.ScalePercentage;

            checkEdit1.Checked = _printApp.IsRealSize;

            // false keeps the paper map already loaded, so no printer query happens while the
            // control is being built.
            PaperSizeRefresher(false);

            imageComboBoxEdit_printDriver.Properties.Items.Clear();
            int idx = 0;

            // Each driver name is used as both the description and the value, with its running
            // position as the image index.
            foreach (var driver in _printApp.DriverMap.Values)
            {
                imageComboBoxEdit_printDriver.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(driver, driver, idx));
                idx++;
            }

            imageComboBoxEdit_printDriver.Properties.SmallImages = imageCollection_driver;
            // Selects the current printer by name; a name missing from the list leaves no item
            // selected.
            imageComboBoxEdit_printDriver.Text = _printApp.PrintName;

            // Any page count other than 1, including 0, locks the area menu to its first item,
            // which is the SelectAll entry by the order in the bar manager's item list.
            if (_printApp.MaxPage != 1)
            {
                // The cast assumes every bar item is a BarCheckItem; all three registered items
                // are.
                foreach (DevExpress.XtraBars.BarCheckItem btn in barManager_printArea.Items)
                {
                    btn.Checked = false;
                    btn.Enabled = false;
                }

                (barManager_printArea.Items[0] as DevExpress.XtraBars.BarCheckItem).Enabled = true;
                (barManager_printArea.Items[0] as DevExpress.XtraBars.BarCheckItem).Checked = true;
            }
            else
            {
                foreach (DevExpress.XtraBars.BarCheckItem btn in barManager_printArea.Items)
                {
                    // With a single page all modes stay enabled and only the item tagged SelectAll
                    // starts checked.
                    if (btn.Tag.ToString() == Etc.CameraArea.SelectAll.ToString())
                        btn.Checked = true;
                    else
                        btn.Checked = false;

                    btn.Enabled = true;
                }
            }

            imageComboBoxEdit_pageDir.Properties.Items.Clear();
            // The enum name is both the shown text and the value, so the handlers can read it back
            // with Enum.TryParse.
            var printDirNames = Enum.GetNames(typeof(Etc.PageDir));
            for (int i = 0; i < printDirNames.Count(); i++)
            {
                imageComboBoxEdit_pageDir.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(printDirNames[i], printDirNames[i], i));
            }
            if (_printApp.Landscape == true)
                imageComboBoxEdit_pageDir.Text = Etc.PageDir.Landscape.ToString();
            else
                imageComboBoxEdit_pageDir.Text = Etc.PageDir.Portrait.ToString();


            imageComboBoxEdit_verticalAlign.Properties.Items.Clear();
            var verticalAlignNames = Enum.GetNames(typeof(Etc.FitVerticalPosition));
            for (int i = 0; i < verticalAlignNames.Count(); i++)
            {
                imageComboBoxEdit_verticalAlign.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(verticalAlignNames[i], verticalAlignNames[i], i));
            }
            imageComboBoxEdit_verticalAlign.Text = _printApp.VerticalPosition.ToString();

            imageComboBoxEdit_horizontalAlign.Properties.Items.Clear();
            var horizontlAlignNames = Enum.GetNames(typeof(Etc.FitHorizontalPosition));
            for (int i = 0; i < horizontlAlignNames.Count(); i++)
            {
                imageComboBoxEdit_horizontalAlign.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(horizontlAlignNames[i], horizontlAlignNames[i], i));
            }
            imageComboBoxEdit_horizontalAlign.Text = _printApp.HorizontalPosition.ToString();


            imageComboBoxEdit_pageColor.Properties.Items.Clear();
            var colorNames = Enum.GetNames(typeof(Etc.PageColor));
            for (int i = 0; i < colorNames.Count(); i++)
            {
                imageComboBoxEdit_pageColor.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(colorNames[i], colorNames[i], i));
            }
            imageComboBoxEdit_pageColor.Text = _printApp.ColorMode.ToString();

            imageComboBoxEdit_pageLineThick.Properties.Items.Clear();

            var units = Etc.Units.mm.ToString();
            var thickItems = Etc.EnumType.Thickness;
            // Every thickness entry except the first gets the unit appended; for example an entry
            // "0.5" becomes "0.5mm", while Thickness[0] is shown unchanged.
            for (int i = 0; i < thickItems.Count(); i++)
            {
                string item = thickItems[i];
                string appendItem = item + units;

                if (Etc.EnumType.Thickness[0].Equals(item))
                    appendItem = item;

                imageComboBoxEdit_pageLineThick.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(appendItem, appendItem, i));
            }
            // -1 is the value that stands for the first entry of the thickness list.
            if (_printApp.Thickness == -1f)
            {
                imageComboBoxEdit_pageLineThick.SelectedIndex = 0;
            }
            else
            {
                var thick = _printApp.Thickness.ToString();

                // The stored float is formatted and matched against the raw list strings; a value
                // not in the list is reset to -1 and the first entry is selected.
                if (thickItems.Contains(thick))
                {
                    imageComboBoxEdit_pageLineThick.Text = thick + units;
                }
                else
                {
                    _printApp.Thickness = -1f;
                    imageComboBoxEdit_pageLineThick.SelectedIndex = 0;
                }
            }


        }

        /// <summary>
        /// Changing the printer reloads that printer's paper sizes (true) before the preview is
        /// refreshed.
        /// </summary>
        private void imageComboBoxEdit_printDriver_EditValueChanged(object sender, EventArgs e)
        {
            var cbbx = sender as DevExpress.XtraEditors.ImageComboBoxEdit;
            if (cbbx == null) return;

            _printApp.PrintName = cbbx.Text;
            PaperSizeRefresher(true);
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_pageSize_EditValueChanged(object sender, EventArgs e)
        {
            var cbbx = sender as DevExpress.XtraEditors.ImageComboBoxEdit;
            if (cbbx == null) return;


            // Text that is not a key in the paper map leaves PaperSize unchanged, but the preview
            // is still refreshed.
            if (_printApp.PaperSizeMap.ContainsKey(cbbx.Text))
            {
                _printApp.PaperSize = _printApp.PaperSizeMap[cbbx.Text];
            }

            _printApp.PreviewRefresh();
        }

        /// <summary>
        /// Nothing changes if the dialog is cancelled or the chosen name equals the current paper;
        /// otherwise the list is rebuilt with that name selected.
        /// </summary>
        private void labelControl_customPaperSize_Click(object sender, EventArgs e)
        {
            FrmCustomPaperSizeDlg diag = new FrmCustomPaperSizeDlg(_printApp);
            if (diag.ShowDialog() != DialogResult.OK) return;

            var prePaperName = _printApp.PaperSize.PaperName;
            var selectedItem = diag.SelectedItem;
            if (prePaperName.Equals(selectedItem)) return;

            PaperSizeRefresher(false, selectedItem);
        }

        /// <summary>
        /// Makes the three area items act as a radio group, then switches the active view's camera
        /// mode to the clicked item's Tag.
        /// </summary>
        private void barManager_printArea_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var clickItem = e.Item as DevExpress.XtraBars.BarCheckItem;
            if (clickItem == null) return;

            foreach (DevExpress.XtraBars.BarCheckItem btn in barManager_printArea.Items)
            {
                btn.Checked = false;
            }

            clickItem.Checked = true;
            
            // If there is no active view the method returns early, so the new check state is shown
            // but CameraMode is left unchanged.
            var cadPressentor = _printApp.GetCadContorl(_printApp.ActiveCadIdx);
            if (cadPressentor == null) return;
            cadPressentor.RestoreSelectionMode();

            _printApp.CameraMode = clickItem.Tag.ToString();
            

            var underMouse = _printApp.CameraMode == Etc.CameraArea.MouseArea.ToString();
            var fullScreen = _printApp.CameraMode == Etc.CameraArea.FullScreen.ToString();

            // MouseArea hides the backstage and skips the refresh; SelectAll and FullScreen show
            // it again and refresh the preview.
            if (underMouse)
            {
                _printApp.HideBackStage();
            }
            else
            {
                _printApp.ShowBackStage();
                _printApp.PreviewRefresh();
            }

            // MouseArea and FullScreen replace the view's controller with a camera tool drawn in
            // red; SelectAll keeps the controller restored above.
            if (underMouse || fullScreen)
            {
                PrintCameraTool tool = new PrintCameraTool(cadPressentor, System.Drawing.Color.Red, _printApp);
                cadPressentor.Controller = tool;
            }
        }

        private void spinEdit_scaleValue_EditValueChanged(object sender, EventArgs e)
        {
            var spinEdit = sender as DevExpress.XtraEditors.SpinEdit;
            if (spinEdit == null) return;

            // Out-of-range input is only pushed back into the editor; for example 3 becomes 10 and
            // nothing is stored in that call. Only 10–500 reaches ScalePercentage.
            decimal scaleVal = decimal.Parse(spinEdit.Value.ToString());
            
            if (scaleVal < 10)
            {
                spinEdit.Value = 10;
            }
            else if (scaleVal > 500)
            {
                spinEdit.Value = 500;
            }
            else
            {
                _printApp.ScalePercentage = scaleVal;
                _printApp.PreviewRefresh();
            }
        }

        private void checkEdit1_EditValueChanged(object sender, EventArgs e)
        {
            var checkEdit1 = sender as DevExpress.XtraEditors.CheckEdit;
            if (checkEdit1 == null) return;

            _printApp.IsRealSize = checkEdit1.Checked;
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_pageDir_EditValueChanged(object sender, EventArgs e)
        {
            var cbbx = sender as DevExpress.XtraEditors.ImageComboBoxEdit;
            if (cbbx == null) return;

            Etc.PageDir pageDir;
            // Text that cannot be parsed as a direction is treated as Landscape.
            if (!Enum.TryParse(cbbx.Text, out pageDir)) pageDir = Etc.PageDir.Landscape;

            _printApp.Landscape = pageDir == Etc.PageDir.Landscape ? true : false;
            _printApp.PreviewRefresh();


        }

        private void imageComboBoxEdit_verticalAlign_EditValueChanged(object sender, EventArgs e)
        {
            var cbbx = sender as DevExpress.XtraEditors.ImageComboBoxEdit;
            if (cbbx == null) return;

            Etc.FitVerticalPosition position;
            // Unparseable text falls back to Center.
            if (!Enum.TryParse(cbbx.Text, out position)) position = Etc.FitVerticalPosition.Center;

            _printApp.VerticalPosition = position;
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_horizontalAlign_EditValueChanged(object sender, EventArgs e)
        {
            var cbbx = sender as DevExpress.XtraEditors.ImageComboBoxEdit;
            if (cbbx == null) return;

            Etc.FitHorizontalPosition position;
            // Unparseable text falls back to Center.
            if (!Enum.TryParse(cbbx.Text, out position)) position = Etc.FitHorizontalPosition.Center;

            _printApp.HorizontalPosition = position;
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_pageColor_EditValueChanged(object sender, EventArgs e)
        {
            var cbbx = sender as DevExpress.XtraEditors.ImageComboBoxEdit;
            if (cbbx == null) return;

            Etc.PageColor color;
            // Unparseable text falls back to the Color member.
            if (!Enum.TryParse(cbbx.Text, out color)) color = Etc.PageColor.Color;

            _printApp.ColorMode = color;
            _printApp.PreviewRefresh();
        }

        private void imageComboBoxEdit_pageLineThick_EditValueChanged(object sender, EventArgs e)
        {
            var cbbx = sender as DevExpress.XtraEditors.ImageComboBoxEdit;
            if (cbbx == null) return;


            // The first list entry maps back to -1; any other entry has the unit removed and is
            // parsed, so "0.5mm" becomes 0.5f.
            if (cbbx.Text.Equals(Etc.EnumType.Thickness[0]))
            {
                _printApp.Thickness = -1f;
            }
            else
            {
                var tick = cbbx.Text.Replace(Etc.Units.mm.ToString(), "");
                // float.Parse throws if the remaining text is not a number in the current culture.
                _printApp.Thickness = float.Parse(tick);
            }

            _printApp.PreviewRefresh();
        }

        private void labelControl_printProperty_Click(object sender, EventArgs e)
        {
            // The dialog edits the shared Document; after OK, the printer, paper list and
            // orientation shown here are read back from _printApp.
            PrintDialog diag = new PrintDialog();
            diag.Document = _printApp.Document;
            if (diag.ShowDialog() != DialogResult.OK) return;


            imageComboBoxEdit_printDriver.Text = _printApp.PrintName;
            PaperSizeRefresher(true);

            var pageDir = Etc.PageDir.Portrait.ToString();
            if (_printApp.Landscape)pageDir = Etc.PageDir.Landscape.ToString();
            imageComboBoxEdit_pageDir.Text = pageDir;

            _printApp.PreviewRefresh();
        }

        private void labelControl_pageProperty_Click(object sender, EventArgs e)
        {
            // EnableMetric lets the dialog convert margins to metric units. On OK, the paper name
            // and orientation are copied from _printApp into the combo boxes.
            PageSetupDialog diag = new PageSetupDialog();
            diag.EnableMetric = true;
            diag.Document = _printApp.Document;
            if (diag.ShowDialog() != DialogResult.OK) return;


            imageComboBoxEdit_pageSize.Text = _printApp.PaperSize.PaperName;

            var pageDir = Etc.PageDir.Portrait.ToString();
            if (_printApp.Landscape) pageDir = Etc.PageDir.Landscape.ToString();
            imageComboBoxEdit_pageDir.Text = pageDir;

            _printApp.PreviewRefresh();
        }

        /// <summary>
        /// initDriver reloads the paper map for the current printer before the list is rebuilt.
        /// </summary>
        private void PaperSizeRefresher(bool initDriver, string defaultName = "")
        {
            if (initDriver)
                _printApp.InitPrintPaperSizes();

            imageComboBoxEdit_pageSize.Properties.Items.Clear();
            int idx = 0;
            foreach (PaperSize paper in _printApp.PaperSizeMap.Values)
            {
                imageComboBoxEdit_pageSize.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(paper.PaperName, paper.PaperName, idx));
                idx++;
            }


            // The name is chosen in this order: defaultName if given, then the current paper if it
            // is in the map, then "A4", then the first key. With an empty map the current name is
            // kept even though the list is empty.
            var paperName = defaultName;
            if (string.IsNullOrEmpty(paperName))
            {
                paperName = _printApp.PaperSize.PaperName;
                if (!_printApp.PaperSizeMap.ContainsKey(paperName))
                {
                    if (_printApp.PaperSizeMap.Count != 0)
                    {
                        if (_printApp.PaperSizeMap.ContainsKey("A4"))
                            paperName = "A4";
                        else
                            paperName = _printApp.PaperSizeMap.First().Key;
                    }
                }

            }


            imageComboBoxEdit_pageSize.Text = paperName;
        }
    }
}
