using System;
using System.Windows.Forms;
using CADVizorLibrary.Helper;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using NetDataPkg;

namespace CADVizorLibrary.Gui.Form
{
    /// <summary>
    /// for manager the attachment file
    /// </summary>
    public partial class AttachmentManagerForm : XtraForm
    {
        /// <summary>
        /// Stays null until a file has been read. It is then replaced on each successful read.
        /// </summary>
        public SzAttachmentFile _attInfo;
        public AttachmentManagerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// select image
        /// </summary>
        private void btn_image_Click(object sender, EventArgs e)
        {
            //open a file
            var f = new OpenFileDialog {FilterIndex = 1};
            if (f.ShowDialog() == DialogResult.OK)
            {
                byte[] imgData = LibraryHelper.FileToByteArray(f.FileName, f.SafeFileName);
                // If the read returns null, any earlier attachment is kept, and the path box keeps
                // showing its file.
                if (imgData != null)
                {
                    _attInfo = new SzAttachmentFile {Content = imgData, Path = f.FileName, Tag = f.SafeFileName};
                    txt_imagePath.Text = f.FileName;
                }
            }
        }

        private void Btn_ok_Click(object sender, EventArgs e)
        {
            if (_attInfo != null)
            {
                // The description text is stored in Extension. Btn_ok has DialogResult OK, so the
                // form closes after this runs.
                _attInfo.Extension = memo_description.Text;
            }
        }
    }
}
