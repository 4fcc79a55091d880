/*
 * Drags a pin-name figure in CAD coordinates as the mouse moves. The constructor takes the
 * design's view and an initial CAD point. Init must bind the figure before Move runs, because Move
 * uses _fig directly. Each Move converts the mouse position into _movePoint and shifts the figure
 * by the offset _offsetCalc derives from the saved locations.
 */
using ZenbeNex.Controller;
using CircuitDesignPackage.Document;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.View;

namespace CircuitDesignPresentor.CreationTool {
    public class PinNameMover : IFigureMover {
        
        private IView _cadView;
        private ICircuitDesign _design;
        private SimpleMoveOffset _offsetCalc;
        private PointD _movePoint;
        private IFigure _fig;
        
        public PinNameMover(ICircuitDesign design) {
            _design = design;
            _cadView = design.Presentor.View;
            _offsetCalc = new SimpleMoveOffset();
            _movePoint = ViewUtil.GetInitialCadCoord(_cadView);
        }

        public void Init(IFigure fig) {
            _fig = fig;

            Vector2D temp = new Vector2D(_movePoint.X, _movePoint.Y);
            _fig.Move(temp);
            // Both saved locations get the same point, so the first Move measures its offset from
            // where Init placed the figure.
            _offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
            _offsetCalc.SaveOldLocation(_movePoint.X, _movePoint.Y);
        }
        
        public void Move(System.Drawing.Point mouseLocation) {
            ViewUtil.ConvertToCadCoord(_cadView, mouseLocation, ref _movePoint);
            _offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
            Vector2D offset = _offsetCalc.GetMoveOffsetVector;
            _fig.Move(offset);
            // Current and old are both reset to the new point, so the next call moves the figure
            // only by the further mouse travel and not the total.
            _offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
            _offsetCalc.SaveOldLocation(_movePoint.X, _movePoint.Y);
                
        }


        #region IFigureMover members

        public IFigure Figure {
            get {
                return _fig;
            }

            set {
                _fig = value;
            }
        }


        public PointD MovePoint {
            get {
                return _movePoint;
            }
        }

        #endregion
    }
}
