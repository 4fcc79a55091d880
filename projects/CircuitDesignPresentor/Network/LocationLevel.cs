// Written from its callers because no file of the tree held it: the levels the manufacturing tree
// (CVTreeStructure "MfgTree") gives its nodes. The numbers are those the older twins of the same
// code compare against (010 NMCProjectDelete removes the children at levels 1 and 3 where the
// 051 copy names VehicleFamily and Assembly; 010 NMCProjectImporter treats level 0 as the vehicle
// node; 010 NMCDiagramCopy creates diagram nodes at level 2).
namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Level of a node in the manufacturing tree; kept in CVTreeNode.Level as an int.
    /// </summary>
    public enum LocationLevel
    {
        Vehicle = 0,
        VehicleFamily = 1,
        Diagram = 2,
        Assembly = 3,
    }
}
