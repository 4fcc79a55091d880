/*
 * Hands out editable copies of schematic connections, one per id, and records for each the update
 * action that replaces the original with its copy. The actions are only collected here; callers
 * fetch them from UptSchmActions and run them. OrgSchms and NewSchms expose the originals and the
 * copies under the same ids.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Kernel; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor
{
    public class SchmFactory
    {
        private Dictionary<string, SchmConn> _orgSchms = new Dictionary<string, SchmConn>();
        private Dictionary<string, SchmConn> _uptSchms = new Dictionary<string, SchmConn>();

        private List<AbstractAction> _uptActions = new List<AbstractAction>();

        public SchmConn UptSchm(ICircuitDesign design, string schmId)
        {
            // Checking the cache first skips the design lookup for ids that were already copied.
            if (_uptSchms.ContainsKey(schmId))
                return _uptSchms[schmId];

            SchmConn orgSchm = FindQueries.Schm(design, schmId);

            return UptSchm(design, orgSchm);

        }

        public SchmConn UptSchm(ICircuitDesign design, SchmConn orgSchm)
        {
            if (orgSchm == null) return null;

            // Returning the existing copy keeps all edits for one id on a single object and stops
            // the Add calls below from throwing on a duplicate key.
            if (_uptSchms.ContainsKey(orgSchm.Id))
                return _uptSchms[orgSchm.Id];

            _orgSchms.Add(orgSchm.Id, orgSchm);

            SchmConn uptSchm = new SchmConn(orgSchm);

            _uptSchms.Add(orgSchm.Id, uptSchm);

            _uptActions.Add(new UpdateEntityAction(design.CDocument.SchematicConnMgr, orgSchm, uptSchm));

            return uptSchm;
        }
        public List<AbstractAction> UptSchmActions()
        {
            return _uptActions;
        }
        public Dictionary<string, SchmConn> OrgSchms
        {
            get { return _orgSchms; }
        }
        public Dictionary<string, SchmConn> NewSchms
        {
            get { return _uptSchms; }
        }
    }
}
