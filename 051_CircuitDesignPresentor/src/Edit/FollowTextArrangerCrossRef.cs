/*
 * Builds reposition actions for the cross-reference labels tied to off-page connectors of a group
 * of wire segment figures. Each segment with a connection record is checked for every off-page
 * attribute id it uses; the matching off-page box and direction are handed to a text creator, and
 * the actions are returned to the caller rather than recorded.
 */
using CircuitDesignPackage.Document;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using CircuitDesignPackage;
using Lemonade;
using static CircuitDesignPresentor.Cache.PresetCacheService;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Edit {
	public class FollowTextArrangerCrossRef {
		private ICircuitDesign _diagram;
		private IEnumerable<IFigure> _segments;
		public FollowTextArrangerCrossRef(ICircuitDesign diagram, IEnumerable<IFigure> segments) {
			_diagram = diagram;
			_segments = segments;
		}

		public List<IAction> Do() {
			var offLayer = AppHelper.GetLayer(_diagram, CircuitLayerCategory.OFFPAGE.ToString());
			var symbolLayer = AppHelper.GetLayer(_diagram, CircuitLayerCategory.SYMBOL_TEXT.ToString());
			var acts = new List<IAction>();
			foreach(var f in _segments) {
				var schm = FindQueries.Schm(_diagram, f);
				if(schm == null) continue;
				// Each used off-page id gets its own creator, so a segment using two ids adds two
				// sets of actions; ids with no box on the off-page layer are skipped.
				foreach(var attrId in schm.UsedOffPageSchmAttrIds) {
					var infoPair = FindQueries.OffpageFitBoxWithDir(offLayer, schm, attrId);
					if(infoPair == null) continue;
					var creator = new CrossRefTextCreator(_diagram, schm, infoPair);
					acts.AddRange(new List<IAction>(creator.UpdateRepositionActions(attrId)));
				}
			}
			return acts;
		}
	}
}
