/*
 * Mirrors one figure across the axis held in the shared MirrorDatas, on the layer whose name the
 * constructor receives, and registers itself there when built. Do returns the figure's
 * geometry-change action first, followed by mirror actions for the texts that follow its schematic
 * entry.
 */
using System.Collections.Generic;

using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using CircuitDesignPackage.Connectivity;

using CircuitDesignPackage;

namespace CircuitDesignPresentor.Edit
{
    class MirrorBasic : MirrorActor
    {
        private string _clc;
        public MirrorBasic(MirrorDatas mds, IFigure f, string clc)
            :base(mds, f)
        {
            _clc = clc;
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer layer = AppHelper.GetLayer(_mds.Diagram, _clc);
            SchmConn schm = FindQueries.Schm(_mds.Diagram, _f);
           
            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);

            IAction act = GetChangeGeomAction(layer, _f, _chf);
            List<IAction> spinTexts = GetFollowTextMirrorActions(schm);
            
            actions.Add(act);
            actions.AddRange(spinTexts);
            
            return actions;
        }

        protected override void Register()
        {
            // Keyed by the figure's unique name, so the shared mirror data can find this actor
            // from the figure.
            _mds.AddMirrorer(_f.UniqueName, this);
        }
    }
}
