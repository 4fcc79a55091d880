/*
 * Mirrors a splice figure and draws its connected pins and wires into the same mirror operation.
 * Register runs from the constructor. It records this actor, creates a MirrorPin for each child
 * connector not yet registered, then registers the connected wires. Do returns the splice's
 * geometry change on the splice layer, followed by text arrangement and follow-symbol mirror
 * actions.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Helper.Edit; (no file declares this namespace)

namespace CircuitDesignPresentor.Edit
{
    internal class MirrorSplice : MirrorActor
    {
        public MirrorSplice(MirrorDatas mds, IFigure f)
            : base(mds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> acts = new List<IAction>();

            ILayer layer = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Splice.ToString());

            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);

            IAction act1 = GetChangeGeomAction(layer, _f, _chf);
            List<IAction> act2 = GetSpliceFollowTextArrangeAction(_chf);
            List<IAction> acts3 = GetFollowSymbolMirrorActions(_f.UniqueName, _chf);

            acts.Add(act1);
            acts.AddRange(act2);
            acts.AddRange(acts3);

            return acts;
        }

        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);

            SchmConn sc = FindQueries.Schm(_mds.Diagram, _f);

            foreach (string id in sc.ChildIds.Keys)
            {
                // Skipping ids that are already registered keeps a pin from getting a second
                // actor.
                if (_mds.ContainsActor(id)) continue;

                IFigure cf = CircuitFindHelper.FindFigure(_mds.Diagram, id, CircuitLayerCategory.Connector);

                // Children with no figure on the connector layer are skipped.
                if (cf != null)
                {
                    new MirrorPin(_mds, cf, Direction.UNKNOWN, true);
                }
            }

            RegisterConnectedWires(sc);
        }
    }
}
