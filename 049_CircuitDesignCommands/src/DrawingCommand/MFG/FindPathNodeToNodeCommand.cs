/*
 * Measures the connection between schematic connector nodes. With two or more connector figures
 * already selected it works on them directly; otherwise it installs a multi-pick node tool and
 * works on that tool's picks when it completes. ViewPath turns the chosen connectors into distinct
 * SchmConn entries. Exactly two entries go to DFSRoute.FindPath_Multi and every path found is
 * highlighted. Any other count highlights the bundle segments MFGHelper finds for those nodes and
 * totals their WhtBundle lengths, and the result is shown in a message box.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Algorithm;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.CreationTool.MFG;
using WiringSystem.Presentor.Tool;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class FindPathNodeToNodeCommand : CircuitCommand
    {
        public FindPathNodeToNodeCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {
            List<IFigure> selFs = _design.Presentor.SelectionService.SelectionFigures.Values.ToList();

            // CheckSelectNode returns true as soon as a second connector is counted, so other
            // selected figures do not stop the direct path.
            if (CheckSelectNode(selFs))
            {
                ViewPath(selFs);
            }
            else
            {
                HilightPickingTool_MFGNode_Muiti mt = new HilightPickingTool_MFGNode_Muiti(_design, MfgLayerCategory.Node.ToString());
                _design.Presentor.Controller = mt;
                // The completion handler reads the tool back from Presentor.Controller, so it does
                // nothing once another controller has replaced it.
                mt.Completed += Mt_Completed;
            }

            return true;
        }

        private void Mt_Completed()
        {
            HilightPickingTool_MFGNode_Muiti mt = _design.Presentor.Controller as HilightPickingTool_MFGNode_Muiti;
            if (mt == null) return;
            List<IFigure> selFs = new List<IFigure>(mt.SelFigures.Values);
            ViewPath(selFs);
        }

        private bool CheckSelectNode(List<IFigure> selFs)
        {
            int nodCnt = 0;
            foreach (IFigure f in selFs)
            {
                if (f.Category == (int)EntityType.SchematicConnector) nodCnt++;
                if (nodCnt > 1) return true;
            }
            return false;
        }

        private void ViewPath(List<IFigure> selFs)
        {
                // Figures that are not connectors are skipped, and connectors resolving to the
                // same SchmConn are added once, so two figures of one node leave a single entry.
                if (selFs.Count() > 1)
                {
                    List<SchmConn> schm = new List<SchmConn>();
                    foreach (IFigure selF in selFs)
                    {
                        if (selF.Category == (int)EntityType.SchematicConnector)
                        {
                        }
                        else
                            continue;

                        var conn = CircuitDesignPackage.FindQueries.Schm(_design, selF.UniqueName);
                        if (conn != null && !schm.Contains(conn)) schm.Add(conn);
                    }
                    if (schm.Count() == 2)
                    {
                        // The wait cursor covers only the search and is reset right after it.
                        Cursor.Current = Cursors.WaitCursor;
                        var res = DFSRoute.FindPath_Multi(_design, schm[0].Id, schm[1].Id, false);
                        Cursor.Current = Cursors.Default;

                        // res.SecondItem holds the found paths, and each path's Count is its
                        // segment count. With one path, its length from DFSRoute.GetLenth is
                        // shown; with any other number only the count is shown, so no path gives
                        // "Found path. (0 EA)".
                        _design.Presentor.Controller = new HilightTool(_design, res.SecondItem, "", false);
                        if (res.SecondItem.Count() == 1)
                        {
                            var lenth = DFSRoute.GetLenth(_design, res.SecondItem[0]);
                            XtraMessageBox.Show("Len : " + lenth.ToString() + "\r\n" + "Segment cnt : " + res.SecondItem[0].Count().ToString(), "Length", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            XtraMessageBox.Show("Found path. (" + res.SecondItem.Count().ToString() + " EA)", "Multi path", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // This branch handles any entry count other than two; it returns silently
                        // when MFGHelper finds no segments.
                        var segments = MFGHelper.GetSegmentFiguresByNodeSchms(_design, schm);
                        Cursor.Current = Cursors.Default;

                        if (segments.Count == 0) return;
                        double len = 0;
                        foreach (var item in segments)
                        {
                            // Each segment's UniqueName looks up a WhtBundle whose Length is
                            // summed, so segments of 120 and 80 report "Len : 200".
                            var wt = _design.CDocument.EntityMgr.Find<CircuitDesignPackage.Entity.MFG.WhtBundle>(item.UniqueName);
                            len += wt.Length;
                        }
                        _design.Presentor.Controller = new HilightTool(_design, segments, null, null, "", false);

                        XtraMessageBox.Show("Len : " + len.ToString() + "\r\n" + "Segment cnt : " + segments.Count().ToString(), "Length", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                }
        }
    }
}
