/*
 * Static helpers that queue undoable deletion actions for table cell texts and their table links.
 * They only append actions to the list the caller passes in. DeleteTableCellTexts walks a table's
 * cell-text ids and queues a deletion for each one it finds that is not already selected. It uses
 * the caller's callback when one is given. DeleteCellTextTableLink reads a text figure's Tag to
 * find the table that owns it, then queues removal of that link.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
// using Lemonade.Utility; (no file declares this namespace)
using LocalizationPackage;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Delete
{
    public static class DeletetionUtil
    {
        /// <summary>
        /// Lets a caller replace the default DeleteSingleFigure step for each cell text that
        /// DeleteTableCellTexts visits.
        /// </summary>
        public delegate void DeleteFigure(List<AbstractAction> actions, IFigure f);
        public static bool DeleteTableCellTexts(ICircuitDesign diagram, List<AbstractAction> actions, TableFigure tblF, DeleteFigure delFunc)
        {
            if (tblF == null)
                return false;
            var fc = diagram.Presentor.FigureContainer;
            var selSvc = diagram.Presentor.SelectionService;

            foreach (var id in tblF.CellTextIds.Keys)
            {
                // Cell texts already in the selection are skipped, so only unselected ones are
                // queued here.
                if (selSvc.SelectionFigures.ContainsKey(id))
                    continue;
                var f = fc.FindFigure(id);
                // Ids with no figure in the container are ignored rather than treated as an error.
                if (f == null)
                    continue;
                if (delFunc != null)
                {
                    delFunc(actions, f);
                    continue;
                }
                DeleteSingleFigure(diagram, actions, f);

            }
            // Returns true for any non-null table, even when every id was skipped and nothing was
            // queued.
            return true;
        }

        public static void DeleteSingleFigure(ICircuitDesign diagram, List<AbstractAction> actions, IFigure f)
        {
            var fc = diagram.Presentor.FigureContainer;
            var selSvc = diagram.Presentor.SelectionService;
            actions.Add(new DeleteFigureAction(f, fc, selSvc, -1));
        }


        public static bool DeleteCellTextTableLink(ICircuitDesign diagram, List<AbstractAction> actions, IFigure f)
        {
            if (f == null)
                return false;
            // The Tag must be a string that splits on ";" into exactly four non-empty tokens, and
            // the second token is the table's unique name. For example, "a;T1;b;c" and "a;;T1;b;c"
            // both give T1, because RemoveEmptyEntries drops the empty token.
            string schms = f.Tag as string;
            if (string.IsNullOrEmpty(schms))
                return false;
            string[] delimeters = { ";" };
            string[] tokens = schms.Split(delimeters, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length != 4)
                return false;
            string fblink = tokens[1] as string;
            var selSvc = diagram.Presentor.SelectionService;
            // If the owning table is itself selected, the method reports success without queuing a
            // link removal.
            if (selSvc.SelectionFigures.ContainsKey(fblink))
                return true;
            var fc = diagram.Presentor.FigureContainer;
            TableFigure tblF = fc.FindFigure(fblink) as TableFigure;
            if (tblF == null)
                return false;

            // The link is removed by the cell text's UniqueName from a table found through the
            // container lookup.
            actions.Add(new RmvTableCellTextLinkAction(tblF, f.UniqueName));
            return true;
        }
    }
}
