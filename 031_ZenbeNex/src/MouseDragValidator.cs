using System.Drawing;

namespace ZenbeNex
{
    /// <summary>
    /// 마우스 드래그 이벤트 trigger여부 판단 기준을 제공
    /// 마우스클릭시작이후,move동작이 0보다 크면  IsChanged() 참을 리턴
    /// </summary>
    /// <remarks>
    /// 마우스 커서의 드래깅 이벤트를 trigger을 하기 위해서는, 마우스 clique이벤트 다음에
    /// move 이벤트 호출 되었는지 체크가 필수적이라서 move인지 체크하는 기준을 작성
    /// </remarks>
    public class MouseDragValidator
    {
        private Point m_clickPoint;
        private Point m_movePoint;
        private bool m_isDrag;

        /// <summary>
        /// 생성자
        /// </summary>
        public MouseDragValidator()
        {
            m_clickPoint = new Point(0, 0);
            m_movePoint = new Point(0, 0);
            m_isDrag = false;
        }

        /// <summary>
        /// 마우스 클릭시 좌표를 설정
        /// </summary>
        /// <param name="mouseClickX">마우스 클릭X좌표</param>
        /// <param name="mouseClickY">마우스 클릭Y좌표</param>
        public void SetStartPoint(int mouseClickX, int mouseClickY)
        {
            // This does not clear m_isDrag; call Initialize after each drag, or later presses
            // never trigger.
            m_clickPoint.X = mouseClickX;
            m_clickPoint.Y = mouseClickY;
        }
        /// <summary>
        /// 클릭시 좌표와, move시 좌표를 비교후, 드래깅이 trigger되었는지 판단후 리턴합니다.
        /// </summary>
        /// <param name="mouseMoveX">마우스 Move시 좌표</param>
        /// <param name="mouseMoveY">마우스 Move시 좌표</param>
        /// <returns>드래깅 trigger여부</returns>
        public bool IsDraggingTriggered(int mouseMoveX, int mouseMoveY)
        {
            m_movePoint.X = mouseMoveX;
            m_movePoint.Y = mouseMoveY;
            // Once a drag has triggered, every later move returns false until Initialize, so the
            // trigger fires once per press.
            if (m_isDrag) return false;
            else if (m_movePoint.Equals(m_clickPoint)) return false;//움직임이 없으므로 drag아님
            else
            {
                // Any difference from the click point, even one pixel, counts as a drag; there is
                // no threshold.
                m_isDrag = true;
                return true;
            }
        }
        /// <summary>
        /// 클래스필드값들을 초기화 
        /// </summary>
        /// <remarks>
        /// drag종료 후 사용
        /// </remarks>
        public void Initialize()
        {
            m_isDrag = false;
            m_clickPoint.X = 0;
            m_clickPoint.Y = 0;
            m_movePoint.X = 0;
            m_movePoint.Y = 0;
        }
    }
}
