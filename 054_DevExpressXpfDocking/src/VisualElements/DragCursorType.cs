/*
 * Two enum values telling whether a drag cursor is for an item or a panel.
 */
using System; using DevExpress.Utils;
namespace DevExpress.Xpf.Docking.VisualElements {
	public enum DragCursorType {
		Item,
		Panel
	}
}
