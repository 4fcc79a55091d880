/*
 * Binds a PrintApp's print options to this control's editors. Init copies the current values of
 * the shared _printApp into the editors and fills their item lists from the driver map, paper size
 * map, enums and the thickness list. Each EditValueChanged handler then writes the edited value
 * back into _printApp and calls ExcuteRender, which refreshes the preview only when the control is
 * hosted in a FrmPrint. The print and page dialogs edit _printApp.Document directly, so afterwards
 * their handlers read the results back from _printApp into the editors. Init must run before any
 * handler, because every handler dereferences _printApp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Controller;
using WiringSystem.Presentor.Gui.Print.Etc;
using WiringSystem.Presentor.Gui.Print.Tool;

namespace WiringSystem.Presentor.Gui.Print
{
    /// <summary>
    /// PrintApp 설정 컨트롤
    /// </summary>
    [Localizable(true)]
    public partial class GridbasePrintSettings : UserControl
    {
        /// <summary>
        /// Designer-only constructor; the overload taking a PrintApp chains here and then calls
        /// Init.
        /// </summary>
        public GridbasePrintSettings()
        {
            this.InitializeComponent();

        }

        /// <summary>
        /// 초기화 함수
        /// </summary>
        /// <param name="printapp"></param>
        public void Init(PrintApp printapp)
        {
            // The editor events are already wired by InitializeComponent, so the assignments below
            // can reach handlers that use _printApp; it has to be set first.
            _printApp = printapp;

            spinEdit_scaleValue.Properties.Mask.EditMask = "P";
            spinEdit_scaleValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            spinEdit_scaleValue.Properties.MinValue = 1;
            spinEdit_scaleValue.Properties.MaxValue = 500;
            spinEdit_scaleValue.Properties.Increment = 0.01m;

            // A stored scale outside 10 to 500 falls back to 100, e.g. 5 becomes 100, while 250 is
            // kept.
            if (_printApp.ScalePercentage < 10 || _printApp.ScalePercentage > 500)
                spinEdit_scaleValue.Value = 100;
            else
                spinEdit_scaleValue.Value = _printApp.ScalePercentage;

            this.checkEdit1.Checked = _printApp.IsRealSize;


            // Passing false lists the paper sizes already in the map without asking the driver
            // again.
            this.PaperSizeRefresher(false);

            //default기능을 하는 모든 printer
            this.imageComboBoxEdit_printDriver.Properties.Items.Clear();
            // Each driver name gets the running index i as its image index, in the order of
            // DriverMap.Values.
            int i = 0;
            foreach (string name in _printApp.DriverMap.Values)
            {
                imageComboBoxEdit_printDriver.Properties.Items.Add(
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                        name, name, i));
                ++i;
            }
            imageComboBoxEdit_printDriver.Properties.SmallImages = imageCollection_driver;
            // The current printer is selected by matching its name against the item text.
            imageComboBoxEdit_printDriver.Text = _printApp.PrintName;

            //영역지정
            if (_printApp.MaxPage == 1)
            {
                // With a single page all three area items are enabled and only the one whose Tag
                // equals the SelectAll name is checked.
                foreach (BarCheckItem item in barManager_printArea.Items)
                {
                    if (item.Tag.ToString() == CameraArea.SelectAll.ToString())
                        item.Checked = true;
                    else
                        item.Checked = false;

                    item.Enabled = true;
                }

            }
            else
            {
                // With more than one page only Items[0] stays usable; in the designer's AddRange
                // order that is barCheckItem_selectAll.
                foreach (BarCheckItem item in barManager_printArea.Items)
                {
                    item.Checked = false;
                    item.Enabled = false;
                }

                ((barManager_printArea.Items[0] as BarCheckItem)).Enabled = true;
                (barManager_printArea.Items[0] as BarCheckItem).Checked = true;

            }
            

            //페이지 방향
            this.imageComboBoxEdit_pageDir.Properties.Items.Clear();
            // Items take the enum names as text and their position as image index, so handlers can
            // parse the text back with Enum.TryParse.
            string[] list = Enum.GetNames(typeof(PageDir));
            for (int idx = 0; idx < list.Count(); ++idx)
            {
                imageComboBoxEdit_pageDir.Properties.Items.Add(new
                    DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                        list[idx], list[idx], idx));
            }

            if(_printApp.Landscape)
                 imageComboBoxEdit_pageDir.Text = PageDir.Landscape.ToString();
            else
                 imageComboBoxEdit_pageDir.Text = PageDir.Portrait.ToString();

            //용지세로위치
            this.imageComboBoxEdit_verticalAlign.Properties.Items.Clear();
            list = Enum.GetNames(typeof(FitVerticalPosition));
            for (int idx = 0; idx < list.Count(); ++idx)
            {
                imageComboBoxEdit_verticalAlign.Properties.Items
                    .Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                                        list[idx], list[idx], idx));
            }
            this.imageComboBoxEdit_verticalAlign.Text = _printApp.VerticalPosition.ToString();

            //용지가로위치
            this.imageComboBoxEdit_horizontalAlign.Properties.Items.Clear();
            list = Enum.GetNames(typeof(FitHorizontalPosition));
            for (int idx = 0; idx < list.Count(); ++idx)
            {
                imageComboBoxEdit_horizontalAlign.Properties.Items
                    .Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                                        list[idx], list[idx], idx));
            }
            this.imageComboBoxEdit_horizontalAlign.Text = _printApp.HorizontalPosition.ToString();

            //페이지 색상
            this.imageComboBoxEdit_pageColor.Properties.Items.Clear();
            list = Enum.GetNames(typeof(PageColor));
            for (int idx = 0; idx < list.Count(); ++idx)
            {
                imageComboBoxEdit_pageColor.Properties.Items
                    .Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                                        list[idx], list[idx], idx));
            }
            this.imageComboBoxEdit_pageColor.Text = _printApp.ColorMode.ToString();

            //선 굵기
            this.imageComboBoxEdit_pageLineThick.Properties.Items.Clear();
            // Every entry except the first is shown with the unit suffix, e.g. "0.5" becomes
            // "0.5mm"; the first entry stands for Thickness -1 and keeps its bare text.
            string units = Units.mm.ToString();
            list = EnumType.Thickness;
            for (int idx = 0; idx < list.Count(); ++idx)
            {
                string num = list[idx];
                string item = num + units;
                if (EnumType.Thickness[0].Equals(num))
                   item = num;
                imageComboBoxEdit_pageLineThick.Properties.Items
                     .Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                        item, item, idx));
            }

            // A stored thickness is looked up by its string form; if it is not in the list it is
            // reset to -1 and the first entry is selected instead.
            if (_printApp.Thickness != -1)
            {
                string selItem = _printApp.Thickness.ToString();
                if (list.Contains(selItem))
                    imageComboBoxEdit_pageLineThick.Text = selItem + units;
                else
                {
                    _printApp.Thickness = -1;
                    imageComboBoxEdit_pageLineThick.SelectedIndex = 0;
                }
            }
            else
            {
                imageComboBoxEdit_pageLineThick.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 프린터 변경시 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageComboBoxEdit_printDriver_EditValueChanged(object sender, EventArgs e)
        {
            ImageComboBoxEdit ctrl = sender as ImageComboBoxEdit;
            if (ctrl == null) return;

            // The printer is switched before the refresh, so PaperSizeRefresher(true) rebuilds the
            // paper list for the new driver.
            _printApp.PrintName = ctrl.Text;
            this.PaperSizeRefresher(true);
            this.ExcuteRender();
        }

        /// <summary>
        /// 용지사이즈 변경시 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageComboBoxEdit_pageSize_EditValueChanged(object sender, EventArgs e)
        {
            ImageComboBoxEdit ctrl = sender as ImageComboBoxEdit;
            if (ctrl == null) return;

            // Names missing from the map leave PaperSize unchanged, but the preview is refreshed
            // either way.
            if (_printApp.PaperSizeMap.ContainsKey(ctrl.Text))
            {
                _printApp.PaperSize = _printApp.PaperSizeMap[ctrl.Text];
            }
            this.ExcuteRender();
        }

        /// <summary>
        /// 사용자 용지 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelControl_customPaperSize_Click(object sender, EventArgs e)
        {
            FrmCustomPaperSizeDlg dlg = new FrmCustomPaperSizeDlg(this._printApp);
            if (dlg.ShowDialog() != DialogResult.OK) return;

            // Nothing is refreshed when the dialog returns the paper that is already selected.
            string printeder = this._printApp.PaperSize.PaperName;
            string selecter = dlg.SelectedItem;
            if (printeder.Equals(selecter)) return;

            // The list is not rebuilt from the driver here; the dialog's choice is only passed in
            // as the name to select.
            this.PaperSizeRefresher(false, selecter);
        }
        //영역지정 개체
        private void barManager_printArea_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem item = e.Item as BarCheckItem;
            if (item == null) return;

            // The area items act as one exclusive group: all are cleared and only the clicked one
            // is checked.
            foreach (BarCheckItem it in barManager_printArea.Items)
            {
                it.Checked = false;
            }
            item.Checked = true;


            // Without a CAD control for the active index the check change stays but CameraMode is
            // left as it was.
            CadControl cc = _printApp.GetCadContorl(_printApp.ActiveCadIdx);
            if (cc == null) return;
            cc.RestoreSelectionMode();

            // CameraMode takes the item's Tag string, which the designer sets to the CameraArea
            // names SelectAll, MouseArea and FullScreen.
            this._printApp.CameraMode = item.Tag.ToString();

            bool isMouseArea = _printApp.CameraMode == CameraArea.MouseArea.ToString();
            bool isFull = _printApp.CameraMode == CameraArea.FullScreen.ToString();

            // Without a parent form neither the window state nor the camera tool is changed.
            if (this.ParentForm == null) return;

            // MouseArea minimizes the parent form and skips the preview refresh; the other modes
            // restore the form and render.
            if (isMouseArea)
            {
                this.ParentForm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            }
            else
            {
                this.ParentForm.Activate();
                this.ParentForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.ExcuteRender();
            }

            // MouseArea and FullScreen install a PrintCameraTool as the CAD control's current
            // controller; SelectAll only restores the selection mode above.
            if (isMouseArea || isFull)
            {
                //-----------------------------카메라영역 활성화----------------------------
                PrintCameraTool tool = new PrintCameraTool(cc as ICadPresentor, Color.Red, _printApp);
                //set CurrentController
                cc.Controller = tool as IController;
            }
        }

        //스케일변경
        private void spinEdit_scaleValue_EditValueChanged(object sender, EventArgs e)
        {
            SpinEdit ctrl = sender as SpinEdit;
            if (ctrl == null) return;

            // Values below 10 or above 500 are written back clamped, e.g. 600 becomes 500, and on
            // that pass nothing is stored or rendered; only values from 10 to 500 reach
            // ScalePercentage.
            decimal change = decimal.Parse(ctrl.Value.ToString());
            if(change < 10)
                ctrl.Value = 10;
            else if(change > 500)
                ctrl.Value = 500;
            else
            {
                _printApp.ScalePercentage = change;

                ExcuteRender();
            }
        }


        /// <summary>
        /// 실제 확대
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEdit1_EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit chk = sender as DevExpress.XtraEditors.CheckEdit;
            if (chk == null) return;

            _printApp.IsRealSize = chk.Checked;
            this.ExcuteRender();
        }

        /// <summary>
        /// 용지방향 변경이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageComboBoxEdit_pageDir_EditValueChanged(object sender, EventArgs e)
        {

            ImageComboBoxEdit ctrl = sender as ImageComboBoxEdit;
            if (ctrl == null) return;

            PageDir pd;
            // Text that is not a PageDir name is treated as Landscape.
            if (!Enum.TryParse<PageDir>(ctrl.Text, out pd))
                pd = PageDir.Landscape;

            // Landscape is true only for PageDir.Landscape; any other value gives portrait.
            _printApp.Landscape = (pd == PageDir.Landscape) ? true : false;
            this.ExcuteRender();
        }

        /// <summary>
        /// 용지세로위치 변경이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageComboBoxEdit_verticalAlign_EditValueChanged(object sender, EventArgs e)
        {

            ImageComboBoxEdit ctrl = sender as ImageComboBoxEdit;
            if (ctrl == null) return;

            FitVerticalPosition pos;
            // Text that does not parse falls back to Center.
            if (!Enum.TryParse<FitVerticalPosition>(ctrl.Text, out pos))
                pos = FitVerticalPosition.Center;

            _printApp.VerticalPosition = pos;
            this.ExcuteRender();
        }

        /// <summary>
        /// 용지가로위치 변경이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageComboBoxEdit_horizontalAlign_EditValueChanged(object sender, EventArgs e)
        {
            ImageComboBoxEdit ctrl = sender as ImageComboBoxEdit;
            if (ctrl == null) return;

            FitHorizontalPosition pos;
            // Text that does not parse falls back to Center.
            if (!Enum.TryParse<FitHorizontalPosition>(ctrl.Text, out pos))
                pos = FitHorizontalPosition.Center;

            _printApp.HorizontalPosition = pos;
            this.ExcuteRender();
        }

        /// <summary>
        /// 용지색상 선택 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageComboBoxEdit_pageColor_EditValueChanged(object sender, EventArgs e)
        {

            ImageComboBoxEdit ctrl = sender as ImageComboBoxEdit;
            if (ctrl == null) return;

            PageColor mode;
            // Text that does not parse falls back to PageColor.Color.
            if (!Enum.TryParse<PageColor>(ctrl.Text, out mode))
                mode = PageColor.Color;

            _printApp.ColorMode = mode;
            this.ExcuteRender();
        }

        /// <summary>
        /// 선굵기 변경이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageComboBoxEdit_pageLineThick_EditValueChanged(object sender, EventArgs e)
        {
            ImageComboBoxEdit ctrl = sender as ImageComboBoxEdit;
            if (ctrl == null) return;

            // The first thickness entry maps back to -1, the same value Init treats as no
            // thickness set.
            if (ctrl.Text.Equals(EnumType.Thickness[0]))
            {
                _printApp.Thickness = -1;
            }
            else
            {
                // The unit suffix added in Init is stripped before parsing, e.g. "0.5mm" gives
                // 0.5.
                string num = ctrl.Text.Replace(Units.mm.ToString(), "");
                _printApp.Thickness = float.Parse(num);
            }
            this.ExcuteRender();
        }


        /// <summary>
        /// 프린터 속성
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelControl_printProperty_Click(object sender, EventArgs e)
        {
            PrintDialog dlg = new PrintDialog();
            // The dialog edits the shared print document; a cancel leaves everything as it was.
            dlg.Document = _printApp.Document;
            if (dlg.ShowDialog() != DialogResult.OK) return;

            // The printer name and orientation are read back from _printApp after the dialog, and
            // the paper list is rebuilt for the possibly changed driver.
            imageComboBoxEdit_printDriver.Text = _printApp.PrintName;
            this.PaperSizeRefresher(true);

            string dir = PageDir.Portrait.ToString();
            if (_printApp.Landscape)
                dir = PageDir.Landscape.ToString();

            imageComboBoxEdit_pageDir.Text = dir;
            this.ExcuteRender();
        }

        /// <summary>
        /// 페이지 속성
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelControl_pageProperty_Click(object sender, EventArgs e)
        {
            PageSetupDialog dlg = new PageSetupDialog();
            // EnableMetric shows the dialog's margins in metric units.
            dlg.EnableMetric = true;
            dlg.Document = _printApp.Document;
            if (dlg.ShowDialog() != DialogResult.OK) return;

            // Paper name and orientation are read back from _printApp after the dialog; the paper
            // list is not rebuilt.
            imageComboBoxEdit_pageSize.Text = _printApp.PaperSize.PaperName;
            string dir = PageDir.Portrait.ToString();
            if (_printApp.Landscape)
                dir = PageDir.Landscape.ToString();

            imageComboBoxEdit_pageDir.Text = dir;
            this.ExcuteRender();
        }

        /// <summary>
        /// paperSize 리프레쉬 리스트 갱신
        /// </summary>
        private void PaperSizeRefresher(bool initDriver, string defaultName = "")
        {
            // Only with initDriver true is the map re-read from the printer before listing;
            // otherwise the current map contents are shown.
            if (initDriver) _printApp.InitPrintPaperSizes();

            imageComboBoxEdit_pageSize.Properties.Items.Clear();

            int i = 0;
            foreach (System.Drawing.Printing.PaperSize sz in _printApp.PaperSizeMap.Values)
            {
                imageComboBoxEdit_pageSize.Properties
                    .Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                                        sz.PaperName, sz.PaperName, i));
                ++i;
            }

            // The name to select is chosen in this order: defaultName if given, the current paper
            // if it is in the map, "A3" if present, else the first key. Example: current "Letter"
            // missing and map holding A4 and A3 gives "A3". With an empty map the current paper
            // name is kept even though no item matches it.
            string setName = defaultName;
            if (string.IsNullOrEmpty(setName))
            {
                setName = _printApp.PaperSize.PaperName;
                if (!_printApp.PaperSizeMap.ContainsKey(setName))
                {
                    if (_printApp.PaperSizeMap.Count != 0)
                    {
                        if (_printApp.PaperSizeMap.ContainsKey("A3"))
                            setName = "A3";
                        else
                            setName = _printApp.PaperSizeMap.First().Key;
                    }
                }
            }
            imageComboBoxEdit_pageSize.Text = setName;

        }

        /// <summary>
        /// 프린터 렌더링
        /// </summary>
        private void ExcuteRender()
        {
            // Outside a FrmPrint parent, for example before the control is placed on a form, no
            // preview is refreshed.
            FrmPrint frm = this.ParentForm as FrmPrint;
            if (frm == null) return;

            frm.PreviewRefresh();
        }

    }
}
