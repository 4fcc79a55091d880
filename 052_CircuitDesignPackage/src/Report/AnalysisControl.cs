/*
 * Provides report support data: a set of localized design-rule-check captions and a container for
 * one schematic connection paired with its entity. Each caption is fetched from the menu localizer
 * by a message key when DrcList's static fields are initialized. The text therefore reflects the
 * localizer state at that moment, and a later language change is not picked up unless a field is
 * reassigned. ModelData bundles a connector, its entity pack, revision and type numbers, a
 * quantity, a list of entity ids and a map from an id string to several connectors.
 */
using System;
using System.Collections.Generic;


using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Database.Model; (no file declares this namespace)
// using Lemonade.CadSytemInterface; (no file declares this namespace)

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Model;
using System.Windows.Forms;
using GuiLabs.Undo;
using CadDataTypes;
// using Lemonade.SerializeMadeEasy; (no file declares this namespace)
using CircuitDesignPackage.Graphics;
using Localization;
using LocalizationPackage;
using CircuitDesignPackage.Utility;

namespace CircuitDesignPackage.Report {
	/// <summary>
	/// All members are public static string fields, so callers read the captions through the type
	/// name; an instance created with the constructor carries no state.
	/// </summary>
	public class DrcList {
		public DrcList() { }

		/// <summary>
		/// The first group holds connection and library-setup messages, keys 1001 to 1007. Static
		/// initializers run in field order, and each lookup runs once per process unless a field is
		/// reassigned.
		/// </summary>
		public static string UnConnPlug = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1001_UnconnectedPlug);
		public static string UnConnSplice = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1002_UnconnectedSplice);
		public static string UnConnWire = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1003_UnconnectedWire);
		public static string NotSetUpNumberInLibrary = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1004_NotSetUpNumberInLibrary);
		public static string UseObsoleteOpt = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1005_UseObsoleteOpt);
		public static string InCompatibleConn = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1006_InCompatibleConn);
		public static string NotExistLibrary = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1007_NotExistLibrary);

		/// <summary>
		/// Messages for harness-comparison, inline-wire and splice-wire checks, keys 1008 to 1016.
		/// </summary>
		public static string ConnWireHarnessCompare = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1008_ConnWireHarnessCompare);
		public static string ConnWireHarnessSetUp = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1009_ConnWireHarnessSetUp);
		public static string InlineWireColorCsa = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1010_InlineWire_ColorCsa);
		public static string InlineWireMaterial = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1011_InlineWire_Material);
		public static string InlinePinToPin = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1012_InlineWire_Pin2Pin);
		public static string SpliceWireDiffHarness = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1013_SpliceWire_DiffHarness);
		public static string SpliceWireDiffColor = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1014_SpliceWire_DiffColor);
		public static string SpliceWireOptionRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1015_SpliceWire_OptionRange);
		public static string SpliceWireSquareRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1016_SpliceWire_SquareRange);

		/// <summary>
		/// Keys in this group mix the 10xx and 11xx ranges, so field order does not follow key
		/// number order.
		/// </summary>
		public static string DupNames = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1101_DuplicateName);
		public static string DuplicateElectricDevPinName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1019_DuplicateElecDev_PinName);
		public static string DuplicateElectricDevLocation = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1020_DuplicateElecDev_Location);
		public static string ElectricDevPinMapping = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1021_ElecDev_PinMapping);
		public static string ElectricDevPinToWireNetConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1107_ElecDevPinToWire_Net);
		public static string ElectricDevPinToPowerGroundConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1108_ElecDevPinToPower_Ground);
		public static string ElectricDevToLibraryConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1022_ElecDev_Library);
		public static string DuplicateNetName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1109_DuplicateNet_Name);
		public static string NetToDrivingSourceConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1102_Net_DrivingSource);
		public static string NetToPinConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1103_Net_Pin);
		public static string NetUnconnected = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1104_Net_UnConnected);
		public static string NetDifferentThickness = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.QC_1106_Net_DifferentThickness);
	}

	/// <summary>
	/// Schm and Enty have no default and stay null until set, so readers must check them before
	/// use.
	/// </summary>
	public class ModelData {
		public SchmConn Schm { get; set; }
		public EntityPack Enty { get; set; }
		public int RevisionNumber { get; set; }
		public int Type { get; set; }
		public int Qty { get; set; }
		public List<string> EntyIds { get; set; }
		public Dictionary<string, List<SchmConn>> SchmIdMap { get; set; }

		/// <summary>
		/// Both collections start empty so callers can add to them directly, and Qty starts at 1 so
		/// a new entry counts once; RevisionNumber and Type start at 0.
		/// </summary>
		public ModelData() {
			SchmIdMap = new Dictionary<string, List<SchmConn>>();
			EntyIds = new List<string>();
			Qty = 1;
		}
	}
}
