/*
 * Collects one clip type plus part numbers and returns them through the public m_clipInfo object.
 * Each of the seven tile click handlers marks only its own tile as checked, writes its clip type
 * string to both m_selectClipType and m_clipInfo.ClipType, and shows or hides the section code box
 * and its label. On OK the four text boxes are copied into m_clipInfo, and validation may swap the
 * dialog result for Retry, which FormClosing then turns into a cancelled close.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
// using Lemonade.Geometry.Model; (no file declares this namespace)

using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class InsertClipForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Clip type of the last tile clicked; OK_Button_Click checks it only for null or empty,
        /// not against the known type strings.
        /// </summary>
        public string m_selectClipType;
        public string m_internalNumber;
        public string m_manufacturerNumber;
        public string m_option;

        /// <summary>
        /// Result object shared by every handler; it is created in the constructor after
        /// InitializeComponent, so no handler can run before it exists.
        /// </summary>
        public ClipInfo m_clipInfo;

        public InsertClipForm()
        {
            InitializeComponent();
            m_clipInfo = new ClipInfo();
        }

        private void BCable_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            // Each handler sets all seven Checked flags, true only for its own tile, so only one
            // tile shows as chosen; a new tile needs a line in every handler.
            BCable.Checked = true;
            Bcable_section.Checked = false;
            Clip.Checked = false;
            Clip_section.Checked = false;
            Clip_section_B.Checked = false;
            Clip_section_hori.Checked = false;
            Clip_section_hori_B.Checked = false;

            // m_selectClipType stays null until a tile is clicked. The OK handler keeps the dialog
            // open while it is null.
            m_selectClipType = "B_CABLE";
            m_clipInfo.ClipType = m_selectClipType;

            // B_CABLE and the CLIP type hide the section code entry, but OK still copies whatever
            // text the hidden box holds into m_clipInfo.SectionCode.
            SectionCodeBox.Visible = false;
            labelControl7.Visible = false;
        }

        private void Bcable_section_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            BCable.Checked = false;
            Bcable_section.Checked = true;
            Clip.Checked = false;
            Clip_section.Checked = false;
            Clip_section_B.Checked = false;
            Clip_section_hori.Checked = false;
            Clip_section_hori_B.Checked = false;

            m_selectClipType = "B_CABLE_SECTION";
            m_clipInfo.ClipType = m_selectClipType;

            // The section variants show the section code box, which the designer sets to
            // upper-case input.
            SectionCodeBox.Visible = true;
            labelControl7.Visible = true;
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

            // Unlike the other handlers, this type comes from the HarnessTags constant rather than
            // a string literal.
            m_selectClipType = HarnessTags.CLIP;
            m_clipInfo.ClipType = m_selectClipType;

            SectionCodeBox.Visible = false;
            labelControl7.Visible = false;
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

            m_selectClipType = "SECTION_CLIP";
            m_clipInfo.ClipType = m_selectClipType;

            SectionCodeBox.Visible = true;
            labelControl7.Visible = true;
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

            m_selectClipType = "SECTION_CLIP_B";
            m_clipInfo.ClipType = m_selectClipType;

            SectionCodeBox.Visible = true;
            labelControl7.Visible = true;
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

            m_selectClipType = "SECTION_CLIP_HORI";
            m_clipInfo.ClipType = m_selectClipType;

            SectionCodeBox.Visible = true;
            labelControl7.Visible = true;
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

            m_selectClipType = "SECTION_CLIP_HORI_B";
            m_clipInfo.ClipType = m_selectClipType;

            SectionCodeBox.Visible = true;
            labelControl7.Visible = true;
        }


        /// <summary>
        /// The designer gives this button the OK dialog result, so the form closes with OK unless
        /// this handler replaces it with Retry.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            // All four values are copied before any check, so a rejected click still updates
            // m_clipInfo; the next OK click overwrites them.
            m_clipInfo.InternalNumber = InternalNumberBox.Text;
            m_clipInfo.ManufacturerNumber = ManufacturerNumberBox.Text;
            m_clipInfo.SectionCode = SectionCodeBox.Text;
            m_clipInfo.Option = OptionBox.Text;

            // The internal number is checked before the clip type, so with both missing the user
            // sees only the internal number message and focus moves to that box; the clip type
            // message appears on the next attempt.
            if(string.IsNullOrEmpty(InternalNumberBox.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("InternalNumber 입력 하십시오");
                InternalNumberBox.Focus();
                this.DialogResult = DialogResult.Retry;
            }
            else if (string.IsNullOrEmpty(m_selectClipType))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("ClipType 선택 하십시오");
                this.DialogResult = DialogResult.Retry;
            }
        }

        private void FBDClipUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Retry is the marker OK_Button_Click sets when the internal number or clip type is missing.
            // Cancelling here keeps the dialog open so the user can correct it.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }
    }
}
