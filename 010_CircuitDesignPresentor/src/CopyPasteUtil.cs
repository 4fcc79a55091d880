using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Finder; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPresentor.ExtendFigure;
// using CircuitDesignPackage.Creator; (no file declares this namespace)
using ZenbeNex.Helper;
using ZenbeNex.Model;
using CircuitDesignPresentor.Create;
using CircuitDesignPackage.Schematic;

using CreateFigureAction = ZenbeNex.Command.CreateFigureAction;
// using Global.Model.Draw; (no file declares this namespace)
using MongoDB.Bson.Serialization.Attributes;
// using Lemonade.Utility.Numerics; (no file declares this namespace)
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)

namespace CircuitDesignPresentor
{
#if DUPLICATE_COPY // CopyPasteUtil builds from 051_CircuitDesignPresentor/src/CopyPasteUtil.cs
    public static class CopyPasteUtil
    {
        private static StringBuilder _sb;
        static CopyPasteUtil()
        {
            _sb = new StringBuilder();
        }

        public static IFigure DeepCopy(IFigure f, ISelectionService svc)
        {
            if (f == null) return null;

            bool existDashStyle = false;
            if (svc != null) existDashStyle = svc.DashStyles.ContainsKey(f.UniqueName);
            // The selection dash style is undone before copying so the copy gets the original
            // style, then set back on the source afterwards.
            if(existDashStyle && svc != null) svc.BackToOriginDashStyle(f);

            IFigure cpy = f.Copy();
            cpy.UniqueName = f.UniqueName;
            cpy.Category = f.Category;
            cpy.Tag = f.Tag;
            cpy.Order = f.Order;

            TableFigure f1 = f as TableFigure;
            if (f1 != null)
            {
                TableFigure cpy1 = cpy as TableFigure;
                // Cell text ids are added to the copy only when missing, so the copy holds all of
                // the table's cell ids.
                foreach (var textId in f1.CellTextIds.Keys)
                {
                    if (cpy1.CellTextIds.ContainsKey(textId)) continue;
                    cpy1.CellTextIds.Add(textId, 0);
                }
            }

            if (existDashStyle && svc != null) svc.SetSelectionDashStyle(f);

            return cpy;
        }

        public static void AddTableCellTexts(ICircuitDesign diagram, TableFigure orgTblF, Dictionary<string, IFigure> cpyFs, Dictionary<string, int> primitiveIds)
        {
            if (diagram == null || orgTblF == null) return;
            IFigureContainer figContainer = diagram.Presentor.FigureContainer;

            foreach (var maybeTextId in orgTblF.CellTextIds.Keys)
            {
                IFigure cellTxt = figContainer.FindFigure(maybeTextId);
                if (cellTxt == null) continue;

                // A text that is already present keeps its existing entry and is not replaced.
                if(primitiveIds != null && !primitiveIds.ContainsKey(maybeTextId)) 
                    primitiveIds.Add(maybeTextId, 0);
                
                IFigure cpyTxt = CopyPasteUtil.DeepCopy(cellTxt, diagram.Presentor.SelectionService);
                if(cpyFs != null && !cpyFs.ContainsKey(maybeTextId))
                    cpyFs.Add(maybeTextId, cpyTxt);
            }
        }    

        public static void ResetTableCellText(TableFigure tblF, Dictionary<string, string> oldToNewIds)
        {
            if (tblF == null) return;

            Dictionary<string, int> newCellTexts = new Dictionary<string, int>();
            foreach (var textId in tblF.CellTextIds.Keys)
            {
                // Cell texts with no new id are dropped from the table.
                if (!oldToNewIds.ContainsKey(textId)) continue;

                newCellTexts.Add(oldToNewIds[textId], 0);
            }

            tblF.CellTextIds = newCellTexts;
        }

        public static void ResetCellTextRefTable(IFigure f, Dictionary<string, string> oldToNewIds)
        {
            var tag = f.Tag as string;
            if (string.IsNullOrEmpty(tag)) return;

            string[] tokens = { ";" };
            string[] attrs = tag.Split(tokens, StringSplitOptions.RemoveEmptyEntries);
            // A table cell tag has four fields separated by semicolons, TABLE first and the table
            // id second, e.g. "TABLE;old;a;b" becomes "TABLE;new;a;b".
            if (attrs.Length != 4) return;
            if (!attrs[0].Equals("TABLE")) return;
            string oldId = attrs[1];
            if (!oldToNewIds.ContainsKey(oldId)) return;

            attrs[1] = oldToNewIds[oldId];
            // The shared builder is static, so this method must not run on two threads at once.
            _sb.Clear();
            for (int i = 0; i < 3; i++)
            {
                _sb.Append(attrs[i]);
                _sb.Append(tokens[0]);
            }

            _sb.Append(attrs[3]);

            f.Tag = _sb.ToString();
        }

        public static Dictionary<string, string> OldIdToNewIds(Dictionary<string, IFigure> fs)
        {
            Dictionary<string, string> maps = new Dictionary<string, string>();
            foreach (var id in fs.Keys)
            {
                maps.Add(id, Generator.NewId());
            }

            return maps;
        }        
    }
#endif

    public class AbovePasterFromFile : IPaste
    {
        private readonly ICircuitDesign _diagram;
        private readonly IEnumerable<IFigure> _fs;
        
        public AbovePasterFromFile(ICircuitDesign diagram, IEnumerable<IFigure> fs)
        {
            _diagram = diagram;
            _fs = fs;
        }

        public void Paste()
        {
            List<GuiLabs.Undo.AbstractAction> cmds = new List<GuiLabs.Undo.AbstractAction>();

            IFigureContainer figContainer = _diagram.Presentor.FigureContainer;
            ISelectionService svc = _diagram.Presentor.SelectionService;
            foreach (var f in _fs)
            {
                cmds.Add(new CreateFigureAction(f, figContainer, svc, -1));   
            }

            var actionMgr = _diagram.ActionManager;
            // All figure creations are recorded in one transaction so a single undo removes the
            // whole paste.
            using (var transaction = GuiLabs.Undo.Transaction.Create(actionMgr))
            {
                foreach (var cmd in cmds)
                {
                    actionMgr.RecordAction(cmd);
                }                       
            }

            _diagram.Presentor.View.RenderAll(true); 
            _diagram.Presentor.View.RestoreSelectionMode();
        }
    }
}
