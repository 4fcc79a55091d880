using ZenbeNex.Kernel;

namespace ZenbeNex.View
{
    /// <summary>
    /// 视图刷新状态
    /// </summary>
    public enum RenderingHint
    {
        /// <summary>
        /// Values come in pairs of an in-progress state and a matching complete state, so redraws
        /// can tell an ongoing zoom, pan or resize from a finished one.
        /// </summary>
        None,           // 已刷新状态
        Zoomming,       // 正在缩放状态
        ZoomComplete,   // 缩放已完成状态
        Panning,        // 正在漫游状态
        MouseMoving,    // 鼠标移动引起的刷新状态
        PanningComplete, // 漫游已完成状态
        Sizing,    // 大小改变状态
        SizingComplete // 大小改变已完成状态
    }
}

namespace ZenbeNex
{
    /// <summary>
    /// 十字样式
    /// </summary>
    public enum CrossHairStyle
    {
        /// <summary>
        /// Cursor cross-hair styles; None hides the cross-hair.
        /// </summary>
        AutoCAD,
        EntireCross,
        None,
        // Named by the WiringSystem forms' designers; the cad control only tells None apart
        // from the others, and no file gives these values a meaning of their own.
        LargeCross,
        Pickbox,
        Full,
        BothLimited,
        // Named by the design program's settings (SettingController toggles Round on and off) and
        // by the symbol editor's canvas (Gizmo); like the ones above they only differ from None.
        Round,
        Gizmo,
    }

    /// <summary>
    /// 富线段类型
    /// </summary>
    public enum RichSegmentType
    {
        One,
        Two,
        Three,
        // Used by the WiringSystem segment actions; GetOffsets gives every type but One the
        // symmetric pair of offset lines. No file stores these as numbers.
        Double,
        Protection,
        TypeA,
    }

	/// <summary>
	/// Implemented by figures that can give their outline as a polygon.
	/// </summary>
	public interface IPolygonBoundary
	{
		BoxPolygon BoundaryPolygon { get; }
	}
}
