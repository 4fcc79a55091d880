/*
 * Rotates one figure on the layer given at construction. The constructor stores that layer
 * category and registers the actor under the figure's unique name. Do rotates the figure by the
 * shared angle about the shared point, replaces it through a geometry change, and then adds the
 * rotations of its follow texts.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    internal class RotatorBasic : RotateActor
    {
        CircuitLayerCategory _clc;

        public RotatorBasic(RotatorDatas rds, IFigure f, CircuitLayerCategory clc)
            : base(rds, f)
        {
            _clc = clc;
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();
            ILayer layer = AppHelper.GetLayer(_rds.Diagram, _clc);
            SchmConn schm = FindQueries.Schm(_rds.Diagram, _f);
            // The rotated copy is kept in _chf as well as being passed to the geometry change.
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            IAction changeGeom = GetChangeGeomAction(layer, _f, _chf);
            List<IAction> follows = GetFollowTextRotateActions(schm);
            actions.Add(changeGeom);
            actions.AddRange(follows);
            return actions;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
        }
    }
}
