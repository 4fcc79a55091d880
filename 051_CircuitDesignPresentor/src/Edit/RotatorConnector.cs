/*
 * Rotates a connector and brings the rest of its assembly into the same operation: its pins,
 * matched connectors, glued wires and owning device get their own actors during registration. Do
 * then replaces the connector on the Connector layer. It also rotates the follow symbols against
 * the rotated outline and repositions the named texts for the new direction.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit.Behavior;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
// using Lemonade.Behavior; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    class RotatorConnector : RotateActor
    {
        private Direction _orgDir;
        /// <summary>
        /// New direction and angle after the turn; computed in Register and read by Do for text
        /// placement.
        /// </summary>
        private Pair<Direction, int> _dui;

        public RotatorConnector(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer projLayer = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.Connector.ToString());
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            IAction gca = GetChangeGeomAction(projLayer, this._f, this._chf);

            // Follow symbols are arranged against the rotated figure, so _chf must be set before
            // this call.
            List<IAction> cia = GetFollowSymbolRotateActions(_f.UniqueName, _chf);
            List<IAction> ctci = GetComponentFollowTextChangeAction(this._chf.FitBox, _dui);

            actions.Add(gca);
            actions.AddRange(cia);
            actions.AddRange(ctci);
            return actions;
        }

        protected override void Register()
        {
            // Registering first lets the actors created below find this connector in Rotators,
            // which stops a matched connector or the owning device from creating it again.
            _rds.AddRotator(_f.UniqueName, this);

            SchmConn schmConn = FindQueries.Schm(_rds.Diagram, _f);
            if (schmConn.Type == 3003)
            {
                _orgDir = DirectionUtil.GetJackDirection(_rds.Diagram, _f, true);
            }
            else
            {
                _orgDir = DirectionUtil.GetPlugDirection(_f);
            }
            _dui = GetDirectionUpdateInfo(_orgDir);

            foreach (string pinId in schmConn.ChildIds.Keys)
            {
                if (_rds.ContainsActor(pinId)) continue;

                IFigure f = Helper.CircuitFindHelper.FindFigure(_rds.Diagram, pinId, CircuitLayerCategory.InstPinCore);
                // Each pin gets the connector's new direction, with the last flag set to true.
                if (f != null) new RotatorPin(_rds, f, _dui.FirstItem, true);
            }

            foreach (string matchCompId in schmConn.MatchIds.Keys)
            {
                // Selected connectors are skipped because the selection loop in Rotator creates
                // them.
                if (_rds.ContainsActor(matchCompId) || _rds.Selected(matchCompId)) continue;

                IFigure f = Helper.CircuitFindHelper.FindFigure(_rds.Diagram, matchCompId, CircuitLayerCategory.Connector);
                if (f != null) new RotatorConnector(_rds, f);
            }

            RegisterConnectedWires(schmConn);

            // The owner check can return from Register, so it must remain the last step.
            if (schmConn.ExistParent)
            {
                string ownerDevice = schmConn.ParentId;
                if (_rds.ContainsActor(ownerDevice) || _rds.Selected(ownerDevice)) return;

                IFigure f = Helper.CircuitFindHelper.FindFigure(_rds.Diagram, ownerDevice, CircuitLayerCategory.InstSymbol);
                if (f != null) new RotatorDevice(_rds, f);
            }
        }
    }
}
