/*
 * Adds a figure to a container as an undoable step. It delegates to one BaseFigureAction built in
 * the constructor: execute calls AddFigure and undo calls DeleteFigure. The optional Z index, -1
 * by default, is passed on unchanged. The Figure property returns the figure given at
 * construction.
 */
using GuiLabs.Undo;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
    /// <summary>
    /// 创建一个简单的图形元素的Undo/Redo操作
    /// </summary>
    public class CreateFigureAction : AbstractAction
    {
        /// <param name="figure">图形对象</param>
        /// <param name="ctner">容器</param>
        /// <param name="selSvc">选择服务</param>
        /// <param name="indexAt">指定图形所处的Z次序，表示以上面参数创建出来的图形对象所处的Z次序/重做/的时候时候</param>
        public CreateFigureAction(IFigure figure, IFigureContainer ctner, ISelectionService selSvc, int indexAt = -1)
        {
            m_figure = figure;
            Name = "CreateFigureAction";

            m_action = new BaseFigureAction(figure, ctner, selSvc, indexAt);
        }

        /// <summary>
        /// 要执行的figure对象，如果创建成功，这个对象在图绘容器里可见
        /// </summary>
        public IFigure Figure
        {
            get { return m_figure; }
        }

        protected override void ExecuteCore()
        {
            // 加入figure
            m_action.AddFigure();
        }

        protected override void UnExecuteCore()
        {
            // 删除figure
            m_action.DeleteFigure();
        }

        // figure实体
        private readonly BaseFigureAction m_action;

        private readonly IFigure m_figure;
    }
}
