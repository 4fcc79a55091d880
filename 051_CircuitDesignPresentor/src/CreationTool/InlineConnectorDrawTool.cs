/*
 * Lets the user drag out a rectangle that becomes an inline connector made of a plug half and a
 * jack half, previewing both halves, their names and a direction arrow while dragging. Clicks are
 * counted: the first click fixes the start corner, a later click fixes the end corner, and mouse
 * moves stretch the ghost rectangle. The drawing direction is inferred once while dragging and can
 * then be rotated with R. After each change the rectangle is snapped to the grid and trimmed to an
 * even number of grid steps along that direction before the two half figures are derived from it.
 * Enter or a valid end click creates the connector, shared when both a plug and a jack entity were
 * supplied.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Create;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Util;
using ZenbeNex.View;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Util;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.CompositeAction;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.CreationTool
{
    public class InlineConnectorDrawTool : CreateHarnessTool, IController
    {
        #region 멤버필드
        /// <summary>
        /// Plug and jack figures split from the ghost rectangle. This pair, not the rectangle, is
        /// what the creator receives and what Redraw previews.
        /// </summary>
        Pair<IFigure, IFigure> _inlineFig;
        RectangleFigure _ghostRectFig = new RectangleFigure(0, 0, 0, 0);
        CompoundFigure _ghostDirectFig;
        /// <summary>
        /// None until a mouse move sets it from the start and end points; R is ignored while it is
        /// None.
        /// </summary>
        Direction _direction = Direction.None;
        /// <summary>
        /// The shared creator is used only when both this and the jack entity are non-null.
        /// </summary>
        EntityPack _plugEntity;
        EntityPack _jackEntity;


        // Schm 공유인 경우 -> Schm의 Entity를 갖는것
        // Entity 공유인 경우 -> Schm의 Entity를 갖지 않는것

        Pair<SchmConn, SchmConn> _cacheSchm;
        /// <summary>
        /// Names shown in the preview, generated per half or taken from the supplied entities.
        /// </summary>
        Pair<string, string> _cacheNames;
        PointD _movePoint = PointD.Empty;

        List<NoteGraphics> _ngs;
        #endregion
        public InlineConnectorDrawTool(ICircuitDesign design) : base(design)
        {
            _cacheSchm = new Pair<SchmConn, SchmConn>
            {
                FirstItem = new SchmConn { Type = MfgConstant.CT_PLUG, },
                SecondItem = new SchmConn { Type = MfgConstant.CT_JK, }
            };

            // Both names are generated under the connector type and told apart by the plug or jack
            // subtype.
            _cacheNames = new Pair<string, string>
            {
                FirstItem = _design.Project.NameByCreationCount(
                (int)EntityType.Connector, MfgConstant.CT_PLUG),
                SecondItem = _design.Project.NameByCreationCount(
                   (int)EntityType.Connector, MfgConstant.CT_JK)
            };

            _ngs = NoteCreator.CreateInlineConnector(_design.Project.Setting);
        }

        /// <summary>
        /// Both entities are dereferenced for their names, so neither may be null here.
        /// </summary>
        public InlineConnectorDrawTool(ICircuitDesign design, 
            EntityPack plugEntity, EntityPack jackEntity) : this(design)
        {
            _plugEntity = plugEntity;
            _jackEntity = jackEntity;
            _cacheNames.FirstItem = plugEntity.Name;
            _cacheNames.SecondItem = jackEntity.Name;
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.R)
            {
                #region 방향 회전
                //회전 방향 결정
                if (_direction == Direction.None) return;

                // Rotates one step per press: Left to Top, Top to Right, Right to Bottom, Bottom
                // to Left.
                switch (_direction)
                {
                    case Direction.Left:
                        _direction = Direction.Top;
                        break;
                    case Direction.Right:
                        _direction = Direction.Bottom;
                        break;
                    case Direction.Bottom:
                        _direction = Direction.Left;
                        break;
                    case Direction.Top:
                        _direction = Direction.Right;
                        break;
                }

                //회전 방향에 따라서 Rect를 리사이즈 한다.
                ResizingRectangleFigure();
                //회전 방향에 따라서 화살표 방향 회전
                _ghostDirectFig = GeometryHelper.GetArrowDirectFigure(_design,
                    _ghostRectFig, _direction);
                //회전 방향에 따라서 생성할 InlineConnector 모양을 갱신한다.
                _inlineFig = GeometryHelper.ConvertVirtualInlineConnectorFigure(
                    _design, _ghostRectFig, _direction);

                _design.Presentor.View.RenderAll(true);
                #endregion
            }

            if (e.KeyCode == Keys.Enter)
            {
                if (CanDrawFigure())
                {
                    // CreateInlineConnector already renders and restores selection mode itself, so
                    // the restore on the next line runs a second time.
                    CreateInlineConnector();
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // After the counter is raised, 0 marks the start click and any higher value an end
            // click.
            IncreaseClickCounter();
            SetRectangleFigurePoint(e.Location);

            #region 시작/끝 위치 셋팅
            if (CanSetStartPoint)
            {
                // The collapsed zero-size rectangle fails CanDrawFigure until the cursor moves.
                _ghostRectFig.X1 = _startPoint.X;
                _ghostRectFig.Y1 = _startPoint.Y;
                _ghostRectFig.X2 = _startPoint.X;
                _ghostRectFig.Y2 = _startPoint.Y;
            }

            if (CanSetEndPoint)
            {
                // Unlike the device tool, both sides must reach the minimum. A rectangle that is
                // too small leaves the tool waiting for another end click.
                if (CanDrawFigure())
                {
                    // The counter is reset first so the next click starts a new connector;
                    // CPSettingSnapPoint then rebuilds and trims the rectangle from this click.
                    InitClickCounter();
                    CPSettingSnapPoint(e.Location);
                    CreateInlineConnector();
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
            #endregion
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            _movePoint = GetSnapPoint(e.Location);
            if (CanDraw)
            {
                CPSettingSnapPoint(e.Location);
            }

            #region 방향 화살표 갱신
            // The direction is set once and then kept, so later drags the other way do not flip
            // it; only R changes it.
            if (_direction == Direction.None)
                _direction = DirectionUtil.GetDrawDirectionFromTwoPoints(_startPoint, _endPoint);

            _ghostDirectFig = GeometryHelper.GetArrowDirectFigure(_design,
                _ghostRectFig, _direction);
            // Rebuilt on every move from the trimmed rectangle so the preview matches what will be
            // created.
            _inlineFig = GeometryHelper.ConvertVirtualInlineConnectorFigure(
                _design, _ghostRectFig, _direction);
            _design.Presentor.View.UpdateDynamicView();
            #endregion
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (CanDraw && _ghostRectFig != null)
            {
                // The full preview needs the arrow and both half figures; otherwise the rectangle
                // is outlined in the error pen.
                if (CanDrawFigure() && _ghostDirectFig != null && _inlineFig != null)
                {

                    // Each name is laid out in the fit box of its own half: the plug name over the
                    // first figure and the jack name over the second.
                    PinOwnerTextCreator tc = new PinOwnerTextCreator(
                        _design, _cacheSchm.FirstItem, _inlineFig.FirstItem.FitBox, _direction);

                    FontInfo fi = tc.GetFontStyle(MfgConstant.CT_PLUG);
                    var f = tc.Create(_cacheNames.FirstItem, "Name", fi);
                    if (f != null) f.HighlightDraw(graphics, CadView, _drawPen, _brush);

                    PinOwnerTextCreator tc2 = new PinOwnerTextCreator(
                        _design, _cacheSchm.SecondItem, _inlineFig.SecondItem.FitBox, _direction);

                    FontInfo fi2 = tc.GetFontStyle(MfgConstant.CT_JK);
                    var f2 = tc2.Create(_cacheNames.SecondItem, "Name", fi2);
                    if (f2 != null) f2.HighlightDraw(graphics, CadView, _drawPen, _brush);

                    _inlineFig.FirstItem.HighlightDraw(graphics, CadView, _drawPen);
                    _inlineFig.SecondItem.HighlightDraw(graphics, CadView, _drawPen);
                    _ghostDirectFig.HighlightDraw(graphics, CadView, _ghostPen);
                }
                else
                {
                    _ghostRectFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _errorPen);
                }
            }

            DrawSnapPoint(graphics, _movePoint);
            DrawCrossHair(graphics, _movePoint);
        }

        public void Update()
        {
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
            get { return _clickCounter >= 0; }
        }

        protected override void Initialize()
        {

        }

        /// <summary>
        /// 마우스의 스냅핀트를 검사해서 현재 생성중인 그림을 컨넥트 포인트로 적절하게 셋팅한다.
        /// </summary>
        /// <param name="mouseLocation"></param>
        protected override bool CPSettingSnapPoint(System.Drawing.Point mouseLocation)
        {
            // Snaps the cursor into the end point and orders the corners so X1 ≤ X2 and Y1 ≤ Y2.
            // ResizingRectangleFigure then trims the span to the even-step rule.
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

            //어떠한 방향으로 그릴것인지 결정한다.
            ResizingRectangleFigure();
            return true;
        }

        /// <summary>
        /// 리사이징이 필요할때 리사이징한다.
        /// 짝수 개수가 되도록 하고
        /// </summary>
        private void ResizingRectangleFigure()
        {
            //전기도면의 Grid는 가로&세로 동일하므로
            double grid = _design.Sheet.GridStepX;
            // All four corners are snapped to the grid before the span is counted, so the span is
            // a whole number of grid steps.
            double x1 = GeometryUtil.SnapToGrid(_ghostRectFig.X1, grid);
            double y1 = GeometryUtil.SnapToGrid(_ghostRectFig.Y1, grid);
            double x2 = GeometryUtil.SnapToGrid(_ghostRectFig.X2, grid);
            double y2 = GeometryUtil.SnapToGrid(_ghostRectFig.Y2, grid);

            // Left and Right trim the width; Top, Bottom and None trim the height.
            if (_direction == Direction.Left || _direction == Direction.Right)
            {
                double rTerms = (x2 - x1) / grid;
                // An odd count loses one step at the end away from the start point. With grid 10,
                // x1 0 and x2 50 the span is 5 steps: dragging rightward gives x2 40, dragging
                // leftward gives x1 10, and both leave 4 steps.
                if (rTerms % 2 == 1)
                {
                    //역방향으로 그릴경우에는 반대쪽을 줄인다.
                    if (_startPoint.X < _endPoint.X) x2 = x2 - grid;
                    else x1 = x1 + grid;
                }
            }
            else
            {
                double rTerms = (y2 - y1) / grid;
                if (rTerms % 2 == 1)
                {
                    //역방향으로 그릴경우에는 반대쪽을 줄인다.
                    if (_startPoint.Y < _endPoint.Y) y2 = y2 - grid;
                    else y1 = y1 + grid;
                }
            }

            // Written back into the ghost rectangle, from which the arrow and the half figures are
            // then built.
            _ghostRectFig.X1 = x1;
            _ghostRectFig.Y1 = y1;
            _ghostRectFig.X2 = x2;
            _ghostRectFig.Y2 = y2;
        }

        /// <summary>
        /// 클릭한 점의 폐루프 렉트를 생성한다.
        /// </summary>
        /// <param name="clickPoint"></param>
        private bool SetRectangleFigurePoint(Point clickPoint)
        {
            PointD cp = new PointD(0, 0);
            // The point is snapped twice, once into cp and again by GetSnapPoint; the method
            // always returns true.
            SetSnapPoint(clickPoint, ref cp);

            if (CanSetStartPoint)
            {
                _startPoint = GetSnapPoint(cp);

            }

            if (CanSetEndPoint)
            {
                _endPoint = GetSnapPoint(cp);
            }
            return true;
        }

        /// <summary>
        /// 현재 생성중인 그림의 시작점과 종료점으로 판단해 그림을 그릴 수 있는지 결정한다.
        /// </summary>
        private bool CanDrawFigure()
        {
            if (_ghostRectFig.Width == 0 || _ghostRectFig.Height == 0) return false;

            // Each side must be at least twice the grid less the tolerance; with Grid 10 and Tor 2
            // that is 18.
            double pixelGap = Grid * 2 - Tor;

            if (_ghostRectFig.Height < pixelGap) return false;
            if (_ghostRectFig.Width < pixelGap) return false;

            return true;
        }

        /// <summary>
        /// InlineConnector생성
        /// </summary>
        private void CreateInlineConnector()
        {
            IOperation info = Operator();

            var creatingResult = info.Operate();
            // A null result skips the action, the shared save, the render and the mode restore.
            if (creatingResult == null) return;

            CircuitComponentCreation action = new CircuitComponentCreation(_design, creatingResult);
            action.Execute();

            DiagramSaverWhenShared();
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        /// <summary>
        /// 현재 설정에 따라 일반 또는 공유로 생성할 수 있는
        /// CircuitCreationInfo를 리턴한다.
        /// </summary>
        private IOperation Operator()
        {
            // Shared creation needs both entities. With only one supplied, an ordinary connector
            // is made from the current half figures and direction.
            if (_plugEntity != null && _jackEntity != null)
                return new SharedInlineConnectorCreator(_design,
                    _inlineFig, _direction, _plugEntity, _jackEntity);
            else
                return new InlineConnectorCreator(_design, _inlineFig, _direction);
        }
    }
}
