/*
 * Keeps figures in display order, with inserting, removing and lookup by index.
 */
namespace ZenbeNex
{
	public interface IDisplayOrder
	{
		bool RemoveAt(int idx);

		bool InsertAt(int idx, IFigure f);

		int IndexOf(string id);

		int IndexOf(IFigure f);

		void AddLast(IFigure f);

		IFigure GetLast();

		int FigureCount { get; }

		void Reorder(bool resort);
	}
}
