/*
 * Alignment mover for a pin figure. Its constructor registers it in the shared AlignMovers map
 * under the pin's unique name. It also gives every wire segment glued to the pin a point mover, so
 * that segment's glued end shifts by the same offset. Do returns the pin's move action, then the
 * follow actions for text, then those for symbols, in that order. Register runs inside the
 * constructor, so the AlignMoverDatas passed in must already hold the diagram, geometry and
 * offset.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;
// using Voyager; (no file declares this namespace)
// using Voyager.Builder; (no file declares this namespace)

namespace CircuitDesignPresentor.Edit
{
    internal class AlignMoverPin : AlignMover
    {
        public AlignMoverPin(AlignMoverDatas amds)
            : base(amds)
        {
            Register();
        }

        public override List<GuiLabs.Undo.IAction> Do()
        {
            SchmConn scm = FindQueries.Schm(_amds.Diagram, _amds.Geom);

            List<GuiLabs.Undo.IAction> ias = new List<GuiLabs.Undo.IAction>();

            MoveAction moveAction = new MoveAction(_amds.Geom,
                                                    _amds.Offset);
            ias.Add(moveAction);

            ias.AddRange(GetFollowTxtMoveActions(scm));

            ias.AddRange(GetFollowSymbolMoveActions(scm));

            return ias;
        }

        protected override void Register()
        {
            _amds.AlignMovers.Add(_amds.Geom.UniqueName, this);

            SchmConn scm = FindQueries.Schm(_amds.Diagram, _amds.Geom);

            // Each glue point can hold several glued elements, and every one of them is handled,
            // so a pin joined to many wires updates them all.
            foreach(GluePoint gp in scm.GluePoints)
            {
                foreach(GlueElement ge in gp.Glueiers)
                {
                    string seId = ge.SchemSegmentId;
                    // A segment that is already registered only gains a point mover when its
                    // registered mover is an AlignMoverWire; a mover of any other type is left
                    // unchanged.
                    if(_amds.AlignMovers.ContainsKey(seId))
                    {
                        AlignMoverWire amw = _amds.AlignMovers[seId] as AlignMoverWire;

                        if (amw != null)
                            amw.PointMovers.Add(ge.GluePointType, _amds.Offset);
                    }
                    else
                    {
                        IFigure f = CircuitFindHelper.FindFigure(_amds.Diagram, seId, CircuitLayerCategory.ConnLine);

                        // The wire mover is built from a copy of the current data with Geom
                        // replaced by the glued segment figure, then given the pin's offset for
                        // the glued end point type.
                        AlignMoverWire amw = new AlignMoverWire(new AlignMoverDatas(_amds)
                                                                {
                                                                    Geom = f
                                                                });
                        amw.PointMovers.Add(ge.GluePointType, _amds.Offset);
                    }
                }
            }
        }
    }
}
