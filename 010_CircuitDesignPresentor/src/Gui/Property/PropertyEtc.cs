/*
 * Static holder of localized captions for miscellaneous part properties, filled from the menu
 * localizer when the type initializes; several keys overlap with the other caption classes.
 */
using System;
using Localization;

namespace CircuitDesignPresentor.Gui.Property
{
    public class PropertyEtc
    {
        public static string Etc = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Etc);
        public static string Color = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Color);
        public static string WaterProof = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_WaterProof);
        /// <summary>
        /// Same uslbl_SealType key as PropertyCavity.SealType, and Plate below repeats
        /// PropertyCavity.Plate's key, so each pair shows the same text.
        /// </summary>
        public static string SealType = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_SealType);
        /// <summary>
        /// The field name differs from its key: PinNum reads uslbl_PinNo, the key behind
        /// PropertyPin.PinNo, so the two captions match.
        /// </summary>
        public static string PinNum = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_PinNo);
        public static string Plate = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Plate);
        public static string Material = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Material);
        public static string MaterialCode = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_MaterialCode);
        public static string Abbreviation = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Abbreviation);
        public static string SubWireNumber = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_SubWireNumber);
        /// <summary>
        /// CavityNumber uses its own uslbl_CavityNumber key, separate from
        /// PropertyCavity.CavityNo's uslbl_CavityNo, so the two may read differently.
        /// </summary>
        public static string CavityNumber = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_CavityNumber);
        public static string CoreNumber = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_CoreNumber);
        public static string Type = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_Type);
        public static string SubPart = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_SubPart);
        /// <summary>
        /// PartNo and PartType each have their own key, and none of these values is recomputed
        /// after initialization.
        /// </summary>
        public static string PartNo = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_PartNo);
        public static string PartType = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.uslbl_PartType);

    }
}
