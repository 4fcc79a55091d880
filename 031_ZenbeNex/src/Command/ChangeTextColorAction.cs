/*
 * Undoable action that recolours a text figure: the constructor captures its current FillColor as
 * the undo value, execute writes the new colour and undo writes the captured one back.
 */
using GuiLabs.Undo;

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
            // The colour undo restores is read from FillColor, which execute and undo both
            // change.
            m_oldFontColor = m_figure.FillColor;
            m_newFontColor = fontColor;
        }

        protected override void ExecuteCore() 
        {
            m_figure.FillColor = m_newFontColor;
        }
        protected override void UnExecuteCore() 
        {
            m_figure.FillColor = m_oldFontColor;
        }
    }
}
