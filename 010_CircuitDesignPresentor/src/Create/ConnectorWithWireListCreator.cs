/*
 * Wraps connector circuit creation as an operation. Operate runs Do, which returns null when no
 * connector manager was given; otherwise it passes the design and manager to
 * CreationHelper.CreateConnectorCircuit and returns that result.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Create
{
    public class ConnectorWithWireListCreator : IOperation
    {
        private ICircuitDesign _design = null;
        private ConnectorManager _cm = null;
        public ConnectorWithWireListCreator(ICircuitDesign design, ConnectorManager cm)
        {
            this._design = design;
            this._cm = cm;
        }

        public EntityOperationInfo Operate()
        {
            EntityOperationInfo opInfo = this.Do();
            return opInfo;
        }

        private EntityOperationInfo Do()
        {
            if (this._cm == null)
                return null;

            EntityOperationInfo opInfo = CreationHelper.CreateConnectorCircuit(this._design, this._cm);
            return opInfo;
        }
    }
}
