/*
 * Draws an animated highlight for found figures: translucent orange rectangles with a dashed
 * outline in the surface's complementary colour. A rectangle goes around each figure in ztfs, or,
 * when ztfs yields none, around the joint bounds of zfs, which the constructor computes once. A
 * WinForms timer shifts the dash offset every 200 ms and calls UpdateDynamicView. Holding a mouse
 * button hides the highlight and pauses the timer until release. Dispose stops the timer that the
 * constructor started.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IRectangle2D = ZenbeNex.Kernel.IRectangle2D;
using Rectangle2D = ZenbeNex.Kernel.Rectangle2D;

namespace CircuitDesignPresentor.Util
{
    public class FindZoomFitHilightTool : IController, IDisposable
    {
        private readonly CadControl _cad;
        private Pen _pen;
        private Brush _brush;
        private System.Windows.Forms.Timer _timer;
        private float _offset = 0f;
        private readonly IEnumerable<IFigure> _zfs;
        private readonly IEnumerable<IFigure> _ztfs;
        private IFigure _ztf;
        private IRectangle2D _bnd;
        private bool _onClick = false;

        public FindZoomFitHilightTool(CadControl cad, IEnumerable<IFigure> zfs, IEnumerable<IFigure> ztfs)
        {
            _cad = cad;
            _zfs = zfs;
            _ztfs = ztfs;
            _bnd = BoundBox(zfs);
            
            var c = ZenbeNex.View.GraphicsHelper.GetComplementaryColor(cad.SurfaceColor);
            _pen = new Pen(c, 2);
            _pen.DashStyle = DashStyle.Dash;
            _pen.DashOffset = _offset;

            _brush = new SolidBrush(Color.FromArgb(153, Color.DarkOrange));

            _timer = new Timer();
            _timer.Interval = 200; //milliseconds
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // The offset cycles 3, 2, 1, 0 and then back to 3. Starting from 0, the first tick
            // wraps straight to 3.
            _offset -= 1f;
            if (_offset < 0f) _offset = 3f;
            _cad.UpdateDynamicView();
        }

        public bool CanDraw { get { return true; } }

        public void OnKeyDown(KeyEventArgs e) {}
        public void OnMouseDoubleDown(MouseEventArgs e) {}
        /// <summary>
        /// Setting _onClick makes Redraw skip drawing, and the immediate refresh redraws without
        /// the highlight while the button is held.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            _onClick = true;
            _timer.Stop();
            _cad.UpdateDynamicView();
        }
        
        public void OnMouseMove(MouseEventArgs e) {}
        public void OnMouseUp(MouseEventArgs e)
        {
            _onClick = false;
            _timer.Start();
        }

        public void Redraw(Graphics graphics)
        {
            if (_onClick) return;
            _pen.DashOffset = _offset;

            var zftCnt = 0;
            if (_ztfs != null)
            {
                foreach (var zt in _ztfs)
                {
                    if (zt == null) continue;
                    zftCnt++;
                    var rect = DrawRect(zt.FitBox, 3);
                    
                    graphics.FillRectangle(_brush, rect);
                    graphics.DrawRectangle(_pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
            // Only non-null ztfs entries count. A null ztfs, an empty one, or one holding only
            // nulls falls back to the zfs bounds with a wider 5-pixel margin.
            if (zftCnt == 0)
            {
                var rect = DrawRect(_bnd, 5);
                _pen.DashOffset = _offset;
                
                graphics.FillRectangle(_brush, rect);
                graphics.DrawRectangle(_pen, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }

        public void Update() { }

        private IRectangle2D BoundBox(IEnumerable<IFigure> zfs)
        {
            var zfList = new List<IFigure>(zfs);
            // A single figure's FitBox is returned as is. Otherwise the result spans the least
            // left and bottom and the greatest right and top.
            if (zfList.Count == 1) return zfList[0].FitBox;

            var ml = double.MaxValue;
            var mr = double.MinValue;
            var md = double.MaxValue;
            var mu = double.MinValue;
            foreach (var f in zfs)
            {
                var left = f.FitBox.Left;
                var right = f.FitBox.Right;
                var up = f.FitBox.Top;
                var down = f.FitBox.Bottom;
                if (left < ml) ml = left;
                if (right > mr) mr = right;
                if (down < md) md = down;
                if (up > mu) mu = up;
            }
            return new Rectangle2D(ml, md, mr - ml, mu - md);
        }

        /// <summary>
        /// Top is expected to map to the smaller pixel y, since height = down - up. A negative
        /// width or height is clamped to 0, then the margin is added on every side. For example,
        /// left 100, right 140, up 50 and down 80 with margin 3 give (97, 47, 46, 36).
        /// </summary>
        private RectangleF DrawRect(IRectangle2D bnd, float margin)
        {
            var left = (float)_cad.ViewHandler.XPositionToPixel(bnd.Left);
            var right = (float)_cad.ViewHandler.XPositionToPixel(bnd.Right);
            var up = (float)_cad.ViewHandler.YPositionToPixel(bnd.Top);
            var down = (float)_cad.ViewHandler.YPositionToPixel(bnd.Bottom);
            var width = right - left;
            var height = down - up;

            if (width < 0) width = 0;
            if (height < 0) height = 0;

            var rect = new RectangleF(left-margin, up - margin, width + margin * 2, height + margin * 2);
            return rect;
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
            _timer = null;
            _pen.Dispose();
            _pen = null;
            _brush.Dispose();
            _brush = null;
        }
    }
}
