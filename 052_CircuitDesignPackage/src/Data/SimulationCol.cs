/*
 * Holds 42 localized captions for simulation results, each read from the menu localizer when the
 * type is initialized. Every field is a public, non-readonly static string. A caption therefore
 * keeps its first fetched text even if the language changes later, unless some code assigns a new
 * value, which every reader then sees.
 */
using LocalizationPackage;
using Localization;

namespace CircuitDesignPackage.Data
{

    /// <summary>
    /// Every member is static and none is const, so reading any caption needs the static
    /// initializer to have run. If any one GetCaption call throws, the runtime raises
    /// TypeInitializationException, and later access to any of these fields fails, not just the
    /// caption that failed.
    /// </summary>
    public class SimulationCol
    {
        /// <summary>
        /// The constructor does nothing. The captions belong to the type, so an instance neither
        /// holds nor refreshes them.
        /// </summary>
        public SimulationCol() { }

        /// <summary>
        /// Initializers run in the order written, and each one calls GetMenuLocalizer again rather
        /// than sharing one localizer. The trailing comments record Korean text beside some
        /// lookups, but the code does not use them.
        /// </summary>
        public static string SimulationResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.예측결과); //"예측결과";
        public static string SimulationCurrnet = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전류);//"전류";
        public static string SimulationCircuitConnection = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.회로연결);//"회로연결";
        public static string SimulationCircuitConnectionResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.회로연결결과);//"회로연결 결과";
        public static string SimulationDescription = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.설명);
        public static string SimulationStartInfo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.시작위치정보); // "시작위치 정보";
        public static string SimulationStartPinConectionInfo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.시작핀);
        public static string SimulationEndInfo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.종료위치정보);// "종료위치 정보";
        public static string SimulationEndPin = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.종료핀);// "종료 핀";
        public static string SimulationLoad = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.부하);// "부하";
        public static string SimulationLoadPin = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.부하핀);
        public static string SimulationLoadSQ = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.부하SQ);// "부하SQ";
        public static string SimulationLoadPin1Voltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.부하핀전압);// "부하핀전압";
        public static string SimulationLoadPin2Voltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.부하핀1전압);
        public static string SimulationFuse = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.퓨즈);
        public static string SimulationPowerInfo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전원위치정보);
        public static string SimulationPowerPin = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전원핀);
        public static string SimulationResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.저항);
        public static string SimulationRoutingInformation = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.경로정보);
        public static string SimulationVoltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전압);
        public static string SimulationVoltageDrop = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전압강하);
        public static string SimulationWiringProtecion = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.배선보호); //"배선보호";
        public static string SimulationVoltageDropResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전압강하결과);
        public static string SimulationVoltageDrop_WiringProtecion = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전압강하배선보호);
        public static string SimulationWatt = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전력);
        public static string SimulationAppliedVoltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.인가전압);
        public static string SimulationVoltageCriteria = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전압기준);
        public static string SimulationCorrectionResistance1 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.보정저항1);
        public static string SimulationCorrectionResistance2 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.보정저항2);
        public static string SimulationFuseName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.퓨즈이름);
        public static string SimulationFuseCapacity = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.퓨즈용량);
        public static string SimulationShortCurrnet = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.단락전류);
        public static string SimulationShortCurrnetCriteria = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.단락전류기준);
        public static string SimulationShortCurrnetPercent = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.단락전류백분율);
        public static string SimulationTemperature = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.온도);
        public static string SimulationCorrectionCurrent = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.보정전류);
        public static string SimulationTotalResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.총저항);
        public static string SimulationWireName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.전선이름);
        public static string SimulationAllowableCurrnet = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.허용전류);
        public static string SimulationTotalResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.총결과);
        /// <summary>
        /// These last two fields are the only ones without the Simulation prefix, so references to
        /// them must use these names as written.
        /// </summary>
        public static string NormalCircuitCurrentResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.정상회로전류결과);
        public static string ShortCircuitCurrentResult = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.단락회로전류결과);

    }
}
