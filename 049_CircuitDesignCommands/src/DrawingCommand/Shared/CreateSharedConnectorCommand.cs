/*
 * Places a shared connector from the entity given at construction. Its ShareConn record is looked
 * up by the entity's id in the project's in-memory share manager. If matches exist, an
 * InlineConnectorDrawTool joins the entity with its match. Otherwise a ConnectorDrawTool is
 * started with true as its third argument, where the request-based connector command passes false.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CommPackage;
using ZenbeNex;
using ZenbeNex.View;
using System.Linq;
using AccessConfigService;
namespace CircuitDesignCommands.DrawingCommand.Shared
{
    public class CreateSharedConnectorCommand : CircuitCommand
    {
        private EntityPack _entity;

        public CreateSharedConnectorCommand(ICircuitDesign design, EntityPack entity) : base(design)
        {
            _entity = entity;
        }

        public override bool Run()
        {
            if (_design == null) return false;

            var sc = _design.Project.ShareConnMgrFromMemory.Find<ShareConn>(_entity.Id);
            
            if (sc.ExistMatchs)
            {
                //매치가 존재하는 경우 inlineConnector 그려준다.
                var matchEntityId = sc.MatchIds.First().Value;
                var matchEntity = FindQueries.EntityById<EntityPack>(_design, matchEntityId);

                EntityPack hostEntity = null, guestEntity = null;
                // An McuPin entity is always the host. For any other type, the matched entity is
                // the host and the given one becomes the guest.
                if (EntityPack.GetRealType(_entity) == EntityType.McuPin)
                {
                    hostEntity = _entity;
                    guestEntity = matchEntity;
                }
                else
                {
                    hostEntity = matchEntity;
                    guestEntity = _entity;
                }

                _design.Presentor.Controller = new InlineConnectorDrawTool(_design, hostEntity, guestEntity);
            }
            else
            {
                _design.Presentor.Controller = new ConnectorDrawTool(_design, _entity, true);
            }
            return true;
        }
    }
}
