using CommPackage;

namespace CircuitDesignPresentor.Util
{
	/// <summary>
	/// Maps an application id, compared with the Apps enum names, to the name of the authority that
	/// each operation needs.
	/// </summary>
	public static class AuthUtil
	{
		/// <summary>
		/// Symbol design needs the library authority; any other id, including an unknown one, gets
		/// "Edit Project".
		/// </summary>
		public static string GetEditProjectAuth(string appId)
		{
			if (appId == Apps.CableDesign.ToString() || appId == Apps.HarnessDesign.ToString())
				return "Edit Project";
			if (appId == Apps.SymbolDesign.ToString())
				return "Edit Symbol Library";
			return "Edit Project";
		}

		public static string GetEditDrawingAuth(string appId)
		{
			if (appId == Apps.CableDesign.ToString() || appId == Apps.HarnessDesign.ToString())
				return "Edit Drawing";
			if (appId == Apps.SymbolDesign.ToString())
				return "Edit Symbol Library";
			return "Edit Drawing";
		}
		/// <summary>
		/// Symbol design and unknown ids get an empty string.
		/// </summary>
		public static string GetReportAuth(string appId)
		{
			if (appId == Apps.CableDesign.ToString())
				return "Logic Report";
			if (appId == Apps.HarnessDesign.ToString())
				return "MFG Report";
			return "";
		}
	}
}
