// Stand-in for LiteNetLib (not the real library): NetEndPoint, the address of a remote side, written from the calls this project makes.
using System.Net;

namespace LiteNetLib
{
    /// <summary>An IP address and port.</summary>
    public sealed class NetEndPoint
    {
        internal readonly IPEndPoint EndPoint;

        internal NetEndPoint(IPEndPoint endPoint)
        {
            EndPoint = endPoint;
        }

        public string Host
        {
            get { return EndPoint.Address.ToString(); }
        }

        public int Port
        {
            get { return EndPoint.Port; }
        }

        public override bool Equals(object obj)
        {
            NetEndPoint other = obj as NetEndPoint;
            return other != null && EndPoint.Equals(other.EndPoint);
        }

        public override int GetHashCode()
        {
            return EndPoint.GetHashCode();
        }

        public override string ToString()
        {
            return EndPoint.ToString();
        }
    }
}
