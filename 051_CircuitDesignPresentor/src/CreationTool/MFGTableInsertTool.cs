/*
 * A placement tool for a compound table figure. While it is active the figure follows the cursor,
 * and the keys 1 or + and 2 or - rescale it by 10% around its own centre. A left click records the
 * figure's creation through the design's action manager and returns the view to selection mode.
 * Redraw paints the figure as a highlight, with a short key legend in the corner of the view.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    public class MFGTableInsertTool : CreateHarnessTool, IController
    {
        IApp _app;
        /// <summary>
        /// The figure being placed. ScaleAt replaces it with its scaled result, so the figure held
        /// at click time is the one added to the design.
        /// </summary>
        CompoundFigure _tableF;

        /// <summary>
        /// Reused buffer that AppHelper.SetPoint fills with the cursor position on every mouse
        /// move.
        /// </summary>
        PointD _movePoint;

        public MFGTableInsertTool(IApp app, ICircuitDesign design, CompoundFigure tableF)
            : base(design)
        {
            _app = app;
            _tableF = tableF;

            initData();
        }

        void initData()
        {
            _movePoint = new PointD(0, 0);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button places the table; any other button leaves the tool active.
            if (e.Button != MouseButtons.Left) return;

            TableCreator();

            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll(true);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // With no table there is nothing to move, so the view returns to selection mode and
            // the FitBox access below is skipped.
            if (_tableF == null)
            {
                _design.Presentor.View.RestoreSelectionMode();
                return;
            }

            AppHelper.SetPoint(_design, e.Location, ref _movePoint);
            // The offset runs from the figure's centre to the cursor, so the figure is centred on
            // the cursor. For example, centre (10, 5) and cursor (14, 8) give a move of (4, 3).
            Vector2D v = new Vector2D(_movePoint.X - _tableF.FitBox.CenterX, _movePoint.Y - _tableF.FitBox.CenterY);
            _tableF.Move(v);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.Add)
            {
                // Scaling is about the current centre, so the figure grows in place. Up and down
                // steps do not cancel exactly: 1.1 × 0.9 = 0.99, so one press of each leaves the
                // table at 99% of its size.
                _tableF = _tableF.ScaleAt(1.1f, new PointD(_tableF.FitBox.CenterX, _tableF.FitBox.CenterY)) as CompoundFigure;
                // The bound boxes are recomputed so they match the scaled figure before FitBox is
                // read again for the next move or scale.
                _tableF.SetBoundBoxes();
            }
            else if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.Subtract)
            {
                _tableF = _tableF.ScaleAt(0.9f, new PointD(_tableF.FitBox.CenterX, _tableF.FitBox.CenterY)) as CompoundFigure;
                _tableF.SetBoundBoxes();
            }

            _design.Presentor.View.RenderAll(true);
        }

        public void Update()
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            if (_tableF != null)
                _tableF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collistionPen, _brush);

            // The legend is drawn at 15× scale, so the y offsets 0, 1.2 and 2.4 become rows 0, 18
            // and 36 pixels down.
            graphics.ScaleTransform(15f, 15f);
            string msg = "[Insert Table Mode]";
            graphics.DrawString(msg, GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 0);
            msg = "Scale Up : + or 1";
            graphics.DrawString(msg, GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 1.2f);
            msg = "Scale Dn : - or 2";
            graphics.DrawString(msg, GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 2.4f);
            // The transform is reset so that later drawing on the same Graphics is not scaled.
            graphics.ResetTransform();
        }

        void TableCreator()
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            // The creation action is given the figure container and selection service so it can
            // insert the figure and, through the action manager, undo the insertion.
            actions.Add(new CreateFigureAction(_tableF, _design.Presentor.FigureContainer, _design.Presentor.SelectionService));

            // Every action in the list is recorded inside one transaction, so the placement forms
            // a single undo step.
            using (Transaction.Create(_design.ActionManager))
            {
                foreach (AbstractAction action in actions)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }

            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        protected override void Initialize()
        {
        }

    }
}
