/*
 * Sends one prepared NetMessage to a peer and waits for one reply. On connection the message goes
 * out as BSON bytes, a received packet is deserialized into the reply, and a disconnect or network
 * error marks failure. The caller polls while CanPollEvent is true, then reads ReceiveMsg, which
 * stays null if failure came first.
 */
using LiteNetLib;
using LiteNetLib.Utils;
using MongoDB.Bson;
using NetDataAccess;
using NetDataPkg;
using MongoDB.Bson.Serialization;

namespace CircuitDesignPresentor.Network
{
    public class DefaultListener : INetEventListener
    {
        private NetMessage _sndMsg;
        private NetMessage _rcvMsg;
        /// <summary>
        /// Neither flag is ever cleared, so one listener serves a single exchange.
        /// </summary>
        private bool _receive = false;
        private bool _error = false;

        public DefaultListener(NetMessage sendMsg)
        {
            _sndMsg = sendMsg;
        }

        public void OnPeerConnected(NetPeer peer)
        {
            var bytes = _sndMsg.ToBson();
            var writer = new NetDataWriter();
            writer.Put(bytes);
            peer.Send(writer, SendOptions.ReliableOrdered);
        }

        public void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo)
        {
            _error = true;
        }

        public void OnNetworkError(NetEndPoint endPoint, int socketErrorCode)
        {
            _error = true;
        }

        public void OnNetworkReceive(NetPeer peer, NetDataReader reader)
        {
            // The whole remaining payload is read as one BSON document, matching the single Put
            // made in OnPeerConnected.
            byte[] bMsg = reader.GetRemainingBytes();
            _rcvMsg = BsonSerializer.Deserialize<NetDataAccess.NetMessage>(bMsg);
            _receive = true;
        }

        public void OnNetworkReceiveUnconnected(NetEndPoint remoteEndPoint, NetDataReader reader,
            UnconnectedMessageType messageType)
        {
        }

        public void OnNetworkLatencyUpdate(NetPeer peer, int latency)
        {
        }

        public bool CanPollEvent
        {
            get { return !_receive && !_error; }
        }

        public NetMessage ReceiveMsg
        {
            get { return _rcvMsg; }
        }
    }
}
