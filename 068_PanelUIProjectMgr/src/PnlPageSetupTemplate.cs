/*
 * Edits the page setup of a CircuitSheet and previews it. The constructor builds the lookup tables
 * and the drop-down menus. SetSheet loads a sheet into _cacheSheet and fills the editors. The menu
 * handlers keep unit, sheet size and section start characters consistent with each other. GetSheet
 * writes the editor values back onto _cacheSheet and returns it. ShowPreview draws either the
 * frame built from GetSheet or the figures held in EnfoceSymbol into a CadControl on the preview
 * tab. Most handlers read _cacheSheet, so SetSheet should run before the preview or the size menu
 * is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Setting;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevxWrapper;
using Localization;
using LocalizationPackage;

namespace PanelUI.ProjectMgr {
    /// <summary>
    /// 圖面設定樣本
    /// </summary>
    [Localizable(true)]
    public partial class PnlPageSetupTemplate : XtraUserControl {
        /// <summary>
        /// Caption of the first sheet-size menu item. It is not a key in _sheetSizeMap, so picking
        /// it unlocks the width and height editors and takes the size from _cacheSheet.
        /// </summary>
        private string _customId = "Custom";

        /// <summary>
        /// 圖面設定樣本
        /// </summary>
        public PnlPageSetupTemplate() {
            // The designer controls must exist before Init assigns menus to them, and the maps
            // must exist before any menu handler or SetSheetSize can run.
            InitializeComponent();
            InitMap();
            Init();

            this.teSectionFrameThickness.EditValueChanging += teSectionFrameThickness_EditValueChanging;
            // The preview is redrawn each time the preview tab becomes selected, so it reflects
            // the latest editor values.
            this.xtc_setting.SelectedPageChanged += xtraTabControl_setting_SelectedPageChanged;
        }

        /// <summary>
        /// Builds the drop-down menus. The size menu holds Custom plus A0–A10, B0–B10 and C0–C10
        /// (34 items), with a separator before each series; every caption except Custom is a key in
        /// _sheetSizeMap.
        /// </summary>
        private void Init() {
            DXPopupMenu menuUnit = new DXPopupMenu();
            menuUnit.Items.Add(new DXMenuItem("mm", this.unit_Click));
            menuUnit.Items.Add(new DXMenuItem("inch", this.unit_Click));
            this.ddbUnit.DropDownControl = menuUnit;

            DXPopupMenu menu = new DXPopupMenu();
            var menuItemCustom = new DXMenuItem(_customId, new EventHandler(this.sheetSize_Click));
            menu.Items.Add(menuItemCustom);

            List<string> chars = new List<string>() { "A", "B", "C" };
            foreach (var ch in chars) {
                for (int i = 0; i <= 10; i++) {
                    string itemName = ch + i.ToString();
                    var item = new DXMenuItem(itemName, this.sheetSize_Click);
                    if (i == 0) item.BeginGroup = true;
                    menu.Items.Add(item);
                }
            }
            this.ddbSheetSize.DropDownControl = menu;

            DXPopupMenu menu3 = new DXPopupMenu();
            menu3.Items.Add(new DXMenuItem("1", new EventHandler(this.horiSectionStartChar_Click)));
            menu3.Items.Add(new DXMenuItem("A", new EventHandler(this.horiSectionStartChar_Click)));
            this.ddbHoriSectionStartChar.DropDownControl = menu3;

            DXPopupMenu menu4 = new DXPopupMenu();
            menu4.Items.Add(new DXMenuItem("1", new EventHandler(this.vertSectionStartChar_Click)));
            menu4.Items.Add(new DXMenuItem("A", new EventHandler(this.vertSectionStartChar_Click)));
            this.ddbVertSectionStartChar.DropDownControl = menu4;

            // Index 0 of the radio group means horizontal-long orientation, as SetSheet and
            // GetSheet read it. Tab index 0 is the preview page, since it was added first.
            this.rdPageForm.SelectedIndex = 0;
            this.xtc_setting.SelectedTabPageIndex = 0;
        }

        private Dictionary<string, int> _unitMap;
        /// <summary>
        /// Pairs the horizontal and vertical start characters so that one axis is numbered with
        /// digits and the other with letters.
        /// </summary>
        private Dictionary<string, string> _sectionCharChooseMap;
        /// <summary>
        /// Fixed paper sizes in whole millimetres, keyed by the size menu captions.
        /// </summary>
        private Dictionary<string, System.Drawing.Size> _sheetSizeMap;

        private void InitMap() {
            _unitMap = UnitMap();
            _sectionCharChooseMap = SectionCharSelectionMap();
            _sheetSizeMap = SheetSizeMap();
        }

        private Dictionary<string, int> UnitMap() {
            return new Dictionary<string, int>() { { "mm", 0 }, { "inch", 0 } };
        }

        private Dictionary<string, string> SectionCharSelectionMap() {
            return new Dictionary<string, string>() { { "1", "A" }, { "A", "1" } };
        }

        /// <summary>
        /// Width is the shorter side in each entry, for example A4 is 210 × 297. Orientation is
        /// kept separately in rdPageForm.
        /// </summary>
        private Dictionary<string, System.Drawing.Size> SheetSizeMap() {
            var sizeMap = new Dictionary<string, System.Drawing.Size>() {
                {"A10", new System.Drawing.Size(26,37)},
                {"A9", new System.Drawing.Size(37,52)},
                {"A8", new System.Drawing.Size(52,74)},
                {"A7", new System.Drawing.Size(74,105)},
                {"A6", new System.Drawing.Size(105,148)},
                {"A5", new System.Drawing.Size(148, 210)},
                {"A4", new System.Drawing.Size(210,297)},
                {"A3", new System.Drawing.Size(297,420)},
                {"A2", new System.Drawing.Size(420,594)},
                {"A1", new System.Drawing.Size(594,841)},
                {"A0", new System.Drawing.Size(841,1189)},
                {"B10", new System.Drawing.Size(31,44)},
                {"B9", new System.Drawing.Size(44,62)},
                {"B8", new System.Drawing.Size(62,88)},
                {"B7", new System.Drawing.Size(88,125)},
                {"B6", new System.Drawing.Size(125,176)},
                {"B5", new System.Drawing.Size(176,250)},
                {"B4", new System.Drawing.Size(250,353)},
                {"B3", new System.Drawing.Size(353,500)},
                {"B2", new System.Drawing.Size(500,707)},
                {"B1", new System.Drawing.Size(707,1000)},
                {"B0", new System.Drawing.Size(1000,1414)},
                {"C10", new System.Drawing.Size(28,40)},
                {"C9", new System.Drawing.Size(40,57)},
                {"C8", new System.Drawing.Size(57,81)},
                {"C7", new System.Drawing.Size(81,114)},
                {"C6", new System.Drawing.Size(114,162)},
                {"C5", new System.Drawing.Size(162,229)},
                {"C4", new System.Drawing.Size(229,324)},
                {"C3", new System.Drawing.Size(324,458)},
                {"C2", new System.Drawing.Size(458,648)},
                {"C1", new System.Drawing.Size(648,917)},
                {"C0", new System.Drawing.Size(917,1297)},
            };
            return sizeMap;
        }

        /// <summary>
        /// Sheet being edited, set by SetSheet and null before that. SetSheetSize reads its Width
        /// and Height (in mm) for custom sizes, and GetSheet writes into this same object.
        /// </summary>
        private CircuitSheet _cacheSheet;
        private void PnlDesignTemplate_Load(object sender, EventArgs e) {
            // When EnfoceSymbol is null, ShowPreview draws the frame from the current editor
            // values instead.
            this.ShowPreview(EnfoceSymbol);
        }

        #region Event handler

        /// <summary>
        /// 標籤頁切換時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void xtraTabControl_setting_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            DevExpress.XtraTab.XtraTabControl c = sender as DevExpress.XtraTab.XtraTabControl;
            if (c == null) return;
            // Compares against the Name the designer gave the preview tab page; renaming that page
            // would stop the redraw.
            if (c.SelectedTabPage.Name != "xtraTabPage_preview") return;

            this.ShowPreview(EnfoceSymbol);
        }

        void teSectionFrameThickness_EditValueChanging(object sender, ChangingEventArgs e) {

        }

        private void unit_Click(object sender, EventArgs e) {
            // The old unit must be read before SetDropDownText overwrites it. Without it,
            // ChangeScalarValues could not tell whether a conversion is needed.
            string oldUnit = this.ddbUnit.Text;
            SetDropDownText(this.ddbUnit, sender);
            // Recomputes width and height from the table, or from the cached sheet for custom
            // sizes, in the newly chosen unit.
            SetSheetSize(this.ddbSheetSize.Text, this.ddbUnit.Text);
            string repUnit = this.ddbUnit.Text;
            ChangeScalarValues(oldUnit, repUnit);
        }

        private void horiSectionStartChar_Click(object sender, EventArgs e) {
            string horiStartChar = this.GetDropDownText(sender);
            this.ddbHoriSectionStartChar.Text = horiStartChar;
            // The caption must be "1" or "A". Any other text, including the empty string that
            // GetDropDownText returns for a non-menu sender, has no key in the map.
            string vertStartChar = _sectionCharChooseMap[horiStartChar];
            this.ddbVertSectionStartChar.Text = vertStartChar;
        }

        private void vertSectionStartChar_Click(object sender, EventArgs e) {
            string vertStartChar = this.GetDropDownText(sender);
            this.ddbVertSectionStartChar.Text = vertStartChar;
            string horiStartChar = _sectionCharChooseMap[vertStartChar];
            this.ddbHoriSectionStartChar.Text = horiStartChar;
        }

        private void sheetSize_Click(object sender, EventArgs e) {
            string sizeChar = GetDropDownText(sender);
            this.ddbSheetSize.Text = sizeChar;
            // Fills the width and height editors for the chosen size and enables them only for
            // Custom.
            SetSheetSize(sizeChar, this.ddbUnit.Text);
        }

        #endregion

        /// <summary>
        /// Converts frame thickness and grid step when the unit really changes. For example, mm to
        /// inch uses ratio 0.0393701, so a thickness of 2 becomes 0.0787, shown as "0.1", and a
        /// grid step of 10 becomes 0.393701. Inch to mm multiplies by 25.4.
        /// </summary>
        private void ChangeScalarValues(string oldUnit, string repUnit) {
            if (oldUnit.Equals(repUnit)) return;
            double thickness = Convert.ToDouble(this.teSectionFrameThickness.Text);
            double gridStepVal = decimal.ToDouble(this.seGridStep.Value);

            //inch—mm:25.4
            double ratio = 0.0393701;
            if (repUnit.Equals("mm")) {
                ratio = 25.4;
            }

            double repThickness = ToConvert(thickness, ratio);
            double repGridStepVal = ToConvert(gridStepVal, ratio);
            this.teSectionFrameThickness.Text = repThickness.ToString("0.0");
            this.seGridStep.Value = (decimal)repGridStepVal;
        }

        private double ToConvert(double val, double ratio) {
            return val * ratio;
        }

        private void SetDropDownText(DevExpress.XtraEditors.DropDownButton ddb, object item) {
            string text = GetDropDownText(item);
            ddb.Text = text;
        }

        /// <summary>
        /// Returns the menu item's caption, or an empty string when the sender is not a DXMenuItem.
        /// </summary>
        private string GetDropDownText(object item) {
            DXMenuItem menuItem = item as DXMenuItem;
            if (menuItem != null) return menuItem.Caption;
            else return "";
        }

        /// <summary>
        /// Only 1 maps to "mm"; any other value gives "inch".
        /// </summary>
        private string GetUnitString(int i) {
            return i == 1 ? "mm" : "inch";
        }

        private int SortName(CircuitDesignPackage.Misc.AutoCompleteName ac1, CircuitDesignPackage.Misc.AutoCompleteName ac2) {
            return ac1.Name.CompareTo(ac2.Name);
        }

        /// <summary>
        /// 設定圖面
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="blockUnit">阻擋目前單位進入編輯狀態</param>
        /// <param name="blockPage">阻擋圖面編輯狀態</param>
        /// <param name="InitSymbol"></param>
        public void SetSheet(CircuitSheet sheet, bool blockUnit, bool blockPage, bool InitSymbol = true) {
            // A null sheet falls back to the defaults from GetInitSheet with no project setting.
            if (sheet != null) _cacheSheet = new CircuitSheet(sheet);
            else _cacheSheet = GetInitSheet();

            this.ddbSheetSize.Text = _cacheSheet.SizeChar;
            this.ddbUnit.Text = _cacheSheet.Unit;
            // Runs after _cacheSheet and both texts are set, because a custom size reads its width
            // and height from _cacheSheet.
            SetSheetSize(this.ddbSheetSize.Text, this.ddbUnit.Text);
            this.seGridStep.EditValue = _cacheSheet.GridStepX;
            this.rdPageForm.SelectedIndex = (_cacheSheet.HorizontalLong) ? 0 : 1;

            this.seHoriSectionNumbers.Text = _cacheSheet.HoriSectionNums.ToString();
            this.ddbHoriSectionStartChar.Text = _cacheSheet.HoriStartChar;
            this.seVertSectionNumbers.Text = _cacheSheet.VertSectionNums.ToString();
            this.ddbVertSectionStartChar.Text = _cacheSheet.VertStartChar;
            this.teSectionFrameThickness.EditValue = _cacheSheet.SectionFrameThickness;
            this.ceShowSectionFrameLine.Checked = _cacheSheet.ShowSectionFrameSeparatorLine;
            // Any blocking is applied after the fields are filled. EnablePageSet then re-decides
            // whether width and height are editable, overriding what SetSheetSize set.
            if (blockUnit) EnableUnitSet(false);
            else EnableUnitSet(true);
            if (blockPage) EnablePageSet(false);
            else EnablePageSet(true);
            // Clearing the enforced figures makes the next preview draw the sheet frame again.
            if (InitSymbol) EnfoceSymbol = null;
        }

        /// <summary>
        /// Any unit other than "mm" is treated as inch. For example, A4 in inch gives 210 ×
        /// 0.0393701 = 8.27, shown as "8.3", and 297 gives "11.7". A custom size with no cached
        /// sheet shows 0 × 0.
        /// </summary>
        private void SetSheetSize(string sizeChar, string unit) {
            Size size = new System.Drawing.Size(0, 0);
            if (!_sheetSizeMap.ContainsKey(sizeChar)) {
                this.teLandscape.Enabled = true;
                this.tePortrait.Enabled = true;
                if (_cacheSheet != null) {
                    // Convert.ToInt32 rounds the stored millimetre size to a whole number before
                    // it is displayed.
                    size.Width = Convert.ToInt32(_cacheSheet.Width);
                    size.Height = Convert.ToInt32(_cacheSheet.Height);
                }
            } else {
                this.teLandscape.Enabled = false;
                this.tePortrait.Enabled = false;
                size = _sheetSizeMap[sizeChar];
            }
            if (unit.Equals("mm")) {
                this.teLandscape.Text = size.Width.ToString();
                this.tePortrait.Text = size.Height.ToString();
            } else {
                double w = size.Width * 0.0393701; //default:mm  to inch
                double h = size.Height * 0.0393701; //default:mm  to inch
                this.teLandscape.Text = w.ToString("0.0"); ;
                this.tePortrait.Text = h.ToString("0.0");
            }
        }

        private void EnableUnitSet(bool enable) {
            this.ddbUnit.Enabled = enable;
            this.seGridStep.Enabled = enable;
        }

        private void EnablePageSet(bool enable) {
            this.ddbSheetSize.Enabled = enable;
            bool pageEn = enable;
            // With page editing allowed, width and height are editable only for sizes not in the
            // table, such as Custom. With page editing blocked, every page field is disabled.
            if (enable) {
                if (!_sheetSizeMap.ContainsKey(this.ddbSheetSize.Text)) pageEn = true;
                else pageEn = false;
            }
            this.teLandscape.Enabled = pageEn;
            this.tePortrait.Enabled = pageEn;
            this.rdPageForm.Enabled = enable;
            this.seHoriSectionNumbers.Enabled = enable;
            this.ddbHoriSectionStartChar.Enabled = enable;
            this.seVertSectionNumbers.Enabled = enable;
            this.ddbVertSectionStartChar.Enabled = enable;
            this.teSectionFrameThickness.Enabled = enable;
            this.ceShowSectionFrameLine.Enabled = enable;
        }

        /// <summary>
        /// 取得圖面
        /// </summary>
        /// <returns></returns>
        public CircuitSheet GetInitSheet(ProjectSetting ps = null) {
            var sheet = new CircuitSheet();
            var sheetSet = new SheetSet();
            //讀取設定，若無設定則依設定檔
            if (ps != null) {
                sheetSet = ps.SheetSet;
            }
            sheet.SizeChar = sheetSet.PaperSize;
            sheet.Unit = GetUnitString(sheetSet.Unit);
            sheet.GridStepX = sheetSet.GridSize;
            sheet.GridStepY = sheetSet.GridSize;
            sheet.HorizontalLong = true;
            sheet.HoriSectionNums = sheetSet.ColSections;
            sheet.HoriStartChar = sheetSet.StartColChar;
            sheet.VertSectionNums = sheetSet.RowSections;
            sheet.VertStartChar = sheetSet.StartRowChar;
            sheet.SectionFrameThickness = sheetSet.FrameThickness;
            sheet.ShowSectionFrameSeparatorLine = true;
            return sheet;
        }

        /// <summary>
        /// When a sheet is cached, that same object is overwritten and returned. ShowPreview also
        /// calls this, so each frame preview updates _cacheSheet.
        /// </summary>
        public CircuitSheet GetSheet() {
            CircuitSheet sheet = new CircuitSheet();
            if (_cacheSheet != null) sheet = _cacheSheet;
            double girdStepX = decimal.ToDouble(this.seGridStep.Value);
            sheet.GridStepX = girdStepX;
            sheet.GridStepY = girdStepX;
            sheet.Unit = this.ddbUnit.Text;
            sheet.SizeChar = this.ddbSheetSize.Text;
            sheet.HoriStartChar = this.ddbHoriSectionStartChar.Text;
            sheet.VertStartChar = this.ddbVertSectionStartChar.Text;
            // Width and height are stored in millimetres whatever unit is shown. For example, 8.3
            // inch becomes 210.82.
            sheet.Width = GetSheetWidth();
            sheet.Height = GetSheetHeight();
            sheet.HoriSectionNums = decimal.ToInt32(this.seHoriSectionNumbers.Value);
            sheet.VertSectionNums = decimal.ToInt32(this.seVertSectionNumbers.Value);
            // Throws if the thickness text is not numeric, so ErrorMessage is the check to run
            // first.
            sheet.SectionFrameThickness = Convert.ToDouble(this.teSectionFrameThickness.Text);
            sheet.HorizontalLong = ((this.rdPageForm.SelectedIndex == 0));
            sheet.ShowSectionFrameSeparatorLine = this.ceShowSectionFrameLine.Checked;
            return sheet;
        }

        /// <summary>
        /// Returns the size in the unit currently displayed, unlike GetSheetWidth and
        /// GetSheetHeight, which convert to millimetres.
        /// </summary>
        public Size GetSheetSize() {
            // Both size fields are parsed as numbers and rounded to whole numbers.
            int width = Convert.ToInt32(Convert.ToDouble(this.teLandscape.Text));
            int height = Convert.ToInt32(Convert.ToDouble(this.tePortrait.Text));
            return new Size(width, height);
        }

        public double GetSheetWidth() {
            // Any unit other than "mm" is taken as inch and multiplied by 25.4. For example, 11.7
            // becomes 297.18.
            double width = Convert.ToDouble(this.teLandscape.Text);
            string unit = this.ddbUnit.Text;
            if (unit.Equals("mm")) return width;
            else return width * 25.4;
        }

        public double GetSheetHeight() {
            double height = Convert.ToDouble(this.tePortrait.Text);
            string unit = this.ddbUnit.Text;
            if (unit.Equals("mm")) return height;
            else return height * 25.4;
        }

        /// <summary>
        /// Figures to preview instead of the sheet frame. ShowPreview stores them, SetSheet clears
        /// them when InitSymbol is true, and the load and tab-change handlers pass them back in.
        /// </summary>
        public IEnumerable<IFigure> EnfoceSymbol { get; set; }
        
        public void ShowPreview(IEnumerable<IFigure> fs = null) {

            // The CadControl is created on the first call and reused by every later call.
            if (this.pnlCadcon.Controls.Count == 0) {
                CadControl c = new CadControl();
                c.Dock = DockStyle.Fill;

                //避免重覆新增之Snippet
                if (this.pnlCadcon.Controls.Count == 0) this.pnlCadcon.Controls.Add(c);
            }

            // If the first child of the panel is not a CadControl, nothing is drawn.
            CadControl cc = this.pnlCadcon.Controls[0] as CadControl;
            if (cc == null) return;

            // Clearing first keeps successive previews from stacking on top of each other.
            cc.FigureContainer.Clear();
            
            if (fs == null) {
                // Builds the frame figures from the current editor values, which also writes those
                // values into _cacheSheet.
                var sheetForPreview = GetSheet();
                SheetFrameCreator sc = new SheetFrameCreator(cc, sheetForPreview);
                var ls = sc.Create();
                foreach (var l in ls) {
                    cc.FigureContainer.AddFigure(l);
                }
            } else {
                ZenbeNex.Helper.FigureLoaderHelper.InitFigure(cc, fs);
                // The given figures are wrapped in one compound figure and remembered, so later
                // tab switches show them again.
                cc.FigureContainer.AddFigure(new CompoundFigure(fs));
                EnfoceSymbol = fs;
            }
            // Fits the view to the drawn content, then forces a full repaint.
            cc.ZoomDocumentArea();
            cc.View.RenderAll(true);

        }

        /// <summary>
        /// Returns true, after showing a localized error box, when the frame thickness or the grid
        /// step fails DevxComponentUtil's decimal check with 0.01. Returns false when both pass.
        /// </summary>
        public bool ErrorMessage() {
            var localizerMenu = LocalizerUtil.GetMenuLocalizer();

            string str = "";
            string stitle = localizerMenu.GetCaption(MenuStrings.FigureSetting);
            if (!DevxComponentUtil.ValidTextEditDecimalVal(this.teSectionFrameThickness, 0.01) || !DevxComponentUtil.ValidSpinEditDecimalVal(this.seGridStep, 0.01M)) {
                str = localizerMenu.GetCaption(MenuStrings.ThisDataTypeIsNotLegal);
                XtraMessageBox.Show(str, stitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            } else return false;
        }

    }
}
