/*
 * Fallback actor that mirrors one figure on the layer named by its own category, with no related
 * figures.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;

using CircuitDesignPackage;

namespace CircuitDesignPresentor.Edit
{
    internal class MirrorDefaultGeom : MirrorActor
    {
        public MirrorDefaultGeom(MirrorDatas mds, IFigure f) : base(mds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            BackOrgLinePattern(_f);
            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);
            // When Mirror returns null, no action is made and ResultGeom stays null; otherwise Tag
            // is carried over onto the copy.
            if (_chf == null) return actions;
            _chf.Tag = _f.Tag;
            
            ILayer lyr = AppHelper.GetLayer(_mds.Diagram, _f.Category);
            IAction chgGeom = GetChangeGeomAction(lyr, _f, _chf);
            actions.Add(chgGeom);
            return actions;
        }
        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);
        }
    }
}
