/*
 * Builds the moves for a device during an align. Do returns a move of the device geometry by the
 * shared offset, then the moves for its following texts and symbols. Register runs from the
 * constructor: it records this mover in the shared AlignMoverDatas, then creates connector and pin
 * movers for each child id of the device's connection that has no mover yet, each with its own
 * copy of the data pointing at the child's figure.
 */
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Edit
{
    class AlignMoverDevice : AlignMover
    {
        public AlignMoverDevice(AlignMoverDatas amds)
            : base(amds)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            SchmConn deviceSchm = FindQueries
                .Schm(_amds.Diagram, _amds.Geom);

            List<IAction> result = new List<IAction>();
            result.Add(new MoveAction(_amds.Geom, _amds.Offset));
            result.AddRange(GetFollowTxtMoveActions(deviceSchm));
            result.AddRange(GetFollowSymbolMoveActions(deviceSchm));
            return result;
        }

        protected override void Register()
        {
            _amds.AddAlignMover(this);

            SchmConn deviceSchm = FindQueries
                .Schm(_amds.Diagram, _amds.Geom);

            foreach (string child in deviceSchm.ChildIds.Keys)
            {
                // A child that already has a mover gets no second one.
                if (_amds.ContainsAlignMover(child))
                    continue;
                // A pin and a connector of one child share its id, so the connector registers
                // first and its matches move with it.
                IFigure conFigure = CircuitFindHelper
                    .FindFigure(_amds.Diagram, child, 
                    CircuitDesignPackage.CircuitLayerCategory.Connector);
                if (conFigure != null)
                    new AlignMoverConnector(new AlignMoverDatas(_amds)
                    { Geom = conFigure });
                IFigure pinFigure = CircuitFindHelper
                    .FindFigure(_amds.Diagram, child,
                    CircuitDesignPackage.CircuitLayerCategory.Pin);
                // This is checked again after the connector step, so if a mover for this child id
                // now exists, no pin mover is made.
                if (pinFigure != null && !_amds.ContainsAlignMover(child))
                    new AlignMoverPin(new AlignMoverDatas(_amds)
                                      { Geom = pinFigure });
            }
        }
    }
}
