/*
 * Declares a settable centre point as separate X and Y coordinates.
 */
namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 定义有中点属性
    /// </summary>
    public interface ICenter
    {
        double CenterX { get; set; }

        double CenterY { get; set; }
    }
}
