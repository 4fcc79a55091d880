// Written from its caller (051 Controller/ConnectorController.cs) because no file of the tree held
// it. PinOwnerCollisionChecker.CheckContactConnectorEdge returns the number of plug edges the
// connector touches, 0 when it touches none; default_keep is that 0.
namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Results of PinOwnerCollisionChecker.CheckContactConnectorEdge.
    /// </summary>
    public static class ContactConnectorDirection
    {
        /// <summary>
        /// The connector touches no plug edge and keeps its place.
        /// </summary>
        public const int default_keep = 0;
    }
}
