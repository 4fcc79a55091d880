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
   /// Grid row linking a connector's ID, internal number and manufacturer number to a symbol, all
   /// as settable strings.
   /// </summary>
   public class SymbolConnectorGrid
	{
		public string ID { get; set; }
		public string InternalNumber { get; set; }
		public string ManufacturerNumber { get; set; }
		public string Symbol { get; set; }

		/// <summary>
		/// Parameters map positionally to ID, InternalNumber, ManufacturerNumber and Symbol.
		/// Because all are strings, a swapped pair compiles without error, and values are stored
		/// unchecked.
		/// </summary>
		public SymbolConnectorGrid(string sID, string sInternalNumber, string sManufacturerNumber, string sSymbol)
		{
			ID = sID;
			InternalNumber = sInternalNumber;
			ManufacturerNumber = sManufacturerNumber;
			Symbol = sSymbol;
		}
	}
}
