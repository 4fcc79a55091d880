/*
 * Adds the net check to a rule-check run: each Add call creates a NetChecker over the adder's
 * document, tagged as a net mistake, and appends it to the result's checker list.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

using ZenbeNex;

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class NetAdder : Adder
    {
        public NetAdder(DrcDocument doc)
            : base(doc)
        {

        }

        public override void Add(DrcResult dr)
        {
            NetChecker netChecker = new NetChecker(_doc, DrcResultType.NetMistake);
            dr.Checkers.Add(netChecker);
        }
    }
}
