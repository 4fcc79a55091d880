/*
 * Mirrors a device figure on the diagram and brings its dependents along. Constructing the actor
 * reads the device's direction, registers it with the shared MirrorDatas, and creates actors for
 * its pins, unselected child connectors and connected wires. Do then returns the device's mirror
 * action together with its text and symbol actions.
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
    using CircuitDesignPackage.Schematic;
    using Lemonade.Mathmatics;
    using CircuitDesignPresentor.Create;
    using CircuitDesignPresentor.Util;
    using CircuitDesignPresentor.Helper;

    /// <summary>
    /// Actor for updating connector diagram symbol.
    /// 1. Mirror itself 
    /// 2. Chnage pin on
    /// 3. Chnage fllow text.
    /// </summary>
    internal class MirrorDevice : MirrorActor
    {
        /// <summary>
        /// Direction derived from the figure's rotation angle before mirroring; _chgDir is its
        /// mirrored counterpart.
        /// </summary>
        private Direction _orgDir;
        private Direction _chgDir;

        /// <summary>
        /// True unless the device's schematic has type TAPE.
        /// </summary>
        private Boolean _textReposiotion;

        public MirrorDevice(MirrorDatas mds, IFigure f) : base(mds, f)
        {
            _orgDir = DirectionUtil.GetDirectionFromAngle(_f.RotationAngle);
            _chgDir = ToChangeDirection(_orgDir);
            // Runs last so that both directions are set before the pins are registered.
            Register();
        }
        
        public override List<IAction> Do()
        {
            var actions = new List<IAction>();
            var clyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.DEVICE.ToString());

            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);
            actions.Add(GetChangeGeomAction(clyr, _f, _chf));

            // Repositioned texts are laid out around the mirrored fit box, facing the new
            // direction; tape devices mirror their texts in place instead.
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
            // Registering first lets actors created below find this device through the shared data
            // and skip it.
            _mds.AddMirrorer(_f.UniqueName, this);
            // Must come before the pin loop, which hands the flag to each MirrorPin.
            SetTextPosiotion();
            var schm = FindQueries.Schm(_mds.Diagram, _f);
            // Without a schematic the device is still registered and mirrored, but no pins or
            // wires follow it.
            if (schm == null) return;
            foreach (string pinId in schm.ChildIds.Keys)
            {
                if (_mds.ContainsActor(pinId))
                    continue;
                IFigure po = CircuitFindHelper.FindFigure(_mds.Diagram, pinId, CircuitLayerCategory.PIN);
                if (po != null)
                {
                    var diret = DirectionUtil.GetPinDirectionFromPinOwner(_mds.Diagram, _f, po);
                    // The pin's direction relative to its owner is mirrored for the new pin actor.
                    var toDir = ToChangeDirection(diret);
                    new MirrorPin(_mds, po, toDir, _textReposiotion);
                    continue;
                }
                // Selection is checked only for children that are not pins; those children become
                // connector actors.
                if (_mds.Selected(pinId))
                    continue;
                var pf = CircuitFindHelper.FindFigure(_mds.Diagram, pinId, CircuitLayerCategory.COMPONENT);
                if (pf != null)
                    new MirrorConnector(_mds, pf);
            }
            RegisterConnectedWires(schm);
        }

        private void SetTextPosiotion()
        {
            _textReposiotion = true;
            var schm         = FindQueries.Schm(_mds.Diagram, _f);
            if (schm != null && schm.Type == CircuitDesignPackage.ElectricSchmType.TAPE)
                _textReposiotion = false;
        }
    }
}
