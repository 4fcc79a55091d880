/*
 * Mirrors a connector and pulls related parts into the same operation. Register records the actor,
 * finds the connector's facing and its mirrored counterpart, and creates actors for child pins,
 * matching connectors and the parent device. It also adds wire moves for wires glued to the pins.
 * Do reflects the connector, places its follow texts again for the new direction, and mirrors and
 * arranges its follow symbols.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Edit
{
    internal class MirrorConnector : MirrorActor
    {
        private Direction _orgDir;
        private Direction _chgDir;

        public MirrorConnector(MirrorDatas mds, IFigure f) : base(mds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer lyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Connector.ToString());

            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);

            IAction chgGeom = GetChangeGeomAction(lyr, _f, _chf);
            List<IAction> txtActions = GetComponentFollowTextChangeAction(_chf.FitBox, _chgDir);
            List<IAction> fSymActions = GetFollowSymbolMirrorActions(_f.UniqueName, _chf);

            actions.Add(chgGeom);
            actions.AddRange(txtActions);
            actions.AddRange(fSymActions);
                        
            return actions;
        }

        protected override void Register()
        {
            // The actor is recorded before any related actors are built, so a matching connector
            // or parent device that checks ContainsActor does not come back to this one.
            _mds.AddMirrorer(_f.UniqueName, this);

            SchmConn sc = FindQueries.Schm(_mds.Diagram, _f);

            // Schematic type 3003 takes its direction from GetJackDirection; any other type uses
            // GetPlugDirection.
            if (sc.Type == 3003)
            {
                _orgDir = DirectionUtil.GetJackDirection(_mds.Diagram, _f, true);
            }
            else
            {
                _orgDir = DirectionUtil.GetPlugDirection(_f);
            }         
            _chgDir = ToChangeDirection(_orgDir);

            foreach (string matchId in sc.ChildIds.Keys)
            {
                if (_mds.ContainsActor(matchId)) continue;
                IFigure f = CircuitFindHelper.FindFigure(
                    _mds.Diagram, matchId, CircuitLayerCategory.Pin);
                // Every child pin gets the connector's turned direction rather than one of its
                // own.
                if (f != null) new MirrorPin(_mds, f, _chgDir, true);
            }

            foreach (string matchId in sc.MatchIds.Keys)
            {
                // Selected connectors and devices are left to the actors Mirrorer builds from the
                // selection.
                if (_mds.ContainsActor(matchId) || _mds.Selected(matchId)) continue;
                IFigure f = CircuitFindHelper.FindFigure(
                    _mds.Diagram, matchId, CircuitLayerCategory.Connector);
                if (f != null) new MirrorConnector(_mds, f);
            }

            RegisterConnectedWires(sc);

            if (sc.ExistParent)
            {
                string parentId = sc.ParentId;
                if (_mds.ContainsActor(parentId) || _mds.Selected(parentId)) return;
                IFigure f = CircuitFindHelper.FindFigure(
                    _mds.Diagram, parentId, CircuitLayerCategory.Device);
                if (f != null) new MirrorDevice(_mds, f);
            }
        }
    }
}
