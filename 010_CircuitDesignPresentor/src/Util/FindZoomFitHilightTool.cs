/*
 * Highlights found figures with a dashed outline whose dashes march while a WinForms timer runs.
 * Every 200 ms the timer steps a dash offset and asks the CAD control to redraw its dynamic view.
 * Redraw then outlines each non-null figure in the second set, or the combined box of the first
 * set when none is drawn. A mouse press stops the timer and hides the highlight until the button
 * is released. Dispose stops the timer and releases the pen and brush.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;


namespace CircuitDesignPresentor.Util
{
    public class FindZoomFitHilightTool : IController, IDisposable
    {
        private readonly CadControl _cad;
        private Timer _timer;
        private Pen _pen;
        private Brush _brush;
        private IEnumerable<IFigure> _zfs;
        private IEnumerable<IFigure> _ztfs;
        private IFigure _ztf;
        private IRectangle2D _bnd;
        private float _offset = 0;
        private bool _onClick = false;
        
        public FindZoomFitHilightTool(CadControl cad, 
            IEnumerable<IFigure> zfs, IEnumerable<IFigure> ztfs)
        {
            _cad = cad;
            _zfs = zfs;
            _ztfs = ztfs;
            // The fallback box is computed once here, so later changes to the first set do not
            // move it.
            _bnd = BoundBox(zfs);
            // The outline colour is the complement of the surface colour, so it stands out on any
            // background.
            Color rgb = GraphicsHelper.GetComplementaryColor(cad.SurfaceColor);
            _pen = new Pen(rgb, 2);
            _pen.DashStyle = DashStyle.Dash;
            _pen.DashOffset = _offset;
            // Alpha 153 of 255 lets the figures show through the orange fill.
            _brush = new SolidBrush(Color.FromArgb(153, Color.DarkOrange));
            _timer = new Timer();
            _timer.Interval = 200;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
        }
        void _timer_Tick(object sender, EventArgs e)
        {
            // The offset runs 0, then 3, 2, 1, 0 and repeats, shifting the dash pattern by one
            // step per tick.
            _offset--;
            if (_offset < 0) _offset = 3;
            _cad.UpdateDynamicView();
        }
        public bool CanDraw
        {
            get { return true; }
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Setting the flag before the refresh makes that redraw draw nothing, which hides the
            // highlight while the button is down.
            _onClick = true;
            _timer.Stop();
            _cad.UpdateDynamicView();
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            _onClick = false;
            // Release resumes animation; the next tick redraws with the highlight shown again.
            _timer.Start();
        }

        public void Redraw(Graphics graphics)
        {
            if (_onClick) return;
            _pen.DashOffset = _offset;

            // Counts drawn figures so that the fallback box is used only when the second set is
            // null, empty or all null.
            int count = 0;
            if (_ztfs != null)
            {
                foreach (var f in _ztfs)
                {
                    if (f == null) continue;
                    count++;
                    var r = DrawRect(f.FitBox, 3);
                    graphics.FillRectangle(_brush, r);
                    graphics.DrawRectangle(_pen, r.X, r.Y, r.Width, r.Height);           
                }
            }

            if (count == 0)
            {
                // The fallback uses a 5-pixel margin against 3 for single figures, so the group
                // box sits slightly outside.
                var r = DrawRect(_bnd, 5);

                _pen.DashOffset = _offset;
                graphics.FillRectangle(_brush, r);
                graphics.DrawRectangle(_pen, r.X, r.Y, r.Width, r.Height);
            }
        }

        public void Update()
        {
        }


        /// <summary>
        /// One figure returns its own FitBox; otherwise the union of all FitBoxes is built in model
        /// coordinates where Top is the larger y.
        /// </summary>
        private IRectangle2D BoundBox(IEnumerable<IFigure> zfs)
        {
            List<IFigure> figs = new List<IFigure>(zfs);
            if (figs.Count == 1) return figs[0].FitBox;

            double minx = double.MaxValue;
            double maxx = double.MinValue;
            double miny = double.MaxValue;
            double maxy = double.MinValue;
            double left, right, top, bottom;
            foreach (IFigure f in zfs)
            {
                left = f.FitBox.Left;
                right = f.FitBox.Right;
                top = f.FitBox.Top;
                bottom = f.FitBox.Bottom;

                if (left < minx) minx = left;
                if (right > maxx) maxx = right;
                // Bottom feeds the minimum and Top the maximum, so for boxes with Bottom 2, Top 8
                // and Bottom 5, Top 12 the result spans y 2 to 12.
                if (bottom < miny) miny = bottom;
                if (top > maxy) maxy = top;
             }
            return new Rectangle2D(minx, miny, maxx - minx, maxy - miny);
        }
        /// <summary>
        /// Converts the model box to pixels and pads it by margin on every side; for 100 by 40
        /// pixels and margin 3 this gives 106 by 46 starting 3 pixels up and left.
        /// </summary>
        private RectangleF DrawRect(IRectangle2D bnd, float margin)
        {
            float left = (float)_cad.ViewHandler.XPositionToPixel(bnd.Left);
            float right = (float)_cad.ViewHandler.XPositionToPixel(bnd.Right);
            float top = (float)_cad.ViewHandler.YPositionToPixel(bnd.Top);
            float bottom = (float)_cad.ViewHandler.YPositionToPixel(bnd.Bottom);

            float w = right - left;
            float h = bottom - top;
            // A negative width or height after conversion is clamped to zero, so the drawn box is
            // never smaller than the margins.
            if (w < 0) w = 0;
            if (h < 0) h = 0;

            RectangleF r = new RectangleF(left - margin, top - margin,
                   w + margin * 2, h + margin * 2);

            return r;
        }

        /// <summary>
        /// Nulls the timer, pen and brush after disposing them, so the tool cannot draw or animate
        /// afterwards.
        /// </summary>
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
