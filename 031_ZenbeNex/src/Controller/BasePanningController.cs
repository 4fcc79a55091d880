using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Shared state for panning controllers. Initialize clears the drag state; the cursor is
    /// restored separately.
    /// </summary>
    public abstract class BasePanningController
    {
        /// <summary>
        /// figure container
        /// </summary>
        protected IFigureContainer m_figureCtner;
        /// <summary>
        /// view
        /// </summary>
        protected IView m_view;
        /// <summary>
        /// drag start point
        /// </summary>
        protected Point m_dragStartPoint;
        /// <summary>
        /// click start point
        /// </summary>
        protected Point m_clickPoint;
        /// <summary>
        /// can control flag
        /// </summary>
        protected bool m_canControl;
        /// <summary>
        /// is panning triggered
        /// </summary>
        protected bool m_isPanningTriggered;
        /// <summary>
        /// is panning
        /// </summary>
        protected bool m_isPanning;
        /// <summary>
        /// old cursor
        /// </summary>
        protected Cursor m_oldCursor;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="ctner">figure container</param>
        /// <param name="view">view</param>
        protected BasePanningController(IFigureContainer ctner, IView view)
        {
            this.m_figureCtner = ctner;
            this.m_view = view;
            m_dragStartPoint = Point.Empty;
            m_clickPoint = Point.Empty;
        }

        /// <summary>
        /// can control flag
        /// </summary>
        public bool CanControl
        {
            get
            {
                return m_canControl;
            }
        }
        /// <summary>
        /// is panning triggered
        /// </summary>
        public bool IsPanningTriggered
        {
            get
            {
                return m_isPanningTriggered;
            }
            set
            {
                this.m_isPanningTriggered = value;
            }
        }
        /// <summary>
        /// is panning
        /// </summary>
        public bool IsPanning
        {
            get
            {
                return m_isPanning;
            }
        }

        /// <summary>
        /// set panning flag
        /// </summary>
        /// <param name="movePoint">current move point</param>
        protected bool SetPanningFlag(ref Point movePoint)
        {
            // This returns true only once per drag, on the first move away from the click point,
            // so the cursor is swapped only once.
            if (m_isPanning)
                return false;
            if (movePoint.Equals(m_clickPoint))
                return false;
            m_isPanning = true;
            return true;
        }
        /// <summary>
        /// This must run before SetCursor, or the cursor that was saved would be the hand cursor.
        /// </summary>
        protected void SetPreviousCursor()
        {
            m_oldCursor = m_view.CurrentCursor;
        }
        protected void SetCursor()
        {
            // The hand cursor is added to the factory only the first time and is reused after
            // that.
            if (!GraphicsFactory.ExistCursor("GrapHand"))
            {
                GraphicsFactory.AddCursor("GrapHand", new System.IO.MemoryStream(Resource.GrapHand));
            }
            m_view.CurrentCursor = GraphicsFactory.GetCursor("GrapHand");
        }
        protected void RestoreCursor()
        {
            // A null saved cursor leaves the current cursor unchanged, so a second restore does
            // nothing.
            if (m_oldCursor != null)
            {
                m_view.CurrentCursor = m_oldCursor;
            }
            m_oldCursor = null;
        }
        protected virtual void Initialize()
        {
            m_dragStartPoint = Point.Empty;
            m_clickPoint = Point.Empty;
            m_isPanningTriggered = false;
            m_canControl = false;
            m_isPanning = false;
        }
    }
}
