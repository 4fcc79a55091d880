/*
 * Pairs a repeat type with an entity id as mutable state; a new instance starts with
 * RepeatType.None and an empty id rather than null.
 */
namespace CircuitDesignPackage
{
    public class RepeatFactory
    {
        private RepeatType m_RepeatType;
        private string m_EntityId;

        public RepeatType repeatType
        {
            get { return m_RepeatType; }
            set { m_RepeatType = value; }
        }

        public string entityId
        {
            get { return m_EntityId; }
            set { m_EntityId = value; }
        }
        public RepeatFactory()
        {
            repeatType = RepeatType.None;
            entityId = string.Empty;
        }
    }
}
