/*
 * Mouse tool that drags the current selection with the cursor, snapped to a grid step of GS.
 * SetStartPosition sets the anchor and counts as one click. While fewer than two clicks are
 * counted, each mouse move shifts every selected figure by the snapped cursor's offset from the
 * anchor, and the cursor becomes the new anchor. Once a second left click arrives, later moves
 * clear the selection and restore selection mode instead of moving.
 */
using CircuitDesignPackage.Document;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit
{
    public class SymbolMoveTool : BaseDrawTool, IController, IDisposable
    {
        private readonly ICircuitDesign design;
        private readonly double GS;
        /// <summary>
        /// Counts SetStartPosition plus each left mouse-down; at 2 or more, moving stops.
        /// </summary>
        private int _clicks = 0;
        private PointD _anchorPoint;
        private PointD _movePoint;
        private readonly SimpleMoveOffset _offsetCalc;
        private Color _orgColor;
        private Color _gripColor;
        private Color _gridColor;

        private ISnapController _sc;

        private List<NoteGraphics> _ngs;

        public SymbolMoveTool(ICircuitDesign _design, double gs) :
            base(_design.Presentor.SelectionService, _design.Presentor.FigureContainer, _design.Presentor.View)
        {
            GS = gs;
            design = _design;
            _anchorPoint = new PointD(0, 0);
            _movePoint = new PointD(0, 0);
            _orgColor = m_defaultPen.Color;
            _gripColor = Color.Red;
            _gridColor = Color.LimeGreen;
            _sc = design.Presentor.SnapController;
            _offsetCalc = new SimpleMoveOffset();

            CircuitDesignPackage.Setting.ProjectSetting ps = null;
            if (design.Project != null) ps = design.Project.Setting;
            else ps = new CircuitDesignPackage.Setting.ProjectSetting();

            _ngs = NoteCreator.Move(ps);
        }

        #region IController

        public void Dispose() { }

        public void OnKeyDown(KeyEventArgs e) { }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button counts; the click that ends the drag is counted here and acted
            // on at the next mouse move.
            if (e.Button == MouseButtons.Left) _clicks++;
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (_clicks >= 2)
            {
                design.Presentor.SelectionService.SelectionFigures.Clear();
                design.Presentor.View.RestoreSelectionMode();
                design.Presentor.SelectionService.ClearAllSelections();
                design.Presentor.View.RenderAll(true);
            }
            else
            {
                SetMovePoint(e.Location);

                Move();
                // The anchor follows the cursor, so each Move applies only the step since the
                // previous mouse move. Example: an anchor of (10,10) and a snapped cursor of
                // (15,10) move the figures by (5,0).
                _anchorPoint = _movePoint;
            }
        }

        private void Move()
        {
            var v = new Vector2D(_movePoint.X - _anchorPoint.X, _movePoint.Y - _anchorPoint.Y);
            var figs = design.Presentor.SelectionService.SelectionFigures.Values;
            foreach (var fig in figs)
            {
                // Each selected figure must implement IMovable; the action is executed directly
                // here rather than passed to ActionManager.RecordAction.
                var movA = new MoveAction((ZenbeNex.Kernel.IMovable)fig, v);
                movA.Execute();
            }
            // Marks the last operation as a symbol move for the app's repeat feature.
            design.App.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.MoveSymbol;
            m_defaultPen.Color = _orgColor;
            design.Presentor.View.RenderAll(true);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics) { }

        public void Update() { }

        #region Utility Method

        private void SetMovePoint(Point mouseLocation)
        {
            _movePoint = GetPoint(mouseLocation);
        }

        /// <summary>
        /// Converts pixel coordinates to model coordinates, then snaps each axis with
        /// GeometryUtil.SnapToGrid at step GS, so the figures move in grid-sized steps.
        /// </summary>
        private PointD GetPoint(Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);

            bool ctrl = ((Control.ModifierKeys & System.Windows.Forms.Keys.Control) == Keys.Control);
            double xgs = GS;
            double ygs = GS;

            x = GeometryUtil.SnapToGrid(x, xgs);
            y = GeometryUtil.SnapToGrid(y, ygs);

            return new PointD(x, y);
        }


        #endregion

        #region Set Methods

        public void SetStartPosition(PointD stp)
        {
            // Counts as the first click, so one more left click ends the drag.
            _clicks++;
            _anchorPoint = stp;
        }

        #endregion

        #endregion
    }
}
