/*
 * Represents a splice as a pin container whose Type is Splice and which starts with one created
 * pin. Copy clones it through the copy constructor and then assigns a new Id.
 */
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// splice 외부 정보를 표시하는 클래스
    /// </summary>
    public class SpliceEntity : PinContainerEntity
    {
        public SpliceEntity()
        {
            Type = (int)EntityType.Splice;
            // A new splice starts with one pin counted as created.
            NumOfPinCreated = 1;
        }

        //For Deep copy
        public SpliceEntity(SpliceEntity se) : base(se)
        {
            Type = se.Type;
        }

        public override EntityPack Copy()
        {
            SpliceEntity copied = new SpliceEntity(this);
            copied.Id = Generator.NewId();
            return copied;
        }


    }
}
