/*
 * Ties a logical control expression to a list of part assignment entries. LogicalControl and the
 * list start empty, while Id stays null until set.
 */
using System.Collections.Generic;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Model.Harnesses
{
    public class OptionExpression
    {
        #region public properties

        public string Id { get; set; }

        public string LogicalControl { get; set; }

        public IList<AssignmentInfo> PartAssignments { get; set; }

        #endregion

        #region public methods

        public OptionExpression()
        {
            LogicalControl = "";
            PartAssignments = new List<AssignmentInfo>();
        }

        #endregion
    }
}
