/*
 * Interactive tool that previews an indicator under the snapped cursor and creates it on a left
 * click. The constructor resolves the indicator's net, regenerates that net's wire information and
 * builds a MulticoreCreator for the multicore entity's subtype; these stay fixed for the tool's
 * life. Each mouse move rebuilds a small cross of lines at the cursor and asks the regenerator for
 * indicator symbols against them, keeping the result as the ghost. A click turns the ghost into an
 * EntityOperationInfo and executes it.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.CreationTool
{
    public class IndicatorAdderTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Existing indicator figure, passed to IndicatorAdder together with the ghost on each
        /// click.
        /// </summary>
        private readonly IFigure _indicator;
        private List<NoteGraphics> _ngs;
        private PointD _movePoint;

        private IndicatorReGenerator _irg;
        private ConcernWireInfo _cwi;
        private MulticoreCreator _mc;

        /// <summary>
        /// Zero-length placeholders until the first mouse move gives them cursor positions.
        /// </summary>
        private ILineSegment _vls;
        private ILineSegment _hls;
        private IFigure _ghostIndicator;

        public IndicatorAdderTool(ICircuitDesign design, IFigure indicator)
            : base(design)
        {
            _indicator = indicator;

            SchmConn sc = FindQueries.Schm(design, indicator.UniqueName);
            // The first match id of the indicator's record is taken as the net id; a record with
            // no match ids makes First throw here.
            string netId = sc.MatchIds.First().Value;

            CacheProjectManager manager = CacheProjectManager.FromMemory(design.Project);

            IndicatorReGenInfo irgInfo = new IndicatorReGenInfo(netId);
            _irg = new IndicatorReGenerator(design, irgInfo, manager);

            SchmConn sc1 = FindQueries.Schm(design, netId);

            _cwi = _irg.ReGenInfo(sc1);

            List<IFigure> cfs = _cwi.WireSegments;
            Dictionary<string, SchmConn> dic = _cwi.WireSchmMap;
            List<string> ids = new List<string>(dic.Keys);

            string entityid = FindQueries.EntityIdBySchm(design, sc1);
            MulticoreEntity entity = FindQueries.EntityById<MulticoreEntity>(design, manager.EntityMgr, entityid);

            // The multicore entity's subtype selects the EntityType used by the creator.
            EntityType type = (EntityType)entity.SubType;
            _mc = new MulticoreCreator(design, cfs, type);

            _vls = new LineSegment(new PointD(0, 0), new PointD(0, 0));
            _hls = new LineSegment(new PointD(0, 0), new PointD(0, 0));

            // Note graphics that Redraw draws every time, independent of the cursor.
            _ngs = NoteCreator.CreateNewIndicator(_design.Project.Setting);
        }

        #region IController 멤버

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Clicks do nothing before a move has produced a ghost, or while the cursor position
            // yields no indicator.
            if (_ghostIndicator == null) return;

            IndicatorAdder adder = new IndicatorAdder(_design, _indicator, _ghostIndicator, true);
            EntityOperationInfo eoi = adder.Create();
            // A null result from the adder cancels the click without creating or redrawing
            // anything.
            if (eoi == null) return;

            CircuitComponentCreation cca = new CircuitComponentCreation(_design, eoi);

            cca.Execute();

            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            SetSnapPoint(e.Location, ref _movePoint);
            UpdateLines();
            _ghostIndicator = GetGhostIndicator();
            if (_ghostIndicator != null) _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_ghostIndicator != null)
            {
                _ghostIndicator.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _drawPen, null);
            }
        }

        public void Update()
        {
        }

        #endregion

        public override bool CanDraw
        {
            get
            {
                return true;
            }
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Builds a cross two grid steps wide. For example, point (100,50) with step 10 gives a
        /// horizontal line (90,50)-(110,50) and a vertical line (100,40)-(100,60).
        /// </summary>
        private void UpdateLines()
        {
            double x = _movePoint.X;
            double y = _movePoint.Y;
            double step = _design.Sheet.GridStepX;

            _hls.X1 = x - step;
            _hls.X2 = x + step;
            _hls.Y1 = y;
            _hls.Y2 = y;

            _vls.X1 = x;
            _vls.X2 = x;
            _vls.Y1 = y - step;
            _vls.Y2 = y + step;
        }

        private IFigure GetGhostIndicator()
        {
            // A true flag pairs the request with the horizontal line and false with the vertical
            // one.
            IFigure hf = _irg.GenerateIndicatorSymbol(_mc, new Pair<bool, ILineSegment>(true, _hls), _cwi.SegmentsPerWireSchmMap);
            IFigure vf = _irg.GenerateIndicatorSymbol(_mc, new Pair<bool, ILineSegment>(false, _vls), _cwi.SegmentsPerWireSchmMap);

            // With both symbols they are fitted into one; with one, that one is used; with none,
            // the result is null and no dynamic redraw is requested.
            if (hf != null && vf != null)
            {
                IFigure iif = _irg.FitIndicatorSymbol(hf, vf);
                return iif;
            }
            else if(hf != null) return hf;
            else if (vf != null) return vf;
            else return null;
        }
    }
}
