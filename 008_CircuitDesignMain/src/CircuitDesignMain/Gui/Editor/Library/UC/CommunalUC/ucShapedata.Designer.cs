using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ProjectSystem;

namespace CircuitDesignMain.Gui.Editor.Library.UC.CommunalUC
{
    public partial class ucShapedata : XtraUserControl
    {
        #region private

        private AboveApp _app;

        private WebBrowser _capture;

        #endregion

        #region Constructed

        public ucShapedata(AboveApp app)
        {
            InitializeComponent();
            _app = app;
            _app.LibraryManager.Gui.Customview = this;
            _capture = new WebBrowser {ScriptErrorsSuppressed = true};
            _capture.DocumentCompleted += capture_DocumentCompleted;
        }

        #endregion

        #region Public

        public PictureEdit ImagePicture
        {
            get { return imagePictureEdit; }
        }

        public void SetImageTrackBar(string partUrl)
        {
            #region ImagePic
            var pic_url = @"https:" + partUrl;
            _capture.Navigate(pic_url);
            #endregion
        }

        private void CaptureImage()
        {
            #region ImagePic
            var size = _capture.Document.ActiveElement.ScrollRectangle.Height;
            _capture.Width = size;
            _capture.Height = size;
            _capture.ScrollBarsEnabled = false;
            var bmp = new Bitmap(_capture.Width, _capture.Height);
            _capture.DrawToBitmap(bmp, new Rectangle(1, 1, _capture.Width, _capture.Height));
            float imagerWidth = ImagePicture.Width;
            float imagerHeight = ImagePicture.Height;
            float xscale = imagerWidth / bmp.Width;
            float yscale = imagerHeight / bmp.Height;
            float ScaleWidth = bmp.Width * xscale;
            float scaleHeight = bmp.Height * yscale;
            var map = new Bitmap(bmp, (int)ScaleWidth, (int)scaleHeight);
            ImagePicture.Image = map;
            #endregion
        }

        private void capture_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var w = (sender as WebBrowser);
            if (w != null)
                w.Document.Body.Style = @"overflow:hidden";
            if (w != null && w.ReadyState == WebBrowserReadyState.Complete)
                CaptureImage();
        }
        #endregion
    }
}
