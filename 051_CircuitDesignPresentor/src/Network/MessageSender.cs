/*
 * Holds one NetMessage and, on Send, passes it to PersistentNetwork.SendToMiddleware, returning
 * whatever message that call hands back.
 */
using NetDataAccess;
using MessageBox = System.Windows.Forms.MessageBox;
using LiteNetLib;
using LiteNetLib.Utils;
using MongoDB.Bson;

namespace CircuitDesignPresentor.Network
{
    public class MessageSender
    {
        private NetMessage _nm;

        const int MAX_DELAY = 3 * 60 * 1000;

        public MessageSender(NetMessage nm)
        {
            _nm = nm;
        }

        public NetMessage Send(bool stopImmediately = true)
        {
            NetMessage nMsg = PersistentNetwork.SendToMiddleware(_nm);
            return nMsg;
        }
    }
}
