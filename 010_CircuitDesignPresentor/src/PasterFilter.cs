/*
 * Sorts the schms of a copy document by entity type and hands each one to a type-specific paste
 * adder. All adders write into one PasterFilterResult. Multicores are handled in a second pass
 * after the wire loop, so the wires they own can be moved out of the general wire map. Primitive
 * figures listed in the copy info are added last.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using Lemonade.Mathmatics;
using Lemonade;
using CircuitDesignPresentor.Edit;
using System.Windows.Forms;
using ZenbeNex.View;
using CircuitDesignPackage.Schematic;
// using CircuitDesignPackage.Mfg; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Attr; (no file declares this namespace)

namespace CircuitDesignPresentor
{
    public class PasterFilter
    {
        private readonly ICircuitDesign _design;
        private readonly CopyInfo _ci;

        public PasterFilter(ICircuitDesign pastedDesign, CopyInfo ci)
        {
            _design = pastedDesign;
            // The filter keeps the value returned by ci.Copy() instead of ci, and both the adders
            // and the result use it.
            _ci = ci.Copy();
        }

        public PasterFilterResult Do()
        {
            var pfr = new PasterFilterResult(_design, _ci);
                
            var devicePasterAdd = new DevicePasterAdder(_design, _ci.Document);
            var connectorPasterAdd = new ConnectorPasteAdder(_design, _ci.Document);
            var wirePasterAdd = new WirePasteAdder(_design, _ci.Document);
            var annoPasteAdder = new AnnotationPasterAdder(_design, _ci.Document);
            var multiCorePasterAdder = new MulticorePasteAdder(_design, _ci.Document);

            CopyDocument doc = _ci.Document;
            foreach (var cty in doc.SchmMgr.Entities.Values)
            {
                var segSchm = cty as SchmConn;
                var entityType = (EntityType) segSchm.Type;
                // Types not listed here, and the listed types that only break, add nothing to the
                // result.
                switch (entityType)
                {
                    case EntityType.Device_Annotation:
                    case EntityType.Device_Dimension:
                    case EntityType.Device_LeaderDimension:
                    case EntityType.Device_LeaderText:
                    case EntityType.Device_Ordinate_Dimension:
                    case EntityType.Device_Polyline:
                        break;
                    case EntityType.Annotation_Symbol:
                        annoPasteAdder.Add(segSchm, pfr);
                        break;
                    case EntityType.Paper_Symbol:
                        break;
                    case EntityType.Device_Symbol:
                    case EntityType.Device_Block:
                        devicePasterAdd.Add(segSchm, pfr);
                        break;
                    case EntityType.Connector_Symbol:
                    case EntityType.Connector_Block:
                    case EntityType.Connector_Shell:
                    case EntityType.Telecom_Symbol:
                    case EntityType.Telecom_Block:
                    case EntityType.Telecom_Shell:
                        connectorPasterAdd.Add(segSchm, pfr);
                        break;
                    case EntityType.Wire_Symbol:
                    case EntityType.SYMBOL_WIRE_PAGECON:
                        wirePasterAdd.Add(segSchm, pfr);
                        break;
                    case EntityType.Conn_Symbol:
                        break;
                }
            }

            // This must run after the loop, because it looks up the wire pasters that the loop put
            // into pfr.Wires.
            AddMulticoresAfterRepair(pfr, multiCorePasterAdder, doc);
            AddPrimitives(pfr);
            
            return pfr;
        }

        private static void AddMulticoresAfterRepair(PasterFilterResult pfr, MulticorePasteAdder mpa, CopyDocument doc)
        {
            foreach (var cty in doc.SchmMgr.Entities.Values)
            {
                var segSchm = cty as SchmConn;
                var entityType = (EntityType)segSchm.Type;
                if (entityType == EntityType.Connector_MultiCore)
                {
                    mpa.Add(segSchm, pfr);
                }
            }

            // A wire pasted on its own that belongs to a multicore is added to that multicore's
            // WirePasters and removed from pfr.Wires, so the multicore alone holds it. Wires that
            // were never pasted are skipped.
            foreach (var mpaster in pfr.Multicores.Values)
            {
                foreach (SchmConn orgWire in mpaster.OrgWireSchms)
                {
                    if (pfr.Wires.ContainsKey(orgWire.Id))
                    {
                        mpaster.WirePasters.Add(pfr.Wires[orgWire.Id]);
                        pfr.Wires.Remove(orgWire.Id);
                    }
                }
            }
        }

        private void AddPrimitives(PasterFilterResult pfr)
        {
            // One primitive paster is added for each figure id recorded in the copy info, keyed by
            // that id.
            foreach (var uniqueName in _ci.PrimitiveFigureIds.Keys)
            {
                pfr.Primitives.Add(uniqueName, new PrimitiveFigurePaster(_design, pfr, uniqueName));
            }
        }
    }
}
