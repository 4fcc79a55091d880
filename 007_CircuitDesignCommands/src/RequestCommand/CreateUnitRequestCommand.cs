using System;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex;
using ZenbeNex.Helper;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
// using CircuitDesignPresentor.Helper.DrawingHelper; (no file declares this namespace)
// using CircuitDesignPresentor.Helper.ListHelper; (no file declares this namespace)
// using CircuitDesignPresentor.Helper.Generator; (no file declares this namespace)
// using CircuitDesignPresentor.Helper.DragMoveHelper; (no file declares this namespace)
// using CircuitDesignPresentor.Helper.EntityInfoBuilder; (no file declares this namespace)

using CircuitDesignPresentor.Network;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.View; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Entity.Symbol; (no file declares this namespace)
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Helper.EntityLoader; (no file declares this namespace)
using CircuitDesignCommands.DrawingCommand;


namespace CircuitDesignCommands.RequestCommand
{
    /// <summary>
    /// Turns a pending unit request into the matching create command, chosen by the request's
    /// entity type.
    /// </summary>
    public class CreateUnitRequestCommand : CircuitCommand
    {
        private string _requestId;

        public CreateUnitRequestCommand(ICircuitDesign design, string requestId)
            :base(design)
        {
            _requestId = requestId;
        }

        public override bool Run()
        {
            // Every step below reads the unit request manager, so a design without a document or
            // manager fails here instead of throwing.
            if (_design == null || _design.CDocument == null || _design.CDocument.UnitRequestMgr == null)
                return false;

            // Returns false both when the request id is unknown and when its type is neither a
            // device nor a connector kind.
            CircuitCommand command = Command();
            if (command != null)
            {
                bool isExcuted = command.Run();
                return isExcuted;
            }

            return false;
        }

        private CircuitCommand Command()
        {
            UnitRequest unitRequest = _design.CDocument.UnitRequestMgr.Find<UnitRequest>(_requestId);
            if (unitRequest == null)
                return null;

            // The request stores its type as an int, so it is compared against EntityType values
            // cast to int.
            if (unitRequest.Type == (int)EntityType.Device)
            {
                return new CreateDeviceCommand(_design, _requestId);
            }
            else if (unitRequest.Type == (int)EntityType.Connector || unitRequest.Type == (int)EntityType.Connector || unitRequest.Type == (int)EntityType.MulticoreConnector)
            {
                // The entity type is passed on so one connector command can serve both plain and
                // multicore connectors.
                return new CreateConnectorCommand(_design, (EntityType)unitRequest.Type, _requestId);
            }
            else
                return null; 
        }
    }
}
