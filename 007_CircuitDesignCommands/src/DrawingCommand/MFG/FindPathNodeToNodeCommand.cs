/*
 * Finds and highlights routes between figures of Category -7000. If the selection already holds at
 * least two of them, Run computes the route at once. Otherwise it installs a multi-pick highlight
 * tool on the MFG layer and computes the route from that tool's picks when its Completed event
 * fires. ViewPath reduces the figures to distinct schematic records. Exactly two records go
 * through DFSRoute.FindPath_Multi; any other count goes through MFGHelper's segment lookup. The
 * result is highlighted and its length shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using ZenbeNex;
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
           
            if (CheckSelectNode(selFs))
            {
                ViewPath(selFs);
            }
            else
            {
                HilightPickingTool_MFGNode_Muiti mt = new HilightPickingTool_MFGNode_Muiti(_design, CircuitDesignPackage.MfgLayerCategory.MfgLayer.ToString());
                _design.Presentor.Controller = mt;
                // The handler is attached after the tool becomes the controller. Mt_Completed
                // reads the tool back from Controller, so it does nothing if another controller
                // has replaced it by then.
                mt.Completed += new HilightPickingTool_MFGNode_Muiti.CompleteActionHandler(Mt_Completed);
            }
           
           
            return true;
        }

        void Mt_Completed()
        {
            HilightPickingTool_MFGNode_Muiti mt = _design.Presentor.Controller as HilightPickingTool_MFGNode_Muiti;
            if (mt == null) return;

            List<IFigure> selFs = new List<IFigure>(mt.SelFigures.Values);
            ViewPath(selFs);
        }
        /// <summary>
        /// Returns true as soon as a second -7000 figure is seen and ignores other categories. For
        /// example, node, wire, node returns true at the third item.
        /// </summary>
        private bool CheckSelectNode(List<IFigure> selFs)
        {
            int check = 0;
            foreach (IFigure selF in selFs)
            {
                if (selF.Category == -7000) check++;
                if (check > 1) return true;
            }
            return false ;
        }
       
        private void ViewPath(List<IFigure> selFs)
        {
            // With fewer than two figures, nothing is highlighted and no message appears.
            if (selFs.Count() > 1)
            {
                List<SchmConn> schms = new List<SchmConn>();
                foreach (IFigure fig in selFs)
                {
                    if (fig.Category != -7000) continue;
                    SchmConn schm = CircuitDesignPackage.FindQueries.Schm(_design, fig.UniqueName);
                    // Duplicate schematic records are skipped, so two figures that map to the same
                    // record count once.
                    if (schm != null && !schms.Contains(schm)) schms.Add(schm);

                }
                if (schms.Count() == 2)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // SecondItem holds the found paths, and each path is itself a collection of
                    // segments.
                    var res = CircuitDesignPackage.Algorithm.DFSRoute.FindPath_Multi(_design, schms[0].Id, schms[1].Id,false);
                    Cursor.Current = Cursors.Default;

                    _design.Presentor.Controller = new HilightTool(_design, res.SecondItem, "",false);
                    // A single path reports its length and segment count; several paths report
                    // only how many were found.
                    if (res.SecondItem.Count() == 1)
                    {
                        double len = CircuitDesignPackage.Algorithm.DFSRoute.GetLenth(_design, res.SecondItem[0]);
                        XtraMessageBox.Show("Len : " + len.ToString() + "\r\nSegment cnt : " + res.SecondItem[0].Count().ToString(), "Length", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        XtraMessageBox.Show("Found path. (" + res.SecondItem.Count() + " EA)", "Multi path", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // This branch is reached for any record count other than two. An empty segment
                    // list ends the method without a message.
                    List<IFigure> segFs = MFGHelper.GetSegmentFiguresByNodeSchms(_design, schms);
                    Cursor.Current = Cursors.Default;
                    if (segFs.Count == 0) return;

                    double totalLen = 0.0;
                    // The total length is the sum of each segment's WhtBundle Length, looked up by
                    // the figure's UniqueName.
                    foreach (IFigure fig in segFs)
                    {
                        CircuitDesignPackage.Entity.MFG.WhtBundle wht = _design.CDocument.EntityMgr.Find<CircuitDesignPackage.Entity.MFG.WhtBundle>(fig.UniqueName);
                        totalLen += wht.Length;
                    }

                    _design.Presentor.Controller = new HilightTool(_design, segFs, null, null, "",false);
                    XtraMessageBox.Show("Len : " + totalLen.ToString() + "\r\nSegment cnt : " + segFs.Count().ToString(), "Length", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

    }
}
