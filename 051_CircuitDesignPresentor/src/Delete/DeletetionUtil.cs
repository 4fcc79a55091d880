/*
 * Static helpers that turn table-related deletions into undo actions appended to the caller's
 * list; nothing is executed here. A table's cell texts are deleted one by one, skipping any that
 * are selected. A cell text's link to its table is removed using the table id read from the text's
 * tag.
 */
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Delete
{
    public static class DeletetionUtil
    {
        public delegate void DeleteFigure(List<AbstractAction> actions, IFigure f);

        /// <summary>
        /// Returns false only for a null table. Cell text ids that are selected or not found are
        /// skipped, and delFunc, when given, is used instead of DeleteSingleFigure for each
        /// remaining figure.
        /// </summary>
        public static bool DeleteTableCellTexts(ICircuitDesign diagram, List<AbstractAction> actions, TableFigure tblF, DeleteFigure delFunc = null)
        {
            if (tblF == null) return false;

            IFigureContainer container = diagram.Presentor.FigureContainer;
            ISelectionService selSer = diagram.Presentor.SelectionService;
            foreach (var kv in tblF.CellTextIds)
            {
                // 선택되어 있다면. 지울 수 없다.
                if (selSer.SelectionFigures.ContainsKey(kv.Key)) continue;

                IFigure f = container.FindFigure(kv.Key);
                if (f == null) continue;

                if (delFunc != null)
                {
                    delFunc(actions, f);
                }
                else
                {
                    DeleteSingleFigure(diagram, actions, f);
                }
            }
            return true;
        }

        public static void DeleteSingleFigure(ICircuitDesign diagram, List<AbstractAction> actions, IFigure f)
        {
            IFigureContainer container = diagram.Presentor.FigureContainer;
            ISelectionService selSer = diagram.Presentor.SelectionService;
            actions.Add(new DeleteFigureAction(f, container, selSer, -1));
        }

        /// <summary>
        /// The tag must split on ';' into exactly four non-empty parts, and the second part is the
        /// table id; for example, "a;T1;b;c" gives T1. Returns true without adding an action when
        /// that table is selected, and false when the tag is unusable or the table isn't found.
        /// </summary>
        public static bool DeleteCellTextTableLink(ICircuitDesign diagram, List<AbstractAction> actions, IFigure f)
        {
            if (f == null) return false;

            string strTag = f.Tag as string;
            if (string.IsNullOrEmpty(strTag)) return false;

            char[] splitSep = { ';' };
            string[] splitted = strTag.Split(splitSep, StringSplitOptions.RemoveEmptyEntries);
            if (splitted.Length != 4) return false;

            string tableId = splitted[1];

            ISelectionService selSer = diagram.Presentor.SelectionService;
            if (selSer.SelectionFigures.ContainsKey(tableId)) return true;

            IFigureContainer container = diagram.Presentor.FigureContainer;
            TableFigure tblF = container.FindFigure(tableId) as TableFigure;
            if (tblF == null) return false;

            actions.Add(new RmvTableCellTextLinkAction(tblF, f.UniqueName));
            return true;
        }
    }
}
