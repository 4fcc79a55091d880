/*
 * Loads an image from disk and lets the user choose an image file through a standard open dialog.
 */
using System;
using WiringSystem.Presentor.Properties;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Resources;


namespace WiringSystem.Presentor.Helper
{
    public class ImageGetting
    {
        private Image img;

          
        /// <summary>
        /// Image.FromFile keeps the file open until the returned Image is disposed. The img field
        /// is overwritten on each call and refers to the same object that is returned.
        /// </summary>
        public Image GetImage(string ImgFileName)
        {
            // Read in the sprite sheet.
            img = Image.FromFile(ImgFileName);
 
            // Make an empty sprite image.
            using (Bitmap sprite = new Bitmap(img.Width, img.Height))
            {
            }

            return img;

        }

        /// <summary>
        /// Returns the chosen path, or null rather than an empty string when the dialog closes with
        /// any result other than OK. The filter offers six choices, each limited to one extension.
        /// </summary>
        public String GetImageFileName()
        {
            string strFile = "";

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Bitmap Files|*.bmp|" +
                "Gif Files|*.gif|" +
                "Icons|*.ico|" +
                "JPEG Files|*.jpg|" +
                "PNG Files|*.png|" +
                "TIFF Files|*.tif";

            dlg.Multiselect = false;
            // 대화 상자에 나타나는 타이틀 바 텍스트 지정
            dlg.Title = "Image File Load";

            if (dlg.ShowDialog() == DialogResult.OK)
                strFile = dlg.FileName;
            else
                return null;

            return strFile;

        }       

    }
}
