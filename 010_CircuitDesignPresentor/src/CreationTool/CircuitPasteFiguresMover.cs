using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Setting;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// CircuitPasteFiguresMover that inherits from IFiguresMover.
    /// </summary>
    public class CircuitPasteFiguresMover : IFiguresMover
    {
        #region Private Fields

        /// <summary>  
        /// The ICircuitDesign. 
        /// </summary>
        private readonly ICircuitDesign _design;

        /// <summary>  
        /// The CopyInfo. 
        /// </summary>
        private readonly CopyInfo _ci;

        /// <summary>  
        /// The SimpleMoveOffset. 
        /// </summary>
        private readonly SimpleMoveOffset _offsetCalc;

        /// <summary>  
        /// The IView. 
        /// </summary>
        private readonly IView _cadView;

        /// <summary>  
        /// The ISnapController. 
        /// </summary>
        private readonly ISnapController _sc;

        /// <summary>  
        /// The IFigure list. 
        /// </summary>
        private IList<IFigure> _figures;

        /// <summary>  
        /// The point of mouse be moved. 
        /// </summary>
        private PointD _movePoint;

        /// <summary>  
        /// The point of pivot. 
        /// </summary>
        private PointD _pivotPoint;

        /// <summary>  
        /// The flag if it is pin symbol. 
        /// </summary>
        private bool _isPinSymbol;
        #endregion // Private Fields

        #region Constructors

        /// <summary>
        /// CircuitPasteFiguresMover constructor.
        /// </summary>
        /// <param name="design">The ICircuitDesign</param>
        /// <param name="ci">The CopyInfo</param>
        /// <param name="figures">The IFigure list</param>
        /// <param name="isPinSymbol">The flag if it is pin symbol</param>
        public CircuitPasteFiguresMover(ICircuitDesign design, CopyInfo ci, IList<IFigure> figures, bool isPinSymbol=false)
        {
            Debug.Assert(design != null);
            Debug.Assert(figures != null);

            _design = design;
            _cadView = _design.Presentor.View;
            _ci = ci;
            _sc = design.Presentor.SnapController;
            // The caller's list is kept, so the caller and this mover share any later changes to
            // it.
            _figures = figures; // no copy
            _offsetCalc = new SimpleMoveOffset();
            // This sets the starting point before InitSetup, which moves the figures from their
            // copied position so the pivot sits at the initial cursor.
            _movePoint = ViewUtil.GetInitialCadCoord(_cadView);
            _isPinSymbol = isPinSymbol;

            InitSetup(figures);
        }

        #endregion


        /// <summary>
        /// Update the mouse point and move the figures. 
        /// </summary>
        /// <param name="mouseLocation">The Point for current mouse</param>
        public void Move(Point mouseLocation)
        {
            ViewUtil.ConvertToCadCoord(_cadView, mouseLocation, ref _movePoint);

            // snap this point.
            if (IsPivotPointPrimitiveBase)
            {
                if (_isPinSymbol)
                {
                    // pin symbol snap grid
                    _movePoint.X = GeometryUtil.SnapToGrid(_movePoint.X, _design.SymDocument.Sheet.GridStepX);
                    _movePoint.Y = GeometryUtil.SnapToGrid(_movePoint.Y, _design.SymDocument.Sheet.GridStepY);
                }
                else
                {
                    // Point snapping uses the raw screen location, and the cursor position stays
                    // unsnapped when no snap point is found.
                    _sc.Check(mouseLocation);

                    if (_sc.ExistSnapPoint)
                    {
                         _movePoint.X = _sc.SnapPointX;
                         _movePoint.Y = _sc.SnapPointY;
                    }
                }
            }
            else
            {
                // sheet snap grid
                _movePoint.X = GeometryUtil.SnapToGrid(_movePoint.X, _design.Sheet.GridStepX);
                _movePoint.Y = GeometryUtil.SnapToGrid(_movePoint.Y, _design.Sheet.GridStepY);
            }

            // The figures are placed relative to the pivot and not to their own origin, so the
            // pivot corner follows the snapped cursor.
            _movePoint.X -= _pivotPoint.X;
            _movePoint.Y -= _pivotPoint.Y;

            // The offset vector is the change from the last saved location. Saving the new
            // location before reading it and then saving it again as both current and old keeps
            // each call moving the figures only by the latest change.
            _offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);

            Vector2D v = _offsetCalc.GetMoveOffsetVector;

            foreach (var f in _figures)
            {
                f.Move(v);
            }

            _offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
            _offsetCalc.SaveOldLocation(_movePoint.X, _movePoint.Y);
        }

        /// <summary>
        /// MovePoint.
        /// </summary>
        public PointD MovePoint
        {
            get
            {
                return _movePoint;
            }
        }

        /// <summary>
        /// Figures.
        /// </summary>
        public IEnumerable<IFigure> Figures
        {
            get
            {
                return _figures;
            }
            set
            {
                // The new figures are copied into a private list. The field is replaced before
                // InitSetup runs, so the pivot is computed from the new figures.
                IEnumerable<IFigure> paste = value;
                var newList = new List<IFigure>(paste);
                _figures = newList;
                InitSetup(newList);
            }
        }

        /// <summary>
        /// InitSetup.
        /// </summary>
        private void InitSetup(IList<IFigure> figures)
        {
            // A null list skips the pivot setup and the initial move altogether.
            if (figures == null) return;

            PointD mouseLoc = ViewUtil.GetInitialCadCoord(_cadView);

            _pivotPoint = PivotPoint();
            Vector2D moveVector = new Vector2D(mouseLoc.X - _pivotPoint.X, mouseLoc.Y - _pivotPoint.Y);
             
            _movePoint.X = moveVector.X;
            _movePoint.Y = moveVector.Y;
            
            _offsetCalc.SaveCurrentLocation(moveVector.X, moveVector.Y);
            _offsetCalc.SaveOldLocation(moveVector.X, moveVector.Y);

            foreach (var f in figures)
            {
                f.Move(moveVector);
            }
        }

        /// <summary>
        /// Pivot Point.
        /// </summary>
        /// <returns>The pivot point.</returns>
        private PointD PivotPoint()
        {
            if (IsPivotPointPrimitiveBase)
            {
                var box = ViewUtil.GetDocumentArea(_figures);
                var rect = box.ToRectangle2D;
                return new PointD(rect.Left, rect.Top);
            }
            else
            {
                // Starts at the far left and the lowest Y so the loop can only move it left and
                // up; the Y axis grows upward here, so the top-left pivot is the minimum X and
                // maximum Y. If every figure is skipped, the bounds of the pasted figures are
                // used instead.
                PointD pivot = new PointD(double.MaxValue, double.MinValue);

                foreach (IFigure f in _ci.Figures.Values)
                {
                    // Primitive figures and text or dimension figures do not set the pivot, so
                    // pasted labels cannot shift the grid anchor of the circuit entities.
                    if(_ci.PrimitiveFigureIds.ContainsKey(f.UniqueName))
                    {
                        continue;
                    }

                    EntityType type = (EntityType)f.Category;

                    if (type == EntityType.ENTITY_TEXT ||
                        type == EntityType.ENTITY_HORIZONTAL_VERTICAL_DIMENSION)
                    {
                        continue;
                    }

                    if (type == EntityType.ENTITY_LINESEGMENT)
                    {
                        var line = f as ILineSegment;

                        double x,y;
                        if(line.X1 < line.X2)
                        {
                            x = line.X1;
                        }
                        else
                        {
                            x = line.X2;
                        }


                        if(line.Y1 > line.Y2)
                        {
                            y = line.Y1;
                        }
                        else
                        {
                            y = line.Y2;
                        }

                        if (x < pivot.X)
                            pivot.X = x;

                        if (y > pivot.Y)
                            pivot.Y = y;
                    }
                    else if(type == EntityType.ENTITY_COMP_AMP || type == EntityType.ENTITY_COMP_VALVE || type == EntityType.ENTITY_COMP_RELAY)
                    {
                        SchmConn conn = _ci.Document.SchmMgr.Find<SchmConn>(f.UniqueName);
                        // The pivot for these components is the centre of the first child pin
                        // circle, so the pins land on grid points. This assumes the connection has
                        // at least one child and that the child is a circle in the copied figures.
                        ICircle pinBound = _ci.Figures[new List<string>(conn.ChildIds.Keys)[0]] as ICircle;
                        if (pinBound.CenterX < pivot.X)
                            pivot.X = pinBound.CenterX;

                        if (pinBound.CenterY > pivot.Y)
                            pivot.Y = pinBound.CenterY;
                    }
                    else
                    {
                        double x = f.FitBox.Left;
                        double y = f.FitBox.Top;

                        if (x < pivot.X)
                            pivot.X = x;

                        if (y > pivot.Y)
                            pivot.Y = y;
                    }
                }

                if (pivot.X == double.MaxValue)
                {
                    var fallbackRect = ViewUtil.GetDocumentArea(_figures).ToRectangle2D;
                    pivot = new PointD(fallbackRect.Left, fallbackRect.Top);
                }

                // Snapping the pivot makes the pivot-relative offset grid aligned too. For
                // example, with a grid step of 5, a pivot of (12, 38) becomes (10, 40).
                double snapPivotX = GeometryUtil.SnapToGrid(pivot.X, _design.Sheet.GridStepX);
                double snapPivotY = GeometryUtil.SnapToGrid(pivot.Y, _design.Sheet.GridStepY);

                pivot.X = snapPivotX;
                pivot.Y = snapPivotY;

                return pivot;
            }
        }

        /// <summary>
        /// Return true if it is pivot point primitive base when paste
        /// </summary>
        public bool IsPivotPointPrimitiveBase
        {
            get
            {
                // With no copy info only the figure bounds can give a pivot, so this case is
                // treated as a primitive paste.
                if (_ci == null)
                    return true;
                else
                    return _ci.OnlyPrimitive;
            }
        }
    }
}
