/*
 * Builds a DevicePaster for one device schematic and records it in the filter result, splitting
 * the device's child schematics into pins and connectors.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using System;

namespace CircuitDesignPresentor
{
    #region Device Paster Adder


    public class DevicePasterAdder : PasterAdder
    {
        public DevicePasterAdder(ICircuitDesign design, CopyDocument doc)
            : base(design, doc)
        {
        }

        public override void Add(SchmConn schm, PasterFilterResult pfr)
        {
            DevicePaster dp = new DevicePaster(_design, pfr) { OrgSelfSchm = schm };

            foreach (string str in schm.ChildIds.Keys)
            {
                // Children whose id fails the inherited Contains check are left out of both lists.
                if (!Contains(str)) continue;

                SchmConn child = _doc.SchmMgr.Find<SchmConn>(str);
                EntityType type = (EntityType)child.Type;

                // Any child type other than Pin is treated as a connector.
                if (type == EntityType.Pin)
                    dp.OrgPinSchms.Add(child);
                else
                    dp.OrgConnectorSchms.Add(child);
            }

            // The paster is registered under the device schematic's own id.
            pfr.Devices.Add(schm.Id, dp);
        }
    }

    #endregion
}
