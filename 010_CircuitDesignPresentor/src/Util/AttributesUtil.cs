/*
 * Builds undoable actions that keep a schematic record's follow texts and follow symbol in line
 * with its entity's attributes, and reports which of them are shown. Callers pass in a shared
 * action list, and the helpers append to it. Visibility is read from the figure container's
 * UnvisibleFigureIds and from the record's VisibleAttributes flags, where 1 asks for shown and 0
 * for hidden. For connectors, part, customer and serial numbers come from the cached part library
 * row. Harness code and option texts are handled for every entity kind.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Update;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace CircuitDesignPresentor.Util
{
    public static class AttributesUtil
    {
        public static Dictionary<string,bool> GetFollowSchmVisibleMap(ICircuitDesign design,SchmConn schm)
        {
            // Maps each follow symbol key to true unless its figure id is in UnvisibleFigureIds.
            // Keys with an empty id, or whose figure is not on the ObjSymbolLayer, are left out,
            // and a missing layer gives an empty map.
            Dictionary<string, bool> map = new Dictionary<string, bool>();
            ILayer layer = AppHelper.GetLayer(design, CircuitLayerCategory.ObjSymbolLayer);
            if (layer == null)
                return map;

            foreach (var pair in schm.FollowSchms)
            {

                // The ContainsKey guard stops map.Add from throwing if a key repeats.
                if (map.ContainsKey(pair.Key) || string.IsNullOrEmpty(pair.Value))
                    continue;

                IFigure figure = layer.FindFigure(pair.Value);
                if (figure==null)
                {
                    continue;
                }

                bool b = true;
                if (design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(pair.Value))
                    b = false;

                map.Add(pair.Key,b);
            }
            return map;
        }

        public static Dictionary<string, bool> GetFollowTextVisibleMap(ICircuitDesign design, SchmConn schm)
        {
            // Works the same way as the symbol map but over FollowTexts and the Text layer. For
            // example, a Name text whose id is in UnvisibleFigureIds maps Name to false.
            Dictionary<string, bool> map = new Dictionary<string, bool>();
            ILayer layer = AppHelper.GetLayer(design, CircuitLayerCategory.Text);
            if (layer == null)
                return map;

            foreach (var pair in schm.FollowTexts)
            {
                if (map.ContainsKey(pair.Key) || string.IsNullOrEmpty(pair.Value))
                    continue;

                IFigure figure = layer.FindFigure(pair.Value);
                if (figure == null)
                {
                    continue;
                }

                bool b = true;
                if (design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(pair.Value))
                    b = false;

                map.Add(pair.Key, b);
            }
            return map;
        }

        public static void UpdateFollowTextNameActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, EntityPack uptEnt, string uptName)
        {
            if (uptSchm == null || uptEnt == null)
                return;

            TextUpdator tu=new TextUpdator(design, uptSchm);
            // The Name follow text is always updated through ChangeActions. When the new name is
            // empty, the Name text figure is also hidden rather than deleted.
            actions.AddRange(tu.ChangeActions(uptName, "Name"));

            string oriId = tu.Text != null ? tu.Text.UniqueName : string.Empty;
            if (string.IsNullOrEmpty(uptName))
            {
                IFigure f = tu.GetFollowTextFigures(uptSchm, "Name");
                if(f!=null)
                    actions.Add(new HideFigureAction(design, f));
            }
        }

        public static void UpdatePinOwnerFollowTextActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, EntityPack uptEnt, PinOwnerTextCreator ptc = null)
        {
            PinOwnerTextCreator tu = ptc;
            // Without a supplied creator, one is built from the entity's figure and the direction
            // it faces. Devices and buzzers use the device direction, and connectors use the plug
            // or jack direction according to the record's type. Any other kind, or a figure that
            // cannot be found, adds no actions.
            if (ptc == null)
            {
                ILayer layer = AppHelper.GetLayer(design, uptEnt.Type);
                IFigure uptFig = CircuitFindHelper.FindFigure(design, uptSchm.Id, layer);

                if (uptFig == null)
                    return;

                Direction dir = Direction.None;
                if (uptEnt.Type == CircuitKinds.Device || uptEnt.Type == CircuitKinds.Buzzer)
                {
                    dir = DirectionUtil.GetDeviceDirection(uptFig);
                }

                if (uptEnt.Type == CircuitKinds.Connector)
                {
                    if (uptSchm.Type == CircuitKinds.Plug)
                        dir = DirectionUtil.GetPlugDirection(uptFig);

                    if (uptSchm.Type == CircuitKinds.Jack)
                        dir = DirectionUtil.GetJackDirection(design,uptFig,true);
                }

                if (dir == Direction.None)
                    return;

                tu = new PinOwnerTextCreator(design, uptSchm, uptFig.FitBox, dir);
            }

            if (tu == null) return;

            // The library row is looked up for every kind but used only for connectors. A found
            // row fills PartNo, CustomerNo and SerialNo; with no row, those three texts are
            // deleted instead.
            Pair<DataTable, DataRow> ck = MemCachedPartLib.LstDtDr(uptEnt.LibraryId);
            if (uptEnt.Type == CircuitKinds.Connector)
            {
                if (MemCachedPartLib.Exists(ck))
                {
                    DataTable lst = ck.FirstItem;
                    DataRow row = ck.SecondItem;
                    string partNo = MemCachedPartLib.CellValue<string>(lst, row, CircuitDesignPackage.Data.CommonCol.PartNo);
                    string customerNo = MemCachedPartLib.CellValue<string>(lst, row, CircuitDesignPackage.Data.CommonCol.CustomerNo);
                    string serialNo = MemCachedPartLib.CellValue<string>(lst, row, CircuitDesignPackage.Data.CommonCol.SerialNo);
                    UpdateFollowTextActions(actions, design, uptSchm, tu, "PartNo", partNo);
                    UpdateFollowTextActions(actions, design, uptSchm, tu, "CustomerNo", customerNo);
                    UpdateFollowTextActions(actions, design, uptSchm, tu, "SerialNo", serialNo);
                }
                else
                {
                    DeleteFollowTextActions(actions, design, uptSchm, "PartNo");
                    DeleteFollowTextActions(actions, design, uptSchm, "CustomerNo");
                    DeleteFollowTextActions(actions, design, uptSchm, "SerialNo");
                }
            }

            // Harness code and option texts are updated for every kind that reaches this point.
            string harnessCode = uptEnt.HarnessCode;
            string option = uptEnt.OptionExpression;
            UpdateFollowTextActions(actions, design, uptSchm, tu, "HarnessCode", harnessCode);
            UpdateFollowTextActions(actions, design, uptSchm, tu, "Option", option);
        }

        private static void UpdateFollowTextActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, PinOwnerTextCreator ptc, string attrKey, string attrVal)
        {
            // The creator's actions are always added. After that, a non-empty value syncs the
            // text's visibility, while an empty value deletes the text and its record; for
            // example, an empty Option gets the creator's actions followed by the deletion.
            actions.AddRange(ptc.CreateActions(attrVal, attrKey, null));
            if (!string.IsNullOrEmpty(attrVal))
            {
                AddFollowTextVisibleActions(actions, design, uptSchm, attrKey);
            }
            else
            {
                DeleteFollowTextActions(actions, design, uptSchm, attrKey);
            }
        }

        public static void AddFollowTextVisibleActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, string attrKey)
        {
            if (uptSchm == null)
                return;

            // Nothing is queued when the record has no follow text id for this key.
            string uniqueName = uptSchm.GetFollowTextId(attrKey);
            if (string.IsNullOrEmpty(uniqueName))
                return;

            Dictionary<string, string> unvisibleIds = design.Presentor.FigureContainer.UnvisibleFigureIds;

            //add visible control,especially for step delete
            if (uptSchm.VisibleAttributes.ContainsKey(attrKey))
            {
                // An action is queued only on a mismatch: flag 1 while the id is hidden shows it,
                // and flag 0 while it is shown hides it. Any other flag value, or no flag at all,
                // queues nothing.
                if (uptSchm.VisibleAttributes[attrKey] == 1 && unvisibleIds.ContainsKey(uniqueName))
                    actions.Add(new ShowFigureAction(design, uniqueName));

                if (uptSchm.VisibleAttributes[attrKey] == 0 && !unvisibleIds.ContainsKey(uniqueName))
                    actions.Add(new HideFigureAction(design, uniqueName));
            }
        }

        /// <summary>
        /// Detaches the attribute from the caller's working copy of the schematic record, which an
        /// update action swaps in, then queues deletion of its text figure and linked schematic entity.
        /// </summary>
        private static void DeleteFollowTextActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, string attr)
        {
            if (uptSchm == null)
                return;

            ILayer layer = AppHelper.GetLayer(design, CircuitLayerCategory.Text);
            ISelectionService ss = design.Presentor.SelectionService;
            if (!uptSchm.FollowTexts.ContainsKey(attr))
                return;

            string unqName = uptSchm.FollowTexts[attr];
            // These dictionary removals are made on the working copy when the list is built; undo
            // swaps the original record, which still holds them, back in.
            uptSchm.FollowTexts.Remove(attr);
            uptSchm.VisibleAttributes.Remove(attr);
            // The text figure is deleted only if it is found on the Text layer, and the schematic
            // record found for it is deleted as well.
            IFigure followTxt = CircuitFindHelper.FindFigure(design, unqName, layer);
            if (followTxt != null)
                actions.Add(new DeleteFigureOnLayerAction(followTxt, layer, ss));

            SchmConn toShm = FindQueries.Schm(design,followTxt);
            EntityManager emgr = design.CDocument.SchematicConnMgr;
            if (toShm != null)
                actions.Add(new DeleteEntityAction(emgr, toShm));
        }

        public static void UpdateFollowSchmActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, EntityPack uptEnt,CacheSymbolLinkManagers slm=null)
        {
            // The connector symbol updater's actions are appended first, then the follow symbol's
            // visibility is synced.
            ConnectorSymbolUpdator csu = new ConnectorSymbolUpdator(design, slm);
            actions.AddRange(csu.Do(uptSchm, uptEnt));

            AddFollowSchmVisibleActions(actions, design, uptSchm);
        }

        private static void AddFollowSchmVisibleActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm)
        {
            if (uptSchm == null)
                return;

            string uniqueName = string.Empty;
            // Only the ObjSymbol entry is considered. Without it, or with an empty id, no
            // visibility action is added; otherwise the same 1/0 flag rule as for follow texts
            // applies.
            if(uptSchm.FollowSchms.ContainsKey("ObjSymbol"))
                uniqueName = uptSchm.FollowSchms["ObjSymbol"];

            if (string.IsNullOrEmpty(uniqueName))
                return;

            Dictionary<string, string> unvisibleIds = design.Presentor.FigureContainer.UnvisibleFigureIds;

            //add visible control,especially for step delete
            if (uptSchm.VisibleAttributes.ContainsKey("ObjSymbol"))
            {
                if (uptSchm.VisibleAttributes["ObjSymbol"] == 1 && unvisibleIds.ContainsKey(uniqueName))
                    actions.Add(new ShowFigureAction(design, uniqueName));

                if (uptSchm.VisibleAttributes["ObjSymbol"] == 0 && !unvisibleIds.ContainsKey(uniqueName))
                    actions.Add(new HideFigureAction(design, uniqueName));
            }
        }
    }
}
