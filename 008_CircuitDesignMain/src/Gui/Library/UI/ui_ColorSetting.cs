/*
 * Shows the color records returned by the database in an editable grid, checks the user's edits
 * and writes them back, or lets the user pick colors by abbreviation. The constructor builds the
 * grid through InitColorInfo, and SetButtonVisible later chooses between save mode and select mode
 * from the authorization flag. Editing a cell raises a flag that a later focus change uses to
 * trigger SaveColor. SaveColor checks every row, sends the whole list to the database, then
 * reloads the grid. Double-clicking a row or pressing the confirm button appends abbreviations to
 * SelColors and sets DialogResult to OK.
 */
namespace Gui.Library.UI
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using LocalizationPackage;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Layout;

    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.ViewInfo;

    using DevExpress.XtraGrid.Views.Base;
    #endregion

    public class ui_ColorSetting : DevExpress.XtraEditors.XtraForm
    {
        #region Fields
        /// <summary>
        /// Built again on every qualifying right-click by InitControls, so it never keeps items
        /// from an earlier click.
        /// </summary>
        private ContextMenu _cxtMenu;
        private Localization.MenuLocalizer _loc;
        /// <summary>
        /// Set when any cell starts changing and cleared only inside SaveColor just before the
        /// database write; a failed validation leaves it set, so the next focus change tries to
        /// save again.
        /// </summary>
        private bool _modificationChk;
        /// <summary>
        /// Fixed at construction; it gates grid editing, the save button, Ctrl+S and the context
        /// menu.
        /// </summary>
        private bool _authorized;
        /// <summary>
        /// Stays false until SetButtonVisible is called.
        /// </summary>
        private bool _useConfirm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        public DevExpress.XtraEditors.SimpleButton btnClose;
        public DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraGrid.GridControl ColorListGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ColorListGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        public DevExpress.XtraEditors.SimpleButton btnConfirm;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        public ui_ColorSetting(bool authorized)
        {
            // Must run first, because InitColorInfo works on the grid controls it creates.
            InitializeComponent();
            _modificationChk = false;
            // Must be assigned before InitColorInfo, which sets the grid's Editable option from
            // this value.
            _authorized = authorized;            
            _loc = Localization.LocalizerUtil.GetMenuLocalizer();
            SelColors = new List<string>();
            InitColorInfo();
        }

        /// <summary>
        /// Abbreviations picked by the user; nothing in this class clears it, so repeated
        /// selections keep adding to it.
        /// </summary>
        private List<string> bm;
        public List<string> SelColors { get { return bm; } set { bm = value; } }
     
        #endregion

        #region Custom Functions
        /// <summary>
        /// 대화상자 위치 설정
        /// </summary>
        /// <param name="ctrl">설정할 대화상자</param>
        public void SetLocation(Control ctrl)
        {
            if (ctrl == null) return;

            // Finds the centre of ctrl and moves this form so their centres match. Example: ctrl
            // spans 100–300 across and 50–150 down, giving a centre of (200,100); for a 400×200
            // form, ii=200 and jj=-100, so Location becomes (0,0).
            int mod_i = ctrl.Left + (ctrl.Right - ctrl.Left) / 2;
            int mod_j = ctrl.Top - (ctrl.Top - ctrl.Bottom) / 2;
            Point pt = new Point(mod_i, mod_j);

            int ii = (this.Right - this.Left) / 2;
            int jj = (this.Top - this.Bottom) / 2;
            this.Location = new Point(mod_i - ii, mod_j + jj);
        }        
        #endregion

        #region Button Event
        /// <summary>
        /// 선택 버튼 Visible 설정
        /// </summary>
        public void SetButtonVisible(bool useConfirm)
        {
            _useConfirm = useConfirm;
            // Unauthorized users get neither button; the grid was already made read-only by
            // InitColorInfo.
            if (_authorized)
            {
                if (_useConfirm)
                {
                    btnSave.Visible = false;
                    btnConfirm.Visible = true;
                    // Select mode locks the grid so the rows serve only as choices.
                    ColorListGridView.OptionsBehavior.Editable = false;
                }
                else
                {
                    btnSave.Visible = true;                    
                    btnConfirm.Visible = false;                    
                }
            }
            else
            {
                btnSave.Visible = false;                
                btnConfirm.Visible = false;                
            }
        }

        /// <summary>
        /// ESC 처리
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form, and the key is still passed to the base handler afterwards.
            if (keyData == Keys.Escape) this.Close();

            if (keyData == (Keys.S | Keys.Control))
            {
                // Works whichever buttons are visible, as long as the user is authorized.
                if (_authorized) SaveColor();
            }            
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Custom Function
        /// <summary>
        /// Color 입력, Context메뉴 입력, BindingList 입력 및 그리드 표현, 네비게이션 바에 Hidden처리
        /// </summary>
        private void InitColorInfo()
        {           
            // A new list is built on each call and then replaces the grid's data source, so a
            // reload drops any rows that were not saved.
            BindingList<LibraryColor> cl = new BindingList<LibraryColor>();
            cl.AddingNew += new AddingNewEventHandler(Color_AddingNew);
            InitColorBindingProperties(cl);
            
            List<NetDataPkg.ColorCodeElement> list = CircuitDesignPresentor.Helper.Library.DBCommand.GetColors();
            // When the lookup returns null, the grid keeps its previous data source, or none on
            // the first call.
            if (list == null) return;

            foreach (NetDataPkg.ColorCodeElement elm in list)
            {
                if (elm == null) continue;

                // The stored integer includes alpha, so the alpha value comes back as saved.
                Color clr = Color.FromArgb(elm.Argb);
                LibraryColor gslc = new LibraryColor(elm.Id, elm.Name, elm.Abbreviation, clr);
                cl.Add(gslc);
            }
            ColorListGridControl.DataSource = cl;
            // Columns are looked up by LibraryColor property name. Id is hidden but still bound,
            // so SaveColor can tell existing records from new ones.
            ColorListGridView.Columns["Id"].Visible = false;
            ColorListGridView.Columns["Color"].ColumnEdit = new RepositoryItemColorEdit();

            if (_loc != null)
            {
                ColorListGridView.Columns["Name"].Caption = _loc.GetCaption(MenuStrings.Name);
                ColorListGridView.Columns["Abbreviation"].Caption = _loc.GetCaption(MenuStrings.Abbreviation);
                ColorListGridView.Columns["Color"].Caption = "RGB";
            }

            foreach (DevExpress.XtraGrid.Columns.GridColumn column in ColorListGridView.Columns)
            {
                column.AppearanceHeader.Font = new Font("Tahoma", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
                column.AppearanceCell.Font = new Font("Tahoma", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            }

            ColorListGridView.BestFitColumns();
            // Applied after every reload, so editing follows the authorization flag each time the
            // grid is rebuilt.
            ColorListGridView.OptionsBehavior.Editable = _authorized;
        }
        #endregion

        #region Color AddingNew
       /// <summary>
       /// New 버튼 생성
       /// </summary>       
        private void Color_AddingNew(object sender, AddingNewEventArgs e)        
        {
            // Empty strings instead of null let SaveColor call Trim safely, and an empty Id makes
            // SaveColor generate a new one. default(Color) has ToArgb 0, so a row whose color was
            // never set is caught by the empty-color check.
            e.NewObject = new LibraryColor(string.Empty, string.Empty, string.Empty,default(Color));            
        }

        /// <summary>
        /// New버튼,Remove버튼,편집, 리스트 활성화 기능 부여
        /// </summary>
        /// <param name="cl"></param>
        private void InitColorBindingProperties(BindingList<LibraryColor> cl)
        {            
            // AllowNew is needed for the grid's add-row action; AllowRemove is needed for
            // DeleteRow.
            cl.AllowNew = true;
            cl.AllowRemove = true;
            cl.RaiseListChangedEvents = true;
            cl.AllowEdit = true;
        }
        #endregion

        #region DevEpress Context Menu
        /// <summary>
        /// Context메뉴 생성
        /// </summary>
        /// <param name="row"></param>
        private void InitControls(string row)
        {           
            _cxtMenu = new ContextMenu();           

            // Only "Color" adds items; any other value leaves the menu empty.
            switch (row)
            {
                case "Color":
                    _cxtMenu.MenuItems.Add(_loc.GetCaption(MenuStrings.AddEx), new EventHandler(CxtMenu_ColorAdd_Click));
                    _cxtMenu.MenuItems.Add(_loc.GetCaption(MenuStrings.Delete), new EventHandler(CxtMenu_ColorDelete_Click));
                    break;                
            }
        }
        
        /// <summary>
        /// 저장고수(Color)
        /// </summary>
        private void SaveColor()
        {
            // Every row is checked before any message is shown. The first failing check, in the
            // order name, abbreviation, duplicate, color, shows its message and stops the save
            // with nothing written.
            List<NetDataPkg.ColorCodeElement> cl = new List<NetDataPkg.ColorCodeElement>();
            BindingList<LibraryColor> list = ColorListGridControl.DataSource as BindingList<LibraryColor>;
            Dictionary<string, string> keys = new Dictionary<string, string>();

            bool isEmptyValue = false;
            bool isEmptyKey = false;
            bool isKeyRedundant = false;
            bool isEmptyColor = false;

            if (list != null)
            {
                foreach (LibraryColor gsl in list)
                {
                    if (string.IsNullOrEmpty(gsl.Name.Trim()))
                    {
                        isEmptyValue = true;
                    }

                    if (string.IsNullOrEmpty(gsl.Abbreviation.Trim()))
                    {
                        isEmptyKey = true;
                    }
                    else
                    {
                        // Abbreviations are compared after trimming and with case counting, so "R"
                        // and " R" clash but "R" and "r" do not. Empty abbreviations are never
                        // checked against each other. A duplicate row is skipped, but the save is
                        // stopped anyway.
                        if (keys.ContainsKey(gsl.Abbreviation.Trim()))
                        {
                            isKeyRedundant = true;
                            continue;
                        }
                        keys.Add(gsl.Abbreviation.Trim(), gsl.Abbreviation.Trim());
                    }

                    // Any color whose ARGB value is 0 counts as unset, including fully transparent
                    // black.
                    if (gsl.Color.ToArgb() == 0) isEmptyColor = true;

                    NetDataPkg.ColorCodeElement dummy = new NetDataPkg.ColorCodeElement();
                    // Rows added in the grid have an empty Id and get a new one here; loaded rows
                    // keep their database Id.
                    dummy.Id = (string.IsNullOrEmpty(gsl.Id) ? CircuitDesignPackage.Generator.NewId() : gsl.Id);
                    dummy.Argb = gsl.Color.ToArgb();
                    dummy.Name = gsl.Name;
                    dummy.Abbreviation = gsl.Abbreviation;                   
                    cl.Add(dummy);
                }

                if (isEmptyValue)
                {
                    XtraMessageBox.Show(this, _loc.GetCaption(MenuStrings.IsEmptyName));
                    return;
                }

                if (isEmptyKey)
                {
                    XtraMessageBox.Show(this, _loc.GetCaption(MenuStrings.NameIsEmpty));
                    return;
                }

                if (isKeyRedundant)
                {
                    XtraMessageBox.Show(this, _loc.GetCaption(MenuStrings.NameIsMultply));
                    return;
                }

                if (isEmptyColor)
                {
                    XtraMessageBox.Show(this, _loc.GetCaption(MenuStrings.IsEmptyColor));
                    return;
                }             

                _modificationChk = false;
                // The whole list is sent at once, and the reload then gives the new rows the Ids
                // they were stored with.
                CircuitDesignPresentor.Helper.Library.DBCommand.UpdateColors(cl);
                InitColorInfo();
                XtraMessageBox.Show(this, _loc.GetCaption(MenuStrings.Changed));
            }
        }

        /// <summary>
        /// Context메뉴 Add이벤트(Color)
        /// </summary>
        private void CxtMenu_ColorAdd_Click(object sender, EventArgs e)
        {           
            // The new row comes from the bound list, whose AddingNew handler fills it with blank
            // values.
            ColorListGridView.AddNewRow();                        
        }

        /// <summary>
        /// Context메뉴 Delete이벤트(Color)
        /// </summary>
        private void CxtMenu_ColorDelete_Click(object sender, EventArgs e)
        {            
            ColumnView clv = (ColumnView)ColorListGridControl.FocusedView;

            LibraryColor gsl = clv.GetFocusedRow() as LibraryColor;

            int[] idx = clv.GetSelectedRows();
            
            string msg = _loc.GetCaption(MenuStrings.Confirm);
            // The user confirms before the focused row is checked; only the focused row is
            // deleted, even when several rows are selected.
            if (XtraMessageBox.Show(this, msg, string.Empty, MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            if (gsl == null) return;
                   
            // The record is deleted in the database right away, outside SaveColor, and the grid
            // row is removed after that call.
            bool delStat = CircuitDesignPresentor.Helper.Library.DBCommand.DeleteColor(gsl.Id);
            clv.DeleteRow(clv.FocusedRowHandle);            
        }
        #endregion

        #region DevXpress Event
        /// <summary>
        /// Grid Row변환에 다른 Event(Color)
        /// </summary>
        private void ColorListGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ColumnView clv = (ColumnView)ColorListGridControl.FocusedView;

            LibraryColor gsl = clv.GetFocusedRow() as LibraryColor;

            if (gsl == null) return;

            // Checks the newly focused row, not the row just left. Moving onto a saved row while
            // edits are pending saves the whole grid, and moving onto a new unsaved row does not.
            if (!string.IsNullOrEmpty(gsl.Id))
            {                
                if (_modificationChk)
                {
                    SaveColor();
                }
            }
        }

        /// <summary>
        /// Grid Row Cell편집에 다른 Event(Color)
        /// </summary>
        private void ColorListGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Fires as a value is being changed, before it is committed, so any edit attempt marks
            // the grid as modified.
            _modificationChk = true;
        }

        /// <summary>
        /// Grid Events(Color)
        /// </summary>
        private void ColorListGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            if (!_authorized) return;
            // In select mode the context menu is never shown, so rows can't be added or deleted
            // there.
            if (_useConfirm) return;

            InitControls("Color");
            _cxtMenu.Show(this.ColorListGridControl, new Point(e.X, e.Y));
        }
        #endregion

        private void ColorListGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Outside editing mode, a double-click on a data row returns that row's abbreviation
            // as the selection. Setting DialogResult closes a modally shown dialog.
            if (e.Clicks > 1 && !(_authorized && !_useConfirm))
            {
                GridHitInfo hitInfo = this.ColorListGridView.CalcHitInfo(e.X, e.Y);

                if (!hitInfo.InRow) return;

                // Reads only the hit row, so one double-click adds exactly one abbreviation,
                // whatever else is selected.
                string abb = this.ColorListGridView.GetRowCellValue(hitInfo.RowHandle, this.ColorListGridView.Columns["Abbreviation"]).ToString();
                SelColors.Add(abb);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// 선택 버튼
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Grid multi-select is on, so several abbreviations can be added; rows with a null
            // abbreviation are skipped, and OK is returned even when nothing is selected.
            int[] idx = ColorListGridView.GetSelectedRows();
            foreach (var i in idx)
            {
                object obj = ColorListGridView.GetRowCellValue(i, ColorListGridView.Columns["Abbreviation"]);
                if (obj == null) continue;
                string abb = obj.ToString();
                SelColors.Add(abb);
            }
            
            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// 닫기 버튼
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 저장 버튼
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checks the flag again instead of relying on the button being hidden.
            if (_authorized)
            {
                SaveColor();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Layout and appearance values come from the form's resources. This method also wires the
        /// grid control's MouseClick and the view's FocusedRowChanged, CellValueChanging and
        /// MouseDown events to the handlers above, and turns on multi-select, which the confirm
        /// button relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ui_ColorSetting));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ColorListGridControl = new DevExpress.XtraGrid.GridControl();
            this.ColorListGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColorListGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorListGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.ColorListGridControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelControl2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ColorListGridControl
            // 
            resources.ApplyResources(this.ColorListGridControl, "ColorListGridControl");
            this.ColorListGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.ColorListGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("ColorListGridControl.EmbeddedNavigator.AccessibleDescription");
            this.ColorListGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("ColorListGridControl.EmbeddedNavigator.AccessibleName");
            this.ColorListGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ColorListGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.ColorListGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColorListGridControl.EmbeddedNavigator.Anchor")));
            this.ColorListGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ColorListGridControl.EmbeddedNavigator.BackgroundImage")));
            this.ColorListGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("ColorListGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.ColorListGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColorListGridControl.EmbeddedNavigator.ImeMode")));
            this.ColorListGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("ColorListGridControl.EmbeddedNavigator.MaximumSize")));
            this.ColorListGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("ColorListGridControl.EmbeddedNavigator.TextLocation")));
            this.ColorListGridControl.EmbeddedNavigator.ToolTip = resources.GetString("ColorListGridControl.EmbeddedNavigator.ToolTip");
            this.ColorListGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ColorListGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.ColorListGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("ColorListGridControl.EmbeddedNavigator.ToolTipTitle");
            this.ColorListGridControl.MainView = this.ColorListGridView;
            this.ColorListGridControl.Name = "ColorListGridControl";
            this.ColorListGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ColorListGridView,
            this.gridView1});
            this.ColorListGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ColorListGridControl_MouseClick);
            // 
            // ColorListGridView
            // 
            resources.ApplyResources(this.ColorListGridView, "ColorListGridView");
            this.ColorListGridView.GridControl = this.ColorListGridControl;
            this.ColorListGridView.Name = "ColorListGridView";
            this.ColorListGridView.OptionsFind.ShowClearButton = false;
            this.ColorListGridView.OptionsFind.ShowCloseButton = false;
            this.ColorListGridView.OptionsFind.ShowFindButton = false;
            this.ColorListGridView.OptionsSelection.MultiSelect = true;
            this.ColorListGridView.OptionsView.ShowGroupPanel = false;
            this.ColorListGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ColorListGridView_FocusedRowChanged);
            this.ColorListGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.ColorListGridView_CellValueChanging);
            this.ColorListGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorListGridView_MouseDown);
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GridControl = this.ColorListGridControl;
            this.gridView1.Name = "gridView1";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("panelControl2.Appearance.FontSizeDelta")));
            this.panelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("panelControl2.Appearance.FontStyleDelta")));
            this.panelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelControl2.Appearance.GradientMode")));
            this.panelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelControl2.Appearance.Image")));
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.Controls.Add(this.btnConfirm);
            this.panelControl2.Controls.Add(this.btnClose);
            this.panelControl2.Controls.Add(this.btnSave);
            this.panelControl2.Name = "panelControl2";
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnConfirm.Appearance.Font")));
            this.btnConfirm.Appearance.FontSizeDelta = ((int)(resources.GetObject("btnConfirm.Appearance.FontSizeDelta")));
            this.btnConfirm.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("btnConfirm.Appearance.FontStyleDelta")));
            this.btnConfirm.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnConfirm.Appearance.GradientMode")));
            this.btnConfirm.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Appearance.Image")));
            this.btnConfirm.Appearance.Options.UseFont = true;
            this.btnConfirm.Appearance.Options.UseTextOptions = true;
            this.btnConfirm.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnConfirm.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Image")));
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnClose.Appearance.Font")));
            this.btnClose.Appearance.FontSizeDelta = ((int)(resources.GetObject("btnClose.Appearance.FontSizeDelta")));
            this.btnClose.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("btnClose.Appearance.FontStyleDelta")));
            this.btnClose.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnClose.Appearance.GradientMode")));
            this.btnClose.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Appearance.Image")));
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.Appearance.Options.UseTextOptions = true;
            this.btnClose.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnSave.Appearance.Font")));
            this.btnSave.Appearance.FontSizeDelta = ((int)(resources.GetObject("btnSave.Appearance.FontSizeDelta")));
            this.btnSave.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("btnSave.Appearance.FontStyleDelta")));
            this.btnSave.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnSave.Appearance.GradientMode")));
            this.btnSave.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Appearance.Image")));
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.Appearance.Options.UseTextOptions = true;
            this.btnSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("xtraTabPage1.Appearance.Header.Font")));
            this.xtraTabPage1.Appearance.Header.FontSizeDelta = ((int)(resources.GetObject("xtraTabPage1.Appearance.Header.FontSizeDelta")));
            this.xtraTabPage1.Appearance.Header.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("xtraTabPage1.Appearance.Header.FontStyleDelta")));
            this.xtraTabPage1.Appearance.Header.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("xtraTabPage1.Appearance.Header.GradientMode")));
            this.xtraTabPage1.Appearance.Header.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage1.Appearance.Header.Image")));
            this.xtraTabPage1.Appearance.Header.Options.UseFont = true;
            this.xtraTabPage1.Controls.Add(this.tableLayoutPanel1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // ui_ColorSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ui_ColorSetting";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColorListGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorListGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
