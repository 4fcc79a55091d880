/*
 * Multicore entity whose constructor stamps fixed Type and SubType codes; the copy constructor
 * carries both over, and Copy also gives the copy a new Id.
 */
using MsgPack;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    public class MulticoreEntity : EntityPack
    {
        /// SubType
        [MessagePackMember(14)]
        public int SubType { get; set; }

        public MulticoreEntity()
        {
            Type = 6000;
            SubType = 6002;
        }

        public MulticoreEntity(MulticoreEntity me) : base(me)
        {
            Type = me.Type;
            SubType = me.SubType;
        }

        public override EntityPack Copy()
        {
            MulticoreEntity copy = new MulticoreEntity(this);
            // Without this the copy would keep the source's Id; the replacement comes from
            // Generator.NewId.
            copy.Id = Generator.NewId();
            return copy;
        }
    }
}
