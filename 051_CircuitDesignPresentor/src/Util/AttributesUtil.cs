/*
 * Builds undo-able action lists and visibility maps for the text and symbol figures that follow a
 * schematic connection record. The two Get methods read a record's follow-schm or follow-text
 * mappings and report, per attribute key, whether the mapped figure is shown. The Update methods
 * append actions to a caller-supplied list: a creator or updater object produces the change
 * actions first, and then each attribute is either brought into line with its VisibleAttributes
 * flag or has its follow text deleted when its value is empty. Deleting a follow text also edits
 * the record's FollowTexts and VisibleAttributes dictionaries at once, before any action runs.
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
using ZenbeNex;
using ZenbeNex.Command;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Sy = Lemonade.CollectionHelper.SyntaxHelper; (no file declares this namespace; the alias is not used)
// using MemCachedPartLib = CircuitDesignPackage.CachePartDb.MemoryCachePartLib; (no file declares this namespace; CircuitDesignPresentor.MemCachedPartLib holds these members)
using System;
using System.Collections.Generic;
using System.Linq;
using C = CircuitDesignPackage.Data.CommonCol;

namespace CircuitDesignPresentor.Util
{
    public static class AttributesUtil
    {
        /// <summary>
        /// Maps each follow-schm key to true unless its figure id is in UnvisibleFigureIds; entries
        /// with an empty id or no figure on the symbol layer are left out, and a missing layer
        /// yields an empty map.
        /// </summary>
        public static Dictionary<string, bool> GetFollowSchmVisibleMap(ICircuitDesign design, SchmConn schm)
        {
            var visibleMap = new Dictionary<string, bool>();
            var layer = AppHelper.GetLayer(design, CircuitLayerCategory.ObjSymbol);
            if (layer == null) return visibleMap;

            foreach (var entry in schm.FollowSchms)
            {
                // A key already in the map is skipped, so Add below cannot throw on a repeated key
                // and the first entry wins.
                if (visibleMap.ContainsKey(entry.Key)) continue;
                if (string.IsNullOrEmpty(entry.Value)) continue;

                var figure = layer.FindFigure(entry.Value);
                if (figure == null) { continue; }
                var isVisible = true;
                if (design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(entry.Value)) isVisible = false;

                visibleMap.Add(entry.Key, isVisible);
            }

            return visibleMap;
        }

        /// <summary>
        /// Same rules as GetFollowSchmVisibleMap, but over FollowTexts and the text layer.
        /// </summary>
        public static Dictionary<string, bool> GetFollowTextVisibleMap(ICircuitDesign design, SchmConn schm)
        {
            var visibleMap = new Dictionary<string, bool>();
            var layer = AppHelper.GetLayer(design, CircuitLayerCategory.ObjText);
            if (layer == null) return visibleMap;

            foreach (var entry in schm.FollowTexts)
            {
                if (visibleMap.ContainsKey(entry.Key)) continue;
                if (string.IsNullOrEmpty(entry.Value)) continue;

                var figure = layer.FindFigure(entry.Value);
                if (figure == null) { continue; }
                var isVisible = true;
                if (design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(entry.Value)) isVisible = false;

                visibleMap.Add(entry.Key, isVisible);
            }

            return visibleMap;
        }

        /// <summary>
        /// The name change actions are added first; an empty name also adds an action that hides
        /// the existing name follow text rather than deleting it.
        /// </summary>
        public static void UpdateFollowTextNameActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, EntityPack uptEnt, string uptName)
        {
            if (uptSchm == null || uptEnt == null) return;

            var textCreator = new TextUpdator(design, uptSchm);
            actions.AddRange(textCreator.ChangeActions(uptName, "Name"));

            var txtUniqName = textCreator.Text != null ? textCreator.Text.UniqueName : string.Empty;

            // hide follow text if uptName empty
            if (string.IsNullOrEmpty(uptName))
            {
                var followFigure = textCreator.GetFollowTextFigures(uptSchm, "Name");
                if (followFigure != null) actions.Add(new HideFigureAction(design, followFigure));
            }
        }

        /// <summary>
        /// When no creator is passed, one is built from the record's figure, which is found on the
        /// layer cast from the entity type; if that figure is missing or no direction can be worked
        /// out, nothing is added.
        /// </summary>
        public static void UpdatePinOwnerFollowTextActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, EntityPack uptEnt, PinOwnerTextCreator ptc = null)
        {
            var TxtCrtr = ptc;
            if (ptc == null) // if null, then creat using uptSchm and uptEnt, no need to create it every time
            {
                var layer = AppHelper.GetLayer(design, (CircuitLayerCategory)uptEnt.Type);
                var figr = CircuitFindHelper.FindFigure(design, uptSchm.Id, layer);
                if (figr == null) return;

                // Direction stays Null for an entity type other than the device and connector
                // cases below, and for a connector that is neither plug nor jack, which ends the
                // method.
                var direction = Direction.Null;
                // calc device or wireextender direction
                if (uptEnt.Type == MfgConstant.CT_D || uptEnt.Type == MfgConstant.CT_D_ELE)
                {
                    direction = DirectionUtil.GetDeviceDirection(figr);
                }
                if (uptEnt.Type == (int)EntityType.Connector)
                {
                    if (uptSchm.Type == MfgConstant.CT_PLUG) direction = DirectionUtil.GetPlugDirection(figr);
                    if (uptSchm.Type == MfgConstant.CT_JK) direction = DirectionUtil.GetJackDirection(design, figr, true);
                }
                if (direction == Direction.Null) return; // empty direction

                TxtCrtr = new PinOwnerTextCreator(design, uptSchm, figr.FitBox, direction);
            }
            if (TxtCrtr == null) return;

            // below get attributes from partDb, only for connector
            var libDtDr = MemCachedPartLib.LstDtDr(uptEnt.LibraryId);
            // Part-library attributes apply only to connectors; when the library has no matching
            // row, their three follow texts are deleted instead of updated.
            if(uptEnt.Type == (int)EntityType.Connector)
            {
                if (MemCachedPartLib.Exists(libDtDr))
                {
                    var tbl = libDtDr.FirstItem;
                    var row = libDtDr.SecondItem;

                    var serialNo = MemCachedPartLib.CellValue<string>(tbl, row, C.PartNumber);
                    var partNo = MemCachedPartLib.CellValue<string>(tbl, row, C.Series);
                    var customerNo = MemCachedPartLib.CellValue<string>(tbl, row, C.CustomerNumber);

                    UpdateFollowTextActions(actions, design, uptSchm, TxtCrtr, "SerialNo", serialNo);
                    UpdateFollowTextActions(actions, design, uptSchm, TxtCrtr, "PartNo", partNo);
                    UpdateFollowTextActions(actions, design, uptSchm, TxtCrtr, "CustomerNo", customerNo);
                }
                else // null => remove attributes
                {
                    DeleteFollowTextActions(actions, design, uptSchm, "SerialNo");
                    DeleteFollowTextActions(actions, design, uptSchm, "PartNo");
                    DeleteFollowTextActions(actions, design, uptSchm, "CustomerNo");
                }
            }

            // Harness code and option are updated for every entity type that reaches this point,
            // so an empty value removes that follow text.
            var hrnsCode = uptEnt.HarnessCode;
            var option = uptEnt.OptionExpression;

            UpdateFollowTextActions(actions, design, uptSchm, TxtCrtr, "HarnessCode", hrnsCode);
            UpdateFollowTextActions(actions, design, uptSchm, TxtCrtr, "Option", option);
        }

        /// <summary>
        /// Looks up one figure per child id of the record; Count is zero only when the record has
        /// no child ids, since figures that are not found are still added as null.
        /// </summary>
        public static void UpdateWireFollowTextActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, EntityPack uptEnt, WireTextCreator wtc = null)
        {
            var TxtCrtr = wtc;
            if(wtc == null) // if null, then creat using uptSchm and uptEnt, no need to create it every time
            {
                var layer = AppHelper.GetLayer(design, (CircuitLayerCategory)uptEnt.Type);
                var wireFigures = new List<IFigure>();
                foreach(var id in uptSchm.ChildIds)
                {
                    var figr = CircuitFindHelper.FindFigure(design, id.Key, layer);
                    wireFigures.Add(figr);
                }
                if (wireFigures.Count() == 0) return;

                TxtCrtr = new WireTextCreator(design, uptSchm, wireFigures, null);
            }
            if (TxtCrtr == null) return;

            UpdateFollowTextActions(actions, design, uptSchm, TxtCrtr, "Description", uptEnt.Description);
        }

        // generic update followtext function for following attributes
        private static void UpdateFollowTextActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, PinOwnerTextCreator ptc, string attrKey, string attrVal)
        {
            // Creator actions go first; the value then decides between syncing visibility
            // (non-empty) and deleting the follow text (null or empty).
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
        public static void UpdateFollowTextActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, WireTextCreator wtc, string attrKey, string attrVal)
        {
            actions.AddRange(wtc.CreateActions(attrVal, attrKey, null));

            if (!string.IsNullOrEmpty(attrVal))
            {
                AddFollowTextVisibleActions(actions, design, uptSchm, attrKey);
            }
            else
            {
                DeleteFollowTextActions(actions, design, uptSchm, attrKey);
            }
        }

        /// <summary>
        /// Example: a flag of 1 with the text id in UnvisibleFigureIds adds a show action; a flag
        /// of 0 with the id absent adds a hide action. A matching state, any other flag value or a
        /// missing key adds nothing.
        /// </summary>
        public static void AddFollowTextVisibleActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, string attrKey)
        {
            if (uptSchm == null) return;
            var txtId = uptSchm.GetFollowTextId(attrKey);
            if (string.IsNullOrEmpty(txtId)) return;

            var unvisibleMap = design.Presentor.FigureContainer.UnvisibleFigureIds;
            if (uptSchm.VisibleAttributes.ContainsKey(attrKey))
            {
                if (uptSchm.VisibleAttributes[attrKey] == 1 && unvisibleMap.ContainsKey(txtId)) actions.Add(new ShowFigureAction(design, txtId));
                if (uptSchm.VisibleAttributes[attrKey] == 0 && !unvisibleMap.ContainsKey(txtId)) actions.Add(new HideFigureAction(design, txtId));
            }
        }

        /// <summary>
        /// The follow text mapping and its visibility flag are removed from the caller's working copy
        /// of the schematic record, which an update action swaps in, so undo restores them with the
        /// deleted figure.
        /// </summary>
        private static void DeleteFollowTextActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, string attr)
        {
            if (uptSchm == null) return;
            var txtLayer = AppHelper.GetLayer(design, CircuitLayerCategory.ObjText);
            var slct = design.Presentor.SelectionService;

            // Returns before any change when the attribute has no follow text; the id is read
            // before the mapping is removed.
            if (!uptSchm.FollowTexts.ContainsKey(attr)) return;

            var txtId = uptSchm.FollowTexts[attr];
            uptSchm.FollowTexts.Remove(attr);
            uptSchm.VisibleAttributes.Remove(attr);

            // The mapping is removed even if the figure is not found, in which case no delete
            // action is queued.
            var figr = CircuitFindHelper.FindFigure(design, txtId, txtLayer);
            if (figr != null) actions.Add(new DeleteFigureOnLayerAction(figr, txtLayer, slct));
        }

        /// <summary>
        /// Symbol update actions come first; the "ObjSymbol" label's visibility is then synced by
        /// the same 1/0 rule as follow texts.
        /// </summary>
        public static void UpdateFollowSchmActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm, EntityPack uptEnt, CacheSymbolLinkManagers slm = null)
        {
            var connpsolor = new ConnectorSymbolUpdator(design, slm);
            actions.AddRange(connpsolor.Do(uptSchm, uptEnt));

            AddFollowSchmVisibleActions(actions, design, uptSchm);
        }

        private static void AddFollowSchmVisibleActions(List<AbstractAction> actions, ICircuitDesign design, SchmConn uptSchm)
        {
            if (uptSchm == null) return;
            string symLabelId = string.Empty;
            if (uptSchm.FollowSchms.ContainsKey("ObjSymbol")) symLabelId = uptSchm.FollowSchms["ObjSymbol"];
            if (string.IsNullOrEmpty(symLabelId)) return;

            var unvisibleMap = design.Presentor.FigureContainer.UnvisibleFigureIds;
            if (uptSchm.VisibleAttributes.ContainsKey("ObjSymbol"))
            {
                if (uptSchm.VisibleAttributes["ObjSymbol"] == 1 && unvisibleMap.ContainsKey(symLabelId)) actions.Add(new ShowFigureAction(design, symLabelId));
                if (uptSchm.VisibleAttributes["ObjSymbol"] == 0 && !unvisibleMap.ContainsKey(symLabelId)) actions.Add(new HideFigureAction(design, symLabelId));
            }
        }
    }
}
