/*
 * Mirrors one figure about the axis in the shared mirror data and returns the actions for it. On
 * construction it registers itself in that data under the figure's unique name.
 */
using System.Collections.Generic;
using ZenbeNex;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Edit.MFG
{
    class MirrorObject : MirrorActor
    {
        public MirrorObject(MirrorDatas mds, IFigure f) 
            : base(mds, f) 
        {
            Register();
        }

        public override List<IAction> Do()
        {
            var result = new List<IAction>();
            BackOrgLinePattern(_f);
            // A null mirror result gives an empty list. Otherwise the geometry change on the
            // figure's layer comes first, followed by the text actions for the mirrored fit box.
            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);
            if (_chf == null)
                return result;

            var lc1 = AppHelper.GetLayerCategory(_f);
            var ly = AppHelper.GetLayer(_mds.Diagram, lc1);
            var gcact = GetChangeGeomAction(ly, _f, _chf);
            var caTexts = GetMFGComponentFollowTextChangeAction(_chf.FitBox);

            result.Add(gcact);
            result.AddRange(caTexts);

            return result;
        }

        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);
        }
    }
}
