/*
 * Holds code category names: WireCode is a caption fetched from the menu localizer once, when the
 * class's static fields initialize, while the others are fixed strings such as "Harness" and
 * "Option".
 */
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Data
{
    public class CodeCol
    {
        public static string WireCode = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WireCode);
        /// <summary>
        /// None
        /// </summary>
        public const string None = "None";
        /// <summary>
        /// Harness
        /// </summary>
        public const string Harness = "Harness";
        /// <summary>
        /// PartNmuber
        /// </summary>
        public const string PartNumber = "PartNmuber";
        /// <summary>
        /// Option
        /// </summary>
        public const string Option = "Option";
    }
}
