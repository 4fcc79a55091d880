/*
 * Mirrors a device and the parts hanging off it. The constructor reads the device's facing from
 * its rotation angle and turns it for the axis. Register then records the actor, decides how
 * follow texts are handled, and creates actors for child pins or connectors and wire moves. Do
 * reflects the device, then either re-places or mirrors its follow texts, and mirrors its follow
 * symbols.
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
    internal class MirrorDevice : MirrorActor
    {
        private Direction _orgDir;
        private Direction _chgDir;
        private bool _textReposiotion;

        public MirrorDevice(MirrorDatas mds, IFigure f) : base(mds, f)
        {
            _orgDir = DirectionUtil.GetDirectionFromAngle(_f.RotationAngle);
            _chgDir = ToChangeDirection(_orgDir);
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer lyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Device.ToString());

            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);

            actions.Add(GetChangeGeomAction(lyr, _f, _chf));
            if (_textReposiotion)
            {
                actions.AddRange(GetComponentFollowTextChangeAction(_chf.FitBox, _chgDir));
            }
            else
            {
                actions.AddRange(GetFollowTextMirrorActions(_f.UniqueName));
            }

            actions.AddRange(GetFollowSymbolMirrorActions(_f.UniqueName, _chf));
            return actions;
        }

        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);
            // This must run before the pin actors are built, since each pin receives
            // _textReposiotion.
            SetTextPosiotion();

            SchmConn sc = FindQueries.Schm(_mds.Diagram, _f);
            if (sc == null) return;

            foreach (string matchId in sc.ChildIds.Keys)
            {
                if (_mds.ContainsActor(matchId)) continue;

                IFigure f = CircuitFindHelper.FindFigure(
                    _mds.Diagram, matchId, CircuitLayerCategory.Pin);
                if (f != null)
                {
                    // Each pin gets its own direction relative to the device, turned for the axis,
                    // whereas a connector's pins all share one.
                    Direction pinDir = DirectionUtil.GetPinDirectionFromPinOwner(_mds.Diagram, _f, f);
                    Direction chgDir = ToChangeDirection(pinDir);
                    new MirrorPin(_mds, f, chgDir, _textReposiotion);
                }
                else
                {
                    // A child that is not a pin is looked up on the Connector layer; a selected
                    // one is left to its own actor.
                    if (_mds.Selected(matchId)) continue;
                    IFigure f2 = CircuitFindHelper.FindFigure(
                        _mds.Diagram, matchId, CircuitLayerCategory.Connector);
                    if (f2 != null) new MirrorConnector(_mds, f2);
                }
            }

            RegisterConnectedWires(sc);
        }

        private void SetTextPosiotion()
        {
            _textReposiotion = true;
            SchmConn sc = FindQueries.Schm(_mds.Diagram, _f);
            // Schematic type 2001 mirrors its follow texts as they are. Any other type, or no
            // schematic, places them again.
            if (sc != null && sc.Type == 2001)
                _textReposiotion = false;
        }
    }
}
