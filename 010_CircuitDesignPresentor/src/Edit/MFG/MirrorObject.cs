/*
 * Mirrors one MFG figure about the shared axis and returns the undoable actions for it. The
 * constructor registers the actor under the figure's unique name. Do restores the original line
 * pattern, mirrors the figure and returns a geometry change on the layer of the figure's own
 * category, plus follow-text updates for the mirrored box.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Edit.MFG
{
    internal class MirrorObject : MirrorActor
    {
        public MirrorObject(MirrorDatas mds, IFigure f) : base(mds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> acts = new List<IAction>();
            BackOrgLinePattern(_f);
            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);
            // When mirroring yields nothing, the list comes back empty and no geometry change is
            // made.
            if (_chf == null) return acts;
            string category = AppHelper.GetLayerCategory(_f);
            ILayer layer = AppHelper.GetLayer(_mds.Diagram, category);
            IAction act1 = GetChangeGeomAction(layer, _f, _chf);

            List<IAction> act2 = GetMFGComponentFollowTextChangeAction(_chf.FitBox);

            acts.Add(act1);
            acts.AddRange(act2);

            return acts;
        }

        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);

        }
    }
}
