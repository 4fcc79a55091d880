/*
 * Pairs a from end with a to end, each named by a name, an id and a request id. All strings start
 * empty and NodeIds starts at 1.
 */
namespace CircuitDesignPackage.Entity.Request
{
    public class PinMap
    {
        public PinMap()
        {
            NodeIds = 1;
            FromName = string.Empty;
            FromId = string.Empty;
            FromRequestId = string.Empty;
            ToName = string.Empty;
            ToId = string.Empty;
            ToRequestId = string.Empty;
        }

        public int NodeIds { get; set; }
        public string FromName { get; set; }
        public string FromId { get; set; }
        public string FromRequestId { get; set; }
        public string ToName { get; set; }
        public string ToId { get; set; }
        public string ToRequestId { get; set; }
    }
}
