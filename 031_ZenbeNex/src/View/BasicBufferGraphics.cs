/*
 * Renders a CAD view with double buffering. A full render draws background layers, then the
 * visible figures layer by layer, into the inherited off-screen bitmap. Figures whose string Tag
 * is a registered key are held back and drawn after all other figures. Every render then composes
 * that bitmap with highlights, selection grips, snap markers, the crosshair and the dynamic
 * controller on a buffered surface shown on the control. It then repaints a hit-test bitmap where
 * each figure takes a color from its HashId, unless Hint marks zooming, panning, sizing or mouse
 * moving. DrawBackbufferImage covers a pan by shifting the last image and redrawing only figures
 * in the exposed strips.
 */
using Lemonade;
namespace ZenbeNex.View
{
    using ZenbeNex;
    using ZenbeNex.Controller;
    using ZenbeNex.Kernel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class BasicBufferGraphics : BufferGraphics
    {
        /// <summary>
        /// Its Layers are drawn as background before any figure, and its IsDocumentInViewArea
        /// decides whether a pan redraws anything; replaceable through the FigureContainer setter.
        /// </summary>
        private IFigureContainer m_figureCtner;
        /// <summary>
        /// Updated after the off-screen pass and redrawn last in Render, so its output lies on top
        /// of every other overlay.
        /// </summary>
        private IController m_dynamicController;
        private readonly ISelectionService m_selService;
        private readonly IView m_view;
        /// <summary>
        /// Sized to the control's client area and rebuilt only when that size changes; read by
        /// callers through HitTestBitmap.
        /// </summary>
        private Bitmap m_hitTestBitmap;
        /// <summary>
        /// Layers captured by the last full Render; the hit-test pass returns early while this is
        /// null or empty, so no hit-test bitmap exists before the first Render with canDrawAll.
        /// </summary>
        private IList<IList<IFigure>> m_visibleFigureLayers;
        /// <summary>
        /// Figures deferred during a full render, cleared at the start of each Render so deferred
        /// figures from an earlier pass are not drawn again.
        /// </summary>
        private List<IFigure> m_lastViewFigures = new List<IFigure>();
        /// <summary>
        /// Tag strings that defer a figure to the end of the pass; only the keys are looked up,
        /// seeded with the two names below in the constructor.
        /// </summary>
        private Dictionary<string, int> m_userDefines = new Dictionary<string, int>();
        private string DimAligned = "DimAligned";
        private string DonutFigure = "DonutFigure";

        public BasicBufferGraphics(Control control, ISelectionService selSvc, IFigureContainer ctner, IView view, IController dynamicController)
            : base(control)
        {
            m_selService = selSvc;
            m_figureCtner = ctner;
            m_view = view;
            m_dynamicController = dynamicController;
            // Debug outline drawing of fit and visible boxes starts off.
            CanDrawFitBox = false;
            CanDrawVisibleBox = false;
            // The hit-test bitmap is cleared to this color before figures are painted on it.
            HitTestBackColor = ColorHashGenerator.BackColor;
            // Shared by both crosshair styles; each draw sets its color and dash style again
            // before use.
            m_crossHairPen = new Pen(Color.WhiteSmoke, 1);

            m_userDefines.Add(DimAligned, 0);
            m_userDefines.Add(DonutFigure, 0);
        }

        /// <summary>
        /// Shows a pan of (dx, dy) pixels without a full render: the previous off-screen image is
        /// drawn shifted, then only figures overlapping the exposed strips and the highlights are
        /// drawn over it; m_offScreenBackground itself is left unchanged.
        /// </summary>
        public void DrawBackbufferImage(float dx, float dy)
        {
            Graphics control_graphics = m_control.CreateGraphics();
            // Returns an empty list when the whole document lies in the view area, so then only
            // the shifted image is shown.
            IEnumerable<IFigure> renderLayers = GetRerenderLayersByPanning(dx, dy);

            using (BufferedGraphics bufferedGraphics = m_bufferContext.Allocate(control_graphics, m_control.ClientRectangle))
            {
                Graphics bufferGraphics = bufferedGraphics.Graphics;
                bufferGraphics.SmoothingMode = this.m_graphicsQuality;
                bufferGraphics.Clear(m_control.BackColor);

                // The translation applies only to the copied image; resetting it lets figures draw
                // at the positions ViewHandler gives them.
                bufferGraphics.TranslateTransform(dx, dy);
                bufferGraphics.DrawImageUnscaled(m_offScreenBackground, 0, 0);
                bufferGraphics.ResetTransform();

                // Figures draw into ViewInformation.RenderGraphics, so it must point at this
                // buffer before any Draw call here.
                m_view.ViewInformation.RenderGraphics = bufferGraphics;
                m_view.ViewInformation.Stroke = GraphicsFactory.DrawPen;

                m_view.ViewInformation.ControlWidth = m_control.Width;
                m_view.ViewInformation.ControlHeight = m_control.Height;

                foreach (IFigure f in renderLayers)
                {
                    f.Draw(m_view.ViewInformation, m_view.ViewHandler);
                }

                //---------------------------------------------------------
                //Draw hilight 
                //---------------------------------------------------------
                if (m_view.HilightableFigures != null)
                {
                    foreach (IFigure f in m_view.HilightableFigures)
                    {
                        f.Draw(m_view.ViewInformation, m_view.ViewHandler);
                    }
                }

                // Copies the buffer to the control graphics; it must run inside the using block,
                // before the buffer is disposed.
                bufferedGraphics.Render();
            }

            control_graphics.Dispose();
        }

        /// <summary>
        /// Rendering objects using back-buffer memory.
        /// </summary>
        /// <param name="canDrawAll">if true, The all figures will be rendered. 
        ///  Otherwise, Rendering figures except highlihgt objects.</param>
        /// <param name="canCalcVisibleFigure">if true, Mutiple visilbe figures are rendered.</param>
        public override void Render(bool canDrawAll, bool canCalcVisibleFigure)
        {
            // Nothing is drawn unless the view is renderable and is a CadControl, whose
            // SnapController is used for the overlay.
            if (!m_view.ViewHandler.Renderable) return;
            var cad = m_view as CadControl;
            if (cad == null) return;

            WriteLineWrapper.Println("Render(All:{0}, Calc visible figures:{1}", canDrawAll, canCalcVisibleFigure);

            WriteLineWrapper.Println("Render hint A:{0}", Hint);

            Graphics controlGraphics = m_control.CreateGraphics();
            m_lastViewFigures.Clear();

            // With canDrawAll false the off-screen bitmap is not rebuilt; only the overlays are
            // drawn over the cached image.
            if (canDrawAll)
            {
                Graphics offGraphics = Graphics.FromImage(m_offScreenBackground);
                offGraphics.SmoothingMode = this.m_graphicsQuality;
                offGraphics.Clear(m_control.BackColor);

                m_view.ViewInformation.RenderGraphics = offGraphics;
                m_view.ViewInformation.Stroke = GraphicsFactory.DrawPen;

                m_view.ViewInformation.ControlWidth = m_control.Width;
                m_view.ViewInformation.ControlHeight = m_control.Height;

                // canCalcVisibleFigure is passed on to the view; the result is kept for the
                // hit-test pass that follows.
                IList<IList<IFigure>> layerFigures = m_view.VisibleFigureLayers(canCalcVisibleFigure);

                this.m_visibleFigureLayers = layerFigures;

                // Debug outlines go into the off-screen bitmap before any figure, so figures paint
                // over them.
                if (CanDrawFitBox || CanDrawVisibleBox)
                {
                    if (CanDrawVisibleBox)
                    {
                        // DebugPen comes from GraphicsFactory and is changed in place; both
                        // branches set color and width before drawing.
                        Pen pen = GraphicsFactory.DebugPen;
                        pen.Color = Color.LightPink;
                        pen.Width = 1f;

                        foreach (IList<IFigure> layers in layerFigures)
                        {
                            foreach (IFigure f in layers)
                            {
                                DrawUtil.DrawBox(offGraphics, pen, m_view.ViewHandler, f.VisibleBox);
                            }
                        }
                    }

                    if (CanDrawFitBox)
                    {
                        Pen pen = GraphicsFactory.DebugPen;
                        pen.Color = Color.Red;
                        pen.Width = 1f;

                        foreach (IList<IFigure> layers in layerFigures)
                        {
                            foreach (IFigure f in layers)
                            {
                                DrawUtil.DrawBox(offGraphics, pen, m_view.ViewHandler, f.FitBox);
                            }
                        }
                    }
                }

                //
                // Before drawing selectable figures, draw background layer figures such as reference
                //
                foreach (ILayer f in m_figureCtner.Layers)
                {
                    f.Draw(m_view.ViewInformation, m_view.ViewHandler);
                }

                //
                // Drawing figures by layers starting at FIRST LAYER
                //
                foreach (IList<IFigure> layerFigure in layerFigures)
                {
                    foreach (IFigure f in layerFigure)
                    {
                        // A Tag that is not a string gives null and the figure is drawn at once.
                        string userDefine = f.Tag as String;
                        if (!String.IsNullOrEmpty(userDefine))
                        {
                            // For example, a figure tagged "DonutFigure" in the first layer is
                            // skipped here and drawn in the loop below, after every layer, so it
                            // covers figures from later layers.
                            if (m_userDefines.ContainsKey(userDefine))
                            {
                                this.m_lastViewFigures.Add(f);
                                continue;
                            }
                        }

                        f.Draw(m_view.ViewInformation, m_view.ViewHandler);
                    }
                }

                foreach (var f in m_lastViewFigures)
                {
                    f.Draw(m_view.ViewInformation, m_view.ViewHandler);
                }

                if (m_offScreenBackground != null)
                    offGraphics.DrawImageUnscaled(m_offScreenBackground, 0, 0);

                offGraphics.Dispose();
            }

            // Controllers are updated before the buffer is composed, so their Redraw calls below
            // use the new state.
            m_dynamicController.Update();

            //
            // Draw selectable's grip points
            //
            foreach (var v in m_selService.FigureControllers.Values)
            {
                v.Update();
            }

            //
            // controller control off-screen
            //
            using (BufferedGraphics bGraphics = m_bufferContext.Allocate(controlGraphics, m_control.ClientRectangle))
            {
                Graphics bufferad_graphics = bGraphics.Graphics;
                bufferad_graphics.SmoothingMode = this.m_graphicsQuality;

                // The buffer is cleared and the cached off-screen image copied in; every overlay
                // is drawn over it.
                bufferad_graphics.Clear(m_control.BackColor);
                if (m_offScreenBackground != null)
                {
                    bufferad_graphics.DrawImageUnscaled(m_offScreenBackground, 0, 0);
                }

                //---------------------------------------------------------
                //Draw hilight 
                //---------------------------------------------------------
                if (m_view.HilightableFigures != null)
                {
                    // RenderGraphics is pointed at this buffer only when highlights exist; with
                    // canDrawAll false it otherwise still holds the graphics of an earlier pass.
                    m_view.ViewInformation.RenderGraphics = bufferad_graphics;
                    foreach (IFigure f in m_view.HilightableFigures)
                    {
                        f.Draw(m_view.ViewInformation, m_view.ViewHandler);
                    }
                }

                // Overlay order is highlights, grips, snap marker, crosshair, then dynamic
                // controller; each later one draws over the earlier.
                foreach (IFigureController selController in m_selService.FigureControllers.Values)
                {
                    selController.Redraw(bufferad_graphics);
                }

                cad.SnapController.Draw(bufferad_graphics);

                DrawCrossHair(bufferad_graphics);

                m_dynamicController.Redraw(bufferad_graphics);

                bGraphics.Render();
            }

            controlGraphics.Dispose();

            // After a full render that recalculated visible figures, a MouseMoving hint is cleared
            // so the hit-test pass below rebuilds instead of skipping.
            if (canDrawAll & canCalcVisibleFigure && Hint == RenderingHint.MouseMoving)
            {
                Hint = RenderingHint.None;
            }
            WriteLineWrapper.Println("Render hint B:{0}", Hint);

            // Runs after every Render, partial or full; Hint decides whether it repaints.
            RenderHitTestOffScreen();
        }

        /// <summary>
        /// Repaints the hit-test bitmap: each hit-testable figure is drawn in its HashId color over
        /// HitTestBackColor, layer by layer, optionally reordered by the control's rendering
        /// orders.
        /// </summary>
        public void RenderHitTestOffScreen()
        {
            // Only a CadControl can turn this pass off; any other control type goes on.
            var cad = m_control as CadControl;
            if (cad != null)
            {
                if (!cad.CanDrawHitTestBitmap)
                    return;
            }

            switch (Hint)
            {
                // Interactive hints skip the repaint once and reset Hint to None, so the next call
                // repaints.
                case RenderingHint.Zoomming:
                case RenderingHint.MouseMoving:
                case RenderingHint.Panning:
                case RenderingHint.Sizing:
                    Hint = RenderingHint.None;
                    break;
                default:
                    {
                        if (!m_view.ViewHandler.Renderable) return;
                        if (m_visibleFigureLayers == null) return;
                        if (m_visibleFigureLayers.Count == 0) return;

                        int wid = m_control.ClientSize.Width;
                        int hig = m_control.ClientSize.Height;
                        // A zero-sized client area returns before a Bitmap is built, as Bitmap
                        // rejects zero dimensions.
                        if (wid == 0 || hig == 0) return;

                        if (m_hitTestBitmap != null)
                        {
                            int w = m_hitTestBitmap.Width;
                            int h = m_hitTestBitmap.Height;

                            // A bitmap of the same size is reused and cleared below; only a size
                            // change frees and rebuilds it.
                            if (wid != w || hig != h)
                            {
                                //Free
                                m_hitTestBitmap.Dispose();
                                m_hitTestBitmap = null;

                                //Created again
                                if (m_control != null)
                                {
                                    // If the control is disposed the bitmap stays null and the
                                    // check below returns.
                                    if (!m_control.IsDisposed)
                                        m_hitTestBitmap = new Bitmap(wid, hig, m_control.CreateGraphics());
                                }
                            }
                        }
                        else
                        {
                            Bitmap bmp = null;
                            // A failed creation is logged and leaves the bitmap null, which ends
                            // the pass below.
                            try
                            {
                                bmp = new Bitmap(wid, hig, m_control.CreateGraphics());
                            }
                            catch (Exception ex)
                            {
                                WriteLineWrapper.Println("Bmp Error : " + ex.Message);
                            }

                            m_hitTestBitmap = bmp;
                        }

                        if (m_hitTestBitmap == null) return;

                        var bufferCad = m_view as CadControl;
                        var visibleFigsInLayers = bufferCad.GetHitTestableFiguresByLayers;
                        if (visibleFigsInLayers.Count == 0) return;

                        // Without rendering orders, layers are painted in the given order, so
                        // later layers overwrite earlier ones where they overlap.
                        var orderedFigLayer = visibleFigsInLayers;
                        var renderingOrders = cad.HitTestBitmapRenderingOrders;

                        if (renderingOrders != null && renderingOrders.Count > 0)
                        {
                            //Create new figure list layers including sequene numbers.
                            var srcSequences = new List<KeyValuePair<int, List<IFigure>>>();
                            // Each layer's key starts as its original position.
                            int idx = 0;
                            foreach (var layerFigList in visibleFigsInLayers)
                            {
                                srcSequences.Add(new KeyValuePair<int, List<IFigure>>(idx, layerFigList));
                                ++idx;
                            }

                            // The first order given for a layer index wins; later duplicates are
                            // dropped.
                            Dictionary<int, int> distinctRenderingLayerOrder = new Dictionary<int, int>();
                            foreach (var o in renderingOrders)
                            {
                                if (!distinctRenderingLayerOrder.ContainsKey(o.Key))
                                    distinctRenderingLayerOrder.Add(o.Key, o.Value);
                            }

                            // Layers with no entry keep their position as order number. E.g. three
                            // layers and orders {0→5}: keys become 5, 1, 2; sorted 1, 2, 5, so
                            // layer 0 is painted last and on top.
                            var chgSequences = new List<KeyValuePair<int, List<IFigure>>>();
                            foreach (var item in srcSequences)
                            {
                                int orderNum = item.Key;
                                if (distinctRenderingLayerOrder.ContainsKey(orderNum))
                                    orderNum = distinctRenderingLayerOrder[item.Key];
                                chgSequences.Add(new KeyValuePair<int, List<IFigure>>(orderNum, item.Value));
                            }

                            // List.Sort is not stable, so layers with equal order numbers may come
                            // out in either order.
                            chgSequences.Sort(CompareHitLayer);

                            orderedFigLayer = new List<List<IFigure>>();
                            foreach (var v in chgSequences)
                            {
                                (orderedFigLayer as List<List<IFigure>>).Add(v.Value);
                            }
                        }

                        Graphics offGraphics = Graphics.FromImage(m_hitTestBitmap);
                        // Single-bit text and no smoothing give each pixel exactly one figure's
                        // color, with no blended edge colors.
                        offGraphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
                        offGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        offGraphics.Clear(HitTestBackColor);

                        // This pen and brush are fetched by name and recolored for every figure in
                        // HitTestDraw.
                        Pen pen = GraphicsFactory.GetPen("HitTestPen");
                        SolidBrush brush = GraphicsFactory.GetSolidBrush("HitTestBrush");

                        foreach (IList<IFigure> layer in orderedFigLayer)
                        {
                            foreach (IFigure f in layer)
                            {
                                HitTestDraw(offGraphics, f, pen, brush);
                            }
                        }

                        offGraphics.Dispose();
                    }
                    break;
            }
        }

        /// <summary>
        /// Sorts ascending by order number; lower numbers are painted first.
        /// </summary>
        private int CompareHitLayer(KeyValuePair<int, List<IFigure>> l1, KeyValuePair<int, List<IFigure>> l2)
        {
            return l1.Key.CompareTo(l2.Key);
        }

        /// <summary>
        /// The shared pen and brush are recolored before each figure, so each figure's pixels carry
        /// the color from its own HashId.
        /// </summary>
        private void HitTestDraw(Graphics gfx, IFigure f, Pen pen, SolidBrush brush)
        {
            Color color = DrawUtil.HashIdToColor(f.HashId);
            pen.Color = color;
            brush.Color = color;

            f.HitTestDraw(gfx, m_view.ViewHandler, pen, brush);
        }

        public bool CanDrawFitBox { get; set; }

        public bool CanDrawVisibleBox { get; set; }

        public IController DynamicController
        {
            get { return m_dynamicController; }
            set { m_dynamicController = value; }
        }

        /// <summary>
        /// Write-only: replaces the container whose layers Render draws as background.
        /// </summary>
        public IFigureContainer FigureContainer
        {
            set { m_figureCtner = value; }
        }

        /// <summary>
        /// Set by callers; cleared by RenderHitTestOffScreen for interactive hints and by Render
        /// after a full render with MouseMoving.
        /// </summary>
        public RenderingHint Hint { get; set; }

        public Bitmap HitTestBitmap
        {
            get { return m_hitTestBitmap; }
        }

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public Color HitTestBackColor
        {
            get;
            private set;
        }

        /// <summary>
        /// Mouse position in control pixels, used for the crosshair and the gravity box.
        /// </summary>
        public int MouseMoveX { get; set; }

        public int MouseMoveY { get; set; }

        /// <summary>
        /// The crosshair appears only when this and the control's ShowCrossHair are both true.
        /// </summary>
        public bool CanDrawCrossHair { get; set; }

        /// <summary>
        /// Get layers to contain area(s) between translate poing and border.
        /// </summary>
        private IEnumerable<IFigure> GetRerenderLayersByPanning(float dx, float dy)
        {
            var rectangles = new List<IFigure>();
            // When the whole document is in view, no figures are redrawn.
            if (this.m_figureCtner.IsDocumentInViewArea) return rectangles;

            IEnumerable<IFigure> figureList = GetAllLayerFiguresToList(m_view.VisibleFigureLayers(true));

            // FirstItem is the strip exposed by dx, SecondItem the strip exposed by dy; each stays
            // null when its delta is zero.
            Pair<IRectangle2D, IRectangle2D> pair = GetIntersectRectPair(dx, dy);

            foreach (IFigure f in figureList)
            {
                IRectangle2D figVisibleBox = f.VisibleBox;

                if (pair.FirstItem != null)
                {
                    // A figure is taken when the strip contains or intersects its VisibleBox.
                    if (pair.FirstItem.Contains(figVisibleBox) || pair.FirstItem.Intersect(figVisibleBox))
                    {
                        rectangles.Add(f);
                    }
                }

                if (pair.SecondItem != null)
                {
                    if (pair.SecondItem.Contains(figVisibleBox) || pair.SecondItem.Intersect(figVisibleBox))
                    {
                        rectangles.Add(f);
                    }
                }
            }
            return rectangles;
        }

        /// <summary>
        /// Builds world-coordinate rectangles for the screen strips a pan exposes, converting pixel
        /// edges through ViewHandler.
        /// </summary>
        private Pair<IRectangle2D, IRectangle2D> GetIntersectRectPair(float dx, float dy)
        {
            Pair<IRectangle2D, IRectangle2D> pair = new Pair<IRectangle2D, IRectangle2D>();
            double currStartX = m_view.ViewHandler.XPixelToPosition(0);
            double currStartY = m_view.ViewHandler.YPixelToPosition(0);

            // Positive dx shifts the image right, exposing the left edge. With an identity mapping
            // and dx = 10: sx = -10 and w = (0 - (-10)) * 2 = 20.
            if (dx > 0)
            {
                double sx = this.m_view.ViewHandler.XPixelToPosition(-dx);
                double w = (currStartX - sx) * 2;
                double sy = this.m_view.ViewHandler.YPixelToPosition(this.m_view.SurfaceHeight);
                double h = (currStartY - sy) * 2;

                pair.FirstItem = new Rectangle2D(sx, sy, w, h);
            }

            // Negative dx exposes the right edge. With surface width 800 and dx = -10, the strip
            // spans pixels 790 to 810.
            if (dx < 0)
            {
                double sx = m_view.ViewHandler.XPixelToPosition(m_view.SurfaceWidth + dx);
                double ex = m_view.ViewHandler.XPixelToPosition(m_view.SurfaceWidth - dx);
                double w = ex - sx;
                double ey = m_view.ViewHandler.YPixelToPosition(m_view.SurfaceHeight);
                double h = (currStartY - ey) * 2;

                pair.FirstItem = new Rectangle2D(sx, ey, w, h);
            }

            // Positive dy exposes the top strip, spanning the full surface width from the left
            // edge.
            if (dy > 0)
            {
                double sy = m_view.ViewHandler.YPixelToPosition(dy);
                double sx = currStartX;
                double h = (currStartY - sy) * 2;

                double ex = m_view.ViewHandler.XPixelToPosition(m_view.SurfaceWidth);
                double w = ex - sx;

                pair.SecondItem = new Rectangle2D(sx, sy, w, h);
            }

            // Negative dy exposes the bottom strip; its height is the world distance between the
            // two converted pixel rows.
            if (dy < 0)
            {
                double sy = m_view.ViewHandler.YPixelToPosition(m_view.SurfaceHeight - dy);
                double ey = m_view.ViewHandler.YPixelToPosition(m_view.SurfaceHeight + dy);
                double sx = currStartX;

                double ex = m_view.ViewHandler.XPixelToPosition(m_view.SurfaceWidth);
                double w = ex - sx;
                double h = ey - sy;

                pair.SecondItem = new Rectangle2D(sx, sy, w, h);
            }
            return pair;
        }

        private IEnumerable<IFigure> GetAllLayerFiguresToList(IEnumerable<IList<IFigure>> layerFigures)
        {
            // Flattens the layers into one list, keeping layer order.
            List<IFigure> allFigures = new List<IFigure>();
            foreach (IList<IFigure> figures in layerFigures)
            {
                allFigures.AddRange(figures);
            }
            return allFigures;
        }

        /// <summary>
        /// Draws at most one marker: the gravity box when not selecting, or while selecting only
        /// during a size drag; otherwise the crosshair in the chosen style.
        /// </summary>
        private void DrawCrossHair(Graphics g)
        {
            CadControl cad = m_control as CadControl;
            if (cad == null) return;

            if (!cad.IsSelectionMode && cad.ShowGravitySnapbox)
            {
                var snapCtner = cad.SnapController;
                if (snapCtner != null)
                {
                    snapCtner.DrawGravityBox(g, this.MouseMoveX, this.MouseMoveY);
                }
            }
            else if (cad.IsSelectionMode && cad.ShowGravitySnapbox &&
                    cad.SizeControlTriggered)
            {
                var snapCtner = cad.SnapController;
                if (snapCtner != null)
                {
                    snapCtner.DrawGravityBox(g, this.MouseMoveX, this.MouseMoveY);
                }
            }
            else if (cad.ShowCrossHair && CanDrawCrossHair)
            {
                // In selection mode the crosshair is hidden while the clip rectangle is active.
                if (cad.IsSelectionMode)
                {
                    var clipRectDraw = cad.SelectionService.ClipRectDraw;
                    if (clipRectDraw.CanClip) return;
                }

                switch (cad.CrossHairStyle)
                {
                    case CrossHairStyle.EntireCross:
                        DrawLargeCrossHair(cad, g);
                        break;
                    case CrossHairStyle.AutoCAD:
                        DrawAutoCADStyleCrossHair(cad, g);
                        break;
                    // Any other style draws nothing.
                    default:
                        break;
                }
            }
        }

        Pen m_crossHairPen;

        /// <summary>
        /// Draws a 10-pixel square centered on the mouse with a 15-pixel line from each side; at
        /// mouse (100,100) the square spans 95 to 105 and the top line runs from y 95 to 80.
        /// </summary>
        private void DrawAutoCADStyleCrossHair(CadControl cad, Graphics g)
        {
            int unit = 5;
            int selRectLen = unit * 2;

            m_crossHairPen.Color = cad.CrossHairColor;
            m_crossHairPen.DashStyle = DashStyle.Solid;
            g.DrawRectangle(m_crossHairPen, MouseMoveX - unit, MouseMoveY - unit, selRectLen, selRectLen);

            int extLineLen = 15;
            int x = this.MouseMoveX;
            int y = this.MouseMoveY;
            g.DrawLine(m_crossHairPen, x, y - unit, x, y - unit - extLineLen);
            g.DrawLine(m_crossHairPen, x, y + unit, x, y + unit + extLineLen);
            g.DrawLine(m_crossHairPen, x - unit, y, x - unit - extLineLen, y);
            g.DrawLine(m_crossHairPen, x + unit, y, x + unit + extLineLen, y);
        }

        /// <summary>
        /// Draws dotted lines across the full control width and height through the mouse, a
        /// 10-pixel circle and a solid 8-pixel cross at the center.
        /// </summary>
        private void DrawLargeCrossHair(CadControl cad, Graphics g)
        {
            int width = cad.Width;
            int height = cad.Height;

            m_crossHairPen.Color = cad.CrossHairColor;
            m_crossHairPen.DashStyle = DashStyle.Solid;
            g.DrawEllipse(m_crossHairPen, MouseMoveX - 5, MouseMoveY - 5, 10, 10);

            m_crossHairPen.DashStyle = DashStyle.Dot;
            g.DrawLine(m_crossHairPen, 0, MouseMoveY, width, MouseMoveY);
            g.DrawLine(m_crossHairPen, MouseMoveX, 0, MouseMoveX, height);

            // Resets to Solid after the dotted lines so the small cross is drawn solid.
            m_crossHairPen.DashStyle = DashStyle.Solid;
            g.DrawLine(m_crossHairPen, MouseMoveX, MouseMoveY - 4, MouseMoveX, MouseMoveY + 4);
            g.DrawLine(m_crossHairPen, MouseMoveX - 4, MouseMoveY, MouseMoveX + 4, MouseMoveY);
        }
    }
}
