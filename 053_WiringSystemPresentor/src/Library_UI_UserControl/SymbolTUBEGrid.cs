// using Lemonade.CadSytemInterface.Command; (no file declares this namespace)
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MongoRepository;
using WiringSystem.Model;
using WiringSystem.Presentor.Helper;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using WiringSystem.Presentor.Command; (no file declares this namespace)
using System.Runtime.CompilerServices;


namespace WiringSystem.Presentor.Library_UI_UserControl
{
  /// <summary>
  /// Grid row holding an ID, description, subtype and symbol, all as settable strings.
  /// </summary>
  public class SymbolTUBEGrid
	{
		public string ID { get; set; }
		public string Description { get; set; }
		public string SubType { get; set; }
		public string Symbol { get; set; }

		/// <summary>
		/// Arguments fill ID, Description, SubType and Symbol in order. All four are strings, so
		/// the compiler cannot catch swapped arguments, and nothing is validated.
		/// </summary>
		public SymbolTUBEGrid(string sID, string sDescription, string sSubType, string sSymbol)
		{
			ID = sID;
			Description = sDescription;
			SubType = sSubType;
			Symbol = sSymbol;
		}
	}
}
