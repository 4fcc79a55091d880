using System;
using System.Drawing;


namespace ZenbeNex
{
    /// <summary>
    /// Reports a drag once per press: the first move that leaves the press point returns true,
    /// later moves return false until Initialize is called.
    /// </summary>
    public class MouseDragValidator
    {
        private Point m_clickPoint;
        private Point m_movePoint;
        private bool m_isDrag;

        /// <summary>
        /// Initializes a new instance of the <see cref="MouseDragValidator"/> class.
        /// </summary>
        public MouseDragValidator()
        {
            m_clickPoint = new Point(0, 0);
            m_movePoint = new Point(0, 0);
            m_isDrag = false;
        }

        /// <summary>
        /// Sets the start point.
        /// </summary>
        /// <param name="mouseClickX">The mouse click X.</param>
        /// <param name="mouseClickY">The mouse click Y.</param>
        public void SetStartPoint(int mouseClickX, int mouseClickY)
        {
            m_clickPoint.X = mouseClickX;
            m_clickPoint.Y = mouseClickY;
        }

        /// <summary>
        /// Determines whether [is dragging triggered] [the specified mouse move X].
        /// </summary>
        /// <param name="mouseMoveX">The mouse move X.</param>
        /// <param name="mouseMoveY">The mouse move Y.</param>
        /// <returns>
        ///   <c>true</c> if [is dragging triggered] [the specified mouse move X]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDraggingTriggered(int mouseMoveX, int mouseMoveY)
        {
            // Stored even when the result is already decided, so the last move position is always
            // kept.
            m_movePoint.X = mouseMoveX;
            m_movePoint.Y = mouseMoveY;
            if ( m_isDrag )
                return false;
            // Any one-pixel move counts; there is no distance threshold.
            if ( m_movePoint.Equals(m_clickPoint) )
                return false;
            m_isDrag = true;
            return true;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // Must be called between presses, otherwise no second drag can ever be reported.
            m_isDrag = false;
            m_clickPoint.X = 0;
            m_clickPoint.Y = 0;
            m_movePoint.X = 0;
            m_movePoint.Y = 0;
        }
    }
}
