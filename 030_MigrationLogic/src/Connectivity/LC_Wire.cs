/*
 * Wire entity joining a from-pin and a to-pin by id, with a CenterStripSplice list of strings; all
 * start empty, so an unset end reads as an empty string, not null.
 */
using Migration.Logic.Model;
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public class LC_Wire : LC_Base
    {
        public LC_Wire()
        {
            BaseId = "";
            FromPinId = "";
            ToPinId = "";
            CenterStripSplice = new List<string>();
        }
        public List<string> CenterStripSplice { get; set; }
        public string FromPinId { get; set; }
        public string ToPinId { get; set; }
    }
}
