/*
 * Detaches a schematic connector from its parent and from the airwire pins under it. Do finds the
 * connector's connectivity entity and gets update copies from LinkDataGen.Poui. It then passes the
 * connector's copy and the connectivity copy to Updator. Updator removes their ids from the
 * parent's copies and clears their ParentId. It then runs DisConnectPin for each child of
 * airwire-pin type.
 */
using System;
using System.Collections.Generic;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;

using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Entity.Common; (no file declares this namespace)
// using CircuitDesignPackage.Entity.DB; (no file declares this namespace)
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.AppDatas; (no file declares this namespace)

using ZenbeNex;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Connection.DisConnection
{
    public class DisConnectConnector
    {
        private ICircuitDesign _design;
        private LinkActionData _lad;
        private SchmConn _schm;
        public DisConnectConnector(ICircuitDesign design, LinkActionData lad,
            SchmConn schm)
        {
            _design = design;
            _lad = lad;
            _schm = schm;
        }
        public void Do()
        {
            EntityConn cn = FindQueries.Cvty(_design, _schm);
            // When the connector has no connectivity entity, nothing is changed.
            if (cn == null) return;

            //Relationship Update
            PinOwnerUpdateInfo inf = LinkDataGen.Poui(_lad, _schm, cn);

            // Updator works on the connector copy taken from the update map by this connector's
            // Id, not on the connector passed to the constructor.
            Updator(inf.UptSchmMap[_schm.Id], inf.UptCvty);
        }

        public void Updator(SchmConn updateSchm, EntityConn updateCvty)
        {
            SchmConn schm;
            EntityConn cn;
            PinOwnerUpdateInfo inf;

            if (!string.IsNullOrEmpty(updateSchm.ParentId))
            {
                schm = FindQueries.Schm(_design, updateSchm.ParentId);
                cn = FindQueries.Cvty(_design, schm);

                // The parent link is removed only when the parent has a connectivity entity;
                // otherwise ParentId stays set.
                if (cn != null)
                {
                    inf = LinkDataGen.Poui(_lad, schm, cn);

                    inf.UptSchmMap[schm.Id].RmvChildId(updateSchm.Id);
                    inf.UptCvty.RmvChildId(updateCvty.Id);

                    updateSchm.ParentId = "";
                    updateCvty.ParentId = "";
                }
            }

            // Only the keys of ChildIds are read. Children missing from the design, and children
            // of any other type, are skipped.
            foreach (KeyValuePair<string, string> item in updateSchm.ChildIds)
            {
                schm = FindQueries.Schm(_design, item.Key);
                if (schm == null) { }
                else
                {
                    if (schm.Type == (int)EntityType.AirwirePin)
                    {
                        // Each pin disconnect is given the Inline value of the updated connector.
                        DisConnectPin dc = new DisConnectPin(_design, _lad, schm, updateSchm.Inline);
                        dc.Do();
                    }
                }
            }
        }
    }
}
