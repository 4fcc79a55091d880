/*
 * Four enum values naming a tabbed layout group pane's template, caption, content and page header.
 */
namespace DevExpress.Xpf.Docking.ThemeKeys {
	public enum TabbedLayoutGroupPaneElements {
		Template,
		Caption,
		Content,
		PageHeader
	}
}
