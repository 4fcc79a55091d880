/*
 * Detaches a device from the plugs it holds and disconnects its pins, staging each change in the
 * shared LinkActionData instead of editing the design directly. Do finds the device's connectivity
 * entry and gets its pin-owner update record. Updator then walks the staged child ids: plug-type
 * children get their staged parent ids cleared and are queued for removal, and pin children are
 * passed to DisConnectPin. The queued children are removed from both staged child lists only after
 * the walk.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Connection;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Connection.DisConnection
{
    public class DisConnectDevice
    {
        private ICircuitDesign _design;
        private LinkActionData _lad;

        private SchmConn _schm;


        public DisConnectDevice(ICircuitDesign design, LinkActionData lad, SchmConn schm)
        {
            _design = design;
            _lad = lad;
            _schm = schm;
        }

        public void Do()
        {
            EntityConn cvty = FindQueries.Cvty(_design, _schm);
            // When the schematic has no connectivity entry, nothing is staged.
            if (cvty == null) return;

            PinOwnerUpdateInfo poui= LinkDataGen.Poui(_lad, _schm, cvty);
            // Works on the staged copies held by the update record, not on the live design
            // objects.
            Updator(poui.UptSchmMap[_schm.Id], poui.UptCvty);
        }

        private void Updator(SchmConn updateSchm, EntityConn updateCvty)
        {
            // Removals are collected here and applied after the loop, so ChildIds is not changed
            // while it is being enumerated.
            List<SchmConn> removeConns = new List<SchmConn>();
            foreach (KeyValuePair<string,string> kv in updateSchm.ChildIds)
            {
                // Child ids that no longer resolve to a schematic are skipped.
                SchmConn childSchm = FindQueries.Schm(_design, kv.Key);
                if (childSchm == null) continue;
                
                // The plugs a device holds: a connector part (3000) or a plug (3002), as the 051 copy tests.
                if (childSchm.Type == MfgConstant.CT_PER || childSchm.Type == MfgConstant.CT_PLUG)
                {
                    EntityConn childCvty = FindQueries.Cvty(_design, childSchm);
                    if (childCvty == null) continue;

                    PinOwnerUpdateInfo childCvtyAndSchm = LinkDataGen.Poui(_lad, childSchm, childCvty);

                    SchmConn uptChildSchm = childCvtyAndSchm.UptSchmMap[childSchm.Id];
                    EntityConn uptChildCvty = childCvtyAndSchm.UptCvty;
                    // A plug with no staged connectivity copy is left attached.
                    if (uptChildCvty == null) continue;

                    // The parent link is cleared on both the schematic and the connectivity copy,
                    // so neither layer still points at the device.
                    uptChildSchm.ParentId = "";
                    uptChildCvty.ParentId = "";

                    removeConns.Add(uptChildSchm);
                }

                if (childSchm.Type == MfgConstant.CT_P)
                {
                    // DisConnectPin gets the same LinkActionData, so its staged changes join this
                    // action's records.
                    DisConnectPin disConnect = new DisConnectPin(_design, _lad, childSchm, false);
                    disConnect.Do();
                }
            }

            foreach (SchmConn removeConn in removeConns)
            {
                updateSchm.RmvChildId(removeConn.Id);
                // The connectivity side is keyed by the child's EntityConnId, not by its schematic
                // Id.
                updateCvty.RmvChildId(removeConn.EntityConnId);
            }
        }

    }
}
