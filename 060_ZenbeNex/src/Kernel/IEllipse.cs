/*
 * Adds settable major and minor sizes and a rotation angle to ICenter.
 */
namespace ZenbeNex.Kernel
{
    public interface IEllipse : ICenter
    {
         double Major { get; set; }

         double Minor { get; set; }

         double RotationAngle { get; set; }
    }
}
