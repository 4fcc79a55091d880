/*
 * Serializable naming counter: StartNumber defaults to 1 and HasbeenCreateds to 0, stored as
 * MessagePack members 1 and 2.
 */
using MsgPack.Serialization;

namespace CircuitDesignPackage.Document
{
    public class NamingCode
    {
        public NamingCode()
        {
            StartNumber = 1;
            HasbeenCreateds = 0;
        }

        [MessagePackMember(1)]
        public int StartNumber { get; set; }
        [MessagePackMember(2)]
        public int HasbeenCreateds { get; set; }
    }
}
