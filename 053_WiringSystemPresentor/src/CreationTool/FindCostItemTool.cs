/*
 * Finds a figure by its unique name in any layer, brings a red-styled copy of it into view, and
 * animates a shrinking green ring around it with a WinForms timer. It also highlights an optional
 * circuit pair's annotations and segments. The constructor does all the lookups and moves the view
 * once. After that, each timer tick only rebuilds the ring and asks for a dynamic render, and
 * Redraw paints from the fields those steps left. The mouse and key handlers do nothing, and
 * Dispose or the finalizer stops and releases the timer if it is still present.
 */
namespace WiringSystem.Presentor.CreationTool {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using ZenbeNex;
    using ZenbeNex.Controller;
    using ZenbeNex.View;
    using WiringSystem.Presentor.Helper;
    using WiringSystem.Model;
    using System.Drawing.Drawing2D;
    using ZenbeNex.Action;
    using Lemonade.Mathmatics;

    public class FindCostItemTool : CreateHarnessTool, IController, IDisposable {
        readonly IHarnessDesign m_design;

        /// <summary>
        /// m_figure is the figure found in a layer and is read only for its category and name in
        /// the text overlay; m_copyFigure is the copy the view centers on and highlights.
        /// </summary>
        private IFigure m_figure;
        private IFigure m_copyFigure;
        private CircuitPair m_circuitPair;
        private List<IFigure> m_circuitPairFigureList;
        private Pen m_highlightPen;
        private Pen m_highlightWirePen;
        private Pen m_penRed10;
        private Brush m_brush;
        private Brush m_wireBrush;

        /// <summary>
        /// Timer를 이용하여 선택한 절점을 확대, 축소 반복함.
        /// </summary>
        Timer m_timer = null;
        /// <summary>
        /// Counts down from 7 and is decremented at the start of each tick, so ticks at 6 through 1
        /// build a ring and the tick that reaches 0 ends the animation.
        /// </summary>
        int m_timerCnt = 7;
        /// <summary>
        /// World-space length of 40 screen pixels; the ring radius is this times the remaining
        /// count.
        /// </summary>
        double m_alpha = 0;
        IFigure m_chkCircle = null;
        bool m_isDisposed = false;

        public FindCostItemTool(IHarnessDesign design, string figureId, CircuitPair circuitPair, bool hsgZoom)
            : base(design) {
            m_design = design;
            m_highlightPen = PenSettingHelper.HilightPen_255Yellow5Round();
            m_highlightWirePen = PenSettingHelper.HilightPen_255Red5Round();
            m_penRed10 = PenSettingHelper.HilightPen_255Red10Round();

            m_brush = Brushes.Yellow;
            m_wireBrush = Brushes.Red;
           
            // A null figure gives a null copy, which skips the view move and the timer below,
            // while Redraw then shows that the item was not found.
            m_figure = FindFigure(figureId);
            m_copyFigure = CopyFigure(m_figure);

            m_circuitPair = circuitPair;
            m_circuitPairFigureList = FindCircuitPairFigures(m_circuitPair);

            m_isDisposed = false;

            // 가져온 Item의 위치 지정하여 이동함. Error Internet or 절점도, connection 
            if (m_copyFigure != null) {
              
                // With hsgZoom the view zooms to fit the copy plus every circuit pair figure;
                // otherwise the scale is kept and the view is only panned.
                if (hsgZoom) {
                    var list = new List<IFigure>();
                    list.Add(m_copyFigure);
                    if(m_circuitPairFigureList!=null) list.AddRange(m_circuitPairFigureList);
                    var act = new ZoomToFiguresAction(m_design.Presentor.View, list, 16);
                    act.Run();
                }
                else {
                    var vh = m_design.Presentor.View.ViewHandler;
                    var vp = new ViewPort(vh.MinX, vh.MaxX, vh.MinY, vh.MaxY);
                    var cx = m_design.Presentor.View.SurfaceWidth * 0.5;
                    var cy = m_design.Presentor.View.SurfaceHeight * 0.5;
                    // World coordinates of the pixel at the center of the drawing surface.
                    var _cx = vh.XPixelToPosition(cx);
                    var _cy = vh.YPixelToPosition(cy);

                    // Offset that moves the screen center onto the copy's center: if the center
                    // maps to (100, 50) and the copy sits at (130, 40), every viewport bound
                    // shifts by (30, -10).
                    var dx = m_copyFigure.FitBox.CenterX - _cx;
                    var dy = m_copyFigure.FitBox.CenterY - _cy;

                    vp.MinX += dx;
                    vp.MaxX += dx;
                    vp.MinY += dy;
                    vp.MaxY += dy;

                    m_design.Presentor.View.ViewHandler.SetViewPort(vp);
                    m_design.Presentor.View.RenderAll(true);
                }

                // Measured after the zoom or pan so that it matches the final scale; it is the
                // difference of two pixel conversions, so it stays 40 pixels on screen whatever
                // the zoom.
                m_alpha = m_design.Presentor.View.ViewHandler.XPixelToPosition(40) - m_design.Presentor.View.ViewHandler.XPixelToPosition(0);

                // A WinForms timer raises Tick on the UI thread, so the handler can touch the view
                // directly; the first tick comes after the default interval, and the handler
                // shortens later ones to 25 ms.
                m_timer = new Timer();
                m_timer.Tick += m_timer_Tick;
                m_timer.Start();
            }
        }
      

