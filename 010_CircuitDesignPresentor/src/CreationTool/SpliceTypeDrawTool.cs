/*
 * Creates a splice of the type given at construction on wiring picked with the mouse. Each mouse
 * move runs the wire collision checker at the cursor and rebuilds the highlight figures: a split
 * preview of the hit segment, a ghost pin at the hit point for split splices, or the two pivot
 * points of a shield indicator. A left click reruns the checker and rejects existing splices and
 * existing pin areas. It then picks the segment or fallback target allowed for the type and
 * creates the splice through SpliceTypeCreator, re-rendering only on success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;

using Lemonade.Mathmatics;
using ZenbeNex.Util;

using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Edit;


namespace CircuitDesignPresentor.CreationTool
{
    public class SpliceTypeDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Splice type code compared with TypeCode.CenterStripSplice and TypeCode.SplitSplice; -1
        /// makes CreateSpliceType refuse to create.
        /// </summary>
        int _type;

        WireCollisionChecker _collFilter;
        /// <summary>
        /// Highlight figures for the current cursor position, replaced with a new list on every
        /// move.
        /// </summary>
        List<IFigure> _colliedFigs;

        IFigure _ghostPinFig;

        // 표기법
        List<NoteGraphics> _ngs;

        public SpliceTypeDrawTool(ICircuitDesign design, int Type) : base(design)
        {
            _type = Type;
            _collFilter = new WireCollisionChecker(design);
            _colliedFigs = new List<IFigure>();

            // Note graphics are built only for these two splice types; any other type leaves _ngs
            // null.
            if (_type == (int)TypeCode.CenterStripSplice) _ngs = NoteCreator.CreateCenterStripSplice(_design.Project.Setting);
            else if (_type == (int)TypeCode.SplitSplice) _ngs = NoteCreator.CreateSplitSplice(_design.Project.Setting);
        }

        /* Controller */
        public void OnKeyDown(KeyEventArgs e) { }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            DownCheck(e.Location);
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            MovingCheck(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) { }


        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_colliedFigs.Count != 0)
            {
                foreach (IFigure fig in _colliedFigs)
                    fig.HighlightDraw(graphics, CadView, gw, null);
            }
            if (_ghostPinFig != null)
            {
                _ghostPinFig.HighlightDraw(graphics, CadView, _drawPen, null);
            }
        }

        public void Update() { }


        /* Abstract */
        public override bool CanDraw
        {
            get { return true; }
        }

        protected override void Initialize() { }


        /* Action */
        private void MovingCheck(Point mouseLocation)
        {
            // reset
            _colliedFigs = new List<IFigure>();

            // Every step below reads the checker's results (hit point, segment hits, indicator
            // hits), so it must run first.
            _collFilter.Execute(mouseLocation, true);

            // 1. hitPoint
            if (_collFilter.HitPoint.IsExist)
            {
                // Only split splices get a ghost pin at the bare hit point.
                if (_type == (int)TypeCode.SplitSplice)
                    _ghostPinFig = new PixelCircleFigure(_collFilter.HitPoint, CircuitAppSettings.PinPixelRadius);
            }

            // 2. segment
            Pair<IFigure, PointD> tempCollied = null;
            if (_collFilter.Success((int)TypeCode.Segment))
            {
                tempCollied = _collFilter.Filter((int)TypeCode.Segment);
                // Any return in this step also skips the shield-indicator step below, keeping only
                // the highlights added so far.
                if (tempCollied == null) return;

                if (_type == (int)TypeCode.CenterStripSplice) // 끝점, 하네스 분기점
                {
                    // Within MinTor of such a point the preview is refused for center-strip
                    // splices.
                    if (_collFilter.IsSegmentEndPoint(tempCollied, MinTor, null) != PointType.NONE) return;
                }

                // segment를 둘로 나누어, 각각 보여주기위함
                ILineSegment seg = tempCollied.FirstItem as ILineSegment;
                PointD p = tempCollied.SecondItem;

                // The segment is split at the collision point into two pieces shown separately,
                // plus a circle 1.5 times the pin radius at the split point.
                _colliedFigs.Add(new SegmentFigure(seg.X1, seg.Y1, p.X, p.Y));
                _colliedFigs.Add(new SegmentFigure(p.X, p.Y, seg.X2, seg.Y2));
                _colliedFigs.Add(new PixelCircleFigure(p, CircuitAppSettings.PinPixelRadius * 1.5));

            }
   
            // 3. ShieldIndicator Pivot
            Pair<IFigure, PointD> tempIndi;
            Pair<PointD, PointD> pd;

            if (_collFilter.Success((int)TypeCode.ShieldRefTerminationLine))
            {
                tempIndi = _collFilter.HitedIndicatorFilter((int)TypeCode.ShieldRefLine);
                if (tempIndi == null) return;

                pd = GeometryHelper.GetIndicatorPivotPoint(tempIndi.FirstItem);
                if (pd == null) return;

                // The indicator's two pivots are highlighted only when the hit lies within an
                // eighth of a grid step of one of them.
                if (!CollideShieldEndPoint(tempIndi.SecondItem, pd.FirstItem, pd.SecondItem)) return;

                _colliedFigs.Add(new PixelCircleFigure(pd.FirstItem, CircuitAppSettings.PinPixelRadius * 1.5));
                _colliedFigs.Add(new PixelCircleFigure(pd.SecondItem, CircuitAppSettings.PinPixelRadius * 1.5));
            }
        }

        bool CollideShieldEndPoint(PointD testPoint, PointD firstP, PointD secondP)
        {
            // E.g. a grid step of 8 units gives a tolerance radius of 1 unit, tested against
            // firstP first and then secondP.
            double radius = _design.Sheet.GridStepX * 0.125;

            double testX = testPoint.X, testY = testPoint.Y;

            if (GeometryUtil.IsPointInCircle(testX, testY, firstP.X, firstP.Y, radius)) return true;
            else if (GeometryUtil.IsPointInCircle(testX, testY, secondP.X, secondP.Y, radius)) return true;
            else return false;
        }

        private void DownCheck(Point mouseLocation)
        {
            _collFilter.Execute(mouseLocation, true);

            // Existed Splice 인 경우 return
            Pair<IFigure, PointD> spPair = _collFilter.HitedSpliceFilter();
            // Clicking an existing splice creates nothing.
            if (spPair != null) return;
			
            Pair<IFigure, PointD> segPair = _collFilter.Filter((int)TypeCode.Segment);

            // pin 위치 검사 -- 기존에 pin이 생성된 경우. Junction의 경우 진행함
            Pair<IFigure, PointD> collidedPair = _collFilter.IsPointInPinAreaFromSegInfo(segPair, null);
            // A click inside an existing pin's area along the hit segment stops here.
            if (collidedPair != null) return;

            // segment 위치 검사
            if (segPair == null)
            {
                if (_type == (int)TypeCode.CenterStripSplice)
                {
                    // Without a segment, a center-strip splice can only go on a shield reference
                    // indicator, and only at one of its pivot points.
                    segPair = _collFilter.HitedIndicatorFilter((int)TypeCode.ShieldRefLine);
                    if (segPair == null) return;
                    PointType point = _collFilter.IsIndicatorrPivotPoint(segPair, MinTor, null);
                    if (point == PointType.NONE) return;
                }
                else
                {
                    // Other types fall back to the bare hit point with no figure, which
                    // CreateSpliceType still accepts because the pair itself is not null.
                    segPair = new Pair<IFigure, PointD>(null, _collFilter.HitPoint);
                }
            }
            else
            {
                if (_type == (int)TypeCode.CenterStripSplice) // 끝점, 하네스 분기점
                {
                    if (_collFilter.IsSegmentEndPoint(segPair, MinTor, null) != PointType.NONE) return;
                }
            }

            if (CreateSpliceType(segPair, _type))  // 종류 확인
                _design.Presentor.View.RenderAll(true);
        }

        private bool CreateSpliceType(Pair<IFigure, PointD> collideFig, int spliceType)
        {
            // Returns false with nothing created for a null target or a type of -1; otherwise
            // success means the creator produced operation info, which is then executed.
            if (collideFig == null || spliceType == -1) return false;

            SpliceTypeCreator spc = new SpliceTypeCreator(_design, null, collideFig, spliceType, null);

            EntityOperationInfo info = spc.Operate();
            if (info == null) return false;

            CircuitComponentCreation cps = new CircuitComponentCreation(_design, info);
            cps.Execute();

            return true;
        }
    }
}
