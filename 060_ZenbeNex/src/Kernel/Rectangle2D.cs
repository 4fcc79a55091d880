/*
 * Axis-aligned rectangle stored as its lower-left corner (X, Y) plus width and height, with Top =
 * Y + Height, so y grows upward. Half sizes and the centre are cached in fields. The Width and
 * Height setters, Scale and Move refresh them, while the X, Y, CenterX and CenterY setters change
 * only their own field. The containment tests exclude the boundary, but Intersect counts shared
 * edges as overlap.
 */
using System;
using System.Linq;

using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 平面直角矩形
    /// </summary>
    public class Rectangle2D : IRectangle2D, IMovable
    {
        #region 成员变量
        private double m_x ;
        private double m_y ;
        private double m_width ;
        private double m_height ;
        private double m_halfWidth ;
        private double m_halfHeight ;
        private double m_cx ; //中心坐标X
        private double m_cy ; //中心坐标Y
        #endregion

        #region 构造函数
        public Rectangle2D(double lx, double by, double w, double h)
        {
            m_x = lx;
            m_y = by;
            m_width = w;
            m_height = h;
            this.TagIndex = 0;

            // A width or height below GeomDefine.MinDimension is raised to MinDimension minus
            // Epsilon. With a positive Epsilon that stays just under MinDimension, so IsEmpty
            // still reports true.
            if (m_width < GeomDefine.MinDimension)
            {
                m_width = GeomDefine.MinDimension;
                m_width -= GeomDefine.Epsilon;
            }
            if (m_height < GeomDefine.MinDimension)
            {
                m_height = GeomDefine.MinDimension;
                m_height -= GeomDefine.Epsilon;
            }

            // Half sizes and the centre use the w and h passed in, not the clamped fields; for
            // example, lx = 1 and w = 4 give half width 2 and centre x 3.
            m_halfWidth = w * 0.5;
            m_halfHeight = h * 0.5;
            m_cx = m_x + m_halfWidth;
            m_cy = m_y + m_halfHeight;
        }

        /// <summary>
        /// Chains to the value constructor, so size clamping applies and TagIndex becomes 0 rather
        /// than rect.TagIndex.
        /// </summary>
        public Rectangle2D(IRectangle2D rect)
            : this(rect.Left, rect.Bottom, rect.Width, rect.Height)
        {
        }

        /// <summary>
        /// MinX and MinY become the lower-left corner, and RangeX and RangeY become the size.
        /// </summary>
        public Rectangle2D(IMinMaxBox box)
            : this(box.MinX, box.MinY, box.RangeX, box.RangeY)
        {
        }

        public Rectangle2D()
        {
        }
        #endregion

        #region 成员函数
        /// <summary>
        /// 等比例缩放
        /// </summary>
        /// <param name="ratio">比例</param>
        public void Scale(double ratio)
        {
            // The centre comes from the corner plus the half width, not from the cached m_cx, and
            // stays fixed while the size changes. For example, X = 0, Width = 10 and ratio 2 give
            // centre 5, Width 20 and X = -5.
            double cx = m_x + m_halfWidth;
            double cy = m_y + m_halfHeight;

            m_width *= ratio;
            m_height *= ratio;
           
            m_halfWidth = m_width * 0.5;
            m_halfHeight = m_height * 0.5;

            m_x = cx - m_halfWidth;
            m_y = cy - m_halfHeight;

            m_cx = m_x + m_halfWidth;
            m_cy = m_y + m_halfHeight;
        }
      
        /// <summary>
        /// 判断点是否在矩形内
        /// </summary>
        /// <param name="x">点对应的x坐标</param>
        /// <param name="y">点对应的y坐标</param>
        public bool Contains(double x, double y)
        {
            double lx = this.X;
            double by = this.Y;

            double rx = this.Right;
            double ty = this.Top;

            // Strict comparisons put points on an edge outside; for example, with X = 0 and Width
            // = 10, both x = 0 and x = 10 fail.
            if (x > lx && x < rx     
             && y > by && y < ty)
                return true;

            return false;
        }

        /// <summary>
        /// 包含2维点
        /// </summary>
        /// <param name="point">二维点</param>
        /// <returns>
        /// 如果点在矩形内,返回true,否则返回放回false
        /// </returns> 
        public bool Contains(IPoint point)
        {
            return this.Contains(point.X, point.Y);
        }

        /// <summary>
        /// 判断矩形是否包含另一矩形
        /// </summary>
        /// <param name="rect">矩形</param>
        public bool Contains(IRectangle2D rect)
        {
            // Also strict on all four sides, so a rectangle that shares an edge with this one, or
            // equals it, is not contained.
            if (rect.Left > Left && rect.Right < Right && rect.Top < Top && rect.Bottom > Bottom)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断矩形是否相交
        /// </summary>
        /// <param name="rect">矩形</param>
        public bool Intersect(IRectangle2D rect)
        {
            // Only a gap on some axis returns false; rectangles that merely touch, such as Left =
            // 10 and rect.Right = 10, count as intersecting.
            if ((Left > rect.Right || Bottom > rect.Top)
                || (rect.Left > Right || rect.Bottom > Top))
                return false;
            else
                return true;
        }

        /// <summary>
        /// 将矩形按延迟向量移动
        /// </summary>
        /// <param name="delta">移动向量</param>
        public void Move(Vector2D delta)
        {
            m_x += delta.X;
            m_y += delta.Y;
            m_cx += delta.X;
            m_cy += delta.Y;
        }
        #endregion

        #region 属性
        public double X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        public double Left
        {
            get { return m_x; }
        }

        public double Right
        {
            get { return m_x + m_width; }
        }

        public double Top
        {
            get { return m_y + m_height; }
        }

        public double Bottom
        {
            get { return m_y; }
        }

        public double Width
        {
            get { return m_width; }
            set
            {
                m_width = value;
                m_halfWidth = m_width * 0.5;
                m_cx = m_x + m_halfWidth;

            }
        }

        public double Height
        {
            get { return m_height; }
            set
            {
                m_height = value;
                m_halfHeight = m_height * 0.5;
                m_cy = m_y + m_halfHeight;
            }
        }

        public double HalfWidth
        {
            get { return m_halfWidth; }
        }

        public double HalfHeight
        {
            get { return m_halfHeight; }
        }

        /// <summary>
        /// The setter moves only the cached centre; Left, Right and the containment tests still use
        /// X and Width.
        /// </summary>
        public double CenterX 
        {
            get { return m_cx; }
            set { m_cx = value; } 
        }

        public double CenterY
        {
            get { return m_cy; }
            set { m_cy = value; }
        }

        public int TagIndex { get; set; }

        public bool IsEmpty
        {
            get
            {
                // Tests the stored sizes only, so a rectangle from the parameterless constructor
                // is empty whenever MinDimension is positive.
                if (m_width < GeomDefine.MinDimension ||
                    m_height < GeomDefine.MinDimension)
                    return true;
                else
                    return false;
            }
        }
        #endregion

        #region IRectangle2D 成员

        /// <summary>
        /// Copies corner, size, centre and tag with no MinDimension clamping. X and Y are set
        /// before Width and Height so that those setters build their centres from the new corner.
        /// </summary>
        public void Set(IRectangle2D rect)
        {
            this.X = rect.Left;
            this.Y = rect.Bottom;
            this.Width = rect.Width;
            this.Height = rect.Height;
            // The X and Y setters leave the cached centre as it was, so the centre
            // is copied from the source as well.
            this.CenterX = rect.CenterX;
            this.CenterY = rect.CenterY;

            this.TagIndex = rect.TagIndex;
        }

        #endregion
    }
}
