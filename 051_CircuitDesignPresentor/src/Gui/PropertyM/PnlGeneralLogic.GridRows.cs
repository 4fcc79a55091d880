/*
 * Builds property-grid rows for the panel from the selected entities and their schematic
 * connections, adding each PropertyGridItem to the caller's map under its key. Most rows follow
 * one pattern: the row shows the first entity's value when every selected entity shares it, and
 * otherwise the ZeroString caption. Visibility flags come either from VisibleAttributes entries or
 * from GetFollowTextVisible. Every method reads the first entity, so the entities list must not be
 * empty, and because Dictionary.Add throws on a repeated key, each method can run only once per
 * map. AddGridDevLibrary also refills the cb_eDevLibrary combo box and _cbDevLibraryMap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using DevExpress.XtraEditors;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Database; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

using Localization;
using LocalizationPackage;

using NetDataPkg;
// using Lemonade.CadSytemInterface; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.PropertyM
{
	public partial class PnlGeneralLogic : XtraUserControl, IPropertyPnl
	{
		/// <summary>
		/// Adds a non-visible Library row. With mixed library ids it shows the ZeroString caption.
		/// A shared non-empty id shows "O", or the NoLibrary caption if the id has no row in the
		/// cached table. A shared empty id shows "X".
		/// </summary>
		private void AddGridLibrary(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
		{
			string name = _lcz.GetCaption(MenuStrings.Library);
			string value = _lcz.GetCaption(MenuStrings.ZeroString);
			bool adjustEnable = entities.All(e => e.LibraryId == entities.First().LibraryId);

			// The cached table is chosen by the first entity's Type, so a selection of mixed types
			// is checked against that one type's table.
			var t = MemCachedPartLib.LstDt(entities.First().Type);

			if (adjustEnable)
			{
				if (entities.First().LibraryId != "")
				{
					value = "O";
					DataRow selectRow = t.Rows.Find(entities.First().LibraryId);
					if (selectRow == null)
					{
						value = _lcz.GetCaption(MenuStrings.NoLibrary);
					}
				}
				else
				{
					value = "X";
				}
			}

			PropertyGridItem library = new PropertyGridItem("Library", name, value, false);
			map.Add(library.Key, library);
		}
		/// <summary>
		/// Adds the HarnessCode row. The value is the shared harness code, or the ZeroString
		/// caption when the codes differ.
		/// </summary>
		private void AddGridHarnessCode(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
		{
			string name = _lcz.GetCaption(MenuStrings.HarnessNumber);
			string value = _lcz.GetCaption(MenuStrings.ZeroString);
			bool visibility = false;

			bool adjustEnable = entities.All(e => e.HarnessCode == entities.First().HarnessCode);
			if (adjustEnable) value = entities.First().HarnessCode;

			// For devices, the row is visible if any entity has no HarnessCode flag or has it set
			// to 1. For example, flags {0, 1} give visible, and {0, 0} give hidden. For other
			// types, the row is visible if any connection's follow text is visible.
			if (entities.First().Type == (int)EntityType.Device)
			{
				foreach (EntityPack e in entities)
				{
					if (e.VisibleAttributes.ContainsKey("HarnessCode"))
					{
						if (e.VisibleAttributes["HarnessCode"] == 1) visibility = true;
					}
					else { visibility = true; }
				}
			}
			else
			{
				foreach (SchmConn s in schms)
				{
					bool visi = GetFollowTextVisible(s, "HarnessCode");
					if (visi)
					{
						visibility = true;
					}
				}
			}
			PropertyGridItem harness = new PropertyGridItem("HarnessCode", name, value, visibility);
			map.Add(harness.Key, harness);
		}
		/// <summary>
		/// Adds the OptionCode row from OptionExpression. Values and visibility follow the same
		/// rules as the HarnessCode row, but use the "Option" attribute key.
		/// </summary>
		private void AddGridOptionCode(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
		{
			string name = _lcz.GetCaption(MenuStrings.Option);
			string value = _lcz.GetCaption(MenuStrings.ZeroString);
			bool visibility = false;

			bool adjustEnable = entities.All(e => e.OptionExpression == entities.First().OptionExpression);
			if (adjustEnable) value = entities.First().OptionExpression;

			if (entities.First().Type == (int)EntityType.Device)
			{
				foreach (EntityPack e in entities)
				{
					if (e.VisibleAttributes.ContainsKey("Option"))
					{
						if (e.VisibleAttributes["Option"] == 1) visibility = true;
					}
					else { visibility = true; }
				}
			}
			else
			{
				foreach (SchmConn s in schms)
				{
					bool visi = GetFollowTextVisible(s, "Option");
					if (visi)
					{
						visibility = true;
					}
				}
			}

			PropertyGridItem option = new PropertyGridItem("OptionCode", name, value, visibility);
			map.Add(option.Key, option);
		}
		/// <summary>
		/// Adds the Length, Temperature, EMC and Description rows. Every entity must be a
		/// WireEntity, because the as cast gives null for any other type and the property reads
		/// would then fail.
		/// </summary>
		private void AddGridWireData(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
		{
			var wireEntities = entities.Select(i => i as WireEntity).ToList();

			string name = _lcz.GetCaption(MenuStrings.Length);
			string value = _lcz.GetCaption(MenuStrings.ZeroString);

			// Counting the matches against the list size gives the same result as All: the length
			// is shown only when every wire has the first wire's length.
			var foo = wireEntities.Where(e => e.Length == wireEntities.First().Length);
			if (foo.Count() == wireEntities.Count())
				value = wireEntities.First().Length.ToString();

			PropertyGridItem length = new PropertyGridItem("Length", name, value, false);
			map.Add(length.Key, length);

			name = _lcz.GetCaption(MenuStrings.Temperature);
			value = _lcz.GetCaption(MenuStrings.ZeroString);

			bool adjustEnable = wireEntities.All(e => e.Temperature == wireEntities.First().Temperature);
			if (adjustEnable) value = wireEntities.First().Temperature.ToString();

			PropertyGridItem temperature = new PropertyGridItem("Temperature", name, value, false);
			map.Add(temperature.Key, temperature);

			value = _lcz.GetCaption(MenuStrings.ZeroString);
			adjustEnable = wireEntities.All(e => e.EMC == wireEntities.First().EMC);
			if (adjustEnable) value = wireEntities.First().EMC.ToString();

			// The EMC label is the literal "EMC" and is not localized.
			PropertyGridItem emc = new PropertyGridItem("EMC", "EMC", value, false);
			map.Add(emc.Key, emc);

			name = _lcz.GetCaption(MenuStrings.Description);
			value = _lcz.GetCaption(MenuStrings.ZeroString);

			adjustEnable = wireEntities.All(e => e.Description == wireEntities.First().Description);
			if (adjustEnable) value = wireEntities.First().Description.ToString();

			// The Description row's visibility comes from the connections, not from the wires.
			bool visibility = false;
			// With one connection, the row is visible only when the "Description" flag exists and
			// equals 1.
			if (schms.Count() == 1)
			{
				if (schms.First().VisibleAttributes.ContainsKey("Description"))
				{
					if (schms.First().VisibleAttributes["Description"] == 1) visibility = true;
				}
			}
			else
			{
				// Missing flags are written into each connection's own VisibleAttributes as 0,
				// which changes those connections. This step is needed so that the indexer on the
				// next line never meets a missing key.
				foreach (SchmConn s in schms)
				{
					if (!s.VisibleAttributes.ContainsKey("Description"))
						s.VisibleAttributes.Add("Description", 0);
				}

				// With several connections, the row is visible only if all the flags match and the
				// first is 1. For example, {1, 1} gives visible, {1, 0} gives hidden, and {0, 0}
				// gives hidden.
				bool t = schms.All(e => e.VisibleAttributes["Description"] == schms.First().VisibleAttributes["Description"]);

				if (t)
				{
					if (schms.First().VisibleAttributes["Description"] == 1) visibility = true;
				}
			}

			PropertyGridItem description = new PropertyGridItem("Description"
				, name, value, visibility);
			map.Add(description.Key, description);
		}

		/// <summary>
		/// Adds the PinNumber and Plate rows, both marked visible. It adds a PinType row only when
		/// every connection's parent is a Device symbol.
		/// </summary>
		private void AddGridPinData(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
		{
			var pinEntities = entities.Select(i => i as PinEntity).ToList();
			var stdPinEntity = pinEntities[0];

			string name = _lcz.GetCaption(MenuStrings.PinNumber);
			string value = _lcz.GetCaption(MenuStrings.ZeroString);
			bool adjustEnable = pinEntities.All(e => e.Number == stdPinEntity.Number);
			if (adjustEnable) value = stdPinEntity.Number.ToString();

			// A single pin whose number is -1 shows an empty cell instead of "-1".
			if (pinEntities.Count == 1 && stdPinEntity.Number == -1) value = string.Empty;

			PropertyGridItem pin = new PropertyGridItem("PinNumber", name, value, true);
			map.Add(pin.Key, pin);

			name = _lcz.GetCaption(MenuStrings.PlateNumber);
			value = _lcz.GetCaption(MenuStrings.ZeroString);
			adjustEnable = pinEntities.All(e => e.PlateCode == stdPinEntity.PlateCode);
			if (adjustEnable) value = stdPinEntity.PlateCode;

			PropertyGridItem plate = new PropertyGridItem("Plate", name, value, true);
			map.Add(plate.Key, plate);

			// Each connection's parent is looked up in the design. A parent that is missing or is
			// not a Device leaves sh shorter than schms, and the method then returns before adding
			// PinType.
			List<SchmConn> sh = new List<SchmConn>();
			foreach (SchmConn s in schms)
			{
				SchmConn symbol = FindQueries.Schm(_design, s.ParentId);
				if (symbol == null) continue;

				if (symbol.Type == (int)EntityType.Device) sh.Add(symbol);
			}

			if (schms.Count != sh.Count)
				return;

			name = _lcz.GetCaption(MenuStrings.PinType);
			value = _lcz.GetCaption(MenuStrings.ZeroString);
			adjustEnable = pinEntities.All(e => e.SubType == stdPinEntity.SubType);
			// SubType is cast to EntityType, so the cell shows the enum member name, or the plain
			// number if no member matches.
			if (adjustEnable) value = Convert.ToString((EntityType)stdPinEntity.SubType);

			PropertyGridItem shape = new PropertyGridItem("PinType", name, value, false);
			map.Add(shape.Key, shape);
		}
		/// <summary>
		/// Fills the DevLibrary row from the electronic part table. It also rebuilds the combo box
		/// of library choices from the selection's shared symbol document.
		/// </summary>
		private void AddGridDevLibrary(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
		{
			var t = MemCachedPartLib.LstDt((int)PartType.Electronic);

			string name = _lcz.GetCaption(MenuStrings.DeviceLibrary);
			string value = _lcz.GetCaption(MenuStrings.ZeroString);
			string value2 = _lcz.GetCaption(MenuStrings.ZeroString);

			var devEntities = entities.Select(i => i as DeviceEntity).ToList();

			// If no device has a symbol document, the value is cleared. The shared-library branch
			// below can still overwrite it.
			bool noSymbolDocument = devEntities.All(e => string.IsNullOrEmpty(e.SymbolDocumentId));
			if (noSymbolDocument) value = string.Empty;

			bool adjustEnable = devEntities.All(e => e.LibraryId == devEntities.First().LibraryId);
			// This branch runs only when all devices share one library id. The part number comes
			// from the first device's row in the cached symbol table, and an id missing from that
			// table, or no id at all, shows as empty.
			if (adjustEnable)
			{
				DataRow selectRow = t.Rows.Find(devEntities.First().LibraryId);
				if (selectRow == null)
				{
					value = string.Empty;
				}
				else
				{
					// Fallback order for the display text is PartNumber, then Series, then
					// CustomerNumber, taking the first one that is not empty.
					string c0 = MemCachedPartLib.CellValue<string>(t, selectRow, CommonCol.PartNumber);
					string c1 = MemCachedPartLib.CellValue<string>(t, selectRow, CommonCol.Series);
					string c2 = MemCachedPartLib.CellValue<string>(t, selectRow, CommonCol.CustomerNumber);
					value = c0;
					if (string.IsNullOrEmpty(value)) value = c1;
					if (string.IsNullOrEmpty(value)) value = c2;
				}
			}

			// The combo box is emptied on every call. It is filled again only when all devices
			// share one non-empty symbol document id and that document is found.
			cb_eDevLibrary.Items.Clear();
			string symDocId = devEntities.First().SymbolDocumentId;
			bool adjustEnable2 = devEntities.All(e => e.SymbolDocumentId == symDocId);
			if (!string.IsNullOrEmpty(symDocId) & adjustEnable2)
			{
				// The symbol document is fetched over the network from the database named for the
				// configured domain and the CHRMana app.
				string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.CHRMana.ToString());
				var doc = Network.NetObjGetter.FindDocument<SymbolDocument>(domain, CollectionNames.Document_Symbol, symDocId, null);
				if (doc != null)
				{
					var libIds = doc.LibraryIds;

					// _cbDevLibraryMap maps each display text to a library id and is what the
					// combo box lists.
					_cbDevLibraryMap.Clear();
					foreach (string id in libIds.Keys)
					{
						var row = t.Rows.Find(id);
						if (row == null) continue;
						string rv0 = MemCachedPartLib.CellValue<string>(t, row, CommonCol.PartNumber);
						string rv1 = MemCachedPartLib.CellValue<string>(t, row, CommonCol.Series);
						value2 = string.Empty;
						value2 = rv0;
						if (string.IsNullOrEmpty(value2)) value2 = rv1;
						// Library ids with no row in the table are skipped. When two ids give the
						// same display text, the first id read is kept and the later one is
						// dropped.
						if (!_cbDevLibraryMap.ContainsKey(value2)) _cbDevLibraryMap.Add(value2, id);
					}

					cb_eDevLibrary.Items.AddRange(_cbDevLibraryMap.Keys);
				}
			}

			PropertyGridItem libraryId = new PropertyGridItem("DevLibrary", name, value, false);
			map.Add(libraryId.Key, libraryId);
		}
	}
}
