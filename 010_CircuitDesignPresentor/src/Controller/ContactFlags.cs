/*
 * Holds the connection state of a contact as four independent flags and answers whether a new
 * connection is still allowed. The default constructor clears all four flags, while the
 * three-argument constructor leaves SharedConductorFromToCompletion at false.
 */
namespace CircuitDesignPresentor.Controller
{
    class ContactFlags
    {
        public ContactFlags(bool pinConnected, bool pointPointConnected, bool offpageGlued)
        {
            this.PinConnected = pinConnected;
            this.PointPointConnected = pointPointConnected;
            this.OffpageGlued = offpageGlued;
        }

        public ContactFlags()
        {
            this.Clear();
        }

        public bool PinConnected { get; set; }
        public bool PointPointConnected { get; set; }
        public bool OffpageGlued { get; set; }
        public bool SharedConductorFromToCompletion { get; set; }

        public void Clear()
        {
            this.PinConnected = false;
            this.PointPointConnected = false;
            this.OffpageGlued = false;
            this.SharedConductorFromToCompletion = false;
        }

        /// <summary>
        /// The sharedWireFromToCompletion argument sets the SharedConductorFromToCompletion
        /// property.
        /// </summary>
        public void Set(bool pinConnected, bool pointPointConnected, bool offpageGlued, bool sharedWireFromToCompletion)
        {
            this.PinConnected = pinConnected;
            this.PointPointConnected = pointPointConnected;
            this.OffpageGlued = offpageGlued;
            this.SharedConductorFromToCompletion = sharedWireFromToCompletion;
        }

        /// <summary>
        /// OffpageGlued is the only flag that does not block a connection. For example, with only
        /// OffpageGlued set to true the result is true, but setting PointPointConnected as well
        /// makes it false.
        /// </summary>
        public bool CanConnect
        {
            get
            {
                if (this.PinConnected || this.PointPointConnected || this.SharedConductorFromToCompletion)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
