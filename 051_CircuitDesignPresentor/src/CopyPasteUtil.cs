/*
 * Holds static helpers for copy and paste. DeepCopy clones a figure with its identity fields and
 * table cell list, without the selection's dash style. AddTableCellTexts adds a table's cell text
 * figures to a copy set. After paste, OldIdToNewIds supplies an old-to-new id map, and
 * ResetTableCellText and ResetCellTextRefTable use it to rewrite the links between a table and its
 * cell texts. One shared StringBuilder is reused by ResetCellTextRefTable.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Schematic;
// using CommonLibrary2; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
// using StringResources = CircuitDesignResource.PlotCircuitDesignResource; (no file declares this class; the alias is not used)

namespace CircuitDesignPresentor
{
    public static class CopyPasteUtil
    {
        /// <summary>
        /// Shared across all calls; it is cleared before each use in ResetCellTextRefTable.
        /// </summary>
        private static StringBuilder _sb;
        static CopyPasteUtil()
        {
            _sb = new StringBuilder();
        }

        /// <summary>
        /// A figure with an entry in the service's DashStyles gets its original dash style back for
        /// the copy, then the selection style is reapplied; with a null service nothing is touched.
        /// </summary>
        public static IFigure DeepCopy(IFigure f, ISelectionService svc)
        {
            if (f == null) return null;
            bool isMp = false;
            if (svc != null)
                isMp = svc.DashStyles.ContainsKey(f.UniqueName);

            if (isMp && svc != null)
                svc.BackToOriginDashStyle(f);

            IFigure newF = f.Copy();
            // These fields are set from the original, so the copy keeps the same unique name,
            // category, tag and order.
            newF.UniqueName = f.UniqueName;
            newF.Category = f.Category;
            newF.Tag = f.Tag;
            newF.Order = f.Order;

            TableFigure orgTblF = f as TableFigure;
            if (orgTblF != null)
            {
                TableFigure newTblF = newF as TableFigure;
                foreach (string text in orgTblF.CellTextIds.Keys)
                {
                    // Skips ids the copy already holds, which would otherwise throw on Add.
                    if (newTblF.CellTextIds.ContainsKey(text)) continue;
                    newTblF.CellTextIds.Add(text, 0);
                }
            }

            if (isMp && svc != null)
                svc.SetSelectionDashStyle(f);

            return newF;
        }

        /// <summary>
        /// Each cell text found in the figure container is recorded as primitive and deep copied
        /// into cpyFs unless its id is already there; cell ids with no figure are skipped.
        /// </summary>
        public static void AddTableCellTexts(ICircuitDesign diagram, TableFigure orgTblF, Dictionary<string, IFigure> cpyFs, Dictionary<string, int> primitiveIds)
        {
            if (diagram == null || orgTblF == null) return;

            IFigureContainer figContainer = diagram.Presentor.FigureContainer;
            foreach (string textId in orgTblF.CellTextIds.Keys)
            {
                IFigure orgTextF = figContainer.FindFigure(textId);
                if (orgTextF == null) continue;
                if (primitiveIds != null && !primitiveIds.ContainsKey(textId))
                    primitiveIds.Add(textId, 0);

                IFigure newF = CopyPasteUtil.DeepCopy(orgTextF, diagram.Presentor.SelectionService);
                if (cpyFs != null && !cpyFs.ContainsKey(textId))
                    cpyFs.Add(textId, newF);
            }
        }

        /// <summary>
        /// SchmTablePaster에 대하여 CellTextIds dictionary에 대하여 Ids를 변경시킨다. 즉 SchmTable의 CellText들에 대한 key Id들을 새로운 Id로 교체시킨다
        /// </summary>
        /// <param name="tblF"></param>
        /// <param name="oldToNewIds"></param>
        public static void ResetTableCellText(TableFigure tblF, Dictionary<string, string> oldToNewIds)
        {
            if (tblF == null) return;

            //Key를 반복문을 통하여 변경시켜서는 iteration exceeded 발생하여 Dictionary를 새로 생성하여 Key를 변경시킨다
            Dictionary<string, int> newDsIdToInt = new Dictionary<string, int>();
            // Ids missing from the map are dropped: cells {A, B} with map {A to X} become {X}.
            foreach (string oldId in tblF.CellTextIds.Keys)
            {
                if (oldToNewIds.ContainsKey(oldId))
                    newDsIdToInt.Add(oldToNewIds[oldId], 0);
            }
            tblF.CellTextIds = newDsIdToInt;
        }

        /// <summary>
        /// 복사(Paster)된 CellText의 Tag에 들어있는 TABLE Id를 oldToNewIds에 근거하여 새로운 Id로 변경시킨다
        /// 예: TABLE;TB.PONEB.3265338689.1323-12752102;M079_RIGHT_TITLE;RIGHT_BOTTOM
        /// </summary>
        /// <param name="f">IFigure Paster된 Cell Text</param>
        /// <param name="oldToNewIds"></param>
        public static void ResetCellTextRefTable(IFigure f, Dictionary<string, string> oldToNewIds)
        {
            string tag = f.Tag as string;
            if (string.IsNullOrEmpty(tag)) return;
            string[] separators = new string[] { ";" };
            // Empty fields are removed before counting, so the tag needs four non-empty parts.
            string[] tagArr = tag.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            if (tagArr.Length != 4) return;//4 : "table", tableId, keyName, anchor

            if (!tagArr[0].Equals("TABLE")) return;

            string orgId = tagArr[1];
            if (!oldToNewIds.ContainsKey(orgId)) return;

            // Example: tag TABLE;T1;K;RB with map T1 to T9 is rebuilt as TABLE;T9;K;RB, with the
            // last part added without a trailing separator.
            tagArr[1] = oldToNewIds[orgId];
            _sb.Clear();
            for (int i = 0; i < 3; i++)
            {
                _sb.Append(tagArr[i]);
                _sb.Append(separators[0]);
            }
            _sb.Append(tagArr[3]);

            f.Tag = _sb.ToString();
        }

        /// <summary>
        /// Id to Id Dictionary로 변경
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        public static Dictionary<string,string> OldIdToNewIds(Dictionary<string,IFigure> fs)
        {
            Dictionary<string, string> oldToNew = new Dictionary<string, string>();

            // Gives every copied figure key a fresh id from Generator.NewId.
            foreach (string oldId in fs.Keys)
                oldToNew.Add(oldId, Generator.NewId());

            return oldToNew;
        }
    }
}
