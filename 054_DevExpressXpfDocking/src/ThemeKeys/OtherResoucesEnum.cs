/*
 * Two enum values naming a customization tree view template and a hidden item template.
 */
namespace DevExpress.Xpf.Docking.ThemeKeys {
	public enum OtherResoucesEnum {
		CustomizationTreeViewTemplate,
		HiddenItemTemplate
	}
}
