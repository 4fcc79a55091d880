/*
 * Shows a given bitmap in a form-filling picture editor and zooms it with the mouse wheel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NewLibrary.Form
{
    public partial class ZoomImageFrm : DevExpress.XtraEditors.XtraForm
    {
        public ZoomImageFrm(Bitmap bm)
        {
            InitializeComponent();

            this.MouseWheel += ZoomImageFrm_MouseWheel;

            pe_zoomimage.Image = bm;

        }

        private void ZoomImageFrm_MouseWheel(object sender, MouseEventArgs e)
        {
            // Update the drawing based upon the mouse wheel scrolling.

            if (e.Delta == 120)
                pe_zoomimage.Properties.ZoomPercent += 10;

            // Only exact single-notch deltas of 120 or -120 change the zoom, by ten percent each;
            // any other delta is ignored.
            if (e.Delta == -120)
                pe_zoomimage.Properties.ZoomPercent -= 10;
        }
    }
}
