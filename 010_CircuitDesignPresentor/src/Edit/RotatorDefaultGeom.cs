/*
 * Rotates one plain figure about the shared pivot and returns a single geometry change action for
 * it, registering itself under the figure's UniqueName when it is constructed.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    internal class RotatorDefaultGeom : RotateActor
    {
        public RotatorDefaultGeom(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> list = new List<IAction>();

            BackOrgLinePattern(_f);

            // When the rotation gives no figure, an empty list is returned and no change is
            // recorded; the layer is picked from the figure's own category.
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            if (_chf == null) return list;

            var layer = AppHelper.GetLayer(_rds.Diagram, _f.Category);
            var action = GetChangeGeomAction(layer, _f, _chf);
            list.Add(action);

            return list;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
        }
    }
}
