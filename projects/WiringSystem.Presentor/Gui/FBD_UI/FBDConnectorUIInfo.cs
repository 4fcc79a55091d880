// Written from its callers because no file of the tree held it: what the formboard (FBD) connector
// dialogs hand to the connector creation and modification actions (ConnectorCreation,
// ConnectorModification, AddFBDConnectorTool, UltrasonicConnectorTool, ConvertHelper's drawing
// import). Like CurrentConnInfo, which ConnectorModification compares it with, every member starts
// non-null and every check false.
using System.Collections.Generic;
using System.Drawing;
using Lemonade;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    /// <summary>The connector a user places on the formboard and the marks drawn with it.</summary>
    public class FBDConnectorUIInfo
    {
        public FBDConnectorUIInfo()
        {
            ConnDBInfo = new ConnectorHousing();
            LocationName = string.Empty;
            SeriesName = string.Empty;
            Option = string.Empty;
            OptionColor = Color.Black;
            SubMaterialInfos = new List<LibFBDConnSubmaterialGird>();
            LRUpDownImageidList = new Pair<string, string>();
            ConnectorHoldDirection = string.Empty;
        }

        /// <summary>The library connector housing (symbol, internal and manufacturer number, size).</summary>
        public ConnectorHousing ConnDBInfo { get; set; }

        public string LocationName { get; set; }
        public string SeriesName { get; set; }
        public string Option { get; set; }
        public Color OptionColor { get; set; }

        /// <summary>Sub materials listed beside the connector, in drawing order.</summary>
        public List<LibFBDConnSubmaterialGird> SubMaterialInfos { get; set; }

        /// <summary>Image resource id (FirstItem) and molding direction (SecondItem).</summary>
        public Pair<string, string> LRUpDownImageidList { get; set; }

        public bool WithdrawDirectionCheck { get; set; }
        public bool TapTerminalCheck { get; set; }
        public bool FaultyAssemblyPreventionCheck { get; set; }
        public bool EndJigCheck { get; set; }
        public string ConnectorHoldDirection { get; set; }
    }

    /// <summary>
    /// One sub material of a formboard connector, as the sub-material grid of the connector dialog
    /// lists it (FBDHelper.CreateConnectorSubMatTextFigure writes "[TYPE : manufacturer number]",
    /// the option in the given colour).
    /// </summary>
    public class LibFBDConnSubmaterialGird
    {
        public LibFBDConnSubmaterialGird()
        {
            Type = string.Empty;
            InternalNumber = string.Empty;
            ManufacturerNumber = string.Empty;
            Option = string.Empty;
            Color = Color.Black;
        }

        public string Type { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string Option { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>The grommet a user places on a node of the formboard (FBDGrommetCreation).</summary>
    public class GrommetInfo
    {
        public GrommetInfo()
        {
            ManufacturerNumber = string.Empty;
            HoldDirection = string.Empty;
        }

        public string ManufacturerNumber { get; set; }
        public string HoldDirection { get; set; }
        /// <summary>Whether the grommet is oiled (an oil mark is drawn with it).</summary>
        public bool OilCheck { get; set; }
    }

    /// <summary>The ring (donut) mark AddFBDDonutTool draws: both diameters and the fill colour.</summary>
    public class DonutInfo
    {
        public double InSideDiameter { get; set; }
        public double OutSideDiameter { get; set; }
        public Color Color { get; set; }
    }
}
