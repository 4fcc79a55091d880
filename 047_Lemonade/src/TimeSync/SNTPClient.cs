using System.Net.Sockets;

namespace TimeSync
{
    /// <summary>
    /// Define how the LeapIndicator value in the SNTP packet should be interpreted
    /// </summary>
    public enum _LeapIndicator
    {
        /// <summary>
        /// No Warning
        /// </summary>
        NoWarning = 0,
        /// <summary>
        /// Last minute has 61 seconds
        /// </summary>
        LastMinute61 = 1,
        /// <summary>
        /// Last minute has 59 seconds
        /// </summary>
        LastMinute59 = 2,
        /// <summary>
        /// Alarm
        /// </summary>
        Alarm = 3
    }

    /// <summary>
    /// Define how the Stratum value in the SNTP packet should be interpreted
    /// </summary>
    public enum _Stratum
    {
        /// <summary>
        /// Unspecified
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// Primary Reference
        /// </summary>
        PrimaryReference = 1,
        /// <summary>
        /// Secondary Reference
        /// </summary>
        SecondaryReference = 2,
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved = 3
    }
               
    /// <summary>
    /// Define how the Mode value in the SNTP packet should be interpreted
    /// </summary>
    public enum _Mode
    {
        /// <summary>
        /// Symmetric Active
        /// </summary>
        SymmetricActive = 0,
        /// <summary>
        /// Symmetric Passive
        /// </summary>
        SymmetricPassive = 1,
        /// <summary>
        /// Client
        /// </summary>
        Client = 2,
        /// <summary>
        /// Server
        /// </summary>
        Server = 3,
        /// <summary>
        /// Broadcast
        /// </summary>
        Broadcast = 4,
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 5
    }
}
