/*
 * Delegate type for handlers that receive DockTypeEditorActivatingEventArgs with a sender.
 */
using System; using DevExpress.Xpf.Docking.VisualElements;
namespace DevExpress.Xpf.Docking.VisualElements {
	public delegate void DockTypeEditorActivatingEventHandler(object sender, DockTypeEditorActivatingEventArgs e);
}
