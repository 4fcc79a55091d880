/*
 * Builds, without running them, the undo actions that remove one cavity row from a cavity cross.
 * It finds the row's sample cell rectangle and queues a move for each cross cell lying above that
 * row, shifting it by the row's height, together with the cell's matched figures and child
 * figures. It then appends the deletion actions that MfgDeletor produces for the row and queues a
 * resize of the cross's rectangle figure. Every action is only appended to the caller's list, in
 * that order.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Utility;
using GuiLabs.Undo;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Command;
using System.Diagnostics;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.Delete
{
    public static class MfgDeletorHelper
    {
        public static void RemoveCavityRow(ICircuitDesign design, List<AbstractAction> aas, string cavityId)
        {
            // The asserts below only check debug builds; the lookups are expected to find both the
            // row and its parent cross.
            var tCavity = FindQueries.Schm(design, cavityId);
            Debug.Assert(tCavity != null);
            var tCavityCross = FindQueries.Schm(design, tCavity.ParentId);
            Debug.Assert(tCavityCross != null);
            var tLyr = AppHelper.GetLayer(design, MfgLayerCategory.CAVITY_ITEM);
            // The row's rectangle drives the rest: with Y1 40 and Height 10, each cross cell whose
            // Y1 is below 40 is moved by (0, 10).
            var tSampleR = Edit.EditHelper.FindCavitySampleCellRect(tLyr, tCavity);
            var tSampleR_Y = tSampleR.Y1;
            var tDiff = tSampleR.Height;
            var tCavityCrossTexts = Edit.EditHelper.GetCavityFs(design, tCavityCross.Id);
            var tMoveFigures = new List<IFigure>();
            foreach (var item in tCavityCrossTexts)
            {
                var tSchmItemPair = FindQueries.Schm(design, (IFigure)item);
                var tR = Edit.EditHelper.FindCavitySampleCellRect(tLyr, tSchmItemPair);
                var tY1 = tR.Y1;
                // The comparison is strict, so the row being deleted and any cell with an equal or
                // larger Y1 stay where they are.
                if (tY1 < tSampleR_Y)
                    tMoveFigures.Add(item);
            }
            foreach (var item in tMoveFigures)
            {
                aas.Add(new MoveAction(item, new Vector2D(0, tDiff)));
                var tSchmItemConn = FindQueries.Schm(design, item.UniqueName);
                // Matched figures and child figures are looked up on the cavity layer and skipped
                // when absent there, so only figures on that layer move with their cell.
                foreach (var matchId in tSchmItemConn.MatchIds.Keys)
                {
                    var matchFigure = tLyr.FindFigure(matchId);
                    if (matchFigure != null)
                    {
                        aas.Add(new MoveAction(matchFigure, new Vector2D(0, tDiff)));
                    }
                }
                var childs = Edit.EditHelper.FindAllChilds(design, tSchmItemConn);
                foreach (var child in childs)
                {
                    var childF = tLyr.FindFigure(child.Id);
                    if (childF != null)
                    {
                        aas.Add(new MoveAction(childF, new Vector2D(0, tDiff)));
                    }
                }
            }


            // A fresh empty dictionary is passed, and the actions are read from Actions only after
            // AddDelItemAbove has filled them.
            var tMfgDeletor = new MfgDeletor(design, new Dictionary<string, IFigure>(), null);
            tMfgDeletor.AddDelItemAbove(tCavity, true);
            aas.AddRange(tMfgDeletor.Actions);

            var tSelectService = design.Presentor.SelectionService;
            var tCrossMainBoardF = tLyr.FindFigure(tCavityCross.Id);
            Debug.Assert(tCrossMainBoardF != null);
            var tController = AppHelper.Controller(design, tCavityCross.Id);
            #region Resize Cross Figure
            var temp = tCrossMainBoardF as RectangleFigure;
            if (temp != null)
            {
                // The change is recorded as the original figure plus an edited copy, so the
                // original is not changed here and undo can restore it.
                var tb = temp.Copy() as RectangleFigure;
                if (tb != null)
                {
                    // The Y1 edge of the cross moves by the same height as the shifted cells; a
                    // cross figure that is not a RectangleFigure gets no resize action.
                    tb.Y1 += tDiff;
                }
                aas.Add(new ChangeFigureAction(temp, tb, tLyr, tSelectService, null)
                {
                    ControllerMaintainAction = new ControllerMaintainAction(
                        tSelectService, tController, temp, tb)
                });
            }
            #endregion
        }
    }
}
