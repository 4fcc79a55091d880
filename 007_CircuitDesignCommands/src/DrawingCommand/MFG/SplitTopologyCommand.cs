/*
 * Starts splitting a topology at a node by installing a SplitTopologyTool for one node and some of
 * its connected route segments. When the current selection is not such a set, a picking tool is
 * installed instead, and its Completed event checks the picked figures the same way. SetData does
 * that check and fills the shared node, schematic and segment fields the split tool is built from,
 * so it must succeed before those fields are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Edit.MFG;
using CommPackage;
using DevExpress.XtraEditors;
using ZenbeNex;
using WiringSystem.Presentor.CreationTool.MFG;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class SplitTopologyCommand : CircuitCommand
    {
        List<IFigure> _ns;
        SchmConn _nodeSchm;
        /// <summary>
        /// Keys are the ids of selected segments glued to the node; every value is 0.
        /// </summary>
        Dictionary<string, int> _routeSegs;

        public SplitTopologyCommand(ICircuitDesign design) : base(design) { }

        public override bool Run()
        {
            if (this._design == null) return false;

            var selectedFigures = _design.Presentor.SelectionService.SelectionFigures;
            bool isReady = SetData(selectedFigures);
            if (isReady)
            {
                _design.Presentor.SelectionService.ClearAllSelections();
                SplitTopologyTool stt = new SplitTopologyTool(_design, _ns[0], _nodeSchm, _routeSegs);
                _design.Presentor.Controller = stt;
            }
            else
            {
                // 노드와 연결된 세그먼트를 선택하는 Tool
                var pickingTool = new HilightPickingTool_MFGNodeWithSegment_Multi(_design, 10d);
                _design.Presentor.Controller = pickingTool;
                pickingTool.Completed += Mt_Completed;
            }

            return true;
        }

        /// <summary>
        /// Acts only if the picking tool is still the current controller. On an invalid pick it
        /// shows a message and leaves the picking tool in place.
        /// </summary>
        private void Mt_Completed()
        {
            var pickingTool = _design.Presentor.Controller as HilightPickingTool_MFGNodeWithSegment_Multi;
            if (pickingTool == null) return;

            bool isReady = SetData(pickingTool.SelFigures);
            if (isReady)
            {
                _design.Presentor.SelectionService.ClearAllSelections();
                SplitTopologyTool stt = new SplitTopologyTool(_design, _ns[0], _nodeSchm, _routeSegs);
                _design.Presentor.Controller = stt;
            }
            else
            {
                XtraMessageBox.Show("Select one node and connected segments.");
            }
        }

        /// <summary>
        /// Resets all three fields on each call, so a failed check never leaves data from an
        /// earlier selection.
        /// </summary>
        private bool SetData(IDictionary<string, IFigure> ss)
        {
            _ns = new List<IFigure>();
            _nodeSchm = new SchmConn();
            _routeSegs = new Dictionary<string, int>();

            ILayer workLayer = AppHelper.GetLayer(_design, MfgLayerCategory.Work.ToString());

            // The selection must be exactly one node found on the Work layer plus segments, with
            // nothing else. A node and two segments give ss.Count 3 = 2 + 1 and pass; an extra
            // figure of another category, or a node not found on the Work layer, breaks the count.
            int segCount = 0;
            IFigure nodeF;
            foreach (IFigure f in ss.Values)
            {
                if (f.Category == (int)ConnMenu.Node)
                {
                    nodeF = workLayer.FindFigure(f.UniqueName);
                    if (nodeF != null) _ns.Add(nodeF);
                }

                if (f.Category == (int)WireMenu.Schema) segCount++;
            }

            // 노드 하나와 그 노드에 연결된 세그먼트만 선택되어야 한다.
            if (segCount == 0 || _ns.Count == 0 || _ns.Count > 1 || ss.Count != segCount + 1) return false;

            _nodeSchm = FindQueries.Schm(_design, _ns[0]);

            int glueCount = 0;
            foreach (GluePoint gp in _nodeSchm.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    glueCount++;
                    if (ss.ContainsKey(ge.SchemSegmentId)) _routeSegs.Add(ge.SchemSegmentId, 0);
                }
            }

            // glueCount covers every glue element of the node, so selecting all of them is
            // rejected. With three glued segments, selecting all three fails and selecting two
            // passes. A selected segment not glued to the node makes the next check fail.
            if (segCount == glueCount) return false;
            if (segCount != _routeSegs.Count) return false;

            return true;
        }
    }
}
