/*
 * Places one more harness indicator symbol on the wire that an existing indicator belongs to. The
 * constructor works out the indicator's top connection, the wire segments and the multicore type
 * once. Each mouse move then builds a small cross of horizontal and vertical segments at the
 * snapped cursor and asks IndicatorReGenerator for a ghost symbol on them. Redraw highlights that
 * ghost. A left click turns it into an EntityOperationInfo through IndicatorAdder and runs it as a
 * CircuitComponentCreation command. It then re-renders and calls RestoreSelectionMode.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.CompositeAction; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.CreationTool
{
    using GRAPHICS = System.Drawing.Graphics;
    using MOUSE_BUTTONS = System.Windows.Forms.MouseButtons;
    using MOUSEEVENTARGS = System.Windows.Forms.MouseEventArgs;
    using POINT = System.Drawing.Point;

    /// <summary>
    /// ハーネスの追加ツール
    /// 外部設計器の表示記号の増設に対応
    /// </summary>
    public class IndicatorAdderTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// 表示記号
        /// </summary>
        private readonly IFigure _indicator;

        /// <summary>
        /// ガイダンスメッセージ文字列
        /// </summary>
        private List<NoteGraphics> _ngs = null;

        /// <summary>
        /// The snapped cursor position written by SetSnapPoint; UpdateLines uses it as the centre
        /// of the cross.
        /// </summary>
        private PointD _movePoint;
        private IndicatorReGenerator _irg = null;
        private ConcernWireInfo _cwi = null;
        private MulticoreCreator _mc = null;
        /// <summary>
        /// Vertical and horizontal probe segments. They are created with zero length in the
        /// constructor and updated in place by UpdateLines on every mouse move.
        /// </summary>
        private ILineSegment _vls = null;
        private ILineSegment _hls = null;
        /// <summary>
        /// Stays null while neither probe yields a symbol, and OnMouseDown does nothing in that
        /// case.
        /// </summary>
        private IFigure _ghostIndicator = null;

        /// <summary>
        /// この構文で表示記号に必要な情報を取得しておく
        /// </summary>
        /// <param name="design">カレント回路</param>
        /// <param name="indicator">カーソル近傍の表示記号</param>
        public IndicatorAdderTool(ICircuitDesign design, IFigure indicator) : base(design)
        {
            _indicator = indicator;
            SchmConn currentSchm = FindQueries.Schm(design, indicator.UniqueName);
            // The indicator's connection holds the top connection id as the value of its first
            // MatchIds entry. First requires at least one entry.
            string SchmIdFromIndicatorSchm = currentSchm.MatchIds.First().Value;

            CacheProjectManager cpm = CacheProjectManager.FromMemory(design.Project);
            IndicatorReGenInfo data = new IndicatorReGenInfo(SchmIdFromIndicatorSchm);

            _irg = new IndicatorReGenerator(design, data, cpm);

            SchmConn topSchm = FindQueries.Schm(design, SchmIdFromIndicatorSchm);
            // ReGenInfo supplies the selectable wire segment figures, the wire connection map and
            // the per-wire segment map that GetGhostIndicator uses later.
            _cwi = _irg.ReGenInfo(topSchm);
            List<IFigure> selectableSegFigures = _cwi.WireSegments;
            Dictionary<string, SchmConn> wireconnMap = _cwi.WireSchmMap;
            List<string> segments = new List<string>(wireconnMap.Keys);
            string multicoreEntityId = FindQueries.EntityIdBySchm(design, topSchm);
            MulticoreEntity multicoreEntity = FindQueries.EntityById<MulticoreEntity>(design, cpm.EntityMgr, multicoreEntityId);
            // The multicore entity found through the top connection supplies the EntityType given
            // to MulticoreCreator.
            EntityType multicoreType = (EntityType)multicoreEntity.SubType;

            _mc = new MulticoreCreator(design, selectableSegFigures, multicoreType);
            _vls = new LineSegment(new PointD(0, 0), new PointD(0, 0));
            _hls = new LineSegment(new PointD(0, 0), new PointD(0, 0));

            _ngs = NoteCreator.CreateNewIndicator(_design.Project.Setting);
        }

        #region IController メンバ

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MOUSEEVENTARGS e)
        {
        }

        public void OnMouseDown(MOUSEEVENTARGS e)
        {
            if (e.Button != MOUSE_BUTTONS.Left)
                return;

            if (_ghostIndicator == null)
                return;

            // ハーネス表示記号を実際に生成
            IndicatorAdder indicatorAdder = new IndicatorAdder(_design, _indicator, _ghostIndicator, true);
            // A null operation returns early, leaving the tool active with no re-render.
            var eoi = indicatorAdder.Create();
            if (eoi == null)
                return;

            CircuitComponentCreation cmd = new CircuitComponentCreation(_design, eoi);
            cmd.Execute();

            _design.Presentor.View.RenderAll(true);
            // Reached only after the command ran, once the view has been fully re-rendered.
            _design.Presentor.View.RestoreSelectionMode();
        }

        public void OnMouseMove(MOUSEEVENTARGS e)
        {
            SetSnapPoint(e.Location, ref _movePoint);
            UpdateLines();

            _ghostIndicator = GetGhostIndicator();

            // The dynamic view is refreshed only when a ghost symbol exists.
            if (_ghostIndicator != null)
                _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MOUSEEVENTARGS e)
        {
        }

        public void Redraw(GRAPHICS graphics)
        {
            //ガイダンスメッセージ
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_ghostIndicator != null)
            {
                _ghostIndicator.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._drawPen, null);
            }
        }

        public void Update()
        {
        }

        #endregion IController メンバ

        /// <summary>
        /// このツールはElementもRegistToolではないので、無条件にtrueを返す。
        /// </summary>
        public override bool CanDraw
        {
            get { return true; }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Initialize()
        {
        }

        private void UpdateLines()
        {
            // Example: snap point (100,40) with GridStepX 5 gives a horizontal probe
            // (95,40)-(105,40) and a vertical probe (100,35)-(100,45); both arms use GridStepX.
            double posx = _movePoint.X;
            double posy = _movePoint.Y;
            double gridStepX = _design.Sheet.GridStepX;

            _hls.X1 = posx - gridStepX;
            _hls.X2 = posx + gridStepX;
            _hls.Y1 = posy;
            _hls.Y2 = posy;

            _vls.X1 = posx;
            _vls.X2 = posx;
            _vls.Y1 = posy - gridStepX;
            _vls.Y2 = posy + gridStepX;
        }

        private IFigure GetGhostIndicator()
        {
            // The first pair item is true for the horizontal probe and false for the vertical one.
            var ghostHLSIndicator = _irg.GenerateIndicatorSymbol(_mc, new Pair<bool, ILineSegment>(true, _hls), this._cwi.SegmentsPerWireSchmMap); // 水平
            var ghostVLSIndicator = _irg.GenerateIndicatorSymbol(_mc, new Pair<bool, ILineSegment>(false, _vls), this._cwi.SegmentsPerWireSchmMap); // 垂直

            // When both probes yield a symbol, FitIndicatorSymbol combines them into one.
            // Otherwise whichever one exists is returned, and null when neither does.
            if (ghostHLSIndicator != null && ghostVLSIndicator != null)
            {
                IFigure mergedIndicator = _irg.FitIndicatorSymbol(ghostHLSIndicator, ghostVLSIndicator);
                return mergedIndicator;
            }
            else if (ghostHLSIndicator != null)
                return ghostHLSIndicator;
            else if (ghostVLSIndicator != null)
                return ghostVLSIndicator;
            else
                return null;
        }
    }
}
