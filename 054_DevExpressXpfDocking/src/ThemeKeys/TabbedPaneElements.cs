/*
 * Five enum values naming a tabbed pane's templates, content and page header.
 */
namespace DevExpress.Xpf.Docking.ThemeKeys {
	public enum TabbedPaneElements {
		Template,
		TabbedTemplate,
		TabContainerTemplate,
		Content,
		PageHeader
	}
}
