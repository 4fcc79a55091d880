/*
 * Plain holders that group figures for an edit as originals, copies and rotated figures, either
 * per layer with a name (LayerCopyInfo) or with a parent X and Y position (ChildInfo). Every
 * constructor starts the three lists empty, so callers can add to them at once.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Setting;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Edit {
	public class LayerCopyInfo {
		public LayerCopyInfo() {
			Orgs = new List<IFigure>();
			Cpys = new List<IFigure>();
			Rots = new List<IFigure>();
			Name = "";
		}
		public ILayer Layer { get; set; }
		public string Name { get; set; }
		public List<IFigure> Orgs { get; set; }
		public List<IFigure> Rots { get; set; }
		public List<IFigure> Cpys { get; set; }
	}
	public class ChildInfo {
		public ChildInfo() {
			Orgs = new List<IFigure>();
			Cpys = new List<IFigure>();
			Rots = new List<IFigure>();
		}
		public double ParentX { get; set; }
		public double ParentY { get; set; }
		public List<IFigure> Orgs { get; set; }
		public List<IFigure> Rots { get; set; }
		public List<IFigure> Cpys { get; set; }
	}
}
