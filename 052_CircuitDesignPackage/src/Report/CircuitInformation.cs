/*
 * Holds plain data used when reports draw or list connectors: a connector symbol snapshot
 * combining entity, library and figure data, a bounding-box record, and a connector label paired
 * with an id for grid display. None of the types computes anything; values are copied in by
 * constructors or setters.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
// using Lemonade.SerializeMadeEasy; (no file declares this namespace)

using Lemonade;

// using Lemonade.CadBase; (no file declares this namespace)
// using Lemonade.Database.Model; (no file declares this namespace)
// using Lemonade.VhdlBase; (no file declares this namespace)
using ZenbeNex;

using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

// using CadDataTypes; (no file declares this namespace)
// using CircuitDesignPackage.Display.DisplayStyle; (no file declares this namespace)
using NetDataPkg.NewLibData;

namespace CircuitDesignPackage.Report {
	public class SymbolDrawingConnInfo {
		public string FigureId { get; set; }
		public string EntityId { get; set; }
		public string ConnectorName { get; set; }
		public string PartNumber { get; set; }
		public string Series { get; set; }
		public string CustomerNumber { get; set; }
		public string Manufacturer { get; set; }
		public string Type { get; set; }
		public string SubType { get; set; }
		public CompoundFigure PlugSymbolFigure { get; set; }
		public Dictionary<string, List<IFigure>> WireMap { get; set; }
		public Dictionary<string, List<IFigure>> OverFlowWireMap { get; set; }
		public Dictionary<string, Pair<IFigure, IFigure>> CavInfoMap { get; set; }
		public bool ExistSymbol { get; set; }

		public SymbolDrawingConnInfo() { }

		/// <summary>
		/// Dereferences psf, ep and lb, so none may be null. The three maps are stored as
		/// references, so later changes the caller makes through its own dictionaries show up here
		/// too.
		/// </summary>
		public SymbolDrawingConnInfo(EntityPack ep, NetDataPkg.NewLibData.Connector lb, Dictionary<string, List<IFigure>> wireMap, Dictionary<string, List<IFigure>> overFlowWireMap, Dictionary<string, Pair<IFigure, IFigure>> cavInfo, CompoundFigure psf, bool existSymbol) {
			FigureId = psf.UniqueName;
			EntityId = ep.Id;
			ConnectorName = ep.Name;

			PartNumber = lb.PartNumber;
			Series = lb.Series;
			CustomerNumber = lb.CustomerNumber;
			Manufacturer = lb.Manufacturer;
			Type = lb.Type;
			SubType = lb.SubType;

			WireMap = wireMap;
			OverFlowWireMap = overFlowWireMap;
			PlugSymbolFigure = psf;

			CavInfoMap = cavInfo;
			ExistSymbol = existSymbol;
		}
	}

	/// <summary>
	/// Width and Height are independent properties, not computed from Left, Right, Top and Bottom,
	/// so callers must keep them consistent; every value starts at 0.
	/// </summary>
	public class Location {
		public double Left { get; set; }
		public double Right { get; set; }
		public double Top { get; set; }
		public double Bottom { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }

		public Location() {
			Left = 0;
			Right = 0;
			Top = 0;
			Bottom = 0;
			Width = 0;
			Height = 0;
		}
	}
	/// <summary>
	/// Both constructors set Connector from loc and Id from uniqName.
	/// </summary>
	public class PlugInfoInGrid {
		public string Connector { get; set; }
		public string Id { get; set; }

		public PlugInfoInGrid(string loc, string uniqName) {
			Connector = loc;
			Id = uniqName;
		}

		public PlugInfoInGrid(string loc, Color color, string uniqName) {
			Connector = loc;
			Id = uniqName;
		}
	}
}
