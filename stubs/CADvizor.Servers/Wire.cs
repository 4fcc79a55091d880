// Stand-in for the Auth, Middleware and CVL servers (not the real servers): reading requests and
// writing replies in the form the client's PersistentListener reads (a BSON NetMessage, or the
// 7-byte status packet FF FF FF <Int32 little endian>).
using System;
using LiteNetLib;
using LiteNetLib.Utils;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using NetDataAccess;

namespace CADvizor.Servers
{
    internal static class Wire
    {
        /// <summary>
        /// Reads one request: the client sends the BSON bytes of a NetMessage with no length
        /// prefix. Returns null (and the reason) when the bytes are not such a document.
        /// </summary>
        public static NetMessage ReadRequest(NetDataReader reader, out string error)
        {
            error = null;
            byte[] bytes = reader.GetRemainingBytes();
            try
            {
                NetMessage request = BsonSerializer.Deserialize<NetMessage>(bytes);
                if (request == null)
                    error = "empty message";
                else if (request.Queries == null)
                    request.Queries = new System.Collections.Generic.List<NetQuery>();
                return request;
            }
            catch (Exception e)
            {
                error = bytes.Length + " bytes that are not a BSON NetMessage (" + e.GetType().Name + ": " + e.Message + ")";
                return null;
            }
        }

        /// <summary>Sends a whole NetMessage as BSON; the class map writes only NetMessage fields and no _id.</summary>
        public static void SendMessage(NetPeer peer, NetMessage reply)
        {
            byte[] bytes = reply.ToBson();
            NetDataWriter writer = new NetDataWriter();
            writer.Put(bytes);
            peer.Send(writer, SendOptions.ReliableOrdered);
        }

        /// <summary>Sends a bare status, which the client turns into new NetMessage { Handshake = code }.</summary>
        public static void SendStatus(NetPeer peer, Handshakes code)
        {
            int value = (int)code;
            byte[] packet = new byte[7];
            packet[0] = 255;
            packet[1] = 255;
            packet[2] = 255;
            packet[3] = (byte)value;
            packet[4] = (byte)(value >> 8);
            packet[5] = (byte)(value >> 16);
            packet[6] = (byte)(value >> 24);
            NetDataWriter writer = new NetDataWriter();
            writer.Put(packet);
            peer.Send(writer, SendOptions.ReliableOrdered);
        }
    }
}
