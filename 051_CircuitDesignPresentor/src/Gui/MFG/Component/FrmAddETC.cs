/*
 * A dialog that builds one SubPart from a chosen type, an optional part number and a description.
 * The constructor lays out the controls and fills a popup grid with the cached ETC library
 * entries. Pressing Enter on a grid row, or clicking one, stores that entry in _selData, copies
 * its part number and description into the form and closes the popup. The popup's button filters
 * the grid by the typed text. On OK, _subPart is filled from the form, using library fields only
 * when the box still matches the stored entry.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Plain holder for clip part fields. The constructor starts every string at "" rather than
    /// null, so readers can compare or concatenate them without null checks.
    /// </summary>
    public class ClipInfo
    {
        public int RotateCount = 0;

        public ClipInfo()
        {
            this.InternalNumber = "";
            this.ManufacturerNumber = "";
            this.TALDAVEXPartNumber = "";
            RotateCount = 0;
            Option = "";

            SectionCode = "";

            ClipType = "";

            this.ImageId = "";
            this.ClipCode = "";
        }

        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string TALDAVEXPartNumber { get; set; }
        public string Option { get; set; }
        public string SectionCode { get; set; }
        public string ClipType { get; set; }
        public string ImageId { get; set; }
        public string ClipCode { get; set; }
    }

    public class FrmAddETC : Form
    {
        public DevExpress.XtraEditors.ComboBoxEdit cb_type;
        private DevExpress.XtraEditors.LabelControl lb_type;
        private DevExpress.XtraEditors.LabelControl lb_libraryid;
        private DevExpress.XtraEditors.SimpleButton btn_ok;
        public DevExpress.XtraEditors.PopupContainerEdit tx_InternalNumber;
        private DevExpress.XtraEditors.PopupContainerControl popUpClip;
        private DevExpress.XtraGrid.GridControl gridETCControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridETCView;
        private DevExpress.XtraEditors.TextEdit textEdit_description;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private LabelControl labelControl3;
        /// <summary>
        /// One instance lives as long as the form; each OK press overwrites its fields in place
        /// instead of creating a new SubPart.
        /// </summary>
        public SubPart _subPart = new SubPart();
        private System.ComponentModel.IContainer components = null;

        #region ETC
        /// <summary>
        /// Last row picked from the grid. Nothing resets it, so it stays set after the user edits
        /// the text; btn_ok_Click re-checks it against the box before using it.
        /// </summary>
        private NetDataPkg.NewLibData.ETC _selData = null;
        #endregion

        public FrmAddETC()
        {
            InitializeComponent();

            InitPopupEtc();
            this.gridETCView.KeyDown += gridETCView_KeyDown;
            this.gridETCView.MouseDown += gridETCView_MouseDown;
        }

        private void InitPopupEtc()
        {
            // Runs after InitializeComponent, so this size replaces the one applied from
            // resources.
            this.popUpClip.Size = new System.Drawing.Size(700, 250);

            // ToList takes a snapshot of the cache values, so entries added to the cache later do
            // not appear until a new form is built.
            var needData = MFGMemCachedLib.LibEtc.Values.ToList();

            this.gridETCControl.DataSource = needData;
            // The grid builds its columns from the ETC properties of the bound list, so each name
            // here must match one of them.
            this.gridETCView.Columns["Id"].Visible = false;
            this.gridETCView.Columns["Status"].Visible = false;
            this.gridETCView.Columns["Cost"].Visible = false;
            this.gridETCView.Columns["Color"].Visible = false;
            this.gridETCView.Columns["Description"].Visible = false;
            this.gridETCView.Columns["Type"].Visible = false;
            this.gridETCView.Columns["Manufacturer"].Visible = false;
            this.gridETCView.Columns["RevisionId"].Visible = false;
            this.gridETCView.Columns["UnitResistance"].Visible = false;

            this.gridETCView.OptionsBehavior.ReadOnly = true;
            this.gridETCView.RefreshData();
            this.gridETCView.BestFitColumns();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // The type box has its text editor disabled, so its text is either empty or one of its
            // three resource items.
            if (string.IsNullOrEmpty(cb_type.Text) == true)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Please select a type.");
                cb_type.Focus();
                // btn_ok carries DialogResult.OK, which would close the form; setting None keeps
                // it open so the user can pick a type.
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            if (string.IsNullOrEmpty(tx_InternalNumber.Text) == false)
            {
                // A library part counts only if the box still holds its part number (ignoring case);
                // if the user edited the text after picking, the typed number is saved without maker
                // or library id.
                if(_selData != null && string.Equals(_selData.PartNumber, tx_InternalNumber.Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    _subPart.PartNo = _selData.PartNumber;
                    _subPart.SubType = cb_type.Text;
                    _subPart.Manufacturer = _selData.Manufacturer;
                    _subPart.Description = textEdit_description.Text;
                    // Quantity is always 1 and Opt always empty, whichever branch runs.
                    _subPart.Qty = 1;
                    _subPart.Opt = "";
                    _subPart.LibraryId = _selData.Id;
                    _subPart.UniqueName = string.Empty;
                }
                else
                {
                    _subPart.PartNo = tx_InternalNumber.Text;
                    _subPart.SubType = cb_type.Text;
                    _subPart.Manufacturer = string.Empty;
                    _subPart.Description = textEdit_description.Text;
                    _subPart.Qty = 1;
                    _subPart.Opt = "";
                    _subPart.LibraryId = string.Empty;
                    _subPart.UniqueName = string.Empty;
                }
            }
            else
            {
                // With no part number, the type and description are still saved and every library
                // field is left empty.
                _subPart.PartNo = string.Empty;
                _subPart.SubType = cb_type.Text;
                _subPart.Manufacturer = string.Empty;
                _subPart.Description = textEdit_description.Text;
                _subPart.Qty = 1;
                _subPart.Opt = "";
                _subPart.LibraryId = string.Empty;
                _subPart.UniqueName = string.Empty;
            }
        }

        private void gridETCView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // GetFocusedRow returns null when no row has focus, such as on an empty grid, and
                // the check below then leaves everything unchanged.
                DevExpress.XtraGrid.Views.Base.ColumnView currentView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridETCControl.FocusedView;
                var selData = currentView.GetFocusedRow() as NetDataPkg.NewLibData.ETC;
                if (selData == null) return;
                _selData = selData;

                // The box forces upper case, so btn_ok_Click matches _selData.PartNumber ignoring
                // case.
                this.tx_InternalNumber.Text = selData.PartNumber;
                
                this.tx_InternalNumber.ClosePopup();
                this.textEdit_description.Text = selData.Description;
            }
        }

        private void gridETCView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // InRow is false for presses on headers, the find panel or empty space, so only a
            // press on a data row picks an entry. A single press is enough; no double click is
            // needed.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit_info = this.gridETCView.CalcHitInfo(e.X, e.Y);

            if (hit_info.InRow == false) return;

            var selData = this.gridETCView.GetRow(hit_info.RowHandle) as NetDataPkg.NewLibData.ETC;
            if (selData == null) return;
            _selData = selData;

            this.tx_InternalNumber.Text = selData.PartNumber;
            this.tx_InternalNumber.ClosePopup();
            this.textEdit_description.Text = selData.Description;

        }

        private void tx_InternalNumber_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Copies the typed text into the grid's find box. For example, typing AB and pressing the
        /// button narrows the grid to rows whose visible columns contain AB.
        /// </summary>
        private void tx_InternalNumber_ButtonClick_1(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string findText = tx_InternalNumber.Text;

            this.gridETCView.FindFilterText = findText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most sizes, positions and captions come from the form's resources. The part-number box
        /// forces upper case and uses popUpClip as its dropdown. The grid allows multi-select, but
        /// the handlers read only the focused or clicked row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddETC));
            this.cb_type = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lb_type = new DevExpress.XtraEditors.LabelControl();
            this.lb_libraryid = new DevExpress.XtraEditors.LabelControl();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpClip = new DevExpress.XtraEditors.PopupContainerControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.textEdit_description = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cb_type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).BeginInit();
            this.popUpClip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_description.Properties)).BeginInit();
            this.SuspendLayout();
            // cb_type
            resources.ApplyResources(this.cb_type, "cb_type");
            this.cb_type.Name = "cb_type";
            this.cb_type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_type.Properties.Buttons")))),});
            this.cb_type.Properties.Items.AddRange(new object[] {
            resources.GetString("cb_type.Properties.Items"),
            resources.GetString("cb_type.Properties.Items1"),
            resources.GetString("cb_type.Properties.Items2")});
            this.cb_type.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // lb_type
            resources.ApplyResources(this.lb_type, "lb_type");
            this.lb_type.Appearance.Options.UseFont = true;
            this.lb_type.Name = "lb_type";
            // lb_libraryid
            resources.ApplyResources(this.lb_libraryid, "lb_libraryid");
            this.lb_libraryid.Appearance.Options.UseFont = true;
            this.lb_libraryid.Name = "lb_libraryid";
            // btn_ok
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // tx_InternalNumber
            resources.ApplyResources(this.tx_InternalNumber, "tx_InternalNumber");
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tx_InternalNumber.Properties.Buttons"))))});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.PopupControl = this.popUpClip;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick_1);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_InternalNumber_KeyDown);
            // popUpClip
            resources.ApplyResources(this.popUpClip, "popUpClip");
            this.popUpClip.Controls.Add(this.labelControl3);
            this.popUpClip.Controls.Add(this.gridETCControl);
            this.popUpClip.Name = "popUpClip";
            // labelControl3
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Name = "labelControl3";
            // gridETCControl
            resources.ApplyResources(this.gridETCControl, "gridETCControl");
            this.gridETCControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridETCControl.EmbeddedNavigator.AccessibleDescription");
            this.gridETCControl.EmbeddedNavigator.AccessibleName = resources.GetString("gridETCControl.EmbeddedNavigator.AccessibleName");
            this.gridETCControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridETCControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridETCControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridETCControl.EmbeddedNavigator.Anchor")));
            this.gridETCControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridETCControl.EmbeddedNavigator.BackgroundImage")));
            this.gridETCControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridETCControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridETCControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridETCControl.EmbeddedNavigator.ImeMode")));
            this.gridETCControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridETCControl.EmbeddedNavigator.MaximumSize")));
            this.gridETCControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridETCControl.EmbeddedNavigator.TextLocation")));
            this.gridETCControl.EmbeddedNavigator.ToolTip = resources.GetString("gridETCControl.EmbeddedNavigator.ToolTip");
            this.gridETCControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridETCControl.EmbeddedNavigator.ToolTipIconType")));
            this.gridETCControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridETCControl.EmbeddedNavigator.ToolTipTitle");
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridETCView});
            // gridETCView
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridETCView.AppearancePrint.FilterPanel.BackColor2")));
            this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            resources.ApplyResources(this.gridETCView, "gridETCView");
            this.gridETCView.GridControl = this.gridETCControl;
            this.gridETCView.Name = "gridETCView";
            this.gridETCView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gridETCView.OptionsFind.AlwaysVisible = true;
            this.gridETCView.OptionsFind.FindDelay = 100;
            this.gridETCView.OptionsFind.ShowClearButton = false;
            this.gridETCView.OptionsFind.ShowCloseButton = false;
            this.gridETCView.OptionsFind.ShowFindButton = false;
            this.gridETCView.OptionsSelection.MultiSelect = true;
            this.gridETCView.OptionsView.ShowGroupPanel = false;
            // textEdit_description
            resources.ApplyResources(this.textEdit_description, "textEdit_description");
            this.textEdit_description.Name = "textEdit_description";
            // labelControl1
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // labelControl2
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Name = "labelControl2";
            // FrmAddETC
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textEdit_description);
            this.Controls.Add(this.popUpClip);
            this.Controls.Add(this.tx_InternalNumber);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.cb_type);
            this.Controls.Add(this.lb_type);
            this.Controls.Add(this.lb_libraryid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmAddETC";
            ((System.ComponentModel.ISupportInitialize)(this.cb_type.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).EndInit();
            this.popUpClip.ResumeLayout(false);
            this.popUpClip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_description.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
