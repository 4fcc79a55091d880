// Written from its caller because no file of the tree held it: the circuit-check sheet of
// ValidationReportSpreadForm (053 Gui/FBD_UI/ValidationReportSpreadForm.SymbolCircuitAndJigSheets.cs) makes one row per wire
// end (connector, wire name, pin number, colour), sorts the rows by connector and pin, and writes the
// four values into the sheet.
namespace WiringSystem.Presentor.Gui.FBD_UI
{
    /// <summary>One wire end of the circuit-check sheet.</summary>
    public class sortByConnName
    {
        public string location { get; set; }
        public string WireName { get; set; }
        public int PinNumber { get; set; }
        public string Color { get; set; }
    }
}
