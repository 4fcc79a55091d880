using System.Drawing;
using GuiLabs.Undo;

namespace ZenbeNex.Command
{
	/// <summary>
	/// Represent a change stroke color action.
	/// </summary>
	// 도형의 그리기 선색을 변경하는 Action 명령 클래스
	public class ChangeStrokeColorAction : AbstractAction
	{
        #region Private Data members

		// 선색을 변경할 Figure Object
		private IFigure m_figure = null;

		// 변경되기 전 선색
		private Color m_oldStrokeColor = Color.Empty;
		
		// 새로운 선색
		private Color m_newStrokeColor = Color.Empty;

        #endregion

        #region Constructor Ds And Finalizer

        public ChangeStrokeColorAction(IFigure figure, Color strokeColor)
		{
			m_figure = figure;
			// The old colour is captured at construction, so undo restores the colour the figure
			// had when the action was created, not when it ran.
			m_oldStrokeColor = figure.StrokeColor;
			m_newStrokeColor = strokeColor;
		}

        #endregion

        #region Protected Methods

        protected override void ExecuteCore()
		{
			m_figure.StrokeColor = m_newStrokeColor;
		}

		protected override void UnExecuteCore()
		{
			m_figure.StrokeColor = m_oldStrokeColor;
		}

        #endregion
	}
}
