/*
 * Two enum values naming an MDI button's border element and border style.
 */
namespace DevExpress.Xpf.Docking.ThemeKeys {
	public enum MDIButtonElements {
		ButtonBorder,
		ButtonBorderStyle
	}
}
