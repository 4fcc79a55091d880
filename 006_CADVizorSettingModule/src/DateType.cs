/*
 * Holds two string constants whose values are "MONTH" and "DAY".
 */
namespace CADVizorSetting.Module
{
    public class DateType
    {
        public const string M = "MONTH";
        public const string D = "DAY";

    }
}
