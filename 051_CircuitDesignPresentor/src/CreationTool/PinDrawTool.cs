/*
 * Places pins on an existing device, plug or jack figure by showing candidate pin positions as
 * circles and letting the user click one. The candidate list is built from the owner's placement
 * segments at construction and rebuilt after every pin placed. Mouse moves hit-test the cursor
 * against those circles and keep an enlarged ghost circle over the one hit. A click while a ghost
 * exists creates a pin at that circle's centre. When pin names are given, a label carrying the
 * next name follows the cursor, each click consumes one name, and the tool returns to selection
 * mode after the last name is used.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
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
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPackage.Document.Action;
using CircuitDesignPackage.CadExtend;
using CircuitDesignPackage.Connectivity.ModelInfo;
using ZenbeNex.Controller.Selector;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Create;
using CircuitDesignPackage;
using CircuitDesignPresentor.Edit;
using CircuitDesignPackage.Edit;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// Pin만 그리는 Draw 툴 구현
    /// </summary>
    public class PinDrawTool : CreateHarnessTool, IController
    {
        CacheProjectManager _cpm;
        /// <summary>
        /// Candidate positions. The list stays empty when the owner's type is not device, plug or
        /// jack, or when a plug yields no segment.
        /// </summary>
        List<PinFigure> _ghostPinList;
        /// <summary>
        /// Set only while the cursor lies inside a candidate circle; clicks do nothing while it is
        /// null.
        /// </summary>
        IFigure _ghostPin;
        IFigure _pinOwnerFig;
        Pen _highlightPen;
        List<string> _selPins;
        /// <summary>
        /// One label figure per name in _selPins, in the same order; created only when names are
        /// given.
        /// </summary>
        List<IFigure> _selPinOrders;
        /// <summary>
        /// Label for the name the next click will use, moved with the cursor by _mover.
        /// </summary>
        IFigure _pinOrder;
        PinNameMover _mover;
        List<NoteGraphics> _ngs;
        public PinDrawTool(ICircuitDesign design, IFigure pinOwnerFig,
            List<string> selPins) : base(design)
        {
            _cpm = CacheProjectManager.FromMemory(_design.Project);
            _ghostPinList = new List<PinFigure>();
            _pinOwnerFig = pinOwnerFig;
            _highlightPen = GraphicsConfig.GraphicsConfigHelper.GetPen(255, Color.LimeGreen, 1.5f);
            _selPins = selPins;
            GetCircleFigureLocation();

            if (_selPins != null && _selPins.Count > 0)
            {
                _selPinOrders = new List<IFigure>();
                foreach (string name in selPins)
                {
                    // Label height is the grid step times the text scale, with the view's surface
                    // color behind the text.
                    _selPinOrders.Add(new BackFillTextFigure(name, new PointD(0, 0),
                        _design.Sheet.GridStepX * CircuitDesignPackage.CircuitAppSettings.TextScale, _design.Presentor.View.SurfaceColor));
                }
                // The label index runs one ahead of the counter. The next click raises the counter
                // and reads _selPins at that same index, so the name shown is the name applied.
                _pinOrder = _selPinOrders[_clickCounter + 1];

                _mover = new PinNameMover(design);
                _mover.Init(_pinOrder);
            }

            _ngs = NoteCreator.CreatePin(_design.Project.Setting);
        }

        /// <summary>
        /// OwnerFigure대상자 Pin이 그려질 수 있는 Figure를 얻어 List로 값을 채운다.
        /// </summary>
        private void GetCircleFigureLocation()
        {
            _ghostPinList = new List<PinFigure>();
            SchmConn cacheSchm = FindQueries.Schm(_design, _pinOwnerFig.UniqueName);
            if (cacheSchm.Type == MfgConstant.CT_D)
            {
                List<IFigure> segmentFigures =
                    GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(_pinOwnerFig, Direction.None);
                _ghostPinList.AddRange(
                    GeometryHelper.GetPinFiguresOfSegmentFigures(_design, segmentFigures, cacheSchm));
            }

            if (cacheSchm.Type == MfgConstant.CT_PLUG)
            {
                IFigure segment = GeometryHelper.ExtractPinPlacementSegmentFromPlug(_pinOwnerFig);
                if (segment == null) return;
                List<IFigure> segmentFigures = new List<IFigure> { segment };
                _ghostPinList.AddRange(
                    GeometryHelper.GetPinFiguresOfSegmentFigures(_design, segmentFigures, cacheSchm));
            }

            if (cacheSchm.Type == MfgConstant.CT_JK)
            {
                // Jack segments are taken on the side given by the jack's direction, while devices
                // pass Direction.None.
                Direction jackDirect = DirectionUtil.GetJackDirection(_design, _pinOwnerFig, true);
                List<IFigure> segmentFigures =
                    GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(_pinOwnerFig, jackDirect);
                _ghostPinList.AddRange(
                    GeometryHelper.GetPinFiguresOfSegmentFigures(_design, segmentFigures, cacheSchm));
            }

        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseDown(MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                if (_ghostPin != null)
                {
                    IncreaseClickCounter();

                    string pinOrder = "";
                    // Without names, pins are created with an empty name and the tool does not end
                    // by itself.
                    if (_selPins != null && _selPins.Count > 0)
                    {
                        pinOrder = _selPins[_clickCounter];
                        // The label advances only while names remain; after the last one it keeps
                        // showing the final name.
                        if (_clickCounter + 1 < _selPins.Count)
                        {
                            _pinOrder = _selPinOrders[_clickCounter + 1];
                            _mover.Init(_pinOrder);
                        }
                    }

                    ICircle circle = _ghostPin as ICircle;
                    // The pin is placed at the candidate's centre, not at the cursor.
                    PointD snappedPt = new PointD(circle.CenterX, circle.CenterY);

                    EntityOperationInfo info = CircuitCreationHelper.CreatePinOnOwnerObject(
                        _design, _cpm, _pinOwnerFig, snappedPt, pinOrder);
                    // Returning here comes after the counter was already raised, so the next click
                    // uses the following name.
                    if (info == null) return;
                    CircuitComponentCreation action = new CircuitComponentCreation(_design, info);
                    action.Execute();

                    _design.Presentor.View.RenderAll(isMakeMemDc: true);
                    // The batch pool is cleared after every pin, and the candidates are recomputed
                    // from the owner figure now that a pin has been added.
                    _design.BatchActionPool.ClearAll();
                    GetCircleFigureLocation();
                }
            }


        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (_mover != null) _mover.Move(e.Location);
            PointD pt = new PointD(0, 0);
            // The hit test runs in CAD coordinates, so the mouse location is converted first.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref pt);
            if (!PinCollChecker(pt)) _ghostPin = null;
            if (CanDraw) _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            if (_selPins != null && _selPins.Count > 0)
            {
                // Once the counter reaches the last name's index, the tool hands control back to
                // selection mode on release.
                if (_clickCounter + 1 >= _selPins.Count)
                {
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_pinOrder != null)
                _pinOrder.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _drawPen, _brush);
            foreach (var f in _ghostPinList)
                f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _highlightPen);
            if (_ghostPin != null)
                _ghostPin.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collistionPen);

        }

        public void Update()
        {
        }

        protected override void Initialize()
        {
        }

        public override bool CanDraw
        {
            // True from -1 upward, one step lower than in the rectangle tools.
            get { return _clickCounter >= -1; }
        }

        /// <summary>
        /// 점이 핀 후보 원 안에 있으면 그 위치에 고스트 핀을 설정한다.
        /// </summary>
        /// <param name="pt"></param>
        private bool PinCollChecker(PointD pt)
        {
            IViewHandler handler = _design.Presentor.View.ViewHandler;
            Circle f = new Circle(0, 0, 0);
            foreach (PinFigure pinFigure in _ghostPinList)
            {
                ICircle c = pinFigure as ICircle;
                f.CenterX = c.CenterX;
                f.CenterY = c.CenterY;
                // The candidate radius is in pixels. The difference of two pixel-to-position
                // conversions turns it into a drawing length for the hit test.
                f.Radius = handler.XPixelToPosition(c.Radius) - handler.XPixelToPosition(0);
                if (!GeometryUtil.IsPointInCircle(pt, f))
                    continue;
                // The first candidate hit wins. The ghost is drawn at 1.5 times the candidate's
                // pixel radius, so a radius of 4 gives 6.
                _ghostPin = new PixelCircleFigure(c.CenterX, c.CenterY, c.Radius * 1.5);
                return true;
            }
            return false;
        }
    }
}
