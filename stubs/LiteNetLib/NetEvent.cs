// Stand-in for LiteNetLib (not the real library): the queued event that NetManager.PollEvents hands to the listener.
namespace LiteNetLib
{
    internal enum NetEventKind
    {
        Connected,
        Disconnected,
        Receive,
        Error,
        LatencyUpdate
    }

    internal sealed class NetEvent
    {
        public NetEventKind Kind;
        public NetPeer Peer;
        public byte[] Data;
        public DisconnectInfo Info;
        public int SocketErrorCode;
    }
}
