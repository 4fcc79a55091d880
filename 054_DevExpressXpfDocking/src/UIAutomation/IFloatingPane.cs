/*
 * Read-only contract exposing a floating pane's DockLayoutManager and its FloatGroup.
 */
namespace DevExpress.Xpf.Docking.UIAutomation {
	public interface IFloatingPane {
		DockLayoutManager Manager { get; }
		FloatGroup FloatGroup { get; }
	}
}
