/*
 * Collects one clip record into the public clipInfo field. The user picks one of seven symbol
 * tiles, types a clip code, a one-character section code and an option, and chooses a part number
 * from a drop-down grid of library items. Each tile handler sets ClipType and shows or hides the
 * section field, and PickEtc copies a grid row into the text boxes. OK_Button_Click copies the
 * boxes into clipInfo and checks them; a failed check sets DialogResult to Retry, which the
 * FormClosing handler turns into a cancelled close, so clipInfo holds a complete entry only once
 * the result is OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using NetDataPkg.LibItem; (no file declares this namespace)
using NetDataPkg.NewLibData;

namespace CircuitDesignPresentor.Gui.MFG.Component {

    /// <summary>
    /// Fixed tool window with no taskbar entry; the designer sets OKButton.DialogResult to OK, so a
    /// click on it would close the form unless OK_Button_Click changes the result first.
    /// </summary>
    public class FrmAddClip : DevExpress.XtraEditors.XtraForm {
        private readonly ICircuitDesign _mDesign = null;
        /// <summary>
        /// Created in the constructor. It is filled piecewise: ClipType by the tile handlers,
        /// ManufacturerNumber by PickEtc, and the codes, number and option by OK_Button_Click.
        /// </summary>
        public ClipInfo clipInfo = null;
        private bool TF_Key = false;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.Label label_Section;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton OKButton;
        private TileControl m_tileSelectCilp;
        private TileGroup tileGroup1;
        public TileItem BCable;
        public TileItem Bcable_section;
        public TileItem Clip;
        public TileItem Clip_section;
        public TileItem Clip_section_B;
        private ImageCollection imageCollection1;
        private System.Windows.Forms.Label label5;
        private ImageCollection imageCollection2;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        public DevExpress.XtraEditors.TextEdit textBox_ClipCode;
        public DevExpress.XtraEditors.TextEdit textBox_Section;
        public DevExpress.XtraEditors.TextEdit text_Option;
        public TileItem Clip_section_hori;
        public TileItem Clip_section_hori_B;
        private PictureBox clipPictureBox;
        private PopupContainerControl popUpClip;
        private GridControl gridETCControl;
        private GridView gridETCView;
        /// <summary>
        /// Holds the clip entries followed by the band-cable entries and is bound as the grid's
        /// data source; rows are read back by casting to ETC.
        /// </summary>
        private ArrayList etcList = new ArrayList();
        public DevExpress.XtraEditors.PopupContainerEdit tx_InternalNumber;
        private System.Windows.Forms.GroupBox groupBox2;
        private LabelControl labelControl4;
        private LabelControl labelControl6;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before InitPopupClip, which uses the popup, grid control
        /// and grid view that it creates.
        /// </summary>
        public FrmAddClip(ICircuitDesign design) {
            this.InitializeComponent();
            this._mDesign = design;
            clipInfo = new ClipInfo();
            InitPopupClip();
        }

        /// <summary>
        /// Loads the library items of types "CLIP" and "BandCable" from the cached LibEtc set,
        /// binds both lists to the grid, and then trims the visible columns.
        /// </summary>
        private void InitPopupClip() {
            this.popUpClip.Size = new System.Drawing.Size(700, 250);
            var clip = MFGHelper.GetLibByType(MFGMemCachedLib.LibEtc, "CLIP").Values.ToArray();
            var bCable = MFGHelper.GetLibByType(MFGMemCachedLib.LibEtc, "BandCable").Values.ToArray();
            etcList.AddRange(clip);
            etcList.AddRange(bCable);

            this.gridETCControl.DataSource = etcList;

            // Columns are looked up by field name, so these names must match properties of the
            // bound items; of the columns listed, only Type stays visible, and any column not
            // listed keeps its default visibility.
            this.gridETCView.Columns["Id"].Visible = false;
            this.gridETCView.Columns["Status"].Visible = false;
            this.gridETCView.Columns["Cost"].Visible = false;
            this.gridETCView.Columns["Weight"].Visible = false;
            this.gridETCView.Columns["Color"].Visible = false;
            this.gridETCView.Columns["Type"].Visible = true;
            this.gridETCView.Columns["Manufacturer"].Visible = false;
            this.gridETCView.Columns["RevisionId"].Visible = false;
            this.gridETCView.Columns["UnitResistance"].Visible = false;
            this.gridETCView.Columns["InternalNumber"].Visible = false;
            // Read-only, so a mouse down on a cell reaches gridETCView_MouseDown as a pick instead
            // of opening an editor (EditorShowMode is MouseDown).
            this.gridETCView.OptionsBehavior.ReadOnly = true;
            this.gridETCView.RefreshData();
            // Sized after RefreshData so that the widths fit the loaded rows.
            this.gridETCView.BestFitColumns();
        }

        /// <summary>
        /// The seven tile handlers work as a radio group: each one checks its own tile, unchecks
        /// the other six, and stores a ClipType string. Only the four section variants show the
        /// section field. For example, Clip_section stores "SECTION_CLIP" and shows the field,
        /// while BCable and Clip hide it.
        /// </summary>
        private void BCable_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e) {
            this.BCable.Checked = true;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;
            // ClipType is the only record of the chosen symbol that OK_Button_Click reads; the
            // Checked state of the tiles is never read back.
            this.clipInfo.ClipType = "B_CABLE";
            this.textBox_Section.Visible = false;
            this.label_Section.Visible = false;
        }

        private void Bcable_section_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e) {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = true;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;
            this.clipInfo.ClipType = "B_CABLE_SECTION";
            // label_Section.Visible is what OK_Button_Click later tests to decide whether a
            // section code is required.
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        private void Clip_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e) {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = true;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;
            this.clipInfo.ClipType = "CLIP";
            this.textBox_Section.Visible = false;
            this.label_Section.Visible = false;
        }

        private void Clip_section_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e) {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = true;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;
            this.clipInfo.ClipType = "SECTION_CLIP";
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        private void Clip_section_B_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e) {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = true;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;
            this.clipInfo.ClipType = "SECTION_CLIP_B";
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        private void Clip_section_hori_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e) {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = true;
            this.Clip_section_hori_B.Checked = false;
            this.clipInfo.ClipType = "SECTION_CLIP_HORI";
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        private void Clip_section_hori_B_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e) {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = true;
            this.clipInfo.ClipType = "SECTION_CLIP_HORI_B";
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        /// <summary>
        /// Copies all four fields into clipInfo first and then checks them in order: the section
        /// code (only when visible), the clip symbol, and the part number. For example, with
        /// Clip_section chosen and the section box empty, the user sees a message, focus moves to
        /// the box, and DialogResult becomes Retry, so the close is cancelled.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e) {
            clipInfo.ClipCode = this.textBox_ClipCode.Text;
            clipInfo.SectionCode = this.textBox_Section.Text;
            clipInfo.InternalNumber = this.tx_InternalNumber.Text;
            clipInfo.Option = this.text_Option.Text;
            // With the section hidden, both the box and SectionCode are cleared, so a code typed
            // while a section tile was selected does not carry over to a non-section clip.
            if (!this.label_Section.Visible) {
                this.textBox_Section.Text = "";
                clipInfo.SectionCode = "";
            } else {
                // Only an exactly empty string fails; a space passes.
                if (this.textBox_Section.Text == "") {
                    XtraMessageBox.Show(" Input section code.", " Notice ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.textBox_Section.Focus();
                    this.DialogResult = DialogResult.Retry;
                    // Returning here keeps the checks below from overwriting the Retry result.
                    return;
                }
            }
            if (clipInfo.ClipType == "") {
                XtraMessageBox.Show(" Select clip symbol.", " Notice ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.m_tileSelectCilp.Focus();
                this.DialogResult = DialogResult.Retry;
            } else if (this.tx_InternalNumber.Text == "") {
                XtraMessageBox.Show(" Input partnumber.", " Notice ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.tx_InternalNumber.Focus();
                this.DialogResult = DialogResult.Retry;
            } else
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Retry is the marker for a failed check; cancelling keeps the dialog open for correction,
        /// while any other result lets it close.
        /// </summary>
        private void Insert_Clip_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        /// <summary>
        /// In the option box, Enter runs the OK click handler and Escape disposes the form without
        /// setting a result.
        /// </summary>
        private void text_Option_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                OKButton.PerformClick();
            if (e.KeyCode == Keys.Escape)
                this.Dispose();
            this.TF_Key = ModifierKeys == Keys.Control ? false : true;
        }

        private void text_Option_KeyPress(object sender, KeyPressEventArgs e) {

        }

        /// <summary>
        /// Enter picks the focused row of the grid's focused view; a row that is not an ETC is
        /// ignored.
        /// </summary>
        private void gridETCView_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                var view = (ColumnView)gridETCControl.FocusedView;
                ETC etc = view.GetFocusedRow() as ETC;
                if (etc == null)
                    return;
                PickEtc(etc);
            }
        }

        /// <summary>
        /// A mouse click on a row picks it through PickEtc, the same way as the Enter key path in
        /// gridETCView_KeyDown.
        /// </summary>
        private void gridETCView_MouseDown(object sender, MouseEventArgs e) {

            // Translates the click point into grid regions; only a hit inside a data row yields a
            // row handle to pick.
            GridHitInfo hi;
            hi = this.gridETCView.CalcHitInfo(e.X, e.Y);


            if (hi.InRow) {
                ETC etc = this.gridETCView.GetRow(hi.RowHandle) as ETC;

                if (etc != null) {
                    PickEtc(etc);
                }
            }
        }

        /// <summary>
        /// Fills the form from the picked row: the part number from PartNumber, or from
        /// CustomerNumber when PartNumber is empty.
        /// </summary>
        private void PickEtc(ETC etc) {
            getClipImage(etc.Id);
            if (string.IsNullOrEmpty(etc.PartNumber))
                this.tx_InternalNumber.Text = etc.CustomerNumber;
            else
                this.tx_InternalNumber.Text = etc.PartNumber;
            // ManufacturerNumber always takes PartNumber, even when it is empty. For PartNumber ""
            // and CustomerNumber "C1", the box shows "C1" but ManufacturerNumber is "".
            clipInfo.ManufacturerNumber = etc.PartNumber;
            textBox_ClipCode.Text = etc.Description;
            // The popup is closed only after the fields are filled, so a pick made by Enter or by
            // a click ends the drop-down.
            tx_InternalNumber.ClosePopup();
        }

        /// <summary>
        /// Typing a number and pressing the drop-down button sends the typed text to the grid's
        /// always-visible find panel, so the list appears filtered by it (find delay 100 ms).
        /// </summary>
        private void tx_InternalNumber_ButtonClick(object sender, ButtonPressedEventArgs e) {
            string filterText = this.tx_InternalNumber.Text;
            this.gridETCView.FindFilterText = filterText;
        }

        private void getClipImage(string clipId) {
            
        }
        /// <summary>
        /// Shared by the form and by the clip code, section and part number boxes. Enter goes
        /// through PerformClick, so it takes the same validation path as a mouse click.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                OKButton.PerformClick();
            if (e.KeyCode == Keys.Escape)
                this.Dispose();
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e) {

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the two image collections, which are created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddClip));
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement2 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement3 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement4 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement5 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement6 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement7 = new DevExpress.XtraEditors.TileItemElement();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_tileSelectCilp = new DevExpress.XtraEditors.TileControl();
            this.tileGroup1 = new DevExpress.XtraEditors.TileGroup();
            this.BCable = new DevExpress.XtraEditors.TileItem();
            this.Bcable_section = new DevExpress.XtraEditors.TileItem();
            this.Clip = new DevExpress.XtraEditors.TileItem();
            this.Clip_section = new DevExpress.XtraEditors.TileItem();
            this.Clip_section_B = new DevExpress.XtraEditors.TileItem();
            this.Clip_section_hori = new DevExpress.XtraEditors.TileItem();
            this.Clip_section_hori_B = new DevExpress.XtraEditors.TileItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.label_Section = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_ClipCode = new DevExpress.XtraEditors.TextEdit();
            this.textBox_Section = new DevExpress.XtraEditors.TextEdit();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.text_Option = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.clipPictureBox = new System.Windows.Forms.PictureBox();
            this.popUpClip = new DevExpress.XtraEditors.PopupContainerControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ClipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_Section.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clipPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).BeginInit();
            this.popUpClip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.Name = "label3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.m_tileSelectCilp);
            this.groupBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // m_tileSelectCilp
            // 
            resources.ApplyResources(this.m_tileSelectCilp, "m_tileSelectCilp");
            this.m_tileSelectCilp.AllowDrag = false;
            this.m_tileSelectCilp.Groups.Add(this.tileGroup1);
            this.m_tileSelectCilp.Images = this.imageCollection1;
            this.m_tileSelectCilp.ItemSize = 64;
            this.m_tileSelectCilp.MaxId = 3;
            this.m_tileSelectCilp.Name = "m_tileSelectCilp";
            // 
            // tileGroup1
            // 
            this.tileGroup1.Items.Add(this.BCable);
            this.tileGroup1.Items.Add(this.Bcable_section);
            this.tileGroup1.Items.Add(this.Clip);
            this.tileGroup1.Items.Add(this.Clip_section);
            this.tileGroup1.Items.Add(this.Clip_section_B);
            this.tileGroup1.Items.Add(this.Clip_section_hori);
            this.tileGroup1.Items.Add(this.Clip_section_hori_B);
            this.tileGroup1.Name = "tileGroup1";
            resources.ApplyResources(this.tileGroup1, "tileGroup1");
            // 
            // BCable
            // 
            this.BCable.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.BCable.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.BCable.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BCable.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BCable.AppearanceItem.Normal.Options.UseBackColor = true;
            this.BCable.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.BCable.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.BCable.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement1.ImageOptions.ImageIndex = ((int)(resources.GetObject("resource.ImageIndex")));
            tileItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            resources.ApplyResources(tileItemElement1, "tileItemElement1");
            this.BCable.Elements.Add(tileItemElement1);
            this.BCable.Name = "BCable";
            this.BCable.Padding = new System.Windows.Forms.Padding(0);
            this.BCable.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.BCable_ItemClick);
            // 
            // Bcable_section
            // 
            this.Bcable_section.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Bcable_section.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Bcable_section.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Bcable_section.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Bcable_section.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Bcable_section.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement2.ImageOptions.ImageIndex = ((int)(resources.GetObject("resource.ImageIndex1")));
            tileItemElement2.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            resources.ApplyResources(tileItemElement2, "tileItemElement2");
            this.Bcable_section.Elements.Add(tileItemElement2);
            this.Bcable_section.Name = "Bcable_section";
            this.Bcable_section.Padding = new System.Windows.Forms.Padding(0);
            this.Bcable_section.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Bcable_section_ItemClick);
            // 
            // Clip
            // 
            this.Clip.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement3.ImageOptions.ImageIndex = ((int)(resources.GetObject("resource.ImageIndex2")));
            tileItemElement3.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            resources.ApplyResources(tileItemElement3, "tileItemElement3");
            this.Clip.Elements.Add(tileItemElement3);
            this.Clip.Name = "Clip";
            this.Clip.Padding = new System.Windows.Forms.Padding(0);
            this.Clip.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_ItemClick);
            // 
            // Clip_section
            // 
            this.Clip_section.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip_section.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip_section.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip_section.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement4.ImageOptions.ImageIndex = ((int)(resources.GetObject("resource.ImageIndex3")));
            tileItemElement4.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            resources.ApplyResources(tileItemElement4, "tileItemElement4");
            this.Clip_section.Elements.Add(tileItemElement4);
            this.Clip_section.Name = "Clip_section";
            this.Clip_section.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_ItemClick);
            // 
            // Clip_section_B
            // 
            this.Clip_section_B.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_B.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip_section_B.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip_section_B.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip_section_B.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_B.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement5.ImageOptions.ImageIndex = ((int)(resources.GetObject("resource.ImageIndex4")));
            tileItemElement5.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            resources.ApplyResources(tileItemElement5, "tileItemElement5");
            this.Clip_section_B.Elements.Add(tileItemElement5);
            this.Clip_section_B.Name = "Clip_section_B";
            this.Clip_section_B.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section_B.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_B_ItemClick);
            // 
            // Clip_section_hori
            // 
            this.Clip_section_hori.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_hori.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip_section_hori.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip_section_hori.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip_section_hori.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_hori.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement6.ImageOptions.ImageIndex = ((int)(resources.GetObject("resource.ImageIndex5")));
            tileItemElement6.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            resources.ApplyResources(tileItemElement6, "tileItemElement6");
            this.Clip_section_hori.Elements.Add(tileItemElement6);
            this.Clip_section_hori.Name = "Clip_section_hori";
            this.Clip_section_hori.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section_hori.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_hori_ItemClick);
            // 
            // Clip_section_hori_B
            // 
            this.Clip_section_hori_B.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_hori_B.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip_section_hori_B.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip_section_hori_B.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip_section_hori_B.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_hori_B.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement7.ImageOptions.ImageIndex = ((int)(resources.GetObject("resource.ImageIndex6")));
            tileItemElement7.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            resources.ApplyResources(tileItemElement7, "tileItemElement7");
            this.Clip_section_hori_B.Elements.Add(tileItemElement7);
            this.Clip_section_hori_B.Name = "Clip_section_hori_B";
            this.Clip_section_hori_B.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section_hori_B.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_hori_B_ItemClick);
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "clip1b.jpg");
            this.imageCollection1.Images.SetKeyName(1, "clip2b.jpg");
            this.imageCollection1.Images.SetKeyName(2, "clip3b.jpg");
            this.imageCollection1.Images.SetKeyName(3, "clip4b.jpg");
            this.imageCollection1.Images.SetKeyName(4, "clip5b.jpg");
            this.imageCollection1.Images.SetKeyName(5, "clip6b.jpg");
            this.imageCollection1.Images.SetKeyName(6, "clip7b.jpg");
            // 
            // label_Section
            // 
            resources.ApplyResources(this.label_Section, "label_Section");
            this.label_Section.Cursor = System.Windows.Forms.Cursors.Default;
            this.label_Section.Name = "label_Section";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Name = "label1";
            // 
            // textBox_ClipCode
            // 
            resources.ApplyResources(this.textBox_ClipCode, "textBox_ClipCode");
            this.textBox_ClipCode.Name = "textBox_ClipCode";
            this.textBox_ClipCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_ClipCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // textBox_Section
            // 
            resources.ApplyResources(this.textBox_Section, "textBox_Section");
            this.textBox_Section.Name = "textBox_Section";
            this.textBox_Section.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_Section.Properties.MaxLength = 1;
            this.textBox_Section.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("OKButton.Appearance.Font")));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // text_Option
            // 
            resources.ApplyResources(this.text_Option, "text_Option");
            this.text_Option.Name = "text_Option";
            this.text_Option.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.text_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Option_KeyDown);
            this.text_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Option_KeyPress);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.label5.Name = "label5";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Name = "labelControl3";
            // 
            // clipPictureBox
            // 
            resources.ApplyResources(this.clipPictureBox, "clipPictureBox");
            this.clipPictureBox.Name = "clipPictureBox";
            this.clipPictureBox.TabStop = false;
            // 
            // popUpClip
            // 
            resources.ApplyResources(this.popUpClip, "popUpClip");
            this.popUpClip.Controls.Add(this.labelControl4);
            this.popUpClip.Controls.Add(this.gridETCControl);
            this.popUpClip.Name = "popUpClip";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Name = "labelControl4";
            // 
            // gridETCControl
            // 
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
            // 
            // gridETCView
            // 
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridETCView.AppearancePrint.FilterPanel.BackColor2")));
            this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            resources.ApplyResources(this.gridETCView, "gridETCView");
            this.gridETCView.GridControl = this.gridETCControl;
            this.gridETCView.Name = "gridETCView";
            this.gridETCView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridETCView.OptionsFind.AlwaysVisible = true;
            this.gridETCView.OptionsFind.FindDelay = 100;
            this.gridETCView.OptionsFind.ShowClearButton = false;
            this.gridETCView.OptionsFind.ShowCloseButton = false;
            this.gridETCView.OptionsFind.ShowFindButton = false;
            this.gridETCView.OptionsSelection.MultiSelect = true;
            this.gridETCView.OptionsView.ShowGroupPanel = false;
            this.gridETCView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridETCView_KeyDown);
            this.gridETCView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridETCView_MouseDown);
            // 
            // tx_InternalNumber
            // 
            resources.ApplyResources(this.tx_InternalNumber, "tx_InternalNumber");
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tx_InternalNumber.Properties.Buttons"))))});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.PopupControl = this.popUpClip;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.clipPictureBox);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.labelControl6.Name = "labelControl6";
            // 
            // FrmAddClip
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.popUpClip);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.text_Option);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.textBox_Section);
            this.Controls.Add(this.textBox_ClipCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label_Section);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tx_InternalNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmAddClip";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Insert_Clip_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ClipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_Section.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clipPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).EndInit();
            this.popUpClip.ResumeLayout(false);
            this.popUpClip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
