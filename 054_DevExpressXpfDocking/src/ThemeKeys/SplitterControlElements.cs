/*
 * A single enum value naming the splitter control's template.
 */
namespace DevExpress.Xpf.Docking.ThemeKeys {
	public enum SplitterControlElements {
		Template
	}
}
