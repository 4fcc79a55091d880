// Stand-in for LiteNetLib (not the real library): the INetEventListener callbacks, written from the calls this project makes.
namespace LiteNetLib
{
    /// <summary>
    /// Receives the events of a NetManager. All callbacks run on the thread that calls
    /// NetManager.PollEvents.
    /// </summary>
    public interface INetEventListener
    {
        void OnPeerConnected(NetPeer peer);

        void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo);

        void OnNetworkError(NetEndPoint endPoint, int socketErrorCode);

        void OnNetworkReceive(NetPeer peer, Utils.NetDataReader reader);

        void OnNetworkReceiveUnconnected(NetEndPoint remoteEndPoint, Utils.NetDataReader reader, UnconnectedMessageType messageType);

        void OnNetworkLatencyUpdate(NetPeer peer, int latency);
    }
}
