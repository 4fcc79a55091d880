using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;
using Cad = ZenbeNex;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Represent a base panning controller.
    /// </summary>
    public abstract class BasePanningController
    {
        #region Private DaTa Members

        // 외부 정보
        protected IFigureContainer m_figureCtner;
        // 업무 로직을 수행하는 뷰어
        protected View.IView m_view;

        // 마우스 드래그 시작 위치
        protected Point m_dragStartPoint;
        // 마우스를 클릭했던 위치
        protected Point m_clickPoint;

        // 컨트롤 할 수 있는가
        protected bool m_canControl;

        // 이동 기능이 트리거 되었는지
        protected bool m_isPanningTriggered;
        // 이동 기능이 동작중인지
        protected bool m_isPanning;

        // Panning hand cursor 처리를 위한 변수
        protected Cursor m_oldCursor;

        #endregion

        #region Constructor Ds And Finalizer

        /// <summary>
        /// Initializes a new instance of the BasePanningController class
        /// </summary>
        /// <param name="ctner">Figure container</param>
        /// <param name="view">Drawing view</param>
        protected BasePanningController(IFigureContainer ctner, View.IView view)
        {
            m_figureCtner = ctner;
            m_view = view;

            m_dragStartPoint = Point.Empty;
            m_clickPoint = Point.Empty;
        }

        #endregion

        #region Public Attributes

        /// <summary>
        /// Determines whether this instance can control.
        /// </summary>
        /// <returns><c>true</c> if this instance can control; otherwise, <c>false</c>.</returns>
        public bool CanControl
        {
            get { return m_canControl; }
        }

        /// <summary>
        /// Determines whether this instance is panning triggered.
        /// </summary>
        /// <returns><c>true</c> if this instance is panning triggered; otherwise, <c>false</c>.</returns>
        public bool IsPanningTriggered
        {
            get { return m_isPanningTriggered; }
            set { m_isPanningTriggered = value; }
        }

        /// <summary>
        /// Determines whether this instance is panning.
        /// </summary>
        /// <returns><c>true</c> if this instance is panning; otherwise, <c>false</c>.</returns>
        public bool IsPanning
        {
            get { return m_isPanning; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns true only once, on the first move away from the click point. Later moves, or a
        /// move back onto the click point, return false.
        /// </summary>
        protected bool SetPanningFlag(ref Point movePoint)
        {
            if (m_isPanning) 
                return false;

            if (movePoint.Equals(m_clickPoint)) 
                return false;

            m_isPanning = true;
            return true;
        }

        /// <summary>
        /// Call this before SetCursor so the hand cursor does not overwrite the saved cursor.
        /// </summary>
        protected void SetPreviousCursor()
        {
            m_oldCursor = m_view.CurrentCursor;
        }

        protected void SetCursor()
        {
            // The hand cursor is loaded from resources once and cached under "GrapHand" for later
            // calls.
            if (GraphicsFactory.ExistCursor("GrapHand") == false)
            {
                GraphicsFactory.AddCursor("GrapHand", new System.IO.MemoryStream(Cad.Resource.GrapHand));
            }
            m_view.CurrentCursor = GraphicsFactory.GetCursor("GrapHand");
        }

        /// <summary>
        /// The saved cursor is cleared after use, so a second call leaves the current cursor
        /// unchanged.
        /// </summary>
        protected void RestoreCursor()
        {
            if (m_oldCursor != null)
            {
                m_view.CurrentCursor = m_oldCursor;
            }
            m_oldCursor = null;
        }

        /// <summary>
        /// Initialize members
        /// </summary>
        protected virtual void Initialize()
        {
            m_dragStartPoint = Point.Empty;
            m_clickPoint = Point.Empty;

            m_isPanningTriggered = false;
            m_canControl = false;
            m_isPanning = false;
        }

        #endregion
    }
}
