/*
 * Creates a shared copy of an existing entity by dispatching to a type-specific shared-creation
 * command. The entity is found from a connectivity element or from an id, depending on which
 * constructor was used. Command picks the command by the entity's real type. Run returns that
 * command's result, or false when the design or document is missing or the type has no matching
 * case.
 */
using Lemonade.Core;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage;

namespace CircuitDesignCommands.SharedCommand
{
    public class CreateSharedCmd : CircuitCommand
    {
        readonly EntityConn _cvty;
        readonly string _entityId;

        public CreateSharedCmd(ICircuitDesign design, EntityConn cvty) : base(design)
        {
            _cvty = cvty;
        }

        public CreateSharedCmd(ICircuitDesign design, string entityId)
            : base(design)
        {
            _entityId = entityId;
        }

        public override bool Run()
        {
            if (this._design == null || this._design.CDocument == null) 
                return false;

            CircuitCommand comm = Command();
            if (comm != null)
            {
                bool ret = comm.Run();
                return ret;
            }

            return false;
        }

        private CircuitCommand Command()
        {
            // ConnectivityElement -> EntityPack
            EntityPack entity = GetEntity();
            switch (EntityPack.GetRealType(entity))
            {
                case EntityType.Device:
                    return new DrawingCommand.Shared.CreateSharedDeviceCommand(_design, entity);
                case EntityType.PseudoConnector:
                case EntityType.MultiPair:
                    return new DrawingCommand.Shared.CreateSharedConnectorCommand(_design, entity);
                // A multiple-wire member is passed on together with its parent entity, which is
                // looked up through the parent id.
                case EntityType.MultipleWire:
                    string parId = FindQueries.ParentEntityId(_design, entity);
                    EntityPack mwireEntity = FindQueries.EntityById<EntityPack>(_design, parId);
                    return new DrawingCommand.Shared.CreateShareWireCommand(_design, entity, mwireEntity);
            }

            return null;
        }

        private EntityPack GetEntity()
        {
            if (_cvty != null)
                return FindQueries.EntityByCvty<EntityPack>(_design, _cvty);
            else
                return FindQueries.EntityById <EntityPack>(_design, _entityId);
        }
    }
}
