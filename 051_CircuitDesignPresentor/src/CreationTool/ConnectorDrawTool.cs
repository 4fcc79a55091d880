/*
 * Draws a connector rectangle with two left clicks, shows a preview, and creates the connector
 * through a creator operation. The first click fixes the snapped start point. Hit-testing category
 * 2000 figures under that point may pick a side direction or record a corner index. Mouse moves
 * stretch the ghost rectangle to the snapped cursor and settle the direction if none is set yet.
 * The second click or Enter runs a size check and then a ConnectorCreator or
 * SharedConnectorCreator. The inherited click counter, the start and end points, the ghost
 * rectangle and the current direction are the state these steps share.
 */
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    using AppHelper = CircuitDesignPackage.AppHelper;
    using CompositeAction;
    using Create;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPresentor.Edit;
    using CircuitDesignPresentor.Create.Text;
    using CircuitDesignPresentor.Helper;
    using CircuitDesignPresentor.Util;

    public class ConnectorDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Starts with an empty ghost rectangle, no hit (-1, None) and no direction, so the first
        /// click and later mouse moves decide the direction. The preview name comes from the
        /// project's creation count, and the note graphics are built once from the project setting.
        /// </summary>
        public ConnectorDrawTool(ICircuitDesign design)
            : base(design)
        {
            _ghostRectFig = new RectangleFigure(0, 0, 0, 0);
            _hitDirectionInfo = new Pair<int, Direction>(-1, Direction.None);
            _figDirect = Direction.None;
            _cacheSchm = new SchmConn() { Type = 3002 };
            _cacheName = _design.Project.NameByCreationCount(3000, 3002, "");
            _ngs = NoteCreator.CreateConnector(_design.Project.Setting);
        }

        /// <summary>
        /// The entity and shared flag are read only when the connector is created; a non-null
        /// entity's name replaces the generated preview name.
        /// </summary>
        public ConnectorDrawTool(ICircuitDesign design, EntityPack entity, bool isShared)
            : this(design)
        {
            _entity = entity;
            _isShared = isShared;
            if (entity != null)
                _cacheName = entity.Name;
        }

        protected override void Initialize()
        {
            
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // R turns the arrow a quarter turn, Left to Down to Right to Up to Left, and rebuilds
            // the arrow figure from the current ghost rectangle. With no direction chosen yet it
            // does nothing.
            if (e.KeyCode == Keys.R)
            {
                if (_figDirect == Direction.None)
                    return;
                switch (_figDirect)
                {
                    case Direction.Left:
                        _figDirect = Direction.Down;
                        break;
                    case Direction.Right:
                        _figDirect = Direction.Up;
                        break;
                    case Direction.Up:
                        _figDirect = Direction.Left;
                        break;
                    case Direction.Down:
                        _figDirect = Direction.Right;
                        break;
                }
                _ghostDirectFig = GeometryHelper.GetArrowDirectFigure(_design, _ghostRectFig, _figDirect);
                _design.Presentor.View.RenderAll(true);
            }
            // Enter creates the connector from the current ghost rectangle, but only if it passes
            // the size check.
            if (e.KeyCode == Keys.Enter)
            {
                if (CanDrawFigure())
                {
                    CreateConnector();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // The counter starts at -1, so the first left click makes it 0 (start point) and any
            // later click makes it positive (end point). It must be increased before
            // SetRectangleFigurePoint, which reads it.
            IncreaseClickCounter();
            SetRectangleFigurePoint(e.Location);

            #region 가이드 화살표 그리는용

            // Collapses the ghost rectangle onto the start point and hit-tests there. A side hit
            // sets the direction at once, while a corner hit only records its index for
            // SetInitialDirection.
            if (CanSetStartPoint)
            {
                _ghostRectFig.X1 = _startPoint.X;
                _ghostRectFig.Y1 = _startPoint.Y;
                _ghostRectFig.X2 = _startPoint.X;
                _ghostRectFig.Y2 = _startPoint.Y;
                _hitDirectionInfo = HitDirectionFromDevice(e.Location);
                if (_hitDirectionInfo.SecondItem != Direction.None)
                    _figDirect = _hitDirectionInfo.SecondItem;
            }

            #endregion

            if (CanSetEndPoint)
            {
                // If the rectangle is too small, the counter stays positive and further clicks
                // keep moving the end point until one passes. On success the counter returns to
                // -1, so the next click begins a new connector.
                if (CanDrawFigure())
                {
                    InitClickCounter();
                    // Re-snaps the end point from this click so the created rectangle matches
                    // where the user clicked, not the last mouse move.
                    CPSettingSnapPoint(e.Location);
                    CreateConnector();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Kept apart from the end point so the snap marker and crosshair follow the cursor
            // even before the first click.
            _movePoint = GetSnapPoint(e.Location);
            if (CanDraw) 
            {
                CPSettingSnapPoint(e.Location);
            }

            
            // The direction is settled only here, once the end point exists, because corner and
            // free starts derive it from both points. When the direction is None, the switch keeps
            // the previous arrow figure.
            SetInitialDirection();
            switch (_figDirect)
            {
                case Direction.Left: 
                case Direction.Right:
                    _ghostDirectFig = GeometryHelper.GetArrowDirectFigure(_design, _ghostRectFig, _figDirect);
                    break;
                case Direction.Up:
                case Direction.Down:
                    _ghostDirectFig = GeometryHelper.GetArrowDirectFigure(_design, _ghostRectFig, _figDirect);
                    break;
            }
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void Update()
        {
        }

        /// <summary>
        /// Previews the name text, rectangle and arrow when the size check passes, and otherwise
        /// only the rectangle in the error pen.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (CanDraw &&_ghostRectFig != null)
            {
                if (this.CanDrawFigure() && _ghostDirectFig != null)
                {
                    // Bounding boxes are refreshed first because FitBox is read next to place the
                    // name text.
                    _ghostRectFig.SetBoundBoxes();
                    PinOwnerTextCreator txtInfo = new PinOwnerTextCreator(_design, _cacheSchm, _ghostRectFig.FitBox, _figDirect);
                    var style = txtInfo.GetFontStyle(3002, null);
                    var n = txtInfo.Create(_cacheName, "Name", style);
                    if (n != null)
                        n.HighlightDraw(graphics, this.CadView, _drawPen, _brush);
                    _ghostRectFig.HighlightDraw(graphics, this._design.Presentor.View.ViewHandler, _drawPen, null);
                    _ghostDirectFig.HighlightDraw(graphics, this._design.Presentor.View.ViewHandler, _ghostPen, null);
                }
                else
                {
                    _ghostRectFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _errorPen, null);
                }
            }
            DrawSnapPoint(graphics, _movePoint);
            DrawCrossHair(graphics, _movePoint);
        }

        /// <summary>
        /// _hitDirectionInfo holds, from the first click, a corner index 0–3 or -1 as FirstItem and
        /// a side direction or None as SecondItem.
        /// </summary>
        private RectangleFigure _ghostRectFig;
        private Pair<int, Direction> _hitDirectionInfo;
        private Direction _figDirect;
        private CompoundFigure _ghostDirectFig;
        private EntityPack _entity;
        private bool _isShared;
        private SchmConn _cacheSchm;
        private string _cacheName;

        /// <summary>
        /// True only between the first click and the next one (counter 0).
        /// </summary>
        private bool CanSetStartPoint
        {
            get { return _clickCounter == 0; }
        }
        private bool CanSetEndPoint
        {
            get { return _clickCounter > 0; }
        }
        public override bool CanDraw
        {
            get { return _clickCounter >= 0; }
        }
        List<NoteGraphics> _ngs;
        PointD _movePoint = PointD.Empty;

        /// <summary>
        /// Snaps the mouse to the end point and writes a normalized rectangle with X1 ≤ X2 and Y1 ≤
        /// Y2. For example, start (10, 20) and end (4, 30) give X1 4, X2 10, Y1 20, Y2 30. Always
        /// returns true.
        /// </summary>
        protected override bool CPSettingSnapPoint(Point mouseLocation)
        {
            SetSnapPoint(mouseLocation, ref _endPoint);
            _ghostRectFig.X1 = _startPoint.X;
            _ghostRectFig.Y1 = _startPoint.Y;
            _ghostRectFig.X2 = _endPoint.X;
            _ghostRectFig.Y2 = _endPoint.Y;
            if (_startPoint.X > _endPoint.X)
            {
                _ghostRectFig.X1 = _endPoint.X;
                _ghostRectFig.X2 = _startPoint.X;
            }
            if (_startPoint.Y > _endPoint.Y)
            {
                _ghostRectFig.Y1 = _endPoint.Y;
                _ghostRectFig.Y2 = _startPoint.Y;
            }
            return true;
        }

        /// <summary>
        /// Snaps the mouse position, snaps the result again in CAD space, and stores it as start or
        /// end according to the counter that OnMouseDown has already advanced.
        /// </summary>
        private void SetRectangleFigurePoint(Point mouseLocation)
        {
            var p = new PointD(0, 0);
            SetSnapPoint(mouseLocation, ref p);
            if (CanSetStartPoint)
            {
                _startPoint = GetSnapPoint(p);
            }
            if (CanSetEndPoint)
            {
                _endPoint = GetSnapPoint(p);
            }
        }

        /// <summary>
        /// Runs only while no direction is chosen. A corner index 0–3 lets DirectionUtil derive the
        /// direction from that corner and both points, and -1 derives it from the two points alone.
        /// Any other index leaves it unset.
        /// </summary>
        private void SetInitialDirection()
        {
            if (_figDirect != Direction.None)
                return;

            var i = _hitDirectionInfo.FirstItem;
            switch (i)
            {
                case 0:
                    _figDirect = DirectionUtil.GetConnectorDirectionFromCornerPoints(i, _startPoint, _endPoint);
                    break;
                case 1:
                    _figDirect = DirectionUtil.GetConnectorDirectionFromCornerPoints(i, _startPoint, _endPoint);
                    break;
                case 2:
                    _figDirect = DirectionUtil.GetConnectorDirectionFromCornerPoints(i, _startPoint, _endPoint);
                    break;
                case 3:
                    _figDirect = DirectionUtil.GetConnectorDirectionFromCornerPoints(i, _startPoint, _endPoint);
                    break;
                case -1:
                    _figDirect = DirectionUtil.GetDrawDirectionFromTwoPoints(_startPoint, _endPoint);
                    break;
            }
        }

        /// <summary>
        /// Returns (corner index, None) when the snapped point is within 0.0001 of a corner of a
        /// category 2000 figure's fit box. It returns (-1, side) when a side passes within Tor of
        /// the point, testing Left, Right, Up, Down and taking the first match. Other figures are
        /// skipped, and a figure with no match lets the loop go on; no match at all gives (-1,
        /// None).
        /// </summary>
        private Pair<int, Direction> HitDirectionFromDevice(Point mouseLocation)
        {
            var p = new PointD(0, 0);
            SetSnapPoint(mouseLocation, ref p);
            // The snapped point is turned back into pixels so the hit test uses the snapped
            // position, not the raw cursor.
            var devicePoint = ScreenPoint(p);
            var hitFigs = Hits(devicePoint);
            if (hitFigs == null)
                return new Pair<int, Direction>(-1, Direction.None);

            foreach (var f in hitFigs)
            {
                if (f.Category != 2000)
                    continue;
                ZenbeNex.Kernel.IRect rect = new RectangleFigure(f.FitBox);
                PointD[] cornerPoints = ZenbeNex.Util.GeometryUtil.Get4Points(rect);
                for (int i = 0; i < 4; i++)
                {
                    var cP = cornerPoints[i];
                    if (ZenbeNex.Util.GeometryUtil.AreEqual(cP.X, p.X, 0.0001) && ZenbeNex.Util.GeometryUtil.AreEqual(cP.Y, p.Y, 0.0001))
                        // Cornerpoint
                        return new Pair<int, Direction>(i, Direction.None);
                }
                PointD dummy1 = PointD.Empty, dummy2 = PointD.Empty;
                if (ZenbeNex.Kernel.IntersectionAlgorithm.SegmentCircleIntersection(cornerPoints[0], cornerPoints[1], p, Tor, ref dummy1, ref dummy2))
                    return new Pair<int, Direction>(-1, Direction.Left);
                if (ZenbeNex.Kernel.IntersectionAlgorithm.SegmentCircleIntersection(cornerPoints[3], cornerPoints[2], p, Tor, ref dummy1, ref dummy2))
                    return new Pair<int, Direction>(-1, Direction.Right);
                if (ZenbeNex.Kernel.IntersectionAlgorithm.SegmentCircleIntersection(cornerPoints[1], cornerPoints[2], p, Tor, ref dummy1, ref dummy2))
                    return new Pair<int, Direction>(-1, Direction.Up);
                if (ZenbeNex.Kernel.IntersectionAlgorithm.SegmentCircleIntersection(cornerPoints[0], cornerPoints[3], p, Tor, ref dummy1, ref dummy2))
                    return new Pair<int, Direction>(-1, Direction.Down);
            }
            return new Pair<int, Direction>(-1, Direction.None);
        }

        /// <summary>
        /// Rejects a zero width or height, then requires the side across the arrow to be at least
        /// two grid steps minus Tor. With a grid of 10, Tor is 1 and d is 19, so a Left or Right
        /// connector needs height 19 and any other direction needs width 19.
        /// </summary>
        private bool CanDrawFigure()
        {
            if (_ghostRectFig.Width == 0 || _ghostRectFig.Height == 0)
                return false;
            var d = Grid * 2 - Tor;
            if (_figDirect == Direction.Left || _figDirect == Direction.Right)
            {
                if (_ghostRectFig.Height < d)
                    return false;
            }
            else
            {
                if (_ghostRectFig.Width < d)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The shared creator is used only when the tool is shared and has an entity; otherwise
        /// ConnectorCreator receives the entity, which may be null.
        /// </summary>
        private IOperation Operator()
        {
            if (_isShared && _entity != null)
            {
                return new SharedConnectorCreator(_design, _figDirect, _ghostRectFig, _entity);
            }
            else
                return new ConnectorCreator(_design, _figDirect, _ghostRectFig, _entity);
        }

        /// <summary>
        /// A null result from the operation means nothing is executed and false is returned.
        /// Otherwise the creation runs before DiagramSaverWhenShared handles the designs listed in
        /// the batch pool. Callers here ignore the returned flag.
        /// </summary>
        private bool CreateConnector()
        {
            IOperation oper = Operator();
            EntityOperationInfo eoi = oper.Operate();
            if (eoi == null)
                return false;
            CircuitComponentCreation cc = new CircuitComponentCreation(_design, eoi);
            cc.Execute();

            DiagramSaverWhenShared();
            return true;
        }
    }
}
