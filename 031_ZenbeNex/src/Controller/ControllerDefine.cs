/*
 * Shared size constants: grips are 12 wide with a half of 6, and hit-test rectangles are 12 wide,
 * built from a half width of 6.
 */
namespace ZenbeNex.Controller
{
    public class ControllerDefine
    {
        public const float GRIP_SIZE = 12.0f;
        public const float HALF_GRIP_SIZE = GRIP_SIZE * 0.5f;

        public const double HITTEST_RECT_HALF_WIDTH = 6.0f;
        public const double HITTEST_RECT_WIDTH = HITTEST_RECT_HALF_WIDTH * 2.0f;
    }
}
