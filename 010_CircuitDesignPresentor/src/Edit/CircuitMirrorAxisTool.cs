/*
 * Offers four mirror axes along the edges of the selected figures' document region and mirrors the
 * selection across the axis under the mouse. The constructor computes the region once and builds
 * one Mirrorer per edge: left, right, top, bottom. It keeps each Mirrorer's ResultGeoms as a
 * preview list in that same order, so index 0..3 means the same edge in _mirroreds, _axisBounds
 * and _axisCategory. Mouse moves pick the index whose pixel strip holds the cursor, and Redraw
 * shows that preview. A left click runs a new Mirrorer for that edge and records its actions as
 * one undo transaction.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.Controller;
using System.Windows.Forms;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// Reports every id as contained.
    /// </summary>
    class TempDatas : IContainsActor
    {
        public TempDatas()
        {
        }
        public bool ContainsActor(string id)
        {
            return true;
        }
    }
    
    public class CircuitMirrorAxisTool : BaseDrawTool, IController
    {
        readonly ICircuitDesign _diagram;
        Color _orgColor;
        List<Mirrorer> _mirrorers;
        List<RectangleF> _axisBounds;
        IRectangle2D _docRegion;
        /// <summary>
        /// One preview figure list per axis, added by CreateMirrorers in the same edge order as
        /// _mirrorers.
        /// </summary>
        List<List<IFigure>> _mirroreds;
        List<NoteGraphics> _ngs;
        Brush _axisCollideBrush;
        /// <summary>
        /// -1 while the cursor is over no axis strip; otherwise an index 0..3 into _axisBounds and
        /// _mirroreds.
        /// </summary>
        int _axisCategory = -1;

        public CircuitMirrorAxisTool(ICircuitDesign diagram) : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            // Kept so the shared default pen can be reset to its starting colour after preview and
            // mirroring.
            _orgColor = m_defaultPen.Color;
            _mirrorers = new List<Mirrorer>();
            _mirroreds = new List<List<IFigure>>();

            SelectionType st = EditHelper.GetSelectionType(diagram.Presentor.SelectionService.SelectionFigures.Values);
            var figDic = diagram.Presentor.SelectionService.SelectionFigures.Values;
            double gridStep = 0.0;
            if(_diagram.Sheet != null)
                gridStep = _diagram.Sheet.GridStepX;
            // The region is fixed at construction from the current selection, so the axes stay at
            // these document positions while only their pixel strips follow pans and zooms.
            _docRegion = EditHelper.GetDocumentRegion(figDic, st, gridStep);
            if (_diagram.Project != null)
                _ngs = NoteCreator.Mirror(_diagram.Project.Setting);
            _axisCollideBrush = GraphicsFactory.GetSolidBrush("MirrorAxis");
            (_axisCollideBrush as SolidBrush).Color = Color.FromArgb(153, Color.Red);
            // Both calls read _docRegion, so they must run after it is set.
            CreateMirrorers();
            UpdateAxisBounds();
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button commits a mirror; other buttons do nothing.
            if(e.Button != MouseButtons.Left)
                return;
            Mirror();
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Rebuilds the strips before hit testing so they match the current view transform.
            UpdateAxisBounds();
            _axisCategory = -1;
            for(int i = 0;i < _axisBounds.Count;i ++)
            {
                // The first match wins, so where a vertical and a horizontal strip overlap near a
                // corner, the vertical axis (index 0 or 1) is chosen.
                if(_axisBounds[i].Contains(new PointF(e.X, e.Y)))
                {
                    _axisCategory = i;
                    break;
                }
            }
            // Repaints the dynamic layer so the preview follows the cursor.
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void Update()
        {
            UpdateAxisBounds();
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            DrawAxes(graphics);
            DrawPreview(graphics);
        }
        private void DrawAxes(Graphics graphics)
        {
            int count = _axisBounds.Count;
            // The dash style is set on the shared pen and restored afterwards, so later drawing
            // with it is not dashed.
            var ds = m_defaultPen.DashStyle;
            m_defaultPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            for(int i = 0;i < count;i ++)
            {
                var rt = _axisBounds[i];
                float x0 = 0, y0 = 0, x1 = 0, y1 = 0;
                // Strips 0 and 1 are vertical. Their centre is x0 - 2 + 4 * 0.5 = x0, so the line
                // falls back on the region edge's pixel column.
                if(i == 0 || i == 1)
                {
                    x0 = (rt.Left + rt.Width * 0.5f);
                    x1 = x0;
                    y0 = rt.Top; 
                    y1 = rt.Bottom; 
                }
                else
                {
                    y0 = (rt.Top + rt.Height * 0.5f);
                    y1 = y0;
                    x0 = rt.Left; 
                    x1 = rt.Right; 
                }
                graphics.DrawLine(m_defaultPen, x0, y0, x1, y1);
            }
            m_defaultPen.DashStyle = ds;
        }

        private void DrawPreview(Graphics graphics)
        {
            if(_axisCategory < 0)
                return;
            m_defaultPen.Color = _orgColor;
            List<IFigure> fs = _mirroreds[_axisCategory];
            foreach(IFigure f in fs)
            {
                f.HighlightDraw(graphics,m_view.ViewHandler,m_defaultPen, Brushes.IndianRed);
            }
            var r = _axisBounds[_axisCategory];
            graphics.FillRectangle(_axisCollideBrush, r.X, r.Y, r.Width, r.Height);
        }

        private void UpdateAxisBounds()
        {
            int w = _diagram.Presentor.View.SurfaceWidth;
            int h = _diagram.Presentor.View.SurfaceHeight;
            _axisBounds = new List<RectangleF>();
            IViewHandler handler = _diagram.Presentor.View.ViewHandler;
            float x0 = (float)handler.XPositionToPixel(_docRegion.Left);
            float x1 = (float)handler.XPositionToPixel(_docRegion.Right);
            float y0 = (float)handler.YPositionToPixel(_docRegion.Top);
            float y1 = (float)handler.YPositionToPixel(_docRegion.Bottom);
            // Each strip is 4 px thick and centred on the edge, spanning the whole surface. With a
            // left edge at pixel 100, strip 0 covers x 98..102.
            _axisBounds.Add(new RectangleF(x0 - 2, 0, 4, h));
            _axisBounds.Add(new RectangleF(x1 - 2, 0, 4, h));
            _axisBounds.Add(new RectangleF(0, y0 - 2, w, 4));
            _axisBounds.Add(new RectangleF(0, y1 - 2, w, 4));
        }

        private void CreateMirrorers()
        {
            _mirrorers = new List<Mirrorer>();
            _mirrorers.Add(new Mirrorer(_diagram, Axis.Y, _docRegion.Left));
            _mirrorers.Add(new Mirrorer(_diagram, Axis.Y, _docRegion.Right));
            _mirrorers.Add(new Mirrorer(_diagram, Axis.X, _docRegion.Top));
            _mirrorers.Add(new Mirrorer(_diagram, Axis.X, _docRegion.Bottom));
            foreach(Mirrorer mirr in _mirrorers)
            {
                mirr.Do();
                _mirroreds.Add(mirr.ResultGeoms);
            }
        }

        /// <summary>
        /// Strips 0 and 1 pair Axis.Y with the region's left or right coordinate, and strips 2 and
        /// 3 pair Axis.X with its top or bottom.
        /// </summary>
        private void Mirror()
        {
            if(_axisCategory < 0)
                return;
            
            Axis axis = _axisCategory <= 1 ? Axis.Y : Axis.X;
            double axisValue = 0.0;
            switch(_axisCategory)
            {
                case 0:
                    axisValue = _docRegion.Left;
                    break;
                case 1:
                    axisValue = _docRegion.Right;
                    break;
                case 2:
                    axisValue = _docRegion.Top;
                    break;
                case 3:
                    axisValue = _docRegion.Bottom;
                    break;
            }
            
            // A fresh Mirrorer is built here, and only the action list returned by its Do is
            // recorded.
            var m = new Mirrorer(_diagram, axis, axisValue);
            List<IAction> acts = m.Do();
            // An empty action list ends the click with no transaction and no repaint.
            if(acts.Count == 0)
                return;

            ActionManager actManager = _diagram.ActionManager;
            // Recording inside one transaction makes all the mirror actions a single undo step.
            using(Transaction.Create(actManager)) 
            {
                foreach (IAction action in acts)
                {
                    actManager.RecordAction(action);
                }
            }
            m_defaultPen.Color = _orgColor;
            // After a full re-render, the view is switched back to selection mode.
            _diagram.Presentor.View.RenderAll(true);
            _diagram.Presentor.View.RestoreSelectionMode();
        }
    }
}
