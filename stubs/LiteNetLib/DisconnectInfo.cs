// Stand-in for LiteNetLib (not the real library): DisconnectInfo and DisconnectReason, passed to OnPeerDisconnected, written from the calls this project makes.
namespace LiteNetLib
{
    /// <summary>Why a connection ended.</summary>
    public enum DisconnectReason
    {
        /// <summary>The connection could not be made, or the remote side refused the connect key.</summary>
        ConnectionFailed,
        /// <summary>Nothing was heard from the remote side for longer than DisconnectTimeout.</summary>
        Timeout,
        /// <summary>The remote side closed the connection.</summary>
        RemoteConnectionClose,
        /// <summary>Reading from the connection failed.</summary>
        SocketReceiveError,
        /// <summary>Writing to the connection failed.</summary>
        SocketSendError
    }

    /// <summary>Details of an ended connection.</summary>
    public struct DisconnectInfo
    {
        public DisconnectReason Reason;

        /// <summary>The socket error code when a socket error ended the connection, otherwise 0.</summary>
        public int SocketErrorCode;
    }
}
