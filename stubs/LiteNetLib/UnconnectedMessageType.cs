// Stand-in for LiteNetLib (not the real library): the UnconnectedMessageType enum of the INetEventListener callback, written from the calls this project makes.
namespace LiteNetLib
{
    /// <summary>
    /// Kind of a message received outside a connection. The stand-in only carries messages
    /// between connected peers, so OnNetworkReceiveUnconnected is never raised.
    /// </summary>
    public enum UnconnectedMessageType
    {
        Default
    }
}
