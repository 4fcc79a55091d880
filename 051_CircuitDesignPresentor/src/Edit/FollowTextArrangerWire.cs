/*
 * Builds the undo actions that reposition a wire's "Name" text after some of its segments have
 * changed. Do merges the segment figures given to the constructor with the current figures of the
 * wire's other child segments. WireTextCreator then computes the reposition actions from that
 * combined set.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using GuiLabs.Undo;
using ZenbeNex;
using System.Collections.Generic;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text;
// using CircuitDesignPresentor.Model; (no file declares this namespace)
using ZenbeNex.Util;
using CircuitDesignPresentor.Helper;
using Lemonade.Mathmatics;
// using Lemonade.DeepCloner; (no file declares this namespace)

namespace CircuitDesignPresentor.Edit
{
    internal class FollowTextArrangerWire
    {
        private readonly ICircuitDesign _diagram;
        private readonly IContainsActor _ca;
        private readonly IEnumerable<IFigure> _segments;
        private readonly string _schmWireId;

        public FollowTextArrangerWire(ICircuitDesign diagram, IContainsActor ca, IEnumerable<IFigure> segments, 
            string schmWireId)
        {
            _diagram = diagram;
            _ca = ca;
            _segments = segments;
            _schmWireId = schmWireId;
        }

        public List<IAction> Do()
        {
            var schmWire = FindQueries.Schm(_diagram, _schmWireId);
            // The list is a copy, so adding to it leaves the caller's sequence as it was; the
            // given segments come first, then the children found below.
            var segs = new List<IFigure>(_segments);
            foreach (var childId in schmWire.ChildIds.Keys)
            {
                // Children for which ContainsActor is true are skipped; only the others are
                // fetched from the wire layer in their current geometry.
                if (_ca.ContainsActor(childId))
                    continue;

                var childF = CircuitFindHelper.FindFigure(_diagram, childId, CircuitLayerCategory.CircuitWireLayer);
                segs.Add(childF);
            }

            var ret = new List<IAction>();
            var nameCreator = new WireTextCreator(_diagram, schmWire, segs);
            ret.AddRange(nameCreator.UpdateRepositionActions("Name"));
            return ret;
        }
    }
}
