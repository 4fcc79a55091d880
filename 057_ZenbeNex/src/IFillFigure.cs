using System.Drawing;

namespace ZenbeNex
{
    /// <summary>
    /// A figure that has an interior fill colour.
    /// </summary>
    public interface IFillFigure
    {
        Color FillColor
        {
            get;
            set;
        }
    }
}
