namespace ZenbeNex
{
	/// <summary>
	/// 表格类型枚举
	/// 类型则表示：表建立在行还是列上
	/// </summary>
	public enum TableCatg
	{
		/// <summary>
		/// The table is built along rows.
		/// </summary>
		Row,
		/// <summary>
		/// The table is built along columns.
		/// </summary>
		Col
	}
}
