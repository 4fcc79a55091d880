/*
 * Supplies display captions for part and wire column headers, plus separator characters for
 * splitting text. Each caption is a public static string filled by one menu-localizer lookup when
 * its class's static fields are initialized. The captions therefore show the language active at
 * that moment and do not follow a later language change unless a field is reassigned. SplitCol
 * holds compile-time constants, which the compiler copies into every place that uses them.
 */
using System;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Manager.List;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Part-related captions: each field is fetched from the menu localizer once per application
    /// domain, and because the fields are not readonly, any code can overwrite them.
    /// </summary>
    public class XmlConvertResultCol
    {
        public static String PartNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduPartNo);
        public static String CustomerNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduCustomerNumber);
        public static String SerialNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduSerialNumber);
        public static String Manufacturer = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduManufacturer);
        public static String CavityNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduCavityNumber);
        public static String Cost = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduCost);
        public static String Description = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduDescription);
        public static String Material = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduMaterial);
        public static String CSA = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduCSA);
        public static String Color = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduColor);
        public static String OutsideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduOutsideDiameter);
        /// <summary>
        /// The field named Strip reads the StripLength key, and Type below reads the PartType key,
        /// so search by key when tracing where a caption comes from.
        /// </summary>
        public static String Strip = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduStripLength);
        public static String Weight = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduWeight);
        public static String Width = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduWidth);
        public static String InsertionForce = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduInsertionForce);
        public static String InsertionSound = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduInsertionSound);
        public static String WaterProof = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduWaterProof);
        public static String SealType = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduSealType);
        public static String Type = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduPartType);
    }

    /// <summary>
    /// Wire-related captions are built the same way. Unit and the two diameter captions read keys
    /// from the part-convert wizard group, so editing those part keys also changes these headers.
    /// </summary>
    public class WireCodeCol
    {
        public static String WireCode = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomWireXMLConvertWizardEditwiduWireCodeNo);
        public static String Description = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomWireXMLConvertWizardEditwiduDescription);
        public static String Unit = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduUnit);
        public static String Material = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomWireXMLConvertWizardEditwiduMaterial);
        public static String CSA = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomWireXMLConvertWizardEditwiduCSA);
        public static String Color = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomWireXMLConvertWizardEditwiduColor);
        public static String MinOutSideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduWireMinOutSideDiameter);
        public static String MaxOutSideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.callBomPartXMLConvertWizardEditwiduWireMaxOutSideDiameter);
    }

    /// <summary>
    /// Empty is a single space character, not an empty string, so splitting on it breaks text at
    /// spaces. Because these are const, changing a value means recompiling every assembly that uses
    /// it.
    /// </summary>
    public class SplitCol
    {
        public const char Empty = ' ';
        public const char Comma = ',';
        public const char Slush = '/';
        public const char Underbar = '_';
    }
}
