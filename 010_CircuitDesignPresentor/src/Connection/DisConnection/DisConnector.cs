/*
 * Breaks the connections of the currently selected schematic items as one undoable step. Do sorts
 * the selected figure ids into devices, connection-bearing items and wire or net segments, and
 * runs the matching disconnect helper for each. All helpers write into the shared LinkActionData.
 * A Linker then turns that data into actions, which are recorded inside a single transaction. The
 * view is then redrawn and the data cleared.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Connection.EditLabel; (no file declares this namespace)
using GuiLabs.Undo;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Connection.DisConnection
{
    /// <summary>
    /// 断开连接点
    /// </summary>
    public class DisConnector
    {
        CircuitDesignPackage.Document.ICircuitDesign _design;
        /// <summary>
        /// Holds what the disconnect helpers produce until the Linker reads it, and is emptied at
        /// the end of each Do so the next call starts empty.
        /// </summary>
        LinkActionData _lad;
        /// <summary>
        /// Built once from the design's project in the constructor and handed to every Linker this
        /// instance creates.
        /// </summary>
        CacheProjectManager _cpm;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="design">数据环境</param>
        public DisConnector(ICircuitDesign design)
        {
            _design = design;
            _lad = new LinkActionData();
            _cpm = CacheProjectManager.FromMemory(_design.Project);
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        public void Do()
        {
            DataCollection();

            Linker acger = new Linker(_design, _cpm, _lad);
            List<AbstractAction> actions = acger.LinkActions();
            ActionManager mgr = _design.ActionManager;
            // Recording inside one Transaction groups all link actions, so a single undo reverts
            // the whole disconnect.
            using (Transaction record = Transaction.Create(mgr))
            {
                foreach (AbstractAction action in actions)
                {
                    mgr.RecordAction(action);
                }
            }

            _design.Presentor.View.RenderAll(true);
            _lad.Clear();
        }

        /// <summary>
        /// 数据准备
        /// </summary>
        private void DataCollection()
        {
            var keys = _design.Presentor.SelectionService.SelectionFigures.Keys;
            // There are three buckets keyed by figure id. The ContainsKey checks below skip an id
            // that is already in any bucket.
            Dictionary<string, SchmConn> deviceSchms = new Dictionary<string, SchmConn>();
            Dictionary<string, SchmConn> cnctSchms = new Dictionary<string, SchmConn>();
            Dictionary<string, SchmConn> labelSchms = new Dictionary<string, SchmConn>();
            SchmConn schm;
            foreach (string fid in keys)
            {
                schm = FindQueries.Schm(_design, fid);
                // Selected figures with no schematic record are ignored.
                if (schm == null) continue;

                if (deviceSchms.ContainsKey(fid)) continue;
                if (cnctSchms.ContainsKey(fid)) continue;
                if (labelSchms.ContainsKey(fid)) continue;

                // A schematic whose type matches none of these categories is silently skipped. The
                // numbers are those the 051 copy of this class sorts by: a device (2000), the pin
                // owners (3000-3003, the splice 4000 that SpliceTypeCreator writes, 4001) and the wire
                // and net segments (5003, 5001).
                if (schm.Type == MfgConstant.CT_D) deviceSchms.Add(fid, schm);

                if (schm.Type == MfgConstant.CT_PER) cnctSchms.Add(fid, schm);
                if (schm.Type == (int)EntityType.Connector) cnctSchms.Add(fid, schm);
                if (schm.Type == MfgConstant.CT_PLUG) cnctSchms.Add(fid, schm);
                if (schm.Type == MfgConstant.CT_JK) cnctSchms.Add(fid, schm);
                if (schm.Type == 4000) cnctSchms.Add(fid, schm);
                if (schm.Type == MfgConstant.CT_SPLIT) cnctSchms.Add(fid, schm);
                if (schm.Type == MfgConstant.CT_WIRE || schm.Type == MfgConstant.CT_NET)
                    labelSchms.Add(fid, schm);
            }

            // Devices are processed first, then connection-bearing items, then wire and net
            // segments, and all of them feed the same _lad.
            foreach (var dvcSchm in deviceSchms)
            {
                schm = dvcSchm.Value;
                DisConnectDevice dnd = new DisConnectDevice(_design, _lad, schm);
                dnd.Do();
            }

            foreach (var cnctSchm in cnctSchms)
            {
                schm = cnctSchm.Value;
                DisConnectConnector dnc = new DisConnectConnector(_design, _lad, schm);
                dnc.Do();
            }

            foreach (var lblSchm in labelSchms)
            {
                schm = lblSchm.Value;
                DisConnectWire dnl = new DisConnectWire(_design, _lad, schm);
                dnl.Do();
            }
        }
    }
}
