/*
 * Implements a two-click move of the selected figures: the first left click fixes a pivot, the
 * second fixes a destination, and the difference between them is applied to the selection. Mouse
 * positions are converted into model coordinates by the view handler. Whenever the snap controller
 * reports a point, that point replaces the cursor position, so both clicks and the rubber-band
 * line follow snapping. _clicks drives both input handling and what Redraw shows, and each drawing
 * helper recolours the shared m_defaultPen in turn. The move is recorded as one undo transaction,
 * after which the view is re-rendered and returned to selection mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using ZenbeNex;
// using ZenbeNex.Query; (no file declares this namespace)
using GuiLabs.Undo;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using System.ComponentModel;

namespace WiringSystem.Presentor.CreationTool
{
    public class FBDMoveTool : BaseDrawTool, IController
    {
        readonly IHarnessDesign _design = null;
        /// <summary>
        /// Left clicks so far: 0 waits for the pivot, 1 waits for the move point, and only the
        /// first and second clicks act; later clicks only increment it.
        /// </summary>
        int _clicks = 0;

        PointD _anchorPoint = PointD.Empty;
        PointD _movePoint = PointD.Empty;

        /// <summary>
        /// Pen colour at construction, restored after the helpers recolour the shared pen for the
        /// grip square and the snap marker.
        /// </summary>
        Color _orgColor;
        Color _gripColor = Color.Red;
        Color _gridColor = Color.LimeGreen;

        /// <summary>
        /// Checked on every mouse move; while it reports a snap point, GetPoint uses that point
        /// instead of the cursor position.
        /// </summary>
        ZenbeNex.Controller.ISnapController _sc = null;

        public FBDMoveTool(IHarnessDesign design)
            : base(design.Presentor.SelectionService, design.Presentor.FigureContainer, design.Presentor.View)
        {
            _design = design;
            _anchorPoint = new PointD(0, 0);
            _movePoint = new PointD(0, 0);
            _orgColor = m_defaultPen.Color;

            _sc = design.Presentor.SnapController;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            _clicks++;

            if (_clicks == 1)
                SetAnchorPoint(e.Location);

            // Second click: the vector from pivot to destination is applied to the selection, e.g.
            // pivot (10,20) and move point (15,18) give (5,-2).
            if (_clicks == 2)
            {
                SetMovePoint(e.Location);

                Vector2D mv = new Vector2D(_movePoint.X - _anchorPoint.X, _movePoint.Y - _anchorPoint.Y);
                Move(mv);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Check runs before SetMovePoint so GetPoint sees the snap state for this cursor
            // position; the dynamic view is then refreshed to redraw the line and markers.
            _sc.Check(e.Location);

            SetMovePoint(e.Location);
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Keys are ignored until a pivot exists. Escape only restores the pen colour and
            // leaves _clicks unchanged.
            if (_clicks == 0)
                return;

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                m_defaultPen.Color = _orgColor;
            }

            // Return after the pivot moves the selection by the negated pivot, so the pivot lands
            // on the model origin: a pivot at (10,5) gives a move of (-10,-5).
            if (e.KeyCode == System.Windows.Forms.Keys.Return && _clicks == 1)
            {
                Vector2D mv = new Vector2D(-_anchorPoint.X, -_anchorPoint.Y);
                Move(mv);
            }
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            // Order matters for the shared pen: DrawMoveLine, when active, resets it to the
            // original colour after the grip and snap helpers have recoloured it.
            DrawAnchorPoint(graphics);
            DrawSnap(graphics);
            DrawMoveLine(graphics);

            // Text is drawn in a 15x scaled space, so rows 1.2 apart end up 18 units apart;
            // ResetTransform below keeps the scale out of later drawing.
            graphics.ScaleTransform(15f, 15f);
            graphics.DrawString("[Move Mode]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 0);
            
            if (_clicks == 1)
                graphics.DrawString("Please select Move Point.", GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0, 1.2f);

            if (_clicks == 0)
                graphics.DrawString("Please select Pivot Point.", GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0, 1.2f);

            graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 2.4f);
            graphics.ResetTransform();
        }

        void DrawMoveLine(Graphics graphics)
        {
            if (_clicks != 1) return;

            m_defaultPen.Color = _orgColor;

            float x0 = (float)_design.Presentor.View.ViewHandler.XPositionToPixel(_anchorPoint.X);
            float y0 = (float)_design.Presentor.View.ViewHandler.YPositionToPixel(_anchorPoint.Y);

            float x1 = (float)_design.Presentor.View.ViewHandler.XPositionToPixel(_movePoint.X);
            float y1 = (float)_design.Presentor.View.ViewHandler.YPositionToPixel(_movePoint.Y);

            graphics.DrawLine(m_defaultPen, x0, y0, x1, y1);
        }

        void DrawAnchorPoint(Graphics graphics)
        {
            // _clicks starts at 0 and only grows, so the 12-pixel grip square is drawn on every
            // redraw, at model (0,0) until the first click sets the pivot.
            if (_clicks < 0)
                return;

            m_defaultPen.Color = _gripColor;

            float x = (float)m_view.ViewHandler.XPositionToPixel(_anchorPoint.X);
            float y = (float)m_view.ViewHandler.YPositionToPixel(_anchorPoint.Y);

            float length = 12f;
            float half = length / 2f;
            graphics.DrawRectangle(m_defaultPen, x - half, y - half, length, length);
        }

        private void DrawSnap(Graphics graphics)
        {
            // Holding Ctrl draws a green square with an X at the move point instead of the snap
            // controller's marker; a point at pixel (100,50) gives a box from (94,44) to (106,56)
            // with both diagonals.
            bool isCtrlDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;

            if (isCtrlDown)
            {
                m_defaultPen.Color = _gridColor;
                float x = (float)m_view.ViewHandler.XPositionToPixel(_movePoint.X);
                float y = (float)m_view.ViewHandler.YPositionToPixel(_movePoint.Y);

                float length = 12f;
                float half = length / 2f;
                graphics.DrawRectangle(m_defaultPen, x - half, y - half, length, length);

                float x0 = x - half;
                float y0 = y - half;

                float x1 = x + half;
                float y1 = y + half;

                graphics.DrawLine(m_defaultPen, x0, y0, x1, y1);
                graphics.DrawLine(m_defaultPen, x0, y1, x1, y0);
            }
            else if (_sc.ExistSnapPoint)
                _sc.Draw(graphics);
        }

        void SetAnchorPoint(Point mouseLocation)
        {
            _anchorPoint = GetPoint(mouseLocation);
        }

        void SetMovePoint(Point mouseLocation)
        {
            _movePoint = GetPoint(mouseLocation);
        }

        PointD GetPoint(Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);

            if (_sc.ExistSnapPoint)
            {
                x = _sc.SnapPointX;
                y = _sc.SnapPointY;
            }

            return new PointD(x, y);
        }

        void Move(Vector2D mv)
        {
            // Figures are keyed by UniqueName, so one that is both selected and a child of another
            // selected figure moves only once.
            ICollection<IFigure> IF = _design.Presentor.SelectionService.SelectionFigures.Values;
            Dictionary<string, IFigure> Splist = new Dictionary<string, IFigure>();
            List<IAction> acs = new List<IAction>();

            foreach (IFigure fig in IF)
            {
                // Connector-assignment and segment figures are skipped, and so are their children,
                // because the continue comes before the child lookup; children of kept figures
                // join without any category filter.
                if (fig.Category.Equals((int)WiringSystem.Model.ItemCategory.ConnectorAssignment)) continue;
                if (fig.Category.Equals((int)HarnessLayerType.Segment))
                    continue;
                if (!Splist.ContainsKey(fig.UniqueName))
                    Splist.Add(fig.UniqueName, fig);

                var j = Helper.FindHelper.GetChildFigureListByParentId(_design, fig.UniqueName);

                if (j == null) continue;
                foreach (IFigure fig2 in j)
                {
                    if (!Splist.ContainsKey(fig2.UniqueName))
                        Splist.Add(fig2.UniqueName, fig2);
                }
            }

            foreach (var key in Splist)
            {
                MoveAction ma = new MoveAction((IMovable)key.Value, mv);
                acs.Add(ma);
            }
            if (acs.Count == 0) return;
            ActionManager am = _design.ActionManager;
            // Recording inside one transaction groups every MoveAction, all sharing the same
            // vector, so the whole move undoes and redoes together.
            using (Transaction.Create(am))
            {
                foreach (IAction ia in acs)
                {
                    am.RecordAction(ia);
                }
            }
            m_defaultPen.Color = _orgColor;
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        public void Dispose()
        {
        }
    }
}
