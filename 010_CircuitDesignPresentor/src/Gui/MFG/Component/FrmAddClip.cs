/*
 * Runs a dialog that collects what is needed to insert a clip or B/Cable. The user picks one of
 * seven shape tiles, may enter a one-character section code, and picks a part from a clip library
 * grid that drops down under the part-number editor. Each tile handler checks its own tile,
 * unchecks the other six, and writes a type string into the public clipInfo. The OK handler copies
 * the text fields into clipInfo, validates them, and sets DialogResult. FormClosing cancels the
 * close while that result is Retry, so the caller reads clipInfo only after a real OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CircuitDesignPackage.Document;
using System.Linq;
using System.Collections;
using NetDataPkg.LibBaseData;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Controls;
// using CommPackage.DataPacket; (no file declares this namespace)
// using CircuitDesignPackage.Packet; (no file declares this namespace)
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmAddClip : XtraForm
    {
        #region 생성자

        private readonly ICircuitDesign _mDesign;
        private ArrayList etcList = new ArrayList ();
        /// <summary>
        /// Result object handed back to the caller. ClipType comes from tile clicks,
        /// ManufacturerNumber from grid picks, and the text fields are copied in when OK is
        /// pressed.
        /// </summary>
        public ClipInfo clipInfo;
        public FrmAddClip(ICircuitDesign design)
        {
            // Must run before InitPopupClip, which uses popUpClip and the grid that the designer
            // code creates.
            this.InitializeComponent();
            _mDesign = design;
            clipInfo = new ClipInfo();

            InitPopupClip();
        }

        private void InitPopupClip()
        {
            // Replaces the designer's small popup size so the dropdown grid has room to show its
            // rows.
            this.popUpClip.Size = new System.Drawing.Size(700, 250);

            IEnumerable<LibraryBasis> items = MFGMemCachedLib.LibClip.Values;
            // Binds a snapshot array of the cached library entries, so later changes to the cache
            // do not show until a new form is built.
            LibraryBasis[] arrayPart = items.ToArray();


            this.gridETCControl.DataSource = arrayPart;

            // Columns are looked up by property name and used without a null check, so each name
            // must exist on the bound LibraryBasis type.
            this.gridETCView.Columns["Id"].Visible = false;
            this.gridETCView.Columns["Obsolete"].Visible = false;
            this.gridETCView.Columns["Location"].Visible = false;
            this.gridETCView.Columns["SymbolId"].Visible = false;
            this.gridETCView.Columns["PARTCode"].Visible = false;
            this.gridETCView.Columns["PARTName"].Visible = false;
            this.gridETCView.Columns["SerialName"].Visible = false;
            this.gridETCView.Columns["Manufacturer"].Visible = false;
            this.gridETCView.Columns["Customer"].Visible = false;
            this.gridETCView.Columns["SubType"].Visible = false;
            this.gridETCView.Columns["Alias"].Visible = false;
            this.gridETCView.Columns["ETC"].Visible = false;
            this.gridETCView.OptionsBehavior.ReadOnly = true;
            this.gridETCView.RefreshData();
            // Runs after RefreshData so column widths are measured against the loaded rows.
            this.gridETCView.BestFitColumns();
        }
        #endregion

        #region TileItemClick
        /// <summary>
        /// All seven tile handlers follow this pattern, so adding a tile means updating every
        /// handler's list of Checked flags. B_CABLE and CLIP hide the section field, and the five
        /// section types show it.
        /// </summary>
        private void BCable_ItemClick(object sender, TileItemEventArgs e)
        {
            this.BCable.Checked = true;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "B_CABLE";
            this.textBox_Section.Visible = false;
            this.label_Section.Visible = false;
        }

        private void Bcable_section_ItemClick(object sender, TileItemEventArgs e)
        {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = true;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "B_CABLE_SECTION";
            // label_Section.Visible is what OK_Button_Click later reads to decide whether a
            // section code is required.
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        private void Clip_ItemClick(object sender, TileItemEventArgs e)
        {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = true;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "CLIP";
            this.textBox_Section.Visible = false;
            this.label_Section.Visible = false;
        }

        private void Clip_section_ItemClick(object sender, TileItemEventArgs e)
        {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = true;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;
            clipInfo.ClipType = "SECTION_CLIP";
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        private void Clip_section_B_ItemClick(object sender, TileItemEventArgs e)
        {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = true;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = false;
            clipInfo.ClipType = "SECTION_CLIP_B";
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        private void Clip_section_hori_ItemClick(object sender, TileItemEventArgs e)
        {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = true;
            this.Clip_section_hori_B.Checked = false;
            clipInfo.ClipType = "SECTION_CLIP_HORI";
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }

        private void Clip_section_hori_B_ItemClick(object sender, TileItemEventArgs e)
        {
            this.BCable.Checked = false;
            this.Bcable_section.Checked = false;
            this.Clip.Checked = false;
            this.Clip_section.Checked = false;
            this.Clip_section_B.Checked = false;
            this.Clip_section_hori.Checked = false;
            this.Clip_section_hori_B.Checked = true;
            clipInfo.ClipType = "SECTION_CLIP_HORI_B";
            this.textBox_Section.Visible = true;
            this.label_Section.Visible = true;
        }
        #endregion

        #region 확인

        /// <summary>
        /// The designer sets OKButton.DialogResult to OK, so the form would close on any click.
        /// This handler sets Retry to keep it open. Example: with SECTION_CLIP chosen and the
        /// section box empty, it shows the message, sets Retry, and returns before checking
        /// anything else.
        /// </summary>
        private void OK_Button_Click(object sender, System.EventArgs e)
        {
            //특정 파라미터가 공백일 경우는 박스 리턴함.
            clipInfo.ClipCode = textBox_ClipCode.Text;
            clipInfo.SectionCode = textBox_Section.Text;
            clipInfo.InternalNumber = tx_InternalNumber.Text;
            clipInfo.Option = text_Option.Text;

            // A hidden section clears both the textbox and SectionCode, so a code typed under an
            // earlier section type is not returned.
            if (!label_Section.Visible)
            {
                textBox_Section.Text = "";
                clipInfo.SectionCode = "";
            }
            else
            {
                if (textBox_Section.Text == "")
                {
                    XtraMessageBox.Show(" Input section code.", " Notice ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBox_Section.Focus();
                    this.DialogResult = DialogResult.Retry;
                    return;
                }
            }

            // Checks run in a fixed order: the section code first, then the clip type, then the
            // part number. Only the first failure is reported.
            if (clipInfo.ClipType == "")
            {
                XtraMessageBox.Show(" Select clip symbol.", " Notice ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_tileSelectCilp.Focus();
                this.DialogResult = DialogResult.Retry;
            }
            else if (tx_InternalNumber.Text == "")
            {
                XtraMessageBox.Show(" Input partnumber.", " Notice ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tx_InternalNumber.Focus();
                this.DialogResult = DialogResult.Retry;
            }
            else
            {
                this.DialogResult = DialogResult.OK; //바로닫음
            }
        }

        private void Insert_Clip_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here is what keeps the dialog open after a failed check in
            // OK_Button_Click.
            if (this.DialogResult == System.Windows.Forms.DialogResult.Retry)
                e.Cancel = true;
        }
        #endregion

        private bool TF_Key = false;

        /// <summary>
        /// Enter goes through PerformClick, so the same validation runs as for a mouse click.
        /// Escape disposes the form directly and skips OK_Button_Click, so the text fields are
        /// never copied into clipInfo.
        /// </summary>
        private void text_Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                OKButton.PerformClick();

            if (e.KeyCode == Keys.Escape)
                Dispose();

            // True unless Control is the only modifier held.
            TF_Key = !(Control.ModifierKeys == Keys.Control);
        }

        private void text_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        #region grid

        /// <summary>
        /// Enter on a focused library row fills the part number and clip code and then closes the
        /// popup. A null item, such as no focused data row, leaves everything unchanged.
        /// </summary>
        private void gridETCView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = (ColumnView)gridETCControl.FocusedView;
                LibraryBasis item = view.GetFocusedRow() as LibraryBasis;
                if (item == null)
                {
                    return;
                }

                getClipImage(item.Id);

                // ManufacturerNumber is set only here and in the mouse handler. A part number
                // typed by hand reaches clipInfo.InternalNumber through OK, but leaves
                // ManufacturerNumber as it was.
                tx_InternalNumber.Text = item.CustomerNo;

                clipInfo.ManufacturerNumber = item.CustomerNo;
                textBox_ClipCode.Text = item.SerialNo;

                tx_InternalNumber.ClosePopup();
            }
        }

        private void gridETCView_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit-testing ignores presses on headers, the find panel or empty space. Only a press
            // inside a row picks an item, and it does so on mouse down, so one press both selects
            // and closes.
            GridHitInfo info = this.gridETCView.CalcHitInfo(e.X, e.Y);
            if (!info.InRow)
                return;

            LibraryBasis item = this.gridETCView.GetRow(info.RowHandle) as LibraryBasis;
            if (item is null)
            {
                return;
            }

            getClipImage(item.Id);

            tx_InternalNumber.Text = item.CustomerNo;
            clipInfo.ManufacturerNumber = item.CustomerNo;
            textBox_ClipCode.Text = item.SerialNo;

            tx_InternalNumber.ClosePopup();
        }

        /// <summary>
        /// Copies the typed text into the grid's find filter. Example: with "AB" typed, pressing
        /// the combo button narrows the library rows to those matching AB.
        /// </summary>
        private void tx_InternalNumber_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string text = this.tx_InternalNumber.Text;

            this.gridETCView.FindFilterText = text;
        }

        #endregion


        private void getClipImage(string clipId)
        {
        }

        /// <summary>
        /// Shared KeyDown handler for the form, tx_InternalNumber, textBox_ClipCode and
        /// textBox_Section. It gives them the same Enter and Escape behaviour as
        /// text_Option_KeyDown.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                OKButton.PerformClick();

            if (e.KeyCode == Keys.Escape)
                Dispose();
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {

        }

        #region Designer

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Public because its Visible flag doubles as the "section required" state for the chosen
        /// clip type.
        /// </summary>
        public System.Windows.Forms.Label label_Section;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton OKButton;
        private DevExpress.XtraEditors.TileControl m_tileSelectCilp;
        private DevExpress.XtraEditors.TileGroup tileGroup1;
        public DevExpress.XtraEditors.TileItem BCable;
        public DevExpress.XtraEditors.TileItem Bcable_section;
        public DevExpress.XtraEditors.TileItem Clip;
        public DevExpress.XtraEditors.TileItem Clip_section;
        public DevExpress.XtraEditors.TileItem Clip_section_B;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private System.Windows.Forms.Label label5;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.TextEdit textBox_ClipCode;
        public DevExpress.XtraEditors.TextEdit textBox_Section;
        public DevExpress.XtraEditors.TextEdit text_Option;
        public DevExpress.XtraEditors.TileItem Clip_section_hori;
        public DevExpress.XtraEditors.TileItem Clip_section_hori_B;
        private System.Windows.Forms.PictureBox clipPictureBox;
        private DevExpress.XtraEditors.PopupContainerControl popUpClip;
        private DevExpress.XtraGrid.GridControl gridETCControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridETCView;
        /// <summary>
        /// Popup editor that hosts popUpClip. Its text is the part number validated in
        /// OK_Button_Click.
        /// </summary>
        public DevExpress.XtraEditors.PopupContainerEdit tx_InternalNumber;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers: each tile to its ItemClick method, OKButton to
        /// OK_Button_Click, and the grid's KeyDown and MouseDown to the pick handlers. It also
        /// limits textBox_Section to one character and makes the text editors uppercase their
        /// input. popUpClip is added to the form but is shown through tx_InternalNumber's
        /// PopupControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement2 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement3 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement4 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement5 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement6 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement7 = new DevExpress.XtraEditors.TileItemElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddClip));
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
            this.label3.AutoSize = true;
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 148);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(72, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "Part Name";
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.m_tileSelectCilp);
            this.groupBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.groupBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBox1.Location = new System.Drawing.Point(7, 12);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(523, 110);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select a shape";
            // 
            // m_tileSelectCilp
            // 
            this.m_tileSelectCilp.AllowDrag = false;
            this.m_tileSelectCilp.DragSize = new System.Drawing.Size(0, 0);
            this.m_tileSelectCilp.Groups.Add(this.tileGroup1);
            this.m_tileSelectCilp.Images = this.imageCollection1;
            this.m_tileSelectCilp.ItemSize = 64;
            this.m_tileSelectCilp.Location = new System.Drawing.Point(3, 18);
            this.m_tileSelectCilp.Margin = new System.Windows.Forms.Padding(0);
            this.m_tileSelectCilp.MaxId = 3;
            this.m_tileSelectCilp.Name = "m_tileSelectCilp";
            this.m_tileSelectCilp.Padding = new System.Windows.Forms.Padding(0);
            this.m_tileSelectCilp.Size = new System.Drawing.Size(517, 77);
            this.m_tileSelectCilp.TabIndex = 25;
            this.m_tileSelectCilp.Text = "tileControl1";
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
            this.tileGroup1.Text = "tileGroup1";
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
            tileItemElement1.ImageIndex = 0;
            tileItemElement1.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement1.Text = "";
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
            tileItemElement2.ImageIndex = 1;
            tileItemElement2.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement2.Text = "";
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
            tileItemElement3.ImageIndex = 2;
            tileItemElement3.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement3.Text = "";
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
            tileItemElement4.ImageIndex = 3;
            tileItemElement4.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement4.Text = "";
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
            tileItemElement5.ImageIndex = 4;
            tileItemElement5.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement5.Text = "";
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
            tileItemElement6.ImageIndex = 5;
            tileItemElement6.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement6.Text = "";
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
            tileItemElement7.ImageIndex = 6;
            tileItemElement7.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement7.Text = "";
            this.Clip_section_hori_B.Elements.Add(tileItemElement7);
            this.Clip_section_hori_B.Name = "Clip_section_hori_B";
            this.Clip_section_hori_B.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section_hori_B.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_hori_B_ItemClick);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(64, 64);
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
            this.label_Section.AutoSize = true;
            this.label_Section.Cursor = System.Windows.Forms.Cursors.Default;
            this.label_Section.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Section.Location = new System.Drawing.Point(190, 148);
            this.label_Section.Name = "label_Section";
            this.label_Section.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label_Section.Size = new System.Drawing.Size(53, 15);
            this.label_Section.TabIndex = 23;
            this.label_Section.Text = "Section";
            this.label_Section.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 213);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 22;
            this.label1.Text = "Clip Code";
            // 
            // textBox_ClipCode
            // 
            this.textBox_ClipCode.Location = new System.Drawing.Point(12, 231);
            this.textBox_ClipCode.Name = "textBox_ClipCode";
            this.textBox_ClipCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_ClipCode.Size = new System.Drawing.Size(165, 20);
            this.textBox_ClipCode.TabIndex = 3;
            this.textBox_ClipCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // textBox_Section
            // 
            this.textBox_Section.Location = new System.Drawing.Point(193, 166);
            this.textBox_Section.Name = "textBox_Section";
            this.textBox_Section.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_Section.Properties.MaxLength = 1;
            this.textBox_Section.Size = new System.Drawing.Size(164, 20);
            this.textBox_Section.TabIndex = 2;
            this.textBox_Section.Visible = false;
            this.textBox_Section.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(452, 276);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 40);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // text_Option
            // 
            this.text_Option.Location = new System.Drawing.Point(193, 231);
            this.text_Option.Name = "text_Option";
            this.text_Option.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.text_Option.Size = new System.Drawing.Size(164, 20);
            this.text_Option.TabIndex = 4;
            this.text_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Option_KeyDown);
            this.text_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Option_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.label5.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(190, 213);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label5.Size = new System.Drawing.Size(50, 15);
            this.label5.TabIndex = 25;
            this.label5.Text = "Option";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(239, 297);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 15);
            this.labelControl1.TabIndex = 27;
            this.labelControl1.Text = "Press";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl2.Location = new System.Drawing.Point(272, 297);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 15);
            this.labelControl2.TabIndex = 28;
            this.labelControl2.Text = "the space bar";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(348, 297);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(87, 15);
            this.labelControl3.TabIndex = 29;
            this.labelControl3.Text = "to rotate the clip";
            // 
            // clipPictureBox
            // 
            this.clipPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clipPictureBox.Location = new System.Drawing.Point(3, 18);
            this.clipPictureBox.Name = "clipPictureBox";
            this.clipPictureBox.Size = new System.Drawing.Size(154, 101);
            this.clipPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.clipPictureBox.TabIndex = 31;
            this.clipPictureBox.TabStop = false;
            // 
            // popUpClip
            // 
            this.popUpClip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.popUpClip.Controls.Add(this.labelControl4);
            this.popUpClip.Controls.Add(this.gridETCControl);
            this.popUpClip.Location = new System.Drawing.Point(10, 290);
            this.popUpClip.Name = "popUpClip";
            this.popUpClip.Size = new System.Drawing.Size(186, 22);
            this.popUpClip.TabIndex = 80;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.labelControl4.Enabled = false;
            this.labelControl4.Location = new System.Drawing.Point(3, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 15);
            this.labelControl4.TabIndex = 86;
            this.labelControl4.Text = "Clip Library";
            // 
            // gridETCControl
            // 
            this.gridETCControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridETCControl.Location = new System.Drawing.Point(0, 21);
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.Size = new System.Drawing.Size(186, 1);
            this.gridETCControl.TabIndex = 7;
            this.gridETCControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridETCView});
            // 
            // gridETCView
            // 
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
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
            this.tx_InternalNumber.Location = new System.Drawing.Point(12, 166);
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.PopupControl = this.popUpClip;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.Size = new System.Drawing.Size(165, 20);
            this.tx_InternalNumber.TabIndex = 1;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.clipPictureBox);
            this.groupBox2.Location = new System.Drawing.Point(370, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(160, 122);
            this.groupBox2.TabIndex = 81;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Image";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl6.Location = new System.Drawing.Point(90, 148);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(6, 15);
            this.labelControl6.TabIndex = 86;
            this.labelControl6.Text = "*";
            // 
            // FrmAddClip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 328);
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
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Insert Clip, B/Cable";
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
