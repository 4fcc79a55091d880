/*
 * Defines a pool record, named by talrimex, connector and pair strings, that groups PairWires
 * lists by string key in optWiresMap. PairWires is a flat set of string and double fields per
 * wire, all starting empty or zero.
 */
using System.Collections.Generic;
using MongoRepository;

using WiringSystem.Model;
using WiringSystem.Presentor.Management.UserAuthMgr;

namespace WiringSystem.Presentor.Management
{
    public class MFGPretOrderPool
    {
        public MFGPretOrderPool()
        {
            talrimexName = "";
            connName = "";
            pairNo = "";
            // The map starts empty; a key has no list until a caller adds one, so readers must
            // check for the key before indexing.
            optWiresMap = new Dictionary<string, List<PairWires>>();
        }

        public string talrimexName { get; set; }

        public string connName { get; set; }

        public string pairNo { get; set; }

        public Dictionary<string, List<PairWires>> optWiresMap { get; set; }
    }

  
    public class PairWires
    {
        /// <summary>
        /// Every string starts empty and every double starts at zero, so unset numeric fields read
        /// as 0.0 rather than missing.
        /// </summary>
        public PairWires()
        {
            internalNumber = "";
            CIR_NAME = "";
            WIR_NAME = "";
            CSA = 0.0;
            COL = "";
            DIM = 0.0;
            PIN = "";
            HALF_STRIP = 0.0;
            routeKey = "";
            c_MAT = "";
            a_dim = 0.0;
            fw_in = 0.0;
            tw_in = 0.0;
            dim_p = 0.0;
        }

        public string internalNumber { get; set; }

        public string CIR_NAME { get; set; }

        public string WIR_NAME { get; set; }

        public double CSA { get; set; }

        public string COL { get; set; }
        
        public double DIM { get; set; }
        
        public string PIN { get; set; }
        
        public double HALF_STRIP { get; set; }
        
        public string routeKey { get; set; }
        
        public string c_MAT { get; set; }
        
        public double a_dim { get; set; }
        
        public double fw_in { get; set; }
        
        public double tw_in { get; set; }
        
        public double dim_p { get; set; }
    }
}
