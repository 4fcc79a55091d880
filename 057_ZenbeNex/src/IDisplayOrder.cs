/*
 * Keeps figures in an indexed order. Callers insert or remove by position, find a position by id
 * or figure, append, read the last, count, and reorder.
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
