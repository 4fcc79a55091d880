using System.Drawing;
using GuiLabs.Undo;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
    /// <summary>
    /// 图形的fill类型值变更，Undo/Redo操作
    /// </summary>
    public class ChangeFillColorAction : AbstractAction
    {
        // 对应的图形实体
        private IFillFigure m_figure;

        // 原有的填充色
        private Color m_oldFillColor;

        // 新的填充色
        private Color m_newFillColor;

        public ChangeFillColorAction(IFigure figure, Color fillColor)
        {
            m_figure = figure as IFillFigure;
            // When the figure has no fill, the stroke colour is kept as the old value, and
            // execute and undo leave such a figure as it is.
            m_oldFillColor = m_figure != null ? m_figure.FillColor : figure.StrokeColor;
            m_newFillColor = fillColor;
        }

        protected override void ExecuteCore()
        {
            if (m_figure != null)
                m_figure.FillColor = m_newFillColor;
        }

        protected override void UnExecuteCore()
        {
            if (m_figure != null)
                m_figure.FillColor = m_oldFillColor;
        }
    }
}
