/*
 * Rotates the current selection. Do builds a shared RotatorDatas from the selection, rotation
 * point, angle and move offset. It then creates an actor for each selected figure according to its
 * category. It runs every registered actor, shifts each result by the offset, and adds
 * text-relayout actions for the wire segments the actors recorded. Last come
 * indicator-regeneration actions for each entry collected in BatchActions. Do only returns the
 * actions, and ResultGeoms exposes the shifted result figures.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Edit.MFG;
// using CircuitDesignPresentor.Edit.RevisionCloud; (no file declares this namespace)
// using CircuitDesignPresentor.Edit.Schematic; (no file declares this namespace)
using ZenbeNex;
using GuiLabs.Undo;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// Each call to Do appends to _results, so calling Do more than once on one instance mixes the
    /// results of both calls.
    /// </summary>
    public class Rotator
    {
        private readonly ICircuitDesign _diagram;
        private readonly PointD _rotPoint;
        private readonly int _rotAngle;
        /// <summary>
        /// A figure whose category passes this filter is excluded from rotation.
        /// </summary>
        private DefaultSkipFilter _filter;
        private List<IFigure> _results;
        private Vector2D _mv;

        public Rotator(ICircuitDesign diagram, PointD rotPoint, int rotAngle, Vector2D mv)
        {
            this._diagram = diagram;
            this._rotPoint = rotPoint;
            this._rotAngle = rotAngle;
            this._filter = new DefaultSkipFilter();
            this._mv = mv;
            this._results = new List<IFigure>();
        }

        public List<IAction> Do()
        {
            var actions = new List<IAction>();
            var selecteds = _diagram.Presentor.SelectionService.SelectionFigures;
            // Iterates over a list copied from the selection's values rather than over the
            // dictionary itself.
            var listSelecteds = new List<IFigure>(selecteds.Values);
            SelectionType st = EditHelper.GetSelectionType(listSelecteds);
            RotatorDatas rds = new RotatorDatas();
            rds.Diagram = _diagram;
            rds.Selecteds = selecteds;
            rds.BatchActions = new BatchActions();
            rds.RotPoint = _rotPoint;
            rds.RotAngle = _rotAngle;
            rds.MoveOffset = _mv;
            foreach (IFigure f in listSelecteds)
            {
                EntityType ct = (EntityType)f.Category;
                // Pass returning true means the figure is skipped.
                if (_filter.Pass(f.Category) == true)
                    continue;
                // The created actor is not kept here. Actors reach rds.Rotators only by
                // registering themselves, and the next loop reads that registry.
                CreateRotateActor(f, rds);
            }
            foreach (RotateActor ra in rds.Rotators.Values)
            {
                actions.AddRange(ra.Do());
                // The offset is applied after the actor's actions are built, and the moved figure
                // is what ResultGeoms reports.
                ra.ResultGeom.Move(_mv);
                _results.Add(ra.ResultGeom);
            }

            // Relayout runs only after every actor has finished, so each wire's group holds all
            // the segments recorded for it.
            foreach(var item in rds.TextRelayoutWireSchms)
            {
                string schmWireId = item.Key;
                var segments = item.Value.Values;
                var textLayoutActions = GetRelayoutWireTextActions(rds, schmWireId, segments);
                actions.AddRange(textLayoutActions);
            }

            var cpm = CacheProjectManager.FromMemory(_diagram.Project);
            // One IndicatorReGenerator runs for each info entry, sharing a cache project manager
            // taken from memory for the diagram's project.
            foreach (var info in rds.BatchActions.IndicatorReGenInfoMap.Values)
            {
                var irg = new IndicatorReGenerator(_diagram, info, cpm);
                actions.AddRange(irg.Do());
            }
            return actions;
        }
        public List<IFigure> ResultGeoms { get { return _results; } }

        private void CreateRotateActor(IFigure f, RotatorDatas rds)
        {
            EntityType ct = (EntityType)f.Category;
            // Categories not listed fall to default and get no actor from the switch.
            switch (ct)
            {
                case EntityType.CPS_DEV:
                case EntityType.CPS_CPS:
                case EntityType.CPS_COMPONENT:
                case EntityType.MFG_CPS_CABINET:
                case EntityType.MFG_CPS_BOX:
                    new RotatorDevice(rds, f);
                    break;
                case EntityType.MFG_CAGE:
                case EntityType.MFG_RACK:
                case EntityType.MFG_DEV:
                    new Edit.MFG.RotatorObject(rds, f);
                    break;
                case EntityType.MFG_CONNECTOR:
                    new RotatorConnector(rds, f);
                    break;
                case EntityType.MFG_SPLICE:
                    new RotatorSplice(rds, f);
                    break;
                case EntityType.MFG_WIRE:
                case EntityType.MFG_SET:
                case EntityType.MFG_CABLE:
                    new RotatorWire(rds, f);
                    break;
                default:
                    break;
            }

            // Negative categories, which are outside the listed entity types, get the default
            // geometry rotator.
            if (f.Category < 0)
                new RotatorDefaultGeom(rds, f);
        }

        private List<IAction> GetRelayoutWireTextActions(RotatorDatas rds, string schmWireId, IEnumerable<IFigure> segments)
        {
            FollowTextArrangerWire fta = new FollowTextArrangerWire(_diagram, rds, segments, schmWireId);
            var actions = fta.Do();
            return actions;
        }
    }
}
