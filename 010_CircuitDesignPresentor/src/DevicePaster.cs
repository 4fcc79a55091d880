/*
 * Pastes a device. After the base pin-container paste, it pastes each original pin through its own
 * PinPaster and attaches the pasted ids of the device's outer connectors to the pasted schematic
 * and cavity. It then rewrites the device's on-pin and off-pin tables using a map from original to
 * pasted pin entity ids.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using System.Collections.Generic;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// 元件粘贴
    /// </summary>
    public class DevicePaster : PinContainerPaster
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="design">数据环境</param>
        /// <param name="pfr">过滤数据</param>
        public DevicePaster(ICircuitDesign design, PasterFilterResult pfr)
            : base(design, pfr)
        {
            this.OrgConnectorSchms = new List<SchmConn>();
        }

        /// <summary>
        /// 获取或设置元件外部管脚原始图取值
        /// </summary>
        public List<SchmConn> OrgConnectorSchms { get; set; }
        /// <summary>
        /// 创建粘贴对象，包括图形对象和数据对象
        /// </summary>
        public override void CreatePasteItems()
        {
            base.CreatePasteItems();

            PinPaster pp;
            // Each PinPaster gets this device as its parent and is kept in PastePins, which
            // ReplaceInOutPinTableIds reads afterwards.
            foreach (SchmConn schm in this.OrgPinSchms)
            {
                pp = new PinPaster(_design, _pfr, this);
                pp.OrgSelfSchm = schm;
                pp.CreatePasteItems();
                PastePins.Add(pp);
            }

            string pschmid, pcvtyid;
            foreach (SchmConn schm in this.OrgConnectorSchms)
            {
                // The pasted cavity id is looked up from the pasted schematic id, not from the
                // original one.
                pschmid = _pfr.PastedSchmId(schm.Id);
                pcvtyid = _pfr.PastedCvtyId(pschmid);
                PasteSchm.AddChildId(pschmid);
                PasteCvty.AddChildId(pcvtyid);
            }

            AddPasteItems();
            // This runs last because it needs each PinPaster's pasted entity.
            ReplaceInOutPinTableIds();
        }

        /// <summary>
        /// 替换进出管脚表编号
        /// </summary>
        private void ReplaceInOutPinTableIds()
        {
            if (PasteEnty == null) return;
            DeviceEntity dvcEnty = PasteEnty as DeviceEntity;
            if (dvcEnty == null) return;

            // Only a device entity with a non-empty on-pin or off-pin table is rewritten.
            if (dvcEnty.OnPinTable.Count == 0 && dvcEnty.OffPinTable.Count == 0) return;

            Dictionary<string, string> eids = new Dictionary<string, string>();
            string pEntyId, orgEntyId;
            foreach (PinPaster pp in PastePins)
            {
                if (pp.PasteEnty == null) continue;

                pEntyId = pp.PasteEnty.Id;
                if (!_pfr.NewToOldEntityIds.ContainsKey(pEntyId)) continue;

                orgEntyId = _pfr.NewToOldEntityIds[pEntyId];
                // The map goes from original to pasted entity id, and a second pin with the same
                // original keeps the first mapping. For example, pasted n1 tracing back to o1
                // gives {o1: n1}, which is passed to both table replacements.
                if (eids.ContainsKey(orgEntyId)) continue;

                eids.Add(orgEntyId, pEntyId);
            }

            dvcEnty.ReplaceOnPinTableIds(eids);
            dvcEnty.ReplaceOffPinTableIds(eids);
        }
    }
}
