/*
 * Swaps a figure's stroke colour between the value it had when this action was built and the
 * requested colour, through the AbstractAction execute and undo hooks. The old colour is read once
 * in the constructor, so undo always restores that value.
 */
using System.Drawing;
using GuiLabs.Undo;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
    /// <summary>
    /// 图形的stroke颜色值变更，Undo/Redo操作
    /// </summary>
    public class ChangeStrokeColorAction : AbstractAction
    {
        // 对应的图形实体
        private IFigure m_figure;

        // 原有的边线颜色
        private Color m_oldStrokeColor;

        // 新的边线颜色
        private Color m_newStrokeColor;

        public ChangeStrokeColorAction(IFigure figure, Color strokeColor)
        {
            m_figure = figure;
            m_oldStrokeColor = figure.StrokeColor;
            m_newStrokeColor = strokeColor;
        }

        protected override void ExecuteCore()
        {
            m_figure.StrokeColor = m_newStrokeColor;
        }

        protected override void UnExecuteCore()
        {
            m_figure.StrokeColor = m_oldStrokeColor;
        }
    }
}
