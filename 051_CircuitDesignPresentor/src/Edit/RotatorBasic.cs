/*
 * Rotates one figure on a layer chosen by the caller, then rotates that figure's follow texts
 * about the same point. It registers only itself and creates no actors for related figures.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Segment.Symbol;
using GuiLabs.Undo;
// using Lemonade.Behavior; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    class RotatorBasic : RotateActor
    {
        private CircuitLayerCategory _clc;

        public RotatorBasic(RotatorDatas rds, IFigure f, CircuitLayerCategory clc)
            : base(rds, f)
        {
            _clc = clc;
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer lyr = AppHelper.GetLayer(_rds.Diagram, _clc);
            SchmConn schmComponent = FindQueries.Schm(_rds.Diagram, _f);
            // The rotated copy replaces the original on the _clc layer in one change action,
            // followed by one action for each follow text found.
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            IAction gca = GetChangeGeomAction(lyr, _f, _chf);
            List<IAction> ftias = GetFollowTextRotateActions(schmComponent);

            actions.Add(gca);
            actions.AddRange(ftias);
            return actions;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
        }
    }
}
