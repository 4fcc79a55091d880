namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
	using CircuitDesignPackage.Entity;
	using ZenbeNex;

	/// <summary>
	/// 커넥터 정렬을 위한 클라스.
	/// </summary>
	public class ConnectorSortInfo
	{
		public string LibraryId { get; set; }
		public EntityPack Ent { get; set; }
		public CompoundFigure Figure { get; set; }

		/// <summary>
		/// xml 직렬화를 위한 기본 생성자.
		/// </summary>
		public ConnectorSortInfo()
		{
		}

		/// <summary>
		/// Stores the three values as given, with no null checks, so callers sorting connectors
		/// must handle a missing entity or figure themselves.
		/// </summary>
		public ConnectorSortInfo(string libId, EntityPack ep, CompoundFigure cf)
		{
			this.LibraryId = libId;
			this.Ent = ep;
			this.Figure = cf;
		}
	}
}
