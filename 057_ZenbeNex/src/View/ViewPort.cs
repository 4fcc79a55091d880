/*
 * An X and Y range with a min and max per axis. The constructor throws ArgumentException unless
 * each min is strictly below its max, but the setters assign without checks. RangeX and RangeY are
 * computed on each read, and DebugPrint writes all six values.
 */
using System;
using System.Diagnostics;
using ZenbeNex.Kernel;

namespace ZenbeNex.View
{
    /// <summary>
    /// As a struct it is copied on assignment and by-value passing, so setting MinX on a copy
    /// leaves the original alone. default(ViewPort) skips the constructor and has all bounds 0,
    /// giving ranges of 0.
    /// </summary>
    public struct ViewPort
    {
        double m_minX;
        double m_maxX;
        double m_minY;
        double m_maxY;

        public ViewPort(double minX, double maxX, double minY, double maxY)
        {
            // Equal bounds are rejected too, so minX 5 with maxX 5 throws, and a constructed
            // viewport starts with positive ranges.
            if (minX >= maxX)
            {
                throw new ArgumentException("minX must be < to maxX");
            }
            if (minY >= maxY)
            {
                throw new ArgumentException("minY must be < to maxY");
            }
            m_minX = minX;
            m_maxX = maxX;
            m_minY = minY;
            m_maxY = maxY;
        }

        /// <summary>
        /// Minimum X value
        /// </summary>
        public double MinX
        {
            get
            {
                return m_minX;
            }
            set
            {
                // No check against MaxX: setting MinX to 10 while MaxX is 5 is accepted, and
                // RangeX becomes -5.
                m_minX = value;
            }
        }

        /// <summary>
        /// Maximum X value
        /// </summary>
        public double MaxX
        {
            get
            {
                return m_maxX;
            }
            set
            {
                m_maxX = value;
            }
        }

        /// <summary>
        /// Minimum Y value
        /// </summary>
        public double MinY
        {
            get
            {
                return m_minY;
            }
            set
            {
                m_minY = value;
            }
        }

        /// <summary>
        /// Maximum Y value
        /// </summary>
        public double MaxY
        {
            get
            {
                return m_maxY;
            }
            set
            {
                m_maxY = value;
            }
        }

        /// <summary>
        /// XRange = MaxX - MinX
        /// </summary>
        public double RangeX
        {
            get
            {
                // Read from the current fields each time, so MinX -2 and MaxX 8 give 10. The
                // result is negative if a setter put min above max.
                return m_maxX - m_minX;
            }
        }

        /// <summary>
        /// YRange = MaxY - MinY
        /// </summary>
        public double RangeY
        {
            get
            {
                return m_maxY - m_minY;
            }
        }

        /// <summary>
        /// Debug.WriteLine is marked Conditional("DEBUG"), so these lines run only when the calling
        /// code is built with DEBUG defined.
        /// </summary>
        public void DebugPrint()
        {
            Debug.WriteLine("MinX : " + m_minX);
            Debug.WriteLine("MaxX : " + m_maxX);
            Debug.WriteLine("MinY : " + m_minY);
            Debug.WriteLine("MaxY : " + m_maxY);
            Debug.WriteLine("RangeX : " + RangeX);
            Debug.WriteLine("RangeY : " + RangeY);
        }
    }
}
