/*
 * Holds grid link records grouped under a string column key; the constructor starts the map empty
 * so callers can add lists to it without a null check.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)

namespace CircuitDesignPresentor.DesignRuleCheck.Grid
{
    public class GridLinkTable
    {
        public GridLinkTable()
        {
            RecordsPerColumn = new Dictionary<string, List<GridLinkRecord>>();
        }
        
        public Dictionary<string, List<GridLinkRecord>> RecordsPerColumn { get; set; }
    }
}
