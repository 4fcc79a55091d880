/*
 * Builds the list of undoable actions that delete the selected figures in a symbol document; the
 * method only builds the actions. A first pass sorts each figure into pins, holes, boundary areas
 * and schematic connections with their follow texts and follow schematics. Figures in none of
 * these sets get a direct delete action, and tables also lose their cell texts and links. Later
 * passes emit actions for each set. Last, deleted pins are cleared from the device entity's
 * OnPinTable.
 */
using CircuitDesignPackage.Action;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using System.Collections.Generic;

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
            List<AbstractAction> actions = new List<AbstractAction>();
            SymbolDocument sd = _design.SymDocument;
            // Without a symbol document there is nothing to delete, and an empty list is returned.
            if (sd == null) return actions;

            var container = _design.Presentor.FigureContainer;
            var selectionService = _design.Presentor.SelectionService;
            // Id sets kept as dictionary keys, so a figure reached through several routes is
            // handled once.
            Dictionary<string, int> pinIds = new Dictionary<string, int>();
            Dictionary<string, int> holeIds = new Dictionary<string, int>();

            Dictionary<string, int> boundAreaIds = new Dictionary<string, int>();
            Dictionary<string, int> followIds = new Dictionary<string, int>();

            var bndIdToHoleIds = _design.SymDocument.BoundaryAreaIdToHoleTxtIds();
            var schmConnMgr = _design.SymDocument.SchematicConnMgr;
            var entityMgr = _design.SymDocument.EntityMgr;

            foreach (IFigure f in _selFigures.Values)
            {
                // Set when the figure belongs to any special category. Such a figure skips the
                // generic delete below and is removed by the category passes instead. One figure
                // can fall into several categories.
                bool isMemberFront = false;

                if (IsDiagramAttributeTagType(f.Tag))
                {
                    isMemberFront = true;
                    if (!pinIds.ContainsKey(f.UniqueName)) pinIds.Add(f.UniqueName, 0);
                }

                // A selected hole also pulls in its boundary area, and a selected boundary area
                // pulls in its hole text id. Either choice therefore removes the pair.
                if (sd.Holes.ContainsKey(f.UniqueName))
                {
                    isMemberFront = true;
                    if (!holeIds.ContainsKey(f.UniqueName))
                        holeIds.Add(f.UniqueName, 0);

                    SymbolHoleNumber dio = sd.Holes[f.UniqueName];
                    if (!string.IsNullOrEmpty(dio.BoundaryAreaId))
                    {
                        if (!boundAreaIds.ContainsKey(dio.BoundaryAreaId))
                            boundAreaIds.Add(dio.BoundaryAreaId, 0);
                    }
                }

                if (bndIdToHoleIds.ContainsKey(f.UniqueName))
                {
                    isMemberFront = true;
                    if (!boundAreaIds.ContainsKey(f.UniqueName))
                        boundAreaIds.Add(f.UniqueName, 0);

                    string holeId = bndIdToHoleIds[f.UniqueName];
                    if (!holeIds.ContainsKey(holeId) && !string.IsNullOrEmpty(holeId))
                        holeIds.Add(holeId, 0);
                }

                // Unless the connection is a pin entity, boundary area or device, the connection
                // and every follow text and follow schematic it lists are collected for deletion.
                if (schmConnMgr.Entities.ContainsKey(f.UniqueName))
                {
                    isMemberFront = true;
                    SchmConn parent = schmConnMgr.Entities[f.UniqueName] as SchmConn;
                    if (parent != null && !SkipEntityType(parent.Type))
                    {
                        if (!followIds.ContainsKey(f.UniqueName))
                            followIds.Add(f.UniqueName, 0);

                        foreach (var txtId in parent.FollowTexts.Values)
                        {
                            if (!followIds.ContainsKey(txtId))
                                followIds.Add(txtId, 0);
                        }

                        foreach (var schemId in parent.FollowSchms.Values)
                        {
                            if (!followIds.ContainsKey(schemId))
                                followIds.Add(schemId, 0);
                        }
                    }
                        
                }

                if (isMemberFront) continue;

                if (f is TableFigure)
                {
                    DeletetionUtil.DeleteTableCellTexts(_design, actions, f as TableFigure, null);
                    DeletetionUtil.DeleteCellTextTableLink(_design, actions, f);
                }
                
                actions.Add(new DeleteFigureAction(f, container, selectionService, -1));
            }

            //Pin
            SchmConn selfSchm = sd.FindSchm(_design.Id);
            // Pin follow texts are removed from a copy of the symbol's own connection. A single
            // UpdateEntityAction then swaps the old connection for the copy, so undo can restore
            // it. The update is emitted even when no pins were selected.
            if (selfSchm != null)
            {
                SchmConn selfSchmNew = new SchmConn(selfSchm);
                foreach (string id in pinIds.Keys)
                {
                    IFigure pin = container.FindFigure(id);
                    if (pin != null) actions.Add(new DeleteFigureAction(pin, container, selectionService, -1));

                    string txtKey = selfSchm.GetFollowTextAttrKey(id);
                    selfSchmNew.FollowTexts.Remove(txtKey);
                }

                actions.Add(new UpdateEntityAction(schmConnMgr, selfSchm, selfSchmNew));
            }

            //Hole
            foreach (string id in holeIds.Keys)
            {
                IFigure hole = container.FindFigure(id);
                if (hole != null) actions.Add(new DeleteFigureAction(hole, container, selectionService, -1));
                RmvSymbolHoleAction action = new RmvSymbolHoleAction(_design, id);
                actions.Add(action);
            }

            // Boundary figures are deleted only when the boundary layer exists.
            var boundaryLayer = AppHelper.GetLayer(_design, nameof(SymbolLayerCategory.Boundary));
            if (boundaryLayer != null)
            {
                foreach (string id in boundAreaIds.Keys)
                {
                    IFigure bndFigure = boundaryLayer.FindFigure(id);
                    if (bndFigure != null)
                        actions.Add(new DeleteFigureOnLayerAction(bndFigure, boundaryLayer, selectionService));
                }
            }
            
            var followTxtLayer = AppHelper.GetLayer(_design, nameof(SymbolLayerCategory.FollowText));
            // Each follow id may be removed from the connection manager, the entity manager, or
            // both. Its figure is looked up first on the follow-text layer and only then in the
            // main container.
            foreach (string id in followIds.Keys)
            {
                if (schmConnMgr.Entities.ContainsKey(id))
                {
                    ICircuitEntity entity = schmConnMgr.Entities[id];
                    actions.Add(new DeleteEntityAction(schmConnMgr, entity));
                }
                if(entityMgr.Entities.ContainsKey(id))
                {
                    ICircuitEntity entity = entityMgr.Entities[id];
                    actions.Add(new DeleteEntityAction(entityMgr, entity));
                }
                

                IFigure followTxt = followTxtLayer.FindFigure(id);
                if (followTxt != null)
                {
                    actions.Add(new DeleteFigureOnLayerAction(followTxt, followTxtLayer, selectionService));
                }
                else
                {
                    IFigure followTxtEntity = container.FindFigure(id);
                    if(followTxtEntity != null)
                    {
                        actions.Add(new DeleteFigureAction(followTxtEntity, container, selectionService, -1));
                    }
                }
            }

            // Without a device entity for this design, the pin table is left untouched.
            var devEntity = sd.FindEntity<DeviceEntity>(_design.Id);
            if (devEntity == null) return actions;

            DeviceEntity devEntityNew = new DeviceEntity(devEntity);
            foreach (var pId in followIds.Keys)
            {
                SchmConn pinSchm = sd.FindSchm(pId);
                // Follow ids that sd.FindSchm does not resolve, such as follow texts, are
                // skipped here.
                if (pinSchm == null || pinSchm.Type != (int)ConnCategory.Pin) continue;

                // For every follow id that is a pin, clears matching ReferencePin values to an
                // empty string and removes the id from every Pins list. These changes are made in
                // the copied device.
                for (int i = 0; i < devEntityNew.OnPinTable.Count; i++)
                {
                    if (devEntityNew.OnPinTable[i].ReferencePin == pId) devEntityNew.OnPinTable[i].ReferencePin = string.Empty;
                    if (devEntityNew.OnPinTable[i].Pins.Contains(pId)) devEntityNew.OnPinTable[i].Pins.RemoveAll(x => x == pId);
                }
            }

            actions.Add(new UpdateEntityAction(entityMgr, devEntity, devEntityNew));

            return actions;
        }

        /// <summary>
        /// Compares the tag's string form to "SymbolDiagramAttributes"; a null tag gives false.
        /// </summary>
        private bool IsDiagramAttributeTagType(object tag)
        {
            if (tag == null) return false;
            if (tag.ToString() == "SymbolDiagramAttributes") return true;
            return false;
        }

        /// <summary>
        /// Connections of these three types are not expanded into follow ids.
        /// </summary>
        private bool SkipEntityType(int entityType)
        {
            switch (entityType)
            {
                case (int)ConnCategory.PinEntity:
                case (int)ConnCategory.BoundaryArea:
                case (int)ConnCategory.Device:
                    return true;
                default:
                    return false;
            }
        }
    }
}
