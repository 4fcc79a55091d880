// Written from its callers because no file of the tree holds it: the tube and jig pickers
// (FrmAddTube, FrmAddJig) show each library part's drawing in one of these tiles. It follows the
// thumbnail tile of the ImageFan / TumbnailDotnet viewer that WiringSystem.Presentor's tube dialog
// uses (LoadImage, ImageFileId, IsThumbnail, IsActive), which is not in the tree either.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// A tile showing one image scaled to fit, with a frame; the active (picked) tile gets a
    /// highlighted frame.
    /// </summary>
    public class ImageViewer : UserControl
    {
        Image _image;
        bool _isActive;
        bool _isThumbnail;

        public ImageViewer()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// The image shown; the viewer does not dispose it when replaced.
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        /// <summary>
        /// The id of the part (or file) whose image is shown; tiles are told apart by it.
        /// </summary>
        public string ImageFileId { get; set; }

        /// <summary>
        /// A thumbnail tile draws a frame around the image.
        /// </summary>
        public bool IsThumbnail
        {
            get { return _isThumbnail; }
            set { _isThumbnail = value; Invalidate(); }
        }

        /// <summary>
        /// The picked tile draws its frame highlighted.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; Invalidate(); }
        }

        /// <summary>
        /// Shows image for the part imageFileId in a tile of the given size.
        /// </summary>
        public void LoadImage(Image image, string imageFileId, int width, int height)
        {
            ImageFileId = imageFileId;
            Size = new Size(width, height);
            Image = image;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            const int margin = 4;
            Rectangle area = new Rectangle(margin, margin, Width - 2 * margin, Height - 2 * margin);

            if (_image != null && area.Width > 0 && area.Height > 0)
            {
                // Scaled to fit the tile, keeping the image's proportions, and centred.
                float scale = Math.Min((float)area.Width / _image.Width, (float)area.Height / _image.Height);
                int w = (int)(_image.Width * scale);
                int h = (int)(_image.Height * scale);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(_image, area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h);
            }

            if (_isThumbnail || _isActive)
            {
                using (var pen = new Pen(_isActive ? Color.DodgerBlue : Color.LightGray, _isActive ? 3 : 1))
                    g.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
            }
        }
    }
}
