/*
 * Stores an axis-aligned box as separate minimum and maximum X and Y values, derives its width and
 * height, and converts it to a rectangle given by the minimum corner and those sizes. The
 * constructor rejects inverted ranges, but the setters do not repeat that check.
 */
#region 命名空间引入
using System;
#endregion

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 含最大值2维坐标最小独立坐标系的存储数据类
    /// </summary>
    public class MinMaxBox : IMinMaxBox
    {
        /// <summary>
        /// 初始化数据类<see cref="MinMaxBox"/>的新实例.
        /// </summary>
        /// <param name="minX">x最小值.</param>
        /// <param name="maxX">x最大值.</param>
        /// <param name="minY">y最小值。</param>
        /// <param name="maxY">Y最大值.</param>
        /// <exception cref="ArgumentException">(xMin 大于 xMax)或(yMin 大于 yMax).</exception>
        public MinMaxBox(double minX, double maxX, double minY, double maxY)
        {
            // Equal bounds pass, so a zero-width or zero-height box is allowed; for example, minX
            // = maxX = 3 gives RangeX 0.
            if(minX > maxX)
            {
                throw new ArgumentException("minX must be < to maxX");
            }
            if(minY > maxY)
            {
                throw new ArgumentException("minY must be < to maxY");
            }

            this.m_minX = minX;
            this.m_maxX = maxX;
            this.m_minY = minY;
            this.m_maxY = maxY;
        }
        /// <summary>
        /// 最小X值.
        /// </summary>
        private double m_minX;
        /// <summary>
        /// 最大X值.
        /// </summary>
        private double m_maxX;
        /// <summary>
        /// 最小Y值.
        /// </summary>
        private double m_minY;
        /// <summary>
        /// 最大Y值.
        /// </summary>
        private double m_maxY;
        /// <summary>
        /// 获取或设置独立坐标系中最小X值.
        /// </summary>
        public double MinX
        {
            get
            {
                return this.m_minX;
            }
            // Setting a bound here bypasses the constructor's ordering check, so setting MinX
            // above MaxX makes RangeX negative.
            set
            {
                this.m_minX = value;
            }
        }
        /// <summary>
        /// 获取或设置独立坐标系中最大X值.
        /// </summary>
        public double MaxX
        {
            get
            {
                return this.m_maxX;
            }
            set
            {
                this.m_maxX = value;
            }
        }
        /// <summary>
        /// 获取或设置独立坐标系中最小Y值.
        /// </summary>
        public double MinY
        {
            get
            {
                return this.m_minY;
            }
            set
            {
                this.m_minY = value;
            }
        }
        /// <summary>
        /// 获取或设置独立坐标系中最大Y值.
        /// </summary>
        public double MaxY
        {
            get
            {
                return this.m_maxY;
            }
            set
            {
                this.m_maxY = value;
            }
        }
        /// <summary>
        /// 获取X轴的范围.
        /// </summary>
        public double RangeX
        {
            get
            {
                // Example: MinX 1 and MaxX 4 give RangeX 3.
                return m_maxX - m_minX;
            }
        }
        /// <summary>
        /// 获取Y轴的范围.
        /// </summary>
        public double RangeY
        {
            get
            {
                return m_maxY - m_minY;
            }
        }
        /// <summary>
        /// 转换成矩形的数据类型.
        /// </summary>
        public IRectangle2D ToRectangle2D
        {
            get
            {
                // A new rectangle is built on every read, from the minimum corner with RangeX as
                // width and RangeY as height. For a box with X 1..4 and Y 2..5, that is corner (1,
                // 2) with size 3 by 3.
                return new Rectangle2D(m_minX, m_minY, m_maxX - m_minX, m_maxY - m_minY);
            }
        }
    }
}
