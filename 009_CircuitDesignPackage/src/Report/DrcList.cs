/*
 * Fetches report message captions from the menu localizer and keeps them as static strings. Each
 * field is filled once, by its static initializer, when the type is first initialized. A caption
 * fetched under one language therefore stays for the life of the application domain, and later
 * changes to the localizer's language do not update it. Callers read the fields directly and never
 * need an instance. If the localizer throws while any caption is fetched, the error surfaces as a
 * TypeInitializationException on first use, and the type stays unusable from then on.
 */
namespace CircuitDesignPackage.Report
{
    using Localization;

    public class DrcList
    {
        /// <summary>
        /// The constructor does nothing: every member is static, so an instance carries no data.
        /// </summary>
        public DrcList()
        {
        }

        /// <summary>
        /// Each field reads the MenuStrings key whose name is the field name with a DrcList_
        /// prefix. A new message follows the same pattern: a key in that table and a field here
        /// that fetches it the same way.
        /// </summary>
        public static string UnConnPlug = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_UnConnPlug);
        public static string UnConnSplice = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_UnConnSplice);
        public static string UnConnWire = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_UnConnWire);
        public static string NotSetUpNumberInLibrary = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_NotSetUpNumberInLibrary);
        public static string UseObsoleteOpt = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_UseObsoleteOpt);
        /// <summary>
        /// The fields are assignable, so an assignment anywhere replaces the caption for every
        /// later reader in the process.
        /// </summary>
        public static string InCompatibleConn = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_InCompatibleConn);
        public static string NotExistLibrary = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_NotExistLibrary);
        public static string ConnWireHarnessCompare = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_ConnWireHarnessCompare);
        public static string ConnWireHarnessSetUp = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_ConnWireHarnessSetUp);
        /// <summary>
        /// The Inline captions start here. The text comes only from the localizer's tables, so any
        /// wording change belongs there and not in this class.
        /// </summary>
        public static string InlineWireColorCsa = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_InlineWireColorCsa);
        public static string InlineWireMaterial = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_InlineWireMaterial);
        public static string InlinePinToPin = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_InlinePinToPin);
        public static string SpliceWireDiffHarness = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_SpliceWireDiffHarness);
        public static string SpliceWireDiffColor = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_SpliceWireDiffColor);
        public static string SpliceWireOptionRange = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_SpliceWireOptionRange);
        public static string SpliceWireSquareRange = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_SpliceWireSquareRange);
        /// <summary>
        /// DupNames is a general duplicate-name caption. The next two fields cover duplicates
        /// specific to electric devices.
        /// </summary>
        public static string DupNames = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_DupNames);
        public static string DuplicateElectricDevPinName = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_DuplicateElectricDevPinName);
        public static string DuplicateElectricDevLocation = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_DuplicateElectricDevLocation);
        public static string ElectricDevPinMapping = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_ElectricDevPinMapping);
        public static string ElectricDevPinToWireNetConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_ElectricDevPinToWireNetConnection);
        public static string ElectricDevPinToPowerGroundConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_ElectricDevPinToPowerGroundConnection);
        public static string ElectricDevToLibraryConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_ElectricDevToLibraryConnection);
        /// <summary>
        /// The net captions follow: duplicate names, connections to driving sources and pins,
        /// unconnected nets and differing thickness.
        /// </summary>
        public static string DuplicateNetName = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_DuplicateNetName);
        public static string NetToDrivingSourceConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_NetToDrivingSourceConnection);
        public static string NetToPinConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_NetToPinConnection);
        public static string NetUnconnected = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_NetUnconnected);
        public static string NetDifferentThickness = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DrcList_NetDifferentThickness);
    }
}
