/*
 * Lets the user add a grip point to a single or multicore wire by clicking on it. Each mouse move
 * asks a WireCollisionChecker which wire segment is under the cursor. It keeps the hit point and
 * the other segments of the same wire, and Redraw paints a preview of the two halves and their
 * grip markers. A left click repeats the same checks against the checker's latest result. It then
 * builds an EntityOperationInfo with GripCreator.AdditionOperate and runs it as a
 * CircuitComponentCreation command. Both Redraw and the click read the checker state left by the
 * last OnMouseMove, so a click acts where the cursor last moved.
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
    /// Implements IController so the view can forward mouse and paint events to it; the keyboard,
    /// double-click, mouse-up and Update handlers are left empty.
    /// </summary>
    public class GripAddTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Shared by MovingCheck, Redraw and CreateGrip; each Execute call replaces the hit result
        /// that the other two read.
        /// </summary>
        private WireCollisionChecker _wireCollFilter = null;

        /// <summary>
        /// The two preview halves of the hovered segment. MovingCheck rebuilds this as a new list
        /// every time, so a pin hit or a miss leaves it empty.
        /// </summary>
        private List<IFigure> _ghostFigs = null;

        /// <summary>
        /// Figures of every segment that belongs to the same wire as the hovered one, filled by
        /// GetSegments and drawn with grips in GhostGrips.
        /// </summary>
        private List<IFigure> _segments = null;

        /// <summary>
        /// アドグリッドをたくさん作ってしまいそうなので、比較用に保持する
        /// </summary>
        private List<IGripPoint> _addGrips = null;

        private int _tag = 0;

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
        /// Entity types given to Success and Filter, so only multicore and single wires count as
        /// hits.
        /// </summary>
        private List<int> _conductorTypes = null;

        public GripAddTool(ICircuitDesign design) : base(design)
        {
            _wireCollFilter = new WireCollisionChecker(design);
            _ghostFigs = new List<IFigure>();
            _segments = new List<IFigure>();
            _addGrips = new List<IGripPoint>();
            _tag = 0;
            _cp = PointD.Empty;
            // The pen and brush come from the same "RectGripID" entry, and the brush colour is
            // then set to the style's grip colour.
            _gripPen = GraphicsFactory.GetPen("RectGripID");
            _gripBrush = GraphicsFactory.GetSolidBrush("RectGripID");
            _gripBrush.Color = GraphicsStyle.RectGripColor;
            _ngs = NoteCreator.CreateGrip(_design.Project.Setting);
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
        /// Only the left button does anything, and the whole view is re-rendered only when
        /// CreateGrip reports that a grip was added.
        /// </summary>
        public void OnMouseDown(MOUSEEVENTARGS e)
        {
            if (e.Button != MOUSE_BUTTONS.Left)
                return;

            if (CreateGrip())
                _design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Only the dynamic view is refreshed here, not RenderAll, so the hover preview updates on
        /// every move.
        /// </summary>
        public void OnMouseMove(MOUSEEVENTARGS e)
        {
            MovingCheck(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MOUSEEVENTARGS e)
        {
        }

        /// <summary>
        /// Draw order is the guidance notes, then grips recorded by earlier clicks, then the split
        /// marker, the sibling grips and the highlighted halves. The last three are drawn only
        /// while the checker reports a wire hit.
        /// </summary>
        public void Redraw(GRAPHICS graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            foreach (IGripPoint c in _addGrips)
            {
                c.Draw(graphics, CadView);
            }

            if (_wireCollFilter.Success(_conductorTypes))
            {
                GhostGrips(graphics, CadView);

                foreach (IFigure f in _ghostFigs)
                    f.HighlightDraw(graphics, CadView, _collistionPen, null);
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

        /// <summary>
        /// 二分割のグリッドの設定
        /// </summary>
        /// <param name="mouseLocation"></param>
        private void MovingCheck(POINT mouseLocation)
        {
            // Reset before the hit test so an early return leaves no split preview; _cp and
            // _segments are not reset, so they keep the values of the last wire hit.
            _ghostFigs = new List<IFigure>();
            _wireCollFilter.Execute(mouseLocation, true);

            // A pin under the cursor takes precedence, and no split is previewed there.
            if (_wireCollFilter.HitedPinFilter() != null)
                return;

            List<Pair<IFigure, PointD>> ret = _wireCollFilter.Filter(_conductorTypes);

            if (ret.Count == 0)
                return;

            // Only the first filtered hit is used; its second item is the hit point on that
            // segment.
            Pair<IFigure, PointD> fdp = ret[0];
            SegmentFigure sf = fdp.FirstItem as SegmentFigure;
            _cp = fdp.SecondItem;
            SchmConn curSchm = FindQueries.Schm(_design, sf.UniqueName);
            _segments = GetSegments(curSchm);
            // Example: hovering segment (0,0)-(10,0) at (4,0) gives ghost halves (0,0)-(4,0) and
            // (4,0)-(10,0).
            _ghostFigs.Add(new SegmentFigure(sf.X1, sf.Y1, _cp.X, _cp.Y));
            _ghostFigs.Add(new SegmentFigure(_cp.X, _cp.Y, sf.X2, sf.Y2));
        }

        /// <summary>
        /// グリッドの2分割点を描画する
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="viewHandler"></param>
        private void GhostGrips(GRAPHICS graphics, IViewHandler viewHandler)
        {
            // Example: with _cp at pixel (100,50) and gripSize 12, a filled and outlined 12x12
            // square is drawn from (94,44), centred on the split point.
            if (!_cp.IsEmpty)
            {
                float gripSize = 12;
                float halfGripSize = gripSize * 0.5f;
                float posx = (float)viewHandler.XPositionToPixel(_cp.X);
                float posy = (float)viewHandler.YPositionToPixel(_cp.Y);

                posx -= halfGripSize;
                posy -= halfGripSize;

                graphics.FillRectangle(_gripBrush, posx, posy, gripSize, gripSize);
                graphics.DrawRectangle(_gripPen, posx, posy, gripSize, gripSize);
            }

            HitGripCategory category = HitGripCategory.NoHit;

            // Each sibling segment gets its own ghost drawer; the hit category it reports is not
            // used.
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
            // A missing connection gives an empty list, so no sibling grips are drawn.
            if (segSchm == null)
            {
                return retFigs;
            }

            // Siblings are found through the parent connection. Each child id of the parent is
            // looked up in the Wirings layer, and ids with no figure there are skipped.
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
        /// ポイントを2つにする(これはワイヤーに追加する想定)
        /// </summary>
        /// <returns></returns>
        private bool CreateGrip()
        {
            // Same checks as MovingCheck, run against the checker's result from the last mouse
            // move: it needs a wire hit, no pin hit and at least one filtered entry.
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
            EntityOperationInfo eoi = gripCret.AdditionOperate();

            // A null operation means there is nothing to apply; returning false also skips the
            // re-render.
            if (eoi == null)
            {
                return false;
            }

            CircuitComponentCreation cmd = new CircuitComponentCreation(_design, eoi);
            cmd.Execute();

            // The recorded marker is a 12-unit RectGripPoint centred on the hit point. It is kept
            // in _addGrips so that Redraw keeps drawing it after later moves.
            RectGripPoint revGrip = new RectGripPoint(12, _tag + 1);
            revGrip.CenterPointX = fdp.SecondItem.X;
            revGrip.CenterPointY = fdp.SecondItem.Y;
            _addGrips.Add(revGrip);

            return true;
        }
    }
}
