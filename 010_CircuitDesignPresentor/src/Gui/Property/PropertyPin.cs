/*
 * Static holder of localized pin captions, read once from the menu localizer at type
 * initialization; PinNo shares its uslbl_PinNo key with PropertyEtc.PinNum, so both show the same
 * text.
 */
using Localization;

namespace CircuitDesignPresentor.Gui.Property
{
    public class PropertyPin
    {
        public static string Pins = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Pins);
        public static string PinNo = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_PinNo);
        public static string PinName = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_PinName);
        public static string ConnectionPin = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_ConnectionPin);
    }
}
