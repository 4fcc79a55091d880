using CircuitDesignPackage;
// using CircuitDesignPackage.Attribute; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Create.Text.Symbol;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Drawing2D; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
// using static CircuitDesignPresentor.Cache.PresetCacheService; (no file declares this class)

namespace CircuitDesignPresentor.Edit {
	/// <summary>
	/// 배선심볼에 붙어있는 텍스트도 => 점퍼 위치 이동해야됨.
	/// </summary>
#if DUPLICATE_COPY // FollowTextArranger builds from 010_CircuitDesignPresentor/src/Edit/FollowTextArranger.cs
	public class FollowTextArranger {
		private ICircuitDesign _design;
		private double _grid;

		public FollowTextArranger(ICircuitDesign design) {
			_design = design;
			_grid = _design.Sheet.GridStepX;
		}

		/// <summary>
		/// Collects reposition actions for labels of every selected figure; the caller records
		/// them, this method changes nothing itself. Null entries in the selection are skipped.
		/// </summary>
		public List<IAction> Do() {
			List<IAction> acts = new List<IAction>();
			var selections = _design.Presentor.SelectionService.SelectionFigures;
			var selS = new List<IFigure>(selections.Values);
			// Both maps are keyed by parent id so a wire or pin owner is handled once, however
			// many of its segments or pins are selected.
			var wireToSegMap = new Dictionary<string, List<IFigure>>();
			var ownerToPinMap = new Dictionary<string, List<IFigure>>();
			foreach(var f in selS) {
				if(f == null) continue;
				var category = (EntityType)f.Category;
				switch(category) {
				case EntityType.SCHEMATIC_SEGMENT:
				case EntityType.SCHEMATIC_BUS_SEGMENT:
					WireToSegments(wireToSegMap, f);
					break;
				case EntityType.SCHEMATIC_SEG_TEXT:
					acts.AddRange(SegmentTextAction(f));
					break;
				case EntityType.SCHEMATIC_PIN:
					OwnerToPins(ownerToPinMap, f);
					break;
				case EntityType.TERMINAL_SYMBOL:
				case EntityType.OPTIONAL_SYMBOL:
					acts.AddRange(DeviceTextAction(f));
					break;
				case EntityType.CONNECTOR_SYMBOL:
				case EntityType.PLUG_SYMBOL:
				case EntityType.JACK_SYMBOL:
					acts.AddRange(ConnectorTextAction(f));
					break;
				case EntityType.SPLICE_SYMBOL:
					acts.AddRange(SpliceTextAction(f));
					break;
				case EntityType.INDICATOR_SYMBOL:
				case EntityType.INDICATOR_LAMP:
				case EntityType.INDICATOR_LED:
				case EntityType.INDICATOR_METER:
				case EntityType.INDICATOR_BUZZER:
				case EntityType.INDICATOR_SWITCH:
					acts.AddRange(IndicatorTextAction(f));
					break;
				case EntityType.SCHEMATIC_BUS:
				case EntityType.SCHEMATIC_BUNDLE:
				case EntityType.SCHEMATIC_CABLE:
				case EntityType.SCHEMATIC_DEVICE:
				case EntityType.SCHEMATIC_PLATE_SYMBOL:
				case EntityType.SCHEMATIC_PLATE_LCONN:
				case EntityType.SCHEMATIC_PLATE_RCONN:
				case EntityType.SCHEMATIC_PLATE_BUS:
				case EntityType.SCHEMATIC_PLATE_BUNDLE:
				case EntityType.SCHEMATIC_BUS_LPIN:
				case EntityType.SCHEMATIC_BUNDLE_LPIN:
				case EntityType.SCHEMATIC_BUS_RPIN:
				case EntityType.SCHEMATIC_BUNDLE_RPIN:
				case EntityType.SCHEMATIC_BUS_PLATE_TEXT:
				case EntityType.SCHEMATIC_BUNDLE_PLATE_TEXT:
				case EntityType.SCHEMATIC_N_PLATE_TEXT:
					acts.AddRange(ObjectTextAction(f));
					break;
				}
			}
			// Wires and pins run after the loop because their maps are only complete once every
			// selected figure has been seen.
			acts.AddRange(WireTextAction(wireToSegMap));
			acts.AddRange(PinTextAction(ownerToPinMap));
			return acts;
		}

