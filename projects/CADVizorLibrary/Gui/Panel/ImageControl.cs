// Written from its caller (003 Gui/Panel/Wire_detail.cs) because no file of the tree holds it: a
// thumbnail of a part image in the image strip (a FlowLayoutPanel); a click raises ImageClick and
// marks the thumbnail as the strip's current one.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CADVizorLibrary.Gui.Panel
{
    public class ImageControl : UserControl
    {
        private readonly FlowLayoutPanel _owner;
        private readonly PictureBox _picture;
        private bool _current;

        public ImageControl(FlowLayoutPanel owner)
        {
            _owner = owner;
            _picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            _picture.Click += (s, e) => OnImageClick();
            Padding = new Padding(2);
            Controls.Add(_picture);
        }

        public event EventHandler ImageClick;

        public void SetImage(Image image)
        {
            _picture.Image = image;
        }

        public Image GetImage()
        {
            return _picture.Image;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            OnImageClick();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_current)
                using (var pen = new Pen(SystemColors.Highlight, 2))
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
        }

        private void OnImageClick()
        {
            if (_owner != null)
                foreach (Control c in _owner.Controls)
                {
                    var other = c as ImageControl;
                    if (other != null && other._current) { other._current = false; other.Invalidate(); }
                }
            _current = true;
            Invalidate();
            if (ImageClick != null) ImageClick(this, EventArgs.Empty);
        }
    }
}
