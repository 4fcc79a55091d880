/*
 * Lets the user move a pin by showing candidate pin positions and reporting when a click lands on
 * one. The constructor gets the ghost positions from PinPositionMover and builds a collision
 * checker over enlarged copies of them. It leaves out the copy that already contains the pin's own
 * center. Mouse moves re-run the check and refresh the dynamic view so Redraw can highlight the
 * candidate under the cursor. A left click raises CollisionOccured on a hit, or returns the view
 * to selection mode on a miss. IsMovablePin gates both the checker setup and all drawing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Update;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Helper;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.CreationTool
{
    public class PinMoveTool : IController
    {
        /// <summary>
        /// The handler receives the checker itself, so a subscriber can read the hit
        /// CollisionFigure from it.
        /// </summary>
        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);
        
        private ICircuitDesign _design;
        private IFigure _figure;

        /// <summary>
        /// Null-checked by both SetCollisionChecker and Redraw before use.
        /// </summary>
        private List<PinFigure> _ghostPinPositions;
        /// <summary>
        /// Stays null when the pin is not movable, there are no ghosts, or the figure is not a
        /// PinFigure; every mouse handler checks for null, so in that case clicks and moves do
        /// nothing.
        /// </summary>
        private ICollisionChecker _collCheck;

        private Pen _pen;
        private Pen _collPen;

        private List<Edit.NoteGraphics> _ngs;

        public event CollisionOccurHandler CollisionOccured;

        public PinMoveTool(ICircuitDesign design, IFigure f)
        {
            this._design = design;
            this._figure = f;

            PinPositionMover mover = new PinPositionMover(this._design, this._figure);
            this._ghostPinPositions = mover.GetGhostPinPositionList();

            // Must follow the ghost list assignment, because it builds its collision targets from
            // that list.
            SetCollisionChecker();

            _pen = GraphicsConfigHelper.GetPen(255, Color.LimeGreen, 1.5f);
            _collPen = GraphicsConfigHelper.GetPen(this._design.Project.Setting, "CircuitCollisionPenID");
            this._ngs = Edit.NoteCreator.MovePin(_design.Project.Setting);
        }

        private void SetCollisionChecker()
		{
            if (!this.IsMovablePin()) return;
            if (this._ghostPinPositions == null) return;
            PinFigure pinFig = this._figure as PinFigure;
            if (pinFig == null) return;

            PointD p = new PointD(pinFig.CenterX, pinFig.CenterY);

            List<IFigure> pinList = new List<IFigure>();
            foreach (PinFigure pf in _ghostPinPositions)
            {
                // The ghost containing the pin's current center is skipped, so clicking the pin's
                // own place never counts as a move target.
                if(CircuitCheckHelper.IsPointInPinFigure(this._design,pf,p)) continue;

                PointD newP = new PointD(pf.CenterX, pf.CenterY);
                // Collision targets are copies enlarged by half, e.g. a radius of 2 becomes 3; the
                // drawn ghosts keep their own radius.
                double newRadius = pf.Radius*1.5;
                pinList.Add(new PinFigure(newP, newRadius));
            }

            this._collCheck = new CollisionChecker<PinFigure>(this._design.Presentor.View,
                                                    this._design.Presentor.SelectionService, null, pinList);
        }


        #region IController Members

        public void OnKeyDown(KeyEventArgs e)
        {
        }
        
        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            PointD p = new PointD(0, 0);

            // Converts the pixel location into design coordinates, which are the space the
            // checker's figures live in.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref p);
            if (_collCheck != null)
            {
                // The check runs again at the exact click point, so Success reflects the click and
                // not the last mouse move.
                _collCheck.Execute(p);
                if (_collCheck.Success)
                {
                    if (CollisionOccured != null) CollisionOccured(_collCheck);
                }
                else
                {
                    // A click that misses every candidate ends the tool.
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            PointD p = new PointD(0, 0);

            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref p);
            // Keeping the check current on every move is what makes Redraw's collision highlight
            // follow the cursor.
            if (_collCheck != null) _collCheck.Execute(p);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            // For a non-movable pin nothing is drawn, not even the note graphics.
            if (!IsMovablePin())  return;
            Edit.EditHelper.DrawNoteGraphics(graphics, this._ngs);
            
            if (this._ghostPinPositions != null)
            {
                foreach (PinFigure f in this._ghostPinPositions)
                {
                    f.HighlightDraw(graphics,_design.Presentor.View.ViewHandler, _pen,null);
                }
            }
            // The hit candidate is drawn a second time with the collision pen, over its green
            // ghost.
            if (_collCheck != null && _collCheck.Success)
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collPen, null);
        }

        public void Update()
        {

        }
        
        public bool CanDraw
        {
            get { return true; }
        }

        #endregion


        private bool IsMovablePin()
        {
            // The figure's schematic record must be of PIN type, and its parent record must be one
            // of the five types listed below.
            Connectivity.SchmConn schm = FindQueries.Schm(this._design, this._figure.UniqueName);
            if (schm == null) return false;
            if (schm.Type != (int)CircuitDesignPackage.Type.SchmType.PIN) return false;
            

            Connectivity.SchmConn parentSchm = FindQueries.Schm(this._design, schm.ParentId);
            if (parentSchm == null) return false;

            if (parentSchm.Type == (int)CircuitDesignPackage.Type.SchmType.SHEET ||
                parentSchm.Type == (int)CircuitDesignPackage.Type.SchmType.DEVICE ||
                parentSchm.Type == (int)CircuitDesignPackage.Type.SchmType.INST ||
                parentSchm.Type == (int)CircuitDesignPackage.Type.SchmType.GND ||
                parentSchm.Type == (int)CircuitDesignPackage.Type.SchmType.VOLTAGE)
            {
                return true;
            }
            return false;
        }
    }
}
