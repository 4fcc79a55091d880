/*
 * Handles one wheel step from its direction, a screen position and a zoom ratio.
 */
using System.Drawing;

namespace ZenbeNex.Controller
{
    public interface IWheelController
    {
        void OperateControl(int wheelDirection, Point position, double zoomRatio);
    }
}
