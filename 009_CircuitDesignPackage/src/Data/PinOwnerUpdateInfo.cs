/*
 * Holds the connectivity data to update for a pin owner: one EntityConn and a map of SchmConn
 * objects keyed by their Id. Each map entry is a new SchmConn built from the object passed in.
 */
using System.Collections.Generic;

using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Data
{
    public class PinOwnerUpdateInfo
    {
        public EntityConn UptCvty { get; set; }
        public Dictionary<string, SchmConn> UptSchmMap { get; set; }

        public PinOwnerUpdateInfo()
        {
            UptCvty = new EntityConn();
            UptSchmMap = new Dictionary<string, SchmConn>();
        }

        /// <summary>
        /// A null argument leaves the default from this() in place: an empty EntityConn or an empty
        /// map.
        /// </summary>
        public PinOwnerUpdateInfo(EntityConn cvty, SchmConn schm)
            : this()
        {
            if (cvty != null)
            {
                UptCvty = new EntityConn(cvty);
            }
            if (schm != null)
            {
                UptSchmMap.Add(schm.Id, new SchmConn(schm));
            }
        }

        /// <summary>
        /// Returns the entry for schm.Id, creating it from schm only on the first request; a later
        /// call with the same Id returns the stored entry and ignores the new schm.
        /// </summary>
        public SchmConn PinOwnerSchmUpdator(SchmConn schm)
        {
            if (!UptSchmMap.ContainsKey(schm.Id))
            {
                SchmConn newSchmConn = new SchmConn(schm);
                UptSchmMap.Add(schm.Id, newSchmConn);
            }
            return UptSchmMap[schm.Id];
        }
    }
}
