/*
 * Removes one cavity row from a holder on the manufacturing top-view layer by queuing undoable
 * actions into the caller's list. Each cavity text in the same holder whose sample cell starts
 * above the removed cell's Y1 is moved by the removed cell's height, together with its matched and
 * child figures. The cavity itself is then deleted through an MfgDeletor. If the holder's figure
 * is a rectangle, its Y1 edge is also shifted by the same height.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Edit;
using Lemonade;

namespace CircuitDesignPresentor.Delete
{
    public static class MfgDeletorHelper
    {
        public static void RemoveCavityRow(ICircuitDesign design, List<AbstractAction> aas, string cavityId)
        {
            SchmConn cavity = FindQueries.Schm(design, cavityId);
            System.Diagnostics.Debug.Assert(cavity != null);
            SchmConn holder = FindQueries.Schm(design, cavity.ParentId);
            System.Diagnostics.Debug.Assert(holder != null);

            ILayer mfgLayer = AppHelper.GetLayer(design, MfgLayerCategory.TopView);
            IRect rect = EditHelper.FindCavitySampleCellRect(mfgLayer, cavity);
            // Example: removed cell Y1 = 50 and height 10, so a cell with Y1 = 30 moves by (0, 10)
            // and one with Y1 = 70 stays.
            double removedCavityY = rect.Y1;
            double delH = rect.Height;

            List<TextFigure> texts = EditHelper.GetCavityFs(design, holder.Id);
            List<IFigure> refreshedCavityFs = new List<IFigure>();
            foreach (TextFigure cavityText in texts)
            {
                SchmConn cavityInHolder = FindQueries.Schm(design, cavityText);
                IRect rectOfCurCavity = EditHelper.FindCavitySampleCellRect(mfgLayer, cavityInHolder);
                double curCavityY = rectOfCurCavity.Y1;
                // Strictly less than, so the removed cavity itself and rows at or past its Y1 are
                // not moved.
                if (curCavityY < removedCavityY) refreshedCavityFs.Add(cavityText);
            }

            foreach (IFigure f in refreshedCavityFs)
            {
                aas.Add(new MoveAction(f, new Vector2D(0, delH)));

                SchmConn conn = FindQueries.Schm(design, f.UniqueName);
                // Matched figures and all child figures found on the same layer move with the row.
                // Ids with no figure on the layer are skipped.
                foreach (string matchId in conn.MatchIds.Keys)
                {
                    IFigure ff = mfgLayer.FindFigure(matchId);
                    if (ff != null)
                    {
                        aas.Add(new MoveAction(ff, new Vector2D(0, delH)));
                    }
                }

                List<SchmConn> childs = EditHelper.FindAllChilds(design, conn);
                foreach (SchmConn c in childs)
                {
                    IFigure ff = mfgLayer.FindFigure(c.Id);
                    if (ff != null)
                    {
                        aas.Add(new MoveAction(ff, new Vector2D(0, delH)));
                    }
                }
            }

            // The deletor starts with an empty selection and only this cavity added, and its
            // actions come after the move actions in the list.
            MfgDeletor mfgDeletor = new MfgDeletor(design, new Dictionary<string, IFigure>(), null);
            mfgDeletor.AddDelItemAbove(cavity, true);
            aas.AddRange(mfgDeletor.Actions);

            ISelectionService sService = design.Presentor.SelectionService;
            IFigure fig = mfgLayer.FindFigure(holder.Id);
            System.Diagnostics.Debug.Assert(fig != null);
            IFigureController controller = AppHelper.Controller(design, holder.Id);
            IFigure oldFig = fig;
            IFigure newFig = null;
            // Only a RectangleFigure holder is resized, through a copy whose Y1 is shifted by
            // delH. For any other figure type no change action is added.
            if (fig is RectangleFigure)
            {
                newFig = fig.Copy();
                RectangleFigure newRect = newFig as RectangleFigure;
                if (newRect != null) newRect.Y1 += delH;
                aas.Add(new ChangeFigureAction(fig, newFig, mfgLayer, sService, null) //Border이 Held되어 있어 Controller가 null임
                {
                    ControllerMaintainAction = new ControllerMaintainAction(sService, controller, fig, newFig)
                });
            }
        }
    }
}
