#region 命名空间引入
using Lemonade.Mathmatics;
#endregion

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 线段的定义<c>P+t*D</c>,<c>t==0-approx;oo</c>.
    /// D在任意长度方向,D一定不为零.
    /// </summary>
    public class Ray2D : IRay2D
    {
        /// <summary>
        /// 初始化<see cref="Ray2D"/>类
        /// </summary>
        public Ray2D()
        {
            // The default ray has a zero direction. It must be assigned before use.
            this.Origin = new Vector2D(0, 0);
            this.Direction = new Vector2D(0, 0);
        }
        /// <summary>
        /// 通过传入一个线段来创建<see cref="Ray2D"/>类的新实例.
        /// </summary>
        /// <param name="ls">基于这个线段创建新的实例.</param>
        public Ray2D(ILineSegment ls)
            : this(ls.X1, ls.Y1, ls.X2, ls.Y2)
        {
        }
        /// <summary>
        /// 通过传入已经存在的2维坐标的传入来创建<see cref="Ray2D"/>类的新实例.
        /// </summary>
        /// <param name="s">基于这个坐标创建新的实例.</param>
        /// <param name="e">基于这个坐标创建新的实例</param>
        public Ray2D(PointD s, PointD e)
            : this(s.X, s.Y, e.X, e.Y)
        {
        }
        /// <summary>
        /// 通过传入的坐标值来创建<see cref="Ray2D"/>类的新实例.
        /// </summary>
        /// <param name="x1">x值起点</param>
        /// <param name="y1">y值起点.</param>
        /// <param name="x2">x值终点.</param>
        /// <param name="y2">y值终点.</param>
        public Ray2D(double x1, double y1, double x2, double y2)
        {
            this.Origin = new Vector2D(x1, y1);
            // The direction runs from start to end and is then normalised, so the end point only
            // sets the heading. Equal points give a zero vector.
            this.Direction = new Vector2D(x2 - x1, y2 - y1);
            Direction.ToNormalize();
        }
        /// <summary>
        /// 通过传入的坐标值和一个方向来创建<see cref="Ray2D"/>类的新实例.
        /// </summary>
        /// <param name="x1">x值起点.</param>
        /// <param name="y1">y值起点</param>
        /// <param name="x2">x值终点.</param>
        /// <param name="y2">y值终点.</param>
        /// <param name="dir">基于的方向.</param>
        public Ray2D(double x1, double y1, double x2, double y2, Vector2D dir)
        {
            // The last two coordinates are ignored. Only dir sets the heading.
            this.Origin = new Vector2D(x1, y1);
            this.Direction = dir;
            // This normalises the caller's vector through the property. Whether the caller's
            // object changes depends on Vector2D.
            Direction.ToNormalize();
        }
        private Vector2D origin;
        private Vector2D direction;
        /// <summary>
        /// 获取和设置数据类型起点.
        /// </summary>
        public Vector2D Origin
        {
            get => origin;
            set => origin = value;
        }
        /// <summary>
        /// 获取和设置数据类型的方向.
        /// </summary>
        public Vector2D Direction
        {
            get => direction;
            set => direction = value;
        }
    }
}
