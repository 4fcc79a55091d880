/*
 * Defines a node entity that adds nothing to EntityPack beyond an empty constructor.
 */
namespace CircuitDesignPackage.Entity
{
    public class NodeEntity : EntityPack
    {
        public NodeEntity()
        {
        }
    }
}