        ~FindCostItemTool() {
            Dispose(false);
        }
        

        void m_timer_Tick(object sender, EventArgs e) {
            m_timer.Interval = 25;
            m_timerCnt--;
            if (m_timerCnt!=0) {
                // With alpha worth 40 pixels, the radii run 240, 200, 160, 120, 80 and 40 pixels,
                // so the ring closes in on the item over six ticks.
                m_chkCircle = new CircleFigure(m_copyFigure.FitBox.CenterX, m_copyFigure.FitBox.CenterY, m_alpha*m_timerCnt);
            }
            else {
                // The last tick clears the ring before rendering so that it disappears; because
                // m_timer becomes null, a later Dispose finds no timer to release.
                m_timer.Stop();
                m_timer.Dispose();
                m_timer = null;
                m_chkCircle = null;
            }
            
            // Redraw picks up the new ring, or its removal, on this dynamic render.
            m_design.Presentor.View.RenderDynamic();
        }

        /// <summary>
        /// Returns null for no pair; otherwise both circuit annotations followed by the segments
        /// found. Segment ids that are not on the segment layer are skipped, as are circuit
        /// annotations that are not on the annotation layer.
        /// </summary>
        private List<IFigure> FindCircuitPairFigures(CircuitPair circuitPair) {
            // A null pair gives a null list, which the constructor and Redraw both check before
            // use.
            if (circuitPair == null) return null;
            var figures = new List<IFigure>();
            var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            var seglayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            
            var firstCircuitAnno = layer.FindFigure(circuitPair.FirstCircuitReference.Id);
            var secondCircuitAnno = layer.FindFigure(circuitPair.SecondCircuitReference.Id);
            List<IFigure> segmentFigures = new List<IFigure>();
            foreach (var id in circuitPair.SegmentIdList) {
                var f = seglayer.FindFigure(id);
                if (f == null) continue;
                segmentFigures.Add(f);
            }

            if (firstCircuitAnno != null) figures.Add(firstCircuitAnno);
            if (secondCircuitAnno != null) figures.Add(secondCircuitAnno);
            figures.AddRange(segmentFigures);
            return figures;
        }

        /// <summary>
        /// Linear search over every layer in container order; the first figure whose UniqueName
        /// equals figureId wins, and null means that no layer holds it.
        /// </summary>
        private IFigure FindFigure(string figureId) {
            var layerList = m_design.Presentor.FigureContainer.Layers;
            foreach (var layer in layerList) {
                var figureList = layer.Figures;
                foreach (var f in figureList) {
                    if (f.UniqueName == figureId) {
                        return f;
                    }
                }
            }
            return null;
        }

        #region IController 멤버
       
        public void OnMouseDown(MouseEventArgs e) {
            
        }

        public void OnMouseDoubleDown(MouseEventArgs e) {
            return;
        }

        public void OnMouseMove(MouseEventArgs e) {
            return;
        }

        public void OnMouseUp(MouseEventArgs e) {
            return;
        }

