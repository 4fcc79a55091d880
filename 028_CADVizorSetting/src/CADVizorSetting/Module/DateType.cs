/*
 * Holds the string codes "MONTH" and "DAY" for date types.
 */
namespace CADVizorSetting.Module
{
    public class DateType
    {
        public const string M = "MONTH";
        public const string D = "DAY";
    }
}
