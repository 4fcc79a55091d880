/*
 * Conductor subtype that adds an indicator id, starting empty, and inherits PindIds.
 */
namespace Migration.Logic.Connectivity
{
    public class LC_Shield : LC_Conductor
    {
        public LC_Shield()
        {
            BaseId = "";
            IndicatorId = "";
        }
        public string IndicatorId { get; set; }
    }
}
