/*
 * Collects everything that must move with a connector symbol when it is aligned. Registering a
 * connector also creates movers for its parent device, for each of its pins and for each connector
 * it is matched with. Each new connector mover repeats this for its own neighbours, so a connected
 * group is gathered in the shared AlignMoverDatas. Do then produces the move actions for this one
 * connector.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using ZenbeNex.Command;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Edit
{
    class AlignMoverConnector : AlignMover
    {
        public AlignMoverConnector(AlignMoverDatas amds)
            : base(amds)
        {
            Register();
        }

        /// <summary>
        /// Moves the connector's own geometry by the shared offset, then adds the moves of the
        /// attached text and symbols that its connectivity leads to.
        /// </summary>
        public override List<IAction> Do()
        {
            var schm = FindQueries.Schm(_amds.Diagram, _amds.Geom);
            var ret = new List<IAction>();
            ret.Add(new MoveAction(_amds.Geom, _amds.Offset));
            ret.AddRange(GetFollowTxtMoveActions(schm));
            ret.AddRange(GetFollowSymbolMoveActions(schm));
            return ret;
        }

        protected override void Register()
        {
            if (!_amds.AddAlignMover(this)) return; //防止内部无限递归

            var myConn = FindQueries.Schm(_amds.Diagram, _amds.Geom);
            // 1. 父连接性对应的设备符号AlignMover 
            if (myConn.ExistParent)
            {
                var conn = FindQueries.Schm(_amds.Diagram, myConn.ParentId);

                // Each new mover is built on a copy of the shared data with only Geom replaced. An
                // id that already has a mover is skipped, so no figure is registered twice.
                if (!_amds.ContainsAlignMover(myConn.ParentId))
                {
                    var geom = CircuitFindHelper.FindFigure(_amds.Diagram, myConn.ParentId, CircuitLayerCategory.Device);
                    if (geom != null) new AlignMoverDevice(new AlignMoverDatas(_amds) { Geom = geom });
                }
            }

            // 2. 每个插针连接性对应的插针符号AlignMover
            foreach (var pinId in myConn.ChildIds.Keys)
            {
                if (_amds.ContainsAlignMover(pinId)) continue;

                var pinGeom = CircuitFindHelper.FindFigure(_amds.Diagram, pinId, CircuitLayerCategory.Pin);
                if (pinGeom != null) new AlignMoverPin(new AlignMoverDatas(_amds) { Geom = pinGeom });
            }

            // 3. 连接的连接线连接性对应的连接器符号AlignMover
            foreach (var connId in myConn.MatchIds.Keys)
            {
                if (_amds.ContainsAlignMover(connId)) continue;

                var connGeom = CircuitFindHelper.FindFigure(_amds.Diagram, connId, CircuitLayerCategory.Connector);
                if (connGeom != null) new AlignMoverConnector(new AlignMoverDatas(_amds) { Geom = connGeom });
            }
        }
    }
}
