/*
 * Places pins on a chosen owner figure by mouse. Candidate pin spots are gathered from the owner's
 * geometry. Hovering within one of them shows an enlarged ghost circle, and a left click creates a
 * pin at that circle's center. When a list of pin numbers is given, each click uses the next
 * number in order while a text label of the next number follows the cursor. The mouse-up after the
 * last number returns the view to selection mode, and after each creation the candidate spots are
 * gathered again from the owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using System.Windows.Forms;
using System.Drawing;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.CompositeAction;
using ZenbeNex.View;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.ExtendFigure;
using MongoRepository;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Edit;


namespace CircuitDesignPresentor.CreationTool
{
    // Create CircleFigure ( pin type default )
    public class PinDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Opened once from the project's in-memory cache and passed to every pin creation this
        /// tool makes.
        /// </summary>
        CacheProjectManager _cpm;
        /// <summary>
        /// Candidate pin spots on the owner, rebuilt by GetCircleFigureLocation; drawn in lime
        /// green and hit-tested on every mouse move.
        /// </summary>
        List<PinFigure> _ghostPinList; // collied ghost pin
        /// <summary>
        /// Enlarged circle over the candidate under the cursor, or null; a left click creates a pin
        /// only while it is set.
        /// </summary>
        IFigure _ghostPin;
        IFigure _pinOwnerFig;
        Pen _highlightPen;

        /// <summary>
        /// Pin numbers to place in click order; _selPinOrders holds one text label per number at
        /// the same index.
        /// </summary>
        List<string> _selPins;
        List<IFigure> _selPinOrders;
        IFigure _pinOrder;
        PinNameMover _mover;

        // 표기법
        List<NoteGraphics> _ngs;

        public PinDrawTool(ICircuitDesign design, IFigure pinOwnerFig, List<string> selPins) : base(design)
        {
            _cpm = CacheProjectManager.FromMemory(_design.Project);

            _ghostPinList = new List<PinFigure>(); // collied ghost pin

            _pinOwnerFig = pinOwnerFig; // selected component
            _highlightPen = GraphicsConfigHelper.GetPen(255, Color.LimeGreen, 1.5f);

            _selPins = selPins;
            GetCircleFigureLocation();

            // multi pin selects
            if (_selPins != null && _selPins.Count > 0)
            {
                _selPinOrders = new List<IFigure>();
                foreach (string pinNo in selPins)
                {
                    // Each label starts at the origin and is sized from the horizontal grid step
                    // times the text scale; the mover initialised with the current label is moved
                    // to the cursor on each mouse move.
                    _selPinOrders.Add(new BackFillTextFigure(pinNo, new PointD(0, 0), _design.Sheet.GridStepX * CircuitAppSettings.TextScale, _design.Presentor.View.SurfaceColor));
                }

                // _clickCounter가 초기값 -1 이라서, 보이는 도형은 0번째 도형 표시. click 바로 수행하면 1번째 도형 표시
                _pinOrder = _selPinOrders[_clickCounter + 1];

                _mover = new PinNameMover(design);
                _mover.Init(_pinOrder);
            }


            _ngs = NoteCreator.CreatePin(_design.Project.Setting);
        }

        /// <summary>
        /// Only Device, Plug and Jack owners give candidate spots; any other type leaves the
        /// list empty, so no ghost pin can appear.
        /// </summary>
        void GetCircleFigureLocation()
        {
            // A fresh list each call, so spots from an earlier call are dropped even when the
            // owner type matches none of the cases below.
            _ghostPinList = new List<PinFigure>();

            // Element, 포인트, 포인트 유무
            SchmConn spm = FindQueries.Schm(_design, _pinOwnerFig.UniqueName);

            if (spm.Type == MfgConstant.CT_D)
            {
                List<IFigure> segFigs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(_pinOwnerFig, (Direction)(-1));
                _ghostPinList.AddRange(GeometryHelper.GetPinFiguresOfSegmentFigures(_design, segFigs, spm));
            }

            if (spm.Type == (int)EntityType.Plug)
            {
                IFigure segFig = GeometryHelper.ExtractPinPlacementSegmentFromPlug(_pinOwnerFig);

                // A plug without a placement segment returns here with the list left empty.
                if(segFig == null) return ;

                List<IFigure> segFigs = new List<IFigure>() {segFig};
                _ghostPinList.AddRange(GeometryHelper.GetPinFiguresOfSegmentFigures(_design, segFigs, spm));
            }

            if (spm.Type == (int)EntityType.Jack)
            {
                // Jack segments are extracted with the direction computed for this jack, while the
                // CT_D case above passes (Direction)(-1).
                Direction dir = DirectionUtil.GetJackDirection(_design, _pinOwnerFig, true);
                List<IFigure> segFigs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(_pinOwnerFig, dir);
                _ghostPinList.AddRange(GeometryHelper.GetPinFiguresOfSegmentFigures(_design, segFigs, spm));
            }
        }

        /* Controller */
        public void OnKeyDown(KeyEventArgs e) {}

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_ghostPin != null)
                {
                    // 진행여부
                    IncreaseClickCounter();
                    
                    // Stays empty when no pin numbers were given and is passed as is to the
                    // creation helper.
                    string pinNo = "";
                    if (_selPins != null && _selPins.Count > 0)
                    {
                        // Example with pins {"1","2","3"}, the counter starting at -1 and rising
                        // by one per click: the first click places "1" and shows label "2", the
                        // second places "2" and shows "3", the third places "3" and keeps label
                        // "3", and the mouse-up after it restores selection mode.
                        pinNo = _selPins[_clickCounter];

                        if (_clickCounter + 1 < _selPins.Count)
                        {
                            // _clickCounter가 초기값 -1 이라서, 보이는 도형은 0번째 도형 표시. click 바로 수행하면 1번째 도형 표시
                            _pinOrder = _selPinOrders[_clickCounter + 1];
                            _mover.Init(_pinOrder);
                        }
                    }

                    ICircle cl = _ghostPin as ICircle;
                    // The pin goes at the ghost circle's center, which is the candidate spot's
                    // center, not the cursor position.
                    PointD p = new PointD(cl.CenterX, cl.CenterY);

                    EntityOperationInfo info = CircuitCreationHelper.CreatePinOnOwnerObject(_design, _cpm, _pinOwnerFig, p, pinNo);

                    // A null result ends the click with nothing rendered or cleared, although the
                    // counter has already advanced.
                    if (info == null) return;

                    CircuitComponentCreation cps = new CircuitComponentCreation(_design, info);
                    cps.Execute();

                    _design.Presentor.View.RenderAll(true);
                    _design.BatchActionPool.ClearAll();

                    // Rebuilds the candidates after the creation so later hovers and clicks test
                    // against the owner as it now stands.
                    GetCircleFigureLocation();
                }
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // _mover exists only when pin numbers were given.
            if(_mover != null)
                _mover.Move(e.Location);

            // Check Collision
            PointD pd = new PointD(0.0, 0.0);
            // Hit testing runs in CAD coordinates, so the screen location is converted first.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref pd);

            // PinCollChecker sets _ghostPin on a hit but never clears it on a miss, so the
            // clearing happens here.
            if (!PinCollChecker(pd))
                _ghostPin = null;

            if (CanDraw)
                _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            if (_selPins != null && _selPins.Count != 0)
            {
                // Once the last number has been used the view goes back to selection mode; without
                // a pin list this never happens here.
                if (_clickCounter + 1 >= _selPins.Count)
                {
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        /// <summary>
        /// Later draws paint over earlier ones: notes, then the next-number label, then all
        /// candidates, then the ghost pin on top.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_pinOrder != null)
                _pinOrder.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _drawPen, _brush);

            // collied ghost line 
            foreach (PinFigure pin in _ghostPinList)
                pin.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _highlightPen, null);

            // ghost pin
            if(_ghostPin != null)
                _ghostPin.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collistionPen, null);
        }

        public void Update() { }

        protected override void Initialize() { }

        public override bool CanDraw
        {
            // True while the counter is at -1 or above, which per the comments includes its
            // starting value.
            get { return _clickCounter >= -1; }
        }

        /**
          pin collision check
       */
        bool PinCollChecker(PointD pt)
        {
            IViewHandler vh = _design.Presentor.View.ViewHandler;

            Circle ct = new Circle(0, 0, 0);
            ICircle cl;

            foreach (PinFigure pin in _ghostPinList)
            {
                cl = pin as ICircle;

                ct.CenterX = cl.CenterX;
                ct.CenterY = cl.CenterY;
                // Candidate radii are in pixels; converting both r and 0 and subtracting drops the
                // view offset and leaves a CAD length. E.g. if pixel x maps to 100 + 0.5x, a
                // 4-pixel radius gives 102 - 100 = 2 units.
                ct.Radius = vh.XPixelToPosition(cl.Radius) - vh.XPixelToPosition(0);

                if (!GeometryUtil.IsPointInCircle(pt, ct))
                    continue;

                // The first candidate containing the point wins; its ghost is 1.5 times the
                // candidate's pixel radius, e.g. 6 pixels for a 4-pixel pin.
                _ghostPin = new PixelCircleFigure(cl.CenterX, cl.CenterY, cl.Radius * 1.5);
				return true;
            }
            return false;
        }
	}
}