		private List<IAction> SegmentTextAction(IFigure f) {
			var acts = new List<IAction>();
			var schmConn = FindQueries.Schm(_design, f);
			if(schmConn == null) return acts;
			// Segment labels are rebuilt for the "Length" attribute only.
			var creator = new MFGTextCreator(_design, schmConn, f.FitBox, "Length");
			var updates = creator.UpdateActions();
			if(updates != null) acts.AddRange(updates);
			return acts;
		}

		private List<IAction> ObjectTextAction(IFigure f) {
			var acts = new List<IAction>();
			var schmConn = FindQueries.Schm(_design, f);
			if(schmConn == null) return acts;
			// One creator is reused for the three attributes by switching _attr between calls; a
			// null result for any attribute is skipped.
			var creator = new MFGTextCreator(_design, schmConn, f.FitBox) {
				_attr = "Name"
			};
			var acts2 = creator.UpdateActions();
			if(acts2 != null) acts.AddRange(acts2);
			creator._attr = "Order";
			acts2 = creator.UpdateActions();
			if(acts2 != null) acts.AddRange(acts2);
			creator._attr = "Option";
			acts2 = creator.UpdateActions();
			if(acts2 != null) acts.AddRange(acts2);
		return acts;
		}

		private List<IAction> TextAction(IFigure f) {
			var acts = new List<IAction>();
			var schmConn = FindQueries.Schm(_design, f);
			if(schmConn == null) return acts;
			var dir = DirectionUtil.GetDirectionFromAngle(f.RotationAngle);
			var creator = new PinOwnerTextCreator(_design, schmConn, f.FitBox, dir);
			acts.AddRange(creator.UpdateRepositionActions("Name"));
			return acts;
		}

		private List<IAction> DeviceTextAction(IFigure f) {
			var acts = new List<IAction>();
			var schmConn = FindQueries.Schm(_design, f);
			if(schmConn == null) return acts;
			var dir = DirectionUtil.GetDirectionFromAngle(f.RotationAngle);
			var creator = new PinOwnerTextCreator(_design, schmConn, f.FitBox, dir);
			//Name 
			acts.AddRange(creator.UpdateRepositionActions("Name"));
			return acts;
		}

		private List<IAction> ConnectorTextAction(IFigure f) {
			var acts = new List<IAction>();
			var schmConn = FindQueries.Schm(_design, f);
			if(schmConn == null) return acts;
			Direction dir;
			// A plug's direction comes from its housing, which points opposite to the wire, so
			// plugs use a separate lookup from jacks.
			if(schmConn.Type == ConstAttrType.SCM_PLUG) dir = DirectionUtil.GetPlugDirection(f);//하우징 방향이라 배선이랑 반대로 나옴.
			else dir = DirectionUtil.GetJackDirection(_design, f, true);
			var creator = new PinOwnerTextCreator(_design, schmConn, f.FitBox, dir);
			acts.AddRange(creator.UpdateRepositionActions("Name"));
			acts.AddRange(creator.UpdateRepositionActions("SerialNo"));
			acts.AddRange(creator.UpdateRepositionActions("PartNo"));
			acts.AddRange(creator.UpdateRepositionActions("CustomerNo"));
			acts.AddRange(creator.UpdateRepositionActions("HarnessCode"));
			return acts;
		}

		private List<IAction> SpliceTextAction(IFigure f) {
			var acts = new List<IAction>();
			var schmConn = FindQueries.Schm(_design, f);
			if(schmConn == null) return acts;
			// Splices have no orientation here, so the default direction is passed.
			var creator = new PinOwnerTextCreator(_design, schmConn, f.FitBox, default(Direction));
			acts.AddRange(creator.UpdateRepositionActions("Name"));
			return acts;
		}

		private List<IAction> WireTextAction(Dictionary<string, List<IFigure>> wireToSegMap) {
			var acts = new List<IAction>();
			foreach(var map in wireToSegMap) {
				// Each key is a wire id added by WireToSegments, and the value holds all of that
				// wire's segment figures, not only the selected ones.
				SchmConn schm = FindQueries.Schm(_design, map.Key);
				var creator = new WireTextCreator(_design, schm, map.Value);
				acts.AddRange(creator.UpdateRepositionActions("Name"));

				// Cross-reference labels on off-page connectors follow the same segment set.
				var renewer = new FollowTextArrangerCrossRef(_design, map.Value);
				acts.AddRange(renewer.Do());
			}
			return acts;
		}

