/*
 * Library list captions fetched from the menu localizer when the static fields initialize, so they
 * keep the language active at that time; the empty constructor adds nothing.
 */
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Data
{
    public class LibraryCol
    {
        public LibraryCol()
        {
        }
        public static string AllItem = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AllItem);
        public static string PartNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PartNo);
        public static string PartName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PartName);
        public static string InternalNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.InternalNo);
    }
}
