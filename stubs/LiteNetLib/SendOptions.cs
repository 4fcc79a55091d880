// Stand-in for LiteNetLib (not the real library): the SendOptions delivery mode, written from the calls this project makes.
namespace LiteNetLib
{
    /// <summary>
    /// How a message is delivered. The stand-in carries every message over TCP, so each one
    /// arrives whole, once and in the order it was sent.
    /// </summary>
    public enum SendOptions
    {
        ReliableOrdered
    }
}
