/*
 * Rotates a splice figure and pulls its dependants into the same rotation. Registration runs from
 * the constructor: it records the splice, creates a text-repositioning pin actor for each child
 * pin that has no actor yet, then registers the connected wires. Do emits the splice geometry
 * change first. The follow-symbol text actions and the splice arrangement actions come after it,
 * all computed from the rotated figure.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using GuiLabs.Undo;
using Lemonade.Mathmatics;
using ZenbeNex;
using System.Collections.Generic;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Helper;

// internal class!! don't edit!!
namespace CircuitDesignPresentor.Edit
{
    internal class RotatorSplice : RotateActor
    {
        public RotatorSplice(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            var ret = new List<IAction>();
            var layerSchm = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.CircuitSpliceLayer.ToString());
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            var geomAction = GetChangeGeomAction(layerSchm, _f, _chf);
            var followTextActions = GetFollowSymbolRotateActions(_f.UniqueName, _chf);
            var followArrangeActions = GetSpliceFollowArrangeAction(_chf);
            ret.Add(geomAction);
            ret.AddRange(followTextActions);
            ret.AddRange(followArrangeActions);

            return ret;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
            
            var schm = FindQueries.Schm(_rds.Diagram, _f);
            foreach(string pinId in schm.ChildIds.Keys)
            {
                // A pin that already has an actor is left to it, so it is not rotated a second
                // time.
                if (_rds.ContainsActor(pinId))
                    continue;

                var pinF = CircuitFindHelper.FindFigure(_rds.Diagram, pinId, CircuitLayerCategory.CircuitPinGlyphLayer);
                // A child id with no figure on the pin glyph layer gets no actor.
                if (pinF != null)
                {
                    var dir = Util.DirectionUtil.GetPinDirectionFromPinOwner(_rds.Diagram, _f, pinF);
                    // Pins of a splice get their texts repositioned using the edge
                    // direction found above, turned by the rotation as for device pins.
                    new RotatorPin(_rds, pinF, GetDirectionUpdateInfo(dir).FirstItem, true);
                }
            }

            RegisterConnectedWires(schm);
        }
    }
}
