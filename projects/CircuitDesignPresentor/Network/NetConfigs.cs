// Written from its callers because no file of the tree held it: PersistentNetwork (010 and 051)
// reads these three values when it builds a NetManager and sets MaxDisconnectionTimeout from
// access.ini ([Settings] ConnectionTimeout). The starting values are LiteNetLib's own defaults.
namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Settings of the client's UDP connections, shared by every connection PersistentNetwork opens.
    /// </summary>
    public static class NetConfigs
    {
        /// <summary>
        /// Milliseconds without a word from the server after which a connection counts as lost.
        /// </summary>
        public static int MaxDisconnectionTimeout = 5000;

        /// <summary>
        /// Smallest latency, in milliseconds, a NetManager simulates.
        /// </summary>
        public static int MinLatency = 30;

        /// <summary>
        /// Largest latency, in milliseconds, a NetManager simulates.
        /// </summary>
        public static int MaxLatency = 100;
    }
}
