namespace ZenbeNex.Controller
{
	/// <summary>
	/// 槽点类型
	/// </summary>
	public enum HitGripCategory
	{
		/// <summary>
		/// Zero means no grip was hit.
		/// </summary>
		None = 0,
		Size,
		SizeToplLeft,
		SizeTopRight,
		SizeBottomLeft,
		SizeBottomRight,
		SizeLeft,
		SizeRight,
		SizeTop,
		SizeBottom,
		Center,
		Rotate,
		// "No grip hit" under the names the grip tools of the presentor use.
		NoHit = None,
		NONE = None,
	}

	/// <summary>
	/// 圆控制点enum
	/// </summary>
	public enum CircleControlCategory
	{
        /// <summary>
        /// Numbering starts at 1, so zero is not a valid control point.
        /// </summary>
        CenterRight = 1,
        Center = 2,
	}

	/// <summary>
	/// 椭圆控制点enum
	/// </summary>
	public enum EllipseControlCategory
	{
		/// <summary>
		/// -1 means no control point is hit; the real points start at 1.
		/// </summary>
		None = -1,
		MajorLeft = 1,
		MajorRight,
		MinorTop,
		MinorBottom,
        Rotate,
		Center,
	}

	/// <summary>
	/// 段控制点enum
	/// </summary>
    public enum SegmentControlCategory
    {
        /// <summary>
        /// Numbering starts at 1, so zero is not a valid control point.
        /// </summary>
        StartPoint = 1,
        EndPoint = 2,
        CenterPoint = 3,
    }
    public enum ArcControlCategory
    {
        /// <summary>
        /// Numbering starts at 1, so zero is not a valid control point.
        /// </summary>
        StartPoint = 1,
        MiddlePoint = 2,
        EndPoint = 3,
    }
    public enum TextControlCategory
    {
        /// <summary>
        /// Numbering starts at 1, so zero is not a valid control point.
        /// </summary>
        PivotMove = 1,
        Rotate = 2,
        AlignBoxBasePoint = 3,
        AlignBoxRightTopPoint = 4,
    }

	/// <summary>
	/// 矩形控制点enum
	/// </summary>
	public enum RectControlCategory
	{
		/// <summary>
		/// -1 means no control point is hit; the corners start at 1 and run clockwise from the top
		/// left.
		/// </summary>
		None = -1,
		TopLeft = 1,
		TopRight,
		BottomRight,
		BottomLeft,
        Rotate
	}

	/// <summary>
	/// 矩形绘制状态
	/// </summary>
	public enum RectDrawType
	{
		Fill,
		Image,
        None
	}

	/// <summary>
	/// 圆绘制类型
	/// </summary>
	public enum CircleDrawType
	{
		Fill,
        None
	}

	/// <summary>
	/// 返回下一个点类型
	/// </summary>
	public enum NextPointType
	{
		InterpolatePoint,
		ControlPoint,
		None
	}

		/// <summary>
	/// 多段线绘制类型
	/// </summary>
	public enum PolylineDrawType
	{
        Fill,
        None
	}
    /// <summary>
    /// 绘制类型(控制点图形图元)
    /// </summary>
    public enum DrawType
    {
        Fill,
        None
    }
    public enum ArcCreationType
    {
        /// <summary>
        /// Names the order in which the arc's three points are entered.
        /// </summary>
        StartEndMiddle,
        StartMiddleEnd
    }
}
