/*
 * Sends a make-shared request for one entity to the command that matches the entity's real type.
 * Which constructor was used decides how the entity is found: by its connectivity record or by its
 * id. Command maps Device to a device command, InlineConnector and Symbol to a connector command,
 * and Wire to a wire command that also gets the wire's parent entity. Run runs the chosen command
 * and returns its result. It returns false when the design has no document or the type has no
 * match.
 */
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using ZenbeNex.Kernel;
using ZenbeNex;
using CircuitDesignPresentor.Tool;
using Localization;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignCommands.DrawingCommand.Shared;
// using CircuitDesignCommands.DrawingCommand.Unshared; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using Lemonade;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CompositeAction;
using Lemonade.Mathmatics;
// using CircuitDesignCommands.DrawingCommand.Paste; (no file declares this namespace)
using DevExpress.XtraBars.Docking;

namespace CircuitDesignCommands.SharedCommand
{
    public class CreateSharedCmd : CircuitCommand
    {
        private readonly EntityConn _cvty;
        private readonly string _entityId;

        public CreateSharedCmd(ICircuitDesign design, EntityConn cvty) : base(design)
        {
            _cvty = cvty;
        }

        public CreateSharedCmd(ICircuitDesign design, string entityId): base(design)
        {
            _entityId = entityId;
        }

        public override bool Run()
        {
            if (_design == null || _design.CDocument == null)
                return false;

            // A null command means the entity's real type has none of the handled cases, so Run
            // reports false without doing anything.
            CircuitCommand command = Command();
            if (command != null)
            {
                return command.Run();
            }

            return false;
        }

        //输出命令类型
        private CircuitCommand Command()
        {
            EntityPack entity = GetEntity();

            //获取实体的真实类型
            EntityType entityType = EntityPack.GetRealType(entity);

            //切换操作
            switch (entityType)
            {
                case EntityType.Device:
                    return new CreateSharedDeviceCommand(_design, entity);
                case EntityType.InlineConnector:
                case EntityType.Symbol:
                    return new CreateSharedConnectorCommand(_design, entity);
                case EntityType.Wire:
                    // The wire command also needs the wire's parent entity, so the parent id is
                    // looked up first and then resolved to an entity.
                    string parentId = FindQueries.ParentEntityId(_design, entity);
                    EntityPack parent = FindQueries.EntityById<EntityPack>(_design, parentId);
                    return new CreateShareWireCommand(_design, entity, parent);
                default: return null;
            }
        }

        /// <summary>
        /// Each constructor sets only one of the two fields and leaves the other null. A non-null
        /// _cvty therefore means the connectivity constructor was used.
        /// </summary>
        private EntityPack GetEntity()
        {
            if (_cvty != null)
                return FindQueries.EntityByCvty<EntityPack>(_design, _cvty);
            else
                return FindQueries.EntityById<EntityPack>(_design, _entityId);
        }
    }

}
