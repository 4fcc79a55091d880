/*
 * Wraps one figure, the layer it belongs to and an optional selection service, so commands can add
 * the figure to the layer or delete it from there. Deleting first cleans up the selection service:
 * it drops the figure's controller and selection entries keyed by its unique name, clears it as
 * the collision figure and restores its dash style. Only after that is the figure removed from the
 * layer. With a null selection service every cleanup step is skipped and only the layer is
 * touched.
 */
using ZenbeNex.Controller;

namespace ZenbeNex.Command
{
    /// <summary>
    /// 封装了基本的制图命令动作，比如放置图形到图层中、删除图形、
    /// ISelectionService服务中移除图形图形控制器、从图层中移除图形等。
    /// </summary>
    public class BaseLayerFigureAction
    {
        private readonly IFigure m_figure;
        private readonly ISelectionService m_selSvc;
        private readonly ILayer m_layer;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="figure">图形</param>
        /// <param name="layer">层接口</param>
        /// <param name="selSvc">选择服务对象</param>
        public BaseLayerFigureAction(IFigure figure, ILayer layer,ISelectionService selSvc)
        {
            m_figure = figure;
            m_layer = layer;
            m_selSvc = selSvc;
        }

        /// <summary>
        /// 将制图对象放置到图层中
        /// </summary>
        public void AddFigure()
        {
            m_layer.AddFigure(m_figure);
        }

        /// <summary>
        /// 删除制图对象命令
        /// </summary>
        public void DeleteFigure()
        {
            DeleteFigureController();
            InitCollisionStatus();
            // Only the selection-service steps are null-guarded; the layer is always dereferenced,
            // so a null layer throws here.
            if (m_selSvc != null) m_selSvc.BackToOriginDashStyle(m_figure);
            m_layer.DeleteFigure(m_figure);
        }

        /// <summary>
        /// 返回制图图形对象
        /// </summary>
        public IFigure Figure
        {
            get { return m_figure; }
        }

        /// <summary>
        /// 删除服务对象中的图形控制器
        /// </summary>
        protected void DeleteFigureController()
        {
            // All three collections are keyed by the figure's UniqueName; the factory cache is
            // asked to drop that key even when FigureControllers held no entry for it.
            if (m_selSvc == null) return;
            string FigureId = m_figure.UniqueName;
            if (m_selSvc.FigureControllers.ContainsKey(FigureId))
            {
                m_selSvc.FigureControllers.Remove(FigureId);
            }

            m_selSvc.FigureControllerFactory.RemoveControllerInCache(FigureId);
            if (m_selSvc.SelectionFigures.ContainsKey(FigureId))
            {
                m_selSvc.SelectionFigures.Remove(FigureId);
            }
        }

        /// <summary>
        /// 更新碰撞状态中的Figure对象
        /// </summary>
        protected void InitCollisionStatus()
        {
            if (m_selSvc == null) return;
            string figureId = m_figure.UniqueName;
            // The collision state is cleared only when it belongs to this figure, compared by
            // UniqueName; a collision held by another figure stays untouched.
            if (m_selSvc.CollisionFigure != null)
            {
                if (m_selSvc.CollisionFigure.UniqueName.Equals(figureId))
                {
                    m_selSvc.CollisionFigure = null;
                }
            }
        }
    }
}
