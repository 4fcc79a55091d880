/*
 * Detects when the mouse comes to rest over a control by polling. The owner reports each move
 * through SetMouseMovePosition, which records the position and time and arms detection. A Windows
 * Forms timer ticking every 10 ms checks whether enough time has passed and whether the cursor is
 * still at the recorded point. If so, it raises MouseStoped once and disarms until the next move.
 * Disposing stops and releases the timer.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ZenbeNex {
    public sealed class MouseHoverDetector : IDisposable {
        #region delegates

        public delegate void MouseStopHandler(int x, int y);
        public event MouseStopHandler MouseStoped;

        #endregion

        #region consts

        private const int TIMER_INTERVAL = 10;

        #endregion

        #region properties

        private int m_mouseMoveX;
        private int m_mouseMoveY;
        private int m_minDetectTime = 99;
        private Timer m_timer = null;
        private readonly Control m_parentControl;
        private DateTime m_mouseMoveTime;
        private bool m_isDisposed = false;

        #endregion

        #region ctors

        /// <summary>
        /// minDetectTime must be at least 2 ms; smaller values throw.
        /// </summary>
        public MouseHoverDetector(Control parent, int minDetectTime = 99) {
            if (null == parent)
                throw new ArgumentNullException("parent");

            if (2 > minDetectTime)
                throw new ArgumentOutOfRangeException("minDetectTime more than zero!");

            // Detection fires on the first tick after more than minDetectTime ms have elapsed
            // since the last move.
            m_minDetectTime = minDetectTime;

            IsOnMouseMove = false;
            m_parentControl = parent;

            // The timer is enabled at construction, so ticks start at once; until a move is
            // recorded, each tick returns immediately.
            m_timer = new Timer {
                                    Interval = TIMER_INTERVAL,
                                    Enabled = true
                                };
            m_timer.Tick += TimerTick;
        }

        #endregion

        #region methods

        /// <summary>
        /// Coordinates must be in the parent control's client space, because TimerTick compares
        /// them with PointToClient(Cursor.Position).
        /// </summary>
        public void SetMouseMovePosition(int x, int y) {
            IsOnMouseMove = true;
            m_mouseMoveX = x;
            m_mouseMoveY = y;
            m_mouseMoveTime = DateTime.Now;
        }

        private void TimerTick(object sender, EventArgs e) {
            //is mouse movement
            if (false == IsOnMouseMove)
                return;

            //check time
            var now = DateTime.Now;
            TimeSpan ts = now - m_mouseMoveTime;
            // The whole elapsed span in milliseconds is compared.
            var interval = ts.TotalMilliseconds;
            // Example: with the default 99, a move at t=0 fires on the first tick where more than
            // 99 ms have elapsed, roughly 100 to 110 ms given the 10 ms interval.
            if (interval > m_minDetectTime) {
                // (-100, -100) stays only if PointToClient threw, marking that the cursor position
                // could not be read.
                Point point = new Point(-100, -100);
                try {
                    point = m_parentControl.PointToClient(Cursor.Position);
                } catch (ObjectDisposedException disposedException) {
                    //double click node，mouseHover will dispose the form
                    WriteLineWrapper.Println(disposedException.Message);
                } catch (Exception exception) {
                    WriteLineWrapper.Println(exception.Message);
                }
                
                // After the timer is released here, no more ticks run, so this instance raises no
                // further events.
                if (-100 == point.X && -100 == point.Y) {
                    //if can't get, then stop
                    m_timer.Stop();
                    m_timer.Dispose();
                    m_timer = null;
                    return;
                }

                var x = point.X;
                var y = point.Y;
                // If the cursor moved without a new SetMouseMovePosition call, detection stays
                // armed and is retried on later ticks.
                if (m_mouseMoveX == x && m_mouseMoveY == y) {
                    //are in the same position then is a mouse hover event
                    IsOnMouseMove = false;
                    if (null != MouseStoped) {
                        MouseStoped(x, y);
                    }
                }
            }
        }

        #region properties

        private bool IsOnMouseMove { get; set; }

        #region dispose part

        public void Dispose() {
            Dispose(true);
        }

        private void Dispose(bool disposing) {
            // Repeated Dispose calls, including the one from the finalizer, do nothing after the
            // first.
            if (m_isDisposed)
                return;

            if (null != m_timer) {
                m_timer.Stop();
                m_timer.Dispose();
                m_timer = null;
            }

            m_isDisposed = true;
        }

        ~MouseHoverDetector() {
            Dispose(false);
        }

        #endregion

        #endregion

        #endregion
    }
}
