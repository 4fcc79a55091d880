using System.Collections.Generic;
using CircuitDesignPackage.Document;
using Lemonade.Mathmatics;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Wire's route information for making a Sublist table by loft origins
    /// </summary>
    public class SublistRouteInfo
    {
        /// <summary>
        /// Wire name
        /// </summary>
        public string wireName { get; set; }

        /// <summary>
        /// pair name for twist 
        /// </summary>
        public string pair { get; set; }

        /// <summary>
        /// pair name for HV wire
        /// </summary>
        public string HV_pair { get; set; }

        /// <summary>
        /// Left conenctor ID
        /// </summary>
        public string L_ciID { get; set; }

        /// <summary>
        /// Right conenctor ID
        /// </summary>
        public string R_ciID { get; set; }

        /// <summary>
        /// Wire's object ID list. From L_ciID to R_ciID
        /// </summary>
        public List<string> Path { get; set; }

        /// <summary>
        /// Route length
        /// </summary>
        public double RouteLength { get; set; }

        /// <summary>
        /// Cablegeometry's computed cutting length 
        /// </summary>
        public double cuttingLength { get; set; }
        /// <summary>
        /// No defaults are set, so Path starts null and callers must create it before adding.
        /// </summary>
        public SublistRouteInfo()
        {
            
        }
    }
}
