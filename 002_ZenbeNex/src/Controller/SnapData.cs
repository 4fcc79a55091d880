/*
 * Holds one snap point: the figure it belongs to, its category and its X and Y position. Every
 * value can be set freely.
 */
namespace ZenbeNex.Controller
{
	public class SnapData
	{
		private IFigure m_figure;
		private SnapPointCategory m_category;
		private double m_x;
		private double m_y;
		public IFigure Figure
		{
			get => m_figure;
			set => m_figure = value;
		}
		public SnapPointCategory Category
		{
			get => m_category;
			set => m_category = value;
		}
		public double X
		{
			get => m_x;
			set => m_x = value;
		}
		public double Y
		{
			get => m_y;
			set => m_y = value;
		}
	}
}
