/*
 * Controls a circular node figure: it draws a red ring around the node, drags a ghost copy with
 * the mouse, and on release queues a move or size action. SetRelationControllers ties the node to
 * its segments and connectors through CircuitControlAgent. A press re-initializes the controller
 * and arms body movement only when the figure is hit. Each later move shifts the ghost by one grid
 * tick unless segment constraints are frozen. On release, the ghost's offset from the original
 * becomes a MoveAction in the selection service's after-mouse-up list. CanMoveNode checks a
 * one-tick step against each related segment's start-point or end-point constraint.
 */
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using ZenbeNex.Command;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Controller.MFG
{
    /// <summary>
    /// MFG专用控制点,继承自IFigureController
    /// </summary>
    public class MFGNodeController_fenviVo : BaseCircuitController, ISegmentConstraint
    {
        /// <summary>
        /// The controlled figure viewed as a circle. The constructor expects a circle and asserts
        /// this in debug builds.
        /// </summary>
        readonly ICircle m_orgNodeCircle;
        /// <summary>
        /// The selection ring, sized at 1.2 times the node radius (radius 5 gives 6) and
        /// re-centered on the node at each Redraw.
        /// </summary>
        readonly CircleFigure m_selectNodeFigure;
        readonly Pen m_selectPen;
        private ICircuitDesign m_design;
        private ISelectionService m_selService;
        /// <summary>
        /// A copy made once in the constructor. Mouse moves shift it, and its offset from Figure
        /// becomes the MoveAction delta.
        /// </summary>
        IFigure m_ghostFigure;
        bool m_isOnlySelected = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="design">数据环境</param>
        /// <param name="figure">原始图形</param>
        public MFGNodeController_fenviVo(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            m_design = design;
            m_selService = design.Presentor.SelectionService;
            m_ghostFigure = figure.Copy();
            m_orgNodeCircle = figure as ICircle;
            System.Diagnostics.Debug.Assert(m_orgNodeCircle != null);
            //生成控制点图形
            m_selectNodeFigure = new CircleFigure(0, 0, m_orgNodeCircle.Radius * 1.2f);
            m_selectPen = ZenbeNex.View.GraphicsFactory.GetPen("Node");
            m_selectPen.Color = Color.Red;
            m_selectPen.Width = 2;
        }

        /// <summary>
        /// 设置关联控制器
        /// </summary>
        public override void SetRelationControllers()
        {
            CircuitControlAgent.SetNodeToSegment(_design, this, Figure);
            CircuitControlAgent.SetNodeToConnector(_design, this, Figure);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="e">鼠标参数</param>
        /// <param name="hitInfo">点击测试信息</param>
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            if (m_design.Presentor.SelectionService.SelectionFigures.Count == 1)
                m_isOnlySelected = true;

            if (IsNotSizeControlling)
            {
                if (Figure.HitTest(hitInfo, View.ViewHandler))
                {
                    CanBodyMove = true;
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
        /// 鼠标移动
        /// </summary>
        /// <param name="e">鼠标参数</param>
        public override void OnMouseMove(MouseEventArgs e)
        {
            // Move events before a control is triggered, or while a segment is driving the node,
            // leave the ghost alone.
            if (IsNotControllingTriggered) return;

            //由线段控制
            if (CircuitControlAgent.FreezeSegmentConstraint) return;

            if (CanBodyMove)
            {
                IFigureMoveOffset moveOffset = m_selService.FigureMoveOffset;

                //确实生成预移动图像
                m_ghostFigure.Move(moveOffset.OneTickGridLogicalMovement);
            }
        }
        /// <summary>
        /// 鼠标弹起
        /// </summary>
        /// <param name="e">鼠标参数</param>
        public override void OnMouseUp(MouseEventArgs e)
        {
            AddNodeActions();

            MigrateNodeAction();
        }

        /// <summary>
        /// 重绘自己和修改器
        /// </summary>
        /// <param name="graphics">GDI</param>
        public override void Redraw(Graphics graphics)
        {
            //先绘制主体
            m_selectNodeFigure.CenterX = m_orgNodeCircle.CenterX;
            // Copying the node's center on each draw keeps the ring on the node after the node is
            // moved.
            m_selectNodeFigure.CenterY = m_orgNodeCircle.CenterY;
            m_selectNodeFigure.HighlightDraw(graphics, View.ViewHandler, m_selectPen, null);

            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, View.ViewHandler, _ghostPen, null);

            }

        }

        /// <summary>
        /// 获取控制器被触发状态
        /// </summary>
        public bool Triggered
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 判断节点能否被移动:满足所有关联线段约束
        /// </summary>
        /// <param name="segmentControllers">关联线段控制器</param>
        /// <returns></returns>
        private bool CanMoveNode(IEnumerable<IFigureController> segmentControllers)
        {
            // Tests the ghost's next one-tick step. For example, ghost center (10, 20) and tick
            // (2, 0) give the point (12, 20).
            IFigureMoveOffset moveOffset = m_selService.FigureMoveOffset;
            double tiltDeltaX = moveOffset.OneTickGridLogicalMovementX;
            double tiltDeltaY = moveOffset.OneTickGridLogicalMovementY;

            ICircle i = m_ghostFigure as ICircle;
            double endX = i.CenterX + tiltDeltaX;
            double endY = i.CenterY + tiltDeltaY;
            PointD potentialNodeEndPoint = new PointD(endX, endY);
            bool canMove = true;
            ISegmentController sc;
            // Each segment controller must accept the point as its new start or its new end; one
            // that accepts neither blocks the move. Controllers that are not segment controllers
            // are skipped, and an empty sequence yields true.
            foreach (IFigureController fc in segmentControllers)
            {
                sc = fc as ISegmentController;
                if (sc != null)
                {
                    //在体移动时，表示满足线段的约束
                    if (!sc.CanUpdateStartPointByNode(potentialNodeEndPoint) && !sc.CanUpdateEndPointByNode(potentialNodeEndPoint))
                    {
                        canMove = false;
                        break;
                    }
                }
            }


            return canMove;

        }

        /// <summary>
        /// 添加节点操作
        /// </summary>
        private void AddNodeActions()
        {

            // Nothing is queued unless CanAddAction holds.
            if (CanAddAction)
            {

                if (CanBodyMove)
                {
                    ICircle ghostCircle = m_ghostFigure as ICircle;
                    ICircle oriCircle = Figure as ICircle;
                    // The delta is the ghost center minus the original center. For example,
                    // original (10, 20) and ghost (14, 20) give (4, 0).
                    double tmpDeltaX = ghostCircle.CenterX - oriCircle.CenterX;
                    double tmpDeltaY = ghostCircle.CenterY - oriCircle.CenterY;
                    MoveAction ma = new MoveAction(Figure as IMovable, new Vector2D(tmpDeltaX, tmpDeltaY));
                    // The action is only queued here, not executed.
                    m_selService.AfterMouseUpActions.Add(ma);

                }
                else
                {
                    // Without body movement, the release is handled as a resize through the base
                    // AddSizeAction.
                    AddSizeAction();
                }

            }

        }

        private void MigrateNodeAction()
        {
        }
    }
}
