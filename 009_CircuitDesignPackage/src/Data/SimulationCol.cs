/*
 * Supplies localized captions for simulation results: each public static field is filled by asking
 * the menu localizer for the caption of the MenuStrings member with the same name. The lookups run
 * once, during static initialization before the first static field is read, so every caption stays
 * in the language active at that moment and a later language change is not reflected. The fields
 * are neither const nor readonly, so any code can reassign them.
 */
using LocalizationPackage;
using Localization;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Every member except the constructor is static; if any caption lookup throws, the type
    /// initializer fails and each later access to the class throws TypeInitializationException.
    /// </summary>
    public class SimulationCol
    {
        /// <summary>
        /// The empty constructor sets nothing because all data is static, and creating an instance
        /// does not repeat the caption lookups.
        /// </summary>
        public SimulationCol()
        {
        }
        /// <summary>
        /// Each initializer calls GetMenuLocalizer again instead of sharing one result, and none
        /// reads another field, so their order does not change any value. A new caption follows the
        /// same pattern and needs a matching MenuStrings member, or the code does not compile.
        /// </summary>
        public static string SimulationResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationResult);
        public static string SimulationCurrnet = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationCurrnet);
        public static string SimulationCircuitConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationCircuitConnection);
        public static string SimulationCircuitConnectionResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationCircuitConnectionResult);
        public static string SimulationDescription = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationDescription);
        /// <summary>
        /// Start, end, load and power captions; the Pin and SQ variants are separate MenuStrings
        /// keys, not built from the base caption.
        /// </summary>
        public static string SimulationStartInfo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationStartInfo);
        public static string SimulationStartPinConectionInfo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationStartPinConectionInfo);
        public static string SimulationEndInfo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationEndInfo);
        public static string SimulationEndPin = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationEndPin);
        public static string SimulationLoad = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationLoad);
        public static string SimulationLoadPin = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationLoadPin);
        public static string SimulationLoadSQ = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationLoadSQ);
        /// <summary>
        /// Pin1 and Pin2 voltage captions are two independent lookups; nothing here derives one
        /// from the other.
        /// </summary>
        public static string SimulationLoadPin1Voltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationLoadPin1Voltage);
        public static string SimulationLoadPin2Voltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationLoadPin2Voltage);
        public static string SimulationFuse = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationFuse);
        public static string SimulationPowerInfo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationPowerInfo);
        public static string SimulationPowerPin = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationPowerPin);
        public static string SimulationResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationResistance);
        public static string SimulationRoutingInformation = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationRoutingInformation);
        public static string SimulationVoltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationVoltage);
        public static string SimulationVoltageDrop = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationVoltageDrop);
        public static string SimulationWiringProtecion = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationWiringProtecion);
        /// <summary>
        /// SimulationVoltageDrop_WiringProtecion is its own key, not a join of
        /// SimulationVoltageDrop and SimulationWiringProtecion; the underscore is part of the
        /// MenuStrings member name.
        /// </summary>
        public static string SimulationVoltageDropResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationVoltageDropResult);
        public static string SimulationVoltageDrop_WiringProtecion = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationVoltageDrop_WiringProtecion);
        public static string SimulationWatt = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationWatt);
        public static string SimulationAppliedVoltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationAppliedVoltage);
        public static string SimulationVoltageCriteria = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationVoltageCriteria);
        /// <summary>
        /// The numbered pair CorrectionResistance1 and CorrectionResistance2 maps to two separate
        /// keys, with the suffix kept in both field and key names.
        /// </summary>
        public static string SimulationCorrectionResistance1 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationCorrectionResistance1);
        public static string SimulationCorrectionResistance2 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationCorrectionResistance2);
        public static string SimulationFuseName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationFuseName);
        public static string SimulationFuseCapacity = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationFuseCapacity);
        /// <summary>
        /// Short-current captions share one stem, and the Criteria and Percent suffixes each select
        /// a different key.
        /// </summary>
        public static string SimulationShortCurrnet = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationShortCurrnet);
        public static string SimulationShortCurrnetCriteria = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationShortCurrnetCriteria);
        public static string SimulationShortCurrnetPercent = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationShortCurrnetPercent);
        public static string SimulationTemperature = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationTemperature);
        public static string SimulationCorrectionCurrent = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationCorrectionCurrent);
        public static string SimulationTotalResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationTotalResistance);
        public static string SimulationWireName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationWireName);
        public static string SimulationAllowableCurrnet = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationAllowableCurrnet);
        public static string SimulationTotalResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SimulationTotalResult);
        /// <summary>
        /// The last two fields drop the Simulation prefix but still read the MenuStrings member of
        /// the same name.
        /// </summary>
        public static string NormalCircuitCurrentResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NormalCircuitCurrentResult);
        public static string ShortCircuitCurrentResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ShortCircuitCurrentResult);

    }
}
