/*
 * Starts drawing a shared connector. When the project's share-connection manager lists a match for
 * the entity, the entity and its counterpart are given relay and cable roles for an inline
 * connector tool. Otherwise a plain connector drawing tool is installed for the entity alone.
 */
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CreationTool;
using LocalizationPackage;
using Lemonade;
using ZenbeNex.Controller;
using ZenbeNex.CadExt;
// using Lemonade.Collections; (no file declares this namespace)
using ZenbeNex.Global;
using ZenbeNex;
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
using DevExpress.XtraEditors;
using CommPackage;
using AccessConfigService;

namespace CircuitDesignCommands.DrawingCommand.Shared
{
    public class CreateSharedConnectorCommand : CircuitCommand
    {
        private EntityPack _entity;

        public CreateSharedConnectorCommand(ICircuitDesign design, EntityPack entity)
            : base(design)
        {
            this._entity = entity;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            // The share record is looked up by the entity's id in the project's in-memory
            // share-connection manager.
            var sc = _design.Project.ShareConnMgrFromMemory.Find<CircuitDesignPackage.Connectivity.ShareConn>(_entity.Id);
            if (sc.ExistMatchs)
            {
                // With several matches, only the first entry of MatchIds supplies the counterpart,
                // which is then resolved to an EntityPack in this design.
                EntityPack other = CircuitDesignPackage.FindQueries.EntityById<EntityPack>(_design, sc.MatchIds.First().Value);
                EntityPack relayEntity = null;
                EntityPack cableEntity = null;
                EntityType etype = EntityPack.GetRealType(_entity);
                // An entity of any type but CableConn takes the relay role and its match the cable
                // role; a CableConn entity gives the reverse.
                if (etype != EntityType.CableConn)
                {
                    relayEntity = _entity;
                    cableEntity = other;
                }
                else
                {
                    relayEntity = other;
                    cableEntity = _entity;
                }
                _design.Presentor.Controller = new InlineConnectorDrawTool(_design, relayEntity, cableEntity);
            }
            else
            {
                _design.Presentor.Controller = new ConnectorDrawTool(_design, this._entity, true);
            }
            return true;
        }
    }
}
