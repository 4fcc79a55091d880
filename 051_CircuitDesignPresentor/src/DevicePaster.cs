/*
 * Pastes a device entity. It first runs the base pin-container paste, then creates one PinPaster
 * per original pin schm. It then attaches the pasted connector children to the new schm and
 * connectivity entity and adds the paste items. Last, it rewrites the device's on and off pin
 * tables to point at the pasted pins.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Schematic;
// using CommonLibrary2; (no file declares this namespace)
using System.Collections.Generic;
// using StringResources = CircuitDesignResource.PlotCircuitDesignResource; (no file declares this class; the alias is not used)

namespace CircuitDesignPresentor
{
    public class DevicePaster : PinContainerPaster
    {
        public DevicePaster(ICircuitDesign design, PasterFilterResult pfr)
            : base(design, pfr)
        {
            // Starts empty; it must be filled before CreatePasteItems for connectors to be linked.
            OrgConnectorSchms = new List<SchmConn>();
        }

        public List<SchmConn> OrgConnectorSchms { get; set; }

        public override void CreatePasteItems()
        {
            base.CreatePasteItems();
            foreach (SchmConn orgSelfSchm in OrgPinSchms)
            {
                PinPaster pp = new PinPaster(_design, _pfr, this) { OrgSelfSchm = orgSelfSchm };
                pp.CreatePasteItems();
                PastePins.Add(pp);
            }
            foreach (SchmConn orgChildSchm in OrgConnectorSchms)
            {
                // The filter result maps the original schm id to the pasted schm id, and that id
                // to its pasted connectivity id.
                string pastedId = _pfr.PastedSchmId(orgChildSchm.Id);
                string pastedCvtyId = _pfr.PastedCvtyId(pastedId);
                PasteSchm.AddChildId(pastedId);
                PasteCvty.AddChildId(pastedCvtyId);
            }

            AddPasteItems();

            // Runs last, because it needs PastePins filled and each pin's pasted entity created.
            ReplaceInOutPinTableIds();
        }

        private void ReplaceInOutPinTableIds()
        {
            if (PasteEnty == null) return;

            DeviceEntity newDevice = PasteEnty as DeviceEntity;
            if (newDevice == null) return;

            // Nothing to rewrite when the paste made no DeviceEntity or both pin tables are empty.
            if (newDevice.OnPinTable.Count == 0 && newDevice.OffPinTable.Count == 0) return;

            Dictionary<string, string> replacingDict = new Dictionary<string, string>();
            foreach (var pinPaster in PastePins)
            {
                if (pinPaster.PasteEnty == null){ continue; }

                // First swaps the pin's original schm id for its pasted schm id in both tables.
                ChangeTablePin(newDevice, pinPaster.OrgSelfSchm.Id, pinPaster.PasteSchm.Id);

                string originId = pinPaster.PasteEnty.Id;

                if (!_pfr.NewToOldEntityIds.ContainsKey(originId)) //SpliceSetConvJob에서 생성된 Pin은 _pfr.NewToOldEntityIds에서 찾을 수 없어 Skip 처리함 
                {
                    continue; 
                }
                // NewToOldEntityIds gives the original entity id, so replacingDict maps an
                // original pin entity id to its pasted id, and the first mapping for an id wins.
                string pasteId = _pfr.NewToOldEntityIds[originId];

                if (replacingDict.ContainsKey(pasteId))
                {
                    continue;
                }
                replacingDict.Add(pasteId, originId);
            }

            newDevice.ReplaceOnPinTableIds(replacingDict);
            newDevice.ReplaceOffPinTableIds(replacingDict);
        }

        /// <summary>
        /// In each table row, only the first entry equal to _id is replaced; rows without it are
        /// left as they are.
        /// </summary>
        public void ChangeTablePin(DeviceEntity devEnt, string _id, string replaceId)
        {
            foreach (LinkedPinData data in devEnt.OnPinTable)
            {
                int idx = data.Pins.FindIndex(x => x == _id);
                if (idx == -1) continue;

                data.Pins[idx] = replaceId.ToString();
            }
            foreach (LinkedPinData data in devEnt.OffPinTable)
            {
                int idx = data.Pins.FindIndex(x => x == _id);
                if (idx == -1) continue;

                data.Pins[idx] = replaceId.ToString();
            }
        }
    }
}
