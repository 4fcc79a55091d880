/*
 * Connector record built on SPart that adds a cavity count and a symbol flag, starting at 0 and
 * false.
 */
using System;

namespace NetDataPkg
{
    /// <summary>
    /// Connector Data Object
    /// </summary>
    public class SConnector : SPart
    {        
        public SConnector()
            :base()
        {
            this.NumberOfCavities = 0;
            this.ExistSymbol = false;
        }

        public virtual int NumberOfCavities { get; set; }

        public virtual bool ExistSymbol { get; set; }
    }
}
