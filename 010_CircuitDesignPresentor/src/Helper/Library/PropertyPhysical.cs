/*
 * Holds the captions used to label the physical properties of library items, as public static
 * strings. Each field is filled once, when the class is first used, by asking the menu localizer
 * for the caption of a MenuStrings key. Each value therefore reflects the language active at that
 * moment. Two fields are fixed literals that bypass the localizer.
 */
using System.Windows.Forms;
using System.Drawing;


using Lemonade;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Foundation;

using CommPackage;
using NetDataPkg;

using CircuitDesignPresentor.IO;

using Localization;
using LocalizationPackage;

namespace CircuitDesignPresentor.Helper.Library
{
    /// <summary>
    /// The fields are static and not readonly, so one shared set of captions serves every caller
    /// and any code can reassign them. They are set in declaration order when the type is first
    /// accessed.
    /// </summary>
    public class PropertyPhysical
    {
        public static string Physical = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Physical);
        public static string Size = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Size);
        public static string Weight = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Weight);
        public static string InsertionForce = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_InsertionForce);
        public static string InsertionSound = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_InsertionSound);
        public static string LowTempRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_LowTempRange);

        public static string HighTempRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_HighTempRange);
        public static string LowHumidityRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_LowHumidityRange);
        public static string HighHumidityRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_HighHumidityRange);
        public static string WaterProofCapability = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_WaterProofCapability);
        public static string Thickness = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Thickness);
        public static string Width = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Width);
        public static string Height = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Height);
        public static string Depth = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Depth);
        public static string Strip = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Strip);
        public static string SQ_L = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_SQ_L);
        public static string SQ_H = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_SQ_H);
        public static string CSA = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_CSA);
        /// <summary>
        /// AWG and SQ are the only captions given as literals, so they read the same in every
        /// language.
        /// </summary>
        public static string AWG = "AWG";
        public static string SQ = "SQ";
        public static string JCSA = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_JCSA);
        public static string OutsideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_OutsideDiameter);
        public static string SpecificWeight = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_SpecificWeight);
        public static string Diameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Diameter);
        public static string MaxDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_MaxDiameter);
        public static string InsulatedThickness = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_InsulatedThickness);
        public static string AllowableLowTemp = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_AllowableLowTemp);
        public static string AllowableHighTemp = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_AllowableHighTemp);
        public static string StandardLength = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_StandardLength);
        public static string MinOutSideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_MinOutsideDiameter);
        public static string MaxOutSideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_MaxOutsideDiameter);
        public static string MinCSA = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_MinCSA);
        public static string MaxCSA = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_MaxCSA);
        /// <summary>
        /// Like every localized field here, this caption stays as first loaded even if the menu
        /// language changes later.
        /// </summary>
        public static string Unit = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Library_Unit);
     
    }
}
