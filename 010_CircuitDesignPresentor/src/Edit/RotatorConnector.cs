/*
 * Rotates a connector figure about the shared pivot. Registration works out the connector's
 * original direction and its rotated direction, then spreads the rotation to its pins, matched
 * connectors, glued wires and parent device. Do returns the connector's change action, followed by
 * its follow-symbol and follow-text actions.
 */
namespace CircuitDesignPresentor.Edit
{
    using System;
    using System.Collections.Generic;
    using GuiLabs.Undo;
    using ZenbeNex;
    using CircuitDesignPackage;
    // using Lemonade.Collections; (no file declares this namespace)
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPresentor.Util;
    using CircuitDesignPresentor.Helper;
    using Lemonade;

    internal class RotatorConnector : RotateActor
    {
        private Direction           _orgDir;
        /// <summary>
        /// Rotated direction and angle derived from _orgDir; the pins and the follow-text layout
        /// both use them.
        /// </summary>
        private Pair<Direction, int> _dui;

        public RotatorConnector(RotatorDatas rds, IFigure f) : base(rds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            var actions = new List<IAction>();
            var clyr    = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.COMPONENT.ToString());
            // The rotated copy is passed on as the owner, so shared symbols are arranged against
            // the new geometry.
            _chf        = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            var ca      = GetChangeGeomAction(clyr, _f, _chf);
            var fta     = GetFollowSymbolRotateActions(_f.UniqueName, _chf);
            var twa     = GetComponentFollowTextChangeAction(_chf.FitBox, _dui);
            actions.Add(ca);
            actions.AddRange(fta);
            actions.AddRange(twa);
            return actions;
        }

        protected override void Register()
        {
            // Registering before any other actor is created lets a matched connector see this one
            // through ContainsActor. The matched connector then does not create it again, which
            // keeps the two from recreating each other endlessly.
            _rds.AddRotator(_f.UniqueName, this);

            var schm = FindQueries.Schm(_rds.Diagram, _f);
            // Jacks take their direction from the diagram; every other type takes it from the
            // figure alone.
            if(schm.Type == ElectricSchmType.JACK)
            {
                _orgDir = DirectionUtil.GetJackDirection(_rds.Diagram, _f, true);
            }
            else          // Plug 일 수 밖에 없다~~
            {
                _orgDir = DirectionUtil.GetPlugDirection(_f);
            }

            // Computed before the pin loop, since each RotatorPin receives the rotated direction.
            _dui = GetDirectionUpdateInfo(_orgDir);
            foreach (string pinId in schm.ChildIds.Keys)
            {
                if (_rds.ContainsActor(pinId))
                    continue;
                IFigure pinUpdateFigure = CircuitFindHelper.FindFigure(_rds.Diagram, pinId, CircuitLayerCategory.PIN);
                if (pinUpdateFigure != null)
                    new RotatorPin(_rds, pinUpdateFigure, _dui.FirstItem, true);
            }

            foreach (var matchId in schm.MatchIds.Keys)
            {
                // Matched connectors that are already handled or selected are skipped; the rest
                // get a connector actor of their own.
                if (_rds.ContainsActor(matchId) || _rds.Selected(matchId))
                    continue;
                var mf = CircuitFindHelper.FindFigure(_rds.Diagram, matchId, CircuitLayerCategory.COMPONENT);
                if (mf != null)
                    new RotatorConnector(_rds, mf);
            }
            RegisterConnectedWires(schm);
            if (schm.ExistParent)
            {
                var parentId = schm.ParentId;
                // The parent device is rotated as well unless it is already handled or selected.
                if (_rds.ContainsActor(parentId) || _rds.Selected(parentId))
                    return;
                var pf = CircuitFindHelper.FindFigure(_rds.Diagram, parentId, CircuitLayerCategory.DEVICE);
                if (pf != null)
                    new RotatorDevice(_rds, pf);
            }
        }
    }
}
