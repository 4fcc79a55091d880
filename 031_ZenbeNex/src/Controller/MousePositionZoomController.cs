using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// 마우스 포지션을 고려한 Zoom 컨트롤러 클래스
    /// </summary>
    public class MousePositionZoomController : BaseController, IWheelController
    {
        #region Const Fields Definition
        private const double ZOOM_RATIO = 1.5;
        #endregion

        #region Construction
        //************************************************************
        // Method Name : MousePositionZoomController
        // Description : Zoom 컨트롤러 클래스의 생성자.
        //************************************************************
        public MousePositionZoomController(IFigureContainer ctner, IView view)
            : base(ctner, view)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 마우스 휠이 동작될 때 Zoom 관련 컨트롤을 실행시켜주는 함수.
        /// </summary>
        /// <param name="wheelDirection">마우스 휠 동작 방향</param>
        /// <param name="position">마우스의 위치</param>
        /// <param name="zoomRation">배율</param>
        public void OperateControl(int wheelDirection, Point position, double zoomRation = ZOOM_RATIO)
        {
            #region Calculate ViewPort Center Point

            //ViewPort의 Center를 구한다.

            double widthViewSize = m_view.ViewHandler.MaxX - m_view.ViewHandler.MinX;
            double heightViewSize = m_view.ViewHandler.MaxY - m_view.ViewHandler.MinY;

            // The new size is derived from the current one, so each wheel step scales the view by
            // the ratio: with 1.5, a width of 300 becomes 200 on zoom-in or 450 on zoom-out.
            double newWidthViewSize = widthViewSize;
            double newHeightViewSize = heightViewSize;

            // Any positive wheel value zooms in; zero or negative zooms out, so a zero delta still
            // changes the scale.
            if (wheelDirection > 0)
            {
                //--------------------------------------
                // 마우스 휠이 멀어지는 방향으로 회전됨.
                //--------------------------------------
                newWidthViewSize /= zoomRation;
                newHeightViewSize /= zoomRation;
            }
            else
            {
                //--------------------------------------
                // 마우스 휠이 가까워지는 방향으로 회전됨.
                //--------------------------------------
                newWidthViewSize *= zoomRation;
                newHeightViewSize *= zoomRation;
            }

            IViewHandler viewHandler = m_view.ViewHandler;

            //뷰포인터와 마우스 포인터의 위치 간의 오차구한다.

            double mouseOffsetX = viewHandler.XPixelToPosition(position.X);
            double mouseOffsetY = viewHandler.YPixelToPosition(position.Y);

            double centerVPx = viewHandler.MinX + widthViewSize * 0.5;
            double centerVPy = viewHandler.MinY + heightViewSize * 0.5;

            // The centre's offset from the cursor, in model units, is what keeps the point under
            // the cursor fixed.
            double centerXError = centerVPx - mouseOffsetX;
            double centerYError = centerVPy - mouseOffsetY;

            //오차 비율을 구한다.
            //마우스 포인터가 가장 가까이 있을 때는 오차 비율이 1가 된다

            double centerXErrRatio = centerXError / (widthViewSize * 0.5);
            double centerYErrRatio = centerYError / (heightViewSize * 0.5);

            double dHalfWidthViewSize = newWidthViewSize * 0.5;
            double dHalfHeightViewSize = newHeightViewSize * 0.5;

            // Scaling the fraction by the new half-size puts the new centre at the same relative
            // offset from the cursor. For example, with an old half-width of 100, cursor 50 left
            // of centre and a new half-width of 66.7, the new centre sits 33.3 right of the
            // cursor.
            double newMinX = dHalfWidthViewSize * centerXErrRatio;
            double newMinY = dHalfHeightViewSize * centerYErrRatio;

            centerVPx = mouseOffsetX + newMinX;
            centerVPy = mouseOffsetY + newMinY;
            #endregion

            var newRange = new ViewPort(
                centerVPx - dHalfWidthViewSize,
                centerVPx + dHalfWidthViewSize,
                centerVPy - dHalfHeightViewSize,
                centerVPy + dHalfHeightViewSize);
            // The new range is applied before rendering, so the redraw uses the zoomed viewport.
            m_view.ViewHandler.SetViewPort(newRange);
            m_view.RenderAll();
        }
        #endregion
    }
}
