/*
 * Net entity that gathers pin ids; the list starts empty, so callers can append directly.
 */
using Migration.Logic.Model;
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public class LC_Net : LC_Base
    {
        public LC_Net()
        {
            BaseId = "";

            PinIds = new List<string>();
        }

        public List<string> PinIds { get; set; }
    }
}
