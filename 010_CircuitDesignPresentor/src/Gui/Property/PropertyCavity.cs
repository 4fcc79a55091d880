/*
 * Static holder of localized captions for cavity properties. Each caption is fetched from the menu
 * localizer when the type initializes, so it holds the language active then and does not change
 * afterwards unless it is reassigned.
 */
using Localization;

namespace CircuitDesignPresentor.Gui.Property
{
    public class PropertyCavity
    {
        public static string Cavities = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Cavities);
        public static string CavityNo = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_CavityNo);
        /// <summary>
        /// Uses the same key as PropertyEtc.SealType, so both show one caption; Plate below
        /// likewise matches PropertyEtc.Plate.
        /// </summary>
        public static string SealType = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_SealType);
        public static string AllowLowDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_AllowLowDiameter);
        public static string AllowHighDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_AllowHighDiameter);
        public static string Plate = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Plate);
        public static string ConnectionCavity = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_ConnectionCavity);

    }
}
