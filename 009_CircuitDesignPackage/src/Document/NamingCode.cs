/*
 * Holds numbering state serialized with MessagePack: a start number defaulting to 1 and a count
 * defaulting to 0.
 */
namespace CircuitDesignPackage.Document
{
    public class NamingCode
    {
        private int m_StartNumber;

        /// <summary>
        /// Keys 1 and 2 identify these values in the MessagePack data, so changing them alters how
        /// stored data maps back.
        /// </summary>
        [MsgPack.Serialization.MessagePackMember(1)]
        public int StartNumber
        {
            get { return m_StartNumber; }
            set { m_StartNumber = value; }
        }
        private int m_HasbeenCreateds;

        [MsgPack.Serialization.MessagePackMember(2)]
        public int HasbeenCreateds
        {
            get { return m_HasbeenCreateds; }
            set { m_HasbeenCreateds = value; }
        }

        public NamingCode()
        {
            StartNumber = 1;
            HasbeenCreateds = 0;
        }
    }
}
