/*
 * Copies the part-library id from one selected wire or connector and pastes it onto other selected
 * figures of the same kind as one undoable transaction. Copy scans the current selection and
 * stores the library id with its entity type in a field that lasts until the next Copy. Paste
 * keeps only selected figures of that stored category and builds update actions through the wire
 * path or the connector path. Both public methods set the shared design field, which the private
 * helpers read, so the helpers only work when called from Paste.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LocalizationPackage;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPresentor.Data; (no file declares this namespace)
using CircuitDesignPackage.Data;
using Lemonade;
using ZenbeNex;
using GuiLabs.Undo;

namespace CircuitDesignPresentor
{
    public class LibraryCopyPaster
    {
        /// <summary>
        /// Copied library id (FirstItem) and the entity type it came from (SecondItem); an empty
        /// FirstItem means nothing has been copied yet.
        /// </summary>
        private Pair<string, EntityType> _copiedLibInfo;
        /// <summary>
        /// Design from the latest Copy or Paste call; the private helpers read it.
        /// </summary>
        private ICircuitDesign _design;

        public LibraryCopyPaster()
        {
            _copiedLibInfo = new Pair<string, EntityType>();
        }

        /// <summary>
        /// Returns true once a library id is stored. A second wire with a library id makes Copy
        /// fail, while an extra connector is skipped and the first stored id is kept.
        /// </summary>
        public bool Copy(ICircuitDesign design)
        {
            _design = design;

            // Clearing first means a failed Copy leaves nothing stored for a later Paste.
            _copiedLibInfo.ClearItems();

            var sels = _design.Presentor.SelectionService.SelectionFigures;

            foreach (var fig in sels.Values)
            {
                // Wire schematics are looked up by the figure's unique name, and the entity is
                // found through the schematic's ParentId.
                if (fig.Category == (int)EntityType.WireEntity)
                {//wire
                    var schm = FindQueries.Schm(_design, fig.UniqueName);

                    if (schm == null)
                        continue;

                    var entity = FindQueries.EntityBySchmId<WireEntity>(_design, schm.ParentId, (EntityType)schm.Type);

                    if (entity == null)
                        continue;

                    if (string.IsNullOrEmpty(entity.LibraryId))
                        continue;

                    //same EntityType
                    if (!string.IsNullOrEmpty(_copiedLibInfo.FirstItem))
                        return CopyFalse();

                    // Only the first wire with a library id gets here; a later one returns false
                    // through the check above.
                    _copiedLibInfo.FirstItem = entity.LibraryId;
                    _copiedLibInfo.SecondItem = EntityType.WireEntity;
                }
                else if (fig.Category == (int)EntityType.ConnectorEntity)
                {//connector    
                    // Connector schematics are found from the figure itself, and the entity is
                    // keyed by the schematic's own Id rather than its ParentId.
                    var schm = FindQueries.Schm(_design, fig);

                    if (schm == null)
                        continue;

                    var entity = FindQueries.EntityBySchmId<ConnectorEntity>(_design, schm.Id, (EntityType)schm.Type);

                    if (entity == null)
                        continue;

                    if (string.IsNullOrEmpty(entity.LibraryId))
                        continue;

                    //same EntityType
                    if (!string.IsNullOrEmpty(_copiedLibInfo.FirstItem))
                        continue;

                    _copiedLibInfo.FirstItem = entity.LibraryId;
                    _copiedLibInfo.SecondItem = EntityType.ConnectorEntity;
                }
            }

            // Fails when no selected wire or connector had a library id.
            if (string.IsNullOrEmpty(_copiedLibInfo.FirstItem))
                return CopyFalse();

            return true;
        }

        /// <summary>
        /// Shared failure exit for Copy; always returns false.
        /// </summary>
        private bool CopyFalse()
        {
            var copyfail = _design.App.Localizer.GetCaption(MenuStrings.Msg_SameCopyNPasteObject);
            return false;
        }

        /// <summary>
        /// Returns false when nothing is copied, nothing is selected, or no selected figure matches
        /// the copied type. It still returns true when matching figures produce no actions.
        /// </summary>
        public bool Paste(ICircuitDesign design)
        {
            _design = design;
            var actions = new List<AbstractAction>();

            var sels = _design.Presentor.SelectionService.SelectionFigures;

            if(null == _copiedLibInfo)
                return false;

            if (string.IsNullOrEmpty(_copiedLibInfo.FirstItem))
                return false;

            if (sels.Count == 0)
                return false;

            // Keyed by unique name so the same figure is handled once, even if it shows up more
            // than once among the selection values.
            var targetSels = new Dictionary<string, IFigure>();

            foreach (var fig in sels.Values)
            {
                // Pasting only works within a kind: a copied wire id is applied to wires only.
                if (fig.Category != (int)_copiedLibInfo.SecondItem)
                    continue;

                //중복 처리
                if (targetSels.ContainsKey(fig.UniqueName))
                    continue;

                targetSels.Add(fig.UniqueName, fig);
            }

            if (targetSels.Count == 0)
            {
                _design.App.AppendOutputTxt(MenuStrings.NoPasteObj);
                return false;
            }

            if (_copiedLibInfo.SecondItem == EntityType.WireEntity)
                actions.AddRange(PasteWire(targetSels));
            else if (_copiedLibInfo.SecondItem == EntityType.ConnectorEntity)
                actions.AddRange(PasteConn(targetSels));

            if (actions.Count > 0)
            {
                var manager = design.ActionManager;
                // All recorded actions form one transaction, so a single undo reverts the whole
                // paste.
                using (Transaction.Create(manager))
                {
                    foreach (var act in actions)
                        manager.RecordAction(act);
                }

                // Every open design is redrawn, not just this one, because the shared-model update
                // can change entities shown elsewhere.
                foreach (var d in _design.App.LiveDesigns.Values)
                {
                    d.Presentor.View.RenderAll(true);
                }

                if(null != design.App)
                    design.App.AppendOutputTxt(MenuStrings.AttributeCopy);
            }

            return true;
        }

        /// <summary>
        /// Clones each target wire, writes the library values into the clone, and queues an entity
        /// update and a name edit comparing old and new. Cavity-assembly wires are also gathered
        /// into one shared-model update.
        /// </summary>
        private IEnumerable<AbstractAction> PasteWire(Dictionary<string, IFigure> targetFigs)
        {
            var actions = new List<AbstractAction>();
            var uptEnties = new List<Pair<EntityPack, EntityPack>>();
            // Looks up the library table and row; if the row does not exist, no wire is changed.
            var libDtDr = MemCachedPartLib.LstDtDr(_copiedLibInfo.FirstItem, (int)_copiedLibInfo.SecondItem);
            if (!MemCachedPartLib.Exists(libDtDr))
                return actions;

            foreach (var targetFig in targetFigs.Values)
            {
                var schm = FindQueries.Schm(_design, targetFig.UniqueName);

                if (schm == null)
                    continue;

                var entity = FindQueries.EntityBySchmId<WireEntity>(_design, schm.ParentId, (EntityType)schm.Type);

                if (entity == null)
                    continue;

                // The clone takes the edits so the original entity stays as the "before" state for
                // undo.
                var updateEntity = new WireEntity(entity as WireEntity);

                SetWireEntity(libDtDr, updateEntity);

                actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, entity, updateEntity));

                //이름 변경
                actions.Add(new EditNameAction(_design, entity, updateEntity, null));

                // The name and entity updates are already queued, so a missing cavity only skips
                // the shared-model step.
                var cvty = FindQueries.EntCvtyBySchmId(_design, schm.ParentId);
                if (cvty == null)
                    continue;

                //cavity인경우
                if (cvty.EntityChar == EntityCharacter.CavityAssy)
                    uptEnties.Add(new Pair<EntityPack, EntityPack>()
                    {
                        FirstItem = entity,
                        SecondItem = updateEntity
                    });
            }

            if(uptEnties.Count != 0)
                actions.Add(new UpdateShareModelAction(_design.Project, uptEnties));

            return actions;
        }

        /// <summary>
        /// Sets only the library id on each target connector, then queues updates for the texts and
        /// schematics that follow it. A connector is skipped when its design pin count is greater
        /// than the library's cavity count.
        /// </summary>
        private IEnumerable<AbstractAction> PasteConn(Dictionary<string, IFigure> targetFigs)
        {
            var actions = new List<AbstractAction>();
            var uptEnties = new List<Pair<EntityPack, EntityPack>>();
            var libDtDr = MemCachedPartLib.LstDtDr(_copiedLibInfo.FirstItem, (int)_copiedLibInfo.SecondItem);
            if (!MemCachedPartLib.Exists(libDtDr))
                return actions;

            var dt = libDtDr.FirstItem; var dr = libDtDr.SecondItem;

            //part library cavity 수를 가져옴
            var cavitycount = MemCachedPartLib.CellValue<int>(dt, dr, CommonCol.CavityCount);

            //전역 sem
            var globalSem = _design.Project.ShareEntityMgrFromMemory;
            // Pin counts come from the project-wide entity manager, so without it no connector is
            // pasted.
            if(null == globalSem)
                return actions;

            foreach (var targetFig in targetFigs.Values)
            {
                var schm = FindQueries.Schm(_design, targetFig.UniqueName);

                if (schm == null)
                    continue;

                // A separate copy of the schematic is passed to the follow-up helpers so they
                // never work on the schematic object behind the figure.
                var copySchm = new SchmConn(schm);//targetFig와 분리

                var entity = FindQueries.EntityBySchmId<ConnectorEntity>(_design, schm.Id, (EntityType)schm.Type);

                if (entity == null)
                    continue;

                var updateEntity = new ConnectorEntity(entity as ConnectorEntity);

                var cvty = FindQueries.EntCvtyBySchmId(_design, schm.Id);
                if (cvty == null)
                    continue;

                // Example: a library with 4 cavities and a connector whose highest pin number is 6
                // gives 4 < 6, so it is skipped. A result of -1 passes as long as the cavity count
                // is 0 or more.
                var pinCount = GetPinCountFromConn(globalSem, cvty);

                //라이브러리 cavity보다 많으면 더이상 paste 불가
                if (cavitycount < pinCount)
                {
                    continue;
                }

                //update library id
                updateEntity.LibraryId = _copiedLibInfo.FirstItem;

                actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, entity, updateEntity));

                // These helpers add their actions to the same list, so they go into the same
                // transaction after the entity update.
                AttributesUtil.UpdatePinOwnerFollowTextActions(actions, _design, copySchm, updateEntity, null);
                AttributesUtil.UpdateFollowSchmActions(actions, _design, copySchm, updateEntity, null);

                if (cvty.EntityChar == EntityCharacter.CavityAssy)
                    uptEnties.Add(new Pair<EntityPack, EntityPack>() 
                    { 
                        FirstItem = entity,
                        SecondItem = updateEntity
                    });
            }

            if (uptEnties.Count != 0)
                actions.Add(new UpdateShareModelAction(_design.Project, uptEnties));

            return actions;
        }

        //Design Pin Count
        private int GetPinCountFromConn(EntityManager sem, EntityConn cvty)
        {
            var childSchms = new List<EntityPack>();

            // Collects the design pins under the cavity entity through the shared entity manager.
            childSchms = FindQueries.AllDesignChildPinEntities<EntityPack>(_design, sem, cvty);

            var childPins = childSchms.Select(x => x as PinEntity).ToList();

            // Returns -1 when there are no children or any child is not a PinEntity.
            if (childPins.Any(p => p == null)) return -1;

            if (childPins.Count == 0) return -1;

            var pinCount = childPins.Max(p => p.Number);

            // The larger of the highest pin number and the pin count wins. Pins numbered 1, 2, 5
            // give 5, while two pins both numbered 0 give 2.
            if (pinCount < childPins.Count) pinCount = childPins.Count;

            return pinCount;
        }

        /// <summary>
        /// Uses the library table and row from PasteWire and changes only the cloned entity passed
        /// in.
        /// </summary>
        private void SetWireEntity(Pair<DataTable, DataRow> dtdr, EntityPack uptEnty)
        {
            var dt = dtdr.FirstItem; var dr = dtdr.SecondItem;

            //library
            uptEnty.LibraryId = _copiedLibInfo.FirstItem;

            //Dummy  = HarnessCode/CSA/Color/Option/Material
            uptEnty.Dummy = string.Empty;
            // Harness code and option come from the entity, and CSA, color and material come from
            // the library row. For example "H1", "0.5", "R", "" and "X" produce "H1/0.5/R//X".
            uptEnty.Dummy = uptEnty.HarnessCode
                + '/' + MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.CSA)
                + '/' + MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.Color)
                + '/' + uptEnty.OptionExpression
                + '/' + MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.Material);

            var attributes = new List<string>() { "HarnessCode", "CSA", "Color", "Option", "Material" };

            foreach (var attr in attributes)
            {
                // Adds each of the five keys with value 1 only when it is missing, so existing
                // visibility settings are kept.
                if (!uptEnty.VisibleAttributes.ContainsKey(attr))
                    uptEnty.VisibleAttributes.Add(attr, 1);
            }
        }

    }
}
