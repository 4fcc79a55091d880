/*
 * Lets the user drag an indicator figure and highlights the symbols tied to it. On each mouse
 * press, Initialize follows the figure's schematic to its first match, then to that match's
 * children and their children. It collects the grandchildren's Symbol-layer figures for Redraw to
 * outline with the collision pen. Dragging moves only a ghost copy, one grid tick per move event.
 * On release, if the move covered whole grid steps and is valid, the first match id is queued in
 * the batch action pool to regenerate its ghost segment.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// 指示器控制器
    /// </summary>
    public class IndicatorController : BaseCircuitController
    {
        /// <summary>
        /// Starts as an empty list so Redraw has something to iterate before the first Initialize.
        /// </summary>
        List<IFigure> _relationfigs;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="design">数据环境</param>
        /// <param name="figure">原始图形</param>
        public IndicatorController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            _relationfigs = new List<IFigure>();
        }

        /// <summary>
        /// 设置关联控制器
        /// </summary>
        public override void SetRelationControllers()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            //get map segments
            SchmConn schm = FindQueries.Schm(_design, this.Figure);
            // Returning here leaves _relationfigs as it was before this call.
            if (!schm.ExistMatchs) return;

            // Only the first match key is followed; any further matches are not used.
            string gsSchmId = schm.MatchIds.Keys.First();
            SchmConn gsSchm = FindQueries.Schm(_design, gsSchmId);
            if (!gsSchm.ExistChilds) return;

            _relationfigs = new List<IFigure>();
            foreach (string scid in gsSchm.ChildIds.Keys)
            {
                SchmConn csSchm = FindQueries.Schm(_design, scid);
                if (csSchm == null) continue;

                if (!csSchm.ExistChilds) continue;

                foreach (string lmsschmid in csSchm.ChildIds.Keys)
                {
                    // Grandchild ids with no figure on the Symbol layer are skipped.
                    IFigure f = CircuitFindHelper.FindFigure(_design, lmsschmid, CircuitLayerCategory.Symbol);
                    if (f == null) continue;

                    _relationfigs.Add(f);
                }
            }
        }

        /// <summary>
        /// 键盘按下
        /// </summary>
        /// <param name="e">键盘参数</param>
        public override void OnKeyDown(KeyEventArgs e)
        {

        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="e">鼠标参数</param>
        /// <param name="hitInfo">点击测试信息</param>
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialize runs on every press, so the related figures reflect the schematic as it
            // is at that moment.
            Initialize();
            if (IsNotSizeControlling)
            {
                if (HitTest(e.X, e.Y))
                {
                    CanBodyMove = true;
                }
            }
        }
        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="e">鼠标参数</param>
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (CanBodyMove)
            {
                // While segment-point movement is frozen, the ghost stays where it is.
                if (CircuitControlAgent.FreezeSegmentPointMove) return;

                // Each move event shifts the ghost by the selection service's one-tick grid
                // offset. The original figure is not moved here.
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                _ghostFigure.SetBoundBoxes();
            }
            else
                _design.Presentor.View.UpdateDynamicView();
        }
        /// <summary>
        /// 鼠标弹起
        /// </summary>
        /// <param name="e">鼠标参数</param>
        public override void OnMouseUp(MouseEventArgs e)
        {
            // A release with no whole-grid movement, or with an invalid move, does nothing.
            if (!TotalGridMovement) return;
            if (!IsValidMove) return;

            IndicatorActive();
        }

        /// <summary>
        /// 重绘自己和修改器
        /// </summary>
        /// <param name="graphics">GDI</param>
        public override void Redraw(Graphics graphics)
        {
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);

            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
            }

            if (_relationfigs != null)
            {
                foreach (IFigure f in _relationfigs)
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collisionPen, null);
            }
        }

        /// <summary>
        /// 激活指示器
        /// </summary>
        private void IndicatorActive()
        {
            string fid = Figure.UniqueName;
            SchmConn schm = FindQueries.Schm(_design, fid);
            if (!schm.ExistMatchs) return;
            // This uses the value of the first match entry, whereas Initialize follows its key.
            string matchId = schm.MatchIds.First().Value;

            _design.BatchActionPool.AddIndicatorReGenGhostSegment(matchId, null, null);
        }
    }
}
