/*
 * Collects the connectivity and schematic connections of a pin owner that are to be updated,
 * keeping at most one SchmConn per schematic id.
 */
using CircuitDesignPackage.Connectivity;
using System.Collections.Generic;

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

        public PinOwnerUpdateInfo(EntityConn cvty, SchmConn schm) : this()
        {
            // A null cvty leaves the empty EntityConn made by this(), so UptCvty is not null after
            // construction.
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
        /// Only the first SchmConn seen for an id is stored. Later calls with that id return the
        /// stored entry and ignore the object passed in.
        /// </summary>
        public SchmConn PinOwnerSchmUpdator(SchmConn schm)
        {
            if (!UptSchmMap.ContainsKey(schm.Id))
            {
                SchmConn copy = new SchmConn(schm);
                UptSchmMap.Add(schm.Id, copy);
            }

            return UptSchmMap[schm.Id];
        }
    }
}
