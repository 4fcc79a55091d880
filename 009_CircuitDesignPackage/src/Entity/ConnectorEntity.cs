/*
 * Defines a connector entity with type 3000 whose used revision number starts at -1; copies keep
 * both values and get a freshly generated id.
 */
namespace CircuitDesignPackage.Entity
{
    public class ConnectorEntity : PinContainerEntity
    {
        #region Constructor
        public ConnectorEntity()
        {
            Type = 3000;
            UsedRevisionNumber = -1;
        }

        public ConnectorEntity(ConnectorEntity ce) : base(ce)
        {
            Type = ce.Type;
            UsedRevisionNumber = ce.UsedRevisionNumber;
        }

        public override EntityPack Copy()
        {
            return new ConnectorEntity(this) { Id = Generator.NewId() };
        }
        #endregion
    }
}
