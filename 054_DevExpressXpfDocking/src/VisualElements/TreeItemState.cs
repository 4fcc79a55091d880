/*
 * Four enum values: default, selected, dragged or hovered tree item.
 */
namespace DevExpress.Xpf.Docking.VisualElements {
	public enum TreeItemState {
		Default,
		Selected,
		Dragged,
		Hovered
	}
}
