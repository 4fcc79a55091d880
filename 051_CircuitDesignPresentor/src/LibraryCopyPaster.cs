/*
 * Copies the part-library id from a selected wire or connector and applies it to other selected
 * items of the same kind. Copy scans the selection and stores the library id with its entity type
 * in _copiedLibInfo. A later Paste on the same instance filters the new selection to that type and
 * builds update actions through PasteWire or PasteConn. Those actions are recorded in one
 * transaction on the design's action manager, and then every live design is redrawn.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CircuitDesignPresentor
{
    public class LibraryCopyPaster
    {
        /// <summary>
        /// FirstItem holds the copied library id and SecondItem whether it came from a wire or a
        /// connector; an empty FirstItem means nothing is copied.
        /// </summary>
        private Pair<string, EntityType> _copiedLibInfo;
        private ICircuitDesign _design;
        public LibraryCopyPaster()
        {
            _copiedLibInfo = new Pair<string, EntityType>();
        }
        public bool Copy(ICircuitDesign design)
        {
            _design = design;
            // Cleared at the start of each Copy, so values from an earlier copy never carry over.
            _copiedLibInfo.ClearItems();
            IDictionary<string, IFigure> sltFigs = _design.Presentor.SelectionService.SelectionFigures;
            foreach (IFigure fig in sltFigs.Values)
            {
                // A wire figure is looked up by UniqueName, and its wire entity sits under the
                // schematic's ParentId; a device figure uses the schematic's own Id instead.
                if (fig.Category == (int)CadEntityType.Wire)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig.UniqueName);
                    if (schm == null) { continue; }
                    WireEntity we = FindQueries.EntityBySchmId<WireEntity>(_design, schm.ParentId, (EntityType)schm.Type);
                    if (we == null) { continue; }
                    if (string.IsNullOrEmpty(we.LibraryId)) { continue; }
                    // A second wire with a library id ends the copy with false, although FirstItem
                    // still keeps the first id.
                    if (!string.IsNullOrEmpty(_copiedLibInfo.FirstItem)) return CopyFalse();
                    _copiedLibInfo.FirstItem = we.LibraryId;
                    _copiedLibInfo.SecondItem = EntityType.Wire;
                }
                else if (fig.Category == (int)CadEntityType.Device)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig);
                    if (schm == null) { continue; }
                    ConnectorEntity ce = FindQueries.EntityBySchmId<ConnectorEntity>(_design, schm.Id, (EntityType)schm.Type);
                    if (ce == null) { continue; }
                    if (string.IsNullOrEmpty(ce.LibraryId)) { continue; }
                    // For connectors, a later library id is passed over and the first one found is
                    // kept.
                    if (!string.IsNullOrEmpty(_copiedLibInfo.FirstItem)) continue;
                    _copiedLibInfo.FirstItem = ce.LibraryId;
                    _copiedLibInfo.SecondItem = EntityType.Connector;
                }
            }
            // False when no selected wire or connector carried a library id.
            if (string.IsNullOrEmpty(_copiedLibInfo.FirstItem)) return CopyFalse();
            return true;
        }
        private bool CopyFalse()
        {
            string caption = _design.App.Localizer.GetCaption(MenuStrings.OnlyOneLibItemCanBeOperated);
            return false;
        }
        public bool Paste(ICircuitDesign design)
        {
            _design = design;
            List<AbstractAction> actions = new List<AbstractAction>();
            IDictionary<string, IFigure> sltFigs = _design.Presentor.SelectionService.SelectionFigures;
            // Paste returns false with no actions when nothing was copied or nothing is selected.
            if (_copiedLibInfo == null) return false;
            if (string.IsNullOrEmpty(_copiedLibInfo.FirstItem)) return false;
            if (sltFigs.Count == 0) return false;
            Dictionary<string, IFigure> targetFigs = new Dictionary<string, IFigure>();
            foreach (IFigure fig in sltFigs.Values)
            {
                // Targets are only the figures whose category number equals the copied entity
                // type's number; keying the dictionary by UniqueName drops duplicates.
                if ((int)fig.Category != (int)_copiedLibInfo.SecondItem) continue;
                if (targetFigs.ContainsKey(fig.UniqueName)) continue;
                targetFigs.Add(fig.UniqueName, fig);
            }
            if (targetFigs.Count == 0)
            {
                _design.App.AppendOutputTxt(MenuStrings.OnlyOneLibTypeMustBeSelect);
                return false;
            }
            if (_copiedLibInfo.SecondItem == EntityType.Wire)
            {
                actions.AddRange(PasteWire(targetFigs));
            }
            else if (_copiedLibInfo.SecondItem == EntityType.Connector)
            {
                actions.AddRange(PasteConn(targetFigs));
            }
            // Recording and redrawing happen only when at least one action was built, but true is
            // returned either way once there are targets.
            if (actions.Count > 0)
            {
                GuiLabs.Undo.ActionManager am = design.ActionManager;
                using (Transaction.Create(am))
                {
                    foreach (AbstractAction sa in actions) am.RecordAction(sa);
                }
                // Every design in LiveDesigns is redrawn, not only the one pasted into.
                foreach (ICircuitDesign d in _design.App.LiveDesigns.Values)
                {
                    d.Presentor.View.RenderAll(true);
                }
                if (design.App != null) design.App.AppendOutputTxt(MenuStrings.LibWasCopied);
            }
            return true;
        }
        /// <summary>
        /// For each target wire, a copy of its entity gets the library values, and an update action
        /// plus a name-edit action are queued. Shared wires are collected into a single
        /// UpdateShareModelAction placed after all the per-wire actions.
        /// </summary>
        private IEnumerable<AbstractAction> PasteWire(Dictionary<string, IFigure> targetFigs)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            List<Pair<EntityPack, EntityPack>> uptShrdWires = new List<Pair<EntityPack, EntityPack>>();
            Pair<DataTable, DataRow> dtdr = MemCachedPartLib.LstDtDr(_copiedLibInfo.FirstItem, (int)_copiedLibInfo.SecondItem);
            // If the library id no longer resolves to a row in the cached part library, no actions
            // are returned.
            if (!MemCachedPartLib.Exists(dtdr)) return actions;
            foreach (IFigure fig in targetFigs.Values)
            {
                SchmConn wireSchm = FindQueries.Schm(_design, fig.UniqueName);
                if (wireSchm == null) { continue; }
                WireEntity orgWe = FindQueries.EntityBySchmId<WireEntity>(_design, wireSchm.ParentId, (EntityType)wireSchm.Type);
                if (orgWe == null) { continue; }
                WireEntity uptWe = new WireEntity(orgWe);
                SetWireEntity(dtdr, uptWe);
                actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, orgWe, uptWe));
                actions.Add(new EditNameAction(_design, orgWe, uptWe, null));
                EntityConn we = FindQueries.EntCvtyBySchmId(_design, wireSchm.ParentId);
                // A missing EntityConn only skips the shared check; the two actions for this wire
                // are already queued.
                if (we == null) { continue; }
                if (we.EntityChar == EntityCharacter.Shared)
                    uptShrdWires.Add(new Pair<EntityPack, EntityPack> { FirstItem = orgWe, SecondItem = uptWe });
            }
            if (uptShrdWires.Count != 0)
                actions.Add(new UpdateShareModelAction(_design.Project, uptShrdWires));
            return actions;
        }
        /// <summary>
        /// A connector gets the library id only if the library part has at least as many cavities
        /// as the pin count from GetPinCountFromConn.
        /// </summary>
        private IEnumerable<AbstractAction> PasteConn(Dictionary<string, IFigure> targetFigs)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            List<Pair<EntityPack, EntityPack>> uptShrdWires = new List<Pair<EntityPack, EntityPack>>();
            Pair<DataTable, DataRow> dtdr = MemCachedPartLib.LstDtDr(_copiedLibInfo.FirstItem, (int)_copiedLibInfo.SecondItem);
            if (!MemCachedPartLib.Exists(dtdr)) return actions;
            DataTable dt = dtdr.FirstItem; DataRow dr = dtdr.SecondItem;
            int pinCount = MemCachedPartLib.CellValue<int>(dt, dr, CommonCol.CavityCount);
            EntityManager sem = _design.Project.ShareEntityMgrFromMemory;
            if (sem == null) return actions;
            foreach (IFigure fig in targetFigs.Values)
            {
                SchmConn connSchm = FindQueries.Schm(_design, fig.UniqueName);
                if (connSchm == null) { continue; }
                // A new SchmConn built from the found one is passed to the attribute helpers as
                // the original schematic.
                SchmConn orgConnSchm = new SchmConn(connSchm);
                ConnectorEntity orgCe = FindQueries.EntityBySchmId<ConnectorEntity>(_design, connSchm.Id, (EntityType)connSchm.Type);
                if (orgCe == null) { continue; }
                ConnectorEntity uptCe = new ConnectorEntity(orgCe);
                EntityConn conn = FindQueries.EntCvtyBySchmId(_design, connSchm.Id);
                if (conn == null) { continue; }
                int pinEntityCount = GetPinCountFromConn(sem, conn);
                // Example: a part with CavityCount 4 skips a connector whose pins need 5. A pin
                // count of -1 never causes a skip when the cavity count is non-negative.
                if (pinCount < pinEntityCount) continue;
                uptCe.LibraryId = _copiedLibInfo.FirstItem;

                actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, orgCe, uptCe));
                // After the entity update, these helpers append actions for pin-owner follow texts
                // and follow schematics to the same list.
                AttributesUtil.UpdatePinOwnerFollowTextActions(actions, _design, orgConnSchm, uptCe, null);
                AttributesUtil.UpdateFollowSchmActions(actions, _design, orgConnSchm, uptCe, null);

                if (conn.EntityChar == EntityCharacter.Shared)
                    uptShrdWires.Add(new Pair<EntityPack, EntityPack> { FirstItem = orgCe, SecondItem = uptCe });
            }
            if (uptShrdWires.Count != 0)
                actions.Add(new UpdateShareModelAction(_design.Project, uptShrdWires));
            return actions;
        }

        /// <summary>
        /// Returns the larger of the highest pin Number and the number of pins, or -1 when there
        /// are no pins or any child is not a PinEntity. Example: pins numbered 1, 2 and 5 give 5,
        /// while two pins both numbered 1 give 2.
        /// </summary>
        private int GetPinCountFromConn(EntityManager sem, EntityConn cvty)
        {
            var pinLst = FindQueries.AllDesignChildPinEntities<EntityPack>(_design, sem, cvty).Select(x => x as PinEntity).ToList();
            if (pinLst.Any(p => p == null)) return -1;
            if (pinLst.Count == 0) return -1;
            int maxPinNumber = pinLst.Max(p => p.Number);
            if (maxPinNumber < pinLst.Count) maxPinNumber = pinLst.Count;
            return maxPinNumber;
        }
        /// <summary>
        /// Sets the library id and builds Dummy from harness code, CSA, color, option expression
        /// and material, joined with slashes in that order. CSA, color and material come from the
        /// library row; the other two come from the entity. Example: H1, 0.5, RD, an empty option
        /// and CU give H1/0.5/RD//CU.
        /// </summary>
        private void SetWireEntity(Pair<DataTable, DataRow> dtdr, EntityPack uptEnty)
        {
            DataTable dt = dtdr.FirstItem; DataRow dr = dtdr.SecondItem;
            uptEnty.LibraryId = _copiedLibInfo.FirstItem;
            uptEnty.Dummy = string.Empty;
            uptEnty.Dummy = uptEnty.HarnessCode + "/" + MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.CSA) +
                                   "/" + MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.Color) +
                                   "/" + uptEnty.OptionExpression + "/" +
                                   MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.Material);
            // Each of the five attribute names is added with value 1 if absent; existing entries
            // keep their values.
            List<string> vs = new List<string> { "HarnessCode", "CSA", "Color", "Option", "Material" };
            foreach (string v in vs)
            {
                if (!uptEnty.VisibleAttributes.ContainsKey(v)) uptEnty.VisibleAttributes.Add(v, 1);
            }
        }
    }
}