        public void OnKeyDown(KeyEventArgs e) {
            return;
        }

        public void Update() {
            return;
        }

        public void Redraw(Graphics graphics) {
            if (m_chkCircle != null) {
                // Alpha rises as the count falls: count 6 gives 295 - 240 = 55 and count 1 gives
                // 255, so the ring grows more opaque as it shrinks; count 0 never reaches here
                // because the ring is cleared then.
                Pen p = new Pen(Color.FromArgb(295 - 40 * m_timerCnt, Color.Green), 5);
                m_chkCircle.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, p, null);
            }
            if (m_copyFigure != null) {
                m_copyFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_highlightPen, m_brush);
                // Text figures get an extra ellipse over their fit box, drawn with the same yellow
                // pen and brush.
                var f = m_copyFigure as TextFigure;
                if (f != null) {
                    var pd = new PointD(f.FitBox.CenterX,f.FitBox.CenterY);
                    var wid = f.FitBox.Right - f.FitBox.Left;
                    var hei = f.FitBox.Top - f.FitBox.Bottom;

                    var figure = new EllipseFigure(pd.X, pd.Y, wid, hei);
                    figure.HighlightDraw(graphics,m_design.Presentor.View.ViewHandler, m_highlightPen, m_brush);
                }
            }
            if (m_circuitPairFigureList != null) {
                foreach (var f in m_circuitPairFigureList) {
                    f.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_highlightWirePen, m_wireBrush);
                    var figure = f as TextFigure;
                    if (figure != null) {
                        // The radius is 1.2 times the larger half-extent: a half-width of 10 and a
                        // half-height of 4 give a circle of radius 12 around the annotation.
                        double rad = figure.VisibleBox.HalfWidth;
                        if (figure.VisibleBox.HalfHeight > rad) rad = figure.VisibleBox.HalfHeight;
                        var circleFigure = new CircleFigure(figure.VisibleBox.CenterX, figure.VisibleBox.CenterY,rad*1.2);
                        circleFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penRed10, null);
                    }
                }
            }

            var font = GraphicsFactory.GetFont("Arial");
            // Scaling by 15 turns the line offsets 1.2 and 2.4 into 18 and 36, stacking up to
            // three lines in the top-left corner; ResetTransform at the end clears the scale for
            // later drawing.
            graphics.ScaleTransform(15, 15);
            string cancel = "Cancel : ESC";
            graphics.DrawString(cancel, font, Brushes.White, 0, 0);
            if (m_figure != null) {
                
                //분류 Type
                var type = Enum.GetName(typeof(ItemCategory), (ItemCategory)m_figure.Category);
                graphics.DrawString(type, font, Brushes.White, 0, 1.2F);
                //ID
                var Id = m_figure.UniqueName.ToString();
                graphics.DrawString(Id.ToString(), font, Brushes.White, 0, 2.4F);
            }
            else {
                var type = "Item has not found.";
                graphics.DrawString(type, font, Brushes.White, 0, 1.2F);
            }
            graphics.ResetTransform();
        }

        #endregion

        /// <summary>
        /// Depends on the base class click counter, which this class never assigns.
        /// </summary>
        public override bool CanDraw {
            get {
                return m_clickCounter >= -1; 
            }
        }

        bool CanCreate {
            get {
                return m_clickCounter == 0;
            }
        }

        /// <summary>
        /// The red colour and thickness of 3 are set on the copy, not on the figure found in the
        /// layer.
        /// </summary>
        private IFigure CopyFigure(IFigure figure) {
            if (figure == null) return null;
            var copied = figure.Copy();
            copied.StrokeColor = System.Drawing.Color.Red;
            copied.StrokeThickness = 3f;
            return copied;
        }

        #region IDisposable
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs from both Dispose and the finalizer; its only work is to unhook and dispose the
        /// timer, and the disposed flag is set only when a timer was present.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (m_isDisposed) return;
            if (disposing) {
                // Release managed resources.
            }
            if (m_timer != null) {
                m_timer.Tick -= m_timer_Tick;
                m_timer.Dispose();
                m_timer = null;
                m_isDisposed = true;
            }
        } 

        #endregion
    }
}
