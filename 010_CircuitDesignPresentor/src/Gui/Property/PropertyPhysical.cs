/*
 * Static holder of captions for physical, environmental and wire-size properties; most come from
 * the menu localizer during type initialization, while two are fixed literals. Because the
 * initializers run together, reading any single field, even a literal one, requires every
 * localizer lookup in the class to have run first. A failing lookup leaves the whole type unusable
 * with TypeInitializationException.
 */
using Localization;

namespace CircuitDesignPresentor.Gui.Property
{
    public class PropertyPhysical
    {
        public static string Physical = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Physical);
        public static string Size = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Size);
        public static string Weight = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Weight);
        public static string InsertionForce = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_InsertionForce);
        public static string InsertionSound = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_InsertionSound);
        /// <summary>
        /// Temperature and humidity ranges are split into Low and High captions with separate keys,
        /// so each bound is labelled on its own; AllowableLowTemp and AllowableHighTemp further
        /// down use different keys again.
        /// </summary>
        public static string LowTempRange = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_LowTempRange);
        public static string HighTempRange = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_HighTempRange);
        public static string LowHumidityRange = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_LowHumidityRange);
        public static string HighHumidityRange = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_HighHumidityRange);
        public static string WaterProofCapability = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_WaterProofCapability);
        public static string Thickness = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Thickness);
        public static string Width = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Width);
        public static string Height = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Height);
        public static string Depth = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Depth);
        public static string Strip = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Strip);
        /// <summary>
        /// SQ_L and SQ_H use keys of the same names, while MinCSA and MaxCSA below are a separate
        /// pair with their own keys.
        /// </summary>
        public static string SQ_L = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_SQ_L);
        public static string SQ_H = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_SQ_H);
        public static string CSA = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_CSA);
        /// <summary>
        /// AWG and sq are plain literals, not localized, so they read the same in every language
        /// and cannot be changed through the localizer resources.
        /// </summary>
        public static string AWG = "AWG";
        public static string sq = "sq";
        /// <summary>
        /// JCSA has its own key, distinct from CSA's uslbl_CSA, so the two captions are looked up
        /// independently.
        /// </summary>
        public static string JCSA = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_JCSA);
        /// <summary>
        /// OutsideDiameter, MinOutSideDiameter and MaxOutSideDiameter each use separate keys; the
        /// differing casing of OutSide is part of the field and key names and must be matched
        /// exactly when referenced.
        /// </summary>
        public static string OutsideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_OutsideDiameter);
        public static string SpecificWeight = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_SpecificWeight);
        public static string Diameter = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Diameter);
        public static string MaxDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_MaxDiameter);
        public static string InsulatedThickness = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_InsulatedThickness);
        public static string AllowableLowTemp = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_AllowableLowTemp);
        public static string AllowableHighTemp = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_AllowableHighTemp);
        public static string StandardLength = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_StandardLength);
        public static string MinOutSideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_MinOutSideDiameter);
        public static string MaxOutSideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_MaxOutSideDiameter);
        public static string MinCSA = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_MinCSA);
        public static string MaxCSA = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_MaxCSA);
        /// <summary>
        /// Unit is the last initializer; like every field here it is public and writable, so an
        /// assignment anywhere replaces the caption for all readers.
        /// </summary>
        public static string Unit = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Unit);

    }
}
