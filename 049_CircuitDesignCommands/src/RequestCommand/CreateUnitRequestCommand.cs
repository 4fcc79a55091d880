/*
 * Turns a stored unit request into the matching creation command and runs it at once. Run checks
 * that a circuit document with a UnitRequestMgr exists. Command finds the request by id and
 * chooses a command from its Type, and the delegate's result is returned. A missing request or an
 * unsupported type gives false.
 */
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;

namespace CircuitDesignCommands.RequestCommand
{
    public class CreateUnitRequestCommand : CircuitCommand
    {
        private string _requestId;

        public CreateUnitRequestCommand(ICircuitDesign design, string requestId)
            : base(design)
        {
            _requestId = requestId;
        }

        public override bool Run()
        {
            // The || short-circuits, so UnitRequestMgr is read only once both _design and
            // CDocument are known to be non-null.
            if (!(_design != null && _design.CDocument != null)
                || _design.CDocument.UnitRequestMgr == null)
                return false;

            CircuitCommand command = Command();
            if (command != null)
            {
                bool result = command.Run();
                return result;
            }
            else
                return false;
        }


         /// <summary>
         /// Returns null when no UnitRequest has this id, so Run returns false.
         /// </summary>
         private CircuitCommand Command()
        {
            UnitRequest r =
                _design.CDocument.UnitRequestMgr.Find<UnitRequest>(_requestId);
            if (r == null) return null;

                    // DEVICE maps to CreateDeviceCommand, and CABLE or RACK to
                    // CreateConnectorCommand with Type cast back to EntityType. Example: Type RACK
                    // gives CreateConnectorCommand(_design, EntityType.RACK, id).
                    if (r.Type == (int)EntityType.DEVICE)
                        return new CreateDeviceCommand(_design, _requestId);

                    if (r.Type == (int)EntityType.CABLE || r.Type == (int)EntityType.CABLE ||
                        r.Type == (int)EntityType.RACK)
                        return new CreateConnectorCommand(_design, (EntityType)r.Type, _requestId);

                    return null;
        }
    }
}
