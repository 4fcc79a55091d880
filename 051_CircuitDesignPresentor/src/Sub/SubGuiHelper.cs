// using CircuitDesignPresentor.GUI; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraBars;

namespace CircuitDesignPresentor.Sub
{
	/// <summary>
	/// Toolbar properties are static and shared by every caller; they must be assigned before
	/// ShowToolbar runs, or setting a caption throws NullReferenceException.
	/// </summary>
	public static class SubGuiHelper
	{
		public static DevExpress.XtraBars.Ribbon.RibbonMiniToolbar Sub_Minitoolbar { get; set; }

		public static BarButtonItem Sub_Minitoolbar_GroupChange { get; set; }

		public static BarStaticItem Sub_Minitoolbar_Name { get; set; }

		public static BarStaticItem Sub_Minitoolbar_GpNo { get; set; }

		public static BarStaticItem Sub_Minitoolbar_Info { get; set; }

		public static void ShowToolbar(CircuitDesignPackage.Document.IApp app)
		{
			var figs = app.ActiveDesign.Presentor.SelectionService.SelectionFigures;
			var list = figs.Where(x => x.Value.Category.Equals(CircuitDesignPackage.ModelDef.CategoryDefine.CATEGORY_WIRE) || x.Value.Category.Equals(CircuitDesignPackage.ModelDef.CategoryDefine.CATEGORY_JOINT)).Select(x => x.Value).ToList();
			// Whpa entities are keyed by Id, and figures are matched by their UniqueName against
			// these keys; ToDictionary throws if two entities share an Id.
			var ents = app.ActiveDesign.CDocument.EntityMgr.Entities.Where(x => x.Value is CircuitDesignPackage.Entity.MFG.Whpa).Select(x => x.Value as CircuitDesignPackage.Entity.MFG.Whpa).ToDictionary(x => x.Id);

			// Exactly one wire or joint selected takes the single-figure path; zero or several go
			// to the else branch, where zero ends at the empty-list return.
			if (list.Count() == 1) {
				var fig = list[0];
				string formular = fig.Tag == null ? "" : fig.Tag.ToString();

				// Only a wire whose Tag text is not "Joint" and that has a matching entity shows
				// the toolbar; a lone joint shows nothing.
				if (fig.Category.Equals(CircuitDesignPackage.ModelDef.CategoryDefine.CATEGORY_WIRE) && formular != "Joint" && ents.ContainsKey(fig.UniqueName)) {
					var ent = ents[fig.UniqueName] as CircuitDesignPackage.Entity.MFG.Whpa;

					Sub_Minitoolbar_GpNo.Caption = ent.Group;
					Sub_Minitoolbar_Name.Caption = ent.Name;
					Sub_Minitoolbar_Info.Caption = "";
					Sub_Minitoolbar.ParentControl = app.ActiveCAD;
					// The toolbar appears 12 pixels above the mouse cursor.
					Sub_Minitoolbar.Show(new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y - 12));
				}
			}
			else {
				List<CircuitDesignPackage.Entity.MFG.Whpa> whpas = new List<CircuitDesignPackage.Entity.MFG.Whpa>();

				foreach (var fig in list) {
					// With several figures selected, any wire cancels the toolbar, so only
					// all-joint selections continue.
					if (fig.Category.Equals(CircuitDesignPackage.ModelDef.CategoryDefine.CATEGORY_WIRE))
						return;

					if (!ents.ContainsKey(fig.UniqueName))
						continue;

					var ent = ents[fig.UniqueName] as CircuitDesignPackage.Entity.MFG.Whpa;

					// Only entities whose Type is -6998 are collected, each added once.
					if (!ent.Type.Equals(-6998))
						continue;

					if (!whpas.Contains(ent))
						whpas.Add(ent);
				}

				if (whpas.Count == 0) return;

				// Linked names come from the first collected entity; every other entity must
				// appear in that map, otherwise no toolbar is shown.
				var linkedMap = TopologyHelper.GetLinkedWireNames_Topology(app.ActiveDesign, whpas[0].Name, false, false, true);

				var noDesignWire = whpas.Where(x => !linkedMap.ContainsKey(x.Name));

				if (noDesignWire.Count() != 0) return;

				var names = whpas.Select(x => x.Name).ToList().Distinct();

				List<string> nameColorPairs = new List<string>();

				foreach (var name in names) {

					var data = SubExClass.MfgWireData(app.ActiveDesign, name);

					// Each name gets its colour when known, e.g. names A (colour R) and B (none)
					// give the caption "A(R) B".
					if (data != null && !string.IsNullOrEmpty(data.COL))
						nameColorPairs.Add($"{name}({data.COL})");
					else
						nameColorPairs.Add(name);
				}

				// The group shown is taken from the first collected entity only.
				Sub_Minitoolbar_GpNo.Caption = whpas[0].Group;
				Sub_Minitoolbar_Name.Caption = string.Join(" ", nameColorPairs);
				Sub_Minitoolbar_Info.Caption = "";
				Sub_Minitoolbar.ParentControl = app.ActiveCAD;
				Sub_Minitoolbar.Show(new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y - 12));
			}
		}

	}
}
