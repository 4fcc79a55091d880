namespace ZenbeNex.View
{
    using ZenbeNex.Kernel;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Owns the off-screen image that holds the drawn figures and the context that allocates the
    /// per-frame screen buffer. Subclasses compose frames in Render.
    /// </summary>
    public class BufferGraphics : IDisposable
    {
        protected Bitmap m_offScreenBackground;                    // Container for the off-screen image
        protected BufferedGraphicsContext m_bufferContext;          // Graphics object for the off-screen image
        protected Graphics m_imageGraphics;
        protected Control m_control;                              // Handles for the control and parent form
        protected LockBitmap m_lockBitmap;
        public event EventHandler Disposed;
        protected SmoothingMode m_graphicsQuality = SmoothingMode.HighSpeed;
        private bool m_isDisposed;

        /// <summary> Create graphic buffers  </summary> 
        /// <exception cref="System.ObjectDisposedException">A Graphics object cannot be created from an Image that has an indexed pixel format.</exception>
        /// <exception cref="System.InvalidOperationException">this object does not have valid dimensions. Parameter name: graphics</exception>
        /// <exception cref="System.ArgumentException">Height and width must be greater than zero.</exception>
        public BufferGraphics(Control control)
        {
            m_control = control;
            m_bufferContext = new BufferedGraphicsContext();
            CreateGraphicsBuffers();
        }

        /// <summary>Destructor</summary>
        ~BufferGraphics()
        {
            Dispose(false);
        }

        /// <summary>
        /// Create the graphics buffers used for double buffering
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">A Graphics object cannot be created from an Image that has an indexed pixel format.</exception>
        /// <exception cref="System.InvalidOperationException">this object does not have valid dimensions. Parameter name: graphics</exception>
        /// <exception cref="System.ArgumentException">Height and width must be greater than zero.</exception>
        public bool CreateGraphicsBuffers()
        {
            // An empty or zero-sized client area returns false and leaves any existing bitmap as
            // it is. Before the first non-empty size, m_offScreenBackground is still null.
            if (m_control.ClientRectangle.IsEmpty)
                return false;

            if (m_control.ClientRectangle.Width == 0 || m_control.ClientRectangle.Height == 0)
                return false;

            // The bitmap is rebuilt only when its size differs from the client size. Calls at the
            // same size keep the drawn image.
            if (m_offScreenBackground == null ||
                m_offScreenBackground.Width != m_control.ClientSize.Width ||
                m_offScreenBackground.Height != m_control.ClientSize.Height)
            {
                // m_imageGraphics is created once and serves as the device reference for the new
                // bitmap's resolution.
                if (m_imageGraphics == null)
                    m_imageGraphics = m_control.CreateGraphics();

                if (m_offScreenBackground != null)
                {
                    m_offScreenBackground.Dispose();
                    m_offScreenBackground = null;
                }

                //---------------------------------------------------------
                // for anti alias on screen 
                //---------------------------------------------------------
                m_offScreenBackground = new Bitmap(m_control.ClientSize.Width, m_control.ClientSize.Height, m_imageGraphics);

                // The buffer limit uses the control's outer size plus 10 pixels, so a buffer
                // allocated for the client rectangle stays within it.
                if (m_bufferContext == null)
                    m_bufferContext = new BufferedGraphicsContext();

                // This is the size of the primary graphics surface from where
                // the bitmap is to be taken.  Normally, the size of the
                // surface for the control.
                m_bufferContext.MaximumBuffer = new Size(m_control.Width + 10, m_control.Height + 10);
            }
            return true;
        }

        public virtual void Render(bool canDrawAll, bool canCalcVisibleFigure)
        {
        }

        public Graphics ImageGraphics
        {
            get { return this.m_imageGraphics; }
        }

        public Bitmap OffScreenBitmap
        {
            get { return m_offScreenBackground; }
        }

        public SmoothingMode GraphicsQuality
        {
            get { return m_graphicsQuality; }
            set { m_graphicsQuality = value; }
        }

        /// <summary>
        /// Dispose memory
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            // Managed resources are released only when called with disposing true. The finalizer
            // path only marks the object disposed.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (m_imageGraphics != null)
                        m_imageGraphics.Dispose();

                    if (m_bufferContext != null)
                        m_bufferContext.Dispose();

                    if (m_offScreenBackground != null)
                        m_offScreenBackground.Dispose();

                    m_imageGraphics = null;
                    m_bufferContext = null;
                    m_offScreenBackground = null;
                }
            }
            m_isDisposed = true;
            if (Disposed != null) Disposed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Checks that every pixel from sx to ex and sy to ey, bounds included and clamped to the
        /// bitmap, has the given colour. Returns false when m_lockBitmap is null.
        /// </summary>
        public bool IsSamePixelColor(Color color, int sx, int ex, int sy, int ey)
        {
            if (this.m_lockBitmap == null) return false;

            // LockBits reads the bitmap's size, so it comes before the bounds are clamped to it.
            m_lockBitmap.LockBits();

            int startX = (sx < 0) ? 0 : sx;
            int endX = (ex >= m_lockBitmap.Width) ? m_lockBitmap.Width - 1 : ex;
            int startY = (sy < 0) ? 0 : sy;
            int endY = (ey >= m_lockBitmap.Height) ? m_lockBitmap.Height - 1 : ey;

            for (int x = startX; x <= endX; ++x)
            {
                for (int y = startY; y <= endY; ++y)
                {
                    Color pixelColor = m_lockBitmap.GetPixel(x, y);
                    // Only red, green and blue are compared. Alpha is ignored.
                    if (color.R != pixelColor.R || color.G != pixelColor.G ||
                        (color.B != pixelColor.B))
                    {
                        // Bits are unlocked on both exits so the bitmap is not left locked.
                        m_lockBitmap.UnlockBits();
                        return false;
                    }
                }
            }
            m_lockBitmap.UnlockBits();
            return true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		public bool IsDisposed
        {
            get
            {
                return m_isDisposed;
            }
            set
            {
                m_isDisposed = value;
            }
        }
        #endregion
    }
}
