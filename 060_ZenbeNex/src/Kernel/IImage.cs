/*
 * Pairs a settable System.Drawing image with a settable float rectangle.
 */
namespace ZenbeNex.Kernel
{
    using System.Drawing;

    public interface IImage
    {
        Image ImgSrc { get; set; }

        RectangleF ImgRectF { get; set; }
    }
}
