/*
 * Three enum values naming a label control's template, caption and content parts.
 */
namespace DevExpress.Xpf.Docking.ThemeKeys {
	public enum LabelControlElements {
		Template,
		Caption,
		Content
	}
}
