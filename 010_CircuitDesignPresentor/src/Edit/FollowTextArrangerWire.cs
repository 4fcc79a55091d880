/*
 * Builds the undo actions that move a wire's name text to follow its segments after an edit. Do
 * looks up the wire record by id, collects the given segments plus the name figure of each child
 * that _ca does not already contain, and passes them to a WireTextCreator for the repositioning
 * actions.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Edit
{
    class FollowTextArrangerWire
    {
        readonly ICircuitDesign _diagram;
        readonly IContainsActor _ca;
        readonly string _schmWireId;
        readonly IEnumerable<IFigure> _segments;
        public FollowTextArrangerWire(ICircuitDesign diagram, IContainsActor ca, IEnumerable<IFigure> segments, string schmWireId)
        {
            _diagram = diagram;
            _ca = ca;
            _segments = segments;
            _schmWireId = schmWireId;
        }
        public List<IAction> Do() 
        {
            var newSchmWire = FindQueries.Schm(_diagram, _schmWireId);

            var relFigs = new List<IFigure>(_segments);
            foreach (var nameId in newSchmWire.ChildIds.Keys)
            {
                // Children that _ca already contains are skipped, so their name figures are left
                // out of the related set.
                if (_ca.ContainsActor(nameId)) continue;
                var nf = CircuitFindHelper.FindFigure(_diagram, nameId, CircuitLayerCategory.RefName);
                relFigs.Add(nf);
            }

            var ret = new List<IAction>();
            var creator = new Create.Text.WireTextCreator(_diagram, newSchmWire, relFigs);
            ret.AddRange(creator.UpdateRepositionActions("Name"));
            return ret;
        }
    }
}
