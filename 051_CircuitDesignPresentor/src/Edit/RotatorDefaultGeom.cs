/*
 * Rotates a plain geometry figure on the layer matching its category, with no follow texts,
 * symbols or related figures.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    class RotatorDefaultGeom : RotateActor
    {
        public RotatorDefaultGeom(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            // The source figure's original dash style is restored before the rotated copy is made.
            BackOrgLinePattern(_f);
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            // If RotateAt returns no figure, the result is an empty list and _chf stays null.
            if (_chf == null) return actions;

            ILayer lyr = AppHelper.GetLayer(_rds.Diagram, _f.Category);
            IAction gca = GetChangeGeomAction(lyr, this._f, this._chf);

            actions.Add(gca);

            return actions;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
        }
    }
}
