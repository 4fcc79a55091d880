// Stand-in for the CVL licence server (not the real server): the listener on the "CVL" port,
// which refuses every check-out, check-in and validity request.
using System;
using LiteNetLib;
using LiteNetLib.Utils;
using NetDataAccess;

namespace CADvizor.Servers
{
    /// <summary>
    /// A request is a NetMessage whose Name is "&lt;Service&gt;/&lt;domain&gt;/&lt;app&gt;/&lt;user&gt;"
    /// (Service = CheckIn, CheckOut or Valid). No licence can be had here: every request is
    /// answered with a failure status, whatever the data, keys or dates say.
    /// </summary>
    internal sealed class LicenseServer : INetEventListener
    {
        public void OnPeerConnected(NetPeer peer)
        {
            Log.Info("CVL {0} connected", peer);
        }

        public void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo)
        {
            Log.Info("CVL {0} disconnected ({1})", peer, disconnectInfo.Reason);
        }

        public void OnNetworkError(NetEndPoint endPoint, int socketErrorCode)
        {
            Log.Error("CVL network error {0} on {1}", socketErrorCode, endPoint);
        }

        public void OnNetworkReceiveUnconnected(NetEndPoint remoteEndPoint, NetDataReader reader, UnconnectedMessageType messageType)
        {
        }

        public void OnNetworkLatencyUpdate(NetPeer peer, int latency)
        {
        }

        public void OnNetworkReceive(NetPeer peer, NetDataReader reader)
        {
            string error;
            NetMessage request = Wire.ReadRequest(reader, out error);
            if (request == null)
            {
                Log.Error("CVL {0}: {1}", peer, error);
                Wire.SendStatus(peer, Handshakes.SerializationException);
                return;
            }

            string[] parts = (request.Name ?? "").Split('/');
            if (parts.Length != 4)
            {
                Log.Info("CVL {0}: request '{1}' is not Service/domain/app/user; refused", peer, request.Name);
                Wire.SendStatus(peer, Handshakes.Fail);
                return;
            }

            Log.Info("CVL {0}: {1} of '{2}' for user '{3}' in domain '{4}' refused (this stand-in grants no licence)",
                peer, parts[0], parts[2], parts[3], parts[1]);
            Wire.SendStatus(peer, Handshakes.Fail);
        }
    }
}
