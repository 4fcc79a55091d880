namespace ZenbeNex.Controller
{
    /// <summary>
    /// Grip and hit-test sizes for controllers, in the same units.
    /// </summary>
    public class ControllerDefine
    {
        /// <summary>
        /// 컨트롤러의 사각형 그립 크기
        /// </summary>        
        public const float GRIP_SIZE = 12.0f;

        /// <summary>
        /// GRIP_SIZE의 반
        /// </summary>        
        public const float HALF_GRIP_SIZE = 6.0f;

        /// <summary>
        /// 히트테스트에 사용되는 사각형의 가로 세로 반
        /// </summary>
        public const double HITTEST_RECT_HALF_WIDTH = 6.0;

        /// <summary>
        /// 히트테스트에 사용되는 사각형의 가로 세로
        /// </summary>
        public const double HITTEST_RECT_WIDTH = 12.0;

        public ControllerDefine()
        {
        }
    }
}
