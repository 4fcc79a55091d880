/*
 * Conductor entity holding its pin ids in PindIds; LC_Shield extends it with an indicator id.
 */
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public class LC_Conductor : LC_Base
    {
        public LC_Conductor()
        {
            BaseId = "";
            PindIds = new List<string>();
        }

        public List<string> PindIds { get; set; }
    }
}
