/*
 * Static holder of localized captions for electrical properties, looked up through the menu
 * localizer during type initialization, so all lookups have run before any one field is first
 * read.
 */
using Localization;

namespace CircuitDesignPresentor.Gui.Property
{
    public class PropertyElectrical
    {
        /// <summary>
        /// Fields are public and writable, so reassigning one changes the caption for every caller;
        /// no later localizer call refreshes them.
        /// </summary>
        public static string Electrical = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Electrical);
        /// <summary>
        /// If any lookup here throws, the type fails to initialize and every later access to the
        /// class throws TypeInitializationException.
        /// </summary>
        public static string CurrentRating = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_CurrentRating);
        public static string ContactResisTance = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_ContactResisTance);
        public static string InsulationResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_InsulationResistance);
        public static string DieletricStriength = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_DieletricStriength);
        public static string RatedVoltage = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_RatedVoltage);
        public static string VoltageDrop = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_VoltageDrop);
        public static string ConductorResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_ConductorResistance);
        public static string AllowableCurrent = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_AllowableCurrent);

    }
}
