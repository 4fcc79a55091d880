using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Drawing;


namespace ZenbeNex.Command
{
    public class ChangeTextColorAction : AbstractAction
    {
        private TextFigure m_figure;
        private Color m_oldFontColor;
        private Color m_newFontColor;

        public ChangeTextColorAction(IFigure figure, Color fontColor)
        {
            m_figure = figure as TextFigure;
            // Old colour is read from FillColor for text figures; any other figure falls back to
            // its StrokeColor.
            m_oldFontColor = m_figure != null ? m_figure.FillColor : figure.StrokeColor;
            m_newFontColor = fontColor;
        }

        /// <summary>
        /// Execute and undo both write FillColor on the figure cast as TextFigure, and do nothing
        /// for any other figure.
        /// </summary>
        protected override void ExecuteCore()
        {
            if (m_figure != null)
                m_figure.FillColor = m_newFontColor;            
        }

        protected override void UnExecuteCore()
        {
            if (m_figure != null)
                m_figure.FillColor = m_oldFontColor;
        }
    }
}
