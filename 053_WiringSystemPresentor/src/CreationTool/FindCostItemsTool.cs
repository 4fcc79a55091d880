/*
 * Highlights a set of figures, either looked up by unique name in all layers and the default
 * figures or passed in directly, and lets the user step through them. Recoloured copies are made
 * once, and these copies are what gets zoomed to, drawn and navigated; the originals are only
 * checked for circuit references. After the initial zoom, a timer adds green rings of decreasing
 * radius around every copy unless a circuit reference is present. Left and Right re-centre the
 * view on one copy at a time and start a second timer that rings that copy alone. Dispose releases
 * both timers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using ZenbeNex.Visitor; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using WiringSystem.Model;
// using WiringSystem.Presentor.CadCad.Command; (no file declares this namespace)
// using WiringSystem.Presentor.Endo.Tree; (no file declares this namespace)
// using WiringSystem.Presentor.Extension; (no file declares this namespace)
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class FindCostItemsTool : CreateHarnessTool, IController, IDisposable
    {
        private readonly IHarnessDesign m_design;

        /// <summary>
        /// When set, Redraw adds an ellipse around each highlighted text figure.
        /// </summary>
        private bool m_textCircle;

        private string m_title;
        /// <summary>
        /// m_figures holds the found originals, and m_copyFigures holds recoloured copies in the
        /// same order, which Redraw draws and the arrow keys index.
        /// </summary>
        private List<IFigure> m_figures, m_copyFigures;
        /// <summary>
        /// The pen for the general highlight and the pen for the ellipse around circuit-reference
        /// text; both are the caller's pen when one is given.
        /// </summary>
        private Pen m_highlightPen, m_penRed10;
        private Brush m_brush;

        ///Timer
        private Timer m_timer;
        /// <summary>
        /// Ring radius step in model units, equal to 40 screen pixels at the zoom reached by the
        /// initial zoom.
        /// </summary>
        private double m_alpha;
        /// <summary>
        /// Rings added by the overview timer; they accumulate over a run and are cleared when the
        /// run ends.
        /// </summary>
        private List<IFigure> m_chkCircleList;
        private bool m_isDisposed;
        /// <summary>
        /// A value of -1 means the overview of all copies, and 0 to Count-1 is the copy currently
        /// centred; a tick count of 7 gives six ring-adding ticks per run.
        /// </summary>
        private int m_currentZoomNum = -1, m_timerCnt = 7;

        ///Selected Timer
        private Timer m_selectedTimer;
        /// <summary>
        /// Radius step for the rings around the selected copy, measured at the zoom current when
        /// MoveViewPort runs.
        /// </summary>
        private double m_selectedAlpha;
        private List<IFigure> m_selectedChkCircleList;
        private int m_selectedTimerCnt = 7;

        /// <summary>
        /// When false, the overview timer is created but never started; the second constructor
        /// leaves this at true.
        /// </summary>
        private bool _timerCircle = true;


        public FindCostItemsTool(IHarnessDesign design, string title, List<string> figureIdList,
           double hsgZoomScale, bool textCircle, Pen pen, Brush brush, bool timerCircle = true)
            : base(design)
        {
            m_design = design;
            m_title = title;
            m_textCircle = textCircle;

            InitSetting(pen, brush);

            _timerCircle = timerCircle;

            // An id that matches nothing adds nothing, so the list can be shorter than
            // figureIdList.
            m_figures = FindFigures(figureIdList);
            // The copies are made before Action because the zoom, the ring centres and the drawing
            // all use the copies.
            m_copyFigures = CopyFigures(m_figures);

            Action(hsgZoomScale);
        }

        public FindCostItemsTool(IHarnessDesign design, string title, List<IFigure> figureList,
            double hsgZoomScale, bool textCircle, Pen pen, Brush brush)
            : base(design)
        {
            m_design = design;
            m_title = title;
            m_textCircle = textCircle;

            InitSetting(pen, brush);

            // The list is used as given, with no lookup; the overview timer flag keeps its default
            // of true.
            m_figures = figureList;
            m_copyFigures = CopyFigures(m_figures);

            Action(hsgZoomScale);
        }

        private void InitSetting(Pen pen, Brush brush)
        {

            // Without a pen, the highlight is yellow and circuit-reference ellipses are red; with
            // a pen, both use it.
            if (pen == null)
            {
                m_highlightPen = PenSettingHelper.HilightPen_255Yellow10Round();
                m_penRed10 = PenSettingHelper.HilightPen_255Red10Round();
            }
            else
            {
                m_highlightPen = pen;
                m_penRed10 = pen;
            }

            if (brush == null)
            {
                m_brush = Brushes.Yellow;
            }
            else
            {
                m_brush = brush;
            }

            m_chkCircleList = new List<IFigure>();
            m_selectedChkCircleList = new List<IFigure>();
            m_isDisposed = false;
        }

        private void Action(double hsgZoomScale)
        {
            // With no copies there is no zoom and no timer, so m_timer stays null and nothing
            // pulses.
            if (m_copyFigures.Count != 0)
            {
                var zoomAction = new ZoomToFiguresAction(m_design.Presentor.View, m_copyFigures, hsgZoomScale);
                zoomAction.Run();

                // Measured after the zoom so the step is 40 screen pixels at the new scale; for
                // example, at 0.5 model units per pixel, m_alpha is 20.
                m_alpha = m_design.Presentor.View.ViewHandler.XPixelToPosition(40) -
                          m_design.Presentor.View.ViewHandler.XPixelToPosition(0);

                m_timer = new Timer();
                m_timer.Tick += m_timer_Tick;

                // Any circuit reference among the originals suppresses the overview pulse; m_timer
                // is still created and is later disposed.
                if (!CheckIncludeWire(m_figures))
                {
                    if(_timerCircle) m_timer.Start();
                }
            }
        }

        private bool CheckIncludeWire(List<IFigure> figureList)
        {
            foreach (var item in figureList)
            {
                if (item.Category == (int)ItemCategory.CircuitReference)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs Dispose(false) if the tool was never disposed; Dispose() suppresses this finalizer.
        /// </summary>
        ~FindCostItemsTool()
        {
            Dispose(false);
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            // Each tick sets the interval to 25 ms, so only the first wait uses the timer's
            // default interval.
            m_timer.Interval = 25;
            m_timerCnt--;
            // With the count starting at 7, ticks one to six add rings of radius 6·m_alpha down to
            // 1·m_alpha around every copy. The seventh tick stops and releases the timer, clears
            // the rings and resets the count, so a run pulses once and ends.
            if (m_timerCnt != 0)
            {
                foreach (var figure in m_copyFigures)
                {
                    var circle = new CircleFigure(figure.FitBox.CenterX, figure.FitBox.CenterY, m_alpha * (m_timerCnt));
                    if (circle != null) m_chkCircleList.Add(circle);
                }
            }
            else
            {
                m_timer.Stop();
                m_timer.Dispose();
                m_timer = null;
                m_chkCircleList.Clear();
                m_timerCnt = 7;
            }
            m_design.Presentor.View.RenderDynamic();
        }

        private List<IFigure> FindCircuitPairFigures(CircuitPair circuitPair)
        {
            if (circuitPair == null) return null;

            var FiguresList = new List<IFigure>();
            var annLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            var segLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);

            var firstCircuit = annLayer.FindFigure(circuitPair.FirstCircuitReference.Id);
            var secondCircuit = annLayer.FindFigure(circuitPair.SecondCircuitReference.Id);

            var segmentList = new List<IFigure>();
            foreach (var segmentId in circuitPair.SegmentIdList)
            {
                var segmentFigure = segLayer.FindFigure(segmentId);
                if (segmentFigure == null) continue;
                segmentList.Add(segmentFigure);
            }

            FiguresList.Add(firstCircuit);
            FiguresList.Add(secondCircuit);
            FiguresList.AddRange(segmentList);

            return FiguresList;
        }

        /// <summary>
        /// Each non-empty id is matched against every figure of every layer and then against the
        /// default figures. Every match is added, so one id can add several figures and a repeated
        /// id adds them again; the order follows figureIdList.
        /// </summary>
        private List<IFigure> FindFigures(List<string> figureIdList)
        {
            List<IFigure> figureList = new List<IFigure>();
            IList<ILayer> layerList = m_design.Presentor.FigureContainer.Layers;

            foreach (var figureId in figureIdList)
            {
                if (string.IsNullOrEmpty(figureId)) continue;

                foreach (var layer in layerList)
                {
                    var figures = layer.Figures;
                    foreach (var itemFigure in figures)
                    {
                        if (itemFigure.UniqueName == figureId)
                        {
                            figureList.Add(itemFigure);
                        }
                    }
                }

                foreach (var itemFigure in m_design.Presentor.FigureContainer.DefaultFigures)
                {
                    if (itemFigure.UniqueName == figureId)
                    {
                        figureList.Add(itemFigure);
                    }
                }
            }

            return figureList;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Example with three copies: Right moves from -1 to 0, 1, 2 and then stays at 2; Left goes
        /// back down to -1, where the view zooms to all copies again at scale 1.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                m_currentZoomNum--;
                if (m_currentZoomNum < -1) m_currentZoomNum = -1;

                if (m_currentZoomNum == -1)
                {
                    var zoomAction = new ZoomToFiguresAction(m_design.Presentor.View, m_copyFigures, 1);
                    zoomAction.Run();
                }
                else
                {
                    MoveViewPort(m_currentZoomNum);
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                m_currentZoomNum++;
                // With no copies, the clamp gives -1, and the return below leaves the view as it
                // is.
                if (m_currentZoomNum > m_copyFigures.Count - 1)
                {
                    m_currentZoomNum = m_copyFigures.Count - 1;
                }

                if (m_currentZoomNum < 0) return;

                MoveViewPort(m_currentZoomNum);
            }
        }

        /// <summary>
        /// Pans without zooming by converting the centre pixel to model units and shifting the
        /// viewport by the distance from there to the copy's centre. Example: an 800x600 surface
        /// gives pixel (400,300); if that maps to (10,5) and the copy's centre is (30,5), the
        /// viewport moves 20 units in X.
        /// </summary>
        private void MoveViewPort(int currentZoomNum)
        {
            var viewHandler = m_design.Presentor.View.ViewHandler;
            var view = new ViewPort(viewHandler.MinX, viewHandler.MaxX, viewHandler.MinY, viewHandler.MaxY);

            var x = m_design.Presentor.View.SurfaceWidth * 0.5;
            var y = m_design.Presentor.View.SurfaceHeight * 0.5;

            var posX = viewHandler.XPixelToPosition(x);
            var posY = viewHandler.YPixelToPosition(y);

            var dX = m_copyFigures[currentZoomNum].FitBox.CenterX - posX;
            var dY = m_copyFigures[currentZoomNum].FitBox.CenterY - posY;

            view.MinX += dX;
            view.MaxX += dX;
            view.MinY += dY;
            view.MaxY += dY;

            m_design.Presentor.View.ViewHandler.SetViewPort(view);

            m_design.Presentor.View.RenderAll(true);

            // Each move starts a new selection timer. The earlier one is stopped and released,
            // and its pulse and count continue with the new one.
            m_selectedAlpha = m_design.Presentor.View.ViewHandler.XPixelToPosition(40) -
                    m_design.Presentor.View.ViewHandler.XPixelToPosition(0);

            if (m_selectedTimer != null)
            {
                m_selectedTimer.Stop();
                m_selectedTimer.Tick -= m_selectedTimer_Tick;
                m_selectedTimer.Dispose();
            }

            m_selectedTimer = new Timer();
            m_selectedTimer.Tick += m_selectedTimer_Tick;
            m_selectedTimer.Start();
        }

        private void m_selectedTimer_Tick(object sender, EventArgs e)
        {
            // Returns at once if the timer field has already been cleared.
            if (m_selectedTimer == null) return;
            m_selectedTimer.Interval = 25;
            m_selectedTimerCnt--;
            if (m_selectedTimerCnt != 0)
            {
                // In overview mode the tick still counts down but adds no ring and skips the
                // repaint.
                if (m_currentZoomNum == -1) return;
                var circle = new CircleFigure(m_copyFigures[m_currentZoomNum].FitBox.CenterX,
                    m_copyFigures[m_currentZoomNum].FitBox.CenterY, m_selectedAlpha * m_selectedTimerCnt);

                if (circle != null) m_selectedChkCircleList.Add(circle);
            }
            else
            {
                // When the count reaches zero, the run ends: the timer is released, its rings are
                // cleared and the count returns to 7 for the next move.
                m_selectedTimer.Stop();
                m_selectedTimer.Dispose();
                m_selectedTimer = null;
                m_selectedChkCircleList.Clear();
                m_selectedTimerCnt = 7;
            }
            m_design.Presentor.View.RenderDynamic();
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (m_chkCircleList != null)
            {
                // Ring opacity rises as the count falls: a count of 6 gives 55, a count of 1 gives
                // 255, and between runs a count of 7 gives 15; the range check keeps FromArgb
                // within 0 to 255.
                var alpha = 295 - 40 * (m_timerCnt);
                if (alpha > 0 && alpha < 256)
                {
                    Pen cPen = new Pen(Color.FromArgb(alpha, Color.Green), 5);
                    foreach (var item in m_chkCircleList)
                    {
                        item.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, cPen, null);
                    }
                }
            }

            // small circle.
            if (m_selectedChkCircleList != null)
            {
                // Same opacity rule as above, driven by the selection timer's count.
                var alpha = 295 - 40 * (m_selectedTimerCnt);
                if (alpha > 0 && alpha < 256)
                {
                    Pen cPen = new Pen(Color.FromArgb(alpha, Color.Green), 5);
                    foreach (var item in m_selectedChkCircleList)
                    {
                        item.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, cPen, null);
                    }
                }
            }


            if (m_copyFigures != null)
            {
                foreach (var item in m_copyFigures)
                {
                    // The copies are drawn after the rings, so the highlighted figures appear on
                    // top of them.
                    item.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_highlightPen, m_brush);

                    if (m_textCircle)
                    {
                        var textFigure = item as TextFigure;
                        if (textFigure != null)
                        {
                            var p = new PointD(textFigure.FitBox.CenterX, textFigure.FitBox.CenterY);
                            // The ellipse is centred on the text box and gets the box's full width
                            // and height as its size arguments; Top minus Bottom is positive when
                            // Top is the larger value.
                            var radiusX = textFigure.FitBox.Right - textFigure.FitBox.Left;
                            var radiusY = textFigure.FitBox.Top - textFigure.FitBox.Bottom;

                            var eFigure = new EllipseFigure(p.X, p.Y, radiusX, radiusY);

                            // Circuit-reference text is ringed with m_penRed10, and other text
                            // with m_highlightPen.
                            if (item.Category == (int)ItemCategory.CircuitReference)
                            {
                                eFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_penRed10, m_brush);
                            }
                            else
                            {
                                eFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_highlightPen, m_brush);
                            }
                        }
                    }
                }
            }
            var font = GraphicsFactory.GetFont("Arial");

            // The header is drawn in a 15x scaled space with rows 1.2 apart; ResetTransform
            // restores the graphics for later drawing.
            graphics.ScaleTransform(15, 15);
            if (!string.IsNullOrEmpty(m_title)) graphics.DrawString(m_title, font, Brushes.White, 0, 0);
            graphics.DrawString("Cancel : ESC", font, Brushes.White, 0, 1.2f);
            graphics.DrawString("Move : ← or →", font, Brushes.White, 0, 2.4f);
            if (m_figures != null)
            {
                string strCurrentLocation = "";
                // Example: with five copies, the line reads "Total Count : 5" in overview and "2 /
                // 5" when the second copy is centred.
                if (m_currentZoomNum == -1)
                {
                    strCurrentLocation = "Total Count : " + m_copyFigures.Count;
                }
                else
                {
                    var currentCnt = (m_currentZoomNum + 1);
                    var maxCount = m_copyFigures.Count;
                    strCurrentLocation = currentCnt + " / " + maxCount;
                }

                graphics.DrawString(strCurrentLocation, font, Brushes.White, 0, 3.6f);
            }
            else
            {
                graphics.DrawString("Items has not found.", font, Brushes.White, 0, 3.6f);
            }
            graphics.ResetTransform();
        }

        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= -1;
            }
        }

        private bool CanCreate
        {
            get
            {
                return m_clickCounter == 0;
            }
        }

        /// <summary>
        /// Each copy keeps its source's unique name, is recoloured yellow and gets a stroke
        /// thickness of 3; the result keeps the input order.
        /// </summary>
        private List<IFigure> CopyFigures(List<IFigure> figureList)
        {
            var copiedFigureList = new List<IFigure>();
            foreach (var item in figureList)
            {
                IFigure figure = FigureCopyAndColorChange(item, Color.Yellow);
                figure.StrokeThickness = 3f;
                copiedFigureList.Add(figure);
            }

            return copiedFigureList;
        }

        /// <summary>
        /// Sets the stroke colour on the copy and the fill colour on text and filled shapes;
        /// compound figures are recoloured member by member and rich segments segment by segment.
        /// </summary>
        private IFigure FigureCopyAndColorChange(IFigure figure, Color color)
        {
            IFigure copiedFig = figure.Copy();
            copiedFig.UniqueName = figure.UniqueName;

            copiedFig.StrokeColor = color;
            CompoundFigureColorChange(copiedFig, color);

            var TF = copiedFig as TextFigure;
            if (TF != null) TF.FillColor = color;

            var FillCircle = copiedFig as FillCircleFigure;
            if (FillCircle != null)
            {
                FillCircle.FillColor = color;
                FillCircle.StrokeColor = color;
            }

            var FillRect = copiedFig as FillRectFigure;
            if (FillRect != null)
            {
                FillRect.FillColor = color;
                FillRect.StrokeColor = color;
            }

            var FillPolyFigure = copiedFig as FillPolylineFigure;
            if (FillPolyFigure != null)
            {
                FillPolyFigure.FillColor = color;
                FillPolyFigure.StrokeColor = color;
            }

            var richSegment = copiedFig as RichSegmentFigure;
            if (richSegment != null)
            {
                foreach (var item in richSegment.AllSegments)
                {
                    item.StrokeColor = color;
                }
            }

            return copiedFig;
        }

        /// <summary>
        /// Recurses into members, so compounds nested at any depth are recoloured; a figure that is
        /// not a compound returns at once.
        /// </summary>
        private void CompoundFigureColorChange(IFigure figure, Color color)
        {
            var cpdFigure = figure as CompoundFigure;

            if (cpdFigure == null) return;

            foreach (var item in cpdFigure.Figures)
            {
                item.StrokeColor = color;

                var TF = item as TextFigure;
                if (TF != null)
                {
                    TF.StrokeColor = color;
                    TF.FillColor = color;
                }

                var FillCircle = item as FillCircleFigure;
                if (FillCircle != null)
                {
                    FillCircle.FillColor = color;
                    FillCircle.StrokeColor = color;
                }

                var FillRect = item as FillRectFigure;
                if (FillRect != null)
                {
                    FillRect.FillColor = color;
                    FillRect.StrokeColor = color;
                }

                var FillPolyFigure = item as FillPolylineFigure;
                if (FillPolyFigure != null)
                {
                    FillPolyFigure.FillColor = color;
                    FillPolyFigure.StrokeColor = color;
                }

                var richSegment = item as RichSegmentFigure;
                if (richSegment != null)
                {
                    foreach (var item1 in richSegment.AllSegments)
                    {
                        item1.StrokeColor = color;
                    }
                }

                // Called for each member so that the members of a nested compound are also
                // reached.
                CompoundFigureColorChange(item, color);
            }
        }
        #region Dispose pattern
        /// <summary>
        /// Releases both timers; suppressing finalization avoids a second cleanup from the
        /// finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed) return;

            if (m_timer != null)
            {
                // Detaching Tick before disposing keeps the handler from running again for this
                // tool.
                m_timer.Tick -= m_timer_Tick;
                m_timer.Dispose();
                m_timer = null;
                m_isDisposed = true;
            }

            if (m_selectedTimer != null)
            {
                m_selectedTimer.Tick -= m_selectedTimer_Tick;
                m_selectedTimer.Dispose();
                m_selectedTimer = null;
                m_isDisposed = true;
            }
        }
        #endregion
    }
}
