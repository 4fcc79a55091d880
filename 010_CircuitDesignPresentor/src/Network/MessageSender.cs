/*
 * Wraps a single NetMessage, and Send passes it to the persistent middleware connection and
 * returns the reply.
 */
namespace CircuitDesignPresentor.Network
{
    using NetDataPkg;
    using NetDataAccess;

    public class MessageSender
    {
        private const int MAX_DELAY = 180000;

        private NetMessage _msg;

        public MessageSender(NetMessage  msg)
        {
            _msg = msg;
        }

        public NetMessage Send(bool stopImmediately = true)
        {
            NetMessage reply = PersistentNetwork.SendToMiddleware(_msg);
            return reply;
        }
    }
}
