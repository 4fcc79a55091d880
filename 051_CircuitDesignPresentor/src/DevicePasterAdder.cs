/*
 * Turns a copied device schematic into a DevicePaster. Its child schematics that are part of the
 * copy are split into pins and connectors, and the paster is registered in the filter result under
 * the device's Connectivity id.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using ZenbeNex;
namespace CircuitDesignPresentor
{
    public class DevicePasterAdder : PasterAdder
    {
        public DevicePasterAdder(ICircuitDesign design, CopyDocument doc) : base(design, doc)
        {
        }
        public override void Add(SchmConn schm, PasterFilterResult pfr)
        {
            DevicePaster dp = new DevicePaster(_design, pfr) { OrgSelfSchm = schm };
            foreach (string childId in ((Connectivity)schm).ChildIds.Keys)
            {
                // Children outside the copied set are skipped, so the paster holds only pins and
                // connectors that are themselves being pasted.
                if (!Contains(childId))
                {
                    continue;
                }
                var childSchm = _doc.SchmMgr.Find<SchmConn>(childId);
                EntityType childType = (EntityType)childSchm.Type;
                if (childType == EntityType.Pin)
                {
                    dp.OrgPinSchms.Add(childSchm);
                    continue;
                }
                // 找到的是Connector
                dp.OrgConnectorSchms.Add(childSchm);
            }
            pfr.Devices.Add(((Connectivity)schm).Id, dp);
        }
    }
}
