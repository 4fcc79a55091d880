// Written from its callers because no file of the tree holds it: the thumbnail tile of the
// TumbnailDotnet image viewer (053 beldazo/TumbnailDotnet holds its events and controller). The tube
// dialog (Gui/InsertTube.cs) shows every tube drawing in one (LoadImage, Image, IsActive for the
// picked tile, Tag for the description) and the full-screen viewer (ImageFan/FullScreenImage.cs)
// pages through the tiles of a ThumbnailFlowLayoutPanel. It follows the tile CircuitDesignPresentor's
// part pickers use (same members), written again here because this assembly cannot reference that one.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace beldazo.TumbnailDotnet
{
    /// <summary>
    /// A tile showing one image scaled to fit; a thumbnail tile draws a frame, the active (picked)
    /// tile a highlighted one.
    /// </summary>
    public class ImageViewer : UserControl
    {
        Image _image;
        bool _isActive;
        bool _isThumbnail = true;

        public ImageViewer()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The image shown; the viewer does not dispose it when replaced.</summary>
        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        /// <summary>The id of the part or file whose image is shown.</summary>
        public string ImageFileId { get; set; }

        public bool IsThumbnail
        {
            get { return _isThumbnail; }
            set { _isThumbnail = value; Invalidate(); }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; Invalidate(); }
        }

        /// <summary>Shows the image of imageFileId in a tile of the given size.</summary>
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

    /// <summary>The panel the thumbnail tiles flow in, in the order they were added.</summary>
    public class ThumbnailFlowLayoutPanel : FlowLayoutPanel
    {
        public ThumbnailFlowLayoutPanel()
        {
            AutoScroll = true;
            BackColor = Color.White;
            DoubleBuffered = true;
        }
    }
}
