/*
 * User-field captions, each fetched from the menu localizer under the MenuStrings member of the
 * same name when the static fields initialize, so they keep the language active then.
 */
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Data
{
    public class UserCol
    {
        public UserCol()
        {
        }
        /// <summary>
        /// The fields are public and writable, so a reassignment anywhere changes the caption for
        /// every reader.
        /// </summary>
        public static string Name = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Name);
        public static string Phone = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Phone);
        public static string Email = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Email);
        public static string RegisteredDate = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RegisteredDate);
        public static string Domain = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Domain);
        public static string Role = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Role);
        public static string UserGroup = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.UserGroup);
    }
}
