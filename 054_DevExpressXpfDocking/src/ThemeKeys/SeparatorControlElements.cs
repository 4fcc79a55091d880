/*
 * A single enum value naming the separator control's template.
 */
namespace DevExpress.Xpf.Docking.ThemeKeys {
	public enum SeparatorControlElements {
		Template
	}
}
