/*
 * Delegate type for handlers that receive LayoutTabControlSelectionChangedEventArgs.
 */
using System; using System.Windows;
namespace DevExpress.Xpf.Docking.VisualElements {
	public delegate void LayoutTabControlSelectionChangedEventHandler(object sender, LayoutTabControlSelectionChangedEventArgs e);
}
