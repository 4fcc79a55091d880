/*
 * Builds, without running them, the undoable actions that delete a selection of figures from a
 * symbol design. Each selected figure is first classified: diagram attribute texts, holes with
 * their boundary areas, and terminal connections with their follow texts and follow connections
 * are recorded in dictionaries used as ordered sets. Every other figure gets a delete action
 * straight away. Later passes then emit actions for the recorded ids. These update the design's
 * connection entity, remove holes and boundaries, delete terminal entities and figures, and strip
 * deleted terminals from the device's pin table. The list is returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using GuiLabs.Undo;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;

using CircuitDesignPresentor.Action;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Delete
{
    public class SymbolDeletor
    {
        private readonly ICircuitDesign _design;
        private readonly IDictionary<string, IFigure> _selFigures;

        public SymbolDeletor(ICircuitDesign design, IDictionary<string, IFigure> selFigures)
        {
            _design = design;
            _selFigures = selFigures;
        }

        public List<AbstractAction> Delete()
        {
            List<AbstractAction> deleteActions = new List<AbstractAction>();

            SymbolDocument symDoc = _design.SymDocument;
            if (symDoc == null)
                return deleteActions;

            IFigureContainer figContainer = _design.Presentor.FigureContainer;
            ISelectionService selService = _design.Presentor.SelectionService;

            // The dictionary values are unused; the dictionaries serve only to deduplicate ids
            // while keeping insertion order.
            Dictionary<string, int> delInfoFigs = new Dictionary<string, int>();
            Dictionary<string, int> rmvHoleFigs = new Dictionary<string, int>();
            Dictionary<string, int> rmvBndFigs = new Dictionary<string, int>();
            Dictionary<string, int> delEntitys = new Dictionary<string, int>();

            // Keys are boundary figure ids and values are hole ids, as the lookups below use them,
            // so deleting either a hole or its boundary removes both.
            Dictionary<string, string> holeToBndFigIds = _design.SymDocument.BoundaryAreaIdToHoleTxtIds();

            EntityManager schemMgr = _design.SymDocument.SchematicConnMgr;
            EntityManager entityManager = _design.SymDocument.EntityMgr;

            foreach (var f in _selFigures.Values)
            {
                IFigure cf = f;

                #region SymbolDiagrmAttribute 연결정보 Text
                bool needSkip = false;
                // Any classified figure sets needSkip, so it receives no plain delete action
                // below; the later passes handle it instead.
                if (IsDiagramAttributeTagType(cf.Tag))
                {
                    needSkip = true;
                    if (!delInfoFigs.ContainsKey(cf.UniqueName))
                        delInfoFigs.Add(cf.UniqueName, 0);
                }
                #endregion

                #region Hole
                if (symDoc.Holes.ContainsKey(cf.UniqueName))
                {
                    needSkip = true;
                    if (!rmvHoleFigs.ContainsKey(cf.UniqueName))
                        rmvHoleFigs.Add(cf.UniqueName, 0);

                    SymbolHoleNumber sHole = symDoc.Holes[cf.UniqueName];
                    if (!String.IsNullOrEmpty(sHole.BoundaryAreaId))
                    {
                        if (!rmvBndFigs.ContainsKey(sHole.BoundaryAreaId))
                            rmvBndFigs.Add(sHole.BoundaryAreaId, 0);
                    }
                }

                if (holeToBndFigIds.ContainsKey(cf.UniqueName))
                {
                    needSkip = true;
                    if (!rmvBndFigs.ContainsKey(cf.UniqueName))
                        rmvBndFigs.Add(cf.UniqueName, 0);

                    string holeId = holeToBndFigIds[cf.UniqueName];
                    if (!rmvHoleFigs.ContainsKey(holeId))
                        rmvHoleFigs.Add(holeId, 0);
                }
                #endregion Hole

                #region Terminal
                if (schemMgr.Entities.ContainsKey(cf.UniqueName))
                {
                    needSkip = true;
                    SchmConn conn = schemMgr.Entities[cf.UniqueName] as SchmConn;
                    // A connection whose type is one of the skipped codes is still kept out of the
                    // plain deletion path, but none of its entities are queued.
                    if (conn != null && !SkipEntityType(conn.Type))
                    {
                        if (!delEntitys.ContainsKey(cf.UniqueName))
                            delEntitys.Add(cf.UniqueName, 0);
                        // Follow texts and follow connections are deleted together with their
                        // terminal.
                        foreach (string followtxt in conn.FollowTexts.Values)
                        {
                            if (!delEntitys.ContainsKey(followtxt))
                                delEntitys.Add(followtxt, 0);
                        }
                        foreach (string followSchmId in conn.FollowSchms.Values)
                        {
                            if (!delEntitys.ContainsKey(followSchmId))
                                delEntitys.Add(followSchmId, 0);
                        }
                    }
                }
                #endregion Terminal

                #region Skip
                if (needSkip)
                    continue;
                #endregion Skip

                if (cf is TableFigure)
                {
                    // A table also removes its cell texts and its table links before the table
                    // figure itself is deleted.
                    DeletetionUtil.DeleteTableCellTexts(_design, deleteActions, cf as TableFigure, null);
                    DeletetionUtil.DeleteCellTextTableLink(_design, deleteActions, cf);
                }
                deleteActions.Add(new DeleteFigureAction(cf, figContainer, selService));
            }

            #region DiagramAttribute 연결정보 Text 
            // The design's own connection entity is copied, its follow-text entries for the
            // deleted attribute texts are removed, and the original is replaced through an update
            // action. The update is added even when no attribute text was selected.
            SchmConn conn1 = symDoc.FindSchm(_design.Id);
            if (conn1 != null)
            {
                SchmConn copyConn = new SchmConn(conn1);
                foreach (string followTxtFigId in delInfoFigs.Keys)
                {
                    IFigure copyInfoFig = figContainer.FindFigure(followTxtFigId);
                    if (copyInfoFig != null)
                        deleteActions.Add(new DeleteFigureAction(copyInfoFig, figContainer, selService));

                    // The entity key is looked up on the original connection, since the copy is
                    // the one being edited.
                    string followTxtEntityId = conn1.GetFollowTextAttrKey(followTxtFigId);
                    copyConn.FollowTexts.Remove(followTxtEntityId);
                }
                deleteActions.Add(new UpdateEntityAction(schemMgr, conn1, copyConn));
            }
            #endregion DiagramAttribute 연결정보 Text

            #region Hole Figure 삭제
            foreach (string id in rmvHoleFigs.Keys)
            {
                string fid = id;

                IFigure copyHF = figContainer.FindFigure(fid);
                if (copyHF != null)
                    deleteActions.Add(new DeleteFigureAction(copyHF, figContainer, selService));

                // Each hole gets two actions: deletion of its figure, when one is found, and
                // removal of the hole record from the document.
                RmvSymbolHoleAction rmvhole = new RmvSymbolHoleAction(_design, fid);
                deleteActions.Add(rmvhole);
            }
            #endregion Hole Figure 삭제

            #region Bnd Figure 삭제
            // Boundary figures are looked up on the boundary layer only. If that layer is missing,
            // no boundary deletions are emitted.
            var bndLayer = AppHelper.GetLayer(_design, SymbolLayerCategory.Bnd.ToString());
            if (bndLayer != null)
            {
                foreach (string boundaryFigId in rmvBndFigs.Keys)
                {
                    IFigure copyBndF = bndLayer.FindFigure(boundaryFigId);
                    if (copyBndF != null)
                        deleteActions.Add(new DeleteFigureOnLayerAction(copyBndF, bndLayer, selService));
                }
            }
            #endregion Bnd Figure 삭제

            #region Schematic, Symbol 단자 포함한 심볼 안의 모든 단자 삭제

            var termLayer = AppHelper.GetLayer(_design, SymbolLayerCategory.Term.ToString());

            foreach (string ent in delEntitys.Keys)
            {
                string entuid = ent;

                // An id may exist in the schematic manager, in the entity manager, or in both, and
                // each hit gets its own delete action.
                if (schemMgr.Entities.ContainsKey(entuid))
                {
                    ICircuitEntity copyEntity = schemMgr.Entities[entuid];
                    deleteActions.Add(new DeleteEntityAction(schemMgr, copyEntity));
                }
                if (entityManager.Entities.ContainsKey(entuid))
                {
                    ICircuitEntity entity = entityManager.Entities[entuid];
                    deleteActions.Add(new DeleteEntityAction(entityManager, entity));
                }

                // The figure is looked up on the terminal layer first. Only when it is not found
                // there does the lookup fall back to the main figure container.
                IFigure fig = termLayer.FindFigure(entuid);
                if (fig != null)
                {
                    deleteActions.Add(new DeleteFigureOnLayerAction(fig, termLayer, selService));
                }
                else
                {
                    IFigure tempFig = figContainer.FindFigure(entuid);
                    if (tempFig != null)
                    {
                        deleteActions.Add(new DeleteFigureAction(tempFig, figContainer, selService));
                    }
                }
            }
            #endregion 단자 삭제

            #region Device의 OnWire 리스트에서 단자정보도 삭제 
            
            // 1. device entity 가져오기
            DeviceEntity de = symDoc.FindEntity<DeviceEntity>(this._design.Id);

            // Without a device entity for this design, the pin-table cleanup is skipped and the
            // actions collected so far are returned.
            if (de == null)
                return deleteActions;

            DeviceEntity copyDevice = new DeviceEntity(de);

            foreach (string deid in delEntitys.Keys)
            {
                SchmConn conn = symDoc.FindSchm(deid);
                // Only connections with type code -5000 are cleared from the pin table.
                if (conn == null || conn.Type != -5000) continue;

                for (int i = 0; i < copyDevice.OnPinTable.Count ; i++)
                {
                    // Example: deleting T1 from a row with ReferencePin T1 and Pins [T1, T2]
                    // leaves ReferencePin empty and Pins [T2].
                    if (copyDevice.OnPinTable[i].ReferencePin == deid)
                        copyDevice.OnPinTable[i].ReferencePin = string.Empty;
                    if (copyDevice.OnPinTable[i].Pins.Contains(deid) == true)
                        copyDevice.OnPinTable[i].Pins.RemoveAll(x => x == deid);
                }
            }
            deleteActions.Add(new UpdateEntityAction(entityManager, de, copyDevice));

            return deleteActions;
            #endregion
        }

        private bool IsDiagramAttributeTagType(Object tag)
        {
            if (tag == null)
                return false;

            // The tag is matched by its string form, so any object whose ToString gives this exact
            // text counts.
            if (tag.ToString() == "SymbolDiagramAttributes")
                return true;

            return false;
        }

        private bool SkipEntityType(int entityType)
        {
            // Returns true only for the codes -4999, -3999 and -1000.
            switch (entityType)
            {
                case -4999:
                case -3999:
                case -1000:
                    return true;
            }
            return false;
        }
    }
}
