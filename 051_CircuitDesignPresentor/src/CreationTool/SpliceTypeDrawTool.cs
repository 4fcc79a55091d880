using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Helper; (no file declares this namespace)
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// 스플릿, 센터 스트립 객체 그리기 도구 
    /// </summary>
    public class SpliceTypeDrawTool : CreateHarnessTool, IController
    {
        #region Private Fields
        /// <summary>
        /// 접속점 타입의 인덱스
        /// </summary>
        private int _type;

        /// <summary>
        /// 와이어 충돌판단 필터
        /// </summary>
        private WireCollisionChecker _collFilter;

        /// <summary>
        /// 충돌된 도형 리스트
        /// </summary>
        private List<IFigure> _colliedFigs;

        /// <summary>
        /// 접속점을 표현할 고스트 핀 객체
        /// </summary>
        private IFigure _ghostPinFig;

        /// <summary>
        /// Notify Graphics 리스트
        /// </summary>
        private List<NoteGraphics> _ngs;
        #endregion

        /// <summary>
        /// Creates a new instance of the SpliceTypeDrawTool class.
        /// </summary>
        /// <param name="design">The Wiring Diagram</param>
        /// <param name="Type">접속점 타입</param>
        public SpliceTypeDrawTool(ICircuitDesign design, int Type)
            : base(design)
        {
            _type = Type;

            _collFilter = new WireCollisionChecker(design);

            _colliedFigs = new List<IFigure>();

            // Any other type leaves _ngs null, and that null is passed to DrawNoteGraphics in
            // Redraw.
            if (_type == (int)EntityType.CenterStrip)
                _ngs = NoteCreator.CreateCenterStripSplice(_design.Project.Setting);
            else if (_type == (int)EntityType.Split)
                _ngs = NoteCreator.CreateSplitSplice(_design.Project.Setting);
        }

        #region Method
        /// <summary>
        /// IController 인터페이스 OnKeyDown 메서드
        /// </summary>
        /// <param name="e">KeyEventArgs 클래스</param>
        public void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// IController 인터페이스 OnMouseDoubleDown 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 클래스</param>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// IController 인터페이스 OnMouseDown 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 클래스</param>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            DownCheck(e.Location);
        }

        /// <summary>
        /// IController 인터페이스 OnMouseMove 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 클래스</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            MovingCheck(e.Location);

            _design.Presentor.View.UpdateDynamicView();
        }

        /// <summary>
        /// IController 인터페이스 OnMouseUp 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 클래스</param>
        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// SpliceTypeDrawTool class의 Redraw 메서드
        /// </summary>
        /// <param name="graphics">Graphics 객체</param>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_colliedFigs.Count != 0) {
                foreach (var fig in _colliedFigs)
                    fig.HighlightDraw(graphics, CadView, _collistionPen, null);
            }

            if (_ghostPinFig != null) {
                _ghostPinFig.HighlightDraw(graphics, CadView, _drawPen, null);
            }
        }

        /// <summary>
        /// SpliceTypeDrawTool class의 Update 메서드
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// SpliceTypeDrawTool class의 CanDraw 변수
        /// </summary>
        public override bool CanDraw
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// SpliceTypeDrawTool class의 Initialize 메서드 재정의
        /// </summary>
        protected override void Initialize()
        {
        }

        /// <summary>
        /// SpliceTypeDrawTool class의 MovingCheck 메서드
        /// </summary>
        /// <param name="mouseLocation">마우스 위치</param>
        private void MovingCheck(System.Drawing.Point mouseLocation)
        {
            // A new list is made on every move so highlights from the previous position do not
            // remain.
            _colliedFigs = new List<IFigure>();

            _collFilter.Execute(mouseLocation, true);

            // The ghost pin is shown only for Split, and it keeps its last position when the
            // cursor moves off every hit.
            if (_collFilter.HitPoint.IsExist) {
                if (_type == (int)EntityType.Split)
                    _ghostPinFig = new PixelCircleFigure(_collFilter.HitPoint, CircuitAppSettings.PinPixelRadius);
            }

            if (_collFilter.Success(MfgConstant.CT_WIRE)) {
                var hitWire = _collFilter.Filter(MfgConstant.CT_WIRE);

                if (hitWire == null)
                    return;

                // A centre strip is not previewed near a segment end point, matching the rejection
                // done in DownCheck.
                if (_type == (int)EntityType.CenterStrip) {
                    PointType ct = _collFilter.IsSegmentEndPoint(hitWire, MinTor);
                    if (ct != PointType.NONE)
                        return;
                }

                var line = hitWire.FirstItem as ILineSegment;
                var endPoint = hitWire.SecondItem;

                // The hit wire is shown split at the hit point into two segments, with an enlarged
                // circle where the splice would go.
                _colliedFigs.Add(new SegmentFigure(line.X1, line.Y1, endPoint.X, endPoint.Y));
                _colliedFigs.Add(new SegmentFigure(endPoint.X, endPoint.Y, line.X2, line.Y2));
                _colliedFigs.Add(new PixelCircleFigure(endPoint, CircuitAppSettings.PinPixelRadius * 1.5));
            }

            if (_collFilter.Success((int)EntityType.Indicator)) {
                var collidedItem = _collFilter.HitedIndicatorFilter((int)EntityType.IndicatorLine);

                if (collidedItem == null)
                    return;

                var twoPoints = GeometryHelper.GetIndicatorPivotPoint(collidedItem.FirstItem);
                if (twoPoints == null)
                    return;

                // An indicator is highlighted only when the hit point lies within a tolerance of
                // one of its two pivot points.
                if (!CollideShieldEndPoint(collidedItem.SecondItem, twoPoints.FirstItem, twoPoints.SecondItem))
                    return;

                _colliedFigs.Add(new PixelCircleFigure(twoPoints.FirstItem, CircuitAppSettings.PinPixelRadius * 1.5));
                _colliedFigs.Add(new PixelCircleFigure(twoPoints.SecondItem, CircuitAppSettings.PinPixelRadius * 1.5));
            }
        }

        /// <summary>
        /// SpliceTypeDrawTool class의 CollideShieldEndPoint 메서드
        /// </summary>
        /// <param name="testPoint">충돌유무 체크 포인트</param>
        /// <param name="firstP">첫번째 종단점 좌표</param>
        /// <param name="secondP">두번째 종단점 좌표</param>
        /// <returns>판단 여부</returns>
        private bool CollideShieldEndPoint(PointD testPoint, PointD firstP, PointD secondP)
        {
            // The tolerance is one eighth of the grid step; for example, a step of 2.5 gives a
            // radius of 0.3125.
            double minTor = _design.Sheet.GridStepX * 0.125;

            var x = testPoint.X;
            var y = testPoint.Y;

            if (GeometryUtil.IsPointInCircle(x, y, firstP.X, firstP.Y, minTor))
                return true;
            else if (GeometryUtil.IsPointInCircle(x, y, secondP.X, secondP.Y, minTor))
                return true;
            else
                return false;
        }

        /// <summary>
        /// SpliceTypeDrawTool class의 DownCheck 메서드
        /// </summary>
        /// <param name="mouseLocation">마우스 위치</param>
        private void DownCheck(System.Drawing.Point mouseLocation)
        {
            _collFilter.Execute(mouseLocation, true);

            // Clicking on an existing splice creates nothing.
            Pair<IFigure, PointD> collideFig = _collFilter.HitedSpliceFilter();
            if (collideFig != null)
                return;

            Pair<IFigure, PointD> lineFigure = _collFilter.Filter(MfgConstant.CT_WIRE);

            // A point inside a pin area on the segment is rejected, so splices are not placed on
            // pins.
            Pair<IFigure, PointD> infoPoint = _collFilter.IsPointInPinAreaFromSegInfo(lineFigure, null);
            if (infoPoint != null)
                return;

            if (lineFigure == null)
            {
                // With no wire hit, a centre strip can go only on an indicator pivot point; a
                // split is placed on the bare hit point with no figure.
                if (_type == (int)EntityType.CenterStrip)
                {
                    lineFigure = _collFilter.HitedIndicatorFilter((int)EntityType.IndicatorLine);

                    if (lineFigure == null)
                        return;

                    PointType pt = _collFilter.IsIndicatorrPivotPoint(lineFigure, MinTor);

                    if (pt == PointType.NONE)
                        return;
                }
                else
                {
                    lineFigure = new Pair<IFigure, PointD>(null, _collFilter.HitPoint);
                }
            }
            else
            {
                // On a wire, a centre strip is rejected at the segment's end points.
                if (_type == (int)EntityType.CenterStrip)
                {
                    PointType ct = _collFilter.IsSegmentEndPoint(lineFigure, MinTor);
                    if (ct != PointType.NONE)
                        return;
                }
            }

            if (CreateSpliceType(lineFigure, _type))
                _design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// SpliceTypeDrawTool class의 CreateSpliceType 메서드 
        /// </summary>
        /// <param name="collideFig">충돌된 도형과 충돌 좌표</param>
        /// <param name="spliceType">삽입할 접속점 타입</param>
        /// <returns>생성 여부</returns>
        private bool CreateSpliceType(Pair<IFigure, PointD> collideFig, int spliceType)
        {
            // EntityType.None and a missing target are rejected before a creator is built.
            if (collideFig == null || spliceType == (int)EntityType.None)
                return false;

            SpliceTypeCreator creator = new SpliceTypeCreator(_design, null, collideFig, spliceType);
            var oi = creator.Operate();

            if (oi == null)
                return false;

            // The created objects are added through a composite action rather than directly.
            CircuitComponentCreation action = new CircuitComponentCreation(_design, oi);
            action.Execute();

            return true;
        }
        #endregion
    }
}
