/*
 * Adds a fill color to a figure.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Kernel;
using ZenbeNex.View;


namespace ZenbeNex
{
    public interface IFillFigure
    {
        Color FillColor { get; set; }
    }
}
