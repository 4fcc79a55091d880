/*
 * Lets the user drag out a rectangle and turn it into a device component, with a live preview of
 * its outline, direction arrows and generated name. Mouse-down clicks are counted: the first click
 * fixes the start corner, a later click fixes the end corner, and mouse moves stretch the ghost
 * rectangle in between. Enter places the current rectangle, R switches the direction between Right
 * and Bottom, and CreateRequestDevice places a device from two given points without mouse input.
 * Each of these paths ends in CreateDevice, which picks a shared or ordinary creator, runs the
 * resulting action and saves when shared.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.CadExtend; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// Device만 그리는 Draw 툴 구현
    /// </summary>
    public class DeviceDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Ghost rectangle in drawing coordinates. Every input handler edits this one instance in
        /// place, and its corners at creation time are what the creator receives.
        /// </summary>
        RectangleFigure _ghostRectFig = new RectangleFigure(0, 0, 0, 0);
        PointD _movePoint = PointD.Empty;
        /// <summary>
        /// Only Right and Bottom are ever assigned; R flips between them.
        /// </summary>
        Direction _direct = Direction.Right;
        /// <summary>
        /// Arrow figure rebuilt from the rectangle and direction on every move and rotation. Redraw
        /// shows the full preview only once it exists.
        /// </summary>
        CompoundFigure _ghostDirectFig;
        EntityPack _entity;
        /// <summary>
        /// Selects SharedDeviceCreator only when it is set together with a non-null entity.
        /// </summary>
        bool _isShared;

        /// <summary>
        /// Template connection of device type, used only to style and place the preview name text.
        /// </summary>
        SchmConn _cacheSchm;
        /// <summary>
        /// Name shown in the preview: a generated one, replaced by the given entity's name when an
        /// entity is passed.
        /// </summary>
        string _cacheName;
        List<NoteGraphics> _ngs;
        /// <summary>
        /// Entity produced by the latest successful CreateDevice; stays null until then.
        /// </summary>
        EntityPack _requestEntity;

        public DeviceDrawTool(ICircuitDesign design) : base(design)
        {
            _cacheSchm = new SchmConn { Type = MfgConstant.CT_D };
            // Passes -1 as the second argument, where the inline connector tool passes a connector
            // subtype.
            _cacheName = _design.Project.NameByCreationCount(_cacheSchm.Type, -1);

            _ngs = NoteCreator.CreateDevice(_design.Project.Setting);
        }

        /// <summary>
        /// Chains to the basic constructor first, so the cache values and notes exist before the
        /// entity overrides the name.
        /// </summary>
        public DeviceDrawTool(ICircuitDesign design,
            EntityPack entity, bool isShared) : this(design)
        {
            _entity = entity;
            _isShared = isShared;

            if (entity != null)
                _cacheName = entity.Name;
        }

        /// <summary>
        /// 요청으로 생성한 Entity를 Return
        /// </summary>
        public EntityPack GetRequestEntity()
        {
            // Null until a device has been created through this tool, and after that the entity of
            // the most recent one.
            return _requestEntity;
        }

        protected override void Initialize()
        {
            
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.R)
            {
                #region 방향 회전
                //Right, Bottom으로 회전시킨다.
                switch (_direct)
                {
                    case Direction.Right:
                        _direct = Direction.Bottom;
                        break;
                    case Direction.Bottom:
                        _direct = Direction.Right;
                        break;
                }
                //회전 방향에 따라서 화살표 방향 회전
                List<Direction> directs = new List<Direction> { _direct };
                // The arrow list holds the chosen direction plus its opposite: Right gives Right
                // and Left, and Bottom gives Bottom and Top.
                if (_direct == Direction.Right) directs.Add(Direction.Left);
                if (_direct == Direction.Bottom) directs.Add(Direction.Top);
                _ghostDirectFig = GeometryHelper.GetArrowDirectFigure(_design, _ghostRectFig, directs);

                _design.Presentor.View.RenderAll(true);
                #endregion
            }

            if (e.KeyCode == Keys.Enter)
            {
                // Uses the rectangle as last stretched by mouse moves. If it is too small, nothing
                // happens and the tool stays active.
                if (CanDrawFigure())
                {
                    CreateDevice();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        /// <summary>
        /// Corners are written exactly as given, without ordering them. Unlike the key and mouse
        /// paths, this path does not render or restore selection mode.
        /// </summary>
        public void CreateRequestDevice(PointD _startPoint, PointD _endPoint)
        {
            _ghostRectFig.X1 = _startPoint.X;
            _ghostRectFig.Y1 = _startPoint.Y;
            _ghostRectFig.X2 = _endPoint.X;
            _ghostRectFig.Y2 = _endPoint.Y;

            if (CanDrawFigure())
            {
                CreateDevice();
            }
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // The counter is raised before the points are set, so a counter of 0 afterwards marks
            // the start click and any higher value an end click.
            IncreaseClickCounter();
            SetRectangleFigurePoint(e.Location);

            // Collapsing the rectangle to the start point gives it zero size, which CanDrawFigure
            // rejects until the cursor moves.
            if (CanSetStartPoint)
            {
                _ghostRectFig.X1 = _startPoint.X;
                _ghostRectFig.Y1 = _startPoint.Y;
                _ghostRectFig.X2 = _startPoint.X;
                _ghostRectFig.Y2 = _startPoint.Y;
            }

            if (CanSetEndPoint)
            {
                // A click on a too-small rectangle does nothing, so the counter keeps rising and
                // the next click is still an end click.
                if (CanDrawFigure())
                {
                    // The counter is reset before creation so the next click starts a new device;
                    // CPSettingSnapPoint then rebuilds the rectangle from the snapped click.
                    InitClickCounter();
                    CPSettingSnapPoint(e.Location);
                    CreateDevice();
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
            // Snapped cursor, kept for the crosshair and snap marker in Redraw.
            _movePoint = GetSnapPoint(e.Location);
            if (CanDraw)
            {
                CPSettingSnapPoint(e.Location);
            }

            #region 방향 화살표 갱신
            List<Direction> directs = new List<Direction> { _direct };
            if (_direct == Direction.Right) directs.Add(Direction.Left);
            if (_direct == Direction.Bottom) directs.Add(Direction.Top);
            _ghostDirectFig = GeometryHelper.GetArrowDirectFigure(_design, _ghostRectFig, directs);
            _design.Presentor.View.UpdateDynamicView();
            #endregion
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (CanDraw && _ghostRectFig != null)
            {
                if (CanDrawFigure() && _ghostDirectFig != null)
                {
                    // Bound boxes are refreshed so that FitBox matches the corners just set before
                    // the name text is laid out inside it.
                    _ghostRectFig.SetBoundBoxes();
                    PinOwnerTextCreator tc =
                       new PinOwnerTextCreator(_design, _cacheSchm, _ghostRectFig.FitBox, _direct);
                    FontInfo fi = tc.GetFontStyle(MfgConstant.CT_D);
                    var f = tc.Create(_cacheName, "Name", fi);
                    if (f != null) f.HighlightDraw(graphics, CadView, _drawPen, _brush);

                    _ghostRectFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _drawPen);
                    _ghostDirectFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                }
                else
                {
                    // An outline in the error pen marks a rectangle too small to place.
                    _ghostRectFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _errorPen);
                }
            }

            DrawSnapPoint(graphics, _movePoint);
            DrawCrossHair(graphics, _movePoint);
        }

        /// <summary>
        /// 클릭한 점의 폐루프 렉트를 생성한다.
        /// </summary>
        /// <param name="clickPoint"></param>
        private void SetRectangleFigurePoint(Point clickPoint)
        {
            PointD cp = new PointD(0, 0);
            // The click is snapped into cp and then snapped once more through GetSnapPoint before
            // being stored.
            SetSnapPoint(clickPoint, ref cp);

            if (CanSetStartPoint)
            {
                _startPoint = GetSnapPoint(cp);
            }

            if (CanSetEndPoint)
            {
                _endPoint = GetSnapPoint(cp);
            }
        }

        /// <summary>
        /// 마우스의 스냅핀트를 검사해서 현재 생성중인 그림을 컨넥트 포인트로 적절하게 셋팅한다.
        /// </summary>
        /// <param name="mouseLocation"></param>
        protected override bool CPSettingSnapPoint(Point mouseLocation)
        {
            // The end point takes the snapped cursor, then the rectangle is ordered so X1 ≤ X2 and
            // Y1 ≤ Y2 whichever way the drag went: start (10, 20) and end (4, 30) give X1 4, X2
            // 10, Y1 20, Y2 30.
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
        /// 시작점을 설정할 수 있는지 점으로 판단해 리턴한다.
        /// </summary>
        private bool CanSetStartPoint
        {
            get { return _clickCounter == 0; }
        }

        /// <summary>
        /// 종료점을 설정할 수 있는지 점으로 판단해  리턴한다.
        /// </summary>
        private bool CanSetEndPoint
        {
            get { return _clickCounter > 0; }
        }

        public override bool CanDraw
        {
            // True for any counter from 0 upward, so the preview follows the cursor once clicking
            // has begun.
            get { return _clickCounter >= 0; }
        }

        /// <summary>
        /// 현재 생성중인 그림의 시작점과 종료점으로 판단해 그림을 그릴 수 있는지 결정한다.
        /// </summary>
        private bool CanDrawFigure()
        {
            if (_ghostRectFig.Width == 0 || _ghostRectFig.Height == 0) return false;

            // Minimum size is twice the grid less the tolerance; with Grid 10 and Tor 2 that is
            // 18.
            double pixelGap = Grid * 2 - Tor;

            // Rejects only when both sides are under the minimum, so with a minimum of 18 a 30 by
            // 5 rectangle passes while 15 by 15 does not.
            if (_ghostRectFig.Height < pixelGap && _ghostRectFig.Width < pixelGap)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 현재 설정된 ModelInfo로 Device생성
        /// </summary>
        private IOperation Operator()
        {
            // Without an entity the shared flag is ignored, and an ordinary DeviceCreator receives
            // a null entity.
            if(_isShared && _entity != null)
            {
                return new SharedDeviceCreator(_design, _direct, _ghostRectFig, _entity);
            }

            return new DeviceCreator(_design, _direct, _ghostRectFig, _entity);
        }

        private bool CreateDevice()
        {
            IOperation info = Operator();

            var creatingResult = info.Operate();
            // A null result means nothing was created, so the action and the shared save are
            // skipped.
            if (creatingResult == null) return false;

            CircuitComponentCreation action = new CircuitComponentCreation(_design, creatingResult);
            action.Execute();

            // Stored so that GetRequestEntity can hand the new entity back to the caller that
            // requested it.
            _requestEntity = (info as DeviceCreator).GetEntity();

            DiagramSaverWhenShared();
            return true;
        }
    }
}
