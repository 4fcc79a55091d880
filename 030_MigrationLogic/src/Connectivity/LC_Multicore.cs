/*
 * Multicore entity grouping its conductors by id, with one shield conductor id, an indicator id
 * and a type string; all start empty, the conductor list as a new list.
 */
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public class LC_Multicore : LC_Base
    {
        public LC_Multicore()
        {
            ConductorIds = new List<string>();
            ShieldConductorId = "";
            IndicatorId = "";
            Type = "";
            BaseId = "";
        }

        public string Type { get; set; }
        public List<string> ConductorIds { get; set; }
        public string ShieldConductorId { get; set; }
        public string IndicatorId { get; set; }
    }
}
