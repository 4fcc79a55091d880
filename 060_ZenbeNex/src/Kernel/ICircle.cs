/*
 * Adds a settable radius to the centre declared by ICenter.
 */
namespace ZenbeNex.Kernel
{
    public interface ICircle :ICenter
    {
         double Radius { get; set; }
    }
}
