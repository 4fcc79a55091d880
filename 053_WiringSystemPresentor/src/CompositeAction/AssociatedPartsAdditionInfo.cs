using System.Linq.Expressions;
// using WiringSystem.Model.Assemblies; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.Assemblies.Extensions; (no file declares this namespace)
using WiringSystem.Model;
using ZenbeNex;

namespace WiringSystem.Presentor.CompositeAction
{
    // this class is used while adding associate parts
    public class AssociatedPartsAdditionInfo
    {        
        // whenever un associated parts to be updated there are given along with this information
        public AssociatedPartsAdditionInfo( PartAssignment parentPartAssignment, AssignmentInfo childAssignmentInfo,
                                        BaseItem Item, IFigure childAssignmentFigure, string subMaterialsText, double qty )
        {
            // All values are stored as given; no argument is checked for null.
            ParentPartAssignment = parentPartAssignment;
            ChildAssignmentInfo = childAssignmentInfo;
            ChildAssignmentsFigure = childAssignmentFigure;
            this.Item = Item;
            SubMaterialsText = subMaterialsText;
            SubMaterailQty = qty;
        }

        /// <summary>
        /// Leaves the item, figure, sub-material text and quantity at their defaults (null and 0).
        /// </summary>
        public AssociatedPartsAdditionInfo( PartAssignment parentPartAssignment, AssignmentInfo childAssignmentInfo )
        {
            ParentPartAssignment = parentPartAssignment;
            ChildAssignmentInfo = childAssignmentInfo;            
        }        

        public PartAssignment ParentPartAssignment { get; set; }        
        public AssignmentInfo ChildAssignmentInfo { get; set; }

        public BaseItem Item { get; set; }
        public IFigure ChildAssignmentsFigure { get; set; }

        public string SubMaterialsText { get; set; }
        /// <summary>
        /// Quantity of the sub-material named in the sub-material text.
        /// </summary>
        public double SubMaterailQty { get; set; }
    }   
}
