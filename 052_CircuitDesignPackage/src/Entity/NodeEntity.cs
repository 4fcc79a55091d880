/*
 * Entity subclass adding nothing; construction is left entirely to EntityPack.
 */
namespace CircuitDesignPackage.Entity
{
    public class NodeEntity : EntityPack
    {
        public NodeEntity() : base()
        { }
    }
}
