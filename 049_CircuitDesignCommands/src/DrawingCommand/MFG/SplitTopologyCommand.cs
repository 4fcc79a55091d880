/*
 * Starts a split-topology edit on one node and some of the bundle segments glued to it. SetData
 * validates a selection and fills three fields: the node figure list, the node's SchmConn and the
 * ids of the selected segments. SplitTopologyTool receives those fields. If the current selection
 * fails, a multi-pick tool is installed, and its completion reruns SetData on the picked figures.
 * The fields are reset on every SetData call.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using ZenbeNex;
// using Lemonade.Collections; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Helper.MFG;
using WiringSystem.Presentor.CreationTool.MFG;
using CircuitDesignPresentor.Edit.MFG;
using DevExpress.XtraEditors;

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
        public SplitTopologyCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {
            if (_design == null) return false;
            var selFs = _design.Presentor.SelectionService.SelectionFigures;

            var success = SetData(selFs);

            if (success)
            {
                // The selection is cleared before SplitTopologyTool takes over.
                _design.Presentor.SelectionService.ClearAllSelections();

                var tool = new SplitTopologyTool(_design,
                    _ns[0], _nodeSchm, _routeSegs);
                _design.Presentor.Controller = tool;
            }
            else
            {
                var tool = new HilightPickingTool_MFGNodeWithSegment_Multi(_design, 10);
                _design.Presentor.Controller = tool;
                tool.Completed += Mt_Completed;
            }
            return true;
        }

        void Mt_Completed()
        {
            HilightPickingTool_MFGNodeWithSegment_Multi mt = _design.Presentor.Controller as HilightPickingTool_MFGNodeWithSegment_Multi;
            // The handler does nothing once the picking tool is no longer the active controller; a
            // failed pick shows a message and leaves the tool active.
            if (mt == null) return;
            var selFs = mt.SelFigures;

            var success = SetData(selFs);

            if (success)
            {
                _design.Presentor.SelectionService.ClearAllSelections();
                var tool = new SplitTopologyTool(_design,
                    _ns[0], _nodeSchm, _routeSegs);
                _design.Presentor.Controller = tool;
            }
            else
            {
                XtraMessageBox.Show("Select one node and connected segments.");
            }
        }

        /// <summary>
        /// The selection must hold exactly one connector found on the Node layer, at least one
        /// MfgWhtBundle, and nothing else. A node with two segments passes, since 3 == 2 + 1, while
        /// an extra selected figure of any other category fails.
        /// </summary>
        private bool SetData(IDictionary<string, IFigure> ss)
        {
            _ns = new List<IFigure>();
            _nodeSchm = new SchmConn();
            _routeSegs = new Dictionary<string, int>();

            ILayer layer = AppHelper.GetLayer(_design, MfgLayerCategory.Node.ToString());

            int wtCnt = 0;
            foreach (var s in ss.Values)
            {
                if (s.Category == (int)EntityType.SchematicConnector)
                {
                    IFigure f = layer.FindFigure(s.UniqueName);
                    if (f != null) _ns.Add(f);
                }
                if (s.Category == (int)EntityType.MfgWhtBundle) wtCnt++;
            }

            if (!(wtCnt != 0 && _ns.Count != 0 && _ns.Count <= 1 && ss.Count == wtCnt + 1))
                return false;

            _nodeSchm = FindQueries.Schm(_design, _ns[0]);

            int totalWts = 0;
            // Every glued segment of the node is counted, and only the selected ones are added to
            // _routeSegs.
            foreach (var gPts in _nodeSchm.GluePoints)
            {
                foreach (var glue in gPts.Glueiers)
                {
                    totalWts++;
                    if (ss.ContainsKey(glue.SchemSegmentId))
                        _routeSegs.Add(glue.SchemSegmentId, 0);
                }
            }

            // Fails when the number of selected segments equals the node's total glued segments,
            // or when any selected segment is not glued to this node. With 4 glued segments,
            // selecting 2 glued ones passes and selecting all 4 fails.
            if (wtCnt == totalWts)
                return false;
            if (wtCnt != _routeSegs.Count)
                return false;

            return true;
        }
    }
}
