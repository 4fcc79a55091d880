/*
 * Runs a modal dialog that collects one clip placement into the public clipInfo object. The user
 * picks a symbol tile, then picks a part number from a filterable grid of clip and cable parts
 * loaded from the part database. The user may also enter a section letter, a clip code and an
 * option, plus a TALDAVEX code and seating direction for FBD designs. Choosing a grid row pulls
 * the part's image from GridFS storage into the preview box and records its image id. The OK
 * handler copies the boxes into clipInfo and validates them. On a failed check it sets
 * DialogResult.Retry, which the FormClosing handler turns into a cancelled close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using WiringSystem.Presentor.Library_UI_UserControl;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor
{
    public class Insert_Clip : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Design being edited. Its Category decides which fields are shown and whether the
        /// manufacturer number is re-read on OK. Its ParentRevisionId selects the revision whose
        /// part list feeds the option editor.
        /// </summary>
        private readonly IHarnessDesign _mDesign;
        /// <summary>
        /// Filled piecemeal by the tile, grid and checkbox handlers and finished in
        /// OK_Button_Click. It is public so the caller can read the result after the dialog returns
        /// OK.
        /// </summary>
        public ClipInfo clipInfo;
        /// <summary>
        /// Part list of the parent revision, captured once and handed to FrmOptionEditor each time
        /// the option box opens it.
        /// </summary>
        private readonly IList<PartList> openPartnumberlist;
        /// <summary>
        /// Set on every key down in the option box and read by the key press that follows. True
        /// means Ctrl was not held, so the key press opens the option editor instead of typing.
        /// </summary>
        private bool TF_Key;

        /// <summary>
        /// _mDesign must be assigned before InitPopupClip, because InitPopupClip reads its
        /// Category.
        /// </summary>
        public Insert_Clip(IHarnessDesign design)
        {
            InitializeComponent();

            _mDesign = design;
            clipInfo = new ClipInfo();
            InitPopupClip();

            // Loads the parent revision from the project's Mongo repository by id. Only its part
            // list is kept.
            Revision openRevision = (new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress)).GetById(_mDesign.ParentRevisionId);
            openPartnumberlist = openRevision.PartList;
        }

        /// <summary>
        /// Reloads the preview image for whatever part number is already in tx_InternalNumber. It
        /// finds the first grid row with that InternalNumber and passes its Id to getClipImage. An
        /// empty box or no matching row leaves the picture as it is.
        /// </summary>
        public void Edit()
        {
            if (tx_InternalNumber.Text == "") return;

            var selectETC = etcList.Cast<object>().Select(etc => etc as ETCGridMaster).Where(clip => clip == null || clip.InternalNumber == tx_InternalNumber.Text).FirstOrDefault();
            
            if (selectETC != null) getClipImage(selectETC.Id);
        }

        #region ClipSelect

        /// <summary>
        /// Backing list for the grid, rebuilt in InitPopupClip and also searched by Edit. Edit can
        /// therefore only find parts that passed the InitPopupClip filter.
        /// </summary>
        private ArrayList etcList = new ArrayList();

        /// <summary>
        /// Fills the part popup once per dialog and fixes which fields are shown for the design's
        /// category.
        /// </summary>
        private void InitPopupClip()
        {
            // For FBD drawings the option box is hidden and the TALDAVEX label and box are moved
            // into its slot. Other categories hide the TALDAVEX code and the seating-direction
            // group instead.
            if (_mDesign.Category == "FBD")
            {
                text_Option.Hide();
                label5.Hide();
                label2.Location = new Point(label5.Location.X, label5.Location.Y);
                textBox_TALDAVEXCode.Location = new Point(text_Option.Location.X, text_Option.Location.Y);
            }
            else
            {
                label2.Hide();
                textBox_TALDAVEXCode.Hide();
                gb_cliphold.Hide();
            }

            // The designer leaves the popup at 211 by 10, so it is enlarged here to 700 by 250
            // before first use.
            popUpClip.Size = new Size(700, 250);

            // Because && binds tighter than ||, a part qualifies in either of two ways. Its
            // MaterialType contains A_CLIP but not A_CLIP_HOUSING_, or its description contains
            // CLIP or CABLE. For example, a part with MaterialType A_CLIP_HOUSING_X and
            // description CLIP HOUSING still appears through the description test.
            IList<EtcPart> eps = HarnessAppSettings.PartDB.Parts<EtcPart>(b => b.MaterialType.Contains("A_CLIP") && !b.MaterialType.Contains("A_CLIP_HOUSING_") || b.Description.Contains("CLIP") || b.Description.Contains("CABLE"));

            etcList = new ArrayList();
            // Each EtcPart becomes an ETCGridMaster row. The grid binds to that row type's
            // properties, so the column names used below must match them.
            foreach (EtcPart ep in eps)
                etcList.Add(new ETCGridMaster(ep.Id, ep.InternalNumber, ep.ManufacturerNumber, ep.OEMNumber, ep.TypeIdentity,
                                              ep.Description, ep.MaterialType, ep.Unit));

            gridETCControl.DataSource = etcList;
            // Id stays in each row for getClipImage but is hidden, as are Type and Unit. The
            // visible columns are read-only, so the grid only serves searching and selecting.
            gridETCView.Columns["Id"].Visible = false;
            gridETCView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["OEMNumber"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["Type"].Visible = false;
            gridETCView.Columns["Description"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["MaterialType"].OptionsColumn.ReadOnly = true;
            gridETCView.Columns["Unit"].Visible = false;

            gridETCView.BestFitColumns();
        }

        #endregion

        #region EventHandlers for Clip Selecting

        /// <summary>
        /// The seven tile handlers share one pattern. Each checks its own tile, unchecks the other
        /// six so the tiles act as one choice, and writes a fixed ClipType string. Only the section
        /// shapes show the Section label and box.
        /// </summary>
        private void BCable_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            BCable.Checked = true;
            Bcable_section.Checked = false;
            Clip.Checked = false;
            Clip_section.Checked = false;
            Clip_section_B.Checked = false;
            Clip_section_hori.Checked = false;
            Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "B_CABLE";
            textBox_Section.Visible = false;
            label_Section.Visible = false;
        }

        /// <summary>
        /// label_Section.Visible is what OK_Button_Click later tests to decide whether a section
        /// letter is required. Showing it here makes that letter mandatory for this shape.
        /// </summary>
        private void Bcable_section_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            BCable.Checked = false;
            Bcable_section.Checked = true;
            Clip.Checked = false;
            Clip_section.Checked = false;
            Clip_section_B.Checked = false;
            Clip_section_hori.Checked = false;
            Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "B_CABLE_SECTION";
            textBox_Section.Visible = true;
            label_Section.Visible = true;
        }

        private void Clip_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            BCable.Checked = false;
            Bcable_section.Checked = false;
            Clip.Checked = true;
            Clip_section.Checked = false;
            Clip_section_B.Checked = false;
            Clip_section_hori.Checked = false;
            Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "CLIP";
            textBox_Section.Visible = false;
            label_Section.Visible = false;
        }

        private void Clip_section_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            BCable.Checked = false;
            Bcable_section.Checked = false;
            Clip.Checked = false;
            Clip_section.Checked = true;
            Clip_section_B.Checked = false;
            Clip_section_hori.Checked = false;
            Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "SECTION_CLIP";
            textBox_Section.Visible = true;
            label_Section.Visible = true;
        }

        private void Clip_section_B_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            BCable.Checked = false;
            Bcable_section.Checked = false;
            Clip.Checked = false;
            Clip_section.Checked = false;
            Clip_section_B.Checked = true;
            Clip_section_hori.Checked = false;
            Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "SECTION_CLIP_B";
            textBox_Section.Visible = true;
            label_Section.Visible = true;
        }

        private void Clip_section_hori_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            BCable.Checked = false;
            Bcable_section.Checked = false;
            Clip.Checked = false;
            Clip_section.Checked = false;
            Clip_section_B.Checked = false;
            Clip_section_hori.Checked = true;
            Clip_section_hori_B.Checked = false;

            clipInfo.ClipType = "SECTION_CLIP_HORI";
            textBox_Section.Visible = true;
            label_Section.Visible = true;
        }

        private void Clip_section_hori_B_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            BCable.Checked = false;
            Bcable_section.Checked = false;
            Clip.Checked = false;
            Clip_section.Checked = false;
            Clip_section_B.Checked = false;
            Clip_section_hori.Checked = false;
            Clip_section_hori_B.Checked = true;

            clipInfo.ClipType = "SECTION_CLIP_HORI_B";
            textBox_Section.Visible = true;
            label_Section.Visible = true;
        }
        #endregion EventHandlers for Clip Selecting

        #region EventHandlers for Buttons

        /// <summary>
        /// Copies the boxes into clipInfo first and validates afterwards. A rejected attempt
        /// therefore still leaves clipInfo partly updated, and the next OK overwrites those fields
        /// again.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            clipInfo.ClipCode = textBox_ClipCode.Text;
            clipInfo.SectionCode = textBox_Section.Text;
            clipInfo.InternalNumber = tx_InternalNumber.Text;

            // For non-FBD designs the manufacturer number is re-read from the part database,
            // overriding the value the grid handlers stored. FBD designs keep the grid's value, or
            // whatever clipInfo already held if the number was typed by hand.
            if ( !string.IsNullOrEmpty(tx_InternalNumber.Text) )
            {
                if (_mDesign.Category != "FBD")
                {
                    // 클립 제조사 번호는 InternalNumber로 Etc 정보를 조회해 가져온다.
                    IList<EtcPart> clip_etc = HarnessAppSettings.PartDB.Parts<EtcPart>(ep => ep.InternalNumber.Equals(tx_InternalNumber.Text));
                    // With no matching part the previous ManufacturerNumber is kept. With several
                    // matches, the first one returned wins.
                    if (clip_etc.Count > 0)
                    {
                        clipInfo.ManufacturerNumber = clip_etc[0].ManufacturerNumber;
                    }
                }                
            }

            // Copied for FBD designs too, where the option box is hidden and the user cannot edit
            // it.
            clipInfo.Option = text_Option.Text;

            // An empty TALDAVEX box leaves any previous TALDAVEXPartNumber unchanged.
            if (!string.IsNullOrEmpty(textBox_TALDAVEXCode.Text))
                clipInfo.TALDAVEXPartNumber = textBox_TALDAVEXCode.Text;

            // label_Section is visible exactly when a section tile was the last tile clicked, so
            // it decides whether a section letter is required. For other shapes any leftover
            // letter is wiped from both the box and clipInfo.
            if (!label_Section.Visible)
            {
                textBox_Section.Text = "";
                clipInfo.SectionCode = "";
            }
            else
            {
                if (textBox_Section.Text == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(" 섹션 코드를 입력하세요.", " 섹션코드 누락 ",
                                               System.Windows.Forms.MessageBoxButtons.OK,
                                               System.Windows.Forms.MessageBoxIcon.Hand);
                    textBox_Section.Focus();
                    // Retry does not close the form, because Insert_Clip_FormClosing cancels any
                    // close while DialogResult is Retry. The focused field can then be corrected.
                    DialogResult = DialogResult.Retry;
                    return;
                }
            }			

            // The checks run in a fixed order: section letter, then shape, then part number. Only
            // the first missing item is reported per click.
            if (clipInfo.ClipType == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(" 클립 심볼을 선택해 주세요.", " 심볼 선택 오류 ",
                                           System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Hand);
                m_tileSelectCilp.Focus();
                DialogResult = DialogResult.Retry;
                return;
            }
            else if (tx_InternalNumber.Text == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(" 자재번호를 입력해 주세요.", " 자재번호 누락 ",
                                           System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Hand);                

                tx_InternalNumber.Focus();
                DialogResult = DialogResult.Retry;
                return;                
            }

            // Reaching here means all checks passed. OK lets the modal dialog close and tells the
            // caller that clipInfo is complete.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Any close attempted while DialogResult is Retry is cancelled. This is what keeps the
        /// dialog open after a failed validation.
        /// </summary>
        private void Insert_Clip_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        /// <summary>
        /// Enter submits through the OK button and suppresses the key press. Without the
        /// suppression, Enter would also reach text_Option_KeyPress and open the option editor.
        /// </summary>
        private void text_Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OKButton.PerformClick();
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }

            // KeyDown fires before KeyPress for the same key, so this flag is already current when
            // text_Option_KeyPress reads it. Ctrl combinations leave it false and pass through to
            // the box.
            TF_Key = ModifierKeys != Keys.Control;
        }

        private void text_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any ordinary key swallows the character and opens FrmOptionEditor, seeded with the
            // current text and the revision part list. Only an OK result replaces the text.
            if (TF_Key)
            {
                e.Handled = true;
                // The box's bottom-right corner, in form client coordinates, is converted to
                // screen coordinates to place the editor just below-right of the box.
                var right_bottom = new Point(text_Option.Right, text_Option.Bottom);
                var pt = PointToScreen(right_bottom);

                var fromOption = new FrmOptionEditor(openPartnumberlist, text_Option.Text, pt);
                fromOption.ShowDialog();

                if (fromOption.DialogResult == DialogResult.OK)
                {
                    text_Option.Text = fromOption._ValidOption;
                    // Moves the caret to the end of the new text.
                    text_Option.SelectionStart = text_Option.Text.Length;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Enter in the grid commits the focused row: it loads the row's image, copies its part
        /// number and manufacturer number, and closes the popup. Rows that are not ETCGridMaster
        /// are ignored.
        /// </summary>
        private void gridETCView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridETCControl.FocusedView;
                var selectETC = view.GetFocusedRow() as ETCGridMaster;
                if (selectETC == null) return;

                getClipImage(selectETC.Id);

                tx_InternalNumber.Text = selectETC.InternalNumber;
                clipInfo.ManufacturerNumber = selectETC.ManufacturerNumber;
                tx_InternalNumber.ClosePopup();
            }
        }

        /// <summary>
        /// A click commits a row the same way as Enter. Clicks outside rows, such as on headers or
        /// the find panel, do nothing because InRow is false.
        /// </summary>
        private void gridETCView_MouseDown(object sender, MouseEventArgs e)
        {
            var hi = gridETCView.CalcHitInfo(e.X, e.Y);

            if (hi.InRow)
            {
                var selectETC = gridETCView.GetRow(hi.RowHandle) as ETCGridMaster;
                if (selectETC == null) return;

                getClipImage(selectETC.Id);

                tx_InternalNumber.Text = selectETC.InternalNumber;
                clipInfo.ManufacturerNumber = selectETC.ManufacturerNumber;

                tx_InternalNumber.ClosePopup();
            }
        }

        /// <summary>
        /// Pushes the typed text into the grid's find panel so the popup opens already filtered.
        /// The view applies the filter after its 100 ms find delay.
        /// </summary>
        private void tx_InternalNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var text = tx_InternalNumber.Text;
            gridETCView.FindFilterText = text;
        }
        #endregion Event Handlers for Buttons

        /// <summary>
        /// Does two lookups: first a GridFileMatcher keyed by the part id, then the GridFS file it
        /// points to. ImageId is set as soon as the matcher is found, even if the file or decoded
        /// image then turns out missing; in that case the previous picture stays on screen. Only a
        /// missing matcher clears the picture, and ImageId then keeps its old value.
        /// </summary>
        private void getClipImage(string clipId)
        {
            var findFileMatcher = HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(clipId);
            if (findFileMatcher != null)
            {
                clipInfo.ImageId = findFileMatcher.Id; // clip instance에 저장됨.

                var blobObj = HarnessAppSettings.BlobDB.GridFS.FindOne(Query.EQ("_id", new ObjectId(findFileMatcher.FileId)));
                if (blobObj != null)
                {
                    Image blobImage = null;
                    using (var stream = blobObj.OpenRead())
                    {
                        // Reads the whole file into one buffer sized by the stream length before
                        // decoding it.
                        var data = new byte[stream.Length];
                        stream.Read(data, 0, Convert.ToInt32(stream.Length));

                        blobImage = ImageUtil.ByteArrayToImage(data);
                    }

                    if (blobImage != null)
                    {
                        clipPictureBox.Image = blobImage;
                    }
                }
            }
            else
            {
                clipPictureBox.Image = null;
            }
        }

        /// <summary>
        /// Shared key handler for the form and the part number, section and clip code boxes. Enter
        /// submits through the OK button and Escape disposes the form.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OKButton.PerformClick();
            }
            if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The three direction boxes act as one choice. HoldDirection is cleared first and set
        /// last, because unchecking a sibling fires that sibling's handler, which clears it too.
        /// For example, with Up checked, checking Down clears HoldDirection, unchecks Up (whose
        /// handler clears it again), and then stores Down. Unchecking the only checked box leaves
        /// HoldDirection empty.
        /// </summary>
        private void check_clipup_CheckedChanged(object sender, EventArgs e)
        {
            clipInfo.HoldDirection = string.Empty;
            if (check_clipup.Checked)
            {
                check_clipdown.Checked = false;
                check_clipside.Checked = false;
                clipInfo.HoldDirection = "Up";
            }
            else
            {
                check_clipup.Checked = false;
            }
        }

        private void check_clipdown_CheckedChanged(object sender, EventArgs e)
        {
            clipInfo.HoldDirection = string.Empty;
            if (check_clipdown.Checked)
            {
                check_clipup.Checked = false;
                check_clipside.Checked = false;
                clipInfo.HoldDirection = "Down";
            }
            else
            {
                check_clipdown.Checked = false;
            }
        }

        private void check_clipside_CheckedChanged(object sender, EventArgs e)
        {
            clipInfo.HoldDirection = string.Empty;
            if (check_clipside.Checked)
            {
                check_clipup.Checked = false;
                check_clipdown.Checked = false;
                clipInfo.HoldDirection = "Side";
            }
            else
            {
                check_clipside.Checked = false;
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer-created components, such as the two image collections, along with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the tiles, grid, key and checkbox events to the handlers above
        /// and gives OKButton DialogResult.OK. The section box is limited to one uppercase
        /// character and starts hidden with its label, so only section tiles reveal them.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Insert_Clip));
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
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox_TALDAVEXCode = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.check_clipup = new DevExpress.XtraEditors.CheckEdit();
            this.check_clipdown = new DevExpress.XtraEditors.CheckEdit();
            this.check_clipside = new DevExpress.XtraEditors.CheckEdit();
            this.gb_cliphold = new System.Windows.Forms.GroupBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.textBox_TALDAVEXCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_clipup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_clipdown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_clipside.Properties)).BeginInit();
            this.gb_cliphold.SuspendLayout();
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
            this.label3.Size = new System.Drawing.Size(109, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "Internal Number";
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
            tileItemElement1.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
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
            tileItemElement2.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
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
            tileItemElement3.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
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
            tileItemElement4.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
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
            tileItemElement5.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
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
            tileItemElement6.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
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
            tileItemElement7.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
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
            this.imageCollection2.Images.SetKeyName(0, "find_16.png");
            // 
            // OKButton
            // 
            this.OKButton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(233, 293);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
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
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(11, 302);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 15);
            this.labelControl1.TabIndex = 27;
            this.labelControl1.Text = "Press";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl2.Location = new System.Drawing.Point(44, 302);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 15);
            this.labelControl2.TabIndex = 28;
            this.labelControl2.Text = "the space bar";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(120, 302);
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
            this.popUpClip.Controls.Add(this.gridETCControl);
            this.popUpClip.Location = new System.Drawing.Point(15, 286);
            this.popUpClip.Name = "popUpClip";
            this.popUpClip.Size = new System.Drawing.Size(211, 10);
            this.popUpClip.TabIndex = 80;
            // 
            // gridETCControl
            // 
            this.gridETCControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridETCControl.Location = new System.Drawing.Point(0, 0);
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.Size = new System.Drawing.Size(211, 10);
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
            // textBox_TALDAVEXCode
            // 
            this.textBox_TALDAVEXCode.Location = new System.Drawing.Point(193, 272);
            this.textBox_TALDAVEXCode.Name = "textBox_TALDAVEXCode";
            this.textBox_TALDAVEXCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_TALDAVEXCode.Size = new System.Drawing.Size(164, 20);
            this.textBox_TALDAVEXCode.TabIndex = 5;
            this.textBox_TALDAVEXCode.EditValueChanged += new System.EventHandler(this.textEdit1_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(190, 254);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(74, 15);
            this.label2.TabIndex = 83;
            this.label2.Text = "TALDAVEX Code";
            // 
            // check_clipup
            // 
            this.check_clipup.Location = new System.Drawing.Point(6, 20);
            this.check_clipup.Name = "check_clipup";
            this.check_clipup.Properties.Caption = "up";
            this.check_clipup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.check_clipup.Size = new System.Drawing.Size(49, 19);
            this.check_clipup.TabIndex = 84;
            this.check_clipup.CheckedChanged += new System.EventHandler(this.check_clipup_CheckedChanged);
            // 
            // check_clipdown
            // 
            this.check_clipdown.Location = new System.Drawing.Point(66, 20);
            this.check_clipdown.Name = "check_clipdown";
            this.check_clipdown.Properties.Caption = "Down";
            this.check_clipdown.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.check_clipdown.Size = new System.Drawing.Size(54, 19);
            this.check_clipdown.TabIndex = 85;
            this.check_clipdown.CheckedChanged += new System.EventHandler(this.check_clipdown_CheckedChanged);
            // 
            // check_clipside
            // 
            this.check_clipside.Location = new System.Drawing.Point(129, 20);
            this.check_clipside.Name = "check_clipside";
            this.check_clipside.Properties.Caption = "Side";
            this.check_clipside.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.check_clipside.Size = new System.Drawing.Size(49, 19);
            this.check_clipside.TabIndex = 86;
            this.check_clipside.CheckedChanged += new System.EventHandler(this.check_clipside_CheckedChanged);
            // 
            // gb_cliphold
            // 
            this.gb_cliphold.Controls.Add(this.check_clipup);
            this.gb_cliphold.Controls.Add(this.check_clipdown);
            this.gb_cliphold.Controls.Add(this.check_clipside);
            this.gb_cliphold.Location = new System.Drawing.Point(350, 286);
            this.gb_cliphold.Name = "gb_cliphold";
            this.gb_cliphold.Size = new System.Drawing.Size(180, 49);
            this.gb_cliphold.TabIndex = 82;
            this.gb_cliphold.TabStop = false;
            this.gb_cliphold.Text = "클립 안착 방향";
            // 
            // Insert_Clip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 337);
            this.Controls.Add(this.gb_cliphold);
            this.Controls.Add(this.textBox_TALDAVEXCode);
            this.Controls.Add(this.label2);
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
            this.Name = "Insert_Clip";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "`";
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
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBox_TALDAVEXCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_clipup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_clipdown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_clipside.Properties)).EndInit();
            this.gb_cliphold.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Controls declared public can be read or preset from outside the form. The private ones
        /// are used only inside the dialog.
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
        public DevExpress.XtraEditors.PopupContainerEdit tx_InternalNumber;
        private System.Windows.Forms.GroupBox groupBox2;
        public DevExpress.XtraEditors.TextEdit textBox_TALDAVEXCode;
        private System.Windows.Forms.Label label2;
        public DevExpress.XtraEditors.CheckEdit check_clipup;
        public DevExpress.XtraEditors.CheckEdit check_clipdown;
        public DevExpress.XtraEditors.CheckEdit check_clipside;
        private System.Windows.Forms.GroupBox gb_cliphold;

        #endregion
    }
}
