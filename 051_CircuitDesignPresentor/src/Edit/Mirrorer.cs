/*
 * Mirrors the current selection about an axis line. Do builds one MirrorDatas and creates an actor
 * for each selected figure by category, and those actors register further related actors. It then
 * gathers every registered actor's actions, followed by wire-text relayout actions and indicator
 * regeneration actions, in that order. ResultGeoms holds each actor's mirrored figure after Do.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;

using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;

using CircuitDesignPresentor.Etc;

namespace CircuitDesignPresentor.Edit
{
    public class Mirrorer
    {
        #region 미러링 데이타

        private readonly ICircuitDesign _diagram;

        private readonly Axis _axis;       
        private readonly double _axisPosition;

        #endregion

        #region Work Datas

        /// <summary>
        /// Filled by Do; a second call appends to the same list.
        /// </summary>
        private List<IFigure> _results;

        private DefaultSkipFilter _filter;

        #endregion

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

            IDictionary<string, IFigure> selecteds = _diagram.Presentor.SelectionService.SelectionFigures;
            List<IFigure> selList = new List<IFigure>(selecteds.Values);
            SelectionType selType = EditHelper.GetSelectionType(selList);

            MirrorDatas mds = new MirrorDatas()
            {
                Diagram = _diagram,
                Selecteds = selecteds,
                BatchActions = new BatchActions(),
                Axis = _axis,
                AxisPosition = _axisPosition
            };
            
            foreach (IFigure f in selList)
            {
                // A figure whose category the filter passes is skipped and gets no actor.
                if (_filter.Pass(f.Category)) continue;
                CreateMirrorActor(f, mds);
            }

            // This runs only after registration is done, so related figures found by the actors
            // are mirrored too; the order follows the dictionary.
            foreach (MirrorActor ma in mds.Mirrors.Values)
            {
                actions.AddRange(ma.Do());
                // This can add null when an actor's Mirror returned null.
                _results.Add(ma.ResultGeom);
            }

            // Read after every actor's Do, so it holds whatever segments they added.
            foreach (var de in mds.TextRelayoutWireSchms)
            {
                string sw = de.Key;
                Dictionary<string, IFigure>.ValueCollection vc = de.Value.Values;
                List<IAction> l = GetRelayoutWireTextActions(mds, sw, vc);
                actions.AddRange(l);
            }

            CacheProjectManager cpm = CacheProjectManager.FromMemory(_diagram.Project);
            foreach (IndicatorReGenInfo inf in mds.BatchActions.IndicatorReGenInfoMap.Values)
            {
                IndicatorReGenerator irg = new IndicatorReGenerator(_diagram, inf, cpm);
                actions.AddRange(irg.Do());
            }

            return actions;
        }

        public List<IFigure> ResultGeoms
        {
            get { return _results; }
        }

        /// <summary>
        /// The actors are not kept here; each constructor records itself in mds. A category outside
        /// the switch gets no actor unless it is negative, in which case MirrorDefaultGeom is used.
        /// </summary>
        private void CreateMirrorActor(IFigure f, MirrorDatas mds)
        {
            switch ((EntityType)f.Category)
            {
                case EntityType.Device:
                case EntityType.Repeater:
                    new MirrorDevice(mds, f);
                    break;
                case EntityType.Connector:
                    new MirrorConnector(mds, f);
                    break;
                case EntityType.WireSegment:
                case EntityType.WirePoint:
                    new MirrorWire(mds, f);
                    break;
                case EntityType.WireSplice:
                    new MirrorSplice(mds, f);
                    break;
            }
            if (f.Category < 0) new MirrorDefaultGeom(mds, f);
        }

        private List<IAction> GetRelayoutWireTextActions(MirrorDatas mds, string schmWireId, IEnumerable<IFigure> segments)
        {
            List<IAction> actions = new List<IAction>();
            FollowTextArrangerWire r = new FollowTextArrangerWire(_diagram, mds, segments, schmWireId);
            actions.AddRange(r.Do());
            return actions;
        }
    }
}
