/*
 * Builds the undoable actions that move the figure chosen by the align convex itself. The
 * constructor registers the mover in the shared AlignMoverDatas. Do then moves the geometry by the
 * shared offset, together with the text and symbols that follow it.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using CircuitDesignPackage;
/*
 * AlignMoverIndicator : AlignMover
 * 정렬 convex로 선택된 구성요소 자체를 이동시킨다.
 */
namespace CircuitDesignPresentor.Edit
{
    class AlignMoverIndicator : AlignMover
    {
        public AlignMoverIndicator(AlignMoverDatas amds) : base(amds) { Register(); }
        public override List<IAction> Do()
        {
            var schm = FindQueries.Schm(_amds.Diagram, _amds.Geom);
            List<IAction> acts = new List<IAction>();
            acts.Add(new MoveAction(_amds.Geom, _amds.Offset));
            acts.AddRange(GetFollowTxtMoveActions(schm));
            acts.AddRange(GetFollowSymbolMoveActions(schm));
            return acts;
        }
        protected override void Register()
        {
            _amds.AddAlignMover(this);
        }
    }

}
