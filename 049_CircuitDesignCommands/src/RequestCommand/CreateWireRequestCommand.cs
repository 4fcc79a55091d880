/*
 * Turns a stored wire request into a CreateWireCommand and runs it at once. Run checks that a
 * circuit document with a UnitRequestMgr exists, and Command finds the WireRequest by id and
 * checks its type. The delegate's result is returned, and false is returned for a missing request
 * or any type other than NET.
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
    public class CreateWireRequestCommand : CircuitCommand
    {
        private string _requestId;

        public CreateWireRequestCommand(ICircuitDesign design, string requestId)
            : base(design)
        {
            _requestId = requestId;
        }

        public override bool Run()
        {
            // The || short-circuits, so UnitRequestMgr is read only once both _design and
            // CDocument are non-null.
            if (!(_design != null && _design.CDocument != null)
                || _design.CDocument.UnitRequestMgr == null)
                return false;

            var command = Command();
            if (command != null)
            {
                return command.Run();
            }
            else
                return false;
        }

        private CircuitCommand Command()
        {
            WireRequest request =
                _design.CDocument.UnitRequestMgr.Find<WireRequest>(_requestId);
            if (request == null) return null;

            // Only requests of type NET are handled. Any other type yields null, and Run returns
            // false.
            if (request.Type == (int)EntityType.NET)
                return new CreateWireCommand(_design, _requestId);

            return null;
        }
    }
}
