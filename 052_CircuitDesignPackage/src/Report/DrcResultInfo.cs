/*
 * Holds one design-check result: the design id, schematic, connectivity and entity objects it
 * concerns and a message, plus related objects grouped by design id. Callers build it with the
 * five-argument constructor, then add related objects through AddReference.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Report
{
    public class DrcResultInfo
    {
        public string KeyID { get; set; }
        public string DgnId { get; set; }
        public SchmConn Schm { get; set; }
        public EntityConn Cvty { get; set; }
        public EntityPack Enty { get; set; }

        public List<string> refDesingIds { get; set; }
        public List<string> refTexts { get; set; }
        public Dictionary<string, List<SchmConn>> refSchms { get; set; }
        public Dictionary<string, List<EntityConn>> refCvties { get; set; }
        public Dictionary<string, List<EntityPack>> refEnts { get; set; }

        public string Msg { get; set; }

        /// <summary>
        /// Starts every reference collection empty, so AddReference and readers need no null
        /// checks.
        /// </summary>
        public DrcResultInfo() 
        {
            refDesingIds = new List<string>();
            refTexts = new List<string>();
            refSchms = new Dictionary<string, List<SchmConn>>();
            refCvties = new Dictionary<string, List<EntityConn>>();
            refEnts = new Dictionary<string, List<EntityPack>>();
        }
        /// <summary>
        /// Chains to the empty constructor first so the reference collections exist; KeyID stays
        /// unset here.
        /// </summary>
        public DrcResultInfo(string dgnId, SchmConn schm, EntityConn cvty, EntityPack ce, string nm) : this()
        {
            DgnId = dgnId;
            Schm = schm;
            Cvty = cvty;
            Enty = ce;
            Msg = nm;
        }

        /// <summary>
        /// Appends each non-null object to its own map under dgnId, creating the list on first use;
        /// a null object adds nothing, and refDesingIds and refTexts are left alone. Example: two
        /// calls with one dgnId and a schm leave refSchms[dgnId] holding two entries.
        /// </summary>
        public void AddReference(string dgnId, SchmConn schm, EntityConn cvty, EntityPack enty)
        {
            if (schm != null)
            {
                if (refSchms.ContainsKey(dgnId)) refSchms[dgnId].Add(schm);
                else refSchms.Add(dgnId, new List<SchmConn>() { schm });
            }

            if (cvty != null)
            {
                if (refCvties.ContainsKey(dgnId)) refCvties[dgnId].Add(cvty);
                else refCvties.Add(dgnId, new List<EntityConn>() { cvty });
            }

            if (enty != null)
            {
                if (refEnts.ContainsKey(dgnId)) refEnts[dgnId].Add(enty);
                else refEnts.Add(dgnId, new List<EntityPack>() { enty });
            }
        }
    }
}