		private List<IAction> PinTextAction(Dictionary<string, List<IFigure>> ownerToPinMap) {
			var acts = new List<IAction>();
			var connLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.CONNECTIVITY.ToString());
			var symLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.SYMBOLIZATION_INFO.ToString());
			foreach(var map in ownerToPinMap) {
				SchmConn schm = FindQueries.Schm(_design, map.Key);
				if(schm == null) continue;
				IFigure schmOwner = null;
				// Terminal owners are found on the connectivity layer, plugs and splices on the
				// symbol layer; any other type leaves the owner null.
				if(schm.Type == ConstAttrType.SCM_TERMINAL)
					schmOwner = CircuitFindHelper.FindFigure(_design, schm.Id, connLayer);
				if(schm.Type == ConstAttrType.SCM_PLUG)
					schmOwner = CircuitFindHelper.FindFigure(_design, schm.Id, symLayer);
				if(schm.Type == ConstAttrType.SCM_SPLICE)
					schmOwner = CircuitFindHelper.FindFigure(_design, schm.Id, symLayer);

				// Optional symbols need no owner figure; their pins get both Name and Number
				// labels through the symbol pin creator.
				bool existNumber = schm.Type == ConstAttrType.SCM_OPTIONAL;

				if(!existNumber)
					if(schmOwner == null) continue;
				// Stays the default for optional pins, since only the owner branch recomputes it
				// per pin.
				Direction dir = default(Direction);
				foreach(var pin in map.Value) {
					SchmConn pinSchm = FindQueries.Schm(_design, pin);
					if(pinSchm == null) continue;

					if(existNumber == false) {
						dir = DirectionUtil.GetPinDirectionFromPinOwner(_design, schmOwner, pin);
						var creator = new PinTextCreator(_design, pinSchm, pin.FitBox, dir);
						acts.AddRange(new List<IAction>(creator.UpdateRepositionActions("Name")));
					} else {
						var creatorTerminal = new SymbolPinTextCreator(_design, pinSchm, pin.FitBox, dir);
						acts.AddRange(new List<IAction>(creatorTerminal.UpdateRepositionActions("Name")));
						acts.AddRange(new List<IAction>(creatorTerminal.UpdateRepositionActions("Number")));
					}
					// The plate label uses the direction of the branch above, so it must run after
					// it.
					var plateCreator = new PlateTextCreator(_design, pinSchm, pin.FitBox, dir, SystemVariables.NONE);
					acts.AddRange(new List<IAction>(plateCreator.UpdateRepositionActions("Plate")));

				}
			}
			return acts;
		}

		private List<IAction> IndicatorTextAction(IFigure f) {
			// When no connection is found, the creator still receives null.
			var schmConn = FindQueries.Schm(_design, f);
			if(schmConn == null) { var act = new NullAction(); }
			var creator = new IndicatorTextCreator(_design, schmConn, f.FitBox, SystemVariables.NONE);
			return new List<IAction>(creator.UpdateRepositionActions("Name"));
		}

		private void WireToSegments(Dictionary<string, List<IFigure>> wireToSegMap, IFigure f) {
			var schm = FindQueries.Schm(_design, f.UniqueName);
			if(schm == null) return;
			// A wire already in the map is skipped, so it is expanded only once.
			if(wireToSegMap.ContainsKey(schm.ParentId)) return;
			var parentSchm = FindQueries.Schm(_design, schm.ParentId);
			if(parentSchm == null) return;
			// Keyed by the parent's own Id; children whose figure is missing on the wire layer are
			// left out.
			wireToSegMap.Add(parentSchm.Id, new List<IFigure>());
			var symbolLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.WIRE.ToString());
			foreach(var cid in parentSchm.ChildIds) {
				var child = CircuitFindHelper.FindFigure(_design, cid.Key, symbolLayer);
				if(child == null) continue;
				wireToSegMap[parentSchm.Id].Add(child);
			}
		}

		private void OwnerToPins(Dictionary<string, List<IFigure>> ownerToPinMap, IFigure f) {
			var schm = FindQueries.Schm(_design, f.UniqueName);
			if(schm == null) return;
			// Pins are grouped by their owner id, the first pin creating the list.
			if(!ownerToPinMap.ContainsKey(schm.ParentId)) ownerToPinMap.Add(schm.ParentId, new List<IFigure>() { f });
			else ownerToPinMap[schm.ParentId].Add(f);
		}
	}
#endif

	internal class TempDatas : IContainsActor {
		public TempDatas() {
		}

		/// <summary>
		/// Returns true for any id.
		/// </summary>
		public bool ContainsActor(string id) {
			return true;
		}
	}
}
