/*
 * A placement preview that shows a ghost ring terminal or ultrasonic figure set at the snapped
 * cursor, together with note graphics built from the project settings. The first mouse move
 * creates the ghost figures at the snapped point. Later moves translate them so their pivot lands
 * on the snapped point. Pressing R rotates them 90 about that pivot. Mouse clicks have no effect
 * in this tool.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using System.Windows.Forms;
using CircuitDesignPresentor.Edit;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.CreationTool
{
    public class RingTerminalDrawTool : CreateHarnessTool, IController
    {
        // fields
        private EntityType _et;
        private List<IFigure> _ghostFigs;
        private List<NoteGraphics> _ngs;

        /* Constructors */
        public RingTerminalDrawTool(ICircuitDesign design, EntityType et) : base(design)
        {
            _et = et;
            // The note graphics are built once from the project setting and drawn on every Redraw.
            _ngs = NoteCreator.CreateRingTerminal(_design.Project.Setting);
        }

        //IController interface
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.R)
            {
                Rotation();
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            MovingCheck(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_ghostFigs != null)
            {
                foreach (IFigure f in _ghostFigs)
                {
                    f.HighlightDraw(graphics, this.CadView, _drawPen, _brush);
                }
            }
        }

        public void Update()
        {
        }

        private void MovingCheck(Point mouseLocation)
        {
            PointD destPoint = new PointD(0, 0);
            SetSnapPoint(mouseLocation, ref destPoint);

            if (_ghostFigs != null)
            {
                // Moving by the difference between destination and pivot puts the pivot on the
                // snapped point. For example, a pivot of (10,5) and a destination of (12,9) give a
                // move of (2,4).
                PointD pivot = PivotPoint();
                Vector2D vector = new Vector2D(destPoint.X - pivot.X, destPoint.Y - pivot.Y);
                foreach (IFigure f in _ghostFigs)
                {
                    f.Move(vector);
                }
            }
            else
            {
                // For any other entity type the ghost list stays null, and creation is tried again
                // on the next move.
                if (_et == EntityType.RING_TERMINAL)
                    _ghostFigs = GeometryHelper.ConvertRingTerminalFigure(_design, destPoint);
                if (_et == EntityType.ULTRASONIC)
                    _ghostFigs = GeometryHelper.ConvertUltraSonicFigure(_design, destPoint);
            }
        }

        private void Rotation()
        {
            if (_ghostFigs == null) return;

            PointD pivot = PivotPoint();
            List<IFigure> rotatedFigList = new List<IFigure>();
            foreach (IFigure f in _ghostFigs)
            {
                // RotateAt yields figures that replace the ghost list, all turned about the same
                // pivot.
                rotatedFigList.Add(f.RotateAt(90, pivot));
            }
            _ghostFigs = rotatedFigList;
        }

        /// <summary>
        /// The pivot is the centre of the last ghost figure when it is a circle; otherwise the
        /// origin (0,0) is used.
        /// </summary>
        private PointD PivotPoint()
        {
            PointD pivot = new PointD(0, 0);
            if (_ghostFigs == null) return pivot;
            if (_ghostFigs.Count == 0) return pivot;

            IFigure lastFig = _ghostFigs.Last();
            ICircle c = lastFig as ICircle;
            if (c == null) return pivot;

            pivot = new PointD(c.CenterX, c.CenterY);
            return pivot;
        }
    }
}
