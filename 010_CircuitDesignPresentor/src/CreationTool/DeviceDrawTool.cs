/*
 * Lets the user drag out a rectangle on the canvas and places a device in it. The base tool's
 * click counter drives the gesture: a first left click fixes the start corner, mouse moves stretch
 * the ghost rectangle to the snapped cursor, and a second click or Enter creates the device once
 * the rectangle is large enough. R flips the device direction between Left and Right, and the
 * direction arrow figure is rebuilt from the ghost rectangle on each move or flip. Creation runs a
 * shared or plain device creator, executes the resulting CircuitComponentCreation and then calls
 * DiagramSaverWhenShared.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    public class DeviceDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Ghost rectangle in snapped coordinates; CPSettingSnapPoint keeps X1 &lt;= X2 and Y1
        /// &lt;= Y2, and the creators receive this same object as the device bounds.
        /// </summary>
        private RectangleFigure _ghostRectFig;
        private PointD _movePoint = PointD.Empty;

        /// <summary>
        /// Current device direction; it starts as Left and R toggles it between Left and Right.
        /// </summary>
        Direction _direct;
        /// <summary>
        /// Arrow figure for _direct drawn inside the ghost rectangle; it is null until the first
        /// mouse move or R press, and Redraw skips the device preview while it is null.
        /// </summary>
        CompoundFigure _ghostDirectFig;

        /// <summary>
        /// Entity passed to the creators; when it is null, Operator picks DeviceCreator.
        /// </summary>
        EntityPack _entity;

        Boolean _isShared;

        /// <summary>
        /// Note graphics built once from the project settings and drawn on every Redraw.
        /// </summary>
        List<NoteGraphics> _ngs;

        #region CacheName
        /// <summary>
        /// Template schematic connection of type DeviceIcon, used only to lay out the preview name
        /// text in Redraw.
        /// </summary>
        SchmConn _cacheSchm;
        /// <summary>
        /// Name shown in the preview: the project's next creation-count name for DeviceIcon,
        /// replaced by the entity's name when an entity is given.
        /// </summary>
        String _cacheName;
        #endregion
        
        public DeviceDrawTool(ICircuitDesign design)
            : base(design)
        {
            _ghostRectFig = new RectangleFigure(0, 0, 0, 0);
            _direct = Direction.Left;
            this._ngs = NoteCreator.CreateDevice(design.Project.Setting);

            #region CacheName
            this._cacheSchm = new SchmConn() { Type = (int)EntityType.DeviceIcon };
            this._cacheName = _design.Project.NameByCreationCount((int)EntityType.DeviceIcon);
            #endregion
        }

        public DeviceDrawTool(ICircuitDesign design, EntityPack entity, Boolean isShared)
            : this(design)
        {
            this._entity = entity;
            this._isShared = isShared;
            #region CacheName
            if (entity != null)
                this._cacheName = entity.Name;
            #endregion
        }

        protected override void Initialize()
        {

        }

        #region IController Members

        public new void OnKeyDown(KeyEventArgs e)
        {
            // R swaps Left and Right; any other direction is left unchanged by the switch, but the
            // arrow figure is still rebuilt and the whole view re-rendered.
            if (e.KeyCode == Keys.R)
            {
                switch (this._direct)
                {
                    case Direction.Left:
                        this._direct = Direction.Right;
                        break;
                    case Direction.Right:
                        this._direct = Direction.Left;
                        break;
                }
                // The arrow figure takes the direction plus its mirror counterpart, e.g. Left
                // gives [Left, MirrorLeft].
                List<Direction> ds = new List<Direction>() { this._direct };
                if (this._direct == Direction.Left)
                    ds.Add(Direction.MirrorLeft);
                if (this._direct == Direction.Right)
                    ds.Add(Direction.MirrorRight);
                this._ghostDirectFig = GeometryHelper.GetArrowDirectFigure(this._design, _ghostRectFig, ds);

                this._design.Presentor.View.RenderAll(true);
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter commits the current ghost rectangle, the same as a closing click, but only
                // when CanDrawFigure accepts its size.
                if (CanDrawFigure())
                {
                    CreateDevice();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public new void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            // The counter is incremented before the checks, so after the increment zero marks the
            // first corner and anything above zero marks a closing click.
            IncreaseClickCounter();
            SetRectangleFigurePoint(e.Location);
            // On the first click the ghost collapses to a zero-size rectangle at the start point,
            // which CanDrawFigure rejects until the cursor moves.
            if (CanSetStartPoint)
            {
                this._ghostRectFig.X1 = _startPoint.X;
                this._ghostRectFig.Y1 = _startPoint.Y;

                this._ghostRectFig.X2 = _startPoint.X;
                this._ghostRectFig.Y2 = _startPoint.Y;
            }

            if (CanSetEndPoint)
            {
                // A closing click on a rectangle that is too small does nothing more; the gesture
                // stays open and the next click tries again.
                if (CanDrawFigure())
                {
                    // The counter is reset and the rectangle recomputed from the click itself
                    // before creating, so the device uses the clicked corner rather than the last
                    // mouse-move position.
                    InitClickCounter();
                    CPSettingSnapPoint(e.Location);

                    CreateDevice();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public new void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public new void OnMouseMove(MouseEventArgs e)
        {
            // The snapped cursor is kept for the snap marker and crosshair even before a start
            // point exists.
            this._movePoint = GetSnapPoint(e.Location);

            if (CanDraw)
            {
                CPSettingSnapPoint(e.Location);
            }
            // Rebuilt on every move so the arrow tracks the resizing rectangle; only the dynamic
            // view is refreshed here, not a full render.
            List<Direction> ds = new List<Direction>() { this._direct };
            if (this._direct == Direction.Left)
                ds.Add(Direction.MirrorLeft);
            if (this._direct == Direction.Right)
                ds.Add(Direction.MirrorRight);
            this._ghostDirectFig = GeometryHelper.GetArrowDirectFigure(this._design, _ghostRectFig, ds);

            _design.Presentor.View.UpdateDynamicView();
        }

        public new void OnMouseUp(MouseEventArgs e)
        {

        }

        public new void Update()
        {
        }

        public new void Redraw(System.Drawing.Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, this._ngs);
            // The preview runs only while CanDraw holds; a rectangle below the minimum size is
            // outlined with _errorPen instead of the device preview.
            if (CanDraw && _ghostRectFig != null)
            {
                if (CanDrawFigure() && _ghostDirectFig != null)
                {
                    // Bound boxes are refreshed first because the name text is placed from FitBox.
                    this._ghostRectFig.SetBoundBoxes();

                    // The name preview is rebuilt on every Redraw from the cached template, the
                    // cached name, the current box and the direction.
                    PinOwnerTextCreator tc = new PinOwnerTextCreator(this._design, this._cacheSchm, this._ghostRectFig.FitBox, this._direct);
                    FontInfo fi = tc.GetFontStyle((int)EntityType.DeviceIcon);
                    IFigure icVn = tc.Create(_cacheName, "Name", fi);
                    if (icVn != null)
                        icVn.HighlightDraw(graphics, CadView, this._drawPen, this._brush);

                    _ghostRectFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._drawPen, null);
                    this._ghostDirectFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._ghostPen, null);
                }
                else
                {
                    _ghostRectFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _errorPen, null);
                }
            }
            // Snap marker and crosshair are drawn in every state, including before the first
            // click.
            DrawSnapPoint(graphics, _movePoint);
            DrawCrossHair(graphics, _movePoint);
        }

        #endregion

        /// <summary>
        /// Snaps the click into a point, then stores it as the start or end point depending on the
        /// counter; the two cases are exclusive.
        /// </summary>
        void SetRectangleFigurePoint(Point clickPoint)
        {
            PointD point = new PointD(0, 0);
            SetSnapPoint(clickPoint, ref point);
            if (CanSetStartPoint)
            {
                _startPoint = GetSnapPoint(point);
            }

            if (CanSetEndPoint)
            {
                _endPoint = GetSnapPoint(point);
            }
        }

        /// <summary>
        /// Snaps the cursor into _endPoint and copies both corners into the ghost rectangle ordered
        /// min to max, so dragging up or left still gives positive width and height. Example: start
        /// (50,20) and end (10,40) give X1 10, X2 50, Y1 20, Y2 40. Always returns true.
        /// </summary>
        protected override Boolean CPSettingSnapPoint(Point mouseLocation)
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

        bool CanSetStartPoint
        {
            get
            {
                return _clickCounter == 0;
            }
        }

        bool CanSetEndPoint
        {
            get
            {
                return _clickCounter > 0;
            }
        }

        /// <summary>
        /// Any non-negative counter counts as drawing, which includes the state right after the
        /// first click.
        /// </summary>
        public override bool CanDraw
        {
            get
            {
                return _clickCounter >= 0;
            }
        }

        /// <summary>
        /// Rejects a rectangle with a zero side, or one whose sides are both under Grid * 2 - Tor;
        /// one side at least that long is enough. If Grid were 10 and Tor 1 the limit is 19: 30 by
        /// 5 passes, 15 by 15 fails.
        /// </summary>
        private bool CanDrawFigure()
        {
            if (_ghostRectFig.Width == 0 || _ghostRectFig.Height == 0)
                return false;

            double checkSize = Grid * 2 - Tor;
            if (_ghostRectFig.Height < checkSize && _ghostRectFig.Width < checkSize)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks SharedDeviceCreator only when the tool was opened as shared and an entity was
        /// given; otherwise DeviceCreator, with the entity possibly null.
        /// </summary>
        private IOperation Operator()
        {
            if (_isShared && _entity!=null)
            {
                SharedDeviceCreator sharedCreator = new SharedDeviceCreator(_design, _direct, _ghostRectFig, this._entity);
                return sharedCreator;
            }
            else
                return new DeviceCreator(_design, _direct, _ghostRectFig, this._entity);
        }

        /// <summary>
        /// A null result from the creator means nothing was produced: the method returns false
        /// without executing a creation or calling DiagramSaverWhenShared. Otherwise the info is
        /// executed as a CircuitComponentCreation before the shared-diagram save step.
        /// </summary>
        private Boolean CreateDevice()
        {
            IOperation creator = Operator();
            EntityOperationInfo info = creator.Operate();
            if (info == null)
                return false;
            CircuitComponentCreation ccc = new CircuitComponentCreation(_design, info);
            ccc.Execute();

            DiagramSaverWhenShared();

            return true;
        }

    }
}
