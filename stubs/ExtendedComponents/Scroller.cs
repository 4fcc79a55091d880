// Stand-in for ExtendedComponents.Scroller (not the real library; no file of the tree holds it): the
// text scroller of the program's information window (FrmTalrerioInfoScroller). Its caller sets
// TextToScroll, Interval (milliseconds between two steps) and Dock, and calls Start when the window
// loads; the text then moves up through the control, one pixel a step, and starts again from the
// bottom once it has left the top.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtendedComponents
{
    public class Scroller : Control
    {
        private readonly Timer _timer = new Timer();
        private string _text = string.Empty;
        private float _offset;

        public Scroller()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            _timer.Interval = 100;
            _timer.Tick += (s, e) => Step();
        }

        /// <summary>Milliseconds between two steps of the text.</summary>
        public int Interval { get { return _timer.Interval; } set { _timer.Interval = Math.Max(1, value); } }

        /// <summary>The text that scrolls up through the control.</summary>
        public string TextToScroll
        {
            get { return _text; }
            set { _text = value ?? string.Empty; _offset = Height; Invalidate(); }
        }

        public void Start()
        {
            _offset = Height;
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        private void Step()
        {
            _offset -= 1;
            using (var g = CreateGraphics())
            {
                float textHeight = g.MeasureString(_text, Font, Width).Height;
                if (_offset < -textHeight) _offset = Height;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var brush = new SolidBrush(ForeColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(_text, Font, brush, new RectangleF(0, _offset, Width, Math.Max(Height, 1) * 10), format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
