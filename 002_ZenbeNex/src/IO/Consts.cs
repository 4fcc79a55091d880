namespace ZenbeNex.IO
{
	/// <summary>
	/// 横向对齐类型
	/// </summary>
	internal enum HoriAlign
	{
		/// <summary>
		/// Horizontal alignment used by the IO conversion code.
		/// </summary>
		Left,
		Center,
		Right,
	}

	/// <summary>
	/// 纵向对齐类型
	/// </summary>
	internal enum VertAlign
	{
		/// <summary>
		/// Vertical alignment used by the IO conversion code.
		/// </summary>
		Top,
		Middle,
		Bottom,
	}
    internal enum HatchType
    {
        Boundary,      // 边框,
        FillPolygon,   // 填充,
        Pattern,       // 一般图像
        WithHoleFillPolygon // 带洞填充
    }
  
}
