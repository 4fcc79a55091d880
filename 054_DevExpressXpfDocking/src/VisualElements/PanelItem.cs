/*
 * Delegate type for handlers that receive PanelResizingEventArgs with a sender.
 */
namespace DevExpress.Xpf.Docking.VisualElements {
	public delegate void PanelResizingEventHandler(object sender, PanelResizingEventArgs e);
}
