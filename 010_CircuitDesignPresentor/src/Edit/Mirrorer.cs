/*
 * Mirrors the current selection across an axis at a given position and returns the undoable
 * actions. Do filters the selected figures and creates a mirror actor for each one by entity type,
 * passing all of them one MirrorDatas. It then runs every actor listed in that data's Mirrors and
 * keeps each actor's result geometry. Wire texts listed in TextRelayoutWireSchms and indicators
 * queued in the batch actions are processed only after every actor has run.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Etc;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Edit
{
    public class Mirrorer
    {
        readonly ICircuitDesign _diagram;
        readonly Axis _axis;
        readonly double _axisPosition;
        List<IFigure> _results;
        DefaultSkipFilter _filter;

        public Mirrorer(ICircuitDesign diagram, Axis axis, double axisPosition)
        {
            _diagram = diagram;
            _axis = axis;
            _axisPosition = axisPosition;
            _results = new List<IFigure>();
            _filter = new DefaultSkipFilter();
        }

        public List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            // The live selection dictionary is handed on as Selecteds, while targets is a copy
            // used for iteration.
            IDictionary<string, IFigure> selects = _diagram.Presentor.SelectionService.SelectionFigures;
            List<IFigure> targets = new List<IFigure>(selects.Values);
            SelectionType seletype = EditHelper.GetSelectionType(targets);

            MirrorDatas mds = new MirrorDatas()
            {
                Diagram = _diagram,
                Selecteds = selects,
                BatchActions = new BatchActions(),
                Axis = _axis,
                AxisPosition = _axisPosition,
            };

            foreach (IFigure f in targets)
            {
                // Figures whose category the skip filter passes are left out.
                if (_filter.Pass(f.Category)) continue;
                CreateMirrorActor(f, mds);
            }
            
            // Actors are read back from mds.Mirrors rather than from CreateMirrorActor, so only
            // actors present there produce actions and result geometries.
            foreach (MirrorActor actor in mds.Mirrors.Values)
            {
                actions.AddRange(actor.Do());
                _results.Add(actor.ResultGeom);
            }

            foreach (KeyValuePair<string, Dictionary<string, IFigure>> sgs in mds.TextRelayoutWireSchms)
            {
                string schmwireId = sgs.Key;
                Dictionary<string, IFigure>.ValueCollection ssgs = sgs.Value.Values;
                List<IAction> ws = GetRelayoutWireTextActions(mds, schmwireId, ssgs);
                actions.AddRange(ws);
            }

            // A single in-memory cache is shared by all indicator regenerators.
            CacheProjectManager cacher = CacheProjectManager.FromMemory(_diagram.Project);
            foreach (IndicatorReGenInfo re in mds.BatchActions.IndicatorReGenInfoMap.Values)
            {
                IndicatorReGenerator irg = new IndicatorReGenerator(_diagram, re, cacher);
                actions.AddRange(irg.Do());
            }
            return actions;
        }

        /// <summary>
        /// Stays empty until Do has run.
        /// </summary>
        public List<IFigure> ResultGeoms { get { return _results; } }

        /// <summary>
        /// Constructs the actor for the figure's entity type without keeping a reference to it.
        /// Types outside the switch get no actor from it, and negative categories also get a
        /// default-geometry actor afterwards.
        /// </summary>
        void CreateMirrorActor(IFigure f, MirrorDatas mds)
        {
            EntityType et = (EntityType)f.Category;
            switch (et)
            {
                case EntityType.SchmDeviceSymble:
                case EntityType.SheetDeviceSymble:
                    new MirrorDevice(mds, f);
                    break;
                case EntityType.ConnectorSymbol:
                    new MirrorConnector(mds, f);
                    break;
                case EntityType.SchmSpliceSymble:
                    new MirrorSplice(mds, f);
                    break;
                case EntityType.SchmWire:
                case EntityType.SheetInnerWire:
                    new MirrorWire(mds, f);
                    break;
                default:
                    break;
            }
            if (f.Category < 0) new MirrorDefaultGeom(mds, f);
        }

        List<IAction> GetRelayoutWireTextActions(MirrorDatas mds, string schmWireId, IEnumerable<IFigure> segments)
        {
            List<IAction> actions = new List<IAction>();
            FollowTextArrangerWire ftar = new FollowTextArrangerWire(_diagram, mds, segments, schmWireId);
            actions.AddRange(ftar.Do());
            return actions;
        }
    }
}
