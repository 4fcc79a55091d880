/*
 * Bundles one entity with its connectivity, schematic connections and usage as the unit that the
 * un-share convertors build, check and pass between steps.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Create.UnShare
{
    public class UnShareModelPack
    {
        public EntityPack Entity;
        public EntityConn Cvty;
        /// <summary>
        /// Keyed by schematic id. SetSchm ignores null and keeps the first schematic stored for a
        /// repeated id.
        /// </summary>
        public Dictionary<string, SchmConn> SchmMap;
        public Usage Usage;

        public UnShareModelPack()
        {
            SchmMap = new Dictionary<string, SchmConn>();
        }

        /// <summary>
        /// All four parts must be present; this is the test the convertors use before queueing or
        /// converting.
        /// </summary>
        public bool IsConfigured
        {
            get
            {
                if (Entity == null) return false;
                if (Cvty == null) return false;
                if (!ExistSchm) return false;
                if (Usage == null) return false;
                return true;
            }
        }

        public bool ExistSchm
        {
            get
            {
                if (SchmMap == null) return false;
                if (SchmMap.Count == 0) return false;
                return true;
            }
        }

        /// <summary>
        /// Null when empty; otherwise the dictionary's first entry, which the convertors treat as
        /// the model's schematic.
        /// </summary>
        public SchmConn FirstSchm
        {
            get
            {
                if (!ExistSchm) return null;
                return SchmMap.First().Value;
            }
        }

        public void SetSchm(SchmConn schm)
        {
            if (schm == null) return;
            if (SchmMap.ContainsKey(schm.Id)) return;
            SchmMap.Add(schm.Id, schm);
        }
    }
}
