/*
 * Mirrors a splice symbol and pulls its child pins and connected wires into the same mirror
 * operation. Registration happens at construction: it adds the splice, then creates a MirrorPin
 * for each child pin that has no actor yet, so the pin actors exist before any Do runs. Do returns
 * the splice geometry change first, followed by its text arrangement and follower symbol actions.
 */
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;
using ZenbeNex;
using GuiLabs.Undo;
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
namespace CircuitDesignPresentor.Edit
{
    class MirrorSplice : MirrorActor
    {
        public MirrorSplice(MirrorDatas mds, IFigure f) : base(mds, f) 
        {
            this.Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer cl = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.SpliceSymbol.ToString());

            this._chf = this._f.Mirror(this._mds.Axis, this._mds.AxisPosition);

            IAction changeGeomAction = this.GetChangeGeomAction(cl, this._f, this._chf);
            // Text arrangement is built from the mirrored figure, so it must come after Mirror has
            // set _chf.
            List<IAction> followMirrorActions = this.GetSpliceFollowTextArrangeAction(this._chf);

            List<IAction> followSymbolMirrorActions = this.GetFollowSymbolMirrorActions(this._f.UniqueName, this._chf);

            actions.Add(changeGeomAction);
            actions.AddRange(followMirrorActions);
            actions.AddRange(followSymbolMirrorActions);

            return actions;
        }

        protected override void Register()
        {
            this._mds.AddMirrorer(this._f.UniqueName, this);

            SchmConn schmSplice = FindQueries.Schm(_mds.Diagram, this._f);
            foreach (string childId in schmSplice.ChildIds.Keys)
            {
                // Skipping ids that already have an actor keeps each pin to a single MirrorPin.
                // Ids whose pin figure isn't found are passed over by the null check below.
                if (_mds.ContainsActor(childId) == true)
                    continue;

                IFigure childPin = CircuitFindHelper.FindFigure(_mds.Diagram, childId, CircuitLayerCategory.PinSymbolAll);
                if (childPin != null)
                {
                    new MirrorPin(_mds, childPin, Direction.None, true);
                }
            }

            // child wire에 의존적인 TextFigure는 관련된 RegenThead에서 수행되므로, 여기서는 옵션만 설정한다.
            RegisterConnectedWires(schmSplice);
        }
    }
}
