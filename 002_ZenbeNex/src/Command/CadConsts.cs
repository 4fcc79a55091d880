namespace ZenbeNex.Command
{
	/// <summary>
	/// 绘制次序类型
	/// </summary>
	public enum DisplayOrderCatg
	{
		/// <summary>
		/// Moves the figure to the very top of the drawing order.
		/// </summary>
		BringToMostFront,
		SendToMostBack,
		/// <summary>
		/// Moves the figure up one step in the drawing order.
		/// </summary>
		BringToFront,
		SendToBack
	}

	/// <summary>
	/// 表格单元格插入位置
	/// </summary>
	public enum CellInsertPosition
	{
		Left,
		Right,
		Upper,
		Below
	}

}
