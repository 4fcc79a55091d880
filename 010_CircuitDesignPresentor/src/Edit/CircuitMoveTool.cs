/*
 * Runs an interactive move of the selected figures in a circuit design. The first left click fixes
 * an anchor point. Mouse movement then tracks a move point and draws a line from the anchor to it.
 * A second click, or Return after the first, moves every selected figure by the anchor-to-move
 * vector, recorded as one transaction. Both points pass through GetPoint: while Ctrl is held they
 * snap to a grid of spacing GS, otherwise to the snap controller's point when it has one. Each
 * drawing step recolours the shared default pen, so the order of steps in Redraw decides which
 * colour each element gets.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Edit
{
    public class CircuitMoveTool : BaseDrawTool, IController, IDisposable
    {
        #region === Private Field ===

        /// <summary>
        /// Counts left clicks. At 1 the anchor is set and the move line is drawn; at 2 the move
        /// point is set and the move runs.
        /// </summary>
        private int _clicks = 0;
        private readonly ICircuitDesign _diagram;

        PointD _anchorPoint;
        PointD _movePoint;
        System.Drawing.Color _orgColor;
        System.Drawing.Color _gripColor;
        System.Drawing.Color _gridColor;
        ISnapController _sc;

        List<NoteGraphics> _ngs;

        /// <summary>
        /// Grid spacing used on both axes when Ctrl-snapping in GetPoint.
        /// </summary>
        private double _gs;

        #endregion

        #region === Public Properties ===

        public double GS
        {
            get { return _gs; }
            set { _gs = value; }
        }

        #endregion

        #region === Constructors ===

        public CircuitMoveTool(ICircuitDesign diagram, double gs)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            this.GS = gs;
            _diagram = diagram;

            _anchorPoint = new PointD(0, 0);
            _movePoint = new PointD(0, 0);
            // The pen's starting colour is kept so that later steps can put it back after drawing
            // grips in red or the grid marker in green.
            _orgColor = m_defaultPen.Color;
            _gripColor = System.Drawing.Color.Red;
            _gridColor = System.Drawing.Color.LimeGreen;
            _sc = diagram.Presentor.SnapController;

            // Without a project, a fresh ProjectSetting is used so the on-screen note graphics can
            // still be built.
            CircuitDesignPackage.Setting.ProjectSetting setting = null;
            if(_diagram.Project != null)
                setting = _diagram.Project.Setting;
            else
                setting = new CircuitDesignPackage.Setting.ProjectSetting();

            _ngs = NoteCreator.Move(setting);
        }
        #endregion


        #region === IController Members ===

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            // With the first click the count becomes 1 and only the anchor is stored; the second
            // click makes it 2, and the move runs from that click's point.
            _clicks++;

            if (_clicks == 1)
                SetAnchorPoint(e.Location);

            if (_clicks == 2)
            {
                SetMovePoint(e.Location);

                Move();
            }
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }
        
        /// <summary>
        /// The move point is updated even before the first click, which is what lets Return after
        /// one click move to the last hovered location.
        /// </summary>
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // The snap controller is checked for this location before SetMovePoint, so GetPoint
            // reads a snap point that belongs to the current mouse position.
            _sc.Check(e.Location);

            SetMovePoint(e.Location);

            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Keys are ignored until an anchor has been set.
            if (_clicks == 0)
                return;

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // Escape only restores the pen colour; the click count and the anchor are left
                // unchanged.
                m_defaultPen.Color = _orgColor;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Return after a single click moves the selection to the move point recorded by
                // the last OnMouseMove, so no second click is needed.
                if(_clicks == 1)
                    Move();
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// Notes first, then the anchor grip, then the snap marker, with the move line last.
        /// Because DrawMoveLine resets the pen to its original colour, the line never takes on the
        /// red or green of the markers drawn before it.
        /// </summary>
        public void Redraw(System.Drawing.Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            DrawAnchorPoint(graphics);
            DrawSnap(graphics);

            DrawMoveLine(graphics);           
        }

        #endregion

        #region === Private Method ===

        private void DrawMoveLine(System.Drawing.Graphics graphics)
        {
            if (_clicks != 1)
                return;

            m_defaultPen.Color = _orgColor;

            // Both ends are converted from model coordinates to pixels, because the anchor and
            // move points are stored in model space by GetPoint.
            float ax = (float)_diagram.Presentor.View.ViewHandler.XPositionToPixel(_anchorPoint.X);
            float ay = (float)_diagram.Presentor.View.ViewHandler.YPositionToPixel(_anchorPoint.Y);
            float mx = (float)_diagram.Presentor.View.ViewHandler.XPositionToPixel(_movePoint.X);
            float my = (float)_diagram.Presentor.View.ViewHandler.YPositionToPixel(_movePoint.Y);

            graphics.DrawLine(m_defaultPen, ax, ay, mx, my);
        }

        private void DrawAnchorPoint(System.Drawing.Graphics graphics)
        {
            if (_clicks < 0)
                return;

            m_defaultPen.Color = _gripColor;

            float ax = (float)m_view.ViewHandler.XPositionToPixel(_anchorPoint.X);
            float ay = (float)m_view.ViewHandler.YPositionToPixel(_anchorPoint.Y);

            // A 12-pixel square centred on the anchor: for an anchor at pixel (100, 50), os is 6
            // and the square spans from (94, 44) to (106, 56).
            float s = 12;
            float os = s / 2;

            graphics.DrawRectangle(m_defaultPen, ax - os, ay - os, s, s);
        }

        private void DrawSnap(System.Drawing.Graphics graphics)
        {
            // The Control key state is read at paint time, so the marker follows the same Ctrl
            // test that GetPoint uses when choosing a point.
            bool ctrlOnOffSnap = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;

            if (ctrlOnOffSnap)
            {
                m_defaultPen.Color = _gridColor;

                float mpx = (float)m_view.ViewHandler.XPositionToPixel(_movePoint.X);
                float mpy = (float)m_view.ViewHandler.YPositionToPixel(_movePoint.Y);

                float s = 12;
                float os = s / 2;

                graphics.DrawRectangle(m_defaultPen, mpx - os, mpy - os, s, s);

                // The first line runs from the square's top-left corner to its bottom-right and
                // the second from bottom-left to top-right, drawing an X inside the square at the
                // move point.
                float hsx = mpx - os;
                float hsy = mpy - os;
                float hex = mpx + os;
                float hey = mpy + os;

                float vsx = mpx - os;
                float vsy = mpy + os;
                float vex = mpx + os;
                float vey = mpy - os;

                graphics.DrawLine(m_defaultPen, hsx, hsy, hex, hey);
                graphics.DrawLine(m_defaultPen, vsx, vsy, vex, vey);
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

        /// <summary>
        /// Converts a mouse pixel to model coordinates and then picks the snapping mode. With Ctrl
        /// held, the grid wins over any object snap point; without Ctrl, the snap controller's
        /// point replaces the raw position only if one exists; otherwise the raw converted position
        /// is returned.
        /// </summary>
        private PointD GetPoint(System.Drawing.Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);

            bool ctrlOnOffSnap = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;

            if (ctrlOnOffSnap)
            {
                // The same GS value is used as the spacing on both axes.
                double xs = GS;
                double ys = GS;
                x = GeometryUtil.SnapToGrid(x, xs);
                y = GeometryUtil.SnapToGrid(y, ys);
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

        /// <summary>
        /// The offset is move minus anchor: an anchor at (10, 20) and a move point at (40, 5) give
        /// a vector of (30, -15), which is applied unchanged to every selected figure.
        /// </summary>
        private void Move()
        {
            // 마우스를 움직인 거리
            Vector2D mv = new Vector2D(_movePoint.X - _anchorPoint.X, _movePoint.Y - _anchorPoint.Y);

            // 선택된 figure를 구한다.
            ICollection<IFigure> figures = _diagram.Presentor.SelectionService.SelectionFigures.Values as ICollection<IFigure>;

            // action 수행
            List<IAction> actions = new List<IAction>();
            
            foreach (IFigure figure in figures)
            {
                // Each selected figure must implement IMovable, or this cast throws
                // InvalidCastException.
                MoveAction action = new MoveAction((IMovable)figure, mv);
                actions.Add(action);
            }

            // With nothing selected, no transaction is opened and the pen and view are left as
            // they are.
            if (actions.Count == 0)
                return;

            ActionManager am = _diagram.ActionManager as ActionManager;
            Transaction t = null;
            try
            {
                // All MoveActions are recorded inside one transaction, so the whole move forms a
                // single action in the action manager. Disposing in finally closes the transaction
                // even if recording throws.
                t = Transaction.Create(am);

                foreach (var a in actions)
                {
                    am.RecordAction(a);
                }
            }
            finally
            {
                if (t != null) t.Dispose();
            }

            // Marks the last command as a circuit move for the app's repeat mechanism.
            _diagram.App.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.CircuitMove;
            m_defaultPen.Color = _orgColor;
            // The full render shows the moved figures, and the selection mode is restored to end
            // this tool's interaction.
            _diagram.Presentor.View.RenderAll(true);
            _diagram.Presentor.View.RestoreSelectionMode();
        }

        public void Dispose()
        {
            
        }
        #endregion
    }
}
