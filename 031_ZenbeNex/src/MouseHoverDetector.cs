using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenbeNex
{
    /// <summary>
    /// 마우스 호버 이벤트를 제공
    /// </summary>
    /// <remarks>
    /// mouse hover 이벤트는 마우스모션 이벤트가 끝나고, 시간 간격이 큰경우 발생됩니다.
    /// </remarks>
    public sealed class MouseHoverDetector : IDisposable
    {
        private int m_mouseMoveX;
        private int m_mouseMoveY;
        private int m_minDetectTime = 99;
        private System.Windows.Forms.Timer m_timer;
        private readonly Control m_parentControl;
        private DateTime m_mouseMoveTime;

        private const int TIMER_INTERVAL = 10;//win32 timer interval

        private bool m_isDisposed;//IDisposable 구현.

        /// <summary>
        /// 마우스 호버 이벤트
        /// </summary>
        public event MouseStopHandler MouseStoped;
        /// <summary>
        /// 마우스 호버 핸들러 입니다.
        /// </summary>
        /// <param name="x">현재마우스 x값</param>
        /// <param name="y">현재마우스 y값</param>
        public delegate void MouseStopHandler(int x, int y);

        /// <summary>
        /// 생성자 : 마우스 호버 이벤트 검출기를 초기화하고 타이머명 틱마다 마우스의 y,y의 변경여부로 호별 이벤트여부를 확인
        /// </summary>
        /// <param name="parent">마우스 포인터를 검사하기 위한 컨트롤</param>
        /// <param name="minDetectTime">최소 감지 시간, 마우스가 이시간 까지 이동이 없을 경우 호버이벤트를 발생 디폴트 값=99 밀리초</param>
        public MouseHoverDetector(Control parent, int minDetectTime = 99)
        {
            #region 조건 검사

            if (parent == null) throw new ArgumentNullException("parent");
            // Values below 2 are rejected.
            if (minDetectTime < 2) throw new ArgumentOutOfRangeException("minDetectTime more than zero!");

            #endregion

            // Detection fires on the first tick after more than minDetectTime ms have elapsed
            // since the last move.
            m_minDetectTime = minDetectTime;
            //mouse stop detect
            IsOnMouseMove = false;
            m_parentControl = parent;
            // The timer starts at construction and ticks every 10 ms on the UI thread until
            // disposal or a failed cursor lookup.
            m_timer = new Timer() {Interval = TIMER_INTERVAL, Enabled = true};
            m_timer.Tick += TimerTick;
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        ~MouseHoverDetector()
        {
            Dispose(false);
        }

        /// <summary>
        /// 마우스 move 위치를 좌표값을 설정
        /// </summary>
        /// <param name="x">마우스x좌표</param>
        /// <param name="y">마우스y좌표</param>
        public void SetMouseMovePosition(int x, int y)
        {
            IsOnMouseMove = true;
            m_mouseMoveX = x;
            m_mouseMoveY = y;

            // Ticks measure elapsed time from this local-clock timestamp.
            m_mouseMoveTime = DateTime.Now;
        }
        /// <summary>
        /// 타이머 틱 마다 마우스 hover동작을 확인합니다.
        /// </summary>
        /// <param name="sender">호출 객체</param>
        /// <param name="e">이벤트 객체</param>
        private void TimerTick(object sender, EventArgs e)
        {
            // Ticks do nothing until a move is recorded; the flag is cleared after firing, so one
            // pause raises the event once.
            if (!IsOnMouseMove) return;

            DateTime now = DateTime.Now;
            TimeSpan subtraction = now - m_mouseMoveTime;
            // The whole elapsed span in milliseconds is compared.
            double milliSecond = subtraction.TotalMilliseconds;

            if (milliSecond > m_minDetectTime)
            {
                // (-100, -100) marks that the client position could not be read.
                Point currPoint = new Point(-100, -100);
                try { currPoint = m_parentControl.PointToClient(Cursor.Position); }
                catch (ObjectDisposedException ex) { WriteLineWrapper.Println(ex.Message); }
                catch (Exception ex) { WriteLineWrapper.Println(ex.Message); }

                // After a failed lookup the timer is stopped and released for good, so this
                // detector raises no further events.
                if (currPoint.X == -100 && currPoint.Y == -100)
                {
                    m_timer.Stop();
                    m_timer.Dispose();
                    m_timer = null;
                }
                else
                {
                    int pointedX = currPoint.X;
                    int pointedY = currPoint.Y;

                    // The event fires only if the cursor is exactly where the last move was
                    // recorded.
                    if (m_mouseMoveX == pointedX && m_mouseMoveY == pointedY)
                    {
                        IsOnMouseMove = false;//increase speed
                        //등록된 이벤트가 있으면...
                        if (MouseStoped != null)
                        {
                            MouseStoped(pointedX, pointedY);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 마우스가 이동했는지 여부
        /// </summary>
        private bool IsOnMouseMove { get; set; }

        /// <summary>
        /// 이벤트 발생객체룰 해제
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// 이벤트 발생객체룰 해제
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls, or a later finalizer run, do nothing.
            if (m_isDisposed) return;

            if (disposing)
            {
            }

            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Dispose();
                m_timer = null;
            }
            m_isDisposed = true;
        }
    }
}
