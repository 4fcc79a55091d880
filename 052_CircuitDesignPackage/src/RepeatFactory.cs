/*
 * Pairs a RepeatType with an entity id, defaulting to RepeatType.None and an empty id.
 */
namespace CircuitDesignPackage
{
    public class RepeatFactory
    {
        public RepeatType repeatType { get; set; }
        public string entityId { get; set; }
        public RepeatFactory()
        {
            repeatType = RepeatType.None;
            entityId = string.Empty;
        }
    }
}
