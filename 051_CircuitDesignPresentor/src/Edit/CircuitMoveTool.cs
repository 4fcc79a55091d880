/*
 * Two-click move tool: the first left click fixes an anchor, and the second fixes a target and
 * moves every selected figure by target minus anchor. Between the clicks the target follows the
 * mouse and a line is drawn from the anchor to it. Pressing Enter then moves to the current target
 * instead of waiting for a second click. Both points pass through GetPoint, which snaps to the GS
 * grid while Ctrl is held and otherwise uses the snap controller's point when there is one. The
 * move is recorded as one undoable transaction and set as the repeatable operation.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Operation;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// 오브젝트 이동
    /// </summary>
    public class CircuitMoveTool : BaseDrawTool, IController, IDisposable
    {
        private readonly CircuitDesignPackage.Document.ICircuitDesign _diagram;

        /// <summary>
        /// Counts left clicks: 1 after the anchor, 2 after the move; later clicks match neither
        /// branch.
        /// </summary>
        private int _clicks = 0;

        private PointD _anchorPoint;
        private PointD _movePoint;

        /// <summary>
        /// The shared pen colour is switched among these for the grip, the grid marker and the move
        /// line. _orgColor is the colour that Move and Escape restore.
        /// </summary>
        private System.Drawing.Color _orgColor;
        private System.Drawing.Color _gripColor;
        private System.Drawing.Color _gridColor;

        /// <summary>
        /// Snap controller from the presentor. Calling Check on every mouse move keeps its snap
        /// point current for GetPoint and DrawSnap.
        /// </summary>
        private ISnapController _sc;

        private List<NoteGraphics> _ngs;

        public CircuitMoveTool(CircuitDesignPackage.Document.ICircuitDesign diagram, double gs)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            GS = gs;
            _diagram = diagram;

            _anchorPoint = new PointD(0, 0);
            _movePoint = new PointD(0, 0);

            _orgColor = m_defaultPen.Color;
            _gripColor = System.Drawing.Color.Red;
            _gridColor = System.Drawing.Color.LimeGreen;

            _sc = diagram.Presentor.SnapController;

            CircuitDesignPackage.Setting.ProjectSetting ps = null;

            if (null != _diagram.Project)
                ps = _diagram.Project.Setting;
            else
                ps = new CircuitDesignPackage.Setting.ProjectSetting();

            _ngs = NoteCreator.Move(ps);   
        }

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            _clicks++;

            if (_clicks == 1)
                SetAnchorPoint(e.Location);

            if (_clicks == 2)
            {
                SetMovePoint(e.Location);

                // move !!
                this.Move();
            }
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            _sc.Check(e.Location);

            // The target is updated on every mouse move, both before and after the anchor is set.
            SetMovePoint(e.Location);

            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Keys do nothing before the anchor is set.
            if (_clicks == 0)
                return;

            // Escape only restores the pen colour; the click count and the points are kept.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                m_defaultPen.Color = _orgColor;
            }

            // Enter after the first click moves using the last mouse-move position as the target.
            if (e.KeyCode == System.Windows.Forms.Keys.Return
                && _clicks == 1)
            {
                // move 한다 !!
                this.Move();
            }
        }

        public void Update()
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            // 이동 실시간 표시
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // 기준점 & 시프트 그립
            this.DrawAnchorPoint(graphics);

            // 스냅 / 그리드 지점
            this.DrawSnap(graphics);

            // draw move line ...
            this.DrawMoveLine(graphics);
        }

        private void DrawMoveLine(System.Drawing.Graphics graphics)
        {
            // The line is drawn only between the two clicks.
            if (_clicks != 1)
                return;

            m_defaultPen.Color = _orgColor;

            float anchorPixelX = (float)_diagram.Presentor.View.ViewHandler.XPositionToPixel(_anchorPoint.X);
            float anchorPixelY = (float)_diagram.Presentor.View.ViewHandler.YPositionToPixel(_anchorPoint.Y);
            float movePixelX = (float)_diagram.Presentor.View.ViewHandler.XPositionToPixel(_movePoint.X);
            float movePixelY = (float)_diagram.Presentor.View.ViewHandler.YPositionToPixel(_movePoint.Y);

            graphics.DrawLine(m_defaultPen, anchorPixelX, anchorPixelY, movePixelX, movePixelY);
        }

        private void DrawAnchorPoint(System.Drawing.Graphics graphics)
        {
            if (_clicks < 0)
                return;

            m_defaultPen.Color = _gripColor;

            float x = (float)m_view.ViewHandler.XPositionToPixel(_anchorPoint.X);
            float y = (float)m_view.ViewHandler.YPositionToPixel(_anchorPoint.Y);
            float size = 12;
            float offset = size / 2;

            // A 12-pixel square centred on the anchor: an anchor at pixel (50,40) spans x 44 to 56
            // and y 34 to 46.
            graphics.DrawRectangle(m_defaultPen, x - offset, y - offset, size, size);
        }

        private void DrawSnap(System.Drawing.Graphics graphics)
        {
            // Uses the same Ctrl rule as GetPoint, so the marker sits where the point will land.
            bool ctrlDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;

            if (ctrlDown)
            {
                m_defaultPen.Color = _gridColor;

                float x = (float)m_view.ViewHandler.XPositionToPixel(_movePoint.X);
                float y = (float)m_view.ViewHandler.YPositionToPixel(_movePoint.Y);
                float size = 12;
                float offset = size / 2;

                graphics.DrawRectangle(m_defaultPen, x - offset, y - offset, size, size);

                float x1 = x - offset;
                float y1 = y - offset;
                float x2 = x + offset;
                float y2 = y + offset;

                // The two diagonals turn the square into a boxed X at the grid point.
                graphics.DrawLine(m_defaultPen, x1, y1, x2, y2);
                graphics.DrawLine(m_defaultPen, x1, y2, x2, y1);
            }
            else if(_sc.ExistSnapPoint)
                _sc.Draw(graphics);
        }

        private void SetAnchorPoint(System.Drawing.Point mouseLocation)
        {
            _anchorPoint = GetPoint(mouseLocation);
        }

        private void SetMovePoint(System.Drawing.Point mouseLocation)
        {
            _movePoint = GetPoint(mouseLocation);
        }

        private PointD GetPoint(System.Drawing.Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);

            bool ctrlDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;

            // Ctrl snaps both axes to the GS grid. Without Ctrl, the snap controller's point, if
            // any, replaces the raw position.
            if (ctrlDown)
            {
                double gsx = this.GS;
                double gsy = this.GS;

                x = GeometryUtil.SnapToGrid(x, gsx);
                y = GeometryUtil.SnapToGrid(y, gsy);
            }
            else
            {
                if (_sc.ExistSnapPoint)
                {
                    x = _sc.SnapPointX;
                    y = _sc.SnapPointY;
                }
            }

            return new PointD(x, y);
        }

        private void Move()
        {
            // The offset is target minus anchor: anchor (10,10) and target (25,5) give (15,-5).
            Vector2D off = new Vector2D(_movePoint.X - _anchorPoint.X, _movePoint.Y - _anchorPoint.Y);

            ICollection<IFigure> figures = _diagram.Presentor.SelectionService.SelectionFigures.Values;
            List<IAction> actions = new List<IAction>();

            // One MoveAction per selected figure, all with the same offset.
            foreach (IFigure fig in figures)
            {
                MoveAction action = new MoveAction(fig, off);
                actions.Add(action);
            }

            // action 갯수가 0이면 리턴
            if (actions.Count == 0)
                return;

            ActionManager am = _diagram.ActionManager;

            // A single transaction, so one undo reverts the whole move.
            using (Transaction.Create(am))
            {
                foreach (IAction action in actions)
                {
                    am.RecordAction(action);
                }
            }

            // Marks move as the operation to repeat.
            _diagram.App.RepeatFactory.repeatType = RepeatType.Move;

            // restore setting ...
            m_defaultPen.Color = _orgColor;

            // re-draw
            _diagram.Presentor.View.RenderAll(true);
            _diagram.Presentor.View.RestoreSelectionMode();
        }

        #region disposing

        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// Grid step for Ctrl snapping, used on both axes and set from the constructor argument.
        /// </summary>
        public double GS { get; set; }
    }
}
