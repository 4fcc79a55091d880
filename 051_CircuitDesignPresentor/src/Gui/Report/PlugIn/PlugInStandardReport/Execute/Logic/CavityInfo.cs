/*
 * Holds a cavity number, its original fit box and a move vector that starts as zero rather than
 * null.
 */
namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
	using ZenbeNex.Kernel;
	using Lemonade.Mathmatics;

	/// <summary>
	/// 캐비티 정보 정의 클라스.
	/// </summary>
	public class CavityInfo
	{
		public string CavityNo { get; set; }
		public IRectangle2D OriginFitBox { get; set; }
		public Vector2D MoveVec { get; set; }

		public CavityInfo()
		{
			this.MoveVec = new Vector2D(0, 0);
		}
	}
}
