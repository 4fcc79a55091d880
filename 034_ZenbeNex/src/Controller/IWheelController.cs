/*
 * Handles one mouse-wheel step at a screen position with a zoom ratio.
 */
using System.Drawing;



namespace ZenbeNex.Controller
{
    public interface IWheelController
    {
        void OperateControl(int wheelDirection, Point position, double zoomRatio);
    }
}
