/*
 * Mirrors one figure on the layer named by the category string it is given, together with its
 * schematic's follow texts, and registers no related figures.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Edit
{
    internal class MirrorBasic : MirrorActor
    {
        private string _clc;
        public MirrorBasic(MirrorDatas mds, IFigure f, string clc) : base(mds, f) 
        {
            _clc = clc;
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer lyr = AppHelper.GetLayer(_mds.Diagram, _clc);
            SchmConn sc = FindQueries.Schm(_mds.Diagram, _f);

            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);
            IAction chgGeom = GetChangeGeomAction(lyr, _f, _chf);

            List<IAction> txtActions = GetFollowTextMirrorActions(sc);
            
            // The geometry change comes first in the list, followed by the text actions.
            actions.Add(chgGeom);
            actions.AddRange(txtActions);
            
            return actions;
        }
        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);
        }
    }
}
