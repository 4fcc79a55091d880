/*
 * Lets the user remove a grip point from a single or multicore wire. Each mouse move hit-tests the
 * cursor with a WireCollisionChecker and keeps the hit point only when IsSegmentLinkPoint does not
 * report NONE. It also gathers the other segments of the same wire for the preview. Redraw paints
 * the guidance notes and, while a wire is hit, an outlined marker on the candidate point and the
 * grips of each segment. A left click reads the checker's latest result, builds an
 * EntityOperationInfo with GripCreator.DeletionOperate and runs it as a CircuitComponentCreation
 * command.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.CompositeAction; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    using GRAPHICS = System.Drawing.Graphics;
    using MOUSE_BUTTONS = System.Windows.Forms.MouseButtons;
    using MOUSEEVENTARGS = System.Windows.Forms.MouseEventArgs;
    using PEN = System.Drawing.Pen;
    using POINT = System.Drawing.Point;

    /// <summary>
    /// 外部設計器だと２分割というか、延長に近いものを注記に追加した。
    /// ポイントを一つにする(ワイヤーに対して)
    /// </summary>
    public class GripDelTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Written by Execute in MovingCheck and read by Redraw and DeleteGrip, so all three work
        /// on the result of the latest mouse move.
        /// </summary>
        private WireCollisionChecker _wireCollFilter = null;

        /// <summary>
        /// Figures of every segment of the hovered wire. It is not cleared on a miss or a pin hit,
        /// so the previous wire's grips can stay in the preview.
        /// </summary>
        private List<IFigure> _segments = null;

        /// <summary>
        /// グリッド戦に対象のグリッドがない場合のグリッドとして表示対象を取得する
        /// </summary>
        private PointD _cp = PointD.Empty;

        private System.Drawing.Pen _gripPen = null;

        /// <summary>
        /// ポイント色
        /// </summary>
        private System.Drawing.SolidBrush _gripBrush = null;

        /// <summary>
        /// ガイダンスメッセージ文字列
        /// </summary>
        private List<NoteGraphics> _ngs = null;

        /// <summary>
        /// Restricts hits in Success and Filter to multicore and single wires.
        /// </summary>
        private List<int> _conductorTypes = null;

        public GripDelTool(ICircuitDesign design) : base(design)
        {
            _wireCollFilter = new WireCollisionChecker(design);
            _segments = new List<IFigure>();
            _cp = PointD.Empty;
            _gripPen = GraphicsFactory.GetPen("RectGripID");
            _gripBrush = GraphicsFactory.GetSolidBrush("RectGripID");
            _gripBrush.Color = GraphicsStyle.RectGripColor;
            _ngs = NoteCreator.DeleteGrip(_design.Project.Setting);
            _conductorTypes = new List<int>();
            _conductorTypes.Add((int)CircuitDesignPackage.EntityType.WIRE_MULTICORE);
            _conductorTypes.Add((int)CircuitDesignPackage.EntityType.WIRE_SINGLE);
        }

        #region IController メンバ

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MOUSEEVENTARGS e)
        {
        }

        /// <summary>
        /// Left button only; the full re-render happens only after a deletion command ran.
        /// </summary>
        public void OnMouseDown(MOUSEEVENTARGS e)
        {
            if (e.Button != MOUSE_BUTTONS.Left)
                return;

            if (DeleteGrip())
                _design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Only the dynamic view is refreshed on a move; the full re-render is left to a successful
        /// click.
        /// </summary>
        public void OnMouseMove(MOUSEEVENTARGS e)
        {
            MovingCheck(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MOUSEEVENTARGS e)
        {
        }

        public void Redraw(GRAPHICS graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_wireCollFilter.Success(_conductorTypes))
                GhostGrips(graphics, CadView);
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

        private void MovingCheck(POINT mouseLocation)
        {
            _wireCollFilter.Execute(mouseLocation, false);

            // A pin under the cursor stops the check, and _cp and _segments then keep their last
            // values.
            if (_wireCollFilter.HitedPinFilter() != null)
                return;

            List<Pair<IFigure, PointD>> ret = _wireCollFilter.Filter(_conductorTypes);

            if (ret.Count == 0)
                return;

            Pair<IFigure, PointD> fdp = ret[0];
            IFigure curFig = fdp.FirstItem;
            _cp = fdp.SecondItem;
            SchmConn curSchm = FindQueries.Schm(_design, curFig.UniqueName);
            _segments = GetSegments(curSchm);
            // The tolerance given to IsSegmentLinkPoint is a tenth of MinGrid; for example,
            // MinGrid 10 gives 1.0.
            double pixelSegmentOffset = CircuitAppSettings.MinGrid * 0.1;
            PointType isType = _wireCollFilter.IsSegmentLinkPoint(fdp, pixelSegmentOffset, curSchm);
            // When the point is classified as NONE, _cp is emptied so GhostGrips draws no delete
            // marker, although the segment grips are still drawn.
            if (isType == PointType.NONE)
            {
                _cp = PointD.Empty;
            }
        }

        /// <summary>
        /// グリッドの削除点を描画する
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="viewHandler"></param>
        private void GhostGrips(GRAPHICS graphics, IViewHandler viewHandler)
        {
            // Here halfGripSize equals gripSize, so the outline is 24 pixels wide. For example,
            // _cp at pixel (100,50) gives an unfilled 24x24 rectangle from (88,38), drawn with
            // _errorPen.
            if (!_cp.IsEmpty)
            {
                float gripSize = 12;
                float halfGripSize = gripSize;
                float posx = (float)viewHandler.XPositionToPixel(_cp.X);
                float posy = (float)viewHandler.YPositionToPixel(_cp.Y);

                posx -= halfGripSize;
                posy -= halfGripSize;

                graphics.DrawRectangle(_errorPen, posx, posy, gripSize * 2, gripSize * 2);
            }

            HitGripCategory category = HitGripCategory.NoHit;

            // Each segment's grips are drawn by a new ghost drawer, and the category it reports is
            // discarded.
            foreach (IFigure f in _segments)
            {
                LineSegmentGripGhostDrawer lsgp = new LineSegmentGripGhostDrawer();
                lsgp.Figure = f;
                lsgp.Draw(graphics, viewHandler, _gripPen, _gripBrush, true, 0, 0, out category);
            }
        }

        /// <summary>
        /// 直線の配線のDesweSchmから同じ配線に登録された線分のフィギュアを返す
        /// 工事は別途アタッチされている可能性があるので子供以外のコネクティビティは取得しない
        /// （配線上を横断したときにステップ５とかでハイライトされてしまうので。）
        /// </summary>
        /// <param name="segSchm"></param>
        /// <returns></returns>
        private List<IFigure> GetSegments(SchmConn segSchm)
        {
            List<IFigure> retFigs = new List<IFigure>();
            // A missing connection gives an empty list, so no segment grips are drawn.
            if (segSchm == null)
            {
                return retFigs;
            }

            // Siblings come from the parent connection's child ids, and ids with no figure in the
            // Wirings layer are skipped.
            SchmConn desweSchm = FindQueries.Schm(_design, segSchm.ParentId);

            foreach (string allSegmentPrimaryKey in desweSchm.ChildIds.Keys)
            {
                IFigure allSegFigure = CircuitFindHelper.FindFigure(_design, allSegmentPrimaryKey, CircuitLayerCategory.Wirings);
                if (allSegFigure == null)
                {
                    continue;
                }
                retFigs.Add(allSegFigure);
            }

            return retFigs;
        }

        /// <summary>
        /// ポイントを一つにする(ワイヤーに対して)
        /// </summary>
        private bool DeleteGrip()
        {
            // Repeats the MovingCheck conditions on the checker's last result: it needs a wire
            // hit, no pin hit and a filtered entry.
            if (!_wireCollFilter.Success(_conductorTypes))
            {
                return false;
            }

            if (_wireCollFilter.HitedPinFilter() != null)
            {
                return false;
            }

            List<Pair<IFigure, PointD>> ret = _wireCollFilter.Filter(_conductorTypes);

            if (ret.Count == 0)
                return false;

            Pair<IFigure, PointD> fdp = ret[0];

            GripCreator gripCret = new GripCreator(_design, fdp);
            EntityOperationInfo eoi = gripCret.DeletionOperate();

            // A null operation leaves the design unchanged and returns false, so no re-render
            // follows. Unlike CreateGrip, no marker is recorded on success.
            if (eoi == null)
            {
                return false;
            }

            CircuitComponentCreation cmd = new CircuitComponentCreation(_design, eoi);
            cmd.Execute();

            return true;
        }
    }
}
