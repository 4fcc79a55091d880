/*
 * Statistics captions fetched from the menu localizer during static initialization, so each keeps
 * the language active at that time.
 */
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Data
{
    public class StatisCol
    {
        public StatisCol()
        {
        }
        public static string Date = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Date);
        public static string ConnectionCount = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ConnectionCount);
        public static string Connection = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Connection);
    }
}
