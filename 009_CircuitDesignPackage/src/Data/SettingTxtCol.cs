/*
 * Setting keys in snake_case that differ from the constant names, for example Editreinforcement is
 * "edit_reinforcement_mode".
 */
namespace CircuitDesignPackage.Data
{
    public class SettingTxtCol
    {
        public const string Crosshair = "cross_hair";
        public const string Autolayout = "auto_layout";
        public const string Wirespecsymbol = "wirespec_symbol";
        public const string Editreinforcement = "edit_reinforcement_mode";
    }
}
